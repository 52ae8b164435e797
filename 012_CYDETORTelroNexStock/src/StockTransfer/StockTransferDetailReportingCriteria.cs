/*
 * Holds the serializable criteria for the stock transfer detail listing report. It adds item code,
 * item group, item type, project and department filters, plus group-by and sort-by choices, to the
 * common stock transfer criteria. The constructor builds each filter against a table alias and a
 * localized caption. The two overrides extend the base class's filter and report option text
 * lists, which describe the chosen criteria in readable form.
 */
using System;
using System.Collections;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockTransfer {
	[Serializable()]
	public class StockTransferDetailReportingCriteria : StockTransferReportCommonCriteria{
		protected Filter myItemCode; 
        protected Filter myItemGroup;
		protected Filter myItemType;
		protected Filter myProjNo;
		protected Filter myDeptNo;	
		private bool myAdvancedOptions = false;
		private bool myCheckAll = false;		
		/// <summary>
		/// Defaults are no grouping and sorting by date.
		/// </summary>
		protected StockTransferDetailListingGroupByOption myGroupBy = StockTransferDetailListingGroupByOption.None;
		protected StockTransferDetailListingSortByOption mySortBy = StockTransferDetailListingSortByOption.Date;

        public Filter ItemCodeFilter {
            get { return myItemCode; }
        }
        public Filter ItemGroupFilter {
            get { return myItemGroup; }
        }
        public Filter ItemTypeFilter {
            get { return myItemType; }
        }
		public Filter ProjecNoFilter {
			get {return myProjNo;}
		}
		public Filter DeptNoFilter {
			get {return myDeptNo;}
		}

		public bool AdvancedOptions {
			get {return myAdvancedOptions;}
			set {myAdvancedOptions = value;}
		}

		public bool CheckAll {
			get {return myCheckAll;}
			set {myCheckAll = value;}
		}

		public StockTransferDetailListingGroupByOption GroupBy {
			get {return myGroupBy;}
			set {myGroupBy = value;}
		}

		public StockTransferDetailListingSortByOption SortBy {
			get {return mySortBy;}
			set {mySortBy = value;}
		}

		public StockTransferDetailReportingCriteria() : base () {
			// The item code, project and department filters target XFERDTL columns, while item
			// group and item type target alias D. Each caption is taken from the localizer when
			// the criteria object is constructed.
			myItemCode = new Filter("XFERDTL", "ItemCode",Localizer.GetString(StockStringId.ItemCode),FilterControlType.Item);
			myItemGroup = new Filter("D", "ItemGroup", Localizer.GetString(StockStringId.ItemGroup), FilterControlType.ItemGroup);
			myItemType = new Filter("D", "ItemType", Localizer.GetString(StockStringId.ItemType), FilterControlType.ItemType);
			myProjNo = new Filter("XFERDTL", "ProjNo",Localizer.GetString(StockStringId.ProjectNo),FilterControlType.Project);
			myDeptNo = new Filter("XFERDTL", "DeptNo",Localizer.GetString(StockStringId.DepartmentNo),FilterControlType.Department);			
		}
	

		/// <summary>
		/// Appends to the base list, in a fixed order, the readable text of each filter whose text
		/// is non-empty, then the cancelled-documents line. For example, with only an item code
		/// chosen, the result is the base entries, then the item code text, then the
		/// cancelled-documents text.
		/// </summary>
		protected override ArrayList GetFilterOptionsText() {
			ArrayList list = base.GetFilterOptionsText();
			String t = myItemCode.BuildReadableText(false);
			if (t.Length > 0){
				list.Add(t);
			}
			t = myItemGroup.BuildReadableText(false);
			if (t.Length > 0) {
				list.Add(t);
			}
			t = myItemType.BuildReadableText(false);
			if (t.Length > 0) {
				list.Add(t);
			}
			t = myProjNo.BuildReadableText(false);
			if (t.Length > 0){
				list.Add(t);
			}
			t = myDeptNo.BuildReadableText(false);
			if (t.Length > 0) {
				list.Add(t);
			}	
			list.Add(GetCancelledDocumentOptionText(IsPrintCancelled));			
			if (list.Count == 0) {
				list.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
			}

			return list;
		}

		/// <summary>
		/// Adds the sort-by line before the group-by line, each built from the localized name of
		/// the current enum value.
		/// </summary>
		protected override ArrayList GetReportOptionsText() {
			ArrayList list = base.GetReportOptionsText();
			list.Add(GetSortByText(Localizer.GetString(mySortBy)));
			list.Add(GetGroupByText(Localizer.GetString(myGroupBy)));

			return list;
		}
	}
}
