/*
 * Request contract that selects one-time checks by check list and location, with the same fields
 * as GetChecksRequest.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetOneTimeChecksRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
    }
}
