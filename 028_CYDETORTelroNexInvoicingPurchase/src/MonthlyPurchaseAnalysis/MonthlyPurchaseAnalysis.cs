/*
 * Turns purchase documents into a month-by-month pivot for one reporting run. Inquire stores the
 * caller's SQL fragments and options in fields, then picks a query builder. The builder fills the
 * PI, CP and, on request, PR tables of a fresh DataSet through virtual methods that a
 * server-specific subclass overrides. SumUpAllTables folds those tables into TempPurchase, one row
 * per group, currency, optional UOM and month, adding CP amounts and subtracting PR amounts.
 * SummaryTable then spreads TempPurchase into PurchaseAnalysis, with one LocalMonthN column per
 * entry of the date range plus running totals. The groupID key array, built by
 * ConstructPrimaryKey, is state shared by these steps, so they must run in that order.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis {
    /// <summary>
    /// Holds the whole pipeline except query execution. The three virtual builders at the end do
    /// nothing here, and Create returns the SQL Server subclass that fills them in.
    /// </summary>
    public class MonthlyPurchaseAnalysis {
        protected DBSetting myDBSetting;
        /// <summary>
        /// When true, ReportBuilderString adds TOP 30 to each generated SELECT. Inquire sets it on
        /// every call, so it never carries over from an earlier run.
        /// </summary>
        private bool IsReportBuilder = false;

        // Create Table
        protected DataSet myMonthlyPurchaseAnalysisDataSet;

        // Declare Variables
        protected DateTime myFromDate;
        protected DateTime myToDate;
        /// <summary>
        /// Raw SQL fragments from the caller are spliced into the query text unchanged. The
        /// Get...Purchase methods then append month, currency and UOM terms to myGroupBySQL.
        /// Inquire reassigns it from its argument each time, so those additions do not pile up
        /// across runs.
        /// </summary>
        protected string myWhereSQL;
        protected string mySelectedColSQL;
        /// <summary>
        /// Used instead of mySelectedColSQL in the second SELECT that reads back #Temp t, where the
        /// table aliases of the first statement no longer exist.
        /// </summary>
        protected string mySelectedColSQL1;
        protected string myGroupBySQL;
        protected string myOrderbySQL;
        protected string myJoinSQL;
        /// <summary>
        /// Select-list fragment that yields the CurrencyCode column. When it also names
        /// i.CurrencyRate, the subclass sends the query through #Temp and sums again without the
        /// rate.
        /// </summary>
        protected string myCurrencyTypeSQL;
        protected SqlCommand myCmd;
        /// <summary>
        /// Key column names: GroupID1..GroupIDn, then CurrencyCode, then UOM when included, with
        /// Date always last. The full array keys the source tables and TempPurchase; the array
        /// minus its last entry keys the summary.
        /// </summary>
        private string[] groupID;
        protected bool myIncludeUOM;
        protected int myUOMOption;
        /// <summary>
        /// Count of entries after the GroupIDn names in groupID: 3 with UOM, 2 without.
        /// groupID.Length minus this gives the number of grouping levels.
        /// </summary>
        private int myArrCount;
        /// <summary>
        /// Number of GroupIDn levels that ConstructPrimaryKey puts at the front of the key.
        /// </summary>
        protected int myGroupingNumber;

        protected GeneralSetting myGeneralSetting;

        // Temporary Table
        public const string PITABLENAME = "PI";
        public const string CPTABLENAME = "CP";
        public const string PRTABLENAME = "PR";
        /// <summary>
        /// TempPurchase starts as a copy of PI, and CP and PR rows are merged into it, one row per
        /// full groupID key.
        /// </summary>
        public const string TEMPPURCHASETABLENAME = "TempPurchase";
        /// <summary>
        /// PurchaseAnalysis is the pivot built by SummaryTable, one row per key without Date.
        /// </summary>
        public const string PURCHASEANALYSISTABLENAME = "PurchaseAnalysis";
        /// <summary>
        /// Prefix of the month columns. LocalMonth1 belongs to the first entry of the date range,
        /// and LocalMonthQty1 holds that month's quantity when UOM is included.
        /// </summary>
        public const string MONTHCOLUMNNAME = "LocalMonth";

        /// <summary>
        /// Returns the DataSet from the most recent Inquire, or null before the first call.
        /// </summary>
        public DataSet MonthlyPurchaseAnalysisDataSet {
            get { return myMonthlyPurchaseAnalysisDataSet; }
        }
        protected MonthlyPurchaseAnalysis() {
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException. The
        /// factory sets myDBSetting and myGeneralSetting, which the protected constructor leaves
        /// null and which the query and execution steps read.
        /// </summary>
        public static MonthlyPurchaseAnalysis Create(DBSetting dbSetting) {
            MonthlyPurchaseAnalysis result;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new MonthlyPurchaseAnalysisSql();
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));

            result.myDBSetting = dbSetting;
            // GeneralSetting supplies the local currency code used in local-currency mode and the
            // command timeout used by the subclass.
            result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            return result;
        }

        /// <summary>
        /// Returns a prefix placed right after SELECT: "TOP 30 " with its trailing space in
        /// report-builder mode, or an empty string otherwise, so the query text reads correctly in
        /// both cases.
        /// </summary>
        protected string ReportBuilderString() {
            if (IsReportBuilder)
                return "TOP 30 ";
            return "";
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' T-SQL literal, as the
        /// local currency code does. For example, O'K becomes O''K. A null value becomes an empty
        /// string.
        /// </summary>
        private static string QuoteSqlString(string value) {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Replaces the DataSet and every query field before building anything, so one instance can
        /// serve repeated runs. mySQLType 1 queries document headers only, while 2 and 3 join the
        /// detail lines; each fills PI, CP and, when IsIncludePR, PR. Only the values 1 to 3 start
        /// a query.
        /// </summary>
        public void Inquire(SqlCommand cmd, DateTime fromDate, DateTime toDate, ArrayList myDateRange, string selectedColSQL, string selectedColSQL1, string joinSQL, string whereSQL, string groupBySQL, string orderbySQL, int mySQLType, bool IsIncludePR, bool IsShowLocalCurrency, int groupingNumber, bool IncludeUOM, int UOMOption, bool IsReportBuilder) {
            this.IsReportBuilder = IsReportBuilder;

            // Set dataset
            myMonthlyPurchaseAnalysisDataSet = new DataSet();

            myFromDate = fromDate;
            myToDate = toDate;
            myWhereSQL = whereSQL;
            mySelectedColSQL = selectedColSQL;
            mySelectedColSQL1 = selectedColSQL1;
            myJoinSQL = joinSQL;
            myGroupBySQL = groupBySQL;
            myOrderbySQL = orderbySQL;
            myCmd = cmd;
            myIncludeUOM = IncludeUOM;
            myUOMOption = UOMOption;
            myGroupingNumber = groupingNumber;

            switch (mySQLType) {

                case 1:
                    GetCreditorGroupPurchase(IsIncludePR, IsShowLocalCurrency);
                    break;

                case 2:
                    GetItemGroupPurchase(IsIncludePR, IsShowLocalCurrency);
                    break;

                case 3:
                    GetCreditorItemGroupPurchase(IsIncludePR, IsShowLocalCurrency);
                    break;
            }
            // SumUpAllTables needs the PI, CP and PR tables the builder just filled. SummaryTable
            // needs TempPurchase and the groupID that SumUpAllTables leaves behind, so these calls
            // keep this order.
            SumUpAllTables(IsIncludePR, myGroupingNumber, IsShowLocalCurrency);
            SummaryTable(myDateRange);
        }

        /// <summary>
        /// Builds the pivot columns: three per grouping level, CurrencyCode, optional UOM, and one
        /// amount column per entry of myDateRange (plus a quantity column with UOM), then the
        /// totals. It then walks TempPurchase, placing each row's amount in its month's column and
        /// adding it to the row total.
        /// </summary>
        public void SummaryTable(ArrayList myDateRange) {
            // Sized to drop the final Date entry, so the lookup ignores the month.
            string[] summaryFilter = new string[groupID.Length - 1];

            DataTable dtblSummary = new DataTable();
            dtblSummary.TableName = PURCHASEANALYSISTABLENAME;
            myMonthlyPurchaseAnalysisDataSet.Tables.Add(dtblSummary);
            DataTable myTempPurchase = myMonthlyPurchaseAnalysisDataSet.Tables[TEMPPURCHASETABLENAME];

            CreateGroupCols(dtblSummary);

            DataColumn dtColumn = new DataColumn();
            dtColumn.DataType = typeof(string);
            dtColumn.ColumnName = "CurrencyCode";
            dtColumn.Caption = "CurrencyCode";
            dtblSummary.Columns.Add(dtColumn);

            // With UOM, each month's amount and quantity columns alternate: LocalMonth1,
            // LocalMonthQty1, LocalMonth2, LocalMonthQty2, and so on.
            if (myIncludeUOM) {
                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(string);
                dtColumn.ColumnName = "UOM";
                dtColumn.Caption = "UOM";
                dtblSummary.Columns.Add(dtColumn);

                for (int number = 1; number <= myDateRange.Count; number++) {
                    dtColumn = new DataColumn();
                    dtColumn.DataType = typeof(decimal);
                    dtColumn.DefaultValue = null;
                    dtColumn.ColumnName = MONTHCOLUMNNAME + number;
                    dtColumn.Caption = MONTHCOLUMNNAME + number;
                    dtColumn.DefaultValue = null;
                    dtblSummary.Columns.Add(dtColumn);

                    dtColumn = new DataColumn();
                    dtColumn.DataType = typeof(decimal);
                    dtColumn.DefaultValue = null;
                    dtColumn.ColumnName = string.Format("{0}Qty{1}", MONTHCOLUMNNAME, number);
                    dtColumn.Caption = string.Format("{0}Qty{1}", MONTHCOLUMNNAME, number);
                    dtColumn.DefaultValue = null;
                    dtblSummary.Columns.Add(dtColumn);
                }

                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(decimal);
                dtColumn.DefaultValue = null;
                dtColumn.ColumnName = "TotalPurchase";
                dtColumn.Caption = "TotalPurchase";
                dtColumn.DefaultValue = null;
                dtblSummary.Columns.Add(dtColumn);

                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(decimal);
                dtColumn.DefaultValue = null;
                dtColumn.ColumnName = "TotalQty";
                dtColumn.Caption = "TotalQty";
                dtColumn.DefaultValue = null;
                dtblSummary.Columns.Add(dtColumn);
            } else {
                for (int number = 1; number <= myDateRange.Count; number++) {
                    dtColumn = new DataColumn();
                    dtColumn.DataType = typeof(decimal);
                    dtColumn.DefaultValue = null;
                    dtColumn.ColumnName = MONTHCOLUMNNAME + number;
                    dtColumn.Caption = MONTHCOLUMNNAME + number;
                    dtColumn.DefaultValue = null;
                    dtblSummary.Columns.Add(dtColumn);
                }

                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(decimal);
                dtColumn.DefaultValue = null;
                dtColumn.ColumnName = "TotalPurchase";
                dtColumn.Caption = "TotalPurchase";
                dtColumn.DefaultValue = null;
                dtblSummary.Columns.Add(dtColumn);
            }
            dtblSummary.AcceptChanges();

            // Keying on every groupID entry except the last drops Date, so all months of one
            // group, currency and UOM fall into one row. With two levels and UOM, the key is
            // GroupID1, GroupID2, CurrencyCode, UOM.
            SetPrimaryKey(dtblSummary, groupID.Length - 1, groupID);

            foreach (DataRow myRow in myTempPurchase.Rows) {
                // Date arrives as yyyy-MM text, for example 2024-03. Appending -01 lets it parse,
                // and it is reformatted as Mar-2024, with the month name from the current culture.
                // Its position in myDateRange plus one picks the column, so if Mar-2024 is the
                // third entry it fills LocalMonth3. myDateRange must therefore hold months in
                // exactly that text.
                string Date = myRow["Date"] + "-01";
                DateTime DT = DateTime.Parse(Date);
                Date = DT.ToString("MMM-yyyy");
                int indexOf = myDateRange.IndexOf(Date) + 1;
                for (int col = 0; col < groupID.Length - 1; col++) {
                    summaryFilter[col] = myRow[groupID[col]].ToString();
                }

                // Returns null the first time a group, currency and UOM combination appears; later
                // months of that combination update the same row.
                DataRow drTempSummaryFilter = dtblSummary.Rows.Find(summaryFilter);
                if (drTempSummaryFilter == null) { //Insert new row
                    InsertNewRow(dtblSummary, myRow, indexOf);
                } else { //update information
                    drTempSummaryFilter.BeginEdit();
                    // TempPurchase keys include Date, so a summary row gets at most one
                    // TempPurchase row per month, and the month cell is set rather than added to.
                    // A zero amount leaves the cell DBNull so it shows as blank.
                    if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]) == decimal.Zero)
                        drTempSummaryFilter[MONTHCOLUMNNAME + indexOf] = DBNull.Value;
                    else
                        drTempSummaryFilter[MONTHCOLUMNNAME + indexOf] = myRow["TotalAmount"];

                    if (myIncludeUOM) {
                        if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]) == decimal.Zero)
                            drTempSummaryFilter[MONTHCOLUMNNAME + "Qty" + indexOf] = DBNull.Value;
                        else
                            drTempSummaryFilter[MONTHCOLUMNNAME + "Qty" + indexOf] = myRow["TotalQty"];
                    }

                    // The running total still adds zero amounts; CYDETOR.Data.Convert.ToDecimal
                    // is relied on to turn a DBNull cell into a number here.
                    drTempSummaryFilter["TotalPurchase"] = CYDETOR.Data.Convert.ToDecimal(drTempSummaryFilter["TotalPurchase"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    if (drTempSummaryFilter["TotalPurchase"] == DBNull.Value)
                        drTempSummaryFilter["TotalPurchase"] = 0;

                    if (myIncludeUOM) {
                        drTempSummaryFilter["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(drTempSummaryFilter["TotalQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]);
                        if (drTempSummaryFilter["TotalQty"] == DBNull.Value)
                            drTempSummaryFilter["TotalQty"] = 0;
                    }
                    drTempSummaryFilter.EndEdit();
                }
            }
        }

        /// <summary>
        /// Starts a summary row from one TempPurchase row. It copies GroupIDn, GroupIDDescriptionn
        /// and GroupIDNamen for each level, so the query's column list must return all three per
        /// level, then copies CurrencyCode and UOM. The single month cell follows the same
        /// zero-as-blank rule as updates.
        /// </summary>
        public void InsertNewRow(DataTable dtblSummary, DataRow myRow, int indexOf) {
            DataRow myNewRow = dtblSummary.NewRow(); //initialize variables
            // Runs once per grouping level: with UOM and two levels, 5 - 3 = 2.
            for (int row = 1; row <= groupID.Length - myArrCount; row++) {
                myNewRow["GroupID" + row] = myRow["GroupID" + row];
                myNewRow["GroupIDDescription" + row] = myRow["GroupIDDescription" + row];
                myNewRow["GroupIDName" + row] = myRow["GroupIDName" + row];
            }
            myNewRow["CurrencyCode"] = myRow["CurrencyCode"];
            if (myIncludeUOM)
                myNewRow["UOM"] = myRow["UOM"];

            if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]) == decimal.Zero)
                myNewRow[MONTHCOLUMNNAME + indexOf] = DBNull.Value;
            else
                myNewRow[MONTHCOLUMNNAME + indexOf] = myRow["TotalAmount"];

            if (myIncludeUOM) {
                if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]) == decimal.Zero)
                    myNewRow[MONTHCOLUMNNAME + "Qty" + indexOf] = DBNull.Value;
                else
                    myNewRow[MONTHCOLUMNNAME + "Qty" + indexOf] = myRow["TotalQty"];
            }

            // The totals start from this month's values. A DBNull amount or quantity becomes 0, so
            // later additions have a number to add to.
            myNewRow["TotalPurchase"] = myRow["TotalAmount"];
            if (myNewRow["TotalPurchase"] == DBNull.Value)
                myNewRow["TotalPurchase"] = 0;

            if (myIncludeUOM) {
                myNewRow["TotalQty"] = myRow["TotalQty"];
                if (myNewRow["TotalQty"] == DBNull.Value)
                    myNewRow["TotalQty"] = 0;
            }
            dtblSummary.Rows.Add(myNewRow);
        }

        /// <summary>
        /// Adds three string columns per grouping level, named to match InsertNewRow and the
        /// GroupIDn entries of groupID. It must run before SetPrimaryKey on the summary table,
        /// which looks these names up.
        /// </summary>
        public void CreateGroupCols(DataTable dtblSummary) {
            for (int p = 0; p < groupID.Length - myArrCount; p++) {
                DataColumn dtColumn = new DataColumn();
                dtColumn.DataType = typeof(string);
                dtColumn.ColumnName = "GroupID" + (p + 1);
                dtColumn.Caption = "GroupID" + (p + 1);
                dtblSummary.Columns.Add(dtColumn);

                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(string);
                dtColumn.ColumnName = "GroupIDDescription" + (p + 1);
                dtColumn.Caption = "GroupIDDescription" + (p + 1);
                dtblSummary.Columns.Add(dtColumn);

                dtColumn = new DataColumn();
                dtColumn.DataType = typeof(string);
                dtColumn.ColumnName = "GroupIDName" + (p + 1);
                dtColumn.Caption = "GroupIDName" + (p + 1);
                dtblSummary.Columns.Add(dtColumn);
            }
        }

        /// <summary>
        /// Besides returning the key, this overwrites the groupID field. With groupingNumber 2 and
        /// UOM: arrCount 3, length 5, {GroupID1, GroupID2, CurrencyCode, UOM, Date}. Without UOM:
        /// arrCount 2, {GroupID1, GroupID2, CurrencyCode, Date}. Date stays last because
        /// SummaryTable keys on everything before it.
        /// </summary>
        protected string[] ConstructPrimaryKey(bool includeUOM, int groupingNumber, out int arrCount) {
            if (includeUOM)
                arrCount = 3;
            else
                arrCount = 2;
            groupID = new string[groupingNumber + arrCount];

            for (int t = 1; t <= groupID.Length - arrCount; t++) {
                groupID[t - 1] = "GroupID" + t;
            }

            groupID[groupingNumber] = "CurrencyCode";
            if (includeUOM) {
                groupID[groupingNumber + 1] = "UOM";
                groupID[groupingNumber + 2] = "Date";
            } else {
                groupID[groupingNumber + 1] = "Date";
            }
            return groupID;
        }

        /// <summary>
        /// Setting PrimaryKey on a DataTable that holds duplicate key values throws, so each source
        /// table must hold one row per group, currency, UOM and month. That is why the subclass
        /// sums again through #Temp when the currency rate is part of the GROUP BY.
        /// </summary>
        public void SumUpAllTables(bool IsIncludePR, int groupingNumber, bool IsShowLocalCurrency) {
            groupID = ConstructPrimaryKey(myIncludeUOM, groupingNumber, out myArrCount);

            DataTable myPI = MonthlyPurchaseAnalysisDataSet.Tables[PITABLENAME];
            DataTable myCP = MonthlyPurchaseAnalysisDataSet.Tables[CPTABLENAME];

            // Copying a DataTable Structure.
            DataTable temptb = myMonthlyPurchaseAnalysisDataSet.Tables[PITABLENAME].Copy();
            temptb.TableName = TEMPPURCHASETABLENAME;
            myMonthlyPurchaseAnalysisDataSet.Tables.Add(temptb);
            SetPrimaryKey(temptb, groupID.Length, groupID);

            // If there are records selected, then we will add to the new table based on the filter.
            if (myPI.Rows.Count != 0 || myCP.Rows.Count != 0) {
                // Keys on PI and CP give every source table the same column order for the string
                // key built in AddIntoTempPurchase.
                SetPrimaryKey(myPI, groupID.Length, groupID);
                SetPrimaryKey(myCP, groupID.Length, groupID);
                AddIntoTempPurchase(myCP, temptb, IsShowLocalCurrency, false);
            }

            // The PR table exists only when the builder was also asked for it, so this must use
            // the same IsIncludePR value.
            if (IsIncludePR) {
                DataTable myPR = MonthlyPurchaseAnalysisDataSet.Tables[PRTABLENAME];
                SetPrimaryKey(myPR, groupID.Length, groupID);
                AddIntoTempPurchase(myPR, temptb, IsShowLocalCurrency, true);
            }
        }

        /// <summary>
        /// Looks each source row up in the temp table by its groupID values turned into strings.
        /// Unmatched rows are imported; matched rows are added to, or subtracted from for PR.
        /// Example: PI 1000 and CP 200 on one key give 1200, and a PR of 50 on that key leaves
        /// 1150. A PR of 50 with no match is imported as -50.
        /// </summary>
        public void AddIntoTempPurchase(DataTable dtblSelected, DataTable dtblTemp, bool IsShowLocalCurrency, bool IsPR) {
            string[] purchaseAnalysisFilter = new string[groupID.Length];

            foreach (DataRow SelectedRow in dtblSelected.Rows) {
                for (int col = 0; col < groupID.Length; col++) {
                    purchaseAnalysisFilter[col] = SelectedRow[groupID[col]].ToString();
                }
                DataRow drTemp = dtblTemp.Rows.Find(purchaseAnalysisFilter);

                if (drTemp == null) { //Insert new row
                    if (IsPR) {
                        // An unmatched PR row is negated in place before import, which also
                        // changes that row inside the PR table itself.
                        SelectedRow.BeginEdit();
                        SelectedRow["TotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalAmount"]);
                        // TotalQty is checked on the temp table, which has it only when the UOM
                        // queries selected a quantity.
                        if (dtblTemp.Columns.Contains("TotalQty"))
                            SelectedRow["TotalQty"] = -CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalQty"]);
                        SelectedRow.EndEdit();
                    }
                    dtblTemp.ImportRow(SelectedRow);                    
                } else { //update information
                    drTemp.BeginEdit();
                    if (IsPR) {
                        drTemp["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(drTemp["TotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("TotalQty"))
                            drTemp["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(drTemp["TotalQty"]) - CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalQty"]);
                    }                    
                    else {
                        drTemp["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(drTemp["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("TotalQty"))
                            drTemp["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(drTemp["TotalQty"]) + CYDETOR.Data.Convert.ToDecimal(SelectedRow["TotalQty"]);
                    }
                    drTemp.EndEdit();
                }
            }
            dtblTemp.AcceptChanges();
        }

        /// <summary>
        /// Sets the key from the first keyLength names, in order, so Rows.Find then takes keyLength
        /// values in that same order.
        /// </summary>
        public void SetPrimaryKey(DataTable dtblSelected, int keyLength, string[] groupIDArray) {
            DataColumn[] columns = new DataColumn[keyLength];
            for (int n = 0; n < keyLength; n++) {
                columns[n] = dtblSelected.Columns[groupIDArray[n]];
            }
            dtblSelected.PrimaryKey = columns;
        }

        /// <summary>
        /// Header-level totals. In local-currency mode, LocalAnalysisNetTotal is summed and the
        /// configured local code is returned as a literal, so every row shares one CurrencyCode.
        /// Otherwise AnalysisNetTotal is summed per document currency. Both modes group by the
        /// yyyy-MM month that the subclass selects as Date.
        /// </summary>
        public void GetCreditorGroupPurchase(bool IsIncludePR, bool IsShowLocalCurrency) {
            string purchaseType;
            if (IsShowLocalCurrency) {
                purchaseType = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlString(myGeneralSetting.LocalCurrencyCode) + "' AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", Convert(CHAR(7),i.DocDate,121)";
            } else {
                purchaseType = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }
            
            CreditorGroupPurchase(PITABLENAME, PITABLENAME, purchaseType);
            CreditorGroupPurchase(CPTABLENAME, CPTABLENAME, purchaseType);

            // These CurrencyRate additions come after PI and CP are built, so only the PR query
            // carries them. The subclass sees CurrencyRate in myCurrencyTypeSQL and sums PR again
            // through #Temp without the rate.
            if (IsIncludePR) {
                if (IsShowLocalCurrency) {
                    myCurrencyTypeSQL += ", i.CurrencyRate";
                    myGroupBySQL = myGroupBySQL + ", i.CurrencyRate";
                }
                CreditorGroupPurchase(PRTABLENAME, PRTABLENAME, purchaseType);
            }
        }

        /// <summary>
        /// Line-level totals from detail rows v joined to headers i. In local currency, the summed
        /// extra discount is multiplied by i.CurrencyRate: a local subtotal of 500 and a discount
        /// of 10 at rate 4 give 460. The rate lies outside the SUMs, so it joins the GROUP BY and
        /// the currency fragment, which makes the subclass sum again through #Temp.
        /// </summary>
        public void GetItemGroupPurchase(bool IsIncludePR, bool IsShowLocalCurrency) {
            string purchaseType;
            string purchaseTypeRETURN;
            if (IsShowLocalCurrency) {
                purchaseType = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                purchaseTypeRETURN = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlString(myGeneralSetting.LocalCurrencyCode) + "' AS CurrencyCode, i.CurrencyRate";
                myGroupBySQL = myGroupBySQL + ", Convert(CHAR(7),i.DocDate,121), i.CurrencyRate";
            } else {
                purchaseType = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                purchaseTypeRETURN = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }

            // With UOM, each query also returns ItemCode, the line's own UOM as oriUOM, and
            // TotalQty for the subclass's conversion step. For PR, only lines with GoodsReturn='T'
            // add to TotalQty; other lines give NULL inside the CASE, which SUM skips.
            if (myIncludeUOM) {
                purchaseType = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", purchaseType);
                purchaseTypeRETURN = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) AS TotalQty", purchaseTypeRETURN);
                myGroupBySQL = myGroupBySQL + ", v.UOM";
            }

            ItemGroupPurchase(PITABLENAME, "PIDTL", PITABLENAME, purchaseType);
            ItemGroupPurchase(CPTABLENAME, "CPDTL", CPTABLENAME, purchaseType);

            if (IsIncludePR)
                ItemGroupPurchase(PRTABLENAME, "PRDTL", PRTABLENAME, purchaseTypeRETURN);
        }

        /// <summary>
        /// Builds the same amount and quantity expressions as GetItemGroupPurchase. Only the
        /// subclass method it calls differs, and that method also splits the query by branch when
        /// an Area join is present.
        /// </summary>
        public void GetCreditorItemGroupPurchase(bool IsIncludePR, bool IsShowLocalCurrency) {
            string purchaseType;
            string purchaseTypeRETURN;
            if (IsShowLocalCurrency) {
                purchaseType = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                purchaseTypeRETURN = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlString(myGeneralSetting.LocalCurrencyCode) + "' AS CurrencyCode, i.CurrencyRate";
                myGroupBySQL = myGroupBySQL + ", Convert(CHAR(7),i.DocDate,121), i.CurrencyRate";
            } else {
                purchaseType = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                purchaseTypeRETURN = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }

            if (myIncludeUOM) {
                purchaseType = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", purchaseType);
                purchaseTypeRETURN = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) AS TotalQty", purchaseTypeRETURN);
                myGroupBySQL = myGroupBySQL + ", v.UOM";
            }

            CreditorItemGroupPurchase(PITABLENAME, "PIDTL", PITABLENAME, purchaseType);
            CreditorItemGroupPurchase(CPTABLENAME, "CPDTL", CPTABLENAME, purchaseType);

            if (IsIncludePR)
                CreditorItemGroupPurchase(PRTABLENAME, "PRDTL", PRTABLENAME, purchaseTypeRETURN);
        }

        /// <summary>
        /// Do nothing in the base class. An override must run its query and fill the DataSet table
        /// named dataTableName, using sumTotalAmount as the select-list text built above.
        /// </summary>
        public virtual void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount) { }
        public virtual void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) { }
        public virtual void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) { }
    }
}
