namespace MobileService.Interface.Authentication
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Een soort gebruiker
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "Role.RoleType", Namespace = "http://schemas.datacontract.org/2004/07/MobileService.Interface.Authentication")]
    [Flags]
    public enum RoleRoleType
    {

        /// <summary>
        /// De gebruiker is een ondernemer
        /// </summary>
        [EnumMemberAttribute()]
        Entrepeneur = 1,

        /// <summary>
        /// De gebruiker is een gewone werknemer
        /// </summary>
        [EnumMemberAttribute()]
        Employee = 2
    }
}
