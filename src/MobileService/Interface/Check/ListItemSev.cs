/*
 * Data contract for one entry nested under a ListItem, carrying its own id, the parent item's id
 * in ListItemId, a description and a SequenceNumber.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class ListItemSev
    {
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int ListItemId { get; set; }
        [DataMember]
        public int ListItemSevId { get; set; }
        [DataMember]
        public int SequenceNumber { get; set; }
    }
}
