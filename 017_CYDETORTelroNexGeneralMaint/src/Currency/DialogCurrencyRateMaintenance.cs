/*
 * A dialog for editing one currency-rate record. The constructor binds the two date editors and
 * the two rate editors to columns of the entity's CurrRateTable, applies date and rate formatting,
 * and hides the user-defined-field tab control when it gets no pages. Changes to the dates and the
 * buy rate set a modified flag, which the Cancel handler checks before asking whether to discard
 * changes. OK commits the pending binding edit, then checks buy rate, sell rate, from date, to
 * date and date order in that sequence. It stops at the first failure and keeps the dialog open,
 * and saves the entity only when every check passes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.Currency
{
    public partial class DialogCurrencyRateMaintenance : DevExpress.XtraEditors.XtraForm
    {
        private CurrRateEntity myCurrRateEntity;
        /// <summary>
        /// The rate and date fields are filled by the OK handler as each check passes, so before OK
        /// their getters return default values.
        /// </summary>
        private decimal myBankBuyRate;
        private decimal myBankSellRate;
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// The Load handler resets this flag, so values the caller pushes through the setters
        /// before showing the form do not count as user changes.
        /// </summary>
        private bool myIsModified;

        protected Settings.DecimalSetting myDecimalSetting;

        public DialogCurrencyRateMaintenance(CurrRateEntity currRateEntity)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            this.myCurrRateEntity = currRateEntity;
            // The decimal settings come from the entity's DBSetting, so currRateEntity and its
            // Command must be non-null.
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(currRateEntity.Command.DBSetting);
            BindingData();
            XtraUtils.FormControlUtil util = new TelroNex.XtraUtils.FormControlUtil(myCurrRateEntity.Command.DBSetting);
            util.SetupRepositoryItem(datedtFromDate.Properties, "Date");
            util.SetupRepositoryItem(datedtToDate.Properties, "Date");
            util.SetupRepositoryItem(txtBankBuyRate.Properties, "CurrencyRate");
            util.SetupRepositoryItem(txtBankSellRate.Properties, "CurrencyRate");
            util.InitControls(this);
		}

        /// <summary>
        /// Write-only. It swaps the entity that Save uses without rebinding, so the editors stay
        /// bound to the table of the entity passed to the constructor.
        /// </summary>
        public CurrRateEntity CurrRateEntity
        {
            set
            {
                this.myCurrRateEntity = value;
            }
        }
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            // The time part is dropped through value.Date. The getter still returns the value
            // captured at OK time, not this one.
            set
            {
                this.datedtFromDate.EditValue = value.Date;
            }
        }

        public DateTime ToDate
        {
            get
            {
                return myToDate;
            }
            set
            {
                this.datedtToDate.EditValue = value.Date;
            }
        }

        public decimal BankBuyRate
        {
            get
            {
                return myBankBuyRate;
            }
            set
            {
                this.txtBankBuyRate.EditValue = value;
            }
        }

        public decimal BankSellRate
        {
            get
            {
                return myBankSellRate;
            }
            set
            {
                this.txtBankSellRate.EditValue = value;
            }
        }

        private void DialogCurrencyRateMaintenance_Load(object sender, EventArgs e)
        {
            myIsModified = false;
        }

        private void myOKButton_Click(object sender, EventArgs e)
        {
            // All four editors bind to the same table, so this one commit pushes every pending
            // editor value into the bound row before validation and Save.
            this.EndCurrentEdit();

            try
            {
                // decimal.Parse throws on empty or non-numeric text, which the catch reports as a
                // type error. Parsed values of zero or less get their own message. For example,
                // "abc" gives the type error and "0" gives the invalid-value error.
                decimal value = decimal.Parse(txtBankBuyRate.Text);
                if (value <= 0m)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidBuyValue));
                    txtBankBuyRate.SelectAll();
                    txtBankBuyRate.Focus();
                    // The designer presets OK's DialogResult, so each failure must reset it to
                    // None to keep the dialog open.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // Only the field gets the rounded value. The bound row keeps what the editor
                // holds.
                myBankBuyRate = myDecimalSetting.RoundCurrencyRate(value);
            }
            catch
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidBuyValueType));
                txtBankBuyRate.SelectAll();
                txtBankBuyRate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            try
            {
                decimal value = decimal.Parse(txtBankSellRate.Text);
                if (value <= 0m)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidSellValue));
                    txtBankSellRate.SelectAll();
                    txtBankSellRate.Focus();
                    this.DialogResult = DialogResult.None;
                    return;
                }
                myBankSellRate = myDecimalSetting.RoundCurrencyRate(value);
            }
            catch
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidSellValueType));
                txtBankSellRate.SelectAll();
                txtBankSellRate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (this.datedtFromDate.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidFromDate));
                this.datedtFromDate.SelectAll();
                this.datedtFromDate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            myFromDate = CYDETOR.Data.Convert.ToDateTime(this.datedtFromDate.EditValue);

            if (this.datedtToDate.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidToDate));
                this.datedtToDate.SelectAll();
                this.datedtToDate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            myToDate = CYDETOR.Data.Convert.ToDateTime(this.datedtToDate.EditValue);

            // Equal dates pass, so a range of one day is allowed.
            if (myToDate < myFromDate)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.CurrencyMaint_InvalidFromToDate));
                this.datedtToDate.SelectAll();
                this.datedtToDate.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            if (!Save())
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void myCancelButton_Click(object sender, EventArgs e)
        {
            // Cancel's DialogResult is preset. The dialog stays open only when there are changes
            // and the user declines to discard them.
            if (this.myIsModified && !AppMessage.ShowConfirmCancelChangesMessage())
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Shared by both date editors and the buy-rate editor.
        /// </summary>
        private void datedtFromDate_EditValueChanged(object sender, EventArgs e)
        {
            myIsModified = true;
        }

        private void EndCurrentEdit()
        {
            this.txtBankBuyRate.BindingManager.EndCurrentEdit();
        }

        private bool Save()
        {
            try
            {
                // Only AppException is caught and shown. Any other exception propagates to the
                // caller of the OK handler.
                this.myCurrRateEntity.Save();
                return true;
            }
            catch (AppException exp)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(exp.Message);
                return false;
            }
        }

        private void BindingData()
        {
            DataTable dt = myCurrRateEntity.CurrRateTable;

            // Clearing before Add lets this method run again without WinForms rejecting a second
            // binding to EditValue.
            this.datedtFromDate.DataBindings.Clear();
            this.datedtFromDate.DataBindings.Add("EditValue", dt, "FromDate");

            this.datedtToDate.DataBindings.Clear();
            this.datedtToDate.DataBindings.Add("EditValue", dt, "ToDate");

		    this.txtBankBuyRate.DataBindings.Clear();
            this.txtBankBuyRate.DataBindings.Add("EditValue", dt, "BankBuyRate");

            this.txtBankSellRate.DataBindings.Clear();
            this.txtBankSellRate.DataBindings.Add("EditValue", dt, "BankSellRate");

            UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myCurrRateEntity.Command.DBSetting);
            // Pages are built for the "CurrRate" table. With none, the tab control is hidden and
            // the form shrinks by its height to drop the empty space.
            udfUtil.SetupTabControl(this.xtraTabControl1, "CurrRate", dt);
            if (this.xtraTabControl1.TabPages.Count == 0)
            {
                this.xtraTabControl1.Visible = false;
                this.Height = this.Height - this.xtraTabControl1.Height;
            }
        }
    }
}
