/*
 * Data contract for a check list item, carrying its own id and description, the owning check
 * list's id and name, and its nested ListItemSev entries.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class ListItem
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public string CheckListName { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public ListItemSev[] Items { get; set; }
    }
}
