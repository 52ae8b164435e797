/*
 * Edits the advanced criteria of a debtor aging report grouped by agent. The constructor binds the
 * four filter selectors to the filter objects held in the helper's Criteria. On load, the other
 * Criteria values are copied into the controls. The caller then reads the user's choices back
 * through the read-only properties and DialogUC. Module licensing decides whether the
 * multi-currency controls are shown and how tall the groups and the form are. A listener
 * registered with the module controller re-runs that layout when the module state changes, and
 * Dispose unregisters it.
 */
#region Using directives

using System;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;

#endregion

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Source of the starting values; its Criteria filter objects are passed to the selectors,
        /// which then work on those same objects.
        /// </summary>
        private DebtorAgingByAgentHelper myARAgingHelper;
        /// <summary>
        /// Kept in a field so the same delegate instance can be passed to RemoveListener in
        /// Dispose.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;

        #region UCs
        /// <summary>
        /// Local-currency control of the calling form; InitializeSettings copies its data source
        /// into ucLocalCurrency1.
        /// </summary>
        private Inquiry.UserControls.UCLocalCurrency myFormUC;
        public Inquiry.UserControls.UCLocalCurrency FormUC
        {
            set { myFormUC = value; }
        }

        /// <summary>
        /// The dialog's own local-currency control, exposed so the caller can read the choices made
        /// here.
        /// </summary>
        public Inquiry.UserControls.UCLocalCurrency DialogUC
        {
            get { return this.ucLocalCurrency1; }
        }
        #endregion

        #region Public Properties
        public bool ShowGroupCompany
        {
            get
            {
                return this.chkedtShowGroupCompany.Checked;
            }
        }

        public bool ShowSubCompany
        {
            get
            {
                return this.chkedtShowSubCompany.Checked;
            }
        }

        public bool ShowMultiCurrencyByUserDefine
        {
            get
            {
                return this.chkedtMultiCurrencyByUserDefine.Checked;
            }
        }

        public bool ShowDebtorCurrency
        {
            get
            {
                return this.chkedtShowDebtorCurrency.Checked;
            }
        }

        public bool ShowLocalCurrency
        {
            get
            {
                return this.chkedtShowLocalCurrency.Checked;
            }
        }

        /// <summary>
        /// Checks run in priority order: debtor currency, then local currency by document. Both
        /// user-defined boxes fall through to LocalCurrencyByUserDefine, so
        /// ShowMultiCurrencyByUserDefine is needed to tell them apart.
        /// </summary>
        public Report.MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            get
            {
                if (this.chkedtDebtorCurrency.Checked == true)
                    return TelroNex.ARAP.Report.MultiCurrencyMethod.DebtorCurrency;
                else if (chkedtLocalCurrencyByDoc.Checked == true)
                    return TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDoc;
                else
                    return TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByUserDefine;
            }
        }

        public bool IncludeZeroBalance
        {
            get
            {
                return this.chkedtZeroBalance.Checked;
            }
        }

        /// <summary>
        /// InitializeSettings selects the item whose text equals Criteria.AgingMonth, so the combo
        /// items must be plain integer strings for this round trip to work.
        /// </summary>
        public int AgingMonths
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt32(this.cbedtAgingMonths.SelectedItem);
            }
        }
        #endregion

        public FormAdvOptions(CYDETOR.Data.DBSetting dbSetting, DebtorAgingByAgentHelper aFormHelper,
            TelroNex.Inquiry.UserControls.UCLocalCurrency aUCLocalCurrency)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            this.myARAgingHelper = aFormHelper;
            this.myFormUC = aUCLocalCurrency;

            // Each selector receives the Criteria filter object itself; ApplyFilter in
            // InitializeSettings later shows its current values.
            this.ucSalesAgentSelector1.Initialize(myDBSetting, this.myARAgingHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, this.myARAgingHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, this.myARAgingHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, this.myARAgingHelper.Criteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
            this.ucLocalCurrency1.IsSaveSetting = false;

            this.Icon = Application.Icon;

            this.myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            // Registers for module changes; without the matching RemoveListener in Dispose, the
            // controller would keep calling into a disposed form.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
        }

        #region Private Method
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the saved criteria into the controls. The currency method sets all four
        /// radio-grouped boxes explicitly. DebtorCurrency and LocalCurrencyByDoc come straight from
        /// the method; any other method picks the multi-currency or the only user-defined box from
        /// ShowMultiCurrencyByUserDefine.
        /// </summary>
        private void InitializeSettings()
        {
            ucSalesAgentSelector1.ApplyFilter(this.myARAgingHelper.Criteria.SalesAgentFilter);
            ucAreaSelector1.ApplyFilter(this.myARAgingHelper.Criteria.AreaFilter);
            ucCurrencySelector1.ApplyFilter(this.myARAgingHelper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.ApplyFilter(this.myARAgingHelper.Criteria.DebtorTypeFilter);
            ucLocalCurrency1.ResetDataSource(this.myFormUC);

            this.chkedtShowGroupCompany.Checked = myARAgingHelper.Criteria.ShowGroupCompany;
            if (myARAgingHelper.Criteria.ShowMultiCurrencyMethod ==
                TelroNex.ARAP.Report.MultiCurrencyMethod.DebtorCurrency)
            {
                this.chkedtDebtorCurrency.Checked = true;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            else if (myARAgingHelper.Criteria.ShowMultiCurrencyMethod ==
                TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDoc)
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = true;
            }
            else if (myARAgingHelper.Criteria.ShowMultiCurrencyByUserDefine == true)
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = false;
                this.chkedtMultiCurrencyByUserDefine.Checked = true;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            else
            {
                this.chkedtDebtorCurrency.Checked = false;
                this.chkedtLocalCurrencyByUserDefineOnly.Checked = true;
                this.chkedtMultiCurrencyByUserDefine.Checked = false;
                this.chkedtLocalCurrencyByDoc.Checked = false;
            }
            this.chkedtShowSubCompany.Checked = myARAgingHelper.Criteria.ShowSubCompany;
            this.chkedtZeroBalance.Checked = myARAgingHelper.Criteria.IncludeZeroBalance;
            // If the saved month text is not among the items, IndexOf returns -1 and the combo is
            // left with no selection.
            this.cbedtAgingMonths.SelectedIndex =
                this.cbedtAgingMonths.Properties.Items.IndexOf(myARAgingHelper.Criteria.AgingMonth.ToString());
            this.chkedtShowDebtorCurrency.Checked = myARAgingHelper.Criteria.ShowDebtorCurrency;
            this.chkedtShowLocalCurrency.Checked = myARAgingHelper.Criteria.ShowLocalCurrency;

            this.ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            this.ucSalesAgentSelector1.RefreshLookupEditBuilder();
            this.ucAreaSelector1.RefreshLookupEditBuilder();

            // The currency lookups are refreshed only when the multi-currency module is enabled;
            // otherwise those controls are hidden by SetModuleFeature.
            if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true)
            {
                this.ucCurrencySelector1.RefreshLookupEditBuilder();
                this.ucLocalCurrency1.RefreshUC();
            }
        }

        /// <summary>
        /// SetModuleFeature runs first so the visibility and sizes are set before the values are
        /// loaded. EnableOthersGroup runs last so the sub-company box and the local-currency
        /// control match the loaded check states.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            SetModuleFeature();
            InitializeSettings();
            // Runs again so the saved criteria cannot override the currency method forced
            // without multi-currency.
            SetModuleFeature();
            EnableOthersGroup();
        }

        /// <summary>
        /// The controller may call this from another thread. Once the window handle exists, the
        /// layout work is marshalled to the UI thread with BeginInvoke. Before that, no handle
        /// exists for BeginInvoke, so the work runs directly.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            if (this.Created == true)
                this.BeginInvoke(new MethodInvoker(SetModuleFeature));
            else
                SetModuleFeature();
        }

        /// <summary>
        /// Shows or hides every currency-related control from the MultiCurrency licence. It then
        /// shrinks each group to end just below its last visible control, stacks the lower groups
        /// under the filter group and sizes the form to fit. Layout is suspended for the whole
        /// pass.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController module = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.SuspendLayout();

            lblCurrency.Visible = module.MultiCurrency.Enable;
            ucCurrencySelector1.Visible = module.MultiCurrency.Enable;

            chkedtDebtorCurrency.Visible = module.MultiCurrency.Enable;
            chkedtLocalCurrencyByDoc.Visible = module.MultiCurrency.Enable;
            gbLocalCurrencyByUserDefine.Visible = module.MultiCurrency.Enable;
            chkedtShowDebtorCurrency.Visible = module.MultiCurrency.Enable;
            chkedtShowLocalCurrency.Visible = module.MultiCurrency.Enable;

            //not support multicurrency
            if (module.MultiCurrency.Enable == false)
            {
                this.myARAgingHelper.Criteria.CurrencyFilter.Type = SearchFilter.FilterType.All;
                // Without multi-currency, the currency filter is widened to All and the
                // debtor-currency method is forced, since the controls that could change them are
                // hidden.
                chkedtDebtorCurrency.Checked = true;

                // The filter group ends at the debtor type selector when the currency selector is
                // hidden. For example, with Top 60 and Height 24 at 96 DPI, the height becomes 60
                // + 24 + 6 = 90.
                this.gbFilter.Height =
                    this.ucDebtorTypeSelector1.Top + this.ucDebtorTypeSelector1.Height + CalcNewY(6);

                this.gbOther.Height =
                    this.chkedtShowSubCompany.Top + this.chkedtShowSubCompany.Height + CalcNewY(6);
            }
            else
            {
                this.gbFilter.Height =
                    this.ucCurrencySelector1.Top + this.ucCurrencySelector1.Height + CalcNewY(6);

                this.gbOther.Height =
                    this.gbLocalCurrencyByUserDefine.Top + this.gbLocalCurrencyByUserDefine.Height + CalcNewY(6);
            }

            // gbOther and gbGripOption sit side by side on the same row, 4 scaled pixels below the
            // filter group.
            int yPos = this.gbFilter.Top + this.gbFilter.Height + CalcNewY(4);
            this.gbOther.Location = new System.Drawing.Point(this.gbOther.Location.X, yPos);
            this.gbGripOption.Location = new System.Drawing.Point(this.gbGripOption.Location.X, yPos);

            // The form height is measured from gbOther only, plus the bottom button panel and a
            // 30-pixel scaled margin.
            this.Height = this.gbOther.Top + this.gbOther.Height + this.pnBottom.Height + CalcNewY(30);

            this.ResumeLayout();
        }

        /// <summary>
        /// Sub-company is usable only with group company; when it is disabled it is also unchecked,
        /// so ShowSubCompany cannot stay true. The local-currency control shows for either
        /// user-defined currency method.
        /// </summary>
        private void EnableOthersGroup()
        {
            if (this.chkedtShowGroupCompany.Checked == true)
                chkedtShowSubCompany.Enabled = true;
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }

            if (chkedtLocalCurrencyByUserDefineOnly.Checked == true ||
                chkedtMultiCurrencyByUserDefine.Checked == true)
            {
                this.ucLocalCurrency1.Visible = true;
            }
            else
                this.ucLocalCurrency1.Visible = false;
        }
        #endregion

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }
        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, EventArgs e)
        {
            EnableOthersGroup();
        }

        /// <summary>
        /// Converts an offset designed at 96 DPI to the current scale. For example, with
        /// AutoScaleDimensions.Height 120, 6 becomes Math.Round(7.5) = 8, and with 144 it becomes
        /// 9.
        /// </summary>
        private int CalcNewY(int y)
        {
            return Convert.ToInt32(Math.Round(y * this.AutoScaleDimensions.Height / 96.0f));
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed before the base disposal so the controller drops its
            // reference to this form.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
