/*
 * Runs on a fresh thread, so no context left on the test thread by other code interferes. It
 * checks that creating an ExecutionContext makes it Current, that an extension added to it is
 * found again by its type, and that Dispose sets Current back to null.
 */
using System.Threading;
using ExecutionContext = Selmevik.Common.ExecutionContext;
using Selmevik.Common;
using Xunit;

namespace Selmevik.Tests.Common
{
    public class ExecutionContextTests
    {
        private class Marker
        {
        }

        [Fact]
        public void ContextOnAPlainThreadIsCurrentCarriesItsExtensionsAndIsClearedOnDispose()
        {
            ExecutionContext seen = null, afterDispose = null, created = null;
            Marker found = null, marker = new Marker();
            var thread = new Thread(() =>
            {
                created = ExecutionContext.CreateExecutionContext();
                created.AddExtension(marker);
                seen = ExecutionContext.Current;
                found = ExecutionContext.Current.Extension<Marker>();
                created.Dispose();
                afterDispose = ExecutionContext.Current;
            });
            thread.Start();
            thread.Join();

            Assert.Same(created, seen);
            Assert.Same(marker, found);
            Assert.Null(afterDispose);
        }
    }
}
