/*
 * Lists bonus point redemption documents in a grid and sends new, edit, view, delete, print,
 * preview, find and report design actions, wired through a document command form controller, to a
 * BonusPointRedemptionCommand and its listing report. Each open action ends in StartEntryForm,
 * which opens the entry form on a ThreadForm with the loaded redemption. SetupDataSource builds
 * the grid's DataTable keyed on DocKey, and UpdateDataSet keeps it in step when a document is
 * saved or removed elsewhere. The constructor registers UpdateDataSet with
 * BonusPointRedemptionCommand.DataSetUpdate and Dispose removes it, while script hooks receive the
 * nested event-args objects.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.ARAP.Report;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Scripting;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Application;
    using DevExpress.XtraGrid.Columns;
    
    /// <summary>
    /// Each instance holds one command object and one listing report, both created from the
    /// DBSetting given to the constructor and shared by every handler below.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormBonusPointRedemptionCmd : XtraForm
    {
        private DBSetting myDBSetting;
        private BonusPointRedemptionCommand myBonusPointRedemptionCmd;
        private BonusPointRedemptionListingReport myBonusPointRedemptionListingCmd;
        /// <summary>
        /// Stays null until SetupDataSource first runs, and ShowAllRecords uses that null to decide
        /// whether the first load is still due. Each reload replaces it with a new table whose
        /// primary key is DocKey, so Rows.Find works on it.
        /// </summary>
        private DataTable myCmdDataTable;
        private TelroNex.Controller.DocumentCommandFormController myCommandFormController;
        private ScriptObject myScriptObject;
        private IContainer components;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionGrid bonusPointRedemptionGrid1;
        /// <summary>
        /// Starts false and is set to true only in ReloadAllColumns. Nothing in this form sets it
        /// back, so every later refresh also asks the grid for its full column list.
        /// </summary>
        private bool myLoadAllColumns;
        /// <summary>
        /// Holds the exact delegate registered in the constructor so that Dispose can pass the same
        /// instance to DataSetUpdate.Remove.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem1;
        private Bar bar1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private PanelControl panelControl1;
        private PanelControl panelCmd;
        private Label label1;
        private HyperLinkEdit lblFind;
        private HyperLinkEdit lblPrint;
        private HyperLinkEdit lblNew;
        private Label labelShowGrid;
        private PanelControl panelGrid;
        private CheckEdit chkEdtShowAtStartup;
        private SimpleButton simpleButtonEdit;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonRefresh;
        private SimpleButton simpleButtonView;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;

        public FormBonusPointRedemptionCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            // The grid and all other controls are created here, so nothing below may touch them
            // before this call.
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.bonusPointRedemptionGrid1.ShowTickColumn = false;
            this.bonusPointRedemptionGrid1.Initialize(dbSetting);

            this.myDBSetting = dbSetting;
            this.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            this.myBonusPointRedemptionCmd = BonusPointRedemptionCommand.Create(dbSetting);
            this.myBonusPointRedemptionListingCmd = BonusPointRedemptionListingReport.Create(dbSetting);
            // The assignment inside the call stores the delegate in myUpdateDataSetDelegate while
            // registering it for this DBSetting.
            BonusPointRedemptionCommand.DataSetUpdate.Add(this.myDBSetting, this.myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(this.UpdateDataSet));
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "BonusPointRedemptionCommandForm");
            // This report type string is the same one PrintDocument, PreviewDocument and
            // DesignDocumentStyleReport pass to ReportTool.
            this.printButton1.ReportType = "Bonus Point Redemption Document";
            this.printButton1.SetDBSetting(this.myDBSetting);
            this.previewButton1.ReportType = "Bonus Point Redemption Document";
            this.previewButton1.SetDBSetting(this.myDBSetting);

            // Has to run after myDBSetting is assigned, because the controller is built from that
            // field.
            InitCommandFormController(barManager1);
            TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Bonus_Point.htm");
            // Writes an activity entry under the same "BR" code used as DocType for reports, with
            // the login user ID placed into the localized message.
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "BR", 0, 0, Localizer.GetString((Enum)BonusPointRedemptionString.OpenedBonusPointRedemptionListWindow, new object[] { this.myUserAuthentication.LoginUserID }), "");
        }

        /// <summary>
        /// Builds a ThreadForm from the entry form's assembly-qualified type name, a one-parameter
        /// signature of the redemption's runtime type, and the redemption as the argument, then
        /// shows it without waiting for it to close.
        /// </summary>
        public static void StartEntryForm(BonusPointRedemption redemption)
        {
            ThreadForm form = new ThreadForm(typeof(FormBonusPointRedemptionEntry).AssemblyQualifiedName, new System.Type[] { redemption.GetType() }, new object[] { redemption });
            form.Show();
        }

        /// <summary>
        /// Static form of New for callers without a form instance, so messages have no owner window
        /// and IsAccessible receives true rather than a form. If AddNewMasterRow throws an
        /// AppException, its message is shown and no entry form opens.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_RD_NEW", true))
                return;

            BonusPointRedemptionCommand command = BonusPointRedemptionCommand.Create(dbSetting);
            BonusPointRedemption redemption;
            try
            {
                redemption = command.AddNewMasterRow();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);

                redemption = null;
            }
            if (redemption != null) StartEntryForm(redemption);
        }

        /// <summary>
        /// Opens a saved document read-only. A null result shows the record-does-not-exist message,
        /// an AppException shows its own message, and only a non-null redemption reaches
        /// StartEntryForm.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_RD_VIEW", true))
                return;

            BonusPointRedemptionCommand command = BonusPointRedemptionCommand.Create(dbSetting);
            BonusPointRedemption redemption;
            try
            {
                redemption = command.View(docKey);
                if (redemption == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString((Enum)BonusPointRedemptionStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);

                redemption = null;
            }

            if (redemption != null)
                StartEntryForm(redemption);
        }

        /// <summary>
        /// Loads a redemption from a temp document by key. Unlike the other static entry points,
        /// IsAccessible gets only the right code here.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_BP_RD_EDIT"))
                return;

            BonusPointRedemptionCommand command = BonusPointRedemptionCommand.Create(dbSetting);
            BonusPointRedemption redemption;
            try
            {
                redemption = command.LoadFromTempDocument(docKey);
                if (redemption == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString((Enum)BonusPointRedemptionStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
                // Only InvalidDocStructureException removes the temp document with this key, after
                // its message is shown; any other AppException leaves it in place.
                if (e is InvalidDocStructureException)
                    TempDocument.Delete(dbSetting, docKey);

                redemption = null;
            }
            if (redemption != null)
                StartEntryForm(redemption);
        }

        /// <summary>
        /// Binds the form's handlers to the controller's events and hands it the link labels,
        /// buttons and grid view it manages. Standard document actions are assigned through the
        /// CommandFormController view, while the four report design and option events are set
        /// directly on DocumentCommandFormController.
        /// </summary>
        private void InitCommandFormController(BarManager mainMenu)
        {
            this.myCommandFormController = new CYDETOR.TelroNex.Controller.DocumentCommandFormController(this.myDBSetting, this, mainMenu, true);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).NewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.NewDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).EditDocumentEvent = new System.Windows.Forms.MethodInvoker(this.EditDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).ViewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.ViewDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).DeleteDocumentEvent = new System.Windows.Forms.MethodInvoker(this.DeleteDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).FindEvent = new System.Windows.Forms.MethodInvoker(this.Find);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).GeneralPrintEvent = new System.Windows.Forms.MethodInvoker(this.GeneralPrint);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).RefreshGridEvent = new System.Windows.Forms.MethodInvoker(this.RefreshGrid);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);

            this.myCommandFormController.DesignDocumentStyleReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignDocumentStyleReport);
            // The listing design event is routed to DesignDocumentListingStyleReport.
            this.myCommandFormController.DesignListingStyleReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignDocumentListingStyleReport);
            this.myCommandFormController.DesignDetailListingReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignDetailListingReport);
            this.myCommandFormController.ReportOptionEvent = new System.Windows.Forms.MethodInvoker(this.ReportOption);

            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetNewControl(this.lblNew);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetFindControl(this.lblFind);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetPrintControl(this.lblPrint);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetShowAllControl(this.labelShowGrid);

            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetMainGridView(this.bonusPointRedemptionGrid1.GridView);

            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetEditDocumentControl(this.simpleButtonEdit);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetViewDocumentControl(this.simpleButtonView);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetDeleteDocumentControl(this.simpleButtonDelete);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetPrintWithDefaultReportControl(this.printButton1);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetRefreshGridControl(this.simpleButtonRefresh);
            ((CYDETOR.TelroNex.Controller.CommandFormController)this.myCommandFormController).SetPreviewWithDefaultReportControl(this.previewButton1);
            // Hot-tracking applies only to the four command-panel links and labels, not to the
            // buttons under the grid.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { this.lblNew, this.lblFind, this.lblPrint, this.labelShowGrid });
        }

        /// <summary>
        /// Same flow as the static NewDocument, but it reuses this form's command object and
        /// parents messages to this form.
        /// </summary>
        private void NewDocument()
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_NEW", this))
                return;

            BonusPointRedemption redemption;
            try
            {
                redemption = this.myBonusPointRedemptionCmd.AddNewMasterRow();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);

                redemption = null;
            }
           
            if (redemption != null) StartEntryForm(redemption);
        }

        /// <summary>
        /// Reads DocKey from the focused row and calls Edit. A negative focused handle or a null
        /// DataRow does nothing without any message, unlike GetSelectedDocKey, which warns when no
        /// row is focused.
        /// </summary>
        private void EditDocument()
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_EDIT", this))
                return;

            if (this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = this.bonusPointRedemptionGrid1.GridView.GetDataRow(this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    Edit(dockey);
                }
            }
        }

        /// <summary>
        /// Mirrors EditDocument for read-only opening through View, with the same silent return
        /// when no data row is focused.
        /// </summary>
        private void ViewDocument()
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_VIEW", this))
                return;

            if (this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = this.bonusPointRedemptionGrid1.GridView.GetDataRow(this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    long dockey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    View(dockey);
                }
            }
        }

        /// <summary>
        /// Removes the focused document after the user confirms, then drops its row from the grid
        /// table.
        /// </summary>
        private void DeleteDocument()
        {
            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_DELETE", this))
                return;

            // Ends any pending grid edit before the focused row is read, so the key and DocNo come
            // from committed values.
            this.bonusPointRedemptionGrid1.EndEdit();

            string docNo = "";
            // A result of -1 means no usable row. GetSelectedDocKey has already shown the
            // not-selected message when nothing was focused.
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ConfirmMessage_DeleteBonusPointRedemption, new object[] { docNo })))
                {
                    // Delete takes an array, so the single key is wrapped. Its count, 1 here, is
                    // what the success message reports.
                    long[] docKeyArray = new long[] { dockey };
                    if (Delete(docKeyArray))
                    {
                        foreach (long dk in docKeyArray)
                        {
                            // Rows.Find depends on the DocKey primary key set in SetupDataSource.
                            // Delete marks the row Deleted, which drops it from the table's
                            // current rows shown by the grid.
                            DataRow row = this.myCmdDataTable.Rows.Find(dk);
                            if (row != null)
                                row.Delete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The selection is checked before the preview right, so a user without that right still
        /// gets the not-selected message first. ReportInfo carries the title with the DocNo, the
        /// print and export right codes, the "BR" DocType, the key and the table whose print count
        /// is updated.
        /// </summary>
        private void PreviewDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_DOC_REPORT_PREVIEW", this))
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString((Enum)BonusPointRedemptionString.BonusPointRedemption, new object[] { docNo }),
                       "INV_BP_RD_DOC_REPORT_PRINT", "INV_BP_RD_DOC_REPORT_EXPORT", "");
                info.DocType = "BR";
                info.DocKey = dockey;
                info.UpdatePrintCountTableName = "BonusPointRedemption";
                // The data source is fetched from the listing report for this one DocKey. The
                // extra false argument is what sets this call apart from the PrintReport call.
                ReportTool.PreviewReport("Bonus Point Redemption Document", this.myBonusPointRedemptionListingCmd.GetReportDataSource(dockey), this.myDBSetting, defaultReport, false, this.myBonusPointRedemptionListingCmd.ReportOption, info);
            }
        }

        /// <summary>
        /// Opens the find dialog modally on the same command object, and the using block disposes
        /// it when the dialog closes.
        /// </summary>
        private void Find()
        {
            using (FormBonusPointRedemptionFind form = new FormBonusPointRedemptionFind(myBonusPointRedemptionCmd))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same steps as PreviewDocument but checks the print right and sends the report to
        /// ReportTool.PrintReport.
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);
            if (dockey > -1)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_BP_RD_DOC_REPORT_PRINT", this))
                    return;

                ReportInfo info = new ReportInfo(Localizer.GetString((Enum)BonusPointRedemptionString.BonusPointRedemption, new object[] { docNo }),
                       "INV_BP_RD_DOC_REPORT_PRINT", "INV_BP_RD_DOC_REPORT_EXPORT", "");
                info.DocType = "BR";
                info.DocKey = dockey;
                info.UpdatePrintCountTableName = "BonusPointRedemption";
                ReportTool.PrintReport("Bonus Point Redemption Document", this.myBonusPointRedemptionListingCmd.GetReportDataSource(dockey), this.myDBSetting, defaultReport, this.myBonusPointRedemptionListingCmd.ReportOption, info);
            }
        }

        /// <summary>
        /// Rebuilds the grid table from the database, keeping the current column mode.
        /// </summary>
        private void RefreshGrid()
        {
            this.SetupDataSource(this.myLoadAllColumns);
        }

        /// <summary>
        /// The returned index follows the order of the two strings. 0 prints the batch listing, 1
        /// the detail listing, and any other value does nothing.
        /// </summary>
        private void GeneralPrint()
        {
            int selection = FormSelectListingReportType.SelectListingReportType(new string[]{
                Localizer.GetString((Enum)BonusPointRedemptionStringId.Code_Batch_PrintBonusPointRedemptionListing),
                Localizer.GetString((Enum)BonusPointRedemptionStringId.Code_PrintBonusPointRedemptionDetailListing)
            });

            if (selection == 0)
                CYDETOR.TelroNex.Controller.CommandCenter.PrintBonusPointRedemptionListing();
            else if (selection == 1)
                CYDETOR.TelroNex.Controller.CommandCenter.PrintBonusPointRedemptionDetailListing();
        }        

        /// <summary>
        /// Only the first showing loads data, when myCmdDataTable is still null. Hiding the panel
        /// keeps the table, and showing it again does not reload.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible && this.myCmdDataTable == null)
                SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// Raised by the grid. Setting the flag first makes later refreshes keep loading all
        /// columns too.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            this.myLoadAllColumns = true;
            SetupDataSource(true);
        }

        /// <summary>
        /// Asks the grid for its SQL column list, fills a new DataTable through LoadAllMasterData,
        /// keys it on DocKey and binds it to the grid.
        /// </summary>
        private void SetupDataSource(bool isLoadAllColumn)
        {
            try
            {
                if (this.myBonusPointRedemptionCmd == null) this.myBonusPointRedemptionCmd = BonusPointRedemptionCommand.Create(this.myDBSetting);

                string columnList = this.bonusPointRedemptionGrid1.BuildSQLColumnList(isLoadAllColumn);
                // The old table is replaced, not cleared, so anything still holding the previous
                // table no longer sees grid changes.
                this.myCmdDataTable = new DataTable();
                this.myBonusPointRedemptionCmd.LoadAllMasterData(columnList, this.myCmdDataTable, false);
                // DeleteDocument and UpdateDataSet find rows by this key, and UpdateDataSet
                // returns early on a table without one.
                this.myCmdDataTable.PrimaryKey = new DataColumn[] { this.myCmdDataTable.Columns["DocKey"] };
                this.bonusPointRedemptionGrid1.DataSource = this.myCmdDataTable;
            }
            catch (AppException e)
            {
                // When loading throws, myCmdDataTable is already the new unbound table and the
                // grid keeps its previous source.
                AppMessage.ShowErrorMessage(e.Message);
            }

            FormLoadDataEventArgs e2 = new FormLoadDataEventArgs(this, this.myCmdDataTable);
            // The script's OnFormLoadData runs after every attempt, even a failed one, and gets
            // whatever table myCmdDataTable holds at that point.
            this.myScriptObject.RunMethod("OnFormLoadData", new System.Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Called through DataSetUpdate with the DataSet of a document saved or removed elsewhere.
        /// It reads the key from the first Master row and finds that row in the grid's own table.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable grid_dt = (DataTable)this.bonusPointRedemptionGrid1.DataSource;
            // An unloaded grid, or a table with no primary key, cannot be searched by key, so the
            // update is skipped.
            if (grid_dt == null || grid_dt.PrimaryKey.Length == 0) return;

            DataTable dataDT = ds.Tables["Master"];
            long dockey = CYDETOR.Data.Convert.ToInt64(dataDT.Rows[0]["DocKey"]);
            DataRow row = grid_dt.Rows.Find(dockey);

            // Save updates the existing row or fills a new one. Any other action is treated as
            // removal.
            if (action == AsyncDataSetUpdateAction.Save)
            {
                if (row == null) row = grid_dt.NewRow();
                
                // Only columns present in both tables are copied, because the grid may load fewer
                // columns than Master has. For example, with grid columns DocKey and DocNo, only
                // those two values are copied from Master's first row.
                foreach (DataColumn col in row.Table.Columns)
                {
                    int colIdx = dataDT.Columns.IndexOf(col.ColumnName);
                    if (colIdx >= 0) row[col] = dataDT.Rows[0][colIdx];
                }
                row.EndEdit();
                // A row made by NewRow is still Detached at this point, so this is how a newly
                // saved document is added rather than updated.
                if (row.RowState == DataRowState.Detached) 
                    grid_dt.Rows.Add(row);

                // Walks view rows 0 to RowCount-1 and focuses the first one whose DocKey matches
                // the saved document.
                for (int i = 0; i < this.bonusPointRedemptionGrid1.GridView.RowCount; i++)
                {
                    DataRow dr = this.bonusPointRedemptionGrid1.GridView.GetDataRow(i);
                    if (dr != null)
                    {
                        if (CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == dockey)
                        {
                            this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (row != null)
                    row.Delete();
                // AcceptChanges removes the deleted row from the table entirely. It also commits
                // every other pending change in the grid table.
                grid_dt.AcceptChanges();
            }
        }

        /// <summary>
        /// Returns the focused row's DocKey and fills docNo for messages and report titles. -1
        /// means nothing usable, and callers test for a value above -1.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle >= 0)
            {
                DataRow dr = this.bonusPointRedemptionGrid1.GridView.GetDataRow(this.bonusPointRedemptionGrid1.GridView.FocusedRowHandle);
                if (dr != null)
                {
                    // When DocNo is not among the loaded columns, the key stands in. For example,
                    // DocKey 57 gives "(Internal DocKey=57)".
                    if (dr.Table.Columns.Contains("DocNo"))
                        docNo = dr["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + dr["DocKey"].ToString() + ")";

                    return CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                }
                else
                    return -1;
            }
            else
            {
                // The message appears only when no row is focused. A focused handle whose DataRow
                // is null returns -1 silently.
                AppMessage.ShowMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ShowMessage_RecordNotSelected));
                return -1;
            }
        }

        /// <summary>
        /// Opens the report designer for the document-style report type used by print and preview.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Bonus Point Redemption Document", this.myDBSetting);
        }

        /// <summary>
        /// Shows the option dialog on the command's ReportOption and then saves it, whatever the
        /// user did in the dialog.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myBonusPointRedemptionCmd.ReportOption);
            myBonusPointRedemptionCmd.SaveReportOption();
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Bonus Point Redemption Listing", this.myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Bonus Point Redemption Detail Listing", this.myDBSetting);
        }

        /// <summary>
        /// Loads the document for editing. A null result shows the does-not-exist message, and an
        /// AppException shows its own message; either way no entry form opens.
        /// </summary>
        private void Edit(long dockey)
        {
            BonusPointRedemption redemption;
            try
            {
                redemption = this.myBonusPointRedemptionCmd.Edit(dockey);
                if (redemption == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);

                redemption = null;
            }
            if (redemption != null) StartEntryForm(redemption);
        }

        /// <summary>
        /// Same as Edit but loads read-only through the command's View.
        /// </summary>
        private void View(long dockey)
        {
            BonusPointRedemption redemption;
            try
            {
                redemption = this.myBonusPointRedemptionCmd.View(dockey);
                if (redemption == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ErrorMessage_RecordDoesNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);

                redemption = null;
            }
            if (redemption != null) StartEntryForm(redemption);
        }

        /// <summary>
        /// Returns true only when the command's Delete completes. A DBConcurrencyException shows
        /// the operation-aborted message and an AppException its own message; any other exception
        /// is not caught here.
        /// </summary>
        private bool Delete(long[] docKeyList)
        {
            bool deleted = false;
            try
            {
                this.myBonusPointRedemptionCmd.Delete(docKeyList);
                AppMessage.ShowMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ShowMessage_Delete, new object[] { docKeyList.Length.ToString() }));
                deleted = true;
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString((Enum)BonusPointRedemptionStringId.ErrorMessage_OperationAborted));
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
            return deleted;
        }

        /// <summary>
        /// Load event. The startup setting comes from the user setting key
        /// "BRLoadDataOption.Setting", and defaults are created when none is stored.
        /// </summary>
        private void FormBonusPointRedemptionCmd_Load(object sender, EventArgs e)
        {
            myBonusPointRedemptionCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "BR"));
            if (myBonusPointRedemptionCmd.CmdFormStartupSetting == null)
            {
                myBonusPointRedemptionCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            }

            Boolean showAllData = DBRegistry.Create(myDBSetting).GetBoolean(new BonusPointRedemptionCommandFormStartupID());
            // Setting Checked raises CheckedChanged when the value changes, which writes the same
            // flag back to the registry.
            this.chkEdtShowAtStartup.Checked = showAllData;

            // The script's OnFormInitialize runs before the controller applies the stored show-all
            // flag.
            FormInitialize();

            this.myCommandFormController.ShowAll(showAllData);
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e2 = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Persists the checkbox to the registry on every change, including the change made during
        /// Load.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry r = DBRegistry.Create(myDBSetting);
            BonusPointRedemptionCommandFormStartupID id = new BonusPointRedemptionCommandFormStartupID();
            id.NewValue = chkEdtShowAtStartup.Checked;
            r.SetValue(id);
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.SetupDataSource(myLoadAllColumns);
        }

        /// <summary>
        /// Edits the same "BRLoadDataOption.Setting" key as Load. Only OK applies the new setting
        /// to the command and reloads the grid.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FormLoadDataOption option = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "BR")))
            {
                option.ShowDialog();
                if (option.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    myBonusPointRedemptionCmd.CmdFormStartupSetting = option.CmdFormStartupSetting;
                    this.SetupDataSource(myLoadAllColumns);
                }
            }
        }	

        /// <summary>
        /// Draws the grid's group panel text through the shared helper under the "BR" code.
        /// </summary>
        private void bonusPointRedemptionGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelString(this.myDBSetting, sender, e, true, "BR".ToString());
        }

        /// <summary>
        /// Unregisters from the shared DataSetUpdate list before disposing, whatever the disposing
        /// flag, so later document saves no longer reach this form's grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            BonusPointRedemptionCommand.DataSetUpdate.Remove(this.myDBSetting, this.myUpdateDataSetDelegate);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from resources. It also wires the events not routed
        /// through the controller: the bar button, the grid's reload-columns and draw-group-panel
        /// events, the checkbox and Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBonusPointRedemptionCmd));
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.bonusPointRedemptionGrid1 = new BonusPointRedemptionGrid();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.labelShowGrid);
            this.panelCmd.Name = "panelCmd";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.AccessibleDescription = resources.GetString("lblFind.Properties.AccessibleDescription");
            this.lblFind.Properties.AccessibleName = resources.GetString("lblFind.Properties.AccessibleName");
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblFind.Properties.Appearance.GradientMode")));
            this.lblFind.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblFind.Properties.Appearance.Image")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.AutoHeight = ((bool)(resources.GetObject("lblFind.Properties.AutoHeight")));
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.Caption = resources.GetString("lblFind.Properties.Caption");
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblFind.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblFind.Properties.Mask.AutoComplete")));
            this.lblFind.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblFind.Properties.Mask.BeepOnError")));
            this.lblFind.Properties.Mask.EditMask = resources.GetString("lblFind.Properties.Mask.EditMask");
            this.lblFind.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblFind.Properties.Mask.IgnoreMaskBlank")));
            this.lblFind.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblFind.Properties.Mask.MaskType")));
            this.lblFind.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblFind.Properties.Mask.PlaceHolder")));
            this.lblFind.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblFind.Properties.Mask.SaveLiteral")));
            this.lblFind.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblFind.Properties.Mask.ShowPlaceHolders")));
            this.lblFind.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblFind.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblFind.Properties.NullValuePrompt = resources.GetString("lblFind.Properties.NullValuePrompt");
            this.lblFind.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblFind.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.AccessibleDescription = resources.GetString("lblPrint.Properties.AccessibleDescription");
            this.lblPrint.Properties.AccessibleName = resources.GetString("lblPrint.Properties.AccessibleName");
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblPrint.Properties.Appearance.GradientMode")));
            this.lblPrint.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblPrint.Properties.Appearance.Image")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.AutoHeight = ((bool)(resources.GetObject("lblPrint.Properties.AutoHeight")));
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.Caption = resources.GetString("lblPrint.Properties.Caption");
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblPrint.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblPrint.Properties.Mask.AutoComplete")));
            this.lblPrint.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblPrint.Properties.Mask.BeepOnError")));
            this.lblPrint.Properties.Mask.EditMask = resources.GetString("lblPrint.Properties.Mask.EditMask");
            this.lblPrint.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblPrint.Properties.Mask.IgnoreMaskBlank")));
            this.lblPrint.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblPrint.Properties.Mask.MaskType")));
            this.lblPrint.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblPrint.Properties.Mask.PlaceHolder")));
            this.lblPrint.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblPrint.Properties.Mask.SaveLiteral")));
            this.lblPrint.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblPrint.Properties.Mask.ShowPlaceHolders")));
            this.lblPrint.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblPrint.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblPrint.Properties.NullValuePrompt = resources.GetString("lblPrint.Properties.NullValuePrompt");
            this.lblPrint.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblPrint.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.AccessibleDescription = resources.GetString("lblNew.Properties.AccessibleDescription");
            this.lblNew.Properties.AccessibleName = resources.GetString("lblNew.Properties.AccessibleName");
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lblNew.Properties.Appearance.GradientMode")));
            this.lblNew.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblNew.Properties.Appearance.Image")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.AutoHeight = ((bool)(resources.GetObject("lblNew.Properties.AutoHeight")));
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.Caption = resources.GetString("lblNew.Properties.Caption");
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            this.lblNew.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("lblNew.Properties.Mask.AutoComplete")));
            this.lblNew.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("lblNew.Properties.Mask.BeepOnError")));
            this.lblNew.Properties.Mask.EditMask = resources.GetString("lblNew.Properties.Mask.EditMask");
            this.lblNew.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("lblNew.Properties.Mask.IgnoreMaskBlank")));
            this.lblNew.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("lblNew.Properties.Mask.MaskType")));
            this.lblNew.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("lblNew.Properties.Mask.PlaceHolder")));
            this.lblNew.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("lblNew.Properties.Mask.SaveLiteral")));
            this.lblNew.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("lblNew.Properties.Mask.ShowPlaceHolders")));
            this.lblNew.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("lblNew.Properties.Mask.UseMaskAsDisplayFormat")));
            this.lblNew.Properties.NullValuePrompt = resources.GetString("lblNew.Properties.NullValuePrompt");
            this.lblNew.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lblNew.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // labelShowGrid
            // 
            resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
            this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
            this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
            this.labelShowGrid.Name = "labelShowGrid";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barButtonItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.barSubItem1.MergeOrder = 2;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.bonusPointRedemptionGrid1);
            this.panelGrid.Controls.Add(this.printButton1);
            this.panelGrid.Controls.Add(this.previewButton1);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.simpleButtonEdit);
            this.panelGrid.Controls.Add(this.simpleButtonDelete);
            this.panelGrid.Controls.Add(this.simpleButtonRefresh);
            this.panelGrid.Controls.Add(this.simpleButtonView);
            this.panelGrid.Name = "panelGrid";
            // 
            // bonusPointRedemptionGrid1
            // 
            resources.ApplyResources(this.bonusPointRedemptionGrid1, "bonusPointRedemptionGrid1");
            this.bonusPointRedemptionGrid1.Name = "bonusPointRedemptionGrid1";
            this.bonusPointRedemptionGrid1.TickColumnFieldName = "";
            this.bonusPointRedemptionGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.bonusPointRedemptionGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.bonusPointRedemptionGrid1_DrawGroupPanelEvent);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
            this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            this.chkEdtShowAtStartup.Properties.AccessibleDescription = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleDescription");
            this.chkEdtShowAtStartup.Properties.AccessibleName = resources.GetString("chkEdtShowAtStartup.Properties.AccessibleName");
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.GradientMode")));
            this.chkEdtShowAtStartup.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.Image")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtShowAtStartup.Properties.AutoHeight")));
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            this.chkEdtShowAtStartup.Properties.DisplayValueChecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueChecked");
            this.chkEdtShowAtStartup.Properties.DisplayValueGrayed = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueGrayed");
            this.chkEdtShowAtStartup.Properties.DisplayValueUnchecked = resources.GetString("chkEdtShowAtStartup.Properties.DisplayValueUnchecked");
            this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
            // 
            // simpleButtonEdit
            // 
            resources.ApplyResources(this.simpleButtonEdit, "simpleButtonEdit");
            this.simpleButtonEdit.Name = "simpleButtonEdit";
            // 
            // simpleButtonDelete
            // 
            resources.ApplyResources(this.simpleButtonDelete, "simpleButtonDelete");
            this.simpleButtonDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("simpleButtonDelete.Appearance.ForeColor")));
            this.simpleButtonDelete.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("simpleButtonDelete.Appearance.GradientMode")));
            this.simpleButtonDelete.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonDelete.Appearance.Image")));
            this.simpleButtonDelete.Appearance.Options.UseForeColor = true;
            this.simpleButtonDelete.Name = "simpleButtonDelete";
            // 
            // simpleButtonRefresh
            // 
            resources.ApplyResources(this.simpleButtonRefresh, "simpleButtonRefresh");
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            // 
            // simpleButtonView
            // 
            resources.ApplyResources(this.simpleButtonView, "simpleButtonView");
            this.simpleButtonView.Name = "simpleButtonView";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Controls.Add(this.panelCmd);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Bonus_Point.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBonusPointRedemptionCmd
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
            this.Name = "FormBonusPointRedemptionCmd";
            this.Load += new System.EventHandler(this.FormBonusPointRedemptionCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Gives form scripts access to the command, bar manager, both panels, grid control, form
        /// and DBSetting. It keeps a reference to the form, so each property reads the form's
        /// current field.
        /// </summary>
        public class FormEventArgs
        {
            private FormBonusPointRedemptionCmd myForm;

            public FormEventArgs(FormBonusPointRedemptionCmd form)
            {
                myForm = form;
            }

            public BonusPointRedemptionCommand Command
            {
                get
                {
                    return myForm.myBonusPointRedemptionCmd;
                }
            }

            public BarManager BarManager
            {
                get
                {
                    return myForm.barManager1;
                }
            }

            public PanelControl PanelAction
            {
                get
                {
                    return myForm.panelCmd;
                }
            }

            public PanelControl PanelGrid
            {
                get
                {
                    return myForm.panelGrid;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.bonusPointRedemptionGrid1.GridControl;
                }
            }

            public FormBonusPointRedemptionCmd Form
            {
                get
                {
                    return myForm;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// Passed to OnFormInitialize during Load and adds nothing beyond the base properties.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormBonusPointRedemptionCmd form) : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after each load. It holds the table as it stood at that moment,
        /// and since SetupDataSource replaces myCmdDataTable on each reload, a saved instance
        /// points at an older table after a refresh.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormBonusPointRedemptionCmd form, DataTable gridDataTable) : base(form)
            {
                this.myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return this.myGridDataTable;
                }
            }
        }
    }
}
