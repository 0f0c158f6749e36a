/*
 * Static helpers that read and write payment methods, payment profiles and payment transactions
 * through NHibernate, and that drive a payment through a plugin. Each method opens its own session
 * from SessionManager.Instance, runs criteria queries or saves entities, and maps rows to SDK
 * business objects. Writes call Flush before the session is disposed so they reach the database.
 * MakePayment settles which stored payment method a transaction belongs to, asks the named
 * IPaymentMethodPlugin to begin it, and passes it to FinishPayment on an "OK" status.
 * FinishPayment closes the transaction through the plugin and books a payment against an invoice,
 * order or customer, or marks a referenced order as failed. The class keeps no fields, so calls
 * share only the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;
using NHibernate.Criterion;
using Order = Selmevik.Billing.Core.Sdk.BusinessObjects.Order;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using NHibernate.Context;
using Unity;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Billing.Core.Sdk.Authorization;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class PaymentMethodsHelper : IAdministratorBehavior
    {
        /// <summary>
        /// Finds the payment method whose PaymentProvider equals the given name. UniqueResult gives
        /// null when no row matches, which MakePayment uses to reject an unknown method, and
        /// NHibernate throws if more than one row matches.
        /// </summary>
        public static PaymentMethodData GetPaymentMethod(string paymentMethod)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentMethodData paymentMethodData = session.CreateCriteria(typeof(PaymentMethodData)).Add(Restrictions.Eq("PaymentProvider", paymentMethod)).UniqueResult<PaymentMethodData>();
                return paymentMethodData;
            }
        }

        /// <summary>
        /// Returns the PaymentProvider of every stored payment method, in the order the query
        /// yields them. The list is empty when none are stored.
        /// </summary>
        public static List<string> GetAvailablePaymentMethods()
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                List<string> result = new List<string>();

                IList<PaymentMethodData> paymentMethods = session.CreateCriteria<PaymentMethodData>().List<PaymentMethodData>();

                foreach (PaymentMethodData paymentMethod in paymentMethods)
                {
                    result.Add(paymentMethod.PaymentProvider);
                }

                return result;
            }
        }

        /// <summary>
        /// Creates a profile for the account with the given attributes and returns the new
        /// profile's Id. The method is looked up by PaymentProvider, and when no row matches, the
        /// profile is saved with a null PaymentMethod. attributes must not be null, since its Keys
        /// are enumerated; an empty dictionary saves a profile with no attributes.
        /// </summary>
        public static Guid AddPaymentProfile(Guid accountId, string paymentMethodName, string pluginName, string guiPluginName, 
            Dictionary<string, string> attributes)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentMethodData paymentMethod = session.CreateCriteria<PaymentMethodData>().Add(Restrictions.Eq("PaymentProvider", paymentMethodName)).UniqueResult<PaymentMethodData>();
                PaymentProfileData paymentProfileData = new PaymentProfileData();
                paymentProfileData.AccountId = accountId;
                paymentProfileData.PluginName = pluginName;
                paymentProfileData.GuiPluginName = guiPluginName;
                // New profiles start Active. This int is cast to PaymentProfileStatus when
                // the profile is read back.
                paymentProfileData.Status = (int)PaymentProfileStatus.Active;
                paymentProfileData.PaymentMethod = paymentMethod;
                paymentProfileData.Attributes = new List<PaymentProfileCustomAttributeData>();
                // Each attribute entity is added to the profile's collection and also given a
                // back-reference to the profile.
                foreach (string attributeName in attributes.Keys)
                {
                    paymentProfileData.Attributes.Add(new PaymentProfileCustomAttributeData()
                    {
                        Name = attributeName,
                        Value = attributes[attributeName],
                        PaymentProfile = paymentProfileData
                    });
                }
                session.Save(paymentProfileData);
                // Disposing a session does not flush it, so Flush is what writes the insert here.
                // The Id is read only after Save has assigned it.
                session.Flush();

                Guid paymentProfileId = paymentProfileData.Id;

                return paymentProfileId;
            }
        }

        /// <summary>
        /// Maps one stored profile to the SDK PaymentProfile and adds the number of transactions
        /// that reference it. The method expects the id of a stored profile.
        /// </summary>
        public static Selmevik.Billing.Core.Sdk.BusinessObjects.PaymentProfile GetPaymentProfile(Guid paymentProfileId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentProfileData paymentProfileData = session.Get<PaymentProfileData>(paymentProfileId);
                // Counts the transactions whose PaymentProfile is this profile by joining through
                // the "profile" alias and projecting Count("Id"). The same query guards
                // DeletePaymentProfile and UpdatePaymentProfile, and it runs once per profile in
                // GetPaymentProfiles.
                int transactionsCount = session.CreateCriteria<PaymentTransactionData>()
                    .CreateAlias("PaymentProfile", "profile")
                    .Add(Restrictions.Eq("profile.Id", paymentProfileData.Id))
                    .SetProjection(Projections.Count("Id"))
                    .UniqueResult<int>();
                // Status is stored as an int and cast back to PaymentProfileStatus here.
                // PaymentMethod is reduced to its PaymentProvider string.
                Selmevik.Billing.Core.Sdk.BusinessObjects.PaymentProfile result = new Sdk.BusinessObjects.PaymentProfile()
                {
                    AccountId = paymentProfileData.AccountId,
                    GuiPluginName = paymentProfileData.GuiPluginName,
                    Id = paymentProfileData.Id,
                    NumberOfTransactions = transactionsCount,
                    PaymentMethod = paymentProfileData.PaymentMethod.PaymentProvider,
                    PluginName = paymentProfileData.PluginName,
                    Status = (Sdk.BusinessObjects.PaymentProfileStatus)paymentProfileData.Status
                };
                result.Attributes = new Dictionary<string, string>();
                // Attributes are copied into a dictionary keyed by Name, so two stored attributes
                // with the same name make Dictionary.Add throw ArgumentException.
                foreach (PaymentProfileCustomAttributeData paymentProfileAttributeData in paymentProfileData.Attributes)
                {
                    result.Attributes.Add(paymentProfileAttributeData.Name, paymentProfileAttributeData.Value);
                }

                return result;
            }
        }

        /// <summary>
        /// Deletes a profile only if it exists and no transaction references it. Either failure
        /// throws ArgumentException, and nothing is deleted.
        /// </summary>
        public static void DeletePaymentProfile(Guid paymentProfileId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentProfileData paymentProfileData = session.Get<PaymentProfileData>(paymentProfileId);
                if (paymentProfileData == null)
                {
                    throw new ArgumentException("There is no payment profile with id " + paymentProfileId + ".");
                }

                int transactionsCount = session.CreateCriteria<PaymentTransactionData>()
                    .CreateAlias("PaymentProfile", "profile")
                    .Add(Restrictions.Eq("profile.Id", paymentProfileId))
                    .SetProjection(Projections.Count("Id"))
                    .UniqueResult<int>();
                // A profile with even one transaction is kept, so those transactions keep the
                // profile they point to.
                if (transactionsCount > 0)
                {
                    throw new ArgumentException("Profile can not be deleted, since there are transactions assigned to it.");
                }

                session.Delete(paymentProfileData);
                session.Flush();
            }
        }

        /// <summary>
        /// Sets the status and, when attributes is not null, replaces the whole attribute set; a
        /// null attributes keeps the current ones. Once a profile has transactions, only the status
        /// may change. For example, with 3 transactions, a null attributes updates the status,
        /// while an empty dictionary throws ArgumentException. Without transactions, an empty
        /// dictionary clears all attributes.
        /// </summary>
        public static void UpdatePaymentProfile(Guid paymentProfileId, Sdk.BusinessObjects.PaymentProfileStatus newStatus, 
            Dictionary<string, string> attributes)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentProfileData paymentProfileData = session.Get<PaymentProfileData>(paymentProfileId);

                if (paymentProfileData == null)
                {
                    throw new ArgumentException("There is no payment profile with id " + paymentProfileId + ".");
                }

                int transactionsCount = session.CreateCriteria<PaymentTransactionData>()
                    .CreateAlias("PaymentProfile", "profile")
                    .Add(Restrictions.Eq("profile.Id", paymentProfileId))
                    .SetProjection(Projections.Count("Id"))
                    .UniqueResult<int>();
                if (transactionsCount > 0 && attributes != null)
                {
                    throw new ArgumentException("Profile attributes can not be updated if there are transactions assigned to it.");
                }

                paymentProfileData.Status = (int)newStatus;
                if (attributes != null)
                {
                    // Existing attributes are cleared before the new ones are added, so any name
                    // absent from the dictionary is dropped rather than kept.
                    paymentProfileData.Attributes.Clear();
                    foreach (string attributeName in attributes.Keys)
                    {
                        paymentProfileData.Attributes.Add(new PaymentProfileCustomAttributeData()
                        {
                            PaymentProfile = paymentProfileData,
                            Name = attributeName,
                            Value = attributes[attributeName]
                        });
                    }
                }

                session.SaveOrUpdate(paymentProfileData);
                session.Flush();
            }
        }

        /// <summary>
        /// Lists the account's profiles whose status is in allowedStatuses, mapped the same way as
        /// in GetPaymentProfile. The statuses are converted to their int values to match the stored
        /// column, and a null array makes Array.ConvertAll throw ArgumentNullException. One count
        /// query runs per profile, so N profiles cost N+1 queries.
        /// </summary>
        public static List<Sdk.BusinessObjects.PaymentProfile> GetPaymentProfiles(Guid accountId, 
            Sdk.BusinessObjects.PaymentProfileStatus[] allowedStatuses)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                IList<PaymentProfileData> paymentProfiles = session.CreateCriteria<PaymentProfileData>()
                    .Add(Restrictions.Eq("AccountId", accountId))
                    .Add(Restrictions.In("Status", Array.ConvertAll(allowedStatuses, new Converter<PaymentProfileStatus, int>(s => (int)s))))
                    .List<PaymentProfileData>();

                List<Sdk.BusinessObjects.PaymentProfile> resultList = new List<Sdk.BusinessObjects.PaymentProfile>();

                foreach (PaymentProfileData paymentProfileData in paymentProfiles)
                {
                    int transactionsCount = session.CreateCriteria<PaymentTransactionData>()
                        .CreateAlias("PaymentProfile", "profile")
                        .Add(Restrictions.Eq("profile.Id", paymentProfileData.Id))
                        .SetProjection(Projections.Count("Id"))
                        .UniqueResult<int>();
                    PaymentProfile result = new PaymentProfile()
                    {
                        AccountId = paymentProfileData.AccountId,
                        GuiPluginName = paymentProfileData.GuiPluginName,
                        Id = paymentProfileData.Id,
                        NumberOfTransactions = transactionsCount,
                        PaymentMethod = paymentProfileData.PaymentMethod.PaymentProvider,
                        PluginName = paymentProfileData.PluginName,
                        Status = (Sdk.BusinessObjects.PaymentProfileStatus)paymentProfileData.Status
                    };
                    result.Attributes = new Dictionary<string, string>();
                    foreach (PaymentProfileCustomAttributeData paymentProfileAttributeData in paymentProfileData.Attributes)
                    {
                        result.Attributes.Add(paymentProfileAttributeData.Name, paymentProfileAttributeData.Value);
                    }

                    resultList.Add(result);
                }

                return resultList;
            }
        }

        /// <summary>
        /// Saves a transaction and returns its new Id. When a profile is attached, the profile must
        /// exist and the currency is checked against its account's default currency. With a default
        /// of "EUR", "USD" throws ArgumentException, while null or "  " (empty after Trim) is
        /// replaced by "EUR" on the passed object itself. The comparison is ordinal and
        /// case-sensitive, so "eur" also throws. Without a profile, no currency check runs and
        /// PaymentProfile is saved as null.
        /// </summary>
        public static Guid AddPaymentTransaction(Sdk.BusinessObjects.PaymentTransaction paymentTransaction)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentProfileData paymentProfileData = null;
                if (paymentTransaction.PaymentProfile != null)
                {
                    paymentProfileData = session.Get<PaymentProfileData>(paymentTransaction.PaymentProfile.Id);

                    AccountDetailsData account = session.Get<AccountDetailsData>(paymentProfileData.AccountId);
                    if (paymentTransaction.CurrencyCode != null && paymentTransaction.CurrencyCode.Trim().Length > 0)
                    {
                        if (paymentTransaction.CurrencyCode != account.DefaultCurrency.Code)
                        {
                            throw new ArgumentException("Attempt to create a transaction in the currency " + paymentTransaction.CurrencyCode +
                                ", while default currency for customer is " + account.DefaultCurrency.Code);
                        }
                    }
                    else
                    {
                        paymentTransaction.CurrencyCode = account.DefaultCurrency.Code;
                    }
                }

                // CreationTime and LastChangeTime come from two separate local-time DateTime.Now
                // reads. A null StatusCodeDescription is stored as an empty string, and the
                // reference type enum is stored as its int.
                PaymentTransactionData paymentTransactionData = new PaymentTransactionData()
                {
                    Amount = paymentTransaction.Amount,
                    CurrencyCode = paymentTransaction.CurrencyCode,
                    CreationTime = DateTime.Now,
                    LastChangeTime = DateTime.Now,
                    PaymentProfile = paymentProfileData,
                    PluginName = paymentTransaction.PluginName,
                    GuiPluginName = paymentTransaction.GuiPluginName,
                    Status = paymentTransaction.Status,
                    StatusCode = paymentTransaction.StatusCode,
                    ReturnUrl = paymentTransaction.ReturnUrl,
                    StatusCodeDescription = paymentTransaction.StatusCodeDescription != null ? paymentTransaction.StatusCodeDescription : String.Empty,
                    TransactionId = paymentTransaction.TransactionId,
                    TransactionReference = paymentTransaction.TransactionReference,
                    PaymentMethod = paymentTransaction.PaymentMethod,
                    TransactionReferenceType = (int)paymentTransaction.TransactionReferenceType
                };

                paymentTransactionData.Attributes = new List<PaymentTransactionCustomAttributeData>();
                // paymentTransaction.Attributes must not be null, since its Keys are enumerated.
                foreach (string attributeName in paymentTransaction.Attributes.Keys)
                {
                    paymentTransactionData.Attributes.Add(new PaymentTransactionCustomAttributeData()
                    {
                        Name = attributeName,
                        Value = paymentTransaction.Attributes[attributeName],
                        PaymentTransaction = paymentTransactionData
                    });
                }
                session.Save(paymentTransactionData);
                session.Flush();

                Guid transactionId = paymentTransactionData.Id;
                return transactionId;
            }
        }

        /// <summary>
        /// Overwrites status, status code and description with the given values, including nulls.
        /// Attributes follow the same rule as in UpdatePaymentProfile: null keeps them, and a
        /// dictionary replaces them all. An unknown id throws ArgumentException.
        /// </summary>
        public static void UpdatePaymentTransaction(Guid transactionId, string newStatus,
            string newStatusCode, string newStatusCodeDescription,
            Dictionary<string, string> attributes)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentTransactionData paymentTransactionData = session.Get<PaymentTransactionData>(transactionId);

                if (paymentTransactionData == null)
                {
                    throw new ArgumentException("There is no transaction with id " + transactionId);
                }

                paymentTransactionData.Status = newStatus;
                paymentTransactionData.StatusCode = newStatusCode;
                paymentTransactionData.StatusCodeDescription = newStatusCodeDescription;

                if (attributes != null)
                {
                    paymentTransactionData.Attributes.Clear();
                    foreach (string attributeName in attributes.Keys)
                    {
                        paymentTransactionData.Attributes.Add(new PaymentTransactionCustomAttributeData()
                        {
                            PaymentTransaction = paymentTransactionData,
                            Name = attributeName,
                            Value = attributes[attributeName]
                        });
                    }
                }

                session.SaveOrUpdate(paymentTransactionData);
                session.Flush();
            }
        }

        /// <summary>
        /// Loads by the Guid primary key and throws ArgumentException when no row exists.
        /// GetPaymentTransactionById instead matches the string TransactionId column and returns
        /// null.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction GetPaymentTransaction(Guid transactionId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentTransactionData paymentTransactionData = session.Get<PaymentTransactionData>(transactionId);

                if (paymentTransactionData == null)
                {
                    throw new ArgumentException("There is no transaction with id " + transactionId + ".");
                }

                return new Sdk.BusinessObjects.PaymentTransaction(paymentTransactionData);
            }
        }

        /// <summary>
        /// Matches both TransactionReference and the int value of the reference type, and returns
        /// null when nothing matches. When several rows match, the first in the list is returned,
        /// and since no ordering is set, which row that is is not fixed.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction GetPaymentTransactionByReference(string referenceId, Selmevik.Billing.Core.Sdk.BusinessObjects.TransactionReferenceType type)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                IList<PaymentTransactionData> paymentTransactionData = session.CreateCriteria<PaymentTransactionData>()
                    .Add(Restrictions.Eq("TransactionReference", referenceId))
                    .Add(Restrictions.Eq("TransactionReferenceType", (int)type))
                    .List<PaymentTransactionData>();

                if (paymentTransactionData != null && paymentTransactionData.Count > 0)
                {
                    return new Sdk.BusinessObjects.PaymentTransaction(paymentTransactionData[0]);
                }
                else 
                {
                    return null;
                } 
            }
        }

        /// <summary>
        /// Looks up by the string TransactionId property, not by the Guid key. UniqueResult yields
        /// null when nothing matches, and NHibernate throws if several rows share the value.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction GetPaymentTransactionById(string transactionId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                PaymentTransactionData paymentTransactionData = session.CreateCriteria<PaymentTransactionData>()
                    .Add(Restrictions.Eq("TransactionId", transactionId))
                    .UniqueResult<PaymentTransactionData>();

                if (paymentTransactionData == null)
                    return null;

                return new Sdk.BusinessObjects.PaymentTransaction(paymentTransactionData);
            }
        }

        /// <summary>
        /// Resolves the transaction's PaymentMethod, PluginName and GuiPluginName against stored
        /// payment methods, then runs the payment through the plugin. The first choice that applies
        /// wins: PaymentMethod alone, else both plugin names together, else whichever single plugin
        /// name is set. In each case the stored method's three values overwrite the transaction's,
        /// so the plugin lookup below uses stored names. No match throws Exception; if all three
        /// are empty, the transaction is returned with Status "OK".
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction MakePayment(Sdk.BusinessObjects.PaymentTransaction transaction, ISelmevikBillingApi selmevikBillingApi)
        {
            // Validate payment method and plugin name.
            // Validate plugin data.
            if (!String.IsNullOrEmpty(transaction.PaymentMethod))
            {
                PaymentMethodData method = GetPaymentMethod(transaction.PaymentMethod);

                if (method == null)
                {
                    throw new Exception(String.Format("Invalid plugin name: {0}, gui plugin name: {1} or method name {2} in transaction.",
                        transaction.PluginName, transaction.GuiPluginName, transaction.PaymentMethod));
                }

                // Override plugin data with known and valid (not necessary to use this way!)
                transaction.PluginName = method.PluginName;
                transaction.GuiPluginName = method.GuiPluginName;
                transaction.PaymentMethod = method.PaymentProvider;
            }
            else if (!String.IsNullOrEmpty(transaction.PluginName) && !String.IsNullOrEmpty(transaction.GuiPluginName))
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    // When several methods share both plugin names, the first row returned is
                    // used.
                    IList<PaymentMethodData> result = session.CreateCriteria<PaymentMethodData>()
                    .Add(Restrictions.Eq("PluginName", transaction.PluginName))
                    .Add(Restrictions.Eq("GuiPluginName", transaction.GuiPluginName))
                    .List<PaymentMethodData>();

                    if (result.Count == 0)
                    {
                        throw new Exception(String.Format("Invalid plugin name: {0}, gui plugin name: {1} or method name {2} in transaction.",
                            transaction.PluginName, transaction.GuiPluginName, transaction.PaymentMethod));
                    }

                    // Override plugin data with known and valid (not necessary to use this way!)
                    transaction.PluginName = result[0].PluginName;
                    transaction.GuiPluginName = result[0].GuiPluginName;
                    transaction.PaymentMethod = result[0].PaymentProvider;
                }
            }
            else
            {
                // propertyName is the criteria property to match. For example, an empty PluginName
                // and a GuiPluginName of "G" query GuiPluginName = "G", and the first match
                // supplies all three fields.
                string propertyName, propertyValue;
                if (!String.IsNullOrEmpty(transaction.PluginName))
                {
                    propertyName = "PluginName";
                    propertyValue = transaction.PluginName;
                }
                else if (!String.IsNullOrEmpty(transaction.GuiPluginName))
                {
                    propertyName = "GuiPluginName";
                    propertyValue = transaction.GuiPluginName;
                }
                else
                {
                    // No plugin is called, nothing is saved, and the same object is returned
                    // without FinishPayment.
                    transaction.Status = "OK"; // No plugin name at all, or initial payment without plugin (INIT).

                    return transaction;
                }

                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    IList<PaymentMethodData> result = session.CreateCriteria<PaymentMethodData>()
                    .Add(Restrictions.Eq(propertyName, propertyValue))
                    .List<PaymentMethodData>();

                    if (result.Count == 0)
                    {
                        throw new Exception(String.Format("Invalid plugin name: {0}, gui plugin name: {1} or method name {2} in transaction.",
                            transaction.PluginName, transaction.GuiPluginName, transaction.PaymentMethod));
                    }

                    // Override plugin data with known and valid (not necessary to use this way!)
                    transaction.PluginName = result[0].PluginName;
                    transaction.GuiPluginName = result[0].GuiPluginName;
                    transaction.PaymentMethod = result[0].PaymentProvider;
                }
            }

            // If transaction has a plugin name:
            {
                // Make transaction.
                IPaymentMethodPlugin plugin = PluginFactory.GetPluginByName<IPaymentMethodPlugin>(transaction.PluginName, selmevikBillingApi);

                // BeginTransaction returns a separate transaction object, and its Status, not the
                // input's, decides whether the payment is finished at once.
                Sdk.BusinessObjects.PaymentTransaction newTransaction = plugin.BeginTransaction(transaction);

                // Only an exact "OK" triggers FinishPayment. FinishPayment's returned object is
                // not used; the caller gets the transaction from BeginTransaction.
                if (newTransaction.Status == "OK")
                {
                    // If status is 'OK', confirm transaction and accept payment automatically.
                    FinishPayment(newTransaction, selmevikBillingApi);
                }

                return newTransaction;
            }
        }

        /// <summary>
        /// Finds the stored transaction by its string TransactionId only to learn which plugin
        /// handles it, then returns whatever that plugin's ProbeTransactionStatus reports. The
        /// transaction must exist.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction ProbeTransactionStatus(string transactionId, ISelmevikBillingApi selmevikBillingApi)
        {
            Sdk.BusinessObjects.PaymentTransaction transaction = GetPaymentTransactionById(transactionId);

            IPaymentMethodPlugin plugin = PluginFactory.GetPluginByName<IPaymentMethodPlugin>(transaction.PluginName, selmevikBillingApi);

            return plugin.ProbeTransactionStatus(transactionId);
        }

        /// <summary>
        /// Closes the transaction through its plugin and acts on the result; if CloseTransaction
        /// returns null, the input transaction is used as the result. Status comes from the result,
        /// and so does the reference for invoices and orders. Amount, currency, payment method,
        /// reference type and the customer reference come from the passed transaction. On "OK" a
        /// payment is booked according to the reference type; otherwise only an order reference
        /// changes, to PlacementFailed.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction FinishPayment(Sdk.BusinessObjects.PaymentTransaction transaction, ISelmevikBillingApi selmevikBillingApi)
        {
            IPaymentMethodPlugin plugin = PluginFactory.GetPluginByName<IPaymentMethodPlugin>(transaction.PluginName, selmevikBillingApi);

            Sdk.BusinessObjects.PaymentTransaction newTransaction = plugin.CloseTransaction(transaction.TransactionId);

            if (newTransaction == null)
            {
                newTransaction = transaction;
            }

            // If status is 'OK', create a payment and call ProcessOrder()
            if (newTransaction.Status == "OK")
            {
                // The currency is resolved from the passed transaction's code, which
                // AddPaymentTransaction may have filled from the account default.
                Currency currency = CurrencyHelper.GetCurrencyByCode(transaction.CurrencyCode);

                // transaction.PaymentMethod must name a PaymentMethodEnum member, because
                // Enum.Parse is used case-sensitively here and throws ArgumentException for
                // anything else. Batch, document and invoice number start empty, and only the
                // invoice case fills the invoice number.
                Payment payment = new Payment()
                {
                    PaymentMethodProvider = (PaymentMethodEnum)Enum.Parse(typeof(PaymentMethodEnum), transaction.PaymentMethod),
                    Amount = transaction.Amount,
                    Currency = currency,
                    BatchId = String.Empty,
                    DocumentId = String.Empty,
                    InvoiceReferenceNumber = String.Empty,
                    PaymentTransactionId = transaction.TransactionId
                };

                switch (transaction.TransactionReferenceType)
                {
                    case TransactionReferenceType.Invoice:
                        payment.InvoiceReferenceNumber = newTransaction.TransactionReference;
                        
                        // An invoice whose status is anything but Sent is sent first, and only
                        // then is the payment created for the invoice's customer, so the payment
                        // is recorded after the invoice has been sent.
                        Invoice inv = InvoiceHelper.GetInvoiceByNo(payment.InvoiceReferenceNumber);
                        if (inv.Status != InvoiceStatus.Sent)
                        {
                            selmevikBillingApi.SendInvoices(new List<Guid>(new Guid[] { inv.Id }), null);
                        }

                        // Create payment
                        selmevikBillingApi.CreatePayment(inv.CustomerId, new Payment[] { payment });
                        break;
                    case TransactionReferenceType.Order:
                        // Process Order
                        ProcessOrder del = new ProcessOrder(ProcessOrderInternal);
                        // The order is processed through the delegate's BeginInvoke. The callback
                        // is empty and EndInvoke is not called, so FinishPayment returns without
                        // waiting for the order processing.
                        del.BeginInvoke(selmevikBillingApi, newTransaction.TransactionReference, new AsyncCallback(ProcessOrderInternalDone), null);
                        break;
                    case TransactionReferenceType.Customer:
                        // The reference is treated as an account name and resolved to its Id
                        // through the account API proxy, which is disposed before the payment is
                        // created. An unknown name throws ArgumentException.
                        Guid id = Guid.Empty;
                        using (AccountApiProxy client = new AccountApiProxy())
                        {
                            SelmevikAccountApi.Account account = client.GetAccountByName(transaction.TransactionReference);

                            if (account == null)
                            {
                                throw new ArgumentException("There is no account with id " + transaction.TransactionReference);
                            }

                            id = account.Id;
                        }

                        selmevikBillingApi.CreatePayment(id, new Payment[] { payment });
                        break;
                    default:
                        break;
                }
                
            }
            else
            {
                // When the status is not "OK", only an order reference has an effect: the order is
                // loaded by number and saved back with status PlacementFailed. Invoice and
                // customer references are left untouched.
                switch (transaction.TransactionReferenceType)
                {
                    case TransactionReferenceType.Order:
                        // Process Order
                        Order order = OrderHelper.GetOrderByNumber(newTransaction.TransactionReference);

                        order.Status = OrderStatus.PlacementFailed;
                        selmevikBillingApi.UpdateOrder(order);
                        break;
                    case TransactionReferenceType.Invoice:
                        // Normal
                        break;
                    case TransactionReferenceType.Customer:
                        // Normal (quite strange)
                        break;
                    default:
                        break;
                }
            }
            
            return newTransaction;
        }

        /// <summary>
        /// Loads the stored transaction by its string TransactionId and finishes it as in the
        /// overload above. The id must match a stored transaction.
        /// </summary>
        public static Sdk.BusinessObjects.PaymentTransaction FinishPayment(string transactionId, ISelmevikBillingApi selmevikBillingApi)
        {
            Sdk.BusinessObjects.PaymentTransaction recentPayment = PaymentMethodsHelper.GetPaymentTransactionById(transactionId);

            return FinishPayment(recentPayment, selmevikBillingApi);
        }

        /// <summary>
        /// Its signature matches ProcessOrderInternal, so FinishPayment can start that method
        /// asynchronously with BeginInvoke.
        /// </summary>
        protected delegate void ProcessOrder(ISelmevikBillingApi selmevikBillingApi, string orderNumber);

        /// <summary>
        /// Loads the order by its number and passes it to the billing API's ProcessOrder. It runs
        /// asynchronously when started from FinishPayment.
        /// </summary>
        protected static void ProcessOrderInternal(ISelmevikBillingApi selmevikBillingApi, string orderId)
        {
            Order order = OrderHelper.GetOrderByNumber(orderId);

            selmevikBillingApi.ProcessOrder(order);
        }

        /// <summary>
        /// Completion callback given to BeginInvoke; it does nothing with the result.
        /// </summary>
        protected static void ProcessOrderInternalDone(IAsyncResult result) { }
    }
}
