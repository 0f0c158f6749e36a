using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// Marked Serializable as well as DataContract, so it can also go through binary serialization,
    /// not only WCF.
    /// </summary>
    [DataContract, Serializable]
    public class TasksToRun : IBusinessObject<TasksToRunData>
    {
        /// <summary>
        /// Public property of Id
        /// </summary>
        [DataMember]
        public Guid Id { get; private set; }

        /// <summary>
        /// Public property of AccountId
        /// </summary>
        [DataMember] 
        public Guid AccountId { get; set; }

        /// <summary>
        /// Public property of CustomerId
        /// </summary>
        [DataMember]
        public Guid CustomerId { get; set; }

        /// <summary>
        /// Public property of CustomerFriendlyId
        /// </summary>
        [DataMember]
        public string CustomerFriendlyId { get; set; }

        /// <summary>
        /// Item customer information: Company name of the customer.
        /// </summary>
        [DataMember]
        public string CompanyName { get; set; }

        /// <summary>
        /// Item customer information: FirstName of the customer.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Item customer information: LastName of the customer.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Public property of ItemId
        /// </summary>
        [DataMember]
        public Guid ItemId { get; set; }

        /// <summary>
        /// Public property of ItemFriendlyId
        /// </summary>
        [DataMember]
        public string ItemFriendlyId { get; set; }

        /// <summary>
        /// Public property of ItemType
        /// </summary>
        [DataMember]
        public string ItemType { get; set; }

        /// <summary>
        /// Public property of Status
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        /// <summary>
        /// Public property of TaskType
        /// </summary>
        [DataMember]
        public string TaskType { get; set; }

        /// <summary>
        /// Public property of CreatedTime
        /// </summary>
        [DataMember]
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Public property of StatusLastChangeTime
        /// </summary>
        [DataMember]
        public DateTime StatusLastChangeTime { get; set; }

        /// <summary>
        /// Public property of LastProcessingTime
        /// </summary>
        [DataMember]
        public DateTime LastProcessingTime { get; set; }

        /// <summary>
        /// Dataobject of TasksToRun object
        /// </summary>
        public TasksToRunData DataObject
        {
            // Id, CompanyName, FirstName and LastName are not copied, so the new data object gets
            // its own default Id. The customer name fields are never passed to storage through
            // this mapping.
            get
            {
                TasksToRunData tempDataObject = new TasksToRunData
                {
                    AccountId = this.AccountId,
                    StatusLastChangeTime = this.StatusLastChangeTime,
                    LastProcessingTime = this.LastProcessingTime,
                    CreatedTime = this.CreatedTime,
                    CustomerId = this.CustomerId,
                    CustomerFriendlyId = this.CustomerFriendlyId,
                    Status = this.Status,
                    ItemId = this.ItemId,
                    ItemFriendlyId = this.ItemFriendlyId,
                    ItemType = this.ItemType,
                    TaskType = this.TaskType

                };
                return tempDataObject;
            }
            // Null is ignored. CompanyName, FirstName and LastName are not read from the data
            // object, so after this they keep their earlier values.
            set
            {
                if (value == null)
                    return;

                // Id has a private setter, so this assignment is the only way it changes after
                // construction.
                this.Id = value.Id;
                this.AccountId = value.AccountId;
                this.CustomerId = value.CustomerId;
                this.CustomerFriendlyId = value.CustomerFriendlyId;
                this.StatusLastChangeTime = value.StatusLastChangeTime;
                this.LastProcessingTime = value.LastProcessingTime;
                this.Status = value.Status;
                this.TaskType = value.TaskType;
                this.ItemId = value.ItemId;
                this.ItemFriendlyId = value.ItemFriendlyId;
                this.ItemType = value.ItemType;
                this.CreatedTime = value.CreatedTime;
            }
        }

        /// <summary>
        /// Updates the specified data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void UpdateDataObject(TasksToRunData dataObject)
        {
            // A null target is silently skipped rather than throwing.
            if (dataObject == null) return;
            // Id and CreatedTime are left as stored, so updating an existing task never changes
            // its identity or creation time.
            dataObject.Status = Status;
            dataObject.TaskType = TaskType;
            dataObject.AccountId = AccountId;
            dataObject.CustomerId = CustomerId;
            dataObject.CustomerFriendlyId = CustomerFriendlyId;
            dataObject.ItemId = ItemId;
            dataObject.ItemFriendlyId = ItemFriendlyId;
            dataObject.ItemType = ItemType;
            dataObject.StatusLastChangeTime = StatusLastChangeTime;
            dataObject.LastProcessingTime = LastProcessingTime;
        }
    }
}
