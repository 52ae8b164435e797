/*
 * Copies purchase invoices from the Paradox tables PI2 and PIDTL2 into the SQL target's PI
 * documents, in order of document date and then number, skipping any document number the target
 * already holds. For each source invoice, the detail rows are read over ODBC, or over OLE DB if
 * that fails. A new invoice is built through one shared PurchaseInvoiceCommand. It can first try a
 * full transfer from a goods received note, purchase order or request for quotation, and otherwise
 * or on mismatch adds the source detail rows. Footer amounts, GST rounding and net total are then
 * checked before saving. Net total calculation stays disabled while fields are filled and is
 * re-enabled in a finally block. Errors are logged per document and only stop the run when the
 * option says so.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using PurchaseInvoice = CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;

namespace CYDETOR.TelroNex.DataUpgrade
{
    using Data = CYDETOR.Data;
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Runs one pass over all source invoices, reporting progress per document and marking the
        /// action completed only when the loop finishes without a rethrown error.
        /// </summary>
        private void UpgradeXPPurchaseInvoice()
        {
            string upgradeDocCaption = UpgradePurchaseInvoiceName;

            // Master rows come ordered by PIDate and then PINo, so target invoices are created in
            // that order.
            DataTable mySourceTable = GetParadoxDocumentTable("SELECT * FROM PI2 ORDER BY PIDate, PINo");
            // Built once with a positional ODBC placeholder; its parameter is replaced for each
            // master row before the adapter fills sourceDetailTable.
            OdbcCommand sourceDetailCmd = new OdbcCommand("SELECT * FROM PIDTL2 WHERE PIKey=? ORDER BY Seq", myParadoxConn);
            DataTable sourceDetailTable = new DataTable();
            OdbcDataAdapter sourceDetailAdapter = new OdbcDataAdapter(sourceDetailCmd);

            // Every existing target DocNo is loaded once before the loop, and the table isn't
            // updated as invoices are saved here.
            SqlCommand docNoCmd = new SqlCommand("SELECT DocNo FROM PI", myConn);
            DataTable targetDocNoTable = new DataTable();
            SqlDataAdapter targetDocNoAdapter = new SqlDataAdapter(docNoCmd);
            targetDocNoAdapter.Fill(targetDocNoTable);
            // Setting DocNo as the primary key is what lets Rows.Find look documents up by number.
            targetDocNoTable.PrimaryKey = new DataColumn[] { targetDocNoTable.Columns["DocNo"] };

            // The detail UDF array's length later decides whether UDF values are copied onto rows
            // produced by a full transfer.
            UDFColumn[] udf = myUDFUtil.GetUDF("PI");
            UDFColumn[] detailUDF = myUDFUtil.GetUDF("PIDTL");

            // A single command object serves every invoice, and cmd.Refresh runs after each
            // document in the finally block.
            PurchaseInvoice.PurchaseInvoiceCommand cmd = PurchaseInvoice.PurchaseInvoiceCommand.Create(myDBSetting);

            // count is post-incremented, so the first progress call reports 1 of totalCount.
            int count = 1;
            int totalCount = mySourceTable.Rows.Count;
            SetProgressionAction(upgradeDocCaption, ActionUpgrading);
            foreach (DataRow masterRow in mySourceTable.Rows)
            {
                string docNo = masterRow["PINo"].ToString();
                ShowUpgradeProgress(totalCount, count++, upgradeDocCaption + ":" + docNo);
                // The number is written before any processing, so if a later step fails the log
                // shows which document was in progress.
                if (myOption.LogDocumentNo)
                    WriteErrorLog(upgradeDocCaption + ":" + docNo + "\n");

                try
                {
                    // Documents already in the target are skipped silently, and nothing is logged
                    // for them.
                    if (targetDocNoTable.Rows.Find(docNo) != null)
                        continue;

                    try
                    {
                        // Parameters are cleared because the command is reused; without this, each
                        // row would add another parameter. The table is cleared so the previous
                        // invoice's lines don't carry over.
                        sourceDetailCmd.Parameters.Clear();
                        sourceDetailCmd.Parameters.AddWithValue("PIKey", Data.Convert.ToInt32(masterRow["PIKey"]));
                        sourceDetailTable.Clear();
                        sourceDetailAdapter.Fill(sourceDetailTable);
                    }
                    catch
                    {
                        // Any exception from the ODBC fill falls back to a fresh OLE DB connection
                        // with a named parameter. Unlike the ODBC query, this one has no ORDER BY
                        // Seq.
                        OleDbConnection oleDBConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleDBConn.Open();
                            OleDbCommand oleDBCmd = new OleDbCommand("SELECT * FROM PIDTL2 WHERE PIKey=@PIKey", oleDBConn);
                            oleDBCmd.Parameters.AddWithValue("@PIKey", Data.Convert.ToInt32(masterRow["PIKey"]));
                            OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter(oleDBCmd);
                            sourceDetailTable.Clear();
                            oleDBAdapter.Fill(sourceDetailTable);
                        }
                        finally
                        {
                            // The connection is closed and disposed whether or not the fill
                            // succeeds. An exception from this path reaches the outer catch and is
                            // logged as a document error.
                            oleDBConn.Close();
                            oleDBConn.Dispose();
                        }
                    }


                    // The agent name and display term are passed to these helpers before the
                    // invoice that refers to them is created.
                    AddToPurchaseAgent(masterRow[UpgradeAgentName].ToString());
                    AddToTerms(masterRow["DisplayTerm"].ToString());
                    PurchaseInvoice.PurchaseInvoice invoice = cmd.AddNew();
                    invoice.SetSubTotalToNullWhenAllNull = false;
                    invoice.IsAllowSuspendedAcc = true;
                    // Both credit limit and overdue limit events are routed to
                    // NoPurchaseCreditControl for every invoice.
                    invoice.ViolateCreditLimitEvent +=new ViolateCreditLimitEventHandler(NoPurchaseCreditControl);
                    invoice.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoPurchaseCreditControl);
                    // The raw master row is kept for PrintCount and Cancelled, which are written
                    // directly to it instead of through invoice properties.
                    DataRow targetMasterRow = invoice.DataTableMaster.Rows[0];
                    // Totals are not recalculated while fields and lines are filled. They are
                    // recomputed once after a full transfer and again in the finally block.
                    invoice.DisableCalcNetTotal();
                    bool hasGST = false;
                    string newCreatedUserID = ConvertUserID(masterRow["CreatedUserID"].ToString());
                    // Stays true unless a full transfer succeeds with a matching net total. While
                    // true, the source detail rows are added below.
                    bool isMergeFullTransferData = true;

                    try
                    {
                        invoice.DocNo = Convert.ToDBString(masterRow["PINo"]);
                        invoice.DocDate = ConvertToValidDBDateTime(upgradeDocCaption + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(masterRow["PIDate"]));
                        invoice.CreditorCode = Convert.ToDBString(masterRow["CreditorCode"]);
                        invoice.CreditorName = Convert.ToDBString(masterRow["CreditorName"]);
                        invoice.PostToStock = Convert.ToBoolean(masterRow["PostToStock"]);
                        invoice.PostToGL = Convert.ToBoolean(masterRow["PostToGL"]);
                        invoice.Phone1 = Convert.ToDBString(masterRow["Phone1"]);
                        invoice.Fax1 = Convert.ToDBString(masterRow["Fax1"]);
                        invoice.Attention = Convert.ToDBString(masterRow["Attention"]);
                        invoice.Ref = Convert.ToDBString(masterRow["Ref"]);
                        invoice.Description = Convert.ToDBString(masterRow["Description"]);
                        invoice.DisplayTerm = ConvertToDisplayTerm(masterRow["DisplayTerm"]);
                        // An empty source agent leaves the invoice's Agent at whatever the new
                        // invoice had.
                        if (masterRow[UpgradeAgentName].ToString().Length > 0)
                            invoice.Agent = Convert.ToDBString(masterRow[UpgradeAgentName]);
                        invoice.InvAddr1 = Convert.ToDBString(masterRow["InvAddr1"]);
                        invoice.InvAddr2 = Convert.ToDBString(masterRow["InvAddr2"]);
                        invoice.InvAddr3 = Convert.ToDBString(masterRow["InvAddr3"]);
                        invoice.InvAddr4 = Convert.ToDBString(masterRow["InvAddr4"]);
                        invoice.SupplierDONo = Convert.ToDBString(masterRow["SupplierDO"]);
                        invoice.SupplierInvoiceNo = Convert.ToDBString(masterRow["SupplierInvoice"]);
                        // A source currency equal to OldLocalCurrency maps to the target's local
                        // currency at rate 1. Any other code keeps its code and its rounded rate.
                        if (masterRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            invoice.CurrencyCode = myLocalCurrencyCode;
                            invoice.CurrencyRate = 1;
                        }
                        else
                        {
                            invoice.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
                            invoice.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(masterRow["CurrencyRate"]);
                        }
                        invoice.Note = Convert.ToDBString(masterRow["Note"]);
                        targetMasterRow["PrintCount"] = Convert.ToInt16(masterRow["PrintCount"]);
                        targetMasterRow["Cancelled"] = Convert.ToBooleanText(masterRow["Cancelled"]);
                        invoice.Transferable = Convert.ToBoolean(masterRow["Transferable"]);
                        invoice.ExternalLinkText = Convert.ToDBString(masterRow["ExternalLink"]);
                        invoice.RefDocNo = Convert.ToDBString(masterRow["RefDocNo"]);
                        invoice.CanSync = Convert.ToBoolean(masterRow["CanSync"]);
                        CopyUDFFromDataRow(udf, masterRow, invoice.DataTableMaster.Rows[0]);

                        //full transfer
                        bool importDetailInNormalItemMode = true;
                        // Becomes true once FullTransfer succeeds, even if the transferred lines
                        // are later cleared. In that case the re-added source lines carry the
                        // full-transfer link columns.
                        bool hasFullTransfer = false;
                        string fullTransferSourceDocType = masterRow["From_DocType"].ToString();
                        string fullTransferSourceDocNo = masterRow["From_DocNo"].ToString();
                        long fullTransferSourceDocKey = -1;
                        // "RQ" is the default for type "U"; "P" changes it to "PO" and "R" to
                        // "GR". It goes into FromDocType and, joined with the source key, into
                        // FullTransferFromDocList (for example "PO" and key 15 give "PO15").
                        string docListPrefix = "RQ";
                        // Only types "R", "P" and "U" with a non-empty From_DocNo attempt a full
                        // transfer. Every other invoice is imported from its own detail rows.
                        if (fullTransferSourceDocType == "R" || fullTransferSourceDocType == "P" || fullTransferSourceDocType == "U")
                        {
                            if (masterRow["From_DocNo"].ToString().Length > 0)
                            {
                                string docName = "";
                                if (fullTransferSourceDocType == "U")
                                {
                                    docName = Localizer.GetString(UpgraderString.RequestForQuotation_);
                                    fullTransferSourceDocKey = GetRequestForQuotationDocKey(fullTransferSourceDocNo);
                                    // A negative key means the source document wasn't found. The
                                    // invoice is then logged and imported as a stand-alone
                                    // document.
                                    if (fullTransferSourceDocKey < 0)
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromRequestForQT_NotExistInSystem_ImportAsStandDoc, upgradeDocCaption, docNo, fullTransferSourceDocNo));
                                }
                                else if (fullTransferSourceDocType == "P")
                                {
                                    docName = Localizer.GetString(UpgraderString.PurchaseOrder_);
                                    docListPrefix = "PO";
                                    fullTransferSourceDocKey = GetPurchaseOrderDocKey(fullTransferSourceDocNo);
                                    if (fullTransferSourceDocKey < 0)
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromPO_NotExistInSystem_ImportAsStandDoc, upgradeDocCaption, docNo, fullTransferSourceDocNo));
                                }
                                else if (fullTransferSourceDocType == "R")
                                {
                                    docName = Localizer.GetString(UpgraderString.GoodsReceivedNote_);
                                    docListPrefix = "GR";
                                    fullTransferSourceDocKey = GetGoodsReceivedNoteDocKey(fullTransferSourceDocNo);
                                    if (fullTransferSourceDocKey < 0)
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromGRN_NotExistInSystem_ImportAsStandDoc, upgradeDocCaption, docNo, fullTransferSourceDocNo));
                                }

                                // Only a positive key proceeds. A key of exactly 0 is neither
                                // logged above nor transferred, so it falls through to a normal
                                // import.
                                if (fullTransferSourceDocKey > 0)
                                {
                                    // GoodsReceiveNote stays as the source for type "R"; only "P"
                                    // and "U" are mapped to their own TransferFrom value.
                                    TransferFrom transferFrom = TransferFrom.GoodsReceiveNote;
                                    if (fullTransferSourceDocType == "P")
                                        transferFrom = TransferFrom.PurchaseOrder;
                                    else if (fullTransferSourceDocType == "U")
                                        transferFrom = TransferFrom.RequestForQuotation;

                                    try
                                    {
                                        // A false result is turned into an exception so that it
                                        // goes through the same catch and option handling as other
                                        // transfer failures.
                                        if (!invoice.FullTransfer(new string[] { masterRow["From_DocNo"].ToString() }, transferFrom, FullTransferOption.Transfer, false))
                                            throw new Exception(string.Format("From_DocNo '{0}' not found", masterRow["From_DocNo"].ToString()));

                                        // Enabling and then disabling again recalculates NetTotal
                                        // from the transferred lines once, so it can be compared
                                        // with the source amount.
                                        invoice.EnableCalcNetTotal();
                                        invoice.DisableCalcNetTotal();

                                        hasFullTransfer = true;
                                        decimal fullTransferDocAmt = myDecimalSetting.RoundCurrency(masterRow["PIAmt"]);
                                        // On mismatch, the transferred lines are cleared and the
                                        // source lines are imported below. Because hasFullTransfer
                                        // is already true, those lines still get the link columns.
                                        if ((decimal)invoice.NetTotal != fullTransferDocAmt)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails,
                                                upgradeDocCaption, docNo, docName, fullTransferSourceDocNo, invoice.NetTotal.ToString(), myDecimalSetting.FormatCurrency(fullTransferDocAmt)));
                                            invoice.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            // When the totals match, only detail UDFs are taken
                                            // from the source, matched by position. The i-th
                                            // transferred line gets the i-th source line's values,
                                            // stopping at the shorter list; a count difference is
                                            // only logged.
                                            if (detailUDF.Length > 0)
                                            {
                                                if (invoice.DataTableDetail.Rows.Count != sourceDetailTable.Rows.Count)
                                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame,
                                                        upgradeDocCaption, docNo));

                                                for (int i = 0; i < invoice.DataTableDetail.Rows.Count && i < sourceDetailTable.Rows.Count; i++)
                                                {
                                                    DataRow targetDetailRow = invoice.DataTableDetail.Rows[i];
                                                    DataRow sourceDetailRow = sourceDetailTable.Rows[i];
                                                    CopyUDFFromDataRow(detailUDF, sourceDetailRow, targetDetailRow);
                                                }
                                            }

                                            // Keeps the transferred lines as they are and skips
                                            // the source detail import.
                                            isMergeFullTransferData = false;
                                        }
                                    }
                                    catch (Exception fullTransferException)
                                    {
                                        // With the option on, the failure is logged and any
                                        // transferred lines are cleared, so the source lines are
                                        // imported instead. If the failure came from FullTransfer
                                        // itself, hasFullTransfer is still false and no link
                                        // columns are set. With the option off, the rethrow fails
                                        // the whole document.
                                        if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException, upgradeDocCaption, docNo, docName, fullTransferSourceDocNo, fullTransferException.Message));
                                            invoice.DataTableDetail.Clear();
                                        }
                                        else
                                            throw;
                                    }
                                }
                            }
                        }

                        //detail
                        if (isMergeFullTransferData)
                        {
                            foreach (DataRow sourceDetailRow in sourceDetailTable.Rows)
                            {
                                PurchaseInvoice.PurchaseInvoiceDetail detail = invoice.AddDetail();
                                detail.Numbering = Convert.ToDBString(sourceDetailRow["Numbering"]);
                                detail.ItemCode = Convert.ToDBString(sourceDetailRow["ItemCode"]);
                                detail.Location = ConvertToLocation(sourceDetailRow["Location"]);
                                detail.Description = Convert.ToDBString(sourceDetailRow["Memo"]);
                                detail.FurtherDescription = Convert.ToDBString(sourceDetailRow["LongDescription"]);
                                detail.ProjNo = ConvertToProject(sourceDetailRow["ProjNo"], sourceDetailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
                                // An item code missing from myItemUOMTable is cleared to DBNull. A
                                // known item takes its UOM from that table, while UserUOM below
                                // keeps the source's UOM text.
                                if (detail.ItemCode != DBNull.Value)
                                {
                                    DataRow itemUOMRow = myItemUOMTable.Rows.Find(detail.ItemCode.ToString());
                                    if (itemUOMRow == null)
                                        detail.ItemCode = DBNull.Value;
                                    else
                                        detail.UOM = Convert.ToDBString(itemUOMRow["UOM"]);
                                }
                                detail.UserUOM = Convert.ToDBString(sourceDetailRow["UOM"]);
                                detail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(sourceDetailRow["Qty"]);
                                detail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(sourceDetailRow["UnitPrice"]);
                                // Discount is only assigned when the preprocessed text is
                                // non-empty, leaving the new line's default otherwise.
                                string discountText = PreprocessDiscount(sourceDetailRow["Discount"].ToString());
                                if (discountText.Length > 0)
                                    detail.Discount = discountText;
                                detail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(sourceDetailRow["ItemDiscount"]);
                                // The GST-derived tax type is used only when it is non-empty and
                                // the master GST amount is positive. Setting hasGST then turns on
                                // the tax reconciliation after the totals are recalculated.
                                string gstTaxType = GetGSTTaxType(sourceDetailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
                                if (gstTaxType.Length > 0 && Convert.ToDecimal(masterRow["GST"]) > 0)
                                {
                                    detail.TaxType = gstTaxType;
                                    hasGST = true;
                                }
                                else
                                    detail.TaxType = Convert.ToDBString(sourceDetailRow["TaxType"]);
                                detail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(sourceDetailRow["Extension"]);
                                detail.PrintOut = Convert.ToBoolean(sourceDetailRow["PrintOut"]);

                                if (hasFullTransfer)
                                {
                                    // These four columns tie each line to the source document;
                                    // docListPrefix and fullTransferSourceDocKey come from the
                                    // lookup above.
                                    detail.DetailRow["FullTransferOption"] = '1';
                                    detail.DetailRow["FromDocType"] = docListPrefix;
                                    detail.DetailRow["FromDocNo"] = fullTransferSourceDocNo;
                                    detail.DetailRow["FullTransferFromDocList"] = docListPrefix + fullTransferSourceDocKey;
                                }

                                CopyUDFFromDataRow(detailUDF, sourceDetailRow, detail.DetailRow);
                            }
                        }

                        //footer
                        if (myOption.ImportPurchaseFooter)
                        {
                            // Each footer percentage and amount is copied only when the source
                            // value is not null, so null fields keep the invoice's defaults.
                            if (masterRow["DiscountPercent"] != DBNull.Value)
                                invoice.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(masterRow["DiscountPercent"]);
                            if (masterRow["DiscountAmt"] != DBNull.Value)
                                invoice.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["DiscountAmt"]);

                            if (masterRow["PTaxPercent"] != DBNull.Value)
                                invoice.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(masterRow["PTaxPercent"]);
                            if (masterRow["PTaxAmt"] != DBNull.Value)
                                invoice.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["PTaxAmt"]);

                            if (masterRow["MiscChargePercent"] != DBNull.Value)
                                invoice.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(masterRow["MiscChargePercent"]);
                            if (masterRow["MiscChargeAmt"] != DBNull.Value)
                                invoice.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["MiscChargeAmt"]);
                        }
                    }
                    finally
                    {
                        // Runs whether or not the fields were set successfully. Re-enabling the
                        // calculation here gives the Tax and NetTotal values that the checks below
                        // compare.
                        cmd.Refresh();
                        invoice.EnableCalcNetTotal();
                    }

                    // If the source GST and the calculated Tax differ by a nonzero amount under
                    // 0.06, the whole difference goes onto one line. The loop walks from the last
                    // line backwards and stops at the first line whose adjusted tax stays between
                    // 0 and its SubTotal. Larger differences are left for the net total check.
                    if (hasGST)
                    {
                        decimal gst = Convert.ToDecimal(masterRow["GST"]);
                        decimal diff = Math.Abs(gst - (decimal)invoice.Tax);
                        if (diff != 0 && diff < 0.06M)
                        {
                            // 如果分摊误差较小, 调整Tax
                            for (int i = invoice.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow detailRow = invoice.DataTableDetail.Rows[i];
                                // Example: GST 10.00 and invoice.Tax 10.03 give a 0.03 difference,
                                // so a last line with Tax 4.01 becomes 3.98 and invoice.Tax is set
                                // to 10.00.
                                decimal newTax = Convert.ToDecimal(detailRow["Tax"]) + gst - (decimal)invoice.Tax;
                                if (newTax >= 0 && newTax <= Convert.ToDecimal(detailRow["SubTotal"]))
                                {
                                    detailRow["Tax"] = newTax;
                                    invoice.Tax = gst;
                                    break;
                                }
                            }
                        }
                    }


                    // A net total that differs from the rounded PIAmt is only logged, and the
                    // invoice is still saved.
                    decimal docAmt = myDecimalSetting.RoundCurrency(masterRow["PIAmt"]);
                    if ((decimal)invoice.NetTotal != docAmt)
                    {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, upgradeDocCaption, docNo, invoice.NetTotal.ToString(), docAmt.ToString());
                        WriteErrorLog(msg);
                    }

                    // The invoice is saved under the creator ID converted from the source's
                    // CreatedUserID.
                    invoice.Save(newCreatedUserID);
                }
                catch (Exception ex)
                {
                    // Catches anything from the steps above, including rethrown full-transfer
                    // errors and save failures. The stack trace is added only when the option asks
                    // for it.
                    string stackTrace = (myOption.ShowStackTrace ? ex.StackTrace + "\n" : "");
                    string msg = Localizer.GetString(UpgraderString.ErrorMessage, upgradeDocCaption, docNo, ex.Message, stackTrace);
                    WriteErrorLog(msg);

                    // Rethrowing ends the loop and the method, so the completed action below is
                    // not reported.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }//foreach
            // Reached only when every source row has been handled without a rethrown error.
            SetProgressionAction(upgradeDocCaption, ActionCompleted);
        }//method
    }

}
