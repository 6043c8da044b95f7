/*
 * Response returning ListItemSev records as an array, null if the message omits it.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.ListItemSev
{
    [DataContract]
    public class GetListItemSevResponse : Response
    {
        [DataMember]
        public ListItemSev[] ListItemSevs { get; set; }
    }
}
