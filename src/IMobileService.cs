[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IMobileService")]
public interface IMobileService {
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/SendTestMail", ReplyAction="http://tempuri.org/IMobileService/SendTestMailResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/SendTestMailMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginSendTestMail(string toMail, System.AsyncCallback callback, object asyncState);
    string EndSendTestMail(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/InlogAanvragen", ReplyAction="http://tempuri.org/IMobileService/InlogAanvragenResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/InlogAanvragenMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginInlogAanvragen(MobileService.Interface.Authentication.InlogAanvragenRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Authentication.InlogAanvragenResponse EndInlogAanvragen(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/Login", ReplyAction="http://tempuri.org/IMobileService/LoginResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/LoginMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginLogin(MobileService.Interface.Authentication.LoginRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Authentication.LoginResponse EndLogin(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/Logout", ReplyAction="http://tempuri.org/IMobileService/LogoutResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/LogoutMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginLogout(MobileService.Interface.Authentication.LogoutRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Authentication.LogoutResponse EndLogout(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetLocations", ReplyAction="http://tempuri.org/IMobileService/GetLocationsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetLocationsMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetLocations(MobileService.Interface.Location.GetLocationsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Location.GetLocationsResponse EndGetLocations(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetDefaultLists", ReplyAction="http://tempuri.org/IMobileService/GetDefaultListsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetDefaultListsMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetDefaultLists(MobileService.Interface.DefaultList.GetDefaultListsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.DefaultList.GetDefaultListsResponse EndGetDefaultLists(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/CreateCheckList", ReplyAction="http://tempuri.org/IMobileService/CreateCheckListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/CreateCheckListMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginCreateCheckList(MobileService.Interface.CheckList.CreateCheckListRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.CheckList.CreateCheckListResponse EndCreateCheckList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetCheckLists", ReplyAction="http://tempuri.org/IMobileService/GetCheckListsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetCheckListsMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetCheckLists(MobileService.Interface.CheckList.GetCheckListsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.CheckList.GetCheckListsResponse EndGetCheckLists(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetCheckListsForReports", ReplyAction="http://tempuri.org/IMobileService/GetCheckListsForReportsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetCheckListsForReportsMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetCheckListsForReports(MobileService.Interface.CheckList.GetCheckListsForReportsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.CheckList.GetCheckListsForReportsResponse EndGetCheckListsForReports(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetSyncList", ReplyAction="http://tempuri.org/IMobileService/GetSyncListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetSyncListMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetSyncList(MobileService.Interface.CheckList.GetSyncListRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.CheckList.GetSyncListResponse EndGetSyncList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetReportChecks", ReplyAction="http://tempuri.org/IMobileService/GetReportChecksResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetReportChecksMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetReportChecks(MobileService.Interface.Check.GetReportChecksRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetReportChecksResponse EndGetReportChecks(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/EmailReportChecks", ReplyAction="http://tempuri.org/IMobileService/EmailReportChecksResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/EmailReportChecksMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginEmailReportChecks(MobileService.Interface.Check.EmailReportChecksRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.EmailReportChecksResponse EndEmailReportChecks(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/ManageCheckList", ReplyAction="http://tempuri.org/IMobileService/ManageCheckListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/ManageCheckListMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginManageCheckList(MobileService.Interface.CheckList.ManageCheckListRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.CheckList.ManageCheckListResponse EndManageCheckList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetChecks", ReplyAction="http://tempuri.org/IMobileService/GetChecksResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetChecksMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetChecks(MobileService.Interface.Check.GetChecksRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetChecksResponse EndGetChecks(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetRootCheckList", ReplyAction="http://tempuri.org/IMobileService/GetRootCheckListResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetRootCheckListMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetRootCheckList(MobileService.Interface.Check.GetRootCheckListRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetRootCheckListResponse EndGetRootCheckList(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetOneTimeChecks", ReplyAction="http://tempuri.org/IMobileService/GetOneTimeChecksResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetOneTimeChecksMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetOneTimeChecks(MobileService.Interface.Check.GetOneTimeChecksRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetOneTimeChecksResponse EndGetOneTimeChecks(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetOneTimeCheckNumberReport", ReplyAction="http://tempuri.org/IMobileService/GetOneTimeCheckNumberReportResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetOneTimeCheckNumberReportMobileServiceFaultFault" +
        "", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetOneTimeCheckNumberReport(MobileService.Interface.Check.GetOneTimeCheckNumberReportRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetOneTimeCheckNumberReportResponse EndGetOneTimeCheckNumberReport(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/SaveOneTimeCheck", ReplyAction="http://tempuri.org/IMobileService/SaveOneTimeCheckResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/SaveOneTimeCheckMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginSaveOneTimeCheck(MobileService.Interface.Check.SaveOneTimeCheckRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.SaveOneTimeCheckResponse EndSaveOneTimeCheck(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetPersonsByPreferredSupplier", ReplyAction="http://tempuri.org/IMobileService/GetPersonsByPreferredSupplierResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetPersonsByPreferredSupplierMobileServiceFaultFault" +
        "", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetPersonsByPreferredSupplier(MobileService.Interface.Check.GetPersonsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetPersonsResponse EndGetPersonsByPreferredSupplier(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetListItemSev", ReplyAction="http://tempuri.org/IMobileService/GetListItemSevResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetListItemSevMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetListItemSev(MobileService.Interface.ListItemSev.GetListItemSevRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.ListItemSev.GetListItemSevResponse EndGetListItemSev(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/PerformChecks", ReplyAction="http://tempuri.org/IMobileService/PerformChecksResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/PerformChecksMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginPerformChecks(MobileService.Interface.Check.PerformChecksRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.PerformChecksResponse EndPerformChecks(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/ManageCheck", ReplyAction="http://tempuri.org/IMobileService/ManageCheckResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/ManageCheckMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginManageCheck(MobileService.Interface.Check.ManageCheckRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.ManageCheckResponse EndManageCheck(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetNewsItems", ReplyAction="http://tempuri.org/IMobileService/GetNewsItemsResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetNewsItemsMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetNewsItems(MobileService.Interface.NewsItem.GetNewsItemsRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.NewsItem.GetNewsItemsResponse EndGetNewsItems(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/GetCheckImage", ReplyAction="http://tempuri.org/IMobileService/GetCheckImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/GetCheckImageMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginGetCheckImage(MobileService.Interface.Check.GetCheckImageRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.GetCheckImageResult EndGetCheckImage(System.IAsyncResult result);
    
    [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IMobileService/DeleteCheckImage", ReplyAction="http://tempuri.org/IMobileService/DeleteCheckImageResponse")]
    [System.ServiceModel.FaultContractAttribute(typeof(MobileService.ErrorHandling.MobileServiceFault), Action="http://tempuri.org/IMobileService/DeleteCheckImageMobileServiceFaultFault", Name="MobileServiceFault", Namespace="http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    System.IAsyncResult BeginDeleteCheckImage(MobileService.Interface.Check.DeleteCheckImageRequest request, System.AsyncCallback callback, object asyncState);
    MobileService.Interface.Check.DeleteCheckImageResult EndDeleteCheckImage(System.IAsyncResult result);
}
