/*
 * A modal dialog that edits, in place, the Criteria object held by the overdue payables letter
 * helper it is given. The constructor copies the five filter objects before the selector controls
 * are handed the live filters. Load then pushes the current criteria into the controls. OK writes
 * the report date, check boxes and local currency choice back to Criteria and sets IsChange. Any
 * other close puts the copied filters back in OnFormClosed. The module settings decide whether the
 * currency panels are shown and set Criteria.CurrencyVisible to match.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.ARAP.APOverdue;

namespace CYDETOR.TelroNex.HomePage
{
    public class FormOverdueAPInvoiceCriteria : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Its Criteria is read and written directly, so the caller sees the results of OK through
        /// this same helper.
        /// </summary>
        private APOverdueLetterFormHelper myFormHelper;
        private DBSetting myDBSetting;
        /// <summary>
        /// Set to true only by sBtnOK_Click; while it is false, OnFormClosed swaps the filter
        /// copies back into Criteria.
        /// </summary>
        private bool myIsChange;
        /// <summary>
        /// These five copies are taken when the dialog opens and are used only to restore Criteria
        /// on a close without OK.
        /// </summary>
        private Filter myCreditorFilter;
        private Filter myPurchaseAgentFilter;
        private Filter myAreaFilter;
        private Filter myCreditorTypeFilter;
        private Filter myCurrencyCodeFilter;

        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorSelector ucCreditorSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowPostDatedCheque;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.DateEdit dateReportDate;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.PanelControl panCurrency;
        private DevExpress.XtraEditors.PanelControl panCurrencyCode;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// True once OK was pressed; OK sets no DialogResult, so callers tell OK from Cancel by
        /// this value.
        /// </summary>
        public bool IsChange { get { return myIsChange; } }

        public FormOverdueAPInvoiceCriteria(APOverdueLetterFormHelper formHelper, DBSetting dbSetting)
        {
            myFormHelper = formHelper;
            myDBSetting = dbSetting;
            myIsChange = false;
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The enabled state is set here because chkedtShowGroupCompany_CheckedChanged runs
            // only when the check state actually changes.
            chkedtShowSubCompany.Enabled = myFormHelper.Criteria.ShowGroupCompany;
            ucLocalCurrency1.Visible = myFormHelper.Criteria.ShowInLocalCurrency;

            // The copies must come before InitializeUserControls, which gives the selectors the
            // live filters, so they hold the state from when the dialog opened.
            myCreditorFilter = myFormHelper.Criteria.CreditorFilter.Copy();
            myPurchaseAgentFilter = myFormHelper.Criteria.PurchaseAgentFilter.Copy();
            myAreaFilter = myFormHelper.Criteria.AreaFilter.Copy();
            myCreditorTypeFilter = myFormHelper.Criteria.CreditorTypeFilter.Copy();
            myCurrencyCodeFilter = myFormHelper.Criteria.CurrencyFilter.Copy(); 

            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();

            // This runs after the designer layout exists, so the resize arithmetic in
            // SetModuleFeatures starts from the designer sizes.
            ModuleControl controller = ModuleControl.GetOrCreate(myDBSetting);
            SetModuleFeatures(controller.ModuleController);
        }

        private void InitializeUserControls()
        {
            // Each selector gets the live Criteria filter, not the copy; that is why OK copies no
            // filters back.
            ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
            ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        private void InitializeSettings()
        {
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowPostDatedCheque.Checked = myFormHelper.Criteria.ShowPostDatedCheque;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
        }

        private void InitializeFormControl()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.InitControls(this);
        }

        /// <summary>
        /// With multi-currency off, each currency panel is hidden and its group box shrinks by that
        /// panel's height. For example, a filter box of 300 with a 30-high currency code panel
        /// becomes 270, and panelCriteria becomes 280.
        /// </summary>
        private void SetModuleFeatures(CYDETOR.TelroNex.Controller.ModuleController myController)
        {
            if (myController.MultiCurrency.Enable == false)
            {
                panCurrencyCode.Visible = false;
                groupBoxFilterOptions.Size = new System.Drawing.Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - panCurrencyCode.Size.Height);
                panCurrency.Visible = false;
                groupBoxOtherOptions.Size = new System.Drawing.Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height - panCurrency.Size.Height);
                panelCriteria.Size = new System.Drawing.Size(panelCriteria.Size.Width, groupBoxFilterOptions.Size.Height + 10);

                // Later readers of Criteria can use this flag to tell whether currency choices
                // were offered.
                myFormHelper.Criteria.CurrencyVisible = false;
            }
            else
            {
                myFormHelper.Criteria.CurrencyVisible = true;
            }
        }

        #region Misc Events Handler
        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // This is set before Close so that OnFormClosed keeps the edited filters instead of
            // restoring the copies.
            myIsChange = true;
            myFormHelper.Criteria.ReportDate = dateReportDate.DateTime;
            myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.ShowPostDatedCheque = chkedtShowPostDatedCheque.Checked;
            myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            myFormHelper.Criteria.localCurrencyInfo = ucLocalCurrency1.ReadableText;
            // Both the control and its table are kept; the next dialog's Load passes this control
            // to ResetDataSource to bring back the earlier choice.
            myFormHelper.Criteria.LocalCurrencyUC = ucLocalCurrency1;
            myFormHelper.Criteria.LocalCurrencyTable = ucLocalCurrency1.dtblCurrency;

            Close();
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            // OnFormClosed restores the snapshots. Esc also runs this handler, because this
            // button is the form's CancelButton.
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Every close without OK, by Cancel or by the window itself, puts back the filter
            // objects copied when the dialog opened.
            if (!myIsChange)
            {
                myFormHelper.Criteria.CreditorFilter = myCreditorFilter;
                myFormHelper.Criteria.PurchaseAgentFilter = myPurchaseAgentFilter;
                myFormHelper.Criteria.AreaFilter = myAreaFilter;
                myFormHelper.Criteria.CreditorTypeFilter = myCreditorTypeFilter;
                myFormHelper.Criteria.CurrencyFilter = myCurrencyCodeFilter;
            }
            base.OnFormClosed(e);
        }
        #endregion

        /// <summary>
        /// Load runs after the constructor, so the values set here replace those from
        /// InitializeSettings. The exception is ShowPostDatedCheque, which is set only there.
        /// </summary>
        private void FormOverdueAPInvoiceCriteria_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon; 

            ucCreditorSelector1.ApplyFilter(myFormHelper.Criteria.CreditorFilter);
            ucPurchaseAgentSelector1.ApplyFilter(myFormHelper.Criteria.PurchaseAgentFilter);
            ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
            ucCreditorTypeSelector1.ApplyFilter(myFormHelper.Criteria.CreditorTypeFilter);
            ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);
            // On the first open nothing has been stored yet, so the new local currency control
            // keeps its own data.
            if (myFormHelper.Criteria.LocalCurrencyUC != null)
            { ucLocalCurrency1.ResetDataSource(myFormHelper.Criteria.LocalCurrencyUC); }
            
            dateReportDate.DateTime = myFormHelper.Criteria.ReportDate;
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;

            // The designer turns this on; the dialog turns it off before the user can interact
            // with the control.
            ucLocalCurrency1.IsSaveSetting = false;

            // The picker is shown only when multi-currency is enabled and the box is ticked. This
            // overrides the visibility set in the constructor, which looked only at
            // ShowInLocalCurrency.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true && chkedtShowLocalCurrency.Checked == true)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }

        /// <summary>
        /// Unticking group company also clears sub-company and disables it, so sub-company can be
        /// ticked only while group company is ticked.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowGroupCompany.Checked == true)
            {
                chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                chkedtShowSubCompany.Checked = false;
                chkedtShowSubCompany.Enabled = false;
            }
        }

        /// <summary>
        /// There is no multi-currency check here, because with it disabled this check box sits in
        /// the hidden panCurrency and cannot be toggled.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowLocalCurrency.Checked == true)
            {
                ucLocalCurrency1.Visible = true;
            }
            else 
            {
                ucLocalCurrency1.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This wires up the Load, Click and CheckedChanged handlers. It makes sBtnCancel the
        /// form's CancelButton with a Cancel DialogResult, while sBtnOK gets no DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOverdueAPInvoiceCriteria));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.panCurrency = new DevExpress.XtraEditors.PanelControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowPostDatedCheque = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.panCurrencyCode = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateReportDate = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).BeginInit();
            this.panCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).BeginInit();
            this.panCurrencyCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.sBtnCancel);
            this.panelCriteria.Controls.Add(this.sBtnOK);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // groupBoxOtherOptions
            // 
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Controls.Add(this.panCurrency);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowPostDatedCheque);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowGroupCompany);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtShowSubCompany);
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // panCurrency
            // 
            resources.ApplyResources(this.panCurrency, "panCurrency");
            this.panCurrency.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panCurrency.Appearance.BackColor")));
            this.panCurrency.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panCurrency.Appearance.GradientMode")));
            this.panCurrency.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panCurrency.Appearance.Image")));
            this.panCurrency.Appearance.Options.UseBackColor = true;
            this.panCurrency.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrency.Controls.Add(this.ucLocalCurrency1);
            this.panCurrency.Controls.Add(this.chkedtShowLocalCurrency);
            this.panCurrency.Name = "panCurrency";
            // 
            // ucLocalCurrency1
            // 
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.IsSaveSetting = true;
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.AccessibleDescription = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleDescription");
            this.chkedtShowLocalCurrency.Properties.AccessibleName = resources.GetString("chkedtShowLocalCurrency.Properties.AccessibleName");
            this.chkedtShowLocalCurrency.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowLocalCurrency.Properties.AutoHeight")));
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            this.chkedtShowLocalCurrency.Properties.DisplayValueChecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueChecked");
            this.chkedtShowLocalCurrency.Properties.DisplayValueGrayed = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueGrayed");
            this.chkedtShowLocalCurrency.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowLocalCurrency.Properties.DisplayValueUnchecked");
            this.chkedtShowLocalCurrency.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // chkedtShowPostDatedCheque
            // 
            resources.ApplyResources(this.chkedtShowPostDatedCheque, "chkedtShowPostDatedCheque");
            this.chkedtShowPostDatedCheque.Name = "chkedtShowPostDatedCheque";
            this.chkedtShowPostDatedCheque.Properties.AccessibleDescription = resources.GetString("chkedtShowPostDatedCheque.Properties.AccessibleDescription");
            this.chkedtShowPostDatedCheque.Properties.AccessibleName = resources.GetString("chkedtShowPostDatedCheque.Properties.AccessibleName");
            this.chkedtShowPostDatedCheque.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowPostDatedCheque.Properties.AutoHeight")));
            this.chkedtShowPostDatedCheque.Properties.Caption = resources.GetString("chkedtShowPostDatedCheque.Properties.Caption");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueChecked = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueChecked");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueGrayed = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueGrayed");
            this.chkedtShowPostDatedCheque.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowPostDatedCheque.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.AccessibleDescription = resources.GetString("chkedtShowGroupCompany.Properties.AccessibleDescription");
            this.chkedtShowGroupCompany.Properties.AccessibleName = resources.GetString("chkedtShowGroupCompany.Properties.AccessibleName");
            this.chkedtShowGroupCompany.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowGroupCompany.Properties.AutoHeight")));
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.Properties.DisplayValueChecked = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueChecked");
            this.chkedtShowGroupCompany.Properties.DisplayValueGrayed = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueGrayed");
            this.chkedtShowGroupCompany.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowGroupCompany.Properties.DisplayValueUnchecked");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.AccessibleDescription = resources.GetString("chkedtShowSubCompany.Properties.AccessibleDescription");
            this.chkedtShowSubCompany.Properties.AccessibleName = resources.GetString("chkedtShowSubCompany.Properties.AccessibleName");
            this.chkedtShowSubCompany.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowSubCompany.Properties.AutoHeight")));
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            this.chkedtShowSubCompany.Properties.DisplayValueChecked = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueChecked");
            this.chkedtShowSubCompany.Properties.DisplayValueGrayed = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueGrayed");
            this.chkedtShowSubCompany.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowSubCompany.Properties.DisplayValueUnchecked");
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Controls.Add(this.ucCreditorTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucPurchaseAgentSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucCreditorSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.panCurrencyCode);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.label6);
            this.groupBoxFilterOptions.Controls.Add(this.label2);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Controls.Add(this.dateReportDate);
            this.groupBoxFilterOptions.Controls.Add(this.ucAreaSelector1);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // ucCreditorSelector1
            // 
            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // panCurrencyCode
            // 
            resources.ApplyResources(this.panCurrencyCode, "panCurrencyCode");
            this.panCurrencyCode.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panCurrencyCode.Appearance.BackColor")));
            this.panCurrencyCode.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panCurrencyCode.Appearance.GradientMode")));
            this.panCurrencyCode.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panCurrencyCode.Appearance.Image")));
            this.panCurrencyCode.Appearance.Options.UseBackColor = true;
            this.panCurrencyCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCurrencyCode.Controls.Add(this.label5);
            this.panCurrencyCode.Controls.Add(this.ucCurrencySelector1);
            this.panCurrencyCode.Name = "panCurrencyCode";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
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
            // dateReportDate
            // 
            resources.ApplyResources(this.dateReportDate, "dateReportDate");
            this.dateReportDate.Name = "dateReportDate";
            this.dateReportDate.Properties.AccessibleDescription = resources.GetString("dateReportDate.Properties.AccessibleDescription");
            this.dateReportDate.Properties.AccessibleName = resources.GetString("dateReportDate.Properties.AccessibleName");
            this.dateReportDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateReportDate.Properties.AutoHeight")));
            this.dateReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.Buttons"))))});
            this.dateReportDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateReportDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateReportDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateReportDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateReportDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateReportDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateReportDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateReportDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateReportDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateReportDate.Properties.Mask.AutoComplete")));
            this.dateReportDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.BeepOnError")));
            this.dateReportDate.Properties.Mask.EditMask = resources.GetString("dateReportDate.Properties.Mask.EditMask");
            this.dateReportDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateReportDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateReportDate.Properties.Mask.MaskType")));
            this.dateReportDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateReportDate.Properties.Mask.PlaceHolder")));
            this.dateReportDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.SaveLiteral")));
            this.dateReportDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.ShowPlaceHolders")));
            this.dateReportDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateReportDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateReportDate.Properties.NullValuePrompt = resources.GetString("dateReportDate.Properties.NullValuePrompt");
            this.dateReportDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateReportDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // FormOverdueAPInvoiceCriteria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnCancel;
            this.Controls.Add(this.panelCriteria);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOverdueAPInvoiceCriteria";
            this.Load += new System.EventHandler(this.FormOverdueAPInvoiceCriteria_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panCurrency)).EndInit();
            this.panCurrency.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowPostDatedCheque.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panCurrencyCode)).EndInit();
            this.panCurrencyCode.ResumeLayout(false);
            this.panCurrencyCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateReportDate.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
