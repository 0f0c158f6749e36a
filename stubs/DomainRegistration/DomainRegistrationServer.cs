// Stand-in for the domain registration web service that the Sdk's SelmevikDomainRegistrationService
// proxy calls (SOAP 1.1, document/literal, namespace http://tempuri.org/): only its DomainCheck
// operation. It holds a list of registered domains, asks for HTTP Basic credentials and answers
// only the user name and password it was given; listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;

namespace DomainRegistration
{
    public class DomainRegistrationServer : IDisposable
    {
        private const string ServiceNamespace = "http://tempuri.org/";
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> registeredDomains = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly string username;
        private readonly string password;
        private Thread worker;

        /// <param name="url">Where to listen, e.g. http://127.0.0.1:8731/domainreg/ (host must be 127.0.0.1).</param>
        public DomainRegistrationServer(string url, string username, string password, IEnumerable<string> registeredDomains)
        {
            var uri = new Uri(url);
            if (uri.Host != "127.0.0.1")
                throw new ArgumentException("The stand-in listens on 127.0.0.1 only.", "url");
            this.username = username;
            this.password = password;
            foreach (var domain in registeredDomains)
                this.registeredDomains.Add(domain);
            listener.Prefixes.Add(uri.GetLeftPart(UriPartial.Path).TrimEnd('/') + "/");
            // The Basic challenge is answered here rather than by the listener: Mono's listener,
            // answering it itself, fails when it is stopped at that moment.
            listener.AuthenticationSchemes = AuthenticationSchemes.Anonymous;
        }

        public void Start()
        {
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true, Name = "DomainRegistration" };
            worker.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Write(context.Response, 500, Fault("soap:Server", ex.Message));
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string authorization = context.Request.Headers["Authorization"];
            string given = null;
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                given = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            if (given != username + ":" + password)
            {
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"DomainRegistration\"");
                Write(context.Response, 401, string.Empty);
                return;
            }

            var request = new XmlDocument();
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                request.LoadXml(reader.ReadToEnd());
            var ns = new XmlNamespaceManager(request.NameTable);
            ns.AddNamespace("soap", SoapNamespace);
            ns.AddNamespace("t", ServiceNamespace);

            var operation = request.SelectSingleNode("/soap:Envelope/soap:Body/t:DomainCheck", ns);
            if (operation == null)
            {
                Write(context.Response, 500, Fault("soap:Client", "Only DomainCheck is served by this stand-in."));
                return;
            }
            var domainNode = operation.SelectSingleNode("t:domain", ns);
            string domain = domainNode == null ? string.Empty : domainNode.InnerText.Trim();

            // completed: the request was processed; success: the check could be made on this name.
            string result = domain.Length == 0
                ? "<completed>1</completed><success>0</success><response><error>No domain given.</error></response>"
                : String.Format("<completed>1</completed><success>1</success><response><domain>{0}</domain><exists>{1}</exists></response>",
                    SecurityElement.Escape(domain), registeredDomains.Contains(domain) ? "true" : "false");
            Write(context.Response, 200, Envelope(
                "<DomainCheckResponse xmlns=\"" + ServiceNamespace + "\"><DomainCheckResult>" + result + "</DomainCheckResult></DomainCheckResponse>"));
        }

        private static string Fault(string code, string message)
        {
            return Envelope("<soap:Fault><faultcode>" + code + "</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring></soap:Fault>");
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
        }

        private static void Write(HttpListenerResponse response, int status, string content)
        {
            var bytes = Encoding.UTF8.GetBytes(content);
            response.StatusCode = status;
            if (bytes.Length > 0)
                response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
