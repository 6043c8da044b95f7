/*
 * ListItemSev record that combines ids for location, frequency, checklist and list item with a
 * sequence number and an active flag, and keeps display strings such as CheckListName and
 * Frequency beside their numeric ids.
 */
using System;
using System.Runtime.Serialization;

namespace MobileService.Interface.ListItemSev
{
    [DataContract]
    public class ListItemSev
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public int FrequencyId { get; set; }
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public int ListItemId { get; set; }
        [DataMember]
        public int SequenceNumber { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset EndDate serializes as DateTime.MinValue rather
        /// than null.
        /// </summary>
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string CheckListName { get; set; }
        [DataMember]
        public string Frequency { get; set; }
    }
}
