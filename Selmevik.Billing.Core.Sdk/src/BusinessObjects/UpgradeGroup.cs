/*
 * Serializable named group of UpgradeGroupMember items.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    #region Data contracts

    [DataContract]
    public class UpgradeGroup
    {
        #region Constructors

        public UpgradeGroup()
        {
            // Items starts empty for objects built in code. DataContractSerializer does not run
            // constructors, so a deserialized group with no items may hold null.
            this.Items = new List<UpgradeGroupMember>();
        }

        #endregion

        #region Properties

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public IList<UpgradeGroupMember> Items { get; set; }

        #endregion
    }

    #endregion
}
