namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// One step of the provisioning retry schedule: from attempt number AttemptCount on, the next
    /// attempt waits Interval minutes after the last one.
    /// </summary>
    #region Schema
/*
<attempt attemptCount="3" interval="60" />
*/
    #endregion
    public class AttemptDescription : ConfigurationElement
    {
        #region Xml Property Names
        internal const string AttemptCountPropertyName = "attemptCount";
        internal const string IntervalPropertyName = "interval";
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
        /// Gets or sets the attempt number from which this step applies.
        /// </summary>
        [ConfigurationProperty(AttemptCountPropertyName, IsRequired = true, IsKey = true, IsDefaultCollection = false)]
        [Description("The AttemptCount.")]
        public int AttemptCount
        {
            get
            {
                return (int)base[AttemptCountPropertyName];
            }
            set
            {
                base[AttemptCountPropertyName] = value;
            }
        }

        /// <summary>
        /// Gets or sets the wait in minutes.
        /// </summary>
        [ConfigurationProperty(IntervalPropertyName, IsRequired = true, IsKey = false, IsDefaultCollection = false)]
        [Description("The Interval in minutes.")]
        public int Interval
        {
            get
            {
                return (int)base[IntervalPropertyName];
            }
            set
            {
                base[IntervalPropertyName] = value;
            }
        }
    }
}
