/*
 * Builds a purchase analysis report in an ADO.NET DataSet. A derived class runs the database
 * queries, and this code merges their results in memory. Inquire stores the caller's SQL
 * fragments, dates and command in fields, then calls a pair of overridable fetch methods chosen by
 * mySQLType: one for the brought-forward balance and one for the PI, CP and PR documents. It then
 * calls SumUpAllTables and SummaryTable. SumUpAllTables fixes the grouping key in groupID and
 * folds every fetched table into TempPurchase, negating PR amounts on the way. SummaryTable turns
 * TempPurchase into the PurchaseAnalysis table with per-document, purchase, return and net
 * columns, matching rows on GroupID1..GroupIDn plus CurrencyCode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    /// <summary>
    /// Base of the report. The constructor is protected, so instances come from Create or a
    /// subclass. Every Inquire call overwrites the same fields and replaces the data set, so one
    /// object holds the state of one inquiry at a time.
    /// </summary>
    public class PurchaseAnalysisByDocument
    {
        #region Utility functions
        /// <summary>
        /// Database settings handed to Create. They are also passed to GeneralSetting.GetOrCreate
        /// to obtain myGeneralSetting.
        /// </summary>
        protected DBSetting myDBSetting;
        /// Creates the purchase Analysis by document inquiry object based on DBSetting.
        /// The DBSetting to use.
        /// The purchase inquiry analysis by document object.
        public static PurchaseAnalysisByDocument Create(DBSetting dbSetting)
        {
            PurchaseAnalysisByDocument Result;
            
            // Only DBServerType.SQL2000 maps to an implementation. Any other server type throws
            // ArgumentException, naming the type, before an object is built.
            if (dbSetting.ServerType == DBServerType.SQL2000 )
            {
                Result = new PurchaseAnalysisByDocumentSql();
            }
            else
            {
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }

            // The constructor takes no arguments, so both settings are assigned here after
            // construction. They must be set before Inquire, because the Get*Purchase methods read
            // myGeneralSetting.LocalCurrencyCode.
            Result.myDBSetting = dbSetting;
            Result.myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            
            return Result;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a T-SQL string literal; for
        /// example, A'B becomes A''B. A null value is returned as null.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion

        #region Inquiry Report
        /// <summary>
        /// Set from each Inquire call and read by ReportBuilderString.
        /// </summary>
        bool IsReportBuilder = false;

        /// <summary>
        /// Rebuilt as a new DataSet on every Inquire. After a run it holds the fetched PI, CP, PR
        /// and BalanceBF tables plus TempPurchase and PurchaseAnalysis.
        /// </summary>
        protected DataSet myPurchaseAnalysisByDocumentDataSet;
        /// <summary>
        /// Inquire copies its query arguments into these fields so the overridable fetch methods
        /// can read them without extra parameters.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected string myWhereSQL;
        protected string mySelectedColSQL;
        /// <summary>
        /// Starts as the caller's GROUP BY text on each Inquire. In foreign-currency mode the
        /// Get*Purchase methods append ", i.CurrencyCode " so each currency stays in its own group.
        /// </summary>
        protected string myGroupBySQL;
        protected string myOrderbySQL;
        protected string myJoinSQL;
        /// <summary>
        /// SELECT-list fragment that produces the CurrencyCode column. The Get*Purchase methods
        /// write it just before calling the per-document fetch methods. It is either a quoted
        /// literal of the local currency code or ISNULL(i.CurrencyCode,'').
        /// </summary>
        protected string myCurrencyTypeSQL;
        protected string myOuterSelectedSQL;
        /// <summary>
        /// The caller's command, kept for the fetch methods that run the queries.
        /// </summary>
        protected SqlCommand myCmd;

        /// <summary>
        /// Key column names: GroupID1..GroupIDn followed by CurrencyCode. The field is null until
        /// SumUpAllTables fills it, and every key lookup and primary key below depends on it.
        /// </summary>
        private string[] groupID = null;

        /// <summary>
        /// Names used as DataSet table names. PI, CP and PR also become column names in the summary
        /// table, so the fetch methods must store their results under exactly these names.
        /// </summary>
        public const string PITABLENAME = "PI";
        public const string CPTABLENAME = "CP";
        public const string PRTABLENAME = "PR";
        public const string TEMPPURCHASETABLENAME = "TempPurchase";
        public const string PURCHASEANALYSISTABLENAME = "PurchaseAnalysis";
        public const string BALANCEBFTABLENAME = "BalanceBF";

        protected TelroNex.Settings.GeneralSetting myGeneralSetting;
        public DataSet PurchaseAnalysisByDocumentDataSet { get { return myPurchaseAnalysisByDocumentDataSet; } }

        /// <summary>
        /// Protected, so objects come from Create or a derived class.
        /// </summary>
        protected PurchaseAnalysisByDocument()
        {
        }

        /// <summary>
        /// Returns "TOP 30 " with a trailing space so it can go straight after SELECT. For example,
        /// "SELECT " + ReportBuilderString() + cols gives "SELECT TOP 30 cols". When
        /// IsReportBuilder is false it adds nothing.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
            {
                return "TOP 30 ";
            }
            return "";
        }


        public void Inquire(SqlCommand cmd, DateTime fromDate, DateTime toDate, string selectedColSQL, string joinSQL, string whereSQL, string groupBySQL, string orderbySQL, int mySQLType, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax, int groupingNumber, bool IsReportBuilder, string outerSelectedSQL)
        {
            // Every field is reset here, including a new DataSet, so nothing from an earlier call
            // carries into this one. myGroupBySQL in particular is restored before the Get*
            // methods append to it.
            this.IsReportBuilder = IsReportBuilder;
            myPurchaseAnalysisByDocumentDataSet = new DataSet();
            myFromDate = fromDate;
            myToDate = toDate;
            myWhereSQL = whereSQL;
            mySelectedColSQL = selectedColSQL;
            myJoinSQL = joinSQL;
            myGroupBySQL = groupBySQL;
            myOrderbySQL = orderbySQL;
            myCmd = cmd;
            myOuterSelectedSQL = outerSelectedSQL;
            
            // Case 1 calls the CreditorGroup pair, 2 the ItemGroup pair, 3 the CreditorItemGroup
            // pair, and 4 and 5 the ItemCode forms of 2 and 3. Case 6 runs the same two calls as
            // case 5. Each case fetches the brought-forward balance first and then the period
            // documents.
            switch (mySQLType)
            {
                case 1:
                    GetCreditorGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetCreditorGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                case 2:
                    GetItemGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetItemGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                case 3:
                    GetCreditorItemGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetCreditorItemGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                case 4:
                    GetItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                case 5:
                    GetCreditorItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetCreditorItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                case 6:
                    GetCreditorItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    GetCreditorItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency, ShowTotalWithTax);
                    break;
                // Any other value fetches nothing. SumUpAllTables then needs at least one PI, CP
                // or PR table in getTempTable and a BalanceBF table to remove, and neither exists.
                default:
                    break;
            }
            // Order matters: SumUpAllTables fills groupID and TempPurchase, and SummaryTable reads
            // both. Calling SummaryTable first would dereference a null groupID.
            SumUpAllTables(IsIncludePI, IsIncludeCP, IsIncludePR, groupingNumber, IsShowLocalCurrency);
            SummaryTable(IsIncludePI, IsIncludeCP, IsIncludePR, mySQLType);
        }

        /// <summary>
        /// Builds the PurchaseAnalysis table from TempPurchase in three stages: one row per key,
        /// then the brought-forward and per-document columns, then the purchase, return and net
        /// figures, with null balances finally set to zero.
        /// </summary>
        public void SummaryTable(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, int mySQLType)
        {
            string[] compareID;
            // Reused buffer of key values for Rows.Find. It is filled in groupID order, which is
            // also the primary key order set by SetPrimaryKey.
            compareID = new string[groupID.Length];

            DataTable dtblSummary = new DataTable();
            dtblSummary.TableName = PURCHASEANALYSISTABLENAME;
            // Added to the data set at once, because CalculatePurchaseNReturns later finds this
            // table by name rather than by reference.
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(dtblSummary);

            // Works on a copy, so the key set and the lookups here leave TempPurchase itself
            // untouched.
            DataTable myTable = myPurchaseAnalysisByDocumentDataSet.Tables[TEMPPURCHASETABLENAME].Copy();
            SetPrimaryKey(myTable, groupID.Length);
            // Group columns are added first, so the summary's column order is the group columns,
            // then CurrencyCode, AreaCode and the figures.
            CreateGroupCols(dtblSummary);

            DataColumn myColumn = new DataColumn();
            myColumn.DataType = typeof(string);
            myColumn.ColumnName = "CurrencyCode";
            myColumn.Caption = "CurrencyCode";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(string);
            myColumn.ColumnName = "AreaCode";
            myColumn.Caption = "AreaCode";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "BalanceCF";
            myColumn.Caption = "BalanceCF";
            // A default of 0 means a new row starts with BalanceCF at zero until InsertNewRow sets
            // it. The other figure columns start as DBNull.
            myColumn.DefaultValue = 0;
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "CurrentBalance";
            myColumn.Caption = "CurrentBalance";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "PurchaseAmt";
            myColumn.Caption = "PurchaseAmt";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "ReturnsAmt";
            myColumn.Caption = "ReturnsAmt";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "NetPurchase";
            myColumn.Caption = "NetPurchase";
            dtblSummary.Columns.Add(myColumn);

            //Qty

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "BalanceCFQty";
            myColumn.Caption = "BalanceCFQty";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "CurrentBalanceQty";
            myColumn.Caption = "Current Balance Qty";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "PurchaseQty";
            myColumn.Caption = "Purchase Qty";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "ReturnsQty";
            myColumn.Caption = "Returns Qty";
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = "NetPurchaseQty";
            myColumn.Caption = "NetPurchaseQty";
            dtblSummary.Columns.Add(myColumn);

            dtblSummary.AcceptChanges();

            // Keying the summary on the same columns as the copy makes Rows.Find(compareID) match
            // a summary row exactly when every group value and the currency agree.
            SetPrimaryKey(dtblSummary, groupID.Length);

            foreach (System.Data.DataRow myRow in myTable.Rows)
            {

                for (int c = 0; c < groupID.Length; c++)
                {
                    // Values are compared as strings. For example, GroupID1 "A" with CurrencyCode
                    // "USD" finds only the summary row keyed ("A","USD").
                    compareID[c] = myRow[groupID[c]].ToString();
                }
                DataRow compareRow = dtblSummary.Rows.Find(compareID);
                // A key seen for the first time goes to InsertNewRow, which sets BalanceCF from
                // TotalAmount.
                if (compareRow == null)
                {
                    //No Similar Row
                    InsertNewRow(dtblSummary, myRow);
                }
                else
                {
                    // On a repeated key, BalanceCF and BalanceCFQty accumulate (100 then 40 leaves
                    // 140), while the other figures take the current row's values. CurrentBalance,
                    // NetPurchase and their quantities are written again by
                    // CalculatePurchaseNReturns.
                    compareRow.BeginEdit();
                    compareRow["BalanceCF"] = Convert.ToDecimal(compareRow["BalanceCF"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                    compareRow["CurrentBalance"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    compareRow["PurchaseAmt"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    compareRow["ReturnsAmt"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    compareRow["NetPurchase"] = Convert.ToDecimal(myRow["TotalAmount"]);

                    compareRow["BalanceCFQty"] = Convert.ToDecimal(compareRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                    compareRow["CurrentBalanceQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    compareRow["PurchaseQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    compareRow["ReturnsQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    compareRow["NetPurchaseQty"] = Convert.ToDecimal(myRow["NetPurchaseQty"]);
                    compareRow.EndEdit();
                }
            }

            // Adds "Balance BF" and "BalanceBFQty" columns from the merged brought-forward table,
            // which SumUpAllTables put back into the data set under the BalanceBF name.
            AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME], "Balance BF","BalanceBFQty", false);

            // Each included document type gets a column named after its table, plus a quantity
            // column. CalculatePurchaseNReturns reads exactly these names, so the flags here must
            // match the ones passed to it.
            if (IsIncludePI)
            {
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME], PITABLENAME,"PIQty", false);
            }
            if (IsIncludeCP)
            {
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME], CPTABLENAME, "CPQty", false);
            }
            if (IsIncludePR)
            {
                // AddIntoTempPurchase negated the PR rows in place, so this column holds negative
                // amounts; a return of 120 shows as -120.
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME], PRTABLENAME, "PRQty", true);
            }
            // Runs after the document columns exist, because it reads them for every summary row.
            CalculatePurchaseNReturns(IsIncludePI, IsIncludeCP, IsIncludePR);

            // Rows with no brought-forward match keep DBNull in the Balance BF columns.
            // BalanceCFQty stays DBNull when no source had that column. These four columns are set
            // to 0 so they never stay DBNull.
            foreach (System.Data.DataRow myRow in dtblSummary.Rows)
            {
                if (myRow["Balance BF"] == DBNull.Value)
                {
                    myRow["Balance BF"] = 0;
                }

                if (myRow["BalanceBFQty"] == DBNull.Value)
                {
                    myRow["BalanceBFQty"] = 0;
                }

                if (myRow["BalanceCF"] == DBNull.Value)
                {
                    myRow["BalanceCF"] = 0;
                }

                if (myRow["BalanceCFQty"] == DBNull.Value)
                {
                    myRow["BalanceCFQty"] = 0;
                }
            }


        }

        /// <summary>
        /// Copies the group columns for levels 1 to groupID.Length - 1, which leaves out the
        /// CurrencyCode slot. It also copies the currency and, when the source has them, AreaCode
        /// and BalanceCFQty. TotalAmount becomes BalanceCF. With groupingNumber 2 it copies
        /// GroupID1, GroupIDDescription1 and GroupIDName1, then the same three for level 2.
        /// </summary>
        public void InsertNewRow(System.Data.DataTable dtblSummary, DataRow myRow)
        {
            DataRow newRow = dtblSummary.NewRow();

            for (int g = 1; g <= groupID.Length - 1; g++)
            {
                newRow["GroupID" + g] = myRow["GroupID" + g];
                newRow["GroupIDDescription" + g] = myRow["GroupIDDescription" + g];
                newRow["GroupIDName" + g] = myRow["GroupIDName" + g];
            }
            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            // AreaCode and BalanceCFQty are optional in the source, so their presence is checked
            // on the source row's table. When missing they stay DBNull; BalanceCFQty is zeroed
            // later in SummaryTable.
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                newRow["AreaCode"] = myRow["AreaCode"];
            }

            newRow["BalanceCF"] = myRow["TotalAmount"];
            if (myRow.Table.Columns.Contains("BalanceCFQty"))
            {
                newRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }
            // Rows.Add enforces the primary key, so a duplicate key would throw here. SummaryTable
            // calls this only after Find returned null.
            dtblSummary.Rows.Add(newRow);
        }

        /// <summary>
        /// Adds three string columns per group level: GroupIDk, GroupIDDescriptionk and
        /// GroupIDNamek. There are groupID.Length - 1 levels because the last key slot is
        /// CurrencyCode, which SummaryTable adds itself. groupingNumber 0 adds no columns.
        /// </summary>
        public void CreateGroupCols(System.Data.DataTable dtblSummary)
        {
            for (int G = 0; G < groupID.Length - 1; G++)
            {
                DataColumn myColumn = new DataColumn();
                myColumn.DataType = typeof(string);
                myColumn.ColumnName = "GroupID" + (G + 1);
                myColumn.Caption = "GroupID" + (G + 1);
                dtblSummary.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = typeof(string);
                myColumn.ColumnName = "GroupIDDescription" + (G + 1);
                myColumn.Caption = "GroupIDDescription" + (G + 1);
                dtblSummary.Columns.Add(myColumn);

                myColumn = new DataColumn();
                myColumn.DataType = typeof(string);
                myColumn.ColumnName = "GroupIDName" + (G + 1);
                myColumn.Caption = "GroupIDName" + (G + 1);
                dtblSummary.Columns.Add(myColumn);
            }
        }

        /// <summary>
        /// Sets the grouping key and builds TempPurchase, the running total per key across the
        /// brought-forward balance and every included document table.
        /// </summary>
        public void SumUpAllTables(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, int groupingNumber, bool IsShowLocalCurrency)
        {
            // groupingNumber 2 gives [GroupID1, GroupID2, CurrencyCode], and 0 gives
            // [CurrencyCode] alone. groupingNumber must not be negative, since CurrencyCode is
            // written at index groupingNumber.
            groupID = new string[groupingNumber + 1];

            for (int G = 1; G <= groupID.Length - 1; G++)
            {
                groupID[G - 1] = "GroupID" + G;
            }

            groupID[groupingNumber] = "CurrencyCode";

            // TempPurchase takes the schema of the first PI, CP or PR table found, so the fetched
            // tables need matching key, TotalAmount and quantity columns.
            DataTable myTable = getTempTable();
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(myTable);
            SetPrimaryKey(myTable, groupID.Length);

            DataTable myBFTable = null;

            myBFTable = myPurchaseAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME];
            // The BalanceBF table is taken out because addUpQty returns a copy with the same name,
            // and the data set cannot hold two tables with one name. The merged copy is added back
            // below.
            myPurchaseAnalysisByDocumentDataSet.Tables.Remove(BALANCEBFTABLENAME);

            // Brought-forward rows may repeat a key, so they are merged first. For example, two
            // rows for ("A","USD") of 100 and 50 become one row of 150.
            myBFTable = addUpQty(myBFTable, groupID.Length);
            AddIntoTempPurchase(myBFTable, myTable, IsShowLocalCurrency, false);
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(myBFTable);


            if (IsIncludePI)
            {
                DataTable myPITable = myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME];
                // PI, CP and PR tables are keyed directly without merging, so each must already
                // hold at most one row per key. Setting a primary key over duplicate values
                // throws.
                SetPrimaryKey(myPITable, groupID.Length);
                AddIntoTempPurchase(myPITable, myTable, IsShowLocalCurrency, false);
            }

            if (IsIncludeCP)
            {
                DataTable myCPTable = myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME];
                SetPrimaryKey(myCPTable, groupID.Length);
                AddIntoTempPurchase(myCPTable, myTable, IsShowLocalCurrency, false);
            }

            if (IsIncludePR)
            {
                DataTable myPRTaable = myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME];
                SetPrimaryKey(myPRTaable, groupID.Length);
                // Passing true makes AddIntoTempPurchase negate PR amounts and quantities before
                // adding them, so TempPurchase holds purchases minus returns.
                AddIntoTempPurchase(myPRTaable, myTable, IsShowLocalCurrency, true);
            }
        }

        /// <summary>
        /// Returns an empty table with the schema of the first existing table among PI, CP and PR,
        /// renamed TempPurchase. At least one of them must exist; otherwise tempTable stays null
        /// when Rows.Clear is called.
        /// </summary>
        private DataTable getTempTable()
        {
            DataTable tempTable = null;
            if (myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME] != null)
            {
                // Copy brings the rows along with the schema and key, so they are cleared below to
                // leave only the structure.
                tempTable = myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME].Copy();
            }
            else if (myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME] != null)
            {
                tempTable = myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME].Copy();
            }
            else if (myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME] != null)
            {
                tempTable = myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME].Copy();
            }

            tempTable.Rows.Clear();
            tempTable.TableName = TEMPPURCHASETABLENAME;

            return tempTable;
        }

        /// <summary>
        /// Merges dtblSelected into dtblTemp by key. A new key is imported whole; a known key adds
        /// its TotalAmount and, when dtblTemp has that column, its BalanceCFQty.
        /// </summary>
        public void AddIntoTempPurchase(System.Data.DataTable dtblSelected, System.Data.DataTable dtblTemp, bool IsShowLocalCurrency, bool IsPR)
        {
            string[] compareID;
            compareID = new string[groupID.Length];

            foreach (System.Data.DataRow myRow in dtblSelected.Rows)
            {
                for (int c = 0; c < groupID.Length; c++)
                {
                    compareID[c] = myRow[groupID[c]].ToString();
                }

                // Find runs before the sign change below; that ordering is harmless, since the
                // lookup reads only the key columns.
                DataRow tempRow = dtblTemp.Rows.Find(compareID);

                // The source row itself is changed, so the PR table left in the data set also
                // carries the negated values that SummaryTable copies into the PR column. A PR
                // TotalAmount of 120 becomes -120.
                if (IsPR)
                {
                    myRow.BeginEdit();
                    myRow["TotalAmount"] = -Convert.ToDecimal(myRow["TotalAmount"]);
                    if (dtblTemp.Columns.Contains("BalanceCFQty"))
                    {
                        myRow["BalanceCFQty"] = -Convert.ToDecimal(myRow["BalanceCFQty"]);
                    }
                    myRow.EndEdit();
                }


                // ImportRow copies the row's values into dtblTemp; a PR row is already negated at
                // this point.
                if (tempRow == null)
                {
                    //No Similar Row
                    dtblTemp.ImportRow(myRow);
                }
                else
                {
                    tempRow.BeginEdit();
                    // Both branches add, because the sign was applied above. For example,
                    // TempPurchase at 500 from PI plus a PR row of -120 leaves 380.
                    if (IsPR)
                    {
                        tempRow["TotalAmount"] = Convert.ToDecimal(tempRow["TotalAmount"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            tempRow["BalanceCFQty"] = Convert.ToDecimal(tempRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    else
                    {
                        tempRow["TotalAmount"] = Convert.ToDecimal(tempRow["TotalAmount"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            tempRow["BalanceCFQty"] = Convert.ToDecimal(tempRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    tempRow.EndEdit();

                }
            }
            // Marks dtblTemp's rows as unchanged. The negated rows in the source table keep their
            // modified state.
            dtblTemp.AcceptChanges();
        }

        /// <summary>
        /// Uses the first keyLength names in groupID as the key, in that order. Every caller passes
        /// groupID.Length, so the key is all group columns plus CurrencyCode, and the table must
        /// contain each of those columns.
        /// </summary>
        public void SetPrimaryKey(System.Data.DataTable dtblSelected, int keyLength)
        {
            DataColumn[] primaryKey = new DataColumn[keyLength];

            for (int i = 0; i < keyLength; i++)
            {
                primaryKey[i] = dtblSelected.Columns[groupID[i]];
            }

            dtblSelected.PrimaryKey = primaryKey;
        }

        /// <summary>
        /// For each summary row, purchases are PI plus CP, returns are PR (already negative), and
        /// net is their sum. CurrentBalance and CurrentBalanceQty repeat the net values.
        /// </summary>
        private void CalculatePurchaseNReturns(bool PI, bool CP, bool PR)
        {
            foreach (System.Data.DataRow myRow in myPurchaseAnalysisByDocumentDataSet.Tables[PURCHASEANALYSISTABLENAME].Rows)
            {
                decimal myPurchaseAmt = 0;
                decimal myPurchaseQty = 0;

                decimal myReturnsAmt = 0;
                decimal myReturnsQty = 0;

                if (PI)
                {
                    myPurchaseAmt += Convert.ToDecimal(myRow[PITABLENAME]);
                    myPurchaseQty += Convert.ToDecimal(myRow["PIQty"]);
                }
                if (CP)
                {
                    myPurchaseAmt += Convert.ToDecimal(myRow[CPTABLENAME]);
                    myPurchaseQty += Convert.ToDecimal(myRow["CPQty"]);
                }

                // PurchaseAmt and PurchaseQty are written only when non-zero. A zero total leaves
                // whatever the column already held, which is DBNull for rows created by
                // InsertNewRow.
                if (myPurchaseAmt != 0)
                {
                    myRow["PurchaseAmt"] = myPurchaseAmt;
                }

                if (myPurchaseQty != 0)
                {
                    myRow["PurchaseQty"] = myPurchaseQty;
                }

                // Returns start at zero and stay zero when PR is excluded, so net then equals
                // purchases.
                if (PR)
                {

                    myReturnsAmt = Convert.ToDecimal(myRow[PRTABLENAME]);
                    myReturnsQty = Convert.ToDecimal(myRow["PRQty"]);
                    if (myReturnsAmt != 0)
                    {
                        myRow["ReturnsAmt"] = myReturnsAmt;
                    }

                    if (myReturnsQty != 0)
                    {
                        myRow["ReturnsQty"] = myReturnsQty;
                    }
                }

                // Example: PI 300, CP 200 and PR -120 give PurchaseAmt 500, ReturnsAmt -120 and
                // NetPurchase 380.
                myPurchaseAmt = myPurchaseAmt + myReturnsAmt;
                myPurchaseQty = myPurchaseQty + myReturnsQty;

                myRow["NetPurchase"] = myPurchaseAmt;
                myRow["CurrentBalance"] = myPurchaseAmt;

                myRow["NetPurchaseQty"] = myPurchaseQty;
                myRow["CurrentBalanceQty"] = myPurchaseQty;
            }
        }

        /// <summary>
        /// Chooses the SUM fragment and currency column for the header-level query, then calls
        /// CreditorGroupPurchase once per included document type. The fragments use alias i, which
        /// the overriding query must define.
        /// </summary>
        public void GetCreditorGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                if (ShowTotalWithTax)
                {
                    // With tax, LocalTax is added to LocalAnalysisNetTotal per row before summing.
                    // Rows of 100+6 and 50+3 give 159.
                    sumTotalAmount = "SUM(i.LocalAnalysisNetTotal + i.LocalTax) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                }

                // In local currency every row gets the same literal code, so no currency column is
                // grouped on. The code is escaped because it is placed inside quotes.
                myCurrencyTypeSQL = "'" + EscapeSQL(myGeneralSetting.LocalCurrencyCode) + "' AS CurrencyCode ";
                // Appending an empty string leaves existing text as it is but turns a null GROUP
                // BY text into an empty string.
                myGroupBySQL = myGroupBySQL + "";
            }
            else
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(i.AnalysisNetTotal + i.Tax) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                }
                // ISNULL maps a missing currency to an empty code, so the CurrencyCode key column
                // always has a value.
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                // The currency is added to the grouping so totals in different currencies stay
                // apart. Each call appends again, which is why Inquire resets the text first.
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            // myCurrencyTypeSQL and myGroupBySQL are set above, before these calls read them from
            // the fields.
            if (IsIncludePI)
            {
                CreditorGroupPurchase(PITABLENAME, PITABLENAME, sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                CreditorGroupPurchase(CPTABLENAME, CPTABLENAME, sumTotalAmount);
            }
            if (IsIncludePR)
            {
                CreditorGroupPurchase(PRTABLENAME, PRTABLENAME, sumTotalAmount);
            }
        }

        /// <summary>
        /// Detail-level form: the fragments use alias v for detail rows and i for the header, and
        /// each call also passes the detail table name (PIDTL, CPDTL or PRDTL).
        /// </summary>
        public void GetItemGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
            string sumTotalAmount;

            if (IsShowLocalCurrency)
            {
                if (ShowTotalWithTax)
                {
                    // The extra discount is converted with the header's CurrencyRate per row, and
                    // ISNULL treats a missing discount as 0. LocalSubTotalExTax 100, LocalTax 6,
                    // ExtraDiscountAmt 5 and CurrencyRate 2 give 106 - 10 = 96.
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax + v.LocalTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", EscapeSQL(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL + "";
            }
            else
            {
                if (ShowTotalWithTax)
                {
                    // Here the discount is summed once and subtracted. ISNULL sits outside SUM
                    // because SUM over only NULLs returns NULL. Rows (100, 6, no discount) and
                    // (50, 3, 5) give 159 - 5 = 154.
                    sumTotalAmount = "SUM(v.SubTotalExTax + v.Tax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }


            if (IsIncludePI)
            {
                ItemGroupPurchase(PITABLENAME, "PIDTL", PITABLENAME, sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                ItemGroupPurchase(CPTABLENAME, "CPDTL", CPTABLENAME, sumTotalAmount);
            }
            if (IsIncludePR)
            {
                ItemGroupPurchase(PRTABLENAME, "PRDTL", PRTABLENAME, sumTotalAmount);
            }
        }

        /// <summary>
        /// Same fragments and currency handling as GetItemGroupPurchase, handed to
        /// CreditorItemGroupPurchase.
        /// </summary>
        public void GetCreditorItemGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
            string sumTotalAmount;

            if (IsShowLocalCurrency)
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax + v.LocalTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", EscapeSQL(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL + "";
            }
            else
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax + v.Tax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludePI)
            {
                CreditorItemGroupPurchase(PITABLENAME, "PIDTL", PITABLENAME, sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                CreditorItemGroupPurchase(CPTABLENAME, "CPDTL", CPTABLENAME, sumTotalAmount);
            }
            if (IsIncludePR)
            {
                CreditorItemGroupPurchase(PRTABLENAME, "PRDTL", PRTABLENAME, sumTotalAmount);
            }
        }

        /// <summary>
        /// Same fragments again, handed to ItemGroupPurchaseItemCode; the local currency literal
        /// here has no trailing space.
        /// </summary>
        public void GetItemGroupPurchaseItemCode(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
            string sumTotalAmount;

            if (IsShowLocalCurrency)
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax + v.LocalTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapeSQL(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL + "";
            }
            else
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax + v.Tax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludePI)
            {
                ItemGroupPurchaseItemCode(PITABLENAME, "PIDTL", PITABLENAME, sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                ItemGroupPurchaseItemCode(CPTABLENAME, "CPDTL", CPTABLENAME, sumTotalAmount);
            }
            if (IsIncludePR)
            {
                ItemGroupPurchaseItemCode(PRTABLENAME, "PRDTL", PRTABLENAME, sumTotalAmount);
            }
        }

        /// <summary>
        /// Same fragments and currency handling, handed to CreditorItemGroupPurchaseItemCode.
        /// </summary>
        public void GetCreditorItemGroupPurchaseItemCode(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
            string sumTotalAmount;

            if (IsShowLocalCurrency)
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax + v.LocalTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                }
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapeSQL(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL + "";
            }
            else
            {
                if (ShowTotalWithTax)
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax + v.Tax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                else
                {
                    sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                }
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }

            if (IsIncludePI)
            {
                CreditorItemGroupPurchaseItemCode(PITABLENAME, "PIDTL", PITABLENAME, sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                CreditorItemGroupPurchaseItemCode(CPTABLENAME, "CPDTL", CPTABLENAME, sumTotalAmount);
            }
            if (IsIncludePR)
            {
                CreditorItemGroupPurchaseItemCode(PRTABLENAME, "PRDTL", PRTABLENAME, sumTotalAmount);
            }
        }
        #endregion
        
        #region Virtual Functions
        /// <summary>
        /// Per-document fetch hooks whose base bodies do nothing. Overrides receive the document
        /// table name, the detail table name where relevant, the data-set table name to store
        /// results under, and the SUM fragment.
        /// </summary>
        public virtual void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount)
        {
        }
        public virtual void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
        }
        public virtual void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {

        }
        /// <summary>
        /// Brought-forward hooks, called first by Inquire with tableName BalanceBF. SumUpAllTables
        /// later removes a table of that name, so an override is expected to add it.
        /// </summary>
        public virtual void GetCreditorGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
        }

        public virtual void GetItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
        }

        public virtual void GetCreditorItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
        }

        public virtual void GetItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
        }

        public virtual void GetCreditorItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency, bool ShowTotalWithTax)
        {
        }

        /// <summary>
        /// Overload sharing its name with the brought-forward hook above, but taking table names, a
        /// ready SUM fragment and the tax flag.
        /// </summary>
        public virtual void GetItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount, bool ShowTotalWithTax)
        {
        }

        public virtual void GetCreditorItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        {
        }

        public virtual void ItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
        }
        public virtual void CreditorItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
        }

        #endregion

        #region Private functions
        /// <summary>
        /// Adds an amount column and a quantity column to the summary. It fills them from
        /// InputTable rows whose key matches a summary row. Unmatched input rows are skipped, and
        /// summary rows with no input keep DBNull.
        /// </summary>
        private void AddCalculationToSummaryTable(System.Data.DataTable dtblSummary,System.Data.DataTable InputTable ,string ColumnName,string qtyColumnName,bool IsPR)
        {
            DataColumn myColumn = new DataColumn();
            myColumn.Caption = ColumnName;
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = ColumnName;
            dtblSummary.Columns.Add(myColumn);

            myColumn = new DataColumn();
            myColumn.Caption = qtyColumnName;
            myColumn.DataType = typeof(decimal);
            myColumn.ColumnName = qtyColumnName;
            dtblSummary.Columns.Add(myColumn);

            foreach (System.Data.DataRow myRow in InputTable.Rows)
            {
                string[] compareID;
                // A fresh key array per input row, filled in groupID order as Find requires.
                compareID = new string[groupID.Length];

                for (int c = 0; c < groupID.Length; c++)
                {
                    compareID[c] = myRow[groupID[c]].ToString();
                }

                DataRow compareRow = dtblSummary.Rows.Find(compareID);
                if (compareRow != null)
                {
                    compareRow[ColumnName] = myRow["TotalAmount"];
                    // The quantity column is filled only when InputTable has BalanceCFQty;
                    // otherwise it stays DBNull for every row.
                    if (InputTable.Columns.Contains("BalanceCFQty"))
                    {
                        compareRow[qtyColumnName] = myRow["BalanceCFQty"];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new table with selected's schema and name in which rows sharing a key are
        /// merged. TotalAmount and, if present, BalanceCFQty are added together; the input table is
        /// not changed.
        /// </summary>
        private System.Data.DataTable addUpQty(System.Data.DataTable selected, int keyLength)
        {
            DataTable outPutTable = selected.Copy();
            outPutTable.Rows.Clear();
            // The key is set only after the rows are cleared, since setting it on a copy that
            // still held duplicate keys would throw.
            SetPrimaryKey(outPutTable, keyLength);
            
            string[] compareID;
            compareID = new string[groupID.Length];

            foreach (System.Data.DataRow myRow in selected.Rows)
            {
                for (int c = 0; c < groupID.Length; c++)
                {
                    compareID[c] = myRow[groupID[c]].ToString();
                }

                DataRow tempRow = outPutTable.Rows.Find(compareID);

                // The first occurrence of a key is copied field by field by InsertNewRowToPICPPR;
                // later ones add into it.
                if (tempRow == null)
                {
                    //No Similar Row
                    InsertNewRowToPICPPR(outPutTable, myRow);
                }
                else
                {
                    tempRow.BeginEdit();

                    tempRow["TotalAmount"] = Convert.ToDecimal(tempRow["TotalAmount"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                    if (outPutTable.Columns.Contains("BalanceCFQty"))
                    {
                        tempRow["BalanceCFQty"] = Convert.ToDecimal(tempRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                    }
                    
                    tempRow.EndEdit();
                }
            }

            return outPutTable;
        }

        /// <summary>
        /// Copies the group columns, currency, optional AreaCode, TotalAmount and optional
        /// BalanceCFQty into a new row. Here dtblSummary receives the merged table from addUpQty.
        /// </summary>
        public void InsertNewRowToPICPPR(System.Data.DataTable dtblSummary, DataRow myRow)
        {
            DataRow newRow = dtblSummary.NewRow();

            for (int g = 1; g <= groupID.Length - 1; g++)
            {
                newRow["GroupID" + g] = myRow["GroupID" + g];
                newRow["GroupIDDescription" + g] = myRow["GroupIDDescription" + g];
                newRow["GroupIDName" + g] = myRow["GroupIDName" + g];
            }
            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                newRow["AreaCode"] = myRow["AreaCode"];
            }

            newRow["TotalAmount"] = myRow["TotalAmount"];
            // BalanceCFQty is checked on the destination's columns, while AreaCode is checked on
            // the source row's table.
            if (dtblSummary.Columns.Contains("BalanceCFQty"))
            {
                newRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }
            // Rows.Add enforces the primary key; addUpQty calls this only when Find found no row
            // for the key.
            dtblSummary.Rows.Add(newRow);
        }
            #endregion
    }
}
