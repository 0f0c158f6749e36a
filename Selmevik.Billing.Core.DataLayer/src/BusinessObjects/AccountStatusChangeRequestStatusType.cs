using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Values are serialized by name through the data contract, so renaming a member changes the
    /// wire format. It is kept in the data layer assembly, which the Sdk references, so that
    /// repositories filter the stored Status with the same values; the namespace stays the Sdk's
    /// so that the data contract does not change.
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
