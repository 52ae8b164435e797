// Transfer from Assembly Order (the purchase order entry's Transfer from A/O item): exists nowhere
// in the project, written from its caller and from PurchaseOrder.PartialTransferFromAO, which
// takes the chosen assembly order material lines (DtlKey, ItemCode, Description, FurtherDescription,
// Location, ProjNo, DeptNo and the quantity and UOM to buy as NewQty and NewUOM). Plain layout:
// the uncancelled assembly orders' material lines still to be bought (line quantity less what
// uncancelled purchase orders already took from it, in the item's base UOM); the user ticks lines
// and may change the quantity.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public class FormPurchaseOrderTransferFromAO : XtraForm
    {
        internal const string OutstandingMaterialSQL =
            "SELECT D.DtlKey, A.DocNo, A.DocDate, D.ItemCode, D.Description, D.FurtherDescription, D.Location, D.ProjNo, D.DeptNo, " +
            "I.BaseUOM AS NewUOM, D.Qty - ISNULL((SELECT SUM(P.SmallestQty) FROM PODTL P INNER JOIN PO Q ON P.DocKey = Q.DocKey " +
            "WHERE P.FromAODtlKey = D.DtlKey AND Q.Cancelled = ?), 0) AS NewQty " +
            "FROM ASMORDER A INNER JOIN ASMORDERDTL D ON A.DocKey = D.DocKey LEFT OUTER JOIN Item I ON I.ItemCode = D.ItemCode " +
            "WHERE A.Cancelled = ? ORDER BY A.DocDate, A.DocNo, D.Seq";

        private readonly DataTable myTable;
        private GridControl gridControl1;
        private GridView gridView1;
        private PanelControl panelBottom;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private DataRow[] mySelectedRows = new DataRow[0];

        public FormPurchaseOrderTransferFromAO(DBSetting dbSetting)
        {
            InitializeComponent();
            string notCancelled = CYDETOR.Data.Convert.BooleanToText(false);
            myTable = dbSetting.GetDataTable(OutstandingMaterialSQL, false, notCancelled, notCancelled);
            PrepareTable(myTable);
            gridControl1.DataSource = myTable;
            gridView1.PopulateColumns();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridView1.Columns)
                col.OptionsColumn.AllowEdit = col.FieldName == "Tick" || col.FieldName == "NewQty";
        }

        /// <summary>The ticked lines with a quantity above zero, after OK.</summary>
        public DataRow[] SelectedRows
        {
            get { return mySelectedRows; }
        }

        /// <summary>
        /// Drops the lines with nothing left to buy and adds the tick column (unticked).
        /// </summary>
        internal static void PrepareTable(DataTable table)
        {
            if (!table.Columns.Contains("Tick"))
                table.Columns.Add("Tick", typeof(bool)).DefaultValue = false;
            foreach (DataRow row in table.Select())
            {
                if (CYDETOR.Data.Convert.ToDecimal(row["NewQty"]) <= 0)
                    row.Delete();
                else
                    row["Tick"] = false;
            }
            table.AcceptChanges();
        }

        /// <summary>The ticked lines whose quantity to buy is above zero.</summary>
        internal static DataRow[] GetSelectedRows(DataTable table)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["Tick"] is bool && (bool)row["Tick"]
                    && CYDETOR.Data.Convert.ToDecimal(row["NewQty"]) > 0)
                    rows.Add(row);
            }
            return rows.ToArray();
        }

        private void InitializeComponent()
        {
            gridControl1 = new GridControl();
            gridView1 = new GridView();
            panelBottom = new PanelControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();
            gridControl1.MainView = gridView1;
            gridView1.GridControl = gridControl1;
            gridControl1.Dock = DockStyle.Fill;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(8, 6, 75, 24);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(89, 6, 75, 24);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 36;
            panelBottom.Controls.AddRange(new Control[] { btnOK, btnCancel });
            ClientSize = new System.Drawing.Size(640, 400);
            Controls.Add(gridControl1);
            Controls.Add(panelBottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormPurchaseOrderTransferFromAO";
            Text = "Transfer from Assembly Order";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            mySelectedRows = GetSelectedRows(myTable);
        }
    }
}
