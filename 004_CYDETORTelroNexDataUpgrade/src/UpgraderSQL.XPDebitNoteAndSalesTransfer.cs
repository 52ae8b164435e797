/*
 * Copies debit notes from a Paradox source (DN2 headers, DNDTL2 lines) into the DN document store
 * through DebitNoteCommand, and supplies shared line-field setters for quotations and the
 * partial-transfer sales documents. For each header row not already present by DocNo, the lines
 * are read by DNKey over ODBC, falling back to a short-lived OLE DB connection if that read
 * throws. The header, lines and optional footers are then set with net-total calculation disabled
 * and re-enabled in a finally block. The recalculated net total is compared with the stored DNAmt
 * before saving. The transfer setters all start from SetCommonPremierSalesTransferDetailFields and
 * then add the PO, delivery or DO fields that each document type carries.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Runs one pass over every source debit note and updates progress per row. A failure in
        /// one document is logged and the loop moves on, unless StopWhenDocumentError is set.
        /// </summary>
        private void UpgradeXPDebitNote()
        {
            string docString = UpgradeDebitNoteName;
            // Headers are read ordered by date, then number, so documents are created in that
            // order.
            DataTable dtMaster = GetParadoxDocumentTable("SELECT * FROM DN2 ORDER BY DNDate, DNNo");
            // The ODBC command uses a positional '?' placeholder. It and dtDetail are reused for
            // every header, so both are reset inside the loop.
            OdbcCommand cmdDtl = new OdbcCommand("SELECT * FROM DNDTL2 WHERE DNKey=? ORDER BY Seq", myParadoxConn);
            DataTable dtDetail = new DataTable();
            OdbcDataAdapter adaDtl = new OdbcDataAdapter(cmdDtl);
            // Existing DocNo values are read once, before the loop, into a table keyed on DocNo.
            // Rows.Find then does a keyed lookup per header. Documents saved later in this loop
            // are not added to this snapshot.
            SqlCommand cmdOld = new SqlCommand("SELECT DocNo FROM DN", myConn);
            DataTable dtOld = new DataTable();
            SqlDataAdapter adaOld = new SqlDataAdapter(cmdOld);
            adaOld.Fill(dtOld);
            dtOld.PrimaryKey = new DataColumn[] { dtOld.Columns["DocNo"] };
            // UDF column lists for the header and line tables are fetched once and reused for
            // every document.
            UDFColumn[] masterUDFColumns = myUDFUtil.GetUDF("DN");
            UDFColumn[] detailUDFColumns = myUDFUtil.GetUDF("DNDTL");
            // A single command object creates every document. It is refreshed in the finally block
            // after each one is populated.
            var cmd = DebitNoteCommand.Create(myDBSetting);
            // count starts at 1 and is post-incremented, so the first row reports as 1 of total.
            int count = 1;
            int total = dtMaster.Rows.Count;
            SetProgressionAction(docString, ActionUpgrading);
            foreach (DataRow rowMaster in dtMaster.Rows)
            {
                var docNo = rowMaster["DNNo"].ToString();
                ShowUpgradeProgress(total, count++, docString + ":" + docNo);
                // The number is logged before any work, so the last logged number points at the
                // document being processed if the run stops.
                if (myOption.LogDocumentNo) WriteErrorLog(docString + ":" + docNo + "\n");
                try
                {
                    // Already-migrated numbers are skipped. The continue sits inside the try, so a
                    // skipped row is neither logged as an error nor saved again.
                    if (dtOld.Rows.Find(docNo) != null) continue;

                    try
                    {
                        // Parameters are cleared before adding, otherwise each iteration would
                        // append another DNKey to the reused command. dtDetail is cleared so Fill
                        // does not mix in the previous document's lines.
                        cmdDtl.Parameters.Clear();
                        cmdDtl.Parameters.AddWithValue("DNKey", CYDETOR.Data.Convert.ToInt32(rowMaster["DNKey"]));
                        dtDetail.Clear();
                        adaDtl.Fill(dtDetail);
                    }
                    catch
                    {
                        // Fallback path: if the ODBC read throws, the same query is run through
                        // OLE DB with a named @DNKey parameter. The connection is opened per call
                        // and always closed and disposed in the finally block.
                        OleDbConnection oleConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleConn.Open();
                            OleDbCommand cmdOleDtl = new OleDbCommand("SELECT * FROM DNDTL2 WHERE DNKey=@DNKey ORDER BY Seq", oleConn);
                            cmdOleDtl.Parameters.AddWithValue("@DNKey", CYDETOR.Data.Convert.ToInt32(rowMaster["DNKey"]));
                            OleDbDataAdapter adaOleDtl = new OleDbDataAdapter(cmdOleDtl);
                            dtDetail.Clear();
                            adaOleDtl.Fill(dtDetail);
                        }
                        finally
                        {
                            oleConn.Close();
                            oleConn.Dispose();
                        }
                    }

                    // The agent and terms are registered before the document is filled, so the
                    // values assigned below can be found.
                    AddToSalesAgent(rowMaster[UpgradeAgentName].ToString());
                    AddToTerms(rowMaster["DisplayTerm"].ToString());

                    var doc = cmd.AddNew();
                    doc.SetSubTotalToNullWhenAllNull = false;
                    doc.IsAllowSuspendedAcc = true;
                    // Both credit-limit and overdue-limit violations are routed to NoCreditControl
                    // for every migrated document.
                    doc.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                    doc.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                    // The header DataRow is kept so PrintCount and Cancelled can be written
                    // straight into it below, rather than through document properties.
                    var rowMasterDoc = doc.DataTableMaster.Rows[0];
                    // Net-total calculation stays off while fields are assigned. It is switched
                    // back on in the finally block even if an assignment throws, and NetTotal is
                    // only read after that.
                    doc.DisableCalcNetTotal();
                    // The creator is converted once here and passed to Save at the end, not set as
                    // a field.
                    var createdUser = ConvertUserID(rowMaster["CreatedUserID"].ToString());
                    try
                    {
                        doc.DocNo = Convert.ToDBString(rowMaster["DNNo"]);
                        // Each date goes through ConvertToValidDBDateTime together with the
                        // document label and the field name, which give context to any message it
                        // produces.
                        doc.DocDate = ConvertToValidDBDateTime(docString + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(rowMaster["DNDate"]));
                        doc.DebtorCode = Convert.ToDBString(rowMaster["DebtorCode"]);
                        doc.DebtorName = Convert.ToDBString(rowMaster["DebtorName"]);
                        doc.PostToStock = Convert.ToBoolean(rowMaster["PostToStock"]);
                        doc.PostToGL = Convert.ToBoolean(rowMaster["PostToGL"]);

                        doc.Phone1 = Convert.ToDBString(rowMaster["Phone1"]);
                        doc.Fax1 = Convert.ToDBString(rowMaster["Fax1"]);
                        doc.Attention = Convert.ToDBString(rowMaster["Attention"]);
                        doc.Ref = Convert.ToDBString(rowMaster["Ref"]);
                        doc.Description = Convert.ToDBString(rowMaster["Description"]);
                        doc.DisplayTerm = ConvertToDisplayTerm(rowMaster["DisplayTerm"]);
                        // Agent is only assigned when the source value is non-empty. Otherwise the
                        // new document keeps its default.
                        if (rowMaster[UpgradeAgentName].ToString().Length > 0) doc.Agent = Convert.ToDBString(rowMaster[UpgradeAgentName]);
                        // The branch is resolved from the debtor code together with the source
                        // branch name.
                        doc.BranchCode = ConvertToBranchCode(rowMaster["DebtorCode"].ToString(), rowMaster["BranchName"].ToString());
                        doc.InvAddr1 = Convert.ToDBString(rowMaster["InvAddr1"]);
                        doc.InvAddr2 = Convert.ToDBString(rowMaster["InvAddr2"]);
                        doc.InvAddr3 = Convert.ToDBString(rowMaster["InvAddr3"]);
                        doc.InvAddr4 = Convert.ToDBString(rowMaster["InvAddr4"]);
                        doc.DeliverAddr1 = Convert.ToDBString(rowMaster["DeliverAddr1"]);
                        doc.DeliverAddr2 = Convert.ToDBString(rowMaster["DeliverAddr2"]);
                        doc.DeliverAddr3 = Convert.ToDBString(rowMaster["DeliverAddr3"]);
                        doc.DeliverAddr4 = Convert.ToDBString(rowMaster["DeliverAddr4"]);
                        doc.DeliverPhone1 = Convert.ToDBString(rowMaster["DeliverPhone1"]);
                        doc.DeliverFax1 = Convert.ToDBString(rowMaster["DeliverFax1"]);
                        doc.DeliverContact = Convert.ToDBString(rowMaster["DeliverContact"]);
                        doc.SalesExemptionNo = Convert.ToDBString(rowMaster["ExemptNo"]);
                        doc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(docString + ":" + docNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(rowMaster["ExpiryDate"]));
                        // A source currency equal to OldLocalCurrency is remapped to the current
                        // local code with rate 1, whatever rate the source row holds. Any other
                        // currency keeps its code and its rounded rate.
                        if (rowMaster["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            doc.CurrencyCode = myLocalCurrencyCode;
                            doc.CurrencyRate = decimal.One;
                        }
                        else
                        {
                            doc.CurrencyCode = Convert.ToDBString(rowMaster["CurrencyCode"]);
                            doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(rowMaster["CurrencyRate"]);
                        }
                        doc.Note = Convert.ToDBString(rowMaster["Note"]);
                        // PrintCount is stored as Int16 and Cancelled as boolean text, written
                        // directly into the master row.
                        rowMasterDoc["PrintCount"] = Convert.ToInt16(rowMaster["PrintCount"]);
                        rowMasterDoc["Cancelled"] = Convert.ToBooleanText(rowMaster["Cancelled"]);
                        doc.ExternalLinkText = Convert.ToDBString(rowMaster["ExternalLink"]);
                        doc.RefDocNo = Convert.ToDBString(rowMaster["RefDocNo"]);
                        doc.CanSync = Convert.ToBoolean(rowMaster["CanSync"]);
                        CopyUDFFromDataRow(masterUDFColumns, rowMaster, doc.DataTableMaster.Rows[0]);
                        foreach (DataRow rowDetail in dtDetail.Rows)
                        {
                            var docDetail = doc.AddDetail();
                            docDetail.Numbering = Convert.ToDBString(rowDetail["Numbering"]);
                            docDetail.ItemCode = Convert.ToDBString(rowDetail["ItemCode"]);
                            docDetail.Location = ConvertToLocation(rowDetail["Location"]);
                            docDetail.Description = Convert.ToDBString(rowDetail["Memo"]);
                            docDetail.FurtherDescription = Convert.ToDBString(rowDetail["LongDescription"]);
                            // The project is resolved from the line's ProjNo and Job alongside the
                            // header's ProjNo and Job.
                            docDetail.ProjNo = ConvertToProject(rowDetail["ProjNo"], rowDetail["Job"], rowMaster["ProjNo"], rowMaster["Job"]);
                            // An item code that is not in myItemUOMTable is cleared to DBNull, so
                            // the line is still imported with its description. A found item
                            // supplies UOM from the item table, while UserUOM below keeps the
                            // source line's UOM.
                            if (docDetail.ItemCode != DBNull.Value)
                            {
                                var rowItem = myItemUOMTable.Rows.Find(docDetail.ItemCode.ToString());
                                if (rowItem == null)
                                    docDetail.ItemCode = DBNull.Value;
                                else
                                    docDetail.UOM = Convert.ToDBString(rowItem["UOM"]);
                            }
                            docDetail.UserUOM = Convert.ToDBString(rowDetail["UOM"]);
                            docDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(rowDetail["Qty"]);
                            docDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDetail["UnitPrice"]);
                            // Discount is only assigned when the preprocessed text is non-empty.
                            // An empty result leaves the line default.
                            var discount = PreprocessDiscount(rowDetail["Discount"].ToString());
                            if (discount.Length > 0) docDetail.Discount = discount;
                            docDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["ItemDiscount"]);

                            // The GST-derived tax type wins only when GSTOption maps to a type and
                            // the header GST amount is above zero. For example, a header with GST
                            // 0 falls back to the line's stored TaxType even if GSTOption maps.
                            var tax = GetGSTTaxType(rowDetail["GSTOption"].ToString(), Convert.ToDecimal(rowMaster["GSTRate"]), true);
                            if (tax.Length > 0 && Convert.ToDecimal(rowMaster["GST"]) > 0)
                                docDetail.TaxType = tax;
                            else
                                docDetail.TaxType = Convert.ToDBString(rowDetail["TaxType"]);

                            // The line SubTotal comes from the source Extension, rounded to
                            // currency. It is not recomputed from Qty and UnitPrice here.
                            docDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDetail["Extension"]);
                            docDetail.PrintOut = Convert.ToBoolean(rowDetail["PrintOut"]);

                            docDetail.AccNo = Convert.ToDBString(rowDetail["GLCode"]);
                            CopyUDFFromDataRow(detailUDFColumns, rowDetail, docDetail.DetailRow);
                        }
                        // Footers are only imported when the option is on. Within that, each
                        // footer parameter or amount is set only when its source column is not
                        // null.
                        if (myOption.ImportSalesFooter)
                        {
                            if (rowMaster["DiscountPercent"] != DBNull.Value)
                                doc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(rowMaster["DiscountPercent"]);
                            if (rowMaster["DiscountAmt"] != DBNull.Value)
                                doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowMaster["DiscountAmt"]);
                            if (rowMaster["SalesTaxPercent"] != DBNull.Value)
                                doc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(rowMaster["SalesTaxPercent"]);
                            if (rowMaster["SalesTaxAmt"] != DBNull.Value)
                                doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowMaster["SalesTaxAmt"]);
                            if (rowMaster["MiscChargePercent"] != DBNull.Value)
                                doc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(rowMaster["MiscChargePercent"]);
                            if (rowMaster["MiscChargeAmt"] != DBNull.Value)
                                doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowMaster["MiscChargeAmt"]);
                        }
                    }
                    finally
                    {
                        // Runs whether population succeeded or threw, so the command is refreshed
                        // and net-total calculation is restored before the next document.
                        cmd.Refresh();
                        doc.EnableCalcNetTotal();
                    }
                    // A difference between the recalculated NetTotal and the rounded source DNAmt
                    // is only logged. The document is still saved with the recalculated value.
                    var netTotal = myDecimalSetting.RoundCurrency(rowMaster["DNAmt"]);
                    if ((decimal)doc.NetTotal != netTotal)
                    {
                        var msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            docString, docNo, doc.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(msg);
                    }
                    doc.Save(createdUser);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the logged message only when ShowStackTrace is
                    // set.
                    var stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    var message = Localizer.GetString(UpgraderString.ErrorMessage, docString, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    // A bare throw rethrows the original exception and ends the whole run, so
                    // ActionCompleted is not reported.
                    if (myOption.StopWhenDocumentError) throw;
                }
            }
            SetProgressionAction(docString, ActionCompleted);
        }


        /// <summary>
        /// Sets the line fields common to every partial-transfer detail type. It does not touch
        /// item code, quantity or price. Transferable is only copied when the source table has that
        /// column.
        /// </summary>
        private void SetCommonPremierSalesTransferDetailFields(GeneralSalesPartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns)
        {
            docDetail.MainItem = Convert.ToBoolean(detailRow["MainItem"]);
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            var discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0) docDetail.Discount = discount;
            // Unlike the debit-note loop, the GST-derived tax type is used whenever GSTOption maps
            // to one, without checking the header GST amount.
            var tax = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (tax.Length > 0)
                docDetail.TaxType = tax;
            else
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            // IndexOf returns -1 for an absent column, so source tables without Transferable leave
            // the property at its default.
            if (detailRow.Table.Columns.IndexOf("Transferable") >= 0)
            {
                docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            }
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            // UDFs are copied onto the transfer detail object itself, not onto a DetailRow as in
            // the debit-note and quotation paths.
            CopyUDFFromSalesPartialTransferDetail(detailUDFColumns, detailRow, docDetail);
        }

        /// <summary>
        /// Sales order lines: the common fields, plus the customer PO number, and a PO date taken
        /// from the line's OrderDate. DeliveryDate is set only when the source value is not null.
        /// </summary>
        private void SetCommonPremierSalesOrderTransferDetailFields(SalesOrderPartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            SetCommonPremierSalesTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.YourPONo = Convert.ToDBString(detailRow["YourPONo"]);
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
        }

        /// <summary>
        /// Delivery order lines take the same extra fields as sales order lines: PO number, PO date
        /// from OrderDate, and a non-null DeliveryDate.
        /// </summary>
        private void SetCommonPremierDeliveryOrderTransferDetailFields(DeliveryOrderPartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            SetCommonPremierSalesTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.YourPONo = Convert.ToDBString(detailRow["YourPONo"]);
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
        }

        /// <summary>
        /// Invoice lines also take OurDoNo from the header row, so every line of one invoice gets
        /// the same DO number.
        /// </summary>
        private void SetCommonPremierInvoiceTransferDetailFields(InvoicePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            SetCommonPremierSalesTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurDoNo = Convert.ToDBString(masterRow["OurDONo"]);
            docDetail.YourPONo = Convert.ToDBString(detailRow["YourPONo"]);
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
        }

        /// <summary>
        /// Cash sale lines are filled the same way as invoice lines, including the header-level
        /// OurDONo copied to each line.
        /// </summary>
        private void SetCommonPremierCashSaleTransferDetailFields(CashSalePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns, string checkDateMsg)
        {
            SetCommonPremierSalesTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
            docDetail.OurDoNo = Convert.ToDBString(masterRow["OurDONo"]);
            docDetail.YourPONo = Convert.ToDBString(detailRow["YourPONo"]);
            docDetail.YourPODate = ConvertToValidDBDateTime(checkDateMsg, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(detailRow["OrderDate"]));
            if (detailRow["DeliveryDate"] != DBNull.Value) docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
        }

        /// <summary>
        /// Credit note lines need only the common fields.
        /// </summary>
        private void SetCommonPremierCreditNoteTransferDetailFields(CreditNotePartialTransferDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns)
        {
            SetCommonPremierSalesTransferDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
        }

        /// <summary>
        /// Quotation lines are not partial-transfer details, so this sets the fields itself.
        /// ItemCode is copied as is, Transferable is read unconditionally, so the source table must
        /// have that column, and UDFs go onto DetailRow.
        /// </summary>
        private void SetCommonPremierQTDetailFields(QuotationDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns)
        {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            var discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0) docDetail.Discount = discount;

            // As in the transfer helper, a mapped GST tax type takes precedence over the stored
            // TaxType, regardless of the header GST amount.
            var tax = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (tax.Length > 0)
                docDetail.TaxType = tax;
            else
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);

            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);

            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);

            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
    }
}
