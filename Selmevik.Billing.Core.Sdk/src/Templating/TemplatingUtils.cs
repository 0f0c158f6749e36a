/*
 * Finds message templates stored in the database through NHibernate and fills them with named
 * values using Antlr StringTemplate. The fill overloads all lead into the string overload, which
 * binds each dictionary entry as a template attribute. The Guid-based overload first looks the
 * template up with GetTemplate and returns an empty string when none is found. GetTemplateData
 * builds the value dictionary by merging what a list of data providers return. GetTemplateName
 * picks the configured print template name for invoices and credit invoices.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Antlr.StringTemplate;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.Configuration;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using NHibernate.Criterion;

namespace Selmevik.Billing.Core.Sdk.Templating
{
    public class TemplatingUtils
    {
        public static string FillTemplate(Template template, Dictionary<string,object> values)
        {
            // A missing template fills to an empty string instead of throwing.
            if (template == null)
                return string.Empty;
            return FillTemplate(template.Content, values);
        }
        public static string FillTemplate(string templateContent, Dictionary<string, object> values)
        {
            StringTemplate tmpl = new StringTemplate(templateContent);
            // Each key becomes a template attribute of that name; values must not be null.
            foreach (String key in values.Keys)
            {
                tmpl.SetAttribute(key, values[key]);
            }

            return tmpl.ToString();
        }
        public static Template GetTemplate(Guid accountId, Guid languageId, string templateName)
        {
            Template result = null;
            // The session is opened for this lookup and disposed before returning, so the returned
            // Template holds data that is already loaded.
            using (var session = SessionManager.Instance.OpenSession())
            {
                var criteria = session.CreateCriteria<TemplateData>()
                                    .Add(Restrictions.Eq("Name", templateName));
                // Passing Guid.Empty for the account or the language drops that filter, so fewer
                // conditions narrow the name match.
                if (accountId != Guid.Empty)
                    criteria.Add(Restrictions.Eq("Account", accountId));
                if (languageId != Guid.Empty)
                    criteria.Add(Restrictions.Eq("Language", languageId));

                var templateResults = criteria.List<TemplateData>();
                // When several rows match, the first one in the list the query returns is taken,
                // with no order imposed; no match gives null.
                if (templateResults != null && templateResults.Count > 0)
                    result = new Template { DataObject = templateResults[0] };
            }
            return result;
        }
        public static string FillTemplate(Guid accountId, Guid languageId, string templateName, Dictionary<string, object> values)
        {
            Template template = GetTemplate(accountId, languageId, templateName);
            // A missing template and empty content both give an empty string.
            if (template != null && template.Content.Length > 0)
            {
                return FillTemplate(template.Content, values);
            }
            else
            {
                return string.Empty;
            }
        }
        public static Dictionary<string, object> GetTemplateData(IList<ITemplateDataProvider> dataProviders, Dictionary<string, object> data)
        {
            Dictionary<string, object> results = new Dictionary<string, object>();

            foreach (ITemplateDataProvider dataProvider in dataProviders)
            {
                Dictionary<string, object> current = dataProvider.GetData(data);
                if (current != null)
                {
                    foreach (KeyValuePair<string, object> currentItem in current)
                    {
                        // Providers are merged in list order, and a later provider overwrites an
                        // earlier one on the same key: if the first returns Total = 1 and the
                        // second Total = 2, the result holds Total = 2. A provider that returns
                        // null adds nothing.
                        if (results.ContainsKey(currentItem.Key))
                            results[currentItem.Key] = currentItem.Value;
                        else
                            results.Add(currentItem.Key, currentItem.Value);
                    }
                }
            }

            return results;
        }

        public static string GetTemplateName(PrintEntityDescriptor entity, PrintOption printOption)
        {
            var templateName = string.Empty;
            PrintTemplates printTemplates;

            if(entity == PrintEntityDescriptor.Invoice)
            {
                printTemplates = SelmevikBilling.Instance.Templates.InvoicePrintTemplates;
            }
            else if (entity == PrintEntityDescriptor.CreditInvoice)
            {
                printTemplates = SelmevikBilling.Instance.Templates.CreditInvoicePrintTemplates;
            }
            else
            {
                throw new ArgumentOutOfRangeException(String.Format("Invalid print entity name {0}.", entity.Name));
            }

            // The entry named after the print option wins; if there is none, the Default entry is
            // used, and if that is missing too the method returns an empty string.
            var printTemplate = printTemplates[printOption.ToString()] ?? 
                                printTemplates[PrintOption.Default.ToString()];

            if (printTemplate != null)
            {
                templateName = printTemplate.Name;
            }

            return templateName;
        }

        public static List<Template> GetTemplates(Guid accountId)
        {
            using (var session = SessionManager.Instance.OpenSession())
            {
                var criteria = session.CreateCriteria<TemplateData>()
                                .Add(Restrictions.Eq("Account", accountId));

                var templateResults = criteria.List<TemplateData>();
                // No match gives an empty list, never null.
                return templateResults.Count == 0 ?
                    new List<Template>() :
                    templateResults
                        .Select(template => new Template { DataObject = template })
                        .ToList();
            }
        }
    }
}
