/*
 * Finds the payment method whose PaymentProvider equals the given name.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// PaymentMethodRepository
    /// </summary>
    public class PaymentMethodRepository : DataRepository<PaymentMethodData>
    {
        /// <summary>
        /// Returns null when no row matches; more than one match makes UniqueResult throw, so
        /// provider names must be unique.
        /// </summary>
        public PaymentMethodData GetPaymentMethodByPaymentProvider(string paymentProviderName)
        {
            return Session.CreateCriteria(typeof(PaymentMethodData))
                .Add(Restrictions.Eq("PaymentProvider", paymentProviderName))
                .UniqueResult<PaymentMethodData>(); 
        }
    }
}
