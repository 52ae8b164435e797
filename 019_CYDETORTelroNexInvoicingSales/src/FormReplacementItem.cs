using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Offers the replacement items of an item that lacks stock (the ItemReplacement rows of the
    /// item, column ReplacementItemCode). OK returns the chosen replacement in SelectedItemCode;
    /// ChangeUnitPrice says whether the line takes the new item's price instead of keeping its own.
    /// </summary>
    public class FormReplacementItem : Form
    {
        private DBSetting myDBSetting;
        private DataGridView myGrid;
        private CheckBox myChkChangeUnitPrice;

        public FormReplacementItem(DBSetting dbSetting, string itemCode, DataTable replacementTable)
        {
            myDBSetting = dbSetting;
            Text = "Replacement Item - " + itemCode;
            StartPosition = FormStartPosition.CenterParent;
            Width = 480;
            Height = 320;

            myGrid = new DataGridView();
            myGrid.Dock = DockStyle.Fill;
            myGrid.ReadOnly = true;
            myGrid.AllowUserToAddRows = false;
            myGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            myGrid.MultiSelect = false;
            myGrid.DataSource = replacementTable;
            myGrid.CellDoubleClick += delegate { if (SelectedItemCode != null) { DialogResult = DialogResult.OK; } };

            myChkChangeUnitPrice = new CheckBox();
            myChkChangeUnitPrice.Text = "Use the replacement item's unit price";
            myChkChangeUnitPrice.AutoSize = true;

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.Click += delegate { if (SelectedItemCode != null) { DialogResult = DialogResult.OK; } };
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.Height = 36;
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Controls.Add(btnCancel);
            panel.Controls.Add(btnOK);
            panel.Controls.Add(myChkChangeUnitPrice);

            Controls.Add(myGrid);
            Controls.Add(panel);
        }

        /// <summary>The replacement item code of the focused row, or null when no row is chosen.</summary>
        public string SelectedItemCode
        {
            get
            {
                if (myGrid.CurrentRow == null)
                    return null;
                DataRowView view = myGrid.CurrentRow.DataBoundItem as DataRowView;
                if (view == null || view.Row["ReplacementItemCode"] == DBNull.Value)
                    return null;
                return view.Row["ReplacementItemCode"].ToString();
            }
        }

        /// <summary>True when the line takes the replacement item's price.</summary>
        public bool ChangeUnitPrice
        {
            get { return myChkChangeUnitPrice.Checked; }
        }
    }
}
