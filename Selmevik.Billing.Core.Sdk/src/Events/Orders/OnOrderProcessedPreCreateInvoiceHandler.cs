using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Events;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
	/// <summary>
	/// Defines signature of <see cref="OnOrderProcessedPreCreateInvoiceHandler"/> method.
	/// </summary>
	/// <param name="sender">The object that invoked the event.</param>
	/// <param name="args"><see cref="OrderProcessedPreCreateInvoiceArgs"/> object containing information about this event.</param>
	public delegate void OnOrderProcessedPreCreateInvoiceHandler(object sender, OrderProcessedPreCreateInvoiceArgs args);
}
