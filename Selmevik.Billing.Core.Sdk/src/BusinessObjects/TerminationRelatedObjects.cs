using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Class that implements interface IBusinessObject and wraps InvoiceLineItemUsageData object
    /// </summary>
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class InvoiceLineItemUsage : IBusinessObject<Selmevik.Billing.Core.DataLayer.Entities.InvoiceLineItemUsageData>
    {
        /// <summary>
        /// Unique identifier.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Invoice line id to which counter usage applies.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Guid InvoiceLineId
        {
            get;
            set;
        }

        /// <summary>
        /// Corresponding OrderServiceCounter id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CounterId
        {
            get;
            set;
        }

        /// <summary>
        /// Name of corresponding OrderServiceCounter
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CounterName
        {
            get;
            set;
        }

        /// <summary>
        /// BillingMinimum value from corresponding OrderServiceCounter
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal CounterUnitValue
        {
            get;
            set;
        }

        /// <summary>
        /// Unit value from counter
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string CounterUnitName
        {
            get;
            set;
        }

        /// <summary>
        /// Name of the range
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string RangeName
        {
            get;
            set;
        }

        /// <summary>
        /// Price of the range for the OrderServiceCounter unit
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal RangePrice
        {
            get;
            set;
        }

        /// <summary>
        /// Corresponding OrderServiceCounter value
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal CounterValue
        {
            get;
            set;
        }

        /// <summary>
        /// Price of the OrderServiceCounter usage
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public decimal Price
        {
            get;
            set;
        }


        /// <summary>
        /// DataObject for the data access layer.
        /// </summary>
        public Selmevik.Billing.Core.DataLayer.Entities.InvoiceLineItemUsageData DataObject
        {
            get
            {
                // The getter builds a new data object on each read and leaves Id and InvoiceLineId
                // unset, so changes made to the returned object are not kept here.
                return new Selmevik.Billing.Core.DataLayer.Entities.InvoiceLineItemUsageData()
                {
                    CounterId = this.CounterId,
                    CounterName = this.CounterName,
                    CounterUnitValue = this.CounterUnitValue,
                    CounterUnitName = this.CounterUnitName,
                    RangeName = this.RangeName,
                    RangePrice = this.RangePrice,
                    CounterValue = this.CounterValue,
                    Price = this.Price,
                };
            }
            set
            {
                // Assigning null is ignored, and the current values stay as they were.
                if (value == null)
                {
                    return;
                }

                // InvoiceLineId is never copied from the data object, so after this assignment it
                // keeps whatever value it had before.
                Id = value.Id;
                CounterId = value.CounterId;
                CounterName = value.CounterName;
                CounterUnitValue = value.CounterUnitValue;
                CounterUnitName = value.CounterUnitName;
                RangeName = value.RangeName;
                RangePrice = value.RangePrice;
                CounterValue = value.CounterValue;
                Price = value.Price;
            }
        }

        /// <summary>
        /// Updates data object based on field in this entity.
        /// Note that this method does not change any data object's references to other objects.
        /// </summary>
        /// <param name="dataObject">DataLayer.Entities.InvoiceLineItemUsageData</param>
        public void UpdateDataObject(Selmevik.Billing.Core.DataLayer.Entities.InvoiceLineItemUsageData dataObject)
        {
            // Id and InvoiceLineId are not written back, so the data object keeps its own identity
            // and line reference.
            dataObject.CounterId = this.CounterId;
            dataObject.CounterName = this.CounterName;
            dataObject.CounterUnitValue = this.CounterUnitValue;
            dataObject.CounterUnitName = this.CounterUnitName;
            dataObject.RangeName = this.RangeName;
            dataObject.RangePrice = this.RangePrice;
            dataObject.CounterValue = this.CounterValue;
            dataObject.Price = this.Price;
        }

    }

    /// <summary>
    /// Contains termination/cancellation related financial obligation
    /// </summary>
    public class FinancialObligation
    {
        /// <summary>
        /// Invoice generated by Add cost ton fee
        /// </summary>
        public Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice TerminationInvoice
        {
            get;
            set;
        }

        /// <summary>
        /// Invoices to be credited for service termination/cancellation
        /// </summary>
        public System.Collections.Generic.List<Selmevik.Billing.Core.Sdk.BusinessObjects.Invoice> InvoicesToCredit
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Result of the Remove service change of package action
    /// </summary>
    public class ChangeOfPackageResult
    {
        /// <summary>
        /// Is it possible to execute the action
        /// </summary>
        public bool IsPossible
        {
            // When this is false, ChildNames, DeleteGlobal and NumberOfGroups describe why the
            // action is blocked.
            get;
            set;    
        }

        /// <summary>
        /// If it is not possible to execute the action because of the
        /// deleted name and its childs this property will contain list
        /// of the child names that need to be deleted too.
        /// </summary>
        public string[] ChildNames
        {
            get;
            set;
        }

        /// <summary>
        /// If it is not possible to execute the action because of the 
        /// deleted external group first child, this will indicate is the action
        /// possible when it is global delete.
        /// </summary>
        public bool DeleteGlobal
        {
            get;
            set;
        }

        /// <summary>
        /// If service group is being removed, this is group number.
        /// </summary>
        public int NumberOfGroups
        {
            get;
            set;
        }
    }
}
