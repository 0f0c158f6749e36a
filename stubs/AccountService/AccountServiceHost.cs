// Stand-in for the host of the Selmevik account service: runs SelmevikAccountService on
// basicHttpBinding at an address on 127.0.0.1, as a program or inside another process (tests).
using System;
using System.ServiceModel;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;

namespace Selmevik.Stubs.AccountService
{
    public static class AccountServiceHost
    {
        public const string DefaultAddress = "http://127.0.0.1:8732/SelmevikAccountApi";

        /// <summary>
        /// The id of the master account of the sample data.
        /// </summary>
        public static readonly Guid MasterAccountId = new Guid("5e1a0000-0000-4000-8000-000000000001");

        private static readonly object SharedLock = new object();
        private static SelmevikAccountService shared;

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            ServiceHost host = Start(WithSampleData(new SelmevikAccountService()), address);
            Console.WriteLine("Account service stand-in listening on {0}; press Enter to stop.", address);
            Console.ReadLine();
            host.Close();
        }

        /// <summary>
        /// Opens a host for the service at the address.
        /// </summary>
        public static ServiceHost Start(SelmevikAccountService service, string address)
        {
            ServiceHost host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(typeof(ISelmevikAccountApi), new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact }, string.Empty);
            host.Open();
            return host;
        }

        /// <summary>
        /// The one service of this process at the address, with the sample data, started on the
        /// first call. Callers add their own data to it. The process's configuration names the
        /// client endpoint of the service.
        /// </summary>
        public static SelmevikAccountService Shared(string address)
        {
            lock (SharedLock)
            {
                if (shared == null)
                {
                    SelmevikAccountService service = WithSampleData(new SelmevikAccountService());
                    Start(service, address);
                    // Mono's WCF fills its cache of contract configuration names without a lock
                    // when a client channel factory first reads its endpoint from the configuration;
                    // the first read is made here, before any caller is handed the service.
                    new ChannelFactory<ISelmevikAccountApi>("*").Abort();
                    shared = service;
                }
                return shared;
            }
        }

        /// <summary>
        /// The master account with its address and user, and the countries and languages.
        /// </summary>
        public static SelmevikAccountService WithSampleData(SelmevikAccountService service)
        {
            Country finland = new Country { Id = Guid.NewGuid(), Code = "FI", Name = "Finland", Tag = "EU" };
            service.Add(finland);
            service.Add(new Country { Id = Guid.NewGuid(), Code = "SE", Name = "Sweden", Tag = "EU" });
            service.Add(new Country { Id = Guid.NewGuid(), Code = "NO", Name = "Norway", Tag = "NONEU" });
            service.Add(new Country { Id = Guid.NewGuid(), Code = "US", Name = "United States", Tag = "NONEU" });
            Language english = new Language { Id = Guid.NewGuid(), Code = "EN", Name = "English" };
            service.Add(english);
            service.Add(new Language { Id = Guid.NewGuid(), Code = "FI", Name = "Finnish" });
            service.Add(new Language { Id = Guid.NewGuid(), Code = "SV", Name = "Swedish" });

            AccountAddress address = new AccountAddress
            {
                Id = Guid.NewGuid(), CompanyName = "Selmevik", Address = "Main street 1", City = "Helsinki",
                Zip = "00100", Email = "billing@example.com", Country = finland
            };
            service.Add(address);
            service.Add(new Account
            {
                Id = MasterAccountId, Name = "master", CompanyName = "Selmevik", Type = "Reseller", State = "OK",
                DefaultLanguageId = english.Id, MainAddressId = address.Id, BillingAddressId = address.Id, ShippingAddressId = address.Id
            });
            service.MasterAccountId = MasterAccountId;
            service.AddUser("admin", MasterAccountId);
            return service;
        }
    }
}
