/*
 * Queues a single email or SMS as a PENDING bulk-send job with one recipient status row, sent now
 * or on the next working day. PrepareJob builds the job in memory, and CreateJobWithNotification
 * stores its data object, together with any notifications, in one database transaction.
 */
using System;
using System.Linq;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Scheduler;

namespace Selmevik.Billing.Core.Sdk.Helpers
{
    public class MessagingHelper
    {
        /// <summary>
        /// Selects the entity name written on the status row: Email gives "PlainMail" and SMS gives
        /// "PlainSMS".
        /// </summary>
        public enum MessageType
        {
            Email,
            SMS
        }

        /// <summary>
        /// Schedules the message for now and saves no notifications.
        /// </summary>
        public static void SendMessage(string recipient, string subject, string body, string pdfFilenames,
            string pdfAttachment, Guid accountId, MessageType type)
        {
            SendMessage(recipient, subject, body, pdfFilenames, pdfAttachment, accountId, type, false);
        }

        public static void SendMessage(string recipient, string subject, string body, string pdfFilenames,
            string pdfAttachment, Guid accountId, MessageType type, bool scheduleForNextWorkingDay)
        {
            var job = PrepareJob(recipient, subject, body, pdfFilenames, pdfAttachment, accountId, type, scheduleForNextWorkingDay);

            CreateJobWithNotification(job, null);
        }

        public static void SendMessageWithNotifications(string recipient, string subject, string body, string pdfFilenames,
            string pdfAttachment, Guid accountId, MessageType type, bool scheduleForNextWorkingDay, Notification[] notifications)
        {
            var job = PrepareJob(recipient, subject, body, pdfFilenames, pdfAttachment, accountId, type, scheduleForNextWorkingDay);

            CreateJobWithNotification(job, notifications);
        }

        private static BulkSendJob PrepareJob(string recipient, string subject, string body, string pdfFilenames,
            string pdfAttachment, Guid accountId, MessageType type, bool scheduleForNextWorkingDay)
        {
            string entity;

            switch (type)
            {
                case MessageType.Email:
                    entity = "PlainMail";
                    break;
                case MessageType.SMS:
                    entity = "PlainSMS";
                    break;
                // Only reached for a value outside the two members, such as an integer cast to
                // MessageType.
                default:
                    throw new ApplicationException("Unsupported MessageType used in call to SendMessage");
            }

            // The attachment is kept only when both the file names and the attachment are
            // non-empty; otherwise both fields are stored as empty strings. Example: file names
            // with an empty attachment store neither.
            bool pdfAttached = !string.IsNullOrEmpty(pdfFilenames) && !string.IsNullOrEmpty(pdfAttachment);

            // Used only for the next-working-day calculation, so SchedulerApi.GetNextWorkingDay
            // skips weekends and holidays counted from now.
            var schedule = new ScheduledTask
            {
                SkipHolidays = true,
                SkipWeekend = true
            };

            // The counters describe one selected recipient and nothing sent yet. The status row is
            // linked both ways, through its BulkSendJob and through the job's BulkSendStatuses
            // list.
            var job = new BulkSendJob
            {
                TotalSelected = 1,
                TotalForEmail = 1,
                TotalForPrint = 0,
                PdfFilenames = pdfAttached ? pdfFilenames : string.Empty,
                Status = "PENDING",
                Sent = 0,
                Schedule = scheduleForNextWorkingDay ? SchedulerApi.GetNextWorkingDay(schedule, DateTime.Now) : DateTime.Now,
                InsertTimeStamp = DateTime.Now,
                UpdateTimeStamp = DateTime.Now,
                BulkSendStatuses = new System.Collections.Generic.List<BulkSendStatus>()
            };

            var status = new BulkSendStatus
            {
                Attachment = pdfAttached ? pdfAttachment : string.Empty,
                BulkSendJob = job,
                Entity = entity,
                ExternalId = accountId,
                Status = "PENDING",
                Recipient = recipient,
                Subject = subject,
                Body = body,
                UpdateTimeStamp = DateTime.Now,
                InsertTimeStamp = DateTime.Now

            };

            job.BulkSendStatuses.Add(status);

            return job;
        }

        /// <summary>
        /// Insert and update timestamps on the job's data object and its status rows are reset to
        /// now just before saving, replacing those set in PrepareJob. The job and the notifications
        /// share one transaction, so one commit writes them together; notifications may be null.
        /// </summary>
        private static void CreateJobWithNotification(BulkSendJob job, System.Collections.Generic.IEnumerable<Notification> notifications)
        {
            using (var session = DataLayer.SessionManager.Instance.OpenSession())
            {
                using (var t = session.BeginTransaction())
                {
                    var dataJob = job.DataObject;
                    dataJob.InsertTimeStamp = DateTime.Now;
                    dataJob.UpdateTimeStamp = DateTime.Now;

                    foreach (var status in dataJob.BulkSendStatuses)
                    {
                        status.InsertTimeStamp = DateTime.Now;
                        status.UpdateTimeStamp = DateTime.Now;
                    }

                    session.SaveOrUpdate(dataJob);

                    if (notifications != null)
                    {
                        foreach (var dataNotification in notifications.Select(notification => notification.DataObject))
                        {
                            session.SaveOrUpdate(dataNotification);
                        }
                    }

                    t.Commit();
                }
            }
        }
    }
}
