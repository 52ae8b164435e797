/*
 * Builds a grid-and-buttons dialog in code and fills it once in the constructor from the order
 * command's SearchMaster, using an empty SearchCriteria. On OK it turns the choice into an array
 * of DocKey values. In multi-select mode the grid is editable, a bool tick column is added to the
 * results, and OK collects every ticked row; otherwise OK takes the focused row only. The caller
 * reads SelectedDocKeys after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// The order entry's Copy From chooser: lists the assembly orders (the command's search with no
    /// filter) and gives the chosen ones' keys (SelectedDocKeys; one unless multiSelect). Written
    /// from its caller after StockAssembly's FormStockAssemblySearch, whose constructor it mirrors
    /// for the order command.
    /// </summary>
    public class FormStockAssemblySearch : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// SearchMaster receives this as its multi-select column name and adds a bool column under
        /// it. sbtnOK_Click reads the same name back, so both uses must stay equal.
        /// </summary>
        private const string TickColumn = "ToBeUpdate";
        /// <summary>The orders' columns (ASMORDER as A, as StockAssemblyOrderCommandSQL.SearchMaster names it).</summary>
        internal const string ListColumns = "A.DocKey, A.DocNo, A.DocDate, A.ItemCode, A.Description, A.Qty, A.NetTotal, A.Cancelled";
        private readonly bool myMultiSelect;
        private readonly DataTable myOrders = new DataTable();
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        /// <summary>
        /// Starts as an empty array rather than null, so a caller that reads it after Cancel gets
        /// zero keys.
        /// </summary>
        private long[] mySelectedDocKeys = new long[0];

        public FormStockAssemblySearch(StockAssemblyOrderCommand command, DBSetting dbSetting, string caption, bool multiSelect)
        {
            myMultiSelect = multiSelect;
            DevExpress.XtraGrid.GridControl gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraEditors.SimpleButton sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            DevExpress.XtraEditors.SimpleButton sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            Panel bottom = new Panel();

            gridView1.GridControl = gridControl1;
            // Only the tick column needs editing. In single-select mode the grid stays read-only
            // and the choice is the focused row.
            gridView1.OptionsBehavior.Editable = multiSelect;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            sbtnOK.Text = "&OK";
            sbtnOK.SetBounds(420, 8, 80, 24);
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel.Text = "&Cancel";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.SetBounds(508, 8, 80, 24);
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            bottom.Controls.AddRange(new Control[] { sbtnOK, sbtnCancel });
            Controls.Add(gridControl1);
            Controls.Add(bottom);
            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 360);
            Name = "FormStockAssemblySearch";
            Text = caption;

            // In single-select mode the tick column name is null, so SearchMaster adds no extra
            // column. ListColumns includes A.DocKey, which sbtnOK_Click reads back under the
            // column name "DocKey".
            command.SearchMaster(new CYDETOR.TelroNex.SearchFilter.SearchCriteria(), ListColumns, myOrders, multiSelect ? TickColumn : null);
            gridControl1.DataSource = myOrders;
        }

        /// <summary>The chosen orders' keys: the ticked ones, or the focused one.</summary>
        public long[] SelectedDocKeys
        {
            get { return mySelectedDocKeys; }
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            List<long> keys = new List<long>();
            if (myMultiSelect)
            {
                // The is-bool test skips rows whose tick cell holds DBNull, so only rows ticked
                // true are counted.
                foreach (DataRow row in myOrders.Rows)
                    if (row[TickColumn] is bool && (bool)row[TickColumn])
                        keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            else
            {
                // GetDataRow gives null when no data row is focused, for example on an empty grid,
                // and the check below then adds nothing.
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                if (row != null)
                    keys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            // With nothing chosen, the click returns without setting DialogResult. The dialog
            // stays open and SelectedDocKeys keeps its earlier value.
            if (keys.Count == 0)
                return;
            mySelectedDocKeys = keys.ToArray();
            DialogResult = DialogResult.OK;
        }
    }
}
