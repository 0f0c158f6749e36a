/*
 * Turns an exception handled by an Enterprise Library exception policy into a WCF FaultException
 * that carries a FaultInformation contract, so the error can be returned to a service client.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;

using System.ServiceModel;


namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    [ConfigurationElementType(typeof(CustomHandlerData))]
    public class FaultContractHandler : IExceptionHandler
    {
        /// <summary>
        /// Accepts the configured attribute collection and ignores it, because the handler has no
        /// settings.
        /// </summary>
        public FaultContractHandler(NameValueCollection ignore)
        {
        }
        #region IExceptionHandler Members

        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            FaultInformation faultInformation = new FaultInformation();
            faultInformation.Message = exception.Message;
            // The handling-instance Guid becomes LogID, so the fault a client receives can be
            // matched with other output from the same handling instance.
            faultInformation.LogID = handlingInstanceId.ToString();
            faultInformation.ExceptionType = exception.GetType().Name;

            // The fault code is Sender, and the reason text repeats the original message.
            return new FaultException<FaultInformation>(faultInformation, new FaultReason(exception.Message), new FaultCode("Sender"));
        }

        #endregion
    }
}
