/*
 * Base class giving each object a registry of extensions keyed by the type argument T used at the
 * call, not by the runtime type of the object; ExecutionContext uses it for per-request helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selmevik.Common
{
    public abstract class ExtensionSupport
    {
        Dictionary<Type, Object> dict = new Dictionary<Type, Object>();

        /// <summary>
        /// Returns default(T), null for a class type, when nothing was added under T.
        /// </summary>
        public virtual T Extension<T>()
        {
            if (dict.ContainsKey(typeof(T)))
            {
                return (T)dict[typeof(T)];
            }
            return default(T);
        }

        /// <summary>
        /// Replaces any entry for T; an object added with AddExtension&lt;object&gt;(m) is found
        /// only by Extension&lt;object&gt;().
        /// </summary>
        public virtual T AddExtension<T>(T extension)
        {
            dict[typeof(T)] = extension;
            return extension;
        }

        public virtual T AddExtensionIfNotExist<T>(T extension)
        {
            if (dict.ContainsKey(typeof(T)))
            {
                return (T)dict[typeof(T)];
            }
            dict[typeof(T)] = extension;
            return extension;
        }

        public virtual bool IsExtendedBy(Type type)
        {
            return dict.ContainsKey(type);
        }

        public virtual Object[] GetAllExtensions()
        {
            return dict.Values.ToArray();
        }
    }
}
