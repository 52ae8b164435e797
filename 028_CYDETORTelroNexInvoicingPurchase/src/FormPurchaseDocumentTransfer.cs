using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Transfers source documents (request quotations, purchase orders or goods received notes of
    /// the document's creditor) into a purchase document: PurchaseTransferHelper lists the
    /// documents that can be transferred, ticked ones already transferred; OK checks them
    /// (VerifyFull: one creditor) and copies the newly ticked ones whole, and takes out the
    /// unticked ones, through the document's InternalFullTransfer. Written from 028's cash
    /// purchase entry; it exists nowhere in the tree, so this is the smallest window: full
    /// transfer only (line-by-line partial transfer is not offered), and the entry's event
    /// argument types are kept but no script is run with them.
    /// </summary>
    public class FormPurchaseDocumentTransfer : Form
    {
        private readonly PurchaseDocument myDocument;
        private readonly TransferFrom myTransferFrom;
        private readonly PurchaseTransferHelper myHelper;
        private readonly DataGridView grid = new DataGridView();
        private readonly CheckBox chkTransferDocInfo = new CheckBox { Text = "Transfer document information", Checked = true, AutoSize = true };

        public FormPurchaseDocumentTransfer(DBSetting dbSetting, PurchaseDocument doc, TransferFrom transferFrom, Type fullTransferEventArgsType, Type partialTransferEventArgsType)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");
            myDocument = doc;
            myTransferFrom = transferFrom;
            FullTransferEventArgsType = fullTransferEventArgsType;
            PartialTransferEventArgsType = partialTransferEventArgsType;
            myHelper = PurchaseTransferHelper.Create(dbSetting, transferFrom, doc);

            Text = "Transfer from " + transferFrom;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 400);

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button btnOK = new Button { Text = "OK" };
            btnOK.Click += new EventHandler(btnOK_Click);
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK, chkTransferDocInfo });

            Controls.Add(grid);
            Controls.Add(buttons);
            CancelButton = btnCancel;
        }

        public Type FullTransferEventArgsType { get; private set; }

        public Type PartialTransferEventArgsType { get; private set; }

        public PurchaseTransferHelper Helper
        {
            get { return myHelper; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                myHelper.InitFullTransferItemFromPurchaseTable();
                grid.DataSource = myHelper.DataTableFull;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>Copies in the newly ticked documents and takes out the unticked ones.</summary>
        public void Transfer(bool transferDocumentInfo)
        {
            myHelper.VerifyFull();
            if (myHelper.GetSelectedFullRowList().Length == 0)
                return;
            myDocument.InternalFullTransfer(myTransferFrom, myHelper.GetFullSelectedDocKeyList(), myHelper.GetFullDeselectedDocKeyList(), FullTransferOption.FullDetails, transferDocumentInfo);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            grid.EndEdit();
            try
            {
                Transfer(chkTransferDocInfo.Checked);
                DialogResult = DialogResult.OK;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
