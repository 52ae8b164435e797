/*
 * Shows every consignment in a grid and opens the chosen one in the entry form to add, edit or
 * view it, or deletes it. The instance path starts at the buttons, a grid double-click or F5. It
 * goes through FocusedDocKey and an access-right check into OpenDocument or NewDocument, and both
 * end in StartEntryForm, which shows the entry form on its own thread. The static NewDocument,
 * ViewDocument and EditTempDocument do the same without a list window, and each builds its own
 * ConsignmentCommand from the DBSetting. RefreshList reloads the grid from the instance command at
 * start-up, after a delete attempt, from the Refresh button and on F5.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Consignment list window: lists the consignments (ConsignmentCommand's InquireAllMaster) and
    /// opens the entry form to add, edit or view one; its static members are what the main window,
    /// the document dispatcher, the temporary documents and the find window call without a list.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormConsignmentCmd : DevExpress.XtraEditors.XtraForm
    {
        // The list's columns, as the command's inquiry selects them.
        private const string Columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, Description, SalesAgent, Cancelled";

        private DBSetting myDBSetting;
        /// <summary>
        /// Serves the list and the Edit, View and Delete buttons; the static methods never touch it
        /// and create a command of their own.
        /// </summary>
        private ConsignmentCommand myCommand;
        private UserAuthentication myUserAuthentication;

        private DevExpress.XtraEditors.PanelControl panelAction;
        private DevExpress.XtraEditors.SimpleButton sbtnNew;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormConsignmentCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = ConsignmentCommand.Create(dbSetting);
            InitializeComponent();
            TelroNex.ActivityStream.Activity.Log(myDBSetting, "CG", 0, 0, Localizer.GetString(ConsignmentString.OpenedConsignmentListWindow, myUserAuthentication.LoginUserID), "");
            // Must come after InitializeComponent, because RefreshList binds gridControl1, which
            // exists only once that has run.
            RefreshList();
        }

        /// <summary>
        /// The grid is added before the panel, so the panel docks to the top first and the grid
        /// fills the space below it. A grid double-click runs the View handler, Escape presses
        /// Close through CancelButton, and KeyPreview lets the form see F5 even while the grid has
        /// focus.
        /// </summary>
        private void InitializeComponent()
        {
            panelAction = new DevExpress.XtraEditors.PanelControl();
            sbtnNew = NewButton("&New", 0, new EventHandler(sbtnNew_Click));
            sbtnEdit = NewButton("&Edit", 1, new EventHandler(sbtnEdit_Click));
            sbtnView = NewButton("&View", 2, new EventHandler(sbtnView_Click));
            sbtnDelete = NewButton("&Delete", 3, new EventHandler(sbtnDelete_Click));
            sbtnRefresh = NewButton("&Refresh", 4, new EventHandler(sbtnRefresh_Click));
            sbtnClose = NewButton("&Close", 5, new EventHandler(sbtnClose_Click));
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelAction.Dock = DockStyle.Top;
            panelAction.Height = 40;
            panelAction.Controls.AddRange(new Control[] { sbtnNew, sbtnEdit, sbtnView, sbtnDelete, sbtnRefresh, sbtnClose });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.DoubleClick += new EventHandler(sbtnView_Click);

            Controls.Add(gridControl1);
            Controls.Add(panelAction);
            CancelButton = sbtnClose;
            KeyPreview = true;
            Name = "FormConsignmentCmd";
            Text = "Consignment";
            ClientSize = new System.Drawing.Size(760, 480);
            KeyDown += new KeyEventHandler(FormConsignmentCmd_KeyDown);
        }

        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int index, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            // Each button is 80 wide with an 8-pixel gap, so index 0 sits at x 8, index 1 at 96
            // and Close (index 5) at 448.
            button.SetBounds(8 + index * 88, 8, 80, 24);
            button.Click += click;
            return button;
        }

        private void RefreshList()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Only AppException is caught and shown; the finally block restores the cursor
            // whichever way the inquiry ends.
            try
            {
                myCommand.InquireAllMaster(Columns, false);
                // The grid is rebound to DataTableAllMaster after every inquiry.
                gridControl1.DataSource = myCommand.DataTableAllMaster;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>The DocKey of the focused row, or -1 when the list is empty.</summary>
        private long FocusedDocKey()
        {
            // GetDataRow gives null for a handle with no data row, such as in an empty grid, and
            // that becomes the -1 every button handler tests first.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            return row == null ? -1 : CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        }

        /// <summary>Opens the entry form of a consignment on its own thread.</summary>
        public static void StartEntryForm(Consignment consignment)
        {
            // ThreadForm gets the entry form's type by name, a constructor signature of one
            // Consignment and the argument to pass. Every open path (new, temporary, edit, view)
            // ends here.
            ThreadForm form = new ThreadForm(typeof(FormConsignmentEntry).AssemblyQualifiedName, new Type[] { typeof(Consignment) }, new object[] { consignment });
            form.Show();
        }

        /// <summary>Opens a new consignment without a list window (the main window's "New Consignment").</summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            // The access check comes first, so without the right no command is created and nothing
            // is added.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CSGN_NEW", true))
                return;
            Consignment consignment = null;
            try
            {
                // If AddNew fails, consignment stays null, so the error is shown and no entry form
                // opens.
                consignment = ConsignmentCommand.Create(dbSetting).AddNew();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
            }
            if (consignment != null)
                StartEntryForm(consignment);
        }

        /// <summary>Opens a consignment by its DocKey for viewing; a missing record is reported, not opened.</summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CSGN_VIEW", true))
                return;
            // Passing edit as false makes OpenDocument call View rather than Edit.
            OpenDocument(ConsignmentCommand.Create(dbSetting), docKey, false);
        }

        /// <summary>Reopens a consignment kept as a temporary document.</summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CSGN_EDIT", true))
                return;
            Consignment consignment = null;
            try
            {
                // A null load shows the record-does-not-exist message, while an AppException shows
                // its own text; neither case opens the form.
                consignment = ConsignmentCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (consignment == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(ConsignmentStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
            }
            if (consignment != null)
                StartEntryForm(consignment);
        }

        /// <summary>
        /// Shared by ViewDocument and the Edit and View buttons. The edit flag picks command.Edit
        /// or command.View, a null result is reported as a missing record, and only a loaded
        /// consignment reaches StartEntryForm.
        /// </summary>
        private static void OpenDocument(ConsignmentCommand command, long docKey, bool edit)
        {
            Consignment consignment = null;
            try
            {
                consignment = edit ? command.Edit(docKey) : command.View(docKey);
                if (consignment == null)
                    AppMessage.ShowMessage(null, Localizer.GetString(ConsignmentStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
            }
            if (consignment != null)
                StartEntryForm(consignment);
        }

        private void sbtnNew_Click(object sender, EventArgs e)
        {
            // New goes through the static path, so its access check and its fresh command are the
            // same as from the main window.
            NewDocument(myDBSetting);
        }

        private void sbtnEdit_Click(object sender, EventArgs e)
        {
            long docKey = FocusedDocKey();
            // The empty-list test short-circuits, so with no focused row the access right is never
            // consulted.
            if (docKey < 0 || !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT", true))
                return;
            OpenDocument(myCommand, docKey, true);
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            long docKey = FocusedDocKey();
            // Also runs when the grid is double-clicked.
            if (docKey < 0 || !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_VIEW", true))
                return;
            OpenDocument(myCommand, docKey, false);
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            long docKey = FocusedDocKey();
            if (docKey < 0 || !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DELETE", true))
                return;
            // Answering No returns before RefreshList, so the list reloads only after a deletion
            // was attempted.
            if (MessageBox.Show(this, "Delete this consignment?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // The document deletes itself when opened in view mode.
                Consignment consignment = myCommand.View(docKey);
                if (consignment == null)
                    AppMessage.ShowMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_RecordDoesNotExist));
                else
                    consignment.Delete();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            // Runs after a delete, a missing record or a shown error alike, so a row whose record
            // no longer exists drops out of the list.
            RefreshList();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormConsignmentCmd_KeyDown(object sender, KeyEventArgs e)
        {
            // Reached through KeyPreview even when the grid holds focus.
            if (e.KeyCode == Keys.F5)
                RefreshList();
        }
    }
}
