/*
 * Lists unposted documents with a tick column and posts the ticked ones. The constructor checks
 * the document type, creates only that type's command, and loads the list, and every later step
 * branches on the same type string. LoadDataSource rebuilds the bound table each time it runs. The
 * Post button commits any pending grid edit, then posts each ticked row by its DocKey. The form
 * closes with OK after a full run; after an error it shows the message and reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Post to GL for the purchase invoices ("PI") and purchase returns ("PR") saved without
    /// posting (opened from each document's command window): the documents the command's
    /// LoadUnpostedMasterData gives are listed with a tick column; Post opens each ticked one
    /// through its command, sets PostToGL and saves it, one document at a time (one that fails
    /// stops the run; the ones before it stay posted). Written from its callers, on the model of
    /// the sales documents' FormSalesPostToGL, with a plain layout.
    /// </summary>
    public class FormPurchasePostToGL : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The master columns listed, as the commands' column builder takes them.</summary>
        public const string ColumnNames = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, Description, CurrencyCode, NetTotal";

        private readonly DBSetting myDBSetting;
        /// <summary>
        /// Always "PI" or "PR"; it picks the command, the caption and every branch below.
        /// </summary>
        private readonly string myDocType;
        /// <summary>
        /// Only the command matching myDocType is created; the other stays null.
        /// </summary>
        private PurchaseInvoiceCommand myPurchaseInvoiceCmd;
        private PurchaseReturnCommand myPurchaseReturnCmd;
        private DataTable myMasterTable;
        private DevExpress.XtraGrid.GridControl gridMaster;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraEditors.SimpleButton sbtnPost;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;

        public FormPurchasePostToGL(DBSetting dbSetting, string docType)
        {
            // Checked first, so no command is made for any other type.
            if (docType != "PI" && docType != "PR")
                throw new ArgumentException("Post to GL is for purchase invoices (PI) and purchase returns (PR): " + docType, "docType");
            myDBSetting = dbSetting;
            myDocType = docType;
            InitializeComponent();
            if (myDocType == "PI")
                myPurchaseInvoiceCmd = PurchaseInvoiceCommand.Create(dbSetting);
            else
                myPurchaseReturnCmd = PurchaseReturnCommand.Create(dbSetting);
            LoadDataSource();
        }

        /// <summary>The listed documents, with the ToBeUpdate tick column.</summary>
        public DataTable MasterTable
        {
            get { return myMasterTable; }
        }

        private void InitializeComponent()
        {
            gridMaster = new DevExpress.XtraGrid.GridControl();
            gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            gvMaster.GridControl = gridMaster;
            gridMaster.MainView = gvMaster;
            gridMaster.Dock = DockStyle.Fill;
            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            sbtnPost = new DevExpress.XtraEditors.SimpleButton();
            sbtnPost.Text = "&Post";
            sbtnPost.SetBounds(8, 8, 80, 24);
            sbtnPost.Click += new EventHandler(sbtnPost_Click);
            sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            sbtnRefresh.Text = "&Refresh";
            sbtnRefresh.SetBounds(96, 8, 80, 24);
            sbtnRefresh.Click += delegate { LoadDataSource(); };
            sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            sbtnClose.Text = "&Close";
            sbtnClose.SetBounds(184, 8, 80, 24);
            sbtnClose.DialogResult = DialogResult.Cancel;
            panelButtons.Controls.AddRange(new Control[] { sbtnPost, sbtnRefresh, sbtnClose });
            Controls.Add(gridMaster);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            Name = "FormPurchasePostToGL";
            Text = myDocType == "PI" ? "Post Purchase Invoice to GL" : "Post Purchase Return to GL";
            ClientSize = new System.Drawing.Size(760, 420);
        }

        private void LoadDataSource()
        {
            try
            {
                // The command for the other type is null, so the call must follow myDocType.
                DataSet ds = myDocType == "PI" ? myPurchaseInvoiceCmd.LoadUnpostedMasterData(ColumnNames) : myPurchaseReturnCmd.LoadUnpostedMasterData(ColumnNames);
                DataTable table = ds != null ? ds.Tables["Master"] : null;
                // With no data set or no "Master" table, an empty table keeps the grid bound.
                if (table == null)
                    table = new DataTable("Master");
                // A loaded table that already has ToBeUpdate keeps its own column.
                if (!table.Columns.Contains("ToBeUpdate"))
                {
                    DataColumn column = new DataColumn("ToBeUpdate", typeof(bool));
                    column.Caption = "Check";
                    // New rows and rows already loaded read false, so the Select in sbtnPost_Click
                    // skips them until ticked.
                    column.DefaultValue = false;
                    table.Columns.Add(column);
                }
                // The table starts with no pending changes.
                table.AcceptChanges();
                myMasterTable = table;
                gridMaster.DataSource = table;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnPost_Click(object sender, EventArgs e)
        {
            // These commit a tick still open in the cell editor to its DataRow; without them the
            // last tick clicked would be missed by the Select below.
            gvMaster.CloseEditor();
            gvMaster.UpdateCurrentRow();
            // With no table loaded, the empty array leads to the message below.
            DataRow[] rows = myMasterTable == null ? new DataRow[0] : myMasterTable.Select("ToBeUpdate = True");
            if (rows.Length == 0)
            {
                AppMessage.ShowMessage(this, "No document is selected.");
                return;
            }
            try
            {
                foreach (DataRow row in rows)
                    Post(Convert.ToInt64(row["DocKey"]));
                // Reached only when every ticked document has been posted.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                // The reload rebuilds the list from the command, and every tick is cleared.
                LoadDataSource();
            }
        }

        private void Post(long docKey)
        {
            if (myDocType == "PI")
            {
                // The document is opened by its key, and the flag is set before Save, so that save
                // posts it.
                PurchaseInvoice.PurchaseInvoice doc = myPurchaseInvoiceCmd.Edit(docKey);
                doc.PostToGL = true;
                doc.Save();
            }
            else
            {
                PurchaseReturn.PurchaseReturn doc = myPurchaseReturnCmd.Edit(docKey);
                doc.PostToGL = true;
                doc.Save();
            }
        }
    }
}
