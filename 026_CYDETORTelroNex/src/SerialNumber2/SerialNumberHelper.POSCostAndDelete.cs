/*
 * Keeps serial-number ranges and their stored transaction records in step with edits to document
 * detail lines, and works out the unit cost to store with each range according to the document
 * type. SaveSerialNoForPOS reads the ADO.NET row state of a POS detail row and of its matching
 * serial-number rows. From those states it decides whether to add, update in place,
 * reverse-and-reapply or remove each range, through ManageSNRange, UpdateSNRange, AddTransferedSN,
 * UpdateSNTransfered, RemoveSNFromTransfered and the SN transaction calls. IsAddStock and the
 * private GetCostValue supply the stock direction and the rate, once from Original and once from
 * Current values. The instance field myDocType drives every switch here, and DeleteSN also sets
 * myIsPOSAllowNegative. The row-state logic only works if these methods run before AcceptChanges
 * is called on the tables, because after that deleted rows are gone and Original values are
 * overwritten.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.SerialNumber2
{
    public partial class SerialNumberHelper
    {
    #region Control SN Function Section
        /// <summary>
        /// Applies one POS detail row's serial-number changes to stock. It first derives old and
        /// new stock directions and rates from the detail row's versions, then handles three cases:
        /// a newly added line, an edited or unchanged line whose serial rows may themselves be
        /// added, edited or deleted, and a deleted line whose ranges must all be reversed.
        /// </summary>
        private void SaveSerialNoForPOS(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo, string location, bool isSync)
        {
            // Both values come from the master's current version and are shared by every
            // SerialNumberInfo built below.
            Int64 docKey = Convert.ToInt64(masterRw["DocKey"]);
            DBDateTime dateCreated = Convert.ToDBDateTime(masterRw["CreatedTime"]);
            bool isConsigment = false; //Don't Have Consignment Feature In POS
            // When the detail row is Deleted, the current-side flags stay false and newRate stays
            // null, because only the Original version can be read from a deleted row.
            bool isPositiveQty = false;
            bool isPositiveQtyOriginalValue = false;
            bool isAddStock = false;
            bool isAddStockOriginalValue = false;
            DBDecimal newRate = DBNull.Value;
            DBDecimal costValue = DBNull.Value;

            // A Modified row has both versions, so the quantity sign, direction and rate are
            // computed for each version and compared later to detect a sign flip.
            if (detailRw.RowState == DataRowState.Modified)
            {
                // For myDocType "OS", a Qty of 3 is positive and IsAddStock returns false, so
                // stock goes out; a Qty of -1 gives true, so stock comes in.
                isPositiveQty = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Current]) > 0;
                isAddStock = IsAddStock(isPositiveQty);
                isPositiveQtyOriginalValue = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Original]) > 0;
                isAddStockOriginalValue = IsAddStock(isPositiveQtyOriginalValue);
                // costValue prices the old (reversed) side in every oldSnInfo, while newRate
                // prices the new side in every snInfo.
                costValue = GetCostValue(masterRw, detailRw, true); //Use Original Data
                newRate = GetCostValue(masterRw, detailRw, false);  //Use Current Data
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // Reading the Current version of a deleted DataRow throws, so only the Original
                // quantity and rate are taken.
                isPositiveQtyOriginalValue = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Original]) > 0;
                isAddStockOriginalValue = IsAddStock(isPositiveQtyOriginalValue);
                costValue = GetCostValue(masterRw, detailRw, true);
            }
            else if ((detailRw.RowState == DataRowState.Unchanged) || (detailRw.RowState == DataRowState.Added))
            {
                // An Added row has no Original version, so the original flags and costValue are
                // copied from the current ones; an Unchanged row's versions are equal anyway.
                isPositiveQty = Convert.ToDecimal(detailRw["Qty", DataRowVersion.Current]) > 0;
                isAddStock = IsAddStock(isPositiveQty);
                isPositiveQtyOriginalValue = isPositiveQty;
                isAddStockOriginalValue = isAddStock;
                newRate = GetCostValue(masterRw, detailRw, false);  //Use Current Data
                costValue = newRate;
            }

            //Add New SerialNo
            if (detailRw.RowState == DataRowState.Added)
            {
                // With only a filter string, Select returns current rows (added, modified,
                // unchanged) and excludes deleted ones; the match is on the detail's DtlKey.
                foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString()))
                {
                    // Describes the new range with the current rate; the trailing arguments are
                    // fixed as false and null here, with isSync passed through.
                    SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                                                                   detailRw["BatchNo"].ToString(),
                                                                   location,
                                                                   sNRow["Remarks"].ToString(),
                                                                   Convert.ToDBDateTime(sNRow["ManufacturedDate"]),
                                                                   Convert.ToDBDateTime(sNRow["ExpiryDate"]),
                                                                   Convert.ToDBDateTime(sNRow["LastSalesDate"]),
                                                                   docKey,
                                                                   Convert.ToInt64(detailRw["DtlKey"]),
                                                                   Convert.ToDBInt64(sNRow["FromDocDtlKey"]),
                                                                   Convert.ToGuid(sNRow["Guid"]),
                                                                   sNRow["Note"].ToString(),
                                                                   newRate,
                                                                   dateCreated,
                                                                   false,
                                                                   null, isSync);

                    // An empty FromDocDtlKey marks a range created on this document, which goes
                    // through ManageSNRange. A value marks serials taken from another document's
                    // detail line; those are linked with AddTransferedSN and recorded by
                    // AddSNTransaction using the row's Count.
                    if (sNRow["FromDocDtlKey"].ToString().Trim().Length == 0)
                    {//Add New SerialNo
                        ManageSNRange(sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), snInfo, isAddStock, false, false, true, true);
                    }
                    else
                    {
                        AddTransferedSN(sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(), Convert.ToInt64(sNRow["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), location);
                        AddSNTransaction(snInfo, sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), Convert.ToInt64(sNRow["Count"]), false);
                    }



                }
                return;
            }

            //Modified Row
            if (detailRw.RowState == DataRowState.Modified || detailRw.RowState == DataRowState.Unchanged)
            {
                // The serial rows live in a separate table, so an Unchanged detail line can still
                // have added, edited or deleted serial rows; this loop handles the current ones
                // and the loop after it handles the deleted ones.
                foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString()))
                {

                    // snInfo is the new state of the range; for an Unchanged detail, newRate was
                    // taken from current data as well.
                    SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                                                                   detailRw["BatchNo"].ToString(),
                                                                   location,
                                                                   sNRow["Remarks"].ToString(),
                                                                   Convert.ToDBDateTime(sNRow["ManufacturedDate"]),
                                                                   Convert.ToDBDateTime(sNRow["ExpiryDate"]),
                                                                   Convert.ToDBDateTime(sNRow["LastSalesDate"]),
                                                                   docKey,
                                                                   Convert.ToInt64(detailRw["DtlKey"]),
                                                                   Convert.ToDBInt64(sNRow["FromDocDtlKey"]),
                                                                   Convert.ToGuid(sNRow["Guid"]),
                                                                   sNRow["Note"].ToString(),
                                                                   newRate,
                                                                   dateCreated,
                                                                   false,
                                                                   null, isSync);

                    //Add New Records
                    if (sNRow.RowState == DataRowState.Added)
                    {
                        // Serial rows added to an existing line are handled exactly like those of
                        // a new line.
                        if (sNRow["FromDocDtlKey"].ToString().Trim().Length == 0)
                        {
                            ManageSNRange(sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), snInfo, isAddStock, false, false, true, true);
                        }
                        else
                        {
                            AddTransferedSN(sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), detailRw["ItemCode"].ToString(), Convert.ToInt64(sNRow["FromDocDtlKey"]), detailRw["BatchNo"].ToString(), location);
                            AddSNTransaction(snInfo, sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), Convert.ToInt64(sNRow["Count"]), false);
                        }
                    }

                    //UnChanged & Modified
                    if (sNRow.RowState == DataRowState.Modified || sNRow.RowState == DataRowState.Unchanged)
                    {
                        // oldSnInfo describes the stored state being replaced, priced with
                        // costValue so the reversal uses the old rate.
                        SerialNumberInfo oldSnInfo = null;
                        if (sNRow.RowState == DataRowState.Modified)
                        {
                            // For an edited serial row, every serial column is read from Original;
                            // ItemCode and BatchNo are also taken from the detail's Original so
                            // that a change of item or batch is undone against the old values.
                            oldSnInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                                                 detailRw["BatchNo", DataRowVersion.Original].ToString(),
                                                                 location,
                                                                 sNRow["Remarks", DataRowVersion.Original].ToString(),
                                                                 Convert.ToDBDateTime(sNRow["ManufacturedDate", DataRowVersion.Original]),
                                                                 Convert.ToDBDateTime(sNRow["ExpiryDate", DataRowVersion.Original]),
                                                                 Convert.ToDBDateTime(sNRow["LastSalesDate", DataRowVersion.Original]),
                                                                 docKey,
                                                                 Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]),
                                                                 Convert.ToDBInt64(sNRow["FromDocDtlKey", DataRowVersion.Original]),
                                                                 Convert.ToGuid(sNRow["Guid", DataRowVersion.Original]),
                                                                 sNRow["Note", DataRowVersion.Original].ToString(),
                                                                 costValue,
                                                                 dateCreated,
                                                                 false,
                                                                 null, isSync);
                        }
                        else
                        {
                            // For an unchanged serial row, the current and original serial columns
                            // are equal, so current values are read; the detail's ItemCode and
                            // BatchNo still come from Original.
                            oldSnInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                                                 detailRw["BatchNo", DataRowVersion.Original].ToString(),
                                                                 location,
                                                                 sNRow["Remarks"].ToString(),
                                                                 Convert.ToDBDateTime(sNRow["ManufacturedDate"]),
                                                                 Convert.ToDBDateTime(sNRow["ExpiryDate"]),
                                                                 Convert.ToDBDateTime(sNRow["LastSalesDate"]),
                                                                 docKey,
                                                                 Convert.ToInt64(detailRw["DtlKey"]),
                                                                 Convert.ToDBInt64(sNRow["FromDocDtlKey"]),
                                                                 Convert.ToGuid(sNRow["Guid"]),
                                                                 sNRow["Note"].ToString(),
                                                                 costValue,
                                                                 dateCreated,
                                                                 false,
                                                                 null, isSync);
                        }

                        //No Transfered
                        if (sNRow["FromDocDtlKey"].ToString().Trim().Length == 0)
                        {
                            // If the quantity sign did not change, the range is rewritten in place
                            // from old to new. An Unchanged detail always takes this path because
                            // both flags were copied from the same value. A sign flip instead
                            // reverses the old range and applies the new one separately.
                            if (isPositiveQtyOriginalValue == isPositiveQty)
                            {
                                UpdateSNRange(Convert.ToInt64(sNRow["TransKey"]), sNRow["FromSerialNo", DataRowVersion.Original].ToString(), sNRow["FromSerialNo", DataRowVersion.Current].ToString(), sNRow["ToSerialNo", DataRowVersion.Original].ToString(), sNRow["ToSerialNo", DataRowVersion.Current].ToString(), isConsigment, false, true, isAddStock, snInfo, oldSnInfo);
                            }
                            else
                            {
                                // Undoes the old range by passing the opposite of its original
                                // direction. For example, OS Qty 2 changed to -2 has an original
                                // isAddStock of false, so true is passed here and isAddStock (now
                                // true) is passed on the next line.
                                ManageSNRange(sNRow["FromSerialNo", DataRowVersion.Original].ToString(), sNRow["ToSerialNo", DataRowVersion.Original].ToString(), oldSnInfo, !isAddStockOriginalValue, isConsigment, false, false, true);
                                ManageSNRange(sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), snInfo, isAddStock, isConsigment, false, false, true);
                                // After the two range calls, the existing transaction record keyed
                                // by TransKey is pointed at the current range and info.
                                UpdateSNTrans(Convert.ToInt64(sNRow["TransKey"]), sNRow["FromSerialNo"].ToString(), sNRow["ToSerialNo"].ToString(), snInfo, false);
                            }

                        }
                        else
                        {
                            // A batch change can only exist on a Modified detail row, since an
                            // Unchanged row's two versions are equal.
                            bool isBatchChanged = false;
                            if (detailRw.RowState == DataRowState.Modified)
                            {
                                // object.Equals compares the boxed values, so DBNull against
                                // DBNull counts as equal and a null-to-value change counts as a
                                // change.
                                if (!object.Equals(detailRw["BatchNo", DataRowVersion.Original], detailRw["BatchNo", DataRowVersion.Current]))
                                {
                                    isBatchChanged = true;
                                }
                            }

                            //Transfered Item With Batch No
                            UpdateSNTransfered(sNRow["FromSerialNo", DataRowVersion.Original].ToString(),
                                               sNRow["FromSerialNo", DataRowVersion.Current].ToString(),
                                               sNRow["ToSerialNo", DataRowVersion.Original].ToString(),
                                               sNRow["ToSerialNo", DataRowVersion.Current].ToString(),
                                               detailRw["ItemCode"].ToString(),
                                               Convert.ToInt64(sNRow["FromDocDtlKey"]),
                                               detailRw["BatchNo"].ToString(),
                                               location,
                                               isBatchChanged);
                            // Like the non-transferred path, the stored transaction is rewritten
                            // to the current range after the transfer link is updated.
                            UpdateSNTrans(Convert.ToInt64(sNRow["TransKey"]), sNRow["FromSerialNo", DataRowVersion.Current].ToString(), sNRow["ToSerialNo", DataRowVersion.Current].ToString(), snInfo, false);
                        }
                    }
                }

                //Deletion SN
                foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString(), "", DataViewRowState.Deleted))
                {
                    // Serial rows deleted from a kept line expose only Original values, so both
                    // the range and its descriptive columns are read from that version.
                    SerialNumberInfo oldSnInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                                                      detailRw["BatchNo", DataRowVersion.Original].ToString(),
                                                                      location,
                                                                      sNRow["Remarks", DataRowVersion.Original].ToString(),
                                                                      Convert.ToDBDateTime(sNRow["ManufacturedDate", DataRowVersion.Original]),
                                                                      Convert.ToDBDateTime(sNRow["ExpiryDate", DataRowVersion.Original]),
                                                                      Convert.ToDBDateTime(sNRow["LastSalesDate", DataRowVersion.Original]),
                                                                      docKey,
                                                                      Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]),
                                                                      Convert.ToDBInt64(sNRow["FromDocDtlKey", DataRowVersion.Original]),
                                                                      Convert.ToGuid(sNRow["Guid", DataRowVersion.Original]),
                                                                      sNRow["Note", DataRowVersion.Original].ToString(),
                                                                      costValue,
                                                                      dateCreated,
                                                                      false,
                                                                      null, isSync);

                    // Own ranges are reversed against the original direction; ranges taken from
                    // another document are detached from that source line instead.
                    if (sNRow["FromDocDtlKey", DataRowVersion.Original].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(sNRow["FromSerialNo", DataRowVersion.Original].ToString(), sNRow["ToSerialNo", DataRowVersion.Original].ToString(), oldSnInfo, !isAddStockOriginalValue, isConsigment, false, false, true);
                    }
                    else
                    {
                        RemoveSNFromTransfered(sNRow["FromSerialNo", DataRowVersion.Original].ToString(),
                                               sNRow["ToSerialNo", DataRowVersion.Original].ToString(),
                                               detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                               Convert.ToInt64(sNRow["FromDocDtlKey", DataRowVersion.Original]));
                    }

                    // The transaction record is removed by its original TransKey after the stock
                    // side has been reversed.
                    DeleteSNTrans(Convert.ToInt64(sNRow["TransKey", DataRowVersion.Original]));
                }
                return;
            }

            //Row Delete From Transaction
            if (detailRw.RowState == DataRowState.Deleted)
            {
                // The detail row is deleted, so its item, batch and key can only be read from
                // Original; reading detailRw["DtlKey"] directly, as the other branches do, would
                // throw.
                string oldItemCode = detailRw["ItemCode", DataRowVersion.Original].ToString();
                string oldBatchNo = detailRw["BatchNo", DataRowVersion.Original].ToString();
                Int64 detialKey = Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]);


                // First pass: serial rows of the deleted line that are still current. Their ranges
                // must be reversed too, because the whole line is gone.
                foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detialKey.ToString()))
                {
                    string oldFrmSnNo = "";
                    string oldToSnNo = "";
                    // An unchanged row's current range is its stored range; an edited row's stored
                    // range is its Original one. Added rows are skipped because nothing was stored
                    // for them and they have no Original TransKey.
                    if (sNRow.RowState == DataRowState.Unchanged)
                    {
                        oldFrmSnNo = sNRow["FromSerialNo"].ToString();
                        oldToSnNo = sNRow["ToSerialNo"].ToString();
                    }
                    else if (sNRow.RowState == DataRowState.Modified)
                    {
                        oldFrmSnNo = sNRow["FromSerialNo", DataRowVersion.Original].ToString();
                        oldToSnNo = sNRow["ToSerialNo", DataRowVersion.Original].ToString();
                    }
                    else
                    {
                        continue;
                    }
                    // Unlike the range fields, the descriptive columns here are read from the
                    // current version even for edited rows.
                    SerialNumberInfo oldSnInfo = new SerialNumberInfo(oldItemCode,
                                                                      oldBatchNo,
                                                                      location,
                                                                      sNRow["Remarks"].ToString(),
                                                                      Convert.ToDBDateTime(sNRow["ManufacturedDate"]),
                                                                      Convert.ToDBDateTime(sNRow["ExpiryDate"]),
                                                                      Convert.ToDBDateTime(sNRow["LastSalesDate"]),
                                                                      docKey,
                                                                      detialKey,
                                                                      Convert.ToDBInt64(sNRow["FromDocDtlKey"]),
                                                                      Convert.ToGuid(sNRow["Guid"]),
                                                                      sNRow["Note"].ToString(),
                                                                      costValue,
                                                                      dateCreated,
                                                                      false,
                                                                      null, isSync);
                    if (sNRow["FromDocDtlKey"].ToString().Trim().Length == 0)
                    {
                        // Reversal uses the opposite of the line's original direction, as in the
                        // other removal paths.
                        ManageSNRange(oldFrmSnNo, oldToSnNo, oldSnInfo, !isAddStockOriginalValue, isConsigment, false, false, true);
                    }
                    else
                    {
                        RemoveSNFromTransfered(oldFrmSnNo, oldToSnNo, oldItemCode, Convert.ToInt64(sNRow["FromDocDtlKey"]));
                    }
                    if (sNRow.RowState != DataRowState.Added)
                    {
                        // Removes the stored transaction using the Original TransKey.
                        DeleteSNTrans(Convert.ToInt64(sNRow["TransKey", DataRowVersion.Original]));
                    }


                }

                //Delete Row
                foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detialKey.ToString(), "", DataViewRowState.Deleted))
                {
                    // Second pass: serial rows already deleted from the table; only their Original
                    // values are readable.
                    string oldSnFrm = sNRow["FromSerialNo", DataRowVersion.Original].ToString();
                    string oldSnTo = sNRow["ToSerialNo", DataRowVersion.Original].ToString();

                    SerialNumberInfo oldSnInfo = new SerialNumberInfo(oldItemCode,
                                                                      oldBatchNo,
                                                                      location,
                                                                      sNRow["Remarks", DataRowVersion.Original].ToString(),
                                                                      Convert.ToDBDateTime(sNRow["ManufacturedDate", DataRowVersion.Original]),
                                                                      Convert.ToDBDateTime(sNRow["ExpiryDate", DataRowVersion.Original]),
                                                                      Convert.ToDBDateTime(sNRow["LastSalesDate", DataRowVersion.Original]),
                                                                      docKey,
                                                                      detialKey,
                                                                      Convert.ToDBInt64(sNRow["FromDocDtlKey", DataRowVersion.Original]),
                                                                      Convert.ToGuid(sNRow["Guid", DataRowVersion.Original]),
                                                                      sNRow["Note", DataRowVersion.Original].ToString(),
                                                                      costValue,
                                                                      dateCreated,
                                                                      false,
                                                                      null, isSync);
                    if (sNRow["FromDocDtlKey", DataRowVersion.Original].ToString().Trim().Length == 0)
                    {
                        ManageSNRange(oldSnFrm, oldSnTo, oldSnInfo, !isAddStockOriginalValue, isConsigment, false, false, true);
                    }
                    else
                    {
                        RemoveSNFromTransfered(oldSnFrm, oldSnTo, oldItemCode, Convert.ToInt64(sNRow["FromDocDtlKey", DataRowVersion.Original]));
                    }
                    // Each deleted range's transaction record is removed after its stock effect is
                    // undone.
                    DeleteSNTrans(Convert.ToInt64(sNRow["TransKey", DataRowVersion.Original]));
                }
            }

        }
        /// <summary>
        /// Gives the stock direction for consignment quantities. For document type "SG" (compared
        /// case-insensitively) it returns isConsig unchanged; for every other type it returns the
        /// inverse. For example, isConsig true gives true for "sg" and false for "DO".
        /// </summary>
        private bool IsAddStockForConsignment(bool isConsig)
        {
            //Special Process For SGReversal
            if (string.Compare(myDocType, "SG", true) == 0)
            {

                if (isConsig)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            if (isConsig)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Maps the quantity sign to a stock direction by myDocType. For the first group a positive
        /// quantity removes stock, so IV with Qty 5 gives false and IV with Qty -1 gives true. The
        /// second group and any unlisted type return the sign as is, so GR with Qty 5 gives true.
        /// </summary>
        private bool IsAddStock(bool isPostiveQty)
        {
            switch (myDocType)
            {
                case "IV":
                case "CS":
                case "DO":
                case "DN":
                case "PR":
                case "GT":
                case "SI":
                case "WO":
                case "AS":
                case "OS":
                    return !isPostiveQty;
                case "PI":
                case "CP":
                case "GR":
                case "CN":
                case "DR":
                case "SA":
                case "SR":
                    return isPostiveQty;
                default:
                    return isPostiveQty;
            }
        }
        /// <summary>
        /// Public entry point for the rate from current values, with special cases for a missing
        /// master row and for AS and OB documents.
        /// </summary>
        public DBDecimal GetCostValue(DataRow masterRow,DataRow dtlRow)
        {
            if (masterRow == null)
            {
                // These six types read CurrencyRate from masterRow in the private overload, so
                // with no master row they return null here instead. Other types fall through even
                // when masterRow is null.
                if (myDocType == "CP" || myDocType == "PI" || myDocType == "GR" || myDocType == "IV" || myDocType == "DN" || myDocType == "CS")
                {
                    return DBNull.Value;
                }

            }
            // For AS documents that carry a NetTotal column, the rate is the net total per unit;
            // for example, NetTotal 120 and Qty 4 give 30.
            if (myDocType == "AS" && dtlRow.Table.Columns.Contains("NetTotal"))
            {
                return Convert.ToDecimal(dtlRow["NetTotal"]) / Convert.ToDecimal(dtlRow["Qty"]);
            }
            else if (myDocType == "OB")
            {
                // OB documents take the detail row's Cost column as it stands, null or not.
                return Convert.ToDBDecimal(dtlRow["Cost"]);
            }
            else
            {
                // Every other type uses the private overload with current (not original) values.
                return GetCostValue(masterRow, dtlRow, false);
            }
         
        }
        /// <summary>
        /// Computes a per-unit cost for the detail row from either its Original or its Current
        /// values, depending on originalValue. Purchase types give a landed cost per smallest unit,
        /// SR/CN/SA divide UnitCost by the item's UOM rate, outgoing sales types price only
        /// negative quantities, and OS prices only transfers; any other type returns null.
        /// </summary>
        private DBDecimal GetCostValue(DataRow masterRow, DataRow dtlRow, bool originalValue)
        {
            decimal smallestQty = 0;
            decimal currencyRate, subTotalExTax,unitPrice, foreignChages, localCharges, duty;
            decimal invUom2SmallestFactor = 1;
            decimal rate;
            switch (myDocType)
            {
                case "CP":
                case "PI":
                case "GR":
                    {
                        currencyRate = 0;
                        subTotalExTax = 0;
                        unitPrice = 0;
                        foreignChages = 0;
                        localCharges = 0;
                        duty = 0;
                        if (originalValue)
                        {
                            smallestQty = Convert.ToDecimal(dtlRow["SmallestQty", DataRowVersion.Original]);
                            // Only a Modified master row is read in its Original version, because
                            // an Added master row has no Original version and reading one would
                            // throw.
                            if (masterRow.RowState == DataRowState.Modified)
                            {
                                currencyRate = Convert.ToDecimal(masterRow["CurrencyRate", DataRowVersion.Original]);
                            }
                            else
                            {
                                currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                            }

                            subTotalExTax = Convert.ToDecimal(dtlRow["SubTotalExTax", DataRowVersion.Original]);
                            unitPrice = Convert.ToDecimal(dtlRow["UnitPrice", DataRowVersion.Original]);
                            foreignChages = Convert.ToDecimal(dtlRow["ForeignCharges", DataRowVersion.Original]);
                            localCharges = Convert.ToDecimal(dtlRow["LocalCharges", DataRowVersion.Original]);
                            duty = Convert.ToDecimal(dtlRow["Duty", DataRowVersion.Original]);
                        }
                        else
                        {
                            smallestQty = Convert.ToDecimal(dtlRow["SmallestQty"]);
                            currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                            subTotalExTax = Convert.ToDecimal(dtlRow["SubTotalExTax"]);
                            unitPrice = Convert.ToDecimal(dtlRow["UnitPrice"]);
                            foreignChages = Convert.ToDecimal(dtlRow["ForeignCharges"]);
                            localCharges = Convert.ToDecimal(dtlRow["LocalCharges"]);
                            duty = Convert.ToDecimal(dtlRow["Duty"]);

                        }

                        decimal value;
                        // With no smallest quantity to divide by, the unit price plus foreign
                        // charges is converted and the local charges and duty are added undivided.
                        if (smallestQty == 0)
                        {
                            value = ((unitPrice + foreignChages) * currencyRate) + localCharges + duty;
                        }
                        else
                        {
                            // Landed cost per smallest unit. For example, SubTotalExTax 100,
                            // ForeignCharges 10, CurrencyRate 2, LocalCharges 5, Duty 15 and
                            // SmallestQty 10 give ((110 × 2) + 5 + 15) / 10 = 24.
                            value = (((subTotalExTax + foreignChages) * currencyRate) + localCharges + duty) / smallestQty;
                        }
                        return value;
                    }
                // UnitCost is divided by the rate InvoicingHelper.GetItemRate returns for the item
                // and UOM; for example, UnitCost 24 with a rate of 12 gives 2.
                case "SR":
                case "CN":
                    if (originalValue)
                    {
                        rate = InvoicingHelper.GetItemRate(myDBSetting, dtlRow["ItemCode", DataRowVersion.Original].ToString(), dtlRow["UOM", DataRowVersion.Original].ToString());
                        if (rate != 0)
                        {
                            return Convert.ToDBDecimal(dtlRow["UnitCost", DataRowVersion.Original]) / rate;
                        }
                    }
                    else
                    {
                        rate = InvoicingHelper.GetItemRate(myDBSetting, dtlRow["ItemCode"].ToString(), dtlRow["UOM"].ToString());
                        if (rate != 0)
                        {
                            return Convert.ToDBDecimal(dtlRow["UnitCost"]) / rate;
                        }
                    }
                    // A zero rate would make the division fail, so 0 is returned instead.
                    return (decimal)0;
                // SA uses the same UnitCost / rate formula, but only when Qty is above zero; zero
                // or negative quantities return null.
                case "SA":
                    if (originalValue)
                    {
                        smallestQty = Convert.ToDecimal(dtlRow["Qty", DataRowVersion.Original]);
                    }
                    else
                    {
                        smallestQty = Convert.ToDecimal(dtlRow["Qty"]);
                    }
                    if (smallestQty > 0)
                    {
                        if (originalValue)
                        {
                            rate = InvoicingHelper.GetItemRate(myDBSetting, dtlRow["ItemCode", DataRowVersion.Original].ToString(), dtlRow["UOM", DataRowVersion.Original].ToString());
                            if (rate != 0)
                            {
                                return Convert.ToDBDecimal(dtlRow["UnitCost", DataRowVersion.Original]) / rate;
                            }
                        }
                        else
                        {
                            rate = InvoicingHelper.GetItemRate(myDBSetting, dtlRow["ItemCode"].ToString(), dtlRow["UOM"].ToString());
                            if (rate != 0)
                            {
                                return Convert.ToDBDecimal(dtlRow["UnitCost"]) / rate;
                            }
                        }
                        return (decimal)0;
                    }
                    else
                    {
                        return DBNull.Value;
                    }
                // For sales-type documents a cost is derived only for negative quantities, that is
                // returns; positive sales return null.
                case "IV":
                case "DN":
                case "CS":
                    if (originalValue)
                    {
                        smallestQty = Convert.ToDecimal(dtlRow["SmallestQty", DataRowVersion.Original]);
                        // invUom2SmallestFactor is the number of smallest units per document unit,
                        // and it stays 1 when Qty is zero so the division is avoided.
                        if (Convert.ToDecimal(dtlRow["Qty", DataRowVersion.Original]) != 0)
                        {
                            invUom2SmallestFactor = smallestQty / Convert.ToDecimal(dtlRow["Qty", DataRowVersion.Original]);
                        }
                        unitPrice = Convert.ToDecimal(dtlRow["UnitPrice", DataRowVersion.Original]);
                        if (masterRow.RowState == DataRowState.Modified)
                        {
                            currencyRate = Convert.ToDecimal(masterRow["CurrencyRate", DataRowVersion.Original]);
                        }
                        else
                        {
                            currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                        }

                    }
                    else
                    {
                        smallestQty = Convert.ToDecimal(dtlRow["SmallestQty"]);
                        if (Convert.ToDecimal(dtlRow["Qty"]) != 0)
                        {
                            invUom2SmallestFactor = smallestQty / Convert.ToDecimal(dtlRow["Qty"]);
                        }
                        unitPrice = Convert.ToDecimal(dtlRow["UnitPrice"]);
                        currencyRate = Convert.ToDecimal(masterRow["CurrencyRate"]);
                    }

                    if (smallestQty < 0)
                    {
                        decimal value;
                        if (invUom2SmallestFactor > 0)
                        {
                            // For example, Qty -2 with SmallestQty -24 gives a factor of 12;
                            // UnitPrice 60 at CurrencyRate 1 then gives 5 per smallest unit.
                            value = (unitPrice * currencyRate) / invUom2SmallestFactor;
                        }
                        else
                        {
                            value = (unitPrice * currencyRate);
                        }
                        return value;
                    }
                    else
                    {
                        return DBNull.Value;
                    }
                case "OS":
                    // The existing "T" test picks transfer stock-ins, whose UnitPrice becomes the
                    // cost; both columns are read from the same version chosen by originalValue.
                    if (dtlRow["TypeOfStockIn", originalValue ? DataRowVersion.Original : DataRowVersion.Current].ToString() == "T") //Transfer
                    {
                        return (DBDecimal)Convert.ToDecimal(dtlRow["UnitPrice", originalValue ? DataRowVersion.Original : DataRowVersion.Current]);
                    }
                    else
                    {
                        return DBNull.Value;
                    }
                default:
                    return DBNull.Value;
            }
        }
        /// <summary>
        /// Looks up a stored cost by location, item and serial number, and only for ST documents.
        /// It takes the Cost from the first row GetItemSerialNoDtlTable returns, or null when no
        /// row is found.
        /// </summary>
        public DBDecimal GetCostValue(string getCostLocation, string itemCode, string serialNo)
        {
            switch (myDocType)
            {
                case "ST":
                    DataTable dtbl = GetItemSerialNoDtlTable(serialNo, itemCode, getCostLocation);
                    if (dtbl.Rows.Count > 0)
                    {
                        return Convert.ToDBDecimal(dtbl.Rows[0]["Cost"]);
                    }
                    else
                    {
                        return DBNull.Value;
                    }
                default:
                    return DBNull.Value;
            }
        }
        /// <summary>
        /// Gives the rate to use when deleting or cancelling: 0 for the purchase and
        /// adjustment-style types listed, and null for every other type.
        /// </summary>
        private DBDecimal GetCostValueForDeleteCancelAction()
        {
            switch (myDocType)
            {
                case "CP":
                case "PI":
                case "GR":
                case "SR":
                case "SA":
                    return (decimal)0;
                default:
                    return DBNull.Value;
            }
        }

        /// <summary>
        /// Reverses the stock effect of a consignment detail line's serial ranges and deletes their
        /// transaction records. When isCancelled is true, only the records are deleted and the
        /// range call is skipped.
        /// </summary>
        public void DeleteSerialNoForConsignment(DataRow detailRw, DataTable dtblSerialNo, bool isCancelled, bool isUsingPostToCsgn)
        {
            // The direction is based on OutQty, truncated to an integer, rather than on Qty.
            bool isConsgnPositive = Convert.ToInt64(detailRw["OutQty"]) > 0;
            // The consignment direction is inverted to undo it. For example, on a non-SG document
            // OutQty 5 is positive, IsAddStockForConsignment(true) returns false, and isAddStock
            // becomes true, so the range is added back to stock.
            bool isAddStock = !IsAddStockForConsignment(isConsgnPositive);
            foreach (DataRow sNRow in dtblSerialNo.Select("DtlKey = " + detailRw["DtlKey"].ToString()))
            {
                string snFrm = sNRow["FromSerialNo"].ToString();
                string snTo = sNRow["ToSerialNo"].ToString();
                // Location and DocKey come from the detail row itself. The source-line key, rate
                // and created date are passed empty, and isUsingPostToCsgn is passed in place of
                // the null used by the POS path.
                SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                                                               detailRw["BatchNo"].ToString(),
                                                               detailRw["Location"].ToString(),
                                                               sNRow["Remarks"].ToString(),
                                                               Convert.ToDBDateTime(sNRow["ManufacturedDate"]),
                                                               Convert.ToDBDateTime(sNRow["ExpiryDate"]),
                                                               Convert.ToDBDateTime(sNRow["LastSalesDate"]),
                                                               Convert.ToInt64(detailRw["DocKey"]),
                                                               Convert.ToInt64(detailRw["DtlKey"]),
                                                               null,
                                                               Convert.ToGuid(sNRow["Guid"]),
                                                               sNRow["Note"].ToString(),
                                                               DBNull.Value,
                                                               DBNull.Value,
                                                               false,
                                                               isUsingPostToCsgn, false);
                // isCancelled is always false inside this branch, so the value passed to
                // ManageSNRange here is false.
                if (!isCancelled)
                {
                    ManageSNRange(snFrm, snTo, snInfo, isAddStock, isCancelled, true, false, false);
                }
                // TransKey is read from the Original version, which an Added serial row does not
                // have.
                DeleteSNTrans(Convert.ToInt64(sNRow["TransKey", DataRowVersion.Original]));
            }
        }
        /// <summary>
        /// Overload for non-POS callers that need the post-to-consignment flag: empty location, POS
        /// negative stock off and no sync.
        /// </summary>
        public void DeleteSN(long docKey, DataRow detailRow, DataTable dtblSerialNo, bool isCancelled, bool isPostToStock, bool isUsingPostToCsgn)
        {
            DeleteSN(docKey, detailRow, dtblSerialNo, isCancelled, isPostToStock, "", false, isUsingPostToCsgn, false);
        }
        /// <summary>
        /// Overload for the plain case: same as above with the consignment flag also false.
        /// </summary>
        public void DeleteSN(long docKey, DataRow detailRow, DataTable dtblSerialNo, bool isCancelled, bool isPostToStock)
        {
            DeleteSN(docKey, detailRow, dtblSerialNo, isCancelled, isPostToStock, "", false, false, false);
        }
        /// <summary>
        /// Sends serial-number deletion to the routine for the document's group. location and
        /// isPOSSync are used only by the OS route, and isUsingPostCsgn only by the general route.
        /// </summary>
        public void DeleteSN(long docKey, DataRow detailRow, DataTable dtblSerialNo, bool isCancelled, bool isPostToStock, string location, bool isPOSAllowNegative, bool isUsingPostCsgn, bool isPOSSync)
        {
            // Stored on the instance before dispatch and not reset afterwards, so the value stays
            // in place for later calls on this helper.
            myIsPOSAllowNegative = isPOSAllowNegative;
            // General types, stock-return types and OS each have their own deletion routine; any
            // myDocType not listed, such as "SG" or "ST", leaves the serial numbers untouched.
            switch (myDocType)
            {
                case "IV":
                case "CS":
                case "DO":
                case "GR":
                case "DN":
                case "PI":
                case "CP":
                case "SA":
                case "SI":
                case "SR":
                case "WO":
                case "AS":
                    this.DeleteSNForGeneral(docKey, detailRow, dtblSerialNo, isCancelled, isPostToStock, isUsingPostCsgn);
                    break;
                case "CN":
                case "DR":
                case "PR":
                case "GT":
                    this.DeleteSNForStockReturn(docKey, detailRow, dtblSerialNo, isCancelled, isPostToStock);
                    break;
                case "OS": //POS
                    this.DeleteSNForPOS(docKey, detailRow, dtblSerialNo, isCancelled, isPostToStock, location, isPOSSync);
                    break;
            }
        }
    #endregion Control SN Function Section
    }
}
