using System.IO;
using System.Collections.Generic;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.BusinessObjects;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
	/// <summary>
	/// DetectFile and ParseFile both read from the stream, so the stream position matters between
	/// the two calls.
	/// </summary>
	public interface IPayFileProcessorPlugin : IPlugin
	{
		string Description { get; }
		IList<Payment> ParseFile(Stream fileStream);
		bool DetectFile(Stream fileStream);
	}
}
