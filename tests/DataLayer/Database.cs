using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Selmevik.Billing.Core.DataLayer;

namespace Selmevik.Tests.DataLayer
{
    /// <summary>
    /// The test database: the schema made from the DataLayer's embedded mappings, once per process.
    /// </summary>
    public static class Database
    {
        private static readonly object sync = new object();
        private static bool created;

        /// <summary>
        /// Drops and creates the schema (tables, and the database objects of the mappings) with a
        /// configuration built as SessionManager builds its own: the host's hibernate-configuration
        /// section plus the mappings of the DataLayer assembly.
        /// </summary>
        public static void EnsureSchema()
        {
            lock (sync)
            {
                if (created)
                {
                    return;
                }

                var config = new Configuration();
                config.AddAssembly("Selmevik.Billing.Core.DataLayer");
                new SchemaExport(config).Create(false, true);
                created = true;
            }
        }
    

        /// <summary>
        /// Saves the rows, in order, in one committed transaction of a session of its own.
        /// </summary>
        public static void Save(params object[] rows)
        {
            using (var session = SessionManager.Instance.OpenSession())
            using (var transaction = session.BeginTransaction())
            {
                foreach (object row in rows)
                {
                    session.Save(row);
                }

                transaction.Commit();
            }
        }
    }
}
