/*
 * Plugin that parses a report string into a list of usage log entries.
 */
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface IUsageLogParser : IPlugin
	{
        IList<UsageLogEntry> Parse( string report );
	}
}
