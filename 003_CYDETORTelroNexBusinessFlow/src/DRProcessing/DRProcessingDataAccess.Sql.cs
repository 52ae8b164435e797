/*
 * Provides the SQL Server data access for delivery request processing. It loads pending delivery
 * request lines grouped by debtor, loads request headers for KIV, search and listing views, saves
 * a request's remark and IsAllowOPEdit flag under optimistic concurrency, deletes requests while
 * giving back their quantity on the sales order detail, and turns checked request lines into a
 * delivery order. Each database method takes a transaction from myDBSetting.StartTransaction,
 * commits only after every step succeeds, passes SqlException to DataError.HandleSqlException and
 * calls EndTransaction in finally. The loaders and savers share the table names
 * "DeliveryRequestProcessing" and "DeliveryRequestProcessingDO". SaveDODb builds the delivery
 * order and then either opens the entry form with ContinueSaveDO hooked to its event or saves it
 * and calls ContinueSaveDO itself, which writes the new delivery order keys back into the request
 * lines read from mySaveDOEntities.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
	/// <summary>
	/// SQL Server implementation of DRProcessingDataAccess. The SQL text is held in constants, and
	/// the two search and listing templates take a clause through string.Format at {0}.
	/// </summary>
	public class DRProcessingDataAccessSql : DRProcessingDataAccess
	{
        /// <summary>
        /// Reads the GLMast description for one account number. LoadDODRProcessingByDebtor uses the
        /// result as the debtor's company name.
        /// </summary>
        private const string DOCompanyNameSql = @"SELECT Description
                                                  FROM GLMast
                                                  WHERE AccNo = @AccNo";

        /// <summary>
        /// Returns the open request lines of one debtor, meaning lines with no delivery order yet
        /// (DODocKey IS NULL) and not KIV ('F'), along with the SO and SODtl pricing, tax and
        /// reference columns. The constant 'T' Checked column starts every line as selected, and
        /// SaveDODb transfers only rows whose Checked is true. Because the WHERE clause tests
        /// C.DebtorCode, lines with no matching SO row drop out even though SO is left-joined.
        /// </summary>
        private const string DODRProcessingDOSql = @"SELECT
                                                        'T' AS Checked
                                                        , A.*
                                                        , B.Description
                                                        , B.FurtherDescription
                                                        , B.EstimatedDeliveryDate
                                                        , D.DeliveryDate
                                                        , D.Location
                                                        , D.ProjNo
                                                        , D.DeptNo
                                                        , C.DebtorCode
                                                        , D.UnitPrice
                                                        , D.Discount
                                                        , D.TaxType
                                                        , D.TaxRate
                                                        , D.YourPONo
                                                        , D.YourPODate
                                                        , C.DocNo AS SODocNo
                                                        , C.InclusiveTax
                                                     FROM DRProcessingDO A
                                                     INNER JOIN DRProcessing B
                                                      ON A.DRPKey = B.DocKey
                                                     LEFT OUTER JOIN SO C
                                                      ON A.SODocKey = C.DocKey
                                                     LEFT OUTER JOIN SODtl D
                                                      ON A.SODtlKey = D.DtlKey
                                                     WHERE C.DebtorCode = @DebtorCode AND A.DODocKey IS NULL AND A.KIV = 'F'";

        /// <summary>
        /// Returns the request headers that have at least one open, non-KIV line for the debtor.
        /// The DISTINCT subquery yields each DocKey once even when a header has several such lines,
        /// so the caller can make DocKey the primary key of the filled table.
        /// </summary>
        private const string DODRProcessingSql = @"SELECT 
                                                        A.DocKey
                                                        , A.SODtlKey
                                                        , A.SODocKey
                                                        , A.ItemCode
                                                        , A.Description
                                                        , A.FurtherDescription
                                                        , A.DeliveryDate
                                                        , A.Location
                                                        , A.ProjNo
                                                        , A.DeptNo
                                                        , B.DebtorCode
                                                        , A.DeliveryQty
                                                        , A.DeliveryUOM
                                                        , A.DeliveryRate
                                                        , A.UnitPrice
                                                        , A.Discount
                                                        , A.TaxType
                                                        , A.TaxRate
                                                        , A.CreatedUserID
                                                        , A.CreatedTimeStamp
                                                        , A.LastModified
                                                        , A.LastModifiedUserID
                                                        , A.LastUpdate
                                                        , A.Remark
                                                        , A.IsAllowOPEdit
                                                        , A.EstimatedDeliveryDate
                                                   FROM DRProcessing A
                                                   INNER JOIN (SELECT DISTINCT A.DocKey, C.DebtorCode
                                                                     FROM DRProcessing A
                                                                     INNER JOIN DRProcessingDO B
                                                                      ON A.DocKey = B.DRPKey
                                                                     LEFT OUTER JOIN SO C
                                                                      ON A.SODocKey = C.DocKey
                                                                     WHERE C.DebtorCode = @DebtorCode AND B.DODocKey IS NULL AND B.KIV = 'F') B
                                                    ON A.DocKey = B.DocKey";

        /// <summary>
        /// Gives SqlCommandBuilder in ContinueSaveDO the full DRProcessing column list, from which
        /// it derives the insert, update and delete commands.
        /// </summary>
        private const string DOSaveDRProcessingSql = @"SELECT *
                                                       FROM DRProcessing ";

        /// <summary>
        /// Gives SqlCommandBuilder in ContinueSaveDO the full DRProcessingDO column list, from
        /// which it derives the line write commands.
        /// </summary>
        private const string DOSaveDRProcessingDOSql = @"SELECT *
                                                         FROM DRProcessingDO ";

        /// <summary>
        /// Returns the headers that have at least one line flagged KIV = 'T', each once through the
        /// DISTINCT subquery. DebtorCode, SalesAgent and the SO document number come from the outer
        /// join to SO on the header's own SODocKey.
        /// </summary>
        private const string PreDRProcessingKIVSql = @"SELECT 
                                                        A.DocKey
                                                        , A.SODtlKey
                                                        , A.SODocKey
                                                        , A.ItemCode
                                                        , A.Description
                                                        , A.FurtherDescription
                                                        , A.DeliveryDate
                                                        , A.Location
                                                        , A.ProjNo
                                                        , A.DeptNo
                                                        , C.DebtorCode
                                                        , A.DeliveryQty
                                                        , A.DeliveryUOM
                                                        , A.DeliveryRate
                                                        , A.UnitPrice
                                                        , A.Discount
                                                        , A.TaxType
                                                        , A.TaxRate
                                                        , A.CreatedUserID
                                                        , A.CreatedTimeStamp
                                                        , A.LastModified
                                                        , A.LastModifiedUserID
                                                        , A.LastUpdate
                                                        , A.Remark
                                                        , A.IsAllowOPEdit
                                                        , A.EstimatedDeliveryDate
														, C.SalesAgent
                                                        , C.DocNo AS SODocNo
                                                   FROM DRProcessing A
                                                   INNER JOIN (SELECT DISTINCT A.DocKey, C.DebtorCode
                                                                     FROM DRProcessing A
                                                                     INNER JOIN DRProcessingDO B
                                                                      ON A.DocKey = B.DRPKey
                                                                     LEFT OUTER JOIN SO C
                                                                      ON A.SODocKey = C.DocKey
                                                                     WHERE B.KIV = 'T') B
                                                    ON A.DocKey = B.DocKey
                                                   LEFT OUTER JOIN SO C 
                                                    ON A.SODocKey = C.DocKey ";

        /// <summary>
        /// Search template in which {0} is replaced by "WHERE ..." or by an empty string. Inside
        /// the subquery, A is DRProcessing, B is SO, C is SODtl and D is DRProcessingDO, so a
        /// substituted condition can use those aliases. The inner join to D means that with an
        /// empty {0} only headers with at least one line are returned.
        /// </summary>
        private const string PreDRProcessingSearchSql = @"SELECT 
                                                        A.DocKey
                                                        , A.SODtlKey
                                                        , A.SODocKey
                                                        , A.ItemCode
                                                        , A.Description
                                                        , A.FurtherDescription
                                                        , A.DeliveryDate
                                                        , A.Location
                                                        , A.ProjNo
                                                        , A.DeptNo
                                                        , B.DebtorCode
                                                        , A.DeliveryQty
                                                        , A.DeliveryUOM
                                                        , A.DeliveryRate
                                                        , A.UnitPrice
                                                        , A.Discount
                                                        , A.TaxType
                                                        , A.TaxRate
                                                        , A.CreatedUserID
                                                        , A.CreatedTimeStamp
                                                        , A.LastModified
                                                        , A.LastModifiedUserID
                                                        , A.LastUpdate
                                                        , A.Remark
                                                        , A.IsAllowOPEdit
                                                        , A.EstimatedDeliveryDate
                                                        , C.SalesAgent
                                                        , C.DocNo AS SODocNo
                                                   FROM DRProcessing A
                                                   INNER JOIN (SELECT DISTINCT A.DocKey, B.DebtorCode 
                                                                     FROM DRProcessing A
                                                                     LEFT OUTER JOIN SO B
                                                                      ON A.SODocKey = B.DocKey
                                                                     LEFT OUTER JOIN SODtl C
                                                                      ON A.SODtlKey = C.DtlKey
                                                                     INNER JOIN DRProcessingDO D
                                                                      ON A.DocKey = D.DRPKey
                                                                     {0})B
                                                   ON A.DocKey = B.DocKey
                                                   LEFT OUTER JOIN SO C ON A.SODocKey = C.DocKey ";

        /// <summary>
        /// Listing template in which {0} is either empty, which returns every header, or an INNER
        /// JOIN that limits the headers. SalesAgent, DebtorCode and the SO number come from the
        /// left join to SO, so a header without an SO still appears with nulls there.
        /// </summary>
        private const string PreDRProcessingListingSql = @"SELECT 
                                                        A.DocKey
                                                        , A.SODtlKey
                                                        , A.SODocKey
                                                        , A.ItemCode
                                                        , A.Description
                                                        , A.FurtherDescription
                                                        , A.DeliveryDate
                                                        , A.Location
                                                        , A.ProjNo
                                                        , A.DeptNo
                                                        , C.DebtorCode
                                                        , A.DeliveryQty
                                                        , A.DeliveryUOM
                                                        , A.DeliveryRate
                                                        , A.UnitPrice
                                                        , A.Discount
                                                        , A.TaxType
                                                        , A.TaxRate
                                                        , A.CreatedUserID
                                                        , A.CreatedTimeStamp
                                                        , A.LastModified
                                                        , A.LastModifiedUserID
                                                        , A.LastUpdate
                                                        , A.Remark
                                                        , A.IsAllowOPEdit
                                                        , A.EstimatedDeliveryDate
                                                        , C.SalesAgent
                                                        , C.DocNo AS SODocNo
                                                   FROM DRProcessing A
                                                   {0}
                                                   LEFT OUTER JOIN SO C ON A.SODocKey = C.DocKey ";
        
        /// <summary>
        /// Used only for its column schema: filled with AddWithKey so that the detail table exists
        /// with its columns and key before LoadPreDRDetail fills it for one header.
        /// </summary>
        private const string PreEmptyDRProcessingDOSql = @"SELECT A.* FROM DRProcessingDO A WHERE A.DocKey = -1 ";

        /// <summary>
        /// Loads every line of one request header through its DRPKey.
        /// </summary>
        private const string PreDRProcessingDOSql = @"SELECT A.* FROM DRProcessingDO A WHERE A.DRPKey = @DRPKey ";

        /// <summary>
        /// Optimistic concurrency update of a header. The row changes only when IsAllowOPEdit,
        /// LastModified, LastModifiedUserID, LastUpdate and Remark all still equal the values read
        /// at load time, and LastUpdate is raised on the server. Remark needs the explicit null
        /// branch because Remark = NULL is never true in SQL. For example, if another user saved in
        /// between and LastUpdate is now 6 instead of the loaded 5, no row matches and the caller
        /// throws DBConcurrencyException.
        /// </summary>
        private const string PreSaveDRProcessingSql = @"UPDATE DRProcessing
                                                        SET IsAllowOPEdit = @IsAllowOPEdit
                                                          , Remark = @Remark
                                                          , LastModified = @LastModified
                                                          , LastModifiedUserID = @LastModifiedUserID
                                                          , LastUpdate = LastUpdate + 1
                                                        WHERE DocKey = @DocKey
                                                          AND IsAllowOPEdit = @OldIsAllowOPEdit
                                                          AND LastModified = @OldLastModified
                                                          AND LastModifiedUserID = @OldLastModifiedUserID
                                                          AND LastUpdate = @OldLastUpdate
                                                          AND ((@OldRemark IS NULL AND Remark IS NULL)
                                                           OR Remark = @OldRemark)";

        /// <summary>
        /// Column source for the SqlCommandBuilder that writes request line changes in
        /// SavePreDRProcessingDb.
        /// </summary>
        private const string PreSaveDRProcessingDOSql = @"SELECT *
                                                          FROM DRProcessingDO ";

        /// <summary>
        /// Counts the delivery order detail rows with a given key. DeleteDRProcessingDb refuses the
        /// delete when a deleted line's DODtlKey still exists in DODtl.
        /// </summary>
        private const string PreDeleteCheckingSql = @"SELECT COUNT(*) FROM DODtl WHERE DtlKey = @DtlKey ";

        /// <summary>
        /// Column source for the SqlCommandBuilder that deletes header rows in
        /// DeleteDRProcessingDb.
        /// </summary>
        private const string PreDeleteDRProcessingSql = @"SELECT *
                                                          FROM DRProcessing ";

        /// <summary>
        /// Column source for the SqlCommandBuilder that deletes line rows in DeleteDRProcessingDb.
        /// </summary>
        private const string PreDeleteDRProcessingDOSql = @"SELECT *
                                                            FROM DRProcessingDO ";

        /// <summary>
        /// Gives a deleted request's quantity back to its SO detail. The CASE reads the value of
        /// TotalDeliveryRequestQty from before the update, as SQL Server evaluates SET expressions
        /// on the old row. For example, a total of 10 minus a request of 4 leaves 6 with status 1,
        /// and a total of 4 minus 4 leaves 0 with status 0.
        /// </summary>
        private const string PreDeleteUpdateSODtlSql = @"UPDATE SODtl 
                                                         SET
                                                            TotalDeliveryRequestQty = TotalDeliveryRequestQty - @DeliveryRequestQty, 
                                                            DeliveryStatus = CASE TotalDeliveryRequestQty - @DeliveryRequestQty WHEN  0 THEN 0 ELSE 1 END,
                                                            LastDRPModified = @LastDRPModified,
                                                            LastDRPModifiedUserID = @LastDRPModifiedUserID
                                                         WHERE DtlKey = @DtlKey";

        /// <summary>
        /// One master row per debtor holding the count of open, non-KIV lines. Lines whose header
        /// has no SO fall into a null debtor group, which is shown as 'UNASSIGNED' and keyed by an
        /// empty DebtorCode so that it can serve as a primary key value and as the parent of a
        /// relation.
        /// </summary>
        private const string CmdFormSql = @"SELECT 
                                                ISNULL(C.DebtorCode, 'UNASSIGNED') AS Debtor, 
                                                ISNULL(C.DebtorCode, '') AS DebtorCode, 
                                                COUNT(*) AS PendingRequest,
                                                D.CompanyName
                                            FROM DRProcessingDO A
                                            INNER JOIN DRProcessing B 
                                            ON A.DRPKey = B.DocKey
                                            LEFT OUTER JOIN SO C 
                                            ON B.SODocKey = C.DocKey
                                            LEFT OUTER JOIN Debtor D
                                            ON C.DebtorCode = D.AccNo
                                            WHERE A.KIV = 'F' AND A.DODocKey IS NULL
                                            GROUP BY C.DebtorCode, D.CompanyName";

        /// <summary>
        /// Detail rows for the master above, using the same open and non-KIV filter. DebtorCode is
        /// computed with the same ISNULL to '' so that unassigned lines link to the unassigned
        /// master row. ItemDescription and the delivery fields come from SODtl, and Remark comes
        /// from the header.
        /// </summary>
        private const string CmdFormDetailSql = @"SELECT 
                                                    ISNULL(B.DebtorCode, 'UNASSIGNED') AS Debtor, 
                                                    ISNULL(B.DebtorCode, '') AS DebtorCode,
                                                    A.DocKey, 
                                                    A.DRPKey, 
                                                    A.SODtlKey, 
                                                    A.SODocKey, 
                                                    A.DODocKey, 
                                                    A.DODocNo, 
                                                    A.DODtlKey, 
                                                    A.ItemCode, 
                                                    A.DeliveryQty, 
                                                    A.DeliveryUOM, 
                                                    A.DeliveryRate, 
                                                    A.KIV, 
                                                    A.CreatedUserID, 
                                                    A.CreatedTimeStamp, 
                                                    A.LastModified, 
                                                    A.LastModifiedUserID, 
                                                    A.LastUpdate, 
                                                    B.DocNo AS SODocNo, 
                                                    B.SalesAgent, 
                                                    C.YourPODate, 
                                                    C.YourPONo,
                                                    C.DeliveryDate,
                                                    C.EstimatedDeliveryDate,
                                                    C.Location,
                                                    C.ProjNo,
                                                    C.DeptNo,
                                                    D.CompanyName,
                                                    C.Description AS ItemDescription,
                                                    E.Remark
                                                  FROM DRProcessingDO A
                                                  LEFT OUTER JOIN SO B
                                                    ON A.SODocKey = B.DocKey
                                                  LEFT OUTER JOIN SODtl C
                                                    ON A.SODtlKey = C.DtlKey
                                                  LEFT OUTER JOIN Debtor D
                                                    ON B.DebtorCode = D.AccNo
                                                  INNER JOIN DRProcessing E
                                                    ON A.DRPKey = E.DocKey
                                                  WHERE A.KIV = 'F' AND A.DODocKey IS NULL";

		/// <summary>
		/// Internal constructor, so instances are created only from inside this assembly.
		/// </summary>
		internal DRProcessingDataAccessSql()
		{
		}
		/// <summary>
		/// Fills the Master and Detail tables in one transaction, then adds primary keys and a
		/// relation on DebtorCode so that each debtor row lists its own open lines. The relation is
		/// added with its default constraint, so every Detail DebtorCode must exist in Master,
		/// which the shared filter of both queries provides.
		/// </summary>
		public override DataSet LoadCmdForm()
		{
            DataSet dataSetCmdForm = new DataSet();
            // The returned DBSetting carries the transaction. Every command below must come from
            // it so that the two fills see the same state.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                // Each query gets its own command and adapter so that the master and detail fills
                // stay independent.
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                SqlCommand detailCmd = dbSetting.CreateCommand();
                SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCmd);

                cmd.CommandText = CmdFormSql;
                detailCmd.CommandText = CmdFormDetailSql;

                // Fill creates each table from the result schema. The keys and relation are added
                // only after both tables exist.
                da.Fill(dataSetCmdForm, "Master");

                detailAdapter.Fill(dataSetCmdForm, "Detail");

                // Commit is reached only when both fills succeed. EndTransaction in finally runs
                // on every path.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors from either fill are passed to the shared handler.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // DebtorCode is unique in Master because the query groups on it, and the null group
            // appears only once as ''.
            dataSetCmdForm.Tables["Master"].PrimaryKey = new DataColumn[] { 
                dataSetCmdForm.Tables["Master"].Columns["DebtorCode"] };
            // DocKey is the DRProcessingDO line key, which appears once per detail row.
            dataSetCmdForm.Tables["Detail"].PrimaryKey = new DataColumn[] {
                dataSetCmdForm.Tables["Detail"].Columns["DocKey"] };

            DataColumn[] parentCol;
            DataColumn[] childCol;

            parentCol = new DataColumn[] { dataSetCmdForm.Tables["Master"].Columns["DebtorCode"] };
            childCol = new DataColumn[] { dataSetCmdForm.Tables["Detail"].Columns["DebtorCode"] };

            // Master rows are the parent and Detail rows are the children, matched on DebtorCode.
            dataSetCmdForm.Relations.Add("MasterDetailRelation", parentCol, childCol);

            return dataSetCmdForm;
		}

        public override DeliveryOrderEntities LoadDODRProcessingByDebtor(string debtor)
        {
            string debtorCompanyName = string.Empty;
            DataSet dataSetDO = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DebtorCode", debtor);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey brings key information from the result schema into each filled table.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // Headers are filled first, as "DeliveryRequestProcessing". The lines follow under
                // "DeliveryRequestProcessingDO", the table name that SaveDODb and ContinueSaveDO
                // read.
                cmd.CommandText = DODRProcessingSql;
                da.Fill(dataSetDO, "DeliveryRequestProcessing");

                cmd.CommandText = DODRProcessingDOSql;
                da.Fill(dataSetDO, "DeliveryRequestProcessingDO");

                SqlCommand cmdComPanyName = dbSetting.CreateCommand(DOCompanyNameSql);
                cmdComPanyName.Parameters.AddWithValue("@AccNo", debtor);
                // The variable holds the company description. ExecuteScalar returns null when no
                // GLMast row matches, so the name stays empty. A DBNull description becomes ""
                // through ToString.
                object currencyDecimal = cmdComPanyName.ExecuteScalar();
                if (currencyDecimal != null)
                {
                    debtorCompanyName = currencyDecimal.ToString();
                }
                // The commit covers the two fills and the scalar read together.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The header key is set after the fill, on DocKey, which the DISTINCT subquery keeps
            // unique.
            dataSetDO.Tables["DeliveryRequestProcessing"].PrimaryKey = new DataColumn[] {
                    dataSetDO.Tables["DeliveryRequestProcessing"].Columns["DocKey"] };

            // The entities receive the debtor code, its name, the filled data and myDBSetting, not
            // the transaction-bound dbSetting, which has already ended here.
            return new DeliveryOrderEntities(debtor, debtorCompanyName, dataSetDO, myDBSetting);
        }

        /// <summary>
        /// Chooses the header query from aAction: KIV uses the KIV query, Search uses the search
        /// template with the criteria's condition, and any other action uses the listing template.
        /// isShowUnfinishProcessingOnly adds a DODocKey IS NULL restriction to Search and listing.
        /// An empty line table with full schema is then added, and both tables are keyed on DocKey.
        /// </summary>
        public override PreDRProcessingEntities LoadPreDRProcessing(PreDRProcessingAction aAction, DRProcessingSearchCriteria aCriteria, bool isShowUnfinishProcessingOnly)
        {
            DataSet dataSetPreDRProcessing = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                if (aAction == PreDRProcessingAction.KIV)
                {
                    // The KIV query ignores both aCriteria and isShowUnfinishProcessingOnly.
                    cmd.CommandText = PreDRProcessingKIVSql;
                }
                else if (aAction == PreDRProcessingAction.Search)
                {
                    // BuildSQL receives cmd, and its returned text is used as the condition. An
                    // empty string means that no criteria were given.
                    string searchSQL = aCriteria.BuildSQL(cmd);

                    if (searchSQL.Length != 0)
                    {
                        if (isShowUnfinishProcessingOnly == true)
                        {
                            // For example, a condition "X" becomes "X AND DODocKey IS NULL ", and
                            // the template then receives "WHERE X AND DODocKey IS NULL ".
                            searchSQL += " AND DODocKey IS NULL ";
                        }
                        cmd.CommandText = string.Format(PreDRProcessingSearchSql, "WHERE " + searchSQL);
                    }
                    else
                    {
                        if (isShowUnfinishProcessingOnly == true)
                        {
                            // With no criteria, the unfinished filter alone forms the WHERE
                            // clause.
                            cmd.CommandText = string.Format(PreDRProcessingSearchSql, "WHERE DODocKey IS NULL ");
                        }
                        else
                        {
                            // An empty {0} returns every header that has at least one line,
                            // because of the template's inner join to DRProcessingDO.
                            cmd.CommandText = string.Format(PreDRProcessingSearchSql, "");
                        }
                    }
                }
                else
                {
                    if (isShowUnfinishProcessingOnly == true)
                    {
                        // The left join keeps headers whose lines have no DODocKey as well as
                        // headers with no lines at all, since a missing line also yields a null
                        // B.DODocKey.
                        cmd.CommandText = string.Format(PreDRProcessingListingSql,
                            "INNER JOIN (SELECT DISTINCT A.DocKey FROM DRProcessing A LEFT OUTER JOIN DRProcessingDO B ON A.DocKey = B.DRPKey WHERE B.DODocKey IS NULL) B ON A.DocKey = B.DocKey ");
                    }
                    else
                    {
                        // With an empty {0}, the listing returns every header.
                        cmd.CommandText = string.Format(PreDRProcessingListingSql, "");
                    }
                }

                // The chosen header query is filled as "DeliveryRequestProcessing".
                da.Fill(dataSetPreDRProcessing, "DeliveryRequestProcessing");

                //to create the structure for details table
                cmd.Parameters.Clear();
                // The parameters are cleared first because the reused command may still carry the
                // search parameters, which the schema query does not declare.
                cmd.CommandText = PreEmptyDRProcessingDOSql;
                da.Fill(dataSetPreDRProcessing, "DeliveryRequestProcessingDO");

                // The commit covers both the header fill and the schema fill.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Both tables are keyed on DocKey, the header key and the line key respectively.
            dataSetPreDRProcessing.Tables["DeliveryRequestProcessing"].PrimaryKey = new
                DataColumn[] { dataSetPreDRProcessing.Tables["DeliveryRequestProcessing"].Columns["DocKey"] };

            dataSetPreDRProcessing.Tables["DeliveryRequestProcessingDO"].PrimaryKey = new
                DataColumn[] { dataSetPreDRProcessing.Tables["DeliveryRequestProcessingDO"].Columns["DocKey"] };

            // The entities receive myDBSetting for later work, because the transaction-bound
            // setting has ended.
            return new PreDRProcessingEntities(dataSetPreDRProcessing, myDBSetting);
        }

        /// <summary>
        /// Refills the entity's line table with every line of its header (DRPKey = DocKey) and
        /// returns the same entity. The table is cleared first so that reloading does not add
        /// duplicate rows or key conflicts.
        /// </summary>
        public override DRProcessingEntity LoadPreDRDetail(DRProcessingEntity aEntity)
        {
            aEntity.DRProcessingDOTable.Clear();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DRPKey", aEntity.DocKey);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = PreDRProcessingDOSql;
                // Fills straight into the entity's own table with AddWithKey, so the structure
                // from the schema query is kept.
                da.Fill(aEntity.DRProcessingDOTable);

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The same instance that was passed in is returned after its lines are refreshed.
            return aEntity;
        }

        /// <summary>
        /// Saves one header's remark and IsAllowOPEdit, together with any edited lines, in one
        /// transaction. The adapter works on a copy of the data so that the original entity keeps
        /// its pending changes if the save fails. After success the same stamps are applied to the
        /// original and its changes are accepted.
        /// </summary>
        protected internal override void SavePreDRProcessingDb(DRProcessingEntity aEntity)
        {
            // DataAdapter.Update accepts changes on the rows it writes, so working on a copy keeps
            // that effect away from the entity until the whole save has succeeded.
            DataSet ds = aEntity.Data.Copy();

            //IsAllowOPEdit status is dependant on the KIV of DO. It cant be changed directly.
            bool isAllowOPEdit = false;
            // Select() with no filter returns the current rows, so lines marked deleted are not
            // counted.
            DataRow[] rows = ds.Tables["DeliveryRequestProcessingDO"].Select();
            // Several lines set the flag to false. A single line sets it to true only while that
            // line has no delivery order. No lines at all throws before any database work.
            if (rows != null && rows.Length > 1)
            {
                isAllowOPEdit = false;
            }
            else if (rows != null && rows.Length == 1)
            {
                if (rows[0]["DODocKey"] == DBNull.Value)
                {//Record is KIV and KIV details without any DO yet.
                    isAllowOPEdit = true;
                }
                else
                {
                    isAllowOPEdit = false;
                }
            }
            else
            {
                throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingDeliveryRequestProcessingDO));
            }

            // One timestamp and one user ID are shared by the copied rows, the header command and
            // the original entity, so all of them record the same values.
            DateTime timeStamp = DateTime.Now;
            string userId = myUserAuthentication.LoginUserID;
            // Mirrors the server's LastUpdate = LastUpdate + 1. For example, a header loaded at 5
            // is stored as 6 and the entity is set to 6, ready for the next concurrency check.
            int newLastUpdate = aEntity.LastUpdate + 1;

            // Only Modified lines are stamped, and each line's own LastUpdate is raised by one.
            // Added and unchanged rows are left as they are.
            foreach (DataRow row in ds.Tables["DeliveryRequestProcessingDO"].Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    row.BeginEdit();
                    row["LastModified"] = timeStamp;
                    row["LastModifiedUserID"] = userId;
                    row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
                    row.EndEdit();
                }
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // SqlCommandBuilder derives the line update command from the SELECT * and matches
                // rows on their original values, so a line changed by someone else makes Update
                // throw DBConcurrencyException.
                SqlDataAdapter daDRPDO = new SqlDataAdapter(dbSetting.CreateCommand(PreSaveDRProcessingDOSql));
                SqlCommandBuilder cbDRPDO = new SqlCommandBuilder(daDRPDO);
                // The lines are written before the header update within the same transaction, so a
                // header concurrency failure means Commit is never reached for either.
                daDRPDO.Update(ds, "DeliveryRequestProcessingDO");

                SqlCommand cmd = dbSetting.CreateCommand(PreSaveDRProcessingSql);
                cmd.Parameters.AddWithValue("@DocKey", aEntity.DocKey);
                // The new flag is converted with BooleanToText, while the old flag is compared as
                // "T" or "F".
                cmd.Parameters.AddWithValue("@IsAllowOPEdit", CYDETOR.Data.Convert.BooleanToText(isAllowOPEdit));
                cmd.Parameters.AddWithValue("@OldIsAllowOPEdit", aEntity.OriginalIsAllowOPEdit == true ? "T" : "F");
                cmd.Parameters.AddWithValue("@Remark", aEntity.Remark);
                // The SQL's null branch lets a header whose original Remark was null still match
                // when @OldRemark carries a database null.
                cmd.Parameters.AddWithValue("@OldRemark", aEntity.OriginalRemark);
                cmd.Parameters.AddWithValue("@LastModified", timeStamp);
                cmd.Parameters.AddWithValue("@OldLastModified", aEntity.OriginalLastModified);
                cmd.Parameters.AddWithValue("@LastModifiedUserID", userId);
                cmd.Parameters.AddWithValue("@OldLastModifiedUserID", aEntity.OriginalLastModifiedUserID);
                cmd.Parameters.AddWithValue("@OldLastUpdate", aEntity.OriginalLastUpdate);

                // Exactly one header row must change. Zero rows means an original value no longer
                // matches.
                if (cmd.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");

                // The commit is reached only after the line update and the header update both
                // succeed.
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Repeats the stamping on the original entity's Modified lines, so the in-memory lines
            // hold the same values that were written from the copy.
            foreach (DataRow row in aEntity.Data.Tables["DeliveryRequestProcessingDO"].Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    row.BeginEdit();
                    row["LastModified"] = timeStamp;
                    row["LastModifiedUserID"] = userId;
                    row["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(row["LastUpdate"]) + 1;
                    row.EndEdit();
                }
            }

            // The header fields are brought to their saved values, including the computed
            // IsAllowOPEdit, which replaces any value set on the entity.
            aEntity.IsAllowOPEdit = isAllowOPEdit;
            aEntity.LastModified = timeStamp;
            aEntity.LastModifiedUserID = userId;
            aEntity.LastUpdate = newLastUpdate;

            // Accepting changes turns the saved values into the new baseline, so the next save
            // sends only later edits.
            aEntity.Data.AcceptChanges();
            // The entity's line table is accepted as well, so its Modified rows do not count as
            // pending on the next save.
            aEntity.DRProcessingDOTable.AcceptChanges();
        }

        /// <summary>
        /// Deletes request rows that are already marked Deleted in aEntities.Data. It refuses when
        /// a deleted line's delivery order detail still exists, removes the header and line rows,
        /// and gives the request quantity back to the SO detail, all in one transaction. Deleted
        /// rows are read through DataRowVersion.Original because a deleted row's current values
        /// cannot be accessed.
        /// </summary>
        protected internal override void DeleteDRProcessingDb(PreDRProcessingEntities aEntities)
        {
            // The adapters update the copy, so the entity's deleted rows stay pending until
            // AcceptChanges at the end.
            DataSet ds = aEntities.Data.Copy();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                // Only rows in the Deleted state are returned. DeliveryQty and SODtlKey are taken
                // from the first of them, the header whose quantity is returned to the SO detail.
                DataRow[] rows = aEntities.Data.Tables["DeliveryRequestProcessing"].Select("", "", DataViewRowState.Deleted);
                decimal originalDRPDeliveryQty = CYDETOR.Data.Convert.ToDecimal(rows[0]["DeliveryQty", DataRowVersion.Original]);
                long soDtlKey = CYDETOR.Data.Convert.ToInt64(rows[0]["SODtlKey", DataRowVersion.Original]);

                // Only deleted lines that were once linked to a delivery order detail need the
                // DODtl check.
                rows = aEntities.Data.Tables["DeliveryRequestProcessingDO"].Select("DODtlKey IS NOT NULL", "", DataViewRowState.Deleted);
                foreach (DataRow row in rows)
                {
                    SqlCommand cmd = dbSetting.CreateCommand(PreDeleteCheckingSql);
                    cmd.Parameters.AddWithValue("@DtlKey", row["DODtlKey", DataRowVersion.Original]);

                    // A count of 1 means that DODtl row still exists, so the delete is refused by
                    // an exception thrown before any row is deleted or committed.
                    if ((int)(cmd.ExecuteScalar()) == 1)
                    {
                        throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseGenerateDO));
                    }
                }

                // Header rows are deleted first, then lines, each through a command builder over
                // SELECT *.
                SqlDataAdapter daDRP = new SqlDataAdapter(dbSetting.CreateCommand(PreDeleteDRProcessingSql));
                SqlCommandBuilder cbDRP = new SqlCommandBuilder(daDRP);
                daDRP.Update(ds, "DeliveryRequestProcessing");

                SqlDataAdapter daDRPDO = new SqlDataAdapter(dbSetting.CreateCommand(PreDeleteDRProcessingDOSql));
                SqlCommandBuilder cbDRPDO = new SqlCommandBuilder(daDRPDO);
                daDRPDO.Update(ds, "DeliveryRequestProcessingDO");

                // Subtracts the deleted header's original DeliveryQty from the SO detail's
                // TotalDeliveryRequestQty and records who made the change and when.
                SqlCommand soDtlUpdateCmd = dbSetting.CreateCommand();
                soDtlUpdateCmd.Parameters.AddWithValue("@DtlKey", soDtlKey);
                soDtlUpdateCmd.Parameters.AddWithValue("@DeliveryRequestQty", originalDRPDeliveryQty);
                soDtlUpdateCmd.Parameters.AddWithValue("@LastDRPModified", DateTime.Now);
                soDtlUpdateCmd.Parameters.AddWithValue("@LastDRPModifiedUserID", myUserAuthentication.LoginUserID);
                soDtlUpdateCmd.CommandText = PreDeleteUpdateSODtlSql;

                // Exactly one SODtl row must be updated. Zero rows, for example when the SO detail
                // no longer exists, throws before Commit.
                if (soDtlUpdateCmd.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Reached only after a successful commit. It removes the deleted rows from the
            // in-memory data for good.
            aEntities.Data.AcceptChanges();
        }

        /// <summary>
        /// Builds a new DeliveryOrder for the debtor from every checked request line. Each line
        /// becomes a partial transfer from its SO detail, with the normal and FOC quantities worked
        /// out from the SO's ordered and already-transferred figures, and the price, tax, project,
        /// department and dates copied from the line. The new detail key is written back into the
        /// line. With a form owner the entry form is opened and ContinueSaveDO runs when the
        /// DeliveryOrder raises UpdateProcessingStatusEvent. Otherwise the order is saved here and
        /// ContinueSaveDO is called directly.
        /// </summary>
        protected internal override long SaveDODb(DeliveryOrderEntities aEntities)
        {
            long key = -1;
            // Passed to AddPartialTransferDetail and also used so that InclusiveTax is taken from
            // the first checked line only.
            bool firstIteration = true;
            try
            {
                DeliveryOrder salesSaveDO = DeliveryOrderCommand.Create(myDBSetting).AddNew();
                salesSaveDO.DebtorCode = aEntities.Debtor;

                foreach (DataRow rowQtyToSave in aEntities.Data.Tables["DeliveryRequestProcessingDO"].Rows)
                {
                    // Lines load with Checked = 'T', so a line is transferred unless it was
                    // unchecked in between.
                    if (CYDETOR.Data.Convert.TextToBoolean(rowQtyToSave["Checked"]) == true)
                    {
                        // Adds a detail transferred from the SO detail named by the line's
                        // SODtlKey and returns it for the values set below.
                        DeliveryOrderPartialTransferDetail transferDetail =
                            (DeliveryOrderPartialTransferDetail)salesSaveDO.AddPartialTransferDetail("SO",
                            CYDETOR.Data.Convert.ToInt64(rowQtyToSave["SODtlKey"]), firstIteration);
                        if (firstIteration == true)
                        {
                            salesSaveDO.InclusiveTax = CYDETOR.Data.Convert.TextToBoolean(rowQtyToSave["InclusiveTax"]);
                            firstIteration = false;
                        }

                        // The detail's item must match the request line's item, compared without
                        // case and after trimming trailing white space. A mismatch throws before
                        // the order is saved.
                        if (string.Compare(transferDetail.ItemCode.ToString().TrimEnd(new char[] { }),
                            rowQtyToSave["ItemCode"].ToString().TrimEnd(new char[] { }), true) != 0)
                        {
                            throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InvalidTransferItem));
                        }

                        // The detail uses the UOM of the request line, not necessarily the UOM of
                        // the SO detail.
                        transferDetail.UOM = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["DeliveryUOM"]);
                        // Looks up the rate of the request UOM for the item. The result is null
                        // when ItemUOM has no such row, and then the rate-1 branch is skipped.
                        object objConversionRate = myDBSetting.ExecuteScalar(
                            "SELECT Rate FROM ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM",
                            new SqlParameter("@ItemCode", rowQtyToSave["ItemCode"]), new SqlParameter("@UOM", rowQtyToSave["DeliveryUOM"]));

                        // Reads the SO detail's UOM, ordered, smallest-unit, FOC and transferred
                        // quantities fresh from the database.
                        System.Data.DataRow soDtlTransferedQtyRow = SODtlTransferedQty(CYDETOR.Data.Convert.ToInt64(rowQtyToSave["SODtlKey"]), myDBSetting);

                        decimal qtyWantToTransfer = decimal.Zero, focQtyWantToTransfer = decimal.Zero;
                        decimal drQty = CYDETOR.Data.Convert.ToDecimal(rowQtyToSave["DeliveryQty"]);
                        decimal soQty = CYDETOR.Data.Convert.ToDecimal(soDtlTransferedQtyRow["Qty"]);
                        decimal soSmallestQty = CYDETOR.Data.Convert.ToDecimal(soDtlTransferedQtyRow["SmallestQty"]);
                        decimal soFOCQty = CYDETOR.Data.Convert.ToDecimal(soDtlTransferedQtyRow["FOCQty"]);
                        decimal soTransferedQty = CYDETOR.Data.Convert.ToDecimal(soDtlTransferedQtyRow["TransferedQty"]);
                        decimal soFOCTransferedQty = CYDETOR.Data.Convert.ToDecimal(soDtlTransferedQtyRow["FOCTransferedQty"]);

                        // Rate 1 case: the request quantity fills the remaining ordered smallest
                        // quantity first, and any excess goes to the remaining FOC. Example:
                        // SmallestQty 10, TransferedQty 8, drQty 5, FOCQty 2 and FOCTransferedQty
                        // 0 give an excess of 5 - 10 + 8 = 3 and an FOC room of 2, so FOC 2 and
                        // normal 3.
                        if (objConversionRate != null && CYDETOR.Data.Convert.ToDecimal(objConversionRate) == (decimal)1)
                        {
                            //If the difference between SO ordered and transferred quantity is greater than or equal to DR quantity, transfer DR quantity
                            if (drQty <= (soSmallestQty - soTransferedQty))
                            {
                                qtyWantToTransfer = drQty;
                            }
                            else if ((soFOCQty != decimal.Zero) && (soFOCTransferedQty < soFOCQty) && ((soSmallestQty - soTransferedQty) < drQty))
                            {
                                decimal qtyCanBeTransfer = drQty - soSmallestQty + soTransferedQty;
                                decimal focQtyCanBeTransfer = soFOCQty - soFOCTransferedQty;

                                // When FOC room covers the excess, the whole excess is FOC. For
                                // example, with FOCQty 5 the excess of 3 is FOC and the normal
                                // quantity is 2.
                                if (focQtyCanBeTransfer >= qtyCanBeTransfer)
                                {
                                    focQtyWantToTransfer = qtyCanBeTransfer;
                                    qtyWantToTransfer = drQty - qtyCanBeTransfer;
                                }
                                else
                                {
                                    focQtyWantToTransfer = focQtyCanBeTransfer;
                                    qtyWantToTransfer = drQty - focQtyCanBeTransfer;
                                }
                            }
                            else
                            {
                                // Used when no FOC remains, or none was ordered, so the whole
                                // request quantity is transferred as normal quantity.
                                qtyWantToTransfer = drQty;
                            }

                            transferDetail.QtyWantToTransfer = qtyWantToTransfer;
                            // FOC is set only when some FOC is transferred, so a zero never
                            // overwrites the detail's own FOC value.
                            if (focQtyWantToTransfer != decimal.Zero)
                            {
                                transferDetail.FOCQtyWantToTransfer = focQtyWantToTransfer;
                            }
                        }
                        else if (string.Compare(rowQtyToSave["DeliveryUOM"].ToString().TrimEnd(new char[] { }),
                                soDtlTransferedQtyRow["UOM"].ToString().TrimEnd(new char[] { }), true) == 0 &&
                                 ((drQty - soQty) * CYDETOR.Data.Convert.ToDecimal(objConversionRate)) == soFOCQty &&
                                 soFOCQty != decimal.Zero && soTransferedQty == decimal.Zero && soFOCTransferedQty == decimal.Zero)
                        {
                            // Reached when the rate is not 1. When the line's UOM equals the SO
                            // UOM, nothing has been transferred yet, and the excess over the
                            // ordered quantity times the rate equals the SO's FOC quantity, the
                            // request covers ordered plus FOC. Example: soQty 10, drQty 11, rate 2
                            // and FOCQty 2 give (11 - 10) * 2 = 2, so normal 10 and FOC 2.
                            transferDetail.QtyWantToTransfer = soQty;

                            if (soFOCQty != decimal.Zero)
                            {
                                transferDetail.FOCQtyWantToTransfer = soFOCQty;
                            }
                        }
                        else
                        {
                            // In every other case the line's DeliveryQty is transferred as normal
                            // quantity with no FOC split.
                            transferDetail.QtyWantToTransfer = CYDETOR.Data.Convert.ToDecimal(rowQtyToSave["DeliveryQty"]);
                        }

                        // UnitPrice, Discount, TaxRate, ProjNo, DeptNo and the two dates are
                        // copied only when the line holds a value, so a DBNull leaves the detail's
                        // own value untouched. TaxType is copied in every case.
                        if (rowQtyToSave["UnitPrice"] != DBNull.Value)
                        {
                            transferDetail.UnitPrice = CYDETOR.Data.Convert.ToDBDecimal(rowQtyToSave["UnitPrice"]);
                        }
                        if (rowQtyToSave["Discount"] != DBNull.Value)
                        {
                            transferDetail.Discount = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["Discount"]);
                        }

                        transferDetail.TaxType = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["TaxType"]);

                        if (rowQtyToSave["TaxRate"] != DBNull.Value)
                        {
                            transferDetail.TaxRate = CYDETOR.Data.Convert.ToDBDecimal(rowQtyToSave["TaxRate"]);
                        }
                        if (rowQtyToSave["ProjNo"] != DBNull.Value)
                        {
                            transferDetail.ProjNo = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["ProjNo"]);
                        }
                        if (rowQtyToSave["DeptNo"] != DBNull.Value)
                        {
                            transferDetail.DeptNo = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["DeptNo"]);
                        }
                        if (rowQtyToSave["DeliveryDate"] != DBNull.Value)
                        {
                            transferDetail.DeliveryDate = CYDETOR.Data.Convert.ToDBDateTime(rowQtyToSave["DeliveryDate"]);
                        }
                        if (rowQtyToSave["EstimatedDeliveryDate"] != DBNull.Value)
                        {
                            transferDetail.EstimatedDeliveryDate = CYDETOR.Data.Convert.ToDBString(rowQtyToSave["EstimatedDeliveryDate"]);
                        }

                        // Wraps the line row so that the new detail key can be stored on it.
                        // ContinueSaveDO later uses this DODtlKey to find which lines the saved
                        // order still contains.
                        DRProcessingDOEntity drProcessingDOEntity = new DRProcessingDOEntity(rowQtyToSave, aEntities.Data, myDBSetting);
                        drProcessingDOEntity.DODtlKey = transferDetail.DtlKey;
                    }
                }

                // With a form owner the user finishes the order in the entry form, and
                // ContinueSaveDO is hooked to UpdateProcessingStatusEvent to write back the
                // request lines.
                if (myFormOwner != null)
                {
                    salesSaveDO.UpdateProcessingStatusEvent += new UpdateProcessingStatusEventHandler(ContinueSaveDO);

                    // ThreadForm receives the entry form's assembly-qualified type name, the
                    // constructor's parameter types and the DeliveryOrder to edit.
                    ThreadForm doEntryThread = new
                         ThreadForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder.FormDeliveryOrderEntry).AssemblyQualifiedName,
                            new Type[] { salesSaveDO.GetType() },
                            new object[] { salesSaveDO });
                    doEntryThread.Show();
                }
                else
                {
                    // Without a form owner the order is saved directly, and its DocNo is passed on
                    // for the request lines.
                    salesSaveDO.Save();

                    ContinueSaveDO(salesSaveDO, myDBSetting, salesSaveDO.DocNo);
                }
            }
            catch (SqlException exSql)
            {
                DataError.HandleSqlException(exSql);
            }
            return key;
        }

        /// <summary>
        /// Runs after the delivery order is saved and matches the event handler signature: it takes
        /// the DeliveryOrder as sender, a DBSetting and the order's number. In a new transaction it
        /// stamps the order key, number and audit fields on each checked line still present in the
        /// order, sets its header's IsAllowOPEdit to false, writes headers and lines, commits, and
        /// notifies the SO processing form. It returns false after a SqlException and true
        /// otherwise.
        /// </summary>
        private bool ContinueSaveDO(object sender, DBSetting dbSetting, string docNo)
        {
            DeliveryOrder salesSaveDO = (DeliveryOrder)sender;
            DBSetting transactionSetting = dbSetting.StartTransaction();
            try
            {
                // Reads the lines held in mySaveDOEntities, not the aEntities argument of
                // SaveDODb.
                foreach (DataRow row in mySaveDOEntities.Data.Tables["DeliveryRequestProcessingDO"].Rows)
                {
                    if (CYDETOR.Data.Convert.TextToBoolean(row["Checked"]) == true)
                    {
                        // Rows.Contains looks up the order's detail table by its primary key, the
                        // DODtlKey stored on the line in SaveDODb.
                        if (!(salesSaveDO.DataTableDetail.Rows.Contains(row["DODtlKey"])))
                        {
                            // RejectChanges restores the whole row to its original values,
                            // including the DODtlKey written in SaveDODb, so the line stays open
                            // and is not written below.
                            row.RejectChanges();//the DODtlKey may not exist because it can be filter by setnextpageactiveevent.
                            continue;
                        }
                        // The entity wraps the row together with the transaction-bound setting, so
                        // any reads it makes join this transaction.
                        DRProcessingDOEntity drDoEntity = new DRProcessingDOEntity(row, mySaveDOEntities.Data, transactionSetting);
                        drDoEntity.DODocKey = salesSaveDO.DocKey;
                        drDoEntity.DODocNo = docNo;
                        drDoEntity.LastModifiedUserID = myUserAuthentication.LoginUserID;
                        drDoEntity.LastModified = DateTime.Now;
                        drDoEntity.LastUpdate = drDoEntity.LastUpdate + 1;

                        // The line's header is marked not editable and has its audit fields and
                        // LastUpdate updated, so the command builder writes it below.
                        DRProcessingEntity drProcessingEntity = drDoEntity.GetRefDRProcessing();
                        drProcessingEntity.IsAllowOPEdit = false;
                        drProcessingEntity.LastModifiedUserID = myUserAuthentication.LoginUserID;
                        drProcessingEntity.LastModified = DateTime.Now;
                        drProcessingEntity.LastUpdate = drProcessingEntity.LastUpdate + 1;
                    }
                }

                // Headers are written before lines, both through command builders over SELECT *
                // that match rows on their original values.
                SqlDataAdapter daDPD = new SqlDataAdapter(transactionSetting.CreateCommand(DOSaveDRProcessingSql));
                SqlCommandBuilder cbDPD = new SqlCommandBuilder(daDPD);
                daDPD.Update(mySaveDOEntities.Data, "DeliveryRequestProcessing");

                SqlDataAdapter daDPDDO = new SqlDataAdapter(transactionSetting.CreateCommand(DOSaveDRProcessingDOSql));
                SqlCommandBuilder cbDPDDO = new SqlCommandBuilder(daDPDDO);
                daDPDDO.Update(mySaveDOEntities.Data, "DeliveryRequestProcessingDO");

                // The commit comes before the form notification, so the SO processing form is told
                // only about changes that are already stored.
                transactionSetting.Commit();

                // Runs only after a successful commit. It is skipped when an SqlException is
                // caught.
                UpdateCmdForm();
            }
            catch (SqlException exSql)
            {
                DataError.HandleSqlException(exSql);
                // The caller receives false when writing the request lines failed with an SQL
                // error.
                return false;
            }
            finally
            {
                transactionSetting.EndTransaction();
            }
            return true;
        }

        /// <summary>
        /// Tells FormSOProcessing that the data in mySaveDOEntities changed, tagged with
        /// UpdateType.DRProcessing.
        /// </summary>
        private void UpdateCmdForm()
        {
            CYDETOR.TelroNex.BusinessFlow.SOProcessing.FormSOProcessing.RecordUpdated(mySaveDOEntities.Data, CYDETOR.TelroNex.BusinessFlow.SOProcessing.UpdateType.DRProcessing);
        }

        /// <summary>
        /// Reads the UOM and quantity columns of one SO detail row through the given DBSetting. A
        /// missing row throws, so callers always receive a row.
        /// </summary>
        private DataRow SODtlTransferedQty(long dtlKey, DBSetting newDbSetting)
        {
            string sql = @"SELECT UOM
							      ,Qty
							      ,SmallestQty
							      ,TransferedQty
                                  ,FOCQty
							      ,FOCTransferedQty
						    FROM SODTL
						    WHERE DtlKey = @DtlKey";

            DataTable dt = newDbSetting.GetDataTable(sql, false,
                new SqlParameter("@DtlKey", dtlKey));

            // DtlKey selects a single detail row, and the first row returned is used.
            if (dt.Rows.Count >= 1)
            {
                return dt.Rows[0];
            }
            else
            {
                throw new Exception("SODtl record is missing.");
            }
        }
	}
}
