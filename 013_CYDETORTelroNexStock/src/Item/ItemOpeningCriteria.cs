/*
 * Holds the four filters (item code, item group, item type and location) that bound which item
 * opening rows are worked on, each built with a prefix, a field name, a localized caption and a
 * control type. Copy and Equals both work filter by filter through ItemOpeningFilter's own Copy
 * and Equals.
 */
using System;

using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	[Serializable]
	public class ItemOpeningCriteria
	{
		private ItemOpeningFilter myItemCodeFilter;
		private ItemOpeningFilter myItemGroupFilter;
		private ItemOpeningFilter myItemTypeFilter;
		private ItemOpeningFilter myLocationFilter;

		public ItemOpeningFilter ItemCodeFilter
		{
			get {return myItemCodeFilter;}
			set {myItemCodeFilter = value;}
		}

		public ItemOpeningFilter ItemGroupFilter
		{
			get {return myItemGroupFilter;}
			set {myItemGroupFilter = value;}
		}

		public ItemOpeningFilter ItemTypeFilter
		{
			get {return myItemTypeFilter;}
			set {myItemTypeFilter = value;}
		}

		public ItemOpeningFilter LocationFilter
		{
			get {return myLocationFilter;}
			set {myLocationFilter = value;}
		}

		public ItemOpeningCriteria()
		{
			// The location filter gets prefix "A" while the other three get "Item"; keep these
			// prefixes as they are when adding a filter.
			myItemCodeFilter = new ItemOpeningFilter("Item", "ItemCode", Localizer.GetString(ItemOpeningString.Item), FilterControlType.Item);
			myItemGroupFilter = new ItemOpeningFilter("Item", "ItemGroup", Localizer.GetString(ItemOpeningString.ItemGroup), FilterControlType.ItemGroup);
			myItemTypeFilter = new ItemOpeningFilter("Item", "ItemType", Localizer.GetString(ItemOpeningString.ItemType), FilterControlType.ItemType);
			myLocationFilter = new ItemOpeningFilter("A", "Location", Localizer.GetString(ItemOpeningString.Location), FilterControlType.Location);
		}

		public ItemOpeningCriteria Copy()
		{
			// The object initializer runs the constructor first, so four default filters are built
			// and then replaced by copies of this instance's filters.
			return new ItemOpeningCriteria()
			{
				ItemCodeFilter = myItemCodeFilter.Copy(),
				ItemGroupFilter = myItemGroupFilter.Copy(),
				ItemTypeFilter = myItemTypeFilter.Copy(),
				LocationFilter = myLocationFilter.Copy()
			};
		}

		/// <summary>
		/// Returns false at the first filter that differs. A null argument, or filters set to null
		/// by PrepareForDispose, throws NullReferenceException.
		/// </summary>
		public bool Equals(ItemOpeningCriteria compareCriteria)
		{
			if (!myItemCodeFilter.Equals(compareCriteria.ItemCodeFilter)
				|| !myItemGroupFilter.Equals(compareCriteria.ItemGroupFilter)
				|| !myItemTypeFilter.Equals(compareCriteria.ItemTypeFilter)
				|| !myLocationFilter.Equals(compareCriteria.LocationFilter))
			{
				return false;
			}

			return true;
		}
	}
}
