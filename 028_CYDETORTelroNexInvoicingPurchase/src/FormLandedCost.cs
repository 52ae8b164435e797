using System;
using System.Drawing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Asks for the landed cost charges of a purchase document (local and foreign charges) and
    /// how they are spread over its lines (by subtotal, item weight or item volume); the entry then
    /// calls the document's CalculateLandedCost with them. Written from 028's cash purchase entry,
    /// its only caller here; it exists nowhere in the tree, so the layout is plain.
    /// </summary>
    public class FormLandedCost : Form
    {
        private readonly NumericUpDown numLocalCharges = NewAmountBox();
        private readonly NumericUpDown numForeignCharges = NewAmountBox();
        private readonly ComboBox cbOption = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };

        public FormLandedCost()
        {
            Text = "Landed Cost";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 150);

            cbOption.Items.AddRange(new object[] { LandedCostOption.SubTotal, LandedCostOption.ItemWeight, LandedCostOption.ItemVolume });
            cbOption.SelectedIndex = 0;

            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = "Local charges", AutoSize = true }, 0, 0);
            table.Controls.Add(numLocalCharges, 1, 0);
            table.Controls.Add(new Label { Text = "Foreign charges", AutoSize = true }, 0, 1);
            table.Controls.Add(numForeignCharges, 1, 1);
            table.Controls.Add(new Label { Text = "Spread by", AutoSize = true }, 0, 2);
            table.Controls.Add(cbOption, 1, 2);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });

            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private static NumericUpDown NewAmountBox()
        {
            return new NumericUpDown { DecimalPlaces = 2, Maximum = decimal.MaxValue, Minimum = 0, Width = 160, ThousandsSeparator = true };
        }

        public decimal LocalCharges
        {
            get { return numLocalCharges.Value; }
            set { numLocalCharges.Value = value; }
        }

        public decimal ForeignCharges
        {
            get { return numForeignCharges.Value; }
            set { numForeignCharges.Value = value; }
        }

        /// <summary>How the charges are spread; Default (no choice) reads as by subtotal.</summary>
        public LandedCostOption LandedCostOption
        {
            get { return (LandedCostOption)cbOption.SelectedItem; }
            set { cbOption.SelectedItem = value == LandedCostOption.Default ? LandedCostOption.SubTotal : value; }
        }
    }
}
