using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Repository class for operations with items.
    /// </summary>
    public class ItemRepository : DataRepository<ItemData>
    {
    }
}
