/*
 * Collects the values for BOM optional package searches. Each write-only property sets the
 * SearchData of one SimpleSearch, and the base SearchCriteria turns them into a WHERE clause when
 * BrowseSearchData calls BuildSQL.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Manufacturing.BOMOptional {
	/// <summary>
	/// Search criteria for BOM optional packages; every search is registered in the constructor.
	/// </summary>
	public class BOMOptionalCriteria : SearchCriteria {
		public SimpleSearch myDocNo;
		public SimpleSearch myDebtorName;
		public SimpleSearch myTechnicianCode;
		public SimpleSearch myContractNo;
		public SimpleSearch myServiceReportNo;
		public SimpleSearch myCopierModel;
		public SimpleSearch myCopierSerialNo;
		public SimpleSearch myCallerName;

		/// <summary>
		/// BOMOptionalCode feeds the search held in myDocNo; each of the other setters feeds the
		/// field that shares its name.
		/// </summary>
		public string BOMOptionalCode   { set { myDocNo.SearchData = value; } }
		public string ContractNo    { set { myContractNo.SearchData = value; } }
		public string CopierSerialNo    { set { myCopierSerialNo.SearchData = value; } }
		public string CopierModel   { set { myCopierModel.SearchData = value; } }
		public string DebtorName    { set { myDebtorName.SearchData = value; } }
		public string CallerName    { set { myCallerName.SearchData = value; } }
		public string TechnicianCode    { set { myTechnicianCode.SearchData = value; } }
		public string ServiceReportNo   { set { myServiceReportNo.SearchData = value; } }

		/// <summary>
		/// Each search is created with the column name it filters on and assigned to its field in
		/// the same statement, so every setter has a target once construction finishes.
		/// </summary>
		public BOMOptionalCriteria() {
			AddSearch(myDocNo = new SimpleSearch("", "BOMOptionalCode"));
			AddSearch(myDebtorName = new SimpleSearch("", "DebtorName"));
			AddSearch(myTechnicianCode = new SimpleSearch("", "TechnicianCode"));
			AddSearch(myContractNo = new SimpleSearch("", "ContractNo"));
			AddSearch(myServiceReportNo = new SimpleSearch("", "ServiceReportNo"));
			AddSearch(myCopierModel = new SimpleSearch("", "CopierModel"));
			AddSearch(myCopierSerialNo = new SimpleSearch("", "CopierSerialNo"));
			AddSearch(myCallerName = new SimpleSearch("", "CallerName"));
		}
	}
}
