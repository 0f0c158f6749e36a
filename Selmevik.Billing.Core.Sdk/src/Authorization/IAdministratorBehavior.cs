namespace Selmevik.Billing.Core.Sdk.Authorization
{
    /// <summary>
    /// Marks the helpers whose calls into operations skip the authorization check
    /// (AuthorizationHelper.CheckAuthorization looks for it on the calling type). It has no members.
    /// </summary>
    public interface IAdministratorBehavior
    {
    }
}
