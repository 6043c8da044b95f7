/*
 * Response returning news entries as a NewsItem array.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.NewsItem
{
    [DataContract]
    public class GetNewsItemsResponse : Response
    {
        [DataMember]
        public NewsItem[] NewsItems { get; set; }
    }
}
