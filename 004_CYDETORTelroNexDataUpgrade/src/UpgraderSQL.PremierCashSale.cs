/*
 * Copies cash sale documents from a Paradox source into the SQL database as new CashSale
 * documents, one source header at a time in DocDate then DocNo order. The detail rows for each
 * header are read by DocKey. Each detail row becomes a subtotal line, a discount line,
 * partial-transfer lines against linked quotation, sales order or delivery order lines, or plain
 * item lines. Source amounts are spread across up to three unit lines, and small rounding gaps are
 * snapped to the source figures. Linked rows returned by GetPartialRows are lowered or removed as
 * their quantities are used. Payment details are left in instance fields before each save, and
 * failures are logged per document unless the options say to stop.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales;
using System.IO;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.Invoicing.Purchase;
using System.Windows.Forms;
using System.Diagnostics;
using CYDETOR.TelroNex.Manufacturing;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;
using ViolateCreditLimitEventHandler = CYDETOR.TelroNex.Invoicing.Sales.ViolateCreditLimitEventHandler;
using ViolateOverdueLimitEventHandler = CYDETOR.TelroNex.Invoicing.Sales.ViolateOverdueLimitEventHandler;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Runs the whole cash sale upgrade in one pass and reports progress for each source
        /// document. It returns normally after marking the action completed, or lets an exception
        /// escape when StopWhenDocumentError is set.
        /// </summary>
        private void UpgradePremierCashSale()
        {
            string upgradeName = UpgradeCashSaleName;
            // The LEFT OUTER JOIN keeps cash sales that have no matching PAYMENT row; their
            // PaymentNo is then DBNull, which the payment step further down logs instead of
            // failing on.
            DataTable srcDocTable = this.GetParadoxDocumentTable("SELECT CS3.*, PAYMENT.PaymentNo FROM CS3 LEFT OUTER JOIN PAYMENT ON (CS3.PaymentKey=PAYMENT.PaymentKey) ORDER BY DocDate, DocNo");
            // One ODBC command and adapter serve every document: the positional ? parameter is
            // cleared and added again per DocKey, and dtlTable is cleared before each fill so rows
            // from the previous document never carry over.
            OdbcCommand dtlCmd = new OdbcCommand("SELECT * FROM CSDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable dtlTable = new DataTable();
            OdbcDataAdapter dtlAda = new OdbcDataAdapter(dtlCmd);
            
            // Target document numbers are loaded once, before the loop, and keyed on DocNo so
            // Rows.Find can test membership; since DataTable.CaseSensitive defaults to false, that
            // match ignores letter case.
            SqlCommand existsDocCmd = new SqlCommand("SELECT DocNo FROM CS", myConn);
            DataTable existsDocTable = new DataTable();
            SqlDataAdapter existsDocAda = new SqlDataAdapter(existsDocCmd);
            existsDocAda.Fill(existsDocTable);
            existsDocTable.PrimaryKey = new DataColumn[] { existsDocTable.Columns["DocNo"] };

            // The UDF column lists for master and detail are fetched once and passed to every copy
            // call below.
            UDF.UDFColumn[] udfArray = myUDFUtil.GetUDF("CS");
            UDF.UDFColumn[] udfDtlArray = myUDFUtil.GetUDF("CSDTL");

            // A single CashSaleCommand creates every new document; it is refreshed in the finally
            // block after each document's fields are set.
            CashSaleCommand command = CashSaleCommand.Create(myDBSetting);
            // cur starts at 1 and is post-incremented, so the first document shows as 1 of count;
            // skipped documents still advance the counter.
            int cur = 1;
            int count = srcDocTable.Rows.Count;
            SetProgressionAction(upgradeName, ActionUpgrading);
            // myPaymentDocNo starts as this marker before the loop and is only replaced when a
            // source document carries a PaymentNo, so it holds the last number seen from earlier
            // documents.
            myPaymentDocNo = "<<New>>";

            foreach (DataRow row in srcDocTable.Rows)
            {
                string docNo = row["DocNo"].ToString();
                ShowUpgradeProgress(count, cur++, upgradeName + ":" + docNo);
                // The document number is logged before any work, so the log shows which document
                // was being handled if processing stops.
                if (myOption.LogDocumentNo) { WriteErrorLog(upgradeName + ":" + docNo + "\n"); }
                try
                {
                    // A DocNo that already exists in the target skips the document entirely, and
                    // no detail rows are read for it, so a rerun of this method passes over cash
                    // sales saved by an earlier run.
                    if (existsDocTable.Rows.Find(docNo) != null) { continue; }
                    try
                    {
                        dtlCmd.Parameters.Clear();
                        dtlCmd.Parameters.AddWithValue("DocKey", Convert.ToInt32(row["DocKey"]));
                        dtlTable.Clear();
                        dtlAda.Fill(dtlTable);
                    }
                    catch
                    {
                        // If the ODBC fill fails for any reason, a fresh OleDb connection is
                        // opened for this document only and runs the same query with a named
                        // parameter. If that also throws, the exception reaches the outer catch
                        // and the document is logged as failed.
                        OleDbConnection oleDbConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleDbConn.Open();
                            OleDbCommand oleDbDtlCmd = new OleDbCommand("SELECT * FROM CSDTL3 WHERE DocKey=@DocKey", oleDbConn);
                            oleDbDtlCmd.Parameters.AddWithValue("@DocKey", Convert.ToInt32(row["DocKey"]));
                            OleDbDataAdapter oleDbDtlAda = new OleDbDataAdapter(oleDbDtlCmd);
                            dtlTable.Clear();
                            oleDbDtlAda.Fill(dtlTable);
                        }
                        finally
                        {
                            // Close and Dispose sit in finally so the per-document connection is
                            // released even when the fill throws.
                            oleDbConn.Close();
                            oleDbConn.Dispose();
                        }
                    }


                    // The raw source agent text and display term are passed on before the document
                    // is built.
                    AddToSalesAgent(row[UpgradeAgentName].ToString());
                    AddToTerms(row["DisplayTerm"].ToString());


                    // AddNew returns a document whose master table already holds one row; that row
                    // is kept as master for the fields set by column name further down.
                    CashSale doc = command.AddNew();
                    // Suspended accounts are allowed, and both the credit limit and overdue limit
                    // events are routed to NoCreditControl. This happens before DebtorCode or any
                    // amount is assigned below.
                    doc.IsAllowSuspendedAcc = true;
                    doc.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                    doc.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);
                    DataRow master = doc.DataTableMaster.Rows[0];

                    // Net total calculation stays off while lines are added one by one, and the
                    // finally block turns it back on even if a field mapping throws.
                    doc.DisableCalcNetTotal();
                    // The user ID is converted outside the inner try so it is still at hand for
                    // Save at the end.
                    string userID = ConvertUserID(row["CreatedUserID"].ToString());
                    try
                    {
                        doc.DocNo = Convert.ToDBString(row["DocNo"]);
                        // DocDate and, further down, the exemption expiry date are read with
                        // Convert.ToDBDateTime and then passed through ConvertToValidDBDateTime
                        // with the document label and a localized field name.
                        doc.DocDate = ConvertToValidDBDateTime(upgradeName + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(row["DocDate"]));
                        doc.DebtorCode = Convert.ToDBString(row["DebtorCode"]);
                        doc.DebtorName = Convert.ToDBString(row["DebtorName"]);
                        doc.PostToStock = Convert.ToBoolean(row["PostToStock"]);
                        doc.PostToGL = Convert.ToBoolean(row["PostToGL"]);
                        doc.Phone1 = Convert.ToDBString(row["Phone1"]);
                        doc.Fax1 = Convert.ToDBString(row["Fax1"]);
                        doc.Attention = Convert.ToDBString(row["Attention"]);
                        doc.Ref = Convert.ToDBString(row["Ref"]);
                        doc.Description = Convert.ToDBString(row["Description"]);
                        doc.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
                        // The agent is assigned only when the source agent text is non-empty;
                        // otherwise the document keeps whatever agent AddNew gave it.
                        if (row[UpgradeAgentName].ToString().Length > 0)
                        {
                            doc.Agent = Convert.ToDBString(row[UpgradeAgentName]);
                        }
                        doc.BranchCode = ConvertToBranchCode(row["DebtorCode"].ToString(), row["BranchName"].ToString());
                        doc.InvAddr1 = Convert.ToDBString(row["InvAddr1"]);
                        doc.InvAddr2 = Convert.ToDBString(row["InvAddr2"]);
                        doc.InvAddr3 = Convert.ToDBString(row["InvAddr3"]);
                        doc.InvAddr4 = Convert.ToDBString(row["InvAddr4"]);
                        doc.DeliverAddr1 = Convert.ToDBString(row["DeliverAddr1"]);
                        doc.DeliverAddr2 = Convert.ToDBString(row["DeliverAddr2"]);
                        doc.DeliverAddr3 = Convert.ToDBString(row["DeliverAddr3"]);
                        doc.DeliverAddr4 = Convert.ToDBString(row["DeliverAddr4"]);
                        doc.DeliverPhone1 = Convert.ToDBString(row["DeliverPhone1"]);
                        doc.DeliverFax1 = Convert.ToDBString(row["DeliverFax1"]);
                        doc.DeliverContact = Convert.ToDBString(row["DeliverContact"]);
                        doc.SalesExemptionNo = Convert.ToDBString(row["ExemptNo"]);
                        doc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(upgradeName + ":" + docNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(row["ExpiryDate"]));

                        // A source currency equal to OldLocalCurrency is mapped to the target
                        // local currency code with a fixed rate of 1, whatever rate the source row
                        // holds. Any other code is copied as is, with its rate rounded by the
                        // currency rate setting.
                        if (row["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            doc.CurrencyCode = myLocalCurrencyCode;
                            doc.CurrencyRate = (DBDecimal)Decimal.One;
                        }
                        else
                        {
                            doc.CurrencyCode = Convert.ToDBString(row["CurrencyCode"]);
                            doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
                        }
                        doc.Note = Convert.ToDBString(row["Note"]);
                        doc.Remark1 = Convert.ToDBString(row["Remark1"]);
                        doc.Remark2 = Convert.ToDBString(row["Remark2"]);
                        doc.Remark3 = Convert.ToDBString(row["Remark3"]);
                        doc.Remark4 = Convert.ToDBString(row["Remark4"]);
                        // PrintCount and Cancelled are written to the master row by column name
                        // rather than through properties, and Cancelled is stored in its text
                        // form.
                        master["PrintCount"] = Convert.ToInt16(row["PrintCount"]);
                        master["Cancelled"] = Convert.ToBooleanText(row["Cancelled"]);
                        doc.ExternalLinkText = Convert.ToDBString(row["ExternalLink"]);
                        doc.RefDocNo = Convert.ToDBString(row["RefDocNo"]);
                        doc.CanSync = Convert.ToBoolean(row["CanSync"]);
                        CopyUDFFromDataRow(udfArray, row, doc.DataTableMaster.Rows[0]);

                        // The same Cancelled value is read back as a bool to steer the partial
                        // transfer loops. For a cancelled document, each loop puts the line's full
                        // quantity on the first linked row and leaves that row's Qty unchanged.
                        Boolean cancelled = CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]);
                        foreach (DataRow dtlRow in dtlTable.Rows)
                        {
                            // CalcByPercent, rounded as a percent, together with AddToSubTotal
                            // decides which kind of line each source row becomes below.
                            decimal discount = this.myDecimalSetting.RoundPercent(dtlRow["CalcByPercent"]);
                            Boolean addToSubTotal = CYDETOR.Data.Convert.ToBoolean(dtlRow["AddToSubTotal"]);
                            string fromDocType = dtlRow["FromDocType"].ToString();
                            int fromDocDetailKey = CYDETOR.Data.Convert.ToInt32(dtlRow["FromDocDtlKey"]);
                            // docAndItemCodeStr is a localized label for this document and item,
                            // built once per source line and handed to every common field copy.
                            string docAndItemCodeStr = Localizer.GetString(UpgraderString.DocAtItemCode, upgradeName, docNo, dtlRow["ItemCode"].ToString());
                            // A percent of exactly 100 with AddToSubTotal false marks a subtotal
                            // row; the 9999 passed on is a fixed value, not taken from the source
                            // row.
                            if (discount == 100 && !addToSubTotal)
                            {
                                doc.AddSubTotalDetail(9999);
                            }
                            else if (discount < Decimal.Zero && addToSubTotal)
                            {
                                // A negative percent with AddToSubTotal true becomes a discount
                                // line with the sign flipped, so CalcByPercent -5 gives a discount
                                // of 5 under the source Description.
                                doc.AddDiscountDetail(dtlRow["Description"].ToString(), -discount, "", -1);
                            }
                            else
                            {
                                // partialTransferred turns true once any transfer line is added.
                                // If it stays false, because the line is unlinked, an item code
                                // mismatches or the link fails, the line is built as plain item
                                // lines further down.
                                Boolean partialTransferred = false;
                                // Rows added from here on belong to this line; a failed link removes them again.
                                int detailCount = doc.DataTableDetail.Rows.Count;
                                int partialMapCount = myPartialMapTable.Rows.Count;
                                try
                                {
                                    // Only FromDocType Q, S or D is linked; these map to QT, SO
                                    // and DO, which also form the target detail table queried
                                    // below, such as SODTL.
                                    if (fromDocType == "Q" || fromDocType == "S" || fromDocType == "D")
                                    {
                                        string partialTranType;
                                        if (fromDocType == "Q") { partialTranType = "QT"; }
                                        else if (fromDocType == "S") { partialTranType = "SO"; }
                                        else { partialTranType = "DO"; }
                                        // Each row from GetPartialRows carries NewDtlKey, the key
                                        // of a detail line in the target table for this source
                                        // detail key.
                                        DataRow[] partialRowArray = GetPartialRows(partialTranType, fromDocDetailKey);
                                        if (partialRowArray.Length > 0)
                                        {
                                            Boolean noProblemDetected = true;
                                            // Before anything is transferred, every linked target
                                            // line must hold the same item code, compared
                                            // case-insensitively. The first mismatch logs a
                                            // warning and turns the whole source line into plain
                                            // item lines. A key with no target row returns null
                                            // and does not count as a mismatch.
                                            for (int i = 0; i < partialRowArray.Length; i++)
                                            {
                                                // The table name is built from the type code, and
                                                // each linked row's NewDtlKey is passed as a 64-bit
                                                // key.
                                                object itemCode = this.myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", partialTranType), Convert.ToInt64(partialRowArray[i]["NewDtlKey"]));
                                                if (itemCode != null && 
                                                    string.Compare(itemCode.ToString(), dtlRow["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                                                {
                                                    // Delivery order links get a longer warning asking
                                                    // for the order's item code to be changed; quotation
                                                    // and sales order links name the source document
                                                    // type instead.
                                                    if (partialTranType == "DO")
                                                    {
                                                        WriteWarning(string.Format("{0}: {1}, ItemCode={2} was transferred from Delivery Order Item Code={3}, now, we change it to normal item, you should check the Delivery Order to change the item code to {2} in order to prevent double stock deduction.",
                                                            upgradeName, docNo, dtlRow["ItemCode"].ToString(), itemCode.ToString()));
                                                    }
                                                    else
                                                    {
                                                        string upgradeDocName = partialTranType == "SO" ? UpgradeSalesOrderName : UpgradeQuotationName;
                                                        WriteWarning(string.Format("{0}: {1}, ItemCode={2} was transferred from {4} Item Code={3}, now, we change it to normal item.",
                                                            upgradeName, docNo, dtlRow["ItemCode"].ToString(), itemCode.ToString(), upgradeDocName));
                                                    }
                                                    noProblemDetected = false;
                                                    break;
                                                }
                                            }
                                            if (noProblemDetected)
                                            {
                                                // Quantities are transferred in the order Qty2,
                                                // Qty1, then Qty, each against the same linked rows;
                                                // the first two loops work in base units by
                                                // multiplying by their rate.
                                                decimal qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                                                decimal qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                                                decimal qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                                                decimal rate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);
                                                decimal rate2 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate2"]);
                                                // Qty2 is transferred only when both it and Rate2
                                                // are positive, and its demand is turned into base
                                                // units, for example 3 × 12 = 36.
                                                if (qty2 > Decimal.Zero && rate2 > Decimal.Zero)
                                                {
                                                    decimal newQty = myDecimalSetting.RoundQuantity(qty2 * rate2);
                                                    // The linked rows are fetched again for each loop
                                                    // because an earlier loop may have lowered their Qty
                                                    // or removed them.
                                                    DataRow[] rowArray = GetPartialRows(partialTranType, fromDocDetailKey);
                                                    int rowIndex = 0;
                                                    while (rowIndex < rowArray.Length && newQty > Decimal.Zero)
                                                    {
                                                        DataRow fromDtlRow = rowArray[rowIndex++];
                                                        decimal oqty = myDecimalSetting.RoundQuantity(fromDtlRow["Qty"]);
                                                        decimal fqty2;
                                                        // Each linked row is consumed in turn until the
                                                        // wanted quantity is used up. If the row holds
                                                        // enough, what is left of Qty2 goes on one transfer
                                                        // line and the row keeps the rest. For example, a row
                                                        // with 40 keeps 4 when 36 is taken.
                                                        if (!cancelled)
                                                        {
                                                            if (newQty <= oqty)
                                                            {
                                                                // fqty2 is the exact source Qty2 when the first row
                                                                // covers the whole untouched demand; otherwise it is
                                                                // recomputed from base units by dividing by Rate2.
                                                                fqty2 = newQty == myDecimalSetting.RoundQuantity(qty2 * rate2) ? qty2 : myDecimalSetting.RoundQuantity(newQty / rate2);
                                                                oqty = oqty - newQty;
                                                                newQty = 0;
                                                            }
                                                            else
                                                            {
                                                                // Traced with Qty2 = 3 and Rate2 = 12, so newQty
                                                                // starts at 36: a first row with Qty 24 lands here,
                                                                // gives 24 / 12 = 2, drops to 0 and leaves 12
                                                                // wanted. A second row with Qty 30 takes the branch
                                                                // above, and since 12 is not the full 36, fqty2 = 12
                                                                // / 12 = 1 and that row keeps 18.
                                                                fqty2 = myDecimalSetting.RoundQuantity(oqty / rate2);
                                                                oqty = oqty - myDecimalSetting.RoundQuantity(fqty2 * rate2);
                                                                newQty = newQty - myDecimalSetting.RoundQuantity(fqty2 * rate2);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // For a cancelled document the full Qty2 goes on one
                                                            // line against the first linked row and the loop
                                                            // ends. oqty keeps the row's value, so the row is
                                                            // written back unchanged.
                                                            fqty2 = qty2;
                                                            newQty = 0;
                                                        }
                                                        // Each pass adds one transfer line tied to the
                                                        // linked row's NewDtlKey, so a source line served by
                                                        // two linked rows becomes two lines.
                                                        CashSalePartialTransferDetail detail = doc.AddPartialTransferDetail(partialTranType, Convert.ToInt64(fromDtlRow["NewDtlKey"]), false);
                                                        SetCommonPremierCashSaleTransferDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                                        if (detail.ItemCode != DBNull.Value)
                                                        {
                                                            // The UOM comes from GetUOM called with 2, or with 0
                                                            // when that returns no value, and it is set only for
                                                            // lines whose ItemCode is still present after the
                                                            // common field copy.
                                                            DBString uom = GetUOM(dtlRow["ItemCode"].ToString(), 2);
                                                            if (!uom.HasValue)
                                                            {
                                                                uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                                            }
                                                            detail.UOM = uom;
                                                        }
                                                        detail.QtyWantToTransfer = fqty2;
                                                        // A positive UnitPrice2 is used directly; otherwise
                                                        // the base price is scaled by the rate, for example
                                                        // 1.50 × 12 = 18.00.
                                                        if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                                                        {
                                                            detail.UnitPrice = this.myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice2"]);
                                                        }
                                                        else
                                                        {
                                                            decimal fprice = this.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate2);
                                                            detail.UnitPrice = fprice;
                                                        }
                                                        // If the computed SubTotal is within 0.02 of the
                                                        // source Extension, for example 10.01 against 10.00,
                                                        // the source figure replaces it. A gap of 0.02 or
                                                        // more is kept unless AlwaysUseOldSubTotal forces
                                                        // the source value. The comparison is made against
                                                        // the whole source line's Extension.
                                                        decimal diff = (decimal)detail.SubTotal - this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        diff = Math.Abs(diff);
                                                        if (this.Option.AlwaysUseOldSubTotal || (diff > Decimal.Zero && diff < 0.02m))
                                                        {
                                                            detail.SubTotal = this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        }
                                                        // Line tax is copied from the source only for lines
                                                        // that have a tax type.
                                                        if (detail.TaxType.HasValue)
                                                        {
                                                            detail.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }
                                                        // A used-up linked row is deleted and its table's
                                                        // AcceptChanges is called, which removes the row
                                                        // outright instead of leaving it marked Deleted. A
                                                        // partly used row keeps the remainder as its new
                                                        // Qty.
                                                        if (oqty == Decimal.Zero)
                                                        {
                                                            fromDtlRow.Delete();
                                                            fromDtlRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            fromDtlRow["Qty"] = oqty;
                                                            fromDtlRow.EndEdit();
                                                        }
                                                        partialTransferred = true;
                                                    } //while
                                                }
                                                // The Qty1 loop repeats the Qty2 logic with Rate1
                                                // and UnitPrice1 and draws on what the Qty2 loop
                                                // left in the linked rows; for example Qty1 = 2 with
                                                // Rate1 = 6 wants 12 base units.
                                                if (qty1 > Decimal.Zero && rate1 > Decimal.Zero)
                                                {
                                                    decimal newReqQty = myDecimalSetting.RoundQuantity(qty1 * rate1);
                                                    DataRow[] rowArray = GetPartialRows(partialTranType, fromDocDetailKey);
                                                    int rowIndex = 0;
                                                    // As in the Qty2 loop, if the linked rows run out
                                                    // before newReqQty reaches zero, the rest of the
                                                    // demand gets no transfer line.
                                                    while (rowIndex < rowArray.Length && newReqQty > Decimal.Zero)
                                                    {
                                                        DataRow fromDtlRow = rowArray[rowIndex++];
                                                        decimal orgQty = myDecimalSetting.RoundQuantity(fromDtlRow["Qty"]);
                                                        decimal fqty1;
                                                        if (!cancelled)
                                                        {
                                                            if (newReqQty <= orgQty)
                                                            {
                                                                // Same rule as Qty2: the source Qty1 is kept when
                                                                // the first row covers the whole demand; otherwise
                                                                // the base amount is divided back by Rate1, such as
                                                                // 12 / 6 = 2.
                                                                fqty1 = newReqQty == myDecimalSetting.RoundQuantity(qty1 * rate1) ? qty1 : myDecimalSetting.RoundQuantity(newReqQty / rate1);
                                                                orgQty = orgQty - newReqQty;
                                                                newReqQty = 0;
                                                            }
                                                            else
                                                            {
                                                                fqty1 = myDecimalSetting.RoundQuantity(orgQty / rate1);
                                                                orgQty = orgQty - myDecimalSetting.RoundQuantity(fqty1 * rate1);
                                                                newReqQty = newReqQty - myDecimalSetting.RoundQuantity(fqty1 * rate1);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A cancelled document takes the full Qty1 from the
                                                            // first linked row only.
                                                            fqty1 = qty1;
                                                            newReqQty = 0;
                                                        }
                                                        CashSalePartialTransferDetail detail = doc.AddPartialTransferDetail(partialTranType, Convert.ToInt64(fromDtlRow["NewDtlKey"]), false);
                                                        SetCommonPremierCashSaleTransferDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                                        if (detail.ItemCode != DBNull.Value)
                                                        {
                                                            // GetUOM is tried with 1, then with 0 when no value
                                                            // comes back.
                                                            DBString uom = GetUOM(dtlRow["ItemCode"].ToString(), 1);
                                                            if (!uom.HasValue)
                                                            {
                                                                uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                                            }
                                                            detail.UOM = uom;
                                                        }
                                                        detail.QtyWantToTransfer = fqty1;
                                                        // UnitPrice1 is used when positive; otherwise the
                                                        // base UnitPrice is multiplied by Rate1.
                                                        if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                                                        {
                                                            detail.UnitPrice = this.myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice1"]);
                                                        }
                                                        else
                                                        {
                                                            decimal fprice = this.myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate1);
                                                            detail.UnitPrice = fprice;
                                                        }
                                                        decimal diff = (decimal)detail.SubTotal - this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        diff = Math.Abs(diff);
                                                        if (this.Option.AlwaysUseOldSubTotal || (diff > Decimal.Zero && diff < 0.02m))
                                                        {
                                                            detail.SubTotal = this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        }
                                                        if (detail.TaxType.HasValue)
                                                        {
                                                            detail.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }
                                                        if (orgQty == Decimal.Zero)
                                                        {
                                                            fromDtlRow.Delete();
                                                            fromDtlRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            fromDtlRow["Qty"] = orgQty;
                                                            fromDtlRow.EndEdit();
                                                        }
                                                        partialTransferred = true;
                                                    }//while
                                                }
                                                // The base Qty needs no rate and is taken straight
                                                // from the linked rows' Qty. With Qty 10 and rows of
                                                // 6 and 8, the first row gives 6 and is removed, and
                                                // the second gives 4 and keeps 4.
                                                if (qty > Decimal.Zero)
                                                {
                                                    decimal newQty = qty;
                                                    DataRow[] rowArray = GetPartialRows(partialTranType, fromDocDetailKey);
                                                    int rowIndex = 0;
                                                    while (rowIndex < rowArray.Length  && newQty > Decimal.Zero)
                                                    {
                                                        DataRow fromDtlRow = rowArray[rowIndex++];
                                                        decimal orgQty = myDecimalSetting.RoundQuantity(fromDtlRow["Qty"]);
                                                        decimal fqty;
                                                        if (!cancelled)
                                                        {
                                                            if (newQty <= orgQty)
                                                            {
                                                                fqty = newQty;
                                                                orgQty = orgQty - newQty;
                                                                newQty = 0;
                                                            }
                                                            else
                                                            {
                                                                fqty = orgQty;
                                                                orgQty = orgQty - fqty;
                                                                newQty = newQty - fqty;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // A cancelled document puts the whole Qty on one
                                                            // line against the first linked row.
                                                            fqty = qty;
                                                            newQty = 0;
                                                        }

                                                        CashSalePartialTransferDetail detail = doc.AddPartialTransferDetail(partialTranType, Convert.ToInt64(fromDtlRow["NewDtlKey"]), false);
                                                        SetCommonPremierCashSaleTransferDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                                        if (detail.ItemCode != DBNull.Value)
                                                        {
                                                            // The base UOM is looked up in myItemUOMTable by
                                                            // item code; if the item is not found, no UOM is
                                                            // assigned here.
                                                            DataRowCollection coll = myItemUOMTable.Rows;
                                                            DataRow foundRow = coll.Find(detail.ItemCode.ToString());
                                                            if (foundRow != null)
                                                            {
                                                                detail.UOM = Convert.ToDBString(foundRow["UOM"]);
                                                            }
                                                        }
                                                        detail.QtyWantToTransfer = fqty;
                                                        // Base transfer lines always use the source
                                                        // UnitPrice, with no rate scaling.
                                                        detail.UnitPrice = this.myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice"]);
                                                        decimal diff = (decimal)detail.SubTotal - this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        diff = Math.Abs(diff);
                                                        if (this.Option.AlwaysUseOldSubTotal || (diff > Decimal.Zero && diff < 0.02m))
                                                        {
                                                            detail.SubTotal = this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                                        }
                                                        if (detail.TaxType.HasValue)
                                                        {
                                                            detail.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                                                        }
                                                        if (orgQty == Decimal.Zero)
                                                        {
                                                            fromDtlRow.Delete();
                                                            fromDtlRow.Table.AcceptChanges();
                                                        }
                                                        else
                                                        {
                                                            fromDtlRow["Qty"] = orgQty;
                                                            fromDtlRow.EndEdit();
                                                        }
                                                        partialTransferred = true;
                                                    } //end while
                                                }
                                            }
                                        } //end if
                                    } //end if
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while linking is logged, and the line is then
                                    // rebuilt as a plain item. Transfer lines already added to the
                                    // document for this line, and their map rows, are removed
                                    // first, so the line is not counted twice.
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, upgradeName, docNo, dtlRow["ItemCode"].ToString(), ex.Message));
                                    while (doc.DataTableDetail.Rows.Count > detailCount)
                                        doc.DataTableDetail.Rows.RemoveAt(detailCount);
                                    while (myPartialMapTable.Rows.Count > partialMapCount)
                                        myPartialMapTable.Rows.RemoveAt(partialMapCount);
                                    partialTransferred = false;
                                }
                                // Plain item lines split one source line into up to three detail
                                // lines for Qty, Qty1 and Qty2. The source Extension and discount
                                // are spread across them so that the parts add up to the source
                                // totals.
                                if (!partialTransferred)
                                {
                                    CashSaleDetail detail;
                                    decimal extension = this.myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                    decimal allocatedExtenstion = 0;
                                    
                                    // The source ItemDiscount is negated, so a stored -2.00
                                    // becomes 2.00 to be shared across the lines.
                                    decimal discountAmt = -this.myDecimalSetting.RoundCurrency(dtlRow["ItemDiscount"]);
                                    decimal allocatedDiscountAmt = 0;
                                    decimal qty = this.myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                                    decimal qty1 = this.myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                                    decimal qty2 = this.myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                                    decimal rate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);
                                    // noQty covers a line whose three quantities are all zero;
                                    // such a line still gets one base detail line, so it is not
                                    // dropped.
                                    Boolean noQty = qty == Decimal.Zero && qty1 == Decimal.Zero && qty2 == Decimal.Zero;
                                    decimal smallestQty;
                                    // In the myIsUpgradeValnoLix case, SmallestQty is rebuilt from
                                    // Qty plus Qty1 in base units, and Qty2 is not counted because
                                    // it becomes a free-of-charge quantity. Otherwise the stored
                                    // SmallestQty is used.
                                    if (myIsUpgradeValnoLix) { smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1); }
                                    else { smallestQty = myDecimalSetting.RoundQuantity(dtlRow["SmallestQty"]); }
                                    Boolean focQtyAdded = false;
                                    if (qty != Decimal.Zero | noQty)
                                    {
                                        detail = doc.AddDetail();
                                        SetCommonPremierCashSaleDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                        if (detail.ItemCode != DBNull.Value)
                                        {
                                            DataRowCollection coll = myItemUOMTable.Rows;
                                            DataRow foundRow = coll.Find(detail.ItemCode.ToString());
                                            // An item code not found in myItemUOMTable is cleared,
                                            // which leaves the line without an item; the source
                                            // UOM text is then kept as UserUOM.
                                            if (foundRow == null) { detail.ItemCode = DBNull.Value; }
                                            else { detail.UOM = Convert.ToDBString(foundRow["UOM"]); }
                                        }
                                        if (detail.ItemCode == DBNull.Value)
                                        {
                                            detail.UserUOM = Convert.ToDBString(dtlRow["UOM"]);
                                        }
                                        detail.Qty = qty;
                                        detail.UnitPrice = this.myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice"]);
                                        // When myAddItemTaxToSubTotal is set, no SubTotal or
                                        // DiscountAmt is assigned here, but whatever values the
                                        // line holds are still added to the running totals.
                                        if (!myAddItemTaxToSubTotal)
                                        {
                                            if (smallestQty > Decimal.Zero)
                                            {
                                                detail.SubTotal = (Decimal)detail.Qty / (Decimal)smallestQty * extension;
                                                detail.DiscountAmt = (Decimal)detail.Qty / (Decimal)smallestQty * discountAmt;
                                            }
                                            else
                                            {
                                                detail.SubTotal = extension;
                                                detail.DiscountAmt = discountAmt;
                                            }
                                        }
                                        // The source Extension overrides the computed SubTotal
                                        // only when this base line is the only part, with Qty1 and
                                        // Qty2 both zero.
                                        if (Option.AlwaysUseOldSubTotal && qty1 == 0 && qty2 == 0) { detail.SubTotal = this.myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["Extension"]); }
                                        // The running totals let the last line added take the
                                        // remainder, so the parts sum exactly to extension and
                                        // discountAmt.
                                        allocatedExtenstion += (decimal)detail.SubTotal;
                                        allocatedDiscountAmt += (decimal)detail.DiscountAmt;
                                        // In the myIsUpgradeValnoLix case, Qty2 is carried as a
                                        // free quantity on the first line added, instead of as its
                                        // own line.
                                        if (myIsUpgradeValnoLix && CYDETOR.Data.Convert.ToDecimal(dtlRow["Qty2"]) > 0)
                                        {
                                            detail.FOCQty = myDecimalSetting.RoundToQuantityDBDecimal(dtlRow["Qty2"]);
                                            focQtyAdded = true;
                                        }
                                    }
                                    // A Qty1 line is added only if a UOM is found: a rate of 1 or
                                    // 0 calls GetUOM with 0, and any other rate calls it with 1
                                    // and the source UOM1 text.
                                    if (qty1 > Decimal.Zero)
                                    {
                                        DBString uom1;
                                        if (rate1 == Decimal.One || rate1 == 0) { uom1 = GetUOM(dtlRow["ItemCode"].ToString(), 0); }
                                        else { uom1 = GetUOM(dtlRow["ItemCode"].ToString(), 1, dtlRow["UOM1"].ToString()); }

                                        if (uom1.HasValue)
                                        {
                                            detail = doc.AddDetail();
                                            SetCommonPremierCashSaleDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                            if (detail.ItemCode != DBNull.Value) { detail.UOM = uom1; }
                                            else { detail.UserUOM = Convert.ToDBString(dtlRow["UOM1"]); }
                                            detail.Qty = qty1;
                                            if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                                            {
                                                detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice1"]);
                                            }
                                            else
                                            {
                                                object price1 = dtlRow["UnitPrice"];
                                                if (price1 != DBNull.Value)
                                                {
                                                    decimal fprice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate1);
                                                    detail.UnitPrice = fprice;
                                                }
                                            }
                                            // When no Qty2 line follows, which is always so in the
                                            // myIsUpgradeValnoLix case, this line takes the
                                            // remainder; in the example above it gets 56.00 − 8.00
                                            // = 48.00.
                                            if (myIsUpgradeValnoLix || qty2 == Decimal.Zero)
                                            {
                                                detail.SubTotal = extension - allocatedExtenstion;
                                                allocatedExtenstion += (decimal)detail.SubTotal;
                                                detail.DiscountAmt = discountAmt - allocatedDiscountAmt;
                                                allocatedDiscountAmt += (decimal)detail.DiscountAmt;
                                            }
                                            else
                                            {
                                                if (smallestQty > Decimal.Zero)
                                                {
                                                    detail.SubTotal = (Decimal)detail.Qty * (Decimal)rate1 / (Decimal)smallestQty * extension;
                                                    allocatedExtenstion += (decimal)detail.SubTotal;
                                                    detail.DiscountAmt = (Decimal)detail.Qty * (Decimal)rate1 / (Decimal)smallestQty * discountAmt;
                                                    allocatedDiscountAmt += (decimal)detail.DiscountAmt;
                                                }
                                            }
                                            // If no base line was added because Qty was zero, the
                                            // free quantity goes on this Qty1 line; focQtyAdded
                                            // stops it being set twice.
                                            if (myIsUpgradeValnoLix && qty2 > Decimal.Zero && !focQtyAdded)
                                            {
                                                detail.FOCQty = qty2;
                                                focQtyAdded = true;
                                            }
                                        }
                                        else
                                        {
                                            // Without a UOM the Qty1 line is not added, only
                                            // logged, so its quantity does not appear on the
                                            // document.
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, upgradeName, docNo, dtlRow["ItemCode"].ToString()));
                                        }
                                    }
                                    // Qty2 becomes its own line only outside the
                                    // myIsUpgradeValnoLix case.
                                    if (!myIsUpgradeValnoLix && qty2 > Decimal.Zero)
                                    {
                                        // The Qty2 UOM follows the same rule with Rate2: GetUOM
                                        // with 0 for a rate of 1 or 0, and otherwise with 2 and
                                        // the source UOM2 text.
                                        DBString uom2;
                                        decimal rate = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate2"]);
                                        if (rate == Decimal.One || rate == 0) { uom2 = GetUOM(dtlRow["ItemCode"].ToString(), 0); }
                                        else { uom2 = GetUOM(dtlRow["ItemCode"].ToString(), 2, dtlRow["UOM2"].ToString()); }

                                        if (uom2.HasValue)
                                        {
                                            detail = doc.AddDetail();
                                            SetCommonPremierCashSaleDetailFields(detail, dtlRow, row, udfDtlArray, docAndItemCodeStr);
                                            if (detail.ItemCode != DBNull.Value) { detail.UOM = uom2; }
                                            else { detail.UserUOM = Convert.ToDBString(dtlRow["UOM2"]); }
                                            detail.Qty = qty2;
                                            // The price is UnitPrice2 when positive, else the base
                                            // UnitPrice times Rate2; with no base price, no unit
                                            // price is set here.
                                            if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                                            {
                                                detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice2"]);
                                            }
                                            else
                                            {
                                                object price1 = dtlRow["UnitPrice"];
                                                if (price1 != DBNull.Value)
                                                {
                                                    decimal fprice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate);
                                                    detail.UnitPrice = fprice;
                                                }
                                            }
                                            // The Qty2 line is always the last one added, so it
                                            // takes whatever extension and discount remain after
                                            // the earlier lines.
                                            detail.SubTotal = extension - allocatedExtenstion;
                                            detail.DiscountAmt = discountAmt - allocatedDiscountAmt;
                                        }
                                        else
                                        {
                                            WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, upgradeName, docNo, dtlRow["ItemCode"].ToString()));
                                        }
                                    }
                                }
                            }
                        }

                        // Footer values are copied only when ImportSalesFooter is set, and each
                        // percent or amount only when the source value is not DBNull; otherwise
                        // the document keeps its own footer value.
                        if (myOption.ImportSalesFooter)
                        {
                            if (row["DiscountPercent"] != DBNull.Value)
                            {
                                doc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(row["DiscountPercent"]);
                            }
                            if (row["DiscountAmt"] != DBNull.Value)
                            {
                                doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
                            }
                            if (row["SalesTaxPercent"] != DBNull.Value)
                            {
                                doc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(row["SalesTaxPercent"]);
                            }
                            if (row["SalesTaxAmt"] != DBNull.Value)
                            {
                                doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["SalesTaxAmt"]);
                            }
                            if (row["MiscChargePercent"] != DBNull.Value)
                            {
                                doc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(row["MiscChargePercent"]);
                            }
                            if (row["MiscChargeAmt"] != DBNull.Value)
                            {
                                doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // These calls run even when a field mapping above throws, so net total
                        // calculation is back on before the exception reaches the outer catch and
                        // the document goes unsaved.
                        command.Refresh();
                        doc.EnableCalcNetTotal();
                    }
                    // With GST, a non-zero tax difference of at most 0.02 is closed by taking the
                    // source GST: 6.00 in the source against 6.01 computed becomes 6.00, while a
                    // gap of 0.05 is kept.
                    if (myHasGST)
                    {
                        decimal diff = CYDETOR.Data.Convert.ToDecimal(row["GST"]) - (decimal)doc.Tax;
                        if (diff != Decimal.Zero && Math.Abs(diff) <= 0.02m)
                        {
                            doc.Tax = CYDETOR.Data.Convert.ToDecimal(row["GST"]);
                        }
                    }

                    // NetTotal is compared after the GST adjustment; a difference is only logged,
                    // and the document is still saved.
                    decimal netTotal = myDecimalSetting.RoundCurrency(row["NetTotal"]);
                    if ((decimal)doc.NetTotal != netTotal)
                    {
                        string warnMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, upgradeName, docNo, doc.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(warnMsg);
                    }

                    decimal paidAmt = CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
                    // A positive PaidAmt attaches MakePayment to the payment window event, sets
                    // mode 3 and fills the myPayment fields for this document. Otherwise mode 4 is
                    // set and myPaymentAmount is zeroed, while the other myPayment fields keep
                    // their earlier values.
                    if (paidAmt > Decimal.Zero)
                    {
                        doc.OpenPaymentWindowEvent += new OpenPaymentWindowEventHandler(MakePayment);
                        doc.PaymentMode = (DBInt16)3;
                        // A PaymentNo missing after the LEFT OUTER JOIN is logged but does not
                        // stop the save.
                        if (row["PaymentNo"] == DBNull.Value)
                        {
                            string msg = Localizer.GetString(UpgraderString.PostPayment_ReceiptVoucherNoNotFoundInSourceDoc, upgradeName, docNo);
                            WriteErrorLog(msg);
                        }
                        else
                        {
                            myPaymentDocNo = row["PaymentNo"].ToString();
                        }
                        // The payment date is taken from the cash sale's own DocDate.
                        myPaymentDate = (DateTime)Convert.ToDBDateTime(row["DocDate"]);
                        myPaymentMethod = row["PaymentMethod"].ToString();
                        myPaymentChequeNo = row["Number"].ToString();
                        myPaymentAmount = paidAmt;
                        myPaymentBankChargeAmount = CYDETOR.Data.Convert.ToDecimal(row["BankChargeAmt"]);
                        myPaymentBy = "";
                    }
                    else
                    {
                        myPaymentAmount = Decimal.Zero;
                        doc.PaymentMode = (DBInt16)4;
                    }
                    // Save uses the converted creator ID from the source row.
                    doc.Save(userID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is on.
                    string stackTrace = this.myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errMsg = Localizer.GetString(UpgraderString.ErrorMessage, upgradeName, docNo, ex.Message, stackTrace);
                    WriteErrorLog(errMsg);
                    // With StopWhenDocumentError the exception propagates out of this method, so
                    // the completed action below is never reached; otherwise the loop moves on to
                    // the next document.
                    if (this.myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }
            }
            // The action is marked completed only after every source row has been processed or
            // skipped without an escaping exception.
            SetProgressionAction(upgradeName, ActionCompleted);
        }
    }
}
