/*
 * Holds one extra property name and value attached to a log entry. It has no Equals override, so
 * two instances are equal only when they are the same object.
 */
using System;


namespace Selmevik.Billing.Core.DataLayer.Entities
{
    /// <summary>
    /// LogExtendedData
    /// </summary>
    [Serializable]
    public class LogExtendedData
    {
        public LogExtendedData()
        {
            this.Id = Guid.Empty;
            this.Log = new LogData();
            this.PropertyName = string.Empty;
            this.PropertyValue = string.Empty;
        }

        public virtual Guid Id { get; set; }
        public virtual LogData Log { get; set; }
        public virtual string PropertyName { get; set; }
        public virtual string PropertyValue { get; set; }
    }
}
