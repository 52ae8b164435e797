/*
 * Shows a modal dialog of advanced options for debtor collection, working on the Criteria held by
 * a shared helper. The constructor hands the helper's filter objects to four selector controls,
 * fills the cancelled-document combo and subscribes to the module controller. Load then copies the
 * rest of the criteria into the controls. The multi-currency setting decides whether the currency
 * controls are visible and resizes both group boxes and the form, at construction and on every
 * controller notification. The checkbox and combo states are only exposed through read-only
 * properties, not written back here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    public class FormAdvOptions : XtraForm
    {

        private CYDETOR.Data.DBSetting myDBSetting;
        private DebtorCollectionHelper myHelper;
        /// <summary>
        /// Kept so that Dispose removes the same delegate instance the constructor added.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;

        private System.ComponentModel.IContainer components = null;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private CheckEdit chkedtShowGroupCompany;
        private CheckEdit chkedtShowLocalCurrency;
        private CheckEdit chkedtShowSubCompany;
        private ComboBoxEdit cbCancelledType;
        private GroupControl gbFilter;
        private GroupControl gbOther;
        private PanelControl panel1;
        private PanelControl pnBottom;
        private PanelControl pnCancelledStatus;
        private SimpleButton sbtnClose;
        private SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblDebtorAgent;

        #region"Properties"
        public bool ShowGroupCompany
        {
            get { return chkedtShowGroupCompany.Checked; }
        }

        public bool ShowSubCompany
        {
            get { return chkedtShowSubCompany.Checked; }
        }

        public bool ShowLocalCurrency
        {
            get { return chkedtShowLocalCurrency.Checked; }
        }

        /// <summary>
        /// The constructor treats this index as the int value of CancelledDocumentOption. It
        /// returns -1 if nothing is selected.
        /// </summary>
        public int CancelledType
        {
            get { return cbCancelledType.SelectedIndex; }
        }
        #endregion

        /// <summary>
        /// Constructor for FormAdvOptions
        /// </summary>
        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, DebtorCollectionHelper aHelper)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            cbCancelledType.Properties.Items.AddRange(CYDETOR.Localization.Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
            // This is only the initial default; Load replaces it with the value stored in the
            // criteria.
            cbCancelledType.SelectedIndex = (int)CancelledDocumentOption.NotIncludeCancelledDocument;

            this.myDBSetting = dbSetting;
            this.myHelper = aHelper;

            this.ucSalesAgentSelector1.Initialize(this.myDBSetting, myHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(this.myDBSetting, myHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(this.myDBSetting, myHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(this.myDBSetting, myHelper.Criteria.DebtorTypeFilter);

            // Called before the listener is registered, so the layout is already right before the
            // form first shows. With multi-currency off it also forces the currency filter to All.
            this.SetModuleFeature();



            this.myModuleDelegate = new ModuleControllerListenerDelegate(this.InvokeModuleFeature);
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);

            this.Icon = Application.Icon;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.OK;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Called from Load. The currency lookup is refreshed only when multi-currency is enabled,
        /// matching the control's visibility.
        /// </summary>
        private void InitializeSettings()
        {
            this.ucSalesAgentSelector1.ApplyFilter(myHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.ApplyFilter(myHelper.Criteria.DebtorTypeFilter);
            this.chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            this.chkedtShowLocalCurrency.Checked = myHelper.Criteria.ShowInLocalCurrency;
            this.chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
            // Assumes every stored CancelledType value is a valid index into the combo's items.
            this.cbCancelledType.SelectedIndex = (int)myHelper.Criteria.CancelledType;

            ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
            ucAreaSelector1.RefreshLookupEditBuilder();
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                ucCurrencySelector1.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Order matters. If the criteria say group false and sub true, the sub box ends up checked
        /// yet disabled after InitializeSettings. The call below clears it.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            InitializeSettings();
            this.EnablingOthersGroup();
        }

        /// <summary>
        /// When the form has been created, BeginInvoke queues the update onto the form's UI thread
        /// asynchronously; before that, there is no handle yet, so it runs directly.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            if (this.Created)
            {
                this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
            }
            else
            {
                this.SetModuleFeature();
            }
        }

        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            this.SuspendLayout();
            this.lblCurrency.Visible = moduleController.MultiCurrency.Enable;
            this.ucCurrencySelector1.Visible = moduleController.MultiCurrency.Enable;
            this.chkedtShowLocalCurrency.Visible = moduleController.MultiCurrency.Enable;

            if (!moduleController.MultiCurrency.Enable)
            {
                this.myHelper.Criteria.CurrencyFilter.Type = FilterType.All;
                this.chkedtShowLocalCurrency.Checked = false;
                // Without currency, the filter group ends one cancelled-panel height plus 4 scaled
                // pixels below the debtor type selector. With currency, it ends 1 scaled pixel
                // below the cancelled panel.
                gbFilter.Height = ucDebtorTypeSelector1.Top + ucDebtorTypeSelector1.Height + pnCancelledStatus.Height + CalcNewY(4);
                gbOther.Height = chkedtShowSubCompany.Top + chkedtShowSubCompany.Height + CalcNewY(6);

            }
            else
            {
                gbFilter.Height = pnCancelledStatus.Top + pnCancelledStatus.Height + CalcNewY(1);
                gbOther.Height = chkedtShowLocalCurrency.Top + chkedtShowLocalCurrency.Height + CalcNewY(6);
            }
            // Each step depends on the one before: gbFilter's height sets gbOther's top, and
            // gbOther's bottom sets the form height.
            this.gbOther.Location = new System.Drawing.Point(gbOther.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
            this.Height = gbOther.Top + gbOther.Height + pnBottom.Height + CalcNewY(30);

            this.ResumeLayout();
        }



        /// <summary>
        /// Sub-company is only available while group company is checked. Unchecking group also
        /// clears sub, so ShowSubCompany then returns false.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (this.chkedtShowGroupCompany.Checked == false)
            {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }
            else
            {
                this.chkedtShowSubCompany.Enabled = true;
            }
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        /// <summary>
        /// Scales a 96-DPI pixel offset by the form's AutoScaleDimensions height. For example, with
        /// height 120, y = 4 gives 4 * 120 / 96 = 5.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((y * this.AutoScaleDimensions.Height / 96)));
        }

        /// <summary>
        /// The listener is removed before the base dispose, whatever the disposing flag, so the
        /// controller no longer calls back into this form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls from localized resources and wires up the Load, CheckedChanged and
        /// button handlers. AcceptButton and CancelButton map Enter and Esc to OK and Close.
        /// AutoScaleMode is Dpi.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.pnCancelledStatus = new DevExpress.XtraEditors.PanelControl();
            this.cbCancelledType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblDebtorAgent = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelledStatus)).BeginInit();
            this.pnCancelledStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.pnCancelledStatus);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.lblDebtorAgent);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // ucDebtorTypeSelector1
            // 
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // pnCancelledStatus
            // 
            this.pnCancelledStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCancelledStatus.Controls.Add(this.cbCancelledType);
            this.pnCancelledStatus.Controls.Add(this.label7);
            resources.ApplyResources(this.pnCancelledStatus, "pnCancelledStatus");
            this.pnCancelledStatus.Name = "pnCancelledStatus";
            // 
            // cbCancelledType
            // 
            resources.ApplyResources(this.cbCancelledType, "cbCancelledType");
            this.cbCancelledType.Name = "cbCancelledType";
            this.cbCancelledType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledType.Properties.Buttons"))))});
            this.cbCancelledType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // lblDebtorAgent
            // 
            resources.ApplyResources(this.lblDebtorAgent, "lblDebtorAgent");
            this.lblDebtorAgent.Name = "lblDebtorAgent";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtShowLocalCurrency);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gbOther);
            this.panel1.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnCancelledStatus)).EndInit();
            this.pnCancelledStatus.ResumeLayout(false);
            this.pnCancelledStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
