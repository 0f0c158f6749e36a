using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;

namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// Class that provides basic CRUD operations for database entities
    /// </summary>
    /// <typeparam name="T">Entity type on which CRUD operations will be executed</typeparam>
    public abstract class DataRepository<T> : IDisposable, IRepository<T> where T : IDataObject
    {
        /// <summary>
        /// Shared with the execution context's DbManager when one exists. Otherwise it belongs to
        /// this repository's own DbManager.
        /// </summary>
        internal ISession Session;

        private DbManager dbManager;

        /// <summary>
        /// Default constructor that obtains a database session, either from the current execution context or from a new DbManager.
        /// </summary>
        public DataRepository()
        {
            // With no current execution context, the repository opens its own session and owns it.
            // With a context, it reuses the context's session and leaves that session's lifetime
            // to the context.
            if (Selmevik.Common.ExecutionContext.Current == null)
            {
                this.dbManager = new DbManager();
                this.Session = this.dbManager.session;
            } else {
                // dbManager stays null on this path, so Dispose never closes the shared session.
                this.Session = Selmevik.Common.ExecutionContext.Current.Extension<DbManager>().session;
            }
        }

        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets entity by its primary Id.
        /// </summary>
        /// <param name="id">Entity's identificator.</param>
        /// <returns>Instance of entity with given Id.</returns>
        public virtual T GetById(Guid id) {
            return Session.Get<T>(id);
        }

        /// <summary>
        /// Saves new database entity if such entity doesn't exist in database.
        /// If such entity already exists in database updates it with entity given as
        /// parameter.
        /// </summary>
        /// <param name="dataObject">Database entity that should be saved into database.</param>
        public virtual void Save(T dataObject) {
            Session.SaveOrUpdate(dataObject);
        }

        /// <summary>
        /// Deletes entity specified as parameter from database.
        /// </summary>
        /// <param name="dataObject">Database entity that should be deleted.</param>
        public virtual void Delete(T dataObject) {
            Session.Delete(dataObject);
        }

        public IFilter EnableFilter(string filterName)
        {
            return Session.EnableFilter(filterName);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only a DbManager owned by this repository is disposed. Setting the field to null
            // makes a second Dispose a no-op.
            if(disposing && this.dbManager != null) {
              this.dbManager.Dispose();
              this.dbManager = null;
            }
        }

        /// <summary>
        /// The finalizer passes false, so it never touches the DbManager, which may already have
        /// been finalized.
        /// </summary>
        ~DataRepository()
        {
            Dispose(false);
        }
    }
}
