using System.Collections.Generic;
using NHibernate;

using Selmevik.Billing.Core.DataLayer.Entities;

namespace Selmevik.Billing.Core.DataLayer.Repositories
{
    /// <summary>
    /// Implemented TemplateRepository -> class used for template data manipulation within database. 
    /// Data from the database is by given statement is represented using generic IList type.
    /// </summary>
    public class TemplateRepository : DataRepository<TemplateData>
    {
    }
}
