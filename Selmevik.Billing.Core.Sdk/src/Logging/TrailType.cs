namespace Selmevik.Billing.Core.Sdk.ActionTrail
{
    /// <summary>
    /// Ids of action-trail entries by the kind of trail; the action-trail logger adds them to its
    /// event id base. Also reached as LoggingHelper.TrailTypes.
    /// </summary>
    public class TrailType
    {
        /// <summary>
        /// Trace and debug entries (the id the callers also write as 1).
        /// </summary>
        public const int Trace = 1;

        /// <summary>
        /// Entries of the ERP side (orders).
        /// </summary>
        public const int ERP = 2;
    }
}
