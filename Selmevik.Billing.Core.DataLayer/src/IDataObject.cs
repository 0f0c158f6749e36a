namespace Selmevik.Billing.Core.DataLayer
{
    /// <summary>
    /// Marks a data object (an entity) that a repository handles.
    /// </summary>
    public interface IDataObject
    {
    }
}
