/*
 * Copies debit notes from the Paradox tables DN3 and DNDTL3 into the target database through
 * DebitNoteCommand, one new document per master row, in date and number order. Numbers already in
 * the target DN table when the run starts are skipped. Each source detail row becomes a subtotal
 * marker, a discount line, or one to three item lines for the base, UOM1 and UOM2 quantities, with
 * the row's extension and discount shared among them. Detail rows are read over ODBC, with an
 * OleDb retry if that read throws. Each built document gets an optional GST rounding adjustment
 * and a net total check before it is saved, and any failure is logged per document. The two
 * helpers copy the fields that every split line of one source row shares, for debit note details
 * and for purchase partial transfer details.
 */
using System;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.DebitNote;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using System.Data.SqlClient;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Sets the fields that are the same on every line split from one source detail row, so it
        /// is called once for each line added, up to three times per source row. The discount is
        /// set only when PreprocessDiscount returns a non-empty string, so otherwise the detail
        /// keeps its own default. The tax type comes from GetGSTTaxType called with true, and falls
        /// back to the row's stored TaxType when that returns an empty string. Detail UDF values
        /// are copied straight into the detail's DataRow.
        /// </summary>
        private void SetCommonPremierDebitNoteDetailFields(DebitNoteDetail docDetail, DataRow detailRow, DataRow masterRow, UDF.UDFColumn[] detailUDFColumns)
        {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            // The project is resolved from the detail's ProjNo and Job together with the master's
            // ProjNo and Job, so a line can be given a project even when its own columns are
            // empty.
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            String discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0)
            {
                docDetail.Discount = discount;
            }
            String taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), true);
            if (taxType.Length > 0)
            {
                docDetail.TaxType = taxType;
            }
            else
            {
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            }
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }

        /// <summary>
        /// Imports every debit note in DN3 and logs each document's outcome. A failure while
        /// reading details, building the document or saving it is caught for that document only,
        /// and the loop moves on to the next one unless StopWhenDocumentError is set. The fields of
        /// the target document are set inside an inner try, whose finally block always refreshes
        /// the command and turns net total calculation back on.
        /// </summary>
        private void UpgradePremierDebitNote()
        {
            string action = UpgradeDebitNoteName;

            // Ordering by DocDate and then DocNo makes documents be created and saved in date
            // order, with ties broken by number.
            DataTable masterTable = GetParadoxDocumentTable("SELECT * FROM DN3 ORDER BY DocDate, DocNo");
            // One ODBC command and adapter serve all master rows. The DocKey parameter is cleared
            // and added again on every pass, so parameters never pile up.
            System.Data.Odbc.OdbcCommand detailCommand = new System.Data.Odbc.OdbcCommand("SELECT * FROM DNDTL3 WHERE DocKey=?", myParadoxConn);
            // The same detail table is reused for each document and cleared before each fill, so
            // no lines from the previous document carry over.
            DataTable tempDetailTable = new DataTable();
            System.Data.Odbc.OdbcDataAdapter detailAdapter = new System.Data.Odbc.OdbcDataAdapter(detailCommand);

            // Document numbers already in the target are loaded once, before the loop. A primary
            // key is set on DocNo because DataRowCollection.Find throws when the table has none.
            SqlCommand srcCommand = new SqlCommand("SELECT DocNo FROM DN", myConn);
            DataTable srcTable = new DataTable();
            SqlDataAdapter srcAdapter = new SqlDataAdapter(srcCommand);
            srcAdapter.Fill(srcTable);
            srcTable.PrimaryKey = new DataColumn[] { srcTable.Columns["DocNo"] };

            UDF.UDFColumn[] masterUDFColumns = myUDFUtil.GetUDF("DN");
            UDF.UDFColumn[] detailUDFColumns = myUDFUtil.GetUDF("DNDTL");

            // A single command object creates every document. AddNew is called per master row and
            // Refresh is called in the finally block after each one.
            DebitNoteCommand srcDocCommand = DebitNoteCommand.Create(myDBSetting);

            // rowIndex starts at 1 and is post-incremented, so progress runs from 1 up to
            // masterRowCount.
            int rowIndex = 1;
            int masterRowCount = masterTable.Rows.Count;
            SetProgressionAction(action, ActionUpgrading);
            foreach (DataRow masterRow in masterTable.Rows)
            {
                String docNo = masterRow["DocNo"].ToString();
                ShowUpgradeProgress(masterRowCount, rowIndex++, (action + ":" + docNo));
                if (myOption.LogDocumentNo) WriteErrorLog(action + ":" + docNo + "\n");

                try
                {
                    // This continue sits inside the try, so a document already in the target is
                    // skipped without logging or rebuilding, and is never overwritten.
                    if (srcTable.Rows.Find(docNo) != null) continue;

                    try
                    {
                        detailCommand.Parameters.Clear();
                        detailCommand.Parameters.AddWithValue("DocKey", Convert.ToInt32(masterRow["DocKey"]));
                        tempDetailTable.Clear();
                        detailAdapter.Fill(tempDetailTable);
                    }
                    catch
                    {
                        // If the ODBC fill throws for any reason, the detail rows are read again
                        // through a new OleDb connection that is opened and disposed for this
                        // document alone. If that read also fails, the exception reaches the outer
                        // catch and the document is logged and skipped.
                        System.Data.OleDb.OleDbConnection oleDbConn = new System.Data.OleDb.OleDbConnection(myOleDbConnString);
                        try
                        {
                            oleDbConn.Open();
                            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("SELECT * FROM DNDTL3 WHERE DocKey=@DocKey", oleDbConn);
                            cmd.Parameters.AddWithValue("@DocKey", Convert.ToInt32(masterRow["DocKey"]));
                            System.Data.OleDb.OleDbDataAdapter detailAdapter2 = new System.Data.OleDb.OleDbDataAdapter(cmd);
                            tempDetailTable.Clear();
                            detailAdapter2.Fill(tempDetailTable);
                        }
                        finally
                        {
                            oleDbConn.Close();
                            oleDbConn.Dispose();
                        }
                    }

                    AddToSalesAgent(masterRow[UpgradeAgentName].ToString());
                    AddToTerms(masterRow["DisplayTerm"].ToString());

                    DebitNote doc = srcDocCommand.AddNew();
                    // Suspended accounts are allowed, and both credit limit events are wired to
                    // NoCreditControl, so imported documents go through that handler instead of
                    // any default credit check.
                    doc.IsAllowSuspendedAcc = true;
                    doc.ViolateCreditLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateCreditLimitEventHandler(NoCreditControl);
                    doc.ViolateOverdueLimitEvent += new CYDETOR.TelroNex.Invoicing.Sales.ViolateOverdueLimitEventHandler(NoCreditControl);
                    DataRow docMaster = doc.DataTableMaster.Rows[0];
                    // Net total calculation is held off while the header and all lines are filled
                    // in. The inner finally turns it back on after Refresh, even when building
                    // throws.
                    doc.DisableCalcNetTotal();
                    // The user ID is converted before the inner try so that the same name can be
                    // passed to Save later on.
                    String docUserName = ConvertUserID(masterRow["CreatedUserID"].ToString());
                    try
                    {
                        doc.DocNo = Convert.ToDBString(masterRow["DocNo"]);
                        // The date goes through ConvertToValidDBDateTime along with an action,
                        // document number and field label, so any message that call produces can
                        // name the document and the field.
                        doc.DocDate = ConvertToValidDBDateTime(action + ":" + docNo,
                            Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(masterRow["DocDate"]));
                        doc.DebtorCode = Convert.ToDBString(masterRow["DebtorCode"]);
                        doc.DebtorName = Convert.ToDBString(masterRow["DebtorName"]);
                        doc.PostToStock = Convert.ToBoolean(masterRow["PostToStock"]);
                        doc.PostToGL = Convert.ToBoolean(masterRow["PostToGL"]);
                        doc.Phone1 = Convert.ToDBString(masterRow["Phone1"]);
                        doc.Fax1 = Convert.ToDBString(masterRow["Fax1"]);
                        doc.Attention = Convert.ToDBString(masterRow["Attention"]);
                        doc.Ref = Convert.ToDBString(masterRow["Ref"]);
                        doc.Description = Convert.ToDBString(masterRow["Description"]);
                        doc.DisplayTerm = ConvertToDisplayTerm(masterRow["DisplayTerm"]);
                        // Agent is set only when the source value is non-empty, so a blank agent
                        // leaves the document's default unchanged.
                        if (masterRow[UpgradeAgentName].ToString().Length > 0)
                            doc.Agent = Convert.ToDBString(masterRow[UpgradeAgentName]);
                        doc.BranchCode = ConvertToBranchCode(masterRow["DebtorCode"].ToString(), masterRow["BranchName"].ToString());
                        doc.InvAddr1 = Convert.ToDBString(masterRow["InvAddr1"]);
                        doc.InvAddr2 = Convert.ToDBString(masterRow["InvAddr2"]);
                        doc.InvAddr3 = Convert.ToDBString(masterRow["InvAddr3"]);
                        doc.InvAddr4 = Convert.ToDBString(masterRow["InvAddr4"]);
                        doc.DeliverAddr1 = Convert.ToDBString(masterRow["DeliverAddr1"]);
                        doc.DeliverAddr2 = Convert.ToDBString(masterRow["DeliverAddr2"]);
                        doc.DeliverAddr3 = Convert.ToDBString(masterRow["DeliverAddr3"]);
                        doc.DeliverAddr4 = Convert.ToDBString(masterRow["DeliverAddr4"]);
                        doc.DeliverPhone1 = Convert.ToDBString(masterRow["DeliverPhone1"]);
                        doc.DeliverFax1 = Convert.ToDBString(masterRow["DeliverFax1"]);
                        doc.DeliverContact = Convert.ToDBString(masterRow["DeliverContact"]);
                        doc.SalesExemptionNo = Convert.ToDBString(masterRow["ExemptNo"]);
                        doc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(action + ":" + docNo,
                            Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(masterRow["ExpiryDate"]));
                        // The old local currency code is mapped to the target's local code at rate
                        // 1. Any other currency keeps its code, and its rate is rounded to the
                        // currency rate precision.
                        if (masterRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            doc.CurrencyCode = myLocalCurrencyCode;
                            doc.CurrencyRate = 1;
                        }
                        else
                        {
                            doc.CurrencyCode = Convert.ToDBString(masterRow["CurrencyCode"]);
                            doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(masterRow["CurrencyRate"]);
                        }
                        doc.Note = Convert.ToDBString(masterRow["Note"]);
                        doc.Remark1 = Convert.ToDBString(masterRow["Remark1"]);
                        doc.Remark2 = Convert.ToDBString(masterRow["Remark2"]);
                        doc.Remark3 = Convert.ToDBString(masterRow["Remark3"]);
                        doc.Remark4 = Convert.ToDBString(masterRow["Remark4"]);
                        // PrintCount and Cancelled have no typed setters used here, so they are
                        // written straight into the master DataRow. Cancelled is stored in its
                        // boolean text form.
                        docMaster["PrintCount"] = Convert.ToInt16(masterRow["PrintCount"]);
                        docMaster["Cancelled"] = Convert.ToBooleanText(masterRow["Cancelled"]);
                        doc.ExternalLinkText = Convert.ToDBString(masterRow["ExternalLink"]);
                        doc.RefDocNo = Convert.ToDBString(masterRow["RefDocNo"]);
                        doc.CanSync = Convert.ToBoolean(masterRow["CanSync"]);
                        CopyUDFFromDataRow(masterUDFColumns, masterRow, doc.DataTableMaster.Rows[0]);

                        foreach (DataRow detailRow in tempDetailTable.Rows)
                        {
                            // Each source row is sorted by CalcByPercent and AddToSubTotal. A
                            // value of 100 with AddToSubTotal false becomes a subtotal line. A
                            // negative value with AddToSubTotal true becomes a discount line with
                            // the sign flipped, so -5 gives a 5 percent discount line. Every other
                            // row is an item row.
                            decimal calcByPercent = myDecimalSetting.RoundPercent(detailRow["CalcByPercent"]);
                            bool addToSubTotal = Convert.ToBoolean(detailRow["AddToSubTotal"]);
                            if (calcByPercent == 100 && !addToSubTotal)
                            {
                                doc.AddSubTotalDetail(9999);
                            }
                            else if (calcByPercent < 0 & addToSubTotal)
                            {
                                doc.AddDiscountDetail(detailRow["Description"].ToString(), -calcByPercent, "", -1);
                            }
                            else
                            {
                                // An item row can split into a base line (Qty), a UOM1 line (Qty1)
                                // and a UOM2 line (Qty2). currSubTotal and currDiscountAmt keep
                                // track of how much of the row's extension and discount has
                                // already been given out, so the last line can take what remains.
                                DebitNoteDetail docDetail;

                                decimal extension = myDecimalSetting.RoundCurrency(detailRow["Extension"]);
                                decimal currSubTotal = 0;
                                // ItemDiscount is negated here, so the discount shared among the
                                // lines has the opposite sign of the stored value.
                                decimal overallDiscountAmt = -myDecimalSetting.RoundCurrency(detailRow["ItemDiscount"]);
                                decimal currDiscountAmt = 0;

                                decimal qty = myDecimalSetting.RoundQuantity(detailRow["Qty"]);
                                decimal qty1 = myDecimalSetting.RoundQuantity(detailRow["Qty1"]);
                                decimal qty2 = myDecimalSetting.RoundQuantity(detailRow["Qty2"]);
                                decimal qtyRate1 = Convert.ToDecimal(detailRow["Rate1"]);
                                // allUOM is true when all three quantities are zero, so a
                                // zero-quantity row still produces one base line rather than
                                // disappearing.
                                bool allUOM = qty == 0 && qty1 == 0 && qty2 == 0;

                                decimal smallestQty;
                                // Under myIsUpgradeValnoLix the smallest-unit quantity is rebuilt
                                // from Qty plus Qty1 times Rate1, and Qty2 is left out because it
                                // becomes FOC. Otherwise the stored SmallestQty is used as it is.
                                if (myIsUpgradeValnoLix) smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * qtyRate1);
                                else smallestQty = myDecimalSetting.RoundQuantity(detailRow["SmallestQty"]);

                                bool hasFOC = false;

                                // The base line is created when Qty is positive, or for an
                                // all-zero row.
                                if (qty > 0 || allUOM)
                                {
                                    docDetail = doc.AddDetail();
                                    SetCommonPremierDebitNoteDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
                                    // An item code not found in myItemUOMTable is cleared to
                                    // DBNull, and the line then keeps the source UOM text as
                                    // UserUOM instead of a linked UOM.
                                    if (docDetail.ItemCode != DBNull.Value)
                                    {
                                        DataRow inDetailRow = myItemUOMTable.Rows.Find(docDetail.ItemCode.ToString());
                                        if (inDetailRow == null) docDetail.ItemCode = DBNull.Value;
                                        else docDetail.UOM = Convert.ToDBString(inDetailRow["UOM"]);
                                    }
                                    if (docDetail.ItemCode == DBNull.Value)
                                    {
                                        docDetail.UserUOM = Convert.ToDBString(detailRow["UOM"]);
                                    }
                                    docDetail.Qty = qty;
                                    docDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice"]);
                                    // The base line's share is Qty divided by smallestQty. For
                                    // example, Qty 2, Qty1 1 at Rate1 12 and Extension 140 under
                                    // myIsUpgradeValnoLix give smallestQty 14 and SubTotal 2/14 ×
                                    // 140 = 20. When smallestQty is zero, the whole extension and
                                    // discount go to the base line.
                                    if (smallestQty > 0)
                                    {
                                        docDetail.SubTotal = qty / smallestQty * extension;
                                        docDetail.DiscountAmt = qty / smallestQty * overallDiscountAmt;
                                    }
                                    else
                                    {
                                        docDetail.SubTotal = extension;
                                        docDetail.DiscountAmt = overallDiscountAmt;
                                    }
                                    // With AlwaysUseOldSubTotal and only a base quantity, SubTotal
                                    // is replaced by the stored Extension rounded to currency
                                    // precision.
                                    if (Option.AlwaysUseOldSubTotal && qty1 == 0 && qty2 == 0)
                                        docDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(detailRow["Extension"]);
                                    currSubTotal += docDetail.SubTotal;
                                    currDiscountAmt += docDetail.DiscountAmt;

                                    // Under myIsUpgradeValnoLix, Qty2 becomes the base line's FOC
                                    // quantity. hasFOC stops the UOM1 line from setting it a
                                    // second time.
                                    if (myIsUpgradeValnoLix && Convert.ToDecimal(detailRow["Qty2"]) > 0)
                                    {
                                        docDetail.FOCQty = myDecimalSetting.RoundToQuantityDBDecimal(detailRow["Qty2"]);
                                        hasFOC = true;
                                    }
                                }

                                // For the UOM1 line, a rate of 0 or 1 looks up the item's base UOM
                                // (level 0). Any other rate looks up level 1 by the UOM1 name.
                                // When no UOM is found, no line is added and a message is logged,
                                // so that line's share of the extension is never given out.
                                if (qty1 > 0)
                                {
                                    DBString uom;
                                    if (qtyRate1 == 1 || qtyRate1 == 0)
                                        uom = GetUOM(detailRow["ItemCode"].ToString(), 0);
                                    else
                                        uom = GetUOM(detailRow["ItemCode"].ToString(), 1, detailRow["UOM1"].ToString());
                                    if (uom.HasValue == true)
                                    {
                                        docDetail = doc.AddDetail();
                                        SetCommonPremierDebitNoteDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
                                        if (docDetail.ItemCode != DBNull.Value)
                                        {
                                            docDetail.UOM = uom;
                                        }
                                        else
                                        {
                                            docDetail.UserUOM = Convert.ToDBString(detailRow["UOM1"]);
                                        }
                                        docDetail.Qty = qty1;
                                        // A positive UnitPrice1 is used as it is. Otherwise the
                                        // price is derived from the base UnitPrice times Rate1 and
                                        // rounded, so 10 at rate 12 gives 120. If both prices are
                                        // unusable, the line keeps its default price.
                                        if (Convert.ToDecimal(detailRow["UnitPrice1"]) > 0)
                                            docDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice1"]);
                                        else if (detailRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal itemPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(detailRow["UnitPrice"]) * qtyRate1);
                                            docDetail.UnitPrice = itemPrice;
                                        }
                                        if (myIsUpgradeValnoLix || qty2 == 0)
                                        {
                                            // The UOM1 line takes whatever is left of the source
                                            // extension after the base line, so the split lines
                                            // always sum to the original amount with no rounding
                                            // loss. This applies when there is no UOM2 line, or
                                            // with myIsUpgradeValnoLix, where Qty2 is carried as
                                            // FOC quantity rather than as its own line.
                                            docDetail.SubTotal = extension - currSubTotal;
                                            currSubTotal += docDetail.SubTotal;
                                            docDetail.DiscountAmt = overallDiscountAmt - currDiscountAmt;
                                            currDiscountAmt += docDetail.DiscountAmt;
                                        }
                                        else if (smallestQty > 0)
                                        {
                                            // When a UOM2 line follows, UOM1 takes a proportional
                                            // share. For example, Qty 2, Qty1 1 at rate 12 and
                                            // stored SmallestQty 20 with Extension 200 give 20 for
                                            // the base line and 12/20 × 200 = 120 here, leaving 60
                                            // for UOM2.
                                            docDetail.SubTotal = qty1 * qtyRate1 / smallestQty * extension;
                                            currSubTotal += docDetail.SubTotal;
                                            docDetail.DiscountAmt = qty1 * qtyRate1 / smallestQty * overallDiscountAmt;
                                            currDiscountAmt += docDetail.DiscountAmt;
                                        }

                                        // Under myIsUpgradeValnoLix, the FOC quantity goes on the
                                        // UOM1 line only when the base line did not already take
                                        // it.
                                        if (myIsUpgradeValnoLix && qty2 > 0 && !hasFOC)
                                        {
                                            docDetail.FOCQty = qty2;
                                            hasFOC = true;
                                        }
                                    }
                                    else
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, action,
                                            docNo, detailRow["ItemCode"].ToString()));
                                    }
                                }

                                // A separate UOM2 line is created only outside
                                // myIsUpgradeValnoLix, since in that mode Qty2 is carried as FOC.
                                if (!myIsUpgradeValnoLix && qty2 > 0)
                                {
                                    DBString uom;
                                    // The level is chosen the same way as for UOM1. A rate of 0 or
                                    // 1 maps to the base UOM, and any other rate uses level 2 by
                                    // the UOM2 name.
                                    decimal qtyRate2 = Convert.ToDecimal(detailRow["Rate2"]);
                                    if (qtyRate2 == 1 || qtyRate2 == 0)
                                        uom = GetUOM(detailRow["ItemCode"].ToString(), 0);
                                    else
                                        uom = GetUOM(detailRow["ItemCode"].ToString(), 2, detailRow["UOM2"].ToString());
                                    if (uom.HasValue == true)
                                    {
                                        docDetail = doc.AddDetail();
                                        SetCommonPremierDebitNoteDetailFields(docDetail, detailRow, masterRow, detailUDFColumns);
                                        if (docDetail.ItemCode != DBNull.Value)
                                        {
                                            docDetail.UOM = uom;
                                        }
                                        else
                                        {
                                            docDetail.UserUOM = Convert.ToDBString(detailRow["UOM2"]);
                                        }
                                        docDetail.Qty = qty2;
                                        if (Convert.ToDecimal(detailRow["UnitPrice2"]) > 0)
                                            docDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(detailRow["UnitPrice2"]);
                                        else if (detailRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal itemPrice = myDecimalSetting.RoundSalesPrice(Convert.ToDecimal(detailRow["UnitPrice"]) * qtyRate2);
                                            docDetail.UnitPrice = itemPrice;
                                        }
                                        // As the last line split from the row, UOM2 takes whatever
                                        // extension and discount remain, so the split lines add up
                                        // exactly to the source amounts. No running total needs
                                        // updating after this line.
                                        docDetail.SubTotal = extension - currSubTotal;
                                        docDetail.DiscountAmt = overallDiscountAmt - currDiscountAmt;
                                    }
                                    else
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, action,
                                            docNo, detailRow["ItemCode"].ToString()));
                                    }
                                }
                            }
                        }
                        // Footer percentages and amounts are copied only when ImportSalesFooter is
                        // set, and each one only when its source value is not null, so null values
                        // leave the document defaults in place.
                        if (myOption.ImportSalesFooter)
                        {
                            if (masterRow["DiscountPercent"] != DBNull.Value) doc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(masterRow["DiscountPercent"]);
                            if (masterRow["DiscountAmt"] != DBNull.Value) doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["DiscountAmt"]);
                            if (masterRow["SalesTaxPercent"] != DBNull.Value) doc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(masterRow["SalesTaxPercent"]);
                            if (masterRow["SalesTaxAmt"] != DBNull.Value) doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["SalesTaxAmt"]);
                            if (masterRow["MiscChargePercent"] != DBNull.Value) doc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(masterRow["MiscChargePercent"]);
                            if (masterRow["MiscChargeAmt"] != DBNull.Value) doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(masterRow["MiscChargeAmt"]);
                        }
                    }
                    finally
                    {
                        // This runs whether or not building succeeded, so the shared command is
                        // refreshed and net total calculation is turned back on before the next
                        // document.
                        srcDocCommand.Refresh();
                        doc.EnableCalcNetTotal();
                    }

                    // When GST is in use, a gap between the source GST and the computed tax that
                    // is non-zero and at most 0.06 either way is treated as rounding, and the
                    // source value replaces the computed one. For example, source 10.05 against
                    // computed 10.02 is replaced, while a gap of 0.10 keeps the computed tax.
                    if (myHasGST)
                    {
                        decimal docGST = Convert.ToDecimal(masterRow["GST"]);
                        decimal docCalculatedGST = doc.Tax;
                        decimal gstRoundAdjustment = docGST - docCalculatedGST;
                        if (gstRoundAdjustment != 0 && Math.Abs(gstRoundAdjustment) <= Convert.ToDecimal(6) / 100)
                            doc.Tax = Convert.ToDecimal(masterRow["GST"]);
                    }
                    // A net total that differs from the source is only logged. The document is
                    // still saved with the total it computed.
                    decimal netTotal = myDecimalSetting.RoundCurrency(masterRow["NetTotal"]);
                    if (doc.NetTotal != netTotal)
                    {
                        String msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, action, docNo,
                            doc.NetTotal.ToString(), netTotal.ToString());
                        WriteErrorLog(msg);
                    }
                    // The document is saved under the converted creator user ID.
                    doc.Save(docUserName);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the message only when ShowStackTrace is on. The
                    // exception is re-thrown only when StopWhenDocumentError is set, which ends
                    // the whole import. Otherwise the loop goes on to the next master row.
                    String stackTrace = (myOption.ShowStackTrace ? ex.StackTrace + "\n" : "");
                    String message = Localizer.GetString(UpgraderString.ErrorMessage, action, docNo, ex.Message, stackTrace);
                    WriteErrorLog(message);
                    if (myOption.StopWhenDocumentError) throw;
                }
            }
            // The completed state is reported only when the loop finishes without a re-thrown
            // error.
            SetProgressionAction(action, ActionCompleted);
        }

        /// <summary>
        /// Sets the shared fields of a purchase partial transfer detail in the same way as the
        /// debit note helper, but calls GetGSTTaxType with false and also copies MainItem.
        /// Transferable is read only when the source table has that column, because IndexOf returns
        /// -1 when it is missing, so a table without the column does not throw. UDF values are
        /// copied through CopyUDFFromPurchasePartialTransferDetail rather than into a DataRow.
        /// </summary>
        private void SetCommonPremierPurchaseTransferDetailFields(
            GeneralPurchasePartialTransferDetail docDetail, DataRow detailRow,
            DataRow masterRow, UDF.UDFColumn[] detailUDFColumns)
        {
            docDetail.MainItem = Convert.ToBoolean(detailRow["MainItem"]);
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            String discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0)
            {
                docDetail.Discount = discount;
            }
            String taxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
            if (taxType.Length > 0)
            {
                docDetail.TaxType = taxType;
            }
            else
            {
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            }
            if (detailRow.Table.Columns.IndexOf("Transferable") >= 0)
                docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            CopyUDFFromPurchasePartialTransferDetail(detailUDFColumns, detailRow, docDetail);
        }
    }
}
