/*
 * Serializable container for search results, holding the rows of type T, a total row count, and
 * two open dictionaries for extra string and object values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class SearchResult<T>
    {
        [DataMember]
        public int TotalRows { get; set; }
        [DataMember]
        public List<T> Results { get; set; }
        [DataMember]
        public Dictionary<string, string> CustomAttributes { get; set; }
        [DataMember]
        public Dictionary<string, object> CustomObjects { get; set; }
    }
}
