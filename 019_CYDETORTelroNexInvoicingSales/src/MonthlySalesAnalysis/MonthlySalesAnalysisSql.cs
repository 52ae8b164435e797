/*
 * Builds and runs SQL Server queries for a monthly sales analysis, totalling non-cancelled
 * documents per selected grouping columns, currency and calendar month, and fills the results into
 * named tables of the shared analysis data set. Each report method assembles a SELECT from
 * inherited SQL fragments (selected columns, currency expression, joins, filters, grouping and
 * ordering). When the source is the POS table, string replacement rewrites the columns to use the
 * creation time, terminal outlet and detail lines. When an Area join is present and the source is
 * not POS, documents with and without a branch are queried separately and the branch results are
 * merged into the first table by key. Every query runs through ExecuteSQL, which reuses the shared
 * command on a fresh connection for each call.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis
{
    /// <summary>
    /// SQL Server variant of the analysis. It calls Contains on the inherited fragment fields, so
    /// those must be non-null before any report method runs. Many fragments are placed inside
    /// strings that later pass through String.Format, so they must not contain brace characters.
    /// </summary>
    public class MonthlySalesAnalysisSql : MonthlySalesAnalysis
    {
        /// <summary>
        /// Internal, so only code in the same assembly can create it; the class declares no state
        /// of its own.
        /// </summary>
        internal MonthlySalesAnalysisSql()
        {
            
        }

        /// <summary>
        /// Fills dataTableName with monthly totals from docTable headers. When the currency
        /// expression mentions CurrencyRate and docTable equals CNTABLENAME, rows are staged in
        /// #Temp and summed again. "POS" gets detail, terminal and sales-agent rewrites, and an
        /// Area join splits non-POS documents by branch. sumTotalAmount is the aggregate placed
        /// after the Date column; it must yield a column named TotalAmount, because the #Temp
        /// summary and the merge read that name.
        /// </summary>
        public override void DebtorGroupSales(string docTable, string dataTableName, string sumTotalAmount)
        {
            // Style 121 gives yyyy-mm-dd hh:mi:ss.mmm, and CHAR(7) keeps only the first seven
            // characters, yyyy-mm, so the Date column holds year and month only.
            string mySQL = "SELECT " + ReportBuilderString() + mySelectedColSQL + ", " +
                    myCurrencyTypeSQL +
                    ", Convert(CHAR(7),i.DocDate,121) AS Date, " +
                    sumTotalAmount;

            if (docTable == CNTABLENAME)
            {
                // The INTO clause is added only for this source and a currency-rate expression; a
                // later SELECT adds up the staged rows again per currency.
                if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                {
                    mySQL += String.Format(" INTO #Temp FROM {0} i ", docTable);
                }
                else
                {
                    mySQL += String.Format(" FROM {0} i ", docTable);
                }
            }
            else
            {
                mySQL += String.Format(" FROM {0} i ", docTable);
            }

            // POS headers get their detail rows joined as v, because the POS line filter added
            // further down refers to v.
            if (docTable == "POS")
            {
                mySQL += " LEFT OUTER JOIN POSDTL v ON i.DocKey=v.DocKey ";
            }

            // The doubled braces survive this Format as a literal {0}, which leaves a slot for the
            // POS terminal join, filled once the POS decision is made; myJoinSQL goes in after
            // that slot.
            mySQL +=
                    String.Format("LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode {{0}}" +
                    "{0}" +
                    "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' ",
                    new object[] { myJoinSQL});
            // The whole string is formatted again afterwards, so the join, where, group-by and
            // order-by fragments placed here must be free of braces or that second Format throws.
            mySQL += string.Format("{1} GROUP BY {2} ORDER BY {3}",
                                 new object[] { myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL });

            if (docTable == "POS")
            {
                // If the joins already include SalesAgent, its condition is changed to IS NULL;
                // otherwise a SalesAgent join with that condition is added. Either way alias s
                // exists for the i.SalesAgent rename. The condition must be replaced before that
                // rename, or it would become s.SalesAgent = s.SalesAgent.
                if (mySQL.Contains("s.SalesAgent = i.SalesAgent"))
                {
                    mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ");
                    mySQL = mySQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                }
                else
                {
                    mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID " +
                                                    "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ");
                }

                // Order matters here. The specific i.DocDate<=@ToDate bound becomes a strict
                // i.CreatedTime<@POSToDate before the general DocDate rename, which would
                // otherwise consume the pattern. The rename also reaches the Convert in the select
                // list.
                mySQL = mySQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                mySQL = mySQL.Replace("i.DocDate", "i.CreatedTime");
                mySQL = mySQL.Replace("i.SalesAgent", "s.SalesAgent");
                mySQL = mySQL.Replace("i.SalesLocation", "pt.Outlet");
                // Same ordering rule: the Branch join condition becomes IS NULL before every other
                // i.BranchCode is renamed to b.BranchCode.
                mySQL = mySQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                mySQL = mySQL.Replace("i.BranchCode", "b.BranchCode");
                // Keeps POS lines whose TypeOfStockIn is null or not 'T' and whose DtlType is not
                // M, V or D. A header with no detail line gets a null v.DtlType, and NOT IN on
                // null is not true, so that header drops out.
                mySQL = mySQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
            }
            else
            {
                // Non-POS: the terminal-join slot is emptied.
                mySQL = String.Format(mySQL, "");
            }

            // An Area join throws away the string built above and rebuilds it. POS gets one query
            // written directly on CreatedTime. Other sources get two queries split by whether the
            // document has a branch, and their results are merged afterwards.
            if (myJoinSQL.Contains("LEFT OUTER JOIN Area"))
            {
                if (docTable == "POS")
                {
                    // The POSTerminal join and the CreatedTime range are already written here, so
                    // only the agent, location, branch and line-filter rewrites follow; the
                    // literal {0} left by the doubled braces is the slot for the SalesAgent join.
                    mySQL = String.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.CreatedTime,121) AS Date, {3} " +
                                          "FROM {4} i " +
                                          "LEFT OUTER JOIN POSDTL v ON i.DocKey=v.DocKey " +
                                          "LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode " +
                                          "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID " +
                                          "{{0}}{5}WHERE i.CreatedTime>=@FromDate AND i.CreatedTime<@POSToDate AND i.Cancelled = 'F' " +
                                          "{6} GROUP BY {7} ORDER BY {8}",
                                          new object[] { this.ReportBuilderString(),
                                                         this.mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, docTable,
                                                         this.myJoinSQL, this.myWhereSQL, this.myGroupBySQL, this.myOrderbySQL });

                    if (mySQL.Contains("s.SalesAgent = i.SalesAgent"))
                    {
                        mySQL = mySQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                        // SalesAgent is already joined, so the slot is emptied.
                        mySQL = string.Format(mySQL, "");
                    }
                    else
                    {
                        mySQL = String.Format(mySQL, "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ");
                    }

                    mySQL = mySQL.Replace("i.SalesAgent", "s.SalesAgent");
                    mySQL = mySQL.Replace("i.SalesLocation", "pt.Outlet");
                    mySQL = mySQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                    mySQL = mySQL.Replace("i.BranchCode", "b.BranchCode");
                    mySQL = mySQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                }
                else
                {
                    // First non-POS query: the same shape as the plain query, but limited to
                    // documents whose BranchCode is null, so the area comes from d.AreaCode on the
                    // debtor.
                    mySQL = String.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}",
                                         new object[] { ReportBuilderString(), mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount });

                    if (docTable == CNTABLENAME)
                    {
                        if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                        {
                            mySQL += String.Format(" INTO #Temp FROM {0} i ", docTable);
                        }
                        else
                        {
                            mySQL += String.Format(" FROM {0} i ", docTable);
                        }
                    }
                    else
                    {
                        mySQL += String.Format(" FROM {0} i ", docTable);
                    }

                    mySQL += String.Format("LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode {0}" +
                                           "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                            "{1} AND i.BranchCode IS NULL GROUP BY {2} ORDER BY {3}",
                                           new object[] { myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL});

                    // The staged rows are summed again per selected column, currency and month;
                    // ISNULL turns a group whose amounts are all null into 0.
                    if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                    {
                        mySQL += String.Format("\r\nSELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                    }
                }


                // For POS this is the only execution; the merge block below is skipped and the
                // method ends.
                ExecuteSQL(myCmd, mySQL, dataTableName);
                if (docTable != "POS")
                {
                    // Second query, for documents that have a branch. Every d.AreaCode in the
                    // select, join, where, group and order fragments is redirected to
                    // brh.AreaCode, so the branch's area is used. The where clause gains
                    // i.BranchCode IS NOT NULL, which makes the two queries disjoint.
                    string modWhereSQL, modSelectSQL, modJoinSQL, modGroupBySQL, modOrderBySQL, multiBranchSQL;
                    modWhereSQL = this.myWhereSQL.Replace("d.AreaCode", "brh.AreaCode") + " AND i.BranchCode IS NOT NULL";
                    modSelectSQL = this.mySelectedColSQL.Replace("d.AreaCode", "brh.AreaCode");
                    modJoinSQL = this.myJoinSQL.Replace("d.AreaCode", "brh.AreaCode");
                    modGroupBySQL = this.myGroupBySQL.Replace("d.AreaCode", "brh.AreaCode");
                    modOrderBySQL = this.myOrderbySQL.Replace("d.AreaCode", "brh.AreaCode");

                    multiBranchSQL = String.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3}",
                                         new object[] { ReportBuilderString(), modSelectSQL, myCurrencyTypeSQL, sumTotalAmount });

                    if (docTable == CNTABLENAME)
                    {
                        if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                        {
                            multiBranchSQL += String.Format(" INTO #Temp FROM {0} i ", docTable);
                        }
                        else
                        {
                            multiBranchSQL += String.Format(" FROM {0} i ", docTable);
                        }
                    }
                    else
                    {
                        multiBranchSQL += String.Format(" FROM {0} i ", docTable);
                    }
                    
                    // A Branch row is matched on both the debtor account and the document's branch
                    // code.
                    multiBranchSQL += String.Format("LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode "+
                                           "LEFT OUTER JOIN Branch brh ON brh.AccNO = i.DebtorCode AND brh.BranchCode = i.BranchCode {0}" +
                                           "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                            "{1} GROUP BY {2} ORDER BY {3}",
                                           new object[] { modJoinSQL, modWhereSQL, modGroupBySQL, modOrderBySQL });

                    if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                    {
                        multiBranchSQL += String.Format("\r\n SELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                    }
                    // Results land in a sibling table named dataTableName plus "1". Each
                    // ExecuteSQL call opens its own connection, so this #Temp does not collide
                    // with the one from the first query.
                    ExecuteSQL(myCmd, multiBranchSQL, dataTableName + "1");

                    System.Data.DataTable dt = this.myMonthlySalesAnalysisDataSet.Tables[dataTableName];
                    System.Data.DataTable dt1 = this.myMonthlySalesAnalysisDataSet.Tables[dataTableName + "1"];

                    int rowGroupNum;
                    string[] colKeys;
                    // The key column names come from ConstructPrimaryKey, given the UOM flag and
                    // grouping number, and are set on the first table so that Rows.Find can look
                    // rows up by those values.
                    colKeys = ConstructPrimaryKey(this.myIncludeUOM, this.myGroupingNumber, out rowGroupNum);
                    SetPrimaryKey(dt, colKeys.Length, colKeys);

                    // Each branch row looks up a no-branch row with the same key values. A match
                    // adds the amounts, so 100 plus 40 stores 140. A miss copies the row column by
                    // column, which relies on dt1 having every column name that dt has.
                    foreach (System.Data.DataRow row in dt1.Rows)
                    {
                        object[] rowKeys = new object[colKeys.Length];
                        System.Data.DataRow newRow;

                        for (int i = 0; i < colKeys.Length; i++)
                        {
                            rowKeys[i] = row[colKeys[i]];
                        }

                        newRow = dt.Rows.Find(rowKeys);
                        if (newRow != null)
                        {
                            newRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(newRow["TotalAmount"]) + 
                                                    CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                        }
                        else
                        {
                            newRow = dt.NewRow();
                            foreach(System.Data.DataColumn col in dt.Columns)
                            {
                                newRow[col.ColumnName] = row[col.ColumnName];
                            }

                            dt.Rows.Add(newRow);
                        }
                    }

                    // AcceptChanges marks the added and edited rows unchanged. The key is then
                    // removed, and the early return keeps the single-query execution at the end
                    // from running a second time.
                    dt.AcceptChanges();
                    dt.PrimaryKey = null;
                    return;
                }
            }                  
            else
            {
                // No Area join: the string built before the Area check is used as it is, with the
                // #Temp summary appended whenever the currency expression mentions CurrencyRate.
                if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                {
                    mySQL += String.Format("\r\n SELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(t.TotalAmount),0) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                }

                ExecuteSQL(myCmd, mySQL, dataTableName);
            }
        }

        /// <summary>
        /// Monthly totals from detail lines joined to their headers, the debtor and the item. Rows
        /// are always staged in #Temp and summed by a second SELECT chosen by the UOM settings;
        /// there is no branch split here.
        /// </summary>
        public override void ItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            // Three slots: {0} for the INTO clause, {1} for the POS terminal join, {2} for the
            // non-POS line filter. myJoinSQL and myWhereSQL are joined straight into this format
            // string, so braces in them would break the later Format.
            string mySQL = "SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL + ", Convert(CHAR(7),i.DocDate,121) AS Date, " + sumTotalAmount +
                        " {0}FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey ";


            mySQL = mySQL + @"LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {1}" + myJoinSQL + @"WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' {2}" +
                        myWhereSQL + " GROUP BY " + myGroupBySQL + " ORDER BY " + myOrderbySQL;


            // The POS date and line-filter rewrites run on the unformatted string and keep the
            // same order as in DebtorGroupSales: the specific ToDate bound is changed before the
            // general DocDate rename.
            if (String.Compare(docTable, "POS", true) == 0)
            {
                mySQL = mySQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                mySQL = mySQL.Replace("i.DocDate", "i.CreatedTime");
                mySQL = mySQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D') ");
            }

            if (String.Compare(docTable, "POS", true) == 0)
            {
                mySQL = string.Format(mySQL, "INTO #Temp ", "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ", "");
            }
            else
            {
                // Non-POS lines with a PackageDocKey, or with DtlType S, V or D, are left out of
                // the staged rows.
                mySQL = string.Format(mySQL, "INTO #Temp ", "", "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) ");
            }


            // The newline separates the staging statement from the summary SELECT within one
            // batch.
            mySQL = mySQL + "\n";

            // Without UOM, only amounts are summed, per selected column, currency and month.
            if (!this.myIncludeUOM)
            {
                mySQL = mySQL + String.Format("SELECT {0}, t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
            }
            else
            {
                // With UOM, quantities are summed as follows: option 0 keeps each original UOM as
                // its own group, 1 converts to the item's ReportUOM and 2 to its BaseUOM. Any
                // other value appends nothing, leaving only the staging statement.
                switch (this.myUOMOption)
                {
                    case 0:
                        mySQL = mySQL + String.Format("SELECT {0}, t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, t.OriUOM AS UOM FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM",
                            mySelectedColSQL1);
                        break;
                    case 1:
                        // TotalQty is multiplied by the rate of the original UOM and divided by
                        // the rate of the report UOM; with r.Rate 24 and u.Rate 6, a quantity of 2
                        // becomes 2*24/6 = 8. A missing ItemUOM row gives a null product, which
                        // SUM skips. Alias i here means the Item table, not the document header.
                        mySQL = mySQL + @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";
                        break;
                    case 2:
                        // TotalQty is multiplied by the rate of the original UOM, so a quantity of
                        // 2 at rate 24 becomes 48.
                        mySQL = mySQL + @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate) AS TotalQty, ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";
                        break;
                }
            }

            if (String.Compare(docTable, "POS", true) == 0)
            {
                // This runs after the summary SELECT is appended, so it rewrites v.Location
                // anywhere in the batch.
                mySQL = mySQL.Replace("v.Location", "pt.Outlet");
            }

            // The staging SELECT INTO returns no result set, so dataTableName is filled from the
            // summary SELECT alone.
            ExecuteSQL(myCmd, mySQL, dataTableName);
        }

        /// <summary>
        /// Like ItemGroupSales, but with debtor-side grouping and a #Temp stage only when it is
        /// needed. When an Area join is present and the source is not POS, it also does the branch
        /// split and merge used in DebtorGroupSales.
        /// </summary>
        public override void DebtorItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string mySQL;
            string multiBranchSQL = "";
            string modWhereSQL, modSelectSQL, modJoinSQL, modGroupBySQL, modOrderBySQL;
            // The branch-side fragments are computed up front but used only when
            // includeMultiBranch holds and the source is not POS.
            modWhereSQL = this.myWhereSQL.Replace("d.AreaCode", "brh.AreaCode") + " AND i.BranchCode IS NOT NULL";
            modSelectSQL = this.mySelectedColSQL.Replace("d.AreaCode", "brh.AreaCode");
            modJoinSQL = this.myJoinSQL.Replace("d.AreaCode", "brh.AreaCode");
            modGroupBySQL = this.myGroupBySQL.Replace("d.AreaCode", "brh.AreaCode");
            modOrderBySQL = this.myOrderbySQL.Replace("d.AreaCode", "brh.AreaCode");

            // An Area join triggers the split into a no-branch query and a branch query, except
            // for POS, which always uses one query.
            bool includeMultiBranch = this.myJoinSQL.Contains("LEFT OUTER JOIN Area");

            if (!this.myIncludeUOM)
            {
                mySQL = String.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} ",
                             new object[] { this.ReportBuilderString(), this.mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount });

                // Without UOM, #Temp is used only for a CurrencyRate expression; a later check
                // finds the stage by looking for #Temp in the built string.
                if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                {
                    mySQL += String.Format("INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ",
                        docDtlTable, docTable);
                }
                else
                {
                    mySQL += String.Format("FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ",
                        docDtlTable, docTable);
                }

                // After this Format the doubled braces leave three literal slots: {0} for the POS
                // terminal join, {1} for the line filter and {2} for the branch restriction. Each
                // path below fills all three.
                mySQL += String.Format("LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {{0}}" +
                            "{0}" +
                            "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                            "{{1}}{1}{{2}}" +
                            " GROUP BY {2} ORDER BY {3}",
                                     new object[] { myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL });

                if (String.Compare(docTable, "POS", true) == 0)
                {
                    if (mySQL.Contains("s.SalesAgent = i.SalesAgent"))
                    {
                        mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ", "", "");
                        mySQL = mySQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                    }
                    else
                    {
                        mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID " +
                                                        "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ", "", "");
                    }

                    mySQL = mySQL.Replace("i.SalesAgent", "s.SalesAgent");
                    mySQL = mySQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                    mySQL = mySQL.Replace("i.DocDate", "i.CreatedTime");
                    // POS uses SubTotalExTax instead of LocalSubTotalExTax. The other rewrites
                    // match DebtorGroupSales, including the rule that the specific ToDate and
                    // Branch patterns are replaced before the general renames.
                    mySQL = mySQL.Replace("v.LocalSubTotalExTax", "v.SubTotalExTax");
                    mySQL = mySQL.Replace("i.SalesLocation", "pt.Outlet");
                    mySQL = mySQL.Replace("v.Location", "pt.Outlet");
                    mySQL = mySQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                    mySQL = mySQL.Replace("i.BranchCode", "b.BranchCode");
                    mySQL = mySQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                }
                else
                {
                    if (includeMultiBranch)
                    {
                        // Multi-branch: the main query is limited to documents with no branch.
                        // multiBranchSQL repeats the query for documents that have a branch,
                        // joining Branch brh and using the fragments redirected to brh.AreaCode.
                        mySQL = String.Format(mySQL, "", "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) ", " AND i.BranchCode IS NULL");

                        multiBranchSQL = "SELECT " + ReportBuilderString() + modSelectSQL + ", " + myCurrencyTypeSQL + ", Convert(CHAR(7),i.DocDate,121) AS Date, " +
                     sumTotalAmount;

                        if (myCurrencyTypeSQL.Contains("CurrencyRate"))
                        {
                            multiBranchSQL += String.Format(" INTO #Temp FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ",
                                    docDtlTable, docTable);
                        }
                        else
                        {
                            multiBranchSQL += String.Format(" FROM {0} v INNER JOIN {1} i ON i.DocKey = v.DocKey ",
                                    docDtlTable, docTable);
                        }

                        multiBranchSQL += String.Format("LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode " +
                            "LEFT OUTER JOIN Branch brh ON brh.AccNO = i.DebtorCode AND brh.BranchCode = i.BranchCode " +
                            "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {0}" +
                            "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                            "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) {1} GROUP BY {2} ORDER BY {3}",
                            modJoinSQL, modWhereSQL, modGroupBySQL, modOrderBySQL);
                    }
                    else
                    {
                        mySQL = String.Format(mySQL, "", "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) ", "");
                    }
                }
                
                // The main query and, when it was built, the branch query each get the same
                // summary SELECT over their own #Temp.
                if (mySQL.Contains("#Temp"))
                {
                    mySQL += String.Format("\n SELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(TotalAmount),0) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);

                    if (multiBranchSQL != "")
                    {
                        multiBranchSQL += String.Format("\n SELECT {0}, t.CurrencyCode, t.Date, ISNULL(SUM(TotalAmount),0) AS TotalAmount FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date", mySelectedColSQL1);
                    }
                }
            }
            else
            {
                // With UOM, staging into #Temp is unconditional because the UOM summaries read
                // t.TotalQty and t.OriUOM. The three slots are the same as in the non-UOM path,
                // and the trailing newline ends the staging statement.
                mySQL = String.Format("SELECT {0}{1}, {2}, Convert(CHAR(7),i.DocDate,121) AS Date, {3} INTO #Temp FROM {4} v INNER JOIN {5} i ON i.DocKey = v.DocKey ",
                                           new object[] { this.ReportBuilderString(), this.mySelectedColSQL, myCurrencyTypeSQL, sumTotalAmount, docDtlTable, docTable});

                mySQL += String.Format("LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode {{0}}" +
                            "{0}" +
                            "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                            "{{1}}{1}{{2}}" +
                            " GROUP BY {2} ORDER BY {3}\n",
                                     new object[] { myJoinSQL, myWhereSQL, myGroupBySQL, myOrderbySQL });

                if (String.Compare(docTable, "POS", true) == 0)
                {
                    if (mySQL.Contains("s.SalesAgent = i.SalesAgent"))
                    {
                        mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ", "", "");
                        mySQL = mySQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                    }
                    else
                    {
                        mySQL = string.Format(mySQL, "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID " +
                                                        "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ", "", "");
                    }

                    mySQL = mySQL.Replace("i.SalesAgent", "s.SalesAgent");
                    mySQL = mySQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                    mySQL = mySQL.Replace("i.DocDate", "i.CreatedTime");
                    mySQL = mySQL.Replace("v.LocalSubTotalExTax", "v.SubTotalExTax");
                    mySQL = mySQL.Replace("i.SalesLocation", "pt.Outlet");
                    mySQL = mySQL.Replace("v.Location", "pt.Outlet");
                    mySQL = mySQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                    mySQL = mySQL.Replace("i.BranchCode", "b.BranchCode");
                    mySQL = mySQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                }
                else
                {
                    if (includeMultiBranch)
                    {
                        mySQL = String.Format(mySQL, "", "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) ", " AND i.BranchCode IS NULL");

                        multiBranchSQL = "SELECT " + ReportBuilderString() + modSelectSQL + ", " + myCurrencyTypeSQL + ", Convert(CHAR(7),i.DocDate,121) AS Date, " +
                     sumTotalAmount + " INTO #Temp FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey ";

                        multiBranchSQL = multiBranchSQL + @"LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode " +
                                            @"LEFT OUTER JOIN Branch brh ON brh.AccNO = i.DebtorCode AND brh.BranchCode = i.BranchCode " +
                                            @"LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode " + modJoinSQL +
                                            @"WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " +
                                            @"AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) " + modWhereSQL + " GROUP BY " + modGroupBySQL + " ORDER BY " + modOrderBySQL + "\n";
                    }
                    else
                    {
                        mySQL = String.Format(mySQL, "", "AND (v.PackageDocKey IS NULL) AND (v.DtlType NOT IN('S','V','D')) ", "");
                    }
                }
                // The same three UOM summaries as in ItemGroupSales, appended to the main query
                // and, for multi-branch, to the branch query.
                switch (this.myUOMOption)
                {
                    case 0:
                        mySQL = mySQL + String.Format("SELECT {0}, t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, t.OriUOM AS UOM FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM",
                        this.mySelectedColSQL1);
                        // This condition holds exactly when multiBranchSQL was built in the
                        // multi-branch path above, so the summary is never appended to an empty
                        // string.
                        if (includeMultiBranch && String.Compare(docTable, "POS", true) != 0)
                        {
                            multiBranchSQL += String.Format("SELECT {0}, t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty) AS TotalQty, t.OriUOM AS UOM FROM #Temp t GROUP BY {0}, t.CurrencyCode, t.Date, t.OriUOM",
                                this.mySelectedColSQL1);
                        }
                        break;
                    case 1:
                        mySQL = mySQL + @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";

                        if (includeMultiBranch && String.Compare(docTable, "POS", true) != 0)
                        {
                            multiBranchSQL += @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate/u.Rate) AS TotalQty, ISNULL(i.ReportUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM LEFT OUTER JOIN ItemUOM u ON t.ItemCode = u.ItemCode AND i.ReportUOM = u.uom GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.ReportUOM";
                        }
                        break;
                    case 2:
                        mySQL = mySQL + @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate) AS TotalQty, ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";

                        if (includeMultiBranch && String.Compare(docTable, "POS", true) != 0)
                        {
                            multiBranchSQL += @"SELECT " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, SUM(t.TotalAmount) AS TotalAmount, SUM(t.TotalQty*r.Rate) AS TotalQty, ISNULL(i.BaseUOM,'') AS UOM FROM #Temp t LEFT OUTER JOIN item i ON t.ItemCode = i.ItemCode LEFT OUTER JOIN ItemUOM r " +
                            @"ON r.ItemCode = t.ItemCode " +
                            @"AND r.UOM = t.oriUOM GROUP BY " + mySelectedColSQL1 + ", t.CurrencyCode, t.Date, i.BaseUOM";
                        }
                        break;
                }
            }

            // The main query fills dataTableName. The branch query, run only for multi-branch
            // non-POS sources, fills dataTableName plus "1".
            ExecuteSQL(myCmd, mySQL, dataTableName);
            if (includeMultiBranch && String.Compare(docTable, "POS", true) != 0)
            {
                ExecuteSQL(myCmd, multiBranchSQL, dataTableName + "1");

                System.Data.DataTable dt = this.myMonthlySalesAnalysisDataSet.Tables[dataTableName];
                System.Data.DataTable dt1 = this.myMonthlySalesAnalysisDataSet.Tables[dataTableName + "1"];

                int rowGroupNum;
                string[] colKeys;
                colKeys = ConstructPrimaryKey(this.myIncludeUOM, this.myGroupingNumber, out rowGroupNum);
                SetPrimaryKey(dt, colKeys.Length, colKeys);

                // Merged as in DebtorGroupSales, except that TotalQty is also added when both
                // tables have that column, so quantities of 5 and 3 give 8.
                foreach (System.Data.DataRow row in dt1.Rows)
                {
                    object[] rowKeys = new object[colKeys.Length];
                    System.Data.DataRow newRow;

                    for (int i = 0; i < colKeys.Length; i++)
                    {
                        rowKeys[i] = row[colKeys[i]];
                    }

                    newRow = dt.Rows.Find(rowKeys);
                    if (newRow != null)
                    {
                        newRow["TotalAmount"] = CYDETOR.Data.Convert.ToDecimal(newRow["TotalAmount"]) +
                                                CYDETOR.Data.Convert.ToDecimal(row["TotalAmount"]);
                        if (dt.Columns.Contains("TotalQty") && dt1.Columns.Contains("TotalQty"))
                        {
                            newRow["TotalQty"] = CYDETOR.Data.Convert.ToDecimal(newRow["TotalQty"]) +
                                           CYDETOR.Data.Convert.ToDecimal(row["TotalQty"]);
                        }
                    }
                    else
                    {
                        newRow = dt.NewRow();
                        foreach (System.Data.DataColumn col in dt.Columns)
                        {
                            newRow[col.ColumnName] = row[col.ColumnName];
                        }

                        dt.Rows.Add(newRow);
                    }
                }

                dt.AcceptChanges();
                dt.PrimaryKey = null;
            }
        }

        private void ExecuteSQL(SqlCommand cmd, string cmdTxt, string dataTableName)
        {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            cmd.Connection = conn;
            cmd.CommandText = cmdTxt;
            cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;

            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Fill creates the table named dataTableName if it is absent and adds the rows of
                // the batch's first result set to it.
                da.Fill(this.myMonthlySalesAnalysisDataSet, dataTableName);
            }
            catch (SqlException ex)
            {
                // Only SqlException goes to the handler; any other exception propagates once the
                // finally block has closed the connection.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // Closing and disposing in finally releases the connection whether the fill
                // succeeded or failed.
                conn.Close();
                conn.Dispose();
            }
        }

    }
}
