/*
 * Builds and runs the SQL Server queries for a per-document profit and loss report over invoices
 * (IV), cash sales (CS), debit notes (DN), credit notes (CN) and point-of-sale sales (tagged
 * 'OS'), filling tables of the shared data set myDsProfitLossOfDocument. QueryMain sends
 * document-level rows into DEBTORTABLENAME, built either from summed detail lines or from header
 * totals. QueryMainControl writes one row per detail line into PROFITLOSSTABLENAME. Each document
 * type has its own SqlCommand, and the helpers write WHERE text and its parameters onto that
 * command, so text and command must stay paired. Credit-note figures are negated so they subtract
 * from sales.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    /// <summary>
    /// Implements the report's query steps by overriding ProfitLossOfDocument. The filters, include
    /// flags, date range, data set, table names and database setting it reads all come from the
    /// base class, so they must be set before any query method runs.
    /// </summary>
    public class ProfitLossOfDocumentSQL : ProfitLossOfDocument
    {
        /// <summary>
        /// Internal, so instances can only be created from code inside this assembly.
        /// </summary>
        internal ProfitLossOfDocumentSQL() { }

        /// <summary>
        /// Loads IV headers joined to currency, sales agent, debtor and area into DEBTORTABLENAME
        /// for the debtor codes held in myDebtorCode. All codes travel as one string parameter and
        /// are read back as a row set through LIST2, so the parameter count stays at one however
        /// many debtors are chosen. The false argument is passed to LoadDataSet unchanged.
        /// </summary>
        protected override void QueryDebtorTable()
        {
            string sql = "SELECT * FROM IV A INNER JOIN Currency B on A.CurrencyCode = B.Currencycode " +
                "LEFT OUTER JOIN SalesAgent C on A.SalesAgent = C.SalesAgent " +
                "LEFT OUTER JOIN Debtor D on A.DebtorCode = D.AccNo LEFT OUTER JOIN Area E on D.AreaCode = E.AreaCode " +
                "WHERE DebtorCode IN (SELECT * FROM LIST2(@DebtorList))";
            // ToArray(typeof(string)) requires every element of myDebtorCode to be a string; an
            // element of another type makes the conversion throw InvalidCastException before any
            // SQL runs.
            myDBSetting.LoadDataSet(myDsProfitLossOfDocument, DEBTORTABLENAME, sql, false
                , new SqlParameter("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])myDebtorCode.ToArray(typeof(string)))));
        }

        /// <summary>
        /// Returns a column fragment, starting with a comma, for one detail line B: local subtotal,
        /// cost as LocalTotalCost plus LocalFOCTotalCost with NULLs read as 0, profit, and margin
        /// and markup in percent. Example: subtotal 200 with costs 120 and 30 gives cost 150,
        /// profit 50, margin 25 and markup 33.33. A zero or NULL subtotal gives margin 0, and a
        /// zero cost gives markup 0, so neither divides by zero. QueryMainControl uses it for IV,
        /// CS and DN.
        /// </summary>
        string GetLocalCurrencyString()
        {
            string sql = string.Empty;
            sql += ",B.LocalSubTotalExTax AS LocalSubtotal,(COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) as LocalTotalCost , (B.LocalSubTotalExTax - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) As LocalProfit, CASE WHEN (B.LocalSubTotalExTax IS NULL) or (B.LocalSubTotalExTax =0) THEN 0 ELSE (B.LocalSubTotalExTax - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / (B.LocalSubTotalExTax) *100 END AS LocalMargin, CASE WHEN ((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) =0) THEN 0 ELSE (B.LocalSubTotalExTax - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / (COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) *100 END AS LocalMarkup ";
            return sql;
        }

        /// <summary>
        /// Gives the same five local columns, but from the header totals of A
        /// (LocalAnalysisNetTotal and LocalTotalCost) rather than from lines, so the query needs no
        /// GROUP BY. Example: net 1000 with cost 800 gives profit 200, margin 20 and markup 25.
        /// QueryMainLocalAnalysisNetTotal appends it for IV, CS and DN.
        /// </summary>
        string GetLocalCurrencyMasterStringLocalAnalysisNetTotal()
        {
            string sql = string.Empty;
            sql += ",A.LocalAnalysisNetTotal AS LocalSubtotal, COALESCE(A.LocalTotalCost, 0) as LocalTotalCost , (A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) As LocalProfit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0  ELSE ((A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / A.LocalAnalysisNetTotal) *100 END AS LocalMargin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0)  THEN 0  ELSE ((A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / COALESCE(A.LocalTotalCost, 0)) *100 END AS LocalMarkup ";
            return sql;
        }

        /// <summary>
        /// Gives the local columns summed over all detail lines of a document, so it only works
        /// inside a query grouped per document, as QueryMainSubtotal builds for IV, CS and DN.
        /// Example: two lines with subtotals 100 and 60 and total costs 70 and 20 give subtotal
        /// 160, cost 90, profit 70 and margin 43.75.
        /// </summary>
        string GetLocalCurrencyMasterString()
        {
            string sql = string.Empty;
            sql += ",SUM(B.LocalSubTotalExTax) AS LocalSubtotal,(COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) as LocalTotalCost , (SUM(B.LocalSubTotalExTax) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) As LocalProfit, CASE WHEN (SUM(B.LocalSubTotalExTax) IS NULL) or (SUM(B.LocalSubTotalExTax) = 0) THEN 0  ELSE (SUM(B.LocalSubTotalExTax) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / SUM(B.LocalSubTotalExTax) *100 END AS LocalMargin, CASE WHEN ((COALESCE(SUM(B.LocalTotalCost), 0) + COALESCE(SUM(B.LocalFOCTotalCost), 0)) = 0) THEN 0  ELSE (SUM(B.LocalSubTotalExTax) - (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / (COALESCE(SUM(B.LocalTotalCost), 0) + COALESCE(SUM(B.LocalFOCTotalCost), 0)) *100 END AS LocalMarkup ";
            return sql;
        }

        string GetDate(SqlCommand cmd)
        {
            string whereSQL = string.Empty;
            //From
            if (myFromDate != null)
                whereSQL += "A.DocDate >= @FromDate";
            cmd.Parameters.AddWithValue("@FromDate", myFromDate);

            //To
            if (myEndDate != null)
                if (whereSQL.Length > 0)
                    whereSQL += " AND ";
            // The end comparison is inclusive, so a document whose DocDate equals myEndDate is
            // kept.
            whereSQL += " A.DocDate <= @EndDate";
            cmd.Parameters.AddWithValue("@EndDate", myEndDate);
            return whereSQL;
        }

        string GetDate5(SqlCommand myCmd)
        {
            string whereSQl = string.Empty;
            if (myFromDate != null)
                whereSQl += "A.CreatedTime >= @FromDate";
            myCmd.Parameters.AddWithValue("@FromDate", myFromDate);
            // to date
            if (myEndDate != null)
                if (whereSQl.Length > 0)
                    whereSQl += " AND ";
            whereSQl += " A.CreatedTime < @EndDate";
            // CreatedTime carries a time of day, so the bound is midnight after myEndDate and the
            // comparison is strict. For an end date of day D at 15:00 the bound becomes day D+1 at
            // 00:00, so every sale made during day D is kept.
            myCmd.Parameters.AddWithValue("@EndDate", myEndDate.Date.AddDays(1));
            return whereSQl;
        }

        /// <summary>
        /// Turns myIsPrintCancelled into a condition on Cancelled. UnCancelled keeps 'F', Cancelled
        /// keeps 'T', and All or any other value adds nothing. The text begins with ' AND ', so it
        /// may only follow an existing WHERE clause, which the always non-empty date conditions
        /// provide in every caller.
        /// </summary>
        string WhereMasterSql()
        {
            string sql = "";
            if (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled == myIsPrintCancelled)
            {
                sql = " AND Cancelled = 'F' ";
            }
            else if (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled == myIsPrintCancelled)
            {
                sql = " AND Cancelled = 'T' ";
            }
            else if (myIsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.All)
            {
                sql = "";
            }
            return sql;
        }

        /// <summary>
        /// Credit-note version of GetLocalCurrencyString for one line. Every value is negated so
        /// credit notes reduce totals. Cost is not read from stored local cost columns but computed
        /// as UnitCost*Qty + FOCUnitCost*FOCQty (NULL cost and FOC quantity as 0), times the header
        /// CurrencyRate. Example: subtotal 100, unit cost 30, quantity 2, no FOC and rate 1 give
        /// LocalSubtotal -100, cost -60 and profit -40. Margin is 40 and markup 66.67, positive
        /// because both parts of each ratio are negative.
        /// </summary>
        string GetLocalCurrencyString1()
        {
            string localTotalCost = ",-(B.LocalSubTotalExTax) as LocalSubtotal, -((COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))* A.CurrencyRate) as LocalTotalCost, (-(B.LocalSubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) As LocalProfit, CASE WHEN (B.LocalSubTotalExTax IS NULL) or (B.LocalSubTotalExTax = 0) THEN 0  ELSE ((-(B.LocalSubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / -(B.LocalSubTotalExTax)) *100 END AS LocalMargin, CASE WHEN ((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate =0) THEN 0  ELSE ((-(B.LocalSubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / ((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate)) *100 END AS LocalMarkup ";
            return localTotalCost;
        }

        /// <summary>
        /// Summed credit-note version for one grouped document, with the same negation and computed
        /// cost. Several terms multiply A.CurrencyRate outside the SUM; SQL Server accepts that
        /// only because A.CurrencyRate is one of the GROUP BY columns in QueryMainSubtotal's
        /// credit-note query, so it must stay there.
        /// </summary>
        string GetLocalCurrencyMasterString1()
        {
            string sql = string.Empty;
            sql += ",-SUM(B.LocalSubTotalExTax) as LocalSubtotal, -SUM((COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))* A.CurrencyRate) as LocalTotalCost, (-SUM(B.LocalSubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate) As LocalProfit, CASE WHEN (SUM(B.LocalSubTotalExTax) IS NULL) or (SUM(B.LocalSubTotalExTax) = 0) THEN 0  ELSE ((-SUM(B.LocalSubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / -SUM(B.LocalSubTotalExTax)) *100 END AS LocalMargin, CASE WHEN (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate =0) THEN 0  ELSE ((-SUM(B.LocalSubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) * A.CurrencyRate)) *100 END AS LocalMarkup ";
            return sql;
        }

        /// <summary>
        /// Credit-note version of the header-total fragment, with LocalAnalysisNetTotal and
        /// LocalTotalCost negated. Example: net 500 with cost 300 gives -500, -300 and profit -200,
        /// with margin 40 and markup 66.67.
        /// </summary>
        string GetLocalCurrencyMasterStringLocalAnalysisNetTotal1()
        {
            string sql = string.Empty;
            sql += ",-(A.LocalAnalysisNetTotal) as LocalSubtotal, -(COALESCE(A.LocalTotalCost, 0)) as LocalTotalCost, -(A.LocalAnalysisNetTotal) - (-(COALESCE(A.LocalTotalCost, 0))) As LocalProfit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0  ELSE ((-A.LocalAnalysisNetTotal - (-COALESCE(A.LocalTotalCost, 0))) / -(A.LocalAnalysisNetTotal)) *100 END AS LocalMargin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0)  THEN 0  ELSE ((-A.LocalAnalysisNetTotal - (-COALESCE(A.LocalTotalCost, 0))) / (-COALESCE(A.LocalTotalCost, 0))) *100 END AS LocalMarkup ";
            return sql;
        }

        /// <summary>
        /// Gathers every non-null header filter into one SearchCriteria, adds the filter for the
        /// given document type, and joins the result with the user's sales-agent restriction on
        /// salesAgentColumnName. Returns an empty string, either part alone, or both joined by '
        /// AND ', never with a leading AND, so callers add that themselves. DocumentType.None adds
        /// no per-document filter.
        /// </summary>
        string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, DocumentType docType)
        {
            #region Header Filter
            SearchCriteria searchCriteria = new SearchCriteria();

            if (myDebtorFilter != null)
                searchCriteria.AddFilter(myDebtorFilter);
            if (myAreaFilter != null)
                searchCriteria.AddFilter(myAreaFilter);
            if (myCurrencyFilter != null)
                searchCriteria.AddFilter(myCurrencyFilter);
            if (myDebtorTypeFilter != null)
                searchCriteria.AddFilter(myDebtorTypeFilter);
            if (mySalesAgentFilter != null)
                searchCriteria.AddFilter(mySalesAgentFilter);
            if (myProjectNoFilter != null)
                searchCriteria.AddFilter(myProjectNoFilter);
            if (myDepartmentNoFilter != null)
                searchCriteria.AddFilter(myDepartmentNoFilter);
            if (mySalesLocationFilter != null)
                searchCriteria.AddFilter(mySalesLocationFilter);
            // Each document-type filter applies only to its own query and only when that type is
            // included. For example, myInvoiceFilter is added when docType is IV and myIncludeIV
            // is set, and never to the CS, DN, CN or POS text.
            if (docType == DocumentType.IV && myIncludeIV && myInvoiceFilter != null)
                searchCriteria.AddFilter(myInvoiceFilter);
            if (docType == DocumentType.CS && myIncludeCS && myCashSaleFilter != null)
                searchCriteria.AddFilter(myCashSaleFilter);
            if (docType == DocumentType.DN && myIncludeDN && myDebitNoteFilter != null)
                searchCriteria.AddFilter(myDebitNoteFilter);
            if (docType == DocumentType.CN && myIncludeCN && myCreditNoteFilter != null)
                searchCriteria.AddFilter(myCreditNoteFilter);
            if (docType == DocumentType.OS && myIncludePOS && myPOSFilter != null)
                searchCriteria.AddFilter(myPOSFilter);
            // BuildSQL and BuildSalesAgentSQL both receive cmd, so the returned text belongs with
            // this command; each command therefore gets its own GetWhereSql call.
            string whereSql = searchCriteria.BuildSQL(cmd);

            // The agent restriction comes from the user authentication object for this database
            // setting and is written against the column name the caller passes: A.SalesAgent for
            // documents, and C.SalesAgent or SalesAgent.SalesAgent for POS.
            string agentSql = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            if (whereSql.Length > 0)
            {
                if (agentSql.Length > 0)
                    whereSql = whereSql + " AND " + agentSql;
                return whereSql;
            }
            else
            {
                if (agentSql.Length > 0)
                    return agentSql;
                else
                    return "";
            }

            #endregion
        }

        /// <summary>
        /// Fills DEBTORTABLENAME with one row per document, reading totals straight from the header
        /// columns LocalAnalysisNetTotal and LocalTotalCost. Detail tables are joined so filters
        /// can reach them, and SELECT DISTINCT collapses the header rows that each joined line
        /// repeats. All five commands share one connection, which is opened once, used for each
        /// included type in turn and closed in the finally block.
        /// </summary>
        protected override void QueryMainLocalAnalysisNetTotal()
        {
            // Only created here; it is opened inside the try block after all SQL text and
            // parameters are ready.
            SqlConnection mySqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand IVCmd = new SqlCommand();
            IVCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            // The filter is built first and the date helper runs later on the same command, so
            // both sets of parameters end up on IVCmd.
            string IV_HeaderSalesSqlWhere = GetWhereSql(IVCmd, "A.SalesAgent", DocumentType.IV);
            IVCmd.Connection = mySqlConnection;
            // The leading ' AND ' is needed because this text is appended after the date
            // condition, which is never empty.
            if (IV_HeaderSalesSqlWhere.Length != 0)
                IV_HeaderSalesSqlWhere = " AND " + IV_HeaderSalesSqlWhere;

            SqlCommand CSCmd = new SqlCommand();
            CSCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CS_HeaderSalesSqlWhere = GetWhereSql(CSCmd, "A.SalesAgent", DocumentType.CS);
            CSCmd.Connection = mySqlConnection;
            if (CS_HeaderSalesSqlWhere.Length != 0)
                CS_HeaderSalesSqlWhere = " AND " + CS_HeaderSalesSqlWhere;

            SqlCommand DNCmd = new SqlCommand();
            DNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string DN_HeaderSalesSqlWhere = GetWhereSql(DNCmd, "A.SalesAgent", DocumentType.DN);
            DNCmd.Connection = mySqlConnection;
            if (DN_HeaderSalesSqlWhere.Length != 0)
                DN_HeaderSalesSqlWhere = " AND " + DN_HeaderSalesSqlWhere;

            SqlCommand CNCmd = new SqlCommand();
            CNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CN_HeaderSalesSqlWhere = GetWhereSql(CNCmd, "A.SalesAgent", DocumentType.CN);
            CNCmd.Connection = mySqlConnection;
            if (CN_HeaderSalesSqlWhere.Length != 0)
                CN_HeaderSalesSqlWhere = " AND " + CN_HeaderSalesSqlWhere;

            SqlCommand PosCmd = new SqlCommand();
            PosCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            // POS passes C.SalesAgent because its final statement joins SalesAgent as C and has no
            // alias A.
            string POS_HeaderSalesSqlWhere = GetWhereSql(PosCmd, "C.SalesAgent", DocumentType.OS);
            PosCmd.Connection = mySqlConnection;
            if (POS_HeaderSalesSqlWhere.Length != 0)
            {
                // The filter text uses IV-style aliases, but the POS WHERE is applied to the
                // second POS statement, whose aliases are m, t, C, P and DT. Each column is
                // rewritten to its POS counterpart: A.SalesLocation becomes t.Outlet, B.ProjNo
                // becomes P.ProjNo, B.DeptNo becomes DT.DeptNo, A.SalesAgent becomes C.SalesAgent
                // and A.DocNo becomes m.DocNo.
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesLocation"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesLocation", "t.Outlet");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.ProjNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.ProjNo", "P.ProjNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.DeptNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.DeptNo", "DT.DeptNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesAgent"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesAgent", "C.SalesAgent");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.DocNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.DocNo", "m.DocNo");

                }
            }
            // GetDate always returns text, so each of these four strings starts with 'WHERE ', and
            // WhereMasterSql's ' AND ...' can follow it directly.
            string IV_dateSql = GetDate(IVCmd) + IV_HeaderSalesSqlWhere;
            if (IV_dateSql.Length > 0) IV_dateSql = "WHERE " + IV_dateSql;
            string CS_dateSql = GetDate(CSCmd) + CS_HeaderSalesSqlWhere;
            if (CS_dateSql.Length > 0) CS_dateSql = "WHERE " + CS_dateSql;
            string DN_dateSql = GetDate(DNCmd) + DN_HeaderSalesSqlWhere;
            if (DN_dateSql.Length > 0) DN_dateSql = "WHERE " + DN_dateSql;
            string CN_dateSql = GetDate(CNCmd) + CN_HeaderSalesSqlWhere;
            if (CN_dateSql.Length > 0) CN_dateSql = "WHERE " + CN_dateSql;
            // No date condition is added here; GetDate5 puts it on the first POS statement that
            // builds #Temp. This WHERE can therefore be empty, in which case the second statement
            // reads all of #Temp.
            string POS_dateSql = POS_HeaderSalesSqlWhere;
            if (POS_dateSql.Length > 0) POS_dateSql = "WHERE " + POS_dateSql;

            string IV_mainSql = "";
            string CS_mainSql = "";
            string DN_mainSql = "";
            string CN_mainSql = "";
            string POS_mainSql = "";
            // forceHasNoMaster is true only when none of IV, CS, DN and CN is included and POS is
            // not both installed and included. In that case the IV query still runs, with TOP 0,
            // so the table gets its columns but no rows. Example: all include flags off gives
            // true; only POS on, with the POS table installed, gives false.
            bool forceHasNoMaster = (!myIncludeIV && !myIncludeCS && !myIncludeDN && !myIncludeCN);
            forceHasNoMaster = (myIsPOSTableInstalled && myIncludePOS) ? false : forceHasNoMaster;

            if (myIncludeIV || forceHasNoMaster)
            {
                if (forceHasNoMaster)
                    IV_mainSql += "SELECT TOP 0 A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, ";
                else
                    IV_mainSql += "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, ";
                // Document-currency columns divide the local header totals by CurrencyRate and
                // give 0 when the rate is NULL or 0. Example: LocalAnalysisNetTotal 500,
                // LocalTotalCost 300 and rate 2.5 give Subtotal 200, TotalCost 120, Profit 80,
                // Margin 40 and Markup 66.67.
                IV_mainSql += "A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, " +
                    "Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'IV', A.Cancelled, " +
                    "CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalTotalCost,0) / A.CurrencyRate  END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0  ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate END AS Profit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate)*100 END AS Margin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalTotalCost,0) / A.CurrencyRate)*100 END AS Markup ";
                IV_mainSql += GetLocalCurrencyMasterStringLocalAnalysisNetTotal();
                // The INNER JOIN to IVDTL drops headers without lines and repeats each header once
                // per line, which DISTINCT undoes. Branch is matched on both BranchCode and debtor
                // account, so a branch code belonging to another debtor leaves BranchName NULL.
                IV_mainSql += "FROM IV A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN IVDTL B ON A.Dockey = B.Dockey " + IV_dateSql + WhereMasterSql();
            }
            if (myIncludeCS)
            {

                CS_mainSql += "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'CS', A.Cancelled, " +
                    "CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalTotalCost, 0) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate END AS Profit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) *100 END AS Margin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / (COALESCE(A.LocalTotalCost,0) / A.CurrencyRate) *100 END AS Markup ";
                CS_mainSql += GetLocalCurrencyMasterStringLocalAnalysisNetTotal();
                CS_mainSql += "FROM CS A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN CSDTL B ON A.Dockey = B.Dockey " + CS_dateSql + WhereMasterSql();
            }
            if (myIncludeDN)
            {

                DN_mainSql += "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'DN', A.Cancelled, " +
                    "CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate END AS Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate END AS Profit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) / (COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) *100 END AS Margin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE ((COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) / (COALESCE(A.LocalTotalCost, 0) / A.CurrencyRate) *100 END AS Markup ";
                DN_mainSql += GetLocalCurrencyMasterStringLocalAnalysisNetTotal();
                DN_mainSql += "FROM DN A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN DNDTL B ON A.Dockey = B.Dockey " + DN_dateSql + WhereMasterSql();
            }
            if (myIncludeCN)
            {

                // Credit-note figures are negated. Example: net 500 and cost 300 at rate 1 give
                // Subtotal -500, TotalCost -300 and Profit -200, while Margin 40 and Markup 66.67
                // keep a positive sign because both parts of each ratio are negated.
                CN_mainSql += "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, A.SalesLocation,  E.Description as AreaCodeDescription, F.Description as DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'CN', A.Cancelled, " +
                    "CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE -(COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate) END AS Subtotal, -((COALESCE(A.LocalTotalCost, 0)) / A.CurrencyRate) AS TotalCost, -(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate AS Profit, CASE WHEN (A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal = 0) THEN 0  ELSE ((((-(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / -(COALESCE(A.LocalAnalysisNetTotal,0) / A.CurrencyRate))) *100)END AS Margin, CASE WHEN (A.LocalTotalCost IS NULL) or (A.LocalTotalCost = 0) THEN 0  ELSE ((((-(COALESCE(A.LocalAnalysisNetTotal,0) - COALESCE(A.LocalTotalCost, 0))/ A.CurrencyRate) / -(COALESCE(A.LocalTotalCost,0) / A.CurrencyRate))) *100)END AS Markup ";
                CN_mainSql += GetLocalCurrencyMasterStringLocalAnalysisNetTotal1();
                CN_mainSql += "FROM CN A INNER JOIN Currency ON A.CurrencyCode = Currency.Currencycode " +
                    "LEFT OUTER JOIN SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "left outer join Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN CNDTL B ON A.Dockey = B.Dockey " + CN_dateSql + WhereMasterSql();
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                // POS runs as two statements in one batch. The first copies matching POS headers,
                // filtered by CreatedTime and cancelled state, into the session temp table #Temp;
                // the newline separates it from the second statement, which reads #Temp. SELECT
                // ... INTO returns no result set, so the adapter fills from the second statement.
                POS_mainSql += "SELECT A.DocKey, A.DocNo, A.CreatedTime AS DocDate, A.DebtorCode, A.Cancelled, A.TotalExTax, A.LocalTotalCost, A.TerminalID INTO #Temp FROM POS A WHERE " + GetDate5(PosCmd) + WhereMasterSql() + " " + Environment.NewLine;
                // POS rows have no currency of their own. The Currency row whose code is
                // @LocalCurrencyCode supplies CurrencyCode and, through BankSellRate,
                // CurrencyRate, and TotalExTax is taken as the local subtotal. The Project, Dept
                // and SalesAgent joins on IS NULL keys exist so the rewritten filter's P, DT and C
                // aliases resolve.
                POS_mainSql += "SELECT m.*, Debtor.CompanyName AS DebtorName, 'Point Of Sales' AS Description, C.SalesAgent, C.Description as SalesAgentDescription, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate AS CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, t.Outlet AS SalesLocation, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, DocType = 'OS', " +
                    "CASE WHEN COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.TotalExTax,0) / Currency.BankSellRate END AS Subtotal, CASE WHEN COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.LocalTotalCost,0) / Currency.BankSellRate END AS TotalCost, CASE WHEN COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate END AS Profit, CASE WHEN COALESCE(m.TotalExTax,0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE ((COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate)/(COALESCE(m.TotalExTax,0) / Currency.BankSellRate)*100 END AS Margin, CASE WHEN COALESCE(m.LocalTotalCost,0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE ((COALESCE(m.TotalExTax,0) - COALESCE(m.LocalTotalCost, 0))/ Currency.BankSellRate)/(COALESCE(m.LocalTotalCost,0) / Currency.BankSellRate)*100 END AS Markup, m.TotalExTax AS LocalSubtotal, COALESCE(m.LocalTotalCost, 0) as LocalTotalCost, (m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) As LocalProfit, CASE WHEN COALESCE(m.TotalExTax,0)=0 THEN 0 ELSE ((m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) / m.TotalExTax) *100 END AS LocalMargin, CASE WHEN COALESCE(m.LocalTotalCost,0)=0 THEN 0 ELSE ((m.TotalExTax - COALESCE(m.LocalTotalCost, 0)) / m.LocalTotalCost) *100 END AS LocalMarkup " +
                    "FROM #Temp m " +
                    "INNER JOIN Currency on Currency.Currencycode=@LocalCurrencyCode " +
                    "LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID " +
                    "LEFT OUTER JOIN SalesAgent C ON C.SalesAgent IS NULL " +
                    "LEFT OUTER JOIN Debtor on m.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Project P ON P.ProjNo IS NULL " +
                    "LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL " +
                    POS_dateSql;
                // The local currency code comes from general settings, with null replaced by an
                // empty string. If no Currency row has that code, the INNER JOIN removes every POS
                // row.
                PosCmd.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
            }
            DataTable dataTable = new DataTable();
            try
            {
                // Each included type's adapter runs on this open connection and appends rows to
                // the same DEBTORTABLENAME table, in the order IV, CS, DN, CN, POS.
                mySqlConnection.Open();
                if (myIncludeIV || forceHasNoMaster)
                {
                    IVCmd.CommandText = IV_mainSql;
                    IVCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(IVCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeCS)
                {
                    CSCmd.CommandText = CS_mainSql;
                    CSCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CSCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeDN)
                {
                    DNCmd.CommandText = DN_mainSql;
                    DNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(DNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeCN)
                {
                    CNCmd.CommandText = CN_mainSql;
                    CNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIsPOSTableInstalled && myIncludePOS)
                {
                    PosCmd.CommandText = POS_mainSql;
                    PosCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(PosCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }

            }
            catch (SqlException ex)
            {
                // The SqlException is handed to DataError.HandleSqlException and then thrown
                // again, so callers still see the failure. The finally block closes and disposes
                // the connection in every case.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                mySqlConnection.Close();
                mySqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Fills DEBTORTABLENAME with one row per document, as QueryMainLocalAnalysisNetTotal does,
        /// but each row comes from summing detail lines grouped on the header columns. This lets a
        /// filter on detail columns such as B.ProjNo or B.DeptNo limit which lines are counted.
        /// Commands, filter text, date text and the POS alias rewrite follow the same steps as that
        /// method.
        /// </summary>
        protected override void QueryMainSubtotal()
        {
            SqlConnection mySqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand IVCmd = new SqlCommand();
            IVCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string IV_HeaderSalesSqlWhere = GetWhereSql(IVCmd, "A.SalesAgent", DocumentType.IV);
            IVCmd.Connection = mySqlConnection;
            if (IV_HeaderSalesSqlWhere.Length != 0)
                IV_HeaderSalesSqlWhere = " AND " + IV_HeaderSalesSqlWhere;

            SqlCommand CSCmd = new SqlCommand();
            CSCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CS_HeaderSalesSqlWhere = GetWhereSql(CSCmd, "A.SalesAgent", DocumentType.CS);
            CSCmd.Connection = mySqlConnection;
            if (CS_HeaderSalesSqlWhere.Length != 0)
                CS_HeaderSalesSqlWhere = " AND " + CS_HeaderSalesSqlWhere;

            SqlCommand DNCmd = new SqlCommand();
            DNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string DN_HeaderSalesSqlWhere = GetWhereSql(DNCmd, "A.SalesAgent", DocumentType.DN);
            DNCmd.Connection = mySqlConnection;
            if (DN_HeaderSalesSqlWhere.Length != 0)
                DN_HeaderSalesSqlWhere = " AND " + DN_HeaderSalesSqlWhere;

            SqlCommand CNCmd = new SqlCommand();
            CNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CN_HeaderSalesSqlWhere = GetWhereSql(CNCmd, "A.SalesAgent", DocumentType.CN);
            CNCmd.Connection = mySqlConnection;
            if (CN_HeaderSalesSqlWhere.Length != 0)
                CN_HeaderSalesSqlWhere = " AND " + CN_HeaderSalesSqlWhere;

            SqlCommand PosCmd = new SqlCommand();
            PosCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string POS_HeaderSalesSqlWhere = GetWhereSql(PosCmd, "C.SalesAgent", DocumentType.OS);
            PosCmd.Connection = mySqlConnection;

            // Same alias rewrite as the header-total method; this method's POS query also joins t,
            // P, DT and C so the rewritten names resolve.
            if (POS_HeaderSalesSqlWhere.Length != 0)
            {
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesLocation"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesLocation", "t.Outlet");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.ProjNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.ProjNo", "P.ProjNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.DeptNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.DeptNo", "DT.DeptNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesAgent"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesAgent", "C.SalesAgent");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.DocNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.DocNo", "m.DocNo");

                }
            }
            string IV_dateSql = GetDate(IVCmd) + IV_HeaderSalesSqlWhere;
            if (IV_dateSql.Length > 0) IV_dateSql = "WHERE " + IV_dateSql;
            string CS_dateSql = GetDate(CSCmd) + CS_HeaderSalesSqlWhere;
            if (CS_dateSql.Length > 0) CS_dateSql = "WHERE " + CS_dateSql;
            string DN_dateSql = GetDate(DNCmd) + DN_HeaderSalesSqlWhere;
            if (DN_dateSql.Length > 0) DN_dateSql = "WHERE " + DN_dateSql;
            string CN_dateSql = GetDate(CNCmd) + CN_HeaderSalesSqlWhere;
            if (CN_dateSql.Length > 0) CN_dateSql = "WHERE " + CN_dateSql;
            string POS_dateSql = POS_HeaderSalesSqlWhere;
            if (POS_dateSql.Length > 0) POS_dateSql = "WHERE " + POS_dateSql;

            string IV_mainSql = "";
            string CS_mainSql = "";
            string DN_mainSql = "";
            string CN_mainSql = "";
            string POS_mainSql = "";
            // Same forceHasNoMaster rule as the header-total method. Here TOP 0 is inserted
            // through the {0} placeholder only after the GROUP BY clause has been appended.
            bool forceHasNoMaster = (!myIncludeIV && !myIncludeCS && !myIncludeDN && !myIncludeCN);
            forceHasNoMaster = (myIsPOSTableInstalled && myIncludePOS) ? false : forceHasNoMaster;
            if (myIncludeIV || forceHasNoMaster)
            {

                // The {0} placeholder receives 'Top 0' or nothing once the text is complete.
                // Subtotal sums line SubTotalExTax, and cost sums local line costs (including FOC)
                // and divides them by CurrencyRate. Example: lines of 120 and 80 with local costs
                // totalling 300 at rate 2 give Subtotal 200, TotalCost 150, Profit 50, Margin 25
                // and Markup 33.33.
                IV_mainSql += "SELECT {0} A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'IV', A.Cancelled, sum(B.SubTotalExTax) as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (sum(B.SubTotalExTax) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (sum(B.SubTotalExTax) IS NULL) or (sum(B.SubTotalExTax) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (sum(B.SubTotalExTax) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / sum(B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) =0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (sum(B.SubTotalExTax) - ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(sum(B.LocalTotalCost), 0)+ COALESCE(sum(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup ";
                IV_mainSql += GetLocalCurrencyMasterString();
                // Every non-aggregated column of the SELECT list appears in the GROUP BY, so
                // adding a header column to the SELECT means adding it to the GROUP BY as well.
                IV_mainSql += "FROM IV A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN IVDTL B ON A.Dockey = B.Dockey " + IV_dateSql + WhereMasterSql() +
                    " GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
                // string.Format fills {0}; the SQL must hold no other brace, or Format throws or
                // misreads it, so any literal brace added later has to be doubled.
                if (forceHasNoMaster)
                {
                    IV_mainSql = string.Format(IV_mainSql, "Top 0");
                }
                else
                {
                    IV_mainSql = string.Format(IV_mainSql, "");
                }
            }
            if (myIncludeCS)
            {
                // Same grouped structure as the IV query but with no placeholder, because only the
                // IV query ever runs as TOP 0.
                CS_mainSql += "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'CS', A.Cancelled, SUM(B.SubTotalExTax) as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate = 0)  THEN 0  ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup ";
                CS_mainSql += GetLocalCurrencyMasterString();
                CS_mainSql += "FROM CS A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN CSDTL B ON A.Dockey = B.Dockey " + CS_dateSql + WhereMasterSql() +
                    " GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
            }
            if (myIncludeDN)
            {
                DN_mainSql += "SELECT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.BranchCode, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'DN', A.Cancelled, SUM(B.SubTotalExTax) as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / SUM(B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) = 0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (SUM(B.SubTotalExTax) - ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate)) / ((COALESCE(SUM(B.LocalTotalCost), 0)+ COALESCE(SUM(B.LocalFOCTotalCost), 0)) / A.CurrencyRate) *100 END AS Markup ";
                DN_mainSql += GetLocalCurrencyMasterString();
                DN_mainSql += "FROM DN A INNER JOIN Currency on A.CurrencyCode = Currency.Currencycode " +
                    "left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "INNER JOIN DNDTL B ON A.Dockey = B.Dockey " + DN_dateSql + WhereMasterSql() +
                    " GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
            }
            if (myIncludeCN)
            {
                // Credit-note lines compute cost as UnitCost*Qty + FOCUnitCost*FOCQty, with NULLs
                // as 0, and negate every figure. Example: a line of 100 costing 60 and a line of
                // 50 costing 20 give Subtotal -150, TotalCost -80, Profit -70, Margin 46.67 and
                // Markup 87.5.
                CN_mainSql += "SELECT DISTINCT A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.BranchCode, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description as DebtorTypeDescription, A.BranchCode, G.BranchName, DocType = 'CN', A.Cancelled, -SUM(B.SubTotalExTax) as Subtotal, -SUM(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)) AS TotalCost, -SUM(B.SubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) AS Profit, CASE WHEN (SUM(B.SubTotalExTax) IS NULL) or (SUM(B.SubTotalExTax) = 0) THEN 0  ELSE ((-SUM(B.SubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / -sum(B.SubTotalExTax)) *100 END AS Margin, CASE WHEN (SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) = 0) THEN 0  ELSE ((-SUM(B.SubTotalExTax) - SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / SUM(-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) *100 END AS Markup ";
                CN_mainSql += GetLocalCurrencyMasterString1();
                // A plain JOIN is an inner join, so a credit note without CNDTL lines yields no
                // row.
                CN_mainSql += "FROM CN A INNER JOIN Currency ON A.CurrencyCode = Currency.Currencycode " +
                    "LEFT OUTER JOIN SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                    "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Branch G ON A.BranchCode = G.BranchCode AND A.DebtorCode = G.AccNo " +
                    "JOIN CNDTL B ON A.Dockey = B.Dockey " + CN_dateSql + WhereMasterSql() +
                    " GROUP BY A.DocKey, A.DocNo, A.DocDate, A.DebtorCode, A.DebtorName, A.Description, A.SalesAgent, C.Description, A.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, A.CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, A.BranchCode, G.BranchName, A.Cancelled ";
            }

            if (myIsPOSTableInstalled && myIncludePOS)
            {
                // #Temp holds one row per POS line, with SubTotalExTax stored as SubTotal. Lines
                // whose TypeOfStockIn is 'T' are left out; NULL TypeOfStockIn is kept.
                POS_mainSql += "SELECT  A.DocKey, A.DocNo, A.CreatedTime AS DocDate, A.DebtorCode, A.Cancelled, A.TerminalID, " +
                    "B.SubTotalExTax AS SubTotal, B.LocalTotalCost INTO #Temp " +
                    "FROM POS A JOIN POSDTL B ON A.Dockey = B.Dockey WHERE " + GetDate5(PosCmd) + WhereMasterSql() + " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') " + Environment.NewLine;
                // The second statement groups #Temp per document and sums its lines. Subtotal and
                // LocalSubtotal are both SUM(m.subtotal), while TotalCost divides summed local
                // cost by the local currency's BankSellRate, or is 0 when that rate is NULL or 0.
                POS_mainSql += "SELECT  m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, m.Cancelled, Debtor.CompanyName AS DebtorName, 'Point Of Sales' AS Description, C.SalesAgent, C.Description as SalesAgentDescription, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate AS CurrencyRate, Debtor.DebtorType, Debtor.AreaCode, E.Description as AreaCodeDescription, F.Description As DebtorTypeDescription, DocType = 'OS', " +
                    "sum(m.subtotal) as Subtotal, CASE WHEN COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate END AS TotalCost, CASE WHEN COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) END AS Profit, CASE WHEN COALESCE(sum(m.subtotal),0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) / sum(m.subtotal) *100 END AS Margin, CASE WHEN COALESCE(sum(m.LocalTotalCost),0)=0 or COALESCE(Currency.BankSellRate,0)=0 THEN 0 ELSE (sum(m.subtotal) - (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate)) / (COALESCE(sum(m.LocalTotalCost), 0) / Currency.BankSellRate) *100 END AS Markup, SUM(m.subtotal) AS LocalSubtotal, COALESCE(SUM(m.LocalTotalCost), 0) as LocalTotalCost, (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) As LocalProfit, CASE WHEN COALESCE(SUM(m.subtotal), 0)=0 THEN 0 ELSE (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) / SUM(m.subtotal) *100 END AS LocalMargin, CASE WHEN COALESCE(SUM(m.LocalTotalCost), 0)=0 THEN 0 ELSE (SUM(m.subtotal) - COALESCE(SUM(m.LocalTotalCost), 0)) / COALESCE(SUM(m.LocalTotalCost), 0) *100 END AS LocalMarkup " +
                    "FROM #Temp m INNER JOIN Currency on Currency.CurrencyCode = @LocalCurrencyCode " +
                    "LEFT OUTER JOIN SalesAgent C ON C.SalesAgent IS NULL " +
                    "LEFT OUTER JOIN Debtor on m.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                    "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                    "LEFT OUTER JOIN Project P ON P.ProjNo IS NULL " +
                    "LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL " +
                    "LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID " + POS_dateSql +
                    "GROUP BY m.DocKey, m.DocNo, m.DocDate, m.DebtorCode, Debtor.CompanyName, C.SalesAgent, C.Description, Currency.CurrencyCode, Currency.CurrencyWord, Currency.CurrencySymbol, Currency.BankSellRate, Debtor.DebtorType, Debtor.AreaCode, E.Description, F.Description, m.Cancelled";
                // Only the POS command uses @LocalCurrencyCode; a null settings value becomes an
                // empty string.
                PosCmd.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
            }
            DataTable dataTable = new DataTable();
            try
            {
                // Rows of every included type are appended to DEBTORTABLENAME on this one open
                // connection, in the order IV, CS, DN, CN, POS.
                mySqlConnection.Open();
                if (myIncludeIV || forceHasNoMaster)
                {
                    IVCmd.CommandText = IV_mainSql;
                    IVCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(IVCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeCS)
                {
                    CSCmd.CommandText = CS_mainSql;
                    CSCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CSCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeDN)
                {
                    DNCmd.CommandText = DN_mainSql;
                    DNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(DNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIncludeCN)
                {
                    CNCmd.CommandText = CN_mainSql;
                    CNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
                if (myIsPOSTableInstalled && myIncludePOS)
                {
                    PosCmd.CommandText = POS_mainSql;
                    PosCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(PosCmd);
                    adapter.Fill(myDsProfitLossOfDocument, DEBTORTABLENAME);
                }
            }
            catch (SqlException ex)
            {
                // The exception goes through the shared handler before being thrown again; the
                // connection is closed in finally.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                mySqlConnection.Close();
                mySqlConnection.Dispose();
            }
        }

        /// <summary>
        /// Chooses which document-level query fills DEBTORTABLENAME. It builds the common filter
        /// with DocumentType.None only to inspect its text. If that text mentions the detail
        /// columns B.DeptNo or B.ProjNo, the line-summing QueryMainSubtotal runs; otherwise the
        /// header-total QueryMainLocalAnalysisNetTotal runs. myCmd and its parameters serve only
        /// this check.
        /// </summary>
        protected override void QueryMain()
        {
            SqlConnection mySqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand myCmd = new SqlCommand();
            myCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string local_comExtraQuery = GetWhereSql(myCmd, "A.SalesAgent", DocumentType.None);
            myCmd.Connection = mySqlConnection;

            if (local_comExtraQuery.Length != 0)
            {
                // Example: filter text containing B.ProjNo sends control to QueryMainSubtotal and
                // returns early; an empty filter, or one without B.DeptNo or B.ProjNo, falls
                // through to the header totals.
                if (local_comExtraQuery.IndexOf("B.DeptNo") >= 0 || local_comExtraQuery.IndexOf("B.ProjNo") >= 0)
                {
                    QueryMainSubtotal();
                    return;
                }
            }

            QueryMainLocalAnalysisNetTotal();
        }

        /// <summary>
        /// Fills PROFITLOSSTABLENAME with one row per detail line of each included document type.
        /// For IV and CS, fully transferred lines are replaced by the delivery-order lines they
        /// came from. Column lists start from dlMasterCmd for IV, CS, DN and CN, and from dlPosCmd
        /// and forPOS for POS. They grow with each enabled licence module before {0} is filled, so
        /// a module switch changes the column set of every query at once.
        /// </summary>
        protected override void QueryMainControl()
        {
            // {0} is later replaced by 'Top 0' or nothing. Each optional column ends with a comma
            // because the fixed figure columns follow it.
            string dlMasterCmd = "SELECT {0} A.DocKey, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, B.DtlKey, B.Description, ";

            string dlPosCmd = "SELECT {0} A.DocKey, A.DocNo, A.DebtorCode, A.TerminalID, B.DtlKey, B.Description, B.ItemCode, B.Qty, B.Discount, ";

            // forPOS has no {0} placeholder and is never formatted; it heads the second POS
            // statement, which takes the #Temp lines as m.*.
            string forPOS = "SELECT m.*, D.CurrencyCode, D.BankSellRate AS CurrencyRate, Item.ItemGroup, ";

            // Licence modules add optional columns. MultiUOM adds B.UOM and BatchNo adds B.BatchNo
            // to both lists. Department and Project add DeptNo and ProjNo to the POS list only,
            // because dlMasterCmd always includes them. MultiLocationStock adds B.Location for
            // documents and t.Outlet AS Location for POS.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                dlMasterCmd += " B.UOM,";
                dlPosCmd += " B.UOM, ";
            }

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
            {
                dlMasterCmd += " B.BatchNo,";
                dlPosCmd += " B.BatchNo,";
            }

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable)
            {
                dlPosCmd += " B.DeptNo,";
            }

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable)
            {
                dlPosCmd += " B.ProjNo,";
            }

            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
            {
                dlMasterCmd += " B.Location,";
                forPOS += " t.Outlet AS Location,";
            }

            // The fixed detail columns come after any module columns, so the column order depends
            // on which modules are enabled.
            dlMasterCmd += " B.ItemCode, B.Qty, B.Discount, B.ProjNo, B.DeptNo, Item.ItemGroup, ";

            // Same rule as in the document-level queries: when no document type runs, the IV query
            // runs as TOP 0 so PROFITLOSSTABLENAME still gets its columns.
            bool forceHasNoMaster = (!myIncludeIV && !myIncludeCS && !myIncludeDN && !myIncludeCN);
            forceHasNoMaster = (myIsPOSTableInstalled && myIncludePOS) ? false : forceHasNoMaster;
            if (forceHasNoMaster)
            {
                dlMasterCmd = string.Format(dlMasterCmd, "Top 0");
                dlPosCmd = string.Format(dlPosCmd, "Top 0");
            }
            else
            {
                dlMasterCmd = string.Format(dlMasterCmd, "");
                dlPosCmd = string.Format(dlPosCmd, "");
            }
            #region Header Filter
            // One connection serves all five commands and is opened once in the try block below.
            SqlConnection mySqlConnection = new SqlConnection(myDBSetting.ConnectionString);


            SqlCommand IVCmd = new SqlCommand();
            IVCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            IVCmd.Connection = mySqlConnection;
            string IV_HeaderSalesSqlWhere = GetWhereSql(IVCmd, "A.SalesAgent", DocumentType.IV);
            if (IV_HeaderSalesSqlWhere.Length != 0)
                IV_HeaderSalesSqlWhere = " AND " + IV_HeaderSalesSqlWhere;

            SqlCommand CSCmd = new SqlCommand();
            CSCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CS_HeaderSalesSqlWhere = GetWhereSql(CSCmd, "A.SalesAgent", DocumentType.CS);
            CSCmd.Connection = mySqlConnection;
            if (CS_HeaderSalesSqlWhere.Length != 0)
                CS_HeaderSalesSqlWhere = " AND " + CS_HeaderSalesSqlWhere;

            SqlCommand DNCmd = new SqlCommand();
            DNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string DN_HeaderSalesSqlWhere = GetWhereSql(DNCmd, "A.SalesAgent", DocumentType.DN);
            DNCmd.Connection = mySqlConnection;
            if (DN_HeaderSalesSqlWhere.Length != 0)
                DN_HeaderSalesSqlWhere = " AND " + DN_HeaderSalesSqlWhere;

            SqlCommand CNCmd = new SqlCommand();
            CNCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            string CN_HeaderSalesSqlWhere = GetWhereSql(CNCmd, "A.SalesAgent", DocumentType.CN);
            CNCmd.Connection = mySqlConnection;

            if (CN_HeaderSalesSqlWhere.Length != 0)
                CN_HeaderSalesSqlWhere = " AND " + CN_HeaderSalesSqlWhere;

            SqlCommand POSCmd = new SqlCommand();
            POSCmd.CommandTimeout = myDBSetting.CommandTimeOut;
            // Here the POS agent column is SalesAgent.SalesAgent, because this method's final POS
            // statement joins SalesAgent without an alias.
            string POS_HeaderSalesSqlWhere = GetWhereSql(POSCmd, "SalesAgent.SalesAgent", DocumentType.OS);
            POSCmd.Connection = mySqlConnection;
            if (POS_HeaderSalesSqlWhere.Length != 0)
            {
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesLocation"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesLocation", "t.Outlet");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.ProjNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.ProjNo", "P.ProjNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("B.DeptNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("B.DeptNo", "DT.DeptNo");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.SalesAgent"))
                {
                    // A.SalesAgent is rewritten to SalesAgent.SalesAgent rather than C.SalesAgent,
                    // matching the unaliased SalesAgent join of this POS query.
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.SalesAgent", "SalesAgent.SalesAgent");
                }
                if (POS_HeaderSalesSqlWhere.Contains("A.DocNo"))
                {
                    POS_HeaderSalesSqlWhere = POS_HeaderSalesSqlWhere.Replace("A.DocNo", "m.DocNo");

                }
            }
            string IV_dateSql = GetDate(IVCmd) + IV_HeaderSalesSqlWhere;
            if (IV_dateSql.Length > 0) IV_dateSql = "WHERE " + IV_dateSql;
            string CS_dateSql = GetDate(CSCmd) + CS_HeaderSalesSqlWhere;
            if (CS_dateSql.Length > 0) CS_dateSql = "WHERE " + CS_dateSql;
            string DN_dateSql = GetDate(DNCmd) + DN_HeaderSalesSqlWhere;
            if (DN_dateSql.Length > 0) DN_dateSql = "WHERE " + DN_dateSql;
            string CN_dateSql = GetDate(CNCmd) + CN_HeaderSalesSqlWhere;
            if (CN_dateSql.Length > 0) CN_dateSql = "WHERE " + CN_dateSql;
            string POS_dateSql = POS_HeaderSalesSqlWhere;
            if (POS_dateSql.Length > 0) POS_dateSql = "WHERE " + POS_dateSql;

            string IV_mainSql = "";
            string CS_mainSql = "";
            string DN_mainSql = "";
            string CN_mainSql = "";
            string POS_mainSql = "";
            if (myIncludeIV || forceHasNoMaster)
            {
                // Per-line document-currency figures: the line SubTotalExTax is the Subtotal, and
                // the line's local cost plus FOC cost divided by CurrencyRate is TotalCost.
                // Example: SubTotalExTax 90 with local costs 100 and 20 at rate 2 gives TotalCost
                // 60, Profit 30, Margin 33.33 and Markup 50.
                IV_mainSql += dlMasterCmd + "B.SubTotalExTax as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (B.SubTotalExTax IS NULL) or (B.SubTotalExTax=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup ";
                IV_mainSql += GetLocalCurrencyString();
                // The IV text stops at the joins so GetFullTransferFromDO can reuse the same head
                // before any WHERE is attached.
                IV_mainSql += "FROM IV A INNER JOIN IVDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode ";

                // The copy is taken before the WHERE is appended, so GetFullTransferFromDO
                // receives SELECT ... FROM text without a WHERE clause and can add its own.
                string IV_mainSql_FullTransferFrom = IV_mainSql;
                // Picks the lines whose FullTransferOption is 2 or 3. IV_dateSql always starts
                // with WHERE, so these AND conditions attach to it.
                string whereSQL = IV_dateSql + " AND B.FullTransferOption IN(2,3)" + WhereMasterSql();
                // IVCmd is passed by ref, and GetFullTransferFromDO adds @DODocKey to it when it
                // finds delivery orders, so the UNION ALL branch below runs with its parameter on
                // this same command.
                string IV_mainSqlFullTransfer = GetFullTransferFromDO(IV_mainSql_FullTransferFrom, whereSQL, ref IVCmd, "IV");

                // The main branch takes lines whose FullTransferOption is NULL or not 2 or 3.
                // Lines with option 2 or 3 are left out here and appear instead as the
                // delivery-order lines that the UNION ALL branch adds.
                IV_mainSql += IV_dateSql + " AND (B.FullTransferOption not in(2, 3) OR B.FullTransferOption IS NULL)" + WhereMasterSql();
                // An empty string means no matching lines or no DO references, so the query stays
                // a single branch. UNION ALL works because both branches share the same column
                // list.
                if (IV_mainSqlFullTransfer != "")
                    IV_mainSql += " UNION ALL " + IV_mainSqlFullTransfer;
            }
            if (myIncludeCS)
            {
                CS_mainSql += dlMasterCmd + "B.SubTotalExTax as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (B.SubTotalExTax IS NULL) or (B.SubTotalExTax=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup ";
                CS_mainSql += GetLocalCurrencyString();
                CS_mainSql += "FROM CS A INNER JOIN CSDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode ";

                // Same full-transfer split as for IV, against CS and CSDTL.
                string CS_mainSql_FullTransferFrom = CS_mainSql;
                string whereSQL = CS_dateSql + " AND B.FullTransferOption IN(2,3)" + WhereMasterSql();
                string CS_mainSqlFullTransfer = GetFullTransferFromDO(CS_mainSql_FullTransferFrom, whereSQL, ref CSCmd, "CS");

                CS_mainSql += CS_dateSql + " AND (B.FullTransferOption not in(2, 3) OR B.FullTransferOption IS NULL)" + WhereMasterSql();
                if (CS_mainSqlFullTransfer != "")
                    CS_mainSql += " UNION ALL " + CS_mainSqlFullTransfer;
            }
            if (myIncludeDN)
            {
                DN_mainSql += dlMasterCmd + "B.SubTotalExTax as Subtotal, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate END AS TotalCost, CASE WHEN (A.CurrencyRate IS NULL) or (A.CurrencyRate =0) THEN 0 ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / A.CurrencyRate) END AS Profit, CASE WHEN (B.SubTotalExTax IS NULL) or (B.SubTotalExTax=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / (B.SubTotalExTax) *100 END AS Margin, CASE WHEN (((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)=0) or (A.CurrencyRate IS NULL) or (A.CurrencyRate =0)  THEN 0  ELSE (B.SubTotalExTax - ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate)) / ((COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) / A.CurrencyRate) *100 END AS Markup ";
                DN_mainSql += GetLocalCurrencyString();
                // Debit notes have no full-transfer split; every matching line is selected.
                DN_mainSql += "FROM DN A INNER JOIN DNDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " + DN_dateSql + WhereMasterSql();
            }
            if (myIncludeCN)
            {

                // Credit-note line figures are negated, and cost is computed from UnitCost*Qty
                // plus FOCUnitCost*FOCQty. Example: a line of 100 with unit cost 30 and quantity 2
                // gives Subtotal -100, TotalCost -60, Profit -40, Margin 40 and Markup 66.67.
                CN_mainSql += dlMasterCmd + "-(B.SubTotalExTax) as Subtotal, -(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)) AS TotalCost, -(B.SubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) AS Profit, " +
                    "CASE WHEN (B.SubTotalExTax IS NULL) or (B.SubTotalExTax =0) THEN 0  ELSE ((-(B.SubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / -(B.SubTotalExTax)) *100 END AS Margin, CASE WHEN ((-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0))) =0) THEN 0  ELSE ((-(B.SubTotalExTax) - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) / (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))) *100 END AS Markup ";
                CN_mainSql += GetLocalCurrencyString1();
                CN_mainSql += "FROM CN A INNER JOIN CNDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " + CN_dateSql + WhereMasterSql();
            }
            if (myIsPOSTableInstalled && myIncludePOS)
            {
                // The first POS statement copies the matching lines into #Temp, filtered by
                // CreatedTime range, cancelled state and TypeOfStockIn other than 'T'. A NULL
                // SubTotalExTax becomes 0.
                POS_mainSql += dlPosCmd + "COALESCE(B.SubTotalExTax,0) as Subtotal, B.LocalTotalCost INTO #Temp FROM POS A " +
                    "INNER JOIN POSDTL B ON A.Dockey = B.Dockey WHERE " + GetDate5(POSCmd) + WhereMasterSql() + " AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') "
                    + Environment.NewLine;
                // The second statement adds the local currency code, BankSellRate and item group
                // to each #Temp line. The POS Subtotal stays the raw line amount, while TotalCost
                // is divided by BankSellRate, or is 0 when that rate is NULL or 0.
                POS_mainSql += forPOS + "CASE WHEN COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE COALESCE(m.LocalTotalCost, 0) / D.BankSellRate END AS TotalCost, " +
                    "CASE WHEN COALESCE(D.BankSellRate,0)=0 THEN 0 ELSE (m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) END AS Profit,CASE WHEN COALESCE(m.subtotal,0)=0 or " +
                    "COALESCE(D.BankSellRate,0)=0  THEN 0 ELSE (m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) / m.subtotal * 100 END AS Margin, " +
                    "CASE WHEN COALESCE(m.LocalTotalCost,0)=0 or COALESCE(D.BankSellRate,0)=0  THEN 0 ELSE " +
                    "(m.subtotal - (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate)) / (COALESCE(m.LocalTotalCost, 0) / D.BankSellRate) * 100 END AS Markup, m.subtotal " +
                    "AS LocalSubtotal, m.LocalTotalCost, (m.subtotal - COALESCE(m.LocalTotalCost, 0)) As LocalProfit, CASE WHEN COALESCE(m.subtotal,0)=0 THEN 0 ELSE " +
                    "(m.subtotal - COALESCE(m.LocalTotalCost, 0)) / m.subtotal *100 END AS LocalMargin, CASE WHEN COALESCE(m.LocalTotalCost,0)=0 THEN 0 ELSE " +
                    "(m.subtotal - COALESCE(m.LocalTotalCost, 0)) / COALESCE(m.LocalTotalCost, 0) *100 END AS LocalMarkup " +
                    "FROM #Temp m LEFT OUTER JOIN Debtor ON m.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON m.ItemCode = Item.ItemCode " +
                    "INNER JOIN Currency D on D.CurrencyCode = @LocalCurrencyCode " +
                    "LEFT OUTER JOIN Project P ON P.ProjNo IS NULL " +
                    "LEFT OUTER JOIN Dept DT ON DT.DeptNo IS NULL " +
                    "LEFT OUTER JOIN POSTerminal t ON t.TerminalID=m.TerminalID LEFT OUTER JOIN SalesAgent ON SalesAgent.SalesAgent IS NULL " +
                    POS_dateSql;
                // Only POSCmd needs @LocalCurrencyCode; a null settings value becomes an empty
                // string, and with no matching Currency row the INNER JOIN drops every POS line.
                POSCmd.Parameters.AddWithValue("@LocalCurrencyCode", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? string.Empty);
            }
            #endregion
            try
            {
                mySqlConnection.Open();
                // Rows of every included type are appended to PROFITLOSSTABLENAME in the order IV,
                // CS, DN, CN, POS.
                if (myIncludeIV || forceHasNoMaster)
                {
                    IVCmd.CommandText = IV_mainSql;
                    IVCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(IVCmd);
                    adapter.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
                }
                if (myIncludeCS)
                {
                    CSCmd.CommandText = CS_mainSql;
                    CSCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CSCmd);
                    adapter.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
                }
                if (myIncludeDN)
                {
                    DNCmd.CommandText = DN_mainSql;
                    DNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(DNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
                }
                if (myIncludeCN)
                {
                    CNCmd.CommandText = CN_mainSql;
                    CNCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(CNCmd);
                    adapter.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
                }
                if (myIsPOSTableInstalled && myIncludePOS)
                {
                    POSCmd.CommandText = POS_mainSql;
                    POSCmd.Connection = mySqlConnection;
                    SqlDataAdapter adapter = new SqlDataAdapter(POSCmd);
                    adapter.Fill(myDsProfitLossOfDocument, PROFITLOSSTABLENAME);
                }


            }
            catch (SqlException ex)
            {
                // The exception goes through the shared handler and is thrown again; finally
                // closes and disposes the connection.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                mySqlConnection.Close();
                mySqlConnection.Dispose();
            }
        }

        private string GetFullTransferFromDO(string cmdTxt, string whereSQL, ref SqlCommand sqlCmd, string docType)
        {
            // The command's current parameters (filter and date values) are copied into an array
            // and passed to the lookup, so the placeholders inside whereSQL resolve.
            SqlParameter[] p = new SqlParameter[sqlCmd.Parameters.Count];
            sqlCmd.Parameters.CopyTo(p, 0);

            string docName = "";
            string dtlName = "";
            // Only IV and CS are mapped; any other docType leaves both names empty.
            switch (docType)
            {
                case "IV":
                    docName = "IV";
                    dtlName = "IVDTL";
                    break;
                case "CS":
                    docName = "CS";
                    dtlName = "CSDTL";
                    break;
                default:
                    break;
            }

            string sql = @"SELECT B.FullTransferFromDocList FROM " + docName + @" A INNER JOIN " + dtlName + " B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.Debtorcode = Debtor.AccNo LEFT OUTER JOIN Item ON B.ItemCode = Item.ItemCode " + whereSQL;

            // The lookup runs through myDBSetting.GetDataTable with the copied parameters; the
            // true argument is passed through unchanged.
            DataTable dtFullTrasfer = base.myDBSetting.GetDataTable(sql, true, p);

            if (dtFullTrasfer.Rows.Count == 0)
                return "";

            List<string> lsDO = new List<string>();
            foreach (DataRow dr in dtFullTrasfer.Rows)
            {
                // Each FullTransferFromDocList value is split on commas. For example,
                // 'DO12,DO15,SO3' adds '12' and '15' and skips 'SO3'. The prefix check is
                // case-sensitive and spaces are not trimmed, so ' DO5' is skipped.
                string[] split = dr[0].ToString().Split(',');
                foreach (string s in split)
                {
                    if (s.StartsWith("DO"))
                    {
                        lsDO.Add(s.Remove(0, 2));
                    }
                }
            }
            // No DO entries means no extra branch, and the caller keeps its single query.
            if (lsDO.Count == 0) return "";
            // The collected keys are joined by IListToCommaString into one string and read back on
            // the server through the List table function in the returned WHERE.
            string DOs = CYDETOR.Misc.StringHelper.IListToCommaString(lsDO);
            string cmd = cmdTxt.Replace("A.DocKey,", "A.ToDocKey AS DocKey,").Replace(docName, "DO").Replace(dtlName, "DODTL") + " WHERE A.DocKey IN (SELECT * FROM List(@DODocKey))";

            // @DODocKey is added to the caller's command, passed by ref, because the returned text
            // is run later on that command together with the filter parameters already there.
            sqlCmd.Parameters.Add(new SqlParameter("@DODocKey", DOs));

            return cmd;
        }
    }
}
