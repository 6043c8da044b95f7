/*
 * Empty data contract that does not derive from Request, so it carries none of Request's members.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetPersonsRequest
    {
    }
}
