/*
 * Runs a local domain registration server for the test class and checks DomainHelper against it.
 * The tests cover punycode encoding and decoding of an internationalized name, a single existence
 * check, a list check, and the asynchronous check with its completion handler. The server knows
 * only one registered name, so any other name reads as free. xUnit creates the fixture once for
 * the class and disposes of it after the last test, so all the service tests share one running
 * server.
 */
using System;
using System.Collections.Generic;
using DomainRegistration;
using Selmevik.Billing.Core.Sdk.BusinessLogic;
using Selmevik.Billing.Core.Sdk.Configuration;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Hosts the domain registration stand-in on the URL and credentials of the sample
    /// configuration's domainServiceClient section, holding one registered domain.
    /// </summary>
    public class DomainServiceFixture : IDisposable
    {
        /// <summary>
        /// The only name the server reports as existing.
        /// </summary>
        public const string Registered = "registered-domain.example";
        private readonly DomainRegistrationServer server;

        public DomainServiceFixture()
        {
            var client = DomainServiceClient.Instance;
            // The server listens on the client's configured URL and expects the client's
            // credentials, so DomainHelper reaches it without any change to configuration.
            server = new DomainRegistrationServer(client.Url, client.credentials.Username, client.credentials.Password, new[] { Registered });
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    public class DomainTests : IClassFixture<DomainServiceFixture>
    {
        private const string Free = "free-domain.example";

        [Fact]
        public void InternationalizedNameIsEncodedToPunycodeAndDecodedBack()
        {
            string encoded = DomainHelper.EncodeDomainName("bücher-ålesund.example");

            // Each label is converted on its own: the non-ASCII label gets the xn-- prefix and the
            // plain ASCII label is left as it is.
            Assert.Equal("xn--bcher-lesund-ycb03a.example", encoded);
            Assert.Equal("bücher-ålesund.example", DomainHelper.DecodeDomainName(encoded));
        }

        [Fact]
        public void CheckDomainExistenceAsksTheService()
        {
            var helper = new DomainHelper();

            Assert.True(helper.CheckDomainExistence(DomainServiceFixture.Registered));
            Assert.False(helper.CheckDomainExistence(Free));
        }

        [Fact]
        public void CheckDomainsExistenceGivesOneStatusPerNameInOrder()
        {
            var statuses = new DomainHelper().CheckDomainsExistence(new List<string> { Free, DomainServiceFixture.Registered });

            // Statuses come back in the order the names were given, not sorted, so here the free
            // name comes first.
            Assert.Equal(new[] { Free, DomainServiceFixture.Registered }, statuses.ConvertAll(s => s.DomainName));
            Assert.Equal(new[] { false, true }, statuses.ConvertAll(s => s.Exists));
        }

        [Fact]
        public void CheckDomainNamesAsyncCallsTheHandlerWithTheStatuses()
        {
            var done = new System.Threading.ManualResetEventSlim();
            DomainHelper.DomainCheckCompletedEventArgs result = null;

            new DomainHelper().CheckDomainNamesAsync(new[] { DomainServiceFixture.Registered, Free }, (sender, args) => { result = args; done.Set(); });

            // Waits at most 30 seconds for the handler, so a handler that never runs fails the
            // test here instead of hanging it.
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            Assert.Equal(new[] { DomainServiceFixture.Registered, Free }, result.DomainStatuses.ConvertAll(s => s.DomainName));
            Assert.Equal(new[] { true, false }, result.DomainStatuses.ConvertAll(s => s.Exists));
        }
    }
}
