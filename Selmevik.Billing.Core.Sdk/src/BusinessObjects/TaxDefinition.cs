/*
 * Plain class grouping a tax's name, compound flag, item categories, resellers and rules; its
 * lists are null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Selmevik.Billing.Core.Sdk.BusinessObjects
{
    public class TaxDefinition
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public bool Compound { get; set; }

        public IList<ItemCategory> ItemCategories { get; set; }

        public IList<AccountDetails> Resellers { get; set; }

        public IList<TaxRule> Rules { get; set; }
    }
}
