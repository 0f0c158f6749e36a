/*
 * Email client that sends a MailMessage synchronously or asynchronously together with caller user
 * data, and exposes an EmailSent event typed by the delegate declared alongside it.
 */
using System.Net.Mail;

namespace Selmevik.Billing.Core.Sdk.Utils.Email
{
    public delegate void EmailSentEventHandler(object sender, EmailSentEventArgs args);

    public interface IEmailClient
    {
        event EmailSentEventHandler EmailSent;
        void SendMessage(MailMessage message, object userData);
        void SendMessageAsync(MailMessage message, object userData);
    }
}
