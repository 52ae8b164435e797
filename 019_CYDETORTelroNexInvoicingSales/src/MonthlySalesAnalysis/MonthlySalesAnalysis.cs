/*
 * Builds a month-by-month sales summary from several document types. Inquire stores the caller's
 * SQL fragments and options in fields, then picks one of three grouping modes (debtor group, item
 * group, or both). Each mode extends those fragments and calls an overridable query hook once per
 * document type; the results land in one DataSet as tables IV, CS, DN, CN and optionally OS.
 * SumUpAllTables merges those tables into TempSales, keyed by group, currency, optional UOM and
 * month, with CN amounts subtracted. SummaryTable then pivots TempSales into SalesAnalysis, with
 * one column per month and running totals.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    /// <summary>
    /// The three virtual query hooks have empty bodies here, and Create only ever returns a
    /// MonthlySalesAnalysisSql instance.
    /// </summary>
    public class MonthlySalesAnalysis
    {
        protected DBSetting myDBSetting;
        /// <summary>
        /// Set on every Inquire call and read by ReportBuilderString.
        /// </summary>
        private bool IsReportBuilder = false;

        /// <summary>
        /// Recreated on every Inquire call. It holds the per-document tables, TempSales and
        /// SalesAnalysis.
        /// </summary>
        protected DataSet myMonthlySalesAnalysisDataSet;
        protected DateTime myFromDate, myToDate;
        protected string myWhereSQL;
        protected string mySelectedColSQL;
        protected string mySelectedColSQL1;
        /// <summary>
        /// Inquire resets this from its argument, and the Get methods then append to it. Within one
        /// inquiry it grows with each step, so later hook calls see every earlier change.
        /// </summary>
        protected string myGroupBySQL;
        protected string myOrderbySQL;
        protected string myJoinSQL;
        protected string myCurrencyTypeSQL;
        protected SqlCommand myCmd;
        /// <summary>
        /// Key column names: GroupID1..GroupIDn, then CurrencyCode, then UOM when included, and
        /// Date last. SumUpAllTables builds it; AddIntoTempSales and SummaryTable read it.
        /// </summary>
        private string[] groupID = null;
        protected bool myIncludeUOM;
        /// <summary>
        /// Number of trailing non-group key columns: 2, or 3 with UOM. groupID.Length - myArrCount
        /// therefore gives back the grouping number.
        /// </summary>
        private int myArrCount;
        protected int myUOMOption;
        protected int myGroupingNumber;
        protected bool myIncludePOS;
        protected bool myIsPOSTableInstalled;
        protected GeneralSetting myGeneralSetting = null;

        /// <summary>
        /// Names under which the document result tables are read from the data set; the Get methods
        /// pass the same names to the hooks as dataTableName.
        /// </summary>
        public const string IVTABLENAME  = "IV";
        public const string CSTABLENAME  = "CS";
        public const string DNTABLENAME  = "DN";
        public const string CNTABLENAME  = "CN";
        public const string OSTABLENAME  = "OS";
        public const string TEMPSALESTABLENAME  = "TempSales";
        public const string SALESANALYSISTABLENAME = "SalesAnalysis";
        public const string MONTHCOLUMNNAME = "LocalMonth";

        public DataSet MonthlySalesAnalysisDataSet
        {
            get { return myMonthlySalesAnalysisDataSet; }
        }
        protected MonthlySalesAnalysis() { }

        /// <summary>
        /// Returns "TOP 30 " only when the last Inquire call had IsReportBuilder set, and an empty
        /// string otherwise.
        /// </summary>
        protected string ReportBuilderString()
        {            
            if (IsReportBuilder) return "TOP 30 ";
            return "";
        }

        /// <summary>
        /// Doubles each single quote so the code can sit inside a quoted SQL literal, e.g. A'B
        /// becomes A''B. A null code is returned as null.
        /// </summary>
        private string EscapedLocalCurrencyCode()
        {
            string code = myGeneralSetting.LocalCurrencyCode;
            return code == null ? code : code.Replace("'", "''");
        }

        #region "Factory"

        /// <summary>
        /// The only supported server type is SQL; any other type throws ArgumentException. The
        /// general setting is loaded here because the local currency code is needed later for the
        /// SQL literals.
        /// </summary>
        public static MonthlySalesAnalysis Create(DBSetting dbSetting)
        {
            MonthlySalesAnalysis monthlySalesAnalysis;
            if (dbSetting.ServerType == DBServerType.SQL)
                monthlySalesAnalysis = new MonthlySalesAnalysisSql();
            else
                throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            monthlySalesAnalysis.myDBSetting = dbSetting;
            monthlySalesAnalysis.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            return monthlySalesAnalysis;
        }

        #endregion

        #region "Inquire Database"
        /// <summary>
        /// Runs a whole inquiry in a fixed order: store the options, fill the per-document tables
        /// through one grouping mode, merge them into TempSales, then pivot into SalesAnalysis.
        /// myDateRange must list the localized month labels in column order.
        /// </summary>
        public void Inquire(SqlCommand cmd, DateTime fromDate, DateTime toDate, ArrayList myDateRange, string selectedColSQL, string selectedColSQL1, 
            string joinSQL, string whereSQL, string groupBySQL, string orderbySQL, int mySQLType, bool IsIncludeCNDN, bool IsShowLocalCurrency, int groupingNumber, bool IncludeUOM, 
            int UOMOption, bool IsReportBuilder, bool isIncludePOS)
        {
            this.IsReportBuilder = IsReportBuilder;
            myMonthlySalesAnalysisDataSet = new DataSet();
            myFromDate = fromDate;
            myToDate = toDate;
            myWhereSQL = whereSQL;
            mySelectedColSQL = selectedColSQL;
            mySelectedColSQL1 = selectedColSQL1;
            myJoinSQL = joinSQL;
            myGroupBySQL = groupBySQL;
            myOrderbySQL = orderbySQL;
            myCmd = cmd;
            this.myIncludeUOM = IncludeUOM;
            this.myUOMOption = UOMOption;
            this.myGroupingNumber = groupingNumber;
            this.myIncludePOS = isIncludePOS;
            // Checked on every call. POS queries and the OS merge run only when this flag and
            // isIncludePOS are both true.
            myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(this.myDBSetting);
            // 1 selects grouping by debtor group, 2 by item group, and 3 by debtor and item group
            // together.
            switch (mySQLType)
            {                
                case 1:
                    GetDebtorGroupSales(IsIncludeCNDN, IsShowLocalCurrency);
                    break;
                case 2:
                    GetItemGroupSales(IsIncludeCNDN, IsShowLocalCurrency);
                    break;
                case 3:
                    GetDebtorItemGroupSales(IsIncludeCNDN, IsShowLocalCurrency);
                    break;
            }
            // SumUpAllTables builds groupID and myArrCount, which SummaryTable relies on, so it
            // must run first.
            SumUpAllTables(IsIncludeCNDN, myGroupingNumber, IsShowLocalCurrency);
            SummaryTable(myDateRange);
        }

        /// <summary>
        /// Pivots TempSales, which has one row per key including the month, into SalesAnalysis,
        /// which has one row per key without the month. Each row's month value goes into the
        /// LocalMonth column whose number is that month's 1-based position in myDateRange.
        /// </summary>
        public void SummaryTable(ArrayList myDateRange)
        {
            // One slot shorter than groupID because Date is left out of the summary key.
            string[] tmpGroupID = new string[groupID.Length-1];
            DataTable dtblSummary = new DataTable();
            dtblSummary.TableName = SALESANALYSISTABLENAME;
            myMonthlySalesAnalysisDataSet.Tables.Add(dtblSummary);

            DataTable tempSalesTable = myMonthlySalesAnalysisDataSet.Tables[TEMPSALESTABLENAME];
            CreateGroupCols(dtblSummary);

            DataColumn dataCol = new DataColumn();
            dataCol.DataType = typeof(string);
            dataCol.ColumnName = "CurrencyCode";
            dataCol.Caption = "CurrencyCode";
            dtblSummary.Columns.Add(dataCol);

            if (myIncludeUOM)
            {
                dataCol = new DataColumn();
                dataCol.DataType = typeof(string);
                dataCol.ColumnName = "UOM";
                dataCol.Caption = "UOM";
                dtblSummary.Columns.Add(dataCol);

                // With UOM the columns interleave per month: LocalMonth1, LocalMonthQty1,
                // LocalMonth2, LocalMonthQty2, and so on, followed by TotalSales and TotalQty.
                for (int i = 1; i <= myDateRange.Count; i++)
                {
                    dataCol = new DataColumn();
                    dataCol.DataType = typeof(decimal);
                    dataCol.DefaultValue = null;
                    dataCol.ColumnName = MONTHCOLUMNNAME + i;
                    dataCol.Caption = MONTHCOLUMNNAME + i;
                    dataCol.DefaultValue = null;
                    dtblSummary.Columns.Add(dataCol);

                    dataCol = new DataColumn();
                    dataCol.DataType = typeof(decimal);
                    dataCol.DefaultValue = null;
                    dataCol.ColumnName = "LocalMonthQty" + i;
                    dataCol.Caption = "LocalMonthQty" + i;
                    dataCol.DefaultValue = null;
                    dtblSummary.Columns.Add(dataCol);
                }

                dataCol = new DataColumn();
                dataCol.DataType = typeof(decimal);
                dataCol.DefaultValue = null;
                dataCol.ColumnName = "TotalSales";
                dataCol.Caption = "TotalSales";
                dataCol.DefaultValue = null;
                dtblSummary.Columns.Add(dataCol);

                dataCol = new DataColumn();
                dataCol.DataType = typeof(decimal);
                dataCol.DefaultValue = null;
                dataCol.ColumnName = "TotalQty";
                dataCol.Caption = "TotalQty";
                dataCol.DefaultValue = null;
                dtblSummary.Columns.Add(dataCol);
            }
            else
            {
                for (int i = 1; i <= myDateRange.Count; i++)
                {
                    dataCol = new DataColumn();
                    dataCol.DataType = typeof(decimal);
                    dataCol.DefaultValue = null;
                    dataCol.ColumnName = MONTHCOLUMNNAME + i;
                    dataCol.Caption = MONTHCOLUMNNAME + i;
                    dataCol.DefaultValue = null;
                    dtblSummary.Columns.Add(dataCol);
                }
                dataCol = new DataColumn();
                dataCol.DataType = typeof(decimal);
                dataCol.DefaultValue = null;
                dataCol.ColumnName = "TotalSales";
                dataCol.Caption = "TotalSales";
                dataCol.DefaultValue = null;
                dtblSummary.Columns.Add(dataCol);
            }
            dtblSummary.AcceptChanges();
            // The key uses every groupID entry except the last one (Date), so all months of one
            // group, currency and UOM collapse into a single row.
            SetPrimaryKey(dtblSummary, groupID.Length - 1, groupID);
            
            foreach (DataRow myRow in tempSalesTable.Rows)
            {
                
                // Date is expected as year-month text, as the CHAR(7) style-121 grouping yields.
                // Adding "-01" makes it a parseable first-of-month date.
                string fromDate = myRow["Date"] + "-01";
                DateTime dt = DateTime.Parse(fromDate);
                string[] myDate = dt.ToString("MMM yyyy", System.Globalization.CultureInfo.InvariantCulture).Split(' ');
                // The invariant three-letter month abbreviation is parsed, ignoring case, into a
                // MonthlySalesAnalysisStringId and localized. It is then joined with the year,
                // giving the same label text that myDateRange holds.
                fromDate = Localizer.GetString((MonthlySalesAnalysisStringId)Enum.Parse(typeof(MonthlySalesAnalysisStringId), myDate[0], true), new object[0]) + " " + myDate[1].ToString();


                // IndexOf is 0-based and the columns are 1-based. For example, a label at position
                // 2 gives column LocalMonth3. A label not found gives 0, and there is no
                // LocalMonth0 column.
                int indexOf = myDateRange.IndexOf(fromDate) + 1;

                for (int j = 0; j < groupID.Length - 1; j++)
                {
                    tmpGroupID[j] = myRow[groupID[j]].ToString();
                }

                // Rows.Find matches the string values against the SalesAnalysis primary key set
                // just above.
                DataRow dtblSummaryRow = dtblSummary.Rows.Find(tmpGroupID);
                if (dtblSummaryRow == null)
                {
                    InsertNewRow(dtblSummary, myRow, indexOf);
                }
                else
                {
                    dtblSummaryRow.BeginEdit();
                    if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]) == 0)
                    {
                        // The month cell is overwritten, not added to. TempSales holds at most one
                        // row per key and month, so each cell is written once. A zero amount is
                        // left blank (DBNull).
                        dtblSummaryRow[MONTHCOLUMNNAME + indexOf] = DBNull.Value;
                    }
                    else
                    {
                        dtblSummaryRow[MONTHCOLUMNNAME + indexOf] = myRow["TotalAmount"];
                    }

                    if (myIncludeUOM)
                    {
                        if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]) == 0)
                        {
                            dtblSummaryRow["LocalMonthQty" + indexOf] = DBNull.Value;
                        }
                        else
                        {
                            dtblSummaryRow["LocalMonthQty" + indexOf] = myRow["TotalQty"];
                        }
                    }
                    // TotalSales, and TotalQty below, add up every month merged into this summary
                    // row.
                    dtblSummaryRow["TotalSales"] = CYDETOR.Data.Convert.ToDecimal(dtblSummaryRow["TotalSales"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]);
                    if (dtblSummaryRow["TotalSales"] == DBNull.Value)
                    {
                        dtblSummaryRow["TotalSales"] = 0;
                    }
                    if (myIncludeUOM)
                    {
                        dtblSummaryRow["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(dtblSummaryRow["TotalQty"]) + CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]);
                        if (dtblSummaryRow["TotalQty"] == DBNull.Value)
                        {
                            dtblSummaryRow["TotalQty"] = 0;
                        }
                    }
                    dtblSummaryRow.EndEdit();
                }
            }
        }

        /// <summary>
        /// Starts a summary row from the first TempSales row seen for its key. It copies the group,
        /// description, name, currency and UOM values and seeds both the month cell and the totals.
        /// </summary>
        public void InsertNewRow(DataTable dtblSummary, DataRow myRow, int indexOf)
        {
            DataRow newRow = dtblSummary.NewRow();

            // Runs once per grouping level, since groupID.Length - myArrCount equals
            // groupingNumber. The TempSales row must therefore carry the GroupIDn,
            // GroupIDDescriptionn and GroupIDNamen columns.
            for (int i = 1; i <= groupID.Length - myArrCount; i++)
            {
                newRow["GroupID" + i] = myRow["GroupID" + i];
                newRow["GroupIDDescription" + i] = myRow["GroupIDDescription" + i];
                newRow["GroupIDName" + i] = myRow["GroupIDName" + i];
            }

            newRow["CurrencyCode"] = myRow["CurrencyCode"];
            if (myIncludeUOM)
            {
                newRow["UOM"] = myRow["UOM"];
            }
            if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalAmount"]) == 0)
            {
                newRow[MONTHCOLUMNNAME + indexOf] = DBNull.Value;
            }
            else
            {
                newRow[MONTHCOLUMNNAME + indexOf] = myRow["TotalAmount"];
            }
            if (myIncludeUOM)
            {
                if (CYDETOR.Data.Convert.ToDecimal(myRow["TotalQty"]) == 0)
                {
                    newRow["LocalMonthQty" + indexOf] = DBNull.Value;
                }
                else
                {
                    newRow["LocalMonthQty" + indexOf] = myRow["TotalQty"];
                }
            }
            
            // The totals start from this one month's amount; later rows for the same key add to it
            // in SummaryTable.
            newRow["TotalSales"] = myRow["TotalAmount"];
            if (newRow["TotalSales"] == DBNull.Value)
            {
                newRow["TotalSales"] = 0;
            }
            if (myIncludeUOM)
            {
                newRow["TotalQty"] = myRow["TotalQty"];
                if (newRow["TotalQty"] == DBNull.Value)
                {
                    newRow["TotalQty"] = 0;
                }
            }
            dtblSummary.Rows.Add(newRow);
        }
        
        /// <summary>
        /// Adds three string columns per grouping level (ID, description and name), numbered from 1
        /// to match the TempSales column names.
        /// </summary>
        public void CreateGroupCols(DataTable dtblSummary)
        {
            for (int i = 0; i < groupID.Length - myArrCount; i++)
            {
                DataColumn dataCol = new DataColumn();
                dataCol.DataType = typeof(string);
                dataCol.ColumnName = "GroupID" + (i + 1);
                dataCol.Caption = "GroupID" + (i + 1);
                dtblSummary.Columns.Add(dataCol);

                dataCol = new DataColumn();
                dataCol.DataType = typeof(string);
                dataCol.ColumnName = "GroupIDDescription" + (i + 1);
                dataCol.Caption = "GroupIDDescription" + (i + 1);
                dtblSummary.Columns.Add(dataCol);

                dataCol = new DataColumn();
                dataCol.DataType = typeof(string);
                dataCol.ColumnName = "GroupIDName" + (i + 1);
                dataCol.Caption = "GroupIDName" + (i + 1);
                dtblSummary.Columns.Add(dataCol);
            }
        }

        /// <summary>
        /// Fills groupID and also returns it. For example, groupingNumber 2 with UOM gives
        /// GroupID1, GroupID2, CurrencyCode, UOM, Date and arrCount 3; without UOM it gives
        /// GroupID1, GroupID2, CurrencyCode, Date and arrCount 2.
        /// </summary>
        protected string[] ConstructPrimaryKey(bool includeUOM, int groupingNumber, out int arrCount)

        {
            if (includeUOM)
            {
                arrCount = 3;
            }
            else
            {
                arrCount = 2;
            }
            groupID = new string[groupingNumber + arrCount];
            for (int i = 1; i <= groupID.Length - arrCount; i++)
            {
                groupID[i - 1] = "GroupID" + i;
            }
            // CurrencyCode always sits right after the group columns, at index groupingNumber.
            groupID[groupingNumber] = "CurrencyCode";
            
            //UOM Inquiry                        
            if (includeUOM)
            {
                groupID[groupingNumber + 1] = "UOM";
                groupID[groupingNumber + 2] = "Date";
            }
            else
            {
                groupID[groupingNumber + 1] = "Date";
            }
            return groupID;
        }

        

        /// <summary>
        /// Merges the per-document tables into TempSales, keyed on the full groupID including Date.
        /// Rows with the same key are summed, and CN rows are subtracted.
        /// </summary>
        public void SumUpAllTables(bool IsIncludeCNDN, int groupingNumber, bool IsShowLocalCurrency)
        {
            groupID = ConstructPrimaryKey(myIncludeUOM, groupingNumber, out myArrCount);
            DataTable dtblIV = MonthlySalesAnalysisDataSet.Tables[IVTABLENAME];
            DataTable dtblCS = MonthlySalesAnalysisDataSet.Tables[CSTABLENAME];
            // TempSales starts as a copy of IV. Its columns, including whether TotalQty exists,
            // come from the IV result.
            DataTable TempSalesTable = myMonthlySalesAnalysisDataSet.Tables[IVTABLENAME].Copy();
            TempSalesTable.TableName = TEMPSALESTABLENAME;
            myMonthlySalesAnalysisDataSet.Tables.Add(TempSalesTable);
            SetPrimaryKey(TempSalesTable, groupID.Length, groupID);

            if (dtblIV.Rows.Count != 0 || dtblCS.Rows.Count != 0)
            {
                SetPrimaryKey(dtblIV, groupID.Length, groupID);
                SetPrimaryKey(dtblCS, groupID.Length, groupID);
                // Only CS is merged here, because the IV rows are already in the copy. The keys on
                // IV and CS are set only when either table has rows.
                AddIntoTempSales(dtblCS, TempSalesTable, IsShowLocalCurrency, false);
            }

            if (IsIncludeCNDN)
            {
                DataTable dtblDN = MonthlySalesAnalysisDataSet.Tables[DNTABLENAME];
                DataTable dtblCN = MonthlySalesAnalysisDataSet.Tables[CNTABLENAME];
                SetPrimaryKey(dtblDN, groupID.Length, groupID);
                SetPrimaryKey(dtblCN, groupID.Length, groupID);
                AddIntoTempSales(dtblDN, TempSalesTable, IsShowLocalCurrency, false);
                // CN is the only table merged with IsCN set, so its amounts and quantities reduce
                // the totals.
                AddIntoTempSales(dtblCN, TempSalesTable, IsShowLocalCurrency, true);
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                DataTable dtblOS = MonthlySalesAnalysisDataSet.Tables[OSTABLENAME];
                SetPrimaryKey(dtblOS, groupID.Length, groupID);
                AddIntoTempSales(dtblOS, TempSalesTable, IsShowLocalCurrency, false);
            }
        }

        /// <summary>
        /// For each source row, the key values are read as strings and looked up in dtblTemp. A
        /// match is added to, or subtracted from when IsCN is set; otherwise the row is imported.
        /// </summary>
        public void AddIntoTempSales(DataTable dtblSelected, DataTable dtblTemp, bool IsShowLocalCurrency, bool IsCN)
        {
            string[] tempGroup = new string[groupID.Length];
            foreach (DataRow row in dtblSelected.Rows)
            {
                for (int i = 0; i < groupID.Length; i++)
                {
                    tempGroup[i] = row[groupID[i]].ToString();
                }
                DataRow dataRow = dtblTemp.Rows.Find(tempGroup);
                if (dataRow == null)
                {
                    // For a CN row with no match, the sign is flipped on the source row itself
                    // before import, so the source table keeps the negated values.
                    if (IsCN)
                    {
                        row.BeginEdit();
                        row["TotalAmount"] = -CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                        // Quantities are merged only when the temp table has a TotalQty column,
                        // which comes from the IV query selecting one.
                        if (dtblTemp.Columns.Contains("TotalQty"))
                        {
                            row["TotalQty"] = -CYDETOR.Data.Convert.ToDecimal(row["TotalQty"]);
                        }
                        row.EndEdit();
                    }
                    dtblTemp.ImportRow(row);
                }
                else
                {
                    dataRow.BeginEdit();
                    if (IsCN)
                    {
                        dataRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dataRow["TotalAmount"]) - CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("TotalQty"))
                        {
                            dataRow["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(dataRow["TotalQty"]) - CYDETOR.Data.Convert.ToDecimal(row["TotalQty"]);
                        }
                    }
                    else
                    {
                        dataRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(dataRow["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                        if (dtblTemp.Columns.Contains("TotalQty"))
                        {
                            dataRow["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(dataRow["TotalQty"]) + CYDETOR.Data.Convert.ToDecimal(row["TotalQty"]);
                        }
                    }
                    dataRow.EndEdit();
                }
            }
            // Commits the edits and imported rows in the temp table.
            dtblTemp.AcceptChanges();
        }


        /// <summary>
        /// Builds the key from the first keyLength names in groupIDArray. Passing groupID.Length -
        /// 1 drops the trailing Date entry. ADO.NET throws if the existing rows already repeat a
        /// key value.
        /// </summary>
        public void SetPrimaryKey(DataTable dtblSelected, int keyLength, string[] groupIDArray)
        {
            DataColumn[] keys = new DataColumn[keyLength];
            for (int i = 0; i < keyLength; i++)
            {
                keys[i] = dtblSelected.Columns[groupIDArray[i]];
            }
            dtblSelected.PrimaryKey = keys;
        }

        /// <summary>
        /// Debtor-group mode uses the document header totals. Local-currency mode uses
        /// LocalAnalysisNetTotal with the local code as a literal and groups by month only;
        /// otherwise it uses AnalysisNetTotal and groups by currency and month.
        /// </summary>
        public void GetDebtorGroupSales(bool IsIncludeCNDN, bool IsShowLocalCurrency)
        {
            string totalAmount;
            if (IsShowLocalCurrency)
            {
                totalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "'" + EscapedLocalCurrencyCode() + "' AS CurrencyCode";
                // Convert(CHAR(7), date, 121) truncates the date to its yyyy-mm part, so rows
                // group by calendar month.
                myGroupBySQL += ", Convert(CHAR(7),i.DocDate,121)";
            }
            else
            {
                totalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }         

            DebtorGroupSales(IVTABLENAME, IVTABLENAME,totalAmount);
            DebtorGroupSales(CSTABLENAME, CSTABLENAME, totalAmount);
            if (IsIncludeCNDN)
            {
                DebtorGroupSales(DNTABLENAME, DNTABLENAME, totalAmount);
                // In local mode the currency rate is added to the select and group-by before the
                // CN query. The addition stays in both fragments for the POS step after it.
                if (IsShowLocalCurrency)
                {
                    myCurrencyTypeSQL += ",i.CurrencyRate";
                    myGroupBySQL += ",i.CurrencyRate";
                }
                DebtorGroupSales(CNTABLENAME, CNTABLENAME, totalAmount);
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                totalAmount = "SUM(COALESCE(v.AnalysisSubTotalExTax,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + EscapedLocalCurrencyCode() + "' AS CurrencyCode";
                // For POS the month is taken from CreatedTime instead of DocDate, and the currency
                // code and rate groupings are removed. The whole POS result is labeled with the
                // local currency code.
                myGroupBySQL = myGroupBySQL.Replace(@"i.DocDate", @"i.CreatedTime");
                myGroupBySQL = myGroupBySQL.Replace(@"i.CurrencyCode,", "");
                myGroupBySQL = myGroupBySQL.Replace(@",i.CurrencyRate", "");
                DebtorGroupSales("POS", OSTABLENAME, totalAmount);
            }
        }
        /// <summary>
        /// Query hook for one document type. The base body is empty. docTable names the source, and
        /// dataTableName is the data set table that SumUpAllTables reads.
        /// </summary>
        public virtual void DebtorGroupSales(string docTable, string dataTableName, string sumTotalAmount)
        { }
        
        /// <summary>
        /// Item-group mode sums the line values less ExtraDiscountAmt. In local mode the discount
        /// is multiplied by i.CurrencyRate, which is also selected and grouped. In foreign mode the
        /// sum is grouped by currency.
        /// </summary>
        public void GetItemGroupSales(bool IsIncludeCNDN, bool IsShowLocalCurrency)
        {
            string totalAmount;
            string totalAmount1;
            // Keeps the caller's group-by text so the POS step can rebuild its own from it,
            // without the DocDate and rate parts.
            string myGroupBySQL1 = this.myGroupBySQL;
            if (IsShowLocalCurrency)
            {
                totalAmount = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                totalAmount1 = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                myCurrencyTypeSQL = "'" + EscapedLocalCurrencyCode() + "' AS CurrencyCode, i.CurrencyRate";
                myGroupBySQL += ", Convert(CHAR(7),i.DocDate,121), i.CurrencyRate";
            }
            else
            {
                totalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                totalAmount1 = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }
            if (myIncludeUOM)
            {
                totalAmount = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", totalAmount);
                // For CN, quantity counts only lines with GoodsReturn 'T'. The CASE has no ELSE,
                // so other lines give NULL, which SUM ignores.
                totalAmount1 = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) AS TotalQty", totalAmount1);
                myGroupBySQL += ", v.UOM";
            }

            ItemGroupSales(IVTABLENAME, "IVDTL", IVTABLENAME, totalAmount);
            ItemGroupSales(CSTABLENAME, "CSDTL", CSTABLENAME, totalAmount);
            if (IsIncludeCNDN)
            {
                ItemGroupSales(DNTABLENAME, "DNDTL", DNTABLENAME, totalAmount);
                ItemGroupSales(CNTABLENAME, "CNDTL", CNTABLENAME, totalAmount1);
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                totalAmount = "SUM(COALESCE(v.AnalysisSubTotalExTax,0)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapedLocalCurrencyCode());
                myCurrencyTypeSQL = myCurrencyTypeSQL.Replace(@", i.CurrencyRate", "");
                // Rebuilt from the saved text: the month comes from CreatedTime, and v.UOM is
                // re-added below when UOM is included.
                this.myGroupBySQL = myGroupBySQL1 + ", Convert(CHAR(7),i.CreatedTime,121)";
                this.myGroupBySQL = this.myGroupBySQL.Replace(@", i.CurrencyRate", "");
                if (myIncludeUOM)
                {
                    totalAmount = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", totalAmount);
                    this.myGroupBySQL += ", v.UOM";
                }
                ItemGroupSales("POS", "POSDTL", OSTABLENAME, totalAmount);
            }
        }
        /// <summary>
        /// Query hook for item-group mode. The base body is empty. docDtlTable names the detail
        /// source, e.g. IVDTL for IV.
        /// </summary>
        public virtual void ItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }

        /// <summary>
        /// Same amount and quantity expressions as item-group mode. totalAmount2 is prepared up
        /// front for POS, using AnalysisSubTotalExTax.
        /// </summary>
        public void GetDebtorItemGroupSales(bool IsIncludeCNDN, bool IsShowLocalCurrency)
        {
            string totalAmount;
            string totalAmount1; 
            string totalAmount2;
            if (IsShowLocalCurrency)
            {
                totalAmount = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                totalAmount1 = "SUM(v.LocalSubTotalExTax)-(ISNULL(SUM(v.ExtraDiscountAmt),0)*i.CurrencyRate) AS TotalAmount";
                totalAmount2 = "SUM(COALESCE(v.AnalysisSubTotalExTax,0)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + EscapedLocalCurrencyCode() + "' AS CurrencyCode, i.CurrencyRate";
                myGroupBySQL += ", Convert(CHAR(7),i.DocDate,121), i.CurrencyRate";
            }
            else
            {
                totalAmount = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                totalAmount1 = "SUM(v.SubTotalExTax)-ISNULL(SUM(v.ExtraDiscountAmt),0) AS TotalAmount";
                totalAmount2 = "SUM(COALESCE(v.AnalysisSubTotalExTax,0)) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode, Convert(CHAR(7),i.DocDate,121)";
            }
            if (myIncludeUOM)
            {
                totalAmount = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", totalAmount);
                totalAmount1 = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) AS TotalQty", totalAmount1);
                totalAmount2 = string.Format("v.ItemCode AS ItemCode, ISNULL(v.UOM,'') AS oriUOM, {0}, SUM(v.Qty) AS TotalQty", totalAmount2);
                myGroupBySQL += ", v.UOM";
            }
            
            DebtorItemGroupSales(IVTABLENAME, "IVDTL", IVTABLENAME, totalAmount);
            DebtorItemGroupSales(CSTABLENAME, "CSDTL", CSTABLENAME, totalAmount);
            if (IsIncludeCNDN)
            {
                DebtorItemGroupSales(DNTABLENAME, "DNDTL", DNTABLENAME, totalAmount);
                DebtorItemGroupSales(CNTABLENAME, "CNDTL", CNTABLENAME, totalAmount1);
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                // For POS the currency code and rate groupings are removed from the already
                // extended group-by, and the local code literal becomes the currency.
                myGroupBySQL = myGroupBySQL.Replace(@", i.CurrencyCode", "");
                myGroupBySQL = myGroupBySQL.Replace(@", i.CurrencyRate", "");
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode", EscapedLocalCurrencyCode());
                myCurrencyTypeSQL = myCurrencyTypeSQL.Replace(@", i.CurrencyRate", "");
                DebtorItemGroupSales("POS", "POSDTL", OSTABLENAME, totalAmount2);
            }
        }
        /// <summary>
        /// Query hook for debtor-and-item mode. The base body is empty. It receives the same
        /// arguments as ItemGroupSales.
        /// </summary>
        public virtual void DebtorItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        { }
        #endregion
    }
}
