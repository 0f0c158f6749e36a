/*
 * Serializable descriptors identified by Name; PrintEntityDescriptor offers fixed instances for
 * the two printable entity kinds.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DescriptorBase
    {
        [DataMember]
        public string Name { get; set; }
    }

    public class PrintEntityDescriptor : DescriptorBase
    {
        /// <summary>
        /// Each is one shared static instance, so code can compare by reference or by Name.
        /// </summary>
        public static readonly PrintEntityDescriptor Invoice = new PrintEntityDescriptor { Name = "Invoice" };
        public static readonly PrintEntityDescriptor CreditInvoice = new PrintEntityDescriptor { Name = "CreditInvoice" };
    }
}
