/*
 * Shows a read-only stock balance grid for a single item code, filled by a StockBalance inquiry.
 * Initialize must be called first. It creates the inquiry object, loads the given item, applies
 * the saved grid layout and number formats, and replaces the designer's group summaries with
 * localized count, quantity and cost totals. Reload queries again only when the item code changes.
 * The Master table of the inquiry result becomes the grid's data source.
 */
namespace CYDETOR.TelroNex.Stock.StockBalance {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;

	using CYDETOR.Application;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.Settings;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.TelroNex.LicenseControl;
	using CYDETOR.Localization;
	using CYDETOR.Data;

	using DevExpress.Data;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;

	public partial class UCStockBalance : DevExpress.XtraEditors.XtraUserControl {
		private DBSetting myDBSetting;
		private string myItemCode;
		private StockBalance myStockBalance;
		private DecimalSetting myDecimalSetting;
		
		public string ToolTipInfo {
			get {
				string result;
				result = Localizer.GetString(UCStockBalanceLocalizedId.ShowMessage_NoItemCode);
				if (0 < myItemCode.Length) {// show item code in tooltip
					result = Localizer.GetString(UCStockBalanceLocalizedId.ShowMessage_ItemCode, myItemCode);
				}
				return result;
			}
		}
		
		public UCStockBalance() {
			InitializeComponent();
			
			myItemCode = string.Empty;
		}
		
		public void Initialize(DBSetting dbSetting, string itemCode) {
			myDBSetting = dbSetting;
			// The inquiry object must exist before Reload runs, because Reload returns early while
			// IsInitialize is false.
			myStockBalance = StockBalance.Create(myDBSetting);
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			Reload(itemCode);
			
			new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			
			InitializeFormControls();
			
			// The designer's group summaries are dropped and rebuilt so that quantity and currency
			// formats come from the database decimal settings.
			gvMaster.GroupSummary.Clear();
			gvMaster.GroupSummary.AddRange(new GridSummaryItem[] {
				new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ItemCode", null,
					Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}")),
				new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Balance", null,
					Localizer.GetString(GridGroupSummaryItemStringId.Quantity, myDecimalSetting.GetQuantityFormatString(0))),
				new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalCost", null,
					Localizer.GetString(GridGroupSummaryItemStringId.TotalCost, myDecimalSetting.GetCurrencyFormatString(0))),
			});

			// With multi-UOM enabled, the Balance column shows two extra decimal places.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable) {
				ColumnViewUtils.SetExtraDecimal(2, new GridColumn[] { this.colBalance1 });
			}
		}
		
		private void InitializeFormControls() {
			FormControlUtil fileControlUtil = new FormControlUtil(myDBSetting, false);
			fileControlUtil.AddField("Balance", "Quantity");
			fileControlUtil.AddField("TotalCost", "Cost");
			fileControlUtil.AddField("AverageCost", "Cost");
			fileControlUtil.InitControls(this);			
		}

		public bool IsInitialize {
			get {
				return myStockBalance != null;
			}
		}

		/// <summary>
		/// Clearing the remembered code makes the next Reload query even for the same item.
		/// </summary>
		public void SetFilterToBlank() {
			myItemCode = string.Empty;
		}
		
		public void Reload(string itemCode) {
			if (!IsInitialize) { return; }
			// Repeated calls with an unchanged code do nothing. For example, Reload("A1") twice
			// runs one inquiry.
			if (itemCode == myItemCode) { return; }
			myItemCode = itemCode;
			
			try {
				// Only the item filter is active, as a text match on the code. The location, group
				// and type filters are set to None.
				Filter itemFilter = new Filter("A", "ItemCode", Localizer.GetString(ItemStringId.StockItem), FilterControlType.Item);
				itemFilter.Type = FilterType.Text;
				itemFilter.Add(myItemCode);
				Filter locationFilter = new Filter("A", "Location", Localizer.GetString(ItemStringId.Location), FilterControlType.Location);
				Filter itemGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(ItemStringId.StockGroup), FilterControlType.ItemGroup);
				Filter itemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(ItemStringId.ItemType), FilterControlType.ItemType);
				locationFilter.Type = FilterType.None;
				itemGroupFilter.Type = FilterType.None;
				itemTypeFilter.Type = FilterType.None;
				
				gctrReport.DataSource = null;
				
				// Runs as of today, keeping zero-balance rows, multiple UOMs and all batches.
				myStockBalance.Inquire(DateTime.Today, locationFilter, itemFilter, itemGroupFilter, itemTypeFilter, true, true, ZeroBalanceOptions.ShowAllRecords, ShowUOMOption.ShowMultiUOM , BatchOptions.PrintAllBatch);
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
				// On a data error the grid stays detached, and the code is reset so that retrying
				// the same item queries again.
				myItemCode = string.Empty;
				return;
			}
			gctrReport.DataSource = myStockBalance.ResultDataSet.Tables["Master"];
		}
	}
}
