namespace Selmevik.Billing.Core.Sdk.Logging
{
    /// <summary>
    /// Ids of action-trail entries for events; the action-trail logger adds them to its event id
    /// base.
    /// </summary>
    public enum ActionTrailLogEvents
    {
        /// <summary>
        /// A plugin configuration was created, changed or deleted.
        /// </summary>
        ConfigurationChanged = 20
    }
}
