/*
 * Copies purchase invoices from the Paradox tables PI3 (headers) and PIDTL3 (details) into the SQL
 * PI documents, skipping any DocNo already in the target. Each header's details are read through
 * ODBC, with an OleDb fallback. A new invoice is built through one shared command object, and its
 * header fields are mapped. Each detail becomes a subtotal line, a discount line, partial-transfer
 * lines drawn from earlier RQ, PO or GR lines, or plain lines per unit-of-measure level. After the
 * details, near-equal GST is snapped to the old value, a net-total mismatch is logged and the
 * invoice is saved. Errors are logged per document and either skipped or rethrown, depending on an
 * option.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {

        /// <summary>
        /// Walks the source headers in date order. Because partial-transfer rows are reduced as
        /// they are consumed, earlier invoices take source quantity before later ones. Progress is
        /// bracketed by the two SetProgressionAction calls, and the closing call is reached only
        /// when no error is rethrown.
        /// </summary>
        private void UpgradePremierPurchaseInvoice()
        {
            // Used only as a label in progress text, error logs, warnings and localized messages,
            // never as a table name.
            string docType = UpgradePurchaseInvoiceName;

            // Ordering by DocDate and then DocNo decides which invoice consumes remaining source
            // quantity first when several invoices draw on the same ordered or received line.
            DataTable docTable = GetParadoxDocumentTable("SELECT * FROM PI3 ORDER BY DocDate, DocNo");
            // One command serves every header. OdbcCommand binds "?" placeholders by position, so
            // only the single parameter added at 53 matters, not its name.
            OdbcCommand myDtlTableCmd = new OdbcCommand("SELECT * FROM PIDTL3 WHERE DocKey=?", myParadoxConn);
            // Shared by all documents and emptied before each fill, so detail rows from the
            // previous header never carry over.
            DataTable dtlTable = new DataTable();
            OdbcDataAdapter myDtlAdapter = new OdbcDataAdapter(myDtlTableCmd);

            // Loads every DocNo already in the target PI table once, before the loop. Only numbers
            // present at that moment are skipped at 48; invoices saved during this run are not
            // added to the set.
            SqlCommand cmd = new SqlCommand("SELECT DocNo FROM PI", myConn);
            DataTable existingDocTable = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(existingDocTable);
            // Rows.Find at 48 needs this key. Setting a primary key on a DataTable throws if the
            // column holds duplicates or nulls.
            existingDocTable.PrimaryKey = new DataColumn[] { existingDocTable.Columns["DocNo"] };

            // The master and detail UDF definitions are read once and passed to every per-row
            // copy, so each document uses the same column lists.
            UDFColumn[] udfMasterList = myUDFUtil.GetUDF("PI");
            UDFColumn[] udfDetailList = myUDFUtil.GetUDF("PIDTL");
            // A single command instance creates every invoice through AddNew, and it is refreshed
            // in the finally block at 625 after each document is built.
            Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand cmdPI = Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceCommand.Create(myDBSetting);

            // One-based counter, post-incremented at 43, so the first document reports 1 of
            // totalRowCount. Skipped documents still advance it.
            int i = 1;
            int totalRowCount = docTable.Rows.Count;
            SetProgressionAction(docType, ActionUpgrading);
            foreach (DataRow row in docTable.Rows)
            {
                string docNo = row["DocNo"].ToString();
                ShowUpgradeProgress(totalRowCount, i++, docType + ":" + docNo);
                // Written before any processing, so if a document crashes the process, the last
                // number in the log is the one being attempted.
                if (myOption.LogDocumentNo) WriteErrorLog(docType + ":" + docNo + "\n");

                // Any exception for this document lands in the catch at 647. One bad document is
                // logged and the loop moves on, unless StopWhenDocumentError is set.
                try
                {
                    // The continue sits inside the try, so an existing DocNo skips the rest of the
                    // work but has already been counted in progress.
                    if (existingDocTable.Rows.Find(docNo) != null) continue;

                    try
                    {
                        // The parameter collection is rebuilt for each header so the command
                        // carries exactly one DocKey value.
                        myDtlTableCmd.Parameters.Clear();
                        myDtlTableCmd.Parameters.AddWithValue("DocKey", Convert.ToInt32(row["DocKey"]));
                        // Cleared before Fill because the adapter appends rows to a table that
                        // already holds the previous document's lines.
                        dtlTable.Clear();
                        myDtlAdapter.Fill(dtlTable);
                    }
                    catch
                    {
                        // If the ODBC read fails, use an OleDb connection instead
                        OleDbConnection myParadoxOleDbConn = new OleDbConnection(myOleDbConnString);
                        // A new OleDb connection is opened for each document whose ODBC read
                        // fails. The finally block closes and disposes it, whether or not the fill
                        // succeeds.
                        try
                        {
                            myParadoxOleDbConn.Open();
                            // The same query as the ODBC command, but with the named @DocKey
                            // parameter that the OleDb command is given.
                            OleDbCommand myOleDbDtlTableCmd = new OleDbCommand("SELECT * FROM PIDTL3 WHERE DocKey=@DocKey", myParadoxOleDbConn);
                            myOleDbDtlTableCmd.Parameters.AddWithValue("@DocKey", Convert.ToInt32(row["DocKey"]));
                            OleDbDataAdapter myOleDbAdapter = new OleDbDataAdapter(myOleDbDtlTableCmd);
                            // Cleared again so that any rows the failed ODBC fill may already have
                            // appended are not kept alongside the OleDb result.
                            dtlTable.Clear();
                            myOleDbAdapter.Fill(dtlTable);
                        }
                        finally
                        {
                            myParadoxOleDbConn.Close();
                            myParadoxOleDbConn.Dispose();
                        }
                    }

                    // The raw agent and terms values from the header are passed to these helpers
                    // before the invoice fields that use them are assigned at 103 and 104.
                    AddToPurchaseAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());

                    // Each source header gets a fresh invoice from the shared command; nothing
                    // from an earlier invoice is reused.
                    Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice purchaseInvoice = cmdPI.AddNew();
                    // Suspended accounts are allowed. The credit-limit and overdue-limit events
                    // are both routed to the same NoPurchaseCreditControl handler.
                    purchaseInvoice.IsAllowSuspendedAcc = true;
                    purchaseInvoice.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoPurchaseCreditControl);
                    purchaseInvoice.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoPurchaseCreditControl);

                    // Kept so that PrintCount and Cancelled can be written straight into the
                    // master row at 125 and 126, since no invoice properties are used for them.
                    DataRow masterRow = purchaseInvoice.DataTableMaster.Rows[0];

                    // Turns off net-total recalculation while lines are added. It is paired with
                    // EnableCalcNetTotal in the finally block at 626, so the GST and net-total
                    // checks below run only after it is on again.
                    purchaseInvoice.DisableCalcNetTotal();
                    // Converted before the mapping try, because it is only needed at Save on 645.
                    string userID = ConvertUserID(row["CreatedUserID"].ToString());

                    try
                    {
                        purchaseInvoice.DocNo = Convert.ToDBString(row["DocNo"]);
                        // The "type:number" text and the localized field name are passed along
                        // with the date so ConvertToValidDBDateTime has context for this document.
                        purchaseInvoice.DocDate = ConvertToValidDBDateTime(docType + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["DocDate"]));
                        purchaseInvoice.CreditorCode = Convert.ToDBString(row["CreditorCode"]);
                        purchaseInvoice.CreditorName = Convert.ToDBString(row["CreditorName"]);
                        purchaseInvoice.PostToStock = Convert.ToBoolean(row["PostToStock"]);
                        purchaseInvoice.PostToGL = Convert.ToBoolean(row["PostToGL"]);
                        purchaseInvoice.Phone1 = Convert.ToDBString(row["Phone1"]);
                        purchaseInvoice.Fax1 = Convert.ToDBString(row["Fax1"]);
                        purchaseInvoice.Attention = Convert.ToDBString(row["Attention"]);
                        purchaseInvoice.Ref = Convert.ToDBString(row["Ref"]);
                        purchaseInvoice.Description = Convert.ToDBString(row["Description"]);
                        // The term goes through ConvertToDisplayTerm rather than being copied,
                        // unlike most text fields.
                        purchaseInvoice.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                        // Agent is assigned only when the source value is non-empty; otherwise the
                        // invoice keeps whatever AddNew gave it.
                        if (row[UpgradeAgentName].ToString().Length > 0) purchaseInvoice.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                        // The branch is resolved from the creditor code together with the source
                        // branch name, not copied directly.
                        purchaseInvoice.BranchCode = ConvertToBranchCode(row["CreditorCode"].ToString(), row["BranchName"].ToString());
                        purchaseInvoice.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                        purchaseInvoice.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                        purchaseInvoice.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                        purchaseInvoice.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                        // A header in the old local currency is switched to the current local
                        // currency at rate 1, and its stored CurrencyRate is ignored. Any other
                        // code keeps its code and its rounded source rate.
                        if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            purchaseInvoice.CurrencyCode = myLocalCurrencyCode;
                            purchaseInvoice.CurrencyRate = 1;
                        }
                        else
                        {
                            purchaseInvoice.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                            purchaseInvoice.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                        }
                        purchaseInvoice.Note = Convert.ToDBString(row["Note"]);
                        purchaseInvoice.Remark1 = Convert.ToDBString(row["Remark1"]);
                        purchaseInvoice.Remark2 = Convert.ToDBString(row["Remark2"]);
                        purchaseInvoice.Remark3 = Convert.ToDBString(row["Remark3"]);
                        purchaseInvoice.Remark4 = Convert.ToDBString(row["Remark4"]);
                        // Written to the row directly. PrintCount is narrowed to Int16, and
                        // Cancelled goes through ToBooleanText.
                        masterRow["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                        masterRow["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);
                        // Every upgraded invoice is marked Transferable, whatever the source held.
                        purchaseInvoice.Transferable = true;
                        purchaseInvoice.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);
                        purchaseInvoice.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                        purchaseInvoice.CanSync = Convert.ToBoolean(row["CanSync"]);
                        purchaseInvoice.SupplierDONo = Convert.ToDBString(row["DONo"]);
                        purchaseInvoice.SupplierInvoiceNo = Convert.ToDBString(row["BillNo"]);
                        purchaseInvoice.ForeignCharges = myDecimalSetting.RoundToCurrencyDBDecimal(row["ForeignCharges"]);
                        purchaseInvoice.LocalCharges = myDecimalSetting.RoundToCurrencyDBDecimal(row["LocalCharges"]);
                        // Master UDF values go into the same master row that masterRow refers to.
                        CopyUDFFromDataRow(udfMasterList, row, purchaseInvoice.DataTableMaster.Rows[0]);
                        bool isDocCancelled = Convert.TextToBoolean(row["Cancelled"]);

                        #region Detail
                        // Each detail is classified by CalcByPercent and AddToSubTotal. Only lines
                        // that are neither a subtotal nor a discount become item lines.
                        foreach (DataRow dtlRow in dtlTable.Rows)
                        {
                            decimal calcByPercent = myDecimalSetting.RoundPercent(dtlRow["CalcByPercent"]);
                            bool addToSubTotal = Convert.ToBoolean(dtlRow["AddToSubTotal"]);
                            string fromDocType = dtlRow["FromDocType"].ToString();
                            int fromDocDtlKey = Convert.ToInt32(dtlRow["FromDocDtlKey"]);

                            string udfFilterMsg = Localizer.GetString(UpgraderString.DocAtItemCode, docType, docNo, dtlRow["ItemCode"].ToString());
                            // A line at exactly 100 percent that is not added to the subtotal
                            // becomes a subtotal detail; nothing else from the row is copied.
                            if (calcByPercent == 100 && !addToSubTotal)
                            {
                                purchaseInvoice.AddSubTotalDetail(9999);
                            }
                            else if (calcByPercent < 0 && addToSubTotal)
                            {
                                purchaseInvoice.AddDiscountDetail(dtlRow["Description"].ToString(), -calcByPercent, "", -1);
                            }
                            else
                            {
                                #region Generate Detail By Partial Transfer
                                // Stays false unless at least one partial-transfer detail is
                                // added. The fallback at 434 runs whenever it is still false,
                                // including after an exception.
                                bool isPartiallyTransferred = false;
                                #region Try to Automatically Add by Partial
                                // Covers the whole partial attempt. Any exception is logged at 428
                                // and the line is rebuilt as an ordinary item below.
                                try
                                {
                                    // Only source types U, P and R can be partially transferred.
                                    // They map to RQ, PO and GR; any other type goes straight to
                                    // the non-partial path.
                                    if (fromDocType == "U" || fromDocType == "P" || fromDocType == "R")
                                    {
                                        string oldPDocType = "";
                                        if (fromDocType == "U") oldPDocType = "RQ";
                                        else if (fromDocType == "P") oldPDocType = "PO";
                                        else oldPDocType = "GR";
                                        // Looks up the source detail this line came from. An empty
                                        // result leaves isPartiallyTransferred false, so the
                                        // ordinary path is used.
                                        DataRow[] partialRows = GetPartialRows(oldPDocType, fromDocDtlKey);
                                        if (partialRows.Length > 0)
                                        {
                                            #region Check Whether UPGRADE SQL database has Different Item Code
                                            // Every partial row's target detail is checked against
                                            // this line's item code. One mismatch warns and
                                            // abandons partial transfer for the whole line.
                                            bool isSameItemCode = true;
                                            for (int j = 0; j < partialRows.Length; j++)
                                            {
                                                // The table name is built from oldPDocType, which
                                                // can only be RQ, PO or GR here. A null result,
                                                // meaning no target row, counts as a match.
                                                object existingitemCode = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", oldPDocType), Convert.ToInt64(partialRows[j]["NewDtlKey"]));
                                                // The comparison ignores case under the invariant
                                                // culture, so codes that differ only in letter case
                                                // are treated as the same item.
                                                if (existingitemCode != null && string.Compare(existingitemCode.ToString(), dtlRow["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                                                {
                                                    // GR mismatches use their own message. RQ and PO
                                                    // share one message, with the localized document
                                                    // name passed in.
                                                    if (oldPDocType == "GR")
                                                    {
                                                        WriteWarning(Localizer.GetString(UpgraderString.ItemTransferredFromGRN_ChangeToNormalItem_CheckGRN, docType, docNo, dtlRow["ItemCode"].ToString(), existingitemCode.ToString()));
                                                    }
                                                    else
                                                    {
                                                        string chgdDocType = (oldPDocType == "RQ") ? Localizer.GetString(UpgraderString.RequestQuotation) : Localizer.GetString(UpgraderString.PurchaseOrder);
                                                        WriteWarning(Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem, docType, docNo, dtlRow["ItemCode"].ToString(), existingitemCode.ToString(), chgdDocType));
                                                    }
                                                    isSameItemCode = false;
                                                    break;
                                                }
                                            }
                                            #endregion

                                            // Three passes follow: the second UOM, the first UOM,
                                            // then the base quantity. Each pass fetches the
                                            // partial rows again, after earlier passes have
                                            // reduced or deleted them.
                                            if (isSameItemCode)
                                            {
                                                decimal qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                                                decimal qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                                                decimal qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                                                decimal uomRate1 = Convert.ToDecimal(dtlRow["Rate1"]);
                                                decimal uomRate2 = Convert.ToDecimal(dtlRow["Rate2"]);

                                                // Demand is expressed in the same units as the
                                                // partial row's Qty, by multiplying by the UOM rate.
                                                // For example, qty2 3 at rate 12 gives 36.
                                                if (qty2 > 0 && uomRate2 > 0)
                                                {
                                                    decimal totalBS2Qty = myDecimalSetting.RoundQuantity(qty2 * uomRate2);
                                                    partialRows = GetPartialRows(oldPDocType, fromDocDtlKey);
                                                    // Stops when the demand reaches zero or the partial
                                                    // rows run out. Any demand left over after the last
                                                    // row is not transferred.
                                                    for (int j = 0; j < partialRows.Length && totalBS2Qty > 0; j++)
                                                    {
                                                        DataRow partialRow = partialRows[j];
                                                        // Compared with totalBS2Qty in the same units, and
                                                        // written back at 274 if anything remains.
                                                        decimal remainQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);

                                                        decimal actualTransferBSQty;
                                                        if (!isDocCancelled)
                                                        {
                                                            if (totalBS2Qty <= remainQty)
                                                            {
                                                                // When the partial row can cover the whole demand,
                                                                // the demand still left is transferred in the line's own
                                                                // UOM. Otherwise only as many whole units as the
                                                                // remainder allows are taken. For example, 30 left
                                                                // divided by 12 gives 2.5, which is rounded to the
                                                                // quantity scale.
                                                                actualTransferBSQty = myDecimalSetting.RoundQuantity(totalBS2Qty / uomRate2);
                                                                // For example, with demand 36 and 50 remaining at
                                                                // rate 12, 3 units are transferred, 14 remain and
                                                                // the demand drops to 0.
                                                                remainQty -= totalBS2Qty;
                                                                totalBS2Qty = 0;
                                                            }
                                                            else
                                                            {
                                                                // For example, with demand 36 and 24 remaining at
                                                                // rate 12, 2 units are taken, the row's remainder
                                                                // becomes 0 and the demand drops to 12 for the next
                                                                // row.
                                                                actualTransferBSQty = myDecimalSetting.RoundQuantity(remainQty / uomRate2);
                                                                remainQty -= myDecimalSetting.RoundQuantity(actualTransferBSQty * uomRate2);
                                                                totalBS2Qty -= myDecimalSetting.RoundQuantity(actualTransferBSQty * uomRate2);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A cancelled document takes the full qty2 from the
                                                            // first partial row, ends the demand and leaves
                                                            // remainQty untouched, so the source quantity is not
                                                            // consumed.
                                                            actualTransferBSQty = qty2;
                                                            totalBS2Qty = 0;
                                                        }

                                                        // Each partial row consumed creates its own detail,
                                                        // linked to the target detail key stored in
                                                        // NewDtlKey.
                                                        Invoicing.Purchase.PurchaseInvoicePartialTransferDetail dtl = purchaseInvoice.AddPartialTransferDetail(oldPDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseInvoiceTransferDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                                        // The UOM is looked up only for a known item: the
                                                        // level-2 UOM first, falling back to the base UOM
                                                        // when that is null.
                                                        if (dtl.ItemCode != DBNull.Value)
                                                        {
                                                            DBString myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 2);
                                                            if (myUOM == DBNull.Value) myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                                            dtl.UOM = myUOM;
                                                        }
                                                        // The quantity is in the line's second UOM, not in
                                                        // base units.
                                                        dtl.QtyWantToTransfer = actualTransferBSQty;
                                                        // Uses UnitPrice2 when it is positive. Otherwise the
                                                        // base price is scaled by the rate, so 1.50 at rate
                                                        // 12 gives 18.00 before purchase-price rounding.
                                                        if (Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                                                        {
                                                            dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice2"]);
                                                        }
                                                        else
                                                        {
                                                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(dtlRow["UnitPrice"]) * uomRate2);
                                                            dtl.UnitPrice = unitPrice;
                                                        }
                                                        // The difference is taken against the whole source
                                                        // line's Extension, even when this detail covers
                                                        // only part of it.
                                                        decimal extensionDiff = dtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        extensionDiff = Math.Abs(extensionDiff);
                                                        // The old subtotal replaces the computed one when
                                                        // the option is set, or when they differ by more
                                                        // than 0 and less than 0.06. For example, 18.04
                                                        // against 18.00 is replaced, while 18.10 is kept.
                                                        if (Option.AlwaysUseOldSubTotal || (extensionDiff != 0 && extensionDiff < 0.06m)) dtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);

                                                        // The source item tax is copied only when the detail
                                                        // has a tax type.
                                                        if (dtl.TaxType != DBNull.Value)
                                                        {
                                                            dtl.Tax = Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }

                                                        // Records the source DtlKey, the new DtlKey and the
                                                        // quantity converted back to base units with the
                                                        // rate.
                                                        AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, myDecimalSetting.RoundQuantity(actualTransferBSQty * uomRate2));

                                                        // A fully consumed row is deleted and AcceptChanges
                                                        // removes it from its table. Otherwise the reduced
                                                        // remainder is stored on the row.
                                                        if (remainQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            partialRow["Qty"] = remainQty;
                                                            partialRow.EndEdit();
                                                        }
                                                        isPartiallyTransferred = true;
                                                    }
                                                }

                                                // The same allocation as the second-UOM pass, using
                                                // qty1, Rate1, UnitPrice1 and UOM level 1.
                                                if (qty1 > 0 && uomRate1 > 0)
                                                {
                                                    decimal totalBase1Qty = myDecimalSetting.RoundQuantity(qty1 * uomRate1);
                                                    // Fetched again so that rows already deleted or
                                                    // reduced by the second-UOM pass affect this pass.
                                                    partialRows = GetPartialRows(oldPDocType, fromDocDtlKey);
                                                    for (int j = 0; j < partialRows.Length && totalBase1Qty > 0; j++)
                                                    {
                                                        DataRow partialRow = partialRows[j];
                                                        decimal remainQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);

                                                        decimal actualTransferBaseQty;
                                                        if (!isDocCancelled)
                                                        {
                                                            if (totalBase1Qty <= remainQty)
                                                            {
                                                                // For example, with demand 20 and 30 remaining at
                                                                // rate 4, 5 units are transferred, 10 remain and the
                                                                // demand ends.
                                                                actualTransferBaseQty = myDecimalSetting.RoundQuantity(totalBase1Qty / uomRate1);
                                                                remainQty -= totalBase1Qty;
                                                                totalBase1Qty = 0;
                                                            }
                                                            else
                                                            {
                                                                // For example, with demand 20 and 8 remaining at
                                                                // rate 4, 2 units are taken, nothing remains and 12
                                                                // base units are left for the next row.
                                                                actualTransferBaseQty = myDecimalSetting.RoundQuantity(remainQty / uomRate1);
                                                                remainQty -= myDecimalSetting.RoundQuantity(actualTransferBaseQty * uomRate1);
                                                                totalBase1Qty -= myDecimalSetting.RoundQuantity(actualTransferBaseQty * uomRate1);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For a cancelled document the whole qty1 is put on
                                                            // the first row, and the source remainder is not
                                                            // reduced.
                                                            actualTransferBaseQty = qty1;
                                                            totalBase1Qty = 0;
                                                        }

                                                        Invoicing.Purchase.PurchaseInvoicePartialTransferDetail dtl = purchaseInvoice.AddPartialTransferDetail(oldPDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseInvoiceTransferDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                                        if (dtl.ItemCode != DBNull.Value)
                                                        {
                                                            // The level-1 UOM is tried first, with the base UOM
                                                            // as the fallback when none is found.
                                                            DBString myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 1);
                                                            if (myUOM == DBNull.Value) myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                                            dtl.UOM = myUOM;
                                                        }
                                                        dtl.QtyWantToTransfer = actualTransferBaseQty;
                                                        if (Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                                                        {
                                                            // Uses UnitPrice1 when it is positive; otherwise the
                                                            // base price is scaled by Rate1 at 327.
                                                            dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice1"]);
                                                        }
                                                        else
                                                        {
                                                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(dtlRow["UnitPrice"]) * uomRate1);
                                                            dtl.UnitPrice = unitPrice;
                                                        }
                                                        decimal extensionDiff = dtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        extensionDiff = Math.Abs(extensionDiff);
                                                        if (Option.AlwaysUseOldSubTotal || (extensionDiff != 0 && extensionDiff < 0.06m)) dtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);

                                                        if (dtl.TaxType != DBNull.Value)
                                                        {
                                                            dtl.Tax = Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }

                                                        // The mapped quantity is the transferred units times
                                                        // Rate1, which puts it back into base units.
                                                        AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, myDecimalSetting.RoundQuantity(actualTransferBaseQty * uomRate1));

                                                        if (remainQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            partialRow["Qty"] = remainQty;
                                                            partialRow.EndEdit();
                                                        }
                                                        isPartiallyTransferred = true;
                                                    }
                                                }

                                                // The base quantity needs no rate conversion, so
                                                // demand, remainder and transfer are all in the same
                                                // units.
                                                if (qty > 0)
                                                {
                                                    decimal totalSmallestQty = qty;
                                                    partialRows = GetPartialRows(oldPDocType, fromDocDtlKey);
                                                    for (int j = 0; j < partialRows.Length && totalSmallestQty > 0; j++)
                                                    {
                                                        DataRow partialRow = partialRows[j];
                                                        decimal remainQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);

                                                        decimal actualTransferBaseQty;
                                                        if (!isDocCancelled)
                                                        {
                                                            if (totalSmallestQty <= remainQty)
                                                            {
                                                                // For example, with demand 5 and 8 remaining, all 5
                                                                // are transferred and 3 remain on the row.
                                                                actualTransferBaseQty = totalSmallestQty;
                                                                remainQty -= totalSmallestQty;
                                                                totalSmallestQty = 0;
                                                            }
                                                            else
                                                            {
                                                                // When the row holds less than the demand, all of it
                                                                // is taken and the rest of the demand moves on to
                                                                // the next row.
                                                                actualTransferBaseQty = remainQty;
                                                                remainQty -= actualTransferBaseQty;
                                                                totalSmallestQty -= actualTransferBaseQty;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For a cancelled document the whole base quantity
                                                            // is put on the first row, and the remainder is left
                                                            // as it was.
                                                            actualTransferBaseQty = qty;
                                                            totalSmallestQty = 0;
                                                        }

                                                        Invoicing.Purchase.PurchaseInvoicePartialTransferDetail dtl = purchaseInvoice.AddPartialTransferDetail(oldPDocType, Convert.ToInt64(partialRow["NewDtlKey"]), false);
                                                        SetCommonPremierPurchaseInvoiceTransferDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                                        if (dtl.ItemCode != DBNull.Value)
                                                        {
                                                            // The base UOM comes from myItemUOMTable by item
                                                            // code. If no entry is found, the UOM is left as set
                                                            // so far.
                                                            object drUOM = myItemUOMTable.Rows.Find(dtl.ItemCode.ToString());
                                                            if (drUOM != null)
                                                            {
                                                                dtl.UOM = Convert.ToDBString(((DataRow)drUOM)["UOM"]);
                                                            }
                                                        }
                                                        dtl.QtyWantToTransfer = actualTransferBaseQty;
                                                        // The source unit price is used directly, since no
                                                        // conversion is needed for base units.
                                                        dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice"]);
                                                        decimal extensionDiff = dtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        extensionDiff = Math.Abs(extensionDiff);
                                                        if (Option.AlwaysUseOldSubTotal || (extensionDiff != 0 && extensionDiff < 0.06m)) dtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);

                                                        if (dtl.TaxType != DBNull.Value)
                                                        {
                                                            dtl.Tax = Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }

                                                        // Already in base units, so it is recorded without a
                                                        // rate.
                                                        AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, actualTransferBaseQty);

                                                        if (remainQty == 0)
                                                        {
                                                            partialRow.Delete();
                                                            partialRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            partialRow["Qty"] = remainQty;
                                                            partialRow.EndEdit();
                                                        }
                                                        isPartiallyTransferred = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // Partial details added before the exception are not removed
                                    // here. The flag is reset so the ordinary path below also runs
                                    // for this line.
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, docType, docNo, dtlRow["ItemCode"].ToString(), ex.Message));
                                    isPartiallyTransferred = false;
                                }
                                #endregion

                                #region Using Non Partial Method
                                // Splits the line into up to three ordinary details: base, first
                                // UOM and second UOM. The running "Written" totals let the last
                                // detail take the remainder, so the parts add up to the old
                                // Extension and discount.
                                if (!isPartiallyTransferred)
                                {
                                    decimal localExtension = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                    decimal localExtensionWritten = 0;
                                    // Negated from the source ItemDiscount before it is split
                                    // across the details.
                                    decimal localDiscount = -myDecimalSetting.RoundCurrency(dtlRow["ItemDiscount"]);
                                    decimal localDiscountWritten = 0;
                                    decimal qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                                    decimal qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                                    decimal qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                                    decimal uomRate1 = Convert.ToDecimal(dtlRow["Rate1"]);

                                    // A line with zero in all three quantities still produces one
                                    // base detail at 451, so its amounts are kept.
                                    bool isWithoutQty = (qty == 0 && qty1 == 0 && qty2 == 0);
                                    decimal allQty;
                                    // In ValnoLix mode allQty is the base quantity plus qty1
                                    // converted by Rate1, and qty2 is used only as free quantity.
                                    // Otherwise the source SmallestQty is used.
                                    if (myIsUpgradeValnoLix) allQty = qty + myDecimalSetting.RoundQuantity(qty1 * uomRate1);
                                    else allQty = myDecimalSetting.RoundQuantity(dtlRow["SmallestQty"]);

                                    bool isSetFOCQty = false;
                                    if (qty > 0 || isWithoutQty)
                                    {
                                        Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceDetail dtl = purchaseInvoice.AddDetail();
                                        SetCommonPremierPIDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                        if (dtl.ItemCode != DBNull.Value)
                                        {
                                            object drUOM = myItemUOMTable.Rows.Find(dtl.ItemCode.ToString());
                                            if (drUOM == null)
                                            {
                                                dtl.ItemCode = Convert.ToDBString(System.DBNull.Value);
                                            }
                                            else
                                            {
                                                dtl.UOM = Convert.ToDBString(((DataRow)drUOM)["UOM"]);
                                            }
                                        }

                                        if (dtl.ItemCode == System.DBNull.Value)
                                            dtl.UserUOM = Convert.ToDBString(dtlRow["UOM"]);

                                        dtl.Qty = qty;
                                        dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice"]);
                                        // When item tax is added to the subtotal, the split below
                                        // is skipped and SubTotal and DiscountAmt are left as the
                                        // detail calculates them.
                                        if (!myAddItemTaxToSubTotal)
                                        {
                                            if (allQty > 0)
                                            {
                                                // Split by quantity share. For example, qty 4 of
                                                // allQty 16 with Extension 80 gives a subtotal of
                                                // 20.
                                                dtl.SubTotal = qty / allQty * localExtension;
                                                dtl.DiscountAmt = qty / allQty * localDiscount;
                                            }
                                            else
                                            {
                                                // With no total quantity, as for a line with no
                                                // quantity, the whole extension and discount go on
                                                // this detail.
                                                dtl.SubTotal = localExtension;
                                                dtl.DiscountAmt = localDiscount;
                                            }
                                        }
                                        // The old subtotal is forced only when base units are the
                                        // only quantity, because with other units it has to be
                                        // shared.
                                        if (Option.AlwaysUseOldSubTotal && qty1 == 0 && qty2 == 0) dtl.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["Extension"]);
                                        // The running totals record whatever was stored, so the
                                        // later details receive exactly what is left.
                                        localExtensionWritten += dtl.SubTotal;
                                        localDiscountWritten += dtl.DiscountAmt;

                                        // The mapping uses SmallestQty when the detail has a rate,
                                        // and otherwise its plain Qty.
                                        decimal recalcQty = (dtl.Rate == DBNull.Value) ? dtl.Qty : dtl.SmallestQty;
                                        AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, recalcQty);

                                        if (myIsUpgradeValnoLix && qty2 > 0)
                                        {
                                            dtl.FOCQty = qty2;
                                            isSetFOCQty = true;
                                        }
                                    }

                                    if (qty1 > 0)
                                    {
                                        DBString myUOM;
                                        // A rate of 0 or 1 means the first UOM is the base unit.
                                        // Otherwise the level-1 UOM is matched against the source
                                        // UOM1 text.
                                        if (uomRate1 == 1 || uomRate1 == 0) myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                        else myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 1, dtlRow["UOM1"].ToString());
                                        // If no UOM matches, no detail is created and an error is
                                        // logged at 549, so this part of the quantity and amount
                                        // is dropped.
                                        if (myUOM.HasValue)
                                        {
                                            Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceDetail dtl = purchaseInvoice.AddDetail();
                                            SetCommonPremierPIDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                            if (dtl.ItemCode != DBNull.Value)
                                                dtl.UOM = myUOM;
                                            else
                                                dtl.UserUOM = Convert.ToDBString(dtlRow["UOM1"]);
                                            dtl.Qty = qty1;
                                            // UnitPrice1 is used when positive; otherwise the base
                                            // price is scaled by Rate1. If both are missing, the
                                            // price is left unset.
                                            if (Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                                            {
                                                dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice1"]);
                                            }
                                            else if (dtlRow["UnitPrice"] != DBNull.Value)
                                            {
                                                decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(dtlRow["UnitPrice"]) * uomRate1);
                                                dtl.UnitPrice = unitPrice;
                                            }

                                            // When this is the last detail created, it takes the
                                            // remainder. For example, Extension 80 with 20 already
                                            // written gives 60.
                                            if (myIsUpgradeValnoLix || qty2 == 0)
                                            {
                                                dtl.SubTotal = localExtension - localExtensionWritten;
                                                dtl.DiscountAmt = localDiscount - localDiscountWritten;
                                                localExtensionWritten += dtl.SubTotal;
                                                localDiscountWritten += dtl.DiscountAmt;
                                            }
                                            else if (allQty > 0)
                                            {
                                                // Otherwise this detail gets its proportional share
                                                // by base-unit equivalent. For example, qty1 2 at
                                                // rate 4 of allQty 16 with Extension 80 gives 40.
                                                dtl.SubTotal = qty1 * uomRate1 / allQty * localExtension;
                                                localExtensionWritten += dtl.SubTotal;
                                                dtl.DiscountAmt = qty1 * uomRate1 / allQty * localDiscount;
                                                localDiscountWritten += dtl.DiscountAmt;
                                            }
                                            decimal recalcQty = (dtl.Rate == DBNull.Value) ? dtl.Qty : dtl.SmallestQty;
                                            AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, recalcQty);

                                            // Free quantity goes here only when the base detail
                                            // did not already take it, for instance when qty was
                                            // 0.
                                            if (myIsUpgradeValnoLix && qty2 > 0 && !isSetFOCQty)
                                            {
                                                dtl.FOCQty = qty2;
                                                isSetFOCQty = true;
                                            }
                                        }
                                        else
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, docType, docNo, dtlRow["ItemCode"].ToString()));
                                        }

                                    }

                                    // The second-UOM detail is created only outside ValnoLix mode,
                                    // where qty2 counts as a separate quantity.
                                    if (!myIsUpgradeValnoLix && qty2 > 0)
                                    {
                                        decimal uomRate2 = Convert.ToDecimal(dtlRow["Rate2"]);
                                        DBString myUOM;
                                        // The same UOM choice as for the first UOM: a rate of 0 or
                                        // 1 gives the base unit, otherwise the level-2 UOM matched
                                        // by the UOM2 text.
                                        if (uomRate2 == 1 || uomRate2 == 0) myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                        else myUOM = GetUOM(dtlRow["ItemCode"].ToString(), 2, dtlRow["UOM2"].ToString());
                                        if (myUOM.HasValue)
                                        {
                                            Invoicing.Purchase.PurchaseInvoice.PurchaseInvoiceDetail dtl = purchaseInvoice.AddDetail();
                                            SetCommonPremierPIDetailFields(dtl, dtlRow, row, udfDetailList, udfFilterMsg);
                                            if (dtl.ItemCode != DBNull.Value)
                                                dtl.UOM = myUOM;
                                            else
                                                dtl.UserUOM = Convert.ToDBString(dtlRow["UOM2"]);
                                            dtl.Qty = qty2;
                                            if (Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                                            {
                                                dtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice2"]);
                                            }
                                            else if (dtlRow["UnitPrice"] != DBNull.Value)
                                            {
                                                decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(dtlRow["UnitPrice"]) * uomRate2);
                                                dtl.UnitPrice = unitPrice;
                                            }
                                            // Always the last detail, so it takes whatever
                                            // extension and discount the earlier details left. For
                                            // example, 80 minus 20 minus 40 gives 20.
                                            dtl.SubTotal = localExtension - localExtensionWritten;
                                            dtl.DiscountAmt = localDiscount - localDiscountWritten;
                                            decimal recalcQty = (dtl.Rate == DBNull.Value) ? dtl.Qty : dtl.SmallestQty;
                                            AddToPartialMapTable("PI", Convert.ToInt32(dtlRow["DtlKey"]), dtl.DtlKey, recalcQty);
                                        }
                                        else
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, docType, docNo, dtlRow["ItemCode"].ToString()));
                                        }
                                    }
                                }
                                #endregion
                                #endregion
                            }
                        }
                        #endregion

                        // Footer discount, purchase tax and miscellaneous charge are imported only
                        // when the option is on. Each percent and amount is set only when its
                        // source value is not null.
                        if (myOption.ImportPurchaseFooter)
                        {
                            if (row["DiscountPercent"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(row["DiscountPercent"]);
                            }
                            if (row["DiscountAmt"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
                            }
                            if (row["PurchaseTaxPercent"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(row["PurchaseTaxPercent"]);
                            }
                            if (row["PurchaseTaxAmt"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["PurchaseTaxAmt"]);
                            }
                            if (row["MiscChargePercent"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(row["MiscChargePercent"]);
                            }
                            if (row["MiscChargeAmt"] != DBNull.Value)
                            {
                                purchaseInvoice.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // Runs even when mapping throws. The exception then reaches the outer
                        // catch, so a partly built invoice is never saved.
                        cmdPI.Refresh();
                        purchaseInvoice.EnableCalcNetTotal();
                    }

                    // With GST on, the recomputed tax is replaced by the old GST when they differ
                    // by more than 0 and at most 0.06. For example, 6.00 against 6.04 becomes
                    // 6.00.
                    if (myHasGST)
                    {
                        decimal diff = Convert.ToDecimal(row["GST"]) - purchaseInvoice.Tax;
                        if (diff != 0 && Math.Abs(diff) <= 0.06m)
                        {
                            purchaseInvoice.Tax = Convert.ToDecimal(row["GST"]);
                        }
                    }

                    // A different net total is only logged. The invoice is still saved with the
                    // new value.
                    decimal checkNetTotal = myDecimalSetting.RoundCurrency(row["NetTotal"]);
                    if (purchaseInvoice.NetTotal != checkNetTotal)
                    {
                        string errMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, docType, docNo, purchaseInvoice.NetTotal.ToString(), checkNetTotal.ToString());
                        WriteErrorLog(errMsg);
                    }

                    purchaseInvoice.Save(userID);
                }
                catch (System.Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is set.
                    string stack = (myOption.ShowStackTrace) ? ex.StackTrace + "\n" : "";
                    string msg = Localizer.GetString(UpgraderString.ErrorMessage, docType, docNo, ex.Message, stack);
                    WriteErrorLog(msg);
                    // Rethrowing ends the whole loop, so the remaining documents and the closing
                    // progress call at 655 are skipped.
                    if (myOption.StopWhenDocumentError) throw;
                }
            }
            // Reached only when every document either succeeded, was skipped, or failed without a
            // rethrow.
            SetProgressionAction(docType, ActionCompleted);
        }
    }
}
