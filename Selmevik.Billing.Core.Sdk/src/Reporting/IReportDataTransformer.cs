/*
 * Turns a DataSet into an XPathDocument, the input type of one IReportFormatter overload.
 */
using System.Data;
using System.Xml.XPath;

namespace Selmevik.Billing.Core.Sdk.Reporting
{
    public interface IReportDataTransformer : Selmevik.Billing.Core.Sdk.Plugins.IPlugin
    {
        XPathDocument Transform(DataSet dataSet);
    }
}
