/*
 * Request data contract that declares no members beyond those of Request.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.NewsItem
{
    [DataContract]
    public class GetNewsItemsRequest : Request
    {
    }
}
