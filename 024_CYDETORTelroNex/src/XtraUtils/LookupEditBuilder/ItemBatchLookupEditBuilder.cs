/*
 * Builds the batch-number lookup for one item, showing balance quantity and, when the consignment
 * module is on, the quantity out on consignment and what remains. FilterItemCode reads the item's
 * HasBatchNo flag into myHasBatchNo. It then picks one of four queries, based on whether a
 * document date is given and on the registry setting for zero-balance batches, and refills the
 * shared table under the instance lock. myLastItemCode and myLastDocDate remember the latest
 * filter so that repeated calls skip the query. Refresh reruns that filter when NeedUpdate reports
 * changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class ItemBatchLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// Starts at a fixed placeholder so the first real filter call is not skipped;
        /// FillDataTable later overwrites it with mySpecialItemCode.
        /// </summary>
        protected String myLastItemCode = "!@#!@#!!@#";
        /// <summary>
        /// DateTime.MinValue, the default, means no document date; the overloads without a date
        /// pass it.
        /// </summary>
        protected DateTime myLastDocDate;

        public ItemBatchLookupEditBuilder() {
            // WHERE (1=0) matches no rows, so this query gives the column layout with an empty
            // result; real rows come only from FilterItemCode.
            myCmdString = "SELECT A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty, SUM(ISNULL(B.BalQty * C.Rate, 0)) AS CSGNQty, (A.BalQty - SUM(ISNULL(B.BalQty * C.Rate, 0))) AS AfterCSGNQty FROM ItemBatch A LEFT OUTER JOIN CSGNItemBalQty B ON A.ItemCode=B.ItemCode AND A.BatchNo=B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM WHERE (1=0) GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty ORDER BY A.BatchNo";
            myHasBatchNo = false;
        }

        protected override void AfterFillDataTable() {
            // Only Description is set, so the appended row offers a null BatchNo as a choice after
            // the batches.
            DataRow row = myDataTable.NewRow();
            row["Description"] = "(null)";
            myDataTable.Rows.Add(row);
        }

        /// <summary>
        /// True when the item's HasBatchNo column is "T"; FilterItemCode sets it on each SQL Server
        /// query, and subclasses read it after the fill.
        /// </summary>
        protected Boolean myHasBatchNo = false;
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);
            DecimalSetting decimalPlaceSetting = DecimalSetting.GetOrCreate(myDBSetting);
            // 560 is the sum of the five base column widths (100+200+80+80+100); with consignment
            // enabled it grows to 720.
            Int32 popupWidth = 560;

            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "BatchNo";
            lookupEdit.ValueMember = "BatchNo";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("BatchNo", Localizer.GetString(GridColumnStringId.BatchNo), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("ManufacturedDate", Localizer.GetString(GridColumnStringId.ManufacturedDate), 80, FormatType.DateTime, generalSetting.ShortDateFormat, true, HorzAlignment.Default));
            lookupEdit.Columns.Add(new LookUpColumnInfo("ExpiryDate", Localizer.GetString(GridColumnStringId.ExpiryDate), 80, FormatType.DateTime, generalSetting.ShortDateFormat, true, HorzAlignment.Default));
            // Quantities use the "n" format with the configured decimal count, e.g. a
            // QuantityDecimal of 2 gives "n2".
            lookupEdit.Columns.Add(new LookUpColumnInfo("BalQty", Localizer.GetString(GridColumnStringId.BalQty), 100, FormatType.Numeric, "n" + decimalPlaceSetting.QuantityDecimal.ToString(), true, HorzAlignment.Far));
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable) {
                lookupEdit.Columns.Add(new LookUpColumnInfo("CSGNQty", Localizer.GetString(GridColumnStringId.CSGNQty), 100, FormatType.Numeric, "n" + decimalPlaceSetting.QuantityDecimal.ToString(), true, HorzAlignment.Far));
                lookupEdit.Columns.Add(new LookUpColumnInfo("AfterCSGNQty", Localizer.GetString(GridColumnStringId.AfterCSGNQty), 100, FormatType.Numeric, "n" + decimalPlaceSetting.QuantityDecimal.ToString(), true, HorzAlignment.Far));
                popupWidth += 160;
            }
            lookupEdit.PopupWidth = popupWidth;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetItemBatchChangeCount();
        }

        protected override void FillDataTable(String SQLSelect) {
            base.FillDataTable(SQLSelect);
            // Records mySpecialItemCode as the last code, so a later FilterItemCode with that
            // code, the same date and no pending change returns without querying.
            myLastItemCode = mySpecialItemCode;
        }

        protected override void Refresh() {
            if (NeedUpdate()) {
                FilterItemCode(myLastItemCode, myLastDocDate);
            }
        }

        public void FilterItemCode(String itemCode) {
            FilterItemCode(itemCode, DateTime.MinValue, false);
        }

        public void FilterItemCode(String itemCode, DateTime docDate) {
            FilterItemCode(itemCode, docDate, false);
        }

        public void FilterItemCode(String itemCode, Boolean alwaysFill) {
            FilterItemCode(itemCode, DateTime.MinValue, alwaysFill);
        }

        public void FilterItemCode(String itemCode, DateTime docDate, Boolean alwaysFill) {
            // Returns early only when alwaysFill is false, the code and date both match the last
            // call, and NeedUpdate is false.
            if (!alwaysFill && (itemCode == myLastItemCode) && (docDate == myLastDocDate) && !NeedUpdate())
                return;
            // The zero-balance setting is read from the registry on every call that gets past the
            // early return.
            Boolean allowZeroBalanceAppearHere = DBRegistry.Create(myDBSetting).GetBoolean(new ShowZeroBalanceQtyBatchNo());
            myLastItemCode = itemCode;
            myLastDocDate = docDate;

            if (myDBSetting.ServerType == DBServerType.SQLSERVER) {
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try {
                    conn.Open();

                    SqlCommand cmdItem = conn.CreateCommand();
                    cmdItem.CommandText = "SELECT HasBatchNo FROM Item WHERE ItemCode=@ItemCode";
                    cmdItem.Parameters.AddWithValue("@ItemCode", itemCode);
                    SqlDataReader readerItem = cmdItem.ExecuteReader();
                    // An item code missing from Item counts as having no batch numbers.
                    if (readerItem.HasRows) {
                        readerItem.Read();
                        myHasBatchNo = readerItem.GetString(0) == "T";
                    } else {
                        myHasBatchNo = false;
                    }
                    readerItem.Close();

                    SqlCommand cmd = conn.CreateCommand();
                    // With a document date, only batches whose LastSaleDate is null or on or after
                    // that date are listed; when the registry setting is off, batches with BalQty
                    // 0 are dropped as well.
                    if (docDate != DateTime.MinValue) {
                        if (allowZeroBalanceAppearHere) {
                            // CSGNQty sums the consignment balances converted by the UOM rate, and
                            // AfterCSGNQty subtracts that sum from BalQty; the outer joins with
                            // ISNULL give 0 for a batch with no consignment. Example: BalQty 50
                            // with balances of 2 at rate 12 and 3 at rate 1 gives CSGNQty 27 and
                            // AfterCSGNQty 23.
                            cmd.CommandText = "SELECT A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty, SUM(ISNULL(B.BalQty * C.Rate, 0)) AS CSGNQty, (A.BalQty - SUM(ISNULL(B.BalQty * C.Rate, 0))) AS AfterCSGNQty FROM ItemBatch A LEFT OUTER JOIN CSGNItemBalQty B ON A.ItemCode=B.ItemCode AND A.BatchNo=B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM WHERE A.ItemCode=@ItemCode AND ((A.LastSaleDate IS NULL) OR (A.LastSaleDate >= @DocDate)) GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty ORDER BY A.BatchNo";
                        } else {
                            cmd.CommandText = "SELECT A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty, SUM(ISNULL(B.BalQty * C.Rate, 0)) AS CSGNQty, (A.BalQty - SUM(ISNULL(B.BalQty * C.Rate, 0))) AS AfterCSGNQty FROM ItemBatch A LEFT OUTER JOIN CSGNItemBalQty B ON A.ItemCode=B.ItemCode AND A.BatchNo=B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM WHERE A.ItemCode=@ItemCode AND ((A.LastSaleDate IS NULL) OR (A.LastSaleDate >= @DocDate)) AND (A.BalQty<>0) GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty ORDER BY A.BatchNo";
                        }
                        cmd.Parameters.AddWithValue("@DocDate", docDate);
                    } else {
                        if (allowZeroBalanceAppearHere) {
                            cmd.CommandText = "SELECT A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty, SUM(ISNULL(B.BalQty * C.Rate, 0)) AS CSGNQty, (A.BalQty - SUM(ISNULL(B.BalQty * C.Rate, 0))) AS AfterCSGNQty FROM ItemBatch A LEFT OUTER JOIN CSGNItemBalQty B ON A.ItemCode=B.ItemCode AND A.BatchNo=B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM WHERE A.ItemCode=@ItemCode GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty ORDER BY A.BatchNo";
                        } else {
                            cmd.CommandText = "SELECT A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty, SUM(ISNULL(B.BalQty * C.Rate, 0)) AS CSGNQty, (A.BalQty - SUM(ISNULL(B.BalQty * C.Rate, 0))) AS AfterCSGNQty FROM ItemBatch A LEFT OUTER JOIN CSGNItemBalQty B ON A.ItemCode=B.ItemCode AND A.BatchNo=B.BatchNo LEFT OUTER JOIN ItemUOM C ON B.ItemCode=C.ItemCode AND B.UOM=C.UOM WHERE A.ItemCode=@ItemCode AND A.BalQty<>0 GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.BalQty ORDER BY A.BatchNo";
                        }
                    }
                    cmd.Parameters.AddWithValue("@ItemCode", itemCode);

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    // The table is cleared, filled and given its extra row under one lock, so no
                    // other holder of the lock sees it half rebuilt.
                    lock (this) {
                        myDataTable.Clear();
                        adapter.Fill(myDataTable);

                        AfterFillDataTable();
                    }
                } catch (SqlException ex) {
                    // Only SqlException goes to DataError; the connection is closed on every path,
                    // and for other server types only the last code and date are recorded.
                    DataError.HandleSqlException(ex);
                } finally {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
