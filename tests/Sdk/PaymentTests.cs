/*
 * Keeps payment methods, profiles and transactions through PaymentMethodsHelper, and makes
 * payments through a plug-in defined by the test. The plug-in begins a transaction with the status
 * named in its "status" attribute and closes it as OK. Depending on that status, MakePayment hands
 * a payment to the mocked API at once, or only once FinishPayment has closed the transaction. Each
 * test builds its own customer, currency, plug-in and two payment methods in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Moq;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Xunit;
using Stored = Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// A payment provider as a deployment plugs it in, keeping its transactions through
    /// PaymentMethodsHelper: a transaction begins with the status its "status" attribute names and
    /// is closed as OK.
    /// </summary>
    public class TestPaymentPlugin : IPaymentMethodPlugin
    {
        public string Name { get; set; }

        public ISelmevikBillingApi SelmevikBillingApi { get; set; }

        /// <summary>
        /// A new transaction id is assigned, the status is copied from the attributes and the row
        /// is stored. What comes back is the stored transaction, read again by that id.
        /// </summary>
        public PaymentTransaction BeginTransaction(PaymentTransaction transaction)
        {
            transaction.TransactionId = Guid.NewGuid().ToString("N");
            // The indexer throws KeyNotFoundException when the attributes hold no "status" key.
            transaction.Status = transaction.Attributes["status"];
            PaymentMethodsHelper.AddPaymentTransaction(transaction);
            return PaymentMethodsHelper.GetPaymentTransactionById(transaction.TransactionId);
        }

        public PaymentTransaction CloseTransaction(string transactionId)
        {
            // The stored row's Id is found from the external transaction id, then the row is
            // marked OK with code "00" and text "Paid".
            PaymentMethodsHelper.UpdatePaymentTransaction(PaymentMethodsHelper.GetPaymentTransactionById(transactionId).Id, PaymentTransaction.Ok, "00", "Paid", null);
            return PaymentMethodsHelper.GetPaymentTransactionById(transactionId);
        }

        /// <summary>
        /// Probing only reads the stored row, so an in-progress transaction stays in progress until
        /// it is closed.
        /// </summary>
        public PaymentTransaction ProbeTransactionStatus(string transactionId)
        {
            return PaymentMethodsHelper.GetPaymentTransactionById(transactionId);
        }

        public void OnBeforeAddPaymentProfile(Guid accountId, string paymentMethodName, Dictionary<string, string> attributes) { }
        public void OnBeforeDeletePaymentProfile(PaymentProfile paymentProfile) { }
        public void OnBeforeUpdatePaymentProfile(Guid paymentProfileId, PaymentProfileStatus newStatus, Dictionary<string, string> attributes) { }
        public void OnAddPaymentProfile(PaymentProfile paymentProfile) { }
        public void OnDeletePaymentProfile(PaymentProfile paymentProfile) { }
        public void OnUpdatePaymentProfile(PaymentProfile paymentProfile) { }
    }

    /// <summary>
    /// Payment methods, profiles and transactions, and payments made through the plug-in for an
    /// invoice and for a customer, handed to the billing API.
    /// </summary>
    public class PaymentTests
    {
        private readonly Stored.Account customer;
        private readonly CurrencyData currency;
        private readonly PaymentMethodData card, bankGiro;
        private readonly Mock<ISelmevikBillingApi> api = new Mock<ISelmevikBillingApi>();

        /// <summary>
        /// The currency, plug-in row, both methods and the account details are saved together; the
        /// details make the new currency the customer's default.
        /// </summary>
        public PaymentTests()
        {
            var accounts = TestSupport.Start();
            string unique = Guid.NewGuid().ToString("N");
            customer = new Stored.Account { Id = Guid.NewGuid(), Name = "payer-" + unique };
            accounts.Add(customer);
            // A unique code keeps this currency apart from those of other tests sharing the
            // database.
            currency = new CurrencyData(unique, "¤") { Name = "Test", IsActive = true };
            var plugin = new PluginData("pay-" + unique, typeof(TestPaymentPlugin).AssemblyQualifiedName, true);
            card = new PaymentMethodData { PaymentProvider = "card-" + unique, PluginName = plugin.Name, GuiPluginName = "card-gui-" + unique };
            // BankGiro uses the same plug-in; Pay goes through it, and the payments it creates are
            // expected as BankGiro.
            bankGiro = new PaymentMethodData { PaymentProvider = "BankGiro", PluginName = plugin.Name, GuiPluginName = "giro-gui-" + unique };
            Database.Save(currency, plugin, card, bankGiro, new AccountDetailsData(customer.Id, false, false, 0, 0) { DefaultCurrency = currency });
        }

        /// <summary>
        /// The status passed in becomes the plug-in's "status" attribute, so it decides whether the
        /// transaction begins as OK or in progress.
        /// </summary>
        private PaymentTransaction Pay(decimal amount, string reference, TransactionReferenceType type, string status)
        {
            return PaymentMethodsHelper.MakePayment(new PaymentTransaction
            {
                PluginName = bankGiro.PluginName, GuiPluginName = bankGiro.GuiPluginName, Amount = amount, CurrencyCode = currency.Code,
                TransactionReference = reference, TransactionReferenceType = type, Attributes = new Dictionary<string, string> { { "status", status } }
            }, api.Object);
        }

        /// <summary>
        /// This holds only for exactly one payment with the given amount, transaction id and
        /// BankGiro provider.
        /// </summary>
        private static bool Single(IEnumerable<Payment> payments, decimal amount, string transactionId)
        {
            Payment payment = payments.Single();
            return payment.Amount == amount && payment.PaymentTransactionId == transactionId && payment.PaymentMethodProvider == PaymentMethodEnum.BankGiro;
        }

        [Fact]
        public void ProfilesAndTransactionsAreKeptForTheAccount()
        {
            Assert.Equal(card.PluginName, PaymentMethodsHelper.GetPaymentMethod(card.PaymentProvider).PluginName);
            Assert.Contains(card.PaymentProvider, PaymentMethodsHelper.GetAvailablePaymentMethods());

            // The profile is stored with one card attribute; the update then sets both the status
            // and a new value for that attribute.
            Guid profileId = PaymentMethodsHelper.AddPaymentProfile(customer.Id, card.PaymentProvider, card.PluginName, card.GuiPluginName, new Dictionary<string, string> { { "card", "4111" } });
            PaymentMethodsHelper.UpdatePaymentProfile(profileId, PaymentProfileStatus.DefaultForRenewals, new Dictionary<string, string> { { "card", "5555" } });
            PaymentProfile profile = PaymentMethodsHelper.GetPaymentProfile(profileId);
            Assert.Equal(card.PaymentProvider, profile.PaymentMethod);
            Assert.Equal("5555", profile.Attributes["card"]);

            // No currency given: the account's default is taken.
            Guid transactionId = PaymentMethodsHelper.AddPaymentTransaction(new PaymentTransaction
            {
                PaymentProfile = profile, Amount = 10m, TransactionId = Guid.NewGuid().ToString("N"), Status = PaymentTransaction.InProgress,
                TransactionReference = customer.Name, TransactionReferenceType = TransactionReferenceType.Customer, Attributes = new Dictionary<string, string>()
            });
            // The transaction gave no currency code, so it takes the code of the account's default
            // currency.
            Assert.Equal(currency.Code, PaymentMethodsHelper.GetPaymentTransaction(transactionId).CurrencyCode);
            PaymentMethodsHelper.UpdatePaymentTransaction(transactionId, PaymentTransaction.Ok, "00", "Paid", null);
            Assert.Equal(PaymentTransaction.Ok, PaymentMethodsHelper.GetPaymentTransactionByReference(customer.Name, TransactionReferenceType.Customer).Status);

            // Listing by status finds the profile now marked DefaultForRenewals, and it counts the
            // one transaction added to it.
            PaymentProfile listed = PaymentMethodsHelper.GetPaymentProfiles(customer.Id, new[] { PaymentProfileStatus.DefaultForRenewals }).Single();
            Assert.Equal(1, listed.NumberOfTransactions);
            // A null attribute map is passed, and the change checked below is the status alone.
            PaymentMethodsHelper.UpdatePaymentProfile(profileId, PaymentProfileStatus.Inactive, null);
            Assert.Equal(PaymentProfileStatus.Inactive, PaymentMethodsHelper.GetPaymentProfile(profileId).Status);
        }

        [Fact]
        public void TransactionInAnotherCurrencyThanTheAccountsIsRefused()
        {
            Guid profileId = PaymentMethodsHelper.AddPaymentProfile(customer.Id, card.PaymentProvider, card.PluginName, card.GuiPluginName, new Dictionary<string, string>());
            var transaction = new PaymentTransaction
            {
                PaymentProfile = PaymentMethodsHelper.GetPaymentProfile(profileId), Amount = 10m, CurrencyCode = "XXX", Attributes = new Dictionary<string, string>()
            };

            // "XXX" is not the account's currency, so adding throws; a count of zero shows that
            // nothing was stored.
            Assert.Throws<ArgumentException>(() => PaymentMethodsHelper.AddPaymentTransaction(transaction));
            Assert.Equal(0, PaymentMethodsHelper.GetPaymentProfile(profileId).NumberOfTransactions);
        }

        [Fact]
        public void InvoiceIsPaidAtOnceAndCustomerPaymentFinishedAfterProbing()
        {
            var invoice = new InvoiceData { ReferenceNumber = Guid.NewGuid().ToString("N"), CustomerId = customer.Id, Status = (int)InvoiceStatus.Open };
            Database.Save(invoice);
            // Begun as OK, the payment completes at once: the invoice is sent and a payment is
            // created for its customer.
            PaymentTransaction paid = Pay(25m, invoice.ReferenceNumber, TransactionReferenceType.Invoice, PaymentTransaction.Ok);

            Assert.Equal(PaymentTransaction.Ok, paid.Status);
            // SendInvoices gets a list holding only this invoice's id, with null as its second
            // argument.
            api.Verify(a => a.SendInvoices(It.Is<List<Guid>>(ids => ids.Single() == invoice.Id), null));
            api.Verify(a => a.CreatePayment(customer.Id, It.Is<IEnumerable<Payment>>(p => Single(p, 25m, paid.TransactionId))));

            // The customer is looked up by name through the account service: in a context.
            TestSupport.InSdkContext(() =>
            {
                // Begun as in progress, the payment stays that way after probing, and no payment
                // reaches the API yet.
                PaymentTransaction begun = Pay(40m, customer.Name, TransactionReferenceType.Customer, PaymentTransaction.InProgress);
                Assert.Equal(PaymentTransaction.InProgress, PaymentMethodsHelper.ProbeTransactionStatus(begun.TransactionId, api.Object).Status);
                api.Verify(a => a.CreatePayment(customer.Id, It.Is<IEnumerable<Payment>>(p => p.Single().Amount == 40m)), Times.Never());

                // FinishPayment closes the transaction through the plug-in; only then is the 40
                // payment created for the customer.
                Assert.Equal(PaymentTransaction.Ok, PaymentMethodsHelper.FinishPayment(begun.TransactionId, api.Object).Status);
                api.Verify(a => a.CreatePayment(customer.Id, It.Is<IEnumerable<Payment>>(p => Single(p, 40m, begun.TransactionId))));
            });
        }
    }
}
