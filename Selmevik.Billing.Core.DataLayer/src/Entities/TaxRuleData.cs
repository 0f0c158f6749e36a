using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class which represents a tax rule.
    /// </summary>
    public class TaxRuleData : IDataObject
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the tax definition.
        /// </summary>
        /// <value>The tax definition.</value>
        public virtual TaxDefinitionData TaxDefinition { get; set; }

        /// <summary>
        /// Gets or sets the rule priority.
        /// </summary>
        /// <value>The priority.</value>
        public virtual int Priority { get; set; }

        /// <summary>
        /// Gets or sets the rule type.
        /// </summary>
        /// <value>The type of the rule.</value>
        public virtual int RuleType { get; set; }

        /// <summary>
        /// Gets or sets the reseller country.
        /// </summary>
        /// <value>The reseller country.</value>
        public virtual Guid ResellerCountry { get; set; }

        /// <summary>
        /// Gets or sets the reseller state.
        /// </summary>
        /// <value>The reseller state.</value>
        public virtual string ResellerState { get; set; }

        /// <summary>
        /// Gets or sets the customer country.
        /// </summary>
        /// <value>The customer country.</value>
        public virtual Guid CustomerCountry { get; set; }

        /// <summary>
        /// Gets or sets the customer state.
        /// </summary>
        /// <value>The customer state.</value>
        public virtual string CustomerState { get; set; }

        /// <summary>
        /// Gets or sets the type of the customer.
        /// </summary>
        /// <value>The type of the customer.</value>
        public virtual int CustomerType { get; set; }

        /// <summary>
        /// Gets or sets the VAT eligible flag.
        /// </summary>
        /// <value>The VAT eligible flag.</value>
        public virtual bool VatEligible { get; set; }

        /// <summary>
        /// Gets or sets the tax rate.
        /// </summary>
        /// <value>The tax rate.</value>
        public virtual decimal TaxRate { get; set; }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The System.Object to compare to the current object</param>
        /// <returns>true if the value of the value parameter matches the value of the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // Rules are compared by Id only. Two rules with identical criteria and rate stay
            // distinct if their Ids differ.
            if (ReferenceEquals(this, obj)) return true;
            // A different runtime type always yields false.
            if (obj == null || obj.GetType() != GetType()) return false;

            var taxRuleData = (TaxRuleData)obj;

            // Priority, TaxRate and the matching fields take no part in equality.
            return Id == taxRuleData.Id;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                var result = 57;
                // The result is 1539 times the Guid hash, wrapping on overflow.
                result = 27 * result * Id.GetHashCode();
                return result;
            }
        }
    }
}
