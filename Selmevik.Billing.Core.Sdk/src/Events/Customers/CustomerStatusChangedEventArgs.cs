namespace Selmevik.Billing.Core.Sdk.Events.Customers
{
    /// <summary>
    /// Event data of ISelmevikBillingApi.CustomerStatusChanged. Nothing in these libraries reads
    /// or raises it, so it adds nothing to EventArgsBase.
    /// </summary>
    public class CustomerStatusChangedEventArgs : EventArgsBase
    {
    }
}
