/*
 * Copies request-for-quotation documents from the PQ3 and PQDTL3 tables of an older database into
 * RQ documents of the current system, one document at a time. A source header is skipped when its
 * DocNo already exists in RQ. Otherwise its detail rows are read, the header and user-defined
 * fields are copied, and each detail row becomes a subtotal line, a discount line, or up to three
 * item lines split by its Qty, Qty1 and Qty2 units. Amounts are prorated by quantity so the split
 * lines add back to the source Extension and ItemDiscount, and each new line is recorded against
 * its source DtlKey in a partial map. A second method fills the shared fields of a purchase order
 * detail from a source detail row.
 */
using System;
using System.Text;
using System.Data.Common;
using CYDETOR.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation;



using CYDETOR.TelroNex.ARAP;

using CYDETOR.TelroNex.UDF;
using System.Data;
using System.IO;
using CYDETOR.TelroNex.GST;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        #region Premier
        /// <summary>
        /// Runs the whole request-for-quotation upgrade: reports progress per source document,
        /// converts and saves each one, and logs failures. A failed document only stops the loop
        /// when StopWhenDocumentError is set; otherwise the next document is tried.
        /// </summary>
        private void UpgradePremierRequestQuotation() {
            string upgradeName = UpgradeRequestForQuotationName;

            // Sorting by DocDate then DocNo makes the new documents get created in date order.
            DataTable peRQTable = GetParadoxDocumentTable("SELECT * FROM PQ3 ORDER BY DocDate, DocNo");

            // The detail query is built once with a positional parameter; its value is replaced
            // for each header before filling.
            OdbcCommand peRQDetailCommand = new OdbcCommand("SELECT * FROM PQDTL3 WHERE DocKey=?", myParadoxConn);
            DataTable peRQDetailTable = new DataTable();
            OdbcDataAdapter peRQDetailAdapter = new OdbcDataAdapter(peRQDetailCommand);

            // Every existing RQ document number is loaded once, before the loop, so a rerun skips
            // documents that were already upgraded.
            SqlCommand arDocListCommand = new SqlCommand("SELECT DocNo FROM RQ", myConn);
            DataTable arDocList = new DataTable();
            SqlDataAdapter arDocListAdapter = new SqlDataAdapter(arDocListCommand);
            arDocListAdapter.Fill(arDocList);
            // Setting DocNo as the primary key is what lets Rows.Find look a number up below; Find
            // returns null when the number is absent.
            arDocList.PrimaryKey = new DataColumn[] { arDocList.Columns["DocNo"] };

            // User-defined column lists for the header (RQ) and the detail (RQDTL) are fetched
            // once and reused for every document and line.
            UDFColumn[] rqLineUDFColumns = myUDFUtil.GetUDF("RQ");
            UDFColumn[] rqDetailLineUDFColumns = myUDFUtil.GetUDF("RQDTL");

            // A single command object creates every new document, and it is refreshed after each
            // one in the finally block below.
            RequestQuotationCommand arRQCmd = RequestQuotationCommand.Create(myDBSetting);

            // The counter starts at 1 and advances for every source row, including skipped ones,
            // so the progress bar reaches total at the last row.
            int current = 1;
            int total = peRQTable.Rows.Count;
            SetProgressionAction(upgradeName, ActionUpgrading);
            foreach (DataRow peRQRow in peRQTable.Rows) {
                string docNo = peRQRow["DocNo"].ToString();
                ShowUpgradeProgress(total, current++, upgradeName + ":" + docNo);
                // Writing the number before any work means the last entry in the error log names
                // the document that was in progress if the run stops.
                if (myOption.LogDocumentNo) {
                    WriteErrorLog(upgradeName + ":" + docNo + "\n");
                }

                try {
                    // A document whose number is already in RQ is left as it is and not copied a
                    // second time.
                    if (arDocList.Rows.Find(docNo) != null) {
                        continue;
                    }

                    try {
                        // Parameters are cleared first because the same command is reused for
                        // every header; otherwise each pass would add another DocKey value.
                        peRQDetailCommand.Parameters.Clear();
                        peRQDetailCommand.Parameters.AddWithValue("DocKey", Convert.ToInt32(peRQRow["DocKey"]));
                        // Clearing keeps detail rows from the previous document out of this one.
                        peRQDetailTable.Clear();
                        peRQDetailAdapter.Fill(peRQDetailTable);
                    } finally {
                        // This OLE DB read sits in a finally block, so it runs whether or not the
                        // ODBC fill succeeded. Because it clears the table before filling, the
                        // detail rows used below always come from this query.
                        OleDbConnection myOleDbConn = new OleDbConnection(myOleDbConnString);
                        try {
                            myOleDbConn.Open();
                            OleDbCommand fixedPeRQDetailCommand = new OleDbCommand("SELECT * FROM PQDTL3 WHERE DocKey=@DocKey", myOleDbConn);
                            fixedPeRQDetailCommand.Parameters.AddWithValue("@DocKey", Convert.ToInt32(peRQRow["DocKey"]));
                            OleDbDataAdapter fixedPeRQDetailAdapter = new OleDbDataAdapter(fixedPeRQDetailCommand);
                            peRQDetailTable.Clear();
                            fixedPeRQDetailAdapter.Fill(peRQDetailTable);
                        } finally {
                            // The connection is opened and closed per document and disposed even
                            // when the fill throws.
                            myOleDbConn.Close();
                            myOleDbConn.Dispose();
                        }
                    }

                    // The header's agent and term are registered first, so the values assigned to
                    // the new document below can be found.
                    AddToPurchaseAgent(peRQRow[UpgradeAgentName].ToString());
                    AddToTerms(peRQRow["DisplayTerm"].ToString());

                    // AddNew gives a document whose master table already holds one row; that row
                    // is written to directly for fields that have no property here.
                    RequestQuotation arRQDoc = arRQCmd.AddNew();
                    DataRow arRQRow = arRQDoc.DataTableMaster.Rows[0];
                    // Net total calculation is held off while header and lines are loaded, and the
                    // finally block below turns it back on.
                    arRQDoc.DisableCalcNetTotal();
                    string userID = ConvertUserID(peRQRow["CreatedUserID"].ToString());
                    try {
                        arRQDoc.DocNo = Convert.ToDBString(peRQRow["DocNo"]);
                        // The source date is checked and converted by ConvertToValidDBDateTime,
                        // which is given the document name and a localized field label.
                        arRQDoc.DocDate = ConvertToValidDBDateTime(upgradeName + ":" + docNo,
                            Localizer.GetString(UpgraderString.DocumentDate), Convert.ToDBDateTime(peRQRow["DocDate"]));
                        arRQDoc.CreditorCode = Convert.ToDBString(peRQRow["CreditorCode"]);
                        arRQDoc.CreditorName = Convert.ToDBString(peRQRow["CreditorName"]);
                        arRQDoc.Phone1 = Convert.ToDBString(peRQRow["Phone1"]);
                        arRQDoc.Fax1 = Convert.ToDBString(peRQRow["Fax1"]);
                        arRQDoc.Attention = Convert.ToDBString(peRQRow["Attention"]);
                        arRQDoc.Ref = Convert.ToDBString(peRQRow["Ref"]);
                        arRQDoc.Description = Convert.ToDBString(peRQRow["Description"]);
                        arRQDoc.DisplayTerm = ConvertToDisplayTerm(peRQRow["DisplayTerm"]);
                        // The agent is only assigned when the source value is non-empty, so a
                        // blank agent leaves the new document's default in place.
                        if (peRQRow[UpgradeAgentName].ToString().Length > 0) {
                            arRQDoc.Agent = Convert.ToDBString(peRQRow[UpgradeAgentName]);
                        }
                        arRQDoc.BranchCode = ConvertToBranchCode(peRQRow["CreditorCode"].ToString(), peRQRow["BranchName"].ToString());
                        arRQDoc.InvAddr1 = Convert.ToDBString(peRQRow["InvAddr1"]);
                        arRQDoc.InvAddr2 = Convert.ToDBString(peRQRow["InvAddr2"]);
                        arRQDoc.InvAddr3 = Convert.ToDBString(peRQRow["InvAddr3"]);
                        arRQDoc.InvAddr4 = Convert.ToDBString(peRQRow["InvAddr4"]);
                        // The old local currency code is mapped to the current local code with a
                        // rate of exactly 1; any other currency keeps its code and its rounded
                        // source rate.
                        if (peRQRow["CurrencyCode"].ToString() == OldLocalCurrency) {
                            arRQDoc.CurrencyCode = myLocalCurrencyCode;
                            arRQDoc.CurrencyRate = 1;
                        } else {
                            arRQDoc.CurrencyCode = Convert.ToDBString(peRQRow["CurrencyCode"]);
                            arRQDoc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(peRQRow["CurrencyRate"]);
                        }
                        arRQDoc.Note = Convert.ToDBString(peRQRow["Note"]);
                        arRQDoc.Remark1 = Convert.ToDBString(peRQRow["Remark1"]);
                        arRQDoc.Remark2 = Convert.ToDBString(peRQRow["Remark2"]);
                        arRQDoc.Remark3 = Convert.ToDBString(peRQRow["Remark3"]);
                        arRQDoc.Remark4 = Convert.ToDBString(peRQRow["Remark4"]);
                        arRQRow["PrintCount"] = Convert.ToInt16(peRQRow["PrintCount"]);
                        arRQRow["Cancelled"] = Convert.ToBooleanText(peRQRow["Cancelled"]);
                        arRQDoc.Transferable = true;
                        arRQDoc.ExternalLinkText = Convert.ToDBString(peRQRow["ExternalLink"]);
                        arRQDoc.RefDocNo = Convert.ToDBString(peRQRow["RefDocNo"]);
                        arRQDoc.CanSync = Convert.ToBoolean(peRQRow["CanSync"]);

                        // Header user-defined fields are copied straight into the master row,
                        // after the fixed fields.
                        CopyUDFFromDataRow(rqLineUDFColumns, peRQRow, arRQDoc.DataTableMaster.Rows[0]);

                        foreach (DataRow peRQDetailRow in peRQDetailTable.Rows) {
                            // Each source detail row is classified by its CalcByPercent and
                            // AddToSubTotal values before any item line is made.
                            decimal calcPercent = myDecimalSetting.RoundPercent(peRQDetailRow["CalcByPercent"]);
                            bool addToSubTotal = Convert.ToBoolean(peRQDetailRow["AddToSubTotal"]);
                            // A row at 100 percent that is not added to the subtotal becomes a
                            // subtotal line and nothing else.
                            if (calcPercent == 100 && !addToSubTotal) {
                                arRQDoc.AddSubTotalDetail(9999);
                                continue;
                            }

                            // A negative percent that adds to the subtotal becomes a discount line
                            // with the sign flipped, so -5 is stored as a 5 percent discount.
                            if (calcPercent < 0 & addToSubTotal) {
                                arRQDoc.AddDiscountDetail(peRQDetailRow["Description"].ToString(),
                                    -calcPercent, "", -1);
                                continue;
                            }

                            // These running sums track what earlier lines of the same source row
                            // have taken, so a later line can receive the remainder of Extension
                            // and of the negated ItemDiscount.
                            decimal peExtension = myDecimalSetting.RoundCurrency(peRQDetailRow["Extension"]);
                            decimal newSubTotalSum = 0;
                            decimal peItemDiscountTotal = -myDecimalSetting.RoundCurrency(peRQDetailRow["ItemDiscount"]);
                            decimal newItemDiscount = 0;

                            decimal peQty = myDecimalSetting.RoundQuantity(peRQDetailRow["Qty"]);
                            decimal peQty1 = myDecimalSetting.RoundQuantity(peRQDetailRow["Qty1"]);
                            decimal peQty2 = myDecimalSetting.RoundQuantity(peRQDetailRow["Qty2"]);

                            decimal rate1 = Convert.ToDecimal(peRQDetailRow["Rate1"]);

                            // A row with all three quantities at zero still yields one base line
                            // with Qty 0, so rows with no quantity are not dropped.
                            bool singleQty = peQty == 0 && peQty1 == 0 && peQty2 == 0;

                            decimal totalQty;
                            // When myIsUpgradeValnoLix is set, Qty2 is never turned into a line, so
                            // the total counts only Qty plus Qty1 converted by Rate1. For example,
                            // 2 + 1*12 = 14. Otherwise the stored SmallestQty is used as the
                            // total.
                            if (myIsUpgradeValnoLix) {
                                //because peQty2 not upgrade, current totalQty can be peQty + peQty1*rate1
                                totalQty = peQty + myDecimalSetting.RoundQuantity(peQty1 * rate1);
                            } else {
                                totalQty = myDecimalSetting.RoundQuantity(peRQDetailRow["SmallestQty"]);
                            }

                            // The base line is made when Qty is positive or when no quantity is
                            // set at all.
                            if (peQty > 0 | singleQty) {
                                RequestQuotationDetail arRQDetail = arRQDoc.AddDetail();
                                SetCommonPremierRQDetailFields(arRQDetail, peRQDetailRow, peRQRow, rqDetailLineUDFColumns);
                                // An item code not found in the item UOM table is cleared, so the
                                // line is kept as a non-stock line and takes its UOM text from the
                                // source row's UOM column.
                                if (arRQDetail.ItemCode != DBNull.Value) {
                                    DataRowCollection uomRows = myItemUOMTable.Rows;
                                    DataRow uomRow = uomRows.Find(arRQDetail.ItemCode.ToString());
                                    if (uomRow == null) {
                                        arRQDetail.ItemCode = DBNull.Value;
                                    } else {
                                        arRQDetail.UOM = Convert.ToDBString(uomRow["UOM"]);
                                    }
                                }
                                if (arRQDetail.ItemCode == DBNull.Value) {
                                    arRQDetail.UserUOM = Convert.ToDBString(peRQDetailRow["UOM"]);
                                }
                                arRQDetail.Qty = peQty;
                                arRQDetail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(peRQDetailRow["UnitPrice"]);
                                // The base line takes its share by quantity; with Qty 2, Qty1 1,
                                // Rate1 12 and Extension 140, totalQty is 14 and SubTotal is
                                // 2/14*140 = 20. With totalQty at zero or below, the whole
                                // Extension and discount go to this line.
                                if (totalQty > 0) {
                                    arRQDetail.SubTotal = peQty/totalQty*peExtension;
                                    arRQDetail.DiscountAmt = peQty/totalQty*peItemDiscountTotal;
                                } else {
                                    arRQDetail.SubTotal = peExtension;
                                    arRQDetail.DiscountAmt = peItemDiscountTotal;
                                }
                                // When only the base quantity exists, the rounded source Extension
                                // replaces the prorated SubTotal.
                                if (Option.AlwaysUseOldSubTotal && peQty1 == 0 && peQty2 == 0) {
                                    arRQDetail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(peRQDetailRow["Extension"]);
                                }
                                newSubTotalSum += (decimal)arRQDetail.SubTotal;
                                newItemDiscount += (decimal)arRQDetail.DiscountAmt;
                                // The quantity stored in the partial map is SmallestQty when the
                                // line has a rate, else its plain Qty.
                                decimal totalQty2 = arRQDetail.Rate.HasValue ? (decimal)arRQDetail.SmallestQty : (decimal)arRQDetail.Qty;
                                // Each new line is tied to the source DtlKey; one source row can
                                // map to up to three new lines.
                                AddToPartialMapTable("RQ", Convert.ToInt32(peRQDetailRow["DtlKey"]), arRQDetail.DtlKey, totalQty2);
                            }

                            if (peQty1 > 0) {
                                DBString uom = DBNull.Value;
                                // A Rate1 of 1 or 0 looks the UOM up with index 0; any other rate
                                // looks it up with index 1 and the source UOM1 name.
                                if (rate1 == 1 || rate1 == 0) {
                                    uom = GetUOM(peRQDetailRow["ItemCode"].ToString(), 0);
                                } else {
                                    uom = GetUOM(peRQDetailRow["ItemCode"].ToString(), 1, peRQDetailRow["UOM1"].ToString());
                                }
                                // When no UOM is found the Qty1 line is not created and a message
                                // naming the item is written to the error log instead.
                                if (uom.HasValue) {
                                    RequestQuotationDetail arRQDetail = arRQDoc.AddDetail();
                                    SetCommonPremierRQDetailFields(arRQDetail, peRQDetailRow, peRQRow, rqDetailLineUDFColumns);
                                    if (arRQDetail.ItemCode != DBNull.Value) {
                                        arRQDetail.UOM = uom;
                                    } else {
                                        arRQDetail.UserUOM = Convert.ToDBString(peRQDetailRow["UOM1"]);
                                    }
                                    arRQDetail.Qty = peQty1;
                                    // UnitPrice1 is used when positive; otherwise the base
                                    // UnitPrice times Rate1 is rounded, so 2.50 at a rate of 12
                                    // gives 30.00. If both are absent the price is left unset.
                                    if (Convert.ToDecimal(peRQDetailRow["UnitPrice1"]) > 0) {
                                        arRQDetail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(peRQDetailRow["UnitPrice1"]);
                                    } else if (peRQDetailRow["UnitPrice"] != DBNull.Value) {
                                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(peRQDetailRow["UnitPrice"]) * rate1);
                                        arRQDetail.UnitPrice = unitPrice;
                                    }
                                    // When no Qty2 line will follow, this line takes the
                                    // remainder, so in the example above it gets 140 - 20 = 120
                                    // and the lines sum exactly to Extension.
                                    if (myIsUpgradeValnoLix || peQty2 == 0) {
                                        arRQDetail.SubTotal = peExtension - newSubTotalSum;
                                        newSubTotalSum += (decimal)arRQDetail.SubTotal;
                                        arRQDetail.DiscountAmt = peItemDiscountTotal - newItemDiscount;
                                        newItemDiscount += (decimal)arRQDetail.DiscountAmt;
                                    } else {
                                        // With a Qty2 line still to come, this line takes its
                                        // share by converted quantity, Qty1*Rate1/totalQty; with
                                        // totalQty at zero its amounts are left unset.
                                        if (totalQty > 0) {
                                            arRQDetail.SubTotal = peQty1 * rate1 / totalQty * peExtension;
                                            newSubTotalSum += (decimal)arRQDetail.SubTotal;
                                            arRQDetail.DiscountAmt = peQty1 * rate1 / totalQty * peItemDiscountTotal;
                                            newItemDiscount += (decimal)arRQDetail.DiscountAmt;
                                        }
                                    }
                                    decimal totalQty2 = arRQDetail.Rate.HasValue ? (decimal)arRQDetail.SmallestQty : (decimal)arRQDetail.Qty;
                                    AddToPartialMapTable("RQ", Convert.ToInt32(peRQDetailRow["DtlKey"]), arRQDetail.DtlKey, totalQty2);
                                } else {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, upgradeName, docNo, peRQDetailRow["ItemCode"].ToString()));
                                }
                            }

                            // Qty2 lines are made only when myIsUpgradeValnoLix is off, matching
                            // how totalQty was computed above.
                            if (!myIsUpgradeValnoLix && peQty2 > 0) {
                                DBString uom = DBNull.Value;
                                decimal rate2 = Convert.ToDecimal(peRQDetailRow["Rate2"]);
                                // UOM lookup mirrors the Qty1 case, using Rate2, index 2 and the
                                // UOM2 name.
                                if (rate2 == 1 || rate2 == 0) {
                                    uom = GetUOM(peRQDetailRow["ItemCode"].ToString(), 0);
                                } else {
                                    uom = GetUOM(peRQDetailRow["ItemCode"].ToString(), 2, peRQDetailRow["UOM2"].ToString());
                                }
                                if (uom.HasValue) {
                                    RequestQuotationDetail arRQDetail = arRQDoc.AddDetail();
                                    SetCommonPremierRQDetailFields(arRQDetail, peRQDetailRow, peRQRow, rqDetailLineUDFColumns);
                                    if (arRQDetail.ItemCode != DBNull.Value) {
                                        arRQDetail.UOM = uom;
                                    } else {
                                        arRQDetail.UserUOM = Convert.ToDBString(peRQDetailRow["UOM2"]);
                                    }
                                    arRQDetail.Qty = peQty2;
                                    // Unit price follows the same rule as the Qty1 line, scaled by
                                    // Rate2 instead of Rate1.
                                    if (Convert.ToDecimal(peRQDetailRow["UnitPrice2"]) > 0) {
                                        arRQDetail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(peRQDetailRow["UnitPrice2"]);
                                    } else if (peRQDetailRow["UnitPrice"] != DBNull.Value) {
                                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(Convert.ToDecimal(peRQDetailRow["UnitPrice"]) * rate2);
                                        arRQDetail.UnitPrice = unitPrice;
                                    }

                                    // As the last possible line of the row, the Qty2 line always
                                    // takes the remainder of Extension and discount, absorbing any
                                    // rounding left by the earlier shares.
                                    arRQDetail.SubTotal = peExtension - newSubTotalSum;
                                    arRQDetail.DiscountAmt = peItemDiscountTotal - newItemDiscount;
                                    decimal totalQty2 = arRQDetail.Rate.HasValue ? (decimal)arRQDetail.SmallestQty : (decimal)arRQDetail.Qty;
                                    AddToPartialMapTable("RQ", Convert.ToInt32(peRQDetailRow["DtlKey"]), arRQDetail.DtlKey, totalQty2);
                                } else {
                                    WriteErrorLog(Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, upgradeName, docNo, peRQDetailRow["ItemCode"].ToString()));
                                }
                            }
                        }

                        // Footer discount, tax and charge values are copied only when
                        // ImportPurchaseFooter is set; each null source value leaves the new
                        // footer field unchanged.
                        if (myOption.ImportPurchaseFooter) {
                            if (peRQRow["DiscountPercent"] != DBNull.Value) arRQDoc.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(peRQRow["DiscountPercent"]);
                            if (peRQRow["DiscountAmt"] != DBNull.Value) arRQDoc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(peRQRow["DiscountAmt"]);
                            if (peRQRow["PurchaseTaxPercent"] != DBNull.Value) arRQDoc.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(peRQRow["PurchaseTaxPercent"]);
                            if (peRQRow["PurchaseTaxAmt"] != DBNull.Value) arRQDoc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(peRQRow["PurchaseTaxAmt"]);
                            if (peRQRow["MiscChargePercent"] != DBNull.Value) arRQDoc.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(peRQRow["MiscChargePercent"]);
                            if (peRQRow["MiscChargeAmt"] != DBNull.Value) arRQDoc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(peRQRow["MiscChargeAmt"]);
                        }
                    } finally {
                        // Runs even when a field assignment throws, so the command is refreshed
                        // and net total calculation is turned back on before the exception reaches
                        // the outer catch.
                        arRQCmd.Refresh();
                        arRQDoc.EnableCalcNetTotal();
                    }


                    // A small tax difference of at most 0.06 is overwritten with the source GST so
                    // the totals line up; a larger gap is kept as calculated.
                    if (myHasGST) {
                        decimal tax = Convert.ToDecimal(peRQRow["GST"]) - (decimal)arRQDoc.Tax;
                        if (tax != 0) {
                            if (Math.Abs(tax) <= (decimal)0.06) {
                                arRQDoc.Tax = Convert.ToDecimal(peRQRow["GST"]);
                            }
                        }
                    }

                    decimal oldNetTotal = myDecimalSetting.RoundCurrency(peRQRow["NetTotal"]);

                    // A net total that differs from the rounded source NetTotal is only logged;
                    // the document is still saved.
                    if ((decimal)arRQDoc.NetTotal != oldNetTotal) {
                        string msg = Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, upgradeName, docNo, arRQDoc.NetTotal.ToString(), oldNetTotal.ToString());
                        WriteErrorLog(msg);
                    }
                    // The save is made under the converted ID of the source document's creator.
                    arRQDoc.Save(userID);

                    
                } catch (Exception ex) {
                    // The stack trace is included in the logged message only when ShowStackTrace
                    // is set.
                    string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
                    string msg = Localizer.GetString(UpgraderString.ErrorMessage, upgradeName, docNo, ex.Message, stackTrace);
                    WriteErrorLog(msg);
                    // Rethrowing ends the whole upgrade; ActionCompleted is then never reported.
                    if (myOption.StopWhenDocumentError) {
                        throw;
                    }
                }
            }
            SetProgressionAction(upgradeName, ActionCompleted);
        }
        /// <summary>
        /// Fills the fields shared by every purchase order detail line made from one source detail
        /// row: numbering, item, location, descriptions, project, discount, tax type, flags,
        /// delivery date and user-defined fields. The project is chosen from the detail's ProjNo
        /// and Job together with the header's, by ConvertToProject.
        /// </summary>
        private void SetCommonPremierPODetailFields(PurchaseOrderDetail docDetail, DataRow detailRow, DataRow masterRow, UDFColumn[] detailUDFColumns) {
            docDetail.Numbering = Convert.ToDBString(detailRow["Numbering"]);

            docDetail.ItemCode = Convert.ToDBString(detailRow["ItemCode"]);
            docDetail.Location = ConvertToLocation(detailRow["Location"]);
            docDetail.Description = Convert.ToDBString(detailRow["Description"]);
            docDetail.FurtherDescription = Convert.ToDBString(detailRow["LongDescription"]);
            docDetail.ProjNo = ConvertToProject(detailRow["ProjNo"], detailRow["Job"], masterRow["ProjNo"], masterRow["Job"]);
            // The discount text is preprocessed first and assigned only when something remains, so
            // an empty result leaves the line's default discount.
            string discount = PreprocessDiscount(detailRow["Discount"].ToString());
            if (discount.Length > 0) {
                docDetail.Discount = discount;
            }
            // A tax type derived from GSTOption and the header GSTRate takes priority; the stored
            // TaxType column is used only when that result is empty.
            string isGstTaxType = GetGSTTaxType(detailRow["GSTOption"].ToString(), Convert.ToDecimal(masterRow["GSTRate"]), false);
            if (isGstTaxType.Length > 0) {
                docDetail.TaxType = isGstTaxType;
            } else {
                docDetail.TaxType = Convert.ToDBString(detailRow["TaxType"]);
            }


            docDetail.Transferable = Convert.ToBoolean(detailRow["Transferable"]);
            docDetail.PrintOut = Convert.ToBoolean(detailRow["PrintOut"]);
            // A null delivery date is skipped, so the line keeps whatever default it had.
            if (detailRow["DeliveryDate"] != DBNull.Value) {
                docDetail.DeliveryDate = Convert.ToDateTime(detailRow["DeliveryDate"]);
            }

            // Detail user-defined fields are copied last, straight into the line's detail row.
            CopyUDFFromDataRow(detailUDFColumns, detailRow, docDetail.DetailRow);
        }
        #endregion
    }
}
