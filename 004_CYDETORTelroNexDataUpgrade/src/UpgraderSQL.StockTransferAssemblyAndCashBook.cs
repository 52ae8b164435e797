/*
 * Copies three kinds of documents from a Paradox database into the SQL database: stock transfers,
 * stock assemblies and cash book entries. Each method reads the master rows, ordered by date and
 * number, and then reads each master's detail rows. It does this with a single parameterised ODBC
 * command and a DataTable that are reused for every document. It builds a new document through the
 * matching command object and saves it. Stock transfers and assemblies skip document numbers
 * already present in the SQL table, and cash book entries skip vouchers that `command.Edit` can
 * already open. A failure in one document is logged and is rethrown only when
 * `StopWhenDocumentError` is set, which also skips the completed progress call.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Stock.StockTransfer;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Copies XFER3 masters and XFERDTL3 details into new stock transfers. Only documents whose
        /// number is absent from the SQL XFER table and that keep at least one nonzero-quantity
        /// detail are saved.
        /// </summary>
        private void UpgradeStockTransfer()
        {
            // This label prefixes every progress message, log line and error message for this
            // document type.
            string progressionAction = UpgradeStockTransferName;

            // Prepare old DB information
            DataTable docTable = GetParadoxDocumentTable("SELECT * FROM XFER3 ORDER BY DocDate, DocNo");

            // ODBC binds `?` placeholders by position, so the parameter name added in the loop
            // does not matter. Only one parameter is ever added.
            OdbcCommand paradoxCmd = new OdbcCommand("SELECT * FROM XFERDTL3 WHERE DocKey=?", myParadoxConn);
            // This one table holds the details of the current document only. It is cleared before
            // each fill so rows from the previous document do not carry over.
            DataTable detailTable = new DataTable();
            OdbcDataAdapter adapter = new OdbcDataAdapter(paradoxCmd);

            // Prepare Sql DB information
            SqlCommand sqlCmd = new SqlCommand("SELECT DocNo FROM XFER", myConn);
            // Existing document numbers are loaded once, before the loop. Documents saved during
            // this run are not added to this snapshot.
            DataTable existingTable = new DataTable();
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
            sqlAdapter.Fill(existingTable);
            // Setting the primary key is what lets `Rows.Find(docNo)` below look up a document
            // number. Without a key, Find throws.
            existingTable.PrimaryKey = new DataColumn[] { existingTable.Columns["DocNo"] };

            StockTransferCommand command = StockTransferCommand.Create(myDBSetting);
            // Starts at 1 and is post-incremented, so progress runs from 1 to `rowCount`, and
            // skipped documents still advance it.
            int row = 1;
            int rowCount = docTable.Rows.Count;
            SetProgressionAction(progressionAction, ActionUpgrading);

            foreach (DataRow dr in docTable.Rows)
            {
                string docNo = dr["DocNo"].ToString();
                // Progress is reported before the existence check, so skipped documents are still
                // counted and shown.
                ShowUpgradeProgress(rowCount, row++, progressionAction + ":" + docNo);
                if (myOption.LogDocumentNo)
                {
                    // The number is written before any work on the document, so any error message
                    // this document raises follows its own entry in the log.
                    WriteErrorLog(progressionAction + ":" + docNo + "\n");
                }
                // Everything for one document sits inside this try, so a bad row is logged and the
                // loop moves on. The `continue` below also leaves the try normally.
                try
                {
                    //skip the existing doc
                    DataRow existingDataRow = existingTable.Rows.Find(docNo);
                    if (existingDataRow != null)
                    {
                        // The document already exists in SQL, so nothing is read or written for
                        // it.
                        continue;
                    }

                    // Get detail
                    try
                    {
                        // Clearing first keeps exactly one positional parameter on the reused
                        // command for each document.
                        paradoxCmd.Parameters.Clear();
                        paradoxCmd.Parameters.AddWithValue("DocKey", Convert.ToInt32(dr["DocKey"]));
                        detailTable.Clear();
                        adapter.Fill(detailTable);
                    }
                    catch
                    {
                        // If the ODBC fill throws, the details are read again over a new OleDb
                        // connection opened for this document only. This query also orders the
                        // rows by Seq.
                        OleDbConnection conn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            conn.Open();
                            // OleDb also binds parameters by position. The `@DocKey` name only
                            // labels the value.
                            OleDbCommand oleDBCmd = new OleDbCommand("SELECT * FROM XFERDTL3 WHERE DocKey=@DocKey ORDER BY Seq", conn);
                            oleDBCmd.Parameters.AddWithValue("@DocKey", Convert.ToInt32(dr["DocKey"]));
                            OleDbDataAdapter oleDBAdapter = new OleDbDataAdapter(oleDBCmd);
                            detailTable.Clear();
                            oleDBAdapter.Fill(detailTable);
                        }
                        finally
                        {
                            // The fallback connection is closed and disposed even if its fill
                            // throws. In that case the exception reaches the outer catch and the
                            // document is logged as an error.
                            conn.Close();
                            conn.Dispose();
                        }
                    }

                    // Prepare Master
                    StockTransfer doc = command.AddNew();
                    // The master row is written directly for PrintCount and Cancelled, which are
                    // set as raw column values rather than through document properties.
                    DataRow masterRow = doc.DataTableMaster.Rows[0];

                    doc.DocNo = Convert.ToDBString(dr["DocNo"]);
                    // The document label and the localised field name are passed along with the
                    // converted date.
                    doc.DocDate = ConvertToValidDBDateTime(progressionAction + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(dr["DocDate"]));
                    doc.Note = Convert.ToDBString(dr["Note"]);
                    doc.FromLocation = ConvertToLocation(dr["FromLocation"]);
                    doc.ToLocation = ConvertToLocation(dr["ToLocation"]);
                    doc.Reason = Convert.ToDBString(dr["Reason"]);
                    doc.AuthorisedBy = Convert.ToDBString(dr["AuthorisedBy"]);
                    doc.Ref = Convert.ToDBString(dr["Ref"]);
                    // PrintCount is stored as Int16, and Cancelled is stored in its boolean-text
                    // form.
                    masterRow["PrintCount"] = Convert.ToInt16(dr["PrintCount"]);
                    masterRow["Cancelled"] = Convert.ToBooleanText(dr["Cancelled"]);
                    // The converted user ID is held until the document is saved, and `Save`
                    // receives it as its argument.
                    string createdBy = ConvertUserID(dr["CreatedUserID"].ToString());

                    doc.ExternalLinkText = Convert.ToDBString(dr["ExternalLink"]);
                    doc.RefDocNo = Convert.ToDBString(dr["RefDocNo"]);
                    doc.CanSync = Convert.ToBoolean(dr["CanSync"]);

                    // Detail rows with a quantity of exactly zero are dropped. A document whose
                    // details are all zero ends up with no details.
                    foreach (DataRow drDetail in detailTable.Rows)
                    {
                        if (Convert.ToDecimal(drDetail["Qty"]) == decimal.Zero)
                            continue;

                        StockTransferDetail detail = doc.AddDetail();
                        detail.Numbering = Convert.ToDBString(drDetail["Numbering"]);
                        detail.ItemCode = Convert.ToDBString(drDetail["ItemCode"]);
                        detail.Description = Convert.ToDBString(drDetail["Description"]);
                        detail.FurtherDescription = Convert.ToDBString(drDetail["LongDescription"]);
                        // The detail's own ProjNo and Job are passed first, followed by the
                        // master's ProjNo and Job.
                        detail.ProjNo = ConvertToProject(drDetail["ProjNo"], drDetail["Job"], dr["ProjNo"], dr["Job"]);
                        // An item code is kept only when it is found in `myItemUOMTable`, and the
                        // UOM is then copied from that row. An unknown code is cleared to DBNull
                        // rather than failing the document.
                        if (detail.ItemCode != DBNull.Value)
                        {
                            DataRow uomRow = myItemUOMTable.Rows.Find(detail.ItemCode.ToString());
                            if (uomRow == null)
                                detail.ItemCode = DBNull.Value;
                            else
                                detail.UOM = Convert.ToDBString(uomRow["UOM"]);
                        }
                        // Quantity, cost and currency amounts are each rounded with their own
                        // precision from `myDecimalSetting`. The source Extension becomes
                        // SubTotal.
                        detail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(drDetail["Qty"]);
                        detail.UnitCost = myDecimalSetting.RoundToCostDBDecimal(drDetail["UnitCost"]);
                        detail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(drDetail["Extension"]);
                        detail.PrintOut = Convert.ToBoolean(drDetail["PrintOut"]);
                    }
                    // A document with no remaining details is silently not saved and is not logged
                    // as an error.
                    if (doc.DetailCount > 0)
                        doc.Save(createdBy);
                }
                catch (Exception ex)
                {
                    // The stack trace is included in the message only when the ShowStackTrace
                    // option is on.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string message = Localizer.GetString(UpgraderString.ErrorMessage, progressionAction, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    // A bare `throw` keeps the original stack. It ends this whole upgrade step, so
                    // the completed progress action below is never set.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // Reached only when no document error was rethrown.
            SetProgressionAction(progressionAction, ActionCompleted);
        }

        /// <summary>
        /// Copies ASM3 masters and ASMDTL3 details into new stock assemblies, following the same
        /// skip, detail-read, build and save pattern as stock transfers. Unlike transfers, there is
        /// no OleDb fallback, the date is converted without validation, and detail projects come
        /// from the master only.
        /// </summary>
        private void UpgradeStockAssembly()
        {
            string progressionAction = UpgradeStockAssemblyName;

            // Prepare old DB information
            DataTable docTable = GetParadoxDocumentTable("SELECT * FROM ASM3 ORDER BY DocDate, DocNo");
            // This detail query has no ORDER BY, so details are added in the order the driver
            // returns them.
            OdbcCommand paradoxCmd = new OdbcCommand("SELECT * FROM ASMDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable detailTable = new DataTable();
            OdbcDataAdapter adapter = new OdbcDataAdapter(paradoxCmd);

            // Prepare Sql DB information
            SqlCommand sqlCmd = new SqlCommand("SELECT DocNo FROM ASM", myConn);
            DataTable existingTable = new DataTable();
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
            sqlAdapter.Fill(existingTable);
            // As with transfers, a primary key is required for the `Rows.Find` existence check.
            existingTable.PrimaryKey = new DataColumn[] { existingTable.Columns["DocNo"] };

            StockAssemblyCommand command = StockAssemblyCommand.Create(myDBSetting);
            int row = 1;
            int rowCount = docTable.Rows.Count;
            SetProgressionAction(progressionAction, ActionUpgrading);

            foreach (DataRow dr in docTable.Rows)
            {
                string docNo = dr["DocNo"].ToString();
                ShowUpgradeProgress(rowCount, row++, progressionAction + ":" + docNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(progressionAction + ":" + docNo + "\n");
                }
                try
                {
                    //skip the existing doc
                    DataRow existingDataRow = existingTable.Rows.Find(docNo);
                    if (existingDataRow != null)
                    {
                        continue;
                    }

                    // Get detail
                    paradoxCmd.Parameters.Clear();
                    // DocKey is converted to Int32 before binding, so a non-numeric key throws and
                    // the document is logged as an error.
                    paradoxCmd.Parameters.AddWithValue("DocKey", Convert.ToInt32(dr["DocKey"]));
                    detailTable.Clear();
                    adapter.Fill(detailTable);

                    // Prepare Master
                    StockAssembly doc = command.AddNew();
                    // PrintCount and Cancelled are written to the master row directly, as for
                    // transfers.
                    DataRow masterRow = doc.DataTableMaster.Rows[0];

                    doc.DocNo = Convert.ToDBString(dr["DocNo"]);
                    // The date is cast straight from `Convert.ToDateTime`, without the
                    // `ConvertToValidDBDateTime` step the other two methods use.
                    doc.DocDate = (DBDateTime)Convert.ToDateTime(dr["DocDate"]);
                    doc.ItemCode = Convert.ToDBString(dr["ItemCode"]);
                    doc.Location = ConvertToLocation(dr["Location"]);
                    // The master's ProjNo and Job are passed as both the primary pair and the
                    // secondary pair.
                    doc.ProjNo = ConvertToProject(dr["ProjNo"], dr["Job"], dr["ProjNo"], dr["Job"]);
                    // The assembled item's quantity uses quantity precision, and AssemblyCost uses
                    // cost precision.
                    doc.Qty = myDecimalSetting.RoundToQuantityDBDecimal(dr["Qty"]);
                    doc.AssemblyCost = myDecimalSetting.RoundToCostDBDecimal(dr["AssemblyCost"]);
                    doc.Note = Convert.ToDBString(dr["Note"]);
                    doc.Remark1 = Convert.ToDBString(dr["Remark1"]);
                    doc.Remark2 = Convert.ToDBString(dr["Remark2"]);
                    doc.Remark3 = Convert.ToDBString(dr["Remark3"]);
                    doc.Remark4 = Convert.ToDBString(dr["Remark4"]);
                    masterRow["PrintCount"] = Convert.ToInt16(dr["PrintCount"]);
                    masterRow["Cancelled"] = Convert.ToBooleanText(dr["Cancelled"]);
                    string createdBy = ConvertUserID(dr["CreatedUserID"].ToString());

                    doc.ExternalLinkText = Convert.ToDBString(dr["ExternalLink"]);
                    doc.RefDocNo = Convert.ToDBString(dr["RefDocNo"]);
                    // CanSync goes through `ToDBBoolean` and is then cast to `bool`.
                    doc.CanSync = (bool)Convert.ToDBBoolean(dr["CanSync"]);

                    doc.Description = Convert.ToDBString(dr["Description"]);

                    // Any detail rows the new document starts with are removed, so the document
                    // holds only the imported rows.
                    doc.DataTableDetail.Clear();
                    foreach (DataRow drDetail in detailTable.Rows)
                    {
                        if (Convert.ToDecimal(drDetail["Qty"]) == decimal.Zero)
                            continue;

                        StockAssemblyDetail detail = doc.AddDetail();
                        // `DBNull.ToString()` returns an empty string, so a null Numbering becomes
                        // "" here instead of DBNull.
                        detail.Numbering = drDetail["Numbering"].ToString();
                        detail.ItemCode = Convert.ToDBString(drDetail["ItemCode"]);
                        detail.Location = ConvertToLocation(drDetail["Location"]);
                        detail.Description = Convert.ToDBString(drDetail["Description"]);
                        detail.FurtherDescription = Convert.ToDBString(drDetail["LongDescription"]);
                        // The detail's own project columns are not read. DBNull is passed for
                        // them, and the master's ProjNo and Job follow.
                        detail.ProjNo = ConvertToProject(DBNull.Value, DBNull.Value, dr["ProjNo"], dr["Job"]);
                        detail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(drDetail["Qty"]);
                        // Rate is rounded with quantity precision. ItemCost and OverHeadCost use
                        // cost precision, and SubTotalCost uses currency precision.
                        detail.Rate = myDecimalSetting.RoundToQuantityDBDecimal(drDetail["Rate"]);
                        detail.ItemCost = myDecimalSetting.RoundToCostDBDecimal(drDetail["ItemCost"]);
                        detail.OverHeadCost = myDecimalSetting.RoundToCostDBDecimal(drDetail["OverheadCost"]);
                        detail.SubTotalCost = myDecimalSetting.RoundToCurrencyDBDecimal(drDetail["SubTotalCost"]);
                        detail.PrintOut = Convert.ToBoolean(drDetail["PrintOut"]);
                    }
                    // As with transfers, an assembly with no nonzero-quantity details is skipped
                    // without a log entry.
                    if (doc.DetailCount > 0)
                        doc.Save(createdBy);
                }
                catch (Exception ex)
                {
                    // Error handling matches the other two methods: log the message, then rethrow
                    // only when StopWhenDocumentError is set.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string message = Localizer.GetString(UpgraderString.ErrorMessage, progressionAction, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // Skipped when a document error was rethrown.
            SetProgressionAction(progressionAction, ActionCompleted);
        }

        /// <summary>
        /// Copies CB2 vouchers and CBDTL2 lines into cash book entries, with one payment detail and
        /// one detail per source line. It then rebuilds GST tax types from the source's four GST
        /// amounts and logs any net total that differs from the source.
        /// </summary>
        private void UpgradeCashBookEntry()
        {
            string progressionAction = UpgradeCashBookEntryName;

            // Prepare old DB information
            DataTable docTable = GetParadoxDocumentTable("SELECT * FROM CB2 WHERE Source IS NULL ORDER BY VoucherDate, VoucherNo");
            // Details are ordered by Seq, so the cash book lines keep their source order.
            OdbcCommand paradoxCmd = new OdbcCommand("SELECT * FROM CBDTL2 WHERE CBKey=? ORDER BY Seq", myParadoxConn);
            DataTable detailTable = new DataTable();
            OdbcDataAdapter adapter = new OdbcDataAdapter(paradoxCmd);

            CashBookCommand command = CashBookCommand.Create(myDBSetting);
            int row = 1;
            int rowCount = docTable.Rows.Count;
            SetProgressionAction(progressionAction, ActionUpgrading);

            foreach (DataRow dr in docTable.Rows)
            {
                // Vouchers are identified by VoucherNo, and VoucherType selects the cash book type
                // below.
                string docNo = dr["VoucherNo"].ToString();
                string cashBookType = dr["VoucherType"].ToString();
                ShowUpgradeProgress(rowCount, row++, progressionAction + ":" + docNo);
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(progressionAction + ":" + docNo + "\n");
                }
                try
                {
                    // Get detail
                    paradoxCmd.Parameters.Clear();
                    // Details are fetched before the existence check, so they are also read for
                    // vouchers that are later skipped.
                    paradoxCmd.Parameters.AddWithValue("CBKey", Convert.ToInt32(dr["CBKey"]));
                    detailTable.Clear();
                    adapter.Fill(detailTable);

                    // A non-null result means the voucher already exists in SQL, and it is
                    // skipped. Only the null case creates a new document.
                    CashBook doc = command.Edit(docNo);
                    if (doc == null)
                    {
                        // Only "P" maps to PV. Every other value, including an empty or null type,
                        // becomes OR.
                        CashBookType type = cashBookType == "P" ? CashBookType.PV : CashBookType.OR;
                        doc = command.AddNew(type);
                        doc.DocNo = Convert.ToDBString(dr["VoucherNo"]);
                    }
                    else
                        continue;

                    // Prepare Master
                    DataRow masterRow = doc.DataTableMaster.Rows[0];

                    // Same validated date conversion as stock transfers, using VoucherDate.
                    doc.DocDate = ConvertToValidDBDateTime(progressionAction + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(dr["VoucherDate"]));
                    string currency = dr["CurrencyCode"].ToString();
                    // An empty currency, or one equal to the old local currency, is mapped to the
                    // new local currency at rate 1. Any other code keeps the source rate, rounded
                    // to currency-rate precision.
                    if (currency == OldLocalCurrency || currency.Length == 0)
                    {
                        doc.CurrencyCode = myLocalCurrencyCode;
                        doc.CurrencyRate = decimal.One;
                    }
                    else
                    {
                        doc.CurrencyCode = Convert.ToDBString(dr["CurrencyCode"]);
                        doc.CurrencyRate = (decimal)myDecimalSetting.RoundToCurrencyRateDBDecimal(dr["CurrencyRate"]);
                    }
                    doc.DealWith = Convert.ToDBString(dr["DealWith"]);
                    doc.PostDetailDesc = Convert.ToBoolean(dr["UseDescription"]);
                    // The Note is set only when Description is not null. The text is converted to
                    // Arial rich text.
                    if (dr["Description"] != DBNull.Value)
                        doc.Note = Rtf.ToArialRichText(dr["Description"].ToString());
                    masterRow["PrintCount"] = Convert.ToInt16(dr["PrintCount"]);
                    masterRow["Cancelled"] = Convert.ToBooleanText(dr["Cancelled"]);

                    //Payment
                    CashBookPaymentDetail payment = doc.AddPaymentDetail();
                    // Each voucher gets exactly one payment detail, holding the master's method,
                    // payer and cheque number. Its bank charge tax type is left empty.
                    payment.PaymentMethod = Convert.ToDBString(dr["PaymentMethod"]);
                    payment.PaymentBy = Convert.ToDBString(dr["PaymentBy"]);
                    payment.ChequeNo = Convert.ToDBString(dr["ChequeNo"]);
                    payment.BankChargeTaxType = DBNull.Value;

                    // Add Detail
                    decimal amountTotal = 0;
                    // Each source line becomes one detail with its GL code, project and rounded
                    // amount. TaxType starts empty and is filled by the GST logic below.
                    foreach (DataRow drDetail in detailTable.Rows)
                    {
                        CashBookDetail detail = doc.AddDetail();
                        detail.AccNo = Convert.ToDBString(drDetail["GLCode"]);
                        detail.ProjNo = ConvertToProject(drDetail["ProjNo"], drDetail["Job"], dr["ProjNo"], dr["Job"]);
                        detail.TaxType = DBNull.Value;
                        DBString description = Convert.ToDBString(drDetail["Description"]);
                        if (description.HasValue)
                        {
                            // Descriptions longer than 100 characters are cut to their first 100
                            // and the full text is logged. For example, a 130-character
                            // description keeps characters 0 to 99.
                            if (description.ToString().Length > 100)
                            {
                                WriteErrorLog(Localizer.GetString(UpgraderString.DetailDescIsTruncated, progressionAction, docNo, description.ToString()));
                                detail.Description = description.ToString().Substring(0, 100);
                            }
                            else
                                detail.Description = description.ToString();
                        }
                        if (drDetail["Memo"] != DBNull.Value)
                            detail.FurtherDescription = Rtf.ToArialRichText(drDetail["Memo"].ToString());
                        detail.Amount = myDecimalSetting.RoundToCurrencyDBDecimal(drDetail["Amount"]);
                        amountTotal += (decimal)myDecimalSetting.RoundToCurrencyDBDecimal(drDetail["Amount"]);
                    }

                    decimal gstSAmt = Convert.ToDecimal(dr["GSTSAmt"]);
                    decimal gstZAmt = Convert.ToDecimal(dr["GSTZAmt"]);
                    decimal gstXAmt = Convert.ToDecimal(dr["GSTXAmt"]);
                    decimal gstOAmt = Convert.ToDecimal(dr["GSTOAmt"]);
                    // The four GST buckets are summed. With S=100 and the rest 0, the total is
                    // 100, and only the S bucket equals it.
                    decimal gstAmountTotal = gstSAmt + gstZAmt + gstXAmt + gstOAmt;
                    bool taxIsApplied = false;
                    // Tax is assigned only when the summed GST amount is positive. A zero or
                    // negative sum leaves every detail without a tax type.
                    if (gstAmountTotal > 0)
                    {
                        // Every detail gets a tax type only when the GST sum equals the document
                        // Total and a single bucket holds all of it. With S=60 and Z=40 against a
                        // Total of 100, no branch matches, and the fallback below runs.
                        if (gstAmountTotal == (decimal)doc.Total)
                        {
                            // apply tax to all detail

                            if (gstAmountTotal == gstSAmt)
                            {
                                // Apply SP or SS tax type
                                decimal rate = Convert.ToDecimal(dr["GSTRate"]);
                                // The type letter, the rate and whether the voucher is an OR are
                                // passed in. An empty result leaves taxIsApplied false, so the
                                // fallback still runs.
                                string taxType = GetGSTTaxType("S", rate, doc.DocType == CashBookType.OR);
                                if (taxType.Length > 0)
                                {
                                    for (int i = 0; i < doc.DetailCount; i++)
                                    {
                                        doc.EditDetail(i).TaxType = taxType;
                                    }
                                    taxIsApplied = true;
                                }
                            }
                            else if (gstAmountTotal == gstZAmt)
                            {
                                // Apply ZP or ZS tax type
                                for (int i = 0; i < doc.DetailCount; i++)
                                {
                                    // Zero-rated, exempt and other types are looked up with a zero
                                    // rate. Each is set unconditionally and counts as applied even
                                    // if the lookup returns "".
                                    doc.EditDetail(i).TaxType = GetGSTTaxType("Z", decimal.Zero, doc.DocType == CashBookType.OR);
                                }
                                taxIsApplied = true;
                            }
                            else if (gstAmountTotal == gstXAmt)
                            {
                                // Apply XP or XS tax type
                                for (int i = 0; i < doc.DetailCount; i++)
                                {
                                    doc.EditDetail(i).TaxType = GetGSTTaxType("X", decimal.Zero, doc.DocType == CashBookType.OR);
                                }
                                taxIsApplied = true;
                            }
                            else if (gstAmountTotal == gstOAmt)
                            {
                                // Apply OP or OS tax type
                                for (int i = 0; i < doc.DetailCount; i++)
                                {
                                    doc.EditDetail(i).TaxType = GetGSTTaxType("O", decimal.Zero, doc.DocType == CashBookType.OR);
                                }
                                taxIsApplied = true;
                            }
                        }
                        // The fallback applies when no bucket matched the Total, or when the S
                        // lookup gave no tax type.
                        if (taxIsApplied == false)
                        {
                            // This case covers a voucher with exactly one detail and a zero Total.
                            if (doc.DetailCount == 1 && (decimal)doc.Total == decimal.Zero)
                            {
                                // If a single bucket holds the whole GST sum, the existing detail
                                // takes that tax type and a TaxableAmount equal to the sum.
                                // Buckets are checked in S, Z, X, O order.
                                if (gstAmountTotal == gstSAmt || gstAmountTotal == gstZAmt || gstAmountTotal == gstXAmt || gstAmountTotal == gstOAmt)
                                {
                                    CashBookDetail detail = doc.EditDetail(0);
                                    string taxType = "";
                                    if (gstSAmt > 0)
                                    {
                                        decimal rate = Convert.ToDecimal(dr["GSTRate"]);
                                        taxType = GetGSTTaxType("S", rate, doc.DocType == CashBookType.OR);
                                    }
                                    else if (gstZAmt > 0)
                                        taxType = GetGSTTaxType("Z", decimal.Zero, doc.DocType == CashBookType.OR);
                                    else if (gstXAmt > 0)
                                        taxType = GetGSTTaxType("X", decimal.Zero, doc.DocType == CashBookType.OR);
                                    else if (gstOAmt > 0)
                                        taxType = GetGSTTaxType("O", decimal.Zero, doc.DocType == CashBookType.OR);

                                    if (taxType.Length > 0)
                                        detail.TaxType = taxType;
                                    // TaxableAmount is set even when no tax type was found.
                                    detail.TaxableAmount = gstAmountTotal;
                                }
                                else
                                {
                                    // When several buckets hold amounts, one new detail is added
                                    // for each positive bucket. For example, S=60 and Z=40 add two
                                    // details with TaxableAmount 60 and 40.
                                    if (gstSAmt > decimal.Zero)
                                    {
                                        decimal rate = Convert.ToDecimal(dr["GSTRate"]);
                                        string taxType = GetGSTTaxType("S", rate, doc.DocType == CashBookType.OR);
                                        if (taxType.Length > 0)
                                        {
                                            CashBookDetail detail = doc.AddDetail();
                                            detail.TaxType = taxType;
                                            detail.TaxableAmount = gstSAmt;
                                        }
                                    }
                                    if (gstZAmt > decimal.Zero)
                                    {
                                        CashBookDetail detail = doc.AddDetail();
                                        detail.TaxType = GetGSTTaxType("Z", decimal.Zero, doc.DocType == CashBookType.OR);
                                        detail.TaxableAmount = gstZAmt;
                                    }
                                    if (gstXAmt > decimal.Zero)
                                    {
                                        CashBookDetail detail = doc.AddDetail();
                                        detail.TaxType = GetGSTTaxType("X", decimal.Zero, doc.DocType == CashBookType.OR);
                                        detail.TaxableAmount = gstXAmt;
                                    }
                                    if (gstOAmt > decimal.Zero)
                                    {
                                        CashBookDetail detail = doc.AddDetail();
                                        detail.TaxType = GetGSTTaxType("O", decimal.Zero, doc.DocType == CashBookType.OR);
                                        detail.TaxableAmount = gstOAmt;
                                    }
                                }
                            }
                            else
                            {
                                // When there are several details or a nonzero Total, one extra
                                // detail is added for each positive GST bucket, with that bucket
                                // as its TaxableAmount. An S bucket whose type lookup is empty
                                // adds no detail.
                                if (gstSAmt > decimal.Zero)
                                {
                                    decimal rate = Convert.ToDecimal(dr["GSTRate"]);
                                    string taxType = GetGSTTaxType("S", rate, doc.DocType == CashBookType.OR);
                                    if (taxType.Length > 0)
                                    {
                                        CashBookDetail detail = doc.AddDetail();
                                        detail.TaxType = taxType;
                                        detail.TaxableAmount = gstSAmt;
                                    }
                                }
                                if (gstZAmt > decimal.Zero)
                                {
                                    CashBookDetail detail = doc.AddDetail();
                                    detail.TaxType = GetGSTTaxType("Z", decimal.Zero, doc.DocType == CashBookType.OR);
                                    detail.TaxableAmount = gstZAmt;
                                }
                                if (gstXAmt > decimal.Zero)
                                {
                                    CashBookDetail detail = doc.AddDetail();
                                    detail.TaxType = GetGSTTaxType("X", decimal.Zero, doc.DocType == CashBookType.OR);
                                    detail.TaxableAmount = gstXAmt;
                                }
                                if (gstOAmt > decimal.Zero)
                                {
                                    CashBookDetail detail = doc.AddDetail();
                                    detail.TaxType = GetGSTTaxType("O", decimal.Zero, doc.DocType == CashBookType.OR);
                                    detail.TaxableAmount = gstOAmt;
                                }
                            }
                        }
                    }

                    // The source total including GST is rounded to currency precision and compared
                    // with the rebuilt document's NetTotal.
                    decimal netTotal = myDecimalSetting.RoundCurrency(dr["TotalAmtWithGST"]);
                    // A mismatch is only logged. The voucher is still saved with the totals the
                    // document computed.
                    if ((decimal)doc.NetTotal != netTotal)  
                    {
                        string message = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                                                                progressionAction, docNo, doc.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(message);
                    }                    

                    // Cash book entries are always saved under "ADMIN". The source creator is not
                    // read.
                    doc.Save("ADMIN");
                }
                catch (Exception ex)
                {
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string message = Localizer.GetString(UpgraderString.ErrorMessage, progressionAction, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }
            // Not reached when a document error was rethrown.
            SetProgressionAction(progressionAction, ActionCompleted);
        }

    }
}
