using System;

namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// Represents a repostitory which handles specific type of object
    /// </summary>
    /// <typeparam name="T">The type of data object.</typeparam>
    public interface IRepository<T> where T : IDataObject
    {
        /// <summary>
        /// Gets the specified object for the given guid
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>T.</returns>
        T GetById(Guid id);

        /// <summary>
        /// Finds an object or saves one if it does not exsist
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        void Save(T dataObject);

        /// <summary>
        /// Removes an object from the repository.
        /// </summary>
        /// <param name="dataObject">The data object.</param>
        void Delete(T dataObject);
    }
}
