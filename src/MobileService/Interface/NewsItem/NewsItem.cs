/*
 * News entry made of a title, a message and a Url string; the Url is not parsed or checked here.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.NewsItem
{
    [DataContract]
    public class NewsItem
    {
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string Url { get; set; }
    }
}
