/*
 * Response returning the matched checklists as a CheckList array.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class GetCheckListsResponse : Response
    {
        [DataMember]
        public CheckList[] CheckLists { get; set; }
    }
}
