/*
 * Reads a sales order and its detail lines from SQL Server into DataSets, and writes back the
 * purchase, delivery and assembly-order request rows recorded against one detail line.
 * LoadOrderProcessing builds the order-wide DataSet that SOProcessingEntities wraps, and it
 * creates the processing tables from the Empty queries. LoadDetail then fills those tables for one
 * detail key. Each Save…Db method sums the request rows, picks a new status, sends the changed
 * rows through a command builder and updates the SODtl line under an optimistic check, all in one
 * DBSetting transaction. The entity gets the new values and accepts its changes only after that
 * transaction block ends.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    /// <summary>
    /// SQL Server implementation of SOProcessingDataAccess. Each method starts its own DBSetting
    /// transaction or opens its own connection, so no connection state carries over between calls.
    /// </summary>
    public class SOProcessingDataAccessSql:SOProcessingDataAccess
    {
        /// <summary>
        /// Reads the order header. LoadOrderProcessing passes the order's DocKey, and
        /// SOProcessingEntities reads Rows[0] of the result.
        /// </summary>
        private const string LoadSOSql = 
            "SELECT A.* " +
             "FROM SO A " +
             "WHERE A.DocKey = @DocKey";

        /// <summary>
        /// Reads the detail lines with derived quantities, counting NULL parts as 0: TotalQty =
        /// SmallestQty + FOCQty and OutstandingQty = (SmallestQty − TransferedQty) + (FOCQty −
        /// FOCTransferedQty). For example, SmallestQty 10, FOCQty 2, TransferedQty 4 and
        /// FOCTransferedQty NULL give TotalQty 12 and OutstandingQty 8. IsBOM is 'T' when the item
        /// code appears in ItemBOM, and DISTINCT keeps an item with several BOM rows from repeating
        /// the detail line. Lines without an ItemCode are left out.
        /// </summary>
        private const string LoadSODtlSql =
        "SELECT A.*, COALESCE(A.SmallestQty, 0) + COALESCE(A.FOCQty, 0) AS TotalQty, COALESCE(A.SmallestQty, 0) - COALESCE(A.TransferedQty, 0) + COALESCE(A.FOCQty, 0) - COALESCE(A.FOCTransferedQty, 0) AS OutstandingQty, " +
        "IsBOM = CASE WHEN B.ItemCode IS NULL THEN 'F' ELSE 'T' END " +
        "FROM SODtl A LEFT OUTER JOIN (SELECT DISTINCT ItemCode FROM ItemBOM) B " +
        "ON A.ItemCode = B.ItemCode " +
        "WHERE A.DocKey = @DocKey " +
        "AND A.ItemCode IS NOT NULL ";

        /// <summary>
        /// The Empty queries filter on DocKey = -1. LoadOrderProcessing uses them to give the
        /// processing tables their columns and keys before any rows are loaded, and LoadDetail
        /// later fills the same tables by detail key.
        /// </summary>
        private const string LoadEmptyPRProcessingSql = "SELECT * FROM PRProcessing WHERE DocKey = -1";
    
        private const string LoadPRProcessingSql =
            "SELECT * FROM PRProcessing WHERE FromDtlKey = @SODtlKey";

        private const string LoadEmptyDRProcessingSql = "SELECT * FROM DRProcessing WHERE DocKey = -1";

        private const string LoadDRProcessingSql =
            "SELECT * FROM DRProcessing WHERE SODtlKey = @SODtlKey";

        private const string LoadEmptyAORProcessingSql = "SELECT * FROM AORProcessing WHERE DocKey = -1";

        private const string LoadAORProcessingSql =
            "SELECT * FROM AORProcessing WHERE FromDtlKey = @SODtlKey";

        private const string LoadPRProcessingPOSql =
            "SELECT * FROM PRProcessingPO WHERE FromDtlKey = @SODtlKey";

        private const string LoadEmptyPRProcessingPOSql = "SELECT * FROM PRProcessingPO WHERE DocKey = -1";

        private const string LoadDRProcessingDOSql =
            "SELECT * FROM DRProcessingDO WHERE SODtlKey = @SODtlKey";

        private const string LoadEmptyDRProcessingDOSql = "SELECT * FROM DRProcessingDO WHERE DocKey = -1";

        /// <summary>
        /// Optimistic update of one detail line's purchase-request columns. Each tracked column
        /// must still equal the value read earlier, and the IS NULL pair lets a NULL original match
        /// a NULL column, because NULL = NULL is not true in SQL. If another save changed any of
        /// them first, no row matches and SavePurchaseRequestDb throws DBConcurrencyException.
        /// </summary>
        private const string SaveSODtlPRSql = "UPDATE SODtl " +
            "SET TotalPurchaseRequestQty = @TotalPurchaseRequestQty, " + 
            "PurchaseStatus = @PurchaseStatus, " +
            "LastOPModified = @LastOPModified, " +
            "LastOPModifiedUserID = @LastOPModifiedUserID " +
            "WHERE DtlKey = @DtlKey " +
            "AND ((@OldTotalPurchaseRequestQty IS NULL AND TotalPurchaseRequestQty IS NULL) OR TotalPurchaseRequestQty = @OldTotalPurchaseRequestQty) " +
            "AND ((@OldPurchaseStatus IS NULL AND PurchaseStatus IS NULL) OR PurchaseStatus = @OldPurchaseStatus) " +
            "AND ((@OldLastOPModified IS NULL AND LastOPModified IS NULL) OR LastOPModified = @OldLastOPModified) " +
            "AND ((@OldLastOPModifiedUserID IS NULL AND LastOPModifiedUserID IS NULL) OR LastOPModifiedUserID = @OldLastOPModifiedUserID)";       

        /// <summary>
        /// Uses the same guarded pattern as SaveSODtlPRSql, for the delivery-request columns.
        /// SaveDeliveryRequestDb runs it.
        /// </summary>
        private const string SaveSODtlDRPSql = "UPDATE SODtl " +
                                                    "SET TotalDeliveryRequestQty = @TotalDeliveryRequestQty, " +
                                                    "DeliveryStatus = @DeliveryStatus, " +
                                                    "LastDRPModified = @LastDRPModified, " +
                                                    "LastDRPModifiedUserID = @LastDRPModifiedUserID " +
                                                    "WHERE DtlKey = @DtlKey " +
                                                    "AND ((@OldTotalDeliveryRequestQty IS NULL AND TotalDeliveryRequestQty IS NULL) OR TotalDeliveryRequestQty = @OldTotalDeliveryRequestQty) " +
                                                    "AND ((@OldDeliveryStatus IS NULL AND DeliveryStatus IS NULL) OR DeliveryStatus = @OldDeliveryStatus) " +
                                                    "AND ((@OldLastDRPModified IS NULL AND LastDRPModified IS NULL) OR LastDRPModified = @OldLastDRPModified) " +
                                                    "AND ((@OldLastDRPModifiedUserID IS NULL AND LastDRPModifiedUserID IS NULL) OR LastDRPModifiedUserID = @OldLastDRPModifiedUserID) ";       

        /// <summary>
        /// Uses the same guarded pattern, for the assembly-order columns.
        /// SaveAssemblyOrderRequestDb runs it.
        /// </summary>
        private const string SaveSODtlAORPSql = "UPDATE SODtl " +
                                                    "SET TotalAssemblyOrderRequestQty = @TotalAssemblyOrderRequestQty, " +
                                                    "AssemblyOrderStatus = @AssemblyOrderStatus, " +
                                                    "LastAORPModified = @LastAORPModified, " +
                                                    "LastAORPModifiedUserID = @LastAORPModifiedUserID " +
                                                    "WHERE DtlKey = @DtlKey " +
                                                    "AND ((@OldTotalAssemblyOrderRequestQty IS NULL AND TotalAssemblyOrderRequestQty IS NULL) OR TotalAssemblyOrderRequestQty = @OldTotalAssemblyOrderRequestQty) " +
                                                    "AND ((@OldAssemblyOrderStatus IS NULL AND AssemblyOrderStatus IS NULL) OR AssemblyOrderStatus = @OldAssemblyOrderStatus) " +
                                                    "AND ((@OldLastAORPModified IS NULL AND LastAORPModified IS NULL) OR LastAORPModified = @OldLastAORPModified) " +
                                                    "AND ((@OldLastAORPModifiedUserID IS NULL AND LastAORPModifiedUserID IS NULL) OR LastAORPModifiedUserID = @OldLastAORPModifiedUserID) ";       

        /// <summary>
        /// These select statements serve only as SelectCommands for SqlCommandBuilder. The builder
        /// derives the INSERT, UPDATE and DELETE statements from their columns and key; the
        /// statements are not used to read rows.
        /// </summary>
        private const string SavePRProcessingSql = "SELECT * FROM PRProcessing";

        private const string SaveDRProcessingSql = "SELECT * FROM DRProcessing";

        private const string SaveAORProcessingSql = "SELECT * FROM AORProcessing";

        private const string SavePRProcessingPOSql = "SELECT * FROM PRProcessingPO";

        private const string SaveDRProcessingDOSql = "SELECT * FROM DRProcessingDO";

        internal SOProcessingDataAccessSql()
        {
        }

        /// <summary>
        /// Reloads the five processing tables for one detail line by its DtlKey, then builds the
        /// three summaries from them.
        /// </summary>
        public override SODtlEntity LoadDetail(SODtlEntity aSODtlEntity)
        {
            //load DB table
            aSODtlEntity.PRProcessingTable.Clear();
            // The tables are cleared first so that Fill does not merge into rows from an earlier
            // load. Any unsaved edits in these tables are dropped.
            aSODtlEntity.PRProcessingPOTable.Clear();
            aSODtlEntity.DRProcessingTable.Clear();
            aSODtlEntity.DRProcessingDOTable.Clear();
            aSODtlEntity.AORProcessingTable.Clear();

            // All five reads share one DBSetting transaction and the single command it creates.
            DBSetting dbSetting = myDBSetting.StartTransaction();
           
            try
            {
                SqlCommand command = dbSetting.CreateCommand();
                // One parameter serves all five queries, because only CommandText changes between
                // the Fill calls.
                command.Parameters.AddWithValue("@SODtlKey", aSODtlEntity.DtlKey);

                SqlDataAdapter adapter = new SqlDataAdapter(command);
                // AddWithKey brings the primary keys into the tables. Rows.Find and the command
                // builders in the save methods depend on those keys.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                command.CommandText = LoadPRProcessingSql;
                adapter.Fill(aSODtlEntity.PRProcessingTable);

                command.CommandText = LoadPRProcessingPOSql;
                adapter.Fill(aSODtlEntity.PRProcessingPOTable);

                command.CommandText = LoadDRProcessingSql;
                adapter.Fill(aSODtlEntity.DRProcessingTable);

                command.CommandText = LoadDRProcessingDOSql;
                adapter.Fill(aSODtlEntity.DRProcessingDOTable);

                command.CommandText = LoadAORProcessingSql;
                adapter.Fill(aSODtlEntity.AORProcessingTable);

                dbSetting.Commit();//close connection
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);//convert SqlException to AppException
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // The summaries are built after EndTransaction, from the rows that were just filled.
            GenerateOPSummary(aSODtlEntity);
            GenerateDRPSummary(aSODtlEntity);
            GenerateAORPSummary(aSODtlEntity);

            return aSODtlEntity;
        }

        /// <summary>
        /// Builds the DataSet for a whole order. The table names passed to Fill must match the
        /// constants in SOProcessingEntities, because its constructor looks each table up by name
        /// and takes Rows[0] of "SO". The five processing tables get their schema here so that
        /// LoadDetail can fill them later for one line.
        /// </summary>
        public override SOProcessingEntities LoadOrderProcessing(long aSODocKey)
        {
            DataSet ds = new DataSet();

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand command = dbSetting.CreateCommand();
                // Only LoadSOSql and LoadSODtlSql use @DocKey; the Empty queries ignore it.
                command.Parameters.AddWithValue("@DocKey", aSODocKey);

                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                command.CommandText = LoadSOSql;
                adapter.Fill(ds, "SO");

                command.CommandText = LoadSODtlSql;
                adapter.Fill(ds, "SODtl");

                command.CommandText = LoadEmptyPRProcessingSql;
                adapter.Fill(ds, "PurchaseRequestProcessing");

                command.CommandText = LoadEmptyDRProcessingSql;
                adapter.Fill(ds, "DeliveryRequestProcessing");

                command.CommandText = LoadEmptyAORProcessingSql;
                adapter.Fill(ds, "AssemblyOrderRequestProcessing");

                command.CommandText = LoadEmptyPRProcessingPOSql;
                adapter.Fill(ds, "PurchaseRequestProcessingPO");

                command.CommandText = LoadEmptyDRProcessingDOSql;
                adapter.Fill(ds, "DeliveryRequestProcessingDO");

                dbSetting.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);//convert SqlException to AppException
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            // The DataSet goes to SOProcessingEntities together with myDBSetting, which that class
            // uses for its stock and UOM lookups.
            return new SOProcessingEntities(ds, myDBSetting);
        }

        /// <summary>
        /// Returns true when at least one ItemBOM row has the item code. It opens its own
        /// connection rather than a DBSetting transaction, and closes and disposes it in finally
        /// whether the query succeeds or fails.
        /// </summary>
        public override bool IsBomItem(string aItemCode)
        {
            string sql = "SELECT COUNT(*) FROM ItemBOM WHERE ItemCode = @ItemCode";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(sql, conn);
            command.Parameters.AddWithValue("@ItemCode", aItemCode);
            try
            {
                conn.Open();
                object count = command.ExecuteScalar();
                // COUNT(*) returns a row even when nothing matches, so an unknown item gives 0 and
                // false. The null check covers a missing result.
                if (count != null)
                    return CYDETOR.Data.Convert.ToInt32(count) > 0;
                else
                    return false;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                // The original SqlException is rethrown after HandleSqlException, so a database
                // error returns no bool.
                throw;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Saves one detail line's purchase requests in this order. It first computes the new total
        /// and status from the entity. It then writes the PO rows, the PR rows and the guarded
        /// SODtl update in one transaction. Only after that does it copy the new values into the
        /// entity and accept its changes.
        /// </summary>
        protected internal override void SavePurchaseRequestDb(SODtlEntity aSODtlEntity)
        {
            // The adapters update a copy, so the AcceptChanges that DataAdapter.Update applies to
            // each saved row happens in the copy. If the save throws, the entity's own rows keep
            // their Added, Modified or Deleted state for a retry.
            DataSet ds = aSODtlEntity.Data.Copy();

            Decimal totalPurchaseRequestQty = 0.0M;
            OPStatus purchaseStatus;
            DateTime lastModified = System.DateTime.Now;
            string lastModifiedUser = myUserAuthentication.LoginUserID;

            // Select() with no filter skips deleted rows, so the total covers only the requests
            // still present. For example, rows with RequestQty 5 and 3 give 8.
            foreach(DataRow row in aSODtlEntity.PRProcessingTable.Select())
            {
                totalPurchaseRequestQty += CYDETOR.Data.Convert.ToDecimal(row["RequestQty"]);
            }

            // Status rule: no remaining rows resets the status to NotYetProcess. Rows on a line
            // that was NotYetProcess or FinishOrderProcessing move it to OrderProcessingRequested.
            // Any other status is kept.
            if (aSODtlEntity.PRProcessingTable.Select().Length == 0)//detail no transaction row left
                purchaseStatus = OPStatus.NotYetProcess;
            else if(((aSODtlEntity.PurchaseStatus == OPStatus.NotYetProcess) || (aSODtlEntity.PurchaseStatus == OPStatus.FinishOrderProcessing)))
                purchaseStatus = OPStatus.OrderProcessingRequested;
            else
                purchaseStatus = aSODtlEntity.PurchaseStatus;

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {                                                                               
                SqlDataAdapter adapter =  new SqlDataAdapter(dbSetting.CreateCommand(SavePRProcessingPOSql));
                // The builder attaches itself to the adapter, which is why the new object is never
                // stored. It needs the table's primary key to build UPDATE and DELETE.
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, "PurchaseRequestProcessingPO");

                adapter = new SqlDataAdapter(dbSetting.CreateCommand(SavePRProcessingSql));
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, "PurchaseRequestProcessing");

                SqlCommand command = dbSetting.CreateCommand(SaveSODtlPRSql);
                command.Parameters.AddWithValue("@TotalPurchaseRequestQty", totalPurchaseRequestQty);
                command.Parameters.AddWithValue("@PurchaseStatus", (short)purchaseStatus);
                command.Parameters.AddWithValue("@LastOPModified", lastModified);
                command.Parameters.AddWithValue("@LastOPModifiedUserID", lastModifiedUser);
                command.Parameters.AddWithValue("@DtlKey", aSODtlEntity.DtlKey);
                // The Original… values are those read with the line, and they feed the @Old…
                // checks in SaveSODtlPRSql.
                command.Parameters.AddWithValue("@OldTotalPurchaseRequestQty", aSODtlEntity.OriginalTotalPurchaseRequestQty);
                command.Parameters.AddWithValue("@OldPurchaseStatus", aSODtlEntity.OriginalPurchaseStatus);
                command.Parameters.AddWithValue("@OldLastOPModified", aSODtlEntity.OriginalLastOPModified);
                command.Parameters.AddWithValue("@OldLastOPModifiedUserID", aSODtlEntity.OriginalLastOPModifiedUserID);
                command.CommandTimeout = myDBSetting.CommandTimeOut;
                // Any count other than exactly one means the line changed or disappeared since it
                // was read. DBConcurrencyException is not a SqlException, so it bypasses the
                // catch, Commit is not reached, and the entity updates below are skipped.
                if (command.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered");

                dbSetting.Commit();//close connection
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
     
            // These lines run after the transaction block; a DBConcurrencyException never gets
            // here.
            aSODtlEntity.TotalPurchaseRequestQty = totalPurchaseRequestQty;
            aSODtlEntity.PurchaseStatus = purchaseStatus;
            aSODtlEntity.LastOPModified = lastModified;
            aSODtlEntity.LastOPModifiedUserID = lastModifiedUser;

            // Marks the entity's rows Unchanged to match the copy that was written. The delivery
            // and assembly tables keep any pending edits.
            aSODtlEntity.SODtlTable.AcceptChanges();
            aSODtlEntity.PRProcessingTable.AcceptChanges();
            aSODtlEntity.PRProcessingPOTable.AcceptChanges();
        }

        /// <summary>
        /// Delivery-request counterpart of SavePurchaseRequestDb. It writes DRProcessingDO, then
        /// DRProcessing, then the SODtl delivery columns, with the same copy, status and
        /// concurrency rules.
        /// </summary>
        protected internal override void SaveDeliveryRequestDb(SODtlEntity aSODtlEntity)
        {
            DataSet ds = aSODtlEntity.Data.Copy();

            Decimal totalDeliveryRequestQty = 0.0M;
            DPStatus deliveryStatus;
            DateTime lastModified = System.DateTime.Now;
            string lastModifiedUser = myUserAuthentication.LoginUserID;

            // The total sums DeliveryQty rather than RequestQty, over rows that are not deleted.
            foreach(DataRow row in aSODtlEntity.DRProcessingTable.Select())
            {
                totalDeliveryRequestQty += CYDETOR.Data.Convert.ToDecimal(row["DeliveryQty"]);
            }

            // Applies the same three-way rule as for purchase requests, using the DPStatus values.
            if (aSODtlEntity.DRProcessingTable.Select().Length == 0)//detail no transaction row left
                deliveryStatus = DPStatus.NotYetProcess;
            else if(((aSODtlEntity.DeliveryStatus == DPStatus.NotYetProcess) || (aSODtlEntity.DeliveryStatus == DPStatus.FinishDeliveryOrderProcessing)))
                deliveryStatus = DPStatus.DeliveryOrderProcessingRequested;
            else
                deliveryStatus = aSODtlEntity.DeliveryStatus;

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlDataAdapter adapter =  new SqlDataAdapter(dbSetting.CreateCommand(SaveDRProcessingDOSql));
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, "DeliveryRequestProcessingDO");

                adapter = new SqlDataAdapter(dbSetting.CreateCommand(SaveDRProcessingSql));
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, "DeliveryRequestProcessing");

                SqlCommand command = dbSetting.CreateCommand(SaveSODtlDRPSql);
                command.Parameters.AddWithValue("@TotalDeliveryRequestQty", totalDeliveryRequestQty);
                command.Parameters.AddWithValue("@DeliveryStatus", (short)deliveryStatus);
                command.Parameters.AddWithValue("@LastDRPModified", lastModified);
                command.Parameters.AddWithValue("@LastDRPModifiedUserID", lastModifiedUser);
                command.Parameters.AddWithValue("@DtlKey", aSODtlEntity.DtlKey);
                command.Parameters.AddWithValue("@OldTotalDeliveryRequestQty", aSODtlEntity.OriginalTotalDeliveryRequestQty);
                command.Parameters.AddWithValue("@OldDeliveryStatus", aSODtlEntity.OriginalDeliveryStatus);
                command.Parameters.AddWithValue("@OldLastDRPModified", aSODtlEntity.OriginalLastDRPModified);
                command.Parameters.AddWithValue("@OldLastDRPModifiedUserID", aSODtlEntity.OriginalLastDRPModifiedUserID);
                // As in the purchase save, a count other than one throws DBConcurrencyException
                // before Commit.
                if (command.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered");

                dbSetting.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            aSODtlEntity.TotalDeliveryRequestQty = totalDeliveryRequestQty;
            aSODtlEntity.DeliveryStatus = deliveryStatus;
            aSODtlEntity.LastDRPModified = lastModified;
            aSODtlEntity.LastDRPModifiedUserID = lastModifiedUser;

            // DRProcessingDO changes are accepted too, because they were written in the same
            // transaction.
            aSODtlEntity.SODtlTable.AcceptChanges();
            aSODtlEntity.DRProcessingTable.AcceptChanges();
            aSODtlEntity.DRProcessingDOTable.AcceptChanges();
        }

        /// <summary>
        /// Assembly-order counterpart. It writes a single processing table, AORProcessing, with no
        /// child table, and then updates the SODtl assembly columns.
        /// </summary>
        protected internal override void SaveAssemblyOrderRequestDb(SODtlEntity aSODtlEntity)
        {
            DataSet ds = aSODtlEntity.Data.Copy();

            Decimal totalAORequestQty = 0.0M;
            AORPStatus AOStatus;
            DateTime lastModified = System.DateTime.Now;
            string lastModifiedUser = myUserAuthentication.LoginUserID;

            foreach(DataRow row in aSODtlEntity.AORProcessingTable.Select())
            {
                totalAORequestQty += CYDETOR.Data.Convert.ToDecimal(row["RequestQty"]);
            }

            // Applies the same three-way status rule, using the AORPStatus values.
            if (aSODtlEntity.AORProcessingTable.Select().Length == 0)//detail no transaction row left
                AOStatus = AORPStatus.NotYetProcess;
            else if(((aSODtlEntity.AssemblyOrderStatus == AORPStatus.NotYetProcess) || (aSODtlEntity.AssemblyOrderStatus == AORPStatus.FinishAssemblyOrderProcessing)))
                AOStatus = AORPStatus.AssemblyOrderProcessingRequested;
            else
                AOStatus = aSODtlEntity.AssemblyOrderStatus;

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlDataAdapter adapter =  new SqlDataAdapter(dbSetting.CreateCommand(SaveAORProcessingSql));
                new SqlCommandBuilder(adapter);
                adapter.Update(ds, "AssemblyOrderRequestProcessing");

                SqlCommand command = dbSetting.CreateCommand(SaveSODtlAORPSql);
                command.Parameters.AddWithValue("@TotalAssemblyOrderRequestQty", totalAORequestQty);
                command.Parameters.AddWithValue("@AssemblyOrderStatus", (short)AOStatus);
                command.Parameters.AddWithValue("@LastAORPModified", lastModified);
                command.Parameters.AddWithValue("@LastAORPModifiedUserID", lastModifiedUser);
                command.Parameters.AddWithValue("@DtlKey", aSODtlEntity.DtlKey);
                command.Parameters.AddWithValue("@OldTotalAssemblyOrderRequestQty", aSODtlEntity.OriginalTotalAssemblyOrderRequestQty);
                command.Parameters.AddWithValue("@OldAssemblyOrderStatus", aSODtlEntity.OriginalAssemblyOrderStatus);
                command.Parameters.AddWithValue("@OldLastAORPModified", aSODtlEntity.OriginalLastAORPModified);
                command.Parameters.AddWithValue("@OldLastAORPModifiedUserID", aSODtlEntity.OriginalLastAORPModifiedUserID);
                // Exactly one matching row is required, as in the other saves.
                if (command.ExecuteNonQuery() != 1)
                    throw new DBConcurrencyException("Optimistic Concurrency Violation Encountered");

                dbSetting.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            aSODtlEntity.TotalAssemblyOrderRequestQty = totalAORequestQty;
            aSODtlEntity.AssemblyOrderStatus = AOStatus;
            aSODtlEntity.LastAORPModified = lastModified;
            aSODtlEntity.LastAORPModifiedUserID = lastModifiedUser;

            // Only SODtl and AORProcessing changes are accepted; the purchase and delivery tables
            // keep their pending changes.
            aSODtlEntity.SODtlTable.AcceptChanges();
            aSODtlEntity.AORProcessingTable.AcceptChanges();
        }
    }
}
