/*
 * Response that returns an array of Person objects from the Location namespace, plus Message and
 * Success.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetPersonsResponse : Response
    {
        [DataMember]
        public Location.Person[] Persons { get; set; }
    }
}
