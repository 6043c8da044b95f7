using System.Runtime.Serialization;

namespace MobileService.Interface.Location
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "Person", Namespace = "http://schemas.datacontract.org/2004/07/MobileService.Interface.Location")]
    public class Person
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        public string GroupName { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
    }
}
