/*
 * Holds one search hit as an object type plus the properties where the match was found, with
 * equality and hashing based on ObjectType alone.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;

    public class GlobalSearchResultObject
    {
        [DataMember]
        public string ObjectType { get; set; }

        public GlobalSearchResultObjectProperty[] FoundProperties { get; set; }

        /// <summary>
        /// FoundProperties plays no part here, so two hits of the same type count as equal whatever
        /// properties they list.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            var gsro = (GlobalSearchResultObject)obj;
            return gsro != null && this.ObjectType == gsro.ObjectType;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 * hash * this.ObjectType.GetHashCode();
            
            return hash;
        }
    }
}
