/*
 * Shows a stock card inquiry for one item, from the fiscal year's data start date up to a chosen
 * date, in a grid with four levels: master rows, with detail rows and item serial number rows
 * below them, and subdetail rows below each detail row. SetDBSetting prepares formats, mouse
 * tracking and access-right handling and clears the initialized flag. Initialize then builds the
 * level tree and calls Reload. Reload calls StockCard.Inquire and binds the "Master" result table.
 * The user's access rights decide whether cost columns and cost totals are shown and whether
 * double-clicking a row opens its document.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockCard
{
	public class UCStockCard : XtraUserControl
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Item code of the last successful query. It is empty when no query has run. Reload
		/// compares it with the requested code to skip repeat queries.
		/// </summary>
		private string myItemCode;
		/// <summary>
		/// To-date of the last successful query, compared together with myItemCode in Reload.
		/// </summary>
		private DateTime myToDate;
		/// <summary>
		/// Reload does nothing while this is false. SetDBSetting clears it and Initialize sets it.
		/// </summary>
		private bool myIsInitialize;
		private StockCard myStockCard;
		private MouseDownHelper myMouseDownHelper;

		/// <summary>
		/// Kept in a field so Dispose can remove the same delegate instance that was added.
		/// </summary>
		private AccessRightListenerDelegate myAccessRightDelegate;
		private DecimalSetting myDecimalSetting;
		private UserAuthentication myUserAuthentication;

		private IContainer components;
		private GridColumn colAdjustedCost2;
		private GridColumn colAvgBFCost;
		private GridColumn colAvgCost1;
		private GridColumn colAvgCost2;
		private GridColumn colBalance1;
		private GridColumn colBalance2;
		private GridColumn colBalanceBFWord1;
		private GridColumn colBalanceCost1;
		private GridColumn colBalanceCost2;
		private GridColumn colBalanceQty1;
		private GridColumn colBalanceString2;
		private GridColumn colBalCostAfterCSGN;
		private GridColumn colBalQtyAfterCSGN;
		private GridColumn colBatchNo1;
		private GridColumn colBatchNo2;
		private GridColumn colBatchNo4;
		private GridColumn colBFCost;
		private GridColumn colCost2;
		private GridColumn colCostingMethodString1;
		private GridColumn colCostTypeString2;
		private GridColumn colCSGNBalQty;
		private GridColumn colCSGNCost;
		private GridColumn colCSGNQty4;
		private GridColumn colDeptNo2;
		private GridColumn colDesc21;
		private GridColumn colDescription1;
		private GridColumn colDescription2;
		private GridColumn colDocDate2;
		private GridColumn colDocNo2;
		private GridColumn colDocType2;
		private GridColumn colExpiryDate4;
		private GridColumn colFIFOCost2;
		private GridColumn colFIFOCost3;
		private GridColumn colFIFOQty2;
		private GridColumn colFIFOQty3;
		private GridColumn colFIFOSeq2;
		private GridColumn colFIFOSeq3;
		private GridColumn colInQty2;
		private GridColumn colItemCode1;
		private GridColumn colItemCode2;
		private GridColumn colItemCode4;
		private GridColumn colItemGroup1;
		private GridColumn colItemType1;
		private GridColumn colLastModified2;
		private GridColumn colLastSalesDate4;
		private GridColumn colLocation1;
		private GridColumn colLocation2;
		private GridColumn colLocation4;
		private GridColumn colLocationDesc;
		private GridColumn colLocationDesc2;
		private GridColumn colManufacturedDate4;
		private GridColumn colOutQty2;
		private GridColumn colProjNo2;
		private GridColumn colQty2;
		private GridColumn colQty4;
		private GridColumn colRefDocNo2;
		private GridColumn colReferTo2;
		private GridColumn colRemark4;
		private GridColumn colSeq2;
		private GridColumn colSerialNo4;
		private GridColumn colSerialNoList;
		private GridColumn colTotalCost2;
		private GridColumn colUOM1;
		private GridColumn colUOM2;
		private GridControl gctrReport;
		private GridView gvDetail;
		private GridView gvItemSN;
		private GridView gvMaster;
		private GridView gvSubdetail;
		private PanelControl pnDateRange;
		private DateEdit dateEditTo;
		private Label label1;

		/// <summary>
		/// Returns the no-item message while myItemCode is empty, otherwise the message formatted
		/// with the current item code.
		/// </summary>
		public string ToolTipInfo
		{
			get
			{
				string aInfo = Localizer.GetString(UCStockCardLocalizedId.ShowMessage_NoItemCode);
				if (myItemCode.Length != 0)
				{
					aInfo = Localizer.GetString(UCStockCardLocalizedId.ShowMessage_ItemCode, myItemCode);
				}
				return aInfo;
			}
		}

		public UCStockCard()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Order matters here: InitializeFormControl reads myDecimalSetting to build the group
		/// summaries, and InitAccessRight reads myUserAuthentication, so both are assigned first.
		/// </summary>
		public void SetDBSetting(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			InitializeFormControl();
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gvMaster);
			myMouseDownHelper.Init(gvDetail);
			myMouseDownHelper.Init(gvSubdetail);
			myMouseDownHelper.Init(gvItemSN);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvMaster);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvDetail);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvSubdetail);
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvItemSN);
			// Clears the initialized flag, so Reload stays inert until Initialize runs again.
			myIsInitialize = false;
			myItemCode = string.Empty;
			dateEditTo.EditValue = DateTime.Now;
			InitAccessRight();
		}

		/// <summary>
		/// Replaces the designer's Level1 to Level3 nodes with nodes named after the data set
		/// relations: detail and item serial numbers under master, and subdetail under detail.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string itemCode)
		{
			myDBSetting = dbSetting;
			myStockCard = StockCard.Create(myDBSetting);

			gctrReport.LevelTree.Nodes.Clear();
			gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvDetail);
			gctrReport.LevelTree.Nodes.Add("MasterItemSNRelation", gvItemSN);
			gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvSubdetail);

			gvDetail.ViewCaption = Localizer.GetString(UCStockCardLocalizedId.Detail);
			gvItemSN.ViewCaption = Localizer.GetString(UCStockCardLocalizedId.ItemSerialNo);

			new CustomizeGridLayout(myDBSetting, Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, Name, gvDetail);
			new CustomizeGridLayout(myDBSetting, Name, gvSubdetail);
			new CustomizeGridLayout(myDBSetting, Name, gvItemSN);

			// Must be set before Reload, which returns early while the flag is false.
			myIsInitialize = true;
			Reload(itemCode);
		}

		public bool IsInitialize
		{
			get { return myIsInitialize; }
		}

		public void SetFilterToBlank()
		{
			myItemCode = string.Empty;
		}

		/// <summary>
		/// Only a change of item code or to-date triggers a query, or a reload after
		/// SetFilterToBlank has run.
		/// </summary>
		public void Reload(string itemCode)
		{
			if (!IsInitialize)
			{
				return;
			}

			// Skips reloading while the detail view's column customization form is open.
			if (gvDetail.CustomizationForm != null)
			{
				return;
			}

			DateTime fromDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			// A to-date earlier than the data start date is rejected. The editor is reset to the
			// start date and no query runs, so the next Reload with unchanged input queries from
			// the corrected date.
			if (dateEditTo.DateTime < fromDate)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(UCStockCardLocalizedId.ErrorMessage_DateEqualOrLarger, fromDate.ToLongDateString()));
				dateEditTo.DateTime = fromDate;
				return;
			}
			// An unchanged item code and to-date skip the query. After SetFilterToBlank empties
			// myItemCode, the same non-empty code counts as changed and queries again.
			if (itemCode == myItemCode && dateEditTo.DateTime == myToDate)
			{
				return;
			}

			myItemCode = itemCode;
			myToDate = dateEditTo.DateTime;

			// Inquire takes date editors rather than dates, so a temporary editor carries the
			// from-date.
			DateEdit tempEditor = new DateEdit();
			tempEditor.DateTime = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			// Filters to exactly the one item code. The other three filters passed to Inquire are
			// blank.
			Filter tempItemCodeFilter = new Filter("A", "ItemCode");
            tempItemCodeFilter.Type = SearchFilter.FilterType.ByIndividual;
			tempItemCodeFilter.Add(myItemCode);

			try
			{
				myStockCard.Inquire(tempEditor, dateEditTo, new Filter("", ""), tempItemCodeFilter, new Filter("", ""), new Filter("", ""), true, true, true, ShowUOMOption.SeparateUOM, PrintBatchOption.PrintBatch);
			}
			catch (DataAccessException err)
			{
				// Both cached values are reset after a failure, so retrying with the same code and
				// date runs the query again instead of hitting the unchanged-input check.
				AppMessage.ShowErrorMessage(ParentForm, err.Message);
				myItemCode = string.Empty;
				myToDate = new DateTime(1, 1, 1);
				return;
			}

			// When Reload runs on a worker thread, binding is marshalled to the UI thread and
			// waits for it to finish.
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(OnDataSourceChanged));
				return;
			}
			OnDataSourceChanged();
		}

		/// <summary>
		/// Only the Master table is bound. The lower levels come from the data set's relations,
		/// whose names match the level nodes added in Initialize.
		/// </summary>
		private void OnDataSourceChanged()
		{
			gctrReport.DataSource = myStockCard.ResultDataSet.Tables["Master"];
		}

		/// <summary>
		/// Maps result field names to Quantity, Cost, Date and DateTime display formats, which
		/// FormControlUtil applies to this control's columns.
		/// </summary>
		private void InitializeFormControl()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            formControlUtil.AddField("Balance", "Quantity");
            formControlUtil.AddField("InQty", "Quantity");
            formControlUtil.AddField("OutQty", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("FIFOQty", "Quantity");
            formControlUtil.AddField("BalanceQty", "Quantity");
            formControlUtil.AddField("CSGNBalQty", "Quantity");
            formControlUtil.AddField("BalQtyAfterCSGN", "Quantity");
			formControlUtil.AddField("BalanceCost", "Cost");
			formControlUtil.AddField("TotalCost", "Cost");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("Cost", "Cost");
			formControlUtil.AddField("FIFOCost", "Cost");
			formControlUtil.AddField("AdjustedCost", "Cost");
			formControlUtil.AddField("CSGNCost", "Cost");
			formControlUtil.AddField("BalCostAfterCSGN", "Cost");
			formControlUtil.AddField("AverageBFCost", "Cost");
			formControlUtil.AddField("AverageBalanceCost", "Cost");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.InitControls(this);
			// Replaces the designer's group summaries with five items: a count by ItemCode and
			// sums of Balance, TotalCost, BalanceQty and BalanceCost. Each is formatted with the
			// database's quantity or currency format string.
			if (myDecimalSetting != null)
			{
				gvMaster.GroupSummary.Clear();
				gvMaster.GroupSummary.AddRange(new GridSummaryItem[]{
                  new GridGroupSummaryItem(SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}")),
                  new GridGroupSummaryItem(SummaryItemType.Sum, "Balance", null, Localizer.GetString(GridGroupSummaryItemStringId.BFQty, myDecimalSetting.GetQuantityFormatString(0))),
                  new GridGroupSummaryItem(SummaryItemType.Sum, "TotalCost", null, Localizer.GetString(GridGroupSummaryItemStringId.BFCost, myDecimalSetting.GetCurrencyFormatString(0))),
                  new GridGroupSummaryItem(SummaryItemType.Sum, "BalanceQty", null, Localizer.GetString(GridGroupSummaryItemStringId.BalanceQty, myDecimalSetting.GetQuantityFormatString(0))),
                  new GridGroupSummaryItem(SummaryItemType.Sum, "BalanceCost", null, Localizer.GetString(GridGroupSummaryItemStringId.BalanceCost, myDecimalSetting.GetCurrencyFormatString(0)))});
			}
		}

		/// <summary>
		/// Uses whichever view has focus, not a fixed view, so it works for both double-click
		/// handlers. It reads DocType and DocKey from that view's focused row and does nothing if
		/// there is no such row.
		/// </summary>
		private void GoToDocument()
		{
			ColumnView masterView = (ColumnView)gctrReport.FocusedView;
			DataRow selectedMasterDataRow = masterView.GetDataRow(masterView.FocusedRowHandle);
			if (selectedMasterDataRow != null)
			{
				string docType = selectedMasterDataRow["DocType"].ToString();
				long docKey = Convert.ToInt64(selectedMasterDataRow["DocKey"]);
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		/// <summary>
		/// Drills down only on a left-button double-click that lands inside a data row, and only
		/// when the user holds the SYS_BHV_DRILLDOWN right.
		/// </summary>
		private void gvDetail_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}
		}

		/// <summary>
		/// When AccessRight is null, no listener is registered and columns keep their designer
		/// visibility.
		/// </summary>
		private void InitAccessRight()
		{
			if (myUserAuthentication.AccessRight != null)
			{
				// Applies the current rights once right away. The listener then re-applies them
				// whenever they change.
				myAccessRightDelegate = AccessRightListener;
				myUserAuthentication.AccessRight.AddListener(myAccessRightDelegate);
				ControlByAccessRight();
			}
		}

		/// <summary>
		/// The listener may be called off the UI thread, so the update is queued onto it with
		/// BeginInvoke.
		/// </summary>
		private void AccessRightListener()
		{
			BeginInvoke(new MethodInvoker(ControlByAccessRight));
		}

		/// <summary>
		/// Without SYS_BHV_VIEW_COST, cost columns on the master, detail and subdetail levels are
		/// hidden and removed from the customization form, so users cannot add them back. Quantity
		/// columns are unaffected.
		/// </summary>
		private void ControlByAccessRight()
		{
			bool viewCostRight = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
			colBFCost.Visible = viewCostRight;
			colBFCost.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colAvgBFCost.Visible = viewCostRight;
			colAvgBFCost.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colBalanceCost1.Visible = viewCostRight;
			colBalanceCost1.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colAvgCost1.Visible = viewCostRight;
			colAvgCost1.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colCSGNCost.Visible = viewCostRight;
			colCSGNCost.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colBalCostAfterCSGN.Visible = viewCostRight;
			colBalCostAfterCSGN.OptionsColumn.ShowInCustomizationForm = viewCostRight;

			colCost2.Visible = viewCostRight;
			colCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colTotalCost2.Visible = viewCostRight;
			colTotalCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colBalanceCost2.Visible = viewCostRight;
			colBalanceCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colAvgCost2.Visible = viewCostRight;
			colAvgCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colFIFOCost2.Visible = viewCostRight;
			colFIFOCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;
			colAdjustedCost2.Visible = viewCostRight;
			colAdjustedCost2.OptionsColumn.ShowInCustomizationForm = viewCostRight;

			colFIFOCost3.Visible = viewCostRight;
			colFIFOCost3.OptionsColumn.ShowInCustomizationForm = viewCostRight;

			// Turns the TotalCost and BalanceCost group sums off, or back on, so cost totals
			// follow the same right as the columns. This relies on InitializeFormControl having
			// created those items.
			foreach (GridSummaryItem summaryItem in gvMaster.GroupSummary)
			{
				if (summaryItem.FieldName == "TotalCost" || summaryItem.FieldName == "BalanceCost")
				{
					summaryItem.SummaryType = viewCostRight ? SummaryItemType.Sum : SummaryItemType.None;
				}
			}
		}

		/// <summary>
		/// Same drill-down rules as the detail view: left button, inside a row, and the drill-down
		/// right required.
		/// </summary>
		private void gvSubdetail_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}
			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}
		}

		/// <summary>
		/// Removes the access-right listener, so later right changes no longer queue work onto this
		/// control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight != null)
			{
				UserAuthentication.GetOrCreate(myDBSetting).AccessRight.RemoveListener(myAccessRightDelegate);
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup. The level tree set here is replaced in Initialize, and the master group
		/// summaries loaded from resources are replaced in InitializeFormControl. Master rows sort
		/// by item code, location, batch number and UOM, and serial number rows sort by serial
		/// number.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UCStockCard));
			GridLevelNode gridLevelNode1 = new GridLevelNode();
			GridLevelNode gridLevelNode2 = new GridLevelNode();
			GridLevelNode gridLevelNode3 = new GridLevelNode();
			gvDetail = new GridView();
			colItemCode2 = new GridColumn();
			colLocation2 = new GridColumn();
			colBatchNo2 = new GridColumn();
			colUOM2 = new GridColumn();
			colProjNo2 = new GridColumn();
			colDeptNo2 = new GridColumn();
			colDocDate2 = new GridColumn();
			colDocType2 = new GridColumn();
			colDocNo2 = new GridColumn();
			colDescription2 = new GridColumn();
			colRefDocNo2 = new GridColumn();
			colReferTo2 = new GridColumn();
			colSerialNoList = new GridColumn();
			colInQty2 = new GridColumn();
			colOutQty2 = new GridColumn();
			colBalanceString2 = new GridColumn();
			colQty2 = new GridColumn();
			colCost2 = new GridColumn();
			colTotalCost2 = new GridColumn();
			colBalance2 = new GridColumn();
			colBalanceCost2 = new GridColumn();
			colAvgCost2 = new GridColumn();
			colSeq2 = new GridColumn();
			colFIFOSeq2 = new GridColumn();
			colFIFOQty2 = new GridColumn();
			colFIFOCost2 = new GridColumn();
			colAdjustedCost2 = new GridColumn();
			colCostTypeString2 = new GridColumn();
			colLastModified2 = new GridColumn();
			gctrReport = new GridControl();
			gvSubdetail = new GridView();
			colFIFOSeq3 = new GridColumn();
			colFIFOQty3 = new GridColumn();
			colFIFOCost3 = new GridColumn();
			gvItemSN = new GridView();
			colSerialNo4 = new GridColumn();
			colItemCode4 = new GridColumn();
			colBatchNo4 = new GridColumn();
			colManufacturedDate4 = new GridColumn();
			colExpiryDate4 = new GridColumn();
			colLastSalesDate4 = new GridColumn();
			colRemark4 = new GridColumn();
			colQty4 = new GridColumn();
			colLocation4 = new GridColumn();
			colCSGNQty4 = new GridColumn();
			gvMaster = new GridView();
			colItemCode1 = new GridColumn();
			colLocation1 = new GridColumn();
			colBatchNo1 = new GridColumn();
			colUOM1 = new GridColumn();
			colItemGroup1 = new GridColumn();
			colItemType1 = new GridColumn();
			colDescription1 = new GridColumn();
			colDesc21 = new GridColumn();
			colCostingMethodString1 = new GridColumn();
			colBalanceBFWord1 = new GridColumn();
			colBalance1 = new GridColumn();
			colBFCost = new GridColumn();
			colAvgBFCost = new GridColumn();
			colBalanceQty1 = new GridColumn();
			colBalanceCost1 = new GridColumn();
			colAvgCost1 = new GridColumn();
			colCSGNBalQty = new GridColumn();
			colCSGNCost = new GridColumn();
			colBalQtyAfterCSGN = new GridColumn();
			colBalCostAfterCSGN = new GridColumn();
			colLocationDesc = new GridColumn();
			colLocationDesc2 = new GridColumn();
			pnDateRange = new PanelControl();
			dateEditTo = new DateEdit();
			label1 = new Label();
			((ISupportInitialize)gvDetail).BeginInit();
			((ISupportInitialize)gctrReport).BeginInit();
			((ISupportInitialize)gvSubdetail).BeginInit();
			((ISupportInitialize)gvItemSN).BeginInit();
			((ISupportInitialize)gvMaster).BeginInit();
			((ISupportInitialize)pnDateRange).BeginInit();
			pnDateRange.SuspendLayout();
			((ISupportInitialize)dateEditTo.Properties.CalendarTimeProperties).BeginInit();
			((ISupportInitialize)dateEditTo.Properties).BeginInit();
			SuspendLayout();
			// 
			// gvDetail
			// 
			gvDetail.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor");
			gvDetail.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor");
			gvDetail.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor");
			gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			gvDetail.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor");
			gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor");
			gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor");
			gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			gvDetail.Appearance.Empty.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Empty.BackColor");
			gvDetail.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.Empty.BackColor2");
			gvDetail.Appearance.Empty.Options.UseBackColor = true;
			gvDetail.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.BackColor");
			gvDetail.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor");
			gvDetail.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor");
			gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
			gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
			gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
			gvDetail.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor");
			gvDetail.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor");
			gvDetail.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor");
			gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
			gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
			gvDetail.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor");
			gvDetail.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2");
			gvDetail.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor");
			gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
			gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
			gvDetail.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FixedLine.BackColor");
			gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
			gvDetail.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor");
			gvDetail.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor");
			gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
			gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
			gvDetail.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor");
			gvDetail.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor");
			gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
			gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
			gvDetail.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor");
			gvDetail.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor");
			gvDetail.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor");
			gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
			gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
			gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
			gvDetail.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupButton.BackColor");
			gvDetail.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor");
			gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
			gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
			gvDetail.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor");
			gvDetail.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor");
			gvDetail.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor");
			gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
			gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
			gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
			gvDetail.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor");
			gvDetail.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2");
			gvDetail.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor");
			gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
			gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
			gvDetail.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.BackColor");
			gvDetail.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor");
			gvDetail.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor");
			gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
			gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
			gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
			gvDetail.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor");
			gvDetail.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor");
			gvDetail.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor");
			gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
			gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
			gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
			gvDetail.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor");
			gvDetail.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor");
			gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
			gvDetail.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.HorzLine.BackColor");
			gvDetail.Appearance.HorzLine.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.HorzLine.BorderColor");
			gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
			gvDetail.Appearance.HorzLine.Options.UseBorderColor = true;
			gvDetail.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.BackColor");
			gvDetail.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.BorderColor");
			gvDetail.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.OddRow.ForeColor");
			gvDetail.Appearance.OddRow.Options.UseBackColor = true;
			gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
			gvDetail.Appearance.OddRow.Options.UseForeColor = true;
			gvDetail.Appearance.Preview.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Preview.BackColor");
			gvDetail.Appearance.Preview.Font = (Font)resources.GetObject("gvDetail.Appearance.Preview.Font");
			gvDetail.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.Preview.ForeColor");
			gvDetail.Appearance.Preview.Options.UseBackColor = true;
			gvDetail.Appearance.Preview.Options.UseFont = true;
			gvDetail.Appearance.Preview.Options.UseForeColor = true;
			gvDetail.Appearance.Row.BackColor = (Color)resources.GetObject("gvDetail.Appearance.Row.BackColor");
			gvDetail.Appearance.Row.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.Row.ForeColor");
			gvDetail.Appearance.Row.Options.UseBackColor = true;
			gvDetail.Appearance.Row.Options.UseForeColor = true;
			gvDetail.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor");
			gvDetail.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2");
			gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
			gvDetail.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor");
			gvDetail.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor");
			gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
			gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
			gvDetail.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor");
			gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
			gvDetail.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvDetail.Appearance.VertLine.BackColor");
			gvDetail.Appearance.VertLine.BorderColor = (Color)resources.GetObject("gvDetail.Appearance.VertLine.BorderColor");
			gvDetail.Appearance.VertLine.Options.UseBackColor = true;
			gvDetail.Appearance.VertLine.Options.UseBorderColor = true;
			gvDetail.Columns.AddRange(new GridColumn[] {
				colItemCode2, colLocation2, colBatchNo2, colUOM2, colProjNo2, colDeptNo2, colDocDate2, colDocType2,
				colDocNo2, colDescription2, colRefDocNo2, colReferTo2, colSerialNoList, colInQty2, colOutQty2,
				colBalanceString2, colQty2, colCost2, colTotalCost2, colBalance2, colBalanceCost2, colAvgCost2,
				colSeq2, colFIFOSeq2, colFIFOQty2, colFIFOCost2, colAdjustedCost2, colCostTypeString2, colLastModified2});
			gvDetail.GridControl = gctrReport;
			gvDetail.Name = "gvDetail";
			gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
			gvDetail.OptionsBehavior.Editable = false;
			gvDetail.OptionsCustomization.AllowSort = false;
			gvDetail.OptionsDetail.AllowZoomDetail = false;
			gvDetail.OptionsDetail.ShowDetailTabs = false;
			gvDetail.OptionsPrint.ExpandAllDetails = true;
			gvDetail.OptionsPrint.PrintDetails = true;
			gvDetail.OptionsView.EnableAppearanceEvenRow = true;
			gvDetail.OptionsView.EnableAppearanceOddRow = true;
			gvDetail.OptionsView.ShowGroupPanel = false;
			gvDetail.DoubleClick += new EventHandler(gvDetail_DoubleClick);
			// 
			// colItemCode2
			// 
			resources.ApplyResources(colItemCode2, "colItemCode2");
			colItemCode2.FieldName = "ItemCode";
			colItemCode2.Name = "colItemCode2";
			// 
			// colLocation2
			// 
			resources.ApplyResources(colLocation2, "colLocation2");
			colLocation2.FieldName = "Location";
			colLocation2.Name = "colLocation2";
			// 
			// colBatchNo2
			// 
			resources.ApplyResources(colBatchNo2, "colBatchNo2");
			colBatchNo2.FieldName = "BatchNo";
			colBatchNo2.Name = "colBatchNo2";
			// 
			// colUOM2
			// 
			resources.ApplyResources(colUOM2, "colUOM2");
			colUOM2.FieldName = "UOM";
			colUOM2.Name = "colUOM2";
			// 
			// colProjNo2
			// 
			resources.ApplyResources(colProjNo2, "colProjNo2");
			colProjNo2.FieldName = "ProjNo";
			colProjNo2.Name = "colProjNo2";
			// 
			// colDeptNo2
			// 
			resources.ApplyResources(colDeptNo2, "colDeptNo2");
			colDeptNo2.FieldName = "DeptNo";
			colDeptNo2.Name = "colDeptNo2";
			// 
			// colDocDate2
			// 
			resources.ApplyResources(colDocDate2, "colDocDate2");
			colDocDate2.FieldName = "DocDate";
			colDocDate2.Name = "colDocDate2";
			// 
			// colDocType2
			// 
			resources.ApplyResources(colDocType2, "colDocType2");
			colDocType2.FieldName = "DocType";
			colDocType2.Name = "colDocType2";
			// 
			// colDocNo2
			// 
			resources.ApplyResources(colDocNo2, "colDocNo2");
			colDocNo2.FieldName = "DocNo";
			colDocNo2.Name = "colDocNo2";
			// 
			// colDescription2
			// 
			resources.ApplyResources(colDescription2, "colDescription2");
			colDescription2.FieldName = "Description";
			colDescription2.Name = "colDescription2";
			// 
			// colRefDocNo2
			// 
			resources.ApplyResources(colRefDocNo2, "colRefDocNo2");
			colRefDocNo2.FieldName = "RefDocNo";
			colRefDocNo2.Name = "colRefDocNo2";
			// 
			// colReferTo2
			// 
			resources.ApplyResources(colReferTo2, "colReferTo2");
			colReferTo2.FieldName = "ReferTo";
			colReferTo2.Name = "colReferTo2";
			// 
			// colSerialNoList
			// 
			resources.ApplyResources(colSerialNoList, "colSerialNoList");
			colSerialNoList.FieldName = "SerialNoList";
			colSerialNoList.Name = "colSerialNoList";
			colSerialNoList.OptionsColumn.AllowEdit = false;
			// 
			// colInQty2
			// 
			resources.ApplyResources(colInQty2, "colInQty2");
			colInQty2.FieldName = "InQty";
			colInQty2.Name = "colInQty2";
			// 
			// colOutQty2
			// 
			resources.ApplyResources(colOutQty2, "colOutQty2");
			colOutQty2.FieldName = "OutQty";
			colOutQty2.Name = "colOutQty2";
			// 
			// colBalanceString2
			// 
			resources.ApplyResources(colBalanceString2, "colBalanceString2");
			colBalanceString2.FieldName = "BalanceString";
			colBalanceString2.Name = "colBalanceString2";
			// 
			// colQty2
			// 
			resources.ApplyResources(colQty2, "colQty2");
			colQty2.FieldName = "Qty";
			colQty2.Name = "colQty2";
			// 
			// colCost2
			// 
			resources.ApplyResources(colCost2, "colCost2");
			colCost2.FieldName = "Cost";
			colCost2.Name = "colCost2";
			// 
			// colTotalCost2
			// 
			resources.ApplyResources(colTotalCost2, "colTotalCost2");
			colTotalCost2.FieldName = "TotalCost";
			colTotalCost2.Name = "colTotalCost2";
			// 
			// colBalance2
			// 
			resources.ApplyResources(colBalance2, "colBalance2");
			colBalance2.FieldName = "Balance";
			colBalance2.Name = "colBalance2";
			// 
			// colBalanceCost2
			// 
			resources.ApplyResources(colBalanceCost2, "colBalanceCost2");
			colBalanceCost2.FieldName = "BalanceCost";
			colBalanceCost2.Name = "colBalanceCost2";
			// 
			// colAvgCost2
			// 
			resources.ApplyResources(colAvgCost2, "colAvgCost2");
			colAvgCost2.FieldName = "AverageBalanceCost";
			colAvgCost2.Name = "colAvgCost2";
			// 
			// colSeq2
			// 
			resources.ApplyResources(colSeq2, "colSeq2");
			colSeq2.FieldName = "Seq";
			colSeq2.Name = "colSeq2";
			// 
			// colFIFOSeq2
			// 
			resources.ApplyResources(colFIFOSeq2, "colFIFOSeq2");
			colFIFOSeq2.FieldName = "FIFOSeq";
			colFIFOSeq2.Name = "colFIFOSeq2";
			// 
			// colFIFOQty2
			// 
			resources.ApplyResources(colFIFOQty2, "colFIFOQty2");
			colFIFOQty2.FieldName = "FIFOQty";
			colFIFOQty2.Name = "colFIFOQty2";
			// 
			// colFIFOCost2
			// 
			resources.ApplyResources(colFIFOCost2, "colFIFOCost2");
			colFIFOCost2.FieldName = "FIFOCost";
			colFIFOCost2.Name = "colFIFOCost2";
			// 
			// colAdjustedCost2
			// 
			resources.ApplyResources(colAdjustedCost2, "colAdjustedCost2");
			colAdjustedCost2.FieldName = "AdjustedCost";
			colAdjustedCost2.Name = "colAdjustedCost2";
			// 
			// colCostTypeString2
			// 
			resources.ApplyResources(colCostTypeString2, "colCostTypeString2");
			colCostTypeString2.FieldName = "CostTypeString";
			colCostTypeString2.Name = "colCostTypeString2";
			// 
			// colLastModified2
			// 
			resources.ApplyResources(colLastModified2, "colLastModified2");
			colLastModified2.FieldName = "LastModified";
			colLastModified2.Name = "colLastModified2";
			// 
			// gctrReport
			// 
			resources.ApplyResources(gctrReport, "gctrReport");
			gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
			gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
			gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = gvDetail;
			gridLevelNode1.RelationName = "Level1";
			gridLevelNode2.LevelTemplate = gvSubdetail;
			gridLevelNode2.RelationName = "Level2";
			gridLevelNode3.LevelTemplate = gvItemSN;
			gridLevelNode3.RelationName = "Level3";
			gctrReport.LevelTree.Nodes.AddRange(new GridLevelNode[] { gridLevelNode1, gridLevelNode2, gridLevelNode3 });
			gctrReport.MainView = gvMaster;
			gctrReport.Name = "gctrReport";
			gctrReport.UseEmbeddedNavigator = true;
			gctrReport.ViewCollection.AddRange(new BaseView[] { gvSubdetail, gvItemSN, gvMaster, gvDetail });
			// 
			// gvSubdetail
			// 
			gvSubdetail.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.BackColor");
			gvSubdetail.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.BorderColor");
			gvSubdetail.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButton.ForeColor");
			gvSubdetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gvSubdetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			gvSubdetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			gvSubdetail.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.BackColor");
			gvSubdetail.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.BorderColor");
			gvSubdetail.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.ColumnFilterButtonActive.ForeColor");
			gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			gvSubdetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			gvSubdetail.Appearance.Empty.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.Empty.BackColor");
			gvSubdetail.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvSubdetail.Appearance.Empty.BackColor2");
			gvSubdetail.Appearance.Empty.Options.UseBackColor = true;
			gvSubdetail.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.EvenRow.BackColor");
			gvSubdetail.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.EvenRow.BorderColor");
			gvSubdetail.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.EvenRow.ForeColor");
			gvSubdetail.Appearance.EvenRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.EvenRow.Options.UseBorderColor = true;
			gvSubdetail.Appearance.EvenRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.BackColor");
			gvSubdetail.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.BorderColor");
			gvSubdetail.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.FilterCloseButton.ForeColor");
			gvSubdetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
			gvSubdetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			gvSubdetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
			gvSubdetail.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FilterPanel.BackColor");
			gvSubdetail.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvSubdetail.Appearance.FilterPanel.BackColor2");
			gvSubdetail.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.FilterPanel.ForeColor");
			gvSubdetail.Appearance.FilterPanel.Options.UseBackColor = true;
			gvSubdetail.Appearance.FilterPanel.Options.UseForeColor = true;
			gvSubdetail.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FixedLine.BackColor");
			gvSubdetail.Appearance.FixedLine.Options.UseBackColor = true;
			gvSubdetail.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FocusedCell.BackColor");
			gvSubdetail.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.FocusedCell.ForeColor");
			gvSubdetail.Appearance.FocusedCell.Options.UseBackColor = true;
			gvSubdetail.Appearance.FocusedCell.Options.UseForeColor = true;
			gvSubdetail.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FocusedRow.BackColor");
			gvSubdetail.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.FocusedRow.ForeColor");
			gvSubdetail.Appearance.FocusedRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.FocusedRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.FooterPanel.BackColor");
			gvSubdetail.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.FooterPanel.BorderColor");
			gvSubdetail.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.FooterPanel.ForeColor");
			gvSubdetail.Appearance.FooterPanel.Options.UseBackColor = true;
			gvSubdetail.Appearance.FooterPanel.Options.UseBorderColor = true;
			gvSubdetail.Appearance.FooterPanel.Options.UseForeColor = true;
			gvSubdetail.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupButton.BackColor");
			gvSubdetail.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupButton.BorderColor");
			gvSubdetail.Appearance.GroupButton.Options.UseBackColor = true;
			gvSubdetail.Appearance.GroupButton.Options.UseBorderColor = true;
			gvSubdetail.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupFooter.BackColor");
			gvSubdetail.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupFooter.BorderColor");
			gvSubdetail.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupFooter.ForeColor");
			gvSubdetail.Appearance.GroupFooter.Options.UseBackColor = true;
			gvSubdetail.Appearance.GroupFooter.Options.UseBorderColor = true;
			gvSubdetail.Appearance.GroupFooter.Options.UseForeColor = true;
			gvSubdetail.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupPanel.BackColor");
			gvSubdetail.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvSubdetail.Appearance.GroupPanel.BackColor2");
			gvSubdetail.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupPanel.ForeColor");
			gvSubdetail.Appearance.GroupPanel.Options.UseBackColor = true;
			gvSubdetail.Appearance.GroupPanel.Options.UseForeColor = true;
			gvSubdetail.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupRow.BackColor");
			gvSubdetail.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupRow.BorderColor");
			gvSubdetail.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.GroupRow.ForeColor");
			gvSubdetail.Appearance.GroupRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.GroupRow.Options.UseBorderColor = true;
			gvSubdetail.Appearance.GroupRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.HeaderPanel.BackColor");
			gvSubdetail.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.HeaderPanel.BorderColor");
			gvSubdetail.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.HeaderPanel.ForeColor");
			gvSubdetail.Appearance.HeaderPanel.Options.UseBackColor = true;
			gvSubdetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
			gvSubdetail.Appearance.HeaderPanel.Options.UseForeColor = true;
			gvSubdetail.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.HideSelectionRow.BackColor");
			gvSubdetail.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.HideSelectionRow.ForeColor");
			gvSubdetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.HorzLine.BackColor");
			gvSubdetail.Appearance.HorzLine.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.HorzLine.BorderColor");
			gvSubdetail.Appearance.HorzLine.Options.UseBackColor = true;
			gvSubdetail.Appearance.HorzLine.Options.UseBorderColor = true;
			gvSubdetail.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.OddRow.BackColor");
			gvSubdetail.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.OddRow.BorderColor");
			gvSubdetail.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.OddRow.ForeColor");
			gvSubdetail.Appearance.OddRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.OddRow.Options.UseBorderColor = true;
			gvSubdetail.Appearance.OddRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.Preview.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.Preview.BackColor");
			gvSubdetail.Appearance.Preview.Font = (Font)resources.GetObject("gvSubdetail.Appearance.Preview.Font");
			gvSubdetail.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.Preview.ForeColor");
			gvSubdetail.Appearance.Preview.Options.UseBackColor = true;
			gvSubdetail.Appearance.Preview.Options.UseFont = true;
			gvSubdetail.Appearance.Preview.Options.UseForeColor = true;
			gvSubdetail.Appearance.Row.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.Row.BackColor");
			gvSubdetail.Appearance.Row.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.Row.ForeColor");
			gvSubdetail.Appearance.Row.Options.UseBackColor = true;
			gvSubdetail.Appearance.Row.Options.UseForeColor = true;
			gvSubdetail.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.RowSeparator.BackColor");
			gvSubdetail.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvSubdetail.Appearance.RowSeparator.BackColor2");
			gvSubdetail.Appearance.RowSeparator.Options.UseBackColor = true;
			gvSubdetail.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.SelectedRow.BackColor");
			gvSubdetail.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvSubdetail.Appearance.SelectedRow.ForeColor");
			gvSubdetail.Appearance.SelectedRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.SelectedRow.Options.UseForeColor = true;
			gvSubdetail.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.TopNewRow.BackColor");
			gvSubdetail.Appearance.TopNewRow.Options.UseBackColor = true;
			gvSubdetail.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvSubdetail.Appearance.VertLine.BackColor");
			gvSubdetail.Appearance.VertLine.BorderColor = (Color)resources.GetObject("gvSubdetail.Appearance.VertLine.BorderColor");
			gvSubdetail.Appearance.VertLine.Options.UseBackColor = true;
			gvSubdetail.Appearance.VertLine.Options.UseBorderColor = true;
			gvSubdetail.Columns.AddRange(new GridColumn[] { colFIFOSeq3, colFIFOQty3, colFIFOCost3 });
			gvSubdetail.GridControl = gctrReport;
			gvSubdetail.Name = "gvSubdetail";
			gvSubdetail.OptionsBehavior.AllowIncrementalSearch = true;
			gvSubdetail.OptionsBehavior.Editable = false;
			gvSubdetail.OptionsCustomization.AllowSort = false;
			gvSubdetail.OptionsDetail.AllowZoomDetail = false;
			gvSubdetail.OptionsPrint.ExpandAllDetails = true;
			gvSubdetail.OptionsPrint.PrintDetails = true;
			gvSubdetail.OptionsView.EnableAppearanceEvenRow = true;
			gvSubdetail.OptionsView.EnableAppearanceOddRow = true;
			gvSubdetail.OptionsView.ShowGroupPanel = false;
			gvSubdetail.DoubleClick += new EventHandler(gvSubdetail_DoubleClick);
			// 
			// colFIFOSeq3
			// 
			resources.ApplyResources(colFIFOSeq3, "colFIFOSeq3");
			colFIFOSeq3.FieldName = "FIFOSeq";
			colFIFOSeq3.Name = "colFIFOSeq3";
			// 
			// colFIFOQty3
			// 
			resources.ApplyResources(colFIFOQty3, "colFIFOQty3");
			colFIFOQty3.FieldName = "FIFOQty";
			colFIFOQty3.Name = "colFIFOQty3";
			// 
			// colFIFOCost3
			// 
			resources.ApplyResources(colFIFOCost3, "colFIFOCost3");
			colFIFOCost3.FieldName = "FIFOCost";
			colFIFOCost3.Name = "colFIFOCost3";
			// 
			// gvItemSN
			// 
			gvItemSN.Columns.AddRange(new GridColumn[] {
				colSerialNo4, colItemCode4, colBatchNo4, colManufacturedDate4, colExpiryDate4,
				colLastSalesDate4, colRemark4, colQty4, colLocation4, colCSGNQty4});
			gvItemSN.GridControl = gctrReport;
			gvItemSN.Name = "gvItemSN";
			gvItemSN.OptionsBehavior.AllowIncrementalSearch = true;
			gvItemSN.OptionsBehavior.Editable = false;
			gvItemSN.OptionsPrint.ExpandAllDetails = true;
			gvItemSN.OptionsPrint.PrintDetails = true;
			gvItemSN.OptionsView.EnableAppearanceEvenRow = true;
			gvItemSN.OptionsView.EnableAppearanceOddRow = true;
			gvItemSN.OptionsView.ShowGroupPanel = false;
			gvItemSN.SortInfo.AddRange(new GridColumnSortInfo[] {
				new GridColumnSortInfo(colSerialNo4, ColumnSortOrder.Ascending)});
			// 
			// colSerialNo4
			// 
			resources.ApplyResources(colSerialNo4, "colSerialNo4");
			colSerialNo4.FieldName = "SerialNumber";
			colSerialNo4.Name = "colSerialNo4";
			// 
			// colItemCode4
			// 
			resources.ApplyResources(colItemCode4, "colItemCode4");
			colItemCode4.FieldName = "ItemCode";
			colItemCode4.Name = "colItemCode4";
			// 
			// colBatchNo4
			// 
			resources.ApplyResources(colBatchNo4, "colBatchNo4");
			colBatchNo4.FieldName = "BatchNo";
			colBatchNo4.Name = "colBatchNo4";
			// 
			// colManufacturedDate4
			// 
			resources.ApplyResources(colManufacturedDate4, "colManufacturedDate4");
			colManufacturedDate4.FieldName = "ManufacturedDate";
			colManufacturedDate4.Name = "colManufacturedDate4";
			// 
			// colExpiryDate4
			// 
			resources.ApplyResources(colExpiryDate4, "colExpiryDate4");
			colExpiryDate4.FieldName = "ExpiryDate";
			colExpiryDate4.Name = "colExpiryDate4";
			// 
			// colLastSalesDate4
			// 
			resources.ApplyResources(colLastSalesDate4, "colLastSalesDate4");
			colLastSalesDate4.FieldName = "LastSalesDate";
			colLastSalesDate4.Name = "colLastSalesDate4";
			// 
			// colRemark4
			// 
			resources.ApplyResources(colRemark4, "colRemark4");
			colRemark4.FieldName = "Remark";
			colRemark4.Name = "colRemark4";
			// 
			// colQty4
			// 
			resources.ApplyResources(colQty4, "colQty4");
			colQty4.FieldName = "Qty";
			colQty4.Name = "colQty4";
			// 
			// colLocation4
			// 
			resources.ApplyResources(colLocation4, "colLocation4");
			colLocation4.FieldName = "Location";
			colLocation4.Name = "colLocation4";
			// 
			// colCSGNQty4
			// 
			resources.ApplyResources(colCSGNQty4, "colCSGNQty4");
			colCSGNQty4.FieldName = "CSGNQty";
			colCSGNQty4.Name = "colCSGNQty4";
			// 
			// gvMaster
			// 
			gvMaster.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BackColor");
			gvMaster.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BorderColor");
			gvMaster.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButton.ForeColor");
			gvMaster.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			gvMaster.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			gvMaster.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			gvMaster.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BackColor");
			gvMaster.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BorderColor");
			gvMaster.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.ForeColor");
			gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			gvMaster.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			gvMaster.Appearance.Empty.BackColor = (Color)resources.GetObject("gvMaster.Appearance.Empty.BackColor");
			gvMaster.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvMaster.Appearance.Empty.BackColor2");
			gvMaster.Appearance.Empty.Options.UseBackColor = true;
			gvMaster.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.EvenRow.BackColor");
			gvMaster.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.EvenRow.BorderColor");
			gvMaster.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.EvenRow.ForeColor");
			gvMaster.Appearance.EvenRow.Options.UseBackColor = true;
			gvMaster.Appearance.EvenRow.Options.UseBorderColor = true;
			gvMaster.Appearance.EvenRow.Options.UseForeColor = true;
			gvMaster.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FilterCloseButton.BackColor");
			gvMaster.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.FilterCloseButton.BorderColor");
			gvMaster.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.FilterCloseButton.ForeColor");
			gvMaster.Appearance.FilterCloseButton.Options.UseBackColor = true;
			gvMaster.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			gvMaster.Appearance.FilterCloseButton.Options.UseForeColor = true;
			gvMaster.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor");
			gvMaster.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor2");
			gvMaster.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.FilterPanel.ForeColor");
			gvMaster.Appearance.FilterPanel.Options.UseBackColor = true;
			gvMaster.Appearance.FilterPanel.Options.UseForeColor = true;
			gvMaster.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FixedLine.BackColor");
			gvMaster.Appearance.FixedLine.Options.UseBackColor = true;
			gvMaster.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FocusedCell.BackColor");
			gvMaster.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.FocusedCell.ForeColor");
			gvMaster.Appearance.FocusedCell.Options.UseBackColor = true;
			gvMaster.Appearance.FocusedCell.Options.UseForeColor = true;
			gvMaster.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FocusedRow.BackColor");
			gvMaster.Appearance.FocusedRow.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.FocusedRow.BorderColor");
			gvMaster.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.FocusedRow.ForeColor");
			gvMaster.Appearance.FocusedRow.Options.UseBackColor = true;
			gvMaster.Appearance.FocusedRow.Options.UseBorderColor = true;
			gvMaster.Appearance.FocusedRow.Options.UseForeColor = true;
			gvMaster.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvMaster.Appearance.FooterPanel.BackColor");
			gvMaster.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.FooterPanel.BorderColor");
			gvMaster.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.FooterPanel.ForeColor");
			gvMaster.Appearance.FooterPanel.Options.UseBackColor = true;
			gvMaster.Appearance.FooterPanel.Options.UseBorderColor = true;
			gvMaster.Appearance.FooterPanel.Options.UseForeColor = true;
			gvMaster.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvMaster.Appearance.GroupButton.BackColor");
			gvMaster.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.GroupButton.BorderColor");
			gvMaster.Appearance.GroupButton.Options.UseBackColor = true;
			gvMaster.Appearance.GroupButton.Options.UseBorderColor = true;
			gvMaster.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvMaster.Appearance.GroupFooter.BackColor");
			gvMaster.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.GroupFooter.BorderColor");
			gvMaster.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.GroupFooter.ForeColor");
			gvMaster.Appearance.GroupFooter.Options.UseBackColor = true;
			gvMaster.Appearance.GroupFooter.Options.UseBorderColor = true;
			gvMaster.Appearance.GroupFooter.Options.UseForeColor = true;
			gvMaster.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor");
			gvMaster.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor2");
			gvMaster.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.GroupPanel.ForeColor");
			gvMaster.Appearance.GroupPanel.Options.UseBackColor = true;
			gvMaster.Appearance.GroupPanel.Options.UseForeColor = true;
			gvMaster.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.GroupRow.BackColor");
			gvMaster.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.GroupRow.BorderColor");
			gvMaster.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.GroupRow.ForeColor");
			gvMaster.Appearance.GroupRow.Options.UseBackColor = true;
			gvMaster.Appearance.GroupRow.Options.UseBorderColor = true;
			gvMaster.Appearance.GroupRow.Options.UseForeColor = true;
			gvMaster.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvMaster.Appearance.HeaderPanel.BackColor");
			gvMaster.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.HeaderPanel.BorderColor");
			gvMaster.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.HeaderPanel.ForeColor");
			gvMaster.Appearance.HeaderPanel.Options.UseBackColor = true;
			gvMaster.Appearance.HeaderPanel.Options.UseBorderColor = true;
			gvMaster.Appearance.HeaderPanel.Options.UseForeColor = true;
			gvMaster.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.HideSelectionRow.BackColor");
			gvMaster.Appearance.HideSelectionRow.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.HideSelectionRow.BorderColor");
			gvMaster.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.HideSelectionRow.ForeColor");
			gvMaster.Appearance.HideSelectionRow.Options.UseBackColor = true;
			gvMaster.Appearance.HideSelectionRow.Options.UseBorderColor = true;
			gvMaster.Appearance.HideSelectionRow.Options.UseForeColor = true;
			gvMaster.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvMaster.Appearance.HorzLine.BackColor");
			gvMaster.Appearance.HorzLine.Options.UseBackColor = true;
			gvMaster.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.OddRow.BackColor");
			gvMaster.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvMaster.Appearance.OddRow.BorderColor");
			gvMaster.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.OddRow.ForeColor");
			gvMaster.Appearance.OddRow.Options.UseBackColor = true;
			gvMaster.Appearance.OddRow.Options.UseBorderColor = true;
			gvMaster.Appearance.OddRow.Options.UseForeColor = true;
			gvMaster.Appearance.Preview.Font = (Font)resources.GetObject("gvMaster.Appearance.Preview.Font");
			gvMaster.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.Preview.ForeColor");
			gvMaster.Appearance.Preview.Options.UseFont = true;
			gvMaster.Appearance.Preview.Options.UseForeColor = true;
			gvMaster.Appearance.Row.BackColor = (Color)resources.GetObject("gvMaster.Appearance.Row.BackColor");
			gvMaster.Appearance.Row.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.Row.ForeColor");
			gvMaster.Appearance.Row.Options.UseBackColor = true;
			gvMaster.Appearance.Row.Options.UseForeColor = true;
			gvMaster.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor");
			gvMaster.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor2");
			gvMaster.Appearance.RowSeparator.Options.UseBackColor = true;
			gvMaster.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.SelectedRow.BackColor");
			gvMaster.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvMaster.Appearance.SelectedRow.ForeColor");
			gvMaster.Appearance.SelectedRow.Options.UseBackColor = true;
			gvMaster.Appearance.SelectedRow.Options.UseForeColor = true;
			gvMaster.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvMaster.Appearance.TopNewRow.BackColor");
			gvMaster.Appearance.TopNewRow.Options.UseBackColor = true;
			gvMaster.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvMaster.Appearance.VertLine.BackColor");
			gvMaster.Appearance.VertLine.Options.UseBackColor = true;
			gvMaster.Columns.AddRange(new GridColumn[] {
				colItemCode1, colLocation1, colBatchNo1, colUOM1, colItemGroup1, colItemType1, colDescription1,
				colDesc21, colCostingMethodString1, colBalanceBFWord1, colBalance1, colBFCost, colAvgBFCost,
				colBalanceQty1, colBalanceCost1, colAvgCost1, colCSGNBalQty, colCSGNCost, colBalQtyAfterCSGN,
				colBalCostAfterCSGN, colLocationDesc, colLocationDesc2});
			gvMaster.GridControl = gctrReport;
			gvMaster.GroupSummary.AddRange(new GridSummaryItem[] {
				new GridGroupSummaryItem((SummaryItemType)resources.GetObject("gvMaster.GroupSummary"), resources.GetString("gvMaster.GroupSummary1"), (GridColumn)resources.GetObject("gvMaster.GroupSummary2"), resources.GetString("gvMaster.GroupSummary3")),
				new GridGroupSummaryItem((SummaryItemType)resources.GetObject("gvMaster.GroupSummary4"), resources.GetString("gvMaster.GroupSummary5"), (GridColumn)resources.GetObject("gvMaster.GroupSummary6"), resources.GetString("gvMaster.GroupSummary7")),
				new GridGroupSummaryItem((SummaryItemType)resources.GetObject("gvMaster.GroupSummary8"), resources.GetString("gvMaster.GroupSummary9"), (GridColumn)resources.GetObject("gvMaster.GroupSummary10"), resources.GetString("gvMaster.GroupSummary11")),
				new GridGroupSummaryItem((SummaryItemType)resources.GetObject("gvMaster.GroupSummary12"), resources.GetString("gvMaster.GroupSummary13"), (GridColumn)resources.GetObject("gvMaster.GroupSummary14"), resources.GetString("gvMaster.GroupSummary15")),
				new GridGroupSummaryItem((SummaryItemType)resources.GetObject("gvMaster.GroupSummary16"), resources.GetString("gvMaster.GroupSummary17"), (GridColumn)resources.GetObject("gvMaster.GroupSummary18"), resources.GetString("gvMaster.GroupSummary19"))});
			gvMaster.Name = "gvMaster";
			gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
			gvMaster.OptionsBehavior.Editable = false;
			gvMaster.OptionsDetail.AllowZoomDetail = false;
			gvMaster.OptionsPrint.ExpandAllDetails = true;
			gvMaster.OptionsPrint.PrintDetails = true;
			gvMaster.OptionsView.EnableAppearanceEvenRow = true;
			gvMaster.OptionsView.EnableAppearanceOddRow = true;
			gvMaster.OptionsView.ShowFooter = true;
			gvMaster.OptionsView.ShowGroupPanel = false;
			gvMaster.SortInfo.AddRange(new GridColumnSortInfo[] {
				new GridColumnSortInfo(colItemCode1, ColumnSortOrder.Ascending),
				new GridColumnSortInfo(colLocation1, ColumnSortOrder.Ascending),
				new GridColumnSortInfo(colBatchNo1, ColumnSortOrder.Ascending),
				new GridColumnSortInfo(colUOM1, ColumnSortOrder.Ascending)});
			// 
			// colItemCode1
			// 
			resources.ApplyResources(colItemCode1, "colItemCode1");
			colItemCode1.FieldName = "ItemCode";
			colItemCode1.Name = "colItemCode1";
			// 
			// colLocation1
			// 
			resources.ApplyResources(colLocation1, "colLocation1");
			colLocation1.FieldName = "Location";
			colLocation1.Name = "colLocation1";
			// 
			// colBatchNo1
			// 
			resources.ApplyResources(colBatchNo1, "colBatchNo1");
			colBatchNo1.FieldName = "BatchNo";
			colBatchNo1.Name = "colBatchNo1";
			// 
			// colUOM1
			// 
			resources.ApplyResources(colUOM1, "colUOM1");
			colUOM1.FieldName = "UOM";
			colUOM1.Name = "colUOM1";
			colUOM1.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// colItemGroup1
			// 
			resources.ApplyResources(colItemGroup1, "colItemGroup1");
			colItemGroup1.FieldName = "ItemGroup";
			colItemGroup1.Name = "colItemGroup1";
			// 
			// colItemType1
			// 
			resources.ApplyResources(colItemType1, "colItemType1");
			colItemType1.FieldName = "ItemType";
			colItemType1.Name = "colItemType1";
			// 
			// colDescription1
			// 
			resources.ApplyResources(colDescription1, "colDescription1");
			colDescription1.FieldName = "Description";
			colDescription1.Name = "colDescription1";
			// 
			// colDesc21
			// 
			resources.ApplyResources(colDesc21, "colDesc21");
			colDesc21.FieldName = "Desc2";
			colDesc21.Name = "colDesc21";
			// 
			// colCostingMethodString1
			// 
			resources.ApplyResources(colCostingMethodString1, "colCostingMethodString1");
			colCostingMethodString1.FieldName = "CostingMethodString";
			colCostingMethodString1.Name = "colCostingMethodString1";
			// 
			// colBalanceBFWord1
			// 
			resources.ApplyResources(colBalanceBFWord1, "colBalanceBFWord1");
			colBalanceBFWord1.FieldName = "BalanceString";
			colBalanceBFWord1.Name = "colBalanceBFWord1";
			// 
			// colBalance1
			// 
			resources.ApplyResources(colBalance1, "colBalance1");
			colBalance1.FieldName = "Balance";
			colBalance1.Name = "colBalance1";
			colBalance1.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBalance1.Summary"))});
			// 
			// colBFCost
			// 
			resources.ApplyResources(colBFCost, "colBFCost");
			colBFCost.FieldName = "TotalCost";
			colBFCost.Name = "colBFCost";
			colBFCost.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBFCost.Summary"))});
			// 
			// colAvgBFCost
			// 
			resources.ApplyResources(colAvgBFCost, "colAvgBFCost");
			colAvgBFCost.FieldName = "AverageBFCost";
			colAvgBFCost.Name = "colAvgBFCost";
			// 
			// colBalanceQty1
			// 
			resources.ApplyResources(colBalanceQty1, "colBalanceQty1");
			colBalanceQty1.FieldName = "BalanceQty";
			colBalanceQty1.Name = "colBalanceQty1";
			colBalanceQty1.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBalanceQty1.Summary"))});
			// 
			// colBalanceCost1
			// 
			resources.ApplyResources(colBalanceCost1, "colBalanceCost1");
			colBalanceCost1.FieldName = "BalanceCost";
			colBalanceCost1.Name = "colBalanceCost1";
			colBalanceCost1.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBalanceCost1.Summary"))});
			// 
			// colAvgCost1
			// 
			resources.ApplyResources(colAvgCost1, "colAvgCost1");
			colAvgCost1.FieldName = "AverageBalanceCost";
			colAvgCost1.Name = "colAvgCost1";
			// 
			// colCSGNBalQty
			// 
			resources.ApplyResources(colCSGNBalQty, "colCSGNBalQty");
			colCSGNBalQty.FieldName = "CSGNBalQty";
			colCSGNBalQty.Name = "colCSGNBalQty";
			colCSGNBalQty.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colCSGNBalQty.Summary"))});
			// 
			// colCSGNCost
			// 
			resources.ApplyResources(colCSGNCost, "colCSGNCost");
			colCSGNCost.FieldName = "CSGNCost";
			colCSGNCost.Name = "colCSGNCost";
			colCSGNCost.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colCSGNCost.Summary"))});
			// 
			// colBalQtyAfterCSGN
			// 
			resources.ApplyResources(colBalQtyAfterCSGN, "colBalQtyAfterCSGN");
			colBalQtyAfterCSGN.FieldName = "BalQtyAfterCSGN";
			colBalQtyAfterCSGN.Name = "colBalQtyAfterCSGN";
			colBalQtyAfterCSGN.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBalQtyAfterCSGN.Summary"))});
			// 
			// colBalCostAfterCSGN
			// 
			resources.ApplyResources(colBalCostAfterCSGN, "colBalCostAfterCSGN");
			colBalCostAfterCSGN.FieldName = "BalCostAfterCSGN";
			colBalCostAfterCSGN.Name = "colBalCostAfterCSGN";
			colBalCostAfterCSGN.Summary.AddRange(new GridSummaryItem[] {
				new GridColumnSummaryItem((SummaryItemType)resources.GetObject("colBalCostAfterCSGN.Summary"))});
			// 
			// colLocationDesc
			// 
			resources.ApplyResources(colLocationDesc, "colLocationDesc");
			colLocationDesc.FieldName = "LocationDesc";
			colLocationDesc.Name = "colLocationDesc";
			// 
			// colLocationDesc2
			// 
			resources.ApplyResources(colLocationDesc2, "colLocationDesc2");
			colLocationDesc2.FieldName = "LocationDesc2";
			colLocationDesc2.Name = "colLocationDesc2";
			// 
			// pnDateRange
			// 
			pnDateRange.BorderStyle = BorderStyles.NoBorder;
			pnDateRange.Controls.Add(dateEditTo);
			pnDateRange.Controls.Add(label1);
			resources.ApplyResources(pnDateRange, "pnDateRange");
			pnDateRange.Name = "pnDateRange";
			// 
			// dateEditTo
			// 
			resources.ApplyResources(dateEditTo, "dateEditTo");
			dateEditTo.Name = "dateEditTo";
			dateEditTo.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("dateEditTo.Properties.Buttons"))});
			dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))});
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// UCStockCard
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(gctrReport);
			Controls.Add(pnDateRange);
			Name = "UCStockCard";
			((ISupportInitialize)gvDetail).EndInit();
			((ISupportInitialize)gctrReport).EndInit();
			((ISupportInitialize)gvSubdetail).EndInit();
			((ISupportInitialize)gvItemSN).EndInit();
			((ISupportInitialize)gvMaster).EndInit();
			((ISupportInitialize)pnDateRange).EndInit();
			pnDateRange.ResumeLayout(false);
			pnDateRange.PerformLayout();
			((ISupportInitialize)dateEditTo.Properties.CalendarTimeProperties).EndInit();
			((ISupportInitialize)dateEditTo.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
