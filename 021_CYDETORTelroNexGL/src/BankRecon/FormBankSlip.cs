/*
 * Shows bank slips in a read-only grid, with buttons and shortcut keys to create, edit, delete,
 * preview, print and refresh them. The constructor registers UpdateDataSet with
 * BankSlipCommand.DataSetUpdate under the same DBSetting. Update datasets published through that
 * registry are then merged into the grid's DataTable, and the registration is removed again on
 * FormClosed. New and Edit get a BankSlipEntity from BankSlipCommand and open it through
 * StartEntryForm. Delete, preview and print reload the focused row's entity by its DocKey. Each
 * action first checks an access right through myUserAuthentication, and create, edit and delete
 * are written to the activity log.
 */
namespace CYDETOR.TelroNex.GL.BankRecon
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.GL.BankRecon.BankSlipReport;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    [SingleInstanceThreadForm]
    public class FormBankSlip : XtraForm
    {
        private PanelHeader panelHeader1;
        private PrintButton printButton1;
        private PreviewButton previewButton1;
        private GridColumn colBankInAmount;
        private GridColumn colBankAccNo;
        private GridColumn colDesc;
        private GridColumn colDocDate;
        private GridColumn colDocKey;
        private GridColumn colDocNo;
        private IContainer components;
        private GridControl gCtlBankSlip;
        private GridView gvBankSlip;
        private PanelControl panButton;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private SimpleButton sBtnDelete;
        private SimpleButton sBtnEdit;
        private SimpleButton sBtnNew;
        private SimpleButton sBtnRefresh;
        /// <summary>
        /// Database setting passed to every command, log and access call, and used as the key for
        /// the DataSetUpdate registration and its removal.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Supplies the browse table, loads entities by DocKey, creates new entities and performs
        /// deletes.
        /// </summary>
        private BankSlipCommand myBankSlipCmd;

        /// <summary>
        /// Holds the exact delegate instance that was registered, because removal on close needs
        /// that same instance; it is null once removed.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// InitializeComponent must run first so that panelHeader1 exists before its help topic is
        /// set.
        /// </summary>
        public FormBankSlip(DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.myBankSlipCmd = BankSlipCommand.Create(dbSetting);
            // The delegate is stored in a field at the same time as it is registered, so
            // FormBankSlip_FormClosed can remove the same instance.
            BankSlipCommand.DataSetUpdate.Add(this.myDBSetting, this.myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Bank_Slip.htm");
            // Logs that the window was opened, tagged with the login user ID.
            Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(BankReconStringId.OpenedBankSlipWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The null check and reset mean the delegate is removed from the registry at most once.
        /// </summary>
        private void FormBankSlip_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.myUpdateDataSetDelegate != null)
            {
                BankSlipCommand.DataSetUpdate.Remove(this.myDBSetting, this.myUpdateDataSetDelegate);
                this.myUpdateDataSetDelegate = null;
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while the
        /// grid has focus. Insert, F2, F8, F7 and Delete act only when their button is enabled; F5
        /// and Escape always act.
        /// </summary>
        private void FormBankSlip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                if (this.sBtnNew.Enabled)
                {
                    this.sBtnNew.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (this.sBtnEdit.Enabled)
                {
                    this.sBtnEdit.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.previewButton1.Enabled)
                {
                    this.previewButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.printButton1.Enabled)
                {
                    this.printButton1.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (this.sBtnDelete.Enabled)
                {
                    this.sBtnDelete.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.sBtnRefresh.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        /// <summary>
        /// The grid is bound to freshly loaded browse data before InitFormControls runs.
        /// </summary>
        private void FormBankSlip_Load(object sender, EventArgs e)
        {
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.gCtlBankSlip.DataSource = this.myBankSlipCmd.LoadBrowseData();
            this.InitFormControls();
        }

        /// <summary>
        /// Registers DocDate as a Date field and BankInAmount as a Currency field, then applies
        /// these settings to the whole form through InitControls(this).
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(this.myDBSetting);
            util.AddField("DocDate", "Date");
            util.AddField("BankInAmount", "Currency");
            util.InitControls(this);
        }

        /// <summary>
        /// Builds the layout: a read-only grid with incremental search, where the DocKey column is
        /// hidden from the column customization form. It also wires the print, preview, button,
        /// load, close and key events, and sets up a check editor that stores "T"/"F".
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormBankSlip));
            this.panButton = new PanelControl();
            this.printButton1 = new PrintButton();
            this.previewButton1 = new PreviewButton();
            this.sBtnRefresh = new SimpleButton();
            this.sBtnDelete = new SimpleButton();
            this.sBtnEdit = new SimpleButton();
            this.sBtnNew = new SimpleButton();
            this.gCtlBankSlip = new GridControl();
            this.gvBankSlip = new GridView();
            this.colDocNo = new GridColumn();
            this.colDocDate = new GridColumn();
            this.colBankAccNo = new GridColumn();
            this.colDesc = new GridColumn();
            this.colDocKey = new GridColumn();
            this.colBankInAmount = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.panelHeader1 = new PanelHeader();
            ((ISupportInitialize)this.panButton).BeginInit();
            this.panButton.SuspendLayout();
            ((ISupportInitialize)this.gCtlBankSlip).BeginInit();
            ((ISupportInitialize)this.gvBankSlip).BeginInit();
            ((ISupportInitialize)this.repositoryItemCheckEdit1).BeginInit();
            base.SuspendLayout();
            this.panButton.BorderStyle = BorderStyles.NoBorder;
            this.panButton.Controls.Add(this.printButton1);
            this.panButton.Controls.Add(this.previewButton1);
            this.panButton.Controls.Add(this.sBtnRefresh);
            this.panButton.Controls.Add(this.sBtnDelete);
            this.panButton.Controls.Add(this.sBtnEdit);
            this.panButton.Controls.Add(this.sBtnNew);
            resources.ApplyResources(this.panButton, "panButton");
            this.panButton.Name = "panButton";
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new PrintEventHandler(this.printButton1_Print);
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new PrintEventHandler(this.previewButton1_Preview);
            resources.ApplyResources(this.sBtnRefresh, "sBtnRefresh");
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Click += new EventHandler(this.sBtnRefresh_Click);
            this.sBtnDelete.Appearance.ForeColor = (Color)resources.GetObject("sBtnDelete.Appearance.ForeColor");
            this.sBtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sBtnDelete, "sBtnDelete");
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Click += new EventHandler(this.sBtnDelete_Click);
            resources.ApplyResources(this.sBtnEdit, "sBtnEdit");
            this.sBtnEdit.Name = "sBtnEdit";
            this.sBtnEdit.Click += new EventHandler(this.sBtnEdit_Click);
            resources.ApplyResources(this.sBtnNew, "sBtnNew");
            this.sBtnNew.Name = "sBtnNew";
            this.sBtnNew.Click += new EventHandler(this.sBtnNew_Click);
            resources.ApplyResources(this.gCtlBankSlip, "gCtlBankSlip");
            this.gCtlBankSlip.MainView = this.gvBankSlip;
            this.gCtlBankSlip.Name = "gCtlBankSlip";
            this.gCtlBankSlip.RepositoryItems.AddRange(new RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.gCtlBankSlip.ViewCollection.AddRange(new BaseView[] { this.gvBankSlip });
            this.gvBankSlip.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.ColumnFilterButtonActive.BackColor");
            this.gvBankSlip.Appearance.ColumnFilterButtonActive.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.ColumnFilterButtonActive.BackColor2");
            this.gvBankSlip.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.ColumnFilterButtonActive.BorderColor");
            this.gvBankSlip.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.DetailTip.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.DetailTip.BackColor");
            this.gvBankSlip.Appearance.DetailTip.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.DetailTip.ForeColor");
            this.gvBankSlip.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.Empty.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.Empty.BackColor");
            this.gvBankSlip.Appearance.Empty.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.Empty.ForeColor");
            this.gvBankSlip.Appearance.Empty.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.Empty.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.EvenRow.BackColor");
            this.gvBankSlip.Appearance.EvenRow.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.EvenRow.GradientMode");
            this.gvBankSlip.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FilterCloseButton.BackColor");
            this.gvBankSlip.Appearance.FilterCloseButton.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.FilterCloseButton.BackColor2");
            this.gvBankSlip.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.FilterCloseButton.BorderColor");
            this.gvBankSlip.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FilterCloseButton.ForeColor");
            this.gvBankSlip.Appearance.FilterCloseButton.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.FilterCloseButton.GradientMode");
            this.gvBankSlip.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FilterPanel.BackColor");
            this.gvBankSlip.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.FilterPanel.BackColor2");
            this.gvBankSlip.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FilterPanel.ForeColor");
            this.gvBankSlip.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FixedLine.BackColor");
            this.gvBankSlip.Appearance.FixedLine.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FixedLine.ForeColor");
            this.gvBankSlip.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FocusedCell.BackColor");
            this.gvBankSlip.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FocusedCell.ForeColor");
            this.gvBankSlip.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FocusedRow.BackColor");
            this.gvBankSlip.Appearance.FocusedRow.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.FocusedRow.BackColor2");
            this.gvBankSlip.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FocusedRow.ForeColor");
            this.gvBankSlip.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.FooterPanel.BackColor");
            this.gvBankSlip.Appearance.FooterPanel.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.FooterPanel.BackColor2");
            this.gvBankSlip.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.FooterPanel.BorderColor");
            this.gvBankSlip.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.FooterPanel.ForeColor");
            this.gvBankSlip.Appearance.FooterPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.FooterPanel.GradientMode");
            this.gvBankSlip.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupButton.BackColor");
            this.gvBankSlip.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupButton.BorderColor");
            this.gvBankSlip.Appearance.GroupButton.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupButton.ForeColor");
            this.gvBankSlip.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupFooter.BackColor");
            this.gvBankSlip.Appearance.GroupFooter.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.GroupFooter.BackColor2");
            this.gvBankSlip.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupFooter.BorderColor");
            this.gvBankSlip.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupFooter.ForeColor");
            this.gvBankSlip.Appearance.GroupFooter.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.GroupFooter.GradientMode");
            this.gvBankSlip.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupPanel.BackColor");
            this.gvBankSlip.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.GroupPanel.BackColor2");
            this.gvBankSlip.Appearance.GroupPanel.Font = (System.Drawing.Font)resources.GetObject("gvBankSlip.Appearance.GroupPanel.Font");
            this.gvBankSlip.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupPanel.ForeColor");
            this.gvBankSlip.Appearance.GroupPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.GroupPanel.GradientMode");
            this.gvBankSlip.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.GroupPanel.Options.UseFont = true;
            this.gvBankSlip.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupRow.BackColor");
            this.gvBankSlip.Appearance.GroupRow.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.GroupRow.BackColor2");
            this.gvBankSlip.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.GroupRow.ForeColor");
            this.gvBankSlip.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.BackColor");
            this.gvBankSlip.Appearance.HeaderPanel.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.BackColor2");
            this.gvBankSlip.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.BorderColor");
            this.gvBankSlip.Appearance.HeaderPanel.Font = (System.Drawing.Font)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.Font");
            this.gvBankSlip.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.ForeColor");
            this.gvBankSlip.Appearance.HeaderPanel.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gvBankSlip.Appearance.HeaderPanel.GradientMode");
            this.gvBankSlip.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvBankSlip.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvBankSlip.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.HideSelectionRow.BackColor");
            this.gvBankSlip.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.HideSelectionRow.ForeColor");
            this.gvBankSlip.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.HorzLine.BackColor");
            this.gvBankSlip.Appearance.HorzLine.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.HorzLine.ForeColor");
            this.gvBankSlip.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.OddRow.BackColor");
            this.gvBankSlip.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.OddRow.ForeColor");
            this.gvBankSlip.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.OddRow.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.Preview.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.Preview.BackColor");
            this.gvBankSlip.Appearance.Preview.BackColor2 = (Color)resources.GetObject("gvBankSlip.Appearance.Preview.BackColor2");
            this.gvBankSlip.Appearance.Preview.Font = (System.Drawing.Font)resources.GetObject("gvBankSlip.Appearance.Preview.Font");
            this.gvBankSlip.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.Preview.ForeColor");
            this.gvBankSlip.Appearance.Preview.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.Preview.Options.UseFont = true;
            this.gvBankSlip.Appearance.Preview.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.Row.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.Row.BackColor");
            this.gvBankSlip.Appearance.Row.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.Row.ForeColor");
            this.gvBankSlip.Appearance.Row.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.Row.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.RowSeparator.BackColor");
            this.gvBankSlip.Appearance.RowSeparator.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.RowSeparator.ForeColor");
            this.gvBankSlip.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.SelectedRow.BackColor");
            this.gvBankSlip.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.SelectedRow.ForeColor");
            this.gvBankSlip.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBankSlip.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvBankSlip.Appearance.VertLine.BackColor");
            this.gvBankSlip.Appearance.VertLine.ForeColor = (Color)resources.GetObject("gvBankSlip.Appearance.VertLine.ForeColor");
            this.gvBankSlip.Appearance.VertLine.Options.UseBackColor = true;
            this.gvBankSlip.Appearance.VertLine.Options.UseForeColor = true;
            this.gvBankSlip.Columns.AddRange(new GridColumn[] { this.colDocNo, this.colDocDate, this.colBankAccNo, this.colDesc, this.colDocKey, this.colBankInAmount });
            this.gvBankSlip.GridControl = this.gCtlBankSlip;
            this.gvBankSlip.Name = "gvBankSlip";
            this.gvBankSlip.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBankSlip.OptionsBehavior.Editable = false;
            this.gvBankSlip.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBankSlip.OptionsView.EnableAppearanceOddRow = true;
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            resources.ApplyResources(this.colBankAccNo, "colBankAccNo");
            this.colBankAccNo.FieldName = "BankAccNo";
            this.colBankAccNo.Name = "colBankAccNo";
            resources.ApplyResources(this.colDesc, "colDesc");
            this.colDesc.FieldName = "Description";
            this.colDesc.Name = "colDesc";
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colBankInAmount, "colBankInAmount");
            this.colBankInAmount.FieldName = "BankInAmount";
            this.colBankInAmount.Name = "colBankInAmount";
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Bank_Slip.htm";
            this.panelHeader1.Name = "panelHeader1";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.gCtlBankSlip);
            base.Controls.Add(this.panButton);
            base.Controls.Add(this.panelHeader1);
            base.KeyPreview = true;
            base.Name = "FormBankSlip";
            base.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.FormBankSlip_FormClosed);
            this.Load += new EventHandler(this.FormBankSlip_Load);
            this.KeyDown += new KeyEventHandler(this.FormBankSlip_KeyDown);
            ((ISupportInitialize)this.panButton).EndInit();
            this.panButton.ResumeLayout(false);
            ((ISupportInitialize)this.gCtlBankSlip).EndInit();
            ((ISupportInitialize)this.gvBankSlip).EndInit();
            ((ISupportInitialize)this.repositoryItemCheckEdit1).EndInit();
            base.ResumeLayout(false);
        }

        private void previewButton1_Preview(object sender, PrintEventArgs e)
        {
            this.PrintPreviewReport(sender, e, true);
        }

        private void printButton1_Print(object sender, PrintEventArgs e)
        {
            this.PrintPreviewReport(sender, e, false);
        }

        /// <summary>
        /// Preview requires the Print right and printing requires the Printout right; if the check
        /// fails, the method returns without building a report. Both paths build the same report
        /// and differ only in the ReportTool call.
        /// </summary>
        private void PrintPreviewReport(object sender, PrintEventArgs e, bool isPreview)
        {
            if (isPreview)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Print.ToString(), this))
                {
                    return;
                }
            }
            else if (!this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Printout.ToString(), this))
            {
                return;
            }
            try
            {
                // GetDataRow gives null when no row is focused, for example when the grid is
                // empty, and then nothing happens.
                DataRow dataRow = this.gvBankSlip.GetDataRow(this.gvBankSlip.FocusedRowHandle);
                if (dataRow != null)
                {
                    // The report covers the slip's year up to its own date. A DocDate in month 8
                    // of year Y gives fromDate as 1 January of Y and the end date as the DocDate
                    // itself.
                    DateTime docDate = CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"]);
                    DateTime fromDate = new DateTime(docDate.Year, 1, 1);
                    bool isIncludeOtherBankSlip = false;
                    // The full entity is reloaded by DocKey rather than built from the browse row;
                    // null means the record no longer exists, which leads to the error message
                    // below.
                    BankSlipEntity entity1 = this.myBankSlipCmd.EditBankSlip(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                    if (entity1 != null)
                    {
                        entity1.SearchFromDate = fromDate;
                        entity1.SearchIsIncludeOtherBankSlip = isIncludeOtherBankSlip;
                        // The account description shown in the report comes from the browse row's
                        // Description column.
                        entity1.BankAccDescription = dataRow["Description"].ToString();
                        // Criteria use the entity's bank account, the year-to-date range, exclude
                        // other bank slips and pass an empty string in the fifth argument.
                        BankSlipCriteria myCriteria = new BankSlipCriteria(entity1.BankAccNo.ToString(), fromDate, CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"]), isIncludeOtherBankSlip, "", entity1.BankAccDescription.ToString());
                        CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.BankSlipReport report = new CYDETOR.TelroNex.GL.BankRecon.BankSlipReport.BankSlipReport(this.myDBSetting, entity1.BankSlipDataSet, myCriteria);
                        // The title is built from the slip's DocNo; the Printout and
                        // ReportExportData right IDs are passed along with it.
                        ReportInfo reportInfo = new ReportInfo(Localizer.GetString(BankReconStringId.BankSlipReportTitle, new object[] { entity1.DocNo }), AccessRightStringId.Printout.ToString(), AccessRightStringId.ReportExportData.ToString(), "");
                        if (isPreview)
                        {
                            // e.DefaultReport comes from the button's Preview event; the extra
                            // false argument is passed only on the preview path.
                            ReportTool.PreviewReport("Bank Slip Report", report.GetReportDataSource(), this.myDBSetting, e.DefaultReport, false, report.ReportOption, reportInfo);
                        }
                        else
                        {
                            ReportTool.PrintReport("Bank Slip Report", report.GetReportDataSource(), this.myDBSetting, e.DefaultReport, report.ReportOption, reportInfo);
                        }
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotExist, new object[0]));
                    }
                }
            }
            catch (CYDETOR.Application.AppException exception)
            {
                // Only AppException is caught and shown; any other exception propagates out of the
                // handler.
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }

        /// <summary>
        /// Deletion needs the delete right, a focused row, and no detail line that has been
        /// reconciled. When the entity can't be loaded, the reconciliation check is skipped and the
        /// confirmation is still asked.
        /// </summary>
        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_BANK_SLIP_DELETE", this))
            {
                DataRow dataRow = this.gvBankSlip.GetDataRow(this.gvBankSlip.FocusedRowHandle);
                if (dataRow != null)
                {
                    DateTime date = CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"]);
                    new DateTime(date.Year, 1, 1);
                    BankSlipEntity bankSlip = this.myBankSlipCmd.EditBankSlip(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                    if (bankSlip != null)
                    {
                        bool isReconciled = false;
                        // A detail row counts as reconciled when its BankStatementDate is not
                        // DBNull; the first one found blocks the delete with a warning.
                        foreach (DataRow detailRow in bankSlip.DataTableDetail.Rows)
                        {
                            if (detailRow["BankStatementDate"] != DBNull.Value)
                            {
                                isReconciled = true;
                                break;
                            }
                        }
                        if (isReconciled)
                        {
                            AppMessage.ShowWarningMessage(Localizer.GetString(BankReconStringId.WarningMessage_NotAllowDeleteRecordThatReconciled, new object[0]));
                            return;
                        }
                    }
                    // The confirmation prompt names the slip by its DocNo; declining leaves
                    // everything unchanged.
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(BankReconStringId.ConfirmMessage_DeleteBankSlip, new object[] { dataRow["DocNo"].ToString() })))
                    {
                        try
                        {
                            // DocNo is read before DeleteData so the log text does not depend on
                            // the browse row afterwards. This method doesn't touch the grid; a row
                            // leaves it only through UpdateDataSet or a refresh.
                            string docNo = dataRow["DocNo"].ToString();
                            this.myBankSlipCmd.DeleteData(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                            Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(BankReconStringId.DeletedBankSlip, new object[] { this.myUserAuthentication.LoginUserID, docNo }), "");
                        }
                        catch (CYDETOR.Application.AppException exception)
                        {
                            AppMessage.ShowErrorMessage(exception.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edit loads the entity by DocKey and fills its search range from 1 January of the slip's
        /// year. It then opens the entry form.
        /// </summary>
        private void sBtnEdit_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_BANK_SLIP_EDIT", this))
            {
                try
                {
                    DataRow dataRow = this.gvBankSlip.GetDataRow(this.gvBankSlip.FocusedRowHandle);
                    if (dataRow != null)
                    {
                        DateTime date = CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"]);
                        DateTime fromDate = new DateTime(date.Year, 1, 1);
                        bool isIncludeOtherBankSlip = false;
                        BankSlipEntity entity1 = this.myBankSlipCmd.EditBankSlip(CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                        if (entity1 != null)
                        {
                            entity1.SearchFromDate = fromDate;
                            entity1.SearchIsIncludeOtherBankSlip = isIncludeOtherBankSlip;
                            entity1.BankAccDescription = dataRow["Description"].ToString();
                            StartEntryForm(entity1);
                            // The update is logged, with the bank account number, as soon as the
                            // entry form has been started, not when the slip is saved.
                            Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(BankReconStringId.UpdatedBankSlip, new object[] { this.myUserAuthentication.LoginUserID, entity1.BankAccNo }), "");
                        }
                        else
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(BankReconStringId.ErrorMessage_RecordsNotExist, new object[0]));
                        }
                    }
                }
                catch (CYDETOR.Application.AppException exception)
                {
                    AppMessage.ShowErrorMessage(exception.Message);
                }
            }
        }

        /// <summary>
        /// A new entity from NewBankSlip goes to the same entry form as Edit, and creation is
        /// logged once that form has been started. A null entity does nothing.
        /// </summary>
        private void sBtnNew_Click(object sender, EventArgs e)
        {
            if (this.myUserAuthentication.AccessRight.IsAccessible("GL_BANK_RECON_BANK_SLIP_NEW", this))
            {
                try
                {
                    BankSlipEntity entity1 = this.myBankSlipCmd.NewBankSlip();
                    if (entity1 != null)
                    {
                        StartEntryForm(entity1);
                        Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(BankReconStringId.CreatedBankSlip, new object[] { this.myUserAuthentication.LoginUserID, entity1.BankAccNo }), "");
                    }
                }
                catch (CYDETOR.Application.AppException exception)
                {
                    // Unlike the other handlers, an AppException here is shown with ShowMessage
                    // rather than ShowErrorMessage.
                    AppMessage.ShowMessage(exception.Message);
                }
            }
        }

        private void sBtnRefresh_Click(object sender, EventArgs e)
        {
            // Replaces the grid's table with a new one; UpdateDataSet then works on this new
            // table.
            this.gCtlBankSlip.DataSource = this.myBankSlipCmd.LoadBrowseData();
        }

        /// <summary>
        /// Opens FormBankSlipEntry through ThreadForm by its assembly-qualified type name. The
        /// entity is the only constructor argument, and the constructor is matched on the entity's
        /// runtime type.
        /// </summary>
        public static void StartEntryForm(BankSlipEntity entity)
        {
            new ThreadForm(typeof(FormBankSlipEntry).AssemblyQualifiedName, new Type[] { entity.GetType() }, new object[] { entity }, ThreadForm.DefaultInitFormFunc).Show();
        }

        /// <summary>
        /// Merges one updated document into the browse table, keyed by DocKey taken from the first
        /// row of the first table in ds. Nothing happens when the browse table has no primary key,
        /// because Rows.Find needs one.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable browseTable = (DataTable)this.gCtlBankSlip.DataSource;
            if (browseTable.PrimaryKey.Length != 0)
            {
                DataTable updateTable = ds.Tables[0];
                long docKey = CYDETOR.Data.Convert.ToInt64(updateTable.Rows[0]["DocKey"]);
                DataRow browseRow = browseTable.Rows.Find(docKey);
                // On Save, an existing row with that DocKey is overwritten; otherwise a new row is
                // created. Only columns whose names exist in both tables are copied. For example,
                // DocKey 42 missing from the grid gives a new detached row, which is filled and
                // then added.
                if (action == AsyncDataSetUpdateAction.Save)
                {
                    if (browseRow == null)
                    {
                        browseRow = browseTable.NewRow();
                    }
                    foreach (DataColumn column in browseRow.Table.Columns)
                    {
                        int index = updateTable.Columns.IndexOf(column.ColumnName);
                        if (index >= 0)
                        {
                            browseRow[column] = updateTable.Rows[0][index];
                        }
                    }
                    // EndEdit commits the copied values; a row that is still Detached is a newly
                    // created one and is added to the table.
                    browseRow.EndEdit();
                    if (browseRow.RowState == DataRowState.Detached)
                    {
                        browseTable.Rows.Add(browseRow);
                    }
                }
                else
                {
                    if (browseRow != null)
                    {
                        browseRow.Delete();
                    }
                    // Any other action deletes the matching row if present. AcceptChanges then
                    // removes the row from the table instead of leaving it marked Deleted, and it
                    // also accepts any other pending changes in the browse table.
                    browseTable.AcceptChanges();
                }
            }
        }
    }
}
