/*
 * Reads the attempts element of the provisioning schedule into a list of AttemptDescription
 * entries, one for each attempt child tag. While parsing, the configuration system checks each
 * child tag with IsElementName, builds an empty entry through CreateNewElement and fills it from
 * the tag's attributes, then files the entry under the key that GetElementKey returns. BasicMap
 * means the entries are plain child tags with no add, remove or clear wrappers.
 */
namespace Selmevik.Billing.Core.Sdk.Configuration
{
    #region Using
    using System.Configuration;
    #endregion

    /// <summary>
    /// The AttemptDescriptions collection.
    /// </summary>
    #region Schema
/*
<attempts>
  <attempt attemptCount="1" interval="5" />
</attempts>
*/
    #endregion
    [ConfigurationCollection(typeof(AttemptDescription), AddItemName = AttemptDescriptionPropertyName, CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class AttemptDescriptions : ConfigurationElementCollection
    {
        #region Xml Property Names
        internal const string AttemptDescriptionPropertyName = "attempt";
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
                return AttemptDescriptionPropertyName;
            }
        }

        protected override bool IsElementName(string elementName)
        {
            return elementName == AttemptDescriptionPropertyName;
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key is the attempt number as an int, so attemptCount="1" and attemptCount="3"
            // are told apart only by that number.
            return ((AttemptDescription)element).AttemptCount;
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new AttemptDescription();
        }

        public override bool IsReadOnly()
        {
            return false;
        }
        #endregion
    }
}
