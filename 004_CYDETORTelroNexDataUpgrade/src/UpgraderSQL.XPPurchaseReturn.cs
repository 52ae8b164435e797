/*
 * Copies purchase return documents from a Paradox source, read over ODBC, into the SQL target
 * through the PurchaseReturn business object, one source header row at a time in date order and
 * then by number. For each header whose number is not already in the target, its detail rows are
 * fetched and its header fields are mapped. Its lines then come either from a full transfer out of
 * a referenced purchase invoice or from the source detail rows directly. After totals are
 * recalculated, a small GST gap may be moved into one detail row, any net total mismatch is
 * logged, and the document is saved. A failing document is logged and only rethrown when the
 * option asks for it.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        private void UpgradeXPPurchaseReturn()
        {
            string action = UpgradePurchaseReturnName;
            DataTable sourceMasterTable = this.GetParadoxDocumentTable("SELECT * FROM PR2 ORDER BY PRDate, PRNo");

            // Built once with a positional ? placeholder; its parameter is cleared and re-added
            // for each header, so the same command and adapter serve every document.
            OdbcCommand sourceDetailQuery = new OdbcCommand("SELECT * FROM PRDTL2 WHERE PRKey=? ORDER BY Seq", myParadoxConn);

            // Shared by all documents; Fill appends rows, so it is cleared before each fill to
            // keep the previous document's lines out.
            DataTable sourceDetailTable = new DataTable();
            OdbcDataAdapter sourceDetailAdapter = new OdbcDataAdapter(sourceDetailQuery);

            // Existing target numbers are loaded once before the loop, and documents saved during
            // this run are not added to this table.
            SqlCommand targetQuery = new SqlCommand("SELECT DocNo FROM PR", myConn);
            DataTable targetTable = new DataTable();
            SqlDataAdapter targetAdapter = new SqlDataAdapter(targetQuery);
            targetAdapter.Fill(targetTable);
            // DocNo becomes the primary key so Rows.Find can skip documents already in the target,
            // which lets a rerun pass over what was imported before.
            targetTable.PrimaryKey = new DataColumn[] { targetTable.Columns["DocNo"] };

            // Fetched once for the whole run; an empty detail list skips the positional UDF copy
            // in the full transfer path.
            UDFColumn[] udfMaster = myUDFUtil.GetUDF("PR");
            UDFColumn[] udfDetail = myUDFUtil.GetUDF("PRDTL");

            // One command serves every document and is refreshed in the finally block after each
            // one is built.
            PurchaseReturnCommand command = PurchaseReturnCommand.Create(myDBSetting);
            // Starts at 1 and is post-incremented, so the first document reports as 1 of rowCount.
            int rowIndex = 1;
            int rowCount = sourceMasterTable.Rows.Count;

            SetProgressionAction(action, ActionUpgrading);
            foreach (DataRow drSource in sourceMasterTable.Rows)
            {
                string docNo = drSource["PRNo"].ToString();
                ShowUpgradeProgress(rowCount, rowIndex++, action + ":" + docNo);
                if (this.myOption.LogDocumentNo)
                {
                    WriteErrorLog(action + ":" + docNo + "\n");
                }

                try
                {
                    // The continue sits inside the try, so a document already present is passed
                    // over without an error log.
                    if (targetTable.Rows.Find(docNo) != null)
                        continue;

                    try
                    {
                        sourceDetailQuery.Parameters.Clear();
                        sourceDetailQuery.Parameters.AddWithValue("PRKey", CYDETOR.Data.Convert.ToInt32(drSource["PRKey"]));
                        sourceDetailTable.Clear();
                        sourceDetailAdapter.Fill(sourceDetailTable);
                    }
                    catch
                    {
                        // Runs when the ODBC fill throws for any reason. It repeats the detail
                        // query over OLE DB with a named parameter but without ORDER BY Seq. If
                        // this also throws, the outer catch logs the document as failed.
                        OleDbConnection connection = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            connection.Open();
                            OleDbCommand query = new OleDbCommand("SELECT * FROM PRDTL2 WHERE PRKey=@PRKey", connection);
                            query.Parameters.AddWithValue("@PRKey", CYDETOR.Data.Convert.ToInt32(drSource["PRKey"]));
                            OleDbDataAdapter adapter = new OleDbDataAdapter(query);
                            sourceDetailTable.Clear();
                            adapter.Fill(sourceDetailTable);
                        }
                        finally
                        {
                            // Runs whether or not the fill succeeds, so this per-document
                            // connection is closed each time.
                            connection.Close();
                            connection.Dispose();
                        }
                    }

                    // Registers the header's agent and term values before the document is built.
                    this.AddToPurchaseAgent(drSource[UpgradeAgentName].ToString());
                    this.AddToTerms(drSource["DisplayTerm"].ToString());

                    PurchaseReturn purchaseReturn = command.AddNew();
                    purchaseReturn.SetSubTotalToNullWhenAllNull = false;
                    // AddNew gives the document one master row at index 0; PrintCount and
                    // Cancelled are written straight onto this row.
                    DataRow drMaster = purchaseReturn.DataTableMaster.Rows[0];

                    // Net total calculation stays off while fields and lines are filled; the
                    // finally block turns it back on even if mapping throws.
                    purchaseReturn.DisableCalcNetTotal();
                    // Set only when a rebuilt line gets a GST tax type while the header GST is
                    // above zero; it gates the rounding adjustment after the document is built.
                    bool hasGST = false;

                    // Converted once and used for the Save call at the end.
                    string userID = this.ConvertUserID(drSource["CreatedUserID"].ToString());
                    try
                    {
                        purchaseReturn.DocNo = CYDETOR.Data.Convert.ToDBString(drSource["PRNo"]);
                        purchaseReturn.DocDate = this.ConvertToValidDBDateTime(action + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(drSource["PRDate"]));
                        purchaseReturn.CreditorCode = CYDETOR.Data.Convert.ToDBString(drSource["CreditorCode"]);
                        purchaseReturn.CreditorName = CYDETOR.Data.Convert.ToDBString(drSource["CreditorName"]);
                        purchaseReturn.PostToStock = CYDETOR.Data.Convert.ToBoolean(drSource["PostToStock"]);
                        purchaseReturn.PostToGL = CYDETOR.Data.Convert.ToBoolean(drSource["PostToGL"]);
                        purchaseReturn.Phone1 = CYDETOR.Data.Convert.ToDBString(drSource["Phone1"]);
                        purchaseReturn.Fax1 = CYDETOR.Data.Convert.ToDBString(drSource["Fax1"]);
                        purchaseReturn.Attention = CYDETOR.Data.Convert.ToDBString(drSource["Attention"]);
                        purchaseReturn.Ref = CYDETOR.Data.Convert.ToDBString(drSource["Ref"]);
                        purchaseReturn.Description = CYDETOR.Data.Convert.ToDBString(drSource["Description"]);
                        purchaseReturn.DisplayTerm = this.ConvertToDisplayTerm(drSource["DisplayTerm"]);
                        // With an empty source agent the document keeps the agent AddNew gave it.
                        if (drSource[UpgradeAgentName].ToString().Length > 0)
                        {
                            purchaseReturn.Agent = CYDETOR.Data.Convert.ToDBString(drSource[UpgradeAgentName]);
                        }
                        purchaseReturn.InvAddr1 = CYDETOR.Data.Convert.ToDBString(drSource["InvAddr1"]);
                        purchaseReturn.InvAddr2 = CYDETOR.Data.Convert.ToDBString(drSource["InvAddr2"]);
                        purchaseReturn.InvAddr3 = CYDETOR.Data.Convert.ToDBString(drSource["InvAddr3"]);
                        purchaseReturn.InvAddr4 = CYDETOR.Data.Convert.ToDBString(drSource["InvAddr4"]);
                        purchaseReturn.SupplierCNNo = CYDETOR.Data.Convert.ToDBString(drSource["SupplierCN"]);

                        // The old local currency code maps to the current local code with rate 1.
                        // Any other code is copied with its rate rounded to currency rate
                        // precision.
                        if (drSource["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            purchaseReturn.CurrencyCode = this.myLocalCurrencyCode;
                            purchaseReturn.CurrencyRate = CYDETOR.Data.Convert.ToDBDecimal(1);
                        }
                        else
                        {
                            purchaseReturn.CurrencyCode = CYDETOR.Data.Convert.ToDBString(drSource["CurrencyCode"]);
                            purchaseReturn.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(drSource["CurrencyRate"]);
                        }
                        purchaseReturn.Note = CYDETOR.Data.Convert.ToDBString(drSource["Note"]);
                        drMaster["PrintCount"] = CYDETOR.Data.Convert.ToInt16(drSource["PrintCount"]);
                        drMaster["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(drSource["Cancelled"]);
                        purchaseReturn.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(drSource["ExternalLink"]);
                        purchaseReturn.RefDocNo = CYDETOR.Data.Convert.ToDBString(drSource["RefDocNo"]);
                        purchaseReturn.CanSync = CYDETOR.Data.Convert.ToBoolean(drSource["CanSync"]);

                        this.CopyUDFFromDataRow(udfMaster, drSource, purchaseReturn.DataTableMaster.Rows[0]);

                        // invalidFullTransfer starts true, so lines are rebuilt from the source
                        // unless a transfer fully passes its checks. okFullTransfer marks rebuilt
                        // lines with transfer link fields. A fromPIKey of -1 means no invoice was
                        // looked up.
                        bool invalidFullTransfer = true;
                        bool okFullTransfer = false;
                        String from_PINo = drSource["From_PINo"].ToString();
                        long fromPIKey = -1;
                        if (from_PINo.Length > 0)
                        {
                            fromPIKey = GetPurchaseInvoiceDocKey(from_PINo);
                            // A negative key means the invoice number was not found; this is
                            // logged and the document is imported as a standalone one with its
                            // source lines.
                            if (fromPIKey < 0)   
                            {
                                WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromPO_NotExistInSystem_ImportAsStandDoc, action, docNo, from_PINo));
                            }
                            else
                            {
                                CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom fromType = CYDETOR.TelroNex.Invoicing.Purchase.TransferFrom.PurchaseInvoice;  
                                try
                                {
                                    // The transfer is keyed by From_DocNo, not From_PINo. A false
                                    // result is turned into an exception so it takes the same
                                    // catch path as a thrown error.
                                    if (!purchaseReturn.FullTransfer(new string[] { drSource["From_DocNo"].ToString() }, fromType, CYDETOR.TelroNex.Invoicing.FullTransferOption.WholeQty, false))
                                    {
                                        throw new Exception(string.Format("From_DocNo '{0}' not found", drSource["From_DocNo"].ToString()));
                                    }
                                    // The enable and disable pair comes after the transfer and
                                    // before NetTotal is read for the comparison.
                                    purchaseReturn.EnableCalcNetTotal();
                                    purchaseReturn.DisableCalcNetTotal();
                                    okFullTransfer = true;
                                    decimal oriPRAmt = this.myDecimalSetting.RoundCurrency(drSource["PRAmt"]);
                                    CYDETOR.Data.DBDecimal newPRAmt = purchaseReturn.NetTotal;
                                    // On a mismatch the transferred lines are cleared while
                                    // invalidFullTransfer stays true and okFullTransfer is already
                                    // true. The source lines are then rebuilt and each one carries
                                    // the invoice link fields.
                                    if ((decimal) newPRAmt != oriPRAmt)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromPI_NetTotalNotSame_ReimportDetails, action, docNo, from_PINo, newPRAmt.ToString(), this.myDecimalSetting.FormatCurrency(oriPRAmt)));
                                        purchaseReturn.DataTableDetail.Clear();
                                    }
                                    else
                                    {
                                        // Detail UDFs are paired by position: a count difference
                                        // is logged and the copy stops at the shorter list, so
                                        // with 5 target and 4 source rows only the first 4 get UDF
                                        // values.
                                        if (udfDetail.Length > 0)
                                        {
                                            if (purchaseReturn.DataTableDetail.Rows.Count != sourceDetailTable.Rows.Count)
                                            {
                                                WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, action, docNo));
                                            }
                                            for (int i = 0; i < purchaseReturn.DataTableDetail.Rows.Count && i < sourceDetailTable.Rows.Count; i++)
                                            {
                                                DataRow targetRow = purchaseReturn.DataTableDetail.Rows[i];
                                                DataRow sourceRow = sourceDetailTable.Rows[i];
                                                this.CopyUDFFromDataRow(udfDetail, sourceRow, targetRow);
                                            }
                                        }
                                        invalidFullTransfer = false;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // With this option set, the failure is logged, the lines are
                                    // cleared and the document falls through to the rebuild.
                                    // okFullTransfer is true there only if the exception came
                                    // after it was set. Without the option the outer catch handles
                                    // the exception.
                                    if (this.myOption.ImportAsNormalItemWhenFullTransferFails)
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromPI_GetException, action, docNo, from_PINo, ex.Message));
                                        purchaseReturn.DataTableDetail.Clear();
                                    }
                                    else
                                        throw;
                                }
                            }
                        }

                        if (invalidFullTransfer)
                        {
                            foreach (DataRow dr in sourceDetailTable.Rows)
                            {
                                PurchaseReturnDetail detail = purchaseReturn.AddDetail();
                                detail.Numbering = CYDETOR.Data.Convert.ToDBString(dr["Numbering"]);
                                detail.ItemCode = CYDETOR.Data.Convert.ToDBString(dr["ItemCode"]);
                                detail.Location = this.ConvertToLocation(dr["Location"]);
                                detail.Description = CYDETOR.Data.Convert.ToDBString(dr["Memo"]);
                                detail.FurtherDescription = CYDETOR.Data.Convert.ToDBString(dr["LongDescription"]);
                                detail.ProjNo = this.ConvertToProject(dr["ProjNo"], dr["Job"], drSource["ProjNo"], drSource["Job"]);

                                // A code missing from myItemUOMTable is set to DBNull and gets no
                                // UOM. A known code takes its UOM from that table, while the
                                // source UOM goes to UserUOM.
                                if (detail.ItemCode != DBNull.Value)
                                {
                                    DataRow itemUOMRow = myItemUOMTable.Rows.Find(detail.ItemCode.ToString());
                                    if (itemUOMRow == null)
                                        detail.ItemCode = DBNull.Value;
                                    else
                                        detail.UOM = CYDETOR.Data.Convert.ToDBString(itemUOMRow["UOM"]);
                                }

                                detail.UserUOM = CYDETOR.Data.Convert.ToDBString(dr["UOM"]);
                                detail.Qty = this.myDecimalSetting.RoundToQuantityDBDecimal(dr["Qty"]);
                                detail.UnitPrice = this.myDecimalSetting.RoundToPurchasePriceDBDecimal(dr["UnitPrice"]);
                                // An empty preprocessed discount leaves the line's discount as
                                // AddDetail created it.
                                String discount = PreprocessDiscount(dr["Discount"].ToString());
                                if (discount.Length > 0)
                                {
                                    detail.Discount = discount;
                                }
                                detail.DiscountAmt = this.myDecimalSetting.RoundToCurrencyDBDecimal(dr["ItemDiscount"]);
                                // A GST tax type is used only when the lookup returns one and the
                                // header GST is above zero; otherwise the source TaxType is
                                // copied.
                                string gstOption = this.GetGSTTaxType(dr["GSTOption"].ToString(), CYDETOR.Data.Convert.ToDecimal(drSource["GSTRate"]), false);
                                if (gstOption.Length > 0 && CYDETOR.Data.Convert.ToDecimal(drSource["GST"]) > 0)
                                {
                                    detail.TaxType = gstOption;
                                    hasGST = true;
                                }
                                else
                                {
                                    detail.TaxType = CYDETOR.Data.Convert.ToDBString(dr["TaxType"]);
                                }
                                detail.SubTotal = this.myDecimalSetting.RoundToCurrencyDBDecimal(dr["Extension"]);
                                detail.PrintOut = CYDETOR.Data.Convert.ToBoolean(dr["PrintOut"]);
                                if (okFullTransfer)
                                {
                                    // For a transfer from invoice key 57 these fields read '1',
                                    // "PI", the invoice number and "PI57".
                                    detail.DetailRow["FullTransferOption"] = '1';
                                    detail.DetailRow["FromDocType"] = "PI";
                                    detail.DetailRow["FromDocNo"] = from_PINo;
                                    detail.DetailRow["FullTransferFromDocList"] = "PI" + fromPIKey;
                                }

                                this.CopyUDFFromDataRow(udfDetail, dr, detail.DetailRow);
                            }
                        }
                    }
                    finally
                    {
                        // Runs even when mapping throws: the command is refreshed and calculation
                        // is re-enabled before any exception reaches the outer catch.
                        command.Refresh();
                        purchaseReturn.EnableCalcNetTotal();
                    }
                    if (hasGST)
                    {
                        decimal oriGST = CYDETOR.Data.Convert.ToDecimal(drSource["GST"]);
                        decimal diffGST = Math.Abs(oriGST - (decimal)purchaseReturn.Tax);
                        // For example, with source GST 10.00 and computed Tax 9.97 the gap is
                        // 0.03. Rows are scanned from the last one, and the first row whose Tax
                        // plus 0.03 lies between 0 and its SubTotal takes the gap, after which
                        // header Tax is set to 10.00. A gap of 0, a gap of 0.06 or more, or no
                        // fitting row leaves the tax unchanged.
                        if (diffGST != 0 && diffGST < 0.06m)
                        {
                            for (int i = purchaseReturn.DataTableDetail.Rows.Count - 1; i >= 0; i--)
                            {
                                DataRow detailRow = purchaseReturn.DataTableDetail.Rows[i];
                                decimal newTax = CYDETOR.Data.Convert.ToDecimal(detailRow["Tax"]) + oriGST - (decimal)purchaseReturn.Tax;
                                if (newTax >= 0 && newTax <= CYDETOR.Data.Convert.ToDecimal(detailRow["SubTotal"]))
                                {
                                    detailRow["Tax"] = newTax;
                                    purchaseReturn.Tax = oriGST;
                                    break;
                                }
                            }
                        }
                    }

                    decimal targetAmount = myDecimalSetting.RoundCurrency(drSource["PRAmt"]);
                    // A mismatch of any size is only logged; the document is still saved with the
                    // computed total.
                    if ((decimal)purchaseReturn.NetTotal != targetAmount) //zero tolerance
                    {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, action, docNo, purchaseReturn.NetTotal.ToString(), targetAmount.ToString());
                        WriteErrorLog(msg);
                    }

                    purchaseReturn.Save(userID);

                }
                catch (Exception ex)
                {
                    // Any failure in one document, including a failed save, is logged with the
                    // document number and an optional stack trace. Only when StopWhenDocumentError
                    // is set does it end the whole run.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string message = Localizer.GetString(UpgraderString.ErrorMessage, action, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // Not reached when a document error is rethrown.
            SetProgressionAction(action, ActionCompleted);
        }
    }
}
