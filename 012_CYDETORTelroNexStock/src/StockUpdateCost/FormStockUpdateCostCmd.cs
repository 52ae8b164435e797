/*
 * Lists stock update cost documents in a grid and routes user commands to a
 * StockUpdateCostCommand: new, edit, view, delete, find, preview, print, listing prints and report
 * design. The constructor builds the command, script object and DocumentCommandFormController, and
 * registers UpdateDataSet with StockUpdateCostCommand.DataSetUpdate so that document changes
 * reported for the same DBSetting are merged into the grid's table in place. On Load the saved
 * show-at-startup flag is read and handed to the controller, whose ShowAllRecordsEvent is
 * ShowAllRecords; that method loads the grid the first time it is shown. Each document action
 * checks an access right and, when printed-document rights are on and the document has been
 * printed, a second right. Script hooks receive the nested FormEventArgs subclasses, which expose
 * the form's private parts.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    [SingleInstanceThreadForm()]
    /// <exclude />
    public class FormStockUpdateCostCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Per-DBSetting authentication object; it supplies every IsAccessible check on this form
        /// and the login user id written to the activity log.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Command that loads, creates, edits and deletes documents; its DataTableAllMaster is the
        /// table the grid is bound to. FormClosed sets it to null, after which
        /// FormEventArgs.Command also returns null.
        /// </summary>
        private StockUpdateCostCommand myStockUpdateCostCmd;
        private DBSetting myDBSetting;
        private DocumentCommandFormController myCommandFormController;        
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// The exact delegate instance registered with DataSetUpdate, kept so FormClosed can remove
        /// that same instance.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object created under the name "StockUpdateCostCommandForm". RunMethod is called
        /// on it with the hook names "OnFormInitialize", "OnFormLoadData", "BeforePreviewDocument"
        /// and "OnFormClosed".
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private DevExpress.XtraEditors.PanelControl panelGrid;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnDel;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelCmd;
        private DevExpress.XtraEditors.HyperLinkEdit lblFind;
        private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
        private DevExpress.XtraEditors.HyperLinkEdit lblNew;
        private System.Windows.Forms.Label lblShowAll;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private StockUpdateCostGrid stockUpdateCostGrid1;

        /// <summary>
        /// The controls must exist (InitializeComponent) before the grid and buttons are
        /// configured, and these must be configured before InitCommandFormController, which hands
        /// the grid view and buttons to the controller.
        /// </summary>
        public FormStockUpdateCostCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "StockUpdateCostCommandForm");
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myStockUpdateCostCmd = StockUpdateCostCommand.Create(myDBSetting);                       
            // The assignment inside the call stores the delegate so the unregister in FormClosed
            // passes the same reference.
            StockUpdateCostCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

			stockUpdateCostGrid1.Initialize(myDBSetting);
			previewButton.ReportType = "Stock Update Cost Document";
            previewButton.SetDBSetting(myDBSetting);
			printButton.ReportType = "Stock Update Cost Document";
            printButton.SetDBSetting(myDBSetting);
            InitCommandFormController(barManager1);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Stock_Update_Cost.htm");
			
			// Records the window opening with document type "UT" and the localized message built
			// from the login user id.
			Activity.Log(myDBSetting, "UT", 0, 0,
                Localizer.GetString(StockUpdateCostString.OpenedStockUpdateCostWindow, myUserAuthentication.LoginUserID), "");
        }
        
        /// <summary>
        /// Merges one changed document into the grid's table without a requery. The first row of
        /// ds's "Master" table holds the document, and Rows.Find needs a primary key, so the method
        /// does nothing when the grid was never loaded or its table has no key. For Update, only
        /// the columns present in both tables are copied, matched by name. Example: a document with
        /// DocKey 42 that is not yet listed gets a new row, the row is added, and focus moves to
        /// it. Any other action deletes the row if it is found.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable view = (DataTable)stockUpdateCostGrid1.DataSource;
            if (view == null || view.PrimaryKey.Length == 0)
                return;

            DataTable viewUpdateRow = ds.Tables["Master"];
            long docKey = CYDETOR.Data.Convert.ToInt64(viewUpdateRow.Rows[0]["DocKey"]);
            DataRow viewRow = view.Rows.Find(docKey);
            if (action == AsyncDataSetUpdateAction.Update)
            {
                // A document saved elsewhere that is not in the list yet gets a fresh detached
                // row, which is filled below.
                if (viewRow == null)
                    viewRow = view.NewRow();
                foreach (DataColumn column in viewRow.Table.Columns)
                {
                    int index = viewUpdateRow.Columns.IndexOf(column.ColumnName);
                    if (index >= 0)
                        viewRow[column] = viewUpdateRow.Rows[0][index];
                }

                // An existing row has had its edit ended. A new row stays Detached, and that state
                // is how the next check tells it apart.
                viewRow.EndEdit();
                if (viewRow.RowState == DataRowState.Detached)
                    view.Rows.Add(viewRow);

                // Grid row handles follow the grid's sorting, grouping and filtering, not the
                // table order, so the handle is found by scanning. The null check skips handles
                // that carry no data row. If the row is not visible, focus stays where it was.
                for (int i = 0; i < this.stockUpdateCostGrid1.GridView.RowCount; i++)
                {
                    DataRow dr = this.stockUpdateCostGrid1.GridView.GetDataRow(i);
                    if (dr != null && CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == docKey)
                    {
                        this.stockUpdateCostGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else 
            {
                if (viewRow != null)
                    viewRow.Delete();
                // Commits the deletion so the row leaves the table, rather than staying in it as a
                // Deleted row. This also commits any other pending changes in the table.
                view.AcceptChanges();
            }
        }

        /// <summary>
        /// Opens FormStockUpdateCostEntry on its own ThreadForm. The form type is given by its
        /// assembly-qualified name, and the constructor is chosen by the runtime type of the
        /// document. The static entry points and the instance actions both open forms this way.
        /// </summary>
        public static void StartEntryForm(StockUpdateCost stockUpdateCost)
        {
            new ThreadForm(typeof(FormStockUpdateCostEntry).AssemblyQualifiedName, new Type[] { stockUpdateCost.GetType() }, new object[] { stockUpdateCost }).Show();
		}
		
        /// <summary>
        /// Called once from the constructor. It connects each controller event to a handler on this
        /// form and registers the links, buttons and grid view that the controller drives.
        /// FormClosed later calls Cleanup on the controller.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, barManager, true);
            myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
            myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
            myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
            myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
            myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
            myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
            myCommandFormController.FindEvent = new MethodInvoker(Find);
            myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
            myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
            myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(DesignDocumentStyleReport);
            myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignDocumentListingStyleReport);
            myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(DesignDetailListingReport);
            myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);
			myCommandFormController.SetMainGridView(stockUpdateCostGrid1.GridView);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] {lblNew, lblFind, lblPrint, lblShowAll});
        }

		/// <summary>
		/// Every column is made read-only, so the grid only lists documents. Changes go through the
		/// entry form.
		/// </summary>
		private void FormStockUpdateCostCmd_Load(object sender, EventArgs e)
		{
			foreach (DevExpress.XtraGrid.Columns.GridColumn gc in stockUpdateCostGrid1.GridView.Columns)
			{
				gc.OptionsColumn.AllowEdit = false;
			}
			LoadCommandFormStartupState();
		}

        /// <summary>
        /// The OnFormInitialize script hook runs before ShowAll, so a script sees the form before
        /// any data is loaded for it.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
			bool showAll = DBRegistry.Create(myDBSetting).GetBoolean(new StockUpdateCostCommandFormStartupID());
			chkEdtShowAtStartup.Checked = showAll;
            chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
            FormInitialize();
			myCommandFormController.ShowAll(showAll);
        }
		
        /// <summary>
        /// Writes the checkbox state as NewValue of the same registry id that
        /// LoadCommandFormStartupState reads.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
			StockUpdateCostCommandFormStartupID registryID = new StockUpdateCostCommandFormStartupID();
			registryID.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Shows or hides the grid panel. The data is loaded only the first time the panel is shown
        /// with no DataSource, using the grid's own column set (allColumns false), and then
        /// DataTableAllMaster is bound. Later calls leave the binding alone; RefreshGrid and
        /// ReloadAllColumns only call SearchAll.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
			panelGrid.Visible = show;
            if (panelGrid.Visible && stockUpdateCostGrid1.DataSource == null)
            {
                SearchAll(false);
                stockUpdateCostGrid1.DataSource = myStockUpdateCostCmd.DataTableAllMaster; 
            }
        }

        /// <summary>
        /// Needs the STK_UCost_NEW right. A DataAccessException from AddNew is shown to the user
        /// and no entry form opens; other exception types are not caught here.
        /// </summary>
        private void NewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_NEW", this))
                return; 
            
			StockUpdateCost stockUpdateCost;
            try
            {
				stockUpdateCost = myStockUpdateCostCmd.AddNew();
			}
			catch (DataAccessException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
				stockUpdateCost = null;
			}
			if (stockUpdateCost != null)
			{
				StartEntryForm(stockUpdateCost);
			}
		}

		/// <summary>
		/// Modal find dialog working on the same command object, disposed when it closes.
		/// </summary>
		private void Find()
		{
            using (CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostFind form = new CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostFind(myStockUpdateCostCmd))
			{
				form.ShowDialog(this);
			}
		}


		/// <summary>
		/// First checks STK_UCost_EDIT, then the selection. If the printed-document option is on
		/// and the "UpdateCost" print count for the document is above zero, STK_UCost_PRINTED_EDIT
		/// is also required, and it carries a confirmation message. Preview, print, export and
		/// delete use the same two-step rule with their own PRINTED right.
		/// </summary>
		private void EditDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT", this))
                return; 
            
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && 
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", docKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocumentConfirmMessage, new object[0])))
                        return;
                }
                this.Edit(docKey, null);
            }
		}
		
		/// <summary>
		/// Needs only STK_UCost_VIEW. No printed-document check is made before opening.
		/// </summary>
		private void ViewDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_VIEW", this))
                return; 

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
              this.View(docKey, null);
		}

        /// <summary>
        /// Here the selection is read before any right is checked, so with no focused row the user
        /// sees the not-selected message first. The script's BeforePreviewDocument hook gets the
        /// event args. These are stored in Tag, so CheckBeforePrint and CheckBeforeExport can later
        /// read AllowPrint and AllowExport from the same object. The preview opens only when
        /// AllowPreview is true.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", docKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ViewPrintedDocumentConfirmMessage, new object[0])))
                        return;
                }
                // The two right codes passed to ReportInfo are the print and export rights for the
                // document report.
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, docNo),
                    "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "UT";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "UpdateCost";
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                reportInfo.Tag = eventArgs;
                if (eventArgs.AllowPreview)
                    ReportTool.PreviewReport("Stock Update Cost Document", myStockUpdateCostCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, false, myStockUpdateCostCmd.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Runs before a print started from the preview. It returns false when the script's
        /// AllowPrint is off, or when the document was printed and STK_UCost_PRINTED_PRINT is
        /// refused. The cast needs Tag to hold the BeforePreviewDocumentEventArgs set in
        /// PreviewDocument.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocumentConfirmMessage, new object[0])))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint. It uses AllowExport and STK_UCost_PRINTED_EXPORT
        /// under the same printed-document rule.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportPrintedDocumentConfirmMessage, new object[0])))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Prints directly with the same rights as PreviewDocument. This path does not run the
        /// BeforePreviewDocument script hook and attaches no CheckBefore handlers.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
		{
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);

            if (docKey > -1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this))
					return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", docKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocumentConfirmMessage, new object[0])))
                        return;
                }
                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, docNo),
                    "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "UT";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "UpdateCost";
                reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);
                ReportTool.PrintReport("Stock Update Cost Document", myStockUpdateCostCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, myStockUpdateCostCmd.ReportOption, reportInfo);
			}
		}
		
		/// <summary>
		/// Order of steps: the delete right, the selection, the printed-document right, then a
		/// confirmation showing docNo. A DBConcurrencyException from Delete is reported as the
		/// document no longer existing. Any other AppException shows its own message.
		/// </summary>
		private void DeleteDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DELETE", this))
                return;

			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);

			if (docKey > -1)
			{
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", docKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocumentConfirmMessage, new object[0])))
                        return;
                }
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_DeleteStockUpdateCost, docNo)))
				{
					try
					{
						myStockUpdateCostCmd.Delete(docKey);
						AppMessage.ShowMessage(Localizer.GetString(StockTransferStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(StockTransferStringId.ErrorMessage_DocumentDoesNotExist));
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}
		}

        /// <summary>
        /// Queries again with the grid's current column set, not all columns.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        /// <summary>
        /// Choice 0 prints the batch or listing report and choice 1 prints the detail listing. Any
        /// other returned index does nothing.
        /// </summary>
        private void GeneralPrint()
        {
            int selectedIndex = FormSelectListingReportType.SelectListingReportType(
                new string[] { Localizer.GetString(StockUpdateCostString.BatchPrintStockUpdateCostOrStockUpdateCostListing),
                Localizer.GetString(StockUpdateCostString.PrintStockUpdateCostDetailListing)});
            if (selectedIndex == 0)
                CommandCenter.PrintStockUpdateCostListing();
            else if (selectedIndex == 1)
                CommandCenter.PrintStockUpdateCostDetailListing();
        }

        /// <summary>
        /// The report type name must match the one set on previewButton and printButton and used in
        /// PreviewDocument and PrintDocument.
        /// </summary>
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Stock Update Cost Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
			ReportTool.DesignReport("Stock Update Cost Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
			ReportTool.DesignReport("Stock Update Cost Detail Listing", myDBSetting);
        }
        
        /// <summary>
        /// The dialog edits ReportOption, and the option is saved after the dialog returns.
        /// </summary>
        private void ReportOption()
        {
            FormBasicReportOption.ShowReportOption(myStockUpdateCostCmd.ReportOption);
            myStockUpdateCostCmd.SaveReportOption();
        }
        
        /// <summary>
        /// Returns -1 when nothing usable is selected. A negative focused handle shows the
        /// not-selected message; a handle without a data row returns -1 silently. When the loaded
        /// columns have no DocNo, docNo falls back to the key. Example: DocKey 42 gives "(Internal
        /// DocKey=42)", and 42 is returned.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
			if (this.stockUpdateCostGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow dr = this.stockUpdateCostGrid1.GridView.GetDataRow(stockUpdateCostGrid1.GridView.FocusedRowHandle);
				if (dr != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
					if (dr.Table.Columns.IndexOf("DocNo") >= 0)
					{
						docNo = dr["DocNo"].ToString();
					}
					else
					{
						docNo = "(Internal DocKey=" + docKey.ToString() + ")";
					}
					return docKey;
				}
				else
				{
					return -1;
				}
			}
			else
			{
                AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_RecordNotSelected));
				return -1;
			}
        }

		/// <summary>
		/// A null result from the command means the document was not found, and the user is told
		/// so. A DataAccessException is shown to the user. Either way no form opens; otherwise the
		/// entry form opens the same way as in StartEntryForm.
		/// </summary>
		private void View(long docKey, System.Data.DataTable searchTable)
		{
			StockUpdateCost stockUpdateCost;
			try
			{
				stockUpdateCost = myStockUpdateCostCmd.View(docKey);
				if (stockUpdateCost == null)
					AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
			}
			catch (DataAccessException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
				stockUpdateCost = null;
			}

			if (stockUpdateCost != null)
			{
                new ThreadForm(typeof(FormStockUpdateCostEntry).AssemblyQualifiedName, new Type[] { stockUpdateCost.GetType() }, new object[] { stockUpdateCost }).Show();
			}
		}

		/// <summary>
		/// Only AppException is caught here. A null result shows the not-found message and opens
		/// nothing.
		/// </summary>
		private void Edit(long docKey, DataTable searchTable)
		{
			StockUpdateCost stockUpdateCost = null;
			try
			{
				stockUpdateCost = myStockUpdateCostCmd.Edit(docKey);
				if (stockUpdateCost == null)
				{
                    AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
				}
			}
			catch (AppException err)
			{
				AppMessage.ShowErrorMessage(err.Message);
			}

			if (stockUpdateCost != null)
			{
				StartEntryForm(stockUpdateCost);
			}
		}
        
		/// <summary>
		/// Reloads DataTableAllMaster. The flag passed as isNeedConvertExchargeRate is true only if
		/// a Year or YearMonth column is visible (VisibleIndex above -1). The SQL column list comes
		/// from the grid, either all columns or only the ones in use. After an AppException the
		/// message is shown and OnFormLoadData still runs with whatever the table holds.
		/// </summary>
		private void SearchAll(bool allColumns)
		{
            bool isNeedConvertExchargeRate = false;
            foreach (DevExpress.XtraGrid.Columns.GridColumn gc in stockUpdateCostGrid1.GridView.Columns)
            {
                if (gc.FieldName.Equals("Year") || gc.FieldName.Equals("YearMonth"))
                {
                    if (gc.VisibleIndex > -1)
                    {
                        isNeedConvertExchargeRate = true;
                        break;
                    }
                }
            }

            string sqlColumns = stockUpdateCostGrid1.BuildSQLColumns(allColumns);
			try
			{
				myStockUpdateCostCmd.InquireAllMaster(sqlColumns, isNeedConvertExchargeRate);
			}
			catch (AppException err)
			{
				AppMessage.ShowErrorMessage(err.Message);
			}

			FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myStockUpdateCostCmd.DataTableAllMaster);
			this.myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

        /// <summary>
        /// Handler for the grid's ReloadAllColumnsEvent; it queries with every column.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            SearchAll(true);
        }

        /// <summary>
        /// Each toggle of the checkbox is saved at once.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            SaveCommandFormStartupState();
        }

        /// <summary>
        /// Runs the script's OnFormInitialize hook with access to the form's parts.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Base argument type for the script hooks. Being nested, it can read the form's private
        /// fields. Its properties read those fields live, so in OnFormClosed Command returns null,
        /// because FormClosed clears it first.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUpdateCostCmd myForm;

            public FormEventArgs(FormStockUpdateCostCmd form)
            {
                myForm = form;
            }

            public StockUpdateCostCommand Command
            {
                get
                {
                    return myForm.myStockUpdateCostCmd;
                }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get
                {
                    return myForm.barManager1;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get
                {
                    return myForm.panelCmd;
                }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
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
                    return myForm.stockUpdateCostGrid1.GridControl;
                }
            }

            public FormStockUpdateCostCmd Form
            {
                get
                {
                    return myForm;
                }
            }
            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUpdateCostCmd form)
                : base(form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockUpdateCostCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Also carries the table that SearchAll passes in, which is DataTableAllMaster at the time
        /// of the load.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormStockUpdateCostCmd form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get
                {
                    return myGridDataTable;
                }
            }
        }

        /// <summary>
        /// Grid group-panel drawing is delegated to the shared helper, with this form's DBSetting.
        /// </summary>
        private void stockUpdateCostGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }

        /// <summary>
        /// Entry point for callers without an open command form. It passes true to IsAccessible
        /// instead of an owner form, and uses its own command object for the given DBSetting.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication userAuth = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuth.AccessRight.IsAccessible("STK_UCost_VIEW", true))
                return;

            StockUpdateCostCommand cmd = StockUpdateCostCommand.Create(dbSetting);
            StockUpdateCost doc = null;
            try
            {
                doc = cmd.View(docKey);
                if (doc == null)
                    AppMessage.ShowMessage(Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
                doc = null;
            }

            if (doc != null)
            {
                new ThreadForm(typeof(FormStockUpdateCostEntry).AssemblyQualifiedName, new Type[] { doc.GetType() }, new object[] { doc }).Show();
            }
        }

        /// <summary>
        /// Same steps as the instance NewDocument, but with a fresh command object and no owner
        /// form for messages.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            UserAuthentication userAuth = UserAuthentication.GetOrCreate(dbSetting);
            if (!userAuth.AccessRight.IsAccessible("STK_UCost_NEW", true))
                return;

            StockUpdateCostCommand cmd = StockUpdateCostCommand.Create(dbSetting);
            StockUpdateCost doc = null;
            try
            {
                doc = cmd.AddNew();
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
                doc = null;
            }

            if (doc != null)
            {
                StartEntryForm(doc);
            }
        }

        /// <summary>
        /// Loads the document from its temporary copy by key. A null result or a
        /// DataAccessException shows a message and opens no form.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            
            StockUpdateCostCommand cmd = StockUpdateCostCommand.Create(dbSetting);
            StockUpdateCost doc = null;
            try
            {
                doc = cmd.LoadFromTempDocument(docKey);
                if (doc == null)
                    AppMessage.ShowMessage(Localizer.GetString(StockUpdateCostStringId.ErrorMessage_RecordDoesNotExist));
            }
            catch (DataAccessException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
                doc = null;
            }

            if (doc != null)
            {
                StartEntryForm(doc);
            }
        }

        /// <summary>
        /// Cleanup order: unbind the grid, drop the command, and unregister from DataSetUpdate so
        /// the static list no longer calls UpdateDataSet on this closed form. Then release the
        /// controller. The OnFormClosed hook runs last, when Command already returns null.
        /// </summary>
        private void FormStockUpdateCostCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            stockUpdateCostGrid1.DataSource = null;
            myStockUpdateCostCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                StockUpdateCostCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }             
            FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
            this.myScriptObject.RunMethod("OnFormClosed", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Disposes the designer container, which owns barManager1, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Most values come from the form's resources. It also wires
        /// ReloadAllColumnsEvent, DrawGroupPanelEvent, the checkbox's CheckedChanged, FormClosed
        /// and Load to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.stockUpdateCostGrid1 = new StockUpdateCostGrid();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.stockUpdateCostGrid1);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Name = "panelGrid";
            // 
            // stockUpdateCostGrid1
            // 
            resources.ApplyResources(this.stockUpdateCostGrid1, "stockUpdateCostGrid1");
            this.stockUpdateCostGrid1.Name = "stockUpdateCostGrid1";
            this.stockUpdateCostGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.stockUpdateCostGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockUpdateCostGrid_DrawGroupPanelEvent);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Name = "sbtnRefresh";
            // 
            // sbtnView
            // 
            resources.ApplyResources(this.sbtnView, "sbtnView");
            this.sbtnView.Name = "sbtnView";
            // 
            // sbtnDel
            // 
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnDel.Appearance.GradientMode")));
            this.sbtnDel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDel.Appearance.Image")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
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
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 0;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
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
            // panelCmd
            // 
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            this.panelCmd.Name = "panelCmd";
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
            // lblShowAll
            // 
            resources.ApplyResources(this.lblShowAll, "lblShowAll");
            this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowAll.ForeColor = System.Drawing.Color.Black;
            this.lblShowAll.Name = "lblShowAll";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Stock_Update_Cost.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockUpdateCostCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelCmd);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockUpdateCostCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockUpdateCostCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormStockUpdateCostCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
