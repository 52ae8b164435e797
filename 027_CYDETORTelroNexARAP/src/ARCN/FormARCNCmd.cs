/*
 * Runs a Windows Forms command window for ARCN documents. A link panel offers new, find and
 * print-listing actions, and a grid panel that can be toggled lists documents with edit, view,
 * preview, print, delete and refresh buttons; a right-click menu and function keys reach the same
 * buttons. The new, edit, view, delete, preview and print actions check rights through the shared
 * UserAuthentication, load the entity through ARCNDataAccess and open FormARCNEdit in a ThreadForm
 * as New, Edit, KnockOff or View. A script object is called at initialize, load-data, close and
 * before preview, and receives FormEventArgs subclasses that expose the form's bar manager, panels
 * and grid. Static entry points open, edit, view or resume a held temporary document without this
 * window, and CheckAndFixDocumentStructure adds any columns a loaded data set lacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// The handlers share the database setting, the user's rights and the script object. All three
    /// are assigned only in the constructor.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormARCNCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database context for the data access, registry, report and script calls made by the
        /// instance handlers.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object created for "ARCNCommandForm". RunMethod calls script methods by name with
        /// an argument type list, so the method names used in this class are the contract with the
        /// script.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// AccessRight on this object gates each action. Load also registers RefreshDesignReport on
        /// it as a listener.
        /// </summary>
        private UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// SelectedDocKey is -1 when no document is focused, and every document action tests for
        /// that value before loading anything.
        /// </summary>
        private ARCNGrid ARCNGrid1;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignDocumentStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDelete;
        private DevExpress.XtraBars.BarButtonItem barBtnEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnRefresh;
        private DevExpress.XtraBars.BarButtonItem barBtnView;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barMenuReport;
        /// <summary>
        /// Context menu attached to the grid; QueryShowPopupMenu sets which of its items are
        /// visible each time it opens.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        /// <summary>
        /// Mirrors the registry startup flag that decides whether Load fills and shows the grid.
        /// Changing the check writes the registry at once.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Holds the grid and its buttons. Its Visible flag is toggled by labelShowGrid_Click and
        /// also decides which shortcut keys reach the grid buttons.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.SimpleButton viewButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelShowGrid;
        private DevExpress.XtraBars.BarButtonItem barBtnNew;
        private DevExpress.XtraBars.BarButtonItem barBtnPreview;

        /// <summary>
        /// Authentication and the script object are created before InitializeComponent. The preview
        /// and print buttons get their report type and database only after the controls exist. Each
        /// opening of the window logs an activity entry under the "RC" code.
        /// </summary>
        public FormARCNCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARCNCommandForm");

            InitializeComponent();
            this.AfterInitializeComponent();

            // Uses the same report type string that the preview and print handlers pass to
            // ReportTool.
            previewButton.ReportType = "AR Credit Note Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "AR Credit Note Document";
            printButton.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_R_Credit_Note_Entry.htm");

            Activity.Log(myDBSetting, "RC", 0, 0, Localizer.GetString(ARCNString.OpenedARCNListWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Runs in this order: initialise the grid, wire grid events, restore the saved layout,
        /// then read the startup flag. If the flag is set, the grid is filled and OnFormLoadData
        /// runs. OnFormInitialize always runs last, after design-report visibility is set, so the
        /// script sees the final menu state.
        /// </summary>
        private void FormARCNCmd_Load(object sender, EventArgs e)
        {
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid);

            ARCNGrid1.Init(myDBSetting);
            
            ARCNGrid1.GridView.FocusedRowChanged +=new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            ARCNGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            ARCNGrid1.GridView.EnableRightMouseDownAsRowSelect();
            barManager1.SetPopupContextMenu(ARCNGrid1.GridControl, popupMenu1);

            // Restores settings from "FormARCNCmd.setting". FormARCNCmd_Closed writes the same
            // file, including the grid's SplitRatio.
            FormUtils.FormSettings.Load("FormARCNCmd.setting", this, false);

            bool startupFlag = DBRegistry.Create(myDBSetting).GetBoolean(new ARCNCommandFormStartupID());
            // When the stored flag is true, this assignment raises CheckedChanged, which writes
            // the same value back to the registry.
            checkEditStartup.Checked = startupFlag;
            if (startupFlag)
            {
                ARCNGrid1.FillGrid(false);
                // Flips the panel's current visibility, the same toggle that labelShowGrid_Click
                // uses.
                this.panelGrid.Visible = !this.panelGrid.Visible;

                FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARCNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
            }

            RefreshDesignReport();
            // Re-evaluates design-menu visibility whenever the user's access rights report a
            // change.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            FormInitializeEventArgs e3 = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e3.GetType() }, new object[] { e3 });
        }

        /// <summary>
        /// Saves the layout and the grid's SplitRatio first, then runs the script's OnFormClosed
        /// hook.
        /// </summary>
        private void FormARCNCmd_Closed(object sender, EventArgs e)
        {
            FormUtils.FormSettings f = new FormUtils.FormSettings(this);
            f.Add(ARCNGrid1, "SplitRatio");
            f.Save("FormARCNCmd.setting");

            FormClosedEventArgs e2 = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// The five document buttons are enabled only while a document is focused. With no row
        /// focused, SelectedDocKey is -1 and all five are disabled.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ARCNGrid1.SelectedDocKey != -1;
            editButton.Enabled = enabled;
            viewButton.Enabled = enabled;
            printButton.Enabled = enabled;
            previewButton.Enabled = enabled;
            deleteButton.Enabled = enabled;
        }

        /// <summary>
        /// Returns at once without AR_CN_NEW. Otherwise the entity from NewARCN goes to
        /// FormARCNEdit in its own ThreadForm, and a failure while creating it is shown as an error
        /// message instead of propagating.
        /// </summary>
        private void labelNewARCN_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_NEW", true))
                return;

            try
            {
                ARCNEntity debitNoteEntity = ARCNDataAccess.Create(myDBSetting).NewARCN();

                ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName,
                        ARCNFormAction.New, debitNoteEntity, myDBSetting);
                t.Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Opens the search list as a modal dialog; the using block disposes it once the dialog
        /// closes.
        /// </summary>
        private void labelEditARCN_Click(object sender, EventArgs e)
        {
            using (FormARCNList f = new FormARCNList(myDBSetting))
            {
                f.ShowDialog(this);
            }
        }

        private void labelPrintARCN_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintARCNListing();
        }

        /// <summary>
        /// Loads data lazily: the grid is filled and OnFormLoadData runs only when no DataSource
        /// exists and the panel is hidden. Example with the startup flag off: the first F4 fills
        /// and shows the grid, the second hides it without reloading, and the third shows the data
        /// already loaded.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            if (ARCNGrid1.DataSource == null && !this.panelGrid.Visible)
            {
                ARCNGrid1.FillGrid(false);

                FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARCNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
            }

            this.panelGrid.Visible = !this.panelGrid.Visible;

            if (this.panelGrid.Visible)
                ARCNGrid1.GridControl.Focus();
        }

        /// <summary>
        /// Stores the check state so the next Load of this window reads it.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            ARCNCommandFormStartupID id = new ARCNCommandFormStartupID();
            id.NewValue = checkEditStartup.Checked;
            reg.SetValue(id);
        }

        /// <summary>
        /// KeyPreview is set, so the form sees keys before its child controls. Escape, Insert, F3
        /// and F4 always work. F2, F12, F8, F7, Delete and F5 reach the grid buttons only while
        /// panelGrid is visible. F7 has two meanings: with the grid visible it prints the focused
        /// document, and with the grid hidden it prints the listing.
        /// </summary>
        private void FormARCNCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == Keys.Insert)//new
            {
                labelNewARCN_Click(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F3)//ListARCN
            {
                labelEditARCN_Click(this, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F4)//Show Grid
            {
                labelShowGrid_Click(this, EventArgs.Empty);
            }
            else if (this.panelGrid.Visible == true)
            {
                // Buttons are driven through PerformClick so their own handlers, access checks
                // included, run unchanged.
                if (e.KeyCode == Keys.F2)//edit
                {
                    this.editButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F12)//view
                {
                    this.viewButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F8)//preview
                {
                    previewButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F7)// print
                {
                    printButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Delete)//delete
                {
                    this.deleteButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F5)//refresh
                {
                    this.refreshButton.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                labelPrintARCN_Click(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Double-clicking a data row acts like View. Clicks on headers or empty space fail the
        /// InRow test and are ignored.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo hitInfo = ARCNGrid1.GridView.GetGridHitInfo();
            if (hitInfo.InRow)
                this.viewButton.PerformClick();
        }

        /// <summary>
        /// Shapes the menu by where the right-click landed. On a row, all five document items show.
        /// On the empty area below the rows they are hidden, leaving New and Refresh. Anywhere else
        /// the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenu1) return;

            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = ARCNGrid1.GridView.GetGridHitInfo();
            if (hitInfo.InRow)
            {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;
            }
            else if (hitInfo.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.EmptyRow)
            {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Routes each menu item to the matching button or link handler, so menu, keys and buttons
        /// share one code path per action.
        /// </summary>
        private void popupMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                this.labelNewARCN_Click(null, null);
            }
            else if (e.Item == barBtnEdit)
            {
                editButton.PerformClick();
            }
            else if (e.Item == barBtnView)
            {
                viewButton.PerformClick();
            }
            else if (e.Item == barBtnPreview)
            {
                previewButton.PerformClick();
            }
            else if (e.Item == barBtnPrint)
            {
                printButton.PerformClick();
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
        /// Holding either AR_CN_EDIT or AR_CN_KNOCK_OFF lets the user through without a prompt.
        /// With neither, AR_CN_EDIT is checked again with true as the second argument, and the
        /// method returns if that fails.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            bool byPass1 = this.myUserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", false);
            bool byPass2 = this.myUserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false);
            if (!byPass1 && !byPass2)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", true))
                    return;
            }

            long docKey = ARCNGrid1.SelectedDocKey;
            if (docKey != -1)
            {
                try
                {
                    ARCNDataAccess dataAccess = ARCNDataAccess.Create(myDBSetting);
                    ARCNEntity invoiceEntity = dataAccess.GetARCN(docKey);
                    // Checks the document date against the fiscal year before any form opens. If
                    // this throws, the catch shows the message.
                    dataAccess.myFiscalYear.CheckTransactionDate(invoiceEntity.DocDate, "ARCN", myDBSetting);

                    // A document with a non-empty SourceType is editable only when the registry
                    // option allows it. Otherwise the user may confirm to open it in KnockOff mode
                    // instead; in both cases the Edit form is not opened.
                    if (invoiceEntity.SourceType.Length != 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ARCNNotAllowToEditDocFromOtherSource)))
                        {
                            ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, ARCNFormAction.KnockOff, invoiceEntity, myDBSetting);
                            t.Show();                            
                        }
                        return;
                    }

                    ThreadForm t1 = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, ARCNFormAction.Edit, invoiceEntity, myDBSetting);
                    t1.Show();
                }
                catch (Exception err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_VIEW", true))
                return;

            long docKey = ARCNGrid1.SelectedDocKey;
            if (docKey != -1)
            {
                try
                {
                    ARCNEntity invoiceEntity = ARCNDataAccess.Create(myDBSetting).GetARCN(docKey);

                    ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, ARCNFormAction.View, invoiceEntity, myDBSetting);
                    t.Show();
                }
                catch (Exception err)
                {
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        /// <summary>
        /// Steps run in this order: right check, focused document, confirmation, SourceType rule,
        /// delete. The tax-transaction confirm handler is attached before DeleteARCN so that, if
        /// the data access raises that event during deletion, FormConfirmChangeTaxTrans handles it.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_DELETE", true))
                return;

            long docKey = ARCNGrid1.SelectedDocKey;
            if (docKey != -1)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedCNRecord)))
                {
                    try
                    {
                        ARCNDataAccess access = ARCNDataAccess.Create(myDBSetting);
                        access.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                        if (access.GetARCN(docKey).SourceType.Length != 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                            return;
                        }
                        access.DeleteARCN(docKey, myUserAuthentication.LoginUserID);

                        // Called on the ARCNGrid type rather than on ARCNGrid1, and only after
                        // DeleteARCN returns without throwing.
                        ARCNGrid.RecordDeleted(docKey);
                    }
                    catch (Exception err)
                    {
                        AppMessage.ShowErrorMessage(this, err.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the grid and reruns OnFormLoadData, so the script can reapply its changes after
        /// every reload.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            ARCNGrid1.FillGrid(false);
            FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARCNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Static entry point for other screens. It follows the same flow as the New link but looks
        /// up its own UserAuthentication and shows errors with no owner window.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_CN_NEW", true))
                return;

            try
            {
                ARCNEntity invoiceEntity = ARCNDataAccess.Create(dbSetting).NewARCN();

                ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName,
                        ARCNFormAction.New, invoiceEntity, dbSetting);
                t.Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Mirrors editButton_Click without a grid; the caller supplies docKey. When neither right
        /// is granted without a prompt, it checks AR_CN_EDIT and then AR_CN_KNOCK_OFF with true,
        /// and returns only if both fail.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication ua = UserAuthentication.GetOrCreate(dbSetting);
            bool byPass1 = ua.AccessRight.IsAccessible("AR_CN_EDIT", false);
            bool byPass2 = ua.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false);
            if (!byPass1 && !byPass2)
            {
                if (!ua.AccessRight.IsAccessible("AR_CN_EDIT", true) && !ua.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", true))
                    return;
            }

            try
            {
                ARCNDataAccess da = ARCNDataAccess.Create(dbSetting);
                ARCNEntity invoiceEntity = da.GetARCN(docKey);
                da.myFiscalYear.CheckTransactionDate(invoiceEntity.DocDate, "ARCN", dbSetting);

                // Applies the same SourceType and KnockOff rule as editButton_Click.
                if (invoiceEntity.SourceType.Length != 0 && !DBRegistry.Create(dbSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ARCNNotAllowToEditDocFromOtherSource)))
                    {
                        ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, ARCNFormAction.KnockOff, invoiceEntity, dbSetting);
                        t.Show();

                    }
                    return;
                }

                ThreadForm t1 = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, ARCNFormAction.Edit, invoiceEntity, dbSetting);
                t1.Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Static view entry point. It checks AR_CN_VIEW, loads the document by key and opens it
        /// read-only as View.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_CN_VIEW", true))
                return;

            try
            {
                ARCNEntity invoiceEntity = ARCNDataAccess.Create(dbSetting).GetARCN(docKey);

                ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName,
                        ARCNFormAction.View, invoiceEntity, dbSetting);
                t.Show();
            }
            catch (Exception err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Reopens a held document loaded from TempDocument under "RC". The data set is first
        /// padded by CheckAndFixDocumentStructure, then wrapped in an ARCNEntity with IsKIV set. A
        /// null data set shows a not-found message, and only DataAccessException is caught here.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DataSet dsARCN = TempDocument.Create(dbSetting).Load("RC", docKey);
                if (dsARCN != null)
                {
                    CheckAndFixDocumentStructure(dsARCN, dbSetting);
                    ARCNEntity entity = new ARCNEntity(dsARCN, dbSetting);
                    entity.IsKIV = true;
                    ARCNFormAction action = ARCNFormAction.New;
                    // A header row in the Added state reopens as New; any other row state reopens
                    // as Edit. Rows[0] requires the ARCN table to hold at least one row.
                    if (dsARCN.Tables["ARCN"].Rows[0].RowState == DataRowState.Added)
                        action = ARCNFormAction.New;
                    else
                        action = ARCNFormAction.Edit;

                    ThreadForm t = new ThreadForm(typeof(FormARCNEdit).AssemblyQualifiedName, action, entity, dbSetting);
                    t.Show();
                }
                else
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(null, err.Message);
            }
        }

        /// <summary>
        /// Adds any missing column to the header table "ARCN" and the detail table "ARCNDTL"; both
        /// tables must exist. Columns already present are never touched, so a second run changes
        /// nothing. Most added columns hold DBNull on existing rows; only InclusiveTax,
        /// RoundingMethod, SupplyPurchase and TaxRate receive values.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(DataSet ds, DBSetting dbSetting)
        {
            DBRegistry dbReg = DBRegistry.Create(dbSetting);

            if (!ds.Tables["ARCN"].Columns.Contains("TaxCurrencyTax"))
                ds.Tables["ARCN"].Columns.Add("TaxCurrencyTax", typeof(decimal));

            if (!ds.Tables["ARCN"].Columns.Contains("LocalTaxableAmt"))
                ds.Tables["ARCN"].Columns.Add("LocalTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARCN"].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables["ARCN"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARCN"].Columns.Contains("Reason"))
                ds.Tables["ARCN"].Columns.Add("Reason", typeof(string));

            if (!ds.Tables["ARCN"].Columns.Contains("OurInvoiceNo"))
                ds.Tables["ARCN"].Columns.Add("OurInvoiceNo", typeof(string));

            if (!ds.Tables["ARCN"].Columns.Contains("InclusiveTax"))
            {
                ds.Tables["ARCN"].Columns.Add("InclusiveTax", typeof(string));
                // Only the first header row gets 'F'. An empty table just gains the column.
                if (ds.Tables["ARCN"].Rows.Count > 0)
                    ds.Tables["ARCN"].Rows[0]["InclusiveTax"] = 'F';
            }
            if (!ds.Tables["ARCN"].Columns.Contains("TaxableAmt"))
                ds.Tables["ARCN"].Columns.Add("TaxableAmt", typeof(decimal));

            if (!ds.Tables["ARCN"].Columns.Contains("GLTrxID"))
                ds.Tables["ARCN"].Columns.Add("GLTrxID", typeof(long));

            if (!ds.Tables["ARCN"].Columns.Contains("TaxDate"))
                ds.Tables["ARCN"].Columns.Add("TaxDate", typeof(DateTime));

            if (!ds.Tables["ARCN"].Columns.Contains("GSTJEDocKey"))
                ds.Tables["ARCN"].Columns.Add("GSTJEDocKey", typeof(long));

            if (!ds.Tables["ARCN"].Columns.Contains("SSTJEDocKey"))
                ds.Tables["ARCN"].Columns.Add("SSTJEDocKey", typeof(long));

            if (!ds.Tables["ARCN"].Columns.Contains("RoundingMethod"))
            {
                ds.Tables["ARCN"].Columns.Add("RoundingMethod", typeof(int));
                // The default rounding method is read from the registry and passed through
                // DocumentHelper.GetLatestRoundingMethod before being stored.
                if (ds.Tables["ARCN"].Rows.Count > 0)
                    ds.Tables["ARCN"].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(dbReg.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
            }

            if (!ds.Tables["ARCNDTL"].Columns.Contains("TaxPermitNo"))
                ds.Tables["ARCNDTL"].Columns.Add("TaxPermitNo", typeof(string));

            if (!ds.Tables["ARCNDTL"].Columns.Contains("SupplyPurchase"))
            {
                ds.Tables["ARCNDTL"].Columns.Add("SupplyPurchase", typeof(string));
                // Unlike the header defaults, which fill only the first row, every detail row gets
                // 'S'.
                foreach (DataRow dr in ds.Tables["ARCNDTL"].Rows)
                    dr["SupplyPurchase"] = 'S';
            }
            if (!ds.Tables["ARCNDTL"].Columns.Contains("TaxCurrencyTax"))
                ds.Tables["ARCNDTL"].Columns.Add("TaxCurrencyTax", typeof(decimal));

            if (!ds.Tables["ARCNDTL"].Columns.Contains("LocalTaxableAmt"))
                ds.Tables["ARCNDTL"].Columns.Add("LocalTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARCNDTL"].Columns.Contains("TaxCurrencyTaxableAmt"))
                ds.Tables["ARCNDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));

            if (!ds.Tables["ARCNDTL"].Columns.Contains("SourceDtlKey"))
                ds.Tables["ARCNDTL"].Columns.Add("SourceDtlKey", typeof(long));

            if (!ds.Tables["ARCNDTL"].Columns.Contains("TaxRate"))
            {
                ds.Tables["ARCNDTL"].Columns.Add("TaxRate", typeof(decimal));
                // Each detail row's rate is looked up from its own TaxType value. A type that
                // TaxType cannot find leaves DBNull for that row instead of stopping the load.
                TaxType tt = TaxType.Create(dbSetting);
                foreach (DataRow dr in ds.Tables["ARCNDTL"].Rows)
                {
                    try
                    {
                        dr["TaxRate"] = tt.GetTaxTypeRate(dr["TaxType"].ToString());
                    }
                    catch (TaxTypeNotFoundException)
                    {
                        dr["TaxRate"] = DBNull.Value;
                    }
                }
            }

            if (!ds.Tables["ARCNDTL"].Columns.Contains("LocalTaxAdjustment"))
                ds.Tables["ARCNDTL"].Columns.Add("LocalTaxAdjustment", typeof(decimal));        
        }

        /// <summary>
        /// Both design items open the report designer for their report type. They are visible only
        /// when RefreshDesignReport finds TOOLS_RPT_SHOW.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AR Credit Note Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AR Credit Note Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the options dialog and then calls SaveReportOption, whatever the user did in the
        /// dialog.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            ARCreditNoteReportCommand command = ARCreditNoteReportCommand.Create(myDBSetting);
            FormBasicReportOption.ShowReportOption(command.ReportOption);
            command.SaveReportOption();
        }

        /// <summary>
        /// The three hyperlinks reuse the click handlers with null arguments, which those handlers
        /// do not read.
        /// </summary>
        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelNewARCN_Click(null ,null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelEditARCN_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            this.labelPrintARCN_Click(null, null);
        }

        /// <summary>
        /// Requires a focused document and AR_CN_DOC_REPORT_PREVIEW. If the DocNo query returns
        /// null, nothing is shown. The script's BeforePreviewDocument can clear AllowPreview to
        /// stop the preview.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            long docKey = ARCNGrid1.SelectedDocKey;
            if (docKey == -1)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PREVIEW", this))
                return;

            try
            {
                ARCreditNoteReportCommand command = ARCreditNoteReportCommand.Create(myDBSetting);

                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARCN WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARCNString.ARCN, docNo.ToString()),
                            "AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "RC";
                    reportInfo.DocKey = docKey;
                    reportInfo.EmailAndFaxInfo = ARCreditNoteReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e2 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
                    // The event args must be stored in Tag before the preview opens, because
                    // CheckBeforePrint and CheckBeforeExport cast Tag back to read the script's
                    // AllowPrint and AllowExport.
                    reportInfo.Tag = e2;

                    if (e2.AllowPreview)
                    {
                        ReportTool.PreviewReport("AR Credit Note Document", command.GetReportDataSource(docKey),
                                myDBSetting, e.DefaultReport, false, command.ReportOption, reportInfo);
                    }
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Handles the preview's CheckBeforePrintEvent; returning false blocks the print. A script
        /// veto is checked first. Then, when the printed-document policy is on and the print count
        /// is above zero, AR_CN_DOC_REPORT_PRINT is required. Example: with the policy on, a count
        /// of 0 returns true with no right check, while a count of 2 needs the right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same rules as CheckBeforePrint to export, reading AllowExport and checking
        /// AR_CN_DOC_REPORT_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Direct print path. Unlike preview it runs no script hook, attaches no check handlers and
        /// sets no Tag.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            long docKey = ARCNGrid1.SelectedDocKey;
            if (docKey == -1)
                return;

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT", this))
                return;

            try
            {
                ARCreditNoteReportCommand command = ARCreditNoteReportCommand.Create(myDBSetting);

                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM ARCN WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARCNString.ARCN, docNo.ToString()),
                            "AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
                    reportInfo.DocType = "RC";
                    reportInfo.DocKey = docKey;

                    ReportTool.PrintReport("AR Credit Note Document", command.GetReportDataSource(docKey),
                            myDBSetting, e.DefaultReport, command.ReportOption, reportInfo);
                }
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        /// <summary>
        /// Shows both design items only when the user has TOOLS_RPT_SHOW. It runs during Load and
        /// again through the access-right listener.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool designPermission = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = designPermission.ToBarItemVisibility();
            barBtnDesignListingStyleReport.Visibility = designPermission.ToBarItemVisibility();
        }

        /// <summary>
        /// Read-only bundle handed to the script hooks: the database, bar manager, command panel,
        /// grid panel, grid control and the form itself. The three subclasses add nothing; their
        /// distinct types are what RunMethod receives in its type list.
        /// </summary>
        public class FormEventArgs
        {
            private BarManager myBarManager;
            private PanelControl myPanelAction;
            private PanelControl myPanelGrid;
            private DevExpress.XtraGrid.GridControl myGridControl;
            private FormARCNCmd myForm;
            private DBSetting myDBSetting;

            public FormEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl
                , FormARCNCmd form)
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
                get { return myDBSetting; }
            }

            public BarManager BarManager
            {
                get { return myBarManager; }
            }

            public PanelControl PanelAction
            {
                get { return myPanelAction; }
            }

            public PanelControl PanelGrid
            {
                get { return myPanelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myGridControl; }
            }

            public FormARCNCmd Form
            {
                get { return myForm; }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize at the end of Load.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl,
                FormARCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }

        /// <summary>
        /// Passed to OnFormClosed after the layout has been saved.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl,
                FormARCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each grid fill: at startup, on the first show and on
        /// refresh.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl,
                FormARCNCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {

            }
        }

        /// <summary>
        /// Draws the grid's group panel text through the shared CommonGridViewHelper.
        /// </summary>
        private void ARCNGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// The designer container owns barManager1 and popupMenu1, so disposing it releases them
        /// before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: panelGrid holds the grid and its buttons, and panelCmd holds the
        /// links, both inside panelControl1. It also wires the control events to the handlers above
        /// and sets KeyPreview so FormARCNCmd_KeyDown sees keys first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARCNCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.ARCNGrid1 = new ARCNGrid();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditStartup = new DevExpress.XtraEditors.CheckEdit();
            this.viewButton = new DevExpress.XtraEditors.SimpleButton();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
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
            this.barBtnDesignDocumentStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barBtnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnView = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPreview = new DevExpress.XtraBars.BarButtonItem();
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
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.ARCNGrid1);
            this.panelGrid.Controls.Add(this.refreshButton);
            this.panelGrid.Controls.Add(this.checkEditStartup);
            this.panelGrid.Controls.Add(this.viewButton);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.deleteButton);
            this.panelGrid.Controls.Add(this.editButton);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "AR Credit Note Document";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // ARCNGrid1
            // 
            resources.ApplyResources(this.ARCNGrid1, "ARCNGrid1");
            this.ARCNGrid1.AutoReload = true;
            this.ARCNGrid1.Criteria = null;
            this.ARCNGrid1.DataSource = null;
            this.ARCNGrid1.MultiSelect = false;
            this.ARCNGrid1.Name = "ARCNGrid1";
            this.ARCNGrid1.ShowDetailField = false;
            this.ARCNGrid1.SplitRatio = 0.2173913F;
            this.ARCNGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.ARCNGrid1_DrawGroupPanelEvent);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // checkEditStartup
            // 
            resources.ApplyResources(this.checkEditStartup, "checkEditStartup");
            this.checkEditStartup.Name = "checkEditStartup";
            this.checkEditStartup.Properties.Caption = resources.GetString("checkEditStartup.Properties.Caption");
            this.checkEditStartup.CheckedChanged += new System.EventHandler(this.checkEditStartup_CheckedChanged);
            // 
            // viewButton
            // 
            resources.ApplyResources(this.viewButton, "viewButton");
            this.viewButton.Name = "viewButton";
            this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "AR Credit Note Document";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // deleteButton
            // 
            this.deleteButton.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("deleteButton.Appearance.ForeColor")));
            this.deleteButton.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblPrint_OpenLink);
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblFind_OpenLink);
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.EnterMoveNextControl = true;
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblNew_OpenLink);
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            this.labelShowGrid.Click += new System.EventHandler(this.labelShowGrid_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // barManager1
            // 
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
            this.barBtnPrint,
            this.barBtnDelete,
            this.barBtnRefresh,
            this.barMenuReport,
            this.barBtnDesignDocumentStyleReport,
            this.barBtnDesignListingStyleReport,
            this.barBtnReportOption,
            this.barBtnNew,
            this.barBtnPreview});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 11;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuReport, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barMenuReport
            // 
            resources.ApplyResources(this.barMenuReport, "barMenuReport");
            this.barMenuReport.Id = 5;
            this.barMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignDocumentStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barMenuReport.MergeOrder = 1;
            this.barMenuReport.Name = "barMenuReport";
            // 
            // barBtnDesignDocumentStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignDocumentStyleReport, "barBtnDesignDocumentStyleReport");
            this.barBtnDesignDocumentStyleReport.Id = 6;
            this.barBtnDesignDocumentStyleReport.Name = "barBtnDesignDocumentStyleReport";
            this.barBtnDesignDocumentStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignDocumentStyleReport_ItemClick);
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 7;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 8;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barBtnEdit
            // 
            resources.ApplyResources(this.barBtnEdit, "barBtnEdit");
            this.barBtnEdit.CategoryGuid = new System.Guid("f1c0f654-ce1b-48da-b533-5573a2430497");
            this.barBtnEdit.Id = 0;
            this.barBtnEdit.Name = "barBtnEdit";
            this.barBtnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnView
            // 
            resources.ApplyResources(this.barBtnView, "barBtnView");
            this.barBtnView.CategoryGuid = new System.Guid("f1c0f654-ce1b-48da-b533-5573a2430497");
            this.barBtnView.Id = 1;
            this.barBtnView.Name = "barBtnView";
            this.barBtnView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPrint
            // 
            resources.ApplyResources(this.barBtnPrint, "barBtnPrint");
            this.barBtnPrint.CategoryGuid = new System.Guid("f1c0f654-ce1b-48da-b533-5573a2430497");
            this.barBtnPrint.Id = 2;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnDelete
            // 
            resources.ApplyResources(this.barBtnDelete, "barBtnDelete");
            this.barBtnDelete.CategoryGuid = new System.Guid("f1c0f654-ce1b-48da-b533-5573a2430497");
            this.barBtnDelete.Id = 3;
            this.barBtnDelete.Name = "barBtnDelete";
            this.barBtnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnRefresh
            // 
            resources.ApplyResources(this.barBtnRefresh, "barBtnRefresh");
            this.barBtnRefresh.CategoryGuid = new System.Guid("f1c0f654-ce1b-48da-b533-5573a2430497");
            this.barBtnRefresh.Id = 4;
            this.barBtnRefresh.Name = "barBtnRefresh";
            this.barBtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnNew
            // 
            resources.ApplyResources(this.barBtnNew, "barBtnNew");
            this.barBtnNew.Id = 9;
            this.barBtnNew.Name = "barBtnNew";
            this.barBtnNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // barBtnPreview
            // 
            resources.ApplyResources(this.barBtnPreview, "barBtnPreview");
            this.barBtnPreview.Id = 10;
            this.barBtnPreview.Name = "barBtnPreview";
            this.barBtnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenu_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnView),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnRefresh, true)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "A_R_Credit_Note_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormARCNCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormARCNCmd";
            this.Closed += new System.EventHandler(this.FormARCNCmd_Closed);
            this.Load += new System.EventHandler(this.FormARCNCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormARCNCmd_KeyDown);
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
    }
}
