/*
 * Fills the profit and loss report's DataSet from SQL Server with one query per sales document
 * type: IV, CS, DN, CN and, when the POS table is installed, POS documents. All results are
 * appended into a shared table. QueryMain picks a per-document query, using header totals by
 * default or totals summed from detail lines when the filter text refers to B.DeptNo or B.ProjNo.
 * QueryMainControl loads line-level rows instead. Each query gets its own SqlCommand, because
 * GetDate adds parameters to the command it is given and the filter builders receive that command
 * too. All commands in a method share one connection that is opened once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;



namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
	#region Class ProfitLossOfDocumentSQL Databse Modules

	/// <summary>
	/// SQL Server side of the report: reads the my* filter, date and option fields and writes its
	/// results into myDsProfitLossOfDocument under DEBTORTABLENAME or PROFITLOSSTABLENAME.
	/// </summary>
	public class ProfitLossOfDocumentSQL : ProfitLossOfDocument
	{
		#region Internal Constructors

		/// <summary>
		/// Internal, so instances can only be created inside this assembly; it adds no state of its
		/// own beyond what base() sets up.
		/// </summary>
		internal ProfitLossOfDocumentSQL()
			: base()
		{
		}

		#endregion
		#region Protected Methods
		/// <summary>
		/// Loads IV headers, with their currency, sales agent, debtor and area rows, for the debtor
		/// codes held in myDebtorCode into DEBTORTABLENAME.
		/// </summary>
		protected override void QueryDebtorTable()
		{
			// The whole debtor list travels as a single @DebtorList string that LIST2 splits on
			// the server, so the SQL text stays the same however many codes are selected.
			string strSQL = "SELECT * FROM IV A INNER JOIN Currency B on A.CurrencyCode = B.Currencycode LEFT OUTER JOIN SalesAgent C on A.SalesAgent = C.SalesAgent LEFT OUTER JOIN Debtor D on A.DebtorCode = D.AccNo LEFT OUTER JOIN Area E on D.AreaCode = E.AreaCode WHERE DebtorCode IN (SELECT * FROM LIST2(@DebtorList))";
			// The cast to string[] requires every element of myDebtorCode to be a string; a
			// non-string element makes ToArray throw before any SQL runs.
			myDBSetting.LoadDataSet(myDsProfitLossOfDocument, DEBTORTABLENAME, strSQL, false, new SqlParameter("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])myDebtorCode.ToArray(typeof(string)))));
		}

		/// <summary>
		/// Returns the local-currency columns for one detail line, used by QueryMainControl for IV,
		/// CS and DN. The leading comma lets it be appended directly after the document-currency
		/// Markup column. Example: LocalSubTotalExTax 1000, ExtraDiscountAmt 20, CurrencyRate 4.5,
		/// LocalTotalCost 600, LocalFOCTotalCost 10 gives LocalSubtotal 1000 - 90 = 910,
		/// LocalTotalCost 610, LocalProfit 300, LocalMargin about 32.97 and LocalMarkup about
		/// 49.18.
		/// </summary>
		private string GetLocalCurrencyString()
		{
			string strSQL = string.Empty;

			// ExtraDiscountAmt is in document currency, so it is multiplied by the header rate
			// before being taken off the local subtotal. ISNULL makes a missing discount or rate
			// count as 0 instead of turning the subtotal null. The CASE branches return 0 rather
			// than dividing by a zero subtotal or cost.
			strSQL += ",B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)) AS LocalSubtotal,(COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) as LocalTotalCost" +
			" , (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))- (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) As LocalProfit" +
			", CASE When(B.LocalSubTotalExTax IS NULL) or (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)) =0) THEN 0 ELSE (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)) - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) *100 END AS LocalMargin" +
			", CASE When ((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) =0) THEN 0 ELSE (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)) - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / (COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) *100 END AS LocalMarkup ";
			return strSQL;
		}


		/// <summary>
		/// Returns local-currency columns taken straight from the document header
		/// (A.LocalAnalysisNetTotal and A.LocalTotalCost). Because nothing is aggregated, it fits
		/// the SELECT DISTINCT queries that join headers to detail lines without GROUP BY. Example:
		/// net 500 and cost 400 give profit 100, margin 20 and markup 25.
		/// </summary>
		private string GetLocalCurrencyMasterStringLocalAnalysisNetTotal()
		{
			string strSQL = string.Empty;

			// A null LocalAnalysisNetTotal yields a null LocalSubtotal and LocalProfit, while
			// LocalMargin falls to 0. A null or zero cost makes LocalMarkup 0.
			strSQL += ",A.LocalAnalysisNetTotal AS LocalSubtotal, COALESCE(A.LocalTotalCost, 0) as LocalTotalCost" +
			" , (A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) As LocalProfit" +
			", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0 ELSE ((A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / A.LocalAnalysisNetTotal) *100 END AS LocalMargin" +
			", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) THEN 0 ELSE ((A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / COALESCE(A.LocalTotalCost, 0)) *100 END AS LocalMarkup ";
			return strSQL;
		}


		/// <summary>
		/// Aggregated version of GetLocalCurrencyString for QueryMainSubtotal, where detail lines
		/// are summed per document under GROUP BY. Example: two lines of local subtotal 300 and
		/// 200, each with a discount of 10 at rate 2, give LocalSubtotal (300 - 20) + (200 - 20) =
		/// 460.
		/// </summary>
		private string GetLocalCurrencyMasterString()
		{
			string strSQL = string.Empty;

			// A.CurrencyRate sits inside each SUM, so every line's discount is converted at its
			// document's rate before summing. This keeps the expression valid under the GROUP BY
			// of the calling queries.
			strSQL += ",SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) AS LocalSubtotal,(COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost" +
			" , (SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) As LocalProfit" +
			", CASE When(SUM(B.LocalSubTotalExTax) IS NULL) or (SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) = 0) THEN 0 ELSE (SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) *100 END AS LocalMargin" +
			", CASE When ((COALESCE(SUM(B.LocalTotalCost), 0) + COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0) THEN 0 ELSE (SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) + COALESCE(SUM(B.LocalFOCTotalCost), 0)) *100 END AS LocalMarkup ";
			return strSQL;
		}

		/// <summary>
		/// Builds an inclusive DocDate range for whichever of myFromDate and myEndDate is set, and
		/// adds the matching parameters to cmd. It returns an empty string when neither bound
		/// applies. Each command needs its own call, because a parameter added here belongs only to
		/// the command passed in.
		/// </summary>
		private string GetDate(SqlCommand cmd)
		{
			String strFilterDate;

			strFilterDate = String.Empty;

			if (myFromDate != null)
			{
				strFilterDate = strFilterDate + "A.DocDate >= @FromDate";
				cmd.Parameters.AddWithValue("@FromDate", myFromDate);
			}
			if (myEndDate != null)
			{
				// The AND is only needed when a from-date condition already precedes it. Example:
				// both bounds set give "A.DocDate >= @FromDate AND  A.DocDate <= @EndDate".
				if (strFilterDate.Length > 0)
					strFilterDate = strFilterDate + " AND ";

				strFilterDate = strFilterDate + " A.DocDate <= @EndDate";
				cmd.Parameters.AddWithValue("@EndDate", myEndDate);
			}
			return strFilterDate;
		}

		/// <summary>
		/// Same range as GetDate, but on A.CreatedTime, which is used for POS documents. It takes
		/// the command the POS batch will run on.
		/// </summary>
		private string GetDate5(SqlCommand myCmd)
		{
			String strFilterDate;

			strFilterDate = String.Empty;

			if (myFromDate != null)
			{
				strFilterDate = strFilterDate + "A.CreatedTime >= @FromDate";
				myCmd.Parameters.AddWithValue("@FromDate", myFromDate);
			}

			if (myEndDate != null)
			{
				if (strFilterDate.Length > 0)
					strFilterDate = strFilterDate + " AND ";

				// CreatedTime carries a time of day, so the end bound is exclusive at midnight
				// after myEndDate's date. Example: an end date of the 31st becomes CreatedTime <
				// the 1st at 00:00, which keeps sales made late on the 31st.
				strFilterDate = strFilterDate + " A.CreatedTime < @EndDate";
				myCmd.Parameters.AddWithValue("@EndDate", myEndDate.Date.AddDays(1));
			}
			return strFilterDate;
		}

		/// <summary>
		/// Maps myIsPrintCancelled to a condition on the Cancelled flag ('F' or 'T'). It returns an
		/// empty string for All or any other value. The text starts with " AND ", so it must follow
		/// an existing condition.
		/// </summary>
		private string WhereMasterSql()
		{
			String strCancelledSQL;

			strCancelledSQL = "";

			if (myIsPrintCancelled == SearchFilter.CancelledDocumentOption.UnCancelled)
			{
				// Cancelled is unqualified, so it binds to whichever table in the FROM clause has
				// that column. A new join that also brings a Cancelled column would make the name
				// ambiguous.
				strCancelledSQL = " AND Cancelled = 'F' ";
			}
			else if (myIsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
			{
				strCancelledSQL = " AND Cancelled = 'T' ";
			}
			else if (myIsPrintCancelled == SearchFilter.CancelledDocumentOption.All)
			{
				strCancelledSQL = "";
			}

			return strCancelledSQL;
		}

		/// <summary>
		/// Credit note version of GetLocalCurrencyString for QueryMainControl. Amounts are negated,
		/// and cost is rebuilt from UnitCost * Qty + FOCUnitCost * FOCQty converted by the header
		/// rate. Example: LocalSubTotalExTax 200, no discount, UnitCost 30, Qty 4, no FOC, rate 1
		/// gives LocalSubtotal -200, LocalTotalCost -120, LocalProfit -80, LocalMargin 40 and
		/// LocalMarkup about 66.67. The ratios come out positive because both operands are
		/// negative.
		/// </summary>
		private string GetLocalCurrencyString1()
		{
			string strSQL = string.Empty;


			// B.Qty is not wrapped in COALESCE, so a null Qty makes the cost product null, along
			// with every column derived from it.
			strSQL += ",-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) as LocalSubtotal, -((COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))* A.CurrencyRate) as LocalTotalCost" +
			", (-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) As LocalProfit" +
			", CASE When(B.LocalSubTotalExTax IS NULL) or (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)) = 0) THEN 0 ELSE ((-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / -(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)))) *100 END AS LocalMargin" +
			", CASE When((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate = 0) THEN 0 ELSE ((-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / ((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate)) *100 END AS LocalMarkup ";
			return strSQL;
		}


		/// <summary>
		/// Aggregated credit note version for QueryMainSubtotal, negating summed line subtotals and
		/// summed unit-cost totals. Where A.CurrencyRate multiplies a SUM from outside, the query
		/// stays valid only while A.CurrencyRate remains in the caller's GROUP BY list.
		/// </summary>
		private string GetLocalCurrencyMasterString1()
		{
			string strSQL = string.Empty;

			strSQL += ",-SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) as LocalSubtotal, -SUM((COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))* A.CurrencyRate) as LocalTotalCost" +
			", (-SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) As LocalProfit" +
			", CASE When(SUM(B.LocalSubTotalExTax) IS NULL) or (SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) = 0) THEN 0 ELSE ((-SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / -SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0)))) *100 END AS LocalMargin" +
			", CASE When (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate = 0) THEN 0 ELSE ((-SUM(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*ISNULL(A.CurrencyRate,0))) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate)) *100 END AS LocalMarkup ";
			return strSQL;
		}


		/// <summary>
		/// Header-level credit note version that negates A.LocalAnalysisNetTotal and
		/// A.LocalTotalCost. Example: net 500 and cost 400 give LocalSubtotal -500, LocalTotalCost
		/// -400, LocalProfit -100, LocalMargin 20 and LocalMarkup 25, so margin and markup keep the
		/// same sign as for a sale.
		/// </summary>
		private string GetLocalCurrencyMasterStringLocalAnalysisNetTotal1()
		{
			string strSQL = string.Empty;

			// The margin and markup guards test the raw header columns for null or zero before
			// dividing, so a missing total or cost yields 0 instead of an error.
			strSQL += ",-(A.LocalAnalysisNetTotal) as LocalSubtotal, -(COALESCE(A.LocalTotalCost, 0)) as LocalTotalCost" +
			", -(A.LocalAnalysisNetTotal) - (-(COALESCE(A.LocalTotalCost, 0))) As LocalProfit" +
			", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0 ELSE ((-A.LocalAnalysisNetTotal - (-COALESCE(A.LocalTotalCost, 0))) / -(A.LocalAnalysisNetTotal)) *100 END AS LocalMargin" +
			", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) THEN 0 ELSE ((-A.LocalAnalysisNetTotal - (-COALESCE(A.LocalTotalCost, 0))) / (-COALESCE(A.LocalTotalCost, 0))) *100 END AS LocalMarkup ";
			return strSQL;
		}

		/// <summary>
		/// Collects every non-null filter into one SearchCriteria and turns it into SQL for cmd. A
		/// document-number filter is added only when docType matches, its include flag is on and
		/// the filter exists, so DocumentType.None adds none of them. The result has no leading
		/// AND; callers add it.
		/// </summary>
		private string GetWhereSql(SqlCommand cmd, String salesAgentColumnName, DocumentType docType)
		{
			CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();

			if (myDebtorFilter != null)
				criteria.AddFilter(myDebtorFilter);

			if (myAreaFilter != null)
				criteria.AddFilter(myAreaFilter);

			if (myCurrencyFilter != null)
				criteria.AddFilter(myCurrencyFilter);

			if (myDebtorTypeFilter != null)
				criteria.AddFilter(myDebtorTypeFilter);

			if (mySalesAgentFilter != null)
				criteria.AddFilter(mySalesAgentFilter);

			if (myProjectNoFilter != null)
				criteria.AddFilter(myProjectNoFilter);

			if (myDepartmentNoFilter != null)
				criteria.AddFilter(myDepartmentNoFilter);

            if (mySalesLocationFilter != null)
                criteria.AddFilter(mySalesLocationFilter);

            // Only the number filter of the document type being queried is applied. For example,
            // an invoice-number filter never reaches the CS, DN or CN queries.
            if (docType == DocumentType.IV && myIncludeIV && myInvoiceFilter != null)
				criteria.AddFilter(myInvoiceFilter);

			if (docType == DocumentType.CS && myIncludeCS && myCashSaleFilter != null)
				criteria.AddFilter(myCashSaleFilter);

			if (docType == DocumentType.DN && myIncludeDN && myDebitNoteFilter != null)
				criteria.AddFilter(myDebitNoteFilter);

			if (docType == DocumentType.CN && myIncludeCN && myCreditNoteFilter != null)
				criteria.AddFilter(myCreditNoteFilter);

			if (docType == DocumentType.OS && myIncludePOS && myPOSFilter != null)
				criteria.AddFilter(myPOSFilter);

			// Both builders are handed the command that the SQL will run on, so the returned text
			// belongs with that command and cannot be reused on another one.
			string strSearchCriteria = criteria.BuildSQL(cmd);  
			// Adds the current user's sales agent restriction, written against
			// salesAgentColumnName. POS callers pass the alias that their own query gives the
			// SalesAgent table.
			string salesAgentSQL = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);

			// Joins the two parts with AND when both are present. When only one part is present it
			// is returned on its own, and when neither is present the result is empty.
			if (strSearchCriteria.Length > 0)
			{
				if (salesAgentSQL.Length > 0)
					strSearchCriteria += " AND " + salesAgentSQL;

				return strSearchCriteria;
			}
			else
			{
				if (salesAgentSQL.Length > 0)
					return String.Empty + salesAgentSQL;
				else
					return String.Empty;
			}
		}

		/// <summary>
		/// Builds one row per document from header totals (LocalAnalysisNetTotal, LocalTotalCost)
		/// for each selected document type and appends all rows to DEBTORTABLENAME. The INNER JOIN
		/// to detail lines leaves out documents that have no lines. SELECT DISTINCT then collapses
		/// the per-line rows back to one per document, since only header columns are selected.
		/// </summary>
		protected override void QueryMainLocalAnalysisNetTotal()
		{
			// A single connection serves all five commands; it is opened in the try block and
			// closed and disposed in finally.
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();

			myCmd.CommandTimeout = myDBSetting.CommandTimeOut;

			// IV filter and sales agent SQL, written against the A.SalesAgent header column.
			string strSearchCriteria = GetWhereSql(myCmd, "A.SalesAgent", DocumentType.IV);
			myCmd.Connection = myConnection;

			// The prefix lets the criteria follow the date range produced by GetDate.
			if (strSearchCriteria.Length != 0)
				strSearchCriteria = " AND " + strSearchCriteria;


			// CS gets a separate command, so its filter parameters do not clash with the IV
			// command's parameters of the same name.
			SqlCommand myCmd1 = new SqlCommand();
			myCmd1.CommandTimeout = myDBSetting.CommandTimeOut;

			string strSearchCriteria1 = GetWhereSql(myCmd1, "A.SalesAgent", DocumentType.CS);
			myCmd1.Connection = myConnection;

			if (strSearchCriteria1.Length != 0)
				strSearchCriteria1 = " AND " + strSearchCriteria1;



			SqlCommand myCmd2 = new SqlCommand();
			myCmd2.CommandTimeout = myDBSetting.CommandTimeOut;

			string strSearchCriteria2 = GetWhereSql(myCmd2, "A.SalesAgent", DocumentType.DN);
			myCmd2.Connection = myConnection;

			if (strSearchCriteria2.Length != 0)
				strSearchCriteria2 = " AND " + strSearchCriteria2;



			SqlCommand myCmd3 = new SqlCommand();
			myCmd3.CommandTimeout = myDBSetting.CommandTimeOut;


			string strSearchCriteria3 = GetWhereSql(myCmd3, "A.SalesAgent", DocumentType.CN);
			myCmd3.Connection = myConnection;

			if (strSearchCriteria3.Length != 0)
				strSearchCriteria3 = " AND " + strSearchCriteria3;


			SqlCommand myCmd4 = new SqlCommand();
			myCmd4.CommandTimeout = myDBSetting.CommandTimeOut;

			// The POS query reads from a temp table aliased m and from lookup tables aliased t, P,
			// DT and C. The column references produced by the document filters are therefore
			// rewritten to those aliases below.
			string strSearchCriteria4 = GetWhereSql(myCmd4, "C.SalesAgent", DocumentType.OS);
			myCmd4.Connection = myConnection;

			if (strSearchCriteria4.Length != 0)
			{
				// Each Replace works on exact text, so a filter that writes a column with a
				// different alias or spelling is not mapped and will not resolve in the POS
				// statement. Example: "A.SalesLocation = @p" becomes "t.Outlet = @p".
				if (strSearchCriteria4.Contains("A.SalesLocation"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesLocation", "t.Outlet");

				if (strSearchCriteria4.Contains("B.ProjNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.ProjNo", "P.ProjNo");

				if (strSearchCriteria4.Contains("B.DeptNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.DeptNo", "DT.DeptNo");

				if (strSearchCriteria4.Contains("A.SalesAgent"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesAgent", "C.SalesAgent");

				if (strSearchCriteria4.Contains("A.DocNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.DocNo", "m.DocNo");
			}



			// Example: both dates set plus an agent restriction give "WHERE A.DocDate >= @FromDate
			// AND  A.DocDate <= @EndDate AND <criteria>". The parameters land on myCmd, which runs
			// this text.
			string strFilterDate = GetDate(myCmd) + strSearchCriteria;

			if (strFilterDate.Length > 0)
				strFilterDate = "WHERE " + strFilterDate;

			string strFilterDate1 = GetDate(myCmd1) + strSearchCriteria1;


			if (strFilterDate1.Length > 0)
				strFilterDate1 = "WHERE " + strFilterDate1;




			string strFilterDate2 = GetDate(myCmd2) + strSearchCriteria2;

			if (strFilterDate2.Length > 0)
				strFilterDate2 = "WHERE " + strFilterDate2;




			string strFilterDate3 = GetDate(myCmd3) + strSearchCriteria3;

			if (strFilterDate3.Length > 0)
				strFilterDate3 = "WHERE " + strFilterDate3;



			// POS has no date part here; its date range is placed inside the temp-table statement
			// through GetDate5.
			string strFilterDate4 = strSearchCriteria4;

			if (strFilterDate4.Length > 0)
				strFilterDate4 = "WHERE " + strFilterDate4;


			string InvoiceString = string.Empty;
			string CashSaleString = string.Empty;
			string DebitNoteString = string.Empty;
			string CreditNoteString = string.Empty;
			string POSString = string.Empty;


			// True only when none of IV, CS, DN and CN is selected. An installed and included POS
			// type then counts as a selection.
			bool noDocTypeSelected = (myIncludeIV == false && myIncludeCS == false && myIncludeDN == false && myIncludeCN == false);

			if (noDocTypeSelected && myIsPOSTableInstalled && myIncludePOS)
				noDocTypeSelected = false;

			// With nothing selected, the IV query still runs as TOP 0, so Fill creates the table's
			// columns without adding any rows.
			if (myIncludeIV | noDocTypeSelected)
			{
				if (noDocTypeSelected)
					InvoiceString = "SELECT TOP 0 A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, ";
				else
					InvoiceString = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, ";

				// Document-currency columns are the local header totals divided by CurrencyRate,
				// and 0 is returned when the rate is null or 0. Example: LocalAnalysisNetTotal 450
				// and LocalTotalCost 360 at rate 4.5 give Subtotal 100, TotalCost 80, Profit 20,
				// Margin 20 and Markup 25; the rate cancels out of both ratios.
				InvoiceString = InvoiceString + " A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
				" Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, " +
				" F.Description As DebtorTypeDescription,A.BranchCode, G.BranchName, " +
				" DocType = 'IV', A.Cancelled, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalTotalCost,0) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate END AS Profit" +
				", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0 ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate)*100 END AS Margin" +
				", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0 ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalTotalCost,0) / A.CurrencyRate)*100 END AS Markup " +
				GetLocalCurrencyMasterStringLocalAnalysisNetTotal() +

				"FROM IV A " +
				"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
				"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
				"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
				"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
				"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
				"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
				"INNER JOIN IVDTL B ON A.Dockey = B.Dockey " +

				strFilterDate +
				WhereMasterSql();
			}

			// Same shape as the IV query but over CS and CSDTL. It has no TOP 0 form, because the
			// empty-selection case is served by the IV query.
			if (myIncludeCS)
			{
				CashSaleString = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
				" Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, " +
				"DocType = 'CS', A.Cancelled, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalTotalCost, 0) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate END AS Profit" +
				", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) *100 END AS Margin" +
				", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalTotalCost,0) / A.CurrencyRate) *100 END AS Markup" +
				GetLocalCurrencyMasterStringLocalAnalysisNetTotal() +

				"FROM CS A " +
				"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
				"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
				"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
				"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
				"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
				"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
				"INNER JOIN CSDTL B ON A.Dockey = B.Dockey " +

				strFilterDate1 +
				WhereMasterSql();
			}

			// Same shape as the IV query over DN and DNDTL, with DocType 'DN'.
			if (myIncludeDN)
			{
				DebitNoteString = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
				"Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, " +
				"DocType = 'DN', A.Cancelled, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate END AS Profit" +
				", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) *100 END AS Margin" +
				", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) / (COALESCE(A.LocalTotalCost, 0) / A.CurrencyRate) *100 END AS Markup" +
				GetLocalCurrencyMasterStringLocalAnalysisNetTotal() +

				"FROM DN A " +
				"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
				"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
				"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
				"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
				"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
				"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
				"INNER JOIN DNDTL B ON A.Dockey = B.Dockey " +

				strFilterDate2 +
				WhereMasterSql();
			}

			// Credit notes negate Subtotal, TotalCost and Profit, and use the negating header
			// helper for the local columns. Margin and Markup keep a positive sign for a
			// profitable note because numerator and denominator are both negated.
			if (myIncludeCN)
			{
				CreditNoteString = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
				"Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation,  E.Description as AreaCodeDescription, F.Description as DebtorTypeDescription, A.BranchCode, G.BranchName, " +
				"DocType = 'CN', A.Cancelled, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE -(COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) END AS Subtotal, -((COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) AS TotalCost" +
				", -(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate AS Profit" +
				", CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0 ELSE ((((-(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / -(COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate))) *100)END AS Margin" +
				", CASE When(A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) THEN 0 ELSE ((((-(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / -(COALESCE(A.LocalTotalCost,0) / A.CurrencyRate))) *100)END AS Markup" +
				GetLocalCurrencyMasterStringLocalAnalysisNetTotal1() +

				"FROM CN A INNER JOIN Currency ON A.CurrencyCode = Currency.Currencycode " +
				"LEFT OUTER JOIN SalesAgent C ON A.SalesAgent = C.SalesAgent " +
				"left outer join Debtor on A.DebtorCode = Debtor.AccNo " +
				"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
				"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
				"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
				"INNER JOIN CNDTL B ON A.Dockey = B.Dockey " +
				strFilterDate3 +
				WhereMasterSql();
			}

			// POS data comes from a two-statement batch. The first statement copies POS headers in
			// the CreatedTime range that match the cancelled option and have TotalExTax > 0 into
			// #Temp. The second joins #Temp to the local currency row and to the lookups. Because
			// SELECT INTO creates #Temp, running the batch twice on one open session fails, since
			// the table already exists.
			if (myIsPOSTableInstalled && myIncludePOS)
			{
				POSString = "SELECT A.DocKey, A.DocNo, A.CreatedTime AS DocDate, A.DebtorCode, A.Cancelled, A.TotalExTax, A.LocalTotalCost, A.TerminalID INTO #Temp" +
				" FROM POS A" +
				" WHERE " + GetDate5(myCmd4) + WhereMasterSql() + " AND A.TotalExTax > 0 \r\n";

				// POS totals are treated as local currency. The document-currency columns divide
				// by the local currency's BankSellRate, and 0 is returned when that rate is
				// missing or 0. The joins with "IS NULL" conditions attach the SalesAgent, Project
				// and Dept columns to every row, so that the rewritten filter references
				// (C.SalesAgent, P.ProjNo, DT.DeptNo) resolve. Those columns match only rows whose
				// key is null.
				POSString = POSString + "SELECT m.*, Debtor.CompanyName AS DebtorName, 'Point Of Sales' AS Description, C.SalesAgent, C.Description as SalesAgentDescription, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate AS CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, t.Outlet AS SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, DocType = 'OS'" +
				", CASE When COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.TotalExTax,0) / Currency.BankSellRate END AS Subtotal, CASE When COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.LocalTotalCost,0) / Currency.BankSellRate END AS TotalCost" +
				", CASE When COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate END AS Profit" +
				", CASE When COALESCE(m.TotalExTax,0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE ((COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate)/(COALESCE(m.TotalExTax,0) / Currency.BankSellRate)*100 END AS Margin" +
				", CASE When COALESCE(m.LocalTotalCost,0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE ((COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate)/(COALESCE(m.LocalTotalCost,0) / Currency.BankSellRate)*100 END AS Markup" +
				", m.TotalExTax AS LocalSubtotal, COALESCE(m.LocalTotalCost, 0) as LocalTotalCost, (m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) As LocalProfit" +
				", CASE When COALESCE(m.TotalExTax,0)=0 THEN 0 ELSE ((m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) / m.TotalExTax) *100 END AS LocalMargin" +
				", CASE When COALESCE(m.LocalTotalCost,0)=0 THEN 0 ELSE ((m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) / m.LocalTotalCost) *100 END AS LocalMarkup" +
				" FROM #Temp m INNER JOIN Currency on Currency.Currencycode=@LocalCurrencyCode" +
				" LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID" +
				" LEFT OUTER JOIN SalesAgent C ON C.SalesAgent IS NULL" +
				" LEFT OUTER JOIN Debtor on m.DebtorCode = Debtor.AccNo" +
				" LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode" +
				" LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType" +
				" LEFT OUTER JOIN Project P ON P.ProjNo IS NULL" +
				" LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL " +

				strFilterDate4;
				// Added after GetDate5 has put the date parameters on myCmd4, so the whole batch
				// runs on one command. A null local currency code becomes an empty string, and
				// then the INNER JOIN keeps only rows where a Currency row has an empty code.
				myCmd4.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
			}

			// Each Fill appends to the same table, and DataAdapter matches columns by name. A
			// column that one document type lacks is added to the table and left DBNull for the
			// other rows; for example, POS rows have no BranchCode.
			try
			{

				myConnection.Open();

				if (myIncludeIV | noDocTypeSelected)
				{
					myCmd.CommandText = InvoiceString;
					myCmd.Connection = myConnection;

					SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
					myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
				}
				if (myIncludeCS)
				{
					myCmd1.CommandText = CashSaleString;
					myCmd1.Connection = myConnection;

					SqlDataAdapter myDA1 = new SqlDataAdapter(myCmd1);
					myDA1.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
				}
				if (myIncludeDN)
				{
					myCmd2.CommandText = DebitNoteString;
					myCmd2.Connection = myConnection;

					SqlDataAdapter myDA2 = new SqlDataAdapter(myCmd2);

					myDA2.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
				}
				if (myIncludeCN)
				{
					myCmd3.CommandText = CreditNoteString;
					myCmd3.Connection = myConnection;

					SqlDataAdapter myDA3 = new SqlDataAdapter(myCmd3);

					myDA3.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
				}
				if (myIsPOSTableInstalled && myIncludePOS)
				{
					myCmd4.CommandText = POSString;
					myCmd4.Connection = myConnection;

					SqlDataAdapter myDA4 = new SqlDataAdapter(myCmd4);

					myDA4.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
				}
			}
			catch (SqlException eSQL)
			{
				CYDETOR.Data.DataError.HandleSqlException(eSQL);
				throw eSQL;
			}

			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		/// <summary>
		/// Builds one row per document by summing detail lines under GROUP BY. QueryMain uses it
		/// when the filter text refers to detail columns, because the header totals used elsewhere
		/// cover the whole document rather than the filtered lines. Results go to DEBTORTABLENAME.
		/// Example: two IV lines with SubTotalExTax 60 and 40, no discount, local costs 135 and 90
		/// at rate 4.5 give Subtotal 100, TotalCost 50, Profit 50, Margin 50 and Markup 100.
		/// </summary>
		protected override void QueryMainSubtotal()
		{
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();

			myCmd.CommandTimeout = myDBSetting.CommandTimeOut;
			string strSearchCriteria = GetWhereSql(myCmd, "A.SalesAgent", DocumentType.IV);
			myCmd.Connection = myConnection;

			if (strSearchCriteria.Length != 0)
				strSearchCriteria = " AND " + strSearchCriteria;


				SqlCommand myCmd1 = new SqlCommand();
				myCmd1.CommandTimeout = myDBSetting.CommandTimeOut;

				string strSearchCriteria1 = GetWhereSql(myCmd1, "A.SalesAgent", DocumentType.CS);
					myCmd1.Connection = myConnection;

				if (strSearchCriteria1.Length != 0)
					strSearchCriteria1 = " AND " + strSearchCriteria1;



				SqlCommand myCmd2 = new SqlCommand();
				myCmd2.CommandTimeout = myDBSetting.CommandTimeOut;

				string strSearchCriteria2 = GetWhereSql(myCmd2, "A.SalesAgent", DocumentType.DN);
				myCmd2.Connection = myConnection;

				if (strSearchCriteria2.Length != 0)
					strSearchCriteria2 = " AND " + strSearchCriteria2;



				SqlCommand myCmd3 = new SqlCommand();
				myCmd3.CommandTimeout = myDBSetting.CommandTimeOut;


				string strSearchCriteria3 = GetWhereSql(myCmd3, "A.SalesAgent", DocumentType.CN);
			myCmd3.Connection = myConnection;

			if (strSearchCriteria3.Length != 0)
				strSearchCriteria3 = " AND " + strSearchCriteria3;


			SqlCommand myCmd4 = new SqlCommand();
			myCmd4.CommandTimeout = myDBSetting.CommandTimeOut;

			// As in the header version, the POS filter is written for alias C and then rewritten
			// for the aliases used in the POS batch.
			string strSearchCriteria4 = GetWhereSql(myCmd4, "C.SalesAgent", DocumentType.OS);
			myCmd4.Connection = myConnection;

			if (strSearchCriteria4.Length != 0)
			{
				if (strSearchCriteria4.Contains("A.SalesLocation"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesLocation", "t.Outlet");

				if (strSearchCriteria4.Contains("B.ProjNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.ProjNo", "P.ProjNo");

				if (strSearchCriteria4.Contains("B.DeptNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.DeptNo", "DT.DeptNo");

				if (strSearchCriteria4.Contains("A.SalesAgent"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesAgent", "C.SalesAgent");

				if (strSearchCriteria4.Contains("A.DocNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.DocNo", "m.DocNo");
			}



				string strFilterDate = GetDate(myCmd) + strSearchCriteria;

			if (strFilterDate.Length > 0)
				strFilterDate = "WHERE " + strFilterDate;
			
				string strFilterDate1 = GetDate(myCmd1) + strSearchCriteria1;


			if (strFilterDate1.Length > 0)
				strFilterDate1 = "WHERE " + strFilterDate1;
				



				string strFilterDate2 = GetDate(myCmd2) + strSearchCriteria2;

			if (strFilterDate2.Length > 0)
				strFilterDate2 = "WHERE " + strFilterDate2;
				



				string strFilterDate3 = GetDate(myCmd3) + strSearchCriteria3;

			if (strFilterDate3.Length > 0)
				strFilterDate3 = "WHERE " + strFilterDate3;
				


				string strFilterDate4 = strSearchCriteria4;

			if (strFilterDate4.Length > 0)
				strFilterDate4 = "WHERE " + strFilterDate4;
				

				string InvoiceString = string.Empty;
				string CashSaleString = string.Empty;
				string DebitNoteString = string.Empty;
				string CreditNoteString = string.Empty;
				string POSString = string.Empty;


				// Same empty-selection rule as the header query: with no IV, CS, DN or CN selected
				// and no POS, the IV query runs as TOP 0 to supply columns only.
				bool noDocTypeSelected = (myIncludeIV == false && myIncludeCS == false && myIncludeDN == false && myIncludeCN == false);

				if (noDocTypeSelected && myIsPOSTableInstalled && myIncludePOS)
					noDocTypeSelected = false;

				if (myIncludeIV | noDocTypeSelected)
				{
					// Subtotal here is the document-currency line amount summed directly, while
					// costs are local and divided by the rate. The {0} placeholder is filled by
					// string.Format, so any literal brace added to this SQL would break the Format
					// call.
					InvoiceString = "SELECT {0} A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
					" Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription,A.BranchCode, G.BranchName, " +
					" DocType = 'IV', A.Cancelled, sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost" +
					", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit" +
					", CASE When(sum(B.SubTotalExTax) IS NULL) or (sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0 ELSE (sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
					", CASE When (((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0 ELSE (sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup " +
					GetLocalCurrencyMasterString() +

					"FROM IV A " +
					"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
					"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
					"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
					"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
					"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
					"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
					"INNER JOIN IVDTL B ON A.Dockey = B.Dockey " +

					strFilterDate +
					WhereMasterSql() +
					" GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";

					// TOP 0 keeps the column shape but returns no rows, so the table exists for
					// the report even when nothing is selected.
					if (noDocTypeSelected)
					{
						InvoiceString = string.Format(InvoiceString, "Top 0");
					}
					else
					{
						InvoiceString = string.Format(InvoiceString, "");
					}
				}

				// Same grouped shape as IV over CS and CSDTL. The GROUP BY list must name every
				// non-aggregated column in the SELECT, including A.CurrencyRate, which multiplies
				// and divides sums.
				if (myIncludeCS)
				{
					CashSaleString = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
					" Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, " +
					"DocType = 'CS', A.Cancelled, SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost" +
					", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit" +
					", CASE When(SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
					", CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup " +
					GetLocalCurrencyMasterString() +

					"FROM CS A " +
					"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
					"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
					"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
					"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
					"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
					"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
					"INNER JOIN CSDTL B ON A.Dockey = B.Dockey " +
					strFilterDate1 +
					WhereMasterSql() +
					" GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
				}

				// Same grouped shape over DN and DNDTL, with DocType 'DN'.
				if (myIncludeDN)
				{
					DebitNoteString = "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.BranchCode, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
					"Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, " +
					"DocType = 'DN', A.Cancelled, SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost" +
					", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit" +
					", CASE When(SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
					", CASE When (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0 ELSE (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup " +
					GetLocalCurrencyMasterString() +

					"FROM DN A " +
					"INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
					"left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
					"LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
					"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
					"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
					"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
					"INNER JOIN DNDTL B ON A.Dockey = B.Dockey " +

					strFilterDate2 +
					WhereMasterSql() +
					" GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
				}

				// Credit notes take cost from UnitCost * Qty plus FOCUnitCost * FOCQty instead of
				// stored local cost, and negate the totals. Example: one line with SubTotalExTax
				// 200, UnitCost 30 and Qty 4 gives Subtotal -200, TotalCost -120, Profit -80,
				// Margin 40 and Markup about 66.67.
				if (myIncludeCN)
				{
					CreditNoteString = "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.BranchCode, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate," +
					"Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description as DebtorTypeDescription, A.BranchCode, G.BranchName, " +
					"DocType = 'CN', A.Cancelled, -SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) as Subtotal, -SUM(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)) AS TotalCost" +
					", -SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) AS Profit" +
					", CASE When(SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) = 0) THEN 0 ELSE ((-SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / -sum(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) *100 END AS Margin" +
					", CASE When (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) = 0) THEN 0 ELSE ((-SUM(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) *100 END AS Markup " +
					GetLocalCurrencyMasterString1() +
					"FROM CN A INNER JOIN Currency ON A.CurrencyCode = Currency.Currencycode " +
					"LEFT OUTER JOIN SalesAgent C ON A.SalesAgent = C.SalesAgent " +
					"left outer join Debtor on A.DebtorCode = Debtor.AccNo " +
					"LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
					"LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
					"LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo  " +
					"INNER JOIN CNDTL B ON A.Dockey = B.Dockey " +
					strFilterDate3 +
					WhereMasterSql() +
					" GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
				}

				// POS lines are copied into #Temp with their document header fields; stock-in
				// lines of type 'T' are left out. The second statement then sums them per
				// document. The header-level TotalExTax > 0 condition of the other POS query is
				// not applied here.
				if (myIsPOSTableInstalled && myIncludePOS)
				{
					POSString = "SELECT  A.DocKey, A.DocNo, A.CreatedTime AS DocDate, " +
					" A.DebtorCode, A.Cancelled, A.TerminalID, B.SubTotalExTax AS SubTotal, B.LocalTotalCost" +
					" INTO #Temp FROM POS A INNER JOIN POSDTL B ON A.Dockey = B.Dockey" +
					" WHERE " + GetDate5(myCmd4) + WhereMasterSql() + " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') \r\n";

					// The GROUP BY covers every selected non-aggregated column, including
					// Currency.BankSellRate, which divides the summed cost.
					POSString = POSString + "SELECT  m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, m.Cancelled, Debtor.CompanyName AS DebtorName, 'Point Of Sales' AS Description, C.SalesAgent, C.Description as SalesAgentDescription, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate AS CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, DocType = 'OS', sum(m.subtotal) as Subtotal" +
					", CASE When COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate END AS TotalCost" +
					", CASE When COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) END AS Profit" +
					", CASE When COALESCE(sum(m.subtotal),0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) / sum(m.subtotal) *100 END AS Margin" +
					", CASE When COALESCE(sum(m.LocalTotalCost),0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) / (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate) *100 END AS Markup" +
					", SUM(m.subtotal) AS LocalSubtotal, COALESCE(SUM(m.LocalTotalCost), 0) as LocalTotalCost, (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) As LocalProfit" +
					", CASE When COALESCE(SUM(m.subtotal), 0)=0 THEN 0 ELSE (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) / SUM(m.subtotal) *100 END AS LocalMargin" +
					", CASE When COALESCE(SUM(m.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) / COALESCE(SUM(m.LocalTotalCost), 0) *100 END AS LocalMarkup" +
					" FROM #Temp m INNER JOIN Currency on Currency.CurrencyCode = @LocalCurrencyCode" +
					" LEFT OUTER JOIN SalesAgent C ON C.SalesAgent IS NULL" +
					" LEFT OUTER JOIN Debtor on m.DebtorCode = Debtor.AccNo" +
					" LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode" +
					" LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType" +
					" LEFT OUTER JOIN Project P ON P.ProjNo IS NULL" +
					" LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL " +
					" LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID " +


					strFilterDate4 +
					" GROUP BY m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, Debtor.CompanyName, C.SalesAgent, C.Description, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, m.Cancelled";
					myCmd4.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
				}

				// Runs the built queries in the same order on the one connection, appending every
				// result to DEBTORTABLENAME.
				try
				{
				
					myConnection.Open();

					if (myIncludeIV | noDocTypeSelected)
					{
						myCmd.CommandText = InvoiceString;
						myCmd.Connection = myConnection;

							SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
						myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
					}
					if (myIncludeCS)
					{
						myCmd1.CommandText = CashSaleString;
						myCmd1.Connection = myConnection;

							SqlDataAdapter myDA = new SqlDataAdapter(myCmd1);
						myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
					}
					if (myIncludeDN)
					{
						myCmd2.CommandText = DebitNoteString;
						myCmd2.Connection = myConnection;

							SqlDataAdapter myDA = new SqlDataAdapter(myCmd2);

						myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
					}
					if (myIncludeCN)
					{
						myCmd3.CommandText = CreditNoteString;
						myCmd3.Connection = myConnection;

							SqlDataAdapter myDA = new SqlDataAdapter(myCmd3);

						myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
					}
					if (myIsPOSTableInstalled && myIncludePOS)
					{
						myCmd4.CommandText = POSString;
						myCmd4.Connection = myConnection;

							SqlDataAdapter myDA = new SqlDataAdapter(myCmd4);

						myDA.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
					}
				}
				catch (SqlException eSQL)
				{
					CYDETOR.Data.DataError.HandleSqlException(eSQL);
					throw eSQL;
				}

				finally
				{
					myConnection.Close();
					myConnection.Dispose();
				}
		}

		/// <summary>
		/// Chooses the per-document query. The criteria are built only to inspect their text:
		/// DocumentType.None leaves out every document-number filter, and this command is never
		/// executed.
		/// </summary>
		protected override void QueryMain()
		{
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCmd = new SqlCommand();
			myCmd.CommandTimeout = myDBSetting.CommandTimeOut;
			string strSearchCriteria = GetWhereSql(myCmd, "A.SalesAgent", DocumentType.None);
			myCmd.Connection = myConnection;

			if (strSearchCriteria.Length != 0)
			{
				// Example: a project filter produces text containing B.ProjNo, so per-line sums
				// from QueryMainSubtotal are used. Otherwise the header totals from
				// QueryMainLocalAnalysisNetTotal are used, including when the criteria are empty.
				if (strSearchCriteria.IndexOf("B.DeptNo") >= 0 || strSearchCriteria.IndexOf("B.ProjNo") >= 0)
				{
					QueryMainSubtotal();
					return;
				}
			}
			QueryMainLocalAnalysisNetTotal();
		}

		/// <summary>
		/// Loads line-level rows with foreign and local profit columns into PROFITLOSSTABLENAME.
		/// strInvoiceString is the column prefix for the IV, CS, DN and CN queries, and
		/// strCashSaleString is used only for the first POS statement. strPOSString starts the
		/// second POS statement, which reads back from #Temp.
		/// </summary>
		protected override void QueryMainControl()
		{
			string strInvoiceString = "SELECT {0} A.DocKey, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, B.DtlKey, B.Description, ";
			string strCashSaleString = "SELECT {0} A.DocKey, A.DocNo, A.DebtorCode, A.TerminalID, B.DtlKey, B.Description, B.ItemCode, B.Qty, B.Discount, ";
			string strPOSString = "SELECT m.*, D.CurrencyCode, D.BankSellRate AS CurrencyRate, Item.ItemGroup, ";
			// Optional detail columns follow the enabled modules, and the same column must be
			// added to each list whose rows end up in the same table. Department and Project add
			// columns only to the POS line list, because the document list always selects B.ProjNo
			// and B.DeptNo.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable )
			{
				strInvoiceString += " B.UOM,";
				strCashSaleString += " B.UOM, ";
			}
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
			{
				strInvoiceString += " B.BatchNo,";
				strCashSaleString += " B.BatchNo,";
			}
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable)
			{
				strCashSaleString += " B.DeptNo,";
			}

			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable)
			{
				strCashSaleString += " B.ProjNo,";

			}

			// With multi-location stock, document lines report B.Location, while POS rows report
			// the terminal's outlet under the same Location name.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
				strInvoiceString += " B.Location,";
				strPOSString += " t.Outlet AS Location,";
			}
			strInvoiceString += " B.ItemCode, B.Qty, B.Discount, B.ProjNo, B.DeptNo, Item.ItemGroup, ";

			// Same empty-selection rule as the other queries. The POS prefix is never formatted
			// with TOP 0, because including POS clears the flag.
			bool noDocTypeSelected = (myIncludeIV == false && myIncludeCS == false && myIncludeDN == false && myIncludeCN == false);
			if (noDocTypeSelected && myIsPOSTableInstalled && myIncludePOS)
				noDocTypeSelected = false;

			if (noDocTypeSelected)
			{
				strInvoiceString = string.Format(strInvoiceString, "Top 0");
				strCashSaleString = string.Format(strCashSaleString, "Top 0");
			}
			else
			{
				strInvoiceString = string.Format(strInvoiceString, "");
				strCashSaleString = string.Format(strCashSaleString, "");
			}

			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand myCmd = new SqlCommand();
			myCmd.CommandTimeout = myDBSetting.CommandTimeOut;
			myCmd.Connection = myConnection;

			string strSearchCriteria = GetWhereSql(myCmd, "A.SalesAgent", DocumentType.IV);

			if (strSearchCriteria.Length != 0)
				strSearchCriteria = " AND " + strSearchCriteria;
				


			SqlCommand myCmd1 = new SqlCommand();
			myCmd1.CommandTimeout = myDBSetting.CommandTimeOut;
			string strSearchCriteria1 = GetWhereSql(myCmd1, "A.SalesAgent", DocumentType.CS);
			myCmd1.Connection = myConnection;

			if (strSearchCriteria1.Length != 0)
				strSearchCriteria1 = " AND " + strSearchCriteria1;
		


			SqlCommand myCmd2 = new SqlCommand();
			myCmd2.CommandTimeout = myDBSetting.CommandTimeOut;
			string strSearchCriteria2 = GetWhereSql(myCmd2, "A.SalesAgent", DocumentType.DN);
			myCmd2.Connection = myConnection;

			if (strSearchCriteria2.Length != 0)
				strSearchCriteria2 = " AND " + strSearchCriteria2;
		


			SqlCommand myCmd3 = new SqlCommand();
			myCmd3.CommandTimeout = myDBSetting.CommandTimeOut;
			string strSearchCriteria3 = GetWhereSql(myCmd3, "A.SalesAgent", DocumentType.CN);
			myCmd3.Connection = myConnection;

			if (strSearchCriteria3.Length != 0)
				strSearchCriteria3 = " AND " + strSearchCriteria3;
		



			SqlCommand myCmd4 = new SqlCommand();
			myCmd4.CommandTimeout = myDBSetting.CommandTimeOut;
			// The POS line query joins SalesAgent without an alias, so both the agent SQL and the
			// rewritten filter refer to SalesAgent.SalesAgent.
			string strSearchCriteria4 = GetWhereSql(myCmd4, "SalesAgent.SalesAgent", DocumentType.OS);
			myCmd4.Connection = myConnection;

			if (strSearchCriteria4.Length != 0)
			{
				if (strSearchCriteria4.Contains("A.SalesLocation"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesLocation", "t.Outlet");

				if (strSearchCriteria4.Contains("B.ProjNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.ProjNo", "P.ProjNo");

				if (strSearchCriteria4.Contains("B.DeptNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("B.DeptNo", "DT.DeptNo");

				if (strSearchCriteria4.Contains("A.SalesAgent"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.SalesAgent", "SalesAgent.SalesAgent");

				if (strSearchCriteria4.Contains("A.DocNo"))
					strSearchCriteria4 = strSearchCriteria4.Replace("A.DocNo", "m.DocNo");
			}
			



			string strFilterDate = GetDate(myCmd) + strSearchCriteria;

			if (strFilterDate.Length > 0)
				strFilterDate = "WHERE " + strFilterDate;

			string strFilterDate1 = GetDate(myCmd1) + strSearchCriteria1;

			if (strFilterDate1.Length > 0)
				strFilterDate1 = "WHERE " + strFilterDate1;

			string strFilterDate2 = GetDate(myCmd2) + strSearchCriteria2;

			if (strFilterDate2.Length > 0)
				strFilterDate2 = "WHERE " + strFilterDate2;

			string strFilterDate3 = GetDate(myCmd3) + strSearchCriteria3;

			if (strFilterDate3.Length > 0)
				strFilterDate3 = "WHERE " + strFilterDate3;

			string strFilterDate4 = strSearchCriteria4;

			if (strFilterDate4.Length > 0)
				strFilterDate4 = "WHERE " + strFilterDate4;


			string InvoiceString = string.Empty;
			string CashSaleString = string.Empty;
			string DebitNoteString = string.Empty;
			string CreditNoteString = string.Empty;
			string POSString = string.Empty;

			// IV lines are split by FullTransferOption. Lines with option 2 or 3 are reported from
			// the DO lines that GetFullTransferFromDO finds, and all other lines, including a null
			// option, are reported directly. The two parts are joined with UNION ALL.
			if (myIncludeIV || noDocTypeSelected)
			{
				InvoiceString = strInvoiceString + "B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit" +
				" , CASE When(B.SubTotalExTax IS NULL) or (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
				", CASE When (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup " +
				GetLocalCurrencyString() +

				"FROM IV A " +
				"INNER JOIN IVDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo " +
				"LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " ;

				// sql1 is the SELECT and FROM without a WHERE, so GetFullTransferFromDO can reuse
				// it on DO tables. sql2 selects only the fully transferred lines.
				string sql1 = InvoiceString;
				string sql2 = strFilterDate + " AND B.FullTransferOption IN(2,3)"  + WhereMasterSql() ;
				// myCmd is passed so the lookup can reuse its date and filter parameters, and so
				// that @DODocKey is added to the command that runs the final UNION.
				string DOSql = GetFullTransferFromDO(sql1, sql2, ref myCmd, "IV");

				// The DO query is appended after this WHERE clause, so the column list of both
				// sides of the UNION ALL comes from the same strInvoiceString text.
				InvoiceString = InvoiceString +
					strFilterDate + " AND " + 
					"(B.FullTransferOption not in(2, 3) OR B.FullTransferOption IS NULL)" +
					WhereMasterSql();

				if (DOSql !="")
					InvoiceString +=  " UNION ALL " + DOSql;
				
			}

			// Same transfer split as IV, applied to CS and CSDTL, with DO lookups running on
			// myCmd1.
			if (myIncludeCS)
			{
				CashSaleString = strInvoiceString + "B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit" +
				" , CASE When(B.SubTotalExTax IS NULL) or (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
				", CASE When (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup " +
				GetLocalCurrencyString() +
					
				"FROM CS A " +
				"INNER JOIN CSDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo " +
				"LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " ;


				string sql1 = CashSaleString;
				string sql2 = strFilterDate1 + " AND B.FullTransferOption IN(2,3)" + WhereMasterSql();
				string DOSql = GetFullTransferFromDO(sql1, sql2, ref myCmd1, "CS");

				CashSaleString = CashSaleString +
					strFilterDate1 + " AND " +
					"(B.FullTransferOption not in(2, 3) OR B.FullTransferOption IS NULL)" +
					WhereMasterSql();

				if (DOSql != "")
					CashSaleString +=  " UNION ALL " + DOSql ;
			}

			// DN lines have no transfer split and are reported directly.
			if (myIncludeDN)
			{
				DebitNoteString = strInvoiceString + "B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) as Subtotal, CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost" +
				", CASE When(A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit" +
				" , CASE When(B.SubTotalExTax IS NULL) or (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) *100 END AS Margin" +
				", CASE When (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup " +
				GetLocalCurrencyString() +
					


				"FROM DN A " +
				"INNER JOIN DNDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo " +
				"LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " +

				strFilterDate2 +
				WhereMasterSql();
			}

			// Credit note lines are negated, with cost rebuilt from unit costs and quantities as
			// in GetLocalCurrencyString1.
			if (myIncludeCN)
			{
				CreditNoteString = strInvoiceString + "-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) as Subtotal, -(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)) AS TotalCost" +
				", -(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) AS Profit" +
				", CASE When(B.SubTotalExTax IS NULL) or (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) =0) THEN 0 ELSE ((-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / -(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) *100 END AS Margin" +
				", CASE When ((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) =0) THEN 0 ELSE ((-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) *100 END AS Markup " +
				GetLocalCurrencyString1() +
					

				"FROM CN A " +
				"INNER JOIN CNDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo " +
				"LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " +

				strFilterDate3 +
				WhereMasterSql();
			}

			// POS lines first go into #Temp with the line columns and a subtotal in which a
			// missing amount or discount counts as 0. Stock-in lines of type 'T' are skipped. The
			// second statement converts amounts by the local currency's BankSellRate, with a zero
			// rate giving 0.
			if (myIsPOSTableInstalled && myIncludePOS)
			{
				POSString = strCashSaleString +
				"COALESCE(B.SubTotalExTax,0) - COALESCE(B.ExtraDiscountAmt,0) as Subtotal, B.LocalTotalCost INTO #Temp" +
				" FROM POS A INNER JOIN POSDTL B ON A.DocKey = B.DocKey" +
				" WHERE " + GetDate5(myCmd4) + WhereMasterSql() + " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') " + System.Environment.NewLine;

				// m.* carries every column selected into #Temp into the result, so the POS rows'
				// columns follow strCashSaleString and the module flags above.
				POSString = POSString + strPOSString +
				"CASE When COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.LocalTotalCost, 0) / D.BankSellRate END AS TotalCost" +
				", CASE When COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE (m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) END AS Profit" +
				", CASE When COALESCE(m.subtotal,0)=0 or COALESCE(D.BankSellRate,0)=0  THEN 0 ELSE (m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) / m.subtotal * 100 END AS Margin" +
				", CASE When COALESCE(m.LocalTotalCost,0)=0 or COALESCE(D.BankSellRate,0)=0  THEN 0 ELSE (m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) / (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate) * 100 END AS Markup" +

				", m.subtotal AS LocalSubtotal, m.LocalTotalCost, (m.subtotal - COALESCE(m.LocalTotalCost, 0)) As LocalProfit" +
				", CASE When COALESCE(m.subtotal,0)=0 THEN 0 ELSE (m.subtotal - COALESCE(m.LocalTotalCost, 0)) / m.subtotal *100 END AS LocalMargin" +
				", CASE When COALESCE(m.LocalTotalCost,0)=0 THEN 0 ELSE (m.subtotal - COALESCE(m.LocalTotalCost, 0)) / COALESCE(m.LocalTotalCost, 0) *100 END AS LocalMarkup" +

				" FROM #Temp m" +
				" LEFT OUTER JOIN Debtor ON m.Debtorcode = Debtor.AccNo" +
				" LEFT OUTER JOIN Item ON m.ItemCode = Item.ItemCode" +
				" INNER JOIN Currency D on D.CurrencyCode = @LocalCurrencyCode" +
				" LEFT OUTER JOIN Project P ON P.ProjNo IS NULL" +
				" LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL" +
				" LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID" +
				" LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent IS NULL " +
				strFilterDate4;
				myCmd4.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
			}

			// Every selected query appends to PROFITLOSSTABLENAME on the one connection; on
			// SqlException the error is handled and rethrown, and the connection is released in
			// finally.
			try
			{
			
				myConnection.Open();

				if (myIncludeIV || noDocTypeSelected)
				{
					myCmd.CommandText = InvoiceString;
					myCmd.Connection = myConnection;

					SqlDataAdapter myDA = new SqlDataAdapter(myCmd);
					myDA.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
				}

				if (myIncludeCS)
				{
					myCmd1.CommandText = CashSaleString;
					myCmd1.Connection = myConnection;

						
					SqlDataAdapter myDA = new SqlDataAdapter(myCmd1);
					myDA.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
				}

				if (myIncludeDN)
				{
					myCmd2.CommandText = DebitNoteString;
					myCmd2.Connection = myConnection;

						
					SqlDataAdapter myDA = new SqlDataAdapter(myCmd2);
					myDA.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
				}

				if (myIncludeCN)
				{
					myCmd3.CommandText = CreditNoteString;
					myCmd3.Connection = myConnection;
						
					SqlDataAdapter myDA = new SqlDataAdapter(myCmd3);
					myDA.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
				}

				if (myIsPOSTableInstalled && myIncludePOS)
				{
					myCmd4.CommandText = POSString;
					myCmd4.Connection = myConnection;
						
					SqlDataAdapter myDA = new SqlDataAdapter(myCmd4);
					myDA.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
				}
			}
			catch (SqlException eSQL)
			{
				CYDETOR.Data.DataError.HandleSqlException(eSQL);
				throw eSQL;
			}

			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		private string GetFullTransferFromDO(string cmdTxt, string whereSQL, ref System.Data.SqlClient.SqlCommand sqlCmd, string docType)
		{
			// Snapshot of the command's parameters, taken before @DODocKey is added, for the
			// lookup query whose WHERE text uses them.
			SqlParameter[] sqlParam = new SqlParameter[sqlCmd.Parameters.Count];
			sqlCmd.Parameters.CopyTo(sqlParam, 0);

			string docTable = "";
			string dtlTable = "";
			// Only "IV" and "CS" map to tables. Any other docType leaves both names empty and the
			// lookup SQL unusable.
			switch (docType)
			{
				case "IV":
					docTable = "IV";
					dtlTable = "IVDTL";
					break;
				case "CS":
					docTable = "CS";
					dtlTable = "CSDTL";
					break;
			}

			// Uses the same FROM and joins as the main line query, so the aliases in whereSQL (A,
			// B, Debtor, Item) resolve here too.
			System.Data.DataTable DTL = myDBSetting.GetDataTable("SELECT B.FullTransferFromDocList FROM " + docTable + " A INNER JOIN " + dtlTable + " B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " + whereSQL, true, sqlParam);

			if (DTL.Rows.Count == 0)
				return "";

			List<string> lstDO=new List<string>();

			foreach (System.Data.DataRow row in DTL.Rows)
			{
				// FullTransferFromDocList is a comma-separated list. Entries starting with "DO"
				// have that prefix removed and are kept, and other entries are ignored. Example:
				// "DO123,SO45" yields "123". Entries are not trimmed, so one with a leading space
				// does not match.
				string[] docArr = row[0].ToString().Split(new char[] { ',' });

				foreach (string docNo in docArr)
				{
					if (docNo.StartsWith("DO"))
					{
						lstDO.Add(docNo.Remove(0, 2));
					}
				}
			}

			if(lstDO.Count == 0)
				return "";

            // The collected values travel as one comma-separated @DODocKey string, which List()
            // splits on the server.
            string DOList = CYDETOR.Misc.StringHelper.IListToCommaString(lstDO);

			// The replacements are ordinal and case-sensitive and apply everywhere in the text.
			// "A.DocKey," matches only the select-list entry, not the join's "A.DocKey =
			// B.DocKey". Example: "FROM IV A INNER JOIN IVDTL B" becomes "FROM DO A INNER JOIN
			// DODTL B", because the first Replace already turns IVDTL into DODTL. Any column or
			// alias containing the uppercase letters IV or CS would be renamed as well.
			string sql = cmdTxt.Replace("A.DocKey,", "A.ToDocKey AS DocKey,")
						.Replace(docTable, "DO")
						.Replace(dtlTable, "DODTL")
						+ " WHERE A.DocKey IN (SELECT * FROM List(@DODocKey))";
			// The DO part is filtered only by these keys; the date and search conditions in
			// whereSQL are not repeated for the DO rows.
			sqlCmd.Parameters.Add(new SqlParameter("@DODocKey", DOList));

			return sql;
		}

		#endregion
	}



	#endregion
}
