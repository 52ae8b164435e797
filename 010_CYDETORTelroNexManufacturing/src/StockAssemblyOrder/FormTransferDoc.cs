/*
 * Lists outstanding sales order lines in a read-only grid and lets the user pick one line and a
 * quantity, which go to the order's TransferFromSO. Whenever focus moves, the quantity box is
 * refilled with the focused line's outstanding quantity. So the default is the whole remainder,
 * but any positive amount is accepted. DtlKey, ItemCode and OutstandingQty are read from the
 * query's own column names, so the SQL and the code that reads rows must keep those names in step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Transfer from Sales Order (the order entry's Transfer from S/O item): lists the sales order
    /// lines of uncancelled orders still outstanding (SmallestQty - TransferedQty, as 003's sales
    /// order processing counts it); the chosen line and the quantity go to
    /// StockAssemblyOrder.TransferFromSO, which takes the line's item and key. Written from its
    /// caller (FormStockAssemblyOrderEntry.CopyPasteAndButtons), which the form does not otherwise exist for.
    /// </summary>
    public class FormTransferDoc : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The outstanding quantity is SmallestQty less TransferedQty, with nulls counted as zero.
        /// For example, 10 and 4 give 6, while 5 and 5 give 0, and that line is left out. Lines
        /// without an item code are also dropped. The single ? parameter is the order's Cancelled
        /// flag.
        /// </summary>
        internal const string OutstandingLineSQL = "SELECT A.DtlKey, B.DocNo, B.DocDate, B.DebtorCode, A.ItemCode, A.Description, " +
            "COALESCE(A.SmallestQty, 0) - COALESCE(A.TransferedQty, 0) AS OutstandingQty FROM SODTL A INNER JOIN SO B ON A.DocKey = B.DocKey " +
            "WHERE B.Cancelled = ? AND COALESCE(A.SmallestQty, 0) - COALESCE(A.TransferedQty, 0) > 0 AND A.ItemCode IS NOT NULL ORDER BY B.DocDate, B.DocNo, A.Seq";

        private readonly StockAssemblyOrder myOrder;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.TextEdit txtQty;

        public FormTransferDoc(StockAssemblyOrder order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            myOrder = order;
            InitializeComponent();
            // BooleanToText(false) fills the Cancelled parameter, so only uncancelled sales orders
            // are listed.
            gridControl1.DataSource = order.Command.DBSetting.GetDataTable(OutstandingLineSQL, false, CYDETOR.Data.Convert.BooleanToText(false));
            gridView1.FocusedRowChanged += delegate { ShowOutstandingQty(); };
            // Fills the box for the row focused at load. With no rows it shows 0.
            ShowOutstandingQty();
        }

        private void InitializeComponent()
        {
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtQty = new DevExpress.XtraEditors.TextEdit();
            DevExpress.XtraEditors.SimpleButton sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            DevExpress.XtraEditors.SimpleButton sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            Panel bottom = new Panel();
            Label lblQty = new Label();

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            lblQty.Text = "Quantity to order";
            lblQty.SetBounds(8, 12, 130, 20);
            txtQty.SetBounds(140, 10, 100, 22);
            sbtnOK.Text = "&OK";
            sbtnOK.SetBounds(420, 8, 80, 24);
            sbtnOK.Click += new EventHandler(sbtnOK_Click);
            sbtnCancel.Text = "&Cancel";
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.SetBounds(508, 8, 80, 24);
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            bottom.Controls.AddRange(new Control[] { lblQty, txtQty, sbtnOK, sbtnCancel });
            Controls.Add(gridControl1);
            Controls.Add(bottom);
            AcceptButton = sbtnOK;
            CancelButton = sbtnCancel;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 360);
            Name = "FormTransferDoc";
            Text = "Transfer from Sales Order";
        }

        private DataRow FocusedLine
        {
            get { return gridView1.GetDataRow(gridView1.FocusedRowHandle); }
        }

        private void ShowOutstandingQty()
        {
            DataRow row = FocusedLine;
            // No focused row gives 0. Otherwise the focused line's OutstandingQty is shown as the
            // default.
            txtQty.EditValue = row == null ? 0m : CYDETOR.Data.Convert.ToDecimal(row["OutstandingQty"]);
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedLine;
            // With no line chosen, OK does nothing and the dialog stays open.
            if (row == null)
                return;
            decimal qty = CYDETOR.Data.Convert.ToDecimal(txtQty.EditValue);
            // Zero or negative quantities are refused with a message, and the dialog stays open
            // for correction.
            if (qty <= 0)
            {
                AppMessage.ShowErrorMessage(this, "The quantity to order must be more than zero.");
                return;
            }
            // The line's DtlKey and ItemCode go to the order together with the quantity.
            // DialogResult is set only after that call returns.
            myOrder.TransferFromSO(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), row["ItemCode"].ToString(), qty);
            DialogResult = DialogResult.OK;
        }
    }
}
