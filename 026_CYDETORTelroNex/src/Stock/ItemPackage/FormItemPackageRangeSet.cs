/*
 * A dialog that sets chosen values on many selected package lines at once. myFields, myCaptions,
 * myChecks and myEditors are parallel by index, so index i always pairs a tick box, a caption, an
 * editor and a column name. RangeSet is the entry point: it seeds the editors from the focused
 * line, shows the dialog, and on OK gathers the data rows behind the selected handles and calls
 * Apply. OK_Click parses every ticked number before closing, so the GetValue calls Apply later
 * makes on that unchanged text succeed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Range set of the item package entry: the values ticked (quantity, selling price, purchase
    /// price, their tax types, print out) go into every selected detail line, seeded from the
    /// focused line. Quantities and prices are rounded to the book's decimals; the caller then
    /// recalculates each line's item values and subtotals.
    /// </summary>
    public class FormItemPackageRangeSet : DevExpress.XtraEditors.XtraForm
    {
        private readonly DecimalSetting myDecimalSetting;
        private readonly List<CheckBox> myChecks = new List<CheckBox>();
        private readonly List<Control> myEditors = new List<Control>();
        /// <summary>
        /// A new field needs its caption at the same index in myCaptions. Only PrintOut gets a
        /// check box as its editor; every other field gets a text box.
        /// </summary>
        private static readonly string[] myFields = { "Qty", "UnitPrice", "TaxType", "PurchasePrice", "PurchaseTaxType", "PrintOut" };
        private static readonly string[] myCaptions = { "Quantity", "Unit Price", "Tax Type", "Purchase Price", "Purchase Tax Type", "Print Out" };

        public FormItemPackageRangeSet(DBSetting dbSetting, int selectedRowCount)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            Text = "Range Set";
            // With six fields the height is 60 + 6 * 28 = 228.
            ClientSize = new Size(340, 60 + myFields.Length * 28);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            for (int i = 0; i < myFields.Length; i++)
            {
                CheckBox check = new CheckBox();
                check.Text = myCaptions[i];
                check.SetBounds(10, 10 + i * 28, 140, 22);
                Control editor = myFields[i] == "PrintOut" ? (Control)new CheckBox() : new TextBox();
                editor.SetBounds(160, 10 + i * 28, 170, 22);
                myChecks.Add(check);
                myEditors.Add(editor);
                Controls.Add(check);
                Controls.Add(editor);
            }
            Label affected = new Label();
            affected.Text = selectedRowCount + " row(s) will be updated";
            affected.SetBounds(10, 18 + myFields.Length * 28, 150, 22);
            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(170, 16 + myFields.Length * 28, 75, 24);
            ok.Click += new EventHandler(OK_Click);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.SetBounds(255, 16 + myFields.Length * 28, 75, 24);
            Controls.AddRange(new Control[] { affected, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private object GetValue(int index)
        {
            Control editor = myEditors[index];
            if (editor is CheckBox)
                return ((CheckBox)editor).Checked ? "T" : "F";
            // Quantity and both prices go through decimal.Parse, which throws FormatException on
            // empty or non-numeric text; OK_Click catches that before the dialog can close.
            string text = editor.Text.Trim();
            switch (myFields[index])
            {
                case "Qty": return myDecimalSetting.RoundQuantity(decimal.Parse(text));
                case "UnitPrice": return myDecimalSetting.RoundSalesPrice(decimal.Parse(text));
                case "PurchasePrice": return myDecimalSetting.RoundPurchasePrice(decimal.Parse(text));
                // The tax types are stored as text, and an empty box writes DBNull, so ticking an
                // empty tax type clears it on every line.
                default: return text.Length == 0 ? (object)DBNull.Value : text;
            }
        }

        private void SetValue(int index, object value)
        {
            Control editor = myEditors[index];
            if (editor is CheckBox)
                ((CheckBox)editor).Checked = value != null && value.ToString() == "T";
            else
                editor.Text = value == null ? "" : value.ToString();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (!myChecks.Exists(c => c.Checked))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage("Tick at least one value to set.");
                return;
            }
            for (int i = 0; i < myFields.Length; i++)
            {
                if (!myChecks[i].Checked)
                    continue;
                try
                {
                    // The value is worked out only to test that it parses; Apply works it out
                    // again for each row.
                    GetValue(i);
                }
                catch (FormatException)
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(myCaptions[i] + " is not a number.");
                    myEditors[i].Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets the ticked values into the given lines; a line whose table lacks a field keeps it.
        /// </summary>
        public void Apply(IEnumerable<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                for (int i = 0; i < myFields.Length; i++)
                {
                    // Each ticked value is rounded again for every row, and each row gets the same
                    // result.
                    if (myChecks[i].Checked && row.Table.Columns.Contains(myFields[i]))
                        row[myFields[i]] = GetValue(i);
                }
                // EndEdit commits the row's pending edit so the grid and any row events see the
                // new values.
                row.EndEdit();
            }
        }

        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting)
        {
            // The count shown in the dialog is taken from these handles before any group rows are
            // dropped.
            int[] rowHandles = gridView.GetSelectedRows();
            using (FormItemPackageRangeSet form = new FormItemPackageRangeSet(dbSetting, rowHandles.Length))
            {
                // The focused line seeds the editors even when it is not among the selected rows;
                // with no focused data row, every editor starts empty.
                DataRow focused = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (focused != null)
                {
                    for (int i = 0; i < myFields.Length; i++)
                    {
                        if (focused.Table.Columns.Contains(myFields[i]))
                            form.SetValue(i, focused[myFields[i]]);
                    }
                }
                // Cancel or closing the dialog changes no row, and the using block disposes the
                // form either way.
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;
                List<DataRow> rows = new List<DataRow>();
                foreach (int rowHandle in rowHandles)
                {
                    // Group rows have no data row and are left alone.
                    DataRow row = gridView.GetDataRow(rowHandle);
                    if (row != null)
                        rows.Add(row);
                }
                form.Apply(rows);
            }
        }
    }
}
