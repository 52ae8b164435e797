// Transfer window of the purchase entries (Transfer from R/Q, P/O, GRN, P/I): exists nowhere in the
// project, written from its callers as the smallest twin of 019's FormSalesDocumentTransfer, over
// the purchase transfer helper (PurchaseTransferHelper) that lists the source lines and checks them.
// Plain layout: a Partial tab (tick lines, enter the quantity) and a Full tab (tick documents).
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Opened by a purchase entry to pull lines from earlier documents into myDocument; on OK it
    /// calls the document's InternalPartialTransfer or InternalFullTransfer, depending on which tab
    /// is showing.
    /// </summary>
    public class FormPurchaseDocumentTransfer : XtraForm
    {
        private readonly PurchaseDocument myDocument;
        private readonly TransferFrom myTransferFrom;
        private readonly PurchaseTransferHelper myHelper;
        private readonly Type myFullTransferEventArgsType;
        private readonly Type myPartialTransferEventArgsType;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPagePartial;
        private XtraTabPage tabPageFull;
        private GridControl gcPartial;
        private GridControl gcFull;
        private GridView gvPartial;
        private GridView gvFull;
        private CheckEdit checkEditTransferDoc;
        private ComboBoxEdit cbEdtFullTransferOption;
        private PanelControl panelBottom;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        public FormPurchaseDocumentTransfer(DBSetting dbSetting, PurchaseDocument doc, TransferFrom transferFrom,
            Type formFullTransferEventArgsType, Type formPartialTransferEventArgsType)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");
            // The event-argument types are the caller's script hooks; they must derive from the
            // invoicing core's transfer event arguments, as the sales transfer window requires.
            if (formFullTransferEventArgsType == null)
                throw new ArgumentNullException("formFullTransferEventArgsType");
            // IsAssignableFrom accepts the base type itself as well as any class derived from it.
            if (!typeof(FormFullTransferEventArgs).IsAssignableFrom(formFullTransferEventArgsType))
                throw new ArgumentException("formFullTransferEventArgsType should be a type of FormFullTransferEventArgs", "formFullTransferEventArgsType");
            if (formPartialTransferEventArgsType == null)
                throw new ArgumentNullException("formPartialTransferEventArgsType");
            if (!typeof(FormPartialTransferEventArgs).IsAssignableFrom(formPartialTransferEventArgsType))
                throw new ArgumentException("formPartialTransferEventArgsType should be a type of FormPartialTransferEventArgs", "formPartialTransferEventArgsType");

            myDocument = doc;
            myTransferFrom = transferFrom;
            myFullTransferEventArgsType = formFullTransferEventArgsType;
            myPartialTransferEventArgsType = formPartialTransferEventArgsType;
            InitializeComponent();
            Text = "Transfer from " + TransferHelper.TransferFromToDocumentType(transferFrom);

            // The helper is created and filled before the grids are bound; the full list's init
            // also receives gvFull.
            myHelper = PurchaseTransferHelper.Create(dbSetting, transferFrom, doc);
            myHelper.InitPartialTransferItemFromPurchaseTable();
            myHelper.InitFullTransferItemFromPurchaseTable(gvFull);
            gcPartial.DataSource = myHelper.DataTablePartial;
            gcFull.DataSource = myHelper.DataTableFull;
            // PopulateColumns builds grid columns from the bound tables, so the AllowEdit loops
            // below find columns to set only because they run after it.
            gvPartial.PopulateColumns();
            gvFull.PopulateColumns();
            // Only the tick and the quantities to transfer are edited; the rest is read-only.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvPartial.Columns)
                col.OptionsColumn.AllowEdit = col.FieldName == "Transfer" || col.FieldName == "NewQty" || col.FieldName == "NewFOCQty" || col.FieldName == "NewUOM";
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvFull.Columns)
                col.OptionsColumn.AllowEdit = col.FieldName == "Transfer";
        }

        /// <summary>
        /// The bottom panel is shared by both tabs, so the option combo shows even on the Partial
        /// tab, where the partial path never reads it.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new XtraTabControl();
            tabPagePartial = new XtraTabPage();
            tabPageFull = new XtraTabPage();
            gcPartial = new GridControl();
            gcFull = new GridControl();
            gvPartial = new GridView();
            gvFull = new GridView();
            checkEditTransferDoc = new CheckEdit();
            cbEdtFullTransferOption = new ComboBoxEdit();
            panelBottom = new PanelControl();
            btnOK = new SimpleButton();
            btnCancel = new SimpleButton();

            gcPartial.MainView = gvPartial;
            gvPartial.GridControl = gcPartial;
            gcPartial.Dock = DockStyle.Fill;
            gcFull.MainView = gvFull;
            gvFull.GridControl = gcFull;
            gcFull.Dock = DockStyle.Fill;
            tabPagePartial.Text = "Partial Transfer";
            tabPagePartial.Controls.Add(gcPartial);
            tabPageFull.Text = "Full Transfer";
            tabPageFull.Controls.Add(gcFull);
            tabControl1.TabPages.AddRange(new XtraTabPage[] { tabPagePartial, tabPageFull });
            tabControl1.Dock = DockStyle.Fill;

            // The combo's item order follows FullTransferOption's values: the index is the option.
            cbEdtFullTransferOption.Properties.Items.AddRange(new object[] { "Full details", "One document to one item", "Many documents to one item" });
            cbEdtFullTransferOption.SelectedIndex = 0;
            cbEdtFullTransferOption.SetBounds(8, 8, 200, 20);
            checkEditTransferDoc.Text = "Transfer document information";
            checkEditTransferDoc.SetBounds(216, 8, 200, 20);
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(424, 6, 75, 24);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(505, 6, 75, 24);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 36;
            panelBottom.Controls.AddRange(new Control[] { cbEdtFullTransferOption, checkEditTransferDoc, btnOK, btnCancel });

            ClientSize = new System.Drawing.Size(640, 420);
            Controls.Add(tabControl1);
            Controls.Add(panelBottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormPurchaseDocumentTransfer";
        }

        /// <summary>
        /// Only an AppException is turned into a message and false; any other exception passes to
        /// the caller.
        /// </summary>
        private bool Verify(bool full)
        {
            try
            {
                if (full)
                    myHelper.VerifyFull();
                else
                    myHelper.VerifyPartial();
                return true;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The choice goes by the visible tab, so ticks made on the hidden tab are ignored.
            if (tabControl1.SelectedTabPage == tabPagePartial)
            {
                // Commits a pending cell edit so the helper sees the last tick or quantity typed.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPartial);
                DataRow[] rows = myHelper.GetSelectedPartialRowList();
                if (rows.Length == 0)
                {
                    // btnOK carries DialogResult.OK, which would close the form after this
                    // handler; resetting it to None keeps the window open, and every failure path
                    // below does the same.
                    DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(FormPurchaseDocumentTransferStringId.InfoMessage_NothingToTransfered));
                    return;
                }
                if (!Verify(false))
                {
                    DialogResult = DialogResult.None;
                    return;
                }
                // The check box decides whether document information is carried over along with
                // the ticked lines.
                myDocument.InternalPartialTransfer(rows, checkEditTransferDoc.Checked, myTransferFrom);
            }
            else
            {
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvFull);
                if (myHelper.GetSelectedFullRowList().Length > 0)
                {
                    if (!Verify(true))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }
                    // The combo's index is cast directly to FullTransferOption; the selected and
                    // deselected key lists both go to the document.
                    myDocument.InternalFullTransfer(myTransferFrom, myHelper.GetFullSelectedDocKeyList(), myHelper.GetFullDeselectedDocKeyList(),
                        (FullTransferOption)cbEdtFullTransferOption.SelectedIndex, checkEditTransferDoc.Checked);
                }
                else if (!myHelper.HasFullTransferableRecord())
                {
                    // Stays open with a message only when nothing is ticked and nothing can be
                    // transferred; with nothing ticked but records available, DialogResult stays
                    // OK and the form closes without a transfer.
                    DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(FormPurchaseDocumentTransferStringId.InfoMessage_NothingToTransfered));
                }
            }
        }
    }
}
