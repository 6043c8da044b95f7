/*
 * Request that pairs a CheckListId with Name and Description strings, none of which is checked on
 * this side.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class ManageCheckListRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
