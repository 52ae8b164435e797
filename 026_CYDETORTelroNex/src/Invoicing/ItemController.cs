/*
 * Checks invoice and stock document lines against price limits and stock availability. The two
 * price checks turn each line with a positive quantity into a per-unit price in local currency,
 * compare it with the item's maximum and minimum, and collect every breach in a table built by
 * BuildPriceValidationTempTable. The backorder checks add up the quantity changes of the detail
 * rows, using original and current row versions, into a summary table keyed by item, UOM, location
 * and batch. They then look up on-hand, consignment and outstanding quantities, keep the rows
 * whose resulting stock level status calls for a prompt, and pass them to
 * FormConfirmInvalidItemQty. Each public entry point either returns its result table to the caller
 * or shows a confirmation dialog. Instances come from Create, because every check reads the three
 * fields it fills.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockLevel;
using CYDETOR.TelroNex.LicenseControl;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Get instances through Create. Every method here reads the database, decimal and
    /// authentication settings that Create assigns.
    /// </summary>
    public class ItemController
    {
        /// <summary>
        /// Database settings passed to every query, registry lookup, module check and helper
        /// created in this class.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Rounding rules used to round sales prices, purchase prices and converted quantities
        /// before they are compared or summed.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// The current user's access rights. They decide whether a price breach can be overridden
        /// and whether backorder checks use available quantity instead of plain on-hand quantity.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Fills all three fields from the one database setting, so the decimal and authentication
        /// settings always belong to the same database as the queries.
        /// </summary>
        public static ItemController Create(DBSetting dbSetting)
        {
            return new ItemController()
            {
                myDBSetting = dbSetting,
                myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting),
                myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting)
            };
        }

        /// <summary>
        /// Both price checks fill this table with one row per offending line. UnitPrice holds the
        /// per-unit price in document currency, and LocalUnitPrice holds the converted, rounded
        /// price that was actually compared with MaxPrice and MinPrice.
        /// </summary>
        private static DataTable BuildPriceValidationTempTable()
        {
            return new DataTable()
            {
                Columns = 
				{
					{"ItemCode", typeof(string)},
					{"UOM", typeof(string)},
					{"LocalUnitPrice", typeof(decimal)},
					{"UnitPrice", typeof(decimal)},
					{"Status", typeof(string)},
					{"MaxPrice", typeof(decimal)},
					{"MinPrice", typeof(decimal)},
				}
            };
        }

        /// <summary>
        /// The non-dialog form. It reads the detail table, currency rate, date and tax mode from
        /// the document and returns the pass flag together with the table of breaches. The flag is
        /// false as soon as one breach exists, and the caller decides how to show the table.
        /// </summary>
        public Tuple<bool, DataTable> ValidateMinMaxSalesPrice(InvoicingDocument document, bool viewPrice, bool viewMinPrice, bool viewMaxPrice)
        {
            return ValidateMinMaxSalesPriceInfo(document.DataTableDetail, (decimal)document.CurrencyRate, (DateTime)document.DocDate, document.InclusiveTax, viewPrice, viewMinPrice, viewMaxPrice, false);
        }
        /// <summary>
        /// The dialog form. It returns true when there is no breach, or when there are breaches and
        /// the user answers Yes in FormConfirmInvalidPrice.
        /// </summary>
        public bool ValidateMinMaxSalesPrice(DataTable detailTable, decimal currRate, DateTime docDate, bool inclusiveTax, bool viewPrice, bool viewMinPrice, bool viewMaxPrice)
        {
            return ValidateMinMaxSalesPriceInfo(detailTable, currRate, docDate, inclusiveTax, viewPrice, viewMinPrice, viewMaxPrice, true).Item1;
        }
        /// <summary>
        /// Works out a comparable unit price for each qualifying line, finds that line's limits,
        /// records any breach, then either returns false with the breaches or asks the user. The
        /// registry options and access rights are read once before the loop, so a setting changed
        /// during the loop has no effect on this call.
        /// </summary>
        private Tuple<bool, DataTable> ValidateMinMaxSalesPriceInfo(DataTable detailTable, decimal currRate, DateTime docDate, bool inclusiveTax, bool viewPrice, bool viewMinPrice, bool viewMaxPrice, bool showFormDialog)
        {
            DataTable tempTable = BuildPriceValidationTempTable();
            // CurrentRows leaves out deleted detail rows, and the Seq sort keeps the result rows
            // in the same order as the document lines.
            DataRow[] dataRows = detailTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows);
            DBRegistry registrySetting = DBRegistry.Create(myDBSetting);
            // Chooses where the minimum price comes from. The branches below are 2 for fixed cost,
            // 1 for up-to-date cost, and anything else for the item's minimum selling price.
            // Values outside 0 to 2 are reset to 0.
            int setting = registrySetting.GetInt32(new RegistryID.Misc.CheckMinimumSalePriceOption());
            if (setting < 0 || setting > 2)
            {
                setting = 0;
            }
            // When set, the comparison uses the tax-inclusive UnitPrice, or SubTotal per unit,
            // instead of SubTotalExTax per unit.
            bool basedOnInclusivePrice = registrySetting.GetBoolean(new RegistryID.Misc.CheckMinimumSalePriceBasedOnInclusivePrice());
            // Only matters when basedOnInclusivePrice is off. Together with a document that is not
            // tax-inclusive, it makes the raw UnitPrice the compared value.
            bool useUnitPriceForSmartTax = registrySetting.GetBoolean(new RegistryID.Misc.SmartUseUnitPriceForMinimumPriceComparison());
            // These rights decide the flag given to the confirmation form. They are read here even
            // when no breach turns up.
            bool hasRightModifyMaxPrice = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MAX_PRICE", false);
            bool hasRightModifyMinPrice = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MIN_PRICE", false);
            bool hasPriceLessThanMinPrice = false;
            bool hasPriceMoreThanMaxPrice = false;
            // Created once for the whole loop and used only for the cost-based minimum prices of
            // settings 1 and 2.
            StockHelper stockHelper = StockHelper.Create(myDBSetting);
            foreach (DataRow dataRow in dataRows)
            {
                //Dont validate for FOC item
                decimal qty = Convert.ToDecimal(dataRow["Qty"]);
                // Lines with zero or negative quantity are skipped as well as free-of-charge
                // lines. Inside this block qty is always greater than zero.
                if (qty > 0)
                {
                    string itemCode = dataRow["ItemCode"].ToString();
                    string uom = dataRow["UOM"].ToString();
                    // Limits are looked up per item and UOM, so the same item sold in two UOMs can
                    // have different limits.
                    MinMaxPrice dataMinMaxPrice = PriceStatusHelper.GetMinMaxSalesPrice(myDBSetting, itemCode, uom);
                    // Example without inclusive pricing: SubTotalExTax 100 with qty 4 gives 25 per
                    // unit after the division in the else branch below.
                    decimal localUnitPrice = basedOnInclusivePrice ? Convert.ToDecimal(dataRow["UnitPrice"]) : Convert.ToDecimal(dataRow["SubTotalExTax"]);
                    if (basedOnInclusivePrice)
                    {
                        // With inclusive pricing, UnitPrice is used as it stands unless it is zero
                        // or the line has any discount text. In that case the price falls back to
                        // SubTotal per unit: UnitPrice 30, discount text present, SubTotal 108 and
                        // qty 4 give 27.
                        if (qty == 0 || localUnitPrice == 0 || dataRow["Discount"].ToString().Length > 0)
                        {
                            localUnitPrice = Convert.ToDecimal(dataRow["SubTotal"]);
                            if (qty != 0)
                                localUnitPrice /= qty;
                        }
                    }
                    else
                    {
                        // In this case UnitPrice is taken without dividing by quantity, so
                        // SubTotalExTax is not used.
                        if (useUnitPriceForSmartTax && !inclusiveTax)
                        {
                            localUnitPrice = Convert.ToDecimal(dataRow["UnitPrice"]);
                        }
                        else
                        {
                            if (qty != 0)
                                localUnitPrice /= qty;
                        }
                    }
                    // Keeps the document-currency value for display. The compared value is
                    // converted with the document rate and rounded with the sales-price rule: 25
                    // at rate 4.2 gives 105.
                    decimal unitPrice = localUnitPrice;
                    localUnitPrice = myDecimalSetting.RoundSalesPrice(localUnitPrice * currRate);
                    decimal maxPrice = dataMinMaxPrice.MaxPrice;
                    // A minimum of zero or less disables the minimum test below. The cost lookups
                    // can therefore switch the test off for items that have no cost.
                    decimal minPrice = 0;

                    // Below cost (FIFO), Below cost (CPC), Below cost (Item Master)
                    if (setting == 2)
                    {
                        minPrice = stockHelper.GetFixedCost(itemCode, uom);
                    }
                    // Below Cost (FIFO Up-To-Date)
                    else if (setting == 1)
                    {
                        // Up-to-date cost depends on location, batch, quantity and document date.
                        // Detail tables without a BatchNo column pass DBNull as the batch.
                        string location = dataRow["Location"].ToString();
                        object batchNo = DBNull.Value;
                        if (detailTable.Columns.Contains("BatchNo"))
                        {
                            batchNo = dataRow["BatchNo"];
                        }                     
                        minPrice = stockHelper.GetUpToDateUnitCost(itemCode, uom, location, batchNo, qty, docDate);
                    }
                    // Minimum selling price
                    else
                    {
                        minPrice = dataMinMaxPrice.MinPrice;
                    }
                    // The maximum is tested first. Because of the else-if, a line above the
                    // maximum is never also reported below the minimum. Example with max 100 and
                    // min 80: a price of 105 gives a max row, a price of 75 gives a min row, and
                    // 90 gives no row. A maximum of zero or less means no upper limit.
                    if (maxPrice > 0 && localUnitPrice > maxPrice)
                    {
                        DataRow newRow = tempTable.NewRow();
                        newRow["ItemCode"] = itemCode;
                        newRow["UOM"] = uom;
                        newRow["UnitPrice"] = unitPrice;
                        newRow["LocalUnitPrice"] = localUnitPrice;
                        newRow["Status"] = Localizer.GetString(InvoicingStringId.UnitPriceGreaterThanMaxPrice);
                        newRow["MaxPrice"] = maxPrice;
                        newRow["MinPrice"] = minPrice;
                        tempTable.Rows.Add(newRow);
                        hasPriceMoreThanMaxPrice = true;
                    }
                    else if (minPrice > 0 && localUnitPrice < minPrice)
                    {
                        DataRow newRow = tempTable.NewRow();
                        newRow["ItemCode"] = itemCode;
                        newRow["UOM"] = uom;
                        newRow["UnitPrice"] = unitPrice;
                        newRow["LocalUnitPrice"] = localUnitPrice;
                        newRow["Status"] = Localizer.GetString(InvoicingStringId.UnitPriceLessThanMinPrice);
                        newRow["MaxPrice"] = maxPrice;
                        newRow["MinPrice"] = minPrice;
                        tempTable.Rows.Add(newRow);
                        hasPriceLessThanMinPrice = true;
                    }
                }
            }
            // With no breach rows the method falls through and returns true with the empty table.
            if (tempTable.Rows.Count > 0)
            {
                if (showFormDialog)
                {
                    string labelText = Localizer.GetString(InvoicingStringId.ShowMessage_ItemMoreThanMaxSalesPriceOrLessThanMinSalesPrice);
                    bool accessible;
                    // The flag passed to the form is true when the user lacks the save right for
                    // at least one of the breach kinds found. When only one kind is found, only
                    // that kind's right counts.
                    if (hasPriceMoreThanMaxPrice && hasPriceLessThanMinPrice) 
                        accessible = !hasRightModifyMaxPrice || !hasRightModifyMinPrice;
                    else if (hasPriceMoreThanMaxPrice) 
                        accessible = !hasRightModifyMaxPrice;
                    else 
                        accessible = !hasRightModifyMinPrice;
                    // The form receives the breach table, the breach kinds, the three view flags
                    // and both right names. The using block disposes the form after the modal
                    // dialog closes.
                    using (FormConfirmInvalidPrice formConfirmInvalidPrice = new FormConfirmInvalidPrice(myDBSetting, tempTable, labelText, accessible, hasPriceMoreThanMaxPrice, hasPriceLessThanMinPrice, viewPrice, viewMinPrice, viewMaxPrice, "SYS_BHV_SAVE_MAX_PRICE", "SYS_BHV_SAVE_MIN_PRICE"))
                    {
                        // The result is true only for a Yes answer. The breach table is returned
                        // either way.
                        return new Tuple<bool, DataTable>(formConfirmInvalidPrice.ShowDialog() == DialogResult.Yes, tempTable);
                    }
                }
                else
                    return new Tuple<bool, DataTable>(false, tempTable);
            }
            return new Tuple<bool, DataTable>(true, tempTable);
        }
        /// <summary>
        /// Purchase counterpart of the non-dialog sales check. No document date is needed, because
        /// purchase minimums never come from cost.
        /// </summary>
        public Tuple<bool, DataTable> ValidateMinMaxPurchasePrice(InvoicingDocument document)
        {
            return ValidateMinMaxPurchasePriceInfo(document.DataTableDetail, (decimal)document.CurrencyRate, document.InclusiveTax, false);
        }
        /// <summary>
        /// Purchase counterpart of the dialog form. It returns true when there is no breach or the
        /// user answers Yes.
        /// </summary>
        public bool ValidateMinMaxPurchasePrice(DataTable detailTable, decimal currRate, bool inclusiveTax)
        {
            return ValidateMinMaxPurchasePriceInfo(detailTable, currRate, inclusiveTax, true).Item1;
        }
        /// <summary>
        /// Same flow as the sales check, with these differences: the inclusive-price option and
        /// access rights are the purchase ones, limits come from the purchase price lookup,
        /// rounding uses the purchase-price rule, and the minimum is always the item's stored
        /// minimum.
        /// </summary>
        private Tuple<bool, DataTable> ValidateMinMaxPurchasePriceInfo(DataTable detailTable, decimal currRate, bool inclusiveTax, bool showFormDialog)
        {
            DataTable tempTable = BuildPriceValidationTempTable();
            DataRow[] dataRows = detailTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows);
            DBRegistry registrySetting = DBRegistry.Create(myDBSetting);
            // Purchase has its own inclusive-price option, while the unit-price-for-tax option is
            // shared with sales.
            bool basedOnInclusivePrice = registrySetting.GetBoolean(new RegistryID.Misc.CheckMinimumPurchasePriceBasedOnInclusivePrice());
            bool useUnitPriceForSmartTax = registrySetting.GetBoolean(new RegistryID.Misc.SmartUseUnitPriceForMinimumPriceComparison());
            bool hasRightModifyMaxPrice = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MAX_PURCHASE_PRICE", false);
            bool hasRightModifyMinPrice = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MIN_PURCHASE_PRICE", false);
            bool hasPriceLessThanMinPrice = false;
            bool hasPriceMoreThanMaxPrice = false;
            StockHelper stockHelper = StockHelper.Create(myDBSetting);
            foreach (DataRow dataRow in dataRows)
            {
                //Dont validate for FOC item
                decimal qty = Convert.ToDecimal(dataRow["Qty"]);
                if (qty > 0)
                {
                    string itemCode = dataRow["ItemCode"].ToString();
                    string uom = dataRow["UOM"].ToString();
                    MinMaxPrice dataMinMaxPrice = PriceStatusHelper.GetMinMaxPurchasePrice(myDBSetting, itemCode, uom);
                    // Same per-unit derivation as for sales. For example, SubTotalExTax 100 with
                    // qty 4 gives 25 before currency conversion.
                    decimal localUnitPrice = basedOnInclusivePrice ? Convert.ToDecimal(dataRow["UnitPrice"]) : Convert.ToDecimal(dataRow["SubTotalExTax"]);
                    if (basedOnInclusivePrice)
                    {
                        if (qty == 0 || localUnitPrice == 0 || dataRow["Discount"].ToString().Length > 0)
                        {
                            localUnitPrice = Convert.ToDecimal(dataRow["SubTotal"]);
                            if (qty != 0)
                                localUnitPrice /= qty;
                        }
                    }
                    else
                    {
                        if (useUnitPriceForSmartTax && !inclusiveTax)
                        {
                            localUnitPrice = Convert.ToDecimal(dataRow["UnitPrice"]);
                        }
                        else
                        {
                            if (qty != 0)
                                localUnitPrice /= qty;
                        }
                    }
                    decimal unitPrice = localUnitPrice;
                    // Example: 25 at rate 4.2 becomes 105 after conversion, rounded with the
                    // purchase-price rule.
                    localUnitPrice = myDecimalSetting.RoundPurchasePrice(localUnitPrice * currRate);
                    decimal maxPrice = dataMinMaxPrice.MaxPrice;
                    decimal minPrice = dataMinMaxPrice.MinPrice;

                    // As in the sales check, a line over the maximum is not also tested against
                    // the minimum, and a limit of zero or less is ignored.
                    if (maxPrice > 0 && localUnitPrice > maxPrice)
                    {
                        DataRow newRow = tempTable.NewRow();
                        newRow["ItemCode"] = itemCode;
                        newRow["UOM"] = uom;
                        newRow["UnitPrice"] = unitPrice;
                        newRow["LocalUnitPrice"] = localUnitPrice;
                        newRow["Status"] = Localizer.GetString(InvoicingStringId.UnitPriceGreaterThanMaxPrice);
                        newRow["MaxPrice"] = maxPrice;
                        newRow["MinPrice"] = minPrice;
                        tempTable.Rows.Add(newRow);
                        hasPriceMoreThanMaxPrice = true;
                    }
                    else if (minPrice > 0 && localUnitPrice < minPrice)
                    {
                        DataRow newRow = tempTable.NewRow();
                        newRow["ItemCode"] = itemCode;
                        newRow["UOM"] = uom;
                        newRow["UnitPrice"] = unitPrice;
                        newRow["LocalUnitPrice"] = localUnitPrice;
                        newRow["Status"] = Localizer.GetString(InvoicingStringId.UnitPriceLessThanMinPrice);
                        newRow["MaxPrice"] = maxPrice;
                        newRow["MinPrice"] = minPrice;
                        tempTable.Rows.Add(newRow);
                        hasPriceLessThanMinPrice = true;
                    }
                }
            }
            if (tempTable.Rows.Count > 0)
            {
                if (showFormDialog)
                {
                    string labelText = Localizer.GetString(InvoicingStringId.ShowMessage_ItemMoreThanMaxPurchasePriceOrLessThanMinPurchasePrice);
                    bool accessible;
                    // The flag for the form is true when the user lacks the save right for at
                    // least one breach kind found.
                    if (hasPriceMoreThanMaxPrice && hasPriceLessThanMinPrice) accessible = !hasRightModifyMaxPrice || !hasRightModifyMinPrice;
                    else if (hasPriceMoreThanMaxPrice) accessible = !hasRightModifyMaxPrice;
                    else accessible = !hasRightModifyMinPrice;
                    // Cost may be shown in the express edition, when POS stock is enabled without
                    // the purchase module, or when the user has the view-cost right. This single
                    // flag replaces the three view flags used by the sales form.
                    bool viewCost = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
                        || ((LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)
                        || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"));
                    using (FormConfirmInvalidPrice formConfirmInvalidPrice = new FormConfirmInvalidPrice(myDBSetting, tempTable, labelText, accessible, hasPriceMoreThanMaxPrice, hasPriceLessThanMinPrice, viewCost, "SYS_BHV_SAVE_MAX_PURCHASE_PRICE", "SYS_BHV_SAVE_MIN_PURCHASE_PRICE"))
                    {
                        return new Tuple<bool, DataTable>(formConfirmInvalidPrice.ShowDialog() == DialogResult.Yes, tempTable);
                    }
                }
                else
                    return new Tuple<bool, DataTable>(false, tempTable);
            }
            return new Tuple<bool, DataTable>(true, tempTable);
        }
        /// <summary>
        /// Wrapper that shows the quantity dialog and keeps only the boolean result.
        /// </summary>
        private bool ValidateBackorderQuantityMainLogic(DataTable masterTable, DataTable detailTable, string docType, bool convertToBaseUOM, bool isReverseQty)
        {
            return ValidateBackorderQuantityMainLogicInfo(masterTable, detailTable, docType, convertToBaseUOM, isReverseQty, true).Item1;
        }
        /// <summary>
        /// Builds the net extra demand of the document per item, UOM, location and batch, then
        /// checks what stock would remain. The master table must have at least one row, because its
        /// first row supplies DocKey and DocDate. Both row loops feed
        /// AddToItemQuantitySummaryTableByDataRow, which skips zero quantities and sums signed ones
        /// under the same key. Positive totals then go through the stock check.
        /// </summary>
        private Tuple<bool, DataTable> ValidateBackorderQuantityMainLogicInfo(DataTable masterTable, DataTable detailTable, string docType, bool convertToBaseUOM, bool isReverseQty, bool showFormDialog)
        {
            // With this right, available quantity also counts outstanding purchase, sales and the
            // AO quantities, instead of only on-hand minus consignment.
            bool useAvailableQty = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_BKORDER_USE_AVAIL_QTY");
            DataTable itemQuantitySummaryTable = BuildItemQuantitySummaryTable();
            StockHelper stockHelper = StockHelper.Create(myDBSetting);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool promptIfBelowReorder = registry.GetBoolean(new RegistryID.Misc.PromptIfBelowReorderLevel());
            // When set, the net change per row is worked out from row states and date changes, and
            // on-hand stock is read as at the document date.
            bool useQtyAsAtDocDate = registry.GetBoolean(new RegistryID.Misc.CheckBackOrderUsingQuantityAsAtDocumentDate());

            DataRow masterRow = masterTable.Rows[0];
            long docKey = long.Parse(masterRow["DocKey"].ToString());
            DateTime docDate = System.Convert.ToDateTime(masterRow["DocDate"]);

            if (useQtyAsAtDocDate)
            {
                // In date mode a deleted row removes its original quantity. Any other row adds
                // only its net change, chosen by what changed in the row and the master.
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    //delete stock, only for masterrow not deleted
                    if (detailRow.RowState == DataRowState.Deleted)
                    {
                        // Deleted rows only have original values, so every field here, including
                        // FromDocType, is read from the Original version. Lines from sales orders
                        // also add to TransferFromSOQty.
                        bool isTransferFromSO = detailRow.Table.Columns.Contains("FromDocType") ? detailRow["FromDocType", DataRowVersion.Original].ToString() == "SO" : false;

                        string uom;
                        if (detailTable.Columns.Contains("UOM"))
                        {
                            uom = detailRow["UOM", DataRowVersion.Original].ToString();
                        }
                        else
                        {
                            uom = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
                        }

                        // Negated, so removing a line lowers the summed demand for its key. For
                        // example, deleting a line of 5 adds -5.
                        decimal deletedQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
                        string location = detailRow["Location", DataRowVersion.Original].ToString();

                        AddToItemQuantitySummaryTableByDataRow(
                            itemQuantitySummaryTable,
                            detailRow,
                            DataRowVersion.Original,
                            location,
                            uom,
                            deletedQty,
                            convertToBaseUOM,
                            isTransferFromSO);
                        // Free quantity is summed under the item's base UOM with conversion turned
                        // off, because that UOM is already the base one.
                        if (detailRow.Table.Columns.Contains("FOCQty"))
                        {
                            decimal deletedFQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
                            if (deletedFQty != 0m)
                                AddToItemQuantitySummaryTableByDataRow(
                                    itemQuantitySummaryTable,
                                    detailRow,
                                    DataRowVersion.Original,
                                    location,
                                    stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()),
                                    deletedFQty,
                                    false,
                                    isTransferFromSO);
                        }
                    }
                    else
                    {
                        bool isTransferFromSO = detailRow.Table.Columns.Contains("FromDocType") ? detailRow["FromDocType"].ToString() == "SO" : false;

                        // Used only in the date-change branch, which also requires the master row
                        // not to be new. The MinValue fallback therefore never decides a case.
                        DateTime docDateNow = DateTime.Parse(masterRow["DocDate"].ToString());
                        DateTime docDateOld = masterRow.RowState == DataRowState.Added ? DateTime.MinValue : DateTime.Parse(masterRow["DocDate", DataRowVersion.Original].ToString());
                        // Missing quantities count as zero. A newly added row has no old quantity,
                        // so its old values stay 0.
                        decimal newQty = detailRow["Qty"] == DBNull.Value ? 0 : Convert.ToDecimal(detailRow["Qty"].ToString());
                        decimal oldQty = (detailRow.RowState == DataRowState.Added || detailRow["Qty", DataRowVersion.Original] == DBNull.Value) ? 0m : decimal.Parse(detailRow["Qty", DataRowVersion.Original].ToString());
                        decimal newFQty = 0;
                        decimal OldFQty = 0;

                        if (detailRow.Table.Columns.Contains("FOCQty"))
                        {
                            newFQty = detailRow["FOCQty"] == DBNull.Value ? 0 : decimal.Parse(detailRow["FOCQty"].ToString());
                            OldFQty = (detailRow.RowState == DataRowState.Added || detailRow["FOCQty", DataRowVersion.Original] == DBNull.Value) ? 0m : decimal.Parse(detailRow["FOCQty", DataRowVersion.Original].ToString());
                        }

                        string uom;
                        if (detailTable.Columns.Contains("UOM"))
                        {
                            uom = detailRow["UOM"].ToString();
                        }
                        else
                        {
                            uom = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        }

                        decimal qty = 0;
                        decimal focQty = 0;

                        // Requires Location and BatchNo columns. When either value changed, the
                        // whole new quantity is added under the new key. In this mode nothing is
                        // credited back to the old key.
                        bool locationOrBatchChanged = detailRow.RowState == DataRowState.Modified &&
                            (!detailRow["Location"].Equals(detailRow["Location", DataRowVersion.Original]) ||
                             !detailRow["BatchNo"].Equals(detailRow["BatchNo", DataRowVersion.Original]));

                        if (locationOrBatchChanged)
                        {
                            qty = newQty;
                            focQty = newFQty;
                        }
                        else if ((masterRow.RowState != DataRowState.Added && !masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original])) && (detailRow.RowState == DataRowState.Modified))
                        {
                            if (docDateNow > docDateOld)
                            {
                                qty = newQty - oldQty;
                                focQty = newFQty - OldFQty;
                            }
                            else
                            {
                                qty = newQty;
                                focQty = newFQty;
                            }
                        }
                        else if (detailRow.RowState == DataRowState.Added)
                        {
                            qty = newQty;
                            focQty = newFQty;
                        }
                        else if (detailRow.RowState == DataRowState.Modified)
                        {
                            qty = newQty - oldQty;
                            focQty = newFQty - OldFQty;
                        }

                        // Normal and free quantities are added together as one amount under the
                        // row's own UOM.
                        if (qty + focQty != 0m)
                        {
                            AddToItemQuantitySummaryTableByDataRow(
                                itemQuantitySummaryTable,
                                detailRow,
                                DataRowVersion.Current,
                                detailRow["Location"].ToString(),
                                uom,
                                qty + focQty,
                                convertToBaseUOM,
                                isTransferFromSO);
                        }
                    }
                }
            }
            else
            {
                // Outside date mode, added and modified rows add their current quantity, and
                // modified and deleted rows subtract their original quantity. A modified row
                // therefore nets new minus old: 10 changed to 12 under the same key gives 2. If
                // the key changed, the old key gets -10 and the new key +12.
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    if (detailRow.RowState == DataRowState.Added || detailRow.RowState == DataRowState.Modified)
                    {
                        bool isTransferFromSO = detailRow.Table.Columns.Contains("FromDocType") ? detailRow["FromDocType"].ToString() == "SO" : false;

                        string uom;
                        if (detailTable.Columns.Contains("UOM"))
                        {
                            uom = detailRow["UOM"].ToString();
                        }
                        else
                        {
                            uom = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                        }

                        AddToItemQuantitySummaryTableByDataRow(
                            itemQuantitySummaryTable,
                            detailRow,
                            DataRowVersion.Current,
                            detailRow["Location"].ToString(),
                            uom,
                            Convert.ToDecimal(detailRow["Qty"]),
                            convertToBaseUOM,
                            isTransferFromSO);

                        if (detailRow.Table.Columns.Contains("FOCQty"))
                        {
                            decimal deletedFQty = Convert.ToDecimal(detailRow["FOCQty"]);
                            if (deletedFQty != 0m)
                                AddToItemQuantitySummaryTableByDataRow(
                                    itemQuantitySummaryTable,
                                    detailRow,
                                    DataRowVersion.Current,
                                    detailRow["Location"].ToString(),
                                    stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString()),
                                    deletedFQty,
                                    false,
                                    isTransferFromSO);
                        }
                    }
                    if (detailRow.RowState == DataRowState.Modified || detailRow.RowState == DataRowState.Deleted)
                    {
                        bool isTransferFromSO = detailRow.Table.Columns.Contains("FromDocType") ? detailRow["FromDocType", DataRowVersion.Original].ToString() == "SO" : false;

                        string uom;
                        if (detailTable.Columns.Contains("UOM"))
                        {
                            uom = detailRow["UOM", DataRowVersion.Original].ToString();
                        }
                        else
                        {
                            uom = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
                        }

                        // Original values are used because the row may be deleted, or its key
                        // fields may have changed since loading.
                        decimal deletedQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
                        string location = detailRow["Location", DataRowVersion.Original].ToString();
                        AddToItemQuantitySummaryTableByDataRow(
                            itemQuantitySummaryTable,
                            detailRow,
                            DataRowVersion.Original,
                            location,
                            uom,
                            deletedQty,
                            convertToBaseUOM,
                            isTransferFromSO);

                        if (detailRow.Table.Columns.Contains("FOCQty"))
                        {
                            decimal deletedFQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
                            if (deletedFQty != 0m)
                                AddToItemQuantitySummaryTableByDataRow(
                                    itemQuantitySummaryTable,
                                    detailRow,
                                    DataRowVersion.Original,
                                    location,
                                    stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()),
                                    deletedFQty,
                                    false,
                                    isTransferFromSO);
                        }
                    }                    
                }
            }

            // Runs backwards because Delete on a row that was only added to this table removes it
            // from Rows, and that would shift the indexes of rows not yet visited.
            for (int i = itemQuantitySummaryTable.Rows.Count - 1; i >= 0; i--)
            {
                DataRow tempRow = itemQuantitySummaryTable.Rows[i];
                decimal qty = Convert.ToDecimal(tempRow["Qty"]);
                decimal transferFromSOQty = Convert.ToDecimal(tempRow["TransferFromSOQty"]);
                // Stock adjustment callers pass true, so an outgoing adjustment stored as a
                // negative quantity becomes positive demand here.
                if (isReverseQty)
                {
                    qty = -qty;
                    transferFromSOQty = -transferFromSOQty;
                }
                // Rows are checked only for stock-controlled items under backorder control with
                // positive net demand. All other rows are deleted, so they never reach the
                // confirmation.
                if (stockHelper.IsStockControlItem(tempRow["ItemCode"].ToString()) && IsBackOrderControl(tempRow["ItemCode"].ToString()) && qty > 0)
                {
                    string itemCode = tempRow["ItemCode"].ToString();
                    string uom = tempRow["UOM"].ToString();
                    string location = tempRow["Location"].ToString();
                    string batchNo = tempRow["BatchNo"].ToString();

                    decimal onHandQty = 0m;
                    decimal consignmentQty = 0m;
                    if (useQtyAsAtDocDate)
                    {
                        if (masterTable != null)
                        {
                            // The date-based queries below use the master's DocDate and DocKey.
                            // The StockHelper calls give current totals instead.
                            onHandQty = GetOnHandQty(itemCode, uom, location, batchNo, docDate, docType, docKey);
                            consignmentQty = GetConsignmentQty(itemCode, uom, location, batchNo, docDate);
                        }
                        else
                        {
                            onHandQty = stockHelper.GetOnHandQty(itemCode, uom, location, batchNo);
                            consignmentQty = stockHelper.GetConsignmentQty(itemCode, uom, location, batchNo);
                        }
                    }
                    else
                    {
                        onHandQty = stockHelper.GetOnHandQty(itemCode, uom, location, batchNo);
                        consignmentQty = stockHelper.GetConsignmentQty(itemCode, uom, location, batchNo);
                    }
                    // Adds the signed consignment amount gathered from ForConsignment lines to the
                    // stored consignment quantity. Example: 5 in stock on consignment and 3
                    // consignment lines give 5 + (-3) = 2.
                    consignmentQty += Convert.ToDecimal(tempRow["ConsignmentQty"]);
                    tempRow["ConsignmentQty"] = consignmentQty;

                    if (useAvailableQty)
                    {
                        StockLevelInfo stockLevelInfo = null;
                        if (useQtyAsAtDocDate)
                        {
                            stockLevelInfo = StockLevel.GetStockLevelByLocationByDate(myDBSetting, itemCode, uom, location, docDate);
                        }
                        else
                        {
                            stockLevelInfo = StockLevel.GetStockLevelByLocation(myDBSetting, itemCode, uom, location);
                        }

                        // Outstanding sales orders are reduced by the quantity this document
                        // transfers from sales orders, but not below zero. Example: 10 outstanding
                        // minus 4 transferred gives 6, and minus 12 gives 0.
                        decimal soQty = stockLevelInfo.OutstandingSOQty;
                        if (transferFromSOQty != 0m)
                        {
                            soQty -= transferFromSOQty;
                            if (soQty < 0)
                                soQty = 0;
                        }
                        tempRow["OutSO"] = soQty;
                        tempRow["OutPO"] = stockLevelInfo.OutstandingPOQty;
                        tempRow["OutAO"] = stockLevelInfo.OutstandingAOQty;
                        tempRow["ReOLevel"] = stockLevelInfo.ReOrderLevel;
                        // Example: on hand 20, consignment 2, PO 5, SO 6 and AO 1 give an
                        // available quantity of 18.
                        tempRow["AvailableQty"] = (onHandQty - consignmentQty + stockLevelInfo.OutstandingPOQty - soQty + stockLevelInfo.OutstandingAOQty);
                    }
                    else
                    {
                        tempRow["AvailableQty"] = onHandQty - consignmentQty;
                    }
                    // The status is decided on what remains after this document's demand: 18
                    // available and 15 demanded leave 3. The row is kept when the status is
                    // Overstocked, or, with the reorder prompt on, exactly at or below the restock
                    // level. Any other row is deleted.
                    decimal availableQty = Convert.ToDecimal(tempRow["AvailableQty"]);
                    availableQty = availableQty - qty;
                    StockLevelStatus status = stockHelper.GetStockLevelStatus(availableQty, itemCode, uom);
                    tempRow["Status"] = StockHelper.StockLevelStatusToString(status);
                    if (status == StockLevelStatus.Overstocked || (promptIfBelowReorder && (status == StockLevelStatus.ExactRestockLevel || status == StockLevelStatus.BelowRestockLevel)))
                    {
                        tempRow["BalQty"] = onHandQty;
                        tempRow["FinalQty"] = availableQty;
                    }
                    else
                        tempRow.Delete();
                }
                else
                    tempRow.Delete();
            }
            // Only the rows that survived the loop are passed on. The returned table is that same
            // filtered summary.
            return new Tuple<bool, DataTable>(FormConfirmInvalidItemQty.ValidateInvalidItemQty(myDBSetting, itemQuantitySummaryTable, showFormDialog), itemQuantitySummaryTable);
        }
        /// <summary>
        /// Summary keyed by item, UOM, location and batch. Rows.Find can then locate the
        /// accumulator for a key, and quantity changes from many lines fold into one row. BatchNo
        /// is stored as text, so a missing batch becomes an empty string.
        /// </summary>
        private static DataTable BuildItemQuantitySummaryTable()
        {
            DataTable tempTable = new DataTable();

            // item and store in same uom so only need after accumulated then only check the balance
            tempTable.Columns.Add("ItemCode", typeof(string));
            tempTable.Columns.Add("UOM", typeof(string));
            tempTable.Columns.Add("Location", typeof(string));
            tempTable.Columns.Add("BatchNo", typeof(string));

            tempTable.Columns.Add("Description", typeof(string));

            tempTable.Columns.Add("Qty", typeof(decimal));
            tempTable.Columns.Add("BalQty", typeof(decimal));

            tempTable.Columns.Add("ConsignmentQty", typeof(decimal));

            tempTable.Columns.Add("TransferFromSOQty", typeof(decimal));

            tempTable.Columns.Add("OutSO", typeof(decimal));
            tempTable.Columns.Add("OutPO", typeof(decimal));
            tempTable.Columns.Add("OutAO", typeof(decimal));
            tempTable.Columns.Add("AvailableQty", typeof(decimal));
            tempTable.Columns.Add("FinalQty", typeof(decimal));
            tempTable.Columns.Add("ReOLevel", typeof(decimal));

            tempTable.Columns.Add("Status", typeof(string));

            tempTable.PrimaryKey = new DataColumn[] { 
                tempTable.Columns["ItemCode"], 
                tempTable.Columns["UOM"], 
                tempTable.Columns["Location"], 
                tempTable.Columns["BatchNo"]};

            return tempTable;
        }
        /// <summary>
        /// Overload for callers that do not track sales-order transfers. It passes false for that
        /// flag.
        /// </summary>
        private void AddToItemQuantitySummaryTableByDataRow(DataTable tempTable, DataRow sourceRow, DataRowVersion sourceRowVersion, string location, string uom, decimal qty, bool convertToBaseUOM)
        {
            AddToItemQuantitySummaryTableByDataRow(tempTable, sourceRow, sourceRowVersion, location, uom, qty, convertToBaseUOM, false);
        }
        /// <summary>
        /// Adds one signed quantity to the summary row for its key and creates the row on first
        /// use. The source row must have ItemCode, BatchNo and Description columns in the given
        /// version.
        /// </summary>
        private void AddToItemQuantitySummaryTableByDataRow(DataTable tempTable, DataRow sourceRow, DataRowVersion sourceRowVersion, string location, string uom, decimal qty, bool convertToBaseUOM, bool isTransferFromSO)
        {
            // Zero changes are ignored, so a key that only ever receives zero never gets a row.
            if (qty == 0m)
                return;

            string itemCode = sourceRow["ItemCode", sourceRowVersion].ToString();
            string batchNo = sourceRow["BatchNo", sourceRowVersion].ToString();

            // The quantity is converted when the item's base UOM differs from the line UOM,
            // compared case-insensitively. Example: 2 of a UOM with rate 12 becomes 24 in the base
            // UOM. Without an ItemUOM rate, the quantity stays the same and only the UOM is
            // switched.
            if (convertToBaseUOM)
            {
                string selectBaseUOMStatement = "SELECT BaseUOM FROM Item WHERE ItemCode=?";
                object selectBaseUOMResult = myDBSetting.ExecuteScalar(selectBaseUOMStatement, new object[] { itemCode });
                if (selectBaseUOMResult != null && string.Compare(selectBaseUOMResult.ToString(), uom, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
                {
                    string selectRateSqlStatement = "SELECT Rate FROM ItemUOM WHERE ItemCode=? AND UOM=?";
                    object selectRateResult = myDBSetting.ExecuteScalar(selectRateSqlStatement, new object[] { itemCode, uom });
                    if (selectRateResult != null)
                    {
                        qty = myDecimalSetting.RoundQuantity(qty * Convert.ToDecimal(selectRateResult));
                    }
                    uom = selectBaseUOMResult.ToString();
                }
            }
            DataRow tempRow = tempTable.Rows.Find(new object[] { itemCode, uom, location, batchNo });
            if (tempRow == null)
            {
                tempRow = tempTable.NewRow();
                tempRow["ItemCode"] = itemCode;
                tempRow["UOM"] = uom;
                tempRow["Location"] = location;
                tempRow["BatchNo"] = batchNo;

                // Description is taken only from the first line that creates the key.
                tempRow["Description"] = sourceRow["Description", sourceRowVersion].ToString();
                tempTable.Rows.Add(tempRow);
            }
            tempRow["Qty"] = Convert.ToDecimal(tempRow["Qty"]) + qty;
            if (isTransferFromSO)
            {
                // Tracks the part of the total that comes from sales-order lines. The check later
                // subtracts it from outstanding SO.
                tempRow["TransferFromSOQty"] = Convert.ToDecimal(tempRow["TransferFromSOQty"]) + qty;
            }

            // Consignment lines lower ConsignmentQty by their quantity, so in the check 3
            // consigned units reduce the looked-up consignment by 3.
            if (sourceRow.Table.Columns.Contains("ForConsignment") && Convert.TextToBoolean(sourceRow["ForConsignment", sourceRowVersion]))
                tempRow["ConsignmentQty"] = Convert.ToDecimal(tempRow["ConsignmentQty"]) - qty;

            tempRow.EndEdit();
        }
        /// <summary>
        /// Sales-document check that never shows a dialog. It works on a copy of the detail lines,
        /// drops lines whose stock movement a posted delivery order already made, optionally adds
        /// package component rows, and returns the main logic's result with the offending rows.
        /// </summary>
        public Tuple<bool, DataTable> ValidateSalesDocumentBackorderQuantity(InvoicingDocument document)
        {
            string currentDocType = document.DocType;

            // Only IV and CS documents get the delivery-order filtering below.
            bool isFullTransferred = (currentDocType == "IV" || currentDocType == "CS");

            bool checkBackOrderInItemPackage = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.CheckBackOrderInItemPackage());

            // The copy lets a column be added and rows be removed without touching the document.
            // The clone has the same schema, including the new column, but no rows.
            DataTable tempDetailTable = document.DataTableDetail.Copy();
            tempDetailTable.Columns.Add("DOIsPostToStock", typeof(bool));
            DataTable validateTable = tempDetailTable.Clone();
            
            if (isFullTransferred)
            {
                // Consecutive lines from the same delivery order reuse the last PostToStock result
                // instead of querying again. If a delivery order is not found, its lines keep a
                // null flag and the next line queries again.
                DataRow[] allRows = tempDetailTable.Select("FromDocType='DO'");
                string lastDocNo = "";
                object lastIsPostToStock = null;
                foreach (DataRow row in allRows)
                {
                     if (row["OurDONo"].ToString() == lastDocNo)
                    {
                        if (lastIsPostToStock != null)
                        {
                            row["DOIsPostToStock"] = Convert.TextToBoolean(lastIsPostToStock);
                        }
                    }
                    else
                    {
                        object selectStatementResult = myDBSetting.ExecuteScalar("SELECT PostToStock FROM DO WHERE DocNo=?", new object[] { row["OurDONo"] });
                        if (selectStatementResult != null)
                        {
                            lastDocNo = row["OurDONo"].ToString();
                            row["DOIsPostToStock"] = Convert.TextToBoolean(selectStatementResult);
                            lastIsPostToStock = selectStatementResult;
                        }
                    }
                }                
            }

            // This Select covers current rows only, so deleted lines are not copied into
            // validateTable.
            DataRow[] dataRows = tempDetailTable.Select("","Seq");

            // Groups the non-deleted package detail rows by ParentDtlKey, so each parent line can
            // import its components in one lookup.
            Dictionary<long, List<DataRow>> packageRowsByParent = new Dictionary<long,List<DataRow>>();
            if(checkBackOrderInItemPackage)
            {
                foreach (DataRow drPackage in document.DataTablePackageDetail.Rows)
                {
                    if (drPackage.RowState != DataRowState.Deleted)
                    {
                        long key = Convert.ToInt64(drPackage["ParentDtlKey"]);
                        if (!packageRowsByParent.ContainsKey(key))
                        {
                            packageRowsByParent[key] = new List<DataRow>(new DataRow[] { drPackage });
                        }
                        else
                        {
                            List<DataRow> temp= (List<DataRow> )packageRowsByParent[key];
                            temp.Add(drPackage);
                            packageRowsByParent[key] = temp;
                        }                        
                    }
                }
            }

            foreach (DataRow dataRow in dataRows)
            {
                // not isFullTransferred or DO is no post to stock
                if (!isFullTransferred || dataRow["FromDocType"].ToString() != "DO" || !Convert.ToBoolean(dataRow["DOIsPostToStock"]))
                {
                    // ImportRow copies the row together with its row state and original values,
                    // and the main logic depends on both.
                    validateTable.ImportRow(dataRow);

                    // Components are added only for lines that carry a PackageDocKey and whose
                    // DtlKey has package rows.
                    if (checkBackOrderInItemPackage && 
                            dataRow["PackageDocKey"] != DBNull.Value)
                    {
                        long parentDtlKey = Convert.ToInt64(dataRow["DtlKey"]);
                        if (packageRowsByParent.ContainsKey(parentDtlKey))
                        {
                            foreach (DataRow drPackage in (List<DataRow> )packageRowsByParent[parentDtlKey])
                            {
                                validateTable.ImportRow(drPackage);
                            }
                        }
                    }                    
                }
            }
            
            if (isFullTransferred)
            {
                // For each delivery order fully transferred into this document, removes the
                // matching imported lines whose delivery order posted stock. Delete detaches an
                // added row. For any other state, AcceptChanges removes it completely, so it is
                // not treated as a deleted line that subtracts its original quantity.
                foreach (DataRow fullTransferRow in document.FullTransferredTable.Select("DocType='DO'", "", DataViewRowState.CurrentRows))
                {
                    DataRow[] rows = validateTable.Select(string.Format("DocKey = {0} And FullTransferOption is not null", Convert.ToInt64(fullTransferRow["ToDocKey"])));
                    if (rows.Length != 0)
                    {
                        foreach (DataRow row in rows)
                        {
                            if (Convert.ToBoolean(row["DOIsPostToStock"]))
                            {
                                row.Delete();

                                if (row.RowState != DataRowState.Detached)
                                {
                                    row.AcceptChanges();
                                }
                            }
                        }
                    }
                }
            }

            // Quantities are converted to the base UOM only when basic multi-UOM is enabled
            // without advanced multi-UOM.
            bool convertToBaseUOM = false;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
            {
                convertToBaseUOM = true;
            }

            // Quantities are not reversed and no dialog is shown. The caller gets the pass flag
            // and the table of problem rows.
            return ValidateBackorderQuantityMainLogicInfo(document.DataTableMaster, validateTable, currentDocType, convertToBaseUOM, false, false);
        }
        /// <summary>
        /// Dialog-based check for ordinary documents, with quantities taken as they are.
        /// </summary>
        public bool ValidateBackorderQuantity(DataTable masterTable, DataTable detailTable, string docType)
        {
            bool convertToBaseUOM = false;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
            {
                convertToBaseUOM = true;
            }

            return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, convertToBaseUOM, false);
        }
        /// <summary>
        /// Same check with reversed quantities, so negative adjustment lines count as demand.
        /// </summary>
        public bool ValidateBackorderQuantityInStockAdjustmentItems(DataTable masterTable, DataTable detailTable, string docType)
        {
            bool convertToBaseUOM = false;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
            {
                convertToBaseUOM = true;
            }

            return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, convertToBaseUOM, true);
        }

        /// <summary>
        /// Stock assembly lines are always converted to the base UOM, whatever the multi-UOM
        /// modules are.
        /// </summary>
        public bool ValidateBackorderQuantityInStockAssemblyItems(DataTable masterTable, DataTable detailTable, string docType)
        {
            bool convertToBaseUOM = true;
            return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, convertToBaseUOM, false);
        }

        /// <summary>
        /// Stock transfer check. The parameter order is detail table first, then master. Every line
        /// is checked at the master's FromLocation, and the master must have at least one row.
        /// </summary>
        public bool ValidateBackorderQuantityInStockTransferItems(DataTable detailTable, DataTable masterTable)
        {
            bool convertToBaseUOM = false;

            if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable && ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
            {
                convertToBaseUOM = true;
            }
            
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            DataRow masterRow = masterTable.Rows[0];
            // A changed FromLocation makes the later loop count unchanged lines as new demand at
            // the new location.
            bool fromLocationHasChanged = false;
            if (masterRow.RowState == DataRowState.Modified)
            {
                if (!masterRow["FromLocation"].Equals(masterRow["FromLocation", DataRowVersion.Original]))
                {
                    fromLocationHasChanged = true;
                }
            }

            bool useAvailableQty = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_BKORDER_USE_AVAIL_QTY");
            bool useQtyAsAtDocDate = registry.GetBoolean(new RegistryID.Misc.CheckBackOrderUsingQuantityAsAtDocumentDate());

            DataTable itemQuantitySummaryTable = BuildItemQuantitySummaryTable();

            StockHelper stockHelper = StockHelper.Create(myDBSetting);
            bool promptIfBelowReorder = registry.GetBoolean(new RegistryID.Misc.PromptIfBelowReorderLevel());
            string location = masterRow["FromLocation"].ToString();
            long docKey = long.Parse(masterRow["DocKey"].ToString());
            DateTime docDate = System.Convert.ToDateTime(masterRow["DocDate"]);

            // When an existing transfer now takes stock from its former destination, the original
            // quantities of existing and deleted lines are added as positive demand at that
            // location.
            if (masterRow.RowState == DataRowState.Modified && masterRow["FromLocation"].Equals(masterRow["ToLocation", DataRowVersion.Original]))
            {
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    //delete stock, only for masterrow not deleted
                    if (detailRow.RowState == DataRowState.Modified || detailRow.RowState == DataRowState.Unchanged || detailRow.RowState == DataRowState.Deleted)
                    {
                        string uom;
                        if (detailTable.Columns.Contains("UOM"))
                            uom = detailRow["UOM", DataRowVersion.Original].ToString();
                        else
                            uom = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());

                        decimal deletedQty = Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);

                        AddToItemQuantitySummaryTableByDataRow(
                            itemQuantitySummaryTable,
                            detailRow,
                            DataRowVersion.Original,
                            location,
                            uom,
                            deletedQty,
                            convertToBaseUOM);
                        if (detailRow.Table.Columns.Contains("FOCQty"))
                        {
                            decimal deletedFQty = Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
                            if (deletedFQty != 0m)
                                AddToItemQuantitySummaryTableByDataRow(
                                    itemQuantitySummaryTable,
                                    detailRow,
                                    DataRowVersion.Original,
                                    location,
                                    stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()),
                                    deletedFQty,
                                    false);
                        }
                    }
                }
                
            }

            foreach (DataRow detailRow in detailTable.Rows)
            {
                // Because && binds tighter than ||, the current quantity is added for an added or
                // modified line, for an unchanged line when FromLocation changed, or for any line
                // that is not deleted when an existing master's DocDate changed.
                if (detailRow.RowState == DataRowState.Added || detailRow.RowState == DataRowState.Modified || fromLocationHasChanged && detailRow.RowState == DataRowState.Unchanged || !masterRow.RowState.Equals(DataRowState.Added) && !masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]) && detailRow.RowState != DataRowState.Deleted)
                {
                    string uom;
                    if (detailTable.Columns.Contains("UOM"))
                        uom = detailRow["UOM"].ToString();
                    else
                        uom = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
                    AddToItemQuantitySummaryTableByDataRow(
                         itemQuantitySummaryTable,
                         detailRow,
                         DataRowVersion.Current,
                         location,
                         uom,
                         Convert.ToDecimal(detailRow["Qty"]),
                         convertToBaseUOM);

                    if (detailRow.Table.Columns.Contains("FOCQty"))
                    {
                        decimal deletedFQty = Convert.ToDecimal(detailRow["FOCQty"]);
                        if (deletedFQty != 0m)
                            AddToItemQuantitySummaryTableByDataRow(
                                itemQuantitySummaryTable,
                                detailRow,
                                DataRowVersion.Current,
                                location,
                                stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString()),
                                deletedFQty,
                                false);
                    }
                }


                // The original quantity is subtracted for a modified line when FromLocation is
                // unchanged, for a deleted line, or for any line that was not added when an
                // existing master's DocDate changed. Example: 10 changed to 12 with the same
                // location nets 2.
                if (!fromLocationHasChanged && detailRow.RowState == DataRowState.Modified || detailRow.RowState == DataRowState.Deleted || !masterRow.RowState.Equals(DataRowState.Added) && !masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]) && detailRow.RowState != DataRowState.Added)
                {

                    string uom;
                    if (detailTable.Columns.Contains("UOM"))
                        uom = detailRow["UOM", DataRowVersion.Original].ToString();
                    else
                        uom = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());

                    decimal deletedQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);

                    AddToItemQuantitySummaryTableByDataRow(
                           itemQuantitySummaryTable,
                           detailRow,
                           DataRowVersion.Original,
                           location,
                           uom,
                           deletedQty,
                           convertToBaseUOM);

                    if (detailRow.Table.Columns.Contains("FOCQty"))
                    {
                        decimal deletedFQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
                        if (deletedFQty != 0m)
                            AddToItemQuantitySummaryTableByDataRow(
                                itemQuantitySummaryTable,
                                detailRow,
                                DataRowVersion.Original,
                                location,
                                stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()),
                                deletedFQty,
                                false);
                    }
                                        
                }
            }

            // Runs backwards for the same reason as the main logic: deleting rows that were only
            // added removes them from Rows.
            for (int i = itemQuantitySummaryTable.Rows.Count - 1; i >= 0; i--)
            {
                DataRow tempRow = itemQuantitySummaryTable.Rows[i];
                if (stockHelper.IsStockControlItem(tempRow["ItemCode"].ToString()) && IsBackOrderControl(tempRow["ItemCode"].ToString()) && Convert.ToDecimal(tempRow["Qty"]) > 0)
                {
                    string itemCode = tempRow["ItemCode"].ToString();
                    string uom = tempRow["UOM"].ToString();
                    string batchNo = tempRow["BatchNo"].ToString();

                    decimal onHandQty = 0m;
                    decimal consignmentQty = 0m;
                    if (useQtyAsAtDocDate)
                    {
                        if (masterTable != null)
                        {
                            // Uses ST as the document type for the date-based on-hand lookup.
                            onHandQty = GetOnHandQty(itemCode, uom, location, batchNo, docDate, "ST", docKey);
                            consignmentQty = GetConsignmentQty(itemCode, uom, location, batchNo, docDate);
                        }
                        else
                        {
                            onHandQty = stockHelper.GetOnHandQty(itemCode, uom, location, batchNo);
                            consignmentQty = stockHelper.GetConsignmentQty(itemCode, uom, location, batchNo);
                        }
                    }
                    else
                    {
                        onHandQty = stockHelper.GetOnHandQty(itemCode, uom, location, batchNo);
                        consignmentQty = stockHelper.GetConsignmentQty(itemCode, uom, location, batchNo);
                    }
                    // The consignment quantity is overwritten with the looked-up value.
                    // Consignment amounts summed from the lines are not used here.
                    tempRow["ConsignmentQty"] = consignmentQty;

                    // Starts from on-hand stock. With the available-quantity right, the final
                    // figure instead starts from StockLevelInfo.AvailableQty, while the
                    // AvailableQty column shows the formula result.
                    decimal availableQty = onHandQty;
                    if (useAvailableQty)
                    {
                        StockLevelInfo stockLevelInfo = null;
                        if (useQtyAsAtDocDate)
                        {
                            stockLevelInfo = StockLevel.GetStockLevelByLocationByDate(myDBSetting, itemCode, uom, location, docDate);
                        }
                        else
                        {
                            stockLevelInfo = StockLevel.GetStockLevelByLocation(myDBSetting, itemCode, uom, location);
                        }

                        tempRow["OutSO"] = stockLevelInfo.OutstandingSOQty;
                        tempRow["OutPO"] = stockLevelInfo.OutstandingPOQty;
                        tempRow["OutAO"] = stockLevelInfo.OutstandingAOQty;
                        tempRow["AvailableQty"] = (onHandQty - consignmentQty + stockLevelInfo.OutstandingPOQty - stockLevelInfo.OutstandingSOQty + stockLevelInfo.OutstandingAOQty);
                        tempRow["ReOLevel"] = stockLevelInfo.ReOrderLevel;
                        availableQty = stockLevelInfo.AvailableQty;
                        
                    }
                    decimal requestQty = Convert.ToDecimal(tempRow["Qty"]);
                    // Example without the right: on hand 20, request 15 and consignment 2 leave 3.
                    // That value decides the status and whether the row is kept.
                    availableQty = availableQty - requestQty;
                    availableQty = availableQty - consignmentQty;
                    StockLevelStatus status = stockHelper.GetStockLevelStatus(availableQty, itemCode, uom);
                    tempRow["Status"] = StockHelper.StockLevelStatusToString(status);
                    if (status == StockLevelStatus.Overstocked || (promptIfBelowReorder && (status == StockLevelStatus.ExactRestockLevel || status == StockLevelStatus.BelowRestockLevel)))
                    {
                        tempRow["BalQty"] = onHandQty;
                        tempRow["FinalQty"] = availableQty;
                    }
                    else
                        tempRow.Delete();
                }
                else
                    tempRow.Delete();
            }
            // Passes the remaining rows to the confirmation helper and returns its boolean answer.
            return FormConfirmInvalidItemQty.ValidateInvalidItemQty(myDBSetting, itemQuantitySummaryTable);
        }
        /// <summary>
        /// Only the stored value F turns backorder control off. Any other value counts as
        /// controlled.
        /// </summary>
        private bool IsBackOrderControl(string itemCode)
        {
            object backOrderControlResult = myDBSetting.ExecuteScalar("SELECT BackOrderControl FROM Item WHERE ItemCode=?", new object[] { itemCode });
            if (backOrderControlResult.ToString() == "F")
                return false;
            return true;
        }
        /// <summary>
        /// Sums StockDtl quantities for the item and UOM on or before the document date. Null batch
        /// and location are matched as empty strings. On any error the message is shown to the user
        /// and -1 is returned, which lowers the computed available quantity.
        /// </summary>
        private decimal GetOnHandQty(string itemCode, string uom, string location, string batchNo, DateTime docDate, string docType, long docKey)
        {
            string sqlGetCurrentItemBalance = "SELECT IsNull(sum(Qty), 0) as BalQty from StockDtl where ItemCode = @ItemCode AND UOM = @UOM AND ";
            sqlGetCurrentItemBalance += "IsNull(BatchNo, '') = @BatchNo AND IsNull(Location, '') = @Location AND DocDate <= @DocDate ";
            try
            {
                return decimal.Parse(myDBSetting.ExecuteScalar(sqlGetCurrentItemBalance, new object[]{
			            new SqlParameter("@ItemCode", itemCode),
			            new SqlParameter("@UOM", uom),
			            new SqlParameter("@BatchNo", batchNo),
			            new SqlParameter("@Location", location),
			            new SqlParameter("@DocDate", docDate),
                        new SqlParameter("@DocTypeKey", docType + docKey)
		            }).ToString());
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// Adds the quantities of non-cancelled customer and supplier consignment documents dated
        /// on or before the document date, matched by item, UOM, batch and location with nulls as
        /// empty strings. UNION ALL keeps both partial sums, and the outer query adds them. On
        /// error the message is shown and -1 is returned.
        /// </summary>
        private decimal GetConsignmentQty(string itemCode, string uom, string location, string batchNo, DateTime docDate)
        {
            string sqlGetCurrentItemBalance = "SELECT Sum(t.BalQty) from (SELECT IsNull(sum(d.Qty), 0) as BalQty from CSGN h Join CSGNDtl d on h.DocKey = d.DocKey where d.ItemCode = @ItemCode AND d.UOM = @UOM AND ";
            sqlGetCurrentItemBalance += "IsNull(d.BatchNo, '') = @BatchNo AND IsNull(d.Location, '') = @Location AND h.DocDate <= @DocDate AND h.Cancelled = 'F' ";
            sqlGetCurrentItemBalance += "UNION ALL ";
            sqlGetCurrentItemBalance += "SELECT IsNull(sum(d.Qty), 0) as BalQty from SupplierCSGN h Join SupplierCSGNDtl d on h.DocKey = d.DocKey where d.ItemCode = @ItemCode AND d.UOM = @UOM AND ";
            sqlGetCurrentItemBalance += "IsNull(d.BatchNo, '') = @BatchNo AND IsNull(d.Location, '') = @Location AND h.DocDate <= @DocDate AND h.Cancelled = 'F') as t ";
            try
            {
                return decimal.Parse(myDBSetting.ExecuteScalar(sqlGetCurrentItemBalance, new object[]{
			            new SqlParameter("@ItemCode", itemCode),
			            new SqlParameter("@UOM", uom),
			            new SqlParameter("@BatchNo", batchNo),
			            new SqlParameter("@Location", location),
			            new SqlParameter("@DocDate", docDate)
		            }).ToString());
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return -1;
            }
        }
    }
}
