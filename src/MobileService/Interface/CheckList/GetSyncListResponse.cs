/*
 * Sync payload that bundles checklists, Check.Check items and root ListItem entries in three
 * separate arrays, each null if omitted.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class GetSyncListResponse : Response
    {
        [DataMember]
        public CheckList[] CheckLists { get; set; }
        [DataMember]
        public Check.Check[] Checks { get; set; }
        [DataMember]
        public Check.ListItem[] RootCheckLists { get; set; }
    }
}
