/*
 * Writes activity entries from an id, title, message, account, user and a dictionary of details;
 * the second overload also takes a category.
 */
using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Logging
{
    public interface IActivityLogger
    {
        void WriteBase(int id, string title, string message, string account, string user, Dictionary<string, object> details);

        void WriteBase(int id, string category, string title, string message, string account, string user, Dictionary<string, object> details);
    }
}
