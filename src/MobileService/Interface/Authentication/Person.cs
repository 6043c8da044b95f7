/*
 * Person returned by LoginResponse, holding both name strings, the person's locations, a
 * RoleRoleType and a sector.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Authentication
{
    [DataContract]
    public class Person
    {
        [DataMember]
        public string FullName { get; set; }
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public Location.Location[] Locations { get; set; }
        [DataMember]
        public RoleRoleType Role { get; set; }
        /// <summary>
        /// Landbouw is the only member and the zero value, so an unset Sector reads as Landbouw.
        /// </summary>
        [DataMember]
        public SectorType Sector { get; set; }
        [DataContract]
        public enum SectorType
        {
            [EnumMember]
            Landbouw
        }
    }
}
