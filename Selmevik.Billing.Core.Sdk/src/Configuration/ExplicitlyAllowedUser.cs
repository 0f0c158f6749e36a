/*
 * Reads the explicitlyAllowedUsers element into a list of AllowedUser entries, one for each
 * allowedUser child tag. During parsing the configuration system checks each child tag with
 * IsElementName, builds an empty AllowedUser through CreateNewElement and fills it from the tag's
 * attributes, then files it under the Name that GetElementKey returns. BasicMap is set both in the
 * attribute and through CollectionType, so entries are plain child tags with no add, remove or
 * clear wrappers.
 */
namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    #endregion

    /// <summary>
    /// The explicitly allowed users collection of the authorization element.
    /// </summary>
    #region Schema
/*
<explicitlyAllowedUsers>
  <allowedUser name="service-user" />
</explicitlyAllowedUsers>
*/
    #endregion
    [ConfigurationCollection(typeof(AllowedUser), AddItemName = AllowedUserPropertyName, CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class ExplicitlyAllowedUser : ConfigurationElementCollection
    {
        #region Xml Property Names
        internal const string AllowedUserPropertyName = "allowedUser";
        #endregion

        #region ConfigurationElementCollection Overrides

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                return AllowedUserPropertyName;
            }
        }

        protected override bool IsElementName(string elementName)
        {
            return elementName == AllowedUserPropertyName;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The user name alone is the key, so entries are told apart by their name attribute
            // and by nothing else.
            return ((AllowedUser)element).Name;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new AllowedUser();
        }

        public override bool IsReadOnly()
        {
            return false;
        }
        #endregion
    }
}
