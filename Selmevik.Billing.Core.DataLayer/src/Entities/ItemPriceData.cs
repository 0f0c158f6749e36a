using System;

namespace Selmevik.Billing.Core.DataLayer.Entities
{
	/// <summary>
	/// A class that contains price information for a specific item
	/// </summary>
	[Serializable]
	public class ItemPriceData : PriceDataBase
	{
		/// <summary>
		/// Gets or sets /set the item to which the PriceData belongs
		/// </summary>
		public virtual ItemData Item { get; set; }

		/// <summary>
		/// Gets or sets the item description
		/// </summary>
		public virtual string Description { get; set; }
	}
}
