/*
 * Shows, in a read-only grid, the rows returned by
 * GSTProcessorCommand.JEBadDebtRecoveredFromARAPInvoice for one document key, document type and
 * date range. The constructor stores these query values and shows the document number and dates in
 * labels. Load then applies field formats and group summaries and clicks Inquiry, which binds the
 * query result to the grid. Double-clicking a row or using the context menu opens that row's
 * source document through DocumentDispatcher, but only when the user holds the SYS_BHV_DRILLDOWN
 * access right. Two check boxes show or hide the project and department columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormJEBadDebtRecoveredTransactionDrillDown : XtraForm
    {
        /// <summary>
        /// Created once in the constructor and reused by every inquiry.
        /// </summary>
        private GSTProcessorCommand myCommand;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Tracks which mouse button went down, so a double-click acts only when the left button
        /// was used.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        /// <summary>
        /// The four query values are fixed at construction; the criteria panel holds only labels,
        /// so each inquiry reruns the same query.
        /// </summary>
        private long myDocKey;
        private string myDocType;
        private DateTime myStartDate;
        private DateTime myEndDate;
        /// <summary>
        /// Supplies the currency format string used by the group subtotal items.
        /// </summary>
        CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// Holds the popup menu and bar manager so that Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
        private System.Windows.Forms.Label lblDateTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblDateFrom;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraGrid.Columns.GridColumn colGSTTaxCode;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableName;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowDepartment;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowProject;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;

        /// <summary>
        /// docNo is only displayed in a label; the query itself uses docKey and docType.
        /// </summary>
        public FormJEBadDebtRecoveredTransactionDrillDown(CYDETOR.Data.DBSetting dbSetting, long docKey, string docType, string docNo, DateTime startDate, DateTime endDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            myDBSetting = dbSetting;
            myDocKey = docKey;
            myDocType = docType;
            myStartDate = startDate;
            myEndDate = endDate;

            myCommand = GSTProcessorCommand.Create(dbSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);

            // Forces the view to initialize before Load customizes its layout and adds formats and
            // summaries.
            gridControl1.ForceInitialize();

            lblAccount.Text = docNo;
            // The dates are shown in a fixed day/month/year pattern rather than the user's culture
            // format.
            lblDateFrom.Text = startDate.ToString("dd/MM/yyyy");
            lblDateTo.Text = endDate.ToString("dd/MM/yyyy");

            // Right mouse down also selects the row, so the context menu's source-document action
            // uses the row under the pointer.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gridView1);
            GridViewUtils.EnableRightMouseDownAsRowSelect(this.gridView1);
        }

        /// <summary>
        /// Applies the grid layout under this form's Name, then sets formats, then clicks Inquiry
        /// so the window opens already filled.
        /// </summary>
        private void FormJEBadDebtRecoveredTransactionDrillDown_Load(object sender, EventArgs e)
        {
            XtraUtils.CustomizeGridLayout layout = new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
            InitFormControls();
            sbtnInquiry.PerformClick();
        }

        /// <summary>
        /// Registers a display format for each field name, dates as Date and amounts and TaxRate as
        /// Currency; InitControls then applies them across the form.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil u = new FormControlUtil(myDBSetting);
            u.AddField("DocDate", "Date");
            u.AddField("TaxDate", "Date");
            u.AddField("TaxableAmt", "Currency");
            u.AddField("LocalTaxableAmt", "Currency");
            u.AddField("Tax", "Currency");
            u.AddField("LocalTax", "Currency");
            u.AddField("Total", "Currency");
            u.AddField("LocalTotal", "Currency");
            u.AddField("TaxRate", "Currency");
            u.InitControls(this);

            // Group rows sum the three local-currency amounts. The format string comes from
            // GetCurrencyFormatString(0) and is wrapped in localized subtotal, tax and total
            // templates.
            gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTaxableAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SubTotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxFormat, myDecimalSetting.GetCurrencyFormatString(0)));
            gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));
        }

        /// <summary>
        /// The wait cursor is restored in finally even when the query throws. The grid is unbound
        /// first, so a failed query leaves it empty instead of showing the previous result.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor savedCursor = System.Windows.Forms.Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            gridControl1.DataSource = null;
            try
            {
                gridControl1.DataSource = myCommand.JEBadDebtRecoveredFromARAPInvoice(myDocKey, myDocType, myStartDate, myEndDate);
                // Clearing before re-adding keeps exactly three group summaries. Without it, the
                // first inquiry from Load would stack a second set on top of the three added by
                // InitFormControls.
                gridView1.GroupSummary.Clear();

                gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTaxableAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SubTotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTax", null, Localizer.GetString(GridGroupSummaryItemStringId.TaxFormat, myDecimalSetting.GetCurrencyFormatString(0)));
                gridView1.GroupSummary.Add(SummaryItemType.Sum, "LocalTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.TotalFormat, myDecimalSetting.GetCurrencyFormatString(0)));

                gridControl1.ForceInitialize();
            }
            finally
            {
                Cursor.Current = savedCursor;
            }

            // Reached only when the query did not throw; a null result disables the toggle button.
            sbtnToggleOptions.Enabled = (gridControl1.DataSource != null);
        }

        /// <summary>
        /// Checking places the project column at visible index 3. Unchecking hides it and removes
        /// it from the column customization list, so the user cannot drag it back from there.
        /// </summary>
        private void ckEdtShowProject_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEdtShowProject.Checked)
            {
                this.colProjNo.VisibleIndex = 3;
            }
            else
            {
                this.colProjNo.VisibleIndex = -1;
                this.colProjNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        /// <summary>
        /// The department column goes right after the project column when that is visible. For
        /// example, with project at index 3, department goes to 4; with project hidden, department
        /// takes index 3.
        /// </summary>
        private void ckEdtShowDepartment_CheckedChanged(object sender, EventArgs e)
        {
            if (ckEdtShowDepartment.Checked)
            {
                if (this.colProjNo.VisibleIndex >= 0)
                {
                    this.colDeptNo.VisibleIndex = 4;
                }
                else
                {
                    this.colDeptNo.VisibleIndex = 3;
                }
            }
            else
            {
                this.colDeptNo.VisibleIndex = -1;
                this.colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Flips the criteria panel's visibility and sets the button caption to the localized
        /// action that would reverse it.
        /// </summary>
        private void sbtnToggleOptions_Click(object sender, EventArgs e)
        {
            panelCriteria.Visible = !panelCriteria.Visible;
            if (panelCriteria.Visible)
                sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(GLStringId.HideSearchPanel);
            else
                sbtnToggleOptions.Text = CYDETOR.Localization.Localizer.GetString(GLStringId.ShowSearchPanel);
        }

        /// <summary>
        /// Wired to the toggle button's KeyDown, so it reacts only while that button has focus. F9
        /// reruns the inquiry and F6 toggles the panel, each only if its button is enabled.
        /// </summary>
        private void sbtnToggleOptions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (sbtnInquiry.Enabled)
                {
                    sbtnInquiry.PerformClick();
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
        /// A DocDate or TaxDate equal to DateTime.MinValue is drawn as a blank cell; null values
        /// are left to the default drawing.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "DocDate" || e.Column.FieldName == "TaxDate")
            {
                if (e.CellValue != null)
                {
                    if ((DateTime)e.CellValue == DateTime.MinValue)
                    {
                        e.DisplayText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Ignores double-clicks made with a button other than the left one, clicks outside a data
        /// row, and users lacking the drill-down right.
        /// </summary>
        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            GridHitInfo info = GridViewUtils.GetGridHitInfo((GridView)sender);
            if (info.InRow && CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// GetDataRow returns null for a group row or when no row is focused, so nothing opens.
        /// Otherwise the row's SourceType and SourceKey select the document to open.
        /// </summary>
        private void GoToDocument()
        {
            DataRow row = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["SourceType"].ToString();
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        /// <summary>
        /// Same action as a double-click, but reached from the context menu without its own access
        /// check; barManager1_QueryShowPopupMenu cancels this menu for users without the right.
        /// </summary>
        private void barBtnViewSourceDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            GoToDocument();
        }

        /// <summary>
        /// Enables the menu item whenever the view holds at least one row.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool canDrillDown = ((GridView)sender).RowCount > 0;
            if (barBtnViewSourceDocument != null)
            {
                barBtnViewSourceDocument.Enabled = canDrillDown;
            }
        }

        /// <summary>
        /// Handles only popupMenu1. Without the drill-down right the menu never shows. On a row it
        /// shows with the source-document item. Outside rows, column headers and the group panel it
        /// shows with that item hidden. Over column headers or the group panel it is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
            {
                return;
            }

            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            GridHitInfo info = GridViewUtils.GetGridHitInfo(gridView1);
            if (info.InRow)
            {
                this.barBtnViewSourceDocument.Visibility = BarItemVisibility.Always;
            }
            else if (!info.InColumnPanel && !info.InGroupPanel)
            {
                this.barBtnViewSourceDocument.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Disposes the container that owns the popup menu and bar manager, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires all controls. Captions and layout come from the resource file. The view
        /// is read-only, expands groups automatically, shows a footer and sorts by SourceType then
        /// DocNo ascending. The three local amount columns get footer summaries whose type also
        /// comes from resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormJEBadDebtRecoveredTransactionDrillDown));
            this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtShowDepartment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowProject = new DevExpress.XtraEditors.CheckEdit();
            this.lblDateTo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDateFrom = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGSTTaxCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
            this.grpBxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // barBtnViewSourceDocument
            // 
            resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
            this.barBtnViewSourceDocument.Id = 0;
            this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
            this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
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
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // grpBxFilterOptions
            // 
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDepartment);
            this.grpBxFilterOptions.Controls.Add(this.ckEdtShowProject);
            this.grpBxFilterOptions.Controls.Add(this.lblDateTo);
            this.grpBxFilterOptions.Controls.Add(this.label2);
            this.grpBxFilterOptions.Controls.Add(this.lblAccount);
            this.grpBxFilterOptions.Controls.Add(this.label1);
            this.grpBxFilterOptions.Controls.Add(this.lblDateFrom);
            this.grpBxFilterOptions.Controls.Add(this.label3);
            resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
            this.grpBxFilterOptions.Name = "grpBxFilterOptions";
            // 
            // ckEdtShowDepartment
            // 
            resources.ApplyResources(this.ckEdtShowDepartment, "ckEdtShowDepartment");
            this.ckEdtShowDepartment.Name = "ckEdtShowDepartment";
            this.ckEdtShowDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDepartment.Properties.Appearance.BackColor")));
            this.ckEdtShowDepartment.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowDepartment.Properties.Caption = resources.GetString("ckEdtShowDepartment.Properties.Caption");
            this.ckEdtShowDepartment.CheckedChanged += new System.EventHandler(this.ckEdtShowDepartment_CheckedChanged);
            // 
            // ckEdtShowProject
            // 
            resources.ApplyResources(this.ckEdtShowProject, "ckEdtShowProject");
            this.ckEdtShowProject.Name = "ckEdtShowProject";
            this.ckEdtShowProject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowProject.Properties.Appearance.BackColor")));
            this.ckEdtShowProject.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtShowProject.Properties.Caption = resources.GetString("ckEdtShowProject.Properties.Caption");
            this.ckEdtShowProject.CheckedChanged += new System.EventHandler(this.ckEdtShowProject_CheckedChanged);
            // 
            // lblDateTo
            // 
            resources.ApplyResources(this.lblDateTo, "lblDateTo");
            this.lblDateTo.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateTo.Name = "lblDateTo";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblAccount
            // 
            resources.ApplyResources(this.lblAccount, "lblAccount");
            this.lblAccount.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblAccount.Name = "lblAccount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblDateFrom
            // 
            resources.ApplyResources(this.lblDateFrom, "lblDateFrom");
            this.lblDateFrom.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblDateFrom.Name = "lblDateFrom";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnViewSourceDocument});
            this.barManager1.MaxItemId = 1;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnInquiry);
            this.panel1.Controls.Add(this.sbtnClose);
            this.panel1.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            this.sbtnToggleOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sbtnToggleOptions_KeyDown);
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocDate,
            this.colTaxDate,
            this.colSourceType,
            this.colDocNo,
            this.colTaxType,
            this.colSupplyPurchase,
            this.colGSTTaxCode,
            this.colTaxableAccNo,
            this.colTaxableName,
            this.colLocalTaxableAmt,
            this.colLocalTax,
            this.colLocalTotal,
            this.colTaxPermitNo,
            this.colProjNo,
            this.colDeptNo,
            this.colCurrencyCode,
            this.colCurrencyRate});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSourceType, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            // 
            // colSourceType
            // 
            resources.ApplyResources(this.colSourceType, "colSourceType");
            this.colSourceType.FieldName = "SourceType";
            this.colSourceType.Name = "colSourceType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colSupplyPurchase
            // 
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // colGSTTaxCode
            // 
            resources.ApplyResources(this.colGSTTaxCode, "colGSTTaxCode");
            this.colGSTTaxCode.FieldName = "IRASTaxCode";
            this.colGSTTaxCode.Name = "colGSTTaxCode";
            // 
            // colTaxableAccNo
            // 
            resources.ApplyResources(this.colTaxableAccNo, "colTaxableAccNo");
            this.colTaxableAccNo.FieldName = "TaxableAccNo";
            this.colTaxableAccNo.Name = "colTaxableAccNo";
            // 
            // colTaxableName
            // 
            resources.ApplyResources(this.colTaxableName, "colTaxableName");
            this.colTaxableName.FieldName = "TaxableName";
            this.colTaxableName.Name = "colTaxableName";
            // 
            // colLocalTaxableAmt
            // 
            resources.ApplyResources(this.colLocalTaxableAmt, "colLocalTaxableAmt");
            this.colLocalTaxableAmt.FieldName = "LocalTaxableAmt";
            this.colLocalTaxableAmt.Name = "colLocalTaxableAmt";
            this.colLocalTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTaxableAmt.Summary"))))});
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotal.Summary"))))});
            // 
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // FormJEBadDebtRecoveredTransactionDrillDown
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormJEBadDebtRecoveredTransactionDrillDown";
            this.Load += new System.EventHandler(this.FormJEBadDebtRecoveredTransactionDrillDown_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
            this.grpBxFilterOptions.ResumeLayout(false);
            this.grpBxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
