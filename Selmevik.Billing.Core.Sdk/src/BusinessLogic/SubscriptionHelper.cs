/*
 * Reads, builds and saves billing subscriptions for the SDK. The query methods open an NHibernate
 * session, enable the language-bound ItemFilter, build criteria over SubscriptionData, and wrap
 * each row as a Subscription whose DataObject is that row. The renewal-notification queries then
 * ask the account API for customer names and the provisioning plugin for local domain statuses,
 * and they drop domain subscriptions that have no usable status. The Prepare methods derive new
 * Subscription objects for a renewal or an upgrade from an existing subscription and its items,
 * with dates from CalculateNextRenewalDate. UpdateSubscription writes a Subscription back inside
 * an execution context and a database transaction. Each method that catches exceptions hands them
 * to the "SDK Policy" handler and rethrows only when that handler asks for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.ServiceProxies;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using NHibernate;
using NHibernate.Criterion;
using Order = NHibernate.Criterion.Order;
using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.Templating;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.Billing.Core.Sdk.Helpers;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.Logging;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Every method here is static and none shares state with another, so callers use them without
    /// an instance; each call opens its own session, repository, proxy or execution context and
    /// releases it before returning.
    /// </summary>
    public class SubscriptionHelper 
        : IAdministratorBehavior
    {
        #region public methods

        /// <summary>
        /// Gives ExpirationDate and NextRenewalDate the same value, so the renewal queries below,
        /// which filter on NextRenewalDate, see the new date as the next renewal point.
        /// </summary>
        public static void UpdateSubscriptionExpirationDate(Guid subscriptionId, DateTime expirationDate)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    // When no row has this id, Get returns null and the next line throws a
                    // NullReferenceException, which goes to the policy handler in the catch.
                    SubscriptionData subscriptionData = session.Get<SubscriptionData>(subscriptionId);
                    subscriptionData.ExpirationDate = expirationDate;
                    subscriptionData.NextRenewalDate = expirationDate;

                    session.Update(subscriptionData);
                    // No transaction is committed here, so the Flush is what writes the change to
                    // the database before the using block disposes the session.
                    session.Flush();
                }

            }
            catch (Exception ex)
            {
                // The policy handler decides: true rethrows with the original stack through the
                // bare throw, and false swallows the exception so the method returns as if it had
                // finished.
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Each filter is optional: a null account covers every customer, a null allowedStates adds
        /// no inclusion test and a null notAllowedStates adds no exclusion. Example: account X,
        /// allowedStates {"OK"}, notAllowedStates null gives the non-deleted rows of X whose State
        /// is OK. When the policy swallows an exception, the caller gets null instead of a list.
        /// </summary>
        public static List<Subscription> GetSubscriptions(Account account, String[] allowedStates, String[] notAllowedStates)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Guid defaultLanguageId;

                    // Without an account there is no preferred language, so the language of one
                    // InternationalData row is used. SetMaxResults(1) with no order means
                    // whichever row the database returns first. If the table is empty, the [0]
                    // index throws and the catch handles it.
                    if (account == null)
                    {
                        var dataInternations = session.CreateCriteria<InternationalData>().SetMaxResults(1).List<InternationalData>();
                        defaultLanguageId = dataInternations[0].Language;
                    }
                    else
                    {
                        defaultLanguageId = account.DefaultLanguageId;
                    }

                    // An NHibernate filter acts only on queries the session runs after it is
                    // enabled, so this has to come before the criteria are listed.
                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", defaultLanguageId);                        


                    // Rows flagged Deleted are always left out of this query, whatever the other
                    // arguments.
                    ICriteria criteria = 
                        session.CreateCriteria<SubscriptionData>().Add(Restrictions.Eq("Deleted", false));

                    if(account != null)
                    {
                        criteria.Add(Restrictions.Eq("CustomerId", account.Id));
                    }

                    // The state conditions are joined with AND, so a state named in both lists is
                    // excluded. Example: allowed {"OK","Extend"} and not allowed {"Extend"} keeps
                    // only OK.
                    if (allowedStates != null)
                    {
                        criteria.Add(Restrictions.In("State", allowedStates));
                    }
                    if (notAllowedStates != null)
                    {
                        criteria.Add(Restrictions.Not(Restrictions.In("State", notAllowedStates)));
                    }

                    // Execute the query.
                    return criteria.List<SubscriptionData>().Select(subscriptionData => new Subscription() { DataObject = subscriptionData }).ToList();
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Works like GetSubscriptions but adds a strict StartDate &gt; startDate test. Example:
        /// with startDate 1 Mar 00:00, a subscription starting at exactly 1 Mar 00:00 is left out,
        /// while one starting at 1 Mar 00:01 is returned.
        /// </summary>
        public static List<Subscription> GetSubscriptionsByCustomerAndStartDate(Account customer, DateTime startDate, String[] allowedStates, String[] notAllowedStates)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Guid defaultLanguageId;

                    // Same language fallback as in GetSubscriptions: one InternationalData row
                    // gives the language when no customer is given.
                    if (customer == null)
                    {
                        var dataInternations = session.CreateCriteria<InternationalData>().SetMaxResults(1).List<InternationalData>();
                        defaultLanguageId = dataInternations[0].Language;
                    }
                    else
                    {
                        defaultLanguageId = customer.DefaultLanguageId;
                        
                    }

                    // Enabled before the criteria are built and run, so the listed rows already
                    // have the language parameter applied.
                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", defaultLanguageId);


                    ICriteria criteria = 
                        session.CreateCriteria<SubscriptionData>().Add(Restrictions.Eq("Deleted", false))
                            .Add(Restrictions.Gt("StartDate", startDate));

                    if (customer != null)
                    {
                        criteria.Add(Restrictions.Eq("CustomerId", customer.Id));
                    }

                    if (allowedStates != null)
                    {
                        criteria.Add(Restrictions.In("State", allowedStates));
                    }
                    if (notAllowedStates != null)
                    {
                        criteria.Add(Restrictions.Not(Restrictions.In("State", notAllowedStates)));
                    }

                    // Execute the query.
                    return criteria.List<SubscriptionData>().Select(subscriptionData => new Subscription() { DataObject = subscriptionData }).ToList();
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Joins each subscription to its Item through the "item" alias and keeps only rows whose
        /// item id is in itemIds. itemIds must not be null, because ToArray is called on it
        /// directly. There is no exclusion list in this method.
        /// </summary>
        public static List<Subscription> GetSubscriptionsForItems(Account account, List<Guid> itemIds, String[] allowedStates)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Guid defaultLanguageId;

                    // Same language fallback as the other list queries when no account is passed.
                    if (account == null)
                    {
                        var dataInternations = session.CreateCriteria<InternationalData>().SetMaxResults(1).List<InternationalData>();
                        defaultLanguageId = dataInternations[0].Language;
                    }
                    else
                    {
                        defaultLanguageId = account.DefaultLanguageId;

                    }

                    // The filter is set before the item join below is run.
                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", defaultLanguageId);


                    // Create the criteria for the query.
                    ICriteria criteria = session.CreateCriteria<SubscriptionData>()
                        .CreateAlias("Item", "item")
                        .Add(Restrictions.In("item.Id", itemIds.ToArray()))
                        .Add(Restrictions.Eq("Deleted", false));

                    if (account != null)
                    {
                        // Unlike the other list queries, this one matches the "Account" property,
                        // not "CustomerId", against account.Id.
                        criteria.Add(Restrictions.Eq("Account", account.Id));
                    }

                    if (allowedStates != null)
                    {
                        criteria.Add(Restrictions.In("State", allowedStates));
                    }

                    // Execute the query.
                    return criteria.List<SubscriptionData>().Select(subscriptionData => new Subscription() { DataObject = subscriptionData }).ToList();
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }
        
        /// <summary>
        /// The caller chooses the filter language. There is no try/catch and no Deleted test, so
        /// exceptions reach the caller directly and a deleted row is still returned. The result is
        /// null when no row has the id.
        /// </summary>
        public static Subscription GetSubscriptionById(Guid subscriptionId, Guid languageId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);                        


                SubscriptionData subscriptionData = session.Get<SubscriptionData>(subscriptionId);

                return subscriptionData == null ? null : new Subscription()
                {
                    DataObject = subscriptionData
                };
            }
        }

        /// <summary>
        /// A null or empty id list returns a new empty list without opening a session. Deleted rows
        /// are not filtered out.
        /// </summary>
        public static List<Subscription> GetSubscriptionsByIds(List<Guid> subscriptionIds, Guid languageId)
        {
            if (subscriptionIds == null || subscriptionIds.Count == 0)
            {
                return new List<Subscription>();
            }

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                // All ids go into one IN restriction, so a single query fetches the whole set. Ids
                // with no row are simply absent, and the order of the result is not tied to the
                // order of subscriptionIds.
                var subscriptionsData = session.CreateCriteria(typeof(SubscriptionData))
                    .Add(Restrictions.In("Id", subscriptionIds)).List<SubscriptionData>();

                return subscriptionsData.Select(subscriptionData => new Subscription() { DataObject = subscriptionData }).ToList(); 
            }
        }

        /// <summary>
        /// The language comes from the current account or the master account, and Guid.Empty is
        /// used when neither is available. As in the other overload, a deleted row is still
        /// returned and a missing one gives null.
        /// </summary>
        public static Subscription GetSubscriptionById(Guid subscriptionId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();

                session.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);                        


                SubscriptionData subscriptionData = session.Get<SubscriptionData>(subscriptionId);

                return subscriptionData == null ? null : new Subscription() {
                    DataObject = subscriptionData
                };
            }
        }

        /// <summary>
        /// Finds recurring, provisioned, non-deleted subscriptions whose NextRenewalDate is at or
        /// before maximumRenewalDate and, when given, at or after minimumRenewalDate. It leaves out
        /// those already notified with this notification type and those already replaced by a
        /// Renewal or Extend subscription. Domain subscriptions then pass through the plugin status
        /// check below.
        /// </summary>
        public static List<Subscription> GetSubscriptionsForRenewalNotification(string notificationType, string[] allowedStates, string[] notAllowedStates, DateTime? minimumRenewalDate, DateTime maximumRenewalDate, string[] itemCategories)
        {
            // The first trail entry is written before the try, so a failure in logging itself does
            // not go through the policy handler.
            LoggingHelper.LogActionTrail(
                1,
                "Debug",
                "GetSubscriptionsForRenewalNotification",
                String.Format("GetSubscriptionsForRenewalNotification start."),
                String.Empty,
                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                new Dictionary<string, object>());
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Account account = AuthorizationHelper.GetAccountOrMasterAccount();

                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);

                    // maximumRenewalDate is inclusive through Le. Example: a maximum of 31 May
                    // 00:00 keeps a row renewing at exactly that moment but not one at 31 May
                    // 09:00.
                    ICriteria criteria =
                        session.CreateCriteria<SubscriptionData>().Add(Restrictions.Eq("Deleted", false))
                            .Add(Restrictions.Le("NextRenewalDate", maximumRenewalDate))
                            .Add(Restrictions.Eq("ProvisioningStatus", "PROVISIONED"))
                            .Add(Restrictions.Eq("Recurring", true));
                            
                    // Without a minimum, any overdue subscription with a NextRenewalDate in the
                    // past also qualifies.
                    if (minimumRenewalDate.HasValue)
                    {
                        criteria.Add(Restrictions.Ge("NextRenewalDate", minimumRenewalDate));
                    }

                    if (allowedStates != null)
                    {
                        criteria.Add(Restrictions.In("State", allowedStates));
                    }
                    if (notAllowedStates != null)
                    {
                        criteria.Add(Restrictions.Not(Restrictions.In("State", notAllowedStates)));
                    }

                    // A null or empty notificationType skips both the type restriction and the
                    // already-notified subquery, so every matching subscription is returned
                    // whatever was sent before.
                    if (!String.IsNullOrEmpty(notificationType))
                    {
                        // Create notificators subquery
                        switch (notificationType)
                        {
                            // Only "DomainRenewal" narrows the subscription Type, to Domain and
                            // DomainTransfer; any other non-empty value adds no Type test but
                            // still gets the subquery below.
                            case "DomainRenewal":
                                criteria.Add(Restrictions.InG("Type", new string[] { "Domain", "DomainTransfer" }));
                                break;
                            default:
                                break;
                        }

                        // Collects the ids of subscriptions that already have a notification
                        // record of this exact type. The PropertyNotIn below then leaves them out,
                        // so each subscription is picked at most once per notification type while
                        // those records exist.
                        DetachedCriteria subquery = DetachedCriteria.For<SubscriptionNotificationData>()
                                    .Add(Restrictions.Eq("Type", notificationType))
                                    .CreateAlias("Subscription", "subscription")
                                    .SetProjection(Projections.Distinct(Projections.Property("subscription.Id")));
                        criteria.Add(Subqueries.PropertyNotIn("Id", subquery));
                    }

                    if (itemCategories != null)
                    {
                        // The "item" alias joins Item so the category can be tested; this is the
                        // only join the main criteria add.
                        criteria.CreateAlias("Item", "item").Add(Restrictions.In("item.Category", itemCategories));
                    }


                    // Leaves out any subscription that a Renewal or Extend subscription points to
                    // as its OldSubscription. Example: B has State "Extend" and OldSubscription =
                    // A, so A is no longer offered for renewal notification.
                    DetachedCriteria subqueryUpgradeDowngradeExtendSubscriptions = DetachedCriteria.For<SubscriptionData>()
                                .Add(Restrictions.In("State", new string[] { "Renewal", "Extend" }))
                                .Add(Restrictions.IsNotNull("OldSubscription"))
                                .SetProjection(Projections.Distinct(Projections.Property("OldSubscription")));
                    criteria.Add(Subqueries.PropertyNotIn("Id", subqueryUpgradeDowngradeExtendSubscriptions));

                    // Execute the query.
                    List<SubscriptionData> subscriptionsData = (List<SubscriptionData>)criteria.List<SubscriptionData>();
                    List<Subscription> subscriptionsResult = new List<Subscription>();
                    // The plugin is resolved by the configured provisioning plugin name; it is
                    // used below to read local domain statuses.
                    IProvisioningPlugin provisioningPlugin = PluginFactory.GetPluginByName<IProvisioningPlugin>(SelmevikBilling.Instance.ProvisioningPluginName, null);

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Got {0} subscriptions from database.", subscriptionsData.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());

                    // Maps each domain subscription to its customer's name, and this map is the
                    // only input the plugin's status action receives.
                    Dictionary<Subscription, string> subscriptionDictionary = new Dictionary<Subscription, string>();
                    // One proxy serves every lookup and is disposed when the loop ends; there is
                    // one account call for each Domain or DomainTransfer subscription.
                    using (AccountApiProxy proxy = new AccountApiProxy())
                    {
                        foreach (SubscriptionData subscriptionData in subscriptionsData)
                        {
                            var subscription = new Subscription() { DataObject = subscriptionData };
                            if (subscriptionData.Type.Equals("Domain") || subscriptionData.Type.Equals("DomainTransfer"))
                            {
                                Account accountCustomer = proxy.GetAccountById(subscription.CustomerId);
                                // A subscription whose customer cannot be found is not added to
                                // the map, so it is not sent to the plugin; below, it is kept only
                                // if the returned map still has a non-zero status for its id.
                                if (accountCustomer != null)
                                {
                                    subscriptionDictionary.Add(subscription, accountCustomer.Name);
                                }
                            }
                        }
                    }

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Getting domain local statuses for {0} subscriptions.", subscriptionDictionary.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());

                    // The plugin's result is cast to a map from subscription id to status code. A
                    // result of another type makes the cast throw, and the catch handles it.
                    Dictionary<Guid, int> domainsRegStatusLocal = (Dictionary<Guid, int>)provisioningPlugin.ExecuteCustomAction("GetDomainsRegStatusLocal", new Dictionary<string, object> {
                        { "Subscriptions", subscriptionDictionary }
                    });

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Filtering out domain subscriptions."),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());

                    // The second pass wraps the rows again and decides which ones to return.
                    // Subscriptions that are not domains are always kept.
                    foreach (SubscriptionData subscriptionData in subscriptionsData)
                    {
                        var subscription = new Subscription() { DataObject = subscriptionData };
                        if (subscriptionData.Type.Equals("Domain") || subscriptionData.Type.Equals("DomainTransfer"))
                        {
                            // A domain subscription is dropped when the status map has no entry
                            // for it or its status is 0. Example: statuses {A:1, B:0} with C
                            // absent keeps A and drops B and C, each with a logged reason.
                            if (!domainsRegStatusLocal.ContainsKey(subscription.Id) || domainsRegStatusLocal[subscription.Id] == 0)
                            {
                                string message = "Subscription excluded: ";
                                if (!domainsRegStatusLocal.ContainsKey(subscription.Id))
                                {
                                    message = message + String.Format("There is no local status for subscription with id {0}.", subscription.Id);
                                }
                                else
                                {
                                    message = message + String.Format("Got local status {0} for subscription with id {1}.", domainsRegStatusLocal[subscription.Id], subscription.Id);
                                }

                                LoggingHelper.LogActionTrail(
                                    1,
                                    "Debug",
                                    "GetSubscriptionsForRenewalNotification",
                                    message,
                                    String.Empty,
                                    System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                    new Dictionary<string, object>());
                                continue;
                            }
                        }

                        subscriptionsResult.Add(subscription);
                    }

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Returning {0} subscriptions.", subscriptionsResult.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());
                    // The result keeps the order of the database rows, minus the domain
                    // subscriptions dropped above.
                    return subscriptionsResult;
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Same selection as the overload above, with three additions: rows are ordered by
        /// NextRenewalDate ascending, subscriptions that already have a matching TasksToRunData
        /// entry are left out, and a positive maxItemsCount caps the number of rows read from the
        /// database.
        /// </summary>
        public static List<Subscription> GetSubscriptionsForRenewalNotification(string notificationType, string[] allowedStates, string[] notAllowedStates, DateTime? minimumRenewalDate, DateTime maximumRenewalDate, string[] itemCategories, string taskItemType, string taskType, int maxItemsCount)
        {
            // This dictionary only carries the arguments into the trail entry; the query itself is
            // built in criteriaClause.
            Dictionary<string, object> criteria = new Dictionary<string, object>()
            {
                {"notificationType", notificationType},
                {"allowedStates", allowedStates},
                {"notAllowedStates", notAllowedStates},
                {"minimumRenewalDate", minimumRenewalDate},
                {"maximumRenewalDate", maximumRenewalDate},
                {"itemCategories", itemCategories},
                {"taskItemType", taskItemType},
                {"taskType", taskType},
                {"maxItemsCount", maxItemsCount}
            };

            LoggingHelper.LogActionTrail(
                1,
                "Debug",
                "GetSubscriptionsForRenewalNotification",
                String.Format("Getting subscriptions for renewal notification."),
                String.Empty,
                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                criteria);
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Account account = AuthorizationHelper.GetAccountOrMasterAccount();

                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);

                    // The ascending order makes the cap below take the earliest renewals first.
                    ICriteria criteriaClause =
                        session.CreateCriteria<SubscriptionData>().Add(Restrictions.Eq("Deleted", false))
                            .Add(Restrictions.Le("NextRenewalDate", maximumRenewalDate))
                            .Add(Restrictions.Eq("ProvisioningStatus", "PROVISIONED"))
                            .Add(Restrictions.Eq("Recurring", true))
                            .AddOrder(Order.Asc("NextRenewalDate"));

                    if (minimumRenewalDate.HasValue)
                    {
                        criteriaClause.Add(Restrictions.Ge("NextRenewalDate", minimumRenewalDate));
                    }

                    if (allowedStates != null)
                    {
                        criteriaClause.Add(Restrictions.In("State", allowedStates));
                    }
                    if (notAllowedStates != null)
                    {
                        criteriaClause.Add(Restrictions.Not(Restrictions.In("State", notAllowedStates)));
                    }

                    // Same notification-type handling as the other overload: a type restriction
                    // only for "DomainRenewal", and an already-notified subquery for any non-empty
                    // type.
                    if (!String.IsNullOrEmpty(notificationType))
                    {
                        // Create notificators subquery
                        switch (notificationType)
                        {
                            case "DomainRenewal":
                                criteriaClause.Add(Restrictions.InG("Type", new string[] { "Domain", "DomainTransfer" }));
                                break;
                            default:
                                break;
                        }

                        // This subquery reads the id through the "Subscription.Id" property path,
                        // with no alias, but it yields the same set of notified subscription ids.
                        DetachedCriteria subquery = DetachedCriteria.For<SubscriptionNotificationData>()
                                    .Add(Restrictions.Eq("Type", notificationType))
                                    .SetProjection(Projections.Distinct(Projections.Property("Subscription.Id")));
                        criteriaClause.Add(Subqueries.PropertyNotIn("Id", subquery));
                    }

                    if (itemCategories != null)
                    {
                        criteriaClause.CreateAlias("Item", "item").Add(Restrictions.In("item.Category", itemCategories));
                    }

                    // Create tasks to run subquery
                    DetachedCriteria subqueryTasksToRun = DetachedCriteria.For<TasksToRunData>()
                                .Add(Restrictions.Eq("ItemType", taskItemType))
                                .Add(Restrictions.Eq("TaskType", taskType))
                                .SetProjection(Projections.Distinct(Projections.Property("ItemId")));
                    // Leaves out subscriptions whose id appears as ItemId in a TasksToRunData
                    // entry with the given item type and task type, so a subscription that already
                    // has such a task is not chosen again.
                    criteriaClause.Add(Subqueries.PropertyNotIn("Id", subqueryTasksToRun));

                    DetachedCriteria subqueryUpgradeDowngradeExtendSubscriptions = DetachedCriteria.For<SubscriptionData>()
                                .Add(Restrictions.In("State", new string[] { "Renewal", "Extend" }))
                                .Add(Restrictions.IsNotNull("OldSubscription"))
                                .SetProjection(Projections.Distinct(Projections.Property("OldSubscription")));
                    criteriaClause.Add(Subqueries.PropertyNotIn("Id", subqueryUpgradeDowngradeExtendSubscriptions));

                    // Set max items to returned
                    if (maxItemsCount > 0)
                    {
                        // The cap applies before the domain status filtering, so fewer than
                        // maxItemsCount subscriptions can come back even when more candidates
                        // exist. Example: cap 50 with 5 domains dropped returns 45. Zero or a
                        // negative value means no cap.
                        criteriaClause.SetMaxResults(maxItemsCount);
                    }

                    // Execute the query.
                    List<SubscriptionData> subscriptionsData = (List<SubscriptionData>)criteriaClause.List<SubscriptionData>();

                    // The database count is logged both in the message and as a SubscriptionsCount
                    // property.
                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Got {0} subscriptions for renewal notification from database.", subscriptionsData.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>{
                                    {"SubscriptionsCount", subscriptionsData.Count}
                                });

                    List<Subscription> subscriptionsResult = new List<Subscription>();
                    IProvisioningPlugin provisioningPlugin = PluginFactory.GetPluginByName<IProvisioningPlugin>(SelmevikBilling.Instance.ProvisioningPluginName, null);

                    // Customer names are collected only for domain subscriptions, exactly as in
                    // the first overload.
                    Dictionary<Subscription, string> subscriptionDictionary = new Dictionary<Subscription, string>();
                    // A single proxy is used for all the account lookups in this loop.
                    using (AccountApiProxy proxy = new AccountApiProxy())
                    {
                        foreach (SubscriptionData subscriptionData in subscriptionsData)
                        {
                            var subscription = new Subscription() { DataObject = subscriptionData };
                            if (subscriptionData.Type.Equals("Domain") || subscriptionData.Type.Equals("DomainTransfer"))
                            {
                                Account accountCustomer = proxy.GetAccountById(subscription.CustomerId);
                                if (accountCustomer != null)
                                {
                                    subscriptionDictionary.Add(subscription, accountCustomer.Name);
                                }
                            }
                        }
                    }

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Getting domain local statuses for {0} subscriptions.", subscriptionDictionary.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());

                    // The result is expected to be a subscription-id to status map; the cast
                    // throws if the plugin returns something else.
                    Dictionary<Guid, int> domainsRegStatusLocal = (Dictionary<Guid, int>)provisioningPlugin.ExecuteCustomAction("GetDomainsRegStatusLocal", new Dictionary<string, object> {
                        { "Subscriptions", subscriptionDictionary }
                    });

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Filtering out domain subscriptions."),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>());

                    // Applies the same keep or drop rule for domain subscriptions as the first
                    // overload, logging each one that is dropped.
                    foreach (SubscriptionData subscriptionData in subscriptionsData)
                    {
                        var subscription = new Subscription() { DataObject = subscriptionData };
                        if (subscriptionData.Type.Equals("Domain") || subscriptionData.Type.Equals("DomainTransfer"))
                        {
                            // A missing key or a status of 0 removes a domain subscription; other
                            // subscription types pass through untouched.
                            if (!domainsRegStatusLocal.ContainsKey(subscription.Id) || domainsRegStatusLocal[subscription.Id] == 0)
                            {
                                string message = "Subscription excluded: ";
                                if (!domainsRegStatusLocal.ContainsKey(subscription.Id))
                                {
                                    message = message + String.Format("There is no local status for subscription with id {0}.", subscription.Id);
                                }
                                else
                                {
                                    message = message + String.Format("Got local status {0} for subscription with id {1}.", domainsRegStatusLocal[subscription.Id], subscription.Id);
                                }

                                LoggingHelper.LogActionTrail(
                                    1,
                                    "Debug",
                                    "GetSubscriptionsForRenewalNotification",
                                    message,
                                    String.Empty,
                                    System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                    new Dictionary<string, object>());
                                continue;
                            }
                        }

                        subscriptionsResult.Add(subscription);
                    }

                    LoggingHelper.LogActionTrail(
                                1,
                                "Debug",
                                "GetSubscriptionsForRenewalNotification",
                                String.Format("Got {0} subscriptions for renewal notification.", subscriptionsResult.Count),
                                String.Empty,
                                System.Threading.Thread.CurrentPrincipal.Identity.Name,
                                new Dictionary<string, object>{
                                    {"SubscriptionsCount", subscriptionsResult.Count}
                                });
                    // The returned list keeps the NextRenewalDate order set on the query.
                    return subscriptionsResult;
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Finds subscriptions in subscriptionState, provisioned, recurring and not deleted, whose
        /// OldSubscription is a subscription of one of renewedItemCategories that is either in
        /// renewedSubscriptionState with ExpirationDate in the inclusive min–max range, or in
        /// extendedSubscriptionState. Those already marked by checkAttributeName for their current
        /// NextRenewalDate are left out.
        /// </summary>
        public static List<Subscription> GetSubscriptionsForRenewalCheck(string subscriptionState, string renewedSubscriptionState, DateTime renewedSubscriptionExpirationDateMin, DateTime renewedSubscriptionExpirationDateMax, string[] renewedItemCategories, string extendedSubscriptionState, string checkAttributeName)
        {
            try
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    Account account = AuthorizationHelper.GetAccountOrMasterAccount();

                    // Same language source as the other criteria queries: the current or master
                    // account, or Guid.Empty.
                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);

                    ICriteria criteria =
                        session.CreateCriteria<SubscriptionData>().Add(Restrictions.Eq("Deleted", false))
                            .Add(Restrictions.Eq("ProvisioningStatus", "PROVISIONED"))
                            .Add(Restrictions.Eq("Recurring", true))
                            .Add(Restrictions.Eq("State", subscriptionState));
                    
                    // Finds subscriptions whose custom attribute named checkAttributeName holds a
                    // value that, cast to DateTime in the query, equals their NextRenewalDate.
                    // Such rows count as already checked for this renewal date and are left out. A
                    // later renewal date no longer matches, so the row qualifies again.
                    DetachedCriteria metacheckSubquery = DetachedCriteria.For<SubscriptionData>()
                        .CreateAlias("CustomAttributes", "customAttributes")
                        .Add(Restrictions.Eq("customAttributes.Name", checkAttributeName))
                        .Add(Restrictions.EqProperty("NextRenewalDate", Projections.Cast(NHibernate.NHibernateUtil.DateTime, Projections.Property("customAttributes.Value"))))
                        .SetProjection(Projections.Distinct(Projections.Property("Id")));
                    criteria.Add(Subqueries.PropertyNotIn("Id", metacheckSubquery));

                    // The Or combines two branches: the renewed state with the expiration date in
                    // range, or the extended state with any date. The category restriction is
                    // added outside the Or, so both branches must match a category in
                    // renewedItemCategories.
                    DetachedCriteria subqueryRenewedExtendedSubscriptions = DetachedCriteria.For<SubscriptionData>()
                        .CreateAlias("Item", "item")
                        .Add(Restrictions.Or(
                            Restrictions.And(
                                Restrictions.Eq("State", renewedSubscriptionState),
                                Restrictions.And(
                                    Restrictions.Ge("ExpirationDate", renewedSubscriptionExpirationDateMin),
                                    Restrictions.Le("ExpirationDate", renewedSubscriptionExpirationDateMax))),
                            Restrictions.Eq("State", extendedSubscriptionState)))
                        .Add(Restrictions.In("item.Category", renewedItemCategories))
                        .SetProjection(Projections.Distinct(Projections.Property("Id")));
                    // PropertyIn keeps only subscriptions whose OldSubscription is one of the ids
                    // collected by the subquery.
                    criteria.Add(Subqueries.PropertyIn("OldSubscription", subqueryRenewedExtendedSubscriptions));

                    // Execute the query.
                    return criteria.List<SubscriptionData>().Select(subscriptionData => new Subscription() { DataObject = subscriptionData }).ToList();
                }

            }
            catch (Exception ex)
            {
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the DomainName attribute values of the customer's OK domain subscriptions. If
        /// the account lookup returns null, GetSubscriptions runs with no customer restriction.
        /// </summary>
        public static List<string> GetUserDomains(Guid customerId)
        {
            Account account;
            using (var client = new AccountApiProxy())
            {
                account = client.GetAccountById(customerId);
            }

            // Only state "OK" is asked for from the database, with no exclusion list.
            List<Subscription> allSubscriptions = GetSubscriptions(account, new string[]{"OK"}, null);

            // A domain subscription without a DomainName attribute adds nothing, and each
            // subscription adds at most one name because dictionary keys are unique.
            List<string> result = allSubscriptions
                .Where(s => s.Type == "Domain" && s.State == "OK")
                .SelectMany(s => s.CustomAttributes, (s, attr) => new { s, attr })
                .Where(a => a.attr.Key == "DomainName")
                .Select(a => a.attr.Value)
                .ToList();

            return result;
        }

        /// <summary>
        /// Returns null, not an empty list, when key or value is null or empty. Otherwise it
        /// returns the customer's non-deleted subscriptions whose attribute key has exactly that
        /// value, compared with case-sensitive string equality.
        /// </summary>
        public static List<Subscription> GetSubscriptionsByCustomAttribute(Guid customerId, string key, string value)
        {
            List<Subscription> subs = null;

            if (String.IsNullOrEmpty(key) || String.IsNullOrEmpty(value))
            {
                return subs;
            }

            Account account;
            using (var client = new AccountApiProxy())
            {
                account = client.GetAccountById(customerId);
            }

            // No state filters are passed, so subscriptions in every state are searched.
            List<Subscription> allSubscriptions = GetSubscriptions(account, null, null);

            // Each subscription appears at most once, since only one attribute per subscription
            // can carry the given key.
            subs = allSubscriptions
                .SelectMany(s => s.CustomAttributes, (s, attr) => new { s, attr })
                .Where(a => a.attr.Key == key && a.attr.Value == value)
                .Select(a => a.s)
                .ToList();

            return subs;
        }

        /// <summary>
        /// Sends an email built from item-specific templates after a provisioning action. It
        /// returns without sending when the item, the account or an email address is missing, or
        /// when either template cannot be found.
        /// </summary>
        public static void SendPostProvisioningMessage(Subscription subscription, string provisioningAction)
        {
            Item item = ItemHelper.GetItem(subscription.ItemId);
            if (item == null)
            {
                return;
            }

            string accountEmail = null;

            Account account;
            using (var client = new AccountApiProxy())
            {
                // The recipient account comes from AccountId; the Customer value given to the
                // templates below comes from CustomerId.
                account = client.GetAccountById(subscription.AccountId);

                if (account != null)
                {
                    // An empty Guid means no shipping address is set, so no lookup is made for it.
                    if (account.ShippingAddressId != default(Guid))
                    {
                        AccountAddress shippingAddress = client.GetAccountAddressById(account.ShippingAddressId);
                        if (shippingAddress != null)
                        {
                            accountEmail = shippingAddress.Email;
                        }
                    }

                    // The main address is tried only when the shipping address gave no email.
                    // Example: a shipping email of "" falls through to the main address.
                    if (String.IsNullOrEmpty(accountEmail))
                    {
                        if (account.MainAddressId != default(Guid))
                        {
                            AccountAddress mainAddress = client.GetAccountAddressById(account.MainAddressId);
                            if (mainAddress != null)
                            {
                                accountEmail = mainAddress.Email;
                            }
                        }
                    }
                }
            }

            if (account == null || String.IsNullOrEmpty(accountEmail))
            {
                return;
            }

            // The configured format receives the article number as {0}, the provisioning action as
            // {1} and the current provisioning status as {2}. A template therefore exists per
            // item, action and status.
            string subjectTemplateName = string.Format(SelmevikBilling.Instance.ItemEmailSubjectTemplateNameFormat, item.ArticleNumber, provisioningAction, subscription.ProvisioningStatus);
            string bodyTemplateName = string.Format(SelmevikBilling.Instance.ItemEmailBodyTemplateNameFormat, item.ArticleNumber, provisioningAction, subscription.ProvisioningStatus);
            
            Template subjectTemplate = TemplatingUtils.GetTemplate(account.Id, account.DefaultLanguageId, subjectTemplateName);
            Template bodyTemplate = TemplatingUtils.GetTemplate(account.Id, account.DefaultLanguageId, bodyTemplateName);

            // Both templates must exist; a missing subject or body template means no message is
            // sent.
            if (subjectTemplate == null || bodyTemplate == null)
            {                
                return;
            }

            // The templates can refer to the Customer and Subscription entries of this dictionary.
            Dictionary<string, object> data = new Dictionary<string, object>() {
                { "Customer", AccountsHelper.GetAccount(subscription.CustomerId) },
                { "Subscription", subscription }
            };

            string subject = TemplatingUtils.FillTemplate(subjectTemplate.Content, data);
            string body = TemplatingUtils.FillTemplate(bodyTemplate.Content, data);

            MessagingHelper.SendMessage(accountEmail, subject, body, null, null, account.Id, MessagingHelper.MessageType.Email);
        }

        /// <summary>
        /// Uses the order configured for the item's provisioning service, or else the "Default"
        /// entry, or else 100. Example: with only "Default" configured at 50, any service gets 50.
        /// </summary>
        public static int GetProvisioningOrder(Item item)
        {
            int result = 100;

            if (SelmevikBilling.Instance.ProvisioningOrders[item.ProvisioningService] != null)
            {
                result = SelmevikBilling.Instance.ProvisioningOrders[item.ProvisioningService].Order;
            }
            else if (SelmevikBilling.Instance.ProvisioningOrders["Default"] != null)
            {
                result = SelmevikBilling.Instance.ProvisioningOrders["Default"].Order;
            }

            return result;
        }

        /// <summary>
        /// Adds renewalPeriod units to startDate. A period of 0 or an empty unit returns startDate
        /// unchanged. "Day" and "Month" are matched exactly, and any other unit counts as years.
        /// </summary>
        public static DateTime CalculateNextRenewalDate(DateTime startDate, int renewalPeriod, string renewalPeriodUnit)
        {
            if (renewalPeriod == 0 || String.IsNullOrEmpty(renewalPeriodUnit))
            {
                return startDate;
            }

            switch (renewalPeriodUnit)
            {
                // Example: 10 Jan with 45 "Day" gives 24 Feb.
                case "Day":
                    return startDate.AddDays(renewalPeriod);
                // AddMonths keeps the day where it can and otherwise uses the last day of the
                // month. Example: 31 Jan with 1 "Month" gives 28 Feb, or 29 Feb in a leap year.
                case "Month":
                    return startDate.AddMonths(renewalPeriod);
                // Any unit other than "Day" or "Month", such as "Year", lands here. Example: 15
                // Mar with 2 gives 15 Mar two years later.
                default:
                    return startDate.AddYears(renewalPeriod);
            }
        }

        /// <summary>
        /// Builds a new, unsaved Subscription for the next period of an existing one. It uses the
        /// item's renewal item when one is set, carries over the customer details, and gives the
        /// new subscription the "Extend" state and the prepared provisioning status. The input
        /// subscription is not changed.
        /// </summary>
        public static Subscription PrepareSubscriptionForRenewal(Subscription subscription)
        {
            Item currentItem = ItemHelper.GetItem(subscription.ItemId);
            // An empty RenewalItemId means the subscription renews onto its own item, which is
            // loaded again by its id.
            Item newItem = (currentItem.RenewalItemId == Guid.Empty) ? ItemHelper.GetItem(currentItem.Id) : ItemHelper.GetItem(currentItem.RenewalItemId);

            // The new period starts at the old NextRenewalDate and ends at the date that the
            // subscription's own CalculateNextRenewalDate gives. The discount carries over only
            // when it is transferable, and otherwise it is 0. The attribute dictionary is copied
            // so later edits do not touch the old subscription. Id and InvoiceId are not set in
            // this initializer.
            Subscription newSubscription = new Subscription()
            {
                AccountId = subscription.AccountId,
                CreatedByAccountId = subscription.CreatedByAccountId,
                FriendlyId = subscription.FriendlyId,
                Description = subscription.Description,
                CustomerId = subscription.CustomerId,
                CompanyName = subscription.CompanyName,
                FirstName = subscription.FirstName,
                LastName = subscription.LastName,
                ItemId = newItem.Id,
                ItemName = newItem.Name,
                Discount = subscription.IsDiscountTransferable ? subscription.Discount : 0,
                Quantity = subscription.Quantity,
                Currency = subscription.Currency,
                SubscriptionPrices = new List<SubscriptionPrice>(),
                NextRenewalDate = subscription.CalculateNextRenewalDate(subscription.NextRenewalDate),
                ExpirationDate = subscription.CalculateNextRenewalDate(subscription.NextRenewalDate),
                RenewalPeriod = subscription.RenewalPeriod,
                RenewalPeriodUnit = subscription.RenewalPeriodUnit,
                StartDate = subscription.NextRenewalDate,
                State = "Extend",
                ProvisioningStatus = Subscription.ProvisioningStatusPrepared,
                Type = subscription.Type,
                Recurring = subscription.Recurring,
                CustomAttributes = new Dictionary<string, string>(subscription.CustomAttributes),
                Deleted = subscription.Deleted
            };

            // Prices come from the renewal item, not from the old subscription, so a changed item
            // price applies to the new period.
            foreach (ItemPrice itemPrice in newItem.Prices)
            {
                newSubscription.SubscriptionPrices.Add(new SubscriptionPrice()
                {
                    CurrencyId = itemPrice.CurrencyId,
                    Description = itemPrice.Description,
                    Value = itemPrice.Value
                });
            }

            // An existing DeliveryDate attribute is rewritten to the new NextRenewalDate as
            // yyyyMMdd. Example: 5 Jul 2024 becomes "20240705". The attribute is not added when it
            // is absent.
            if (newSubscription.CustomAttributes.ContainsKey("DeliveryDate"))
            {
                newSubscription.CustomAttributes["DeliveryDate"] = newSubscription.NextRenewalDate.ToString("yyyyMMdd");
            }

            return newSubscription;
        }

        /// <summary>
        /// Fills in the caller's newSubscription from the current subscription and the new item,
        /// and returns that same object. Customer details come from the current subscription; the
        /// description, the recurring flag, the renewal period and the Type (from the item
        /// category) come from the new item.
        /// </summary>
        public static Subscription PrepareSubscriptionForUpgrade(Subscription currentSubscription, Subscription newSubscription)
        {
            Item newItem = ItemHelper.GetItem(newSubscription.ItemId);
            Item currentItem = ItemHelper.GetItem(currentSubscription.ItemId);

            newSubscription.ItemName = newItem.Name;
            newSubscription.AccountId = currentSubscription.AccountId;
            newSubscription.CompanyName = currentSubscription.CompanyName;
            newSubscription.CreatedByAccountId = currentSubscription.CreatedByAccountId;
            newSubscription.Currency = currentSubscription.Currency;

            // A null attribute dictionary is replaced first so the merge below can add to it.
            if (newSubscription.CustomAttributes == null)
            {
                newSubscription.CustomAttributes = new Dictionary<string, string>();
            }

            // Copies the current attributes except PackageId, and never overwrites a key that
            // newSubscription already has. Example: current {PackageId, DomainName} and new
            // {PackageId} give the new PackageId plus DomainName.
            foreach (string key in currentSubscription.CustomAttributes.Keys.Where(x => x != "PackageId"))
            {
                if (!newSubscription.CustomAttributes.ContainsKey(key))
                {
                    newSubscription.CustomAttributes.Add(key, currentSubscription.CustomAttributes[key]);
                }
            }

            newSubscription.CustomerId = currentSubscription.CustomerId;
            newSubscription.Deleted = currentSubscription.Deleted;
            newSubscription.Description = newItem.Description;
            newSubscription.FirstName = currentSubscription.FirstName;
            newSubscription.FriendlyId = currentSubscription.FriendlyId;
            newSubscription.LastName = currentSubscription.LastName;
            // The upgraded subscription starts unprovisioned, with quantity 1 and today's date as
            // its start.
            newSubscription.ProvisioningStatus = Subscription.ProvisioningStatusNone;
            newSubscription.Recurring = newItem.Recurring;
            newSubscription.RenewalPeriodUnit = newItem.RenewalPeriodUnit;
            newSubscription.Type = newItem.Category;
            newSubscription.Quantity = 1;
            newSubscription.StartDate = DateTime.Today;
            // A recurring current item keeps the old renewal date, so the upgrade does not shift
            // the billing cycle. Otherwise the date is counted from today in the new item's unit.
            // Example: 6 with "Month" on 15 Jan gives 15 Jul.
            newSubscription.NextRenewalDate = currentItem.Recurring
                ? currentSubscription.NextRenewalDate
                : CalculateNextRenewalDate(DateTime.Today, newItem.RenewalPeriod, newItem.RenewalPeriodUnit);
            // The expiration date is the same as the next renewal date chosen above.
            newSubscription.ExpirationDate = newSubscription.NextRenewalDate;
            newSubscription.RenewalPeriod = newItem.RenewalPeriod;

            // As in the renewal case, an existing DeliveryDate is rewritten to the new
            // NextRenewalDate as yyyyMMdd.
            if (newSubscription.CustomAttributes.ContainsKey("DeliveryDate"))
            {
                newSubscription.CustomAttributes["DeliveryDate"] = newSubscription.NextRenewalDate.ToString("yyyyMMdd");
            }

            return newSubscription;
        }

        /// <summary>
        /// Returns the customer's non-deleted subscriptions in the Renewal, Extend, Upgrade or
        /// Downgrade states; a null customer covers all customers.
        /// </summary>
        public static List<Subscription> ListSubscriptionsForTermination(Account customer)
        {
            String[] allowedStates = new String[]{ "Renewal", "Extend", "Upgrade", "Downgrade" };
            return GetSubscriptions(customer, allowedStates, null);
        }

        /// <summary>
        /// Loads each subscription by id through one repository, sets the new state and saves it.
        /// Each subscription is saved on its own, so a failure part-way leaves the earlier ones
        /// saved. A null or empty list does nothing.
        /// </summary>
        public static void ChangeSubscriptionState(List<Subscription> subscriptions, string state)
        {
            if (subscriptions != null && subscriptions.Count > 0)
            {
                using (SubscriptionRepository subscriptionRepository = new SubscriptionRepository())
                {
                    foreach (Subscription subscription in subscriptions)
                    {
                        SubscriptionData subscriptionData = subscriptionRepository.GetById(subscription.Id);
                        subscriptionData.State = state;
                        subscriptionRepository.Save(subscriptionData);
                    }

                }
            }
        }

        /// <summary>
        /// Writes a Subscription back to its stored row, including its item, invoice and price
        /// lines. A missing subscription, item or invoice raises an ArgumentException, which rolls
        /// back any transaction started here and then goes to the policy. If the policy swallows
        /// it, the caller's object is returned anyway.
        /// </summary>
        public static Subscription UpdateSubscription(Subscription subscription)
        {
            bool newContextScopeCreated = false;
            bool newDatabaseTransactionCreated = false;
            ITransaction transaction = null;
            try
            {
                // Returns true only when this call created a new execution context scope; only
                // then does the finally block dispose it.
                newContextScopeCreated = ExecutionContextHelper.PrepareContext();

                // Joins an existing transaction or starts one. The out flag records whether this
                // call started it, and that flag decides below who commits or rolls back.
                transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out newDatabaseTransactionCreated);

                using (SubscriptionRepository subscriptionRepository = new SubscriptionRepository())
                using (ItemRepository itemRepository = new ItemRepository())
                using (InvoiceRepository invoiceRepository = new InvoiceRepository())
                using (CurrencyRepository currencyRepository = new CurrencyRepository())
                {
                    SubscriptionData subscriptionData = subscriptionRepository.GetById(subscription.Id);
                    if (subscriptionData == null)
                    {
                        throw new ArgumentException(String.Format("There is no Subscription in the Database by the specified Subscription Id: {0}", subscription.Id));
                    }

                    // The customer account sets the item language, with AccountId as a fallback
                    // and Guid.Empty when both lookups return null.
                    Account account = AccountsHelper.GetAccount(subscription.CustomerId) ?? AccountsHelper.GetAccount(subscription.AccountId);
                    itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);

                    ItemData itemData = itemRepository.GetById(subscription.ItemId);
                    if (itemData == null)
                    {
                        throw new ArgumentException(String.Format("There is no Item in the Database by the specified ItemId: {0}", subscription.ItemId));
                    }

                    // An empty InvoiceId leaves invoiceData null, so the row's Invoice is cleared
                    // further down.
                    InvoiceData invoiceData = null;
                    if (subscription.InvoiceId != Guid.Empty)
                    {
                        invoiceData = invoiceRepository.GetById(subscription.InvoiceId);
                        if (invoiceData == null)
                        {
                            throw new ArgumentException(String.Format("There is no Invoice in the Database by the specified InvoiceId: {0}", subscription.InvoiceId));
                        }
                    }

                    // Copies the Subscription's values onto the loaded row before the prices, item
                    // and invoice are set on it.
                    subscription.UpdateDataObject(subscriptionData);

                    // For some reason NH cannot handle update subscriptionPrices, only insert is OK
                    if (subscriptionData.SubscriptionPrices != null)
                    {
                        subscriptionData.SubscriptionPrices.Clear();
                    }
                    else
                    {
                        subscriptionData.SubscriptionPrices = new List<SubscriptionPriceData>();
                    }

                    // The price collection was emptied above, so afterwards it holds exactly the
                    // incoming prices; a null or empty incoming list leaves the stored
                    // subscription with no prices.
                    if (subscription.SubscriptionPrices != null && subscription.SubscriptionPrices.Count > 0)
                    {

                        foreach (SubscriptionPrice subscriptionPrice in subscription.SubscriptionPrices)
                        {
                            // Each price row is linked to its currency and back to this
                            // subscription before being added, so both sides of the relation point
                            // at each other.
                            CurrencyData currency = currencyRepository.GetById(subscriptionPrice.CurrencyId);

                            var subscriptionPriceData = subscriptionPrice.DataObject;
                            subscriptionPriceData.Currency = currency;
                            subscriptionPriceData.Subscription = subscriptionData;

                            subscriptionData.SubscriptionPrices.Add(subscriptionPriceData);
                        }
                    }

                    subscriptionData.Item = itemData;
                    subscriptionData.Invoice = invoiceData;

                    subscriptionRepository.Save(subscriptionData);

                    // A transaction that joins an outer one is not committed here; the caller that
                    // started it commits it.
                    if (transaction != null)
                    {
                        if (newDatabaseTransactionCreated)
                        {
                            transaction.Commit();
                        }
                    }

                    // The caller's object now points at the saved row, so the returned
                    // Subscription reflects what was written.
                    subscription.DataObject = subscriptionData;


                }
            }
            catch (Exception ex)
            {
                // The short-circuit on newDatabaseTransactionCreated means transaction is read
                // only when this call started it, and an outer transaction is never rolled back
                // here.
                if (newDatabaseTransactionCreated && transaction.IsActive)
                {
                    transaction.Rollback();
                }
                bool rethrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (rethrow)
                {
                    throw;
                }

            }
            finally
            {
                // Only the scope this call created is disposed, so an outer caller's context stays
                // in place.
                if (newContextScopeCreated)
                {
                    ExecutionContext.Current.Dispose();
                }
            }

            // Returned after both paths, including when the policy swallowed an exception.
            return subscription;
        }

        /// <summary>
        /// The order matters: the subscription must be created before an invoice can be made for
        /// it, and the invoice id is only known after the invoice is created. UpdateSubscription
        /// then saves that link.
        /// </summary>
        public static Subscription AddSubscriptionForTerminationNoticePeriod(Subscription currentSubscription, ISelmevikBillingApi selmevikBillingApi)
        {
            Subscription renewalSubscription = GetSubscriptionForTerminationNoticePeriod(currentSubscription);

            renewalSubscription = selmevikBillingApi.CreateSubscription(renewalSubscription, currentSubscription, false);
                
            // The invoice is built from the created subscription, not from the prepared one, so it
            // refers to the stored subscription.
            Invoice renewalInvoice = InvoiceHelper.CreateInvoice(renewalSubscription, 0, selmevikBillingApi);
            renewalInvoice = selmevikBillingApi.CreateInvoice(renewalInvoice, false);

            renewalSubscription.InvoiceId = renewalInvoice.Id;

            // Saves the new InvoiceId on the created subscription and returns the updated object.
            renewalSubscription = SubscriptionHelper.UpdateSubscription(renewalSubscription);

            return renewalSubscription;
        }

        /// <summary>
        /// Builds a renewal that starts at the current expiration date. By default it runs for the
        /// subscription's own renewal period. When the parent account uses NoticePeriodExcess, it
        /// runs only for the days that have passed since the termination notice deadline.
        /// </summary>
        public static Subscription GetSubscriptionForTerminationNoticePeriod(Subscription currentSubscription)
        {
            //get customer from subscription
            Account customer = AccountsHelper.GetAccount(currentSubscription.CustomerId);

            //get parent from subscription customer
            AccountDetails parent = AccountsHelper.GetAccountDetails(customer.ParentAccountId);

            //get item from subscription
            Item item = ItemHelper.GetItem(currentSubscription.ItemId);

            //get termination notice period from item
            double terminationNoticePeriod = item.TerminationNoticePeriod;

            //get original renewal periods
            int renewalPeriod = currentSubscription.RenewalPeriod;
            // These defaults stand unless the parent account asks for the excess calculation
            // below.
            string renewalPeriodUnit = currentSubscription.RenewalPeriodUnit;


            // The parent is looked up from the customer's ParentAccountId, so the customer must
            // exist and have a parent for these lines to run.
            if (parent.TerminationNoticeRenewalPeriod == TerminationNoticeRenewalPeriod.NoticePeriodExcess)
            {
                //calculate termination notice period excess
                DateTime terminationNoticeExpirationDate = currentSubscription.ExpirationDate.AddDays(-terminationNoticePeriod);
                // The period is the number of whole days from the notice deadline to today.
                // Example: expiration 31 Mar with 30 days of notice gives a deadline of 1 Mar; on
                // 10 Mar that is 9 days, so the renewal runs from 31 Mar to 9 Apr. Zero days keeps
                // the expiration date, and a negative count moves it earlier.
                renewalPeriod = (DateTime.Today - terminationNoticeExpirationDate).Days;
                renewalPeriodUnit = "Day";
            }

            //calculate new next renewal and expiration date
            DateTime nextRenewalDate = CalculateNextRenewalDate(currentSubscription.ExpirationDate, renewalPeriod, renewalPeriodUnit); 

            //get renewalSubscription
            Subscription renewalSubscription = PrepareSubscriptionForRenewal(currentSubscription);

            // Overrides the dates set by PrepareSubscriptionForRenewal, so the renewal starts at
            // the old expiration date and ends at the date computed above.
            renewalSubscription.StartDate = currentSubscription.ExpirationDate;
            renewalSubscription.ExpirationDate = nextRenewalDate;
            renewalSubscription.NextRenewalDate = nextRenewalDate;

            return renewalSubscription;
        }


  

        #endregion public methods

        /// <summary>
        /// List all the Subscriptions that belong to a certain FriendlyId
        /// </summary>
        /// <param name="friendlyId"></param>
        /// <returns></returns>
        public static List<Subscription> ListSubscriptionsByFriendlyId(string friendlyId)
        {
            // A null or empty friendlyId returns an empty list without opening a session.
            if (string.IsNullOrEmpty(friendlyId))
            {
                return new List<Subscription>();
            }
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();

                // The filter language comes from the current or master account, or Guid.Empty when
                // there is none.
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", account != null ? account.DefaultLanguageId : Guid.Empty);


                // There is no Deleted restriction, so deleted subscriptions with this FriendlyId
                // are returned too.
                var subscriptionsData = session.CreateCriteria(typeof(SubscriptionData))
                    .Add(Restrictions.Eq("FriendlyId", friendlyId)).List<SubscriptionData>();

                return subscriptionsData.Select(subscriptionData => new Subscription() {DataObject = subscriptionData}).ToList();
            }
        }
    }
}
