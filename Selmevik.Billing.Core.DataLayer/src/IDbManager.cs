using System;
using NHibernate;

namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// interface that provides simple database access and transaction management
    /// </summary>
    public interface IDbManager : IDisposable
    {
        /// <summary>
        /// Creates a new transaction.
        /// </summary>
        /// <returns></returns>
        ITransaction CreateTransaction();

        /// <summary>
        /// Gets the current transaction or creates one if it does not already exists
        /// </summary>
        /// <returns></returns>
        ITransaction GetCurrentTransaction();

        /// <summary>
        /// Gets the transaction.
        /// </summary>
        /// <param name="createIfNotExists">if set to <c>true</c> [create if not exists].</param>
        /// <returns></returns>
        ITransaction GetTransaction(bool createIfNotExists);

        /// <summary>
        /// Gets the transaction.
        /// </summary>
        /// <param name="createIfNotExists">if set to <c>true</c> [create if not exists].</param>
        /// <param name="newTransactionCreated">if set to <c>true</c> [new transaction created].</param>
        /// <returns></returns>
        ITransaction GetTransaction(bool createIfNotExists, out bool newTransactionCreated);
    }
}
