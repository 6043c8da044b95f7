/*
 * Leaf of the report tree, holding a Total for one ListId.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Report
{
    [DataContract]
    public class ReportList
    {
        [DataMember]
        public int ListId { get; set; }
        [DataMember]
        public int Total { get; set; }
    }
}
