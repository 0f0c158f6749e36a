// Runs the domain registration stand-in (see DomainRegistrationServer.cs) as a program:
//   mono DomainRegistration.exe [url [username password [registered-domain ...]]]
// The defaults match the domainServiceClient section of example/App.config.
using System;
using System.Linq;

namespace DomainRegistration
{
    public static class Program
    {
        public const string DefaultUrl = "http://127.0.0.1:8731/domainreg/";
        public const string DefaultUsername = "billing";
        public const string DefaultPassword = "billing-domains";
        public static readonly string[] DefaultDomains = { "selmevik.example", "registered.example" };

        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : DefaultUrl;
            string username = args.Length > 2 ? args[1] : DefaultUsername;
            string password = args.Length > 2 ? args[2] : DefaultPassword;
            string[] domains = args.Length > 3 ? args.Skip(3).ToArray() : DefaultDomains;

            using (var server = new DomainRegistrationServer(url, username, password, domains))
            {
                server.Start();
                Console.WriteLine("Domain registration stand-in on {0} ({1} registered domains). Press Enter to stop.", url, domains.Length);
                Console.ReadLine();
            }
        }
    }
}
