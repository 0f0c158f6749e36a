/*
 * Fetches one counter type by counter id and article number in the requested language, and returns
 * it wrapped as a business object, or null when the repository finds no match.
 */
using System;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.DataLayer;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    public class CounterTypeHelper
    {
        public static BusinessObjects.CounterType GetByCounterIdAndArticleNumber(string counterId, string articleNumber, Guid languageId)
        {
            using (CounterTypeRepository counterTypeRepository = new CounterTypeRepository())
            {
                // The filter is enabled before the query so the language id applies to this
                // lookup; the repository is disposed when the using block ends.
                counterTypeRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);
                CounterTypeData counterTypeData = counterTypeRepository.GetByCounterIdAndArticleNumber(counterId, articleNumber);

                return counterTypeData != null ? new BusinessObjects.CounterType { DataObject = counterTypeData } : null;
            }
        }
    }
}
