/*
 * Builds a data set of per-debtor monthly sales or collection amounts, with optional roll-up of
 * sub accounts under their group company. Create returns the SQL subclass, and the raw tables come
 * from the virtual Query methods, which do nothing in this class. Inquire runs the steps in a
 * fixed order: FindDebtorStructure lists group and sub accounts, getDebtorSalesPayment runs the
 * queries, ShowGroupCompany or ShowSubCompanyOnly tags each raw row with the GroupDebtorCode it is
 * reported under and renames tables, ZeroBalance prunes debtors, and FormatSubTable pivots the
 * rows into Month1..MonthN columns. The steps share state through protected fields and through
 * tables looked up by the name constants, so each step depends on the table names the previous
 * step left behind. The finished data set links Debtor.AccNo to GroupDebtorCode in the pivoted
 * tables through named relations.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
	/// <summary>
	/// Base class with no public constructor; instances come from Create. Each Inquire call
	/// replaces the data set and the debtor lists, so one instance can serve repeated inquiries,
	/// but the SQL fragment fields keep their last values until a later call overwrites them.
	/// </summary>
	public class SalesCollectionAnalysis
	{
		/// <summary>
		/// Assigned only by Create, and used to create the GL helper that expands group companies
		/// into their sub accounts.
		/// </summary>
		protected DBSetting myDBSetting = null;
		/// <summary>
		/// Recreated at the start of every Inquire, so a caller still holding the reference from an
		/// earlier call keeps the old results.
		/// </summary>
		protected DataSet mySalesAnalisisDataSet = null;
        /// <summary>
        /// Copied from the Inquire argument; ReportBuilderString turns it into a TOP row limit.
        /// </summary>
        bool IsReportBuilder;
        //
        // Internal members
        //
        protected ArrayList myDebtorCode = null; // Debtor code in the string format
        protected ArrayList mySubDebtorCode; // Sub Debtor code (You should not SUM this debtor with the group debtor) in the string format
        protected DateTime myStartDate;
        protected DateTime myEndDate;
        protected String subTableName;
        protected string myWhereSQL;
        protected string myWhereSQLDoc;
        protected string mySortIDSQL;
        protected string myGroupBySQL;
        protected string myTotalAmtFieldSQL;
        protected string myLocalTotalAmtFieldSQL;
        protected string myCurrencyFieldSQL;
        protected string myFilterDebtorAgent;
        protected string myKnockOffAmt;
        protected string myLocalKnockOffAmt;
        protected SearchFilter.CancelledDocumentOption myCancelledOption;
        /// <summary>
        /// Month labels in MMM-yyyy form, in calendar order; after FormatDetailTable renames the
        /// columns, label i belongs to column Month(i+1).
        /// </summary>
        protected ArrayList myDateRange;
        protected SqlCommand myCmd;
        protected SqlCommand myCmdDoc;
        protected bool myIsShowGroupCompany;
        protected bool myIsShowTotalWithTax;
        /// <summary>
        /// Name the debtor query result carries until ShowGroupCompany or ShowSubCompanyOnly
        /// renames it to DEBTORTABLENAME.
        /// </summary>
        public const String DEBTORTEMPTABLENAME = "DebtorTemp";
        public const String DEBTORTABLENAME = "Debtor";
        public const String INVOICETABLENAME = "Invoice";
        public const String CNTABLENAME = "CN";
        public const String DNTABLENAME = "DN";
        public const String PAYMENTTABLENAME = "Payment";
        /// <summary>
        /// Holds the raw collection rows tagged with GroupDebtorCode when sales and collection are
        /// shown together; PAYMENTTABLENAME is the pivoted form of this table.
        /// </summary>
        public const String PAYMENTTABLENAME1 = "Payment1";
        public const String PAYMENTTEMPTABLENAME = "PaymentTemp";
        /// <summary>
        /// Raw rows tagged with GroupDebtorCode, which FormatDetailTable pivots into
        /// SALESPAYMENTTABLENAME.
        /// </summary>
        public const String SUBDETAILSTABLENAME = "DetailsSub";
        public const String SALESPAYMENTTABLENAME = "SalesPayment";
        /// <summary>
        /// Prefix for the final month column names: Month1, Month2 and so on, with LocalMonth1 and
        /// onward holding the local-currency amounts.
        /// </summary>
        public const String MONTHCOLUMNNAME = "Month";


        public DataSet SalesAnalisisDataSet { get { return mySalesAnalisisDataSet; } }
        /// <summary>
        /// Protected so that instances come from Create, which also sets myDBSetting.
        /// </summary>
        protected SalesCollectionAnalysis()
		{
		}
        /// <summary>
        /// Read after Inquire to label the month columns: DateRange[n-1] holds the MMM-yyyy text
        /// for column Monthn.
        /// </summary>
        public ArrayList DateRange { get { return myDateRange; } }
		/// <summary>
		/// Only the SQL server type is accepted; any other ServerType throws ArgumentException
		/// before an instance is returned.
		/// </summary>
		public static SalesCollectionAnalysis Create(DBSetting aDBSetting)
		{
			SalesCollectionAnalysis Result;
			if (aDBSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				Result = new SalesCollectionAnalysisSQL();
			}
			else
				throw new ArgumentException("Server type: " + aDBSetting.ServerType + " not supported.");
			// Set after construction; nothing in this class reads it before Inquire runs.
			Result.myDBSetting = aDBSetting;
			return Result;
		}
        /// <summary>
        /// Returns a TOP row limit only when IsReportBuilder is set: 50 rows for ActionType.Window
        /// and 20 for every other action. Otherwise it returns an empty string, so the result can
        /// be concatenated into SQL text either way.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (action == ActionType.Window)
            {
                if (IsReportBuilder == true)
                {
                    return "TOP 50 ";
                }
                else
                    return "";
            }
            else
                if (IsReportBuilder == true)
                {
                    return "TOP 20 ";
                }
                else
                    return "";
        }
        /// <summary>
        /// Single entry point that produces SalesAnalisisDataSet and DateRange. CurrencyVisible is
        /// accepted but not read here. When both IsShowSalesAnalysis and IsShowCollection are set,
        /// sales feed SalesPayment and collections feed a second pivoted table named Payment.
        /// </summary>
        public void Inquire(string whereSQL, string whereSQLDoc, System.Data.SqlClient.SqlCommand cmd, System.Data.SqlClient.SqlCommand cmdDoc, DateTime startDate, DateTime endDate, bool IsIncludeZeroBalance, bool IsShowGroupCompany, bool IsShowSubCompany, bool IsInLocalCurrency, bool IsShowSalesAnalysis, bool IsIncludeCNDN, bool IsShowCollection, CancelledDocumentOption cancelledOption, bool IsReportBuilder, DebtorSortByOption2 SortBy2, bool CurrencyVisible, DebtorGroupByOption2 GroupBy2, string FilterDebtorAgent, bool IsShowTotalWithTax)
        {
            // All per-inquiry state is reset here, so results and debtor lists from a previous
            // call do not carry into this one.
            this.IsReportBuilder = IsReportBuilder;
            mySalesAnalisisDataSet = new DataSet();
            myStartDate = startDate;
            myEndDate = endDate;
            myCancelledOption = cancelledOption;
            myWhereSQL = whereSQL;
            myWhereSQLDoc = whereSQLDoc;
            myCmd = cmd;
            myCmdDoc = cmdDoc;
            mySubDebtorCode = new ArrayList();
            myFilterDebtorAgent = FilterDebtorAgent;
            myIsShowGroupCompany = IsShowGroupCompany;
            myIsShowTotalWithTax = IsShowTotalWithTax;
            myDebtorCode = new ArrayList();
            ArrayList listParentDebtor = new ArrayList();
            // Fills listParentDebtor with one list per debtor, where a group company's list holds
            // its sub accounts, and fills myDebtorCode and mySubDebtorCode. FindDebtorStructure
            // only runs after both lists have been reset above.
            FindDebtorStructure(listParentDebtor, IsShowGroupCompany);
            if (mySubDebtorCode.Count != 0)
            {
                // The same list string goes to both commands so the debtor query and the document
                // queries see the same set of sub debtors.
                myCmd.Parameters.AddWithValue("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((String[])mySubDebtorCode.ToArray(typeof(String))));
                myCmdDoc.Parameters.AddWithValue("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((String[])mySubDebtorCode.ToArray(typeof(String))));
            }
            // getDebtorSalesPayment returns true only when the DebtorTemp table it loaded has at
            // least one row.
            if (getDebtorSalesPayment(IsShowSalesAnalysis, IsIncludeCNDN, IsShowCollection, SortBy2, GroupBy2, IsInLocalCurrency))
            {
                if (IsShowGroupCompany)
                {
                    // Rows may be copied once for each group they belong to, tagged with that
                    // group's code, and the lone debtors are included only when IsShowSubCompany
                    // is set.
                    ShowGroupCompany(listParentDebtor, IsShowSubCompany, IsShowSalesAnalysis, IsShowCollection);
                }
                else 
                {
                    ShowSubCompanyOnly(IsShowSalesAnalysis, IsShowCollection);
                }
                // This has to follow the branch above, because ZeroBalance works on the tables
                // named Debtor and DetailsSub, and those names only exist after the renames made
                // there.
                ZeroBalance(IsIncludeZeroBalance, IsShowGroupCompany, IsShowSubCompany, IsShowSalesAnalysis, IsShowCollection);
            }
            else
            {
                if (IsShowSalesAnalysis)
                {
                    subTableName = SalesCollectionAnalysis.INVOICETABLENAME;
                }
                else
                {
                    subTableName = SalesCollectionAnalysis.PAYMENTTEMPTABLENAME;
                }
                // With no debtors, QueryZeroDebtorCodeProvided is left to produce the Debtor and
                // DetailsSub tables, plus Payment1 when both views are requested, because the
                // steps below read them on both branches.
                QueryZeroDebtorCodeProvided(IsShowSalesAnalysis, IsShowCollection);
            }

            // FormatSubTable rebuilds myDateRange and adds the pivoted SalesPayment table, and the
            // Payment table as well when both views are on, which the relations below need.
            FormatSubTable(startDate, endDate, IsShowSalesAnalysis, IsShowCollection);
            DataColumn dataColumnDebtorTableMaster = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Columns["AccNo"];
            DataColumn dataColumnSalesPaymentTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.SALESPAYMENTTABLENAME].Columns["GroupDebtorCode"];
            // The relation name follows the view: sales takes precedence, and collection uses its
            // own name only when sales is off.
            string relationName = "";
            if (IsShowSalesAnalysis == true)
            {
                relationName = "Sales Details";
            }
            else if (IsShowCollection == true)
            {
                relationName = "Collection Details";
            }
            // Relations.Add with this overload also creates constraints, so every GroupDebtorCode
            // in SalesPayment must match an AccNo in Debtor, and AccNo must be unique, or the add
            // throws.
            mySalesAnalisisDataSet.Relations.Add(relationName, dataColumnDebtorTableMaster, dataColumnSalesPaymentTable);
            // With both views on, SalesPayment holds sales, so the collection relation is attached
            // to the separate Payment table instead.
            if ((IsShowSalesAnalysis == true) && (IsShowCollection == true))
            {
                dataColumnSalesPaymentTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTABLENAME].Columns["GroupDebtorCode"];
                mySalesAnalisisDataSet.Relations.Add("Collection Details", dataColumnDebtorTableMaster, dataColumnSalesPaymentTable);
            }
        }

        /// <summary>
        /// Drops the CurrencyCode column from the Debtor table when currency is not to be shown,
        /// then commits the table state.
        /// </summary>
        private void FilterByModuleController(bool CurrencyVisible)
        {
            DataTable dtblDebtor = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME];
            DataTable dtSalesPayment = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.SALESPAYMENTTABLENAME];
            DataTable dtPayment = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTABLENAME];
            if (CurrencyVisible == false)
            {
                dtblDebtor.Columns.Remove("CurrencyCode");
                dtblDebtor.AcceptChanges();
            }
        }
        /// <summary>
        /// Creates the pivoted SalesPayment table, and the Payment table when both views are on,
        /// and fills the month labels that FormatDetailTable uses as column names. startDate is a
        /// value copy, so advancing it here leaves myStartDate unchanged.
        /// </summary>
        private void FormatSubTable(DateTime startDate, DateTime endDate, bool IsShowSalesAnalysis, bool IsShowCollection)
        {
            myDateRange = new ArrayList();
            DataTable dtblSalesPayment = new DataTable();
            dtblSalesPayment.TableName = SalesCollectionAnalysis.SALESPAYMENTTABLENAME;
            mySalesAnalisisDataSet.Tables.Add(dtblSalesPayment);
            DataTable dtblMySubDetailTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.SUBDETAILSTABLENAME];
            // Commits pending deletions from ZeroBalance or CheckBalance so the deleted rows are
            // gone before FormatDetailTable reads every row; a row still marked deleted would
            // throw when its fields are read.
            dtblMySubDetailTable.AcceptChanges();
            DataTable dtblPayment = new DataTable();
            //------------------------------------------------
            int i = 0;
            //get Number of days with yyyyMM,so can get DateRange
            while (CYDETOR.Data.Convert.ToInt32(startDate.ToString("yyyyMM")) <= CYDETOR.Data.Convert.ToInt32(endDate.ToString("yyyyMM")) || i < 12)
            {
                // The loop continues while the current month is not past the end month, or while
                // fewer than 12 labels exist, so at least 12 labels are produced. A range of three
                // months still yields 12 labels starting at the start month, and a 15-month range
                // yields 15. Only year and month are compared, so the day of startDate does not
                // change the count.
                myDateRange.Add(startDate.ToString("MMM-yyyy"));
                startDate = startDate.AddMonths(1);
                i++;
            }
            // The main pivot always reads DetailsSub, which holds invoice rows when sales are
            // shown and payment rows otherwise.
            FormatDetailTable(dtblMySubDetailTable, dtblSalesPayment);
            // Payment1 holds the collection rows only in the combined view, so it gets its own
            // pivoted table named Payment.
            if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
            {
                dtblPayment.TableName = PAYMENTTABLENAME;
                mySalesAnalisisDataSet.Tables.Add(dtblPayment);
                dtblMySubDetailTable = mySalesAnalisisDataSet.Tables[PAYMENTTABLENAME1];
                dtblMySubDetailTable.AcceptChanges();
                FormatDetailTable(dtblMySubDetailTable, dtblPayment);
            }
        }
        /// <summary>
        /// Pivots raw rows, one per debtor, group and month, into one row per debtor and group
        /// pair, with an amount column and a local-amount column for each label in myDateRange and
        /// running totals across the months. The month columns are first named by their MMM-yyyy
        /// labels so that each source row can address its column by formatting its own date, and
        /// are renamed to Month1..MonthN at the end.
        /// </summary>
        private void FormatDetailTable(DataTable dtblMySubDetail, DataTable dtblDetail)
        {
            string debtorcode = "";
            string monthdate;
            string groupDebtorCode = "";
            DateTime date;
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "DebtorCode";
            dataColumn.Caption = "Debtor Code";
            dtblDetail.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "CompanyName";
            dataColumn.Caption = "Company Name";
            dtblDetail.Columns.Add(dataColumn);
            //---------------------------------------------------------------
            for (int i = 0; i < myDateRange.Count; i++)
            {
                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Decimal");
                dataColumn.ColumnName = myDateRange[i].ToString();
                dataColumn.Caption = myDateRange[i].ToString();
                // A default of zero means any month with no source row for a debtor shows 0
                // instead of DBNull.
                dataColumn.DefaultValue = CYDETOR.Data.Convert.ToDecimal(0);
                dtblDetail.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.Decimal");
                dataColumn.ColumnName = "Local" + myDateRange[i].ToString();
                dataColumn.Caption = "(local)" + myDateRange[i].ToString();
                dataColumn.DefaultValue = CYDETOR.Data.Convert.ToDecimal(0);
                dtblDetail.Columns.Add(dataColumn);
            }
            //-----------------------------------------------
            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "GroupDebtorCode";
            dataColumn.Caption = "GroupDebtorCode";
            dtblDetail.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Decimal");
            dataColumn.ColumnName = "TotalAmount";
            dataColumn.Caption = "TotalAmount";
            dataColumn.DefaultValue = 0;
            dtblDetail.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Decimal");
            dataColumn.ColumnName = "LocalTotalAmount";
            dataColumn.Caption = "LocalTotalAmount";
            dataColumn.DefaultValue = 0;
            dtblDetail.Columns.Add(dataColumn);

            // Each source row is expected to fall in a month inside myDateRange; a month outside
            // the range has no column, and the indexer below throws.
            foreach (DataRow dRow in dtblMySubDetail.Rows)
            {
                // The Date value is treated as year and month text that becomes a parseable date
                // once "-01" is appended. Parsing and the MMM-yyyy formatting both use the current
                // culture, the same one that built the labels, so the resulting text matches a
                // column name.
                monthdate = dRow["Date"]+"-01";
                date = DateTime.Parse(monthdate);
                monthdate = date.ToString("MMM-yyyy");
                // The existing row is found by both codes because one debtor can appear under
                // several groups, each as its own output row.
                DataRow[] matchingDetailRows = dtblDetail.Select("DebtorCode='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "' AND GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["GroupDebtorCode"].ToString()) + "'");
                // A new detail row is started on the very first source row, or when no row yet
                // exists for this debtor and group pair; otherwise the existing row found by
                // Select is updated. This relies on matchingDetailRows being non-empty whenever the else branch
                // runs.
                if ((debtorcode == "" && groupDebtorCode == "") || (debtorcode != "" && groupDebtorCode != "" && matchingDetailRows.Length == 0))
                {
                    debtorcode = dRow["debtorCode"].ToString();
                    groupDebtorCode = dRow["GroupDebtorCode"].ToString();
                    DataRow newDetailRow = dtblDetail.NewRow();
                    newDetailRow.BeginEdit();
                    newDetailRow["DebtorCode"] = dRow["DebtorCode"];
                    newDetailRow["CompanyName"] = dRow["CompanyName"];
                    newDetailRow[monthdate] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]);
                    newDetailRow["Local" + monthdate] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]);
                    newDetailRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]);
                    newDetailRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]);
                    newDetailRow["GroupDebtorCode"] = dRow["GroupDebtorCode"];
                    newDetailRow.EndEdit();
                    dtblDetail.Rows.Add(newDetailRow);
                }
                else
                {
                    matchingDetailRows[0].BeginEdit();
                    // The month cell is assigned rather than added to, while the totals
                    // accumulate. A second source row for the same debtor, group and month would
                    // therefore replace the month value but still add to TotalAmount, so the code
                    // relies on at most one such row.
                    matchingDetailRows[0][monthdate] = dRow["totalAmount"];
                    matchingDetailRows[0]["Local" + monthdate] = dRow["LocalTotalAmount"];
                    matchingDetailRows[0]["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(matchingDetailRows[0]["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(dRow["totalAmount"]);
                    matchingDetailRows[0]["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(matchingDetailRows[0]["LocalTotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]);
                    matchingDetailRows[0].EndEdit();
                }
                // Commits each row as it is written, leaving the pivoted table with no pending
                // changes.
                dtblDetail.AcceptChanges();
            }
            for (int i = 0; i < myDateRange.Count; i++)
            {
                monthdate = myDateRange[i].ToString();
                // The renaming happens only after every source row is placed, because the fill
                // above looks columns up by their label. With 12 labels, the first becomes Month1
                // and LocalMonth1, and the twelfth becomes Month12 and LocalMonth12.
                dtblDetail.Columns[monthdate].ColumnName = SalesCollectionAnalysis.MONTHCOLUMNNAME + (i + 1);
                dtblDetail.Columns["Local" + monthdate].ColumnName = "LocalMonth" + (i + 1);
            }
        }
        /// <summary>
        /// Rebuilds the Debtor table so it holds only the debtors that the chosen options report,
        /// and removes the detail rows that no longer have a debtor. It must run after the tables
        /// have been renamed to Debtor and DetailsSub. With IsIncludeZero set and sub companies
        /// shown, nothing changes.
        /// </summary>
        public void ZeroBalance(bool IsIncludeZero, bool IsShowGroupCompany, bool IsShowSubCompany, bool IsShowSalesAnalysis, bool IsShowCollection)
        {
            // The copy keeps every debtor row so the rows can be re-imported selectively after the
            // live table is cleared.
            DataTable dtblTempCopyDebtor = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Copy();
            DataColumn[] dataColumn = new DataColumn[1];
            dataColumn[0] = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Columns["AccNo"];
            // The primary key on AccNo is what lets CheckBalance use Rows.Contains to avoid
            // importing the same debtor twice.
            mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].PrimaryKey = dataColumn;
            DataTable dtblMyDebtor = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME];
            DataTable dtblMySubDetailTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.SUBDETAILSTABLENAME];
            DataTable dtblMySubPaymentTable = new DataTable();
            // Excluding zero balances keeps only the group codes that have at least one non-zero
            // detail row, in either the sales or the payment table.
            if (IsIncludeZero == false)
            {
                mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Clear();
                CheckBalance(dtblMySubDetailTable, dtblTempCopyDebtor);
                if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
                {
                    dtblMySubPaymentTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTABLENAME1];
                    CheckBalance(dtblMySubPaymentTable, dtblTempCopyDebtor);
                }
            }
            else
            {
                // In group-only mode, only the debtors flagged IsGroupCompany 'T' are kept, and
                // the detail rows tagged with any other group code are deleted. If no row is
                // flagged, the Debtor table is left cleared and the detail rows are left
                // untouched.
                if ((IsShowGroupCompany == true) & (IsShowSubCompany == false))
                {
                    mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Clear();
                    string allAccountSub;
                    string columnName;
                    DataRow[] dRow = dtblTempCopyDebtor.Select("IsGroupCompany = 'T'");
                    if (dRow.Length != 0)
                    {
                        allAccountSub = "";
                        foreach (DataRow _dRow in dRow)
                        {
                            dtblMyDebtor.ImportRow(_dRow);
                            allAccountSub += ",'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(_dRow["AccNo"].ToString()) + "'";
                        }
                        // Strips the leading comma added in the loop: accounts A and B build
                        // ",'A','B'", which becomes "'A','B'" for the IN list.
                        allAccountSub = allAccountSub.Substring(1, allAccountSub.Length - 1);
                        columnName = "GroupDebtorCode NOT IN(" + allAccountSub + ")";
                        // These rows are only marked as deleted here; FormatSubTable's
                        // AcceptChanges removes them later.
                        DataRow[] deleteRow = dtblMySubDetailTable.Select(columnName);
                        foreach (DataRow _dRow in deleteRow)
                        {
                            _dRow.Delete();
                        }
                        if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
                        {
                            dtblMySubPaymentTable = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTABLENAME1];
                            deleteRow = dtblMySubPaymentTable.Select(columnName);
                            foreach (DataRow _dRow in deleteRow)
                            {
                                _dRow.Delete();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Marks each zero-total row in tblSub as deleted and copies into the Debtor table the
        /// debtor row for each GroupDebtorCode that has a non-zero row. It needs the primary key on
        /// the Debtor table that ZeroBalance sets, and a debtor is imported once however many of
        /// its rows are non-zero.
        /// </summary>
        public void CheckBalance(DataTable tblSub, DataTable dtblTempDebtor)
        {
            foreach (DataRow dRow in tblSub.Rows)
            {
                if (CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) != 0)
                {
                    // groupDebtorRows[0] assumes the group debtor code is present in the copied debtor
                    // table.
                    DataRow[] groupDebtorRows = dtblTempDebtor.Select("AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["GroupDebtorCode"].ToString()) + "'");
                    // Rows.Contains searches by primary key, so it only works after ZeroBalance
                    // has set AccNo as the key.
                    if (!mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].Rows.Contains(dRow["GroupDebtorCode"]))
                    {
                        mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTABLENAME].ImportRow(groupDebtorRows[0]);
                    }
                }
                else
                {
                    dRow.Delete();
                }
            }
        }
        /// <summary>
        /// Adds a GroupDebtorCode column to the raw sales or payment table and builds DetailsSub,
        /// plus Payment1 in the combined view, as empty clones that receive tagged copies of the
        /// raw rows. A group company collects the rows of all its sub accounts under its own code,
        /// and a non-group debtor gets its own rows under its own code only when IsShowSubCompany
        /// is set. Checks on the debtor and group pair keep any pair from being copied twice.
        /// </summary>
        public void ShowGroupCompany(ArrayList listParentDebtor, bool IsShowSubCompany, bool IsShowSalesAnalysis, bool IsShowCollection)
        {
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = typeof(string);
            dataColumn.ColumnName = "GroupDebtorCode";
            dataColumn.Caption = "GroupDebtorCode";
            mySalesAnalisisDataSet.Tables[subTableName].Columns.Add(dataColumn);
            // Copy and Clear give DetailsSub the same columns as the raw table, including the new
            // GroupDebtorCode column, but none of its rows.
            DataTable dtblMySubDetail = mySalesAnalisisDataSet.Tables[subTableName].Copy();
            dtblMySubDetail.Clear();
            dtblMySubDetail.TableName = SUBDETAILSTABLENAME;
            mySalesAnalisisDataSet.Tables.Add(dtblMySubDetail);
            DataTable dtblTempDebtor = mySalesAnalisisDataSet.Tables[DEBTORTEMPTABLENAME];
            DataTable dtblSubTable = mySalesAnalisisDataSet.Tables[subTableName];

            DataTable dtblTempPayment = mySalesAnalisisDataSet.Tables[PAYMENTTEMPTABLENAME];

            DataTable dtblMySubPayment = new DataTable();
            if ((IsShowSalesAnalysis == true) && (IsShowCollection == true))
            {
                dataColumn = new DataColumn();
                dataColumn.DataType = typeof(string);
                dataColumn.ColumnName = "GroupDebtorCode";
                dataColumn.Caption = "GroupDebtorCode";
                mySalesAnalisisDataSet.Tables[PAYMENTTEMPTABLENAME].Columns.Add(dataColumn);
                dtblMySubPayment = mySalesAnalisisDataSet.Tables[PAYMENTTEMPTABLENAME].Copy();
                dtblMySubPayment.Clear();
                dtblMySubPayment.TableName = PAYMENTTABLENAME1;
                mySalesAnalisisDataSet.Tables.Add(dtblMySubPayment);
            }
            CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            foreach (ArrayList listDebtor in listParentDebtor)
            {
                // A list with more than one entry came from a group company in
                // FindDebtorStructure; a single entry is either a lone debtor or a group with one
                // account, and is handled after the continue.
                if (listDebtor.Count > 1)
                {
                    string allAccountBegin = "";
                    string columnName = "";
                    for (int i = 0; i < listDebtor.Count; i++)
                    {
                        allAccountBegin += ",'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(listDebtor[i].ToString()) + "'";
                    }
                    allAccountBegin = allAccountBegin.Substring(1, allAccountBegin.Length - 1);
                    columnName = "AccNo IN(" + allAccountBegin + ")";
                    // A keyed copy of the members' debtor rows lets Rows.Find look up each
                    // member's IsGroupCompany flag by AccNo.
                    DataTable dtblTempSelect = mySalesAnalisisDataSet.Tables[DEBTORTEMPTABLENAME].Copy();
                    dtblTempSelect.Clear();
                    DataColumn[] dataColumns = new DataColumn[1];
                    dataColumns[0] = dtblTempSelect.Columns["AccNo"];
                    dtblTempSelect.PrimaryKey = dataColumns;
                    DataRow[] debtorSub = dtblTempDebtor.Select(columnName);
                    if (debtorSub.Length != 0)
                    {
                        foreach (DataRow dRow in debtorSub)
                        {
                            dtblTempSelect.ImportRow(dRow);
                        }
                    }
                    foreach (Object debtorCode in listDebtor)
                    {
                        // Find returns null for a code that is not in DebtorTemp, so this line
                        // expects every listed code to have a debtor row.
                        if (dtblTempSelect.Rows.Find(debtorCode)["IsGroupCompany"].ToString() == "T")
                        {
                            // The sub accounts are fetched again for each member flagged as a
                            // group, so a nested group gathers the rows of its own sub accounts
                            // under its own code.
                            ArrayList listAllSubAccounts = gl.GetAllSubAccounts(debtorCode.ToString());
                            allAccountBegin = "";
                            columnName = "";
                            for (int i = 0; i < listAllSubAccounts.Count; i++)
                            {
                                allAccountBegin += ",'" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(listAllSubAccounts[i].ToString()) + "'";
                            }
                            allAccountBegin = allAccountBegin.Substring(1, allAccountBegin.Length - 1);
                            columnName = "DebtorCode IN(" + allAccountBegin + ")";
                            DataRow[] dRowSubCompany = dtblSubTable.Select(columnName);
                            DataRow[] dRowMySub = dtblMySubDetail.Select(columnName + " AND GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(debtorCode.ToString()) + "'");
                            // Rows are copied only when the raw table has rows for these accounts
                            // and none are yet tagged with this group, so one group is never
                            // filled twice.
                            if ((dRowSubCompany.Length != 0) && (dRowMySub.Length == 0))
                            {
                                InsertNewRowToSubTable(dtblMySubDetail, debtorCode.ToString(), dRowSubCompany);
                            }
                            if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
                            {
                                DataRow[] dRowSubCompany2 = dtblTempPayment.Select(columnName);
                                DataRow[] dRowMySub2 = dtblMySubPayment.Select(columnName + " AND GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(debtorCode.ToString()) + "'");
                                if ((dRowSubCompany2.Length != 0) && (dRowMySub2.Length == 0))
                                {
                                    InsertNewRowToSubTable(dtblMySubPayment, debtorCode.ToString(), dRowSubCompany2);
                                }
                            }
                        }
                        else
                        {
                            if (IsShowSubCompany == true)
                            {
                                searchRecord(debtorCode.ToString(), debtorCode.ToString(), dtblMySubDetail, dtblSubTable);
                                if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
                                {
                                    searchRecord(debtorCode.ToString(), debtorCode.ToString(), dtblMySubPayment, dtblTempPayment);
                                }
                            }
                        }
                    }
                    continue;
                }
                if (listDebtor.Count == 1)
                {
                    if (IsShowSubCompany == true)
                    {
                        searchRecord(listDebtor[0].ToString(), listDebtor[0].ToString(), dtblMySubDetail, dtblSubTable);
                        if ((IsShowSalesAnalysis == true) & (IsShowCollection == true))
                        {
                            searchRecord(listDebtor[0].ToString(), listDebtor[0].ToString(), dtblMySubPayment, dtblTempPayment);
                        }
                    }
                }
            }
            // Commits the copied rows, then renames DebtorTemp so that the later steps find the
            // debtor table under the Debtor name.
            mySalesAnalisisDataSet.Tables[SUBDETAILSTABLENAME].AcceptChanges();
            mySalesAnalisisDataSet.Tables[DEBTORTEMPTABLENAME].TableName = DEBTORTABLENAME;
        }
        /// <summary>
        /// Copies the rows for debtorCode from dtblMySubTable, the raw source, into dtblSubTable,
        /// the destination, tagged with GroupDebtorCode. The copy is skipped when the source has no
        /// rows for the debtor, or when the destination already holds that debtor and group pair.
        /// </summary>
        public void searchRecord(string debtorCode, string GroupDebtorCode, DataTable dtblSubTable, DataTable dtblMySubTable)
        {
            DataRow[] dRow = dtblMySubTable.Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(debtorCode) + "'");
            DataRow[] dRowGroupDebtorCode = dtblSubTable.Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(debtorCode) + "' AND GroupDebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(GroupDebtorCode) + "'");
            if ((dRow.Length != 0) && (dRowGroupDebtorCode.Length == 0))
            {
                InsertNewRowToSubTable(dtblSubTable, GroupDebtorCode, dRow);
            }
        }
        /// <summary>
        /// Each source row is first stamped with GroupDebtorCode and then imported as a copy, so
        /// the source row keeps the last code written to it, and a later call for another group
        /// overwrites it without affecting copies that were already imported.
        /// </summary>
        public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupDebtorCode, DataRow[] dRowSelected)
        {
            foreach (DataRow dRow in dRowSelected)
            {
                dRow.BeginEdit();
                dRow["GroupDebtorCode"] = GroupDebtorCode;
                dRow.EndEdit();
                dtblSubTable.ImportRow(dRow);
            }
        }
        /// <summary>
        /// Without group roll-up, each raw row is tagged with its own DebtorCode as the group code,
        /// and rows whose debtor is not in DebtorTemp are deleted. The tables are then renamed in
        /// place to DetailsSub, Debtor and, in the combined view, Payment1, without any copying.
        /// </summary>
        public void ShowSubCompanyOnly(bool IsShowSalesAnalysis, bool IsShowCollection)
        {
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = typeof(string);
            dataColumn.ColumnName = "GroupDebtorCode";
            dataColumn.Caption = "GroupDebtorCode";
            mySalesAnalisisDataSet.Tables[subTableName].Columns.Add(dataColumn);
            // Iterating this snapshot array means the Delete calls inside the loop do not change
            // the sequence being enumerated.
            DataRow[] dRowSubInvoice = mySalesAnalisisDataSet.Tables[subTableName].Select("", "", DataViewRowState.CurrentRows);
            foreach (DataRow dRow in dRowSubInvoice)
            {    
                DataRow[] dRowTempDebtor = mySalesAnalisisDataSet.Tables[DEBTORTEMPTABLENAME].Select("AccNo='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "'");
                if (dRowTempDebtor.Length != 0)
                {
                    dRow.BeginEdit();
                    dRow["GroupDebtorCode"] = dRow["DebtorCode"];
                    dRow.EndEdit();
                }
                else
                {
                    dRow.Delete();
                }
            }
            // Commits the tags and removes the deleted rows before the table is renamed to
            // DetailsSub.
            mySalesAnalisisDataSet.Tables[subTableName].AcceptChanges();
            mySalesAnalisisDataSet.Tables[subTableName].TableName = SUBDETAILSTABLENAME;
            // The debtor table is renamed before the payment loop, because that loop looks debtors
            // up under the Debtor name.
            mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTEMPTABLENAME].TableName = DEBTORTABLENAME;
            if ((IsShowSalesAnalysis == true) && (IsShowCollection == true))
            {
                dataColumn = new DataColumn();
                dataColumn.DataType = typeof(string);
                dataColumn.ColumnName = "GroupDebtorCode";
                dataColumn.Caption = "GroupDebtorCode";
                mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTEMPTABLENAME].Columns.Add(dataColumn);
                DataRow[] dRowPayment = mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTEMPTABLENAME].Select("", "", DataViewRowState.CurrentRows);
                foreach (DataRow dRow in dRowPayment)
                {
                    DataRow[] dRowDebtor = mySalesAnalisisDataSet.Tables[DEBTORTABLENAME].Select("AccNo='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "'");
                    if (dRowDebtor.Length != 0)
                    {
                        dRow.BeginEdit();
                        dRow["GroupDebtorCode"] = dRow["DebtorCode"];
                        dRow.EndEdit();
                    }
                    else
                    {
                        dRow.Delete();
                    }
                }
                mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTEMPTABLENAME].AcceptChanges();
                mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.PAYMENTTEMPTABLENAME].TableName = PAYMENTTABLENAME1;
            }
        }
		/// <summary>
		/// Builds the SQL fragment fields, runs the virtual queries in order, and records which raw
		/// table ShowGroupCompany or ShowSubCompanyOnly should work on. The queries share these
		/// fields, so each group of assignments comes right before the query that follows it. It
		/// returns true only when DebtorTemp has rows.
		/// </summary>
		public bool getDebtorSalesPayment(bool IsShowSalesAnalysis, bool IsIncludeCNDN, bool IsShowCollection, DebtorSortByOption2 SortBy2, DebtorGroupByOption2 GroupBy2, bool IsInLocalCurrency)
		{
			// Neither switch has a default, so an option value not listed keeps the fragment from
			// an earlier call, or null on the first call.
			switch (SortBy2)
			{
				case DebtorSortByOption2.AccountNo:
					mySortIDSQL = "A.AccNo AS SortID";
					break;
				case DebtorSortByOption2.CompanyName:
					mySortIDSQL = "A.CompanyName AS SortID";
					break;
				case DebtorSortByOption2.SalesAgent:
					mySortIDSQL = "A.SalesAgent AS SortID";
					break;
				case DebtorSortByOption2.AreaCode:
					mySortIDSQL = "A.AreaCode AS SortID";
					break;
                case DebtorSortByOption2.DebtorType:
					mySortIDSQL = "A.DebtorType AS SortID";
					break;
			}
			switch (GroupBy2)
			{
                case DebtorGroupByOption2.None:
                    myGroupBySQL = ", '' AS GroupID, 'None' AS GroupIDName, '' AS GroupIDDescription";
					break;
                case DebtorGroupByOption2.SalesAgent:
					myGroupBySQL = ", A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, S.Description AS GroupIDDescription";
					break;
                case DebtorGroupByOption2.AreaCode:
					myGroupBySQL = ", A.AreaCode AS GroupID, 'Area Code' AS GroupIDName, R.Description AS GroupIDDescription";
					break;
                case DebtorGroupByOption2.DebtorType:
					myGroupBySQL = ", A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, D.Description AS GroupIDDescription";
					break;
			}
            myCurrencyFieldSQL = "A.CurrencyCode";
				
			QueryDebtor();

            if (IsShowSalesAnalysis)
            {
                if (myIsShowTotalWithTax)
                {
                    myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalNetTotal),0)";
                    // The local knock-off converts KnockOffAmt by the row's local-to-document
                    // ratio, and nullif turns a zero NetTotal into NULL so the row drops out of
                    // the SUM. For example, NetTotal 100, LocalNetTotal 400 and KnockOffAmt 25
                    // give a local knock-off of 25 × 400 / 100 = 100, leaving 400 - 100 = 300.
                    myLocalKnockOffAmt = "COALESCE(SUM(p.LocalNetTotal),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalNetTotal/nullif(p.NetTotal,0))),0)";
                    myTotalAmtFieldSQL = "COALESCE(SUM(i.NetTotal),0)";
                    myKnockOffAmt = "COALESCE(SUM(p.NetTotal),0) - COALESCE(SUM(p.KnockOffAmt),0)";
                }
                else
                {
                    // Without tax, the same formulas use the Total2 and LocalTotal2 columns.
                    myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalTotal2),0)";
                    myLocalKnockOffAmt = "COALESCE(SUM(p.LocalTotal2),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalTotal2/nullif(p.Total2,0))),0)";
                    myTotalAmtFieldSQL = "COALESCE(SUM(i.Total2),0)";
                    myKnockOffAmt = "COALESCE(SUM(p.Total2),0) - COALESCE(SUM(p.KnockOffAmt),0)";
                }
                QueryInvoice();
                // Credit and debit notes are loaded only when requested, and InvoiceNetTotal then
                // folds them into the Invoice table, so the later steps see a single sales table.
                if (IsIncludeCNDN == true)
                {
                    QueryCN();
                    QueryDN();
                    InvoiceNetTotal();
                }
            }
            // When both views are on, these assignments replace the sales fragments after
            // QueryInvoice has run, and QueryPayment then runs with the payment amounts.
            if (IsShowCollection)
            {
                myLocalTotalAmtFieldSQL = "COALESCE(SUM(i.LocalPaymentAmt),0)";
                myLocalKnockOffAmt = "COALESCE(SUM(p.LocalPaymentAmt),0) - COALESCE(SUM(p.KnockOffAmt*(p.LocalPaymentAmt/nullif(p.PaymentAmt,0))),0)";
                myTotalAmtFieldSQL = "COALESCE(SUM(i.PaymentAmt),0)";
                myKnockOffAmt = "COALESCE(SUM(p.PaymentAmt),0) - COALESCE(SUM(p.KnockOffAmt),0)";
                QueryPayment();
            }
            // Reading TableName through the indexer expects the named table to have been loaded by
            // the query above it.
            if (IsShowSalesAnalysis)
            {
                subTableName = mySalesAnalisisDataSet.Tables[INVOICETABLENAME].TableName;
            }
            else
            {
                subTableName = mySalesAnalisisDataSet.Tables[PAYMENTTEMPTABLENAME].TableName;
            }
            if (mySalesAnalisisDataSet.Tables[SalesCollectionAnalysis.DEBTORTEMPTABLENAME].Rows.Count != 0)
            {
                return true;
            }
            else
            {
                return false;
            }			
		}
        /// <summary>
        /// The default value is false whatever type is passed, so the method is only suited to
        /// Boolean columns such as the Included flag.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnType)
        {
            DataColumn dColumn = new DataColumn();
            dColumn.DataType = System.Type.GetType(ColumnType);
            dColumn.ColumnName = ColumnName;
            dColumn.DefaultValue = false;
            dtblSelected.Columns.Add(dColumn);
        }
        /// <summary>
        /// Nets credit and debit notes into the Invoice table by debtor and Date: the first
        /// matching credit note is subtracted and the first matching debit note is added. For
        /// example, an invoice of 1000 with a credit note of 200 and a debit note of 50 becomes
        /// 850. Notes with no matching invoice are appended as rows of their own, with unmatched
        /// credit notes negated.
        /// </summary>
        public void InvoiceNetTotal()
        {
            DataTable dtblInvoice = mySalesAnalisisDataSet.Tables[INVOICETABLENAME];
            DataTable dtblCN = mySalesAnalisisDataSet.Tables[CNTABLENAME];
            DataTable dtblDN = mySalesAnalisisDataSet.Tables[DNTABLENAME];
            // The Included flag is added only to a non-empty table; an empty table is never
            // searched in a way that reads the column.
            if (dtblCN.Rows.Count != 0)
            {
                CreateNewColumn(dtblCN, "Included", "System.Boolean");
            }
            if (dtblDN.Rows.Count != 0)
            {
                CreateNewColumn(dtblDN, "Included", "System.Boolean");
            }
            foreach (DataRow dRow in dtblInvoice.Rows)
            {
                DataRow[] creditNoteRows = dtblCN.Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "' AND Date = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                DataRow[] debitNoteRows = dtblDN.Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "' AND Date = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                dRow.BeginEdit();
                // The TotalAmount column is made writable before it is updated, because the loaded
                // column may be read-only.
                dRow.Table.Columns["TotalAmount"].ReadOnly = false;
                if (creditNoteRows.Length != 0)
                {
                    dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(creditNoteRows[0]["TotalAmount"]);
                    dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(creditNoteRows[0]["LocalTotalAmount"]);
                    creditNoteRows[0]["Included"] = true;
                }
                if (debitNoteRows.Length != 0)
                {
                    dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(debitNoteRows[0]["TotalAmount"]);
                    dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(debitNoteRows[0]["LocalTotalAmount"]);
                    debitNoteRows[0]["Included"] = true;
                }
                dRow.EndEdit();
            }
            // A debit note with no invoice is netted against a credit note on the same debtor and
            // date, then appended. This block runs before the credit note block, because it still
            // sets the credit notes' Included flag.
            if (dtblDN.Rows.Count != 0)
            {
                // The unmatched rows are selected before the Included column is removed, so the
                // column does not travel into Invoice through ImportRow.
                DataRow[] dRows = dtblDN.Select("Included=false");
                dtblDN.Columns.Remove("Included");
                foreach (DataRow dRow in dRows)
                {
                    DataRow[] creditNoteRows = dtblCN.Select("DebtorCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["DebtorCode"].ToString()) + "' AND Date = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dRow["Date"].ToString()) + "'");
                    if (creditNoteRows.Length != 0)
                    {
                        dRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"].ToString()) - CYDETOR.Data.Convert.ToDecimal(creditNoteRows[0]["TotalAmount"].ToString());
                        dRow["LocalTotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"].ToString()) - CYDETOR.Data.Convert.ToDecimal(creditNoteRows[0]["LocalTotalAmount"].ToString());
                        creditNoteRows[0]["Included"] = true;
                    }
                    dtblInvoice.ImportRow(dRow);
                }
            }
            if (dtblCN.Rows.Count != 0)
            {
                DataRow[] dRows = dtblCN.Select("Included=false");
                dtblCN.Columns.Remove("Included");
                foreach (DataRow dRow in dRows)
                {
                    // A credit note with neither an invoice nor a debit note is appended as a
                    // negative amount: a note of 200 becomes -200.
                    dRow["TotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(dRow["TotalAmount"].ToString());
                    dRow["LocalTotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(dRow["LocalTotalAmount"].ToString());
                    dtblInvoice.ImportRow(dRow);
                }
            }
        }
		#region Existing Method

		/// <summary>
		/// Reads the debtor list from QueryIsParentDebtor, which must return a table. With group
		/// display, each group company is replaced by one list of all the accounts
		/// GetAllSubAccounts returns, and each other debtor becomes a list of one. Every account
		/// goes into myDebtorCode, duplicates included. All accounts of a group except the first
		/// one returned also go into mySubDebtorCode.
		/// </summary>
		private void FindDebtorStructure(ArrayList listParentDebtor, bool IsShowGroupCompany)
		{
			DataTable dtblDebtorParent = QueryIsParentDebtor();
			CYDETOR.TelroNex.GL.GL gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
			foreach (DataRow dRow in dtblDebtorParent.Rows)
			{				
                if (IsShowGroupCompany)
                {
                    if (dRow["IsGroupCompany"].ToString() == "T")
                    {
                        ArrayList listAllSubAccounts = gl.GetAllSubAccounts(dRow["AccNo"].ToString());
                        listParentDebtor.Add(listAllSubAccounts);
                        for (int j = 0; j < listAllSubAccounts.Count; j++)
                        {
                            myDebtorCode.Add(listAllSubAccounts[j].ToString());
                            // The first account returned for a group is left out of
                            // mySubDebtorCode, and only the remaining accounts feed the
                            // @DebtorList parameter.
                            if (j != 0)
                            {
                                mySubDebtorCode.Add(listAllSubAccounts[j].ToString());
                            }
                        }
                    }
                    else
                    {
                        ArrayList listAllSubAccounts = new ArrayList();
                        listAllSubAccounts.Add(dRow["AccNo"]);
                        listParentDebtor.Add(listAllSubAccounts);
                        myDebtorCode.Add(dRow["AccNo"]);
                    }
                }
                else
                {
                    // Without group display no lists are built, so ShowGroupCompany gets nothing
                    // to walk, and myDebtorCode simply lists every AccNo.
                    myDebtorCode.Add(dRow["AccNo"]);
                }
			}			
		}

        #endregion
        /// <summary>
        /// Must leave a table named DebtorTemp in the data set, because getDebtorSalesPayment
        /// counts its rows and the later steps rename it to Debtor.
        /// </summary>
        protected virtual void QueryDebtor()
        {
        }
        /// <summary>
        /// Must leave a table named Invoice, because getDebtorSalesPayment reads its name and
        /// InvoiceNetTotal adjusts its TotalAmount and LocalTotalAmount columns.
        /// </summary>
        protected virtual void QueryInvoice()
        {
        }
        /// <summary>
        /// Must leave a table named CN with DebtorCode, Date, TotalAmount and LocalTotalAmount
        /// columns, because InvoiceNetTotal reads these columns.
        /// </summary>
        protected virtual void QueryCN()
        {
        }
        /// <summary>
        /// Must leave a table named DN with the same columns as CN, because InvoiceNetTotal reads
        /// these columns.
        /// </summary>
        protected virtual void QueryDN()
        {
        }
        /// <summary>
        /// Must leave a table named PaymentTemp with a DebtorCode column, because ShowGroupCompany
        /// and ShowSubCompanyOnly tag and filter its rows by that column.
        /// </summary>
        protected virtual void QueryPayment()
        {
        }
        /// <summary>
        /// Runs instead of the grouping steps when no debtor was found, and leaves the tables that
        /// FormatSubTable and the relations in Inquire read.
        /// </summary>
        protected virtual void QueryZeroDebtorCodeProvided(bool IsShowSalesAnalysis, bool IsShowCollection)
        {
        }
        /// <summary>
        /// Returns null in this class, but FindDebtorStructure reads Rows from the result directly,
        /// so it needs a table with AccNo and IsGroupCompany columns.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor()
        {
            return null;
        }
	}
}
