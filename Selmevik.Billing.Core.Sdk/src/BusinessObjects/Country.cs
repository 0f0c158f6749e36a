namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;
    #region Data contracts
    /// <summary>
    /// The contract name is fixed as "Country", so renaming the class does not change the
    /// serialized name.
    /// </summary>
    [DataContract(Name = "Country")]
    public class Country
    {
        /// <summary>
        /// Sets the Country Name.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Sets the Country Code.
        /// </summary>
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Sets the Country Tag.
        /// </summary>
        [DataMember]
        public string Tag { get; set; }

    }
    #endregion
}
