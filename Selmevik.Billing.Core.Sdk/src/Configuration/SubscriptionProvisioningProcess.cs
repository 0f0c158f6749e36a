namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// The provisioning retry schedule that ProvisioningScheduler reads.
    /// </summary>
    #region Schema
/*
<subscribtionProvisioningProcess maxAttempts="5">
  <attempts>
    <attempt attemptCount="1" interval="5" />
    <attempt attemptCount="3" interval="60" />
  </attempts>
</subscribtionProvisioningProcess>
*/
    #endregion
    public class SubscriptionProvisioningProcess : ConfigurationElement
    {
        #region Xml Property Names
        internal const string MaxAttemptsPropertyName = "maxAttempts";
        internal const string AttemptsCollectionPropertyName = "attempts";
        #endregion
        /// <summary>
        /// Gets a value indicating whether the element is read-only.
        /// </summary>
        /// <returns>true if the element is read-only; otherwise, false.</returns>
        public override bool IsReadOnly()
        {
            return false;
        }

        /// <summary>
        /// Gets or sets the number of attempts after which provisioning is cancelled.
        /// </summary>
        [ConfigurationProperty(MaxAttemptsPropertyName, IsRequired = true, IsKey = false, IsDefaultCollection = false)]
        [Description("The MaxAttempts.")]
        public int MaxAttempts
        {
            get
            {
                return (int)base[MaxAttemptsPropertyName];
            }
            set
            {
                base[MaxAttemptsPropertyName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the steps of the retry schedule.
        /// </summary>
        [ConfigurationProperty(AttemptsCollectionPropertyName, IsRequired = false, IsKey = false, IsDefaultCollection = false)]
        [Description("The AttemptsCollection.")]
        public AttemptDescriptions AttemptsCollection
        {
            get
            {
                return (AttemptDescriptions)base[AttemptsCollectionPropertyName];
            }
            set
            {
                base[AttemptsCollectionPropertyName] = value;
            }
        }
    }
}
