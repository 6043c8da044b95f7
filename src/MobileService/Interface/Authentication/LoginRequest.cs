/*
 * Login payload with company code, username, password and token as plain strings; nothing here
 * decides which of them must be filled.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Authentication
{
    [DataContract]
    public class LoginRequest : Request
    {
        [DataMember]
        public string CompanyCode { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string Token { get; set; }
    }
}
