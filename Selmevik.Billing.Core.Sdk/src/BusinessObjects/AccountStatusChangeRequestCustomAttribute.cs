/*
 * Mirrors an AccountStatusChangeRequestCustomAttributeData entity as a DataContract-serializable
 * object. Id, ItemNo, Name and Value are copied in both directions.
 */
using System;
using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class AccountStatusChangeRequestCustomAttribute : IBusinessObject<AccountStatusChangeRequestCustomAttributeData>
    {
        [DataMember]
        public System.Guid Id { get; set; }

        [DataMember]
        public int ItemNo { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }


        /// <summary>
        /// Each get builds a new data object, so changes made to the returned instance never reach
        /// this object. Use UpdateDataObject to write into an existing entity instead.
        /// </summary>
        public AccountStatusChangeRequestCustomAttributeData DataObject
        {
            get
            {
                return new AccountStatusChangeRequestCustomAttributeData
                {
                    Id = Id,
                    ItemNo = ItemNo,
                    Name = Name,
                    Value = Value
                };
            }
            set
            {
                // Assigning null is ignored and leaves the current field values unchanged.
                if (value == null)
                    return;

                Id = value.Id;
                ItemNo = value.ItemNo;
                Name = value.Name;
                Value = value.Value;
            }
        }

        public void UpdateDataObject(AccountStatusChangeRequestCustomAttributeData dataObject)
        {
            // A null target is ignored. Otherwise all four fields on the given entity are
            // overwritten in place.
            if (dataObject == null)
                return;

            dataObject.Id = Id;
            dataObject.ItemNo = ItemNo;
            dataObject.Name = Name;
            dataObject.Value = Value;
            return;
        }
    }
}
