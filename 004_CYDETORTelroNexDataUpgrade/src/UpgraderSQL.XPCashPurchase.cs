/*
 * Copies cash purchase documents from the Paradox tables CP2 and CPDTL2 into the SQL database, one
 * document at a time. Headers are read in date and number order, and numbers already in CP are
 * skipped. Each header's detail rows are fetched through ODBC, falling back to OleDb if that
 * fails. A CashPurchase is built from CashPurchaseCommand: it either takes its lines by full
 * transfer from an earlier document or copies the source lines, then gets footer charges, a small
 * GST rounding correction and a net-total check before Save. Failures are logged per document and
 * only stop the run when StopWhenDocumentError is set.
 */
using System;
using System.Text;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Diagnostics;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using TransferFrom = CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom;
using CYDETOR.TelroNex.Manufacturing;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.GL;


namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
      /// <summary>
      /// Runs the whole cash purchase import. Each source row becomes one saved document unless it
      /// is skipped or its error is caught. Progress is reported through SetProgressionAction and
      /// ShowUpgradeProgress.
      /// </summary>
      private void UpgradeXPCashPurchase()
        {
            string Action = UpgradeCashPurchaseName;
            DataTable tableDocument = GetParadoxDocumentTable("SELECT * FROM CP2 ORDER BY CPDate, CPNo");
            // This one parameterized detail command and the shared tableDetail are reused for
            // every document, so both are reset before each fill.
            OdbcCommand cmdDetail = new OdbcCommand("SELECT * FROM CPDTL2 WHERE CPKey=? ORDER BY Seq", myParadoxConn);
            DataTable tableDetail = new DataTable();
            OdbcDataAdapter adapterDetail = new OdbcDataAdapter(cmdDetail);

            // The existing DocNo values are loaded once, before the loop. Documents saved later in
            // this run are not added, so the skip check only covers numbers that were in CP when
            // the import started.
            SqlCommand existingDocCmd = new SqlCommand("SELECT DocNo FROM CP", myConn);
            DataTable existingDocTable = new DataTable();
            SqlDataAdapter existingDocAdapter = new SqlDataAdapter(existingDocCmd);
            existingDocAdapter.Fill(existingDocTable);
            // Making DocNo the primary key is what lets Rows.Find look up a document number below.
            existingDocTable.PrimaryKey = new DataColumn[] { existingDocTable.Columns["DocNo"] };

            // These are the user-defined columns for the master and detail tables. An empty detail
            // list turns off the positional UDF copy after a full transfer.
            UDFColumn[] udfList = myUDFUtil.GetUDF("CP");
            UDFColumn[] udfDetailList = myUDFUtil.GetUDF("CPDTL");

            // One command object creates every document. It is refreshed in the finally block
            // after each one.
            CashPurchaseCommand cashPurchaseCmd =
                CashPurchaseCommand.Create(myDBSetting);

            // Progress starts at 1 and is post-incremented, so the first document shows as 1 of N.
            // Skipped and failed documents still advance the count.
            int progress = 1;
            int totalProgress = tableDocument.Rows.Count;
            SetProgressionAction(Action, ActionUpgrading);

            foreach (DataRow rowDocument in tableDocument.Rows)
            {
                string docNo = rowDocument["CPNo"].ToString();
                ShowUpgradeProgress(totalProgress, progress++, Action + ":" + docNo);
                if (myOption.LogDocumentNo) WriteErrorLog(Action + ":" + docNo + "\n");

                try
                {
                    // The continue statement sits inside the try, so a skipped document writes
                    // nothing to the error log.
                    if (existingDocTable.Rows.Find(docNo) != null)
                    {
                        // Document No already exist, skip
                        continue;
                    }

                    try
                    {
                        // Parameters are cleared first because the command is reused. Without
                        // this, each document would add one more CPKey parameter.
                        cmdDetail.Parameters.Clear();
                        cmdDetail.Parameters.AddWithValue("CPKey", Convert.ToInt32(rowDocument["CPKey"]));
                        // Rows from the previous document must be removed, or Fill would add this
                        // document's lines to theirs.
                        tableDetail.Clear();
                        adapterDetail.Fill(tableDetail);
                    }
                    catch
                    {
                        // Error occur in Paradox, try to import using the ole db connection
                        using (OleDbConnection conn2 = new OleDbConnection(myOleDbConnString))
                        {
                            conn2.Open();
                            // Unlike the ODBC query, this one has no ORDER BY Seq clause. The
                            // positional UDF pairing later depends on row order.
                            OleDbCommand cmd2Detail = new OleDbCommand("SELECT * FROM CPDTL2 WHERE CPKey=@CPKey", conn2);
                            cmd2Detail.Parameters.AddWithValue("@CPKey", Convert.ToInt32(rowDocument["CPKey"]));
                            OleDbDataAdapter adapter2Detail = new OleDbDataAdapter(cmd2Detail);
                            tableDetail.Clear();
                            adapter2Detail.Fill(tableDetail);
                        }
                    }

                    // The agent and display term text are handed to these helpers before any
                    // document field refers to them.
                    AddToPurchaseAgent(rowDocument[UpgradeAgentName].ToString());
                    AddToTerms(rowDocument["DisplayTerm"].ToString());

                    CashPurchase cashpurchase = cashPurchaseCmd.AddNew();
                    // Sets three things before any field is filled: the subtotal null behaviour,
                    // acceptance of suspended accounts, and one shared handler for both the
                    // credit-limit and overdue-limit events.
                    cashpurchase.SetSubTotalToNullWhenAllNull = false;
                    cashpurchase.IsAllowSuspendedAcc = true;
                    cashpurchase.ViolateCreditLimitEvent += NoPurchaseCreditControl;
                    cashpurchase.ViolateOverdueLimitEvent += NoPurchaseCreditControl;

                    // PrintCount and Cancelled are written straight into this master row rather
                    // than through properties.
                    DataRow rowMaster = cashpurchase.DataTableMaster.Rows[0];
                    // Net-total calculation stays off while fields are filled. The finally block
                    // turns it back on whether or not filling succeeds.
                    cashpurchase.DisableCalcNetTotal();
                    // Set when any detail line takes its tax type from GSTOption while the header
                    // GST is positive. Only then is the tax rounding correction after the finally
                    // block attempted.
                    bool gstToBeUpdated = false;
                    string createdUserID = ConvertUserID(rowDocument["CreatedUserID"].ToString());

                    try
                    {
                        #region Master

                        cashpurchase.DocNo = Convert.ToDBString(rowDocument["CPNo"]);
                        cashpurchase.DocDate = ConvertToValidDBDateTime(Action + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(rowDocument["CPDate"]));
                        cashpurchase.CreditorCode = Convert.ToDBString(rowDocument["CreditorCode"]);
                        cashpurchase.CreditorName = Convert.ToDBString(rowDocument["CreditorName"]);
                        cashpurchase.PostToStock = Convert.ToBoolean(rowDocument["PostToStock"]);
                        cashpurchase.PostToGL = Convert.ToBoolean(rowDocument["PostToGL"]);
                        cashpurchase.Phone1 = Convert.ToDBString(rowDocument["Phone1"]);
                        cashpurchase.Fax1 = Convert.ToDBString(rowDocument["Fax1"]);
                        cashpurchase.Attention = Convert.ToDBString(rowDocument["Attention"]);
                        cashpurchase.Ref = Convert.ToDBString(rowDocument["Ref"]);
                        cashpurchase.Description = Convert.ToDBString(rowDocument["Description"]);
                        cashpurchase.DisplayTerm = ConvertToDisplayTerm(rowDocument["DisplayTerm"]);
                        if (rowDocument[UpgradeAgentName].ToString().Length > 0) cashpurchase.Agent = Convert.ToDBString(rowDocument[UpgradeAgentName]);
                        cashpurchase.InvAddr1 = Convert.ToDBString(rowDocument["InvAddr1"]);
                        cashpurchase.InvAddr2 = Convert.ToDBString(rowDocument["InvAddr2"]);
                        cashpurchase.InvAddr3 = Convert.ToDBString(rowDocument["InvAddr3"]);
                        cashpurchase.InvAddr4 = Convert.ToDBString(rowDocument["InvAddr4"]);
                        cashpurchase.SupplierDONo = Convert.ToDBString(rowDocument["SupplierDO"]);
                        cashpurchase.SupplierInvoiceNo = Convert.ToDBString(rowDocument["SupplierInvoice"]);
                        // A source currency equal to OldLocalCurrency is mapped to the current
                        // local code with a rate of exactly 1. Any other code is copied, together
                        // with its rounded source rate.
                        if (rowDocument["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            cashpurchase.CurrencyCode = myLocalCurrencyCode;
                            cashpurchase.CurrencyRate = 1;
                        }
                        else
                        {
                            cashpurchase.CurrencyCode = Convert.ToDBString(rowDocument["CurrencyCode"]);
                            cashpurchase.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(rowDocument["CurrencyRate"]);
                        }
                        cashpurchase.Note = Convert.ToDBString(rowDocument["Note"]);
                        rowMaster["PrintCount"] = Convert.ToInt16(rowDocument["PrintCount"]);
                        rowMaster["Cancelled"] = Convert.ToBooleanText(rowDocument["Cancelled"]);
                        cashpurchase.ExternalLinkText = Convert.ToDBString(rowDocument["ExternalLink"]);
                        cashpurchase.RefDocNo = Convert.ToDBString(rowDocument["RefDocNo"]);
                        cashpurchase.CanSync = Convert.ToBoolean(rowDocument["CanSync"]);
                        CopyUDFFromDataRow(udfList, rowDocument, cashpurchase.DataTableMaster.Rows[0]);

                        // importDetailFromRows stays true unless a full transfer succeeds with a
                        // matching total. fullTransferred tags any re-imported lines with transfer
                        // fields. The code defaults to "RQ", for type U, and a key of -1 means no
                        // source document has been resolved.
                        bool importDetailFromRows = true;
                        bool fullTransferred = false;
                        string fromDocType = rowDocument["From_DocType"].ToString();
                        string fromDocNo = rowDocument["From_DocNo"].ToString();
                        string fullTransferDocCode = "RQ";
                        long fullTransferDocKey = -1;
                        // Only source types R, P and U with a non-empty From_DocNo attempt a full
                        // transfer. Every other document is imported from its own detail rows.
                        if (fromDocType == "R" || fromDocType == "P" || fromDocType == "U")
                        {
                            if (rowDocument["From_DocNo"].ToString().Length > 0)
                            {
                                string fullTransferDocTypeName = "";
                                if (fromDocType == "U")
                                {
                                    fullTransferDocTypeName = Localizer.GetString(UpgraderString.RequestForQuotation_);
                                    fullTransferDocKey = GetRequestForQuotationDocKey(fromDocNo);
                                    if (fullTransferDocKey < 0) WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromRequestForQT_NotExistInSystem_ImportAsStandDoc, Action, docNo, fromDocNo));
                                }
                                else if (fromDocType == "P")
                                {
                                    fullTransferDocTypeName = Localizer.GetString(UpgraderString.PurchaseOrder_);
                                    fullTransferDocCode = "PO";
                                    fullTransferDocKey = GetPurchaseOrderDocKey(fromDocNo);
                                    if (fullTransferDocKey < 0) WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromPO_NotExistInSystem_ImportAsStandDoc, Action, docNo, fromDocNo));
                                }
                                else if (fromDocType == "R")
                                {
                                    fullTransferDocTypeName = Localizer.GetString(UpgraderString.GoodsReceivedNote_);
                                    fullTransferDocCode = "GR";
                                    fullTransferDocKey = GetGoodsReceivedNoteDocKey(fromDocNo);
                                    if (fullTransferDocKey < 0) WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromGRN_NotExistInSystem_ImportAsStandDoc, Action, docNo, fromDocNo));
                                }
                                // A lookup result of 0 or below skips the transfer. Such a
                                // document is imported as standalone after the log entry above.
                                if (fullTransferDocKey > 0)
                                {
                                    // The GoodsReceiveNote default covers type R; P and U override
                                    // it.
                                    TransferFrom tf = TransferFrom.GoodsReceiveNote;
                                    if (fromDocType == "P")
                                        tf = TransferFrom.PurchaseOrder;
                                    else if (fromDocType == "U")
                                        tf = TransferFrom.RequestForQuotation;

                                    try
                                    {
                                        // A false return is turned into an exception so it goes
                                        // through the same catch, and the same fallback option, as
                                        // any other transfer failure.
                                        if (!cashpurchase.FullTransfer(new string[] { rowDocument["From_DocNo"].ToString() }, tf, FullTransferOption.OneDocumentPerFullTransfer, false))
                                        {
                                            throw new Exception(String.Format("From_DocNo '{0}' not found", rowDocument["From_DocNo"].ToString()));
                                        }

                                        // Enabling and then immediately disabling calculation
                                        // comes just before NetTotal is read for the comparison
                                        // below. Later edits still happen with calculation off.
                                        cashpurchase.EnableCalcNetTotal();
                                        cashpurchase.DisableCalcNetTotal();

                                        fullTransferred = true;
                                        // With two currency decimals, for example, a CPAmt of
                                        // 100.004 becomes 100.00. A transferred NetTotal of 99.50
                                        // then does not match: the transferred lines are dropped
                                        // and the source lines are imported instead, still tagged
                                        // as transferred.
                                        decimal validCPAmt = myDecimalSetting.RoundCurrency(rowDocument["CPAmt"]);
                                        if (cashpurchase.NetTotal != validCPAmt)
                                        {
                                            string msg = Localizer.GetString(UpgraderString.DocFullTransferredFrom_NetTotalNotSame_ReimportDetails, Action, docNo, fullTransferDocTypeName, fromDocNo, cashpurchase.NetTotal.ToString(), myDecimalSetting.FormatCurrency(validCPAmt));
                                            WriteErrorLog(msg);
                                            cashpurchase.DataTableDetail.Clear();
                                        }
                                        else
                                        {
                                            // When the totals match, the transferred lines are
                                            // kept and detail UDFs are copied by position. With 3
                                            // new lines and 2 old ones, only the first 2 get UDF
                                            // values, and the count mismatch is logged.
                                            if (udfDetailList.Length != 0)
                                            {
                                                if (cashpurchase.DataTableDetail.Rows.Count != tableDetail.Rows.Count)
                                                {
                                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, Action, docNo));
                                                }
                                                for (int i = 0; i < cashpurchase.DataTableDetail.Rows.Count && i < tableDetail.Rows.Count; i++)
                                                {
                                                    DataRow newDetail = cashpurchase.DataTableDetail.Rows[i];
                                                    DataRow oldDetail = tableDetail.Rows[i];

                                                    CopyUDFFromDataRow(udfDetailList, oldDetail, newDetail);
                                                }
                                            }
                                            // The transferred lines stand in for the source
                                            // detail, so the detail loop below is skipped.
                                            importDetailFromRows = false;
                                        }                                       
                                     }
                                    catch (Exception ex)
                                    {
                                        // With the option set, the error is logged and the lines
                                        // are cleared so the source detail is imported. If the
                                        // failure came after fullTransferred was set, those lines
                                        // are still tagged. Without the option, the rethrow
                                        // reaches the per-document catch.
                                        if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFrom_GetException, Action, docNo, fullTransferDocTypeName, fromDocNo, ex.Message));
                                            cashpurchase.DataTableDetail.Clear();
                                        }
                                        else
                                            throw;
                                    }
                                }
                            }
                        }
                        #endregion Master

                        if (importDetailFromRows)
                        {                            
                            #region Detail
                            // The Numbering column gets a description line per source detail row.
                            foreach (DataRow rowDetail in tableDetail.Rows)
                            {
                                CashPurchaseDetail cashpurchaseDetail = cashpurchase.AddDetail();
                                cashpurchaseDetail.Numbering = Convert.ToDBString(rowDetail["Numbering"]);
                                cashpurchaseDetail.ItemCode = Convert.ToDBString(rowDetail["ItemCode"]);
                                cashpurchaseDetail.Location = ConvertToLocation(rowDetail["Location"]);
                                cashpurchaseDetail.Description = Convert.ToDBString(rowDetail["Memo"]);
                                cashpurchaseDetail.FurtherDescription = Convert.ToDBString(rowDetail["LongDescription"]);
                                // The project is resolved from the detail's ProjNo and Job
                                // together with the header's ProjNo and Job.
                                cashpurchaseDetail.ProjNo = ConvertToProject(rowDetail["ProjNo"], rowDetail["Job"], rowDocument["ProjNo"], rowDocument["Job"]);
                                // Item codes not found in myItemUOMTable are cleared to DBNull, so
                                // the line is kept without an item. Known items take the UOM from
                                // that table, while UserUOM comes from the source line.
                                if (cashpurchaseDetail.ItemCode != DBNull.Value)
                                {
                                    DataRow itemUOMRow = myItemUOMTable.Rows.Find(cashpurchaseDetail.ItemCode.ToString());
                                    if (itemUOMRow == null)
                                        cashpurchaseDetail.ItemCode = DBNull.Value;
                                    else
                                        cashpurchaseDetail.UOM = Convert.ToDBString(itemUOMRow["UOM"]);
                                }
                                cashpurchaseDetail.UserUOM = Convert.ToDBString(rowDetail["UOM"]);
                                cashpurchaseDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDetail["Qty"]);
                                cashpurchaseDetail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(rowDetail["UnitPrice"]);
                                // An empty preprocessed discount leaves the line's discount unset
                                // rather than writing an empty string.
                                string preprocessDiscount = PreprocessDiscount(rowDetail["Discount"].ToString());
                                if (preprocessDiscount.Length > 0) cashpurchaseDetail.Discount = preprocessDiscount;
                                cashpurchaseDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["ItemDiscount"]);
                                // A tax type derived from GSTOption and the header GSTRate is used
                                // only when it is non-empty and the header GST is above zero.
                                // Otherwise the source TaxType column is copied as is.
                                string taxType = GetGSTTaxType(rowDetail["GSTOption"].ToString(), Convert.ToDecimal(rowDocument["GSTRate"]), false);
                                if (taxType.Length > 0 && Convert.ToDecimal(rowDocument["GST"]) > 0m)
                                {
                                    cashpurchaseDetail.TaxType = taxType;
                                    gstToBeUpdated = true;
                                }
                                else
                                    cashpurchaseDetail.TaxType = Convert.ToDBString(rowDetail["TaxType"]);
                                cashpurchaseDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["Extension"]);
                                cashpurchaseDetail.PrintOut = Convert.ToBoolean(rowDetail["PrintOut"]);
                                // Lines re-imported after a mismatched or failed transfer still
                                // carry transfer details. FullTransferFromDocList joins the code
                                // and key, so PO with key 42 gives "PO42".
                                if (fullTransferred)
                                {
                                    cashpurchaseDetail.DetailRow["FullTransferOption"] = '1';
                                    cashpurchaseDetail.DetailRow["FromDocType"] = fullTransferDocCode;
                                    cashpurchaseDetail.DetailRow["FromDocNo"] = fromDocNo;
                                    cashpurchaseDetail.DetailRow["FullTransferFromDocList"] = fullTransferDocCode + fullTransferDocKey.ToString();
                                }
                                CopyUDFFromDataRow(udfDetailList, rowDetail, cashpurchaseDetail.DetailRow);
                            }
                        #endregion Detail
                        }
                        #region Footer
                        // Footer charges are imported only when ImportPurchaseFooter is on. Each
                        // percent or amount is set only when its source column is not null, so
                        // null columns keep the document's own values.
                        if (myOption.ImportPurchaseFooter)
                        {
                            if (rowDocument["DiscountPercent"] != DBNull.Value) cashpurchase.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(rowDocument["DiscountPercent"]);
                            if (rowDocument["DiscountAmt"] != DBNull.Value) cashpurchase.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDocument["DiscountAmt"]);
                            if (rowDocument["PTaxPercent"] != DBNull.Value) cashpurchase.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(rowDocument["PTaxPercent"]);
                            if (rowDocument["PTaxAmt"] != DBNull.Value) cashpurchase.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDocument["PTaxAmt"]);
                            if (rowDocument["MiscChargePercent"] != DBNull.Value) cashpurchase.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(rowDocument["MiscChargePercent"]);
                            if (rowDocument["MiscChargeAmt"] != DBNull.Value) cashpurchase.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDocument["MiscChargeAmt"]);
                        }
                    #endregion Footer
                    }
                    finally
                    {
                        // This finally block runs even when building the document throws, so the
                        // command is refreshed and calculation turned back on before the exception
                        // reaches the outer catch.
                        cashPurchaseCmd.Refresh();
                        cashpurchase.EnableCalcNetTotal();
                    }

                    if (gstToBeUpdated)
                    {
                        // Only differences greater than zero and under 0.06 are corrected. For
                        // example, if the source GST is 10.00 and the computed Tax is 10.03, the
                        // gap is 0.03, so the last line's Tax of 2.50 becomes 2.47.
                        decimal gstToBeCorrect = Convert.ToDecimal(rowDocument["GST"]);
                        decimal taxDiff = Math.Abs(gstToBeCorrect - cashpurchase.Tax);
                        if (taxDiff != 0m && taxDiff < 0.06m)
                        {
                            // The loop walks from the last line back. The first line whose
                            // adjusted tax stays between 0 and its SubTotal absorbs the
                            // difference, and then the document Tax is set to the source GST. If
                            // no line qualifies, nothing changes.
                            for (int i = cashpurchase.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow rowDetail = cashpurchase.DataTableDetail.Rows[i];
                                decimal consolidatedTax = Convert.ToDecimal(rowDetail["Tax"]) + gstToBeCorrect - cashpurchase.Tax;
                                if (consolidatedTax >= 0m && consolidatedTax <= Convert.ToDecimal(rowDetail["SubTotal"]))
                                {
                                    rowDetail["Tax"] = consolidatedTax;
                                    cashpurchase.Tax = gstToBeCorrect;
                                    break;
                                }
                            }
                        }
                    }

                    // A differing net total is only logged. The document is saved anyway.
                    decimal validCPAmt2 = myDecimalSetting.RoundCurrency(rowDocument["CPAmt"]);
                    if (cashpurchase.NetTotal != validCPAmt2)
                    {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, Action, docNo, cashpurchase.NetTotal.ToString(), validCPAmt2.ToString());
                        WriteErrorLog(msg);
                    }

                    // The document is saved under the converted ID of the user who created the
                    // source document.
                    cashpurchase.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is on.
                    string stackTrace = (myOption.ShowStackTrace) ? ex.StackTrace + "\n" : "";
                    string errorMsg = Localizer.GetString(UpgraderString.ErrorMessage, Action, docNo, ex.Message, stackTrace);
                    WriteErrorLog(errorMsg);
                    // Rethrowing leaves the loop and the method, so the completed action below is
                    // not reported.
                    if (myOption.StopWhenDocumentError)
                        throw;                    
                }
            }

            // The completed action is reached only when the loop finishes without rethrowing.
            SetProgressionAction(Action, ActionCompleted);
        }
    }
}
