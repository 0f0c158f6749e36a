/*
 * Checks two ways a CurrencyRepository gets its session, each scenario on a fresh thread. With no
 * execution context, the repository reads committed rows, but its deletes and saves are not
 * written. Inside a context that holds a DbManager, repositories share the manager's session and
 * transaction, so an object saved by one is returned by the next, yet reaches the database only on
 * Commit. ReadCommitted opens an independent session after each step to show what the database
 * really holds.
 */
using System;
using System.Threading;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Xunit;
using ExecutionContext = Selmevik.Common.ExecutionContext;

namespace Selmevik.Tests.DataLayer
{
    /// <summary>
    /// Sessions, transactions and repository CRUD, on a thread of its own so that the
    /// (thread-bound) execution context is the test's alone.
    /// </summary>
    public class SessionAndRepositoryTests
    {
        /// <summary>
        /// xunit builds a new instance for every test, so the schema is ensured before each one.
        /// </summary>
        public SessionAndRepositoryTests()
        {
            Database.EnsureSchema();
        }

        /// <summary>
        /// Runs the action on a new thread and waits for it, so the thread-bound context starts out
        /// empty. An exception on that thread is caught and rethrown here as the inner exception,
        /// so the test fails on the runner's thread.
        /// </summary>
        private static void OnOwnThread(Action action)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.Start();
            thread.Join();
            // failure is read only after Join, which guarantees the other thread has finished
            // writing it.
            if (failure != null)
            {
                throw new Exception("Failed on the test thread", failure);
            }
        }

        private static CurrencyData NewCurrency()
        {
            // Code is a fresh 32-character hex Guid, so each currency's code differs from those of
            // earlier tests and runs.
            return new CurrencyData(Guid.NewGuid().ToString("N"), "¤") { Name = "Test", IsActive = true };
        }

        private static CurrencyData ReadCommitted(Guid id)
        {
            // A session of its own, outside any context, reads what the database holds.
            using (var session = SessionManager.Instance.OpenSession())
            {
                return session.Get<CurrencyData>(id);
            }
        }

        [Fact]
        public void WithoutContextTheRepositoryReadsTheDatabaseButItsChangesNeverReachIt()
        {
            OnOwnThread(() =>
            {
                // Precondition of this test: the new thread starts with no context.
                Assert.Null(ExecutionContext.Current);
                var stored = NewCurrency();
                // stored is written and committed through a plain session, so it exists in the
                // database before the repository reads it.
                using (var session = SessionManager.Instance.OpenSession())
                using (var transaction = session.BeginTransaction())
                {
                    session.Save(stored);
                    transaction.Commit();
                }

                var unsaved = NewCurrency();
                using (var repository = new CurrencyRepository())
                {
                    var loaded = repository.GetById(stored.Id);
                    Assert.Equal(stored.Code, loaded.Code);
                    // The Delete and the Save go only to the repository's own session; the second
                    // GetById returns the same instance, so the save is visible inside that
                    // session.
                    repository.Delete(loaded);

                    repository.Save(unsaved);
                    Assert.Same(unsaved, repository.GetById(unsaved.Id));
                }

                // Its own session closed without a transaction: neither change was written.
                Assert.NotNull(ReadCommitted(stored.Id));
                // The unsaved currency was never written.
                Assert.Null(ReadCommitted(unsaved.Id));
            });
        }

        [Fact]
        public void RepositoriesInAContextShareItsDbManagerSessionAndWriteOnCommit()
        {
            OnOwnThread(() =>
            {
                // The context as ExecutionContextHelper.PrepareContext makes it.
                var context = ExecutionContext.CreateExecutionContext();
                // The manager is added to the context before any repository is created; the
                // repositories then use its session.
                context.AddExtension(new DbManager());
                var manager = context.Extension<DbManager>();
                var currency = NewCurrency();
                try
                {
                    bool created;
                    // The first request creates the transaction and sets created to true. The
                    // later request in the second repository gets the same object back with
                    // created false.
                    var transaction = manager.GetTransaction(true, out created);
                    Assert.True(created);
                    using (var repository = new CurrencyRepository())
                    {
                        repository.Save(currency);
                    }

                    using (var repository = new CurrencyRepository())
                    {
                        // Same session: the saved object, though nothing is written yet.
                        Assert.Same(currency, repository.GetById(currency.Id));
                        Assert.Same(transaction, manager.GetTransaction(true, out created));
                        Assert.False(created);
                    }

                    // Nothing is in the database yet: the save sits in the shared session until
                    // Commit.
                    Assert.Null(ReadCommitted(currency.Id));
                    transaction.Commit();
                    var committed = ReadCommitted(currency.Id);
                    Assert.Equal(currency.Code, committed.Code);
                    Assert.True(committed.IsActive);

                    // The session outlives the repositories; delete in a second transaction.
                    transaction = manager.GetTransaction(true);
                    using (var repository = new CurrencyRepository())
                    {
                        repository.Delete(repository.GetById(currency.Id));
                    }

                    // The delete is not written until this transaction commits.
                    Assert.NotNull(ReadCommitted(currency.Id));
                    transaction.Commit();
                    Assert.Null(ReadCommitted(currency.Id));
                }
                finally
                {
                    // Disposed in finally, so the context and its extension are released even when
                    // an assertion fails.
                    context.Dispose();
                }
            });
        }
    }
}
