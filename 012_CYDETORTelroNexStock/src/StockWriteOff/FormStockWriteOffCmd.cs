/*
 * Runs the stock write-off command window: a grid listing write-off documents, plus the actions to
 * create, view, edit, delete, find, preview, print and design reports for them. The constructor
 * wires a DocumentCommandFormController to the form's links and buttons, and the controller calls
 * back into the private handlers here. Each handler reads the focused grid row's DocKey, checks
 * access rights, and then hands off to StockWriteOffCommand, the entry form or ReportTool. A
 * delegate registered with StockWriteOffCommand.DataSetUpdate patches the grid when a document is
 * saved or deleted, and it is removed again when the form closes. Static overloads do the same
 * view, edit, print and preview work by DocKey or DocNo without an open window, and script hooks
 * run at initialize, data load, preview and close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Application;
using CYDETOR.Controls;
using System.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{

    /// <summary>
    /// One command form per class; every document action goes through the shared myStockWriteOffCmd
    /// and the access-right checks, and any script receives the form's internals through the nested
    /// FormEventArgs types.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockWriteOffCmd : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Resolved once per DBSetting in the constructor; every instance handler uses it for
		/// access-right checks and the activity log entry.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;		
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The command object that owns the master listing table (DataTableAllMaster) and performs
		/// add, view, edit, delete and report queries; it is set to null in FormClosed.
		/// </summary>
		private StockWriteOffCommand myStockWriteOffCmd;
		private DBSetting myDBSetting;
		/// <summary>
		/// Routes toolbar, link and button actions to the handlers assigned in
		/// InitCommandFormController; it is cleaned up and cleared when the form closes.
		/// </summary>
		private DocumentCommandFormController myCommandFormController;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		/// <summary>
		/// Kept in a field so that the same delegate instance registered in the constructor can be
		/// passed to DataSetUpdate.Remove in FormClosed.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Script object for "StockWriteOffCommandForm"; RunMethod calls OnFormInitialize,
        /// OnFormLoadData, BeforePreviewDocument and OnFormClosed on it.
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
		private StockWriteOffGrid stockWriteOffGrid1;

		/// <summary>
		/// Order matters here: InitializeComponent must create the grid, buttons and bar manager
		/// before they are initialized, given a report type, or bound to the controller further
		/// down.
		/// </summary>
		public FormStockWriteOffCmd(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockWriteOffCommandForm");
            myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);	
			
			myStockWriteOffCmd = StockWriteOffCommand.Create(myDBSetting);
			// Subscribes UpdateDataSet so that documents saved or deleted through the command are
			// reflected in this grid without a full re-query.
			StockWriteOffCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			
			stockWriteOffGrid1.Initialize(myDBSetting);
            
            previewButton.ReportType = "Stock Write Off Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Stock Write Off Document";
            printButton.SetDBSetting(myDBSetting);

			InitCommandFormController(barManager1);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Write_Off.htm");
			
			// Records an activity entry of type "WO" with zero keys, saying that the current login
			// user opened this window.
			ActivityStream.Activity.Log(myDBSetting, "WO", 0, 0, Localizer.GetString(StockWriteOffString.OpenedStockWriteOffWindow, myUserAuthentication.LoginUserID), "");
		}
		
		/// <summary>
		/// Patches the grid's bound table from the "Master" table of a saved document, matching on
		/// the first row's DocKey. Rows.Find needs a primary key, so nothing happens before the
		/// grid is bound or when the table has no key. The method reads Rows[0], so the dataset
		/// must carry at least one master row.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable grdTable = (DataTable)stockWriteOffGrid1.DataSource;
			if (grdTable == null || grdTable.PrimaryKey.Length == 0) return;
			
			DataTable masterTable = ds.Tables["Master"];
			long key = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
			DataRow row = grdTable.Rows.Find(key);
			
			// Add or update: the existing row is reused, or a new one is made when the key is not
			// present.
			if (action == AsyncDataSetUpdateAction.AddOrUpdate)
			{
				if (row == null)
					row = grdTable.NewRow();

				// Only columns that exist in both tables are copied. For example, if the grid has
				// DocKey, DocNo and Total and the master has DocKey, DocNo and Description, then
				// DocKey and DocNo are copied and Total keeps its old value, or its default on a
				// new row.
				foreach (DataColumn dc in row.Table.Columns)
				{
					int index = masterTable.Columns.IndexOf(dc.ColumnName);
					if (index > -1)
						row[dc] = masterTable.Rows[0][index];
				}
				
				row.EndEdit();
				// A row from NewRow stays Detached until it is added, so only new documents are
				// appended here; an existing row is already in the table.
				if (row.RowState == DataRowState.Detached)
					grdTable.Rows.Add(row);

                // Walks the view's row handles to move focus onto the updated document, then
                // returns. This branch never reaches the AcceptChanges call below.
                for (int i = 0; i < stockWriteOffGrid1.GridView.RowCount; i++)
				{
					DataRow dr = stockWriteOffGrid1.GridView.GetDataRow(i);
					if (dr != null && CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == key)
					{
						stockWriteOffGrid1.GridView.FocusedRowHandle = i;
						return;
					}
				}
				return;
			}
			else
			{
				// On delete, a missing row is ignored; otherwise Delete marks the row, and the
				// AcceptChanges that follows removes it from the table.
				if (row != null)
					row.Delete();
			}
			
			grdTable.AcceptChanges();
		}

        /// <summary>
        /// Opens FormStockWriteOffEntry by its assembly-qualified type name, choosing the
        /// constructor whose single parameter matches the document's runtime type. The new, view,
        /// edit and temp-document paths all use this method.
        /// </summary>
        public static void StartEntryForm(StockWriteOff stockWriteOff)
		{
			new ThreadForm(typeof(FormStockWriteOffEntry).AssemblyQualifiedName, new System.Type[] { stockWriteOff.GetType() }, new object[] { stockWriteOff }).Show();
		}

		/// <summary>
		/// Makes every grid column read-only before the startup state loads, so the list can only
		/// be browsed and not edited in place.
		/// </summary>
		private void FormStockWriteOffCmd_Load(object sender, EventArgs e)
		{
            foreach (GridColumn gridColumn in stockWriteOffGrid1.GridView.Columns)
				gridColumn.OptionsColumn.AllowEdit = false;
			
			LoadCommandFormStartupState();
		}

		/// <summary>
		/// Reads the stored "show all at startup" flag, shows it in the checkbox, and hooks
		/// CheckedChanged so later toggles are persisted. It then runs the OnFormInitialize script
		/// before passing the flag to the controller's ShowAll.
		/// </summary>
		private void LoadCommandFormStartupState()
		{
			bool showAllRecordsOnStartUp = DBRegistry.Create(myDBSetting).GetBoolean(new StockWriteOffCommandFormStartupID());
			chkEdtShowAtStartup.Checked = showAllRecordsOnStartUp;
			chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
			FormInitialize();
			myCommandFormController.ShowAll(showAllRecordsOnStartUp);
		}

		/// <summary>
		/// Writes the checkbox value back to the database registry under the same startup ID that
		/// LoadCommandFormStartupState reads.
		/// </summary>
		private void SaveCommandFormStartupState()
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			StockWriteOffCommandFormStartupID registryID = new StockWriteOffCommandFormStartupID();
			registryID.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(registryID);
		}

		/// <summary>
		/// Assigns each controller event to a handler in this form, then attaches the controls the
		/// controller drives. SetMainGridView gives the controller the grid view whose focused row
		/// the handlers read.
		/// </summary>
		private void InitCommandFormController(BarManager barManager)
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

			myCommandFormController.SetMainGridView(stockWriteOffGrid1.GridView);
			myCommandFormController.SetEditDocumentControl(sbtnEdit);
			myCommandFormController.SetViewDocumentControl(sbtnView);
			myCommandFormController.SetDeleteDocumentControl(sbtnDel);
			myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
			myCommandFormController.SetPrintWithDefaultReportControl(printButton);
			myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
		}
		
		/// <summary>
		/// Shows or hides the panel that holds the grid and its buttons. Data is loaded only on the
		/// first show, while DataSource is still null; later shows reuse the bound
		/// DataTableAllMaster, and RefreshGrid re-queries without rebinding.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
			if (panelGrid.Visible && stockWriteOffGrid1.DataSource == null)
			{
				SearchAll(false);
				stockWriteOffGrid1.DataSource = myStockWriteOffCmd.DataTableAllMaster;
			}
		}

        /// <summary>
        /// Checks the new-document right, asks the command for a new document, and opens the entry
        /// form only when AddNew returns one.
        /// </summary>
        private void NewDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_NEW", this))
				return;

			try
			{
				StockWriteOff stockWriteOff = myStockWriteOffCmd.AddNew();
				if (stockWriteOff != null)
					StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void Find()
		{
			using (FormStockWriteOffFind formStockWriteOffFind = new FormStockWriteOffFind(myStockWriteOffCmd))
				formStockWriteOffFind.ShowDialog(this);
		}

		/// <summary>
		/// Access is checked before a row is chosen. If printed-document rights are enabled in the
		/// system options and the document has been printed at least once, the extra right
		/// "STK_WOFF_PRINTED_EDIT" is also required.
		/// </summary>
		private void EditDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_EDIT", this))
				return;

			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
		
			if (docKey > -1) 
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocument)))
						return;
				
				Edit(docKey, null);
			}
		}

		private void ViewDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_VIEW", this))
				return;

			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
			
			if (docKey > -1) 
			{
				View(docKey, null);
			}
		}

		/// <summary>
		/// Unlike edit and delete, this reads the selection before any access check, so with no row
		/// selected the user sees the not-selected message even without preview rights.
		/// </summary>
		private void PreviewDocument(bool useDefaultReport)
		{
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);			
			if (docKey > -1) 
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", this))
						return;
						
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
						return;
						
				// The ReportInfo carries the print and export right names, the document type, the
				// key, and the table whose print count is updated.
				CYDETOR.TelroNex.Report.ReportInfo reportInfo 
					= new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, docNo),
					"STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");

                reportInfo.DocType = "WO";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "WOFF";
				reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                // Lets a script inspect the document and set AllowPreview, AllowPrint and
                // AllowExport before the preview window opens. The args are stored in Tag, where
                // CheckBeforePrint and CheckBeforeExport read them later.
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                reportInfo.Tag = eventArgs;                
                if (eventArgs.AllowPreview)
                {                    
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Write Off Document",
                        myStockWriteOffCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, false, myStockWriteOffCmd.ReportOption,reportInfo);
                }				
			}
		}

        /// <summary>
        /// Runs when printing from the preview window. It refuses if the script cleared AllowPrint,
        /// then applies the same printed-document rule as the other actions. Tag must hold the
        /// BeforePreviewDocumentEventArgs set in PreviewDocument, or the cast fails.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                    return false;
            return true;
        }

        /// <summary>
        /// Mirrors CheckBeforePrint for export, using the script's AllowExport flag and the right
        /// "STK_WOFF_PRINTED_EXPORT".
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportPrintedDocument)))
                    return false;
            return true;
        }
		/// <summary>
		/// Prints the focused document directly. No script hook runs and no check-before handlers
		/// are attached, so only the two access-right checks here apply.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);			
			if (docKey > -1) 
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", this))
						return;
						
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
						return;
						
				CYDETOR.TelroNex.Report.ReportInfo reportInfo 
					= new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, docNo),
					"STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
				
				reportInfo.DocType = "WO";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "WOFF";
                reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(docKey, myDBSetting);

                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Write Off Document",
                    myStockWriteOffCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, myStockWriteOffCmd.ReportOption,
                    reportInfo);
			}
		}

		/// <summary>
		/// Needs the delete right, the printed-document right when that policy applies, and a
		/// confirmation that names the DocNo. The grid row itself is not touched here; its removal
		/// arrives through UpdateDataSet if the command broadcasts the deletion.
		/// </summary>
		private void DeleteDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DELETE", this))
				return;
			
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
			
			if (docKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "WOFF", docKey) > 0)
					if (!myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocument)))
						return;
				
				if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockWriteOffStringId.ConfirmMessage_DeleteStockWriteOff, docNo)))
				{
					try
					{
						myStockWriteOffCmd.Delete(docKey);
						AppMessage.ShowMessage(Localizer.GetString(StockWriteOffStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_DocumentDoesNotExist)); 
						return;
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
						return;
					}
				}
			}
		}
        		
		private void RefreshGrid()
		{
			SearchAll(false);
		}

		/// <summary>
		/// Choice 0 prints the listing and choice 1 prints the detail listing; any other return
		/// value, such as a cancelled dialog, does nothing.
		/// </summary>
		private void GeneralPrint()
		{
            int choice = FormSelectListingReportType.SelectListingReportType(new string[] {
				Localizer.GetString(StockWriteOffString.BatchPrintStockWriteOffOrStockWriteOffListing),
				Localizer.GetString(StockWriteOffString.PrintStockWriteOffDetailListing) });

			if (choice == 0)
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockWriteOffListing();
			else if (choice == 1)
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockWriteOffDetailListing();
		}

		/// <summary>
		/// The report names passed to DesignReport must match the ones PreviewReport and
		/// PrintReport use, so that designed layouts are the ones applied.
		/// </summary>
		private void DesignDocumentStyleReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Write Off Document", myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Write Off Listing", myDBSetting);
		}

		private void DesignDetailListingReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Write Off Detail Listing", myDBSetting);
		}

		/// <summary>
		/// Shows the option dialog on the command's ReportOption object and then saves it, whatever
		/// the dialog returned.
		/// </summary>
		private void ReportOption()
		{
            FormBasicReportOption.ShowReportOption(myStockWriteOffCmd.ReportOption);
            myStockWriteOffCmd.SaveReportOption();
		}
		
		/// <summary>
		/// Returns the focused row's DocKey, or -1 when nothing usable is focused. A negative
		/// handle shows the "record not selected" message, while a null data row returns -1
		/// silently. When the listing has no DocNo column, docNo becomes a label such as "(Internal
		/// DocKey=42)" for key 42.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (stockWriteOffGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow currentRow = stockWriteOffGrid1.GridView.GetDataRow(stockWriteOffGrid1.GridView.FocusedRowHandle);
				if (currentRow != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);
					if (currentRow.Table.Columns.IndexOf("DocNo") >= 0)
						docNo = currentRow["DocNo"].ToString();
					else
						docNo = "(Internal DocKey=" + docKey.ToString() + ")";
					
					return docKey;
				}
				else
					return -1;
			}
			else
			{
				AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ShowMessage_RecordNotSelected));
				return -1;
			}
		}		
		
		/// <summary>
		/// The searchTable argument is not used. A null result from the command means the document
		/// is gone, which is reported as a message rather than an error.
		/// </summary>
		private void View(long docKey, DataTable searchTable)
		{
			try
			{
				StockWriteOff stockWriteOff = myStockWriteOffCmd.View(docKey);
				if (stockWriteOff == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Same flow as View, but loads the document through the command's Edit so the entry form
		/// opens it for editing.
		/// </summary>
		private void Edit(long docKey, DataTable searchTable)
		{
			try
			{
				StockWriteOff stockWriteOff = myStockWriteOffCmd.Edit(docKey);
				if (stockWriteOff == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		
		/// <summary>
		/// Queries the master listing. The accounting period is requested only when a Year or
		/// YearMonth column is visible, meaning its VisibleIndex is above -1. allColumns is passed
		/// to BuildSQLColumns, so false fetches a narrower column list and true reloads all
		/// columns.
		/// </summary>
		private void SearchAll(bool allColumns)
		{
			bool requireAccountingPeriod = false;
			foreach (GridColumn gridColumn in stockWriteOffGrid1.GridView.Columns)
			{
				if (gridColumn.FieldName == "Year" || gridColumn.FieldName == "YearMonth")
				{
					if (gridColumn.VisibleIndex > -1)
					{
						requireAccountingPeriod = true;
						break;
					}
				}				
            }
            
            string sqlColumns = stockWriteOffGrid1.BuildSQLColumns(allColumns);

			try
			{
				myStockWriteOffCmd.InquireAllMaster(sqlColumns, requireAccountingPeriod);
            }
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

            FormLoadDataEventArgs scripteArgs = new FormLoadDataEventArgs(this, myStockWriteOffCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { scripteArgs.GetType() }, new object[] { scripteArgs });
		}

		/// <summary>
		/// Raised by the grid through ReloadAllColumnsEvent, which InitializeComponent hooks; it
		/// re-queries with every column.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			SearchAll(true);
		}

		#region Public Event
		/// <summary>
		/// Persists the checkbox on each change. This handler is attached in InitializeComponent
		/// and attached again in LoadCommandFormStartupState.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
		{
			SaveCommandFormStartupState();
		}

        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Gives scripts read access to the command, bar manager, action panel, grid panel, grid
        /// control, form and DBSetting. Each property reads the form's current field, so the values
        /// reflect the form's state at the moment they are read.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockWriteOffCmd myForm;
            public FormEventArgs(FormStockWriteOffCmd form)
            { myForm = form; }
            public StockWriteOffCommand Command { get { return myForm.myStockWriteOffCmd; } }
            public BarManager BarManager { get { return myForm.barManager1; } }
            public PanelControl PanelAction { get { return myForm.panelCmd; } }
            public PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public GridControl GridControl { get { return myForm.stockWriteOffGrid1.GridControl; } }
            public FormStockWriteOffCmd Form { get { return myForm; } }
            public CYDETOR.Data.DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockWriteOffCmd form) : base(form) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockWriteOffCmd form) : base(form) { }
        }

        /// <summary>
        /// Also carries the listing table, which is DataTableAllMaster right after each SearchAll
        /// query.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormStockWriteOffCmd form, DataTable gridDataTable) : base(form) { myGridDataTable = gridDataTable; }
            public DataTable GridDataTable { get { return myGridDataTable; } }
        }
		#endregion
		
		/// <summary>
		/// Delegates custom drawing of the grid's group panel text to the shared helper, using this
		/// form's DBSetting.
		/// </summary>
		private void stockWriteOffGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}

        #region Static Method

		/// <summary>
		/// Static entry points work without an open command window. Each creates its own
		/// StockWriteOffCommand, passes true instead of a window to IsAccessible, and shows
		/// messages with no owner window.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_VIEW", true))
				return;
			
			try
			{
				StockWriteOff stockWriteOff = StockWriteOffCommand.Create(dbSetting).View(docKey);
				if (stockWriteOff == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}
        }			        
        
        /// <summary>
        /// Resolves DocNo to DocKey through WOFF, reports when no row matches, and then delegates
        /// to the overload that takes a key. The unboxing cast expects the scalar to come back as a
        /// long.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
			object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
			if (docKey == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToViewStockWriteOff, docNo));
				return;
			}
			
			long lngDocKey = (long)docKey;
			ViewDocument(dbSetting, lngDocKey);
        }
        
        /// <summary>
        /// Combines the printed-document check into a single condition, so an edit is refused only
        /// when the policy is on, the print count is above zero, and the printed-edit right is
        /// denied.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
		{
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_EDIT", true))
				return;
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(dbSetting, "WOFF", docKey) > 0
				&& !UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_PRINTED_EDIT", Localizer.GetString(BaseStringId.EditPrintedDocument)))
				return;
			
			try
			{
				StockWriteOff stockWriteOff = StockWriteOffCommand.Create(dbSetting).Edit(docKey);
				if (stockWriteOff == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}
        }			        
        
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
			object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
			if (docKey == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToEditStockWriteOff, docNo));
				return;
			}
			
			long lngDocKey = (long)docKey;
			EditDocument(dbSetting, lngDocKey);
		}     

        public static void NewDocument(DBSetting dbSetting)
        {           
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_NEW", true))
				return;
				
			try
			{
				StockWriteOff stockWriteOff = StockWriteOffCommand.Create(dbSetting).AddNew();
				if (stockWriteOff != null)
					StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}
		}

        /// <summary>
        /// Checks rights first, then looks up DocNo for the report title. A missing row shows the
        /// "unable to print by DocKey" message instead of printing.
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", true))
				return;
						
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(dbSetting, "WOFF", docKey) > 0)
				if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintPrintedDocument)))
					return;
						
			try
			{
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM WOFF WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo
                        = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, docNo.ToString()),
                        "STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
                    
                    reportInfo.DocType = "WO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "WOFF";
                    reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(docKey, dbSetting);

                    StockWriteOffCommand command = StockWriteOffCommand.Create(dbSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Write Off Document",
                        command.GetReportDataSource(docKey), dbSetting, useDefaultReport, command.ReportOption,
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToPrintStockWriteOffByDocKey, docKey));
                }
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
        }			        
        
        public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {            
			object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
			if (docKey == null)
			{
			    AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToPrintStockWriteOff, docNo));
			    return;
			}
			
			long lngDocKey = (long)docKey;
            PrintDocument(dbSetting, lngDocKey, useDefaultReport);
        }


        /// <summary>
        /// Static preview builds the same ReportInfo as PrintDocument. It runs no
        /// BeforePreviewDocument script and attaches no check-before handlers, so print and export
        /// from this preview are limited only by ReportTool's own right names.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", true))
                return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(dbSetting, "WOFF", docKey) > 0)
                if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
                    return;

            try
            {
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM WOFF WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo
                        = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockWriteOffString.StockWriteOff, docNo.ToString()),
                        "STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
                    
                    reportInfo.DocType = "WO";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "WOFF";
                    reportInfo.EmailAndFaxInfo = StockWriteOffCommand.GetEmailAndFaxInfo(docKey, dbSetting);

                    StockWriteOffCommand command = StockWriteOffCommand.Create(dbSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Write Off Document",
                        command.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, command.ReportOption, 
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToPreviewStockWriteOffByDocKey, docKey));
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
        {
			object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
			if (docKey == null)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_UnableToPreviewStockWriteOff, docNo));
                return;
			}
			
			long lngDocKey = (long)docKey;
            PreviewDocument(dbSetting, lngDocKey, useDefaultReport);
        }
        
        /// <summary>
        /// Opens a document rebuilt by LoadFromTempDocument from the given key. No access right is
        /// checked here, and a null result is reported as a missing record.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {	
			try
			{
				StockWriteOff stockWriteOff = StockWriteOffCommand.Create(dbSetting).LoadFromTempDocument(docKey);
				if (stockWriteOff == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockWriteOffStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockWriteOff);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}			
        }
        #endregion

		/// <summary>
		/// Unbinds the grid and drops the command, then unregisters the update delegate so saves
		/// elsewhere no longer call into this closed form. It then cleans up the controller before
		/// the OnFormClosed script runs; by that point Command on the script's args returns null.
		/// </summary>
		private void FormStockWriteOffCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			stockWriteOffGrid1.DataSource = null;
			myStockWriteOffCmd = null;
			if (myUpdateDataSetDelegate != null)
			{
				StockWriteOffCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
			if (myCommandFormController != null)
			{
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}

            FormClosedEventArgs scriptEvent = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { scriptEvent.GetType() }, new object[] { scriptEvent });
		}

		/// <summary>
		/// Disposes the designer container, which owns barManager1 because it was created with
		/// this.components.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: panelGrid holds the grid, its buttons and the startup checkbox, so
		/// hiding it in ShowAllRecords hides all of them. The links sit in panelCmd, and the Load
		/// and FormClosed handlers that drive startup and cleanup are wired here as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockWriteOffCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.stockWriteOffGrid1 = new StockWriteOffGrid();
			this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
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
			this.panelGrid.Controls.Add(this.stockWriteOffGrid1);
			this.panelGrid.Controls.Add(this.printButton);
			this.panelGrid.Controls.Add(this.previewButton);
			this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
			this.panelGrid.Controls.Add(this.sbtnRefresh);
			this.panelGrid.Controls.Add(this.sbtnView);
			this.panelGrid.Controls.Add(this.sbtnDel);
			this.panelGrid.Controls.Add(this.sbtnEdit);
			this.panelGrid.Name = "panelGrid";
			// 
			// stockWriteOffGrid1
			// 
			resources.ApplyResources(this.stockWriteOffGrid1, "stockWriteOffGrid1");
			this.stockWriteOffGrid1.Name = "stockWriteOffGrid1";
			this.stockWriteOffGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.stockWriteOffGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockWriteOffGrid_DrawGroupPanelEvent);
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
			this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
			this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
			this.panelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelControl1.Appearance.Image")));
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelGrid);
			this.panelControl1.Name = "panelControl1";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "Stock_Write_Off.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormStockWriteOffCmd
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
			this.Name = "FormStockWriteOffCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockWriteOffCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormStockWriteOffCmd_Load);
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
		#endregion
    }
}
