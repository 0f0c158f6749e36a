/*
 * PriceDataBase price for one counter range, with equality taken from the base Id.
 */
namespace Selmevik.Billing.Core.DataLayer.Entities
{
    public class CounterRangePriceData : PriceDataBase
    {
        public virtual CounterRangeData CounterRange { get; set; }
    }
}
