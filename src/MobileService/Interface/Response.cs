/*
 * Base contract for service responses, holding a Message string and a Success flag that each
 * derived response inherits.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface
{
    /// <summary>
    /// The KnownType list tells DataContractSerializer which derived response types may appear
    /// where a Response is declared, so they serialize with their own fields; a new derived
    /// response left off this list fails to serialize or deserialize when sent as a Response.
    /// </summary>
    [DataContract]
    [KnownType(typeof(Authentication.LogoutResponse))]
    [KnownType(typeof(CheckList.GetCheckListsForReportsResponse))]
    [KnownType(typeof(Check.PerformChecksResponse))]
    [KnownType(typeof(Check.ManageCheckResponse))]
    [KnownType(typeof(Authentication.InlogAanvragenResponse))]
    [KnownType(typeof(Check.GetReportChecksResponse))]
    [KnownType(typeof(Check.EmailReportChecksResponse))]
    [KnownType(typeof(Check.GetChecksResponse))]
    [KnownType(typeof(Check.GetRootCheckListResponse))]
    [KnownType(typeof(Check.GetOneTimeChecksResponse))]
    [KnownType(typeof(Check.SaveOneTimeCheckResponse))]
    [KnownType(typeof(Check.GetPersonsResponse))]
    [KnownType(typeof(Location.GetLocationsResponse))]
    [KnownType(typeof(DefaultList.GetDefaultListsResponse))]
    [KnownType(typeof(Authentication.LoginResponse))]
    [KnownType(typeof(NewsItem.GetNewsItemsResponse))]
    [KnownType(typeof(CheckList.CreateCheckListResponse))]
    [KnownType(typeof(CheckList.GetCheckListsResponse))]
    [KnownType(typeof(CheckList.GetSyncListResponse))]
    [KnownType(typeof(CheckList.ManageCheckListResponse))]
    [KnownType(typeof(ListItemSev.GetListItemSevResponse))]
    public class Response
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool Success { get; set; }
    }
}
