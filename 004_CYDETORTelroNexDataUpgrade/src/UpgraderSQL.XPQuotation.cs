/*
 * Copies quotation documents from the source tables QT2 (master) and QTDTL2 (lines), read through
 * myParadoxConn, into the target database's QT documents through QuotationCommand.
 * UpgradeXPQuotation first loads the DocNo values already in QT and skips any source document
 * whose number is among them. For every other master row it fetches the detail lines, fills a new
 * quotation field by field with net-total calculation switched off, then turns calculation back
 * on, adjusts small tax rounding gaps against the source GST total, logs any net-total difference
 * and saves. A failing document is logged and either skipped or rethrown, depending on
 * StopWhenDocumentError.
 */
using CYDETOR.TelroNex.Invoicing.Sales.Quotation;
using System;
using System.Data;
using System.Data.Odbc;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {

        /// <summary>
        /// Progress is reported in phases: SetProgressionAction marks the start and end of the
        /// whole run, and ShowUpgradeProgress reports each document in between.
        /// </summary>
        private void UpgradeXPQuotation()
        {
            var lName = UpgradeQuotationName;

            // Masters come in date order, then by number, so documents are created
            // chronologically; QTKey is the value that links each master to its QTDTL2 lines.
            var lQUOTATION = GetParadoxDocumentTable("SELECT * FROM QT2 ORDER BY QTDate, QTNo");
            var lQUOTATIONDETAIL = new DataTable();
            // The command, adapter and lQUOTATIONDETAIL table are created once and reused for
            // every document; ODBC binds the ? placeholder by position, so the parameter's name
            // plays no part in matching.
            var lXPCmd = new OdbcCommand("SELECT * FROM QTDTL2 WHERE QTKey=? ORDER BY Seq", myParadoxConn);
            var lXPAdapter = new OdbcDataAdapter(lXPCmd);
            var lCmd = new System.Data.SqlClient.SqlCommand("SELECT DocNo FROM QT", myConn);
            var lDT = new DataTable();
            var lAdapter = new System.Data.SqlClient.SqlDataAdapter(lCmd);
            lAdapter.Fill(lDT);
            // Making DocNo the primary key is what lets Rows.Find at the skip check look numbers
            // up; the table is filled once before the loop, so documents saved during this run are
            // not added to it.
            lDT.PrimaryKey = new DataColumn[] { lDT.Columns["DocNo"] };

            // Master and detail UDF definitions are fetched once and passed to CopyUDFFromDataRow
            // for every document and line.
            var lUDF = myUDFUtil.GetUDF("QT");
            var lDetailUDF = myUDFUtil.GetUDF("QTDTL");

            QuotationCommand lQuotationCmd;
            lQuotationCmd = QuotationCommand.Create(myDBSetting);

            // Starts at 1 and is post-incremented, so the first document reports as 1 of
            // lTotalDocCount.
            int lDocCount = 1;
            int lTotalDocCount = lQUOTATION.Rows.Count;

            //分段执行进度信息
            SetProgressionAction(lName, ActionUpgrading);

            foreach (DataRow lRow in lQUOTATION.Rows)
            {
                var lDocNo = lRow["QTNo"].ToString();
                ShowUpgradeProgress(lTotalDocCount, lDocCount++, lName + ":" + lDocNo);

                //记录单号信息
                if (this.myOption.LogDocumentNo)
                {
                    // Written before any processing, so the log shows which document was started
                    // last if the run stops.
                    WriteErrorLog(lName + ":" + lDocNo + "\n");
                }

                try
                {
                    // A number already in QT skips the document entirely; continue inside the try
                    // bypasses the build and the save.
                    if (lDT.Rows.Find(lDocNo) != null)
                    {
                        continue;
                    }

                    try
                    {
                        // Parameters are cleared first because the same command is reused; without
                        // this a second QTKey parameter would pile up each iteration.
                        lXPCmd.Parameters.Clear();
                        lXPCmd.Parameters.AddWithValue("QTKey", CYDETOR.Data.Convert.ToInt32(lRow["QTKey"]));
                        // The shared table must be emptied before Fill, or lines from the previous
                        // document would be attached to this one.
                        lQUOTATIONDETAIL.Clear();
                        lXPAdapter.Fill(lQUOTATIONDETAIL);
                    }
                    catch
                    {
                        // If the ODBC fill throws, the same query is rerun on a fresh OleDb
                        // connection with a named @QTKey parameter, and that connection is closed
                        // and disposed in finally; if this also throws, the outer catch logs the
                        // document as an error.
                        var lConn = new System.Data.OleDb.OleDbConnection(this.myOleDbConnString);
                        try
                        {
                            lConn.Open();
                            var lCmdLine = new System.Data.OleDb.OleDbCommand("SELECT * FROM QTDTL2 WHERE QTKey=@QTKey ORDER BY Seq", lConn);
                            lCmdLine.Parameters.AddWithValue("@QTKey", CYDETOR.Data.Convert.ToInt32(lRow["QTKey"]));
                            var lAdapterLine = new System.Data.OleDb.OleDbDataAdapter(lCmdLine);
                            lQUOTATIONDETAIL.Clear();
                            lAdapterLine.Fill(lQUOTATIONDETAIL);
                        }
                        finally
                        {
                            lConn.Close();
                            lConn.Dispose();
                        }
                    }
                    //是否需要添加新的Table
                    this.AddToSalesAgent(lRow[UpgradeAgentName].ToString());
                    // Both calls receive the raw source values before the document is built, and
                    // they run even when those values are empty.
                    this.AddToTerms(lRow["DisplayTerm"].ToString());

                    //Add Document
                    var lQuotation = lQuotationCmd.AddNew();
                    // Suspended accounts are allowed and both credit and overdue limit events are
                    // routed to NoCreditControl while the document is imported.
                    lQuotation.SetSubTotalToNullWhenAllNull = false;
                    lQuotation.IsAllowSuspendedAcc = true;
                    lQuotation.ViolateCreditLimitEvent += NoCreditControl;
                    lQuotation.ViolateOverdueLimitEvent += NoCreditControl;

                    var lRowMaster = lQuotation.DataTableMaster.Rows[0];
                    // Paired with EnableCalcNetTotal in the finally below, so totals are not
                    // recalculated on every assignment and are re-enabled even if filling throws.
                    lQuotation.DisableCalcNetTotal();
                    // Becomes true only when some line takes the GST tax type from GSTOption while
                    // the master GST is above zero; it triggers the tax adjustment after the fill.
                    bool lSimpleTax = false;
                    // Converted outside the try so the value is still available for Save at the
                    // end.
                    var lCreatedUserID = ConvertUserID(lRow["CreatedUserID"].ToString());
                    try
                    {
                        lQuotation.DocNo = CYDETOR.Data.Convert.ToDBString(lRow["QTNo"]);
                        // ConvertToValidDBDateTime receives the document label and the localized
                        // field name along with the raw date.
                        lQuotation.DocDate = ConvertToValidDBDateTime(lName + ":" + lDocNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(lRow["QTDate"]));
                        lQuotation.DebtorCode = CYDETOR.Data.Convert.ToDBString(lRow["DebtorCode"]);
                        lQuotation.DebtorName = CYDETOR.Data.Convert.ToDBString(lRow["DebtorName"]);
                        lQuotation.Phone1 = CYDETOR.Data.Convert.ToDBString(lRow["Phone1"]);
                        lQuotation.Fax1 = CYDETOR.Data.Convert.ToDBString(lRow["Fax1"]);
                        lQuotation.Attention = CYDETOR.Data.Convert.ToDBString(lRow["Attention"]);
                        lQuotation.Ref = CYDETOR.Data.Convert.ToDBString(lRow["Ref"]);
                        lQuotation.Description = CYDETOR.Data.Convert.ToDBString(lRow["Description"]);
                        lQuotation.DisplayTerm = this.ConvertToDisplayTerm(lRow["DisplayTerm"]);
                        // Agent is assigned only for a non-empty source agent; otherwise it keeps
                        // the value AddNew gave it.
                        if (lRow[UpgradeAgentName].ToString().Length > 0)
                        {
                            lQuotation.Agent = CYDETOR.Data.Convert.ToDBString(lRow[UpgradeAgentName]);
                        }
                        lQuotation.BranchCode = this.ConvertToBranchCode(
                            lRow["DebtorCode"].ToString(),
                            lRow["BranchName"].ToString());
                        lQuotation.InvAddr1 = CYDETOR.Data.Convert.ToDBString(lRow["InvAddr1"]);
                        lQuotation.InvAddr2 = CYDETOR.Data.Convert.ToDBString(lRow["InvAddr2"]);
                        lQuotation.InvAddr3 = CYDETOR.Data.Convert.ToDBString(lRow["InvAddr3"]);
                        lQuotation.InvAddr4 = CYDETOR.Data.Convert.ToDBString(lRow["InvAddr4"]);
                        lQuotation.DeliverAddr1 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverAddr1"]);
                        lQuotation.DeliverAddr2 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverAddr2"]);
                        lQuotation.DeliverAddr3 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverAddr3"]);
                        lQuotation.DeliverAddr4 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverAddr4"]);
                        lQuotation.DeliverPhone1 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverPhone1"]);
                        lQuotation.DeliverFax1 = CYDETOR.Data.Convert.ToDBString(lRow["DeliverFax1"]);
                        lQuotation.DeliverContact = CYDETOR.Data.Convert.ToDBString(lRow["DeliverContact"]);
                        lQuotation.SalesExemptionNo = CYDETOR.Data.Convert.ToDBString(lRow["ExemptNo"]);
                        lQuotation.SalesExemptionExpiryDate = this.ConvertToValidDBDateTime(lName + ":" + lDocNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), CYDETOR.Data.Convert.ToDBDateTime(lRow["ExpiryDate"]));
                        // A source currency equal to OldLocalCurrency maps to the target's local
                        // currency at rate 1; any other code is kept, and its rate is rounded to
                        // currency-rate precision.
                        if (lRow["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            lQuotation.CurrencyCode = this.myLocalCurrencyCode;
                            lQuotation.CurrencyRate = 1m;
                        }
                        else
                        {
                            lQuotation.CurrencyCode = CYDETOR.Data.Convert.ToDBString(lRow["CurrencyCode"]);
                            lQuotation.CurrencyRate = this.myDecimalSetting.RoundToCurrencyRateDBDecimal(lRow["CurrencyRate"]);
                        }
                        lQuotation.Note = CYDETOR.Data.Convert.ToDBString(lRow["Note"]);
                        // PrintCount and Cancelled are written straight to the master row rather
                        // than through properties, with Cancelled converted by ToBooleanText.
                        lRowMaster["PrintCount"] = CYDETOR.Data.Convert.ToInt16(lRow["PrintCount"]);
                        lRowMaster["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(lRow["Cancelled"]);
                        lQuotation.Transferable = CYDETOR.Data.Convert.ToBoolean(lRow["Transferable"]);
                        lQuotation.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(lRow["ExternalLink"]);
                        lQuotation.RefDocNo = CYDETOR.Data.Convert.ToDBString(lRow["RefDocNo"]);
                        lQuotation.CanSync = CYDETOR.Data.Convert.ToBoolean(lRow["CanSync"]);
                        lQuotation.Validity = CYDETOR.Data.Convert.ToDBString(lRow["Validity"]);
                        lQuotation.DeliveryTerm = CYDETOR.Data.Convert.ToDBString(lRow["DeliveryTerm"]);
                        lQuotation.PaymentTerm = CYDETOR.Data.Convert.ToDBString(lRow["PaymentTerm"]);
                        lQuotation.YourRef = CYDETOR.Data.Convert.ToDBString(lRow["YourRef"]);
                        lQuotation.CC = CYDETOR.Data.Convert.ToDBString(lRow["CC"]);
                        lQuotation.ApprovalUserID = ConvertUserID(lRow["ApprovalUserID"].ToString());

                        this.CopyUDFFromDataRow(lUDF, lRow, lQuotation.DataTableMaster.Rows[0]);

                        //加入明细
                        foreach (DataRow lDetailRow in lQUOTATIONDETAIL.Rows)
                        {
                            var lDetail = lQuotation.AddDetail();
                            lDetail.Numbering = CYDETOR.Data.Convert.ToDBString(lDetailRow["Numbering"]);
                            lDetail.ItemCode = CYDETOR.Data.Convert.ToDBString(lDetailRow["ItemCode"]);
                            lDetail.Location = ConvertToLocation(lDetailRow["Location"]);
                            lDetail.Description = CYDETOR.Data.Convert.ToDBString(lDetailRow["Memo"]);
                            lDetail.FurtherDescription = CYDETOR.Data.Convert.ToDBString(lDetailRow["LongDescription"]);
                            // ConvertToProject receives the line's ProjNo and Job together with
                            // the master's ProjNo and Job.
                            lDetail.ProjNo = ConvertToProject(lDetailRow["ProjNo"], lDetailRow["Job"], lRow["ProjNo"], lRow["Job"]);

                            // A code missing from myItemUOMTable is cleared to DBNull, leaving a
                            // non-item line; a known code takes its UOM from that table, while the
                            // source UOM goes to UserUOM.
                            if (lDetail.ItemCode != DBNull.Value)
                            {
                                var lItemRow = myItemUOMTable.Rows.Find(lDetail.ItemCode.ToString());
                                if (lItemRow == null)
                                {
                                    lDetail.ItemCode = DBNull.Value;
                                }
                                else
                                {
                                    lDetail.UOM = CYDETOR.Data.Convert.ToDBString(lItemRow["UOM"]);
                                }
                            }
                            lDetail.UserUOM = CYDETOR.Data.Convert.ToDBString(lDetailRow["UOM"]);
                            lDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(lDetailRow["Qty"]);
                            lDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(lDetailRow["UnitPrice"]);
                            // An empty result from PreprocessDiscount leaves Discount at its
                            // default.
                            var lDiscount = PreprocessDiscount(lDetailRow["Discount"].ToString());
                            if (lDiscount.Length > 0)
                            {
                                lDetail.Discount = lDiscount;
                            }
                            lDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(lDetailRow["ItemDiscount"]);
                            // The GSTOption tax type is used only when it is non-empty and the
                            // master GST is positive; otherwise the line keeps its own TaxType
                            // column.
                            var lTaxType = this.GetGSTTaxType(lDetailRow["GSTOption"].ToString(), CYDETOR.Data.Convert.ToDecimal(lRow["GSTRate"]), true);
                            if (lTaxType.Length > 0 && CYDETOR.Data.Convert.ToDecimal(lRow["GST"]) > 0)
                            {
                                lDetail.TaxType = lTaxType;
                                lSimpleTax = true;
                            }
                            else
                            {
                                lDetail.TaxType = CYDETOR.Data.Convert.ToDBString(lDetailRow["TaxType"]);
                            }
                            lDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(lDetailRow["Extension"]);
                            lDetail.PrintOut = CYDETOR.Data.Convert.ToBoolean(lDetailRow["PrintOut"]);

                            this.CopyUDFFromDataRow(lDetailUDF, lDetailRow, lDetail.DetailRow);
                        }

                        //三个footer
                        if (this.myOption.ImportSalesFooter)
                        {
                            // Footers are copied only when ImportSalesFooter is on, and each
                            // parameter or amount only when its source field is not DBNull.
                            if (lRow["DiscountPercent"] != DBNull.Value)
                            {
                                lQuotation.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(lRow["DiscountPercent"]);
                            }
                            if (lRow["DiscountAmt"] != DBNull.Value)
                            {
                                lQuotation.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(lRow["DiscountAmt"]);
                            }
                            if (lRow["SalesTaxPercent"] != DBNull.Value)
                            {
                                lQuotation.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(lRow["SalesTaxPercent"]);
                            }
                            if (lRow["SalesTaxAmt"] != DBNull.Value)
                            {
                                lQuotation.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(lRow["SalesTaxAmt"]);
                            }
                            if (lRow["MiscChargePercent"] != DBNull.Value)
                            {
                                lQuotation.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(lRow["MiscChargePercent"]);
                            }
                            if (lRow["MiscChargeAmt"] != DBNull.Value)
                            {
                                lQuotation.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(lRow["MiscChargeAmt"]);
                            }
                        }
                    }
                    finally
                    {
                        // Refresh runs before EnableCalcNetTotal in finally, so recalculation is
                        // restored even when filling failed.
                        lQuotationCmd.Refresh();
                        lQuotation.EnableCalcNetTotal();
                    }

                    //Single Taxable
                    if (lSimpleTax)
                    {
                        decimal lTotalTax = CYDETOR.Data.Convert.ToDecimal(lRow["GST"]);
                        // Example: source GST 10.00 and computed Tax 10.03 give a difference of
                        // 0.03, below 0.06. Walking up from the last line, each line's new tax is
                        // its Tax minus 0.03. The first line where that lies between 0 and its
                        // SubTotal takes it, document Tax becomes 10.00 and the loop stops. A zero
                        // difference, or one of 0.06 or more, is left unchanged.
                        decimal lDifference = Math.Abs(lTotalTax - (decimal)lQuotation.Tax);
                        if (lDifference != 0 && lDifference < 0.06m)
                        {
                            for (int lIndex = lQuotation.DataTableDetail.Rows.Count - 1; lIndex >= 0; lIndex--)
                            {
                                DataRow lDetailRow = lQuotation.DataTableDetail.Rows[lIndex];
                                decimal lTax = CYDETOR.Data.Convert.ToDecimal(lDetailRow["Tax"]) + lTotalTax - (decimal)lQuotation.Tax;
                                if (lTax >= 0 && lTax <= CYDETOR.Data.Convert.ToDecimal(lDetailRow["SubTotal"]))
                                {
                                    lDetailRow["Tax"] = lTax;
                                    lQuotation.Tax = lTotalTax;
                                    break;
                                }
                            }
                        }
                    }

                    //一般都是没有修改的
                    var lNetTotal = myDecimalSetting.RoundCurrency(lRow["QTAmt"]);
                    if ((decimal)lQuotation.NetTotal != lNetTotal)
                    {
                        string lMsg = CYDETOR.Localization.Localizer.GetString(
                            UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal,
                            lName,
                            lDocNo,
                            lQuotation.NetTotal.ToString(),
                            lNetTotal.ToString());
                        WriteErrorLog(lMsg);
                    }

                    // Saved under the converted creator ID.
                    lQuotation.Save(lCreatedUserID);
                }
                catch (Exception exc)
                {
                    // The stack trace is added to the message only when ShowStackTrace is set.
                    string stackTrace = this.myOption.ShowStackTrace ? exc.StackTrace + "\n" : "";
                    string lErrMessage = CYDETOR.Localization.Localizer.GetString(UpgraderString.ErrorMessage, lName, lDocNo, exc.Message, stackTrace);
                    WriteErrorLog(lErrMessage);
                    // A bare throw keeps the original stack and leaves the loop, so later
                    // documents and the ActionCompleted progress call are skipped.
                    if (this.myOption.StopWhenDocumentError) throw;
                }
            }
            //分段执行进度信息
            SetProgressionAction(lName, ActionCompleted);
        }
    }
}
