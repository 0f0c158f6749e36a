/*
 * Stores a named text template with content, tag and description, tied by Guid to a language and
 * an account, plus creation and change times and a line count. All constructors chain into the
 * eight-argument one. The six-argument form and the parameterless NHibernate one stamp both times
 * with DateTime.Now, and the parameterless one also uses empty strings and Guid.Empty.
 */
using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
    [Serializable]
    public class TemplateData : IDataObject
    {
        public TemplateData() : this(string.Empty, string.Empty, string.Empty, string.Empty,
            DateTime.Now, DateTime.Now, Guid.Empty, Guid.Empty)
        {
            // NHibernate constructor
        }

        public TemplateData(string name, string content, string tag, string description,
            DateTime createdtime, DateTime lastchangetime, Guid language, Guid account)
        {
            Name = name;
            Content = content;
            Tag = tag;
            Description = description;
            CreatedTime = createdtime;
            LastChangeTime = lastchangetime;
            Language = language;
            Account = account;
        }

        public TemplateData(string name, string content, string tag, string description, Guid language, Guid account)
            : this(name, content, tag, description, DateTime.Now, DateTime.Now, language, account)
        {
            // Constructor
        }

        public virtual Guid Id { get; set; }

        public virtual string Name { get; set; }

        public virtual string Content { get; set; }

        public virtual string Tag { get; set; }

        public virtual string Description { get; set; }

        public virtual DateTime CreatedTime { get; set; }

        public virtual DateTime LastChangeTime { get; set; }

        public virtual Guid Language { get; set; }

        public virtual Guid Account { get; set; }

        /// <summary>
        /// No constructor sets this, so it starts at 0.
        /// </summary>
        public virtual int NumberOfLines { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null || obj.GetType() != GetType())
                return false;

            var other = (TemplateData)obj;
            return other != null && Id == other.Id;
        }

        public override int GetHashCode()
        {
            var hash = 57;
            hash = (27 * hash) * Id.GetHashCode();

            return hash;
        }
    }
}
