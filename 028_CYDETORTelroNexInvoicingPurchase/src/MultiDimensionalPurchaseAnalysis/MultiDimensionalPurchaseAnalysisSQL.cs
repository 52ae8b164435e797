/*
 * Queries SQL Server for purchase analysis rows. Inquire empties the inherited result table, then
 * runs one SELECT for each document kind switched on in the criteria: purchase invoice, cash
 * purchase, purchase return and purchase order. Each SELECT joins header, detail, creditor, branch
 * and item rows, and its results are appended to the table. Every query follows the same order:
 * clear the command's parameters, build the text, append GetWhereSQL (which adds the date, filter
 * and agent parameters), then Fill. The agent restriction comes from the user's authentication,
 * fetched once in the constructor. ShowDescription selects a wider column set with account and
 * location descriptions.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis
{
    /// <summary>
    /// SQL Server implementation of the analysis. It keeps only the user's authentication object;
    /// criteria, settings and the result table are inherited from the base class.
    /// </summary>
    public class MultiDimensionalPurchaseAnalysisSQL : MultiDimensionalPurchaseAnalysis
    {
        /// <summary>
        /// Per-database authentication whose FilterAgent builds the purchase-agent condition used
        /// in every WHERE clause.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Internal, so instances are created only from within this assembly. The base class
        /// receives the same DBSetting.
        /// </summary>
        internal MultiDimensionalPurchaseAnalysisSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
            // Obtained once and reused by every Inquire call made on this instance.
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        private string GetWhereSQL(SqlCommand cmd)
        {
            String aWhereSQL;
            
            // No leading space before WHERE. Each SELECT ends with "\n", so the last join and this
            // clause stay separate. Both dates are inclusive.
            aWhereSQL = "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate";
            // These names must match the @FromDate and @ToDate placeholders in aWhereSQL.
            cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);
            
            // Combines the twelve criteria filters (creditor, creditor type, agent, area,
            // locations, currency, item, item group, item type, project, department) so one
            // BuildSQL call yields their joint condition.
            SearchCriteria aCriteria = new SearchCriteria();
            aCriteria.AddFilter(myCriteria.CreditorFilter);
            aCriteria.AddFilter(myCriteria.CreditorTypeFilter);
            aCriteria.AddFilter(myCriteria.AgentFilter);
            aCriteria.AddFilter(myCriteria.AreaFilter);
            aCriteria.AddFilter(myCriteria.PurchaseLocationFilter);
            aCriteria.AddFilter(myCriteria.CurrencyFilter);
            aCriteria.AddFilter(myCriteria.ItemFilter);
            aCriteria.AddFilter(myCriteria.ItemGroupFilter);
            aCriteria.AddFilter(myCriteria.ItemTypeFilter);
            aCriteria.AddFilter(myCriteria.LocationFilter);
            aCriteria.AddFilter(myCriteria.ProjectFilter);
            aCriteria.AddFilter(myCriteria.DeptFilter);
            // BuildSQL is passed the same command. An empty string means no filter is active.
            String aExtraSQL = aCriteria.BuildSQL(cmd);
            
            String aCancelledSQL;
            // Cancelled keeps only cancelled documents and UnCancelled only the others.
            if (myCriteria.CancelledStatus == CancelledDocumentOption.Cancelled)
            {
                aCancelledSQL = " AND (A.Cancelled = 'T')";
            } else
            if (myCriteria.CancelledStatus == CancelledDocumentOption.UnCancelled)
            {
                aCancelledSQL = " AND (A.Cancelled = 'F')";
            } else
            {
                // Any other option adds no condition, so cancelled and uncancelled documents both
                // appear.
                aCancelledSQL = "";
            }

            // The user's agent restriction is always applied, whatever the criteria say. It is
            // appended after the cancelled clause with its own leading AND. For example,
            // CancelledOnly plus an agent clause X gives " AND (A.Cancelled = 'T') AND (X)".
            String aAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "A.PurchaseAgent");
            if (aAgentSQL.Length > 0)
                aCancelledSQL = String.Format("{0} AND ({1})", aCancelledSQL, aAgentSQL);

            // The filter SQL has no leading AND, so one is inserted here. aCancelledSQL already
            // carries its own, so it is appended directly.
            if (aExtraSQL.Length > 0)
                return aWhereSQL + " AND " + aExtraSQL + aCancelledSQL;
                
            // With no filter text, the result is the date range followed by whatever cancelled and
            // agent conditions were built, possibly none.
            return aWhereSQL + aCancelledSQL;
        }
        
        /// <summary>
        /// Refills the result table with the rows of each enabled kind, in the order PI, CP, PR,
        /// PO. One connection, command and adapter serve every query, and Fill appends, so the
        /// table ends holding all enabled kinds; with none enabled it ends empty. A SqlException is
        /// handed to DataError.HandleSqlException rather than rethrown here; other exceptions
        /// propagate after the connection is closed.
        /// </summary>
        public override void Inquire()
        {
            SqlConnection aConnection = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand aCommand = new SqlCommand();
            // The general settings' search timeout applies to each query on its own.
            aCommand.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;
            aCommand.Connection = aConnection;
            
            // The adapter holds this command, so resetting CommandText and parameters before each
            // Fill makes it run the next query.
            SqlDataAdapter adp = new SqlDataAdapter(aCommand);

            try
            {
                // Opened before any Fill. Since the connection is already open, Fill leaves it
                // open for the following queries.
                aConnection.Open();
                
                // Cleared only after Open succeeds, so a failed Open leaves the previous results
                // in place. A failure in a later query keeps the rows already appended by earlier
                // ones.
                this.myResultTable.Clear();
                
                string SQL;
                // The description branch adds AccDesc, PurchaseLocationDesc and LocationDesc
                // through left joins to GLMAST and Location. The other branch omits those columns
                // and joins.
                if (myCriteria.ShowDescription)
                {
                    if (myCriteria.IncludePI)
                    {
                        // Required before every query, since GetWhereSQL adds the same parameter
                        // names each time.
                        aCommand.Parameters.Clear();
                        // Detail lines are kept only when PackageDocKey and CalcByPercent are null
                        // and DtlType is not S, V or D. Branch E is a left join, so ISNULL prefers
                        // the branch's area and agent and falls back to the creditor's. SubTotal
                        // excludes tax and subtracts a null-safe extra discount: for example, 100
                        // - 10 = 90. LocalSubTotal converts that discount at the header's
                        // CurrencyRate: 400 - 10*4 = 360.
                        SQL = "SELECT 'Purchase Invoice' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "B.AccNo, F.Description AS AccDesc, " +
                            "G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc " +
                            "FROM PI A " +
                            "INNER JOIN PIDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode " +
                            "LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo " +
                            "LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation " +
                            "LEFT OUTER JOIN Location H ON H.Location=B.Location\n";
                        // Appended after the trailing "\n". It filters on A, the header alias used
                        // by every query here.
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        // Appends these rows to myResultTable after any rows from earlier queries.
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Same column set and detail filters as the invoice query, read from CP and
                    // CPDTL.
                    if (myCriteria.IncludeCP)
                    {
                        aCommand.Parameters.Clear();
                        SQL = "SELECT 'Cash Purchase' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "B.AccNo, F.Description AS AccDesc, " +
                            "G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc " +
                            "FROM CP A " +
                            "INNER JOIN CPDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode " +
                            "LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo " +
                            "LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation " +
                            "LEFT OUTER JOIN Location H ON H.Location=B.Location\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Purchase returns come out negated, so they offset purchases in the totals.
                    if (myCriteria.IncludePR)
                    {
                        aCommand.Parameters.Clear();
                        // Quantities are negated only when GoodsReturn is 'T' and are 0 otherwise,
                        // while DiscountAmt, SubTotal and LocalSubTotal are always negated.
                        // Example: a line with Qty 5, SubTotalExTax 100 and no extra discount
                        // gives Qty -5 and SubTotal -100 as a goods return; without a goods return
                        // it gives Qty 0 and SubTotal -100. ShipVia and ShipInfo are empty
                        // strings.
                        SQL = "SELECT 'Purchase Return' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, '' AS ShipVia, '' AS ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, " +
                            "-B.DiscountAmt AS DiscountAmt, " +
                            "-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal, " +
                            "B.AccNo, F.Description AS AccDesc, " +
                            "G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc " +
                            "FROM PR A " +
                            "INNER JOIN PRDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode " +
                            "LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo " +
                            "LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation " +
                            "LEFT OUTER JOIN Location H ON H.Location=B.Location\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Purchase orders have no account, so this query skips the GLMAST join.
                    if (myCriteria.IncludePO)
                    {
                        aCommand.Parameters.Clear();
                        // No BatchNo is selected, and AccNo and AccDesc are NULL. In the shared
                        // table those columns stay empty on PO rows.
                        SQL = "SELECT 'Purchase Order' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "NULL AS AccNo, NULL AS AccDesc, " +
                            "G.Description AS PurchaseLocationDesc, H.Description AS LocationDesc " +
                            "FROM PO A " +
                            "INNER JOIN PODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode " +
                            "LEFT OUTER JOIN Location G ON G.Location=A.PurchaseLocation " +
                            "LEFT OUTER JOIN Location H ON H.Location=B.Location\n";
                        // The same WHERE clause applies, including the date range, filters,
                        // cancelled status and agent restriction.
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                } else {
                    // Same four queries without the description columns and their joins.
                    if (myCriteria.IncludePI)
                    {
                        aCommand.Parameters.Clear();
                        // The row ends at B.AccNo. The join conditions and subtotal formulas match
                        // the description version.
                        SQL = "SELECT 'Purchase Invoice' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "B.AccNo FROM PI A " +
                            "INNER JOIN PIDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Cash purchase rows with the same shape as the invoice query above.
                    if (myCriteria.IncludeCP)
                    {
                        aCommand.Parameters.Clear();
                        SQL = "SELECT 'Cash Purchase' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "B.AccNo FROM CP A " +
                            "INNER JOIN CPDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Return rows with the same sign rules as in the description branch.
                    if (myCriteria.IncludePR)
                    {
                        aCommand.Parameters.Clear();
                        // Quantities are negated only for goods-return lines and are 0 otherwise.
                        // Discount and both subtotals are always negated.
                        SQL = "SELECT 'Purchase Return' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, '' AS ShipVia, '' AS ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, " +
                            "CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, " +
                            "-B.DiscountAmt AS DiscountAmt, " +
                            "-(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "-(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal, " +
                            "B.AccNo FROM PR A " +
                            "INNER JOIN PRDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                        
                    // Order rows have no BatchNo column, and AccNo is NULL.
                    if (myCriteria.IncludePO)
                    {
                        aCommand.Parameters.Clear();
                        // AccNo is NULL, and no GLMAST join is made.
                        SQL = "SELECT 'Purchase Order' AS DocType, A.DocKey, A.CreditorCode, A.BranchCode, A.DocDate, A.DocNo, A.PurchaseAgent, C.CreditorType, " +
                            "ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.PurchaseAgent, C.PurchaseAgent) AS CreditorPurchaseAgent, C.CompanyName, " +
                            "A.PurchaseLocation, A.ShipVia, A.ShipInfo, " +
                            "B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.Qty, " +
                            "B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.UnitPrice, D.Description, D.Desc2, " +
                            "B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, " +
                            "NULL AS AccNo FROM PO A " +
                            "INNER JOIN PODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D'))" +
                                " AND (B.CalcByPercent IS NULL) " +
                            "INNER JOIN Creditor C ON A.CreditorCode = C.AccNo " +
                            "LEFT OUTER JOIN Branch E ON (A.CreditorCode=E.AccNo AND A.BranchCode=E.BranchCode) " +
                            "LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        SQL += GetWhereSQL(aCommand);
                        aCommand.CommandText = SQL;
                        adp.Fill(this.myResultTable);
                    }
                }
            } catch (SqlException e)
            {
                // Handles only SQL errors. Rows filled before the failure remain in the result
                // table.
                DataError.HandleSqlException(e);
            } finally
            {
                // Runs whether the queries succeed or throw, so the connection is always closed
                // and disposed when Inquire ends.
                aConnection.Close();
                aConnection.Dispose();
            }
        }
    }
}
