/*
 * Builds an in-memory DataSet for an overdue letter: a Debtor master table whose AccNo links to a
 * SubDetail table of overdue invoices and debit notes through GroupDebtorCode. Create returns the
 * SQL Server subclass; the rest of the class reads the DebtorTemp, Invoice, DN and post-dated
 * cheque tables that its overrides of the empty Query methods must fill, using the shared command
 * and the SQL fragments held in fields. Inquire sets the order: it resolves the debtor group
 * structure, queries documents, can copy sub-company documents under their parent, merges DN rows
 * into the Invoice table (renamed SubDetail), builds the Debtor table, converts amounts to local
 * currency and totals each debtor. Each step looks up the previous step's tables by name in
 * myOverdueLetterDataSet, so the calls must stay in this sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    /// <summary>
    /// Holds the state of one Inquire call in fields, so the subclass query overrides can read the
    /// filters, sort fragments, report date and command that Inquire set before calling them.
    /// </summary>
    public class AROverdueLetter
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        private bool IsReportBuilder;
        /// <summary>
        /// Replaced by a new DataSet on every Inquire call, so each new column, primary key and the
        /// relation are added to fresh tables and a second call does not hit duplicate names.
        /// </summary>
        protected System.Data.DataSet myOverdueLetterDataSet;
        /// <summary>
        /// Every debtor account code found by FindDebtorStructure, including every sub account of a
        /// group company when groups are shown.
        /// </summary>
        protected System.Collections.ArrayList myDebtorCode;
        protected System.DateTime myReportDate;
        protected string subTableName;
        protected string myWhereSQL;             //For Debtor sql
        protected string mySortIDSQL;
        protected string myDetailSortIDSQL;
        protected string myFilterSalesAgent;
        protected System.Data.SqlClient.SqlCommand myCmd;
        protected System.Collections.ArrayList mySubDebtorCode;
        protected Filter myDebtorFilter;
        protected Filter mySalesAgentFilter;
        protected Filter myDebtorTypeFilter;
        protected Filter myAreaFilter;
        protected Filter myCurrencyFilter;
        /// <summary>
        /// Set to true by InLocalCurrency once at least one debtor's currency matches a row of the
        /// local currency table; reset to false at the start of each Inquire.
        /// </summary>
        private bool myGotCurrencyConvert;
        /// <summary>
        /// Names under which the tables are looked up in the DataSet; the Invoice table is renamed
        /// to SubDetail by GenerateSubDetailTable, so after that step INVOICETABLENAME no longer
        /// finds a table.
        /// </summary>
        public const string DEBTORTEMPTABLENAME = "DebtorTemp";
        public const string DEBTORTABLENAME = "Debtor";           //For Overdue Letter
        public const string INVOICETABLENAME = "Invoice";
        public const string DNTABLENAME = "DN";
        public const string POSTDATEDCHQINVOICETABLENAME = "PostDatedChqInvoice";
        public const string POSTDATEDCHQDNTTABLENAME = "PostDatedChqDN";
        public const string SUBDETAILSTABLENAME = "SubDetail";

        #region GetSet
        public System.Data.DataSet OverdueLetterDataSet
        {
            get { return myOverdueLetterDataSet; }
        }
        public bool GotCurrencyConvert
        {
            get { return myGotCurrencyConvert; }
        }

        #endregion

        /// <summary>
        /// Protected so that instances come from Create, which also sets myDBSetting before any
        /// other method needs it.
        /// </summary>
        protected AROverdueLetter() { }

        /// <summary>
        /// Only DBServerType.MSSQL is accepted; any other server type throws ArgumentException
        /// before an instance is returned.
        /// </summary>
        public static AROverdueLetter Create(CYDETOR.Data.DBSetting dbSetting)
        {
            AROverdueLetter myRet;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                myRet = new AROverdueLetterSql();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            myRet.myDBSetting = dbSetting;
            return myRet;
        }

        /// <summary>
        /// Gives the query overrides a "TOP 20 " prefix for their SELECT when Inquire was called
        /// with IsReportBuilder true, limiting each query to 20 rows; otherwise returns an empty
        /// string.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if (this.IsReportBuilder)
            {
                return "TOP 20 ";
            }
            return "";
        }

        /// <summary>
        /// Overwrites all per-call fields before any query runs, because the query overrides and
        /// later steps read them rather than taking arguments.
        /// </summary>
        public void Inquire(string whereSQL, System.Data.SqlClient.SqlCommand cmd, Filter DebtorFilter, Filter SalesAgentFilter,
            Filter AreaFilter, Filter CurrencyFilter, Filter DebtorTypeFilter, System.DateTime reportDate, System.Data.DataTable dtblLocalCurrency,
            bool IsShowGroupCompany, bool IsShowSubCompany, bool IsInLocalCurrency, bool IsShowPostDatedCheque, bool IsReportBuilder,
            OverdueLetterSortOption SortBy, OverdueLetterDetailSortOption DetailSortBy, bool CurrencyVisible, string FilterSalesAgent)
        {
            this.IsReportBuilder = IsReportBuilder;
            myOverdueLetterDataSet = new System.Data.DataSet();
            myReportDate = reportDate;
            myWhereSQL = whereSQL;
            myCmd = cmd;
            mySubDebtorCode = new System.Collections.ArrayList();
            myDebtorFilter = DebtorFilter;
            mySalesAgentFilter = SalesAgentFilter;
            myDebtorTypeFilter = DebtorTypeFilter;
            myAreaFilter = AreaFilter;
            myCurrencyFilter = CurrencyFilter;
            myGotCurrencyConvert = false;
            myFilterSalesAgent = FilterSalesAgent;
            myDebtorCode = new System.Collections.ArrayList();

            System.Collections.ArrayList listParentDebtor = new System.Collections.ArrayList();
            // Must run before GetInquiry: it fills myDebtorCode and mySubDebtorCode, which the
            // queries and the @DebtorList parameter depend on.
            FindDebtorStructure(listParentDebtor, IsShowGroupCompany);

            // Add parameter after select all debtors
            if (this.mySubDebtorCode.Count != 0)
                myCmd.Parameters.AddWithValue("@DebtorList", StringHelper.ToList2String((string[])mySubDebtorCode.ToArray(typeof(string))));
            // Returns false when both Invoice and DN have no rows; then none of the grouping,
            // merging or totalling steps run and QueryZeroDebtorCodeProvided produces the tables
            // instead.
            if (GetInquiry(IsShowPostDatedCheque, SortBy, DetailSortBy))    // Get Outstanding Invoice for each debtor
            {
                if (IsShowGroupCompany)         // Combine the parent and its sub companies into the same group
                    ShowGroupCompany(listParentDebtor, IsShowSubCompany, IsShowPostDatedCheque);
                // Must come after ShowGroupCompany, which still looks up the tables by the names
                // Invoice and DN that this step removes by renaming.
                GenerateSubDetailTable();
                // Builds the Debtor table only from debtors that appear as GroupDebtorCode in
                // SubDetail, so the totals and currency steps below work only on debtors with
                // documents to show.
                SummaryTables(IsShowPostDatedCheque);
                if (IsInLocalCurrency)
                    InLocalCurrency(dtblLocalCurrency);
                SumUpAmountDue(IsInLocalCurrency);
            }
            else
            {
                QueryZeroDebtorCodeProvided(IsShowPostDatedCheque);
            }

            // Runs in both branches, so SubDetail must exist even when GetInquiry returned false;
            // the same holds for Debtor at the relation below.
            FilterByModuleController(CurrencyVisible, IsShowPostDatedCheque);

            // DataSet.Relations.Add also creates a unique constraint on Debtor.AccNo and a foreign
            // key on SubDetail.GroupDebtorCode, so every GroupDebtorCode must match a Debtor row,
            // which SummaryTables ensures in the normal branch.
            DataColumn parentColumn = myOverdueLetterDataSet.Tables[DEBTORTABLENAME].Columns["AccNo"];
            DataColumn childColumn = myOverdueLetterDataSet.Tables[SUBDETAILSTABLENAME].Columns["GroupDebtorCode"];
            myOverdueLetterDataSet.Relations.Add("Overdue Letter", parentColumn, childColumn); //Col for master-detail
        }
        
        /// <summary>
        /// Drops the document CurrencyCode column from SubDetail when currency is not to be shown;
        /// it runs after every step that fills that column, since removing it earlier would make
        /// the row copies fail.
        /// </summary>
        private void FilterByModuleController(bool CurrencyVisible, bool IsShowPostDatedCheque)
        {
            DataTable dtblSubDetail = OverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];

            if (!CurrencyVisible)
            {
                dtblSubDetail.Columns.Remove("CurrencyCode");
                dtblSubDetail.AcceptChanges();
            }
        }

        /// <summary>
        /// Each row of dtblLocalCurrency supplies a CurrencyCode and BankBuyRate; the rate is
        /// chosen by the currency of the debtor (Debtor.CurrencyCode), not of the document, and
        /// applied to every SubDetail row grouped under those debtors.
        /// </summary>
        private void InLocalCurrency(DataTable dtblLocalCurrency)
        {
            foreach (DataRow dRow in dtblLocalCurrency.Rows)
            {
                string currencyCode = "";
                string myWhereDebtor = "";

                // Selects debtors billed in this currency; with none selected, nothing is
                // converted for this rate row.
                DataRow[] dRowSelected = myOverdueLetterDataSet.Tables[DEBTORTABLENAME].Select("CurrencyCode='" + StringHelper.ToSingleQuoteString(dRow["CurrencyCode"].ToString()) + "'");
                currencyCode = "";
                myWhereDebtor = "";

                if (dRowSelected.Length != 0)
                {
                    myGotCurrencyConvert = true;
                    foreach (DataRow dr in dRowSelected)
                    {
                        currencyCode += ",'" + StringHelper.ToSingleQuoteString(dr["AccNo"].ToString()) + "'";
                    }
                    // Drops the leading comma: for debtors A and B the loop yields ",'A','B'" and
                    // this leaves "'A','B'" for the IN filter.
                    currencyCode = currencyCode.Substring(1, currencyCode.Length - 1);
                    //Converting In Local Currency
                    myWhereDebtor = "GroupDebtorCode IN(" + currencyCode + ")";
                    DataTable dtblSub = OverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];

                    if (!dtblSub.Columns.Contains("LocalCurrencyAmountDue"))
                        CreateNewColumn(dtblSub, "LocalCurrencyAmountDue", "Amount Due (Local Currency)", "System.Decimal");
                    // Example: AmountDue 100 with BankBuyRate 4.2 gives 420, then rounded by the
                    // currency rounding of DecimalSetting.
                    foreach (DataRow currencyRow in dtblSub.Select(myWhereDebtor))
                    {
                        currencyRow.BeginEdit();
                        // Zero amounts are skipped here and receive AmountDue (zero) from the fill
                        // loop below.
                        if (!Decimal.Equals(CYDETOR.Data.Convert.ToDecimal(currencyRow["AmountDue"]), Decimal.Zero))
                        {
                            currencyRow["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(currencyRow["AmountDue"]) * CYDETOR.Data.Convert.ToDecimal(dRow["BankBuyRate"]);
                            currencyRow["LocalCurrencyAmountDue"] = DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(currencyRow["LocalCurrencyAmountDue"]);
                        }
                        currencyRow.EndEdit();
                    };

                    // Covers every SubDetail row, not only this currency's debtors, so documents
                    // of debtors with no matching rate keep their unconverted AmountDue as the
                    // local amount.
                    foreach (DataRow myRow in dtblSub.Rows)
                        if (myRow["LocalCurrencyAmountDue"] is System.DBNull)
                            myRow["LocalCurrencyAmountDue"] = myRow["AmountDue"];

                    dtblSub.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Needs a Debtor table without TotalAmountDue and LocalCurrencyAmountDue columns, because
        /// CreateNewColumn throws DuplicateNameException on a repeated name; each Inquire supplies
        /// a fresh table.
        /// </summary>
        private void SumUpAmountDue(bool IsInLocalCurrency)
        {
            DataTable dtblDebtor = OverdueLetterDataSet.Tables[DEBTORTABLENAME];
            DataTable dtblSubDetail = OverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];
            object TotalInLocal = new object();
            object Total = new object();

            CreateNewColumn(dtblDebtor, "TotalAmountDue", "Total Amount Due", "System.Decimal");
            if (IsInLocalCurrency)
            {
                CreateNewColumn(dtblDebtor, "LocalCurrencyAmountDue", "Total Amount Due(Local Currency)", "System.Decimal");
            }

            foreach (DataRow dRow in dtblDebtor.Rows)
            {
                dRow.BeginEdit();
                // DataTable.Compute sums AmountDue across all SubDetail rows grouped under this
                // debtor, including copies made from sub companies; for documents of 100 and 50
                // the total is 150.
                Total = dtblSubDetail.Compute("SUM(AmountDue)", "GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dRow["AccNo"].ToString()) + "'");
                dRow["TotalAmountDue"] = CYDETOR.Data.Convert.ToDecimal(Total);
                //Sum up in Local if Converted,and CurrencyCode Not IN Local Currency

                if (IsInLocalCurrency)
                {
                    // Starts the local total equal to the unconverted total, which stays as the
                    // result for debtors already in local currency or when no conversion column
                    // was created.
                    dRow["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(Total);
                }
                // For a foreign-currency debtor the row is relabelled with the local currency code
                // and its local total becomes the sum of the rounded converted lines, e.g. 420 +
                // 210 = 630 for lines of 100 and 50 at a rate of 4.2.
                if (IsInLocalCurrency && dtblSubDetail.Columns.Contains("LocalCurrencyAmountDue") && !dRow["CurrencyCode"].ToString().Equals(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode))
                {
                    dRow["CurrencyCode"] = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
                    TotalInLocal = dtblSubDetail.Compute("SUM(LocalCurrencyAmountDue)", "GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(dRow["AccNo"].ToString()) + "'");
                    dRow["LocalCurrencyAmountDue"] = CYDETOR.Data.Convert.ToDecimal(TotalInLocal);
                }
                dRow.EndEdit();
            }
            dtblDebtor.AcceptChanges();
        }

        /// <summary>
        /// ColumnType is resolved with Type.GetType, so it must be a type name such as
        /// "System.Decimal"; adding a name the table already has throws DuplicateNameException.
        /// </summary>
        public void CreateNewColumn(DataTable dtblSelected, string ColumnName, string ColumnCaption, string ColumnType)
        {
            DataColumn colOutstanding = new DataColumn();
            colOutstanding.DataType = System.Type.GetType(ColumnType);
            colOutstanding.ColumnName = ColumnName;
            colOutstanding.Caption = ColumnCaption;
            dtblSelected.Columns.Add(colOutstanding);
        }

        /// <summary>
        /// Clones the DebtorTemp schema as the new Debtor table and keys both tables by AccNo so
        /// Rows.Find and Rows.Contains can match SubDetail rows to debtors.
        /// </summary>
        private void SummaryTables(bool IsShowPostDatedCheque)
        {
            DataTable dtblDebtorTemp = OverdueLetterDataSet.Tables[DEBTORTEMPTABLENAME];
            DataTable dtblSubDetail = OverdueLetterDataSet.Tables[SUBDETAILSTABLENAME];
            DataTable dtblDebtor = OverdueLetterDataSet.Tables[DEBTORTEMPTABLENAME].Clone();
            dtblDebtor.TableName = DEBTORTABLENAME;
            OverdueLetterDataSet.Tables.Add(dtblDebtor);
            DataColumn[] key = new DataColumn[1];
            key[0] = dtblDebtor.Columns["AccNo"];
            dtblDebtor.PrimaryKey = key;

            DataColumn[] key1 = new DataColumn[1];
            key1[0] = dtblDebtorTemp.Columns["AccNo"];
            dtblDebtorTemp.PrimaryKey = key1;
            if(dtblSubDetail.Rows.Count != 0)
            {
                foreach (DataRow dRowSelected in dtblSubDetail.Rows)
                {
                    DataRow findRow = dtblDebtorTemp.Rows.Find(dRowSelected["GroupDebtorCode"]);

                    // Imports each debtor once however many documents it has, e.g. three SubDetail
                    // rows with GroupDebtorCode A add one Debtor row A.
                    if (!dtblDebtor.Rows.Contains(dRowSelected["GroupDebtorCode"]))
                        dtblDebtor.ImportRow(findRow);
                }
                dtblDebtor.AcceptChanges();
            }
        }

        // listParentDebtor = all of the sub company under the parent debtor
        private void ShowGroupCompany(System.Collections.ArrayList listParentDebtor, bool IsShowSubCompany, bool IsShowPostDatedCheque)
        {
            string whereDebtor;
            DataTable dtblDebtorTemp = OverdueLetterDataSet.Tables[DEBTORTEMPTABLENAME];
            DataTable dtblInvoice = OverdueLetterDataSet.Tables[INVOICETABLENAME];
            DataTable dtblDN = OverdueLetterDataSet.Tables[DNTABLENAME];
            DataRow[] dRowSelected;
            DataTable dtblSelected = new DataTable();
            CYDETOR.TelroNex.GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
            // Each entry is one debtor's list from FindDebtorStructure; single-entry lists
            // (debtors that are not group companies) are skipped because they have nothing to
            // regroup.
            foreach (System.Collections.ArrayList myRowChild in listParentDebtor)
            {
                if (myRowChild.Count > 1)    // Get all of the sub company
                {
                    whereDebtor = "AccNo IN(" + ArrayListToString(myRowChild) + ")";
                    dRowSelected = dtblDebtorTemp.Select(whereDebtor); // From select all debtor -> select all group debtor

                    // Copy of only this group's debtors, keyed by AccNo, so Find below can read
                    // each code's IsGroupCompany flag; every code in the list must be among the
                    // queried debtors, since the Find result is dereferenced directly.
                    DataTable dtblSub = dtblDebtorTemp.Clone();
                    DataColumn[] key = new DataColumn[1];
                    key[0] = dtblSub.Columns["AccNo"];
                    dtblSub.PrimaryKey = key;

                    if (dRowSelected.Length != 0)
                        foreach (DataRow drow in dRowSelected)
                            dtblSub.ImportRow(drow);

                    foreach (object debtorCode in myRowChild)
                    {
                        // For a group company, the documents of its sub accounts (excluding its
                        // own) are copied into the same table with GroupDebtorCode set to this
                        // company, so they later total and print under it.
                        if (dtblSub.Rows.Find(debtorCode)["IsGroupCompany"].ToString().Equals("T"))
                        {
                            System.Collections.ArrayList mySubDebtorCode = myGL.GetAllSubAccounts(debtorCode.ToString());//Get All Sub company Of the parent debtor

                            whereDebtor = "DebtorCode IN(" + ArrayListToString(mySubDebtorCode) + ") AND DebtorCode <> '" + StringHelper.ToSingleQuoteString(debtorCode.ToString()) + "'";
                            dRowSelected = dtblInvoice.Select(whereDebtor);

                            // Rows already carrying this company as GroupDebtorCode mean its
                            // copies were made earlier in the loop, so the copy is skipped to
                            // avoid counting the same documents twice.
                            DataRow[] dRowInserted = dtblInvoice.Select(whereDebtor + " AND GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode.ToString()) + "'");
                            if (!(dRowSelected.Length == 0) && dRowInserted.Length == 0)
                                this.InsertNewRowToSubTable(dtblInvoice, debtorCode.ToString(), dRowSelected);

                            dRowSelected = dtblDN.Select(whereDebtor);
                            dRowInserted = dtblDN.Select(whereDebtor + " AND GroupDebtorCode = '" + StringHelper.ToSingleQuoteString(debtorCode.ToString()) + "'");
                            if (!(dRowSelected.Length == 0) && dRowInserted.Length == 0)
                                this.InsertNewRowToSubTable(dtblDN, debtorCode.ToString(), dRowSelected);
                        }
                    }
                }
            }

            // After the copy, the sub-company original rows are those where DebtorCode equals
            // GroupDebtorCode and DebtorCode is a sub-account. Deleting them leaves only the copies
            // under the parent, which hides the sub-company breakdown. Parent-owned documents are
            // kept.
            if (!IsShowSubCompany && this.mySubDebtorCode.Count != 0)
            {
                whereDebtor = "DebtorCode = GroupDebtorCode AND DebtorCode IN(" + ArrayListToString(this.mySubDebtorCode) + ")";
                RemoveRow(whereDebtor, dtblInvoice);
                RemoveRow(whereDebtor, dtblDN);
            }
        }

        /// <summary>
        /// Deleted rows are committed by AcceptChanges, which removes them from the table, so later
        /// Select, Compute and ImportRow calls no longer see them.
        /// </summary>
        public void RemoveRow(string whereSQL, DataTable dtblSubDetail)
        {
            if (dtblSubDetail.Rows.Count != 0)
            {
                foreach (DataRow myRow in dtblSubDetail.Select(whereSQL))
                {
                    myRow.Delete();
                }
                dtblSubDetail.AcceptChanges();
            }
        }

        /// <summary>
        /// Copies only original rows (DebtorCode equal to GroupDebtorCode), never earlier copies,
        /// using the column set of payment rows (PaymentAmt, ChequeNo, KnockOffDocNo and the like)
        /// rather than invoice rows.
        /// </summary>
        public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupDebtorCode, DataRow[] dRowSelected, bool IsShowPostDatedCheque)
        {
            foreach (DataRow myRow in dRowSelected)
            {
                if (myRow["DebtorCode"].ToString().Equals(myRow["GroupDebtorCode"].ToString()))
                {
                    InsertTableRow(myRow, dtblSubTable, GroupDebtorCode, IsShowPostDatedCheque);
                }
            }
        }

        /// <summary>
        /// Copies only original rows (DebtorCode equal to GroupDebtorCode) into the same table
        /// under the given group code, so copies of copies are never made; ShowGroupCompany uses
        /// this overload.
        /// </summary>
        public void InsertNewRowToSubTable(DataTable dtblSubTable, string GroupDebtorCode, DataRow[] dRowSelected)
        {
            foreach (DataRow myRow in dRowSelected)
            {
                if (myRow["DebtorCode"].ToString().Equals(myRow["GroupDebtorCode"].ToString()))
                {
                    InsertTableRow(myRow, dtblSubTable, GroupDebtorCode);
                }
            }
        }

        /// <summary>
        /// Builds a quoted, comma-separated list for DataTable filters, e.g. A and B give
        /// "'A','B'".
        /// </summary>
        private string ArrayListToString(System.Collections.ArrayList listDebtor)
        {
            string debtorList = "";
            for (int i = 0; i < listDebtor.Count; i++)
            {
                debtorList += ",'" + StringHelper.ToSingleQuoteString(listDebtor[i].ToString()) + "'";
            }
            // The list must not be empty: with no entries debtorList is "" and Substring(1, -1)
            // throws ArgumentOutOfRangeException; the callers guard with count checks.
            debtorList = debtorList.Substring(1, debtorList.Length - 1);
            return debtorList;
        }

        /// <summary>
        /// Sets the debtor sort fragment before QueryDebtor runs, then fetches invoices before DNs;
        /// each of those two methods resets the detail sort fragment for its own query.
        /// </summary>
        private bool GetInquiry(bool IsShowPostDatedCheque, OverdueLetterSortOption SortBy, OverdueLetterDetailSortOption DetailSortBy)
        {
            if(SortBy == OverdueLetterSortOption.DebtorCode)
            {
                mySortIDSQL = "Debtor.AccNo AS SortID";
            }
            else
            {
                mySortIDSQL = "Debtor.CompanyName AS SortID";
            }
            QueryDebtor();      //Select from select * from Debtor where .....

            GetInvoiceOverdue(IsShowPostDatedCheque, DetailSortBy);
            GetDNOverdue(IsShowPostDatedCheque, DetailSortBy);

            if (myOverdueLetterDataSet.Tables["Invoice"].Rows.Count == 0 && myOverdueLetterDataSet.Tables["DN"].Rows.Count == 0)    // No Transaction To Show
                return false;
            else
                return true;
        }

        /// <summary>
        /// Moves the DN rows into the Invoice table by ImportRow (matched by column name) and
        /// renames that table, so SubDetail holds both document kinds for the relation and the
        /// totals.
        /// </summary>
        private void GenerateSubDetailTable()
        {
            DataTable dtblSub = OverdueLetterDataSet.Tables[INVOICETABLENAME];
            foreach (DataRow dRow in OverdueLetterDataSet.Tables[DNTABLENAME].Rows)
            {
                dtblSub.ImportRow(dRow);
            }
            dtblSub.AcceptChanges();
            dtblSub.TableName = SUBDETAILSTABLENAME;  //Set Tables Name
        }

        private void GetInvoiceOverdue(bool IsShowPostDatedCheque, OverdueLetterDetailSortOption DetailSortBy)
        {
            if(DetailSortBy == OverdueLetterDetailSortOption.DocumentNo)
            {
                myDetailSortIDSQL = "I.DocNo AS DetailSortID";
            }
            else if(DetailSortBy == OverdueLetterDetailSortOption.InvoiceDate)
            {
                myDetailSortIDSQL = "I.DocDate AS DetailSortID";
            }
            else if(DetailSortBy == OverdueLetterDetailSortOption.Age)
            {
                myDetailSortIDSQL = "DATEDIFF(day,I.DueDate,@ReportDate) AS DetailSortID";
            }
            else if(DetailSortBy == OverdueLetterDetailSortOption.AmountDue)
            {
                myDetailSortIDSQL = "I.Outstanding AS DetailSortID";
            }
            QueryInvoice();

            // When post-dated cheques are hidden, each post-dated row's Amount is merged into the
            // invoice list by DocKey.
            if (!IsShowPostDatedCheque)
            {
                QueryPostDatedCHQInvoice();
                DataTable dtblInvoice = OverdueLetterDataSet.Tables[INVOICETABLENAME];
                DataTable dtblPostInvoice = OverdueLetterDataSet.Tables[POSTDATEDCHQINVOICETABLENAME];
                DataColumn[] key = new DataColumn[1];
                key[0] = dtblInvoice.Columns["DocKey"];
                // Rows.Find needs a primary key; this key stays on the table, which is why the
                // group-copy inserts clear it before adding rows that repeat a DocKey.
                dtblInvoice.PrimaryKey = key;

                foreach (DataRow postDatedRow in dtblPostInvoice.Rows)
                {
                    DataRow findRow = dtblInvoice.Rows.Find(postDatedRow["DocKey"]);
                    if (findRow == null)
                    {
                        this.InsertTableRow(postDatedRow, dtblInvoice);
                    }
                    else
                    {
                        findRow.BeginEdit();
                        // Adds the post-dated Amount to the matching invoice's AmountDue, e.g. 300
                        // + 100 gives 400; a DocKey with no invoice row becomes a new row whose
                        // AmountDue is that Amount.
                        findRow["AmountDue"] = CYDETOR.Data.Convert.ToDecimal(findRow["AmountDue"]) + CYDETOR.Data.Convert.ToDecimal(postDatedRow["Amount"]);
                        findRow.EndEdit();
                        findRow.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as GetInvoiceOverdue applied to debit notes, with the DN and PostDatedChqDN
        /// tables; it resets the detail sort fragment so QueryDN sees the chosen option.
        /// </summary>
        private void GetDNOverdue(bool IsShowPostDatedCheque, OverdueLetterDetailSortOption DetailSortBy)
        {
            if (DetailSortBy == OverdueLetterDetailSortOption.DocumentNo)
            {
                myDetailSortIDSQL = "I.DocNo AS DetailSortID";
            }
            else if (DetailSortBy == OverdueLetterDetailSortOption.InvoiceDate)
            {
                myDetailSortIDSQL = "I.DocDate AS DetailSortID";
            }
            else if (DetailSortBy == OverdueLetterDetailSortOption.Age)
            {
                myDetailSortIDSQL = "DATEDIFF(day,I.DueDate,@ReportDate) AS DetailSortID";
            }
            else if (DetailSortBy == OverdueLetterDetailSortOption.AmountDue)
            {
                myDetailSortIDSQL = "I.Outstanding AS DetailSortID";
            }
            QueryDN();

            if (!IsShowPostDatedCheque)
            {
                QueryPostDatedCHQDN();
                DataTable dtblDN = OverdueLetterDataSet.Tables[DNTABLENAME];
                DataTable dtblPostDatedDN = OverdueLetterDataSet.Tables[POSTDATEDCHQDNTTABLENAME];
                DataColumn[] key = new DataColumn[1];
                key[0] = dtblDN.Columns["DocKey"];
                dtblDN.PrimaryKey = key;

                foreach (DataRow postDatedRow in dtblPostDatedDN.Rows)
                {
                    DataRow findRow = dtblDN.Rows.Find(postDatedRow["DocKey"]);
                    if (findRow == null)
                    {
                        this.InsertTableRow(postDatedRow, dtblDN);
                    }
                    else
                    {
                        findRow.BeginEdit();
                        findRow["AmountDue"] = CYDETOR.Data.Convert.ToDecimal(findRow["AmountDue"]) + CYDETOR.Data.Convert.ToDecimal(postDatedRow["Amount"]);
                        findRow.EndEdit();
                        findRow.AcceptChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Turns a post-dated cheque row into a document row: the source Amount becomes AmountDue
        /// and the source GroupDebtorCode is kept; each added row is committed at once.
        /// </summary>
        private void InsertTableRow(DataRow myRow, DataTable destinationTable)
        {
            DataRow myNewRow = destinationTable.NewRow();
            myNewRow.BeginEdit();
            myNewRow["DebtorCode"] = myRow["DebtorCode"];
            myNewRow["DocKey"] = myRow["DocKey"];
            myNewRow["DocNo"] = myRow["DocNo"];
            myNewRow["DocDate"] = myRow["DocDate"];
            myNewRow["DisplayTerm"] = myRow["DisplayTerm"];
            myNewRow["DueDate"] = myRow["DueDate"];
            myNewRow["Description"] = myRow["Description"];
            myNewRow["SalesAgent"] = myRow["SalesAgent"];
            myNewRow["CurrencyCode"] = myRow["CurrencyCode"];
            myNewRow["AmountDue"] = myRow["Amount"];
            myNewRow["Type"] = myRow["Type"];
            myNewRow["Age"] = myRow["Age"];
            myNewRow["GroupDebtorCode"] = myRow["GroupDebtorCode"];
            myNewRow.EndEdit();
            destinationTable.Rows.Add(myNewRow);
            destinationTable.AcceptChanges();
        }

        /// <summary>
        /// Copies a document row under another group code; the primary key is cleared first because
        /// the copy keeps the original DocKey, and with the DocKey key still in place Rows.Add
        /// would throw ConstraintException.
        /// </summary>
        private void InsertTableRow(DataRow myRow, DataTable destinationTable, string GroupDebtorCode)
        {
            destinationTable.PrimaryKey = null;
            DataRow myNewRow = destinationTable.NewRow();
            myNewRow.BeginEdit();
            myNewRow["DebtorCode"] = myRow["DebtorCode"];
            myNewRow["DocKey"] = myRow["DocKey"];
            myNewRow["DocNo"] = myRow["DocNo"];
            myNewRow["DocDate"] = myRow["DocDate"];
            myNewRow["DisplayTerm"] = myRow["DisplayTerm"];
            myNewRow["DueDate"] = myRow["DueDate"];
            myNewRow["Description"] = myRow["Description"];
            myNewRow["SalesAgent"] = myRow["SalesAgent"];
            myNewRow["CurrencyCode"] = myRow["CurrencyCode"];
            myNewRow["AmountDue"] = myRow["AmountDue"];
            myNewRow["Type"] = myRow["Type"];
            myNewRow["Age"] = myRow["Age"];
            myNewRow["GroupDebtorCode"] = GroupDebtorCode;
            myNewRow.EndEdit();
            destinationTable.Rows.Add(myNewRow);
            destinationTable.AcceptChanges();
        }

        /// <summary>
        /// Same as the three-argument form but for tables with payment columns; it also clears the
        /// primary key so a repeated DocKey can be added.
        /// </summary>
        private void InsertTableRow(DataRow myRow, DataTable destinationTable, string GroupDebtorCode, bool IsShowPostDatedCheque)
        {
            destinationTable.PrimaryKey = null;
            DataRow myNewRow = destinationTable.NewRow();
            myNewRow.BeginEdit();
            myNewRow["DebtorCode"] = myRow["DebtorCode"];
            myNewRow["DocKey"] = myRow["DocKey"];
            myNewRow["DocNo"] = myRow["DocNo"];
            myNewRow["DocDate"] = myRow["DocDate"];
            myNewRow["SalesAgent"] = myRow["SalesAgent"];
            myNewRow["CurrencyCode"] = myRow["CurrencyCode"];
            myNewRow["PaymentAmt"] = myRow["PaymentAmt"];
            myNewRow["ChequeNo"] = myRow["ChequeNo"];
            myNewRow["CurrencySymbol"] = myRow["CurrencySymbol"];
            myNewRow["DebtorCurrencyCode"] = myRow["DebtorCurrencyCode"];
            myNewRow["KnockOffDocNo"] = myRow["KnockOffDocNo"];
            myNewRow["GroupDebtorCode"] = GroupDebtorCode;
            myNewRow.EndEdit();
            destinationTable.Rows.Add(myNewRow);
            destinationTable.AcceptChanges();
        }

        /// <summary>
        /// For a group company, GetAllSubAccounts results all go to myDebtorCode, all but the first
        /// go to the mySubDebtorCode field, and the whole list goes to listParentDebtor; e.g. a
        /// result A, B, C gives B and C as sub debtors. The inner local of the same name shadows
        /// the field, hence this.mySubDebtorCode.
        /// </summary>
        private void FindDebtorStructure(System.Collections.ArrayList listParentDebtor, bool IsShowGroupCompany)
        {
            DataTable dtblDebtorTemp = QueryIsParentDebtor();
            CYDETOR.TelroNex.GL.GL myGL = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);

            foreach (DataRow dRow in dtblDebtorTemp.Rows)
            {
                if (IsShowGroupCompany)
                {
                    // Without group display each debtor is added alone and listParentDebtor stays
                    // empty, so ShowGroupCompany has nothing to regroup.
                    if (dRow["IsGroupCompany"].ToString().Equals("T"))
                    {
                        System.Collections.ArrayList mySubDebtorCode = myGL.GetAllSubAccounts(dRow["AccNo"].ToString());
                        listParentDebtor.Add(mySubDebtorCode);

                        for (int i = 0; i < mySubDebtorCode.Count; i++)
                        {
                            myDebtorCode.Add(mySubDebtorCode[i].ToString());
                            if(i != 0)
                                this.mySubDebtorCode.Add(mySubDebtorCode[i].ToString());
                        }
                    }
                    else
                    {
                        System.Collections.ArrayList mySubDebtorCode = new System.Collections.ArrayList();
                        mySubDebtorCode.Add(dRow["AccNo"]);
                        listParentDebtor.Add(mySubDebtorCode);
                        myDebtorCode.Add(dRow["AccNo"]);
                    }
                }
                else
                {
                    myDebtorCode.Add(dRow["AccNo"]);
                }
            }
        }

        /// <summary>
        /// Base versions do nothing; the subclass built by Create overrides them to load the tables
        /// that the rest of this class looks up by name.
        /// </summary>
        protected virtual void QueryDebtor()
        {
        }

        protected virtual void QueryInvoice()
        {
        }

        protected virtual void QueryDN()
        {
        }

        protected virtual void QueryPostDatedCHQInvoice()
        {
        }

        protected virtual void QueryPostDatedCHQDN()
        {
        }

        /// <summary>
        /// Called when no invoice or DN rows were found; it must leave Debtor and SubDetail tables
        /// in the DataSet, because Inquire then reads both.
        /// </summary>
        protected virtual void QueryZeroDebtorCodeProvided(bool IsShowPostDatedCheque)
        {
        }

        /// <summary>
        /// Must return the debtor rows with AccNo and IsGroupCompany; FindDebtorStructure iterates
        /// the result directly, so the base null is not usable.
        /// </summary>
        protected virtual DataTable QueryIsParentDebtor()
        {
            return null;
        }
    }
}
