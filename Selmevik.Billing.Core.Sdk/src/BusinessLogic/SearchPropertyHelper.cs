/*
 * Builds an exact-match search over entities of type T and returns the Id values of the matching
 * rows. Each requested string property is compared with the token, and so is any custom attribute
 * whose key is a requested name and whose value is the token. All of these tests are OR-ed into
 * one NHibernate criterion, which is added to the caller's criteria.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Selmevik.Billing.Core.Sdk.BusinessObjects;
    using Selmevik.Common;
    using NHibernate;
    using NHibernate.Criterion;

    public class SearchPropertyHelper
    {
        public static List<Guid> SearchProperty<T>(
            string token,
            SearchPropertyObject obj,
            string customAttributeKeyPropertyName,
            string customAttributeValuePropertyName,
            ICriteria criteria)
            where T : class
        {
            List<PropertyInfo> validStringProperties = new List<PropertyInfo>();
            var classProperties = typeof(T).GetProperties();
            foreach (var prop in classProperties)
            {
                // Names whose property is not exactly string are skipped here, but they are still
                // searched as custom attribute keys below.
                if (obj.Properties.Contains(prop.Name) && prop.PropertyType == typeof(String))
                {
                    validStringProperties.Add(prop);
                }
            }

            var andCriterions = Restrictions.Disjunction();

            foreach (var prop in validStringProperties)
            {
                andCriterions.Add(Restrictions.Eq(prop.Name, token));
            }

            // Every requested name becomes a key/value pair test, including names that already
            // matched a real string property above.
            foreach (var name in obj.Properties)
            {
                andCriterions.Add(Restrictions.Conjunction()
                    .Add(Restrictions.Eq(customAttributeKeyPropertyName, name))
                    .Add(Restrictions.Eq(customAttributeValuePropertyName, token))
                );
            }

            // The caller's criteria object is changed in place, and any restrictions it already
            // holds are AND-ed with this OR group.
            criteria.Add(andCriterions);

            var items = criteria.List<T>();

            List<Guid> result = new List<Guid>();

            // Single throws when T has no public property named Id, and the cast below throws
            // unless Id holds a Guid.
            var idProperty =
                (from t in typeof(T).GetProperties() select t).Where(w => w.Name == "Id").Single();
            foreach (T dataObj in items)
            {
                result.Add((Guid)idProperty.GetValue(dataObj, null));
            }
            
            return result; 
        }
    }
}
