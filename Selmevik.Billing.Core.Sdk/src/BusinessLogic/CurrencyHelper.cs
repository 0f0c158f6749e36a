using System;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using Selmevik.Billing.Core.DataLayer.Entities;
using NHibernate;
using NHibernate.Criterion;
using Selmevik.Billing.Core.DataLayer;

namespace Selmevik.Billing.Core.Sdk.BusinessLogic
{
    /// <summary>
    /// Helper class for accessing and manipulating Currency objects.
    /// When you want to manage the Currency objects, you can either use the Currency
    /// object directly, or you can use this helper class.
    /// </summary>
    public class CurrencyHelper : IAdministratorBehavior
    {
        /// <summary>
        /// Returns default currency for specified account.
        /// </summary>
        /// <param name="accountId"></param>
        public static Currency GetAccountDefaultCurrency(Guid accountId)
        {
            // Each call opens and disposes its own session, so the returned Currency wraps data
            // that is no longer attached to a live session.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                AccountDetailsData account = session.Get<AccountDetailsData>(accountId);
                if (account == null)
                {
                    // A missing account raises a plain Exception here, while the other lookups in
                    // this class raise ArgumentException for a missing row.
                    throw new Exception(string.Format("There is no account details by accountId: {0}", accountId));
                }

                // The currency row is reloaded by its id; if no row matches, Get returns null and
                // the wrapper is built around a null data object.
                CurrencyData currencyData = session.Get<CurrencyData>(account.DefaultCurrency.Id);

                // The Currency object that will be returned to the user
                Currency currency = new Currency { DataObject = currencyData };

                return currency;
            }
        }

        /// <summary>
        /// Returns a list of currencies (either the supported currencies, or the active currencies).
        /// </summary>
        /// <param name="activeOnly">Whether to return only the currency that is active, or just all the currencies in the database</param>
        /// <returns>List of Currency</returns>
        public static System.Collections.Generic.List<Currency> GetCurrencies(bool activeOnly)
        {
            System.Collections.Generic.List<Currency> currencies = new System.Collections.Generic.List<Currency>();

            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // Find the currency that we've been asked for
                ICriteria currencyCriteria = session.CreateCriteria(typeof(CurrencyData));
                // With activeOnly false no restriction is added, so every currency row is returned
                // whatever its IsActive value.
                if (activeOnly) currencyCriteria.Add(Restrictions.Eq("IsActive", true));

                System.Collections.Generic.IEnumerable<CurrencyData> currencyDatas = currencyCriteria.List<CurrencyData>();

                // An empty result set yields an empty list, never null.
                foreach (CurrencyData currencyData in currencyDatas)
                {
                    Currency currency = new Currency { DataObject = currencyData };
                    currencies.Add(currency);
                }

                return currencies;
            }
        }

        /// <summary>
        /// Returns the Currency object for the specified ID number
        /// </summary>
        /// <param name="currencyId">ID number for the Currency in the database</param>
        /// <exception cref="ArgumentException">If there is no currency in the database for the specified ID number</exception>
        public static Currency GetCurrency(Guid currencyId)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // Find the currency that we've been asked for
                CurrencyData currencyData = session.Get<CurrencyData>(currencyId);

                // Check if we found it
                if (currencyData == null)
                    throw new ArgumentException(string.Format("There is no currency in database for the specified ID: {0}", currencyId));


                // The Currency object that will be returned to the user
                Currency currency = new Currency { DataObject = currencyData };

                return currency;
            }
        }


        /// <summary>
        /// Returns the Currency object for the specified code
        /// </summary>
        /// <param name="code">Code for the Currency in the database</param>
        /// <exception cref="ArgumentException">If there is no currency in the database for the specified code</exception>
        public static Currency GetCurrencyByCode(string code)
        {
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                // Find the currency that we've been asked for
                ICriteria currencyCriteria = session.CreateCriteria(typeof(CurrencyData))
                    .Add(Restrictions.Eq("Code", code));

                // UniqueResult throws if more than one row has the same code, so codes are
                // expected to be unique.
                CurrencyData currencyData = (CurrencyData)currencyCriteria.UniqueResult();

                // Check if we found it
                if (currencyData == null)
                    throw new ArgumentException(string.Format("There is no currency in database for the specified code: {0}", code));


                // The Currency object that will be returned to the user
                Currency currency = new Currency { DataObject = currencyData };

                return currency;
            }
        }
    }
}
