/*
 * Response that carries the ReportCheck rows for a report query, plus the base Message and
 * Success.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetReportChecksResponse : Response
    {
        [DataMember]
        public ReportCheck[] Checks { get; set; }
    }
}
