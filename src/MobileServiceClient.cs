[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class MobileServiceClient : System.ServiceModel.ClientBase<IMobileService>, IMobileService {
    
    private BeginOperationDelegate onBeginSendTestMailDelegate;
    
    private EndOperationDelegate onEndSendTestMailDelegate;
    
    private System.Threading.SendOrPostCallback onSendTestMailCompletedDelegate;
    
    private BeginOperationDelegate onBeginInlogAanvragenDelegate;
    
    private EndOperationDelegate onEndInlogAanvragenDelegate;
    
    private System.Threading.SendOrPostCallback onInlogAanvragenCompletedDelegate;
    
    private BeginOperationDelegate onBeginLoginDelegate;
    
    private EndOperationDelegate onEndLoginDelegate;
    
    private System.Threading.SendOrPostCallback onLoginCompletedDelegate;
    
    private BeginOperationDelegate onBeginLogoutDelegate;
    
    private EndOperationDelegate onEndLogoutDelegate;
    
    private System.Threading.SendOrPostCallback onLogoutCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetLocationsDelegate;
    
    private EndOperationDelegate onEndGetLocationsDelegate;
    
    private System.Threading.SendOrPostCallback onGetLocationsCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetDefaultListsDelegate;
    
    private EndOperationDelegate onEndGetDefaultListsDelegate;
    
    private System.Threading.SendOrPostCallback onGetDefaultListsCompletedDelegate;
    
    private BeginOperationDelegate onBeginCreateCheckListDelegate;
    
    private EndOperationDelegate onEndCreateCheckListDelegate;
    
    private System.Threading.SendOrPostCallback onCreateCheckListCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetCheckListsDelegate;
    
    private EndOperationDelegate onEndGetCheckListsDelegate;
    
    private System.Threading.SendOrPostCallback onGetCheckListsCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetCheckListsForReportsDelegate;
    
    private EndOperationDelegate onEndGetCheckListsForReportsDelegate;
    
    private System.Threading.SendOrPostCallback onGetCheckListsForReportsCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetSyncListDelegate;
    
    private EndOperationDelegate onEndGetSyncListDelegate;
    
    private System.Threading.SendOrPostCallback onGetSyncListCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetReportChecksDelegate;
    
    private EndOperationDelegate onEndGetReportChecksDelegate;
    
    private System.Threading.SendOrPostCallback onGetReportChecksCompletedDelegate;
    
    private BeginOperationDelegate onBeginEmailReportChecksDelegate;
    
    private EndOperationDelegate onEndEmailReportChecksDelegate;
    
    private System.Threading.SendOrPostCallback onEmailReportChecksCompletedDelegate;
    
    private BeginOperationDelegate onBeginManageCheckListDelegate;
    
    private EndOperationDelegate onEndManageCheckListDelegate;
    
    private System.Threading.SendOrPostCallback onManageCheckListCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetChecksDelegate;
    
    private EndOperationDelegate onEndGetChecksDelegate;
    
    private System.Threading.SendOrPostCallback onGetChecksCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetRootCheckListDelegate;
    
    private EndOperationDelegate onEndGetRootCheckListDelegate;
    
    private System.Threading.SendOrPostCallback onGetRootCheckListCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetOneTimeChecksDelegate;
    
    private EndOperationDelegate onEndGetOneTimeChecksDelegate;
    
    private System.Threading.SendOrPostCallback onGetOneTimeChecksCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetOneTimeCheckNumberReportDelegate;
    
    private EndOperationDelegate onEndGetOneTimeCheckNumberReportDelegate;
    
    private System.Threading.SendOrPostCallback onGetOneTimeCheckNumberReportCompletedDelegate;
    
    private BeginOperationDelegate onBeginSaveOneTimeCheckDelegate;
    
    private EndOperationDelegate onEndSaveOneTimeCheckDelegate;
    
    private System.Threading.SendOrPostCallback onSaveOneTimeCheckCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetPersonsByPreferredSupplierDelegate;
    
    private EndOperationDelegate onEndGetPersonsByPreferredSupplierDelegate;
    
    private System.Threading.SendOrPostCallback onGetPersonsByPreferredSupplierCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetListItemSevDelegate;
    
    private EndOperationDelegate onEndGetListItemSevDelegate;
    
    private System.Threading.SendOrPostCallback onGetListItemSevCompletedDelegate;
    
    private BeginOperationDelegate onBeginPerformChecksDelegate;
    
    private EndOperationDelegate onEndPerformChecksDelegate;
    
    private System.Threading.SendOrPostCallback onPerformChecksCompletedDelegate;
    
    private BeginOperationDelegate onBeginManageCheckDelegate;
    
    private EndOperationDelegate onEndManageCheckDelegate;
    
    private System.Threading.SendOrPostCallback onManageCheckCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetNewsItemsDelegate;
    
    private EndOperationDelegate onEndGetNewsItemsDelegate;
    
    private System.Threading.SendOrPostCallback onGetNewsItemsCompletedDelegate;
    
    private BeginOperationDelegate onBeginGetCheckImageDelegate;
    
    private EndOperationDelegate onEndGetCheckImageDelegate;
    
    private System.Threading.SendOrPostCallback onGetCheckImageCompletedDelegate;
    
    private BeginOperationDelegate onBeginDeleteCheckImageDelegate;
    
    private EndOperationDelegate onEndDeleteCheckImageDelegate;
    
    private System.Threading.SendOrPostCallback onDeleteCheckImageCompletedDelegate;
    
    private BeginOperationDelegate onBeginOpenDelegate;
    
    private EndOperationDelegate onEndOpenDelegate;
    
    private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
    
    private BeginOperationDelegate onBeginCloseDelegate;
    
    private EndOperationDelegate onEndCloseDelegate;
    
    private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
    
    public MobileServiceClient() {
    }
    
    public MobileServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public System.Net.CookieContainer CookieContainer {
        get {
            System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
            if ((httpCookieContainerManager != null)) {
                return httpCookieContainerManager.CookieContainer;
            }
            else {
                return null;
            }
        }
        set {
            System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
            if ((httpCookieContainerManager != null)) {
                httpCookieContainerManager.CookieContainer = value;
            }
            else {
                throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
            }
        }
    }
    
    public event System.EventHandler<SendTestMailCompletedEventArgs> SendTestMailCompleted;
    
    public event System.EventHandler<InlogAanvragenCompletedEventArgs> InlogAanvragenCompleted;
    
    public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
    
    public event System.EventHandler<LogoutCompletedEventArgs> LogoutCompleted;
    
    public event System.EventHandler<GetLocationsCompletedEventArgs> GetLocationsCompleted;
    
    public event System.EventHandler<GetDefaultListsCompletedEventArgs> GetDefaultListsCompleted;
    
    public event System.EventHandler<CreateCheckListCompletedEventArgs> CreateCheckListCompleted;
    
    public event System.EventHandler<GetCheckListsCompletedEventArgs> GetCheckListsCompleted;
    
    public event System.EventHandler<GetCheckListsForReportsCompletedEventArgs> GetCheckListsForReportsCompleted;
    
    public event System.EventHandler<GetSyncListCompletedEventArgs> GetSyncListCompleted;
    
    public event System.EventHandler<GetReportChecksCompletedEventArgs> GetReportChecksCompleted;
    
    public event System.EventHandler<EmailReportChecksCompletedEventArgs> EmailReportChecksCompleted;
    
    public event System.EventHandler<ManageCheckListCompletedEventArgs> ManageCheckListCompleted;
    
    public event System.EventHandler<GetChecksCompletedEventArgs> GetChecksCompleted;
    
    public event System.EventHandler<GetRootCheckListCompletedEventArgs> GetRootCheckListCompleted;
    
    public event System.EventHandler<GetOneTimeChecksCompletedEventArgs> GetOneTimeChecksCompleted;
    
    public event System.EventHandler<GetOneTimeCheckNumberReportCompletedEventArgs> GetOneTimeCheckNumberReportCompleted;
    
    public event System.EventHandler<SaveOneTimeCheckCompletedEventArgs> SaveOneTimeCheckCompleted;
    
    public event System.EventHandler<GetPersonsByPreferredSupplierCompletedEventArgs> GetPersonsByPreferredSupplierCompleted;
    
    public event System.EventHandler<GetListItemSevCompletedEventArgs> GetListItemSevCompleted;
    
    public event System.EventHandler<PerformChecksCompletedEventArgs> PerformChecksCompleted;
    
    public event System.EventHandler<ManageCheckCompletedEventArgs> ManageCheckCompleted;
    
    public event System.EventHandler<GetNewsItemsCompletedEventArgs> GetNewsItemsCompleted;
    
    public event System.EventHandler<GetCheckImageCompletedEventArgs> GetCheckImageCompleted;
    
    public event System.EventHandler<DeleteCheckImageCompletedEventArgs> DeleteCheckImageCompleted;
    
    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
    
    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginSendTestMail(string toMail, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSendTestMail(toMail, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IMobileService.EndSendTestMail(System.IAsyncResult result) {
        return base.Channel.EndSendTestMail(result);
    }
    
    private System.IAsyncResult OnBeginSendTestMail(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string toMail = ((string)(inValues[0]));
        return ((IMobileService)(this)).BeginSendTestMail(toMail, callback, asyncState);
    }
    
    private object[] OnEndSendTestMail(System.IAsyncResult result) {
        string retVal = ((IMobileService)(this)).EndSendTestMail(result);
        return new object[] {
                retVal};
    }
    
    private void OnSendTestMailCompleted(object state) {
        if ((this.SendTestMailCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.SendTestMailCompleted(this, new SendTestMailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SendTestMailAsync(string toMail) {
        this.SendTestMailAsync(toMail, null);
    }
    
    public void SendTestMailAsync(string toMail, object userState) {
        if ((this.onBeginSendTestMailDelegate == null)) {
            this.onBeginSendTestMailDelegate = new BeginOperationDelegate(this.OnBeginSendTestMail);
        }
        if ((this.onEndSendTestMailDelegate == null)) {
            this.onEndSendTestMailDelegate = new EndOperationDelegate(this.OnEndSendTestMail);
        }
        if ((this.onSendTestMailCompletedDelegate == null)) {
            this.onSendTestMailCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendTestMailCompleted);
        }
        base.InvokeAsync(this.onBeginSendTestMailDelegate, new object[] {
                    toMail}, this.onEndSendTestMailDelegate, this.onSendTestMailCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginInlogAanvragen(MobileService.Interface.Authentication.InlogAanvragenRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginInlogAanvragen(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Authentication.InlogAanvragenResponse IMobileService.EndInlogAanvragen(System.IAsyncResult result) {
        return base.Channel.EndInlogAanvragen(result);
    }
    
    private System.IAsyncResult OnBeginInlogAanvragen(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Authentication.InlogAanvragenRequest request = ((MobileService.Interface.Authentication.InlogAanvragenRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginInlogAanvragen(request, callback, asyncState);
    }
    
    private object[] OnEndInlogAanvragen(System.IAsyncResult result) {
        MobileService.Interface.Authentication.InlogAanvragenResponse retVal = ((IMobileService)(this)).EndInlogAanvragen(result);
        return new object[] {
                retVal};
    }
    
    private void OnInlogAanvragenCompleted(object state) {
        if ((this.InlogAanvragenCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.InlogAanvragenCompleted(this, new InlogAanvragenCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void InlogAanvragenAsync(MobileService.Interface.Authentication.InlogAanvragenRequest request) {
        this.InlogAanvragenAsync(request, null);
    }
    
    public void InlogAanvragenAsync(MobileService.Interface.Authentication.InlogAanvragenRequest request, object userState) {
        if ((this.onBeginInlogAanvragenDelegate == null)) {
            this.onBeginInlogAanvragenDelegate = new BeginOperationDelegate(this.OnBeginInlogAanvragen);
        }
        if ((this.onEndInlogAanvragenDelegate == null)) {
            this.onEndInlogAanvragenDelegate = new EndOperationDelegate(this.OnEndInlogAanvragen);
        }
        if ((this.onInlogAanvragenCompletedDelegate == null)) {
            this.onInlogAanvragenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInlogAanvragenCompleted);
        }
        base.InvokeAsync(this.onBeginInlogAanvragenDelegate, new object[] {
                    request}, this.onEndInlogAanvragenDelegate, this.onInlogAanvragenCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginLogin(MobileService.Interface.Authentication.LoginRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginLogin(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Authentication.LoginResponse IMobileService.EndLogin(System.IAsyncResult result) {
        return base.Channel.EndLogin(result);
    }
    
    private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Authentication.LoginRequest request = ((MobileService.Interface.Authentication.LoginRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginLogin(request, callback, asyncState);
    }
    
    private object[] OnEndLogin(System.IAsyncResult result) {
        MobileService.Interface.Authentication.LoginResponse retVal = ((IMobileService)(this)).EndLogin(result);
        return new object[] {
                retVal};
    }
    
    private void OnLoginCompleted(object state) {
        if ((this.LoginCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.LoginCompleted(this, new LoginCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void LoginAsync(MobileService.Interface.Authentication.LoginRequest request) {
        this.LoginAsync(request, null);
    }
    
    public void LoginAsync(MobileService.Interface.Authentication.LoginRequest request, object userState) {
        if ((this.onBeginLoginDelegate == null)) {
            this.onBeginLoginDelegate = new BeginOperationDelegate(this.OnBeginLogin);
        }
        if ((this.onEndLoginDelegate == null)) {
            this.onEndLoginDelegate = new EndOperationDelegate(this.OnEndLogin);
        }
        if ((this.onLoginCompletedDelegate == null)) {
            this.onLoginCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoginCompleted);
        }
        base.InvokeAsync(this.onBeginLoginDelegate, new object[] {
                    request}, this.onEndLoginDelegate, this.onLoginCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginLogout(MobileService.Interface.Authentication.LogoutRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginLogout(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Authentication.LogoutResponse IMobileService.EndLogout(System.IAsyncResult result) {
        return base.Channel.EndLogout(result);
    }
    
    private System.IAsyncResult OnBeginLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Authentication.LogoutRequest request = ((MobileService.Interface.Authentication.LogoutRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginLogout(request, callback, asyncState);
    }
    
    private object[] OnEndLogout(System.IAsyncResult result) {
        MobileService.Interface.Authentication.LogoutResponse retVal = ((IMobileService)(this)).EndLogout(result);
        return new object[] {
                retVal};
    }
    
    private void OnLogoutCompleted(object state) {
        if ((this.LogoutCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.LogoutCompleted(this, new LogoutCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void LogoutAsync(MobileService.Interface.Authentication.LogoutRequest request) {
        this.LogoutAsync(request, null);
    }
    
    public void LogoutAsync(MobileService.Interface.Authentication.LogoutRequest request, object userState) {
        if ((this.onBeginLogoutDelegate == null)) {
            this.onBeginLogoutDelegate = new BeginOperationDelegate(this.OnBeginLogout);
        }
        if ((this.onEndLogoutDelegate == null)) {
            this.onEndLogoutDelegate = new EndOperationDelegate(this.OnEndLogout);
        }
        if ((this.onLogoutCompletedDelegate == null)) {
            this.onLogoutCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLogoutCompleted);
        }
        base.InvokeAsync(this.onBeginLogoutDelegate, new object[] {
                    request}, this.onEndLogoutDelegate, this.onLogoutCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetLocations(MobileService.Interface.Location.GetLocationsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetLocations(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Location.GetLocationsResponse IMobileService.EndGetLocations(System.IAsyncResult result) {
        return base.Channel.EndGetLocations(result);
    }
    
    private System.IAsyncResult OnBeginGetLocations(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Location.GetLocationsRequest request = ((MobileService.Interface.Location.GetLocationsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetLocations(request, callback, asyncState);
    }
    
    private object[] OnEndGetLocations(System.IAsyncResult result) {
        MobileService.Interface.Location.GetLocationsResponse retVal = ((IMobileService)(this)).EndGetLocations(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetLocationsCompleted(object state) {
        if ((this.GetLocationsCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetLocationsCompleted(this, new GetLocationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetLocationsAsync(MobileService.Interface.Location.GetLocationsRequest request) {
        this.GetLocationsAsync(request, null);
    }
    
    public void GetLocationsAsync(MobileService.Interface.Location.GetLocationsRequest request, object userState) {
        if ((this.onBeginGetLocationsDelegate == null)) {
            this.onBeginGetLocationsDelegate = new BeginOperationDelegate(this.OnBeginGetLocations);
        }
        if ((this.onEndGetLocationsDelegate == null)) {
            this.onEndGetLocationsDelegate = new EndOperationDelegate(this.OnEndGetLocations);
        }
        if ((this.onGetLocationsCompletedDelegate == null)) {
            this.onGetLocationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetLocationsCompleted);
        }
        base.InvokeAsync(this.onBeginGetLocationsDelegate, new object[] {
                    request}, this.onEndGetLocationsDelegate, this.onGetLocationsCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetDefaultLists(MobileService.Interface.DefaultList.GetDefaultListsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDefaultLists(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.DefaultList.GetDefaultListsResponse IMobileService.EndGetDefaultLists(System.IAsyncResult result) {
        return base.Channel.EndGetDefaultLists(result);
    }
    
    private System.IAsyncResult OnBeginGetDefaultLists(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.DefaultList.GetDefaultListsRequest request = ((MobileService.Interface.DefaultList.GetDefaultListsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetDefaultLists(request, callback, asyncState);
    }
    
    private object[] OnEndGetDefaultLists(System.IAsyncResult result) {
        MobileService.Interface.DefaultList.GetDefaultListsResponse retVal = ((IMobileService)(this)).EndGetDefaultLists(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetDefaultListsCompleted(object state) {
        if ((this.GetDefaultListsCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetDefaultListsCompleted(this, new GetDefaultListsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetDefaultListsAsync(MobileService.Interface.DefaultList.GetDefaultListsRequest request) {
        this.GetDefaultListsAsync(request, null);
    }
    
    public void GetDefaultListsAsync(MobileService.Interface.DefaultList.GetDefaultListsRequest request, object userState) {
        if ((this.onBeginGetDefaultListsDelegate == null)) {
            this.onBeginGetDefaultListsDelegate = new BeginOperationDelegate(this.OnBeginGetDefaultLists);
        }
        if ((this.onEndGetDefaultListsDelegate == null)) {
            this.onEndGetDefaultListsDelegate = new EndOperationDelegate(this.OnEndGetDefaultLists);
        }
        if ((this.onGetDefaultListsCompletedDelegate == null)) {
            this.onGetDefaultListsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDefaultListsCompleted);
        }
        base.InvokeAsync(this.onBeginGetDefaultListsDelegate, new object[] {
                    request}, this.onEndGetDefaultListsDelegate, this.onGetDefaultListsCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginCreateCheckList(MobileService.Interface.CheckList.CreateCheckListRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginCreateCheckList(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.CheckList.CreateCheckListResponse IMobileService.EndCreateCheckList(System.IAsyncResult result) {
        return base.Channel.EndCreateCheckList(result);
    }
    
    private System.IAsyncResult OnBeginCreateCheckList(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.CheckList.CreateCheckListRequest request = ((MobileService.Interface.CheckList.CreateCheckListRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginCreateCheckList(request, callback, asyncState);
    }
    
    private object[] OnEndCreateCheckList(System.IAsyncResult result) {
        MobileService.Interface.CheckList.CreateCheckListResponse retVal = ((IMobileService)(this)).EndCreateCheckList(result);
        return new object[] {
                retVal};
    }
    
    private void OnCreateCheckListCompleted(object state) {
        if ((this.CreateCheckListCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.CreateCheckListCompleted(this, new CreateCheckListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void CreateCheckListAsync(MobileService.Interface.CheckList.CreateCheckListRequest request) {
        this.CreateCheckListAsync(request, null);
    }
    
    public void CreateCheckListAsync(MobileService.Interface.CheckList.CreateCheckListRequest request, object userState) {
        if ((this.onBeginCreateCheckListDelegate == null)) {
            this.onBeginCreateCheckListDelegate = new BeginOperationDelegate(this.OnBeginCreateCheckList);
        }
        if ((this.onEndCreateCheckListDelegate == null)) {
            this.onEndCreateCheckListDelegate = new EndOperationDelegate(this.OnEndCreateCheckList);
        }
        if ((this.onCreateCheckListCompletedDelegate == null)) {
            this.onCreateCheckListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateCheckListCompleted);
        }
        base.InvokeAsync(this.onBeginCreateCheckListDelegate, new object[] {
                    request}, this.onEndCreateCheckListDelegate, this.onCreateCheckListCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetCheckLists(MobileService.Interface.CheckList.GetCheckListsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetCheckLists(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.CheckList.GetCheckListsResponse IMobileService.EndGetCheckLists(System.IAsyncResult result) {
        return base.Channel.EndGetCheckLists(result);
    }
    
    private System.IAsyncResult OnBeginGetCheckLists(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.CheckList.GetCheckListsRequest request = ((MobileService.Interface.CheckList.GetCheckListsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetCheckLists(request, callback, asyncState);
    }
    
    private object[] OnEndGetCheckLists(System.IAsyncResult result) {
        MobileService.Interface.CheckList.GetCheckListsResponse retVal = ((IMobileService)(this)).EndGetCheckLists(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetCheckListsCompleted(object state) {
        if ((this.GetCheckListsCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetCheckListsCompleted(this, new GetCheckListsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetCheckListsAsync(MobileService.Interface.CheckList.GetCheckListsRequest request) {
        this.GetCheckListsAsync(request, null);
    }
    
    public void GetCheckListsAsync(MobileService.Interface.CheckList.GetCheckListsRequest request, object userState) {
        if ((this.onBeginGetCheckListsDelegate == null)) {
            this.onBeginGetCheckListsDelegate = new BeginOperationDelegate(this.OnBeginGetCheckLists);
        }
        if ((this.onEndGetCheckListsDelegate == null)) {
            this.onEndGetCheckListsDelegate = new EndOperationDelegate(this.OnEndGetCheckLists);
        }
        if ((this.onGetCheckListsCompletedDelegate == null)) {
            this.onGetCheckListsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCheckListsCompleted);
        }
        base.InvokeAsync(this.onBeginGetCheckListsDelegate, new object[] {
                    request}, this.onEndGetCheckListsDelegate, this.onGetCheckListsCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetCheckListsForReports(MobileService.Interface.CheckList.GetCheckListsForReportsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetCheckListsForReports(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.CheckList.GetCheckListsForReportsResponse IMobileService.EndGetCheckListsForReports(System.IAsyncResult result) {
        return base.Channel.EndGetCheckListsForReports(result);
    }
    
    private System.IAsyncResult OnBeginGetCheckListsForReports(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.CheckList.GetCheckListsForReportsRequest request = ((MobileService.Interface.CheckList.GetCheckListsForReportsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetCheckListsForReports(request, callback, asyncState);
    }
    
    private object[] OnEndGetCheckListsForReports(System.IAsyncResult result) {
        MobileService.Interface.CheckList.GetCheckListsForReportsResponse retVal = ((IMobileService)(this)).EndGetCheckListsForReports(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetCheckListsForReportsCompleted(object state) {
        if ((this.GetCheckListsForReportsCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetCheckListsForReportsCompleted(this, new GetCheckListsForReportsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetCheckListsForReportsAsync(MobileService.Interface.CheckList.GetCheckListsForReportsRequest request) {
        this.GetCheckListsForReportsAsync(request, null);
    }
    
    public void GetCheckListsForReportsAsync(MobileService.Interface.CheckList.GetCheckListsForReportsRequest request, object userState) {
        if ((this.onBeginGetCheckListsForReportsDelegate == null)) {
            this.onBeginGetCheckListsForReportsDelegate = new BeginOperationDelegate(this.OnBeginGetCheckListsForReports);
        }
        if ((this.onEndGetCheckListsForReportsDelegate == null)) {
            this.onEndGetCheckListsForReportsDelegate = new EndOperationDelegate(this.OnEndGetCheckListsForReports);
        }
        if ((this.onGetCheckListsForReportsCompletedDelegate == null)) {
            this.onGetCheckListsForReportsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCheckListsForReportsCompleted);
        }
        base.InvokeAsync(this.onBeginGetCheckListsForReportsDelegate, new object[] {
                    request}, this.onEndGetCheckListsForReportsDelegate, this.onGetCheckListsForReportsCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetSyncList(MobileService.Interface.CheckList.GetSyncListRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetSyncList(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.CheckList.GetSyncListResponse IMobileService.EndGetSyncList(System.IAsyncResult result) {
        return base.Channel.EndGetSyncList(result);
    }
    
    private System.IAsyncResult OnBeginGetSyncList(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.CheckList.GetSyncListRequest request = ((MobileService.Interface.CheckList.GetSyncListRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetSyncList(request, callback, asyncState);
    }
    
    private object[] OnEndGetSyncList(System.IAsyncResult result) {
        MobileService.Interface.CheckList.GetSyncListResponse retVal = ((IMobileService)(this)).EndGetSyncList(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetSyncListCompleted(object state) {
        if ((this.GetSyncListCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetSyncListCompleted(this, new GetSyncListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetSyncListAsync(MobileService.Interface.CheckList.GetSyncListRequest request) {
        this.GetSyncListAsync(request, null);
    }
    
    public void GetSyncListAsync(MobileService.Interface.CheckList.GetSyncListRequest request, object userState) {
        if ((this.onBeginGetSyncListDelegate == null)) {
            this.onBeginGetSyncListDelegate = new BeginOperationDelegate(this.OnBeginGetSyncList);
        }
        if ((this.onEndGetSyncListDelegate == null)) {
            this.onEndGetSyncListDelegate = new EndOperationDelegate(this.OnEndGetSyncList);
        }
        if ((this.onGetSyncListCompletedDelegate == null)) {
            this.onGetSyncListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSyncListCompleted);
        }
        base.InvokeAsync(this.onBeginGetSyncListDelegate, new object[] {
                    request}, this.onEndGetSyncListDelegate, this.onGetSyncListCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetReportChecks(MobileService.Interface.Check.GetReportChecksRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetReportChecks(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetReportChecksResponse IMobileService.EndGetReportChecks(System.IAsyncResult result) {
        return base.Channel.EndGetReportChecks(result);
    }
    
    private System.IAsyncResult OnBeginGetReportChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetReportChecksRequest request = ((MobileService.Interface.Check.GetReportChecksRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetReportChecks(request, callback, asyncState);
    }
    
    private object[] OnEndGetReportChecks(System.IAsyncResult result) {
        MobileService.Interface.Check.GetReportChecksResponse retVal = ((IMobileService)(this)).EndGetReportChecks(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetReportChecksCompleted(object state) {
        if ((this.GetReportChecksCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetReportChecksCompleted(this, new GetReportChecksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetReportChecksAsync(MobileService.Interface.Check.GetReportChecksRequest request) {
        this.GetReportChecksAsync(request, null);
    }
    
    public void GetReportChecksAsync(MobileService.Interface.Check.GetReportChecksRequest request, object userState) {
        if ((this.onBeginGetReportChecksDelegate == null)) {
            this.onBeginGetReportChecksDelegate = new BeginOperationDelegate(this.OnBeginGetReportChecks);
        }
        if ((this.onEndGetReportChecksDelegate == null)) {
            this.onEndGetReportChecksDelegate = new EndOperationDelegate(this.OnEndGetReportChecks);
        }
        if ((this.onGetReportChecksCompletedDelegate == null)) {
            this.onGetReportChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportChecksCompleted);
        }
        base.InvokeAsync(this.onBeginGetReportChecksDelegate, new object[] {
                    request}, this.onEndGetReportChecksDelegate, this.onGetReportChecksCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginEmailReportChecks(MobileService.Interface.Check.EmailReportChecksRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginEmailReportChecks(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.EmailReportChecksResponse IMobileService.EndEmailReportChecks(System.IAsyncResult result) {
        return base.Channel.EndEmailReportChecks(result);
    }
    
    private System.IAsyncResult OnBeginEmailReportChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.EmailReportChecksRequest request = ((MobileService.Interface.Check.EmailReportChecksRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginEmailReportChecks(request, callback, asyncState);
    }
    
    private object[] OnEndEmailReportChecks(System.IAsyncResult result) {
        MobileService.Interface.Check.EmailReportChecksResponse retVal = ((IMobileService)(this)).EndEmailReportChecks(result);
        return new object[] {
                retVal};
    }
    
    private void OnEmailReportChecksCompleted(object state) {
        if ((this.EmailReportChecksCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.EmailReportChecksCompleted(this, new EmailReportChecksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void EmailReportChecksAsync(MobileService.Interface.Check.EmailReportChecksRequest request) {
        this.EmailReportChecksAsync(request, null);
    }
    
    public void EmailReportChecksAsync(MobileService.Interface.Check.EmailReportChecksRequest request, object userState) {
        if ((this.onBeginEmailReportChecksDelegate == null)) {
            this.onBeginEmailReportChecksDelegate = new BeginOperationDelegate(this.OnBeginEmailReportChecks);
        }
        if ((this.onEndEmailReportChecksDelegate == null)) {
            this.onEndEmailReportChecksDelegate = new EndOperationDelegate(this.OnEndEmailReportChecks);
        }
        if ((this.onEmailReportChecksCompletedDelegate == null)) {
            this.onEmailReportChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnEmailReportChecksCompleted);
        }
        base.InvokeAsync(this.onBeginEmailReportChecksDelegate, new object[] {
                    request}, this.onEndEmailReportChecksDelegate, this.onEmailReportChecksCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginManageCheckList(MobileService.Interface.CheckList.ManageCheckListRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginManageCheckList(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.CheckList.ManageCheckListResponse IMobileService.EndManageCheckList(System.IAsyncResult result) {
        return base.Channel.EndManageCheckList(result);
    }
    
    private System.IAsyncResult OnBeginManageCheckList(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.CheckList.ManageCheckListRequest request = ((MobileService.Interface.CheckList.ManageCheckListRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginManageCheckList(request, callback, asyncState);
    }
    
    private object[] OnEndManageCheckList(System.IAsyncResult result) {
        MobileService.Interface.CheckList.ManageCheckListResponse retVal = ((IMobileService)(this)).EndManageCheckList(result);
        return new object[] {
                retVal};
    }
    
    private void OnManageCheckListCompleted(object state) {
        if ((this.ManageCheckListCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.ManageCheckListCompleted(this, new ManageCheckListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void ManageCheckListAsync(MobileService.Interface.CheckList.ManageCheckListRequest request) {
        this.ManageCheckListAsync(request, null);
    }
    
    public void ManageCheckListAsync(MobileService.Interface.CheckList.ManageCheckListRequest request, object userState) {
        if ((this.onBeginManageCheckListDelegate == null)) {
            this.onBeginManageCheckListDelegate = new BeginOperationDelegate(this.OnBeginManageCheckList);
        }
        if ((this.onEndManageCheckListDelegate == null)) {
            this.onEndManageCheckListDelegate = new EndOperationDelegate(this.OnEndManageCheckList);
        }
        if ((this.onManageCheckListCompletedDelegate == null)) {
            this.onManageCheckListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnManageCheckListCompleted);
        }
        base.InvokeAsync(this.onBeginManageCheckListDelegate, new object[] {
                    request}, this.onEndManageCheckListDelegate, this.onManageCheckListCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetChecks(MobileService.Interface.Check.GetChecksRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetChecks(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetChecksResponse IMobileService.EndGetChecks(System.IAsyncResult result) {
        return base.Channel.EndGetChecks(result);
    }
    
    private System.IAsyncResult OnBeginGetChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetChecksRequest request = ((MobileService.Interface.Check.GetChecksRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetChecks(request, callback, asyncState);
    }
    
    private object[] OnEndGetChecks(System.IAsyncResult result) {
        MobileService.Interface.Check.GetChecksResponse retVal = ((IMobileService)(this)).EndGetChecks(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetChecksCompleted(object state) {
        if ((this.GetChecksCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetChecksCompleted(this, new GetChecksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetChecksAsync(MobileService.Interface.Check.GetChecksRequest request) {
        this.GetChecksAsync(request, null);
    }
    
    public void GetChecksAsync(MobileService.Interface.Check.GetChecksRequest request, object userState) {
        if ((this.onBeginGetChecksDelegate == null)) {
            this.onBeginGetChecksDelegate = new BeginOperationDelegate(this.OnBeginGetChecks);
        }
        if ((this.onEndGetChecksDelegate == null)) {
            this.onEndGetChecksDelegate = new EndOperationDelegate(this.OnEndGetChecks);
        }
        if ((this.onGetChecksCompletedDelegate == null)) {
            this.onGetChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetChecksCompleted);
        }
        base.InvokeAsync(this.onBeginGetChecksDelegate, new object[] {
                    request}, this.onEndGetChecksDelegate, this.onGetChecksCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetRootCheckList(MobileService.Interface.Check.GetRootCheckListRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetRootCheckList(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetRootCheckListResponse IMobileService.EndGetRootCheckList(System.IAsyncResult result) {
        return base.Channel.EndGetRootCheckList(result);
    }
    
    private System.IAsyncResult OnBeginGetRootCheckList(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetRootCheckListRequest request = ((MobileService.Interface.Check.GetRootCheckListRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetRootCheckList(request, callback, asyncState);
    }
    
    private object[] OnEndGetRootCheckList(System.IAsyncResult result) {
        MobileService.Interface.Check.GetRootCheckListResponse retVal = ((IMobileService)(this)).EndGetRootCheckList(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetRootCheckListCompleted(object state) {
        if ((this.GetRootCheckListCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetRootCheckListCompleted(this, new GetRootCheckListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetRootCheckListAsync(MobileService.Interface.Check.GetRootCheckListRequest request) {
        this.GetRootCheckListAsync(request, null);
    }
    
    public void GetRootCheckListAsync(MobileService.Interface.Check.GetRootCheckListRequest request, object userState) {
        if ((this.onBeginGetRootCheckListDelegate == null)) {
            this.onBeginGetRootCheckListDelegate = new BeginOperationDelegate(this.OnBeginGetRootCheckList);
        }
        if ((this.onEndGetRootCheckListDelegate == null)) {
            this.onEndGetRootCheckListDelegate = new EndOperationDelegate(this.OnEndGetRootCheckList);
        }
        if ((this.onGetRootCheckListCompletedDelegate == null)) {
            this.onGetRootCheckListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRootCheckListCompleted);
        }
        base.InvokeAsync(this.onBeginGetRootCheckListDelegate, new object[] {
                    request}, this.onEndGetRootCheckListDelegate, this.onGetRootCheckListCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetOneTimeChecks(MobileService.Interface.Check.GetOneTimeChecksRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetOneTimeChecks(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetOneTimeChecksResponse IMobileService.EndGetOneTimeChecks(System.IAsyncResult result) {
        return base.Channel.EndGetOneTimeChecks(result);
    }
    
    private System.IAsyncResult OnBeginGetOneTimeChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetOneTimeChecksRequest request = ((MobileService.Interface.Check.GetOneTimeChecksRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetOneTimeChecks(request, callback, asyncState);
    }
    
    private object[] OnEndGetOneTimeChecks(System.IAsyncResult result) {
        MobileService.Interface.Check.GetOneTimeChecksResponse retVal = ((IMobileService)(this)).EndGetOneTimeChecks(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetOneTimeChecksCompleted(object state) {
        if ((this.GetOneTimeChecksCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetOneTimeChecksCompleted(this, new GetOneTimeChecksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetOneTimeChecksAsync(MobileService.Interface.Check.GetOneTimeChecksRequest request) {
        this.GetOneTimeChecksAsync(request, null);
    }
    
    public void GetOneTimeChecksAsync(MobileService.Interface.Check.GetOneTimeChecksRequest request, object userState) {
        if ((this.onBeginGetOneTimeChecksDelegate == null)) {
            this.onBeginGetOneTimeChecksDelegate = new BeginOperationDelegate(this.OnBeginGetOneTimeChecks);
        }
        if ((this.onEndGetOneTimeChecksDelegate == null)) {
            this.onEndGetOneTimeChecksDelegate = new EndOperationDelegate(this.OnEndGetOneTimeChecks);
        }
        if ((this.onGetOneTimeChecksCompletedDelegate == null)) {
            this.onGetOneTimeChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOneTimeChecksCompleted);
        }
        base.InvokeAsync(this.onBeginGetOneTimeChecksDelegate, new object[] {
                    request}, this.onEndGetOneTimeChecksDelegate, this.onGetOneTimeChecksCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetOneTimeCheckNumberReport(MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetOneTimeCheckNumberReport(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse IMobileService.EndGetOneTimeCheckNumberReport(System.IAsyncResult result) {
        return base.Channel.EndGetOneTimeCheckNumberReport(result);
    }
    
    private System.IAsyncResult OnBeginGetOneTimeCheckNumberReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request = ((MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetOneTimeCheckNumberReport(request, callback, asyncState);
    }
    
    private object[] OnEndGetOneTimeCheckNumberReport(System.IAsyncResult result) {
        MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse retVal = ((IMobileService)(this)).EndGetOneTimeCheckNumberReport(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetOneTimeCheckNumberReportCompleted(object state) {
        if ((this.GetOneTimeCheckNumberReportCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetOneTimeCheckNumberReportCompleted(this, new GetOneTimeCheckNumberReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetOneTimeCheckNumberReportAsync(MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request) {
        this.GetOneTimeCheckNumberReportAsync(request, null);
    }
    
    public void GetOneTimeCheckNumberReportAsync(MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request, object userState) {
        if ((this.onBeginGetOneTimeCheckNumberReportDelegate == null)) {
            this.onBeginGetOneTimeCheckNumberReportDelegate = new BeginOperationDelegate(this.OnBeginGetOneTimeCheckNumberReport);
        }
        if ((this.onEndGetOneTimeCheckNumberReportDelegate == null)) {
            this.onEndGetOneTimeCheckNumberReportDelegate = new EndOperationDelegate(this.OnEndGetOneTimeCheckNumberReport);
        }
        if ((this.onGetOneTimeCheckNumberReportCompletedDelegate == null)) {
            this.onGetOneTimeCheckNumberReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetOneTimeCheckNumberReportCompleted);
        }
        base.InvokeAsync(this.onBeginGetOneTimeCheckNumberReportDelegate, new object[] {
                    request}, this.onEndGetOneTimeCheckNumberReportDelegate, this.onGetOneTimeCheckNumberReportCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginSaveOneTimeCheck(MobileService.Interface.Check.SaveOneTimeCheckRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSaveOneTimeCheck(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.SaveOneTimeCheckResponse IMobileService.EndSaveOneTimeCheck(System.IAsyncResult result) {
        return base.Channel.EndSaveOneTimeCheck(result);
    }
    
    private System.IAsyncResult OnBeginSaveOneTimeCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.SaveOneTimeCheckRequest request = ((MobileService.Interface.Check.SaveOneTimeCheckRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginSaveOneTimeCheck(request, callback, asyncState);
    }
    
    private object[] OnEndSaveOneTimeCheck(System.IAsyncResult result) {
        MobileService.Interface.Check.SaveOneTimeCheckResponse retVal = ((IMobileService)(this)).EndSaveOneTimeCheck(result);
        return new object[] {
                retVal};
    }
    
    private void OnSaveOneTimeCheckCompleted(object state) {
        if ((this.SaveOneTimeCheckCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.SaveOneTimeCheckCompleted(this, new SaveOneTimeCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SaveOneTimeCheckAsync(MobileService.Interface.Check.SaveOneTimeCheckRequest request) {
        this.SaveOneTimeCheckAsync(request, null);
    }
    
    public void SaveOneTimeCheckAsync(MobileService.Interface.Check.SaveOneTimeCheckRequest request, object userState) {
        if ((this.onBeginSaveOneTimeCheckDelegate == null)) {
            this.onBeginSaveOneTimeCheckDelegate = new BeginOperationDelegate(this.OnBeginSaveOneTimeCheck);
        }
        if ((this.onEndSaveOneTimeCheckDelegate == null)) {
            this.onEndSaveOneTimeCheckDelegate = new EndOperationDelegate(this.OnEndSaveOneTimeCheck);
        }
        if ((this.onSaveOneTimeCheckCompletedDelegate == null)) {
            this.onSaveOneTimeCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveOneTimeCheckCompleted);
        }
        base.InvokeAsync(this.onBeginSaveOneTimeCheckDelegate, new object[] {
                    request}, this.onEndSaveOneTimeCheckDelegate, this.onSaveOneTimeCheckCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetPersonsByPreferredSupplier(MobileService.Interface.Check.GetPersonsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetPersonsByPreferredSupplier(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetPersonsResponse IMobileService.EndGetPersonsByPreferredSupplier(System.IAsyncResult result) {
        return base.Channel.EndGetPersonsByPreferredSupplier(result);
    }
    
    private System.IAsyncResult OnBeginGetPersonsByPreferredSupplier(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetPersonsRequest request = ((MobileService.Interface.Check.GetPersonsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetPersonsByPreferredSupplier(request, callback, asyncState);
    }
    
    private object[] OnEndGetPersonsByPreferredSupplier(System.IAsyncResult result) {
        MobileService.Interface.Check.GetPersonsResponse retVal = ((IMobileService)(this)).EndGetPersonsByPreferredSupplier(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetPersonsByPreferredSupplierCompleted(object state) {
        if ((this.GetPersonsByPreferredSupplierCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetPersonsByPreferredSupplierCompleted(this, new GetPersonsByPreferredSupplierCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetPersonsByPreferredSupplierAsync(MobileService.Interface.Check.GetPersonsRequest request) {
        this.GetPersonsByPreferredSupplierAsync(request, null);
    }
    
    public void GetPersonsByPreferredSupplierAsync(MobileService.Interface.Check.GetPersonsRequest request, object userState) {
        if ((this.onBeginGetPersonsByPreferredSupplierDelegate == null)) {
            this.onBeginGetPersonsByPreferredSupplierDelegate = new BeginOperationDelegate(this.OnBeginGetPersonsByPreferredSupplier);
        }
        if ((this.onEndGetPersonsByPreferredSupplierDelegate == null)) {
            this.onEndGetPersonsByPreferredSupplierDelegate = new EndOperationDelegate(this.OnEndGetPersonsByPreferredSupplier);
        }
        if ((this.onGetPersonsByPreferredSupplierCompletedDelegate == null)) {
            this.onGetPersonsByPreferredSupplierCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPersonsByPreferredSupplierCompleted);
        }
        base.InvokeAsync(this.onBeginGetPersonsByPreferredSupplierDelegate, new object[] {
                    request}, this.onEndGetPersonsByPreferredSupplierDelegate, this.onGetPersonsByPreferredSupplierCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetListItemSev(MobileService.Interface.ListItemSev.GetListItemSevRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetListItemSev(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.ListItemSev.GetListItemSevResponse IMobileService.EndGetListItemSev(System.IAsyncResult result) {
        return base.Channel.EndGetListItemSev(result);
    }
    
    private System.IAsyncResult OnBeginGetListItemSev(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.ListItemSev.GetListItemSevRequest request = ((MobileService.Interface.ListItemSev.GetListItemSevRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetListItemSev(request, callback, asyncState);
    }
    
    private object[] OnEndGetListItemSev(System.IAsyncResult result) {
        MobileService.Interface.ListItemSev.GetListItemSevResponse retVal = ((IMobileService)(this)).EndGetListItemSev(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetListItemSevCompleted(object state) {
        if ((this.GetListItemSevCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetListItemSevCompleted(this, new GetListItemSevCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetListItemSevAsync(MobileService.Interface.ListItemSev.GetListItemSevRequest request) {
        this.GetListItemSevAsync(request, null);
    }
    
    public void GetListItemSevAsync(MobileService.Interface.ListItemSev.GetListItemSevRequest request, object userState) {
        if ((this.onBeginGetListItemSevDelegate == null)) {
            this.onBeginGetListItemSevDelegate = new BeginOperationDelegate(this.OnBeginGetListItemSev);
        }
        if ((this.onEndGetListItemSevDelegate == null)) {
            this.onEndGetListItemSevDelegate = new EndOperationDelegate(this.OnEndGetListItemSev);
        }
        if ((this.onGetListItemSevCompletedDelegate == null)) {
            this.onGetListItemSevCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetListItemSevCompleted);
        }
        base.InvokeAsync(this.onBeginGetListItemSevDelegate, new object[] {
                    request}, this.onEndGetListItemSevDelegate, this.onGetListItemSevCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginPerformChecks(MobileService.Interface.Check.PerformChecksRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginPerformChecks(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.PerformChecksResponse IMobileService.EndPerformChecks(System.IAsyncResult result) {
        return base.Channel.EndPerformChecks(result);
    }
    
    private System.IAsyncResult OnBeginPerformChecks(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.PerformChecksRequest request = ((MobileService.Interface.Check.PerformChecksRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginPerformChecks(request, callback, asyncState);
    }
    
    private object[] OnEndPerformChecks(System.IAsyncResult result) {
        MobileService.Interface.Check.PerformChecksResponse retVal = ((IMobileService)(this)).EndPerformChecks(result);
        return new object[] {
                retVal};
    }
    
    private void OnPerformChecksCompleted(object state) {
        if ((this.PerformChecksCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.PerformChecksCompleted(this, new PerformChecksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void PerformChecksAsync(MobileService.Interface.Check.PerformChecksRequest request) {
        this.PerformChecksAsync(request, null);
    }
    
    public void PerformChecksAsync(MobileService.Interface.Check.PerformChecksRequest request, object userState) {
        if ((this.onBeginPerformChecksDelegate == null)) {
            this.onBeginPerformChecksDelegate = new BeginOperationDelegate(this.OnBeginPerformChecks);
        }
        if ((this.onEndPerformChecksDelegate == null)) {
            this.onEndPerformChecksDelegate = new EndOperationDelegate(this.OnEndPerformChecks);
        }
        if ((this.onPerformChecksCompletedDelegate == null)) {
            this.onPerformChecksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPerformChecksCompleted);
        }
        base.InvokeAsync(this.onBeginPerformChecksDelegate, new object[] {
                    request}, this.onEndPerformChecksDelegate, this.onPerformChecksCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginManageCheck(MobileService.Interface.Check.ManageCheckRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginManageCheck(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.ManageCheckResponse IMobileService.EndManageCheck(System.IAsyncResult result) {
        return base.Channel.EndManageCheck(result);
    }
    
    private System.IAsyncResult OnBeginManageCheck(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.ManageCheckRequest request = ((MobileService.Interface.Check.ManageCheckRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginManageCheck(request, callback, asyncState);
    }
    
    private object[] OnEndManageCheck(System.IAsyncResult result) {
        MobileService.Interface.Check.ManageCheckResponse retVal = ((IMobileService)(this)).EndManageCheck(result);
        return new object[] {
                retVal};
    }
    
    private void OnManageCheckCompleted(object state) {
        if ((this.ManageCheckCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.ManageCheckCompleted(this, new ManageCheckCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void ManageCheckAsync(MobileService.Interface.Check.ManageCheckRequest request) {
        this.ManageCheckAsync(request, null);
    }
    
    public void ManageCheckAsync(MobileService.Interface.Check.ManageCheckRequest request, object userState) {
        if ((this.onBeginManageCheckDelegate == null)) {
            this.onBeginManageCheckDelegate = new BeginOperationDelegate(this.OnBeginManageCheck);
        }
        if ((this.onEndManageCheckDelegate == null)) {
            this.onEndManageCheckDelegate = new EndOperationDelegate(this.OnEndManageCheck);
        }
        if ((this.onManageCheckCompletedDelegate == null)) {
            this.onManageCheckCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnManageCheckCompleted);
        }
        base.InvokeAsync(this.onBeginManageCheckDelegate, new object[] {
                    request}, this.onEndManageCheckDelegate, this.onManageCheckCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetNewsItems(MobileService.Interface.NewsItem.GetNewsItemsRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetNewsItems(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.NewsItem.GetNewsItemsResponse IMobileService.EndGetNewsItems(System.IAsyncResult result) {
        return base.Channel.EndGetNewsItems(result);
    }
    
    private System.IAsyncResult OnBeginGetNewsItems(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.NewsItem.GetNewsItemsRequest request = ((MobileService.Interface.NewsItem.GetNewsItemsRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetNewsItems(request, callback, asyncState);
    }
    
    private object[] OnEndGetNewsItems(System.IAsyncResult result) {
        MobileService.Interface.NewsItem.GetNewsItemsResponse retVal = ((IMobileService)(this)).EndGetNewsItems(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetNewsItemsCompleted(object state) {
        if ((this.GetNewsItemsCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetNewsItemsCompleted(this, new GetNewsItemsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetNewsItemsAsync(MobileService.Interface.NewsItem.GetNewsItemsRequest request) {
        this.GetNewsItemsAsync(request, null);
    }
    
    public void GetNewsItemsAsync(MobileService.Interface.NewsItem.GetNewsItemsRequest request, object userState) {
        if ((this.onBeginGetNewsItemsDelegate == null)) {
            this.onBeginGetNewsItemsDelegate = new BeginOperationDelegate(this.OnBeginGetNewsItems);
        }
        if ((this.onEndGetNewsItemsDelegate == null)) {
            this.onEndGetNewsItemsDelegate = new EndOperationDelegate(this.OnEndGetNewsItems);
        }
        if ((this.onGetNewsItemsCompletedDelegate == null)) {
            this.onGetNewsItemsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNewsItemsCompleted);
        }
        base.InvokeAsync(this.onBeginGetNewsItemsDelegate, new object[] {
                    request}, this.onEndGetNewsItemsDelegate, this.onGetNewsItemsCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginGetCheckImage(MobileService.Interface.Check.GetCheckImageRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetCheckImage(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.GetCheckImageResult IMobileService.EndGetCheckImage(System.IAsyncResult result) {
        return base.Channel.EndGetCheckImage(result);
    }
    
    private System.IAsyncResult OnBeginGetCheckImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.GetCheckImageRequest request = ((MobileService.Interface.Check.GetCheckImageRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginGetCheckImage(request, callback, asyncState);
    }
    
    private object[] OnEndGetCheckImage(System.IAsyncResult result) {
        MobileService.Interface.Check.GetCheckImageResult retVal = ((IMobileService)(this)).EndGetCheckImage(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetCheckImageCompleted(object state) {
        if ((this.GetCheckImageCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.GetCheckImageCompleted(this, new GetCheckImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetCheckImageAsync(MobileService.Interface.Check.GetCheckImageRequest request) {
        this.GetCheckImageAsync(request, null);
    }
    
    public void GetCheckImageAsync(MobileService.Interface.Check.GetCheckImageRequest request, object userState) {
        if ((this.onBeginGetCheckImageDelegate == null)) {
            this.onBeginGetCheckImageDelegate = new BeginOperationDelegate(this.OnBeginGetCheckImage);
        }
        if ((this.onEndGetCheckImageDelegate == null)) {
            this.onEndGetCheckImageDelegate = new EndOperationDelegate(this.OnEndGetCheckImage);
        }
        if ((this.onGetCheckImageCompletedDelegate == null)) {
            this.onGetCheckImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCheckImageCompleted);
        }
        base.InvokeAsync(this.onBeginGetCheckImageDelegate, new object[] {
                    request}, this.onEndGetCheckImageDelegate, this.onGetCheckImageCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IMobileService.BeginDeleteCheckImage(MobileService.Interface.Check.DeleteCheckImageRequest request, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginDeleteCheckImage(request, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    MobileService.Interface.Check.DeleteCheckImageResult IMobileService.EndDeleteCheckImage(System.IAsyncResult result) {
        return base.Channel.EndDeleteCheckImage(result);
    }
    
    private System.IAsyncResult OnBeginDeleteCheckImage(object[] inValues, System.AsyncCallback callback, object asyncState) {
        MobileService.Interface.Check.DeleteCheckImageRequest request = ((MobileService.Interface.Check.DeleteCheckImageRequest)(inValues[0]));
        return ((IMobileService)(this)).BeginDeleteCheckImage(request, callback, asyncState);
    }
    
    private object[] OnEndDeleteCheckImage(System.IAsyncResult result) {
        MobileService.Interface.Check.DeleteCheckImageResult retVal = ((IMobileService)(this)).EndDeleteCheckImage(result);
        return new object[] {
                retVal};
    }
    
    private void OnDeleteCheckImageCompleted(object state) {
        if ((this.DeleteCheckImageCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.DeleteCheckImageCompleted(this, new DeleteCheckImageCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void DeleteCheckImageAsync(MobileService.Interface.Check.DeleteCheckImageRequest request) {
        this.DeleteCheckImageAsync(request, null);
    }
    
    public void DeleteCheckImageAsync(MobileService.Interface.Check.DeleteCheckImageRequest request, object userState) {
        if ((this.onBeginDeleteCheckImageDelegate == null)) {
            this.onBeginDeleteCheckImageDelegate = new BeginOperationDelegate(this.OnBeginDeleteCheckImage);
        }
        if ((this.onEndDeleteCheckImageDelegate == null)) {
            this.onEndDeleteCheckImageDelegate = new EndOperationDelegate(this.OnEndDeleteCheckImage);
        }
        if ((this.onDeleteCheckImageCompletedDelegate == null)) {
            this.onDeleteCheckImageCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCheckImageCompleted);
        }
        base.InvokeAsync(this.onBeginDeleteCheckImageDelegate, new object[] {
                    request}, this.onEndDeleteCheckImageDelegate, this.onDeleteCheckImageCompletedDelegate, userState);
    }
    
    private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
        return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
    }
    
    private object[] OnEndOpen(System.IAsyncResult result) {
        ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
        return null;
    }
    
    private void OnOpenCompleted(object state) {
        if ((this.OpenCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void OpenAsync() {
        this.OpenAsync(null);
    }
    
    public void OpenAsync(object userState) {
        if ((this.onBeginOpenDelegate == null)) {
            this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
        }
        if ((this.onEndOpenDelegate == null)) {
            this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
        }
        if ((this.onOpenCompletedDelegate == null)) {
            this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
        }
        base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
    }
    
    private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
        return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
    }
    
    private object[] OnEndClose(System.IAsyncResult result) {
        ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
        return null;
    }
    
    private void OnCloseCompleted(object state) {
        if ((this.CloseCompleted != null)) {
            InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
            this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void CloseAsync() {
        this.CloseAsync(null);
    }
    
    public void CloseAsync(object userState) {
        if ((this.onBeginCloseDelegate == null)) {
            this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
        }
        if ((this.onEndCloseDelegate == null)) {
            this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
        }
        if ((this.onCloseCompletedDelegate == null)) {
            this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
        }
        base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
    }
    
    protected override IMobileService CreateChannel() {
        return new MobileServiceClientChannel(this);
    }
    
    private class MobileServiceClientChannel : ChannelBase<IMobileService>, IMobileService {
        
        public MobileServiceClientChannel(System.ServiceModel.ClientBase<IMobileService> client) : 
                base(client) {
        }
        
        public System.IAsyncResult BeginSendTestMail(string toMail, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = toMail;
            System.IAsyncResult _result = base.BeginInvoke("SendTestMail", _args, callback, asyncState);
            return _result;
        }
        
        public string EndSendTestMail(System.IAsyncResult result) {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("SendTestMail", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginInlogAanvragen(MobileService.Interface.Authentication.InlogAanvragenRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("InlogAanvragen", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Authentication.InlogAanvragenResponse EndInlogAanvragen(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Authentication.InlogAanvragenResponse _result = ((MobileService.Interface.Authentication.InlogAanvragenResponse)(base.EndInvoke("InlogAanvragen", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginLogin(MobileService.Interface.Authentication.LoginRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("Login", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Authentication.LoginResponse EndLogin(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Authentication.LoginResponse _result = ((MobileService.Interface.Authentication.LoginResponse)(base.EndInvoke("Login", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginLogout(MobileService.Interface.Authentication.LogoutRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("Logout", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Authentication.LogoutResponse EndLogout(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Authentication.LogoutResponse _result = ((MobileService.Interface.Authentication.LogoutResponse)(base.EndInvoke("Logout", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetLocations(MobileService.Interface.Location.GetLocationsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetLocations", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Location.GetLocationsResponse EndGetLocations(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Location.GetLocationsResponse _result = ((MobileService.Interface.Location.GetLocationsResponse)(base.EndInvoke("GetLocations", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetDefaultLists(MobileService.Interface.DefaultList.GetDefaultListsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetDefaultLists", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.DefaultList.GetDefaultListsResponse EndGetDefaultLists(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.DefaultList.GetDefaultListsResponse _result = ((MobileService.Interface.DefaultList.GetDefaultListsResponse)(base.EndInvoke("GetDefaultLists", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginCreateCheckList(MobileService.Interface.CheckList.CreateCheckListRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("CreateCheckList", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.CheckList.CreateCheckListResponse EndCreateCheckList(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.CheckList.CreateCheckListResponse _result = ((MobileService.Interface.CheckList.CreateCheckListResponse)(base.EndInvoke("CreateCheckList", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetCheckLists(MobileService.Interface.CheckList.GetCheckListsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetCheckLists", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.CheckList.GetCheckListsResponse EndGetCheckLists(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.CheckList.GetCheckListsResponse _result = ((MobileService.Interface.CheckList.GetCheckListsResponse)(base.EndInvoke("GetCheckLists", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetCheckListsForReports(MobileService.Interface.CheckList.GetCheckListsForReportsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetCheckListsForReports", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.CheckList.GetCheckListsForReportsResponse EndGetCheckListsForReports(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.CheckList.GetCheckListsForReportsResponse _result = ((MobileService.Interface.CheckList.GetCheckListsForReportsResponse)(base.EndInvoke("GetCheckListsForReports", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetSyncList(MobileService.Interface.CheckList.GetSyncListRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetSyncList", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.CheckList.GetSyncListResponse EndGetSyncList(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.CheckList.GetSyncListResponse _result = ((MobileService.Interface.CheckList.GetSyncListResponse)(base.EndInvoke("GetSyncList", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetReportChecks(MobileService.Interface.Check.GetReportChecksRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetReportChecks", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetReportChecksResponse EndGetReportChecks(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetReportChecksResponse _result = ((MobileService.Interface.Check.GetReportChecksResponse)(base.EndInvoke("GetReportChecks", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginEmailReportChecks(MobileService.Interface.Check.EmailReportChecksRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("EmailReportChecks", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.EmailReportChecksResponse EndEmailReportChecks(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.EmailReportChecksResponse _result = ((MobileService.Interface.Check.EmailReportChecksResponse)(base.EndInvoke("EmailReportChecks", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginManageCheckList(MobileService.Interface.CheckList.ManageCheckListRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("ManageCheckList", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.CheckList.ManageCheckListResponse EndManageCheckList(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.CheckList.ManageCheckListResponse _result = ((MobileService.Interface.CheckList.ManageCheckListResponse)(base.EndInvoke("ManageCheckList", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetChecks(MobileService.Interface.Check.GetChecksRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetChecks", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetChecksResponse EndGetChecks(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetChecksResponse _result = ((MobileService.Interface.Check.GetChecksResponse)(base.EndInvoke("GetChecks", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetRootCheckList(MobileService.Interface.Check.GetRootCheckListRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetRootCheckList", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetRootCheckListResponse EndGetRootCheckList(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetRootCheckListResponse _result = ((MobileService.Interface.Check.GetRootCheckListResponse)(base.EndInvoke("GetRootCheckList", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetOneTimeChecks(MobileService.Interface.Check.GetOneTimeChecksRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetOneTimeChecks", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetOneTimeChecksResponse EndGetOneTimeChecks(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetOneTimeChecksResponse _result = ((MobileService.Interface.Check.GetOneTimeChecksResponse)(base.EndInvoke("GetOneTimeChecks", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetOneTimeCheckNumberReport(MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetOneTimeCheckNumberReport", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse EndGetOneTimeCheckNumberReport(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse _result = ((MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse)(base.EndInvoke("GetOneTimeCheckNumberReport", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginSaveOneTimeCheck(MobileService.Interface.Check.SaveOneTimeCheckRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("SaveOneTimeCheck", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.SaveOneTimeCheckResponse EndSaveOneTimeCheck(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.SaveOneTimeCheckResponse _result = ((MobileService.Interface.Check.SaveOneTimeCheckResponse)(base.EndInvoke("SaveOneTimeCheck", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetPersonsByPreferredSupplier(MobileService.Interface.Check.GetPersonsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetPersonsByPreferredSupplier", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetPersonsResponse EndGetPersonsByPreferredSupplier(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetPersonsResponse _result = ((MobileService.Interface.Check.GetPersonsResponse)(base.EndInvoke("GetPersonsByPreferredSupplier", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetListItemSev(MobileService.Interface.ListItemSev.GetListItemSevRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetListItemSev", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.ListItemSev.GetListItemSevResponse EndGetListItemSev(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.ListItemSev.GetListItemSevResponse _result = ((MobileService.Interface.ListItemSev.GetListItemSevResponse)(base.EndInvoke("GetListItemSev", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginPerformChecks(MobileService.Interface.Check.PerformChecksRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("PerformChecks", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.PerformChecksResponse EndPerformChecks(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.PerformChecksResponse _result = ((MobileService.Interface.Check.PerformChecksResponse)(base.EndInvoke("PerformChecks", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginManageCheck(MobileService.Interface.Check.ManageCheckRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("ManageCheck", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.ManageCheckResponse EndManageCheck(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.ManageCheckResponse _result = ((MobileService.Interface.Check.ManageCheckResponse)(base.EndInvoke("ManageCheck", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetNewsItems(MobileService.Interface.NewsItem.GetNewsItemsRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetNewsItems", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.NewsItem.GetNewsItemsResponse EndGetNewsItems(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.NewsItem.GetNewsItemsResponse _result = ((MobileService.Interface.NewsItem.GetNewsItemsResponse)(base.EndInvoke("GetNewsItems", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginGetCheckImage(MobileService.Interface.Check.GetCheckImageRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("GetCheckImage", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.GetCheckImageResult EndGetCheckImage(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.GetCheckImageResult _result = ((MobileService.Interface.Check.GetCheckImageResult)(base.EndInvoke("GetCheckImage", _args, result)));
            return _result;
        }
        
        public System.IAsyncResult BeginDeleteCheckImage(MobileService.Interface.Check.DeleteCheckImageRequest request, System.AsyncCallback callback, object asyncState) {
            object[] _args = new object[1];
            _args[0] = request;
            System.IAsyncResult _result = base.BeginInvoke("DeleteCheckImage", _args, callback, asyncState);
            return _result;
        }
        
        public MobileService.Interface.Check.DeleteCheckImageResult EndDeleteCheckImage(System.IAsyncResult result) {
            object[] _args = new object[0];
            MobileService.Interface.Check.DeleteCheckImageResult _result = ((MobileService.Interface.Check.DeleteCheckImageResult)(base.EndInvoke("DeleteCheckImage", _args, result)));
            return _result;
        }
    }
}
