/*
 * Shows tax amounts collected through payments for a chosen debtor selection and date range in a
 * read-only grid, and lets the user drill into the documents behind each row. The constructor
 * loads the settings, creates the form helper and sets the default range, and Load then hands the
 * helper's debtor filter to the selector. An inquiry checks the dates, has the helper fill its
 * table, binds that table to the grid, and shows the currency columns only when some row is not in
 * the local currency. Closing saves the helper's settings once and then drops the helper.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GL.TaxPaymentCollection
{
    [SingleInstanceThreadForm]
    public partial class FormTaxPaymentCollection : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        protected Settings.DecimalSetting myDecimalSetting;
        protected Settings.GeneralSetting myGeneralSetting;
        protected Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Holds the inquiry criteria and the result table; it is null after the form has closed.
        /// </summary>
        private TaxPaymentCollectionFormHelper myFormHelper;

        /// <summary>
        /// Aliases of dateEditFrom and dateEditTo, assigned in InitializeUserControls. Validation
        /// reads these, while Inquire receives the designer editors, which are the same objects.
        /// </summary>
        private DateEdit myFromDate;
        private DateEdit myToDate;

        /// <summary>
        /// Records whether the last press on the grid view was the left button, so the double-click
        /// handler can ignore other buttons.
        /// </summary>
        private MouseDownHelper myMouseDownHelper;

        public FormTaxPaymentCollection(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myFormHelper = TaxPaymentCollectionFormHelper.Create(myDBSetting);

            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvTaxPaymentCollection);

            // The default range runs from the first of the current month to today. On the 20th,
            // for example, From is the 1st and To is the 20th.
            DateTime now = DateTime.Today;
            DateTime firstDay = new DateTime(now.Year, now.Month, 1);
			
			dateEditFrom.DateTime = firstDay;
            dateEditTo.DateTime = now;

			InitializeUserControls();
            InitializeFormControl();
            
            new CustomizeGridLayout(myDBSetting, this.Name, gvTaxPaymentCollection);
            TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvTaxPaymentCollection);

			Help.HelpProvider.SetHelpTopic(panelHeader1, "How_does_gst_work.htm");

            // Logs the opening of the window under the login user id, with no document attached.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(TaxPaymentCollectionStringId.OpenedTaxPaymentCollectionWindow, myUserAuthentication.LoginUserID), "");			
		}

        private void InitializeUserControls()
        {
            myFromDate = dateEditFrom;
            myToDate = dateEditTo;
        }

        private void InitializeFormControl()
        {
            // Registers a display kind for each field name, and InitControls then applies them to
            // this form's controls. A field left out of this list gets no format from this call.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            
            formControlUtil.AddField("PaymentDocDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxDate", "Date");
            formControlUtil.AddField("GainLossDate", "Date");
            formControlUtil.AddField("KnockOffAmt", "Currency");

            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("LocalTaxableAmt", "Currency");
            formControlUtil.AddField("CollectedLocalTaxableAmt", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("CollectedLocalTax", "Currency");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("LocalTotal", "Currency");
            formControlUtil.AddField("CollectedLocalTotal", "Currency");
            formControlUtil.AddField("TaxRate", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("LocalPaymentAmt", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("UnappliedAmt", "Currency");
            formControlUtil.AddField("RCHQAmt", "Currency");
            formControlUtil.AddField("KnockOffAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("RefundRCHQAmt", "Currency");
            formControlUtil.AddField("TransferedAmt", "Currency");
            
            formControlUtil.InitControls(this);
        }
        
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor lastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            
            // The From date may not be earlier than the fiscal data start date. An earlier value
            // is replaced with that start date before returning, so a second press of Inquiry can
            // go ahead.
            DateTime startDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            if (myFromDate.DateTime < startDate)
            {
                AppMessage.ShowErrorMessage(
                    this,
                    Localizer.GetString(TaxPaymentCollectionStringId.ErrorMessage_DataRangeIncorrect_MustEqualOrLarger, startDate.ToLongDateString()));
                myFromDate.DateTime = startDate;
                myFromDate.Focus();
                return;
            }
            else if (myFromDate.DateTime > myToDate.DateTime)
            {
                AppMessage.ShowErrorMessage(
                    this,
                    Localizer.GetString(TaxPaymentCollectionStringId.ErrorMessage_DataRangeIncorrect_MustLarger));
                myFromDate.Focus();
                return;
            }

            // Fills myFormHelper.dtblTaxPaymentCollection, which is then bound directly as the
            // grid's data source.
            myFormHelper.Inquire(dateEditFrom, dateEditTo);

            gctrTaxPaymentCollection.DataSource = myFormHelper.dtblTaxPaymentCollection;
            
            // Counts the rows whose CurrencyCode differs from the local currency code. With three
            // rows, one of them foreign, the count is 1 and both currency columns are shown; with
            // none, they are hidden. A DBNull CurrencyCode is not equal to the code string, so
            // such a row also counts as foreign.
            int foreignCurrency = 0;
            foreach (DataRow row in myFormHelper.dtblTaxPaymentCollection.Rows)
            {
                if (!row["CurrencyCode"].Equals(myGeneralSetting.LocalCurrencyCode))
                {
                    foreignCurrency++;
                }
            }
            
            if (foreignCurrency > 0)
            {
                // The visibility of CurrencyCode decides the change for both columns, so the pair
                // is shown or hidden together.
                if (!gvTaxPaymentCollection.Columns["CurrencyCode"].Visible)
                {
                    gvTaxPaymentCollection.Columns["CurrencyCode"].Visible = true;
                    gvTaxPaymentCollection.Columns["CurrencyRate"].Visible = true;
                }
            }
            else
            {
                if (gvTaxPaymentCollection.Columns["CurrencyCode"].Visible)
                {
                    gvTaxPaymentCollection.Columns["CurrencyCode"].Visible = false;
                    gvTaxPaymentCollection.Columns["CurrencyRate"].Visible = false;
                }
            }
            
            gctrTaxPaymentCollection.ForceInitialize();
            
            // Logs the inquiry with the criteria's readable text, so the activity entry records
            // which filter was used.
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(TaxPaymentCollectionStringId.InquiredTaxPaymentCollection, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            Cursor.Current = lastCursor;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormTaxPaymentCollection_Load(object sender, EventArgs e)
        {
            // Runs on Load, after the constructor has created the helper, and passes the selector
            // the DebtorFilter held by the helper's criteria.
            ucDebtorSelector.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);
        }

        private void FormTaxPaymentCollection_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so F9 reaches this handler whichever control has
            // focus. It does nothing while the Inquiry button is disabled.
            if (e.KeyCode == Keys.F9 && sbtnInquiry.Enabled)
            {
                sbtnInquiry.PerformClick();
            }
        }

        private void FormTaxPaymentCollection_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Settings are saved once. Any failure while saving is swallowed so the close still
            // completes, and the helper is then set to null.
            if (myFormHelper != null)
            {
                try
                {
                    myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        private void gvTaxPaymentCollection_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click on a data row, made by a user who holds the
            // SYS_BHV_DRILLDOWN right, opens a document.
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;
            
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    DataRow dataRow = gvTaxPaymentCollection.GetDataRow(gvTaxPaymentCollection.FocusedRowHandle);
                    if (dataRow != null)
                    {
                        // A double-click in one of the three payment columns opens the payment
                        // document from PaymentDocType and PaymentDocKey. Any other column opens
                        // the source document from SourceType and SourceKey.
                        if (gvTaxPaymentCollection.FocusedColumn == colPaymentDocDate2 || gvTaxPaymentCollection.FocusedColumn == colPaymentDocNo2 || gvTaxPaymentCollection.FocusedColumn == colPaymentDocType2)
                        {
                            GoToDocument(dataRow["PaymentDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dataRow["PaymentDocKey"]));
                        }
                        else
                        {
                            GoToDocument(dataRow["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dataRow["SourceKey"]));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens a document through DocumentDispatcher, using the type string and key read from the
        /// clicked row.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }
    }
}
