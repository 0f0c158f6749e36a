/*
 * Declares the WCF service contract that a client channel or proxy uses to call a remote account
 * service with blocking request-reply calls. Each method is one SOAP operation, identified on the
 * wire by its Action and ReplyAction URIs. Each also declares FaultInformation as a typed fault,
 * so a failure the service reports with that type reaches the caller as
 * FaultException<FaultInformation> rather than as a plain fault. Endpoint configuration names the
 * ConfigurationName value as its contract to bind this interface to an address and binding. The
 * interface holds no state, so call order, sessions and lifetime are set by whatever channel
 * implements it.
 */
namespace Selmevik.Billing.Core.Sdk.SelmevikAccountApi {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="SelmevikAccountApi.ISelmevikAccountApi")]
    public interface ISelmevikAccountApi {
        
        /// <summary>
        /// String in, string out, with no domain types, so this call can exercise the channel and
        /// the fault path with the smallest possible message. The fault Namespace is written as two
        /// literals joined with +. The compiler folds them into one constant, so where the split
        /// falls does not matter. What matters is that the joined text matches the fault's data
        /// contract namespace on the wire. If it does not, the detail is not read as
        /// FaultInformation and the caller gets a non-generic fault instead.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/Echo", ReplyAction="http://tempuri.org/ISelmevikAccountApi/EchoResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/EchoFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        string Echo(string message);
        
        /// <summary>
        /// One Guid goes out and one Account comes back. Guid is a value type, so the request can
        /// never carry a null id. Only the service decides whether an id leads to a result.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetParentAccount", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetParentAccountResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetParentAccountFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetParentAccount(System.Guid accountId);
        
        /// <summary>
        /// Fetches a single Account per round trip. When several ids are needed, GetAccounts below
        /// sends them in one message instead of making one call each.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountById", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountByIdResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountByIdFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetAccountById(System.Guid accountId);
        
        /// <summary>
        /// Sends an array of Guids and receives an array of Account. The signature does not tie the
        /// result's order or length to the input. Do not assume that result i belongs to id i;
        /// match each Account on its own data.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccounts", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountsFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account[] GetAccounts(System.Guid[] accountIds);
        
        /// <summary>
        /// A single string key returns a single Account. GetAccountsByCompanyNumber below also
        /// takes one string but returns an array.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountByName", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountByNameResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountByNameFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetAccountByName(string accountName);
        
        /// <summary>
        /// Returns an array for one company-number string, so the contract allows several accounts
        /// to share the same value. Callers should handle any length the service sends.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountsByCompanyNumber", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountsByCompanyNumberResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountsByCompanyNumberFaultInformationFault" +
            "", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account[] GetAccountsByCompanyNumber(string companyNumber);
        
        /// <summary>
        /// Maps a username string to one Account. The variant below returns more data in the same
        /// reply.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountForUser", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountForUserResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountForUserFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetAccountForUser(string username);
        
        /// <summary>
        /// language and subaccountsCount are out parameters, so their values arrive in the same
        /// reply message as the returned Account, and the caller must supply variables for both.
        /// They come before the username input in the declaration. Keep this parameter order,
        /// because it sets the order of the message parts the service expects; reordering breaks
        /// the wire format even though C# callers using named arguments would still compile.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountForUserWithDetails", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountForUserWithDetailsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountForUserWithDetailsFaultInformationFault" +
            "", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetAccountForUserWithDetails(out Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language language, out int subaccountsCount, string username);
        
        /// <summary>
        /// Batch form of the username lookup. It takes an array of usernames and returns
        /// UsersAccounts rather than Account, so its results have a different shape from
        /// GetAccountForUser's.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountsForUsers", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountsForUsersResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountsForUsersFaultInformationFault" +
            "", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.UsersAccounts[] GetAccountsForUsers(string[] usernames);
        
        /// <summary>
        /// Takes no parameters. Nothing in the request selects which Account comes back.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetMasterAccount", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetMasterAccountResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetMasterAccountFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessO" +
            "bjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account GetMasterAccount();
        
        /// <summary>
        /// Paged search. total is an out value returned with the page, so the caller can work out
        /// how many pages exist. For example, with total = 45 and pageSize = 20, it takes 45 / 20
        /// rounded up = 3 pages to cover everything. The contract does not fix whether pageIndex
        /// starts at 0 or 1. Types, statuses, sort columns and direction are plain strings, so
        /// nothing on the client checks their values. A misspelled value is sent as is and only the
        /// service can reject it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/SearchSubAccounts", ReplyAction="http://tempuri.org/ISelmevikAccountApi/SearchSubAccountsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/SearchSubAccountsFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account[] SearchSubAccounts(out int total, int pageIndex, int pageSize, string searchPattern, string[] allowedTypes, string[] allowedStatuses, string[] sortColumns, string sortingDirection, System.Guid accountId, bool includeAccount);
        
        /// <summary>
        /// Takes the parent as a Guid but the candidate as a string. IsSubaccount below takes two
        /// Guids instead.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/CheckIfSubAccountExists", ReplyAction="http://tempuri.org/ISelmevikAccountApi/CheckIfSubAccountExistsResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/CheckIfSubAccountExistsFaultInformationFault" +
            "", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        bool CheckIfSubAccountExists(System.Guid parentAccountId, string givenAccount);
        
        /// <summary>
        /// Shaped like SearchSubAccounts, but it has no allowedTypes and adds a recursive flag
        /// before accountId. The fifth parameter here is allowedStatuses, whereas in
        /// SearchSubAccounts it is allowedTypes, and both are string[]. A positional argument list
        /// copied from one call to the other still compiles but sends the filters in the wrong
        /// slots.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/SearchSubResellers", ReplyAction="http://tempuri.org/ISelmevikAccountApi/SearchSubResellersResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/SearchSubResellersFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account[] SearchSubResellers(out int total, int pageIndex, int pageSize, string searchPattern, string[] allowedStatuses, string[] sortColumns, string sortingDirection, bool recursive, System.Guid accountId, bool includeAccount);
        
        /// <summary>
        /// Both arguments are Guid, so swapping parent and subaccount compiles without error and
        /// silently asks the reverse question. Keep the parent id first.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/IsSubaccount", ReplyAction="http://tempuri.org/ISelmevikAccountApi/IsSubaccountResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/IsSubaccountFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessO" +
            "bjects")]
        bool IsSubaccount(System.Guid parentAccountId, System.Guid subaccountId);
        
        /// <summary>
        /// Returns void but is not marked IsOneWay, so it remains request-reply. The call blocks
        /// until a reply or a fault arrives, and a failure comes back through the declared
        /// FaultInformation fault rather than being lost.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/UpdateAccount", ReplyAction="http://tempuri.org/ISelmevikAccountApi/UpdateAccountResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/UpdateAccountFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessO" +
            "bjects")]
        void UpdateAccount(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account account);
        
        /// <summary>
        /// Given an account Guid, returns the usernames as a string array.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/ListUsers", ReplyAction="http://tempuri.org/ISelmevikAccountApi/ListUsersResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/ListUsersFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessO" +
            "bjects")]
        string[] ListUsers(System.Guid accountId);
        
        /// <summary>
        /// Takes no parameters and returns every Language the service sends as an array. The three
        /// lookups below each return a single Language.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAllLanguages", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAllLanguagesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAllLanguagesFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busines" +
            "sObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language[] GetAllLanguages();
        
        /// <summary>
        /// Looks up one Language by its Guid.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetLanguageById", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetLanguageByIdResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetLanguageByIdFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busine" +
            "ssObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language GetLanguageById(System.Guid languageId);
        
        /// <summary>
        /// Looks up one Language by a code string. The contract does not check the format of the
        /// code; only the service interprets it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetLanguageByCode", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetLanguageByCodeResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetLanguageByCodeFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busines" +
            "sObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language GetLanguageByCode(string code);
        
        /// <summary>
        /// Takes no arguments and returns one Language. The service alone decides which one that
        /// is.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetDefaultLanguage", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetDefaultLanguageResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetDefaultLanguageFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busine" +
            "ssObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language GetDefaultLanguage();
        
        /// <summary>
        /// Sends an Account, a Login, a password, roles and three AccountAddress values in a single
        /// request, and returns the new Guid. The three addresses share one type and their order is
        /// main, shipping, billing. Passing them in a different order compiles but stores each
        /// address in the wrong role.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/AddAccountWithLoginAndAddresses", ReplyAction="http://tempuri.org/ISelmevikAccountApi/AddAccountWithLoginAndAddressesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/AddAccountWithLoginAndAddressesFaultInformationF" +
            "ault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        System.Guid AddAccountWithLoginAndAddresses(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Account account, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Login login, string password, string[] roles, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress mainAccountAddress, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress shippingAccountAddress, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress billingAccountAddress);
        
        /// <summary>
        /// Adds a user with credentials, roles and one address. The owning account's Guid is the
        /// last parameter, unlike the search operations where the Guid sits near the end with flags
        /// after it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/AddUser", ReplyAction="http://tempuri.org/ISelmevikAccountApi/AddUserResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/AddUserFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        void AddUser(string username, string password, string[] roles, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress address, System.Guid accountId);
        
        /// <summary>
        /// Identifies the user only by username string and returns nothing. Failures come back only
        /// through the fault.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/RemoveUser", ReplyAction="http://tempuri.org/ISelmevikAccountApi/RemoveUserResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/RemoveUserFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        void RemoveUser(string username);
        
        /// <summary>
        /// Returns a SelmevikUser rather than an Account, so it reads user data, not the account
        /// the user belongs to.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetByUsername", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetByUsernameResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetByUsernameFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessOb" +
            "jects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.SelmevikUser GetByUsername(string username);
        
        /// <summary>
        /// Takes no parameters and returns Country values as an array.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAllCountries", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAllCountriesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAllCountriesFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busines" +
            "sObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Country[] GetAllCountries();
        
        /// <summary>
        /// Takes a country code string and returns a whole Country object, not a string.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetCountryCode", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetCountryCodeResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetCountryCodeFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busine" +
            "ssObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Country GetCountryCode(string countryCode);
        
        /// <summary>
        /// Looks up one Country by its Guid, as the Guid counterpart to the string lookup above.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetCountry", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetCountryResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetCountryFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busines" +
            "sObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Country GetCountry(System.Guid countryId);
        
        /// <summary>
        /// Fetches one AccountAddress by the address's own Guid, not by the account's Guid.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetAccountAddressById", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetAccountAddressByIdResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetAccountAddressByIdFaultInformationFau" +
            "lt", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress GetAccountAddressById(System.Guid accountAddressId);
        
        /// <summary>
        /// The account Guid comes first, then the main, shipping and billing addresses in the same
        /// order as in AddAccountWithLoginAndAddresses. All three are AccountAddress, so the
        /// compiler does not catch a swap.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/UpdateAccountAddresses", ReplyAction="http://tempuri.org/ISelmevikAccountApi/UpdateAccountAddressesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/UpdateAccountAddressesFaultInformationFaul" +
            "t", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.BusinessObjects")]
        void UpdateAccountAddresses(System.Guid accountId, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress mainAccountAddress, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress shippingAccountAddress, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.AccountAddress billingAccountAddress);
        
        /// <summary>
        /// loginData is a Dictionary of string to string, so its keys are free text that the
        /// contract does not restrict. Within one dictionary each key appears at most once.
        /// newPassword and newRoles travel alongside it in the same message.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/UpdateUser", ReplyAction="http://tempuri.org/ISelmevikAccountApi/UpdateUserResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/UpdateUserFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busine" +
            "ssObjects")]
        void UpdateUser(string username, string newPassword, string[] newRoles, System.Collections.Generic.Dictionary<string, string> loginData, System.Guid accountId);
        
        /// <summary>
        /// Same as UpdateUser except that newUsername is inserted right after username. Both are
        /// strings, so swapping the old and new names compiles but asks for the opposite rename.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/UpdateUserLogin", ReplyAction="http://tempuri.org/ISelmevikAccountApi/UpdateUserLoginResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/UpdateUserLoginFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busi" +
            "nessObjects")]
        void UpdateUserLogin(string username, string newUsername, string newPassword, string[] newRoles, System.Collections.Generic.Dictionary<string, string> loginData, System.Guid accountId);
        
        /// <summary>
        /// Paged like the account searches, with total returned as an out value. It sorts by a
        /// single sortProperty string rather than an array of columns, filters by allowedRoles, and
        /// ends with an isAdministrator flag after accountId.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/SearchUsers", ReplyAction="http://tempuri.org/ISelmevikAccountApi/SearchUsersResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/SearchUsersFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busi" +
            "nessObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.SelmevikUser[] SearchUsers(out int total, int pageIndex, int pageSize, string searchPattern, string sortProperty, string sortingDirection, string[] allowedRoles, System.Guid accountId, bool isAdministrator);
        
        /// <summary>
        /// Applies one status string to every Guid in the array in a single request. ChangeStatus
        /// below does the same for one account.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/BulkUpdateStatuses", ReplyAction="http://tempuri.org/ISelmevikAccountApi/BulkUpdateStatusesResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/BulkUpdateStatusesFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busi" +
            "nessObjects")]
        void BulkUpdateStatuses(System.Guid[] accountGuids, string newStatus);
        
        /// <summary>
        /// Takes a username, not a language id or code, and returns that user's Language.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetLanguage", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetLanguageResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetLanguageFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busin" +
            "essObjects")]
        Selmevik.Billing.Core.Sdk.SelmevikAccountApi.Language GetLanguage(string username);
        
        /// <summary>
        /// Single-account form of BulkUpdateStatuses. The status is a plain string that only the
        /// service validates.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/ChangeStatus", ReplyAction="http://tempuri.org/ISelmevikAccountApi/ChangeStatusResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/ChangeStatusFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busin" +
            "essObjects")]
        void ChangeStatus(System.Guid accountGuid, string newStatus);
        
        /// <summary>
        /// Returns a Dictionary keyed by string, with one VersionInfo per key. Once the reply is
        /// deserialized, lookups use the dictionary's default string comparer, which is ordinal and
        /// case-sensitive, so a key must be given exactly as the service sent it.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISelmevikAccountApi/GetVersionInfo", ReplyAction="http://tempuri.org/ISelmevikAccountApi/GetVersionInfoResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(Selmevik.Billing.Core.Sdk.SelmevikAccountApi.FaultInformation), Action="http://tempuri.org/ISelmevikAccountApi/GetVersionInfoFaultInformationFault", Name="FaultInformation", Namespace="http://schemas.datacontract.org/2004/07/Selmevik.Account.Lib.Busin" +
            "essObjects")]
        System.Collections.Generic.Dictionary<string, Selmevik.Billing.Core.Sdk.SelmevikAccountApi.VersionInfo> GetVersionInfo();
    }
}
