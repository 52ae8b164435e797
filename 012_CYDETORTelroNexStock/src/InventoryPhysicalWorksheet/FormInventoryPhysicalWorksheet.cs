/*
 * Lets a user set filters and report options for an inventory stock listing, run the query through
 * an InventoryPhysicalWorksheetFormHelper, show the returned table in a grid, and print or preview
 * it. All option state lives in myFormHelper.Criteria. Each control's change handler writes its
 * value into Criteria, and InitializeSettings and ChangeViewOption copy Criteria back into the
 * controls. A basic panel and an advanced panel edit the same Criteria, and only one of them is
 * visible at a time. Licensed modules (multi-location, batch, multi-UOM, consignment) decide which
 * panels and columns appear and how large the layout is. Script hooks run once the form has loaded
 * and again after each inquiry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet {
	[SingleInstanceThreadForm]
	public class FormInventoryPhysicalWorksheet : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Its access rights drive the preview and print checks, the design-report menu visibility
		/// and the main-location restriction.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		private System.ComponentModel.IContainer components;
		private DBSetting myDBSetting;
        /// <summary>
        /// Owns the Criteria, the result table dtblPurchase and the report options; FormClosing
        /// sets it to null after saving its settings.
        /// </summary>
        private InventoryPhysicalWorksheetFormHelper myFormHelper;
        /// <summary>
        /// Refreshed by RefreshDesignReport from system policy and passed to the advanced options
        /// dialog.
        /// </summary>
        private bool myFilterByLocation;
        /// <summary>
        /// Script object looked up under "InventoryPhysicalWorksheet"; its OnFormInitialize and
        /// OnFormInquiry methods are run with this form and an event-args object.
        /// </summary>
        private ScriptObject myScriptObject = null;

		private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLink1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
		private DevExpress.XtraBars.BarButtonItem barButtonItem3;
		private DevExpress.XtraGrid.Views.Grid.GridView gvInventoryItem;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colItemFurtherDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType;
		private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr3;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationAddr4;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationPostCode;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationFax1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationFax2;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationContact;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationNote;
		private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraBars.BarButtonItem barButtonSwitch;
		private DevExpress.XtraGrid.Columns.GridColumn colConsignmentQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBalQtyAfterConsign;
		private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.PanelControl panel2;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private DevExpress.XtraEditors.PanelControl panel3;
		private DevExpress.XtraEditors.SimpleButton sBtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
		private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.PanelControl panLocation;
		private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
		private DevExpress.XtraEditors.CheckEdit chkedtByLocation;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupBy;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtSortBy;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.PanelControl panItemActive;
		private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
		private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.DateEdit dateToDate;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroBalance;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtUOMOption;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.PanelControl panUOM;
		private DevExpress.XtraEditors.PanelControl panBatch;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtBatchOptions;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraEditors.PanelControl panWhole;
		private DevExpress.XtraEditors.PanelControl panelCriteriaBasic;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.DateEdit dateToDateBasic;
		private System.Windows.Forms.Label label12;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1Basic;
		private System.Windows.Forms.Label label16;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit chkedtShowCriteriaBasic;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtSortByBasic;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.ComboBoxEdit cboedtGroupByBasic;
		private System.Windows.Forms.Label label13;
		private DevExpress.XtraEditors.SimpleButton sBtnAdvancedOption;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeNoTransactionItem;
		private System.Windows.Forms.Label label14;
		private CYDETOR.TelroNex.FilterUI.UCDistinctItemBatchSelector ucDistinctItemBatchSelector1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;

		/// <summary>
		/// Order matters here. InitializeComponent must run before any control is touched. Each
		/// combo box is filled from its enum's localized strings before InitializeSettings sets
		/// SelectedIndex from an enum cast, so enum values must match item positions. The
		/// license-driven ByLocation and UOMOption defaults are set before InitializeSettings
		/// copies them into the controls.
		/// </summary>
		public FormInventoryPhysicalWorksheet(DBSetting dbSetting) {
			InitializeComponent();
			this.AfterInitializeComponent();

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = new InventoryPhysicalWorksheetFormHelper(this.myDBSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "InventoryPhysicalWorksheet");
			
			// Set Combobox
			cboedtBatchOptions.Properties.Items.Clear();
			cboedtBatchOptions.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(PrintBatchOption)));

            cboedtUOMOption.Properties.Items.Clear();
            cboedtUOMOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ShowUOMOption)));

            cboedtGroupBy.Properties.Items.Clear();
            cboedtGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));

            cboedtGroupByBasic.Properties.Items.Clear();
            cboedtGroupByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(GroupByItemGroupTypeOption)));

            cboedtSortBy.Properties.Items.Clear();
			cboedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(InventorySortByOption)));

			cboedtSortByBasic.Properties.Items.Clear();
			cboedtSortByBasic.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(InventorySortByOption)));

			printButton1.ReportType = "Inventory Physical Worksheet";
			printButton1.SetDBSetting(myDBSetting);
			previewButton1.ReportType = "Inventory Physical Worksheet";
			previewButton1.SetDBSetting(myDBSetting);

            // Makes the grid build its view now, so the column and layout calls below work on an
            // initialized grid.
            gctrReport.ForceInitialize();

			// Stays disabled until the first inquiry enables it.
			barBtnDesignReport.Enabled = false;
            dateToDate.DateTime = DateTime.Now.Date;
            dateToDateBasic.DateTime = DateTime.Now.Date;
            // These fourteen location columns are not in the grid's design-time column list;
            // sBtnInquiry_Click adds or removes them together depending on ByLocation.
            myLocationList = new GridColumn[] { colLocation, colLocationDescription, colLocationDesc2,
                                    colLocationAddr1, colLocationAddr2, colLocationAddr3, colLocationAddr4,
                                    colLocationPostCode, colLocationPhone1, colLocationPhone2, colLocationFax1,
                                    colLocationFax2, colLocationContact, colLocationNote};
            // 默认选中是否以仓库分开统计
            if (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiLocationStock.Enable) {
                myFormHelper.Criteria.ByLocation = true;
            } else {
                myFormHelper.Criteria.ByLocation = false;
            }

            // 如果没multi uom的话,强制设定这个Option
            if (!LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.MultiUOM.Enable) {
                // Without multi-UOM, ShowSmallestUOM is forced, and SetModuleFeatures also hides
                // the UOM panel, so the user cannot pick another value.
                myFormHelper.Criteria.UOMOption = ShowUOMOption.ShowSmallestUOM;
            }
			// Selectors are bound to the Criteria filters first. Then the controls get their
			// values and the module layout is applied. RefreshDesignReport runs last, so its
			// main-location restriction overrides whatever location filter was loaded.
			InitializeUserControls();
			InitializeSettings();
            InitializeFormControl();
			SetModuleFeatures();
			new CustomizeGridLayout(myDBSetting, this.Name, gvInventoryItem);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvInventoryItem);
			RefreshDesignReport();

			//Hook Onto AccessRight OnChanged event
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);
			Help.HelpProvider.SetHelpTopic(panelHeader1, "Inventory_Physical_Worksheet.htm");
			ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(InventoryPhysicalWorksheetStringId.OpenedInventoryPhysicalWorksheetWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Hands each filter selector the matching filter object held by Criteria, so the selectors
		/// and Criteria refer to the same filters.
		/// </summary>
		private void InitializeUserControls() {
            this.ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
            this.ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
            this.ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            this.ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            this.ucDistinctItemBatchSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemBatchNoFilter);
		}

		/// <summary>
		/// Copies the saved Criteria into the advanced-panel controls. Setting Checked or
		/// SelectedIndex can raise the change handlers, which write the same values back into
		/// Criteria.
		/// </summary>
		private void InitializeSettings() {
            chkedtByLocation.Checked = myFormHelper.Criteria.ByLocation;
			chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
			chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
			cboedtBatchOptions.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            cboedtUOMOption.SelectedIndex= (int)myFormHelper.Criteria.UOMOption;
            cboedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
            cboedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
            chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
            chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;

            // The caption names the mode the switch leads to: in basic view it offers the advanced
            // options, and the reverse.
            if (myFormHelper.Criteria.BasicView) {
                barButtonSwitch.Caption = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_AdvancedOptions); 
            } else {
                barButtonSwitch.Caption = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_BasicOptions); 
            }

            chkedtIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;
            // Including items with no transactions requires zero-balance items. For example, saved
            // values NonTransaction=true and ZeroBalance=false end up with both boxes checked.
            if (chkedtIncludeNoTransactionItem.Checked) {
                chkedtIncludeZeroBalance.Checked = true;
            }

            // When zero balance is off, the no-transaction box is cleared and locked, keeping the
            // rule from the other direction.
            if (!chkedtIncludeZeroBalance.Checked) {
                chkedtIncludeNoTransactionItem.Checked = false;
                chkedtIncludeNoTransactionItem.Enabled = false;
            }
		}

        /// <summary>
        /// Registers eight quantity field names under the "Quantity" category and applies the
        /// formats to this form's controls. SetExtraDecimal only acts if the AvailableQty column
        /// ends up with a DecimalNumberFormatInfo format.
        /// </summary>
        private void InitializeFormControl() {
            FormControlUtil fcu = new FormControlUtil(myDBSetting, false);
            fcu.AddField("MinQty", "Quantity");
            fcu.AddField("MaxQty", "Quantity");
            fcu.AddField("NormalLevel", "Quantity");
            fcu.AddField("ReOLevel", "Quantity");
            fcu.AddField("ReOQty", "Quantity");
            fcu.AddField("AvailableQty", "Quantity");
            fcu.AddField("ConsignQty", "Quantity");
            fcu.AddField("BalQtyAfterConsign", "Quantity");
            fcu.InitControls(this);
        }

		/// <summary>
		/// Lays out the criteria panel for the licensed modules. It runs from the constructor and
		/// again, through InvokeModuleFeature, whenever module settings change. The four variables
		/// hold the pixel heights removed from or needed by each column of group boxes.
		/// </summary>
		private void SetModuleFeatures() {
            int MinWhenless_GroupFilter = 0;
            int MinWhenless_GroupOptions = 0;
            int MinWhenless_ShowBatchPanel = 0;
            int MinWhenless_ShowLocationPanel = 0;

			ModuleController moduleController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            #region 根据AutoScaleDimensions变化大小
            // Resets four sizes and positions to base values scaled by AutoScaleDimensions/96
            // before anything is hidden. With 144, for example, the filter group width becomes
            // 482×1.5 = 723.
            groupBoxFilterOptions.Size = new Size(CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 482f)), CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 237f)));
            groupBoxOtherOptions.Size = new Size(CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 273f)), CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 97f)));
            panelCriteria.Size = new Size(CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 792f)), CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 255f)));
            groupBoxReportOptions.Location = new Point(CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Width / 96f) * 492f)), CYDETOR.Data.Convert.ToInt32(Math.Round((this.AutoScaleDimensions.Height / 96f) * 107f)));
            #endregion
            if (!moduleController.MultiLocationStock.Enable) {
                this.panLocation.Visible = false;
                this.myFormHelper.Criteria.LocationVisible = false;
                // Batch moves up into the empty location slot. If batch is later hidden as well,
                // the active-item panel takes that same slot.
                this.panBatch.Location = new Point(this.panBatch.Location.X, this.panLocation.Location.Y);
                MinWhenless_ShowLocationPanel = this.panLocation.Height;
            } else {
                this.myFormHelper.Criteria.LocationVisible = true;
            }

            if (!moduleController.BatchNo.Enable) {
                this.myFormHelper.Criteria.BatchVisible = false;
                this.panBatch.Visible = false;
                this.panItemActive.Location = new Point(this.panItemActive.Location.X, this.panBatch.Location.Y);
                MinWhenless_ShowBatchPanel = this.panBatch.Height;
            } else {
                this.myFormHelper.Criteria.BatchVisible = true;
                this.panBatch.Visible = true;
                // With batch shown, the active-item panel sits directly below the batch panel.
                this.panItemActive.Location = new Point(this.panItemActive.Location.X, this.panBatch.Location.Y + panBatch.Height);
            }
            // The filter group shrinks by the heights of the hidden panels. For example, hiding a
            // 30-pixel location panel and a 40-pixel batch panel removes 70 pixels.
            this.groupBoxFilterOptions.Size = new Size(this.groupBoxFilterOptions.Size.Width, this.groupBoxFilterOptions.Size.Height - (MinWhenless_ShowBatchPanel + MinWhenless_ShowLocationPanel));
            
            // Filter column height plus a 13-pixel margin. This is never zero, so the comparison
            // below depends only on whether the options column was measured.
            MinWhenless_GroupFilter = this.groupBoxFilterOptions.Height + 13;
            if (!moduleController.MultiUOM.Enable) {
                this.myFormHelper.Criteria.UOMVisible = false;
                this.panUOM.Visible = false;
                this.groupBoxOtherOptions.Height = this.groupBoxOtherOptions.Height - this.panUOM.Height;
                // Without the UOM panel, the report options group moves up by the UOM panel's
                // height to close the gap.
                this.groupBoxReportOptions.Location = new Point(this.groupBoxReportOptions.Location.X, this.groupBoxReportOptions.Location.Y - this.panUOM.Height);
                MinWhenless_GroupOptions = this.groupBoxOtherOptions.Height + this.groupBoxReportOptions.Height + 13;
            } else {
                this.myFormHelper.Criteria.UOMVisible = true;
            }

            // Only when multi-UOM is off is the criteria panel resized, to the taller of the two
            // columns. For example, a 250-pixel filter column and a 180-pixel options column give
            // a height of 250.
            if (MinWhenless_GroupFilter != 0 && MinWhenless_GroupOptions != 0) {
                if (MinWhenless_GroupFilter > MinWhenless_GroupOptions) {
                    this.panelCriteria.Height = MinWhenless_GroupFilter;
                } else {
                    this.panelCriteria.Height = MinWhenless_GroupOptions;
                }
            }

            // The consignment columns in the grid follow the same license as the flag in Criteria.
            this.myFormHelper.Criteria.ConsignVisible = moduleController.Consignment.Enable;
            if (moduleController.Consignment.Enable) {
                colBalQtyAfterConsign.Visible = true;
                colConsignmentQty.Visible = true;
            } else {
                colBalQtyAfterConsign.Visible = false;
                colConsignmentQty.Visible = false;
            }
		}
		#region Working Function

		private void gvStock_Layout(object sender, EventArgs e) {
			ToggleGridButtons();
		}

		/// <summary>
		/// The toggle button is enabled only when the grid's group panel is shown and data is
		/// bound.
		/// </summary>
		private void ToggleGridButtons() {
			sbtnToggleOptions.Enabled = (gvInventoryItem.OptionsView.ShowGroupPanel && gctrReport.DataSource != null);
		}

		/// <summary>
		/// Wired to barBtnDesignReport's ItemClick; the helper opens the report designer.
		/// </summary>
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myFormHelper.DesignReport();
		}

		/// <summary>
		/// Wired to barButtonItem3; the report options are saved after the dialog closes, whatever
		/// the user did in it.
		/// </summary>
		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}
        #endregion

        /// <summary>
        /// Location columns added to or removed from the grid as one block; filled in the
        /// constructor.
        /// </summary>
        GridColumn[] myLocationList;

        /// <summary>
        /// Sets the number of extra decimal places on the three quantity columns. It does nothing
        /// unless AvailableQty has a DecimalNumberFormatInfo display format. The two consignment
        /// columns are then cast the same way, so they are expected to carry the same format type.
        /// </summary>
        private void SetExtraDecimal(int extraDecimal) {
            if (this.colAvailableQty.ColumnEdit != null && this.colAvailableQty.ColumnEdit.DisplayFormat != null) {
                if (this.colAvailableQty.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo) {
                    ((DecimalNumberFormatInfo)this.colAvailableQty.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                    ((DecimalNumberFormatInfo)this.colConsignmentQty.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                    ((DecimalNumberFormatInfo)this.colBalQtyAfterConsign.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                }
            }
        }

        /// <summary>
        /// Runs the query and rebuilds the grid. It is also called with null arguments from preview
        /// and print when no data is bound yet.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e) {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // If either date edit is blank, both are set to the current date and time. Their
            // change handlers then update Criteria.ToDate before Inquire runs.
            if (this.dateToDate.Text.Trim() == "" || this.dateToDateBasic.Text.Trim() == "") {
                this.dateToDate.DateTime = DateTime.Now;
                this.dateToDateBasic.DateTime = DateTime.Now;
            }

            try {
                // The helper reads Criteria and fills dtblPurchase. The script hook and the
                // activity log run only if this call returns without throwing.
                myFormHelper.Inquire();

                FormInquiryEventArgs e2 = new FormInquiryEventArgs(this, myFormHelper.dtblPurchase);
                myScriptObject.RunMethod("OnFormInquiry",
                    new Type[] { typeof(Object), e2.GetType() },
                    new object[] { this, e2 });

                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(InventoryPhysicalWorksheetStringId.InquiredInventoryPhysicalWorksheet, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);
            } catch (DataAccessException dataAccessEx) {
                AppMessage.ShowErrorMessage(this, dataAccessEx.Message);
            }

            this.gctrReport.DataSource = myFormHelper.dtblPurchase;

            // ReportUOM shows two extra decimals; every other UOM option shows none.
            if (myFormHelper.Criteria.UOMOption == ShowUOMOption.ReportUOM) {
                SetExtraDecimal(2);
            } else {
                SetExtraDecimal(0);
            }
            
            if (myFormHelper.Criteria.ByLocation) {
                // colLocation stands for the whole block: if it is already in the grid, the block
                // is not added a second time.
                if (!this.gvInventoryItem.Columns.Contains(colLocation)) {
                    this.gvInventoryItem.Columns.AddRange(myLocationList);
                }
            } else {
                foreach (GridColumn col in myLocationList) {
                    this.gvInventoryItem.Columns.Remove(col);
                }
            }

            // When batch is licensed, the batch column is placed fourth (index 3). Otherwise it is
            // hidden and kept out of the column customization form.
            if (myFormHelper.Criteria.BatchVisible) {
                colBatchNo.VisibleIndex = 3;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
            } else {
                colBatchNo.VisibleIndex = -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
            }

            // Sorting, enabling the output buttons and refreshing the criteria text come after the
            // data is bound.
            SortGridData();
            printButton1.Enabled = true;
            previewButton1.Enabled = true;
            barBtnDesignReport.Enabled = true;
            sbtnToggleOptions.Enabled = true;

            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

            Cursor.Current = currentCursor;
        }

        /// <summary>
        /// Shows or hides whichever criteria panel belongs to the current mode. While that panel is
        /// hidden, Inquiry and the mode switch are disabled.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e) {
            if (myFormHelper.Criteria.BasicView) {
                panelCriteriaBasic.Visible = !panelCriteriaBasic.Visible;
                sBtnInquiry.Enabled = panelCriteriaBasic.Visible;
                barButtonSwitch.Enabled = panelCriteriaBasic.Visible;
            } else {
                panelCriteria.Visible = !panelCriteria.Visible;
                sBtnInquiry.Enabled = panelCriteria.Visible;
                barButtonSwitch.Enabled = panelCriteria.Visible;
            }
            // The caption says "hide" while either panel is visible and "show" otherwise.
            if (panelCriteria.Visible || panelCriteriaBasic.Visible) {
                sbtnToggleOptions.Text = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_HideOptions); 
            } else {
                sbtnToggleOptions.Text = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_ShowOptions); 
            }
        }

		private void sBtnClose_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// KeyPreview is on, so the form sees these keys first. F9 runs the inquiry, F8 previews,
		/// F7 prints and F6 toggles the options. Each key acts only while its button is enabled, so
		/// the button rules also apply to the keys.
		/// </summary>
		private void FormStockMovement_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.F9) {
				if (sBtnInquiry.Enabled) {
					sBtnInquiry.PerformClick();
				}
			} else if (e.KeyCode == Keys.F8) {
				if (previewButton1.Enabled) {
					previewButton1.PerformClick();
				}
			} else if (e.KeyCode == Keys.F7) {
				if (printButton1.Enabled) {
					printButton1.PerformClick();
				}
			} else if (e.KeyCode == Keys.F6) {
				if (sbtnToggleOptions.Enabled) {
					sbtnToggleOptions.PerformClick();
				}
			}
		}
		
		private void cboedtSortBy_SelectedIndexChanged(object sender, EventArgs e) {
            // SortGridData reads the combo box directly rather than Criteria, so it can run before
            // Criteria.SortBy is updated.
            SortGridData();
            myFormHelper.Criteria.SortBy = (InventorySortByOption)cboedtSortBy.SelectedIndex;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

        /// <summary>
        /// Reads the sort combo box of the active mode. Index 0 sorts by item code; any other index
        /// sorts by item description. For example, index 1 sets ItemCode to None and ItemDesc to
        /// Ascending.
        /// </summary>
        private void SortGridData() {
            colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            if ((myFormHelper.Criteria.BasicView ? cboedtSortByBasic : cboedtSortBy).SelectedIndex == 0) { // Item Code
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else { // Item Desc
                colItemCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                colItemDesc.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        private void cboedtGroupBy_SelectedIndexChanged(object sender, EventArgs e) {
			// Only Criteria and the criteria text change; the grid's grouping is not touched here.
			myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cboedtGroupBy.SelectedIndex;
            memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

		/// <summary>
		/// Rebuilds each selector's lookup every time the form gains focus.
		/// </summary>
		private void FormInventoryPhysicalWorksheet_Activated(object sender, EventArgs e) {
            ucItemGroupSelector1.RefreshLookupEditBuilder();
			ucItemSelector1.RefreshLookupEditBuilder();
			ucLocationSelector1.RefreshLookupEditBuilder();
			ucItemTypeSelector1.RefreshLookupEditBuilder();
            ucDistinctItemBatchSelector1.RefreshLookupEditBuilder();
		}

		private void chkedtShowCriteria_CheckedChanged(object sender, EventArgs e) {
			myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteria.Checked;
		}

		//Desc : active - print
		private void chkedtPrintActiveItem_CheckedChanged(object sender, EventArgs e) {
			// At least one of the active and inactive boxes stays checked. Unchecking active while
			// inactive is also unchecked re-checks inactive.
			myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
			if (!chkedtPrintActiveItem.Checked && !chkedtPrintInactiveItem.Checked) {
				chkedtPrintInactiveItem.Checked = true;
			}
		}

		//Desc : Inactive - print
		private void chkedtPrintInactiveItem_CheckedChanged(object sender, EventArgs e) {
			// Same rule as the active box, from the other side.
			myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;
			if (!chkedtPrintInactiveItem.Checked && !chkedtPrintActiveItem.Checked) {
				chkedtPrintActiveItem.Checked = true;
			}
		}

		/// <summary>
		/// Flips the mode, then shows the matching panel and loads its controls from Criteria.
		/// </summary>
		private void barButtonSwitch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (myFormHelper.Criteria.BasicView) {
                myFormHelper.Criteria.BasicView = false;
			} else {
                myFormHelper.Criteria.BasicView = true;
			}
			ChangeOption();
		}

		/// <summary>
		/// Shows the panel for the current mode and hides the other. The menu caption names the
		/// opposite mode.
		/// </summary>
		private void ChangeOption() {
			if (!myFormHelper.Criteria.BasicView) {
				barButtonSwitch.Caption = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_BasicOptions); 
				this.panelCriteria.Visible = true;
				this.panelCriteriaBasic.Visible = false;
			} else {
				barButtonSwitch.Caption = Localizer.GetString(InventoryPhysicalWorksheetStringId.Code_AdvancedOptions); 
				this.panelCriteriaBasic.Visible = true;
				this.panelCriteria.Visible = false;
			}
			ChangeViewOption();
		}

		/// <summary>
		/// Both panels edit the same Criteria, so the newly shown panel's controls are reloaded
		/// from it and its selectors are initialized again. The basic panel exposes only the date,
		/// item, group, sort and show-criteria settings.
		/// </summary>
		private void ChangeViewOption() {
			if (!myFormHelper.Criteria.BasicView) {
                dateToDate.DateTime = myFormHelper.Criteria.ToDate;
                chkedtByLocation.Checked = myFormHelper.Criteria.ByLocation;
                chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
				chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
                // The zero-balance handler writes the no-transaction box's current state into
                // Criteria when it fires, so the order of these two assignments affects the final
                // IncludeNonTransactionItem value.
                chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
                chkedtIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;
                cboedtBatchOptions.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
				cboedtUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
				cboedtGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
				cboedtSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
				chkedtShowCriteria.Checked = myFormHelper.Criteria.IsShowCriteria;
                ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
                ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
                ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
                ucDistinctItemBatchSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemBatchNoFilter);
			} else {
                dateToDateBasic.DateTime = myFormHelper.Criteria.ToDate;
                ucItemSelector1Basic.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
                cboedtGroupByBasic.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
                cboedtSortByBasic.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
                chkedtShowCriteriaBasic.Checked = myFormHelper.Criteria.IsShowCriteria;
			}
		}

		/// <summary>
		/// Both date edits write the same Criteria.ToDate, so the most recent edit in either panel
		/// wins.
		/// </summary>
		private void dateToDate_EditValueChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ToDate = dateToDate.DateTime;
		}

		private void chkedtByLocation_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ByLocation = chkedtByLocation.Checked;
		}

		private void dateToDateBasic_EditValueChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.ToDate = dateToDateBasic.DateTime;
		}

		private void cboedtBatchOptions_SelectedIndexChanged(object sender, EventArgs e) {
			myFormHelper.Criteria.BatchOption = (PrintBatchOption)cboedtBatchOptions.SelectedIndex;
		}

		/// <summary>
		/// Unchecking zero balance clears and disables the no-transaction box, and the result is
		/// copied into Criteria. Checking it re-enables the box without checking it.
		/// </summary>
		private void chkedtIncludeZeroBalance_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.IncludeZeroBalance = chkedtIncludeZeroBalance.Checked;

            if (!chkedtIncludeZeroBalance.Checked) {
                chkedtIncludeNoTransactionItem.Checked = false;
            }
            chkedtIncludeNoTransactionItem.Enabled = chkedtIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkedtIncludeNoTransactionItem.Checked;
		}

		private void cboedtUOMOption_SelectedIndexChanged(object sender, EventArgs e) {
			myFormHelper.Criteria.UOMOption =(ShowUOMOption)cboedtUOMOption.SelectedIndex;
		}

		private void cboedtGroupByBasic_SelectedIndexChanged(object sender, EventArgs e) {
			// Basic-panel counterpart of cboedtGroupBy; both write Criteria.GroupBy.
			myFormHelper.Criteria.GroupBy = (GroupByItemGroupTypeOption)cboedtGroupByBasic.SelectedIndex;
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

		private void cboedtSortByBasic_SelectedIndexChanged(object sender, EventArgs e) {
			// As in the advanced handler, the grid is sorted from the basic combo box before
			// Criteria is updated.
			SortGridData();
			myFormHelper.Criteria.SortBy = (InventorySortByOption)cboedtSortByBasic.SelectedIndex; 
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;
		}

		private void chkedtShowCriteriaBasic_CheckedChanged(object sender, EventArgs e) {
			myFormHelper.Criteria.IsShowCriteria = chkedtShowCriteriaBasic.Checked;
		}

		/// <summary>
		/// The dialog works on the same helper, receives the current location-restriction flag, and
		/// is disposed when closed.
		/// </summary>
		private void sBtnAdvancedOption_Click(object sender, EventArgs e) {
            using (FormAdvancedOptions form = new FormAdvancedOptions(myDBSetting, myFormHelper)) {
                form.SetFilterByLocation(myFilterByLocation);
                form.ShowDialog();
            }
		}

		/// <summary>
		/// Module-change callback. The controller argument is ignored, and BeginInvoke queues
		/// SetModuleFeatures on the form's UI thread and returns at once.
		/// </summary>
		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
			#region Module Feature Setting Function
			this.BeginInvoke(new MethodInvoker(SetModuleFeatures));
			#endregion
		}

		/// <summary>
		/// The panel for the saved mode is shown and filled first. The module listener is
		/// registered next, and the script's initialize hook runs last, once the controls are
		/// ready.
		/// </summary>
		private void FormInventoryPhysicalWorksheet_Load(object sender, EventArgs e) {
			ChangeOption();
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(InvokeModuleFeature, this);

			FormInitialize();
		}
		
		/// <summary>
		/// Gives the script access to the DB setting, both criteria panels, the button panel and
		/// the tab control.
		/// </summary>
		private void FormInitialize() {
			FormInitializeEventArgs e2 = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize",
				new Type[] { typeof(Object), e2.GetType() },
				new object[] { this, e2 });
		}

		/// <summary>
		/// Requires the preview right. If nothing is bound yet, the inquiry runs first. The report
		/// data comes from the helper, not from the grid. The ReportInfo carries the print and
		/// export right names, so those rights are checked separately.
		/// </summary>
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKPHYSICALWORKSHEET_PREVIEW", this)) {
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				try {
					if (gctrReport.DataSource == null) {
						this.sBtnInquiry_Click(null, null);
					}

					ReportInfo reportInfo = new ReportInfo(Localizer.GetString(InventoryPhysicalWorksheetStringId.InventoryPhysicalWorksheetReport), "STK_REPORT_STKPHYSICALWORKSHEET_PRINT", "STK_REPORT_STKPHYSICALWORKSHEET_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PreviewReport("Inventory Physical Worksheet", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
				} finally {
					Cursor.Current = currentCursor;
				}
			}
		}

		/// <summary>
		/// Same flow as preview, gated by the print right and ending in a direct print.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			if (myUserAuthentication.AccessRight.IsAccessible("STK_REPORT_STKPHYSICALWORKSHEET_PRINT", this)) {
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;

				try {
					if (gctrReport.DataSource == null) {
						this.sBtnInquiry_Click(null, null);
					}

					ReportInfo reportInfo = new ReportInfo(Localizer.GetString(InventoryPhysicalWorksheetStringId.InventoryPhysicalWorksheetReport), "STK_REPORT_STKPHYSICALWORKSHEET_PRINT", "STK_REPORT_STKPHYSICALWORKSHEET_EXPORT", myFormHelper.Criteria.ReadableText);
                    ReportTool.PrintReport("Inventory Physical Worksheet", myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
				} finally {
					Cursor.Current = currentCursor;
				}
			}
		}

		/// <summary>
		/// The design-report item is shown only to users with TOOLS_RPT_SHOW. When the policy
		/// restricts users to their own location, the location selector is fixed to the range
		/// MainLocation–MainLocation and disabled. When the policy is off, the selector is
		/// re-enabled but its filter is left as it was.
		/// </summary>
		private void RefreshDesignReport() {
			bool designReportAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = designReportAccessible ? BarItemVisibility.Always : BarItemVisibility.Never;
			myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
			if (myFilterByLocation) {
				ucLocationSelector1.Filter.Type = SearchFilter.FilterType.Range;
				ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
				ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
				ucLocationSelector1.ApplyFilter();
				ucLocationSelector1.Enabled = false;
			} else {
				ucLocationSelector1.Enabled = true;
			}
		}

        /// <summary>
        /// Checking no-transaction forces zero balance on, and that box's handler then keeps both
        /// Criteria flags in step.
        /// </summary>
        private void chkedtIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.IncludeNonTransactionItem = chkedtIncludeNoTransactionItem.Checked;
            if (chkedtIncludeNoTransactionItem.Checked == true) {
                chkedtIncludeZeroBalance.Checked = true;
            }
        }

        /// <summary>
        /// Settings are saved once. Any save exception is swallowed so closing goes ahead, and
        /// nulling the helper makes a second call skip the save.
        /// </summary>
        private void FormInventoryPhysicalWorksheet_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.myFormHelper != null) {
                try {
                    this.myFormHelper.SaveSetting();
                } catch { }
                this.myFormHelper = null;
            }
        }

		/// <summary>
		/// Disposes designer-owned components such as the printing system and bar manager before
		/// the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The grid gets thirteen columns here; the location columns are created
		/// but left out of the grid until an inquiry adds them.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInventoryPhysicalWorksheet));
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
			this.chkedtIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
			this.panUOM = new DevExpress.XtraEditors.PanelControl();
			this.cboedtUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.chkedtIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
			this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
			this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
			this.cboedtSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.cboedtGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
			this.panBatch = new DevExpress.XtraEditors.PanelControl();
			this.ucDistinctItemBatchSelector1 = new CYDETOR.TelroNex.FilterUI.UCDistinctItemBatchSelector();
			this.label14 = new System.Windows.Forms.Label();
			this.cboedtBatchOptions = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label10 = new System.Windows.Forms.Label();
			this.dateToDate = new DevExpress.XtraEditors.DateEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.panLocation = new DevExpress.XtraEditors.PanelControl();
			this.chkedtByLocation = new DevExpress.XtraEditors.CheckEdit();
			this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
			this.label6 = new System.Windows.Forms.Label();
			this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
			this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
			this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panItemActive = new DevExpress.XtraEditors.PanelControl();
			this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.panel2 = new DevExpress.XtraEditors.PanelControl();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvInventoryItem = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemTypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colConsignmentQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBalQtyAfterConsign = new DevExpress.XtraGrid.Columns.GridColumn();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
			this.panel3 = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationContact = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationNote = new DevExpress.XtraGrid.Columns.GridColumn();
			this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
			this.printableComponentLink1 = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonSwitch = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.panWhole = new DevExpress.XtraEditors.PanelControl();
			this.panelCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
			this.sBtnAdvancedOption = new DevExpress.XtraEditors.SimpleButton();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.chkedtShowCriteriaBasic = new DevExpress.XtraEditors.CheckEdit();
			this.cboedtSortByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.cboedtGroupByBasic = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label13 = new System.Windows.Forms.Label();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.dateToDateBasic = new DevExpress.XtraEditors.DateEdit();
			this.label12 = new System.Windows.Forms.Label();
			this.ucItemSelector1Basic = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
			this.label16 = new System.Windows.Forms.Label();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
			this.groupBoxOtherOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeNoTransactionItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panUOM)).BeginInit();
			this.panUOM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
			this.groupBoxReportOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
			this.groupBoxFilterOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panBatch)).BeginInit();
			this.panBatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtBatchOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
			this.panLocation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
			this.panItemActive.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvInventoryItem)).BeginInit();
			this.xtraTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panWhole)).BeginInit();
			this.panWhole.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).BeginInit();
			this.panelCriteriaBasic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtSortByBasic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtGroupByBasic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateToDateBasic.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDateBasic.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCriteria
			// 
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
			this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
			this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
			this.panelCriteria.Name = "panelCriteria";
			// 
			// groupBoxOtherOptions
			// 
			resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
			this.groupBoxOtherOptions.Controls.Add(this.chkedtIncludeNoTransactionItem);
			this.groupBoxOtherOptions.Controls.Add(this.panUOM);
			this.groupBoxOtherOptions.Controls.Add(this.chkedtIncludeZeroBalance);
			this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
			// 
			// chkedtIncludeNoTransactionItem
			// 
			resources.ApplyResources(this.chkedtIncludeNoTransactionItem, "chkedtIncludeNoTransactionItem");
			this.chkedtIncludeNoTransactionItem.Name = "chkedtIncludeNoTransactionItem";
			this.chkedtIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkedtIncludeNoTransactionItem.Properties.AccessibleDescription");
			this.chkedtIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkedtIncludeNoTransactionItem.Properties.AccessibleName");
			this.chkedtIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeNoTransactionItem.Properties.AutoHeight")));
			this.chkedtIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkedtIncludeNoTransactionItem.Properties.Caption");
			this.chkedtIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueChecked");
			this.chkedtIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueGrayed");
			this.chkedtIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
			this.chkedtIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkedtIncludeNoTransactionItem_CheckedChanged);
			// 
			// panUOM
			// 
			resources.ApplyResources(this.panUOM, "panUOM");
			this.panUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panUOM.Controls.Add(this.cboedtUOMOption);
			this.panUOM.Controls.Add(this.label8);
			this.panUOM.Name = "panUOM";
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
			serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.cboedtUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtUOMOption.Properties.Buttons"))), resources.GetString("cboedtUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cboedtUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboedtUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboedtUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboedtUOMOption.Properties.Buttons8"), resources.GetObject("cboedtUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboedtUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons11"))))});
			this.cboedtUOMOption.Properties.NullValuePrompt = resources.GetString("cboedtUOMOption.Properties.NullValuePrompt");
			this.cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
			this.cboedtUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtUOMOption.SelectedIndexChanged += new System.EventHandler(this.cboedtUOMOption_SelectedIndexChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// chkedtIncludeZeroBalance
			// 
			resources.ApplyResources(this.chkedtIncludeZeroBalance, "chkedtIncludeZeroBalance");
			this.chkedtIncludeZeroBalance.Name = "chkedtIncludeZeroBalance";
			this.chkedtIncludeZeroBalance.Properties.AccessibleDescription = resources.GetString("chkedtIncludeZeroBalance.Properties.AccessibleDescription");
			this.chkedtIncludeZeroBalance.Properties.AccessibleName = resources.GetString("chkedtIncludeZeroBalance.Properties.AccessibleName");
			this.chkedtIncludeZeroBalance.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeZeroBalance.Properties.AutoHeight")));
			this.chkedtIncludeZeroBalance.Properties.Caption = resources.GetString("chkedtIncludeZeroBalance.Properties.Caption");
			this.chkedtIncludeZeroBalance.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueChecked");
			this.chkedtIncludeZeroBalance.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueGrayed");
			this.chkedtIncludeZeroBalance.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueUnchecked");
			this.chkedtIncludeZeroBalance.CheckedChanged += new System.EventHandler(this.chkedtIncludeZeroBalance_CheckedChanged);
			// 
			// groupBoxReportOptions
			// 
			resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
			this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
			this.groupBoxReportOptions.Controls.Add(this.cboedtSortBy);
			this.groupBoxReportOptions.Controls.Add(this.label7);
			this.groupBoxReportOptions.Controls.Add(this.cboedtGroupBy);
			this.groupBoxReportOptions.Controls.Add(this.label2);
			this.groupBoxReportOptions.Name = "groupBoxReportOptions";
			// 
			// chkedtShowCriteria
			// 
			resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
			this.chkedtShowCriteria.Name = "chkedtShowCriteria";
			this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
			this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
			this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
			this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
			this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
			this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
			this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
			this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
			// 
			// cboedtSortBy
			// 
			this.cboedtSortBy.AllowDrop = true;
			resources.ApplyResources(this.cboedtSortBy, "cboedtSortBy");
			this.cboedtSortBy.Name = "cboedtSortBy";
			this.cboedtSortBy.Properties.AccessibleDescription = resources.GetString("cboedtSortBy.Properties.AccessibleDescription");
			this.cboedtSortBy.Properties.AccessibleName = resources.GetString("cboedtSortBy.Properties.AccessibleName");
			this.cboedtSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtSortBy.Properties.Appearance.ForeColor")));
			this.cboedtSortBy.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtSortBy.Properties.Appearance.GradientMode")));
			this.cboedtSortBy.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtSortBy.Properties.Appearance.Image")));
			this.cboedtSortBy.Properties.Appearance.Options.UseForeColor = true;
			this.cboedtSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtSortBy.Properties.AutoHeight")));
			this.cboedtSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtSortBy.Properties.Buttons"))))});
			this.cboedtSortBy.Properties.DropDownRows = 8;
			this.cboedtSortBy.Properties.NullValuePrompt = resources.GetString("cboedtSortBy.Properties.NullValuePrompt");
			this.cboedtSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtSortBy.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtSortBy.SelectedIndexChanged += new System.EventHandler(this.cboedtSortBy_SelectedIndexChanged);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label7.Name = "label7";
			// 
			// cboedtGroupBy
			// 
			this.cboedtGroupBy.AllowDrop = true;
			resources.ApplyResources(this.cboedtGroupBy, "cboedtGroupBy");
			this.cboedtGroupBy.Name = "cboedtGroupBy";
			this.cboedtGroupBy.Properties.AccessibleDescription = resources.GetString("cboedtGroupBy.Properties.AccessibleDescription");
			this.cboedtGroupBy.Properties.AccessibleName = resources.GetString("cboedtGroupBy.Properties.AccessibleName");
			this.cboedtGroupBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtGroupBy.Properties.Appearance.ForeColor")));
			this.cboedtGroupBy.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtGroupBy.Properties.Appearance.GradientMode")));
			this.cboedtGroupBy.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtGroupBy.Properties.Appearance.Image")));
			this.cboedtGroupBy.Properties.Appearance.Options.UseForeColor = true;
			this.cboedtGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtGroupBy.Properties.AutoHeight")));
			this.cboedtGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtGroupBy.Properties.Buttons"))))});
			this.cboedtGroupBy.Properties.DropDownRows = 8;
			this.cboedtGroupBy.Properties.NullValuePrompt = resources.GetString("cboedtGroupBy.Properties.NullValuePrompt");
			this.cboedtGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtGroupBy.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtGroupBy.SelectedIndexChanged += new System.EventHandler(this.cboedtGroupBy_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Name = "label2";
			// 
			// groupBoxFilterOptions
			// 
			resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
			this.groupBoxFilterOptions.Controls.Add(this.panBatch);
			this.groupBoxFilterOptions.Controls.Add(this.dateToDate);
			this.groupBoxFilterOptions.Controls.Add(this.label9);
			this.groupBoxFilterOptions.Controls.Add(this.panLocation);
			this.groupBoxFilterOptions.Controls.Add(this.ucItemSelector1);
			this.groupBoxFilterOptions.Controls.Add(this.ucItemTypeSelector1);
			this.groupBoxFilterOptions.Controls.Add(this.ucItemGroupSelector1);
			this.groupBoxFilterOptions.Controls.Add(this.label1);
			this.groupBoxFilterOptions.Controls.Add(this.label4);
			this.groupBoxFilterOptions.Controls.Add(this.label3);
			this.groupBoxFilterOptions.Controls.Add(this.panItemActive);
			this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
			// 
			// panBatch
			// 
			resources.ApplyResources(this.panBatch, "panBatch");
			this.panBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panBatch.Controls.Add(this.ucDistinctItemBatchSelector1);
			this.panBatch.Controls.Add(this.label14);
			this.panBatch.Controls.Add(this.cboedtBatchOptions);
			this.panBatch.Controls.Add(this.label10);
			this.panBatch.Name = "panBatch";
			// 
			// ucDistinctItemBatchSelector1
			// 
			resources.ApplyResources(this.ucDistinctItemBatchSelector1, "ucDistinctItemBatchSelector1");
			this.ucDistinctItemBatchSelector1.Name = "ucDistinctItemBatchSelector1";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// cboedtBatchOptions
			// 
			this.cboedtBatchOptions.AllowDrop = true;
			resources.ApplyResources(this.cboedtBatchOptions, "cboedtBatchOptions");
			this.cboedtBatchOptions.Name = "cboedtBatchOptions";
			this.cboedtBatchOptions.Properties.AccessibleDescription = resources.GetString("cboedtBatchOptions.Properties.AccessibleDescription");
			this.cboedtBatchOptions.Properties.AccessibleName = resources.GetString("cboedtBatchOptions.Properties.AccessibleName");
			this.cboedtBatchOptions.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtBatchOptions.Properties.AutoHeight")));
			this.cboedtBatchOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtBatchOptions.Properties.Buttons"))))});
			this.cboedtBatchOptions.Properties.NullValuePrompt = resources.GetString("cboedtBatchOptions.Properties.NullValuePrompt");
			this.cboedtBatchOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtBatchOptions.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtBatchOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtBatchOptions.SelectedIndexChanged += new System.EventHandler(this.cboedtBatchOptions_SelectedIndexChanged);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// dateToDate
			// 
			resources.ApplyResources(this.dateToDate, "dateToDate");
			this.dateToDate.Name = "dateToDate";
			this.dateToDate.Properties.AccessibleDescription = resources.GetString("dateToDate.Properties.AccessibleDescription");
			this.dateToDate.Properties.AccessibleName = resources.GetString("dateToDate.Properties.AccessibleName");
			this.dateToDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateToDate.Properties.AutoHeight")));
			this.dateToDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToDate.Properties.Buttons"))))});
			this.dateToDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateToDate.Properties.CalendarTimeProperties.AccessibleDescription");
			this.dateToDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateToDate.Properties.CalendarTimeProperties.AccessibleName");
			this.dateToDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.AutoHeight")));
			this.dateToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateToDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateToDate.Properties.CalendarTimeProperties.Mask.EditMask");
			this.dateToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.MaskType")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
			this.dateToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
			this.dateToDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateToDate.Properties.CalendarTimeProperties.NullValuePrompt");
			this.dateToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateToDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
			this.dateToDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateToDate.Properties.Mask.AutoComplete")));
			this.dateToDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateToDate.Properties.Mask.BeepOnError")));
			this.dateToDate.Properties.Mask.EditMask = resources.GetString("dateToDate.Properties.Mask.EditMask");
			this.dateToDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateToDate.Properties.Mask.IgnoreMaskBlank")));
			this.dateToDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateToDate.Properties.Mask.MaskType")));
			this.dateToDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateToDate.Properties.Mask.PlaceHolder")));
			this.dateToDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateToDate.Properties.Mask.SaveLiteral")));
			this.dateToDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateToDate.Properties.Mask.ShowPlaceHolders")));
			this.dateToDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateToDate.Properties.Mask.UseMaskAsDisplayFormat")));
			this.dateToDate.Properties.NullValuePrompt = resources.GetString("dateToDate.Properties.NullValuePrompt");
			this.dateToDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateToDate.Properties.NullValuePromptShowForEmptyValue")));
			this.dateToDate.EditValueChanged += new System.EventHandler(this.dateToDate_EditValueChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label9.Name = "label9";
			// 
			// panLocation
			// 
			resources.ApplyResources(this.panLocation, "panLocation");
			this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panLocation.Controls.Add(this.chkedtByLocation);
			this.panLocation.Controls.Add(this.ucLocationSelector1);
			this.panLocation.Controls.Add(this.label6);
			this.panLocation.Name = "panLocation";
			// 
			// chkedtByLocation
			// 
			resources.ApplyResources(this.chkedtByLocation, "chkedtByLocation");
			this.chkedtByLocation.Name = "chkedtByLocation";
			this.chkedtByLocation.Properties.AccessibleDescription = resources.GetString("chkedtByLocation.Properties.AccessibleDescription");
			this.chkedtByLocation.Properties.AccessibleName = resources.GetString("chkedtByLocation.Properties.AccessibleName");
			this.chkedtByLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtByLocation.Properties.AutoHeight")));
			this.chkedtByLocation.Properties.Caption = resources.GetString("chkedtByLocation.Properties.Caption");
			this.chkedtByLocation.Properties.DisplayValueChecked = resources.GetString("chkedtByLocation.Properties.DisplayValueChecked");
			this.chkedtByLocation.Properties.DisplayValueGrayed = resources.GetString("chkedtByLocation.Properties.DisplayValueGrayed");
			this.chkedtByLocation.Properties.DisplayValueUnchecked = resources.GetString("chkedtByLocation.Properties.DisplayValueUnchecked");
			this.chkedtByLocation.CheckedChanged += new System.EventHandler(this.chkedtByLocation_CheckedChanged);
			// 
			// ucLocationSelector1
			// 
			resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
			this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
			this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
			this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
			this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
			this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
			this.ucLocationSelector1.Name = "ucLocationSelector1";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label6.Name = "label6";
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Name = "label1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Name = "label3";
			// 
			// panItemActive
			// 
			resources.ApplyResources(this.panItemActive, "panItemActive");
			this.panItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panItemActive.Controls.Add(this.chkedtPrintInactiveItem);
			this.panItemActive.Controls.Add(this.chkedtPrintActiveItem);
			this.panItemActive.Controls.Add(this.label5);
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
			this.chkedtPrintInactiveItem.CheckedChanged += new System.EventHandler(this.chkedtPrintInactiveItem_CheckedChanged);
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
			this.chkedtPrintActiveItem.CheckedChanged += new System.EventHandler(this.chkedtPrintActiveItem_CheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Name = "label5";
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
			this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
			this.tabControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tabControl1.Appearance.GradientMode")));
			this.tabControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tabControl1.Appearance.Image")));
			this.tabControl1.Appearance.Options.UseBackColor = true;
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
			this.gctrReport.MainView = this.gvInventoryItem;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.UseEmbeddedNavigator = true;
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInventoryItem});
			// 
			// gvInventoryItem
			// 
			resources.ApplyResources(this.gvInventoryItem, "gvInventoryItem");
			this.gvInventoryItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colUOM,
            this.colBatchNo,
            this.colItemDesc2,
            this.colItemFurtherDesc,
            this.colItemGroup,
            this.colItemGroupDesc,
            this.colItemType,
            this.colItemTypeDesc,
            this.colAvailableQty,
            this.colConsignmentQty,
            this.colBalQtyAfterConsign});
			this.gvInventoryItem.GridControl = this.gctrReport;
			this.gvInventoryItem.Name = "gvInventoryItem";
			this.gvInventoryItem.OptionsBehavior.Editable = false;
			this.gvInventoryItem.OptionsView.EnableAppearanceEvenRow = true;
			this.gvInventoryItem.OptionsView.EnableAppearanceOddRow = true;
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
			// colItemDesc2
			// 
			resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
			this.colItemDesc2.FieldName = "ItemDesc2";
			this.colItemDesc2.Name = "colItemDesc2";
			// 
			// colItemFurtherDesc
			// 
			resources.ApplyResources(this.colItemFurtherDesc, "colItemFurtherDesc");
			this.colItemFurtherDesc.FieldName = "ItemFurtherDesc";
			this.colItemFurtherDesc.Name = "colItemFurtherDesc";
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
			// colAvailableQty
			// 
			resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
			this.colAvailableQty.FieldName = "AvailableQty";
			this.colAvailableQty.Name = "colAvailableQty";
			// 
			// colConsignmentQty
			// 
			resources.ApplyResources(this.colConsignmentQty, "colConsignmentQty");
			this.colConsignmentQty.FieldName = "ConsignQty";
			this.colConsignmentQty.Name = "colConsignmentQty";
			// 
			// colBalQtyAfterConsign
			// 
			resources.ApplyResources(this.colBalQtyAfterConsign, "colBalQtyAfterConsign");
			this.colBalQtyAfterConsign.FieldName = "BalQtyAfterConsign";
			this.colBalQtyAfterConsign.Name = "colBalQtyAfterConsign";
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
			// colLocationDescription
			// 
			resources.ApplyResources(this.colLocationDescription, "colLocationDescription");
			this.colLocationDescription.FieldName = "LocationDescription";
			this.colLocationDescription.Name = "colLocationDescription";
			// 
			// colLocationDesc2
			// 
			resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
			this.colLocationDesc2.FieldName = "LocationDesc2";
			this.colLocationDesc2.Name = "colLocationDesc2";
			// 
			// colLocationAddr1
			// 
			resources.ApplyResources(this.colLocationAddr1, "colLocationAddr1");
			this.colLocationAddr1.FieldName = "LocationAddr1";
			this.colLocationAddr1.Name = "colLocationAddr1";
			// 
			// colLocationAddr2
			// 
			resources.ApplyResources(this.colLocationAddr2, "colLocationAddr2");
			this.colLocationAddr2.FieldName = "LocationAddr2";
			this.colLocationAddr2.Name = "colLocationAddr2";
			// 
			// colLocationAddr3
			// 
			resources.ApplyResources(this.colLocationAddr3, "colLocationAddr3");
			this.colLocationAddr3.FieldName = "LocationAddr3";
			this.colLocationAddr3.Name = "colLocationAddr3";
			// 
			// colLocationAddr4
			// 
			resources.ApplyResources(this.colLocationAddr4, "colLocationAddr4");
			this.colLocationAddr4.FieldName = "LocationAddr4";
			this.colLocationAddr4.Name = "colLocationAddr4";
			// 
			// colLocationPostCode
			// 
			resources.ApplyResources(this.colLocationPostCode, "colLocationPostCode");
			this.colLocationPostCode.FieldName = "LocationPostCode";
			this.colLocationPostCode.Name = "colLocationPostCode";
			// 
			// colLocationPhone1
			// 
			resources.ApplyResources(this.colLocationPhone1, "colLocationPhone1");
			this.colLocationPhone1.FieldName = "LocationPhone1";
			this.colLocationPhone1.Name = "colLocationPhone1";
			// 
			// colLocationPhone2
			// 
			resources.ApplyResources(this.colLocationPhone2, "colLocationPhone2");
			this.colLocationPhone2.FieldName = "LocationPhone2";
			this.colLocationPhone2.Name = "colLocationPhone2";
			// 
			// colLocationFax1
			// 
			resources.ApplyResources(this.colLocationFax1, "colLocationFax1");
			this.colLocationFax1.FieldName = "LocationFax1";
			this.colLocationFax1.Name = "colLocationFax1";
			// 
			// colLocationFax2
			// 
			resources.ApplyResources(this.colLocationFax2, "colLocationFax2");
			this.colLocationFax2.FieldName = "LocationFax2";
			this.colLocationFax2.Name = "colLocationFax2";
			// 
			// colLocationContact
			// 
			resources.ApplyResources(this.colLocationContact, "colLocationContact");
			this.colLocationContact.FieldName = "LocationContact";
			this.colLocationContact.Name = "colLocationContact";
			// 
			// colLocationNote
			// 
			resources.ApplyResources(this.colLocationNote, "colLocationNote");
			this.colLocationNote.FieldName = "LocationNote";
			this.colLocationNote.Name = "colLocationNote";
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
            this.barButtonItem3,
            this.barButtonSwitch});
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 6;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonSwitch)});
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
			// barButtonSwitch
			// 
			resources.ApplyResources(this.barButtonSwitch, "barButtonSwitch");
			this.barButtonSwitch.Id = 5;
			this.barButtonSwitch.Name = "barButtonSwitch";
			this.barButtonSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSwitch_ItemClick);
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
			// panWhole
			// 
			resources.ApplyResources(this.panWhole, "panWhole");
			this.panWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panWhole.Controls.Add(this.panel2);
			this.panWhole.Controls.Add(this.panelCriteriaBasic);
			this.panWhole.Controls.Add(this.panelCriteria);
			this.panWhole.Name = "panWhole";
			// 
			// panelCriteriaBasic
			// 
			resources.ApplyResources(this.panelCriteriaBasic, "panelCriteriaBasic");
			this.panelCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteriaBasic.Controls.Add(this.sBtnAdvancedOption);
			this.panelCriteriaBasic.Controls.Add(this.groupControl2);
			this.panelCriteriaBasic.Controls.Add(this.groupControl1);
			this.panelCriteriaBasic.Name = "panelCriteriaBasic";
			// 
			// sBtnAdvancedOption
			// 
			resources.ApplyResources(this.sBtnAdvancedOption, "sBtnAdvancedOption");
			this.sBtnAdvancedOption.Name = "sBtnAdvancedOption";
			this.sBtnAdvancedOption.Click += new System.EventHandler(this.sBtnAdvancedOption_Click);
			// 
			// groupControl2
			// 
			resources.ApplyResources(this.groupControl2, "groupControl2");
			this.groupControl2.Controls.Add(this.chkedtShowCriteriaBasic);
			this.groupControl2.Controls.Add(this.cboedtSortByBasic);
			this.groupControl2.Controls.Add(this.label11);
			this.groupControl2.Controls.Add(this.cboedtGroupByBasic);
			this.groupControl2.Controls.Add(this.label13);
			this.groupControl2.Name = "groupControl2";
			// 
			// chkedtShowCriteriaBasic
			// 
			resources.ApplyResources(this.chkedtShowCriteriaBasic, "chkedtShowCriteriaBasic");
			this.chkedtShowCriteriaBasic.Name = "chkedtShowCriteriaBasic";
			this.chkedtShowCriteriaBasic.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteriaBasic.Properties.AccessibleDescription");
			this.chkedtShowCriteriaBasic.Properties.AccessibleName = resources.GetString("chkedtShowCriteriaBasic.Properties.AccessibleName");
			this.chkedtShowCriteriaBasic.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteriaBasic.Properties.AutoHeight")));
			this.chkedtShowCriteriaBasic.Properties.Caption = resources.GetString("chkedtShowCriteriaBasic.Properties.Caption");
			this.chkedtShowCriteriaBasic.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteriaBasic.Properties.DisplayValueChecked");
			this.chkedtShowCriteriaBasic.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteriaBasic.Properties.DisplayValueGrayed");
			this.chkedtShowCriteriaBasic.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteriaBasic.Properties.DisplayValueUnchecked");
			this.chkedtShowCriteriaBasic.CheckedChanged += new System.EventHandler(this.chkedtShowCriteriaBasic_CheckedChanged);
			// 
			// cboedtSortByBasic
			// 
			this.cboedtSortByBasic.AllowDrop = true;
			resources.ApplyResources(this.cboedtSortByBasic, "cboedtSortByBasic");
			this.cboedtSortByBasic.Name = "cboedtSortByBasic";
			this.cboedtSortByBasic.Properties.AccessibleDescription = resources.GetString("cboedtSortByBasic.Properties.AccessibleDescription");
			this.cboedtSortByBasic.Properties.AccessibleName = resources.GetString("cboedtSortByBasic.Properties.AccessibleName");
			this.cboedtSortByBasic.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtSortByBasic.Properties.Appearance.ForeColor")));
			this.cboedtSortByBasic.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtSortByBasic.Properties.Appearance.GradientMode")));
			this.cboedtSortByBasic.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtSortByBasic.Properties.Appearance.Image")));
			this.cboedtSortByBasic.Properties.Appearance.Options.UseForeColor = true;
			this.cboedtSortByBasic.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtSortByBasic.Properties.AutoHeight")));
			this.cboedtSortByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtSortByBasic.Properties.Buttons"))))});
			this.cboedtSortByBasic.Properties.DropDownRows = 8;
			this.cboedtSortByBasic.Properties.NullValuePrompt = resources.GetString("cboedtSortByBasic.Properties.NullValuePrompt");
			this.cboedtSortByBasic.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtSortByBasic.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtSortByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtSortByBasic.SelectedIndexChanged += new System.EventHandler(this.cboedtSortByBasic_SelectedIndexChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label11.Name = "label11";
			// 
			// cboedtGroupByBasic
			// 
			this.cboedtGroupByBasic.AllowDrop = true;
			resources.ApplyResources(this.cboedtGroupByBasic, "cboedtGroupByBasic");
			this.cboedtGroupByBasic.Name = "cboedtGroupByBasic";
			this.cboedtGroupByBasic.Properties.AccessibleDescription = resources.GetString("cboedtGroupByBasic.Properties.AccessibleDescription");
			this.cboedtGroupByBasic.Properties.AccessibleName = resources.GetString("cboedtGroupByBasic.Properties.AccessibleName");
			this.cboedtGroupByBasic.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtGroupByBasic.Properties.Appearance.ForeColor")));
			this.cboedtGroupByBasic.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("cboedtGroupByBasic.Properties.Appearance.GradientMode")));
			this.cboedtGroupByBasic.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("cboedtGroupByBasic.Properties.Appearance.Image")));
			this.cboedtGroupByBasic.Properties.Appearance.Options.UseForeColor = true;
			this.cboedtGroupByBasic.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtGroupByBasic.Properties.AutoHeight")));
			this.cboedtGroupByBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtGroupByBasic.Properties.Buttons"))))});
			this.cboedtGroupByBasic.Properties.DropDownRows = 8;
			this.cboedtGroupByBasic.Properties.NullValuePrompt = resources.GetString("cboedtGroupByBasic.Properties.NullValuePrompt");
			this.cboedtGroupByBasic.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtGroupByBasic.Properties.NullValuePromptShowForEmptyValue")));
			this.cboedtGroupByBasic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboedtGroupByBasic.SelectedIndexChanged += new System.EventHandler(this.cboedtGroupByBasic_SelectedIndexChanged);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label13.Name = "label13";
			// 
			// groupControl1
			// 
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Controls.Add(this.dateToDateBasic);
			this.groupControl1.Controls.Add(this.label12);
			this.groupControl1.Controls.Add(this.ucItemSelector1Basic);
			this.groupControl1.Controls.Add(this.label16);
			this.groupControl1.Name = "groupControl1";
			// 
			// dateToDateBasic
			// 
			resources.ApplyResources(this.dateToDateBasic, "dateToDateBasic");
			this.dateToDateBasic.Name = "dateToDateBasic";
			this.dateToDateBasic.Properties.AccessibleDescription = resources.GetString("dateToDateBasic.Properties.AccessibleDescription");
			this.dateToDateBasic.Properties.AccessibleName = resources.GetString("dateToDateBasic.Properties.AccessibleName");
			this.dateToDateBasic.Properties.AutoHeight = ((bool)(resources.GetObject("dateToDateBasic.Properties.AutoHeight")));
			this.dateToDateBasic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToDateBasic.Properties.Buttons"))))});
			this.dateToDateBasic.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateToDateBasic.Properties.CalendarTimeProperties.AccessibleDescription");
			this.dateToDateBasic.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateToDateBasic.Properties.CalendarTimeProperties.AccessibleName");
			this.dateToDateBasic.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.AutoHeight")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.AutoComplete")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.BeepOnError")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateToDateBasic.Properties.CalendarTimeProperties.Mask.EditMask");
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.MaskType")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
			this.dateToDateBasic.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateToDateBasic.Properties.CalendarTimeProperties.NullValuePrompt");
			this.dateToDateBasic.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateToDateBasic.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
			this.dateToDateBasic.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateToDateBasic.Properties.Mask.AutoComplete")));
			this.dateToDateBasic.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateToDateBasic.Properties.Mask.BeepOnError")));
			this.dateToDateBasic.Properties.Mask.EditMask = resources.GetString("dateToDateBasic.Properties.Mask.EditMask");
			this.dateToDateBasic.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateToDateBasic.Properties.Mask.IgnoreMaskBlank")));
			this.dateToDateBasic.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateToDateBasic.Properties.Mask.MaskType")));
			this.dateToDateBasic.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateToDateBasic.Properties.Mask.PlaceHolder")));
			this.dateToDateBasic.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateToDateBasic.Properties.Mask.SaveLiteral")));
			this.dateToDateBasic.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateToDateBasic.Properties.Mask.ShowPlaceHolders")));
			this.dateToDateBasic.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateToDateBasic.Properties.Mask.UseMaskAsDisplayFormat")));
			this.dateToDateBasic.Properties.NullValuePrompt = resources.GetString("dateToDateBasic.Properties.NullValuePrompt");
			this.dateToDateBasic.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateToDateBasic.Properties.NullValuePromptShowForEmptyValue")));
			this.dateToDateBasic.EditValueChanged += new System.EventHandler(this.dateToDateBasic_EditValueChanged);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Name = "label12";
			// 
			// ucItemSelector1Basic
			// 
			resources.ApplyResources(this.ucItemSelector1Basic, "ucItemSelector1Basic");
			this.ucItemSelector1Basic.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1Basic.Appearance.BackColor")));
			this.ucItemSelector1Basic.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1Basic.Appearance.GradientMode")));
			this.ucItemSelector1Basic.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1Basic.Appearance.Image")));
			this.ucItemSelector1Basic.Appearance.Options.UseBackColor = true;
			this.ucItemSelector1Basic.Name = "ucItemSelector1Basic";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label16.Name = "label16";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Inventory_Physical_Worksheet.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormInventoryPhysicalWorksheet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sBtnClose;
			this.Controls.Add(this.panWhole);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormInventoryPhysicalWorksheet";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.FormInventoryPhysicalWorksheet_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInventoryPhysicalWorksheet_FormClosing);
			this.Load += new System.EventHandler(this.FormInventoryPhysicalWorksheet_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockMovement_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
			this.groupBoxOtherOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeNoTransactionItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panUOM)).EndInit();
			this.panUOM.ResumeLayout(false);
			this.panUOM.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
			this.groupBoxReportOptions.ResumeLayout(false);
			this.groupBoxReportOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtGroupBy.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
			this.groupBoxFilterOptions.ResumeLayout(false);
			this.groupBoxFilterOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panBatch)).EndInit();
			this.panBatch.ResumeLayout(false);
			this.panBatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboedtBatchOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
			this.panLocation.ResumeLayout(false);
			this.panLocation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
			this.panItemActive.ResumeLayout(false);
			this.panItemActive.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvInventoryItem)).EndInit();
			this.xtraTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printableComponentLink1.ImageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panWhole)).EndInit();
			this.panWhole.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelCriteriaBasic)).EndInit();
			this.panelCriteriaBasic.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteriaBasic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtSortByBasic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboedtGroupByBasic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateToDateBasic.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateToDateBasic.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

        #region Form Element Types
        /// <summary>
        /// Base for the script event arguments. Each property reads from the form on every access,
        /// so scripts see the live controls.
        /// </summary>
        public class FormEventArgs {
            private FormInventoryPhysicalWorksheet myForm;

            public FormEventArgs(FormInventoryPhysicalWorksheet form) {
                this.myForm = form;
            }

            public DBSetting DBSetting { get { return this.myForm.myDBSetting; } }
            public PanelControl PanelCriteriaBasic { get { return this.myForm.panelCriteriaBasic; } }
            public PanelControl PanelCriteriaAdvance { get { return this.myForm.panelCriteria; } }
            public PanelControl PanelButtons { get { return this.myForm.panel3; } }

            public DevExpress.XtraTab.XtraTabControl TabControl { get { return this.myForm.tabControl1; } }
        }

        /// <summary>
        /// Passed to OnFormInitialize; adds nothing to the base members.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs {
            public FormInitializeEventArgs(FormInventoryPhysicalWorksheet form) : base(form) { }
        }

        /// <summary>
        /// Passed to OnFormInquiry with the table the helper produced, before the form binds it to
        /// the grid.
        /// </summary>
        public class FormInquiryEventArgs : FormEventArgs {
            private DataTable myResultDataTable;

            public FormInquiryEventArgs(FormInventoryPhysicalWorksheet form, DataTable resultDataTable) : base(form) { this.myResultDataTable = resultDataTable; }

            public DataTable ResultDataTable { get { return this.myResultDataTable; } }
        }
        #endregion
    }
}
