/*
 * Location record with an id, a name and an array of Person entries, used by
 * Authentication.Person.Locations.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Location
{
    [DataContract]
    public class Location
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public Person[] Persons { get; set; }
    }
}
