using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Shows the stock lines ItemController's quantity check kept (backorder-controlled items
    /// whose quantity after the document is below what is available, or at or below the reorder
    /// level when that prompt is on). A line left with less than nothing (FinalQty below zero)
    /// cannot be saved: the window only informs (OK) and the check fails. Otherwise it asks
    /// (Yes/No) whether to save anyway.
    /// </summary>
    public class FormConfirmInvalidItemQty : DevExpress.XtraEditors.XtraForm
    {
        private readonly GridControl myGridControl = new GridControl();
        private readonly GridView myGridView = new GridView();

        public FormConfirmInvalidItemQty(DataTable itemQtyTable, ConfirmInvalidItemQtyButtonType buttonType)
        {
            Text = System.Windows.Forms.Application.ProductName;
            ClientSize = new Size(720, 320);
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label();
            label.Text = Localizer.GetString(InvoicingStringId.ShowMessage_InvalidQty);
            label.Dock = DockStyle.Top;
            label.Height = 32;

            myGridControl.Dock = DockStyle.Fill;
            myGridControl.MainView = myGridView;
            myGridView.GridControl = myGridControl;
            myGridView.OptionsBehavior.Editable = false;
            myGridView.Columns.AddVisible("ItemCode", "Item Code");
            myGridView.Columns.AddVisible("Description", "Description");
            myGridView.Columns.AddVisible("UOM", "UOM");
            myGridView.Columns.AddVisible("Location", "Location");
            myGridView.Columns.AddVisible("BatchNo", "Batch No.");
            myGridView.Columns.AddVisible("BalQty", "Balance Qty");
            myGridView.Columns.AddVisible("Qty", "Qty");
            myGridView.Columns.AddVisible("AvailableQty", "Available Qty");
            myGridView.Columns.AddVisible("FinalQty", "Final Qty");
            myGridView.Columns.AddVisible("Status", "Status");
            myGridControl.DataSource = itemQtyTable;

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            if (buttonType == ConfirmInvalidItemQtyButtonType.OK)
            {
                Button ok = new Button();
                ok.Text = "OK";
                ok.SetBounds(630, 6, 80, 24);
                ok.DialogResult = DialogResult.OK;
                buttons.Controls.Add(ok);
                AcceptButton = ok;
                CancelButton = ok;
            }
            else
            {
                Button yes = new Button();
                yes.Text = "&Yes";
                yes.SetBounds(540, 6, 80, 24);
                yes.DialogResult = DialogResult.Yes;
                Button no = new Button();
                no.Text = "&No";
                no.SetBounds(630, 6, 80, 24);
                no.DialogResult = DialogResult.No;
                buttons.Controls.AddRange(new Control[] { yes, no });
                CancelButton = no;
            }
            Controls.AddRange(new Control[] { myGridControl, label, buttons });
        }

        /// <summary>
        /// True when the document may be saved: no line is left in the table, or the user
        /// answers Yes. A line with a negative final quantity fails the check after the window
        /// shows it.
        /// </summary>
        public static bool ValidateInvalidItemQty(DBSetting dbSetting, DataTable itemQtyTable)
        {
            return ValidateInvalidItemQty(dbSetting, itemQtyTable, true);
        }

        /// <summary>
        /// As ValidateInvalidItemQty; without showFormDialog no window shows and any line left
        /// fails the check.
        /// </summary>
        public static bool ValidateInvalidItemQty(DBSetting dbSetting, DataTable itemQtyTable, bool showFormDialog)
        {
            bool hasLine = false;
            bool hasNegativeFinalQty = false;
            foreach (DataRow row in itemQtyTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                hasLine = true;
                if (CYDETOR.Data.Convert.ToDecimal(row["FinalQty"]) < 0m)
                    hasNegativeFinalQty = true;
            }
            if (!hasLine)
                return true;
            if (!showFormDialog)
                return false;

            using (FormConfirmInvalidItemQty form = new FormConfirmInvalidItemQty(itemQtyTable,
                hasNegativeFinalQty ? ConfirmInvalidItemQtyButtonType.OK : ConfirmInvalidItemQtyButtonType.YesNo))
            {
                DialogResult result = form.ShowDialog();
                return !hasNegativeFinalQty && result == DialogResult.Yes;
            }
        }
    }
}
