/*
 * Copies purchase orders from the source tables PO3 and PODTL3 into the target database, creating
 * one purchase order document for each master row, in date and then number order. A master row is
 * skipped when its DocNo is already in the target PO table, and its detail rows are read through
 * ODBC, with an OLE DB retry if that read fails. Each detail row becomes a subtotal line, a
 * discount line, partial transfers against RQ rows (which also lower those rows' Qty), or up to
 * three ordinary lines for the base quantity, Qty1 and Qty2, with the old Extension split among
 * them. Net total calculation is switched off while the document is filled, and switched back on
 * before the tax and net total are compared with the source and the document is saved. Each
 * document failure is written to the error log, and it ends the run when StopWhenDocumentError is
 * set.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.DataUpgrade;
using System.Data.Odbc;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.DataUpgrade
{
  partial class UpgraderSQL
  {
    /// <summary>
    /// Runs the whole purchase order import in one pass and reports progress through
    /// SetProgressionAction and ShowUpgradeProgress. The partial map rows it adds, and the RQ
    /// partial rows it reduces, are shared state that other upgrade steps read or write through
    /// AddToPartialMapTable and GetPartialRows.
    /// </summary>
    private void UpgradePremierPurchaseOrder()
    {
      string docTypeName = UpgradePurchaseOrderName;
      // Ordering by DocDate and then DocNo means documents are created and saved in date order,
      // and documents with the same date follow number order.
      DataTable masterTable = GetParadoxDocumentTable(@"SELECT * FROM PO3 ORDER BY DocDate, DocNo");
      // One ODBC command, and one detail table, are reused for every master row. The parameter is
      // rebuilt and the table is cleared before each fill, so rows from the previous document do
      // not carry over.
      OdbcCommand detailCmd = new OdbcCommand(@"SELECT * FROM PODTL3 WHERE DocKey=?", myParadoxConn);
      DataTable detailTable = new DataTable();
      OdbcDataAdapter detailAdapter = new OdbcDataAdapter(detailCmd);

      // The existing DocNo values are read once, before the loop. Documents saved during this run
      // are not added to this table.
      SqlCommand existingCmd = new SqlCommand(@"SELECT DocNo FROM PO", myConn);
      DataTable existingTable = new DataTable();
      SqlDataAdapter existingAdapter = new SqlDataAdapter(existingCmd);
      existingAdapter.Fill(existingTable);
      // The primary key on DocNo is what lets Rows.Find look up a DocNo directly, as a key search
      // rather than a scan.
      existingTable.PrimaryKey = new DataColumn[] { existingTable.Columns["DocNo"] };

      UDF.UDFColumn[] masterUDFs = myUDFUtil.GetUDF("PO");
      UDF.UDFColumn[] detailUDFs = myUDFUtil.GetUDF("PODTL");

      Invoicing.Purchase.PurchaseOrder.PurchaseOrderCommand command = CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.PurchaseOrderCommand.Create(myDBSetting);
      // The counter starts at 1 and is post-incremented in the progress call. The first document
      // therefore reports 1 of count, and skipped documents still advance the counter.
      int index = 1;
      int count = masterTable.Rows.Count;
      SetProgressionAction(docTypeName, ActionUpgrading);

      foreach (DataRow row in masterTable.Rows)
      {
        string docNo = row["DocNo"].ToString();
        ShowUpgradeProgress(count, index++, docTypeName + ":" + docNo);
        // Each document number is logged before any work is done on it, so the log shows which
        // document was being processed when a later entry or a crash occurs.
        if (myOption.LogDocumentNo)
          WriteErrorLog(docTypeName + ":" + docNo + "\n");

        try
        {
          // The continue happens after the progress update, so documents that already exist are
          // counted but nothing is written for them.
          if (existingTable.Rows.Find(docNo) != null)
            continue;

          try
          {
            detailCmd.Parameters.Clear();
            detailCmd.Parameters.AddWithValue("DocKey", CYDETOR.Data.Convert.ToInt32(row["DocKey"]));
            detailTable.Clear();
            detailAdapter.Fill(detailTable);
          }
          catch
          {
            System.Data.OleDb.OleDbConnection oleDbConn = new System.Data.OleDb.OleDbConnection(myOleDbConnString);
            try
            {
              oleDbConn.Open();
              System.Data.OleDb.OleDbCommand oleDbCmd = new System.Data.OleDb.OleDbCommand("SELECT * FROM PODTL3 WHERE DocKey=@DocKey", oleDbConn);
              oleDbCmd.Parameters.AddWithValue("@DocKey", CYDETOR.Data.Convert.ToInt32(row["DocKey"]));
              System.Data.OleDb.OleDbDataAdapter oleDbAdapter = new System.Data.OleDb.OleDbDataAdapter(oleDbCmd);
              detailTable.Clear();
              oleDbAdapter.Fill(detailTable);
            }
            finally
            {
              oleDbConn.Close();
              oleDbConn.Dispose();
            }
          }

          // The agent and terms values are passed to AddToPurchaseAgent and AddToTerms before the
          // document that uses them is built. They are passed as raw strings, even when they are
          // empty.
          AddToPurchaseAgent(row[UpgradeAgentName].ToString());
          AddToTerms(row["DisplayTerm"].ToString());

          Invoicing.Purchase.PurchaseOrder.PurchaseOrder doc = command.AddNew();

          doc.IsAllowSuspendedAcc = true;

          // The credit limit and overdue limit events are both routed to NoPurchaseCreditControl
          // while these documents are built.
          doc.ViolateCreditLimitEvent += new CYDETOR.TelroNex.Invoicing.Purchase.ViolateCreditLimitEventHandler(NoPurchaseCreditControl);
          doc.ViolateOverdueLimitEvent += new CYDETOR.TelroNex.Invoicing.Purchase.ViolateOverdueLimitEventHandler(NoPurchaseCreditControl);
          
          // masterRow is the document's single master data row. It is used to write PrintCount and
          // Cancelled directly, and it is the target for the master UDF copy.
          DataRow masterRow = doc.DataTableMaster.Rows[0];
          // Net total calculation stays off while fields and detail lines are added. The finally
          // block at the end turns it back on even if filling the document throws.
          doc.DisableCalcNetTotal();

          // The user ID is converted once here and is used only by Save at the end.
          string userID = ConvertUserID(row["CreatedUserID"].ToString());

          try
          {
            doc.DocNo = CYDETOR.Data.Convert.ToDBString(row["DocNo"]);
            // ConvertToValidDBDateTime receives the document label and the localized field name
            // along with the raw date, so that it can report which document had the value.
            doc.DocDate = ConvertToValidDBDateTime(docTypeName + ":" + docNo, CYDETOR.Localization.Localizer.GetString(UpgraderString.DocumentDate), CYDETOR.Data.Convert.ToDBDateTime(row["DocDate"]));
            doc.CreditorCode = CYDETOR.Data.Convert.ToDBString(row["CreditorCode"]);
            doc.CreditorName = CYDETOR.Data.Convert.ToDBString(row["CreditorName"]);
            doc.Phone1 = CYDETOR.Data.Convert.ToDBString(row["Phone1"]);
            doc.Fax1 = CYDETOR.Data.Convert.ToDBString(row["Fax1"]);
            doc.Attention = CYDETOR.Data.Convert.ToDBString(row["Attention"]);
            doc.Ref = CYDETOR.Data.Convert.ToDBString(row["Ref"]);
            doc.Description = CYDETOR.Data.Convert.ToDBString(row["Description"]);
            doc.DisplayTerm = ConvertToDisplayTerm(row["DisplayTerm"]);
            

            // Agent is assigned only when the source value is non-empty. Otherwise the document
            // keeps whatever agent AddNew gave it.
            if (row[UpgradeAgentName].ToString().Length > 0)
            {
              doc.Agent = CYDETOR.Data.Convert.ToDBString(row[UpgradeAgentName]);
            }
            doc.BranchCode = ConvertToBranchCode(row["CreditorCode"].ToString(), row["BranchName"].ToString());
            doc.InvAddr1 = CYDETOR.Data.Convert.ToDBString(row["InvAddr1"]);
            doc.InvAddr2 = CYDETOR.Data.Convert.ToDBString(row["InvAddr2"]);
            doc.InvAddr3 = CYDETOR.Data.Convert.ToDBString(row["InvAddr3"]);
            doc.InvAddr4 = CYDETOR.Data.Convert.ToDBString(row["InvAddr4"]);
            
            // A source currency equal to OldLocalCurrency is rewritten to the local currency code
            // with a rate of exactly 1. Any other currency keeps its code, and its stored rate is
            // rounded to currency rate precision.
            if (row["CurrencyCode"].ToString() == OldLocalCurrency)
            {
              doc.CurrencyCode = myLocalCurrencyCode;
              doc.CurrencyRate = 1;
            }
            else
            {
              doc.CurrencyCode = CYDETOR.Data.Convert.ToDBString(row["CurrencyCode"]);
              doc.CurrencyRate = myDecimalSetting.RoundToCurrencyRateDBDecimal(row["CurrencyRate"]);
            }

            doc.Note = CYDETOR.Data.Convert.ToDBString(row["Note"]);
            doc.Remark1 = CYDETOR.Data.Convert.ToDBString(row["Remark1"]);
            doc.Remark2 = CYDETOR.Data.Convert.ToDBString(row["Remark2"]);
            doc.Remark3 = CYDETOR.Data.Convert.ToDBString(row["Remark3"]);
            doc.Remark4 = CYDETOR.Data.Convert.ToDBString(row["Remark4"]);
            masterRow["PrintCount"] = CYDETOR.Data.Convert.ToInt16(row["PrintCount"]);
            // Cancelled is written as text through ToBooleanText. Further down, isCancelled reads
            // the same source field through TextToBoolean.
            masterRow["Cancelled"] = CYDETOR.Data.Convert.ToBooleanText(row["Cancelled"]);
            doc.Transferable = true;
            doc.ExternalLinkText = CYDETOR.Data.Convert.ToDBString(row["ExternalLink"]);
            doc.RefDocNo = CYDETOR.Data.Convert.ToDBString(row["RefDocNo"]);
            doc.CanSync = CYDETOR.Data.Convert.ToBoolean(row["CanSync"]);

            CopyUDFFromDataRow(masterUDFs, row, doc.DataTableMaster.Rows[0]);

            // For a cancelled document, the partial transfer blocks still create transfer lines
            // but leave the RQ partial row quantities unchanged.
            bool isCancelled = CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]);

            foreach (DataRow dtlRow in detailTable.Rows)
            {
              // Every detail row is classified by CalcByPercent and AddToSubTotal. A row with 100
              // and not added to subtotal becomes a subtotal line. A row with a negative percent
              // that is added to subtotal becomes a discount line with the sign flipped, so -5
              // becomes 5. Every other row is treated as an item.
              decimal calcByPercent = myDecimalSetting.RoundPercent(dtlRow["CalcByPercent"]);
              bool addToSubTotal = CYDETOR.Data.Convert.ToBoolean(dtlRow["AddToSubTotal"]);
              string fromDocType = dtlRow["FromDocType"].ToString();
              int fromDocDtlKey = CYDETOR.Data.Convert.ToInt32(dtlRow["FromDocDtlKey"]);

              if (calcByPercent == 100m && !addToSubTotal)
                doc.AddSubTotalDetail(9999);
              else if (calcByPercent < 0 && addToSubTotal)
                doc.AddDiscountDetail(dtlRow["Description"].ToString(), -calcByPercent, "", -1);
              else
              {
                // transferred turns true once any transfer block adds a line. It stays false when
                // FromDocType is not "U" or when no RQ partial rows are found, and in those cases
                // the row is imported as ordinary lines below.
                bool transferred = false;

                try
                {
                  // Only rows that came from an RQ document, marked "U", are linked back through
                  // partial transfer rows keyed by FromDocDtlKey.
                  if (fromDocType == "U")
                  {
                    DataRow[] partialRows = GetPartialRows("RQ", fromDocDtlKey);
                    if (partialRows.Length > 0)
                    {
                      decimal qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);
                      decimal qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                      decimal qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                      decimal rate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);
                      decimal rate2 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate2"]);

                      // UOM2 transfer. remainQty2 is the quantity in smallest units, for example
                      // Qty2 3 at Rate2 12 gives 36. The loop clears remainQty2 in its first
                      // iteration, so only the first partial row is used, and the whole 36 is
                      // deducted from it.
                      if (qty2 > 0 && rate2 > 0)
                      {
                        decimal remainQty2 = myDecimalSetting.RoundQuantity(qty2 * rate2);
                        partialRows = GetPartialRows("RQ", fromDocDtlKey);
                        for (int i = 0; i < partialRows.Length && remainQty2 > 0; i++)
                        {
                          DataRow partialRow = partialRows[i];
                          decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                          // The transfer quantity stays in UOM2 units (3 in the example), while
                          // the partial map gets the scaled amount (36).
                          decimal transferQty = qty2;

                          if (!isCancelled)
                            partialQty -= remainQty2;
                          remainQty2 = 0;

                          Invoicing.Purchase.PurchaseOrderPartialTransferDetail transferDtl = doc.AddPartialTransferDetail("RQ", CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);

                          SetCommonPremierPurchaseOrderTransferDetailFields(transferDtl, dtlRow, row, detailUDFs);
                          if (transferDtl.ItemCode != DBNull.Value)
                          {
                            // The UOM is looked up at level 2 for the item, and the base level 0
                            // is used if level 2 has no value.
                            CYDETOR.Data.DBString uom = GetUOM(dtlRow["ItemCode"].ToString(), 2);
                            if (!uom.HasValue)
                              uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                            transferDtl.UOM = uom;
                          }
                          transferDtl.QtyWantToTransfer = transferQty;
                          // A positive UnitPrice2 is used as stored. Otherwise the base price is
                          // scaled by Rate2, so 1.50 at rate 12 gives 18.00.
                          if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                            transferDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice2"]);
                          else
                          {
                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate2);
                            transferDtl.UnitPrice = unitPrice;
                          }
                          // The old Extension replaces the computed subtotal when
                          // AlwaysUseOldSubTotal is set, or when the two differ by a non-zero
                          // amount below 0.06. For example, 18.03 against an old 18.00 becomes
                          // 18.00, but 18.10 keeps its computed value.
                          decimal diff = (decimal)transferDtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          diff = Math.Abs(diff);
                          if (Option.AlwaysUseOldSubTotal || (diff > 0 && diff < 0.06m))
                          {
                            transferDtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          }
                          // The source ItemTax is copied only when the line has a tax type.
                          if (transferDtl.TaxType.HasValue)
                          {
                            transferDtl.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                          }

                          AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), transferDtl.DtlKey, myDecimalSetting.RoundQuantity(transferQty * rate2));

                          // The reduced quantity is written back to the shared partial row, and
                          // EndEdit commits the change. A later GetPartialRows call, or a later
                          // document, then sees the lower Qty.
                          partialRow["Qty"] = partialQty;
                          partialRow.EndEdit();
                          transferred = true;
                        }
                      }
                      // The UOM1 block repeats the UOM2 logic using Qty1, Rate1 and UnitPrice1,
                      // with a UOM lookup at level 1. GetPartialRows is called again so this block
                      // starts after the previous block has written its reduced Qty.
                      if (qty1 > 0 && rate1 > 0)
                      {
                        decimal remainQty1 = myDecimalSetting.RoundQuantity(qty1 * rate1);
                        partialRows = GetPartialRows("RQ", fromDocDtlKey);
                        for (int i = 0; i < partialRows.Length && remainQty1 > 0; i++)
                        {
                          DataRow partialRow = partialRows[i];
                          decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                          decimal transferQty = qty1;

                          if (!isCancelled)
                            partialQty -= remainQty1;
                          remainQty1 = 0;

                          Invoicing.Purchase.PurchaseOrderPartialTransferDetail transferDtl = doc.AddPartialTransferDetail("RQ", CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);

                          SetCommonPremierPurchaseOrderTransferDetailFields(transferDtl, dtlRow, row, detailUDFs);
                          if (transferDtl.ItemCode != DBNull.Value)
                          {
                            CYDETOR.Data.DBString uom = GetUOM(dtlRow["ItemCode"].ToString(), 1);
                            if (!uom.HasValue)
                              uom = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                            transferDtl.UOM = uom;
                          }
                          transferDtl.QtyWantToTransfer = transferQty;
                          if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                            transferDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice1"]);
                          else
                          {
                            decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate1);
                            transferDtl.UnitPrice = unitPrice;
                          }
                          decimal diff = (decimal)transferDtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          diff = Math.Abs(diff);
                          if (Option.AlwaysUseOldSubTotal || (diff > 0 && diff < 0.06m))
                          {
                            transferDtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          }
                          if (transferDtl.TaxType.HasValue)
                          {
                            transferDtl.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                          }

                          AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), transferDtl.DtlKey, myDecimalSetting.RoundQuantity(transferQty * rate1));

                          partialRow["Qty"] = partialQty;
                          partialRow.EndEdit();
                          transferred = true;
                        }
                      }
                      // For the base quantity no rate is applied. The whole Qty is deducted from
                      // the first partial row, and the UOM comes from myItemUOMTable found by item
                      // code.
                      if (qty > 0)
                      {
                        decimal remainQty = qty;
                        partialRows = GetPartialRows("RQ", fromDocDtlKey);
                        for (int i = 0; i < partialRows.Length && remainQty > 0; i++)
                        {
                          DataRow partialRow = partialRows[i];
                          decimal partialQty = myDecimalSetting.RoundQuantity(partialRow["Qty"]);
                          decimal transferQty = qty;

                          if (!isCancelled)
                            partialQty -= remainQty;
                          remainQty = 0;

                          Invoicing.Purchase.PurchaseOrderPartialTransferDetail transferDtl = doc.AddPartialTransferDetail("RQ", CYDETOR.Data.Convert.ToInt64(partialRow["NewDtlKey"]), false);

                          SetCommonPremierPurchaseOrderTransferDetailFields(transferDtl, dtlRow, row, detailUDFs);
                          if (transferDtl.ItemCode != DBNull.Value)
                          {
                            DataRowCollection uomRows = myItemUOMTable.Rows;
                            CYDETOR.Data.DBString itemCode = transferDtl.ItemCode;
                            DataRow uomRow = uomRows.Find(itemCode.ToString());
                            if (uomRow != null)
                              transferDtl.UOM = CYDETOR.Data.Convert.ToDBString(uomRow["UOM"]);
                          }
                          transferDtl.QtyWantToTransfer = transferQty;
                          transferDtl.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice"]);
                          decimal diff = (decimal)transferDtl.SubTotal - myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          diff = Math.Abs(diff);
                          if (Option.AlwaysUseOldSubTotal || (diff > 0 && diff < 0.06m))
                          {
                            transferDtl.SubTotal = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                          }
                          if (transferDtl.TaxType.HasValue)
                          {
                            transferDtl.Tax = CYDETOR.Data.Convert.ToDecimal(dtlRow["ItemTax"]);
                          }

                          // The base transfer maps its unscaled quantity, unlike the UOM1 and UOM2
                          // blocks, which map quantity times rate.
                          AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), transferDtl.DtlKey, transferQty);

                          partialRow["Qty"] = partialQty;
                          partialRow.EndEdit();
                          transferred = true;
                        }
                      }
                    }
                  }
                }
                catch (Exception ex)
                {
                  WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemPartialTransferFails_ErrMsg_ChangeToStandItem, docTypeName, docNo, dtlRow["ItemCode"].ToString(), ex.Message));
                  transferred = false;
                }

                if (!transferred)
                {
                  // Extension and the negated ItemDiscount are shared among the base, UOM1 and
                  // UOM2 lines. subTotalSum and discountSum track how much has been assigned so
                  // far, so that a later line can take the remainder.
                  decimal extension = myDecimalSetting.RoundCurrency(dtlRow["Extension"]);
                  decimal subTotalSum = 0;
                  decimal discount = -myDecimalSetting.RoundCurrency(dtlRow["ItemDiscount"]);
                  decimal discountSum = 0;

                  decimal qty = myDecimalSetting.RoundQuantity(dtlRow["Qty"]);

                  decimal qty1 = myDecimalSetting.RoundQuantity(dtlRow["Qty1"]);
                  decimal qty2 = myDecimalSetting.RoundQuantity(dtlRow["Qty2"]);
                  decimal rate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);

                  bool allZero = qty == 0 && qty1 == 0 && qty2 == 0;
                  decimal smallestQty;
                  // Under myIsUpgradeValnoLix, UOM2 is never imported and the smallest quantity is
                  // rebuilt from the base quantity and UOM1. Otherwise the stored SmallestQty is
                  // used.
                  if (myIsUpgradeValnoLix)
                    smallestQty = qty + myDecimalSetting.RoundQuantity(qty1 * rate1);
                  else
                    smallestQty = myDecimalSetting.RoundQuantity(dtlRow["SmallestQty"]);

                  // A base line is created when Qty is positive, or when Qty, Qty1 and Qty2 are
                  // all zero, so a row with no quantity at all is still imported as one line.
                  if (qty > 0 || allZero)
                  {
                    Invoicing.Purchase.PurchaseOrder.PurchaseOrderDetail detail = doc.AddDetail();
                    SetCommonPremierPODetailFields(detail, dtlRow, row, detailUDFs);
                    // An item code that is not found in myItemUOMTable is cleared. The line then
                    // keeps the source UOM text as UserUOM instead of an item UOM.
                    if (detail.ItemCode != DBNull.Value)
                    {
                      DataRowCollection uomRows = myItemUOMTable.Rows;
                      CYDETOR.Data.DBString itemCode = detail.ItemCode;
                      DataRow uomRow = uomRows.Find(itemCode.ToString());
                      if (uomRow == null)
                        detail.ItemCode = DBNull.Value;
                      else
                        detail.UOM = CYDETOR.Data.Convert.ToDBString(uomRow["UOM"]);
                    }
                    if (detail.ItemCode == DBNull.Value)
                      detail.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM"]);
                    detail.Qty = qty;
                    detail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice"]);
                    // The base line gets its share of the old amounts by quantity. With Qty 4, a
                    // smallest quantity of 28 and Extension 56, the subtotal is 4 / 28 * 56 = 8.
                    // When myAddItemTaxToSubTotal is set, the subtotal and discount computed by
                    // the detail are kept.
                    if (!myAddItemTaxToSubTotal)
                    {
                      if (smallestQty > 0)
                      {
                        detail.SubTotal = qty / smallestQty * extension;
                        detail.DiscountAmt = qty / smallestQty * discount;
                      }
                      else
                      {
                        detail.SubTotal = extension;
                        detail.DiscountAmt = discount;
                      }
                    }
                    // With AlwaysUseOldSubTotal set and only a base quantity present, the line
                    // takes the full old Extension.
                    if (Option.AlwaysUseOldSubTotal && qty1 == decimal.Zero && qty2 == decimal.Zero)
                    {
                      detail.SubTotal = myDecimalSetting.RoundToCurrencyDBDecimal(dtlRow["Extension"]);
                    }
                    subTotalSum += detail.SubTotal;
                    discountSum += detail.DiscountAmt;

                    // The partial map records SmallestQty when the line has a rate, and plain Qty
                    // otherwise.
                    decimal mapQty;
                    if (detail.Rate.HasValue)
                      mapQty = detail.SmallestQty;
                    else
                      mapQty = detail.Qty;
                    AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), detail.DtlKey, mapQty);
                  }
                  if (qty1 > 0)
                  {
                    CYDETOR.Data.DBString uom1;
                    decimal uomRate1 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate1"]);
                    // A Rate1 of 0 or 1 means the base UOM is used. Any other rate looks up the
                    // item's level 1 UOM, matched against the UOM1 name from the source.
                    if (uomRate1 == 1 || uomRate1 == 0)
                      uom1 = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                    else
                      uom1 = GetUOM(dtlRow["ItemCode"].ToString(), 1, dtlRow["UOM1"].ToString());
                    // When no UOM is found, no UOM1 line is created, and the mismatch is only
                    // logged.
                    if (uom1.HasValue)
                    {
                      Invoicing.Purchase.PurchaseOrder.PurchaseOrderDetail detail = doc.AddDetail();
                      SetCommonPremierPODetailFields(detail, dtlRow, row, detailUDFs);
                      if (detail.ItemCode != DBNull.Value)
                        detail.UOM = uom1;
                      else
                        detail.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM1"]);
                      detail.Qty = qty1;
                      // A positive UnitPrice1 is used as stored. Otherwise a non-null base price
                      // is scaled by Rate1. If neither applies, the line keeps the price set by
                      // SetCommonPremierPODetailFields or AddDetail.
                      if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice1"]) > 0)
                      {
                        detail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice1"]);
                      }
                      else if (dtlRow["UnitPrice"] != DBNull.Value)
                      {
                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * rate1);
                        detail.UnitPrice = unitPrice;
                      }
                      // When no UOM2 line can follow, the UOM1 line takes the remainder, so in the
                      // example above it gets 56 - 8 = 48 and the lines add up exactly to the old
                      // Extension. Otherwise it gets its proportional share, 24 / 28 * 56 = 48,
                      // and the UOM2 line takes the remainder. If smallestQty is 0 in that case,
                      // the subtotal and discount are not set here.
                      if (myIsUpgradeValnoLix || qty2 == 0)
                      {
                        detail.SubTotal = extension - subTotalSum;
                        subTotalSum += detail.SubTotal;
                        detail.DiscountAmt = discount - discountSum;
                        discountSum += detail.DiscountAmt;
                      }
                      else if (smallestQty > 0)
                      {
                        detail.SubTotal = qty1 * rate1 / smallestQty * extension;
                        subTotalSum += detail.SubTotal;
                        detail.DiscountAmt = qty1 * rate1 / smallestQty * discount;
                        discountSum += detail.DiscountAmt;
                      }
                      decimal mapQty;
                      if (detail.Rate.HasValue)
                        mapQty = detail.SmallestQty;
                      else
                        mapQty = detail.Qty;
                      AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), detail.DtlKey, mapQty);
                    }
                    else
                    {
                      WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemQtyMoreThanZeroButUOMNotMatch, docTypeName, docNo, dtlRow["ItemCode"].ToString()));
                    }
                  }
                  // A UOM2 line is never created under myIsUpgradeValnoLix. Its UOM is chosen by
                  // the same rule as UOM1, using Rate2 and the level 2 UOM.
                  if (!myIsUpgradeValnoLix && qty2 > 0)
                  {
                    CYDETOR.Data.DBString uom2;
                    decimal uomRate2 = CYDETOR.Data.Convert.ToDecimal(dtlRow["Rate2"]);
                    if (uomRate2 == 1 || uomRate2 == 0)
                      uom2 = GetUOM(dtlRow["ItemCode"].ToString(), 0);
                    else
                      uom2 = GetUOM(dtlRow["ItemCode"].ToString(), 2, dtlRow["UOM2"].ToString());
                    if (uom2.HasValue)
                    {
                      Invoicing.Purchase.PurchaseOrder.PurchaseOrderDetail detail = doc.AddDetail();
                      SetCommonPremierPODetailFields(detail, dtlRow, row, detailUDFs);
                      if (detail.ItemCode != DBNull.Value)
                        detail.UOM = uom2;
                      else
                        detail.UserUOM = CYDETOR.Data.Convert.ToDBString(dtlRow["UOM2"]);
                      detail.Qty = qty2;
                      if (CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice2"]) > 0)
                      {
                        detail.UnitPrice = myDecimalSetting.RoundToPurchasePriceDBDecimal(dtlRow["UnitPrice2"]);
                      }
                      else if (dtlRow["UnitPrice"] != DBNull.Value)
                      {
                        decimal unitPrice = myDecimalSetting.RoundPurchasePrice(CYDETOR.Data.Convert.ToDecimal(dtlRow["UnitPrice"]) * uomRate2);
                        detail.UnitPrice = unitPrice;
                      }
                      // The UOM2 line is the last line for the row, so it takes whatever subtotal
                      // and discount the earlier lines left over, and the running sums are not
                      // updated afterwards.
                      detail.SubTotal = extension - subTotalSum;
                      detail.DiscountAmt = discount - discountSum;
                      decimal mapQty;
                      if (detail.Rate.HasValue)
                        mapQty = detail.SmallestQty;
                      else
                        mapQty = detail.Qty;
                      AddToPartialMapTable("PO", CYDETOR.Data.Convert.ToInt32(dtlRow["DtlKey"]), detail.DtlKey, mapQty);
                    }
                    else
                    {
                      WriteErrorLog(CYDETOR.Localization.Localizer.GetString(UpgraderString.ItemQty2MoreThanZeroButUOMNotMatch, docTypeName, docNo, dtlRow["ItemCode"].ToString()));
                    }
                  }
                }
              }
            }

            // Footer values are imported only when ImportPurchaseFooter is set, and each of them
            // only when its source field is not null, so null fields keep the document's defaults.
            if (myOption.ImportPurchaseFooter)
            {
              if (row["DiscountPercent"] != DBNull.Value)
                doc.Footer1Param = myDecimalSetting.RoundToPurchaseFooter1ParamDBDecimal(row["DiscountPercent"]);
              if (row["DiscountAmt"] != DBNull.Value)
                doc.Footer1Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["DiscountAmt"]);
              if (row["PurchaseTaxPercent"] != DBNull.Value)
                doc.Footer2Param = myDecimalSetting.RoundToPurchaseFooter2ParamDBDecimal(row["PurchaseTaxPercent"]);
              if (row["PurchaseTaxAmt"] != DBNull.Value)
                doc.Footer2Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["PurchaseTaxAmt"]);
              if (row["MiscChargePercent"] != DBNull.Value)
                doc.Footer3Param = myDecimalSetting.RoundToPurchaseFooter3ParamDBDecimal(row["MiscChargePercent"]);
              if (row["MiscChargeAmt"] != DBNull.Value)
                doc.Footer3Amt = myDecimalSetting.RoundToCurrencyDBDecimal(row["MiscChargeAmt"]);
            }
          }
          finally
          {
            // command.Refresh and EnableCalcNetTotal run even when filling the document throws,
            // before the exception reaches the outer catch.
            command.Refresh();
            doc.EnableCalcNetTotal();
          }

          // After the totals are recalculated, the document tax is replaced with the source GST
          // when the two differ by a non-zero amount of at most 0.06. Here the difference may
          // equal 0.06, while the line subtotal check above requires less than 0.06.
          if (myHasGST)
          {
            decimal taxDiff = CYDETOR.Data.Convert.ToDecimal(row["GST"]) - doc.Tax;
            if (taxDiff != 0 && Math.Abs(taxDiff) <= 0.06m)
            {
              doc.Tax = CYDETOR.Data.Convert.ToDecimal(row["GST"]);
            }
          }

          // A net total that differs from the source is only logged. The document is still saved
          // with its new total.
          decimal oldNetTotal = myDecimalSetting.RoundCurrency(row["NetTotal"]);
          if (doc.NetTotal != oldNetTotal)
          {
            string msg = CYDETOR.Localization.Localizer.GetString(UpgraderString.NetTotalNotSame_NewNetTotal_OldNetTotal, docTypeName, docNo, doc.NetTotal.ToString(), oldNetTotal.ToString());
            WriteErrorLog(msg);
          }

          doc.Save(userID);
        }
        catch (Exception ex)
        {
          string stackTrace = myOption.ShowStackTrace ? ex.StackTrace + "\n" : "";
          string errMsg = CYDETOR.Localization.Localizer.GetString(UpgraderString.ErrorMessage, docTypeName, docNo, ex.Message, stackTrace);
          WriteErrorLog(errMsg);
          if (myOption.StopWhenDocumentError)
            throw;
        }
      }
      SetProgressionAction(docTypeName, ActionCompleted);
    }
  }
}
