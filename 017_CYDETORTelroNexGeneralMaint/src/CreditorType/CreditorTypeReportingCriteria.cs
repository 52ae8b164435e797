/*
 * Serializable search criteria for the creditor type report, holding one creditor type filter plus
 * sort, report-type and show-criteria options. The constructor sets the defaults: sort by creditor
 * type, show criteria on, and search results not kept between searches. ReadableTextArray turns
 * these choices into lines for display.
 */
using System;
using System.Collections;
using System.ComponentModel;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
	[Serializable]
	public class CreditorTypeReportingCriteria : SearchCriteria
	{
		protected Filter myCreditorTypeFilter;
		protected bool myShowCriteria;
		protected string mySortBy;
		protected int myReportTypeOption;

		public Filter CreditorTypeFilter
		{ get { return myCreditorTypeFilter; } }

		public string SortBy
		{ get { return mySortBy; } set { mySortBy = value; } }

		public int ReportTypeOption
		{ get { return myReportTypeOption; } set { myReportTypeOption = value; } }

		public bool IsShowCriteria
		{ get { return myShowCriteria; } set { myShowCriteria = value; } }

		/// <summary>
		/// Always returns two lines. The filter line reads "No Filter" when the filter's readable
		/// text is empty. The sort line reads Description for any value other than "Creditor Type",
		/// which matches the search's sort rule.
		/// </summary>
		public string[] ReadableTextArray
		{
			get
			{
				ArrayList list = new ArrayList();

				string str = myCreditorTypeFilter.BuildReadableText(false);
				if (str.Length > 0) list.Add(str);

				ArrayList temp = new ArrayList();
				if (list.Count == 0)
					temp.Add("Filter Options: No Filter");
				else
				{
					for (int i = 0; i < list.Count; i++)
					{
						string s = list[i].ToString();
						if (i == 0)
							temp.Add("Filter Options: " + s);
						else
							temp.Add(" " + s);
					}
				}
				if (mySortBy == "Creditor Type")
					temp.Add("Report Options: Sort By: Creditor Type");
				else
					temp.Add("Report Options: Sort By: Description");

				return (string[])temp.ToArray(Type.GetType("System.String"));
			}
		}

		public CreditorTypeReportingCriteria()
		{
			myCreditorTypeFilter = new Filter("CreditorType", "CreditorType",
				Localizer.GetString(GeneralMaintStringId.CreditorType), FilterControlType.CreditorType);

			myShowCriteria = true;
			mySortBy = "Creditor Type";
			this.KeepSearchResult = false;
		}

	}
}
