/*
 * Checklist data contract in which LocationId and the Location string are separate members that
 * nothing here keeps in agreement, and HasChildren is a flag set by the sender.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class CheckList
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public bool HasChildren { get; set; }
        [DataMember]
        public string Location { get; set; }
    }
}
