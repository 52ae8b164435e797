/*
 * Writes the serial-number side of a document save. For one detail row and the serial-number rows
 * that share its DtlKey, it compares each row's DataRowState and its Original and Current
 * versions, then turns the difference into calls on the helper's range, transfer and transaction
 * methods. SaveSerialNoForGeneral handles ordinary documents and takes the stock direction from
 * the sign of Qty. SaveSerialNoForStockReturn uses one fixed direction and honours an optional
 * GoodsReturn column. Both read the shared myDocType field for their reserve and cost rules, and
 * both depend on row states and versions, so they only see the edits while those changes are still
 * pending.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.SerialNumber2
{
    //For Save use
    public partial class SerialNumberHelper
    {
        /// <summary>
        /// Saves serials for one detail row of a non-return document. The detail row's state picks
        /// the branch. Added creates every serial range. Modified, or Unchanged under a Modified
        /// master, reconciles each serial row by its own state. Deleted undoes every serial row
        /// tied to the DtlKey. Deleted rows are read only through DataRowVersion.Original, because
        /// reading their Current values throws.
        /// </summary>
        private void SaveSerialNoForGeneral(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo)
        {
            Int64 docKey = Convert.ToInt64(masterRw["DocKey"]);
            DBDateTime docDate = Convert.ToDBDateTime(masterRw["DocDate"]);
            bool isReserved = false;

            // Documents of type PI, CP, GR or SR mark their serials reserved; SA joins them
            // further down, and only when it adds stock.
            if ((myDocType == "PI" || myDocType == "CP" || myDocType == "GR" || myDocType == "SR"))
                isReserved = true;
            // isSerialStock is never set to true in this method, so every range and transaction
            // call below receives false for it.
            bool isSerialStock = false;
            bool isNewAddStock = false;
            bool isOriginalAddStock = false;
            bool isOriginalSerial = false;
            bool isNewSerial = false;
            // Both cost values start as DBNull and keep it unless a row-state branch below
            // computes them.
            DBDecimal origCostPrice = System.DBNull.Value;
            DBDecimal newCostPrice = System.DBNull.Value;

            // The sign of Qty sets the direction: a quantity above zero counts as a serial line,
            // and IsAddStock turns that into the add-stock flag. For a Modified row the Original
            // and Current quantities are read separately, so a change from Qty 5 to Qty -2 gives
            // isOriginalSerial true and isNewSerial false.
            if (detailRw.RowState == DataRowState.Modified)
            {
                isNewSerial = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Current]) > 0;
                isNewAddStock = IsAddStock(isNewSerial);
                isOriginalSerial = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Original]) > 0;
                isOriginalAddStock = IsAddStock(isOriginalSerial);
                // GetCostValue's last argument selects the cost: true is stored as the new cost,
                // false as the original cost.
                newCostPrice = GetCostValue(masterRw, detailRw, true);
                origCostPrice = GetCostValue(masterRw, detailRw, false);
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // A deleted detail row only has an Original version, so only the original
                // direction is worked out here; the new flags stay false.
                isOriginalSerial = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Original]) > 0;
                isOriginalAddStock = IsAddStock(isOriginalSerial);
                newCostPrice = GetCostValue(masterRw, detailRw, true);
            }
            else if (detailRw.RowState == DataRowState.Unchanged || detailRw.RowState == DataRowState.Added)
            {
                isNewSerial = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Current]) > 0;
                isNewAddStock = IsAddStock(isNewSerial);
                // An Added or Unchanged row has no separate earlier state, so the original flags
                // and cost simply copy the new ones.
                isOriginalSerial = isNewSerial;
                isOriginalAddStock = isNewAddStock;
                origCostPrice = this.GetCostValue(masterRw, detailRw, false);
                newCostPrice = origCostPrice;
            }                      
            
            // This check runs after the row-state checks because it needs isNewAddStock; an SA
            // document that adds stock reserves its serials like the types listed above.
            if (isNewAddStock && myDocType == "SA")
                isReserved = true;


            // A newly added detail line: every serial row with its DtlKey is new too and is
            // written from scratch.
            if (detailRw.RowState == DataRowState.Added)
            {
                // Select with only a filter returns current rows (Added, Modified, Unchanged) and
                // skips Deleted ones; for DtlKey 123 the filter reads DtlKey = 123.
                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                foreach (DataRow snRw in snRws)
                {
                    // Item, batch and location come from the detail row and the remaining serial
                    // details from the serial row; for an added line the original cost equals the
                    // new one.
                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                        detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(),
                        snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                        Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                        docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                        Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), origCostPrice, docDate, isReserved);

                    // An empty FromDocDtlKey, which includes DBNull because it renders as an empty
                    // string, means the range belongs to this document and goes through
                    // ManageSNRange in the new direction. Otherwise the serials come from another
                    // document's detail line.
                    if (snRw["FromDocDtlKey"].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, isNewAddStock, isSerialStock, false, true, true);
                    }
                    else //Transfered SN
                    {
                        // A transferred range is first linked to its source detail line, then
                        // recorded as a transaction using the serial row's Count column.
                        AddTransferedSN(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(),
                            Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString());

                        AddSNTransaction(info, snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), Convert.ToInt64(snRw["Count"]), isSerialStock);
                    }
                }
            }
            else if (detailRw.RowState == DataRowState.Modified || (masterRw.RowState == DataRowState.Modified && detailRw.RowState == DataRowState.Unchanged))
            {
                // This branch is reached for a Modified detail row, or for an Unchanged one whose
                // master changed, so every serial row must be checked again. In both cases the
                // detail row has an Original version, which the originalInfo below relies on.
                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                foreach (DataRow snRw in snRws)
                {

                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                            detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(),
                            snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                            Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                            docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                            Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), origCostPrice, docDate, isReserved);

                    // A serial row added to an existing line is handled exactly like the rows of a
                    // new line.
                    if (snRw.RowState == DataRowState.Added)
                    {
                        if (snRw["FromDocDtlKey"].ToString().Trim().Length == 0)
                        {
                            ManageSNRange(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, isNewAddStock, isSerialStock, false, true, true);
                        }
                        else // Transfered SN
                        {
                            AddTransferedSN(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(),
                                    Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString());

                            AddSNTransaction(info, snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), Convert.ToInt64(snRw["Count"]), isSerialStock);
                        }
                    }
                    else if (snRw.RowState == DataRowState.Modified || snRw.RowState == DataRowState.Unchanged)
                    {
                        // originalInfo describes the range as it was last saved. A Modified serial
                        // row takes its own Original values. An Unchanged one has identical
                        // versions, so its current values are used. Item, batch and location
                        // always come from the detail row's Original version.
                        SerialNumberInfo originalInfo = null;
                        if (snRw.RowState == DataRowState.Modified)
                            originalInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                                snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                                Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                                docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]),
                                Convert.ToGuid(snRw["Guid", DataRowVersion.Original]), snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, docDate, isReserved);
                        else
                            originalInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                                snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                                Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                                docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                                Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), newCostPrice, docDate, isReserved);

                        if (snRw["FromDocDtlKey"].ToString().Trim().Length == 0)
                        {
                            // When the Qty sign is unchanged, the stored range is updated in place
                            // from its old bounds to its new bounds. When the sign flipped, as
                            // with Qty 5 to -2, three steps follow: the old range is passed to
                            // ManageSNRange with the original direction inverted, the new range is
                            // applied in the new direction, and the transaction keyed by TransKey
                            // is rewritten with the new bounds.
                            if (isOriginalSerial == isNewSerial)
                                UpdateSNRange(Convert.ToInt64(snRw["TransKey"]), snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["FromSerialNo", DataRowVersion.Current].ToString(),
                                    snRw["ToSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Current].ToString(), isSerialStock, false, true, isNewAddStock, info, originalInfo);
                            else
                            {
                                ManageSNRange(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Original].ToString(), originalInfo, !isOriginalAddStock, isSerialStock, false, false, true);
                                ManageSNRange(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, isNewAddStock, isSerialStock, false, false, true);
                                UpdateSNTrans(Convert.ToInt64(snRw["TransKey"]), snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, false);
                            }
                        }
                        else
                        {
                            // For a transferred range, updateRange is set when the BatchNo or
                            // Location versions of a Modified detail row compare unequal. It is
                            // passed to UpdateSNTransfered along with the old and new bounds.
                            bool updateRange = false;
                            if (detailRw.RowState == DataRowState.Modified)
                            {
                                if ((detailRw["BatchNo", DataRowVersion.Original] != detailRw["BatchNo", DataRowVersion.Current]) ||
                                    (detailRw["Location", DataRowVersion.Original] != detailRw["Location", DataRowVersion.Current]))
                                    updateRange = true;
                            }
                            UpdateSNTransfered(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["FromSerialNo", DataRowVersion.Current].ToString(),
                                snRw["ToSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Current].ToString(),
                                detailRw["ItemCode"].ToString(), Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(), updateRange);
                            // The transaction record keyed by TransKey is then rewritten with the
                            // current bounds and the new info.
                            UpdateSNTrans(Convert.ToInt64(snRw["TransKey"]), snRw["FromSerialNo", DataRowVersion.Current].ToString(), snRw["ToSerialNo", DataRowVersion.Current].ToString(), info, false);
                        }
                    }
                }
                
                // A second pass visits serial rows deleted from this line. A deleted row's filter
                // is matched against its Original values, and every column below is read from
                // DataRowVersion.Original.
                snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString(), "", DataViewRowState.Deleted);
                foreach (DataRow snRw in snRws)
                {
                    // The info for a removed range carries a DBNull date and reserved false rather
                    // than the document's values.
                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                            detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                            snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                            Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                            docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]),
                            Convert.ToGuid(snRw["Guid", DataRowVersion.Original]), snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, System.DBNull.Value, false);

                    // Own ranges go back through ManageSNRange with the original direction
                    // inverted, and transferred ranges are detached from their source line; in
                    // both cases the transaction row is deleted afterwards.
                    if (snRw["FromDocDtlKey", DataRowVersion.Original].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Original].ToString(),
                            info, !isOriginalAddStock, isSerialStock, false, false, true);
                    }
                    else  //Transfered SN
                    {
                        RemoveSNFromTransfered(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Original].ToString(),
                            detailRw["ItemCode", DataRowVersion.Original].ToString(), Convert.ToInt64(snRw["FromDocDtlKey", DataRowVersion.Original]));
                    }
                    DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));
                }
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // A deleted detail row's values can only be read through its Original version, so
                // they are captured once here for all of its serial rows.
                string itemCode = detailRw["ItemCode", DataRowVersion.Original].ToString();
                string batchNo = detailRw["BatchNo", DataRowVersion.Original].ToString();
                string location = detailRw["Location", DataRowVersion.Original].ToString();
                Int64 dtlKey = Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]);

                // First pass: serial rows still present under the deleted detail line.
                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString());
                foreach (DataRow snRw in snRws)
                {
                    string fromSN = "";
                    string toSN = "";
                    // An Unchanged row's current bounds are the saved ones, while a Modified row's
                    // saved bounds are in its Original version, so those are undone. An Added row
                    // was never saved, so it is skipped and nothing is undone for it.
                    if (snRw.RowState == DataRowState.Unchanged)
                    {
                        fromSN = snRw["FromSerialNo"].ToString();
                        toSN = snRw["ToSerialNo"].ToString();
                    }
                    else if (snRw.RowState == DataRowState.Modified)
                    {
                        fromSN = snRw["FromSerialNo", DataRowVersion.Original].ToString();
                        toSN = snRw["ToSerialNo", DataRowVersion.Original].ToString();
                    }
                    else
                        continue;

                    SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location,
                        snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                        Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                        docKey, dtlKey, Convert.ToDBInt64(snRw["FromDocDtlKey"]), Convert.ToGuid(snRw["Guid"]),
                        snRw["Note"].ToString(), newCostPrice, System.DBNull.Value, false);

                    if (snRw["FromDocDtlKey"].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(fromSN, toSN, info, !isOriginalAddStock, isSerialStock, false, false, true);
                    }
                    else //Transfered SN
                    {
                        RemoveSNFromTransfered(fromSN, toSN, itemCode, Convert.ToInt64(snRw["FromDocDtlKey"]));
                    }
                    if (snRw.RowState != DataRowState.Added)
                        DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));
                }

                // Second pass: serial rows already deleted are read entirely from their Original
                // version and undone the same way.
                snRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString(), "", DataViewRowState.Deleted);
                foreach (DataRow snRw in snRws)
                {
                    string fromSN = snRw["FromSerialNo", DataRowVersion.Original].ToString();
                    string toSN = snRw["ToSerialNo", DataRowVersion.Original].ToString();
                    SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location,
                        snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                        docKey, dtlKey, Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]), Convert.ToGuid(snRw["Guid", DataRowVersion.Original]),
                        snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, System.DBNull.Value, false);

                    if (snRw["FromDocDtlKey", DataRowVersion.Original].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(fromSN, toSN, info, !isOriginalAddStock, isSerialStock, false, false, true);
                    }
                    else //Transfered SN
                    {
                        RemoveSNFromTransfered(fromSN, toSN, itemCode, Convert.ToInt64(snRw["FromDocDtlKey", DataRowVersion.Original]));
                    }

                    // Deleting an Added row detaches it rather than marking it Deleted, so every
                    // row here has an Original TransKey and its transaction is deleted without a
                    // check.
                    DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));
                }
            }
        }

        /// <summary>
        /// Saves serials for one detail row of a return-type document. The stock direction does not
        /// depend on Qty: IsAddStock(true) is computed once, used for every range and inverted when
        /// undoing. Each range passes through ManageSNRange or UpdateSNRange, and a range with a
        /// FromDocDtlKey is also linked to or unlinked from its source line.
        /// </summary>
        private void SaveSerialNoForStockReturn(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo)
        {
            Int64 docKey = Convert.ToInt64(masterRw["DocKey"]);
            // isSerialStock stays false throughout, and every serial here is saved as not
            // reserved.
            bool isSerialStock = false;
            bool isAddStock = IsAddStock(true);
            // A table without a GoodsReturn column treats every line as a goods return.
            bool isHasGoodsReturn = detailRw.Table.Columns.Contains("GoodsReturn");
            DBDateTime docDate = Convert.ToDBDateTime(masterRw["DocDate"]);
            DBDecimal origCostPrice = System.DBNull.Value;
            DBDecimal newCostPrice = System.DBNull.Value;


            // Cost is only computed for a CN document line not copied from another document, where
            // FromDocDtlKey is null; in every other case both cost values stay DBNull. The Deleted
            // and Detached checks come first because reading the current values of such rows
            // throws.
            if (myDocType == "CN" && detailRw.RowState != DataRowState.Deleted &&
                detailRw.RowState != DataRowState.Detached)
            {
                if (detailRw["FromDocDtlKey"] == System.DBNull.Value || detailRw["FromDocDtlKey"] == null)
                {
                    if (detailRw.RowState == DataRowState.Modified)
                    {
                        newCostPrice = this.GetCostValue(masterRw, detailRw,true);
                        origCostPrice = this.GetCostValue(masterRw, detailRw, false);
                    }
                    else if (detailRw.RowState == DataRowState.Unchanged || detailRw.RowState == DataRowState.Added)
                    {
                        origCostPrice = this.GetCostValue(masterRw, detailRw, false);
                        newCostPrice = origCostPrice;
                    }
                }
            }

            if (detailRw.RowState == DataRowState.Added)
            {
                // A new line not flagged as a goods return saves no serials at all.
                if (isHasGoodsReturn && !Convert.TextToBoolean(detailRw["GoodsReturn"])) return;

                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                foreach (DataRow snRw in snRws)
                {
                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                        detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(),
                        snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                        Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                        docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                        Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), origCostPrice, docDate, false);

                    ManageSNRange(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, isAddStock, isSerialStock, false, true, true);

                    // info.FromDocDtlKey comes from the serial row's FromDocDtlKey, so a source
                    // link is only added when that column holds a value.
                    if (info.FromDocDtlKey.HasValue)
                        AddTransferedSN(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(),
                            Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString());
                }
            }
            else if (detailRw.RowState == DataRowState.Modified)
            {
                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString());
                // An existing line that is not a goods return may not carry serial rows; if any
                // remain, InvalidNonGoodsReturnSN is thrown with the item code before anything is
                // written for the line.
                if (isHasGoodsReturn && !Convert.TextToBoolean(detailRw["GoodsReturn"]) && snRws.Length != 0)
                    throw new InvalidNonGoodsReturnSN(detailRw["ItemCode"].ToString());

                foreach (DataRow snRw in snRws)
                {
                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                        detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(),
                        snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                        Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                        docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                        Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), origCostPrice, docDate, false);

                    if (snRw.RowState == DataRowState.Added)
                    {
                        // Unlike the general save, ManageSNRange runs for every new range,
                        // transferred or not, and a FromDocDtlKey additionally links the range to
                        // its source line.
                        ManageSNRange(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), info, isAddStock, isSerialStock, false, true, true);

                        if (info.FromDocDtlKey.HasValue)
                            AddTransferedSN(snRw["FromSerialNo"].ToString(), snRw["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(),
                                Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString());
                    }
                    else if (snRw.RowState == DataRowState.Modified || snRw.RowState == DataRowState.Unchanged)
                    {
                        // originalInfo is built as in the general save: Original serial values for
                        // a Modified row, current ones for an Unchanged row, and the detail row's
                        // Original item, batch and location in both cases.
                        SerialNumberInfo originalInfo = null;
                        if (snRw.RowState == DataRowState.Modified)
                            originalInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                                snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                                Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                                docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]),
                                Convert.ToGuid(snRw["Guid", DataRowVersion.Original]), snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, docDate, false);
                        else
                            originalInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                                snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                                Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                                docKey, Convert.ToInt64(detailRw["DtlKey"]), Convert.ToDBInt64(snRw["FromDocDtlKey"]),
                                Convert.ToGuid(snRw["Guid"]), snRw["Note"].ToString(), newCostPrice, docDate, false);
                        

                        // The direction never changes in this method, so an existing range is
                        // always updated in place from old to new bounds, with no separate
                        // undo-and-reapply path.
                        UpdateSNRange(Convert.ToInt64(snRw["TransKey"]), snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["FromSerialNo", DataRowVersion.Current].ToString(),
                            snRw["ToSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Current].ToString(), isSerialStock, false, true, isAddStock, info, originalInfo);

                        if (info.FromDocDtlKey.HasValue)
                        {
                            // A transferred range also gets its source link updated; updateRange
                            // is set when the detail row's BatchNo or Location versions compare
                            // unequal.
                            bool updateRange = false;
                            if (detailRw.RowState == DataRowState.Modified)
                            {
                                if ((detailRw["BatchNo", DataRowVersion.Original] != detailRw["BatchNo", DataRowVersion.Current]) ||
                                    (detailRw["Location", DataRowVersion.Original] != detailRw["Location", DataRowVersion.Current]))
                                    updateRange = true;
                            }
                            UpdateSNTransfered(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["FromSerialNo", DataRowVersion.Current].ToString(),
                                snRw["ToSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Current].ToString(),
                                detailRw["ItemCode"].ToString(), Convert.ToInt64(snRw["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), detailRw["Location"].ToString(), updateRange);
                        }
                    }
                }

                // Serial rows deleted from this line are undone with the direction inverted,
                // unlinked from a source line if they had one, and their transaction is deleted.
                snRws = dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString(), "", DataViewRowState.Deleted);
                foreach (DataRow snRw in snRws)
                {
                    SerialNumberInfo info = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                            detailRw["BatchNo", DataRowVersion.Original].ToString(), detailRw["Location", DataRowVersion.Original].ToString(),
                            snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                            Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                            docKey, Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]), Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]),
                            Convert.ToGuid(snRw["Guid", DataRowVersion.Original]), snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, System.DBNull.Value, false);

                    ManageSNRange(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Original].ToString(),
                        info, !isAddStock, isSerialStock, false, false, true);

                    if (info.FromDocDtlKey.HasValue)
                        RemoveSNFromTransfered(snRw["FromSerialNo", DataRowVersion.Original].ToString(), snRw["ToSerialNo", DataRowVersion.Original].ToString(),
                            detailRw["ItemCode", DataRowVersion.Original].ToString(), Convert.ToInt64(snRw["FromDocDtlKey", DataRowVersion.Original]));

                    DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));
                }
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // These are captured from the Original version because the detail row is deleted.
                string itemCode = detailRw["ItemCode", DataRowVersion.Original].ToString();
                string batchNo = detailRw["BatchNo", DataRowVersion.Original].ToString();
                string location = detailRw["Location", DataRowVersion.Original].ToString();
                Int64 dtlKey = Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]);

                // First pass: serial rows still attached to the deleted line. An Unchanged row is
                // undone with its current bounds, a Modified row with its Original bounds.
                DataRow[] snRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString());
                foreach (DataRow snRw in snRws)
                {
                    string fromSN = "";
                    string toSN = "";
                    if (snRw.RowState == DataRowState.Unchanged)
                    {
                        fromSN = snRw["FromSerialNo"].ToString();
                        toSN = snRw["ToSerialNo"].ToString();
                    }
                    else if (snRw.RowState == DataRowState.Modified)
                    {
                        fromSN = snRw["FromSerialNo", DataRowVersion.Original].ToString();
                        toSN =snRw["ToSerialNo", DataRowVersion.Original].ToString();
                    }

                    SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location,
                        snRw["Remarks"].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate"]),
                        Convert.ToDBDateTime(snRw["ExpiryDate"]), Convert.ToDBDateTime(snRw["LastSalesDate"]),
                        docKey, dtlKey, Convert.ToDBInt64(snRw["FromDocDtlKey"]), Convert.ToGuid(snRw["Guid"]),
                        snRw["Note"].ToString(), newCostPrice, docDate, false);

                    // Each range is undone in the inverted direction even when it was transferred,
                    // mirroring the add path where ManageSNRange runs for every range.
                    ManageSNRange(fromSN, toSN, info, !isAddStock, isSerialStock, false, false, true);

                    if (info.FromDocDtlKey.HasValue)
                        RemoveSNFromTransfered(fromSN, toSN, itemCode, Convert.ToInt64(info.FromDocDtlKey));

                    // An Added row has no Original version to read a TransKey from, so the
                    // transaction is only deleted for rows loaded earlier.
                    if (snRw.RowState != DataRowState.Added)
                        DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));                    
                }

                // Second pass: already-deleted serial rows are read entirely from their Original
                // version; a Deleted row always has one, so its transaction is deleted without a
                // check.
                snRws = dtblSerialNo.Select("DtlKey = " + dtlKey.ToString(), "", DataViewRowState.Deleted);
                foreach (DataRow snRw in snRws)
                {
                    string fromSN = snRw["FromSerialNo", DataRowVersion.Original].ToString();
                    string toSN = snRw["ToSerialNo", DataRowVersion.Original].ToString();
                    SerialNumberInfo info = new SerialNumberInfo(itemCode, batchNo, location,
                        snRw["Remarks", DataRowVersion.Original].ToString(), Convert.ToDBDateTime(snRw["ManufacturedDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(snRw["ExpiryDate", DataRowVersion.Original]), Convert.ToDBDateTime(snRw["LastSalesDate", DataRowVersion.Original]),
                        docKey, dtlKey, Convert.ToDBInt64(snRw["FromDocDtlKey", DataRowVersion.Original]), Convert.ToGuid(snRw["Guid", DataRowVersion.Original]),
                        snRw["Note", DataRowVersion.Original].ToString(), newCostPrice, System.DBNull.Value, false);

                    ManageSNRange(fromSN, toSN, info, !isAddStock, isSerialStock, false, false, true);

                    if (info.FromDocDtlKey.HasValue)
                        RemoveSNFromTransfered(fromSN, toSN, itemCode, Convert.ToInt64(info.FromDocDtlKey));

                    DeleteSNTrans(Convert.ToInt64(snRw["TransKey", DataRowVersion.Original]));
                }
            }
        }
    }
}
