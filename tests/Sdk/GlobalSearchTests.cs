/*
 * Saves invoices whose customer names contain a random token, then checks GlobalSearchHelper and
 * SearchPropertyHelper against them. The global search groups hits by customer, ranks each
 * customer by how its name matches the token, and returns one page together with the total number
 * of customers. The property search adds a condition to an existing criteria query and returns the
 * ids of the matching invoices. The token keeps these rows apart from any others in the database,
 * so each count concerns only this test's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate.SqlCommand;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;
using Selmevik.Tests.DataLayer;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Search: the global search over the GlobalSearch query (grouped per customer, ranked,
    /// paged) and a search-property criterion added to a query of invoices.
    /// </summary>
    public class GlobalSearchTests
    {
        /// <summary>
        /// A new token for each test, because xUnit creates a new instance of the class for every
        /// test.
        /// </summary>
        private readonly string token = Guid.NewGuid().ToString("N");

        public GlobalSearchTests()
        {
            // Runs the shared start-up in the constructor, which xUnit calls once before each
            // test.
            TestSupport.Start();
        }

        [Fact]
        public void SearchGroupsHitsPerCustomerByRelevanceAndPagesThem()
        {
            Guid exact = Guid.NewGuid(), prefix = Guid.NewGuid(), inner = Guid.NewGuid();
            var first = new InvoiceData { CustomerId = exact, CustomerName = token };
            // A disabled searchable type, which GetSearchableObjects must leave out.
            var hidden = new SearchableObjectData { Name = "Hidden" + token, Enabled = false };
            // The Invoice searchable type is saved enabled so that invoices are searched. Two
            // invoices share the exact customer, so four invoices yield three customers.
            Database.Save(new SearchableObjectData { Name = "Invoice", Enabled = true }, hidden, first,
                new InvoiceData { CustomerId = exact, CustomerName = token.ToUpperInvariant() },
                new InvoiceData { CustomerId = prefix, CustomerName = token + " AB" },
                new InvoiceData { CustomerId = inner, CustomerName = "Firm " + token });

            TestSupport.InSdkContext(() =>
            {
                string[] searchable = GlobalSearchHelper.GetSearchableObjects();
                Assert.Contains("Invoice", searchable);
                Assert.DoesNotContain(hidden.Name, searchable);

                int total;
                // Asks for page index 0 with size 2 over three matching customers: the total is 3
                // and the page holds the best two.
                GlobalSearchResultItem[] page = GlobalSearchHelper.Search(token, new[] { "Invoice" }, 0, 2, out total);
                Assert.Equal(3, total);
                Assert.Equal(new[] { exact, prefix }, page.Select(i => i.CustomerId));
                // The name equal to the token, matched without regard to case, scores 100 and the
                // name starting with the token scores 75. The name with the token inside it ranks
                // last.
                Assert.Equal(new[] { 100, 75 }, page.Select(i => i.Relevance));
                GlobalSearchResultObject invoices = page[0].FoundObjects.Single();
                Assert.Equal("Invoice", invoices.ObjectType);
                // Both invoices of the exact customer sit under the one Invoice object, each with
                // its own matched values.
                Assert.Equal(2, invoices.FoundProperties.Length);
                Assert.Equal(new[] { token }, invoices.FoundProperties.Single(p => p.ObjectId == first.Id).Values.Values.Single());

                // The start index counts results, not pages: starting at 2 with size 2 leaves only
                // the third customer.
                Assert.Equal(inner, GlobalSearchHelper.Search(token, new[] { "Invoice" }, 2, 2, out total).Single().CustomerId);
                // Starting past the end gives an empty page but still reports the full total.
                Assert.Empty(GlobalSearchHelper.Search(token, new[] { "Invoice" }, 5, 5, out total));
                Assert.Equal(3, total);

                // An empty search text finds nothing and sets the total to 0.
                Assert.Empty(GlobalSearchHelper.Search(string.Empty, new[] { "Invoice" }, 0, 5, out total));
                Assert.Equal(0, total);
            });
        }

        [Fact]
        public void SearchPropertyMatchesStringPropertiesOrNamedCustomAttributes()
        {
            var byName = new InvoiceData { CustomerId = Guid.NewGuid(), CustomerName = token };
            var byColour = new InvoiceData { CustomerId = Guid.NewGuid(), CustomerName = "Colour" };
            var bySize = new InvoiceData { CustomerId = Guid.NewGuid(), CustomerName = "Size" };
            Database.Save(byName, byColour, bySize,
                new InvoiceCustomAttributeData(1, "Colour", token, byColour), new InvoiceCustomAttributeData(1, "Size", token, bySize));

            // The criteria must carry the alias that ca.Name and ca.Value refer to. The left outer
            // join keeps invoices with no custom attributes, such as byName.
            using (var session = SessionManager.Instance.OpenSession())
            {
                // CustomerId is no string property: it is tried as a custom attribute key only.
                var search = new SearchPropertyObject { Properties = new List<string> { "CustomerName", "CustomerId", "Colour" } };
                List<Guid> found = SearchPropertyHelper.SearchProperty<InvoiceData>(token, search, "ca.Name", "ca.Value",
                    session.CreateCriteria<InvoiceData>().CreateAlias("CustomAttributes", "ca", JoinType.LeftOuterJoin));
                // bySize holds the token only under the Size key, which is not searched, so it is
                // left out. The ids are sorted because the result order is not fixed.
                Assert.Equal(new[] { byName.Id, byColour.Id }.OrderBy(id => id), found.OrderBy(id => id));
            }
        }
    }
}
