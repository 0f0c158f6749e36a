/*
 * Starts a minimal SMTP server on the loopback address and sends mail through the IEmailClient
 * that the Unity container resolves. Each send is checked to be reported through EmailSent with
 * its user data and any error. The server accepts each connection on a thread-pool work item,
 * answers the SMTP verbs with fixed replies and records the message text under a lock. After the
 * two direct sends, a provisioning call sends a third message through the configured server. Only
 * the accepted mail and the provisioning mail are recorded, because the refused recipient ends its
 * transaction before DATA.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.Utils.Email;
using Selmevik.Billing.Core.Sdk.Utils.Provisioning.SelmevikProvisioningModule;
using Unity;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// The e-mail client Unity resolves (DefaultEmailClient) sending to the SMTP server of
    /// defaultEmailClientConfig, here a listener of the test, and the provisioning module mailing
    /// through it.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// A small SMTP server on 127.0.0.1 at the port of defaultEmailClientConfig in
        /// example/App.config: it refuses recipients named "nobody" and keeps the DATA of each mail.
        /// </summary>
        private sealed class SmtpListener : IDisposable
        {
            /// <summary>
            /// The port is fixed and must match the client's configuration, so only one of these
            /// listeners can run at a time.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 2525);

            /// <summary>
            /// This list is filled from pool threads, so every reader and writer locks on the list
            /// itself.
            /// </summary>
            public readonly List<string> Mails = new List<string>();

            public SmtpListener()
            {
                listener.Start();
                // A background thread keeps accepting connections until Stop makes AcceptTcpClient
                // throw. Because it is a background thread, it does not keep the test process
                // alive.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            TcpClient client = listener.AcceptTcpClient();
                            ThreadPool.QueueUserWorkItem(_ => Serve(client));
                        }
                    }
                    catch (SocketException)
                    {
                        // Stopped.
                    }
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Serves one SMTP session. It greets first, because the client waits for a 220 before
            /// it sends anything.
            /// </summary>
            private void Serve(TcpClient client)
            {
                using (client)
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 127.0.0.1 test SMTP");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The verb is the first four characters, upper-cased, and shorter lines
                        // are kept whole. DATA and QUIT get their own handling, and every other
                        // verb, such as EHLO or MAIL, falls through to a 250 reply.
                        string verb = line.Length < 4 ? line : line.Substring(0, 4).ToUpperInvariant();
                        if (verb == "DATA")
                        {
                            writer.WriteLine("354 end with .");
                            var mail = new StringBuilder();
                            // Collects the message lines until the single dot that ends the DATA
                            // section.
                            while ((line = reader.ReadLine()) != null && line != ".")
                            {
                                mail.AppendLine(line);
                            }
                            lock (Mails) Mails.Add(mail.ToString());
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            return;
                        }

                        // Also runs after DATA, giving the 250 that accepts the message. A RCPT
                        // line that names nobody gets 550, which makes the client fail that send.
                        writer.WriteLine(verb == "RCPT" && line.Contains("nobody") ? "550 no such user" : "250 ok");
                    }
                }
            }

            public void Dispose()
            {
                // Stopping the listener ends the accept loop; sessions already in progress finish
                // on their own threads.
                listener.Stop();
            }
        }

        [Fact]
        public void MailIsSentThroughTheConfiguredServerAndReported()
        {
            using (var smtp = new SmtpListener())
            {
                var client = ClassContainer.Instance.UnityContainer.Resolve<IEmailClient>();
                var reports = new List<EmailSentEventArgs>();
                client.EmailSent += (sender, args) => reports.Add(args);

                client.SendMessage(new MailMessage("billing@mail.example", "customer@mail.example", "Invoice 42", "Please pay"), "first");
                // A recipient the server refuses: reported through EmailSent, not thrown.
                client.SendMessage(new MailMessage("billing@mail.example", "nobody@mail.example", "Invoice 43", "Please pay"), "second");

                // Both sends are reported in the order they were made, including the refused one,
                // whose failure arrives as an error and not as a thrown exception.
                Assert.Equal(new object[] { "first", "second" }, reports.Select(r => r.UserData));
                Assert.Null(reports[0].Error);
                Assert.IsAssignableFrom<SmtpException>(reports[1].Error);

                new SelmevikProvisioningModule().DoProvisioning(new Dictionary<string, string> { { "DomainName", "a.example" } });

                lock (smtp.Mails)
                {
                    // Two mails are recorded: the first send and the provisioning notice. The
                    // refused send never reached DATA.
                    Assert.Equal(2, smtp.Mails.Count);
                    Assert.Contains("Subject: Invoice 42", smtp.Mails[0]);
                    Assert.Contains("Subject: Service is provisioned", smtp.Mails[1]);
                    Assert.Contains("Property name: DomainName", smtp.Mails[1]);
                }
            }
        }
    }
}
