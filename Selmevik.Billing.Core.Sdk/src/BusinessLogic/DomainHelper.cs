/*
 * Converts domain names between internationalized and ASCII forms and asks a remote domain
 * registration service whether names exist. Encoding and decoding use IDNLib and fall back to the
 * input on any exception. Each existence check creates a service proxy, sets its URL and
 * credentials from the DomainServiceClient configuration, and reads an "exists" node from a
 * completed and successful response; any other outcome reports the domain as existing.
 * CheckDomainNamesAsync runs the batch check on the thread pool and passes its statuses to a
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.SelmevikDomainRegistrationApi;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.Logging;
using System.Threading;
using Selmevik.Billing.Core.Sdk.ActionTrail;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class DomainHelper
    {
        public static string DecodeDomainName(string domainName)
        {
            try
            {
                // Encoding first and then decoding turns both Unicode input and already encoded
                // ASCII input into the Unicode form. Null or empty input is returned as given.
                return String.IsNullOrEmpty(domainName) ? domainName : SimpleDnsPlus.IDNLib.Decode(SimpleDnsPlus.IDNLib.Encode(domainName));
            }
            catch (Exception)
            {
                return domainName;
            }
        }

        public static string EncodeDomainName(string domainName)
        {
            try
            {
                return String.IsNullOrEmpty(domainName) ? domainName : SimpleDnsPlus.IDNLib.Encode(domainName);
            }
            catch (Exception)
            {
                return domainName;
            }
        }

        public bool CheckDomainExistence(string domainName)
        {
            // The default is true, so no response, an incomplete or failed response, or a missing
            // node all report the domain as existing.
            bool result = true;

            using (SelmevikDomainRegistrationService domainService = new SelmevikDomainRegistrationService())
            {
                domainService.Url = Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.Url;
                domainService.Credentials = new System.Net.NetworkCredential(Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.credentials.Username,
                    Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.credentials.Password);

                xsdSelmevik_DomainRegistrationResponse response = domainService.DomainCheck(domainName);
                if (response != null && response.completed == 1 && response.success == 1)
                {
                    if (response.response != null)
                    {
                        // The payload is cast to an XmlNode array, and the cast throws if it holds
                        // another type. With several "exists" nodes, the last one wins.
                        foreach (System.Xml.XmlNode node in (System.Xml.XmlNode[])response.response)
                        {
                            if (node.Name == "exists")
                            {
                                // TryParse sets result to false when the text is not a valid
                                // boolean, so an unparseable node reports the domain as not
                                // existing.
                                Boolean.TryParse(node.InnerText, out result);
                            }
                        }
                    }
                }
            }

            return result;
        }

        public delegate void DomainCheckCompleted(object sender, DomainCheckCompletedEventArgs args);

        public class DomainCheckCompletedEventArgs
        {
            public List<DomainStatus> DomainStatuses { get; set; }

            /// <summary>
            /// Starting with an empty list lets handlers enumerate the statuses without a null
            /// check.
            /// </summary>
            public DomainCheckCompletedEventArgs()
            {
                DomainStatuses = new List<DomainStatus>();
            }
        }

        public List<DomainStatus> CheckDomainsExistence(List<string> domainNames)
        {
            List<DomainStatus> domainStatuses = new List<DomainStatus>();

            using (SelmevikDomainRegistrationService domainService = new SelmevikDomainRegistrationService())
            {
                domainService.Credentials = new System.Net.NetworkCredential(Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.credentials.Username,
                    Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.credentials.Password);
                domainService.Url = Billing.Core.Sdk.Configuration.DomainServiceClient.Instance.Url;
                // This static setting affects all later HTTP connections in the process, not only
                // this proxy.
                System.Net.ServicePointManager.Expect100Continue = false;

                foreach (string domainName in domainNames)
                {
                    var ds = new DomainStatus
                    {
                        DomainName = domainName,
                        Exists = true
                    };

                    // The status is added before the call and updated through the same reference.
                    // Every name, duplicates included, gets one entry in input order, starting as
                    // existing.
                    domainStatuses.Add(ds);

                    LoggingHelper.LogActionTrail(
                        TrailType.Trace,
                        "Trace",
                        "CheckDomainsExistence",
                        String.Format("Checking existence of domain {0}", domainName),
                        string.Empty,
                        Thread.CurrentPrincipal.Identity.Name,
                        new Dictionary<string, object>()
                        );

                    // An exception from the service call leaves this method, so none of the
                    // statuses collected so far are returned.
                    var response = domainService.DomainCheck(domainName);

                    // The log text begins with the local time and gathers the completion flags and
                    // each node's name and text.
                    var logString = System.DateTime.Now + System.Environment.NewLine;
                    if (response != null)
                    {
                        logString += String.Format("Completed:{0};Success:{1};{2}", response.completed, response.success, System.Environment.NewLine);
                        if (response.completed == 1 && response.success == 1)
                        {
                            if (response.response != null)
                            {
                                foreach (System.Xml.XmlNode node in (System.Xml.XmlNode[])response.response)
                                {
                                    logString += String.Format("Node:Name:{0};InnerText:{1};{2}", node.Name, node.InnerText, System.Environment.NewLine);

                                    if (node.Name == "exists")
                                    {
                                        var exists = true;
                                        // As in CheckDomainExistence, unparseable text sets the
                                        // status to false despite the initial true value.
                                        Boolean.TryParse(node.InnerText, out exists);
                                        ds.Exists = exists;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        logString += String.Format("Got no response from DomainCheck for domain {0}.", domainName);
                    }

                    LoggingHelper.LogActionTrail(
                        TrailType.Trace,
                        "Debug",
                        "CheckDomainsExistence",
                        String.Format("Response log for domain {0}: {1}", domainName, logString),
                        string.Empty,
                        Thread.CurrentPrincipal.Identity.Name,
                        new Dictionary<string, object>()
                        );
                }
            }

            return domainStatuses;
        }

        /// <summary>
        /// Checks the names as CheckDomainsExistence does on a pool thread, then calls the handler
        /// with the statuses.
        /// </summary>
        public void CheckDomainNamesAsync(string[] domainNames, DomainCheckCompleted handler)
        {
            // The caller returns at once, and the handler later runs on a pool thread with this
            // helper as sender.
            ThreadPool.QueueUserWorkItem(state =>
                handler(this, new DomainCheckCompletedEventArgs { DomainStatuses = CheckDomainsExistence(domainNames.ToList()) }));
        }

    }
}
