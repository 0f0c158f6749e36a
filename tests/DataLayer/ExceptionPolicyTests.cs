using System;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Xunit;

namespace Selmevik.Tests.DataLayer
{
    public class ExceptionPolicyTests
    {
        [Fact]
        public void SdkPolicyRethrowsTheFailureOfARepositoryQuery()
        {
            // Disposing the repository closes its own session, so the query inside the try fails;
            // the sample configuration's "SDK Policy" tells the repository to rethrow it instead of
            // returning null.
            var repository = new InvoiceRepository();
            repository.Dispose();

            Assert.Throws<ObjectDisposedException>(() => repository.GetCustomerInvoicesByStatus(Guid.NewGuid(), 0));
        }
    }
}
