/*
 * Builds the creditor balance report by loading saved criteria and report options, running the
 * balance inquiry, and turning its result into a report dataset. The constructor restores criteria
 * and options from setting files and falls back to new defaults when loading throws or returns
 * null. SaveSetting and SaveReportOption write them back to the same files. Inquire queries with
 * the user's criteria, while InquireReportBuilder queries with fixed options over the current
 * year; both keep the returned dataset and its summary table. Print, preview and design each
 * rebuild a report dataset from that stored result, so an inquiry has to run first.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{	
	public class CreditorBalanceHelper
	{
		/// <summary>
		/// The constructor is internal, so outside code goes through Create. Criteria are loaded
		/// with the database setting, while report options are loaded as a per-user setting without
		/// one.
		/// </summary>
		internal CreditorBalanceHelper(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			
			// Any exception while loading is swallowed and leaves myCriteria null, so the default
			// below takes over.
			try 
			{
				myCriteria = (CreditorBalanceCriteria) PersistenceUtil.LoadCriteriaData(myDBSetting, "CreditorBalanceCriteria.setting");
			}
			catch (Exception)
			{				
			}
			// Also covers a load that returns null. A restored object gets this helper's
			// DBSetting, so later queries and saves use the same connection setting as the helper.
			if (myCriteria == null)
			{
				myCriteria = new CreditorBalanceCriteria(myDBSetting);
			}				
			else
			{
				myCriteria.DBSetting = myDBSetting;
			}
			// Report options follow the same rule: a failed or null load ends in a fresh
			// BasicReportOption, so ReportOption is never null after construction.
			try
			{
				myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("CreditorBalanceReportOption.setting");
			}
			catch (Exception)
			{
			}
			if (myReportOption == null)
			{
				myReportOption = new BasicReportOption();
			}
		}
		
		/// <summary>
		/// Public entry point, because the constructor is internal.
		/// </summary>
		public static CreditorBalanceHelper Create(DBSetting dbSetting)
		{
			return new CreditorBalanceHelper(dbSetting);
		}
		
		
		/// <summary>
		/// Passed to DocumentReportDataSet and ReportTool as the name of this report.
		/// </summary>
		public const string ReportType = "Creditor Balance";
		
		protected DBSetting myDBSetting;
		
		/// <summary>
		/// Read by Inquire and by the report-building methods; GenerateGrouping and
		/// GenerateReportOptions treat a null value as default options.
		/// </summary>
		protected CreditorBalanceCriteria myCriteria;
		
		public CreditorBalanceCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
			set
			{
				myCriteria = value;
			}
		}
		
		/// <summary>
		/// Set only by the two inquiry methods and used only to fill FromDate and ToDate in the
		/// report option table.
		/// </summary>
		private DateTime myReportStartDate;
		
		private DateTime myReportEndDate;
		
		private BasicReportOption myReportOption;
		
		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}
		
		/// <summary>
		/// The "MasterTable_Summary" table of the last inquiry, or null when that inquiry returned
		/// no dataset.
		/// </summary>
		private DataTable mydtblCreditorBalance;
		
		public DataTable dtblCreditorBalance
		{
			get{return mydtblCreditorBalance;}
		}
		
		private DataSet mydsCreditorBalance;
		
		public DataSet dsCreditorBalance
		{
			get{return mydsCreditorBalance;}
		}
		
		/// <summary>
		/// Uses the same file name the constructor reads, so saved criteria come back on the next
		/// construction.
		/// </summary>
		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CreditorBalanceCriteria.setting");
		}
		
		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "CreditorBalanceReportOption.setting");
		}
		
		/// <summary>
		/// Runs a new CreditorBalance query and replaces both stored results; every filter and flag
		/// comes from Criteria except the literal false argument.
		/// </summary>
		public void Inquire(DateTime fromDate, DateTime toDate, DataTable dtblLocalCurrency)
		{
			myReportStartDate = fromDate;
			myReportEndDate = toDate;
			
			CreditorBalance oCreditorBalance = CreditorBalance.Create(myDBSetting);
			oCreditorBalance.Inquire(fromDate, toDate, dtblLocalCurrency, Criteria.IncludeZeroBalance, Criteria.ShowGroupCompany, Criteria.ShowSubCompany,
				                     Criteria.UseDocDate2, Criteria.ShowMultiCurrencyMethod, false, Criteria.CreditorFilter, Criteria.PurchaseAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.CreditorTypeFilter);
			
			// Kept whole because GetReportDataSource later needs its detail and sub-detail tables
			// as well as the summary.
			mydsCreditorBalance = oCreditorBalance.DsCreditorBalance;
			
			if (mydsCreditorBalance != null)
			{
				// DataTableCollection returns null for a missing name, so the summary table can be
				// null even when the dataset is not.
				mydtblCreditorBalance = mydsCreditorBalance.Tables["MasterTable_Summary"];
			}
			else
			{
				mydtblCreditorBalance = null;
			}
		}
		
		public void InquireReportBuilder()
		{
			// Covers the current year up to this moment. For example, a call at 14:30 on 10 March
			// gives a start of 1 January at midnight and an end of 10 March at 14:30 of the same
			// year.
			myReportStartDate = new DateTime(DateTime.Now.Year, 1, 1);
			myReportEndDate = DateTime.Now;
			
			// Filters are built on columns of the Creditor table. Creditor code is a range, and
			// the others are list filters; no entries are added to any list filter here.
			Filter crdFilter = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
			Filter agentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
			Filter areaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
			Filter currencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
			Filter creditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);

			crdFilter.Type = FilterType.Range;
			agentFilter.Type = FilterType.List;
			areaFilter.Type = FilterType.List;
			currencyFilter.Type = FilterType.List;
			creditorTypeFilter.Type = FilterType.List;

			//Creditor From
			ReportBuilderFilter oRptBuilderFilter = ReportBuilderFilter.Create(myDBSetting);
			// The creditor range is taken from the first and last items that ReportBuilderFilter
			// finds for AccNo in Creditor.
			oRptBuilderFilter.GetFilter(25, "AccNo", "Creditor");
			
			crdFilter.From = oRptBuilderFilter.FirstItem;
			crdFilter.To = oRptBuilderFilter.LastItem;
			
			CreditorBalance oCreditorBalance = CreditorBalance.Create(myDBSetting);
			// Runs with no local currency table, every flag false and NoConvert, ignoring the
			// saved criteria.
			oCreditorBalance.Inquire(myReportStartDate, myReportEndDate, null, false, false, false, false, MultiCurrencyMethod.NoConvert, false, crdFilter, agentFilter, areaFilter, currencyFilter, creditorTypeFilter);
			
			mydsCreditorBalance = oCreditorBalance.DsCreditorBalance;
			
			if (mydsCreditorBalance != null)
			{
				mydtblCreditorBalance = mydsCreditorBalance.Tables["MasterTable_Summary"];
			}
			else
			{
				mydtblCreditorBalance = null;
			}
		}

		/// <summary>
		/// Public access for the report designer to the same dataset that printing uses.
		/// </summary>
		public object GetReportDesignerDataSource()
		{
			return GetReportDataSource();
		}
		
		/// <summary>
		/// Reads the dataset of the last inquiry. The tables are copied so that the renaming,
		/// relations and added columns below leave the stored inquiry result untouched.
		/// </summary>
		private object GetReportDataSource()
		{ 
			//Create Data Set
			DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");
			
			//Add all tables to dataset
			dsReport.Tables.Add(dsCreditorBalance.Tables["MasterTable_Summary"].Copy());
			dsReport.Tables.Add(dsCreditorBalance.Tables["DetailTable_Balance"].Copy());
			dsReport.Tables.Add(dsCreditorBalance.Tables["SubDetailTable"].Copy());
		
			// The new names match the Master, Detail and SubDetail names given to the constructor,
			// and the steps below look tables up by these names.
			dsReport.Tables["SubDetailTable"].TableName = "SubDetail";
			dsReport.Tables["DetailTable_Balance"].TableName = "Detail";
			dsReport.Tables["MasterTable_Summary"].TableName = "Master";
			
			////Create Master-Detail SubDetail Relationship
			DataRelation summaryBalanceRelation = new DataRelation("SummaryBalanceRelation", dsReport.Tables["Master"].Columns["CreditorCode"], dsReport.Tables["Detail"].Columns["GroupCreditorCode"], true);
			dsReport.Relations.Add(summaryBalanceRelation);
			
			// Same rule one level down: each non-null SubDetail.KnockOffDocKey must match a
			// Detail.DocKey, and DocKey values must be unique.
			DataRelation balanceDetailRelation = new DataRelation("BalanceDetailRelation", dsReport.Tables["Detail"].Columns["DocKey"], dsReport.Tables["SubDetail"].Columns["KnockOffDocKey"], true);
			dsReport.Relations.Add(balanceDetailRelation);
			
			//Generate Report Option
			dsReport.Tables.Add(GenerateReportOptions());
			
			//Generate Grouping
			GenerateGrouping(dsReport);
						
			//Add data dictionary
			AddDataDictionary(dsReport);
			
			//add default tables 
			dsReport.AddDefaultTables();
			return dsReport;
		}
		
		/// <summary>
		/// Adds group and sort columns to the copied tables and fills them for each row, based on
		/// GroupBy, SortBy and DetailSorting in the criteria.
		/// </summary>
		private void GenerateGrouping(DocumentReportDataSet dsReport)
		{
			dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
			dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
			dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
			dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));
			
			// DetailSortID is a string for document-number sorting and a DateTime otherwise, so
			// sorting by date compares in time order rather than as text.
			if (myCriteria == null)
			{
				dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
			}
			else
			{
				if (myCriteria.DetailSorting == ListingSortByOption.ByDocNo)
				{
					dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
				}
				else
				{
					dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));
				}
			}
			
			//create lookup tables
			DataTable dtblLookup = new DataTable();
			
			if (myCriteria != null)
			{
				if (myCriteria.GroupBy == CreditorGroupByOption2.ByAgent)
				{
					string[] primaryKeys = { "PurchaseAgent" };
					// A primary key is passed because Rows.Find below can only search a table that
					// has one.
					dtblLookup = Helper.GetAllGroupIDDescription(myDBSetting, "PurchaseAgent", "PurchaseAgent, Description ", primaryKeys).Tables["PurchaseAgent"];
				}
				else if (myCriteria.GroupBy == CreditorGroupByOption2.ByArea)
				{
					string[] primaryKeys = { "AreaCode" };
					dtblLookup = Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", primaryKeys).Tables["Area"];
				}
				else if (myCriteria.GroupBy == CreditorGroupByOption2.ByCreditorType)
				{
					string[] primaryKeys = { "CreditorType" };
					dtblLookup = Helper.GetAllGroupIDDescription(myDBSetting, "CreditorType", "CreditorType, Description ", primaryKeys).Tables["CreditorType"];
				}
			}
			
			// Each master row gets a group key, a localized group caption ending in a colon and,
			// when the lookup finds the code, its description; otherwise GroupIDDescription stays
			// null.
			foreach (DataRow oDataRow in dsReport.Tables["Master"].Rows)
			{
				oDataRow.BeginEdit();

				if (myCriteria != null)
				{
					// With no grouping, every row shares an empty GroupID, which puts all
					// creditors into a single group.
					if (myCriteria.GroupBy == CreditorGroupByOption2.NoGrouping)
					{
						oDataRow["GroupID"] = string.Empty;
						oDataRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.NoGrouping);
						oDataRow["GroupIDDescription"] = string.Empty;
					}
					else if (myCriteria.GroupBy == CreditorGroupByOption2.ByAgent)
					{
						oDataRow["GroupID"] = oDataRow["PurchaseAgent"];
						oDataRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.ByAgent) + ":";
						
						DataRow findRow = dtblLookup.Rows.Find(oDataRow["PurchaseAgent"]);
						if (findRow != null)
						{
							oDataRow["GroupIDDescription"] = findRow["Description"];
						}
						
					}
					else if (myCriteria.GroupBy == CreditorGroupByOption2.ByArea)
					{
						oDataRow["GroupID"] = oDataRow["AreaCode"];
						oDataRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.ByArea) + ":";
						
						DataRow findRow = dtblLookup.Rows.Find(oDataRow["AreaCode"]);
						if (findRow != null)
						{
							oDataRow["GroupIDDescription"] = findRow["Description"];
						}
					}
					else //by creditor type
					{
						oDataRow["GroupID"] = oDataRow["CreditorType"];
						oDataRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.ByCreditorType) + ":";
						
						DataRow findRow = dtblLookup.Rows.Find(oDataRow["CreditorType"]);
						if (findRow != null)
						{
							oDataRow["GroupIDDescription"] = findRow["Description"];
						}
					}
					
					// SortID copies the chosen column; any SortBy value not matched falls through
					// to creditor type.
					if (myCriteria.SortBy == CreditorSortByOption2.ByCode)
					{
						oDataRow["SortID"] = oDataRow["CreditorCode"];
					}
					else if (myCriteria.SortBy == CreditorSortByOption2.ByName)
					{
						oDataRow["SortID"] = oDataRow["CompanyName"];
					}
					else if (myCriteria.SortBy == CreditorSortByOption2.ByAgent)
					{
						oDataRow["SortID"] = oDataRow["PurchaseAgent"];
					}
					else if (myCriteria.SortBy == CreditorSortByOption2.ByArea)
					{
						oDataRow["SortID"] = oDataRow["AreaCode"];
					}
					else 
					{
						oDataRow["SortID"] = oDataRow["CreditorType"];						
					}
				}
				else
				{
					oDataRow["GroupID"] = string.Empty;
					oDataRow["GroupIDName"] = Localizer.GetString(CreditorGroupByOption2.NoGrouping);
					oDataRow["GroupIDDescription"] = string.Empty;
					
					oDataRow["SortID"] = oDataRow["CreditorCode"];
				}
					
				oDataRow.EndEdit();
			}
			
			// Without criteria, DetailSortID stays null in every detail row.
			for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
			{
				dsReport.Tables["Detail"].Rows[i].BeginEdit();
				
				if (myCriteria != null)
				{
					if (myCriteria.DetailSorting == ListingSortByOption.ByDocNo)
					{
						dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocNo"];
					}
					else
					{
						dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocDate"];
					}
				}
				dsReport.Tables["Detail"].Rows[i].EndEdit();
			}
		}
		
		/// <summary>
		/// Gives report fields localized display captions in the dataset's data dictionary.
		/// </summary>
		private void AddDataDictionary(DocumentReportDataSet dsARAging)
		{
			dsARAging.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
			dsARAging.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
			dsARAging.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
			dsARAging.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.CreditorAccountNo));			
		}
		
		/// <summary>
		/// Builds a single-row "Report Option" table that describes the options in effect. Booleans
		/// and enum choices are stored as localized text rather than raw values.
		/// </summary>
		private DataTable GenerateReportOptions()
		{
			DataTable dtblReportOption = new DataTable("Report Option");
			
			dtblReportOption.Columns.Add("FromDate", typeof(DateTime));
			dtblReportOption.Columns.Add("ToDate", typeof(DateTime));
			dtblReportOption.Columns.Add("Criteria", typeof(string));
			dtblReportOption.Columns.Add("IncludeZeroBalance", typeof(string));			
			dtblReportOption.Columns.Add("ShowGroupCompany", typeof(string));	
			dtblReportOption.Columns.Add("ShowSubCompany", typeof(string));
			dtblReportOption.Columns.Add("UseDocDate2", typeof(string));
			dtblReportOption.Columns.Add("ShowInLocalCurrency", typeof(string));
			dtblReportOption.Columns.Add("GroupBy", typeof(string));
			dtblReportOption.Columns.Add("SortBy", typeof(string));
			dtblReportOption.Columns.Add("DetailSorting", typeof(string));
			dtblReportOption.Columns.Add("ShowCriteria", typeof(string));

			if (myCriteria != null)
			{ 
				string lVarCriteria = "";
				
				// Each line is followed by a newline. For example, the lines "A" and "B" become
				// "A", newline, "B", newline, with a trailing newline.
				foreach (string lVarLine in myCriteria.ReadableTextArray)
				{
					lVarCriteria += (lVarLine + System.Environment.NewLine);
				}
				
				DataRow oRow;
				oRow = dtblReportOption.NewRow();
				oRow.BeginEdit();
				oRow["FromDate"] = myReportStartDate;
				oRow["ToDate"] = myReportEndDate;
				oRow["Criteria"] = lVarCriteria;
				oRow["IncludeZeroBalance"] = myCriteria.IncludeZeroBalance ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
				oRow["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
				oRow["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
				oRow["UseDocDate2"] = myCriteria.UseDocDate2 ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
				// Shows "No" only for NoConvert; any other multi-currency method shows "Yes".
				oRow["ShowInLocalCurrency"] = myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.NoConvert ? Localizer.GetString(ARAPStringId.No) : Localizer.GetString(ARAPStringId.Yes);
				
				// As in GenerateGrouping, any value not matched falls to creditor type in the
				// final else.
				if (myCriteria.GroupBy == CreditorGroupByOption2.NoGrouping)
				{
					oRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.NoGrouping);
				}
				else if (myCriteria.GroupBy == CreditorGroupByOption2.ByAgent)
				{
					oRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.ByAgent);
				}
				else if (myCriteria.GroupBy == CreditorGroupByOption2.ByArea)
				{
					oRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.ByArea);
				}
				else 
				{
					oRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.ByCreditorType);
				}
				
				if (myCriteria.SortBy == CreditorSortByOption2.ByCode)
				{
					oRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.ByCode);
				}
				else if (myCriteria.SortBy == CreditorSortByOption2.ByName)
				{
					oRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.ByName);
				}
				else if (myCriteria.SortBy == CreditorSortByOption2.ByAgent)
				{
					oRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.ByAgent);
				}
				else if (myCriteria.SortBy == CreditorSortByOption2.ByArea)
				{
					oRow["SortBy"] = Localizer.GetString(CreditorSortByOption.ByArea);
				}
				else 
				{
					oRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.ByCreditorType);
				}
				
				if (myCriteria.DetailSorting == ListingSortByOption.ByDocNo)
				{
					oRow["DetailSorting"] = Localizer.GetString(ListingSortByOption.ByDocNo);
				}
				else
				{
					oRow["DetailSorting"] = Localizer.GetString(ListingSortByOption.ByDocDate);
				}
				
				oRow["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
				
				oRow.EndEdit();
				dtblReportOption.Rows.Add(oRow);
			}
			else
			{
				// These defaults match the options that InquireReportBuilder passes: no flags, no
				// grouping, and sorting by code and document number.
				DataRow oRow = dtblReportOption.NewRow();
				oRow.BeginEdit();
				oRow["FromDate"] = myReportStartDate;
				oRow["ToDate"] = myReportEndDate;
				oRow["Criteria"] = "Default Criteria";
				oRow["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);
				oRow["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
				oRow["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);	
				oRow["UseDocDate2"] = Localizer.GetString(ARAPStringId.No);	
				oRow["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);	
				oRow["GroupBy"] = Localizer.GetString(CreditorGroupByOption2.NoGrouping);
				oRow["SortBy"] = Localizer.GetString(CreditorSortByOption2.ByCode);
				oRow["DetailSorting"] = Localizer.GetString(ListingSortByOption.ByDocNo);
				oRow["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
				
				oRow.EndEdit();
				dtblReportOption.Rows.Add(oRow);
			}
			
			return dtblReportOption;
		}
		
		/// <summary>
		/// Rebuilds the report dataset from the stored inquiry on every call, titled with the
		/// localized report name and carrying the criteria text.
		/// </summary>
		public void PrintReport(PrintEventArgs e)
		{
			ReportInfo oInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorBalanceReport), "AP_REPORT_BALANCE_PRINT", "AP_REPORT_BALANCE_EXPORT", myCriteria.ReadableText);
			ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, oInfo);
		}
		
		/// <summary>
		/// Same data and ReportInfo as PrintReport, shown in a preview instead.
		/// </summary>
		public void PreviewReport(PrintEventArgs e)
		{
			ReportInfo oInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorBalanceReport), "AP_REPORT_BALANCE_PRINT", "AP_REPORT_BALANCE_EXPORT", myCriteria.ReadableText);
			ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, oInfo);
		}
		
		/// <summary>
		/// Opens the designer on a fresh report dataset; no ReportInfo or report options are
		/// passed.
		/// </summary>
		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
	}
}
