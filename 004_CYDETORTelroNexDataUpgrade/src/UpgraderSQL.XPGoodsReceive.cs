/*
 * Copies goods received documents from the Paradox tables GREC2 (headers) and GRECDTL2 (details)
 * into the SQL database as goods received notes, and skips any document number that GR already
 * held when the run began. For each header it loads the detail rows through ODBC, and reopens them
 * through OLE DB if that fails. It then builds the note either by a full transfer from a purchase
 * order or request for quotation, or by copying the old detail lines. Net total calculation is
 * paused while fields are filled. Small tax differences are pushed into one detail line before the
 * net total is compared and the note is saved. Errors are logged per document and end the run only
 * when the stop option is set.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
#region GoodsReceive
        /// <summary>
        /// Each GREC2 row produces at most one saved note, and every row is handled inside its own
        /// try block so that one bad document does not affect the next.
        /// </summary>
        private void UpgradeXPGoodsReceive()
        {
            string docType = UpgradeGoodsReceiveName;
            // Rows are ordered by date and then by number, so notes are created in the order they
            // were originally raised.
            DataTable parentDataTable = GetParadoxDocumentTable("SELECT * FROM GREC2 ORDER BY GRecDate, GRecNo");
            // The single '?' placeholder is positional in ODBC, so one parameter must be added
            // before each fill. The command and its adapter are reused for every header.
            OdbcCommand detailCommand = new OdbcCommand("SELECT * FROM GRECDTL2 WHERE GRecKey=?" + " ORDER BY Seq", myParadoxConn);
            // Holds the current document's detail rows. The blank-document path reads it, and so
            // does the UDF copy after a successful full transfer, which matches rows by position.
            DataTable detailCommandTempTable = new DataTable();
            OdbcDataAdapter adp = new OdbcDataAdapter(detailCommand);

            SqlCommand cmdSrc = new SqlCommand("SELECT DocNo FROM GR", myConn);
            DataTable srcTable = new DataTable();
            SqlDataAdapter adpSrc = new SqlDataAdapter(cmdSrc);
            // All existing DocNo values are loaded once and keyed so the skip test is a Find
            // lookup. The table is not refreshed as notes are saved in this loop.
            adpSrc.Fill(srcTable);
            srcTable.PrimaryKey = new DataColumn[] { srcTable.Columns["DocNo"] };

            // Header UDF definitions come from "GR" and detail definitions from "GRDTL". An empty
            // detail array skips the positional UDF copy after a full transfer.
            UDFColumn[] udfArr = myUDFUtil.GetUDF("GR");
            UDFColumn[] udfDetailArr = myUDFUtil.GetUDF("GRDTL");

            // One command object creates every note through AddNew and is refreshed in the finally
            // block after each document.
            GoodsReceivedNoteCommand command = GoodsReceivedNoteCommand.Create(myDBSetting);

            int currRecord = 1;
            int totalRecord = parentDataTable.Rows.Count;
            SetProgressionAction(docType, ActionUpgrading);
            foreach (DataRow row in parentDataTable.Rows)
            {
                string docNo = row["GRecNo"].ToString();
                // Post-increment passes 1 for the first row, so progress reads 1 of N, then 2 of
                // N.
                ShowUpgradeProgress(totalRecord, currRecord++, docType  + ":" + docNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(docType + ":" + docNo + "\n");
                }
                try
                {                  
                    // A document already present in GR is skipped before any detail query runs, so
                    // rerunning the upgrade does not duplicate notes.
                    if (srcTable.Rows.Find(docNo) != null)
                    {
                        continue;
                    }

                    try
                    {
                        // The reused command would otherwise pile up one parameter per document
                        // and send too many values.
                        detailCommand.Parameters.Clear();
                        detailCommand.Parameters.AddWithValue("GRecKey", Convert.ToInt32(row["GRecKey"]));
                        detailCommandTempTable.Clear();
                        adp.Fill(detailCommandTempTable);
                    }
                    catch
                    {
                        // When the ODBC fill throws, the same details are read over a fresh OLE DB
                        // connection that lives only for this document. This query has no ORDER BY
                        // Seq, so row order depends on the provider, and that order decides which
                        // old line's UDFs land on which transferred line.
                        OleDbConnection conn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            conn.Open();
                            OleDbCommand detailCommand2 = new OleDbCommand("SELECT * FROM GRECDTL2 WHERE GRECKey=@GRECKey", conn);
                            detailCommand2.Parameters.AddWithValue("@GRECKey", Convert.ToInt32(row["GRecKey"]));
                            OleDbDataAdapter adp2 = new OleDbDataAdapter(detailCommand2);
                            detailCommandTempTable.Clear();
                            adp2.Fill(detailCommandTempTable);
                        }
                        finally
                        {
                            conn.Close();
                            conn.Dispose();
                        }
                    }

                    // The agent and term are registered in the target before the note refers to
                    // them.
                    AddToPurchaseAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());
                    Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNote invoice = command.AddNew();
                    // Suspended accounts are allowed, and both credit and overdue limit events are
                    // routed to NoPurchaseCreditControl, so a creditor's limits cannot block the
                    // import.
                    invoice.SetSubTotalToNullWhenAllNull = false;
                    invoice.IsAllowSuspendedAcc = true;
                    invoice.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                    invoice.ViolateOverdueLimitEvent += NoPurchaseCreditControl;
                    DataRow header = invoice.DataTableMaster.Rows[0];
                    // Totals stay frozen while header, details and footers are assigned. The
                    // finally block re-enables them, which recomputes from the final lines.
                    invoice.DisableCalcNetTotal();
                    // Becomes true when any imported line takes its tax type from GSTOption, and
                    // only then is the tax rounding adjustment attempted.
                    bool noTax = false;
                    string createdUserID = ConvertUserID(row["CreatedUserID"].ToString());

                    try
                    {
                        // Document Header
                        invoice.DocNo = Convert.ToDBString(row["GRecNo"]);
                        invoice.DocDate = ConvertToValidDBDateTime(docType + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["GRecDate"]));
                        invoice.CreditorCode = Convert.ToDBString(row["CreditorCode"]);
                        invoice.CreditorName = Convert.ToDBString(row["CreditorName"]);
                        invoice.Phone1 = Convert.ToDBString(row["Phone1"]);
                        invoice.Fax1 = Convert.ToDBString(row["Fax1"]);
                        invoice.Attention = Convert.ToDBString(row["Attention"]);
                        invoice.Ref = Convert.ToDBString(row["Ref"]);
                        invoice.Description = Convert.ToDBString(row["Description"]);
                        invoice.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                        // The agent is assigned only when the source value is non-empty, so an
                        // empty agent leaves the new note's default in place.
                        if (row[UpgradeAgentName].ToString().Length > 0)
                        {
                            invoice.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                        }
                        invoice.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                        invoice.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                        invoice.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                        invoice.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                        invoice.SupplierDONo = Convert.ToDBString(row["SupplierDO"]);
                        // The old local currency code maps to the target's local code at a fixed
                        // rate of 1. Any other currency keeps its code and its rounded rate.
                        if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            invoice.CurrencyCode = myLocalCurrencyCode;
                            invoice.CurrencyRate = 1M;
                        }
                        else
                        {
                            invoice.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                            invoice.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                        }
                        invoice.Note = Convert.ToDBString(row["Note"]);
                        // PrintCount and Cancelled are written straight into the master row
                        // instead of through note properties.
                        header["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                        header["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);
                        invoice.Transferable = Convert.ToBoolean(row["Transferable"]);
                        invoice.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);                            
                        invoice.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                        invoice.CanSync = Convert.ToBoolean(row["CanSync"]);
                        CopyUDFFromDataRow(udfArr, row, invoice.DataTableMaster.Rows[0]);

                        // createBlankDoc becomes false only when a full transfer succeeds and its
                        // total matches. fullTransfer records that FullTransfer returned true,
                        // even if those lines are cleared afterwards.
                        bool createBlankDoc = true;
                        bool fullTransfer = false;
                        string from_DocType = row["From_DocType"].ToString();
                        string from_DocNo = row["From_DocNo"].ToString();
                        // Holds the key of whichever source document is found, request for
                        // quotation or purchase order, and stays -1 if none is. docPrefix starts
                        // as "RQ" and switches to "PO" for purchase orders; it later tags
                        // re-imported lines.
                        long ReqForQuotationDocKey = -1;
                        string docPrefix = "RQ";
                        // "U" is looked up as a request for quotation and "P" as a purchase order.
                        // Any other type, or an empty From_DocNo, goes straight to importing the
                        // old lines.
                        if (from_DocType == "P" || from_DocType == "U")
                        {
                            if (row["From_DocNo"].ToString().Length > 0)
                            {
                                string transferFromDocName = "";
                                if (from_DocType == "U")
                                {
                                    transferFromDocName = Localizer.GetString(UpgraderString.RequestForQuotation_);
                                    ReqForQuotationDocKey = GetRequestForQuotationDocKey(from_DocNo);
                                    // A missing source document is only logged. The key stays
                                    // negative, so no transfer is tried and the old lines are
                                    // imported.
                                    if (ReqForQuotationDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NotExistInSystem_ImportAsStandDoc, docType, docNo, transferFromDocName, from_DocNo));
                                    }
                                }
                                else if (from_DocType == "P")
                                {
                                    transferFromDocName = Localizer.GetString(UpgraderString.PurchaseOrder_);
                                    docPrefix = "PO";
                                    ReqForQuotationDocKey = GetPurchaseOrderDocKey(from_DocNo);
                                    if (ReqForQuotationDocKey < 0)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NotExistInSystem_ImportAsStandDoc, docType, docNo, transferFromDocName, from_DocNo));
                                    }
                                }
                                if (ReqForQuotationDocKey > -1)
                                {
                                    Invoicing.Purchase.TransferFrom transferFromDocType = Invoicing.Purchase.TransferFrom.PurchaseOrder;
                                    if (from_DocType == "U")
                                    {
                                        transferFromDocType = Invoicing.Purchase.TransferFrom.RequestForQuotation;
                                    }
                                    try
                                    {
                                        // A false result is turned into an exception so it goes
                                        // through the same catch handling as any other transfer
                                        // failure.
                                        if (!invoice.FullTransfer(new string[] { row["From_DocNo"].ToString() },
                                            transferFromDocType, default(Invoicing.FullTransferOption), false))
                                        {
                                            throw new Exception(string.Format("From_DocNo '{0}' not found", row["From_DocNo"].ToString()));
                                        }
                                        // Enabling and then disabling again forces one
                                        // recalculation over the transferred lines, so NetTotal
                                        // can be compared while totals stay frozen for later
                                        // edits.
                                        invoice.EnableCalcNetTotal();
                                        invoice.DisableCalcNetTotal();
                                        fullTransfer = true;
                                        decimal invAmt = myDecimalSetting.RoundCurrency(row["GRecAmt"]);
                                        // If the transferred total differs from GRecAmt, for
                                        // example 100.00 against 99.50, the transferred lines are
                                        // dropped and createBlankDoc stays true. The old lines are
                                        // then imported and tagged as full-transfer lines.
                                        if (invoice.NetTotal != invAmt)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails, docType, docNo, transferFromDocName, from_DocNo, invoice.NetTotal.ToString(), myDecimalSetting.FormatCurrency(invAmt)));
                                            invoice.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            if (udfDetailArr.Length > 0)
                                            {
                                                // A count mismatch is only logged. The loop copies
                                                // UDFs for the shorter count, so 5 transferred lines
                                                // against 4 old lines gives UDFs to the first 4
                                                // only.
                                                if (invoice.DataTableDetail.Rows.Count != detailCommandTempTable.Rows.Count)
                                                {
                                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, docType, docNo));
                                                }
                                                for (int i = 0; i < invoice.DataTableDetail.Rows.Count && i < detailCommandTempTable.Rows.Count; i++)
                                                {
                                                    DataRow docDetailRow = invoice.DataTableDetail.Rows[i];
                                                    DataRow sourceDetailRow = detailCommandTempTable.Rows[i];
                                                    CopyUDFFromDataRow(udfDetailArr, sourceDetailRow, docDetailRow);
                                                }
                                            }
                                            createBlankDoc = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // With the option on, the failure is logged and any
                                        // transferred lines are cleared, so the old lines are
                                        // imported instead. Otherwise the rethrow passes through
                                        // the finally block to the outer catch, and this note is
                                        // not saved.
                                        if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                        {
                                            string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                                            string msg = Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException, docType, docNo, transferFromDocName, from_DocNo, ex.Message) + stackTrace;
                                            WriteErrorLog(msg);
                                            invoice.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                        }
                        if (createBlankDoc)
                        {
                            // Each old detail row becomes one new line, in the order the fill
                            // returned them.
                            foreach (DataRow detailRow in detailCommandTempTable.Rows)
                            {
                                var detailItem = invoice.AddDetail();
                                detailItem.Numbering = Convert.ToDBString(detailRow["Numbering"]);
                                detailItem.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
                                detailItem.Location = ConvertToLocation(detailRow["Location"]);
                                detailItem.Description = Convert.ToDBString(detailRow["Memo"]);
                                detailItem.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
                                detailItem.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], row["ProjNo"], row["Job"]);
                                // Item codes not found in myItemUOMTable are cleared to DBNull,
                                // leaving a description-only line. Known items take their base UOM
                                // from that table, while UserUOM below keeps the source UOM.
                                if (detailItem.ItemCode != DBNull.Value)
                                {
                                    DataRow findRow = myItemUOMTable.Rows.Find(detailItem.ItemCode.ToString());
                                    if (findRow == null)
                                    {
                                        detailItem.ItemCode = DBNull.Value;
                                    }
                                    else
                                    {
                                        detailItem.UOM = Convert.ToDBString(findRow["UOM"]);
                                    }
                                }
                                detailItem.UserUOM = Convert.ToDBString(detailRow["UOM"]);
                                detailItem.Qty = myDecimalSetting.RoundToQuantityDBDecimal(detailRow["Qty"]);
                                detailItem.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(detailRow["UnitPrice"]);                                
                                // The discount is assigned only when the preprocessed text is
                                // non-empty.
                                string discount = PreprocessDiscount(detailRow["Discount"].ToString());
                                if (discount.Length > 0)
                                {
                                    detailItem.Discount = discount;
                                }
                                detailItem.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["ItemDiscount"]);
                                // A non-empty result, derived from GSTOption and the header
                                // GSTRate, overrides the line's own TaxType column.
                                string gstOption = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(row["GSTRate"]), false);
                                if (gstOption.Length > 0)
                                {
                                    detailItem.TaxType = gstOption;
                                    noTax = true;
                                }
                                else
                                {
                                    detailItem.TaxType = Convert.ToDBString(detailRow["TaxType"]);
                                }
                                detailItem.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["Extension"]);
                                detailItem.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
                                // This runs only when the transferred lines were replaced by old
                                // ones, and it marks each line as coming from the source document.
                                // For example, prefix "PO" and key 42 give FullTransferFromDocList
                                // "PO42".
                                if (fullTransfer)
                                {
                                    detailItem.DetailRow["FullTransferOption"] = '1';
                                    detailItem.DetailRow["FromDocType"] = docPrefix;
                                    detailItem.DetailRow["FromDocNo"] = from_DocNo;
                                    detailItem.DetailRow["FullTransferFromDocList"] = docPrefix + ReqForQuotationDocKey.ToString();
                                }
                                CopyUDFFromDataRow(udfDetailArr, detailRow, detailItem.DetailRow);
                            }
                        }

                        // Footers
                        if (myOption.ImportPurchaseFooter)
                        {
                            // Each footer parameter and amount is set only when its source column
                            // is not null, leaving the note's default otherwise.
                            if (row["DiscountPercent"] != DBNull.Value)
                            {
                                invoice.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(row["DiscountPercent"]);
                            }
                            if (row["DiscountAmt"] != DBNull.Value)
                            {
                                invoice.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
                            }
                            if (row["PTaxPercent"] != DBNull.Value)
                            {
                                invoice.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(row["PTaxPercent"]);
                            }
                            if (row["PTaxAmt"] != DBNull.Value)
                            {
                                invoice.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["PTaxAmt"]);
                            }
                            if (row["MiscChargePercent"] != DBNull.Value)
                            {
                                invoice.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(row["MiscChargePercent"]);
                            }
                            if (row["MiscChargeAmt"] != DBNull.Value)
                            {
                                invoice.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // This runs even when filling throws, so the command is refreshed and
                        // totals are re-enabled before the outer catch logs the error. On success,
                        // re-enabling computes the Tax and NetTotal values used below.
                        command.Refresh();
                        invoice.EnableCalcNetTotal();
                    }
                    if (noTax)
                    {
                        // When the recomputed tax differs from the old GST by a nonzero amount
                        // under 0.06, the gap is added to the last line whose adjusted tax stays
                        // between 0 and its SubTotal. Header Tax is then set to GST. For example,
                        // GST 7.00 against Tax 6.98 raises the last line's 1.50 to 1.52. Larger
                        // gaps are left as they are.
                        decimal gst = Convert.ToDecimal(row["GST"]);
                        decimal diff = Math.Abs(gst - invoice.Tax);
                        if (diff != 0 && diff < 0.06M)
                        {
                            for (int i = invoice.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow detailRow = invoice.DataTableDetail.Rows[i];
                                decimal newTax = Convert.ToDecimal(detailRow["Tax"]) + gst - invoice.Tax;
                                if (newTax >= 0 && newTax <= Convert.ToDecimal(detailRow["SubTotal"]))
                                {
                                    detailRow["Tax"] = newTax;
                                    invoice.Tax = gst;
                                    break;
                                }
                            }
                        }
                    }
                    // A mismatch against GRecAmt is only logged; the note is saved anyway.
                    decimal netTotal = myDecimalSetting.RoundCurrency(row["GRecAmt"]);
                    if (invoice.NetTotal != netTotal)
                    {
                        string warnMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, docType, docNo, invoice.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(warnMsg);
                    }
                    // The note is saved under the creator ID converted before the header was
                    // filled.
                    invoice.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is appended only when ShowStackTrace is set. Without
                    // StopWhenDocumentError the loop moves on to the next header.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string msg = Localizer.GetString(UpgraderString.ErrorMessage, docType, docNo, ex.Message, stackTrace);
                    WriteErrorLog(msg);
                    if (myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // Reached only when no document error was rethrown.
            SetProgressionAction(docType, ActionCompleted);
        }
#endregion
    }
}
