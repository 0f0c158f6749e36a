using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Class that represents currency entity.
    /// </summary>
    [Serializable]
    public class CurrencyData : IDataObject
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public CurrencyData() : this(string.Empty, string.Empty)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="code">Currency code.</param>
        /// <param name="symbol">Currency symbol.</param>
        public CurrencyData(string code, string symbol)
        {
            // Name is set by neither constructor and stays null. PlaceSymbolBefore and IsActive
            // start false, so a newly built currency is inactive.
            Code = code;
            Symbol = symbol;
        }

        /// <summary>
        /// Currency unique identifier.
        /// </summary>
        public virtual Guid Id { get; set; }

        /// <summary>
        /// Currency code.
        /// </summary>
        public virtual string Code { get; set; }

        /// <summary>
        /// Currency symbol.
        /// </summary>
        public virtual string Symbol { get; set; }

        /// <summary>
        /// Currency name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Indicates wether symbol should be placed before value when displaying Currency.
        /// </summary>
        public virtual bool PlaceSymbolBefore { get; set; }

        /// <summary>
        /// Is currency active. Only active currency can be used in the system.
        /// </summary>
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// Method for comparing two currency instances.
        /// </summary>
        /// <param name="obj">Other currency instance.</param>
        /// <returns>True if instances have same Id, False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Reference check first, then an exact runtime type match. Code, symbol and name play
            // no part in equality.
            if (this == obj) return true;
            if (obj == null || obj.GetType() != GetType()) return false;

            var t = (CurrencyData)obj;

            return (Id == t.Id);
        }

        /// <summary>
        /// Method for computing currency instance hash code.
        /// </summary>
        /// <returns>Instance hash code.</returns>        
        public override int GetHashCode()
        {
            var result = 57;
            // The hash is 1539 (27 * 57) times the Id's hash, wrapping on overflow. Id is publicly
            // settable, so it must not change while the instance is in a hash-based collection.
            result = (27 * result) * Id.GetHashCode();
           
            return result;
        }
    }
}
