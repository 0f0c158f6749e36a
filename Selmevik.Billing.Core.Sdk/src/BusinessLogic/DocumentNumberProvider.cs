/*
 * Hands out per-reseller sequence numbers for invoices, orders, subscriptions and credit invoices
 * by reading a stored counter row of the matching type and bumping it. Each public method passes
 * its counter type to GetNextNumber. GetNextNumber joins the caller's transaction when one is
 * open, or starts its own, and commits only a transaction it started.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using System;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Common;
using NHibernate;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class DocumentNumberProvider
    {
		public int GetNextInvoiceNumber(Guid resellerId)
		{
			return GetNextNumber(resellerId, (int)BusinessObjects.SequenceCounterType.Invoice);
		}

		public int GetNextOrderNumber(Guid resellerId)
		{
			return GetNextNumber(resellerId, (int)BusinessObjects.SequenceCounterType.Order);
		}

		public int GetNextSubscriptionNumber(Guid resellerId)
		{
			return GetNextNumber(resellerId, (int)BusinessObjects.SequenceCounterType.Subscription);
		}

		public int GetNextCreditInvoiceNumber(Guid resellerId)
		{
			return GetNextNumber(resellerId, (int)BusinessObjects.SequenceCounterType.CreditedInvoice);
		}

        /// <summary>
        /// Returns the counter's current value and saves the row with that value plus one; for
        /// example, a stored Value of 41 returns 41 and leaves 42 in the row. When the reseller has
        /// no counter row of that type, nothing is saved and 0 is returned.
        /// </summary>
        private static int GetNextNumber(Guid resellerId, int counterType)
        {
            int result = 0;
            // The increment reaches the database only when a transaction commits it; a
            // transaction of an outer caller is left for that caller to commit.
            bool disposeExecutionContext = ExecutionContextHelper.PrepareContext();
            bool weStartedTransaction = false;
            ITransaction transaction = null;
            try
            {
                transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out weStartedTransaction);
			using (var repository = new SequenceCounterRepository())
			{
				var counter = repository.GetByResellerAndType(resellerId, counterType);

				if (counter != null)
				{
					result = counter.Value++;
					repository.Save(counter);
				}
			}
                if (weStartedTransaction)
                {
                    transaction.Commit();
                }
            }
            finally
            {
                // A transaction begun here that did not commit is rolled back.
                if (weStartedTransaction && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                // The execution context is disposed only when PrepareContext reported that this
                // call set it up.
                if (disposeExecutionContext)
                {
                    ExecutionContext.Current.Dispose();
                }
            }
            return result;
        }
    
    }

}
