/*
 * Data contract pairing an item with a quantity, which can be fractional because it is a double.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class ChildItem
    {
        [DataMember]
        public Item Item { get; set; }

        [DataMember]
        public double Quantity { get; set; }
    } 
}
