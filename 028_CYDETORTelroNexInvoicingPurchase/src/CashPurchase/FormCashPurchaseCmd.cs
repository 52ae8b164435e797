/*
 * Lists cash purchase documents and opens their entry windows. The constructor builds the command
 * and the grid, registers UpdateDataSet with CashPurchaseCommand.DataSetUpdate, then loads the
 * list; FormClosed removes that same delegate again. RefreshGrid sets DocKey as the table's
 * primary key, which the Delete button needs to find the removed document's row. Edit, View and
 * Delete take the focused document through GetSelectedDocKey and stop when it returns -1. Every
 * entry window is opened through StartEntryForm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// The Cash Purchase list window (the main window's Purchase menu): the documents over
    /// CashPurchaseCommand.LoadAllMasterData in a CashPurchaseGrid, with New, Edit, View, Delete and Refresh, as
    /// its sibling FormPurchaseOrderCmd. The static members open a document's entry window
    /// without the list (the main window's menus, the document dispatcher, the temporary
    /// documents folder). Each checks the INV_PURCHASE_CP_* access right first. Saves made
    /// elsewhere reach the open list through CashPurchaseCommand.DataSetUpdate.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormCashPurchaseCmd : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private CashPurchaseCommand myCommand;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// The table last loaded into the grid, replaced on each refresh; Delete removes its row
        /// from here.
        /// </summary>
        private DataTable myCmdDataTable;
        /// <summary>
        /// The exact instance given to DataSetUpdate.Add is kept so the same one can be passed to
        /// Remove on close.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private CashPurchaseGrid myGrid;

        /// <summary>
        /// InitializeComponent must run first because it creates myGrid, and the grid must be
        /// initialized before RefreshGrid asks it for its column list.
        /// </summary>
        public FormCashPurchaseCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = CashPurchaseCommand.Create(dbSetting);
            InitializeComponent();
            myGrid.ShowTickColumn = false;
            myGrid.Initialize(dbSetting);
            // Removed again on close, so saves made later from other windows no longer reach it.
            CashPurchaseCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            RefreshGrid();
        }

        #region Static entry points
        /// <summary>
        /// Builds FormCashPurchaseEntry by name on a ThreadForm and looks up its constructor by the
        /// document's runtime type, so the entry window needs a constructor that takes that exact
        /// type.
        /// </summary>
        public static void StartEntryForm(CashPurchase document)
        {
            new ThreadForm(typeof(FormCashPurchaseEntry).AssemblyQualifiedName, new Type[] { document.GetType() }, new object[] { document }).Show();
        }

        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_CP_NEW", true))
                return;
            try
            {
                // AddNew may return null; then no window opens and no message is shown.
                CashPurchase document = CashPurchaseCommand.Create(dbSetting).AddNew();
                if (document != null)
                    StartEntryForm(document);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
            }
        }

        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_CP_VIEW", true))
                return;
            try
            {
                // A null result means no document was found for the key, and the user gets the
                // not-exist message.
                CashPurchase document = CashPurchaseCommand.Create(dbSetting).View(docKey);
                if (document == null)
                    AppMessage.ShowMessage(null, RecordDoesNotExist);
                else
                    StartEntryForm(document);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
            }
        }

        /// <summary>
        /// Opens a document kept in the temporary documents folder. One whose structure no longer
        /// reads is removed from the folder after the message.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                // Because of the as cast, a folder entry that loads as some other document type
                // also comes back null and gets the not-exist message.
                CashPurchase document = CashPurchaseCommand.Create(dbSetting).LoadFromKIVFolder(docKey) as CashPurchase;
                if (document == null)
                    AppMessage.ShowMessage(null, RecordDoesNotExist);
                else
                    StartEntryForm(document);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
                // Only a structure error removes the entry from the temporary folder; any other
                // AppException leaves it in place.
                if (e is InvalidDocStructureException)
                    CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, docKey);
            }
        }

        private const string RecordDoesNotExist = "The Cash Purchase does not exist; it may have been deleted.";
        #endregion

        /// <summary>
        /// Buttons are 80 wide and 88 apart, so button i sits at 8 + 88 × i and Close spans 448 to
        /// 528. The panel is added after the grid, so it docks to the top first and the grid fills
        /// what is left. KeyPreview lets F5 reach the form even while the grid has focus, and
        /// CancelButton makes Escape close the window.
        /// </summary>
        private void InitializeComponent()
        {
            panelCmd = new DevExpress.XtraEditors.PanelControl();
            sbtnNew = NewButton("&New", 8, new EventHandler(sbtnNew_Click));
            sbtnEdit = NewButton("&Edit", 8 + 88, new EventHandler(sbtnEdit_Click));
            sbtnView = NewButton("&View", 8 + 176, new EventHandler(sbtnView_Click));
            sbtnDelete = NewButton("&Delete", 8 + 264, new EventHandler(sbtnDelete_Click));
            sbtnRefresh = NewButton("&Refresh", 8 + 352, new EventHandler(sbtnRefresh_Click));
            sbtnClose = NewButton("&Close", 8 + 440, new EventHandler(sbtnClose_Click));
            myGrid = new CashPurchaseGrid();

            panelCmd.Dock = DockStyle.Top;
            panelCmd.Height = 40;
            panelCmd.Controls.AddRange(new Control[] { sbtnNew, sbtnEdit, sbtnView, sbtnDelete, sbtnRefresh, sbtnClose });
            myGrid.Dock = DockStyle.Fill;

            Controls.Add(myGrid);
            Controls.Add(panelCmd);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormCashPurchaseCmd";
            Text = "Cash Purchase";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormCashPurchaseCmd_KeyDown);
            FormClosed += new FormClosedEventHandler(FormCashPurchaseCmd_FormClosed);
        }

        /// <summary>
        /// Every button sits 8 from the panel top, is 80 by 24, and has its click handler attached
        /// before it is returned.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 80, 24);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// On an AppException the message is shown and the previously bound table stays in the
        /// grid.
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                myCmdDataTable = myCommand.LoadAllMasterData(myGrid.BuildSQLColumnList(false), false);
                // Rows.Find in the Delete button throws when the table has no primary key, so
                // DocKey is made the key whenever the loaded table lacks one.
                if (myCmdDataTable.PrimaryKey.Length == 0 && myCmdDataTable.Columns.Contains("DocKey"))
                    myCmdDataTable.PrimaryKey = new DataColumn[] { myCmdDataTable.Columns["DocKey"] };
                myGrid.DataSource = myCmdDataTable;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>A save or delete made in any window of this book: the list is read again.</summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // The callback can still arrive after the window has been disposed; it is ignored
            // then.
            if (IsDisposed)
                return;
            // The update may come from another thread, so BeginInvoke runs RefreshGrid on the
            // window's thread without blocking the sender. The data set and action are not used;
            // the whole list is always read again.
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(RefreshGrid));
            else
                RefreshGrid();
        }

        /// <summary>The focused document's key, or -1 when no document row is focused.</summary>
        private long GetSelectedDocKey(out string docNo)
        {
            // Empty when the table has no DocNo column, so the confirm text then shows no number.
            docNo = "";
            DataRow row = myGrid.GetFocusedDataRow();
            // -1 serves as the "nothing selected" value, both when no row is focused and when the
            // row's DocKey is null.
            if (row == null || row["DocKey"] == DBNull.Value)
                return -1;
            if (row.Table.Columns.Contains("DocNo"))
                docNo = row["DocNo"].ToString();
            return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        }

        private void sbtnNew_Click(object sender, EventArgs e)
        {
            NewDocument(myDBSetting);
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            string docNo;
            long docKey = GetSelectedDocKey(out docNo);
            // The selection is checked before the access right, so an empty selection never raises
            // a rights prompt.
            if (docKey < 0 || !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT", this))
                return;
            try
            {
                CashPurchase document = myCommand.Edit(docKey);
                if (document == null)
                    AppMessage.ShowMessage(this, RecordDoesNotExist);
                else
                    StartEntryForm(document);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            string docNo;
            long docKey = GetSelectedDocKey(out docNo);
            // The view right is checked inside ViewDocument, not here.
            if (docKey >= 0)
                ViewDocument(myDBSetting, docKey);
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            string docNo;
            long docKey = GetSelectedDocKey(out docNo);
            if (docKey < 0 || !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DELETE", this))
                return;
            if (!AppMessage.ShowConfirmMessage(this, string.Format("Delete Cash Purchase {0}?", docNo)))
                return;
            try
            {
                // The database delete comes first; the row leaves the list only when it succeeded.
                myCommand.Delete(docKey);
                // Finding by key depends on the primary key set in RefreshGrid; if the list has
                // been reloaded without this document, the row is simply not found and skipped.
                DataRow row = myCmdDataTable.Rows.Find(docKey);
                if (row != null)
                    row.Delete();
            }
            catch (DBConcurrencyException)
            {
                // A concurrency failure during the delete is reported with the same not-exist
                // message.
                AppMessage.ShowErrorMessage(this, RecordDoesNotExist);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormCashPurchaseCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                RefreshGrid();
        }

        private void FormCashPurchaseCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Without this removal, later saves would keep calling UpdateDataSet on the closed
            // window.
            CashPurchaseCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
        }
    }
}
