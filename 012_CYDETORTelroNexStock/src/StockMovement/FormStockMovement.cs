/*
 * Shows a stock movement inquiry form: the user picks a date range, item, group, type, location
 * and batch filters plus report options, and Inquiry turns them into a result grid that can be
 * previewed or printed. The constructor builds the shared objects and restores the saved criteria
 * into the controls. sBtnInquiry_Click checks the dates, copies the control values into
 * myFormHelper.Criteria and calls Inquire. It then binds the helper's dtblStock to the grid and
 * passes the same table to the "OnFormInquiry" script hook. Licence module flags decide which
 * columns and filter panels appear, and the criteria are saved back through the helper when the
 * form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using System.Text;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock.StockMovement
{
	/// <summary>
	/// Grid report form whose filters, results and report settings all go through one
	/// StockMovementFormHelper.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormStockMovement : DevExpress.XtraEditors.XtraForm
	{
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
		private DevExpress.XtraBars.BarManager barManager1;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private CYDETOR.Data.DBSetting myDBSetting;
		private DevExpress.XtraGrid.Views.Grid.GridView gvStock;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType;
		private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colBFQty;
		private DevExpress.XtraGrid.Columns.GridColumn colGRQty;
		private DevExpress.XtraGrid.Columns.GridColumn colPIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colCPQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSRQty;
		private DevExpress.XtraGrid.Columns.GridColumn colASIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSAIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSTIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colUCIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colCNQty;
		private DevExpress.XtraGrid.Columns.GridColumn colDRQty;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalInQty;
		private DevExpress.XtraGrid.Columns.GridColumn colDOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colIVQty;
		private DevExpress.XtraGrid.Columns.GridColumn colCSQty;
		private DevExpress.XtraGrid.Columns.GridColumn colDNQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSIQty;
		private DevExpress.XtraGrid.Columns.GridColumn colASOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSAOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSTOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colUCOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colWOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colPRQty;
		private DevExpress.XtraGrid.Columns.GridColumn colGTQty;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalOutQty;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseQty;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesQty;
		/// <summary>
		/// Set to a new table at the start of each inquiry, then pointed at the helper's dtblStock
		/// once Inquire returns.
		/// </summary>
		private DataTable tblSource;
		/// <summary>
		/// Holds the sort choice that Criteria had before the current inquiry overwrote it.
		/// </summary>
		private InventorySortByOption mySortIDWhenInquiry;
		/// <summary>
		/// Holds the grouping choice that Criteria had before the current inquiry overwrote it.
		/// </summary>
		private GroupByItemGroupTypeLocationOption myGroupingIDWhenInquiry;
		private DevExpress.XtraGrid.Columns.GridColumn colCFQty;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
		/// <summary>
		/// Owns the criteria, the result table and the report options. FormClosed sets it to null
		/// after saving its settings.
		/// </summary>
		private StockMovementFormHelper myFormHelper;
		private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
		/// <summary>
		/// Script object for "StockMovement". It receives OnFormInitialize on Load and
		/// OnFormInquiry after each successful Inquire.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesQtyExcludedPOS;
		private DevExpress.XtraGrid.Columns.GridColumn colOSQty;
		private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panel2;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtUOMOption;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
		private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.ComboBoxEdit cboSortBy;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtDefaultGroupingOptions;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.CheckEdit chkShowCriteria;
		private DevExpress.XtraEditors.PanelControl panLocation;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.PanelControl panFilter;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private DevExpress.XtraEditors.DateEdit dateEditTo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.DateEdit dateEditFrom;
		private DevExpress.XtraEditors.PanelControl panBatch;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtPrintBatchOptions;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.PanelControl panItemActive;
		private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
		private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.CheckEdit chkIncludeNoTransactionItem;
		private DevExpress.XtraEditors.CheckEdit chkIncludeZeroBalance;
		/// <summary>
		/// Holds the UOM option combo. SetModuleFeatures hides it when the multi-UOM module is off.
		/// </summary>
		private System.Windows.Forms.Panel panelMultiUOM;

		/// <summary>
		/// Wraps the form so script methods can reach its database setting and its criteria panel,
		/// button panel and tab control without access to the private fields.
		/// </summary>
		public class FormEventArgs
		{
			FormStockMovement myForm;
			public FormEventArgs(FormStockMovement form)
			{
				myForm = form;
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
				// panel3 is the panel that holds the Inquiry, Preview, Print, toggle and Close
				// buttons.
				get { return myForm.panel3; }
			}

			public DevExpress.XtraTab.XtraTabControl TabControl
			{
				get { return myForm.tabControl1; }
			}
		}

		/// <summary>
		/// Inquiry variant of the script arguments. It adds the table the grid is about to show.
		/// </summary>
		public class FormInquiryEventArgs : FormEventArgs
		{
			DataTable myResultDataTable;

			public FormInquiryEventArgs(FormStockMovement form, DataTable resultDataTable)
				: base(form)
			{
				// The table is the helper's dtblStock object itself, so changes a script makes to
				// it appear in the grid that is bound to it next.
				myResultDataTable = resultDataTable;
			}

			public DataTable ResultDataTable
			{
				get { return myResultDataTable; }
			}
		}

		/// <summary>
		/// Initialize variant of the script arguments. It adds nothing to the base accessors.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormStockMovement form)
				: base(form)
			{
			}
		}

		/// <summary>
		/// The order matters: InitializeComponent creates the controls, the settings objects and
		/// the helper must exist before the combos are filled from Criteria, and the user controls
		/// must be initialized before RefreshDesignReport touches the location filter.
		/// </summary>
		public FormStockMovement(DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myFormHelper = new StockMovementFormHelper(myDBSetting);
			myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
			// A script object is created per form instance, keyed by the name "StockMovement".
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "StockMovement");

			cboedtPrintBatchOptions.Properties.Items.Clear();
			// Each combo is filled from the enum strings in declaration order. Later code casts
			// SelectedIndex straight to the enum, so item position must equal the enum's numeric
			// value.
			cboedtPrintBatchOptions.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(PrintBatchOption)));

			cboedtUOMOption.Properties.Items.Clear();
			cboedtUOMOption.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(ShowUOMOption)));

			cboedtDefaultGroupingOptions.Properties.Items.Clear();
			cboedtDefaultGroupingOptions.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));

			cboSortBy.Properties.Items.Clear();
			cboSortBy.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(InventorySortByOption)));

			// Start-up defaults only; InitializeSettings replaces them with the saved criteria a
			// few steps later.
			cboedtPrintBatchOptions.SelectedIndex = 1;
			cboedtUOMOption.SelectedIndex = 0;
			cboSortBy.SelectedIndex = 0;

			// The designer creates colLocation, colLocationDesc, colUOM and colBatchNo but does
			// not put them in gvStock.Columns. They join the grid only when the matching licence
			// module is enabled.
			if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiLocationStock.Enable)
			{
				gvStock.Columns.Add(colLocation);
				gvStock.Columns.Add(colLocationDesc);
			}

			if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiUOM.Enable)
			{
				gvStock.Columns.Add(colUOM);
			}

			if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.BatchNo.Enable)
			{
                gvStock.Columns.Add(colBatchNo);
			}

			// The default range runs from day 1 of the current month to today, with the time part
			// dropped.
			dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dateEditTo.DateTime = DateTime.Now.Date;

			// Design Report stays disabled until an inquiry has filled the helper's data.
			barBtnDesignReport.Enabled = false;

			// Binds the selector controls to the Criteria filter objects before those controls are
			// read or changed.
			InitializeUserControls();

			InitializeSettings();

			InitializeFormControl();

			// Grid layout customisation is keyed by the form's Name, which the designer sets to
			// "FormStockMovement".
			new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvStock);

			XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvStock);

			RefreshDesignReport();

			// Registers RefreshDesignReport so it runs again when the user's access rights change
			// while the form is open.
			this.myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
            SetModuleFeatures();
            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Movement_Report.htm");

            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(StockMovementStringId.OpenedStockMovementWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Stacks the optional filter panels under panFilter and resizes the group boxes and
        /// criteria panel to fit. FormStockMovement_Load also queues it through InvokeModuleFeature
        /// when the module controller reports a change.
        /// </summary>
        private void SetModuleFeatures()
        {
            CYDETOR.TelroNex.Controller.ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // intPosX starts at panFilter's bottom edge and is passed as the Y of each Point,
            // while intPosY holds panFilter's left edge and is passed as X.
            int intPosX = panFilter.Location.Y + panFilter.Size.Height;
            int intPosY = panFilter.Location.X;
            int intHeightToHidden = 0;
            int intTotalControHeight = 0;

            // Scales the designed 494 x 205 size by the form's auto-scale dimensions over 96. At
            // 144 DPI, the width is 144/96*494 = 741 and the height is 307.5, which Math.Round
            // gives as 308.
            int intWidth = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Width / 96 * 494));
            int intHeight = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 205));

            groupBoxFilterOptions.Size = new Size(intWidth, intHeight);

            // With multi-location off, the location panel is hidden and its height is queued for
            // removal. The combo loses the ItemGroupTypeLocation choice, and Criteria is told not
            // to use location.
            if (!controller.MultiLocationStock.Enable)
            {
                panLocation.Visible = false;
                intHeightToHidden += panLocation.Size.Height;
                cboedtDefaultGroupingOptions.Properties.Items.Clear();
                cboedtDefaultGroupingOptions.Properties.Items.AddRange(Localizer.GetEnumStringsWithExclude(typeof(GroupByItemGroupTypeLocationOption),
                    new Enum[] { GroupByItemGroupTypeLocationOption.ItemGroupTypeLocation }));
                // A VisibleIndex of -1 hides the column without removing it from the view.
                colLocation.VisibleIndex = -1;
                colLocationDesc.VisibleIndex = -1;
                myFormHelper.Criteria.LocationVisible = false;
            }
            else
            {
                // With multi-location on, the full grouping list is rebuilt and the panel takes
                // the next slot in the stack. The stack position then moves down by the panel's
                // height.
                panLocation.Visible = true;
                cboedtDefaultGroupingOptions.Properties.Items.Clear();
                cboedtDefaultGroupingOptions.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeLocationOption)));
                panLocation.Location = new Point(intPosY, intPosX);
                myFormHelper.Criteria.LocationVisible = true;
                intPosX += panLocation.Size.Height;
            }

            // Batch follows the same pattern as location: hide it and count its height, or place
            // it at the current stack position and move down.
            if (!controller.BatchNo.Enable)
            {
                panBatch.Visible = false;
                intHeightToHidden += panBatch.Size.Height;
                myFormHelper.Criteria.BatchVisible = false;
                colBatchNo.VisibleIndex = -1;
            }
            else
            {
                panBatch.Visible = true;
                panBatch.Location = new Point(intPosY, intPosX);
                myFormHelper.Criteria.BatchVisible = true;
                intPosX += panBatch.Size.Height;
            }
            // The active/inactive item panel always goes last, directly under whichever optional
            // panels are visible.
            panItemActive.Location = new Point(intPosY, intPosX);

            // Shrinks the filter group box by the total height of the hidden panels. With both
            // location and batch off, it loses both panel heights.
            groupBoxFilterOptions.Size = new Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - intHeightToHidden);

            // Either way, the right-hand column height is the Other Options box plus the Report
            // Options box. The flag only changes the UOM panel and column visibility.
            if (!controller.MultiUOM.Enable)
            {
                panelMultiUOM.Visible = false;
                myFormHelper.Criteria.UOMVisible = false;
                colUOM.VisibleIndex = -1;
                intTotalControHeight = groupBoxOtherOptions.Size.Height + groupBoxReportOptions.Size.Height;
            }
            else
            {
                panelMultiUOM.Visible = true;
                myFormHelper.Criteria.UOMVisible = true;
                intTotalControHeight = groupBoxOtherOptions.Size.Height + groupBoxReportOptions.Size.Height;
            }

            // The criteria panel takes the taller of the two columns. If the right-hand boxes
            // total 250 against a 200 filter box, it becomes 263. Otherwise it is the filter box
            // height plus 10.
            if (intTotalControHeight > groupBoxFilterOptions.Size.Height)
            {
                panelCriteria.Size = new Size(panelCriteria.Size.Width, intTotalControHeight + 13);

            }
            else
            {
                panelCriteria.Size = new Size(panelCriteria.Size.Width, (groupBoxFilterOptions.Size.Height) + 10);
            }

        }

		/// <summary>
		/// Passes each selector the matching filter object from Criteria. The inquiry handler
		/// copies no selector values, so these shared objects are the selectors' only route into
		/// the criteria.
		/// </summary>
		private void InitializeUserControls()
		{
			ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.LocationFilter);
			ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockGroupFilter);
			ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.StockItemTypeFilter);
		}

		/// <summary>
		/// Restores the saved criteria into the controls. The enums are cast to combo indices,
		/// using the same position rule as in the constructor.
		/// </summary>
		private void InitializeSettings()
		{ 
			cboedtUOMOption.SelectedIndex = (int)myFormHelper.Criteria.ShowUOMOption;
			cboedtPrintBatchOptions.SelectedIndex = (int)myFormHelper.Criteria.PrintBatchOptions;
			cboedtDefaultGroupingOptions.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
			cboSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
			chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
			chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
			chkShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;

            // Enforces the rule that no-transaction items can only be included when zero-balance
            // items are. When zero-balance is off, the second box is cleared and disabled.
            if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
                chkIncludeNoTransactionItem.Enabled = false;
            }
        }

		/// <summary>
		/// Registers ExpiryDate as a "Date" field and every name in StockMovementCols.ArrCol as a
		/// "Quantity" field, then applies those formats to the controls on this form.
		/// </summary>
		private void InitializeFormControl()
		{
			XtraUtils.FormControlUtil formControlUtil = new XtraUtils.FormControlUtil(myDBSetting, false);
			formControlUtil.AddField("ExpiryDate", "Date");
			foreach (string col in StockMovementCols.ArrCol)
			{
				formControlUtil.AddField(col, "Quantity");
			}
			formControlUtil.InitControls(this);
		}

        /// <summary>
        /// Adds extraDecimal places to each quantity column's cell format and rebuilds its summary
        /// format. With QuantityDecimal 2 and extraDecimal 2, the summaries show 4 decimals.
        /// </summary>
        private void SetExtraDecimal(int extraDecimal)
        {
            foreach (GridColumn textBoxColumn in new GridColumn[] { colBFQty, colGRQty, colPIQty, colCPQty, colSRQty, 
                colASIQty, colSAIQty, colSTIQty, colUCIQty, colDRQty, colTotalInQty, colCNQty, colDOQty, colIVQty, 
                colCSQty, colDNQty, colSIQty, colASOQty, colSAOQty, colSTOQty, colUCOQty, colWOQty, colPRQty, 
                colGTQty, colOSQty, colPurchaseQty, colSalesQty, colTotalOutQty, colCFQty })
            {
                // The cell format changes only when the column editor uses a
                // DecimalNumberFormatInfo; other editors keep their format.
                if (textBoxColumn.ColumnEdit != null &&
                    textBoxColumn.ColumnEdit.DisplayFormat != null &&
                    textBoxColumn.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo)
                    ((DecimalNumberFormatInfo)textBoxColumn.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;

                // Summary formats are rebuilt from the quantity decimal setting plus the extra
                // places, using Pattern1 negatives and the default zero format.
                if (textBoxColumn.SummaryItem != null && textBoxColumn.SummaryItem.DisplayFormat != null)
                {
                    int intDecimalPlace = myDecimalSetting.QuantityDecimal + extraDecimal;
                    textBoxColumn.SummaryItem.DisplayFormat = Settings.BaseDecimalSetting.BuildNumericFormatString(intDecimalPlace, Settings.NegativePattern.Pattern1, 0, Settings.ZeroFormat.Default, myDecimalSetting.DisplayFixedSizeQuantityDecimal);
                }
            }
        }

		#region gvStock_Layout, ToggleGridButtons
		/// <summary>
		/// Runs on every grid layout change, so the toggle button follows the group panel and data
		/// binding state.
		/// </summary>
		private void gvStock_Layout(object sender, EventArgs e)
		{
			ToggleGridButtons();
		}

		/// <summary>
		/// The toggle is enabled only while the group panel is shown and the grid has data. Before
		/// the first inquiry, neither the button nor F6 does anything.
		/// </summary>
		private void ToggleGridButtons()
		{
            sbtnToggleOptions.Enabled = gvStock.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
		}
		#endregion

		#region barButtonItem3_ItemClick, sBtnInquiry_Click, sbtnToggleOptions_Click, sBtnClose_Click
		/// <summary>
		/// Wired to barBtnDesignReport, which the constructor disables until an inquiry has run.
		/// </summary>
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myFormHelper.DesignReport();
		}

		/// <summary>
		/// Shows the report option dialog for the helper's ReportOption and then saves those
		/// options.
		/// </summary>
		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}

		/// <summary>
		/// The inquiry path: normalise and check the dates, copy the controls into Criteria, run
		/// the helper, notify scripts, log the activity, then bind, format and sort the grid.
		/// </summary>
		private void sBtnInquiry_Click(object sender, EventArgs e)
		{
			tblSource = new DataTable();
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Turns DBNull into null so the checks below only need to test for null.
			if (dateEditFrom.EditValue == DBNull.Value)
			{
				dateEditFrom.EditValue = null;
			}
			if (dateEditTo.EditValue == DBNull.Value)
			{
				dateEditTo.EditValue = null;
			}
			#region Check invalid date.
            // The from date must not be before the fiscal year's ActualDataStartDate. An earlier
            // date is replaced with that start date, and the handler stops so the user can run it
            // again.
            if (dateEditFrom.EditValue != null)
            {
                DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
                if (dateEditFrom.DateTime <actualDataStartDate)
                {
                  
                    AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(
                        StockMovementStringId.ErrorMessage_FromDateEqualOrLarger, actualDataStartDate.ToLongDateString ()));
                    dateEditFrom.DateTime = actualDataStartDate;
                    dateEditFrom.Focus();
                    return;
                }
            }
            else
            {
                AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockMovementStringId.ErrorMessage_InvalidFromDate));
                dateEditFrom.Focus();
                return;
            }
            // A to date earlier than the from date stops the inquiry. An empty to date is also
            // rejected.
            if (dateEditTo.EditValue != null)
            {
                if (dateEditFrom.DateTime > dateEditTo.DateTime)
                {
                    AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(
                        StockMovementStringId.ErrorMessage_FromDateLargerThanToDate));
                    dateEditFrom.Focus();
                    return;
                }
            }
            else
            {
                AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockMovementStringId.ErrorMessage_InvalidToDate));
                dateEditTo.Focus();
                return;
            }
			#endregion Check invalid date.

			DateTime fromDate = dateEditFrom.DateTime;
			DateTime toDate = dateEditTo.DateTime;

			// The previous grouping and sort are saved before Criteria takes the new combo values.
			myGroupingIDWhenInquiry = myFormHelper.Criteria.GroupBy;
			mySortIDWhenInquiry = myFormHelper.Criteria.SortBy;
			// Each combo index is cast straight to its enum, which relies on the combos listing
			// the enum strings in declaration order.
			myFormHelper.Criteria.SortBy = (InventorySortByOption)cboSortBy.SelectedIndex;
			myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
			myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;
			myFormHelper.Criteria.ShowUOMOption = (ShowUOMOption)cboedtUOMOption.SelectedIndex;
			myFormHelper.Criteria.PrintBatchOptions = (PrintBatchOption)cboedtPrintBatchOptions.SelectedIndex;
			myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)cboedtDefaultGroupingOptions.SelectedIndex;
            // Criteria gets the dates as strings formatted by GeneralSetting, while Inquire gets
            // the raw DateTime values.
            myFormHelper.Criteria.FromDate = myGeneralSetting.FormatDate(fromDate);
            myFormHelper.Criteria.ToDate = myGeneralSetting.FormatDate(toDate);
			myFormHelper.Criteria.IsShowCriteria = chkShowCriteria.Checked;
            myFormHelper.Criteria.IncludeZeroBalance = chkIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;

			try
			{
				#region Do inquiry
            	// Inquire fills myFormHelper.dtblStock, which the script hook and the grid binding
            	// below both read.
            	myFormHelper.Inquire(fromDate, toDate);
				#endregion Do calling Inquiry method.

                FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.dtblStock);
                // The Type array names the script method's parameter types (object and
                // FormInquiryEventArgs), and the object array supplies the form and its arguments.
                myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });

                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(StockMovementStringId.InquiredStockMovement, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

			}
			catch (DataAccessException ex)
			{
				// Only DataAccessException is caught here. After the message, execution continues
				// and the grid is bound to whatever dtblStock holds.
				AppMessage.ShowErrorMessage(ex.Message);
			}

			tblSource = myFormHelper.dtblStock;


			// ForceInitialize builds the view against the new table before the column formats and
			// sort order are changed.
			gctrReport.DataSource = myFormHelper.dtblStock;
			gctrReport.ForceInitialize();
            
            // The second ShowUOMOption entry adds two decimal places to the quantity columns. Any
            // other choice resets them to the base setting.
            if(cboedtUOMOption.SelectedIndex == 1)
                SetExtraDecimal(2);
            else
                SetExtraDecimal(0);
            
            #region Refresh grid
			gvStock.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
			#endregion Refresh grid

			this.SortGridData();

			// These outputs stay disabled until the first inquiry reaches this point.
			printButton1.Enabled = true;
			previewButton1.Enabled = true;
			barBtnDesignReport.Enabled = true;

			// Fills the criteria tab with the readable lines built from the updated Criteria.
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

			Cursor.Current = cursor;
		}

		/// <summary>
		/// Gives the grid a single ascending sort: by item code when the first sort option is
		/// selected, otherwise by description. The other column's sort is cleared.
		/// </summary>
		private void SortGridData()
		{
			#region Sort Group columns

			// This default is overwritten by whichever branch below runs.
			colItemCode.SortOrder = ColumnSortOrder.Ascending;

			if (cboSortBy.SelectedIndex == 0)
			{
				colItemCode.SortOrder = ColumnSortOrder.Ascending;
				colItemDesc.SortOrder = ColumnSortOrder.None;
			}
			else
			{
				colItemCode.SortOrder = ColumnSortOrder.None;
				colItemDesc.SortOrder = ColumnSortOrder.Ascending;
			}

			#endregion Sort Group columns
		}

		/// <summary>
		/// Showing or hiding the criteria panel also enables or disables Inquiry, so F9 does
		/// nothing while the options are hidden.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, EventArgs e)
		{
			panelCriteria.Visible = !panelCriteria.Visible;
			sBtnInquiry.Enabled = panelCriteria.Visible;
			if (panelCriteria.Visible)
				sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(StockMovementStringId.Code_HideOptions);
			else
				sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(StockMovementStringId.Code_ShowOptions);
		}

		private void sBtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form sees these keys before the focused
		/// control. Each key clicks its button only if that button is enabled.
		/// </summary>
		private void FormStockMovement_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (sBtnInquiry.Enabled) sBtnInquiry.PerformClick();
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (previewButton1.Enabled) previewButton1.PerformClick();
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (printButton1.Enabled) printButton1.PerformClick();
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (sbtnToggleOptions.Enabled) sbtnToggleOptions.PerformClick();
			}
		}
		#endregion barButtonItem3_ItemClick, sBtnInquiry_Click, sbtnToggleOptions_Click, sBtnClose_Click

		#region CheckBox Event Handlers
		/// <summary>
		/// Keeps at least one of the active and inactive boxes checked. Unchecking Active checks
		/// Inactive, and the handler below does the reverse.
		/// </summary>
		private void chkedtPrintActiveItem_CheckedChanged(object sender, EventArgs e)
		{
			if (!chkedtPrintActiveItem.Checked)
				chkedtPrintInactiveItem.Checked = true;
		}

		private void chkedtPrintInactiveItem_CheckedChanged(object sender, EventArgs e)
		{
			if (!chkedtPrintInactiveItem.Checked)
				chkedtPrintActiveItem.Checked = true;
		}
		#endregion CheckBox Event Handlers

		#region Sorting
		/// <summary>
		/// A new sort choice re-sorts the grid right away with no new inquiry, and it updates
		/// Criteria and the criteria text.
		/// </summary>
		private void cboSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.SortGridData();
			myFormHelper.Criteria.SortBy = (InventorySortByOption)cboSortBy.SelectedIndex;
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}
		#endregion

		#region Grouping
		/// <summary>
		/// A new grouping choice only updates Criteria and the criteria text; the grid is not
		/// regrouped here.
		/// </summary>
		private void cboedtDefaultGroupingOptions_SelectedIndexChanged(object sender, EventArgs e)
		{
			myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeLocationOption)cboedtDefaultGroupingOptions.SelectedIndex;
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}
		#endregion

		/// <summary>
		/// Reloads each selector's lookup data every time the form is activated.
		/// </summary>
		private void FormStockMovement_Activated(object sender, EventArgs e)
		{
			ucItemGroupSelector1.RefreshLookupEditBuilder();
			ucItemSelector1.RefreshLookupEditBuilder();
			ucLocationSelector1.RefreshLookupEditBuilder();
			ucItemTypeSelector1.RefreshLookupEditBuilder();
		}

		private void chkShowCriteria_CheckedChanged(object sender, EventArgs e)
		{
			myFormHelper.Criteria.IsShowCriteria = chkShowCriteria.Checked;
		}

        /// <summary>
        /// Listener for module controller changes. It reads the controller state again inside
        /// SetModuleFeatures, which BeginInvoke queues on the form's thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeatures));
        }

		/// <summary>
		/// Subscribes to module changes, tells both report buttons the report type and database,
		/// then raises the script initialize hook.
		/// </summary>
		private void FormStockMovement_Load(object sender, EventArgs e)
		{
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);

            this.previewButton1.ReportType = "Stock Movement";
			this.previewButton1.SetDBSetting(myDBSetting);

			this.printButton1.ReportType = "Stock Movement";
			this.printButton1.SetDBSetting(myDBSetting);

			this.FormInitialize();
		}

		/// <summary>
		/// Passes the form and its accessor arguments to the script's "OnFormInitialize" once the
		/// Load setup is done.
		/// </summary>
		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
		}

		#region Preview & Print
		/// <summary>
		/// Runs only with the STK_REPORT_STKMOVEMENT_PREVIEW right. If the grid has never been
		/// bound, the inquiry runs first with null sender and arguments.
		/// </summary>
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKMOVEMENT_PREVIEW", this))
			{
				Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				try
				{
					if (gctrReport.DataSource == null) sBtnInquiry_Click(null, null);

                    // ReportInfo carries the report title, the print and export right codes, and
                    // the readable criteria text for the report.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockMovementStringId.StockMovementReport), "STK_REPORT_STKMOVEMENT_PRINT", "STK_REPORT_STKMOVEMENT_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Stock Movement", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
				}
				finally
				{
					// The finally block restores the cursor even if previewing throws.
					Cursor.Current = cursor;
				}
			}
		}

		/// <summary>
		/// Same flow as preview, guarded by STK_REPORT_STKMOVEMENT_PRINT and ending in PrintReport.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKMOVEMENT_PRINT", this))
			{
				Cursor cursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				try
				{
					if (gctrReport.DataSource == null) sBtnInquiry_Click(null, null);

                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockMovementStringId.StockMovementReport), "STK_REPORT_STKMOVEMENT_PRINT", "STK_REPORT_STKMOVEMENT_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Stock Movement", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption,reportInfo);
				}
				finally
				{
					Cursor.Current = cursor;
				}
			}

		}
		#endregion

		/// <summary>
		/// Shows Design Report only with the TOOLS_RPT_SHOW right. When the location access policy
		/// is on, it also pins the location filter to the user's main location.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool designReportVisible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(designReportVisible);
			// Returns early while the location selector does not exist yet.
			if (ucLocationSelector1 == null) return;
				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight)
				{
					// A range whose From and To are both the main location limits the filter to
					// that one location. Disabling the selector stops the user from changing it.
					this.ucLocationSelector1.Filter.Type = FilterType.ByRange;
					this.ucLocationSelector1.Filter.From = this.myUserAuthentication.MainLocation;
					this.ucLocationSelector1.Filter.To = this.myUserAuthentication.MainLocation;
					this.ucLocationSelector1.ApplyFilter();
					this.ucLocationSelector1.Enabled = false;
				}
				else
				{
					this.ucLocationSelector1.Enabled = true;
				}
		}

        /// <summary>
        /// Unchecking zero-balance clears and disables the no-transaction box. Criteria then reads
        /// that box after it has been cleared, so both flags stay consistent.
        /// </summary>
        private void chkIncludeZeroBalance_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IncludeZeroBalance = chkIncludeZeroBalance.Checked;
                        if (!chkIncludeZeroBalance.Checked)
            {
                chkIncludeNoTransactionItem.Checked = false;
            }
            chkIncludeNoTransactionItem.Enabled = chkIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;
        }

        /// <summary>
        /// Checking no-transaction items forces zero-balance on, so IncludeNonTransactionItem is
        /// never true while IncludeZeroBalance is false.
        /// </summary>
        private void chkIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.IncludeNonTransactionItem = chkIncludeNoTransactionItem.Checked;
                        if (chkIncludeNoTransactionItem.Checked)
            {
                chkIncludeZeroBalance.Checked = true;
            }
        }

		/// <summary>
		/// Saves the criteria settings on close and ignores any failure so closing still completes.
		/// Clearing the helper makes later calls skip the save.
		/// </summary>
		private void FormStockMovement_FormClosed(object sender, FormClosedEventArgs e)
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

		/// <summary>
		/// Disposes the designer component container, which owns the printing system, link, bar
		/// manager and popup menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Values come from the resource file, and the location, UOM and batch
		/// columns are created here but left out of gvStock.Columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockMovement));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
			this.chkShowCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.cboedtDefaultGroupingOptions = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
			this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
			this.chkIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
			this.panelMultiUOM = new System.Windows.Forms.Panel();
			this.cboedtUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
			this.panItemActive = new DevExpress.XtraEditors.PanelControl();
			this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.label10 = new System.Windows.Forms.Label();
			this.panBatch = new DevExpress.XtraEditors.PanelControl();
			this.cboedtPrintBatchOptions = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.panFilter = new DevExpress.XtraEditors.PanelControl();
			this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
			this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
			this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
			this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
			this.panLocation = new DevExpress.XtraEditors.PanelControl();
			this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
			this.label6 = new System.Windows.Forms.Label();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvStock = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemTypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBFQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGRQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCPQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSRQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colASIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSAIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSTIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUCIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCNQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDRQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalInQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIVQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCSQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDNQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSIQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colASOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSAOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSTOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUCOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colWOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPRQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colGTQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOSQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalOutQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCFQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesQtyExcludedPOS = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
			this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
			this.groupBoxReportOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkShowCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtDefaultGroupingOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
			this.groupBoxOtherOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).BeginInit();
			this.panelMultiUOM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
			this.groupBoxFilterOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
			this.panItemActive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panBatch)).BeginInit();
			this.panBatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtPrintBatchOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panFilter)).BeginInit();
			this.panFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
			this.panLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvStock)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCriteria
			// 
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelCriteria.Appearance.BackColor")));
			this.panelCriteria.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelCriteria.Appearance.GradientMode")));
			this.panelCriteria.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelCriteria.Appearance.Image")));
			this.panelCriteria.Appearance.Options.UseBackColor = true;
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
			this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
			this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
			this.panelCriteria.Name = "panelCriteria";
			// 
			// groupBoxReportOptions
			// 
			resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
			this.groupBoxReportOptions.Controls.Add(this.chkShowCriteria);
			this.groupBoxReportOptions.Controls.Add(this.cboedtDefaultGroupingOptions);
			this.groupBoxReportOptions.Controls.Add(this.label9);
			this.groupBoxReportOptions.Controls.Add(this.cboSortBy);
			this.groupBoxReportOptions.Controls.Add(this.label11);
			this.groupBoxReportOptions.Name = "groupBoxReportOptions";
			// 
			// chkShowCriteria
			// 
			resources.ApplyResources(this.chkShowCriteria, "chkShowCriteria");
			this.chkShowCriteria.Name = "chkShowCriteria";
			this.chkShowCriteria.Properties.AccessibleDescription = resources.GetString("chkShowCriteria.Properties.AccessibleDescription");
			this.chkShowCriteria.Properties.AccessibleName = resources.GetString("chkShowCriteria.Properties.AccessibleName");
			this.chkShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkShowCriteria.Properties.AutoHeight")));
			this.chkShowCriteria.Properties.Caption = resources.GetString("chkShowCriteria.Properties.Caption");
			this.chkShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkShowCriteria.Properties.DisplayValueChecked");
			this.chkShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkShowCriteria.Properties.DisplayValueGrayed");
			this.chkShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkShowCriteria.Properties.DisplayValueUnchecked");
			this.chkShowCriteria.CheckedChanged += new System.EventHandler(this.chkShowCriteria_CheckedChanged);
			// 
			// cboedtDefaultGroupingOptions
			// 
			this.cboedtDefaultGroupingOptions.AllowDrop = true;
			resources.ApplyResources(this.cboedtDefaultGroupingOptions, "cboedtDefaultGroupingOptions");
			this.cboedtDefaultGroupingOptions.Name = "cboedtDefaultGroupingOptions";
			this.cboedtDefaultGroupingOptions.Properties.AccessibleDescription = resources.GetString("cboedtDefaultGroupingOptions.Properties.AccessibleDescription");
			this.cboedtDefaultGroupingOptions.Properties.AccessibleName = resources.GetString("cboedtDefaultGroupingOptions.Properties.AccessibleName");
			this.cboedtDefaultGroupingOptions.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtDefaultGroupingOptions.Properties.AutoHeight")));
			this.cboedtDefaultGroupingOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtDefaultGroupingOptions.Properties.Buttons"))))});
			this.cboedtDefaultGroupingOptions.Properties.NullValuePrompt = resources.GetString("cboedtDefaultGroupingOptions.Properties.NullValuePrompt");
			this.cboedtDefaultGroupingOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtDefaultGroupingOptions.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtDefaultGroupingOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtDefaultGroupingOptions.SelectedIndexChanged += new System.EventHandler(this.cboedtDefaultGroupingOptions_SelectedIndexChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// cboSortBy
			// 
			this.cboSortBy.AllowDrop = true;
			resources.ApplyResources(this.cboSortBy, "cboSortBy");
			this.cboSortBy.Name = "cboSortBy";
			this.cboSortBy.Properties.AccessibleDescription = resources.GetString("cboSortBy.Properties.AccessibleDescription");
			this.cboSortBy.Properties.AccessibleName = resources.GetString("cboSortBy.Properties.AccessibleName");
			this.cboSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboSortBy.Properties.AutoHeight")));
			this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortBy.Properties.Buttons"))))});
			this.cboSortBy.Properties.NullValuePrompt = resources.GetString("cboSortBy.Properties.NullValuePrompt");
			this.cboSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboSortBy.Properties.NullValuePromptShowForEmptyValue")));
			this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// groupBoxOtherOptions
			// 
			resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
			this.groupBoxOtherOptions.Controls.Add(this.chkIncludeNoTransactionItem);
			this.groupBoxOtherOptions.Controls.Add(this.chkIncludeZeroBalance);
			this.groupBoxOtherOptions.Controls.Add(this.panelMultiUOM);
			this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
			// 
			// chkIncludeNoTransactionItem
			// 
			resources.ApplyResources(this.chkIncludeNoTransactionItem, "chkIncludeNoTransactionItem");
			this.chkIncludeNoTransactionItem.Name = "chkIncludeNoTransactionItem";
			this.chkIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleDescription");
			this.chkIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleName");
			this.chkIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeNoTransactionItem.Properties.AutoHeight")));
			this.chkIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkIncludeNoTransactionItem.Properties.Caption");
			this.chkIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueChecked");
			this.chkIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueGrayed");
			this.chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
			this.chkIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkIncludeNoTransactionItem_CheckedChanged);
			// 
			// chkIncludeZeroBalance
			// 
			resources.ApplyResources(this.chkIncludeZeroBalance, "chkIncludeZeroBalance");
			this.chkIncludeZeroBalance.Name = "chkIncludeZeroBalance";
			this.chkIncludeZeroBalance.Properties.AccessibleDescription = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleDescription");
			this.chkIncludeZeroBalance.Properties.AccessibleName = resources.GetString("chkIncludeZeroBalance.Properties.AccessibleName");
			this.chkIncludeZeroBalance.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeZeroBalance.Properties.AutoHeight")));
			this.chkIncludeZeroBalance.Properties.Caption = resources.GetString("chkIncludeZeroBalance.Properties.Caption");
			this.chkIncludeZeroBalance.Properties.DisplayValueChecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueChecked");
			this.chkIncludeZeroBalance.Properties.DisplayValueGrayed = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueGrayed");
			this.chkIncludeZeroBalance.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeZeroBalance.Properties.DisplayValueUnchecked");
			this.chkIncludeZeroBalance.CheckedChanged += new System.EventHandler(this.chkIncludeZeroBalance_CheckedChanged);
			// 
			// panelMultiUOM
			// 
			resources.ApplyResources(this.panelMultiUOM, "panelMultiUOM");
			this.panelMultiUOM.Controls.Add(this.cboedtUOMOption);
			this.panelMultiUOM.Controls.Add(this.label5);
			this.panelMultiUOM.Name = "panelMultiUOM";
			// 
			// cboedtUOMOption
			// 
			this.cboedtUOMOption.AllowDrop = true;
			resources.ApplyResources(this.cboedtUOMOption, "cboedtUOMOption");
			this.cboedtUOMOption.Cursor = System.Windows.Forms.Cursors.Default;
			this.cboedtUOMOption.Name = "cboedtUOMOption";
			this.cboedtUOMOption.Properties.AccessibleDescription = resources.GetString("cboedtUOMOption.Properties.AccessibleDescription");
			this.cboedtUOMOption.Properties.AccessibleName = resources.GetString("cboedtUOMOption.Properties.AccessibleName");
			this.cboedtUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtUOMOption.Properties.AutoHeight")));
			resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
			serializableAppearanceObject1.Options.UseTextOptions = true;
			serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.cboedtUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtUOMOption.Properties.Buttons"))), resources.GetString("cboedtUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cboedtUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboedtUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboedtUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboedtUOMOption.Properties.Buttons8"), resources.GetObject("cboedtUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboedtUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons11"))))});
			this.cboedtUOMOption.Properties.NullValuePrompt = resources.GetString("cboedtUOMOption.Properties.NullValuePrompt");
			this.cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
			this.cboedtUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// groupBoxFilterOptions
			// 
			resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
			this.groupBoxFilterOptions.Controls.Add(this.panItemActive);
			this.groupBoxFilterOptions.Controls.Add(this.panBatch);
			this.groupBoxFilterOptions.Controls.Add(this.panFilter);
			this.groupBoxFilterOptions.Controls.Add(this.panLocation);
			this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
			// 
			// panItemActive
			// 
			resources.ApplyResources(this.panItemActive, "panItemActive");
			this.panItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panItemActive.Controls.Add(this.chkedtPrintInactiveItem);
			this.panItemActive.Controls.Add(this.chkedtPrintActiveItem);
			this.panItemActive.Controls.Add(this.label10);
			this.panItemActive.Name = "panItemActive";
			// 
			// chkedtPrintInactiveItem
			// 
			resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
			this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
			this.chkedtPrintInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleDescription");
			this.chkedtPrintInactiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleName");
			this.chkedtPrintInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintInactiveItem.Properties.AutoHeight")));
			this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
			this.chkedtPrintInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueChecked");
			this.chkedtPrintInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueGrayed");
			this.chkedtPrintInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueUnchecked");
			// 
			// chkedtPrintActiveItem
			// 
			resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
			this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
			this.chkedtPrintActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleDescription");
			this.chkedtPrintActiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleName");
			this.chkedtPrintActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintActiveItem.Properties.AutoHeight")));
			this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
			this.chkedtPrintActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueChecked");
			this.chkedtPrintActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueGrayed");
			this.chkedtPrintActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueUnchecked");
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// panBatch
			// 
			resources.ApplyResources(this.panBatch, "panBatch");
			this.panBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBatch.Controls.Add(this.cboedtPrintBatchOptions);
			this.panBatch.Controls.Add(this.label8);
			this.panBatch.Name = "panBatch";
			// 
			// cboedtPrintBatchOptions
			// 
			this.cboedtPrintBatchOptions.AllowDrop = true;
			resources.ApplyResources(this.cboedtPrintBatchOptions, "cboedtPrintBatchOptions");
			this.cboedtPrintBatchOptions.Name = "cboedtPrintBatchOptions";
			this.cboedtPrintBatchOptions.Properties.AccessibleDescription = resources.GetString("cboedtPrintBatchOptions.Properties.AccessibleDescription");
			this.cboedtPrintBatchOptions.Properties.AccessibleName = resources.GetString("cboedtPrintBatchOptions.Properties.AccessibleName");
			this.cboedtPrintBatchOptions.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtPrintBatchOptions.Properties.AutoHeight")));
			this.cboedtPrintBatchOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtPrintBatchOptions.Properties.Buttons"))))});
			this.cboedtPrintBatchOptions.Properties.NullValuePrompt = resources.GetString("cboedtPrintBatchOptions.Properties.NullValuePrompt");
			this.cboedtPrintBatchOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtPrintBatchOptions.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtPrintBatchOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// panFilter
			// 
			resources.ApplyResources(this.panFilter, "panFilter");
			this.panFilter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panFilter.Controls.Add(this.ucItemSelector1);
			this.panFilter.Controls.Add(this.ucItemTypeSelector1);
			this.panFilter.Controls.Add(this.ucItemGroupSelector1);
			this.panFilter.Controls.Add(this.dateEditTo);
			this.panFilter.Controls.Add(this.label7);
			this.panFilter.Controls.Add(this.label1);
			this.panFilter.Controls.Add(this.label4);
			this.panFilter.Controls.Add(this.label2);
			this.panFilter.Controls.Add(this.label3);
			this.panFilter.Controls.Add(this.dateEditFrom);
			this.panFilter.Name = "panFilter";
			// 
			// ucItemSelector1
			// 
			resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
			this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
			this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
			this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
			this.ucItemSelector1.Appearance.Options.UseBackColor = true;
			this.ucItemSelector1.Name = "ucItemSelector1";
			// 
			// ucItemTypeSelector1
			// 
			resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
			this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
			this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
			this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
			this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
			this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
			// 
			// ucItemGroupSelector1
			// 
			resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
			this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
			this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
			this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
			this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
			this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
			// 
			// dateEditTo
			// 
			resources.ApplyResources(this.dateEditTo, "dateEditTo");
			this.dateEditTo.Name = "dateEditTo";
			this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
			this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
			this.dateEditTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
			this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
			this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
			this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
			this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
			this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
			this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
			this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
			this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
			this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
			this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
			this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
			this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
			this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
			this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
			this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
			this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
			this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
			this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
			this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dateEditFrom
			// 
			resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
			this.dateEditFrom.Name = "dateEditFrom";
			this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
			this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
			this.dateEditFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
			this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
			this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
			this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
			this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
			this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
			this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
			this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
			this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
			this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
			this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
			this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
			this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
			this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
			this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
			this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
			this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
			this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
			this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// panLocation
			// 
			resources.ApplyResources(this.panLocation, "panLocation");
			this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panLocation.Controls.Add(this.ucLocationSelector1);
			this.panLocation.Controls.Add(this.label6);
			this.panLocation.Name = "panLocation";
			// 
			// ucLocationSelector1
			// 
			resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
			this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
			this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
			this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
			this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
			this.ucLocationSelector1.LocationType = default(CYDETOR.TelroNex.FilterUI.UCLocationType);
			this.ucLocationSelector1.Name = "ucLocationSelector1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel2.Controls.Add(this.panel1);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Name = "panel2";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Name = "panel1";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.xtraTabPage1;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			this.xtraTabPage1.Controls.Add(this.gctrReport);
			this.xtraTabPage1.Name = "xtraTabPage1";
			// 
			// gctrReport
			// 
			resources.ApplyResources(this.gctrReport, "gctrReport");
			this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
			this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
			this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
			this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
			this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
			this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
			this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
			this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
			this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
			this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
			this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
			this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
			this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
			this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
			this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
			this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
			this.gctrReport.MainView = this.gvStock;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.UseEmbeddedNavigator = true;
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStock});
			// 
			// gvStock
			// 
			resources.ApplyResources(this.gvStock, "gvStock");
			this.gvStock.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colItemDesc2,
            this.colExpiryDate,
            this.colItemGroup,
            this.colItemGroupDesc,
            this.colItemType,
            this.colItemTypeDesc,
            this.colBFQty,
            this.colGRQty,
            this.colPIQty,
            this.colCPQty,
            this.colSRQty,
            this.colASIQty,
            this.colSAIQty,
            this.colSTIQty,
            this.colUCIQty,
            this.colCNQty,
            this.colDRQty,
            this.colTotalInQty,
            this.colDOQty,
            this.colIVQty,
            this.colCSQty,
            this.colDNQty,
            this.colSIQty,
            this.colASOQty,
            this.colSAOQty,
            this.colSTOQty,
            this.colUCOQty,
            this.colWOQty,
            this.colPRQty,
            this.colGTQty,
            this.colOSQty,
            this.colTotalOutQty,
            this.colPurchaseQty,
            this.colSalesQty,
            this.colCFQty,
            this.colSalesQtyExcludedPOS});
			this.gvStock.GridControl = this.gctrReport;
			this.gvStock.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary"))), resources.GetString("gvStock.GroupSummary1"), this.colBFQty, resources.GetString("gvStock.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary3"))), resources.GetString("gvStock.GroupSummary4"), this.colGRQty, resources.GetString("gvStock.GroupSummary5")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary6"))), resources.GetString("gvStock.GroupSummary7"), this.colPIQty, resources.GetString("gvStock.GroupSummary8")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary9"))), resources.GetString("gvStock.GroupSummary10"), this.colCPQty, resources.GetString("gvStock.GroupSummary11")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary12"))), resources.GetString("gvStock.GroupSummary13"), this.colSRQty, resources.GetString("gvStock.GroupSummary14")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary15"))), resources.GetString("gvStock.GroupSummary16"), this.colASIQty, resources.GetString("gvStock.GroupSummary17")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary18"))), resources.GetString("gvStock.GroupSummary19"), this.colSAIQty, resources.GetString("gvStock.GroupSummary20")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary21"))), resources.GetString("gvStock.GroupSummary22"), this.colSTIQty, resources.GetString("gvStock.GroupSummary23")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary24"))), resources.GetString("gvStock.GroupSummary25"), this.colUCIQty, resources.GetString("gvStock.GroupSummary26")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary27"))), resources.GetString("gvStock.GroupSummary28"), this.colTotalInQty, resources.GetString("gvStock.GroupSummary29")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary30"))), resources.GetString("gvStock.GroupSummary31"), this.colCNQty, resources.GetString("gvStock.GroupSummary32")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary33"))), resources.GetString("gvStock.GroupSummary34"), this.colDOQty, resources.GetString("gvStock.GroupSummary35")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary36"))), resources.GetString("gvStock.GroupSummary37"), this.colIVQty, resources.GetString("gvStock.GroupSummary38")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary39"))), resources.GetString("gvStock.GroupSummary40"), this.colCSQty, resources.GetString("gvStock.GroupSummary41")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary42"))), resources.GetString("gvStock.GroupSummary43"), this.colDNQty, resources.GetString("gvStock.GroupSummary44")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary45"))), resources.GetString("gvStock.GroupSummary46"), this.colSIQty, resources.GetString("gvStock.GroupSummary47")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary48"))), resources.GetString("gvStock.GroupSummary49"), this.colASOQty, resources.GetString("gvStock.GroupSummary50")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary51"))), resources.GetString("gvStock.GroupSummary52"), this.colSAOQty, resources.GetString("gvStock.GroupSummary53")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary54"))), resources.GetString("gvStock.GroupSummary55"), this.colSTOQty, resources.GetString("gvStock.GroupSummary56")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary57"))), resources.GetString("gvStock.GroupSummary58"), this.colUCOQty, resources.GetString("gvStock.GroupSummary59")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary60"))), resources.GetString("gvStock.GroupSummary61"), this.colWOQty, resources.GetString("gvStock.GroupSummary62")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary63"))), resources.GetString("gvStock.GroupSummary64"), this.colPRQty, resources.GetString("gvStock.GroupSummary65")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary66"))), resources.GetString("gvStock.GroupSummary67"), this.colPurchaseQty, resources.GetString("gvStock.GroupSummary68")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary69"))), resources.GetString("gvStock.GroupSummary70"), this.colSalesQty, resources.GetString("gvStock.GroupSummary71")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary72"))), resources.GetString("gvStock.GroupSummary73"), this.colTotalOutQty, resources.GetString("gvStock.GroupSummary74")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary75"))), resources.GetString("gvStock.GroupSummary76"), this.colCFQty, resources.GetString("gvStock.GroupSummary77")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary78"))), resources.GetString("gvStock.GroupSummary79"), this.colGTQty, resources.GetString("gvStock.GroupSummary80")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary81"))), resources.GetString("gvStock.GroupSummary82"), this.colDRQty, resources.GetString("gvStock.GroupSummary83")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary84"))), resources.GetString("gvStock.GroupSummary85"), this.colOSQty, resources.GetString("gvStock.GroupSummary86")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvStock.GroupSummary87"))), resources.GetString("gvStock.GroupSummary88"), this.colSalesQtyExcludedPOS, resources.GetString("gvStock.GroupSummary89"))});
			this.gvStock.Name = "gvStock";
			this.gvStock.OptionsBehavior.Editable = false;
			this.gvStock.OptionsDetail.AllowZoomDetail = false;
			this.gvStock.OptionsPrint.AutoWidth = false;
			this.gvStock.OptionsPrint.ExpandAllDetails = true;
			this.gvStock.OptionsPrint.PrintDetails = true;
			this.gvStock.OptionsView.ColumnAutoWidth = false;
			this.gvStock.OptionsView.EnableAppearanceEvenRow = true;
			this.gvStock.OptionsView.EnableAppearanceOddRow = true;
			this.gvStock.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
			this.gvStock.OptionsView.ShowFooter = true;
			this.gvStock.Layout += new System.EventHandler(this.gvStock_Layout);
			// 
			// colItemCode
			// 
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			// 
			// colItemDesc
			// 
			resources.ApplyResources(this.colItemDesc, "colItemDesc");
			this.colItemDesc.FieldName = "ItemDesc";
			this.colItemDesc.Name = "colItemDesc";
			// 
			// colItemDesc2
			// 
			resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
			this.colItemDesc2.FieldName = "ItemDesc2";
			this.colItemDesc2.Name = "colItemDesc2";
			// 
			// colExpiryDate
			// 
			resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
			this.colExpiryDate.FieldName = "ExpiryDate";
			this.colExpiryDate.Name = "colExpiryDate";
			// 
			// colItemGroup
			// 
			resources.ApplyResources(this.colItemGroup, "colItemGroup");
			this.colItemGroup.FieldName = "ItemGroup";
			this.colItemGroup.Name = "colItemGroup";
			// 
			// colItemGroupDesc
			// 
			resources.ApplyResources(this.colItemGroupDesc, "colItemGroupDesc");
			this.colItemGroupDesc.FieldName = "ItemGroupDesc";
			this.colItemGroupDesc.Name = "colItemGroupDesc";
			// 
			// colItemType
			// 
			resources.ApplyResources(this.colItemType, "colItemType");
			this.colItemType.FieldName = "ItemType";
			this.colItemType.Name = "colItemType";
			// 
			// colItemTypeDesc
			// 
			resources.ApplyResources(this.colItemTypeDesc, "colItemTypeDesc");
			this.colItemTypeDesc.FieldName = "ItemTypeDesc";
			this.colItemTypeDesc.Name = "colItemTypeDesc";
			// 
			// colBFQty
			// 
			resources.ApplyResources(this.colBFQty, "colBFQty");
			this.colBFQty.FieldName = "BFQty";
			this.colBFQty.Name = "colBFQty";
			this.colBFQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colBFQty.Summary"))))});
			// 
			// colGRQty
			// 
			resources.ApplyResources(this.colGRQty, "colGRQty");
			this.colGRQty.FieldName = "GRQty";
			this.colGRQty.Name = "colGRQty";
			this.colGRQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colGRQty.Summary"))))});
			// 
			// colPIQty
			// 
			resources.ApplyResources(this.colPIQty, "colPIQty");
			this.colPIQty.FieldName = "PIQty";
			this.colPIQty.Name = "colPIQty";
			this.colPIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPIQty.Summary"))))});
			// 
			// colCPQty
			// 
			resources.ApplyResources(this.colCPQty, "colCPQty");
			this.colCPQty.FieldName = "CPQty";
			this.colCPQty.Name = "colCPQty";
			this.colCPQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCPQty.Summary"))))});
			// 
			// colSRQty
			// 
			resources.ApplyResources(this.colSRQty, "colSRQty");
			this.colSRQty.FieldName = "SRQty";
			this.colSRQty.Name = "colSRQty";
			this.colSRQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSRQty.Summary"))))});
			// 
			// colASIQty
			// 
			resources.ApplyResources(this.colASIQty, "colASIQty");
			this.colASIQty.FieldName = "ASIQty";
			this.colASIQty.Name = "colASIQty";
			this.colASIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colASIQty.Summary"))))});
			// 
			// colSAIQty
			// 
			resources.ApplyResources(this.colSAIQty, "colSAIQty");
			this.colSAIQty.FieldName = "SAIQty";
			this.colSAIQty.Name = "colSAIQty";
			this.colSAIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSAIQty.Summary"))))});
			// 
			// colSTIQty
			// 
			resources.ApplyResources(this.colSTIQty, "colSTIQty");
			this.colSTIQty.FieldName = "STIQty";
			this.colSTIQty.Name = "colSTIQty";
			this.colSTIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSTIQty.Summary"))))});
			// 
			// colUCIQty
			// 
			resources.ApplyResources(this.colUCIQty, "colUCIQty");
			this.colUCIQty.FieldName = "UCIQty";
			this.colUCIQty.Name = "colUCIQty";
			this.colUCIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colUCIQty.Summary"))))});
			// 
			// colCNQty
			// 
			resources.ApplyResources(this.colCNQty, "colCNQty");
			this.colCNQty.FieldName = "CNQty";
			this.colCNQty.Name = "colCNQty";
			this.colCNQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCNQty.Summary"))))});
			// 
			// colDRQty
			// 
			resources.ApplyResources(this.colDRQty, "colDRQty");
			this.colDRQty.FieldName = "DRQty";
			this.colDRQty.Name = "colDRQty";
			this.colDRQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDRQty.Summary"))))});
			// 
			// colTotalInQty
			// 
			resources.ApplyResources(this.colTotalInQty, "colTotalInQty");
			this.colTotalInQty.FieldName = "TotalInQty";
			this.colTotalInQty.Name = "colTotalInQty";
			this.colTotalInQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalInQty.Summary"))))});
			// 
			// colDOQty
			// 
			resources.ApplyResources(this.colDOQty, "colDOQty");
			this.colDOQty.FieldName = "DOQty";
			this.colDOQty.Name = "colDOQty";
			this.colDOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDOQty.Summary"))))});
			// 
			// colIVQty
			// 
			resources.ApplyResources(this.colIVQty, "colIVQty");
			this.colIVQty.FieldName = "IVQty";
			this.colIVQty.Name = "colIVQty";
			this.colIVQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colIVQty.Summary"))))});
			// 
			// colCSQty
			// 
			resources.ApplyResources(this.colCSQty, "colCSQty");
			this.colCSQty.FieldName = "CSQty";
			this.colCSQty.Name = "colCSQty";
			this.colCSQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCSQty.Summary"))))});
			// 
			// colDNQty
			// 
			resources.ApplyResources(this.colDNQty, "colDNQty");
			this.colDNQty.FieldName = "DNQty";
			this.colDNQty.Name = "colDNQty";
			this.colDNQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDNQty.Summary"))))});
			// 
			// colSIQty
			// 
			resources.ApplyResources(this.colSIQty, "colSIQty");
			this.colSIQty.FieldName = "SIQty";
			this.colSIQty.Name = "colSIQty";
			this.colSIQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSIQty.Summary"))))});
			// 
			// colASOQty
			// 
			resources.ApplyResources(this.colASOQty, "colASOQty");
			this.colASOQty.FieldName = "ASOQty";
			this.colASOQty.Name = "colASOQty";
			this.colASOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colASOQty.Summary"))))});
			// 
			// colSAOQty
			// 
			resources.ApplyResources(this.colSAOQty, "colSAOQty");
			this.colSAOQty.FieldName = "SAOQty";
			this.colSAOQty.Name = "colSAOQty";
			this.colSAOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSAOQty.Summary"))))});
			// 
			// colSTOQty
			// 
			resources.ApplyResources(this.colSTOQty, "colSTOQty");
			this.colSTOQty.FieldName = "STOQty";
			this.colSTOQty.Name = "colSTOQty";
			this.colSTOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSTOQty.Summary"))))});
			// 
			// colUCOQty
			// 
			resources.ApplyResources(this.colUCOQty, "colUCOQty");
			this.colUCOQty.FieldName = "UCOQty";
			this.colUCOQty.Name = "colUCOQty";
			this.colUCOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colUCOQty.Summary"))))});
			// 
			// colWOQty
			// 
			resources.ApplyResources(this.colWOQty, "colWOQty");
			this.colWOQty.FieldName = "WOQty";
			this.colWOQty.Name = "colWOQty";
			this.colWOQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colWOQty.Summary"))))});
			// 
			// colPRQty
			// 
			resources.ApplyResources(this.colPRQty, "colPRQty");
			this.colPRQty.FieldName = "PRQty";
			this.colPRQty.Name = "colPRQty";
			this.colPRQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPRQty.Summary"))))});
			// 
			// colGTQty
			// 
			resources.ApplyResources(this.colGTQty, "colGTQty");
			this.colGTQty.FieldName = "GTQty";
			this.colGTQty.Name = "colGTQty";
			this.colGTQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colGTQty.Summary"))))});
			// 
			// colOSQty
			// 
			resources.ApplyResources(this.colOSQty, "colOSQty");
			this.colOSQty.FieldName = "OSQty";
			this.colOSQty.Name = "colOSQty";
			this.colOSQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOSQty.Summary"))))});
			// 
			// colTotalOutQty
			// 
			resources.ApplyResources(this.colTotalOutQty, "colTotalOutQty");
			this.colTotalOutQty.FieldName = "TotalOutQty";
			this.colTotalOutQty.Name = "colTotalOutQty";
			this.colTotalOutQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalOutQty.Summary"))))});
			// 
			// colPurchaseQty
			// 
			resources.ApplyResources(this.colPurchaseQty, "colPurchaseQty");
			this.colPurchaseQty.FieldName = "PurchaseQty";
			this.colPurchaseQty.Name = "colPurchaseQty";
			this.colPurchaseQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPurchaseQty.Summary"))))});
			// 
			// colSalesQty
			// 
			resources.ApplyResources(this.colSalesQty, "colSalesQty");
			this.colSalesQty.FieldName = "SalesQty";
			this.colSalesQty.Name = "colSalesQty";
			this.colSalesQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSalesQty.Summary"))))});
			// 
			// colCFQty
			// 
			resources.ApplyResources(this.colCFQty, "colCFQty");
			this.colCFQty.FieldName = "CFQty";
			this.colCFQty.Name = "colCFQty";
			this.colCFQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCFQty.Summary"))))});
			// 
			// colSalesQtyExcludedPOS
			// 
			resources.ApplyResources(this.colSalesQtyExcludedPOS, "colSalesQtyExcludedPOS");
			this.colSalesQtyExcludedPOS.FieldName = "SalesQtyExcludedPOS";
			this.colSalesQtyExcludedPOS.Name = "colSalesQtyExcludedPOS";
			this.colSalesQtyExcludedPOS.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSalesQtyExcludedPOS.Summary"))))});
			// 
			// xtraTabPage2
			// 
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
			this.xtraTabPage2.Name = "xtraTabPage2";
			// 
			// memoEditCriteria
			// 
			resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
			this.memoEditCriteria.Name = "memoEditCriteria";
			this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
			this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
			this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
			this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
			this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
			this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
			this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
			this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
			this.memoEditCriteria.Properties.ReadOnly = true;
			this.memoEditCriteria.UseOptimizedRendering = true;
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel3.Controls.Add(this.printButton1);
			this.panel3.Controls.Add(this.previewButton1);
			this.panel3.Controls.Add(this.sBtnInquiry);
			this.panel3.Controls.Add(this.sbtnToggleOptions);
			this.panel3.Controls.Add(this.sBtnClose);
			this.panel3.Name = "panel3";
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
			// sBtnInquiry
			// 
			resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
			this.sBtnInquiry.Name = "sBtnInquiry";
			this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
			// 
			// sbtnToggleOptions
			// 
			resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
			this.sbtnToggleOptions.Name = "sbtnToggleOptions";
			this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
			// 
			// sBtnClose
			// 
			resources.ApplyResources(this.sBtnClose, "sBtnClose");
			this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			// 
			// colLocation
			// 
			resources.ApplyResources(this.colLocation, "colLocation");
			this.colLocation.FieldName = "Location";
			this.colLocation.Name = "colLocation";
			// 
			// colUOM
			// 
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			// 
			// colBatchNo
			// 
			resources.ApplyResources(this.colBatchNo, "colBatchNo");
			this.colBatchNo.FieldName = "BatchNo";
			this.colBatchNo.Name = "colBatchNo";
			// 
			// colLocationDesc
			// 
			resources.ApplyResources(this.colLocationDesc, "colLocationDesc");
			this.colLocationDesc.FieldName = "LocationDesc";
			this.colLocationDesc.Name = "colLocationDesc";
			// 
			// printingSystem1
			// 
			this.printingSystem1.Links.AddRange(new object[] {
            this.printableComponentLink1});
			this.printingSystem1.Watermark.Text = resources.GetString("printingSystem1.Watermark.Text");
			// 
			// printableComponentLink1
			// 
			this.printableComponentLink1.ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("printableComponentLink1.ImageCollection.ImageStream")));
			this.printableComponentLink1.Landscape = true;
			this.printableComponentLink1.Margins = new System.Drawing.Printing.Margins(80, 80, 80, 80);
			this.printableComponentLink1.PrintingSystemBase = this.printingSystem1;
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem3});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 5;
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 1";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar2, "bar2");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 2;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnDesignReport
			// 
			resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
			this.barBtnDesignReport.Id = 3;
			this.barBtnDesignReport.Name = "barBtnDesignReport";
			this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
			// 
			// barButtonItem3
			// 
			resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
			this.barButtonItem3.Id = 4;
			this.barButtonItem3.Name = "barButtonItem3";
			this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
			// 
			// barDockControlTop
			// 
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
			this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
			this.barDockControlTop.CausesValidation = false;
			// 
			// barDockControlBottom
			// 
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
			this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
			this.barDockControlBottom.CausesValidation = false;
			// 
			// barDockControlLeft
			// 
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
			this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
			this.barDockControlLeft.CausesValidation = false;
			// 
			// barDockControlRight
			// 
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
			this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
			this.barDockControlRight.CausesValidation = false;
			// 
			// popupMenu1
			// 
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Stock_Movement_Report.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormStockMovement
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sBtnClose;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelCriteria);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormStockMovement";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormStockMovement_Activated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockMovement_FormClosed);
			this.Load += new System.EventHandler(this.FormStockMovement_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockMovement_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
			this.groupBoxReportOptions.ResumeLayout(false);
			this.groupBoxReportOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkShowCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtDefaultGroupingOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
			this.groupBoxOtherOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIncludeZeroBalance.Properties)).EndInit();
			this.panelMultiUOM.ResumeLayout(false);
			this.panelMultiUOM.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
			this.groupBoxFilterOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
			this.panItemActive.ResumeLayout(false);
			this.panItemActive.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panBatch)).EndInit();
			this.panBatch.ResumeLayout(false);
			this.panBatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtPrintBatchOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panFilter)).EndInit();
			this.panFilter.ResumeLayout(false);
			this.panFilter.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
			this.panLocation.ResumeLayout(false);
			this.panLocation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvStock)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
