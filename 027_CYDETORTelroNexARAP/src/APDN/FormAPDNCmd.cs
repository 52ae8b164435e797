/*
 * Runs the list window for AP debit notes: a command panel with links, a grid panel that can be
 * shown or hidden, buttons, shortcut keys and a right-click menu over the grid. Each action checks
 * an access right, reads the selected document key from the grid, loads the document through
 * APDNDataAccess and opens FormAPDNEdit in a ThreadForm as New, Edit or View. The form calls named
 * methods on a script object when it initializes, loads grid data, closes and previews, passing
 * the nested event-argument types so scripts can reach the form's controls. Static entry points
 * let other code open, edit, view or restore a temporary document without this window. Preview and
 * print build a ReportInfo whose print and export checks read flags a script set before preview.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Scripting;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APDN
{
	[SingleInstanceThreadForm]
    public partial class FormAPDNCmd : XtraForm
    {
        /// <summary>
        /// Connection settings passed in at construction and reused by every data access, registry,
        /// report and script call in the form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Script object for the "APDNCommandForm" name; every hook below (OnFormInitialize,
        /// OnFormLoadData, OnFormClosed, BeforePreviewDocument) goes through it with a single
        /// event-argument parameter.
        /// </summary>
        private ScriptObject myScriptObject;
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// Builds the script object and user authentication before InitializeComponent, so both
        /// exist by the time any designer-wired handler can run.
        /// </summary>
        public FormAPDNCmd(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APDNCommandForm");
            InitializeComponent();
            this.AfterInitializeComponent();
            // The report buttons get their report type and DB settings here as well as in the
            // designer; SetDBSetting can only run in code because the settings arrive through the
            // constructor.
            previewButton.ReportType = "AP Debit Note Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "AP Debit Note Document";
            printButton.SetDBSetting(myDBSetting);
            Help.HelpProvider.SetHelpTopic(panelHeader1, @"A_P_Debit_Note_Entry.htm");
            // Logs the opening of the list window against the "PD" document type, with zero keys
            // because no document is involved yet.
            Activity.Log(myDBSetting, "PD", 0, 0, Localizer.GetString(APDNString.OpenedAPDNListWindow, myUserAuthentication.LoginUserID), string.Empty);
        }

        /// <summary>
        /// Load order matters: the grid is initialized before its view events are hooked, and the
        /// OnFormInitialize script hook runs last, whether or not data was loaded at startup.
        /// </summary>
        private void FormAPDNCmd_Load(object sender, EventArgs e)
        {
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, labelShowGrid);

            apDNGrid1.Init(myDBSetting);
            this.apDNGrid1.GridView.FocusedRowChanged += gridView1_FocusedRowChanged;
            apDNGrid1.GridView.DoubleClick += GridView_DoubleClick;

            // Right-clicking selects the row under the cursor first, so the popup menu and
            // SelectedDocKey refer to the same document.
            apDNGrid1.GridView.EnableRightMouseDownAsRowSelect();
            this.barManager1.SetPopupContextMenu(apDNGrid1.GridControl, popupMenu1);

            // Restores saved form settings from the same file name that FormAPDNCmd_Closed writes,
            // including the grid split ratio.
            FormUtils.FormSettings.Load("FormAPDNCmd.setting", this, false);
            // Reads the per-database "load on startup" flag; setting checkEditStartup.Checked from
            // it raises CheckedChanged when the value differs, which writes the same value back to
            // the registry.
            bool isLoadOnStartup = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.APDNCommandFormStartupID());
            checkEditStartup.Checked = isLoadOnStartup;
            if (isLoadOnStartup)
            {
                apDNGrid1.FillGrid(false);
                // Toggles the grid panel after filling; labelShowGrid_Click uses the same toggle,
                // so both paths leave the panel in the same state.
                this.panelGrid.Visible = !this.panelGrid.Visible;

                FormLoadDataEventArgs formDataEventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, apDNGrid1.GridControl, this);
                // OnFormLoadData is raised only after FillGrid, so scripts see the loaded rows;
                // refreshButton_Click and labelShowGrid_Click raise it the same way.
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formDataEventArgs.GetType() }, new object[] { formDataEventArgs });
            }

            RefreshDesignReport();
            // Registers RefreshDesignReport as a listener so the design-report menu items update
            // when the user's access rights change while the form is open.
            myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);

            FormInitializeEventArgs formEventArgs = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, apDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
        }

        /// <summary>
        /// Saves the grid's SplitRatio together with the form settings, then tells scripts the form
        /// has closed.
        /// </summary>
        private void FormAPDNCmd_Closed(object sender, EventArgs e)
        {
            FormUtils.FormSettings settings = new FormUtils.FormSettings(this);
            settings.Add(apDNGrid1, "SplitRatio");
            settings.Save("FormAPDNCmd.setting");

            FormClosedEventArgs formEventArgs = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, apDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { formEventArgs.GetType() }, new object[] { formEventArgs });
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // SelectedDocKey is -1 when no document row is focused, for example on an empty grid
            // or a group row, so every per-document button is disabled then.
            bool isRowSelected = (apDNGrid1.SelectedDocKey != -1);
            editButton.Enabled = isRowSelected;
            viewButton.Enabled = isRowSelected;
            printButton.Enabled = isRowSelected;
            previewButton.Enabled = isRowSelected;
            deleteButton.Enabled = isRowSelected;
        }

        /// <summary>
        /// Shared by the Insert key, the New link and the popup New item; it needs no selected row,
        /// only the AP_DN_NEW right.
        /// </summary>
        private void labelNewAPDN_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_NEW", true))
            {
                return;
            }
            try
            {
                // NewAPDN creates an unsaved entity; the edit form opens on its own thread and
                // this window does not wait for it.
                APDNEntity emptyAPDN = APDNDataAccess.Create(myDBSetting).NewAPDN();
                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { APDNFormAction.New, emptyAPDN, myDBSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Opens the separate find/list dialog modally and disposes it when it closes.
        /// </summary>
        private void labelEditAPDN_Click(object sender, EventArgs e)
        {
            using (FormAPDNList frm = new FormAPDNList(myDBSetting))
            {
                frm.ShowDialog(this);
            }
        }

        private void labelPrintAPDN_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintAPDNListing();
        }

        /// <summary>
        /// Shows or hides the grid; the first time it is shown with no data source yet, it fills
        /// the grid and raises OnFormLoadData before the panel becomes visible.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            // Both conditions are needed: hiding the grid never reloads, and showing it again once
            // DataSource is set reuses the existing rows until refresh is pressed.
            if (apDNGrid1.DataSource == null && !panelGrid.Visible)
            {
                apDNGrid1.FillGrid(false);

                FormLoadDataEventArgs formDataEventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, apDNGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { formDataEventArgs.GetType() }, new object[] { formDataEventArgs });
            }
            this.panelGrid.Visible = !this.panelGrid.Visible;
            if (this.panelGrid.Visible)
            {
                // Focus moves to the grid so the arrow keys and the F2, F12, F7, F8 and F5
                // shortcuts act on rows right away.
                apDNGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Writes the check box state to the registry on every change; FormAPDNCmd_Load reads it on
        /// the next open.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            RegistryID.CommandFormStartupID.APDNCommandFormStartupID registryID = new RegistryID.CommandFormStartupID.APDNCommandFormStartupID();
            registryID.NewValue = checkEditStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it before the focused child control;
        /// Escape, Insert, F3 and F4 work whether or not the grid is shown.
        /// </summary>
        private void FormAPDNCmd_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Close();
                    break;

                case Keys.Insert:
                    labelNewAPDN_Click(this, EventArgs.Empty);
                    break;

                case Keys.F3:
                    labelEditAPDN_Click(this, EventArgs.Empty);
                    break;

                case Keys.F4:
                    this.labelShowGrid_Click(this, EventArgs.Empty);
                    break;

                default:
                    {
                        // Row shortcuts act only while the grid panel is visible; each one goes
                        // through PerformClick so the button's own access and selection checks
                        // still run.
                        if (this.panelGrid.Visible)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.F2:
                                    editButton.PerformClick();
                                    break;

                                case Keys.F12:
                                    viewButton.PerformClick();
                                    break;

                                case Keys.F8:
                                    previewButton.PerformClick();
                                    break;

                                case Keys.F7:
                                    printButton.PerformClick();
                                    break;

                                case Keys.Delete:
                                    deleteButton.PerformClick();
                                    break;

                                case Keys.F5:
                                    refreshButton.PerformClick();
                                    break;
                            }
                        }
                        else
                        {
                            // With the grid hidden, F7 prints the listing report instead of a
                            // single document.
                            switch (e.KeyCode)
                            {
                                case Keys.F7:
                                    this.labelPrintAPDN_Click(this, EventArgs.Empty);
                                    break;
                            }
                        }

                    }
                    break;
            }
        }

        /// <summary>
        /// Only a double-click on a data row opens the document read-only; clicks on headers or
        /// empty space are ignored.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (apDNGrid1.GridView.GetGridHitInfo().InRow)
            {
                viewButton.PerformClick();
            }
        }

        /// <summary>
        /// Decides per right-click what popupMenu1 shows; menus other than popupMenu1 are left
        /// alone.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
            {
                return;
            }
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = apDNGrid1.GridView.GetGridHitInfo();
            if (hi.InRow)
            {
                // On a row, all per-document items are shown; New and Refresh are never changed
                // here, so they stay visible in every case.
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Always;               
            }
            else if (hi.HitTest == GridHitTest.EmptyRow)
            {
                // On the empty area below the rows, only New and Refresh remain, since there is no
                // document to act on.
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = BarItemVisibility.Never;               
            }
            else
            {
                // Anywhere else, such as column headers or the group panel, the menu is not shown
                // at all.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Routes every popup item to the matching button or link handler, so menu, keyboard and
        /// button paths share one implementation.
        /// </summary>
        private void popupMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                this.labelNewAPDN_Click(null, null);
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
        /// Opens the selected document for editing after checking the AP_DN_EDIT right, the
        /// fiscal-year date and the document's source.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_EDIT", true))
            {
                return;
            }
            long docKey = apDNGrid1.SelectedDocKey;

            if (docKey == -1)
            {
                return;
            }

            try
            {
                APDNDataAccess myDataAccess = APDNDataAccess.Create(myDBSetting);
                APDNEntity apdn = myDataAccess.GetAPDN(docKey);
                // Checks the document date against the fiscal year; when it rejects the date, the
                // thrown exception lands in the catch below and its message is shown, so the edit
                // form never opens.
                myDataAccess.myFiscalYear.CheckTransactionDate(apdn.DocDate, "APDN", myDBSetting);

                // A non-empty SourceType means the document was created from another source;
                // editing it is refused unless the registry option allows it.
                if (apdn.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] {APDNFormAction.Edit, apdn, myDBSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Same flow as editing but read-only, so it skips the fiscal-year and source checks and
        /// opens the form in View mode.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_VIEW", true))
            {
                return;
            }

            long docKey = apDNGrid1.SelectedDocKey;

            if (docKey == -1)
            {
                return;
            }

            try
            {
                APDNDataAccess myDataAccess = APDNDataAccess.Create(myDBSetting);
                APDNEntity apdn = myDataAccess.GetAPDN(docKey);

                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { APDNFormAction.View, apdn, myDBSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Deletes the selected document after the AP_DN_DELETE right, a confirmation and the same
        /// source check used for editing.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DELETE", true))
            {
                return;
            }

            long docKey = apDNGrid1.SelectedDocKey;
            if (docKey == -1) return;

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedDNRecord)))
            {
                try
                {
                    APDNDataAccess myDataAccess = APDNDataAccess.Create(myDBSetting);
                    // The tax-transaction confirmation handler is attached before DeleteAPDN, so
                    // the data layer can ask the user through that form while deleting.
                    myDataAccess.ConfirmChangeTaxTransFormEvent += CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;
                    
                    APDNEntity apdn = myDataAccess.GetAPDN(docKey);

                    if (apdn.SourceType.Length > 0 && !DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                        return;
                    }

                    myDataAccess.DeleteAPDN(docKey);
                    // Announces the deleted key through the static APDNGrid.RecordDeleted, passing
                    // an array even for one key.
                    APDNGrid.RecordDeleted(new long[] { docKey });
                }
                catch (Exception exp)
                {
                    AppMessage.ShowErrorMessage(this, exp.Message);
                }
            }
        }

        /// <summary>
        /// Reloads the grid and raises OnFormLoadData, so scripts can reapply changes after each
        /// reload.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            apDNGrid1.FillGrid(false);

            FormLoadDataEventArgs formDataEventArgs = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, apDNGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { formDataEventArgs.GetType() }, new object[] { formDataEventArgs });
        }

        /// <summary>
        /// Static counterpart of the New action for callers without this window; errors are shown
        /// with no owner form.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DN_NEW", true))
            {
                return;
            }
            try
            {
                APDNEntity emptyAPDN = APDNDataAccess.Create(dbSetting).NewAPDN();
                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { APDNFormAction.New, emptyAPDN, dbSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(null, exp.Message);
            }
        }

        /// <summary>
        /// Unlike editButton_Click, this also rejects documents whose purchase agent is outside the
        /// user's agent filter, returning with no message.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DN_EDIT", true))
            {
                return;
            }
            try
            {
                APDNDataAccess myDataAccess = APDNDataAccess.Create(dbSetting);
                APDNEntity apdn = myDataAccess.GetAPDN(docKey);
                // PurchaseAgent is turned into a string before the filter check; the fiscal-year
                // and source checks run only after it passes.
                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidPurchaseAgent(apdn.PurchaseAgent.ToString()))
                {
                    return;
                }
                myDataAccess.myFiscalYear.CheckTransactionDate(apdn.DocDate, "APDN", dbSetting);

                if (apdn.SourceType.Length > 0 && !DBRegistry.Create(dbSetting).GetBoolean(new RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                    return;
                }

                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { APDNFormAction.Edit, apdn, dbSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(null, exp.Message);
            }
        }

        /// <summary>
        /// Static read-only open with the same purchase-agent filter as EditDocument but no
        /// fiscal-year or source check.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DN_VIEW", true))
            {
                return;
            }

            try
            {
                APDNEntity apdn = APDNDataAccess.Create(dbSetting).GetAPDN(docKey);
                if (!UserAuthentication.GetOrCreate(dbSetting).FilterAgent.IsValidPurchaseAgent(apdn.PurchaseAgent.ToString()))
                {
                    return;
                }
                new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { APDNFormAction.View, apdn, dbSetting }).Show();
            }
            catch (Exception exp)
            {
                AppMessage.ShowErrorMessage(null, exp.Message);
            }
        }

        /// <summary>
        /// Reopens a document saved as temporary data under type "PD": the stored DataSet is
        /// brought up to the current column layout, wrapped in an entity marked IsKIV and opened in
        /// the edit form.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                // A null DataSet means nothing is stored for this key, which leads to the "cannot
                // find record" message below.
                DataSet ds = TempDocument.Create(dbSetting).Load("PD", docKey);
                if (ds != null)
                {
                    //Check and Fix Document Structure
                    CheckAndFixDocumentStructure(ds, dbSetting);

                    APDNEntity apdn = new APDNEntity(ds, dbSetting);
                    // IsKIV marks the entity as restored from temporary storage rather than loaded
                    // from the document tables.
                    apdn.IsKIV = true;

                    APDNFormAction formAction;
                    // The header row's RowState picks the mode: a row still in the Added state
                    // opens as New, any other state as Edit; for example a draft never saved as a
                    // document keeps Added and reopens as New.
                    if (ds.Tables["APDN"].Rows[0].RowState == DataRowState.Added)
                    {
                        formAction = APDNFormAction.New;
                    }
                    else
                    {
                        formAction = APDNFormAction.Edit;
                    }
                    new ThreadForm(typeof(FormAPDNEdit).AssemblyQualifiedName, new object[] { formAction, apdn, dbSetting }).Show();
                }
                else
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(null, exp.Message);
            }
        }

        /// <summary>
        /// Adds any columns missing from an older saved DataSet so APDNEntity can read it; existing
        /// columns and values are left untouched and the method can be called again on the same
        /// data. Both "APDN" and "APDNDTL" tables must be present, since each named lookup is
        /// dereferenced directly.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(DataSet ds, DBSetting dbSetting)
        {
            DBRegistry registry = DBRegistry.Create(dbSetting);
            // Columns added without a default hold DBNull in every existing row.
            if (ds.Tables["APDN"].Columns.Contains("DocDate2") == false)
            {
                ds.Tables["APDN"].Columns.Add("DocDate2", typeof(DateTime));
            }
            if (ds.Tables["APDN"].Columns.Contains("TaxCurrencyTax") == false)
            {
                ds.Tables["APDN"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }

            if (ds.Tables["APDN"].Columns.Contains("LocalTaxableAmt") == false)
            {
                ds.Tables["APDN"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }

            if (ds.Tables["APDN"].Columns.Contains("TaxCurrencyTaxableAmt") == false)
            {
                ds.Tables["APDN"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }

            if (ds.Tables["APDN"].Columns.Contains("Reason") == false)
            {
                ds.Tables["APDN"].Columns.Add("Reason", typeof(String));
            }

            if (ds.Tables["APDN"].Columns.Contains("SupplierInvoiceNo") == false)
            {
                ds.Tables["APDN"].Columns.Add("SupplierInvoiceNo", typeof(String));
            }

            if (ds.Tables["APDN"].Columns.Contains("InclusiveTax") == false)
            {
                // The char 'F' is stored into a string column, so the cell reads "F"; only the
                // first header row gets it.
                ds.Tables["APDN"].Columns.Add("InclusiveTax", typeof(String));
                if (ds.Tables["APDN"].Rows.Count > 0)
                {
                    ds.Tables["APDN"].Rows[0]["InclusiveTax"] = 'F';
                }
            }

            if (ds.Tables["APDN"].Columns.Contains("TaxableAmt") == false)
            {
                ds.Tables["APDN"].Columns.Add("TaxableAmt", typeof(decimal));
            }

            if (ds.Tables["APDN"].Columns.Contains("GLTrxID") == false)
            {
                ds.Tables["APDN"].Columns.Add("GLTrxID", typeof(long));
            }

            if (ds.Tables["APDN"].Columns.Contains("TaxDate") == false)
            {
                ds.Tables["APDN"].Columns.Add("TaxDate", typeof(DateTime));
            }

            if (ds.Tables["APDN"].Columns.Contains("RoundingMethod") == false)
            {
                ds.Tables["APDN"].Columns.Add("RoundingMethod", typeof(int));
                if (ds.Tables["APDN"].Rows.Count > 0)
                {
                    // The default rounding method comes from the registry and is passed through
                    // GetLatestRoundingMethod before being stored in the first header row.
                    ds.Tables["APDN"].Rows[0]["RoundingMethod"] = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(new RegistryID.Misc.DefaultDocumentRoundingMethod()));
                }
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("SupplyPurchase") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("SupplyPurchase", typeof(String));
                // Unlike the header defaults, SupplyPurchase is set on every detail row, each
                // getting "P".
                foreach (DataRow dr in ds.Tables["APDNDTL"].Rows)
                {
                    dr["SupplyPurchase"] = 'P';
                }
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("TaxCurrencyTax") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("TaxCurrencyTax", typeof(decimal));
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("LocalTaxableAmt") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("LocalTaxableAmt", typeof(decimal));
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("TaxCurrencyTaxableAmt") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("TaxCurrencyTaxableAmt", typeof(decimal));
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("SourceDtlKey") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("SourceDtlKey", typeof(long));
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("TaxRate") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("TaxRate", typeof(decimal));

                // TaxRate is rebuilt from each row's TaxType through one TaxType accessor created
                // once for the loop.
                Tax.TaxType myTaxTypeAccess = Tax.TaxType.Create(dbSetting);
                foreach (DataRow dr in ds.Tables["APDNDTL"].Rows)
                {
                    try
                    {
                        dr["TaxRate"] = myTaxTypeAccess.GetTaxTypeRate(dr["TaxType"].ToString());
                    }
                    catch (Tax.TaxTypeNotFoundException)
                    {
                        // A tax type that no longer exists leaves the rate as DBNull instead of
                        // stopping the restore.
                        dr["TaxRate"] = DBNull.Value;
                    }
                }
            }

            if (ds.Tables["APDNDTL"].Columns.Contains("LocalTaxAdjustment") == false)
            {
                ds.Tables["APDNDTL"].Columns.Add("LocalTaxAdjustment", typeof(decimal));
            }
        }

        /// <summary>
        /// Opens the report designer for the document-style report; the item is visible only when
        /// RefreshDesignReport allows it.
        /// </summary>
        private void barBtnDesignDocumentStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            TelroNex.Report.ReportTool.DesignReport("AP Debit Note Document", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            TelroNex.Report.ReportTool.DesignReport("AP Debit Note Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the report option dialog on the command's ReportOption and then saves it, so
        /// options are saved after the dialog closes without checking how it was closed.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            APDebitNoteReportCommand command = APDebitNoteReportCommand.Create(myDBSetting);
            CommonForms.FormBasicReportOption.ShowReportOption(command.ReportOption);
            command.SaveReportOption();
        }

        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelNewAPDN_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelEditAPDN_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelPrintAPDN_Click(null, null);
        }

        /// <summary>
        /// Previews the selected document: checks the preview right, looks up its DocNo for the
        /// title, lets the BeforePreviewDocument script decide what is allowed, then hands the data
        /// source to ReportTool.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            long selectedDocKey = apDNGrid1.SelectedDocKey;
            if (selectedDocKey == -1) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PREVIEW", this)) return;
            try
            {
                APDebitNoteReportCommand apDebitNoteReport = APDebitNoteReportCommand.Create(myDBSetting);

                // A null result means no row has this key, and the method then ends with no
                // message.
                object debitNoteNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM APDN WHERE DocKey=?", selectedDocKey);
                if (debitNoteNo != null)
                {
                    // The ReportInfo carries the print and export right names so the preview
                    // window can check them for its own print and export actions.
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDNString.APDN, debitNoteNo.ToString()), "AP_DN_DOC_REPORT_PRINT", "AP_DN_DOC_REPORT_EXPORT", string.Empty);
                    reportInfo.DocType = "PD";
                    reportInfo.DocKey = selectedDocKey;
                    reportInfo.EmailAndFaxInfo = APDebitNoteReportCommand.GetEmailAndFaxInfo(selectedDocKey, myDBSetting);
                    // These handlers run later from the preview window, which is why the script's
                    // decision must be kept with the report info.
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs beforeEvent = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);

                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforeEvent.GetType() }, new object[] { beforeEvent });

                    // Tag must be set before PreviewReport, because CheckBeforePrint and
                    // CheckBeforeExport cast Tag to BeforePreviewDocumentEventArgs.
                    reportInfo.Tag = beforeEvent;
                    // A script can block the preview completely by clearing AllowPreview; then
                    // nothing is shown.
                    if (beforeEvent.AllowPreview)
                    {
                        ReportTool.PreviewReport("AP Debit Note Document", apDebitNoteReport.GetReportDataSource(selectedDocKey), myDBSetting, e.DefaultReport, false, apDebitNoteReport.ReportOption, reportInfo);
                    }
                }
            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Called from the preview before printing: the script flag is checked first, then, when
        /// the printed-document policy is on and the document has already been printed, the reprint
        /// right is required.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowPrint == false)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // For example with the policy on and a print count of 2, a user without the
                // AP_DN_DOC_REPORT_PRINT reprint right gets false and the print does not go ahead;
                // with a count of 0 the right is not checked.
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PD", reportInfo.DocKey) > 0)
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ReprintDocument)) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same gate as CheckBeforePrint but for export, using the script's AllowExport flag and
        /// the re-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)(reportInfo.Tag)).AllowExport == false)
            {
                return false;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PD", reportInfo.DocKey) > 0)
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ReExportDocument)) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prints the selected document directly; unlike preview, it attaches no print or export
        /// check and runs no BeforePreviewDocument script.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            long selectedDocKey = apDNGrid1.SelectedDocKey;
            if (selectedDocKey == -1) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_DN_DOC_REPORT_PRINT", this)) return;
            try
            {
                APDebitNoteReportCommand apDebitNoteReport = APDebitNoteReportCommand.Create(myDBSetting);

                object debitNoteNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM APDN WHERE DocKey=?", selectedDocKey);
                if (debitNoteNo != null)
                {
                    ReportInfo reportInfo = new ReportInfo(Localizer.GetString(APDNString.APDN, debitNoteNo.ToString()), "AP_DN_DOC_REPORT_PRINT", "AP_DN_DOC_REPORT_EXPORT", string.Empty);
                    reportInfo.DocType = "PD";
                    reportInfo.DocKey = selectedDocKey;
                    ReportTool.PrintReport("AP Debit Note Document", apDebitNoteReport.GetReportDataSource(selectedDocKey), myDBSetting, e.DefaultReport, apDebitNoteReport.ReportOption, reportInfo);
                }

            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(this, exp.Message);
            }
        }

        /// <summary>
        /// Shows both design-report menu items only for users with the TOOLS_RPT_SHOW right; public
        /// and virtual so the access-right listener and derived forms can call it.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool show = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            barBtnDesignDocumentStyleReport.Visibility = show.ToBarItemVisibility();
            barBtnDesignListingStyleReport.Visibility = show.ToBarItemVisibility();
        }

        /// <summary>
        /// Delegates drawing of the grid's group panel text to the shared helper.
        /// </summary>
        private void apDNGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting, true);
        }

		/// <summary>
		/// Gives scripts the form's settings, bar manager, command panel, grid panel and grid
		/// control; the fields are set once in the constructor and exposed read-only.
		/// </summary>
		public class FormEventArgs
		{
			FormAPDNCmd myForm;
			DBSetting myDBSetting;
			BarManager myBarManager;
			PanelControl myPanelAction;
			PanelControl myPanelGrid;
			GridControl myGridControl;
			public FormEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormAPDNCmd form) { myDBSetting = dbSetting; myBarManager = barManager; myPanelAction = pnlAction; myPanelGrid = pnlGrid; myGridControl = gridControl; myForm = form; }
			public DBSetting DBSetting { get { return myDBSetting; } }
			public BarManager BarManager { get { return myBarManager; } }
			public PanelControl PanelAction { get { return myPanelAction; } }
			public PanelControl PanelGrid { get { return myPanelGrid; } }
			public GridControl GridControl { get { return myGridControl; } }
			public FormAPDNCmd Form { get { return myForm; } }
		}
		/// <summary>
		/// The three subclasses add nothing but their type, which is what RunMethod uses, through
		/// the Type array, to tell the OnFormInitialize, OnFormClosed and OnFormLoadData hooks
		/// apart.
		/// </summary>
		public class FormInitializeEventArgs : FormAPDNCmd.FormEventArgs
		{
			public FormInitializeEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormAPDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}
		public class FormClosedEventArgs : FormAPDNCmd.FormEventArgs
		{
			public FormClosedEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormAPDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}
		public class FormLoadDataEventArgs : FormAPDNCmd.FormEventArgs
		{
			public FormLoadDataEventArgs(DBSetting dbSetting, BarManager barManager, PanelControl pnlAction, PanelControl pnlGrid, GridControl gridControl, FormAPDNCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
		}
    }
}
