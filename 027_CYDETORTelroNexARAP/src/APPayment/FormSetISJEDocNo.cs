using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// The number of the imported-services journal entry (ISJE) a cash purchase posts (028's cash
    /// purchase entry opens it for IM-SVC tax lines): the same number and format window as
    /// FormSetCAJEDocNo, plus whether the services are a non-taxable supply. It exists nowhere
    /// else in the tree, so it is FormSetCAJEDocNo with one check box.
    /// </summary>
    public class FormSetISJEDocNo : FormSetCAJEDocNo
    {
        private readonly CheckBox chkNonTaxableSupply = new CheckBox();

        public FormSetISJEDocNo(CYDETOR.Data.DBSetting dbSetting, bool showDocNoFormat)
            : base(dbSetting, showDocNoFormat)
        {
            chkNonTaxableSupply.Text = "Non-taxable supply";
            chkNonTaxableSupply.AutoSize = true;
            chkNonTaxableSupply.Dock = DockStyle.Bottom;
            Height += chkNonTaxableSupply.PreferredSize.Height;
            Controls.Add(chkNonTaxableSupply);
        }

        /// <summary>Stored as "T" or "F", like the A/P invoice's and payment's field.</summary>
        public string ReferISJEIsNonTaxableSupply
        {
            get { return chkNonTaxableSupply.Checked ? "T" : "F"; }
            set { chkNonTaxableSupply.Checked = value == "T"; }
        }
    }
}
