/*
 * Saves the serial-number ranges attached to document detail rows, and recalculates detail costs
 * from the recorded cost of each serial number. SaveSerialNo picks a save routine from the
 * document type in myDocType. SaveSerialNoForConsignment reads the DataRowState and the original
 * and current versions of a detail row and its serial rows. From these it decides whether each
 * range is posted with ManageSNRange, changed with UpdateSNRange, or reversed with ManageSNRange
 * and then removed with DeleteSNTrans. GetTotalCostBySN expands each From–To range into single
 * serial strings and sums their stored cost at a location. It then blends that sum with a
 * proportional share of the existing cost for the quantity not covered by serials. Serial rows are
 * tied to a detail row only by a "DtlKey = n" filter on the serial table.
 */
#region Using namespace
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;

using Convert = CYDETOR.Data.Convert;
#endregion

namespace CYDETOR.TelroNex.SerialNumber2
{
    public partial class SerialNumberHelper
    {
        #region Public function
        #region SaveSerialNoForConsignment
        /// <summary>
        /// Posts or reverses the serial ranges of one consignment detail row, choosing the work by
        /// the row's state: Added posts every range, Modified posts, updates or reverses each range
        /// by its own state, and Deleted reverses all of them.
        /// </summary>
        public void SaveSerialNoForConsignment(DataRow detailRw, DataTable dtblSerialNo, DBDateTime docDate, bool isUsingPostToCsgn)
        {
            // isHold and isAddStockForCN stay false and currentUnitCost stays DBNull throughout,
            // so every ManageSNRange and UpdateSNRange call here gets those values.
            bool isHold = false;
            bool currentIsStockOut = false;
            bool originalIsStockOut = false;
            bool isAddStockForConsignment = false;
            bool isAddStockForConsignmentOld = false;
            bool isMovementToCSGN = false;
            bool isAddStockForCN = false;
            DBDecimal currentUnitCost = DBNull.Value;
            if (detailRw.RowState == DataRowState.Added || detailRw.RowState == DataRowState.Modified || detailRw.RowState == DataRowState.Unchanged)
            {
                // A positive OutQty on the current version marks the line as stock going out; the
                // direction flag is derived from it.
                currentIsStockOut = Convert.ToInt64(detailRw["OutQty"]) > 0;
                isAddStockForConsignment = IsAddStockForConsignment(currentIsStockOut);
                if (isAddStockForConsignment)
                    isMovementToCSGN = true;
                else
                    isMovementToCSGN = false;
            }
            // For Modified rows this block runs after the one above and overwrites
            // isMovementToCSGN, so the movement flag follows the original version while
            // isAddStockForConsignment still follows the current one.
            if (detailRw.RowState == DataRowState.Modified || detailRw.RowState == DataRowState.Deleted)
            {
                // Deleted rows only have an Original version; reading the default version of a
                // deleted DataRow throws, which is why Original is named here and in the Deleted
                // branch.
                originalIsStockOut = Convert.ToInt64(detailRw["OutQty", DataRowVersion.Original]) > 0;
                isAddStockForConsignmentOld = IsAddStockForConsignment(originalIsStockOut);
                if (isAddStockForConsignmentOld)
                    isMovementToCSGN = true;
                else
                    isMovementToCSGN = false;
            }
            if (detailRw.RowState == DataRowState.Added)
            {
                // Select with only a filter returns current rows (Added, Modified, Unchanged), so
                // rows already deleted from the serial table are not posted here.
                string dtlSelect = "DtlKey = " + detailRw["DtlKey"].ToString();
                foreach (DataRow drSN in dtblSerialNo.Select(dtlSelect))
                {
                    SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                        detailRw["BatchNo"].ToString(),
                        detailRw["Location"].ToString(),
                        drSN["Remarks"].ToString(),
                        Convert.ToDBDateTime(drSN["ManufacturedDate"]),
                        Convert.ToDBDateTime(drSN["ExpiryDate"]),
                        Convert.ToDBDateTime(drSN["LastSalesDate"]),
                        Convert.ToInt64(detailRw["DocKey"]),
                        Convert.ToInt64(detailRw["DtlKey"]),
                        null,
                        Convert.ToGuid(drSN["Guid"]),
                        drSN["Note"].ToString(),
                        currentUnitCost,
                        docDate,
                        isMovementToCSGN,
                        isUsingPostToCsgn,
                        false);

                    // The fourth argument carries the current direction; the two trues are passed
                    // together on the posting path, while the reversal calls below pass true,
                    // false.
                    ManageSNRange(drSN["FromSerialNo"].ToString(), drSN["ToSerialNo"].ToString(), snInfo, isAddStockForConsignment, isHold, true, true, isAddStockForCN);        
                }
            }
            else if (detailRw.RowState == DataRowState.Modified)
            {
                string dtlSelect = "DtlKey = " + detailRw["DtlKey"].ToString();
                foreach (DataRow drSN in dtblSerialNo.Select(dtlSelect))
                {
                    SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode"].ToString(),
                        detailRw["BatchNo"].ToString(),
                        detailRw["Location"].ToString(),
                        drSN["Remarks"].ToString(),
                        Convert.ToDBDateTime(drSN["ManufacturedDate"]),
                        Convert.ToDBDateTime(drSN["ExpiryDate"]),
                        Convert.ToDBDateTime(drSN["LastSalesDate"]),
                        Convert.ToInt64(detailRw["DocKey"]),
                        Convert.ToInt64(detailRw["DtlKey"]),
                        null,
                        Convert.ToGuid(drSN["Guid"]),
                        drSN["Note"].ToString(),
                        currentUnitCost,
                        docDate,
                        isMovementToCSGN,
                        isUsingPostToCsgn,
                        false);

                    // A serial row added under an existing detail is posted like a new line, while
                    // existing rows are updated in place through their TransKey.
                    if (drSN.RowState == DataRowState.Added)
                        ManageSNRange(drSN["FromSerialNo"].ToString(), drSN["ToSerialNo"].ToString(), snInfo, isAddStockForConsignment, isHold, true, true, isAddStockForCN);
                    else if (drSN.RowState == DataRowState.Modified || drSN.RowState == DataRowState.Unchanged)
                    {
                        // snInfoOld describes the range as it was stored. For a Modified serial
                        // row every serial field comes from Original. For an Unchanged one, only
                        // the detail's ItemCode, BatchNo and Location come from Original, because
                        // only the detail may have changed.
                        SerialNumberInfo snInfoOld = null;
                        if (drSN.RowState == DataRowState.Modified)
                        {
                            snInfoOld = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(),
                                detailRw["Location", DataRowVersion.Original].ToString(),
                                drSN["Remarks", DataRowVersion.Original].ToString(),
                                Convert.ToDBDateTime(drSN["ManufacturedDate", DataRowVersion.Original]),
                                Convert.ToDBDateTime(drSN["ExpiryDate", DataRowVersion.Original]),
                                Convert.ToDBDateTime(drSN["LastSalesDate", DataRowVersion.Original]),
                                Convert.ToInt64(detailRw["DocKey"]),
                                Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]),
                                Convert.ToDBInt64(drSN["FromDocDtlKey", DataRowVersion.Original]),
                                Convert.ToGuid(drSN["Guid", DataRowVersion.Original]),
                                drSN["Note", DataRowVersion.Original].ToString(),
                                currentUnitCost,
                                docDate,
                                isMovementToCSGN,
                                isUsingPostToCsgn,
                                false);
                        }
                        else
                        {
                            snInfoOld = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                                detailRw["BatchNo", DataRowVersion.Original].ToString(),
                                detailRw["Location", DataRowVersion.Original].ToString(),
                                drSN["Remarks"].ToString(),
                                Convert.ToDBDateTime(drSN["ManufacturedDate"]),
                                Convert.ToDBDateTime(drSN["ExpiryDate"]),
                                Convert.ToDBDateTime(drSN["LastSalesDate"]),
                                Convert.ToInt64(detailRw["DocKey"]),
                                Convert.ToInt64(detailRw["DtlKey"]),
                                Convert.ToDBInt64(drSN["FromDocDtlKey"]),
                                Convert.ToGuid(drSN["Guid"]),
                                drSN["Note"].ToString(),
                                currentUnitCost,
                                docDate,
                                isMovementToCSGN,
                                isUsingPostToCsgn,
                                false);
                        }
                        // Both the old and new From and To values are passed with both info
                        // objects, so UpdateSNRange can move the range. For an Unchanged serial
                        // row, Original and current are equal.
                        UpdateSNRange(Convert.ToInt64(drSN["TransKey"]), drSN["FromSerialNo", DataRowVersion.Original].ToString(), drSN["FromSerialNo"].ToString(),
                                    drSN["ToSerialNo", DataRowVersion.Original].ToString(), drSN["ToSerialNo"].ToString(),
                                    isHold, true, false, isAddStockForConsignment, snInfo, snInfoOld);
                    }
                }
                // DataViewRowState.Deleted picks out the serial rows removed during editing. They
                // are reversed with the negated original direction, then their stored transaction
                // is deleted.
                foreach (DataRow drSN in dtblSerialNo.Select(dtlSelect, "", DataViewRowState.Deleted))
                {
                    // docDate is DBNull and the movement flag is false for reversals, unlike the
                    // posting calls above.
                    SerialNumberInfo snInfo = new SerialNumberInfo(detailRw["ItemCode", DataRowVersion.Original].ToString(),
                        detailRw["BatchNo", DataRowVersion.Original].ToString(),
                        detailRw["Location", DataRowVersion.Original].ToString(),
                        drSN["Remarks", DataRowVersion.Original].ToString(),
                        Convert.ToDBDateTime(drSN["ManufacturedDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(drSN["ExpiryDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(drSN["LastSalesDate", DataRowVersion.Original]),
                        Convert.ToInt64(detailRw["DocKey", DataRowVersion.Original]),
                        Convert.ToInt64(detailRw["DtlKey"]),
                        null,
                        Convert.ToGuid(drSN["Guid", DataRowVersion.Original]),
                        drSN["Note", DataRowVersion.Original].ToString(),
                        currentUnitCost,
                        DBNull.Value,
                        false,
                        isUsingPostToCsgn,
                        false);

                    // Negating isAddStockForConsignmentOld reverses the stock effect the range had
                    // when it was saved.
                    ManageSNRange(drSN["FromSerialNo", DataRowVersion.Original].ToString(), drSN["ToSerialNo", DataRowVersion.Original].ToString(), snInfo, !isAddStockForConsignmentOld, isHold, true, false, isAddStockForCN);
                    DeleteSNTrans(Convert.ToInt64(drSN["TransKey", DataRowVersion.Original]));
                }
            }
            else if (detailRw.RowState == DataRowState.Deleted)
            {
                // The detail is deleted, so its key fields are read once from Original and reused
                // for every serial row.
                string itemCode = detailRw["ItemCode", DataRowVersion.Original].ToString();
                string batchNo = detailRw["BatchNo", DataRowVersion.Original].ToString();
                string location = detailRw["Location", DataRowVersion.Original].ToString();
                long dtlKey = Convert.ToInt64(detailRw["DtlKey", DataRowVersion.Original]);

                string dtlSelect = "DtlKey = " + dtlKey.ToString();
                foreach (DataRow drSN in dtblSerialNo.Select(dtlSelect))
                {
                    SerialNumberInfo snInfo = new SerialNumberInfo(itemCode,
                        batchNo,
                        location,
                        drSN["Remarks"].ToString(),
                        Convert.ToDBDateTime(drSN["ManufacturedDate"]),
                        Convert.ToDBDateTime(drSN["ExpiryDate"]),
                        Convert.ToDBDateTime(drSN["LastSalesDate"]),
                        Convert.ToInt64(detailRw["DocKey", DataRowVersion.Original]),
                        Convert.ToInt64(dtlKey),
                        null,
                        Convert.ToGuid(drSN["Guid"]),
                        drSN["Note"].ToString(),
                        currentUnitCost,
                        DBNull.Value,
                        false,
                        isUsingPostToCsgn,
                        false);
                    // Current serial rows under a deleted detail: Unchanged rows use their current
                    // range, Modified rows their original (stored) range, and Added rows are
                    // skipped by continue because nothing was stored for them.
                    string sFromSN = "";
                    string sToSN = "";
                    if (drSN.RowState == DataRowState.Unchanged)
                    {
                        sFromSN = drSN["FromSerialNo"].ToString();
                        sToSN = drSN["ToSerialNo"].ToString();
                    }
                    else if (drSN.RowState == DataRowState.Modified)
                    {
                        sFromSN = drSN["FromSerialNo", DataRowVersion.Original].ToString();
                        sToSN = drSN["ToSerialNo", DataRowVersion.Original].ToString();
                    }
                    else
                        continue;
                    ManageSNRange(sFromSN, sToSN, snInfo, !isAddStockForConsignmentOld, isHold, true, false, isAddStockForCN);
                    // TransKey is read from Original, which exists for both Unchanged and Modified
                    // rows.
                    DeleteSNTrans(Convert.ToInt64(drSN["TransKey", DataRowVersion.Original]));
                }
                // Serial rows already deleted under the deleted detail are reversed too, so no
                // stored range of the line is left behind.
                foreach (DataRow drSN in dtblSerialNo.Select(dtlSelect, "", DataViewRowState.Deleted))
                {
                    SerialNumberInfo snInfo = new SerialNumberInfo(itemCode,
                        batchNo,
                        location,
                        drSN["Remarks", DataRowVersion.Original].ToString(),
                        Convert.ToDBDateTime(drSN["ManufacturedDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(drSN["ExpiryDate", DataRowVersion.Original]),
                        Convert.ToDBDateTime(drSN["LastSalesDate", DataRowVersion.Original]),
                        Convert.ToInt64(detailRw["DocKey", DataRowVersion.Original]),
                        Convert.ToInt64(dtlKey),
                        null,
                        Convert.ToGuid(drSN["Guid", DataRowVersion.Original]),
                        drSN["Note", DataRowVersion.Original].ToString(),
                        currentUnitCost,
                        DBNull.Value,
                        false,
                        isUsingPostToCsgn,
                        false);

                    string sFromSN = drSN["FromSerialNo", DataRowVersion.Original].ToString();
                    string sToSN = drSN["ToSerialNo", DataRowVersion.Original].ToString();
                    ManageSNRange(sFromSN, sToSN, snInfo, !isAddStockForConsignmentOld, isHold, true, false, isAddStockForCN);
                    DeleteSNTrans(Convert.ToInt64(drSN["TransKey", DataRowVersion.Original]));
                }
            }
            return;
        }
        #endregion
        #region GetTotalCostBySN
        /// <summary>
        /// Uses an empty POS location; that value is only read on the "OS" path.
        /// </summary>
        public void GetTotalCostBySN(DataTable dtblSerialNo, DataRow detailRow)
        {
            GetTotalCostBySN(dtblSerialNo, detailRow, String.Empty);
        }
        /// <summary>
        /// Replaces the detail's cost with the summed stored cost of its serial numbers, plus the
        /// old cost pro-rated over any quantity not covered by serials. The row is left unchanged
        /// when the quantity is negative or the serial cost sums to zero.
        /// </summary>
        public void GetTotalCostBySN(DataTable dtblSerialNo, DataRow detailRow, string masterPOSLocation)
        {
            string dtlSelect = "DtlKey = " + detailRow["DtlKey"].ToString();
            DataRow[] drSNs = dtblSerialNo.Select(dtlSelect);
            decimal totalCostBySN = decimal.Zero;
            decimal adjustSmallestQty = decimal.Zero;
            // The UOM rate converts Qty into smallest units on the "OS" path, and it divides the
            // old total there.
            decimal rate = InvoicingHelper.GetItemRate(myDBSetting, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString());
            if (myDocType == "OS") // POS here will be having UOM
            {
                adjustSmallestQty = Convert.ToDecimal(rate * Convert.ToDecimal(detailRow["Qty"]));
            }
            else
                adjustSmallestQty = Convert.ToDecimal(detailRow["SmallestQty"]);

            // A negative quantity, such as a reversing line, leaves the cost as it is.
            if (adjustSmallestQty < decimal.Zero)
                return;
            foreach (DataRow drSN in drSNs)
            {
                long itemCount = 1;
                // A blank ToSerialNo means a single serial. Otherwise GetCount gives the number of
                // serials in the range, and that count also sizes the array.
                if (drSN["ToSerialNo"].ToString().Trim().Length > 0)
                    itemCount = GetCount(drSN["FromSerialNo"].ToString(), drSN["ToSerialNo"].ToString(), true);
                string snPrefix = "";
                string snPostfix = "";
                long snNumber = 0;
                // The range is rebuilt by splitting FromSerialNo into prefix, number and postfix,
                // then formatting number + i at the original string length. Entry 0 keeps
                // FromSerialNo exactly as entered.
                GetPrefixNumberPostfix(drSN["FromSerialNo"].ToString(), out snPrefix, out snPostfix, out snNumber);
                string[] snItems = new String[itemCount];
                for (int i = 0; i < itemCount; i++)
                {
                    string snStr;
                    if (i == 0)
                        snStr = drSN["FromSerialNo"].ToString();
                    else
                        snStr = GetSNNumberInString(drSN["FromSerialNo"].ToString().Length, snPrefix, snPostfix, snNumber + i);
                    snItems[i] = snStr;
                }
                string snList = CYDETOR.Misc.StringHelper.StringArrayToMultiLineString(snItems);
                // The joined list is passed as one parameter to LIST2, with each "\r\n" rewritten
                // as "\n\r".
                snList = snList.Replace("\r\n", "\n\r");
                // "OS" looks up cost at the master POS location passed in; other types use the
                // detail row's Location.
                if (myDocType == "OS")
                {
                    object obj = myDBSetting.ExecuteScalar("SELECT SUM(Cost) FROM ItemSerialNoDtl WHERE " +
                        "ItemCode=? AND SerialNumber IN(SELECT * FROM LIST2(?)) AND Location=?", detailRow["ItemCode"].ToString(), snList, masterPOSLocation);
                    totalCostBySN = totalCostBySN + Convert.ToDecimal(obj);
                }
                else
                {
                    object obj = myDBSetting.ExecuteScalar("SELECT SUM(Cost) FROM ItemSerialNoDtl WHERE " +
                        "ItemCode=? AND SerialNumber IN(SELECT * FROM LIST2(?)) AND Location=?", detailRow["ItemCode"].ToString(), snList, detailRow["Location"].ToString());
                    totalCostBySN = totalCostBySN + Convert.ToDecimal(obj);
                }

                // adjustSmallestQty ends as the quantity not covered by serials. For example,
                // SmallestQty 10 with ranges of 4 and 2 serials leaves 4.
                adjustSmallestQty -= itemCount;
            }

            if (totalCostBySN > decimal.Zero)
            {
                // If the serials outnumber the quantity, the remainder is clamped to zero, so the
                // old cost contributes nothing.
                if (adjustSmallestQty < decimal.Zero)
                    adjustSmallestQty = decimal.Zero;
                // "CN" rebuilds UnitCost: old cost per smallest unit times the remainder, plus
                // serial cost, spread over SmallestQty and scaled back by Rate. Example: UnitCost
                // 12, Rate 12, SmallestQty 24, 20 serials costing 30, so the remainder is 4 and
                // (1*4+30)/24*12 = 17.
                if (myDocType == "CN")
                    detailRow["UnitCost"] = myDecimalSetting.RoundCost(
                        ((Convert.ToDecimal(detailRow["UnitCost"]) / Convert.ToDecimal(detailRow["Rate"])) * adjustSmallestQty
                        + totalCostBySN)
                        / Convert.ToDecimal(detailRow["SmallestQty"])
                        * Convert.ToDecimal(detailRow["Rate"]));
                else if (myDocType == "OS") // POS here will be having UOM
                    detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(
                    (Convert.ToDecimal(detailRow["LocalTotalCost"]) * adjustSmallestQty)
                    / Convert.ToDecimal(rate * Convert.ToDecimal(detailRow["Qty"])) + totalCostBySN);
                else
                    detailRow["LocalTotalCost"] = myDecimalSetting.RoundCost(
                        (Convert.ToDecimal(detailRow["LocalTotalCost"]) * adjustSmallestQty)
                        / Convert.ToDecimal(detailRow["SmallestQty"]) + totalCostBySN);
            }
        }

        /// <summary>
        /// Applies the same calculation to every row of dtblSerialNo, with item, location and
        /// quantity given directly, and writes the result back through localTotalCost.
        /// </summary>
        public void GetTotalCostBySN(DataTable dtblSerialNo, string itemCode, string location, decimal smallestQty, ref decimal localTotalCost)
        {
            decimal totalCostBySN = decimal.Zero;
            decimal adjustSmallestQty = decimal.Zero;
            adjustSmallestQty = smallestQty;

            // A negative quantity leaves localTotalCost untouched.
            if (adjustSmallestQty < decimal.Zero)
                return;
            foreach (DataRow drSN in dtblSerialNo.Rows)
            {
                long itemCount = 1;
                if (drSN["ToSerialNo"].ToString().Trim().Length > 0)
                    itemCount = GetCount(drSN["FromSerialNo"].ToString(), drSN["ToSerialNo"].ToString(), true);
                string snPrefix = "";
                string snPostfix = "";
                long snNumber = 0;
                GetPrefixNumberPostfix(drSN["FromSerialNo"].ToString(), out snPrefix, out snPostfix, out snNumber);
                string[] snItems = new String[itemCount];
                for (int i = 0; i < itemCount; i++)
                {
                    string snStr;
                    if (i == 0)
                        snStr = drSN["FromSerialNo"].ToString();
                    else
                        snStr = GetSNNumberInString(drSN["FromSerialNo"].ToString().Length, snPrefix, snPostfix, snNumber + i);
                    snItems[i] = snStr;
                }
                string snList = CYDETOR.Misc.StringHelper.StringArrayToMultiLineString(snItems);
                snList = snList.Replace("\r\n", "\n\r");
                object obj = myDBSetting.ExecuteScalar("SELECT SUM(Cost) FROM ItemSerialNoDtl WHERE " +
                    "ItemCode=? AND SerialNumber IN(SELECT * FROM LIST2(?)) AND Location=?", itemCode, snList, location);
                totalCostBySN = totalCostBySN + Convert.ToDecimal(obj);

                adjustSmallestQty -= itemCount;
            }

            if (totalCostBySN > decimal.Zero)
            {
                if (adjustSmallestQty < decimal.Zero)
                    adjustSmallestQty = decimal.Zero;
                // Here "CN" subtracts the serial cost rather than adding it. With the numbers
                // above, 100*4/10-75 gives -35, against 115 for other types.
                if (myDocType == "CN")
                    localTotalCost = myDecimalSetting.RoundCost(
                        (localTotalCost * adjustSmallestQty) / smallestQty - totalCostBySN);
                else
                    localTotalCost = myDecimalSetting.RoundCost(
                        (localTotalCost * adjustSmallestQty) / smallestQty + totalCostBySN);
            }
        }
        #endregion

        #region SaveSerialNo
        public void SaveSerialNo(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo)
        {
            // Defaults to no location, no negative POS stock and no POS sync.
            SaveSerialNo(masterRw, detailRw, dtblSerialNo, "", false, false);
        }

        public void SaveSerialNo(DataRow masterRw, DataRow detailRw, DataTable dtblSerialNo, string location, bool isPOSAllowNegative, bool isPOSSync)
        {
            // Stored in a field before dispatch, so it holds this call's value while the selected
            // routine runs.
            myIsPOSAllowNegative = isPOSAllowNegative;
            // A document type not listed in any case falls through the switch, and nothing is
            // saved.
            switch (myDocType)
            {
                // These types share the general save routine.
                case "AS":
                case "CS":
                case "DN":
                case "DO":
                case "CP":
                case "GR":
                case "IV":
                case "PI":
                case "SA":
                case "SI":
                case "SR":
                case "WO":
                    {
                        SaveSerialNoForGeneral(masterRw, detailRw, dtblSerialNo);
                        break;
                    }
                // These types are saved through the stock-return routine.
                case "CN":
                case "DR":
                case "PR":
                case "GT":
                    {
                        SaveSerialNoForStockReturn(masterRw, detailRw, dtblSerialNo);
                        break;
                    }
                case "ST":
                    {
                        SaveSerialNoForStockTransfer(masterRw, detailRw, dtblSerialNo);
                        break;
                    }
                // Only the POS path receives the location and isPOSSync arguments.
                case "OS":
                    {
                        SaveSerialNoForPOS(masterRw, detailRw, dtblSerialNo, location, isPOSSync);
                        break;
                    }
                    
            }
        }
        #endregion
        #endregion
    }
}
