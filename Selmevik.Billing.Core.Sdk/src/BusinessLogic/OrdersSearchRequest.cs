/*
 * Holds the filters for an order search (customer, order date range, status) together with paging
 * and sorting settings. All values are plain settable properties, and nothing here parses or
 * validates them.
 */
namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class OrdersSearchRequest
    {
        public string CustomerId { get; set; }

        public string FromOrderDate { get; set; }

        public string ToOrderDate { get; set; }

        public string Status { get; set; }

        public int PageSize { get; set; }

        public int FirstRow { get; set; }

        public string Order { get; set; }

        public string PropertyNameToOrder { get; set; }
    }
}
