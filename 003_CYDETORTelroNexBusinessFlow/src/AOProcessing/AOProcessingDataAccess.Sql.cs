/*
 * Loads and saves the assembly-order processing data in SQL Server for one assembly order and its
 * detail lines: the order header, its details, and the assembly request, purchase request (with PO
 * links) and assembly order request rows that hang off them. LoadAssemblyOrderProcessing fills a
 * DataSet with named tables for a new AOProcessingEntities, and LoadDetail then refills one
 * detail's processing tables on demand. The three Save methods share one pattern. They total
 * RequestQty over the current rows and pick a status. Then, through one dbSetting transaction,
 * they push row changes from a copy of the DataSet and update the parent row with a concurrency
 * check on its old values. Last, they write the new values back into the entity and accept
 * changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using CYDETOR.Data;
using CYDETOR.TelroNex.BusinessFlow.SOProcessing;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    /// <summary>
    /// Database access functions designed for Microsoft SQL Server.
    /// </summary>
    public class AOProcessingDataAccessSql : AOProcessingDataAccess
    {
        #region SQL Statements
        /// <summary>
        /// Load queries compute OutstandingQty as Qty minus TransferedQty with NULLs read as 0, so
        /// Qty 10 and TransferedQty NULL gives 10. The Save*ProcessingSql SELECT * strings exist
        /// only as the base for SqlCommandBuilder, which needs a primary key or unique column in
        /// the selected table to build its commands. Each UPDATE succeeds only if every old column
        /// value still matches, treating NULL as equal to NULL. The detail query joins on DISTINCT
        /// ItemBOM item codes, so an item with several BOM lines still yields one detail row,
        /// flagged IsBOM 'T'.
        /// </summary>
        private const string
            LoadAsmOrderSql = "SELECT A.*, COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0) AS OutstandingQty FROM ASMOrder A WHERE A.DocKey = @DocKey ",
            LoadAsmOrderDtlSql = "SELECT A.*, IsBOM = CASE WHEN B.ItemCode IS NULL THEN 'F' ELSE 'T' END, COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0) AS OutstandingQty "
                + "FROM ASMOrderDtl A LEFT OUTER JOIN (SELECT DISTINCT ItemCode FROM ItemBOM) B ON A.ItemCode = B.ItemCode WHERE A.DocKey = @DocKey ",
            LoadEmptyAsmRProcessingSql = "SELECT * FROM AsmRProcessing WHERE AODocKey = @DocKey ",
            LoadAsmRProcessingSql = "SELECT * FROM AsmRProcessing WHERE AODocKey = @SODtlKey",
            LoadEmptyPRProcessingSql = "SELECT * FROM PRProcessing WHERE DocKey = -1",
            LoadPRProcessingSql = "SELECT * FROM PRProcessing WHERE FromDtlKey = @SODtlKey",
            LoadEmptyAORProcessingSql = "SELECT * FROM AORProcessing WHERE DocKey = -1",
            LoadAORProcessingSql = "SELECT * FROM AORProcessing WHERE FromDtlKey = @SODtlKey",
            LoadPRProcessingPOSql = "SELECT * FROM PRProcessingPO WHERE FromDtlKey = @SODtlKey",
            LoadEmptyPRProcessingPOSql = "SELECT * FROM PRProcessingPO WHERE DocKey = -1", 
            SaveAsmOrderAOPSql = "UPDATE ASMOrder SET TotalAssemblyRequestQty = @TotalAssemblyRequestQty, "
                + "AssemblyStatus = @AssemblyStatus, LastAOPModified = @LastAOPModified, LastAOPModifiedUserID = @LastAOPModifiedUserID "
                + "WHERE DocKey = @DocKey AND ((@OldTotalAssemblyRequestQty IS NULL AND TotalAssemblyRequestQty IS NULL) OR TotalAssemblyRequestQty = @OldTotalAssemblyRequestQty) "
                + "AND ((@OldAssemblyStatus IS NULL AND AssemblyStatus IS NULL) OR AssemblyStatus = @OldAssemblyStatus) "
                + "AND ((@OldLastAOPModified IS NULL AND LastAOPModified IS NULL) OR LastAOPModified = @OldLastAOPModified) "
                + "AND ((@OldLastAOPModifiedUserID IS NULL AND LastAOPModifiedUserID IS NULL) OR LastAOPModifiedUserID = @OldLastAOPModifiedUserID)",
            SaveAsmOrderDtlPRSql = "UPDATE ASMOrderDtl SET TotalPurchaseRequestQty = @TotalPurchaseRequestQty, "
                + "PurchaseStatus = @PurchaseStatus, LastPRModified = @LastPRModified, LastPRModifiedUserID = @LastPRModifiedUserID "
                + "WHERE DtlKey = @DtlKey AND ((@OldTotalPurchaseRequestQty IS NULL AND TotalPurchaseRequestQty IS NULL) OR TotalPurchaseRequestQty = @OldTotalPurchaseRequestQty) "
                + "AND ((@OldPurchaseStatus IS NULL AND PurchaseStatus IS NULL) OR PurchaseStatus = @OldPurchaseStatus) "
                + "AND ((@OldLastPRModified IS NULL AND LastPRModified IS NULL) OR LastPRModified = @OldLastPRModified) "
                + "AND ((@OldLastPRModifiedUserID IS NULL AND LastPRModifiedUserID IS NULL) OR LastPRModifiedUserID = @OldLastPRModifiedUserID)",
            SaveAsmOrderDtlAORPSql = "UPDATE ASMOrderDtl SET TotalAssemblyOrderRequestQty = @TotalAssemblyOrderRequestQty, "
                + "AssemblyOrderStatus = @AssemblyOrderStatus, LastAORPModified = @LastAORPModified, LastAORPModifiedUserID = @LastAORPModifiedUserID "
                + "WHERE DtlKey = @DtlKey AND ((@OldTotalAssemblyOrderRequestQty IS NULL AND TotalAssemblyOrderRequestQty IS NULL) OR TotalAssemblyOrderRequestQty = @OldTotalAssemblyOrderRequestQty) "
                + "AND ((@OldAssemblyOrderStatus IS NULL AND AssemblyOrderStatus IS NULL) OR AssemblyOrderStatus = @OldAssemblyOrderStatus) "
                + "AND ((@OldLastAORPModified IS NULL AND LastAORPModified IS NULL) OR LastAORPModified = @OldLastAORPModified) "
                + "AND ((@OldLastAORPModifiedUserID IS NULL AND LastAORPModifiedUserID IS NULL) OR LastAORPModifiedUserID = @OldLastAORPModifiedUserID) ",
            SaveAsmRProcessingSql = "SELECT * FROM AsmRProcessing",
            SavePRProcessingSql = "SELECT * FROM PRProcessing",
            SaveAORProcessingSql = "SELECT * FROM AORProcessing",
            SavePRProcessingPOSql = "SELECT * FROM PRProcessingPO";
        #endregion

        /// <summary>
        /// Create a new <c>AOProcessingDataAccessSql</c> object.
        /// </summary>
        internal AOProcessingDataAccessSql() { }


        /// <summary>
        /// Load <c>AOProcessingEntities</c>.
        /// </summary>
        /// <param name="aAODocKey">Docuement Key of ASMOrder</param>
        /// <returns><c>AOProcessingEntities</c></returns>
        public override AOProcessingEntities LoadAssemblyOrderProcessing(long aAODocKey)
        {
            // Reads run inside a transaction from myDBSetting, and dbSetting is what creates every
            // command below.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            DataSet data = new DataSet();

            try
            {
                // A single command and adapter are reused for all six fills by switching
                // CommandText. The @DocKey parameter stays attached, and queries that do not
                // reference it simply ignore it.
                SqlCommand cmd = dbSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocKey", aAODocKey);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // AddWithKey brings primary key information into each filled table. Later key
                // lookups and the command builders used by the Save methods rely on it.
                da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadAsmOrderSql;
                // The table names given to Fill are the names the entities and the Save methods
                // use to find these tables again, such as "AssemblyRequestProcessing".
                da.Fill(data, "ASMOrder");

                cmd.CommandText = LoadAsmOrderDtlSql;
                da.Fill(data, "ASMOrderDtl");

                // Despite the constant's name, this query is filtered by AODocKey = @DocKey, so it
                // loads the existing assembly request rows of this order.
                cmd.CommandText = LoadEmptyAsmRProcessingSql;
                da.Fill(data, "AssemblyRequestProcessing");

                // These three fills select DocKey = -1, so they return only rows with that key,
                // and otherwise just the columns and keys. LoadDetail later fills the tables for a
                // chosen detail.
                cmd.CommandText = LoadEmptyPRProcessingSql;
                da.Fill(data, "PurchaseRequestProcessing");

                cmd.CommandText = LoadEmptyAORProcessingSql;
                da.Fill(data, "AssemblyOrderRequestProcessing");

                cmd.CommandText = LoadEmptyPRProcessingPOSql;
                da.Fill(data, "PurchaseRequestProcessingPO");
                // Commit is reached only if every fill succeeded. A SqlException skips it and goes
                // to DataError.HandleSqlException.
                dbSetting.Commit();
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The entities are built from the filled DataSet after the transaction has ended, and
            // GenerateARPSummary is then run over them before they are returned.
            AOProcessingEntities entities = new AOProcessingEntities(data, myDBSetting);
            GenerateARPSummary(entities);
            return entities;
        }

        /// <summary>
        /// Load <c>AsmOrderDtlEntity</c>.
        /// </summary>
        /// <param name="aAsmOrderDtlEntity">Orignial <c>AsmOrderDtlEntity</c>.</param>
        /// <returns><c>AsmOrderDtlEntity</c></returns>
        public override AsmOrderDtlEntity LoadDetail(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            // The three tables are cleared before refilling. With primary keys present, Fill would
            // only merge matching rows and would leave rows that no longer exist in the database
            // or belong to a previous detail.
            aAsmOrderDtlEntity.PRProcessingTable.Clear();
            aAsmOrderDtlEntity.PRProcessingPOTable.Clear();
            aAsmOrderDtlEntity.AORProcessingTable.Clear();
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                // The parameter name @SODtlKey is shared by all three queries, and its value is
                // the DtlKey of this ASMOrderDtl row.
                cmd.Parameters.AddWithValue("@SODtlKey", aAsmOrderDtlEntity.DtlKey);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                cmd.CommandText = LoadPRProcessingSql;
                // These fills target the entity's existing DataTable objects directly, so the
                // tables keep their identity inside the entity's DataSet.
                da.Fill(aAsmOrderDtlEntity.PRProcessingTable);

                cmd.CommandText = LoadPRProcessingPOSql;
                da.Fill(aAsmOrderDtlEntity.PRProcessingPOTable);

                cmd.CommandText = LoadAORProcessingSql;
                da.Fill(aAsmOrderDtlEntity.AORProcessingTable);
                dbSetting.Commit();
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The summaries are generated after the transaction ends, from the freshly filled
            // tables, and the same entity object is returned.
            GeneratePRPSummary(aAsmOrderDtlEntity);
            GenerateAORPSummary(aAsmOrderDtlEntity);

            return aAsmOrderDtlEntity;
        }

        /// <summary>
        /// Check Item Code whether is BOM.
        /// </summary>
        /// <param name="aItemCode">Item Code</param>
        /// <returns>True if Item Code is BOM else False.</returns>
        public override bool IsBomItem(string aItemCode)
        {
            // COUNT(*) returns how many ItemBOM lines use this item code, and any count above zero
            // means the item has a BOM.
            string sqlStmt = "SELECT COUNT(*) FROM ItemBOM WHERE ItemCode = @ItemCode";
            // This check opens its own connection from the connection string rather than going
            // through the dbSetting transaction, so it runs outside any transaction.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(sqlStmt, conn);

            cmd.Parameters.AddWithValue("@ItemCode", aItemCode);

            try
            {
                conn.Open();
                object result = cmd.ExecuteScalar();

                // A null scalar result is treated as not a BOM item.
                if (result != null)
                    return (CYDETOR.Data.Convert.ToInt32(result) > 0);
                else
                    return false;
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
                // Unlike the other methods, this one rethrows after DataError.HandleSqlException,
                // so the caller still sees the original exception.
                throw;
            }
            finally
            {
                // The connection is closed and disposed on every path, including after a rethrow.
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Save Assembly Request into storage media.
        /// </summary>
        /// <param name="aAOProcessingEntities"><c>AOProcessingEntities</c>.</param>
        protected internal override void SaveAssemblyRequestDb(AOProcessingEntities aAOProcessingEntities)
        {
            // The adapter writes from a copy of the DataSet. DataSet.Copy keeps row states, so the
            // copy still carries the pending inserts, edits and deletes. Because Update accepts
            // changes row by row, the entity's own tables are left untouched if the save fails
            // partway. Only after success does the method accept changes on them.
            DataSet dsClone = aAOProcessingEntities.Data.Copy();

            decimal totalAssemblyRequestQty = 0.0m;
            AOPStatus assemblyStatus;
            // The time and user are taken once, so the database row and the entity receive
            // identical values.
            DateTime modifyDate = DateTime.Now;
            string modifyUserID = myUserAuthentication.LoginUserID;

            // Select() with no filter returns only current rows and skips rows marked deleted.
            // Deleted request rows therefore do not count toward the total, while the copy still
            // sends their deletion. For example, current rows with RequestQty 2, 3 and 5 give 10.
            DataRow[] arProcessingRows = aAOProcessingEntities.ARProcessingTable.Select();
            foreach (DataRow arProcessingRow in arProcessingRows)
            {
                totalAssemblyRequestQty += CYDETOR.Data.Convert.ToDecimal(arProcessingRow["RequestQty"]);
            }

            // No current rows resets the status to NotYetProcess. If rows exist and the status is
            // NotYetProcess or FinishAssemblyProcessing, it moves to AssemblyProcessingRequested.
            // Any other status is kept as it was.
            if (arProcessingRows.Length == 0)
                assemblyStatus = AOPStatus.NotYetProcess;
            else if (aAOProcessingEntities.AssemblyStatus == AOPStatus.NotYetProcess
                || aAOProcessingEntities.AssemblyStatus == AOPStatus.FinishAssemblyProcessing)
                assemblyStatus = AOPStatus.AssemblyProcessingRequested;
            else
                assemblyStatus = aAOProcessingEntities.AssemblyStatus;

            // Save into database with transaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                // Update AsmRProcessing table - AssemblyRequestProcessing
                SqlDataAdapter da = new SqlDataAdapter(
                    dbSetting.CreateCommand(SaveAsmRProcessingSql));
                // The builder derives INSERT, UPDATE and DELETE commands from the SELECT, which
                // dbSetting created, and the adapter then applies every changed row of
                // "AssemblyRequestProcessing" in the copy.
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Update(dsClone, "AssemblyRequestProcessing");

                // Update ASMOrder - Assembly Processing Status
                SqlCommand cmd = dbSetting.CreateCommand(SaveAsmOrderAOPSql);
                cmd.Parameters.AddWithValue("@TotalAssemblyRequestQty", totalAssemblyRequestQty);
                // The enum is sent as a short, matching how the status is stored in the column.
                cmd.Parameters.AddWithValue("@AssemblyStatus", (short)assemblyStatus);
                cmd.Parameters.AddWithValue("@LastAOPModified", modifyDate);
                cmd.Parameters.AddWithValue("@LastAOPModifiedUserID", modifyUserID);
                cmd.Parameters.AddWithValue("@DocKey", aAOProcessingEntities.DocKey);
                // The Old* parameters carry the header values as they were when loaded. The UPDATE
                // matches only if nobody else has changed any of the four columns since then.
                cmd.Parameters.AddWithValue("@OldTotalAssemblyRequestQty", aAOProcessingEntities.OriginalTotalAssemblyRequestQty);
                cmd.Parameters.AddWithValue("@OldAssemblyStatus", aAOProcessingEntities.OriginalAssemblyStatus);
                cmd.Parameters.AddWithValue("@OldLastAOPModified", aAOProcessingEntities.OriginalLastAOPModified);
                cmd.Parameters.AddWithValue("@OldLastAOPModifiedUserID", aAOProcessingEntities.OriginalLastAOPModifiedUserID);

                // Zero rows affected means the header changed or vanished since loading.
                // DBConcurrencyException is not a SqlException, so it bypasses the catch, skips
                // Commit, and leaves the method after the finally.
                if (cmd.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");

                // The request rows and the header update are committed together only after both
                // succeeded.
                dbSetting.Commit();
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
            }
            finally
            {
                // EndTransaction runs on every path, whether after Commit, after a handled
                // SqlException, or while the concurrency exception propagates.
                dbSetting.EndTransaction();
            }

            // Set output for new data
            aAOProcessingEntities.TotalAssemblyRequestQty = totalAssemblyRequestQty;
            // The entity takes on the values just written, so it matches the database row after a
            // successful save.
            aAOProcessingEntities.AssemblyStatus = assemblyStatus;
            aAOProcessingEntities.LastAOPModified = modifyDate;
            aAOProcessingEntities.LastAOPModifiedUserID = modifyUserID;

            // The update ran on the copy, so the entity's own rows are still marked Added,
            // Modified or Deleted until they are accepted here. Without this, the next save would
            // send the same changes again.
            aAOProcessingEntities.AsmOrderTable.AcceptChanges();
            aAOProcessingEntities.ARProcessingTable.AcceptChanges();
        }

        /// <summary>
        /// Save Purchase Request into storage media.
        /// </summary>
        /// <param name="aAsmOrderDtlEntity"><c>AsmOrderDtlEntity</c>.</param>
        protected internal override void SavePurchaseRequestDb(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            // As in SaveAssemblyRequestDb, the copy carries the pending row states into the
            // adapters, and the entity's tables are accepted only at the end.
            DataSet dsClone = aAsmOrderDtlEntity.Data.Copy();

            decimal totalPurchaseRequestQty = 0.0m;
            OPStatus purchaseStatus;
            DateTime modifyDate = DateTime.Now;
            string modifyUserID = myUserAuthentication.LoginUserID;

            // Only current purchase request rows count toward TotalPurchaseRequestQty, and deleted
            // rows are left out.
            DataRow[] prProcessingRows = aAsmOrderDtlEntity.PRProcessingTable.Select();
            foreach (DataRow prProcessingRow in prProcessingRows)
            {
                totalPurchaseRequestQty += CYDETOR.Data.Convert.ToDecimal(prProcessingRow["RequestQty"]);
            }

            // The status follows the same rule as in SaveAssemblyRequestDb. No rows gives
            // NotYetProcess. NotYetProcess or FinishOrderProcessing becomes
            // OrderProcessingRequested, and any other status stays.
            if (prProcessingRows.Length == 0)
                purchaseStatus = OPStatus.NotYetProcess;
            else if (aAsmOrderDtlEntity.PurchaseStatus == OPStatus.NotYetProcess
                || aAsmOrderDtlEntity.PurchaseStatus == OPStatus.FinishOrderProcessing)
                purchaseStatus = OPStatus.OrderProcessingRequested;
            else
                purchaseStatus = aAsmOrderDtlEntity.PurchaseStatus;

            // Save into database with transaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {

                // Update PRProcessingPO table - PurchaseRequestProcessingPO
                SqlDataAdapter prpPOAdapter = new SqlDataAdapter(
                    dbSetting.CreateCommand(SavePRProcessingPOSql));
                // The PO link rows in "PurchaseRequestProcessingPO" are written first, then the
                // purchase request rows, and both go through commands from the same dbSetting.
                SqlCommandBuilder prpPOCommandBuilder = new SqlCommandBuilder(prpPOAdapter);
                prpPOAdapter.Update(dsClone, "PurchaseRequestProcessingPO");

                // Update PRProcessing table - PurchaseRequestProcessing
                SqlDataAdapter da = new SqlDataAdapter(
                    dbSetting.CreateCommand(SavePRProcessingSql));
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.Update(dsClone, "PurchaseRequestProcessing");

                

                // Update ASMOrderDtl - Purchase Processing Status
                SqlCommand cmd = dbSetting.CreateCommand(SaveAsmOrderDtlPRSql);
                cmd.Parameters.AddWithValue("@TotalPurchaseRequestQty", totalPurchaseRequestQty);
                cmd.Parameters.AddWithValue("@PurchaseStatus", (short)purchaseStatus);
                cmd.Parameters.AddWithValue("@LastPRModified", modifyDate);
                cmd.Parameters.AddWithValue("@LastPRModifiedUserID", modifyUserID);
                cmd.Parameters.AddWithValue("@DtlKey", aAsmOrderDtlEntity.DtlKey);
                // The detail row is updated only if its four purchase columns still hold the
                // values they had at load time.
                cmd.Parameters.AddWithValue("@OldTotalPurchaseRequestQty", aAsmOrderDtlEntity.OriginalTotalPurchaseRequestQty);
                cmd.Parameters.AddWithValue("@OldPurchaseStatus", aAsmOrderDtlEntity.OriginalPurchaseStatus);
                cmd.Parameters.AddWithValue("@OldLastPRModified", aAsmOrderDtlEntity.OriginalLastPRModified);
                cmd.Parameters.AddWithValue("@OldLastPRModifiedUserID", aAsmOrderDtlEntity.OriginalLastPRModifiedUserID);

                // A count other than one raises DBConcurrencyException, which skips Commit and is
                // not caught by the SqlException handler.
                if (cmd.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");

                dbSetting.Commit();
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Set output for new data
            aAsmOrderDtlEntity.TotalPurchaseRequestQty = totalPurchaseRequestQty;
            // The status chosen above is stored on the entity only after the database steps have
            // finished.
            aAsmOrderDtlEntity.PurchaseStatus = purchaseStatus;
            aAsmOrderDtlEntity.LastPRModified = modifyDate;
            aAsmOrderDtlEntity.LastPRModifiedUserID = modifyUserID;

            // The detail, PR and PO tables are accepted together, matching the two tables the
            // adapters wrote plus the updated detail row.
            aAsmOrderDtlEntity.AsmOrderDtlTable.AcceptChanges();
            aAsmOrderDtlEntity.PRProcessingTable.AcceptChanges();
            aAsmOrderDtlEntity.PRProcessingPOTable.AcceptChanges();
        }

        /// <summary>
        /// Save Assembly Order Request into storage media.
        /// </summary>
        /// <param name="aAsmOrderDtlEntity"><c>AsmOrderDtlEntity</c>.</param>
        protected internal override void SaveAssemblyOrderRequestDb(AsmOrderDtlEntity aAsmOrderDtlEntity)
        {
            // The same copy-then-accept pattern applies here, this time for the
            // "AssemblyOrderRequestProcessing" table.
            DataSet dsClone = aAsmOrderDtlEntity.Data.Copy();

            decimal totalAssemblyOrderRequestQty = 0.0m;
            AORPStatus assemblyOrderStatus;
            DateTime modifyDate = DateTime.Now;
            string modifyUserID = myUserAuthentication.LoginUserID;

            // The assembly order request total adds RequestQty over current rows only. For
            // example, rows of 4 and 6 with a third marked deleted give 10.
            DataRow[] aorProcessingRows = aAsmOrderDtlEntity.AORProcessingTable.Select();
            foreach (DataRow aorProcessingRow in aorProcessingRows)
            {
                totalAssemblyOrderRequestQty += CYDETOR.Data.Convert.ToDecimal(aorProcessingRow["RequestQty"]);
            }

            // No rows gives NotYetProcess. NotYetProcess or FinishAssemblyOrderProcessing becomes
            // AssemblyOrderProcessingRequested, and any other status is kept.
            if (aorProcessingRows.Length == 0)
                assemblyOrderStatus = AORPStatus.NotYetProcess;
            else if (aAsmOrderDtlEntity.AssemblyOrderStatus == AORPStatus.NotYetProcess
                || aAsmOrderDtlEntity.AssemblyOrderStatus == AORPStatus.FinishAssemblyOrderProcessing)
                assemblyOrderStatus = AORPStatus.AssemblyOrderProcessingRequested;
            else
                assemblyOrderStatus = aAsmOrderDtlEntity.AssemblyOrderStatus;

            // Save into database with transaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                // Update AORProcessing table - AssemblyOrderRequestProcessing
                SqlDataAdapter da = new SqlDataAdapter(
                    dbSetting.CreateCommand(SaveAORProcessingSql));
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                // Inserts, edits and deletes of assembly order request rows are applied from the
                // copy before the detail row is touched, all within the same transaction.
                da.Update(dsClone, "AssemblyOrderRequestProcessing");

                // Update ASMOrderDtl - Assembly Order Processing Status
                SqlCommand cmd = dbSetting.CreateCommand(SaveAsmOrderDtlAORPSql);
                cmd.Parameters.AddWithValue("@TotalAssemblyOrderRequestQty", totalAssemblyOrderRequestQty);
                cmd.Parameters.AddWithValue("@AssemblyOrderStatus", (short)assemblyOrderStatus);
                cmd.Parameters.AddWithValue("@LastAORPModified", modifyDate);
                cmd.Parameters.AddWithValue("@LastAORPModifiedUserID", modifyUserID);
                cmd.Parameters.AddWithValue("@DtlKey", aAsmOrderDtlEntity.DtlKey);
                // The old values guard the detail's assembly order columns, so a change made
                // elsewhere since loading makes the UPDATE affect no row.
                cmd.Parameters.AddWithValue("@OldTotalAssemblyOrderRequestQty", aAsmOrderDtlEntity.OriginalTotalAssemblyOrderRequestQty);
                cmd.Parameters.AddWithValue("@OldAssemblyOrderStatus", aAsmOrderDtlEntity.OriginalAssemblyOrderStatus);
                cmd.Parameters.AddWithValue("@OldLastAORPModified", aAsmOrderDtlEntity.OriginalLastAORPModified);
                cmd.Parameters.AddWithValue("@OldLastAORPModifiedUserID", aAsmOrderDtlEntity.OriginalLastAORPModifiedUserID);

                // A mismatch raises DBConcurrencyException, so neither the request rows nor the
                // detail update reach Commit.
                if (cmd.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered.");

                dbSetting.Commit();
            }
            catch (SqlException sqlExcep)
            {
                DataError.HandleSqlException(sqlExcep);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Set output for new data
            aAsmOrderDtlEntity.TotalAssemblyOrderRequestQty = totalAssemblyOrderRequestQty;
            // The entity's assembly order fields are updated to the values sent to the database.
            aAsmOrderDtlEntity.AssemblyOrderStatus = assemblyOrderStatus;
            aAsmOrderDtlEntity.LastAORPModified = modifyDate;
            aAsmOrderDtlEntity.LastAORPModifiedUserID = modifyUserID;

            // Accepting changes on the detail and AOR tables clears their pending states, so the
            // next save starts from this saved state.
            aAsmOrderDtlEntity.AsmOrderDtlTable.AcceptChanges();
            aAsmOrderDtlEntity.AORProcessingTable.AcceptChanges();
        }
    }
}
