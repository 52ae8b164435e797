/*
 * Copies purchase return documents from the source tables PR3 and PRDTL3 into the PR tables, one
 * source master row at a time in DocDate then DocNo order. For each master row whose DocNo is not
 * already in PR, it loads that row's details and fills a new PurchaseReturn from
 * PurchaseReturnCommand while net total calculation is turned off. Each detail becomes one of four
 * things: a subtotal line, a discount line, partial transfer lines drawn from purchase invoice
 * details, or plain detail lines split by unit. Net total calculation is then turned back on,
 * small GST rounding gaps are absorbed, net total differences are logged, and the document is
 * saved. An error in one document is logged, and it either skips to the next document or is
 * rethrown, depending on StopWhenDocumentError.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.DataUpgrade;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using Convert = CYDETOR.Data.Convert;
using System.Data.Odbc;

namespace CYDETOR.TelroNex.DataUpgrade {
    public partial class UpgraderSQL : Upgrader {
        /// <summary>
        /// Needs these to be ready before it runs: both source connections, myConn, myDBSetting,
        /// myUDFUtil, the decimal settings and myItemUOMTable. myItemUOMTable is searched with
        /// Rows.Find by item code, so it must have a primary key or Find throws.
        /// </summary>
        private void UpgradePremierPurchaseReturn() {
            String progressionAction = UpgradePurchaseReturnName;
            // The DocDate, DocNo ordering decides the order in which documents are saved to the
            // destination.
            DataTable sourceDTMaster = GetParadoxDocumentTable("SELECT * FROM PR3 ORDER BY DocDate, DocNo");
            // The detail query uses a positional ? placeholder. The same command, adapter and
            // sourceDTDetail table are reused for every master row, so they must be reset for each
            // document.
            OdbcCommand odbcCmdDetail = new OdbcCommand("SELECT * FROM PRDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable sourceDTDetail = new DataTable();
            OdbcDataAdapter odbcAdapterDetail = new OdbcDataAdapter(odbcCmdDetail);
            // Loads every DocNo already in PR once, before the loop. The check therefore covers
            // only documents that existed before this run started.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT DocNo FROM PR", this.myConn);
            DataTable dtDummy = new DataTable();
            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);
            adapter.Fill(dtDummy);
            // Making DocNo the primary key is what lets Rows.Find below look up a document number
            // by key. Without it, Find throws.
            dtDummy.PrimaryKey = new DataColumn[] { dtDummy.Columns["DocNo"] };
            // UDF column lists for the master and detail tables are read once and passed to every
            // copy helper below.
            UDFColumn[] udfMaster = myUDFUtil.GetUDF("PR");
            UDFColumn[] udfDetail = myUDFUtil.GetUDF("PRDTL");

            // A single command instance creates every new document in this run and is refreshed
            // after each one is filled.
            PurchaseReturnCommand destCmd = PurchaseReturnCommand.Create(myDBSetting);
            // count is post-incremented when passed to ShowUpgradeProgress, so the first document
            // reports 1 of total and the last reports total of total.
            int count = 1;
            int total = sourceDTMaster.Rows.Count;

            SetProgressionAction(progressionAction, ActionUpgrading);
            foreach (DataRow sourceRowMaster in sourceDTMaster.Rows) {
                String docNo = sourceRowMaster["DocNo"].ToString();
                // Progress is reported before the existing-document check, so skipped documents
                // still advance the counter.
                ShowUpgradeProgress(total, count++, progressionAction + ":" + docNo);
                if (myOption.LogDocumentNo) {
                    WriteErrorLog(progressionAction + ":" + docNo + "\n");
                }
                try {
                    // A DocNo that already exists in PR is skipped without logging. Rerunning the
                    // upgrade therefore only adds documents that are not yet there.
                    if (dtDummy.Rows.Find(docNo) != null) {
                        continue;
                    }
                    try {
                        // Parameters are cleared before adding DocKey, because the command is
                        // reused. Otherwise a second value would pile up on the positional
                        // placeholder.
                        odbcCmdDetail.Parameters.Clear();
                        odbcCmdDetail.Parameters.AddWithValue("DocKey", Convert.ToInt32(sourceRowMaster["DocKey"]));
                        // Clearing sourceDTDetail first keeps rows from the previous document out
                        // of this one. Fill adds to whatever rows the table already holds.
                        sourceDTDetail.Clear();
                        odbcAdapterDetail.Fill(sourceDTDetail);
                    } catch {
                        System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(myOleDbConnString);
                        try {
                            conn.Open();
                            System.Data.OleDb.OleDbCommand cmdOleDb = new System.Data.OleDb.OleDbCommand("SELECT * FROM PRDTL3 WHERE DocKey=@DocKey", conn);
                            cmdOleDb.Parameters.AddWithValue("@DocKey", Convert.ToInt32(sourceRowMaster["DocKey"]));
                            System.Data.OleDb.OleDbDataAdapter olAdapter = new System.Data.OleDb.OleDbDataAdapter(cmdOleDb);
                            sourceDTDetail.Clear();
                            olAdapter.Fill(sourceDTDetail);
                        }
                        finally {
                            // The finally closes and disposes the per-document OLE DB connection,
                            // even when the fill throws. The exception still propagates to the
                            // outer per-document catch.
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                    // These two calls receive the raw agent and term text before the document is
                    // created. The same columns are assigned to Agent and DisplayTerm further
                    // down.
                    AddToPurchaseAgent(sourceRowMaster[UpgradeAgentName].ToString());
                    AddToTerms(sourceRowMaster["DisplayTerm"].ToString());
                    // AddNew creates the document with one master row. destDTMaster gives direct
                    // access to columns that are written without a property, such as PrintCount
                    // and Cancelled.
                    PurchaseReturn destination = destCmd.AddNew();
                    DataRow destDTMaster = destination.DataTableMaster.Rows[0];
                    // Net total recalculation is switched off while lines and footers are added.
                    // The finally block further down always switches it back on, even when filling
                    // throws.
                    destination.DisableCalcNetTotal();
                    // The converted creator ID is kept until Save, which records it on the saved
                    // document.
                    String userID = ConvertUserID(sourceRowMaster["CreatedUserID"].ToString());

                    try {
                        destination.DocNo = Convert.ToDBString(sourceRowMaster["DocNo"]);
                        // The progress text and the localized field label are passed along so that
                        // a date rejected by ConvertToValidDBDateTime can be reported against this
                        // document.
                        destination.DocDate = ConvertToValidDBDateTime(progressionAction + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(sourceRowMaster["DocDate"]));
                        destination.CreditorCode = Convert.ToDBString(sourceRowMaster["CreditorCode"]);
                        destination.CreditorName = Convert.ToDBString(sourceRowMaster["CreditorName"]);
                        destination.PostToStock = Convert.ToBoolean(sourceRowMaster["PostToStock"]);
                        destination.PostToGL = Convert.ToBoolean(sourceRowMaster["PostToGL"]);
                        destination.Phone1 = Convert.ToDBString(sourceRowMaster["Phone1"]);
                        destination.Fax1 = Convert.ToDBString(sourceRowMaster["Fax1"]);
                        destination.Attention = Convert.ToDBString(sourceRowMaster["Attention"]);
                        destination.Ref = Convert.ToDBString(sourceRowMaster["Ref"]);
                        destination.Description = Convert.ToDBString(sourceRowMaster["Description"]);
                        destination.DisplayTerm = ConvertToDisplayTerm(sourceRowMaster["DisplayTerm"]);
                        // Agent is assigned only when the source agent text is non-empty. An empty
                        // source leaves the new document's Agent at its default.
                        if (sourceRowMaster[UpgradeAgentName].ToString().Length > 0) {
                            destination.Agent = Convert.ToDBString(sourceRowMaster[UpgradeAgentName]);
                        }
                        // The branch is resolved from both the creditor code and the branch name,
                        // because a branch name alone is looked up under its creditor.
                        destination.BranchCode = ConvertToBranchCode(sourceRowMaster["CreditorCode"].ToString(), sourceRowMaster["BranchName"].ToString());
                        destination.InvAddr1 = Convert.ToDBString(sourceRowMaster["InvAddr1"]);
                        destination.InvAddr2 = Convert.ToDBString(sourceRowMaster["InvAddr2"]);
                        destination.InvAddr3 = Convert.ToDBString(sourceRowMaster["InvAddr3"]);
                        destination.InvAddr4 = Convert.ToDBString(sourceRowMaster["InvAddr4"]);
                        // A source currency equal to OldLocalCurrency is mapped to the current
                        // local currency code, and its rate is forced to exactly 1. Any other
                        // currency keeps its code, and its rate is rounded to the stored rate
                        // precision.
                        if (sourceRowMaster["CurrencyCode"].ToString() == OldLocalCurrency) {
                            destination.CurrencyCode = myLocalCurrencyCode;
                            destination.CurrencyRate = 1;
                        } else {
                            destination.CurrencyCode = Convert.ToDBString(sourceRowMaster["CurrencyCode"]);
                            // Correct rounding mistake that cause unique key constrain error
                            destination.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(sourceRowMaster["CurrencyRate"]);
                        }
                        destination.Note = Convert.ToDBString(sourceRowMaster["Note"]);
                        destination.Remark1 = Convert.ToDBString(sourceRowMaster["Remark1"]);
                        destination.Remark2 = Convert.ToDBString(sourceRowMaster["Remark2"]);
                        destination.Remark3 = Convert.ToDBString(sourceRowMaster["Remark3"]);
                        destination.Remark4 = Convert.ToDBString(sourceRowMaster["Remark4"]);
                        // PrintCount and Cancelled are written straight into the master row.
                        // Cancelled is stored as boolean text through ToBooleanText.
                        destDTMaster["PrintCount"] = Convert.ToInt16(sourceRowMaster["PrintCount"]);
                        destDTMaster["Cancelled"] = Convert.ToBooleanText(sourceRowMaster["Cancelled"]);
                        destination.ExternalLinkText = Convert.ToDBString(sourceRowMaster["ExternalLink"]);
                        destination.RefDocNo = Convert.ToDBString(sourceRowMaster["RefDocNo"]);
                        destination.CanSync = Convert.ToBoolean(sourceRowMaster["CanSync"]);
                        destination.SupplierCNNo = Convert.ToDBString(sourceRowMaster["CNNo"]);
                        // UDF values are copied onto the master row after the standard fields,
                        // using the column list read before the loop.
                        CopyUDFFromDataRow(udfMaster, sourceRowMaster, destination.DataTableMaster.Rows[0]);

                        #region Detail
                        // The cancelled flag is read once here. The partial transfer loops use it
                        // to decide whether outstanding invoice quantities are consumed.
                        Boolean cancelled = Convert.TextToBoolean(sourceRowMaster["Cancelled"]);
                        foreach (DataRow sourceRowDetail in sourceDTDetail.Rows) {
                            // CalcByPercent is rounded to percent precision before the comparisons
                            // below. A source value just off 100 will therefore still select the
                            // subtotal line once rounded.
                            Decimal CalcByPercent = myDecimalSetting.RoundPercent(sourceRowDetail["CalcByPercent"]);
                            Boolean addToSubTotal = Convert.ToBoolean(sourceRowDetail["AddToSubTotal"]);
                            String fromDocType = sourceRowDetail["FromDocType"].ToString();
                            String fromDocNo = sourceRowDetail["FromDocNo"].ToString();
                            Int32 fromDocDtlKey = Convert.ToInt32(sourceRowDetail["FromDocDtlKey"]);
                            // Prefix that identifies this document and item code in messages from
                            // the detail field helpers.
                            String errorMsgPrefix = Localizer.GetString(UpgraderString.DocAtItemCode, progressionAction, docNo, sourceRowDetail["ItemCode"].ToString());

                            // A 100 percent line that is not added to the subtotal becomes a
                            // subtotal detail, using the value 9999 as passed here. A negative
                            // percent that is added to the subtotal becomes a discount detail.
                            if ((CalcByPercent == 100 && addToSubTotal == false)) {
                                destination.AddSubTotalDetail(9999);
                            } else if ((CalcByPercent < 0 && addToSubTotal == true)) {
                                // The sign is flipped, so a source CalcByPercent of -5 becomes a
                                // discount of 5. The description is passed through, with an empty
                                // string and -1 as the remaining arguments.
                                destination.AddDiscountDetail(sourceRowDetail["Description"].ToString(), -CalcByPercent, "", -1);
                            } else {
                                // addGenDetail turns true once any partial transfer line is added.
                                // If it is still false after the try, the detail falls through to
                                // the plain line path below.
                                Boolean addGenDetail = false;
                                try {
                                    // A detail is linked to purchase invoice details when
                                    // FromDocType is B, or when it is R and the first two
                                    // characters of FromDocNo are PI, compared without regard to
                                    // case.
                                    if (fromDocType == "B" || (fromDocType == "R" && String.Compare(fromDocNo, 0, "PI", 0, 2, true) == 0)) {
                                        String refTableName = "PI";
                                        // These rows describe the outstanding purchase invoice
                                        // quantities for the source detail key, each carrying
                                        // NewDtlKey and Qty. An empty result sends the detail to
                                        // the plain line path.
                                        DataRow[] sourcePartialRowArray = GetPartialRows(refTableName, fromDocDtlKey);
                                        if (sourcePartialRowArray.Length > 0) {
                                            Boolean canPartialTransfer = true;
                                            // Every linked invoice detail must carry the same item
                                            // code, compared without regard to case. On the first
                                            // mismatch a warning is written and no transfer lines
                                            // are made, so the whole source detail becomes plain
                                            // lines.
                                            for (int i = 0; i < sourcePartialRowArray.Length; i++) {
                                                Object itemCodeDB = myDBSetting.ExecuteScalar(String.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", refTableName), Convert.ToInt64(sourcePartialRowArray[i]["NewDtlKey"]));
                                                if (itemCodeDB != null && String.Compare(itemCodeDB.ToString(), sourceRowDetail["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
                                                    String toType = Localizer.GetString(UpgraderString.PurchaseInvoice);
                                                    WriteWarning(Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem, progressionAction, docNo, sourceRowDetail["ItemCode"].ToString(), itemCodeDB.ToString(), toType));
                                                    canPartialTransfer = false;
                                                    break;
                                                }
                                            }
                                            // The three unit quantities are handled in order: unit
                                            // 2, then unit 1, then base. Each one draws down the
                                            // same outstanding invoice rows, and each converts to
                                            // base units through its rate.
                                            if (canPartialTransfer) {
                                                Decimal qty = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty"]);
                                                Decimal qty1 = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty1"]);
                                                Decimal qty2 = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty2"]);
                                                Decimal Rate1 = Convert.ToDecimal(sourceRowDetail["Rate1"]);
                                                Decimal Rate2 = Convert.ToDecimal(sourceRowDetail["Rate2"]);

                                                // Runs only when both qty2 and Rate2 are positive.
                                                // remainQty is measured in base units, so qty2 3 at
                                                // Rate2 10 needs 30 base units taken from the
                                                // invoice rows.
                                                if (qty2 > 0 && (Rate2 > 0)) {
                                                    // Handle Qty2 first
                                                    Decimal remainQty = myDecimalSetting.RoundQuantity(qty2 * Rate2);
                                                    // The rows are read again because an earlier pass
                                                    // may have deleted rows or lowered their Qty.
                                                    sourcePartialRowArray = GetPartialRows(refTableName, fromDocDtlKey);
                                                    // The loop stops as soon as remainQty reaches zero
                                                    // or the outstanding rows run out. Each pass adds
                                                    // one transfer line against one invoice row.
                                                    for (int i = 0; i < sourcePartialRowArray.Length && remainQty > 0; i++) {
                                                        DataRow currentRow = sourcePartialRowArray[i];
                                                        Decimal currentRowQty = myDecimalSetting.RoundQuantity(currentRow["Qty"]);
                                                        Decimal newCurrentRowQty = currentRowQty;
                                                        Decimal inputQty;
                                                        // For a cancelled return the full qty2 goes on the
                                                        // first row, and newCurrentRowQty keeps the row's
                                                        // Qty. A cancelled document therefore does not
                                                        // reduce the outstanding invoice quantity.
                                                        if (cancelled) {
                                                            inputQty = qty2;
                                                            remainQty = 0;
                                                        } else {
                                                            // Example: 30 base units needed from a row holding
                                                            // 50. The line takes qty2 3, the row keeps 20, and
                                                            // the loop ends.
                                                            if (remainQty <= currentRowQty) {
                                                                inputQty = qty2;
                                                                newCurrentRowQty = currentRowQty - remainQty;
                                                                remainQty = 0;
                                                            } else {
                                                                // Example: 30 base units needed from a row holding
                                                                // 20 at Rate2 10. The line takes 2 units, the row
                                                                // drops to 0 and is deleted, and 10 base units carry
                                                                // on to the next row.
                                                                inputQty = myDecimalSetting.RoundQuantity(currentRowQty / Rate2);
                                                                newCurrentRowQty = currentRowQty - myDecimalSetting.RoundQuantity(inputQty * Rate2);
                                                                remainQty = remainQty - myDecimalSetting.RoundQuantity(inputQty * Rate2);
                                                            }
                                                        }
                                                        // The transfer line is tied to the invoice detail
                                                        // through NewDtlKey. The shared helper then copies
                                                        // the fields that are common to every transfer line.
                                                        PurchaseReturnPartialTransferDetail destItem = destination.AddPartialTransferDetail(refTableName, Convert.ToInt64(currentRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseReturnTransferDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                                        // Set UOM before we set Qty as Qty will be round to proper UOM DecimalPlaces 
                                                        if (destItem.ItemCode != DBNull.Value) {
                                                            // The unit 2 UOM is preferred. If the item has none,
                                                            // the base UOM is used.
                                                            DBString uom = GetUOM(sourceRowDetail["ItemCode"].ToString(), 2);
                                                            if (!uom.HasValue) {
                                                                uom = GetUOM(sourceRowDetail["ItemCode"].ToString(), 0);
                                                            }
                                                            destItem.UOM = uom;
                                                        }
                                                        // The quantity is set after the UOM, so it is
                                                        // rounded to that UOM's decimal places.
                                                        destItem.QtyWantToTransfer = inputQty;

                                                        // A positive UnitPrice2 is used as stored. Otherwise
                                                        // the base UnitPrice is multiplied by Rate2, so a
                                                        // base price of 1.50 at rate 10 gives 15.00.
                                                        if (Convert.ToDecimal(sourceRowDetail["UnitPrice2"]) > 0) {
                                                            destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice2"]);
                                                        } else {
                                                            Decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(sourceRowDetail["UnitPrice"]) * Rate2);
                                                            destItem.UnitPrice = unitPrice;
                                                        }
                                                        // Calculate discount and set destItem.SubTotal after we set UnitPrice and determined the discount
                                                        Decimal subTotalDiff = destItem.SubTotal.Value - myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        // Only the size of the gap matters. A gap greater
                                                        // than 0 and less than 0.0001 is treated as rounding
                                                        // noise, and the source Extension replaces the
                                                        // computed SubTotal.
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        if (Option.AlwaysUseOldSubTotal || (subTotalDiff > 0 && subTotalDiff < 0.0001m)) {
                                                            destItem.SubTotal = myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        }
                                                        // Item tax is copied only when the line ended up
                                                        // with a tax type. Lines without one keep the
                                                        // computed tax.
                                                        if (destItem.TaxType.HasValue) {
                                                            destItem.Tax = Convert.ToDecimal(sourceRowDetail["ItemTax"]);
                                                        }

                                                        // A fully used invoice row is deleted, and
                                                        // AcceptChanges removes it from its table so later
                                                        // reads no longer return it. A partly used row just
                                                        // has its Qty reduced.
                                                        if (newCurrentRowQty == 0) {
                                                            currentRow.Delete();
                                                            currentRow.Table.AcceptChanges();
                                                        } else {
                                                            currentRow["Qty"] = newCurrentRowQty;
                                                            currentRow.EndEdit();
                                                        }
                                                        // Marks that at least one transfer line exists. This
                                                        // keeps the detail off the plain line path.
                                                        addGenDetail = true;
                                                    }
                                                }

                                                // Same steps as the unit 2 pass, using qty1, Rate1,
                                                // UnitPrice1 and the unit 1 UOM. It takes whatever
                                                // the unit 2 pass left outstanding.
                                                if (qty1 > 0 && (Rate1 > 0)) {
                                                    Decimal remainQty = myDecimalSetting.RoundQuantity(qty1 * Rate1);
                                                    sourcePartialRowArray = GetPartialRows(refTableName, fromDocDtlKey);
                                                    for (int i = 0; i < sourcePartialRowArray.Length && remainQty > 0; i++) {
                                                        DataRow currentRow = sourcePartialRowArray[i];
                                                        Decimal currentRowQty = myDecimalSetting.RoundQuantity(currentRow["Qty"]);
                                                        Decimal newCurrentRowQty = currentRowQty;
                                                        Decimal inputQty;
                                                        if (cancelled) {
                                                            inputQty = qty1;
                                                            remainQty = 0;
                                                        } else {
                                                            if (remainQty <= currentRowQty) {
                                                                inputQty = qty1;
                                                                newCurrentRowQty = currentRowQty - remainQty;
                                                                remainQty = 0;
                                                            } else {
                                                                inputQty = myDecimalSetting.RoundQuantity(currentRowQty / Rate1);
                                                                newCurrentRowQty = currentRowQty - myDecimalSetting.RoundQuantity(inputQty * Rate1);
                                                                remainQty = remainQty - myDecimalSetting.RoundQuantity(inputQty * Rate1);
                                                            }
                                                        }
                                                        PurchaseReturnPartialTransferDetail destItem = destination.AddPartialTransferDetail(refTableName, Convert.ToInt64(currentRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseReturnTransferDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                                        // Set UOM before we set Qty as Qty will be round to proper UOM DecimalPlaces 
                                                        if (destItem.ItemCode != DBNull.Value) {
                                                            // The unit 1 UOM is preferred. If the item has none,
                                                            // the base UOM is used.
                                                            DBString uom = GetUOM(sourceRowDetail["ItemCode"].ToString(), 1);
                                                            if (!uom.HasValue) {
                                                                uom = GetUOM(sourceRowDetail["ItemCode"].ToString(), 0);
                                                            }
                                                            destItem.UOM = uom;
                                                        }
                                                        destItem.QtyWantToTransfer = inputQty;

                                                        if (Convert.ToDecimal(sourceRowDetail["UnitPrice1"]) > 0) {
                                                            destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice1"]);
                                                        } else {
                                                            Decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(sourceRowDetail["UnitPrice"]) * Rate1);
                                                            destItem.UnitPrice = unitPrice;
                                                        }
                                                        // Calculate discount and set destItem.SubTotal after we set UnitPrice and determined the discount
                                                        Decimal subTotalDiff = destItem.SubTotal.Value - myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        if (Option.AlwaysUseOldSubTotal || (subTotalDiff > 0 && subTotalDiff < 0.0001m)) {
                                                            destItem.SubTotal = myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        }
                                                        if (destItem.TaxType.HasValue) {
                                                            destItem.Tax = Convert.ToDecimal(sourceRowDetail["ItemTax"]);
                                                        }

                                                        if (newCurrentRowQty == 0) {
                                                            currentRow.Delete();
                                                            currentRow.Table.AcceptChanges();
                                                        } else {
                                                            currentRow["Qty"] = newCurrentRowQty;
                                                            currentRow.EndEdit();
                                                        }
                                                        addGenDetail = true;
                                                    }
                                                }

                                                // Base quantity needs no rate conversion. remainQty
                                                // is qty itself, and it draws on what the unit
                                                // passes left outstanding.
                                                if (qty > 0) {
                                                    Decimal remainQty = qty;
                                                    sourcePartialRowArray = GetPartialRows(refTableName, fromDocDtlKey);
                                                    for (int i = 0; i < sourcePartialRowArray.Length && remainQty > 0; i++) {
                                                        DataRow currentRow = sourcePartialRowArray[i];
                                                        Decimal currentRowQty = myDecimalSetting.RoundQuantity(currentRow["Qty"]);
                                                        Decimal newCurrentRowQty = currentRowQty;
                                                        Decimal inputQty;
                                                        if (cancelled) {
                                                            inputQty = qty;
                                                            remainQty = 0;
                                                        } else {
                                                            if (remainQty <= currentRowQty) {
                                                                inputQty = qty;
                                                                newCurrentRowQty = currentRowQty - remainQty;
                                                                remainQty = 0;
                                                            } else {
                                                                // Example: 5 needed from a row holding 3. The line
                                                                // takes 3, the row drops to 0 and is deleted, and 2
                                                                // carry on to the next row.
                                                                inputQty = currentRowQty;
                                                                newCurrentRowQty = currentRowQty - inputQty;
                                                                remainQty = remainQty - inputQty;
                                                            }
                                                        }
                                                        PurchaseReturnPartialTransferDetail destItem = destination.AddPartialTransferDetail(refTableName, Convert.ToInt64(currentRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseReturnTransferDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                                        if (destItem.ItemCode != DBNull.Value) {
                                                            // The base UOM comes from myItemUOMTable, looked up
                                                            // by item code. If the item is not found, the UOM
                                                            // set by the helper is left as it is.
                                                            DataRowCollection rows = this.myItemUOMTable.Rows;
                                                            object[] keys = new object[1];
                                                            keys[0] = destItem.ItemCode.ToString();
                                                            DataRow dr = rows.Find(keys[0]);
                                                            if (dr != null)
                                                                destItem.UOM = Convert.ToDBString(dr["UOM"]);
                                                        }
                                                        destItem.QtyWantToTransfer = inputQty;
                                                        // The base line always uses the stored UnitPrice
                                                        // rounded to purchase price precision. No rate is
                                                        // applied.
                                                        destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice"]);

                                                        // Calculate discount and set destItem.SubTotal after we set UnitPrice and determined the discount
                                                        Decimal subTotalDiff = destItem.SubTotal.Value - myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        if (Option.AlwaysUseOldSubTotal || (subTotalDiff > 0 && subTotalDiff < 0.0001m)) {
                                                            destItem.SubTotal = myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                                        }
                                                        if (destItem.TaxType.HasValue) {
                                                            destItem.Tax = Convert.ToDecimal(sourceRowDetail["ItemTax"]);
                                                        }

                                                        if (newCurrentRowQty == 0) {
                                                            currentRow.Delete();
                                                            currentRow.Table.AcceptChanges();
                                                        } else {
                                                            currentRow["Qty"] = newCurrentRowQty;
                                                            currentRow.EndEdit();
                                                        }
                                                        addGenDetail = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                } catch (Exception ex) {
                                    // Any failure while building transfer lines is logged with the
                                    // item code and error text. addGenDetail is reset so the
                                    // detail is still imported as plain lines.
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, progressionAction, docNo, sourceRowDetail["ItemCode"].ToString(), ex.Message));
                                    addGenDetail = false;
                                }
                                // Plain line path, used when the detail has no usable invoice
                                // link. It is also used when the link produced no transfer line,
                                // for example when qty, qty1 and qty2 are all zero.
                                if (addGenDetail == false) {
                                    // Handle UOM standard item
                                    Decimal extension = myDecimalSetting.RoundCurrency(sourceRowDetail["Extension"]);
                                    Decimal tempExtension = 0;
                                    // The source ItemDiscount is negated before being spread over
                                    // the lines, so a source value of -4 becomes a DiscountAmt
                                    // share totalling 4.
                                    Decimal itemDiscount = -myDecimalSetting.RoundCurrency(sourceRowDetail["ItemDiscount"]);
                                    Decimal tempItemDiscount = 0;
                                    Decimal qty = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty"]);
                                    Decimal qty1 = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty1"]);
                                    Decimal qty2 = myDecimalSetting.RoundQuantity(sourceRowDetail["Qty2"]);
                                    Decimal rate1 = Convert.ToDecimal(sourceRowDetail["Rate1"]);
                                    // A detail with no quantity in any unit still gets one base
                                    // line, so its description and amount are kept.
                                    Boolean sourceHasNoQty = (qty == 0 && qty1 == 0 && qty2 == 0);
                                    Decimal smallestQty;

                                    // In myIsUpgradeValnoLix mode the base-unit total is rebuilt
                                    // as qty plus qty1 times rate1, and qty2 is treated only as a
                                    // FOC quantity. Otherwise the stored SmallestQty is used.
                                    if (myIsUpgradeValnoLix) {
                                        smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
                                    } else {
                                        smallestQty = myDecimalSetting.RoundQuantity(sourceRowDetail["SmallestQty"]);
                                    }
                                    Boolean storedFOCQty = false;
                                    // Add row with qty in Base UOM
                                    if (qty > 0 || sourceHasNoQty) {
                                        // A base line is added when qty is positive or when all
                                        // three quantities are zero.
                                        PurchaseReturnDetail destItem = destination.AddDetail();
                                        SetCommonPremierPRDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                        if (destItem.ItemCode != DBNull.Value) {
                                            DataRowCollection rows = this.myItemUOMTable.Rows;
                                            object[] keys = new object[1];
                                            keys[0] = destItem.ItemCode.ToString();
                                            DataRow dr = rows.Find(keys[0]);
                                            // An item code missing from myItemUOMTable is cleared.
                                            // The line then becomes a non-stock line, and its UOM
                                            // text is kept in UserUOM instead.
                                            if (dr == null) {
                                                destItem.ItemCode = DBNull.Value;
                                            } else {
                                                destItem.UOM = Convert.ToDBString(dr["UOM"]);
                                            }
                                        }
                                        if (destItem.ItemCode == DBNull.Value) {
                                            destItem.UserUOM = Convert.ToDBString(sourceRowDetail["UOM"]);
                                        }
                                        destItem.Qty = qty;
                                        destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice"]);
                                        // When myAddItemTaxToSubTotal is false, the base line
                                        // takes its share of Extension and discount by qty over
                                        // smallestQty. Example: qty 2, smallestQty 10, Extension
                                        // 100 gives SubTotal 20. A smallestQty of zero gives the
                                        // whole amount to this line.
                                        if (myAddItemTaxToSubTotal == false) {
                                            if (smallestQty > 0) {
                                                destItem.SubTotal = (qty / smallestQty * extension);
                                                destItem.DiscountAmt = (qty / smallestQty * itemDiscount);
                                            } else {
                                                destItem.SubTotal = extension;
                                                destItem.DiscountAmt = itemDiscount;
                                            }
                                        }
                                        // With AlwaysUseOldSubTotal set and no unit 1 or unit 2
                                        // quantity, this line is the only one, so it takes the
                                        // source Extension unchanged.
                                        if (Option.AlwaysUseOldSubTotal && qty1 == 0 && qty2 == 0) {
                                            destItem.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRowDetail["Extension"]);
                                        }
                                        // Running totals of the SubTotal and DiscountAmt already
                                        // assigned. The last line gets Extension minus this total,
                                        // so the lines add up exactly.
                                        tempExtension += destItem.SubTotal.Value;
                                        tempItemDiscount += destItem.DiscountAmt.Value;
                                        // Store Qty2 as FOC quantity
                                        if (myIsUpgradeValnoLix && qty2 > 0) {
                                            destItem.FOCQty = qty2;
                                            // Recording that qty2 is already stored stops the unit
                                            // 1 line from storing it again.
                                            storedFOCQty = true;
                                        }
                                    }

                                    // Add row with qty1 in Unit1
                                    if (qty1 > 0) {
                                        Decimal Rate = Convert.ToDecimal(sourceRowDetail["Rate1"]);
                                        DBString UOM1;
                                        // A rate of 1 or 0 means unit 1 is the base unit, so the
                                        // base UOM is used. Otherwise the unit 1 UOM is matched
                                        // against the source UOM1 text.
                                        if (Rate == 1 || Rate == 0) {
                                            UOM1 = GetUOM(sourceRowDetail["ItemCode"].ToString(), 0);
                                        } else {
                                            UOM1 = GetUOM(sourceRowDetail["ItemCode"].ToString(), 1, sourceRowDetail["UOM1"].ToString());
                                        }
                                        // No line is added when no UOM matches. The quantity is
                                        // reported in the error log instead.
                                        if (UOM1.HasValue) {
                                            PurchaseReturnDetail destItem = destination.AddDetail();
                                            SetCommonPremierPRDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                            if (destItem.ItemCode != DBNull.Value) {
                                                destItem.UOM = UOM1;
                                            } else {
                                                destItem.UserUOM = Convert.ToDBString(sourceRowDetail["UOM1"]);
                                            }
                                            destItem.Qty = qty1;
                                            // A positive UnitPrice1 is used as stored. Otherwise a
                                            // non-null base UnitPrice is multiplied by the rate.
                                            // If both are missing, the line keeps the price left
                                            // by the helper.
                                            if (Convert.ToDecimal(sourceRowDetail["UnitPrice1"]) > 0) {
                                                destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice1"]);
                                            } else if (sourceRowDetail["UnitPrice"] != DBNull.Value) {
                                                Decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(sourceRowDetail["UnitPrice"]) * Rate);
                                                destItem.UnitPrice = unitPrice;
                                            }
                                            if (myIsUpgradeValnoLix || qty2 == 0) {
                                                destItem.SubTotal = extension - tempExtension;
                                                destItem.DiscountAmt = itemDiscount - tempItemDiscount;
                                                tempExtension += destItem.SubTotal.Value;
                                                tempItemDiscount += destItem.DiscountAmt.Value;
                                            } else if (smallestQty > 0) {    // Rounding error might cause smallestQty = 0
                                                destItem.SubTotal = (qty1 * Rate / smallestQty * extension);
                                                tempExtension += destItem.SubTotal.Value;
                                                destItem.DiscountAmt = (qty1 * Rate / smallestQty * itemDiscount);
                                                tempItemDiscount += destItem.DiscountAmt.Value;
                                            }

                                            // In myIsUpgradeValnoLix mode qty2 is stored here as
                                            // the FOC quantity, but only if the base line did not
                                            // already take it.
                                            if (myIsUpgradeValnoLix && qty2 > 0 && !storedFOCQty) {
                                                destItem.FOCQty = qty2;
                                                storedFOCQty = true;
                                            }
                                        } else {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, progressionAction, docNo, sourceRowDetail["ItemCode"].ToString()));
                                        }
                                    }

                                    // Add row with qty2 in Unit2
                                    if (!myIsUpgradeValnoLix && qty2 > 0) {
                                        // Unit 2 lines are added only outside myIsUpgradeValnoLix
                                        // mode. A rate of 1 or 0 maps to the base UOM, and any
                                        // other rate is matched against the UOM2 text.
                                        Decimal Rate = Convert.ToDecimal(sourceRowDetail["Rate2"]);
                                        DBString UOM2;
                                        if (Rate == 1 || Rate == 0) {
                                            UOM2 = GetUOM(sourceRowDetail["ItemCode"].ToString(), 0);
                                        } else {
                                            UOM2 = GetUOM(sourceRowDetail["ItemCode"].ToString(), 2, sourceRowDetail["UOM2"].ToString());
                                        }
                                        if (UOM2.HasValue) {
                                            PurchaseReturnDetail destItem = destination.AddDetail();
                                            SetCommonPremierPRDetailFields(destItem, sourceRowDetail, sourceRowMaster, udfDetail, errorMsgPrefix);
                                            if (destItem.ItemCode != DBNull.Value) {
                                                destItem.UOM = UOM2;
                                            } else {
                                                destItem.UserUOM = Convert.ToDBString(sourceRowDetail["UOM2"]);
                                            }
                                            destItem.Qty = qty2;
                                            if (Convert.ToDecimal(sourceRowDetail["UnitPrice2"]) > 0) {
                                                destItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceRowDetail["UnitPrice2"]);
                                            } else if (sourceRowDetail["UnitPrice"] != DBNull.Value) {
                                                Decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(sourceRowDetail["UnitPrice"]) * Rate);
                                                destItem.UnitPrice = unitPrice;
                                            }
                                            // The unit 2 line is always the last one, so it takes
                                            // the remaining SubTotal and DiscountAmt. Continuing
                                            // the example: 100 - 20 - 30 = 50.
                                            destItem.SubTotal = extension - tempExtension;
                                            destItem.DiscountAmt = itemDiscount - tempItemDiscount;
                                        } else {
                                            // When no UOM matches, no unit 2 line is added and the
                                            // quantity is written to the error log instead.
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, progressionAction, docNo, sourceRowDetail["ItemCode"].ToString()));
                                        }
                                    }
                                }
                            }
                        }
                        #endregion

                        #region Footer
                        // Footer values are imported only when ImportPurchaseFooter is set. Each
                        // source column that is null leaves the matching footer field at its
                        // default.
                        if (myOption.ImportPurchaseFooter) {
                            if (sourceRowMaster["DiscountPercent"] != DBNull.Value) {
                                destination.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(sourceRowMaster["DiscountPercent"]);
                            }
                            if (sourceRowMaster["DiscountAmt"] != DBNull.Value) {
                                destination.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRowMaster["DiscountAmt"]);
                            }
                            if (sourceRowMaster["PurchaseTaxPercent"] != DBNull.Value) {
                                destination.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(sourceRowMaster["PurchaseTaxPercent"]);
                            }
                            if (sourceRowMaster["PurchaseTaxAmt"] != DBNull.Value) {
                                destination.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRowMaster["PurchaseTaxAmt"]);
                            }
                            if (sourceRowMaster["MiscChargePercent"] != DBNull.Value) {
                                destination.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(sourceRowMaster["MiscChargePercent"]);
                            }
                            if (sourceRowMaster["MiscChargeAmt"] != DBNull.Value) {
                                destination.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceRowMaster["MiscChargeAmt"]);
                            }
                        }
                        #endregion
                    }
                    finally {
                        // Refresh runs before recalculation is switched back on, and it does so
                        // whether or not filling threw. The exception, if any, still reaches the
                        // per-document catch.
                        destCmd.Refresh();
                        destination.EnableCalcNetTotal();
                    }
                    // Runs after net total calculation is active again, so destination.Tax already
                    // holds the recalculated value. A gap of at most 0.0001 takes the source GST,
                    // so 0.00005 is absorbed while 0.01 is left as it is.
                    if (myHasGST) {
                        // Assign the GST to Tax if difference between calculated and actual amount is small due to rounding problem when convert from pararodx to sql server
                        Decimal taxDiff = Convert.ToDecimal(sourceRowMaster["GST"]) - destination.Tax;
                        if (taxDiff != 0 && Math.Abs(taxDiff) <= 0.0001m) {
                            destination.Tax = Convert.ToDecimal(sourceRowMaster["GST"]);
                        }
                    }
                    // For validation
                    Decimal sourceRowMasterNetTotal = myDecimalSetting.RoundCurrency(sourceRowMaster["NetTotal"]);
                    // A net total that differs from the source rounded to currency precision is
                    // only logged. The document is still saved with its recalculated total.
                    if (destination.NetTotal != sourceRowMasterNetTotal) {
                        String message = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, progressionAction, docNo, destination.NetTotal.ToString(), sourceRowMasterNetTotal.ToString());
                        WriteErrorLog(message);
                    }
                    // Save uses the converted creator ID. A failure here is handled by the
                    // per-document catch like any other error.
                    destination.Save(userID);
                } catch (Exception ex) {
                    // The stack trace is added to the logged message only when ShowStackTrace is
                    // set.
                    String stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    String message = Localizer.GetString(UpgraderString.ErrorMessage, progressionAction, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    // With StopWhenDocumentError set, the error ends the whole upgrade and the
                    // completed action is never reported. Otherwise the loop moves on to the next
                    // document.
                    if (myOption.StopWhenDocumentError) {
                        throw;
                    }
                }
            }
            // Reached only when the loop finishes without a rethrown error.
            SetProgressionAction(progressionAction, ActionCompleted);
        }
    }
}
