/*
 * Copies every credit note in the source CN3 table, with its CNDTL3 lines, into the target system
 * as new credit notes, skipping any DocNo the target CN table already has. Each source row becomes
 * one CreditNote from a shared CreditNoteCommand. Net-total recalculation is switched off while
 * fields and lines are set, then switched back on before tax and total are checked and the note is
 * saved. A line copied from an invoice first tries to draw its quantity from the invoice's
 * partial-transfer rows, unit 2 first, then unit 1, then base. If that fails or does not apply,
 * the line is split into one plain detail per unit that has a quantity. Errors are logged for each
 * document; whether the run stops on an error depends on an option.
 */
#region Imports

using System;
using System.Text;
using System.Data.SqlClient;
using CYDETOR.TelroNex.UDF;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region CreditNote

        /// <summary>
        /// Documents are handled one at a time inside the outer try. A failure in one note is
        /// logged, and then either ends the run or moves on to the next note, depending on
        /// myOption.StopWhenDocumentError. Reading the lines, mapping the fields, building the
        /// details and saving all happen inside that try. A note that fails anywhere in that chain
        /// is therefore not saved, and the next source row still gets processed when stopping is
        /// off.
        /// </summary>
        private void UpgradePremierCreditNote()
        {
            // The same label goes in front of every progress message, log line and warning, joined
            // to the DocNo as "name:docNo".
            string documentName = UpgradeCreditNoteName;

            // The source rows are ordered by date and then number, so notes are created in date
            // order. Because the partial-transfer rows are used up in the order they are met,
            // earlier credit notes claim invoice quantities before later ones.
            DataTable sourceTable = GetParadoxDocumentTable("SELECT * FROM CN3 ORDER BY DocDate, DocNo");

            // This command is built once, with a single positional "?" parameter. Before each fill
            // its parameter list is cleared and refilled, so only the current DocKey is ever
            // bound.
            OdbcCommand detailCommand = new OdbcCommand("SELECT * FROM CNDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable detailTable = new DataTable();
            OdbcDataAdapter detailAdapter = new OdbcDataAdapter(detailCommand);


            // Every DocNo already in the target CN table is loaded up front. Notes that already
            // exist can then be skipped without querying the database once per row, which lets an
            // interrupted run be started again.
            SqlCommand oCheckConn = new SqlCommand("SELECT DocNo FROM CN", myConn);
            DataTable oCheckDocTable = new DataTable();
            SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(oCheckConn);
            oSqlDataAdapter.Fill(oCheckDocTable);

            // DocNo is made the primary key so that Rows.Find can look it up directly. Find needs
            // a primary key on the table, and throws an exception without one.
            oCheckDocTable.PrimaryKey = new DataColumn[] { oCheckDocTable.Columns["DocNo"] };

            // Two sets of user-defined field definitions are read: one for the CN header and one
            // for the CNDTL lines. The line set is passed to every detail that gets created.
            UDFColumn[] udfColumns = myUDFUtil.GetUDF("CN");
            UDFColumn[] transferDetailUDFColumns = myUDFUtil.GetUDF("CNDTL");

            // One command serves every note in the loop. Each AddNew gives a fresh CreditNote, and
            // command.Refresh runs in the finally block after each note has been built.
            CreditNoteCommand command = CreditNoteCommand.Create(myDBSetting);
            // The counter starts at 1 and is post-incremented when it is shown, so the first
            // document displays as 1 of the total. Skipped documents still move the counter
            // forward.
            int progressCount = 1;
            int progressTotal = sourceTable.Rows.Count;

            SetProgressionAction(documentName, ActionUpgrading);

            foreach (DataRow row in sourceTable.Rows)
            {
                string docNo = row["DocNo"].ToString();
                // Progress is shown before the skip check, so documents that already exist also
                // appear in the progress display.
                ShowUpgradeProgress(progressTotal, progressCount++, documentName + ":" + docNo);

                // With this option on, the document number is written before any work begins. If a
                // later step crashes the process, the log shows which document was reached last.
                if (myOption.LogDocumentNo)
                    WriteErrorLog(documentName + ":" + docNo + "\n");

                try
                {
                    // A DocNo that already exists in the target CN table is skipped completely. No
                    // lines are read and nothing is created or saved for it.
                    if (oCheckDocTable.Rows.Find(docNo) != null)
                        continue;

                    try
                    {
                        // The parameter list is cleared first because the same command object is
                        // reused for every row. Without this, parameters would pile up from one
                        // document to the next.
                        detailCommand.Parameters.Clear();
                        detailCommand.Parameters.AddWithValue("DocKey", Convert.ToInt32(row["DocKey"]));
                        // The detail table is shared across documents, so it is cleared before
                        // each fill. Otherwise this note's lines would be added after the previous
                        // note's lines.
                        detailTable.Clear();
                        detailAdapter.Fill(detailTable);
                    }
                    catch
                    {
                        // If the ODBC fill throws any exception, the same lines are read again
                        // through OleDb instead. This uses a new connection that is opened and
                        // closed for this one document. The fallback query uses a named @DocKey
                        // parameter rather than a positional "?".
                        OleDbConnection oConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oConn.Open();

                            OleDbCommand oParadoxCommand = new OleDbCommand("SELECT * FROM CNDTL3 WHERE DocKey=@DocKey", oConn);
                            oParadoxCommand.Parameters.AddWithValue("@DocKey", Convert.ToInt32(row["DocKey"]));
                            OleDbDataAdapter oDataAdapter = new OleDbDataAdapter(oParadoxCommand);
                            detailTable.Clear();
                            oDataAdapter.Fill(detailTable);
                        }
                        finally
                        {
                            // The finally block closes and disposes the fallback connection even
                            // when the fill fails. Any such failure then travels up to the outer
                            // catch for this document.
                            oConn.Close();
                            oConn.Dispose();
                        }
                    }

                    // The raw agent text and term text from the source row are passed on before
                    // the note is built. Later in the method, the agent is assigned only when it
                    // is not empty.
                    AddToSalesAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());

                    // AddNew creates the new note. Row 0 of its master table is kept so that
                    // PrintCount and Cancelled can be written straight into the row, since those
                    // two columns are not set through properties here.
                    CreditNote creditNote = command.AddNew();
                    DataRow creditNoteMasterRow = creditNote.DataTableMaster.Rows[0];

                    // Recalculation stays off while the header, lines and footer are being filled
                    // in. It is turned back on in the finally block below, so an exception partway
                    // through does not leave the note with recalculation disabled.
                    creditNote.DisableCalcNetTotal();

                    // The creator ID is converted here, but it is only used when the note is saved
                    // at the end.
                    string sCreateUserID = ConvertUserID(row["CreatedUserID"].ToString());

                    try
                    {
                        creditNote.DocNo = Convert.ToDBString(row["DocNo"]);
                        creditNote.DocDate = ConvertToValidDBDateTime(documentName + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["DocDate"]));
                        creditNote.DebtorCode = Convert.ToDBString(row["DebtorCode"]);
                        creditNote.DebtorName = Convert.ToDBString(row["DebtorName"]);
                        creditNote.PostToStock = Convert.ToBoolean(row["PostToStock"]);
                        creditNote.PostToGL = Convert.ToBoolean(row["PostToGL"]);
                        creditNote.Phone1 = Convert.ToDBString(row["Phone1"]);
                        creditNote.Fax1 = Convert.ToDBString(row["Fax1"]);
                        creditNote.Attention = Convert.ToDBString(row["Attention"]);
                        creditNote.Ref = Convert.ToDBString(row["Ref"]);
                        creditNote.Description = Convert.ToDBString(row["Description"]);
                        creditNote.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                        // The agent is assigned only when the source text is non-empty. An empty
                        // agent column leaves whatever value the new note started with.
                        if (row[UpgradeAgentName].ToString().Length > 0)
                            creditNote.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                        // The branch is worked out from the debtor code together with the branch
                        // name. A branch name alone is not enough to identify it.
                        creditNote.BranchCode = ConvertToBranchCode(row["DebtorCode"].ToString(), row["BranchName"].ToString());
                        creditNote.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                        creditNote.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                        creditNote.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                        creditNote.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                        creditNote.DeliverAddr1 = Convert.ToDBString(row["DeliverAddr1"]);
                        creditNote.DeliverAddr2 = Convert.ToDBString(row["DeliverAddr2"]);
                        creditNote.DeliverAddr3 = Convert.ToDBString(row["DeliverAddr3"]);
                        creditNote.DeliverAddr4 = Convert.ToDBString(row["DeliverAddr4"]);
                        creditNote.DeliverPhone1 = Convert.ToDBString(row["DeliverPhone1"]);
                        creditNote.DeliverFax1 = Convert.ToDBString(row["DeliverFax1"]);
                        creditNote.DeliverContact = Convert.ToDBString(row["DeliverContact"]);
                        creditNote.SalesExemptionNo = Convert.ToDBString(row["ExemptNo"]);
                        creditNote.SalesExemptionExpiryDate = ConvertToValidDBDateTime(documentName + ":" + docNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(row["ExpiryDate"]));

                        // Source notes that are in the old local currency are moved to the current
                        // local currency code with a rate of exactly 1. Every other currency keeps
                        // its code and its rounded rate from the source.
                        if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            creditNote.CurrencyCode = myLocalCurrencyCode;
                            creditNote.CurrencyRate = 1;
                        }
                        else
                        {
                            creditNote.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                            creditNote.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                        }

                        creditNote.Note = Convert.ToDBString(row["Note"]);

                        creditNote.Remark1 = Convert.ToDBString(row["Remark1"]);
                        creditNote.Remark2 = Convert.ToDBString(row["Remark2"]);
                        creditNote.Remark3 = Convert.ToDBString(row["Remark3"]);
                        creditNote.Remark4 = Convert.ToDBString(row["Remark4"]);

                        // PrintCount is cast to Int16. Cancelled is stored as boolean text by
                        // Convert.ToBooleanText, and the same column is read back with
                        // TextToBoolean into blDelete below.
                        creditNoteMasterRow["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                        creditNoteMasterRow["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);

                        creditNote.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);
                        creditNote.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                        creditNote.CanSync = Convert.ToBoolean(row["CanSync"]);

                        // The header user-defined fields are copied from the source row into
                        // master row 0. The same master row was already written to directly just
                        // above.
                        CopyUDFFromDataRow(udfColumns, row, creditNote.DataTableMaster.Rows[0]);

                        // blDelete is true for a cancelled source note. In the partial-transfer
                        // loops it changes how quantity is taken: the whole source quantity is
                        // transferred from the first partial row, and that row's remaining Qty is
                        // left unchanged.
                        bool blDelete = Convert.TextToBoolean(row["Cancelled"]);

                        #region Transfer Detail Table
                        // Each source line becomes one of three things. A 100% line with
                        // AddToSubTotal off becomes a subtotal line. A negative percentage line
                        // with AddToSubTotal on becomes a discount line. Every other line becomes
                        // item detail, either partial-transfer detail or plain detail.
                        foreach (DataRow iRow2 in detailTable.Rows)
                        {
                            #region Detail Row
                            // The percentage is rounded before it is compared with 100 and with 0.
                            // A stored value that differs from 100 only by rounding noise still
                            // counts as a subtotal line.
                            decimal oPercent = myDecimalSetting.RoundPercent(iRow2["CalcByPercent"]);
                            bool blAddToSubtotal = Convert.ToBoolean(iRow2["AddToSubTotal"]);
                            string sFromDocType = iRow2["FromDocType"].ToString();
                            int iFromDocDtlKey = Convert.ToInt32(iRow2["FromDocDtlKey"]);
                            #region if percentage is 100 and not add to subtotal
                            // AddSubTotalDetail is called with the fixed argument 9999 for every
                            // subtotal line.
                            if (oPercent == 100 && !blAddToSubtotal)
                            {
                                creditNote.AddSubTotalDetail(9999);
                            }
                            #endregion
                            else
                            #region if percentage < 0 and add to subtotal
                                if (oPercent < 0 & blAddToSubtotal)
                            {
                                // The percentage is negated before it is passed on. A source value
                                // of -10 becomes a 10 percent discount line, with the source
                                // line's description as its text.
                                creditNote.AddDiscountDetail(iRow2["Description"].ToString(), -oPercent, "", -1);
                            }
                                #endregion
                            else
                            {
                                #region Partial Transfer Detail
                                // This flag only becomes true once at least one partial-transfer
                                // detail has actually been added. While it stays false, the
                                // plain-detail path below runs instead.
                                bool partialTransferred = false;
                                try
                                {
                                    #region Invoice Partial
                                    // Only lines copied from an invoice (FromDocType "I") are
                                    // tried as partial transfers. Lines from any other source type
                                    // go straight to plain detail.
                                    if (sFromDocType == "I")
                                    {
                                        #region Invoice
                                        // The code "IV" serves two purposes. It is passed to
                                        // GetPartialRows and AddPartialTransferDetail, and it also
                                        // forms the table name IVDTL in the ItemCode query below.
                                        string docType = "IV";

                                        // If no partial rows exist for the source line key, the
                                        // array is empty. Nothing is transferred and the line
                                        // falls through to plain detail.
                                        DataRow[] partialRows = GetPartialRows(docType, iFromDocDtlKey);
                                        if (partialRows.Length != 0)
                                        {
                                            bool bItemCode = true;
                                            for (int j = 0; j < partialRows.Length; j++)
                                            {
                                                // The target ItemCode is looked up for each partial
                                                // row's new detail key. A null result, meaning no
                                                // such detail, is not treated as a mismatch.
                                                object oActualItemCode2 = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", docType), Convert.ToInt64(partialRows[j]["NewDtlKey"]));
                                                if (oActualItemCode2 != null)
                                                {
                                                    // The comparison ignores case and uses the invariant
                                                    // culture, so "abc1" matches "ABC1". A single
                                                    // mismatch on any partial row logs a warning and
                                                    // stops the whole line from being partially
                                                    // transferred.
                                                    if (string.Compare(oActualItemCode2.ToString(), iRow2["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                                                    {
                                                        string sInvoice = Localizer.GetString(UpgraderString.Invoice);
                                                        WriteWarning(Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem, documentName, docNo, iRow2["ItemCode"].ToString(), oActualItemCode2.ToString(), sInvoice));
                                                        bItemCode = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            // Units are used up in a fixed order: unit 2 first,
                                            // then unit 1, then the base quantity. Every unit
                                            // takes from the same list of partial rows, in the
                                            // order GetPartialRows returns them.
                                            if (bItemCode)
                                            {
                                                decimal oQty = myDecimalSetting.RoundQuantity(iRow2["Qty"]);
                                                decimal oQty1 = myDecimalSetting.RoundQuantity(iRow2["Qty1"]);
                                                decimal oQty2 = myDecimalSetting.RoundQuantity(iRow2["Qty2"]);
                                                decimal oRate1 = Convert.ToDecimal(iRow2["Rate1"]);
                                                decimal oRate2 = Convert.ToDecimal(iRow2["Rate2"]);

                                                // Unit 2 is transferred only when both its quantity
                                                // and its rate are positive. Without a positive
                                                // rate, the quantity cannot be converted to base
                                                // units, and the divisions below would be by zero.
                                                if (oQty2 > 0 && oRate2 > 0)
                                                {
                                                    // The unit-2 quantity is converted to base units,
                                                    // because the partial rows hold their remaining Qty
                                                    // in base units. For example, Qty2 = 3 with Rate2 =
                                                    // 12 gives 36 base units to take.
                                                    decimal oQty2ActualQty = myDecimalSetting.RoundQuantity(oQty2* oRate2);
                                                    
                                                    // The partial rows are fetched again instead of
                                                    // reusing the array from the ItemCode check. Each
                                                    // loop below may delete rows or lower their Qty
                                                    // before the next loop runs.
                                                    partialRows = GetPartialRows(docType, iFromDocDtlKey);
                                                    int i = 0;
                                                    // The loop stops when either the base quantity still
                                                    // to take reaches zero or the partial rows run out.
                                                    // Each pass adds one transfer detail against one
                                                    // partial row.
                                                    while (i < partialRows.Length && oQty2ActualQty > 0)
                                                    {
                                                        DataRow partialRow = partialRows[i++];
                                                        decimal oPartialRowRemainingQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal oDocQty;
                                                        // For a cancelled note, the full Qty2 is put on the
                                                        // first partial row visited and the quantity still
                                                        // to take is set to zero. The row's remaining Qty
                                                        // keeps its original value, so the row is neither
                                                        // reduced nor deleted.
                                                        if (blDelete)
                                                        {
                                                            oDocQty = oQty2;
                                                            oQty2ActualQty = 0;
                                                        }
                                                        else
                                                        {
                                                            // When the row holds enough quantity, all of what is
                                                            // left is taken from it and converted back to unit
                                                            // 2. For example, 36 base units against a row
                                                            // holding 50 gives 36 / 12 = 3 units of unit 2, and
                                                            // leaves 14 in the row.
                                                            if (oQty2ActualQty <= oPartialRowRemainingQty)
                                                            {
                                                                oDocQty = myDecimalSetting.RoundQuantity(oQty2ActualQty / oRate2);
                                                                oPartialRowRemainingQty -= oQty2ActualQty;
                                                                oQty2ActualQty = 0;
                                                            }
                                                            else
                                                            {
                                                                // When the row holds too little, only its quantity
                                                                // is taken, rounded to whole unit-2 amounts. For
                                                                // example, a row holding 24 gives 24 / 12 = 2 units,
                                                                // which leaves the row at 0 and 36 − 24 = 12 base
                                                                // units still to take from the next row.
                                                                oDocQty = myDecimalSetting.RoundQuantity(oPartialRowRemainingQty / oRate2);
                                                                oPartialRowRemainingQty -= myDecimalSetting.RoundQuantity(oDocQty * oRate2);
                                                                oQty2ActualQty -= myDecimalSetting.RoundQuantity(oDocQty * oRate2);
                                                            }
                                                        }

                                                        // The new detail is tied to the partial row's target
                                                        // detail key. The fields shared by all transfer
                                                        // details are then filled from both the source line
                                                        // and the source header.
                                                        CreditNotePartialTransferDetail transferDetail = creditNote.AddPartialTransferDetail(docType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierCreditNoteTransferDetailFields(transferDetail, iRow2, row, transferDetailUDFColumns);

                                                        // The UOM is assigned only for an item line. The
                                                        // unit-2 UOM is tried first, and when GetUOM returns
                                                        // no value the base UOM is used instead.
                                                        if (transferDetail.ItemCode != DBNull.Value)
                                                        {
                                                            DBString oUOM = GetUOM(iRow2["ItemCode"].ToString(), 2);
                                                            if (!oUOM.HasValue)
                                                                oUOM = GetUOM(iRow2["ItemCode"].ToString(), 0);

                                                            transferDetail.UOM = oUOM;
                                                        }

                                                        // The quantity requested is in unit 2, not base
                                                        // units, which matches the UOM assigned just above.
                                                        transferDetail.QtyWantToTransfer = oDocQty;
                                                        
                                                        // An explicit UnitPrice2 greater than zero is used
                                                        // as it is. Otherwise the base unit price is scaled
                                                        // by the rate: a UnitPrice of 1.50 with a Rate2 of
                                                        // 12 gives 18.00, rounded as a sales price.
                                                        if (Convert.ToDecimal(iRow2["UnitPrice2"]) > 0)
                                                        {
                                                            transferDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice2"]);
                                                        }
                                                        else
                                                        {
                                                            decimal oActualUnitPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(iRow2["UnitPrice"]) * oRate2);
                                                            transferDetail.UnitPrice = oActualUnitPrice;
                                                        }

                                                        // The computed subtotal is compared with the source
                                                        // line's whole Extension, rounded to currency, using
                                                        // the absolute difference.
                                                        decimal oItemSubTotalCheck =  transferDetail.SubTotal -  myDecimalSetting.RoundCurrency( iRow2["Extension"]);
                                                        oItemSubTotalCheck = Math.Abs(oItemSubTotalCheck);

                                                        // The source Extension replaces the computed
                                                        // subtotal when AlwaysUseOldSubTotal is set. It also
                                                        // does so when the two differ by more than 0 and
                                                        // less than 0.02: a computed 35.99 against 36.00
                                                        // becomes 36.00, but against 36.05 it stays 35.99.
                                                        if(Option.AlwaysUseOldSubTotal || (oItemSubTotalCheck > 0 && oItemSubTotalCheck < 0.02m))
                                                        {
                                                            transferDetail.SubTotal =  myDecimalSetting.RoundCurrency(iRow2["Extension"]);
                                                        }

                                                        // Item tax is copied from the source line only when
                                                        // the detail has a tax type. If it has none, the tax
                                                        // stays at whatever value the detail starts with.
                                                        DBString oTaxType = transferDetail.TaxType;
                                                        if (oTaxType.HasValue)
                                                        { transferDetail.Tax = Convert.ToDecimal(iRow2["ItemTax"]); }

                                                        // A partial row whose quantity drops to exactly zero
                                                        // is deleted. AcceptChanges is then called on its
                                                        // table, which removes the deleted row from the
                                                        // table's rows.
                                                        if (oPartialRowRemainingQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            // Otherwise the reduced remaining quantity is
                                                            // written back into the row. A later unit, or a
                                                            // later credit note, then draws from what is left.
                                                            partialRow["Qty"] = oPartialRowRemainingQty;
                                                            partialRow.EndEdit();
                                                        }

                                                        // The flag is set inside the loop, so it becomes
                                                        // true only if at least one transfer detail was
                                                        // actually added.
                                                        partialTransferred = true;
                                                    }
                                                }
                                                // Unit 1 follows the same steps as unit 2, using
                                                // Qty1, Rate1, UOM level 1 and UnitPrice1. It takes
                                                // from whatever quantity the unit-2 loop left in the
                                                // partial rows.
                                                if (oQty1 > 0 && oRate1 > 0)
                                                {
                                                    decimal oQty1ActualQty = myDecimalSetting.RoundQuantity(oQty1 * oRate1);

                                                    // Fetched again because the unit-2 loop may have
                                                    // deleted partial rows or lowered their remaining
                                                    // Qty.
                                                    partialRows = GetPartialRows(docType, iFromDocDtlKey);
                                                    int i = 0;
                                                    while (i < partialRows.Length && oQty1ActualQty > 0)
                                                    {
                                                        DataRow partialRow = partialRows[i++];
                                                        decimal oPartialRowRemainingQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal oDocQty;
                                                        // For a cancelled note, the whole Qty1 goes on the
                                                        // first partial row visited, and that row's
                                                        // remaining quantity is left untouched, as in the
                                                        // unit-2 loop.
                                                        if (blDelete)
                                                        {
                                                            oDocQty = oQty1;
                                                            oQty1ActualQty = 0;
                                                        }
                                                        else
                                                        {
                                                            if (oQty1ActualQty <= oPartialRowRemainingQty)
                                                            {
                                                                oDocQty = myDecimalSetting.RoundQuantity(oQty1ActualQty / oRate1);
                                                                oPartialRowRemainingQty -= oQty1ActualQty;
                                                                oQty1ActualQty = 0;
                                                            }
                                                            else
                                                            {
                                                                // This is the case where the row holds less than
                                                                // what is still needed. Only the row's quantity is
                                                                // taken, and both the row and the outstanding amount
                                                                // are reduced by that quantity converted back to
                                                                // base units.
                                                                oDocQty = myDecimalSetting.RoundQuantity(oPartialRowRemainingQty / oRate1);
                                                                oPartialRowRemainingQty -= myDecimalSetting.RoundQuantity(oDocQty * oRate1);
                                                                oQty1ActualQty -= myDecimalSetting.RoundQuantity(oDocQty * oRate1);
                                                            }
                                                        }
                                                        CreditNotePartialTransferDetail transferDetail = creditNote.AddPartialTransferDetail(docType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierCreditNoteTransferDetailFields(transferDetail, iRow2, row, transferDetailUDFColumns);

                                                        if (transferDetail.ItemCode != DBNull.Value)
                                                        {
                                                            // The unit-1 UOM is tried first, with the base UOM
                                                            // used as a fallback when no unit-1 UOM is found.
                                                            DBString oUOM = GetUOM(iRow2["ItemCode"].ToString(), 1);
                                                            if (!oUOM.HasValue)
                                                                oUOM = GetUOM(iRow2["ItemCode"].ToString(), 0);

                                                            transferDetail.UOM = oUOM;
                                                        }

                                                        transferDetail.QtyWantToTransfer = oDocQty;
                                                        // A positive UnitPrice1 is used directly. Otherwise
                                                        // the base price multiplied by Rate1 is used,
                                                        // rounded as a sales price.
                                                        if (Convert.ToDecimal(iRow2["UnitPrice1"]) > 0)
                                                        {
                                                            transferDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice1"]);
                                                        }
                                                        else
                                                        {
                                                            decimal oActualUnitPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(iRow2["UnitPrice"]) * oRate1);
                                                            transferDetail.UnitPrice = oActualUnitPrice;
                                                        }

                                                        decimal oItemSubTotalCheck = transferDetail.SubTotal - myDecimalSetting.RoundCurrency(iRow2["Extension"]);
                                                        oItemSubTotalCheck = Math.Abs(oItemSubTotalCheck);

                                                        // The same old-subtotal rule applies here: it always
                                                        // applies when AlwaysUseOldSubTotal is set, and
                                                        // otherwise only for a gap greater than 0 and less
                                                        // than 0.02.
                                                        if (Option.AlwaysUseOldSubTotal || (oItemSubTotalCheck > 0 && oItemSubTotalCheck < 0.02m))
                                                        {
                                                            transferDetail.SubTotal = myDecimalSetting.RoundCurrency(iRow2["Extension"]);
                                                        }

                                                        DBString oTaxType = transferDetail.TaxType;
                                                        if (oTaxType.HasValue)
                                                        { transferDetail.Tax = Convert.ToDecimal(iRow2["ItemTax"]); }

                                                        // A partial row used up to exactly zero is removed.
                                                        // Otherwise its lower remaining quantity is stored
                                                        // for the next loop.
                                                        if (oPartialRowRemainingQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            partialRow["Qty"] = oPartialRowRemainingQty;
                                                            partialRow.EndEdit();
                                                        }

                                                        partialTransferred = true;
                                                    }
                                                }
                                                //==============================================================
                                                //base qty
                                                //==============================================================
                                                if (oQty > 0)
                                                {
                                                    // The base quantity needs no rate conversion,
                                                    // because it is already in the same units as the
                                                    // partial rows' Qty.
                                                    decimal oQtyRemaining = oQty;

                                                    // Fetched again so that this loop sees the partial
                                                    // rows as the unit-2 and unit-1 loops left them.
                                                    partialRows = GetPartialRows(docType, iFromDocDtlKey);
                                                    int i = 0;
                                                    while (i < partialRows.Length && oQtyRemaining > 0)
                                                    {
                                                        DataRow partialRow = partialRows[i++];
                                                        decimal oPartialRowRemainingQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                                                        decimal oDocQty;
                                                        if (blDelete)
                                                        {
                                                            oDocQty = oQty;
                                                            oQtyRemaining = 0;
                                                        }
                                                        else
                                                        {
                                                            // When the row has enough quantity, the rest of the
                                                            // base quantity is taken from it. For example, 5
                                                            // against a row holding 8 leaves 3 in the row and
                                                            // nothing still to take.
                                                            if (oQtyRemaining <= oPartialRowRemainingQty)
                                                            {
                                                                oDocQty = oQtyRemaining;
                                                                oPartialRowRemainingQty -= oQtyRemaining;
                                                                oQtyRemaining = 0;
                                                            }
                                                            else
                                                            {
                                                                // When the row has less than needed, all of it is
                                                                // taken and the row ends at zero. For example, 5
                                                                // against a row holding 2 transfers 2, deletes the
                                                                // row and leaves 3 to take from the next row.
                                                                oDocQty = oPartialRowRemainingQty;
                                                                oPartialRowRemainingQty -= oDocQty;
                                                                oQtyRemaining -= oDocQty;
                                                            }
                                                        }
                                                        CreditNotePartialTransferDetail transferDetail = creditNote.AddPartialTransferDetail(docType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierCreditNoteTransferDetailFields(transferDetail, iRow2, row, transferDetailUDFColumns);

                                                        if (transferDetail.ItemCode != DBNull.Value)
                                                        {
                                                            // The base UOM comes from the in-memory item UOM
                                                            // table, found by ItemCode. If the item is not found
                                                            // there, the UOM is left unset.
                                                            DataRow itemUOMRow = myItemUOMTable.Rows.Find(transferDetail.ItemCode.ToString());
                                                            if (itemUOMRow != null)
                                                                transferDetail.UOM = Convert.ToDBString(itemUOMRow["UOM"]);
                                                        }

                                                        transferDetail.QtyWantToTransfer = oDocQty;
                                                        // Base-unit transfers always use the source
                                                        // UnitPrice, because no rate has to be applied.
                                                        transferDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice"]);
                                                        decimal oItemSubTotalCheck = transferDetail.SubTotal - myDecimalSetting.RoundCurrency(iRow2["Extension"]);
                                                        oItemSubTotalCheck = Math.Abs(oItemSubTotalCheck);

                                                        // The same subtotal rule applies here as in the unit
                                                        // loops, comparing against the source line's whole
                                                        // Extension.
                                                        if (Option.AlwaysUseOldSubTotal || (oItemSubTotalCheck > 0 && oItemSubTotalCheck < 0.02m))
                                                        {
                                                            transferDetail.SubTotal = myDecimalSetting.RoundCurrency(iRow2["Extension"]);
                                                        }

                                                        DBString oTaxType = transferDetail.TaxType;
                                                        if (oTaxType.HasValue)
                                                        { transferDetail.Tax = Convert.ToDecimal(iRow2["ItemTax"]); }

                                                        if (oPartialRowRemainingQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            partialRow["Qty"] = oPartialRowRemainingQty;
                                                            partialRow.EndEdit();
                                                        }

                                                        partialTransferred = true;
                                                    }

                                                }

                                            }
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                catch (Exception iEx13)
                                {
                                    // Any exception during the partial transfer is logged with the
                                    // item code and its message. The line then falls back to plain
                                    // detail. Transfer details that were added before the
                                    // exception stay on the note.
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, documentName, docNo, iRow2["ItemCode"].ToString(), iEx13.Message));
                                    partialTransferred = false;
                                }
                                #endregion

                                #region If Not Partial Transfer
                                // Plain detail splits one source line into up to three details:
                                // base, unit 1 and unit 2. The running totals make sure their
                                // subtotals and discounts add up to the source Extension and
                                // ItemDiscount.
                                if (!partialTransferred)
                                {
                                    CreditNoteDetail iDocDetail;

                                    // oExtension is the subtotal for the whole source line. It is
                                    // spread across the details created from the line.
                                    decimal oExtension = myDecimalSetting.RoundCurrency(iRow2["Extension"]);

                                    decimal totalItemSubTotalInDocDetail;
                                    totalItemSubTotalInDocDetail = 0;
                                    // The source item discount is rounded and then negated, and
                                    // the split discount amounts are derived from this negated
                                    // value.
                                    decimal oItemDiscount = -myDecimalSetting.RoundCurrency(iRow2["ItemDiscount"]);
                                    decimal totalItemDiscountInDocDetail;
                                    totalItemDiscountInDocDetail = 0;

                                    decimal oQty = myDecimalSetting.RoundQuantity(iRow2["Qty"]);
                                    decimal oQty1 = myDecimalSetting.RoundQuantity(iRow2["Qty1"]);
                                    decimal oQty2 = myDecimalSetting.RoundQuantity(iRow2["Qty2"]);
                                    decimal oRate1 = Convert.ToDecimal(iRow2["Rate1"]);
                                    // A line with no quantity in any unit still gets one base
                                    // detail. This keeps lines such as description-only ones,
                                    // which have no quantity at all.
                                    bool zeroQtyItem = (oQty == 0 && oQty1 == 0 && oQty2 == 0);
                                    decimal oSmallestQty;
                                    // When myIsUpgradeLeinMing is set, the total in base units is
                                    // worked out as Qty + Qty1 × Rate1. For example, Qty 4 with
                                    // Qty1 2 at Rate1 6 gives 16. Otherwise the source SmallestQty
                                    // column is used.
                                    if (myIsUpgradeLeinMing)
                                    {
                                        oSmallestQty = oQty + myDecimalSetting.RoundQuantity(oQty1 * oRate1);
                                    }
                                    else
                                    {
                                        oSmallestQty = myDecimalSetting.RoundQuantity(iRow2["SmallestQty"]);
                                    }

                                    bool foc = false;
                                    #region add base qty docdetail
                                    // The base detail is added only when the base quantity is
                                    // positive or the line has no quantity in any unit. A line
                                    // whose only quantity is in unit 1 or unit 2 gets no base
                                    // detail.
                                    if (oQty > 0|| zeroQtyItem)
                                    {
                                        iDocDetail = creditNote.AddDetail();

                                        SetCommonPremierCreditNoteDetailFields(iDocDetail, iRow2, row, transferDetailUDFColumns);

                                        // An ItemCode that is missing from the item UOM table is
                                        // cleared. The detail is then treated as a non-item line,
                                        // and its UOM is taken from the source text as UserUOM.
                                        if (iDocDetail.ItemCode != DBNull.Value)
                                        {
                                            DataRow itemUOMRow = myItemUOMTable.Rows.Find(iDocDetail.ItemCode.ToString());

                                            if (itemUOMRow == null)
                                            {
                                                iDocDetail.ItemCode = DBNull.Value;
                                            }
                                            else
                                            {
                                                iDocDetail.UOM = Convert.ToDBString(itemUOMRow["UOM"]);
                                            }
                                        }

                                        if (iDocDetail.ItemCode == DBNull.Value)
                                        { iDocDetail.UserUOM = Convert.ToDBString(iRow2["UOM"]); }

                                        iDocDetail.Qty = oQty;

                                        iDocDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice"]);

                                        if (!myAddItemTaxToSubTotal)
                                        {
                                            if (oSmallestQty > 0)
                                            {
                                                //to cater css version.
                                                iDocDetail.SubTotal = (oQty / oSmallestQty) * oExtension;
                                                // When SmallestQty is positive, the subtotal and
                                                // discount are scaled by the base quantity's share
                                                // of the total. With Qty 4, a smallest quantity of
                                                // 16 and an Extension of 80, the base detail gets a
                                                // subtotal of 20. When it is zero, the whole
                                                // Extension and discount go on this detail.
                                                iDocDetail.DiscountAmt = (oQty / oSmallestQty) * oItemDiscount;
                                            }
                                            else
                                            {
                                                //to cater mssql version.
                                                iDocDetail.SubTotal = oExtension;
                                                iDocDetail.DiscountAmt = oItemDiscount;
                                            }
                                        }


                                        //override with Old SubTotal
                                        if (Option.AlwaysUseOldSubTotal && oQty1 == 0 && oQty2 == 0)
                                        {
                                            // The source Extension overrides the subtotal only
                                            // when the base detail is the line's only detail, that
                                            // is, when Qty1 and Qty2 are both zero.
                                            iDocDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(iRow2["Extension"]);
                                        }

                                        // The running totals record what the base detail has
                                        // taken. Later unit details then take only the remainder.
                                        totalItemSubTotalInDocDetail += iDocDetail.SubTotal;
                                        totalItemDiscountInDocDetail += iDocDetail.DiscountAmt;

                                        // When myIsUpgradeLeinMing is set, Qty2 is not given its
                                        // own detail. It is recorded as FOCQty on the base detail,
                                        // and the foc flag stops unit 1 from recording it a second
                                        // time.
                                        if (myIsUpgradeLeinMing)
                                        {
                                            if (Convert.ToDecimal(iRow2["Qty2"]) > 0)
                                            {
                                                iDocDetail.FOCQty = myDecimalSetting.RoundToQuantityDBDecimal(iRow2["Qty2"]);
                                                foc = true;
                                            }
                                        }
                                    }
                                    #endregion
                                    //==============================================================
                                    //unit 1
                                    //==============================================================
                                    if (oQty1 > 0)
                                    {
                                        // A rate of 1 or 0 means unit 1 is the base unit, so the
                                        // base UOM is looked up. Any other rate looks up the
                                        // unit-1 UOM by the source UOM1 text.
                                        DBString oUOM;
                                        if (oRate1 == 1 || oRate1 == 0)
                                        { oUOM = GetUOM(iRow2["ItemCode"].ToString(), 0); }
                                        else
                                        { oUOM = GetUOM(iRow2["ItemCode"].ToString(), 1, iRow2["UOM1"].ToString()); }

                                        // If no UOM is found, the unit-1 quantity gets no detail
                                        // and an error is logged. The rest of the line is still
                                        // processed.
                                        if (oUOM.HasValue)
                                        {
                                            iDocDetail = creditNote.AddDetail();
                                            SetCommonPremierCreditNoteDetailFields(iDocDetail, iRow2, row, transferDetailUDFColumns);

                                            if (iDocDetail.ItemCode != DBNull.Value)
                                            {
                                                iDocDetail.UOM = oUOM;
                                            }
                                            else
                                            {
                                                iDocDetail.UserUOM = Convert.ToDBString(iRow2["UOM1"]);
                                            }

                                            iDocDetail.Qty = oQty1;
                                            // A positive UnitPrice1 is used as it is. Otherwise
                                            // the base price multiplied by Rate1 is used, but only
                                            // when UnitPrice is not null; if it is null, the price
                                            // is left unset.
                                            if (Convert.ToDecimal(iRow2["UnitPrice1"]) > 0)
                                            {
                                                iDocDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice1"]);
                                            }
                                            else if (iRow2["UnitPrice"] != DBNull.Value)
                                            {
                                                decimal oActualUnitPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(iRow2["UnitPrice"]) * oRate1);
                                                iDocDetail.UnitPrice = (DBDecimal)oActualUnitPrice;
                                            }

                                            // When this is the line's last detail, either because
                                            // myIsUpgradeLeinMing is set or because there is no
                                            // Qty2, it takes whatever subtotal and discount are
                                            // left. Any rounding gap ends up here: 80 − 20 gives
                                            // 60.
                                            if (myIsUpgradeLeinMing || oQty2 == 0)
                                            {
                                                iDocDetail.SubTotal = oExtension - totalItemSubTotalInDocDetail;
                                                totalItemSubTotalInDocDetail += iDocDetail.SubTotal;
                                                iDocDetail.DiscountAmt = oItemDiscount - totalItemDiscountInDocDetail;
                                                totalItemDiscountInDocDetail += iDocDetail.DiscountAmt;
                                            }
                                            else
                                            {
                                                //to cater css version
                                                if (oSmallestQty > 0)
                                                {
                                                    // When unit 2 will follow, unit 1 takes its
                                                    // proportional share, so that unit 2 can take the
                                                    // remainder. With 2 × 6 = 12 of 16 base units and an
                                                    // Extension of 80, this comes to 60. When
                                                    // SmallestQty is zero, no subtotal is assigned here.
                                                    iDocDetail.SubTotal = ((oQty1 * oRate1) / oSmallestQty) * oExtension;
                                                    totalItemSubTotalInDocDetail += iDocDetail.SubTotal;
                                                    iDocDetail.DiscountAmt = ((oQty1 * oRate1) / oSmallestQty) * oItemDiscount;
                                                    totalItemDiscountInDocDetail += iDocDetail.DiscountAmt;
                                                }
                                            }
                                            // When myIsUpgradeLeinMing is set, Qty2 goes here as
                                            // FOCQty only if the base detail did not already take
                                            // it, so that it is recorded once.
                                            if (myIsUpgradeLeinMing && oQty2 > 0)
                                            {
                                                if (!foc)
                                                {
                                                    iDocDetail.FOCQty = oQty2;
                                                    foc = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The unit-1 UOM could not be matched, so the unit-1
                                            // quantity is not converted and an error is logged.
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, documentName, docNo, iRow2["ItemCode"].ToString()));
                                        }
                                    }
                                    // Unit 2 gets a detail of its own only when
                                    // myIsUpgradeLeinMing is not set. In that mode, Qty2 was
                                    // recorded as FOC quantity above.
                                    if (!myIsUpgradeLeinMing && oQty2 > 0)
                                    {
                                        DBString oUOM;
                                        decimal oRate2 = Convert.ToDecimal(iRow2["Rate2"]);
                                        // A rate of 1 or 0 means the base UOM is looked up. Any
                                        // other rate looks up the unit-2 UOM by the source UOM2
                                        // text.
                                        if (oRate2 == 1 || oRate2 == 0)
                                        { oUOM = GetUOM(iRow2["ItemCode"].ToString(), 0); }
                                        else
                                        { oUOM = GetUOM(iRow2["ItemCode"].ToString(), 2, iRow2["UOM2"].ToString()); }

                                        if (oUOM.HasValue)
                                        {
                                            iDocDetail = creditNote.AddDetail();
                                            SetCommonPremierCreditNoteDetailFields(iDocDetail, iRow2, row, transferDetailUDFColumns);

                                            if (iDocDetail.ItemCode != DBNull.Value)
                                            {
                                                iDocDetail.UOM = oUOM;
                                            }
                                            else
                                            {
                                                iDocDetail.UserUOM = Convert.ToDBString(iRow2["UOM2"]);
                                            }

                                            iDocDetail.Qty = oQty2;

                                            if (Convert.ToDecimal(iRow2["UnitPrice2"]) > 0)
                                            {
                                                iDocDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(iRow2["UnitPrice2"]);
                                            }
                                            else if (iRow2["UnitPrice"] != DBNull.Value)
                                            {
                                                decimal oActualUnitPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(iRow2["UnitPrice"]) * oRate2);
                                                iDocDetail.UnitPrice = (DBDecimal)oActualUnitPrice;
                                            }

                                            // Unit 2 is always the last detail for the line, so it
                                            // takes whatever is left of the Extension and the
                                            // discount after the earlier details.
                                            iDocDetail.SubTotal = oExtension - totalItemSubTotalInDocDetail;
                                            iDocDetail.DiscountAmt = oItemDiscount - totalItemDiscountInDocDetail;
                                        }
                                        else
                                        {
                                            // The unit-2 UOM could not be matched, so no detail is
                                            // added for the unit-2 quantity and an error is
                                            // logged.
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, documentName, docNo, iRow2["ItemCode"].ToString()));
                                        }
                                    }
                                }
                                #endregion
                            }
                            #endregion
                        }

                        #region UpgradeFooter

                        // The footer percentages and amounts are imported only when this option is
                        // on. Each of the three pairs is then copied field by field, skipping any
                        // source value that is null.
                        if (myOption.ImportSalesFooter)
                        {
                            // A null source value leaves the matching footer field at the note's
                            // default, rather than being set to zero.
                            if (row["DiscountPercent"] != DBNull.Value)
                            {
                                creditNote.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(row["DiscountPercent"]);
                            }
                            if (row["DiscountAmt"] != DBNull.Value)
                                creditNote.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);

                            if (row["SalesTaxPercent"] != DBNull.Value)
                            {
                                creditNote.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(row["SalesTaxPercent"]);
                            }
                            if (row["SalesTaxAmt"] != DBNull.Value)
                                creditNote.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["SalesTaxAmt"]);

                            if (row["MiscChargePercent"] != DBNull.Value)
                            {
                                creditNote.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(row["MiscChargePercent"]);
                            }
                            if (row["MiscChargeAmt"] != DBNull.Value)
                                creditNote.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);


                        }
                        #endregion
                        #endregion
                    }
                    finally
                    {
                        // This finally block runs whether the note was built successfully or not.
                        // After an exception, it re-enables recalculation and then passes the
                        // error up to the outer catch.
                        command.Refresh();
                        creditNote.EnableCalcNetTotal();
                    }

                    //GST
                    if (myHasGST)
                    {
                        // The GST check runs after recalculation has been turned back on. A gap
                        // between the source GST and the computed tax that is nonzero and no more
                        // than 0.02 is closed by using the source value: 5.99 against 6.00 becomes
                        // 6.00, while 5.90 stays.
                        decimal gst = Convert.ToDecimal(row["GST"]) - creditNote.Tax;
                        if (gst != 0 && Math.Abs(gst) <= 0.02m)
                        {
                            creditNote.Tax = Convert.ToDecimal(row["GST"]);
                        }
                    }

                    // A net total that does not match the source only produces a log entry. The
                    // note is saved anyway with its own computed net total.
                    decimal oOldNetTotal = myDecimalSetting.RoundCurrency(row["NetTotal"]);
                    if ((decimal)creditNote.NetTotal != oOldNetTotal)
                    {
                        string s = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, documentName, docNo, creditNote.NetTotal.ToString(), oOldNetTotal.ToString());
                        WriteErrorLog(s);
                    }
                    // The note is saved under the converted creator ID. A failed save is handled
                    // by the catch below, like any other error.
                    creditNote.Save(sCreateUserID);
                }
                catch (Exception oEx)
                {
                    // The stack trace is added to the log message only when ShowStackTrace is on.
                    string sShowStackTrace = myOption.ShowStackTrace ? oEx.StackTrace + "\n" : "";
                    string s = Localizer.GetString(UpgraderString.ErrorMessage, documentName, docNo, oEx.Message, sShowStackTrace);
                    WriteErrorLog(s);
                    // With StopWhenDocumentError on, the exception is rethrown and the whole
                    // upgrade ends, so the completed status below is never set. With it off, the
                    // loop moves on to the next source note.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }

            // Reached only when the loop finishes without a rethrow. The document type is then
            // marked as completed.
            SetProgressionAction(documentName, ActionCompleted);
        }
        #endregion
    }
}
