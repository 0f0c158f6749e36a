/*
 * An empty class that implements IAdministratorBehavior and has only a parameterless constructor.
 */
using Selmevik.Billing.Core.Sdk.Authorization;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class WorkflowHelper : IAdministratorBehavior
    {
        public WorkflowHelper()
        {
                        
        }
        
    }
}
