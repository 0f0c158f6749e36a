/*
 * Builds a WS-Trust RequestSecurityToken as XML, sends it over a one-off channel to the issuer
 * named in the factory's federation binding, and turns the first token in the reply into a bearer
 * GenericXmlSecurityToken. The issuer channel factory lives for a single call and is aborted
 * afterwards; nothing is cached, so each call makes a new request to the issuer.
 */
using System;
using System.IdentityModel.Tokens;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Xml;
using System.Xml.Linq;

namespace Selmevik.Common
{
    /// <summary>
    /// Gives the token that a channel of a SelmevikChannelFactory presents to its service. When the
    /// factory's binding names a token issuer, a token for the service is asked from the issuer
    /// (WS-Trust 1.3 Issue, acting as the caller when a caller token is given). Otherwise the caller
    /// token itself is returned, which is null when identity delegation is off.
    /// </summary>
    public class WcfTokenProvider
    {
        /// <summary>
        /// The issuer's WS-Trust 1.3 Issue operation, message in and message out.
        /// </summary>
        [ServiceContract]
        public interface ISecurityTokenService
        {
            /// <summary>
            /// ReplyAction "*" accepts the reply whatever action the issuer puts on it, so faults
            /// and responses both arrive as a Message to inspect.
            /// </summary>
            [OperationContract(Action = TrustNamespace + "/RST/Issue", ReplyAction = "*")]
            Message Issue(Message request);
        }

        private const string TrustNamespace = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
        private const string Trust14Namespace = "http://docs.oasis-open.org/ws-sx/ws-trust/200802";
        private const string PolicyNamespace = "http://schemas.xmlsoap.org/ws/2004/09/policy";
        private const string AddressingNamespace = "http://www.w3.org/2005/08/addressing";

        public SecurityToken GetTokenForCallerToken<T>(SecurityToken callerToken, SelmevikChannelFactory<T> factory) where T : class
        {
            // Any binding other than WSFederationHttpBinding, or one without an issuer address,
            // takes no issuer round trip.
            WSFederationHttpBinding binding = factory.Endpoint.Binding as WSFederationHttpBinding;
            if (binding == null || binding.Security.Message.IssuerAddress == null)
            {
                return callerToken;
            }

            XNamespace wst = TrustNamespace, wsp = PolicyNamespace, wsa = AddressingNamespace;
            // AppliesTo carries the service's absolute address so the issuer scopes the token to
            // that service; the Bearer key type asks for a token without a proof key.
            XElement request = new XElement(wst + "RequestSecurityToken",
                new XElement(wst + "RequestType", TrustNamespace + "/Issue"),
                new XElement(wsp + "AppliesTo",
                    new XElement(wsa + "EndpointReference", new XElement(wsa + "Address", factory.Endpoint.Address.Uri.AbsoluteUri))),
                new XElement(wst + "KeyType", TrustNamespace + "/Bearer"));
            if (callerToken != null)
            {
                // The caller token is serialized into a separate document and its root placed
                // under ActAs, which is in the WS-Trust 1.4 namespace while the rest of the
                // request stays in 1.3.
                XDocument actAs = new XDocument();
                using (XmlWriter writer = actAs.CreateWriter())
                {
                    WSSecurityTokenSerializer.DefaultInstance.WriteToken(writer, callerToken);
                }
                request.Add(new XElement((XNamespace)Trust14Namespace + "ActAs", actAs.Root));
            }

            // Without an issuer binding, a WS2007HttpBinding with security mode None is used.
            Binding issuerBinding = binding.Security.Message.IssuerBinding ?? new WS2007HttpBinding(SecurityMode.None);
            ChannelFactory<ISecurityTokenService> issuerFactory = new ChannelFactory<ISecurityTokenService>(issuerBinding, binding.Security.Message.IssuerAddress);
            try
            {
                Message reply = issuerFactory.CreateChannel().Issue(Message.CreateMessage(issuerBinding.MessageVersion,
                    TrustNamespace + "/RST/Issue", request.CreateReader()));
                if (reply.IsFault)
                {
                    // The fault reason is read from at most 64 KB of the fault message.
                    throw new SecurityTokenException("The token issuer refused the request: "
                        + MessageFault.CreateFault(reply, 65536).Reason.GetMatchingTranslation().Text);
                }
                XElement response = (XElement)XNode.ReadFrom(reply.GetReaderAtBodyContents());

                // Takes the first child of the first RequestedSecurityToken; First throws if the
                // reply contains none.
                XElement issued = response.Descendants(wst + "RequestedSecurityToken").Elements().First();
                XmlDocument document = new XmlDocument();
                document.Load(issued.CreateReader());
                // The token is valid from now with no expiry and has no proof token, references or
                // policies, in line with the Bearer request.
                return new GenericXmlSecurityToken(document.DocumentElement, null, DateTime.UtcNow, DateTime.MaxValue, null, null, null);
            }
            finally
            {
                // Abort runs on success and failure alike and, unlike Close, does not throw when
                // the channel factory is faulted.
                issuerFactory.Abort();
            }
        }
    }
}
