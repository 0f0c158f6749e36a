/*
 * Runs the named query GlobalSearch with the search string, the account Id, and the searchable
 * object and role arrays, each flattened into one string.
 */
using System;
using System.Collections.Generic;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;
using System.Text;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
  public class GlobalSearchResultRawRepository : DataRepository<GlobalSearchResultRawData>
  {
    public IList<GlobalSearchResultRawData> GetResults(string searchString, string[] searchableObjects, Guid accountId, string[] accountRoles)
    {
      var escapeChar = "#";
      var searchableObjectString = new StringBuilder();
      // Each item is trimmed, every # in it is doubled, and items are joined by a single #; for
      // example {"a#b", " c"} becomes "a##b#c". An empty array gives an empty string, while a null
      // array or null element throws.
      for (var i = 0; i < searchableObjects.Length; i++)
      {
        searchableObjectString.Append(searchableObjects[i].Trim().Replace(escapeChar, escapeChar+escapeChar));
        if(i != searchableObjects.Length - 1)
          searchableObjectString.Append(escapeChar);
      }

      var accountRolesString = new StringBuilder();
      for (var i = 0; i < accountRoles.Length; i++)
      {
        // Roles are flattened with the same escaping and joining rules as the searchable objects.
        accountRolesString.Append(accountRoles[i].Trim().Replace(escapeChar, escapeChar+escapeChar));
        if (i != accountRoles.Length - 1)
          accountRolesString.Append(escapeChar);
      }

      var query = Session.GetNamedQuery("GlobalSearch");
      query.SetString("SearchString", searchString);
      query.SetString("SearchObjects", searchableObjectString.ToString());
      query.SetGuid("AccountID", accountId);
      query.SetString("AccountRoles", accountRolesString.ToString());

      var results = query.List<GlobalSearchResultRawData>();

      return results;
    }
  }
}
