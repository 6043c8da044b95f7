/*
 * Default list record with an integer id, a name and a description, returned in
 * GetDefaultListsResponse.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.DefaultList
{
    [DataContract]
    public class DefaultList
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
    }
}
