/*
 * Reads and writes purchase request processing data in SQL Server: request headers (PRProcessing),
 * their per-creditor lines (PRProcessingPO), and the sale order or assembly order details those
 * requests came from. Each load method opens a transaction from myDBSetting, fills DataSet tables
 * through SqlDataAdapter, and sets primary keys and relations after the transaction ends. SavePODb
 * turns the checked item groups of one creditor into a single purchase order. ContinueSavePO then
 * runs, either directly or from the order's event, to stamp the request lines with that order,
 * write both request tables back and refresh the open processing forms. SavePrePRProcessingDb and
 * DeletePRProcessingDb edit or remove requests under concurrency checks; the delete also takes the
 * request quantity back off its source detail.
 */
using System;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.Application;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;
using CYDETOR.TelroNex.BusinessFlow.AOProcessing;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    /// <summary>
    /// SQL Server implementation of PRProcessingDataAccess. Its SQL text is kept in the constants
    /// below, and most database steps run inside a DBSetting transaction that is committed on
    /// success and ended in a finally block.
    /// </summary>
    public class PRProcessingDataAccessSql : PRProcessingDataAccess
    {
        #region SQL Statements
        /// <summary>
        /// Gives the creditor's description and currency from GLMast;
        /// LoadPOPRProcessingPOByCreditor reads it with a data reader rather than an adapter.
        /// </summary>
        private const string POCreditorInfoSql = "SELECT Description, CurrencyCode FROM GLMast WHERE AccNo = @AccNo ";

        /// <summary>
        /// Pending, non-KIV lines for one creditor, marked Checked 'T' so all of them start
        /// selected. Location, project, department and source document number come from the sale
        /// order tables when FromDocType is 'SO', and from the assembly order tables otherwise.
        /// </summary>
        private const string POPRProcessingPOSql =
            "SELECT 'T' AS Checked, A.*, B.DeliveryDate, B.EstimatedDeliveryDate, B.YourPONo, B.YourPODate, " +
            "Location = CASE A.FromDocType WHEN 'SO' THEN B.Location ELSE C.Location END, " +
            "ProjNo = CASE A.FromDocType WHEN 'SO' THEN B.ProjNo ELSE C.ProjNo END, " +
            "DeptNo = CASE A.FromDocType WHEN 'SO' THEN B.DeptNo ELSE C.DeptNo END, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN D.DocNo ELSE E.DocNo END " +
            "FROM PRProcessingPO A " +
            "LEFT OUTER JOIN SODtl B ON A.FromDtlKey = B.DtlKey " +
            "LEFT OUTER JOIN AsmOrderDtl C ON A.FromDtlKey = C.DtlKey " +
            "LEFT OUTER JOIN SO D ON A.FromDocKey = D.DocKey " +
            "LEFT OUTER JOIN AsmOrder E ON A.FromDocKey = E.DocKey " +
            "WHERE A.CreditorCode = @CreditorCode AND A.RefDocKey IS NULL AND A.KIV = 'F' ";

        /// <summary>
        /// Request headers that own at least one pending, non-KIV line for the creditor; the
        /// DISTINCT subquery stops a header with several such lines from appearing more than once.
        /// </summary>
        private const string POPRProcessingSql =
            "SELECT A.* " +
            "FROM PRProcessing A " +
            "INNER JOIN (SELECT DISTINCT A.DocKey FROM PRProcessing A " +
            "INNER JOIN PRProcessingPO B ON A.DocKey = B.PRPKey " +
            "WHERE B.CreditorCode = @CreditorCode AND B.RefDocKey IS NULL AND B.KIV = 'F') B ON A.DocKey = B.DocKey ";

        /// <summary>
        /// Groups the creditor's pending lines by item and converts them into the item's purchase
        /// UOM: each line contributes OrderQty * OrderRate / Rate and the sum is rounded up. E.g. 5
        /// at rate 1 plus 1 at rate 12, with a purchase rate of 12, gives 5/12 + 12/12 = 1.42, so
        /// TotalOrderQty is 2.
        /// </summary>
        private const string POItemGroupSql =
            "SELECT 'T' AS Checked, A.ItemCode, B.Description, B.PurchaseUOM, C.Rate, SUM(A.OrderQty) AS OrderQty, " +
            "CEILING(SUM(A.OrderQty * A.OrderRate / C.Rate)) AS TotalOrderQty " +
            "FROM PRProcessingPO A " +
            "INNER JOIN Item B ON A.ItemCode = B.ItemCode " +
            "INNER JOIN ItemUOM C ON A.ItemCode = C.ItemCode AND B.PurchaseUOM = C.UOM " +
            "WHERE CreditorCode = @CreditorCode AND A.RefDocKey IS NULL AND A.KIV = 'F' " +
            "GROUP BY A.ItemCode, B.Description, B.PurchaseUOM, C.Rate ";

        /// <summary>
        /// This and the next SELECT * are plain bases from which SqlCommandBuilder derives the
        /// insert, update and delete commands that ContinueSavePO uses to write the request tables
        /// back.
        /// </summary>
        private const string POSavePRProcessingSql =
            "SELECT * FROM PRProcessing ";

        private const string POSavePRProcessingPOSql =
            "SELECT * FROM PRProcessingPO ";

        /// <summary>
        /// Requests that have a line with no creditor. Because the join is a LEFT OUTER JOIN
        /// filtered on B.CreditorCode IS NULL, a request with no PRProcessingPO rows at all also
        /// matches.
        /// </summary>
        private const string PrePRProcessingEmptyCreditorSql = 
            "SELECT A.*, C.SalesAgent, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN C.DocNo ELSE D.DocNo END " +
            "FROM PRProcessing A " +
            "INNER JOIN (SELECT DISTINCT A.DocKey FROM PRProcessing A LEFT OUTER JOIN PRProcessingPO B " +
            "ON A.DocKey = B.PRPKey WHERE B.CreditorCode IS NULL) B ON A.DocKey = B.DocKey " +
            "LEFT OUTER JOIN SO C ON A.FromDocKey = C.DocKey " +
            "LEFT OUTER JOIN AsmOrder D ON A.FromDocKey = D.DocKey ";

        /// <summary>
        /// Requests with at least one line put on KIV ('T'), returned with the sales agent and with
        /// the source document number from SO or AsmOrder.
        /// </summary>
        private const string PrePRProcessingKIVSql =
            "SELECT A.*, C.SalesAgent, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN C.DocNo ELSE D.DocNo END " +
            "FROM PRProcessing A " +
            "INNER JOIN (SELECT DISTINCT A.DocKey FROM PRProcessing A LEFT OUTER JOIN PRProcessingPO B " +
            "ON A.DocKey = B.PRPKey WHERE B.KIV = 'T') B ON A.DocKey = B.DocKey " +
            "LEFT OUTER JOIN SO C ON A.FromDocKey = C.DocKey " +
            "LEFT OUTER JOIN AsmOrder D ON A.FromDocKey = D.DocKey ";

        /// <summary>
        /// {0} takes the WHERE clause built from the search criteria. It sits inside the DISTINCT
        /// DocKey subquery, so conditions can use aliases A to F over the request, its lines and
        /// both kinds of source document, while the outer query returns each matching request once.
        /// </summary>
        private const string PrePRProcessingSearchSql =
            "SELECT A.*, C.SalesAgent, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN C.DocNo ELSE D.DocNo END " +
            "FROM PRProcessing A " +
            "INNER JOIN (SELECT DISTINCT A.DocKey FROM PRProcessing A " +
            "LEFT OUTER JOIN SO B ON A.FromDocKey = B.DocKey " +
            "LEFT OUTER JOIN SODtl C ON A.FromDtlKey = C.DtlKey " +
            "LEFT OUTER JOIN PRProcessingPO D ON A.DocKey = D.PRPKey " +
            "LEFT OUTER JOIN AsmOrder E ON A.FromDocKey = E.DocKey " +
            "LEFT OUTER JOIN AsmOrderDtl F ON A.FromDtlKey = F.DtlKey " +
            "{0})B ON A.DocKey = B.DocKey " +
            "LEFT OUTER JOIN SO C ON A.FromDocKey = C.DocKey " +
            "LEFT OUTER JOIN AsmOrder D ON A.FromDocKey = D.DocKey ";

        /// <summary>
        /// {0} takes an optional join that narrows the listing; an empty string lists every
        /// request.
        /// </summary>
        private const string PrePRProcessingListingSql =
            "SELECT A.*, C.SalesAgent, " +
            "FromDocNo = CASE A.FromDocType WHEN 'SO' THEN C.DocNo ELSE D.DocNo END " +
            "FROM PRProcessing A {0} " +
            "LEFT OUTER JOIN SO C ON A.FromDocKey = C.DocKey " +
            "LEFT OUTER JOIN AsmOrder D ON A.FromDocKey = D.DocKey ";

        /// <summary>
        /// Used to give the PurchaseRequestProcessingPO table its columns and key before any lines
        /// are loaded for a chosen request; LoadPrePRDetail later fills it per request.
        /// </summary>
        private const string PreEmptyPRProcessingPOSql =
            "SELECT A.* FROM PRProcessingPO A WHERE A.DocKey = -1 ";

        private const string PrePRProcessingPOSql =
            "SELECT A.* FROM PRProcessingPO A WHERE A.PRPKey = @PRPKey ";

        private const string PrePOPrintCountSql =
            "SELECT PrintCount FROM {0} WHERE DocKey = @DocKey ";

        /// <summary>
        /// The row changes only if every original value still matches. The Remark test treats two
        /// NULLs as equal because NULL = NULL is not true in SQL. LastUpdate is bumped in the
        /// database, so exactly one affected row means nobody else saved in between.
        /// </summary>
        private const string PreSavePRProcessingSql =
            "UPDATE PRProcessing " +
            "SET IsAllowOPEdit = @IsAllowOPEdit, Remark = @Remark, " +
            "LastModified = @LastModified, LastModifiedUserID = @LastModifiedUserID, LastUpdate = LastUpdate + 1 " +
            "WHERE DocKey = @DocKey AND IsAllowOPEdit = @OldIsAllowOPEdit AND LastModified = @OldLastModified " +
            "AND LastModifiedUserID = @OldLastModifiedUserID AND LastUpdate = @OldLastUpdate " +
            "AND ((@OldRemark IS NULL AND Remark IS NULL) OR Remark = @OldRemark) ";

        private const string PreSavePRProcessingPOSql =
            "SELECT * FROM PRProcessingPO ";

        /// <summary>
        /// Counts purchase order details that carry a given DtlKey; a count of 1 means the line has
        /// already gone into a purchase order.
        /// </summary>
        private const string PreDeleteCheckingSql =
            "SELECT COUNT(*) FROM PODtl WHERE DtlKey = @DtlKey ";

        private const string PreDeletePRProcessingSql =
            "SELECT * FROM PRProcessing ";

        private const string PreDeletePRProcessingPOSql =
            "SELECT * FROM PRProcessingPO ";

        /// <summary>
        /// Takes a deleted request's quantity back off the sale order detail and recomputes
        /// PurchaseStatus from the new total. E.g. 10 - 4 leaves 6 and status 1, while 4 - 4 leaves
        /// 0 and status 0.
        /// </summary>
        private const string PreDeleteUpdateSODtlSql =
            "UPDATE SODtl SET TotalPurchaseRequestQty = TotalPurchaseRequestQty - @PurchaseRequestQty, " +
            "PurchaseStatus = CASE TotalPurchaseRequestQty - @PurchaseRequestQty WHEN  0 THEN 0 ELSE 1 END, " +
            "LastOPModified = @LastOPModified, LastOPModifiedUserID = @LastOPModifiedUserID " +
            "WHERE DtlKey = @DtlKey ";

        private const string PreDeleteUpdateAsmOrderDtlSql =
            "UPDATE AsmOrderDtl SET TotalPurchaseRequestQty = TotalPurchaseRequestQty - @PurchaseRequestQty, " +
            "PurchaseStatus = CASE TotalPurchaseRequestQty - @PurchaseRequestQty WHEN  0 THEN 0 ELSE 1 END, " +
            "LastPRModified = @LastOPModified, LastPRModifiedUserID = @LastOPModifiedUserID " +
            "WHERE DtlKey = @DtlKey ";

        /// <summary>
        /// One row per creditor with the count of pending, non-KIV lines. A NULL creditor shows as
        /// 'UNASSIGNED' and gets an empty CreditorCode, so it can still serve as a key.
        /// </summary>
        private const string CmdFormSql = "SELECT ISNULL(A.CreditorCode, 'UNASSIGNED') AS Creditor, ISNULL(A.CreditorCode, '') AS CreditorCode, COUNT(*) AS PendingRequest, B.CompanyName FROM PRProcessingPO A LEFT OUTER JOIN Creditor B ON A.CreditorCode = B.AccNo WHERE A.KIV = 'F' AND A.RefDocKey IS NULL GROUP BY A.CreditorCode, B.CompanyName ";

        /// <summary>
        /// Pending, non-KIV lines with their source data. Each source-dependent column comes from
        /// SO and SODtl when FromDocType is 'SO', and from AsmOrder and AsmOrderDtl otherwise. For
        /// assembly orders, DeliveryDate comes from ExpectedCompletedDate only when ISDATE accepts
        /// it (otherwise NULL), and EstimatedDeliveryDate is an empty string.
        /// </summary>
        private const string CmdFormDetailSql = "SELECT ISNULL(A.CreditorCode, 'UNASSIGNED') AS Creditor, ISNULL(A.CreditorCode, '') AS CreditorCode, A.DocKey, A.PRPKey, A.FromDtlKey, A.FromDocKey, A.RefDocKey, A.RefDocNo, A.RefDocType, A.RefDtlKey, A.ItemCode, A.OrderQty, A.OrderUOM, A.OrderRate, A.KIV, A.CreatedUserID, A.CreatedTimeStamp, A.LastModified, A.LastModifiedUserID, A.LastUpdate, A.FromDocType, B.SalesAgent, D.YourPONo, D.YourPODate, FromDocNo = CASE A.FromDocType WHEN 'SO' THEN B.DocNo ELSE C.DocNo END, DeliveryDate = CASE A.FromDocType WHEN 'SO' THEN D.DeliveryDate ELSE (CASE WHEN ISDATE(C.ExpectedCompletedDate) = 1 THEN CONVERT(datetime, C.ExpectedCompletedDate) ELSE NULL END) END, EstimatedDeliveryDate = CASE A.FromDocType WHEN 'SO' THEN D.EstimatedDeliveryDate ELSE '' END, Location = CASE A.FromDocType WHEN 'SO' THEN D.Location ELSE E.Location END, ProjNo = CASE A.FromDocType WHEN 'SO' THEN D.ProjNo ELSE E.ProjNo END, DeptNo = CASE A.FromDocType WHEN 'SO' THEN D.DeptNo ELSE E.DeptNo END, ItemDescription = CASE A.FromDocType WHEN 'SO' THEN D.Description ELSE E.Description END, UnitPrice = CASE A.FromDocType WHEN 'SO' THEN D.UnitPrice ELSE E.ItemCost END, B.DebtorCode, F.CompanyName, G.Remark FROM PRProcessingPO A LEFT OUTER JOIN SO B ON B.DocKey = A.FromDocKey LEFT OUTER JOIN AsmOrder C ON C.DocKey = A.FromDocKey LEFT OUTER JOIN SODTL D ON D.DtlKey = A.FromDtlKey LEFT OUTER JOIN AsmOrderDtl E ON E.DtlKey = A.FromDtlKey LEFT OUTER JOIN Debtor F ON B.DebtorCode = F.AccNo INNER JOIN PRProcessing G ON A.PRPKey = G.DocKey WHERE A.KIV = 'F' AND A.RefDocKey IS NULL ";
        #endregion

        internal PRProcessingDataAccessSql()
        {
        }

        #region Public Methods
        #region Load Methods
        /// <summary>
        /// Loads the command form's data: creditor summaries into Master and their lines into
        /// Detail, related on CreditorCode.
        /// </summary>
        public override DataSet LoadCmdForm()
        {
            System.Data.DataSet poCmdFormDS = new DataSet();
            // StartTransaction returns the setting on which commands are created; Commit is
            // reached only after both fills succeed.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                // Two commands and two adapters share the same transaction, one pair for each
                // table.
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                SqlCommand cmdDetail = dbSetting.CreateCommand();
                SqlDataAdapter adapterDetail = new SqlDataAdapter(cmdDetail);

                cmd.CommandText = CmdFormSql;
                cmdDetail.CommandText = CmdFormDetailSql;

                adapter.Fill(poCmdFormDS, "Master");
                adapterDetail.Fill(poCmdFormDS, "Detail");
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SqlExceptions go to DataError.HandleSqlException; any other exception propagates
                // after EndTransaction runs in the finally block.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Keys and the relation are added after the transaction ends and only shape the
            // in-memory DataSet. Master is keyed by CreditorCode, which the ISNULL mapping keeps
            // non-null, and Detail by the line DocKey.
            poCmdFormDS.Tables["Master"].PrimaryKey = new DataColumn[] { poCmdFormDS.Tables["Master"].Columns["CreditorCode"] };
            poCmdFormDS.Tables["Detail"].PrimaryKey = new DataColumn[] { poCmdFormDS.Tables["Detail"].Columns["DocKey"] };

            DataColumn[] parentColumns = new DataColumn[] { poCmdFormDS.Tables["Master"].Columns["CreditorCode"] };
            DataColumn[] childColumns = new DataColumn[] { poCmdFormDS.Tables["Detail"].Columns["CreditorCode"] };

            // Adding a relation also adds constraints by default, so each Detail CreditorCode has
            // to exist in Master. Both queries apply the same KIV and RefDocKey filter and the
            // same ISNULL mapping to the same table.
            poCmdFormDS.Relations.Add("MasterDetailRelation", parentColumns, childColumns);

            return poCmdFormDS;
        }

        /// <summary>
        /// Builds PurchaseOrderEntities for one creditor from three tables (request headers, their
        /// pending lines and the item grouping) plus the creditor's description and currency.
        /// </summary>
        public override PurchaseOrderEntities LoadPOPRProcessingPOByCreditor(string creditor)
        {
            string currCode = String.Empty;
            string creditorDesc = String.Empty;
            DataSet poPRPODS = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                // The single @CreditorCode parameter serves all three fills, because only
                // CommandText changes between them.
                cmd.Parameters.AddWithValue("@CreditorCode", creditor);

                SqlDataAdapter poPRAdapter = new SqlDataAdapter(cmd);
                // AddWithKey brings key information in with the schema, so the filled tables get
                // primary keys where the source has them.
                poPRAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cmd.CommandText = POPRProcessingSql;
                poPRAdapter.Fill(poPRPODS, "PurchaseRequestProcessing");

                cmd.CommandText = POPRProcessingPOSql;
                poPRAdapter.Fill(poPRPODS, "PurchaseRequestProcessingPO");

                cmd.CommandText = POItemGroupSql;
                poPRAdapter.Fill(poPRPODS, "ItemGrouping");

                SqlCommand creditorInfoCmd = dbSetting.CreateCommand(POCreditorInfoSql);
                creditorInfoCmd.Parameters.AddWithValue("@AccNo", creditor);
                // If several rows come back, the last one wins; if none do, the description and
                // currency stay empty strings.
                SqlDataReader creditorInfoReader = creditorInfoCmd.ExecuteReader();
                while (creditorInfoReader.Read())
                {
                    // Column 0 is Description and column 1 is CurrencyCode, in the order
                    // POCreditorInfoSql selects them.
                    creditorDesc = creditorInfoReader.GetString(0);
                    currCode = creditorInfoReader.GetString(1);
                }
                creditorInfoReader.Close();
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

            // Keyed by DocKey after the transaction, so request rows can be found by key in the
            // DataSet.
            poPRPODS.Tables["PurchaseRequestProcessing"].PrimaryKey = new DataColumn[] { poPRPODS.Tables["PurchaseRequestProcessing"].Columns["DocKey"] };
            return new PurchaseOrderEntities(creditor, creditorDesc, currCode, poPRPODS, myDBSetting);
        }

        /// <summary>
        /// Loads the pre-processing list for the chosen action: requests with unassigned lines,
        /// requests with KIV lines, a criteria search, or the plain listing. Search and listing can
        /// be limited to unfinished work. The line table is filled with schema only; lines are
        /// loaded per request by LoadPrePRDetail.
        /// </summary>
        public override PrePRProcessingEntities LoadPrePRProcessing(PrePRProcessingAction aAction, 
            PRProcessingSearchCriteria aCriteria, bool isShowUnfinishProcessingOnly)
        {
            DataSet prePRPODS = new DataSet();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                SqlDataAdapter prePRPOAdapter = new SqlDataAdapter(cmd);
                prePRPOAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                if (aAction == PrePRProcessingAction.EmptyCreditor)
                {
                    cmd.CommandText = PrePRProcessingEmptyCreditorSql;
                }
                else if (aAction == PrePRProcessingAction.KIV)
                {
                    cmd.CommandText = PrePRProcessingKIVSql;
                }
                else if (aAction == PrePRProcessingAction.Search)
                {
                    // BuildSQL may add parameters to cmd and returns the condition text; an empty
                    // string means no criteria were set.
                    string sql = aCriteria.BuildSQL(cmd);
                    if (sql.Length > 0)
                    {
                        string sqlWhere = "WHERE " + sql;
                        // Unfinished means the line is not yet referenced by a document, that is,
                        // RefDocKey IS NULL.
                        if (isShowUnfinishProcessingOnly)
                        {
                            sqlWhere += " AND RefDocKey IS NULL ";
                        }
                        cmd.CommandText = String.Format(PrePRProcessingSearchSql, sqlWhere);
                    }
                    else
                    {
                        // With no criteria, the unfinished filter still needs its own WHERE
                        // keyword.
                        if (isShowUnfinishProcessingOnly)
                        {
                            cmd.CommandText = String.Format(PrePRProcessingSearchSql, "WHERE RefDocKey IS NULL ");
                        }
                        else
                        {
                            cmd.CommandText = String.Format(PrePRProcessingSearchSql, "");
                        }
                    }
                }
                else
                {
                    if (isShowUnfinishProcessingOnly)
                    {
                        // The LEFT OUTER JOIN with B.RefDocKey IS NULL keeps requests that have an
                        // unreferenced line. It also keeps requests with no lines at all, because
                        // their joined columns are NULL.
                        cmd.CommandText = String.Format(PrePRProcessingListingSql, "INNER JOIN (SELECT DISTINCT A.DocKey FROM PRProcessing A LEFT OUTER JOIN PRProcessingPO B ON A.DocKey = B.PRPKey WHERE B.RefDocKey IS NULL) B ON A.DocKey = B.DocKey ");
                    }
                    else
                    {
                        cmd.CommandText = String.Format(PrePRProcessingListingSql, "");
                    }
                }

                prePRPOAdapter.Fill(prePRPODS, "PurchaseRequestProcessing");

                // Criteria parameters are cleared so they are not sent with the line query.
                cmd.Parameters.Clear();
                cmd.CommandText = PreEmptyPRProcessingPOSql;
                prePRPOAdapter.Fill(prePRPODS, "PurchaseRequestProcessingPO");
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

            // Both tables are keyed by their DocKey once the transaction has ended.
            prePRPODS.Tables["PurchaseRequestProcessing"].PrimaryKey = new DataColumn[] { prePRPODS.Tables["PurchaseRequestProcessing"].Columns["DocKey"] };
            prePRPODS.Tables["PurchaseRequestProcessingPO"].PrimaryKey = new DataColumn[] { prePRPODS.Tables["PurchaseRequestProcessingPO"].Columns["DocKey"] };
            
            return new PrePRProcessingEntities(prePRPODS, myDBSetting);
        }

        /// <summary>
        /// Replaces the entity's line table with the lines of that request and returns the same
        /// entity.
        /// </summary>
        public override PRProcessingEntity LoadPrePRDetail(PRProcessingEntity aEntity)
        {
            // Clearing first stops lines of a previously viewed request from staying in the table.
            aEntity.PRProcessingPOTable.Clear();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@PRPKey", aEntity.DocKey);

                SqlDataAdapter prePRPOPOAdapter = new SqlDataAdapter(cmd);
                prePRPOPOAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                cmd.CommandText = PrePRProcessingPOSql;

                // With AddWithKey the table's key is known, so a fill merges rows by DocKey rather
                // than appending duplicates.
                prePRPOPOAdapter.Fill(aEntity.PRProcessingPOTable);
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

            return aEntity;
        }

        /// <summary>
        /// Fills one table of ds with the given SQL and parameters in its own transaction and
        /// returns the same ds.
        /// </summary>
        private DataSet LoadOneData(DataSet ds, string tableName, string loadDataSql, params SqlParameter[] sqlParams)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                // A SqlParameter can belong to only one command's collection, so the parameters
                // passed in must not already be attached elsewhere.
                foreach (SqlParameter sqlParam in sqlParams)
                {
                    cmd.Parameters.Add(sqlParam);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                cmd.CommandText = loadDataSql;
                adapter.Fill(ds, tableName);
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

            return ds;
        }
        #endregion

        #region Save Methods
        /// <summary>
        /// Builds one purchase order from the checked item groups and their checked lines. For each
        /// group, the required quantity in smallest units is TotalOrderQty * Rate. Lines become
        /// transfer details from their sale or assembly order detail, and any gap between what they
        /// cover and that requirement is added as a plain detail. With a form owner, the order
        /// opens in the entry form; without one, it is saved at once and ContinueSavePO is called
        /// directly.
        /// </summary>
        protected internal override long SavePODb(PurchaseOrderEntities aEntities)
        {
            long docKey = -1;
            try
            {
                // One new purchase order for the creditor; every checked group adds its details to
                // it.
                PurchaseOrder po = PurchaseOrderCommand.Create(myDBSetting).AddNew();
                po.CreditorCode = aEntities.Creditor;
                foreach (DataRow itemGroupRow in aEntities.Data.Tables["ItemGrouping"].Rows)
                {
                    if (Convert.TextToBoolean(itemGroupRow["Checked"]))
                    {
                        // itemCodeUOM keeps the first checked line's OrderUOM and becomes the UOM
                        // of a gap detail that cannot be expressed in the purchase UOM.
                        string itemCodeUOM = "";
                        // Sums, in smallest units, what the transfer details of this group already
                        // cover.
                        decimal totalConvertedQtyBeforeAdjust = 0;
                        // E.g. TotalOrderQty 2 at Rate 12 means 24 smallest units are required.
                        decimal poRequiredQty = Convert.ToDecimal(itemGroupRow["TotalOrderQty"]) * Convert.ToDecimal(itemGroupRow["Rate"]);
                        PurchaseOrderDetail poDtl;
                        // transferSODtlKey and fromSoDtl carry over between lines of the group, so
                        // later sale order lines in another UOM merge into the same transfer
                        // detail.
                        long transferSODtlKey = -1;
                        TransferFromSOToPODetail fromSoDtl = null;

                        // ItemCodeRelation in aEntities.Data links each group row to its line
                        // rows.
                        foreach (DataRow itemCodeRow in itemGroupRow.GetChildRows("ItemCodeRelation"))
                        {
                            if (Convert.TextToBoolean(itemCodeRow["Checked"]))
                            {
                                if (itemCodeUOM.Length == 0)
                                {
                                    itemCodeUOM = itemCodeRow["OrderUOM"].ToString();
                                }

                                if (itemCodeRow["FromDocType"].ToString() == "SO")
                                {
                                    // For a sale order line in a UOM other than the purchase UOM,
                                    // the first such line creates one transfer detail for the
                                    // whole group total in the purchase UOM and counts the full
                                    // group requirement as covered.
                                    if (String.Compare(itemGroupRow["PurchaseUOM"].ToString().TrimEnd(), 
                                        itemCodeRow["OrderUOM"].ToString().TrimEnd(), true) != 0)
                                    {
                                        if (fromSoDtl == null)
                                        {
                                            totalConvertedQtyBeforeAdjust += Convert.ToDecimal(itemGroupRow["TotalOrderQty"]) * Convert.ToDecimal(itemGroupRow["Rate"]);

                                            // The source detail must be the same item as the line,
                                            // ignoring case and trailing spaces; otherwise the
                                            // transfer is refused.
                                            fromSoDtl = po.AddSOToPOTransferDetail(Convert.ToInt64(itemCodeRow["FromDtlKey"]));
                                            if (String.Compare(fromSoDtl.ItemCode.ToString().TrimEnd(),
                                                itemCodeRow["ItemCode"].ToString().TrimEnd(), true) != 0)
                                            {
                                                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InvalidTransferItem));
                                            }
                                            fromSoDtl.UOM = Convert.ToDBString(itemGroupRow["PurchaseUOM"]);
                                            fromSoDtl.QtyWantToTransfer = Convert.ToDecimal(itemGroupRow["TotalOrderQty"]);
                                            // The DBNull checks leave the transfer detail's
                                            // UnitPrice and Discount as they were when the group
                                            // has no value for them.
                                            if (itemGroupRow["UnitPrice"] != System.DBNull.Value)
                                            {
                                                fromSoDtl.UnitPrice = Convert.ToDBDecimal(itemGroupRow["UnitPrice"]);
                                            }
                                            if (itemGroupRow["Discount"] != System.DBNull.Value)
                                            {
                                                fromSoDtl.Discount = Convert.ToDBString(itemGroupRow["Discount"]);
                                            }
                                            fromSoDtl.TaxType = Convert.ToDBString(itemGroupRow["TaxType"]);
                                            // FromSODocList collects the source document numbers
                                            // merged into this detail, joined by commas.
                                            fromSoDtl["FromSODocList"] = itemCodeRow["FromDocNo"];
                                            transferSODtlKey = fromSoDtl.DtlKey;
                                        }
                                        else
                                        {
                                            // Later lines in another UOM only add their document
                                            // number, because their quantity is already inside the
                                            // group total.
                                            fromSoDtl["FromSODocList"] = fromSoDtl["FromSODocList"] + "," + itemCodeRow["FromDocNo"];
                                        }
                                    }
                                    else
                                    {
                                        if (String.Compare(itemGroupRow["PurchaseUOM"].ToString().TrimEnd(),
                                            itemCodeRow["OrderUOM"].ToString().TrimEnd(), true) == 0)
                                        {
                                            // A sale order line already in the purchase UOM gets
                                            // its own transfer detail and contributes OrderQty *
                                            // OrderRate smallest units.
                                            totalConvertedQtyBeforeAdjust += Convert.ToDecimal(itemCodeRow["OrderQty"]) * Convert.ToDecimal(itemCodeRow["OrderRate"]);

                                            // Reads the source detail's smallest, FOC and
                                            // transferred quantities before deciding how much goes
                                            // as normal and how much as FOC.
                                            DataRow sodtlTransferedInfo = SODtlTransferedQty(Convert.ToInt64(itemCodeRow["FromDtlKey"]), myDBSetting);

                                            fromSoDtl = po.AddSOToPOTransferDetail(Convert.ToInt64(itemCodeRow["FromDtlKey"]));
                                            if (String.Compare(fromSoDtl.ItemCode.ToString().TrimEnd(),
                                                itemCodeRow["ItemCode"].ToString().TrimEnd(), true) != 0)
                                            {
                                                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InvalidTransferItem));
                                            }
                                            // The line's own UOM, which here equals the purchase
                                            // UOM when case and trailing spaces are ignored.
                                            fromSoDtl.UOM = Convert.ToDBString(itemCodeRow["OrderUOM"]);

                                            decimal qtyToTransfer = 0;
                                            decimal focQtyToTransfer = 0;
                                            decimal wantToTransferQty = Convert.ToDecimal(itemCodeRow["OrderQty"]);
                                            decimal totalSODtlQty = Convert.ToDecimal(sodtlTransferedInfo["SmallestQty"]);
                                            decimal totalFOCQty = Convert.ToDecimal(sodtlTransferedInfo["FOCQty"]);
                                            decimal totalTransferedQty = Convert.ToDecimal(sodtlTransferedInfo["TransferedPOQty"]);
                                            decimal totalFOCTransferedQty = Convert.ToDecimal(sodtlTransferedInfo["FOCTransferedPOQty"]);
                                            // Normal quantity covers the request when enough
                                            // untransferred quantity remains; otherwise the excess
                                            // is taken from untransferred FOC, up to what is left
                                            // of it. E.g. SmallestQty 10, transferred 8, FOC 3
                                            // with none transferred, want 4: the excess is 4 - 2 =
                                            // 2 and FOC left is 3, so 2 go as FOC and 2 as normal.
                                            // With FOC 1 it becomes 1 FOC and 3 normal.
                                            if (wantToTransferQty <= totalSODtlQty - totalTransferedQty)
                                            {
                                                qtyToTransfer = wantToTransferQty;
                                            }
                                            else if (totalFOCQty != 0 && totalFOCTransferedQty < totalFOCQty 
                                                && totalSODtlQty - totalTransferedQty < wantToTransferQty)
                                            {
                                                decimal remainTotalSODtlQty = wantToTransferQty - (totalSODtlQty - totalTransferedQty);
                                                decimal remainTotalFOCQty = totalFOCQty - totalFOCTransferedQty;
                                                if (remainTotalFOCQty >= remainTotalSODtlQty)
                                                {
                                                    focQtyToTransfer = remainTotalSODtlQty;
                                                    qtyToTransfer = wantToTransferQty - remainTotalSODtlQty;
                                                }
                                                else
                                                {
                                                    focQtyToTransfer = remainTotalFOCQty;
                                                    qtyToTransfer = wantToTransferQty - remainTotalFOCQty;
                                                }
                                            }
                                            else
                                            {
                                                // With no FOC left, the whole wanted quantity goes
                                                // as normal quantity.
                                                qtyToTransfer = wantToTransferQty;
                                            }
                                            fromSoDtl.QtyWantToTransfer = qtyToTransfer;
                                            // FOC quantity is set only when some FOC is actually
                                            // taken.
                                            if (focQtyToTransfer != 0)
                                            {
                                                fromSoDtl.FOCQtyWantToTransfer = focQtyToTransfer;
                                            }
                                            // The group's unit price is applied only when the
                                            // line's UOM equals the purchase UOM, ignoring case.
                                            if (itemGroupRow["UnitPrice"] != System.DBNull.Value
                                                && String.Compare(itemGroupRow["PurchaseUOM"].ToString(),
                                                itemCodeRow["OrderUOM"].ToString(), true) == 0)
                                            {
                                                fromSoDtl.UnitPrice = Convert.ToDBDecimal(itemGroupRow["UnitPrice"]);
                                            }
                                            if (itemGroupRow["Discount"] != System.DBNull.Value)
                                            {
                                                fromSoDtl.Discount = Convert.ToDBString(itemGroupRow["Discount"]);
                                            }
                                            fromSoDtl.TaxType = Convert.ToDBString(itemGroupRow["TaxType"]);
                                            fromSoDtl["FromSODocList"] = itemCodeRow["FromDocNo"];
                                            transferSODtlKey = fromSoDtl.DtlKey;
                                        }
                                    }
                                    // Wrapping the line in PRProcessingPOEntity and setting
                                    // RefDtlKey records which PO detail the line went into;
                                    // ContinueSavePO later checks that key against the saved
                                    // order's details.
                                    PRProcessingPOEntity refPoDtlEntity = new PRProcessingPOEntity((DataRow)itemCodeRow, aEntities.Data, myDBSetting);
                                    refPoDtlEntity.RefDtlKey = transferSODtlKey;
                                }
                                else
                                {
                                    //AO
                                    totalConvertedQtyBeforeAdjust += Convert.ToDecimal(itemCodeRow["OrderQty"]) * Convert.ToDecimal(itemCodeRow["OrderRate"]);

                                    // Assembly order lines always get their own transfer detail,
                                    // in the line's UOM, for the full OrderQty.
                                    TransferFromAOToPODetail fromAoDtl = po.AddAOToPOTransferDetail(Convert.ToInt64(itemCodeRow["FromDtlKey"]));
                                    if (String.Compare(fromAoDtl.ItemCode.ToString().TrimEnd(),
                                        itemCodeRow["ItemCode"].ToString().TrimEnd(), true) != 0)
                                    {
                                        throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InvalidTransferItem));
                                    }
                                    fromAoDtl.UOM = Convert.ToDBString(itemCodeRow["OrderUOM"]);
                                    fromAoDtl.QtyWantToTransfer = Convert.ToDecimal(itemCodeRow["OrderQty"]);
                                    if (itemGroupRow["UnitPrice"] != System.DBNull.Value 
                                        && String.Compare(itemGroupRow["PurchaseUOM"].ToString(), 
                                        itemCodeRow["OrderUOM"].ToString(), true) == 0)
                                    {
                                        fromAoDtl.UnitPrice = Convert.ToDBDecimal(itemGroupRow["UnitPrice"]);
                                    }
                                    if (itemGroupRow["Discount"] != System.DBNull.Value)
                                    {
                                        fromAoDtl.Discount = Convert.ToDBString(itemGroupRow["Discount"]);
                                    }
                                    fromAoDtl.TaxType = Convert.ToDBString(itemGroupRow["TaxType"]);
                                    PRProcessingPOEntity refPoDtlEntity = new PRProcessingPOEntity((DataRow)itemCodeRow, aEntities.Data, myDBSetting);
                                    refPoDtlEntity.RefDtlKey = fromAoDtl.DtlKey;
                                }
                            }
                        }
                        // A gap remains when the details cover less than required, e.g. required
                        // 24 and covered 17 leave 7.
                        if (totalConvertedQtyBeforeAdjust < poRequiredQty)
                        {
                            decimal adjustQty = poRequiredQty - totalConvertedQtyBeforeAdjust;
                            // A gap that is a whole multiple of Rate is added in the purchase UOM,
                            // e.g. 12 at Rate 12 becomes Qty 1.
                            if (adjustQty % Convert.ToDecimal(itemGroupRow["Rate"]) == 0)
                            {
                                //convert to smallest qty
                                poDtl = po.AddDetail();
                                poDtl.ItemCode = Convert.ToDBString(itemGroupRow["ItemCode"]);
                                poDtl.UOM = Convert.ToDBString(itemGroupRow["PurchaseUOM"]);
                                // Qty in the purchase UOM is the gap divided by Rate.
                                poDtl.Qty = Convert.ToDecimal(adjustQty) / Convert.ToDecimal(itemGroupRow["Rate"]);
                                if (itemGroupRow["UnitPrice"] != System.DBNull.Value)
                                {
                                    poDtl.UnitPrice = Convert.ToDBDecimal(itemGroupRow["UnitPrice"]);
                                }
                                if (itemGroupRow["Discount"] != System.DBNull.Value)
                                {
                                    poDtl.Discount = Convert.ToDBString(itemGroupRow["Discount"]);
                                }
                                poDtl.TaxType = Convert.ToDBString(itemGroupRow["TaxType"]);
                            }
                            else
                            {
                                //no conversion
                                poDtl = po.AddDetail();
                                poDtl.ItemCode = Convert.ToDBString(itemGroupRow["ItemCode"]);
                                // Otherwise the raw gap, e.g. 7, is used as Qty in the first
                                // line's UOM without conversion; the unit price applies only if
                                // that UOM is the purchase UOM.
                                poDtl.UOM = itemCodeUOM;
                                poDtl.Qty = adjustQty;
                                if (itemGroupRow["UnitPrice"] != System.DBNull.Value && String.Compare(itemGroupRow["PurchaseUOM"].ToString(), itemCodeUOM, true) == 0)
                                {
                                    poDtl.UnitPrice = Convert.ToDBDecimal(itemGroupRow["UnitPrice"]);
                                }
                                if (itemGroupRow["Discount"] != System.DBNull.Value)
                                {
                                    poDtl.Discount = Convert.ToDBString(itemGroupRow["Discount"]);
                                }
                                poDtl.TaxType = Convert.ToDBString(itemGroupRow["TaxType"]);
                            }

                        }
                        else if (totalConvertedQtyBeforeAdjust > poRequiredQty)
                        {
                            // Lines that cover more than the rounded-up group total stop the whole
                            // conversion with an error.
                            throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_InaccurateTotalQtyWhenConvertToPO));
                        }
                    }
                }

                // With a form owner the order is not saved here. ContinueSavePO is hooked to the
                // order's UpdateProcessingStatusEvent, so request lines are updated when that
                // event fires.
                if (myFormOwner != null)
                {
                    po.UpdateProcessingStatusEvent += new UpdateProcessingStatusEventHandler(ContinueSavePO);
                    // Inquiry owners get a read-only dialog; other owners get a new threaded entry
                    // form after CloseLastFormWhenX.
                    if (myFormOwner is Inquiry.FormInquiryOwner)
                    {
                        AppControl.ShowReadOnlyDialog(myFormOwner, typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderEntry),
                            myDBSetting, new Type[] { po.GetType() }, new object[] { po });
                    }
                    else
                    {
                        ThreadForm.CloseLastFormWhenX();
                        (new ThreadForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderEntry).AssemblyQualifiedName,
                            new Type[] { po.GetType() }, new object[] { po })).Show();
                    }
                }
                else
                {
                    // Without a form, the order is saved first so that its DocKey and DocNo exist
                    // when ContinueSavePO reads them.
                    po.Save();
                    ContinueSavePO(po, myDBSetting, po.DocNo.ToString());
                }
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            return docKey;
        }

        /// <summary>
        /// Returns the SODTL row with the smallest, transferred, FOC and FOC-transferred quantities
        /// for dtlKey, and throws when the detail is not found.
        /// </summary>
        private DataRow SODtlTransferedQty(long dtlKey, DBSetting newDbSetting)
        {
            string sql = "SELECT SmallestQty, TransferedPOQty, FOCQty, FOCTransferedPOQty FROM SODTL " +
                "WHERE DtlKey = @DtlKey ";

            DataTable data = newDbSetting.GetDataTable(sql, false, new SqlParameter("@DtlKey", dtlKey));
            if (data.Rows.Count >= 1)
            {
                return data.Rows[0];
            }
            else
            {
                throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_SODtlRecordMissing));
            }
        }

        /// <summary>
        /// Links the saved order back to the request data in mySavePOEntities, writes both request
        /// tables in one transaction, then refreshes the processing forms. Returns false when an
        /// SqlException is handled and true otherwise. In this method, the local myDBSetting is the
        /// transaction started from the passed setting and hides the field of the same name.
        /// </summary>
        private bool ContinueSavePO(object sender, DBSetting dbSetting, string docNo)
        {
            PurchaseOrder po = (PurchaseOrder)sender;

            DBSetting myDBSetting = dbSetting.StartTransaction();
            try
            {
                foreach (DataRow itemGroupRow in this.mySavePOEntities.Data.Tables["ItemGrouping"].Rows)
                {
                    if (Convert.TextToBoolean(itemGroupRow["Checked"]))
                    {
                        foreach (DataRow itemCodeRow in itemGroupRow.GetChildRows("ItemCodeRelation"))
                        {
                            if (Convert.TextToBoolean(itemCodeRow["Checked"]))
                            {
                                // A line whose PO detail is not in the saved order, e.g. one
                                // removed in the entry form, has its row changes rejected. This
                                // also undoes the RefDtlKey set in SavePODb, so the line stays
                                // pending.
                                if (!po.DataTableDetail.Rows.Contains(itemCodeRow["RefDtlKey"]))
                                {
                                    itemCodeRow.RejectChanges();
                                    continue;
                                }

                                PRProcessingPOEntity refPODetail = new PRProcessingPOEntity((DataRow)itemCodeRow, this.mySavePOEntities.Data, myDBSetting);
                                // Marks the line as taken into this PO and bumps its LastUpdate
                                // concurrency stamp.
                                refPODetail.RefDocKey = po.DocKey;
                                refPODetail.RefDocNo = docNo;
                                refPODetail.RefDocType = "PO";
                                refPODetail.LastModifiedUserID = myUserAuthentication.LoginUserID;
                                refPODetail.LastModified = DateTime.Now;
                                refPODetail.LastUpdate = refPODetail.LastUpdate + 1;

                                // The owning request is locked from further editing once one of
                                // its lines is on a PO.
                                PRProcessingEntity prpEntity = refPODetail.GetRefPRProcessing();
                                prpEntity.IsAllowOPEdit = false;
                                prpEntity.LastModifiedUserID = myUserAuthentication.LoginUserID;
                                prpEntity.LastModified = DateTime.Now;
                                prpEntity.LastUpdate = prpEntity.LastUpdate + 1;
                            }
                        }
                    }
                }

                // A sale order detail in the saved order that matches no checked line was added
                // outside the request data. The user must confirm each such detail, and refusing
                // throws before anything is written.
                foreach (DataRow row in po.DataTableDetail.Select("FromSODtlKey IS NOT NULL"))
                {
                    if (this.mySavePOEntities.Data.Tables["PurchaseRequestProcessingPO"].Select("Checked = 'T'"
                        + " AND FromDtlKey = " + row["FromSODtlKey"]).Length <= 0)
                    {
                        bool isContinue = AppMessage.ShowConfirmMessage(Localizer.GetString(
                            BusinessFlowStringId.ConfirmMsg_BusinessFlowManualTransfer, row["ItemCode"]));

                        if (!isContinue)
                        {
                            throw new BusinessFlowException(Localizer.GetString(
                                BusinessFlowStringId.ErrorMsg_TransferError, row["FromSODtlKey"]));
                        }
                    }
                }

                // Headers are updated before lines, through command-builder commands on the same
                // transaction.
                SqlDataAdapter prpAdapter = new SqlDataAdapter(myDBSetting.CreateCommand(POSavePRProcessingSql));
                SqlCommandBuilder prCmdBuilder = new SqlCommandBuilder(prpAdapter);
                prpAdapter.Update(this.mySavePOEntities.Data, "PurchaseRequestProcessing");
                SqlDataAdapter prpoAdapter = new SqlDataAdapter(myDBSetting.CreateCommand(POSavePRProcessingPOSql));
                SqlCommandBuilder prpoCmdBuilder = new SqlCommandBuilder(prpoAdapter);
                prpoAdapter.Update(this.mySavePOEntities.Data, "PurchaseRequestProcessingPO");

                // Forms are refreshed only after this commit; a handled SqlException returns false
                // before UpdateCmdForm is reached.
                myDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return false;
            }
            finally
            {
                myDBSetting.EndTransaction();
            }

            //Update Cmd Form
            UpdateCmdForm();

            return true;
        }

        /// <summary>
        /// Collects the DocKey of each line under a checked group that now carries a RefDtlKey and
        /// removes those lines from the command form. It then lets the sale and assembly order
        /// processing forms refresh from the same data.
        /// </summary>
        private void UpdateCmdForm()
        {
            System.Collections.ArrayList deletedProcessingKeys = new System.Collections.ArrayList();
            foreach (DataRow itemGroupRow in mySavePOEntities.ItemGroupTable.Rows)
            {
                if (Convert.TextToBoolean(itemGroupRow["Checked"]))
                {
                    foreach (DataRow itemCodeRow in itemGroupRow.GetChildRows("ItemCodeRelation"))
                    {
                        if (itemCodeRow["RefDtlKey"] != System.DBNull.Value)
                        {
                            // Converted to long, so the command form receives the DocKey values as
                            // Int64.
                            deletedProcessingKeys.Add(Convert.ToInt64(itemCodeRow["DocKey"]));
                        }
                    }
                }
            }
            FormPRProcessingCmd.RecordDeleted(deletedProcessingKeys);
            FormSOProcessing.RecordUpdated(mySavePOEntities.Data, CYDETOR.TelroNex.BusinessFlow.SOProcessing.UpdateType.PRProcessing);
            FormAOProcessing.RecordUpdated(mySavePOEntities.Data, CYDETOR.TelroNex.BusinessFlow.AOProcessing.UpdateType.PRProcessing);
        }

        /// <summary>
        /// Saves edits to one request: first its lines through a command builder, then the header's
        /// IsAllowOPEdit and Remark under an optimistic concurrency check. The work is done on a
        /// copy, so the entity's own rows keep their state until the database has accepted the
        /// changes.
        /// </summary>
        protected internal override void SavePrePRProcessingDb(PRProcessingEntity aEntity)
        {
            // DataSet.Copy keeps row states, so the adapter sees the same modified, added and
            // deleted rows as the entity.
            DataSet modData = aEntity.Data.Copy();
            bool isAllowOPEdit = false;

            DataRow[] poRow = modData.Tables["PurchaseRequestProcessingPO"].Select();

            // IsAllowOPEdit is false with several lines, true with one line not yet on a document,
            // false when that one line is referenced, and an error is raised when there are no
            // lines.
            if (poRow != null && poRow.Length > 1)
            {
                isAllowOPEdit = false;
            }
            else if (poRow != null && poRow.Length == 1)
            {
                if (poRow[0]["RefDocKey"] == System.DBNull.Value)
                {
                    isAllowOPEdit = true;
                }
                else
                {
                    isAllowOPEdit = false;
                }
            }
            else
            {
                throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingPurchaseRequestProcessingPO));
            }
            // Header and line changes share one timestamp and user; lastUpdate mirrors the
            // LastUpdate + 1 applied by the UPDATE.
            DateTime lastModified = DateTime.Now;
            string lastModifiedUserID = myUserAuthentication.LoginUserID;
            int lastUpdate = aEntity.LastUpdate + 1;

            // Only modified lines are stamped, each with its own LastUpdate plus one.
            foreach (DataRow poDtlRow in modData.Tables["PurchaseRequestProcessingPO"].Rows)
            {
                if (poDtlRow.RowState == DataRowState.Modified)
                {
                    poDtlRow.BeginEdit();
                    poDtlRow["LastModified"] = lastModified;
                    poDtlRow["LastModifiedUserID"] = lastModifiedUserID;
                    poDtlRow["LastUpdate"] = Convert.ToInt32(poDtlRow["LastUpdate"]) + 1;
                    poDtlRow.EndEdit();
                }
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlDataAdapter poDtlAdapter = new SqlDataAdapter(
                    dbSetting.CreateCommand(PreSavePRProcessingPOSql));
                SqlCommandBuilder poDtlCmdBuilder = new SqlCommandBuilder(poDtlAdapter);
                poDtlAdapter.Update(modData, "PurchaseRequestProcessingPO");

                SqlCommand cmd = dbSetting.CreateCommand(PreSavePRProcessingSql);
                cmd.Parameters.AddWithValue("@DocKey", aEntity.DocKey);
                cmd.Parameters.AddWithValue("@IsAllowOPEdit", Convert.BooleanToText(isAllowOPEdit));
                // Old values come from the entity's Original properties, and IsAllowOPEdit is
                // stored as 'T' or 'F'.
                cmd.Parameters.AddWithValue("@OldIsAllowOPEdit", aEntity.OriginalIsAllowOPEdit ? "T" : "F");
                cmd.Parameters.AddWithValue("@Remark", aEntity.Remark);
                cmd.Parameters.AddWithValue("@OldRemark", aEntity.OriginalRemark);
                cmd.Parameters.AddWithValue("@LastModified", lastModified);
                cmd.Parameters.AddWithValue("@OldLastModified", aEntity.OriginalLastModified);
                cmd.Parameters.AddWithValue("@LastModifiedUserID", lastModifiedUserID);
                cmd.Parameters.AddWithValue("@OldLastModifiedUserID", aEntity.OriginalLastModifiedUserID);
                cmd.Parameters.AddWithValue("@OldLastUpdate", aEntity.OriginalLastUpdate);

                cmd.CommandTimeout = myDBSetting.CommandTimeOut;

                // Any count other than 1 means the header changed or vanished since it was loaded;
                // Commit is skipped and a DBConcurrencyException is raised.
                if (cmd.ExecuteNonQuery() != 1)
                {
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");
                }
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

            // The same stamps are repeated on the entity's own lines, so they match what was
            // written from the copy before AcceptChanges.
            foreach (DataRow poDtlRow in aEntity.Data.Tables["PurchaseRequestProcessingPO"].Rows)
            {
                if (poDtlRow.RowState == DataRowState.Modified)
                {
                    poDtlRow.BeginEdit();
                    poDtlRow["LastModified"] = lastModified;
                    poDtlRow["LastModifiedUserID"] = lastModifiedUserID;
                    poDtlRow["LastUpdate"] = Convert.ToInt32(poDtlRow["LastUpdate"]) + 1;
                    poDtlRow.EndEdit();
                }
            }

            // The entity takes the new values, and AcceptChanges then marks its rows as unchanged.
            aEntity.IsAllowOPEdit = isAllowOPEdit;
            aEntity.LastModified = lastModified;
            aEntity.LastModifiedUserID = lastModifiedUserID;
            aEntity.LastUpdate = lastUpdate;
            aEntity.Data.AcceptChanges();
            aEntity.PRProcessingPOTable.AcceptChanges();
        }
        #endregion

        #region Delete Methods
        /// <summary>
        /// Deletes the requests marked deleted in aEntities.Data together with their lines, and
        /// refuses when a deleted line is already on a purchase order detail. It then takes the
        /// request quantity back off the source sale or assembly order detail, all in one
        /// transaction.
        /// </summary>
        protected internal override void DeletePRProcessingDb(PrePRProcessingEntities aEntities)
        {
            // Work is done on a copy, whose deleted rows drive the adapter deletes; the original
            // is accepted only at the end.
            DataSet modData = aEntities.Data.Copy();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // Deleted rows expose values only through DataRowVersion.Original. The first
                // deleted request alone supplies the quantity, source detail key and source type
                // for the later update.
                DataRow[] deleteRow = aEntities.Data.Tables["PurchaseRequestProcessing"].Select("", "", DataViewRowState.Deleted);
                decimal purchaseRequestQty = Convert.ToDecimal(deleteRow[0]["RequestQty", DataRowVersion.Original]);
                long fromDtlKey = Convert.ToInt64(deleteRow[0]["FromDtlKey", DataRowVersion.Original]);
                string fromDocType = deleteRow[0]["FromDocType", DataRowVersion.Original].ToString();

                // Each deleted line with a RefDtlKey is checked against PODtl before anything is
                // removed, so a refusal leaves the transaction uncommitted.
                DataRow[] poRows = aEntities.Data.Tables["PurchaseRequestProcessingPO"].Select("RefDtlKey IS NOT NULL", "", DataViewRowState.Deleted);
                foreach (DataRow row in poRows)
                {
                    SqlCommand cmd = dbSetting.CreateCommand(PreDeleteCheckingSql);
                    cmd.Parameters.AddWithValue("@DtlKey", row["RefDtlKey", DataRowVersion.Original]);
                    // The cast to int matches COUNT(*), which SQL Server returns as int.
                    if ((int)cmd.ExecuteScalar() == 1)
                    {
                        throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseGeneratePO));
                    }
                }

                // Request rows are deleted before line rows, both from the copy through
                // command-builder commands.
                SqlDataAdapter procRequestAdapter = new SqlDataAdapter(
                    dbSetting.CreateCommand(PreDeletePRProcessingSql));
                SqlCommandBuilder procRequestCommandBuilder = new SqlCommandBuilder(procRequestAdapter);
                procRequestAdapter.Update(modData, "PurchaseRequestProcessing");

                SqlDataAdapter procRequestPOAdapter = new SqlDataAdapter(
                    dbSetting.CreateCommand(PreDeletePRProcessingPOSql));
                SqlCommandBuilder procRequestPOCommandBuilder = new SqlCommandBuilder(procRequestPOAdapter);
                procRequestPOAdapter.Update(modData, "PurchaseRequestProcessingPO");

                // Parameters are set once; only CommandText depends on the source type.
                SqlCommand sourceDtlUpdateCmd = dbSetting.CreateCommand();
                sourceDtlUpdateCmd.Parameters.AddWithValue("@DtlKey", fromDtlKey);
                sourceDtlUpdateCmd.Parameters.AddWithValue("@PurchaseRequestQty", purchaseRequestQty);
                sourceDtlUpdateCmd.Parameters.AddWithValue("@LastOPModified", DateTime.Now);
                sourceDtlUpdateCmd.Parameters.AddWithValue("@LastOPModifiedUserID", myUserAuthentication.LoginUserID);

                sourceDtlUpdateCmd.CommandTimeout = myDBSetting.CommandTimeOut;

                // 'SO' rows update SODtl; every other FromDocType updates AsmOrderDtl.
                if (fromDocType == "SO")
                {
                    sourceDtlUpdateCmd.CommandText = PreDeleteUpdateSODtlSql;
                }
                else
                {
                    sourceDtlUpdateCmd.CommandText = PreDeleteUpdateAsmOrderDtlSql;
                }

                // Exactly one source detail must change; otherwise the transaction is not
                // committed and a DBConcurrencyException is raised.
                if (sourceDtlUpdateCmd.ExecuteNonQuery() != 1)
                {
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");
                }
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
            // Accepted after the transaction ends, so the deleted rows leave the in-memory tables.
            aEntities.Data.AcceptChanges();
        }
        #endregion
        #endregion
    }
}
