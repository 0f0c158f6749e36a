/*
 * Messaging plugin that holds string settings, takes settings through Init, and sends a message
 * with subject, body, PDF attachment and account id; the second overload adds cc and bcc.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.Plugins
{
	public interface IMessagingPlugin : IPlugin
	{
		Dictionary<string, string> Settings { get; set; }

		void Init(Dictionary<string, string> settings);

		void SendMessage( string recipient, string subject, string body, string pdf_attachment, Guid accountId );
		void SendMessage( string recipient, string cc, string bcc, string subject, string body, string pdf_attachment, Guid accountId );
    }
}
