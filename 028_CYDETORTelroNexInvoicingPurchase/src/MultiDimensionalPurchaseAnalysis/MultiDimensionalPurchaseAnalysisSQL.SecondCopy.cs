/*
 * Runs the multi-dimensional purchase analysis against SQL Server. Inquire clears the inherited
 * result table, then builds one SELECT for each document kind the criteria enable: purchase
 * invoice, cash purchase, purchase return and purchase order. Each query reads header and detail
 * rows, and its rows are appended to that table. GetWhereSQL supplies the shared WHERE clause and
 * adds its parameters to the command, so each query clears the parameters first and then calls it
 * once. ShowDescription picks a wider or narrower column set, and IncludeTotalWithTax decides
 * whether tax is added into the subtotals.
 */
using System.Data.SqlClient;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
    /// <summary>
    /// SQL Server implementation of the analysis. Its only own state is the user's authentication
    /// object; criteria, settings and the result table come from the base class.
    /// </summary>
    public class MultiDimensionalPurchaseAnalysisSQL : MultiDimensionalPurchaseAnalysis
    {
        /// <summary>
        /// Authentication for the database in dbSetting. Its FilterAgent supplies the
        /// purchase-agent condition that GetWhereSQL adds to every query.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Internal, so instances can only be constructed from within this assembly. The base
        /// constructor receives the same settings.
        /// </summary>
        internal MultiDimensionalPurchaseAnalysisSQL(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
        {
            // Fetched once here and reused by every Inquire call on this instance.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        private string GetWhereSQL(SqlCommand cmd)
        {
            // The clause starts with "WHERE" and no leading space. Each SELECT ends in a newline,
            // which keeps its last join apart from this clause. Both ends of the date range are
            // inclusive.
            string sql = "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate";
            cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

            // Gathers the twelve criteria filters into one SearchCriteria so that BuildSQL can
            // combine them into a single condition.
            SearchFilter.SearchCriteria otherCriteria = new SearchFilter.SearchCriteria();
            otherCriteria.AddFilter(myCriteria.CreditorFilter);
            otherCriteria.AddFilter(myCriteria.CreditorTypeFilter);
            otherCriteria.AddFilter(myCriteria.AgentFilter);
            otherCriteria.AddFilter(myCriteria.AreaFilter);
            otherCriteria.AddFilter(myCriteria.PurchaseLocationFilter);
            otherCriteria.AddFilter(myCriteria.CurrencyFilter);
            otherCriteria.AddFilter(myCriteria.ItemFilter);
            otherCriteria.AddFilter(myCriteria.ItemGroupFilter);
            otherCriteria.AddFilter(myCriteria.ItemTypeFilter);
            otherCriteria.AddFilter(myCriteria.LocationFilter);
            otherCriteria.AddFilter(myCriteria.ProjectFilter);
            otherCriteria.AddFilter(myCriteria.DeptFilter);

            // BuildSQL is given the same command. An empty result means no filter applies, and the
            // date clause is then used without an extra AND.
            string otherSQL = otherCriteria.BuildSQL(cmd);

            string cancelledSQL;
            // Only CancelledDoc and NormalDoc add a condition. Any other status leaves it empty,
            // so cancelled and uncancelled documents are both returned.
            if (myCriteria.CancelledStatus == SearchFilter.CancelledDocumentOption.CancelledDoc)
                cancelledSQL = " AND (A.Cancelled = 'T')";
            else if (myCriteria.CancelledStatus == SearchFilter.CancelledDocumentOption.NormalDoc)
                cancelledSQL = " AND (A.Cancelled = 'F')";
            else
                cancelledSQL = "";

            // The agent condition comes from the user's authentication, not from myCriteria, so
            // the filters the user picked cannot remove it. It is tested against the header's
            // A.PurchaseAgent.
            string agentWhereSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "A.PurchaseAgent");
            // The agent condition is appended to the same trailing string as the cancelled-status
            // condition, each with its own leading AND.
            if (agentWhereSQL.Length > 0)
                cancelledSQL = string.Format("{0} AND ({1})", cancelledSQL, agentWhereSQL);

            // otherSQL has no leading AND, so one is inserted here. cancelledSQL already starts
            // with " AND ", so it is appended as is in both shapes.
            if (otherSQL.Length > 0)
                return sql + " AND " + otherSQL + cancelledSQL;
            else
                return sql + cancelledSQL;
        }

        /// <summary>
        /// Replaces the result table contents with the rows of each enabled document kind, in the
        /// order PI, CP, PR, PO. All queries share one connection, command and adapter. Fill
        /// appends, so the table ends with the rows of every enabled kind; with none enabled it
        /// ends empty. A SqlException goes to DataError.HandleSqlException and is not rethrown
        /// here; other exceptions propagate.
        /// </summary>
        public override void Inquire()
        {
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // The search timeout from the general settings applies to each query separately, not
            // to the whole inquiry.
            cmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
            cmd.Connection = cn;
            // The adapter wraps this command, so changing CommandText and parameters before each
            // Fill points it at the next query.
            SqlDataAdapter ad = new SqlDataAdapter(cmd);
            try
            {
                // Opened once here. Because the connection is already open, Fill leaves it open
                // between queries.
                cn.Open();
                // Cleared only after Open succeeds, so if Open throws, the previous results stay
                // in the table. If a later query fails, rows from the earlier kinds remain.
                myResultTable.Clear();

                string sSQL;
                string sTotalWithTaxSubTotalSQL = string.Empty;
                string sTotalWithTaxReverseSubTotalSQL = string.Empty;
                string sTotalWithTaxLocalSubTotalSQL = string.Empty;
                string sTotalWithTaxLocalReverseSubTotalSQL = string.Empty;
                // These expressions fill the SubTotal and LocalSubTotal columns of every SELECT.
                // The Reverse forms, negated, are used only for purchase returns.
                if (myCriteria.IncludeTotalWithTax)
                {
                    // With tax, SubTotalExTax 100, Tax 6 and ExtraDiscountAmt 10 give SubTotal 96.
                    // A null extra discount counts as 0 through ISNULL.
                    sTotalWithTaxSubTotalSQL = "B.SubTotalExTax+B.Tax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal";
                    sTotalWithTaxReverseSubTotalSQL = "-(B.SubTotalExTax+B.Tax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal";
                    // The extra discount is converted with the header's CurrencyRate before it is
                    // subtracted. For example, LocalSubTotalExTax 400, LocalTax 24 and a discount
                    // of 10 at rate 4 give 400+24-40 = 384.
                    sTotalWithTaxLocalSubTotalSQL = "B.LocalSubTotalExTax+B.LocalTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal";
                    sTotalWithTaxLocalReverseSubTotalSQL = "-(B.LocalSubTotalExTax+B.LocalTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal";
                }
                else
                {
                    // Without tax, the same figures give SubTotal 100-10 = 90 and LocalSubTotal
                    // 400-40 = 360.
                    sTotalWithTaxSubTotalSQL = "B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal";
                    sTotalWithTaxReverseSubTotalSQL = "-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal";
                    sTotalWithTaxLocalSubTotalSQL = "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal";
                    sTotalWithTaxLocalReverseSubTotalSQL = "-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal";
                }

                // The description branch adds AccDesc, PurchaseLocationDesc and LocationDesc
                // through three extra left joins. The other branch returns the same rows without
                // those three columns.
                if (myCriteria.ShowDescription)
                {
                    if (myCriteria.IncludePI)
                    {
                        // Needed before each query, because GetWhereSQL adds the same parameter
                        // names again.
                        cmd.Parameters.Clear();
                        // Detail lines are kept only when PackageDocKey and CalcByPercent are null
                        // and DtlType is not S, V or D. Branch E is a left join: ISNULL uses the
                        // branch's area and agent when a branch matches, otherwise the creditor's.
                        // {0} and {1} receive the subtotal expressions chosen above.
                        sSQL = string.Format(@"SELECT 'Purchase Invoice' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo, F.Description AS AccDesc, G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc 
 FROM PI A INNER JOIN PIDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) 
 LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        // The WHERE clause refers to A, the header alias used by every query here.
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        // Appends these rows to myResultTable after the rows of any earlier query.
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludeCP)
                    {
                        cmd.Parameters.Clear();
                        sSQL = string.Format(@"SELECT 'Cash Purchase' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo, F.Description AS AccDesc, G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc 
 FROM CP A INNER JOIN CPDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) 
 LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludePR)
                    {
                        cmd.Parameters.Clear();
                        // Returns are negated so they subtract in totals. Quantities are negated
                        // only when GoodsReturn is 'T' and are 0 otherwise, while DiscountAmt and
                        // both subtotals are always negated. Example: a line with Qty 5,
                        // SubTotalExTax 100, no extra discount and no goods return gives Qty 0 and
                        // SubTotal -100 (without tax). ShipVia and ShipInfo are empty strings.
                        sSQL = string.Format(@"SELECT 'Purchase Return' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, -B.DiscountAmt AS DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo, F.Description AS AccDesc, G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc 
 FROM PR A INNER JOIN PRDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) 
 LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
", sTotalWithTaxReverseSubTotalSQL, sTotalWithTaxLocalReverseSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludePO)
                    {
                        cmd.Parameters.Clear();
                        // Purchase orders select no BatchNo, return NULL for AccNo and AccDesc,
                        // and have no GLMAST join. In the shared table those columns stay empty on
                        // PO rows.
                        sSQL = string.Format(@"SELECT 'Purchase Order' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, NULL AS AccNo, NULL AS AccDesc, G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc 
 FROM PO A INNER JOIN PODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) 
 LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                }
                else
                {
                    // The same four queries without the description columns and their joins.
                    if (myCriteria.IncludePI)
                    {
                        cmd.Parameters.Clear();
                        // Ends with B.AccNo after LocalSubTotal. The detail conditions and joins
                        // are the same as in the description branch.
                        sSQL = string.Format(@"SELECT 'Purchase Invoice' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo FROM PI A INNER JOIN PIDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludeCP)
                    {
                        cmd.Parameters.Clear();
                        sSQL = string.Format(@"SELECT 'Cash Purchase' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo FROM CP A INNER JOIN CPDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludePR)
                    {
                        cmd.Parameters.Clear();
                        // The same sign rules apply: quantities are negated only for goods
                        // returns, and amounts are always negated through the Reverse expressions.
                        sSQL = string.Format(@"SELECT 'Purchase Return' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, -B.DiscountAmt AS DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, B.AccNo FROM PR A INNER JOIN PRDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode
", sTotalWithTaxReverseSubTotalSQL, sTotalWithTaxLocalReverseSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                    if (myCriteria.IncludePO)
                    {
                        cmd.Parameters.Clear();
                        // AccNo is NULL and no BatchNo column is selected for purchase orders.
                        sSQL = string.Format(@"SELECT 'Purchase Order' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, A.PurchaseLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, {0}, B.UnitPrice, D.Description, D.Desc2, {1}, NULL AS AccNo FROM PO A INNER JOIN PODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Creditor C ON A.CreditorCode = C.AccNo LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode
", sTotalWithTaxSubTotalSQL, sTotalWithTaxLocalSubTotalSQL);
                        sSQL += this.GetWhereSQL(cmd);
                        cmd.CommandText = sSQL;
                        ad.Fill(myResultTable);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Only SQL errors are handled here. The result table keeps whatever rows were
                // filled before the failure.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed whether the queries
                // finish or throw.
                cn.Close();
                cn.Dispose();
            }
        }
    }
}
