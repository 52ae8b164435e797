using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Asks for the total cost (local currency) of a line whose item has no cost, e.g. a
    /// non-stock line of a cash sale; the caller sets LocalTotalCost first and reads it back on OK.
    /// Plain layout: the designer half exists nowhere.
    /// </summary>
    public class FormEnterTotalCost : Form
    {
        private readonly TextBox txtTotalCost = new TextBox();
        private decimal myLocalTotalCost;

        public FormEnterTotalCost(DBSetting dbSetting, string description)
        {
            Text = "Enter Total Cost";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(300, 96);

            Label lblDescription = new Label { Text = description, Location = new Point(10, 10), AutoSize = true };
            Label lblCost = new Label { Text = "Total Cost", Location = new Point(10, 38), AutoSize = true };
            txtTotalCost.SetBounds(110, 35, 180, 20);
            Button btnOK = new Button { Text = "OK", Location = new Point(134, 64) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 64) };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { lblDescription, lblCost, txtTotalCost, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public decimal LocalTotalCost
        {
            get { return myLocalTotalCost; }
            set
            {
                myLocalTotalCost = value;
                txtTotalCost.Text = value.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal cost;
            if (!decimal.TryParse(txtTotalCost.Text, out cost) || cost < 0)
            {
                AppMessage.ShowErrorMessage(this, "Enter a total cost that is zero or more.");
                txtTotalCost.Focus();
                return;
            }
            myLocalTotalCost = cost;
            DialogResult = DialogResult.OK;
        }
    }
}
