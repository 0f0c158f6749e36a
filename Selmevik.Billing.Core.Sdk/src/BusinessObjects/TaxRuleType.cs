/*
 * Tax1 is set explicitly to 0, so the implicit Tax2 becomes 1.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
	public enum TaxRuleType
	{
		Tax1 = 0,
		Tax2
	}
}
