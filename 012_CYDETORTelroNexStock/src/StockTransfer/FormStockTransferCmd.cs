/*
 * Runs the Stock Transfer command window: a grid of transfer documents with actions to create,
 * edit, view, delete, preview, print, find, print listings and set report options, plus static
 * entry points that do the same without the window open. The constructor creates the
 * StockTransferCommand and subscribes UpdateDataSet to DataSetUpdate so changes pushed from
 * elsewhere reach the grid. It also wires each action through a DocumentCommandFormController,
 * which calls back into the private methods. On load, a saved startup flag decides whether the
 * grid is shown. SearchAll fills the command's DataTableAllMaster, which the grid binds to. Script
 * hooks are given the nested event argument classes.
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

namespace CYDETOR.TelroNex.Stock.StockTransfer
{

    [SingleInstanceThreadForm]
    public class FormStockTransferCmd : DevExpress.XtraEditors.XtraForm
    {
		/// <summary>
		/// Every instance action checks a right through this object before it touches the document.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;		
		private System.ComponentModel.IContainer components;
		private StockTransferCommand myStockTransferCmd;
		private DBSetting myDBSetting;
		private DocumentCommandFormController myCommandFormController;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		/// <summary>
		/// Kept so FormClosed can remove this same delegate instance from
		/// StockTransferCommand.DataSetUpdate.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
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
		private StockTransferGrid stockTransferGrid1;

		public FormStockTransferCmd(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The script object receives OnFormInitialize, OnFormLoadData, BeforePreviewDocument
            // and OnFormClosed.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "StockTransferCommandForm");
            myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);	
			
			myStockTransferCmd = StockTransferCommand.Create(myDBSetting);
			// The subscription is made per DBSetting, and the delegate is stored so FormClosed can
			// unsubscribe it.
			StockTransferCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			
			// The grid is initialized before InitCommandFormController hands its GridView to the
			// controller.
			stockTransferGrid1.Initialize(myDBSetting);
            
            // Both buttons use the same report type name that PreviewDocument and PrintDocument
            // pass to ReportTool.
            previewButton.ReportType = "Stock Transfer Document";
            previewButton.SetDBSetting(myDBSetting);
            printButton.ReportType = "Stock Transfer Document";
            printButton.SetDBSetting(myDBSetting);

			InitCommandFormController(barManager1);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Transfer.htm");
			
			// The opening is logged under document type ST with both keys 0, because no particular
			// document is involved.
			ActivityStream.Activity.Log(myDBSetting, "ST", 0, 0, Localizer.GetString(StockTransferString.OpenedStockTransferWindow, myUserAuthentication.LoginUserID), "");
		}
		
		/// <summary>
		/// Applies a change pushed through StockTransferCommand.DataSetUpdate to the grid's table
		/// without reloading it. Any action other than AddOrUpdate is treated as a delete.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable grdTable = (DataTable)stockTransferGrid1.DataSource;
			// The update is dropped when the grid has no data yet, or when its table has no
			// primary key, because Rows.Find needs one.
			if (grdTable == null || grdTable.PrimaryKey.Length == 0) return;
			
			DataTable masterTable = ds.Tables["Master"];
			// Only the first master row is read, so each update is taken to describe a single
			// document.
			long key = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
			DataRow row = grdTable.Rows.Find(key);
			
			if (action == AsyncDataSetUpdateAction.AddOrUpdate)
			{
				if (row == null)
					row = grdTable.NewRow();

				// Values are copied by column name. Columns the grid lacks are skipped, and grid
				// columns absent from the update keep their old values. For example, if the update
				// has DocNo and Total but the grid shows only DocNo, only DocNo is copied.
				foreach (DataColumn dc in row.Table.Columns)
				{
					int index = masterTable.Columns.IndexOf(dc.ColumnName);
					if (index > -1)
						row[dc] = masterTable.Rows[0][index];
				}
				
				row.EndEdit();
				// A row made by NewRow is still Detached at this point, so it is added now. A row
				// that Find returned is already in the table.
				if (row.RowState == DataRowState.Detached)
					grdTable.Rows.Add(row);

                // The method scans the view's rows for the document because row handles follow the
                // view's sort and filter, not the table order. If the row is filtered out, focus
                // does not move.
                for (int i = 0; i < stockTransferGrid1.GridView.RowCount; i++)
				{
					DataRow dr = stockTransferGrid1.GridView.GetDataRow(i);
					if (dr != null && CYDETOR.Data.Convert.ToInt64(dr["DocKey"]) == key)
					{
						stockTransferGrid1.GridView.FocusedRowHandle = i;
						return;
					}
				}
				// The add/update path returns here, so only the delete path reaches AcceptChanges
				// below.
				return;
			}
			else
			{
				// If the document is not in the grid, a delete changes nothing except accepting
				// any pending changes.
				if (row != null)
					row.Delete();
			}
			
			// Accepting changes removes the deleted row from the table instead of leaving it in
			// the Deleted state.
			grdTable.AcceptChanges();
		}

        /// <summary>
        /// The entry form is built from its assembly-qualified name, and the constructor is matched
        /// on the runtime type of stockTransfer. FormStockTransferEntry needs a constructor that
        /// takes exactly that type.
        /// </summary>
        public static void StartEntryForm(StockTransfer stockTransfer)
		{
			new ThreadForm(typeof(FormStockTransferEntry).AssemblyQualifiedName, new System.Type[] { stockTransfer.GetType() }, new object[] { stockTransfer }).Show();
		}

		private void FormStockTransferCmd_Load(object sender, EventArgs e)
		{
            // The grid is read-only; edits go through the entry form.
            foreach (GridColumn gridColumn in stockTransferGrid1.GridView.Columns)
				gridColumn.OptionsColumn.AllowEdit = false;
			
			LoadCommandFormStartupState();
		}

		private void LoadCommandFormStartupState()
		{
			// The flag is read through the same StockTransferCommandFormStartupID that
			// SaveCommandFormStartupState writes.
			bool showAllRecordsOnStartUp = DBRegistry.Create(myDBSetting).GetBoolean(new StockTransferCommandFormStartupID());
			chkEdtShowAtStartup.Checked = showAllRecordsOnStartUp;
			chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
			// Scripts get OnFormInitialize before ShowAll, so they can adjust the form before any
			// data is loaded.
			FormInitialize();
			myCommandFormController.ShowAll(showAllRecordsOnStartUp);
		}

		private void SaveCommandFormStartupState()
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			StockTransferCommandFormStartupID registryID = new StockTransferCommandFormStartupID();
			registryID.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(registryID);
		}

		private void InitCommandFormController(BarManager barManager)
		{
			// Each event below is the callback for one command. The Set...Control calls bind this
			// window's links and buttons to those same commands.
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

			myCommandFormController.SetMainGridView(stockTransferGrid1.GridView);
			myCommandFormController.SetEditDocumentControl(sbtnEdit);
			myCommandFormController.SetViewDocumentControl(sbtnView);
			myCommandFormController.SetDeleteDocumentControl(sbtnDel);
			myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
			myCommandFormController.SetPrintWithDefaultReportControl(printButton);
			myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            // Hot-tracking is applied to the four command links in the top panel.
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
		}
		
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
			// Data is loaded only the first time the panel is shown. Hiding and showing it again
			// keeps the current table, and later reloads go through RefreshGrid.
			if (panelGrid.Visible && stockTransferGrid1.DataSource == null)
			{
				SearchAll(false);
				// The grid binds to the command's DataTableAllMaster, the table SearchAll loads
				// and passes to OnFormLoadData.
				stockTransferGrid1.DataSource = myStockTransferCmd.DataTableAllMaster;
			}
		}

        private void NewDocument()
		{
            // Rights are checked first, so nothing is created for a user without STK_XFER_NEW.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_NEW", this))
				return;

			try
			{
				StockTransfer stockTransfer = myStockTransferCmd.AddNew();
				// AddNew may return null; in that case no entry form opens.
				if (stockTransfer != null)
					StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void Find()
		{
			// The find dialog is modal, shares this window's command and is disposed when it
			// closes.
			using (FormStockTransferFind formStockTransferFind = new FormStockTransferFind(myStockTransferCmd))
				formStockTransferFind.ShowDialog(this);
		}

		private void EditDocument()
		{
            // The edit right is checked before the selection, so a user without it gets no
            // selection message.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_EDIT", this))
				return;

			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
		
			// A value of -1 means no data row is focused. GetSelectedDocKey has already shown a
			// message when the handle was negative.
			if (docKey > -1) 
			{
				// A printed document, one whose print count is above zero, needs an extra right.
				// This is checked only when the system option is on and comes on top of
				// STK_XFER_EDIT. The inner if is the body of the outer one.
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditPrintedDocument)))
						return;
				
				Edit(docKey, null);
			}
		}

		private void ViewDocument()
		{
            // Viewing needs only STK_XFER_VIEW; the printed-document rule is not applied here.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_VIEW", this))
				return;

			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
			
			if (docKey > -1) 
			{
				View(docKey, null);
			}
		}

		private void PreviewDocument(bool useDefaultReport)
		{
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);			
			if (docKey > -1) 
			{
                // Here the selection is checked before the rights, so with no row selected the
                // user sees the selection message and no rights prompt.
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW", this))
						return;
						
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
						return;
						
				CYDETOR.TelroNex.Report.ReportInfo reportInfo 
					= new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, docNo),
					"STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");

                // ST identifies the document for the report. XFER is the table whose print count
                // is updated and checked by the printed-document rule.
                reportInfo.DocType = "ST";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "XFER";
				// These handlers run from inside the preview when the user prints or exports it.
				reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                // Scripts can refuse preview, print or export. AllowPreview is read here, and
                // AllowPrint and AllowExport are read in the two check handlers.
                BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                // Tag must hold these arguments, because CheckBeforePrint and CheckBeforeExport
                // cast it back to BeforePreviewDocumentEventArgs.
                reportInfo.Tag = eventArgs;                
                // When the script refuses, nothing is shown and no message is given.
                if (eventArgs.AllowPreview)
                {                    
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Transfer Document",
                        myStockTransferCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, false, myStockTransferCmd.ReportOption,reportInfo);
                }				
			}
		}

        /// <summary>
        /// Runs from inside the preview. It blocks printing when the script refused it, or when the
        /// document was already printed and the user lacks STK_XFER_PRINTED_PRINT.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            // The print count is read again at this point, so a document printed while the preview
            // was open also needs STK_XFER_PRINTED_PRINT.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
                    return false;
            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, for export, with STK_XFER_PRINTED_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", reportInfo.DocKey) > 0)
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ExportPrintedDocument)))
                    return false;
            return true;
        }
		private void PrintDocument(bool useDefaultReport)
		{
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);			
			if (docKey > -1) 
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT", this))
						return;
						
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", docKey) > 0)
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.PrintPrintedDocument)))
						return;
						
				CYDETOR.TelroNex.Report.ReportInfo reportInfo 
					= new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, docNo),
					"STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
				
				reportInfo.DocType = "ST";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "XFER";
                reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(docKey, myDBSetting);

                // Direct printing sets no CheckBefore handlers and runs no BeforePreviewDocument
                // script; only the rights checks above control it.
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Transfer Document",
                    myStockTransferCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, myStockTransferCmd.ReportOption,
                    reportInfo);
			}
		}

		private void DeleteDocument()
		{
            // Unlike preview and print, the delete right is checked before a row is looked up.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DELETE", this))
				return;
			
			string docNo = string.Empty;
			long docKey = GetSelectedDocKey(ref docNo);
			
			if (docKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "XFER", docKey) > 0)
					if (!myUserAuthentication.AccessRight.IsAccessible("STK_XFER_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeletePrintedDocument)))
						return;
				
				// The document is deleted only after the user confirms a message that names its
				// number.
				if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockTransferStringId.ConfirmMessage_DeleteStockTransfer, docNo)))
				{
					try
					{
						// This method does not remove the row from the grid itself; UpdateDataSet
						// removes rows for deletions pushed through DataSetUpdate.
						myStockTransferCmd.Delete(docKey);
						AppMessage.ShowMessage(Localizer.GetString(StockTransferStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(StockTransferStringId.ErrorMessage_DocumentDoesNotExist)); 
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
			// Refresh asks only for the grid's needed columns (allColumns false); ReloadAllColumns
			// is the path that asks for every column.
			SearchAll(false);
		}

		private void GeneralPrint()
		{
            int choice = FormSelectListingReportType.SelectListingReportType(new string[] {
				Localizer.GetString(StockTransferString.BatchPrintStockTransferOrStockTransferListing),
				Localizer.GetString(StockTransferString.PrintStockTransferDetailListing) });

			// Choice 0 is the batch print or listing entry and 1 is the detail listing; any other
			// value does nothing.
			if (choice == 0)
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockTransferListing();
			else if (choice == 1)
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockTransferDetailListing();
		}

		private void DesignDocumentStyleReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Transfer Document", myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Transfer Listing", myDBSetting);
		}

		private void DesignDetailListingReport()
		{
            CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Transfer Detail Listing", myDBSetting);
		}

		private void ReportOption()
		{
            FormBasicReportOption.ShowReportOption(myStockTransferCmd.ReportOption);
            // Options are saved after every ShowReportOption call, without checking how the dialog
            // closed.
            myStockTransferCmd.SaveReportOption();
		}
		
		private long GetSelectedDocKey(ref string docNo)
		{
			// A negative handle means no data row is focused, so the user is told and -1 is
			// returned.
			if (stockTransferGrid1.GridView.FocusedRowHandle >= 0)
			{
				// When the handle has no data row, GetDataRow returns null and -1 is returned
				// without a message.
				DataRow currentRow = stockTransferGrid1.GridView.GetDataRow(stockTransferGrid1.GridView.FocusedRowHandle);
				if (currentRow != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(currentRow["DocKey"]);
					// When the grid was loaded without DocNo, messages and report titles get a
					// text built from the key instead; for key 42 it reads "(Internal DocKey=42)".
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
				AppMessage.ShowMessage(this, Localizer.GetString(StockTransferStringId.ShowMessage_RecordNotSelected));
				return -1;
			}
		}		
		
		private void View(long docKey, DataTable searchTable)
		{
			try
			{
				// When View returns null, the does-not-exist message is shown and no form opens.
				StockTransfer stockTransfer = myStockTransferCmd.View(docKey);
				if (stockTransfer == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(StockTransferStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void Edit(long docKey, DataTable searchTable)
		{
			try
			{
				// Same handling as View: a null result shows the does-not-exist message and opens
				// no form.
				StockTransfer stockTransfer = myStockTransferCmd.Edit(docKey);
				if (stockTransfer == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(StockTransferStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		
		private void SearchAll(bool allColumns)
		{
			bool requireAccountingPeriod = false;
			// Accounting period data is requested only when a Year or YearMonth column is visible
			// (VisibleIndex above -1).
			foreach (GridColumn gridColumn in stockTransferGrid1.GridView.Columns)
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
            
            // With false, the grid builds only the columns it needs; with true, as from
            // ReloadAllColumns, it asks for all of them.
            string sqlColumns = stockTransferGrid1.BuildSQLColumns(allColumns);

			try
			{
				myStockTransferCmd.InquireAllMaster(sqlColumns, requireAccountingPeriod);
            }
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

            // Scripts get OnFormLoadData after every search, including refreshes and the first
            // show.
            FormLoadDataEventArgs scripteArgs = new FormLoadDataEventArgs(this, myStockTransferCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { scripteArgs.GetType() }, new object[] { scripteArgs });
		}

		private void ReloadAllColumns(object sender, EventArgs e)
		{
			SearchAll(true);
		}

		#region Public Event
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
        /// Gives scripts access to the form's command, bar manager, panels, grid and DBSetting.
        /// Each property reads the form's field when asked, so Command is null once FormClosed has
        /// run.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockTransferCmd myForm;
            public FormEventArgs(FormStockTransferCmd form)
            { myForm = form; }
            public StockTransferCommand Command { get { return myForm.myStockTransferCmd; } }
            public BarManager BarManager { get { return myForm.barManager1; } }
            public PanelControl PanelAction { get { return myForm.panelCmd; } }
            public PanelControl PanelGrid { get { return myForm.panelGrid; } }
            public GridControl GridControl { get { return myForm.stockTransferGrid1.GridControl; } }
            public FormStockTransferCmd Form { get { return myForm; } }
            public CYDETOR.Data.DBSetting DBSetting { get { return myForm.myDBSetting; } }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockTransferCmd form) : base(form) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockTransferCmd form) : base(form) { }
        }

        /// <summary>
        /// Carries the table a search has just loaded, which is the command's DataTableAllMaster.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;
            public FormLoadDataEventArgs(FormStockTransferCmd form, DataTable gridDataTable) : base(form) { myGridDataTable = gridDataTable; }
            public DataTable GridDataTable { get { return myGridDataTable; } }
        }
		#endregion
		
		/// <summary>
		/// Draws the grid's group panel text through the shared helper.
		/// </summary>
		private void stockTransferGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
		}

        #region Static Method

		/// <summary>
		/// These static entry points work without an open command window. Each builds its own
		/// StockTransferCommand and uses a null owner for messages.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_VIEW", true))
				return;
			
			try
			{
				StockTransfer stockTransfer = StockTransferCommand.Create(dbSetting).View(docKey);
				if (stockTransfer == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockTransferStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}
        }			        
        
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
			// The number is turned into a DocKey with a parameterized query. When no row is found,
			// the error message names the number.
			object docKey = dbSetting.ExecuteScalar("SELECT DocKey FROM WOFF WHERE DocNo=?", docNo);
			if (docKey == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToViewStockTransfer, docNo));
				return;
			}
			
			long lngDocKey = (long)docKey;
			ViewDocument(dbSetting, lngDocKey);
        }
        
        public static void EditDocument(DBSetting dbSetting, long docKey)
		{
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_EDIT", true))
				return;
			// This is the same printed-document rule as the instance EditDocument, written as one
			// condition: the edit stops only when all three parts hold.
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(dbSetting, "XFER", docKey) > 0
				&& !UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_PRINTED_EDIT", Localizer.GetString(BaseStringId.EditPrintedDocument)))
				return;
			
			try
			{
				StockTransfer stockTransfer = StockTransferCommand.Create(dbSetting).Edit(docKey);
				if (stockTransfer == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockTransferStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockTransfer);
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
				AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToEditStockTransfer, docNo));
				return;
			}
			
			long lngDocKey = (long)docKey;
			EditDocument(dbSetting, lngDocKey);
		}     

        public static void NewDocument(DBSetting dbSetting)
        {           
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_NEW", true))
				return;
				
			try
			{
				StockTransfer stockTransfer = StockTransferCommand.Create(dbSetting).AddNew();
				if (stockTransfer != null)
					StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}
		}

        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT", true))
				return;
						
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(dbSetting, "XFER", docKey) > 0)
				if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_PRINTED_PRINT", Localizer.GetString(BaseStringId.PrintPrintedDocument)))
					return;
						
			try
			{
                // The number is read for the report title. If the key has no row, an error names
                // the key and nothing is printed.
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM WOFF WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo
                        = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, docNo.ToString()),
                        "STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
                    
                    reportInfo.DocType = "ST";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "XFER";
                    reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(docKey, dbSetting);

                    // A new command supplies the report data and options, because no window
                    // command exists in this static path.
                    StockTransferCommand command = StockTransferCommand.Create(dbSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Transfer Document",
                        command.GetReportDataSource(docKey), dbSetting, useDefaultReport, command.ReportOption,
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToPrintStockTransferByDocKey, docKey));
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
			    AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToPrintStockTransfer, docNo));
			    return;
			}
			
			long lngDocKey = (long)docKey;
            PrintDocument(dbSetting, lngDocKey, useDefaultReport);
        }


        /// <summary>
        /// This path runs no BeforePreviewDocument script and sets no print or export checks, so
        /// only the rights checks above control it.
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW", true))
                return;

            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(dbSetting, "XFER", docKey) > 0)
                if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_XFER_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
                    return;

            try
            {
                object docNo = dbSetting.ExecuteScalar("SELECT DocNo FROM WOFF WHERE DocKey=?", docKey);
                if (docNo != null)
                {
                    CYDETOR.TelroNex.Report.ReportInfo reportInfo
                        = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(StockTransferString.StockTransfer, docNo.ToString()),
                        "STK_XFER_DOC_REPORT_PRINT", "STK_XFER_DOC_REPORT_EXPORT", "");
                    
                    reportInfo.DocType = "ST";
                    reportInfo.DocKey = docKey;
                    reportInfo.UpdatePrintCountTableName = "XFER";
                    reportInfo.EmailAndFaxInfo = StockTransferCommand.GetEmailAndFaxInfo(docKey, dbSetting);

                    StockTransferCommand command = StockTransferCommand.Create(dbSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Transfer Document",
                        command.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, command.ReportOption, 
                        reportInfo);
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToPreviewStockTransferByDocKey, docKey));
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
                AppMessage.ShowErrorMessage(Localizer.GetString(StockTransferStringId.ErrorMessage_UnableToPreviewStockTransfer, docNo));
                return;
			}
			
			long lngDocKey = (long)docKey;
            PreviewDocument(dbSetting, lngDocKey, useDefaultReport);
        }
        
        /// <summary>
        /// Opens the entry form on the StockTransfer that LoadFromTempDocument builds for docKey; a
        /// null result shows the does-not-exist message.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {	
			try
			{
				StockTransfer stockTransfer = StockTransferCommand.Create(dbSetting).LoadFromTempDocument(docKey);
				if (stockTransfer == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(StockTransferStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(stockTransfer);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
			}			
        }
        #endregion

		private void FormStockTransferCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The grid is unbound before the command is dropped. The null checks below make a
			// second run skip the unsubscribe and the cleanup.
			stockTransferGrid1.DataSource = null;
			myStockTransferCmd = null;
			if (myUpdateDataSetDelegate != null)
			{
				// The delegate removed here must be the same instance that the constructor added.
				StockTransferCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
			if (myCommandFormController != null)
			{
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}

            // Scripts run last, after cleanup, so their FormClosedEventArgs sees a null Command
            // and an unbound grid.
            FormClosedEventArgs scriptEvent = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { scriptEvent.GetType() }, new object[] { scriptEvent });
		}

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
		/// Creates and lays out the controls. The handlers for ReloadAllColumns, the group panel
		/// drawing, CheckedChanged, Load and FormClosed are attached here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.stockTransferGrid1 = new StockTransferGrid();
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
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.stockTransferGrid1);
			this.panelGrid.Controls.Add(this.printButton);
			this.panelGrid.Controls.Add(this.previewButton);
			this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
			this.panelGrid.Controls.Add(this.sbtnRefresh);
			this.panelGrid.Controls.Add(this.sbtnView);
			this.panelGrid.Controls.Add(this.sbtnDel);
			this.panelGrid.Controls.Add(this.sbtnEdit);
			this.panelGrid.Name = "panelGrid";
			// 
			// stockTransferGrid1
			// 
			this.stockTransferGrid1.Name = "stockTransferGrid1";
			this.stockTransferGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.stockTransferGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockTransferGrid_DrawGroupPanelEvent);
			// 
			// printButton
			// 
			this.printButton.Name = "printButton";
			this.printButton.ReportType = "";
			// 
			// previewButton
			// 
			this.previewButton.Name = "previewButton";
			this.previewButton.ReportType = "";
			// 
			// chkEdtShowAtStartup
			// 
			this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
			this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
			this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
			// 
			// sbtnRefresh
			// 
			this.sbtnRefresh.Name = "sbtnRefresh";
			// 
			// sbtnView
			// 
			this.sbtnView.Name = "sbtnView";
			// 
			// sbtnDel
			// 
			this.sbtnDel.Appearance.Options.UseForeColor = true;
			this.sbtnDel.Name = "sbtnDel";
			// 
			// sbtnEdit
			// 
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
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			// 
			// panelCmd
			// 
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
			this.lblFind.Name = "lblFind";
			this.lblFind.Properties.Appearance.Options.UseBackColor = true;
			this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// lblPrint
			// 
			this.lblPrint.Name = "lblPrint";
			this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
			this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// lblNew
			// 
			this.lblNew.Name = "lblNew";
			this.lblNew.Properties.Appearance.Options.UseBackColor = true;
			this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
			// 
			// lblShowAll
			// 
			this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblShowAll.ForeColor = System.Drawing.Color.Black;
			this.lblShowAll.Name = "lblShowAll";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
			this.label1.Name = "label1";
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.panelGrid);
			this.panelControl1.Name = "panelControl1";
			// 
			// panelHeader1
			// 
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.HelpTopicId = "Stock_Transfer.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormStockTransferCmd
			// 
			// Plain layout (this window has no resources): header, command links, then the list.
			this.panelHeader1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader1.Height = 56;
			this.panelCmd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCmd.Height = 30;
			this.label1.Text = "";
			this.lblNew.Text = this.lblNew.Properties.Caption = "New";
			this.lblNew.SetBounds(8, 4, 60, 20);
			this.lblFind.Text = this.lblFind.Properties.Caption = "Find";
			this.lblFind.SetBounds(76, 4, 60, 20);
			this.lblPrint.Text = this.lblPrint.Properties.Caption = "Print";
			this.lblPrint.SetBounds(144, 4, 60, 20);
			this.lblShowAll.Text = "Show All";
			this.lblShowAll.SetBounds(212, 6, 80, 20);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sbtnEdit.Text = "Edit";
			this.sbtnEdit.SetBounds(8, 4, 70, 23);
			this.sbtnView.Text = "View";
			this.sbtnView.SetBounds(84, 4, 70, 23);
			this.sbtnDel.Text = "Delete";
			this.sbtnDel.SetBounds(160, 4, 70, 23);
			this.sbtnRefresh.Text = "Refresh";
			this.sbtnRefresh.SetBounds(236, 4, 70, 23);
			this.previewButton.SetBounds(312, 4, 80, 23);
			this.printButton.SetBounds(398, 4, 80, 23);
			this.chkEdtShowAtStartup.Properties.Caption = "Show all records at startup";
			this.chkEdtShowAtStartup.SetBounds(484, 6, 200, 19);
			this.stockTransferGrid1.SetBounds(0, 32, 800, 500);
			this.stockTransferGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ClientSize = new System.Drawing.Size(820, 620);
			this.Text = "Stock Transfer";
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelCmd);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormStockTransferCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockTransferCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormStockTransferCmd_Load);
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
