/*
 * Copies request-for-quotation documents from the Paradox tables PQ2 and PQDTL2 into
 * RequestQuotation documents, one master row at a time, using the RequestQuotationCommand API. For
 * each master row, its detail rows are fetched by PQKey. A document number that already exists is
 * skipped, so a rerun only adds the missing documents. Fields are filled while net-total
 * calculation is switched off, and it is switched back on in a finally block. The computed net
 * total is then checked against the old PQAmt before saving. The DocKey helpers look up a document
 * number in one SQL table each and return -1 when no row matches.
 */
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.DataUpgrade {

    public partial class UpgraderSQL : Upgrader {

        #region Request For Quotation

        private void UpgradeXPRequestForQuotation() {
            string actionName = UpgradeRequestForQuotationName;

            // Sorting by date and then number makes the documents get created in date order, and
            // in number order within a day.
            DataTable masterTable = this.GetParadoxDocumentTable("SELECT * FROM PQ2 ORDER BY PQDate, PQNo");
            // The "?" is a positional ODBC placeholder, so only the order of parameters matters,
            // not their names. This one command and its adapter are reused for every master row.
            OdbcCommand detailSelectCommand = new OdbcCommand("SELECT * FROM PQDTL2 WHERE PQKey=? ORDER BY Seq", myParadoxConn);
            DataTable detailTable = new DataTable();
            OdbcDataAdapter detailAdapter = new OdbcDataAdapter(detailSelectCommand);
            // The UDF column definitions are read once here, then copied onto every master and
            // detail row.
            UDFColumn[] masterUDFs = myUDFUtil.GetUDF("RQ");
            UDFColumn[] detailUDFs = myUDFUtil.GetUDF("RQDTL");

            RequestQuotationCommand command = RequestQuotationCommand.Create(myDBSetting);
            // The counter is 1-based, so with 50 master rows the progress runs from 1 to 50.
            int index = 1;
            int totalCount = masterTable.Rows.Count;

            SetProgressionAction(actionName, ActionUpgrading);
            foreach (DataRow masterRow in masterTable.Rows) {
                string docNo = masterRow["PQNo"].ToString();
                ShowUpgradeProgress(totalCount, index++, actionName + ":" + docNo);
                // The number is logged before any work starts, so the log shows which document was
                // in progress when a later error entry appears.
                if (myOption.LogDocumentNo) WriteErrorLog(actionName + ":" + docNo + "\n");
                try {
                    // The parameters are cleared first, because otherwise each pass would add
                    // another PQKey parameter to the reused command.
                    detailSelectCommand.Parameters.Clear();
                    detailSelectCommand.Parameters.AddWithValue("PQKey", CYDETOR.Data.Convert.ToInt32(masterRow["PQKey"]));
                    // The shared detail table is emptied so the previous document's lines are not
                    // added again.
                    detailTable.Clear();
                    detailAdapter.Fill(detailTable);

                    // A non-null result means this number was already upgraded. The continue runs
                    // inside the try, so that document is neither changed, checked nor saved.
                    RequestQuotation doc = command.Edit(docNo);
                    if (doc == null) {
                        doc = command.AddNew();
                        doc.DocNo = CYDETOR.Data.Convert.ToDBString(masterRow["PQNo"]);
                    } else continue;

                    this.AddToPurchaseAgent(masterRow[UpgradeAgentName].ToString());
                    this.AddToTerms(masterRow["DisplayTerm"].ToString());
                    
                    // PrintCount and Cancelled are written straight into this master row instead
                    // of through document properties.
                    DataRow doMasterRow = doc.DataTableMaster.Rows[0];
                    doc.SetSubTotalToNullWhenAllNull = false;
                    // Totals are not recalculated during the many field and detail assignments
                    // below. The finally block turns calculation back on.
                    doc.DisableCalcNetTotal();
                    // The user ID is converted before the inner try so it can be passed to Save
                    // later.
                    string userID = this.ConvertUserID(masterRow["CreatedUserID"].ToString());
                    try {
                        doc.DocDate = this.ConvertToValidDBDateTime(actionName + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(masterRow["PQDate"]));
                        doc.CreditorCode = CYDETOR.Data.Convert.ToDBString(masterRow["CreditorCode"]);
                        doc.CreditorName = CYDETOR.Data.Convert.ToDBString(masterRow["CreditorName"]);
                        doc.Phone1 = CYDETOR.Data.Convert.ToDBString(masterRow["Phone1"]);
                        doc.Fax1 = CYDETOR.Data.Convert.ToDBString(masterRow["Fax1"]);
                        doc.Attention = CYDETOR.Data.Convert.ToDBString(masterRow["Attention"]);
                        doc.Ref = CYDETOR.Data.Convert.ToDBString(masterRow["Ref"]);
                        doc.Description = CYDETOR.Data.Convert.ToDBString(masterRow["Description"]);
                        doc.DisplayTerm = this.ConvertToDisplayTerm(masterRow["DisplayTerm"]);
                        // Agent is set only when the source value is non-empty, so an empty source
                        // keeps the new document's default.
                        if (masterRow[UpgradeAgentName].ToString().Length > 0) doc.Agent = CYDETOR.Data.Convert.ToDBString(masterRow[UpgradeAgentName]);
                        doc.InvAddr1 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr1"]);
                        doc.InvAddr2 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr2"]);
                        doc.InvAddr3 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr3"]);
                        doc.InvAddr4 = CYDETOR.Data.Convert.ToDBString(masterRow["InvAddr4"]);
                        // The old local currency code maps to the current local currency at rate
                        // 1. Any other code is kept as it is, with its source rate rounded to
                        // currency-rate precision.
                        if (masterRow["CurrencyCode"].ToString() == OldLocalCurrency) {
                            doc.CurrencyCode = this.myLocalCurrencyCode;
                            doc.CurrencyRate = 1;
                        } else {
                            doc.CurrencyCode = CYDETOR.Data.Convert.ToDBString(masterRow["CurrencyCode"]);
                            doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(masterRow["CurrencyRate"]);
                        }
                        doc.Note = CYDETOR.Data.Convert.ToDBString(masterRow["Note"]);
                        doMasterRow["PrintCount"] = CYDETOR.Data.Convert.ToInt16(masterRow["PrintCount"]);
                        doMasterRow["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(masterRow["Cancelled"]);
                        doc.Transferable = CYDETOR.Data.Convert.ToBoolean(masterRow["Transferable"]);
                        doc.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(masterRow["ExternalLink"]);
                        doc.RefDocNo = CYDETOR.Data.Convert.ToDBString(masterRow["RefDocNo"]);
                        doc.CanSync = CYDETOR.Data.Convert.ToBoolean(masterRow["CanSync"]);
                        this.CopyUDFFromDataRow(masterUDFs, masterRow, doc.DataTableMaster.Rows[0]);

                        foreach (DataRow detailRow in detailTable.Rows) {
                            RequestQuotationDetail dod = doc.AddDetail();
                            dod.Numbering = CYDETOR.Data.Convert.ToDBString(detailRow["Numbering"]);
                            dod.ItemCode = CYDETOR.Data.Convert.ToDBString(detailRow["ItemCode"]);
                            dod.Location = this.ConvertToLocation(detailRow["Location"]);
                            dod.Description = CYDETOR.Data.Convert.ToDBString(detailRow["Memo"]);
                            dod.FurtherDescription = CYDETOR.Data.Convert.ToDBString(detailRow["LongDescription"]);
                            // The project comes from the detail's ProjNo and Job, with the
                            // master's ProjNo and Job passed as the remaining arguments.
                            dod.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
                            // Rows.Find looks up the code by the item table's primary key. An
                            // unknown item has its code cleared to DBNull, and the line is still
                            // kept with its description. A known item takes its UOM from the item
                            // table.
                            if (dod.ItemCode != DBNull.Value) {
                                DataRow itemRow = this.myItemUOMTable.Rows.Find(dod.ItemCode.ToString());
                                if (itemRow == null) 
                                    dod.ItemCode = DBNull.Value;
                                else
                                    dod.UOM = CYDETOR.Data.Convert.ToDBString(itemRow["UOM"]);
                            }
                            // UserUOM always comes from the source UOM column, whether or not the
                            // item was found.
                            dod.UserUOM = CYDETOR.Data.Convert.ToDBString(detailRow["UOM"]);
                            dod.Qty = myDecimalSetting.RoundToQuantityDBDecimal(detailRow["Qty"]);
                            dod.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(detailRow["UnitPrice"]);
                            String discount = this.PreprocessDiscount(detailRow["Discount"].ToString());
                            // Discount is assigned only when the preprocessed text is non-empty,
                            // so an empty result leaves the field untouched.
                            if (discount.Length > 0) dod.Discount = discount;
                            dod.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["ItemDiscount"]);
                            // The tax type is first derived from the detail's GST option and the
                            // master's GST rate. When that gives an empty string, the detail's own
                            // TaxType column is used instead.
                            String tax = this.GetGSTTaxType(detailRow["GSTOption"].ToString(), CYDETOR.Data.Convert.ToDecimal(masterRow["GSTRate"]), false);
                            if (tax.Length > 0)
                                dod.TaxType = tax;
                            else
                                dod.TaxType = CYDETOR.Data.Convert.ToDBString(detailRow["TaxType"]);
                            // The line subtotal is copied from the source Extension value, not
                            // worked out from quantity, price and discount.
                            dod.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["Extension"]);
                            dod.PrintOut = CYDETOR.Data.Convert.ToBoolean(detailRow["PrintOut"]);
                            this.CopyUDFFromDataRow(detailUDFs, detailRow, dod.DetailRow);
                        }
                        // Footer values are imported only when this option is on. Each one is set
                        // only when its source column is not null, so a null leaves the document
                        // default.
                        if (myOption.ImportPurchaseFooter) {
                            if (masterRow["DiscountPercent"] != DBNull.Value) doc.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(masterRow["DiscountPercent"]);
                            if (masterRow["DiscountAmt"] != DBNull.Value) doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["DiscountAmt"]);
                            if (masterRow["PTaxPercent"] != DBNull.Value) doc.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(masterRow["PTaxPercent"]);
                            if (masterRow["PTaxAmt"] != DBNull.Value) doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["PTaxAmt"]);
                            if (masterRow["MiscChargePercent"] != DBNull.Value) doc.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(masterRow["MiscChargePercent"]);
                            if (masterRow["MiscChargeAmt"] != DBNull.Value) doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["MiscChargeAmt"]);
                        }
                    } finally {
                        // Because this runs in finally, calculation is re-enabled even when an
                        // assignment above throws, before the exception reaches the outer catch.
                        command.Refresh();
                        doc.EnableCalcNetTotal();
                    }
                    // The old total is rounded to currency precision before comparing. A mismatch
                    // is only logged, and the document is still saved.
                    decimal testNetTotal = myDecimalSetting.RoundCurrency(masterRow["PQAmt"]);
                    if ((decimal)doc.NetTotal != testNetTotal) {
                        string logMessage = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, actionName, docNo, doc.NetTotal.ToString(), testNetTotal.ToString());
                        WriteErrorLog(logMessage);
                    }
                    
                    doc.Save(userID);
                } catch (Exception ex) {
                    // The stack trace goes into the log message only when the ShowStackTrace
                    // option is set. Otherwise an empty string takes its place.
                    String stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMessage = Localizer.GetString(UpgraderString.ErrorMessage, actionName, docNo, ex.Message, stackTrace);
                    WriteErrorLog(errorMessage);
                    // With StopWhenDocumentError set, the exception is rethrown and the whole
                    // upgrade stops here. Otherwise the failed document is left unsaved and the
                    // loop moves on to the next master row.
                    if (myOption.StopWhenDocumentError) throw;
                }
            }
            // Completed is reported only when the loop finishes without a rethrow.
            SetProgressionAction(actionName, ActionCompleted);
        }

        /// <summary>
        /// Looks up the DocKey for a DocNo in QT. ExecuteScalar returns null when no row matches,
        /// and that becomes -1.
        /// </summary>
        private long GetQuotationDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM QT WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the SO table.
        /// </summary>
        private long GetSalesOrderDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM SO WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the DO table. It returns -1 when
        /// the number is not found.
        /// </summary>
        private long GetDeliveryOrderDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM DO WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the IV table.
        /// </summary>
        private long GetInvoiceDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM IV WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the RQ table, where the loop
        /// above saves its documents.
        /// </summary>
        private long GetRequestForQuotationDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM RQ WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the PO table.
        /// </summary>
        private long GetPurchaseOrderDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM PO WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the GR table.
        /// </summary>
        private long GetGoodsReceivedNoteDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM GR WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        /// <summary>
        /// Uses the same lookup pattern as the QT helper, against the PI table. It returns -1 when
        /// no row matches.
        /// </summary>
        private long GetPurchaseInvoiceDocKey(string docNo) {
            SqlCommand command = new SqlCommand("SELECT DocKey FROM PI WHERE DocNo=@DocNo", myConn);
            command.Parameters.AddWithValue("@DocNo", docNo);
            Object result = command.ExecuteScalar();
            if (result != null)
                return CYDETOR.Data.Convert.ToInt64(result);
            else
                return -1;
        }

        #endregion

        #region Credit Control

        /// <summary>
        /// Returns true for any credit control and document, and neither argument is read.
        /// </summary>
        private bool NoPurchaseCreditControl(CreditControl creditControl, InvoicingDocument doc) {
            return true;
        }

        #endregion

    }
}
