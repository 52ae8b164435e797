// The imported-service journal's (IS JE) number dialog the purchase entries (invoice, cash
// purchase) and the A/P payment open before a document with imported services is saved. It
// exists nowhere in the tree; it is its twin, the contra journal's FormSetCAJEDocNo (number,
// numbering format, date), with the one thing more its callers set and read: whether the
// imported service is a non-taxable supply.
using System.Drawing;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class FormSetISJEDocNo : FormSetCAJEDocNo
    {
        private readonly CheckEdit checkEditNonTaxableSupply = new CheckEdit();

        public FormSetISJEDocNo(CYDETOR.Data.DBSetting dbSetting, bool showDocNoFormat)
            : base(dbSetting, showDocNoFormat)
        {
            Text = "Imported Service Journal Entry";
            checkEditNonTaxableSupply.Properties.Caption = "Non-taxable supply";
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + 24);
            checkEditNonTaxableSupply.SetBounds(12, ClientSize.Height - 26, 200, 19);
            Controls.Add(checkEditNonTaxableSupply);
        }

        /// <summary>"T" when the imported service is a non-taxable supply, else "F" (as the documents store it).</summary>
        public string ReferISJEIsNonTaxableSupply
        {
            get { return checkEditNonTaxableSupply.Checked ? "T" : "F"; }
            set { checkEditNonTaxableSupply.Checked = value == "T"; }
        }
    }
}
