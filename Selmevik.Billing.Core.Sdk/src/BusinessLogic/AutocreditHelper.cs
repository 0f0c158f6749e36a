/*
 * Queues autocredit requests for a subscription's open invoices and reads them back by invoice or
 * by status. CreateAutocreditRequest asks ListInvoicesForAutocredit for eligible invoices, which
 * first checks CheckAutocreditConditions. That list holds the subscription's own invoice and, for
 * a terminated subscription, the invoices of its direct successors. Each invoice then gets one
 * request, reused if one already exists, marked PENDING and stored through Save. Save joins or
 * opens an execution context and a transaction and only commits, rolls back or disposes what it
 * opened itself. Each method opens and disposes its own repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.ActionTrail.Logging;
using Selmevik.ActionTrail.Base;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class AutocreditHelper
    {
        #region CreateAutocreditRequest

        /// <summary>
        /// Because the request is looked up by invoice first, an invoice keeps a single request,
        /// and running this again resets its status to PENDING and its request time.
        /// </summary>
        public static void CreateAutocreditRequest(Subscription subscription, bool isTerminated)
        {
            List<Invoice> invoiceList = ListInvoicesForAutocredit(subscription, isTerminated);
            AutocreditRequest request;

            foreach (Invoice invoice in invoiceList) 
            {
                request = GetAutocreditRequestByInvoice(invoice.Id) ?? new AutocreditRequest();

                request.Invoice = invoice.Id;
                request.Customer = subscription.CustomerId;
                // DateTime.Now gives local server time, not UTC.
                request.RequestTime = DateTime.Now;
                request.Status = "PENDING";

                // Every invoice is saved in its own Save call, and the returned value is ignored,
                // so a null return from a handled failure does not stop the loop over the
                // remaining invoices.
                Save(request);
            }
        }
              
        #endregion

        /// <summary>
        /// Returns null when the repository finds no row for the invoice, otherwise a business
        /// object wrapping the stored data.
        /// </summary>
        public static AutocreditRequest GetAutocreditRequestByInvoice(Guid invoiceId)
        {
            using (AutocreditRequestRepository autocreditRequestRepository = new AutocreditRequestRepository())
            {
                AutocreditRequestData autocreditRequestData = autocreditRequestRepository.GetByInvoiceId(invoiceId);

                if (autocreditRequestData == null)
                {
                    return null;
                }

                return new AutocreditRequest { DataObject = autocreditRequestData };
            }
        }

        /// <summary>
        /// Loads the row by request.Id, or starts a new data object when none is found, copies the
        /// request's fields onto it through UpdateDataObject, saves it, and returns a fresh wrapper
        /// around the saved data; on a handled exception it returns null.
        /// </summary>
        public static AutocreditRequest Save(AutocreditRequest request)
        {
            bool cleanupContext = false;
            bool autoCommit = false;
            NHibernate.ITransaction transaction = null;
            try
            {
                // The flag records whether this call created the execution context, so the finally
                // block disposes only a context this call owns and leaves a caller's context
                // alive.
                cleanupContext = ExecutionContextHelper.PrepareContext();

                // autoCommit is set by GetTransaction; only when it is true does Save commit or
                // roll back, leaving an enclosing transaction to whoever opened it.
                transaction = Selmevik.Common.ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out autoCommit);
                using (AutocreditRequestRepository autocreditRequestRepository = new AutocreditRequestRepository())
                {
                    AutocreditRequestData autocreditRequestData = autocreditRequestRepository.GetById(request.Id) ?? new AutocreditRequestData();

                    request.UpdateDataObject(autocreditRequestData);

                    autocreditRequestRepository.Save(autocreditRequestData);
                    if (transaction != null && autoCommit)
                    {
                        transaction.Commit();
                    }

                    return new AutocreditRequest { DataObject = autocreditRequestData };
                }
            }
            catch (Exception ex)
            {
                // Rolls back only a transaction this call owns and that is still active.
                if (autoCommit && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                // The "SDK Policy" exception policy decides whether the exception is rethrown;
                // when it is not, Save returns null.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }

                return null;
            }
            finally
            {
                if (cleanupContext)
                {
                    Selmevik.Common.ExecutionContext.Current.Dispose();
                }
            }
        }

        /// <summary>
        /// The repository results are wrapped and copied by AddRange inside the using block, so
        /// they are fully read before the repository is disposed.
        /// </summary>
        public static List<AutocreditRequest> ListRequestsByStatus(string status)
        {
            List<AutocreditRequest> requests = new List<AutocreditRequest>();

            using (AutocreditRequestRepository autocreditRequestRepository = new AutocreditRequestRepository())
            {
                var autocreditRequestList = autocreditRequestRepository.ListRequestsByStatus(status);

                requests.AddRange(autocreditRequestList.Select(autocreditRequestData => new AutocreditRequest { DataObject = autocreditRequestData }));
            }

            return requests;
        }

        /// <summary>
        /// True only when the item allows autocredit and the subscription is not "PROVISIONED", or
        /// the item also allows autocredit when provisioned; for example AutoCredit true, status
        /// "PROVISIONED" and AllowAutocreditIfProvisioned false gives false. The status comparison
        /// is exact and case-sensitive.
        /// </summary>
        public static bool CheckAutocreditConditions(Subscription subscription)
        {
            return subscription.Item.AutoCredit
                && (subscription.ProvisioningStatus != "PROVISIONED" || subscription.Item.AllowAutocreditIfProvisioned);
        }

        /// <summary>
        /// Returns an empty list when the conditions fail. Only Sent or Open invoices are listed.
        /// </summary>
        public static List<Invoice> ListInvoicesForAutocredit(Subscription subscription, bool isTerminated)
        {
            List<Invoice> invoiceList = new List<Invoice>();

            if (CheckAutocreditConditions(subscription))
            {
                Invoice invoice = InvoiceHelper.GetById(subscription.InvoiceId);

                if (invoice != null && (invoice.Status == InvoiceStatus.Sent || invoice.Status == InvoiceStatus.Open))
                {
                    invoiceList.Add(InvoiceHelper.GetById(subscription.InvoiceId));
                }

                // For a terminated subscription, the subscriptions sharing its FriendlyId are also
                // searched for ones whose OldSubscription is this subscription, so only direct
                // successors count, not successors of successors.
                if (isTerminated)
                {
                    //// renewal, extension, upgrade and downgrade
                    List<Subscription> subscriptionList = SubscriptionHelper.ListSubscriptionsByFriendlyId(subscription.FriendlyId);
                    // State must equal one of the four strings exactly; any other state, such as a
                    // new order, is not collected.
                    var children = subscriptionList.Where(s => s.OldSubscription == subscription.Id
                                                       && (s.State == "Renewal"
                                                            || s.State == "Extend"
                                                            || s.State == "Upgrade"
                                                            || s.State == "Downgrade")).ToList();

                    // Children without an invoice id are skipped, and only their invoices that are
                    // found and Sent or Open are added, as for the subscription's own invoice.
                    invoiceList.AddRange(children.Where(child => child.InvoiceId != Guid.Empty).Select(child => InvoiceHelper.GetById(child.InvoiceId))
                        .Where(childInvoice => childInvoice != null && (childInvoice.Status == InvoiceStatus.Sent || childInvoice.Status == InvoiceStatus.Open)));
                }
            }

            return invoiceList;
        }
    }
}
