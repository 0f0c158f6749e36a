/*
 * Creates, updates and reads billing items, converting between Item business objects and ItemData
 * entities with their prices, child relations, properties, counter types and counter ranges.
 * Translated names, descriptions and unit names are stored apart as InternationalData rows keyed
 * by field name, the owning entity's id and a language. Writes build these rows from the business
 * object's multilanguage dictionaries, and reads turn them back into dictionaries. CreateItem and
 * UpdateItem prepare an execution context and join or start a transaction, commit or roll back
 * only when they started it, and hand failures to the "SDK Policy" handler. The other readers open
 * their own NHibernate session with the "ItemFilter" set to a language, and the class also
 * computes renewal-period lengths and prorate coefficients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Selmevik.Common;
using Selmevik.Billing.Core.DataLayer;
using Selmevik.Billing.Core.DataLayer.Entities;
using Selmevik.Billing.Core.DataLayer.Repositories;
using Selmevik.Billing.Core.Sdk.Authorization;
using Selmevik.Billing.Core.Sdk.BusinessObjects;
using NHibernate;
using NHibernate.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Selmevik.Billing.Core.Sdk.SelmevikAccountApi;



// Our namespace
namespace Selmevik.Billing.Core.Sdk.BusinessLogic {
	/// <summary>
	/// Helper class that contains methods for working with items.
	/// </summary>
	public class ItemHelper : IAdministratorBehavior {

        /// <summary>
        /// Identifies the default item by its Description: GetDefaultItem selects items whose
        /// Description equals this text and GetAllButDefaultItem leaves them out, so changing the
        /// value changes which item both treat as the default.
        /// </summary>
        public const string DefaultItemDescription = "Default Item";

		/// <summary>
		/// Creates new item.
		/// </summary>
		/// <returns></returns>
        public static Item CreateItem(Item item, Account account) {
            // Builds a new ItemData from the business object's DataObject, attaches prices, child
            // relations, properties and counter types to it, and saves it and its translations in
            // one transaction. It returns the item read back with GetItemByIdWithInternationals in
            // the account's default language, or null when the exception policy swallows a
            // failure.
            bool disposeExecutionContext = false;
            bool weStartedTransaction = false;
            ITransaction transaction = null;
            try {
                // PrepareContext reports whether this call set up the execution context; only then
                // does the finally block dispose it, so a context created by a caller stays alive
                // for that caller.
                disposeExecutionContext = ExecutionContextHelper.PrepareContext();

                Selmevik.Billing.Core.DataLayer.Entities.ItemData itemData;

                // The out flag records whether this call opened the transaction. Only then is it
                // committed below or rolled back in the catch block; a transaction already open in
                // the context is left to its owner to finish.
                transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out weStartedTransaction);
                using (CurrencyRepository currencyRepository = new CurrencyRepository())
                using (InternationalRepository internationalRepository = new InternationalRepository())
                using (ItemRepository itemRepository = new ItemRepository()) {

                        // The NHibernate filter named ItemFilter is enabled on the item repository
                        // with the account's default language as its LanguageId parameter, and it
                        // applies to the item reads made through this repository below.
                        itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", account.DefaultLanguageId);

                        // fill itemData
                        itemData = item.DataObject;
                        // Prices are rebuilt from the business object rather than taken from the
                        // DataObject. Each ItemPrice becomes a new ItemPriceData whose Currency
                        // entity is loaded by CurrencyId and whose Item points back at itemData. A
                        // null Prices list leaves the item with an empty price list.
                        itemData.Prices = new List<ItemPriceData>();
                        if (item.Prices != null) {
                            foreach (ItemPrice price in item.Prices) {
                                CurrencyData currencyData = currencyRepository.GetById(price.CurrencyId);
                                ItemPriceData itemPriceData = new ItemPriceData {
                                    Currency = currencyData,
                                    Description = price.Description,
                                    Item = itemData,
                                    Reseller = price.ResellerId,
                                    Value = price.Value
                                };
                                itemData.Prices.Add(itemPriceData);
                            }
                        }

                        // Only RelationsByParent is filled, with one relation per child carrying
                        // its Quantity; RelationsByChild is set to an empty list and left that
                        // way.
                        itemData.RelationsByParent = new List<ItemRelationData>();
                        itemData.RelationsByChild = new List<ItemRelationData>();
                        if (item.Children != null) {

                            // Child items are loaded with LanguageId set to Guid.Empty. The
                            // parameter is set back to the account's language once the loop ends,
                            // so that later reads through itemRepository, such as the one done
                            // before returning, use it again.
                            itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", Guid.Empty);
                            foreach (ChildItem child in item.Children) {
                                Selmevik.Billing.Core.DataLayer.Entities.ItemData childItem = itemRepository.GetById(child.Item.Id);
                                ItemRelationData relationData = new ItemRelationData {
                                    ChildItem = childItem,
                                    ParentItem = itemData,
                                    Quantity = child.Quantity
                                };
                                itemData.RelationsByParent.Add(relationData);
                            }

                            itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", account.DefaultLanguageId);
                        }

                        // Properties and counter types reuse the DataObject instances of the
                        // business objects instead of copying them. Each one's Item is pointed at
                        // itemData so the saved entities belong to the new item; a null list
                        // leaves an empty one.
                        itemData.Properties = new List<ItemPropertyData>();
                        if (item.Properties != null) {
                            foreach (ItemProperty property in item.Properties) {
                                ItemPropertyData propertyData = property.DataObject;
                                propertyData.Item = itemData;
                                itemData.Properties.Add(propertyData);
                            }
                        }

                        itemData.CounterTypes = new List<CounterTypeData>();
                        if (item.CounterTypes != null) {
                            foreach (CounterType type in item.CounterTypes) {
                                CounterTypeData typeData = type.DataObject;
                                typeData.Item = itemData;
                                itemData.CounterTypes.Add(typeData);
                            }
                        }

                        // The item is saved before its translations because the InternationalData
                        // rows are built from the ids that itemData, its counter types and their
                        // ranges hold at that point.
                        itemRepository.Save(itemData);

                        // Translations become separate rows, one per field, entity id and
                        // language, taken from the multilanguage dictionaries of the item, its
                        // counter types and their ranges.
                        IEnumerable<InternationalData> internationalDatas = GetInternationalDatas(item, itemData);
                        foreach (InternationalData internationalData in internationalDatas) {
                            internationalRepository.Save(internationalData);
                        }

                        if (transaction != null) {
                            if (weStartedTransaction) {
                                transaction.Commit();
                            }
                        }
                    // The result is read again with GetItemByIdWithInternationals, which prepares
                    // the execution context itself and attaches the translations just saved,
                    // instead of returning the business object that was passed in.
                    return GetItemByIdWithInternationals(itemData.Id, account.DefaultLanguageId);
                }
            } catch (Exception ex) {
                // Rollback runs only for a transaction this call opened and that is still active.
                // The exception then goes to the SDK Policy handler, whose result decides between
                // rethrowing and returning null.
                if (weStartedTransaction && transaction.IsActive) {
                    transaction.Rollback();
                }
                bool shouldThrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (shouldThrow) throw;
                return null;
            } finally {
                if (disposeExecutionContext) {
                    // Disposing ExecutionContext.Current happens last, after the commit or
                    // rollback, and only when PrepareContext created the context in this call.
                    ExecutionContext.Current.Dispose();
                }
            }
        }


		/// <summary>
		/// Update item with changes done in the business object.
		/// </summary>
		/// <param name="item">Item.</param>
        public static void UpdateItem(Item item)
        {
            // Merges the business object into the stored ItemData loaded by id. Prices and counter
            // types, along with the ranges of counter types kept by id, are merged by id, while
            // child relations and properties are dropped and rebuilt. Translations are then
            // compared with those stored before the merge, and rows are deleted, inserted or
            // updated. When the SDK Policy handler swallows a failure, the method returns
            // normally.
            bool disposeExecutionContext = false;
            bool weStartedTransaction = false;
            ITransaction transaction = null;
            try
            {
                disposeExecutionContext = ExecutionContextHelper.PrepareContext();

                transaction = ExecutionContext.Current.Extension<DbManager>().GetTransaction(true, out weStartedTransaction);
                using (CurrencyRepository currencyRepository = new CurrencyRepository())
                using (InternationalRepository internationalRepository = new InternationalRepository())
                using (ItemRepository itemRepository = new ItemRepository())
                using (CounterTypeRepository counterTypeRepository = new CounterTypeRepository())
                using (CounterRangeRepository counterRangeRepository = new CounterRangeRepository())
                {
                    // The item is loaded with LanguageId set to Guid.Empty, and the filter stays
                    // that way for every read through itemRepository in this method.
                    itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", Guid.Empty);
                    var itemData = itemRepository.GetById(item.Id);
                    // Stored translations are read here, before any price, counter type or range
                    // is removed. The list therefore still holds the rows of entities that the
                    // merge below deletes, and those rows are removed later because no new
                    // translation matches them.
                    var internationalDatas = GetInternationalDatas(itemData, internationalRepository);

                    // A missing item raises ArgumentException, which goes through the catch block
                    // like any other failure.
                    if (itemData == null) throw new ArgumentException(String.Format("Failed to get item with id {0}", item.Id));

                    item.UpdateDataObject(itemData);

                    // A null or empty price list clears all stored prices. Otherwise, stored
                    // prices whose id appears nowhere in item.Prices are removed first. Then a
                    // business price with id Guid.Empty adds a new ItemPriceData, and any other id
                    // updates the stored price with that id. A non-empty id with no stored match
                    // is skipped without error.
                    if (item.Prices != null && item.Prices.Count > 0)
                    {
                        // The removal list is materialised with ToList before Remove is called,
                        // because removing entries while the Where query is still enumerating
                        // itemData.Prices would change the collection under the enumeration.
                        var itemPriceDatasToRemove = itemData.Prices.Where(priceData => item.Prices.Where(price => price.Id == priceData.Id).Count() == 0).ToList();
                        foreach (var itemPriceDataToRemove in itemPriceDatasToRemove)
                        {
                            itemData.Prices.Remove(itemPriceDataToRemove);
                        }

                        foreach (ItemPrice price in item.Prices)
                        {
                            if (price.Id == Guid.Empty)
                            {
                                // New prices load their currency by CurrencyId and point back at
                                // itemData, built the same way as in CreateItem.
                                CurrencyData currencyData = currencyRepository.GetById(price.CurrencyId);
                                ItemPriceData itemPriceData = new ItemPriceData
                                {
                                    Currency = currencyData,
                                    Description = price.Description,
                                    Item = itemData,
                                    Reseller = price.ResellerId,
                                    Value = price.Value
                                };
                                itemData.Prices.Add(itemPriceData);
                            }
                            else
                            {
                                var itemPriceDatasWithRightId = itemData.Prices.Where(priceData => priceData.Id == price.Id);
                                if (itemPriceDatasWithRightId.Count() > 0)
                                {
                                    ItemPriceData itemPriceData = itemPriceDatasWithRightId.First();
                                    CurrencyData currencyData = currencyRepository.GetById(price.CurrencyId);

                                    // For a kept price, UpdateDataObject applies the business
                                    // values to the stored entity, and the Currency reference is
                                    // reloaded by CurrencyId, so changing a price's CurrencyId
                                    // swaps the currency it points to.
                                    price.UpdateDataObject(itemPriceData);
                                    itemPriceData.Currency = currencyData;
                                }
                            }
                        }
                    }
                    else
                    {
                        itemData.Prices.Clear();
                    }

                    // Child relations are not merged. The stored list is cleared, or created when
                    // null, and one new ItemRelationData is added per child, with each child item
                    // loaded by its id.
                    if (itemData.RelationsByParent == null)
                    {
                        itemData.RelationsByParent = new List<ItemRelationData>();
                    }
                    else
                    {
                        itemData.RelationsByParent.Clear();
                    }
                    if (item.Children != null)
                    {
                        foreach (ChildItem child in item.Children)
                        {
                            itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", Guid.Empty);
                            Selmevik.Billing.Core.DataLayer.Entities.ItemData childItem = itemRepository.GetById(child.Item.Id);
                            ItemRelationData relationData = new ItemRelationData
                            {
                                ChildItem = childItem,
                                ParentItem = itemData,
                                Quantity = child.Quantity
                            };
                            itemData.RelationsByParent.Add(relationData);
                        }
                    }

                    // Properties are replaced the same way: the stored list is cleared and each
                    // business property's DataObject is added with its Item set to itemData.
                    if (itemData.Properties == null)
                    {
                        itemData.Properties = new List<ItemPropertyData>();
                    }
                    else
                    {
                        itemData.Properties.Clear();
                    }
                    if (item.Properties != null)
                    {
                        foreach (ItemProperty property in item.Properties)
                        {
                            ItemPropertyData propertyData = property.DataObject;
                            propertyData.Item = itemData;
                            itemData.Properties.Add(propertyData);
                        }
                    }

                    // Counter types follow the price pattern, with one difference: new ones are
                    // also saved at once through counterTypeRepository. Example: stored {a, b} and
                    // business [a, new] remove b, update a and add one new counter type.
                    if (item.CounterTypes != null && item.CounterTypes.Count > 0)
                    {
                        var counterTypesToRemove = itemData.CounterTypes.Where(counterTypeData => item.CounterTypes.Where(counterType => counterType.Id == counterTypeData.Id).Count() == 0).ToList();
                        foreach (var counterTypeToRemove in counterTypesToRemove)
                        {
                            itemData.CounterTypes.Remove(counterTypeToRemove);
                        }

                        foreach (CounterType counterType in item.CounterTypes)
                        {
                            if (counterType.Id == Guid.Empty)
                            {
                                CounterTypeData typeData = counterType.DataObject;
                                typeData.Item = itemData;
                                itemData.CounterTypes.Add(typeData);
                                // The range merge below runs only for counter types kept by id,
                                // not for the ones added here.
                                counterTypeRepository.Save(typeData);
                            }
                            else
                            {
                                var counterTypeDatasWithRightId = itemData.CounterTypes.Where(c => c.Id == counterType.Id);
                                if (counterTypeDatasWithRightId.Count() > 0)
                                {
                                    CounterTypeData counterTypeData = counterTypeDatasWithRightId.First();
                                    counterType.UpdateDataObject(counterTypeData);

									// Ranges of a kept counter type are merged by id the same way.
									// Null or empty clears them, and unmatched stored ranges are
									// removed. A range with id Guid.Empty adds and saves its
									// DataObject with CounterType set, and any other id updates
									// the stored range with that id.
									if (counterType.Ranges != null && counterType.Ranges.Count > 0)
									{
										var counterRangesToRemove = counterTypeData.Ranges.Where(rangeData => counterType.Ranges.Where(range => range.Id == rangeData.Id).Count() == 0).ToList();
										foreach (var counterRangeToRemove in counterRangesToRemove)
										{
											counterTypeData.Ranges.Remove(counterRangeToRemove);
										}

										foreach (CounterRange range in counterType.Ranges)
										{
											if (range.Id == Guid.Empty)
											{
												CounterRangeData rangeData = range.DataObject;
												rangeData.CounterType = counterTypeData;
												counterTypeData.Ranges.Add(rangeData);
												counterRangeRepository.Save(rangeData);
											}
											else
											{
												var counterRangeDatasWithRightId = counterTypeData.Ranges.Where(rangeData => rangeData.Id == range.Id);
												if (counterRangeDatasWithRightId.Count() > 0)
												{
													CounterRangeData rangeData = counterRangeDatasWithRightId.First();
													range.UpdateDataObject(rangeData);
												}
											}
										}
									}
									else
									{
										counterTypeData.Ranges.Clear();
									}
                                }
                            }
                        }
                    }
                    else
                    {
                        itemData.CounterTypes.Clear();
                    }

                    // The merged item is saved before the translations are built, so the new
                    // counter types and ranges carry the ids that GetInternationalDatas reads.
                    itemRepository.Save(itemData);

                    // Translations are built by matching counter types and ranges of the
                    // business object to the entries in itemData by id, or in order among the new
                    // ones when new. Entries without a match get no translations.
                    IEnumerable<InternationalData> newInternationals = GetInternationalDatas(item, itemData);

                    // Delete international datas that are not present any more
                    var internationalDatasToDelete = internationalDatas.Where(existingInternational =>
                        newInternationals.Where(internationalData =>
                            internationalData.EntityFieldName == existingInternational.EntityFieldName &&
                            internationalData.ExternalId == existingInternational.ExternalId &&
                            internationalData.Language == existingInternational.Language
                        ).Count() == 0
                    );
                    // The Where above is evaluated lazily, during this loop. A stored row survives
                    // only when a new translation has the same field name, external id and
                    // language. For example, a name removed from one language's dictionary entry
                    // has no counterpart, so its row is deleted here.
                    foreach (var internationalDataToDelete in internationalDatasToDelete)
                    {
                        internationalRepository.Delete(internationalDataToDelete);
                    }

                    // Either create new international datas or update existing ones
                    foreach (InternationalData international in newInternationals)
                    {
                        // Matching uses the same three-part key as the delete step. A new key is
                        // saved as a new row, and an existing row is saved only when its Value
                        // differs, so unchanged translations cause no write.
                        InternationalData existingInternational = internationalDatas.Where(e => e.EntityFieldName == international.EntityFieldName && e.ExternalId == international.ExternalId && e.Language == international.Language).FirstOrDefault();
                        if (existingInternational == null)
                        {
                            internationalRepository.Save(international);
                        }
                        else
                        {
                            if (existingInternational.Value != international.Value)
                            {
                                existingInternational.Value = international.Value;
                                internationalRepository.Save(existingInternational);
                            }
                        }
                    }

                    // As in CreateItem, only a transaction started by this call is committed, so
                    // the merge and the translation changes are committed in one step.
                    if (transaction != null)
                    {
                        if (weStartedTransaction)
                        {
                            transaction.Commit();
                        }
                    }
                }
			}
			catch (Exception ex) {
				// Mirrors CreateItem's handling, but there is no value to return: when the SDK
				// Policy handler does not ask for a rethrow, the method simply returns.
				if (weStartedTransaction && transaction.IsActive) {
					transaction.Rollback();
				}
				if (ExceptionPolicy.HandleException(ex, "SDK Policy")) throw;
			}
			finally {
				if (disposeExecutionContext) {
					ExecutionContext.Current.Dispose();
				}
			}
		}


		/// <summary>
		/// Reads the item with the specified id, together with its translated texts, as business object.
		/// </summary>
		/// <returns></returns>
        public static Item GetItemByIdWithInternationals(Guid itemId, Guid languageId) {
            // Loads the item with the ItemFilter set to languageId and wraps it in an Item. When
            // it exists, the translated texts of the item, of each counter type and of each range
            // are read as dictionaries from language id to text. A missing id gives null. The
            // field name strings here must equal those written by GetInternationalDatas, or no
            // translations are found.
            bool disposeExecutionContext = false;
            try {
                disposeExecutionContext = ExecutionContextHelper.PrepareContext();
                using (ItemRepository itemRepository = new ItemRepository()) {

                    itemRepository.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                    ItemData itemData = itemRepository.GetById(itemId);
                    Item item = null;
                    if (itemData != null) {
                        item = new Item {
                            DataObject = itemData,
                            MultilanguageNames = GetInternationals(
                                itemData.Id,
                                "Item.Name"
                            ),
                            MultilanguageDescriptions = GetInternationals(
                                itemData.Id,
                                "Item.Description"
                            ),
                        };

                        // Each GetInternationals call opens its own repository and makes one
                        // lookup, so an item with c counter types and r ranges in total costs 2 +
                        // 3c + r lookups; two counter types with three ranges make 11.
                        if (item.CounterTypes != null) {
                            foreach (CounterType type in item.CounterTypes) {
                                type.MultilanguageNames = GetInternationals(
                                    type.Id,
                                    "CounterType.Name"
                                );

                                type.MultilanguageDescriptions = GetInternationals(
                                    type.Id,
                                    "CounterType.Description"
                                );

                                type.MultilanguageUnitNames = GetInternationals(
                                    type.Id,
                                    "CounterType.UnitName"
                                );

                                if (type.Ranges != null) {
                                    foreach (CounterRange range in type.Ranges) {
                                        range.MultilanguageNames = GetInternationals(
                                            range.Id,
                                            "CounterRange.Name"
                                        );
                                    }
                                }
                            }
                        }
                    }
                    return item;
                }
            }
            catch (Exception ex) {
                // When the SDK Policy handler does not ask for a rethrow, null is returned, the
                // same result as for a missing item.
                bool shouldThrow = ExceptionPolicy.HandleException(ex, "SDK Policy");
                if (shouldThrow) throw;
                return null;
            }
            finally {
                if (disposeExecutionContext) {
                    ExecutionContext.Current.Dispose();
                }
            }
        }

        /// <summary>
        /// Gathers every stored translation of the item, of each of its counter types and of each
        /// range of those counter types, looked up by each entity's id whatever the field name. A
        /// null itemData gives an empty list. UpdateItem compares the new translations against this
        /// list.
        /// </summary>
        private static IEnumerable<InternationalData> GetInternationalDatas(ItemData itemData, InternationalRepository internationalRepository)
        {
            List<InternationalData> datas = new List<InternationalData>();
            if (itemData != null)
            {
                datas.AddRange(internationalRepository.GetByExternalId(itemData.Id));

                if (itemData.CounterTypes != null)
                {
                    foreach (CounterTypeData counterTypeData in itemData.CounterTypes)
                    {
                        datas.AddRange(internationalRepository.GetByExternalId(counterTypeData.Id));

                        if (counterTypeData.Ranges != null)
                        {
                            foreach (var counterRange in counterTypeData.Ranges)
                            {
                                datas.AddRange(internationalRepository.GetByExternalId(counterRange.Id));
                            }
                        }
                    }
                }
            }
            return datas;
        }

        /// <summary>
        /// Builds a map from language id to text for one entity id and field name. Dictionary.Add
        /// throws ArgumentException if two rows share a language for the same id and field. A null
        /// result from the repository gives an empty map.
        /// </summary>
        private static Dictionary<Guid, string> GetInternationals(Guid externalId, string fieldName)
        {
            Dictionary<Guid, string> internationalData = new Dictionary<Guid, string>();
            using (InternationalRepository internationalRepository = new InternationalRepository())
            {
                IList<InternationalData> internationals = internationalRepository.GetByExternalIdAndFieldName(externalId, fieldName);

                if (internationals != null)
                {
                    foreach (var i in internationals)
                    {
                        internationalData.Add(i.Language, i.Value);
                    }
                }
            }
            return internationalData;
        }

        /// <summary>
        /// Turns the business object's multilanguage dictionaries into InternationalData rows.
        /// Item.Name and Item.Description are tied to itemData's id, the three CounterType fields
        /// to each counter type entity, and CounterRange.Name to each range entity. Ids come from
        /// the entities in itemData rather than from the business objects, so newly added entities
        /// get the ids they received when saved.
        /// </summary>
        private static IEnumerable<InternationalData> GetInternationalDatas(Item item, ItemData itemData)
        {
            List<InternationalData> multilanguageDatas = new List<InternationalData>();
            if (item.MultilanguageNames != null)
            {
                multilanguageDatas.AddRange(
                    item.MultilanguageNames.Select(multilanguageName =>
                        GetInternationalData("Item.Name", itemData.Id, multilanguageName.Value, multilanguageName.Key)
                    ).ToList<InternationalData>()
                );
            }
            if (item.MultilanguageDescriptions != null)
            {
                multilanguageDatas.AddRange(
                    item.MultilanguageDescriptions.Select(multilanguageDescription =>
                        GetInternationalData("Item.Description", itemData.Id, multilanguageDescription.Value, multilanguageDescription.Key)
                    )
                );
            }
            if (item.CounterTypes != null)
            {
                // Counter types without an id were added to itemData after those kept by id, in
                // the business object's order.
                var newCounterTypeDatas = itemData.CounterTypes.Where(c => !item.CounterTypes.Any(counterType => counterType.Id == c.Id)).ToList();
                for (int i = 0; i < item.CounterTypes.Count; i++)
                {
                    // The matching entity is held in a local so that each lambda, evaluated
                    // later when AddRange enumerates it, uses this iteration's value.
                    CounterType counterType = item.CounterTypes[i];
                    // For a new entry, the index is the number of Guid.Empty entries before
                    // position i. Example: business [a, new, b, new] with stored [a, b, n1, n2]
                    // gives new entities [n1, n2]. Position 1 has no earlier new entries and maps
                    // to n1; position 3 has one and maps to n2. An index past the end gives null.
                    CounterTypeData counterTypeData = counterType.Id != Guid.Empty
                        ? itemData.CounterTypes.FirstOrDefault(c => c.Id == counterType.Id)
                        : newCounterTypeDatas.ElementAtOrDefault(item.CounterTypes.Take(i).Count(c => c.Id == Guid.Empty));
                    // A business counter type with no matching entity contributes no translations,
                    // and none for its ranges either.
                    if (counterTypeData == null) continue;

                    if (item.CounterTypes[i].MultilanguageNames != null)
                    {
                        multilanguageDatas.AddRange(
                            item.CounterTypes[i].MultilanguageNames.Select(name =>
                                GetInternationalData("CounterType.Name", counterTypeData.Id, name.Value, name.Key)
                            )
                        );
                    }

                    if (item.CounterTypes[i].MultilanguageDescriptions != null)
                    {
                        multilanguageDatas.AddRange(
                            item.CounterTypes[i].MultilanguageDescriptions.Select(description =>
                                GetInternationalData("CounterType.Description", counterTypeData.Id, description.Value, description.Key)
                            )
                        );
                    }

                    if (item.CounterTypes[i].MultilanguageUnitNames != null)
                    {
                        multilanguageDatas.AddRange(
                            item.CounterTypes[i].MultilanguageUnitNames.Select(unitName =>
                                GetInternationalData("CounterType.UnitName", counterTypeData.Id, unitName.Value, unitName.Key)
                            )
                        );
                    }

                    if (item.CounterTypes[i].Ranges != null)
                    {
                        // New ranges follow those kept by id in the same way.
                        var newRangeDatas = counterTypeData.Ranges.Where(r => !counterType.Ranges.Any(counterRange => counterRange.Id == r.Id)).ToList();
                        for (int j = 0; j < item.CounterTypes[i].Ranges.Count; j++)
                        {
                            if (item.CounterTypes[i].Ranges[j].MultilanguageNames != null)
                            {
                                // The range is held in a local for the same reason, and looked
                                // up in itemData by id, or among the new ranges when new.
                                CounterRange range = item.CounterTypes[i].Ranges[j];
                                CounterRangeData rangeData = range.Id != Guid.Empty
                                    ? counterTypeData.Ranges.FirstOrDefault(r => r.Id == range.Id)
                                    : newRangeDatas.ElementAtOrDefault(counterType.Ranges.Take(j).Count(r => r.Id == Guid.Empty));
                                // continue skips only this range; the remaining ranges of the
                                // counter type are still processed.
                                if (rangeData == null) continue;
                                multilanguageDatas.AddRange(
                                    item.CounterTypes[i].Ranges[j].MultilanguageNames.Select(name =>
                                        GetInternationalData("CounterRange.Name", rangeData.Id, name.Value, name.Key)
                                    )
                                );
                            }
                        }
                    }
                }
            }
            return multilanguageDatas;
        }

        /// <summary>
        /// Creates one translation row. Callers pass a dictionary entry's Value as the text and its
        /// Key as the language, so the argument order differs from the dictionary's.
        /// </summary>
        private static InternationalData GetInternationalData(string fieldName, Guid externalId, string value, Guid languageId)
        {
            return new InternationalData
            {
                EntityFieldName = fieldName,
                ExternalId = externalId,
                Value = value,
                Language = languageId
            };
        }

        /// <summary>
        /// Reads the default item.
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static Item GetDefaultItem(Account account) {
            // Looks up items whose Description equals DefaultItemDescription under the account's
            // language filter. It returns null when none exists and the first row of the list when
            // several match.
            using (ISession session = SessionManager.Instance.OpenSession()) {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", account.DefaultLanguageId);

                IList<ItemData> itemDatas = session.CreateCriteria(typeof(ItemData))
                    .Add(NHibernate.Criterion.Restrictions.Eq("Description", DefaultItemDescription))
                    .List<ItemData>();
                if (itemDatas.Count == 0)
                {
                    return null;
                }
                return new Item { DataObject = itemDatas.First() };
            }
        }


		/// <summary>
		/// Reads the item with the specified id.
		/// </summary>
		/// <param name="itemId">Item id.</param>
		/// <param name="languageId">Language ID.</param>
		/// <returns></returns>
        public static Item GetItem(Guid itemId, Guid languageId)
    	{
            // Returns null for an unknown id, unlike GetItem(Guid), which throws
            // ArgumentException.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                ItemData itemData = session.Get<ItemData>(itemId);
                return (itemData == null ? null : new Item { DataObject = itemData });
            }
        }

        /// <summary>
        /// Get list of item information.
        /// </summary>
        /// <param name="itemIds">List of item ids.</param>
        /// <param name="languageId">Language ID.</param>
        /// <returns>List of items.</returns>
        public static List<Item> GetItems(List<Guid> itemIds, Guid languageId)
        {
            // A null or empty id list returns an empty list without opening a session. No ordering
            // is applied, so results need not follow itemIds, and ids with no stored item are
            // simply absent.
            if (itemIds == null || itemIds.Count == 0) return new List<Item>();
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                IList<ItemData> itemDatas = session.CreateCriteria(typeof(ItemData))
                    .Add(NHibernate.Criterion.Restrictions.In("Id", itemIds))
                    .List<ItemData>();

                return itemDatas != null ? itemDatas.Select(itemData => new Item { DataObject = itemData }).ToList() : null;
            }
        }

		/// <summary>
		/// Reads the item with the specified id.
		/// </summary>
		/// <param name="itemId">Item id.</param>
		/// <returns></returns>
		public static Item GetItem(Guid itemId) {
			using (ISession session = SessionManager.Instance.OpenSession()) {
                // The filter language comes from the account returned by
                // AuthorizationHelper.GetAccountOrMasterAccount, or Guid.Empty when that returns
                // null; the other readers below without a language parameter use the same rule.
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (account == null ? Guid.Empty : account.DefaultLanguageId));

				ItemData itemData = session.Get<ItemData>(itemId);
                // An unknown id raises ArgumentException here instead of returning null.
                if (itemData == null) throw new ArgumentException(String.Format("Failed to get item with id {0}", itemId));
                return new Item { DataObject = itemData };
			}
        }

        /// <summary>
        /// Reads the item with the specified article number.
        /// </summary>
        /// <param name="articleNumber">Item article number.</param>
        /// <param name="languageId">Language ID.</param>
        /// <returns>Item with the specified article number.</returns>
        public static Item GetItemByArticleNumber(string articleNumber, Guid languageId)
        {
            // Matches ArticleNumber exactly; it returns null when nothing matches and the first
            // row otherwise.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                IList<ItemData> itemDatas = session.CreateCriteria<ItemData>()
                    .Add(NHibernate.Criterion.Restrictions.Eq("ArticleNumber", articleNumber)).List<ItemData>();
                if (itemDatas == null || itemDatas.Count == 0) return null;
                return new Item { DataObject = itemDatas[0] };
            }
        }

        /// <summary>
        /// Reads the items with the specified article numbers.
        /// </summary>
        /// <param name="articleNumbers">Item article numbers.</param>
        /// <returns>Items with the specified article numbers.</returns>
        public static IList<Item> GetItemsByArticleNumber(IList<string> articleNumbers, Guid languageId)
        {
            IList<Item> items = new List<Item>();
            // A null or empty list returns an empty list without a query. Otherwise one In query
            // loads all matches; article numbers with no item are missing from the result, and
            // each matching item appears once even if its number is listed twice.
            if (articleNumbers != null && articleNumbers.Count > 0)
            {
                using (ISession session = SessionManager.Instance.OpenSession())
                {
                    session.EnableFilter("ItemFilter").SetParameter("LanguageId", languageId);

                    IList<ItemData> itemDatas = session.CreateCriteria<ItemData>()
                        .Add(NHibernate.Criterion.Restrictions.In("ArticleNumber", articleNumbers.ToArray())).List<ItemData>();
                    items = itemDatas == null
                        ? new List<Item>()
                        : itemDatas.Select(itemData => new Item { DataObject = itemData }).ToList();
                }
            }
            return items;
        }

        /// <summary>
        /// Reads the item with the specified article number.
        /// </summary>
        /// <param name="articleNumber">Item article number.</param>
        /// <returns>Item with the specified article number.</returns>
        public static Item GetItemByArticleNumber(string articleNumber) {
			// Same lookup as the overload taking a language id, but with the account-derived
			// language, and it throws ArgumentException instead of returning null when nothing
			// matches.
			using (ISession session = SessionManager.Instance.OpenSession()) {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (account == null ? Guid.Empty : account.DefaultLanguageId));

				IList<ItemData> itemDatas = session.CreateCriteria<ItemData>()
					.Add(NHibernate.Criterion.Restrictions.Eq("ArticleNumber", articleNumber)).List<ItemData>();
				if (itemDatas == null || itemDatas.Count == 0) throw new ArgumentException(String.Format("Failed to get item with article number {0}", articleNumber));
                return new Item { DataObject = itemDatas[0] };
			}
        }


        /// <summary>
        /// Read all item data except the default item as business objects.
        /// </summary>
        public static List<Item> GetAllButDefaultItem(Account account) {
            // account must not be null, since its DefaultLanguageId is read directly. Items with a
            // null Description are also left out, because a SQL comparison with null is never
            // true, not even inside NOT.
            using (ISession session = SessionManager.Instance.OpenSession()) {
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", account.DefaultLanguageId);

                IList<ItemData> itemDatas = session.CreateCriteria(typeof(ItemData))
                    .Add(NHibernate.Criterion.Restrictions.Not(
                        NHibernate.Criterion.Restrictions.Eq("Description", DefaultItemDescription)
                    ))
                    .List<ItemData>();
                List<Item> items = new List<Item>();
                foreach (ItemData data in itemDatas) {
                    items.Add(new Item { DataObject = data });
                }
                return items;
            }
        }

        public static List<Item> GetAllItems()
        {
            // Loads every item with no restriction, including the default item, using the current
            // or master account's language for the filter.
            using (ISession session = SessionManager.Instance.OpenSession())
            {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (account == null ? Guid.Empty : account.DefaultLanguageId));

                IList<ItemData> itemDatas = session.CreateCriteria<ItemData>().List<ItemData>();
                return itemDatas.Select(i => new Item { DataObject = i }).ToList();
            }
        }



        /// <summary>
        /// Read all items with provided provisioning service  data as business objects.
        /// </summary>
        /// <param name="provisioningService">Provisioning service.</param>
        public static List<Item> GetItemsByProvisioningService(string provisioningService) {
            using (ISession session = SessionManager.Instance.OpenSession()) {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (account == null ? Guid.Empty : account.DefaultLanguageId));
                // Deleted items and items with a property named CampaignItem whose value is "true"
                // are excluded. The Where is translated into the query, and ToList runs it; only
                // then are the rows wrapped in Item objects in memory.
                var items = session.Query<ItemData>()
                    .Where(i => i.ProvisioningService == provisioningService
                        && !i.Deleted
                        && !i.Properties.Any(p => p.Name == "CampaignItem" && p.Value == "true"))
                    .ToList()
                    .Select(i => new Item { DataObject = i }).ToList();
                return items;
            }
        }

        /// <summary>
        /// Calculates prorate coeficient for an item.
        /// <param name="startDate">start date of the item</param>
        /// <param name="nextRenewalDate">next item renewal date</param>
        /// <param name="renewalPeriod">renewal period item</param>
        /// <param name="renewalPeriodUnit">renewal period unit item</param>
        /// </summary>
        public static decimal CalculateProrateCoeficient(DateTime startDate, DateTime nextRenewalDate, int renewalPeriod, string renewalPeriodUnit) {
            // The coefficient is the days from startDate to nextRenewalDate divided by the days in
            // one full renewal period, both counted on dates without time. Example: a one-month
            // period starting on the first of a 31-day month spans 31 days, and a next renewal 15
            // days after the start gives 15/31, about 0.484. A zero period, a missing unit or
            // either span being zero gives 1.
            decimal prorateCoeficient = new decimal(1);
            if (renewalPeriod == 0 || string.IsNullOrEmpty(renewalPeriodUnit))
            {
                return prorateCoeficient;
            }
            DateTime endDate = startDate.Add(GetRenewalPeriod(startDate, renewalPeriod, renewalPeriodUnit));
            TimeSpan spanBillingPeriod = nextRenewalDate.Date.Subtract(startDate.Date);
            TimeSpan spanRenewalPeriod = endDate.Date.Subtract(startDate.Date);
            if (spanRenewalPeriod.TotalDays == 0 || spanBillingPeriod.TotalDays == 0)
            {
                prorateCoeficient = new decimal(1);
            }
            else
            {
                // A next renewal date before the start gives a negative ratio, and one more than a
                // full period away gives a value above 1; the result is not clamped.
                prorateCoeficient = Convert.ToDecimal(spanBillingPeriod.TotalDays) / Convert.ToDecimal(spanRenewalPeriod.TotalDays);
            }
            return prorateCoeficient;
        }

        /// <summary>
        /// Gets difference between <paramref name="startDate"/> and the end of the renewal period.
        /// </summary>
        /// <param name="startDate">Start date.</param>
        /// <param name="renewalPeriod">Number of period units.</param>
        /// <param name="renewalPeriodUnit">Period unit.</param>
        /// <returns>Difference between two dates. Value always has 00:00:00 for time.</returns>
        public static TimeSpan GetRenewalPeriod(DateTime startDate, int renewalPeriod, string renewalPeriodUnit) {
            // Day, Month and Year add that many units to startDate; any other unit string,
            // including null, is treated as Year. AddMonths and AddYears stop at the last valid
            // day of a shorter month, so one month from the 31st of a month followed by a 30-day
            // month is 30 days. Each Add keeps the time of day, so the difference is whole days.
            DateTime endDate;
            switch (renewalPeriodUnit) {
                case ("Day"):
                    endDate = startDate.AddDays(renewalPeriod);
                    break;
                case ("Month"):
                    endDate = startDate.AddMonths(renewalPeriod);
                    break;
                case ("Year"):
                    endDate = startDate.AddYears(renewalPeriod);
                    break;
                default:
                    endDate = startDate.AddYears(renewalPeriod);
                    break;
            }
            return endDate - startDate;
        }

        /// <summary>
        /// Gets list of item categories.
        /// </summary>
        public static IList<string> GetItemCategories() {
            // Returns each distinct Category value among the items visible under the ItemFilter in
            // the current or master account's language.
            using (ISession session = SessionManager.Instance.OpenSession()) {
                Account account = AuthorizationHelper.GetAccountOrMasterAccount();
                session.EnableFilter("ItemFilter").SetParameter("LanguageId", (account == null ? Guid.Empty : account.DefaultLanguageId));

                IList<string> categories = session.CreateCriteria<ItemData>()
                    .SetProjection(NHibernate.Criterion.Projections.Distinct(NHibernate.Criterion.Projections.Property("Category"))).List<string>();
                return categories;
            }
        }
    }
}
