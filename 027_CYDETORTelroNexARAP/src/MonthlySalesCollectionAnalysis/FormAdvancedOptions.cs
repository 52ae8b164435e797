/*
 * Edits the report criteria held by the shared form helper. Load copies the criteria into the
 * check boxes, the status combo and the area, currency and debtor-type selectors. OK writes the
 * check boxes and status back and closes the dialog. Close only closes it. The layout is compacted
 * when multi-currency is disabled, once from the constructor and again whenever the module
 * controller calls the listener registered in Load, which Dispose unregisters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    [SingleInstanceThreadForm]
    public partial class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members
        private SalesCollectionAnalysisFormHelper myFormHelper;
        private DBSetting myDBSetting;
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        #endregion

        public FormAdvancedOptions(DBSetting DBSetting, SalesCollectionAnalysisFormHelper formHelper)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Items are added in enum order, so a combo index is used directly as the enum's
            // numeric value by the casts in Load and OK.
            this.cboSalesCollectionStatus.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)));
            this.cboSalesCollectionStatus.SelectedIndex = 0;

            this.myFormHelper = formHelper;
            this.myDBSetting = DBSetting;

            // This runs before Load, so the dialog is already compacted when first shown; it reads
            // myDBSetting and myFormHelper, which is why they are assigned first.
            this.SetModuleFeatures();
        }

        #region ModuleController
        /// <summary>
        /// BeginInvoke queues the relayout onto the form's UI thread instead of running it inside
        /// the controller's notification.
        /// </summary>
        void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            base.BeginInvoke(new MethodInvoker(this.SetModuleFeatures));
        }
        #endregion

        #region For Control Events
        private void FormAdvancedOptions_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;

            this.chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
            this.cboSalesCollectionStatus.SelectedIndex = (int)myFormHelper.Criteria.SalesCancellationStatus;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;

            this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
            this.ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);

            myModuleDelegate = new TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            // The delegate is kept in a field so Dispose can remove exactly the instance added
            // here.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        /// <summary>
        /// The caller reads these criteria values after the dialog closes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.myFormHelper.Criteria.IncludeZeroBalance = this.chkedtZeroBalance.Checked;
            this.myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            this.myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            this.myFormHelper.Criteria.SalesCancellationStatus = (CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption)this.cboSalesCollectionStatus.SelectedIndex;
            this.myFormHelper.Criteria.ShowInLocalCurrency = this.chkedtShowLocalCurrency.Checked;
            this.Close();

        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only the currency-code panel height is accumulated in reduceHeight. For example, with
        /// multi-currency off and a 30-pixel panel, the status panel moves up 30, the filter group
        /// shrinks by 30, and the other-options group moves up 30 and also shrinks by the height of
        /// the local-currency panel. With multi-currency on, reduceHeight stays 0 and only the form
        /// height and button positions are recomputed.
        /// </summary>
        private void SetModuleFeatures()
        {
            int reduceHeight = 0;

            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                panCurrencyCode.Visible = false;
                reduceHeight += panCurrencyCode.Size.Height;
                myFormHelper.Criteria.CurrencyVisible = false;
                panStatus.Location = new Point(panStatus.Location.X, panStatus.Location.Y - reduceHeight);

                panCurrency.Visible = false;
                groupBoxOtherOptions.Size = new Size(groupBoxOtherOptions.Size.Width, groupBoxOtherOptions.Size.Height - panCurrency.Size.Height);
            }

            groupBoxFilterOptions.Size = new Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - reduceHeight);
            this.groupBoxOtherOptions.Location = new Point(this.groupBoxOtherOptions.Location.X, this.groupBoxOtherOptions.Location.Y - reduceHeight);

            // Form height is a scaled 80-pixel allowance plus both group heights; the buttons sit
            // a scaled 15 pixels below the two groups.
            this.Size = new Size(this.Width, CalcNewY(80) + this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height);
            this.sbtnOK.Location = new Point(this.sbtnOK.Location.X, this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height + CalcNewY(15));
            this.sBtnClose.Location = new Point(this.sBtnClose.Location.X, this.groupBoxFilterOptions.Height + this.groupBoxOtherOptions.Height + CalcNewY(15));
        }
        #endregion

        /// <summary>
        /// This writes ShowGroupCompany to the criteria at once, so Close does not undo it.
        /// Sub-company can only stay checked while group company is checked; unchecking group
        /// company disables and clears it.
        /// </summary>
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;

            if (chkedtShowGroupCompany.Checked)
                this.chkedtShowSubCompany.Enabled = true;
            else
            {
                this.chkedtShowSubCompany.Enabled = false;
                this.chkedtShowSubCompany.Checked = false;
            }
        }

        /// <summary>
        /// Scales a value laid out at 96 DPI by AutoScaleDimensions.Height; at 120 a value of 15
        /// becomes 120 * 15 / 96 = 18.75, rounded to 19, and at 96 it is unchanged.
        /// </summary>
        private int CalcNewY(int y)
        {
            return (CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96)));
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed first, so the controller stops queuing relayouts onto this
            // form.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
