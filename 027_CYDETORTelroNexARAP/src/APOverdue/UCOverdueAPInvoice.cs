/*
 * Shows creditors in a master grid, with overdue-letter and post-dated-cheque detail levels below
 * each one, bound to the helper's creditor table. Initialize must run before Inquiry: it builds
 * the helper from the database setting, resets the criteria, sets field formats and applies the
 * multi-currency licence. On the first call only, it also attaches layout handling and row
 * striping. Inquiry runs the helper's query for the criteria report date, rebinds the grid and
 * shows or hides the local-currency columns.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex;
namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    public partial class UCOverdueAPInvoice : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds the criteria and result tables; null until Initialize assigns it, so FormHelper
        /// and Inquiry depend on that call.
        /// </summary>
        private APOverdueLetterFormHelper myFormHelper;
        public APOverdueLetterFormHelper FormHelper
        {
            get { return myFormHelper; }
        }

        private DBSetting myDBSetting;
        /// <summary>
        /// Keeps layout and appearance setup to one run per instance, while the helper and criteria
        /// are rebuilt on every Initialize.
        /// </summary>
        private bool myHasInitializeGridLayout = false;

        #region AP APInvoice Listing
        public UCOverdueAPInvoice()
        {
            InitializeComponent();
        }
        
        public void Initialize(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myFormHelper = APOverdueLetterFormHelper.Create(myDBSetting);
            
            CriteriaInitialize();
            InitializeFormControl();
            this.SetModuleFeatures();

            if (!this.myHasInitializeGridLayout)
            {
                // Layout customization is set up for the creditor and overdue-letter views; the
                // post-dated cheque view only gets row striping.
                CustomizeGridLayout layout1 = new CustomizeGridLayout(myDBSetting, Name, gvCreditor);
                CustomizeGridLayout layout2 = new CustomizeGridLayout(myDBSetting, Name, gvOverdueLetter);

                CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvCreditor);
                GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPostDatedCheque);
                GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvOverdueLetter);
                myHasInitializeGridLayout = true;
            }

        }
        public void CriteriaInitialize()
        {
            // Defaults: today's report date, first sort option, post-dated cheques shown, amounts
            // not converted to local currency.
            myFormHelper.Criteria.ReportDate = DateTime.Today;
            myFormHelper.Criteria.SortBy = 0;
            myFormHelper.Criteria.DetailSortBy = 0;
            myFormHelper.Criteria.ShowGroupCompany = false;
            myFormHelper.Criteria.ShowSubCompany = false;
            myFormHelper.Criteria.ShowPostDatedCheque = true;
            myFormHelper.Criteria.ShowInLocalCurrency = false;
            myFormHelper.Criteria.showCriteriaInReport = false;

        }
        
        private void InitializeFormControl()
        {
            // Registers Date or Currency formatting by field name, then applies it to the controls
            // inside this control.
            FormControlUtil util = new FormControlUtil(myDBSetting, false);
            util.AddField("DocDate", "Date");
            util.AddField("AmountDue", "Currency");
            util.AddField("LocalCurrencyAmountDue", "Currency");
            util.AddField("LocalTotalAmountDue", "Currency");
            util.AddField("TotalAmountDue", "Currency");
            util.AddField("PaymentAmt", "Currency");
            util.AddField("Balance", "Currency");
            util.AddField("DueDate", "Date");
            util.InitControls(this);
        }
        public void Inquiry(DataTable LocalCurrencyTable)
        {
            APOverdueLetterFormHelper helper = myFormHelper;
            // Query results are read back from the helper's dtblCreditor after the call.
            helper.Inquire(helper.Criteria.ReportDate, LocalCurrencyTable);
            gctrReport.DataSource = helper.dtblCreditor;
            // The converted amount column shows only when the helper reports a conversion; index 8
            // places it after the purchase agent column in the detail view's column order.
            if (!helper.GotCurrencyConvert)
            {
                gridColLocalCurrencyAmountDue.Visible = false;
            }
            else
            {
                gridColLocalCurrencyAmountDue.Visible = true;
                gridColLocalCurrencyAmountDue.VisibleIndex = 8;               
            }



            if (myFormHelper.Criteria.ShowInLocalCurrency)
            {
                // An already visible column keeps wherever the user put it; only a hidden one is
                // placed at index 4.
                if (!colLocalCurrencyTotalAmountDue.Visible)
                {
                    colLocalCurrencyTotalAmountDue.VisibleIndex = 4;
                    colLocalCurrencyTotalAmountDue.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
            else
            {
                colLocalCurrencyTotalAmountDue.Visible = false;
                colLocalCurrencyTotalAmountDue.OptionsColumn.ShowInCustomizationForm = false;
            }



            // Sorts by creditor code, bound to field AccNo, ascending on every inquiry.
            this.colCreditorCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        
        private void SetModuleFeatures()
        {
            // Without the multi-currency module, the currency column is hidden and the criteria
            // flag cleared; the early return keeps it from being set back to true.
            if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.colCurrencyCode.Visible = false;
                this.myFormHelper.Criteria.CurrencyVisible = false;
                return;
            }
            
            this.myFormHelper.Criteria.CurrencyVisible = true;
        }
        #endregion
    }
}
