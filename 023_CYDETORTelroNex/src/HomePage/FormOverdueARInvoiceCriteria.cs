/*
 * Lets the user edit the overdue AR invoice report criteria held in the helper's Criteria object:
 * five filters, the report date, the group, sub-company and post-dated cheque flags, and local
 * currency display. The constructor copies each Criteria filter before the selector controls are
 * given the Criteria filter objects themselves. Load copies the current Criteria values into the
 * controls. The OK handler writes the date, flags and local currency data back and sets
 * myIsChange. Closing without OK puts the copied filters back into Criteria. When multi-currency
 * is off, the currency controls are hidden and the dialog shrinks.
 */
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.ARAP.AROverdue;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.HomePage
{
    public partial class FormOverdueARInvoiceCriteria : DevExpress.XtraEditors.XtraForm
    {

        private AROverdueLetterFormHelper myFormHelper;
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by the OK handler. OnFormClosed reads it to decide whether to put the filter
        /// copies back.
        /// </summary>
        private bool myIsChange;
        /// <summary>
        /// These five copies hold the filters as they were when the dialog opened, and are restored
        /// on a close without OK.
        /// </summary>
        private Filter myDebtorFilter;
        private Filter mySalesAgentFilter;
        private Filter myAreaFilter;
        private Filter myDebtorTypeFilter;
        private Filter myCurrencyCodeFilter;

        /// <summary>
        /// True only after OK, so the caller can tell OK from any other close.
        /// </summary>
        public bool IsChange
        {
            get { return myIsChange; }
        }

        public FormOverdueARInvoiceCriteria(AROverdueLetterFormHelper formHelper, DBSetting dbSetting)
        {
            myFormHelper = formHelper;
            myDBSetting = dbSetting;
            myIsChange = false;

            InitializeComponent();

            this.AfterInitializeComponent();

            // If ShowGroupCompany is false, InitializeSettings writes an unchanged false and
            // raises no CheckedChanged. The enabled state is therefore set directly here.
            chkedtShowSubCompany.Enabled = myFormHelper.Criteria.ShowGroupCompany;
            ucLocalCurrency1.Visible = myFormHelper.Criteria.ShowInLocalCurrency;
            // The copies must be taken before InitializeUserControls hands these same filter
            // objects to the selectors.
            myDebtorFilter = myFormHelper.Criteria.DebtorFilter.Copy();
            mySalesAgentFilter = myFormHelper.Criteria.SalesAgentFilter.Copy();
            myAreaFilter = myFormHelper.Criteria.AreaFilter.Copy();
            myDebtorTypeFilter = myFormHelper.Criteria.DebtorTypeFilter.Copy();
            myCurrencyCodeFilter = myFormHelper.Criteria.CurrencyFilter.Copy();

            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            // Runs last because it subtracts the current panel heights from the already laid-out
            // group boxes.
            SetModuleFeatures(ModuleControl.GetOrCreate(myDBSetting).ModuleController);


        }

        private void InitializeFormControl()
        {
            FormControlUtil fcUtil = new FormControlUtil(myDBSetting, false);
            fcUtil.InitControls(this);
        }

        private void InitializeUserControls()
        {
            // Each selector gets the live Criteria filter, not the copy held by this form.
            this.ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
            this.ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
            this.ucLocalCurrency1.Initialize(myDBSetting, true);
        }

        private void InitializeSettings()
        {

            // Group company is set before sub company. That way the group handler cannot clear the
            // sub-company box after its saved value has been applied.
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowPostDatedCheque.Checked = myFormHelper.Criteria.ShowPostDatedCheque;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
        }

        private void SetModuleFeatures(ModuleController myController)
        {
            // With multi-currency off, both currency panels are hidden and their heights removed.
            // For example, a 200-high filter box with a 30-high currency code panel becomes 170,
            // and panelCriteria becomes 180.
            if (!myController.MultiCurrency.Enable)
            {
                panCurrencyCode.Visible = false;

                groupBoxFilterOptions.Size = new Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - panCurrencyCode.Size.Height);
                
                panCurrency.Visible = false;

                groupBoxOtherOptions.Size = new Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height - panCurrency.Size.Height);

                panelCriteria.Size = new Size(panelCriteria.Size.Width, groupBoxFilterOptions.Size.Height + 10);

                // Records for the report whether currency criteria apply.
                myFormHelper.Criteria.CurrencyVisible = false;
            }
            else
            {
                myFormHelper.Criteria.CurrencyVisible = true;
            }
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // Set before Close, so OnFormClosed keeps the edited filters instead of restoring the
            // copies.
            myIsChange = true;
            myFormHelper.Criteria.ReportDate = this.dateReportDate.DateTime;
            myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.ShowPostDatedCheque = this.chkedtShowPostDatedCheque.Checked;

            myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
            // Saves the selector's readable text, its table and the control itself. Load hands
            // that control to ResetDataSource the next time the dialog opens.
            myFormHelper.Criteria.localCurrencyInfo = ucLocalCurrency1.ReadableText;
            myFormHelper.Criteria.LocalCurrencyUC = ucLocalCurrency1;
            myFormHelper.Criteria.LocalCurrencyTable = ucLocalCurrency1.dtblCurrency;
            this.Close();
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            // OnFormClosed restores the snapshots.
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Every close without OK, by Cancel or by the window itself, puts back the filter
            // objects copied when the dialog opened. Only the filters need restoring. The date
            // and the check boxes are written to Criteria only in the OK handler.
            if (!myIsChange)
            {
                myFormHelper.Criteria.DebtorFilter = myDebtorFilter;
                myFormHelper.Criteria.SalesAgentFilter = mySalesAgentFilter;
                myFormHelper.Criteria.AreaFilter = myAreaFilter;
                myFormHelper.Criteria.DebtorTypeFilter = myDebtorTypeFilter;
                myFormHelper.Criteria.CurrencyFilter = myCurrencyCodeFilter;
            }
            base.OnFormClosed(e);
        }

        private void FormOverdueARInvoice_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;

            // Reapplies the Criteria filters to the selectors each time the form loads.
            this.ucDebtorSelector1.ApplyFilter(this.myFormHelper.Criteria.DebtorFilter);
            this.ucSalesAgentSelector1.ApplyFilter(this.myFormHelper.Criteria.SalesAgentFilter);
            this.ucAreaSelector1.ApplyFilter(this.myFormHelper.Criteria.AreaFilter);
            this.ucDebtorTypeSelector1.ApplyFilter(this.myFormHelper.Criteria.DebtorTypeFilter);
            this.ucCurrencySelector1.ApplyFilter(this.myFormHelper.Criteria.CurrencyFilter);
            // Stays null until OK has been pressed at least once, so the first opening skips
            // ResetDataSource.
            if (myFormHelper.Criteria.LocalCurrencyUC != null)
            {
                ucLocalCurrency1.ResetDataSource(myFormHelper.Criteria.LocalCurrencyUC);
            }
            // Copies the saved report date into the date editor, which InitializeSettings does not
            // do.
            this.dateReportDate.DateTime = myFormHelper.Criteria.ReportDate;
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            ucLocalCurrency1.IsSaveSetting = false;
            // Visibility depends on both the module switch and the check box. This replaces the
            // constructor's setting, which ignored multi-currency.
            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && chkedtShowLocalCurrency.Checked)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
                
        }

        #region 禁用/启用输入框

        /// <summary>
        /// Sub company is only available while group company is checked. Turning group company off
        /// also unchecks sub company, so OK cannot save ShowSubCompany without ShowGroupCompany.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowGroupCompany.Checked)
            {
                this.chkedtShowSubCompany.Enabled = true;
            }
            else
            {
                this.chkedtShowSubCompany.Checked = false;
                this.chkedtShowSubCompany.Enabled = false;
            }
        }

        #endregion

        /// <summary>
        /// Shows the local currency selector only while the box is checked. Initial visibility is
        /// also set in the constructor and in Load.
        /// </summary>
        private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtShowLocalCurrency.Checked)
            {
                ucLocalCurrency1.Visible = true;
            }
            else
            {
                ucLocalCurrency1.Visible = false;
            }
        }
    }
}
