/*
 * Logout response that declares no members beyond those of Response.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Authentication
{
    [DataContract]
    public class LogoutResponse : Response
    {
    }
}
