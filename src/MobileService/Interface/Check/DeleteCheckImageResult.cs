/*
 * Data contract with one flag reporting whether an image deletion succeeded.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class DeleteCheckImageResult
    {
        [DataMember]
        public bool Succes { get; set; }
    }
}
