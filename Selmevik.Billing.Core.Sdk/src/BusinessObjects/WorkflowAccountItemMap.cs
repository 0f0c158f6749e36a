using System.Runtime.Serialization;
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    /// <summary>
    /// The workflow mapped to an account (and item), over WorkflowAccountItemMapData.
    /// </summary>
    [DataContract]
    public class WorkflowAccountItemMap
    {
        /// <summary>
        /// The map's entity as WorkflowEngine.GetWorkflowMapByAccount read it.
        /// </summary>
        public WorkflowAccountItemMapData DataObject { get; set; }
    }
}
