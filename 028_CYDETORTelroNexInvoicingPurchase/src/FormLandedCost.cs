// The purchase entries' landed cost dialog (goods received note, purchase invoice, cash purchase):
// it exists nowhere in the tree, so it is written from its callers, plainly: the charges to spread
// (local and foreign) and the way to spread them (subtotal, item weight, item volume). The entry
// then spreads them with its document's CalculateLandedCost.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public class FormLandedCost : XtraForm
    {
        private readonly CalcEdit calcEditLocalCharges = new CalcEdit();
        private readonly CalcEdit calcEditForeignCharges = new CalcEdit();
        private readonly ComboBox cbMethod = new ComboBox();

        public FormLandedCost()
        {
            Text = "Landed Cost";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 130);

            AddRow("Local Charges", calcEditLocalCharges, 10);
            AddRow("Foreign Charges", calcEditForeignCharges, 38);
            cbMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            // In the order of LandedCostOption's first three values.
            cbMethod.Items.AddRange(new object[] { "By Sub Total", "By Item Weight", "By Item Volume" });
            cbMethod.SelectedIndex = 0;
            AddRow("Spread", cbMethod, 66);
            calcEditLocalCharges.EditValue = 0m;
            calcEditForeignCharges.EditValue = 0m;

            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(132, 98, 75, 23);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(213, 98, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void AddRow(string caption, Control editor, int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, y + 3, 110, 18);
            editor.SetBounds(126, y, 162, 20);
            Controls.Add(label);
            Controls.Add(editor);
        }

        public decimal LocalCharges
        {
            get { return CYDETOR.Data.Convert.ToDecimal(calcEditLocalCharges.EditValue); }
            set { calcEditLocalCharges.EditValue = value; }
        }

        public decimal ForeignCharges
        {
            get { return CYDETOR.Data.Convert.ToDecimal(calcEditForeignCharges.EditValue); }
            set { calcEditForeignCharges.EditValue = value; }
        }

        /// <summary>How the charges are spread; Default is not a choice of its own (the callers resolve it).</summary>
        public LandedCostOption LandedCostOption
        {
            get { return (LandedCostOption)cbMethod.SelectedIndex; }
            set { cbMethod.SelectedIndex = value == LandedCostOption.Default ? 0 : (int)value; }
        }
    }
}
