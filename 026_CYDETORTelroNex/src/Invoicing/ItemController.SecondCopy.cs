/*
 * Validates invoice and stock document lines before saving: sales and purchase lines against
 * per-item minimum and maximum prices, and stock-affecting lines against on-hand or available
 * quantity to find backorders. Each check collects offending rows into a scratch DataTable and, if
 * any exist, passes it to a confirmation form whose answer becomes the boolean result. The
 * backorder checks share one pattern: add current quantities and subtract original ones into a
 * summary keyed by item, UOM, location and batch, then walk it backwards, fetch stock figures and
 * delete rows needing no prompt. Instances should come from Create so the three fields are filled.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
	/// <summary>
	/// Holds one database setting plus the decimal-rounding and user-authentication objects derived
	/// from it; every validation method reads these fields.
	/// </summary>
	public class ItemController
	{
		/// <summary>
		/// Connection setting passed to every registry read, stock helper, stock-level lookup and
		/// SQL query in this class.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Supplies rounding for sales prices, purchase prices and converted quantities.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		/// <summary>
		/// Answers the access-right checks that decide whether price forms prompt and whether
		/// backorder checks use available quantity.
		/// </summary>
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Fills all three fields from one setting; a plain new ItemController leaves them null,
		/// and the first access-right or rounding call then throws.
		/// </summary>
		public static ItemController Create(DBSetting dbSetting)
		{
			ItemController controller = new ItemController();
			controller.myDBSetting 			= dbSetting;
			controller.myDecimalSetting 	= CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			controller.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return controller;
		}
		
		/// <summary>
		/// Row schema for the invalid-price form: UnitPrice is the effective price in document
		/// currency, LocalUnitPrice that price after the currency rate and rounding, and MaxPrice
		/// and MinPrice the limits it was compared to.
		/// </summary>
		private static DataTable BuildPriceValidationTempTable() 
		{
			DataTable tempTable = new DataTable();
			tempTable.Columns.Add("ItemCode", typeof(string));
			tempTable.Columns.Add("UOM", typeof(string));
			tempTable.Columns.Add("LocalUnitPrice", typeof(decimal));
			tempTable.Columns.Add("UnitPrice", typeof(decimal));
			tempTable.Columns.Add("Status", typeof(string));
			tempTable.Columns.Add("MaxPrice", typeof(decimal));
			tempTable.Columns.Add("MinPrice", typeof(decimal)); 
			return tempTable;
		}
		
		///<summary>
		///Validate unit price &lt; min sales price and unit price &gt; max sales price
		///</summary>
		///<param name="detailTable">Document Detail Table to be validated</param>
		///<param name="currRate">Currency Rate</param>
		///<returns>Whether everything is validated successfully.</returns>
		public bool ValidateMinMaxSalesPrice(DataTable detailTable, decimal currRate, DateTime docDate, bool viewPrice, bool viewMinPrice, bool viewMaxPrice) 
		{
			DataTable invalidPriceList = BuildPriceValidationTempTable();

			// Only lines with an item are checked, in Seq order, so flagged rows reach the form in
			// line order; CurrentRows leaves deleted lines out.
			DataRow[] rows = detailTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows);
			
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			// The option chooses where the minimum comes from: 0 uses the item's minimum sales
			// price, 1 the up-to-date unit cost, 2 the fixed cost.
			int minSalesPriceOption = registry.GetInt32(new CheckMinimumSalePriceOption());
			// Any stored value outside 0 to 2 falls back to 0, the item minimum price.
			if(minSalesPriceOption < 0 || minSalesPriceOption >2) minSalesPriceOption = 0;
			// When true, the tax-inclusive UnitPrice is used; when false, SubTotalExTax divided by
			// quantity.
			bool checkBasedOnInclusivePrice = registry.GetBoolean(new CheckMinimumSalePriceBasedOnInclusivePrice());

			// These rights to save beyond the limits are only used after the loop, to decide
			// whether the form shows its prompt.
			bool isUpdateMaxPriceAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MAX_PRICE", false);
			bool isUpdateMinPriceAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MIN_PRICE", false);
			bool hasInvalidMinPrice = false;
			bool hasInvalidMaxPrice = false;

			StockHelper stockHelper = StockHelper.Create(myDBSetting);
			
			foreach(DataRow row in rows)
			{
				decimal qty = Convert.ToDecimal(row["Qty"]);

				// Lines with zero or negative quantity are not price-checked and never reach the
				// form.
				if (qty > 0)
				{
					string itemCode 	= row["ItemCode"].ToString();
					string uom			= row["UOM"].ToString();
					MinMaxPrice minMaxPriceForItem 		= PriceStatusHelper.GetMinMaxSalesPrice(myDBSetting, itemCode, uom);
					
					decimal unitPrice	= checkBasedOnInclusivePrice ? Convert.ToDecimal(row["UnitPrice"]) : Convert.ToDecimal(row["SubTotalExTax"]);
					// Inclusive mode keeps UnitPrice unless it is zero or the line has discount
					// text; then SubTotal over Qty is the effective price. Example: SubTotal 90
					// and Qty 3 give 30 even when UnitPrice shows 35 beside a discount.
					if (checkBasedOnInclusivePrice)
					{
						if (qty == 0 || unitPrice == 0 || row["Discount"].ToString().Length > 0)
						{
							unitPrice = Convert.ToDecimal(row["SubTotal"]);
							if (qty != 0)
								unitPrice /= qty;
						}
					}
					else
					{
						// SubTotalExTax is a line total, so dividing by Qty gives the per-unit
						// price: 100 over 4 gives 25.
						if (qty != 0)
							unitPrice /= qty;
					}

					// Limits are compared against the local-currency value: a unit price of 25 at
					// rate 4.2 gives 105, then rounded by the sales-price setting.
					decimal localUnitPrice	= myDecimalSetting.RoundSalesPrice(unitPrice * currRate);
					decimal maxPrice 		= minMaxPriceForItem.MaxPrice;
					decimal minPrice		= 0.0M;

					// Option 2 takes the item's fixed cost as the minimum, regardless of location
					// or batch.
					if (minSalesPriceOption == 2)
					{
						minPrice = stockHelper.GetFixedCost(itemCode, uom);
					}
					else if (minSalesPriceOption == 1)
					{
						// Option 1 needs the line's location, batch, quantity and the document
						// date to work out the unit cost at that point.
						string location = row["Location"].ToString();

						object batchNo = DBNull.Value;
						// The batch is passed only when the detail table has a BatchNo column;
						// otherwise DBNull.Value goes to the cost lookup.
						if (detailTable.Columns.Contains("BatchNo"))
						{
							batchNo 	= row["BatchNo"];
						}
						
						minPrice = stockHelper.GetUpToDateUnitCost(itemCode, uom, location, batchNo, qty, docDate);
					}
					else
					{
						minPrice = minMaxPriceForItem.MinPrice;
					}
			
					// Max is tested first, so a line above the maximum is reported once, never
					// also below the minimum; a limit of zero or less turns that side off.
					if (maxPrice > 0.0M && localUnitPrice > maxPrice)
					{
						DataRow invalidPriceRow = invalidPriceList.NewRow();
						invalidPriceRow["ItemCode"] 		= itemCode;
						invalidPriceRow["UOM"] 			= uom;
						// The row keeps both prices so the form can show the document-currency
						// value beside the local one that failed.
						invalidPriceRow["UnitPrice"] 		= unitPrice;
						invalidPriceRow["LocalUnitPrice"] 	= localUnitPrice;						
						invalidPriceRow["Status"] 			= Localizer.GetString(InvoicingStringId.UnitPriceGreaterThanMaxPrice);
						invalidPriceRow["MaxPrice"] 		= maxPrice;
						invalidPriceRow["MinPrice"] 		= minPrice;
						invalidPriceList.Rows.Add(invalidPriceRow);
						hasInvalidMaxPrice		= true;
					}
					else if (minPrice > 0.0M && localUnitPrice < minPrice)
					{
						DataRow invalidPriceRow = invalidPriceList.NewRow();
						invalidPriceRow["ItemCode"] 		= itemCode;
						invalidPriceRow["UOM"] 			= uom;
						invalidPriceRow["UnitPrice"] 		= unitPrice;
						invalidPriceRow["LocalUnitPrice"] 	= localUnitPrice;						
						invalidPriceRow["Status"] 			= Localizer.GetString(InvoicingStringId.UnitPriceLessThanMinPrice);
						invalidPriceRow["MaxPrice"] 		= maxPrice;
						invalidPriceRow["MinPrice"] 		= minPrice;
						invalidPriceList.Rows.Add(invalidPriceRow);
						hasInvalidMinPrice		= true;
					}
				}
			}

			// With no flagged rows the method returns true without showing any form.
			if (invalidPriceList.Rows.Count > 0)
			{
				string message = Localizer.GetString(InvoicingStringId.ShowMessage_ItemMoreThanMaxSalesPriceOrLessThanMinSalesPrice);
				bool showMsgPrompt;

				// The prompt is shown when the user lacks the save right for at least one kind of
				// breach found. Example: only max breaches and the max right granted gives false;
				// both kinds with only the min right gives true.
				if (hasInvalidMaxPrice && hasInvalidMinPrice)
					showMsgPrompt = !(isUpdateMaxPriceAccessible && isUpdateMinPriceAccessible);
				else if (hasInvalidMaxPrice)
					showMsgPrompt = !isUpdateMaxPriceAccessible;
				else 
					showMsgPrompt = !isUpdateMinPriceAccessible;

				// The three view flags and both right names go to the form; only a Yes answer lets
				// the document pass, any other result returns false, and the form is disposed when
				// the dialog closes.
				using (FormConfirmInvalidPrice form = new FormConfirmInvalidPrice(myDBSetting, invalidPriceList, message, showMsgPrompt, hasInvalidMaxPrice, hasInvalidMinPrice, viewPrice, viewMinPrice, viewMaxPrice, "SYS_BHV_SAVE_MAX_PRICE", "SYS_BHV_SAVE_MIN_PRICE"))
				{
					return form.ShowDialog() == DialogResult.Yes;
				}
			}
			else
			{
				return true;
			}
		}

		///<summary>
		///Validate unit price &lt; min purchase price and unit price &gt; max purchase price
		///</summary>
		///<param name="detailTable">Document Detail Table to be validated</param>
		///<param name="currRate">Currency Rate</param>
		///<returns>Whether everything is validated successfully.</returns>
		public bool ValidateMinMaxPurchasePrice(DataTable detailTable, decimal currRate) 
		{
			// Same flow as the sales check, except that the minimum always comes from the item's
			// minimum purchase price and the local price is rounded by the purchase-price setting.
			DataTable invalidPriceList = BuildPriceValidationTempTable();

			DataRow[] rows = detailTable.Select("ItemCode IS NOT NULL", "Seq", DataViewRowState.CurrentRows);
			
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			// Purchase lines have their own inclusive-price switch, separate from the sales one.
			bool checkBasedOnInclusivePrice = registry.GetBoolean(new CheckMinimumPurchasePriceBasedOnInclusivePrice());

			// Purchase documents use separate save rights for max and min price, also passed to
			// the form below.
			bool isUpdateMaxPriceAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MAX_PURCHASE_PRICE", false);
			bool isUpdateMinPriceAccessible = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_SAVE_MIN_PURCHASE_PRICE", false);
			bool hasInvalidMinPrice = false;
			bool hasInvalidMaxPrice = false;

			StockHelper stockHelper = StockHelper.Create(myDBSetting);
			
			foreach(DataRow row in rows)
			{
				decimal qty = Convert.ToDecimal(row["Qty"]);

				if (qty > 0)
				{
					string itemCode 	= row["ItemCode"].ToString();
					string uom			= row["UOM"].ToString();
					MinMaxPrice minMaxPriceForItem 		= PriceStatusHelper.GetMinMaxPurchasePrice(myDBSetting, itemCode, uom);
					
					// Unit price is worked out exactly as in the sales check: inclusive UnitPrice
					// with the SubTotal fallback, or SubTotalExTax divided by quantity.
					decimal unitPrice	= checkBasedOnInclusivePrice ? Convert.ToDecimal(row["UnitPrice"]) : Convert.ToDecimal(row["SubTotalExTax"]);
					if (checkBasedOnInclusivePrice)
					{
						if (qty == 0 || unitPrice == 0 || row["Discount"].ToString().Length > 0)
						{
							unitPrice = Convert.ToDecimal(row["SubTotal"]);
							if (qty != 0)
								unitPrice /= qty;
						}
					}
					else
					{
						if (qty != 0)
							unitPrice /= qty;
					}

					// Example: 25 at rate 4.2 gives 105 before purchase-price rounding; this value
					// is what the limits test.
					decimal localUnitPrice	= myDecimalSetting.RoundPurchasePrice(unitPrice * currRate);
					decimal maxPrice 		= minMaxPriceForItem.MaxPrice;
					decimal minPrice		= minMaxPriceForItem.MinPrice;
			
					if (maxPrice > 0.0M && localUnitPrice > maxPrice)
					{
						DataRow invalidPriceRow = invalidPriceList.NewRow();
						invalidPriceRow["ItemCode"] 		= itemCode;
						invalidPriceRow["UOM"] 			= uom;
						invalidPriceRow["UnitPrice"] 		= unitPrice;
						invalidPriceRow["LocalUnitPrice"] 	= localUnitPrice;						
						invalidPriceRow["Status"] 			= Localizer.GetString(InvoicingStringId.UnitPriceGreaterThanMaxPrice);
						invalidPriceRow["MaxPrice"] 		= maxPrice;
						invalidPriceRow["MinPrice"] 		= minPrice;
						invalidPriceList.Rows.Add(invalidPriceRow);
						hasInvalidMaxPrice		= true;
					}
					else if (minPrice > 0.0M && localUnitPrice < minPrice)
					{
						DataRow invalidPriceRow = invalidPriceList.NewRow();
						invalidPriceRow["ItemCode"] 		= itemCode;
						invalidPriceRow["UOM"] 			= uom;
						invalidPriceRow["UnitPrice"] 		= unitPrice;
						invalidPriceRow["LocalUnitPrice"] 	= localUnitPrice;						
						invalidPriceRow["Status"] 			= Localizer.GetString(InvoicingStringId.UnitPriceLessThanMinPrice);
						invalidPriceRow["MaxPrice"] 		= maxPrice;
						invalidPriceRow["MinPrice"] 		= minPrice;
						invalidPriceList.Rows.Add(invalidPriceRow);
						hasInvalidMinPrice		= true;
					}
				}
			}

			if (invalidPriceList.Rows.Count > 0)
			{
				string message = Localizer.GetString(InvoicingStringId.ShowMessage_ItemMoreThanMaxPurchasePriceOrLessThanMinPurchasePrice);
				bool showMsgPrompt;

				// Same rule as the sales check: prompt when the user lacks the right for any kind
				// of breach found.
				if (hasInvalidMaxPrice && hasInvalidMinPrice)
					showMsgPrompt = !(isUpdateMaxPriceAccessible && isUpdateMinPriceAccessible);
				else if (hasInvalidMaxPrice)
					showMsgPrompt = !isUpdateMaxPriceAccessible;
				else 
					showMsgPrompt = !isUpdateMinPriceAccessible;

				// Cost may be shown in the express edition, when POS stock is on without the
				// purchase module, or with the view-cost right; && binds tighter than ||, so the
				// middle pair forms one term.
				bool viewUnitCost = ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
				                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable ||
					                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"); 
				
				// This form constructor takes the single cost-view flag in place of the three view
				// flags used by the sales check.
				using (FormConfirmInvalidPrice form = new FormConfirmInvalidPrice(myDBSetting, invalidPriceList, message, showMsgPrompt, hasInvalidMaxPrice, hasInvalidMinPrice, viewUnitCost, "SYS_BHV_SAVE_MAX_PURCHASE_PRICE", "SYS_BHV_SAVE_MIN_PURCHASE_PRICE"))
				{
					return form.ShowDialog() == DialogResult.Yes;
				}
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Shared by the sales, stock adjustment and assembly entry points. convertToBaseUOM merges
		/// lines of one item under its base UOM; isReverseQty negates each summarized quantity so
		/// only cells whose net document quantity is negative are checked. The result comes from
		/// the quantity form.
		/// </summary>
		private bool ValidateBackorderQuantityMainLogic(DataTable masterTable, DataTable detailTable, string docType, bool convertToBaseUOM, bool isReverseQty) 
		{
			// With this right, availability also counts outstanding SO, PO and AO quantities;
			// without it, it is on hand minus consignment.
			bool useAvailableQty				= myUserAuthentication.AccessRight.IsAccessible("INV_SALES_BKORDER_USE_AVAIL_QTY");
			DataTable itemQuantitySummaryTable 	= BuildItemQuantitySummaryTable();
			StockHelper stockHelper 			= StockHelper.Create(myDBSetting);

			DBRegistry registry 				= DBRegistry.Create(myDBSetting);
			// When set, rows below reorder level are shown even when they are not backorder or
			// negative stock.
			bool promptIfBelowReorderLevel 		= registry.GetBoolean(new PromptIfBelowReorderLevel());

			// Switches both the summarizing rules and the stock lookups to figures as at the
			// document date.
			bool checkBackOrderUsingQuantityAtDocumentDate = registry.GetBoolean(new CheckBackOrderUsingQuantityAsAtDocumentDate());

			// Prepare extra info for determining the document quantity at that date.
			DataRow masterRow = masterTable.Rows[0];
			// Row 0 is the document header; an empty master table throws here before any check
			// runs.
			long docKey = long.Parse(masterRow["DocKey"].ToString());
			DateTime docDate = System.Convert.ToDateTime(masterRow["DocDate"]);


			#region Summarize information from detail table

			// Step 1 - Summarize
			if (checkBackOrderUsingQuantityAtDocumentDate) 
			{
				foreach (DataRow detailRow in detailTable.Rows) 
				{
					// A deleted line gives back its original quantity, negated, under its original
					// UOM and location.
					if (detailRow.RowState == DataRowState.Deleted)
					{
						string oriUOM;
						if (detailTable.Columns.Contains("UOM"))
						{
							oriUOM = detailRow["UOM", DataRowVersion.Original].ToString();
						}
						else
						{
							oriUOM = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
						}

						DataRowVersion rowVersion = DataRowVersion.Original;

						decimal oriQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
						string oldLocation = detailRow["Location", DataRowVersion.Original].ToString();

						AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, oldLocation, oriUOM, oriQty, convertToBaseUOM);
						// FOC quantity goes in as its own entry, always in base UOM and never
						// converted.
						if (detailRow.Table.Columns.Contains("FOCQty")) 
						{
							decimal oriFOCQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
							if (oriFOCQty != 0M) 
							{
								// If FOC Qty exist, it always use base UOM
								AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, oldLocation, stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()), oriFOCQty, false);
							}
						}
					} 
					else
					{
						//For any document that is created or updated, it will just consider the Qty or FOC that is changed
						DateTime docDateFromMaster = DateTime.Parse(masterRow["DocDate"].ToString());
						// A new header has no original date; MinValue makes any current date count
						// as later than it.
						DateTime oldDateFromMaster = masterRow.RowState == DataRowState.Added ? DateTime.MinValue : DateTime.Parse(masterRow["DocDate", DataRowVersion.Original].ToString());

						// A null current quantity counts as zero; an added line has no original
						// version, so its old quantity is zero.
						decimal newOrderQty = detailRow["Qty"] == DBNull.Value ? 0.000M : Convert.ToDecimal(detailRow["Qty"].ToString());
						decimal oldOrderQty = detailRow.RowState == DataRowState.Added ? 0.000M : Decimal.Parse(detailRow["Qty", DataRowVersion.Original].ToString());

						decimal newFOCQty = 0.000M;
						decimal oldFOCQty = 0.000M;
						if (detailRow.Table.Columns.Contains("FOCQty")) 
						{
							newFOCQty = detailRow["FOCQty"] == DBNull.Value ? 0.000M : Decimal.Parse(detailRow["FOCQty"].ToString());
							// An added line, or a null original FOC value, gives an old FOC
							// quantity of zero.
							oldFOCQty = detailRow.RowState == DataRowState.Added || detailRow["FOCQty", DataRowVersion.Original] == DBNull.Value ? 0.000M : Decimal.Parse(detailRow["FOCQty", DataRowVersion.Original].ToString());
						}

						string UOM;
						// Without a UOM column every line is taken in the item's base UOM.
						if (detailTable.Columns.Contains("UOM"))
						{
							UOM = detailRow["UOM"].ToString();
						}
						else
						{
							UOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
						}

						decimal newQty, oldQty;

						// When location or batch changed, the whole current quantity counts at the
						// new cell; newQty carries the order quantity and oldQty the FOC quantity,
						// and only their sum is used.
						if (detailRow.RowState == DataRowState.Modified && 
							(!detailRow["Location"].Equals(detailRow["Location", DataRowVersion.Original]) ||
							!detailRow["BatchNo"].Equals(detailRow["BatchNo", DataRowVersion.Original])))
						{
							newQty = newOrderQty;
							oldQty = newFOCQty;
						}
						else if (masterRow.RowState != DataRowState.Added && !masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]) && detailRow.RowState == DataRowState.Modified) 
						{
							// On an edited line of a header whose date changed: a later date adds
							// only the change, an earlier or same date adds the full quantity.
							// Example: Qty 10 raised to 12 adds 2 with a later date and 12 with an
							// earlier one.
							if (docDateFromMaster > oldDateFromMaster)
							{
								newQty = newOrderQty - oldOrderQty;
								oldQty = newFOCQty - oldFOCQty;
							}
							else
							{
								newQty = newOrderQty;
								oldQty = newFOCQty;
							}
						}
						else if (detailRow.RowState == DataRowState.Added)
						{
							// A new line counts its full order quantity plus FOC quantity.
							newQty = newOrderQty;
							oldQty = newFOCQty;
						}
						else if (detailRow.RowState == DataRowState.Modified) 
						{
							// A plain edit adds only the difference: 5 lowered to 3 adds -2, which
							// drops out later because only positive totals are checked.
							newQty = newOrderQty - oldOrderQty;
							oldQty = newFOCQty - oldFOCQty;
						}
						else
						{
							// Unchanged lines contribute nothing in this mode.
							newQty = oldQty = 0;
						}

						// A zero net change adds no entry, so untouched cells are never queried.
						if (newQty + oldQty != 0) 
						{
							AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, DataRowVersion.Current, detailRow["Location"].ToString(), UOM, newQty + oldQty, convertToBaseUOM);
						}
					}
				}
			} 
			else 
			{
				// Normal mode: current values are added and originals subtracted. An edited line
				// in the same cell nets to its change (8 raised to 10 gives 2); a line moved to
				// another location or batch splits into +10 at the new cell and -8 at the old.
				foreach (DataRow detailRow in detailTable.Rows) 
				{
					if (detailRow.RowState == DataRowState.Added || detailRow.RowState == DataRowState.Modified) 
					{
						string UOM;
						if (detailTable.Columns.Contains("UOM"))
						{
							UOM = detailRow["UOM"].ToString();
						}
						else
						{
							UOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
						}

						// Order quantity uses the line's UOM and may be converted to base; FOC is
						// added separately in base UOM.
						AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, DataRowVersion.Current, detailRow["Location"].ToString(), UOM, Convert.ToDecimal(detailRow["Qty"]), convertToBaseUOM);
						if (detailRow.Table.Columns.Contains("FOCQty")) 
						{
							decimal focQty 	= Convert.ToDecimal(detailRow["FOCQty"]);
							if (focQty != 0M) 
							{
								// If FOC Qty exist, it always use base UOM
								AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, DataRowVersion.Current, detailRow["Location"].ToString(), stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString()), focQty, false);
							}
						}
					}

					// A modified row takes both this and the block above, which is how its change
					// is netted.
					if (detailRow.RowState == DataRowState.Modified || detailRow.RowState == DataRowState.Deleted) 
					{
						string oriUOM;
						if (detailTable.Columns.Contains("UOM"))
						{
							oriUOM = detailRow["UOM", DataRowVersion.Original].ToString();
						}
						else
						{
							oriUOM = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
						}

						DataRowVersion rowVersion = DataRowVersion.Original;

						// The original quantity is negated so it cancels what the line already
						// took from stock.
						decimal oriQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
						string oldLocation = detailRow["Location", DataRowVersion.Original].ToString();

						AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, oldLocation, oriUOM, oriQty, convertToBaseUOM);
						if (detailRow.Table.Columns.Contains("FOCQty")) 
						{
							decimal oriFOCQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
							if (oriFOCQty != 0M) 
							{
								// If FOC Qty exist, it always use base UOM
								AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, oldLocation, stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()), oriFOCQty, false);
							}
						}
					}
				}
			}

			#endregion


			#region Go through the Summarized Information table

			// Step 2 - Go through the merged information table and delete any inapplicable row 
			//          (always did in reverse) looping since it is to be deleting   			
			for (int i = itemQuantitySummaryTable.Rows.Count - 1; i >= 0; i--) 
			{
				// Rows are read by index from the end because Delete on a row added in this method
				// removes it from Rows at once.
				DataRow itemQuantitySummaryRow = itemQuantitySummaryTable.Rows[i];

				decimal qty = Convert.ToDecimal(itemQuantitySummaryRow["Qty"]);

				// Example with reversal: a summarized -6 becomes 6 and is checked, while a
				// summarized 6 becomes -6 and is dropped.
				if (isReverseQty)
					qty = -qty;
				
				// Only stock-controlled items with backorder control and a positive net quantity
				// are checked; every other row is deleted in the else branch.
				if (stockHelper.IsStockControlItem(itemQuantitySummaryRow["ItemCode"].ToString()) && 
					IsBackOrderControl(itemQuantitySummaryRow["ItemCode"].ToString()) && 
					qty > 0) 
				{
					// Step 3 - Get On Hand and Others for this cell
					string itemCode = itemQuantitySummaryRow["ItemCode"].ToString();
					string uom = itemQuantitySummaryRow["UOM"].ToString();
					string location = itemQuantitySummaryRow["Location"].ToString();					
					string batchNo = itemQuantitySummaryRow["BatchNo"].ToString();

					decimal onHandQty;
					decimal consignmentQty;

					// As-at-date mode reads balances up to the document date through the local
					// queries; otherwise current totals come from the stock helper.
					if (checkBackOrderUsingQuantityAtDocumentDate)
					{
						if (masterTable != null)
						{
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

					// Add the Consignment Qty of Source
					consignmentQty += Convert.ToDecimal(itemQuantitySummaryRow["ConsignmentQty"]);
					itemQuantitySummaryRow["ConsignmentQty"] = consignmentQty;

					decimal availableQty;
					StockLevelStatus stockLevelStatus;
					if (useAvailableQty) 
					{
						CYDETOR.TelroNex.Stock.StockLevel.StockLevelInfo stockLevelInfo = null;
						
						if (checkBackOrderUsingQuantityAtDocumentDate)
						{
							stockLevelInfo = CYDETOR.TelroNex.Stock.StockLevel.StockLevel.GetStockLevelByLocationByDate(myDBSetting, itemCode, uom, location, docDate);
						}
						else
						{
							stockLevelInfo = CYDETOR.TelroNex.Stock.StockLevel.StockLevel.GetStockLevelByLocation(myDBSetting, itemCode, uom, location);
						}
						itemQuantitySummaryRow["OutSO"] = stockLevelInfo.OutstandingSOQty;
						itemQuantitySummaryRow["OutPO"] = stockLevelInfo.OutstandingPOQty;
						itemQuantitySummaryRow["OutAO"] = stockLevelInfo.OutstandingAOQty;
						// Example: on hand 50, consignment 5, outstanding PO 20, SO 30 and AO 0
						// give an available quantity of 35.
						itemQuantitySummaryRow["AvailableQty"] = 
							onHandQty - consignmentQty +
							stockLevelInfo.OutstandingPOQty - stockLevelInfo.OutstandingSOQty + stockLevelInfo.OutstandingAOQty;
						itemQuantitySummaryRow["ReOLevel"] = stockLevelInfo.ReOrderLevel;
					} 
					else 
					{
						// Without the right, only on hand less consignment counts, and the
						// outstanding and reorder columns stay empty.
						itemQuantitySummaryRow["AvailableQty"] 	= onHandQty - consignmentQty;
					}
					availableQty 		= Convert.ToDecimal(itemQuantitySummaryRow["AvailableQty"]);

					// Step 5 - Is it below backorder, start backorder and return to caller that need to start "backorder".
					availableQty -= qty;

					// Example: available 35 less a needed 40 leaves -5, which the helper turns
					// into a status with the item's own levels.
					stockLevelStatus = stockHelper.GetStockLevelStatus(availableQty, itemCode, uom);
					itemQuantitySummaryRow["Status"] = StockHelper.StockLevelStatusToString(stockLevelStatus);
					
					bool eitherBackOrderOrNegativeStock =
						(stockLevelStatus == StockLevelStatus.NegativeStock || stockLevelStatus == StockLevelStatus.Backorder);

					// Backorder and negative-stock rows are kept. Other non-Normal rows are kept
					// only when PromptIfBelowReorderLevel is set. Normal rows are dropped
					// before the form sees the table.
					if (stockLevelStatus != StockLevelStatus.Normal && (promptIfBelowReorderLevel || eitherBackOrderOrNegativeStock)) 
					{
						// BalQty shows on hand before this document and FinalQty the quantity left
						// after it.
						itemQuantitySummaryRow["BalQty"] = onHandQty;
						itemQuantitySummaryRow["FinalQty"] = availableQty;
					}
					else
					{
						// Rows that need no prompt are removed, so the form only receives rows to
						// confirm.
						itemQuantitySummaryRow.Delete();
					}
				} 
				else
				{
					itemQuantitySummaryRow.Delete();
				}
			}
			#endregion 


			// If every row was deleted, the table is empty; the form helper's answer is returned
			// as is.
			return FormConfirmInvalidItemQty.ValidateInvalidItemQty(myDBSetting, itemQuantitySummaryTable);
		}

		/// <summary>
		/// The primary key on ItemCode, UOM, Location and BatchNo lets Rows.Find merge every entry
		/// for the same stock cell into one row.
		/// </summary>
		private static DataTable BuildItemQuantitySummaryTable()
		{
			DataTable table = new DataTable();
			
			table.Columns.Add("ItemCode", typeof(string));
			table.Columns.Add("UOM", typeof(string));
			table.Columns.Add("Location", typeof(string));
			table.Columns.Add("BatchNo", typeof(string));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("Qty", typeof(decimal));
			table.Columns.Add("BalQty", typeof(decimal));
			table.Columns.Add("ConsignmentQty", typeof(decimal));
			table.Columns.Add("OutSO", typeof(decimal));
			table.Columns.Add("OutPO", typeof(decimal));
			table.Columns.Add("OutAO", typeof(decimal));
			table.Columns.Add("AvailableQty", typeof(decimal));
			table.Columns.Add("FinalQty", typeof(decimal));
			table.Columns.Add("ReOLevel", typeof(decimal));
			table.Columns.Add("Status", typeof(string));

			table.PrimaryKey = new DataColumn[] { 
				table.Columns["ItemCode"], 
				table.Columns["UOM"],
				table.Columns["Location"],
				table.Columns["BatchNo"]};

			return table;
		}

		/// <summary>
		/// Adds a signed quantity to the summary row for item, UOM, location and batch, creating
		/// the row on first use. Item, batch and description are read from the given row version,
		/// so a deleted line can still be summarized through its original values.
		/// </summary>
		private void AddToItemQuantitySummaryTableByDataRow(DataTable tempTable, DataRow sourceRow, DataRowVersion sourceRowVersion, string location, string uom, decimal qty, bool convertToBaseUOM)
		{
			// A zero quantity neither creates a row nor changes one.
			if (qty == 0M)
				return;

			string itemCode 	= sourceRow["ItemCode", sourceRowVersion].ToString();
			string batchNo		= sourceRow["BatchNo", sourceRowVersion].ToString();
			DataRow row;

			if (convertToBaseUOM) 
			{
				// When merging UOMs, the item's base UOM is looked up to see whether this line
				// needs converting.
				string baseUOMSQLStatement = "SELECT BaseUOM FROM Item WHERE ItemCode=?";
				object baseUOM = myDBSetting.ExecuteScalar(baseUOMSQLStatement, new object[] {itemCode});
			
				// UOM names are compared case-insensitively; a line already in base UOM, or an
				// item with no base UOM row, is left as it is.
				if (baseUOM != null && string.Compare(baseUOM.ToString(), uom, true, System.Globalization.CultureInfo.InvariantCulture) != 0)
				{
					string rateSQLStatement = "SELECT Rate FROM ItemUOM WHERE ItemCode=? AND UOM=?";
					// Example: 2 units of a UOM with rate 12 become 24 base units, then rounded by
					// the quantity setting.
					object rate	= myDBSetting.ExecuteScalar(rateSQLStatement, new object[] {itemCode, uom});

					if (rate != null) 
					{
						qty = myDecimalSetting.RoundQuantity(qty * Convert.ToDecimal(rate));
					}
					
					// The key switches to base UOM even when no rate row is found, in which case
					// the quantity stays unchanged.
					uom = baseUOM.ToString();
				}
			}

			// Find works only because the table has the four-column primary key set when it was
			// built.
			row = tempTable.Rows.Find(new object[] { itemCode, uom, location, batchNo });

			if (row == null)
			{
				row = tempTable.NewRow();
				row["ItemCode"]	= itemCode;
				row["UOM"] 		= uom;
				row["Location"] = location;
				row["BatchNo"] 	= batchNo;
				// Description comes from whichever line first created the cell.
				row["Description"] = sourceRow["Description", sourceRowVersion].ToString();

				tempTable.Rows.Add(row);
			}

			// Quantities from all lines sharing a cell add up here, signs included.
			row["Qty"] = Convert.ToDecimal(row["Qty"]) + qty;

			if (sourceRow.Table.Columns.Contains("ForConsignment"))
			{
				// Consignment lines also lower the row's ConsignmentQty by the same signed amount,
				// which the main logic later adds to fetched consignment.
				if (Convert.TextToBoolean(sourceRow["ForConsignment", sourceRowVersion]))
				{
					row["ConsignmentQty"] = Convert.ToDecimal(row["ConsignmentQty"]) - qty;
				}
			}
			
			// Ends any pending edit so the row's values are committed before the next Find.
			row.EndEdit();
		}

		/// <summary>
		/// Validate whether Sales Order/Sales Invoice else Sales Consignment (ST = Sales Transaction)
		/// </summary>
		public bool ValidateBackorderQuantity(DataTable masterTable, DataTable detailTable, string docType) 
		{
			//Level 1 Full supports Basic MultiUOM
			bool convertToBaseUOM = false;
			// Base-UOM merging applies only when basic multi-UOM is on and advanced multi-UOM is
			// off.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable 
				&& ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
			{
				convertToBaseUOM = true;
			}

			// Sales documents are checked with their quantities as entered, not reversed.
			return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, convertToBaseUOM, false);
		}

		/// <summary>
		/// Same UOM rule as the sales entry point, but quantities are negated so only cells with a
		/// negative net document quantity are checked.
		/// </summary>
		public bool ValidateBackorderQuantityInStockAdjustmentItems(DataTable masterTable, DataTable detailTable, string docType) 
		{
			//Level 1 Full supports Basic MultiUOM
			bool convertToBaseUOM = false;
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable 
				&& ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
			{
				convertToBaseUOM = true;
			}

			return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, convertToBaseUOM, true);
		}

		/// <summary>
		/// Assembly always merges into base UOM, whatever the multi-UOM modules say.
		/// </summary>
		public bool ValidateBackorderQuantityInStockAssemblyItems(DataTable masterTable, DataTable detailTable, string docType) 
		{
			// always convert to Base UOM
			return ValidateBackorderQuantityMainLogic(masterTable, detailTable, docType, true, false);
		}

		/// <summary>
		/// Validate backorder quantity for stock transfer
		/// Only validate based on FromLocation, 
		/// so generally any change to the ToLocation of the document or any row will not cause detailTable UpdateType to be marked at modified row.
		/// Thus, validation of ToLocation only occur when such forms are saved.
		/// </summary>
		/// <param name="detailTable">Stock Transfer detail table</param>
		/// <returns>valid or not</returns>
		public bool ValidateBackorderQuantityInStockTransferItems(DataTable detailTable, DataTable masterTable) 
		{
			//Level 1 Full supports Basic MultiUOM
			bool convertToBaseUOM = false;
			// Same basic-without-advanced rule for whether lines merge into base UOM.
			if (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable 
				&& ModuleControl.GetOrCreate(myDBSetting).ModuleController.BasicMultiUOM.Enable)
			{
				convertToBaseUOM = true;
			}

			DBRegistry registry = DBRegistry.Create(myDBSetting);
			
			// Get document master
			DataRow masterRow = masterTable.Rows[0];

			// Determine if this document is modified and the FromLocation is changed, all row must be set to added.
			bool fromLocationModified = false;
			// A changed FromLocation makes unchanged lines count again at the new source below.
			if (masterRow.RowState == DataRowState.Modified && !masterRow["FromLocation"].Equals(masterRow["FromLocation", DataRowVersion.Original]))
			{
				fromLocationModified = true;
			}
			
			bool useAvailableQty	= 
				myUserAuthentication.AccessRight.IsAccessible("INV_SALES_BKORDER_USE_AVAIL_QTY");

			bool checkBackOrderUsingQuantityAtDocumentDate = registry.GetBoolean(new CheckBackOrderUsingQuantityAsAtDocumentDate());

			DataTable itemQuantitySummaryTable 	= BuildItemQuantitySummaryTable();
			StockHelper stockHelper 			= StockHelper.Create(myDBSetting);

			bool promptIfBelowReorderLevel 		= registry.GetBoolean(new PromptIfBelowReorderLevel());

			// Prepare extra info for determining the document quantity at that date.
			string fromLocation 				= masterRow["FromLocation"].ToString();
			// Every summary entry below is keyed to this header FromLocation, never to a per-line
			// location.
			long docKey							= long.Parse(masterRow["DocKey"].ToString());
			DateTime docDate					= System.Convert.ToDateTime(masterRow["DocDate"]);

			#region Summarize information from detail table

			// Step 1 - Summarize

			if (masterRow.RowState == DataRowState.Modified && masterRow["FromLocation"].Equals(masterRow["ToLocation", DataRowVersion.Original]))
			{
				// When the new FromLocation equals the old ToLocation, every existing line's
				// original quantity is added, positive, at that location, including unchanged
				// lines.
				foreach (DataRow detailRow in detailTable.Rows) 
				{
					if (detailRow.RowState == DataRowState.Modified || 
						detailRow.RowState == DataRowState.Unchanged || 
						detailRow.RowState == DataRowState.Deleted)
					{
						string oriUOM;
						if (detailTable.Columns.Contains("UOM"))
						{
							oriUOM = detailRow["UOM", DataRowVersion.Original].ToString();
						}
						else
						{
							oriUOM = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
						}

						DataRowVersion rowVersion = DataRowVersion.Original;

						decimal oriQty = Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
						AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, fromLocation, oriUOM, oriQty, convertToBaseUOM);
						if (detailRow.Table.Columns.Contains("FOCQty")) 
						{
							decimal oriFOCQty = Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
							if (oriFOCQty != 0M) 
							{
								// If FOC Qty exist, it always use base UOM
								AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, fromLocation, stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()), oriFOCQty, false);
							}
						}
					}
				}
			}

			// Lines counted at current values: new or edited lines, unchanged lines after a
			// FromLocation change, and all existing lines after a date change.
			foreach (DataRow detailRow in detailTable.Rows) 
			{
				if (detailRow.RowState == DataRowState.Added || 
					detailRow.RowState == DataRowState.Modified ||
					(fromLocationModified && detailRow.RowState == DataRowState.Unchanged) ||
					((masterRow.RowState != DataRowState.Added && 
					!masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]) &&
					detailRow.RowState != DataRowState.Deleted)))
				{
					string UOM;
					if (detailTable.Columns.Contains("UOM"))
					{
						UOM = detailRow["UOM"].ToString();
					}
					else
					{
						UOM = stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString());
					}

					// Order quantity keeps the line's UOM and may be converted; FOC below is
					// always base UOM.
					AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, DataRowVersion.Current, fromLocation, UOM, Convert.ToDecimal(detailRow["Qty"]), convertToBaseUOM);
					if (detailRow.Table.Columns.Contains("FOCQty")) 
					{
						decimal focQty = Convert.ToDecimal(detailRow["FOCQty"]);
						if (focQty != 0M) 
						{
							// If FOC Qty exist, it always use base UOM
							AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, DataRowVersion.Current, fromLocation, stockHelper.GetBaseUOM(detailRow["ItemCode"].ToString()), focQty, false);
						}
					}
				}

				// Original quantities are given back for edited lines, unless the location moved,
				// for deleted lines, and for all existing lines when the date changed. After a date change
				// only the net difference remains.
				if (fromLocationModified == false && detailRow.RowState == DataRowState.Modified  || 
					(detailRow.RowState == DataRowState.Deleted || 
					(masterRow.RowState != DataRowState.Added && detailRow.RowState != DataRowState.Added && 
					!masterRow["DocDate"].Equals(masterRow["DocDate", DataRowVersion.Original]))))
				{
					string oriUOM;
					if (detailTable.Columns.Contains("UOM"))
					{
						oriUOM = detailRow["UOM", DataRowVersion.Original].ToString();
					}
					else
					{
						oriUOM = stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString());
					}

					DataRowVersion rowVersion = DataRowVersion.Original;

					// The original quantity is negated to cancel what the saved document already
					// took from the source location.
					decimal oriQty = -Convert.ToDecimal(detailRow["Qty", DataRowVersion.Original]);
					AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, fromLocation, oriUOM, oriQty, convertToBaseUOM);
					if (detailRow.Table.Columns.Contains("FOCQty")) 
					{
						decimal oriFOCQty = -Convert.ToDecimal(detailRow["FOCQty", DataRowVersion.Original]);
						if (oriFOCQty != 0M) 
						{
							// If FOC Qty exist, it always use base UOM
							AddToItemQuantitySummaryTableByDataRow(itemQuantitySummaryTable, detailRow, rowVersion, fromLocation, stockHelper.GetBaseUOM(detailRow["ItemCode", DataRowVersion.Original].ToString()), oriFOCQty, false);
						}
					}
				}
			}
			#endregion

			#region Go through the Summarized Information table

			// Step 2 - Go through the merged information table and delete any inapplicable row 
			//          (always did in reverse) looping since it is to be deleting   			
			for (int i = itemQuantitySummaryTable.Rows.Count - 1; i >= 0; i--) 
			{
				// Reverse index loop for the same reason as the main logic: Delete removes rows
				// added here immediately.
				DataRow itemQuantitySummaryRow = itemQuantitySummaryTable.Rows[i];

				// Same filter as the main logic: stock-controlled, backorder-controlled, and a
				// positive net quantity.
				if (stockHelper.IsStockControlItem(itemQuantitySummaryRow["ItemCode"].ToString()) && 
					IsBackOrderControl(itemQuantitySummaryRow["ItemCode"].ToString()) && 
					Convert.ToDecimal(itemQuantitySummaryRow["Qty"]) > 0) 
				{
					// Step 3 - Get On Hand and Others for this cell
					string itemCode 	= itemQuantitySummaryRow["ItemCode"].ToString();
					string uom 			= itemQuantitySummaryRow["UOM"].ToString();
					string location 	= itemQuantitySummaryRow["Location"].ToString();					
					string batchNo		= itemQuantitySummaryRow["BatchNo"].ToString();

					decimal onHandQty;
					decimal consignmentQty;
					
					if (checkBackOrderUsingQuantityAtDocumentDate)
					{
						if (masterTable != null)
						{
							// The document type is fixed as "ST" for the dated on-hand lookup.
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
					// Unlike the main logic, the fetched consignment quantity is stored as is,
					// with no document share added.
					itemQuantitySummaryRow["ConsignmentQty"] = consignmentQty;

					decimal availableQty = onHandQty;
					if (useAvailableQty) 
					{
						CYDETOR.TelroNex.Stock.StockLevel.StockLevelInfo stockLevelInfo = null;

						if (checkBackOrderUsingQuantityAtDocumentDate)
						{
							stockLevelInfo = CYDETOR.TelroNex.Stock.StockLevel.StockLevel.GetStockLevelByLocationByDate(myDBSetting, itemCode, uom, location, docDate);
						}
						else
						{
							stockLevelInfo = CYDETOR.TelroNex.Stock.StockLevel.StockLevel.GetStockLevelByLocation(myDBSetting, itemCode, uom, location);
						}
						
						
						// The outstanding quantities and reorder level are copied so the form can
						// show them.
						itemQuantitySummaryRow["OutSO"] = stockLevelInfo.OutstandingSOQty;
						itemQuantitySummaryRow["OutPO"] = stockLevelInfo.OutstandingPOQty;
						itemQuantitySummaryRow["OutAO"] = stockLevelInfo.OutstandingAOQty;
						
						itemQuantitySummaryRow["AvailableQty"] = 
							onHandQty - consignmentQty +
							stockLevelInfo.OutstandingPOQty - stockLevelInfo.OutstandingSOQty + stockLevelInfo.OutstandingAOQty;
						itemQuantitySummaryRow["ReOLevel"] = stockLevelInfo.ReOrderLevel;

						availableQty = stockLevelInfo.AvailableQty;
					} 

					// Step 5 - Is it below backorder, start backorder and return to caller that need to start "backorder".
					decimal qty = Convert.ToDecimal(itemQuantitySummaryRow["Qty"]);
					availableQty -= qty;
					availableQty -= consignmentQty;

					// The status helper classifies what remains after the transfer quantity and
					// consignment are taken off.
					StockLevelStatus stockLevelStatus = stockHelper.GetStockLevelStatus(availableQty, itemCode, uom);
					itemQuantitySummaryRow["Status"] = StockHelper.StockLevelStatusToString(stockLevelStatus);
				
					bool eitherBackOrderOrNegativeStock =
						(stockLevelStatus == StockLevelStatus.NegativeStock || stockLevelStatus == StockLevelStatus.Backorder);

					if (stockLevelStatus == StockLevelStatus.Normal || (promptIfBelowReorderLevel && eitherBackOrderOrNegativeStock)) 
					{
						// BalQty shows on hand before the transfer and FinalQty what is left after
						// it.
						itemQuantitySummaryRow["BalQty"] = onHandQty;
						itemQuantitySummaryRow["FinalQty"] = availableQty;
					}
					else
					{
						itemQuantitySummaryRow.Delete();
					}
				} 
				else
				{
					itemQuantitySummaryRow.Delete();
				}
			}
			#endregion 


			// If every row was deleted, the table is empty; the form helper's answer is returned.
			return FormConfirmInvalidItemQty.ValidateInvalidItemQty(myDBSetting, itemQuantitySummaryTable);
		}

		#region "Get Qty Methods"
		
		/// <summary>
		/// Only a stored "F" turns backorder control off; any other stored value counts as on.
		/// </summary>
		private bool IsBackOrderControl(string itemCode) 
		{
			string sqlStatement = "SELECT BackOrderControl FROM Item WHERE ItemCode=?";

			object obj = myDBSetting.ExecuteScalar(sqlStatement, new object[] {itemCode});

			if (obj.ToString() == "F")
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sums StockDtl quantity for one item, UOM, batch and location up to and including the
		/// document date, matching NULL batch or location to an empty string. On any error the
		/// message is shown and -1 is returned, which callers then use as the on-hand quantity.
		/// </summary>
		private decimal GetOnHandQty(string itemCode, string uom, string location, string batchNo, DateTime docDate, string docType, long docKey) 
		{
			// IsNull on the sum gives 0 instead of NULL when no stock rows match, so the parse
			// below gets a number.
			string sqlStatement = "SELECT IsNull(sum(Qty), 0) as BalQty from StockDtl where ItemCode = @ItemCode AND UOM = @UOM AND ";
			sqlStatement += "IsNull(BatchNo, '') = @BatchNo AND IsNull(Location, '') = @Location AND DocDate <= @DocDate ";

			try 
			{
				return decimal.Parse(myDBSetting.ExecuteScalar(sqlStatement, new object[] {new SqlParameter("@ItemCode", itemCode),
					new SqlParameter("@UOM", uom), new SqlParameter("@BatchNo", batchNo), new SqlParameter("@Location", location),
					new SqlParameter("@DocDate", docDate), new SqlParameter("@DocTypeKey", docType + docKey) }).ToString());
			} 
			catch(Exception e) 
			{
				AppMessage.ShowErrorMessage(e.Message);
				return -1M;
			}
		}

		/// <summary>
		/// Totals consignment quantity for one stock cell up to the document date from customer and
		/// supplier consignment documents, counting only headers not cancelled. UNION ALL keeps
		/// both branch totals even when they are equal, and the outer Sum adds them.
		/// </summary>
		private decimal GetConsignmentQty(string itemCode, string uom, string location, string batchNo, DateTime docDate) 
		{
			// This cater to both Sales Consignment and Purchase Consignment.
			string sqlStatement = 
				"SELECT Sum(t.BalQty) from (" + 
				"SELECT IsNull(sum(d.Qty), 0) as BalQty from CSGN h Join CSGNDtl d on h.DocKey = d.DocKey where ";
			sqlStatement += "d.ItemCode = @ItemCode AND ";
			sqlStatement += "d.UOM = @UOM AND ";
			sqlStatement += "IsNull(d.BatchNo, '') = @BatchNo AND ";
			sqlStatement += "IsNull(d.Location, '') = @Location AND ";
			sqlStatement += "h.DocDate <= @DocDate AND ";
			sqlStatement += "h.Cancelled = 'F' ";
			sqlStatement += "UNION ALL SELECT IsNull(sum(d.Qty), 0) as BalQty from SupplierCSGN h Join SupplierCSGNDtl d on h.DocKey = d.DocKey where ";
			sqlStatement += "d.ItemCode = @ItemCode AND ";
			sqlStatement += "d.UOM = @UOM AND ";
			sqlStatement += "IsNull(d.BatchNo, '') = @BatchNo AND ";
			sqlStatement += "IsNull(d.Location, '') = @Location AND ";
			sqlStatement += "h.DocDate <= @DocDate AND ";
			sqlStatement += "h.Cancelled = 'F'";
			sqlStatement += ") as t ";
			
			try 
			{
				// Both parameter sets feed both branches through shared names, so one value of
				// each is enough.
				return decimal.Parse(myDBSetting.ExecuteScalar(sqlStatement, new object[] {new SqlParameter("@ItemCode", itemCode),
					new SqlParameter("@UOM", uom), new SqlParameter("@BatchNo", batchNo), new SqlParameter("@Location", location),
					new SqlParameter("@DocDate", docDate) }).ToString());
			} 
			catch(Exception e) 
			{
				// On failure the error is shown and -1 is returned, which callers use as the
				// consignment quantity.
				AppMessage.ShowErrorMessage(e.Message);
				return -1M;
			}
		}

		#endregion
	}
}
