/*
 * Data contract holding a rendered report's text content, its named output parameters and the
 * report it came from.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    [DataContract]
    public class ReportRenderResult
    {
        /// <summary>
        /// Content starts empty and the dictionary is allocated, so neither is null after
        /// construction.
        /// </summary>
        public ReportRenderResult()
        {
            Content = String.Empty;
            OutputParameters = new Dictionary<string, object>();
        }

        [DataMember]
        public string Content { get; set; }

        [DataMember]
        public Dictionary<string, object> OutputParameters { get; set; }

        [DataMember]
        public Report Report { get; set; }
    }
}
