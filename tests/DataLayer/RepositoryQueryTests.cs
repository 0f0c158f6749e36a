/*
 * Tests the DataLayer repositories' queries against the real schema. Each test saves rows through
 * Database.Save, using Guid-based keys, names or tokens so that rows of other tests cannot match.
 * It then opens repositories in using blocks and checks a row that should match and one that
 * differs in a single criterion. Rows are saved in several batches where later rows need the
 * identifiers or saved entities of earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Xunit;

namespace Selmevik.Tests.DataLayer
{
    /// <summary>
    /// The repositories' queries, one test per group, each on rows it inserts (Guid-unique
    /// keys) that do and do not match.
    /// </summary>
    public class RepositoryQueryTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test; because of EnsureSchema's flag, the schema is
        /// dropped and created only for the first.
        /// </summary>
        public RepositoryQueryTests()
        {
            Database.EnsureSchema();
        }


        /// <summary>
        /// Makes a termination request for the account; the status enum is stored as its int value.
        /// </summary>
        private static AccountTerminationRequestData Request(AccountDetailsData account, Guid reseller, DateTime date, int? period, AccountStatusChangeRequestStatusType status)
        {
            return new AccountTerminationRequestData { CustomerId = account.AccountId, ResellerId = reseller, TerminationDate = date, ReactivationPeriod = period, Status = (int)status };
        }

        /// <summary>
        /// Every invoice made here has Status 2 and a unique reference number; its billing period
        /// lives in StartTime and EndTime custom attributes holding DateTime.ToString text, which
        /// the period query is expected to match.
        /// </summary>
        private static InvoiceData Invoice(Guid customer, int type, DateTime start, DateTime end)
        {
            var invoice = new InvoiceData { CustomerId = customer, Type = type, Status = 2, ReferenceNumber = Guid.NewGuid().ToString("N") };
            invoice.CustomAttributes.Add(new InvoiceCustomAttributeData(0, "StartTime", start.ToString(), invoice));
            invoice.CustomAttributes.Add(new InvoiceCustomAttributeData(0, "EndTime", end.ToString(), invoice));
            return invoice;
        }

        [Fact]
        public void AccountsPendingTerminationAndTheirRequests()
        {
            var reseller = Guid.NewGuid();
            var date = new DateTime(2020, 3, 31);
            var pending = AccountStatusChangeRequestStatusType.Pending;
            AccountDetailsData due = new AccountDetailsData { AccountId = Guid.NewGuid() }, early = new AccountDetailsData { AccountId = Guid.NewGuid(), ResellerStatus = "OK" },
                ownPeriod = new AccountDetailsData { AccountId = Guid.NewGuid() }, cancelled = new AccountDetailsData { AccountId = Guid.NewGuid() };
            // Worked cases with the 30-day default: due was requested 30 days before the date with
            // no own period and is expected; early, 29 days before, is not yet due. ownPeriod, 5
            // days before with its own period of 5, is expected; cancelled, 40 days before, is
            // left out by its Cancelled status.
            Database.Save(due, early, ownPeriod, cancelled,
                Request(due, reseller, date.AddDays(-30), null, pending), Request(early, reseller, date.AddDays(-29), null, pending),
                Request(ownPeriod, reseller, date.AddDays(-5), 5, pending), Request(cancelled, reseller, date.AddDays(-40), null, AccountStatusChangeRequestStatusType.Cancelled));

            using (var accounts = new AccountRepository())
            using (var requests = new AccountTerminationRequestRepostory())
            {
                var found = accounts.ListPendingTermination(date, reseller, 30).Select(a => a.AccountId).ToList();
                // Both sides are sorted because the query's order is not part of what is checked.
                Assert.Equal(new[] { due.AccountId, ownPeriod.AccountId }.OrderBy(id => id), found.OrderBy(id => id));
                // Only early has a ResellerStatus, and the test expects ListResellers to include
                // it and not due.
                var resellers = accounts.ListResellers().Select(a => a.AccountId).ToList();
                Assert.Contains(early.AccountId, resellers);
                Assert.DoesNotContain(due.AccountId, resellers);
                // The cancelled account has one Cancelled request and no Pending one.
                Assert.Single(requests.ListByCustomerAndStatus(cancelled.AccountId, (int)AccountStatusChangeRequestStatusType.Cancelled));
                Assert.Empty(requests.ListByCustomerAndStatus(cancelled.AccountId, (int)pending));
            }
        }

        [Fact]
        public void InvoicesPaymentsAutocreditAndPayFileLog()
        {
            var start = new DateTime(2001, 1, 1).AddMinutes(new Random().Next(1000000));
            var end = start.AddMonths(1);
            Guid postpaidCustomer = Guid.NewGuid(), prepaidCustomer = Guid.NewGuid(), otherPeriodCustomer = Guid.NewGuid();
            var postpaid = Invoice(postpaidCustomer, 1, start, end);
            var prepaid = Invoice(prepaidCustomer, 0, start, end);
            // The creation time is fixed so that SearchPayments can be given the exact timestamp.
            var created = new DateTime(2001, 2, 3, 4, 5, 6);
            var payment = new PaymentData(Guid.Empty, "doc", 12.5m, 1, postpaid.ReferenceNumber) { Invoice = postpaid, CreatedTime = created };
            var file = Guid.NewGuid().ToString("N");
            // Invoices are committed first because the rows of the second batch refer to them, the
            // payments by entity and the autocredit request by postpaid.Id.
            Database.Save(postpaid, prepaid, Invoice(otherPeriodCustomer, 1, start, end.AddDays(1)));
            Database.Save(payment, new PaymentData(Guid.Empty, "doc", 12.5m, 1, prepaid.ReferenceNumber) { Invoice = prepaid, CreatedTime = created },
                new AutocreditRequestData { Invoice = postpaid.Id, Customer = postpaidCustomer, Status = "Pending" },
                new PayFileProcessLogData { Filename = file, Md5Hash = "abc", Timestamp = created });

            using (var invoices = new InvoiceRepository())
            using (var payments = new PaymentRepository())
            using (var autocredits = new AutocreditRequestRepository())
            using (var payFiles = new PayFileProcessLogRepository())
            {
                // The status list of 2 matches the fixed invoice status; the prepaid invoice (type
                // 0) and the one whose EndTime is a day later must not appear.
                var customers = invoices.ListCustomersWithPostpaidInvoice(start, end, new[] { 2 });
                Assert.Contains(postpaidCustomer, customers);
                Assert.DoesNotContain(prepaidCustomer, customers);
                Assert.DoesNotContain(otherPeriodCustomer, customers);
                Assert.Equal(postpaid.Id, invoices.GetCustomerInvoicesByStatus(postpaidCustomer, 2).Single().Id);
                // The same customer with status 1 finds nothing.
                Assert.Empty(invoices.GetCustomerInvoicesByStatus(postpaidCustomer, 1));
                Assert.Equal(postpaid.Id, invoices.GetInvoiceByReferenceNumber(postpaid.ReferenceNumber).Id);
                Assert.Equal(payment.Id, payments.GetPaymentsForInvoice(postpaid.Id).Single().Id);
                Assert.Equal(payment.Id, payments.SearchPayments(postpaid.ReferenceNumber, 12.5m, created).Single().Id);
                // An amount off by 0.1 is expected to find no payment.
                Assert.Empty(payments.SearchPayments(postpaid.ReferenceNumber, 12.6m, created));
                Assert.Equal(postpaidCustomer, autocredits.GetByInvoiceId(postpaid.Id).Customer);
                Assert.Null(autocredits.GetByInvoiceId(prepaid.Id));
                // Both filename and hash must match; a different hash gives null.
                Assert.NotNull(payFiles.GetByFilenameAndHash(file, "abc"));
                Assert.Null(payFiles.GetByFilenameAndHash(file, "abd"));
            }
        }

        [Fact]
        public void ItemsInTheFilteredLanguageCountersUsageGroupsTasksInternationalsCurrencies()
        {
            Guid language = Guid.NewGuid(), otherLanguage = Guid.NewGuid(), customer = Guid.NewGuid();
            var article = Guid.NewGuid().ToString("N");
            DateTime start = new DateTime(2002, 1, 1), end = new DateTime(2002, 2, 1);
            var item = new ItemData { ArticleNumber = article };
            var counter = new CounterTypeData { CounterId = "disk", Item = item };
            var log = new UsageLogData { CustomerId = customer, CounterType = counter, StartTime = start, EndTime = end };
            var task = new TasksToRunData { ItemId = Guid.NewGuid(), TaskType = "Provision" };
            var group = new UpgradeGroupData { Name = article, Items = new List<UpgradeGroupMemberData>() };
            var currency = new CurrencyData(Guid.NewGuid().ToString("N"), "¤");
            // Item, counter and log are saved in this order, each referring to the one before; the
            // group is saved with an empty member list.
            Database.Save(item, counter, log, task, new TasksToRunData { ItemId = task.ItemId, TaskType = "Renew" }, group, currency);
            // The member needs the saved group and item.Id, so it is added and saved in a second
            // batch.
            group.Items.Add(new UpgradeGroupMemberData { Group = group, ItemId = item.Id });
            Database.Save(group.Items[0],
                new InternationalData { EntityFieldName = "Item.Name", ExternalId = item.Id, Language = language, Value = "Disk" },
                new InternationalData { EntityFieldName = "Item.Name", ExternalId = item.Id, Language = otherLanguage, Value = "Disque" },
                new InternationalData { EntityFieldName = "Item.Description", ExternalId = item.Id, Language = language, Value = "Storage" });

            using (var items = new ItemRepository())
            using (var otherItems = new ItemRepository())
            {
                // Each repository has its own session, so the two ItemFilter parameters do not
                // affect each other; the test expects the filter to fill Name and Description from
                // the InternationalData rows of the given language.
                items.EnableFilter("ItemFilter").SetParameter("LanguageId", language);
                otherItems.EnableFilter("ItemFilter").SetParameter("LanguageId", otherLanguage);
                Assert.Equal(new[] { "Disk", "Storage" }, new[] { items.GetById(item.Id).Name, items.GetById(item.Id).Description });
                // otherLanguage has a Name row but no Description row, so Description is expected
                // to be null.
                Assert.Equal(new[] { "Disque", null }, new[] { otherItems.GetById(item.Id).Name, otherItems.GetById(item.Id).Description });
            }
            using (var counters = new CounterTypeRepository())
            using (var logs = new UsageLogRepository())
            {
                counters.EnableFilter("ItemFilter").SetParameter("LanguageId", language);
                logs.EnableFilter("ItemFilter").SetParameter("LanguageId", language);
                // Counter id and article number must both match: "cpu" with the same article gives
                // null.
                Assert.Equal(counter.Id, counters.GetByCounterIdAndArticleNumber("disk", article).Id);
                Assert.Null(counters.GetByCounterIdAndArticleNumber("cpu", article));
                Assert.Equal(log.Id, logs.GetByCustomerAndCounterAndTime(customer, "disk", article, start, end).Id);
                Assert.Equal(log.Id, logs.ListByCustomerAndTime(customer, start, end).Single().Id);
                // The log spans start to end; a window ending one second before end is expected
                // not to include it.
                Assert.Empty(logs.ListByCustomerAndTime(customer, start, end.AddSeconds(-1)));
            }
            using (var groups = new UpgradeGroupRepository())
            using (var tasks = new TaskToRunRepository())
            using (var internationals = new InternationalRepository())
            using (var currencies = new CurrencyRepository())
            {
                Assert.Equal(group.Id, groups.GetGroupsContainingItem(item.Id).Single().Id);
                Assert.Empty(groups.GetGroupsContainingItem(Guid.NewGuid()));
                // The Renew task shares the item id, so only its type keeps it out.
                Assert.Equal(task.Id, tasks.ListByItemIdsAndType(new[] { task.ItemId }, "Provision").Single().Id);
                // There are two Name rows, one per language; the Description row is left out by
                // its field name.
                Assert.Equal(2, internationals.GetByExternalIdAndFieldName(item.Id, "Item.Name").Count);
                Assert.Equal(currency.Id, currencies.GetCurrencyByCode(currency.Code).Id);
                // Currency codes must match exactly; a code with one more character gives null.
                Assert.Null(currencies.GetCurrencyByCode(currency.Code + "x"));
            }
        }

        [Fact]
        public void SequenceCountersReportsSearchableObjectsAndGlobalSearch()
        {
            Guid reseller = Guid.NewGuid(), customer = Guid.NewGuid();
            var token = Guid.NewGuid().ToString("N");
            var counter = new SequenceCounterData { ResellerId = reseller, CounterType = 2, Value = 41 };
            var report = new ReportData { Name = "Sales " + token, Reseller = reseller };
            var searchable = new SearchableObjectData { Name = "Invoice", Enabled = true };
            var invoice = new InvoiceData { CustomerId = customer, Account = reseller, CustomerName = "Zebra " + token };
            Database.Save(counter, report, new ReportData { Name = "Other " + token, Reseller = customer }, searchable, invoice,
                new InvoiceData { CustomerId = customer, CustomerName = "Lion" }, new SearchableObjectData { Name = "Nothing", Enabled = true });

            using (var counters = new SequenceCounterRepository())
            using (var reports = new ReportRepository())
            using (var searchables = new SearchableObjectRepository())
            using (var search = new GlobalSearchResultRawRepository())
            {
                Assert.Equal(41, counters.GetByResellerAndType(reseller, 2).Value);
                // Type 3 for the same reseller has no counter, so null is expected.
                Assert.Null(counters.GetByResellerAndType(reseller, 3));
                // The name is upper-cased, so the test expects the lookup to ignore case.
                Assert.Equal(report.Id, reports.GetByName(report.Name.ToUpperInvariant()).Id);
                // The Other report belongs to the customer, so the reseller has only this one.
                Assert.Equal(report.Id, reports.ListAllReportsByAccount(reseller).Single().Id);
                var ids = searchables.GetAllSearchableObjects().Select(s => s.Id).ToList();
                Assert.Contains(searchable.Id, ids);
                // The result is expected in ascending Id order.
                Assert.Equal(ids.OrderBy(id => id), ids);

                // Only the Zebra invoice holds the token, the Lion invoice does not. With the
                // Administrators role and an unrelated user Guid, the search still returns that
                // invoice, and the hit carries its customer, invoice id, object type, matched
                // value and a relevance of 50.
                var hit = search.GetResults(token, new[] { "Invoice" }, Guid.NewGuid(), new[] { "Administrators" }).Single();
                Assert.Equal(new object[] { customer, invoice.Id, "Invoice", "Zebra " + token, 50 },
                    new object[] { hit.CustomerId, hit.ObjectId, hit.ObjectType, hit.PropertyValue, hit.Relevance });
                // The Reseller role finds the invoice for the reseller named in its Account; the
                // AccountOwner role finds it for its customer but not for the reseller.
                Assert.Single(search.GetResults(token, new[] { "Invoice" }, reseller, new[] { "Reseller" }));
                Assert.Single(search.GetResults(token, new[] { "Invoice" }, customer, new[] { "AccountOwner" }));
                Assert.Empty(search.GetResults(token, new[] { "Invoice" }, reseller, new[] { "AccountOwner" }));
                // Object types that do not include Invoice find nothing, even though a searchable
                // object named Nothing is enabled.
                Assert.Empty(search.GetResults(token, new[] { "Order", "Nothing" }, customer, new[] { "Administrators" }));
            }
        }
    }
}
