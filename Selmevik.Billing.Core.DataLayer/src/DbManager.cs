using NHibernate;

namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// Sealed class that encapsulates database operations for data layer business logic classes.
    /// </summary>
    public sealed class DbManager : IDbManager
    {
        /// <summary>
        /// Set once by CleanUp, so repeated Dispose calls and the later finalizer do nothing
        /// further.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Data layer session obtained
        /// in constructor of DBManager class.
        /// </summary>
        internal ISession session;

        /// <summary>
        /// Default constructor that calls OpenSession of SessionManager class to obtain new session to database.
        /// </summary>
        public DbManager() 
        {
            // Each DbManager opens its own session and owns it until Dispose.
            session = SessionManager.Instance.OpenSession(); 
        }


        /// <summary>
        /// Switches to new transaction.
        /// </summary>
        /// <returns>Transaction object provided by specific NHibernate API.</returns>
        public ITransaction CreateTransaction()
        {
            return session.BeginTransaction();
        }

        /// <summary>
        /// Finds the transaction for the current transaction context.
        /// </summary>
        /// <returns>Current transaction object.</returns>
        public ITransaction GetCurrentTransaction()
        {
            return session.Transaction;
        }

        /// <summary>
        /// Gets current transaction.
        /// If there is no an active traansaction, new one is created based on specified parameter.
        /// </summary>
        /// <param name="createIfNotExists">Creates new transaction if True is specified.</param>
        /// <returns>Current or new transaction.</returns>
        public ITransaction GetTransaction(bool createIfNotExists)
        {
            if (!session.Transaction.IsActive)
            {
                // When no transaction is active and createIfNotExists is false, the inactive
                // transaction is returned as it is.
                return createIfNotExists ? session.BeginTransaction() : session.Transaction;
            }
            return session.Transaction;
        }


        /// <summary>
        /// Gets current transaction.
        /// If there is no an active traansaction, new one is created based on specified parameter.
        /// </summary>
        /// <param name="createIfNotExists">Creates new transaction if True is specified.</param>
        /// <param name="newTransactionCreated">True if new transaction is created, false otherwise.</param>
        /// <returns>Current or new transaction.</returns>
        public ITransaction GetTransaction(bool createIfNotExists, out bool newTransactionCreated)
        {
            ITransaction transaction;
            // newTransactionCreated is true only when this call began the transaction. That tells
            // the caller whether the commit or rollback is its own to do.
            if (!session.Transaction.IsActive && createIfNotExists)
            {
                transaction = session.BeginTransaction();
                newTransactionCreated = true;
            }
            else
            {
                transaction = session.Transaction;
                newTransactionCreated = false;
            }
            return transaction;
        }

        /// <summary>
        /// Disposes session
        /// </summary>
        public void Dispose()
        {
            CleanUp(true);
            System.GC.SuppressFinalize(this);
        }

        ~DbManager()
        {
            CleanUp(false);
        }

        private void CleanUp(bool disposing)
        {
            if (!disposed)
            {
                // The session is closed only on an explicit Dispose. The finalizer path just marks
                // the manager disposed and does not touch managed objects.
                if (disposing)
                {
                    session.Close();
                    session.Dispose();
                    // After disposal every method that uses the session fails, so the manager must
                    // not be used again.
                    session = null;
                }
                disposed = true;
            }
        }
    }
}
