// Stand-in for Selmevik.ActionTrail.Base.SelmevikSerializeAttribute (Selmevik.ActionTrail, an outside
// library of the maker). Written from the Sdk's callers: on a class it says that the action trail
// writes the class by its marked members only; on a property it marks that member, optionally
// under another name ([SelmevikSerialize("Number")]).
using System;

namespace Selmevik.ActionTrail.Base
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class SelmevikSerializeAttribute : Attribute
    {
        public SelmevikSerializeAttribute()
        {
        }

        public SelmevikSerializeAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The name the member is written under; null for the member's own name.
        /// </summary>
        public string Name { get; private set; }
    }
}
