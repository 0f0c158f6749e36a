/*
 * Implements the provisioning interface by mailing the received properties instead of provisioning
 * anything. DoProvisioning builds the body from every key and value, resolves the email client
 * from the shared Unity container, and sends the message. Any exception goes to the "SDK Policy"
 * exception policy, which decides whether it propagates.
 */
namespace Selmevik.Billing.Core.Sdk.Utils.Provisioning.SelmevikProvisioningModule
{
    using System;
    using System.Collections.Generic;
    using System.Net.Mail;
    using System.Text;

    using Selmevik.Billing.Core.Sdk.Utils.Email;

    using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
    using Unity;

    /// <summary>
    /// dummy provisioning module that only sends mail with an overview of properties it received.
    /// </summary>
    public class SelmevikProvisioningModule : IProvisioningModule
    {
        #region Implementation of IProvisioningModule

        /// <summary>
        /// Fake provisioning - sends email with the properties it has been given
        /// </summary>
        /// <param name="properties">Dictionary of properties</param>
        public void DoProvisioning(Dictionary<string, string> properties)
        {
            try
            {
                StringBuilder messageBody = new StringBuilder();
                // Each property is written as a name line and a value line, followed by a
                // separator line of equals signs.
                foreach (string key in properties.Keys)
                {
                    messageBody.Append("Property name: ");
                    messageBody.Append(key);
                    messageBody.Append("\r\nProperty value: ");
                    messageBody.Append(properties[key]);
                    messageBody.Append("\r\n=====================");
                }

                // The mail client comes from the container at call time, so a different
                // IEmailClient can be registered without changing this class.
                var client = ClassContainer.Instance.UnityContainer.Resolve<IEmailClient>();
                // Sender and recipient are the same fixed address, and the subject is fixed
                // whatever properties arrive.
                MailMessage message = new MailMessage("provisioning@mail.example", "provisioning@mail.example", "Service is provisioned", messageBody.ToString());
                message.IsBodyHtml = true;
                // The second argument is passed as null; its meaning belongs to the email client
                // implementation.
                client.SendMessage(message, null);
            }
            catch (Exception ex)
            {
                // The exception is rethrown only when the policy reports that it should be;
                // otherwise the failure is handled there and DoProvisioning returns normally.
                if (ExceptionPolicy.HandleException(ex, "SDK Policy"))
                {
                    throw;
                }
            }
        }

        #endregion
    }
}
