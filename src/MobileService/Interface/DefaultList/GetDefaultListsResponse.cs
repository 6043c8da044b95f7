/*
 * Response returning the available entries as a DefaultList array.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.DefaultList
{
    [DataContract]
    public class GetDefaultListsResponse : Response
    {
        [DataMember]
        public DefaultList[] DefaultLists { get; set; }
    }
}
