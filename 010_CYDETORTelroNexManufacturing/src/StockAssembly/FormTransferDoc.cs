/*
 * A dialog that picks an assembly order and a quantity, then fills the given StockAssembly from
 * that order. The grid lists the uncancelled orders with quantity left, and the quantity box
 * follows the focused order's outstanding quantity. OK checks the quantity and reloads the full
 * order by its DocKey. It passes the order's DataSet and the quantity to TransferFromAO and closes
 * with DialogResult.OK. Any error is shown and the dialog stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// Transfer from Assembly Order (the entry's Transfer from A/O item): lists the uncancelled
    /// assembly orders with quantity still to assemble (Qty - TransferedQty); the chosen order and
    /// the quantity to assemble now go to StockAssembly.TransferFromAO, which takes the order's
    /// item, its lines scaled to that quantity and the order's key. Written from its caller
    /// (FormStockAssemblyEntry_MenuEvents), which the form does not otherwise exist for.
    /// </summary>
    public class FormTransferDoc : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The orders that can still be transferred, oldest first.</summary>
        internal const string OutstandingOrderSQL = "SELECT DocKey, DocNo, DocDate, ItemCode, Description, Qty, ISNULL(TransferedQty, 0) AS TransferedQty, " +
            "Qty - ISNULL(TransferedQty, 0) AS OutstandingQty FROM ASMORDER WHERE Cancelled = ? AND Qty - ISNULL(TransferedQty, 0) > 0 ORDER BY DocDate, DocNo";

        /// <summary>
        /// The assembly being entered; its command's DBSetting serves both the listing query and
        /// the order reload.
        /// </summary>
        private readonly StockAssembly myStockAssembly;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.TextEdit txtQty;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;

        /// <summary>
        /// A null assembly is refused here rather than failing later at the first use of its
        /// Command.
        /// </summary>
        public FormTransferDoc(StockAssembly stockAssembly)
        {
            if (stockAssembly == null)
                throw new ArgumentNullException("stockAssembly");
            myStockAssembly = stockAssembly;
            InitializeComponent();
            // The single ? in the query is filled with the text form of false, so only uncancelled
            // orders are listed.
            gridControl1.DataSource = stockAssembly.Command.DBSetting.GetDataTable(OutstandingOrderSQL, false, CYDETOR.Data.Convert.BooleanToText(false));
            // The quantity box is reset to the newly focused order's outstanding quantity, so any
            // typed value is replaced when the focus moves.
            gridView1.FocusedRowChanged += delegate { ShowOutstandingQty(); };
            ShowOutstandingQty();
        }

        private void InitializeComponent()
        {
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            txtQty = new DevExpress.XtraEditors.TextEdit();
            sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            Panel bottom = new Panel();
            Label lblQty = new Label();

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            lblQty.Text = "Quantity to assemble";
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
            Text = "Transfer from Assembly Order";
        }

        /// <summary>
        /// Null when no row is focused, for example when the list is empty.
        /// </summary>
        private DataRow FocusedOrder
        {
            get { return gridView1.GetDataRow(gridView1.FocusedRowHandle); }
        }

        private void ShowOutstandingQty()
        {
            DataRow row = FocusedOrder;
            // With no focused order the box shows 0; otherwise e.g. Qty 10 and TransferedQty 4
            // give 6.
            txtQty.EditValue = row == null ? 0m : CYDETOR.Data.Convert.ToDecimal(row["OutstandingQty"]);
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedOrder;
            // With no order chosen, OK does nothing and the dialog stays open.
            if (row == null)
                return;
            decimal qty = CYDETOR.Data.Convert.ToDecimal(txtQty.EditValue);
            // Zero, negative, or an empty box that converts to 0 is refused with a message.
            if (qty <= 0)
            {
                AppMessage.ShowErrorMessage(this, "The quantity to assemble must be more than zero.");
                return;
            }
            try
            {
                // The grid row holds only the listed columns, so the order is loaded whole by its
                // key to bring its lines to the transfer.
                StockAssemblyOrder.StockAssemblyOrder order = StockAssemblyOrderCommand.Create(myStockAssembly.Command.DBSetting).View(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                // A null result means the order is no longer there since the list was loaded.
                if (order == null)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                    return;
                }
                myStockAssembly.TransferFromAO(order.myDataSet, qty);
                // Setting DialogResult closes the modal dialog with OK; on an error this line is
                // skipped and the dialog stays open.
                DialogResult = DialogResult.OK;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
