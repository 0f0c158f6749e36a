namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System;
    using System.Configuration;
    using System.ComponentModel;
    #endregion

    /// <summary>
    /// A user that passes every authorization check (AuthorizationHelper.CheckAuthorization).
    /// </summary>
    #region Schema
/*
<explicitlyAllowedUsers>
  <allowedUser name="service-user" />
</explicitlyAllowedUsers>
*/
    #endregion
    public class AllowedUser : ConfigurationElement
    {
        #region Xml Property Names
        internal const string NamePropertyName = "name";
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
        /// Gets or sets the Name, compared with the identity name of the calling principal.
        /// </summary>
        [ConfigurationProperty(NamePropertyName, IsRequired = true, IsKey = true, IsDefaultCollection = false)]
        [Description("The Name.")]
        public String Name
        {
            get
            {
                return (String)base[NamePropertyName];
            }
            set
            {
                base[NamePropertyName] = value;
            }
        }
    }
}
