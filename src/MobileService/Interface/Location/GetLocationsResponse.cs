/*
 * Response that carries an array of Location objects alongside the inherited Message and Success
 * fields.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Location
{
    [DataContract]
    public class GetLocationsResponse : Response
    {
        [DataMember]
        public Location[] Locations { get; set; }
    }
}
