namespace MobileService.ErrorHandling
{
    using System.Runtime.Serialization;


    /// <summary>
    /// De reden van de fout.
    /// </summary>
    [DataContractAttribute(Name = "Reason", Namespace = "http://schemas.datacontract.org/2004/07/MobileService.ErrorHandling")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Reason
    {

        /// <summary>
        /// Een fout is opgetreden bij het afhandelen van het verzoek.
        /// </summary>
        [EnumMemberAttribute()]
        Unknown = 0,

        /// <summary>
        /// U heeft niet de rechten om deze actie uit te voeren.
        /// </summary>
        [EnumMemberAttribute()]
        PermissionDenied = 1,

        /// <summary>
        /// Uw sessie is verlopen. Log opnieuw in.
        /// </summary>
        [EnumMemberAttribute()]
        NoSession = 2
    }
}
