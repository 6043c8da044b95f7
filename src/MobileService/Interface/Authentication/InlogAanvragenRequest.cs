/*
 * Request data contract carrying a set of free-form strings, a nested sector choice and a
 * newsletter flag; nothing here validates or trims the strings, so empty or null values are sent
 * as they are.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Authentication
{
    [DataContract]
    public class InlogAanvragenRequest : Request
    {
        [DataMember]
        public string Bedrijfsnaam { get; set; }
        [DataMember]
        public string Contactpersoon { get; set; }
        [DataMember]
        public string Straat { get; set; }
        [DataMember]
        public string Huisnummer { get; set; }
        [DataMember]
        public string Postcode { get; set; }
        [DataMember]
        public string Plaats { get; set; }
        [DataMember]
        public string Telefoonnummer { get; set; }
        [DataMember]
        public string EmailAdres { get; set; }
        [DataMember]
        public string TypeBedrijf { get; set; }
        /// <summary>
        /// An unset Sector serializes as Sector1, the enum's zero value.
        /// </summary>
        [DataMember]
        public SectorType Sector { get; set; }
        [DataMember]
        public bool Nieuwsbrief { get; set; }
        /// <summary>
        /// This is a separate type from Person.SectorType despite the shared name, and only values
        /// marked EnumMember can be serialized.
        /// </summary>
        [DataContract]
        public enum SectorType
        {
            [EnumMember]
            Sector1,
            [EnumMember]
            Sector2
        }
    }
}
