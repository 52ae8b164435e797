/*
 * Builds and runs the SQL Server queries behind a top/bottom sales ranking report and fills their
 * results into a shared DataSet. Private helpers each return one SQL fragment: a date filter that
 * also adds its parameters to the command, a UNION ALL of the selected document sources, a chain
 * of temp tables for item lines, or an ORDER BY clause. Each protected override opens its own
 * connection, joins those fragments into one batch, and fills either the master table (rankings)
 * or the detail table (per-document or per-item rows). Which sources take part comes from the
 * base-class flags myIncludeIV, myIncludeCS, myIncludeCN, myIncludeDN, and myIncludeOS together
 * with myIsPOSTableInstalled. The report filters, sort direction and row limit come from
 * base-class state, which must be set before any query method runs.
 */
using System;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking
{
	//implementation for SQL
	public class TopBottomSalesRankingSQL : TopBottomSalesRanking
	{
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create this SQL
        /// implementation; it adds nothing beyond the base constructor.
        /// </summary>
        internal TopBottomSalesRankingSQL()
            : base()
		{
		}

        private String GetDate(SqlCommand myCmd1)
        {
            String q = String.Empty;

            // A null EditValue means no lower bound. Only the date part of the control's value is
            // sent, so any time of day it holds is dropped.
            if (myFromDate.EditValue != null)
            {
                q += "A.DocDate >= @FromDate ";
                myCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            }

            if (myToDate.EditValue != null)
            {
                // The AND joiner is added only when a lower bound was already written, so an
                // upper-bound-only filter does not start with AND.
                if (q.Length > 0)
                {
                    q += " AND ";
                }
                // The upper bound uses <= on the bare date. Both ends of the range are inclusive
                // when DocDate holds no time part.
                q += "A.DocDate <= @ToDate ";
                myCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);
            }

            return q;
        }

        /// <summary>
        /// Same contract as GetDate, but filters on A.CreatedTime for POS rows, which carry a time
        /// of day. Callers use it only for the point-of-sale detail queries.
        /// </summary>
        private String GetPOSDate(SqlCommand myCmd1)
        {
            String q = String.Empty;

            if (myFromDate.EditValue != null)
            {
                q += "A.CreatedTime >= @FromDate ";
                myCmd1.Parameters.AddWithValue("@FromDate", myFromDate.DateTime.Date);
            }

            if (myToDate.EditValue != null)
            {
                if (q.Length > 0)
                {
                    q += " AND ";
                }
                // The upper bound is exclusive and moved one day on: a To date of day D becomes "<
                // start of D+1". This keeps a sale created at 23:59 on D, which a "<= D" test on a
                // datetime would drop.
                q += "A.CreatedTime < @ToDate ";
                myCmd1.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date.AddDays(1));
            }

            return q;
        }

        /// <summary>
        /// Builds a UNION ALL of one SELECT per included source, each giving DebtorCode,
        /// DebtorName, Desc2, TotalSales and DocDate. The caller wraps it as derived table A,
        /// groups it by debtor and applies the date filter to A.DocDate. If no source flag is set,
        /// it returns an empty string.
        /// </summary>
        private String GetByDebtor()
        {
            String q = "";

            if (myIncludeIV)
            {
                // UNION ALL goes in only between branches, so whichever sources are chosen, the
                // text never starts with it. UNION ALL rather than UNION keeps two identical rows
                // from different documents from merging into one.
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT IV.DebtorCode, IV.DebtorName, vDebtor.DebtorDesc2 AS Desc2, IV.LocalAnalysisNetTotal AS TotalSales, IV.DocDate FROM IV LEFT OUTER JOIN vDebtor ON IV.DebtorCode = vDebtor.DebtorCode WHERE IV.Cancelled = 'F' ";
            }

            // Documents with Cancelled = 'F' are the only ones kept in every branch. The LEFT
            // OUTER JOIN keeps a document even when its debtor has no vDebtor row, and Desc2 is
            // then null.
            if (myIncludeCS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT CS.DebtorCode, CS.DebtorName, vDebtor.DebtorDesc2 AS Desc2, CS.LocalAnalysisNetTotal AS TotalSales, CS.DocDate FROM CS LEFT OUTER JOIN vDebtor ON CS.DebtorCode = vDebtor.DebtorCode WHERE CS.Cancelled = 'F' ";
            }

            if (myIncludeCN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // Credit-note totals are negated so that, once summed with the other sources, they
                // lower a debtor's sales. For example, invoices of 500 and a credit note of 120
                // give 380.
                q += " SELECT CN.DebtorCode, CN.DebtorName, vDebtor.DebtorDesc2 AS Desc2, -(CN.LocalAnalysisNetTotal) AS TotalSales, CN.DocDate FROM CN LEFT OUTER JOIN vDebtor ON CN.DebtorCode = vDebtor.DebtorCode WHERE CN.Cancelled = 'F' ";
            }

            if (myIncludeDN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT DN.DebtorCode, DN.DebtorName, vDebtor.DebtorDesc2 AS Desc2, DN.LocalAnalysisNetTotal AS TotalSales, DN.DocDate FROM DN LEFT OUTER JOIN vDebtor ON DN.DebtorCode = vDebtor.DebtorCode WHERE DN.Cancelled = 'F' ";
            }
            // The POS branch needs both the installed flag and the include flag. Its DocDate is
            // the created time converted with style 112 (yyyymmdd text), so the outer date filter
            // compares that text form for POS rows.
            if (myIsPOSTableInstalled && myIncludeOS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // Only POS sales with TotalExTax above zero are counted here; zero and negative
                // totals are left out. The debtor name comes from vDebtor, because this branch
                // reads no name column from POS.
                q += " SELECT POS.DebtorCode, D.DebtorCompanyName AS DebtorName, D.DebtorDesc2 AS Desc2, POS.TotalExTax AS TotalSales, Convert(CHAR(10),POS.CreatedTime,112) AS DocDate FROM POS LEFT OUTER JOIN vDebtor D ON D.DebtorCode=POS.DebtorCode WHERE POS.Cancelled='F' AND POS.TotalExTax > 0";
            }
            return q;
        }

        /// <summary>
        /// Same UNION ALL pattern as GetByDebtor, but each branch yields the document's SalesAgent
        /// with its vSalesAgent description and Desc2. The caller groups on these three columns.
        /// </summary>
        private String GetBySalesAgent()
        {
            String q = "";

            if (myIncludeIV)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // A document with no matching vSalesAgent row keeps its SalesAgent code but has a
                // null description.
                q += " SELECT IV.SalesAgent, vSalesAgent.SalesAgentDescription, vSalesAgent.SalesAgentDesc2 AS Desc2, IV.LocalAnalysisNetTotal AS TotalSales, IV.DocDate FROM IV LEFT OUTER JOIN vSalesAgent ON IV.SalesAgent = vSalesAgent.SalesAgent WHERE IV.Cancelled = 'F' ";
            }

            if (myIncludeCS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT CS.SalesAgent, vSalesAgent.SalesAgentDescription, vSalesAgent.SalesAgentDesc2 AS Desc2, CS.LocalAnalysisNetTotal AS TotalSales, CS.DocDate FROM CS LEFT OUTER JOIN vSalesAgent ON CS.SalesAgent = vSalesAgent.SalesAgent WHERE CS.Cancelled = 'F' ";
            }

            if (myIncludeCN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // Credit notes again count as negative sales for their agent.
                q += " SELECT CN.SalesAgent, vSalesAgent.SalesAgentDescription, vSalesAgent.SalesAgentDesc2 AS Desc2, -(CN.LocalAnalysisNetTotal) AS TotalSales, CN.DocDate FROM CN LEFT OUTER JOIN vSalesAgent ON CN.SalesAgent = vSalesAgent.SalesAgent WHERE CN.Cancelled = 'F' ";
            }

            if (myIncludeDN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT DN.SalesAgent, vSalesAgent.SalesAgentDescription, vSalesAgent.SalesAgentDesc2 AS Desc2, DN.LocalAnalysisNetTotal AS TotalSales, DN.DocDate FROM DN LEFT OUTER JOIN vSalesAgent ON DN.SalesAgent = vSalesAgent.SalesAgent WHERE DN.Cancelled = 'F' ";
            }
            if (myIsPOSTableInstalled && myIncludeOS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // POS rows are not matched to an agent through any POS column. The join condition
                // selects only vSalesAgent rows whose SalesAgent is null, so the agent columns of
                // a POS row are null unless such a row exists.
                q += " SELECT vSalesAgent.SalesAgent, vSalesAgent.SalesAgentDescription, vSalesAgent.SalesAgentDesc2 AS Desc2, POS.TotalExTax AS TotalSales, Convert(CHAR(10),POS.CreatedTime,112) AS DocDate FROM POS LEFT OUTER JOIN vSalesAgent ON vSalesAgent.SalesAgent IS NULL WHERE POS.Cancelled = 'F' AND POS.TotalExTax > 0 ";
            }
            return q;
        }

        /// <summary>
        /// Same pattern, grouped by the debtor's area. The area code, description and Desc2 come
        /// from vDebtor through each document's DebtorCode.
        /// </summary>
        private String GetByArea()
        {
            String q = "";

            if (myIncludeIV)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // A document whose debtor has no vDebtor row gets a null area code. The caller
                // shows that as an empty name.
                q += " SELECT vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, vDebtor.DebtorAreaDesc2 AS Desc2, IV.LocalAnalysisNetTotal AS TotalSales, IV.DocDate FROM IV LEFT OUTER JOIN vDebtor ON IV.DebtorCode = vDebtor.DebtorCode WHERE IV.Cancelled = 'F' ";
            }

            if (myIncludeCS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, vDebtor.DebtorAreaDesc2 AS Desc2, CS.LocalAnalysisNetTotal AS TotalSales, CS.DocDate FROM CS LEFT OUTER JOIN vDebtor ON CS.DebtorCode = vDebtor.DebtorCode WHERE CS.Cancelled = 'F' ";
            }

            if (myIncludeCN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, vDebtor.DebtorAreaDesc2 AS Desc2, -(CN.LocalAnalysisNetTotal) AS TotalSales, CN.DocDate FROM CN LEFT OUTER JOIN vDebtor ON CN.DebtorCode = vDebtor.DebtorCode WHERE CN.Cancelled = 'F' ";
            }

            if (myIncludeDN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, vDebtor.DebtorAreaDesc2 AS Desc2, DN.LocalAnalysisNetTotal AS TotalSales, DN.DocDate FROM DN LEFT OUTER JOIN vDebtor ON DN.DebtorCode = vDebtor.DebtorCode WHERE DN.Cancelled = 'F' ";
            }
            if (myIsPOSTableInstalled && myIncludeOS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // The POS branch reaches the area through POS.DebtorCode in the same way, under
                // the same TotalExTax > 0 and style-112 date rules as the other POS branches.
                q += " SELECT D.DebtorAreaCode, D.DebtorAreaDescription, D.DebtorAreaDesc2 AS Desc2, POS.TotalExTax AS TotalSales, Convert(CHAR(10),POS.CreatedTime,112) AS DocDate FROM POS LEFT OUTER JOIN vDebtor D ON D.DebtorCode=POS.DebtorCode WHERE POS.Cancelled='F' AND POS.TotalExTax > 0 ";
            }
            return q;
        }
        /// <summary>
        /// Same pattern, grouped by debtor type taken from vDebtor. Credit notes are negated and
        /// POS rows are limited to positive totals, as in the other groupings.
        /// </summary>
        private String GetByDebtorType()
        {
            String q = "";

            if (myIncludeIV)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorTypeDesc2 AS Desc2, IV.LocalAnalysisNetTotal AS TotalSales, IV.DocDate FROM IV LEFT OUTER JOIN vDebtor ON IV.DebtorCode = vDebtor.DebtorCode WHERE IV.Cancelled = 'F' ";
            }

            if (myIncludeCS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorTypeDesc2 AS Desc2, CS.LocalAnalysisNetTotal AS TotalSales, CS.DocDate FROM CS LEFT OUTER JOIN vDebtor ON CS.DebtorCode = vDebtor.DebtorCode WHERE CS.Cancelled = 'F' ";
            }

            if (myIncludeCN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorTypeDesc2 AS Desc2, -(CN.LocalAnalysisNetTotal) AS TotalSales, CN.DocDate FROM CN LEFT OUTER JOIN vDebtor ON CN.DebtorCode = vDebtor.DebtorCode WHERE CN.Cancelled = 'F' ";
            }

            if (myIncludeDN)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                q += " SELECT vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorTypeDesc2 AS Desc2, DN.LocalAnalysisNetTotal AS TotalSales, DN.DocDate FROM DN LEFT OUTER JOIN vDebtor ON DN.DebtorCode = vDebtor.DebtorCode WHERE DN.Cancelled = 'F' ";
            }
            if (myIsPOSTableInstalled && myIncludeOS)
            {
                if (q != "")
                {
                    q += "UNION ALL ";
                }
                // The POS branch looks up debtor type through the alias D joined on
                // POS.DebtorCode.
                q += " SELECT D.DebtorType, D.DebtorTypeDescription, D.DebtorTypeDesc2 AS Desc2, POS.TotalExTax AS TotalSales, Convert(CHAR(10),POS.CreatedTime,112) AS DocDate FROM POS LEFT OUTER JOIN vDebtor D ON D.DebtorCode=POS.DebtorCode WHERE POS.Cancelled='F' AND POS.TotalExTax > 0";
            }
            return q;
        }
        /// <summary>
        /// Builds a batch that gathers the item lines of every included source into one temp table
        /// and returns the name of that table through finalTempTableName. The first source creates
        /// #Temp0 with SELECT ... INTO. Each later source adds a statement that copies the previous
        /// table UNION ALL its own lines into the next numbered table. With IV, CS and CN included,
        /// the batch fills #Temp0, then #Temp1 (= #Temp0 + CS), then #Temp2 (= #Temp1 + CN), and
        /// #Temp2 is returned. whereSQL is the raw GetDate text without WHERE.
        /// </summary>
        private String GetByItemDetail(String whereSQL, out String finalTempTableName)
        {
            //process item
            //first create temp table
            String q = "";
            // The temp tables are local (#), so they live only in this connection's session. They
            // disappear when the caller closes the connection.
            String tempTableName = "#Temp";
            // ttCount is the number the next temp table gets. After each source it equals the
            // number of tables created so far, so ttCount - 1 names the latest one.
            int ttCount = 0;

            if (myIncludeIV)
            {
                // Placeholder {0} takes the INTO target and {1} the extra date condition. Lines
                // with a PackageDocKey and lines whose DtlType is 'V' or 'D' are left out. The
                // line amount is the local subtotal minus the extra discount converted by the
                // header CurrencyRate. For example, 100 - 5 × 3 = 85. ISNULL counts a missing
                // discount as 0.
                q = "SELECT IVDTL.ItemCode, (IVDTL.LocalSubTotalExTax - (ISNULL(IVDTL.ExtraDiscountAmt,0)*IV.CurrencyRate)) AS TotalSales, IVDTL.Qty, IVDTL.UOM INTO {0} FROM IVDTL INNER JOIN IV ON IV.DocKey = IVDTL.DocKey WHERE IV.Cancelled = 'F' AND IVDTL.PackageDocKey IS NULL AND IVDTL.DtlType NOT IN('V','D') {1}";
                if (whereSQL.Length > 0)
                {
                    // GetDate writes the date column as A.DocDate, so replacing "A." with "IV."
                    // points it at the invoice header in this query. This relies on the filter
                    // text containing "A." only as that prefix.
                    q = String.Format(q, tempTableName + ttCount, "AND " + whereSQL.Replace("A.", "IV."));
                }
                else
                {
                    q = String.Format(q, tempTableName + ttCount, "");
                }
                // The invoice branch always creates #Temp0, because it is the first source tried.
                ttCount++;
            }

            // intoTable carries " INTO #TempN" only for a source that opens the chain. When a copy
            // statement already names the target, it stays empty.
            String intoTable = "";
            if (myIncludeCS)
            {
                if (q != "")
                {
                    // When earlier lines exist, a "SELECT m.* INTO next FROM previous m UNION ALL"
                    // prefix goes in first. The cash-sale SELECT that follows forms the second
                    // half of that statement, which is why its {0} is left empty.
                    q += String.Format("\r\nSELECT m.* INTO {0} FROM {1} m UNION ALL ", tempTableName + ttCount, tempTableName + (ttCount - 1));
                }
                else
                {
                    // If the invoice source was skipped, this SELECT must itself create the first
                    // table, #Temp0.
                    intoTable = " INTO " + tempTableName + ttCount;
                }
                ttCount++;

                // String.Format below runs over the whole accumulated q, not only this new SELECT.
                // Earlier text has already been formatted, so it must contain no other braces for
                // the call to leave it unchanged.
                q += "SELECT CSDTL.ItemCode, (CSDTL.LocalSubTotalExTax - (ISNULL(CSDTL.ExtraDiscountAmt,0)*CS.CurrencyRate)) AS TotalSales, CSDTL.Qty, CSDTL.UOM{0} FROM CSDTL INNER JOIN CS ON CS.DocKey = CSDTL.DocKey WHERE CS.Cancelled = 'F' AND CSDTL.PackageDocKey IS NULL AND CSDTL.DtlType NOT IN('V','D') {1}";
                if (whereSQL.Length > 0)
                {
                    q = String.Format(q, intoTable, "AND " + whereSQL.Replace("A.", "CS."));
                }
                else
                {
                    q = String.Format(q, intoTable, "");
                }
            }

            if (myIncludeCN)
            {
                if (q != "")
                {
                    q += String.Format("\r\nSELECT m.* INTO {0} FROM {1} m UNION ALL ", tempTableName + ttCount, tempTableName + (ttCount - 1));
                    // intoTable is cleared because an earlier branch may have set it to open the
                    // chain. A stale INTO here would clash with the copy statement's own target.
                    intoTable = "";
                }
                else
                {
                    intoTable = " INTO " + tempTableName + ttCount;
                }
                ttCount++;
                // Credit-note lines subtract from sales. Their quantity counts, negated, only when
                // GoodsReturn is 'T'; other credit-note lines add 0 to quantity while still
                // lowering the amount.
                q += "SELECT CNDTL.ItemCode, -(CNDTL.LocalSubTotalExTax - (ISNULL(CNDTL.ExtraDiscountAmt,0)*CN.CurrencyRate)) AS TotalSales, CASE WHEN CNDTL.GoodsReturn='T' THEN -CNDTL.Qty ELSE 0 END AS Qty, CNDTL.UOM{0} FROM CNDTL INNER JOIN CN ON CN.DocKey = CNDTL.DocKey WHERE CN.Cancelled = 'F' AND CNDTL.PackageDocKey IS NULL AND CNDTL.DtlType NOT IN('V','D') {1}";
                if (whereSQL.Length > 0)
                {
                    q = String.Format(q, intoTable, "AND " + whereSQL.Replace("A.", "CN."));
                }
                else
                {
                    q = String.Format(q, intoTable, "");
                }
            }

            if (myIncludeDN)
            {
                if (q != "")
                {
                    q += String.Format("\r\nSELECT m.* INTO {0} FROM {1} m UNION ALL ", tempTableName + ttCount, tempTableName + (ttCount - 1));
                    intoTable = "";
                }
                else
                {
                    intoTable = " INTO " + tempTableName + ttCount;
                }
                ttCount++;

                q += "SELECT DNDTL.ItemCode, (DNDTL.LocalSubTotalExTax - (ISNULL(DNDTL.ExtraDiscountAmt,0)*DN.CurrencyRate)) AS TotalSales, DNDTL.Qty, DNDTL.UOM{0} FROM DNDTL INNER JOIN DN ON DN.DocKey = DNDTL.DocKey WHERE DN.Cancelled = 'F' AND DNDTL.PackageDocKey IS NULL AND DNDTL.DtlType NOT IN('V','D') {1}";
                if (whereSQL.Length > 0)
                {
                    q = String.Format(q, intoTable, "AND " + whereSQL.Replace("A.", "DN."));
                }
                else
                {
                    q = String.Format(q, intoTable, "");
                }
            }

            if (myIsPOSTableInstalled && myIncludeOS)
            {
                if (q != "")
                {
                    // The POS branch joins the chain in the same way as the other sources when
                    // earlier lines exist.
                    q += String.Format("\r\nSELECT m.* INTO {0} FROM {1} m UNION ALL ", tempTableName + ttCount, tempTableName + (ttCount - 1));
                    intoTable = "";
                }
                else
                {
                    intoTable = " INTO " + tempTableName + ttCount;
                }
                ttCount++;

                // POS lines use SubTotalExTax with no currency conversion, skip TypeOfStockIn 'T'
                // (a null counts as not 'T'), and also exclude DtlType 'M' besides 'V' and 'D'. No
                // TotalExTax > 0 filter applies to lines here.
                q += "SELECT d.ItemCode, (d.SubTotalExTax - ISNULL(d.ExtraDiscountAmt,0)) AS TotalSales, d.Qty, d.UOM{0} FROM POS INNER JOIN POSDTL d ON POS.DocKey = d.DocKey WHERE POS.Cancelled = 'F' AND (d.TypeOfStockIn IS NULL OR d.TypeOfStockIn <> 'T') AND d.DtlType NOT IN ('M','V','D') {1}";
                if (whereSQL.Length > 0)
                {
                    // Only the A.DocDate column name is swapped for the yyyymmdd text of
                    // POS.CreatedTime, so the @FromDate/@ToDate parameters from GetDate are reused
                    // unchanged.
                    q = String.Format(q, intoTable, "AND " + whereSQL.Replace("A.DocDate", "Convert(CHAR(10),POS.CreatedTime,112)"));
                }
                else
                {
                    q = String.Format(q, intoTable, "");
                }
            }
            // This is the table that holds all included lines. If no source was included, q stays
            // empty and the name comes out as "#Temp-1".
            finalTempTableName = tempTableName + (ttCount - 1);

            return q;
        }

        /// <summary>
        /// Maps the Top option to descending TotalSales (largest first) and Bottom to ascending.
        /// Any other option returns an empty string, leaving the result unordered.
        /// </summary>
        private String GetSequence()
        {
            String q = "";

            if (mySequence == ListingSequenceOption.Top)
            {
                q = " ORDER BY TotalSales DESC ";
            }
            else if (mySequence == ListingSequenceOption.Bottom)
            {
                q = " ORDER BY TotalSales ASC ";
            }
            return q;
        }

        /// <summary>
        /// Same as GetSequence for the item rankings, but sorts by Qty instead of TotalSales unless
        /// myItem is ItemOption.ByAmount.
        /// </summary>
        private String GetSequenceItem()
        {
            String q = "";

            if (mySequence == ListingSequenceOption.Top)
            {
                if (myItem == ItemOption.ByAmount) 
                {
                    q = " ORDER BY TotalSales DESC ";
                }
                else
                {
                    // Every myItem value other than ByAmount ranks by the summed quantity.
                    q = " ORDER BY Qty DESC ";
                }
            }
            else if (mySequence == ListingSequenceOption.Bottom)
            {
                if (myItem == ItemOption.ByAmount)
                {
                    q = " ORDER BY TotalSales ASC ";
                }
                else
                {
                    q = " ORDER BY Qty ASC ";
                }
            }
            return q;
        }
        /// <summary>
        /// Fills the master table with debtors ranked by summed sales across the included sources.
        /// The debtor code, company name and Desc2 come from the Debtor table, matched on AccNo.
        /// The date filter and its parameters are set on myCmd1 before the SQL text is built, so
        /// the parameters travel with the command that Fill runs.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByDebtor()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            // The filter is applied outside the union, to A.DocDate of every branch, so each
            // source is filtered the same way.
            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                // GetDate returns the condition without a keyword; the outer query needs it as its
                // own WHERE.
                whereSQL = "WHERE " + whereSQL;
            }

            //construct SQL
            String q = "SELECT Top {0} ISNULL(A.DebtorCode,'') AS Name, Debtor.CompanyName AS Description, Debtor.Desc2, SUM(TotalSales) AS TotalSales, '' AS Qty FROM ( " + GetByDebtor() + ") A LEFT OUTER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
            whereSQL + "Group By A.DebtorCode, Debtor.CompanyName, Debtor.Desc2 " + GetSequence();

            // Top {0} sets how many ranked rows come back. The count goes in only when
            // myNoOfRanking is above zero; otherwise the placeholder gets an empty string.
            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            // Format runs after GetByDebtor's text is embedded, so that text must contain no
            // braces of its own.
            q = String.Format(q, noOfRankingString);

            try
            {
                // Each query method opens and closes its own connection, so no state is carried
                // from one call to the next.
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                // Fill adds the ranked rows to the master table of the shared DataSet.
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                // SQL errors go to the shared DataError handler first and are then thrown again,
                // so callers still see the failure.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                // The finally block closes and disposes the connection whether the fill succeeded
                // or threw.
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with sales agents ranked by summed sales. Unlike the debtor
        /// ranking, names and descriptions come straight from the union's columns, with no extra
        /// join.
        /// </summary>
        protected override void QueryTopBottomSalesRankingBySalesAgent()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                // The WHERE prefix is needed because the union is wrapped as derived table A with
                // no filter of its own.
                whereSQL = "WHERE " + whereSQL;
            }

            //construct SQL
            String q = "SELECT Top {0} CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS Name, A.SalesAgentDescription AS Description, A.Desc2, SUM(TotalSales) AS TotalSales, '' AS Qty FROM ( " + GetBySalesAgent() + ") A " +
           whereSQL + "Group By A.SalesAgent, A.SalesAgentDescription, A.Desc2 " + GetSequence();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            q = String.Format(q, noOfRankingString);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with debtor areas ranked by summed sales. Documents whose debtor
        /// has no area fall into one group shown with an empty name.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByArea()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }

            //construct SQL
            String q = "SELECT Top {0} CASE WHEN (A.DebtorAreaCode IS NULL) Then '' Else A.DebtorAreaCode End AS Name, A.DebtorAreaDescription AS Description, A.Desc2, SUM(TotalSales) AS TotalSales, '' AS Qty FROM ( " + GetByArea() + ") A " +
            whereSQL + "Group By A.DebtorAreaCode, A.DebtorAreaDescription, A.Desc2 " + GetSequence();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            q = String.Format(q, noOfRankingString);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with debtor types ranked by summed sales, using the same
        /// derived-table, date-filter and Top pattern as the area ranking.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByDebtorType()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }

            //construct SQL
            String q = "SELECT Top {0} CASE WHEN (A.DebtorType IS NULL) Then '' Else A.DebtorType End AS Name, A.DebtorTypeDescription AS Description, A.Desc2, SUM(TotalSales) AS TotalSales, '' AS Qty FROM ( " + GetByDebtorType() + ") A " +
           whereSQL + "Group By A.DebtorType, A.DebtorTypeDescription, A.Desc2 " + GetSequence();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            q = String.Format(q, noOfRankingString);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with item groups ranked by line amount or by quantity.
        /// GetByItemDetail first gathers all included lines into a temp table; then, in the same
        /// batch, a SELECT groups them through vItem and vItemGroup. Quantity is multiplied by the
        /// ItemUOM Rate for the line's UOM. Where no ItemUOM row matches, the product is null and
        /// SUM skips it.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByItemGroup()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;
            // CommandTimeout is in seconds. The item batch runs several SELECT ... INTO statements
            // before the final grouping, so it gets 180 seconds instead of the default.
            myCmd1.CommandTimeout = 180;

            // No WHERE is added: GetByItemDetail puts the condition into each source SELECT with
            // AND, after retargeting the column prefix.
            String whereSQL = this.GetDate(myCmd1);

            String finalTempTableName = "";
            // The temp-table statements come first in the batch. The ranking SELECT that follows
            // reads the last table by the name handed back through finalTempTableName.
            String q = GetByItemDetail(whereSQL, out finalTempTableName) + "\r\n";
            //construct SQL
            q += "SELECT Top {0} CASE WHEN (g.ItemGroup IS NULL) Then '' Else g.ItemGroup End AS Name, g.ItemGroupDescription AS Description, g.ItemGroupDesc2 AS Desc2, SUM(A.TotalSales) AS TotalSales, SUM(A.Qty * u.Rate) AS Qty FROM (SELECT * FROM {1}) A " +
            "LEFT OUTER JOIN vItem ON vItem.ItemCode = A.ItemCode " +
            "LEFT OUTER JOIN ItemUOM U ON u.ItemCode = A.ItemCode AND u.UOM = A.UOM " +
            "LEFT OUTER JOIN vItemGroup g ON g.ItemGroup = vItem.ItemGroup " +
            "Group By g.ItemGroup, g.ItemGroupDescription, g.ItemGroupDesc2 " + GetSequenceItem();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            // {0} is the Top count and {1} is the final temp table name. Format again runs over
            // the whole batch, including the embedded source SELECTs.
            q = String.Format(q, noOfRankingString, finalTempTableName);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with item types ranked by amount or quantity. It follows the
        /// item-group query but groups through vItemType instead of vItemGroup.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByItemType()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;
            myCmd1.CommandTimeout = 180;

            String whereSQL = this.GetDate(myCmd1);

            String finalTempTableName = "";
            String q = GetByItemDetail(whereSQL, out finalTempTableName) + "\r\n";
            //construct SQL
            q += "SELECT Top {0} CASE WHEN (g.ItemType IS NULL) Then '' Else g.ItemType End AS Name, g.ItemTypeDescription AS Description, g.ItemTypeDesc2 AS Desc2, SUM(A.TotalSales) AS TotalSales, SUM(A.Qty * u.Rate) AS Qty FROM (SELECT * FROM {1}) A " +
            "LEFT OUTER JOIN vItem ON vItem.ItemCode = A.ItemCode " +
            "LEFT OUTER JOIN ItemUOM U ON u.ItemCode = A.ItemCode AND u.UOM = A.UOM " +
            "LEFT OUTER JOIN vItemType g ON g.ItemType = vItem.ItemType " +
            "Group By g.ItemType, g.ItemTypeDescription, g.ItemTypeDesc2 " + GetSequenceItem();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            q = String.Format(q, noOfRankingString, finalTempTableName);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the master table with individual item codes ranked by amount or quantity.
        /// Description and Desc2 come from vItem, and lines with no item code form one group with
        /// an empty name.
        /// </summary>
        protected override void QueryTopBottomSalesRankingByItemCode()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;
            myCmd1.CommandTimeout = 180;

            String whereSQL = this.GetDate(myCmd1);

            String finalTempTableName = "";
            String q = GetByItemDetail(whereSQL, out finalTempTableName) + "\r\n";
            //construct SQL
            q += "SELECT Top {0} CASE WHEN (m.ItemCode IS NULL) Then '' Else m.ItemCode End AS Name, vItem.ItemDescription AS Description, vItem.ItemDesc2 AS Desc2, SUM(m.TotalSales) AS TotalSales, SUM(m.Qty * u.Rate) AS Qty FROM (SELECT * FROM {1}) m " +
            "LEFT OUTER JOIN vItem ON vItem.ItemCode = m.ItemCode " +
            "LEFT OUTER JOIN ItemUOM U ON u.ItemCode = m.ItemCode AND u.UOM = m.UOM " +
            "Group By m.ItemCode, vItem.ItemDescription, vItem.ItemDesc2 " + GetSequenceItem();

            String noOfRankingString = "";

            if (myNoOfRanking > 0)
            {
                noOfRankingString = myNoOfRanking.ToString();
            }
            q = String.Format(q, noOfRankingString, finalTempTableName);

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGMASTERTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with one row per point-of-sale document in the period whose total
        /// is above zero. It copies the matching POS headers into #Temp and then adds debtor
        /// details, agent details and placeholder item columns. This gives it the same columns as
        /// the other detail queries.
        /// </summary>
        protected override void QueryTopBottomSalesRankingOSDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            // GetPOSDate is used because POS rows are dated by CreatedTime, and its exclusive
            // next-day upper bound keeps sales from the last day.
            String whereSQL = this.GetPOSDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }

            // A missing DebtorCode becomes an empty string. The POS header total without tax
            // serves as the document's sales value.
            String q = "SELECT A.DocKey, A.DocNo, A.CreatedTime AS DocDate, ISNULL(A.DebtorCode,'') AS DebtorCode, A.Cancelled, A.TotalExTax AS TotalSales INTO #Temp " + 
                "FROM POS A " + whereSQL + "AND A.Cancelled = 'F' AND A.TotalExTax > 0 \r\n";

            // The row's Description is the literal 'Point Of Sales' and its SalesAgent is empty.
            // The blank Qty and item columns match the columns that the item-level detail queries
            // return.
            q += "SELECT m.*, 'Point Of Sales' AS Description, D.DebtorCompanyName AS DebtorName, '' AS SalesAgent, s.SalesAgentDescription, CASE WHEN (D.DebtorType IS NULL) THEN '' ELSE D.DebtorType END AS DebtorType, D.DebtorTypeDescription, CASE WHEN (D.DebtorAreaCode IS NULL) Then '' Else D.DebtorAreaCode End AS DebtorAreaCode, D.DebtorAreaDescription, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription " +
            "FROM #Temp m " +
            "LEFT OUTER JOIN vDebtor D ON D.DebtorCode = m.DebtorCode " +
            "LEFT OUTER JOIN vSalesAgent s ON s.SalesAgent IS NULL " +
            "GROUP BY m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, D.DebtorCompanyName, s.SalesAgentDescription, D.DebtorType, D.DebtorTypeDescription, D.DebtorAreaCode, D.DebtorAreaDescription, m.Cancelled, m.TotalSales";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
	    /// <summary>
	    /// Fills the detail table with one row per non-cancelled invoice in the period, along with
	    /// its agent, debtor type and area. The INNER JOIN to IVDTL keeps only invoices with at
	    /// least one line. The GROUP BY on header columns then collapses their lines back to one
	    /// row per document, so TotalSales is the header's LocalAnalysisNetTotal and is not a sum
	    /// of lines.
	    /// </summary>
	    protected override void QueryTopBottomSalesRankingIVDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            // Null agent, type and area codes are shown as empty strings. The item columns are
            // blanks so the rows fit the same detail table as the item-level queries.
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, vSalesAgent.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal AS TotalSales, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription FROM IV A INNER JOIN IVDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vSalesAgent ON A.SalesAgent = vSalesAgent.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, vSalesAgent.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with one row per non-cancelled cash sale in the period, in the
        /// same shape as the invoice detail query.
        /// </summary>
        protected override void QueryTopBottomSalesRankingCSDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, vSalesAgent.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal AS TotalSales, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription FROM CS A INNER JOIN CSDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vSalesAgent ON A.SalesAgent = vSalesAgent.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, vSalesAgent.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with one row per non-cancelled debit note in the period, in the
        /// same shape as the invoice detail query.
        /// </summary>
        protected override void QueryTopBottomSalesRankingDNDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, vSalesAgent.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal AS TotalSales, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription FROM DN A INNER JOIN DNDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vSalesAgent ON A.SalesAgent = vSalesAgent.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, vSalesAgent.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with one row per non-cancelled credit note in the period.
        /// TotalSales is negated to match how credit notes count in the rankings.
        /// </summary>
        protected override void QueryTopBottomSalesRankingCNDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            // Negating the header total makes a credit note of 120 show as -120 sales. The GROUP
            // BY on header columns keeps one row per credit note.
            String q = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, vSalesAgent.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, -A.LocalAnalysisNetTotal AS TotalSales, '' AS Qty, '' AS ItemGroup, '' AS ItemType, '' AS ItemCode, '' AS ItemGroupDescription, '' AS ItemTypeDescription, '' AS ItemCodeDescription FROM CN A INNER JOIN CNDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor on A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vSalesAgent on A.SalesAgent = vSalesAgent.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, vSalesAgent.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, A.Cancelled, A.LocalAnalysisNetTotal ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with POS sales summed per document and item. The qualifying lines
        /// are first copied into #Temp, and the debtor, item, UOM and agent lookups run against
        /// that smaller set. Amounts come from the line subtotal minus the extra discount, and
        /// quantities are scaled by the ItemUOM Rate.
        /// </summary>
        protected override void QueryTopBottomSalesRankingOSItemDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;
            myCmd1.CommandTimeout = 180;

            String whereSQL = this.GetPOSDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                // Here the filter follows an existing WHERE, so it is joined with AND rather than
                // starting a new WHERE clause.
                whereSQL = "AND " + whereSQL;
            }
            //convert into temp table for performance
            String q = "SELECT A.DocKey, A.DocNo, ISNULL(A.CreatedTime,'') AS DocDate, A.DebtorCode, 'Point Of Sales' AS Description, '' AS SalesAgent, " +
                "CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, " +
                "(B.SubTotalExTax - ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal, B.Qty, B.UOM INTO #Temp " +
                "FROM POS A INNER JOIN POSDTL B ON B.Dockey = A.Dockey WHERE A.Cancelled='F' AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') AND B.DtlType NOT IN ('M','V','D') " + whereSQL + "\r\n";

            // Grouping on document, item and all lookup columns gives one row per item within each
            // POS document. Repeated lines of the same item are added together. The agent
            // description comes from vSalesAgent rows whose SalesAgent is null, as in the POS
            // ranking branch.
            q += "SELECT m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, m.Description, m.SalesAgent, m.ItemCode, m.ItemCodeDescription, m.Cancelled, " +
                "D.DebtorCompanyName AS DebtorName,  E.SalesAgentDescription, " +
                "CASE WHEN (D.DebtorType IS NULL) Then '' Else D.DebtorType End AS DebtorType, D.DebtorTypeDescription, " +
                "CASE WHEN (D.DebtorAreaCode IS NULL) Then '' Else D.DebtorAreaCode End AS DebtorAreaCode, D.DebtorAreaDescription, " +
                "CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, " +
                "CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, SUM(m.SubTotal) AS TotalSales, " +
                "SUM(m.Qty * U.Rate) AS Qty FROM #Temp m " +
                "LEFT OUTER JOIN vDebtor D ON D.DebtorCode = m.DebtorCode " +
                "LEFT OUTER JOIN vItem C ON C.ItemCode = m.ItemCode " +
                "LEFT OUTER JOIN ItemUOM U ON U.ItemCode = m.ItemCode AND U.UOM = m.UOM " +
                "LEFT OUTER JOIN vSalesAgent E on E.SalesAgent IS NULL " +
                "GROUP BY m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, m.Description, m.SalesAgent, m.ItemCode, m.ItemCodeDescription, m.Cancelled, D.DebtorCompanyName, E.SalesAgentDescription, " +
                "D.DebtorType, D.DebtorTypeDescription, D.DebtorAreaCode, D.DebtorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with invoice sales summed per document and item. Package lines
        /// and DtlType 'V' or 'D' are excluded, the same rules as GetByItemDetail, so these rows
        /// match the item rankings. Amount is the local subtotal minus the extra discount times the
        /// currency rate. Quantity is multiplied by the ItemUOM Rate for the line's UOM.
        /// </summary>
        protected override void QueryTopBottomSalesRankingIVItemDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            // Null agent, type, area, item group, item type and item code are shown as empty
            // strings. Lines of the same item in one invoice are summed into one row.
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, E.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalSales, SUM(B.Qty * D.Rate) AS Qty FROM IV A INNER JOIN IVDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM LEFT OUTER JOIN vSalesAgent E on A.SalesAgent = E.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, E.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with cash-sale sales summed per document and item, using the same
        /// line rules and column layout as the invoice item detail query.
        /// </summary>
        protected override void QueryTopBottomSalesRankingCSItemDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, E.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalSales, SUM(B.Qty * D.Rate) AS Qty FROM CS A INNER JOIN CSDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM LEFT OUTER JOIN vSalesAgent E on A.SalesAgent = E.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, E.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with debit-note amounts summed per document and item, using the
        /// same line rules and column layout as the invoice item detail query.
        /// </summary>
        protected override void QueryTopBottomSalesRankingDNItemDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            String q = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, E.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalSales, SUM(B.Qty * D.Rate) AS Qty FROM DN A INNER JOIN DNDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor ON A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM LEFT OUTER JOIN vSalesAgent E on A.SalesAgent = E.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, E.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
        /// <summary>
        /// Fills the detail table with credit-note lines summed per document and item. Amounts are
        /// negated, and quantity counts only lines with GoodsReturn 'T', negated.
        /// </summary>
        protected override void QueryTopBottomSalesRankingCNItemDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd1 = new SqlCommand();
            myCmd1.Connection = myConn;

            String whereSQL = this.GetDate(myCmd1);
            if (whereSQL.Length > 0)
            {
                whereSQL = "WHERE " + whereSQL;
            }
            // For example, a credit note with a returned line of 2 units at Rate 1 and a
            // non-returned line of the same item gives Qty -2. Both lines still lower TotalSales.
            String q = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, CASE WHEN (A.SalesAgent IS NULL) Then '' Else A.SalesAgent End AS SalesAgent, E.SalesAgentDescription, CASE WHEN (vDebtor.DebtorType IS NULL) Then '' Else vDebtor.DebtorType End AS DebtorType, vDebtor.DebtorTypeDescription, CASE WHEN (vDebtor.DebtorAreaCode IS NULL) Then '' Else vDebtor.DebtorAreaCode End AS DebtorAreaCode, vDebtor.DebtorAreaDescription, CASE WHEN (C.ItemGroup IS NULL) Then '' Else C.ItemGroup End AS ItemGroup, C.ItemGroupDescription, CASE WHEN (C.ItemType IS NULL) Then '' Else C.ItemType End AS ItemType, C.ItemTypeDescription, CASE WHEN (B.ItemCode IS NULL) Then '' Else B.ItemCode End AS ItemCode, B.Description AS ItemCodeDescription, A.Cancelled, -SUM(B.LocalSubTotalExTax - (ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS TotalSales, SUM(-(CASE WHEN B.GoodsReturn='T' THEN B.Qty ELSE 0 END)* D.Rate) AS Qty FROM CN A INNER JOIN CNDTL B ON A.Dockey = B.Dockey LEFT OUTER JOIN vDebtor on A.DebtorCode = vDebtor.DebtorCode LEFT OUTER JOIN vItem C ON C.ItemCode = B.ItemCode LEFT OUTER JOIN ItemUOM D ON D.ItemCode = B.ItemCode AND D.UOM = B.UOM LEFT OUTER JOIN vSalesAgent E on A.SalesAgent = E.SalesAgent " + whereSQL + "AND A.Cancelled = 'F' AND B.PackageDocKey IS NULL AND B.DtlType NOT IN('V','D') GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, E.SalesAgentDescription, vDebtor.DebtorType, vDebtor.DebtorTypeDescription, vDebtor.DebtorAreaCode, vDebtor.DebtorAreaDescription, C.ItemGroup, C.ItemGroupDescription, C.ItemType, C.ItemTypeDescription, B.ItemCode, B.Description, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd1.CommandText = q;
                myCmd1.Connection = myConn;
                SqlDataAdapter ad = new SqlDataAdapter(myCmd1);
                ad.Fill(myDSTopBottomSalesRanking, TOPBOTTOMSALESRANKINGDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
	}
}
