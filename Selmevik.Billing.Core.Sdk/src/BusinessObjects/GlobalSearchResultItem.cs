/*
 * Describes one customer found by a global search, together with the objects that matched, and
 * defines equality so that two hits on the same customer count as one item.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class GlobalSearchResultItem
    {
        [DataMember]
        public System.Guid CustomerId { get; set; }
        [DataMember]
        public string CustomerNumber { get; set; }
        [DataMember]
        public string CustomerStatus { get; set; }
        [DataMember]
        public string CustomerType { get; set; }
        [DataMember]
        public Dictionary<string, string> CustomerDetails { get; set; }
        [DataMember]
        public GlobalSearchResultObject[] FoundObjects { get; set; }
        public int Relevance { get; set; }

        /// <summary>
        /// Only CustomerId decides equality, and the runtime types must match exactly, so a derived
        /// instance never equals a base one.
        /// </summary>
        public override bool Equals(object obj)
        {
            //first do reference equality
            if (ReferenceEquals(this, obj)) return true;
            //then check the types        
            if (obj == null || obj.GetType() != GetType()) return false;

            var other = (GlobalSearchResultItem)obj;
            return (other != null && CustomerId == other.CustomerId);
        }
        public override int GetHashCode()
        {
            var hash = 57;
            // Equal items share a hash because only CustomerId feeds it: a CustomerId hash of 2
            // gives 27 * 57 * 2 = 3078, and large products wrap around in unchecked arithmetic.
            hash = 27 * hash * (CustomerId.GetHashCode());
            return hash;
        }
    }
}
