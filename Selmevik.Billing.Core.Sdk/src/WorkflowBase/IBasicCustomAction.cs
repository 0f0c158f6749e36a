/*
 * WCF service contract with a single operation that returns WorkflowProperties.
 */
using System.ServiceModel;

namespace Selmevik.Billing.Core.Sdk.WorkflowBase
{
    [ServiceContract]
    public interface IBasicCustomAction
    {
        [OperationContract]
        WorkflowProperties GetWorkflowProperties();
    }
}
