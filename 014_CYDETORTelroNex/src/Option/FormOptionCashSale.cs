/*
 * Loads the cash sale option settings from the database registry into a panel of editors, tracks
 * whether the user changes them, and writes them back on request. The constructor binds the debtor
 * lookup; LoadData fills the editors once; SaveData writes every setting back, and only if an edit
 * was seen. Every editor's change event is routed to Modified, so loading values also trips the
 * flag and LoadData clears it afterwards. A host reaches the editors through OptionPanel.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Option {
    public partial class FormOptionCashSale : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by Modified and cleared after the first load; SaveData checks it.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData read the registry only on its first call, so later calls keep the user's
        /// unsaved edits.
        /// </summary>
        private bool myLoaded = false;

        public FormOptionCashSale(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;

            LookupEditBuilderEx editbuilder;
            // The cast throws if the debtor builder is not a LookupEditBuilderEx.
            editbuilder = (LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder;
            editbuilder.BuildLookupEdit(luDefaultDebtorCode.Properties, myDBSetting);
            // Lets the default debtor code be cleared to no value.
            luDefaultDebtorCode.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
        }

        public bool IsValid {
            get { return true; }
        }

        public bool IsModified {
            get { return myModified; }
        }

        public void LoadData() {
            if (!myLoaded) {
                //Load Data From Here
                LoadCashSale();

                myLoaded = true;
                // Assigning the loaded values raised the change events, so the flag is reset to
                // show nothing has been edited yet.
                myModified = false;
            }
        }

        public void SaveData() {
            if (myModified) {
                //Save Data From Here
                SaveCashSale();
            }
        }

        public Panel OptionPanel {
            get { return pnlMisc; }
        }

        private void LoadCashSale() {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            luDefaultDebtorCode.EditValue = registry.GetString(new RegistryID.CashSale.DefaultDebtorCodeInCashSale());
            ckEdtShowBigNetTotal.Checked = registry.GetBoolean(new RegistryID.CashSale.ShowBigNetTotal());
            ckEdtAllowCreditSales.Checked = registry.GetBoolean(new RegistryID.CashSale.AllowCreditSale());
            ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Checked = registry.GetBoolean(new RegistryID.CashSale.AlwaysFocusOnFirstControlInCreditCardPaymentWindow());
            ckEdtCheckCreditControlInCashSale.Checked = registry.GetBoolean(new RegistryID.CashSale.CheckCreditControlInCashSale());
            // This setting lives under the Misc registry group, unlike the others.
            ckEdtUseStandardSellingPrice2.Checked = registry.GetBoolean(new RegistryID.Misc.UsePrice2InCashSale());
        }

        private void SaveCashSale() {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            // Writes the lookup's displayed Text, not its EditValue.
            registry.SetValue(new RegistryID.CashSale.DefaultDebtorCodeInCashSale() { NewValue = luDefaultDebtorCode.Text });
            registry.SetValue(new RegistryID.CashSale.ShowBigNetTotal() { NewValue = ckEdtShowBigNetTotal.Checked });
            registry.SetValue(new RegistryID.CashSale.AllowCreditSale() { NewValue = ckEdtAllowCreditSales.Checked });
            registry.SetValue(new RegistryID.CashSale.AlwaysFocusOnFirstControlInCreditCardPaymentWindow() { NewValue = ckEdtAlwaysFocusOnFirstControlInCreditCardPaymentWindow.Checked });
            registry.SetValue(new RegistryID.CashSale.CheckCreditControlInCashSale() { NewValue = ckEdtCheckCreditControlInCashSale.Checked });
            registry.SetValue(new RegistryID.Misc.UsePrice2InCashSale() { NewValue = ckEdtUseStandardSellingPrice2.Checked });
        }

        /// <summary>
        /// Shared by every editor's change event; it only raises the flag and never clears it.
        /// </summary>
        private void Modified(object sender, EventArgs e) {
            myModified = true;
        }
    }
}
