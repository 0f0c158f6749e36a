using System.Runtime.Serialization;

namespace Selmevik.Billing.Core.Sdk.Utils.Email
{
    /// <summary>
    /// An attachment of a mail sent through ISelmevikBillingApi.SendMail. Nothing in these
    /// libraries reads its members, so it declares none.
    /// </summary>
    [DataContract]
    public class MailAttachment
    {
    }
}
