/*
 * Request contract that identifies a check by check list, list item, ListItemSev entry and
 * location, and carries an Active flag, a FrequencyId and an EndDateInterval to apply to that
 * check.
 */
using System;
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class ManageCheckRequest : Request
    {
        [DataMember]
        public bool Active { get; set; }
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public DateTime EndDateInterval { get; set; }
        [DataMember]
        public int FrequencyId { get; set; }
        [DataMember]
        public int ListItemId { get; set; }
        [DataMember]
        public int ListItemSevId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
    }
}
