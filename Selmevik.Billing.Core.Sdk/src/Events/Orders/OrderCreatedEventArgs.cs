using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Events.Orders
{
    /// <summary>
    /// Class representing event args used in OrderCreated event.
    /// </summary>
    public class OrderCreatedEventArgs : EventArgsBase
    {
        /// <summary>
        /// Order passed to OrderCreated handlers; the property can be replaced afterwards.
        /// </summary>
        public OrderCreatedEventArgs(Order order)
        {
            Order = order;
        }

        /// <summary>
        /// Order that was added.
        /// </summary>
        public Order Order { get; set; }
    }

    /// <summary>
    /// Class representing event args used in OrderCreated event for upgrades.
    /// </summary>
    public class UpgradeOrderCreatedEventArgs : EventArgsBase
    {
        /// <summary>
        /// Carries the upgrade order together with the subscription being replaced and the one
        /// replacing it.
        /// </summary>
        public UpgradeOrderCreatedEventArgs(Order order, Subscription currentSubscription, Subscription newSubscription)
        {
            Order = order;
            CurrentSubscription = currentSubscription;
            NewSubscription = newSubscription;
        }

        /// <summary>
        /// Newly created order.
        /// </summary>
        public Order Order { get; set; }
        
        /// <summary>
        /// Current subscription.
        /// </summary>
        public Subscription CurrentSubscription { get; set; }

        /// <summary>
        /// New subscription.
        /// </summary>
        public Subscription NewSubscription { get; set; }
    }

    /// <summary>
    /// Class representing event args used in OrderPreCreate event
    /// </summary>
    public class OrderPreCreatedEventArgs : EventArgsBase
    {
        /// <summary>
        /// Raised before the order is stored, so handlers see the order as it is about to be saved.
        /// </summary>
        public OrderPreCreatedEventArgs(Order order)
        {
            Order = order;
        }

        /// <summary>
        /// Order that is about to be added.
        /// </summary>
        public Order Order { get; set; }
    }

    /// <summary>
    /// Class representing event args used in OrderCalculate event.
    /// </summary>
    public class OrderCalculateEventArgs : EventArgsBase
    {
        /// <summary>
        /// Passed to handlers while the order's amounts are calculated.
        /// </summary>
        public OrderCalculateEventArgs(Order order)
        {
            Order = order;
        }

        /// <summary>
        /// Order that was added.
        /// </summary>
        public Order Order { get; set; }
    }

    /// <summary>
    /// Class representing event args used in OrderProcessed event.
    /// </summary>
    public class OrderProcessedEventArgs : EventArgsBase
    {
        /// <summary>
        /// createdInvoice is the invoice made while processing the order.
        /// </summary>
        public OrderProcessedEventArgs(Order order, Invoice createdInvoice)
        {
            Order = order;
            CreatedInvoice = createdInvoice;
        }

        /// <summary>
        /// Order that is processed.
        /// </summary>
        public Order Order { get; set; }

        /// <summary>
        /// Invoice that is created.
        /// </summary>
        public Invoice CreatedInvoice { get; set; }
    }

    /// <summary>
    /// Class representing event args used in OrderPreCreateInvoice event.
    /// </summary>
    public class OrderProcessedPreCreateInvoiceArgs : EventArgsBase
    {
        /// <summary>
        /// CreateInvoice is a settable flag carried with the new subscription, so a handler can
        /// change it.
        /// </summary>
        public OrderProcessedPreCreateInvoiceArgs(Subscription subscription, bool createInvoice)
        {
            Subscription = subscription;
            CreateInvoice = createInvoice;
        }

        /// <summary>
        /// New Subscription that is created.
        /// </summary>
        public Subscription Subscription { get; set; }

        /// <summary>
        /// Flag that indicates that new invoice is created.
        /// </summary>
        public bool CreateInvoice { get; set; }
    }
}
