/*
 * Posts serial-number movements for one stock-transfer detail line by comparing the ADO.NET row
 * states of the master row, the detail row and that detail's serial rows. For each serial range it
 * builds two SerialNumberInfo records, one for the from-location and one for the to-location, and
 * passes both to ManageSNRange with the fourth argument false for one side and true for the other.
 * For edited rows it first replays the original values with the sides swapped and then applies the
 * current values. UpdateSNTrans and DeleteSNTrans keep the matching transaction records in step.
 * Pending changes must not yet be accepted, because the method reads Original versions and Deleted
 * rows.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.SerialNumber2
{
    public partial class SerialNumberHelper
    {
        /// <summary>
        /// Chooses one of three paths from detailRw.RowState: Added, edited (detail Modified, or
        /// master Modified with detail Unchanged) and Deleted. dtblSerialNo must hold serial rows
        /// keyed by DtlKey, and each row carries a FromSerialNo/ToSerialNo range. A detail row in
        /// any other state, or an unchanged detail under an unchanged master, leads to no calls at
        /// all.
        /// </summary>
        private void SaveSerialNoForStockTransfer(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo)
        {
            // DocKey and DocDate come from the current master version and are shared by every
            // SerialNumberInfo built below, including those built from Original values.
            long docKey = Convert.ToInt64(masterRw["DocKey"]);
            DBDateTime docDate = Convert.ToDBDateTime(masterRw["DocDate"]);
            // Held at false for the whole method and passed as the fifth argument of every
            // ManageSNRange call.
            bool isPreview = false;
            // Starts as DBNull and changes only in the first two paths. The deleted-detail path
            // never calls GetCostValue, so its records carry DBNull. In the edited path, the loop
            // over deleted serial rows reuses whatever value the last GetCostValue call left.
            DBDecimal unitCost = DBNull.Value;

            // A new detail line has no earlier movement to undo, so each of its serial ranges is
            // only applied once.
            if (detailRw.RowState == DataRowState.Added)
            {
                // Select with a filter alone returns current rows (Added, Modified, Unchanged).
                // The numeric DtlKey is concatenated straight into the filter expression.
                DataRow[] availableSNRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                foreach (DataRow rw in availableSNRws)
                {
                    // The cost is looked up at the source location using only the first serial of
                    // the range. For a transfer from A to B of range SN001 to SN005, the lookup is
                    // GetCostValue("A", item, "SN001").
                    unitCost = GetCostValue(masterRw["FromLocation"].ToString(), detailRw["ItemCode"].ToString(), rw["FromSerialNo"].ToString());
                    // The to-location record carries the looked-up cost, while the from-location
                    // record built next passes DBNull.Value in the same position. Both use the
                    // current document date.
                    SerialNumberInfo toLocSNInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(), detailRw["BatchNo"].ToString(), masterRw["ToLocation"].ToString(), rw["Remarks"].ToString(),
                           Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                           Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), unitCost, docDate, false);

                    SerialNumberInfo fromLocSNInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(), detailRw["BatchNo"].ToString(), masterRw["FromLocation"].ToString(), rw["Remarks"].ToString(),
                        Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                        Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), DBNull.Value, docDate, false);

                    // The from-location side goes first with the fourth argument false, then the
                    // to-location side with it true. Only the to-location call sets the seventh
                    // argument to true.
                    ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), fromLocSNInfo, false, isPreview, false, false, true);
                    ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), toLocSNInfo, true, isPreview, false, true, true);
                }
            }
            else if (detailRw.RowState == DataRowState.Modified || (masterRw.RowState == DataRowState.Modified && detailRw.RowState == DataRowState.Unchanged))
            {
                // This path runs both when the detail itself was edited and when only header
                // fields changed. A header change, such as a new location or date, therefore
                // reprocesses every serial row of an untouched detail line.
                DataRow[] existingSNRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                foreach (DataRow rw in existingSNRws)
                {
                    unitCost = GetCostValue(masterRw["FromLocation"].ToString(), detailRw["ItemCode"].ToString(), rw["FromSerialNo"].ToString());
                    SerialNumberInfo toLocSNInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(), detailRw["BatchNo"].ToString(), masterRw["ToLocation"].ToString(), rw["Remarks"].ToString(),
                          Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                          Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), unitCost, docDate, false);

                    SerialNumberInfo fromLocSNInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(), detailRw["BatchNo"].ToString(), masterRw["FromLocation"].ToString(), rw["Remarks"].ToString(),
                        Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                        Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), DBNull.Value, docDate, false);

                    // A serial range added to an existing detail line gets exactly the same pair
                    // of calls as a range on a new detail line.
                    if (rw.RowState == DataRowState.Added)
                    {
                        ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), fromLocSNInfo, false, isPreview, false, false, true);
                        ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), toLocSNInfo, true, isPreview, false, true, true);
                    }
                    else if (rw.RowState == DataRowState.Modified || rw.RowState == DataRowState.Unchanged)
                    {
                        // These hold the movement as it was last saved, so it can be replayed with
                        // the sides swapped before the current values are applied.
                        SerialNumberInfo oldToLocSNInfo = null;
                        SerialNumberInfo oldFromLocSNInfo = null;
                        // They default to the current range, which for an Unchanged serial row
                        // equals its original range.
                        string oldFromSN = rw["FromSerialNo"].ToString(), oldToSN = rw["ToSerialNo"].ToString();
                        // An edited serial row takes every field from its Original version, so the
                        // replay matches what was saved, even if the user changed the range or
                        // notes.
                        if (rw.RowState == DataRowState.Modified)
                        {
                            // For the old records the cost is looked up at the original
                            // ToLocation, not at FromLocation as for the new records.
                            unitCost = GetCostValue(masterRw["ToLocation", DataRowVersion.Original].ToString(), detailRw["ItemCode", DataRowVersion.Original].ToString(), rw["FromSerialNo", DataRowVersion.Original].ToString());
                            oldToLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["ToLocation", DataRowVersion.Original].ToString(),
                                                rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]),
                                                Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                                                Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, docDate, false);

                            oldFromLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["FromLocation", DataRowVersion.Original].ToString(),
                                rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]),
                                Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                                Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, docDate, false);

                            // The original range is what must be replayed; the current range is
                            // applied afterwards at 109 and 110.
                            oldFromSN = rw["FromSerialNo", DataRowVersion.Original].ToString();
                            oldToSN = rw["ToSerialNo", DataRowVersion.Original].ToString();
                        }
                        else
                        {
                            // For an unchanged serial row only the header and detail values come
                            // from Original. The serial row's own fields are current because they
                            // equal the originals. Here the old to-location record gets
                            // DBNull.Value as its cost and the old from-location record gets the
                            // looked-up cost.
                            unitCost = GetCostValue(masterRw["ToLocation", DataRowVersion.Original].ToString(), detailRw["ItemCode", DataRowVersion.Original].ToString(), rw["FromSerialNo"].ToString());
                            oldToLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["ToLocation", DataRowVersion.Original].ToString(), rw["Remarks"].ToString(),
                                                Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                                                Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), DBNull.Value, docDate, false);

                            oldFromLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["FromLocation", DataRowVersion.Original].ToString(), rw["Remarks"].ToString(),
                                                    Convert.ToDBDateTime(rw["ManufacturedDate"]), Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey,
                                                    Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(rw["FromDocDtlKey"]), Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), unitCost, docDate, false);

                            // Every field is compared as a case-insensitive string. DocDate is
                            // compared through ToString, so two dates count as equal when their
                            // text forms match.
                            if (String.Compare(masterRw["FromLocation"].ToString(), masterRw["FromLocation", DataRowVersion.Original].ToString(), true) == 0
                                && String.Compare(masterRw["ToLocation"].ToString(), masterRw["ToLocation", DataRowVersion.Original].ToString(), true) == 0
                                && String.Compare(masterRw["DocDate"].ToString(), masterRw["DocDate", DataRowVersion.Original].ToString(), true) == 0
                                && String.Compare(detailRw["BatchNo"].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), true) == 0
                                && String.Compare(detailRw["ItemCode"].ToString(), detailRw["ItemCode", DataRowVersion.Original].ToString(), true) == 0)
                            {
                                // When the serial row, the location pair, the date, the batch and
                                // the item are all unchanged, nothing in the movement differs, so
                                // the replay and the transaction update are skipped.
                                continue;
                            }
                        }

                        // The old to-location record is passed with false and the old
                        // from-location record with true, the mirror of the pairing used for new
                        // movements. This replay must come before the new calls so that the same
                        // serials can be moved again.
                        ManageSNRange(oldFromSN, oldToSN, oldToLocSNInfo, false, isPreview, false, false, true);
                        ManageSNRange(oldFromSN, oldToSN, oldFromLocSNInfo, true, isPreview, false, false, true);
                        // The current values are then applied as for a new range, except that the
                        // seventh argument stays false on the to-location side.
                        ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), fromLocSNInfo, false, isPreview, false, false, true);
                        ManageSNRange(rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), toLocSNInfo, true, isPreview, false, false, true);
                        // The existing transaction record, found by the row's TransKey, is
                        // rewritten with the new range and the to-location record. No new record
                        // is created.
                        UpdateSNTrans(Convert.ToInt64(rw["TransKey"]), rw["FromSerialNo"].ToString(), rw["ToSerialNo"].ToString(), toLocSNInfo, true);
                    }
                }

                //Deleted
                DataRow[] delSNRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString(), "", DataViewRowState.Deleted);
                // Deleted rows come from a separate Select with DataViewRowState.Deleted. Their
                // fields can only be read through DataRowVersion.Original, since reading the
                // current version of a deleted row throws.
                foreach (DataRow rw in delSNRws)
                {
                    // The date argument is DBNull.Value here instead of docDate, both for this
                    // record and for the from-location record built next.
                    SerialNumberInfo toLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["ToLocation", DataRowVersion.Original].ToString(),
                                            rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]),
                                            Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                                            Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, DBNull.Value, false);

                    SerialNumberInfo fromLocSNInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(), detailRw["BatchNo", DataRowVersion.Original].ToString(), masterRw["FromLocation", DataRowVersion.Original].ToString(),
                        rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                        Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, DBNull.Value, false);

                    // Removing a saved range uses the same swapped pairing as the replay of an
                    // edited row, then deletes its transaction record by the original TransKey.
                    ManageSNRange(rw["FromSerialNo", DataRowVersion.Original].ToString(), rw["ToSerialNo", DataRowVersion.Original].ToString(), toLocSNInfo, false, isPreview, false, false, true);
                    ManageSNRange(rw["FromSerialNo", DataRowVersion.Original].ToString(), rw["ToSerialNo", DataRowVersion.Original].ToString(), fromLocSNInfo, true, isPreview, false, false, true);
                    DeleteSNTrans(Convert.ToInt64(rw["TransKey", DataRowVersion.Original]));
                }
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // The detail row is deleted, so its item, batch and key are read once from
                // Original. The master's locations are read from Original as well, so the replay
                // targets the locations that were saved.
                string itemCode = detailRw["ItemCode", DataRowVersion.Original].ToString(), batchNo = detailRw["BatchNo", DataRowVersion.Original].ToString(),
                        toLocation = masterRw["ToLocation", DataRowVersion.Original].ToString(), fromLocation = masterRw["FromLocation", DataRowVersion.Original].ToString();
                long dtlKey = Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]);
                // A deleted detail row can still have live serial rows under its key. These are
                // replayed first, then the serial rows that were themselves deleted.
                DataRow[] availableSNRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString());
                foreach (DataRow rw in availableSNRws)
                {
                    string fromSN = "", toSN = "";
                    // Only serial rows that were saved before are replayed: Unchanged rows use
                    // their current range and Modified rows their original range. Added rows were
                    // never posted, so they are skipped.
                    if (rw.RowState == DataRowState.Unchanged)
                    {
                        fromSN = rw["FromSerialNo"].ToString();
                        toSN = rw["ToSerialNo"].ToString();
                    }
                    else if (rw.RowState == DataRowState.Modified)
                    {
                        fromSN = rw["FromSerialNo", DataRowVersion.Original].ToString();
                        toSN = rw["ToSerialNo", DataRowVersion.Original].ToString();
                    }
                    else
                    {
                        continue;
                    }

                    // The serial row's other fields are read from the current version even when
                    // the row is Modified. Both records carry DBNull for the date, and unitCost is
                    // still DBNull on this path.
                    SerialNumberInfo toLocSNInfo = new SerialNumberInfo(itemCode, batchNo, toLocation, rw["Remarks"].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate"]),
                                Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey, dtlKey, Convert.ToDBInt64(rw["FromDocDtlKey"]),
                                Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), unitCost, DBNull.Value, false);

                    SerialNumberInfo fromSNInfo = new SerialNumberInfo(itemCode, batchNo, fromLocation, rw["Remarks"].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate"]),
                               Convert.ToDBDateTime(rw["ExpiryDate"]), Convert.ToDBDateTime(rw["LastSalesDate"]), docKey, dtlKey, Convert.ToDBInt64(rw["FromDocDtlKey"]),
                               Convert.ToGuid(rw["Guid"]), rw["Note"].ToString(), unitCost, DBNull.Value, false);

                    // The same swapped pairing as the other replays: the to-location side with
                    // false, the from-location side with true.
                    ManageSNRange(fromSN, toSN, toLocSNInfo, false, isPreview, false, false, true);
                    ManageSNRange(fromSN, toSN, fromSNInfo, true, isPreview, false, false, true);

                    // The TransKey is read from the Original version, which matches the key stored
                    // when the row was last saved.
                    if (rw.RowState != DataRowState.Added)
                    {
                        DeleteSNTrans(Convert.ToInt64(rw["TransKey", DataRowVersion.Original]));
                    }
                }

                //Deleted
                DataRow[] delSNRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString(), "", DataViewRowState.Deleted);
                // Serial rows deleted under a deleted detail are replayed from their original
                // range and fields, in the same order as the live rows above.
                foreach (DataRow rw in delSNRws)
                {
                    string fromSN = rw["FromSerialNo", DataRowVersion.Original].ToString(), toSN = rw["ToSerialNo", DataRowVersion.Original].ToString();

                    SerialNumberInfo toLocSNInfo = new SerialNumberInfo(itemCode, batchNo, toLocation, rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]),
                                            Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, dtlKey, Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                                            Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, DBNull.Value, false);

                    SerialNumberInfo fromLocSNInfo = new SerialNumberInfo(itemCode, batchNo, fromLocation, rw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(rw["ManufacturedDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(rw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(rw["LastSalesDate", DataRowVersion.Original]), docKey, dtlKey, Convert.ToDBInt64(rw["FromDocDtlKey", DataRowVersion.Original]),
                        Convert.ToGuid(rw["Guid", DataRowVersion.Original]), rw["Note", DataRowVersion.Original].ToString(), unitCost, DBNull.Value, false);

                    ManageSNRange(fromSN, toSN, toLocSNInfo, false, isPreview, false, false, true);
                    ManageSNRange(fromSN, toSN, fromLocSNInfo, true, isPreview, false, false, true);

                    // Each replayed range has its transaction record removed, so no record is left
                    // pointing at the deleted detail line.
                    DeleteSNTrans(Convert.ToInt64(rw["TransKey", DataRowVersion.Original]));
                }
            }
        }
    }
}
