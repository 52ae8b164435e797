/*
 * Generates and runs the SQL Server queries behind the monthly purchase analysis. Each override
 * turns the fragments stored by the base class into one T-SQL batch that selects the month as
 * yyyy-MM text in a Date column, and passes it to ExecuteSQL, which fills the named table of the
 * shared DataSet. When a currency rate or a UOM conversion must be folded away, the batch first
 * writes into a #Temp table, then reads it back grouped without those columns. When the caller's
 * join includes the Area table, documents without a branch and documents with one are queried
 * separately, and the second result is merged into the first by key.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis
{
	public class MonthlyPurchaseAnalysisSql : MonthlyPurchaseAnalysis
	{

		/// <summary>
		/// Leaves myDBSetting and myGeneralSetting unset; the base Create factory fills them after
		/// construction.
		/// </summary>
		internal MonthlyPurchaseAnalysisSql( )
        {
        }

        public override void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount)
        {
            // This text is used as built only when no Area join is present; the Area branch below
            // rebuilds it from scratch.
            string cmdTxt = "SELECT " + ReportBuilderString()
                          + mySelectedColSQL + ", " + myCurrencyTypeSQL + ", Convert(CHAR(7),i.DocDate,121) AS Date, " + sumTotalAmount;
                             
             // Only the PR table with a CurrencyRate expression writes into #Temp first. Every
             // other table or currency mode selects directly, and each follow-up SELECT from #Temp
             // below is added under the same test.
             bool selectsIntoTemp = docTable == PRTABLENAME && myCurrencyTypeSQL.Contains("CurrencyRate");
             // {0} becomes docTable. With INTO, the first statement returns no result set, so the
             // rows of the SELECT appended later are the ones Fill stores under dataTableName.
             string fromClause = selectsIntoTemp ? " INTO #Temp FROM {0} i " : " FROM {0} i ";
             cmdTxt += string.Format(fromClause, docTable);
                           
                             
            cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNO = i.CreditorCode {0}" +
                             "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' {1} " +
                             "GROUP BY {2} ORDER BY {3}", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);

            // With an Area join, a document's area comes from its creditor when it has no branch,
            // and from its Branch row when it has one. Two queries split on i.BranchCode cover
            // both cases and are merged below.
            if (myJoinSQL.Contains("LEFT OUTER JOIN Area"))
            {
                cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}", ReportBuilderString(),
                                       mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount);

                cmdTxt += string.Format(fromClause, docTable);

               
                cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNO = i.CreditorCode {0}" +
                                        "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' {1} AND i.BranchCode IS NULL " +
                                        "GROUP BY {2} ORDER BY {3}", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);

                          
                if (selectsIntoTemp) 
                {
                    // Sums the #Temp rows again per selected columns, currency and month, so rows
                    // that differed only in CurrencyRate become one.
                    cmdTxt += string.Format("\nSELECT {0}, t.CurrencyCode, t.Date, " +
                                             "ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t " +
                                             "GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                }
                                          
                // Documents without a branch land in dataTableName itself, for example PR.
                ExecuteSQL(myCmd, cmdTxt, dataTableName);


                // The branch query replaces every d.AreaCode in the caller's fragments with
                // brh.AreaCode. Only the column source changes, so both results keep the same
                // column names. The added BranchCode IS NOT NULL keeps the two queries from
                // counting the same document twice.
                string where = myWhereSQL.Replace("d.AreaCode", "brh.AreaCode") + " AND i.BranchCode IS NOT NULL";
                string selCol = mySelectedColSQL.Replace("d.AreaCode", "brh.AreaCode");
                string banch = myJoinSQL.Replace("d.AreaCode", "brh.AreaCode");
                string grp = myGroupBySQL.Replace("d.AreaCode", "brh.AreaCode");
                string order = myOrderbySQL.Replace("d.AreaCode", "brh.AreaCode");
                

                cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}", ReportBuilderString(),
                                       selCol, myCurrencyTypeSQL, sumTotalAmount);
                           
                cmdTxt += string.Format(fromClause, docTable);

                        
                // The Branch row is matched on both the creditor account and the document's branch
                // code.
                cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNO = i.CreditorCode " +
                                        "LEFT OUTER JOIN Branch brh ON brh.AccNO = i.CreditorCode AND brh.BranchCode = i.BranchCode {0}" +
                                        "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' {1} " +
                                        "GROUP BY {2} ORDER BY {3}", banch, where, grp, order);

                          
                if (selectsIntoTemp) 
                {
                    cmdTxt += string.Format("\nSELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(t.TotalAmount),0) AS TotalAmount " +
                                            "FROM #Temp t GROUP BY {0},t.CurrencyCode, t.Date", mySelectedColSQL1);
                }
                                          
                // Stored under dataTableName plus 1, for example PR1, so these rows do not fall
                // into the first table before the keyed merge.
                ExecuteSQL(myCmd, cmdTxt, dataTableName + "1");

                DataTable table1 = myMonthlyPurchaseAnalysisDataSet.Tables[dataTableName];
                DataTable table2 = myMonthlyPurchaseAnalysisDataSet.Tables[dataTableName + "1"];
                int start;
                // Calls the base key builder, which also reassigns groupID to the same values; the
                // returned count is not needed here.
                string[] primaryKey = ConstructPrimaryKey(myIncludeUOM, myGroupingNumber, out start);
                SetPrimaryKey(table1, primaryKey.Length, primaryKey);

                foreach (DataRow fRow in table2.Rows)
                {
                    object[] keys = new object[primaryKey.Length];
                    for (int i = 0; i < primaryKey.Length; i++)
                    {
                        keys[i] = fRow[primaryKey[i]];
                    }
                    // Keys come from the branch row's own column values, in key order, so a match
                    // means the same group, currency and month.
                    DataRow row = table1.Rows.Find(keys);
                    if (row != null)
                    {
                        // Only TotalAmount is summed, because this header-level query selects no
                        // quantity. Example: a key with 300 from the first query and 200 from the
                        // branch query ends with 500.
                        row["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(fRow["TotalAmount"]);
                    }
                    else
                    {
                        row = table1.NewRow();
                        // New rows copy every column of table1 by name, so the branch query must
                        // return each of those names.
                        foreach (DataColumn dc in table1.Columns) row[dc.ColumnName] = fRow[dc.ColumnName];
                        table1.Rows.Add(row);
                    }
                }
                table1.AcceptChanges();
                // Clearing the key leaves a plain table; SumUpAllTables later sets its own key on
                // it.
                table1.PrimaryKey = null;


            }
            else 
            {
                 if (selectsIntoTemp)
                 { 
                    cmdTxt += string.Format("\n SELECT {0}, t.CurrencyCode, t.Date, " +
                                             "ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t " +
                                             "GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);     
                 }

                 ExecuteSQL(myCmd, cmdTxt, dataTableName);
            }
                      
        }


        /// <summary>
        /// Line-level query: detail table v joined to header docTable i on DocKey, with Creditor d
        /// and Item m available to the caller's join, where and column fragments. Lines whose
        /// DtlType is S, V or D are left out.
        /// </summary>
        public override void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string cmdTxt = "";
                if (!myIncludeUOM)
                {

                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}", ReportBuilderString(),
                                           mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount);

                    // Without UOM, #Temp is used only when the currency fragment carries
                    // i.CurrencyRate; the follow-up then drops the rate by summing again.
                    if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                    {
                        cmdTxt += string.Format(" INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                    else
                    {
                        cmdTxt += string.Format(" FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }

                          
                    cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                              "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                              "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('S','V','D') {1} " +
                              "GROUP BY {2} ORDER BY {3}", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);

                    if ( cmdTxt.Contains("#Temp"))
                    {
                        cmdTxt += string.Format("\nSELECT {0}, t.CurrencyCode, t.Date, " +
                                                "ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t " +
                                                "GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                    }
                }
                else
                {
                    // With UOM, detail rows always go through #Temp, because quantities must be
                    // regrouped or converted by UOM before they can be keyed by month.
                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} " +
                                           "INTO #Temp FROM {4} v INNER JOIN {5} i ON i.DocKey = v.DocKey ", ReportBuilderString(),
                                           mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, docDtlTable, docTable);

                    cmdTxt += "LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                              "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode " +
                              myJoinSQL +
                              "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('S','V','D') " +
                              myWhereSQL +
                              " GROUP BY " + myGroupBySQL + " ORDER BY " + myOrderbySQL + "\n";
                        
                    // myUOMOption sets how quantities are reported. 0 keeps each line's own UOM. 1
                    // converts to the item's ReportUOM as TotalQty*r.Rate/u.Rate: 10 at r.Rate 12
                    // with u.Rate 6 gives 20. 2 converts to BaseUOM as TotalQty*r.Rate, so 10 at
                    // rate 12 gives 120.
                    switch ( myUOMOption ) {
                        case 0: cmdTxt += string.Format(
                                   "SELECT {0}, t.CurrencyCode, t.Date, " +
                                   "SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, " +
                                   "t.OriUOM AS UOM FROM #Temp t " +
                                   "GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM", mySelectedColSQL1);
                                break;
                        // In this statement, alias i means the Item table, not the document
                        // header, because it reads only #Temp t. When r or u finds no ItemUOM row,
                        // the product is NULL and SUM skips it.
                        case 1: cmdTxt += 
                                     "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                     "SUM(t.TotalAmount) AS TotalAmount, " +
                                     "SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, " +
                                     "ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t " + 
                                     "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                     "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " +
                                     "LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom " +
                                     "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";
                                     break;
                        case 2: cmdTxt +=
                                     "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                     "SUM(t.TotalAmount) AS TotalAmount, " +
                                     "SUM(t.TotalQty*r.Rate) AS TotalQty, " +
                                     "ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t " +
                                     "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                     "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " + 
                                     "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";
                                     break;
                    }
                    
                 
                }
            
            // One batch fills dataTableName; with #Temp, only the final SELECT produces rows.
            ExecuteSQL(myCmd, cmdTxt, dataTableName);
        }

        /// <summary>
        /// Same line-level query as ItemGroupPurchase, plus the Area split used by
        /// CreditorGroupPurchase. With an Area join, cmdTxt covers documents without a branch and
        /// cmdTxtA those with one. Each runs in its own ExecuteSQL call, and cmdTxtA's rows are
        /// then merged into the first table by key.
        /// </summary>
        public override void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string cmdTxt = "";
            string cmdTxtA = "";
            // The brh-based fragments are built up front but used only when flag is set.
            string where = myWhereSQL.Replace("d.AreaCode", "brh.AreaCode") + " AND i.BranchCode IS NOT NULL";
            string selCol = mySelectedColSQL.Replace("d.AreaCode", "brh.AreaCode");
            string banch = myJoinSQL.Replace("d.AreaCode", "brh.AreaCode");
            string grp = myGroupBySQL.Replace("d.AreaCode", "brh.AreaCode");
            string order = myOrderbySQL.Replace("d.AreaCode", "brh.AreaCode");
            // Decides the branch split for every path below, including which follow-up SELECTs are
            // appended to cmdTxtA.
            bool flag = myJoinSQL.Contains("LEFT OUTER JOIN Area");

            if (!myIncludeUOM)
            {
                if (flag)
                {
                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}", ReportBuilderString(),
                                               mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount);

                    if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                    {
                        cmdTxt += string.Format(" INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                    else
                    {
                        cmdTxt += string.Format(" FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }

                       
                    cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                                                "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                                                "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                                "AND v.DtlType NOT IN('S','V','D') {1} AND i.BranchCode IS NULL " +
                                                "GROUP BY {2} ORDER BY {3}", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);

                     
                    cmdTxtA = "SELECT " + ReportBuilderString()
                                  + selCol + ", " + myCurrencyTypeSQL + ", Convert(CHAR(7),i.DocDate,121) AS Date, " + sumTotalAmount;

                    // cmdTxtA creates its own #Temp; it runs in a separate ExecuteSQL call, so the
                    // name does not clash with the one cmdTxt creates.
                    if (myCurrencyTypeSQL.Contains("CurrencyRate")) 
                    {
                        cmdTxtA += string.Format(" INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                    else
                    {
                        cmdTxtA += string.Format(" FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                       
                    // As in CreditorGroupPurchase, Branch is matched on creditor and branch code,
                    // and the where text adds BranchCode IS NOT NULL.
                    cmdTxtA += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                                                    "LEFT OUTER JOIN Branch brh ON brh.AccNO = i.CreditorCode AND brh.BranchCode = i.BranchCode " + 
                                                    "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                                                    "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                                    "AND v.DtlType NOT IN('S','V','D') {1} " +
                                                    "GROUP BY {2} ORDER BY {3}", banch, where, grp, order);

                    if (cmdTxtA.Contains("#Temp"))
                    {
                        cmdTxtA += string.Format("\nSELECT {0}, t.CurrencyCode, t.Date, " +
                                                      "ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t " +
                                                      "GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                    }
                }
                else
                {
                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}", ReportBuilderString(),
                                                mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount);

                    if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                    {
                        cmdTxt += string.Format(" INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                    else
                    {
                        cmdTxt += string.Format(" FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ", docDtlTable, docTable);
                    }
                       
                    cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                                "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                                "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                "AND v.DtlType NOT IN('S','V','D') {1} " +
                                "GROUP BY {2} ORDER BY {3}", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);
                }

                // Serves both the split and unsplit cases without UOM: whenever cmdTxt wrote into
                // #Temp, its rows are summed again without the rate.
                if (cmdTxt.Contains("#Temp"))
                { 
                    cmdTxt += string.Format("\nSELECT {0}, t.CurrencyCode, t.Date, " +
                                                "ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t " +
                                                "GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                }
            }
            else
            {
                if (flag)
                {
                    // With UOM and the Area split, both texts write into #Temp and end with a
                    // newline, so the switch below can append each one's follow-up SELECT.
                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} " + 
                              "INTO #Temp FROM {4} v INNER JOIN {5} i ON i.DocKey = v.DocKey ", ReportBuilderString(), 
                              mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, docDtlTable, docTable);

                    cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                              "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                              "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                              "AND v.DtlType NOT IN('S','V','D') {1} AND i.BranchCode IS NULL " + 
                              "GROUP BY {2} ORDER BY {3}\n", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);

                    cmdTxtA = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} " +
                              "INTO #Temp FROM {4} v INNER JOIN {5} i ON i.DocKey = v.DocKey ", ReportBuilderString(),
                              selCol, myCurrencyTypeSQL, sumTotalAmount, docDtlTable, docTable);

                    cmdTxtA += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                              "LEFT OUTER JOIN Branch brh ON brh.AccNO = i.CreditorCode AND brh.BranchCode = i.BranchCode " + 
                              "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                              "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                              "AND v.DtlType NOT IN('S','V','D') {1} " + 
                              "GROUP BY {2} ORDER BY {3}\n", banch, where, grp, order);
                }
                else
                {
                    cmdTxt = string.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} " +
                              "INTO #Temp FROM {4} v INNER JOIN {5} i ON i.DocKey = v.DocKey ", ReportBuilderString(), 
                              mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, docDtlTable, docTable);

                    cmdTxt += string.Format("LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode " +
                              "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                              "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                              "AND v.DtlType NOT IN('S','V','D') {1} " + 
                              "GROUP BY {2} ORDER BY {3}\n", myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL);
                }
                // Each option appends its re-selection to cmdTxt and, with the Area split, the
                // same text to cmdTxtA, so both results have identical columns for the merge.
                switch ( myUOMOption ) {
                    case 0: cmdTxt += string.Format(
                               "SELECT {0}, t.CurrencyCode, t.Date, " +
                               "SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, " +
                               "t.OriUOM AS UOM FROM #Temp t " +
                               "GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM", mySelectedColSQL1);
                           if (flag)
                           {
                               cmdTxtA += string.Format(
                               "SELECT {0}, t.CurrencyCode, t.Date, " +
                               "SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, " +
                               "t.OriUOM AS UOM FROM #Temp t " +
                               "GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM", mySelectedColSQL1);
                           }
                            break;
                    case 1: cmdTxt +=
                                 "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                 "SUM(t.TotalAmount) AS TotalAmount, " +
                                 "SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, " +
                                 "ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t " + 
                                 "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                 "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " +
                                 "LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom " +
                                 "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";
                            if (flag)
                            {
                                cmdTxtA +=
                                 "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                 "SUM(t.TotalAmount) AS TotalAmount, " +
                                 "SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, " +
                                 "ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t " +
                                 "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                 "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " +
                                 "LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom " +
                                 "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";
                            }
                                 
                                 break;
                    case 2: cmdTxt +=
                                 "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                 "SUM(t.TotalAmount) AS TotalAmount, " +
                                 "SUM(t.TotalQty*r.Rate) AS TotalQty, " +
                                 "ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t " +
                                 "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                 "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " +
                                 "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";
                            if (flag)
                            {
                                cmdTxtA +=
                                 "SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, " +
                                 "SUM(t.TotalAmount) AS TotalAmount, " +
                                 "SUM(t.TotalQty*r.Rate) AS TotalQty, " +
                                 "ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t " +
                                 "LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode " +
                                 "LEFT OUTER JOIN ItemUOM r ON r.ItemCode = t.ItemCode AND r.UOM = t.oriUOM " +
                                 "GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";
                            }
                                 break;
                }
            }

                       
            // The first result always fills dataTableName; the branch result follows only with the
            // Area split.
            ExecuteSQL(myCmd, cmdTxt,  dataTableName);
            if (flag)
            {

                ExecuteSQL(myCmd, cmdTxtA, dataTableName + "1");

                DataTable table1 = myMonthlyPurchaseAnalysisDataSet.Tables[dataTableName];
                DataTable table2 = myMonthlyPurchaseAnalysisDataSet.Tables[dataTableName + "1"];
                int start;
                // Reassigns groupID with the same values. With UOM, the key includes UOM, so
                // conversions into different report UOMs stay separate rows.
                string[] primaryKey = ConstructPrimaryKey(myIncludeUOM, myGroupingNumber, out start);
                SetPrimaryKey(table1, primaryKey.Length, primaryKey);

                foreach (DataRow fRow in table2.Rows)
                {
                    object[] keys = new object[primaryKey.Length];
                    for (int i = 0; i < primaryKey.Length; i++)
                    {
                        keys[i] = fRow[primaryKey[i]];
                    }
                    DataRow row = table1.Rows.Find(keys);
                    if (row != null)
                    {
                        row["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]) + CYDETOR.Data.Convert.ToDecimal(fRow["TotalAmount"]);
                        // TotalQty is summed only when both tables have it, which holds only for
                        // the UOM queries.
                        if (table1.Columns.Contains("TotalQty") && table2.Columns.Contains("TotalQty"))
                        {
                            row["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(row["TotalQty"]) + CYDETOR.Data.Convert.ToDecimal(fRow["TotalQty"]);
                        }
                    }
                    else
                    {
                        row = table1.NewRow();
                        // Copies by column name, so the branch result must contain every column of
                        // table1.
                        foreach (DataColumn dc in table1.Columns) row[dc.ColumnName] = fRow[dc.ColumnName];
                        table1.Rows.Add(row);
                    }
                }
                table1.AcceptChanges();
                // Clears the key so SumUpAllTables can set its own on this table.
                table1.PrimaryKey = null;
            }
        }


        /// <summary>
        /// Runs one batch on a SqlConnection created and opened for this call and closed in
        /// finally. A local #Temp table belongs to the session that created it, so each batch
        /// starts without one. The caller's command object is reused with its parameters, while its
        /// connection, text and timeout are replaced.
        /// </summary>
        private void ExecuteSQL(SqlCommand cmd, string cmdTxt, string dataTableName)
        {
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
			cmd.Connection = sqlConn;
            cmd.CommandText = cmdTxt;
            // The timeout comes from the general settings so that long searches use the configured
            // limit.
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            try
            {
                sqlConn.Open();
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(cmd);
			    // Fill stores the first result set under dataTableName, creating the table if
			    // needed; any later result sets get 1, 2 and so on appended to that name.
			    sqlAdapter.Fill(myMonthlyPurchaseAnalysisDataSet, dataTableName);
            }
            catch (SqlException exc)
            {
                // Only SqlException is handed to DataError.HandleSqlException. Any other exception
                // propagates after the finally block closes the connection.
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

       
	}
}
