/*
 * Holds the filter and layout choices for a detailed stock assembly report and turns them into
 * lines of readable text for the report header. The constructor builds six item, location, project
 * and department filters and sets the default grouping and sort. The date, document number,
 * cancelled, dismantled, sort and group settings live in the base class. ReadableTextArray reads
 * the base class's filters first, then this class's filters, then the cancelled and dismantled
 * options, and finally the sort and group settings. Each filter adds a line only when its own text
 * is non-empty.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using System.Collections;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
	/// <summary>
	/// The type is marked serializable, so every field here, including the Filter instances, must
	/// be serializable too.
	/// </summary>
	[Serializable]
	public class StockAssemblyDetailReportingCriteria : StockAssemblyReportingCriteria
	{
		/// <summary>
		/// Each Filter pairs a column name with a localized caption and a control type; the first
		/// argument is "ASMDTL" for most filters and "D" for item group and item type.
		/// </summary>
		protected Filter myItemCode;
		protected Filter myItemGroup;
		protected Filter myItemType;
		protected Filter myLocation;
        protected Filter myProjNo;
        protected Filter myDeptNo;	
		private bool myCheckAll;
		private bool myAdvancedOptions;

		/// <summary>
		/// Captions come from Localization.Localizer when the object is built, so they stay in the
		/// language that was active at that moment.
		/// </summary>
		public StockAssemblyDetailReportingCriteria()
		{
            myItemCode = new Filter("ASMDTL", "ItemCode", Localization.Localizer.GetString(StockAssemblyString.ItemCode), FilterControlType.ItemCode);
			myItemGroup = new Filter("D", "ItemGroup", Localization.Localizer.GetString(StockAssemblyString.ItemGroup), FilterControlType.ItemGroup);
			myItemType = new Filter("D", "ItemType", Localization.Localizer.GetString(StockAssemblyString.ItemType), FilterControlType.ItemType);
            myLocation = new Filter("ASMDTL", "Location", Localization.Localizer.GetString(StockAssemblyString.Location), FilterControlType.Location);
            myProjNo = new Filter("ASMDTL", "ProjNo", Localization.Localizer.GetString(StockAssemblyString.ProjectNo), FilterControlType.ProjectNo);
            myDeptNo = new Filter("ASMDTL", "DeptNo", Localization.Localizer.GetString(StockAssemblyString.DepartmentNo), FilterControlType.DepartmentNo);

			// CheckAll is not set here and starts false, like any bool field.
			myAdvancedOptions = false;
			// These defaults must match one of the strings tested in ReadableTextArray, or no sort
			// or group line is produced.
			myGroupBy = "None";
			mySortBy = "Date";
		}

		public Filter ItemCodeFilter
		{
			get { return myItemCode; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroup; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemType; }
		}

		public Filter LocationFilter
		{
			get { return myLocation; }
        }

        /// <summary>
        /// The property name is spelled ProjecNoFilter, and callers must use that exact spelling.
        /// </summary>
        public Filter ProjecNoFilter
        {
            get { return myProjNo; }
        }

        public Filter DeptNoFilter
        {
            get { return myDeptNo; }
        }

		public bool AdvancedOptions
		{
			get { return myAdvancedOptions; }
			set { myAdvancedOptions = value; }
		}

		public bool CheckAll
		{
			get { return myCheckAll; }
			set { myCheckAll = value; }
		}

		public string[] ReadableTextArray
		{
			get
			{
				ArrayList arrList = new ArrayList();
				// The prefix starts empty and becomes 15 spaces after the first line is added, so
				// only the first line has no indent.
				string readableText = "";
                string aText = myDateFilter.BuildReadableText(false);
                if (aText.Length > 0)
                {
                    // Only the date line gets a label here; the other filters add just their own
                    // BuildReadableText output.
                    arrList.Add(readableText + "Report Date: " + aText.ToString());
                    readableText = "               ";
                }

                aText = myDocumentNoFilter.BuildReadableText(false);
                if (aText.Length > 0)
                {
                    arrList.Add(readableText + aText.ToString());
                    readableText = "               ";
                }

                aText = myItemCode.BuildReadableText(false);
				if (aText.Length > 0)
				{
					arrList.Add(readableText + aText.ToString());
					readableText = "               ";
				}

				aText = myItemGroup.BuildReadableText(false);
				if (aText.Length > 0)
				{
					arrList.Add(readableText + aText.ToString());
					readableText = "               ";
				}

				aText = myItemType.BuildReadableText(false);
				if (aText.Length > 0)
				{
					arrList.Add(readableText + aText.ToString());
					readableText = "               ";
				}

				aText = myLocation.BuildReadableText(false);
				if (aText.Length > 0)
				{
					arrList.Add(readableText + aText.ToString());
					readableText = "               ";
				}

				aText = myProjNo.BuildReadableText(false);
				if (aText.Length > 0)
				{
					arrList.Add(readableText + aText.ToString());
					readableText = "               ";
                }

                aText = myDeptNo.BuildReadableText(false);
                if (aText.Length > 0)
                {
                    arrList.Add(readableText + aText.ToString());
                    readableText = "               ";
                }

				// Exactly one cancelled-status line is always added, and any value other than the
				// two tested values reads as Show All.
				if (myIsPrintCancelled == CancelledDocumentOption.HideCancelled)
				{
					arrList.Add(readableText + "Cancelled Status: Show Uncancelled");
					readableText = "               ";
				}
				else if (myIsPrintCancelled == CancelledDocumentOption.ShowCancelled)
				{
					arrList.Add(readableText + "Cancelled Status: Show Cancelled");
					readableText = "               ";
				}
				else
				{
					arrList.Add(readableText + "Cancelled Status: Show All");
					readableText = "               ";
				}

                // Exactly one dismantled line is always added, and any value other than the two
                // tested values reads as non-dismantled.
                if (myDismantledOption == DismantledOption.NoFilter)
                {
                    arrList.Add(readableText + "Dismantled Option: No Filter");
                    readableText = "               ";
                }
                else if (myDismantledOption == DismantledOption.ShowDismantled)
                {
                    arrList.Add(readableText + "Dismantled Option: Show Dismantled Stock Assembly");
                    readableText = "               ";
                }
                else
                {
                    arrList.Add(readableText + "Dismantled Option: Show Non-Dismantled Stock Assembly");
                    readableText = "               ";
                }

				// The first collected line is trimmed and prefixed with "Filter Options: ". Each
				// later line keeps its 15-space indent and gains one more space. For example, a
				// date text "D1" and an item code text "C1" become "Filter Options: Report Date:
				// D1" followed by 16 spaces and then "C1".
				ArrayList returnArrList = new ArrayList();
				if (arrList.Count == 0)
				{ returnArrList.Add("Filter Options: No Filter"); }
				else
				{
					int i = 0;
					foreach (object anObj in arrList)
					{
						string aRead = anObj.ToString();

						if (i == 0)
						{ returnArrList.Add("Filter Options: " + aRead.Trim()); }
						else
						{ returnArrList.Add(" " + aRead); }
						i++;
					}
				}

				// Sort and group values are compared as exact, case-sensitive strings. A value not
				// listed here adds no line.
				if (mySortBy == "Document No")
				{
					returnArrList.Add("Report Options: Sort By: Document No");
				}
				else if (mySortBy == "Date")
				{
					returnArrList.Add("Report Options: Sort By: Document Date");
				}
				else if (mySortBy == "Item Code")
				{
					returnArrList.Add("Report Options: Sort By: Item Code");
				}
				else if (mySortBy == "Item Group")
				{
					returnArrList.Add("Report Options: Sort By: Item Group");
				}
				else if (mySortBy == "Item Type")
				{
					returnArrList.Add("Report Options: Sort By: Item Type");
				}
				else if (mySortBy == "Location")
				{
					returnArrList.Add("Report Options: Sort By: Location");
				}
				else if (mySortBy == "Project No")
				{
					returnArrList.Add("Report Options: Sort By: Project No");
				}
                else if (mySortBy == "Department No")
                {
                    returnArrList.Add("Report Options: Sort By: Department No");
                }

				// The 16 leading spaces line up "Group By" under the text that follows "Report
				// Options: ".
				if (myGroupBy == "None")
				{
					returnArrList.Add("                Group By: None");
				}
				else if (myGroupBy == "Date")
				{
					returnArrList.Add("                Group By: Date");
				}
				else if (myGroupBy == "Month")
				{
					returnArrList.Add("                Group By: Month");
				}
				else if (myGroupBy == "Year")
				{
					returnArrList.Add("                Group By: Year");
				}
				else if (myGroupBy == "Item Code")
				{
					returnArrList.Add("                Group By: Item Code");
				}
				else if (myGroupBy == "Item Group")
				{
					returnArrList.Add("                Group By: Item Group");
				}
				else if (myGroupBy == "Item Type")
				{
					returnArrList.Add("                Group By: Item Type");
				}
				else if (myGroupBy == "Location")
				{
					returnArrList.Add("                Group By: Location");
				}
                else if (myGroupBy == "Project No")
                {
                    returnArrList.Add("                Group By: Project No");
                }
                else if (myGroupBy == "Department No")
                {
                    returnArrList.Add("                Group By: Department No");
                }
				// The ArrayList is converted to a typed string array, and the cast is valid
				// because every element added is a string.
				return (string[])returnArrList.ToArray(System.Type.GetType("System.String"));
			}
		}

	}
}
