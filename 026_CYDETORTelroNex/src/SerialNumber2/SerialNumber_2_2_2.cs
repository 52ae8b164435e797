/*
 * Reverses the serial-number effects of a document detail line when the line is deleted or its
 * document is cancelled or un-cancelled, and offers static helpers to search serial numbers and to
 * compare line quantities with serial counts. The public CancellationSN entry records the POS
 * negative-stock flag in shared state and uses myDocType to pick a general, stock-return or POS
 * routine. Each routine selects the line's serial ranges by DtlKey and builds a SerialNumberInfo
 * for each range. It then calls ManageSNRange or the transfer helpers, and finally deletes or
 * cancels the matching transaction by TransKey. SerialNumberTransactionRecord and SerialNumberInfo
 * carry serial data, and two localized exceptions report serial errors.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.SerialNumber2
{
    public partial class SerialNumberHelper
    {
        //Save ItemSerialNo SQL
        public static readonly string Save_ItemSerialNo_SQL = "Select * from ItemSerialNo";
        //Save SN Trans SQL
        public static readonly string Save_SerialNumberTrans_SQL = "Select * from SerialNoTrans";
        //Save ItemSerialNoDtl SQL
        public static readonly string Save_ItemSerialNoDtl_SQL = "SELECT * FROM ItemSerialNoDtl";

        /// <summary>
        /// Static readonly, so every caller shares one separator string and none can reassign it
        /// after the type is initialized.
        /// </summary>
        public static readonly string STRING_SEPARATOR = "->";
        /// <summary>
        /// Shared marker text; as a static readonly field its value is fixed once the type is
        /// initialized.
        /// </summary>
        public static readonly string AUTO_SN_GENERATION = "<<New>>";

        //Function to remove SN from Deleted row
        private void DeleteSNForGeneral(long docKey, DataRow detailRow, DataTable dtblSerialNo, bool isCancelled,bool isPostToStock, bool isUsingPostCsgn)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            // Item, batch, location and detail key are read once from the detail line and reused
            // for every serial range that belongs to it.
            string batchNo = detailRow["BatchNo"].ToString();
            string location = detailRow["Location"].ToString();
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            // A positive Qty means the line added stock, while zero or negative counts as not
            // adding. IsAddStock turns that into isMinusStock, the direction that is handed to
            // ManageSNRange when a range is taken back.
            bool isAddStock = Convert.ToDecimal(detailRow["Qty"]) > 0;
            bool isMinusStock = !IsAddStock(isAddStock);
            // Cost is fetched once per detail line, not once per range, and the same value rides
            // on every SerialNumberInfo built below.
            DBDecimal costValue = GetCostValueForDeleteCancelAction();

            // Only ranges tied to this detail line are processed. DataTable.Select with a filter
            // alone returns current rows, so serial rows already marked deleted are not revisited.
            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                // FromDocDtlKey and document date are left empty here, and the consignment flag is
                // passed through as given with POS sync off. Transfer origin is read directly from
                // the serial row further down.
                SerialNumberInfo serialNumberInfo
                    = new SerialNumberInfo(
                            itemCode,
                            batchNo,
                            location,
                            row["Remarks"].ToString(),
                            Convert.ToDBDateTime(row["ManufacturedDate"]),
                            Convert.ToDBDateTime(row["ExpiryDate"]),
                            Convert.ToDBDateTime(row["LastSalesDate"]),
                            docKey,
                            dtlKey,
                            null,
                            Convert.ToGuid(row["Guid"]),
                            row["Note"].ToString(),
                            costValue,
                            DBNull.Value, false, isUsingPostCsgn, false);

                // Stock is touched only when the document is not cancelled and posts to stock. A
                // blank or DBNull FromDocDtlKey means the range did not come from a transfer and
                // goes through ManageSNRange; otherwise RemoveSNFromTransfered is given that key.
                // DeleteSNTrans runs for every range either way.
                if ((!isCancelled) & isPostToStock)
                {
                    //Remove ALL / Cost Adjustment if no transfer
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , isMinusStock, true, false, false, true);
                    else //Remove if Posted Transfer In
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }

                //Delete SN Trans
                DeleteSNTrans(Convert.ToInt64(row["TransKey"]));
            }
        }

        /// <summary>
        /// Used for return-type documents. Unlike the general path, ManageSNRange always runs, and
        /// RemoveSNFromTransfered is added on top when the range records a source line.
        /// </summary>
        private void DeleteSNForStockReturn(long docKey
            , DataRow detailRow, DataTable dtblSerialNo, bool isCancelled, bool isPostToStock)
        {
            // A detail row in the Deleted state throws in ADO.NET if its current values are read,
            // so such a row is read through its Original version. Any other row uses Current.
            DataRowVersion dataRowVersion = detailRow.RowState == DataRowState.Deleted
                ? DataRowVersion.Original : DataRowVersion.Current;

            string itemCode = detailRow["ItemCode", dataRowVersion].ToString();
            string batchNo = detailRow["BatchNo", dataRowVersion].ToString();
            string location = detailRow["Location", dataRowVersion].ToString();
            long dtlKey = Convert.ToInt64(detailRow["DtlKey", dataRowVersion]);
            // The direction does not depend on the line's quantity: it is always the negation of
            // IsAddStock(true).
            bool isAddStock = !IsAddStock(true);

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                // FromDocDtlKey comes from the serial row through ToDBInt64, so an empty cell
                // yields no value and the transfer step below is skipped. The shorter constructor
                // leaves the consignment flag null and POS sync off.
                SerialNumberInfo serialNumberInfo
                    = new SerialNumberInfo(
                            itemCode,
                            batchNo,
                            location,
                            row["Remarks"].ToString(),
                            Convert.ToDBDateTime(row["ManufacturedDate"]),
                            Convert.ToDBDateTime(row["ExpiryDate"]),
                            Convert.ToDBDateTime(row["LastSalesDate"]),
                            docKey,
                            dtlKey,
                            Convert.ToDBInt64(row["FromDocDtlKey"]),
                            Convert.ToGuid(row["Guid"]),
                            row["Note"].ToString(),
                            DBNull.Value, DBNull.Value, false);

                // The fifth ManageSNRange argument is isCancelled here, whereas the general and
                // POS paths pass the literal true in that position.
                if ((!isCancelled) && isPostToStock)
                {
                    //Remove ALL / Cost Adjustment
                    ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                        , isAddStock, isCancelled, false, false, true);

                    //Remove if Posted Sales Return
                    if (serialNumberInfo.FromDocDtlKey.HasValue == true)
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }

                //Delete SN Trans
                DeleteSNTrans(Convert.ToInt64(row["TransKey"]));
            }
        }

        /// <summary>
        /// POS variant: the location comes from the caller rather than from the detail row, and
        /// isSync is stored on each SerialNumberInfo. The consignment flag is always null on this
        /// path.
        /// </summary>
        private void DeleteSNForPOS(long docKey, DataRow detailRow, DataTable dtblSerialNo, bool isCancelled, bool isPostToStock
            , string location, bool isSync)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            string batchNo = detailRow["BatchNo"].ToString();
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            // Same direction rule as the general path: a positive Qty is an added-stock line, and
            // isMinusStock is derived from it through IsAddStock.
            bool isAddStock = Convert.ToDecimal(detailRow["Qty"]) > 0;
            bool isMinusStock = !IsAddStock(isAddStock);
            DBDecimal costValue = GetCostValueForDeleteCancelAction();

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                SerialNumberInfo serialNumberInfo
                    = new SerialNumberInfo(
                            itemCode,
                            batchNo,
                            location,
                            row["Remarks"].ToString(),
                            Convert.ToDBDateTime(row["ManufacturedDate"]),
                            Convert.ToDBDateTime(row["ExpiryDate"]),
                            Convert.ToDBDateTime(row["LastSalesDate"]),
                            docKey,
                            dtlKey,
                            null,
                            Convert.ToGuid(row["Guid"]),
                            row["Note"].ToString(),
                            costValue,
                            DBNull.Value, false, null, isSync);

                // Same branching as the general path. A blank FromDocDtlKey goes through
                // ManageSNRange, otherwise RemoveSNFromTransfered is used, and the transaction is
                // deleted for every range.
                if ((!isCancelled) & isPostToStock)
                {
                    //Remove ALL / Cost Adjustment if no transfer
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , isMinusStock, true, false, false, true);
                    else //Remove if Posted Transfer In
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }

                //Delete SN Trans
                DeleteSNTrans(Convert.ToInt64(row["TransKey"]));
            }
        }

        /// <summary>
        /// Cancels or restores the serial ranges of a consignment line. It is public and is not
        /// reached through the CancellationSN switch. DocKey is taken from the detail row instead
        /// of being passed in.
        /// </summary>
        public void CancellationSNForConsignment(DataRow detailRow
            , DataTable dtblSerialNo, bool isCancelled, bool isUsingPostToCsgn)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            string batchNo = detailRow["BatchNo"].ToString();
            string location = detailRow["Location"].ToString();
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            long docKey = Convert.ToInt64(detailRow["DocKey"]);
            // The direction comes from OutQty, not Qty. For example, OutQty 3 gives isAddStock
            // true, which IsAddStockForConsignment then maps to the direction used below.
            bool isAddStock = Convert.ToInt64(detailRow["OutQty"]) > 0;
            bool isAddForDelete = IsAddStockForConsignment(isAddStock);

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                // No cost is passed on this path (DBNull), unlike the general cancellation, which
                // fetches one.
                SerialNumberInfo serialNumberInfo
                    = new SerialNumberInfo(
                            itemCode,
                            batchNo,
                            location,
                            row["Remarks"].ToString(),
                            Convert.ToDBDateTime(row["ManufacturedDate"]),
                            Convert.ToDBDateTime(row["ExpiryDate"]),
                            Convert.ToDBDateTime(row["LastSalesDate"]),
                            docKey,
                            dtlKey,
                            null,
                            Convert.ToGuid(row["Guid"]),
                            row["Note"].ToString(),
                            DBNull.Value, DBNull.Value, false, isUsingPostToCsgn, false);

                // When isCancelled is true the mapped direction is negated; otherwise it is used
                // as is. Both calls pass true as the sixth argument and false as the last, the
                // reverse of the general path. CancelTransaction then receives the same
                // isCancelled flag.
                if (isCancelled)
                {
                    //Reverse Action if Canceller
                    ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                        , !isAddForDelete, isCancelled, true, false, false);
                }
                else
                    ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                        , isAddForDelete, isCancelled, true, false, false); //Mark cancel
                //Cancel SN Trans
                CancelTransaction(Convert.ToInt64(row["TransKey"]), isCancelled);
            }
        }

        /// <summary>
        /// Forwards with no location, POS negative stock off and POS sync off, keeping the caller's
        /// consignment flag.
        /// </summary>
        public void CancellationSN(DataRow detailRow
            , DataTable dtblSerialNo, bool isCancelled, bool isUsingPostToCsgn)
        {
            CancellationSN(detailRow, dtblSerialNo, isCancelled, string.Empty, false, isUsingPostToCsgn, false);
        }

        /// <summary>
        /// Forwards with no location and every optional flag off, including the consignment flag.
        /// </summary>
        public void CancellationSN(DataRow detailRow
            , DataTable dtblSerialNo, bool isCancelled)
        {
            CancellationSN(detailRow, dtblSerialNo, isCancelled, string.Empty,false, false, false);
        }

        /// <summary>
        /// The allow-negative flag is stored in shared state before dispatch, so the routines it
        /// calls and the helpers they use can read it. The document type comes from myDocType, not
        /// from the detail row.
        /// </summary>
        public void CancellationSN(DataRow detailRow
            , DataTable dtblSerialNo, bool isCancelled, string location, bool isPOSAllowNegative,bool isUsingPostToCsgn, bool isPOSSync)
        {
            myIsPOSAllowNegative = isPOSAllowNegative;
            string docType = myDocType;
            // A document type missing from every case does nothing at all, with no error raised
            // and no transaction touched.
            switch (docType)
            {
                // These types share the general routine, which is the only branch that receives
                // the consignment flag.
                case "GR":
                case "CP":
                case "PI":
                case "CS":
                case "DO":
                case "DN":
                case "SA":
                case "SI":
                case "SR":
                case "WO":
                case "AS":
                case "IV":

                    CancellationSNForGeneral(detailRow, dtblSerialNo, isCancelled, isUsingPostToCsgn);
                    break;

                // Return-type documents get neither location, consignment nor sync values; their
                // routine reads location from the row.
                case "PR":
                case "DR":
                case "GT":
                case "CN":

                    CancellationSNForStockReturn(detailRow, dtblSerialNo, isCancelled);
                    break;

                // Only the POS branch uses the caller's location and the sync flag.
                case "OS":
                    CancellationSNForPOS(detailRow, dtblSerialNo, isCancelled,location,isPOSSync);
                    break;
            }
        }

        private void CancellationSNForGeneral(DataRow detailRow
            , DataTable dtblSerialNo, bool isCancelled, bool isUsingPostToCsgn)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            string batchNo = detailRow["BatchNo"].ToString();
            string location = detailRow["Location"].ToString();
            // Both keys come from the detail row, so the row must still expose readable DtlKey and
            // DocKey values.
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            long docKey = Convert.ToInt64(detailRow["DocKey"]);
            bool isAddStock = Convert.ToDecimal(detailRow["Qty"]) > 0;
            // A positive Qty yields isAddStock true. IsAddStock maps that to the base direction,
            // which the cancel branch negates and the restore branch uses unchanged.
            bool isAddForDelete = IsAddStock(isAddStock);
            DBDecimal costValue = GetCostValueForDeleteCancelAction();

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                SerialNumberInfo serialNumberInfo = new SerialNumberInfo(
                    itemCode,
                    batchNo,
                    location,
                    row["Remarks"].ToString(),
                    Convert.ToDBDateTime(row["ManufacturedDate"]),
                    Convert.ToDBDateTime(row["ExpiryDate"]),
                    Convert.ToDBDateTime(row["LastSalesDate"]),
                    docKey,
                    dtlKey,
                    null,
                    Convert.ToGuid(row["Guid"]),
                    row["Note"].ToString(),
                    costValue,
                    DBNull.Value, false, isUsingPostToCsgn, false);

                // When cancelling, a range with no source line is reversed through ManageSNRange,
                // while a range copied from a transfer-in source is handed to
                // RemoveSNFromTransfered with that source key.
                if (isCancelled)
                {
                    //Negation of Action
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)//ALL/non Transfer In
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , !isAddForDelete, isCancelled, false, false, true);
                    else //Transfer In
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }
                else
                {
                    // When restoring, the same split applies. The non-transfer range is re-applied
                    // in the original direction, and a transfer-in range is re-linked through
                    // AddTransferedSN with this line's batch and location.
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)//ALL/non Transfer In
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , isAddForDelete, isCancelled, false, false, true);
                    else //Transfer In
                        AddTransferedSN(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]), batchNo, location);
                }

                //Cancel SN Trans
                CancelTransaction(Convert.ToInt64(row["TransKey"]), isCancelled);
            }
        }

        private void CancellationSNForStockReturn(DataRow detailRow, DataTable dtblSerialNo, bool isCancelled)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            string batchNo = detailRow["BatchNo"].ToString();
            string location = detailRow["Location"].ToString();
            long docKey = Convert.ToInt64(detailRow["DocKey"]);
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            // Return documents always start from an added-stock direction; the line's quantity is
            // not consulted.
            bool isAddStock = true; //Plus by default
            bool isAddForDelete = IsAddStock(isAddStock);

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                SerialNumberInfo serialNumberInfo = 
                    new SerialNumberInfo(itemCode, batchNo, location,
                        row["Remarks"].ToString(),
                        Convert.ToDBDateTime(row["ManufacturedDate"]),
                        Convert.ToDBDateTime(row["ExpiryDate"]),
                        Convert.ToDBDateTime(row["LastSalesDate"]),
                        docKey,
                        dtlKey,
                        Convert.ToDBInt64(row["FromDocDtlKey"]),
                        Convert.ToGuid(row["Guid"]),
                        row["Note"].ToString(),
                        DBNull.Value, DBNull.Value, false);

                // Cancelling always reverses the range through ManageSNRange. If a source line is
                // recorded, RemoveSNFromTransfered runs as well, so both steps can happen for one
                // range.
                if (isCancelled)
                {
                    //Negation of Action
                    ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo, !isAddForDelete, isCancelled, false, false, true);

                    //Add back SN qty
                    if (serialNumberInfo.FromDocDtlKey.HasValue == true)
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo, itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }
                else
                {
                    // Restoring re-applies the range. When a source line is recorded,
                    // AddTransferedSN re-links it, using this line's batch and location.
                    ManageSNRange(fromSerialNo, toSerialNo,
                        serialNumberInfo, isAddForDelete, isCancelled, false, false, true);
                    //Deduct back SN qty if Sales Return
                    if (serialNumberInfo.FromDocDtlKey.HasValue == true)
                        AddTransferedSN(fromSerialNo, toSerialNo, itemCode,
                            Convert.ToInt64(row["FromDocDtlKey"]), batchNo, location);
                }

                //Cancel SN Trans
                CancelTransaction(Convert.ToInt64(row["TransKey"]), isCancelled);
            }
        }

        /// <summary>
        /// POS cancellation mirrors the general routine, except that the location comes from the
        /// caller and isSync is carried on SerialNumberInfo with the consignment flag left null.
        /// </summary>
        private void CancellationSNForPOS(DataRow detailRow, DataTable dtblSerialNo, bool isCancelled
                                        , string location, bool isSync)
        {
            //Init
            string itemCode = detailRow["ItemCode"].ToString();
            string batchNo = detailRow["BatchNo"].ToString();
            long dtlKey = Convert.ToInt64(detailRow["DtlKey"]);
            long docKey = Convert.ToInt64(detailRow["DocKey"]);
            // A positive Qty gives isAddStock true, and IsAddStock turns that into the base
            // direction, which the cancel branch negates.
            bool isAddStock = Convert.ToDecimal(detailRow["Qty"]) > 0;
            bool isAddForDelete = IsAddStock(isAddStock);
            DBDecimal costValue = GetCostValueForDeleteCancelAction();

            string filterText = "DtlKey = " + dtlKey.ToString();
            foreach (DataRow row in dtblSerialNo.Select(filterText))
            {
                string fromSerialNo = row["FromSerialNo"].ToString();
                string toSerialNo = row["ToSerialNo"].ToString();

                SerialNumberInfo serialNumberInfo
                = new SerialNumberInfo(
                        itemCode,
                        batchNo,
                        location,
                        row["Remarks"].ToString(),
                        Convert.ToDBDateTime(row["ManufacturedDate"]),
                        Convert.ToDBDateTime(row["ExpiryDate"]),
                        Convert.ToDBDateTime(row["LastSalesDate"]),
                        docKey,
                        dtlKey,
                        null,
                        Convert.ToGuid(row["Guid"]),
                        row["Note"].ToString(),
                        costValue,
                        DBNull.Value, false, null, isSync);

                // Cancel reverses non-transfer ranges or removes transfer-in links; restore
                // re-applies them or re-adds the links through AddTransferedSN.
                if (isCancelled)
                {
                    //Negation of Action
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)//ALL/non Transfer In
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , !isAddForDelete, isCancelled, false, false, true);
                    else //Transfer In
                        RemoveSNFromTransfered(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]));
                }
                else
                {
                    if (row["FromDocDtlKey"].ToString().Trim().Length == 0)//ALL/non Transfer In
                        ManageSNRange(fromSerialNo, toSerialNo, serialNumberInfo
                            , isAddForDelete, isCancelled, false, false, true);
                    else //Transfer In
                        AddTransferedSN(fromSerialNo, toSerialNo
                            , itemCode, Convert.ToInt64(row["FromDocDtlKey"]), batchNo, location);
                }

                //Cancel SN Trans
                CancelTransaction(Convert.ToInt64(row["TransKey"]), isCancelled);
            }
        }

        /// <summary>
        /// Finds serial numbers whose text contains the given fragment anywhere. It returns serial
        /// number, item code and item description. The inner join drops serials whose item code has
        /// no Item row.
        /// </summary>
        public static DataTable GetSerialNumberListBySNCriteria(DBSetting dbSetting, string sn)
        {
            string selStatement = @"Select ItemSerialNo.SerialNumber, Item.ItemCode, Item.Description From  ItemSerialNo INNER JOIN ITEM ON ItemSerialNo.ItemCode = Item.ItemCode  WHERE ItemSerialNo.SerialNumber like '%{0}%'";
            // The fragment is run through StringHelper.ToSingleQuoteString before string.Format
            // places it inside the quoted LIKE pattern.
            sn = StringHelper.ToSingleQuoteString(sn);
            selStatement = string.Format(selStatement, sn);

            return dbSetting.GetDataTable(selStatement,false);
        }

        /// <summary>
        /// Lists the lines whose expected serial quantity differs from the summed Count of their
        /// serial ranges. For a package line, each package component is checked instead of the line
        /// itself. The result is null when every line matches, so callers must test for null rather
        /// than for an empty table.
        /// </summary>
        public static System.Data.DataTable GetSerialNumberNotMatchTable(DBSetting dbSetting, System.Data.DataTable detailTable, System.Data.DataTable packageDetailTable, System.Data.DataTable serialNumberTable)
        {
            // The three columns are added without a type, so each one holds its value as a string.
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("ItemCode");
            table.Columns.Add("Qty");
            table.Columns.Add("SNQty");
            // Current rows sorted by Seq, so the mismatch rows come out in the document's line
            // order.
            System.Data.DataRow[] detailRows = detailTable.Select("", "Seq", System.Data.DataViewRowState.CurrentRows);
            for (int i = 0; i < detailRows.Length; i++)
            {
                System.Data.DataRow detailRow = detailRows[i];
                if (detailRow.RowState != System.Data.DataRowState.Deleted)
                {
                    // A non-blank PackageDocKey marks a package line. Its components are found by
                    // parentDtlKey, and only those with serial tracking are checked.
                    if (detailRow["PackageDocKey"].ToString().Trim().Length > 0)
                    {
                        System.Data.DataRow[] packageDetailRows = packageDetailTable.Select("parentDtlKey = " + CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]), "Seq", System.Data.DataViewRowState.CurrentRows);
                        for (int j = 0; j < packageDetailRows.Length; j++)
                        {
                            System.Data.DataRow packageDetailRow = packageDetailRows[j];
                            if (packageDetailRow.RowState != System.Data.DataRowState.Deleted && InvoicingHelper.HasSerialNo(dbSetting, packageDetailRow["ItemCode"].ToString()))
                            {
                                // When the table has no GoodsReturn column every row is checked.
                                // When the column exists, only rows where it reads true are
                                // checked.
                                if (packageDetailRow.Table.Columns.Contains("GoodsReturn") == false || CYDETOR.Data.Convert.TextToBoolean(packageDetailRow["GoodsReturn"]) == true)
                                {
                                    // Adds the Count of every serial range tied to the component's
                                    // DtlKey.
                                    decimal packageSerialCount = CYDETOR.Data.Convert.ToDecimal(serialNumberTable.Compute("Sum(Count)", "DtlKey = " + packageDetailRow["DtlKey"].ToString()));
                                    // Expected quantity is component SubQty times the parent
                                    // line's Qty, rounded by the decimal setting. For example,
                                    // SubQty 2 and Qty 3 expect 6, so a serial sum of 5 adds a row
                                    // with Qty 6 and SNQty 5.
                                    decimal packageExpectedQty = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting).RoundQuantity(CYDETOR.Data.Convert.ToDecimal(packageDetailRow["SubQty"]) * CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]));
                                    if (packageExpectedQty != packageSerialCount)
                                    {
                                        System.Data.DataRow packageMismatchRow = table.NewRow();
                                        packageMismatchRow["ItemCode"] = packageDetailRow["ItemCode"];
                                        packageMismatchRow["Qty"] = packageExpectedQty;
                                        packageMismatchRow["SNQty"] = packageSerialCount;
                                        table.Rows.Add(packageMismatchRow);
                                    }
                                }
                            }
                        }
                    }
                    else if (InvoicingHelper.HasSerialNo(dbSetting, detailRow["ItemCode"].ToString()))
                    {
                        // Same GoodsReturn rule for ordinary lines with serial tracking.
                        if (detailRow.Table.Columns.Contains("GoodsReturn") == false || CYDETOR.Data.Convert.TextToBoolean(detailRow["GoodsReturn"]) == true)
                        {
                            decimal itemSerialCount = CYDETOR.Data.Convert.ToDecimal(serialNumberTable.Compute("Sum(Count)", "DtlKey = " + detailRow["DtlKey"].ToString()));
                            // Uses the smallest-unit quantity plus the free quantity, made
                            // positive. For example, SmallestQty -4 and FocQty -1 give 5, which
                            // must equal the serial Count sum.
                            decimal itemQty = System.Math.Abs(CYDETOR.Data.Convert.ToDecimal(detailRow["SmallestQty"]) + CYDETOR.Data.Convert.ToDecimal(detailRow["FocQty"]));
                            if (itemQty != itemSerialCount)
                            {
                                System.Data.DataRow itemMismatchRow = table.NewRow();
                                itemMismatchRow["ItemCode"] = detailRow["ItemCode"];
                                itemMismatchRow["Qty"] = itemQty;
                                itemMismatchRow["SNQty"] = itemSerialCount;
                                table.Rows.Add(itemMismatchRow);
                            }
                        }
                    }
                }
            }
            // An empty result becomes null rather than an empty table.
            if (table.Rows.Count != 0)
            {
                return table;
            }
            return null;
        }

        /// <summary>
        /// Overload without packages: the expected quantity is derived from the line's UOM rate
        /// instead of a smallest-unit column.
        /// </summary>
        public static System.Data.DataTable GetSerialNumberNotMatchTable(DBSetting dbSetting, System.Data.DataTable detailTable, System.Data.DataTable serialNumberTable)
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("ItemCode");
            table.Columns.Add("Qty");
            table.Columns.Add("SNQty");
            System.Data.DataRow[] detailRows = detailTable.Select("", "Seq", System.Data.DataViewRowState.CurrentRows);
            for (int i = 0; i < detailRows.Length; i++)
            {
                System.Data.DataRow detailRow = detailRows[i];
                if (detailRow.RowState != System.Data.DataRowState.Deleted && InvoicingHelper.HasSerialNo(dbSetting, detailRow["ItemCode"].ToString()))
                {
                    decimal serialCount = CYDETOR.Data.Convert.ToDecimal(serialNumberTable.Compute("Sum(Count)", "DtlKey = " + detailRow["DtlKey"].ToString()));
                    decimal itemRate = InvoicingHelper.GetItemRate(dbSetting, detailRow["ItemCode"].ToString(), detailRow["UOM"].ToString());
                    // Rate times Qty, rounded by the decimal setting. For example, rate 12 and Qty
                    // -2 give -24, which the sign check below turns into 24.
                    decimal expectedQty = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting).RoundQuantity(itemRate * CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]));
                    // Negative quantities are compared by magnitude, because serial counts are
                    // summed as positive values.
                    if (expectedQty < 0m)
                    {
                        expectedQty = -expectedQty;
                    }
                    if (expectedQty != serialCount)
                    {
                        System.Data.DataRow mismatchRow = table.NewRow();
                        mismatchRow["ItemCode"] = detailRow["ItemCode"];
                        mismatchRow["Qty"] = expectedQty;
                        mismatchRow["SNQty"] = serialCount;
                        table.Rows.Add(mismatchRow);
                    }
                }
            }
            // Null again signals that every line matched.
            if (table.Rows.Count != 0)
            {
                return table;
            }
            return null;
        }
    }

    /// <summary>
    /// Typed view over a serial transaction row held by BaseRecord. The keys, doc type and item
    /// code are read-only, while serial ends, dates, remarks and note can be written back to the
    /// row.
    /// </summary>
    public class SerialNumberTransactionRecord : TelroNex.Data.BaseRecord
    {
        public SerialNumberTransactionRecord(DataRow row)
            : base(row)
        {
        }

        #region Properties

        public string DocType { get { return myRow["DocType"].ToString(); } }

        /// <summary>
        /// Convert.ToInt64 is applied on every read, so the value always reflects the row's current
        /// content.
        /// </summary>
        public long DtlKey { get { return Convert.ToInt64(myRow["DtlKey"]); } }

        public long DocKey { get { return Convert.ToInt64(myRow["DocKey"]); } }

        public long TransKey { get { return Convert.ToInt64(myRow["TransKey"]); } }

        /// <summary>
        /// The setter converts the DBString through Convert.ToDBObject before storing it in the
        /// row.
        /// </summary>
        public DBString FromSerialNo
        {
            get { return Convert.ToDBString(myRow["FromSerialNo"]); }
            set { myRow["FromSerialNo"] = Convert.ToDBObject(value); }
        }

        public DBString ToSerialNo
        {
            get { return Convert.ToDBString(myRow["ToSerialNo"]); }
            set { myRow["ToSerialNo"] = Convert.ToDBObject(value); }
        }

        public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } }

        /// <summary>
        /// Setting a value keeps only its date part, so a time of day is stored as midnight; an
        /// empty value writes DBNull.
        /// </summary>
        public DBDateTime ManufacturedDate
        {
            get { return Convert.ToDBDateTime(myRow["ManufacturedDate"]); }
            set
            {
                if (value.HasValue == true)
                    myRow["ManufacturedDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["ManufacturedDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same date-only rule as ManufacturedDate: the time part is dropped and an empty value
        /// writes DBNull.
        /// </summary>
        public DBDateTime ExpiryDate
        {
            get { return Convert.ToDBDateTime(myRow["ExpiryDate"]); }
            set
            {
                if (value.HasValue == true)
                    myRow["ExpiryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["ExpiryDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same date-only rule; an empty value clears the cell to DBNull.
        /// </summary>
        public DBDateTime LastSalesDate
        {
            get { return Convert.ToDBDateTime(myRow["LastSalesDate"]); }
            set
            {
                if (value.HasValue == true)
                    myRow["LastSalesDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["LastSalesDate"] = DBNull.Value;
            }
        }

        public DBString Remarks
        {
            get { return Convert.ToDBString(myRow["Remarks"]); }
            set { myRow["Remarks"] = Convert.ToDBObject(value); }
        }

        public DBString Note
        {
            get { return Convert.ToDBString(myRow["Note"]); }
            set { myRow["Note"] = Convert.ToDBObject(value); }
        }

        #endregion
    }

    /// <summary>
    /// Carries one serial range's item, batch, location, keys, dates, cost and flags from the
    /// delete and cancel routines to ManageSNRange. Location is the only member that can be changed
    /// after construction.
    /// </summary>
    public class SerialNumberInfo
    {
        /// <summary>
        /// Shorter form used by the return-type paths. It chains to the full constructor with a
        /// null consignment flag and POS sync off.
        /// </summary>
        public SerialNumberInfo(
            string itemCode
            , string batchNo
            , string location
            , string remarks
            , DBDateTime manufacturedDate
            , DBDateTime expiryDate
            , DBDateTime lastSalesDate
            , long docKey
            , long dtlKey
            , DBInt64 fromDocDtlKey
            , Guid guid
            , string note
            , DBDecimal cost
            , DBDateTime docDate
            , bool isAllocateDocDateToItemSNTable)
            :this(itemCode, batchNo, location, remarks, manufacturedDate, expiryDate, lastSalesDate,
            docKey, dtlKey, fromDocDtlKey, guid, note, cost, docDate, isAllocateDocDateToItemSNTable, null, false )
        {
        }

        /// <summary>
        /// Stores each argument unchanged. The consignment flag is kept as object, so a null,
        /// string or boolean value passes through without conversion.
        /// </summary>
        public SerialNumberInfo(
            string itemCode
            , string batchNo
            , string location
            , string remarks
            , DBDateTime manufacturedDate
            , DBDateTime expiryDate
            , DBDateTime lastSalesDate
            , long docKey
            , long dtlKey
            , DBInt64 fromDocDtlKey
            , Guid guid
            , string note
            , DBDecimal cost
            , DBDateTime docDate
            , bool isAllocateDocDateToItemSNTable
            , object isUsingPostToCsgn
            , bool isPOSSync)
        {
            myItemCode = itemCode;
            myBatchNo = batchNo;
            myLocation = location;
            myRemarks = remarks;
            myManufacturedDate = manufacturedDate;
            myExpiryDate = expiryDate;
            myLastSalesDate = lastSalesDate;
            myDocKey = docKey;
            myDtlKey = dtlKey;
            myFromDocDtlKey = fromDocDtlKey;
            myGuid = guid;
            myNote = note;
            myCost = cost;
            myDocDate = docDate;
            myIsAllocateDocDateToItemSNTable = isAllocateDocDateToItemSNTable;
            myIsUsingPostToCsgn = isUsingPostToCsgn;
            myIsPOSSync = isPOSSync;
        }

        #region Properties

        public string ItemCode { get { return myItemCode; } }

        public string BatchNo { get { return myBatchNo; } }

        /// <summary>
        /// The only writable property, so a caller can redirect a range to another location after
        /// it is built.
        /// </summary>
        public string Location { get { return myLocation; } set { myLocation = value; } }

        public string Remarks { get { return myRemarks; } }

        public long DocKey { get { return myDocKey; } }

        public long DtlKey { get { return myDtlKey; } }

        public DBInt64 FromDocDtlKey { get { return myFromDocDtlKey; } }

        public DBDateTime ManufacturedDate { get { return myManufacturedDate; } }

        public DBDateTime ExpiryDate { get { return myExpiryDate; } }

        public DBDateTime LastSalesDate { get { return myLastSalesDate; } }

        public Guid Guid { get { return myGuid; } }

        public string Note { get { return myNote; } }

        public DBDecimal Cost { get { return myCost; } }

        public DBDateTime DocDate { get { return myDocDate; } }

        public bool IsAllocateDocDateToItemSNTable { get { return myIsAllocateDocDateToItemSNTable; } }

        /// <summary>
        /// can have value of DBNull, String, Boolean
        /// </summary>
        public object IsUsingPostToCsgn { get { return myIsUsingPostToCsgn; } }

        public bool IsPOSSync { get { return myIsPOSSync; } }

        #endregion

        #region Private Fields

        private string myItemCode;
        private string myBatchNo;
        private string myLocation;
        private string myRemarks;
        private string myNote;
        private DBDateTime myManufacturedDate;
        private DBDateTime myExpiryDate;
        private DBDateTime myLastSalesDate;
        private DBDateTime myDocDate;
        private long myDocKey;
        private long myDtlKey;
        private DBInt64 myFromDocDtlKey;
        private Guid myGuid;
        private DBDecimal myCost;
        private bool myIsAllocateDocDateToItemSNTable;
        private object myIsUsingPostToCsgn;
        private bool myIsPOSSync;

        #endregion
    }
    #region Exceptions
    /// <summary>
    /// Reports a serial number that has already been transferred. The base message is empty, and
    /// the text is built only when Message is read.
    /// </summary>
    public class SNAldTransferedException : StandardApplicationException
    {
        public SNAldTransferedException(string sn)
            : base("")
        {
            mySN = sn;
        }

        /// <summary>
        /// Starts empty, so the message gets an empty argument if the constructor is bypassed.
        /// </summary>
        private string mySN = "";

        public override string Message
        {
            get
            {
                // Localizes the transferred-serial error text each time Message is read, with the
                // stored serial number as its argument.
                return Localizer.GetString((SerialNumber2StringId)SerialNumber2StringId.ErrorMessage_SerialNumberHasTransfered, mySN);
            }
        }
    }

    /// <summary>
    /// Raised for a batch or location mismatch. The localized message is resolved once, at
    /// construction, and passed to the base exception.
    /// </summary>
    public class BatchAndLocationNoMatchToFromDoc : StandardApplicationException
    {
        public BatchAndLocationNoMatchToFromDoc()
            : base(Localizer.GetString((SerialNumber2StringId)SerialNumber2StringId.ErrorMessage_InvalidBatchOrLocation))
        {
        }
    }

    #endregion
}
