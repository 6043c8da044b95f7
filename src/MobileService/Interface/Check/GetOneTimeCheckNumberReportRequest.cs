/*
 * Data contract listing the location identifiers that a one-time check number report covers.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetOneTimeCheckNumberReportRequest
    {
        [DataMember]
        public int[] LocationIds { get; set; }
    }
}
