/*
 * Imports one point-of-sale document from in-memory tables into the database inside one
 * transaction. AddPosRecord copies the master row, and every child row whose DocKey equals the
 * master's incoming DocKey, into tables fetched for POS, POSDTL, POSPayment, POSDtlDelivery,
 * POSDtlPromotion and POSEditSession. Each copied row gets a freshly issued global key. Detail
 * lines that carry an item code also become outgoing stock movements at the terminal's outlet, and
 * these are passed to stock costing unless the document is cancelled. The six tables are then
 * saved and the transaction committed.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.POS
{
    public class PosImport
    {
        /// <summary>
        /// Base connection setting; each import starts its own transaction from it, and it is also
        /// used for the main-location fallback outside that transaction.
        /// </summary>
        CYDETOR.Data.DBSetting myDBSetting;

        public PosImport(CYDETOR.Data.DBSetting dbSetting)
        {
            // Rejecting null here lets AddPosRecord use the setting without checking it.
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Every column of each source table is copied by name into the matching target row, so
        /// each source column name must exist in its target table or the DataRow indexer throws;
        /// child tables must also have a DocKey column for the filters below.
        /// </summary>
        public void AddPosRecord(DataRow master, DataTable detail, DataTable payment,
            DataTable detailDelivery, DataTable detailPromotion , DataTable editSession  )
        {
            using (CYDETOR.Data.DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                // The new document key replaces the incoming one in every saved row and identifies
                // the stock transaction, so the import never reuses the source system's keys.
                long docKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                StockTrans stockTrans = new StockTrans(dbSetting, "OS", docKey);

                DataTable posSchemaTable = dbSetting.GetSchema("SELECT * FROM POS");
                DataTable posDtlSchemaTable = dbSetting.GetSchema("SELECT * FROM POSDTL");
                DataTable posPaymentSchemaTable = dbSetting.GetSchema("SELECT * FROM POSPayment");
                DataTable posDtlDeliverySchemaTable = dbSetting.GetSchema("SELECT * FROM POSDtlDelivery");
                DataTable posDtlPromotionSchemaTable = dbSetting.GetSchema("SELECT * FROM POSDtlPromotion");
                DataTable posEditSessionSchemaTable = dbSetting.GetSchema("SELECT * FROM POSEditSession");

                DataRow posRow = posSchemaTable.NewRow();
                foreach (DataColumn column in master.Table.Columns)
                {
                    posRow[column.ColumnName] = master[column.ColumnName];
                }
                // This overwrite happens after the copy so the incoming DocKey cannot survive. The
                // child filters below still read master["DocKey"], the incoming value, to find the
                // rows that belong to this document.
                posRow["DocKey"] = docKey;

                posSchemaTable.Rows.Add(posRow);

                object outlet= dbSetting.ExecuteScalar("SELECT Outlet FROM PosTerminal WHERE TerminalID=?",
                    master["TerminalID"]);
                // If the terminal is not found or has no outlet, stock moves out of the main
                // location of the current authentication instead.
                if (outlet == null || outlet== DBNull.Value)
                {
                    outlet = UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                }         

                // The filter is built by concatenation; a master DocKey of 42 gives "DocKey=42". A
                // null DocKey would give "DocKey=", which Select cannot parse.
                DataRow[] detailRows = detail.Select("DocKey=" + master["DocKey"]);
                for (int i = 0; i < detailRows.Length; i++)
                {
                    long dtlKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                    DataRow detailRow = detailRows[i];
                    DataRow posDtlRow = posDtlSchemaTable.NewRow();
                    foreach (DataColumn column in detailRow.Table.Columns)
                    {
                        posDtlRow[column.ColumnName] = detailRow[column.ColumnName];
                    }
                    posDtlRow["DtlKey"] = dtlKey;
                    posDtlRow["DocKey"] = docKey;
                    posDtlSchemaTable.Rows.Add(posDtlRow);

                    // Only lines with an item code affect stock. The quantity is negated, so a
                    // sale of Qty 3 posts -3 at the outlet, dated by the master's CreatedTime and
                    // keyed by this line's new DtlKey.
                    if (detailRow["ItemCode"] != DBNull.Value)
                    {
                        stockTrans.Add(dtlKey, detailRow["ItemCode"].ToString(),
                            detailRow["UOM"].ToString(), outlet.ToString(),
                            DBNull.Value, DBNull.Value, DBNull.Value, 
                            CYDETOR.Data.Convert.ToDateTime(posRow["CreatedTime"]), 
                            -CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]), 0m, 0);
                    }
                }

                DataRow[] paymentRows = payment.Select("DocKey=" + master["DocKey"]);
                for (int i = 0; i < paymentRows.Length; i++)
                {
                    // Payments get their own fresh key in PaymentKey, replacing whatever key the
                    // source row carried.
                    long paymentKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                    DataRow paymentRow = paymentRows[i];
                    DataRow posPaymentRow = posPaymentSchemaTable.NewRow();
                    foreach (DataColumn column in paymentRow.Table.Columns)
                    {
                        posPaymentRow[column.ColumnName] = paymentRow[column.ColumnName];
                    }
                    posPaymentRow["PaymentKey"] = paymentKey;
                    posPaymentRow["DocKey"] = docKey;
                    posPaymentSchemaTable.Rows.Add(posPaymentRow);
                }

                DataRow[] detailDeliveryRows = detailDelivery.Select("DocKey=" + master["DocKey"]);
                for (int i = 0; i < detailDeliveryRows.Length; i++)
                {
                    // Each delivery row gets a newly issued DtlKey of its own, separate from the
                    // keys issued to the POSDTL lines above.
                    long dtlKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                    DataRow detailDeliveryRow = detailDeliveryRows[i];
                    DataRow posDetailDeliveryRow = posDtlDeliverySchemaTable.NewRow();
                    foreach (DataColumn column in detailDeliveryRow.Table.Columns)
                    {
                        posDetailDeliveryRow[column.ColumnName] = detailDeliveryRow[column.ColumnName];
                    }
                    posDetailDeliveryRow["DtlKey"] = dtlKey;
                    posDetailDeliveryRow["DocKey"] = docKey;
                    posDtlDeliverySchemaTable.Rows.Add(posDetailDeliveryRow);
                }

                DataRow[] detailPromotionRows = detailPromotion.Select("DocKey=" + master["DocKey"]);
                for (int i = 0; i < detailPromotionRows.Length; i++)
                {
                    // Promotion rows follow the same pattern: a new DtlKey per row and the new
                    // DocKey.
                    long dtlKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                    DataRow detailPromotionRow = detailPromotionRows[i];
                    DataRow posDetailPromotionRow = posDtlPromotionSchemaTable.NewRow();
                    foreach (DataColumn column in detailPromotionRow.Table.Columns)
                    {
                        posDetailPromotionRow[column.ColumnName] = detailPromotionRow[column.ColumnName];
                    }
                    posDetailPromotionRow["DtlKey"] = dtlKey;
                    posDetailPromotionRow["DocKey"] = docKey;
                    posDtlPromotionSchemaTable.Rows.Add(posDetailPromotionRow);
                }

                DataRow[] editSessionRows = editSession.Select("DocKey=" + master["DocKey"]);
                for (int i = 0; i < editSessionRows.Length; i++)
                {
                    // Edit-session rows also receive a new DtlKey and the document's new DocKey.
                    long dtlKey = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());
                    DataRow editSessionRow = editSessionRows[i];

                    DataRow posEditSessionRow = posEditSessionSchemaTable.NewRow();
                    foreach (DataColumn column in editSessionRow.Table.Columns)
                    {
                        posEditSessionRow[column.ColumnName] = editSessionRow[column.ColumnName];
                    }
                    posEditSessionRow["DtlKey"] = dtlKey;
                    posEditSessionRow["DocKey"] = docKey;
                    
                    posEditSessionSchemaTable.Rows.Add(posEditSessionRow);
                }

                StockCosting costing = StockCosting.Create(dbSetting);
                // A cancelled document is still saved with all its lines, but its stock movements
                // are not passed to costing.
                if ( ! CYDETOR.Data.Convert.TextToBoolean(posRow["Cancelled"]) ) {
                    costing.Add(stockTrans);
                }

                // The POS header is saved first, followed by its child tables, all on the
                // transaction's setting.
                dbSetting.SimpleSaveDataTable(posSchemaTable, "SELECT * FROM POS");
                dbSetting.SimpleSaveDataTable(posDtlSchemaTable, "SELECT * FROM POSDTL");
                dbSetting.SimpleSaveDataTable(posEditSessionSchemaTable, "SELECT * FROM POSEditSession");
                dbSetting.SimpleSaveDataTable(posPaymentSchemaTable, "SELECT * FROM POSPayment");
                dbSetting.SimpleSaveDataTable(posDtlDeliverySchemaTable, "SELECT * FROM POSDtlDelivery");
                dbSetting.SimpleSaveDataTable(posDtlPromotionSchemaTable, "SELECT * FROM POSDtlPromotion");

                // Commit is reached only after all six saves succeed; an exception earlier leaves
                // the work uncommitted when the using block disposes the setting.
                dbSetting.Commit();              
            }
        }
    }
}
