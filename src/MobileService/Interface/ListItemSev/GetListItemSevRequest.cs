/*
 * Request naming a checklist by CheckListId; an unset id is sent as 0.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.ListItemSev
{
    [DataContract]
    public class GetListItemSevRequest : Request
    {
        [DataMember]
        public int CheckListId { get; set; }
    }
}
