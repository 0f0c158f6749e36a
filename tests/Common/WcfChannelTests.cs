using System;
using System.Runtime.ExceptionServices;
using System.ServiceModel;
using System.Threading;
using Selmevik.Stubs.AccountService;
using Selmevik.Common;
using Xunit;
using ExecutionContext = Selmevik.Common.ExecutionContext;
using FaultInformation = Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation;
using IAccountApi = Selmevik.Billing.Core.Sdk.SelmevikAccountApi.ISelmevikAccountApi;

namespace Selmevik.Tests.Common
{
    /// <summary>
    /// Client channels to the account service stand-in, made from the sample configuration's
    /// endpoint WSFederationHttpBinding_ISelmevikAccountApi.
    /// </summary>
    public class WcfChannelTests
    {
        private const string Endpoint = "WSFederationHttpBinding_ISelmevikAccountApi";

        public WcfChannelTests()
        {
            // Every test instance asks for the shared service host at the default address before
            // any channel is made.
            AccountServiceHost.Shared(AccountServiceHost.DefaultAddress);
        }

        /// <summary>
        /// Runs the action on a new thread inside an execution context of its own, disposed after.
        /// </summary>
        internal static void InContext(Action action)
        {
            // An unhandled exception on a plain thread would end the process, so it is captured
            // there and rethrown on the test thread with its original stack.
            ExceptionDispatchInfo failure = null;
            var thread = new Thread(() =>
            {
                // Disposing the context after the action closes the channels cached in it, which
                // the tests check through the channel state.
                using (ExecutionContext.CreateExecutionContext())
                {
                    try { action(); }
                    catch (Exception ex) { failure = ExceptionDispatchInfo.Capture(ex); }
                }
            });
            thread.Start();
            thread.Join();
            failure?.Throw();
        }

        private static IAccountApi GetChannel()
        {
            return WcfChannelCache.Instance.GetChannel<IAccountApi>(Endpoint, false);
        }

        private static CommunicationState State(IAccountApi channel)
        {
            // Channel proxies also implement ICommunicationObject, which exposes the state being
            // checked.
            return ((ICommunicationObject)channel).State;
        }

        [Fact]
        public void ChannelIsCachedPerExecutionContextAndClosedWithIt()
        {
            IAccountApi first = null, again = null, other = null;
            InContext(() =>
            {
                first = GetChannel();
                again = GetChannel();
                Assert.Equal("ping", first.Echo("ping"));
            });
            // A second context must get a channel of its own, and by then the first context's
            // channel is closed.
            InContext(() => other = GetChannel());

            Assert.Same(first, again);
            Assert.NotSame(first, other);
            Assert.Equal(CommunicationState.Closed, State(first));
        }

        [Fact]
        public void GetChannelOutsideAnExecutionContextIsRefused()
        {
            Exception refused = null;
            // A plain thread has no ExecutionContext, so GetChannel is expected to throw
            // InvalidOperationException.
            var thread = new Thread(() => refused = Record.Exception(() => GetChannel()));
            thread.Start();
            thread.Join();

            Assert.IsType<InvalidOperationException>(refused);
        }

        [Fact]
        public void DisposeChannelClosesItAndTheNextCallOpensAnother()
        {
            InContext(() =>
            {
                IAccountApi first = GetChannel();
                first.Echo("one");
                WcfChannelCache.Instance.DisposeChannel<IAccountApi>();
                IAccountApi second = GetChannel();

                Assert.Equal(CommunicationState.Closed, State(first));
                Assert.NotSame(first, second);
                Assert.Equal("two", second.Echo("two"));
            });
        }

        [Fact]
        public void HandleExceptionDropsTheChannelAfterAServiceFaultAndAfterACommunicationError()
        {
            InContext(() =>
            {
                IAccountApi faulted = GetChannel();
                var fault = Assert.Throws<FaultException<FaultInformation>>(() => faulted.GetAllCountries());
                WcfChannelCache.Instance.HandleException<IAccountApi>(fault);
                IAccountApi next = GetChannel();

                Assert.Equal(CommunicationState.Closed, State(faulted));
                Assert.NotSame(faulted, next);
                Assert.Equal("again", next.Echo("again"));

                // A communication error handed in without a failing call still closes the current
                // channel.
                WcfChannelCache.Instance.HandleException<IAccountApi>(new CommunicationException("connection lost"));
                Assert.Equal(CommunicationState.Closed, State(next));
                Assert.NotSame(next, GetChannel());
            });
        }

        [Fact]
        public void AdvancedServiceChannelManagerKeepsOneChannelUntilDisposed()
        {
            // The manager works without an ExecutionContext, so this test runs directly on the
            // test thread.
            var manager = new AdvancedServiceChannelManager<IAccountApi>(Endpoint);
            IAccountApi channel = manager.OpenChannel(false);

            Assert.Equal("hello", channel.Echo("hello"));
            Assert.Same(channel, manager.OpenChannel(false));
            Assert.Same(channel, manager.GetService());
            manager.Dispose();
            Assert.Equal(CommunicationState.Closed, State(channel));
        }
    }
}
