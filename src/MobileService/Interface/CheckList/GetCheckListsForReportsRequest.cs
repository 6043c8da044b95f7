/*
 * Request selecting checklists by LocationId; an unset id goes out as 0.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class GetCheckListsForReportsRequest : Request
    {
        [DataMember]
        public int LocationId { get; set; }
    }
}
