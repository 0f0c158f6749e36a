/*
 * Links a workflow, an item and an account with a properties string, which starts empty rather
 * than null. With no Equals override, instances are equal only by reference.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// WorkflowAccountItemMapData
    /// </summary>
    [Serializable]
    public class WorkflowAccountItemMapData : IDataObject
    {
        public WorkflowAccountItemMapData()
        {
            this.Properties = string.Empty;
        }

        public virtual Guid Id { get; set; }
        public virtual WorkflowData Workflow { get; set; }
        public virtual ItemData Item { get; set; }
        public virtual Guid Account { get; set; }
        public virtual string Properties { get; set; }
    }
}
