/*
 * Holds a filter choice as plain strings: none, a from/to range, or a list of items.
 * SearchFilter.Filter copies this choice in with AssignFrom and out with AssignTo.
 */
using System.Collections;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ReportFilter
{
	public class StringFilter
	{
		internal ArrayList myList = new ArrayList();
		/// <summary>
		/// Starts empty rather than null because Filter.AssignFrom reads its Length; an empty
		/// string there means no bound.
		/// </summary>
		internal string myFrom = "";
        internal string myTo = "";
        internal CYDETOR.TelroNex.SearchFilter.FilterType myFilterType;

		public void ByNone()
		{
            myFilterType = SearchFilter.FilterType.None;
		}

		public void ByRange(string from, string to)
		{
            myFilterType = SearchFilter.FilterType.ByRange;
            myFrom = from;
            myTo = to;
		}

		public void ByIndividual(string[] items)
		{
            myFilterType = SearchFilter.FilterType.ByIndividual;
            myList.Clear();
            myList.AddRange(items);
		}

		public void ByOne(string item)
		{
			ByIndividual(new string[] {item});
		}
	}
}
