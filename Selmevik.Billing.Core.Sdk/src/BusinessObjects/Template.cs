namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using Selmevik.Billing.Core.DataLayer.Entities;
    using System.Runtime.Serialization;
    using System;

    /// <summary>
    /// Template - this class is a business objects which can hold template.
    /// </summary>
    [DataContract]
    public class Template : IBusinessObject<TemplateData>
    {
        /// <summary>
        /// Gets or sets the guid.
        /// </summary>
        /// <value>
        /// The guid.
        /// </value>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the content.
        /// </summary>
        /// <value>
        /// The content.
        /// </value>
        [DataMember]
        public string Content { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        [DataMember]
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the language id.
        /// </summary>
        /// <value>
        /// The language id.
        /// </value>
        [DataMember]
        public Guid LanguageId { get; set; }

        /// <summary>
        /// Gets or sets the account id.
        /// </summary>
        /// <value>
        /// The account id.
        /// </value>
        [DataMember]
        public Guid AccountId { get; set; }

        /// <summary>
        /// Gets or sets the number of lines.
        /// </summary>
        /// <value>
        /// The number of lines.
        /// </value>
        [DataMember]
        public int NumberOfLines { get; set; } 

        /// <summary>
        /// Gets or sets the data object.
        /// </summary>
        /// <value>
        /// The data object.
        /// </value>
        public TemplateData DataObject
        {
            // Id is not copied, so the data object from this getter looks new to the repository;
            // use UpdateDataObject for existing rows.
            get
            {
                return new TemplateData
                    {
                        Content = Content
                        , Description = Description
                        , Name = Name
                        , Tag = Tag
                        , Language = LanguageId
                        , Account = AccountId
                        , NumberOfLines = NumberOfLines
                    };
            }

            set
            {
                // A null value leaves every property as it was.
                if (value == null)
                {
                    return;
                }

                Id = value.Id;
                Content = value.Content;
                Description = value.Description;
                Name = value.Name;
                Tag = value.Tag;
                LanguageId = value.Language;
                AccountId = value.Account;
                NumberOfLines = value.NumberOfLines;
            }
        }

        /// <summary>
        /// Updates the data object.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        public void UpdateDataObject(TemplateData dataObject)
        {
            dataObject.Content = Content;
            dataObject.Description = Description;
            dataObject.Name = Name;
            dataObject.Tag = Tag;
            // LastChangeTime is stamped with local time on every update, even when no field
            // changed.
            dataObject.LastChangeTime = DateTime.Now;
            dataObject.Account = AccountId;
            dataObject.Language = LanguageId;
            dataObject.NumberOfLines = NumberOfLines;
        }
    }
}
