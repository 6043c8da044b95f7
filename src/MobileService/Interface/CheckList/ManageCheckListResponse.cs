/*
 * Response data contract that declares no members beyond those of Response.
 */
using System.Runtime.Serialization;

namespace MobileService.Interface.CheckList
{
    [DataContract]
    public class ManageCheckListResponse : Response
    {
    }
}
