/*
 * Copies sales orders from the old SO3 header and SODTL3 detail tables into new sales order
 * documents, one header row at a time in date and number order. Orders whose number already exists
 * in the target SO table are skipped. For each detail line the code first tries to link it to a
 * quotation line recorded in the partial-transfer rows, and if that does not happen it builds up
 * to three ordinary detail lines, one per unit. Every new detail is written to myPartialMapTable
 * with its old DtlKey so later stages can follow it, and linked quotation rows have their
 * remaining quantity reduced. Totals stay frozen while fields are set, then tax and net total are
 * checked against the old values before each save.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.DataUpgrade {
  public partial class UpgraderSQL : Upgrader {
    private void UpgradePremierSalesOrder() {
      string docType = UpgradeSalesOrderName;
      // Headers are read ordered by DocDate then DocNo, so documents are created and saved in date
      // order and the progress count follows that order.
      DataTable headerTable = GetParadoxDocumentTable("SELECT * FROM SO3 ORDER BY DocDate, DocNo");
      // One ODBC command and one detail table are reused for every header; the DocKey parameter is
      // replaced and the table cleared before each fill.
      OdbcCommand dtlCommand = new OdbcCommand("SELECT * FROM SODTL3 WHERE DocKey=?", myParadoxConn);
      DataTable dtlTable = new DataTable();
      OdbcDataAdapter dtlAdapter = new OdbcDataAdapter(dtlCommand);
      // Every existing sales order number is loaded once, before the loop, so the skip check below
      // does not query the database for each header.
      SqlCommand cmdDocNo = new SqlCommand("SELECT DocNo FROM SO", myConn);
      DataTable docNoTable = new DataTable();
      SqlDataAdapter docNoAdapter = new SqlDataAdapter(cmdDocNo);
      docNoAdapter.Fill(docNoTable);
      // Setting DocNo as the primary key is what lets Rows.Find below look a number up by key;
      // Find needs a primary key on the table.
      docNoTable.PrimaryKey = new DataColumn[] { docNoTable.Columns["DocNo"] };

      // The user-defined column lists are fetched once and passed to every header copy and every
      // detail helper below.
      UDF.UDFColumn[] masterUDFColumns = myUDFUtil.GetUDF("SO");
      UDF.UDFColumn[] detailUDFColumns = myUDFUtil.GetUDF("SODTL");

      SalesOrderCommand cmd = SalesOrderCommand.Create(myDBSetting);
      // The progress counter starts at 1, so the first header shows as 1 of max and the last as
      // max of max.
      int count= 1;
      int max = headerTable.Rows.Count;
      SetProgressionAction(docType, ActionUpgrading);
      foreach (DataRow rowHeader in headerTable.Rows) {
        string docNo = rowHeader["DocNo"].ToString();
        ShowUpgradeProgress(max, count++, docType + ":" + docNo);
        // When enabled, the document identifier is logged before any work on it, so the log shows
        // which document was being processed if a later step fails.
        if (myOption.LogDocumentNo) {
          WriteErrorLog(docType + ":" + docNo + "\n");
        }

        try {
          // A number already present in SO before this run means the order was already migrated,
          // so it is skipped and never overwritten.
          if (docNoTable.Rows.Find(docNo) != null) {
            continue;
          }

          // Details are read through ODBC first; if that throws for any reason, the same rows are
          // read again through a separate OleDb connection that is opened, used and disposed for
          // this one document.
          try {
            dtlCommand.Parameters.Clear();
            dtlCommand.Parameters.AddWithValue("DocKey", CYDETOR.Data.Convert.ToInt32(rowHeader["DocKey"]));
            dtlTable.Clear();
            dtlAdapter.Fill(dtlTable);
          } catch {
            OleDbConnection conn = new OleDbConnection(myOleDbConnString);
            try {
              conn.Open();
              OleDbCommand dtlCmd = new OleDbCommand("SELECT * FROM SODTL3 WHERE DocKey=@DocKey", conn);
              dtlCmd.Parameters.AddWithValue("@DocKey", CYDETOR.Data.Convert.ToInt32(rowHeader["DocKey"]));
              OleDbDataAdapter dtlAdp = new OleDbDataAdapter(dtlCmd);
              dtlTable.Clear();
              dtlAdp.Fill(dtlTable);
            } finally {
              conn.Close();
              conn.Dispose();
            }
          }

          // The agent and display term from this header are registered before the document is
          // created, because the same values are assigned to the document further down.
          AddToSalesAgent(rowHeader[UpgradeAgentName].ToString());
          AddToTerms(rowHeader["DisplayTerm"].ToString());

          // The new document gets its master row from AddNew; docHeaderData points at that row so
          // columns without a typed property can be written straight into it.
          SalesOrder doc = cmd.AddNew();
          doc.IsAllowSuspendedAcc = true;
          // Both credit-limit and overdue-limit events go to NoCreditControl, so credit checks on
          // the debtor are handled there while the migrated order is saved.
          doc.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(NoCreditControl);
          doc.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(NoCreditControl);
          DataRow docHeaderData = doc.DataTableMaster.Rows[0];

          // Net total recalculation is switched off while header and details are filled; the
          // finally block turns it back on even when a field throws, so the document is never left
          // frozen.
          doc.DisableCalcNetTotal();
          string createdUserID = ConvertUserID(rowHeader["CreatedUserID"].ToString());
          try {
            doc.DocNo = CYDETOR.Data.Convert.ToDBString(rowHeader["DocNo"]);
            // The document label and a localized field name are passed along with the converted
            // date, so ConvertToValidDBDateTime has both to work with when the old date cannot be
            // used as is.
            doc.DocDate = ConvertToValidDBDateTime(docType + ":" + docNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(rowHeader["DocDate"]));
            doc.DebtorCode = CYDETOR.Data.Convert.ToDBString(rowHeader["DebtorCode"]);
            doc.DebtorName = CYDETOR.Data.Convert.ToDBString(rowHeader["DebtorName"]);
            doc.Phone1 = CYDETOR.Data.Convert.ToDBString(rowHeader["Phone1"]);
            doc.Fax1 = CYDETOR.Data.Convert.ToDBString(rowHeader["Fax1"]);
            doc.Attention = CYDETOR.Data.Convert.ToDBString(rowHeader["Attention"]);
            doc.Ref = CYDETOR.Data.Convert.ToDBString(rowHeader["Ref"]);
            doc.Description = CYDETOR.Data.Convert.ToDBString(rowHeader["Description"]);
            doc.DisplayTerm = ConvertToDisplayTerm(rowHeader["DisplayTerm"]);
            // An empty agent leaves the document's agent untouched instead of assigning an empty
            // code.
            if (rowHeader[UpgradeAgentName].ToString().Length > 0) {
              doc.Agent = CYDETOR.Data.Convert.ToDBString(rowHeader[UpgradeAgentName]);
            }
            doc.BranchCode = ConvertToBranchCode(rowHeader["DebtorCode"].ToString(), rowHeader["BranchName"].ToString());
            doc.InvAddr1 = CYDETOR.Data.Convert.ToDBString(rowHeader["InvAddr1"]);
            doc.InvAddr2 = CYDETOR.Data.Convert.ToDBString(rowHeader["InvAddr2"]);
            doc.InvAddr3 = CYDETOR.Data.Convert.ToDBString(rowHeader["InvAddr3"]);
            doc.InvAddr4 = CYDETOR.Data.Convert.ToDBString(rowHeader["InvAddr4"]);
            doc.DeliverAddr1 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverAddr1"]);
            doc.DeliverAddr2 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverAddr2"]);
            doc.DeliverAddr3 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverAddr3"]);
            doc.DeliverAddr4 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverAddr4"]);
            doc.DeliverPhone1 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverPhone1"]);
            doc.DeliverFax1 = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverFax1"]);
            doc.DeliverContact = CYDETOR.Data.Convert.ToDBString(rowHeader["DeliverContact"]);
            doc.SalesExemptionNo = CYDETOR.Data.Convert.ToDBString(rowHeader["ExemptNo"]);
            doc.SalesExemptionExpiryDate = ConvertToValidDBDateTime(docType + ":" + docNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.SalesExemptionExpiryDate), CYDETOR.Data.Convert.ToDBDateTime(rowHeader["ExpiryDate"]));
            // A header in the old local currency code is moved to the current local currency with
            // a rate of exactly 1; any other currency keeps its code and its stored rate, rounded
            // to the rate precision.
            if (rowHeader["CurrencyCode"].ToString() == OldLocalCurrency) {
              doc.CurrencyCode = this.myLocalCurrencyCode;
              doc.CurrencyRate = Decimal.One;
            } else {
              doc.CurrencyCode = CYDETOR.Data.Convert.ToDBString(rowHeader["CurrencyCode"]);
              doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(rowHeader["CurrencyRate"]);
            }
            doc.Note = CYDETOR.Data.Convert.ToDBString(rowHeader["Note"]);
            doc.Remark1 = CYDETOR.Data.Convert.ToDBString(rowHeader["Remark1"]);
            doc.Remark2 = CYDETOR.Data.Convert.ToDBString(rowHeader["Remark2"]);
            doc.Remark3 = CYDETOR.Data.Convert.ToDBString(rowHeader["Remark3"]);
            doc.Remark4 = CYDETOR.Data.Convert.ToDBString(rowHeader["Remark4"]);

            // PrintCount and Cancelled are written straight into the master row; Cancelled is
            // stored as boolean text, and the same source column is read back as a boolean below
            // for the quantity rules.
            docHeaderData["PrintCount"] = CYDETOR.Data.Convert.ToInt16(rowHeader["PrintCount"]);
            docHeaderData["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(rowHeader["Cancelled"]);
            doc.Transferable = true;

            doc.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(rowHeader["ExternalLink"]);
            CopyUDFFromDataRow(masterUDFColumns, rowHeader, doc.DataTableMaster.Rows[0]);
            doc.RefDocNo = CYDETOR.Data.Convert.ToDBString(rowHeader["RefDocNo"]);
            doc.CanSync = CYDETOR.Data.Convert.ToBoolean(rowHeader["CanSync"]);

            // A cancelled order still gets its lines, but it does not reduce the remaining
            // quantity of the quotation lines it is linked to.
            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(rowHeader["Cancelled"]);
            foreach (DataRow rowDtl in dtlTable.Rows) {
              // These four values decide how each old line is rebuilt: as a subtotal line, as a
              // discount line, as a quotation transfer, or as ordinary unit lines.
              decimal calcByPercent = myDecimalSetting.RoundPercent(rowDtl["CalcByPercent"]);
              bool addToSubTotal = CYDETOR.Data.Convert.ToBoolean(rowDtl["AddToSubTotal"]);
              string fromDocType = rowDtl["FromDocType"].ToString();
              int fromDtlKey = CYDETOR.Data.Convert.ToInt32(rowDtl["FromDocDtlKey"]);

              string docInfo = CYDETOR.Localization.Localizer.GetString(UpgraderString.DocAtItemCode, docType, docNo, rowDtl["ItemCode"].ToString());
              // A 100 percent line that is not added to the subtotal becomes a subtotal line; a
              // negative percent that is added to the subtotal becomes a discount line with the
              // sign flipped, so -5 becomes a 5 percent discount. Neither kind produces item
              // details or map rows.
              if (calcByPercent == 100 && !addToSubTotal) {
                doc.AddSubTotalDetail(9999);
              } else if (calcByPercent < 0 && addToSubTotal) {
                doc.AddDiscountDetail(rowDtl["Description"].ToString(), -calcByPercent, "", -1);
              } else {
                bool partialTransferFails = false;
                // Rows added from here on belong to this line; a failed link removes them again.
                int detailCount = doc.DataTableDetail.Rows.Count;
                // Map rows added after this count belong to this old line, so the catch block can
                // trim the map back to this size.
                int partialMapCount = myPartialMapTable.Rows.Count;
                try {
                  // Only lines that came from a quotation ("Q") are tried as transfers; any other
                  // source, or a quotation line with no partial rows, goes straight to the
                  // ordinary details.
                  if (fromDocType == "Q") {
                    DataRow[] partialRows = GetPartialRows("QT", fromDtlKey);
                    if (partialRows.Length > 0) {
                      bool canTransfer = true;
                      for (int i = 0; i < partialRows.Length; i++) {
                        // Each linked quotation detail is checked against this line's item code,
                        // ignoring case under the invariant culture. A missing quotation detail
                        // (null result) passes the check; the first mismatch logs a warning and
                        // turns the whole line into ordinary items.
                        object value = myDBSetting.ExecuteScalar(string.Format("SELECT ItemCode FROM {0}DTL WHERE DtlKey=?", "QT"), CYDETOR.Data.Convert.ToInt64(partialRows[i]["NewDtlKey"]));
                        if (value != null && string.Compare(value.ToString(), rowDtl["ItemCode"].ToString(), true, System.Globalization.CultureInfo.InvariantCulture) != 0) {
                          string fromDocDesc = CYDETOR.Localization.Localizer.GetString(UpgraderString.Quotation);
                          this.WriteWarning(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemTransferredFrom_ChangeToNormalItem, docType, docNo, rowDtl["ItemCode"].ToString(), value.ToString(), fromDocDesc));
                          canTransfer = false;
                          break;
                        }
                      }

                      if (canTransfer) {
                        // Qty is in the base unit, while Qty1 and Qty2 are counts of larger units
                        // that hold Rate1 and Rate2 base units each.
                        decimal qty = myDecimalSetting.RoundQuantity(rowDtl["Qty"]);
                        decimal qty1 = myDecimalSetting.RoundQuantity(rowDtl["Qty1"]);
                        decimal qty2 = myDecimalSetting.RoundQuantity(rowDtl["Qty2"]);
                        decimal rate1 = CYDETOR.Data.Convert.ToDecimal(rowDtl["Rate1"]);
                        decimal rate2 = CYDETOR.Data.Convert.ToDecimal(rowDtl["Rate2"]);

                        // The three passes run in the order qty2, qty1, qty, and each one can add
                        // one transfer detail. Partial rows are fetched again for each pass, since
                        // the previous pass may have changed their Qty.
                        if (qty2 > 0 && rate2 > 0) {
                          decimal tmpTotalQty = myDecimalSetting.RoundQuantity(qty2 * rate2);
                          partialRows = GetPartialRows("QT", fromDtlKey);
                          // tmpTotalQty is set to zero inside the body, so the loop runs at most
                          // once and only the first partial row is ever used for this unit.
                          for (int i = 0; i < partialRows.Length && tmpTotalQty > 0; i++) {
                            DataRow rowCurrent = partialRows[i];
                            decimal currentQty = myDecimalSetting.RoundQuantity(rowCurrent["Qty"]);
                            // The transfer detail asks for qty2 in its own unit, while the
                            // quotation row is reduced in base units: with qty2 2 and rate2 12,
                            // QtyWantToTransfer is 2 and currentQty drops by 24.
                            decimal transferQty = qty2;
                            if (!isCancelled) {
                              currentQty -= tmpTotalQty;
                            }
                            tmpTotalQty = 0;

                            // The new detail is tied to the quotation detail whose new key is
                            // stored in the partial row.
                            SalesOrderPartialTransferDetail detail = doc.AddPartialTransferDetail("QT", CYDETOR.Data.Convert.ToInt64(rowCurrent["NewDtlKey"]), false);

                            this.SetCommonPremierSalesOrderTransferDetailFields(detail, rowDtl, rowHeader, detailUDFColumns, docInfo);

                            if (detail.ItemCode != DBNull.Value) {
                              DBString uom;
                              // The detail takes the item's second-unit UOM, and falls back to the
                              // base UOM when the item has none.
                              uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 2);
                              if (!uom.HasValue) {
                                uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 0);
                              }
                              detail.UOM = uom;
                            }
                            detail.QtyWantToTransfer = transferQty;
                            // A stored UnitPrice2 above zero is used as is; otherwise the base
                            // price is scaled by the rate, so a base price of 2.50 with rate2 12
                            // gives 30.00.
                            if (CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice2"]) > decimal.Zero) {
                              detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice2"]);
                            } else {
                              decimal unitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice"]) * rate2);
                              detail.UnitPrice = unitPrice;
                            }
                            // Small rounding gaps are closed by taking the old Extension. If the
                            // computed SubTotal is 10.03 and Extension is 10.00, the gap of 0.03
                            // lies between 0 and 0.06, so SubTotal becomes 10.00. A gap of 0.06 or
                            // more keeps the computed value unless AlwaysUseOldSubTotal is set.
                            decimal diff = (decimal)detail.SubTotal - myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            diff = System.Math.Abs(diff);
                            if (this.Option.AlwaysUseOldSubTotal || (diff > decimal.Zero && diff < 0.06m)) {
                              detail.SubTotal = myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            }

                            // The old item tax is copied only when the detail has a tax type, so
                            // untaxed lines do not get a tax amount.
                            if (detail.TaxType.HasValue) {
                              detail.Tax = CYDETOR.Data.Convert.ToDecimal(rowDtl["ItemTax"]);
                            }

                            // The map row links the old SO DtlKey to the new detail and records
                            // base units, here 2 × 12 = 24 for the example above.
                            AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detail.DtlKey, myDecimalSetting.RoundQuantity(transferQty * rate2));
                            // The reduced quantity is committed to the partial row, so the next
                            // pass or a later document sees what remains on the quotation.
                            rowCurrent["Qty"] = currentQty;
                            rowCurrent.EndEdit();
                            // Once any transfer detail exists, the flag is true and the ordinary
                            // detail block below is skipped for this line.
                            partialTransferFails = true;
                          }

                        }
                        if (qty1 > 0 && rate1 > 0) {
                          decimal tmpTotalQty = myDecimalSetting.RoundQuantity(qty1 * rate1);
                          partialRows = GetPartialRows("QT", fromDtlKey);
                          for (int i = 0; i < partialRows.Length && tmpTotalQty > 0; i++) {
                            DataRow rowCurrent = partialRows[i];
                            decimal currentQty = myDecimalSetting.RoundQuantity(rowCurrent["Qty"]);
                            decimal transferQty = qty1;
                            if (!isCancelled) {
                              currentQty -= tmpTotalQty;
                            }
                            tmpTotalQty = 0;

                            SalesOrderPartialTransferDetail detail = doc.AddPartialTransferDetail("QT", CYDETOR.Data.Convert.ToInt64(rowCurrent["NewDtlKey"]), false);

                            this.SetCommonPremierSalesOrderTransferDetailFields(detail, rowDtl, rowHeader, detailUDFColumns, docInfo);

                            if (detail.ItemCode != DBNull.Value) {
                              DBString uom;
                              // Same as the qty2 pass, but using the first alternate unit, UOM
                              // index 1, with the base unit as fallback.
                              uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 1);
                              if (!uom.HasValue) {
                                uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 0);
                              }
                              detail.UOM = uom;
                            }
                            detail.QtyWantToTransfer = transferQty;
                            // UnitPrice1 wins when it is positive; otherwise the base price times
                            // rate1 is used.
                            if (CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice1"]) > decimal.Zero) {
                              detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice1"]);
                            } else {
                              decimal unitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice"]) * rate1);
                              detail.UnitPrice = unitPrice;
                            }
                            decimal diff = (decimal)detail.SubTotal - myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            diff = System.Math.Abs(diff);
                            if (this.Option.AlwaysUseOldSubTotal || (diff > decimal.Zero && diff < 0.06m)) {
                              detail.SubTotal = myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            }
                            if (detail.TaxType.HasValue) {
                              detail.Tax = CYDETOR.Data.Convert.ToDecimal(rowDtl["ItemTax"]);
                            }

                            // The map quantity is converted to base units with rate1, keeping
                            // every map row for this line in the same unit.
                            AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detail.DtlKey, myDecimalSetting.RoundQuantity(transferQty * rate1));
                            rowCurrent["Qty"] = currentQty;
                            rowCurrent.EndEdit();
                            partialTransferFails = true;
                          }
                        }

                        if (qty > 0) {
                          // The base-unit pass needs no rate conversion: tmpTotalQty, the transfer
                          // quantity and the map quantity all equal qty.
                          decimal tmpTotalQty = qty;
                          partialRows = GetPartialRows("QT", fromDtlKey);
                          for (int i = 0; i < partialRows.Length && tmpTotalQty > 0; i++) {
                            DataRow rowCurrent = partialRows[i];
                            decimal currentQty = myDecimalSetting.RoundQuantity(rowCurrent["Qty"]);
                            decimal transferQty = qty;
                            if (!isCancelled) {
                              currentQty -= tmpTotalQty;
                            }
                            tmpTotalQty = 0;

                            SalesOrderPartialTransferDetail detail = doc.AddPartialTransferDetail("QT", CYDETOR.Data.Convert.ToInt64(rowCurrent["NewDtlKey"]), false);

                            this.SetCommonPremierSalesOrderTransferDetailFields(detail, rowDtl, rowHeader, detailUDFColumns, docInfo);

                            if (detail.ItemCode != DBNull.Value) {
                              // The base-unit UOM comes from myItemUOMTable looked up by item
                              // code; when the item is not there, the UOM is left as the helper
                              // set it.
                              DataRowCollection dataRowCollection = myItemUOMTable.Rows;
                              DBString itemCode = detail.ItemCode;
                              DataRow rowItemUOM = dataRowCollection.Find(itemCode.ToString());
                              if (rowItemUOM != null) {
                                detail.UOM = CYDETOR.Data.Convert.ToDBString(rowItemUOM["UOM"]);
                              }
                            }
                            detail.QtyWantToTransfer = transferQty;
                            detail.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice"]);
                            decimal diff = (decimal)detail.SubTotal - myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            diff = System.Math.Abs(diff);
                            if (this.Option.AlwaysUseOldSubTotal || (diff > decimal.Zero && diff < 0.06m)) {
                              detail.SubTotal = myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                            }

                            if (detail.TaxType.HasValue) {
                              detail.Tax = CYDETOR.Data.Convert.ToDecimal(rowDtl["ItemTax"]);
                            }
                            AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detail.DtlKey, transferQty);
                            rowCurrent["Qty"] = currentQty;
                            rowCurrent.EndEdit();
                            partialTransferFails = true;
                          }
                        }
                      }
                    }
                  }
                } catch (Exception transferEx) {
                  // Any failure while linking falls back to ordinary details. Transfer details
                  // already added for this line, and their map rows, are removed first, so the
                  // line is not counted twice.
                  this.WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, docType, docNo, rowDtl["ItemCode"].ToString(), transferEx.Message));
                  while (doc.DataTableDetail.Rows.Count > detailCount) {
                    doc.DataTableDetail.Rows.RemoveAt(detailCount);
                  }
                  while (myPartialMapTable.Rows.Count > partialMapCount) {
                    myPartialMapTable.Rows.RemoveAt(partialMapCount);
                  }
                  partialTransferFails = false;
                }

                // Ordinary details are built when no transfer detail was added, either because the
                // line was never a transfer or because the catch block undid it.
                if (!partialTransferFails) {
                  decimal subTotal = myDecimalSetting.RoundCurrency(rowDtl["Extension"]);
                  decimal totalSubTotal = decimal.Zero;

                  // ItemDiscount is negated, so an old discount of 5.00 becomes a DiscountAmt of
                  // -5.00 spread over the new details.
                  decimal discountAmt = -myDecimalSetting.RoundCurrency(rowDtl["ItemDiscount"]);
                  decimal totalDiscountAmt = decimal.Zero;

                  decimal qty = myDecimalSetting.RoundQuantity(rowDtl["Qty"]);
                  decimal qty1 = myDecimalSetting.RoundQuantity(rowDtl["Qty1"]);
                  decimal qty2 = myDecimalSetting.RoundQuantity(rowDtl["Qty2"]);
                  decimal rate1 = CYDETOR.Data.Convert.ToDecimal(rowDtl["Rate1"]);

                  // A line with all three quantities at zero still gets one base-unit detail, so
                  // description-only or zero lines are kept.
                  bool qtyEmpty = (qty == decimal.Zero && qty1 == decimal.Zero && qty2 == decimal.Zero);
                  decimal smallestQty;
                  // In ValnoLix mode the smallest quantity is rebuilt from qty and qty1. Otherwise
                  // the stored SmallestQty is used.
                  if (this.myIsUpgradeValnoLix) {
                    // With qty 4, qty1 2 and rate1 12, the rebuilt smallest quantity is 4 + 24 =
                    // 28.
                    smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
                  } else {
                    smallestQty = myDecimalSetting.RoundQuantity(rowDtl["SmallestQty"]);
                  }

                  // The base-unit detail is built when qty is positive or when every quantity is
                  // zero.
                  if ((qty > decimal.Zero) || qtyEmpty) {
                    SalesOrderDetail detailSmallest = doc.AddDetail();
                    this.SetCommonPremierSODetailFields(detailSmallest, rowDtl, rowHeader, detailUDFColumns, docInfo);

                    if (detailSmallest.ItemCode != DBNull.Value) {
                      DataRowCollection dataRowCollection = myItemUOMTable.Rows;
                      DBString itemCode = detailSmallest.ItemCode;
                      DataRow rowItemUOM = dataRowCollection.Find(itemCode.ToString());
                      // An item code not found in myItemUOMTable is cleared, so the detail is kept
                      // as a free-text line that carries the old UOM in UserUOM.
                      if (rowItemUOM == null) {
                        detailSmallest.ItemCode = DBNull.Value;
                      } else {
                        detailSmallest.UOM = CYDETOR.Data.Convert.ToDBString(rowItemUOM["UOM"]);
                      }
                    }
                    if (detailSmallest.ItemCode == DBNull.Value) {
                      detailSmallest.UserUOM = CYDETOR.Data.Convert.ToDBString(rowDtl["UOM"]);
                    }
                    detailSmallest.Qty = qty;
                    detailSmallest.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice"]);

                    // When item tax is not added to the subtotal, this detail takes the base share
                    // of the line: qty 4 out of smallestQty 28 with Extension 56 gives SubTotal 8.
                    // With smallestQty zero, it takes the whole Extension and discount.
                    if (!this.myAddItemTaxToSubTotal) {
                      if (smallestQty > decimal.Zero) {
                        detailSmallest.SubTotal = qty / smallestQty * subTotal;
                        detailSmallest.DiscountAmt = qty / smallestQty * discountAmt;
                      } else {
                        detailSmallest.SubTotal = subTotal;
                        detailSmallest.DiscountAmt = discountAmt;
                      }
                    }

                    // The old Extension is forced only when this is the line's single detail, with
                    // no qty1 or qty2, so a split line is never given the full amount twice.
                    if (this.Option.AlwaysUseOldSubTotal) {
                      if (qty1 == decimal.Zero && qty2 == decimal.Zero) {
                        detailSmallest.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(rowDtl["Extension"]);
                      }
                    }

                    // Running totals let the last unit detail take whatever remains, so the parts
                    // add up to the Extension.
                    totalSubTotal += detailSmallest.SubTotal;
                    totalDiscountAmt += detailSmallest.DiscountAmt;

                    // The map quantity is recorded in base units when the detail has a rate,
                    // otherwise as the plain quantity.
                    if (detailSmallest.Rate.HasValue) {
                      AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailSmallest.DtlKey, detailSmallest.SmallestQty);
                    } else {
                      AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailSmallest.DtlKey, detailSmallest.Qty);
                    }
                  }
                  // A rate of 1 or 0 means the first alternate unit is the base unit, so the base
                  // UOM is used; otherwise the UOM is found by index 1 and the old UOM1 name.
                  if (qty1 > decimal.Zero) {
                    DBString uom = DBNull.Value;
                    if (rate1 == decimal.One || rate1 == decimal.Zero) {
                      uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 0);
                    } else {
                      uom = GetUOM(rowDtl["ItemCode"].ToString(), 1, rowDtl["UOM1"].ToString());
                    }
                    // Without a matching UOM no detail is created and only an error is logged;
                    // this unit's share of the Extension is then not given to any qty1 detail.
                    if (uom.HasValue) {
                      SalesOrderDetail detailPorfolio1 = doc.AddDetail();
                      this.SetCommonPremierSODetailFields(detailPorfolio1, rowDtl, rowHeader, detailUDFColumns, docInfo);

                      if (detailPorfolio1.ItemCode != DBNull.Value) {
                        detailPorfolio1.UOM = uom;
                      } else {
                        detailPorfolio1.UserUOM = CYDETOR.Data.Convert.ToDBString(rowDtl["UOM1"]);
                      }
                      detailPorfolio1.Qty = qty1;
                      // UnitPrice1 is used when positive; otherwise the base price times rate1,
                      // unless the base price is null, in which case the unit price is not set
                      // here.
                      if (CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice1"]) > decimal.Zero) {
                        detailPorfolio1.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice1"]);
                      } else if (rowDtl["UnitPrice"] != DBNull.Value) {
                        decimal unitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice"]) * rate1);
                        detailPorfolio1.UnitPrice = unitPrice;
                      }
                      // In ValnoLix mode, or when there is no qty2 line, this detail takes the
                      // remainder, so the details sum exactly to the Extension and to the item
                      // discount.
                      if (this.myIsUpgradeValnoLix || qty2 == decimal.Zero) {
                        detailPorfolio1.SubTotal = subTotal - totalSubTotal;
                        totalSubTotal += detailPorfolio1.SubTotal;

                        detailPorfolio1.DiscountAmt = discountAmt - totalDiscountAmt;
                        totalDiscountAmt += detailPorfolio1.DiscountAmt;
                      } else if (smallestQty > decimal.Zero) {
                        // With qty2 also present, this detail takes its proportional share: qty1 1
                        // at rate1 6 out of smallestQty 22 with Extension 44 gives 12.
                        detailPorfolio1.SubTotal = qty1 * rate1 / smallestQty * subTotal;
                        totalSubTotal += detailPorfolio1.SubTotal;

                        detailPorfolio1.DiscountAmt = qty1 * rate1 / smallestQty * discountAmt;
                        totalDiscountAmt += detailPorfolio1.DiscountAmt;
                      }

                      if (detailPorfolio1.Rate.HasValue) {
                        AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailPorfolio1.DtlKey, detailPorfolio1.SmallestQty);
                      } else {
                        AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailPorfolio1.DtlKey, detailPorfolio1.Qty);
                      }
                    } else {
                      this.WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, docType, docNo, rowDtl["ItemCode"].ToString()));
                    }
                  }
                  // ValnoLix data has no third unit, so qty2 is ignored in that mode.
                  if (!this.myIsUpgradeValnoLix && qty2 > decimal.Zero) {
                    DBString uom = DBNull.Value;
                    decimal rate2 = CYDETOR.Data.Convert.ToDecimal(rowDtl["Rate2"]);
                    // As with qty1, a rate of 1 or 0 maps to the base UOM; otherwise the UOM is
                    // found by index 2 and the old UOM2 name.
                    if (rate2 == decimal.One || rate2 == decimal.Zero) {
                      uom = this.GetUOM(rowDtl["ItemCode"].ToString(), 0);
                    } else {
                      uom = GetUOM(rowDtl["ItemCode"].ToString(), 2, rowDtl["UOM2"].ToString());
                    }
                    if (uom.HasValue) {
                      SalesOrderDetail detailPorfolio2 = doc.AddDetail();
                      this.SetCommonPremierSODetailFields(detailPorfolio2, rowDtl, rowHeader, detailUDFColumns, docInfo);

                      if (detailPorfolio2.ItemCode != DBNull.Value) {
                        detailPorfolio2.UOM = uom;
                      } else {
                        detailPorfolio2.UserUOM = CYDETOR.Data.Convert.ToDBString(rowDtl["UOM2"]);
                      }
                      detailPorfolio2.Qty = qty2;
                      if (CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice2"]) > decimal.Zero) {
                        detailPorfolio2.UnitPrice = myDecimalSetting.RoundToSalesPriceDBDecimal(rowDtl["UnitPrice2"]);
                      } else if (rowDtl["UnitPrice"] != DBNull.Value) {
                        decimal unitPrice = myDecimalSetting.RoundSalesPrice(CYDETOR.Data.Convert.ToDecimal(rowDtl["UnitPrice"]) * rate2);
                        detailPorfolio2.UnitPrice = unitPrice;
                      }
                      // The qty2 detail always takes the remainder: continuing the example with
                      // base detail 8 and qty1 detail 12, this detail gets 44 - 20 = 24, and the
                      // discount is split the same way.
                      detailPorfolio2.SubTotal = subTotal - totalSubTotal;
                      detailPorfolio2.DiscountAmt = discountAmt - totalDiscountAmt;

                      if (detailPorfolio2.Rate.HasValue) {
                        AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailPorfolio2.DtlKey, detailPorfolio2.SmallestQty);
                      } else {
                        AddToPartialMapTable("SO", CYDETOR.Data.Convert.ToInt32(rowDtl["DtlKey"]), detailPorfolio2.DtlKey, detailPorfolio2.Qty);
                      }
                    } else {
                      this.WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, docType, docNo, rowDtl["ItemCode"].ToString()));
                    }
                  }
                }
              }
            }

            // Footer discount, tax and misc charge values are copied only when the option is on,
            // and each is set only when its old column is not null.
            if (myOption.ImportSalesFooter) {
              if (rowHeader["DiscountPercent"] != DBNull.Value) {
                doc.Footer1Param = myDecimalSetting.RoundToSalesFooter1ParamDBDecimal(rowHeader["DiscountPercent"]);
              }
              if (rowHeader["DiscountAmt"] != DBNull.Value) {
                doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowHeader["DiscountAmt"]);
              }
              if (rowHeader["SalesTaxPercent"] != DBNull.Value) {
                doc.Footer2Param = myDecimalSetting.RoundToSalesFooter2ParamDBDecimal(rowHeader["SalesTaxPercent"]);
              }
              if (rowHeader["SalesTaxAmt"] != DBNull.Value) {
                doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowHeader["SalesTaxAmt"]);
              }
              if (rowHeader["MiscChargePercent"] != DBNull.Value) {
                doc.Footer3Param = myDecimalSetting.RoundToSalesFooter3ParamDBDecimal(rowHeader["MiscChargePercent"]);
              }
              if (rowHeader["MiscChargeAmt"] != DBNull.Value) {
                doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(rowHeader["MiscChargeAmt"]);
              }
            }
          } finally {
            // The command is refreshed before net total calculation is turned back on, in a
            // finally block, so this happens whether or not a field above threw.
            cmd.Refresh();
            doc.EnableCalcNetTotal();
          }


          // A tax difference that is not zero and is at most 0.06 is treated as rounding, so the
          // old GST replaces the computed tax: computed 7.02 against old 7.00 becomes 7.00.
          if (myHasGST) {
            decimal gst = CYDETOR.Data.Convert.ToDecimal(rowHeader["GST"]) - doc.Tax;
            if (gst != decimal.Zero && System.Math.Abs(gst) <= 0.06m) {
              doc.Tax = CYDETOR.Data.Convert.ToDecimal(rowHeader["GST"]);
            }
          }
          // A net total that still differs from the old one is only logged; the document is saved
          // anyway.
          decimal newNetTotal = myDecimalSetting.RoundCurrency(rowHeader["NetTotal"]);
          if (doc.NetTotal != newNetTotal) {
            string errMsg = CYDETOR.Localization.Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, docType, docNo, doc.NetTotal.ToString(), newNetTotal.ToString());
            WriteErrorLog(errMsg);
          }
          // The document is saved under the converted user ID of its creator; any failure on the
          // way goes to the catch below.
          doc.Save(createdUserID);
        } catch (Exception ex) {
          // The error is logged with the stack trace only when that option is on; then the run
          // either stops by rethrowing or goes on with the next header.
          string strStack = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
          string errMsg = CYDETOR.Localization.Localizer.GetString(UpgraderString.ErrorMessage, docType, docNo, ex.Message, strStack);
          WriteErrorLog(errMsg);
          if (myOption.StopWhenDocumentError) {
            throw;
          }
        }
      }
      // The completed action is reported only after every header row has been processed.
      SetProgressionAction(docType, ActionCompleted);
    }
  }
}
