/*
 * Request contract that names a check list and a location, with the same two fields as
 * GetChecksRequest.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetRootCheckListRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
    }
}
