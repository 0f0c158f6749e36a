/*
 * Activity that exposes a settable Guid identifying the entity it works on.
 */
using System;

namespace Selmevik.Billing.Core.Sdk.WorkflowBase.ActionsBase
{
    public interface IActivityBase
    {
        Guid EntityId { get; set; }
    }
}
