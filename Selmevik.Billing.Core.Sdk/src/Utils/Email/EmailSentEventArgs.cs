using System;

namespace Selmevik.Billing.Core.Sdk.Utils.Email
{
    /// <summary>
    /// The outcome of one send: Error is null on success; UserData is the value given to
    /// SendMessage or SendMessageAsync.
    /// </summary>
    public class EmailSentEventArgs : EventArgs
    {
        public Exception Error { get; set; }

        public object UserData { get; set; }
    }
}
