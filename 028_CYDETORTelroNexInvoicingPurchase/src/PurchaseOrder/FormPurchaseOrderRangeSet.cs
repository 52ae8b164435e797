// Range set of the purchase order entry (its Range Set button): exists nowhere in the project,
// written from its caller (FormPurchaseOrderEntry.RangeSet) as a small twin of 019's
// FormInvoiceRangeSet. Plain layout: each field has a tick; on OK the ticked fields are written
// into every selected item line (DtlType N) of the grid view, through the order's detail rows.
// Item codes whose line cannot take the chosen UOM are added to the caller's list.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public class FormPurchaseOrderRangeSet : XtraForm
    {
        // Field name and caption of each value the window can set, in display order.
        internal static readonly string[][] Fields = new string[][]
        {
            new string[] { "Location", "Location" }, new string[] { "ProjNo", "Project" }, new string[] { "DeptNo", "Department" },
            new string[] { "UOM", "UOM" }, new string[] { "Discount", "Discount" }, new string[] { "TaxType", "Tax Code" },
            new string[] { "DeliveryDate", "Delivery Date" }, new string[] { "Description", "Description" },
        };

        private readonly CheckEdit[] myChecks = new CheckEdit[Fields.Length];
        private readonly TextEdit[] myEdits = new TextEdit[Fields.Length];

        public FormPurchaseOrderRangeSet(DataRow focusedRow)
        {
            Text = "Range Set";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(380, 40 + Fields.Length * 26);
            for (int i = 0; i < Fields.Length; i++)
            {
                myChecks[i] = new CheckEdit();
                myChecks[i].Text = Fields[i][1];
                myChecks[i].SetBounds(8, 8 + i * 26, 120, 20);
                myEdits[i] = Fields[i][0] == "DeliveryDate" ? new DateEdit() : new TextEdit();
                myEdits[i].SetBounds(132, 8 + i * 26, 236, 20);
                if (focusedRow != null && focusedRow.Table.Columns.Contains(Fields[i][0]))
                    myEdits[i].EditValue = focusedRow[Fields[i][0]];
                Controls.Add(myChecks[i]);
                Controls.Add(myEdits[i]);
            }
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(212, 12 + Fields.Length * 26, 75, 24);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(293, 12 + Fields.Length * 26, 75, 24);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>The ticked fields with the values entered (DBNull for an empty value).</summary>
        public Dictionary<string, object> SelectedValues
        {
            get
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                for (int i = 0; i < Fields.Length; i++)
                {
                    if (myChecks[i].Checked)
                    {
                        object value = myEdits[i].EditValue;
                        values[Fields[i][0]] = value == null || value.ToString().Length == 0 ? DBNull.Value : value;
                    }
                }
                return values;
            }
        }

        public static void RangeSet(IWin32Window owner, GridView gridView, PurchaseOrder document, List<string> noUOMItemCodeList)
        {
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowInformationMessage(owner, "There is no item line to set.");
                return;
            }
            using (FormPurchaseOrderRangeSet form = new FormPurchaseOrderRangeSet(gridView.GetDataRow(gridView.FocusedRowHandle)))
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return;
                List<DataRow> rows = new List<DataRow>();
                int[] handles = gridView.GetSelectedRows();
                if (handles == null || handles.Length == 0)
                    handles = new int[] { gridView.FocusedRowHandle };
                foreach (int handle in handles)
                {
                    DataRow row = gridView.GetDataRow(handle);
                    if (row != null)
                        rows.Add(row);
                }
                document.DisableCalcNetTotal();
                try
                {
                    Apply(rows, form.SelectedValues, noUOMItemCodeList, delegate (string itemCode, string uom)
                    {
                        return InvoicingHelper.GetItemUOMRow(document.Command.DBSetting, itemCode, uom) != null;
                    });
                }
                finally
                {
                    document.EnableCalcNetTotal();
                }
            }
        }

        /// <summary>
        /// Writes the values into the item lines (DtlType N) among rows; a UOM the line's item does
        /// not have is skipped for that line and its item code listed once in noUOMItemCodeList.
        /// </summary>
        internal static int Apply(IList<DataRow> rows, IDictionary<string, object> values, List<string> noUOMItemCodeList, Func<string, string, bool> isValidUOM)
        {
            int affected = 0;
            foreach (DataRow row in rows)
            {
                if (row["DtlType"].ToString() != "N")
                    continue;
                foreach (KeyValuePair<string, object> pair in values)
                {
                    if (!row.Table.Columns.Contains(pair.Key))
                        continue;
                    if (pair.Key == "UOM" && !isValidUOM(row["ItemCode"].ToString(), pair.Value.ToString()))
                    {
                        if (!noUOMItemCodeList.Contains(row["ItemCode"].ToString()))
                            noUOMItemCodeList.Add(row["ItemCode"].ToString());
                        continue;
                    }
                    row[pair.Key] = pair.Value;
                }
                affected++;
            }
            return affected;
        }
    }
}
