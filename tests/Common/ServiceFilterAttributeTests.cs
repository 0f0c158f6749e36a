/*
 * Checks on a fresh thread that ServiceFilterAttribute creates an ExecutionContext when an action
 * starts and keeps the existing one when called again for the same action. It also checks that
 * OnResultExecuted disposes the context together with its disposable extensions and clears
 * Current.
 */
using System;
using System.Threading;
using System.Web.Mvc;
using ExecutionContext = Selmevik.Common.ExecutionContext;
using Selmevik.Common;
using Xunit;

namespace Selmevik.Tests.Common
{
    public class ServiceFilterAttributeTests
    {
        /// <summary>
        /// Records its own disposal, so adding it as an extension shows whether disposing the
        /// context disposes its extensions.
        /// </summary>
        private class Channel : IDisposable
        {
            public bool Disposed;

            public void Dispose()
            {
                Disposed = true;
            }
        }

        [Fact]
        public void ActionGetsOneContextThatIsDisposedAfterItsResult()
        {
            ExecutionContext first = null, second = null, afterResult = null;
            var channel = new Channel();
            var thread = new Thread(() =>
            {
                var filter = new ServiceFilterAttribute();
                filter.OnActionExecuting(new ActionExecutingContext());
                first = ExecutionContext.Current;
                first.AddExtension(channel);
                // A second filter on the same action keeps the context it finds.
                filter.OnActionExecuting(new ActionExecutingContext());
                second = ExecutionContext.Current;
                // Ending the result disposes the context and with it the channel extension, and
                // Current becomes null.
                filter.OnResultExecuted(new ResultExecutedContext());
                afterResult = ExecutionContext.Current;
            });
            thread.Start();
            thread.Join();

            Assert.NotNull(first);
            Assert.Same(first, second);
            Assert.True(channel.Disposed);
            Assert.Null(afterResult);
        }
    }
}
