/*
 * Runs the creditor aging-by-agent inquiry and turns its result into report data. The constructor
 * loads saved criteria and report options. Inquire gets creditor account numbers through the
 * overridable GetCreditorCode hook, passes them with the criteria filters to a
 * CreditorAgingByAgent inquiry, and keeps the resulting "Master" table and data set. Print,
 * preview and design each build a fresh report data set from that stored data set. The build
 * copies the Master, Detail and PostDatedChequePayment tables, relates them by account and agent,
 * and adds grouping and sort columns plus a one-row options table. Inquire or InquireReportBuilder
 * must run first, because the report data source reads the data set they store.
 */
using System;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	/// <summary>
	/// Holds the criteria, the report options and the last inquiry result. Outside code gets an
	/// instance from Create, because the constructor is internal.
	/// </summary>
	public class CreditorAgingByAgentHelper {
		/// <summary>
		/// Report type name passed to DocumentReportDataSet and to every ReportTool call below.
		/// </summary>
		public const string ReportType = "Creditor Aging By Agent";
		
		/// <summary>
		/// Also read by the SQL subclass for its connection string.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Protected so the SQL subclass can build its WHERE clause from these filters and flags.
		/// </summary>
		protected CreditorAgingByAgentCriteria myCriteria;
			
		/// <summary>
		/// Set only by Inquire and kept so SortDetail can re-sort its result. InquireReportBuilder
		/// uses a local aging object and leaves this one unchanged.
		/// </summary>
		private CreditorAgingByAgent myAging;
		/// <summary>
		/// Written into the options table and used as the reference date for the aging word
		/// captions.
		/// </summary>
		private DateTime myReportDate;
		private BasicReportOption myReportOption;
		
		/// <summary>
		/// Both results stay null until one of the two inquiry methods runs. Each later run
		/// replaces them.
		/// </summary>
		private DataTable myCreditorAgingByAgentTable;
		private DataSet myCreditorAgingByAgentDataSet;
		
		public CreditorAgingByAgentCriteria Criteria {
			get { return myCriteria; }
			set { myCriteria = value; }
		}
		
		public BasicReportOption ReportOption {
			get { return myReportOption; }
		}

        public DataTable CreditorAgingByAgentTable
        {
			get { return myCreditorAgingByAgentTable; }
		}
		
        public DataSet CreditorAgingByAgentDataSet
        {
            get { return myCreditorAgingByAgentDataSet; }
        }
		
		/// <summary>
		/// Falls back to defaults when loading fails: any exception from a missing or unreadable
		/// settings file is swallowed, and a null result becomes a new criteria or option object.
		/// </summary>
		internal CreditorAgingByAgentHelper(DBSetting dbSetting) {
			myDBSetting = dbSetting;
			
			try {
				myCriteria = (CreditorAgingByAgentCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "CreditorAgingByAgentCriteria.setting");
			} catch (Exception) {
				// use default;
			}
			
			// A criteria object loaded from file is given this helper's DBSetting, so it works
			// against the current database.
			if (myCriteria == null)
				myCriteria = new CreditorAgingByAgentCriteria(myDBSetting);
			else
				myCriteria.DBSetting = myDBSetting;

			// Unlike the criteria, the report option is loaded as a user setting with no
			// DBSetting.
			try {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CreditorAgingByAgentReportOption.setting");
			} catch (Exception ) {
				// use default;
			}
			
			if (myReportOption == null) {
                myReportOption = new BasicReportOption();
			}
		}
		
		/// <summary>
		/// Only the SQL server type is supported and returns the SQL subclass. Any other server
		/// type throws an ArgumentException that names the type.
		/// </summary>
		public static CreditorAgingByAgentHelper Create(DBSetting dbSetting) {
			if (dbSetting.ServerType == DBServerType.SQL)
				return new CreditorAgingByAgentHelperSql(dbSetting);
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
		}

		/// <summary>
		/// Writes to the same file name the constructor reads, so the next helper starts with these
		/// criteria.
		/// </summary>
		public void SaveSetting() {
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "CreditorAgingByAgentCriteria.setting");
        }

        public void SaveReportOption()
        {
            // Uses the same user-setting file name the constructor loads from.
            PersistenceUtil.SaveUserSetting(myReportOption, "CreditorAgingByAgentReportOption.setting");
        }

        /// <summary>
        /// Collects the filtered creditor codes first, then runs the aging inquiry with the
        /// criteria flags and filters. The currency table and the multi-currency method come from
        /// the caller, not from the criteria.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency, MultiCurrencyMethod aMultiCurrencyMethod, string[] sortField)
        {
			myReportDate = reportDate;
			
			// search creditor records using criteria
			ArrayList listCreditorCode = new ArrayList();
			// Passing false makes the subclass apply the criteria filters and the group-company
			// exclusion.
			GetCreditorCode(false, listCreditorCode);
			
			// perform searching
			myAging = CreditorAgingByAgent.Create(myDBSetting);
            // The caller's sort fields are given to the aging object before its inquiry runs.
            myAging.SortField = sortField;
			myAging.Inquire(listCreditorCode, reportDate, dtblLocalCurrency, 
				Criteria.IncludeZeroBalance,
				Criteria.ShowGroupCompany, 
				Criteria.ShowSubCompany,
				Criteria.UseDocDate2,
                false,
                aMultiCurrencyMethod,
                Criteria.ShowMultiCurrencyByUserDefine,
                Criteria.CreditorFilter,
                Criteria.PurchaseAgentFilter,
                Criteria.AreaFilter,
                Criteria.CurrencyFilter,
                Criteria.CreditorTypeFilter);
			// The whole data set is kept as well, because building the report also needs its
			// Detail and PostDatedChequePayment tables.
			myCreditorAgingByAgentTable = myAging.ResultDataSet.Tables["Master"];
			myCreditorAgingByAgentDataSet = myAging.ResultDataSet;
			
        }

        /// <summary>
        /// Does nothing until Inquire has created myAging. A helper that has only run
        /// InquireReportBuilder therefore ignores this call.
        /// </summary>
        public void SortDetail(string[] fieldName)
        {            
            if (myAging == null) return;
            myAging.SortDetail(fieldName);
        }
        /// <summary>
        /// Fills the stored results with unfiltered data for the report designer. The report date
        /// is the current time, every creditor is included (true skips the WHERE clause), every
        /// filter is NoFilter, every flag is false, amounts use the creditor currency, and no local
        /// currency table is passed.
        /// </summary>
        public void InquireReportBuilder()
        {
            // prepare the reportdate
            myReportDate = DateTime.Now;


            // search creditor records using criteria
            ArrayList listCreditorCode = new ArrayList();
            GetCreditorCode(true, listCreditorCode);

            //prepare filter
            
            Filter aCreditorFilter = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
            Filter aPurchaseAgentFilter = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
            Filter aAreaFilter = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
            Filter aCurrencyFilter = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter aCreditorTypeFilter = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
            // NoFilter on all five filters keeps any of them from narrowing the search.
            aCreditorFilter.Type = FilterType.NoFilter;
            aPurchaseAgentFilter.Type = FilterType.NoFilter;
            aAreaFilter.Type = FilterType.NoFilter;
            aCurrencyFilter.Type = FilterType.NoFilter;
            aCreditorTypeFilter.Type = FilterType.NoFilter;

            // perform searching
            CreditorAgingByAgent aging = CreditorAgingByAgent.Create(myDBSetting);
            aging.Inquire(listCreditorCode, myReportDate,
                null,
                false, 
                false,
                false,
                false,
                false,
                MultiCurrencyMethod.CreditorCurrency,
                false,
                aCreditorFilter,
                aPurchaseAgentFilter,
                aAreaFilter,
                aCurrencyFilter,
                aCreditorTypeFilter);
            // Overwrites whatever an earlier Inquire stored, so a later print or preview uses this
            // unfiltered data.
            myCreditorAgingByAgentTable = aging.ResultDataSet.Tables["Master"];
            myCreditorAgingByAgentDataSet = aging.ResultDataSet;
        }
        
        /// <summary>
        /// Public entry to the same data source that print, preview and design use.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        
		/// <summary>
		/// Builds a new data set on every call from the stored inquiry result. It throws if no
		/// inquiry has run, because the stored data set is then null.
		/// </summary>
		private object GetReportDataSource() {
			DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

			// Copy is required because a DataTable can belong to only one DataSet. The copies also
			// keep the grouping columns added below off the stored inquiry tables.
			dsReport.Tables.Add(myCreditorAgingByAgentDataSet.Tables["Master"].Copy());
            dsReport.Tables.Add(myCreditorAgingByAgentDataSet.Tables["Detail"].Copy());
            dsReport.Tables.Add(myCreditorAgingByAgentDataSet.Tables["PostDatedChequePayment"].Copy());
            // The relation joins on a composite key: Master (AccNo, Agent) to Detail
            // (GroupCreditorCode, PurchaseAgent). This constructor also creates constraints, so
            // Master key pairs must be unique and every Detail pair must match a Master row, or
            // Add throws.
            DataRelation dlMasterDetail = new DataRelation("MasterDetailRelation", new DataColumn[] { dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["Master"].Columns["Agent"] },
                                                            new DataColumn[] { dsReport.Tables["Detail"].Columns["GroupCreditorCode"], dsReport.Tables["Detail"].Columns["PurchaseAgent"] });
            dsReport.Relations.Add(dlMasterDetail);

            // Relates post-dated cheque rows to Master on the same two-column key.
            DataRelation dlMasterPDCDetail = new DataRelation("MasterPDCPaymentDetail", new DataColumn[] { dsReport.Tables["Master"].Columns["AccNo"], dsReport.Tables["Master"].Columns["Agent"] },
                                                            new DataColumn[] { dsReport.Tables["PostDatedChequePayment"].Columns["GroupCreditorCode"], dsReport.Tables["PostDatedChequePayment"].Columns["PurchaseAgent"] });
            dsReport.Relations.Add(dlMasterPDCDetail);
            
            
			// The options table is named "Report Option" and holds a single row.
			dsReport.Tables.Add(GenerateReportOptions());

			//GenerateGrouping
            GenerateGrouping(dsReport);

			// Add data dictionary (so that they can be print using field detector)
			AddDataDictionary(dsReport);

			dsReport.AddDefaultTables();
			return dsReport;
		}

        /// <summary>
        /// Maps four Master column names to their localized captions.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet myReportDataSet)
        {
            myReportDataSet.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            myReportDataSet.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
            myReportDataSet.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            myReportDataSet.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.CreditorAccountNo));
        }

        /// <summary>
        /// Adds GroupID, GroupIDName, GroupIDDescription and SortID to Master and DetailSortID to
        /// Detail, then fills them from the criteria. Example: with GroupBy ByArea, a row with
        /// AreaCode N1 gets GroupID N1, GroupIDName set to the localized ByArea text plus ":", and
        /// the description from the Area row N1 when one exists.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            //add GroupID, GroupIDName, GroupIDDescription, SortID into Master datatable
            dsReport.Tables["Master"].Columns.Add("GroupID", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDName", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
 
            // DetailSortID is a string when sorting by document number, or when myCriteria is null
            // (possible through the Criteria setter). Otherwise it is a DateTime, to match the
            // SupplierDocNo or DocDate value copied into it below.
            if (myCriteria == null)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));
            }
            else if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));          
            }
            else
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.DateTime"));
               
            }

            // Stays an empty table under NoGrouping. When it is filled, Rows.Find below needs a
            // primary key on the code column, or ADO.NET throws.
            DataTable dtGroupID = new DataTable();
            // Carries the code column name to GetAllGroupIDDescription.
            string[] field = new string[1];

            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == CreditorGroupByOption.BySalesAgent)
                {

                    field[0] = "PurchaseAgent";
                    // Grouping by sales agent reads the PurchaseAgent table.
                    dtGroupID = Helper.GetAllGroupIDDescription(myDBSetting, "PurchaseAgent", "PurchaseAgent, Description ", field).Tables["PurchaseAgent"];
                }
                else if (myCriteria.GroupBy == CreditorGroupByOption.ByArea)
                {
                    field[0] = "AreaCode";
                    dtGroupID = Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", field).Tables["Area"];
                }
                else if (myCriteria.GroupBy == CreditorGroupByOption.ByCustomerGroup)
                {
                    field[0] = "CreditorType";
                    dtGroupID = Helper.GetAllGroupIDDescription(myDBSetting, "CreditorType", "CreditorType, Description ", field).Tables["CreditorType"];
                }
            }

            // Each Master row is edited between BeginEdit and EndEdit. If the lookup finds no row,
            // GroupIDDescription is left null.
            foreach (DataRow dr in dsReport.Tables["Master"].Rows)
            {
                dr.BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == CreditorGroupByOption.NoGrouping)
                    {
                        dr["GroupID"] = string.Empty;
                        dr["GroupIDName"] = string.Empty;
                        dr["GroupIDDescription"] = string.Empty;
                    }
                    else if (myCriteria.GroupBy == CreditorGroupByOption.BySalesAgent)
                    {
                        dr["GroupID"] = dr["Agent"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption.BySalesAgent) + ":";

                        DataRow drGroupID = dtGroupID.Rows.Find(dr["Agent"]);
                        if (drGroupID != null)
                        {
                            dr["GroupIDDescription"] = drGroupID["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == CreditorGroupByOption.ByArea)
                    {

                        dr["GroupID"] = dr["AreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption.ByArea) + ":";

                        DataRow drGroupID = dtGroupID.Rows.Find(dr["AreaCode"]);
                        if (drGroupID != null)
                        {
                            dr["GroupIDDescription"] = drGroupID["Description"];
                        }
                    }
                    else
                    {
                        // This final branch covers ByCustomerGroup and any GroupBy value not named
                        // above, grouping by CreditorType.
                        dr["GroupID"] = dr["CreditorType"];
                        dr["GroupIDName"] = Localizer.GetString(CreditorGroupByOption.ByCustomerGroup) + ":";

                        DataRow drGroupID = dtGroupID.Rows.Find(dr["CreditorType"]);
                        if (drGroupID != null)
                        {
                            dr["GroupIDDescription"] = drGroupID["Description"];
                        }
                    }

                    // The final else sorts by CreditorType, covering the CustomerGroup option and
                    // any other SortBy value.
                    if (myCriteria.SortBy == CreditorSortByOption.AccNo)
                    {
                        dr["SortID"] = dr["AccNo"];
                    }
                    else if (myCriteria.SortBy == CreditorSortByOption.CreditorName)
                    {
                        dr["SortID"] = dr["CompanyName"];
                    }
                    else if (myCriteria.SortBy == CreditorSortByOption.SalesAgent)
                    {
                        dr["SortID"] = dr["Agent"];
                    }
                    else if (myCriteria.SortBy == CreditorSortByOption.Area)
                    {
                        dr["SortID"] = dr["AreaCode"];
                    }
                    else
                    {
                        dr["SortID"] = dr["CreditorType"];

                    }
                }
                else
                {
                    // With no criteria, rows are ungrouped and sorted by AccNo, matching the
                    // default options row built in GenerateReportOptions.
                    dr["GroupID"] = string.Empty;
                    dr["GroupIDName"] = string.Empty;
                    dr["GroupIDDescription"] = string.Empty;
                    dr["SortID"] = dr["AccNo"];
                }
                dr.EndEdit();

            }

            //detail sorting
            for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
            {
                // Copies SupplierDocNo or DocDate into DetailSortID, matching the column type
                // chosen above. With null criteria the value stays null.
                dsReport.Tables["Detail"].Rows[i].BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                    {
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["SupplierDocNo"];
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
		/// Builds a one-row table of localized option texts for the report header. It also adds 24
		/// pairs of AgingWord/AgingAboveWord columns filled from AgingWord for the report date.
		/// </summary>
		private DataTable GenerateReportOptions() {
			DataTable table = new DataTable("Report Option");
			table.Columns.Add("ReportDate", typeof(DateTime));
			table.Columns.Add("SortBy", typeof(string));
			table.Columns.Add("DetailSorting", typeof(string));
			table.Columns.Add("WithDetails", typeof(string));
			table.Columns.Add("WithPDCheque", typeof(string));
			table.Columns.Add("WithPurchaseAnalysis", typeof(string));
			table.Columns.Add("Alignment", typeof(string));
			table.Columns.Add("GroupBy", typeof(string));
			table.Columns.Add("Criteria", typeof(string));

			table.Columns.Add("IncludeZeroBalance", typeof(string));
			table.Columns.Add("ShowGroupCompany", typeof(string));
			table.Columns.Add("ShowSubCompany", typeof(string));
			table.Columns.Add("UseDocDate2", typeof(string));

			table.Columns.Add("ShowInLocalCurrency", typeof(string));
			table.Columns.Add("ShowCurrencyBy", typeof(string));
			table.Columns.Add("ShowCriteria", typeof(string));

			// dynamic columns for aging word
			for (int i = 0; i < 24; ++ i) {
				// The 24 here must equal the count given to AgingWord and the fill loops below.
				// Otherwise row["AgingWord" + i] names a column that does not exist and throws.
				DataColumn col = new DataColumn();
                col.DataType = typeof(string);
				col.Caption = "AgingWord" + i.ToString();
				col.ColumnName = "AgingWord" + i.ToString();
				table.Columns.Add(col);
				
				col = new DataColumn();
				col.DataType = typeof(string);
				col.Caption = "AgingAboveWord" + i.ToString();
				col.ColumnName = "AgingAboveWord" + i.ToString();
				table.Columns.Add(col);
			}

			if (myCriteria != null) {
				// create criteria string
				string criteria = "";	
				// Each readable criteria line is followed by Environment.NewLine, including the
				// last. Example: two lines A and B give "A", newline, "B", newline.
				foreach (string subItem in myCriteria.ReadableTextArray) {
					criteria += subItem + System.Environment.NewLine;
				}
					
				// add the criteria row
				DataRow row = table.NewRow();
				
				row.BeginEdit();
				row["ReportDate"] = myReportDate;
				// The final else prints the CustomerGroup text for that option and for any other
				// SortBy value.
				if (myCriteria.SortBy == CreditorSortByOption.AccNo) {
					row["SortBy"] = Localizer.GetString(CreditorSortByOption.AccNo);
				} else if (myCriteria.SortBy == CreditorSortByOption.CreditorName) {
					row["SortBy"] = Localizer.GetString(CreditorSortByOption.CreditorName);
				} else if (myCriteria.SortBy == CreditorSortByOption.SalesAgent) {
					row["SortBy"] = Localizer.GetString(CreditorSortByOption.SalesAgent);
                } else if (myCriteria.SortBy == CreditorSortByOption.Area)
                {
					row["SortBy"] = Localizer.GetString(CreditorSortByOption.Area);
                }
                else
                {
                    row["SortBy"] = Localizer.GetString(CreditorSortByOption.CustomerGroup);
                }
                
                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else
                {
                    row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                
				if (myCriteria.WithDetails)
					row["WithDetails"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["WithDetails"] = Localizer.GetString(ARAPStringId.No);

				if (myCriteria.WithPDCheque)
					row["WithPDCheque"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["WithPDCheque"] = Localizer.GetString(ARAPStringId.No);

				if (myCriteria.WithPurchaseAnalysis)
					row["WithPurchaseAnalysis"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["WithPurchaseAnalysis"] = Localizer.GetString(ARAPStringId.No);

				// Alignment 0 prints Portrait. Any other value prints Landscape.
				if (myCriteria.Alignment == 0 )
                    row["Alignment"] = Localizer.GetString(AlignmentStringID.Portrait);
                else
                    row["Alignment"] = Localizer.GetString(AlignmentStringID.Landscape);

				if (myCriteria.GroupBy == CreditorGroupByOption.NoGrouping)
					row["GroupBy"] = Localizer.GetString(CreditorGroupByOption.NoGrouping);
				else if (myCriteria.GroupBy == CreditorGroupByOption.BySalesAgent) 
					row["GroupBy"] = Localizer.GetString(CreditorGroupByOption.BySalesAgent);
                else if (myCriteria.GroupBy == CreditorGroupByOption.ByArea)
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption.ByArea);
                else
                    row["GroupBy"] = Localizer.GetString(CreditorGroupByOption.ByCustomerGroup);
					
				row["Criteria"] = criteria;

				if (myCriteria.IncludeZeroBalance)
					row["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);

				if (myCriteria.ShowGroupCompany)
					row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);

				if (myCriteria.ShowSubCompany)
					row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);

				if (myCriteria.UseDocDate2)
					row["UseDocDate2"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["UseDocDate2"] = Localizer.GetString(ARAPStringId.No);


				// Reads ShowMultiCurrencyMethod from the criteria, not the method passed to
				// Inquire. Any method other than CreditorCurrency counts as local currency.
				if (myCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.CreditorCurrency)
					row["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.Yes);
				else
					row["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);

				// The final else covers LocalCurrencyByUserDefined and any other method.
				if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.CreditorCurrency)
					row["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.CreditorCurrency);
				else if (myCriteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
					row["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.LocalCurrencyByDocument);
                else
                    row["ShowCurrencyBy"] = Localizer.GetString(ARAPStringId.LocalCurrencyByUserDefined);

				row["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

				// Uses the same count of 24 as the columns and the stored report date, so the
				// captions follow the date of the inquiry.
				AgingWord aw = new AgingWord(myDBSetting, 24, myReportDate);
				for (int i = 0; i < 24; ++ i) {
					row["AgingWord" + i] = aw.GetWord(i);
					row["AgingAboveWord" + i] = aw.GetAboveWord(i);
				}

				row.EndEdit();
				table.Rows.Add(row);
			
			} else {
				// create default criteria row
				DataRow row = table.NewRow();

                // The default row mirrors the null-criteria choices in GenerateGrouping.
                // ShowCurrencyBy is not set here, so it stays null.
                row.BeginEdit();
                row["ReportDate"] = myReportDate;
                row["SortBy"] = Localizer.GetString(CreditorSortByOption.AccNo);
                row["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                row["WithDetails"] = Localizer.GetString(ARAPStringId.No);
                row["WithPDCheque"] = Localizer.GetString(ARAPStringId.No);
                row["WithPurchaseAnalysis"] = Localizer.GetString(ARAPStringId.No);
                row["Alignment"] = Localizer.GetString(AlignmentStringID.Portrait);
                row["GroupBy"] = Localizer.GetString(CreditorGroupByOption.NoGrouping);
                row["Criteria"] = "Default Criteria";
                row["IncludeZeroBalance"] = Localizer.GetString(ARAPStringId.No);
                row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                row["UseDocDate2"] = Localizer.GetString(ARAPStringId.No);
                row["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
                row["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);

                AgingWord aw = new AgingWord(myDBSetting, 24, myReportDate);
                for (int i = 0; i < 24; ++i)
                {
                    row["AgingWord" + i] = aw.GetWord(i);
                    row["AgingAboveWord" + i] = aw.GetAboveWord(i);
                }

                row.EndEdit();
                table.Rows.Add(row);
			}
			
			return table;
		}

        public void PrintReport(PrintEventArgs e)
        {
            // Reads myCriteria.ReadableText directly, so unlike GenerateReportOptions this needs
            // non-null criteria. The report data is rebuilt from the stored inquiry on each call.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorAgingByAgentReport), "AP_REPORT_AGING_BY_AGENT_PRINT", "AP_REPORT_AGING_BY_AGENT_EXPORT", myCriteria.ReadableText);
            ReportTool.PrintReport(ReportType, this.GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, reportInfo);
        }
		
		public void PreviewReport(PrintEventArgs e) {
            // Builds the same ReportInfo as PrintReport, but previews instead of printing.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.CreditorAgingByAgentReport), "AP_REPORT_AGING_BY_AGENT_PRINT", "AP_REPORT_AGING_BY_AGENT_EXPORT", myCriteria.ReadableText);
            ReportTool.PreviewReport(ReportType, this.GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, reportInfo);
        }

        public void DesignReport()
        {
			// Designs against whatever the last inquiry stored, typically the unfiltered data from
			// InquireReportBuilder.
			ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
		}
		
		/// <summary>
		/// The base hook adds nothing, so an inquiry run through the base class alone gets an empty
		/// creditor list.
		/// </summary>
		protected virtual void GetCreditorCode(bool IsGetAll, ArrayList listCreditorCode) {
			// child classes will override this method
		}
		
	}
	
}
