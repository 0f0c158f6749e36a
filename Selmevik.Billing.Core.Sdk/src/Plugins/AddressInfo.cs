/*
 * Holds a person's or company's postal address for plugins, as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
    [DataContract]
    public class AddressInfo
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// The address is an array of lines, with no limit on their number here.
        /// </summary>
        [DataMember]
        public string[] Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Zip { get; set; }

        [DataMember]
        public string Company { get; set; }
    }
}
