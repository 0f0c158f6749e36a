/*
 * Decides whether a subscription is due for another provisioning attempt. The constructor reads a
 * maximum attempt count and a retry table from configuration; the table pairs attempt thresholds
 * with wait intervals and is sorted by AttemptCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.Billing.Core.Sdk.BusinessObjects;


namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class ProvisioningScheduler : IProvisioningScheduler
    {
        int maxAttempts;
        List<AttemptDescription> attemptDescriptions;

        public ProvisioningScheduler()
        {
            maxAttempts = SelmevikBilling.Instance.SubscribtionProvisioningProcess.MaxAttempts;
                        
            this.attemptDescriptions = new List<AttemptDescription>(
                SelmevikBilling.Instance.SubscribtionProvisioningProcess.AttemptsCollection.Cast<AttemptDescription>().OrderBy(attempt => attempt.AttemptCount));
                        
        }

        #region IProvisioningScheduler Members

        public bool ShouldBeProcessed(Subscription subscription, out bool cancelProvisionig)
        {
            cancelProvisionig = false;

            // Reaching the configured maximum tells the caller to cancel provisioning instead of
            // retrying.
            if (subscription.ProvisioningAttempts >= maxAttempts)
            {
                cancelProvisionig = true;
                return false;
            }
                

            var lastAttempt = subscription.LastProvisioningAttemptTime;

            if (lastAttempt == null)
            {
                return true;
            }


            if (attemptDescriptions.Count == 0)
            {                
                return true;
            }                

            int i = 0;

            AttemptDescription description = attemptDescriptions[0];

            // Picks the last entry whose AttemptCount is at most ProvisioningAttempts + 1. With
            // thresholds 1, 3 and 5 and 3 attempts made, the value 4 passes 1 and 3, so the
            // threshold-3 entry is used. Below the first threshold, the first entry stays chosen.
            while (i < attemptDescriptions.Count && subscription.ProvisioningAttempts + 1 >= attemptDescriptions[i].AttemptCount)
            {
                description = attemptDescriptions[i];
                i = i + 1;
            }

            // Interval is counted in minutes from the last attempt and compared against local
            // time.
            if (subscription.LastProvisioningAttemptTime.Value.AddMinutes(description.Interval) <= DateTime.Now)
            {
                return true;
            }

            return false;

        }

        #endregion
    }
}
