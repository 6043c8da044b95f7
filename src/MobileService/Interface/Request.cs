namespace MobileService.Interface
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Request", Namespace = "http://schemas.datacontract.org/2004/07/MobileService.Interface")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.GetOneTimeChecksRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.CheckList.CreateCheckListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.CheckList.GetCheckListsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.CheckList.GetCheckListsForReportsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.CheckList.GetSyncListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.CheckList.ManageCheckListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.ListItemSev.GetListItemSevRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Authentication.InlogAanvragenRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.NewsItem.GetNewsItemsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.GetReportChecksRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.EmailReportChecksRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.GetChecksRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.GetRootCheckListRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.SaveOneTimeCheckRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.PerformChecksRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Check.ManageCheckRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Location.GetLocationsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.DefaultList.GetDefaultListsRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Authentication.LoginRequest))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MobileService.Interface.Authentication.LogoutRequest))]
    public class Request
    {
    }
}
