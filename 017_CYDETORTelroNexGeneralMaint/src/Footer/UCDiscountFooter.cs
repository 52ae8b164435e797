/*
 * Collects a discount account, a tax type and a "from percent" flag for a footer. Initialize must
 * run first to fill both lookups for the database and clear them. Validate then requires a
 * non-blank account, showing a localized message and focusing the account box when it is blank. It
 * fills the ref parameters only when it returns true.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    public partial class UCDiscountFooter : XtraUserControl
    {
        public UCDiscountFooter()
        {
            InitializeComponent();
        }
        public void Initialize(DBSetting dbSetting, TaxSupplyPurchase supplyPurchase)
        {
            new NormalAccountLookupEditBuilder().BuildLookupEdit(luedtAcc.Properties, dbSetting);
            luedtAcc.EditValue = null;
            // The tax-type list is built for the given supply or purchase side.
            new TaxTypeLookupEditBuilder(supplyPurchase).BuildLookupEdit(luedtTaxType.Properties, dbSetting);
            luedtTaxType.EditValue = null;
        }

        public bool Validate(ref string discountAccount, ref object taxType, ref bool paramFromPercent)
        {
            // The check reads the displayed text rather than EditValue, so a value of only spaces
            // counts as empty.
            if (luedtAcc.Text.Trim().Length == 0)
            {
                string msg = Localizer.GetString(GeneralMaintStringId.ErrorEmptyFooterDiscAcct);
                CYDETOR.Application.AppMessage.ShowMessage((IWin32Window)this.ParentForm, msg);
                luedtAcc.Focus();
                return false;
            }
            discountAccount = luedtAcc.Text.Trim();
            // The tax type is not checked and may be null when nothing is selected.
            taxType = luedtTaxType.EditValue;
            paramFromPercent = chkedtParamFromPercent.Checked;
            return true;
        }
    }
}
