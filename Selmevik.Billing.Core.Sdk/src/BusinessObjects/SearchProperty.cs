/*
 * Carries a search request as plain lists: tokens, plus allowed states and property names for each
 * object type. None of the lists is initialized, so any of them may be null.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    using System.Collections.Generic;

    #region Search contracts

    public class SearchPropertyQuery
    {
        public List<SearchPropertyObject> Objects { get; set; }

        public List<string> Tokens { get; set; }
    }

    public class SearchPropertyObject
    {
        public SearchPropertyObjectType ObjectType { get; set; }
        public List<object> AllowedStates { get; set; }
        public List<string> Properties { get; set; }
    }

    #endregion
}
