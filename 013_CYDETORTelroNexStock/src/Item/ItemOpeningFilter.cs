/*
 * Extends the search Filter with a member-by-member Copy and Equals. ItemOpeningCriteria uses
 * these to duplicate and compare its four filters.
 */
using System;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemOpeningFilter : Filter
	{
		public ItemOpeningFilter(string prefix, string fieldName, string caption, FilterControlType controlType)
			: base(prefix, fieldName, caption, controlType)
		{
		}

		public ItemOpeningFilter Copy()
		{
			// Copies the base prefix, field name, caption and control type, then the range, Type
			// and each listed value in order.
			ItemOpeningFilter filter = new ItemOpeningFilter(myPrefix, myFieldName, myCaption, this.ControlType);
			filter.From = this.From;
			filter.To = this.To;
			filter.Type = this.Type;
			for (int i = 0; i < this.Count; ++i)
			{
				filter.Add(this[i]);
			}

			return filter;
		}

		/// <summary>
		/// Also compares the listed values position by position, so the same values in a different
		/// order count as unequal. A null argument throws.
		/// </summary>
		public bool Equals(ItemOpeningFilter compareFilter)
		{
			if (myPrefix != compareFilter.myPrefix
				|| myFieldName != compareFilter.myFieldName
				|| myCaption != compareFilter.myCaption
				|| ControlType != compareFilter.ControlType
				|| From != compareFilter.From
				|| To != compareFilter.To
				|| Type != compareFilter.Type
				|| Count != compareFilter.Count)
			{
				return false;
			}

			for (int i = 0; i < Count; ++i)
			{
				if (this[i] != compareFilter[i])
				{
					return false;
				}
			}

			return true;
		}
	}
}
