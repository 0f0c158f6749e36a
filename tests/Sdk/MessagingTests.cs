/*
 * Queues messages through MessagingHelper against the test database, then reads the bulk-send rows
 * back by account id. Each message must become a one-recipient bulk-send job. The email with an
 * attachment is scheduled for the next working day; the SMS with no attachment is due at once and
 * has its invoice notification saved. A message of an unknown type is refused and adds no row.
 */
using System;
using System.Linq;
using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Helpers;
using Selmevik.Billing.Core.Sdk.Scheduler;
using Selmevik.Tests.DataLayer;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Single messages queued as one-recipient bulk-send jobs, with the notifications saved
    /// beside them.
    /// </summary>
    public class MessagingTests
    {
        [Fact]
        public void MessageIsQueuedForTheNextWorkingDayWithItsNotification()
        {
            // The schema must exist before the invoice is saved and before the helper writes its
            // rows.
            Database.EnsureSchema();
            // The suffix keeps this run's invoice, recipients and notification type apart from
            // rows left in the shared database.
            string unique = Guid.NewGuid().ToString("N");
            var invoice = new InvoiceData { ReferenceNumber = unique, CustomerId = Guid.NewGuid(), Status = (int)InvoiceStatus.Sent };
            Database.Save(invoice);
            // A fresh account id; the query filters ExternalId on it, so only the messages queued
            // here are found.
            Guid accountId = Guid.NewGuid();
            // An Invoice carrying only the saved Id is enough to tie the notification to that
            // invoice row.
            var reminder = new InvoiceNotification { Type = "Reminder-" + unique, TimeStamp = DateTime.Now, Invoice = new Invoice { Id = invoice.Id } };

            // The two calls differ in attachment content and in the last flag. The assertions
            // below expect the email job on the next working day and the SMS job due no later than
            // now.
            MessagingHelper.SendMessage(unique + "@mail.example", "Invoice", "Please pay", "invoice.pdf", "JVBERi0=", accountId, MessagingHelper.MessageType.Email, true);
            MessagingHelper.SendMessageWithNotifications("+4670" + unique, null, "Please pay", "invoice.pdf", null, accountId, MessagingHelper.MessageType.SMS, false, new Notification[] { reminder });
            // A message type the helper does not know is refused, and nothing is queued.
            Assert.Throws<ApplicationException>(() => MessagingHelper.SendMessage("x" + unique, "s", "b", null, null, accountId, (MessagingHelper.MessageType)5));

            using (var session = SessionManager.Instance.OpenSession())
            {
                var statuses = session.CreateCriteria<BulkSendStatusData>().Add(Restrictions.Eq("ExternalId", accountId)).List<BulkSendStatusData>();
                BulkSendStatusData mail = statuses.Single(s => s.Entity == "PlainMail"), sms = statuses.Single(s => s.Entity == "PlainSMS");
                // Two rows, not three: the refused type-5 message left nothing queued.
                Assert.Equal(2, statuses.Count);
                Assert.Equal(new[] { unique + "@mail.example", "Invoice", "JVBERi0=", "PENDING" }, new[] { mail.Recipient, mail.Subject, mail.Attachment, mail.Status });
                // A single message makes a job of one selected recipient, one for email and none
                // for print; the attachment's file name is kept on the job.
                Assert.Equal(new object[] { 1, 1, 0, "PENDING", "invoice.pdf" }, new object[] { mail.BulkSendJob.TotalSelected, mail.BulkSendJob.TotalForEmail, mail.BulkSendJob.TotalForPrint, mail.BulkSendJob.Status, mail.BulkSendJob.PdfFilenames });
                var workingDay = new ScheduledTask { SkipHolidays = true, SkipWeekend = true };
                // The expected date uses the same scheduler rule, skipping weekends and holidays.
                // Only dates are compared, so the time of day does not matter.
                Assert.Equal(SchedulerApi.GetNextWorkingDay(workingDay, DateTime.Now).Date, mail.BulkSendJob.Schedule.Date);

                // Without the attachment itself the file names are dropped too; sent at once.
                Assert.Equal(new[] { string.Empty, string.Empty }, new[] { sms.Attachment, sms.BulkSendJob.PdfFilenames });
                Assert.True(sms.BulkSendJob.Schedule <= DateTime.Now);
                // The notification handed to SendMessageWithNotifications is saved against the
                // invoice's id.
                Assert.Equal(reminder.Type, session.CreateCriteria<InvoiceNotificationData>().Add(Restrictions.Eq("Invoice.Id", invoice.Id)).List<InvoiceNotificationData>().Single().Type);
            }
        }
    }
}
