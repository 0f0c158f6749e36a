/*
 * Saves a report whose provider, transformer and formatter are the nested classes below, each
 * built from its own parameter dictionary. The report is then saved again to check that its id is
 * kept, read back by account, name and id, and rendered. Rendering passes the DataSet from
 * Provider.GetData into Transformer.Transform, and the resulting XML into Formatter.Format. The
 * expected "sales;1;2;3" and total 6 follow from rows "3", root "sales" and separator ";". Every
 * helper call runs inside TestSupport.InSdkContext.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using Selmevik.Billing.Core.Sdk;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.Reporting;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Reports: saved with their parameters, listed and looked up, and rendered through the
    /// provider, transformer and formatter that the report names by class.
    /// </summary>
    public class ReportTests
    {
        public ReportTests()
        {
            // xUnit makes a new instance for each test, so this start-up runs before every test.
            TestSupport.Start();
        }

        [Fact]
        public void ReportIsSavedFoundAndRenderedThroughItsProviderTransformerAndFormatter()
        {
            // A fresh reseller id makes ListAvailableReportsForAccount return only this report, so
            // Single holds; the name embeds it too.
            Guid reseller = Guid.NewGuid();
            string name = "Sales " + reseller.ToString("N");
            var report = new Report
            {
                Name = name, Description = "first", Reseller = reseller,
                ReportDataProviderClassName = typeof(Provider).AssemblyQualifiedName,
                ReportDataProviderParameters = new Dictionary<string, object> { { "rows", "3" } },
                ReportDataTransformerClassName = typeof(Transformer).AssemblyQualifiedName,
                ReportDataTransformerParameters = new Dictionary<string, object> { { "root", "sales" } },
                ReportFormatterClassName = typeof(Formatter).AssemblyQualifiedName,
                ReportFormatterParameters = new Dictionary<string, object> { { "separator", ";" } }
            };
            Guid id = TestSupport.InSdkContext(() => ReportHelper.SaveReport(report).Id);
            report.Description = "second";
            // Saving the same object a second time is expected to keep its id, updating the
            // description rather than adding a report.
            Assert.Equal(id, TestSupport.InSdkContext(() => ReportHelper.SaveReport(report).Id));

            TestSupport.InSdkContext(() =>
            {
                Report stored = ReportHelper.ListAvailableReportsForAccount(reseller).Single();
                // The "rows" parameter is expected back as the string "3" that was stored.
                Assert.Equal(new object[] { id, "second", "3" }, new object[] { stored.Id, stored.Description, stored.ReportDataProviderParameters["rows"] });
                // Looking the report up by its upper-cased name is expected to find it, so name
                // matching ignores case.
                Assert.Equal(id, ReportHelper.GetReportByName(name.ToUpperInvariant()).Id);
                Report loaded = ReportHelper.GetReportById(id);
                Assert.NotEqual(Guid.Empty, loaded.CreatedByAccount);

                ReportRenderResult result = ReportHelper.RenderReport(loaded);
                Assert.Equal("sales;1;2;3", result.Content);
                // The 6 is the sum 1+2+3 that Provider puts in its one-row "total" table.
                Assert.Equal(6, result.OutputParameters["total"]);
                Assert.Same(loaded, result.Report);

                loaded.ReportDataProviderClassName = null;
                // Without a provider class, rendering is expected to fail with this exact
                // ArgumentException message.
                Assert.Equal("Data provider is not defined.", Assert.Throws<ArgumentException>(() => ReportHelper.RenderReport(loaded)).Message);
            });
        }

        /// <summary>
        /// A data table of "rows" amounts and a last one-row table of their total.
        /// </summary>
        public class Provider : IReportDataProvider
        {
            /// <summary>
            /// Number of amount rows, taken from the "rows" parameter.
            /// </summary>
            private readonly int rows;

            public Provider(Dictionary<string, object> parameters)
            {
                // The parameter must be present and a string holding an integer; otherwise the
                // cast or int.Parse throws when the report is rendered.
                rows = int.Parse((string)parameters["rows"]);
            }

            public string Name { get; set; }

            public ISelmevikBillingApi SelmevikBillingApi { get; set; }

            public DataSet GetData()
            {
                var data = new DataSet();
                DataTable amounts = data.Tables.Add("amounts");
                amounts.Columns.Add("amount", typeof(int));
                DataTable totals = data.Tables.Add("totals");
                totals.Columns.Add("total", typeof(int));
                for (int i = 1; i <= rows; i++)
                {
                    amounts.Rows.Add(i);
                }
                // The sum of 1 to rows in closed form: for rows 3, 3 * 4 / 2 = 6.
                totals.Rows.Add(rows * (rows + 1) / 2);
                return data;
            }
        }

        /// <summary>
        /// The amounts as XML under the "root" parameter's element.
        /// </summary>
        public class Transformer : AbstractReportDataTransformer
        {
            public Transformer(Dictionary<string, object> parameters) : base(parameters)
            {
            }

            public override string Name { get; set; }

            public override XPathDocument Transform(DataSet dataSet)
            {
                // The assertion expects rendering to add a table named "formats" after the
                // provider's two tables before the data reaches the transformer.
                Assert.Equal("formats", dataSet.Tables[dataSet.Tables.Count - 1].TableName);
                // Each amount row becomes an a element: for three rows,
                // "<a>1</a><a>2</a><a>3</a>".
                string amounts = string.Concat(dataSet.Tables["amounts"].Rows.Cast<DataRow>().Select(r => "<a>" + r[0] + "</a>"));
                // Wraps the elements in a root named by the "root" parameter, such as sales, after
                // XmlHeader.
                return new XPathDocument(new StringReader(XmlHeader + "<" + Parameters["root"] + ">" + amounts + "</" + Parameters["root"] + ">"));
            }
        }

        /// <summary>
        /// The root's name and the values, joined by the "separator" parameter.
        /// </summary>
        public class Formatter : IReportFormatter
        {
            /// <summary>
            /// Text placed between the root name and each value.
            /// </summary>
            private readonly string separator;

            public Formatter(Dictionary<string, object> parameters)
            {
                separator = (string)parameters["separator"];
            }

            public string Name { get; set; }

            public ISelmevikBillingApi SelmevikBillingApi { get; set; }

            public string Format(XPathDocument data)
            {
                XPathNavigator root = data.CreateNavigator().SelectSingleNode("/*");
                // The root name comes first, then the child values: "sales" + ";" + "1;2;3" gives
                // "sales;1;2;3".
                return root.Name + separator + string.Join(separator, root.SelectChildren(XPathNodeType.Element).Cast<XPathNavigator>().Select(n => n.Value));
            }

            public string Format(DataSet data)
            {
                // Throwing here means the expected content can only come from the transformed XML,
                // not from the raw data set.
                throw new InvalidOperationException("The transformed data is formatted.");
            }
        }
    }
}
