/*
 * Shows the chart of accounts in a read-only grid, filtered and sorted by three combo boxes and a
 * checkbox, and hands the result to the shared report tool for preview or print. The constructor
 * fills the combos from localized enum strings, creates the helper and runs an inquiry at once, so
 * the grid has data when the form opens. An inquiry casts each combo's selected index to its enum,
 * calls the helper's Inquire and binds the helper's table to the grid. Preview and print first
 * check an access right, query only if the grid has no data yet, then pass the helper's report
 * data source and report option to ReportTool.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    [SingleInstanceThreadForm]
    public class FormPrintChartOfAccount : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        /// <summary>
        /// Holds the inquired table, the sort choice and the report option; the grid, preview and
        /// print all read from this one instance.
        /// </summary>
        PrintChartOfAccountHelper myFormHelper;
        DBSetting myDBSetting;
        /// <summary>
        /// Supplies the login user ID for activity log messages and the access-right checks before
        /// preview and print.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        #endregion Private Members

        #region Designer Members
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAccType;
        private DevExpress.XtraGrid.Columns.GridColumn colSpecialAccType;
        private DevExpress.XtraGrid.Columns.GridColumn colCashFlowCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colParentAccNo;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtChartAccountType;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtDesc;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraEditors.CheckEdit chkCapitalize;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtSortBy;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton sBtnAccTypeOrder;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        #endregion Designer Members

        #region Constructor
        /// <summary>
        /// The steps run in this order because the inquiry call reads the combos and uses
        /// myFormHelper, so both must be ready first.
        /// </summary>
        public FormPrintChartOfAccount(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Clearing before AddRange leaves only the localized enum strings. Each item's index
            // then lines up with its enum's position, which the index-to-enum casts in the inquiry
            // rely on.
            cboedtSortBy.Properties.Items.Clear();
            cboedtDesc.Properties.Items.Clear();
            cboedtChartAccountType.Properties.Items.Clear();

            cboedtSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AccountMaintenanceSort)));
            cboedtDesc.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AccountMaintenanceAccType)));
            cboedtChartAccountType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(AccountMaintenanceChartAcc)));

            myDBSetting = dbSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myFormHelper = new PrintChartOfAccountHelper(myDBSetting);

            // The handler ignores both arguments, so passing nulls works. It fills the grid before
            // the form is shown.
            sBtnInquiry_Click(null, null);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Account_Maintenance.htm#gl013");

            //Log Activity
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(AccountMaintenanceStringId.OpenedPrintChartOfAccountWindow, myUserAuthentication.LoginUserID), "");
        }
        #endregion Constructor

        #region Events
        /// <summary>
        /// Every run, including the one made from the constructor and after the order dialog, also
        /// writes an activity log entry.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor beforeCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            myFormHelper.Inquire((AccountMaintenanceChartAcc)cboedtChartAccountType.SelectedIndex, (AccountMaintenanceAccType)cboedtDesc.SelectedIndex, chkCapitalize.Checked, (AccountMaintenanceSort)cboedtSortBy.SelectedIndex);
            gctrReport.DataSource = myFormHelper.DtblChartAccount;
            
            //Log Activity
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(AccountMaintenanceStringId.InquiredPrintChartOfAccount, myUserAuthentication.LoginUserID), "");

            Cursor.Current = beforeCursor;
        }

        /// <summary>
        /// Only records the sort on the helper; the grid is not re-queried until the next inquiry,
        /// which passes the sort again anyway.
        /// </summary>
        private void cboedtSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            myFormHelper.SortBy = (AccountMaintenanceSort)cboedtSortBy.SelectedIndex;
        }

        /// <summary>
        /// The modal dialog is disposed when it closes, and the grid is then rebuilt with the
        /// current filter and sort settings.
        /// </summary>
        private void sBtnAccTypeOrder_Click(object sender, EventArgs e)
        {
            using (FormAccountTypeOrder frm = new FormAccountTypeOrder (myDBSetting))
            {
                frm.ShowDialog(this);
            }
            sBtnInquiry_Click(null, null);
        }

        private void FormPrintChartOfAccount_Load(object sender, EventArgs e)
        {
            Icon = Application.Icon;
        }

        /// <summary>
        /// When IsAccessible is false, the method returns without changing the cursor or building a
        /// report.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!(myUserAuthentication.AccessRight.IsAccessible("GL_ACC_REPORT_PREVIEW", this)))
            {
                return;
            }
            
            Cursor beforeCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // A query runs only when nothing has been bound yet. If a table is already bound, the
            // report uses the last inquiry's data, even if the filters have changed since then.
            if (gctrReport.DataSource == null)
                sBtnInquiry_Click(null, null);

            // The report info carries the localized title plus the print and export access keys
            // that the report tool receives.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(AccountMaintenanceStringId.PrintChartOfAccountReport), "GL_ACC_REPORT_PRINT", "GL_ACC_REPORT_EXPORT", "");
    
            ReportTool.PreviewReport ("Chart Of Account", myFormHelper.GetReportDesignerDataSource(), myDBSetting,
                e.DefaultReport, false, myFormHelper.ReportOption, reportInfo);
            
            Cursor.Current = beforeCursor;
        }

        /// <summary>
        /// Mirrors the preview path but checks the print access key and prints directly.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!(myUserAuthentication.AccessRight.IsAccessible("GL_ACC_REPORT_PRINT", this)))
            {
                return;
            }

            Cursor beforeCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            if (gctrReport.DataSource == null)
                sBtnInquiry_Click(null, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(AccountMaintenanceStringId.PrintChartOfAccountReport), "GL_ACC_REPORT_PRINT", "GL_ACC_REPORT_EXPORT", "");
      
            ReportTool.PrintReport("Chart Of Account",
                myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, myFormHelper.ReportOption, reportInfo);
            
            Cursor.Current = beforeCursor;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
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
        /// Wires the button and form events. The close button's Cancel result, set as the
        /// CancelButton, lets Esc close the form. The grid view is not editable, and the column
        /// field names must match the helper table's columns.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintChartOfAccount));
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sBtnAccTypeOrder = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxFilterOption = new DevExpress.XtraEditors.GroupControl();
            this.cboedtSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.chkCapitalize = new DevExpress.XtraEditors.CheckEdit();
            this.cboedtDesc = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboedtChartAccountType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvAccount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpecialAccType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCashFlowCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOption)).BeginInit();
            this.groupBoxFilterOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapitalize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtChartAccountType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.printButton);
            this.panel1.Controls.Add(this.previewButton);
            this.panel1.Controls.Add(this.sBtnAccTypeOrder);
            this.panel1.Controls.Add(this.sBtnInquiry);
            this.panel1.Controls.Add(this.sBtnClose);
            this.panel1.Controls.Add(this.groupBoxFilterOption);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sBtnAccTypeOrder
            // 
            resources.ApplyResources(this.sBtnAccTypeOrder, "sBtnAccTypeOrder");
            this.sBtnAccTypeOrder.Name = "sBtnAccTypeOrder";
            this.sBtnAccTypeOrder.Click += new System.EventHandler(this.sBtnAccTypeOrder_Click);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            // 
            // groupBoxFilterOption
            // 
            this.groupBoxFilterOption.Controls.Add(this.cboedtSortBy);
            this.groupBoxFilterOption.Controls.Add(this.label4);
            this.groupBoxFilterOption.Controls.Add(this.chkCapitalize);
            this.groupBoxFilterOption.Controls.Add(this.cboedtDesc);
            this.groupBoxFilterOption.Controls.Add(this.cboedtChartAccountType);
            this.groupBoxFilterOption.Controls.Add(this.label2);
            this.groupBoxFilterOption.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBoxFilterOption, "groupBoxFilterOption");
            this.groupBoxFilterOption.Name = "groupBoxFilterOption";
            // 
            // cboedtSortBy
            // 
            this.cboedtSortBy.AllowDrop = true;
            resources.ApplyResources(this.cboedtSortBy, "cboedtSortBy");
            this.cboedtSortBy.Name = "cboedtSortBy";
            this.cboedtSortBy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtSortBy.Properties.Appearance.ForeColor")));
            this.cboedtSortBy.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtSortBy.Properties.Buttons"))))});
            this.cboedtSortBy.Properties.DropDownRows = 8;
            this.cboedtSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // chkCapitalize
            // 
            resources.ApplyResources(this.chkCapitalize, "chkCapitalize");
            this.chkCapitalize.Name = "chkCapitalize";
            this.chkCapitalize.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkCapitalize.Properties.Appearance.BackColor")));
            this.chkCapitalize.Properties.Appearance.Options.UseBackColor = true;
            this.chkCapitalize.Properties.Caption = resources.GetString("chkCapitalize.Properties.Caption");
            // 
            // cboedtDesc
            // 
            this.cboedtDesc.AllowDrop = true;
            resources.ApplyResources(this.cboedtDesc, "cboedtDesc");
            this.cboedtDesc.Name = "cboedtDesc";
            this.cboedtDesc.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtDesc.Properties.Appearance.ForeColor")));
            this.cboedtDesc.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtDesc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtDesc.Properties.Buttons"))))});
            this.cboedtDesc.Properties.DropDownRows = 8;
            this.cboedtDesc.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cboedtChartAccountType
            // 
            this.cboedtChartAccountType.AllowDrop = true;
            resources.ApplyResources(this.cboedtChartAccountType, "cboedtChartAccountType");
            this.cboedtChartAccountType.Name = "cboedtChartAccountType";
            this.cboedtChartAccountType.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cboedtChartAccountType.Properties.Appearance.ForeColor")));
            this.cboedtChartAccountType.Properties.Appearance.Options.UseForeColor = true;
            this.cboedtChartAccountType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtChartAccountType.Properties.Buttons"))))});
            this.cboedtChartAccountType.Properties.DropDownRows = 8;
            this.cboedtChartAccountType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel2
            // 
            this.panel2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panel2.Appearance.BackColor")));
            this.panel2.Appearance.Options.UseBackColor = true;
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.gctrReport);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.MainView = this.gvAccount;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvAccount});
            // 
            // gvAccount
            // 
            this.gvAccount.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvAccount.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvAccount.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvAccount.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.DetailTip.BackColor")));
            this.gvAccount.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.DetailTip.ForeColor")));
            this.gvAccount.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvAccount.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvAccount.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Empty.BackColor")));
            this.gvAccount.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Empty.ForeColor")));
            this.gvAccount.Appearance.Empty.Options.UseBackColor = true;
            this.gvAccount.Appearance.Empty.Options.UseForeColor = true;
            this.gvAccount.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.EvenRow.BackColor")));
            this.gvAccount.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.EvenRow.GradientMode")));
            this.gvAccount.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BackColor")));
            this.gvAccount.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BackColor2")));
            this.gvAccount.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.BorderColor")));
            this.gvAccount.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.ForeColor")));
            this.gvAccount.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FilterCloseButton.GradientMode")));
            this.gvAccount.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvAccount.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvAccount.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.BackColor")));
            this.gvAccount.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.BackColor2")));
            this.gvAccount.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FilterPanel.ForeColor")));
            this.gvAccount.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FixedLine.BackColor")));
            this.gvAccount.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FixedLine.ForeColor")));
            this.gvAccount.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvAccount.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedCell.BackColor")));
            this.gvAccount.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedCell.ForeColor")));
            this.gvAccount.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvAccount.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvAccount.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.BackColor")));
            this.gvAccount.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.BackColor2")));
            this.gvAccount.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FocusedRow.ForeColor")));
            this.gvAccount.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BackColor")));
            this.gvAccount.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BackColor2")));
            this.gvAccount.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.BorderColor")));
            this.gvAccount.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.FooterPanel.ForeColor")));
            this.gvAccount.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.FooterPanel.GradientMode")));
            this.gvAccount.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvAccount.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.BackColor")));
            this.gvAccount.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.BorderColor")));
            this.gvAccount.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupButton.ForeColor")));
            this.gvAccount.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvAccount.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BackColor")));
            this.gvAccount.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BackColor2")));
            this.gvAccount.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.BorderColor")));
            this.gvAccount.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupFooter.ForeColor")));
            this.gvAccount.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupFooter.GradientMode")));
            this.gvAccount.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvAccount.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.BackColor")));
            this.gvAccount.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.BackColor2")));
            this.gvAccount.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.GroupPanel.Font")));
            this.gvAccount.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupPanel.ForeColor")));
            this.gvAccount.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.GroupPanel.GradientMode")));
            this.gvAccount.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupPanel.Options.UseFont = true;
            this.gvAccount.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.BackColor")));
            this.gvAccount.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.BackColor2")));
            this.gvAccount.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.GroupRow.ForeColor")));
            this.gvAccount.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BackColor")));
            this.gvAccount.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BackColor2")));
            this.gvAccount.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.BorderColor")));
            this.gvAccount.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.HeaderPanel.Font")));
            this.gvAccount.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HeaderPanel.ForeColor")));
            this.gvAccount.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvAccount.Appearance.HeaderPanel.GradientMode")));
            this.gvAccount.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvAccount.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvAccount.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.BackColor")));
            this.gvAccount.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HideSelectionRow.ForeColor")));
            this.gvAccount.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HorzLine.BackColor")));
            this.gvAccount.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.HorzLine.ForeColor")));
            this.gvAccount.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvAccount.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.OddRow.BackColor")));
            this.gvAccount.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.OddRow.ForeColor")));
            this.gvAccount.Appearance.OddRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.OddRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.BackColor")));
            this.gvAccount.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.BackColor2")));
            this.gvAccount.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvAccount.Appearance.Preview.Font")));
            this.gvAccount.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Preview.ForeColor")));
            this.gvAccount.Appearance.Preview.Options.UseBackColor = true;
            this.gvAccount.Appearance.Preview.Options.UseFont = true;
            this.gvAccount.Appearance.Preview.Options.UseForeColor = true;
            this.gvAccount.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Row.BackColor")));
            this.gvAccount.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.Row.ForeColor")));
            this.gvAccount.Appearance.Row.Options.UseBackColor = true;
            this.gvAccount.Appearance.Row.Options.UseForeColor = true;
            this.gvAccount.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.RowSeparator.BackColor")));
            this.gvAccount.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.RowSeparator.ForeColor")));
            this.gvAccount.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvAccount.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvAccount.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.SelectedRow.BackColor")));
            this.gvAccount.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.SelectedRow.ForeColor")));
            this.gvAccount.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvAccount.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvAccount.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.VertLine.BackColor")));
            this.gvAccount.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvAccount.Appearance.VertLine.ForeColor")));
            this.gvAccount.Appearance.VertLine.Options.UseBackColor = true;
            this.gvAccount.Appearance.VertLine.Options.UseForeColor = true;
            this.gvAccount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colParentAccNo,
            this.colDescription,
            this.colDesc2,
            this.colCurrencyCode,
            this.colAccType,
            this.colSpecialAccType,
            this.colCashFlowCategory});
            this.gvAccount.GridControl = this.gctrReport;
            this.gvAccount.Name = "gvAccount";
            this.gvAccount.OptionsBehavior.Editable = false;
            this.gvAccount.OptionsView.EnableAppearanceEvenRow = true;
            this.gvAccount.OptionsView.EnableAppearanceOddRow = true;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colParentAccNo
            // 
            resources.ApplyResources(this.colParentAccNo, "colParentAccNo");
            this.colParentAccNo.FieldName = "ParentAccNo";
            this.colParentAccNo.Name = "colParentAccNo";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colAccType
            // 
            resources.ApplyResources(this.colAccType, "colAccType");
            this.colAccType.FieldName = "AccType";
            this.colAccType.Name = "colAccType";
            // 
            // colSpecialAccType
            // 
            resources.ApplyResources(this.colSpecialAccType, "colSpecialAccType");
            this.colSpecialAccType.FieldName = "SpecialAccType";
            this.colSpecialAccType.Name = "colSpecialAccType";
            // 
            // colCashFlowCategory
            // 
            resources.ApplyResources(this.colCashFlowCategory, "colCashFlowCategory");
            this.colCashFlowCategory.FieldName = "CashFlowCategory";
            this.colCashFlowCategory.Name = "colCashFlowCategory";
            // 
            // FormPrintChartOfAccount
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormPrintChartOfAccount";
            this.Load += new System.EventHandler(this.FormPrintChartOfAccount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOption)).EndInit();
            this.groupBoxFilterOption.ResumeLayout(false);
            this.groupBoxFilterOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCapitalize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtChartAccountType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvAccount)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Designer
    }
}
