/*
 * Settable signup workflow options: verification and approval flags with their timeouts, welcome,
 * invoice and activation email templates, payment and activation timeouts, and two VAT
 * percentages.
 */
using Selmevik.Billing.Core.Sdk;

namespace Selmevik.Billing.Core.Sdk.WorkflowBase.Properties
{
    public interface ISignupWorkflowProperties
    {
        bool VerificationShouldBeDone { get; set; }
        bool ApprovalShouldBeDone { get; set; }
        /// <summary>
        /// Only this pair names its unit, seconds; InvoicePaymentTimeout and
        /// AccountActivationTimeout do not.
        /// </summary>
        int VerificationTimeoutSeconds { get; set; }
        int ApprovalTimeoutSeconds { get; set; }
        string WelcomeEmailSubjectTemplate { get; set; }
        string WelcomeEmailBodyTemplate { get; set; }
        string InvoiceEmailSubjectTemplate { get; set; }
        string InvoiceEmailBodyTemplate { get; set; }
        string ActivationEmailSubjectTemplate { get; set; }
        string ActivationEmailBodyTemplate { get; set; }
        int InvoicePaymentTimeout { get; set; }
        int AccountActivationTimeout { get; set; }
        double SwedishVatPercent { get; set; }
        double EuVatPercent { get; set; }
    }
}
