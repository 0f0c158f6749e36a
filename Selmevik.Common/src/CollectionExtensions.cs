using System.Collections.Generic;

namespace Selmevik.Common
{
    /// <summary>
    /// Being extension methods, these can be called on a null reference; null counts as empty
    /// instead of throwing.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Returns true or false if an ICollection is null or empty.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
        {
            if (collection == null || collection.Count == 0) return true;
            return false;
        }
        
        /// <summary>
        /// Returns true or false if an array is null or empty.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            if (array == null || array.Length == 0) return true;
            return false;
        }        
    }

}
