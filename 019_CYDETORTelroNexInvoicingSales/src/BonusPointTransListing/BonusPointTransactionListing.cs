/*
 * Produces a bonus point transaction listing for members. It queries the point transactions in a
 * date range and each member's brought-forward points, filtered by member, member type, area,
 * debtor and sales agent. It then merges both results into one "Master" table with a running
 * balance per member. The form helper keeps the user's saved criteria and report options, runs the
 * inquiry through the SQL Server implementation, and turns the result into a report data source
 * with grouping columns and an options table. Inquire must run both queries before the merge step,
 * and the helper must inquire before it builds any report data source.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointTransListing
{
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.CommonAccounting;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing.Printing;
    using System.Text;

    /// <summary>
    /// Holds the inquiry state that Inquire's steps share. The overridden query methods read the
    /// stored dates and filters and fill the data set, and CreateMasterTable then merges what they
    /// produced.
    /// </summary>
    public class BonusPointTransactionListing
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected System.DateTime myFromDate;
        protected System.DateTime myToDate;
        /// <summary>
        /// Replaced by a new set on every Inquire. It ends up holding the Master table of
        /// transactions and the BalanceBF table of brought-forward totals keyed by MemberNo.
        /// </summary>
        protected System.Data.DataSet myDSBonusPointTransactionListing;
        protected CYDETOR.TelroNex.SearchFilter.Filter myMemberFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myMemberTypeFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaCodeFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter;
        /// <summary>
        /// When false, CreateMasterTable removes every row of each member whose closing balance is
        /// zero, not just the zero rows.
        /// </summary>
        protected bool myShowZeroBalance;
        /// <summary>
        /// Supplies RoundMemberPoint, which the merge uses to round each point amount before it is
        /// shown or added.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        /// <summary>
        /// Serves both as the name of the brought-forward table and as the name of its summed
        /// points column, so values are read as row[BALANCEBFTABLENAME].
        /// </summary>
        public const string BALANCEBFTABLENAME = "BalanceBF";
        public const string BALANCEBFWITHOPENINGTABLENAME = "BalanceBFWithOpening";
        public const string MASTERTABLENAME = "Master";

        /// <summary>
        /// Turns the transaction rows into a per-member statement. It computes a running Balance
        /// and a per-row TotalPoint, puts one "Points Balance B/F" row per member ahead of all
        /// transactions, and optionally drops members that close at zero.
        /// </summary>
        private void CreateMasterTable()
        {
            if (myDSBonusPointTransactionListing.Tables.Contains(BonusPointTransactionListing.MASTERTABLENAME))
            {
                // The query does not return Balance or TotalPoint, so both columns are added here
                // with zero as the default for rows created later, such as the opening rows.
                myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Columns.Add("Balance", typeof(decimal));
                myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Columns["Balance"].DefaultValue = 0;
                myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Columns.Add("TotalPoint", typeof(decimal));
                myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Columns["TotalPoint"].DefaultValue = 0;
            }
            // Maps MemberNo to that member's running balance. After the first loop it holds the
            // closing balance of every member that has at least one transaction with a
            // brought-forward row. Keys are the boxed MemberNo values, which are compared by
            // Equals, so equal strings share one entry.
            Hashtable hashtable = new Hashtable();
            foreach (DataRow dr in myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Rows)
            {
                // Find depends on the primary key that QueryBalanceBF sets on MemberNo. A
                // transaction whose member has no brought-forward row is skipped and gets no
                // balance from this loop.
                DataRow row = myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.BALANCEBFTABLENAME].Rows.Find(dr["MemberNo"]);
                if (row != null)
                {
                    if (!hashtable.ContainsKey(dr["MemberNo"]))
                    {
                        // On the member's first transaction the balance is seeded with the
                        // brought-forward total as the query returned it; later rows build on the
                        // stored running value.
                        hashtable.Add(dr["MemberNo"], row[BonusPointTransactionListing.BALANCEBFTABLENAME]);
                    }
                    // The running balance is correct only because the transaction query orders
                    // rows by MemberNo and then DocDate. Example: a brought-forward total of 100
                    // followed by rows of 20 and -5 gives balances of 120 and 115, and the
                    // hashtable ends at 115.
                    decimal result = CYDETOR.Data.Convert.ToDecimal(hashtable[dr["MemberNo"]]) + ((CYDETOR.TelroNex.Settings.BaseDecimalSetting)this.myDecimalSetting).RoundMemberPoint(dr["Points"]);
                    dr["Balance"] = result;
                    hashtable[dr["MemberNo"]] = result;
                    // TotalPoint carries only this row's rounded movement, so summing it per
                    // member together with the opening row's TotalPoint gives the closing points.
                    dr["TotalPoint"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting)this.myDecimalSetting).RoundMemberPoint(dr["Points"]);
                }
            }
            // Adds an opening row for each brought-forward row, including members with no
            // transactions in the range. Address and name are copied, while date and document
            // fields stay empty.
            foreach (DataRow balanceBFRow in myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.BALANCEBFTABLENAME].Rows)
            {
                DataRow balanceBFMasterRow = myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].NewRow();
                balanceBFMasterRow.BeginEdit();
                balanceBFMasterRow["MemberNo"] = balanceBFRow["MemberNo"];
                balanceBFMasterRow["Name"] = balanceBFRow["Name"];
                balanceBFMasterRow["MemberAddress1"] = balanceBFRow["MemberAddress1"];
                balanceBFMasterRow["MemberAddress2"] = balanceBFRow["MemberAddress2"];
                balanceBFMasterRow["MemberAddress3"] = balanceBFRow["MemberAddress3"];
                balanceBFMasterRow["MemberAddress4"] = balanceBFRow["MemberAddress4"];
                balanceBFMasterRow["Description"] = "Points Balance B/F";
                // Both Balance and TotalPoint of the opening row carry the rounded brought-forward
                // points.
                balanceBFMasterRow["Balance"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting)this.myDecimalSetting).RoundMemberPoint(balanceBFRow[BALANCEBFTABLENAME]);
                balanceBFMasterRow["TotalPoint"] = ((CYDETOR.TelroNex.Settings.BaseDecimalSetting)this.myDecimalSetting).RoundMemberPoint(balanceBFRow[BALANCEBFTABLENAME]);
                balanceBFMasterRow.EndEdit();
                // Each opening row goes to position 0, so all of them come before the
                // transactions, and they end up in the reverse of their order in the BalanceBF
                // table.
                myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Rows.InsertAt(balanceBFMasterRow, 0);
            }
            if (!myShowZeroBalance)
            {
                System.Collections.Generic.List<object> zeroBalanceMembers = new System.Collections.Generic.List<object>();
                // Zero is judged per member, not per row. A member found in the hashtable is
                // judged by its closing running balance; a member with only an opening row is
                // judged by that row's Balance. Example: a brought-forward total of 10 followed by
                // a redemption of -10 closes at 0, so both of that member's rows are removed.
                foreach (DataRow masterRow in myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Copy().Rows)
                {
                    if (hashtable.ContainsKey(masterRow["MemberNo"]))
                    {
                        if ((CYDETOR.Data.Convert.ToDecimal(hashtable[masterRow["MemberNo"]]) == 0M) && !zeroBalanceMembers.Contains(masterRow["MemberNo"]))
                        {
                            zeroBalanceMembers.Add(masterRow["MemberNo"]);
                        }
                    }
                    else if ((CYDETOR.Data.Convert.ToDecimal(masterRow["Balance"]) == 0M) && !zeroBalanceMembers.Contains(masterRow["MemberNo"]))
                    {
                        zeroBalanceMembers.Add(masterRow["MemberNo"]);
                    }
                }
                if (zeroBalanceMembers.Count > 0)
                {
                    // Select returns an array snapshot of the current rows, so deleting inside the
                    // loop does not disturb the enumeration.
                    foreach (DataRow masterRow in myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.MASTERTABLENAME].Select("", "", DataViewRowState.CurrentRows))
                    {
                        if (zeroBalanceMembers.Contains(masterRow["MemberNo"]))
                        {
                            masterRow.Delete();
                        }
                    }
                }
            }
            // Deleted rows are removed for good and every remaining row is marked unchanged, so
            // consumers of the set see only the surviving rows.
            myDSBonusPointTransactionListing.AcceptChanges();
        }

        /// <summary>
        /// Only SQL Server is supported. Any other server type raises ArgumentException before an
        /// object is built. The returned SQL subclass gets the database setting and the decimal
        /// setting that the merge step needs for rounding.
        /// </summary>
        public static BonusPointTransactionListing Create(CYDETOR.Data.DBSetting dbSetting)
        {
            BonusPointTransactionListing listing;
            if (dbSetting.ServerType != DBServerType.SQLSERVER)
            {
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            listing = new BonusPointTransactionListingSQL();
            listing.myDBSetting = dbSetting;
            listing.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            return listing;
        }

        /// <summary>
        /// Uses a new DataSet each call, so repeated inquiries never append to earlier results. The
        /// arguments are stored in fields for the overridden queries to read. The transaction table
        /// is filled first, then the brought-forward table, and only then does the merge run,
        /// because CreateMasterTable reads both tables.
        /// </summary>
        public void Inquire(DateTime fromDate, DateTime toDate, CYDETOR.TelroNex.SearchFilter.Filter memberFilter, CYDETOR.TelroNex.SearchFilter.Filter memberTypeFilter, CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter, CYDETOR.TelroNex.SearchFilter.Filter areaCodeFilter, CYDETOR.TelroNex.SearchFilter.Filter debtorFilter, bool showZeroBalance)
        {
            myDSBonusPointTransactionListing = new DataSet("BonusPointTransactionListing");
            myFromDate = fromDate;
            myToDate = toDate;
            myMemberFilter = memberFilter;
            myMemberTypeFilter = memberTypeFilter;
            mySalesAgentFilter = salesAgentFilter;
            myAreaCodeFilter = areaCodeFilter;
            myDebtorFilter = debtorFilter;
            myShowZeroBalance = showZeroBalance;
            QueryBonusPointTransactionListing();
            QueryBalanceBF();
            CreateMasterTable();
        }

        /// <summary>
        /// Overridden to fill the BalanceBF table with a MemberNo primary key; the base body adds
        /// nothing to the set.
        /// </summary>
        protected virtual void QueryBalanceBF()
        {
        }

        /// <summary>
        /// Overridden to fill the Master table in MemberNo and DocDate order; the base body adds
        /// nothing to the set.
        /// </summary>
        protected virtual void QueryBonusPointTransactionListing()
        {
        }

        /// <summary>
        /// Null until Inquire has run; afterwards it is the set holding the merged Master table and
        /// the BalanceBF table.
        /// </summary>
        public DataSet DsBonusPointTransactionListing
        {
            get
            {
                return myDSBonusPointTransactionListing;
            }
        }
    }

    /// <summary>
    /// The helper saves and restores these criteria by serialization. The database setting is
    /// excluded, so it has to be attached again after loading.
    /// </summary>
    [Serializable]
    public class BonusPointTransactionListingFormCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        protected System.DateTime myFromDate;
        protected System.DateTime myToDate;
        protected ListingGroupByOption myGroupBy;
        protected ListingSortByOption mySortBy;
        protected bool myShowZeroBalance;
        [NonSerialized]
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The "B" and "C" prefixes match the aliases in the generated SQL: B is the Member table
        /// or the derived brought-forward set, and C is the joined source documents that carry
        /// SalesAgent.
        /// </summary>
        protected CYDETOR.TelroNex.SearchFilter.Filter myMemberFilter = new CYDETOR.TelroNex.SearchFilter.Filter("B", "MemberNo");
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter = new CYDETOR.TelroNex.SearchFilter.Filter("C", "SalesAgent");
        protected CYDETOR.TelroNex.SearchFilter.Filter myMemberTypeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("B", "MemberType");
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter = new CYDETOR.TelroNex.SearchFilter.Filter("B", "DebtorCode");
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaCodeFilter = new CYDETOR.TelroNex.SearchFilter.Filter("B", "AreaCode", CYDETOR.Localization.Localizer.GetString(BonusPointTransListingString.AreaCode, new object[0]), FilterControlType.Area);

        /// <summary>
        /// Sets myVersion to 4, the same value that InitCurrentVersion sets as the current version.
        /// </summary>
        public BonusPointTransactionListingFormCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.myVersion = 4;
        }

        public override void InitCurrentVersion()
        {
            this.myCurrentVersion = 4;
        }

        /// <summary>
        /// Builds the human-readable criteria lines: the from and to date with their time, then
        /// each of the member, member type, sales agent and area filters whose readable text is not
        /// empty. When the list is empty it adds the localized "no filter" line.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            GeneralSetting setting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(this.myDBSetting);
            System.Collections.ArrayList filterOptionsText = base.GetFilterOptionsText();
            // The date is formatted through the general setting and the time is appended
            // separately. Values set through the FromDate and ToDate properties have their time
            // stripped, so the time shows as 00:00:00.
            filterOptionsText.Add(CYDETOR.Localization.Localizer.GetString(BonusPointTransListingString.FromDate, new object[] { setting.FormatDate(this.myFromDate) + " " + this.myFromDate.ToString("HH:mm:ss") }));
            filterOptionsText.Add(CYDETOR.Localization.Localizer.GetString(BonusPointTransListingString.ToDate, new object[] { setting.FormatDate(this.myToDate) + " " + this.myToDate.ToString("HH:mm:ss") }));
            string item = this.myMemberFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myMemberTypeFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.mySalesAgentFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            item = this.myAreaCodeFilter.BuildReadableText(false);
            if (item.Length > 0)
            {
                filterOptionsText.Add(item);
            }
            if (filterOptionsText.Count == 0)
            {
                filterOptionsText.Add(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.SearchFilter.ReportCriteriaStringId.NoFilter, new object[0]));
            }
            return filterOptionsText;
        }

        /// <summary>
        /// Appends localized sort-by and group-by lines to the base report options.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList reportOptionsText = base.GetReportOptionsText();
            reportOptionsText.Add(base.GetSortByText(CYDETOR.Localization.Localizer.GetString(this.mySortBy, new object[0])));
            reportOptionsText.Add(base.GetGroupByText(CYDETOR.Localization.Localizer.GetString(this.myGroupBy, new object[0])));
            return reportOptionsText;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
            set
            {
                this.myDBSetting = value;
            }
        }

        /// <summary>
        /// The setter keeps only the date part. The transaction query still includes the whole of
        /// the to-date, because it compares document dates by their date part only.
        /// </summary>
        public System.DateTime FromDate
        {
            get
            {
                return this.myFromDate;
            }
            set
            {
                this.myFromDate = value.Date;
            }
        }

        public ListingGroupByOption GroupBy
        {
            get
            {
                return this.myGroupBy;
            }
            set
            {
                this.myGroupBy = value;
            }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter MemberFilter
        {
            get
            {
                return this.myMemberFilter;
            }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter MemberTypeFilter
        {
            get
            {
                return this.myMemberTypeFilter;
            }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter SalesAgentFilter
        {
            get
            {
                return this.mySalesAgentFilter;
            }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter DebtorFilter
        {
            get
            {
                return this.myDebtorFilter;
            }
        }

        public CYDETOR.TelroNex.SearchFilter.Filter AreaCodeFilter
        {
            get
            {
                return this.myAreaCodeFilter;
            }
        }

        /// <summary>
        /// Backed by the base class's myShowCriteria field.
        /// </summary>
        public bool ShowCriteria
        {
            get
            {
                return this.myShowCriteria;
            }
            set
            {
                this.myShowCriteria = value;
            }
        }

        public bool ShowZeroBalance
        {
            get
            {
                return this.myShowZeroBalance;
            }
            set
            {
                this.myShowZeroBalance = value;
            }
        }

        public ListingSortByOption SortBy
        {
            get
            {
                return this.mySortBy;
            }
            set
            {
                this.mySortBy = value;
            }
        }

        public System.DateTime ToDate
        {
            get
            {
                return this.myToDate;
            }
            set
            {
                // Keeps only the date part, for the same reason as FromDate.
                this.myToDate = value.Date;
            }
        }
    }

    /// <summary>
    /// Connects the listing form to the inquiry and the report tool. It loads and saves the
    /// criteria and report options, runs inquiries, and builds report data sources from the latest
    /// result.
    /// </summary>
    public class BonusPointTransactionListingFormHelper
    {
        /// <summary>
        /// Name of the report type; DesignReport passes the same text as a literal.
        /// </summary>
        public const string ReportType = "Bonus Point Transaction Listing";
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected BonusPointTransactionListingFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Result of the latest inquiry; it stays null until Inquire or InquireReportBuilder runs.
        /// </summary>
        private DataSet mydsBonusPointTransactionListing;
        private DateTime myFromDate;
        private DateTime myToDate;

        /// <summary>
        /// Any failure while loading the saved criteria is swallowed and a fresh criteria object is
        /// used instead. Loaded criteria get the database setting attached again because that field
        /// is not serialized. The report option is loaded from a per-user setting with the same
        /// fallback.
        /// </summary>
        internal BonusPointTransactionListingFormHelper(CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            try
            {
                this.myCriteria = (BonusPointTransactionListingFormCriteria)CYDETOR.TelroNex.PersistenceUtil.LoadCriteriaData(this.myDBSetting, "BonusPointTransactionListingFormCriteria.setting");
            }
            catch (Exception)
            {
            }
            if (this.myCriteria == null)
            {
                this.myCriteria = new BonusPointTransactionListingFormCriteria(this.myDBSetting);
            }
            else
            {
                this.myCriteria.DBSetting = this.myDBSetting;
            }
            try
            {
                this.myReportOption = (BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("BonusPointTransactionListingReportOption.setting");
            }
            catch (Exception)
            {
            }
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Builds a helper only for SQL Server; for other server types it defers to the database
        /// setting's not-supported exception.
        /// </summary>
        public static BonusPointTransactionListingFormHelper Create(CYDETOR.Data.DBSetting dbSetting)
        {
            BonusPointTransactionListingFormHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQLSERVER)
            {
                helper = new BonusPointTransactionListingFormHelper(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return helper;
        }

        /// <summary>
        /// Needs an inquiry to have run first, because the data source is built from the latest
        /// inquiry result.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport("Bonus Point Transaction Listing", this.GetReportDataSource(), this.myDBSetting);
        }

        /// <summary>
        /// Adds grouping and sorting columns to the first table of the set and fills them row by
        /// row. Only the MemberNo sort and group options fill them; any other option leaves them
        /// empty. The display columns hold localized labels followed by ": ".
        /// </summary>
        public void GenerateGrouping(System.Data.DataSet dsReport)
        {
            dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDNameDisplay", typeof(string));
            dsReport.Tables[0].Columns.Add("SortID", typeof(string));
            foreach (DataRow row in dsReport.Tables[0].Rows)
            {
                if (this.myCriteria.SortBy == ListingSortByOption.MemberNo)
                {
                    row["SortID"] = row["MemberNo"].ToString();
                }
                if (this.myCriteria.GroupBy == ListingGroupByOption.MemberNo)
                {
                    row["GroupID"] = row["MemberNo"];
                    row["GroupIDDisplay"] = CYDETOR.Localization.Localizer.GetString(ListingGroupByOption.MemberNo, new object[0]) + ": ";
                    row["GroupIDName"] = row["Name"];
                    row["GroupIDNameDisplay"] = CYDETOR.Localization.Localizer.GetString(BonusPointTransListingString.Name, new object[0]) + ": ";
                }
            }
        }

        /// <summary>
        /// The dates passed here drive the query. The criteria's FromDate and ToDate only feed the
        /// filter text and the report options table.
        /// </summary>
        public void Inquire(System.DateTime fromDate, System.DateTime toDate)
        {
            this.myFromDate = fromDate;
            this.myToDate = toDate;
            BonusPointTransactionListing listing = BonusPointTransactionListing.Create(this.myDBSetting);
            // The filter objects are passed by reference from the criteria, so any edits the form
            // makes to them take effect in this query.
            listing.Inquire(this.myFromDate, this.myToDate, this.myCriteria.MemberFilter, this.myCriteria.MemberTypeFilter, this.myCriteria.SalesAgentFilter, this.myCriteria.AreaCodeFilter, this.myCriteria.DebtorFilter, this.myCriteria.ShowZeroBalance);
            this.mydsBonusPointTransactionListing = listing.DsBonusPointTransactionListing;
        }

        /// <summary>
        /// Uses a default range for report design: from the first day of the current year to today.
        /// The start is moved forward to the fiscal year's actual data start date when that date is
        /// later.
        /// </summary>
        public void InquireReportBuilder()
        {
            this.myFromDate = new System.DateTime(System.DateTime.Now.Year, 1, 1);
            System.DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate;
            if (this.myFromDate < actualDataStartDate)
            {
                this.myFromDate = actualDataStartDate;
            }
            this.myToDate = System.DateTime.Now.Date;
            BonusPointTransactionListing listing = BonusPointTransactionListing.Create(this.myDBSetting);
            listing.Inquire(this.myFromDate, this.myToDate, this.myCriteria.MemberFilter, this.myCriteria.MemberTypeFilter, this.myCriteria.SalesAgentFilter, this.myCriteria.AreaCodeFilter, this.myCriteria.DebtorFilter, this.myCriteria.ShowZeroBalance);
            this.mydsBonusPointTransactionListing = listing.DsBonusPointTransactionListing;
        }

        /// <summary>
        /// Builds a one-row table describing the chosen options, for use in report headers.
        /// </summary>
        public System.Data.DataTable ReportOptions()
        {
            System.Data.DataTable table = new System.Data.DataTable("Report Option");
            table.Columns.Add("FromDate", typeof(System.DateTime));
            table.Columns.Add("ToDate", typeof(System.DateTime));
            table.Columns.Add("Criteria", typeof(string));
            table.Columns.Add("ShowCriteria", typeof(string));
            table.Columns.Add("ShowZeroBalance", typeof(string));
            table.Columns.Add("GroupBy", typeof(string));
            table.Columns.Add("SortBy", typeof(string));
            if (this.Criteria != null)
            {
                DataRow row = table.NewRow();
                string readableText = "";
                readableText = this.Criteria.ReadableText;
                row["Criteria"] = readableText;
                row["FromDate"] = this.myCriteria.FromDate;
                row["ToDate"] = this.myCriteria.ToDate;
                row["GroupBy"] = this.myCriteria.GroupBy;
                row["SortBy"] = this.myCriteria.SortBy;
                // Flags are stored as the literal strings "Yes" and "No", not as booleans.
                row["ShowCriteria"] = this.myCriteria.IsShowCriteria ? "Yes" : "No";
                row["ShowZeroBalance"] = this.myCriteria.ShowZeroBalance ? "Yes" : "No";
                table.Rows.Add(row);
                return table;
            }
            // Fallback row with fixed values: no criteria shown, zero balances hidden, and
            // grouping and sorting by member number.
            DataRow defaultCriteriaRow = table.NewRow();
            defaultCriteriaRow["Criteria"] = "Default criteria";
            defaultCriteriaRow["FromDate"] = this.myCriteria.FromDate;
            defaultCriteriaRow["ToDate"] = this.myCriteria.ToDate;
            defaultCriteriaRow["ShowCriteria"] = "No";
            defaultCriteriaRow["ShowZeroBalance"] = "No";
            defaultCriteriaRow["GroupBy"] = ListingGroupByOption.MemberNo;
            defaultCriteriaRow["SortBy"] = ListingSortByOption.MemberNo;
            table.Rows.Add(defaultCriteriaRow);
            return table;
        }

        public void SaveReportOption()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(this.myReportOption, "BonusPointTransactionListingReportOption.setting");
        }

        public void SaveSetting()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "BonusPointTransactionListingFormCriteria.setting");
        }

        /// <summary>
        /// Copies the Master table so that the grouping columns added later do not change the
        /// helper's own inquiry result. The copy, the options table and the grouping columns are
        /// all in place before the default tables are added.
        /// </summary>
        private object GetReportDataSource()
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dataSource = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, "Member Point Transaction Listing", "Master");
            dataSource.Tables.Add(this.dsBonusPointTransactionListing.Tables["Master"].Copy());
            dataSource.Tables["Master"].TableName = "Master";
            dataSource.Tables.Add(this.ReportOptions());
            this.GenerateGrouping(dataSource);
            dataSource.AddDefaultTables();
            return dataSource;
        }

        /// <summary>
        /// Returns a newly built data source on each call, based on the latest inquiry.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        public BonusPointTransactionListingFormCriteria Criteria
        {
            get
            {
                return this.myCriteria;
            }
            set
            {
                this.myCriteria = value;
            }
        }

        public CYDETOR.TelroNex.BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public System.Data.DataSet dsBonusPointTransactionListing
        {
            get
            {
                return this.mydsBonusPointTransactionListing;
            }
        }
    }

    /// <summary>
    /// SQL Server implementation that fills the Master and BalanceBF tables with parameterized
    /// queries. Each WHERE fragment is built against the same command that later runs the query.
    /// </summary>
    public class BonusPointTransactionListingSQL : BonusPointTransactionListing
    {
        /// <summary>
        /// Combines all five filters with the current user's sales agent restriction on
        /// C.SalesAgent, joined by AND. It returns an empty string when neither part produces
        /// anything.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd)
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(this.myMemberFilter);
            criteria.AddFilter(this.myMemberTypeFilter);
            criteria.AddFilter(this.mySalesAgentFilter);
            criteria.AddFilter(this.myAreaCodeFilter);
            criteria.AddFilter(this.myDebtorFilter);
            string whereSQL = criteria.BuildSQL(cmd);
            string item = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "C.SalesAgent");
            if (item != "")
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " AND" + item;
                }
                else
                {
                    whereSQL = whereSQL + item;
                }
            }
            if (whereSQL.Length > 0)
            {
                return whereSQL;
            }
            return "";
        }

        /// <summary>
        /// Builds the sales agent condition: the sales agent filter plus the current user's agent
        /// restriction on C.SalesAgent. It is empty when neither applies.
        /// </summary>
        private string GetWhereSql2(SqlCommand cmd)
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(this.mySalesAgentFilter);
            string whereSQL = criteria.BuildSQL(cmd);
            string item = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "C.SalesAgent");
            if (item != "")
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " AND" + item;
                }
                else
                {
                    whereSQL = whereSQL + item;
                }
            }
            if (whereSQL.Length > 0)
            {
                // Source types PA and BR always pass the agent condition. Example: a condition X
                // becomes "(X OR (SourceType IN ('PA', 'BR')))".
                return string.Format("({0} OR (SourceType IN ('{1}', '{2}')))", whereSQL, "PA", "BR");
            }
            return "";
        }

        /// <summary>
        /// Member-side filters only, all on alias B, so the same fragment fits both the transaction
        /// query and the outer brought-forward query.
        /// </summary>
        private string GetWhereSql3(SqlCommand cmd)
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(this.myMemberFilter);
            criteria.AddFilter(this.myMemberTypeFilter);
            criteria.AddFilter(this.myAreaCodeFilter);
            criteria.AddFilter(this.myDebtorFilter);
            string whereSQL = criteria.BuildSQL(cmd);
            if (whereSQL.Length > 0)
            {
                return whereSQL;
            }
            return "";
        }

        /// <summary>
        /// Computes each member's points before the from-date: opening points plus the sum of
        /// earlier transactions. The result is stored in BalanceBF, keyed by MemberNo.
        /// </summary>
        protected override void QueryBalanceBF()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // Built before the command text so that the filter SQL and anything it attaches to the
            // command belong to the command that runs.
            string whereSql3 = GetWhereSql3(cmd);
            cmd.Connection = conn;
            if (whereSql3.Length != 0)
            {
                whereSql3 = " WHERE " + whereSql3;
            }
            string whereSql2 = GetWhereSql2(cmd);
            if (whereSql2.Length != 0)
            {
                whereSql2 = " AND " + whereSql2;
            }
            // The inner branch sums points dated before @FromDate per member and source document,
            // with the agent condition applied through the joined documents. UNION ALL adds one
            // row per member holding OpeningPoints. The outer query reuses alias B, so the member
            // filters apply to it, and sums both parts. Example: opening 50 plus earlier 30 and
            // -10 gives 70.
            string commandText = "SELECT B.MemberNo, B.Name, B.MemberType, B.Address1 As MemberAddress1, B.Address2 As MemberAddress2, B.Address3 As MemberAddress3, B.Address4 As MemberAddress4, B.AreaCode, B.DebtorCode, B.CompanyName, SUM(B.BalanceBF) AS BalanceBF FROM(SELECT A.MemberNo, B.Name, B.MemberType, B.Address1, B.Address2, B.Address3, B.Address4, B.AreaCode, SUM(A.Points) AS BalanceBF, B.DebtorCode, B.CompanyName, A.SourceGuid FROM PointTrans A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo {0} WHERE A.DocDate < @FromDate " + whereSql2 + "GROUP BY A.MemberNo, B.Name, B.MemberType, B.Address1, B.Address2, B.Address3, B.Address4, B.AreaCode, B.DebtorCode, B.CompanyName, A.SourceGuid UNION ALL SELECT B.MemberNo, B.Name, B.MemberType, B.Address1, B.Address2, B.Address3, B.Address4, B.AreaCode, B.OpeningPoints AS BalanceBF, B.DebtorCode, B.CompanyName, NULL AS SourceGuid FROM Member B)B " + whereSql3 + "GROUP BY B.MemberNo, B.Name, B.MemberType, B.Address1, B.Address2, B.Address3, B.Address4, B.AreaCode, B.DebtorCode, B.CompanyName ";
            // Fills the {0} placeholder. It matches each transaction's SourceGuid to the
            // invoice-style documents in IV, CS, DN and CN, so that C.SalesAgent is available for
            // the agent condition.
            string sourceDocumentJoin = "LEFT OUTER JOIN ( SELECT SalesAgent, Guid FROM IV WHERE Guid IN (SELECT SourceGuid FROM PointTrans) UNION ALL SELECT SalesAgent, Guid FROM CS WHERE Guid IN (SELECT SourceGuid FROM PointTrans) UNION ALL SELECT SalesAgent, Guid FROM DN WHERE Guid IN (SELECT SourceGuid FROM PointTrans) UNION ALL SELECT SalesAgent, Guid FROM CN WHERE Guid IN (SELECT SourceGuid FROM PointTrans) )C ON A.SourceGuid = C.Guid ";
            commandText = string.Format(commandText, sourceDocumentJoin);
            try
            {
                conn.Open();
                cmd.CommandText = commandText;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@FromDate", this.myFromDate);
                new SqlDataAdapter(cmd).Fill(this.myDSBonusPointTransactionListing, BonusPointTransactionListing.BALANCEBFTABLENAME);
                // Rows.Find in the merge step needs a primary key. The outer GROUP BY yields one
                // row per member number, so MemberNo can serve as the key.
                if (this.myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.BALANCEBFTABLENAME].PrimaryKey.Length == 0)
                {
                    this.myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.BALANCEBFTABLENAME].PrimaryKey = new System.Data.DataColumn[] { this.myDSBonusPointTransactionListing.Tables[BonusPointTransactionListing.BALANCEBFTABLENAME].Columns["MemberNo"] };
                }
            }
            catch (SqlException exception)
            {
                // Passes the error to the shared SQL error handler, then rethrows it so that the
                // inquiry stops and the merge step never runs on partial data.
                DataError.HandleSqlException(exception);
                throw exception;
            }
            finally
            {
                // Runs whether or not the query succeeded, so the connection is closed in both
                // cases.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads the transactions in the date range with member details, sales agent and a
        /// description. They are ordered by member and then date, the order the running balance in
        /// CreateMasterTable depends on.
        /// </summary>
        protected override void QueryBonusPointTransactionListing()
        {
            SqlConnection conn = new SqlConnection(base.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            string whereSql3 = this.GetWhereSql3(cmd);
            cmd.Connection = conn;
            if (whereSql3.Length != 0)
            {
                whereSql3 = " AND " + whereSql3;
            }
            string whereSql2 = this.GetWhereSql2(cmd);
            if (whereSql2.Length != 0)
            {
                whereSql2 = " AND " + whereSql2;
            }
            // Point type A maps to an adjustment, C to collected points, and any other value to
            // redeemed points. The to-date test converts DocDate to yyyy-mm-dd text, which SQL
            // Server turns back into a datetime at midnight, so a document at any time on the
            // to-date still passes.
            string commandText = "SELECT A.SourceType AS DocType, A.MemberNo, A.DocNo, A.DocDate, A.Points, C.SalesAgent, C.DocKey, CASE WHEN A.PointType = 'A' THEN 'Points Adjustment' WHEN A.PointType = 'C' THEN 'Points Collected' ELSE 'Point Redeemed' END AS Description, B.MemberType, B.Name, B.Address1 As MemberAddress1, B.Address2 As MemberAddress2, B.Address3 As MemberAddress3, B.Address4 As MemberAddress4, B.AreaCode, B.DebtorCode, B.CompanyName FROM PointTrans A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo {0}WHERE A.DocDate >=@FromDate AND Convert(varchar(10),A.DocDate,120) <=@ToDate " + whereSql3 + whereSql2 + "ORDER BY A.MemberNo, A.DocDate";
            // Fills the {0} placeholder. It matches transactions by DocNo to documents in the same
            // date range from IV, CS, DN, CN and BonusPointADJ; adjustments get an empty
            // SalesAgent.
            string sourceDocumentJoin = "LEFT OUTER JOIN (SELECT DocKey, DocNo, SalesAgent FROM IV WHERE DocDate >= @FromDate AND DocDate<=@ToDate UNION ALL SELECT DocKey, DocNo, SalesAgent FROM CS WHERE DocDate >= @FromDate AND DocDate <= @ToDate UNION ALL SELECT DocKey, DocNo, SalesAgent FROM DN WHERE DocDate >= @FromDate AND DocDate <= @ToDate UNION ALL SELECT DocKey, DocNo, SalesAgent FROM CN WHERE DocDate >= @FromDate AND DocDate <= @ToDate UNION ALL SELECT DocKey, DocNo, '' AS SalesAgent FROM BonusPointADJ WHERE DocDate >= @FromDate AND DocDate <= @ToDate ) C ON A.DocNo = C.DocNo ";
            commandText = string.Format(commandText, sourceDocumentJoin);
            try
            {
                conn.Open();
                cmd.CommandText = commandText;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@FromDate", this.myFromDate);
                cmd.Parameters.AddWithValue("@ToDate", this.myToDate);
                new SqlDataAdapter(cmd).Fill(this.myDSBonusPointTransactionListing, BonusPointTransactionListing.MASTERTABLENAME);
            }
            catch (SqlException exception)
            {
                DataError.HandleSqlException(exception);
                throw exception;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }

    /// <summary>
    /// Hooks this listing into the report framework, both for report design and for printing.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Uses fresh default criteria rather than the saved ones, along with the report-builder
        /// date range. The designer therefore always sees the current year's data without any
        /// filters.
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            BonusPointTransactionListingFormHelper helper = BonusPointTransactionListingFormHelper.Create(dbSetting);
            helper.Criteria = new BonusPointTransactionListingFormCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        /// <summary>
        /// Applies the date format to DocDate and the member point format to Points, Balance and
        /// TotalPoint before the report prints.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.DateTime);
            formatter.AddColumnFormat("Points", FormatStringType.MemberPoint);
            formatter.AddColumnFormat("Balance", FormatStringType.MemberPoint);
            formatter.AddColumnFormat("TotalPoint", FormatStringType.MemberPoint);
            formatter.InitReport(report);
        }
    }
}
