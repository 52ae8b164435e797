/*
 * Runs the window that lists AR invoices and starts every action on them: a link panel offers New,
 * Find, Print and a grid toggle, and a grid panel offers Edit, View, Delete and Refresh. The
 * buttons, context menu, double-click and function keys all lead to the same handlers. Each
 * document action checks an access right, loads or creates the entity through ARInvoiceDataAccess
 * and opens FormARInvoiceEdit on its own ThreadForm in New, Edit or View mode. Static helpers open
 * documents with no command window, including temp copies whose dataset schema is patched first.
 * Script hooks OnFormInitialize, OnFormLoadData and OnFormClosed receive the form's bar manager,
 * panels and grid; window settings and the grid split ratio persist in "FormARInvoiceCmd.setting".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    [SingleInstanceThreadForm]
    public class FormARInvoiceCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database settings handed to every data access, registry, script and activity call, and
        /// passed on to each editing form this window opens.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object named "ARInvoiceCommandForm"; it receives the OnFormInitialize,
        /// OnFormLoadData and OnFormClosed hook calls.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Per-database login object, used for every access-right check and for the user ID in the
        /// activity log entry.
        /// </summary>
        private UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Invoice listing grid; its SelectedDocKey is -1 when no document row is focused, and
        /// every row action tests for that value before doing anything.
        /// </summary>
        private ARInvoiceGrid arInvoiceGrid1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDelete;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem btnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem barBtnView;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barMenuReport;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        /// <summary>
        /// Mirrors a registry flag that decides whether the grid is filled as soon as the window
        /// loads.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton viewButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;

        /// <summary>
        /// Authentication and the script object are set up before InitializeComponent, so both
        /// exist before the Load handler uses them.
        /// </summary>
        public FormARInvoiceCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARInvoiceCommandForm");
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_R_Invoice_Entry.htm");

            // Records the opening of this window in the activity stream under the "RI" code with
            // both numeric arguments zero; the message is localized and includes the login user
            // ID.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting,
                "RI",
                0,
                0,
                Localizer.GetString(ARInvoiceString.OpenedARInvoiceListWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Runs in a fixed order: grid setup, saved settings, the optional first fill with its data
        /// hook, report menu rights, and the OnFormInitialize hook last of all.
        /// </summary>
        private void FormARInvoiceCmd_Load(object sender, EventArgs e)
        {
            // Gives the link labels hover tracking.
            CYDETOR.Controls.Utils.SetHottrackControls(
                this.lblNew, 
                this.lblFind,
                this.lblPrint,
                this.labelShowGrid);

            // The grid is initialized with the database settings before its view events are hooked
            // and before FillGrid can run.
            arInvoiceGrid1.Init(myDBSetting);
            arInvoiceGrid1.GridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            arInvoiceGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            // Right mouse down also selects the row, so the context menu below acts on the row
            // under the cursor and not on a row focused earlier.
            CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(arInvoiceGrid1.GridView);
            barManager1.SetPopupContextMenu(arInvoiceGrid1.GridControl, popupMenu1);

            // Restores settings saved by the Closed handler; these include the grid's SplitRatio.
            CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormARInvoiceCmd.setting", this, false);

            // When the flag is false the grid stays empty; labelShowGrid_Click then fills it the
            // first time the user shows it.
            bool showGrid = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.ARInvoiceCommandFormStartupID());
            checkEditStartup.Checked = showGrid;
            if (showGrid)
            {
                arInvoiceGrid1.FillGrid(false);
                // The panel's visibility is flipped, not set, which keeps it in step with
                // labelShowGrid_Click; that handler fills the grid lazily only when it has no data
                // source and the panel is hidden.
                panelGrid.Visible = !panelGrid.Visible;

                FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, this.panelCmd, this.panelGrid, arInvoiceGrid1.GridControl, this);
                // OnFormLoadData runs only after a fill, here and in labelShowGrid_Click and
                // refreshButton_Click, so a script can act on the loaded rows.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
            }

            this.RefreshDesignReport();

            // RefreshDesignReport runs now and again whenever access rights change, with this form
            // given along with the callback.
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);

            FormInitializeEventArgs formInitializeArgs = new FormInitializeEventArgs(myDBSetting, barManager1, this.panelCmd, this.panelGrid, arInvoiceGrid1.GridControl, this);
            // OnFormInitialize runs on every load, whether or not the grid was filled, and after
            // any OnFormLoadData call.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formInitializeArgs.GetType() }, new object[] { formInitializeArgs });
        }

        /// <summary>
        /// Saves window settings plus the grid's SplitRatio under the same file name Load reads,
        /// then gives scripts the OnFormClosed hook.
        /// </summary>
        private void FormARInvoiceCmd_Closed(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            settings.Add(arInvoiceGrid1, "SplitRatio");
            settings.Save("FormARInvoiceCmd.setting");
            FormClosedEventArgs formClosedArgs = new FormClosedEventArgs(myDBSetting, barManager1, this.panelCmd, this.panelGrid, arInvoiceGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { formClosedArgs.GetType() }, new object[] { formClosedArgs });
        }

        /// <summary>
        /// Edit, View and Delete follow whether a document row is focused; when SelectedDocKey is
        /// -1 all three are disabled. Refresh is never touched here.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool selected = (arInvoiceGrid1.SelectedDocKey != -1);
            editButton.Enabled = selected;
            viewButton.Enabled = selected;
            deleteButton.Enabled = selected;
        }

        /// <summary>
        /// Builds a blank entity and opens the editor in New mode on a separate ThreadForm. Any
        /// failure while creating it is shown as an error message and does not propagate.
        /// </summary>
        private void labelNewARInvoice_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_IV_NEW", true))
                return;

            try
            {
                ARInvoiceEntity entity = ARInvoiceDataAccess.Create(myDBSetting).NewARInvoice();
                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.New, entity, myDBSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Find opens the invoice list modally, owned by this window; the using block disposes it
        /// once it closes.
        /// </summary>
        private void labelEditARInvoice_Click(object sender, EventArgs e)
        {
            using (FormARInvoiceList form = new FormARInvoiceList(myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Printing the listing is delegated to CommandCenter; this form supplies no settings for
        /// it.
        /// </summary>
        private void labelPrintARInvoice_Click(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.Controller.CommandCenter.PrintARInvoiceListing();
        }

        /// <summary>
        /// The first time the grid is shown with no data it is filled and the data hook runs; after
        /// that the label only hides or shows the panel.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            if (arInvoiceGrid1.DataSource == null && !panelGrid.Visible)
            {
                arInvoiceGrid1.FillGrid(false);
                FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, this.panelCmd, this.panelGrid, arInvoiceGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
            }

            panelGrid.Visible = !panelGrid.Visible;

            if (panelGrid.Visible)
            {
                // The grid takes focus when it appears, so arrow keys move through its rows at
                // once.
                arInvoiceGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Writes the checkbox state to the registry on every change. Setting Checked in the Load
        /// handler may raise this too, and that writes back the value just read.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, System.EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.RegistryID.CommandFormStartupID.ARInvoiceCommandFormStartupID id = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.ARInvoiceCommandFormStartupID();
            id.NewValue = checkEditStartup.Checked;
            registry.SetValue(id);
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this sees keys before child controls do.
        /// Escape, Insert, F3 and F4 always work. F2, F12, Delete and F5 work only while the grid
        /// is visible and go through PerformClick, so the button handlers' access checks still
        /// apply. F7 prints only while the grid is hidden. For example, pressing Delete with the
        /// grid hidden does nothing here.
        /// </summary>
        private void FormARInvoiceCmd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                this.labelNewARInvoice_Click(this, System.EventArgs.Empty);
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                this.labelEditARInvoice_Click(this, System.EventArgs.Empty);
                return;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.F4)
            {
                this.labelShowGrid_Click(this, System.EventArgs.Empty);
                return;
            }

            if (panelGrid.Visible)
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F2)
                {
                    editButton.PerformClick();
                    return;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.F12)
                {
                    viewButton.PerformClick();
                    return;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    deleteButton.PerformClick();
                    return;
                }

                if (e.KeyCode == System.Windows.Forms.Keys.F5)
                {
                    refreshButton.PerformClick();
                    return;
                }
            }
            else
            {
                if (e.KeyCode == System.Windows.Forms.Keys.F7)
                {
                    this.labelPrintARInvoice_Click(this, System.EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// Only a double-click on a data row opens the invoice, in view mode; clicks on headers or
        /// empty space are ignored.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(arInvoiceGrid1.GridView).InRow)
                viewButton.PerformClick();
        }

        /// <summary>
        /// Acts only on this form's context menu. Over a row all items show; over the empty area
        /// below the rows, Edit, View and Delete are hidden, leaving New and Refresh; anywhere
        /// else, such as headers, the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
                return;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(arInvoiceGrid1.GridView);
            if (info.InRow)
            {
                DevExpress.XtraBars.BarItemVisibility v;
                barBtnView.Visibility = barBtnDelete.Visibility = barBtnEdit.Visibility = v = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
            {
                DevExpress.XtraBars.BarItemVisibility v;
                barBtnView.Visibility = barBtnDelete.Visibility = barBtnEdit.Visibility = v = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
                e.Cancel = true;
        }

        /// <summary>
        /// New calls its handler directly with null arguments, which it does not read; the other
        /// items press the matching buttons so their checks run once, in one place.
        /// </summary>
        private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                labelNewARInvoice_Click(null, null);
            }
            else if (e.Item == barBtnEdit)
            {
                editButton.PerformClick();
            }
            else if (e.Item == barBtnView)
            {
                viewButton.PerformClick();
            }
            else if (e.Item == barBtnDelete)
            {
                deleteButton.PerformClick();
            }
            else if (e.Item == barBtnRefresh)
            {
                refreshButton.PerformClick();
            }
        }

        /// <summary>
        /// The access right and the selection are checked before anything is loaded. The
        /// fiscal-year date check runs inside the try, so an exception from it goes to the catch
        /// and the editor does not open.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_IV_EDIT", true))
                return;

            long key = arInvoiceGrid1.SelectedDocKey;
            if (key == -1)
                return;

            try
            {
                ARInvoiceDataAccess dataAccess = ARInvoiceDataAccess.Create(myDBSetting);
                ARInvoiceEntity entity = dataAccess.GetARInvoice(key);

                dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARInvoice", myDBSetting);

                // A non-empty SourceType marks an invoice created elsewhere; such invoices can be
                // edited only when the registry setting allows it.
                if (entity.SourceType.Length > 0
                    && DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.Edit, entity, myDBSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Viewing checks only the access right and the selection; there is no fiscal-year or
        /// source check, because nothing is changed.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_IV_VIEW", true))
                return;

            long key = arInvoiceGrid1.SelectedDocKey;
            if (key == -1)
                return;

            try
            {
                ARInvoiceEntity entity = ARInvoiceDataAccess.Create(myDBSetting).GetARInvoice(key);
                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.View, entity, myDBSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// The POS posting lookup runs outside the try, so an exception from it is not caught here.
        /// An invoice posted from POS is refused with its POS document number before the user is
        /// asked to confirm.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_IV_DELETE", true))
                return;

            long key = arInvoiceGrid1.SelectedDocKey;
            if (key == -1)
                return;

            string posDocNo = CYDETOR.TelroNex.POSHelper.GetPosPostingDocumentNo(this.myDBSetting, "RI", key);
            if (posDocNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, posDocNo));
                return;
            }

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedInvoice)))
            {
                try
                {
                    ARInvoiceDataAccess dataAccess = ARInvoiceDataAccess.Create(myDBSetting);
                    // Lets the data access layer ask the user, through the shared confirmation
                    // form, before it changes tax transactions during the delete.
                    dataAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

                    // The source-type rule is checked only after the user has confirmed, so a
                    // confirmed delete can still be refused here.
                    if ( dataAccess.GetARInvoice(key).SourceType.Length > 0
                      && DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                        return;
                    }

                    dataAccess.DeleteARInvoice(key);
                    // Called on the grid class, not on this instance, so it is handed only the
                    // deleted key.
                    ARInvoiceGrid.RecordDeleted(key);
                }
                catch (Exception err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        /// <summary>
        /// Refills the grid and repeats the data hook, the same pair of steps the Load handler runs
        /// when the startup flag is set.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            arInvoiceGrid1.FillGrid(false);
            FormLoadDataEventArgs formLoadDataArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, this.panelCmd, this.panelGrid, arInvoiceGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { formLoadDataArgs.GetType() }, new object[] { formLoadDataArgs });
        }

        /// <summary>
        /// Same flow as labelNewARInvoice_Click but usable without an open command window; errors
        /// are shown with no owner form.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_IV_NEW", true))
                return;

            try
            {
                ARInvoiceEntity entity = ARInvoiceDataAccess.Create(dbSetting).NewARInvoice();
                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.New, entity, dbSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Unlike the instance handler, this also requires the invoice's sales agent to pass the
        /// user's agent filter. The agent check runs before the fiscal-year check, and a failed
        /// agent check returns silently with no message.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_IV_EDIT", true))
                return;

            try
            {
                ARInvoiceDataAccess dataAccess = ARInvoiceDataAccess.Create(dbSetting);
                ARInvoiceEntity entity = dataAccess.GetARInvoice(docKey);

                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(entity.SalesAgent.ToString()))
                    return;

                dataAccess.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARInvoice", dbSetting);

                if (entity.SourceType.Length > 0
                    && DBRegistry.Create(dbSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.Edit, entity, dbSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Applies the same sales-agent filter as EditDocument, returning silently when the agent
        /// is not allowed.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_IV_VIEW", true))
                return;

            try
            {
                ARInvoiceEntity entity = ARInvoiceDataAccess.Create(dbSetting).GetARInvoice(docKey);
                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidSalesAgent(entity.SalesAgent.ToString()))
                    return;

                new CYDETOR.Application.ThreadForm(
                    typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                    new object[] { ARInvoiceFormAction.View, entity, dbSetting }
                    ).Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Reopens a temp copy stored under the "RI" code. A null dataset shows a
        /// cannot-find-record message. Only DataAccessException is caught here; any other exception
        /// propagates to the caller.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                System.Data.DataSet ds = CYDETOR.TelroNex.Common.TempDocument.Create(dbSetting).Load("RI", docKey);
                if (ds != null)
                {
                    // The schema is patched before the entity is built from the dataset, so the
                    // entity sees every column it may read.
                    CheckAndFixDocumentStructure(ds, dbSetting);
                    ARInvoiceEntity entity = new ARInvoiceEntity(ds, dbSetting);
                    // Marks the entity as a temp (KIV) document before it reaches the editor.
                    entity.IsKIV = true;

                    ARInvoiceFormAction action;
                    // A header row still in the Added state never existed in the database. For
                    // example, a temp copy of an unsaved invoice opens in New mode, while a temp
                    // copy of a saved one opens in Edit mode.
                    if (ds.Tables["ARInvoice"].Rows[0].RowState == System.Data.DataRowState.Added)
                        action = ARInvoiceFormAction.New;
                    else
                        action = ARInvoiceFormAction.Edit;

                    new CYDETOR.Application.ThreadForm(
                        typeof(FormARInvoiceEdit).AssemblyQualifiedName,
                        new object[] { action, entity, dbSetting }
                        ).Show();
                }
                else
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Adds any column missing from the "ARInvoice" header table and the "ARInvoiceDTL" detail
        /// table; both tables must exist. Every step is skipped when its column is already there,
        /// so a second call changes nothing. Most added columns stay null; InclusiveTax,
        /// RoundingMethod and TaxRate get values.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(System.Data.DataSet ds, DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);

            if (!ds.Tables["ARInvoice"].Columns.Contains("TaxCurrencyTax"))
                ds.Tables["ARInvoice"].Columns.Add("TaxCurrencyTax", typeof(decimal));

            if (!ds.Tables["ARInvoice"].Columns.Contains("LocalTaxableAmt"))
                ds.Tables["ARInvoice"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!ds.Tables["ARInvoice"].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables["ARInvoice"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARInvoice"].Columns.Contains("InclusiveTax"))
            {
                ds.Tables["ARInvoice"].Columns.Add("InclusiveTax", typeof(System.String));
                // Only the first header row gets the default, the same row EditTempDocument reads;
                // an empty table gets the column alone.
                if (ds.Tables["ARInvoice"].Rows.Count > 0)
                    ds.Tables["ARInvoice"].Rows[0]["InclusiveTax"] = 'F';
            }

            if (!ds.Tables["ARInvoice"].Columns.Contains("TaxableAmt"))
                ds.Tables["ARInvoice"].Columns.Add("TaxableAmt", typeof(decimal));

            if (!ds.Tables["ARInvoice"].Columns.Contains("GLTrxID"))
                ds.Tables["ARInvoice"].Columns.Add("GLTrxID", typeof(long));

            if (!ds.Tables["ARInvoice"].Columns.Contains("TaxDate"))
                ds.Tables["ARInvoice"].Columns.Add("TaxDate", typeof(System.DateTime));

            if (!ds.Tables["ARInvoice"].Columns.Contains("RoundingMethod"))
            {
                ds.Tables["ARInvoice"].Columns.Add("RoundingMethod", typeof(int));
                // The header's rounding method comes from the registry default, passed through
                // GetLatestRoundingMethod.
                if (ds.Tables["ARInvoice"].Rows.Count > 0)
                    ds.Tables["ARInvoice"].Rows[0]["RoundingMethod"] =
                        CYDETOR.TelroNex.Data.DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
            }
            

            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("TaxPermitNo"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("TaxPermitNo", typeof(string));

            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("TaxCurrencyTax"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("TaxCurrencyTax", typeof(decimal));

            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("LocalTaxableAmt"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("SourceDtlKey"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("SourceDtlKey", typeof(long));

            // Each detail row's rate is filled from its TaxType code when the column is added. A
            // code the tax table does not know gives DBNull, and the loop goes on with the next
            // row.
            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("TaxRate"))
            {
                ds.Tables["ARInvoiceDTL"].Columns.Add("TaxRate", typeof(decimal));

                CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
                foreach (DataRow row in ds.Tables["ARInvoiceDTL"].Rows)
                {
                    try
                    {
                        row["TaxRate"] = taxType.GetTaxTypeRate(row["TaxType"].ToString());
                    }
                    catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                    {
                        row["TaxRate"] = DBNull.Value;
                    }
                }
            }

            if (!ds.Tables["ARInvoiceDTL"].Columns.Contains("LocalTaxAdjustment"))
                ds.Tables["ARInvoiceDTL"].Columns.Add("LocalTaxAdjustment", typeof(decimal));
        }

        /// <summary>
        /// Opens the report designer for the "AR Invoice Listing" report with this form's database
        /// settings.
        /// </summary>
        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("AR Invoice Listing", myDBSetting);
        }

        /// <summary>
        /// SaveReportOption is called after the option dialog returns, with no check of how the
        /// dialog was closed.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ARInvoiceReportCommand command = ARInvoiceReportCommand.Create(myDBSetting);
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(command.ReportOption);
            command.SaveReportOption();
        }

        /// <summary>
        /// The three hyperlink handlers forward to the label handlers with null arguments; those
        /// handlers do not read them.
        /// </summary>
        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelNewARInvoice_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelEditARInvoice_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelPrintARInvoice_Click(null, null);
        }

        /// <summary>
        /// Shows the design-report menu item only to users with the "TOOLS_RPT_SHOW" right. It is
        /// called at load and again through the access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool show = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignListingStyleReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(show);
        }

        /// <summary>
        /// Group panel text is drawn by the shared accounting grid helper, with true as its last
        /// argument.
        /// </summary>
        private void arInvoiceGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

        /// <summary>
        /// The grid is disposed and set to null here; components holds the bar manager and popup
        /// menu created with it, so disposing it frees them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (arInvoiceGrid1 != null)
                {
                    arInvoiceGrid1.Dispose();
                    arInvoiceGrid1 = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: builds the panels, bars and context menu, wires each event handler named
        /// above, and turns on KeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARInvoiceCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.arInvoiceGrid1 = new ARInvoiceGrid();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barMenuReport = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();

            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.arInvoiceGrid1);
            this.panelGrid.Controls.Add(this.refreshButton);
            this.panelGrid.Controls.Add(this.checkEditStartup);
            this.panelGrid.Controls.Add(this.viewButton);
            this.panelGrid.Controls.Add(this.deleteButton);
            this.panelGrid.Controls.Add(this.editButton);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";

            resources.ApplyResources(this.arInvoiceGrid1, "arInvoiceGrid1");
            this.arInvoiceGrid1.AutoReload = true;
            this.arInvoiceGrid1.Criteria = null;
            this.arInvoiceGrid1.DataSource = null;
            this.arInvoiceGrid1.MultiSelect = false;
            this.arInvoiceGrid1.Name = "arInvoiceGrid1";
            this.arInvoiceGrid1.ShowDetailField = false;
            this.arInvoiceGrid1.SplitRatio = 0.25F;
            this.arInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.arInvoiceGrid1_DrawGroupPanelEvent);

            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);

            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);

            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);

            this.deleteButton.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);

            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);

            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";

            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);

            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);

            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);

            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);

            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";

            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                this.bar1});
            this.barManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
                ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("barManager1.Categories")))});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.barBtnEdit,
                this.barBtnView,
                this.btnPrint,
                this.barBtnDelete,
                this.barBtnRefresh,
                this.barMenuReport,
                this.barBtnDesignListingStyleReport,
                this.barBtnReportOption,
                this.barBtnNew});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);

            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");

            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 0;
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";

            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);

            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 2;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);

            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");

            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.CategoryGuid = new System.Guid("3c95ef21-18c1-4886-b06c-b8786b015068");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("3c95ef21-18c1-4886-b06c-b8786b015068");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.CategoryGuid = new System.Guid("3c95ef21-18c1-4886-b06c-b8786b015068");
            this.btnPrint.Id = 2;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("3c95ef21-18c1-4886-b06c-b8786b015068");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("3c95ef21-18c1-4886-b06c-b8786b015068");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 3;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);

            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
                new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";

            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";

            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_Invoice_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARInvoiceCmd";
            this.Closed += new System.EventHandler(this.FormARInvoiceCmd_Closed);
            this.Load += new System.EventHandler(this.FormARInvoiceCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARInvoiceCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Base for the script hook arguments. It holds the form's live bar manager, panels, grid
        /// control and the form itself, not copies, so a script can change the running window. All
        /// properties are read-only.
        /// </summary>
        public class FormEventArgs
        {
            private DevExpress.XtraBars.BarManager myBarManager;
            private DevExpress.XtraEditors.PanelControl myPanelAction;
            private DevExpress.XtraEditors.PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormARInvoiceCmd myForm;
            private DBSetting myDBSetting;
            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARInvoiceCmd form)
            {
                myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myDBSetting;
                }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get
                {
                    return myBarManager;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get
                {
                    return myPanelAction;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get
                {
                    return myPanelGrid;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myGridControl;
                }
            }

            public FormARInvoiceCmd Form
            {
                get
                {
                    return myForm;
                }
            }
        }

        /// <summary>
        /// The three subclasses add no members. Their distinct types, sent in the Type array to
        /// RunMethod, let each script method signature match one hook.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARInvoiceCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }
    }
}
