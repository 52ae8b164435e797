/*
 * Builds a sales analysis inside a DataSet: for each grouping key and currency it combines
 * brought-forward totals with IV, CS, CN, DN and, optionally, OS document totals, then derives
 * sales, returns, net and carried-forward figures. Inquire stores the SQL fragments in fields. It
 * then runs a brought-forward method and a current-period method for the chosen report type; both
 * are expected to add one table per document type, but in this class they are empty virtuals, and
 * Create instantiates SalesAnalysisByDocumentSql. SumUpAllTables then fixes the key (GroupID1..n
 * plus CurrencyCode), collapses BalanceBF and merges every table into TempSales, negating CN
 * values in place. SummaryTable turns TempSales into SalesAnalysis, adds one amount and one
 * quantity column per source table, and computes the totals. The shared groupID array is set only
 * by SumUpAllTables, so every later step depends on it having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    /// <summary>
    /// Holds the merge and summary logic shared by every report type. The constructor is protected,
    /// so code outside subclasses gets an instance through Create, which also fills the settings
    /// and the POS flag.
    /// </summary>
    public class SalesAnalysisByDocument
    {
        /// <summary>
        /// Assigned by Create, which also reads the general setting and the POS flag from it.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Set on each Inquire call; it decides whether ReportBuilderString returns a row limit.
        /// </summary>
        private bool IsReportBuilder;
        /// <summary>
        /// Inquire replaces this with a new DataSet on every call, so tables from an earlier
        /// inquiry never mix with the next one. This matters because table names must be unique
        /// within a DataSet and CN rows are negated in place.
        /// </summary>
        protected DataSet mySalesAnalysisByDocumentDataSet;
        protected DateTime myFromDate;
        protected DateTime myToDate;               
        /// <summary>
        /// This field and the ones up to myOuterSelectedSQL hold SQL fragments that Inquire stores
        /// exactly as passed. myGroupBySQL is rewritten again by the Get...Sales methods.
        /// </summary>
        protected string myWhereSQL;
        protected string mySelectedColSQL;
        protected string myGroupBySQL;
        protected string myOrderbySQL;
        protected string myJoinSQL;
        /// <summary>
        /// Holds the currency column expression. Each Get...Sales method sets it to either a quoted
        /// local currency literal or ISNULL(i.CurrencyCode,'') before running its queries.
        /// </summary>
        protected string myCurrencyTypeSQL;
        protected string myOuterSelectedSQL;
        /// <summary>
        /// OS data is queried, merged and summarised only when both this flag and
        /// myIsPOSTableInstalled are true.
        /// </summary>
        protected bool myIsIncludeOS;
        protected bool myIsPOSTableInstalled;
        protected SqlCommand myCmd;
        /// <summary>
        /// Key column names: GroupID1 to GroupIDn, with CurrencyCode as the last entry. The field
        /// stays null until SumUpAllTables fills it, so SummaryTable, SetPrimaryKey and the row
        /// helpers cannot run before it.
        /// </summary>
        private string[] groupID;
        /// <summary>
        /// Supplies LocalCurrencyCode, which is embedded as a literal CurrencyCode whenever amounts
        /// are shown in local currency and for every OS query.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;

        /// <summary>
        /// After Inquire this holds the per-document tables, the collapsed BalanceBF table,
        /// TempSales and SalesAnalysis.
        /// </summary>
        public DataSet SalesAnalysisByDocumentDataSet
        {
            get { return mySalesAnalysisByDocumentDataSet; }
        }
        /// <summary>
        /// These per-document table names are also used as the names of the amount columns in
        /// SalesAnalysis. The matching quantity columns add "Qty", for example IVQty.
        /// </summary>
        public const string IVTABLENAME = "IV";
        public const string CSTABLENAME = "CS";
        public const string DNTABLENAME = "DN";
        public const string CNTABLENAME = "CN";
        public const string OSTABLENAME = "OS";
        /// <summary>
        /// Holds the merged per-key totals of all sources. It gets its schema from the first
        /// document table found.
        /// </summary>
        public const string TEMPSALESTABLENAME = "TempSales";
        public const string SALESANALYSISTABLENAME = "SalesAnalysis";
        /// <summary>
        /// Brought-forward source table. SumUpAllTables requires it to exist: it removes this table
        /// by name and then reads its rows.
        /// </summary>
        public const string BALANCEBFTABLENAME = "BalanceBF";

        protected SalesAnalysisByDocument()
        {
        }

        /// <summary>
        /// Factory that accepts only DBServerType.SQL; any other server type throws
        /// ArgumentException before any setting is read. The settings are assigned after
        /// construction because the subclass is built through a parameterless constructor.
        /// </summary>
        public static SalesAnalysisByDocument Create(DBSetting dbSetting)
        {
            SalesAnalysisByDocument anal;
            if (dbSetting.ServerType == DBServerType.SQL)
                anal = new SalesAnalysisByDocumentSql();
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            anal.myDBSetting = dbSetting;
            anal.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            anal.myIsPOSTableInstalled = CYDETOR.TelroNex.POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            return anal;
        }
        /// <summary>
        /// Runs one full inquiry: stores the inputs, loads data for the report type in mySQLType (1
        /// to 6), then merges and summarises it. groupingNumber sets how many GroupID columns form
        /// the key. The include flags must be the same across all steps, because every step uses
        /// them to decide which tables exist and which to read.
        /// </summary>
        public void Inquire(SqlCommand cmd, DateTime fromDate, DateTime toDate, string selectedColSQL,
            string joinSQL, string whereSQL, string groupBySQL, string orderbySQL, int mySQLType, bool IsIncludeIV,
            bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency, 
            int groupingNumber, bool IsReportBuilder, string outerSelectedSQL, bool IsIncludeOS)
        {
            this.IsReportBuilder = IsReportBuilder;
            // A fresh DataSet for each call, so the tables added below never clash with names left
            // from a previous inquiry.
            mySalesAnalysisByDocumentDataSet = new DataSet();
            myFromDate = fromDate;
            myToDate = toDate;          
            myWhereSQL = whereSQL;
            mySelectedColSQL = selectedColSQL;
            myJoinSQL = joinSQL;
            myGroupBySQL = groupBySQL;
            myOrderbySQL = orderbySQL;
            myCmd = cmd;
            myOuterSelectedSQL = outerSelectedSQL;
            myIsIncludeOS = IsIncludeOS;
              
            // Each case first loads brought-forward data into BalanceBF and then loads the period
            // documents. A value outside 1 to 6 loads nothing, and the later steps still expect
            // BalanceBF and at least one document table to exist.
            switch (mySQLType)
            {
                case 1: // Debtor Group
                    GetDebtorGroupSalesBF(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetDebtorGroupSales(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    break;
                case 2:  //Item Group              
                    GetItemGroupSalesBF(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetItemGroupSales(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);                  
                    break;
                case 3: //Debtor/ItemGroup
                    GetDebtorItemGroupSalesBF(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetDebtorItemGroupSales(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);                 
                    break;
                case 4:  //Item Group ItemCode (Item/Item Report)                  
                    GetItemGroupSalesBFItemCode(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetItemGroupSalesItemCode(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);                   
                    break;
                case 5: //Debtor/Item Report                   
                    GetDebtorItemGroupSalesBFItemCode(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetDebtorItemGroupSalesItemCode(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);                    
                    break;               
                // Runs the same two calls as case 5.
                case 6: //Debtor/Item Code key-in
                    GetDebtorItemGroupSalesBFItemCode(BALANCEBFTABLENAME, IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);
                    GetDebtorItemGroupSalesItemCode(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, IsShowLocalCurrency);                    
                    break;
            }
            // The order matters: SumUpAllTables sets groupID and adds TempSales, and SummaryTable
            // reads both.
            SumUpAllTables(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, groupingNumber, IsShowLocalCurrency);
            SummaryTable(IsIncludeIV, IsIncludeCS, IsIncludeCN, IsIncludeDN, mySQLType);
        }

        /// <summary>
        /// Returns a SQL Server TOP clause that limits a query to 30 rows in report-builder mode;
        /// otherwise it returns an empty string, so it can be concatenated after SELECT either way.
        /// </summary>
        protected string ReportBuilderString()
        {
            if ( IsReportBuilder )
            {
                return "TOP 30 ";
            }
            else
            {
                return "";
            }
        }
        
        /// <summary>
        /// Builds the SalesAnalysis table from TempSales. One row per key gets the carried-forward
        /// amount, then amount and quantity columns are attached for BalanceBF and each included
        /// source, and CalculateSalesNReturns fills the sales, returns and net figures. mySQLType
        /// is accepted but not read here.
        /// </summary>
        public void SummaryTable(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
             bool IsIncludeDN, int mySQLType)
        {
            // Reused for every row as the key passed to Rows.Find. Its length equals the number of
            // key columns, group columns plus CurrencyCode.
            string[] hash = new string[this.groupID.Length];

            DataTable dtblSummary = new System.Data.DataTable();
            dtblSummary.TableName = SALESANALYSISTABLENAME;

            mySalesAnalysisByDocumentDataSet.Tables.Add(dtblSummary);

            // The work is done on a keyed copy, so the TempSales table stored in the DataSet is
            // not changed.
            DataTable dtblTempSales = mySalesAnalysisByDocumentDataSet.Tables[TEMPSALESTABLENAME].Copy();
            SetPrimaryKey(dtblTempSales, this.groupID.Length);
            // Adds three string columns per grouping level, so the table has the same group
            // columns as TempSales before the fixed columns below.
            CreateGroupCols(dtblSummary);

            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = typeof(string);
            dataColumn.ColumnName = "CurrencyCode";
            dataColumn.Caption = "CurrencyCode";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(string);
            dataColumn.ColumnName = "AreaCode";
            dataColumn.Caption = "AreaCode";
            dtblSummary.Columns.Add(dataColumn);

            // BalanceCF is the only new decimal column with a default. Rows without a source
            // amount start at 0 here, while the other decimal columns start as DBNull.
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "BalanceCF";
            dataColumn.Caption = "BalanceCF";
            dataColumn.DefaultValue = 0;
            dtblSummary.Columns.Add(dataColumn);
            
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "CurrentBalance";
            dataColumn.Caption = "CurrentBalance";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "SalesAmt";
            dataColumn.Caption = "SalesAmt";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "ReturnsAmt";
            dataColumn.Caption = "ReturnsAmt";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "NetSales";
            dataColumn.Caption = "NetSales";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "BalanceCFQty";
            dataColumn.Caption = "BalanceCFQty";
            dtblSummary.Columns.Add(dataColumn);
            
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "CurrentBalanceQty";
            dataColumn.Caption = "CurrentBalanceQty";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "SalesQty";
            dataColumn.Caption = "SalesQty";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "ReturnsQty";
            dataColumn.Caption = "ReturnsQty";
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "NetSalesQty";
            dataColumn.Caption = "NetSalesQty";
            dtblSummary.Columns.Add(dataColumn);

            // Committed before the key is set, so the schema changes are not left as pending
            // changes.
            dtblSummary.AcceptChanges();

            // The key uses the same columns as TempSales (GroupID1..n, CurrencyCode), so each
            // TempSales row maps to one summary row.
            SetPrimaryKey(dtblSummary, this.groupID.Length);

            //first time: insert all rows into dtblSummary 
            foreach (DataRow myRow in dtblTempSales.Rows)
            {
                for (int j = 0; j < this.groupID.Length; j++)
                {
                    hash[j] = myRow[this.groupID[j]].ToString();
                }

                // Find turns the string values into the key column types. A row is found only if
                // this key has already been inserted.
                DataRow row = dtblSummary.Rows.Find(hash);

                // A key not yet in the summary gets a new row carrying the group values, currency,
                // area and carried-forward totals.
                if (row == null)
                {
                    InsertNewRow(dtblSummary, myRow);
                }
                else
                {
                    row.BeginEdit();
                    row["BalanceCF"] = CYDETOR.Data.Convert.ToDecimal(row["BalanceCF"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    row["CurrentBalance"] = CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    row["SalesAmt"] = CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    row["ReturnsAmt"] = CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    row["NetSales"] = CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    row["BalanceCFQty"] = CYDETOR.Data.Convert.ToDecimal(row["BalanceCFQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    row["CurrentBalanceQty"] = CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    row["SalesQty"] = CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    row["ReturnsQty"] = CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    row["NetSalesQty"] = CYDETOR.Data.Convert.ToDecimal(myRow["NetSalesQty"]);
                    row.EndEdit();
                }
            }
            
            //Second Time: add inputted Column to dtblSummary
            AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME],
                "Balance BF", "BalanceBFQty", false);

            // Balance BF and BalanceBFQty were added just before this. Each included source then
            // adds its own pair of columns, chosen by the same flags that SumUpAllTables used to
            // merge tables into TempSales.
            if (IsIncludeIV)
            {
                AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[IVTABLENAME],
                    IVTABLENAME, "IVQty", false);
            }
            if (IsIncludeCS)
            {
                AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[CSTABLENAME],
                    CSTABLENAME, "CSQty", false);
            }
            // The CN table already holds amounts and quantities negated by AddIntoTempSales. The
            // CN and CNQty columns therefore carry negative values, and CalculateSalesNReturns
            // adds them as returns.
            if (IsIncludeCN)
            {
                AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[CNTABLENAME],
                    CNTABLENAME, "CNQty", true);
            }
            if (IsIncludeDN)
            {
                AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[DNTABLENAME],
                    DNTABLENAME, "DNQty", false);
            }
            // The same two-flag condition as in SumUpAllTables, so the OS columns exist only when
            // OS data was merged.
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                AddCalculationToSummaryTable(dtblSummary, mySalesAnalysisByDocumentDataSet.Tables[OSTABLENAME],
                    OSTABLENAME, "OSQty", false);
            }

            // Must run after all source columns are added, because it reads the IV, CS, DN, CN and
            // OS columns by name.
            CalculateSalesNReturns(IsIncludeIV, IsIncludeCS, IsIncludeDN, IsIncludeCN);

            //replace the null amt by 0 for the total row amt
            foreach (DataRow myRow in dtblSummary.Rows)
            {
                // A key with no brought-forward row keeps DBNull in Balance BF, and BalanceCF can
                // be DBNull if the source TotalAmount was DBNull. These four columns are set to 0
                // so the totals print as numbers.
                if (myRow["Balance BF"] == DBNull.Value)
                    myRow["Balance BF"] = 0;
                if (myRow["BalanceBFQty"] == DBNull.Value)
                    myRow["BalanceBFQty"] = 0;
                if (myRow["BalanceCF"] == DBNull.Value)
                    myRow["BalanceCF"] = 0;
                if (myRow["BalanceCFQty"] == DBNull.Value)
                    myRow["BalanceCFQty"] = 0;

            }
        }

        /// <summary>
        /// Copies one TempSales row into the summary. The loop runs from 1 to groupID.Length - 1,
        /// which covers only the GroupID levels, because CurrencyCode is copied on its own. The
        /// source must have the GroupIDDescriptionN and GroupIDNameN columns for every level.
        /// </summary>
        public void InsertNewRow(DataTable dtblSummary, DataRow myRow)
        {
            DataRow dataRow = dtblSummary.NewRow();

            for (int j = 1; j <= this.groupID.Length - 1; j++)
            {
                dataRow["GroupID" + j] = myRow["GroupID" + j];
                dataRow["GroupIDDescription" + j] = myRow["GroupIDDescription" + j];
                dataRow["GroupIDName" + j] = myRow["GroupIDName" + j];
            }
            dataRow["CurrencyCode"] = myRow["CurrencyCode"];
            // AreaCode and BalanceCFQty are copied only if the source table has them. Otherwise
            // they stay DBNull, and BalanceCFQty is later set to 0.
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                dataRow["AreaCode"] = myRow["AreaCode"];
            }
            // TempSales TotalAmount is brought forward plus every included period total, with CN
            // negative. For example, BF 200, IV 100 and CN 30 give 200 + 100 - 30 = 270.
            dataRow["BalanceCF"] = myRow["TotalAmount"];
            if (myRow.Table.Columns.Contains("BalanceCFQty"))
            {
                dataRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }

            dtblSummary.Rows.Add(dataRow);
        }

        /// <summary>
        /// Adds GroupIDn, GroupIDDescriptionn and GroupIDNamen for each level except the last key
        /// entry. For example, a groupID of [GroupID1, GroupID2, CurrencyCode] adds six columns.
        /// </summary>
        public void CreateGroupCols(DataTable dtblSummary)
        {
            for (int j = 0; j < this.groupID.Length-1; j++)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.DataType = typeof(string);
                dataColumn.ColumnName = "GroupID" + (j+1);
                dataColumn.Caption = "GroupID" + (j + 1);
                dtblSummary.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = typeof(string);
                dataColumn.ColumnName = "GroupIDDescription"+ (j + 1);
                dataColumn.Caption = "GroupIDDescription" + (j + 1);
                dtblSummary.Columns.Add(dataColumn);

                dataColumn = new DataColumn();
                dataColumn.DataType = typeof(string);
                dataColumn.ColumnName = "GroupIDName" + (j + 1);
                dataColumn.Caption = "GroupIDName" + (j + 1);
                dtblSummary.Columns.Add(dataColumn);
            }
           
        }

        /// <summary>
        /// Builds the key, creates an empty TempSales table, and merges into it the collapsed
        /// BalanceBF table and then each included document table. Amounts and quantities are summed
        /// by key, and CN is subtracted.
        /// </summary>
        public void SumUpAllTables(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, int groupingNumber, bool IsShowLocalCurrency)
        {
            // One slot per grouping level plus one for currency. For example, groupingNumber 2
            // gives [GroupID1, GroupID2, CurrencyCode], so each currency gets its own row for the
            // same groups.
            groupID = new string[groupingNumber + 1];
            for (int i = 1; i <= this.groupID.Length - 1; i++)
            {
                this.groupID[i-1] = "GroupID" + i;
            }

            this.groupID[groupingNumber] = "CurrencyCode";
           
            // TempSales starts with no rows but uses the schema of a document table, so ImportRow
            // can copy matching columns from every source.
            DataTable dtblTempSales = getTempTable();
            SetPrimaryKey(dtblTempSales, this.groupID.Length);
            mySalesAnalysisByDocumentDataSet.Tables.Add(dtblTempSales);

            DataTable dtblTempSelected = null;
            dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME];
            // The table is removed before addUpQty because the collapsed copy keeps the name
            // BalanceBF, and adding a second table with that name would throw. Remove also throws
            // if BalanceBF was never added.
            SalesAnalysisByDocumentDataSet.Tables.Remove(BALANCEBFTABLENAME);
            // BalanceBF may hold several rows for the same key. addUpQty merges them first, so
            // that AddCalculationToSummaryTable later finds one row per key.
            dtblTempSelected = addUpQty(dtblTempSelected, this.groupID.Length);
            AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, false);

            // Only the collapsed version is kept in the DataSet, and SummaryTable later reads its
            // Balance BF values from it.
            SalesAnalysisByDocumentDataSet.Tables.Add(dtblTempSelected);
            if (IsIncludeIV)
            {
                dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[IVTABLENAME];
                // Setting a primary key requires the document table to have unique values in the
                // key columns. Unlike BalanceBF, these tables are not collapsed first.
                SetPrimaryKey(dtblTempSelected, this.groupID.Length);
                AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, false);
            }
            if (IsIncludeCS)
            {
                dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[CSTABLENAME];
                SetPrimaryKey(dtblTempSelected, this.groupID.Length);
                AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, false);
            }
            if (IsIncludeCN)
            {
                dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[CNTABLENAME];
                SetPrimaryKey(dtblTempSelected, this.groupID.Length);
                // Passing true negates each CN row in the CN table itself, so that table keeps
                // negative values afterwards. Running this a second time on the same DataSet would
                // flip them back.
                AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, true);
            }
            if (IsIncludeDN)
            {
                dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[DNTABLENAME];
                SetPrimaryKey(dtblTempSelected, this.groupID.Length);
                AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, false);
            }
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                dtblTempSelected = SalesAnalysisByDocumentDataSet.Tables[OSTABLENAME];
                SetPrimaryKey(dtblTempSelected, this.groupID.Length);
                AddIntoTempSales(dtblTempSelected, dtblTempSales, IsShowLocalCurrency, false);
            }
        }

        /// <summary>
        /// Copies the schema from the first table present, checked in the order IV, CS, CN, DN, OS.
        /// The check is by presence in the DataSet, not by the include flags. If none is present,
        /// tempSales stays null when Rows.Clear is reached.
        /// </summary>
        private DataTable getTempTable()
        {
            DataTable tempSales = null;
            if (mySalesAnalysisByDocumentDataSet.Tables[IVTABLENAME] != null)
            {
                tempSales = mySalesAnalysisByDocumentDataSet.Tables[IVTABLENAME].Copy();
            }
            else if (mySalesAnalysisByDocumentDataSet.Tables[CSTABLENAME] != null)
            {
                tempSales = mySalesAnalysisByDocumentDataSet.Tables[CSTABLENAME].Copy();
            }
            else if (mySalesAnalysisByDocumentDataSet.Tables[CNTABLENAME] != null)
            {
                tempSales = mySalesAnalysisByDocumentDataSet.Tables[CNTABLENAME].Copy();
            }
            else if (mySalesAnalysisByDocumentDataSet.Tables[DNTABLENAME] != null)
            {
                tempSales = mySalesAnalysisByDocumentDataSet.Tables[DNTABLENAME].Copy();
            }
            else if (myIsPOSTableInstalled && mySalesAnalysisByDocumentDataSet.Tables[OSTABLENAME] != null)
            {
                tempSales = mySalesAnalysisByDocumentDataSet.Tables[OSTABLENAME].Copy();
            }
            // Only the schema is wanted, so the copied rows are cleared and the table is renamed
            // to take its place in the DataSet.
            tempSales.Rows.Clear();
            tempSales.TableName = TEMPSALESTABLENAME;
            return tempSales;
        }
        /// <summary>
        /// Merges rows into dtblTemp by the groupID key. A new key is imported as a copy, and an
        /// existing key has TotalAmount, plus BalanceCFQty if present, added to it. With IsCN, the
        /// source row is negated first, so both paths receive the negative value.
        /// </summary>
        public void AddIntoTempSales(DataTable dtblSelected, DataTable dtblTemp, bool IsShowLocalCurrency, bool IsCN)
        {
            string[] hash = new string[groupID.Length];
            foreach (DataRow myRow in dtblSelected.Rows)
            {
                for (int j = 0; j < this.groupID.Length; j++)
                {
                    hash[j] = myRow[this.groupID[j]].ToString();
                }

                // Looked up before any negation, since the key columns are not changed by it.
                DataRow row = dtblTemp.Rows.Find(hash);

                // Changes the source row in place. The negated value then flows into TempSales
                // through either path below, and it also stays in the CN table for SummaryTable to
                // read.
                if (IsCN)
                {
                    myRow.BeginEdit();
                    myRow["TotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    if (dtblTemp.Columns.Contains("BalanceCFQty"))
                    {
                        myRow["BalanceCFQty"] = -CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    }
                    myRow.EndEdit();
                }

                // ImportRow copies the row's values and row state. The AcceptChanges call at the
                // end of the method commits it.
                if (row == null)
                    dtblTemp.ImportRow(myRow);
                else
                {
                    row.BeginEdit();
                    if (IsCN)
                    {
                        row["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            row["BalanceCFQty"] = CYDETOR.Data.Convert.ToDecimal(row["BalanceCFQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    else
                    {
                        row["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            row["BalanceCFQty"] = CYDETOR.Data.Convert.ToDecimal(row["BalanceCFQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    row.EndEdit();
                }
            }
            // Commits the imported and edited rows, so later copies of the table start with no
            // pending changes.
            dtblTemp.AcceptChanges();
        }

        /// <summary>
        /// Uses the first keyLength names in groupID. Every name must exist as a column in the
        /// table, and the existing rows must be unique on those columns.
        /// </summary>
        public void SetPrimaryKey(DataTable dtblSelected, int keyLength)
        {
            DataColumn[] primaryKeys = new DataColumn[keyLength];
            for (int j = 0; j < keyLength; j++)
            {
                primaryKeys[j] = dtblSelected.Columns[this.groupID[j]];
            }
            dtblSelected.PrimaryKey = primaryKeys;
        }

        /// <summary>
        /// This sets SalesAmt from IV + CS + DN and ReturnsAmt from CN plus OS, with the matching
        /// quantities. NetSales and CurrentBalance are set to sales plus returns.
        /// </summary>
        private void CalculateSalesNReturns(bool IV, bool CS, bool DN, bool CN)
        {
            // Reads the per-source columns that SummaryTable just added. The flags must match the
            // ones used there, or a column lookup by name fails.
            foreach (DataRow drow in mySalesAnalysisByDocumentDataSet.Tables[SALESANALYSISTABLENAME].Rows)
            {
                decimal TotalSales = 0;
                decimal TotalReturns = 0;
                decimal TotalSalesQty = 0;
                decimal TotalReturnsQty = 0;

                if (IV)
                {
                    TotalSales = TotalSales + CYDETOR.Data.Convert.ToDecimal(drow[IVTABLENAME]);
                    TotalSalesQty = TotalSalesQty + CYDETOR.Data.Convert.ToDecimal(drow[IVTABLENAME + "Qty"]);
                }
                if (CS)
                {
                    TotalSales = TotalSales + CYDETOR.Data.Convert.ToDecimal(drow[CSTABLENAME]);
                    TotalSalesQty = TotalSalesQty + CYDETOR.Data.Convert.ToDecimal(drow[CSTABLENAME + "Qty"]);
                }
                if (DN)
                {
                    TotalSales = TotalSales + CYDETOR.Data.Convert.ToDecimal(drow[DNTABLENAME]);
                    TotalSalesQty = TotalSalesQty + CYDETOR.Data.Convert.ToDecimal(drow[DNTABLENAME + "Qty"]);
                }

                // Zero totals are not written, so SalesAmt and SalesQty keep their existing value,
                // which is DBNull for rows added by InsertNewRow.
                if (TotalSales != 0)
                    drow["SalesAmt"] = TotalSales;
                if (TotalSalesQty != 0)
                    drow["SalesQty"] = TotalSalesQty;

                // CN values are already negative, so TotalReturns is zero or below unless CN rows
                // were negative before negation.
                if (CN)
                {
                    TotalReturns = CYDETOR.Data.Convert.ToDecimal(drow[CNTABLENAME]);
                    TotalReturnsQty = CYDETOR.Data.Convert.ToDecimal(drow[CNTABLENAME + "Qty"]);

                    if (TotalReturns != 0)
                        drow["ReturnsAmt"] = TotalReturns;
                    if (TotalReturnsQty != 0)
                        drow["ReturnsQty"] = TotalReturnsQty;
                }
                if (myIsPOSTableInstalled && myIsIncludeOS)
                {
                    // When point-of-sale is included, its value is added to the CN value taken above,
                    // and the combined total goes into ReturnsAmt when non-zero.
                    TotalReturns = TotalReturns + CYDETOR.Data.Convert.ToDecimal(drow[OSTABLENAME]);
                    TotalReturnsQty = TotalReturnsQty + CYDETOR.Data.Convert.ToDecimal(drow[OSTABLENAME + "Qty"]);

                    if (TotalReturns != 0)
                        drow["ReturnsAmt"] = TotalReturns;
                    if (TotalReturnsQty != 0)
                        drow["ReturnsQty"] = TotalReturnsQty;
                }
                // Net equals sales plus the negative returns. For example, IV 100 and CS 50 with
                // CN 30 (stored as -30) give SalesAmt 150, ReturnsAmt -30 and NetSales 120.
                // NetSales and CurrentBalance are written even when zero.
                TotalSales = TotalSales + TotalReturns;
                TotalSalesQty = TotalSalesQty + TotalReturnsQty;
                drow["NetSales"] = TotalSales;
                drow["CurrentBalance"] = TotalSales;
                drow["NetSalesQty"] = TotalSalesQty;
                drow["CurrentBalanceQty"] = TotalSalesQty;
            }          
        }

        /// <summary>
        /// Sets the amount expression and the currency column for document-level totals, then asks
        /// DebtorGroupSales to fill one DataSet table per included type. The SQL fragments refer to
        /// alias i, which the embedding query must define.
        /// </summary>
        public void GetDebtorGroupSales(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, 
            bool IsIncludeDN, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            // Keeps the grouping as passed in, because the currency branch below appends to the
            // shared field and the OS query needs the original.
            string defGourpBySQL = myGroupBySQL;
            
            //this sumtotal type is for get data to local Currency or real Currency
            if (IsShowLocalCurrency)
            {
                // Local currency mode sums the local net total, and every row gets the same
                // literal currency code, so no currency grouping is added. A null grouping becomes
                // an empty string.
                sumTotalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode +
                    "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL == null ? "" : myGroupBySQL;
            }
            else
            {
                // Foreign currency mode sums the amounts as stored and groups by i.CurrencyCode,
                // so each currency gets its own row. For example, a grouping "X" becomes "X,
                // i.CurrencyCode ", and a null grouping becomes ", i.CurrencyCode ".
                sumTotalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludeIV)
            {
                DebtorGroupSales(IVTABLENAME, IVTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCS)
            {
                DebtorGroupSales(CSTABLENAME, CSTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCN)
            {
                DebtorGroupSales(CNTABLENAME, CNTABLENAME, sumTotalAmount);
            }
            if (IsIncludeDN)
            {
                DebtorGroupSales(DNTABLENAME, DNTABLENAME, sumTotalAmount);
            }
            // OS data always uses TotalExTax and the local currency literal, and the original
            // grouping is restored for it. Without OS, myGroupBySQL keeps the appended currency
            // grouping after this method returns.
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                sumTotalAmount = "SUM(i.TotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode ";
                myGroupBySQL = defGourpBySQL;
                DebtorGroupSales("POS", OSTABLENAME, sumTotalAmount);
            }

        }

        /// <summary>
        /// Works like GetDebtorGroupSales, but on detail lines (alias v) joined to their document
        /// (alias i). Each call passes the header and detail table names along with the target
        /// DataSet table name.
        /// </summary>
        public void GetItemGroupSales(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            string defGourpBySQL = myGroupBySQL;
          
            if (IsShowLocalCurrency)
            {
                // Each line's local subtotal has its discount converted at the document's
                // CurrencyRate. For example, a subtotal of 200 local with a discount of 5 at rate
                // 2 contributes 200 - 10 = 190. A null discount counts as 0.
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode +
                    "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL == null ? "" : myGroupBySQL;
            }
            else
            {
                // The subtotal and the discount are summed separately. ISNULL guards the case
                // where every discount in a group is NULL: subtotals 100 and 50 with discounts 10
                // and NULL give 150 - 10 = 140, and with no discounts at all 150 - 0.
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludeIV)
            {
                ItemGroupSales(IVTABLENAME, "IVDTL", IVTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCS)
            {
                ItemGroupSales(CSTABLENAME, "CSDTL" , CSTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCN)
            {
                ItemGroupSales(CNTABLENAME, "CNDTL", CNTABLENAME, sumTotalAmount);
            }
            if (IsIncludeDN)
            {
                ItemGroupSales(DNTABLENAME, "DNDTL", DNTABLENAME, sumTotalAmount);
            }
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                // COALESCE sets each line's null to 0 before summing, so one missing value does
                // not make the group total NULL. The source is passed as POS and POSDTL but is
                // stored under the OS table name.
                sumTotalAmount = "SUM(COALESCE(v.SubTotalExTax,0)) - SUM(COALESCE(v.ExtraDiscountAmt,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode +
                   "' AS CurrencyCode ";
                myGroupBySQL = defGourpBySQL;
                ItemGroupSales("POS", "POSDTL", OSTABLENAME, sumTotalAmount);
            }

        }

        /// <summary>
        /// Same currency and OS handling as GetItemGroupSales, with each table filled through
        /// DebtorItemGroupSales.
        /// </summary>
        public void GetDebtorItemGroupSales(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)      
        {
            string sumTotalAmount;
            string defGourpBySQL = myGroupBySQL;
         
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL == null ? "" : myGroupBySQL;
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludeIV)
            {
                DebtorItemGroupSales(IVTABLENAME, "IVDTL", IVTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCS)
            {
                DebtorItemGroupSales(CSTABLENAME, "CSDTL", CSTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCN)
            {
                DebtorItemGroupSales(CNTABLENAME, "CNDTL", CNTABLENAME, sumTotalAmount);
            }
            if (IsIncludeDN)
            {
                DebtorItemGroupSales(DNTABLENAME, "DNDTL", DNTABLENAME, sumTotalAmount);
            }
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                sumTotalAmount = "SUM(COALESCE(v.SubTotalExTax,0)) - SUM(COALESCE(v.ExtraDiscountAmt,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode ";
                myGroupBySQL = defGourpBySQL;
                DebtorItemGroupSales("POS", "POSDTL", OSTABLENAME, sumTotalAmount);
            }
        }

        /// <summary>
        /// Same currency and OS handling as GetItemGroupSales, with each table filled through
        /// ItemGroupSalesItemCode. This pattern is shared with GetDebtorItemGroupSalesItemCode
        /// below.
        /// </summary>
        public void GetItemGroupSalesItemCode(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            string defGourpBySQL = myGroupBySQL;

            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode";
                myGroupBySQL = myGroupBySQL == null ? "" : myGroupBySQL;
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludeIV)
            {
                ItemGroupSalesItemCode(IVTABLENAME, "IVDTL", IVTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCS)
            {
                ItemGroupSalesItemCode(CSTABLENAME, "CSDTL", CSTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCN)
            {
                ItemGroupSalesItemCode(CNTABLENAME, "CNDTL", CNTABLENAME, sumTotalAmount);
            }
            if (IsIncludeDN)
            {
                ItemGroupSalesItemCode(DNTABLENAME, "DNDTL", DNTABLENAME, sumTotalAmount);
            }
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                sumTotalAmount = "SUM(COALESCE(v.SubTotalExTax,0)) - SUM(COALESCE(v.ExtraDiscountAmt,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode";
                myGroupBySQL = defGourpBySQL;
                ItemGroupSalesItemCode("POS", "POSDTL", OSTABLENAME, sumTotalAmount);
            }
        }

        public void GetDebtorItemGroupSalesItemCode(bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            string defGourpBySQL = myGroupBySQL;

            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode";
                myGroupBySQL = myGroupBySQL == null ? "" : myGroupBySQL;
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludeIV)
            {
                DebtorItemGroupSalesItemCode(IVTABLENAME, "IVDTL", IVTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCS)
            {
                DebtorItemGroupSalesItemCode(CSTABLENAME, "CSDTL", CSTABLENAME, sumTotalAmount);
            }
            if (IsIncludeCN)
            {
                DebtorItemGroupSalesItemCode(CNTABLENAME, "CNDTL", CNTABLENAME, sumTotalAmount);
            }
            if (IsIncludeDN)
            {
                DebtorItemGroupSalesItemCode(DNTABLENAME, "DNDTL", DNTABLENAME, sumTotalAmount);
            }
            if (myIsPOSTableInstalled && myIsIncludeOS)
            {
                sumTotalAmount = "SUM(COALESCE(v.SubTotalExTax,0)) - SUM(COALESCE(v.ExtraDiscountAmt,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + myGeneralSetting.LocalCurrencyCode + "' AS CurrencyCode";
                myGroupBySQL = defGourpBySQL;
                DebtorItemGroupSalesItemCode("POS", "POSDTL", OSTABLENAME, sumTotalAmount);
            }

        }

        //Virtual Methods
        /// <summary>
        /// GetDebtorGroupSales Methods
        /// </summary>     

        public virtual void DebtorGroupSales(string docTable, string dataTableName, string sumTotalAmount)
        {

        }

        #region Item Group
        /// <summary>
        /// ItemGroupSales Methods
        /// </summary>       
        public virtual void ItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {

        }
        #endregion

        #region Debtor/Item Group Sales
        /// <summary>
        /// DebtorItemGroupSales Methods
        /// </summary>       
        public virtual void DebtorItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {

        }
        #endregion

        /// <summary>
        /// The brought-forward loaders do nothing in this class. SumUpAllTables still expects a
        /// table named by tableName (BalanceBF) to be in the DataSet after one of them runs.
        /// </summary>
        public virtual void GetDebtorGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        { }

        public virtual void GetItemGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        { }

        public virtual void GetDebtorItemGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
           bool IsIncludeDN, bool IsShowLocalCurrency)
        { }

        public virtual void GetItemGroupSalesBFItemCode(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
          bool IsIncludeDN, bool IsShowLocalCurrency)
        { }

        public virtual void GetDebtorItemGroupSalesBFItemCode(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN,
          bool IsIncludeDN, bool IsShowLocalCurrency)
        { }

        /// <summary>
        /// These overloads take header and detail tables with an amount expression and do nothing
        /// in this class. Inquire does not call them.
        /// </summary>
        public virtual void GetItemGroupSalesBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        { }

        public virtual void GetDebtorItemGroupSalesBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        { }

        /// <summary>
        /// Fills a document table for the item-code reports. It does nothing in this class.
        /// </summary>
        public virtual void ItemGroupSalesItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }

        public virtual void DebtorItemGroupSalesItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }

        #region methods for SummaryTable
        /// <summary>
        /// Adds a decimal amount column named ColumnName and a quantity column named qtyColumnName,
        /// then copies each input row's TotalAmount and BalanceCFQty into the summary row with the
        /// same key. Input keys that have no summary row are skipped. Calling twice with the same
        /// column name throws, because the column already exists.
        /// </summary>
        private void AddCalculationToSummaryTable(DataTable dtblSummary, DataTable InputTable, string ColumnName, string qtyColumnName, bool IsCN)
        {
            DataColumn dataColumn = new DataColumn();
            dataColumn.Caption = ColumnName;
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = ColumnName;
            dtblSummary.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.Caption = qtyColumnName;
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = qtyColumnName;
            dtblSummary.Columns.Add(dataColumn);

            string[] hash = new string[this.groupID.Length];

            foreach (DataRow myRow in InputTable.Rows)
            {
                for (int j = 0; j < this.groupID.Length; j++)
                {
                    hash[j] = myRow[this.groupID[j]].ToString();
                }
                // Values are assigned, not added. This relies on the input table having one row
                // per key, which comes from its primary key or, for BalanceBF, from addUpQty.
                DataRow row = dtblSummary.Rows.Find(hash);
                if (row != null)
                {
                    row[ColumnName] = myRow["TotalAmount"];
                    if (InputTable.Columns.Contains("BalanceCFQty"))
                    {
                        row[qtyColumnName] = myRow["BalanceCFQty"];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of selected with one row per groupID key, summing TotalAmount and
        /// BalanceCFQty over the duplicates. The source table is not changed.
        /// </summary>
        private DataTable addUpQty(DataTable selected, int keyLength)
        {
            // Copying and then clearing keeps the schema without the rows, so the primary key can
            // be set before any duplicates are inserted.
            DataTable temp = selected.Copy();
            temp.Rows.Clear();
            SetPrimaryKey(temp, keyLength);

            string[] hash = new string[this.groupID.Length];

            foreach (DataRow myRow in selected.Rows)
            {
                for (int j = 0; j < this.groupID.Length; j++)
                {
                    hash[j] = myRow[this.groupID[j]].ToString();
                }
                DataRow row = temp.Rows.Find(hash);
                if (row == null)
                {
                    InsertNewRowToDocType(temp, myRow);
                }
                else
                {
                    row.BeginEdit();
                    // For example, two rows with key (G1, G2, USD) and amounts 100 and 40 become
                    // one row with 140. Quantities are summed only if the column exists.
                    row["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    if (temp.Columns.Contains("BalanceCFQty"))
                    {
                        row["BalanceCFQty"] = CYDETOR.Data.Convert.ToDecimal(row["BalanceCFQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["BalanceCFQty"]);
                    }
                    row.EndEdit();
                }
            }
            return temp;
        }

        /// <summary>
        /// Starts a key's row in the collapsed table by copying the group columns, currency,
        /// optional AreaCode and the amount. It is the same copy as InsertNewRow, but the amount
        /// goes to TotalAmount instead of BalanceCF.
        /// </summary>
        public void InsertNewRowToDocType(DataTable dtblSummary, DataRow myRow)
        {
            DataRow dataRow = dtblSummary.NewRow();

            for (int j = 1; j <= this.groupID.Length - 1; j++)
            {
                dataRow["GroupID" + j] = myRow["GroupID" + j];
                dataRow["GroupIDDescription" + j] = myRow["GroupIDDescription" + j];
                dataRow["GroupIDName" + j] = myRow["GroupIDName" + j];
            }
            dataRow["CurrencyCode"] = myRow["CurrencyCode"];
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                dataRow["AreaCode"] = myRow["AreaCode"];
            }
            dataRow["TotalAmount"] = myRow["TotalAmount"];
            // This checks for BalanceCFQty in the target table rather than the source. Since the
            // target is a copy of the source's schema, both have the column or neither does.
            if (dtblSummary.Columns.Contains("BalanceCFQty"))
            {
                dataRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }

            dtblSummary.Rows.Add(dataRow);
        }
        #endregion
    }
}
