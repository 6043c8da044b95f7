/*
 * Data contract holding the check, document and location identifiers that a client sends to delete
 * a check image.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class DeleteCheckImageRequest
    {
        [DataMember]
        public int CheckId { get; set; }
        [DataMember]
        public int DocumentId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
    }
}
