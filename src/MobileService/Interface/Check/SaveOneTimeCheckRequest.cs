/*
 * Request contract carrying a single Check to be saved as a one-time check.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class SaveOneTimeCheckRequest : Request
    {
        [DataMember]
        public Check Check { get; set; }
    }
}
