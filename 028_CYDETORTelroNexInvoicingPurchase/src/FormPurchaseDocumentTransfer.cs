// The purchase entries' transfer window (request quotation, purchase order, goods received note
// or purchase invoice into the document being entered). It exists nowhere in the tree, so it is
// written from its callers in the smallest form: the creditor's open source documents to copy
// whole (ticked) and their open lines to copy in part (new quantities), both from 028's
// PurchaseTransferHelper, checked by it and copied by the document's InternalFullTransfer /
// InternalPartialTransfer. The sales twin (019 FormSalesDocumentTransfer) has the full layout.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    public class FormPurchaseDocumentTransfer : DevExpress.XtraEditors.XtraForm
    {
        private readonly PurchaseDocument myDocument;
        private readonly TransferFrom myTransferFrom;
        private readonly PurchaseTransferHelper myHelper;
        private readonly TabControl myTabs = new TabControl();
        private readonly CheckBox myTransferDocInfo = new CheckBox();
        private readonly ComboBox myFullTransferOption = new ComboBox();

        /// <summary>The event argument types the entry's scripts get for a full and a partial transfer.</summary>
        public Type FormFullTransferEventArgsType { get; private set; }
        public Type FormPartialTransferEventArgsType { get; private set; }

        public FormPurchaseDocumentTransfer(DBSetting dbSetting, PurchaseDocument doc, TransferFrom transferFrom,
            Type formFullTransferEventArgsType, Type formPartialTransferEventArgsType)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");
            myDocument = doc;
            myTransferFrom = transferFrom;
            FormFullTransferEventArgsType = formFullTransferEventArgsType;
            FormPartialTransferEventArgsType = formPartialTransferEventArgsType;
            myHelper = PurchaseTransferHelper.Create(dbSetting, transferFrom, doc);
            myHelper.InitFullTransferItemFromPurchaseTable();
            myHelper.InitPartialTransferItemFromPurchaseTable();

            Text = Localizer.GetString(TitleOf(transferFrom));
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(760, 420);

            myTabs.Dock = DockStyle.Fill;
            myTabs.TabPages.Add(MakePage("Full Transfer", myHelper.DataTableFull, "Transfer"));
            myTabs.TabPages.Add(MakePage("Partial Transfer", myHelper.DataTablePartial, "NewQty", "NewFOCQty"));

            Panel bottom = new Panel();
            bottom.Dock = DockStyle.Bottom;
            bottom.Height = 36;
            myTransferDocInfo.Text = "Transfer document information";
            myTransferDocInfo.Checked = true;
            myTransferDocInfo.SetBounds(8, 8, 200, 20);
            myFullTransferOption.DropDownStyle = ComboBoxStyle.DropDownList;
            // In the order of FullTransferOption's values.
            myFullTransferOption.Items.AddRange(new object[] { "Full details", "One document to one item", "Many documents to one item" });
            myFullTransferOption.SelectedIndex = 0;
            myFullTransferOption.SetBounds(216, 7, 200, 21);
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(596, 6, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(677, 6, 75, 23);
            bottom.Controls.AddRange(new Control[] { myTransferDocInfo, myFullTransferOption, btnOK, btnCancel });
            Controls.Add(myTabs);
            Controls.Add(bottom);
            CancelButton = btnCancel;
        }

        private static FormPurchaseDocumentTransferStringId TitleOf(TransferFrom transferFrom)
        {
            switch (TransferHelper.TransferFromToDocumentType(transferFrom))
            {
                case "RQ": return FormPurchaseDocumentTransferStringId.Code_TransferFromRequestQuotation;
                case "GR": return FormPurchaseDocumentTransferStringId.Code_TransferFromGoodsReceivedNote;
                case "PI": return FormPurchaseDocumentTransferStringId.Code_TransferFromPurchaseInvoice;
                default: return FormPurchaseDocumentTransferStringId.Code_TransferFromPurchaseOrder;
            }
        }

        private static TabPage MakePage(string caption, DataTable table, params string[] editableColumns)
        {
            TabPage page = new TabPage(caption);
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.DataSource = table == null ? null : new DataView(table);
            grid.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn column in grid.Columns)
                    column.ReadOnly = Array.IndexOf(editableColumns, column.DataPropertyName) < 0;
            };
            page.Controls.Add(grid);
            return page;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Validate();
            try
            {
                if (myTabs.SelectedIndex == 1)
                {
                    DataRow[] rows = myHelper.GetSelectedPartialRowList();
                    if (rows.Length == 0)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(FormPurchaseDocumentTransferStringId.InfoMessage_NothingToTransfered));
                        return;
                    }
                    myHelper.VerifyPartial();
                    myDocument.InternalPartialTransfer(rows, myTransferDocInfo.Checked, myTransferFrom);
                }
                else
                {
                    if (myHelper.GetSelectedFullRowList().Length == 0)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(FormPurchaseDocumentTransferStringId.InfoMessage_NothingToTransfered));
                        return;
                    }
                    myHelper.VerifyFull();
                    myDocument.InternalFullTransfer(myTransferFrom, myHelper.GetFullSelectedDocKeyList(), myHelper.GetFullDeselectedDocKeyList(),
                        (FullTransferOption)myFullTransferOption.SelectedIndex, myTransferDocInfo.Checked);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
