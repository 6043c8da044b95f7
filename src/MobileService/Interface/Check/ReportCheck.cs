/*
 * Data contract for one row of a check report, combining check list name, description, action,
 * comment, nickname, location, sequence and photo fields.
 */
using System;
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class ReportCheck
    {
        [DataMember]
        public string Action { get; set; }
        /// <summary>
        /// Nullable, so a row can leave the boolean result unset instead of defaulting to false.
        /// </summary>
        [DataMember]
        public bool? BooleanValue { get; set; }
        [DataMember]
        public string CheckListName { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Document { get; set; }
        /// <summary>
        /// Nullable, like InputDate, so a row can omit the interval end.
        /// </summary>
        [DataMember]
        public DateTime? EndInterval { get; set; }
        /// <summary>
        /// A plain int, so it always carries a number even when no photo exists; the separate
        /// FotoIngevoegd flag records whether a photo was added.
        /// </summary>
        [DataMember]
        public int FotoDocumentId { get; set; }
        [DataMember]
        public bool FotoIngevoegd { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public DateTime? InputDate { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public string NickName { get; set; }
        [DataMember]
        public int SequenceNumber { get; set; }
        [DataMember]
        public string Xcomment { get; set; }
    }
}
