/*
 * Login result with the person, a token string and report totals, each left null when the message
 * omits it.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Authentication
{
    [DataContract]
    public class LoginResponse : Response
    {
        [DataMember]
        public Person Person { get; set; }
        [DataMember]
        public string Token { get; set; }
        [DataMember]
        public Report.Report ReportNumbers { get; set; }
    }
}
