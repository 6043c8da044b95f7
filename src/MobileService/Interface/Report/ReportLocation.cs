/*
 * Middle level of the report tree, holding a location's Total and its per-list entries; totals are
 * stored, not computed here.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Report
{
    [DataContract]
    public class ReportLocation
    {
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public int Total { get; set; }
        [DataMember]
        public ReportList[] ReportLists { get; set; }
    }
}
