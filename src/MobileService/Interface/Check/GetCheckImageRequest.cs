/*
 * Data contract that identifies one check image by check, document and location for retrieval;
 * unlike most request types here, it does not derive from Request.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.Check
{
    [DataContract]
    public class GetCheckImageRequest
    {
        [DataMember]
        public int CheckId { get; set; }
        [DataMember]
        public int DocumentId { get; set; }
        [DataMember]
        public int LocationId { get; set; }
    }
}
