/*
 * Builds and runs the SQL for a multi-dimensional sales analysis and collects every selected
 * document type into one result table. Inquire opens one connection and, for each document type
 * switched on in myCriteria, clears the command's parameters, builds a SELECT over the header (A)
 * and detail (B) tables, and appends a WHERE clause from one of the two helpers. Each query is run
 * through the same adapter into myResultTable, so rows from every type pile up in one table.
 * ShowDescription picks between two sets of queries; the set used when it is on adds joins for
 * account and location descriptions.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis
{
    /// <summary>
    /// Multi Dimensional Sales Anaysis SQL inquiry 
    /// </summary>
    public class MultiDimensionalSalesAnalysisSQL : MultiDimensionalSalesAnalysis
    {
        /// <summary>
        /// Only code in the same assembly can create this class; the DB setting goes to the base
        /// class, and Inquire reads it back as myDBSetting for the connection string, the settings
        /// lookups and the user's agent filter.
        /// </summary>
        internal MultiDimensionalSalesAnalysisSQL(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// build SQL's where clause with sql parameter
        /// </summary>
        /// <param name="cmd">SQL Command</param>
        private string GetWhereSQL(System.Data.SqlClient.SqlCommand cmd)
        {
            // Shortcut for the ordinary document tables, which filter on DocDate with an inclusive
            // upper bound, so the POS date adjustment is not applied.
            return GetWhereSQL(cmd, false);
        }

        private string GetWhereSQL(System.Data.SqlClient.SqlCommand cmd, bool isPOS)
        {
            // The lower bound is used unchanged in both modes and is compared with >= in the
            // returned text.
            cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            // A local copy is used so that the POS shift changes only the parameter value and
            // never myCriteria.ToDate itself.
            System.DateTime toDate = myCriteria.ToDate;
            if (isPOS)
            {
                // Example: a ToDate of midnight at the start of day D becomes midnight at the
                // start of D+1. Inquire then turns "<=@ToDate" into "<@ToDate" for POS, so every
                // created time on day D matches and nothing from D+1 does.
                toDate = toDate.AddDays(1); // POS is filtered by created time, so the whole last day is included.
            }
            // Added after the optional shift so that the POS query gets the later value.
            cmd.Parameters.AddWithValue("@ToDate", toDate);

            // Each dimension filter from myCriteria is gathered into one SearchCriteria. BuildSQL
            // then writes their conditions and adds the parameters they need to the same command.
            SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(myCriteria.DebtorFilter);
            criteria.AddFilter(myCriteria.DebtorTypeFilter);
            criteria.AddFilter(myCriteria.AgentFilter);
            criteria.AddFilter(myCriteria.AreaFilter);
            criteria.AddFilter(myCriteria.SalesLocationFilter);
            criteria.AddFilter(myCriteria.CurrencyFilter);
            criteria.AddFilter(myCriteria.ItemFilter);
            criteria.AddFilter(myCriteria.ItemGroupFilter);
            criteria.AddFilter(myCriteria.ItemTypeFilter);
            criteria.AddFilter(myCriteria.LocationFilter);
            criteria.AddFilter(myCriteria.ProjectFilter);
            criteria.AddFilter(myCriteria.DeptFilter);

            // An empty string means no dimension filter is active. Later code tests this to decide
            // whether an extra "AND" is needed.
            string filterSQL = criteria.BuildSQL(cmd);
            string cancelledWhere;

            // Cancelled keeps only rows with A.Cancelled = 'T', and UnCancelled keeps only rows
            // with 'F'. Any other option adds no condition, so both kinds are returned.
            if (myCriteria.CancelledStatus == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
                cancelledWhere = " AND (A.Cancelled = 'T')";
            else if (myCriteria.CancelledStatus == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
                cancelledWhere = " AND (A.Cancelled = 'F')";
            else
                cancelledWhere = "";

            // The agent restriction comes from the current user's authentication for this database
            // and is written against the column "A.SalesAgent". The POS query later rewrites that
            // text to its own alias.
            string agentCondition = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "A.SalesAgent");
            // The agent condition is joined onto the cancelled text, so that one suffix carries
            // both. Each part starts with " AND", so the suffix can be appended directly after the
            // date or filter conditions.
            if (agentCondition.Length > 0)
            {
                // Example: with UnCancelled and an agent condition X, the suffix becomes " AND
                // (A.Cancelled = 'F') AND (X)". With no cancel option it becomes " AND (X)".
                if (cancelledWhere.Length == 0)
                    cancelledWhere = string.Format(" AND ({0})", agentCondition);
                else
                    cancelledWhere = string.Format("{0} AND ({1})", cancelledWhere, agentCondition);
            }
            // Example: with filter text F and suffix S, the result is "WHERE A.DocDate>=@FromDate
            // AND A.DocDate<=@ToDate AND F" followed by S. With no filter, the " AND F" part is
            // left out, which avoids a dangling AND.
            if (filterSQL.Length > 0)
                return string.Format("{0} AND {1}{2}", "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate", filterSQL, cancelledWhere);
            else
                return "WHERE A.DocDate>=@FromDate AND A.DocDate<=@ToDate" + cancelledWhere;
        }

        /// <summary>
        /// build SQL's where clause (Outstanding Do/So part only) with sql parameter
        /// </summary>
        /// <param name="cmd">SQL Command</param>
        private string GetOutstandingWhereSQL(System.Data.SqlClient.SqlCommand cmd)
        {
            // Same parameters and conditions as GetWhereSQL, but the returned text starts with "
            // AND" instead of "WHERE". The outstanding SO and DO queries already end in their own
            // WHERE clause, and this text extends it. There is no POS mode here, so @ToDate is
            // always the unshifted ToDate with an inclusive bound.
            cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", myCriteria.ToDate);

            // The same dimension filters as the main helper, in the same order, so outstanding
            // rows are narrowed by the same criteria as posted documents.
            SearchFilter.SearchCriteria criteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            criteria.AddFilter(myCriteria.DebtorFilter);
            criteria.AddFilter(myCriteria.DebtorTypeFilter);
            criteria.AddFilter(myCriteria.AgentFilter);
            criteria.AddFilter(myCriteria.AreaFilter);
            criteria.AddFilter(myCriteria.SalesLocationFilter);
            criteria.AddFilter(myCriteria.CurrencyFilter);
            criteria.AddFilter(myCriteria.ItemFilter);
            criteria.AddFilter(myCriteria.ItemGroupFilter);
            criteria.AddFilter(myCriteria.ItemTypeFilter);
            criteria.AddFilter(myCriteria.LocationFilter);
            criteria.AddFilter(myCriteria.ProjectFilter);
            criteria.AddFilter(myCriteria.DeptFilter);

            // An empty result again means no dimension filter is active, and it picks the shorter
            // return form below.
            string filterSQL = criteria.BuildSQL(cmd);
            string cancelledWhere;

            // The cancelled and agent conditions are built exactly as in GetWhereSQL. A change to
            // one helper usually needs the same change in the other to keep the two kinds of rows
            // consistent.
            if (myCriteria.CancelledStatus == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
                cancelledWhere = " AND (A.Cancelled = 'T')";
            else if (myCriteria.CancelledStatus == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
                cancelledWhere = " AND (A.Cancelled = 'F')";
            else
                cancelledWhere = "";

            // Resolved through the same user authentication and column name as the main helper,
            // which adds the agent's parameters to this command.
            string agentCondition = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "A.SalesAgent");
            if (agentCondition.Length > 0)
            {
                if (cancelledWhere.Length == 0)
                    cancelledWhere = string.Format(" AND ({0})", agentCondition);
                else
                    cancelledWhere = string.Format("{0} AND ({1})", cancelledWhere, agentCondition);
            }

            // Example: with filter F and suffix S, this returns " AND A.DocDate>=@FromDate AND
            // A.DocDate<=@ToDate AND F" followed by S. That text lands right after the
            // outstanding-quantity test in the caller's WHERE.
            if (filterSQL.Length > 0)
                return string.Format("{0} AND {1}{2}", " AND A.DocDate>=@FromDate AND A.DocDate<=@ToDate", filterSQL, cancelledWhere);
            else
                return " AND A.DocDate>=@FromDate AND A.DocDate<=@ToDate" + cancelledWhere;
        }


        /// <summary>
        /// run the SQL and fill the result table
        /// </summary>
        public override void Inquire()
        {
            // One connection and one command serve every query in this run. The adapter wraps that
            // command, so changing cmd.CommandText and its parameters before each Fill is enough
            // to run the next document type.
            System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            // The timeout comes from the general settings for this database, so long analysis
            // queries can be given more time than the default.
            cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            cmd.Connection = sqlConn;
            // The adapter keeps a reference to cmd, not a copy of its text. Each Fill runs
            // whatever CommandText and parameters cmd holds at that moment.
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
            try
            {
                // The connection is opened here and closed only in the finally block. The adapter
                // therefore finds it open and leaves it open between the separate Fill calls.
                sqlConn.Open();
                // A new table is made on each Inquire, so rows from an earlier run never mix with
                // this one. If a query fails partway, the table keeps whatever rows the earlier
                // Fill calls added.
                myResultTable = new System.Data.DataTable();

                string sql;
                // With ShowDescription on, the IV, CS, DN, CN, QT, SO and outstanding SO/DO
                // queries also join GLMAST and Location, and the POS query joins Location. These
                // joins add AccDesc, SalesLocationDesc and LocationDesc to the output. The other
                // branch runs the same kinds of query without those joins and columns.
                if (myCriteria.ShowDescription)
                {
                    // Clears any parameters left on the command before the first query of this
                    // branch is built.
                    cmd.Parameters.Clear();
                    // Each block below is independent and guarded by its own Include flag. Their
                    // order sets only the order of rows in the result table. Every block clears
                    // the parameters first, because the WHERE helpers add @FromDate and @ToDate
                    // again and duplicate names on one command would make the batch fail.
                    if (myCriteria.IncludeIV)
                    {
                        cmd.Parameters.Clear();
                        // Invoice lines joined to their header. Lines that belong to a package,
                        // lines whose DtlType is S, V or D, and lines with a CalcByPercent value
                        // are left out. SubTotal subtracts the line's extra discount, and
                        // LocalSubTotal subtracts it after converting it with the header's
                        // CurrencyRate. Example: LocalTotalCost 40, FOC cost 10 and Qty 5 give
                        // LocalTotalCost 50 and UnitCost 10. A zero Qty divides by 1 instead.
                        // LocalProfit is LocalSubTotal minus both costs.
                        sql = @"SELECT 'Invoice' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList, F.Description AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc FROM IV A INNER JOIN IVDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        // The query text ends in a newline and has no WHERE, so the "WHERE ..."
                        // clause from the helper follows it directly.
                        sql += GetWhereSQL(cmd);
                        // Appended after the helper's clause because that clause always contains a
                        // WHERE, so this becomes one more AND condition.
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        // Fill adds these rows to myResultTable. Because the adapter's default
                        // schema action adds missing columns, later queries with extra columns
                        // widen the table, and earlier rows get nulls in those columns.
                        adapter.Fill(myResultTable);
                    }

                    // Cash sale lines use the same column list, line filters and cost formulas as
                    // invoices, reading CS and CSDTL.
                    if (myCriteria.IncludeCS)
                    {
                        cmd.Parameters.Clear();
                        sql = @"SELECT 'Cash Sale' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList, F.Description AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc FROM CS A INNER JOIN CSDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Debit notes have no shipping columns in this query, so ShipVia and ShipInfo
                    // are output as empty strings. This keeps the column set the same as invoice
                    // and cash sale rows.
                    if (myCriteria.IncludeDN)
                    {
                        cmd.Parameters.Clear();
                        // Same cost, profit and discount formulas as invoices, applied to DN and
                        // DNDTL.
                        sql = @"SELECT 'Debit Note' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList, F.Description AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc FROM DN A INNER JOIN DNDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Credit note rows are signed so that they reduce totals when added to sales
                    // rows.
                    if (myCriteria.IncludeCN)
                    {
                        cmd.Parameters.Clear();
                        // Quantities are the negated detail values only when GoodsReturn is 'T',
                        // otherwise 0, so a credit with no goods returned changes amounts but not
                        // quantities. Amounts and the discount are negated. Cost is rebuilt as
                        // UnitCost times Qty times CurrencyRate. Example: UnitCost 5, Qty 2, rate
                        // 1, local subtotal 30 and no extra discount give LocalTotalCost -10 and
                        // LocalProfit 10 - 30 = -20.
                        sql = @"SELECT 'Credit Note' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, -B.DiscountAmt AS DiscountAmt, -(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal, -(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal, D.Description, D.Desc2, -COALESCE(B.UnitCost, 0) * COALESCE(B.Qty, 0) * A.CurrencyRate AS LocalTotalCost, COALESCE(B.UnitCost, 0) * A.CurrencyRate AS UnitCost, COALESCE(B.UnitCost, 0) * COALESCE(B.Qty, 0) * A.CurrencyRate - COALESCE(B.LocalSubTotalExTax, 0)+(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, B.AccNo, B.SerialNoList, F.Description AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc FROM CN A INNER JOIN CNDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN GLMAST F ON B.AccNo=F.AccNo LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Quotation rows carry no cost, so LocalProfit equals LocalSubTotal. They also
                    // have no ExcludeNonPostToGL condition, and no BatchNo column, so the fill
                    // leaves BatchNo null for these rows.
                    if (myCriteria.IncludeQT)
                    {
                        cmd.Parameters.Clear();
                        // FOCQty, AccNo, SerialNoList and AccDesc are output as NULL, and GLMAST
                        // is not joined, so the row shape still lines up with the invoice query.
                        sql = @"SELECT 'Quotation' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, NULL AS FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList, NULL AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc FROM QT A INNER JOIN QTDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        sql += GetWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Sales order lines use their full quantities and amounts, with zero cost, the
                    // same as quotations.
                    if (myCriteria.IncludeSO)
                    {
                        cmd.Parameters.Clear();
                        sql = @"SELECT 'Sales Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList, NULL AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc  FROM SO A INNER JOIN SODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location
";
                        sql += GetWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Outstanding rows keep only the part of each SO line not yet transferred. The
                    // query carries its own WHERE on the transferable flags and the remaining
                    // quantity, so it uses the helper that continues with " AND".
                    if (myCriteria.IncludeOutstandingSO)
                    {
                        cmd.Parameters.Clear();
                        // The remaining quantity is SmallestQty minus TransferedQty. Example:
                        // SmallestQty 10, TransferedQty 4 and Rate 2 give SmallestQty 6 and Qty 3.
                        // A line subtotal of 100 is scaled by 6/10 to 60. Missing quantities count
                        // as 0 and a missing Rate counts as 1. Lines with nothing remaining are
                        // excluded by the "> 0" test.
                        sql = @"SELECT 'Outstanding Sales Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS Qty, (COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS SmallestQty, B.DiscountAmt, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) AS SubTotal, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate))) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, 0 AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList, NULL AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc  FROM SO A INNER JOIN SODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location WHERE (A.Transferable = 'T' AND A.ToDocType Is Null) AND B.Transferable = 'T' AND (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) > 0
";
                        // Must be the outstanding helper, because a second "WHERE" after the
                        // query's own WHERE would make the SQL invalid.
                        sql += GetOutstandingWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Outstanding delivery orders use the same remaining-quantity formulas, the
                    // same filters and the same zero-cost columns as outstanding sales orders,
                    // applied to DO and DODTL.
                    if (myCriteria.IncludeOutstandingDO)
                    {
                        cmd.Parameters.Clear();
                        sql = @"SELECT 'Outstanding Delivery Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS Qty, (COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS SmallestQty, B.DiscountAmt, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) AS SubTotal, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate))) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, 0 AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList, NULL AS AccDesc, G.Description AS SalesLocationDesc, H.Description AS LocationDesc  FROM DO A INNER JOIN DODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode LEFT OUTER JOIN Location G ON G.Location=A.SalesLocation LEFT OUTER JOIN Location H ON H.Location=B.Location WHERE (A.Transferable = 'T' AND A.ToDocType Is Null) AND B.Transferable = 'T' AND (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) > 0
";
                        sql += GetOutstandingWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // POS rows come from a query with its own table aliases. The shared WHERE
                    // text, written for A.DocDate, A.SalesAgent and similar columns, is therefore
                    // rewritten after it is appended.
                    if (myCriteria.IncludePOS)
                    {
                        cmd.Parameters.Clear();
                        // The date is A.CreatedTime and the location is the terminal's outlet.
                        // SmallestQty is Qty times the item's UOM rate, with 1 when no ItemUOM row
                        // matches. Amounts come from AnalysisSubTotalExTax, used for both SubTotal
                        // and LocalSubTotal. Details with DtlType M, V or D, and stock-in type
                        // 'T', are left out. The Location H, SalesAgent s, Project p and Dept y
                        // joins on IS NULL exist so that the rewritten filter columns have an
                        // alias to refer to.
                        sql = @"SELECT 'Point Of Sale' AS DocType, A.DocKey, A.DebtorCode, E.BranchCode, A.CreatedTime AS DocDate, A.DocNo, NULL AS SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, pt.Outlet AS SalesLocation, NULL AS ShipVia, NULL AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, pt.Outlet AS Location, B.ProjNo AS ProjNo, B.DeptNo AS DeptNo, B.UnitPrice, B.Qty, 0 AS FOCQty, COALESCE(B.Qty,0) * COALESCE(ItemUOM.Rate,1) AS SmallestQty, B.DiscountAmt, B.AnalysisSubTotalExTax AS SubTotal, B.AnalysisSubTotalExTax AS LocalSubTotal, D.Description, D.Desc2, CAST(B.LocalTotalCost AS Decimal(28,8)) AS LocalTotalCost, CAST(B.LocalTotalCost / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, COALESCE(B.AnalysisSubTotalExTax,0) - COALESCE(B.LocalTotalCost, 0) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList, NULL AS AccDesc, G.Description AS SalesLocationDesc, NULL AS LocationDesc FROM POS A INNER JOIN POSDTL B ON (A.DocKey = B.DocKey) AND (B.DtlType NOT IN('M','V','D')) AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND E.BranchCode IS NULL LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode  LEFT OUTER JOIN ItemUOM ON B.ItemCode = ItemUOM.ItemCode AND B.UOM = ItemUOM.UOM LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = A.TerminalID LEFT OUTER JOIN Location G ON G.Location=pt.Outlet LEFT OUTER JOIN Location H ON H.Location IS NULL LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL LEFT OUTER JOIN Project p ON p.ProjNo IS NULL LEFT OUTER JOIN Dept y ON y.DeptNo IS NULL LEFT OUTER JOIN Currency x on x.CurrencyCode=@LocalCurrencyCode" + "  \n";
                        // Added after Clear and before the helper so it survives into this
                        // command. A null local currency code is sent as an empty string, which
                        // keeps the Currency join's parameter defined.
                        cmd.Parameters.AddWithValue("@LocalCurrencyCode", (object)Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? "");
                        // Passing true shifts @ToDate forward one day. The date text is still
                        // written as A.DocDate here and is rewritten next.
                        sql += GetWhereSQL(cmd, true);
                        // This must run before the general A.DocDate replacement. Once that
                        // replacement had run, "A.DocDate<=@ToDate" would no longer exist and the
                        // bound would stay inclusive, adding the first moment of the day after
                        // ToDate.
                        sql = sql.Replace("A.DocDate<=@ToDate", "A.CreatedTime<@ToDate");
                        // Replace works on the whole statement text, including filter and agent
                        // conditions, so every remaining reference to the header date points at
                        // the created time, including the @FromDate bound.
                        sql = sql.Replace("A.DocDate", "A.CreatedTime");
                        // The agent condition and the agent filter are redirected to the s alias,
                        // which is joined on s.SalesAgent IS NULL.
                        sql = sql.Replace("A.SalesAgent", "s.SalesAgent");
                        sql = sql.Replace("A.BranchCode", "E.BranchCode");
                        sql = sql.Replace("A.CurrencyCode", "x.CurrencyCode");
                        sql = sql.Replace("A.SalesLocation", "pt.Outlet");
                        // The branch, currency, sales-location and location replacements follow
                        // the same idea: each maps a column named in the shared filter text to the
                        // alias this query joins for it, such as E, x, pt and H.
                        sql = sql.Replace("B.Location", "H.Location");
                        cmd.CommandText = sql;
                        // POS rows are added to the same table as all other types, with NULL or 0
                        // in the columns POS has no value for.
                        adapter.Fill(myResultTable);
                    }
                }
                else
                {
                    // Without descriptions, the invoice query is the same as above minus the
                    // GLMAST and Location joins and their description columns. The Include flags,
                    // the Clear-before-build rule and the ExcludeNonPostToGL condition work the
                    // same way.
                    if (myCriteria.IncludeIV)
                    {
                        cmd.Parameters.Clear();
                        // Same header and detail filters, cost and profit formulas as the
                        // descriptive invoice query. Only AccDesc, SalesLocationDesc and
                        // LocationDesc are absent.
                        sql = "SELECT 'Invoice' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList FROM IV A INNER JOIN IVDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    if (myCriteria.IncludeCS)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Cash Sale' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList FROM CS A INNER JOIN CSDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    if (myCriteria.IncludeDN)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Debit Note' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, CAST(COALESCE(B.LocalTotalCost, 0)+COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalTotalCost, CAST((COALESCE(B.LocalTotalCost, 0) + COALESCE(B.LocalFOCTotalCost, 0)) / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, CAST(COALESCE(B.LocalSubTotalExTax, 0)-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) - COALESCE(B.LocalTotalCost, 0) - COALESCE(B.LocalFOCTotalCost, 0) AS Decimal(28,8)) AS LocalProfit, B.AccNo, B.SerialNoList FROM DN A INNER JOIN DNDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Credit notes here keep the same sign rules as in the descriptive branch:
                    // quantities are negated only for goods returns, and profit is cost minus the
                    // local subtotal.
                    if (myCriteria.IncludeCN)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Credit Note' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, '' AS ShipVia, '' AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.BatchNo, B.ProjNo, B.DeptNo, B.UnitPrice, CASE WHEN B.GoodsReturn='T' THEN -B.Qty ELSE 0 END AS Qty, CASE WHEN B.GoodsReturn='T' THEN -B.FOCQty ELSE 0 END AS FOCQty, CASE WHEN B.GoodsReturn='T' THEN -B.SmallestQty ELSE 0 END AS SmallestQty, -B.DiscountAmt AS DiscountAmt, -(B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0)) AS SubTotal, -(B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate)) AS LocalSubTotal, D.Description, D.Desc2, -COALESCE(B.UnitCost, 0) * COALESCE(B.Qty, 0) * A.CurrencyRate AS LocalTotalCost, COALESCE(B.UnitCost, 0) * A.CurrencyRate AS UnitCost, COALESCE(B.UnitCost, 0) * COALESCE(B.Qty, 0) * A.CurrencyRate - COALESCE(B.LocalSubTotalExTax, 0)+(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, B.AccNo, B.SerialNoList FROM CN A INNER JOIN CNDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        if (myCriteria.ExcludeNonPostToGL)
                        {
                            sql += " AND (A.PostToGL='T')";
                        }
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // Quotation and sales order rows in this branch still carry zero cost and NULL
                    // account columns, and have no posting filter.
                    if (myCriteria.IncludeQT)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Quotation' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, NULL AS FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList FROM QT A INNER JOIN QTDTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    if (myCriteria.IncludeSO)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Sales Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, B.Qty, B.FOCQty, B.SmallestQty, B.DiscountAmt, B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0) AS SubTotal, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList FROM SO A INNER JOIN SODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode\n";
                        sql += GetWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // The remaining-quantity formulas and the query's own WHERE are the same as in
                    // the descriptive branch, so the helper that starts with " AND" is used again.
                    if (myCriteria.IncludeOutstandingSO)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Outstanding Sales Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS Qty, (COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS SmallestQty, B.DiscountAmt, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) AS SubTotal, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate))) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, 0 AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList FROM SO A INNER JOIN SODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode WHERE (A.Transferable = 'T' AND A.ToDocType Is Null) AND B.Transferable = 'T' AND (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) > 0\n";
                        sql += GetOutstandingWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // The same as the outstanding sales order query, reading DO and DODTL.
                    if (myCriteria.IncludeOutstandingDO)
                    {
                        cmd.Parameters.Clear();
                        sql = "SELECT 'Outstanding Delivery Order' AS DocType, A.DocKey, A.DebtorCode, A.BranchCode, A.DocDate, A.DocNo, A.SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, A.SalesLocation, A.ShipVia, A.ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, B.Location, B.ProjNo, B.DeptNo, B.UnitPrice, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.Rate, 1)) AS Qty, (COALESCE(B.FOCQty, 0) - COALESCE(B.FOCTransferedQty, 0)) AS FOCQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) AS SmallestQty, B.DiscountAmt, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.SubTotalExTax-ISNULL(B.ExtraDiscountAmt,0))) AS SubTotal, ((COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) / COALESCE(B.SmallestQty, 1) * (B.LocalSubTotalExTax-(ISNULL(B.ExtraDiscountAmt,0)*A.CurrencyRate))) AS LocalSubTotal, D.Description, D.Desc2, 0 AS LocalTotalCost, 0 AS UnitCost, 0 AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList FROM DO A INNER JOIN DODTL B ON (A.DocKey = B.DocKey) AND (B.PackageDocKey IS NULL) AND (B.DtlType NOT IN('S','V','D')) AND (B.CalcByPercent IS NULL) INNER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND A.BranchCode=E.BranchCode LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode WHERE (A.Transferable = 'T' AND A.ToDocType Is Null) AND B.Transferable = 'T' AND (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0)) > 0\n";
                        sql += GetOutstandingWhereSQL(cmd);
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }

                    // The POS query in this branch drops only the LocationDesc column. The date
                    // shift and the column rewrites below must stay in the same order as above.
                    if (myCriteria.IncludePOS)
                    {
                        cmd.Parameters.Clear();
                        // Same joins, exclusions and IS NULL placeholder joins as the descriptive
                        // POS query, so that the rewritten filter columns still resolve.
                        sql = @"SELECT 'Point Of Sale' AS DocType, A.DocKey, A.DebtorCode, E.BranchCode, A.CreatedTime AS DocDate, A.DocNo, NULL AS SalesAgent, C.DebtorType, ISNULL(E.AreaCode, C.AreaCode) AS AreaCode, ISNULL(E.SalesAgent, C.SalesAgent) AS DebtorSalesAgent, C.CompanyName, pt.Outlet AS SalesLocation, NULL AS ShipVia, NULL AS ShipInfo, B.DtlKey, B.ItemCode, B.UOM, D.ItemType, D.ItemGroup, pt.Outlet AS Location, B.ProjNo AS ProjNo, B.DeptNo AS DeptNo, B.UnitPrice, B.Qty, 0 AS FOCQty, COALESCE(B.Qty,0) * COALESCE(ItemUOM.Rate,1) AS SmallestQty, B.DiscountAmt, B.AnalysisSubTotalExTax AS SubTotal, B.AnalysisSubTotalExTax AS LocalSubTotal, D.Description, D.Desc2, CAST(B.LocalTotalCost AS Decimal(28,8)) AS LocalTotalCost, CAST(B.LocalTotalCost / (CASE B.Qty WHEN NULL THEN 1 WHEN 0 THEN 1 ELSE B.Qty END) AS Decimal(28,8)) AS UnitCost, COALESCE(B.AnalysisSubTotalExTax,0) - COALESCE(B.LocalTotalCost, 0) AS LocalProfit, NULL AS AccNo, NULL AS SerialNoList FROM POS A INNER JOIN POSDTL B ON (A.DocKey = B.DocKey) AND (B.DtlType NOT IN('M','V','D')) AND (B.TypeOfStockIn IS NULL OR B.TypeOfStockIn <> 'T') LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo LEFT OUTER JOIN Branch E ON A.DebtorCode=E.AccNo AND E.BranchCode IS NULL LEFT OUTER JOIN Item D ON B.ItemCode = D.ItemCode  LEFT OUTER JOIN ItemUOM ON B.ItemCode = ItemUOM.ItemCode AND B.UOM = ItemUOM.UOM LEFT OUTER JOIN POSTerminal pt ON pt.TerminalID = A.TerminalID LEFT OUTER JOIN Location G ON G.Location=pt.Outlet LEFT OUTER JOIN Location H ON H.Location IS NULL LEFT OUTER JOIN SalesAgent s ON s.SalesAgent IS NULL LEFT OUTER JOIN Project p ON p.ProjNo IS NULL LEFT OUTER JOIN Dept y ON y.DeptNo IS NULL LEFT OUTER JOIN Currency x on x.CurrencyCode=@LocalCurrencyCode" + "  \n";
                        cmd.Parameters.AddWithValue("@LocalCurrencyCode", (object)Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode ?? "");
                        sql += GetWhereSQL(cmd, true);
                        // As above, the strict "<" on the shifted ToDate must be put in place
                        // before A.DocDate is renamed everywhere else in the text.
                        sql = sql.Replace("A.DocDate<=@ToDate", "A.CreatedTime<@ToDate");
                        sql = sql.Replace("A.DocDate", "A.CreatedTime");
                        sql = sql.Replace("A.SalesAgent", "s.SalesAgent");
                        sql = sql.Replace("A.BranchCode", "E.BranchCode");
                        sql = sql.Replace("A.CurrencyCode", "x.CurrencyCode");
                        sql = sql.Replace("A.SalesLocation", "pt.Outlet");
                        sql = sql.Replace("B.Location", "H.Location");
                        cmd.CommandText = sql;
                        adapter.Fill(myResultTable);
                    }
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only SqlException is caught here and handed to the data layer's handler. Any
                // other exception passes out of Inquire after the finally block has run.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                // Runs whether or not a query failed, so the connection opened for this inquiry is
                // always closed and disposed.
                sqlConn.Close();
                sqlConn.Dispose();
                sqlConn = null;
            }
        }
    }
}
