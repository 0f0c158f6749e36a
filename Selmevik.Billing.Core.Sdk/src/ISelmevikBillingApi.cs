using System;
using System.Collections.Generic;
using System.ServiceModel;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.Sdk.BusinessObjects.Diagnostics;
using Selmevik.Billing.Core.Sdk.Exceptions;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;
using Selmevik.Billing.Core.Sdk.Utils.Email;
using Selmevik.Billing.Core.Sdk.Base;
using Selmevik.Billing.Core.Sdk.Events.Accounts;
using Selmevik.Billing.Core.Sdk.Events.Subscriptions;
using Selmevik.Common;
using Selmevik.Billing.Core.Sdk.Events.Payments;
using Selmevik.Billing.Core.Sdk.Plugins;
using Selmevik.Billing.Core.Sdk.Events.HeartBeat;
using Selmevik.Billing.Core.Sdk.Events.Invoices;
using Selmevik.Billing.Core.Sdk.Events.Orders;
using Selmevik.Billing.Core.Sdk.Events.Customers;
using Country = Selmevik.Billing.Core.Sdk.BusinessObjects.Country;
using FaultInformation = Selmevik.Billing.Core.Sdk.Exceptions.FaultInformation;
using VersionInfo = Selmevik.Common.VersionInfo;

namespace Selmevik.Billing.Core.Sdk
{
    /// <summary>
    /// WCF builds SOAP actions and message element names from this namespace and the member names
    /// below. Changing the namespace, or renaming an operation or parameter, breaks clients
    /// generated from the published contract. Only members marked [OperationContract] go over the
    /// wire. The events declared here are in-process hooks for code that holds the service
    /// implementation, and remote callers never see them. In each SelmevikBillingOperation attribute,
    /// the first string names the operation and the array lists the roles that may call it.
    /// </summary>
    [ServiceContract(Namespace = "http://selmevik.com/billing/")]
    public interface ISelmevikBillingApi
    {
        /// <summary>
        /// Raised when an account is successfully registered after signup process.
        /// </summary>
        event OnAccountCreatedHandler AccountCreated;

        /// <summary>
        /// Raised when an account is validated during signup process before creation.
        /// </summary>
        event OnAccountPreCreatedHandler AccountPreCreated;

        /// <summary>
        /// Raised when an account is updated successfully.
        /// </summary>
        event OnAccountUpdatedHandler AccountUpdated;

        /// <summary>
        /// Raised when an account is validated before saving.
        /// </summary>
        event OnAccountPreUpdatedHandler AccountPreUpdated;

        /// <summary>
        /// Raised before account Termination Request is created. Return false if status and target termination name are acceptable.
        /// </summary>
        event OnAccountTerminationRequestPreCreateHandler AccountTerminationRequestPreCreate;

        /// <summary>
        /// Raised after account Termination Request is created.
        /// </summary>
        event OnAccountTerminationRequestPostCreateHandler AccountTerminationRequestPostCreate;

        /// <summary>
        /// Raised when a subscription is successfully created.
        /// </summary>
        event OnSubscriptionCreatedHandler SubscriptionCreated;

        /// <summary>
        /// Raised before a subscription is created.
        /// </summary>
        event OnSubscriptionPreCreatedHandler SubscriptionPreCreated;

        /// <summary>
        /// Raised when a subscription is successfully updated.
        /// </summary>
        event OnSubscriptionUpdatedHandler SubscriptionUpdated;

        /// <summary>
        /// Raised before a subscription is updated.
        /// </summary>
        event OnSubscriptionPreUpdatedHandler SubscriptionPreUpdated;

        /// <summary>
        /// Raised when a subscription is successfully changed its status.
        /// </summary>
        event OnSubscriptionChangedStatusHandler SubscriptionChangedStatus;

        /// <summary>
        /// Raised when a subscription is successfully changed its provisioning status.
        /// </summary>
        event SubscriptionProvisioningStatusChangedHandler SubscriptionProvisioningStatusChanged;

        /// <summary>
        /// Raised before a subscription is changes its status.
        /// </summary>
        event OnSubscriptionPreChangedStatusHandler SubscriptionPreChangedStatus;

        /// <summary>
        /// Raised whenever a subscription is terminated.
        /// </summary>
        event OnSubscriptionTerminatedHandler SubscriptionTerminated;

        /// <summary>
        /// Raised before a subscription is terminated.
        /// </summary>
        event OnSubscriptionPreTerminatedHandler SubscriptionPreTerminated;

        /// <summary>
        /// Raised whenever a subscription is extended.
        /// </summary>
        event OnSubscritpionExtended SubscriptionExtended;

        /// <summary>
        /// Raised before a payment is created.
        /// </summary>
        event OnPaymentPreCreatedHandler PaymentPreCreated;

        /// <summary>
        /// Raised when a payment is successfully created.
        /// </summary>
        event OnPaymentCreatedHandler PaymentCreated;

        /// <summary>
        /// Raised when a subscription is successfully provisioned after payment is processed.
        /// </summary>
        event OnPaymentSubscriptionProvisionedHandler SubscriptionProvisionedOnPayment;

        /// <summary>
        /// Raised when an order is created.
        /// </summary>
        event OnOrderCreatedHandler OrderCreated;

        /// <summary>
        /// Raised before the order is created.
        /// </summary>
        event OnOrderPreCreatedHandler OrderPreCreated;

        /// <summary>
        /// Raised when an order is fully processed.
        /// </summary>
        event OnOrderProcessedHandler OrderProcessed;

        /// <summary>
        /// Raised when upgrade order is created.
        /// </summary>
        event OnUpgradeOrderCreatedHandler UpgradeOrderCreated;

        /// <summary>
        /// Raised when the invoice is paid.
        /// </summary>
        event OnInvoicePaidHandler InvoicePaid;

        /// <summary>
        /// Raised when a new customer is created.
        /// </summary>
        event OnCustomerCreatedHandler CustomerCreated;

        /// <summary>
        /// Raised when customer status changes.
        /// </summary>
        event OnCustomerStatusChangedHandler CustomerStatusChanged;

        /// <summary>
        /// Raised when an account is before termination.
        /// </summary>
        event OnAccountPreTerminatedHandler AccountPreTerminated;

        /// <summary>
        /// Raised when an account is terminated.
        /// </summary>
        event OnAccountTerminatedHandler AccountTerminated;

        /// <summary>
        /// Raised when SelmevikBilling Service started on start application and every n minutes (n is set in web.config like that-
        /// &lt;add key="NumberOfMinutes" value="n"/&gt;
        /// </summary>
        event OnHeartBeatEventHandler HeartBeatEvent;

        /// <summary>
        /// Raised just before printing an invoice
        /// </summary>
        event OnInvoicePreCreatedHandler InvoicePreCreated;

        /// <summary>
        /// Raised right before single invoice is sent
        /// </summary>
        event OnPreSendSingleInvoice InvoicePreSent;

        /// <summary>
        /// Raised right before single credit invoice is Sent
        /// </summary>
        event OnPreSendSingleCreditInvoice CreditInvoicePreSent;

        /// <summary>
        /// occurs when order is pre processed
        /// </summary>
        event OnOrderPreProcessedHandler OrderPreProcessed;

        /// <summary>
        /// occurs when invoice is about to be sent
        /// </summary>
        event OnSendInvoice InvoiceSending;

        /// <summary>
        /// occurs at the end of the pre calculate step
        /// </summary>
        event OnOrderPreCalculate OrderPreCalculate;

        /// <summary>
        /// Occurs when order is processed, right before it tries to create the invoice
        /// </summary>
        event OnOrderProcessedPreCreateInvoiceHandler OrderProcessedPreCreateInvoice;

        /// <summary>
        /// Ocurs when address was updated
        /// </summary>
        event OnAccountAddressUpdatedHandler AccountAddressUpdated;

        // SYSTEM METHODS

        /// <summary>
        /// API echo method for testing purpose. It returns the string that is passed
        /// </summary>
        /// <param name="message">String that will be returned by API echo method</param>
        /// <returns></returns>
        [SelmevikBillingOperation("API/System/Echo", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        [FaultContract(typeof(FaultInformation))]
        [OperationContract]
        string Echo(string message);

        /// <summary>
        /// Provides information about address input fields needed for countries within the reseller.
        /// </summary>
        /// <param name="identifier">Identifies the reseller, extendable for multiple identifiers.</param>
        /// <param name="resellerId">Identificator of the reseller for which you want to load custom countries.</param>
        /// <param name="type">type of address (main, billing or shipping).</param>
        /// <returns>AddressInfo object, which holds custom countries, required fields for validation.</returns>
        [SelmevikBillingOperation("API/System/GetAddressInfo", new string[] { "Administrators", "Reseller" })]
        [FaultContract(typeof(FaultInformation))]
        [OperationContract]
        AddressInfo GetAddressInfo(string identifier, Guid resellerId, EntityType type);

        /// <summary>
        /// Sends an email from SelmevikBilling backend
        /// </summary>
        /// <param name="from">The mail sender's address</param>
        /// <param name="to">The mail receiver's address</param>
        /// <param name="subject">Mail subject</param>
        /// <param name="body">Mail body (HTML allowed)</param>
        /// <param name="attachments">Mail attachments. Send null if no attachments.</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Email/SendMail", new string[] { "Administrators", "Reseller" })]
        void SendMail(string from, string to, string subject, string body, List<MailAttachment> attachments);

        /// <summary>
        /// Internal check mail method
        /// </summary>
        /// <param name="id">Unique email identificator</param>
        /// <param name="email">Email to check</param>
        /// <returns>true if email is valid, otherwise false.</returns>
        /// <exception cref="FaultException">Throws 'General' if email is not valid</exception>
        [FaultContract(typeof(FaultInformation))]
        [OperationContract]
        [SelmevikBillingOperation("API/Email/CheckMail", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        bool CheckEmail(string id, string email);


        // TEMPLATE METHODS

        /// <summary>
        /// Adds a new email template
        /// </summary>
        /// <param name="template">Template to be added</param>
        /// <param name="accountId"></param>
        /// <param name="languageId"></param>
        /// <returns>Template object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Template/AddTemplate", new string[] { "Administrators", "Reseller" })]
        Template AddTemplate(Template template, Guid accountId, Guid languageId);

        /// <summary>
        /// Updates an existing email template
        /// </summary>
        /// <param name="template">Template to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Template/UpdateTemplate", new string[] { "Administrators", "Reseller" })]
        void UpdateTemplate(Template template);

        /// <summary>
        /// Deletes an existing email template
        /// </summary>
        /// <param name="templateId">Email template ID to be deleted</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Template/DeleteTemplate", new string[] { "Administrators", "Reseller" })]
        void DeleteTemplate(Guid templateId);

        /// <summary>
        /// Gets all existing email template for the specified account
        /// </summary>
        /// <param name="accountId">Account ID for which templates are to be get</param>
        /// <returns>The List of email templates</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Template/GetTemplates", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        List<Template> GetTemplates(Guid accountId);

        /// <summary>
        /// Gets the email template
        /// </summary>
        /// <param name="templateName">The name of the Email template</param>
        /// <param name="languageId">Language ID</param>
        /// <param name="accountId">Account ID</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Template/GetTemplate", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Template GetTemplate(string templateName, Guid languageId, Guid accountId);

        /// <summary>
        /// Inserts or updates account details as per parameter.
        /// </summary>
        /// <param name="accountDetails"></param>
        /// <returns>AccountDetails</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/AddAccountDetails", new string[] { "Administrators", "Reseller" })]
        AccountDetails AddAccountDetails(AccountDetails accountDetails);

        /// <summary>
        /// Terminates an existing account.
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="reason"></param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [Obsolete("Use new method TerminateAccountAfterRequest.")]
        [SelmevikBillingOperation("API/Account/TerminateAccount", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void TerminateAccount(Guid accountId, string reason);


        /// <summary>
        /// Terminates an existing account.
        /// </summary>
        /// <param name="accountId"></param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/TerminateAccountAfterRequest", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void TerminateAccountAfterRequest(Guid accountId);



        /// <summary>
        /// Changes status of account
        /// </summary>
        /// <param name="accountIds">Account IDs</param>
        /// <param name="newStatus">New account status</param>
        /// <param name="reason">Reason behind status change</param>
        /// <returns>1 if success, else 0</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/ChangeAccountStatus", new string[] { "Administrators", "Reseller" })]
        int ChangeAccountStatus(Guid[] accountIds, string newStatus, string reason);

        /// <summary>
        /// Creates a new customer on the Backend.
        /// </summary>
        /// <param name="account"></param>
        /// <param name="order"></param>
        /// <param name="resellerId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/Signup", new string[] { "Administrators", "Reseller" })]
        Guid Signup(Account account, Order order, Guid resellerId);

        /// <summary>
        /// Update basic account data.
        /// </summary>
        /// <param name="accountDetails"></param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/UpdateAccountDetails", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void UpdateAccountDetails(AccountDetails accountDetails);

        /// <param name="accountId"></param>
        /// <param name="mainAddress"></param>
        /// <param name="billingAddress"></param>
        /// <param name="shippingAddress"></param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/UpdateAccountAddresses", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void UpdateAccountAddresses(Guid accountId, AccountAddress mainAddress, AccountAddress billingAddress, AccountAddress shippingAddress);

        /// <summary>
        /// Get basic account information.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetAccountDetails", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        AccountDetails GetAccountDetails(Guid accountId);

        /// <summary>
        /// Entry point for getting all registered private</summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetAvailableInvoiceVias", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        string[] GetAvailableInvoiceVias();

        /// <summary>
        /// Creates a new customer with specified details.
        /// </summary>
        /// <param name="account"></param>
        /// <param name="login"></param>
        /// <param name="password"></param>
        /// <param name="roles"></param>
        /// <param name="mainAccountAddress"></param>
        /// <param name="billingAccountAddress"></param>
        /// <param name="shippingAccountAddress"></param>
        /// <param name="accountDetails"></param>
        /// <param name="orderNumber"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/CreateCustomer", new string[] { "Administrators", "Reseller" })]
        Guid CreateCustomer(
            Account account,
            Login login,
            string password,
            string[] roles,
            AccountAddress mainAccountAddress,
            AccountAddress billingAccountAddress,
            AccountAddress shippingAccountAddress,
            AccountDetails accountDetails,
            string orderNumber);

        /// <summary>
        /// Checks if system allows company number.
        /// </summary>
        /// <param name="companyNumber"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/CanCreateAccount", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        bool CanCreateAccount(string companyNumber);

        /// <summary>
        /// Returns the main subscription of the given account. Callers are limited to
        /// Administrators, Reseller and AccountOwner, so AccountUser callers cannot read it here
        /// even though GetAccountDetails admits them.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetMainSubscription", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Subscription GetMainSubscription(Guid accountId);

        /// <summary>
        /// Provides a list of possible termination origins which can be used while opening it's respective termination request.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/ListTerminationOrigins", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        IList<TerminationOrigin> ListTerminationOrigins();

        /// <summary>
        /// Creates a termination request for an account. 
        /// </summary>
        /// <param name="requests">List of termination requests to be made.</param>
        /// <returns>Returns generated account termination request guid with a statement whether or not guid belongs to an account which is suitable to be terminated 
        /// (did it's subscriptions successfully change their status to pending for termination).</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/CreateTerminateAccountRequest", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Dictionary<Guid, bool> CreateTerminateAccountRequests(IList<AccountTerminationRequest> requests);

        /// <summary>
        /// Reactivates a list of accounts whose subscriptions are pending termination by setting their status to Active.
        /// </summary>
        /// <param name="requests">List of reactivation requests to be made.</param>
        /// <returns>Returns a dictionary containing account guid if it was idenitified and bool stating whether or not that account was successfuly reactivated.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/ReactivateAccount", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Dictionary<Guid, bool> ReactivateAccounts(IList<AccountReactivationRequest> requests);

        /// <summary>
        /// Checks whether or not a list of accounts is suitable to be reactivated.
        /// </summary>
        /// <param name="accountIds">GUID's of accounts that are to be checked for possibility of reactivation.</param>
        /// <returns>Dictionary containing account guid and bool stating whether or not it is possible to reactivate that account.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/IsPossibleToReactivate", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Dictionary<Guid, bool> IsPossibleToReactivate(IList<Guid> accountIds);

        /// <summary>
        /// Checks if an account is scheduled for termination.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>Returns true if account is scheduled for termination, otherwise false.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/IsPendingTermination", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        bool IsPendingTermination(Guid accountId);

        /// <summary>
        /// Checks if a list of accounts are scheduled for termination. 
        /// </summary>
        /// <param name="accountIds">Account guids that are to be checked for their pending termination status.</param>
        /// <returns>Returns a dictionary containing account guid and a bool stating whether or not that account is scheduled for termination.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/IsPendingTerminationBulk", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Dictionary<Guid, bool> IsPendingTerminationBulk(List<Guid> accountIds);

        /// <summary>
        /// Get's the AccountTerminationRequest object from the account id. Returns null if the account is not schediled for termination.
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns>Returns the AccountTerminationRequest instance, if account is scheduled for termination otherwise null.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetPendingTerminationRequest", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        AccountTerminationRequest GetPendingTerminationRequest(Guid accountId);

        /// <summary>
        /// Looks up an account by a login e-mail rather than by GUID. Only Administrators and
        /// Reseller may call it, since it resolves any user's e-mail to an account.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetAccountForUser", new string[] { "Administrators", "Reseller" })]
        Account GetAccountForUser(string email);

        /// <summary>
        /// Creates a new workflow from customer config
        /// </summary>
        /// <param name="workflow">Workflow to be saved</param>
        /// <param name="resellerId">Reseller Id</param>
        /// <returns>Newly created workflow object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Workflow/CreateWorkflow", new string[] { "Administrators", "Reseller" })]
        Workflow CreateWorkflow(Workflow workflow, Guid resellerId);

        /// <summary>
        /// Map workflow from account.
        /// </summary>
        /// <param name="workflowAccountItemMap">AccountYtemMap to be mapped to workflow</param>
        /// <returns>WorkflowAccountItemMap object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Workflow/MapWorkflow", new string[] { "Administrators", "Reseller" })]
        WorkflowAccountItemMap MapWorkflow(WorkflowAccountItemMap workflowAccountItemMap);

        /// <summary>
        /// Updates existing workflow
        /// </summary>
        /// <param name="workflow">Workflow configuration to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Workflow/UpdateWorkflow", new string[] { "Administrators", "Reseller" })]
        void UpdateWorkflow(Workflow workflow);

        /// <summary>
        /// Deletes existing workflow configuration
        /// </summary>
        /// <param name="workflowId">Workflow id to be deleted</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Workflow/DeleteWorkflow", new string[] { "Administrators", "Reseller" })]
        void DeleteWorkflow(Guid workflowId);

        /// <summary>
        /// Gets workflow from account and workflow type
        /// </summary>
        /// <param name="accountId">Account id</param>
        /// <param name="workflowType">Workflow type</param>
        /// <returns>WorkflowAccountItemMap object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Workflow/DeleteWorkflow", new string[] { "Administrators", "Reseller" })]
        WorkflowAccountItemMap GetWorkflowMapByAccount(Guid accountId, string workflowType);

        /// <summary>
        /// Creates an invoice
        /// </summary>
        /// <param name="invoice">Invoice to be created</param>
        /// <param name="appendToUnsent">Append to create unsent invoice?</param>
        /// <returns>Created invoice object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/CreateInvoice", new string[] { "Administrators", "Reseller" })]
        Invoice CreateInvoice(Invoice invoice, bool appendToUnsent);

        /// <summary>
        /// Creates an invoice from Order
        /// </summary>
        /// <param name="order">Order to be created</param>
        /// <param name="appendToUnsent">Append to create unsent invoice?</param>
        /// <returns>Created invoice object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/CreateInvoiceFromOrder", new string[] { "Administrators", "Reseller" })]
        Invoice CreateInvoiceFromOrder(Order order, bool appendToUnsent);

        /// <summary>
        /// Gets all invoices according to search criteria
        /// </summary>
        /// <param name="firstRow">Fist row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>SearchResult-ed list of Invoices</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Invoice> GetInvoices(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Returns invoice numbers as strings, not Invoice objects, for the given subscription. The
        /// isTerminated flag tells the lookup whether the subscription is being treated as
        /// terminated. Unlike most invoice writes, AccountUser is allowed here because this call
        /// only reads.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/ListInvoicesForAutocredit", new string[] { "Administrators", "AccountOwner", "AccountUser", "Reseller" })]
        string[] ListInvoicesForAutocredit(Subscription subscription, bool isTerminated);

        /// <summary>
        /// Fetches a single invoice by its GUID. The role list matches GetInvoiceByNo, so both
        /// lookup paths expose the same invoices to the same roles.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetInvoiceById", new string[] { "Administrators", "AccountOwner", "AccountUser", "Reseller" })]
        Invoice GetInvoiceById(Guid invoiceId);

        /// <summary>
        /// Fetches an invoice by its printed number together with a username, so the same number
        /// can be resolved in the context of the user passed in. Callers must pass both values.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetInvoiceByNo", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Invoice GetInvoiceByNo(string invoiceNo, string username);

        /// <summary>
        /// Returns the amount already paid against an invoice. The invoice is identified by its
        /// number plus a username, the same pair that GetInvoiceByNo takes.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetPaidAmount", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        decimal GetPaidAmount(string invoiceNo, string username);

        /// <summary>
        /// Updates invoice properties
        /// NOTE: Can only update paid status.
        /// </summary>
        /// <param name="invoice">Invoice with updated properties</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/UpdateInvoice", new string[] { "Administrators", "Reseller" })]
        void UpdateInvoice(Invoice invoice);

        /// <summary>
        /// Takes both an account ID and a customer ID, so callers must supply both values. The list
        /// is scoped by that pair rather than by a single account.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetInvoiceOverview", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<InvoiceOverview> GetInvoiceOverview(Guid accountId, Guid customerId);

        /// <summary>
        /// Deletes existing, not sent, invoice.
        /// </summary>
        /// <param name="invoiceId">Invoice id to be deleted</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/DeleteInvoice", new string[] { "Administrators", "Reseller" })]
        void DeleteInvoice(Guid invoiceId);

        /// <summary>
        /// Print Invoice
        /// </summary>
        /// <param name="invoiceIds">Invoice ids to be printed</param>
        /// <returns>Printed PDF pdf</returns>
        [Obsolete("Use new method PrintInvoicesWithPrintOption.")]
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/PrintInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        byte[] PrintInvoices(List<Guid> invoiceIds);

        /// <summary>
        /// Carries the same operation name string as the obsolete PrintInvoices above. Any allow or
        /// deny rule keyed on that name therefore applies to both methods together. The printOption
        /// argument is the only difference in the call shape.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/PrintInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        byte[] PrintInvoicesWithPrintOption(List<Guid> invoiceIds, PrintOption printOption);

        /// <summary>
        /// Send invoices
        /// </summary>
        /// <param name="invoiceIds">Invoice ids to be sent</param>
        /// <returns>Array of invoice sending errors</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/SendInvoices", new string[] { "Administrators", "Reseller" })]
        BulkSendJob SendInvoices(List<Guid> invoiceIds, BulkSendJob job);

        /// <summary>
        /// Check if invoices have order
        /// </summary>
        /// <param name="invoiceIds">Invoice ids list</param>
        /// <returns>Array of invoice sending errors</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/CheckInvoiceOrder", new string[] { "Administrators", "Reseller" })]
        bool CheckInvoiceOrder(List<Guid> invoiceIds);

        /// <summary>
        /// Check if SendInvoices needs data workflow
        /// </summary>
        /// <param name="invoiceIds">Invoice ids list</param>
        /// <returns>bool if needs data</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/CheckInvoiceSendingOrder", new string[] { "Administrators", "Reseller" })]
        bool CheckInvoiceSendingOrder(List<Guid> invoiceIds);


        /// <summary>
        /// Entry point for Bulk Printing and Sending invoices
        /// </summary>
        /// <param name="invoiceIds">Invoice ids</param>
        /// <returns>Bulk job ID which can be used to check status</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/BulkPrintAndSendInvoices", new string[] { "Administrators", "Reseller" })]
        Guid BulkPrintAndSendInvoices(Guid[] invoiceIds);


        /// <summary>
        /// Entry point for Bulk Printing invoices
        /// </summary>
        /// <param name="invoiceIds">Invoice ids</param>
        /// <returns>Bulk job ID which can be used to check status</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/BulkPrintInvoices", new string[] { "Administrators", "Reseller" })]
        Guid BulkPrintInvoices(Guid[] invoiceIds);

        /// <summary>
        /// Entry point for Bulk Sending invoices
        /// </summary>
        /// <param name="invoiceIds">Invoice ids</param>
        /// <returns>Bulk job ID which can be used to check status</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/BulkSendInvoices", new string[] { "Administrators", "Reseller" })]
        Guid BulkSendInvoices(Guid[] invoiceIds);
        
        /// <summary>
        /// List unpaid invoices which correspond to provided search data and user roles
        /// </summary>
        /// <param name="customerId">Customer account id</param>
        /// <param name="terminationOption">Termination options</param>
        /// <param name="firstRow">Fist row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>Search result object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/ListUnpaidInvoices", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        SearchResult<Invoice> ListUnpaidInvoices(Guid customerId, TerminationOption terminationOption, int firstRow, int pageSize, string order, string propertyNameToOrder, 
            Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Provides information about total invoiced and paid values together with their corresponding VAT values.
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="terminationOption"></param>
        /// <returns>Financial obligation object.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetFinancialObligation", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        FinancialObligation GetFinancialObligation(Guid customerId, TerminationOption terminationOption);


        /// <summary>
        /// Returns date when postpaid invoice will be sent
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Invoice/GetNextPostpaidInvoiceDate", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        DateTime GetNextPostpaidInvoiceDate(Guid customerId);

        /// <summary>
        /// Creates a credit note
        /// </summary>
        /// <param name="invoice">Credit note to be created</param>
        /// <param name="appendToUnsent">Append to create unsent creditied invoice?</param>
        /// <returns>A created credited invoice</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/CreateCreditedInvoice", new string[] { "Administrators", "Reseller" })]
        CreditedInvoice CreateCreditedInvoice(CreditedInvoice invoice, bool appendToUnsent);

        /// <summary>
        /// Creates a credit note from invoice
        /// </summary>
        /// <param name="invoiceId">Invoice GUID</param>
        /// <returns>A created credited invoice</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/CreateCreditedInvoiceFromInvoice", new string[] { "Administrators", "Reseller" })]
        CreditedInvoice CreateCreditedInvoiceFromInvoice(Guid invoiceId);

        /// <summary>
        /// Gets credit notes according to search criteria
        /// </summary>
        /// <param name="firstRow">First row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>Search result of credit notes</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/GetCreditedInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<CreditedInvoice> GetCreditedInvoices(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Gets all credit notes whose credits apply to specific invoices
        /// </summary>
        /// <param name="invoiceId">Invoice GUID</param>
        /// <returns>List of credit notes</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/GetCreditedInvoicesOfInvoice", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<CreditedInvoice> GetCreditedInvoicesOfInvoice(Guid invoiceId);

        /// <summary>
        /// Gets a credit note by it's GUID
        /// </summary>
        /// <param name="invoiceId">Credit note GUID</param>
        /// <returns>Found credit note</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/GetCreditedInvoiceById", new string[] { "Administrators", "AccountOwner", "AccountUser", "Reseller" })]
        CreditedInvoice GetCreditedInvoiceById(Guid invoiceId);

        /// <summary>
        /// Gets a credit note by it's number
        /// </summary>
        /// <param name="invoiceNo">Credit note number</param>
        /// <returns>Found credit note</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/GetCreditedInvoiceByNo", new string[] { "Administrators", "AccountOwner", "AccountUser", "Reseller" })]
        CreditedInvoice GetCreditedInvoiceByNo(string invoiceNo);

        /// <summary>
        /// Update credit note created date and/or no.
        /// </summary>
        /// <param name="invoice">Credit note with updated properties</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/UpdateCreditedInvoice", new string[] { "Administrators", "Reseller" })]
        void UpdateCreditedInvoice(CreditedInvoice invoice);

        /// <summary>
        /// Calculates and updates credit note values
        /// </summary>
        /// <param name="invoice">Credit note to be calculated</param>
        /// <returns>Updated credit note object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/CalculateTotals", new string[] { "Administrators", "Reseller" })]
        CreditedInvoice CalculateCreditedInvoiceTotals(CreditedInvoice invoice);

        /// <summary>
        /// Send credit notes
        /// </summary>
        /// <param name="invoiceIds">Credit note list of ids to be sent</param>
        /// <returns>Array of credit note sending errors</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/SendCreditedInvoices", new string[] { "Administrators", "Reseller" })]
        BulkSendJob SendCreditedInvoices(List<Guid> invoiceIds, BulkSendJob job);

        /// <summary>
        /// Print credit notes list
        /// </summary>
        /// <param name="invoiceIds">Credit note ids to be printed</param>
        /// <returns>Printed PDF credit note</returns>
        [Obsolete("Use new method PrintCreditedInvoicesWithPrintOption.")]
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/PrintCreditedInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        byte[] PrintCreditedInvoices(List<Guid> invoiceIds);

        /// <summary>
        /// Carries the same operation name string as the obsolete PrintCreditedInvoices above.
        /// Permissions granted or denied by that name cover both methods.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/CreditedInvoice/PrintCreditedInvoices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        byte[] PrintCreditedInvoicesWithPrintOption(List<Guid> invoiceIds, PrintOption printOption);

        //<--- BulkSendJob Methods -->

        /// <summary>
        /// Creates a job for bulk sending entities
        /// </summary>
        /// <param name="job">Job to be created</param>
        /// <returns>Created job</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/BulkSendJob/CreateJob", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        BulkSendJob CreateJob(BulkSendJob job);

        /// <summary>
        /// Gets job by it's GUID
        /// </summary>
        /// <param name="jobId">Job GUID</param>
        /// <returns>Found job</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/BulkSendJob/GetBulkSendJobById", new string[] { "Administrators" })]
        BulkSendJob GetBulkSendJobById(Guid jobId);

        /// <summary>
        /// Update job status
        /// </summary>
        /// <param name="bulkStatus">Job status to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/BulkSendJob/UpdateBulkSendStatus", new string[] { "Administrators" })]
        void UpdateBulkSendStatus(BulkSendStatus bulkStatus);

        /// <summary>
        /// Gets job status by external ID.
        /// Note: External ID is the ID of job from calling system.
        /// </summary>
        /// <param name="externalId">External job GUID</param>
        /// <returns>Found job</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/BulkSendStatus/GetBulkSendStatusByExternalId", new string[] { "Administrators" })]
        BulkSendStatus GetBulkSendStatusByExternalId(Guid externalId);

        /// <summary>
        /// Update job status
        /// </summary>
        /// <param name="bulkJob">Job status to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/BulkSendJob/UpdateBulkSendJob", new string[] { "Administrators" })]
        BulkSendJob UpdateBulkSendJob(BulkSendJob bulkJob);

        //<--- Order Methods -->

        /// <summary>
        /// Creates an order
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/CreateOrder", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Order CreateOrder(Order order);

        /// <summary>
        /// Create and run order.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/MakeOrder", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Order MakeOrder(Order order);

        /// <summary>
        /// Gets all orders according to search criteria
        /// </summary>
        /// <param name="firstRow"></param>
        /// <param name="pageSize"></param>
        /// <param name="order"></param>
        /// <param name="propertyNameToOrder"></param>
        /// <param name="disjunctions"></param>
        /// <param name="conjuctions"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/GetOrders", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Order> GetOrders(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Gets an order for the specified order GUID
        /// </summary>
        /// <param name="orderId">Order GUID</param>
        /// <returns>Order corresponding to specified order ID</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/GetOrderById", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Order GetOrderById(Guid orderId);

        /// <summary>
        /// Updates an order
        /// NOTE: Cant update order number. Can only remove, add or update subscriptions.
        /// </summary>
        /// <param name="order">Order to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/UpdateOrder", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void UpdateOrder(Order order);

        /// <summary>
        /// Changes current order status
        /// 
        /// Throws SOAP Fault FaultException<string> (fault.ErrorType == CouldNotUpdateOrder) if order could not be updated
        /// Throws SOAP Fault FaultException<string> (fault.ErrorType == NoInputData) if checking prerequisites failed on validation form submit
        /// Throws SOAP Fault FaultException<string> (fault.ErrorType == ActivationFailed) if activation failed
        /// </summary>
        /// <param name="orderIds">Order IDs</param>
        /// <param name="status">Order status to be set</param>
        /// <returns>returns number of orders affected</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/ChangeOrderStatus", new string[] { "Administrators", "Reseller" })]
        int ChangeOrderStatus(Guid[] orderIds, OrderStatus status);

        /// <summary>
        /// Processes a public order
        /// </summary>
        /// <param name="order">Order to be processed</param>
        /// <param name="resellerId">Reseller id</param>
        /// <returns>Order which was processed</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/ProcessPublicOrder", new string[] { "Administrators", "Reseller" })]
        Order ProcessPublicOrder(Order order, Guid resellerId);

        /// <summary>
        /// Calculates and updates order values
        /// </summary>
        /// <param name="order">Order to be calculated</param>
        /// <returns>Updated order object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/CalculateTotals", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Order CalculateTotals(Order order);

        /// <summary>
        /// Process the order
        /// </summary>
        /// <param name="order">Order to be processed</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/ProcessOrder", new string[] { "Administrators", "Reseller" })]
        void ProcessOrder(Order order);

        /// <summary>
        /// Checks a list of domains for availability
        /// </summary>
        /// <param name="domains">Domains to check</param>
        /// <returns>Query result</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/CheckDomains", new string[] { "Administrators", "Reseller" })]
        List<AttributeData> CheckDomains(List<string> domains);

        /// <summary>
        /// Checks a list of domains for transfer availability
        /// </summary>
        /// <param name="domains">Domains to check</param>
        /// <returns>Query result</returns>
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Order/CheckDomainsForTransfer", new string[] { "Administrators", "Reseller" })]
        [OperationContract]
        List<AttributeData> CheckDomainsForTransfer(List<string> domains);

        //<--- Subscription Methods -->
        /// <summary>
        /// Creates a new subscription
        /// </summary>
        /// <param name="subscription">Subscription to be created</param>
        /// <returns>Newly created subscription</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/CreateSubscription", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Subscription CreateSubscription(Subscription subscription, Subscription oldSubscription, bool doInvoicing);

        /// <summary>
        /// Updates existing subscription
        /// </summary>
        /// <param name="subscription">Subscription to be updated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/UpdateSubscription", new string[] { "Administrators", "Reseller" })]
        void UpdateSubscription(Subscription subscription);

        /// <summary>
        /// Sets the recurring flag and the next renewal date in one call, so the two values are
        /// always written together. AccountOwner may call this, unlike UpdateSubscription, which
        /// limits the wider subscription edit to Administrators and Reseller.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/UpdateSubscriptionRenewalData", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void UpdateSubscriptionRenewalData(Guid subscriptionId, bool recurring, DateTime nextRenewalDate);

        /// <summary>
        /// Gets subscriptions filtered by account and states.
        /// </summary>
        /// <param name="account">Account</param>
        /// <param name="allowedStates">Allowed states filter</param>
        /// <param name="notAllowedStates">Not allowed states filter</param>
        /// <returns>List of subscriptions</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscripion/GetSubscriptions", new string[] { "Administrators", "Reseller" })]
        List<Subscription> GetSubscriptions(Account account, string[] allowedStates, string[] notAllowedStates);

        /// <summary>
        /// Gets subscriptions filtered by customer and states.
        /// </summary>
        /// <param name="customer">Customer account.</param>
        /// <param name="allowedStates">Allowed states filter</param>
        /// <param name="notAllowedStates">Not allowed states filter</param>
        /// <returns>List of subscriptions</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscripion/GetSubscriptionsForCustomer", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Subscription> GetSubscriptionsForCustomer(Account customer, string[] allowedStates, string[] notAllowedStates);

        /// <summary>
        /// Gets a particular subscription by its guid
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetSubscriptionById", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Subscription GetSubscriptionById(Guid subscriptionId, Account account);

        /// <summary>
        /// Gets a list of subscriptions filtered by Ids and language.
        /// </summary>
        /// <param name="subscriptionIds">List of subscription ids</param>
        /// <param name="languageIsoCode">Language iso code</param>
        /// <returns>Found subscriptions</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetSubscriptionsByIdsAndLanguage", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Subscription> GetSubscriptionsByIdsAndLanguage(List<Guid> subscriptionIds, string languageIsoCode);

        /// <summary>
        /// Gets a particular subscription by its friendly guid
        /// </summary>
        /// <param name="subscriptionFriendlyID"></param>
        /// <returns>Found subscription</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetSubscriptionByFriendlyId", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Subscription GetSubscriptionByFriendlyId(string subscriptionFriendlyID, Account account);

        /// <summary>
        /// Terminates subscription
        /// </summary>
        /// <param name="subscriptionId">Subscription to be terminated</param>
        /// <param name="reason">Termination reason. Can be null if no reason specified</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/TerminateSubscription", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void TerminateSubscription(Guid subscriptionId, string reason);

        /// <summary>
        /// Provision Subscription
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ProvisionSubscriptions", new string[] { "Administrators" })]
        void ProvisionSubscriptions();

        /// <summary>
        /// This is the single-subscription form of ProvisionSubscriptions and returns the
        /// subscription after the call. It is restricted to Administrators only.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ProvisionSubscription", new string[] { "Administrators" })]
        Subscription ProvisionSubscription(Subscription subscription);

        /// <summary>
        /// Get count of subscription whose item type matches input name
        /// </summary>
        /// <param name="type"></param>
        /// <returns>subscription count</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/CountSubscriptionsByType", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })] 
        int CountSubscriptionsByType(string type, Guid customerId);

        /// <summary>
        /// Search subscriptions
        /// </summary>
        /// <param name="firstRow">Fist row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>Search results object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/SearchSubscriptions", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Subscription> SearchSubscriptions(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Gets possible subscription states
        /// </summary>
        /// <param name="currentState">Specific subscription state or null for all</param>
        /// <returns>List of possible states</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetPossibleStates", new string[] { "Administrators", "Reseller" })]
        string[] GetPossibleStates(string currentState);
        /// <summary>
        /// Search periodic tasks
        /// </summary>
        /// <param name="firstRow">Fist row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>Found periodic tasks</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/SearchTasksToRun", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<TasksToRun> SearchTasksToRun(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Pairs with ChangeTasksToRunStatus. It reports how many of the given task GUIDs could
        /// take the given status, so a caller can check the count before applying the change.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetNumTasksPossibleToUpdate", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        int GetNumTasksPossibleToUpdate(Guid[] guids, string status);

        /// <summary>
        /// Returns the number of tasks whose status was changed. The count can be lower than
        /// guids.Length when some tasks cannot take newStatus.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ChangeTasksToRunStatus", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        int ChangeTasksToRunStatus(Guid[] guids, string newStatus);

        /// <summary>
        /// Change subscription status to suspended provided reason
        /// </summary>
        /// <param name="subscriptionIds">Array of subscription GUIDs</param>
        /// <param name="newStatus">New subscription status</param>
        /// <param name="reason">Suspension reason</param>
        /// <returns>1 if success, else 0</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/", new string[] { "Administrators", "Reseller" })]
        int ChangeSubscriptionStatus(Guid[] subscriptionIds, string newStatus, string reason);

        /// <summary>
        /// Tells whether a subscription may move from currentState to newState. Its role list
        /// matches GetPossibleStates, the call that returns the full set of allowed states.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/IsPossibleState", new string[] { "Administrators", "Reseller" })]
        bool IsPossibleState(string currentState, string newState);

        /// <summary>
        /// Bind subscriptions to invoice
        /// </summary>
        /// <param name="subscriptionsIds">Array of subscriptions GUIDs</param>
        /// <param name="invoiceFriendlyId">Invoice number</param>
        /// <returns>1 if success, else 0</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/BindSubscriptionsToInvoice", new string[] { "Administrators", "Reseller" })]
        int BindSubscriptionsToInvoice(Guid[] subscriptionsIds, string invoiceFriendlyId);

        /// <summary>
        /// Check whether invoice exists with given friendly id.
        /// </summary>
        /// <param name="invoiceNumber">Invoice number</param>
        /// <returns>true, if invoice id exists, otherwise false</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/InvoiceExists", new string[] { "Administrators", "Reseller" })]
        bool InvoiceExists(string invoiceNumber);

        /// <summary>
        /// Checks if subscription is termination possible
        /// </summary>
        /// <param name="subscriptionIds">Subscription ids</param>
        /// <returns>true if possible otherwise false</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/IsSubscriptionTerminationPossible", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        List<bool> IsSubscriptionTerminationPossible(List<Guid> subscriptionIds);

        /// <summary>
        /// Returns one list of status names per account GUID, in an outer list, so the lists line
        /// up with the accounts passed in.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetAccountsAllowedStatuses", new string[] { "Administrators", "Reseller" })]
        List<List<string>> GetAccountsAllowedStatuses(List<Guid> accountGuids);

        /// <summary>
        /// Gets transfer status of the domain subscription
        /// </summary>
        /// <param name="subscription">Subscription</param>
        /// <returns>Transfer status of the domain</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/GetDomainTranferStatus", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        string GetDomainTransferStatus(Subscription subscription);

        /// <summary>
        /// Resets provisioning status and provisioning message for the provided subscription
        /// </summary>
        /// <param name="subscriptionId">Subscription to reset the provisioning status on.</param>
        /// <returns>True if the provisioning status is reset.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ResetProvisioningStatus", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        bool ResetProvisioningStatus(Guid subscriptionId);

        /// <summary>
        /// Extenstds the subscription with new expire date
        /// </summary>
        /// <param name="subscription"></param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ExtendSubscription", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Subscription ExtendSubscription(Subscription subscription);

        /// <summary>
        /// Changes subscription item and makes relevant adjustments.
        /// </summary>
        /// <param name="subscription">Subscription</param>
        /// <param name="item">Item</param>
        /// <returns>Subscription</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Subscription/ChangeSubscriptionProduct", new string[] { "Administrators", "Reseller" })]
        Subscription ChangeSubscriptionProduct(Subscription subscription, Item item);

        /// <summary>
        /// Creates a currency
        /// </summary>
        /// <param name="currency">Currency to create</param>
        /// <returns>Created currency</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/CreateCurrency", new string[] { "Administrators" })]
        Currency CreateCurrency(Currency currency);

        /// <summary>
        /// Updates existing currency
        /// </summary>
        /// <param name="currency">Currency to update</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/UpdateCurrency", new string[] { "Administrators" })]
        void UpdateCurrency(Currency currency);

        /// <summary>
        /// Gets currencies
        /// </summary>
        /// <param name="query">Query string (UNUSED FIELD)</param>
        /// <returns>List of currencies</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetCurrencies", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Currency> GetCurrencies(string query);

        /// <summary>
        /// Gets all active currencies
        /// </summary>
        /// <returns>List of currencies</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetActiveCurrencies", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Currency> GetActiveCurrencies();

        /// <summary>
        /// Gets currency by ID
        /// </summary>
        /// <param name="currencyId">Currency GUID</param>
        /// <returns>Found currency</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetCurrency", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Currency GetCurrency(Guid currencyId);

        /// <summary>
        /// Gets currency by Code
        /// </summary>
        /// <param name="code">Currency Code (ISO 4217)</param>
        /// <returns>Found currency</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetCurrencyByCode", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Currency GetCurrencyByCode(string code);

        /// <summary>
        /// Create item
        /// </summary>
        /// <param name="item">Item to be created</param>
        /// <returns>Newly created item</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/CreateItem", new string[] { "Administrators", "Reseller" })]
        Item CreateItem(Item item, Account account);

        /// <summary>
        /// Update item
        /// </summary>
        /// <param name="item">Item to update</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/UpdateItem", new string[] { "Administrators", "Reseller" })]
        void UpdateItem(Item item);

        /// <summary>
        /// Deactivates item
        /// </summary>
        /// <param name="itemId">Item ID to be deactivated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/DeactivateItem", new string[] { "Administrators", "Reseller" })]
        void DeactivateItem(Guid itemId);
        
        /// <summary>
        /// Activate item
        /// </summary>
        /// <param name="itemId">Item ID to be activated</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/ActivateItem", new string[] { "Administrators", "Reseller" })]
        void ActivateItem(Guid itemId);

        /// <summary>
        /// Gets item by ID
        /// </summary>
        /// <param name="itemId">Item GUID</param>
        /// <returns>Found item</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItem", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Item GetItem(Guid itemId);

        /// <summary>
        /// Gets item details by parameters
        /// </summary>
        /// <param name="itemId">Item GUID</param>
        /// <param name="resellerId">Reseller GUID</param>
        /// <param name="countryCode">ISO Alpha-2 Country Code</param>
        /// <param name="currencyId">Currency GUID</param>
        /// <returns>Found item</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItemDetails", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Item GetItemDetails(Guid itemId, Guid resellerId, string countryCode, Guid currencyId, string vatNumber);

        /// <summary>
        /// Gets a list of items filtered by Ids and language.
        /// </summary>
        /// <param name="itemIds">List of items ids</param>
        /// <param name="languageIsoCode">Language iso code</param>
        /// <returns>Found items</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItemsByIdsAndLanguage", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Item> GetItemsByIdsAndLanguage(List<Guid> itemIds, string languageIsoCode);

        /// <summary>
        /// Gets item by product number and type
        /// </summary>
        /// <param name="itemNumber">Item name</param>
        /// <returns>Found item</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItemByArticleNumber", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Item GetItemByArticleNumber(string itemNumber);

        /// <summary>
        /// Gets list of activated items on system
        /// </summary>
        /// <param name="pageSize">Number of returned records</param>
        /// <returns>Found items</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItems", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Item> GetItems(Account account, int pageSize, int rowStart, string order, string propertyNameToOrder,
             Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItemsForPublicOrder", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        SearchResult<Item> GetItemsForPublicOrder(Guid accountId, int pageSize, int rowStart, string order, string propertyNameToOrder,
               Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions, string languageISOCode);

        /// <summary>
        /// Gets list of available items on system
        /// </summary>
        /// <returns>Found items</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetAvailableItems", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        List<Item> GetAvailableItems(Account account);

        /// <summary>
        /// Gets account default currency
        /// </summary>
        /// <param name="accountId">Account ID for which currency is to be get</param>
        /// <returns>Account default currency</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetAccountDefaultCurrency", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Currency GetAccountDefaultCurrency(Guid accountId);

        /// <summary>
        /// Gets all available provisioning services.
        /// </summary>
        /// <returns>List of available provisioning services.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetProvisioningServices", new string[] { "Administrators", "Reseller" })]
        List<ProvisioningUnit> GetProvisioningServices();

        /// <summary>
        /// Gets product categories
        /// </summary>
        /// <returns>List of product categories</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetProductCategories", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        List<ItemCat> GetItemCategories();

        /// <summary>
        /// Gets list of available tax rules
        /// </summary>
        /// <returns>List of tax rules</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetAvailableTaxRules", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        List<string> GetAvailableTaxRules();

        /// <summary>
        /// Creates tax result
        /// </summary>
        /// <param name="taxRuleName">Plugin name</param>
        /// <param name="resellerId">Reseller ID</param>
        /// <param name="customerId">Customer ID</param>
        /// <param name="itemId">Product ID</param>
        /// <param name="countryCode">Country code</param>
        /// <returns>Tax rule result</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetTaxResult", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        TaxRuleResult GetTaxResult(string taxRuleName, Guid resellerId, Guid customerId, Guid itemId, string countryCode, string legalNumber);

        /// <summary>
        /// Gets items by provisioning service.
        /// </summary>
        /// <param name="provisioningService">Provisioning service name.</param>
        /// <returns>List of items whose provisioning service is the same as provided parameter.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Account/GetItemsByProvisioningService", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<Item> GetItemsByProvisioningService(string provisioningService);

        /// <summary>
        /// Gets items with item details. 
        /// </summary>
        /// <param name="resellerId">Reseller id.</param>
        /// <param name="customerId">Customer id.</param>
        /// <param name="pageSize">Page size.</param>
        /// <param name="rowStart">Row when the fetching should start.</param>
        /// <param name="order">Order type, ASC or DESC as a string value.</param>
        /// <param name="orderByPropertyName">Db field name for what should the result be ordered by.</param>
        /// <param name="disjunctions">Search or disjunctions.</param>
        /// <param name="conjuctions">Search and conjuctions.</param>
        /// <param name="languageCode">Language code with which the results should be limited.</param>
        /// <param name="currencyCode">Currency code with which the results should be limited.</param>
        /// <returns>Items with details.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/ListItemsWihDetails", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Item> ListItemsWithDetails(Guid resellerId, Guid customerId, int pageSize, int rowStart, string order, string orderByPropertyName, Dictionary<string, SearchRestriction> disjunctions,
            Dictionary<string, SearchRestriction> conjuctions, string countryCode, string languageCode, string currencyCode);

        /// <summary>
        /// Gets counter data types with prices.
        /// </summary>
        /// <param name="articleNumbers">Unique item number.</param>
        /// <param name="customerId">Customer account id.</param>
        /// <returns>Dictionary with counter data types with prices.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetCounterTypesWithPrices", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Dictionary<string, IList<CounterType>> GetCounterTypesWithPrices(IList<string> articleNumbers, Guid customerId);

        /// <summary>
        /// Gets a list of items filtered by article number.
        /// </summary>
        /// <param name="articleNumbers">List of article numbers.</param>
        /// <returns>Found items</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetItemsByArticleNumber", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        IList<Item> GetItemsByArticleNumber(IList<string> articleNumbers, Guid customerId);

        /// <summary>
        /// Returns all usage records over usage report for customer in specified period.
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <returns>All usage records with customer for specified period.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetUsageReport", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        UsageReport GetUsageReport(Guid customerId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Returns all summary usage records for customer in specified period. Only last record per component is taken for every subscription.
        /// </summary>
        /// <param name="customerId">Customer ID</param>
        /// <returns>All summary usage records for customer in specified period.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/GetSummaryUsageReport", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        UsageReport GetSummaryUsageReport(Guid customerId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Uploads usage report to Usage table.
        /// </summary>
        /// <param name="reportData">Usage file content</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Item/UploadUsageReport", new string[] { "Administrators" })]
        void UploadUsageReport(string reportData);

        // Payment methods

        /// <summary>
        /// Creates manual payment entry
        /// </summary>
        /// <param name="accountId">Account ID for which payment is to be created</param>
        /// <param name="payments">List of Payment objects to be recorded</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/CreatePayment", new string[] { "Administrators", "Reseller" })]
        void CreatePayment(Guid accountId, IEnumerable<Payment> payments);

        /// <summary>
        /// Get's payments filtered by account and scope
        /// </summary>
        /// <param name="pageSize"></param>
        /// <param name="rowStart"></param>
        /// <param name="order"></param>
        /// <param name="propertyNameToOrder"></param>
        /// <param name="disjunctions"></param>
        /// <param name="conjuctions"></param>
        /// <returns>List of payments</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/GetPayments", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        SearchResult<Payment> GetPayments(int pageSize, int rowStart, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Gets the payment by its ID(GUID)
        /// </summary>
        /// <param name="paymentId">Payment GUID</param>
        /// <returns>Payment object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/DeleteWorkflow", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Payment GetPaymentById(Guid paymentId);

        /// <summary>
        /// Updates a payment
        /// NOTE: Can only update payment description and it's allocation object
        /// </summary>
        /// <param name="payment">Updated payment object</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/UpdatePayment", new string[] { "Administrators", "Reseller" })]
        void UpdatePayment(Payment payment);

        /// <summary>
        /// Deletes an manual payment entry
        /// </summary>
        /// <param name="payment">Payment ID to be deleted</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/DeletePayment", new string[] { "Administrators", "Reseller" })]
        void DeletePayment(Guid payment);

        /// <summary>
        /// Triggers the payment rule with additional data
        /// </summary>
        /// <param name="accountId">Account ID for which payment is processed</param>
        /// <param name="invoice">Invoice</param>
        /// <param name="payment">Payment</param>
        /// <param name="additionalData">Additional data</param>
        /// <returns>Payment rule result with balance amount left</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/GetPaymentRuleResult", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        PaymentRuleResult GetPaymentRuleResult(Guid accountId, Invoice invoice, Payment payment, Dictionary<string, string> additionalData);

        //<--- BusinessClosedAccount Methods -->

        /// <summary>
        /// Gets a list of payment overview objects
        /// </summary>
        /// <param name="accountId">Account ID for which invoice overview is to be fetched</param>
        /// <returns>Payment Overview object list</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/GetPaymentOverview", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<PaymentOverview> GetPaymentOverview(Guid accountId);

        /// <summary>
        /// Parses a payment file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="batchTimestampPart">Batch timestamp part</param>
        /// <returns>Payment parse result object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Payment/ParsePaymentFile", new string[] { "Administrators", "Reseller" })]
        ParsePaymentFileResult ParsePaymentFile(Uri filePath, string batchTimestampPart);
        //<--- Reporting Methods -->

        // Authorization
        /// <summary>
        /// Gets account data for the logged in user
        /// </summary>
        /// <returns>Account associated with the logged in user</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetAccount", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Account GetAccount();  // NOTE: Change architecture - not possible to authorize with requested account when using AuthorizeWithResellerAccountOrAdminAccess anymore

        /// <summary>
        /// Lists logins with optionaly provided account ID or logged in user's account ID if non valid account ID is provided
        /// </summary>
        /// <param name="accountId">Account ID</param>
        /// <returns>List of logins owned by serching account</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/ListLogins", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        IList<string> ListLogins(Guid accountId);

        /// <summary>
        /// Gets all operations user can do
        /// </summary>
        /// <returns>List of available operations</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/ListOperations", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        IList<string> ListOperations();

        /// <summary>
        /// Allow user to execute some BillingAPI operation
        /// </summary>
        /// <param name="username">Username to be allowed</param>
        /// <param name="operationName">Operation name</param>
        /// <param name="accountId">Account ID for which it should be allowed</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/AllowUser", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void AllowUser(string username, string operationName, Guid accountId);

        /// <summary>
        /// Deny user to execute some BillingAPI operation
        /// </summary>
        /// <param name="username">Username to be denied</param>
        /// <param name="operationName">Operation name</param>
        /// <param name="accountId">Account ID for which it should be denied</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/DenyUser", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void DenyUser(string username, string operationName, Guid accountId);

        /// <summary>
        /// Allow role to execute some BillingAPI operation
        /// </summary>
        /// <param name="role">Role to be allowed</param>
        /// <param name="operationName">Operation name</param>
        /// <param name="accountId">Account ID for which it should be allowed</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/AllowRole", new string[] { "Administrators" })]
        void AllowRole(string role, string operationName, Guid accountId);

        /// <summary>
        /// Deny role to execute some BillingAPI operation
        /// </summary>
        /// <param name="role">Role to be denied</param>
        /// <param name="operationName">Operation name</param>
        /// <param name="accountId">Account ID for which it should be denied</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/DenyRole", new string[] { "Administrators" })]
        void DenyRole(string role, string operationName, Guid accountId);

        /// <summary>
        /// Gets allowed operations for role
        /// </summary>
        /// <param name="role">Role name</param>
        /// <param name="accountId">Account ID</param>
        /// <returns>List of operations which can be done by role</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetAllowedOperationsRole", new string[] { "Administrators" })]
        IList<string> GetAllowedOperationsRole(string role, Guid accountId);

        /// <summary>
        /// Gets allowed operations for user
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="accountId">Account ID</param>
        /// <returns>List of operations which can be done by user</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetAllowedOperationsUser", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        IList<string> GetAllowedOperationsUser(string username, Guid accountId);

        /// <summary>
        /// Gets allowed objects for account
        /// </summary>
        /// <param name="objects">Objects that are tried to retreive</param>
        /// <returns>List of operations which can be done by user</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetAllowedObjects", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        IList<AuthorizationSchemaObject> GetAllowedObjects(IList<AuthorizationSchemaObject> objects);

        // -- Plugin configuration --
        /// <summary>
        /// Creates plugin configuration
        /// </summary>
        /// <param name="pluginConfiguration">Plugin configuration to be created</param>
        /// <returns>Created plugin configuration object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/CreatePluginConfiguration", new string[] { "Administrators", "Reseller" })]
        PluginConfiguration CreatePluginConfiguration(PluginConfiguration pluginConfiguration);

        /// <summary>
        /// Updates plugin configuration
        /// </summary>
        /// <param name="key">Configuration key</param>
        /// <param name="newValue">New configuration value</param>
        /// <param name="pluginName">Plugin name</param>
        /// <param name="resellerId">Reseller ID</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/UpdatePluginConfiguration", new string[] { "Administrators", "Reseller" })]
        void UpdatePluginConfiguration(string key, string newValue, string pluginName, Guid resellerId);

        /// <summary>
        /// Gets plugin configuration
        /// </summary>
        /// <param name="pluginConfigurationId">Plugin configuration ID</param>
        /// <returns>Found plugin configuration</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetPluginConfigurationById", new string[] { "Administrators", "Reseller" })]
        PluginConfiguration GetPluginConfigurationById(Guid pluginConfigurationId);

        /// <summary>
        /// Gets the plugin configuration by key
        /// </summary>
        /// <param name="key">Configuration key</param>
        /// <param name="pluginName">Plugin name</param>
        /// <param name="resellerId">Reseller ID</param>
        /// <returns>Found plugin configuration</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetPluginConfigurationByKey", new string[] { "Administrators", "Reseller" })]
        PluginConfiguration GetPluginConfigurationByKey(string key, Guid resellerId, string pluginName);

        /// <summary>
        /// Deletes plugin configuration
        /// </summary>
        /// <param name="pluginConfigurationId">Plugin configuration ID</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/DeletePluginConfiguration", new string[] { "Administrators", "Reseller" })]
        void DeletePluginConfiguration(Guid pluginConfigurationId);

        // -- SCHEDULES -- 
        /// <summary>
        /// Creates a new scheduled task
        /// </summary>
        /// <param name="task">Task to schedule</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/CreateSchedule", new string[] { "Administrators", "Reseller" })]
        void CreateSchedule(ScheduledTask task);

        // -- DAYS ---
        /// <summary>
        /// Gets next working day AFTER the current day
        /// </summary>
        /// <param name="date">Date to search working day after it.</param>
        /// <returns>Next working day</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/GetNextWorkingDay", new string[] { "Administrators", "Reseller" })]    
        DateTime GetNextWorkingDay(DateTime date);

        /// <summary>
        /// Entry point for checking if the service is responding.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Authorization/HeartBeat", new string[] { "Administrators" })]
        void HeartBeat();

        // --- Upgrading

        /// <summary>
        /// Checks whether or not a customer has outstanding (unpaid) invoices.
        /// </summary>
        /// <param name="customerId">Customer account GUID.</param>
        /// <returns>Boolean value whether or not an account has unpaid invoices.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/HasUnpaidInvoices", new string[] { "Administrators" })]
        bool HasUnpaidInvoices(Guid customerId);

        /// <summary>
        /// Provides a list of upgrade options based on called subscription object.
        /// </summary>
        /// <param name="subscription">Subscription object.</param>
        /// <returns>Returns a list of upgrade or a list of downgrade options depending on calling IsDowngrade property of subscription object.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/GetUpgradeOptions", new string[] { "Administrators", "Reseller", "AccountUser", "AccountOwner" })]
        IList<UpgradeGroupMember> GetUpgradeOptions(Subscription subscription);

        /// <summary>
        /// Creates an upgrade invoice.
        /// </summary>
        /// <param name="currentSubscription">Current customer subscription</param>
        /// <param name="newSubscription">New desired customer subscription.</param>
        /// <returns>An invoice that contains current customer subscription and a subscription upgrade difference between desired and the current one.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/CreateUpgradeInvoice", new string[] { "Administrators" })]
        Invoice CreateUpgradeInvoice(Subscription currentSubscription, Subscription newSubscription);

        /// <summary>
        /// Creates an upgrade order.
        /// </summary>
        /// <param name="currentSubscription">Current customer subscription</param>
        /// <param name="newSubscription">New desired customer subscription.</param>
        /// <returns>Created order that contains current customer subscription and a subscription upgrade difference between desired and the current one.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/CreateUpgradeOrder", new string[] { "Administrators", "Reseller", "AccountUser", "AccountOwner" })]
        Order CreateUpgradeOrder(Subscription currentSubscription, Subscription newSubscription);

        /// <summary>
        /// Creates a downgrade invoice.
        /// </summary>
        /// <param name="currentSubscription">Current customer subscription</param>
        /// <param name="newSubscription">New desired customer subscription.</param>
        /// <returns>A subscription with which a downgrade was done.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/DowngradeSubscription", new string[] { "Administrators" })]
        Subscription DowngradeSubscription(Subscription currentSubscription, Subscription newSubscription);

        /// <summary>
        /// Upgrades an account.
        /// </summary>
        /// <param name="currentSubscription">Current customer subscription</param>
        /// <param name="newSubscription">New desired customer subscription.</param>
        /// <returns>A subscription with which a downgrade was done.</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/UpgradeSubscription", new string[] { "Administrators" })]
        Subscription UpgradeSubscription(Subscription currentSubscription, Subscription newSubscription);

        /// <summary>
        /// Checks whether or not an option to downgrade is possible and how.
        /// </summary>
        /// <param name="currentSubscription"></param>
        /// <param name="newSubscriptionItem"></param>
        /// <returns></returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/UpgradeGroupMemberCheckDowngradeOption", new string[] { "Administrators", "Reseller", "AccountUser", "AccountOwner" })]
        UpgradeDowngradeCheckStatus UpgradeGroupMemberCheckDowngradeOption(Subscription currentSubscription, Item newSubscriptionItem);

        /// <summary>
        /// Create a new upgrade group.
        /// </summary>
        /// <param name="upgradeGroup">Upgrade group object.</param>
        /// <returns>Upgrade group object, which contains its id</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/CreateUpgradeGroup", new string[] { "Administrators" })]
        UpgradeGroup CreateUpgradeGroup(UpgradeGroup upgradeGroup);

        /// <summary>
        /// Update upgrade group
        /// </summary>
        /// <param name="upgradeGroup">Upgrade group object.</param>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/UpdateUpgradeGroup", new string[] { "Administrators" })]
        void UpdateUpgradeGroup(UpgradeGroup upgradeGroup);

        /// <summary>
        /// Delete upgrade group
        /// </summary>
        /// <param name="upgradeGroup">Upgrade group object.</param>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/DeleteUpgradeGroup", new string[] { "Administrators" })]
        void DeleteUpgradeGroup(UpgradeGroup upgradeGroup);


        /// <summary>
        /// Get the specified upgrade group
        /// </summary>
        /// <param name="upgradeGroupId">Upgrade group guid</param>
        /// <returns>The requested upgrade group</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/GetUpgradeGroup", new string[] { "Administrators" })]
        UpgradeGroup GetUpgradeGroup(Guid upgradeGroupId);

        /// <summary>
        /// Get all the upgrade groups where the item is mother..
        /// </summary>
        /// <param name="item">Item</param>
        /// <returns>All upgrade groups for the specified mother item</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/GetUpgradeGroups", new string[] { "Administrators" })]
        IList<UpgradeGroup> GetUpgradeGroups(Item item);

        /// <summary>
        /// Get all upgrade groups in the system
        /// </summary>
        /// <returns>List of all groups</returns>
        [OperationContract]
        [SelmevikBillingOperation("API/Upgrade/GetAllUpgradeGroups", new string[] { "Administrators" })]
        IList<UpgradeGroup> GetAllUpgradeGroups();

        //Version

        /// <summary>
        /// Gets version information
        /// </summary>
        /// <returns>Version object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/Version", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        Dictionary<string, VersionInfo> GetVersionInfo();

        /// <summary>
        /// Adds payment profile to selected account
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/AddPaymentProfile", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        Guid AddPaymentProfile(Guid accountId, string paymentMethodName, Dictionary<string, string> attributes);

        /// <summary>
        /// Deletes payment profile
        /// </summary>
        /// <param name="paymentProfileId">Payment profile ID</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/DeletePaymentProfile", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void DeletePaymentProfile(Guid paymentProfileId);

        /// <summary>
        /// Modify payment profile
        /// </summary>
        /// <param name="paymentProfileId">Payment profile ID</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/ModifyPaymentProfile", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        void UpdatePaymentProfile(Guid paymentProfileId, PaymentProfileStatus newStatus, Dictionary<string, string> attributes);

        /// <summary>
        /// Get payment profiles by account filtered by payment profile status
        /// </summary>
        /// <param name="accountId">Account ID</param>
        /// <param name="allowedStatuses">Payment profile statuses</param>
        /// <returns>List of payment profiles</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetPaymentProfiles", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<PaymentProfile> GetPaymentProfiles(Guid accountId, PaymentProfileStatus[] allowedStatuses);

        /// <summary>
        /// Returns payment method names as plain strings. These are the same names
        /// AddPaymentProfile takes as paymentMethodName.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetAvailablePaymentMethods", new string[] { "Administrators", "Reseller", "AccountOwner", "AccountUser" })]
        List<string> GetAvailablePaymentMethods();

        /// <summary>
        /// Method for making payment
        /// </summary>
        /// <param name="transaction">Payment Transaction object</param>
        /// <returns>Payment transaction object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/MakePayment", new string[] { "Administrators", "Reseller", "AccountOwner" })]
        PaymentTransaction MakePayment(PaymentTransaction transaction);


        #region Payment

        /// <summary>
        /// Payment diagnostics are open to Administrators only, like the other transaction
        /// maintenance calls in this region.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetPaymentDiagnostics", new string[] { "Administrators" })]
        PaymentDiagnostics GetPaymentDiagnostics();

        /// <summary>
        /// Update operation for payment's Status, StatusCode and StatusCodeDescription
        /// </summary>
        /// <param name="transactionId">Payment Transaction id</param>
        /// <param name="newStatus">New value for payment status or NULL if unchanged</param>
        /// <param name="newStatusCode">New value for Payment Status Code or NULL if unchanged</param>
        /// <param name="newStatusCodeDescription">New value for Payment Status Code Description or NULL if unchanged</param>
        /// <param name="attributes">Additional attributes or NULL</param>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/UpdatePaymentTransaction", new string[] { "Administrators" })]
        void UpdatePaymentTransaction(string transactionId, string newStatus, string newStatusCode, string newStatusCodeDescription, Dictionary<string, string> attributes);

        /// <summary>
        /// Operation for getting a PaymentTransaction with the specified ID
        /// </summary>
        /// <param name="transactionId">Payment Transaction id</param>
        /// <returns>Found PaymentTransaction</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetPaymentTransactionById", new string[] { "Administrators" })]
        PaymentTransaction GetPaymentTransactionById(string transactionId);

        /// <summary>
        /// Operation for getting a list of BillingPaymentTransaction with the specified IDs
        /// </summary>
        /// <param name="paymentTransactionsIds">Collection of Payment Transaction ids</param>
        /// <returns>Found PaymentTransactions</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/GetPaymentTransactionsByIds", new string[] { "Administrators" })]
        List<PaymentTransaction> GetPaymentTransactionsByIds(string[] paymentTransactionsIds);

        /// <summary>
        /// Operations that should be executed after the payment is processed
        /// </summary>
        /// <param name="transactionId">Transaction ID</param>
        /// <returns>Payment transaction object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/System/FinishPayment", new string[] { "Administrators" })]
        PaymentTransaction FinishPayment(string transactionId);

        #endregion

        #region PublicOrderService

        /// <summary>
        /// Gets list of countries for new signup.
        /// </summary>
        /// <returns>List of available new signup countries.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/PublicOrderService/GetCountries", new string[] { "Administrators", "Reseller" })]
        List<Country> GetCountries();

        /// <summary>
        /// Method for searching object properties.
        /// </summary>
        /// <param name="query">Query object.</param>
        /// <returns>Query result object.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/PublicOrderService/SearchProperty", new string[] { "Administrators" })]
        Dictionary<string, List<SearchPropertyResult>> SearchProperty(SearchPropertyQuery query);

        /// <summary>
        /// Retrieves a list of objects which can be the search target of global search.
        /// </summary>
        /// <returns>List of object types.</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/PublicOrderService/GetSearchableObjects", new string[] { "Administrators", "Reseller", "AccountUser", "AccountOwner" })]
        string[] GetSearchableObjects();

        /// <summary>
        /// totalResultsCount is a WCF out parameter sent back in the reply message. It holds the
        /// full number of matches, while the returned array holds only the page selected by
        /// startRecord and itemsPerPage.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/PublicOrderService/Search", new string[] { "Administrators", "Reseller", "AccountUser", "AccountOwner" })]
        GlobalSearchResultItem[] Search(string searchString, string[] objectsToSearch, int startRecord, int itemsPerPage, out int totalResultsCount);

        #endregion

        //<--- Report Methods -->

        /// <summary>
        /// Search reports
        /// </summary>
        /// <param name="firstRow">Fist row to be fetched</param>
        /// <param name="pageSize">Number of records to be fetched</param>
        /// <param name="order">Accending or descending order string</param>
        /// <param name="propertyNameToOrder">Property name to be ordered by</param>
        /// <param name="disjunctions">Disjunctions</param>
        /// <param name="conjuctions">Conjuctions</param>
        /// <returns>Search results object</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Report/SearchReports", new string[] { "Administrators", "Reseller" })]
        SearchResult<Report> SearchReports(int firstRow, int pageSize, string order, string propertyNameToOrder, Dictionary<string, SearchRestriction> disjunctions, Dictionary<string, SearchRestriction> conjuctions);

        /// <summary>
        /// Get report by ID
        /// </summary>
        /// <param name="reportId">Report id</param>
        /// <returns>Report</returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Report/GetReportById", new string[] { "Administrators", "Reseller" })]
        Report GetReportById(Guid reportId);

        /// <summary>
        /// Render report
        /// </summary>
        /// <param name="report">Report object</param>
        /// <param name="cultureName">Culture name</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(FaultInformation))]
        [SelmevikBillingOperation("API/Report/RenderReport", new string[] { "Administrators", "Reseller" })]
        ReportRenderResult RenderReport(Report report, string cultureName);
    }
}
