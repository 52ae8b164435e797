// The purchase invoice and purchase return entries' range set: it exists nowhere in the tree, so
// it is the stock documents' range set (012 FormStockDocumentRangeSet: its value parsing and row
// rules) over the document's detail lines, with the purchase documents' columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Dialog with one check box and one text box for each offered detail column. Typing in a box
    /// ticks its check box, OK parses only the ticked entries into myValues, and the static
    /// RangeSet then writes those values into each selected grid row.
    /// </summary>
    public class FormPurchaseInvoiceRangeSet : XtraForm
    {
        /// <summary>The detail columns range set can fill (those the detail table has are offered).</summary>
        public static readonly string[] RangeSetColumns = new string[] {
            "Description", "FurtherDescription", "Location", "ProjNo", "DeptNo", "BatchNo", "UOM", "Qty",
            "TaxType", "AccNo", "Remark1", "Remark2", "Remark3", "Remark4" };

        private readonly List<string> myColumns = new List<string>();
        private readonly Dictionary<string, CheckEdit> myChecks = new Dictionary<string, CheckEdit>();
        private readonly Dictionary<string, TextEdit> myEdits = new Dictionary<string, TextEdit>();
        /// <summary>
        /// Parsed values of the ticked columns, set by btnOK_Click before the dialog closes with
        /// OK; RangeSet reads them afterwards.
        /// </summary>
        private Dictionary<string, object> myValues;

        /// <summary>
        /// On OK, every selected line of the view gets the ticked values; a UOM only where the
        /// line's item has it (the other items' codes go to itemsWithoutUOM).
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView view, InvoicingDocument document, List<string> itemsWithoutUOM)
        {
            DataTable table = document.DataTableDetail;
            // The focused row seeds the text boxes, so the dialog opens showing that line's
            // current values.
            using (FormPurchaseInvoiceRangeSet form = new FormPurchaseInvoiceRangeSet(table, view.GetDataRow(view.FocusedRowHandle)))
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;
                StockHelper helper = StockHelper.Create(document.Command.DBSetting);
                // A UOM rate of 0 from the stock helper counts as the item not having that UOM.
                Func<string, string, bool> itemHasUOM = delegate(string itemCode, string uom) { return helper.GetItemUOMRate(itemCode, uom) != 0; };
                // Grid refresh is held while rows change and released in finally, also if a row
                // throws.
                view.BeginDataUpdate();
                try
                {
                    foreach (int rowHandle in view.GetSelectedRows())
                    {
                        DataRow row = view.GetDataRow(rowHandle);
                        // GetDataRow gives null for handles without a data row, such as group
                        // rows, and those are skipped.
                        if (row == null)
                            continue;
                        FormStockDocumentRangeSet.ApplyToRow(row, form.myValues, itemHasUOM, itemsWithoutUOM);
                        // Each row's edit is ended right after it is filled, so changes are
                        // committed one row at a time.
                        row.EndEdit();
                    }
                }
                finally
                {
                    view.EndDataUpdate();
                }
            }
        }

        public FormPurchaseInvoiceRangeSet(DataTable detailTable, DataRow focusedRow)
        {
            // Only columns the detail table has are offered, in RangeSetColumns order.
            foreach (string column in RangeSetColumns)
                if (detailTable.Columns.Contains(column))
                    myColumns.Add(column);

            Text = "Range Set";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            // Rows are 26 px apart from y 8; with all 14 columns offered the buttons sit at y 380
            // and the client area is 412 px high.
            int y = 8;
            foreach (string column in myColumns)
            {
                CheckEdit check = new CheckEdit();
                check.Properties.Caption = column;
                check.SetBounds(8, y, 130, 19);
                TextEdit edit = new TextEdit();
                edit.SetBounds(144, y, 220, 20);
                // A DBNull value leaves the box empty.
                if (focusedRow != null && focusedRow[column] != DBNull.Value)
                    edit.EditValue = focusedRow[column].ToString();
                // Attached after the prefill, so prefilled values don't tick their boxes; any
                // later change does.
                edit.EditValueChanged += delegate { check.Checked = true; };
                myChecks[column] = check;
                myEdits[column] = edit;
                Controls.Add(check);
                Controls.Add(edit);
                y += 26;
            }
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.SetBounds(208, y + 8, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            // Cancel closes through its DialogResult; OK goes through btnOK_Click so bad input can
            // keep the dialog open.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(289, y + 8, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(372, y + 40);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> ticked = new Dictionary<string, string>();
            foreach (string column in myColumns)
                if (myChecks[column].Checked)
                    ticked[column] = myEdits[column].Text;
            // A non-null result is the parse error text; on error the message is shown and the
            // dialog stays open.
            string error = FormStockDocumentRangeSet.ParseValues(ticked, out myValues);
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error);
                return;
            }
            // Setting DialogResult closes the modal dialog and lets RangeSet go on to the rows.
            DialogResult = DialogResult.OK;
        }
    }
}
