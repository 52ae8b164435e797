/*
 * Builds SQL Server sales-analysis queries as text and loads their results into named tables of
 * mySalesAnalysisByDocumentDataSet. Each query is assembled from inherited fragment fields
 * (selected columns, currency column, joins, filters, grouping, ordering) plus
 * ReportBuilderString(). The text carries {0} and {1} placeholders, which string.Format later
 * fills with POS joins or with the detail-line filter. For the POS document table, the formatted
 * text is then rewritten by plain substring replacement so invoice columns point at terminal,
 * agent, branch, location and debtor columns. The Get...BF methods first set myCurrencyTypeSQL and
 * myGroupBySQL, then call a string-returning builder for each included document type and join the
 * results with UNION ALL, so those fields must be set before any builder runs. All execution goes
 * through ExecuteSQL, which runs the text on myCmd over a fresh connection.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument {
	/// <summary>
	/// Concrete SQL Server variant of SalesAnalysisByDocument that declares no fields of its own.
	/// All query state lives in the inherited fragment fields and myCmd, so any call that changes
	/// myCurrencyTypeSQL or myGroupBySQL affects whatever query is built next on the same instance.
	/// </summary>
	public class SalesAnalysisByDocumentSql : SalesAnalysisByDocument {

		/// <summary>
		/// Internal, so instances can only be created from inside this assembly; no setup happens
		/// here.
		/// </summary>
		internal SalesAnalysisByDocumentSql() {
		}

		/// <summary>
		/// Escapes a value for use inside a single-quoted SQL literal by doubling every quote, e.g.
		/// A'B becomes A''B. A null value yields an empty string, so the caller's surrounding
		/// quotes still produce a valid empty literal.
		/// </summary>
		private static string QuoteSqlLiteral(string value) {
			return value == null ? "" : value.Replace("'", "''");
		}

		#region Execute SQLString

		public override void DebtorGroupSales(string docTable, string dataTableName, string sumTotalAmount) {

            // The {0} slot after the Debtor join receives the POS joins or nothing; each POS join
            // fragment ends in a space, so nothing runs together. Any literal brace in the
            // concatenated fragments would break the later string.Format. myJoinSQL is followed
            // directly by WHERE, so it must be empty or end with a space.
            string strSQL = "SELECT "
                    + ReportBuilderString()
					+ mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
					+ " FROM " + docTable + " i LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode {0}"
					+ myJoinSQL
                    + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate"
                    + " AND i.Cancelled = 'F' "
                    + myWhereSQL
					+ " GROUP BY " + myGroupBySQL
					+ " ORDER BY " + myOrderbySQL;

			//Special Handling For POS
			if (dataTableName == OSTABLENAME) {
				// The terminal table is joined to supply pt.Outlet, which replaces every
				// i.SalesLocation reference further down.
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
					// If myJoinSQL already joins SalesAgent on the invoice agent, that condition
					// is rewritten below. Otherwise a join is added whose condition matches only
					// SalesAgent rows with a NULL key, so that any s. column in the select,
					// filters or grouping still binds.
					if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
						strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
					}
				// Formatting happens before the replacements so they operate on the complete
				// statement. This query has only one placeholder, so one argument suffices.
				strSQL = string.Format(strSQL, strPOSJoin);

				// Every rewrite is a plain substring replacement over the whole statement,
				// including the select list, filters, GROUP BY and ORDER BY taken from the shared
				// fields.
				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                // This must run before the general i.DocDate rewrite. It turns the inclusive upper
                // bound into an exclusive CreatedTime bound against @POSToDate, while the lower
                // bound keeps @FromDate. If the order were swapped, this pattern would no longer
                // match and POS rows would be cut off at @ToDate inclusively.
                strSQL = strSQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				// The join condition is rewritten before the general i.SalesAgent redirect;
				// otherwise it would turn into s.SalesAgent = s.SalesAgent.
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				// A branch join supplied through myJoinSQL gets the same treatment: its condition
				// becomes b.BranchCode IS NULL, and other invoice branch references then point at
				// b. No branch join is added here, so b must come from myJoinSQL whenever branch
				// columns are referenced.
				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

                // POS rows take their currency from the debtor record instead of the document.
                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                // The cancelled filter is extended so only POS documents with a positive
                // TotalExTax are counted; a zero or negative total is dropped.
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND i.TotalExTax > 0");
			} else {
				// Non-POS path: the placeholder is emptied, so no extra join is added and no
				// columns are rewritten.
				strSQL = string.Format(strSQL, "");
			}
			// @FromDate, @ToDate and, for POS, @POSToDate are not created here; they must already
			// be on myCmd.
			ExecuteSQL(myCmd, strSQL, dataTableName);
		}

		/// <summary>
		/// Line-level variant that joins the detail table (alias v) to its header (alias i) and to
		/// Item (alias m). This lets sumTotalAmount and the shared fragments use detail and item
		/// columns. POS is detected by docTable equal to "POS" in any letter case.
		/// </summary>
		public override void ItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) {

			// {0} receives the POS joins, and {1}, placed just before myWhereSQL, receives the
			// detail filter used only for non-POS tables. Because {1} may be empty, myWhereSQL
			// must begin with its own AND when it is not empty.
			string strSQL = "SELECT "
				+ ReportBuilderString()
				+ mySelectedColSQL + ", "
                + myCurrencyTypeSQL + ", "
				+ sumTotalAmount
				+ " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
				+ "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                + myJoinSQL
			+ "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate"
                + " AND i.Cancelled = 'F' "
                + "{1}"
                + myWhereSQL
			+ " GROUP BY " + myGroupBySQL
			+ " ORDER BY " + myOrderbySQL;

			//Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
				if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
					strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
				}
				// Same pattern for Location: a join whose condition matches only NULL keys is
				// added only when myJoinSQL does not already link v.Location to l.Location.
				if (!strSQL.Contains("v.Location = l.Location")) {
					strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
				}
				// The second argument is empty because the POS line filter is appended to the
				// cancelled condition below instead.
				strSQL = string.Format(strSQL, strPOSJoin, "");

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                strSQL = strSQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				// The Location join condition is rewritten before the remaining v.Location
				// references are redirected to the terminal outlet, in the same order as the agent
				// and branch pairs.
				strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
				strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                // POS detail lines are excluded when TypeOfStockIn is 'T' or when DtlType is M, V
                // or D. A NULL TypeOfStockIn is kept explicitly, because the <> test alone would
                // drop it.
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                
			} else {
				// Non-POS detail filter: lines with a PackageDocKey, or with DtlType V or D, are
				// skipped. The trailing space keeps it separate from myWhereSQL.
				strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
			}
			ExecuteSQL(myCmd, strSQL, dataTableName);
		}

        /// <summary>
        /// Same query shape and POS handling as ItemGroupSales; the only difference is the final
        /// clean-up of duplicated outlet columns in the POS branch.
        /// </summary>
        public override void DebtorItemGroupSales(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) {

			string strSQL = "SELECT "
				+ ReportBuilderString()
				+ mySelectedColSQL + ", "
                + myCurrencyTypeSQL + ", "
				+ sumTotalAmount
				+ " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
                + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                + myJoinSQL
			+ "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate"
                + " AND i.Cancelled = 'F' "
                + "{1}"
                + myWhereSQL
			+ " GROUP BY " + myGroupBySQL
			+ " ORDER BY " + myOrderbySQL;

			//Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				// The POS join set and the dummy-join checks are the same as in ItemGroupSales.
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
				if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
					strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
				}
				if (!strSQL.Contains("v.Location = l.Location")) {
					strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
				}
				strSQL = string.Format(strSQL, strPOSJoin, "");

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                strSQL = strSQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
				strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");

				// Both i.SalesLocation and v.Location become pt.Outlet, so grouping on both would
				// list pt.Outlet twice. This replacement collapses only that exact text; a
				// different column order or spacing in myGroupBySQL is left as it is.
				strSQL = strSQL.Replace("GROUP BY pt.Outlet, l.Description, pt.Outlet", "GROUP BY pt.Outlet, l.Description"); //POS Issue
				// Applies the same collapse to an ordering on sales location and location, leaving
				// a single pt.Outlet.
				strSQL = strSQL.Replace("ORDER BY pt.Outlet, pt.Outlet", "ORDER BY pt.Outlet"); //POS Issue
			
			} else {
				// The non-POS formatting is identical to ItemGroupSales: no extra join, plus the
				// package and DtlType line filter.
				strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
			}
			ExecuteSQL(myCmd, strSQL, dataTableName);
		}


        public string DebtorGroupSalesBF(string docTable, string sumTotalAmount) {

            string strSQL = "SELECT "
                    + ReportBuilderString()
					+ mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
					+ " FROM " + docTable + " i LEFT OUTER JOIN Debtor d ON d.AccNO = i.DebtorCode {0}"
					+ myJoinSQL
                    + "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                    + " AND i.Cancelled = 'F' "
                    + myWhereSQL
                    + " GROUP BY " + myGroupBySQL;

            //Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				// The POS joins are the same as in DebtorGroupSales, but here POS is detected by
				// docTable rather than by the data table name.
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
					if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
						strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
					}
				strSQL = string.Format(strSQL, strPOSJoin);

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                // No upper-bound rewrite is needed because the bound is already exclusive. Both
                // bounds move to CreatedTime, and the lower one still compares against
                // @FiscalStartDate.
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
                strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                // Uses the same positive-total rule as the period query, so brought-forward and
                // period figures count the same POS documents.
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND i.TotalExTax > 0");

			} else {
				strSQL = string.Format(strSQL, "");
			}

            return strSQL;
        }

        /// <summary>
        /// Line-level brought-forward builder: it uses the date window of DebtorGroupSalesBF with
        /// the POS rewrites and detail filters of ItemGroupSales, and returns the text without
        /// running it.
        /// </summary>
        public string ItemGroupSalesBF(string docTable, string docDtlTable, string sumTotalAmount) {

            string strSQL = "SELECT "
                    + ReportBuilderString()
					+ mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
					+ " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                    + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
					+ "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                    + myJoinSQL
					+ "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                    + " AND i.Cancelled = 'F' "
                    + "{1}"
                    + myWhereSQL
                    + " GROUP BY " + myGroupBySQL;

            //Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
				if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
					strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
				}
				if (!strSQL.Contains("v.Location = l.Location")) {
					strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
				}
				strSQL = string.Format(strSQL, strPOSJoin, "");

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                // Only the general date rewrite is applied, so POS lines are bounded by
                // CreatedTime from @FiscalStartDate up to, but not including, @FromDate.
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
				strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                
			} else {
				// Non-POS tables get the package and DtlType line filter through {1}, just as in
				// the period queries.
				strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
			}

            return strSQL;
        }

        /// <summary>
        /// Produces the same text as ItemGroupSalesBF for the same inputs; within this class, only
        /// GetDebtorItemGroupSalesBF calls it.
        /// </summary>
        public string DebtorItemGroupSalesBF(string docTable, string docDtlTable, string sumTotalAmount) {

            string strSQL = "SELECT "
                    + ReportBuilderString()
					+ mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
					+ " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                    + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
					+ "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                    + myJoinSQL
					+ "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                    + " AND i.Cancelled = 'F' "
                    + "{1}"
                    + myWhereSQL
                    + " GROUP BY " + myGroupBySQL;

            //Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
				if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
					strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
				}
				if (!strSQL.Contains("v.Location = l.Location")) {
					strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
				}
				// Formatting, rewrites and filters match ItemGroupSalesBF step for step.
				strSQL = string.Format(strSQL, strPOSJoin, "");

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
				strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
                
			} else {
				strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
			}

            return strSQL;
        }

        /// <summary>
        /// Builds one UNION ALL statement of brought-forward header totals and fills tableName.
        /// Members are added in the order IV, CS, CN, DN, then POS. Each member must return the
        /// same number and order of columns; this holds because all members use the same fragment
        /// fields and differ only in the sum expression and, for POS, the currency column and
        /// grouping.
        /// </summary>
        public override void GetDebtorGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency) {
            string strSumTotalAmount = "";
            // The original grouping is saved so the POS member can use it without the added
            // i.CurrencyCode. Apart from that restore, the changes to myGroupBySQL and
            // myCurrencyTypeSQL stay on the instance after the call.
            string strGroupBy = myGroupBySQL;
            // With local currency, totals use the local-currency net and every row carries the
            // local code as a quoted literal, so no currency grouping is added and a null grouping
            // becomes an empty string. Otherwise, each row keeps its document currency and
            // i.CurrencyCode is added to the grouping, so amounts in different currencies are
            // never summed together.
            if (IsShowLocalCurrency) {
                strSumTotalAmount = "SUM(i.LocalAnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL ?? "";
            } else {
                strSumTotalAmount = "SUM(i.AnalysisNetTotal) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            string strSQL = "";
            // The first included table starts the statement, and later tables are appended with
            // UNION ALL, so identical rows coming from different tables are all kept.
            if (IsIncludeIV == true) {
                if (strSQL == "") {
                    strSQL = DebtorGroupSalesBF(IVTABLENAME, strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorGroupSalesBF(IVTABLENAME, strSumTotalAmount);
                }
            }

            if (IsIncludeCS == true) {
                if (strSQL == "") {
                    strSQL = DebtorGroupSalesBF(CSTABLENAME, strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorGroupSalesBF(CSTABLENAME, strSumTotalAmount);
                }
            }

            if (IsIncludeCN == true) {
                if (strSQL == "") {
                    // The minus sign is prefixed to the whole expression, giving -SUM(...) AS
                    // TotalAmount. Credit notes therefore reduce the figures: a credit note of 100
                    // appears as -100 next to the invoice rows.
                    strSQL = DebtorGroupSalesBF(CNTABLENAME, "-" + strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorGroupSalesBF(CNTABLENAME, "-" + strSumTotalAmount);
                }
            }

            if (IsIncludeDN == true) {
                if (strSQL == "") {
                    strSQL = DebtorGroupSalesBF(DNTABLENAME, strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorGroupSalesBF(DNTABLENAME, strSumTotalAmount);
                }
            }


            // POS is appended only when the POS table is installed and myIsIncludeOS is set; both
            // come from inherited state, not from the parameters. The POS member always sums
            // TotalExTax with the local currency literal, whatever IsShowLocalCurrency is, and
            // uses the saved grouping without i.CurrencyCode.
            if (myIsPOSTableInstalled && myIsIncludeOS) {
                strSumTotalAmount = "SUM(i.TotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = strGroupBy;
                if (strSQL == "") {
                    strSQL = DebtorGroupSalesBF("POS", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorGroupSalesBF("POS", strSumTotalAmount);
                }
            }


            // If no flag is set and POS is excluded, strSQL is still empty when it reaches this
            // call.
            ExecuteSQL(myCmd, strSQL, tableName);

        }

        /// <summary>
        /// Item-level counterpart of GetDebtorGroupSalesBF. It uses ItemGroupSalesBF with the
        /// IVDTL, CSDTL, CNDTL, DNDTL and POSDTL detail tables, in the same member order and with
        /// the same field changes.
        /// </summary>
        public override void GetItemGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency) {
            string strSumTotalAmount = "";
            string strGroupBy = myGroupBySQL;
            if (IsShowLocalCurrency) {
                // The local amount is the line's local subtotal minus its extra discount converted
                // at the header rate. For example, LocalSubTotalExTax 110, ExtraDiscountAmt 5 and
                // CurrencyRate 2 give 110 - 10 = 100. A NULL discount counts as 0.
                strSumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL ?? "";
            } else {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount"; 
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            string strSQL = "";
            if (IsIncludeIV == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBF(IVTABLENAME, "IVDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBF(IVTABLENAME, "IVDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCS == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBF(CSTABLENAME, "CSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBF(CSTABLENAME, "CSDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCN == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBF(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBF(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                }
            }

            if (IsIncludeDN == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBF(DNTABLENAME, "DNDTL", strSumTotalAmount);
                } else {
                    // Union ALL in mixed case is the same SQL keyword as UNION ALL.
                    strSQL = strSQL + " Union ALL " + ItemGroupSalesBF(DNTABLENAME, "DNDTL", strSumTotalAmount);
                }
            }

            // POS lines sum SubTotalExTax without the discount and rate adjustment used by the
            // local-currency members.
            if (myIsPOSTableInstalled && myIsIncludeOS) {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = strGroupBy;
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBF("POS", "POSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " Union ALL " + ItemGroupSalesBF("POS", "POSDTL", strSumTotalAmount);
                }
            }

            ExecuteSQL(myCmd, strSQL, tableName);
        }

        /// <summary>
        /// Debtor-and-item counterpart of GetItemGroupSalesBF, built on DebtorItemGroupSalesBF with
        /// the same amount expressions, member order and field changes.
        /// </summary>
        public override void GetDebtorItemGroupSalesBF(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency) {
            string strSumTotalAmount = "";
            string strGroupBy = myGroupBySQL;
            if (IsShowLocalCurrency) {
                strSumTotalAmount = "SUM(v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)) AS TotalAmount";
                // Unlike its siblings, this literal has no trailing space; every builder follows
                // it with a comma, so the SQL is unaffected.
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode";
                myGroupBySQL = myGroupBySQL ?? "";
            } else {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            string strSQL = "";

            if (IsIncludeIV == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBF(IVTABLENAME, "IVDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBF(IVTABLENAME, "IVDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCS == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBF(CSTABLENAME, "CSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBF(CSTABLENAME, "CSDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCN == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBF(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBF(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                }
            }

            if (IsIncludeDN == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBF(DNTABLENAME, "DNDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBF(DNTABLENAME, "DNDTL", strSumTotalAmount);
                }
            }

            if (myIsPOSTableInstalled && myIsIncludeOS) {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = strGroupBy;
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBF("POS", "POSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBF("POS", "POSDTL", strSumTotalAmount);
                }
            }

            ExecuteSQL(myCmd, strSQL, tableName);

        }

        /// <summary>
        /// Brought-forward item query that also returns BalanceCFQty: summed quantity times the
        /// ItemUOM rate. For example, 3 units of a UOM with Rate 12 give 36. n.Rate is added to the
        /// grouping because it is not aggregated, so rows with different rates come out separately.
        /// If ItemUOM has no matching row, n.Rate is NULL and so is BalanceCFQty.
        /// </summary>
        public string ItemGroupSalesBFItemCode(string docTable, string docDtlTable, string sumTotalAmount) {
            // myJoinSQL is followed directly by the ItemUOM join, so it must be empty or end with
            // a space. The grouping ends in " ,n.Rate", so myGroupBySQL must not be empty.
            string strSQL = "SELECT "
                        + ReportBuilderString()
                        + mySelectedColSQL + ", "
                        + myCurrencyTypeSQL + ", "
                        + sumTotalAmount
                        + ", (SUM(v.Qty) * n.Rate) as BalanceCFQty "
                        + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                        + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
                        + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                        + myJoinSQL
                        + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                        + "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                        + " AND i.Cancelled = 'F' "
                        + "{1}"
                        + myWhereSQL
                        + " GROUP BY " + myGroupBySQL
                        + " ,n.Rate ";

            //Special Handling For POS
            if (String.Compare(docTable, "POS") == 0) {
                // This comparison is case-sensitive, so only the exact text "POS" takes this
                // branch; the callers in this class pass exactly that value.
                string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
                if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
                    strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
                }
                if (!strSQL.Contains("v.Location = l.Location")) {
                    strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
                }
                strSQL = string.Format(strSQL, strPOSJoin, "");

                strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
                strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

                strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

                strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
                strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");

            } else {
                strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
            }

            return strSQL;
        }

        /// <summary>
        /// Credit-note version with no placeholders and no POS handling: the text never goes
        /// through string.Format, and the detail filter is written in directly. BalanceCFQty counts
        /// only lines with GoodsReturn 'T'; other lines yield NULL from the CASE, which SUM
        /// ignores. The sum is negated, so returned goods reduce the carried quantity, and a group
        /// with no return lines gets NULL.
        /// </summary>
        public string ItemGroupSalesBFItemCodeCN(string docTable, string docDtlTable, string sumTotalAmount) {
            string strSQL = "SELECT "
                        + ReportBuilderString()
                        + mySelectedColSQL + ", "
                        + myCurrencyTypeSQL + ", "
                        + sumTotalAmount
                        + ", -(SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) * n.Rate) as BalanceCFQty "
                        + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                        + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode "
                        + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                        + myJoinSQL
                        + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                        + "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                        + " AND i.Cancelled = 'F' "
                        + "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') "
                        + myWhereSQL
                        + " GROUP BY " + myGroupBySQL
                        + " ,n.Rate ";

            return strSQL;
        }

        /// <summary>
        /// Debtor-and-item counterpart of ItemGroupSalesBFItemCode; unlike that method, POS is
        /// matched here in any letter case.
        /// </summary>
        public string DebtorItemGroupSalesBFItemCode(string docTable, string docDtlTable, string sumTotalAmount) {
            string strSQL = "SELECT "
                        + ReportBuilderString()
                        + mySelectedColSQL + ", "
                        + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
                        + ", (SUM(v.Qty) * n.Rate) as BalanceCFQty "
                    + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                        + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
                    + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                        + myJoinSQL
                        + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                        + "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                        + " AND i.Cancelled = 'F' "
                        + "{1}"
                        + myWhereSQL
                        + " GROUP BY " + myGroupBySQL
                        + " ,n.Rate ";

            //Special Handling For POS
            if (String.Compare(docTable, "POS", true) == 0) {
                string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
                if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
                    strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
                }
                if (!strSQL.Contains("v.Location = l.Location")) {
                    strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
                }
                // Both placeholders are filled exactly as in ItemGroupSalesBFItemCode, so the
                // rewrites see the same statement shape.
                strSQL = string.Format(strSQL, strPOSJoin, "");

                strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
                strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

                strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

                strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
                strSQL = strSQL.Replace("v.Location", "pt.Outlet");

				strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");

            } else {
                strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
            }

            return strSQL;
        }

        /// <summary>
        /// Debtor-and-item counterpart of ItemGroupSalesBFItemCodeCN, with the same return-only,
        /// negated quantity and the same fixed detail filter.
        /// </summary>
        public string DebtorItemGroupSalesBFItemCodeCN(string docTable, string docDtlTable, string sumTotalAmount) {
            string strSQL = "SELECT "
                        + ReportBuilderString()
                        + mySelectedColSQL + ", "
                        + myCurrencyTypeSQL + ", "
                    + sumTotalAmount
                        + ", -(SUM(CASE WHEN v.GoodsReturn='T' THEN v.Qty END) * n.Rate) as BalanceCFQty "
                    + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                        + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode "
                    + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                        + myJoinSQL
                        + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                        + "WHERE i.DocDate>=@FiscalStartDate AND i.DocDate<@FromDate"
                        + " AND i.Cancelled = 'F' "
                    + "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') "
                        + myWhereSQL
                        + " GROUP BY " + myGroupBySQL
                        + " ,n.Rate ";
            return strSQL;
        }

        /// <summary>
        /// Brought-forward item totals together with carried quantities. Invoices, cash sales,
        /// debit notes and POS use ItemGroupSalesBFItemCode, while credit notes use
        /// ItemGroupSalesBFItemCodeCN. For credit notes, the amount is negated by the "-" prefix
        /// and the quantity by that builder's own negation.
        /// </summary>
        public override void GetItemGroupSalesBFItemCode(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency) {

            string strSumTotalAmount = "";
            string strGroupBy = myGroupBySQL;
            if (IsShowLocalCurrency) {
                // string.Format with no arguments returns this brace-free text unchanged; the
                // expression is the same line-level local amount as in GetItemGroupSalesBF.
                string strExtraDiscountAmt = string.Format("v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)");
                strSumTotalAmount = "SUM(" + strExtraDiscountAmt + ") AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL ?? "";
            } else {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            string strSQL = "";
            if (IsIncludeIV == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBFItemCode(IVTABLENAME, "IVDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBFItemCode(IVTABLENAME, "IVDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCS == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBFItemCode(CSTABLENAME, "CSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBFItemCode(CSTABLENAME, "CSDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCN == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBFItemCodeCN(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + ItemGroupSalesBFItemCodeCN(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                }
            }

            if (IsIncludeDN == true) {
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBFItemCode(DNTABLENAME, "DNDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " Union ALL " + ItemGroupSalesBFItemCode(DNTABLENAME, "DNDTL", strSumTotalAmount);
                }
            }

            // The POS member again restores the saved grouping and uses the local currency
            // literal; ItemGroupSalesBFItemCode still appends n.Rate to that grouping.
            if (myIsPOSTableInstalled && myIsIncludeOS) {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = strGroupBy;
                if (strSQL == "") {
                    strSQL = ItemGroupSalesBFItemCode("POS", "POSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " Union ALL " + ItemGroupSalesBFItemCode("POS", "POSDTL", strSumTotalAmount);
                }
            }

            ExecuteSQL(myCmd, strSQL, tableName);
        }

        /// <summary>
        /// Debtor-and-item version of GetItemGroupSalesBFItemCode. It has the same member order and
        /// sign handling and uses the DebtorItemGroupSalesBFItemCode builders.
        /// </summary>
        public override void GetDebtorItemGroupSalesBFItemCode(string tableName, bool IsIncludeIV, bool IsIncludeCS, bool IsIncludeCN, bool IsIncludeDN, bool IsShowLocalCurrency) {

            string strSumTotalAmount = "";
            string strGroupBy = myGroupBySQL;
            if (IsShowLocalCurrency) {
                string strExtraDiscountAmt = string.Format("v.LocalSubTotalExTax-(ISNULL(v.ExtraDiscountAmt,0)*i.CurrencyRate)");
                strSumTotalAmount = "SUM(" + strExtraDiscountAmt + ") AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = myGroupBySQL ?? "";
            } else {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "ISNULL(i.CurrencyCode,'') AS CurrencyCode";
                myGroupBySQL = myGroupBySQL + ", i.CurrencyCode ";
            }
            string strSQL = "";
            if (IsIncludeIV == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBFItemCode(IVTABLENAME, "IVDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBFItemCode(IVTABLENAME, "IVDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCS == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBFItemCode(CSTABLENAME, "CSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBFItemCode(CSTABLENAME, "CSDTL", strSumTotalAmount);
                }
            }

            if (IsIncludeCN == true) {
                if (strSQL == "") {
                    // Credit notes go through the CN-specific builder, so their quantity counts
                    // only goods-return lines and is negated.
                    strSQL = DebtorItemGroupSalesBFItemCodeCN(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBFItemCodeCN(CNTABLENAME, "CNDTL", "-" + strSumTotalAmount);
                }
            }

            if (IsIncludeDN == true) {
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBFItemCode(DNTABLENAME, "DNDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBFItemCode(DNTABLENAME, "DNDTL", strSumTotalAmount);
                }
            }

            if (myIsPOSTableInstalled && myIsIncludeOS) {
                strSumTotalAmount = "SUM(v.SubTotalExTax) AS TotalAmount";
                myCurrencyTypeSQL = "'" + QuoteSqlLiteral(GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode) + "' AS CurrencyCode ";
                myGroupBySQL = strGroupBy;
                if (strSQL == "") {
                    strSQL = DebtorItemGroupSalesBFItemCode("POS", "POSDTL", strSumTotalAmount);
                } else {
                    strSQL = strSQL + " UNION ALL " + DebtorItemGroupSalesBFItemCode("POS", "POSDTL", strSumTotalAmount);
                }
            }

            ExecuteSQL(myCmd, strSQL, tableName);

        }


		#region ItemCode
 
		
		/// <summary>
		/// Period item query with carried quantity, wrapped in an outer query that re-aggregates by
		/// myOuterSelectedSQL and CurrencyCode. When docTable equals CNTABLENAME, only goods-return
		/// lines count toward the quantity. Unlike the brought-forward credit-note builder, that
		/// quantity is not negated here; the sign of the amount comes only from the sumTotalAmount
		/// the caller passes.
		/// </summary>
		public override void ItemGroupSalesItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) {

			string strCalcQty;
			if (docTable == CNTABLENAME) {
				strCalcQty = "CASE WHEN v.GoodsReturn='T' THEN v.Qty END";
			} else {
				strCalcQty = "v.Qty";
			}

			string strSQL = "SELECT "
				+ ReportBuilderString()
				+ mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
				+ sumTotalAmount
					+ ", (SUM(" + strCalcQty + ") * n.Rate) as BalanceCFQty "
                    + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                    + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
                    + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                    + myJoinSQL
                    + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
					+ "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate"
                    + " AND i.Cancelled = 'F' "
                    + "{1}"
                    + myWhereSQL
                    + " GROUP BY " + myGroupBySQL
                    + " ,n.Rate ";
            // The inner statement becomes derived table A, and the outer query reads it through
            // the aliases TotalAmount, BalanceCFQty and CurrencyCode. This merges the inner rows
            // split by n.Rate back into one row per outer key. myOuterSelectedSQL must be empty or
            // end with a comma, because CurrencyCode follows it directly: "a, " gives SELECT a,
            // CurrencyCode ... GROUP BY a,  CurrencyCode.
            strSQL = "SELECT " + myOuterSelectedSQL +
                   "CurrencyCode " +
                   ",Sum(TotalAmount) AS TotalAmount " +
                   ",Sum(BalanceCFQty) as BalanceCFQty " +
                   "From (" + strSQL + ") AS A " + "GROUP BY " + myOuterSelectedSQL
            + " CurrencyCode";
			//Special Handling For POS
			if (String.Compare(docTable, "POS", true) == 0) {
				string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
				if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
					strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
				}
				if (!strSQL.Contains("v.Location = l.Location")) {
					strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
				}
				// Formatting after the wrap still works because the placeholders now sit inside
				// the derived table's text.
				strSQL = string.Format(strSQL, strPOSJoin, "");

				strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                // As in the header queries, the inclusive @ToDate bound becomes an exclusive
                // @POSToDate bound on CreatedTime, and this happens before the general date
                // rewrite.
                strSQL = strSQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
				strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
				strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

				strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
				strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

				strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
				strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");                
			} else {
				// Non-POS tables get the package and DtlType line filter inside the derived table.
				strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
			}
			ExecuteSQL(myCmd, strSQL, dataTableName);
		}

        
        /// <summary>
        /// Debtor-and-item counterpart of ItemGroupSalesItemCode, here multiplying by the rate
        /// inside SUM. Because n.Rate is also grouped, each group has a single rate and the result
        /// matches SUM(qty) times rate. For example, lines of 2 and 3 at rate 12 give 24 + 36 = 60.
        /// </summary>
        public override void DebtorItemGroupSalesItemCode(string docTable, string docDtlTable, string dataTableName, string sumTotalAmount) {

            string strCalcQty;
            if (docTable == CNTABLENAME) {
                strCalcQty = "CASE WHEN v.GoodsReturn='T' THEN v.Qty END";
            } else {
                strCalcQty = "v.Qty";
            }

            string strSQL = "SELECT "
                + ReportBuilderString()
                + mySelectedColSQL + ", "
                    + myCurrencyTypeSQL + ", "
                + sumTotalAmount
                    + ", (SUM(" + strCalcQty + " * n.Rate)) as BalanceCFQty "
                    + " FROM " + docDtlTable + " v INNER JOIN " + docTable + " i ON i.DocKey = v.DocKey"
                    + " LEFT OUTER JOIN debtor d ON d.AccNo = i.DebtorCode {0}"
                    + "LEFT OUTER JOIN Item m ON m.ItemCode = v.ItemCode "
                    + myJoinSQL
                    + "LEFT OUTER JOIN ItemUOM n on n.ItemCode = v.ItemCode AND v.UOM = n.UOM "
                    + "WHERE i.DocDate>=@FromDate AND i.DocDate<=@ToDate"
                    + " AND i.Cancelled = 'F' "
                    + "{1}"
                    + myWhereSQL
                    + " GROUP BY " + myGroupBySQL
                    + " ,n.Rate ";
            // The outer re-aggregation and its rule for myOuterSelectedSQL are the same as in
            // ItemGroupSalesItemCode.
            strSQL = "SELECT " + myOuterSelectedSQL +
                   "CurrencyCode " +
                   ",Sum(TotalAmount) AS TotalAmount " +
                   ",Sum(BalanceCFQty) as BalanceCFQty " +
                   "From (" + strSQL + ") AS A " + "GROUP BY " + myOuterSelectedSQL
            + " CurrencyCode";
            //Special Handling For POS
            if (String.Compare(docTable, "POS", true) == 0) {
                string strPOSJoin = "LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = i.TerminalID ";
                if (!strSQL.Contains("s.SalesAgent = i.SalesAgent")) {
                    strPOSJoin += "LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL ";
                }
                if (!strSQL.Contains("v.Location = l.Location")) {
                    strPOSJoin += "LEFT OUTER JOIN Location l ON l.Location IS NULL ";
                }
                strSQL = string.Format(strSQL, strPOSJoin, "");

                strSQL = strSQL.Replace("i.SalesLocation", "pt.Outlet");
                // The exclusive POS upper bound is applied before the general date rewrite, as in
                // the other period queries.
                strSQL = strSQL.Replace("i.DocDate<=@ToDate", "i.CreatedTime<@POSToDate");
                strSQL = strSQL.Replace("i.DocDate", "i.CreatedTime");
                strSQL = strSQL.Replace("s.SalesAgent = i.SalesAgent", "s.SalesAgent IS NULL");
                strSQL = strSQL.Replace("i.SalesAgent", "s.SalesAgent");

                strSQL = strSQL.Replace("b.BranchCode = i.BranchCode", "b.BranchCode IS NULL");
                strSQL = strSQL.Replace("i.BranchCode", "b.BranchCode");

                strSQL = strSQL.Replace("v.Location = l.Location", "l.Location IS NULL");
                strSQL = strSQL.Replace("v.Location", "pt.Outlet");

                strSQL = strSQL.Replace("i.CurrencyCode", "d.CurrencyCode");
                strSQL = strSQL.Replace("i.Cancelled = 'F'", "i.Cancelled = 'F' AND (v.TypeOfStockIn IS NULL OR v.TypeOfStockIn <> 'T') AND v.DtlType NOT IN ('M','V','D')");
            } else {
                strSQL = string.Format(strSQL, "", "AND v.PackageDocKey IS NULL AND v.DtlType NOT IN('V','D') ");
            }
            ExecuteSQL(myCmd, strSQL, dataTableName);
        }
		#endregion
		#endregion
		#region ExcuteSqlString
		/// <summary>
		/// Runs cmdTxt on cmd over a new connection built from myDBSetting and fills dataTableName
		/// in mySalesAnalysisByDocumentDataSet. Only the connection, text and timeout of cmd are
		/// replaced here, so any parameters the SQL uses must already be on it.
		/// </summary>
		private void ExecuteSQL(SqlCommand cmd, string cmdTxt, string dataTableName) {
            SqlConnection sqlconn = new SqlConnection(myDBSetting.ConnectionString);
            cmd.Connection = sqlconn;
            cmd.CommandText = cmdTxt;
            // The timeout comes from myGeneralSetting.SearchCommandTimeout and is in seconds, as
            // SqlCommand defines it.
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			try {
                // The connection is opened explicitly, so Fill leaves it open and the finally
                // block is what closes it.
                sqlconn.Open();

                SqlDataAdapter sqlDA = new SqlDataAdapter(cmd);
                // Fill adds the result rows to the named table and creates the table if the
                // dataset does not have it; rows already there are not cleared by this method.
                sqlDA.Fill(mySalesAnalysisByDocumentDataSet, dataTableName);
			} catch (SqlException ex) {
                // Only SqlException goes to the shared handler; any other exception type
                // propagates to the caller after the finally block has run.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            } finally {
                // Runs on both success and failure, so each call releases its own connection. cmd
                // keeps a reference to the disposed connection until the next call replaces it.
                sqlconn.Close();
                sqlconn.Dispose();
			} 
		}
		#endregion
	}
}
