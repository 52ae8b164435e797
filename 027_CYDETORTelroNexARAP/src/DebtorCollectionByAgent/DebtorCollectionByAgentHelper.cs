/*
 * Builds the Debtor Collection By Agent report: it keeps the report criteria and print options,
 * runs the query, and reshapes the result into the data set that printing, preview and design use.
 * The constructor restores saved criteria and options and falls back to defaults. Inquire, or
 * InquireReportBuilder with fixed all-inclusive filters, fills the shared result data set and
 * records the date range. GetReportDataSource then copies the master, payment and (when normal
 * payments are included) invoice tables into a three-level Master/Detail/SubDetail data set. It
 * adds an options table, grouping and sort columns, and field captions to that data set. An
 * inquiry must run before any print, preview, design or designer data source call, because those
 * read the result data set.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;


namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent
{
	public class DebtorCollectionByAgentHelper
	{
        /// <summary>
        /// Report type key passed to the report data set and to every ReportTool call, so the saved
        /// report layouts are looked up under this name.
        /// </summary>
        public const string ReportType = "Debtor Collection By Agent";

		/// <summary>
		/// Connection setting shared by the criteria, the query object, the group-description
		/// lookups and the report tools.
		/// </summary>
		protected DBSetting myDBSetting;
		protected DebtorCollectionByAgentCriteria myCriteria	= null;
        /// <summary>
        /// Stays at MinValue until an inquiry runs; it is written into the FromDate column of the
        /// report option table.
        /// </summary>
        private DateTime myReportStartDate	= DateTime.MinValue;
		private DateTime myReportEndDate	= DateTime.MinValue;
        private BasicReportOption myReportOption = null;
		/// <summary>
		/// The "MasterDebtor" table of the last inquiry; null until Inquire or InquireReportBuilder
		/// has run.
		/// </summary>
		private DataTable myResultDataTable	= null;
		/// <summary>
		/// Full result of the last inquiry; GetReportDataSource copies its tables and throws if it
		/// is still null.
		/// </summary>
		private DataSet myResultDataSet = null;

		public DebtorCollectionByAgentCriteria Criteria
		{
			get { return myCriteria; }
            set { myCriteria = value; }
		}
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

		public DataTable ResultDataTable { get { return  myResultDataTable; } }
        public DataSet ResultDataSet { get { return  myResultDataSet; } }

        /// <summary>
        /// Restores state in two independent steps, criteria then report options, and each step
        /// falls back to a fresh default object if loading fails.
        /// </summary>
        internal DebtorCollectionByAgentHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Any load error, such as a missing or unreadable settings file, is swallowed, so the
            // null check below decides the outcome.
            try
            {
                // The "as" cast also yields null when the stored object has another type, which
                // the check below treats as "nothing saved".
                myCriteria = PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorCollectionByAgentCriteria.setting") as DebtorCollectionByAgentCriteria;
            }
            catch (Exception)
            { }
            if (myCriteria == null)
            {
                myCriteria = new DebtorCollectionByAgentCriteria(myDBSetting);
            }
            else
            {
                // A restored criteria object is pointed at the current connection setting, so it
                // works against this database and not any other.
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Loaded per user with no DBSetting, unlike the criteria, which are loaded per
                // database.
                myReportOption = PersistenceUtil.LoadUserSetting("DebtorCollectionByAgentReportOption.setting") as BasicReportOption;
            }
            catch (Exception)
            { }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        public static DebtorCollectionByAgentHelper Create(DBSetting dbSetting)
        {
            return new DebtorCollectionByAgentHelper( dbSetting);
        }

        /// <summary>
        /// Writes to the same file name the constructor reads, so both names must change together.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorCollectionByAgentCriteria.setting");
        }

        public void SaveReportOption()
        {
            // Pairs with the LoadUserSetting call in the constructor; the file names must match
            // for the options to be restored.
            PersistenceUtil.SaveUserSetting(myReportOption, "DebtorCollectionByAgentReportOption.setting");
        }

		/// <summary>
		/// Runs the query with the caller's date range and every filter and flag from the current
		/// criteria. It replaces both result fields and stores the dates for the report option
		/// table.
		/// </summary>
		public void Inquire(DateTime fromDate, DateTime toDate)
		{
			this.myReportStartDate	= fromDate;
			this.myReportEndDate	= toDate;
            DebtorCollectionByAgent ob = DebtorCollectionByAgent.Create(myDBSetting);
			CancelledDocumentOption cancelledDocumentOption =  Criteria.CancelledType;
            // Arguments are positional: cancelled option, normal and RCHQ payment flags, group
            // company, sub company, local currency, one further flag passed as false, then the
            // debtor, agent, area, currency and debtor type filters.
            ob.Inquire(fromDate, toDate, cancelledDocumentOption, Criteria.IsNormalPayment, Criteria.IsRCHQPayment , Criteria.ShowGroupCompany, Criteria.ShowSubCompany, Criteria.ShowInLocalCurrency, false, Criteria.DebtorFilter, Criteria.SalesAgentFilter, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.DebtorTypeFilter);
			myResultDataSet = ob.ResultDataSet;
            // Taken from the fresh result set, so ResultDataTable always refers to a table inside
            // ResultDataSet.
            myResultDataTable = ob.ResultDataSet.Tables["MasterDebtor"];
        }

		/// <summary>
		/// Runs a query that ignores the saved criteria: the date range is 1 January of the current
		/// year up to now, and every filter is set to All. For example, a call on 15 March covers 1
		/// January to 15 March of that year.
		/// </summary>
		public void InquireReportBuilder()
		{
			myReportStartDate	= new DateTime(DateTime.Now.Year,1,1); ;
			myReportEndDate	    = DateTime.Now;

			Filter debtorFilter = new Filter("Debtor", "AccNo",  Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
			Filter salesAgentFilter = new Filter("IVDN", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
			Filter areaFilter = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
			Filter currencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter debtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);
            // FilterType.All makes each filter select every record, whatever the user last chose.
            debtorFilter.Type = FilterType.All;
            salesAgentFilter.Type = FilterType.All;
            areaFilter.Type = FilterType.All;
            currencyFilter.Type = FilterType.All;
            debtorTypeFilter.Type = FilterType.All;

            DebtorCollectionByAgent ob = DebtorCollectionByAgent.Create(myDBSetting);
            // Turns on both payment kinds and all cancelled states, turns off group company, sub
            // company and local currency, and passes true for the flag that Inquire passes as
            // false.
            ob.Inquire(myReportStartDate, myReportEndDate, CancelledDocumentOption.All, true, true, false, false, false, true, debtorFilter, salesAgentFilter, areaFilter, currencyFilter, debtorTypeFilter);
            myResultDataSet = ob.ResultDataSet;
            myResultDataTable = myResultDataSet.Tables["MasterDebtor"];

		}

		/// <summary>
		/// Public entry for the report designer; it builds the same data set that printing and
		/// preview use.
		/// </summary>
		public object GetReportDesignerDataSource()
		{ 
			return GetReportDataSource();
		}

		/// <summary>
		/// Each call builds a new data set, so changes made by grouping and renaming never touch
		/// the stored inquiry result. The Master and Detail tables are always present. SubDetail is
		/// added only when normal payments are included.
		/// </summary>
		private object GetReportDataSource()
		{
            DocumentReportDataSet myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail", "SubDetail");
            // Copy is needed because a DataTable can belong to only one DataSet, and the originals
            // are still owned by myResultDataSet.
            myDataSet.Tables.Add(myResultDataSet.Tables["MasterDebtor"].Copy());
            myDataSet.Tables.Add(myResultDataSet.Tables["NormalPayment"].Copy());
            // The renames must happen before any relation or grouping code, which looks the tables
            // up by the new names Master, Detail and SubDetail.
            myDataSet.Tables["NormalPayment"].TableName = "Detail";
            myDataSet.Tables["MasterDebtor"].TableName = "Master";

            // Links each debtor/agent master row to its payment rows through the (AccNo, Agent) to
            // (GroupDebtorCode, Agent) pair. By default this relation also creates constraints, so
            // Add throws if master rows repeat a pair or a payment row has no matching master.
            DataRelation relation = new DataRelation("MasterDetailRelation",
                new DataColumn[]{myDataSet.Tables["Master"].Columns["AccNo"],myDataSet.Tables["Master"].Columns["Agent"]},
                new DataColumn[]{myDataSet.Tables["Detail"].Columns["GroupDebtorCode"],myDataSet.Tables["Detail"].Columns["Agent"]});
            myDataSet.Relations.Add(relation);

            // The two cases together reduce to IsNormalPayment being true, whatever IsRCHQPayment
            // is set to.
            if ((myCriteria.IsRCHQPayment == false && myCriteria.IsNormalPayment == true) || (myCriteria.IsRCHQPayment == true && myCriteria.IsNormalPayment == true))
            {
                myDataSet.Tables.Add(myResultDataSet.Tables["NormalInvoice"].Copy());
                myDataSet.Tables["NormalInvoice"].TableName = "SubDetail";

                // Hangs invoice rows under each payment by matching the payment's DocKey and Agent
                // to the invoice's KnockOffDocKey and SalesAgent.
                DataRelation relation2 = new DataRelation("DetailSubdetailRelation",
                    new DataColumn[] { myDataSet.Tables["Detail"].Columns["DocKey"], myDataSet.Tables["Detail"].Columns["Agent"] },
                    new DataColumn[] { myDataSet.Tables["SubDetail"].Columns["KnockOffDocKey"], myDataSet.Tables["SubDetail"].Columns["SalesAgent"] });
                myDataSet.Relations.Add(relation2);
            }

            // Grouping runs after all tables and relations exist, because it adds columns to
            // Master and Detail and fills them row by row.
            myDataSet.Tables.Add(GenerateReportOptions());
            GenerateGrouping(myDataSet);

            AddDataDictionary(myDataSet);

            // Called last, once all query, option and grouping tables are in place.
            myDataSet.AddDefaultTables();
            return myDataSet;
		}

        /// <summary>
        /// Gives localized captions to result columns whose names alone would not read well in the
        /// report designer field list.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet myDataSet)
        {
            myDataSet.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));

            myDataSet.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));

            myDataSet.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));

            myDataSet.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.DebtorAccountNo));

            myDataSet.AddDataDictionary("Prepayment", Localizer.GetString(ARAPStringId.PrePayment));

            myDataSet.AddDataDictionary("LocalPrepayment", Localizer.GetString(ARAPStringId.LocalPrePayment));

            myDataSet.AddDataDictionary("LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount));

            myDataSet.AddDataDictionary("LocalOutstanding", Localizer.GetString(ARAPStringId.LocalOutstanding));

            // DetailSortID is the column that GenerateGrouping adds to Detail, so its caption is
            // registered here as well.
            myDataSet.AddDataDictionary("DetailSortID", Localizer.GetString(ARAPStringId.DetailSortID));

        }

        /// <summary>
        /// Builds a one-row table named "Report Option" that holds the date range and a localized,
        /// readable value for each criteria setting, so report layouts can print them. Boolean
        /// settings become the localized Yes or No text.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable reportOptions = new DataTable("Report Option");
            reportOptions.Columns.Add("FromDate", typeof(DateTime));
            reportOptions.Columns.Add("ToDate", typeof(DateTime));
            reportOptions.Columns.Add("Criteria", typeof(string));
            reportOptions.Columns.Add("ShowGroupCompany", typeof(string));
            reportOptions.Columns.Add("ShowSubCompany", typeof(string));
            reportOptions.Columns.Add("ShowInLocalCurrency", typeof(string));
            reportOptions.Columns.Add("CancelledType", typeof(string));
            reportOptions.Columns.Add("NormalPayment", typeof(string));
            reportOptions.Columns.Add("ReturnChequePayment", typeof(string));
            reportOptions.Columns.Add("GroupBy", typeof(string));
            reportOptions.Columns.Add("SortBy", typeof(string));
            reportOptions.Columns.Add("DetailSorting", typeof(string));
            reportOptions.Columns.Add("ShowCriteria", typeof(string));
            if (myCriteria != null)
            {
                // Each criteria text line is followed by a newline, so two entries give two lines
                // ending in a trailing newline.
                string strCriteria = "";
                foreach (string s in myCriteria.ReadableTextArray)
                {
                    strCriteria = strCriteria + s + Environment.NewLine;
                }
                DataRow reportOption = reportOptions.NewRow();
                reportOption.BeginEdit();
                reportOption["FromDate"] = this.myReportStartDate;
                reportOption["ToDate"] = this.myReportEndDate;
				reportOption["Criteria"] = strCriteria;
                reportOption["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                reportOption["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                reportOption["ShowInLocalCurrency"] = myCriteria.ShowInLocalCurrency ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                reportOption["NormalPayment"] = myCriteria.IsNormalPayment ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                reportOption["ReturnChequePayment"] = myCriteria.IsRCHQPayment ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);


                // Any GroupBy value other than the four listed falls back to the debtor code
                // caption.
                if (myCriteria.GroupBy == DebtorGroupByOption.NoDebtorGroupBy)
                {
                    reportOption["GroupBy"] = Localizer.GetString(DebtorGroupByOption.NoDebtorGroupBy);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                {
                    reportOption["GroupBy"] = Localizer.GetString(DebtorGroupByOption.SalesAgent);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                {
                    reportOption["GroupBy"] = Localizer.GetString(DebtorGroupByOption.Area);
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.DebtorType)
                {
                    reportOption["GroupBy"] = Localizer.GetString(DebtorGroupByOption.DebtorType);
                }                
                else
                {
                    reportOption["GroupBy"] = Localizer.GetString(ARAPStringId.DebtorCode);
                }
 
                // Every cancelled option other than All and Cancelled is shown as the
                // uncancelled-only caption.
                if (myCriteria.CancelledType == CancelledDocumentOption.All)
                {
                    reportOption["CancelledType"] = Localizer.GetString(ARAPStringId.ShowAllDocument);
                }
                else if (myCriteria.CancelledType == CancelledDocumentOption.Cancelled)
                {
                    reportOption["CancelledType"] = Localizer.GetString(ARAPStringId.ShowCancelledOnly);
                }
                else
                {
                    reportOption["CancelledType"] = Localizer.GetString(ARAPStringId.ShowUncancelledOnly);
                }

                // Every sort option not matched above is shown as DebtorType.
                if (myCriteria.SortBy == DebtorSortByOption.DebtorCode)
                {
                    reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorCode);
                }
                else if (myCriteria.SortBy == DebtorSortByOption.DebtorName)
                {
                    reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorName);
                }
                else if (myCriteria.SortBy == DebtorSortByOption.SalesAgent)
                {
                    reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.SalesAgent);
                }
                else if (myCriteria.SortBy == DebtorSortByOption.Area)
                {
                    reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.Area);
                }
                else
                {
                    reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorType);
                }


                // Only DocNo is tested; every other detail sorting value is shown as DocDate.
                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    reportOption["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                }
                else
                {
                    reportOption["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocDate);
                }
                reportOption["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                reportOption.EndEdit();
                reportOptions.Rows.Add(reportOption);

            }
            else
            {
                // Without criteria, the row shows "Default Criteria", No for every flag, all
                // documents, no grouping, and sorting by debtor code then document number.
                DataRow reportOption = reportOptions.NewRow();
                reportOption.BeginEdit();
                reportOption["FromDate"] = this.myReportStartDate;
                reportOption["ToDate"] = this.myReportEndDate;
                reportOption["Criteria"] = "Default Criteria";
                reportOption["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                reportOption["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                reportOption["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);

                reportOption["NormalPayment"] = Localizer.GetString(ARAPStringId.No);
                reportOption["ReturnChequePayment"] = Localizer.GetString(ARAPStringId.No);
                reportOption["CancelledType"] = Localizer.GetString(ARAPStringId.ShowAllDocument);
                reportOption["GroupBy"] = Localizer.GetString(DebtorGroupByOption.NoDebtorGroupBy);
                reportOption["SortBy"] = Localizer.GetString(DebtorSortByOption.DebtorCode);
                reportOption["DetailSorting"] = Localizer.GetString(ListingSortByOption.DocNo);
                reportOption["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                reportOption.EndEdit();
                reportOptions.Rows.Add(reportOption);
            } 
            
            return reportOptions;
        }

        /// <summary>
        /// Adds the computed columns that report layouts group and sort on, then fills them. Master
        /// gets GroupID, GroupIDName, GroupIDDescription and SortID, and Detail gets DetailSortID.
        /// The descriptions are looked up in a master table chosen by GroupBy.
        /// </summary>
        private void GenerateGrouping(DocumentReportDataSet dsReport)
        {
            // Grouping
            dsReport.Tables["Master"].Columns.Add("GroupID", System.Type.GetType("System.String"));
            // GroupIDName holds the localized group caption, with a trailing colon when a real
            // grouping applies.
            dsReport.Tables["Master"].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables["Master"].Columns.Add("SortID", System.Type.GetType("System.String"));
            if (myCriteria == null)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
            }
            else if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
            {
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.String"));
            }
            else
            {
                // Typed as DateTime when sorting by date, so the layout orders detail rows by date
                // rather than by the text of the date.
                dsReport.Tables["Detail"].Columns.Add("DetailSortID", System.Type.GetType("System.DateTime"));
            }
            
            // Stays an empty table when there is no grouping; it is read only in the branches that
            // replaced it with a lookup table.
            DataTable groupTable = new DataTable();

            if ( myCriteria != null)
            {
                if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                {
                    string[] primaryKey = new string[] { "SalesAgent" };
                    // The key column is passed with the lookup so that Rows.Find below can match
                    // on the group code.
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "SalesAgent", "SalesAgent, Description ", primaryKey).Tables["SalesAgent"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                {
                    string[] primaryKey = new string[] { "AreaCode" };
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "Area", "AreaCode, Description ", primaryKey).Tables["Area"];
                }
                else if (myCriteria.GroupBy == DebtorGroupByOption.DebtorType)
                {
                    string[] primaryKey = new string[] { "DebtorType" };
                    groupTable = CYDETOR.TelroNex.ARAP.Report.Helper.GetAllGroupIDDescription(myDBSetting, "DebtorType", "DebtorType, Description ", primaryKey).Tables["DebtorType"];
                }
            }


            // Fills the group and sort columns for each debtor row from the criteria, and falls
            // back to no grouping and debtor code order when there are no criteria.
            foreach (DataRow dr in dsReport.Tables["Master"].Rows)
            {
                dr.BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == DebtorGroupByOption.NoDebtorGroupBy)
                    {
                        dr["GroupID"] = String.Empty;
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.NoDebtorGroupBy);
                        dr["GroupIDDescription"] = String.Empty;
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption.SalesAgent)
                    {
                        // Groups on the master row's Agent value, the same column used in the
                        // Master/Detail relation.
                        dr["GroupID"] = dr["Agent"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.SalesAgent) + ":";
                        DataRow row = groupTable.Rows.Find(dr["Agent"]);
                        // When the code has no entry in the lookup table, GroupIDDescription stays
                        // DBNull.
                        if (row != null)
                        {
                            dr["GroupIDDescription"] = row["Description"];
                        }
                    }
                    else if (myCriteria.GroupBy == DebtorGroupByOption.Area)
                    {
                        dr["GroupID"] = dr["AreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.Area) + ":";
                        DataRow row = groupTable.Rows.Find(dr["AreaCode"]);
                        if (row != null)
                        {
                            dr["GroupIDDescription"] = row["Description"];
                        }
                    }
                    else
                    {
                        dr["GroupID"] = dr["DebtorType"];
                        dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.DebtorType) + ":";
                        DataRow row = groupTable.Rows.Find(dr["DebtorType"]);
                        if (row != null)
                        {
                            dr["GroupIDDescription"] = row["Description"];
                        }
                    }

                    // SortID is a string column, so every key, whatever its source column, is
                    // compared as text.
                    if (myCriteria.SortBy == DebtorSortByOption.DebtorCode)
                    {
                        dr["SortID"] = dr["AccNo"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.DebtorName)
                    {
                        dr["SortID"] = dr["CompanyName"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.SalesAgent)
                    {
                        dr["SortID"] = dr["Agent"];
                    }
                    else if (myCriteria.SortBy == DebtorSortByOption.Area)
                    {
                        dr["SortID"] = dr["AreaCode"];
                    }
                    else
                    {
                        dr["SortID"] = dr["DebtorType"];
                    }
                }
                else
                {
                    dr["GroupID"] = String.Empty;
                    dr["GroupIDName"] = Localizer.GetString(DebtorGroupByOption.NoDebtorGroupBy);
                    dr["GroupIDDescription"] = String.Empty;
                    dr["SortID"] = dr["AccNo"];
                }
                dr.EndEdit();
            }

            // Copies DocNo or DocDate into DetailSortID to match the type chosen above; without
            // criteria the column is left DBNull.
            for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
            {
                dsReport.Tables["Detail"].Rows[i].BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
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
        /// Rebuilds the report data set and prints it with the stored report options. The
        /// ReportInfo carries the localized title, the print and export identifiers and the
        /// criteria text.
        /// </summary>
        public void PrintReport(PrintEventArgs e)
        {
            // Reads myCriteria.ReadableText directly, so it needs criteria to be set.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorCollectionByAgentReport), "AR_REPORT_COLLECTION_BY_AGENT_PRINT", "AR_REPORT_COLLECTION_BY_AGENT_EXPORT", myCriteria.ReadableText);
            ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, reportInfo);
        }

        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId.DebtorCollectionByAgentReport), "AR_REPORT_COLLECTION_BY_AGENT_PRINT", "AR_REPORT_COLLECTION_BY_AGENT_EXPORT", myCriteria.ReadableText);
            // Same as printing except it previews; the extra false argument goes to
            // ReportTool.PreviewReport.
            ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, reportInfo);
        }

		/// <summary>
		/// Opens the layout designer for this report type on a freshly built data set, so an
		/// inquiry must have run first.
		/// </summary>
		public void DesignReport()
		{
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
	}
}
