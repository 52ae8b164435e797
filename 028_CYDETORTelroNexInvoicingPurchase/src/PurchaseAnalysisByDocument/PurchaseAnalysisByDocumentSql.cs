/*
 * Builds and runs the SQL behind a purchase analysis report, loads grouped totals from purchase
 * document tables into a shared DataSet, and supplies the report designer with a data source and
 * column formats. The Sql class builds each query by concatenating fragments held in inherited
 * fields (selected columns, joins, filters, grouping, ordering and the currency column) with the
 * table names passed in. ExecuteSQL then fills a named table on an inherited DataSet using the
 * inherited command, whose @FromDate and @ToDate parameters are read here but never added. Period
 * methods cover FromDate to ToDate, while the BF methods cover everything before FromDate: they
 * join one query per selected document type with UNION ALL and negate the PR amounts. The Get...BF
 * methods also rewrite the shared currency and grouping fields before building, so the text
 * produced depends on the order in which these methods are called.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument
{
    /// <summary>
    /// Every query keeps only headers with i.Cancelled = 'F' and uses alias i for the document
    /// header and d for Creditor, while the detail queries add v for the lines and m for Item; the
    /// header-only creditor queries have no v or m, so fragments used with them must not name those
    /// aliases.
    /// </summary>
    public class PurchaseAnalysisByDocumentSql : PurchaseAnalysisByDocument
    {
        internal PurchaseAnalysisByDocumentSql()
            : base()
        {
        }

        /// <summary>
        /// Period totals per group, taken from the header table alone: sumTotalAmount supplies the
        /// aggregate column, the date range includes both ends, and rows come back ordered by
        /// myOrderbySQL. myJoinSQL sits right before WHERE with no space, so a non-empty join
        /// fragment must end in whitespace; myWhereSQL follows the fixed conditions, so it has to
        /// open with its own connective such as AND.
        /// </summary>
        public override void CreditorGroupPurchase(string docTable, string dataTableName, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + " FROM " + docTable + " i"
                       + " LEFT OUTER JOIN Creditor d ON d.AccNO = i.CreditorCode "
                       + myJoinSQL
                       + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ORDER BY " + myOrderbySQL;
            ExecuteSQL(myCmd, sql, dataTableName);
        }

        /// <summary>
        /// Same period query at detail-line level: each line joins its header on DocKey (INNER, so
        /// lines without a header are dropped), and lines with DtlType V or D are excluded before
        /// grouping.
        /// </summary>
        public override void ItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string sql =" SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount 
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND v.DtlType NOT IN('V','D') AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ORDER BY " + myOrderbySQL;
            ExecuteSQL(myCmd, sql, dataTableName);
        }
        
        /// <summary>
        /// Built the same way as ItemGroupPurchase apart from the order of the WHERE conditions,
        /// which does not change the result; the two differ only through the fragments the caller
        /// has placed in the shared fields.
        /// </summary>
        public override void CreditorItemGroupPurchase(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string sql =" SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount 
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ORDER BY " + myOrderbySQL;
            ExecuteSQL(myCmd, sql, dataTableName);
        }

        public string CreditorGroupPurchaseBF(string docTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + " FROM " + docTable + " i"
                       + " LEFT OUTER JOIN Creditor d ON d.AccNO = i.CreditorCode "
                       + myJoinSQL
                       + "WHERE i.DocDate<@FromDate AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL;

            return sql;
        }

        /// <summary>
        /// Brought-forward counterpart of ItemGroupPurchase, returned as text for the UNION ALL
        /// built in GetItemGroupPurchaseBF and the other Get methods.
        /// </summary>
        public string ItemGroupPurchaseBF(string docTable, string docDtlTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "WHERE i.DocDate<@FromDate AND v.DtlType NOT IN('V','D') AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL;

            return sql;
        }

        /// <summary>
        /// Brought-forward counterpart of CreditorItemGroupPurchase; its filters match
        /// ItemGroupPurchaseBF in a different order.
        /// </summary>
        public string CreditorItemGroupPurchaseBF(string docTable, string docDtlTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "WHERE i.DocDate<@FromDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL;

            return sql;
        }

        /// <summary>
        /// Loads brought-forward creditor totals into tableName by stacking one grouped query per
        /// selected document type. Rows from the separate types are not merged here, so a group
        /// with both purchases and returns appears once per type. With all three flags false the
        /// command text stays empty and is passed to ExecuteSQL as is.
        /// </summary>
        public override void GetCreditorGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string cmdTxt = "";
            string sumTotalAmount = "";
            // Local-currency mode reports every row under one literal currency code and leaves
            // grouping alone. Foreign mode reads the code from each document and must also group
            // by it, because i.CurrencyCode then appears outside the aggregate.
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                // Single quotes in the configured code are doubled so the literal stays well
                // formed, for example a code A'B becomes 'A''B'; a null code yields ''.
                myCurrencyTypeSQL = "'" + (myGeneralSetting.LocalCurrencyCode ?? "").Replace("'", "''") + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                // Appends to the shared field in place, so myGroupBySQL keeps the extra column
                // after this method returns, and every later query this instance builds from it
                // includes that column.
                myGroupBySQL += ", i.CurrencyCode ";
            }

            if (IsIncludePI == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorGroupPurchaseBF(PITABLENAME, sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorGroupPurchaseBF(PITABLENAME, sumTotalAmount);
            }

            if (IsIncludeCP == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorGroupPurchaseBF(CPTABLENAME, sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorGroupPurchaseBF(CPTABLENAME, sumTotalAmount);
            }

            if (IsIncludePR == true)
            {
                // Prefixing the aggregate with a minus gives -SUM(...) AS TotalAmount, so return
                // documents come out negative: a PI row of 100 and a PR row of 30 for one group
                // add up to 70 when summed.
                if (cmdTxt == "")
                    cmdTxt = CreditorGroupPurchaseBF(PRTABLENAME, "-" + sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorGroupPurchaseBF(PRTABLENAME, "-" + sumTotalAmount);
            }

            // The UNION ALL members must produce the same number and order of columns, and they do
            // because all of them are built from the same fields set above.
            ExecuteSQL(myCmd, cmdTxt, tableName);
        }

        /// <summary>
        /// Item-level brought-forward totals built from detail lines. The flow matches
        /// GetCreditorGroupPurchaseBF, with each header table paired with its detail table PIDTL,
        /// CPDTL or PRDTL.
        /// </summary>
        public override void GetItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                // The local amount per line is the local subtotal less the extra discount scaled
                // by the header rate: LocalSubTotalExTax 500, ExtraDiscountAmt 10 and CurrencyRate
                // 4 give 500 - 40 = 460. A null discount counts as 0.
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", (myGeneralSetting.LocalCurrencyCode ?? "").Replace("'", "''"));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                // In document currency only SubTotalExTax is summed, with no discount term.
                sumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
            }

            string cmdTxt = "";
            if (IsIncludePI == true)
            {
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBF(PITABLENAME, "PIDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBF(PITABLENAME, "PIDTL", sumTotalAmount);
            }

            if (IsIncludeCP == true)
            {
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBF(CPTABLENAME, "CPDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBF(CPTABLENAME, "CPDTL", sumTotalAmount);
            }

            if (IsIncludePR == true)
            {
                // Negated as in the creditor variant, so returns lower the brought-forward
                // balance.
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBF(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBF(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
            }

            ExecuteSQL(myCmd, cmdTxt, tableName);
        }

        /// <summary>
        /// Same currency choice, stacking and sign handling as GetItemGroupPurchaseBF, but using
        /// the CreditorItem builders.
        /// </summary>
        public override void GetCreditorItemGroupPurchaseBF(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", (myGeneralSetting.LocalCurrencyCode ?? "").Replace("'", "''"));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
            }

            string cmdTxt = "";
            if (IsIncludePI == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBF(PITABLENAME, "PIDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBF(PITABLENAME, "PIDTL", sumTotalAmount);
            }

            if (IsIncludeCP == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBF(CPTABLENAME, "CPDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBF(CPTABLENAME, "CPDTL", sumTotalAmount);
            }

            if (IsIncludePR == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBF(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBF(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
            }

            ExecuteSQL(myCmd, cmdTxt, tableName);
        }

        /// <summary>
        /// Brought-forward item query that also returns a quantity. ItemUOM is joined on the item
        /// code and the line's UOM, and n.Rate is added to the GROUP BY because it is used outside
        /// the aggregate.
        /// </summary>
        public string ItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        {
            // BalanceCFQty multiplies the summed quantity by the UOM rate: three lines of 2 units
            // in a UOM with Rate 12 give 6 * 12 = 72. A line whose UOM has no ItemUOM row gets a
            // null Rate and so a null quantity. Grouping by n.Rate keeps different rates in
            // separate rows.
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + ", (SUM(v.Qty) * n.Rate) as BalanceCFQty " 
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                       + "WHERE i.DocDate<@FromDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            return sql;

        }
        /// <summary>
        /// Return-document version: only lines with GoodsReturn = 'T' add to the quantity, and the
        /// product is negated, so returned quantities 4 and 1 at Rate 6 give -30. Other lines yield
        /// NULL in the CASE, which SUM skips; if no line in a group is marked, BalanceCFQty is
        /// NULL. The sign of the amount comes from the caller's sumTotalAmount.
        /// </summary>
        public string ItemGroupPurchaseBFItemCodePR(string docTable, string docDtlTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                      + ", " + sumTotalAmount
                      + ", -(SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) * n.Rate) as BalanceCFQty "
                      + " FROM " + docDtlTable + " v "
                      + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                      + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                      + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                      + myJoinSQL
                      + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                      + "WHERE i.DocDate<@FromDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                      + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            return sql;

        }
        /// <summary>
        /// Creditor-item counterpart of ItemGroupPurchaseBFItemCode, with the same quantity column
        /// and rate grouping.
        /// </summary>
        public string CreditorItemGroupPurchaseBFItemCode(string docTable, string docDtlTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + ", (SUM(v.Qty) * n.Rate) as BalanceCFQty " 
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                       + "WHERE i.DocDate<@FromDate AND v.DtlType NOT IN('V','D') AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            return sql;
        }
        /// <summary>
        /// Creditor-item counterpart of ItemGroupPurchaseBFItemCodePR, which negates the returned
        /// quantity the same way.
        /// </summary>
        public string CreditorItemGroupPurchaseBFItemCodePR(string docTable, string docDtlTable, string sumTotalAmount)
        {
            string sql = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                      + ", " + sumTotalAmount
                      + ", -(SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) * n.Rate) as BalanceCFQty "
                      + " FROM " + docDtlTable + " v "
                      + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                      + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                      + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                      + myJoinSQL
                      + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                      + "WHERE i.DocDate<@FromDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                      + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            return sql;
        }
        /// <summary>
        /// Brought-forward amounts and base quantities per item. PI and CP use the plain quantity
        /// builder and PR uses the returns builder, so both the amount and the quantity of returns
        /// are negative in the stacked result.
        /// </summary>
        public override void GetItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", (myGeneralSetting.LocalCurrencyCode ?? "").Replace("'", "''"));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
            }

            string cmdTxt = "";
            if (IsIncludePI == true)
            {
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBFItemCode(PITABLENAME, "PIDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBFItemCode(PITABLENAME, "PIDTL", sumTotalAmount);
            }

            if (IsIncludeCP == true)
            {
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBFItemCode(CPTABLENAME, "CPDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBFItemCode(CPTABLENAME, "CPDTL", sumTotalAmount);
            }

            if (IsIncludePR == true)
            {
                if (cmdTxt == "")
                    cmdTxt = ItemGroupPurchaseBFItemCodePR(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + ItemGroupPurchaseBFItemCodePR(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
            }

            ExecuteSQL(myCmd, cmdTxt, tableName);

        }

        /// <summary>
        /// Creditor-item equivalent of GetItemGroupPurchaseBFItemCode; it sets the same shared
        /// fields and stacks the same three kinds of query.
        /// </summary>
        public override void GetCreditorItemGroupPurchaseBFItemCode(string tableName, bool IsIncludePI, bool IsIncludeCP, bool IsIncludePR, bool IsShowLocalCurrency)
        {
            string sumTotalAmount;
            if (IsShowLocalCurrency)
            {
                sumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = string.Format("'{0}' AS CurrencyCode ", (myGeneralSetting.LocalCurrencyCode ?? "").Replace("'", "''"));
                myGroupBySQL = myGroupBySQL ?? "";
            }
            else
            {
                sumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL += ", i.CurrencyCode ";
            }

            string cmdTxt = "";
            if (IsIncludePI == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBFItemCode(PITABLENAME, "PIDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBFItemCode(PITABLENAME, "PIDTL", sumTotalAmount);
            }

            if (IsIncludeCP == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBFItemCode(CPTABLENAME, "CPDTL", sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBFItemCode(CPTABLENAME, "CPDTL", sumTotalAmount);
            }

            if (IsIncludePR == true)
            {
                if (cmdTxt == "")
                    cmdTxt = CreditorItemGroupPurchaseBFItemCodePR(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
                else
                    cmdTxt += " UNION ALL " + CreditorItemGroupPurchaseBFItemCodePR(PRTABLENAME, "PRDTL", "-" + sumTotalAmount);
            }


            ExecuteSQL(myCmd, cmdTxt, tableName);
        }

        /// <summary>
        /// Period item totals with quantity, run in two levels. The inner query groups by the
        /// shared fields plus n.Rate. The outer query sums that result again over
        /// myOuterSelectedSQL and CurrencyCode, merging rows that the inner level split only by UOM
        /// rate.
        /// </summary>
        public override void ItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string cmdTxt = "";
            string cmdTxt1 = "";
            string checkColFlag="";
            // For the return table only GoodsReturn = 'T' lines add to the quantity; other tables
            // count every line. The quantity is not negated here, unlike in the brought-forward PR
            // builders.
            if (docTable == PRTABLENAME)
            {
                checkColFlag = "CASE WHEN v.GoodsReturn='T' THEN v.Qty END";
            }
            else
            {
                checkColFlag = "v.Qty";
            }

            cmdTxt = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + ", (SUM(" + checkColFlag + ") * n.Rate) as BalanceCFQty "
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL 
                       + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                       + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND i.Cancelled = 'F' AND v.DtlType NOT IN('V','D') " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            // myOuterSelectedSQL sits right before CurrencyCode in both the select and group
            // lists, so it must be empty or end with a comma, and it can name only columns the
            // inner query exposes. Inner rows for item X at rate 1 with quantity 5 and at rate 12
            // with 2 * 12 = 24 become one row with BalanceCFQty 29.
            cmdTxt1 = "SELECT " + myOuterSelectedSQL + "CurrencyCode ,Sum(TotalAmount) AS TotalAmount ,Sum(BalanceCFQty) as BalanceCFQty From (" + cmdTxt + ") AS A GROUP BY " + myOuterSelectedSQL + " CurrencyCode";

            ExecuteSQL(myCmd, cmdTxt1, dataTableName);
        }

        /// <summary>
        /// Creditor-item version of ItemGroupPurchaseItemCode, with the same two-level query and
        /// return-line handling.
        /// </summary>
        public override void CreditorItemGroupPurchaseItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount)
        {
            string cmdTxt = "";
            string cmdTxt1 = "";

            string checkColFlag="";
            if (docTable == PRTABLENAME)
            {
                checkColFlag = "CASE WHEN v.GoodsReturn='T' THEN v.Qty END";
            }
            else
            {
                checkColFlag = "v.Qty";
            }

            // Here the rate is multiplied inside SUM rather than after it. n.Rate is a grouping
            // column and so is constant within each group, which makes the result equal to
            // SUM(qty) * n.Rate.
            cmdTxt = " SELECT " + ReportBuilderString() + mySelectedColSQL + ", " + myCurrencyTypeSQL
                       + ", " + sumTotalAmount
                       + ", (SUM(" + checkColFlag + " * n.Rate)) as BalanceCFQty "
                       + " FROM " + docDtlTable + " v "
                       + " INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey "
                       + " LEFT OUTER JOIN Creditor d ON d.AccNo = i.CreditorCode "
                       + " LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                       + myJoinSQL
                       + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                       + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate AND v.DtlType NOT IN('V','D') AND i.Cancelled = 'F' " + myWhereSQL
                       + " GROUP BY " + myGroupBySQL + " ,n.Rate ";

            cmdTxt1 = "SELECT " + myOuterSelectedSQL + "CurrencyCode ,Sum(TotalAmount) AS TotalAmount ,Sum(BalanceCFQty) as BalanceCFQty From (" + cmdTxt + ") AS A GROUP BY " + myOuterSelectedSQL + " CurrencyCode";

            ExecuteSQL(myCmd, cmdTxt1, dataTableName);
        }

        /// <summary>
        /// Runs one query into the shared DataSet on a connection made just for this call. Fill
        /// creates dataTableName if the DataSet lacks it and otherwise loads the rows into the
        /// existing table.
        /// </summary>
        private void ExecuteSQL(SqlCommand cmd, string cmdTxt, string dataTableName)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // The inherited command is reused, so parameters such as @FromDate and @ToDate stay as
            // the caller set them; only the connection, text and timeout are replaced.
            cmd.Connection = conn;
            cmd.CommandText = cmdTxt;
            // The timeout is taken from the search setting in the general settings.
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            try
            {
                conn.Open();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(myPurchaseAnalysisByDocumentDataSet, dataTableName);
                }
            }
            catch (SqlException ex)
            {
                // Only SqlException is handled here; any other exception leaves the method after
                // the finally block has closed the connection.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs on both success and failure, so the per-call connection is released either
                // way. The command still refers to it until the next call replaces it.
                conn.Close();
                conn.Dispose();
            }
        }
    }

    /// <summary>
    /// Connects the report to its designer data source and to its number formatting before
    /// printing.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Builds a form helper on the given database setting with a new criteria object, runs
        /// InquireReportBuilder on it, then returns the designer data source the helper exposes.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            PurchaseAnalysisByDocumentFormHelper form = new PurchaseAnalysisByDocumentFormHelper(dbSetting);
            form.Criteria = new PurchaseAnalysisByDocumentCriteria(dbSetting);
            form.InquireReportBuilder();
            return form.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report is cast to BaseReport to reach its DBSetting, so a report of any other type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)(report)).DBSetting);

            // Amount columns get currency formatting.
            reportFormatter.AddColumnFormat("BalanceCF", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("Balance BF", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("PurchaseAmt", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("ReturnsAmt", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("NetPurchase", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("CurrentBalance", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("PI", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("CP", FormatStringType.Currency);
            reportFormatter.AddColumnFormat("PR", FormatStringType.Currency);

            // Quantity columns, including the BalanceCFQty produced by the item-code queries, get
            // quantity formatting.
            reportFormatter.AddColumnFormat("BalanceCFQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("BalanceBFQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("PurchaseAmtQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("ReturnsAmtQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("NetPurchaseQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("CurrentBalanceQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("PIQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("CPQty", FormatStringType.Quantity);
            reportFormatter.AddColumnFormat("PRQty", FormatStringType.Quantity);
            // Formats are only recorded by the calls above and are applied to the report when
            // InitReport runs.
            reportFormatter.InitReport(report);

        }
    }
}
