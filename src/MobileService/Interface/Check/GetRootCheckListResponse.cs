/*
 * Response carrying the root checklist entries as an array of ListItem.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetRootCheckListResponse : Response
    {
        [DataMember]
        public ListItem[] ListItems { get; set; }
    }
}
