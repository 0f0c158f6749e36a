/*
 * Report plugin whose DataSet output is the input type IReportDataTransformer takes.
 */
using System.Data;

namespace Selmevik.Billing.Core.Sdk.Reporting
{
    public interface IReportDataProvider : Selmevik.Billing.Core.Sdk.Plugins.IPlugin
    {
        DataSet GetData();
    }
}
