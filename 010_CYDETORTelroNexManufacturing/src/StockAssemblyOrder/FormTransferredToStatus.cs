using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Transferred To Status (the order entry's Check Transferred To Status item): the stock
    /// assemblies made from the order (ASM.FromAsmOrderDocKey, which StockAssembly.TransferFromAO
    /// sets) with their dates and quantities. Written from its caller, which the form does not
    /// otherwise exist for.
    /// </summary>
    public class FormTransferredToStatus : DevExpress.XtraEditors.XtraForm
    {
        internal const string TransferredToSQL = "SELECT DocNo, DocDate, ItemCode, Description, Qty, Cancelled FROM ASM WHERE FromAsmOrderDocKey = ? ORDER BY DocDate, DocNo";

        public FormTransferredToStatus(StockAssemblyOrder order)
        {
            if (order == null)
                throw new ArgumentNullException("order");
            DevExpress.XtraGrid.GridControl gridControl1 = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraEditors.SimpleButton sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            Panel bottom = new Panel();

            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            sbtnClose.Text = "&Close";
            sbtnClose.DialogResult = DialogResult.Cancel;
            sbtnClose.SetBounds(508, 8, 80, 24);
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 40;
            bottom.Controls.Add(sbtnClose);
            Controls.Add(gridControl1);
            Controls.Add(bottom);
            CancelButton = sbtnClose;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(600, 300);
            Name = "FormTransferredToStatus";
            Text = "Transferred To Status: " + order.DocNo;

            gridControl1.DataSource = order.Command.DBSetting.GetDataTable(TransferredToSQL, false, order.DocKey);
        }
    }
}
