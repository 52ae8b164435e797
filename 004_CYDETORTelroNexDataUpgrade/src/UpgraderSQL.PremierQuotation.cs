/*
 * Copies quotations from the Paradox tables QT3 and QTDTL3 into the SQL QT document table, one
 * source document at a time, in DocDate then DocNo order. Document numbers already in QT are
 * loaded once and skipped. Each remaining document's detail rows are read through ODBC, with an
 * OLE DB retry, and the header and details are written into a new Quotation from a shared
 * QuotationCommand. A source detail row becomes a subtotal line, a discount line or up to three
 * item lines, one per unit column, and the source Extension and ItemDiscount are split so the
 * pieces add back to the source amounts. After recalculation the tax may be adjusted to the source
 * GST, net total mismatches are logged, and the document is saved; per-document errors are logged
 * and then skipped or rethrown, depending on options.
 */
using System;
using System.Text;
using System.Data.Odbc;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using CYDETOR.TelroNex.Settings;
using ViolateCreditLimitEventHandler = CYDETOR.TelroNex.Invoicing.Sales.ViolateCreditLimitEventHandler;
using ViolateOverdueLimitEventHandler = CYDETOR.TelroNex.Invoicing.Sales.ViolateOverdueLimitEventHandler;


namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region Quotation

        /// <summary>
        /// Runs the whole quotation pass. Progress is reported as Upgrading before the loop and
        /// Completed after it; if StopWhenDocumentError causes a rethrow, the loop stops early and
        /// Completed is never reported.
        /// </summary>
        private void UpgradePremierQuotation()
        {
            string TableName = UpgradeQuotationName;

            // Master rows come back in DocDate then DocNo order, so documents are created and
            // saved in date order.
            DataTable atableQuotation = GetParadoxDocumentTable("SELECT * FROM QT3 ORDER BY DocDate, DocNo");

            // The detail command, table and adapter are built once and reused for every document.
            // The per-document code clears both the parameters and the table before each fill, so
            // only one DocKey parameter is bound and rows from the previous document do not carry
            // over.
            OdbcCommand adtlCmd = new OdbcCommand("SELECT * FROM QTDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable dtDtl = new DataTable();
            OdbcDataAdapter daDtl = new OdbcDataAdapter(adtlCmd);

            // Document numbers already in the target QT table are read once, before the loop, and
            // keyed by DocNo so that Rows.Find can test each source number. Numbers saved during
            // this run are not added, so the check only skips documents that existed when the pass
            // began.
            SqlCommand cmdUpgraded = new SqlCommand("SELECT DocNo FROM QT", myConn);
            DataTable dtUpgraded = new DataTable();
            SqlDataAdapter daUpgraded = new SqlDataAdapter(cmdUpgraded);
            daUpgraded.Fill(dtUpgraded);
            dtUpgraded.PrimaryKey = new DataColumn[] { dtUpgraded.Columns["DocNo"] };

            // UDF column lists for the master and detail tables are fetched once and passed to
            // every document and detail line.
            UDFColumn[] aUDF = myUDFUtil.GetUDF("QT");
            UDFColumn[] aUDFDtl = myUDFUtil.GetUDF("QTDTL");

            // A single command serves all documents: AddNew hands out each new quotation, and
            // Refresh is called after each one is filled.
            QuotationCommand command = QuotationCommand.Create(myDBSetting);

            int fCount = 1;
            int aCount = atableQuotation.Rows.Count;
            SetProgressionAction(TableName, ActionUpgrading);
            foreach (DataRow aRow in atableQuotation.Rows)
            {
                string DocNo = aRow["DocNo"].ToString();
                // fCount is post-incremented, so the first document reports position 1 of aCount.
                // The count advances even for documents that are skipped afterwards.
                ShowUpgradeProgress(aCount, fCount++, TableName + ":" + DocNo);

                // The number is logged before any work is done, so when a run stops, the last
                // number in the log shows which document was in progress.
                if (myOption.LogDocumentNo)
                {
                    WriteErrorLog(TableName + ":" + DocNo + "\n");
                }

                try
                {
                    // The continue inside the try moves straight to the next source row, and
                    // nothing is written for a document that is already present.
                    if (dtUpgraded.Rows.Find(DocNo) != null)
                    {
                        continue;
                    }

                    // The ODBC read is tried first. Any exception there falls, without logging, to
                    // a one-off OLE DB connection that runs the same query. If the OLE DB read
                    // fails too, its exception reaches the outer catch and the document is logged
                    // as an error.
                    try
                    {
                        adtlCmd.Parameters.Clear();
                        adtlCmd.Parameters.AddWithValue("DocKey", CYDETOR.Data.Convert.ToInt32(aRow["DocKey"]));
                        dtDtl.Clear();
                        daDtl.Fill(dtDtl);
                    }
                    catch
                    {
                        // The connection is opened for this document only and is closed and
                        // disposed in the finally block, whether or not the fill succeeds.
                        OleDbConnection conn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            conn.Open();
                            OleDbCommand cmd = new OleDbCommand("SELECT * FROM QTDTL3 WHERE DocKey=@DocKey", conn);
                            cmd.Parameters.AddWithValue("@DocKey", CYDETOR.Data.Convert.ToInt32(aRow["DocKey"]));
                            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                            dtDtl.Clear();
                            da.Fill(dtDtl);
                        }
                        finally
                        {
                            conn.Close();
                            conn.Dispose();
                        }
                    }

                    // The agent and terms are passed on before the quotation is built, using the
                    // same source columns that are later copied into Agent and DisplayTerm.
                    AddToSalesAgent(aRow[UpgradeAgentName].ToString());
                    AddToTerms(aRow["DisplayTerm"].ToString());
                    // Each quotation allows suspended accounts and has both its credit limit and
                    // overdue limit events wired to NoCreditControl before any header field is
                    // set.
                    Quotation quotation = command.AddNew();
                    quotation.IsAllowSuspendedAcc = true;
                    quotation.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                    quotation.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                    // The master row is kept so that PrintCount and Cancelled can be written to
                    // its columns directly.
                    DataRow aRowMaster = quotation.DataTableMaster.Rows[0];

                    // Net total recalculation is off while the header and detail lines are filled;
                    // the finally block below turns it back on even when a field assignment
                    // throws.
                    quotation.DisableCalcNetTotal();
                    string UserID = ConvertUserID(aRow["CreatedUserID"].ToString());

                    try
                    {
                        quotation.DocNo = CYDETOR.Data.Convert.ToDBString(aRow["DocNo"]);
                        // The date passes through ConvertToValidDBDateTime with the document label
                        // and the field name, the same pattern used for the exemption expiry date.
                        quotation.DocDate = ConvertToValidDBDateTime(TableName + ":" + DocNo, Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(aRow["DocDate"]));
                        quotation.DebtorCode = CYDETOR.Data.Convert.ToDBString(aRow["DebtorCode"]);
                        quotation.DebtorName = CYDETOR.Data.Convert.ToDBString(aRow["DebtorName"]);
                        quotation.Phone1 = CYDETOR.Data.Convert.ToDBString(aRow["Phone1"]);
                        quotation.Fax1 = CYDETOR.Data.Convert.ToDBString(aRow["Fax1"]);
                        quotation.Attention = CYDETOR.Data.Convert.ToDBString(aRow["Attention"]);
                        quotation.Ref = CYDETOR.Data.Convert.ToDBString(aRow["Ref"]);
                        quotation.Description = CYDETOR.Data.Convert.ToDBString(aRow["Description"]);
                        quotation.DisplayTerm = ConvertToDisplayTerm(aRow["DisplayTerm"]);
                        // Agent is assigned only when the source column has text; an empty source
                        // leaves the new quotation's default agent.
                        if (aRow[UpgradeAgentName].ToString().Length > 0)
                        {
                            quotation.Agent = CYDETOR.Data.Convert.ToDBString(aRow[UpgradeAgentName]);
                        }
                        // The branch is resolved from the debtor code together with the source
                        // branch name.
                        quotation.BranchCode = ConvertToBranchCode(aRow["DebtorCode"].ToString(), aRow["BranchName"].ToString());
                        quotation.InvAddr1 = CYDETOR.Data.Convert.ToDBString(aRow["InvAddr1"]);
                        quotation.InvAddr2 = CYDETOR.Data.Convert.ToDBString(aRow["InvAddr2"]);
                        quotation.InvAddr3 = CYDETOR.Data.Convert.ToDBString(aRow["InvAddr3"]);
                        quotation.InvAddr4 = CYDETOR.Data.Convert.ToDBString(aRow["InvAddr4"]);
                        quotation.DeliverAddr1 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverAddr1"]);
                        quotation.DeliverAddr2 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverAddr2"]);
                        quotation.DeliverAddr3 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverAddr3"]);
                        quotation.DeliverAddr4 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverAddr4"]);
                        quotation.DeliverPhone1 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverPhone1"]);
                        quotation.DeliverFax1 = CYDETOR.Data.Convert.ToDBString(aRow["DeliverFax1"]);
                        quotation.DeliverContact = CYDETOR.Data.Convert.ToDBString(aRow["DeliverContact"]);
                        quotation.SalesExemptionNo = CYDETOR.Data.Convert.ToDBString(aRow["ExemptNo"]);
                        quotation.SalesExemptionExpiryDate = ConvertToValidDBDateTime(TableName + ":" + DocNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), CYDETOR.Data.Convert.ToDBDateTime(aRow["ExpiryDate"]));
                        quotation.Validity = CYDETOR.Data.Convert.ToDBString(aRow["Validity"]);
                        quotation.DeliveryTerm = CYDETOR.Data.Convert.ToDBString(aRow["DeliveryTerm"]);
                        quotation.PaymentTerm = CYDETOR.Data.Convert.ToDBString(aRow["PaymentTerm"]);
                        quotation.YourRef = CYDETOR.Data.Convert.ToDBString(aRow["YourRef"]);
                        quotation.CC = CYDETOR.Data.Convert.ToDBString(aRow["CC"]);
                        // A source currency equal to OldLocalCurrency is remapped to the local
                        // currency code at a rate of exactly 1, and the source rate is ignored.
                        // Any other currency keeps its code, and its rate is rounded to currency
                        // rate precision.
                        if (aRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            quotation.CurrencyCode = myLocalCurrencyCode;
                            quotation.CurrencyRate = decimal.One;
                        }
                        else
                        {
                            quotation.CurrencyCode = CYDETOR.Data.Convert.ToDBString(aRow["CurrencyCode"]);
                            quotation.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(aRow["CurrencyRate"]);
                        }
                        quotation.Note = CYDETOR.Data.Convert.ToDBString(aRow["Note"]);
                        quotation.Remark1 = CYDETOR.Data.Convert.ToDBString(aRow["Remark1"]);
                        quotation.Remark2 = CYDETOR.Data.Convert.ToDBString(aRow["Remark2"]);
                        quotation.Remark3 = CYDETOR.Data.Convert.ToDBString(aRow["Remark3"]);
                        quotation.Remark4 = CYDETOR.Data.Convert.ToDBString(aRow["Remark4"]);
                        // These two columns are written on the master row itself rather than
                        // through quotation properties; Cancelled is converted to boolean text.
                        aRowMaster["PrintCount"] = CYDETOR.Data.Convert.ToInt16(aRow["PrintCount"]);
                        aRowMaster["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(aRow["Cancelled"]);
                        // Every upgraded quotation is marked transferable, and its approval user
                        // is the converted creator ID.
                        quotation.Transferable = true;
                        quotation.ApprovalUserID = UserID;
                        quotation.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(aRow["ExternalLink"]);
                        quotation.RefDocNo = CYDETOR.Data.Convert.ToDBString(aRow["RefDocNo"]);
                        quotation.CanSync = CYDETOR.Data.Convert.ToBoolean(aRow["CanSync"]);

                        // UDF values are copied after all fixed header fields are set.
                        CopyUDFFromDataRow(aUDF, aRow, quotation.DataTableMaster.Rows[0]);

                        // Each source detail row is classified. CalcByPercent of exactly 100 with
                        // AddToSubTotal false becomes a subtotal line. A negative CalcByPercent
                        // with AddToSubTotal true becomes a discount line. Everything else becomes
                        // item lines.
                        foreach (DataRow dtlRow in dtDtl.Rows)
                        {
                            // CalcByPercent is rounded to percent precision before the exact
                            // comparison with 100.
                            decimal CalcByPercent = myDecimalSetting.RoundPercent(dtlRow["CalcByPercent"]);
                            bool AddToSubTotal = CYDETOR.Data.Convert.ToBoolean(dtlRow["AddToSubTotal"]);
                            if (CalcByPercent == 100 && !AddToSubTotal)
                            {
                                quotation.AddSubTotalDetail(9999);
                            }
                            else if (CalcByPercent < 0 && AddToSubTotal)
                            {
                                // The percent is negated so the discount line carries a positive
                                // value; a source of -10 becomes 10.
                                quotation.AddDiscountDetail(dtlRow["Description"].ToString(), -CalcByPercent, "", -1);
                            }
                            else
                            {
                                // Extension and ItemDiscount are the whole row's amounts, to be
                                // shared among the Qty, Qty1 and Qty2 lines. TotalExtension and
                                // TotalItemDiscount record what earlier lines have already taken,
                                // so the last line gets the remainder. ItemDiscount is negated, so
                                // a source of -5 becomes 5.
                                decimal Extension = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                                decimal TotalExtension = 0;
                                decimal ItemDiscount = -myDecimalSetting.RoundCurrency(dtlRow["ItemDiscount"]);
                                decimal TotalItemDiscount = 0;
                                decimal Qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                                decimal Qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                                decimal Qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                                decimal Rate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);
                                // QtyIsZero is true only when all three quantities are zero; such
                                // a row still produces a single line in the Qty region.
                                bool QtyIsZero = (Qty == 0) && (Qty1 == 0) && (Qty2 == 0);
                                decimal SmallestQty;
                                // For the ValnoLix source, the total in the smallest unit is worked
                                // out here and Qty2 is never used. For example, Qty 2 plus Qty1 3
                                // at a Rate1 of 12 gives SmallestQty 38.
                                if (myIsUpgradeValnoLix)
                                {
                                    SmallestQty = Qty + myDecimalSetting.RoundQuantity(Qty1 * Rate1);
                                }
                                else
                                {
                                    // Other sources supply the smallest-unit total in their own
                                    // SmallestQty column.
                                    SmallestQty = myDecimalSetting.RoundQuantity(dtlRow["SmallestQty"]);
                                }

                                #region Qty

                                // The base-unit line is created when Qty is positive or when every
                                // quantity is zero, so a row with no quantities is kept as one
                                // line rather than dropped.
                                if (Qty > 0 || QtyIsZero)
                                {
                                    QuotationDetail tableDtl = quotation.AddDetail();
                                    SetCommonPremierQTDetailFields(tableDtl, dtlRow, aRow, aUDFDtl);

                                    // A code not found in myItemUOMTable is cleared, and the line
                                    // then keeps the source UOM as UserUOM text; a known code
                                    // takes its UOM from that table instead of from the source.
                                    if (tableDtl.ItemCode != DBNull.Value)
                                    {
                                        DataRow itemRow = myItemUOMTable.Rows.Find(tableDtl.ItemCode.ToString());
                                        if (itemRow == null)
                                        {
                                            tableDtl.ItemCode = DBNull.Value;
                                        }
                                        else
                                        {
                                            tableDtl.UOM = CYDETOR.Data.Convert.ToDBString(itemRow["UOM"]);
                                        }
                                    }
                                    if (tableDtl.ItemCode == DBNull.Value)
                                    {
                                        tableDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM"]);
                                    }
                                    tableDtl.Qty = Qty;
                                    tableDtl.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice"]);

                                    // When myAddItemTaxToSubTotal is set, SubTotal and DiscountAmt
                                    // are not assigned here, and whatever the detail already holds
                                    // is counted. Otherwise the line takes its share of Extension
                                    // by quantity: Qty 2 out of SmallestQty 50 with Extension 500
                                    // gives 20. A SmallestQty of zero or less gives the whole
                                    // Extension and discount to this line.
                                    if (!myAddItemTaxToSubTotal)
                                    {
                                        if (SmallestQty > 0)
                                        {
                                            tableDtl.SubTotal = Qty / SmallestQty * Extension;
                                            tableDtl.DiscountAmt = Qty / SmallestQty * ItemDiscount;
                                        }
                                        else
                                        {
                                            tableDtl.SubTotal = Extension;
                                            tableDtl.DiscountAmt = ItemDiscount;
                                        }
                                    }

                                    // For a row that has only a base quantity,
                                    // AlwaysUseOldSubTotal replaces the computed share with the
                                    // source Extension rounded to currency, overriding the branch
                                    // above.
                                    if (Option.AlwaysUseOldSubTotal && Qty1 == 0 && Qty2 == 0)
                                    {
                                        tableDtl.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["Extension"]);
                                    }

                                    // The running totals start from this line's amounts, so the
                                    // Qty1 and Qty2 lines can compute remainders.
                                    TotalExtension += tableDtl.SubTotal;
                                    TotalItemDiscount += tableDtl.DiscountAmt;

                                    // The old DtlKey is mapped to the new one with Qty when the
                                    // new line has no Rate, and with SmallestQty otherwise; the
                                    // Qty1 and Qty2 lines repeat the same choice.
                                    if (tableDtl.Rate == DBNull.Value)
                                    {
                                        AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.Qty);
                                    }
                                    else
                                    {
                                        AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.SmallestQty);
                                    }
                                }

                                #endregion

                                #region Qty1

                                if (Qty1 > 0)
                                {
                                    DBString uom;
                                    // A Rate1 of 1 or 0 looks up the base unit (index 0); any
                                    // other rate looks up unit index 1 by the UOM1 name.
                                    if (Rate1 == decimal.One || Rate1 == decimal.Zero)
                                    {
                                        uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                    }
                                    else
                                    {
                                        uom = GetUOM(dtlRow["ItemCode"].ToString(), 1, dtlRow["UOM1"].ToString());
                                    }
                                    // With no matching UOM, no line is made and a message is
                                    // logged. This line's share of Extension is then not written,
                                    // unless a Qty2 line follows and takes it as part of its
                                    // remainder.
                                    if (uom != DBNull.Value)
                                    {
                                        QuotationDetail tableDtl = quotation.AddDetail();
                                        SetCommonPremierQTDetailFields(tableDtl, dtlRow, aRow, aUDFDtl);
                                        if (tableDtl.ItemCode != DBNull.Value)
                                        {
                                            tableDtl.UOM = uom;
                                        }
                                        else
                                        {
                                            tableDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM1"]);
                                        }
                                        tableDtl.Qty = Qty1;
                                        // A positive UnitPrice1 is used as it is. Otherwise the
                                        // base UnitPrice is scaled by Rate1, so 4.00 at a Rate1 of
                                        // 12 gives 48.00 before rounding. When both are missing,
                                        // the price is left unset.
                                        if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                                        {
                                            tableDtl.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice1"]);
                                        }
                                        else if (dtlRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal UnitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * Rate1);
                                            tableDtl.UnitPrice = UnitPrice;
                                        }

                                        // The Qty1 line takes the remainder when no Qty2 line will
                                        // follow, which is always the case for ValnoLix, so the
                                        // lines sum to Extension. For example, 380 minus 20 gives
                                        // 360.
                                        if (myIsUpgradeValnoLix || Qty2 == 0)
                                        {
                                            tableDtl.SubTotal = Extension - TotalExtension;
                                            TotalExtension += tableDtl.SubTotal;
                                            tableDtl.DiscountAmt = ItemDiscount - TotalItemDiscount;
                                            TotalItemDiscount += tableDtl.DiscountAmt;
                                        }
                                        else if (SmallestQty > 0)
                                        {
                                            // When a Qty2 line will follow, Qty1 takes a share
                                            // weighted by its smallest-unit count: with Qty1 3,
                                            // Rate1 12, SmallestQty 50 and Extension 500, 36/50 of
                                            // 500 gives 360. When SmallestQty is zero or less,
                                            // neither amount is set.
                                            tableDtl.SubTotal = Qty1 * Rate1 / SmallestQty * Extension;
                                            TotalExtension += tableDtl.SubTotal;

                                            tableDtl.DiscountAmt = Qty1 * Rate1 / SmallestQty * ItemDiscount;
                                            TotalItemDiscount += tableDtl.DiscountAmt;
                                        }

                                        if (tableDtl.Rate == DBNull.Value)
                                        {
                                            AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.Qty);
                                        }
                                        else
                                        {
                                            AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.SmallestQty);
                                        }
                                    }
                                    else
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, TableName, DocNo, dtlRow["ItemCode"].ToString()));
                                    }
                                }

                                #endregion

                                #region Qty2

                                // Qty2 lines are never made for the ValnoLix source. Rate2 selects
                                // the unit the same way Rate1 does, using index 2 and the UOM2
                                // name.
                                if (!myIsUpgradeValnoLix && Qty2 > 0)
                                {
                                    DBString uom;
                                    decimal Rate2 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate2"]);
                                    if (Rate2 == decimal.One || Rate2 == decimal.Zero)
                                    {
                                        uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                                    }
                                    else
                                    {
                                        uom = GetUOM(dtlRow["ItemCode"].ToString(), 2, dtlRow["UOM2"].ToString());
                                    }
                                    if (uom != DBNull.Value)
                                    {
                                        QuotationDetail tableDtl = quotation.AddDetail();
                                        SetCommonPremierQTDetailFields(tableDtl, dtlRow, aRow, aUDFDtl);
                                        if (tableDtl.ItemCode != DBNull.Value)
                                        {
                                            tableDtl.UOM = uom;
                                        }
                                        else
                                        {
                                            tableDtl.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM2"]);
                                        }
                                        tableDtl.Qty = Qty2;
                                        // The price falls back the same way as for Qty1: a
                                        // positive UnitPrice2, else the base UnitPrice scaled by
                                        // Rate2, else unset.
                                        if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                                        {
                                            tableDtl.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(dtlRow["UnitPrice2"]);
                                        }
                                        else if (dtlRow["UnitPrice"] != DBNull.Value)
                                        {
                                            decimal UnitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * Rate2);
                                            tableDtl.UnitPrice = UnitPrice;
                                        }

                                        // The Qty2 line always takes the remainder, so all lines
                                        // of the row sum to the source Extension: continuing the
                                        // example, 500 minus 20 and 360 leaves 120. The running
                                        // totals are not updated because no line follows.
                                        tableDtl.SubTotal = Extension - TotalExtension;
                                        tableDtl.DiscountAmt = ItemDiscount - TotalItemDiscount;

                                        if (tableDtl.Rate == DBNull.Value)
                                        {
                                            AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.Qty);
                                        }
                                        else
                                        {
                                            AddToPartialMapTable("QT", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), tableDtl.DtlKey, tableDtl.SmallestQty);
                                        }
                                    }
                                    else
                                    {
                                        WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, TableName, DocNo, dtlRow["ItemCode"].ToString()));
                                    }
                                }
                                #endregion
                            }
                        }

                        // Footer amounts and percents are copied only when ImportSalesFooter is
                        // on; each null source column leaves the matching footer value untouched.
                        if (myOption.ImportSalesFooter)
                        {
                            if (aRow["DiscountPercent"] != DBNull.Value)
                            {
                                quotation.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(aRow["DiscountPercent"]);
                            }
                            if (aRow["DiscountAmt"] != DBNull.Value)
                            {
                                quotation.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aRow["DiscountAmt"]);
                            }
                            if (aRow["SalesTaxPercent"] != DBNull.Value)
                            {
                                quotation.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(aRow["SalesTaxPercent"]);
                            }
                            if (aRow["SalesTaxAmt"] != DBNull.Value)
                            {
                                quotation.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aRow["SalesTaxAmt"]);
                            }
                            if (aRow["MiscChargePercent"] != DBNull.Value)
                            {
                                quotation.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(aRow["MiscChargePercent"]);
                            }
                            if (aRow["MiscChargeAmt"] != DBNull.Value)
                            {
                                quotation.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(aRow["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // These run whether or not filling succeeded. If filling threw, the
                        // exception still goes on to the outer catch afterwards, and the quotation
                        // is not saved.
                        command.Refresh();
                        quotation.EnableCalcNetTotal();
                    }

                    // With recalculation back on, quotation.Tax holds the computed tax. When the
                    // source GST differs from it by a nonzero amount no larger than 0.06, the
                    // source value replaces it: a source of 6.03 against a computed 6.00 is taken,
                    // while a gap of 0.10 leaves the computed tax.
                    if (myHasGST)
                    {
                        decimal tax = CYDETOR.Data.Convert.ToDecimal(aRow["GST"]) - quotation.Tax;
                        if (tax != 0 && System.Math.Abs(tax) <= new decimal(6, 0, 0, false, 2))
                        {
                            quotation.Tax = CYDETOR.Data.Convert.ToDecimal(aRow["GST"]);
                        }
                    }
                    // A different net total is only logged; the document is still saved with the
                    // recalculated total.
                    decimal NetTotal = myDecimalSetting.RoundCurrency(aRow["NetTotal"]);
                    if (quotation.NetTotal != NetTotal)
                    {
                        string ErrorMsg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, TableName, DocNo, quotation.NetTotal.ToString(), NetTotal.ToString());
                        WriteErrorLog(ErrorMsg);
                    }

                    // The save uses the converted creator ID, the same value that was set as
                    // ApprovalUserID.
                    quotation.Save(UserID);
                }
                catch (Exception e)
                {
                    // The stack trace is included only when ShowStackTrace is set. After logging,
                    // the loop moves to the next document unless StopWhenDocumentError is set, in
                    // which case the original exception is rethrown and the rest of the pass is
                    // abandoned.
                    string StackTrace = myOption.ShowStackTrace ? e.StackTrace + "\n" : "";
                    string errMsg = Localizer.GetString(UpgraderString.ErrorMessage, TableName, DocNo, e.Message, StackTrace);
                    WriteErrorLog(errMsg);
                    if (myOption.StopWhenDocumentError)
                    {
                        throw;
                    }
                }

            }
            SetProgressionAction(TableName, ActionCompleted);
        }
        #endregion
    }
}
