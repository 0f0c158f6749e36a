/*
 * A serializable data contract with three string members that describe an error: its message, its
 * exception type and a log identifier.
 */
using System;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.Exceptions
{
    /// <summary>
    /// GeneralFaultInformation custom WCF error handling object 
    /// </summary>
    [DataContract]
    public class FaultInformation
    {
        [DataMember]
        public String Message { get; set; }

        [DataMember]
        public String ExceptionType { get; set; }

        [DataMember]
        public string LogID { get; set; }
    }
}
