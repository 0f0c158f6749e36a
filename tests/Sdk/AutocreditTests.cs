/*
 * Stores one provisioned subscription of an item that allows autocredit, with its Sent invoice.
 * Two follow-on subscriptions point back to it as OldSubscription: a renewal whose invoice is Open
 * and an upgrade whose invoice is Closed. The test then checks four things: while provisioned,
 * nothing is credited until the item also allows that; the listing without follow-ons gives the
 * subscription's own invoice; creating the request with true twice leaves exactly one pending
 * request for each of the own and renewal invoices; and the upgrade's paid invoice gets none.
 */
using System;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Autocredit requests for the open invoice of a subscription and, on termination, of the
    /// subscription that renewed it, but not for the paid invoice of one that upgraded it.
    /// </summary>
    public class AutocreditTests
    {
        [Fact]
        public void PendingRequestIsRaisedOncePerOpenInvoice()
        {
            TestSupport.Start();
            string friendlyId = "AC-" + Guid.NewGuid().ToString("N");
            Guid customerId = Guid.NewGuid();
            // AutoCredit is on, but AllowAutocreditIfProvisioned is left unset, and current is
            // PROVISIONED.
            var item = new ItemData("Disk", "Hosting") { ArticleNumber = friendlyId, AutoCredit = true };
            var own = new InvoiceData { ReferenceNumber = friendlyId + "-1", CustomerId = customerId, Status = (int)InvoiceStatus.Sent };
            var renewed = new InvoiceData { ReferenceNumber = friendlyId + "-2", CustomerId = customerId, Status = (int)InvoiceStatus.Open };
            var paid = new InvoiceData { ReferenceNumber = friendlyId + "-3", CustomerId = customerId, Status = (int)InvoiceStatus.Closed };
            var current = new SubscriptionData("Disk", "OK", "Hosting") { FriendlyId = friendlyId, CustomerId = customerId, Item = item, Invoice = own, ProvisioningStatus = "PROVISIONED" };
            Database.Save(item, own, renewed, paid, current);
            // The follow-on subscriptions are saved in a second call, after current, and refer to
            // it by current.Id.
            Database.Save(new SubscriptionData("Disk", "Renewal", "Hosting") { FriendlyId = friendlyId, CustomerId = customerId, Item = item, Invoice = renewed, OldSubscription = current.Id },
                new SubscriptionData("Disk", "Upgrade", "Hosting") { FriendlyId = friendlyId, CustomerId = customerId, Item = item, Invoice = paid, OldSubscription = current.Id });

            TestSupport.InSdkContext(() =>
            {
                Subscription subscription = SubscriptionHelper.GetSubscriptionById(current.Id);

                // Provisioned, and the item allows no autocredit then: nothing is credited.
                Assert.False(AutocreditHelper.CheckAutocreditConditions(subscription));
                Assert.Empty(AutocreditHelper.ListInvoicesForAutocredit(subscription, true));

                // The flag is changed only on the loaded object, which is what the following
                // helper calls receive.
                subscription.Item.AllowAutocreditIfProvisioned = true;
                // With false, only the subscription's own invoice is listed.
                Assert.Equal(own.Id, AutocreditHelper.ListInvoicesForAutocredit(subscription, false).Single().Id);
                // With true, the renewal's invoice is included too. The second call adds no
                // further request, as the count of two below shows.
                AutocreditHelper.CreateAutocreditRequest(subscription, true);
                AutocreditHelper.CreateAutocreditRequest(subscription, true);

                foreach (Guid invoiceId in new[] { own.Id, renewed.Id })
                {
                    AutocreditRequest request = AutocreditHelper.GetAutocreditRequestByInvoice(invoiceId);
                    Assert.Equal(new object[] { AutocreditRequest.StatusPending, customerId }, new object[] { request.Status, request.Customer });
                }

                // The paid invoice of the upgrade is not credited.
                Assert.Null(AutocreditHelper.GetAutocreditRequestByInvoice(paid.Id));
                // Two pending requests for this customer: one for the own invoice and one for the
                // renewal's.
                Assert.Equal(2, AutocreditHelper.ListRequestsByStatus(AutocreditRequest.StatusPending).Count(r => r.Customer == customerId));
            });
        }
    }
}
