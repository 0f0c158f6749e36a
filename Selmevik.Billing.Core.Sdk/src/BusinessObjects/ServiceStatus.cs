/*
 * Data contract reporting a service's state. Quota, over-limit and provisioned values are all held
 * as strings, and extra values go in AdditionalInfo.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class ServiceStatus
    {
        /// <summary>
        /// AdditionalInfo starts as an empty dictionary so entries can be added right away.
        /// </summary>
        public ServiceStatus()
        {
            AdditionalInfo = new Dictionary<string, object>();
            
        }
        [DataMember]
        public string ServiceType { get; set; }

        [DataMember]
        public string OverLimit { get; set; }

        [DataMember]
        public string Provisioned { get; set; }

        [DataMember]
        public string HardQuota { get; set; }

        [DataMember]
        public string SoftQuota { get; set; }

        [DataMember]
        public Dictionary<string, object> AdditionalInfo { get; set; }
    } 
}
