using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Values are serialized by name through the data contract, so renaming a member changes the
    /// wire format.
    /// </summary>
    [DataContractAttribute()]
    public enum AccountStatusChangeRequestStatusType
    {
        [EnumMemberAttribute]
        Pending = 0,
        [EnumMemberAttribute]
        Finished = 1,
        [EnumMemberAttribute]
        Cancelled = 2
    }
}
