/*
 * Data contract that wraps a single Report object from the Report namespace as its payload.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetOneTimeCheckNumberReportResponse
    {
        [DataMember]
        public Report.Report ReportNumbers { get; set; }
    }
}
