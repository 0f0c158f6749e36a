/*
 * Two data-contract entity kinds, Company at 0 and Person at 1, used for address lookups.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    [DataContractAttribute()]
    public enum EntityType
    {
        [EnumMemberAttribute]
        Company = 0,
        [EnumMemberAttribute]
        Person = 1
    }
}
