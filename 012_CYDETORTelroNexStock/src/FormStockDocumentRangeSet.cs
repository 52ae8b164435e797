using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Range set of a stock document's detail grid (adjustment, issue, receive, write-off): the
    /// user ticks the columns to set and gives their values, and every selected detail row gets
    /// them. Only the columns the detail table has are offered. A UOM is set only on rows whose
    /// item has that UOM; the codes of the other items are added to the caller's list, which the
    /// entry forms show as "the following items do not have the selected UOM".
    /// </summary>
    public class FormStockDocumentRangeSet : XtraForm
    {
        /// <summary>The detail columns range set can fill, in the order they are shown.</summary>
        public static readonly string[] RangeSetColumns = new string[] {
            "Description", "FurtherDescription", "Location", "FromLocation", "ToLocation", "ProjNo", "DeptNo",
            "BatchNo", "UOM", "Qty", "UnitCost", "Remark1", "Remark2", "Remark3", "Remark4" };

        private readonly List<string> myColumns = new List<string>();
        private readonly Dictionary<string, CheckEdit> myChecks = new Dictionary<string, CheckEdit>();
        private readonly Dictionary<string, TextEdit> myEdits = new Dictionary<string, TextEdit>();
        private readonly Label lblAffectedRows = new Label();
        private Dictionary<string, object> myValues;

        /// <summary>
        /// Shows the dialog for the grid's selected rows and, on OK, writes each ticked column to
        /// every selected data row, then calls fillRowValueDelegate with the changed columns.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, DBSetting dbSetting,
            FillRowValueDelegate fillRowValueDelegate, List<string> itemsWithoutUOM)
        {
            DataTable table = gridView.GridControl.DataSource as DataTable;
            if (table == null)
                return;
            using (FormStockDocumentRangeSet form = new FormStockDocumentRangeSet(table, gridView.GetDataRow(gridView.FocusedRowHandle)))
            {
                form.lblAffectedRows.Text = Localizer.GetString(StockDocumentRangeSetStringId.InfoMessage_TotalRowsUpdated, gridView.SelectedRowsCount);
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;

                StockHelper helper = StockHelper.Create(dbSetting);
                Func<string, string, bool> itemHasUOM = delegate(string itemCode, string uom) { return helper.GetItemUOMRate(itemCode, uom) != 0; };
                gridView.BeginDataUpdate();
                try
                {
                    foreach (int rowHandle in gridView.GetSelectedRows())
                    {
                        DataRow row = gridView.GetDataRow(rowHandle);
                        if (row == null)
                            continue;
                        string[] changed = ApplyToRow(row, form.myValues, itemHasUOM, itemsWithoutUOM);
                        if (fillRowValueDelegate != null && changed.Length > 0)
                            fillRowValueDelegate(row, changed);
                        row.EndEdit();
                    }
                }
                finally
                {
                    gridView.EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Writes the given values to one detail row and returns the columns it changed. A UOM is
        /// written only when the row has no item code or itemHasUOM says the item has it; else the
        /// item code goes to itemsWithoutUOM (once).
        /// </summary>
        public static string[] ApplyToRow(DataRow row, IDictionary<string, object> values,
            Func<string, string, bool> itemHasUOM, List<string> itemsWithoutUOM)
        {
            List<string> changed = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                if (!row.Table.Columns.Contains(pair.Key))
                    continue;
                if (pair.Key == "UOM" && row.Table.Columns.Contains("ItemCode") && row["ItemCode"] != DBNull.Value
                    && row["ItemCode"].ToString().Length > 0)
                {
                    string itemCode = row["ItemCode"].ToString();
                    if (itemHasUOM != null && !itemHasUOM(itemCode, pair.Value == null ? "" : pair.Value.ToString()))
                    {
                        if (itemsWithoutUOM != null && !itemsWithoutUOM.Contains(itemCode))
                            itemsWithoutUOM.Add(itemCode);
                        continue;
                    }
                }
                row[pair.Key] = pair.Value == null ? DBNull.Value : pair.Value;
                changed.Add(pair.Key);
            }
            return changed.ToArray();
        }

        /// <summary>
        /// Reads the ticked editors into column values: Qty and UnitCost must be numbers, and at
        /// least one column must be ticked. Returns the error text, or null when the input is good.
        /// </summary>
        public static string ParseValues(IDictionary<string, string> tickedTexts, out Dictionary<string, object> values)
        {
            values = new Dictionary<string, object>();
            if (tickedTexts.Count == 0)
                return Localizer.GetString(StockDocumentRangeSetStringId.ErrorMessage_CheckBox);
            foreach (KeyValuePair<string, string> pair in tickedTexts)
            {
                string text = pair.Value == null ? "" : pair.Value.Trim();
                if (pair.Key == "Qty" || pair.Key == "UnitCost")
                {
                    decimal number;
                    if (!decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out number))
                        return Localizer.GetString(pair.Key == "Qty" ? StockDocumentRangeSetStringId.ErrorMessage_InvalidQty : StockDocumentRangeSetStringId.ErrorMessage_InvalidUnitCost);
                    values[pair.Key] = number;
                }
                else
                    values[pair.Key] = text.Length == 0 ? (object)DBNull.Value : text;
            }
            return null;
        }

        public FormStockDocumentRangeSet(DataTable detailTable, DataRow focusedRow)
        {
            foreach (string column in RangeSetColumns)
                if (detailTable.Columns.Contains(column))
                    myColumns.Add(column);

            Text = "Range Set";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            int y = 8;
            foreach (string column in myColumns)
            {
                CheckEdit check = new CheckEdit();
                check.Properties.Caption = column;
                check.SetBounds(8, y, 130, 19);
                TextEdit edit = new TextEdit();
                edit.SetBounds(144, y, 220, 20);
                DataColumn dc = detailTable.Columns[column];
                if (dc.DataType == typeof(string) && dc.MaxLength > 0)
                    edit.Properties.MaxLength = dc.MaxLength;
                if (focusedRow != null && focusedRow[column] != DBNull.Value)
                    edit.EditValue = focusedRow[column].ToString();
                edit.EditValueChanged += delegate { check.Checked = true; };
                myChecks[column] = check;
                myEdits[column] = edit;
                Controls.Add(check);
                Controls.Add(edit);
                y += 26;
            }
            lblAffectedRows.SetBounds(8, y + 4, 356, 20);
            Controls.Add(lblAffectedRows);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.SetBounds(208, y + 30, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(289, y + 30, 75, 23);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(372, y + 62);
            Icon = CYDETOR.TelroNex.Application.Icon;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> ticked = new Dictionary<string, string>();
            foreach (string column in myColumns)
                if (myChecks[column].Checked)
                    ticked[column] = myEdits[column].Text;
            string error = ParseValues(ticked, out myValues);
            if (error != null)
            {
                AppMessage.ShowErrorMessage(this, error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
