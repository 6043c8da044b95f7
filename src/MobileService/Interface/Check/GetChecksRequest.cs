/*
 * Request contract, derived from the Request base, that selects checks by check list and location.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetChecksRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }

        [DataMember]
        public int LocationId { get; set; }
    }
}
