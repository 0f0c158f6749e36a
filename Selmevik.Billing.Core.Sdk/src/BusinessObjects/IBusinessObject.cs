/*
 * Wraps an IDataObject of type T, held in a settable property and replaced through
 * UpdateDataObject.
 */
using Selmevik.Billing.Core.DataLayer;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public interface IBusinessObject<T> where T : IDataObject
    {
        T DataObject { get; set; }
        void UpdateDataObject(T dataObject);
    }
}
