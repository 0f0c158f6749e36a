using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// Entity class for workflow type category table.
    /// </summary>
    [Serializable]
    public class WorkflowTypeCatData : IDataObject
    {
        /// <summary>
        /// Account workflow type value.
        /// </summary>
        public const string AccountLifecycle = "Account";

        /// <summary>
        /// Order workflow type value.
        /// </summary>
        public const string OrderLifecycle = "Subscription";

        /// <summary>
        /// Signup workflow type value.
        /// </summary>
        public const string SignupLifecycle = "Signup";

        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowTypeCatData() : this(string.Empty) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">Workflow type value.</param>
        public WorkflowTypeCatData(string value)
        {
            // Value has a private setter, so the constructor fixes it. No Equals override exists,
            // so instances compare by reference, not by Id.
            Value = value;
        }

        /// <summary>
        /// Workflow type unique identifier.
        /// </summary>
        public virtual Guid Id { get; private set; }

        /// <summary>
        /// Workflow type value.
        /// </summary>
        public virtual string Value { get; private set; }
    }
}
