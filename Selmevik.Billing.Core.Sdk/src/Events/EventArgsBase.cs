namespace Selmevik.Billing.Core.Sdk.Events
{
    using System;
    
    /// <summary>
    /// Base generic class for event arguments.
    /// </summary>
    public class EventArgsBase : EventArgs
    {        
        /// <summary>
        /// Cancel starts false, so handlers must set it explicitly to cancel.
        /// </summary>
        public EventArgsBase()
            : base()
        {
            this.Cancel = false;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this event should be canceled.
        /// </summary>
        /// <value><c>true</c> if cancel; otherwise, <c>false</c>.</value>
        public bool Cancel { get; set; }
    }
}
