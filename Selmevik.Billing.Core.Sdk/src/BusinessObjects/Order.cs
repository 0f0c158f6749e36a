/*
 * Maps an order between the form sent over WCF and its stored OrderData entity graph: header
 * fields plus three child collections (custom attributes, order lines and notifications). The
 * DataObject getter builds a new detached graph. The setter fills this object from a loaded
 * entity. UpdateDataObject writes onto an entity that already exists and clears its child
 * collections in place. In every direction, each child gets its back reference to the parent
 * entity before it is added to the parent's list. Tax1Rate and Tax2Rate are not touched by any of
 * the three mappings, so they live only on this object.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.Sdk.Helpers;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.ActionTrail.Base;


namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Order as sent over WCF; the SelmevikSerialize marks select which members that serializer
    /// writes.
    /// </summary>
    [SelmevikSerialize]
    [DataContract]
    public class Order : IBusinessObject<OrderData>
    {
        /// <summary>
        /// Order type values stored as strings in OrderType.
        /// </summary>
        public const string OrderTypeNormal = "NORMAL";
        /// <summary>
        /// OrderType is a plain string, and nothing in this class checks it against these four
        /// values. Any text assigned to it passes through the entity unchanged.
        /// </summary>
        public const string OrderTypeUpgrade = "UPGRADE";
        public const string OrderTypeDowngrade = "DOWNGRADE";
        public const string OrderTypeExtend = "EXTEND";

        /// <summary>
        /// Id has DataMember but no SelmevikSerialize mark; of the properties here, only Number and
        /// CustomerId carry that mark.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        [SelmevikSerialize]
        [DataMember]
        public string Number { get; set; }

        [SelmevikSerialize]
        [DataMember]
        public Guid CustomerId { get; set; }

        [DataMember]
        public Guid ResellerId { get; set; }

        [DataMember]
        public Guid CreatedByAccountId { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public DateTime OrderDate { get; set; }

        /// <summary>
        /// The getter and UpdateDataObject treat a null list here like an empty one, so for
        /// UpdateDataObject a null list removes every stored attribute.
        /// </summary>
        [DataMember]
        public List<OrderCustomAttribute> CustomAttributes { get; set; }

        [DataMember]
        public IList<OrderLine> OrderLines { get; set; }

        /// <summary>
        /// The totals are copied exactly as set. No code in this class recomputes Subtotal,
        /// DiscountTotal, the tax totals or Total from the order lines, so they keep whatever value
        /// the caller gives them even when the lines change.
        /// </summary>
        [DataMember]
        public decimal Subtotal { get; set; }

        [DataMember]
        public decimal DiscountTotal { get; set; }

        [DataMember]
        public string Tax1Name { get; set; }

        [DataMember]
        public decimal Tax1Total { get; set; }

        /// <summary>
        /// The DataObject setter does not assign this rate or Tax2Rate. After loading from an
        /// entity they keep whatever value this object already had, which is zero on a new
        /// instance.
        /// </summary>
        [DataMember]
        public decimal Tax1Rate { get; set; }

        [DataMember]
        public string Tax2Name { get; set; }

        [DataMember]
        public decimal Tax2Total { get; set; }

        [DataMember]
        public decimal Tax2Rate { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        /// <summary>
        /// OrderData stores this as the enum's underlying int, and a plain cast converts it in each
        /// direction.
        /// </summary>
        [DataMember]
        public OrderStatus Status { get; set; }

        [DataMember]
        public string ResellerCompanyName { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerCompanyName { get; set; }

        [DataMember]
        public string CustomerCompanyNumber { get; set; }

        [DataMember]
        public string CustomerFirstName { get; set; }

        [DataMember]
        public string CustomerLastName { get; set; }

        [DataMember]
        public string CustomerAddress { get; set; }

        [DataMember]
        public string CustomerAddress2 { get; set; }

        [DataMember]
        public string CustomerCity { get; set; }

        [DataMember]
        public string CustomerZip { get; set; }

        [DataMember]
        public string CustomerCountry { get; set; }

        [DataMember]
        public string CustomerEmail { get; set; }

        [DataMember]
        public string CustomerPhone { get; set; }

        [DataMember]
        public string CustomerMobile { get; set; }

        [DataMember]
        public string CustomerFax { get; set; }

        [DataMember]
        public string CustomerBillingAddress { get; set; }

        [DataMember]
        public string CustomerBillingAddress2 { get; set; }

        [DataMember]
        public string CustomerBillingCity { get; set; }

        [DataMember]
        public string CustomerBillingZip { get; set; }

        [DataMember]
        public string CustomerBillingCountry { get; set; }

        [DataMember]
        public string CustomerBillingEmail { get; set; }

        [DataMember]
        public string CustomerBillingPhone { get; set; }

        [DataMember]
        public string CustomerBillingMobile { get; set; }

        [DataMember]
        public string CustomerBillingFax { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string CustomerLegalNumber { get; set; }

        [DataMember]
        public string OrderType { get; set; }

        /// <summary>
        /// DataObject below has no DataMember attribute, so under the DataContract serializer it is
        /// not part of what WCF sends.
        /// </summary>
        [DataMember]
        public IList<OrderNotification> Notifications { get; set; }

        #region IBusinessObject<OrderData> Members

        /// <summary>
        /// The getter builds a detached entity graph each time. The id, Tax1Rate and Tax2Rate are
        /// not copied, so the result is always a new order, and the rates are lost.
        /// </summary>
        public OrderData DataObject
        {
            // Each read allocates a new OrderData with new child lists, so two reads give two
            // unrelated graphs. Keep the result of a single read when the same entity is needed
            // twice.
            get
            {
                // Id is missing from this initializer, and LastChangeTime is not set here either,
                // unlike in UpdateDataObject.
                OrderData orderData = new OrderData()
                {
                    CreatedByAccountId = CreatedByAccountId,
                    CustomerAddress = CustomerAddress,
                    CustomerAddress2 = CustomerAddress2,
                    CustomerCity = CustomerCity,
                    CustomerCompanyName = CustomerCompanyName,
                    CustomerCompanyNumber = CustomerCompanyNumber,
                    CustomerCountry = CustomerCountry,
                    CustomerFirstName = CustomerFirstName,
                    CustomerLastName = CustomerLastName,
                    CustomerId = CustomerId,
                    CustomerName = CustomerName,
                    CustomerZip = CustomerZip,
                    CustomerEmail = CustomerEmail,
                    CustomerPhone = CustomerPhone,
                    CustomerMobile = CustomerMobile,
                    CustomerFax = CustomerFax,
                    CustomerBillingAddress = CustomerBillingAddress,
                    CustomerBillingAddress2 = CustomerBillingAddress2,
                    CustomerBillingCity = CustomerBillingCity,
                    CustomerBillingZip = CustomerBillingZip,
                    CustomerBillingEmail = CustomerBillingEmail,
                    CustomerBillingPhone = CustomerBillingPhone,
                    CustomerBillingMobile = CustomerBillingMobile,
                    CustomerBillingFax = CustomerBillingFax,
                    CustomerBillingCountry = CustomerBillingCountry,
                    Description = Description,
                    OrderDate = OrderDate,
                    ResellerCompanyName = ResellerCompanyName,
                    ResellerId = ResellerId,
                    Status = (int)Status,
                    Total = Total,
                    Subtotal = Subtotal,
                    Tax1Total = Tax1Total,
                    Tax1Name = Tax1Name,
                    Tax2Total = Tax2Total,
                    Tax2Name = Tax2Name,
                    Number = Number,
                    Currency = Currency,
                    CustomerLegalNumber = CustomerLegalNumber,
                    OrderType = OrderType,
                    DiscountTotal = DiscountTotal
                };
                // Each child collection gets a back reference to the new order so the children
                // persist under it.
                orderData.CustomAttributes = new List<OrderCustomAttributeData>();
                // Custom attributes are copied by value: only item number, name and value carry
                // over.
                if (CustomAttributes != null)
                {
                    foreach (OrderCustomAttribute customAttribute in CustomAttributes)
                    {
                        // Every attribute is rebuilt as a new data object owned by this order.
                        orderData.CustomAttributes.Add(new OrderCustomAttributeData(customAttribute.ItemNo, customAttribute.Name, customAttribute.Value, orderData));
                    }
                }

                orderData.OrderLines = new List<OrderLineData>();
                if (OrderLines != null)
                {
                    foreach (OrderLine orderLine in OrderLines)
                    {
                        // Takes the line's own data object and links it to this order before
                        // adding it.
                        var orderLineData = orderLine.DataObject;
                        // Order is set before the add, so the child's link and the parent's list
                        // agree. For example, an order with two lines yields two OrderLineData
                        // objects whose Order is this orderData.
                        orderLineData.Order = orderData;
                        orderData.OrderLines.Add(orderLineData);
                    }
                }

                // An empty list is created even when Notifications is null, so the returned entity
                // never has a null child collection.
                orderData.Notifications = new List<OrderNotificationData>();
                if (this.Notifications != null)
                {
                    foreach (OrderNotification orderNotification in this.Notifications)
                    {
                        // The cast throws when a notification's data object is of another type.
                        var orderNotificationData = (OrderNotificationData)orderNotification.DataObject;
                        orderNotificationData.Order = orderData;
                        orderData.Notifications.Add(orderNotificationData);
                    }
                }

                // Nothing here saves or attaches the graph; persisting it is left to the caller.
                return orderData;
            }

            // Null is ignored. Status round-trips as an int, and the child collections are always
            // replaced by new lists, never left null.
            set
            {
                if (value == null)
                {
                    return;
                }

                this.CreatedByAccountId = value.CreatedByAccountId;
                // Unlike the getter, the setter copies Id, so an order loaded from an entity keeps
                // that entity's identity.
                this.Id = value.Id;
                this.Number = value.Number;
                this.CustomerAddress = value.CustomerAddress;
                this.CustomerAddress2 = value.CustomerAddress2;
                this.CustomerCity = value.CustomerCity;
                this.CustomerCompanyName = value.CustomerCompanyName;
                this.CustomerCompanyNumber = value.CustomerCompanyNumber;
                this.CustomerCountry = value.CustomerCountry;
                this.CustomerFirstName = value.CustomerFirstName;
                this.CustomerLastName = value.CustomerLastName;
                this.CustomerId = value.CustomerId;
                this.CustomerName = value.CustomerName;
                this.CustomerZip = value.CustomerZip;
                this.CustomerEmail = value.CustomerEmail;
                this.CustomerPhone = value.CustomerPhone;
                this.CustomerMobile = value.CustomerMobile;
                this.CustomerFax = value.CustomerFax;
                this.CustomerBillingAddress = value.CustomerBillingAddress;
                this.CustomerBillingAddress2 = value.CustomerBillingAddress2;
                this.CustomerBillingCity = value.CustomerBillingCity;
                this.CustomerBillingCountry = value.CustomerBillingCountry;
                this.CustomerBillingZip = value.CustomerBillingZip;
                this.CustomerBillingEmail = value.CustomerBillingEmail;
                this.CustomerBillingPhone = value.CustomerBillingPhone;
                this.CustomerBillingMobile = value.CustomerBillingMobile;
                this.CustomerBillingFax = value.CustomerBillingFax;
                this.Description = value.Description;
                this.OrderDate = value.OrderDate;
                this.ResellerCompanyName = value.ResellerCompanyName;
                this.ResellerId = value.ResellerId;
                // A stored status number outside the OrderStatus values is kept as an undefined
                // enum value without error.
                this.Status = (OrderStatus)value.Status;
                this.Total = value.Total;
                this.Subtotal = value.Subtotal;
                this.Tax1Total = value.Tax1Total;
                this.Tax1Name = value.Tax1Name;
                this.Tax2Total = value.Tax2Total;
                this.Tax2Name = value.Tax2Name;
                this.Currency = value.Currency;
                this.CustomerLegalNumber = value.CustomerLegalNumber;
                this.OrderType = value.OrderType;
                this.DiscountTotal = value.DiscountTotal;

                // Each attribute is rebuilt from item number, name and value only; the stored link
                // back to the order entity is not carried over.
                this.CustomAttributes = new List<OrderCustomAttribute>();
                if (value.CustomAttributes != null)
                {
                    foreach (OrderCustomAttributeData customAttribute in value.CustomAttributes)
                    {
                        this.CustomAttributes.Add(new OrderCustomAttribute(customAttribute.ItemNo, customAttribute.Name, customAttribute.Value));
                    }
                }

                this.OrderLines = new List<OrderLine>();
                if (value.OrderLines != null)
                {
                    foreach (OrderLineData orderLineData in value.OrderLines)
                    {
                        // Each line entity is wrapped through OrderLine's own DataObject setter,
                        // so the field mapping for lines is done there, not here.
                        this.OrderLines.Add(new OrderLine() { DataObject = orderLineData });
                    }
                }

                // Notification entities are wrapped the same way, through OrderNotification's
                // DataObject setter.
                this.Notifications = new List<OrderNotification>();
                if (value.Notifications != null)
                {
                    foreach (OrderNotificationData orderNotificationData in value.Notifications)
                    {
                        this.Notifications.Add(new OrderNotification() { DataObject = orderNotificationData });
                    }
                }
            }
        }

        /// <summary>
        /// Writes this order onto an existing entity. The tax rates are not written, so stored
        /// values remain.
        /// </summary>
        public void UpdateDataObject(OrderData dataObject)
        {
            // UpdateDataObject does not assign Id, so the entity keeps its stored identity
            // whatever Id this object holds.
            dataObject.CreatedByAccountId = CreatedByAccountId;
            dataObject.CustomerAddress = CustomerAddress;
            dataObject.CustomerAddress2 = CustomerAddress2;
            dataObject.CustomerCity = CustomerCity;
            dataObject.CustomerCompanyName = CustomerCompanyName;
            dataObject.CustomerCompanyNumber = CustomerCompanyNumber;
            dataObject.CustomerCountry = CustomerCountry;
            dataObject.CustomerFirstName = CustomerFirstName;
            dataObject.CustomerLastName = CustomerLastName;
            dataObject.CustomerId = CustomerId;
            dataObject.CustomerName = CustomerName;
            dataObject.CustomerZip = CustomerZip;
            dataObject.CustomerEmail = CustomerEmail;
            dataObject.CustomerPhone = CustomerPhone;
            dataObject.CustomerMobile = CustomerMobile;
            dataObject.CustomerFax = CustomerFax;
            dataObject.CustomerBillingAddress = CustomerBillingAddress;
            dataObject.CustomerBillingAddress2 = CustomerBillingAddress2;
            dataObject.CustomerBillingCity = CustomerBillingCity;
            dataObject.CustomerBillingCountry = CustomerBillingCountry;
            dataObject.CustomerBillingZip = CustomerBillingZip;
            dataObject.CustomerBillingEmail = CustomerBillingEmail;
            dataObject.CustomerBillingPhone = CustomerBillingPhone;
            dataObject.CustomerBillingMobile = CustomerBillingMobile;
            dataObject.CustomerBillingFax = CustomerBillingFax;
            dataObject.Description = Description;
            dataObject.OrderDate = OrderDate;
            dataObject.ResellerCompanyName = ResellerCompanyName;
            dataObject.ResellerId = ResellerId;
            // This is the same int cast as in the getter, so an undefined enum value is written
            // unchanged.
            dataObject.Status = (int)Status;
            dataObject.Total = Total;
            dataObject.Subtotal = Subtotal;
            dataObject.Tax1Total = Tax1Total;
            dataObject.Tax1Name = Tax1Name;
            dataObject.Tax2Total = Tax2Total;
            dataObject.Tax2Name = Tax2Name;
            dataObject.Number = Number;
            dataObject.Currency = Currency;
            dataObject.CustomerLegalNumber = CustomerLegalNumber;
            dataObject.OrderType = OrderType;
            dataObject.DiscountTotal = DiscountTotal;
            // The existing collections are cleared rather than replaced, which keeps the instance
            // the entity already tracks.
            if (dataObject.CustomAttributes == null)
            {
                // A null collection on the entity is replaced with a new list, so the loop below
                // can always add to it.
                dataObject.CustomAttributes = new List<OrderCustomAttributeData>();
            }
            else
            {
                // Clearing drops every stored attribute; all of them are then recreated from this
                // object.
                dataObject.CustomAttributes.Clear();
            }

            // Worked case: the entity holds three attributes and this order has two. After the
            // clear and this loop, the entity holds exactly those two, each pointing at
            // dataObject. With CustomAttributes null, the entity ends with none.
            if (CustomAttributes != null)
            {
                foreach (OrderCustomAttribute customAttribute in CustomAttributes)
                {
                    dataObject.CustomAttributes.Add(new OrderCustomAttributeData(customAttribute.ItemNo, customAttribute.Name, customAttribute.Value, dataObject));
                }
            }

            if (dataObject.OrderLines == null)
            {
                dataObject.OrderLines = new List<OrderLineData>();
            }
            else
            {
                // All lines are removed and rebuilt from this object's lines with the back
                // reference set.
                dataObject.OrderLines.Clear();
            }

            // Lines follow the same clear-and-rebuild rule. A null OrderLines leaves the entity
            // with no lines at all, not with its old ones.
            if (OrderLines != null)
            {
                foreach (OrderLine orderLine in OrderLines)
                {
                    // The line's DataObject is read once into a local, so setting the back
                    // reference and adding to the list act on the same instance.
                    var orderLineData = orderLine.DataObject;
                    orderLineData.Order = dataObject;
                    dataObject.OrderLines.Add(orderLineData);
                }
            }

            if (dataObject.Notifications == null)
            {
                dataObject.Notifications = new List<OrderNotificationData>();
            }
            else
            {
                // Notifications are replaced completely, as the lines are; an empty list here
                // removes them all.
                dataObject.Notifications.Clear();
            }

            if (Notifications != null)
            {
                foreach (OrderNotification orderNotification in Notifications)
                {
                    var orderNotificationData = (OrderNotificationData)orderNotification.DataObject;
                    // Order is set to the entity passed in, not to a new OrderData as in the
                    // getter, so the notifications attach to the entity being updated.
                    orderNotificationData.Order = dataObject;
                    dataObject.Notifications.Add(orderNotificationData);
                }
            }

            // Update last change time
            dataObject.LastChangeTime = DateTime.Now;
        }

        #endregion
    }
}
