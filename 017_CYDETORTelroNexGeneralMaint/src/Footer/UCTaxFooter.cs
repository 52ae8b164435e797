using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Footer
{
    /// <summary>
    /// The tax part of DialogQuickConfigFooter: the account a footer tax posts to. Its caption
    /// (label1) is set by the dialog; the sibling of UCDiscountFooter.
    /// </summary>
    public class UCTaxFooter : XtraUserControl
    {
        internal Label label1;
        private LookUpEdit luedtAcc;

        public UCTaxFooter()
        {
            label1 = new Label();
            label1.Text = Localizer.GetString(GeneralMaintStringId.SalesTax);
            label1.SetBounds(0, 3, 150, 18);
            luedtAcc = new LookUpEdit();
            luedtAcc.Name = "luedtAcc";
            luedtAcc.SetBounds(154, 0, 200, 20);
            Controls.Add(label1);
            Controls.Add(luedtAcc);
            Size = new System.Drawing.Size(360, 24);
        }

        public void Initialize(DBSetting dbSetting)
        {
            new NormalAccountLookupEditBuilder().BuildLookupEdit(luedtAcc.Properties, dbSetting);
            luedtAcc.EditValue = null;
        }

        /// <summary>
        /// Returns false, with a message, when no account is entered (blank text counts as empty);
        /// otherwise gives the account as typed, trimmed.
        /// </summary>
        public bool Validate(ref string taxAccount)
        {
            if (luedtAcc.Text.Trim().Length == 0)
            {
                CYDETOR.Application.AppMessage.ShowMessage((IWin32Window)this.ParentForm, Localizer.GetString(GeneralMaintStringId.ErrorEmptyFooterTaxAcct));
                luedtAcc.Focus();
                return false;
            }
            taxAccount = luedtAcc.Text.Trim();
            return true;
        }
    }
}
