namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Collections.Generic;
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Has no [DataContract], so the [DataMember] attributes are not what decides its
    /// serialisation.
    /// </summary>
    public class ItemCategory
    {
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Item category id , 
        /// e-g: This is identifier that is then used in the importing
        /// </summary>
        /// <value>The id.</value>
        [DataMember]
        public string CategoryId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Dictionary<Guid, string> MultilanguageNames { get; set; }

        [DataMember]
        public IList<Item> Items { get; set; }
    } 
}
