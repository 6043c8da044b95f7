/*
 * Response listing the integer identifiers of checks that the server reports as changed, plus
 * Message and Success.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class PerformChecksResponse : Response
    {
        [DataMember]
        public int[] ChecksChangedOnServer { get; set; }
    }
}
