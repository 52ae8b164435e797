/*
 * Holds the options for an area search or report, built on SearchCriteria. These are a single
 * filter on Area.AreaCode, whether criteria are shown, the sort key, and a report-type number. The
 * defaults are to show criteria, sort by "Area" and not keep earlier search results.
 * ReadableTextArray turns the filter and sort choice into the lines printed in the report header.
 */
using System;
using System.Collections;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
	[Serializable()]
	public class AreaReportingCriteria : SearchCriteria
	{
		public AreaReportingCriteria()
		{
			myAreaFilter = new CYDETOR.TelroNex.SearchFilter.Filter("Area", "AreaCode", Localizer.GetString(GeneralMaintStringId.Area), CYDETOR.TelroNex.SearchFilter.FilterControlType.Area);

			myShowCriteria = true;

			this.mySortBy = "Area";

			this.KeepSearchResult = false;
		}

		#region Filter ...
		/// <summary>
		/// Its table and column, Area and AreaCode, are what GetWhereSQL turns into the WHERE
		/// clause.
		/// </summary>
		protected Filter myAreaFilter;

		public Filter AreaFilter
		{
			get { return myAreaFilter; }
		}
		#endregion

		#region Report Option ...

		protected bool myShowCriteria;

		/// <summary>
		/// "Area" means sort by code, and any other value is treated as Description by the report
		/// and search code.
		/// </summary>
		protected string mySortBy;

		public string SortBy
		{
			get { return mySortBy; }
			set { mySortBy = value; }
		}

		protected int myReportTypeOption;

		public int ReportTypeOption
		{
			get { return myReportTypeOption; }
			set { myReportTypeOption = value; }
		}

		#endregion
		
		public bool IsShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}

		/// <summary>
		/// The result always ends with the sort line. An empty filter text yields "Filter Options:
		/// No Filter". Entries after the first are prefixed with a space instead of the heading.
		/// </summary>
		public string[] ReadableTextArray
		{
			get
			{
				ArrayList FilterCriterias = new ArrayList();

				string text = myAreaFilter.BuildReadableText(false);
				if (text.Length > 0)
				{
					FilterCriterias.Add(text);
				}
				
				ArrayList temp = new ArrayList();

				if (FilterCriterias.Count == 0)
				{
					temp.Add("Filter Options: No Filter");
				}
				else
				{
					for (int i = 0; i < FilterCriterias.Count; i++)
					{
						string filterText = FilterCriterias[i].ToString();

						if (i == 0)
						{
							temp.Add("Filter Options: " + filterText);
						}
						else
						{
							temp.Add(" " + filterText);
						}
					}
				}

				if(this.mySortBy == "Area")
				{temp.Add("Report Options: Sort By: " + "Area");}
				else
				{temp.Add("Report Options: Sort By: " + "Description");}

				return (string[])temp.ToArray(System.Type.GetType("System.String"));
			}		
		}
	}
}
