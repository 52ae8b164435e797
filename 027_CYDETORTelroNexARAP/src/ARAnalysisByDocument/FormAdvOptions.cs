/*
 * Shows a fixed-size options dialog for the AR analysis by document: four filter selectors are
 * bound to the helper's Criteria filter objects, and four checkboxes are exposed through read-only
 * properties. On Load the current criteria are copied into the controls. OK and Close only hide
 * the form, so the instance and its values stay available to the caller. A module-controller
 * listener shows or hides the currency controls and resizes the group boxes as multi-currency
 * changes, and Dispose removes that listener.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument {
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormAdvOptions : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;
        private ARAnalysisByDocumentFormHelper myARAnalysisByDocumentHelper;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private ModuleControl myModuleControl;
        private IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowLocalCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblCurrency;

        /// <summary>
        /// These properties read the checkboxes live. Nothing here writes them back to Criteria, so
        /// their values reach Criteria only if the caller copies them after the form is hidden.
        /// </summary>
        public bool IncludeZeroBalance {
            get { return chkedtZeroBalance.Checked; }
        }

        public bool ShowGroupCompany {
            get { return chkedtShowGroupCompany.Checked; }
        }

        public bool ShowSubCompany {
            get { return chkedtShowSubCompany.Checked; }
        }

        public bool ShowInLocalCurrency {
            get { return chkedtShowLocalCurrency.Checked; }
        }

        public FormAdvOptions(DBSetting dbSetting, ARAnalysisByDocumentFormHelper myFormHelper) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);
            myARAnalysisByDocumentHelper = myFormHelper;
            // Each selector gets the same Criteria filter object that InitializeSettings later
            // passes to ApplyFilter during Load.
            ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            // Features are applied once now so the layout matches the current setting before the
            // first show. The listener then reapplies them on later changes and must be removed in
            // Dispose.
            SetModuleFeature(myModuleControl.ModuleController);
            myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
            myModuleControl.ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// Called from Load, so it runs after the constructor has initialized the selectors.
        /// </summary>
        private void InitializeSettings(ARAnalysisByDocumentFormHelper myFormHelper) {
            ucSalesAgentSelector1.ApplyFilter(myFormHelper.Criteria.SalesAgentFilter);
            ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
            ucDebtorTypeSelector1.ApplyFilter(myFormHelper.Criteria.DebtorTypeFilter);
            ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);
            chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            if (myModuleControl.ModuleController.MultiCurrency.Enable) {
                chkedtShowLocalCurrency.Visible = true;
            }
            else {
                chkedtShowLocalCurrency.Visible = false;
            }
            // The currency selector is hidden when multi-currency is off. The filter is therefore
            // reset to ALL instead of keeping a restriction the user cannot see or change.
            if (!myModuleControl.ModuleController.MultiCurrency.Enable) {
                myFormHelper.Criteria.CurrencyFilter.Type = SearchFilter.FilterType.ALL;
            }
        }

        /// <summary>
        /// The group boxes are 102 logical pixels high without the currency row and 126 with it.
        /// That extra 24 holds the currency selector and the local-currency checkbox panel. Widths
        /// stay at 454 and 290.
        /// </summary>
        private void SetModuleFeature(ModuleController controller) {
            if (controller.MultiCurrency.Enable == false) {
                pnOtherBottom.Visible = false;
                lblCurrency.Visible = false;
                ucCurrencySelector1.Visible = false;
                this.gbFilter.Size = new Size(CalcNewX(454), CalcNewY(102));
                this.gbOther.Size = new Size(CalcNewX(290), CalcNewY(102));
            }
            else {
                pnOtherBottom.Visible = true;
                lblCurrency.Visible = true;
                ucCurrencySelector1.Visible = true;
                this.gbFilter.Size = new Size(CalcNewX(454), CalcNewY(126));
                this.gbOther.Size = new Size(CalcNewX(290), CalcNewY(126));
            }
        }

        private void sbtnOK_Click(object sender, EventArgs e) {
            // DialogResult is OK from the designer. Hide, rather than Close, keeps the form and
            // its checkbox states alive for the caller to read.
            Hide();
        }

        private void sbtnClose_Click(object sender, EventArgs e) {
            Hide();
        }

        private void FormAdvOptions_Load(object sender, EventArgs e) {
            Icon = CYDETOR.TelroNex.Application.Icon;
            InitializeSettings(myARAnalysisByDocumentHelper);
        }

        /// <summary>
        /// Scales a 96-based design value by AutoScaleDimensions. For example, a width of 120 with
        /// x = 290 gives 362.5, which Math.Round rounds half-to-even to 362.
        /// </summary>
        private int CalcNewX(int x) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((Double)(base.AutoScaleDimensions.Width * x / 96f)));
        }
        private int CalcNewY(int y) {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((Double)(base.AutoScaleDimensions.Height * y / 96f)));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // Runs whatever the disposing flag is, and before the components are disposed, so the
            // controller stops calling SetModuleFeature on this form. GetOrCreate with the same
            // DBSetting is expected to return the controller the constructor registered with.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Appearance.Options.UseBackColor = true;
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.gbOther);
            this.panelBottom.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            this.gbOther.Controls.Add(this.pnOtherBottom);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowGroupCompany.Properties.Appearance.BackColor")));
            this.chkedtShowGroupCompany.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowSubCompany.Properties.Appearance.BackColor")));
            this.chkedtShowSubCompany.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtZeroBalance.Properties.Appearance.BackColor")));
            this.chkedtZeroBalance.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // pnOtherBottom
            // 
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtShowLocalCurrency);
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnClose);
            this.panelControl1.Controls.Add(this.sbtnOK);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormAdvOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
