/*
 * Data contract that returns a stored image's raw bytes together with the document identifier they
 * belong to.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetCheckImageResult
    {
        [DataMember]
        public int DocumentId { get; set; }
        [DataMember]
        public byte[] ImageData { get; set; }
    }
}
