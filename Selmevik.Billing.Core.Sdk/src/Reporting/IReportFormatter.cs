/*
 * Formats report data into a string, from either a transformed XPathDocument or a DataSet
 * directly.
 */
using System.Data;
using System.Xml.XPath;

namespace Selmevik.Billing.Core.Sdk.Reporting
{
    public interface IReportFormatter : Selmevik.Billing.Core.Sdk.Plugins.IPlugin
    {
        string Format(XPathDocument data);

        string Format(DataSet data);
    }
}
