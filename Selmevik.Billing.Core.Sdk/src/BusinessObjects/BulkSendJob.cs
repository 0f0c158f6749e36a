/*
 * Maps a bulk send job and its child send statuses between the serializable business object and
 * the data-layer entity, in both directions. The DataObject getter builds a new entity graph. The
 * setter rebuilds this object from an entity. UpdateDataObject writes the current values into an
 * entity that already exists. In every direction the child list is rebuilt rather than merged, and
 * each child entity is pointed back at its parent job entity.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class BulkSendJob : IBusinessObject<BulkSendJobData>
    {
        /// <summary>
        /// DataContractSerializer does not run constructors, so a deserialized instance can still
        /// carry a null list; the null checks in the mapping code handle that case.
        /// </summary>
        public BulkSendJob()
        {
            BulkSendStatuses = new List<BulkSendStatus>();
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Int32 TotalSelected { get; set; }

        [DataMember]
        public Int32 TotalForEmail { get; set; }

        [DataMember]
        public Int32 TotalForPrint { get; set; }

        [DataMember]
        public Int32 Sent { get; set; }

        [DataMember]
        public String Status { get; set; }

        [DataMember]
        public DateTime Schedule { get; set; }

        [DataMember]
        public DateTime InsertTimeStamp { get; set; }

        [DataMember]
        public DateTime UpdateTimeStamp { get; set; }

        [DataMember]
        public String PdfFilenames { get; set; }

        [DataMember]
        public IList<BulkSendStatus> BulkSendStatuses { get; set; }

        public BulkSendJobData DataObject
        {
            get
            {

                BulkSendJobData toReturn = new BulkSendJobData
                     {
                         TotalSelected = this.TotalSelected,
                         TotalForEmail = this.TotalForEmail,
                         TotalForPrint = this.TotalForPrint,
                         Sent = this.Sent,
                         Status = this.Status,
                         Schedule = this.Schedule,
                         InsertTimeStamp = this.InsertTimeStamp,
                         UpdateTimeStamp = this.UpdateTimeStamp,
                         PdfFilenames = this.PdfFilenames
                         
                     };

                toReturn.BulkSendStatuses = new List<BulkSendStatusData>();
                BulkSendStatusData tempBulkSendStatusData;
                if (this.BulkSendStatuses != null)
                    foreach (BulkSendStatus bulkSendStatus in this.BulkSendStatuses)
                    {
                        tempBulkSendStatusData = bulkSendStatus.DataObject;
                        // Each child entity gets a back-reference to the new parent, so
                        // toReturn.BulkSendStatuses[i].BulkSendJob is toReturn itself.
                        tempBulkSendStatusData.BulkSendJob = toReturn;
                        toReturn.BulkSendStatuses.Add(tempBulkSendStatusData);
                    }

                return toReturn; 
            }
            set
            {
                // A null entity leaves every current value untouched instead of clearing it.
                if (value == null)
                    return;
                this.Id = value.Id;
                this.TotalSelected = value.TotalSelected;
                this.TotalForEmail = value.TotalForEmail;
                this.TotalForPrint = value.TotalForPrint;
                this.Sent = value.Sent;
                this.Status = value.Status;
                this.Schedule = value.Schedule;
                this.InsertTimeStamp = value.InsertTimeStamp;
                this.UpdateTimeStamp = value.UpdateTimeStamp;
                this.PdfFilenames = value.PdfFilenames;


                // The old list is replaced, not merged, so statuses missing from the entity
                // disappear; a null entity list ends as an empty list.
                this.BulkSendStatuses = new List<BulkSendStatus>();
                if (value.BulkSendStatuses != null)
                    foreach (BulkSendStatusData bulkSendStatusData in value.BulkSendStatuses)
                    {
                        this.BulkSendStatuses.Add(new BulkSendStatus { DataObject = bulkSendStatusData });
                    }

            }
        }

        /// <summary>
        /// dataObject must not be null: there is no guard, so a null argument throws
        /// NullReferenceException at the first assignment.
        /// </summary>
        public void UpdateDataObject(BulkSendJobData dataObject)
        {
            dataObject.TotalSelected = this.TotalSelected;
            dataObject.TotalForEmail = this.TotalForEmail;
            dataObject.TotalForPrint = this.TotalForPrint;
            dataObject.Sent = this.Sent;
            dataObject.Status = this.Status;
            dataObject.Schedule = this.Schedule;
            dataObject.InsertTimeStamp = this.InsertTimeStamp;
            dataObject.UpdateTimeStamp = this.UpdateTimeStamp;
            dataObject.PdfFilenames = this.PdfFilenames;

            // The entity keeps its own collection instance, but every old child is removed first;
            // for example, three old statuses and two current ones leave exactly two.
            if (dataObject.BulkSendStatuses == null)
                dataObject.BulkSendStatuses = new List<BulkSendStatusData>();
            else
                dataObject.BulkSendStatuses.Clear();

            BulkSendStatusData tempBulkSendStatusData;

            // A null BulkSendStatuses is allowed here, as in the getter.
            if (this.BulkSendStatuses != null)
                foreach (BulkSendStatus bulkSendStatus in this.BulkSendStatuses)
                {
                    // Each child is written into a new entity rather than an existing child
                    // entity, then linked to this parent entity.
                    tempBulkSendStatusData = new BulkSendStatusData();
                    bulkSendStatus.UpdateDataObject(tempBulkSendStatusData);
                    tempBulkSendStatusData.BulkSendJob = dataObject;
                    dataObject.BulkSendStatuses.Add(tempBulkSendStatusData);
                }
        }
    }
}
