using NHibernate.Type;

namespace Selmevik.Billing.Core.DataLayer.Helpers
{
    /// <summary>
    /// Generic mapper for enum types
    /// </summary>
    /// <typeparam name="TEnum">The type of the enum.</typeparam>
    public class GenericEnumMapper<TEnum> : EnumStringType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericEnumMapper&lt;TEnum&gt;"/> class.
        /// </summary>
        public GenericEnumMapper()
            : base(typeof(TEnum))
        {
        }
    }
}
