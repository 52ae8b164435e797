/*
 * Copies sales orders from the old SO2 and SODTL2 tables into new sales order documents, one saved
 * document per source order. All source orders are read first, and their numbers are checked
 * against a snapshot of the DocNo values already in SO. For each order, the detail lines are
 * fetched and the master fields are mapped. If the order came from a quotation, a full transfer is
 * tried first; otherwise the old lines are copied. Footers are then applied, small GST rounding
 * gaps are corrected and the net total is compared with the old amount before saving. Errors are
 * logged per document and can stop the run if the option asks for it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.UDF;
using System.Diagnostics;
using Microsoft.Win32;
using System.Data.OleDb;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.Stock.StockReceive;
using CYDETOR.TelroNex.Invoicing.Sales.CashSale;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.DataUpgrade
{
	public partial class UpgraderSQL : Upgrader
	{
        /// <summary>
        /// Runs as one pass over every source order, reporting progress and logging each document.
        /// A failure in one order is caught inside the loop, so the remaining orders continue
        /// unless StopWhenDocumentError makes the error propagate.
        /// </summary>
        private void UpgradeXPSalesOrder()
        {
            // Serves as the label for the progress display and as the prefix of every log entry
            // written for this upgrade.
            string upgradeAction = UpgradeSalesOrderName;
            // Rows come back ordered by date and then number, so documents are created and saved
            // in that order.
            DataTable masterTable = GetParadoxDocumentTable("SELECT * FROM SO2 ORDER BY SODate, SONo");

            // A single ODBC command with a positional "?" parameter is reused for every order; its
            // parameter is cleared and re-added for each master row.
            OdbcCommand paradoxDetailCommand = new OdbcCommand("SELECT * FROM SODTL2 WHERE SOKey=? ORDER BY Seq", myParadoxConn);
            // Shared by all iterations; it is cleared before each fill so one order's lines never
            // carry over into the next order.
            DataTable detailTable = new DataTable();
            OdbcDataAdapter detailAdapter = new OdbcDataAdapter(paradoxDetailCommand);

            // Loads every DocNo already in SO into memory, once, before the loop starts.
            SqlCommand sqlExistingDocNoCommand = new SqlCommand("SELECT DocNo FROM SO", myConn);
            DataTable existingDocNoTable = new DataTable();
            SqlDataAdapter existingDocNoAdapter = new SqlDataAdapter(sqlExistingDocNoCommand);
            existingDocNoAdapter.Fill(existingDocNoTable);
            // Setting DocNo as the primary key is what makes Rows.Find work. This is a snapshot,
            // so documents saved later in this run are not added to it.
            existingDocNoTable.PrimaryKey = new DataColumn[] { existingDocNoTable.Columns["DocNo"] };

            // Holds the user-defined column definitions for master and detail. CopyUDFFromDataRow
            // uses them to carry extra columns across.
            UDFColumn[] udfMasterArray = myUDFUtil.GetUDF("SO");
            UDFColumn[] udfDetailArray = myUDFUtil.GetUDF("SODTL");

            // Every new document in the run comes from this one command object through AddNew.
            SalesOrderCommand so = SalesOrderCommand.Create(myDBSetting);
            // The counter starts at 1 and is post-incremented, so the first progress call reports
            // 1 of totalCount. Skipped orders still advance the counter.
            int upgradeCount = 1;
            int totalCount = masterTable.Rows.Count;
            SetProgressionAction(upgradeAction, ActionUpgrading);

            foreach (DataRow oldMasterRecord in masterTable.Rows)
            {
                string docNo = oldMasterRecord["SONo"].ToString();
                ShowUpgradeProgress(totalCount, upgradeCount++, upgradeAction + ":" + docNo);
                // Logs the number before any processing, so a later crash can be traced to the
                // order being handled.
                if (myOption.LogDocumentNo)
                    WriteErrorLog(upgradeAction + ":" + docNo + "\n");

                try
                {
                    // An order whose number already exists is skipped without any log entry;
                    // continue moves straight to the next master row.
                    if (existingDocNoTable.Rows.Find(docNo) != null)
                        continue;

                    try
                    {
                        // Fetches this order's lines, ordered by Seq, through the shared ODBC
                        // command, matched on the integer SOKey.
                        paradoxDetailCommand.Parameters.Clear();
                        paradoxDetailCommand.Parameters.AddWithValue("SOKey", Convert.ToInt32(oldMasterRecord["SOKey"]));
                        detailTable.Clear();
                        detailAdapter.Fill(detailTable);
                    }
                    catch
                    {
                        // If the ODBC fill throws for any reason, the lines are re-read through a
                        // new OleDb connection with the named parameter @SOKey. If this fallback
                        // also fails, the outer catch logs the document as an error.
                        OleDbConnection odbcConn = new OleDbConnection(myOleDbConnString);
                        try
                        {
                            odbcConn.Open();
                            OleDbCommand odbcCommand = new OleDbCommand("SELECT * FROM SODTL2 WHERE SOKey=@SOKey ORDER BY Seq", odbcConn);
                            odbcCommand.Parameters.AddWithValue("@SOKey", Convert.ToInt32(oldMasterRecord["SOKey"]));
                            OleDbDataAdapter odbcAdapter = new OleDbDataAdapter(odbcCommand);
                            detailTable.Clear();
                            odbcAdapter.Fill(detailTable);
                        }
                        finally
                        {
                            // Because this runs in finally, the per-order OleDb connection is
                            // closed and disposed whether or not the fill succeeded.
                            odbcConn.Close();
                            odbcConn.Dispose();
                        }
                    }

                    // Passes the old agent and term values to these helpers before the document
                    // refers to them.
                    AddToSalesAgent(oldMasterRecord[UpgradeAgentName].ToString());
                    AddToTerms(oldMasterRecord["DisplayTerm"].ToString());

                    SalesOrder soDoc = so.AddNew();
                    soDoc.SetSubTotalToNullWhenAllNull = false;
                    soDoc.IsAllowSuspendedAcc = true;
                    // Both credit-limit and overdue-limit violations raised while building this
                    // document are routed to NoCreditControl.
                    soDoc.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
                    soDoc.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);

                    // masterRec is the document's single master row. It is written directly for
                    // fields set without a property, such as PrintCount and Cancelled.
                    DataRow masterRec = soDoc.DataTableMaster.Rows[0];
                    // Net total calculation stays off while fields and lines are filled in. It is
                    // switched back on after so.Refresh near the end.
                    soDoc.DisableCalcNetTotal();

                    soDoc.DocNo = Convert.ToDBString(oldMasterRecord["SONo"]);
                    // The context string, "action:docNo", lets the date helper say which document
                    // and field an invalid date came from.
                    soDoc.DocDate = this.ConvertToValidDBDateTime(upgradeAction + ":" + docNo, Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(oldMasterRecord["SODate"]));
                    soDoc.DebtorCode = Convert.ToDBString(oldMasterRecord["DebtorCode"]);
                    soDoc.DebtorName = Convert.ToDBString(oldMasterRecord["DebtorName"]);
                    soDoc.Phone1 = Convert.ToDBString(oldMasterRecord["Phone1"]);
                    soDoc.Fax1 = Convert.ToDBString(oldMasterRecord["Fax1"]);
                    soDoc.Attention = Convert.ToDBString(oldMasterRecord["Attention"]);
                    soDoc.Ref = Convert.ToDBString(oldMasterRecord["Ref"]);

                    soDoc.Description = Convert.ToDBString(oldMasterRecord["Description"]);
                    soDoc.DisplayTerm = ConvertToDisplayTerm(oldMasterRecord["DisplayTerm"]);
                    // The agent is assigned only when the old value is non-empty, so the document
                    // keeps its default agent otherwise.
                    if (oldMasterRecord[UpgradeAgentName].ToString().Length > 0)
                        soDoc.Agent = Convert.ToDBString(oldMasterRecord[UpgradeAgentName]);

                    // The branch is resolved from both the debtor code and the old branch name.
                    soDoc.BranchCode = ConvertToBranchCode(oldMasterRecord["DebtorCode"].ToString(), oldMasterRecord["BranchName"].ToString());
                    soDoc.InvAddr1 = Convert.ToDBString(oldMasterRecord["InvAddr1"]);
                    soDoc.InvAddr2 = Convert.ToDBString(oldMasterRecord["InvAddr2"]);
                    soDoc.InvAddr3 = Convert.ToDBString(oldMasterRecord["InvAddr3"]);
                    soDoc.InvAddr4 = Convert.ToDBString(oldMasterRecord["InvAddr4"]);
                    soDoc.DeliverAddr1 = Convert.ToDBString(oldMasterRecord["DeliverAddr1"]);
                    soDoc.DeliverAddr2 = Convert.ToDBString(oldMasterRecord["DeliverAddr2"]);
                    soDoc.DeliverAddr3 = Convert.ToDBString(oldMasterRecord["DeliverAddr3"]);
                    soDoc.DeliverAddr4 = Convert.ToDBString(oldMasterRecord["DeliverAddr4"]);
                    soDoc.DeliverPhone1 = Convert.ToDBString(oldMasterRecord["DeliverPhone1"]);
                    soDoc.DeliverFax1 = Convert.ToDBString(oldMasterRecord["DeliverFax1"]);
                    soDoc.DeliverContact = Convert.ToDBString(oldMasterRecord["DeliverContact"]);
                    soDoc.SalesExemptionNo = Convert.ToDBString(oldMasterRecord["ExemptNo"]);
                    soDoc.SalesExemptionExpiryDate = this.ConvertToValidDBDateTime(upgradeAction + ":" + docNo, Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), Convert.ToDBDateTime(oldMasterRecord["ExpiryDate"]));
                    // The old local currency code maps to the current local currency at rate 1.
                    // Any other code is kept as it is, with its rate rounded to the currency-rate
                    // precision.
                    if (oldMasterRecord["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        soDoc.CurrencyCode = myLocalCurrencyCode;
                        soDoc.CurrencyRate = 1;
                    }
                    else
                    {
                        soDoc.CurrencyCode = Convert.ToDBString(oldMasterRecord["CurrencyCode"]);
                        soDoc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(oldMasterRecord["CurrencyRate"]);
                    }
                    soDoc.Note = Convert.ToDBString(oldMasterRecord["Note"]);
                    masterRec["PrintCount"] = Convert.ToInt16(oldMasterRecord["PrintCount"]);
                    masterRec["Cancelled"] = Convert.ToBooleanText(oldMasterRecord["Cancelled"]);
                    soDoc.Transferable = Convert.ToBoolean(oldMasterRecord["Transferable"]);
                    // The converted user ID is kept until the final Save, which records it as the
                    // creator.
                    string createdUserID = ConvertUserID(oldMasterRecord["CreatedUserID"].ToString());

                    soDoc.ExternalLinkText = Convert.ToDBString(oldMasterRecord["ExternalLink"]);
                    soDoc.RefDocNo = Convert.ToDBString(oldMasterRecord["RefDocNo"]);
                    soDoc.CanSync = Convert.ToBoolean(oldMasterRecord["CanSync"]);
                    this.CopyUDFFromDataRow(udfMasterArray, oldMasterRecord, soDoc.DataTableMaster.Rows[0]);

                    // needImportDetails is cleared only when a quotation full transfer succeeds
                    // and its net total matches. isFullTransfer becomes true as soon as
                    // FullTransfer succeeds, and it stays true even if the lines are later rebuilt
                    // because the totals differ.
                    bool needImportDetails = true;
                    bool isFullTransfer = false;
                    string fromDocType = oldMasterRecord["From_DocType"].ToString();
                    string fromDocNo = oldMasterRecord["From_DocNo"].ToString();
                    // -1 means no quotation. A negative key from GetQuotationDocKey means the
                    // quotation was not found, so the order is logged and imported as a standalone
                    // document.
                    long quoDocKey = -1;
                    if (fromDocType == "Q" && fromDocNo.Length > 0)
                    {
                        quoDocKey = GetQuotationDocKey(fromDocNo);
                        if (quoDocKey < 0)
                            WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromQT_NotExistInSystem_ImportAsStandDoc, upgradeAction, docNo, fromDocNo));
                        else
                        {
                            try
                            {
                                soDoc.FullTransfer(new string[] { oldMasterRecord["From_DocNo"].ToString() }, default(TransferFrom), default(FullTransferOption), false);
                                // Turning calculation on and off again forces one recalculation,
                                // so NetTotal reflects the transferred lines before the comparison
                                // below.
                                soDoc.EnableCalcNetTotal();
                                soDoc.DisableCalcNetTotal();
                                isFullTransfer = true;

                                // If the rounded old SOAmt differs from the transferred total, the
                                // transferred lines are cleared. needImportDetails stays true, so
                                // the lines are rebuilt from detailTable with full-transfer
                                // markers.
                                decimal netTotal = myDecimalSetting.RoundCurrency(oldMasterRecord["SOAmt"]);
                                if ((decimal)soDoc.NetTotal != netTotal)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTransferredFromQT_NetTotalNotSame_ReimportDetails,
                                        upgradeAction, docNo, fromDocNo, soDoc.NetTotal.ToString(),
                                        myDecimalSetting.FormatCurrency(netTotal)));
                                    soDoc.DataTableDetail.Clear();
                                }
                                else
                                {
                                    // UDFs are matched by position: new line i gets the values of
                                    // old line i. The loop stops at the shorter of the two tables,
                                    // and any count mismatch is logged.
                                    if (udfDetailArray.Length > 0)
                                    {
                                        if (soDoc.DataTableDetail.Rows.Count != detailTable.Rows.Count)
                                            WriteErrorLog(Localizer.GetString(UpgraderString.DocNewDetailCountAndOldDetailCountNotSame, upgradeAction, docNo));
                                        for (int i = 0; i < soDoc.DataTableDetail.Rows.Count && i < detailTable.Rows.Count; ++i)
                                        {
                                            DataRow badDetailRecord = soDoc.DataTableDetail.Rows[i];
                                            DataRow oldReleventDetailRecord = detailTable.Rows[i];
                                            this.CopyUDFFromDataRow(udfDetailArray, oldReleventDetailRecord, badDetailRecord);
                                        }
                                    }

                                    // The master's PO number and order date are copied onto every
                                    // transferred line, with the date validated and converted to a
                                    // database object.
                                    foreach (DataRow detailRecord in soDoc.DataTableDetail.Rows)
                                    {
                                        detailRecord["YourPONo"] = oldMasterRecord["YourPONo"];
                                        detailRecord["YourPODate"] = Convert.ToDBObject(this.ConvertToValidDBDateTime(upgradeAction + ":" + docNo, Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(oldMasterRecord["OrderDate"])));
                                    }

                                    needImportDetails = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                // When the option is on, a failed transfer is logged and its lines
                                // cleared, so the old lines are imported instead. isFullTransfer
                                // may already be true if the exception came after FullTransfer.
                                // Otherwise the exception goes to the outer catch.
                                if (myOption.ImportAsNormalItemWhenFullTransferFails)
                                {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.DocFullTranferredFromQT_GetException, upgradeAction, docNo, fromDocNo, ex.Message));
                                    soDoc.DataTableDetail.Clear();
                                }
                                else
                                    throw;
                            }
                        }
                    }

                    // Set when at least one line takes its tax type from the GST conversion; it
                    // enables the GST rounding correction after recalculation.
                    bool specialProjectCode = false;
                    if (needImportDetails)
 					{
                        foreach (DataRow oldDetailRecord in detailTable.Rows)
                        {
                            SalesOrderDetail soDetail = soDoc.AddDetail();
                            soDetail.Numbering = Convert.ToDBString(oldDetailRecord["Numbering"]);
                            soDetail.ItemCode = Convert.ToDBString(oldDetailRecord["ItemCode"]);
                            // Each old line becomes a new detail line. PO data and the project
                            // come from the master, with detail project and job passed first to
                            // ConvertToProject.
                            soDetail.Location = ConvertToLocation(oldDetailRecord["Location"]);
                            soDetail.Description = Convert.ToDBString(oldDetailRecord["Memo"]);
                            soDetail.FurtherDescription = Convert.ToDBString(oldDetailRecord["LongDescription"]);

                            soDetail.YourPONo = Convert.ToDBString(oldMasterRecord["YourPONo"]);
                            soDetail.YourPODate = ConvertToValidDBDateTime(
                                Localizer.GetString(UpgraderString.DocAtItemCode, upgradeAction, docNo, oldDetailRecord["ItemCode"].ToString()),
                                Localizer.GetString(UpgraderString.YourPODate), Convert.ToDBDateTime(oldMasterRecord["OrderDate"]));

                            soDetail.ProjNo = ConvertToProject(oldDetailRecord["ProjNo"], oldDetailRecord["Job"],
                                oldMasterRecord["ProjNo"], oldMasterRecord["Job"]);

                            // An item code is kept only if myItemUOMTable holds it, and then the
                            // UOM is taken from that table. An unknown code is set to DBNull, and
                            // the line keeps its description and amounts.
                            if (soDetail.ItemCode != DBNull.Value)
                            {
                                DataRow itemUOMRow = myItemUOMTable.Rows.Find(soDetail.ItemCode.ToString());
                                if (itemUOMRow == null)
                                    soDetail.ItemCode = DBNull.Value;
                                else
                                    soDetail.UOM = Convert.ToDBString(itemUOMRow["UOM"]);
                            }

                            soDetail.UserUOM = Convert.ToDBString(oldDetailRecord["UOM"]);
                            soDetail.Qty = myDecimalSetting.RoundToQuantityDBDecimal(oldDetailRecord["Qty"]);
                            soDetail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(oldDetailRecord["UnitPrice"]);
                            // A discount is set only when the preprocessed string is non-empty, so
                            // an empty result leaves the document's default.
                            string discount = PreprocessDiscount(oldDetailRecord["Discount"].ToString());
                            if (discount.Length > 0)
                                soDetail.Discount = discount;
                            soDetail.DiscountAmt = myDecimalSetting.RoundToCurrencyDBDecimal(oldDetailRecord["ItemDiscount"]);
                            // The GST-derived tax type is used only when it is non-empty and the
                            // old master GST is above zero; otherwise the old TaxType is copied.
                            // For example, an order with GST 0 always keeps its old TaxType.
                            string taxType = GetGSTTaxType(oldDetailRecord["GSTOption"].ToString(), Convert.ToDecimal(oldMasterRecord["GSTRate"]), true);
                            if (taxType.Length > 0 && Convert.ToDecimal(oldMasterRecord["GST"]) > 0)
                            {
                                soDetail.TaxType = taxType;
                                specialProjectCode = true;
                            }
                            else
                                soDetail.TaxType = Convert.ToDBString(oldDetailRecord["TaxType"]);
                            // The old Extension value becomes the line subtotal, rounded to
                            // currency precision.
                            soDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(oldDetailRecord["Extension"]); 
                            soDetail.PrintOut = Convert.ToBoolean(oldDetailRecord["PrintOut"]);
                            // Lines rebuilt after a successful but mismatched transfer are still
                            // marked as coming from the quotation, using option '1', type "QT" and
                            // the list entry "QT" plus the quotation key.
                            if (isFullTransfer)
                            {
                                soDetail.DetailRow["FullTransferOption"] = '1';
                                soDetail.DetailRow["FromDocType"] = "QT";
                                soDetail.DetailRow["FromDocNo"] = fromDocNo;
                                soDetail.DetailRow["FullTransferFromDocList"] = "QT" + quoDocKey.ToString();
                            }
                            this.CopyUDFFromDataRow(udfDetailArray, oldDetailRecord, soDetail.DetailRow);
                        }
                    }

                    // Footer discount, tax and charge values are copied only with this option on,
                    // and each one only when the old field is not DBNull.
                    if (myOption.ImportSalesFooter)
                    {
                        if (oldMasterRecord["DiscountPercent"] != DBNull.Value)
                            soDoc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(oldMasterRecord["DiscountPercent"]);
                        if (oldMasterRecord["DiscountAmt"] != DBNull.Value)
                            soDoc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(oldMasterRecord["DiscountAmt"]);

                        if (oldMasterRecord["SalesTaxPercent"] != DBNull.Value)
                            soDoc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(oldMasterRecord["SalesTaxPercent"]);
                        if (oldMasterRecord["SalesTaxAmt"] != DBNull.Value)
                            soDoc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(oldMasterRecord["SalesTaxAmt"]);
                            
                        if (oldMasterRecord["MiscChargePercent"] != DBNull.Value)
                            soDoc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(oldMasterRecord["MiscChargePercent"]);
                        if (oldMasterRecord["MiscChargeAmt"] != DBNull.Value)
                            soDoc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(oldMasterRecord["MiscChargeAmt"]);
                    }

                    // After the refresh, re-enabling the calculation recomputes Tax and NetTotal
                    // from the lines and footers set above.
                    so.Refresh();
                    soDoc.EnableCalcNetTotal();
                    if (specialProjectCode)
                    {
                        decimal taxAmt = Convert.ToDecimal(oldMasterRecord["GST"]);
                        decimal diffGST = Math.Abs(taxAmt - (decimal)soDoc.Tax);
                        // This corrects only rounding gaps: a non-zero difference below 0.06
                        // between the old GST and the computed Tax. Rows are scanned from the last
                        // one, and the first row whose adjusted Tax stays between 0 and its
                        // SubTotal absorbs the difference. For example, with old GST 10.00 and
                        // computed 9.97, a last row with Tax 3.00 and SubTotal 50 becomes 3.03,
                        // and the document Tax is set to 10.00.
                        if (diffGST != decimal.Zero && diffGST < new decimal(0.06))
                        {
                            for (int i = soDoc.DataTableDetail.Rows.Count - 1; i >= 0; --i)
                            {
                                DataRow detailRecord = soDoc.DataTableDetail.Rows[i];
                                decimal newTax = Convert.ToDecimal(detailRecord["Tax"]) + taxAmt - (decimal)soDoc.Tax;
                                if (newTax >= decimal.Zero && newTax <= Convert.ToDecimal(detailRecord["SubTotal"]))
                                {
                                    detailRecord["Tax"] = newTax;
                                    soDoc.Tax = taxAmt;
                                    break;
                                }
                            }
                        }
                    }

                    // A net total that still differs from the rounded old SOAmt is only logged as
                    // a warning; the document is saved anyway.
                    decimal correctNetTotal = myDecimalSetting.RoundCurrency(oldMasterRecord["SOAmt"]);
                    if ((decimal)soDoc.NetTotal != correctNetTotal)
                    {
                        string warningMessage = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, upgradeAction, docNo, soDoc.NetTotal.ToString(), correctNetTotal.ToString());
                        WriteErrorLog(warningMessage);
                    }

                    soDoc.Save(createdUserID);
                }
                catch (Exception ex)
                {
                    // The stack trace is added to the log entry only when ShowStackTrace is set.
                    string stackMessage = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string errorMessage = Localizer.GetString(UpgraderString.ErrorMessage, upgradeAction, docNo, ex.Message, stackMessage);
                    WriteErrorLog(errorMessage);
                    // Rethrowing ends the whole loop, and ActionCompleted is then never reported.
                    if (myOption.StopWhenDocumentError)
                        throw;
                }
            }

            // This is reached only when no document error has been rethrown.
            SetProgressionAction(upgradeAction, ActionCompleted);
        }
	}
}
