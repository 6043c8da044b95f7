/*
 * Top of the report count tree, holding a Total plus per-location entries; the total is stored,
 * not summed here.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Report
{
    [DataContract]
    public class Report
    {
        [DataMember]
        public int Total { get; set; }
        [DataMember]
        public ReportLocation[] ReportLocations { get; set; }
    }
}
