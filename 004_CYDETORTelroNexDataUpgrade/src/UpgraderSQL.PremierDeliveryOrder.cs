/*
 * Copies delivery orders from the Paradox tables DO3 and DODTL3 into the SQL DO data through
 * DeliveryOrderCommand. It builds one document per master row, in date and number order. Numbers
 * already in the target DO table are skipped, and each document's detail rows are read by DocKey
 * over ODBC, retried over OLE DB if that fails. Each source line becomes a subtotal, a discount,
 * partial transfer details against upgraded quotation or sales order lines, or up to three plain
 * detail rows for the base, Qty1 and Qty2 units. Every new detail key is recorded against its old
 * key through AddToPartialMapTable, and a failing document is logged and skipped unless
 * StopWhenDocumentError is set.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.Data;
using System.Globalization;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Takes no arguments and returns nothing; results go to the SQL database through doc.Save,
        /// and messages go through WriteErrorLog and WriteWarning. The method reads myParadoxConn,
        /// myConn, myOleDbConnString, myPartialMapTable and myItemUOMTable directly, so these must
        /// be ready before it is called.
        /// </summary>
        private void UpgradePremierDeliveryOrder()
        {
            string docTypeName = UpgradeDeliveryOrderName;
            // Ordering by DocDate then DocNo means documents are saved in date order, and
            // documents on the same date are saved by number.
            DataTable masterTable = this.GetParadoxDocumentTable("SELECT * FROM DO3 ORDER BY DocDate, DocNo");
            // One ODBC command with a positional "?" parameter is reused for every document; its
            // parameter is replaced inside the loop before each fill.
            OdbcCommand detailCommand = new OdbcCommand("SELECT * FROM DODTL3 WHERE DocKey=?", this.myParadoxConn);
            DataTable detailTable = new DataTable();
            OdbcDataAdapter detailAdapter = new OdbcDataAdapter(detailCommand);
            // The document numbers already in the target are read once, before the loop. Documents
            // saved during this run are not added to existingTable.
            SqlCommand existingCommand = new SqlCommand("SELECT DocNo FROM DO", this.myConn);
            DataTable existingTable = new DataTable();
            SqlDataAdapter existingAdapter = new SqlDataAdapter(existingCommand);
            existingAdapter.Fill(existingTable);
            // DataRowCollection.Find throws unless the table has a primary key, so DocNo is made
            // the key here. Setting the key also requires the loaded DocNo values to be unique.
            existingTable.PrimaryKey = new DataColumn[1] { existingTable.Columns["DocNo"] };
            // Both UDF column lists are fetched once and reused: the master list for each
            // document's row 0, and the detail list, passed into the shared detail setup helpers.
            UDF.UDFColumn[] masterUDFs = base.myUDFUtil.GetUDF("DO");
            UDF.UDFColumn[] detailUDFs = base.myUDFUtil.GetUDF("DODTL");
            // A single command object creates every document, and it is refreshed in the finally
            // block after each one.
            DeliveryOrderCommand doCommand = DeliveryOrderCommand.Create(base.myDBSetting);
            // Progress is 1-based: the first document is reported as 1 of totalCount, because
            // progressIndex is read before it is incremented.
            int progressIndex = 1;
            int totalCount = masterTable.Rows.Count;
            base.SetProgressionAction(docTypeName, ActionUpgrading);
            foreach (DataRow masterRow in masterTable.Rows)
            {
                string docNo = masterRow["DocNo"].ToString();
                base.ShowUpgradeProgress(totalCount, progressIndex++, docTypeName + ":" + docNo);
                // When LogDocumentNo is on, the document number is written before any work on it,
                // so the log shows which document was reached even if processing then fails.
                if (base.myOption.LogDocumentNo)
                {
                    base.WriteErrorLog(docTypeName + ":" + docNo + "\n");
                }
                try
                {
                    // A document already in the target is skipped without an error. Progress has
                    // already been advanced for it, and the continue sits inside the try, so the
                    // catch below is not involved.
                    if (existingTable.Rows.Find(docNo) != null)
                    {
                        continue;
                    }
                    try
                    {
                        // Without this Clear, another DocKey parameter would be appended to the
                        // reused command for every document.
                        detailCommand.Parameters.Clear();
                        detailCommand.Parameters.AddWithValue("DocKey", CYDETOR.Data.Convert.ToInt32(masterRow["DocKey"]));
                        // detailTable is shared across documents; Clear drops the previous
                        // document's rows but keeps its columns before the fill.
                        detailTable.Clear();
                        detailAdapter.Fill(detailTable);
                    }
                    catch
                    {
                        // Any exception from the ODBC fill leads to a retry of the same query over
                        // a new OLE DB connection opened only for this document. The finally block
                        // closes and disposes it. If the retry also throws, the exception reaches
                        // the outer catch and the document is logged as failed.
                        OleDbConnection oleDbConn = new OleDbConnection(this.myOleDbConnString);
                        try
                        {
                            oleDbConn.Open();
                            OleDbCommand oleDbCommand = new OleDbCommand("SELECT * FROM DODTL3 WHERE DocKey=@DocKey", oleDbConn);
                            oleDbCommand.Parameters.AddWithValue("@DocKey", CYDETOR.Data.Convert.ToInt32(masterRow["DocKey"]));
                            OleDbDataAdapter oleDbAdapter = new OleDbDataAdapter(oleDbCommand);
                            detailTable.Clear();
                            oleDbAdapter.Fill(detailTable);
                        }
                        finally
                        {
                            oleDbConn.Close();
                            oleDbConn.Dispose();
                        }
                    }
                    this.AddToSalesAgent(masterRow[UpgradeAgentName].ToString());
                    this.AddToTerms(masterRow["DisplayTerm"].ToString());
                    // AddNew gives a document whose master table already holds the single row used
                    // as docMasterRow below.
                    DeliveryOrder doc = doCommand.AddNew();
                    // Suspended debtor accounts are accepted for these documents, and both the
                    // credit-limit and the overdue-limit events are handled by NoCreditControl.
                    doc.IsAllowSuspendedAcc = true;
                    doc.ViolateCreditLimitEvent += new Invoicing.Sales.ViolateCreditLimitEventHandler(this.NoCreditControl);
                    doc.ViolateOverdueLimitEvent += new Invoicing.Sales.ViolateOverdueLimitEventHandler(this.NoCreditControl);
                    // The raw master row is kept so PrintCount and Cancelled can be written into
                    // its columns directly instead of through properties.
                    DataRow docMasterRow = doc.DataTableMaster.Rows[0];
                    // Net total calculation stays off while fields and lines are added. The
                    // finally block turns it back on, whether the mapping succeeds or throws.
                    doc.DisableCalcNetTotal();
                    // The converted user ID is worked out before the field mapping and used only
                    // when the document is saved.
                    string userID = this.ConvertUserID(masterRow["CreatedUserID"].ToString());
                    // No catch here: if any field or line fails, the finally block still refreshes
                    // the command and re-enables totals, then the exception goes to the outer
                    // catch and the document is not saved.
                    try
                    {
                        doc.DocNo = CYDETOR.Data.Convert.ToDBString(masterRow["DocNo"]);
                        doc.DocDate = this.ConvertToValidDBDateTime(docTypeName + ":" + docNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.DocumentDate, new object[0]), CYDETOR.Data.Convert.ToDBDateTime(masterRow["DocDate"]));
                        doc.DebtorCode = CYDETOR.Data.Convert.ToDBString(masterRow["DebtorCode"]);
                        doc.DebtorName = CYDETOR.Data.Convert.ToDBString(masterRow["DebtorName"]);
                        doc.Phone1 = CYDETOR.Data.Convert.ToDBString(masterRow["Phone1"]);
                        doc.Fax1 = CYDETOR.Data.Convert.ToDBString(masterRow["Fax1"]);
                        doc.Attention = CYDETOR.Data.Convert.ToDBString(masterRow["Attention"]);
                        doc.Ref = CYDETOR.Data.Convert.ToDBString(masterRow["Ref"]);
                        doc.Description = CYDETOR.Data.Convert.ToDBString(masterRow["Description"]);
                        doc.DisplayTerm = this.ConvertToDisplayTerm(masterRow["DisplayTerm"]);
                        // Agent is assigned only when the source value is non-empty; otherwise
                        // whatever the new document already holds is left unchanged.
                        if (masterRow[UpgradeAgentName].ToString().Length > 0)
                        {
                            doc.Agent = CYDETOR.Data.Convert.ToDBString(masterRow[UpgradeAgentName]);
                        }
                        // The branch is resolved from the debtor code and the source branch name
                        // together, so it depends on the same DebtorCode assigned above.
                        doc.BranchCode = this.ConvertToBranchCode(masterRow["DebtorCode"].ToString(), masterRow["BranchName"].ToString());
                        doc.InvAddr1 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr1"]);
                        doc.InvAddr2 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr2"]);
                        doc.InvAddr3 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr3"]);
                        doc.InvAddr4 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr4"]);
                        doc.DeliverAddr1 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverAddr1"]);
                        doc.DeliverAddr2 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverAddr2"]);
                        doc.DeliverAddr3 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverAddr3"]);
                        doc.DeliverAddr4 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverAddr4"]);
                        doc.DeliverPhone1 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverPhone1"]);
                        doc.DeliverFax1 = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverFax1"]);
                        doc.DeliverContact = CYDETOR.Data.Convert.ToDBString(masterRow["DeliverContact"]);
                        doc.SalesExemptionNo = CYDETOR.Data.Convert.ToDBString(masterRow["ExemptNo"]);
                        doc.SalesExemptionExpiryDate = this.ConvertToValidDBDateTime(docTypeName + ":" + docNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.SalesExemptionExpiryDate, new object[0]), CYDETOR.Data.Convert.ToDBDateTime(masterRow["ExpiryDate"]));
                        // A source currency equal to OldLocalCurrency is translated to the current
                        // local code with a rate of exactly 1, and the source CurrencyRate is
                        // ignored. Any other code is copied as is, with its rate rounded through
                        // the currency rate setting.
                        if (masterRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            doc.CurrencyCode = (DBString)base.myLocalCurrencyCode;
                            doc.CurrencyRate = (DBDecimal)decimal.One;
                        }
                        else
                        {
                            doc.CurrencyCode = CYDETOR.Data.Convert.ToDBString(masterRow["CurrencyCode"]);
                            doc.CurrencyRate = base.myDecimalSetting.RoundToCurrencyRateDBDecimal(masterRow["CurrencyRate"]);
                        }
                        doc.Note = CYDETOR.Data.Convert.ToDBString(masterRow["Note"]);
                        doc.Remark1 = CYDETOR.Data.Convert.ToDBString(masterRow["Remark1"]);
                        doc.Remark2 = CYDETOR.Data.Convert.ToDBString(masterRow["Remark2"]);
                        doc.Remark3 = CYDETOR.Data.Convert.ToDBString(masterRow["Remark3"]);
                        doc.Remark4 = CYDETOR.Data.Convert.ToDBString(masterRow["Remark4"]);
                        // PrintCount is stored as a 16-bit integer and Cancelled as its boolean
                        // text form, both written straight into the master row.
                        docMasterRow["PrintCount"] = CYDETOR.Data.Convert.ToInt16(masterRow["PrintCount"]);
                        docMasterRow["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(masterRow["Cancelled"]);
                        doc.Transferable = true;
                        doc.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(masterRow["ExternalLink"]);
                        doc.RefDocNo = CYDETOR.Data.Convert.ToDBString(masterRow["RefDocNo"]);
                        doc.CanSync = CYDETOR.Data.Convert.ToBoolean(masterRow["CanSync"]);
                        // UDF values are copied from the source master row into the document's
                        // master row using the DO column list.
                        this.CopyUDFFromDataRow(masterUDFs, masterRow, doc.DataTableMaster.Rows[0]);
                        // The cancelled flag is read once per document. The partial transfer
                        // blocks use it to decide whether a transfer reduces the outstanding
                        // quantity on the source line.
                        bool isCancelled = CYDETOR.Data.Convert.ToBoolean(masterRow["Cancelled"]);
                        foreach (DataRow detailRow in detailTable.Rows)
                        {
                            // Each source line is classified by CalcByPercent and AddToSubTotal:
                            // 100 with no add-to-subtotal becomes a subtotal line, a negative
                            // percent with add-to-subtotal becomes a discount line, and anything
                            // else is treated as an item line.
                            decimal calcByPercent = base.myDecimalSetting.RoundPercent(detailRow["CalcByPercent"]);
                            bool addToSubTotal = CYDETOR.Data.Convert.ToBoolean(detailRow["AddToSubTotal"]);
                            string fromDocType = detailRow["FromDocType"].ToString();
                            int fromDocDtlKey = CYDETOR.Data.Convert.ToInt32(detailRow["FromDocDtlKey"]);
                            string itemLocation = CYDETOR.Localization.Localizer.GetString(UpgraderString.DocAtItemCode, new object[] { docTypeName, docNo, detailRow["ItemCode"].ToString() });
                            if ((calcByPercent == new decimal(100)) && (!addToSubTotal))
                            {
                                // The value 9999 is passed to AddSubTotalDetail as it stands;
                                // nothing else from the source row is copied to this line.
                                doc.AddSubTotalDetail(9999);
                            }
                            else if ((calcByPercent < decimal.Zero) && addToSubTotal)
                            {
                                // The percent is negated, so a source value of -5 gives a discount
                                // detail of 5. The empty string and -1 are passed as they stand.
                                doc.AddDiscountDetail(detailRow["Description"].ToString(), -calcByPercent, "", -1);
                            }
                            else
                            {
                                bool transferred = false;
                                // Rows added from here on belong to this line; a failed link removes them again.
                                int detailCount = doc.DataTableDetail.Rows.Count;
                                // Together with detailCount, this snapshot marks where this line's
                                // additions start, so the catch below can trim both tables back to
                                // these counts.
                                int partialMapCount = base.myPartialMapTable.Rows.Count;
                                try
                                {
                                    // Only lines whose FromDocType is Q or S try to link to an
                                    // upgraded quotation (QT) or sales order (SO); all other lines
                                    // go straight to the plain detail path with transferred still
                                    // false.
                                    if ((fromDocType == "Q") || (fromDocType == "S"))
                                    {
                                        string fromDocPrefix;
                                        if (fromDocType == "Q")
                                        {
                                            fromDocPrefix = "QT";
                                        }
                                        else
                                        {
                                            fromDocPrefix = "SO";
                                        }
                                        // With no partial rows for this old source key, nothing is
                                        // transferred and the line falls through to plain detail
                                        // rows.
                                        DataRow[] partialRows = base.GetPartialRows(fromDocPrefix, fromDocDtlKey);
                                        if (partialRows.Length > 0)
                                        {
                                            bool itemMatched = true;
                                            for (int i = 0; i < partialRows.Length; i++)
                                            {
                                                // The table name is built from the prefix, giving
                                                // QTDTL or SODTL, and looked up by the new detail
                                                // key. A null result counts as a match, so only a
                                                // differing item code rejects the link.
                                                object fromItemCode = base.myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", fromDocPrefix), CYDETOR.Data.Convert.ToInt64(partialRows[i]["NewDtlKey"]));
                                                // Item codes are compared without regard to case,
                                                // using the invariant culture. One mismatch writes a
                                                // warning and makes the whole line a plain item
                                                // instead of a transfer.
                                                if ((fromItemCode != null) && (String.Compare(fromItemCode.ToString(), detailRow["ItemCode"].ToString(), true, CultureInfo.InvariantCulture) != 0))
                                                {
                                                    string fromDocName;
                                                    if (fromDocPrefix == "SO")
                                                    {
                                                        fromDocName = UpgradeSalesOrderName;
                                                    }
                                                    else
                                                    {
                                                        fromDocName = UpgradeQuotationName;
                                                    }
                                                    base.WriteWarning(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem, docTypeName, docNo, detailRow["ItemCode"].ToString(), fromItemCode.ToString(), fromDocName));
                                                    itemMatched = false;
                                                    break;
                                                }
                                            }
                                            // On a match, the three unit blocks run in order Qty2,
                                            // Qty1, then base Qty. Each block can add one partial
                                            // transfer detail, so one source line can produce up
                                            // to three transfer details.
                                            if (itemMatched)
                                            {
                                                decimal qty = base.myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                                                decimal qty1 = base.myDecimalSetting.RoundQuantity(detailRow["Qty1"]);
                                                decimal qty2 = base.myDecimalSetting.RoundQuantity(detailRow["Qty2"]);
                                                decimal rate1 = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate1"]);
                                                decimal rate2 = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate2"]);
                                                // The Qty2 block runs only when both the quantity
                                                // and its conversion rate are positive.
                                                if ((qty2 > decimal.Zero) && (rate2 > decimal.Zero))
                                                {
                                                    // remainingQty is in smallest units. For example,
                                                    // qty2 2 with rate2 12 gives 24.
                                                    decimal remainingQty = base.myDecimalSetting.RoundQuantity(qty2 * rate2);
                                                    partialRows = base.GetPartialRows(fromDocPrefix, fromDocDtlKey);
                                                    int partialIndex = 0;
                                                    // The loop body sets remainingQty to zero, so each
                                                    // block uses at most the first partial row returned.
                                                    while ((partialIndex < partialRows.Length) && (remainingQty > decimal.Zero))
                                                    {
                                                        DataRow partialRow = partialRows[partialIndex++];
                                                        decimal partialQty = base.myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal transferQty = qty2;
                                                        // For a document that is not cancelled, the partial
                                                        // row's quantity is reduced by the smallest-unit
                                                        // amount. For example, 30 minus 24 leaves 6. A
                                                        // cancelled document leaves it at 30. Nothing stops
                                                        // the result from going below zero.
                                                        if (!isCancelled)
                                                        {
                                                            partialQty -= remainingQty;
                                                        }
                                                        remainingQty = decimal.Zero;
                                                        // The transfer detail is linked to the upgraded
                                                        // source line through its NewDtlKey; the false
                                                        // argument is passed as it stands.
                                                        DeliveryOrderPartialTransferDetail transferDetail = doc.AddPartialTransferDetail(fromDocPrefix, CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        this.SetCommonPremierDeliveryOrderTransferDetailFields(transferDetail, detailRow, masterRow, detailUDFs, itemLocation);
                                                        // A UOM is set only when the shared setup left an
                                                        // item code. The unit-2 UOM is tried first, with the
                                                        // base UOM (index 0) as the fallback.
                                                        if (transferDetail.ItemCode != System.DBNull.Value)
                                                        {
                                                            DBString uom = this.GetUOM(detailRow["ItemCode"].ToString(), 2);
                                                            if (!uom.HasValue)
                                                            {
                                                                uom = this.GetUOM(detailRow["ItemCode"].ToString(), 0);
                                                            }
                                                            transferDetail.UOM = uom;
                                                        }
                                                        // QtyWantToTransfer is in the Qty2 unit itself,
                                                        // while the map entry below records the same amount
                                                        // in smallest units.
                                                        transferDetail.QtyWantToTransfer = (DBDecimal)transferQty;
                                                        // A positive UnitPrice2 is used directly. Otherwise
                                                        // the base UnitPrice is scaled by rate2: for
                                                        // example, 1.50 times 12 gives 18.00 before
                                                        // RoundSalesPrice.
                                                        if (CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice2"]) > decimal.Zero)
                                                        {
                                                            transferDetail.UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice2"]);
                                                        }
                                                        else
                                                        {
                                                            decimal unitPrice = base.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice"]) * rate2);
                                                            transferDetail.UnitPrice = (DBDecimal)unitPrice;
                                                        }
                                                        // The recalculated subtotal is compared with the
                                                        // source Extension. 0.06 is the decimal 6 with scale
                                                        // 2.
                                                        decimal subTotalDiff = ((decimal)transferDetail.SubTotal) - base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        // The source amount replaces the calculated one when
                                                        // AlwaysUseOldSubTotal is on, or when the gap is
                                                        // above zero and below 0.06. For example, 10.03
                                                        // against 10.00 keeps 10.00, while 10.10 against
                                                        // 10.00 keeps 10.10.
                                                        if (base.Option.AlwaysUseOldSubTotal || ((subTotalDiff > decimal.Zero) && (subTotalDiff < new decimal(6, 0, 0, false, 2))))
                                                        {
                                                            transferDetail.SubTotal = (DBDecimal)base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        }
                                                        // The source item tax is written only when the line
                                                        // ended up with a tax type.
                                                        if (transferDetail.TaxType != System.DBNull.Value)
                                                        {
                                                            transferDetail.Tax = (DBDecimal)CYDETOR.Data.Convert.ToDecimal(detailRow["ItemTax"]);
                                                        }
                                                        // The map entry records the old detail key, the new
                                                        // detail key, and the quantity in smallest units: 2
                                                        // times 12 gives 24 in the example above.
                                                        base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), transferDetail.DtlKey, base.myDecimalSetting.RoundQuantity(transferQty * rate2));
                                                        // The reduced quantity is stored back on the partial
                                                        // row, and EndEdit commits that edit on the row.
                                                        partialRow["Qty"] = partialQty;
                                                        partialRow.EndEdit();
                                                        // Setting transferred stops the plain detail path
                                                        // from adding the same line again.
                                                        transferred = true;
                                                    }
                                                }
                                                // This block mirrors the Qty2 one but uses rate1,
                                                // the unit-1 UOM, and UnitPrice1.
                                                if ((qty1 > decimal.Zero) && (rate1 > decimal.Zero))
                                                {
                                                    decimal remainingQty = base.myDecimalSetting.RoundQuantity(qty1 * rate1);
                                                    partialRows = base.GetPartialRows(fromDocPrefix, fromDocDtlKey);
                                                    int partialIndex = 0;
                                                    while ((partialIndex < partialRows.Length) && (remainingQty > decimal.Zero))
                                                    {
                                                        DataRow partialRow = partialRows[partialIndex++];
                                                        decimal partialQty = base.myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal transferQty = qty1;
                                                        if (!isCancelled)
                                                        {
                                                            partialQty -= remainingQty;
                                                        }
                                                        remainingQty = decimal.Zero;
                                                        DeliveryOrderPartialTransferDetail transferDetail = doc.AddPartialTransferDetail(fromDocPrefix, CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        this.SetCommonPremierDeliveryOrderTransferDetailFields(transferDetail, detailRow, masterRow, detailUDFs, itemLocation);
                                                        if (transferDetail.ItemCode != System.DBNull.Value)
                                                        {
                                                            DBString uom = this.GetUOM(detailRow["ItemCode"].ToString(), 1);
                                                            if (!uom.HasValue)
                                                            {
                                                                uom = this.GetUOM(detailRow["ItemCode"].ToString(), 0);
                                                            }
                                                            transferDetail.UOM = uom;
                                                        }
                                                        transferDetail.QtyWantToTransfer = (DBDecimal)transferQty;
                                                        if (CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice1"]) > decimal.Zero)
                                                        {
                                                            transferDetail.UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice1"]);
                                                        }
                                                        else
                                                        {
                                                            decimal unitPrice = base.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice"]) * rate1);
                                                            transferDetail.UnitPrice = (DBDecimal)unitPrice;
                                                        }
                                                        decimal subTotalDiff = ((decimal)transferDetail.SubTotal) - base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        if (base.Option.AlwaysUseOldSubTotal || ((subTotalDiff > decimal.Zero) && (subTotalDiff < new decimal(6, 0, 0, false, 2))))
                                                        {
                                                            transferDetail.SubTotal = (DBDecimal)base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        }
                                                        if (transferDetail.TaxType != System.DBNull.Value)
                                                        {
                                                            transferDetail.Tax = (DBDecimal)CYDETOR.Data.Convert.ToDecimal(detailRow["ItemTax"]);
                                                        }
                                                        base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), transferDetail.DtlKey, base.myDecimalSetting.RoundQuantity(transferQty * rate1));
                                                        partialRow["Qty"] = partialQty;
                                                        partialRow.EndEdit();
                                                        transferred = true;
                                                    }
                                                }
                                                // For the base unit there is no rate: remainingQty
                                                // is the quantity itself, and the map entry records
                                                // transferQty unchanged.
                                                if (qty > decimal.Zero)
                                                {
                                                    decimal remainingQty = qty;
                                                    partialRows = base.GetPartialRows(fromDocPrefix, fromDocDtlKey);
                                                    int partialIndex = 0;
                                                    while ((partialIndex < partialRows.Length) && (remainingQty > decimal.Zero))
                                                    {
                                                        DataRow partialRow = partialRows[partialIndex++];
                                                        decimal partialQty = base.myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal transferQty = qty;
                                                        if (!isCancelled)
                                                        {
                                                            partialQty -= remainingQty;
                                                        }
                                                        remainingQty = decimal.Zero;
                                                        DeliveryOrderPartialTransferDetail transferDetail = doc.AddPartialTransferDetail(fromDocPrefix, CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        this.SetCommonPremierDeliveryOrderTransferDetailFields(transferDetail, detailRow, masterRow, detailUDFs, itemLocation);
                                                        if (transferDetail.ItemCode != System.DBNull.Value)
                                                        {
                                                            // The base UOM comes from the item UOM table, looked
                                                            // up by item code. If the item is not in it, the UOM
                                                            // left by the shared setup is kept.
                                                            DataRowCollection uomRows = base.myItemUOMTable.Rows;
                                                            object itemCode = transferDetail.ItemCode;
                                                            DataRow uomRow = uomRows.Find(itemCode.ToString());
                                                            if (uomRow != null)
                                                            {
                                                                transferDetail.UOM = CYDETOR.Data.Convert.ToDBString(uomRow["UOM"]);
                                                            }
                                                        }
                                                        transferDetail.QtyWantToTransfer = (DBDecimal)transferQty;
                                                        transferDetail.UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice"]);
                                                        decimal subTotalDiff = ((decimal)transferDetail.SubTotal) - base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        subTotalDiff = Math.Abs(subTotalDiff);
                                                        if (base.Option.AlwaysUseOldSubTotal || ((subTotalDiff > decimal.Zero) && (subTotalDiff < new decimal(6, 0, 0, false, 2))))
                                                        {
                                                            transferDetail.SubTotal = (DBDecimal)base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                                        }
                                                        if (transferDetail.TaxType != System.DBNull.Value)
                                                        {
                                                            transferDetail.Tax = (DBDecimal)CYDETOR.Data.Convert.ToDecimal(detailRow["ItemTax"]);
                                                        }
                                                        base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), transferDetail.DtlKey, transferQty);
                                                        partialRow["Qty"] = partialQty;
                                                        partialRow.EndEdit();
                                                        transferred = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception partialEx)
                                {
                                    // A failure here only affects this line, which falls back to
                                    // normal detail rows. The document itself goes on. Transfer
                                    // details already added for this line, and their map rows, are
                                    // removed first, so the line is not counted twice.
                                    base.WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, docTypeName, docNo, detailRow["ItemCode"].ToString(), partialEx.Message));
                                    while (doc.DataTableDetail.Rows.Count > detailCount)
                                        doc.DataTableDetail.Rows.RemoveAt(detailCount);
                                    while (base.myPartialMapTable.Rows.Count > partialMapCount)
                                        base.myPartialMapTable.Rows.RemoveAt(partialMapCount);
                                    transferred = false;
                                }
                                // The plain path runs for lines that are not linked to a source
                                // document, that have no partial rows, that have a mismatched
                                // item, or whose transfer failed and was rolled back.
                                if (!transferred)
                                {
                                    // ItemDiscount is negated on the way in. allocatedSubTotal and
                                    // allocatedDiscount collect what the earlier rows of this line
                                    // took, so a later row can take exactly the remainder.
                                    decimal extension = base.myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                    decimal allocatedSubTotal = decimal.Zero;
                                    decimal discount = -base.myDecimalSetting.RoundCurrency(detailRow["ItemDiscount"]);
                                    decimal allocatedDiscount = decimal.Zero;
                                    decimal qty = base.myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                                    decimal qty1 = base.myDecimalSetting.RoundQuantity(detailRow["Qty1"]);
                                    decimal qty2 = base.myDecimalSetting.RoundQuantity(detailRow["Qty2"]);
                                    decimal rate1 = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate1"]);
                                    // When all three quantities are zero, one base row is still
                                    // added so the line is not lost.
                                    bool noQty = (qty == decimal.Zero) && (qty1 == decimal.Zero) && (qty2 == decimal.Zero);
                                    decimal smallestQty;
                                    // In the myIsUpgradeValnoLix mode SmallestQty is rebuilt from
                                    // Qty plus Qty1 * rate1, and Qty2 is treated as a free
                                    // quantity, not a priced unit. Example: qty 2, qty1 3, rate1
                                    // 12 gives 38.
                                    if (base.myIsUpgradeValnoLix)
                                    {
                                        smallestQty = qty + base.myDecimalSetting.RoundQuantity(qty1 * rate1);
                                    }
                                    else
                                    {
                                        smallestQty = base.myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);
                                    }
                                    bool focAssigned = false;
                                    if ((qty > decimal.Zero) | noQty)
                                    {
                                        DeliveryOrderDetail detail = doc.AddDetail();
                                        this.SetCommonPremierDODetailFields(detail, detailRow, masterRow, detailUDFs, itemLocation);
                                        if (detail.ItemCode != System.DBNull.Value)
                                        {
                                            DataRowCollection uomRows = base.myItemUOMTable.Rows;
                                            object itemCode = detail.ItemCode;
                                            DataRow uomRow = uomRows.Find(itemCode.ToString());
                                            // An item code missing from the UOM table is cleared,
                                            // which turns the row into one without an item,
                                            // carrying the source UOM text as UserUOM below.
                                            if (uomRow == null)
                                            {
                                                detail.ItemCode = (DBString)System.DBNull.Value;
                                            }
                                            else
                                            {
                                                detail.UOM = CYDETOR.Data.Convert.ToDBString(uomRow["UOM"]);
                                            }
                                        }
                                        if (detail.ItemCode == System.DBNull.Value)
                                        {
                                            detail.UserUOM = CYDETOR.Data.Convert.ToDBString(detailRow["UOM"]);
                                        }
                                        detail.Qty = (DBDecimal)qty;
                                        ((Invoicing.Sales.SalesCommonDetailRecord)detail).UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice"]);
                                        // When item tax is added to the subtotal, SubTotal and
                                        // DiscountAmt are not assigned here and keep whatever the
                                        // detail already holds.
                                        if (!base.myAddItemTaxToSubTotal)
                                        {
                                            if (smallestQty > decimal.Zero)
                                            {
                                                // The base row takes its share of Extension by
                                                // smallest units. For example, qty 2 of smallestQty
                                                // 38 with extension 380 gives 20. If smallestQty is
                                                // zero, the row takes the whole extension and
                                                // discount.
                                                detail.SubTotal = (DBDecimal)((qty / smallestQty) * extension);
                                                detail.DiscountAmt = (DBDecimal)((qty / smallestQty) * discount);
                                            }
                                            else
                                            {
                                                detail.SubTotal = (DBDecimal)extension;
                                                detail.DiscountAmt = (DBDecimal)discount;
                                            }
                                        }
                                        // AlwaysUseOldSubTotal restores the source Extension only
                                        // when the base quantity is the only unit on the line.
                                        if (base.Option.AlwaysUseOldSubTotal && (qty1 == decimal.Zero) && (qty2 == decimal.Zero))
                                        {
                                            detail.SubTotal = base.myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["Extension"]);
                                        }
                                        allocatedSubTotal += (decimal)detail.SubTotal;
                                        allocatedDiscount += (decimal)detail.DiscountAmt;
                                        DBDecimal rate = detail.Rate;
                                        // The map quantity is SmallestQty when the detail has a
                                        // conversion rate, and Qty otherwise.
                                        decimal mapQty = rate.HasValue ? ((decimal)detail.SmallestQty) : ((decimal)detail.Qty);
                                        base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), detail.DtlKey, mapQty);
                                        // In the myIsUpgradeValnoLix mode a positive Qty2 becomes
                                        // the base row's free quantity; focAssigned stops the Qty1
                                        // row from setting it again.
                                        if (base.myIsUpgradeValnoLix && (CYDETOR.Data.Convert.ToDecimal(detailRow["Qty2"]) > decimal.Zero))
                                        {
                                            detail.FOCQty = base.myDecimalSetting.RoundToQuantityDBDecimal(detailRow["Qty2"]);
                                            focAssigned = true;
                                        }
                                    }
                                    if (qty1 > decimal.Zero)
                                    {
                                        DBString uom1;
                                        // A rate of 1 or 0 means Qty1 is already in the base unit,
                                        // so the base UOM is used. Otherwise the unit-1 UOM is
                                        // looked up together with the source UOM1 text.
                                        if ((rate1 == decimal.One) || (rate1 == decimal.Zero))
                                        {
                                            uom1 = this.GetUOM(detailRow["ItemCode"].ToString(), 0);
                                        }
                                        else
                                        {
                                            uom1 = this.GetUOM(detailRow["ItemCode"].ToString(), 1, detailRow["UOM1"].ToString());
                                        }
                                        // Without a UOM the Qty1 row is not added at all; only an
                                        // error log line records it.
                                        if (uom1.HasValue)
                                        {
                                            DeliveryOrderDetail detail = doc.AddDetail();
                                            this.SetCommonPremierDODetailFields(detail, detailRow, masterRow, detailUDFs, itemLocation);
                                            if (detail.ItemCode != System.DBNull.Value)
                                            {
                                                detail.UOM = uom1;
                                            }
                                            else
                                            {
                                                detail.UserUOM = CYDETOR.Data.Convert.ToDBString(detailRow["UOM1"]);
                                            }
                                            detail.Qty = (DBDecimal)qty1;
                                            // A positive UnitPrice1 is used directly, otherwise
                                            // the base price is scaled by rate1. If UnitPrice is
                                            // null, no price is assigned.
                                            if (CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice1"]) > decimal.Zero)
                                            {
                                                ((Invoicing.Sales.SalesCommonDetailRecord)detail).UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice1"]);
                                            }
                                            else if (detailRow["UnitPrice"] != System.DBNull.Value)
                                            {
                                                decimal unitPrice = base.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice"]) * rate1);
                                                ((Invoicing.Sales.SalesCommonDetailRecord)detail).UnitPrice = (DBDecimal)unitPrice;
                                            }
                                            // When no Qty2 row will follow, this row takes the
                                            // remainder of Extension and discount, so the rows add
                                            // up exactly. For example, in the myIsUpgradeValnoLix
                                            // mode with extension 380 and a base row of 20, this
                                            // row gets 360.
                                            if (base.myIsUpgradeValnoLix || (qty2 == decimal.Zero))
                                            {
                                                detail.SubTotal = (DBDecimal)(extension - allocatedSubTotal);
                                                allocatedSubTotal += (decimal)detail.SubTotal;
                                                detail.DiscountAmt = (DBDecimal)(discount - allocatedDiscount);
                                                allocatedDiscount += (decimal)detail.DiscountAmt;
                                            }
                                            else if (smallestQty > decimal.Zero)
                                            {
                                                detail.SubTotal = (DBDecimal)(((qty1 * rate1) / smallestQty) * extension);
                                                allocatedSubTotal += (decimal)detail.SubTotal;
                                                detail.DiscountAmt = (DBDecimal)(((qty1 * rate1) / smallestQty) * discount);
                                                allocatedDiscount += (decimal)detail.DiscountAmt;
                                            }
                                            DBDecimal rate = detail.Rate;
                                            decimal mapQty = rate.HasValue ? ((decimal)detail.SmallestQty) : ((decimal)detail.Qty);
                                            base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), detail.DtlKey, mapQty);
                                            // The free quantity lands here only if the base row
                                            // did not take it, which happens when Qty is zero.
                                            if (base.myIsUpgradeValnoLix && (qty2 > decimal.Zero) && !focAssigned)
                                            {
                                                detail.FOCQty = (DBDecimal)qty2;
                                                focAssigned = true;
                                            }
                                        }
                                        else
                                        {
                                            base.WriteErrorLog(docTypeName + ":" + docNo + ", ItemCode=" + detailRow["ItemCode"].ToString() + ", qty1 > 0, but UOM not match.\n");
                                        }
                                    }
                                    // Qty2 is a priced row only outside the myIsUpgradeValnoLix
                                    // mode; inside it, Qty2 was already used as a free quantity.
                                    if (!base.myIsUpgradeValnoLix && (qty2 > decimal.Zero))
                                    {
                                        DBString uom2;
                                        decimal rate2 = CYDETOR.Data.Convert.ToDecimal(detailRow["Rate2"]);
                                        if ((rate2 == decimal.One) || (rate2 == decimal.Zero))
                                        {
                                            uom2 = this.GetUOM(detailRow["ItemCode"].ToString(), 0);
                                        }
                                        else
                                        {
                                            uom2 = this.GetUOM(detailRow["ItemCode"].ToString(), 2, detailRow["UOM2"].ToString());
                                        }
                                        if (uom2.HasValue)
                                        {
                                            DeliveryOrderDetail detail = doc.AddDetail();
                                            this.SetCommonPremierDODetailFields(detail, detailRow, masterRow, detailUDFs, itemLocation);
                                            if (detail.ItemCode != System.DBNull.Value)
                                            {
                                                detail.UOM = uom2;
                                            }
                                            else
                                            {
                                                detail.UserUOM = CYDETOR.Data.Convert.ToDBString(detailRow["UOM2"]);
                                            }
                                            detail.Qty = (DBDecimal)qty2;
                                            if (CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice2"]) > decimal.Zero)
                                            {
                                                ((Invoicing.Sales.SalesCommonDetailRecord)detail).UnitPrice = base.myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice2"]);
                                            }
                                            else if (detailRow["UnitPrice"] != System.DBNull.Value)
                                            {
                                                decimal unitPrice = base.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(detailRow["UnitPrice"]) * rate2);
                                                ((Invoicing.Sales.SalesCommonDetailRecord)detail).UnitPrice = (DBDecimal)unitPrice;
                                            }
                                            // As the last row of the line, it takes what is left.
                                            // For example, qty 2, qty1 1 at rate1 12 and qty2 1 at
                                            // rate2 24 give smallestQty 38, so with extension 380
                                            // the rows get 20, 120 and 240.
                                            detail.SubTotal = (DBDecimal)(extension - allocatedSubTotal);
                                            detail.DiscountAmt = (DBDecimal)(discount - allocatedDiscount);
                                            DBDecimal rate = detail.Rate;
                                            decimal mapQty = rate.HasValue ? ((decimal)detail.SmallestQty) : ((decimal)detail.Qty);
                                            base.AddToPartialMapTable("DO", CYDETOR.Data.Convert.ToInt32(detailRow["DtlKey"]), detail.DtlKey, mapQty);
                                        }
                                        else
                                        {
                                            base.WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, docTypeName, docNo, detailRow["ItemCode"].ToString()));
                                        }
                                    }
                                }
                            }
                        }
                        // Footer amounts are imported only when ImportSalesFooter is set, and each
                        // one only when its source value is not null; otherwise the document keeps
                        // its own value.
                        if (base.myOption.ImportSalesFooter)
                        {
                            if (masterRow["DiscountPercent"] != System.DBNull.Value)
                            {
                                doc.Footer1Param = base.myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(masterRow["DiscountPercent"]);
                            }
                            if (masterRow["DiscountAmt"] != System.DBNull.Value)
                            {
                                doc.Footer1Amt = base.myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["DiscountAmt"]);
                            }
                            if (masterRow["SalesTaxPercent"] != System.DBNull.Value)
                            {
                                doc.Footer2Param = base.myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(masterRow["SalesTaxPercent"]);
                            }
                            if (masterRow["SalesTaxAmt"] != System.DBNull.Value)
                            {
                                doc.Footer2Amt = base.myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["SalesTaxAmt"]);
                            }
                            if (masterRow["MiscChargePercent"] != System.DBNull.Value)
                            {
                                doc.Footer3Param = base.myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(masterRow["MiscChargePercent"]);
                            }
                            if (masterRow["MiscChargeAmt"] != System.DBNull.Value)
                            {
                                doc.Footer3Amt = base.myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // Both steps run before the GST and net total checks below, which read
                        // doc.Tax and doc.NetTotal.
                        doCommand.Refresh();
                        doc.EnableCalcNetTotal();
                    }
                    if (base.myHasGST)
                    {
                        decimal gstDiff = CYDETOR.Data.Convert.ToDecimal(masterRow["GST"]) - ((decimal)doc.Tax);
                        // A GST gap that is non-zero and at most 0.06 inclusive is replaced by the
                        // source GST. For example, a source of 6.00 against a calculated 6.03
                        // gives 6.00. Larger gaps keep the calculated value.
                        if ((gstDiff != decimal.Zero) && (Math.Abs(gstDiff) <= new decimal(6, 0, 0, false, 2)))
                        {
                            doc.Tax = (DBDecimal)CYDETOR.Data.Convert.ToDecimal(masterRow["GST"]);
                        }
                    }
                    decimal oldNetTotal = base.myDecimalSetting.RoundCurrency(masterRow["NetTotal"]);
                    // A different net total is only logged; the document is still saved with the
                    // new total.
                    if ((decimal)doc.NetTotal != oldNetTotal)
                    {
                        string message = CYDETOR.Localization.Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, new object[4] { docTypeName, docNo, doc.NetTotal.ToString(), oldNetTotal.ToString() });
                        base.WriteErrorLog(message);
                    }
                    // This is the only point where the document is saved, and only once every step
                    // above has succeeded.
                    doc.Save(userID);
                }
                catch (Exception ex)
                {
                    // The stack trace is included in the message only when ShowStackTrace is on;
                    // otherwise an empty string takes its place.
                    string stackTrace = base.myOption.ShowStackTrace ? (ex.StackTrace + "\n") : "";
                    string errorMessage = CYDETOR.Localization.Localizer.GetString(UpgraderString.ErrorMessage, new object[] { docTypeName, docNo, ex.Message, stackTrace });
                    base.WriteErrorLog(errorMessage);
                    // With StopWhenDocumentError the exception is rethrown and the whole upgrade
                    // stops, so the completed action below is never set. Otherwise the next
                    // document is processed.
                    if (base.myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // The DO action is marked completed only after the loop finishes without a rethrow.
            base.SetProgressionAction(docTypeName, ActionCompleted);
        }
    }
}
