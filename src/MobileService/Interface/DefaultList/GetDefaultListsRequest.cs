/*
 * Request data contract that declares no members beyond those of Request.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.DefaultList
{
    [DataContract]
    public class GetDefaultListsRequest : Request
    {
    }
}
