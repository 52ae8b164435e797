/*
 * Lists stock assembly documents in a read-only grid and routes new, find, view, edit, delete,
 * preview, print and report-design actions to a StockAssemblyCommand through a
 * DocumentCommandFormController. The controller is wired to this form's callbacks and controls.
 * The grid loads lazily the first time all records are shown, through SearchAll. After that,
 * UpdateDataSet keeps it current; it is registered in the command's DataSetUpdate list for this
 * DBSetting. Opening a document passes a StockAssembly object to FormStockAssemblyEntry on its own
 * ThreadForm. Most actions check an access right first, and a printed-document right as well when
 * that policy is on and the document has a print count above zero.
 */
using CYDETOR.TelroNex.Authentication;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.Report;
using System.ComponentModel;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    [SingleInstanceThreadForm]
    public class FormStockAssemblyCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Built once in the constructor and shared by every instance action. FormClosed sets it to
        /// null, so no action may run after the form has closed.
        /// </summary>
        private StockAssemblyCommand myStockAssemblyCmd;
        /// <summary>
        /// The database context passed to every static helper, registry read, report call and
        /// policy lookup in this form.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The last visible-column key built by InitGroupSummary, which it uses to skip rebuilding
        /// the group summaries. It starts empty, and the built key always begins with "DocKey", so
        /// the first call always rebuilds.
        /// </summary>
        private string myGroupSummaryId = "";
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Kept in this field so that FormClosed can remove the same delegate instance it added to
        /// DataSetUpdate in the constructor.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Runs the script hooks OnFormInitialize, OnFormLoadData, BeforePreviewDocument and
        /// OnFormClosed, each with one argument object built by this form.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraGrid.Columns.GridColumn colAssemblyCost;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDismantled;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsMultilevel;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        private DevExpress.XtraGrid.Columns.GridColumn colTotal;
        private DevExpress.XtraGrid.GridControl gridControlAll;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblShowAll;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferFrom;

        /// <summary>
        /// The base argument for script hooks. It exposes the form's command, the action and grid
        /// panels, the grid control and the DBSetting without making those fields public. Each
        /// property reads the form's field at call time, so during OnFormClosed the Command is
        /// already null.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockAssemblyCmd myForm;

            public FormEventArgs(FormStockAssemblyCmd form)
            {
                myForm = form;
            }

            public StockAssemblyCommand Command
            {
                get { return myForm.myStockAssemblyCmd; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return myForm.panelCmd; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.gridControlAll; }
            }

            public FormStockAssemblyCmd Form
            {
                get { return myForm; }
            }

            public CYDETOR.Data.DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockAssemblyCmd form)
                : base(form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockAssemblyCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Carries the master table that SearchAll has just queried, so OnFormLoadData can inspect
        /// or adjust it before the grid shows it.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private System.Data.DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormStockAssemblyCmd form, System.Data.DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public System.Data.DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because the later steps configure previewButton,
        /// printButton, barManager1 and panelHeader1, which it creates. The command object exists
        /// before InitCommandFormController, so the callbacks wired there always have a command to
        /// use.
        /// </summary>
        public FormStockAssemblyCmd(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "StockAssemblyCommandForm");

            myStockAssemblyCmd = StockAssemblyCommand.Create(myDBSetting);
            // The delegate is stored in myUpdateDataSetDelegate by the same expression that
            // registers it, so FormClosed can unregister exactly this instance.
            StockAssemblyCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            // Both report buttons get the same report type that PreviewDocument and PrintDocument
            // pass to ReportTool.
            previewButton.ReportType = "Stock Assembly Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Stock Assembly Document";
            printButton.SetDBSetting(myDBSetting);

            InitCommandFormController(barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Assembly.htm");
            Activity.Log(myDBSetting, "AS", 0, 0, Localizer.GetString(StockAssemblyString.OpenStockAssembly, myStockAssemblyCmd.UserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Merges one changed document into the grid's table without re-querying. It reads DocKey
        /// from the first row of the "Master" table in the incoming set and finds the matching row
        /// in the bound table. SaveRecord updates or adds that row; any other action deletes it.
        /// The method does nothing until the grid is bound to a table that has a primary key,
        /// because Rows.Find throws on a table without one.
        /// </summary>
        private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action)
        {
            System.Data.DataTable dtAll = (System.Data.DataTable)gridControlAll.DataSource;
            if (dtAll == null || dtAll.PrimaryKey.Length == 0)
                return;
            System.Data.DataTable dt = ds.Tables["Master"];
            // Only row 0 of Master is read. Each update is taken to describe a single document.
            long docKey = CYDETOR.Data.Convert.ToInt64(dt.Rows[0]["DocKey"]);
            System.Data.DataRow rSearch = dtAll.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.SaveRecord)
            {
                if (rSearch == null)
                    rSearch = dtAll.NewRow();
                // Columns are copied by name, so grid columns missing from the incoming Master
                // keep their current values, or stay empty on a new row. Incoming columns the grid
                // did not query are ignored.
                foreach (System.Data.DataColumn c in rSearch.Table.Columns)
                {
                    int iField = dt.Columns.IndexOf(c.ColumnName);
                    if (iField >= 0)
                        rSearch[c] = dt.Rows[0][iField];
                }
                // A row from NewRow stays Detached until Rows.Add. Checking RowState adds new
                // documents exactly once and leaves existing rows in place.
                rSearch.EndEdit();
                if (rSearch.RowState == System.Data.DataRowState.Detached)
                    dtAll.Rows.Add(rSearch);

                // The loop walks the view's sorted and filtered order, not the table order, so the
                // focus lands on the row the user actually sees. Rows without a DataRow are
                // skipped.
                for (int i = 0; i < gridViewStockMain.RowCount; i++)
                {
                    System.Data.DataRow r = gridViewStockMain.GetDataRow(i);
                    if (r != null)
                    {
                        if (CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == docKey)
                        {
                            gridViewStockMain.FocusedRowHandle = i;
                            return;
                        }
                    }
                }
            }
            else
            {
                // Delete followed by AcceptChanges removes the row from the table entirely instead
                // of leaving it marked Deleted. AcceptChanges also commits any other pending row
                // states in the table.
                if (rSearch != null)
                    rSearch.Delete();
                dtAll.AcceptChanges();
            }
        }

        /// <summary>
        /// Hands every menu action to the controller as a callback and registers the links, buttons
        /// and grid it drives. The grid must be set with SetMainGridView here, because the
        /// selection helpers below read its focused row.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, barManager, true);
            myCommandFormController.NewDocumentEvent = NewDocument;
            myCommandFormController.EditDocumentEvent = EditDocument;
            myCommandFormController.ViewDocumentEvent = ViewDocument;
            myCommandFormController.DeleteDocumentEvent = DeleteDocument;
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.FindEvent = Find;
            myCommandFormController.GeneralPrintEvent = GeneralPrint;
            myCommandFormController.RefreshGridEvent = RefreshGrid;
            myCommandFormController.ShowAllRecordsEvent = ShowAllRecords;
            myCommandFormController.DesignDocumentStyleReportEvent = DesignDocumentStyleReport;
            myCommandFormController.DesignListingStyleReportEvent = DesignDocumentListingStyleReport;
            myCommandFormController.DesignDetailListingReportEvent = DesignDetailListingReport;
            myCommandFormController.ReportOptionEvent = ReportOption;
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);
            myCommandFormController.SetMainGridView(gridViewStockMain);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);
            CYDETOR.Controls.Utils.SetHottrackControls(lblNew, lblFind, lblPrint, lblShowAll);
        }

        #region Create Document Entry Form From Outside

        /// <summary>
        /// Opens the entry form on a separate ThreadForm. The constructor type list is built from
        /// the object's runtime type, so the type list and the argument list stay paired one to
        /// one.
        /// </summary>
        public static void StartEntryForm(StockAssembly stockAssembly)
        {
            new CYDETOR.Application.ThreadForm(typeof(FormStockAssemblyEntry).AssemblyQualifiedName
                    , new System.Type[] { stockAssembly.GetType() }
                    , new object[] { stockAssembly }).Show();
        }

        /// <summary>
        /// A static entry point for callers outside this form. It builds its own command from the
        /// given DBSetting and shows messages with no owner window. A null result from View means
        /// the key no longer matches a record.
        /// </summary>
        public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ASM_VIEW", true))
                return;

            try
            {
                StockAssembly stockAssembly = StockAssemblyCommand.Create(dbSetting).View(docKey);
                if (stockAssembly == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                    return;
                }
                StartEntryForm(stockAssembly);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ((Exception)ex).Message);
            }
        }

        /// <summary>
        /// A static counterpart of the instance NewDocument. A null result from AddNew is treated
        /// as cancelled, and nothing opens.
        /// </summary>
        public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ASM_NEW", true))
                return;

            try
            {
                StockAssembly stockAssembly = StockAssemblyCommand.Create(dbSetting).AddNew();
                if (stockAssembly != null)
                    StartEntryForm(stockAssembly);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ((Exception)ex).Message);
            }
        }

        /// <summary>
        /// Reopens a document from its temp copy by key. This path has no access-right check, and
        /// it catches DataAccessException instead of AppException.
        /// </summary>
        public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
        {
            try
            {
                StockAssembly stockAssembly = StockAssemblyCommand.Create(dbSetting).LoadFromTempDocument(docKey);
                if (stockAssembly == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                    return;
                }
                StartEntryForm(stockAssembly);
            }
            catch (DataAccessException dae)
            {
                AppMessage.ShowErrorMessage(null, ((Exception)dae).Message);
            }
        }
        #endregion

        /// <summary>
        /// Tells FormControlUtil which format category applies to each numeric and date field, for
        /// example Total as Currency and LastModified as DateTime. InitControls then applies these
        /// formats to the form's controls.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("AssemblyCost", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.InitControls(this);
        }

        /// <summary>
        /// Called on every grid Layout, so it builds a key from the currently visible money columns
        /// and rebuilds only when that set changes. For example, with NetTotal and Total visible
        /// and AssemblyCost hidden, the key is "DocKeyNetTotalTotal", and hiding Total later
        /// changes it to "DocKeyNetTotal", which triggers a rebuild. A record count on DocNo is
        /// always added. The cost column uses the cost format, and the other two use the currency
        /// format.
        /// </summary>
        private void InitGroupSummary()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
            sb.Append("DocKey");
            if (colNetTotal.Visible) sb.Append("NetTotal");
            if (colTotal.Visible) sb.Append("Total");
            if (colAssemblyCost.Visible) sb.Append("AssemblyCost");
            string newGroupSummaryId = sb.ToString();
            if (newGroupSummaryId != myGroupSummaryId)
            {
                myGroupSummaryId = newGroupSummaryId;
                gridViewStockMain.GroupSummary.Clear();
                gridViewStockMain.GroupSummary.Add(SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Format_RecordsCount, "{0}"));

                if (colNetTotal.Visible)
                    gridViewStockMain.GroupSummary.Add(SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(GridGroupSummaryItemStringId.Format_TotalNetTotal, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));
                if (colTotal.Visible)
                    gridViewStockMain.GroupSummary.Add(SummaryItemType.Sum, "Total", null, Localizer.GetString(GridGroupSummaryItemStringId.Format_TotalTotal, myStockAssemblyCmd.DecimalSetting.GetCurrencyFormatString(0)));
                if (colAssemblyCost.Visible)
                    gridViewStockMain.GroupSummary.Add(SummaryItemType.Sum, "AssemblyCost", null, Localizer.GetString(GridGroupSummaryItemStringId.Format_TotalAssemblyCost, myStockAssemblyCmd.DecimalSetting.GetCostFormatString(0)));
            }
        }

        /// <summary>
        /// Reads the stored show-at-startup flag into the check box. OnFormInitialize then runs
        /// before the controller is told that flag through ShowAll, so scripts see the form before
        /// any show-all handling.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
            bool checkState = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new StockAssemblyCommandFormStartupID());
            chkEdtShowAtStartup.Checked = checkState;
            chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
            FormInitialize();
            myCommandFormController.ShowAll(checkState);
        }

        /// <summary>
        /// Writes the check box state back to the registry under the same startup ID that
        /// LoadCommandFormStartupState reads.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            StockAssemblyCommandFormStartupID programStartupID = new StockAssemblyCommandFormStartupID();
            programStartupID.NewValue = chkEdtShowAtStartup.Checked;
            dbRegistry.SetValue(programStartupID);
        }

        /// <summary>
        /// Returns the focused document's key and fills docNo for messages and report titles, or
        /// returns -1 when there is nothing to act on. A negative row handle means no data row is
        /// focused, and only that case shows the not-selected message. A focused handle with no
        /// DataRow returns -1 silently. If DocNo was not queried, docNo falls back to a text built
        /// from the key, for example "(Internal DocKey=42)".
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (gridViewStockMain.FocusedRowHandle >= 0)
            {
                System.Data.DataRow objDataRow = (System.Data.DataRow)gridViewStockMain.GetDataRow(gridViewStockMain.FocusedRowHandle);
                if (objDataRow != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(objDataRow["DocKey"]);
                    if (objDataRow.Table.Columns.IndexOf("DocNo") >= 0)
                        docNo = objDataRow["DocNo"].ToString();
                    else
                        docNo = "(Internal DocKey=" + docKey.ToString() + ")";
                    return docKey;
                }

                return -1;
            }

            AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordNotSelected));
            return -1;
        }

        /// <summary>
        /// Loads the document read-only through the shared command and opens it. A null result
        /// means it no longer exists.
        /// </summary>
        private void View(long docKey)
        {
            try
            {
                StockAssembly stockAssembly = myStockAssemblyCmd.View(docKey);
                if (stockAssembly == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                    return;
                }

                StartEntryForm(stockAssembly);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ((Exception)ex).Message);
            }
        }

        /// <summary>
        /// Same flow as View, but uses Edit to load the document. The access and printed-document
        /// checks are done by EditDocument before this is called.
        /// </summary>
        private void Edit(long docKey)
        {
            try
            {
                StockAssembly stockAssembly = myStockAssemblyCmd.Edit(docKey);
                if (stockAssembly == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_RecordsNotExist));
                    return;
                }
                StartEntryForm(stockAssembly);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ((Exception)ex).Message);
            }
        }

        #region code generation

        /// <summary>
        /// Queries all master rows, selecting only the columns the grid needs. With allColumns
        /// false, the list follows the view's columns. DocKey is always included, because
        /// UpdateDataSet and GetSelectedDocKey read it, and Delete and TransferFrom are left out.
        /// OnFormLoadData runs after the query even when it failed and showed an error, and it
        /// receives whatever DataTableAllMaster then holds.
        /// </summary>
        private void SearchAll(bool allColumns)
        {
            string sqlColumn = ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewStockMain.Columns.View, "ASM", allColumns, new string[] { "DocKey" }, new string[] { "Delete", "TransferFrom" });

            try
            {
                myStockAssemblyCmd.InquireAllMaster(sqlColumn);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(((Exception)ex).Message);
            }

            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this,
                myStockAssemblyCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
        }
        #endregion

        #region UI Event Handler

        /// <summary>
        /// Given to CustomizeGridLayout as its reload callback, so a layout change can re-query
        /// with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            SearchAll(true);
        }

        /// <summary>
        /// Checks STK_ASM_NEW before creating the document. A null result from AddNew opens
        /// nothing.
        /// </summary>
        private void NewDocument()
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_NEW", this))
                return;
            try
            {
                StockAssembly stockAssembly = myStockAssemblyCmd.AddNew();
                if (stockAssembly != null)
                    StartEntryForm(stockAssembly);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ((Exception)ex).Message);
            }
        }

        /// <summary>
        /// The find dialog shares this form's command object and is disposed when it closes.
        /// </summary>
        private void Find()
        {
            using (FormStockAssemblyFind formFind = new FormStockAssemblyFind(myStockAssemblyCmd))
                formFind.ShowDialog();
        }

        /// <summary>
        /// The access right is checked before the selection, so a user without STK_ASM_EDIT never
        /// sees the not-selected message. A document that has been printed at least once also needs
        /// STK_ASM_PRINTED_EDIT, but only while the printed-document policy is enabled.
        /// </summary>
        private void EditDocument()
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_EDIT", this))
                return;

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                    && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.WarningMessage_PleaseRecallPrintedDocument)))
                    return;

                Edit(docKey);
            }
        }

        /// <summary>
        /// Needs only STK_ASM_VIEW. Viewing has no printed-document check.
        /// </summary>
        private void ViewDocument()
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_VIEW", this))
                return;

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
                View(docKey);
        }

        /// <summary>
        /// The selection is checked before access here, which is the reverse of edit and delete.
        /// The ReportInfo carries the print and export rights, the document type and key, and the
        /// table whose print count is updated. The BeforePreviewDocument script can veto the
        /// preview through AllowPreview. Its arguments are stored in reportInfo.Tag, so
        /// CheckBeforePrint and CheckBeforeExport can later read AllowPrint and AllowExport from
        /// the same object.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PREVIEW", this))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                     && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                     && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.WarningMessage_Preview)))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssembly, docNo), "STK_ASM_DOC_REPORT_PRINT", "STK_ASM_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "AS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "ASM";
                reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                reportInfo.EmailAndFaxInfo = StockAssemblyCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                reportInfo.Tag = eventArgs;

                if (eventArgs.AllowPreview)
                    ReportTool.PreviewReport("Stock Assembly Document", myStockAssemblyCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, false, myStockAssemblyCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Runs when printing from the preview. It relies on Tag holding the
        /// BeforePreviewDocumentEventArgs set in PreviewDocument, so it fits only ReportInfo
        /// objects built there. The script's AllowPrint is checked first, then the printed-document
        /// right.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", reportInfo.DocKey) > 0
                && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.WarningMessage_Print)))
                return false;
            return true;
        }

        /// <summary>
        /// The export counterpart of CheckBeforePrint, using the script's AllowExport flag and the
        /// STK_ASM_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", reportInfo.DocKey) > 0
                && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.WarningMessage_Export)))
                return false;
            return true;
        }

        /// <summary>
        /// Prints straight away without a preview. It sets no Tag and hooks no check events, so
        /// neither the BeforePreviewDocument script nor the preview checks take part. The
        /// printed-document check runs before the report is built.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DOC_REPORT_PRINT", this))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                    && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.WarningMessage_Print)))
                    return;

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyString.StockAssembly, docNo), "STK_ASM_DOC_REPORT_PRINT", "STK_ASM_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "AS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "ASM";
                reportInfo.EmailAndFaxInfo = StockAssemblyCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                ReportTool.PrintReport("Stock Assembly Document", myStockAssemblyCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, myStockAssemblyCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// The access, selection and printed-document checks all come before the confirmation
        /// prompt. A DBConcurrencyException is reported as the record having been removed by
        /// someone else, and any other AppException shows its own message.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_DELETE", this))
                return;

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && DocumentHelper.GetDocumentPrintCount(myDBSetting, "ASM", docKey) > 0
                    && !myStockAssemblyCmd.UserAuthentication.AccessRight.IsAccessible("STK_ASM_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.WarningMessage_Delete)))
                    return;

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyStringId.ConfirmMessage_DeleteStockAssembly, docNo)))
                {
                    try
                    {
                        myStockAssemblyCmd.Delete(docKey);
                        AppMessage.ShowMessage(Localizer.GetString(StockAssemblyStringId.ShowMessage_DeleteSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(StockAssemblyStringId.ErrorMessage_UnableFindCauseDeletedByOthers));
                    }
                    catch (AppException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ((Exception)ex).Message);
                    }
                }
            }
        }

        /// <summary>
        /// Loads data only the first time the grid is shown. Later calls just toggle the panel's
        /// visibility. SearchAll runs before binding, so the grid binds to the queried table and
        /// the Layout-driven group summaries see a bound source.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && (gridControlAll.DataSource == null))
            {
                SearchAll(false);
                gridControlAll.DataSource = myStockAssemblyCmd.DataTableAllMaster;
            }
        }

        /// <summary>
        /// Re-queries with the view's columns only, even after ReloadAllColumns asked for all of
        /// them.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        /// <summary>
        /// Index 0 prints the listing and index 1 prints the detail listing. Any other value, such
        /// as a cancelled choice, does nothing.
        /// </summary>
        private void GeneralPrint()
        {
            int selected = FormSelectListingReportType.SelectListingReportType(Localizer.GetString(StockAssemblyString.BatchPrintStockAssembly_PrintStockAssemblyListing), Localizer.GetString(StockAssemblyString.PrintStockAssemblyDetailListing));
            switch (selected)
            {
                case 0:
                    CommandCenter.PrintStockAssemblyListing();
                    break;
                case 1:
                    CommandCenter.PrintStockAssemblyDetailListing();
                    break;
                default:
                    return;
            }
        }

        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Stock Assembly Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Stock Assembly Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Stock Assembly Detail Listing", myDBSetting);
        }

        /// <summary>
        /// The options are saved after the dialog closes, whatever the user chose.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myStockAssemblyCmd.ReportOption);
            myStockAssemblyCmd.SaveReportOption();
        }

        /// <summary>
        /// Shows the Cancelled flag as the localized word when the stored value is "T", and blank
        /// for any other value. A null value is left unformatted.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(StockAssemblyString.Cancelled);
            else
                e.Value = "";
        }

        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            SaveCommandFormStartupState();
        }
        #endregion
        /// <summary>
        /// Sets up the user-defined-field columns first, so the read-only loop below also covers
        /// them. The loop also covers designer columns with no AllowEdit setting, such as
        /// Dismantled and IsMultilevel. The startup state is loaded last, once the grid and field
        /// formats are ready.
        /// </summary>
        private void FormStockAssemblyCmd_Load(object sender, EventArgs e)
        {
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gridViewStockMain, "ASM", false);

            CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout layout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, Name, gridViewStockMain, ReloadAllColumns);
            layout.PageHeader = Localizer.GetString(StockAssemblyStringId.Code_StockAssemblyListing);

            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridViewStockMain.Columns)
            {
                col.OptionsColumn.AllowEdit = false;
            }

            InitFormControls();

            LoadCommandFormStartupState();
        }

        /// <summary>
        /// Layout can fire before any data is bound. Summaries are built only once a source exists,
        /// because InitGroupSummary reads the command's decimal settings and column visibility.
        /// </summary>
        private void gridViewStockMain_Layout(object sender, EventArgs e)
        {
            if (gridControlAll.DataSource != null)
                InitGroupSummary();
        }

        /// <summary>
        /// Same mapping as the Cancelled column: "T" becomes the localized Dismantled word, and
        /// anything else becomes blank.
        /// </summary>
        private void repositoryItemTextEdit2_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
                return;
            if (e.Value.ToString() == "T")
                e.Value = Localizer.GetString(StockAssemblyString.Dismantled);
            else
                e.Value = "";
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Unregistering the delegate stops later DataSetUpdate notifications from reaching this
        /// closed form's grid. The script hook runs last, so its arguments show a null Command, an
        /// unbound grid and a cleaned-up controller.
        /// </summary>
        private void FormStockAssemblyCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            gridControlAll.DataSource = null;
            myStockAssemblyCmd = null;
            if (myUpdateDataSetDelegate != null)
            {
                StockAssemblyCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
            FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sorts the grid by DocNo descending and hides the navigator's editing buttons. It wires
        /// the Cancelled and Dismantled format handlers, maps IsMultilevel's check box to "T" and
        /// "F", and hooks Load, FormClosed and the startup check box's CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockAssemblyCmd));
            panelGrid = new DevExpress.XtraEditors.PanelControl();
            printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            gridControlAll = new DevExpress.XtraGrid.GridControl();
            gridViewStockMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            colTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            colAssemblyCost = new DevExpress.XtraGrid.Columns.GridColumn();
            colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            colDismantled = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            colIsMultilevel = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            sbtnView = new DevExpress.XtraEditors.SimpleButton();
            sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            barManager1 = new DevExpress.XtraBars.BarManager();
            bar1 = new DevExpress.XtraBars.Bar();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            panelCmd = new DevExpress.XtraEditors.PanelControl();
            lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            lblShowAll = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)panelGrid).BeginInit();
            panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlAll).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewStockMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkEdtShowAtStartup.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelCmd).BeginInit();
            panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblPrint.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblFind.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblNew.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // panelGrid
            // 
            panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelGrid.Controls.Add(printButton);
            panelGrid.Controls.Add(previewButton);
            panelGrid.Controls.Add(gridControlAll);
            panelGrid.Controls.Add(chkEdtShowAtStartup);
            panelGrid.Controls.Add(sbtnRefresh);
            panelGrid.Controls.Add(sbtnView);
            panelGrid.Controls.Add(sbtnDel);
            panelGrid.Controls.Add(sbtnEdit);
            resources.ApplyResources(panelGrid, "panelGrid");
            panelGrid.Name = "panelGrid";
            // 
            // printButton
            // 
            resources.ApplyResources(printButton, "printButton");
            printButton.Name = "printButton";
            printButton.ReportType = "";
            // 
            // previewButton
            // 
            resources.ApplyResources(previewButton, "previewButton");
            previewButton.Name = "previewButton";
            previewButton.ReportType = "";
            // 
            // gridControlAll
            // 
            resources.ApplyResources(gridControlAll, "gridControlAll");
            gridControlAll.EmbeddedNavigator.Buttons.Append.Enabled = false;
            gridControlAll.EmbeddedNavigator.Buttons.Append.Visible = false;
            gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            gridControlAll.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            gridControlAll.EmbeddedNavigator.Buttons.Edit.Visible = false;
            gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            gridControlAll.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            gridControlAll.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridControlAll.MainView = gridViewStockMain;
            gridControlAll.Name = "gridControlAll";
            gridControlAll.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                repositoryItemTextEdit1,
                repositoryItemTextEdit2,
                repositoryItemCheckEdit1});
            gridControlAll.UseEmbeddedNavigator = true;
            gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                gridViewStockMain});
            // 
            // gridViewStockMain
            // 
            gridViewStockMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                colDocNo,
                colDocDate,
                colDescription,
                colItemCode,
                colLocation,
                colBatchNo,
                colProjNo,
                colDeptNo,
                colQty,
                colTotal,
                colAssemblyCost,
                colNetTotal,
                colRemark1,
                colRemark2,
                colRemark3,
                colRemark4,
                colPrintCount,
                colCancelled,
                colLastModified,
                colLastModifiedUserID,
                colCreatedTimeStamp,
                colCreatedUserID,
                colRefDocNo,
                colDismantled,
                colIsMultilevel,
                colTransferFrom});
            gridViewStockMain.GridControl = gridControlAll;
            resources.ApplyResources(gridViewStockMain, "gridViewStockMain");
            gridViewStockMain.Name = "gridViewStockMain";
            gridViewStockMain.OptionsBehavior.AllowIncrementalSearch = true;
            gridViewStockMain.OptionsView.ShowFooter = true;
            gridViewStockMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colDocNo, DevExpress.Data.ColumnSortOrder.Descending)});
            gridViewStockMain.Layout += new System.EventHandler(gridViewStockMain_Layout);
            // 
            // colDocNo
            // 
            resources.ApplyResources(colDocNo, "colDocNo");
            colDocNo.FieldName = "DocNo";
            colDocNo.Name = "colDocNo";
            colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(colDocDate, "colDocDate");
            colDocDate.FieldName = "DocDate";
            colDocDate.Name = "colDocDate";
            colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(colDescription, "colDescription");
            colDescription.FieldName = "Description";
            colDescription.Name = "colDescription";
            colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(colItemCode, "colItemCode");
            colItemCode.FieldName = "ItemCode";
            colItemCode.Name = "colItemCode";
            colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(colLocation, "colLocation");
            colLocation.FieldName = "Location";
            colLocation.Name = "colLocation";
            colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colBatchNo
            // 
            resources.ApplyResources(colBatchNo, "colBatchNo");
            colBatchNo.FieldName = "BatchNo";
            colBatchNo.Name = "colBatchNo";
            colBatchNo.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(colProjNo, "colProjNo");
            colProjNo.FieldName = "ProjNo";
            colProjNo.Name = "colProjNo";
            colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(colDeptNo, "colDeptNo");
            colDeptNo.FieldName = "DeptNo";
            colDeptNo.Name = "colDeptNo";
            colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(colQty, "colQty");
            colQty.FieldName = "Qty";
            colQty.Name = "colQty";
            colQty.OptionsColumn.AllowEdit = false;
            // 
            // colTotal
            // 
            resources.ApplyResources(colTotal, "colTotal");
            colTotal.FieldName = "Total";
            colTotal.Name = "colTotal";
            colTotal.OptionsColumn.AllowEdit = false;
            colTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colTotal.Summary"))});
            // 
            // colAssemblyCost
            // 
            resources.ApplyResources(colAssemblyCost, "colAssemblyCost");
            colAssemblyCost.FieldName = "AssemblyCost";
            colAssemblyCost.Name = "colAssemblyCost";
            colAssemblyCost.OptionsColumn.AllowEdit = false;
            colAssemblyCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colAssemblyCost.Summary"))});
            // 
            // colNetTotal
            // 
            resources.ApplyResources(colNetTotal, "colNetTotal");
            colNetTotal.FieldName = "NetTotal";
            colNetTotal.Name = "colNetTotal";
            colNetTotal.OptionsColumn.AllowEdit = false;
            colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)resources.GetObject("colNetTotal.Summary"))});
            // 
            // colRemark1
            // 
            resources.ApplyResources(colRemark1, "colRemark1");
            colRemark1.FieldName = "Remark1";
            colRemark1.Name = "colRemark1";
            colRemark1.OptionsColumn.AllowEdit = false;
            // 
            // colRemark2
            // 
            resources.ApplyResources(colRemark2, "colRemark2");
            colRemark2.FieldName = "Remark2";
            colRemark2.Name = "colRemark2";
            colRemark2.OptionsColumn.AllowEdit = false;
            // 
            // colRemark3
            // 
            resources.ApplyResources(colRemark3, "colRemark3");
            colRemark3.FieldName = "Remark3";
            colRemark3.Name = "colRemark3";
            colRemark3.OptionsColumn.AllowEdit = false;
            // 
            // colRemark4
            // 
            resources.ApplyResources(colRemark4, "colRemark4");
            colRemark4.FieldName = "Remark4";
            colRemark4.Name = "colRemark4";
            colRemark4.OptionsColumn.AllowEdit = false;
            // 
            // colPrintCount
            // 
            resources.ApplyResources(colPrintCount, "colPrintCount");
            colPrintCount.FieldName = "PrintCount";
            colPrintCount.Name = "colPrintCount";
            colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(colCancelled, "colCancelled");
            colCancelled.ColumnEdit = repositoryItemTextEdit1;
            colCancelled.FieldName = "Cancelled";
            colCancelled.Name = "colCancelled";
            colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(repositoryItemTextEdit1, "repositoryItemTextEdit1");
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(repositoryItemTextEdit1_FormatEditValue);
            // 
            // colLastModified
            // 
            resources.ApplyResources(colLastModified, "colLastModified");
            colLastModified.FieldName = "LastModified";
            colLastModified.Name = "colLastModified";
            colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(colLastModifiedUserID, "colLastModifiedUserID");
            colLastModifiedUserID.FieldName = "LastModifiedUserID";
            colLastModifiedUserID.Name = "colLastModifiedUserID";
            colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(colCreatedTimeStamp, "colCreatedTimeStamp");
            colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(colCreatedUserID, "colCreatedUserID");
            colCreatedUserID.FieldName = "CreatedUserID";
            colCreatedUserID.Name = "colCreatedUserID";
            colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colRefDocNo
            // 
            resources.ApplyResources(colRefDocNo, "colRefDocNo");
            colRefDocNo.FieldName = "RefDocNo";
            colRefDocNo.Name = "colRefDocNo";
            colRefDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDismantled
            // 
            resources.ApplyResources(colDismantled, "colDismantled");
            colDismantled.ColumnEdit = repositoryItemTextEdit2;
            colDismantled.FieldName = "Dismantled";
            colDismantled.Name = "colDismantled";
            // 
            // repositoryItemTextEdit2
            // 
            resources.ApplyResources(repositoryItemTextEdit2, "repositoryItemTextEdit2");
            repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            repositoryItemTextEdit2.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(repositoryItemTextEdit2_FormatEditValue);
            // 
            // colIsMultilevel
            // 
            resources.ApplyResources(colIsMultilevel, "colIsMultilevel");
            colIsMultilevel.ColumnEdit = repositoryItemCheckEdit1;
            colIsMultilevel.FieldName = "IsMultilevel";
            colIsMultilevel.Name = "colIsMultilevel";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            repositoryItemCheckEdit1.ValueChecked = "T";
            repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colTransferFrom
            // 
            resources.ApplyResources(colTransferFrom, "colTransferFrom");
            colTransferFrom.FieldName = "TransferFrom";
            colTransferFrom.Name = "colTransferFrom";
            colTransferFrom.OptionsColumn.AllowEdit = false;
            // 
            // chkEdtShowAtStartup
            // 
            resources.ApplyResources(chkEdtShowAtStartup, "chkEdtShowAtStartup");
            chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
            chkEdtShowAtStartup.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor");
            chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
            chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(chkEdtShowAtStartup_CheckedChanged);
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(sbtnRefresh, "sbtnRefresh");
            sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(sbtnView, "sbtnView");
            sbtnView.Name = "sbtnView";
            // 
            // sbtnDel
            // 
            sbtnDel.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("sbtnDel.Appearance.ForeColor");
            sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(sbtnDel, "sbtnDel");
            sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(sbtnEdit, "sbtnEdit");
            sbtnEdit.Name = "sbtnEdit";
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                bar1});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.MainMenu = bar1;
            barManager1.MaxItemId = 0;
            // 
            // bar1
            // 
            bar1.BarName = "Custom 1";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.MultiLine = true;
            bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(bar1, "bar1");
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            // 
            // panelCmd
            // 
            panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelCmd.Controls.Add(lblPrint);
            panelCmd.Controls.Add(lblFind);
            panelCmd.Controls.Add(lblNew);
            panelCmd.Controls.Add(lblShowAll);
            panelCmd.Controls.Add(label1);
            resources.ApplyResources(panelCmd, "panelCmd");
            panelCmd.Name = "panelCmd";
            // 
            // lblPrint
            // 
            resources.ApplyResources(lblPrint, "lblPrint");
            lblPrint.Name = "lblPrint";
            lblPrint.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblPrint.Properties.Appearance.BackColor");
            lblPrint.Properties.Appearance.Options.UseBackColor = true;
            lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblFind
            // 
            resources.ApplyResources(lblFind, "lblFind");
            lblFind.Name = "lblFind";
            lblFind.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblFind.Properties.Appearance.BackColor");
            lblFind.Properties.Appearance.Options.UseBackColor = true;
            lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(lblNew, "lblNew");
            lblNew.Name = "lblNew";
            lblNew.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblNew.Properties.Appearance.BackColor");
            lblNew.Properties.Appearance.Options.UseBackColor = true;
            lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
            // 
            // lblShowAll
            // 
            resources.ApplyResources(lblShowAll, "lblShowAll");
            lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            lblShowAll.ForeColor = System.Drawing.Color.Black;
            lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            label1.Name = "label1";
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(panelGrid);
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(panelHeader1, "panelHeader1");
            panelHeader1.HelpTopicId = "Stock_Assembly.htm";
            panelHeader1.Name = "panelHeader1";
            // 
            // FormStockAssemblyCmd
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(panelControl1);
            Controls.Add(panelCmd);
            Controls.Add(panelHeader1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            KeyPreview = true;
            Name = "FormStockAssemblyCmd";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormStockAssemblyCmd_FormClosed);
            Load += new System.EventHandler(FormStockAssemblyCmd_Load);
            ((System.ComponentModel.ISupportInitialize)panelGrid).EndInit();
            panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)gridControlAll).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewStockMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit2).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkEdtShowAtStartup.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelCmd).EndInit();
            panelCmd.ResumeLayout(false);
            panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblPrint.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblFind.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblNew.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
