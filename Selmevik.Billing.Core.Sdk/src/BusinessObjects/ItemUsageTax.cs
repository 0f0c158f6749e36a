namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Holds the information about the item usage tax.
    /// </summary>
    [DataContract]
    public class ItemUsageTax
    {
        /// <summary>
        /// Gets or sets the name of the tax.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the percentage value of the tax.
        /// </summary>
        [DataMember]
        public decimal Percent { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the flat fee should be used in the 
        /// calculation of the tax or not
        /// </summary>
        [DataMember]
        public bool ApplyToAmountOnly { get; set; }
    }
}
