/*
 * Checks that FaultContractHandler wraps an exception in a FaultException of FaultInformation.
 * This is checked both when the handler is built directly and when the exception handling block
 * applies the configured policy. The detail carries the message, the exception's short type name
 * and the handling instance id as text, and the fault reason repeats the message.
 */
using System;
using System.Collections.Specialized;
using System.ServiceModel;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Xunit;

namespace Selmevik.Tests.Sdk
{
    /// <summary>
    /// Fault handler: an exception turned into a FaultException carrying FaultInformation,
    /// by the handler as a policy builds it and by the sample configuration's "Service Policy".
    /// </summary>
    public class FaultContractHandlerTests
    {
        [Fact]
        public void ExceptionBecomesAFaultCarryingItsMessageTypeAndHandlingInstance()
        {
            Guid handlingInstance = Guid.NewGuid();
            var fault = Assert.IsType<FaultException<FaultInformation>>(new FaultContractHandler(new NameValueCollection())
                .HandleException(new InvalidOperationException("Invoice is closed."), handlingInstance));
            // LogID is the handling instance id as text, so a logged entry and a returned fault
            // can be matched to each other.
            Assert.Equal(new[] { "Invoice is closed.", "InvalidOperationException", handlingInstance.ToString() },
                new[] { fault.Detail.Message, fault.Detail.ExceptionType, fault.Detail.LogID });
            Assert.Equal(new[] { "Invoice is closed.", "Sender" }, new[] { fault.Reason.ToString(), fault.Code.Name });

            var thrown = Assert.Throws<FaultException<FaultInformation>>(() => ExceptionPolicy.HandleException(new ArgumentException("No such account."), "Service Policy"));
            Assert.Equal(new[] { "No such account.", "ArgumentException" }, new[] { thrown.Detail.Message, thrown.Detail.ExceptionType });
            // Through the policy the id comes from the handling block, so only its form is
            // checked: it must parse as a non-empty Guid.
            Assert.NotEqual(Guid.Empty, Guid.Parse(thrown.Detail.LogID));
        }
    }
}
