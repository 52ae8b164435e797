// FormSetISJEDocNo: asks for the number (or "<<New>>" and a number format) of the journal entry
// a payment or purchase raises for its input-tax adjustment (ISJE), and whether that supply is
// non-taxable. It exists nowhere in the tree; its callers (FormAPPaymentEdit, 028's purchase
// invoice and cash purchase) name it in this namespace. Written as its sibling FormSetCAJEDocNo
// (the same number/format dialog) with the non-taxable-supply box added.
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class FormSetISJEDocNo : FormSetCAJEDocNo
    {
        private readonly DevExpress.XtraEditors.CheckEdit checkEditNonTaxableSupply;

        public FormSetISJEDocNo(CYDETOR.Data.DBSetting dbSetting, bool showDocNoFormat)
            : base(dbSetting, showDocNoFormat)
        {
            checkEditNonTaxableSupply = new DevExpress.XtraEditors.CheckEdit();
            checkEditNonTaxableSupply.Text = "Non-taxable supply";
            checkEditNonTaxableSupply.Dock = DockStyle.Bottom;
            Controls.Add(checkEditNonTaxableSupply);
        }

        /// <summary>"T" when the adjustment is for a non-taxable supply, else "F" (the stored flag).</summary>
        public string ReferISJEIsNonTaxableSupply
        {
            get { return checkEditNonTaxableSupply.Checked ? "T" : "F"; }
            set { checkEditNonTaxableSupply.Checked = string.Equals(value, "T", StringComparison.OrdinalIgnoreCase); }
        }
    }
}
