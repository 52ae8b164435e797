/*
 * Options dialog for a debtor aging report: it loads the caller's criteria into filter selectors,
 * checkboxes and a month list, and after OK the caller reads the choices back through read-only
 * properties. The constructor binds four filter selectors to the criteria's own filter objects and
 * registers a module-controller listener, which Dispose removes. On Load, SetModuleFeature hides
 * currency controls and resizes the groups when multi-currency is off, InitializeSettings copies
 * the criteria into the editors, SetModuleFeature runs again, and EnableOthersGroup syncs
 * dependent controls. Any later controller notification reruns SetModuleFeature on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Inquiry.UserControls;                    

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
	public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.GroupControl gbFilter;
		private DevExpress.XtraEditors.GroupControl gbGripOption;
		private DevExpress.XtraEditors.GroupControl gbOther;
		private DevExpress.XtraEditors.CheckEdit chkedtMultiCurrencyByUserDefine;
		private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
		private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefineOnly;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
		private DevExpress.XtraEditors.CheckEdit chkedtDebtorCurrency;
		private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
		private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.GroupControl gbLocalCurrencyByUserDefine;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtAgingMonths;
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private Label label1;
        private Label label4;
        private Label label7;
        private Label lblCurrency;
        private Label lblDebtorAgent;
        /// <summary>
        /// Caller's criteria; read by InitializeSettings, and written by SetModuleFeature (currency
        /// filter set to all) whenever multi-currency is off, however the dialog closes.
        /// </summary>
        private InternalDebtorAgingCriteria myCriteria;
        /// <summary>
        /// Caller's local-currency control, used only as the source for ResetDataSource on Load;
        /// FormUC replaces it.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency myFormUC;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Held in a field so Dispose removes the same delegate instance the constructor added.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        private CheckEdit chkedtShowLocalCurrency;
        private CheckEdit chkedtShowDebtorCurrency;


        public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency FormUC
        {
            set { myFormUC = value; }
        }

        /// <summary>
        /// Exposes the dialog's own local-currency control so the caller can read the settings made
        /// here.
        /// </summary>
        public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency DialogUC
        {
            get { return ucLocalCurrency1; }
        }

        public bool ShowGroupCompany
        {
            get { return chkedtShowGroupCompany.Checked; }
        }

        public bool ShowSubCompany
        {
            get { return chkedtShowSubCompany.Checked; }
        }

        public bool ShowMultiCurrencyByUserDefine
        {
            get { return chkedtMultiCurrencyByUserDefine.Checked; }
        }

        public bool ShowDebtorCurrency {
            get { return chkedtShowDebtorCurrency.Checked; }
        }

        public bool ShowLocalCurrency {
            get { return chkedtShowLocalCurrency.Checked; }
        }

        /// <summary>
        /// Debtor wins if checked, then by-document; otherwise both user-defined checkboxes map to
        /// LocalCurrencyByUserDefine, and ShowMultiCurrencyByUserDefine tells them apart.
        /// </summary>
        public CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get
            {
                if (chkedtDebtorCurrency.Checked)
                    return CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.Debtor;
                else if (chkedtLocalCurrencyByDoc.Checked)
                    return CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDoc;
                else
                    return CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByUserDefine;
            }
        }

        public bool IncludeZeroBalance
        {
            get { return chkedtZeroBalance.Checked; }
        }

        /// <summary>
        /// The list items are strings loaded from resources, so the selected item is converted to
        /// int here.
        /// </summary>
        public int AgingMonths
        {
            get { return CYDETOR.Data.Convert.ToInt32(cbedtAgingMonths.SelectedItem); }
        }

		public FormAdvOptions(CYDETOR.Data.DBSetting aDBSetting,
                                InternalDebtorAgingCriteria aCriteria,
                                CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency aUCLocalCurrency)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent because it works on the controls that method creates.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = aDBSetting;
            myCriteria = aCriteria;
            myFormUC = aUCLocalCurrency;

            // Each selector gets the criteria's filter object itself, not a value read from it.
            ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.SalesAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myCriteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
            // Overrides the true set in InitializeComponent, which has already run.
            this.ucLocalCurrency1.IsSaveSetting = false;
            
            this.Icon = TelroNex.Application.Icon;

            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            // Paired with RemoveListener in Dispose; without that call the controller would keep
            // calling into a closed form.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
		}

        /// <summary>
        /// The designer already gives both buttons the same DialogResult, so these handlers only
        /// repeat it.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the criteria into the editors. The four currency-method checkboxes are set
        /// explicitly in every branch so exactly one is checked; e.g. method
        /// LocalCurrencyByUserDefine with ShowMultiCurrencyByUserDefine false checks only
        /// chkedtLocalCurrencyByUserDefineOnly.
        /// </summary>
        private void InitializeSettings()
        {
            ucSalesAgentSelector1.ApplyFilter(myCriteria.SalesAgentFilter);
            ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
            ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
            ucDebtorTypeSelector1.ApplyFilter(myCriteria.DebtorTypeFilter);
            this.ucLocalCurrency1.ResetDataSource(myFormUC);

            chkedtShowGroupCompany.Checked = myCriteria.ShowGroupCompany;
            if (myCriteria.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.Debtor)
            {
                chkedtDebtorCurrency.Checked = true;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myCriteria.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDoc)
            {
                chkedtDebtorCurrency.Checked = false;
                chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                chkedtMultiCurrencyByUserDefine.Checked = false;
                chkedtLocalCurrencyByDoc.Checked = true;
            }
            else
            {
                if (myCriteria.ShowMultiCurrencyByUserDefine)
                {
                    chkedtDebtorCurrency.Checked = false;
                    chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                    chkedtMultiCurrencyByUserDefine.Checked = true;
                    chkedtLocalCurrencyByDoc.Checked = false;
                }
                else
                {
                    chkedtDebtorCurrency.Checked = false;
                    chkedtLocalCurrencyByUserDefineOnly.Checked = true;
                    chkedtMultiCurrencyByUserDefine.Checked = false;
                    chkedtLocalCurrencyByDoc.Checked = false;
                }
            }
            chkedtShowSubCompany.Checked = myCriteria.ShowSubCompany;
            chkedtZeroBalance.Checked = myCriteria.IncludeZeroBalance;
            // Matches by the month's string form against the resource items; a value not in the
            // list gives IndexOf -1, which leaves nothing selected.
            cbedtAgingMonths.SelectedIndex = this.cbedtAgingMonths.Properties.Items.IndexOf(myCriteria.AgingMonth.ToString());
            chkedtShowDebtorCurrency.Checked = myCriteria.ShowDebtorCurrency;
            chkedtShowLocalCurrency.Checked = myCriteria.ShowLocalCurrency;
            ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
            ucAreaSelector1.RefreshLookupEditBuilder();
            // The currency selector and local-currency control are refreshed only when
            // multi-currency is on, the only case where SetModuleFeature leaves them visible.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                ucCurrencySelector1.RefreshLookupEditBuilder();
                ucLocalCurrency1.RefreshUC();
            }
        }

        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            // The first pass sets visibility and group heights before the editors are filled.
            SetModuleFeature();
            InitializeSettings();
            // Runs again so the saved criteria cannot override the currency method forced
            // without multi-currency.
            SetModuleFeature();
            // Runs last so sub-company enabling and local-currency visibility match the final
            // checkbox states, including those SetModuleFeature forced.
            EnableOthersGroup();
        }

        /// <summary>
        /// Once the form is created, BeginInvoke queues SetModuleFeature on the UI thread; before
        /// that, it is called directly.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            if (this.Created)
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeature));
            else
                SetModuleFeature();
        }

        /// <summary>
        /// Shows the currency controls only with multi-currency on. With it off, it forces the
        /// debtor method and debtor-currency display and shrinks both groups to end six scaled
        /// units below their last visible control. Either way, the grid and other groups move to
        /// four units below the filter group, and the form height is recomputed from them plus the
        /// bottom panel and 30 units.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // Suspends layout so the many visibility, size and location changes lay out once at
            // ResumeLayout.
            this.SuspendLayout();
            this.lblCurrency.Visible = moduleController.MultiCurrency.Enable;
            this.ucCurrencySelector1.Visible = moduleController.MultiCurrency.Enable;
            this.chkedtDebtorCurrency.Visible = moduleController.MultiCurrency.Enable;
            this.chkedtLocalCurrencyByDoc.Visible = moduleController.MultiCurrency.Enable;
            this.gbLocalCurrencyByUserDefine.Visible = moduleController.MultiCurrency.Enable;
            this.chkedtShowDebtorCurrency.Visible = moduleController.MultiCurrency.Enable;
            this.chkedtShowLocalCurrency.Visible = moduleController.MultiCurrency.Enable;
            if (!moduleController.MultiCurrency.Enable)
            {
                this.myCriteria.CurrencyFilter.Type = SearchFilter.FilterType.TYPE_ALL;
                chkedtDebtorCurrency.Checked = true;
                chkedtShowDebtorCurrency.Checked = true;
                chkedtShowLocalCurrency.Checked = false;
                gbFilter.Height = (ucDebtorTypeSelector1.Top + ucDebtorTypeSelector1.Height) + CalcNewY(6);
                gbOther.Height = (chkedtShowSubCompany.Top + chkedtShowSubCompany.Height) + CalcNewY(6);
            }
            else
            {
                gbFilter.Height = (ucCurrencySelector1.Top + ucCurrencySelector1.Height) + CalcNewY(6);
                gbOther.Height = (CalcNewY(6) + gbLocalCurrencyByUserDefine.Top) + gbLocalCurrencyByUserDefine.Height;
            }

            int iATop = gbFilter.Top + gbFilter.Height + CalcNewY(4);
            gbOther.Location = new Point(gbOther.Location.X, iATop);
            gbGripOption.Location = new Point(gbGripOption.Location.X, iATop);
            this.Height = gbOther.Top + gbOther.Height + pnBottom.Height + CalcNewY(30);
            this.ResumeLayout();
        }

        /// <summary>
        /// Sub-company only applies with group company, so it is disabled and also unchecked,
        /// making ShowSubCompany false. The local-currency control shows only for the two
        /// user-defined currency methods.
        /// </summary>
        private void EnableOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
                chkedtShowSubCompany.Enabled = true;
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            if ((chkedtLocalCurrencyByUserDefineOnly.Checked) || (chkedtMultiCurrencyByUserDefine.Checked))
                ucLocalCurrency1.Visible = true;
            else
                ucLocalCurrency1.Visible = false;
        }

        /// <summary>
        /// Reruns EnableOthersGroup so sub-company enabling follows the group-company box.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Wired to both user-defined checkboxes, so toggling either updates the local-currency
        /// control's visibility.
        /// </summary>
        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Scales a 96-based distance by AutoScaleDimensions.Height; e.g. y = 6 with height 120
        /// gives 6 * 120 / 96 = 7.5, which Math.Round makes 8.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(((float)(y * this.AutoScaleDimensions.Height)) / 96f));
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Removes the controller listener before disposing the components, on both disposing and
        /// non-disposing paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer code: most positions, sizes and captions come from resources. The four
		/// currency-method checkboxes share RadioGroupIndex 0, so checking one unchecks the others.
		/// AcceptButton and CancelButton map Enter and Escape to OK and Close.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.lblDebtorAgent = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.gbGripOption = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.cbedtAgingMonths = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtMultiCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUserDefineOnly = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.gbLocalCurrencyByUserDefine = new DevExpress.XtraEditors.GroupControl();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbGripOption)).BeginInit();
            this.gbGripOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDebtorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtAgingMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMultiCurrencyByUserDefine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefineOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLocalCurrencyByUserDefine)).BeginInit();
            this.gbLocalCurrencyByUserDefine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.lblDebtorAgent);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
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
            // ucSalesAgentSelector1
            // 
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // lblDebtorAgent
            // 
            resources.ApplyResources(this.lblDebtorAgent, "lblDebtorAgent");
            this.lblDebtorAgent.Name = "lblDebtorAgent";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // gbGripOption
            // 
            this.gbGripOption.Controls.Add(this.chkedtShowLocalCurrency);
            this.gbGripOption.Controls.Add(this.chkedtShowDebtorCurrency);
            this.gbGripOption.Controls.Add(this.cbedtAgingMonths);
            this.gbGripOption.Controls.Add(this.label7);
            resources.ApplyResources(this.gbGripOption, "gbGripOption");
            this.gbGripOption.Name = "gbGripOption";
            // 
            // chkedtShowLocalCurrency
            // 
            resources.ApplyResources(this.chkedtShowLocalCurrency, "chkedtShowLocalCurrency");
            this.chkedtShowLocalCurrency.Name = "chkedtShowLocalCurrency";
            this.chkedtShowLocalCurrency.Properties.Caption = resources.GetString("chkedtShowLocalCurrency.Properties.Caption");
            // 
            // chkedtShowDebtorCurrency
            // 
            resources.ApplyResources(this.chkedtShowDebtorCurrency, "chkedtShowDebtorCurrency");
            this.chkedtShowDebtorCurrency.Name = "chkedtShowDebtorCurrency";
            this.chkedtShowDebtorCurrency.Properties.Caption = resources.GetString("chkedtShowDebtorCurrency.Properties.Caption");
            // 
            // cbedtAgingMonths
            // 
            resources.ApplyResources(this.cbedtAgingMonths, "cbedtAgingMonths");
            this.cbedtAgingMonths.Name = "cbedtAgingMonths";
            this.cbedtAgingMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtAgingMonths.Properties.Buttons"))))});
            this.cbedtAgingMonths.Properties.Items.AddRange(new object[] {
            resources.GetString("cbedtAgingMonths.Properties.Items"),
            resources.GetString("cbedtAgingMonths.Properties.Items1")});
            this.cbedtAgingMonths.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtMultiCurrencyByUserDefine);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByUserDefineOnly);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.gbLocalCurrencyByUserDefine);
            this.gbOther.Controls.Add(this.chkedtDebtorCurrency);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByDoc);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtMultiCurrencyByUserDefine
            // 
            resources.ApplyResources(this.chkedtMultiCurrencyByUserDefine, "chkedtMultiCurrencyByUserDefine");
            this.chkedtMultiCurrencyByUserDefine.Name = "chkedtMultiCurrencyByUserDefine";
            this.chkedtMultiCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtMultiCurrencyByUserDefine.Properties.Caption");
            this.chkedtMultiCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            this.chkedtMultiCurrencyByUserDefine.TabStop = false;
            this.chkedtMultiCurrencyByUserDefine.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // chkedtLocalCurrencyByUserDefineOnly
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUserDefineOnly, "chkedtLocalCurrencyByUserDefineOnly");
            this.chkedtLocalCurrencyByUserDefineOnly.Name = "chkedtLocalCurrencyByUserDefineOnly";
            this.chkedtLocalCurrencyByUserDefineOnly.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefineOnly.Properties.Caption");
            this.chkedtLocalCurrencyByUserDefineOnly.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUserDefineOnly.TabStop = false;
            this.chkedtLocalCurrencyByUserDefineOnly.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // gbLocalCurrencyByUserDefine
            // 
            this.gbLocalCurrencyByUserDefine.Controls.Add(this.ucLocalCurrency1);
            resources.ApplyResources(this.gbLocalCurrencyByUserDefine, "gbLocalCurrencyByUserDefine");
            this.gbLocalCurrencyByUserDefine.Name = "gbLocalCurrencyByUserDefine";
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtDebtorCurrency
            // 
            resources.ApplyResources(this.chkedtDebtorCurrency, "chkedtDebtorCurrency");
            this.chkedtDebtorCurrency.Name = "chkedtDebtorCurrency";
            this.chkedtDebtorCurrency.Properties.Caption = resources.GetString("chkedtDebtorCurrency.Properties.Caption");
            this.chkedtDebtorCurrency.Properties.RadioGroupIndex = 0;
            this.chkedtDebtorCurrency.TabStop = false;
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gbGripOption);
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
            ((System.ComponentModel.ISupportInitialize)(this.gbGripOption)).EndInit();
            this.gbGripOption.ResumeLayout(false);
            this.gbGripOption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDebtorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtAgingMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMultiCurrencyByUserDefine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefineOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLocalCurrencyByUserDefine)).EndInit();
            this.gbLocalCurrencyByUserDefine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
	}
}
