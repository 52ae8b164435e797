/*
 * Implements a single-instance report window for item profit margins. The user sets criteria in
 * either a basic or an advanced panel, and an inquiry fills a master grid (gvbalance, one row per
 * item) and its detail level (gvsummary, document lines); the same criteria then drive preview,
 * print and report design. All criteria live in one ItemProfitMarginFormHelper created in the
 * constructor: the form copies control values into its Criteria object before each inquiry, mode
 * switch or dialog, and writes them back from it on start-up. Module switches (multi-UOM,
 * multi-location, batch number) decide which options and columns show and which of eight fixed
 * layouts the advanced panel uses. Scripts hook in through OnFormInitialize on load and
 * OnFormInquiry after each inquiry, and footer ratios are derived from the totals of other
 * columns.
 */
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using System.Data;
using CYDETOR.Utils;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.ItemProfitMargin
{
	/// <summary>
	/// Holds two criteria panels, panelCriteria for advanced mode and pnCriteriaBasic for basic
	/// mode, and shows only one at a time. Criteria.AdvancedOptions says which is active, so every
	/// member that touches dates or the item selector branches on that flag.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormItemProfitMargin : DevExpress.XtraEditors.XtraForm
	{
		#region "Delegate Methods"
		/// <summary>
		/// Replaces four footer values of gvbalance at the Finalize step with ratios built from
		/// other footer values, formatted as text with the decimal settings. Only total (footer)
		/// summaries are touched; group summaries pass through unchanged. Each branch reads other
		/// columns' SummaryItem.SummaryValue, so those columns must keep a footer summary for the
		/// ratios to appear.
		/// </summary>
		private void gvbalance_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
		{
			// Margin is profit over sales. With a LocalSubtotal total of 200 and a LocalProfit
			// total of 50, 50 / 200 * 100 = 25, shown as "25.00" when PercentDecimal is 2. A zero
			// or missing subtotal leaves the grid's own value in place, which avoids dividing by
			// zero.
			if (e.Item == colLocalMargin.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize && e.IsTotalSummary)
			{
				if (colLocalSubtotal.SummaryItem.SummaryValue != null)
				{
					decimal total = CYDETOR.Data.Convert.ToDecimal(colLocalSubtotal.SummaryItem.SummaryValue);
					if (total != 0.0M)
					{
						decimal localProfit = 0.0M;
						// A missing profit total counts as zero, so the margin then shows 0
						// instead of being skipped.
						if (colLocalProfit.SummaryItem.SummaryValue != null) localProfit = CYDETOR.Data.Convert.ToDecimal(colLocalProfit.SummaryItem.SummaryValue);

						decimal value = localProfit / total * 100.0M;
						e.TotalValue = value.ToString("n" + myDecimalSetting.PercentDecimal);
					}
				}
			}
			 
			// Average selling price per unit: a LocalSubtotal total of 200 over a Qty total of 40
			// gives 5, formatted with SalesPriceDecimal. When the quantity total is zero the
			// footer is set to 0 instead of being left alone.
			if (e.Item == colLocalAverageSubtotal.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize && e.IsTotalSummary)
			{
				if (colQty.SummaryItem.SummaryValue != null)
				{
					decimal total = CYDETOR.Data.Convert.ToDecimal(colQty.SummaryItem.SummaryValue);
					if (total != 0.0M)
					{
						decimal localSubtotal = 0.0M; ;
						if (colLocalSubtotal.SummaryItem.SummaryValue != null) 
							localSubtotal = CYDETOR.Data.Convert.ToDecimal(colLocalSubtotal.SummaryItem.SummaryValue);
							
						decimal value = localSubtotal / total; 
						e.TotalValue = value.ToString("n" + myDecimalSetting.SalesPriceDecimal);
					}
					else e.TotalValue = 0;
				}
			}

			// Average cost per unit, built the same way as the average subtotal: a LocalTotalCost
			// total of 120 over a Qty total of 40 gives 3.
			if (e.Item == colLocalAverageTotalCost.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize && e.IsTotalSummary)
			{
				if (colQty.SummaryItem.SummaryValue != null)
				{
					decimal total = CYDETOR.Data.Convert.ToDecimal(colQty.SummaryItem.SummaryValue);
					if (total != 0.0M)
					{
						decimal localCost = 0.0M; ;
						if (colLocalTotalCost.SummaryItem.SummaryValue != null) 
							localCost = CYDETOR.Data.Convert.ToDecimal(colLocalTotalCost.SummaryItem.SummaryValue);
							
						decimal value = localCost / total;
						e.TotalValue = value.ToString("n" + myDecimalSetting.SalesPriceDecimal);
					}
					else e.TotalValue = 0;
				}
			}

			// Markup is profit over cost, not over sales. A profit of 50 on a cost of 150 gives 50
			// / 150 * 100 = 33.33 with two percent decimals, while the margin for the same rows
			// with subtotal 200 is 25. A zero or missing cost leaves the footer untouched.
			if (e.Item == colLocalMarkup.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize && e.IsTotalSummary)
			{
				if (colLocalTotalCost.SummaryItem.SummaryValue != null)
				{
					decimal localCost = CYDETOR.Data.Convert.ToDecimal(colLocalTotalCost.SummaryItem.SummaryValue);
					if (localCost != 0.0M)
					{
						decimal localProfit = 0.0M;
						if (colLocalProfit.SummaryItem.SummaryValue != null) 
							localProfit = CYDETOR.Data.Convert.ToDecimal(colLocalProfit.SummaryItem.SummaryValue);
							
						decimal value = localProfit / localCost * 100.0M;
						e.TotalValue = value.ToString("n" + myDecimalSetting.PercentDecimal); 
					}
				}
			}
		}

		/// <summary>
		/// Reloads the lookup lists of the advanced-panel selectors every time the window is
		/// activated, so they show current data whenever the user returns to it.
		/// </summary>
		private void FormItemProfitMargin_Activated(object sender, EventArgs e)
		{
			ucItemSelector1.RefreshLookupEditBuilder();
			ucItemGroupSelector1.RefreshLookupEditBuilder();
			ucItemTypeSelector1.RefreshLookupEditBuilder();
			ucLocationSelector1.RefreshLookupEditBuilder();
			ucSalesAgentSelector1.RefreshLookupEditBuilder();
		}

		/// <summary>
		/// Decides whether the right-click report menu opens and whether its open-document entry
		/// shows. Only popupMenuReport is handled here; any other menu passes through untouched.
		/// </summary>
		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
		{
			if (e.Menu != popupMenuReport) return;

			// Users without the drill-down right never see this menu, which matches the same right
			// check in gvsummary_DoubleClick.
			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				e.Cancel = true;
				return;
			}

			// g starts as an empty view and is passed by reference, so after the hit test it can
			// be compared with gvbalance to tell which view lies under the mouse. A null hit info
			// cancels the menu.
			DevExpress.XtraGrid.Views.Grid.GridView g = new DevExpress.XtraGrid.Views.Grid.GridView();
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gctrReport, ref g);

			if (hitInfo == null)
			{
				e.Cancel = true;
			}
			else
			{
				// A data row in any view other than the main gvbalance view shows the open-document
				// item. Blank grid area shows the menu with that item hidden. Column and group
				// panels suppress the menu.
				if (hitInfo.InRow && g != gvbalance)
				{
					barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
				}
				else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
				{
					barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		private void barbtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GoToDocument();
		}

		private void GoToDocument()
		{
			// Reads from whichever view has focus, so after drilling into a detail row the detail
			// view's row is the one used; that row must carry DocType and DocKey columns. With no
			// focused data row, nothing opens.
			DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReport.FocusedView;
			DataRow dr = view.GetDataRow(view.FocusedRowHandle);
			if (dr != null)
			{
				string docType = dr["DocType"].ToString();

				// DocKey is converted to a long before DocumentDispatcher.Open, which receives the
				// type text and key together with the database setting.
				long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		/* Details Table Event Handler */
		private void gvsummary_DoubleClick(object sender, EventArgs e)
		{
			// Ignores a double-click unless the last press was a left click, as tracked by
			// myMouseDownHelper, which the constructor binds to gvsummary. Right-clicks select
			// rows in that view and must not open documents.
			if (!myMouseDownHelper.IsLeftMouseDown) return;

			// sender is the view that was double-clicked, so the hit test runs on that view.
			// Clicks on headers, footers or empty space do nothing.
			DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(view);
			if (hitInfo.InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}
		}

		private void gvsummary_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// The open-document entry is enabled only while the view raising the event has rows;
			// the null check guards against the bar item field not being set.
			bool available = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;
			if (barbtnViewSourceDocument != null)
			{
				barbtnViewSourceDocument.Enabled = available;
			} 
		}

		/// <summary>
		/// Grouping by Location needs the Location column, so choosing that option while Show
		/// Location is unchecked shows a message and falls back to ItemGroup. Setting SelectedIndex
		/// here raises this handler again, but the new index no longer matches Location, so it
		/// stops there.
		/// </summary>
		private void colEditGroupBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (colEditGroupBy.SelectedIndex == (int)ItemProfitMarginGroupByOption.Location && !chkedtShowLocation.Checked)
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_SelectShowLocation));
				colEditGroupBy.SelectedIndex = (int)ItemProfitMarginGroupByOption.ItemGroup;
			}
		}

		/// <summary>
		/// Enforces the same rule from the other side: unchecking Show Location while grouped by
		/// Location moves the grouping back to ItemGroup with the same message.
		/// </summary>
		private void chkedtShowLocation_CheckedChanged(object sender, EventArgs e)
		{
			if (colEditGroupBy.SelectedIndex == (int)ItemProfitMarginGroupByOption.Location && !chkedtShowLocation.Checked)
			{
				AppMessage.ShowInformationMessage(Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_SelectShowLocation));
				colEditGroupBy.SelectedIndex = (int)ItemProfitMarginGroupByOption.ItemGroup;
			}
		}
		#endregion

		#region "Private Variables"
		/// <summary>
		/// Supplies PercentDecimal and SalesPriceDecimal for the footer text built in
		/// gvbalance_CustomSummaryCalculate.
		/// </summary>
		protected DecimalSetting myDecimalSetting;
		/// <summary>
		/// Provides the access-right checks (drill-down, preview, print, report design), the login
		/// user ID for activity logging and the main location used by the location lock.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		private System.ComponentModel.IContainer components;

		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Owns Criteria, the result data set and table, the report options and the saved settings.
		/// It is set in the constructor and cleared in FormClosed.
		/// </summary>
		private ItemProfitMarginFormHelper myFormHelper = null;
		/// <summary>
		/// Records whether the last press on gvsummary was a left click; gvsummary_DoubleClick
		/// reads it.
		/// </summary>
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper = null;
		 
		/// <summary>
		/// Script object for this report, used to raise OnFormInitialize and OnFormInquiry.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		/// <summary>
		/// Set by RefreshDesignReport from the system option that limits users to their own
		/// location, and passed to FormAdvOptions when that dialog opens.
		/// </summary>
		private bool myFilterByLocation;

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraTab.XtraTabPage tabCriteria;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panelMiddle;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraGrid.Views.Grid.GridView gvbalance;
		private DevExpress.XtraGrid.Views.Grid.GridView gvsummary;
		private DevExpress.XtraEditors.ComboBoxEdit colEditGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit colEditSortBy;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCodeDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colQty;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAverageSubtotal;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAverageTotalCost;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesAgentDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colArea;
		private DevExpress.XtraGrid.Columns.GridColumn colAreaCodeDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorTypeDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colSubtotal1;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colProfit1;
		private DevExpress.XtraGrid.Columns.GridColumn colMargin1;
		private DevExpress.XtraGrid.Columns.GridColumn colAverageSubtotal1;
		private DevExpress.XtraGrid.Columns.GridColumn colAverageTotalCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalTotalCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalProfit1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMargin1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAverageSubtotal1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalAverageTotalCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colQty1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalSubtotal;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.ComboBoxEdit colUOMOption;
		private DevExpress.XtraTab.XtraTabPage tabResult;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barReportOptions;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private DevExpress.XtraEditors.ComboBoxEdit cbBatchNo;
		private DevExpress.XtraEditors.PanelControl pnBatch;
		private DevExpress.XtraEditors.PanelControl pnLocation;
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblBatch;
		private DevExpress.XtraEditors.GroupControl gbReport;
		private DevExpress.XtraEditors.CheckEdit chkedtBatchNo;
		private DevExpress.XtraEditors.CheckEdit chkedtShowLocation;
		private System.Windows.Forms.Label lblUOM;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private DevExpress.XtraBars.PopupMenu popupMenuReport;
		private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDocument;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCodeDesc2;
		private DevExpress.XtraEditors.ComboBoxEdit cbCancelledOption;
		private System.Windows.Forms.Label lblCancelled;
		private DevExpress.XtraEditors.PanelControl pnItemActiveOption;
		private System.Windows.Forms.Label lblItemActiveOption;
		private DevExpress.XtraEditors.CheckEdit chkedtActiveItem;
		private DevExpress.XtraEditors.CheckEdit chkedtInactiveItem;
		private DevExpress.XtraEditors.PanelControl pnCancelled;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.PanelControl pnCriteriaBasic;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector2;
		private DevExpress.XtraEditors.SimpleButton sbtnAdvOptions;
		private DevExpress.XtraEditors.DateEdit dateEditTo2;
		private DevExpress.XtraEditors.DateEdit dateEditFrom2;
		private DevExpress.XtraBars.BarButtonItem barbtnAdvancedFilter;
		private DevExpress.XtraEditors.PanelControl pnOptionBottom;
		/// <summary>
		/// myFromDateEdit and myToDateEdit are never placed on the form. They point at the active
		/// date pair (dateEditFrom/To in advanced mode, dateEditFrom2/To2 in basic mode), and
		/// sbtnInquiry_Click validates through them.
		/// </summary>
		private DevExpress.XtraEditors.DateEdit myFromDateEdit;
		private DevExpress.XtraEditors.DateEdit myToDateEdit;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private DevExpress.XtraGrid.Columns.GridColumn colUserUOM;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label11;
		private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
		private DevExpress.XtraGrid.Columns.GridColumn colStandardPrice;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.PanelControl pnStockControlOption;
		private DevExpress.XtraEditors.CheckEdit chkedtNonStockControl;
		private DevExpress.XtraEditors.CheckEdit chkedtStockControl;
		private System.Windows.Forms.Label label12;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMarkup1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalMarkup;
		private DevExpress.XtraGrid.Columns.GridColumn colMarkup1;
		#endregion

		#region "Public properties"
		/// <summary>
		/// Exposes the shared helper, so a caller reads and changes the same Criteria the form
		/// uses.
		/// </summary>
		public ItemProfitMarginFormHelper ItemProfitMarginHelper
		{
			get { return myFormHelper; }
		}

		public DevExpress.XtraEditors.PanelControl PanelCriteria
		{
			get { return panelCriteria; }
		}

		public DevExpress.XtraEditors.PanelControl PanelButtons
		{
			get { return panelButtons; }
		}

		public DevExpress.XtraTab.XtraTabControl TabControl
		{
			get { return tabControl1; }
		}

		/// <summary>
		/// Returns the item selector of the visible panel: ucItemSelector1 in advanced mode,
		/// ucItemSelector2 in basic mode. Both are bound to the same Criteria.ItemFilter.
		/// </summary>
		public CYDETOR.TelroNex.FilterUI.UCItemSelector ItemSelector
		{
			get
			{
				if (myFormHelper.Criteria.AdvancedOptions)
				{
					return ucItemSelector1;
				}
				return ucItemSelector2;
			}
		}

		public CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ItemGroupSelector
		{
			get { return ucItemGroupSelector1; }
		}

		public CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ItemTypeSelector
		{
			get { return ucItemTypeSelector1; }
		}

		public CYDETOR.TelroNex.FilterUI.UCLocationSelector LocationSelector
		{
			get { return ucLocationSelector1; }
		}

		public CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector SalesAgentSelector
		{
			get { return ucSalesAgentSelector1; }
		}

		public DevExpress.XtraEditors.ComboBoxEdit BatchNoOptionComboBoxEdit
		{
			get { return cbBatchNo; }
		}

		public DevExpress.XtraEditors.ComboBoxEdit CancelStatusComboBoxEdit
		{
			get { return cbCancelledOption; }
		}

		public DevExpress.XtraEditors.CheckEdit PrintActiveItemCheckEdit
		{
			get { return chkedtActiveItem; }
		}

		public DevExpress.XtraEditors.CheckEdit PrintInactiveItemCheckEdit
		{
			get { return chkedtInactiveItem; }
		}

		public DevExpress.XtraEditors.CheckEdit PrintStockControlCheckEdit
		{
			get { return chkedtStockControl; }
		}

		public DevExpress.XtraEditors.CheckEdit PrintNonStockControlCheckEdit
		{
			get { return chkedtNonStockControl; }
		}
		#endregion
		 
		#region "Call by script"
		/// <summary>
		/// Lets scripts run an inquiry exactly as a button click would, including all its
		/// validation. Nothing happens while the button is disabled.
		/// </summary>
		public void Inquiry()
		{
            if (sbtnInquiry.Enabled)
            {
			    sbtnInquiry.PerformClick();
            }
		}
		#endregion

		#region "Constructor"
		/// <summary>
		/// Builds the controls, loads per-database settings and the helper, fills every option
		/// combo from its enum before any index is set, applies defaults and then the saved
		/// criteria, and finally wires grid helpers, access-right listening and logging. Combo
		/// items are added in enum order, which is what lets SaveCriteria cast SelectedIndex
		/// straight back to each enum.
		/// </summary>
		public FormItemProfitMargin(DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myFormHelper = ItemProfitMarginFormHelper.Create(myDBSetting);

			cbBatchNo.Properties.Items.Clear();
			cbBatchNo.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(PrintBatchOption)));

			cbCancelledOption.Properties.Items.Clear();
			cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));

			colUOMOption.Properties.Items.Clear();
			colUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));

			colEditGroupBy.Properties.Items.Clear();
			colEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ItemProfitMarginGroupByOption)));

			colEditSortBy.Properties.Items.Clear();
			colEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ListingSortByOption)));

			// These defaults are set before the saved criteria are applied, and InitializeSettings
			// overwrites most of them. Cancelled documents start excluded through NotCancelled.
			cbBatchNo.SelectedIndex = 0;
			cbCancelledOption.SelectedIndex = (int)CancelledDocumentOption.NotCancelled;
			colUOMOption.SelectedIndex = 0;
			colEditGroupBy.SelectedIndex = 0;
			colEditSortBy.SelectedIndex = 0;
			 
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ItemProfitMargin");
			  
			previewButton1.ReportType = "Item Profit Margin";
			previewButton1.SetDBSetting(myDBSetting);
			printButton1.ReportType = "Item Profit Margin";
			printButton1.SetDBSetting(myDBSetting);

			// Both date pairs default to the first of the current month through today; opened on
			// the 17th, the range is the 1st to the 17th. These values, not any saved range, reach
			// Criteria through GetDateTime in InitializeSettings.
			DateTime now = DateTime.Today;
			DateTime startPeriod = new DateTime(now.Year, now.Month, 1);
			dateEditFrom.DateTime = startPeriod;
			dateEditTo.DateTime = now;       

			dateEditFrom2.DateTime = startPeriod;
			dateEditTo2.DateTime = now;

			// Report design stays disabled until an inquiry has produced data; sbtnInquiry_Click
			// enables it.
			barBtnDesignReport.Enabled = false;

			// InitializeUserControls needs the helper created above, because it reads
			// Criteria.AdvancedOptions to pick the visible panel and the active date pair, and
			// binds the selectors to the Criteria filters.
			InitializeUserControls();
			InitializeSettings();
			InitializeFormControl();

			// Each view gets its own saved-layout handler, keyed by this form's Name.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvbalance);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvsummary);

			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvsummary);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvbalance);
			
			// The mouse-down helper and right-click row selection are attached only to gvsummary,
			// the detail level where a double-click opens documents.
			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvsummary);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvsummary);
			
			// Applied once here and again whenever access rights change; the listener is
			// registered with this form as its owner.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Item_Profit_Margin_Repor.htm");

			// Records in the activity stream that the window was opened, with the login user ID.
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemProfitMarginStringId.OpenedItemProfitMarginWindow, myUserAuthentication.LoginUserID), ""); 
		}

		/// <summary>
		/// Shows one criteria panel according to the saved AdvancedOptions flag, captions the
		/// toolbar entry with the other mode's name, and points myFromDateEdit/myToDateEdit at the
		/// matching pair. All selectors of both panels are then bound to the same Criteria filter
		/// objects, so the item filter is shared between modes.
		/// </summary>
		private void InitializeUserControls()
		{
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ItemProfitMarginStringId.Code_BasicOptions);
				panelCriteria.Visible = true;
				pnCriteriaBasic.Visible = false;
                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;
			}
			else
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ItemProfitMarginStringId.Code_AdvancedOptions);
				panelCriteria.Visible = false;
				pnCriteriaBasic.Visible = true;
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;
			}

			ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
			ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
			ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
			ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);

			ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
		}
		/// <summary>
		/// Copies saved criteria into the controls. Combo indexes are taken from enum values, which
		/// relies on the combo items being in the enum order set up in the constructor.
		/// </summary>
		private void InitializeSettings()
		{
			//panelCriteria
			chkedtBatchNo.Checked = myFormHelper.Criteria.BatchNo;
			chkedtShowLocation.Checked = myFormHelper.Criteria.ShowLocation;

			chkedtActiveItem.Checked = myFormHelper.Criteria.ActiveItem;
			chkedtInactiveItem.Checked = myFormHelper.Criteria.InactiveItem;

			colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.DetailSorting;
			colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;

			chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;

			chkedtStockControl.Checked = myFormHelper.Criteria.StockControl;
			chkedtNonStockControl.Checked = myFormHelper.Criteria.NonStockControl;

			// The direction is reversed here: the default dates just placed in the editors are
			// written into Criteria, replacing any saved range.
			GetDateTime(); 

			//Module Feature
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
			{
				colUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
			}
			else
			{
				colUOMOption.SelectedIndex = 0;
			}

			// Applies the same rule to the batch option when the batch-number module is off.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
			{
				cbBatchNo.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
			}
			else
			{
				cbBatchNo.SelectedIndex = 0;
			}


			//Multi Location Feature
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BatchNo.Enable)
			{
				chkedtBatchNo.Visible = true;
			}
			else
			{
				chkedtBatchNo.Visible = false;
			}

			// Shows the Show Location check box only when multi-location stock is enabled.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
				chkedtShowLocation.Visible = true;
			}
			else
			{
				chkedtShowLocation.Visible = false;
			}

			// With multi-location on, the location filter starts with no filter each time the
			// window opens. RefreshDesignReport, called later in the constructor, can then narrow
			// it to the user's main location.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiLocationStock.Enable)
			{
				myFormHelper.Criteria.LocationFilter.Type = FilterType.None;
			}
		}

		/// <summary>
		/// Writes the active date pair into Criteria and drops any time part with .Date, so a To
		/// value at 15:30 is stored as midnight of that day.
		/// </summary>
		private void GetDateTime()
		{
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
				myFormHelper.Criteria.EndDate = dateEditTo.DateTime.Date;
			}
			else
			{
				myFormHelper.Criteria.FromDate = dateEditFrom2.DateTime.Date;
				myFormHelper.Criteria.EndDate = dateEditTo2.DateTime.Date;
			}
		}

		/// <summary>
		/// Tells the shared formatting utility which display kind (Currency, Percent, Quantity,
		/// Date, Price) belongs to each data field name, then applies these to this form's
		/// controls.
		/// </summary>
		private void InitializeFormControl()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil util = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);

			util.AddField("Subtotal", "Currency");
			util.AddField("TotalCost", "Currency");
			util.AddField("Profit", "Currency");
			util.AddField("Margin", "Percent");
            util.AddField("Markup", "Percent");

			util.AddField("LocalSubtotal", "Currency");
			util.AddField("LocalTotalCost", "Currency");
			util.AddField("LocalProfit", "Currency");
			util.AddField("LocalMargin", "Percent");
            util.AddField("LocalMarkup", "Percent");

			util.AddField("AverageSubtotal", "Currency");
			util.AddField("AverageTotalCost", "Currency");
			util.AddField("LocalAverageSubtotal", "Currency");
			util.AddField("LocalAverageTotalCost", "Currency");
			util.AddField("Qty", "Quantity");
			util.AddField("LocalQty", "Quantity");
			util.AddField("Discount", "Currency");
			util.AddField("CurrencyRate", "Currency");

			util.AddField("DocDate", "Date");
			util.AddField("Price", "Price");

			util.InitControls(this);
		}
		#endregion

		#region "ToolBar Button Event Handler"
		/// <summary>
		/// Shows or hides the criteria panel of the current mode and relabels the button to match.
		/// F6 triggers it from the key handler, and the other mode's panel is left as it is.
		/// </summary>
		private void sbtnToggleOption_Click(object sender, EventArgs e)
		{
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				panelCriteria.Visible = !panelCriteria.Visible;
				if (panelCriteria.Visible)
				{
					sbtnToggleOptions.Text = Localizer.GetString(ItemProfitMarginStringId.Code_HideOptions);
				}
				else
				{
					sbtnToggleOptions.Text = Localizer.GetString(ItemProfitMarginStringId.Code_ShowOptions);
				}
			}
			else
			{
				pnCriteriaBasic.Visible = !pnCriteriaBasic.Visible;
				if (pnCriteriaBasic.Visible)
				{
					sbtnToggleOptions.Text = Localizer.GetString(ItemProfitMarginStringId.Code_HideOptions);
				}
				else
				{
					sbtnToggleOptions.Text = Localizer.GetString(ItemProfitMarginStringId.Code_ShowOptions);
				}
			}
		}

		private void gvReport_Layout(object sender, EventArgs e)
		{
			ToggleGridButtons();
		}
		private void ToggleGridButtons()
		{
			sbtnToggleOptions.Visible = gvbalance.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
			previewButton1.Visible = sbtnToggleOptions.Visible;
		}

		/// <summary>
		/// Validates the active date range and the option check boxes, saves all criteria, runs the
		/// query through the helper, binds the result, lets scripts adjust it and then enables the
		/// output buttons. Each failed check shows a message, focuses the offending control and
		/// returns before anything is saved or queried.
		/// </summary>
		private void sbtnInquiry_Click(object sender, EventArgs e)
		{
			Cursor LastCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Make sure its a valid date time value
			if (myFromDateEdit.EditValue == System.DBNull.Value)
			{
				myFromDateEdit.EditValue = null;
			}

			if (myToDateEdit.EditValue == System.DBNull.Value)
			{
				myToDateEdit.EditValue = null;
			}

			// The From date may not come before the fiscal year's actual data start date. An
			// earlier From date is replaced with exactly that start date and the inquiry stops, so
			// the user must click again to run it.
			DateTime minValue = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			if (myFromDateEdit.DateTime < minValue)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_FromDateEqualOrLarger,
												minValue.ToLongDateString()));
				myFromDateEdit.DateTime = minValue;
				myFromDateEdit.Focus();
				return;
			}

 
			// An empty To date skips this check; otherwise a From date later than the To date is
			// rejected.
			if (myToDateEdit.EditValue != null && myFromDateEdit.DateTime > myToDateEdit.DateTime)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_FromDateLargerThanToDate));
				myFromDateEdit.Focus();
				return;
			}
			
			//Begin Check
			if (!chkedtActiveItem.Checked && !chkedtInactiveItem.Checked)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseItemType));
				chkedtActiveItem.Focus();
				return;
			}

			if (!chkedtStockControl.Checked && !chkedtNonStockControl.Checked)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(ItemProfitMarginStringId.ErrorMessage_ChooseStockControlOption));
				chkedtStockControl.Focus();
				return;
			}

			// Criteria must hold every control value before the helper's ReportOptions and Inquire
			// run, so SaveCriteria comes first.
			SaveCriteria();

			myFormHelper.ReportOptions();
			// The helper also receives the active mode's date editors themselves, not only the
			// dates stored in Criteria.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				myFormHelper.Inquire(dateEditFrom, dateEditTo);
			}
			else
			{
				myFormHelper.Inquire(dateEditFrom2, dateEditTo2);
			}

			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemProfitMarginStringId.InquiredItemProfitMargin, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText); 

			// The grid is bound to the helper's result table, while the script event gets the
			// whole data set, whose tables FormInquiryEventArgs exposes by name.
			gctrReport.DataSource = myFormHelper.dtblItemProfitMargin;
 
			FormInquiryEventArgs e1 = new FormInquiryEventArgs(this, myFormHelper.dsItemProfitMargin);
			// The script handler is looked up by name with the signature (object,
			// FormInquiryEventArgs).
			myScriptObject.RunMethod("OnFormInquiry", new Type[] {typeof(object), e1.GetType()}, new object[] { this, e1 });

			 //View Details
			this.gctrReport.ForceInitialize();
			gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvsummary); 
			 

			// The output buttons and the options toggle stay disabled until the first inquiry gets
			// this far.
			printButton1.Enabled = true;
			barBtnDesignReport.Enabled = true;
			previewButton1.Enabled = true;
			sbtnToggleOptions.Enabled = true;
			 
			// Shows the readable criteria text on the Criteria tab, one array entry per line.
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

			// Shows or hides the location and batch columns according to the check boxes as saved
			// for this inquiry.
			VisibleColumn();

			Cursor.Current = LastCursor;			 
		}

		/// <summary>
		/// Copies every option control into Criteria, the reverse of InitializeSettings. Enum
		/// values are cast from SelectedIndex, so each combo's item order must match its enum. It
		/// runs before an inquiry, before a mode switch and before the advanced-options dialog
		/// opens.
		/// </summary>
		private void SaveCriteria()
		{
			myFormHelper.Criteria.GroupBy = (ItemProfitMarginGroupByOption)colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.DetailSorting = (ListingSortByOption)colEditSortBy.SelectedIndex;

			myFormHelper.Criteria.BatchNo = chkedtBatchNo.Checked;
			myFormHelper.Criteria.ShowLocation = chkedtShowLocation.Checked;
			myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;

			myFormHelper.Criteria.ActiveItem = chkedtActiveItem.Checked;
			myFormHelper.Criteria.InactiveItem = chkedtInactiveItem.Checked;

			myFormHelper.Criteria.StockControl = chkedtStockControl.Checked;
			myFormHelper.Criteria.NonStockControl = chkedtNonStockControl.Checked;

			GetDateTime();
			 
			myFormHelper.Criteria.UOMOption = (ShowUOMOption)colUOMOption.SelectedIndex;
			myFormHelper.Criteria.BatchOption = (PrintBatchOption)cbBatchNo.SelectedIndex;
			myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
		}

		private void sbtnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myFormHelper.Criteria.GroupBy = (ItemProfitMarginGroupByOption)colEditGroupBy.SelectedIndex;
			myFormHelper.Criteria.DetailSorting = (ListingSortByOption)colEditSortBy.SelectedIndex;
			myFormHelper.DesignReport();
		}

		/// <summary>
		/// Keeps the detail grid sorted by exactly one key: document number when that option is
		/// picked, document date for any other choice. Criteria is updated at once, so preview and
		/// print use the choice even without a new inquiry.
		/// </summary>
		private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			myFormHelper.Criteria.DetailSorting = (ListingSortByOption)colEditSortBy.SelectedIndex;
			if (colEditSortBy.SelectedIndex == (int)ListingSortByOption.DocumentNo)
			{
				gvsummary.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				gvsummary.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
			}
			else
			{
				gvsummary.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
				gvsummary.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			}
		}
		#endregion

		#region "Form Event Handler"
		/// <summary>
		/// Shows or hides options and master-grid columns for the multi-UOM, multi-location and
		/// batch-number modules, then lays out the advanced panel for the current combination. It
		/// runs on load, after each module change through InvokeModuleFeature, and on switching to
		/// advanced mode.
		/// </summary>
		private void SetModuleFeature()
		{
			gbOther.Visible = true;
			ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			//Multi UOM
			if (!controller.MultiUOM.Enable)
			{
				colUOMOption.Visible = false;
				lblUOM.Visible = false;
				pnOptionBottom.Visible = false;

				// VisibleIndex -1 hides the column, and ShowInCustomizationForm false keeps it out
				// of the column chooser, so the user cannot bring it back from there.
				colUOM.VisibleIndex = -1;
				colUOM.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				colUOMOption.Visible = true;
				lblUOM.Visible = true;
				pnOptionBottom.Visible = true;

				colUOM.VisibleIndex = 6;
				colUOM.OptionsColumn.ShowInCustomizationForm = true;
			}

			//Multi Location Stock
			if (!controller.MultiLocationStock.Enable)
			{
				ucLocationSelector1.Visible = false;
				lblLocation.Visible = false;
				chkedtShowLocation.Visible = false;
				pnLocation.Visible = false;

				colLocation.VisibleIndex = -1;
				colLocation.OptionsColumn.ShowInCustomizationForm = false;

				// With multi-location off, a Location grouping falls back to ItemGroup before the
				// Location entry is removed from the list.
				if (colEditGroupBy.SelectedIndex == (int)ItemProfitMarginGroupByOption.Location)
				{
					colEditGroupBy.SelectedIndex = (int)ItemProfitMarginGroupByOption.ItemGroup;
				}
				// List entries are matched by their localized text, so this check and the removal
				// rely on Localizer returning the same string each time.
				if ((colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ItemProfitMarginGroupByOption.Location)))
						&& (!controller.MultiLocationStock.Enable))
				{
					colEditGroupBy.Properties.Items.BeginUpdate();
					colEditGroupBy.Properties.Items.Remove(Localizer.GetString(ItemProfitMarginGroupByOption.Location));
					colEditGroupBy.Properties.Items.EndUpdate();
				}
			}
			else
			{
				ucLocationSelector1.Visible = true;
				lblLocation.Visible = true;
				chkedtShowLocation.Visible = true;
				pnLocation.Visible = true;

				colLocation.VisibleIndex = 4;
				colLocation.OptionsColumn.ShowInCustomizationForm = true;

				// When the module is on again, the Location entry is inserted at the index equal
				// to its enum value, which keeps list positions aligned with the enum for
				// SaveCriteria.
				if ((!colEditGroupBy.Properties.Items.Contains(Localizer.GetString(ItemProfitMarginGroupByOption.Location)))
					&& (controller.MultiLocationStock.Enable))
				{
					colEditGroupBy.Properties.Items.BeginUpdate();
					colEditGroupBy.Properties.Items.Insert((int)ItemProfitMarginGroupByOption.Location, Localizer.GetString(ItemProfitMarginGroupByOption.Location));
					colEditGroupBy.Properties.Items.EndUpdate();
				}
			}

			//BatchNo
			if (!controller.BatchNo.Enable)
			{
				cbBatchNo.Visible = false;
				lblBatch.Visible = false;
				chkedtBatchNo.Visible = false;
				pnBatch.Visible = false;

				colBatchNo.VisibleIndex = -1;
				colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				cbBatchNo.Visible = true;
				lblBatch.Visible = true;
				chkedtBatchNo.Visible = true;
				pnBatch.Visible = true;

				colBatchNo.VisibleIndex = 5;
				colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
			}


			//Datalayout design

			int x;
			// Each size or position below is a design value at 96 DPI, scaled by
			// AutoScaleDimensions / 96 and rounded. At 120 DPI, 498 becomes 1.25 * 498 = 622.5,
			// which Math.Round's default round-to-even turns into 622.
			int y;
			// The eight branches cover every on/off combination of the three modules, so exactly
			// one layout is applied. In this first branch all three are off, so gbOther is hidden,
			// since its UOM, batch and location options are all hidden.
			if (!controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable
				 && !controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 228F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 239F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 103F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 125F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = false;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 200F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (controller.MultiUOM.Enable && controller.MultiLocationStock.Enable
				 && controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 290F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 100F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 114F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 300F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 104F));
				pnLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtShowLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 8F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 74F));
				pnOptionBottom.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 52F));
				chkedtBatchNo.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 128F));
				pnBatch.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 156F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 184F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 210F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 260F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (controller.MultiUOM.Enable && controller.MultiLocationStock.Enable 
				&& !controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 253F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 78F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 90F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtShowLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 10F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 52F));
				pnOptionBottom.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 127F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 177F));
				pnStockControlOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 264F));
				panelCriteria.Size = new Size(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 223F));
                xtraTabControl1.Size = new Size(x, y); 
			}
			else if (controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable
				 && !controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 228F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 50F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 239F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 10F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 23F));
				pnOptionBottom.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 103F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 125F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 198F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (!controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable
				 && controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 253F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 50F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 264F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtBatchNo.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 100F));
				pnBatch.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 127F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 177F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 223F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (!controller.MultiUOM.Enable && controller.MultiLocationStock.Enable
				 && !controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 253F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 50F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 60F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 264F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtShowLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 127F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 177F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 223F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (controller.MultiUOM.Enable && !controller.MultiLocationStock.Enable
				 && controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 253F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 80F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 92F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 10F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 50F));
				pnOptionBottom.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 824F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 264F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtBatchNo.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 100F));
				pnBatch.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 127F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 151F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 177F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 223F));
                xtraTabControl1.Size = new Size(x, y);
			}
			else if (!controller.MultiUOM.Enable && controller.MultiLocationStock.Enable
				 && controller.BatchNo.Enable)
			{
				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 488F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 290F));
				gbFilter.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 80F));
				gbOther.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 495F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 4F));
				gbOther.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 289F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 98F));
				gbReport.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 498F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 95F));
				gbReport.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 792F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 300F));
				panelCriteria.Size = new Size(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 104F));
				pnLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 28F));
				chkedtShowLocation.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 12F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 52F));
				chkedtBatchNo.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 128F));
				pnBatch.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 4F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 156F));
				pnCancelled.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 184F));
				pnItemActiveOption.Location = new Point(x, y);

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 2F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 210F));
				pnStockControlOption.Location = new Point(x, y);

				gbOther.Visible = true;

				x = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96) * 480F));
				y = CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96) * 260F));
                xtraTabControl1.Size = new Size(x, y); 
			} 
		}

		/// <summary>
		/// After each inquiry, shows or hides the master-grid location and batch columns at fixed
		/// positions according to the Show Location and Show Batch No check boxes.
		/// </summary>
		private void VisibleColumn()
		{
			if (!chkedtShowLocation.Checked)
			{
				colLocation.VisibleIndex = -1;
			}
			else
			{
				colLocation.VisibleIndex = 5;
			}

			if (!chkedtBatchNo.Checked)
			{
				colBatchNo.VisibleIndex = -1;
			}
			else
			{
				colBatchNo.VisibleIndex = 6;
			}
		}

		/// <summary>
		/// Module-change callback. BeginInvoke queues SetModuleFeature on the form's UI thread and
		/// returns without waiting, so the listener can be called from any thread.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// Applies the layout before the module listener is registered and before scripts run
		/// OnFormInitialize, so scripts see the final module-dependent layout.
		/// </summary>
		private void FormItemProfitMargin_Load(object sender, EventArgs e)
		{
			SetModuleFeature();
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);
			FormInitialize();
		}

		/// <summary>
		/// Raises the script's OnFormInitialize with this form and a FormInitializeEventArgs.
		/// </summary>
		private void FormInitialize()
		{
			FormItemProfitMargin.FormInitializeEventArgs e = new FormItemProfitMargin.FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
		}

		/// <summary>
		/// KeyPreview is set on the form, so these shortcuts work whatever control has focus: F9
		/// runs the inquiry, F8 previews, F7 prints and F6 shows or hides the options. Each acts
		/// only if its button is enabled, so preview and print keys do nothing before the first
		/// inquiry.
		/// </summary>
		private void FormItemProfitMargin_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (sbtnInquiry.Enabled)
				{
					sbtnInquiry.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (previewButton1.Enabled)
				{
					previewButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (printButton1.Enabled)
				{
					printButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (sbtnToggleOptions.Enabled)
				{
					sbtnToggleOptions.PerformClick();
				}
			}
		}

		/// <summary>
		/// Opens the report designer through the helper with its current criteria and data.
		/// </summary>
		private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myFormHelper.DesignReport();
		}

		/// <summary>
		/// Shows the shared report-option dialog on the helper's ReportOption, then saves the
		/// option afterwards whatever the user chose in the dialog.
		/// </summary>
		private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}
		#endregion
		 
		#region "Advanced Control"
		/// <summary>
		/// Switches between the basic and advanced criteria panels. SaveCriteria runs first, so
		/// values from the panel being left are kept. Dates are copied from the outgoing pair to
		/// the incoming one and myFromDateEdit/myToDateEdit are repointed, so an inquiry right
		/// after the switch uses the same range.
		/// </summary>
		private void barbtnAdvancedFilter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SaveCriteria();

			if (myFormHelper.Criteria.AdvancedOptions)
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ItemProfitMarginStringId.Code_AdvancedOptions);
				pnCriteriaBasic.Visible = true;
				panelCriteria.Visible = false;

				myFormHelper.Criteria.AdvancedOptions = false;
				// Re-binding the basic item selector to Criteria.ItemFilter makes it show any item
				// filter set in the advanced panel.
				ucItemSelector2.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
				dateEditFrom2.DateTime = dateEditFrom.DateTime;
				dateEditTo2.DateTime = dateEditTo.DateTime;
                myFromDateEdit = dateEditFrom2;
                myToDateEdit = dateEditTo2;
			}
			else
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ItemProfitMarginStringId.Code_BasicOptions);
				pnCriteriaBasic.Visible = false;
				panelCriteria.Visible = true;

				myFormHelper.Criteria.AdvancedOptions = true;
				// Entering advanced mode re-applies the module layout and re-binds all five
				// advanced selectors to their Criteria filters.
				SetModuleFeature();
				ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemFilter);
				ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
				ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
				ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
				ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
				dateEditFrom.DateTime = dateEditFrom2.DateTime;
				dateEditTo.DateTime = dateEditTo2.DateTime;
                myFromDateEdit = dateEditFrom;
                myToDateEdit = dateEditTo;
			}
		}
		#endregion

		/// <summary>
		/// Opens the advanced-options dialog from basic mode. Criteria is saved first, so the
		/// dialog starts from the current control values. On OK its choices are written into the
		/// form's controls, not into Criteria, and the next SaveCriteria carries them over. Cancel
		/// leaves the controls as they were.
		/// </summary>
		private void sbtnAdvOptions_Click(object sender, EventArgs e)
		{
			SaveCriteria();
			
			using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, myFormHelper))
			{ 
				frm.InitializeSettings(myFormHelper);
				frm.SetFilterByLocation(myFilterByLocation);

				if (frm.ShowDialog() == DialogResult.OK)
				{
					// The cancelled, grouping, sorting and UOM combos are set by item through
					// SelectedItem, while the batch combo is set by index cast from the dialog's
					// value.
					cbCancelledOption.SelectedItem = frm.IsPrintCancelled;
					chkedtBatchNo.Checked = frm.ShowBatchNo;
					// Show Location is set before the grouping, so a dialog result that groups by
					// Location with Show Location on passes the check in
					// colEditGroupBy_SelectedIndexChanged.
					chkedtShowLocation.Checked = frm.ShowLocation;

					chkedtActiveItem.Checked = frm.ActiveItem;
					chkedtInactiveItem.Checked = frm.InactiveItem;

					colEditGroupBy.SelectedItem = frm.GroupBy;
					colEditSortBy.SelectedItem = frm.SortBy;
					chkedtShowCriteria.Checked = frm.ShowCriteria;
					colUOMOption.SelectedItem = frm.UOMOption;
					cbBatchNo.SelectedIndex = (int)frm.BatchOptions;


					chkedtStockControl.Checked = frm.StockControl;
					chkedtNonStockControl.Checked = frm.NonStockControl;
				}
			} 
		}

		/// <summary>
		/// Runs an inquiry first if the grid has no data yet, then checks the preview right.
		/// Grouping, sorting, Show Criteria and the dates are refreshed in Criteria without a full
		/// SaveCriteria, so other option changes since the last inquiry are not copied here. The
		/// cursor is restored in finally even if previewing throws.
		/// </summary>
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKITEMPROFITMARGIN_PREVIEW", this))
				return;
			Cursor LastCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				myFormHelper.Criteria.GroupBy = (ItemProfitMarginGroupByOption)colEditGroupBy.SelectedIndex;
				myFormHelper.Criteria.DetailSorting = (ListingSortByOption)colEditSortBy.SelectedIndex;
				myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
				GetDateTime();

				// ReportInfo carries the localized report title, the print and export access-right
				// IDs, and the readable criteria text.
				ReportInfo ri = new ReportInfo(Localizer.GetString(ItemProfitMarginStringId.ItemProfitMarginReport),
								"STK_REPORT_STKITEMPROFITMARGIN_PRINT", "STK_REPORT_STKITEMPROFITMARGIN_EXPORT" , myFormHelper.Criteria.ReadableText);
             
				ReportTool.PreviewReport("Item Profit Margin", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, ri);
			}
			finally
			{
				Cursor.Current = LastCursor;
			}
		}

		/// <summary>
		/// Follows the same sequence as the preview, but checks the print right and sends the
		/// report straight to ReportTool.PrintReport.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (gctrReport.DataSource == null)
			{
				sbtnInquiry.PerformClick();
			}

			if (!myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKITEMPROFITMARGIN_PRINT", this))
				return;
			Cursor LastCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				myFormHelper.Criteria.GroupBy = (ItemProfitMarginGroupByOption)colEditGroupBy.SelectedIndex;
				myFormHelper.Criteria.DetailSorting = (ListingSortByOption)colEditSortBy.SelectedIndex;
				myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
				GetDateTime();

				ReportInfo ri = new ReportInfo(Localizer.GetString(ItemProfitMarginStringId.ItemProfitMarginReport),
								"STK_REPORT_STKITEMPROFITMARGIN_PRINT", "STK_REPORT_STKITEMPROFITMARGIN_EXPORT", myFormHelper.Criteria.ReadableText);
				ReportTool.PrintReport("Item Profit Margin", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, ri);
			}
			finally
			{
				Cursor.Current = LastCursor;
			}
		}

		#region "Private Method"
		/// <summary>
		/// Re-applies two things on every access-right change: the visibility of the report-design
		/// menu item (the TOOLS_RPT_SHOW right) and the location lock. When the system option to
		/// filter by the user's location is on, the location selector is set to a range from and to
		/// the user's main location, applied and disabled; otherwise it is re-enabled and keeps
		/// whatever filter it has.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool enableCustomizeReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(enableCustomizeReport);

			myFilterByLocation = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
			if (myFilterByLocation)
			{
				ucLocationSelector1.Filter.Type = FilterType.ByRange;
				ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
				ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
				ucLocationSelector1.ApplyFilter();
				ucLocationSelector1.Enabled = false;
			}
			else
			{
				ucLocationSelector1.Enabled = true;
			}
		}
		#endregion

		/// <summary>
		/// Saves settings through the helper and swallows any exception, so the close still
		/// completes. It then clears the helper, so a second call does nothing.
		/// </summary>
		private void FormItemProfitMargin_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (myFormHelper != null)
			{
				try
				{
					myFormHelper.SaveSetting();
				}
				catch { }
				myFormHelper = null;
			}
		}

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Disposes the components container, which holds the bar manager and the popup menu,
		/// before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built control tree. It makes gvbalance the main view, registers gvsummary as
		/// the template for the detail level named Level1, gives gvbalance group summaries and a
		/// footer, and wires every event handler used above. Captions and summary types come from
		/// the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemProfitMargin));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gvsummary = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesAgentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAreaCodeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProfit1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMargin1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMarkup1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAverageSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAverageTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalProfit1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalMargin1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalMarkup1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalAverageSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalAverageTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUserUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvbalance = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCodeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemCodeDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalProfit = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalMargin = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalMarkup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalAverageSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocalAverageTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStandardPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.gbReport = new DevExpress.XtraEditors.GroupControl();
			this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.gbFilter = new DevExpress.XtraEditors.GroupControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.pnStockControlOption = new DevExpress.XtraEditors.PanelControl();
			this.chkedtNonStockControl = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtStockControl = new DevExpress.XtraEditors.CheckEdit();
			this.label12 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.pnBatch = new DevExpress.XtraEditors.PanelControl();
			this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblBatch = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
			this.pnCancelled = new DevExpress.XtraEditors.PanelControl();
			this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblCancelled = new System.Windows.Forms.Label();
			this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
			this.pnItemActiveOption = new DevExpress.XtraEditors.PanelControl();
			this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.lblItemActiveOption = new System.Windows.Forms.Label();
			this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
			this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
			this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
			this.pnLocation = new DevExpress.XtraEditors.PanelControl();
			this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
			this.lblLocation = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
			this.label11 = new System.Windows.Forms.Label();
			this.gbOther = new DevExpress.XtraEditors.GroupControl();
			this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
			this.lblUOM = new System.Windows.Forms.Label();
			this.colUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.chkedtBatchNo = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtShowLocation = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabResult = new DevExpress.XtraTab.XtraTabPage();
			this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
			this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
			this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barbtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
			this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
			this.panelButtons = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
			this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
			this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
			this.ucItemSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
			this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.gvsummary)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvbalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
			this.gbReport.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
			this.gbFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).BeginInit();
			this.pnStockControlOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
			this.pnBatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnCancelled)).BeginInit();
			this.pnCancelled.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnItemActiveOption)).BeginInit();
			this.pnItemActiveOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnLocation)).BeginInit();
			this.pnLocation.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
			this.gbOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
			this.pnOptionBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colUOMOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabResult.SuspendLayout();
			this.tabCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
			this.panelMiddle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
			this.pnCriteriaBasic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gvsummary
			// 
			this.gvsummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colSalesAgent,
            this.colSalesAgentDescription,
            this.colArea,
            this.colAreaCodeDescription,
            this.colDebtorType,
            this.colDebtorTypeDescription,
            this.colCurrencyCode,
            this.colCurrencySymbol,
            this.colCurrencyRate,
            this.colQty1,
            this.colSubtotal1,
            this.colTotalCost1,
            this.colProfit1,
            this.colMargin1,
            this.colMarkup1,
            this.colAverageSubtotal1,
            this.colAverageTotalCost1,
            this.colLocalSubtotal1,
            this.colLocalTotalCost1,
            this.colLocalProfit1,
            this.colLocalMargin1,
            this.colLocalMarkup1,
            this.colLocalAverageSubtotal1,
            this.colLocalAverageTotalCost1,
            this.colUserUOM});
			this.gvsummary.GridControl = this.gctrReport;
			this.gvsummary.Name = "gvsummary";
			this.gvsummary.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvsummary.OptionsBehavior.Editable = false;
			this.gvsummary.OptionsDetail.AllowZoomDetail = false;
			this.gvsummary.OptionsPrint.ExpandAllDetails = true;
			this.gvsummary.OptionsPrint.PrintDetails = true;
			this.gvsummary.OptionsView.ShowGroupPanel = false;
			this.gvsummary.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvsummary_FocusedRowChanged);
			this.gvsummary.DoubleClick += new System.EventHandler(this.gvsummary_DoubleClick);
			// 
			// colDocType
			// 
			resources.ApplyResources(this.colDocType, "colDocType");
			this.colDocType.FieldName = "DocType";
			this.colDocType.Name = "colDocType";
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			// 
			// colDebtorCode
			// 
			resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
			this.colDebtorCode.FieldName = "DebtorCode";
			this.colDebtorCode.Name = "colDebtorCode";
			// 
			// colDebtorName
			// 
			resources.ApplyResources(this.colDebtorName, "colDebtorName");
			this.colDebtorName.FieldName = "DebtorName";
			this.colDebtorName.Name = "colDebtorName";
			// 
			// colSalesAgent
			// 
			resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
			this.colSalesAgent.FieldName = "SalesAgent";
			this.colSalesAgent.Name = "colSalesAgent";
			// 
			// colSalesAgentDescription
			// 
			resources.ApplyResources(this.colSalesAgentDescription, "colSalesAgentDescription");
			this.colSalesAgentDescription.FieldName = "SalesAgentDescription";
			this.colSalesAgentDescription.Name = "colSalesAgentDescription";
			// 
			// colArea
			// 
			resources.ApplyResources(this.colArea, "colArea");
			this.colArea.FieldName = "AreaCode";
			this.colArea.Name = "colArea";
			// 
			// colAreaCodeDescription
			// 
			resources.ApplyResources(this.colAreaCodeDescription, "colAreaCodeDescription");
			this.colAreaCodeDescription.FieldName = "AreaCodeDescription";
			this.colAreaCodeDescription.Name = "colAreaCodeDescription";
			// 
			// colDebtorType
			// 
			resources.ApplyResources(this.colDebtorType, "colDebtorType");
			this.colDebtorType.FieldName = "DebtorType";
			this.colDebtorType.Name = "colDebtorType";
			// 
			// colDebtorTypeDescription
			// 
			resources.ApplyResources(this.colDebtorTypeDescription, "colDebtorTypeDescription");
			this.colDebtorTypeDescription.FieldName = "DebtorTypeDescription";
			this.colDebtorTypeDescription.Name = "colDebtorTypeDescription";
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			// 
			// colCurrencySymbol
			// 
			resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
			this.colCurrencySymbol.FieldName = "CurrencySymbol";
			this.colCurrencySymbol.Name = "colCurrencySymbol";
			// 
			// colCurrencyRate
			// 
			resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
			this.colCurrencyRate.FieldName = "CurrencyRate";
			this.colCurrencyRate.Name = "colCurrencyRate";
			// 
			// colQty1
			// 
			resources.ApplyResources(this.colQty1, "colQty1");
			this.colQty1.FieldName = "Qty";
			this.colQty1.Name = "colQty1";
			// 
			// colSubtotal1
			// 
			resources.ApplyResources(this.colSubtotal1, "colSubtotal1");
			this.colSubtotal1.FieldName = "Subtotal";
			this.colSubtotal1.Name = "colSubtotal1";
			// 
			// colTotalCost1
			// 
			resources.ApplyResources(this.colTotalCost1, "colTotalCost1");
			this.colTotalCost1.FieldName = "TotalCost";
			this.colTotalCost1.Name = "colTotalCost1";
			// 
			// colProfit1
			// 
			resources.ApplyResources(this.colProfit1, "colProfit1");
			this.colProfit1.FieldName = "Profit";
			this.colProfit1.Name = "colProfit1";
			// 
			// colMargin1
			// 
			resources.ApplyResources(this.colMargin1, "colMargin1");
			this.colMargin1.FieldName = "Margin";
			this.colMargin1.Name = "colMargin1";
			// 
			// colMarkup1
			// 
			resources.ApplyResources(this.colMarkup1, "colMarkup1");
			this.colMarkup1.FieldName = "Markup";
			this.colMarkup1.Name = "colMarkup1";
			// 
			// colAverageSubtotal1
			// 
			resources.ApplyResources(this.colAverageSubtotal1, "colAverageSubtotal1");
			this.colAverageSubtotal1.FieldName = "AverageSubtotal";
			this.colAverageSubtotal1.Name = "colAverageSubtotal1";
			// 
			// colAverageTotalCost1
			// 
			resources.ApplyResources(this.colAverageTotalCost1, "colAverageTotalCost1");
			this.colAverageTotalCost1.FieldName = "AverageTotalCost";
			this.colAverageTotalCost1.Name = "colAverageTotalCost1";
			// 
			// colLocalSubtotal1
			// 
			resources.ApplyResources(this.colLocalSubtotal1, "colLocalSubtotal1");
			this.colLocalSubtotal1.FieldName = "LocalSubtotal";
			this.colLocalSubtotal1.Name = "colLocalSubtotal1";
			// 
			// colLocalTotalCost1
			// 
			resources.ApplyResources(this.colLocalTotalCost1, "colLocalTotalCost1");
			this.colLocalTotalCost1.FieldName = "LocalTotalCost";
			this.colLocalTotalCost1.Name = "colLocalTotalCost1";
			// 
			// colLocalProfit1
			// 
			resources.ApplyResources(this.colLocalProfit1, "colLocalProfit1");
			this.colLocalProfit1.FieldName = "LocalProfit";
			this.colLocalProfit1.Name = "colLocalProfit1";
			// 
			// colLocalMargin1
			// 
			resources.ApplyResources(this.colLocalMargin1, "colLocalMargin1");
			this.colLocalMargin1.FieldName = "LocalMargin";
			this.colLocalMargin1.Name = "colLocalMargin1";
			// 
			// colLocalMarkup1
			// 
			resources.ApplyResources(this.colLocalMarkup1, "colLocalMarkup1");
			this.colLocalMarkup1.FieldName = "LocalMarkup";
			this.colLocalMarkup1.Name = "colLocalMarkup1";
			// 
			// colLocalAverageSubtotal1
			// 
			resources.ApplyResources(this.colLocalAverageSubtotal1, "colLocalAverageSubtotal1");
			this.colLocalAverageSubtotal1.FieldName = "LocalAverageSubtotal";
			this.colLocalAverageSubtotal1.Name = "colLocalAverageSubtotal1";
			// 
			// colLocalAverageTotalCost1
			// 
			resources.ApplyResources(this.colLocalAverageTotalCost1, "colLocalAverageTotalCost1");
			this.colLocalAverageTotalCost1.FieldName = "LocalAverageTotalCost";
			this.colLocalAverageTotalCost1.Name = "colLocalAverageTotalCost1";
			// 
			// colUserUOM
			// 
			resources.ApplyResources(this.colUserUOM, "colUserUOM");
			this.colUserUOM.FieldName = "UserUOM";
			this.colUserUOM.Name = "colUserUOM";
			// 
			// gctrReport
			// 
			resources.ApplyResources(this.gctrReport, "gctrReport");
			this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = this.gvsummary;
			gridLevelNode1.RelationName = "Level1";
			this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
			this.gctrReport.MainView = this.gvbalance;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.UseEmbeddedNavigator = true;
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvbalance,
            this.gvsummary});
			// 
			// gvbalance
			// 
			this.gvbalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemCodeDescription,
            this.colItemCodeDesc2,
            this.colItemGroup,
            this.colItemType,
            this.colLocation,
            this.colBatchNo,
            this.colUOM,
            this.colQty,
            this.colLocalSubtotal,
            this.colLocalTotalCost,
            this.colLocalProfit,
            this.colLocalMargin,
            this.colLocalMarkup,
            this.colLocalAverageSubtotal,
            this.colLocalAverageTotalCost,
            this.colStandardPrice});
			this.gvbalance.GridControl = this.gctrReport;
			this.gvbalance.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary"))), resources.GetString("gvbalance.GroupSummary1"), this.colLocalSubtotal, resources.GetString("gvbalance.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary3"))), resources.GetString("gvbalance.GroupSummary4"), this.colLocalTotalCost, resources.GetString("gvbalance.GroupSummary5")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary6"))), resources.GetString("gvbalance.GroupSummary7"), this.colLocalProfit, resources.GetString("gvbalance.GroupSummary8")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary9"))), resources.GetString("gvbalance.GroupSummary10"), this.colLocalMargin, resources.GetString("gvbalance.GroupSummary11")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary12"))), resources.GetString("gvbalance.GroupSummary13"), this.colLocalAverageSubtotal, resources.GetString("gvbalance.GroupSummary14")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary15"))), resources.GetString("gvbalance.GroupSummary16"), this.colLocalAverageTotalCost, resources.GetString("gvbalance.GroupSummary17")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary18"))), resources.GetString("gvbalance.GroupSummary19"), this.colLocalMarkup, resources.GetString("gvbalance.GroupSummary20"))});
			this.gvbalance.Name = "gvbalance";
			this.gvbalance.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvbalance.OptionsBehavior.Editable = false;
			this.gvbalance.OptionsDetail.AllowZoomDetail = false;
			this.gvbalance.OptionsPrint.ExpandAllDetails = true;
			this.gvbalance.OptionsPrint.PrintDetails = true;
			this.gvbalance.OptionsView.ShowFooter = true;
			this.gvbalance.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvbalance_CustomSummaryCalculate);
			// 
			// colItemCode
			// 
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			// 
			// colItemCodeDescription
			// 
			resources.ApplyResources(this.colItemCodeDescription, "colItemCodeDescription");
			this.colItemCodeDescription.FieldName = "Description";
			this.colItemCodeDescription.Name = "colItemCodeDescription";
			// 
			// colItemCodeDesc2
			// 
			resources.ApplyResources(this.colItemCodeDesc2, "colItemCodeDesc2");
			this.colItemCodeDesc2.FieldName = "Desc2";
			this.colItemCodeDesc2.Name = "colItemCodeDesc2";
			// 
			// colItemGroup
			// 
			resources.ApplyResources(this.colItemGroup, "colItemGroup");
			this.colItemGroup.FieldName = "ItemGroup";
			this.colItemGroup.Name = "colItemGroup";
			// 
			// colItemType
			// 
			resources.ApplyResources(this.colItemType, "colItemType");
			this.colItemType.FieldName = "ItemType";
			this.colItemType.Name = "colItemType";
			// 
			// colLocation
			// 
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.FieldName = "Location";
			this.colLocation.Name = "colLocation";
			// 
			// colBatchNo
			// 
			resources.ApplyResources(this.colBatchNo, "colBatchNo");
			this.colBatchNo.FieldName = "BatchNo";
			this.colBatchNo.Name = "colBatchNo";
			// 
			// colUOM
			// 
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			// 
			// colQty
			// 
			resources.ApplyResources(this.colQty, "colQty");
			this.colQty.FieldName = "Qty";
			this.colQty.Name = "colQty";
			this.colQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colQty.Summary"))))});
			// 
			// colLocalSubtotal
			// 
			resources.ApplyResources(this.colLocalSubtotal, "colLocalSubtotal");
			this.colLocalSubtotal.FieldName = "LocalSubtotal";
			this.colLocalSubtotal.Name = "colLocalSubtotal";
			this.colLocalSubtotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalSubtotal.Summary"))))});
			// 
			// colLocalTotalCost
			// 
			resources.ApplyResources(this.colLocalTotalCost, "colLocalTotalCost");
			this.colLocalTotalCost.FieldName = "LocalTotalCost";
			this.colLocalTotalCost.Name = "colLocalTotalCost";
			this.colLocalTotalCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotalCost.Summary"))))});
			// 
			// colLocalProfit
			// 
			resources.ApplyResources(this.colLocalProfit, "colLocalProfit");
			this.colLocalProfit.FieldName = "LocalProfit";
			this.colLocalProfit.Name = "colLocalProfit";
			this.colLocalProfit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalProfit.Summary"))))});
			// 
			// colLocalMargin
			// 
			resources.ApplyResources(this.colLocalMargin, "colLocalMargin");
			this.colLocalMargin.FieldName = "LocalMargin";
			this.colLocalMargin.Name = "colLocalMargin";
			this.colLocalMargin.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalMargin.Summary"))))});
			// 
			// colLocalMarkup
			// 
			resources.ApplyResources(this.colLocalMarkup, "colLocalMarkup");
			this.colLocalMarkup.FieldName = "LocalMarkup";
			this.colLocalMarkup.Name = "colLocalMarkup";
			this.colLocalMarkup.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalMarkup.Summary"))))});
			// 
			// colLocalAverageSubtotal
			// 
			resources.ApplyResources(this.colLocalAverageSubtotal, "colLocalAverageSubtotal");
			this.colLocalAverageSubtotal.FieldName = "LocalAverageSubtotal";
			this.colLocalAverageSubtotal.Name = "colLocalAverageSubtotal";
			this.colLocalAverageSubtotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAverageSubtotal.Summary"))))});
			// 
			// colLocalAverageTotalCost
			// 
			resources.ApplyResources(this.colLocalAverageTotalCost, "colLocalAverageTotalCost");
			this.colLocalAverageTotalCost.FieldName = "LocalAverageTotalCost";
			this.colLocalAverageTotalCost.Name = "colLocalAverageTotalCost";
			this.colLocalAverageTotalCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalAverageTotalCost.Summary"))))});
			// 
			// colStandardPrice
			// 
			resources.ApplyResources(this.colStandardPrice, "colStandardPrice");
			this.colStandardPrice.FieldName = "Price";
			this.colStandardPrice.Name = "colStandardPrice";
			// 
			// panelCriteria
			// 
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.gbReport);
			this.panelCriteria.Controls.Add(this.gbFilter);
			this.panelCriteria.Controls.Add(this.gbOther);
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.Name = "panelCriteria";
			// 
			// gbReport
			// 
			this.gbReport.Controls.Add(this.chkedtShowCriteria);
			this.gbReport.Controls.Add(this.colEditGroupBy);
			this.gbReport.Controls.Add(this.label7);
			this.gbReport.Controls.Add(this.colEditSortBy);
			this.gbReport.Controls.Add(this.label5);
			resources.ApplyResources(this.gbReport, "gbReport");
			this.gbReport.Name = "gbReport";
			// 
			// chkedtShowCriteria
			// 
			resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
			this.chkedtShowCriteria.Name = "chkedtShowCriteria";
			this.chkedtShowCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowCriteria.Properties.Appearance.BackColor")));
			this.chkedtShowCriteria.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
			// 
			// colEditGroupBy
			// 
			resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
			this.colEditGroupBy.Name = "colEditGroupBy";
			this.colEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons"))))});
			this.colEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.colEditGroupBy.SelectedIndexChanged += new System.EventHandler(this.colEditGroupBy_SelectedIndexChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// colEditSortBy
			// 
			resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
			this.colEditSortBy.Name = "colEditSortBy";
			this.colEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons"))))});
			this.colEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.colEditSortBy.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy_SelectedIndexChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// gbFilter
			// 
			this.gbFilter.Controls.Add(this.xtraTabControl1);
			resources.ApplyResources(this.gbFilter, "gbFilter");
			this.gbFilter.Name = "gbFilter";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Controls.Add(this.pnStockControlOption);
			this.xtraTabPage1.Controls.Add(this.label4);
			this.xtraTabPage1.Controls.Add(this.label8);
			this.xtraTabPage1.Controls.Add(this.label3);
			this.xtraTabPage1.Controls.Add(this.pnBatch);
			this.xtraTabPage1.Controls.Add(this.label2);
			this.xtraTabPage1.Controls.Add(this.dateEditFrom);
			this.xtraTabPage1.Controls.Add(this.pnCancelled);
			this.xtraTabPage1.Controls.Add(this.ucItemTypeSelector1);
			this.xtraTabPage1.Controls.Add(this.pnItemActiveOption);
			this.xtraTabPage1.Controls.Add(this.ucItemGroupSelector1);
			this.xtraTabPage1.Controls.Add(this.ucItemSelector1);
			this.xtraTabPage1.Controls.Add(this.dateEditTo);
			this.xtraTabPage1.Controls.Add(this.pnLocation);
			this.xtraTabPage1.Controls.Add(this.label1);
			this.xtraTabPage1.Name = "xtraTabPage1";
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			// 
			// pnStockControlOption
			// 
			this.pnStockControlOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnStockControlOption.Controls.Add(this.chkedtNonStockControl);
			this.pnStockControlOption.Controls.Add(this.chkedtStockControl);
			this.pnStockControlOption.Controls.Add(this.label12);
			resources.ApplyResources(this.pnStockControlOption, "pnStockControlOption");
			this.pnStockControlOption.Name = "pnStockControlOption";
			// 
			// chkedtNonStockControl
			// 
			resources.ApplyResources(this.chkedtNonStockControl, "chkedtNonStockControl");
			this.chkedtNonStockControl.Name = "chkedtNonStockControl";
			this.chkedtNonStockControl.Properties.Caption = resources.GetString("chkedtNonStockControl.Properties.Caption");
			// 
			// chkedtStockControl
			// 
			resources.ApplyResources(this.chkedtStockControl, "chkedtStockControl");
			this.chkedtStockControl.Name = "chkedtStockControl";
			this.chkedtStockControl.Properties.Caption = resources.GetString("chkedtStockControl.Properties.Caption");
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// pnBatch
			// 
			this.pnBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnBatch.Controls.Add(this.cbBatchNo);
			this.pnBatch.Controls.Add(this.lblBatch);
			resources.ApplyResources(this.pnBatch, "pnBatch");
			this.pnBatch.Name = "pnBatch";
			// 
			// cbBatchNo
			// 
			resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
			this.cbBatchNo.Name = "cbBatchNo";
			this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
			this.cbBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// lblBatch
			// 
			resources.ApplyResources(this.lblBatch, "lblBatch");
			this.lblBatch.Name = "lblBatch";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// dateEditFrom
			// 
			resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
			this.dateEditFrom.Name = "dateEditFrom";
			this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
			this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// pnCancelled
			// 
			this.pnCancelled.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnCancelled.Controls.Add(this.cbCancelledOption);
			this.pnCancelled.Controls.Add(this.lblCancelled);
			resources.ApplyResources(this.pnCancelled, "pnCancelled");
			this.pnCancelled.Name = "pnCancelled";
			// 
			// cbCancelledOption
			// 
			resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
			this.cbCancelledOption.Name = "cbCancelledOption";
			this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
			this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// lblCancelled
			// 
			resources.ApplyResources(this.lblCancelled, "lblCancelled");
			this.lblCancelled.Name = "lblCancelled";
			// 
			// ucItemTypeSelector1
			// 
			this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
			this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
			this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
			// 
			// pnItemActiveOption
			// 
			this.pnItemActiveOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnItemActiveOption.Controls.Add(this.chkedtInactiveItem);
			this.pnItemActiveOption.Controls.Add(this.chkedtActiveItem);
			this.pnItemActiveOption.Controls.Add(this.lblItemActiveOption);
			resources.ApplyResources(this.pnItemActiveOption, "pnItemActiveOption");
			this.pnItemActiveOption.Name = "pnItemActiveOption";
			// 
			// chkedtInactiveItem
			// 
			resources.ApplyResources(this.chkedtInactiveItem, "chkedtInactiveItem");
			this.chkedtInactiveItem.Name = "chkedtInactiveItem";
			this.chkedtInactiveItem.Properties.Caption = resources.GetString("chkedtInactiveItem.Properties.Caption");
			// 
			// chkedtActiveItem
			// 
			resources.ApplyResources(this.chkedtActiveItem, "chkedtActiveItem");
			this.chkedtActiveItem.Name = "chkedtActiveItem";
			this.chkedtActiveItem.Properties.Caption = resources.GetString("chkedtActiveItem.Properties.Caption");
			// 
			// lblItemActiveOption
			// 
			resources.ApplyResources(this.lblItemActiveOption, "lblItemActiveOption");
			this.lblItemActiveOption.Name = "lblItemActiveOption";
			// 
			// ucItemGroupSelector1
			// 
			this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
			this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
			this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
			// 
			// ucItemSelector1
			// 
			this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
			this.ucItemSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
			this.ucItemSelector1.Name = "ucItemSelector1";
			// 
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
			this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// pnLocation
			// 
			this.pnLocation.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnLocation.Appearance.BackColor")));
			this.pnLocation.Appearance.Options.UseBackColor = true;
			this.pnLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnLocation.Controls.Add(this.ucLocationSelector1);
			this.pnLocation.Controls.Add(this.lblLocation);
			resources.ApplyResources(this.pnLocation, "pnLocation");
			this.pnLocation.Name = "pnLocation";
			// 
			// ucLocationSelector1
			// 
			this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
			this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
			this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.All;
			this.ucLocationSelector1.Name = "ucLocationSelector1";
			// 
			// lblLocation
			// 
			resources.ApplyResources(this.lblLocation, "lblLocation");
			this.lblLocation.Name = "lblLocation";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Controls.Add(this.ucSalesAgentSelector1);
			this.xtraTabPage2.Controls.Add(this.label11);
			this.xtraTabPage2.Name = "xtraTabPage2";
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			// 
			// ucSalesAgentSelector1
			// 
			resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
			this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// gbOther
			// 
			this.gbOther.Controls.Add(this.pnOptionBottom);
			this.gbOther.Controls.Add(this.chkedtBatchNo);
			this.gbOther.Controls.Add(this.chkedtShowLocation);
			resources.ApplyResources(this.gbOther, "gbOther");
			this.gbOther.Name = "gbOther";
			// 
			// pnOptionBottom
			// 
			this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnOptionBottom.Controls.Add(this.lblUOM);
			this.pnOptionBottom.Controls.Add(this.colUOMOption);
			resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
			this.pnOptionBottom.Name = "pnOptionBottom";
			// 
			// lblUOM
			// 
			resources.ApplyResources(this.lblUOM, "lblUOM");
			this.lblUOM.Name = "lblUOM";
			// 
			// colUOMOption
			// 
			resources.ApplyResources(this.colUOMOption, "colUOMOption");
			this.colUOMOption.Name = "colUOMOption";
			this.colUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colUOMOption.Properties.Buttons"))))});
			this.colUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// chkedtBatchNo
			// 
			resources.ApplyResources(this.chkedtBatchNo, "chkedtBatchNo");
			this.chkedtBatchNo.Name = "chkedtBatchNo";
			this.chkedtBatchNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtBatchNo.Properties.Appearance.BackColor")));
			this.chkedtBatchNo.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtBatchNo.Properties.Caption = resources.GetString("chkedtBatchNo.Properties.Caption");
			// 
			// chkedtShowLocation
			// 
			resources.ApplyResources(this.chkedtShowLocation, "chkedtShowLocation");
			this.chkedtShowLocation.Name = "chkedtShowLocation";
			this.chkedtShowLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowLocation.Properties.Appearance.BackColor")));
			this.chkedtShowLocation.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtShowLocation.Properties.Caption = resources.GetString("chkedtShowLocation.Properties.Caption");
			this.chkedtShowLocation.CheckedChanged += new System.EventHandler(this.chkedtShowLocation_CheckedChanged);
			// 
			// sbtnInquiry
			// 
			this.sbtnInquiry.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnInquiry.Appearance.BackColor")));
			this.sbtnInquiry.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
			this.sbtnInquiry.Name = "sbtnInquiry";
			this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
			// 
			// sbtnClose
			// 
			this.sbtnClose.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnClose.Appearance.BackColor")));
			this.sbtnClose.Appearance.Options.UseBackColor = true;
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
			// 
			// sbtnToggleOptions
			// 
			this.sbtnToggleOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnToggleOptions.Appearance.BackColor")));
			this.sbtnToggleOptions.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
			this.sbtnToggleOptions.Name = "sbtnToggleOptions";
			this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
			this.tabControl1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabResult;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabResult,
            this.tabCriteria});
			// 
			// tabResult
			// 
			this.tabResult.Controls.Add(this.gctrReport);
			this.tabResult.Name = "tabResult";
			resources.ApplyResources(this.tabResult, "tabResult");
			// 
			// tabCriteria
			// 
			this.tabCriteria.Controls.Add(this.memoEditCriteria);
			this.tabCriteria.Name = "tabCriteria";
			resources.ApplyResources(this.tabCriteria, "tabCriteria");
			// 
			// memoEditCriteria
			// 
			resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
			this.memoEditCriteria.Name = "memoEditCriteria";
			this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
			this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
			this.memoEditCriteria.Properties.ReadOnly = true;
			this.memoEditCriteria.UseOptimizedRendering = true;
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barReportOptions,
            this.barbtnViewSourceDocument,
            this.barbtnAdvancedFilter});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 11;
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 6;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesignReport
			// 
			resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
			this.barBtnDesignReport.Id = 7;
			this.barBtnDesignReport.Name = "barBtnDesignReport";
			this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
			// 
			// barReportOptions
			// 
			resources.ApplyResources(this.barReportOptions, "barReportOptions");
			this.barReportOptions.Id = 8;
			this.barReportOptions.Name = "barReportOptions";
			this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
			// 
			// barbtnAdvancedFilter
			// 
			resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
			this.barbtnAdvancedFilter.Id = 10;
			this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
			this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// barbtnViewSourceDocument
			// 
			resources.ApplyResources(this.barbtnViewSourceDocument, "barbtnViewSourceDocument");
			this.barbtnViewSourceDocument.Id = 9;
			this.barbtnViewSourceDocument.Name = "barbtnViewSourceDocument";
			this.barbtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
			// 
			// panelMiddle
			// 
			this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelMiddle.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panelMiddle, "panelMiddle");
			this.panelMiddle.Name = "panelMiddle";
			// 
			// panelButtons
			// 
			this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelButtons.Controls.Add(this.printButton1);
			this.panelButtons.Controls.Add(this.previewButton1);
			this.panelButtons.Controls.Add(this.sbtnInquiry);
			this.panelButtons.Controls.Add(this.sbtnClose);
			this.panelButtons.Controls.Add(this.sbtnToggleOptions);
			resources.ApplyResources(this.panelButtons, "panelButtons");
			this.panelButtons.Name = "panelButtons";
			// 
			// printButton1
			// 
			resources.ApplyResources(this.printButton1, "printButton1");
			this.printButton1.Name = "printButton1";
			this.printButton1.ReportType = "";
			this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
			// 
			// previewButton1
			// 
			resources.ApplyResources(this.previewButton1, "previewButton1");
			this.previewButton1.Name = "previewButton1";
			this.previewButton1.ReportType = "";
			this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
			// 
			// popupMenuReport
			// 
			this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDocument)});
			this.popupMenuReport.Manager = this.barManager1;
			this.popupMenuReport.Name = "popupMenuReport";
			// 
			// pnCriteriaBasic
			// 
			this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
			this.pnCriteriaBasic.Controls.Add(this.groupControl1);
			resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
			this.pnCriteriaBasic.Name = "pnCriteriaBasic";
			// 
			// sbtnAdvOptions
			// 
			resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
			this.sbtnAdvOptions.Name = "sbtnAdvOptions";
			this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.dateEditFrom2);
			this.groupControl1.Controls.Add(this.ucItemSelector2);
			this.groupControl1.Controls.Add(this.dateEditTo2);
			this.groupControl1.Controls.Add(this.label6);
			this.groupControl1.Controls.Add(this.label9);
			this.groupControl1.Controls.Add(this.label10);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Name = "groupControl1";
			// 
			// dateEditFrom2
			// 
			resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
			this.dateEditFrom2.Name = "dateEditFrom2";
			this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
			this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// ucItemSelector2
			// 
			this.ucItemSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector2.Appearance.BackColor")));
			this.ucItemSelector2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucItemSelector2, "ucItemSelector2");
			this.ucItemSelector2.Name = "ucItemSelector2";
			// 
			// dateEditTo2
			// 
			resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
			this.dateEditTo2.Name = "dateEditTo2";
			this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
			this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Stock_Item_Profit_Margin_Repor.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormItemProfitMargin
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.panelMiddle);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.pnCriteriaBasic);
			this.Controls.Add(this.panelCriteria);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormItemProfitMargin";
			this.Activated += new System.EventHandler(this.FormItemProfitMargin_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemProfitMargin_FormClosed);
			this.Load += new System.EventHandler(this.FormItemProfitMargin_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemProfitMargin_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gvsummary)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvbalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
			this.gbReport.ResumeLayout(false);
			this.gbReport.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
			this.gbFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnStockControlOption)).EndInit();
			this.pnStockControlOption.ResumeLayout(false);
			this.pnStockControlOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNonStockControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtStockControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
			this.pnBatch.ResumeLayout(false);
			this.pnBatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnCancelled)).EndInit();
			this.pnCancelled.ResumeLayout(false);
			this.pnCancelled.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnItemActiveOption)).EndInit();
			this.pnItemActiveOption.ResumeLayout(false);
			this.pnItemActiveOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnLocation)).EndInit();
			this.pnLocation.ResumeLayout(false);
			this.pnLocation.PerformLayout();
			this.xtraTabPage2.ResumeLayout(false);
			this.xtraTabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
			this.gbOther.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
			this.pnOptionBottom.ResumeLayout(false);
			this.pnOptionBottom.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colUOMOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtBatchNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabResult.ResumeLayout(false);
			this.tabCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
			this.panelMiddle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
			this.pnCriteriaBasic.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region "Script"
		/// <summary>
		/// Base class of the script event arguments: gives scripts the form, its database setting,
		/// and the criteria panel, button panel and result tab control, read straight from the
		/// form's private fields.
		/// </summary>
		public class FormEventArgs
		{
			private FormItemProfitMargin myForm;
			public FormEventArgs(FormItemProfitMargin form)
			{
				myForm = form;
			}

			public FormItemProfitMargin Form
			{
				get { return myForm; }
			}

			public DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}

			public PanelControl PanelCriteria
			{
				get { return myForm.panelCriteria; }
			}

			public PanelControl PanelButtons
			{
				get { return myForm.panelButtons; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myForm.tabControl1; }
			}
		}

		/// <summary>
		/// Passed to OnFormInitialize on load; it adds nothing to the base class.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormItemProfitMargin form)
				: base(form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormInquiry after each inquiry, holding the helper's result data set.
		/// </summary>
		public class FormInquiryEventArgs : FormEventArgs
		{
			private System.Data.DataSet myResultDataSet;

			public FormInquiryEventArgs(FormItemProfitMargin form, System.Data.DataSet resultDataSet)
				: base(form)
			{
				myResultDataSet = resultDataSet;
			}

			/// <summary>
			/// Looks up the master table by the name "new" and, in DetailTable, the detail table by
			/// "ItemProfit". A name missing from the data set yields null from the table
			/// collection.
			/// </summary>
			public System.Data.DataTable ResultTable
			{
				get { return myResultDataSet.Tables["new"]; } 
			}

			public System.Data.DataTable DetailTable
			{
				get { return myResultDataSet.Tables["ItemProfit"]; } 
			}

			public System.Data.DataSet ResultDataSet
			{
				get { return myResultDataSet; }
			}
		}
		#endregion
		 
	}
}
