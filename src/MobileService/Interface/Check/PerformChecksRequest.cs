/*
 * Request contract that submits a batch of Check objects to the service in one call.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class PerformChecksRequest : Request
    {
        [DataMember]
        public Check[] Checks { get; set; }
    }
}
