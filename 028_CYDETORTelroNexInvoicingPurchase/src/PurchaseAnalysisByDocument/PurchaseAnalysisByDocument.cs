/*
 * Builds a purchase analysis report in an ADO.NET DataSet. A derived class fetches the data, and
 * this code combines it in memory. Inquire stores the caller's SQL fragments, dates and command,
 * calls a brought-forward fetch and a period fetch chosen by mySQLType, then runs SumUpAllTables
 * and SummaryTable in that order. SumUpAllTables sets the grouping key in groupID and merges the
 * BalanceBF, PI, CP and PR tables into TempPurchase, negating PR amounts. SummaryTable builds
 * PurchaseAnalysis with one row per key plus per-document, purchase, return and net figures. Every
 * merge matches rows on GroupID1..GroupIDn plus CurrencyCode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    /// <summary>
    /// Base of the report. Create is the only public way to get an instance. Each Inquire replaces
    /// the data set and overwrites the shared fields, so one object holds one inquiry's state at a
    /// time.
    /// </summary>
    public class PurchaseAnalysisByDocument
    {
        /// <summary>
        /// Settings given to Create, also used to obtain myGeneralSetting.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Copied from each Inquire and read by ReportBuilderString.
        /// </summary>
        private bool IsReportBuilder;

        /// <summary>
        /// Names under which the fetch methods must store their tables. PI, CP and PR are also
        /// reused as column names in the summary table.
        /// </summary>
        public const string PITABLENAME = "PI";
        public const string CPTABLENAME = "CP";
        public const string PRTABLENAME = "PR";
        public const string TEMPPURCHASETABLENAME = "TempPurchase";
        public const string PURCHASEANALYSISTABLENAME = "PurchaseAnalysis";
        public const string BALANCEBFTABLENAME = "BalanceBF";


        // Properties
        protected DataSet myPurchaseAnalysisByDocumentDataSet;
        /// <summary>
        /// New on every Inquire. Afterwards it holds BalanceBF (merged), PI, CP and PR (PR
        /// negated), TempPurchase and PurchaseAnalysis.
        /// </summary>
        public DataSet PurchaseAnalysisByDocumentDataSet
        {
            get { return myPurchaseAnalysisByDocumentDataSet; }
        }

        /// <summary>
        /// Inquire fills these query inputs so the overriding fetch methods can read them without
        /// parameters.
        /// </summary>
        protected DateTime myFromDate;
        protected DateTime myToDate;

        protected string myWhereSQL;
        protected string mySelectedColSQL;
        /// <summary>
        /// Reset from the caller's text on each Inquire; in foreign-currency mode the Get*Purchase
        /// methods append the currency column.
        /// </summary>
        protected string myGroupBySQL;
        protected string myOrderbySQL;
        protected string myJoinSQL;
        /// <summary>
        /// CurrencyCode SELECT fragment, written by the Get*Purchase methods just before each
        /// per-document fetch call.
        /// </summary>
        protected string myCurrencyTypeSQL;
        protected string myOuterSelectedSQL;
        protected SqlCommand myCmd;
        /// <summary>
        /// Key column names, GroupID1..GroupIDn then CurrencyCode. It is null until SumUpAllTables
        /// runs.
        /// </summary>
        private string[] groupID;

        /// <summary>
        /// Supplies LocalCurrencyCode for the local-currency SQL literal.
        /// </summary>
        protected GeneralSetting myGeneralSetting;

        /// <summary>
        /// Protected, so instances come from Create or a derived class.
        /// </summary>
        protected PurchaseAnalysisByDocument()
        {
        }

        public static PurchaseAnalysisByDocument Create(DBSetting dbSetting)
        {
            PurchaseAnalysisByDocument sqlRpt;
            // Only DBServerType.SQL has an implementation; other types throw ArgumentException
            // naming the type.
            if (dbSetting.ServerType == DBServerType.SQL)
                sqlRpt = new PurchaseAnalysisByDocumentSql();
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            // The parameterless constructor leaves the settings unset, so Create assigns them
            // before returning.
            sqlRpt.myDBSetting = dbSetting;
            sqlRpt.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return sqlRpt;
        }

        /// <summary>
        /// "TOP 30 " ends with a space so it fits right after SELECT, giving "SELECT TOP 30 ...";
        /// when IsReportBuilder is false it adds nothing.
        /// </summary>
        protected string ReportBuilderString()
        {
            if (IsReportBuilder)
                return "TOP 30 ";
            else
                return "";
        }

        public void Inquire(
            SqlCommand cmd,
            DateTime fromDate,
            DateTime toDate,
            string selectedColSQL,
            string joinSQL,
            string whereSQL,
            string groupBySQL,
            string orderbySQL,
            int mySQLType,
            bool IsIncludePI,
            bool IsIncludeCP,
            bool IsIncludePR,
            bool IsShowLocalCurrency,
            int groupingNumber,
            bool IsReportBuilder,
            string outerSelectedSQL)
        {
            // Each call resets every field and the data set, so earlier results and earlier GROUP
            // BY additions do not carry over.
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
            // Cases 1 to 5 each call a brought-forward fetch and then the matching period fetch;
            // case 6 makes the same calls as case 5. Other values skip both fetches, and
            // SumUpAllTables then finds no PI, CP, PR or BalanceBF table.
            switch (mySQLType)
            {
                case 1:
                    GetCreditorGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetCreditorGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
                case 2:
                    GetItemGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetItemGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
                case 3:
                    GetCreditorItemGroupPurchaseBF(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetCreditorItemGroupPurchase(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
                case 4:
                    GetItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
                case 5:
                    GetCreditorItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetCreditorItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
                case 6:
                    GetCreditorItemGroupPurchaseBFItemCode(BALANCEBFTABLENAME, IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    GetCreditorItemGroupPurchaseItemCode(IsIncludePI, IsIncludeCP, IsIncludePR, IsShowLocalCurrency);
                    break;
            }
            // Must come before SummaryTable, which reads groupID and TempPurchase that this call
            // creates.
            SumUpAllTables(IsIncludePI, IsIncludeCP, IsIncludePR, groupingNumber, IsShowLocalCurrency);
            SummaryTable(IsIncludePI, IsIncludeCP, IsIncludePR, mySQLType);
        }
        /// <summary>
        /// Builds PurchaseAnalysis from TempPurchase: one row per key, then brought-forward and
        /// per-document columns, then purchase, return and net figures.
        /// </summary>
        public void SummaryTable(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, int mySQLType)
        {

            // Key buffer reused for every row, filled in groupID order to match the primary key.
            string[] PurchaseID = new string[groupID.Length];

            //Create Summary Table
            DataTable dtblSummary = new DataTable();
            dtblSummary.TableName = PURCHASEANALYSISTABLENAME;
            // Added by name at once, because CalculatePurchaseNReturns looks it up by name.
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(dtblSummary);
            // A copy is keyed and read so TempPurchase itself is not altered.
            DataTable dtblSelected = myPurchaseAnalysisByDocumentDataSet.Tables[TEMPPURCHASETABLENAME].Copy();
            SetPrimaryKey(dtblSelected, groupID.Length);
            // Group columns go first, ahead of CurrencyCode, AreaCode and the figures.
            CreateGroupCols(dtblSummary);
            DataColumn myCol;
            //Currency Code

            myCol = new DataColumn();
            myCol.DataType = typeof(string);
            myCol.ColumnName = "CurrencyCode";
            myCol.Caption = "CurrencyCode";
            dtblSummary.Columns.Add(myCol);
            //Area Code

            myCol = new DataColumn();
            myCol.DataType = typeof(string);
            myCol.ColumnName = "AreaCode";
            myCol.Caption = "AreaCode";
            dtblSummary.Columns.Add(myCol);
            //Balance C/F For Amt
            
            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "BalanceCF";
            myCol.Caption = "BalanceCF";
            // BalanceCF starts at 0 in a new row; the other figure columns start as DBNull.
            myCol.DefaultValue = 0;
            dtblSummary.Columns.Add(myCol);
            //currentBalance

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "CurrentBalance";
            myCol.Caption = "CurrentBalance";
            dtblSummary.Columns.Add(myCol);
            //Purchase Amt

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "PurchaseAmt";
            myCol.Caption = "PurchaseAmt";
            dtblSummary.Columns.Add(myCol);
            //Returns Amt

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "ReturnsAmt";
            myCol.Caption = "ReturnsAmt";
            dtblSummary.Columns.Add(myCol);
            //Net Purchase

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "NetPurchase";
            myCol.Caption = "NetPurchase";
            dtblSummary.Columns.Add(myCol);
            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "BalanceCFQty";
            myCol.Caption = "BalanceCFQty";
            dtblSummary.Columns.Add(myCol);
            //currentBalance

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "CurrentBalanceQty";
            myCol.Caption = "Current Balance Qty";
            dtblSummary.Columns.Add(myCol);
            //Purchase Qty

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "PurchaseQty";
            myCol.Caption = "Purchase Qty";
            dtblSummary.Columns.Add(myCol);
            //Returns Qty

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "ReturnsQty";
            myCol.Caption = "Returns Qty";
            dtblSummary.Columns.Add(myCol);
            //Net Purchase

            myCol = new DataColumn();
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = "NetPurchaseQty";
            myCol.Caption = "NetPurchaseQty";
            dtblSummary.Columns.Add(myCol);
            dtblSummary.AcceptChanges();
            // Same key columns as the copy, so Find matches only when every group value and the
            // currency agree.
            SetPrimaryKey(dtblSummary, groupID.Length);

            foreach (DataRow myRow in dtblSelected.Rows)
            {
                for (int i = 0; i < groupID.Length; i++)
                {
                    // Values are compared as strings; ("A","USD") finds only the summary row with
                    // that exact key.
                    PurchaseID[i] = myRow[groupID[i]].ToString();
                }
                DataRow CreditorRow = dtblSummary.Rows.Find(PurchaseID);
                // First sighting of a key: InsertNewRow sets BalanceCF from TotalAmount.
                if (CreditorRow == null)
                {
                    InsertNewRow(dtblSummary, myRow);
                }
                else
                {
                    // On a repeated key, BalanceCF and BalanceCFQty accumulate (100 then 40 gives
                    // 140), and the other figures take this row's values.
                    // CalculatePurchaseNReturns rewrites CurrentBalance, NetPurchase and their
                    // quantities afterwards.
                    CreditorRow.BeginEdit();
                    CreditorRow["BalanceCF"] = Convert.ToDecimal(CreditorRow["BalanceCF"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                    CreditorRow["CurrentBalance"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    CreditorRow["PurchaseAmt"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    CreditorRow["ReturnsAmt"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    CreditorRow["NetPurchase"] = Convert.ToDecimal(myRow["TotalAmount"]);
                    CreditorRow["BalanceCFQty"] = Convert.ToDecimal(CreditorRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                    CreditorRow["CurrentBalanceQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    CreditorRow["PurchaseQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    CreditorRow["ReturnsQty"] = Convert.ToDecimal(myRow["BalanceCFQty"]);
                    CreditorRow["NetPurchaseQty"] = Convert.ToDecimal(myRow["NetPurchaseQty"]);
                    CreditorRow.EndEdit();
                }
            }//End of insert to  Summary Table
            // Fills "Balance BF" and "BalanceBFQty" from the merged BalanceBF table that
            // SumUpAllTables put back.
            AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME], "Balance BF", "BalanceBFQty",false);
            
            //add PI CP PR
            if (IsIncludePI)
            {
                // Columns are named PI, CP and PR with PIQty, CPQty and PRQty.
                // CalculatePurchaseNReturns reads these names, so it must receive the same flags.
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME], PITABLENAME, "PIQty",false);
            }
            if (IsIncludeCP)
            {
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME], CPTABLENAME, "CPQty",false);
            }
            if (IsIncludePR)
            {
                // PR values were negated earlier, so this column holds returns as negatives, e.g.
                // -120.
                AddCalculationToSummaryTable(dtblSummary, myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME], PRTABLENAME, "PRQty",true);
            }
            // Needs the document columns added above to exist first.
            CalculatePurchaseNReturns(IsIncludePI, IsIncludeCP,IsIncludePR);

            // Balance columns that found no source value are set to 0 here instead of staying
            // DBNull.
            foreach (DataRow myRow in dtblSummary.Rows)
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
        /// Copies group levels 1 to groupID.Length - 1, the currency, and AreaCode and BalanceCFQty
        /// when the source has them; TotalAmount goes to BalanceCF. With groupingNumber 1 it copies
        /// GroupID1, GroupIDDescription1 and GroupIDName1.
        /// </summary>
        public void InsertNewRow(DataTable dtblSummary, DataRow myRow)
        {
            DataRow newRow = dtblSummary.NewRow();
            for (int i = 1; i <= groupID.Length - 1; i++)
            {
                newRow["GroupID" + i] = myRow["GroupID" + i];
                newRow["GroupIDDescription" + i] = myRow["GroupIDDescription" + i];
                newRow["GroupIDName" + i] = myRow["GroupIDName" + i];
            }
            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            // Optional source columns are checked on the source row's table; missing ones leave
            // DBNull.
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                newRow["AreaCode"] = myRow["AreaCode"];
            }
            newRow["BalanceCF"] = myRow["TotalAmount"];
            if (myRow.Table.Columns.Contains("BalanceCFQty"))
            {
                newRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }
            // Rows.Add enforces the key; SummaryTable calls this only after Find returned null.
            dtblSummary.Rows.Add(newRow);
        }
        /// <summary>
        /// Adds GroupIDk, GroupIDDescriptionk and GroupIDNamek per level. There are groupID.Length
        /// - 1 levels because the last key slot is CurrencyCode; groupingNumber 0 adds nothing.
        /// </summary>
        public void CreateGroupCols(DataTable dtblSummary)
        {
            for (int i = 0; i < groupID.Length - 1; i++)
            {
                //Create Columns for Group ID

                DataColumn myCol = new DataColumn();
                myCol.DataType = typeof(string);
                myCol.ColumnName = "GroupID" + (i + 1);
                myCol.Caption = "GroupID" + (i + 1);
                dtblSummary.Columns.Add(myCol);

                //Create Columns for Group Description

                myCol = new DataColumn();
                myCol.DataType = typeof(string);
                myCol.ColumnName = "GroupIDDescription" + (i + 1);
                myCol.Caption = "GroupIDDescription" + (i + 1);
                dtblSummary.Columns.Add(myCol);

                //Create Columns for Group Name

                myCol = new DataColumn();
                myCol.DataType = typeof(string);
                myCol.ColumnName = "GroupIDName" + (i + 1);
                myCol.Caption = "GroupIDName" + (i + 1);
                dtblSummary.Columns.Add(myCol);
            }
        }
        /// <summary>
        /// Defines the grouping key and accumulates TempPurchase from the brought-forward and
        /// included document tables.
        /// </summary>
        public void SumUpAllTables(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, int groupingNumber, bool IsShowLocalCurrency)
        {
            // groupingNumber 2 gives [GroupID1, GroupID2, CurrencyCode]. The value must be zero or
            // more, since CurrencyCode is written at index groupingNumber.
            groupID = new string[groupingNumber + 1];
            for (int i = 1; i <= groupID.Length - 1; i++)
            {
                groupID[i-1] = "GroupID" + i;
            }
            groupID[groupingNumber] = "CurrencyCode";

            // TempPurchase copies the schema of the first existing PI, CP or PR table.
            DataTable dtblTemp = getTempTable();
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(dtblTemp);
            SetPrimaryKey(dtblTemp, groupID.Length);

            DataTable selected = null;

            selected = myPurchaseAnalysisByDocumentDataSet.Tables[BALANCEBFTABLENAME];
            // Removed before addUpQty returns a same-named copy, because a data set cannot hold
            // two tables with one name; the copy is re-added below.
            myPurchaseAnalysisByDocumentDataSet.Tables.Remove(BALANCEBFTABLENAME);

            // Merges repeated brought-forward keys; rows of 100 and 50 for the same key become one
            // row of 150.
            selected = addUpQty(selected, groupID.Length);

            AddIntoTempPurchase(selected, dtblTemp, IsShowLocalCurrency, false);
            myPurchaseAnalysisByDocumentDataSet.Tables.Add(selected);
            
            if (IsIncludePI)
            {
                DataTable dtblSelected = myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME];
                // Keyed without merging, so each document table must hold at most one row per key,
                // or setting the key throws.
                SetPrimaryKey(dtblSelected, groupID.Length);
                AddIntoTempPurchase(dtblSelected, dtblTemp, IsShowLocalCurrency, false);
            }
            if (IsIncludeCP)
            {
                DataTable dtblSelected = myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME];
                SetPrimaryKey(dtblSelected, groupID.Length);
                AddIntoTempPurchase(dtblSelected, dtblTemp, IsShowLocalCurrency, false);
            }
            if (IsIncludePR)
            {
                DataTable dtblSelected = myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME];
                SetPrimaryKey(dtblSelected, groupID.Length);
                // True makes AddIntoTempPurchase negate PR amounts and quantities so they reduce
                // the totals.
                AddIntoTempPurchase(dtblSelected, dtblTemp, IsShowLocalCurrency, true);
            }
        }
        /// <summary>
        /// Returns an empty TempPurchase table shaped like the first of PI, CP or PR that exists.
        /// At least one must exist; otherwise dtblTemp is still null at Rows.Clear.
        /// </summary>
        private DataTable getTempTable()
        {
            DataTable dtblTemp = null;
            if (myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME] != null)
            {
                // Copy includes rows, so they are cleared below to leave only schema and key.
                dtblTemp = myPurchaseAnalysisByDocumentDataSet.Tables[PITABLENAME].Copy();
            }
            else if (myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME] != null)
            {
                dtblTemp = myPurchaseAnalysisByDocumentDataSet.Tables[CPTABLENAME].Copy();
            }
            else if (myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME] != null)
            {
                dtblTemp = myPurchaseAnalysisByDocumentDataSet.Tables[PRTABLENAME].Copy();
            }
            dtblTemp.Rows.Clear();
            dtblTemp.TableName = TEMPPURCHASETABLENAME;
            return dtblTemp;
        }
        /// <summary>
        /// Merges dtblSelected into dtblTemp by key: a new key is imported, a known key adds
        /// TotalAmount and, when dtblTemp has it, BalanceCFQty.
        /// </summary>
        public void AddIntoTempPurchase(DataTable dtblSelected, DataTable dtblTemp, bool IsShowLocalCurrency, bool IsPR)
        {
            string[] SalesID = new string[groupID.Length];
            foreach (DataRow myRow in dtblSelected.Rows)
            {
                for (int i = 0; i < groupID.Length; i++)
                {
                    SalesID[i] = myRow[groupID[i]].ToString();
                }
                // Looking up before the sign change is harmless, since only key columns are read.
                DataRow TempRow = dtblTemp.Rows.Find(SalesID);
                // The PR row is negated in the source table too, so the PR table in the data set
                // keeps the negative values: 120 becomes -120.
                if (IsPR)
                {
                    myRow.BeginEdit();
                    myRow["TotalAmount"] = -(Convert.ToDecimal(myRow["TotalAmount"]));
                    if (dtblTemp.Columns.Contains("BalanceCFQty"))
                    {
                        myRow["BalanceCFQty"] = -(Convert.ToDecimal(myRow["BalanceCFQty"]));
                    }
                    myRow.EndEdit();
                }
                // ImportRow copies the already-signed values of a new key.
                if (TempRow == null)
                {
                    dtblTemp.ImportRow(myRow);
                }
                else
                {
                    TempRow.BeginEdit();
                    // Both branches add, because the sign was applied above; 500 from PI plus -120
                    // from PR leaves 380.
                    if (IsPR)
                    {
                        TempRow["TotalAmount"] = Convert.ToDecimal(TempRow["TotalAmount"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            TempRow["BalanceCFQty"] = Convert.ToDecimal(TempRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    else
                    {
                        TempRow["TotalAmount"] = Convert.ToDecimal(TempRow["TotalAmount"]) + Convert.ToDecimal(myRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("BalanceCFQty"))
                        {
                            TempRow["BalanceCFQty"] = Convert.ToDecimal(TempRow["BalanceCFQty"]) + Convert.ToDecimal(myRow["BalanceCFQty"]);
                        }
                    }
                    TempRow.EndEdit();
                }
            }
            // Marks dtblTemp's rows unchanged; the source table's edited rows stay modified.
            dtblTemp.AcceptChanges();
        }

        /// <summary>
        /// Keys the table on the first keyLength names in groupID, in order. The table must contain
        /// each of those columns.
        /// </summary>
        public void SetPrimaryKey(DataTable dtblSelected, int keyLength)
        {
            DataColumn[] PK = new DataColumn[keyLength];
            for (int i = 0; i < keyLength; i++)
            {
                PK[i] = dtblSelected.Columns[groupID[i]];
            }
            dtblSelected.PrimaryKey = PK;
        }

        /// <summary>
        /// Per summary row: purchases are PI plus CP, returns are the negative PR values, and net
        /// and current balance are their sum, for both amounts and quantities.
        /// </summary>
        private void CalculatePurchaseNReturns(bool PI, bool CP, bool PR)
        {
            foreach (DataRow myRow in myPurchaseAnalysisByDocumentDataSet.Tables[PURCHASEANALYSISTABLENAME].Rows)
            {
                decimal myPurchaseAmt = 0, myReturnsAmt = 0;
                decimal myPurchaseQty = 0, myReturnsQty = 0;
                if (PI == true)
                {
                    myPurchaseAmt += Convert.ToDecimal(myRow[PITABLENAME]);
                    myPurchaseQty += Convert.ToDecimal(myRow["PIQty"]);
                }
                if (CP == true)
                {
                    myPurchaseAmt += Convert.ToDecimal(myRow[CPTABLENAME]);
                    myPurchaseQty += Convert.ToDecimal(myRow["CPQty"]);
                }
                // Written only when non-zero, so a zero total leaves the column as it was, DBNull
                // for rows added by InsertNewRow.
                if (myPurchaseAmt != 0)
                {
                    myRow["PurchaseAmt"] = myPurchaseAmt;
                }
                if (myPurchaseQty != 0)
                {
                    myRow["PurchaseQty"] = myPurchaseQty;
                }
                if (PR == true)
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
                // Example: PI 300, CP 200 and PR -120 give PurchaseAmt 500, ReturnsAmt -120,
                // NetPurchase and CurrentBalance 380.
                myPurchaseAmt = myPurchaseAmt + myReturnsAmt;
                myPurchaseQty = myPurchaseQty + myReturnsQty;
                myRow["NetPurchase"] = myPurchaseAmt;
                myRow["CurrentBalance"] = myPurchaseAmt;
                myRow["NetPurchaseQty"] = myPurchaseQty;
                myRow["CurrentBalanceQty"] = myPurchaseQty;
            }
        }

        /// <summary>
        /// Sets the header-level SUM fragment (alias i) and the currency column, then calls
        /// CreditorGroupPurchase for each included document type.
        /// </summary>
        public void GetCreditorGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;

            if(IsShowLocalCurrency)
            {
                // Rows of 100 and 50 in LocalAnalysisNetTotal give TotalAmount 150.
                sumTotalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                // The local code is escaped because it is placed inside a quoted SQL literal, and
                // every row then reports that one code.
                myCurrencyTypeSQL = "'"+EscapeSqlString(myGeneralSetting.LocalCurrencyCode)+"' AS CurrencyCode ";
                // ?? turns a null GROUP BY text into an empty string and leaves other text
                // unchanged; no currency grouping is needed for a single literal code.
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                // ISNULL gives missing currencies an empty code so the CurrencyCode key column is
                // never null.
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                // Groups by currency so amounts in different currencies are not added together.
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            // The fetch methods read myCurrencyTypeSQL and myGroupBySQL from the fields set just
            // above.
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
        /// Detail-level form: fragments use v for detail rows and i for the header, and each call
        /// names the detail table (PIDTL, CPDTL or PRDTL).
        /// </summary>
        public void GetItemGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                // The discount is converted per row with CurrencyRate, and ISNULL treats a missing
                // discount as 0. LocalSubTotalExTax 100, ExtraDiscountAmt 5 and CurrencyRate 2
                // give 100 - 10 = 90.
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format( "'{0}' AS CurrencyCode ",EscapeSqlString(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                // ISNULL wraps SUM because a SUM over only NULL discounts is NULL. Subtotals 100
                // and 50 with discounts none and 5 give 150 - 5 = 145.
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                // On a null GROUP BY text, += yields just the appended clause.
                myGroupBySQL += ", i.CurrencyCode ";
            }
            if (IsIncludePI)
            {
                ItemGroupPurchase(PITABLENAME, "PIDTL", PITABLENAME ,sumTotalAmount);
            }
            if (IsIncludeCP)
            {
                ItemGroupPurchase(CPTABLENAME, "CPDTL", CPTABLENAME ,sumTotalAmount);
            }
            if (IsIncludePR)
            {
                ItemGroupPurchase(PRTABLENAME, "PRDTL", PRTABLENAME ,sumTotalAmount);
            }
        }
        /// <summary>
        /// Same fragments and currency handling as GetItemGroupPurchase, passed to
        /// CreditorItemGroupPurchase.
        /// </summary>
        public void GetCreditorItemGroupPurchase(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", EscapeSqlString(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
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
        /// Same fragments, passed to ItemGroupPurchaseItemCode; the local literal has no trailing
        /// space.
        /// </summary>
        public void GetItemGroupPurchaseItemCode(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapeSqlString(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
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
        /// Same fragments and currency handling, passed to CreditorItemGroupPurchaseItemCode.
        /// </summary>
        public void GetCreditorItemGroupPurchaseItemCode(bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapeSqlString(myGeneralSetting.LocalCurrencyCode));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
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

        /// <summary>
        /// Fetch hooks with empty base bodies. Overrides get the document table, the detail table
        /// where relevant, the data-set table name for the result, and the SUM fragment.
        /// </summary>
        public virtual void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount)
        { }
        public virtual void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }
        public virtual void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }
        /// <summary>
        /// Brought-forward hooks, which Inquire calls first with BalanceBF. SumUpAllTables removes
        /// a table of that name, so overrides are expected to add it.
        /// </summary>
        public virtual void GetCreditorGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        { }
        public virtual void GetItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        { }
        public virtual void GetCreditorItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        { }
        public virtual void GetItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        { }
        public virtual void GetCreditorItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        { }
        /// <summary>
        /// Overloads sharing names with the hooks above but taking table names and a ready SUM
        /// fragment.
        /// </summary>
        public virtual void GetItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        { }
        public virtual void GetCreditorItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        { }
        public virtual void ItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }
        public virtual void CreditorItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }
        /// <summary>
        /// Adds an amount and a quantity column and fills them from InputTable rows whose key
        /// exists in the summary. Other input rows are ignored, and summary rows without input stay
        /// DBNull.
        /// </summary>
        private void AddCalculationToSummaryTable(DataTable dtblSummary, DataTable InputTable, string ColumnName,string qtyColumnName,bool IsPR)
        {
            DataColumn myCol = new DataColumn();
            myCol.Caption = ColumnName;
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = ColumnName;
            dtblSummary.Columns.Add(myCol);
            //add qty
            myCol = new DataColumn();
            myCol.Caption = qtyColumnName;
            myCol.DataType = typeof(decimal);
            myCol.ColumnName = qtyColumnName;
            dtblSummary.Columns.Add(myCol);

            // A new key array per row, in groupID order for Find.
            foreach (DataRow myRow in InputTable.Rows)
            {
                //Retrieve Group ID
                string[] PurchaseID = new string[groupID.Length];
                for (int i = 0; i < groupID.Length; i++)
                {
                    PurchaseID[i] = myRow[groupID[i]].ToString();
                }
                //Search Summary Table
                DataRow mySummaryRow = dtblSummary.Rows.Find(PurchaseID);

                if (mySummaryRow != null)
                {
                    mySummaryRow[ColumnName] = myRow["TotalAmount"];
                    // Without a BalanceCFQty column in InputTable, the quantity column stays
                    // DBNull.
                    if (InputTable.Columns.Contains("BalanceCFQty"))
                    {
                        mySummaryRow[qtyColumnName] = myRow["BalanceCFQty"];
                    }
                }
            }
        }

        /// <summary>
        /// Returns a same-named copy of selected in which rows with the same key are merged by
        /// adding TotalAmount and, if present, BalanceCFQty; selected is left unchanged.
        /// </summary>
        private DataTable addUpQty(DataTable selected, int keyLength)
        {
            DataTable table = selected.Copy();
            table.Rows.Clear();

            // The key is set after clearing the rows, because setting it while duplicate keys were
            // present would throw.
            SetPrimaryKey(table, keyLength);

            string[] myCode = new string[groupID.Length];
            foreach (DataRow myRow in selected.Rows)
            {
                for (int i = 0; i < groupID.Length; i++)
                    myCode[i] = myRow[groupID[i]].ToString();

                DataRow myTableRow = table.Rows.Find(myCode);
                // A first occurrence is copied by InsertNewRowToPICPPR; later rows add into it.
                if (myTableRow == null)
                {
                    InsertNewRowToPICPPR(table, myRow);
                }
                else
                {
                    myTableRow.BeginEdit();
                    myTableRow["TotalAmount"] = Convert.ToDecimal(myTableRow["TotalAmount"]) +
                                                Convert.ToDecimal(myRow["TotalAmount"]);
                    if (table.Columns.Contains("BalanceCFQty"))
                    {
                        myTableRow["BalanceCFQty"] = Convert.ToDecimal(myTableRow["BalanceCFQty"]) +
                                                    Convert.ToDecimal(myRow["BalanceCFQty"]);
                    }
                    myTableRow.EndEdit();
                }
            }
            return table;
        }

        /// <summary>
        /// Copies group columns, currency, optional AreaCode, TotalAmount and optional BalanceCFQty
        /// into a new row of the table addUpQty is building.
        /// </summary>
        public void InsertNewRowToPICPPR(DataTable dtblSummary, DataRow myRow)
        {
            DataRow newRow = dtblSummary.NewRow();
            for (int i = 1; i <= groupID.Length - 1; i++)
            {
                newRow["GroupID" + i] = myRow["GroupID" + i];
                newRow["GroupIDDescription" + i] = myRow["GroupIDDescription" + i];
                newRow["GroupIDName" + i] = myRow["GroupIDName" + i];
            }
            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            if (myRow.Table.Columns.Contains("AreaCode"))
            {
                newRow["AreaCode"] = myRow["AreaCode"];
            }
            newRow["TotalAmount"] = myRow["TotalAmount"];
            // BalanceCFQty is checked on the destination's columns, AreaCode on the source row's
            // table.
            if (dtblSummary.Columns.Contains("BalanceCFQty"))
            {
                newRow["BalanceCFQty"] = myRow["BalanceCFQty"];
            }
            // Rows.Add enforces the key; addUpQty calls this only after Find returned null.
            dtblSummary.Rows.Add(newRow);
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside a T-SQL string literal: A'B becomes A''B.
        /// A null value returns null.
        /// </summary>
        private static string EscapeSqlString(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }
    }
}
