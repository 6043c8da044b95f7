/*
 * Request pairing a DefaultListId and LocationId with a name and description; an unset id goes out
 * as 0 like any other value.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class CreateCheckListRequest : Request
    {
        [DataMember]
        public int DefaultListId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
