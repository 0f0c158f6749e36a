/*
 * Pairs a domain name with a flag that says whether it exists.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.ServiceModel;

    public class DomainStatus
    {
        public string DomainName { get; set; }   
        public bool Exists { get; set; }
    }
}
