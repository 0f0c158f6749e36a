/*
 * Seeds four counters for one new reseller, one per document type, at 100, 200, 300 and 400. It
 * then checks that each GetNext call returns the stored value and saves that value plus one.
 * Counters are kept apart by reseller and by type, so taking an invoice number never moves the
 * order counter. The closing checks read the rows in a fresh session, which shows that the
 * increments reached the database.
 */
using System;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// DocumentNumberProvider hands out the next number of each counter of a reseller and
    /// stores the increment.
    /// </summary>
    public class DocumentNumberTests
    {
        /// <summary>
        /// Builds an unsaved counter row and stores the enum as its int value in CounterType.
        /// </summary>
        private static SequenceCounterData Counter(Guid resellerId, SequenceCounterType type, int value)
        {
            return new SequenceCounterData { ResellerId = resellerId, CounterType = (int)type, Value = value };
        }

        /// <summary>
        /// Reads a counter's current value through a session of its own, so the value comes from
        /// the database and not from the objects saved earlier.
        /// </summary>
        private static int Stored(Guid id)
        {
            using (var session = SessionManager.Instance.OpenSession())
            {
                return session.Get<SequenceCounterData>(id).Value;
            }
        }

        [Fact]
        public void EachCallGivesTheNextNumberOfItsCounterAndStoresTheIncrement()
        {
            Selmevik.Tests.DataLayer.Database.EnsureSchema();
            Guid reseller = Guid.NewGuid();
            var invoice = Counter(reseller, SequenceCounterType.Invoice, 100);
            var order = Counter(reseller, SequenceCounterType.Order, 200);
            var subscription = Counter(reseller, SequenceCounterType.Subscription, 300);
            var credit = Counter(reseller, SequenceCounterType.CreditedInvoice, 400);
            Database.Save(invoice, order, subscription, credit);

            var provider = new DocumentNumberProvider();
            TestSupport.InSdkContext(() =>
            {
                Assert.Equal(100, provider.GetNextInvoiceNumber(reseller));
                // The second invoice call gets 101, which shows that the first call stored 100 + 1
                // before returning 100.
                Assert.Equal(101, provider.GetNextInvoiceNumber(reseller));
                Assert.Equal(200, provider.GetNextOrderNumber(reseller));
                Assert.Equal(300, provider.GetNextSubscriptionNumber(reseller));
                Assert.Equal(400, provider.GetNextCreditInvoiceNumber(reseller));
                // A reseller without counters gets 0.
                Assert.Equal(0, provider.GetNextInvoiceNumber(Guid.NewGuid()));
            });

            // Without a context of its own the provider keeps counting from the database.
            Assert.Equal(102, provider.GetNextInvoiceNumber(reseller));
            // The invoice counter gave 100 and 101 inside the context and 102 outside it, so three
            // calls leave 103. Each other counter was used once and stands one above its seed.
            Assert.Equal(103, Stored(invoice.Id));
            Assert.Equal(201, Stored(order.Id));
            Assert.Equal(301, Stored(subscription.Id));
            Assert.Equal(401, Stored(credit.Id));
        }
    }
}
