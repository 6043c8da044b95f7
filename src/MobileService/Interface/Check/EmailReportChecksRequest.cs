/*
 * Request contract, derived from Request, that names a check list, a location, a start and end
 * date and a destination address for emailing a report of checks.
 */
using System;
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class EmailReportChecksRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public string ToAddress { get; set; }
    }
}
