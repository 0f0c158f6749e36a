/*
 * Data contract carrying a category's Name and PrettyName as plain strings, with no logic.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute]
    public class ItemCat
    {
        [DataMemberAttribute]
        public string Name { get; set; }

        [DataMemberAttribute]
        public string PrettyName { get; set; }

    }
}
