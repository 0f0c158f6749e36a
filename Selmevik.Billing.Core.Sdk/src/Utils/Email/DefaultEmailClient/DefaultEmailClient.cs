/*
 * Sends mail over SMTP, taking the host, port, SSL setting and credentials from the
 * DefaultEmailClientConfig singleton and building a new SmtpClient for every message. Both the
 * blocking and the asynchronous path report the outcome through the EmailSent event, along with
 * any error and the caller's userData.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace Selmevik.Billing.Core.Sdk.Utils.Email.DefaultEmailClient
{
    class DefaultEmailClient : IEmailClient
    {
        public event EmailSentEventHandler EmailSent;

        public void SendMessage(MailMessage message, object userData)
        {
            SendMessage(message, userData, false);
        }

        public void SendMessageAsync(MailMessage message, object userData)
        {
            SendMessage(message, userData, true);
        }

        private void SendMessage(MailMessage message, object userData, bool async)
        {
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtpClient.Host = DefaultEmailClientConfig.Instance.Host;
            smtpClient.Port = DefaultEmailClientConfig.Instance.Port;
            smtpClient.EnableSsl = DefaultEmailClientConfig.Instance.Ssl;

            // Credentials are attached only when a username or password is set; both values must
            // be non-null, because Length is read.
            if (DefaultEmailClientConfig.Instance.Username.Length > 0 || DefaultEmailClientConfig.Instance.Password.Length > 0)
            {
                NetworkCredential networkCredential = new NetworkCredential();
                networkCredential.UserName = DefaultEmailClientConfig.Instance.Username;
                networkCredential.Password = DefaultEmailClientConfig.Instance.Password;
                networkCredential.Domain = DefaultEmailClientConfig.Instance.Domain;

                smtpClient.Credentials = networkCredential;
            }

            if (async)
            {
                // The handler is added to this call's own client, so it fires once, for this
                // message only.
                smtpClient.SendCompleted += new SendCompletedEventHandler(this.SendCompleted);
                smtpClient.SendAsync(message, userData);
            }
            else
            {
                Exception sendException = null;
                try
                {
                    // Send errors are caught and passed through EmailSent instead of being thrown,
                    // so a caller learns of a failure only by subscribing.
                    smtpClient.Send(message);
                }
                catch (Exception e)
                {
                    sendException = e;
                }
                finally
                {
                    // Raised in finally so subscribers hear of success, with a null Error, as well
                    // as failure.
                    if (this.EmailSent != null)
                    {
                        this.EmailSent(this, new EmailSentEventArgs { Error = sendException, UserData = userData });
                    }
                }
            }
        }

        private void SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (this.EmailSent != null)
            {
                // e.UserState carries back the userData given to SendAsync.
                this.EmailSent(this, new EmailSentEventArgs { Error = e.Error, UserData = e.UserState });
            }
        }
    }
}
