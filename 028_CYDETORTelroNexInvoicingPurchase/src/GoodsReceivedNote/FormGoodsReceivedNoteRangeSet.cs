using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// The goods received note entry's range set: one field of the detail lines set to one value on
    /// every selected item line ("N", or "P" for package lines) at once, prefilled from the
    /// focused line. Item codes whose item has no such UOM are left as they are and listed in
    /// noUOMItemCodeList. Written from the entry, its caller; it exists nowhere in the tree, so it
    /// is the cash purchase's FormCashPurchaseRangeSet over this document.
    /// </summary>
    public class FormGoodsReceivedNoteRangeSet : Form
    {
        private static readonly string[] Fields = { "Description", "Qty", "UnitPrice", "Discount", "UOM", "Location", "ProjNo", "DeptNo", "TaxType", "AccNo", "DeliveryDate" };
        private readonly ComboBox cbField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly TextBox txtValue = new TextBox { Width = 200 };

        public FormGoodsReceivedNoteRangeSet(IEnumerable<string> fields)
        {
            Text = "Range Set";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(400, 110);
            foreach (string field in fields)
                cbField.Items.Add(field);
            if (cbField.Items.Count > 0)
                cbField.SelectedIndex = 0;

            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            top.Controls.AddRange(new Control[] { cbField, txtValue });
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(top);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string Field
        {
            get { return cbField.SelectedItem as string; }
            set { cbField.SelectedItem = value; }
        }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        public static void RangeSet(IWin32Window owner, GridView gridView, GoodsReceivedNote document, List<string> noUOMItemCodeList)
        {
            if (gridView.RowCount < 1)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_NoItem));
                return;
            }
            DataTable table = document.DataTableDetail;
            List<string> fields = new List<string>();
            foreach (string field in Fields)
                if (table.Columns.Contains(field))
                    fields.Add(field);

            using (FormGoodsReceivedNoteRangeSet form = new FormGoodsReceivedNoteRangeSet(fields))
            {
                DataRow focused = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (focused != null && form.Field != null && focused.Table.Columns.Contains(form.Field))
                    form.Value = focused[form.Field].ToString();
                if (form.ShowDialog(owner) != DialogResult.OK || form.Field == null)
                    return;
                // The lines are set as the cash purchase range set sets them.
                CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormCashPurchaseRangeSet.SetRows(document.Command.DBSetting, gridView, form.Field, form.Value, noUOMItemCodeList);
            }
        }
    }
}
