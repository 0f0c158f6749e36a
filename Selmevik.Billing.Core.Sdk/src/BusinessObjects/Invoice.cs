/*
 * Converts an invoice between a serializable data-contract object and the InvoiceData entity, in
 * both directions. Reading DataObject builds a new InvoiceData each time. It copies the scalar
 * fields, turns enums into ints and rebuilds the custom attributes, lines and notifications,
 * pointing each child back at the new parent. Assigning DataObject does the reverse: it converts
 * int codes back to enums, takes the template id and sets PaymentDate from the newest payment.
 * UpdateDataObject writes fields into an existing entity in place, clearing and refilling its
 * child lists so they match this object's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
	/// <summary>
	/// Only the properties marked DataMember are serialized, so DataObject and UpdateDataObject
	/// never travel with the contract.
	/// </summary>
	[DataContract]
	public class Invoice : IBusinessObject<InvoiceData>
	{
		[DataMember]
		public Guid CreatedByAccountId { get; set; }
		[DataMember]
		public Guid AccountId { get; set; }
		/// <summary>
		/// Filled only by the DataObject setter, as Guid.Empty when the entity has no Template.
		/// Neither the getter nor UpdateDataObject writes it back.
		/// </summary>
		[DataMember]
		public Guid TemplateId { get; set; }
		/// <summary>
		/// Copied in from the entity by the setter but never written out by the getter or
		/// UpdateDataObject, so an id changed here does not reach the entity.
		/// </summary>
		[DataMember]
		public Guid Id { get; set; }
		[DataMember]
		public decimal Total { get; set; }
		[DataMember]
		public decimal Subtotal { get; set; }
		[DataMember]
		public string Currency { get; set; }
		[DataMember]
		public string RenderedContent { get; set; }
		[DataMember]
		public string Number { get; set; }
		[DataMember]
		public string Notes { get; set; }
		[DataMember]
		public string Description { get; set; }
		/// <summary>
		/// The entity stores Status, SendStatus and Type as ints, which are cast in each direction.
		/// A C# int-to-enum cast does no range check, so an unknown code becomes an unnamed enum
		/// value rather than an error.
		/// </summary>
		[DataMember]
		public InvoiceStatus Status { get; set; }
		[DataMember]
		public InvoiceSendStatus SendStatus { get; set; }
		[DataMember]
		public InvoiceType Type { get; set; }
		[DataMember]
		public DateTime DueDate { get; set; }
		[DataMember]
		public DateTime InvoiceDate { get; set; }
		/// <summary>
		/// Set only by the DataObject setter when the entity has payments, and never written to the
		/// entity. If a later assignment carries no payments, the earlier value is kept.
		/// </summary>
		[DataMember]
		public DateTime? PaymentDate { get; set; }
		[DataMember]
		public decimal PenaltyRate { get; set; }
		[DataMember]
		public string Tax1Name { get; set; }
		[DataMember]
		public decimal Tax1Total { get; set; }
		[DataMember]
		public string Tax2Name { get; set; }
		[DataMember]
		public decimal Tax2Total { get; set; }
		[DataMember]
		public string ResellerCompanyName { get; set; }
		[DataMember]
		public string ResellerCompanyNumber { get; set; }
		[DataMember]
		public string ResellerFirstName { get; set; }
		[DataMember]
		public string ResellerLastName { get; set; }
		[DataMember]
		public string ResellerAddress { get; set; }
		[DataMember]
		public string ResellerAddress2 { get; set; }
		[DataMember]
		public string ResellerCity { get; set; }
		[DataMember]
		public string ResellerZip { get; set; }
		[DataMember]
		public string ResellerCountry { get; set; }
		[DataMember]
		public Guid CustomerId { get; set; }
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
		public string CustomerLegalNumber { get; set; }
		[DataMember]
		public string ReferenceNumber { get; set; }
		/// <summary>
		/// All three child lists start empty in the constructor. Callers may still set them to
		/// null, and every mapping path treats null as empty.
		/// </summary>
		[DataMember]
		public List<InvoiceCustomAttribute> CustomAttributes { get; set; }
		[DataMember]
		public List<InvoiceLine> InvoiceLines { get; set; }
		[DataMember]
		public IList<InvoiceNotification> Notifications { get; set; }

		/// <summary>
		/// Starts the lists empty so callers can add children at once without a null check.
		/// </summary>
		public Invoice()
		{
			this.InvoiceLines = new List<InvoiceLine>();
			this.CustomAttributes = new List<InvoiceCustomAttribute>();
            this.Notifications = new List<InvoiceNotification>();
		}

		/// <summary>
		/// The getter returns a fresh InvoiceData on every read, with CreatedTime and
		/// LastChangeTime both stamped with the current local time. Two reads therefore give two
		/// separate entities with possibly different timestamps, and changing one does not affect
		/// this object.
		/// </summary>
		public InvoiceData DataObject
		{
			get
			{
				var invoice = new InvoiceData()
				{
					CreatedTime = DateTime.Now,
					Description = this.Description,
                    LastChangeTime = DateTime.Now,
					Notes = this.Notes,
                    Number = this.Number,
                    RenderedContent = this.RenderedContent,
                    CreatedByAccount = this.CreatedByAccountId,
                    Account = this.AccountId,
                    Total = this.Total,
                    Subtotal = this.Subtotal,
                    Currency = this.Currency,
                    Status = (int)this.Status,
                    SendStatus = (int)this.SendStatus,
                    Type = (int)this.Type,
                    DueDate = this.DueDate,
                    InvoiceDate = this.InvoiceDate,
                    PenaltyRate = this.PenaltyRate,
                    Tax1Name = this.Tax1Name,
                    Tax1Total = this.Tax1Total,
                    Tax2Name = this.Tax2Name,
                    Tax2Total = this.Tax2Total,
                    ResellerCompanyName = this.ResellerCompanyName,
                    ResellerCompanyNumber = this.ResellerCompanyNumber,
                    ResellerFirstName = this.ResellerFirstName,
                    ResellerLastName = this.ResellerLastName,
                    ResellerAddress = this.ResellerAddress,
                    ResellerAddress2 = this.ResellerAddress2,
                    ResellerCity = this.ResellerCity,
                    ResellerZip = this.ResellerZip,
                    ResellerCountry = this.ResellerCountry,
                    CustomerId = this.CustomerId,
                    CustomerName = this.CustomerName,
                    CustomerCompanyName = this.CustomerCompanyName,
                    CustomerCompanyNumber = this.CustomerCompanyNumber,
                    CustomerFirstName = this.CustomerFirstName,
                    CustomerLastName = this.CustomerLastName,
                    CustomerAddress = this.CustomerAddress,
                    CustomerAddress2 = this.CustomerAddress2,
                    CustomerCity = this.CustomerCity,
                    CustomerZip = this.CustomerZip,
                    CustomerCountry = this.CustomerCountry,
                    CustomerEmail = this.CustomerEmail,
                    CustomerLegalNumber = this.CustomerLegalNumber,
                    ReferenceNumber = this.ReferenceNumber 
				};

				// Each attribute is built with a reference to the new parent so that the child
				// points back at its invoice.
				invoice.CustomAttributes = new List<InvoiceCustomAttributeData>();

				if (CustomAttributes != null)
				{
					foreach (InvoiceCustomAttribute ica in CustomAttributes)
					{
						invoice.CustomAttributes.Add(new InvoiceCustomAttributeData(ica.ItemNo, ica.Name, ica.Value, invoice));
					}
				}

				invoice.InvoiceLines = new List<InvoiceLineData>();

				if (this.InvoiceLines != null)
				{
					// The lines are ordered by ItemNo before conversion, so the entity's order
					// does not depend on this list's order. For example, items 3, 1, 2 come out as
					// 1, 2, 3. OrderBy is stable, so lines with equal ItemNo keep their relative
					// order.
					foreach (InvoiceLine invoiceLine in this.InvoiceLines.OrderBy(x => x.ItemNo))
					{
						// Each line produces its own data object, which is then linked to the new
						// parent instead of any earlier invoice.
						InvoiceLineData ildata = invoiceLine.DataObject;
						ildata.Invoice = invoice;

						invoice.InvoiceLines.Add(ildata);
					}
				}

				invoice.Notifications = new List<InvoiceNotificationData>();

				if (this.Notifications != null)
				{
					foreach (InvoiceNotification il in this.Notifications)
					{
                        // DataObject is cast to InvoiceNotificationData, so a notification whose
                        // DataObject returns another type throws InvalidCastException here.
                        InvoiceNotificationData ildata = (InvoiceNotificationData)il.DataObject;
						ildata.Invoice = invoice;

						invoice.Notifications.Add(ildata);
					}
				}
				return invoice;
			}
			set
			{
				// A null assignment is ignored and leaves every field as it was.
				if (value == null)
				{
					return;
				}

				Id = value.Id;
                // A missing Template maps to Guid.Empty rather than throwing.
                TemplateId = value.Template != null ? value.Template.Id : Guid.Empty;
                CreatedByAccountId = value.CreatedByAccount;
                AccountId = value.Account;
                Total = value.Total;
                Subtotal = value.Subtotal;
                Currency = value.Currency;
                RenderedContent = value.RenderedContent;
                Number = value.Number;
                Notes = value.Notes;
                Description = value.Description;
                Status = (InvoiceStatus)value.Status;
                SendStatus = (InvoiceSendStatus)value.SendStatus;
                Type = (InvoiceType)value.Type;
                DueDate = value.DueDate;
                InvoiceDate = value.InvoiceDate;
                PenaltyRate = value.PenaltyRate;
                Tax1Name = value.Tax1Name;
                Tax1Total = value.Tax1Total;
                Tax2Name = value.Tax2Name;
                Tax2Total = value.Tax2Total;
                ResellerCompanyName = value.ResellerCompanyName;
                ResellerCompanyNumber = value.ResellerCompanyNumber;
                ResellerFirstName = value.ResellerFirstName;
                ResellerLastName = value.ResellerLastName;
                ResellerAddress = value.ResellerAddress;
                ResellerAddress2 = value.ResellerAddress2;
                ResellerCity = value.ResellerCity;
                ResellerZip = value.ResellerZip;
                ResellerCountry = value.ResellerCountry;
                CustomerId = value.CustomerId;
                CustomerName = value.CustomerName;
                CustomerCompanyName = value.CustomerCompanyName;
                CustomerCompanyNumber = value.CustomerCompanyNumber;
                CustomerFirstName = value.CustomerFirstName;
                CustomerLastName = value.CustomerLastName;
                CustomerAddress = value.CustomerAddress;
                CustomerAddress2 = value.CustomerAddress2;
                CustomerCity = value.CustomerCity;
                CustomerZip = value.CustomerZip;
                CustomerCountry = value.CustomerCountry;
                CustomerEmail = value.CustomerEmail;
                CustomerLegalNumber = value.CustomerLegalNumber;
                ReferenceNumber = value.ReferenceNumber;

                // Each child list is replaced with a new list, not merged, so children from an
                // earlier state are dropped.
                CustomAttributes = new List<InvoiceCustomAttribute>();

                if (value.CustomAttributes != null)
                {
                    foreach (var ica in value.CustomAttributes)
                    {
                        CustomAttributes.Add(new InvoiceCustomAttribute(ica.ItemNo, ica.Name, ica.Value));
                    }
                }

                InvoiceLines = new List<InvoiceLine>();

                if (value.InvoiceLines != null)
                {
                    foreach (var il in value.InvoiceLines)
                    {
                        // Each child fills itself through its own DataObject setter.
                        InvoiceLines.Add(new InvoiceLine() { DataObject = il });
                    }
                }

                Notifications = new List<InvoiceNotification>();

                if (value.Notifications != null)
                {
                    foreach (var il in value.Notifications)
                    {
                        Notifications.Add(new InvoiceNotification() { DataObject = il });
                    }
                }

                // Both null and empty payment lists skip this block, leaving PaymentDate
                // unchanged.
                if (value.Payments != null && value.Payments.Count > 0)
                {
                    // The newest payment is found as the first one whose CreatedTime equals the
                    // maximum CreatedTime. The inner Max is evaluated for each payment tested.
                    // With payments at 10:00, 12:00 and 12:00, the maximum is 12:00, the first
                    // 12:00 entry is picked, and PaymentDate becomes 12:00.
                    var payment = value.Payments.First(x => x.CreatedTime == value.Payments.Max(y => y.CreatedTime));
                    PaymentDate = payment.CreatedTime;
                }
			}
		}

        /// <summary>
        /// Copies this object's state into an existing entity instead of creating one, leaving the
        /// entity's Id, CreatedTime and Template untouched. A null dataObject throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public void UpdateDataObject(InvoiceData dataObject)
        {
            dataObject.Description = Description;
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.Notes = Notes;
            dataObject.Number = Number;
            dataObject.RenderedContent = RenderedContent;
            dataObject.Total = Total;
            dataObject.Subtotal = Subtotal;
            dataObject.Currency = Currency;
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.Account = AccountId;
            dataObject.CreatedByAccount = CreatedByAccountId;
          
            dataObject.Status = (int)Status;
            dataObject.SendStatus = (int)SendStatus;
            dataObject.Type = (int)Type;
            dataObject.DueDate = DueDate;
            dataObject.InvoiceDate = InvoiceDate;
            dataObject.PenaltyRate = PenaltyRate;
            dataObject.Tax1Name = Tax1Name;
            dataObject.Tax1Total = Tax1Total;
            dataObject.Tax2Name = Tax2Name;
            dataObject.Tax2Total = Tax2Total;
            dataObject.ResellerCompanyName = ResellerCompanyName;
            dataObject.ResellerCompanyNumber = ResellerCompanyNumber;
            dataObject.ResellerFirstName = ResellerFirstName;
            dataObject.ResellerLastName = ResellerLastName;
            dataObject.ResellerAddress = ResellerAddress;
            dataObject.ResellerAddress2 = ResellerAddress2;
            dataObject.ResellerCity = ResellerCity;
            dataObject.ResellerZip = ResellerZip;
            dataObject.ResellerCountry = ResellerCountry;
            dataObject.CustomerId = CustomerId;
            dataObject.CustomerName = CustomerName;
            dataObject.CustomerCompanyName = CustomerCompanyName;
            dataObject.CustomerCompanyNumber = CustomerCompanyNumber;
            dataObject.CustomerFirstName = CustomerFirstName;
            dataObject.CustomerLastName = CustomerLastName;
            dataObject.CustomerAddress = CustomerAddress;
            dataObject.CustomerAddress2 = CustomerAddress2;
            dataObject.CustomerCity = CustomerCity;
            dataObject.CustomerZip = CustomerZip;
            dataObject.CustomerCountry = CustomerCountry;
            dataObject.CustomerEmail = CustomerEmail;
            dataObject.CustomerLegalNumber = CustomerLegalNumber;
            dataObject.ReferenceNumber = ReferenceNumber;

            // An existing collection is cleared and reused rather than replaced, so the entity
            // keeps the same list instance. Its previous children are removed and rebuilt from
            // this object's lists.
            if (dataObject.CustomAttributes == null)
            {
                dataObject.CustomAttributes = new List<InvoiceCustomAttributeData>();
            }
            else
            {
                dataObject.CustomAttributes.Clear();
            }

            if (CustomAttributes != null)
            {
                foreach (InvoiceCustomAttribute ica in CustomAttributes)
                {
                    dataObject.CustomAttributes.Add(new InvoiceCustomAttributeData(ica.ItemNo, ica.Name, ica.Value, dataObject));
                }
            }

            // Lines get the same clear-and-refill treatment as custom attributes.
            if (dataObject.InvoiceLines == null)
            {
                dataObject.InvoiceLines = new List<InvoiceLineData>();
            }
            else
            {
                dataObject.InvoiceLines.Clear();
            }

            if (InvoiceLines != null)
            {
                // Unlike the DataObject getter, this loop keeps the list's own order and does not
                // sort by ItemNo.
                foreach (InvoiceLine il in InvoiceLines)
                {
                    InvoiceLineData ildata = il.DataObject;
                    ildata.Invoice = dataObject;

                    dataObject.InvoiceLines.Add(ildata);
                }
            }

            // Notifications are rebuilt the same way, so the entity ends up with exactly this
            // object's notifications.
            if (dataObject.Notifications == null)
            {
                dataObject.Notifications = new List<InvoiceNotificationData>();
            }
            else
            {
                dataObject.Notifications.Clear();
            }

            if (Notifications != null)
            {
                foreach (InvoiceNotification il in Notifications)
                {
                    // The same cast as in the getter applies, and each notification is relinked to
                    // the entity being updated.
                    InvoiceNotificationData ildata = (InvoiceNotificationData)il.DataObject;
                    ildata.Invoice = dataObject;

                    dataObject.Notifications.Add(ildata);
                }
            }
        }
	}
}
