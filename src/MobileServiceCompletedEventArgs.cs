[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class SendTestMailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SendTestMailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class InlogAanvragenCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public InlogAanvragenCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Authentication.InlogAanvragenResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Authentication.InlogAanvragenResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Authentication.LoginResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Authentication.LoginResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class LogoutCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public LogoutCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Authentication.LogoutResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Authentication.LogoutResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetLocationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetLocationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Location.GetLocationsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Location.GetLocationsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetDefaultListsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetDefaultListsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.DefaultList.GetDefaultListsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.DefaultList.GetDefaultListsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class CreateCheckListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public CreateCheckListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.CheckList.CreateCheckListResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.CheckList.CreateCheckListResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetCheckListsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetCheckListsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.CheckList.GetCheckListsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.CheckList.GetCheckListsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetCheckListsForReportsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetCheckListsForReportsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.CheckList.GetCheckListsForReportsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.CheckList.GetCheckListsForReportsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetSyncListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetSyncListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.CheckList.GetSyncListResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.CheckList.GetSyncListResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetReportChecksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetReportChecksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetReportChecksResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetReportChecksResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class EmailReportChecksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public EmailReportChecksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.EmailReportChecksResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.EmailReportChecksResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class ManageCheckListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public ManageCheckListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.CheckList.ManageCheckListResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.CheckList.ManageCheckListResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetChecksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetChecksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetChecksResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetChecksResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetRootCheckListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetRootCheckListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetRootCheckListResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetRootCheckListResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetOneTimeChecksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetOneTimeChecksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetOneTimeChecksResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetOneTimeChecksResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetOneTimeCheckNumberReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetOneTimeCheckNumberReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class SaveOneTimeCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SaveOneTimeCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.SaveOneTimeCheckResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.SaveOneTimeCheckResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetPersonsByPreferredSupplierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetPersonsByPreferredSupplierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetPersonsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetPersonsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetListItemSevCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetListItemSevCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.ListItemSev.GetListItemSevResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.ListItemSev.GetListItemSevResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class PerformChecksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public PerformChecksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.PerformChecksResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.PerformChecksResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class ManageCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public ManageCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.ManageCheckResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.ManageCheckResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetNewsItemsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetNewsItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.NewsItem.GetNewsItemsResponse Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.NewsItem.GetNewsItemsResponse)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class GetCheckImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetCheckImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.GetCheckImageResult Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.GetCheckImageResult)(this.results[0]));
        }
    }
}

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class DeleteCheckImageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public DeleteCheckImageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public MobileService.Interface.Check.DeleteCheckImageResult Result {
        get {
            base.RaiseExceptionIfNecessary();
            return ((MobileService.Interface.Check.DeleteCheckImageResult)(this.results[0]));
        }
    }
}
