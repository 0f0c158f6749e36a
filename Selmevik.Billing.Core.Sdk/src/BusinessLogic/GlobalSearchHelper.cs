/*
 * Runs a customer-wide global search and shapes the flat rows into nested result items. Search
 * prepares the search string through PrepareSearchString, which may punycode-encode domain names,
 * then passes it with the current account's id and roles to the raw-result repository. It then
 * regroups the rows with GroupRawResults and pages them. GetSearchableObjects lists the object
 * names a caller may search, and UpdateAccountData overwrites customer fields on finished items
 * with data fetched from the account API.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataLayer.Repositories;
    using Exceptions;
    using Sdk.SelmevikAccountApi;
    using Sdk.Configuration;
    using Sdk.ServiceProxies;
    using Sdk.Authorization;
    using SimpleDnsPlus;
    using BO = Sdk.BusinessObjects;
    using DO = DataLayer.Entities;
    using System.Text.RegularExpressions;
    using System.Text;

    public class GlobalSearchHelper
    {
        /// <summary>
        /// Returns only the names of searchable objects whose Enabled flag is true, in repository
        /// order.
        /// </summary>
        public static string[] GetSearchableObjects()
        {
            SearchableObjectRepository searchableObjectRepository = new SearchableObjectRepository();
            System.Collections.Generic.IEnumerable<string> enumerableSearchableObjects = from so in searchableObjectRepository.GetAllSearchableObjects() where so.Enabled == true select so.Name;

            return enumerableSearchableObjects.ToArray();
        }

        /// <summary>
        /// Returns null when the repository gives no row list, leaving totalResultsCount at 0;
        /// otherwise totalResultsCount counts grouped customers before paging.
        /// </summary>
        public static BO.GlobalSearchResultItem[] Search(string searchString, string[] objectsToSearch, int startRecord, int itemsPerPage, out int totalResultsCount)
        {
            BO.GlobalSearchResultItem[] result = null;
            totalResultsCount = 0;
            Account account = AuthorizationHelper.GetAccount();
            string[] accountRoles = AuthorizationHelper.GetAccountRoles();
            // Domain names in the text are encoded before the query, so a non-ASCII domain is
            // matched in its encoded form.
            searchString = PrepareSearchString(searchString);

            GlobalSearchResultRawRepository globalSearchResultRawRepository = new GlobalSearchResultRawRepository();
            IList<DO.GlobalSearchResultRawData> rawResults = globalSearchResultRawRepository.GetResults(searchString, objectsToSearch, account.Id, accountRoles);
            if (rawResults != null)
            {
                IEnumerable<BO.GlobalSearchResultItem> resultList = GroupRawResults(rawResults);
                // The grouped query is deferred, so this count and the later ToArray each run the
                // grouping over rawResults.
                totalResultsCount = resultList.Count();

                // startRecord is a zero-based offset: with startRecord 20 and itemsPerPage 10, the
                // customers at positions 20 to 29 are returned.
                resultList = resultList.Skip(startRecord).Take(itemsPerPage);

                result = resultList.ToArray();
            }

            return result;
        }

        protected static string PrepareSearchString(string searchString)
        {
            // The configured domain pattern may hold a placeholder that stands for the list of
            // known top-level domains.
            string domainRegexPattern = SelmevikBilling.Instance.DomainNameRegex;

            if (domainRegexPattern.Contains("REPLACE_WITH_TLD_ITEMS"))
            {
                // Uses catalogue items in the Domain category whose trimmed description starts
                // with a dot, removing every dot and upper-casing, so ".com" becomes "COM".
                IEnumerable<string> items = ItemHelper.GetAllItems().Where(i => i.Category == "Domain" && i.Description != null && i.Description.Trim().StartsWith(".")).Select(i => i.Description.Replace(".", string.Empty).ToUpper());
                IEnumerator<string> tldList = items.GetEnumerator();
                StringBuilder tldItems = new StringBuilder();

                // Builds an alternation such as "COM|NET|ORG", adding a bar only when another
                // element follows.
                tldList.MoveNext();
                while (tldList.Current != null)
                {
                    tldItems.Append(tldList.Current);

                    if (tldList.MoveNext())
                    {
                        tldItems.Append("|");
                    }
                }

                domainRegexPattern = domainRegexPattern.Replace("REPLACE_WITH_TLD_ITEMS", tldItems.ToString());
            }

            // Matching ignores case, so the upper-cased TLD list still matches lower-case input.
            MatchCollection matches = Regex.Matches(searchString, domainRegexPattern, RegexOptions.IgnoreCase);
            if (matches.Count > 0)
            {
                foreach (Match match in matches)
                {
                    string encodedMatch = IDNLib.Encode(match.ToString());
                    // The search string is changed only when the encoded form differs in length
                    // from the match; Replace then substitutes every occurrence of that match.
                    if (encodedMatch.Length != match.ToString().Length)
                    {
                        searchString = searchString.Replace(match.ToString(), encodedMatch);
                    }
                }
            }

            return searchString;
        }

        /// <summary>
        /// Turns one row per found property value into one item per customer, ordered by Relevance
        /// with the highest first.
        /// </summary>
        protected static IEnumerable<BO.GlobalSearchResultItem> GroupRawResults(IList<DO.GlobalSearchResultRawData> rawResults)
        {
            // Customer rows are grouped on a key built from id, number, status, type and
            // relevance.
            var result = from customers in (from rawResult in rawResults
                                            group rawResult by new BO.GlobalSearchResultItem()
                                            {
                                                CustomerId = rawResult.CustomerId,
                                                CustomerNumber = rawResult.CustomerNumber,
                                                CustomerStatus = rawResult.CustomerStatus,
                                                CustomerType = rawResult.CustomerType,
                                                Relevance = rawResult.Relevance
                                            } into customer
                                            orderby customer.Key.Relevance descending
                                            select customer)
                         select new BO.GlobalSearchResultItem()
                         {
                             // When a detail name occurs more than once for a customer, only its
                             // first value is kept.
                             CustomerDetails = (from detail in customers
                                                group detail by detail.CustomerDetailName into detailGroups
                                                select detailGroups).ToDictionary(dg => dg.Key, dg => dg.Select(v => v.CustomerDetailValue).First()),
                             CustomerId = customers.Key.CustomerId,
                             CustomerNumber = customers.Key.CustomerNumber,
                             CustomerStatus = customers.Key.CustomerStatus,
                             CustomerType = customers.Key.CustomerType,
                             Relevance = customers.Key.Relevance,
                             FoundObjects = (from objectTypes in customers
                                             group objectTypes by objectTypes.ObjectType into objectTypeGroups
                                             select new BO.GlobalSearchResultObject()
                                           {
                                               ObjectType = objectTypeGroups.Key,
                                               FoundProperties = (from obj in objectTypeGroups
                                                                  group obj by new { obj.ObjectId, FriendlyName = obj.ObjectFriendlyName } into objectGroups
                                                                  select new BO.GlobalSearchResultObjectProperty()
                                                                  {
                                                                      ObjectId = objectGroups.Key.ObjectId,
                                                                      ObjectFriendlyId = objectGroups.Key.FriendlyName,
                                                                      Values = (from props in objectGroups
                                                                                group props by props.PropertyName into propGroupes
                                                                                select propGroupes).ToDictionary(pg => pg.Key, pg => (from v in pg select v.PropertyValue).Distinct().ToList())
                                                                  }).ToArray()
                                           }).ToArray()
                         };

            return result;
        }

        protected static void UpdateAccountData(BO.GlobalSearchResultItem[] globalSearchResults)
        {
            // All customer ids go to the account API in one call rather than one call per item.
            Guid[] customerIds = globalSearchResults.Select(customer => customer.CustomerId).ToArray();

            if (customerIds != null && customerIds.Length > 0)
            {
                using (AccountApiProxy proxy = new AccountApiProxy())
                {
                    Account[] accounts = proxy.GetAccounts(customerIds);

                    foreach (var resultItem in globalSearchResults)
                    {
                        Account acc = accounts.Where(a => a.Id == resultItem.CustomerId).FirstOrDefault();

                        // A result whose customer has no matching account aborts the whole update
                        // with an exception.
                        if (acc == null)
                        {
                            throw new Exception(string.Format("AccountAPI cannot find account {0}", resultItem.CustomerId));
                        }

                        resultItem.CustomerNumber = acc.Name;
                        // Account state "OK" is shown as "ACTIVE"; any other state is upper-cased,
                        // so "suspended" becomes "SUSPENDED".
                        resultItem.CustomerStatus = acc.State == "OK" ? "ACTIVE" : acc.State.ToUpper();
                        resultItem.CustomerType = acc.Type.ToUpper();

                        if (resultItem.CustomerDetails == null)
                        {
                            resultItem.CustomerDetails = new Dictionary<string, string>();
                        }

                        // A non-empty company name wins; otherwise the trimmed first and last
                        // names are joined with a space.
                        string name = string.IsNullOrEmpty(acc.CompanyName) ? string.Format("{0} {1}", acc.FirstName.Trim(), acc.LastName.Trim()) : acc.CompanyName.Trim();
                        // Any "Name" detail already in the details is overwritten.
                        resultItem.CustomerDetails["Name"] = name;
                    }
                }
            }
        }
    }
}
