/*
 * Payment method plugin that begins, closes and probes transactions, and receives hook calls both
 * before and after payment profiles are added, deleted or updated.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface IPaymentMethodPlugin : IPlugin
	{
		PaymentTransaction BeginTransaction(PaymentTransaction transaction);

		/// <summary>
		/// Closing and probing identify a transaction by its string id, while beginning takes and
		/// returns a whole PaymentTransaction.
		/// </summary>
		PaymentTransaction CloseTransaction(string transactionId);

        PaymentTransaction ProbeTransactionStatus(string transactionId);

		/// <summary>
		/// This before-add hook gets only the account id, the method name and the attributes, with
		/// no PaymentProfile object.
		/// </summary>
		void OnBeforeAddPaymentProfile(Guid accountId, string paymentMethodName, Dictionary<string, string> attributes);

		void OnBeforeDeletePaymentProfile(PaymentProfile paymentProfile);

		void OnBeforeUpdatePaymentProfile(Guid paymentProfileId, PaymentProfileStatus newStatus, Dictionary<string, string> attributes);

		void OnAddPaymentProfile(PaymentProfile paymentProfile);
		
		void OnDeletePaymentProfile(PaymentProfile paymentProfile);

		void OnUpdatePaymentProfile(PaymentProfile paymentProfile);
	}
}
