/*
 * Serializable pair of strings, Name and Value; the two-argument constructor sets both, while the
 * empty constructor leaves them null.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContractAttribute]
    public class AttributeData
    {
        public AttributeData() { }

        public AttributeData(string name, string value) {
            this.Name = name;
            this.Value = value;
        }
        [DataMemberAttribute]
        public string Name { get; set; }
        [DataMemberAttribute]
        public string Value { get; set; }
    }
}
