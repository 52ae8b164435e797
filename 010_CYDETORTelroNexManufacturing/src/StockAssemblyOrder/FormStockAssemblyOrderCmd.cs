/*
 * Shows every stock assembly order in a read-only grid under a row of command buttons, and offers
 * static methods that open an order in its entry form through ThreadForm. New and View entry
 * points check an access right first; each entry point asks an order command to create, load or
 * open the order and passes any non-null result to StartEntryForm, showing caught exceptions as
 * error messages. The window keeps one command and one orders table, filled by RefreshList on
 * load, F5 and Refresh. Edit, View and Delete act on the grid's focused row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Stock Assembly Order: the main window's list of assembly orders, its New, Find and Print
    /// links and the Edit, View, Delete and Refresh buttons over the focused order; and the static
    /// entry points other windows call (new order, view, edit a draft, open from a notification,
    /// open an order's entry form). Written from those callers (023's main window, helper and
    /// start, 028's notification link, the order's find and entry forms), after its sibling
    /// FormStockAssemblyCmd, with a plain layout of its own.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyOrderCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The list's columns (ASMORDER as A, as StockAssemblyOrderCommandSQL.SearchMaster names it).</summary>
        internal const string ListColumns = "A.DocKey, A.DocNo, A.DocDate, A.ItemCode, A.Description, A.Qty, A.TransferedQty, A.NetTotal, A.Cancelled, A.PrintCount";

        /// <summary>
        /// Kept so that New and View can go through the static entry points, which build their own
        /// commands, and for the system option lookup.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// One command for the window's life, used for the list, Find, Edit, Delete and the user's
        /// access rights.
        /// </summary>
        private StockAssemblyOrderCommand myCommand;
        /// <summary>
        /// Created on the first refresh and refilled in place afterwards, so the grid stays bound
        /// to the same table. Delete removes rows from it directly.
        /// </summary>
        private DataTable myOrders;

        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private ContextMenuStrip menuPrint;

        public FormStockAssemblyOrderCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myCommand = StockAssemblyOrderCommand.Create(dbSetting);
            InitializeComponent();
        }

        #region Entry points for other windows
        /// <summary>
        /// ThreadForm gets the entry form's type name, a constructor signature of the order's
        /// runtime type and the order itself.
        /// </summary>
        public static void StartEntryForm(StockAssemblyOrder order)
        {
            new ThreadForm(typeof(FormStockAssemblyOrderEntry).AssemblyQualifiedName,
                new Type[] { order.GetType() }, new object[] { order }).Show();
        }

        public static void NewDocument(DBSetting dbSetting)
        {
            // Without the new right nothing opens. A null from AddNew also opens nothing.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("MF_ASMORDER_NEW", true))
                return;
            try
            {
                StockAssemblyOrder order = StockAssemblyOrderCommand.Create(dbSetting).AddNew();
                if (order != null)
                    StartEntryForm(order);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("MF_ASMORDER_VIEW", true))
                return;
            Open(StockAssemblyOrderCommand.Create(dbSetting), docKey, false);
        }

        /// <summary>
        /// Unlike the other entry points, no access right is checked here, and only
        /// DataAccessException is caught.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                StockAssemblyOrder order = StockAssemblyOrderCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (order == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_RecordsNotExist));
                else
                    StartEntryForm(order);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// The link of a goods-received notification (028's PurchaseCommonFunction): from the
        /// business flow it opens assembly order processing for the order, otherwise the order.
        /// </summary>
        public static void CallFromNotification(long docKey, bool isFromBF)
        {
            // The notification passes only the key and flag, so the application's DBSetting is
            // used.
            DBSetting dbSetting = CYDETOR.TelroNex.Application.DBSetting;
            // StartBusinessFlow may be unset; then even a business-flow call falls back to viewing
            // the order.
            if (isFromBF && StockAssemblyOrderCommand.StartBusinessFlow != null)
                StockAssemblyOrderCommand.StartBusinessFlow(dbSetting, docKey);
            else
                ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// edit picks command.Edit over command.View. A null order shows the records-not-exist
        /// message instead of a form.
        /// </summary>
        private static void Open(StockAssemblyOrderCommand command, long docKey, bool edit)
        {
            try
            {
                StockAssemblyOrder order = edit ? command.Edit(docKey) : command.View(docKey);
                if (order == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_RecordsNotExist));
                else
                    StartEntryForm(order);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Seven buttons 80 wide are placed 88 apart from x = 8, so Refresh, the seventh, sits at 8
        /// + 6 × 88 = 536. The grid is added before the top-docked panel so the panel is laid out
        /// first and the fill grid takes the rest. KeyPreview lets F5 reach the form while the grid
        /// has focus.
        /// </summary>
        private void InitializeComponent()
        {
            panelCmd = new DevExpress.XtraEditors.PanelControl();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            menuPrint = new ContextMenuStrip();
            menuPrint.Items.Add("Stock Assembly Order Listing", null, delegate { CommandCenter.PrintStockAssemblyOrderListing(); });
            menuPrint.Items.Add("Stock Assembly Order Detail Listing", null, delegate { CommandCenter.PrintStockAssemblyOrderDetailListing(); });
            menuPrint.Items.Add("Outstanding Stock Assembly Order Listing", null, delegate { CommandCenter.PrintOutstandingStockAssemblyOrderListing(); });

            int left = 8;
            foreach (object[] button in new object[][] {
                new object[] { "&New", new EventHandler(New_Click) }, new object[] { "&Find", new EventHandler(Find_Click) },
                new object[] { "&Print", new EventHandler(Print_Click) }, new object[] { "&Edit", new EventHandler(Edit_Click) },
                new object[] { "&View", new EventHandler(View_Click) }, new object[] { "&Delete", new EventHandler(Delete_Click) },
                new object[] { "&Refresh", new EventHandler(Refresh_Click) } })
            {
                DevExpress.XtraEditors.SimpleButton b = new DevExpress.XtraEditors.SimpleButton();
                b.Text = (string)button[0];
                b.SetBounds(left, 8, 80, 24);
                b.Click += (EventHandler)button[1];
                panelCmd.Controls.Add(b);
                left += 88;
            }
            panelCmd.Dock = DockStyle.Top;
            panelCmd.Height = 40;
            gridView1.GridControl = gridControl1;
            gridView1.OptionsBehavior.Editable = false;
            gridView1.DoubleClick += new EventHandler(View_Click);
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;

            Controls.Add(gridControl1);
            Controls.Add(panelCmd);
            KeyPreview = true;
            Name = "FormStockAssemblyOrderCmd";
            Text = "Stock Assembly Order";
            ClientSize = new System.Drawing.Size(800, 500);
            Load += new EventHandler(FormStockAssemblyOrderCmd_Load);
            KeyDown += new KeyEventHandler(FormStockAssemblyOrderCmd_KeyDown);
        }

        private void FormStockAssemblyOrderCmd_Load(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void FormStockAssemblyOrderCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
                RefreshList();
        }

        /// <summary>Every order (the command's search with no filter), newest number last.</summary>
        private void RefreshList()
        {
            // The wait cursor is reset in finally even when the search throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (myOrders == null)
                    myOrders = new DataTable();
                // An empty SearchCriteria applies no filter. The null tick-column name asks for no
                // tick column.
                myCommand.SearchMaster(new CYDETOR.TelroNex.SearchFilter.SearchCriteria(), ListColumns, myOrders, null);
                myOrders.DefaultView.Sort = "DocNo";
                gridControl1.DataSource = myOrders;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Null when no row is focused, for example on an empty grid; Edit, View and Delete then do
        /// nothing.
        /// </summary>
        private DataRow FocusedOrder
        {
            get { return gridView1.GetDataRow(gridView1.FocusedRowHandle); }
        }

        private void New_Click(object sender, EventArgs e)
        {
            NewDocument(myDBSetting);
        }

        private void Find_Click(object sender, EventArgs e)
        {
            // Modal, sharing this window's command, and disposed when closed.
            using (FormStockAssemblyFind find = new FormStockAssemblyFind(myCommand))
                find.ShowDialog(this);
        }

        private void Print_Click(object sender, EventArgs e)
        {
            Control button = (Control)sender;
            // Drops the report menu just below the clicked button's lower-left corner.
            menuPrint.Show(button, new System.Drawing.Point(0, button.Height));
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedOrder;
            // Edit needs a focused row and the edit right.
            if (row == null || !myCommand.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_EDIT", this))
                return;
            // A printed order needs the printed-edit right as well, as the find window asks.
            if (CYDETOR.Data.Convert.ToInt32(row["PrintCount"]) > 0
                && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && !myCommand.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentModifyConfirmation)))
                return;
            // Opens through Open with edit true, so command.Edit loads the order.
            Open(myCommand, CYDETOR.Data.Convert.ToInt64(row["DocKey"]), true);
        }

        private void View_Click(object sender, EventArgs e)
        {
            // Does not use myCommand: ViewDocument builds its own command and checks the view
            // right. Double-clicking a row also comes here.
            DataRow row = FocusedOrder;
            if (row != null)
                ViewDocument(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            DataRow row = FocusedOrder;
            if (row == null || !myCommand.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DELETE", this))
                return;
            // The same printed-document check as Edit, with the delete right and delete
            // confirmation.
            if (CYDETOR.Data.Convert.ToInt32(row["PrintCount"]) > 0
                && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && !myCommand.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Message_PrintedDocumentDeleteConfirmation)))
                return;
            // The confirmation names the order by its DocNo.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_DeleteStockAssemblyOrder, row["DocNo"])))
                return;
            try
            {
                // The database delete runs first. Only if it succeeds is the row deleted and
                // accepted, so it leaves the table instead of staying in the Deleted state. If
                // Delete throws, the row stays and the error is shown.
                myCommand.Delete(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                row.Delete();
                myOrders.AcceptChanges();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void Refresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }
    }
}
