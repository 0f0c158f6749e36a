/*
 * Names the notification kinds as string constants that other code can refer to instead of
 * repeating literals.
 */
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.Exceptions;

namespace Selmevik.Billing.Core.Sdk.Helpers
{
    public class NotificationHelper : IAdministratorBehavior
    {
        public const string DomainRenewal = "DomainRenewal";
        public const string DomainRenewalSms = "DomainRenewalSms";
        /// <summary>
        /// Some values contain spaces and mixed case, so the constants should be used rather than
        /// retyped, since a near-match string does not equal them.
        /// </summary>
        public const string Reminder1 = "Reminder 1";
        public const string Reminder2 = "Reminder 2";
        public const string Reminder3 = "Reminder 3";
        public const string SMSReminder = "SMS Reminder";
        public const string Terminate = "Termination";
    }
}
