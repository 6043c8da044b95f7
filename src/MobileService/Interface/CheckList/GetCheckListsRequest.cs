/*
 * Request for checklists at LocationId, with a Manage flag that is false when left unset.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class GetCheckListsRequest : Request
    {
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public bool Manage { get; set; }
    }
}
