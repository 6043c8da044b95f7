/*
 * Request contract that filters report checks by check list, location and a start and end date;
 * EmailReportChecksRequest has the same fields plus an address.
 */
using System;
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetReportChecksRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
    }
}
