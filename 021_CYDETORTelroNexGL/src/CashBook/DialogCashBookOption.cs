/*
 * Lets the user pick one of eight cash transaction types in a modal dialog. Each button's click
 * handler stores its type in myCashType and sets DialogResult to OK, which closes the form, and
 * the caller then reads CashType. Cancel closes the form with DialogResult.Cancel and sets no
 * type. On load, licence module flags decide whether the AR and AP deposit buttons are shown.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class DialogCashBookOption : DevExpress.XtraEditors.XtraForm
    {
        private CashTransactionType myCashType;

        /// <summary>
        /// Only meaningful when the dialog returned OK. After Cancel it still holds the field's
        /// default value.
        /// </summary>
        public CashTransactionType CashType
        {
            get { return myCashType; }
        }

        protected TelroNex.LicenseControl.ModuleControl myModuleControl;

        public DialogCashBookOption(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            // Load reads myModuleControl, so it must be set here before the form is shown.
            myModuleControl = TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);
        }

        private void btnPaymentVoucher_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.GeneralPayment;
            this.DialogResult = DialogResult.OK;
        }

        private void btnReciptVoucher_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.GeneralReceipt;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.ARPayment;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.ARDeposit;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton6_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.ARRefund;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.APPayment;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.APDeposit;
            this.DialogResult = DialogResult.OK;
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            myCashType = CashTransactionType.APRefund;
            this.DialogResult = DialogResult.OK;
        }

        private void DialogCashBookOption_Load(object sender, EventArgs e)
        {
            this.Icon = TelroNex.Application.Icon;

            // With the express edition, or with POS accounting enabled while GL is not, deposits
            // are not offered.
            if (myModuleControl.ModuleController.ExpressEdition.Has
                || (myModuleControl.ModuleController.POSAccount.Enable && !myModuleControl.ModuleController.GL.Enable))
            {
                this.sbtnNewARDeposit.Visible = false;
                this.sbtnNewAPDeposit.Visible = false;
                // Each panel loses 40 pixels of height to close the gap left by its hidden deposit
                // button.
                this.panel1.Height -= 40;
                this.panel2.Height -= 40;       
            }
        }
    }

}
