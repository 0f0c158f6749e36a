/*
 * Typed repository for AccountStatusChangeRequestData, with every operation inherited from
 * DataRepository.
 */
using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    public class AccountStatusChangeRequestRepository : DataRepository<AccountStatusChangeRequestData>
    {
    }
}
