/*
 * Holds a credit total for one currency and tax rate, without identity.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
     public class CreditInvoicesTotal
     {
          public string Currency { get; set; }

          public decimal Credit { get; set; }

          public decimal TaxRate { get; set; }
     }
}
