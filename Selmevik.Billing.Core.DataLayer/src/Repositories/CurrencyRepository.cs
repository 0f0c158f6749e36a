using NHibernate;
using NHibernate.Criterion;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Implemented CurrencyRepository -> class used for currency data manipulation within database. 
    /// Data from the database is by given statement is represented using generic IList type.
    /// </summary>
    public class CurrencyRepository : DataRepository<CurrencyData>
    {
        /// <summary>
        /// Retrive and return currency by given currency code.
        /// </summary>
        /// <param name="currencyCode">Currency code.</param>
        /// <returns>Returned CurrencyData object.</returns>
        public CurrencyData GetCurrencyByCode(string currencyCode)
        {
            // UniqueResult returns null when no currency has this code and throws when more than
            // one row matches.
            return Session.CreateCriteria<CurrencyData>()
                .Add(Restrictions.Eq("Code", currencyCode))
                .UniqueResult<CurrencyData>();
        }
    }
}
