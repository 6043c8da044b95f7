/*
 * Response that carries an array of checks on top of the Message and Success fields of the base
 * Response.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetChecksResponse : Response
    {
        [DataMember]
        public Check[] Checks { get; set; }
    }
}
