using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// A customer's workflow configuration (WorkflowData), as ISelmevikBillingApi's workflow
    /// operations take and return it. Nothing in these libraries reads its members, so it
    /// declares none.
    /// </summary>
    [DataContract]
    public class Workflow
    {
    }
}
