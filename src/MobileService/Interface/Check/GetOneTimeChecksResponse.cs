/*
 * Response carrying an array of Check items, null when the message omits it.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetOneTimeChecksResponse : Response
    {
        [DataMember]
        public Check[] Checks { get; set; }
    }
}
