/*
 * Runs the stock issue command window: a grid listing issue documents, and actions to create,
 * find, view, edit, delete, preview and print them and to design reports. The constructor builds a
 * command-form controller and gives it a delegate for each private action method plus the links
 * and buttons it drives. Most actions check an access right, read the focused row's DocKey and
 * call the shared StockIssueCommand, then open the entry form on its own thread. The grid is
 * filled the first time its panel is shown, and UpdateDataSet merges later saves and deletes into
 * it. Static overloads give view, edit, print and preview by DocKey or DocNo without an open
 * window.
 */
#region Using Directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using DevExpress.XtraEditors;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockIssue;

#endregion

namespace CYDETOR.TelroNex.Stock.StockIssue
{
	[SingleInstanceThreadForm]
	public class FormStockIssueCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Base for the arguments handed to script methods. Each property reads the owning form's
		/// field at the moment it is called, so a script sees the form as it is then, not as it was
		/// when the arguments were built.
		/// </summary>
		public class FormEventArgs
		{
			private FormStockIssueCmd myForm;
			
			public FormEventArgs(FormStockIssueCmd form)
			{
				this.myForm = form;
			}
			
			/// <summary>
			/// Returns null inside OnFormClosed, because FormStockIssueCmd_FormClosed clears the
			/// command field before it runs that script method.
			/// </summary>
			public StockIssueCommand Command
			{
				get
				{
					return this.myForm.myStockIssueCmd;
				}
			}
			
			public DevExpress.XtraBars.BarManager BarManager
			{
				get
				{
					return this.myForm.barManager1;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get
				{
					return this.myForm.panelCmd;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get
				{
					return this.myForm.panelGrid;
				}
			}
			
			public DevExpress.XtraGrid.GridControl GridControl
			{
				get
				{
					return this.myForm.stockIssueGrid1.GridControl;
				}
			}

			public FormStockIssueCmd Form
			{
				get
				{
					return this.myForm;
				}
			}

			public DBSetting DBSetting
			{
				get
				{
					return this.myForm.myDBSetting;
				}
			}
		}

		/// <summary>
		/// Passed to the OnFormInitialize script method during Load, before the saved show-all
		/// state is handed to the controller, so the grid may still have no data source.
		/// </summary>
		public class FormInitializeEventArgs : FormStockIssueCmd.FormEventArgs
		{
			public FormInitializeEventArgs(FormStockIssueCmd form) : base(form)
			{
			}
		}
		
		
		/// <summary>
		/// Passed to OnFormClosed after the grid is unbound, the update callback is removed and the
		/// controller is cleaned up.
		/// </summary>
		public class FormClosedEventArgs : FormStockIssueCmd.FormEventArgs
		{
			public FormClosedEventArgs(FormStockIssueCmd form) : base(form)
			{
			}
		}
		
		/// <summary>
		/// Holds the command's DataTableAllMaster right after an inquiry. SearchAll passes it to
		/// OnFormLoadData even when the inquiry threw and the error was only shown.
		/// </summary>
		public class FormLoadDataEventArgs : FormStockIssueCmd.FormEventArgs
		{
			private DataTable myGridDataTable;
			
			public FormLoadDataEventArgs(FormStockIssueCmd form, DataTable gridDataTable) : base(form)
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

		#region Instance fields
		/// <summary>
		/// Used for every access-right check made by the instance action methods; it is fetched per
		/// database setting with GetOrCreate.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton sbtnDel;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared by every instance action. Its DataTableAllMaster becomes the grid's data source
		/// the first time the grid panel is shown, and the field is nulled on close.
		/// </summary>
		private StockIssueCommand myStockIssueCmd;
		private CYDETOR.Data.DBSetting myDBSetting;
		private CYDETOR.TelroNex.Controller.DocumentCommandFormController myCommandFormController;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		/// <summary>
		/// Kept so that FormClosed can remove from StockIssueCommand.DataSetUpdate the same
		/// delegate instance that the constructor added.
		/// </summary>
		private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		/// <summary>
		/// Created under the name "StockIssueCommandForm". Every RunMethod call in this form goes
		/// through it: OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private System.Windows.Forms.Label lblShowAll;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private StockIssueGrid stockIssueGrid1;
		#endregion

		/// <summary>
		/// The order of steps matters. InitializeComponent must come first because the later steps
		/// use the designer-built grid, buttons and bar manager. The grid is initialized before the
		/// controller is given its GridView.
		/// </summary>
		public FormStockIssueCmd(CYDETOR.Data.DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "StockIssueCommandForm");

			this.myDBSetting = dbSetting;
			this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			this.myStockIssueCmd = StockIssueCommand.Create(this.myDBSetting);
			
			// The assignment inside the call stores the delegate, so the close handler can
			// unregister it. The registration is keyed by this database setting.
			StockIssueCommand.DataSetUpdate.Add(this.myDBSetting, this.myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

			this.stockIssueGrid1.Initialize(this.myDBSetting);			

			// Both buttons use the same report name that PreviewDocument and PrintDocument pass to
			// ReportTool.
			previewButton.ReportType = "Stock Issue Document";
			previewButton.SetDBSetting(this.myDBSetting);
			printButton.ReportType = "Stock Issue Document";
			printButton.SetDBSetting(this.myDBSetting);
			
			InitCommandFormController(this.barManager1);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Issue.htm");

			// Records that the window was opened, under document type "SI" with zero keys. The
			// message is localized and includes the login user ID.
			CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "SI", 0, 0, CYDETOR.Localization.Localizer.GetString(StockIssueString.OpenedStockIssueWindow, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Merges one saved or deleted document into the grid's table. It does nothing until the
		/// grid has a data source with a primary key, because Rows.Find needs that key.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable allMasterRecords = (DataTable)this.stockIssueGrid1.DataSource;
			if (allMasterRecords == null || allMasterRecords.PrimaryKey.Length==0)
			{
				return;
			}

			DataTable updatedMasterRecord = ds.Tables["Master"];
			// Only the first row of the "Master" table is read. Its DocKey decides which grid row
			// is updated or removed.
			long docKey = CYDETOR.Data.Convert.ToInt64(updatedMasterRecord.Rows[0]["DocKey"]);
			
			DataRow allMasterRow = allMasterRecords.Rows.Find(docKey);
			// Any action other than Update is treated as a delete.
			if (action == AsyncDataSetUpdateAction.Update)
			{
				// A document not yet in the grid gets a fresh row, which stays detached until it
				// is added below.
				if (allMasterRow==null)
				{
					allMasterRow = allMasterRecords.NewRow();
				}
				// Columns are matched by name. For example, if Master has DocKey, DocNo and
				// Description and the grid table has DocKey, DocNo and Total, then DocKey and
				// DocNo are copied and Total keeps its old value, or its default on a new row.
				foreach (DataColumn col in allMasterRow.Table.Columns)
				{
					int idx = updatedMasterRecord.Columns.IndexOf(col.ColumnName);
					if (idx >= 0)
					{
						allMasterRow[col] = updatedMasterRecord.Rows[0][idx];
					}
				}
				allMasterRow.EndEdit();
				// Only a row made by NewRow is still Detached here. An existing row is already in
				// the table and must not be added again.
				if (allMasterRow.RowState==DataRowState.Detached)
				{
					allMasterRecords.Rows.Add(allMasterRow);
				}

				// Walks the rows the view currently shows and focuses the first one holding this
				// DocKey. If a filter hides the document, the focus stays where it was. GetDataRow
				// can return null, and the null check skips such rows.
				for (int i=0; i<this.stockIssueGrid1.GridView.RowCount; i++)
				{
					DataRow row = this.stockIssueGrid1.GridView.GetDataRow(i);
					if (row!=null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
					{
						this.stockIssueGrid1.GridView.FocusedRowHandle = i;
						break;
					}
				}
			}
			else
			{
				if (allMasterRow!=null)
				{
					// Delete marks the row Deleted, and AcceptChanges then removes it from the
					// table. AcceptChanges also commits any other pending changes in the table.
					allMasterRow.Delete();
				}
				allMasterRecords.AcceptChanges();
			}
		}

		/// <summary>
		/// Gives the controller one delegate per command and registers the controls it manages. The
		/// grid view must already be initialized when SetMainGridView receives it.
		/// </summary>
		private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
		{
			this.myCommandFormController = new CYDETOR.TelroNex.Controller.DocumentCommandFormController(this.myDBSetting, this, barManager, true);
			this.myCommandFormController.NewDocumentEvent = new MethodInvoker(this.NewDocument);
			this.myCommandFormController.EditDocumentEvent = new MethodInvoker(this.EditDocument);
			this.myCommandFormController.ViewDocumentEvent = new MethodInvoker(this.ViewDocument);
			this.myCommandFormController.DeleteDocumentEvent = new MethodInvoker(this.DeleteDocument);
			this.myCommandFormController.PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
			this.myCommandFormController.PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PrintDocument);
			this.myCommandFormController.FindEvent = new MethodInvoker(this.Find);
			this.myCommandFormController.GeneralPrintEvent = new MethodInvoker(this.GeneralPrint);
			this.myCommandFormController.RefreshGridEvent = new MethodInvoker(this.RefreshGrid);
			this.myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);
			this.myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(this.DesignDocumentStyleReport);
			this.myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(this.DesignDocumentListingStyleReport);
			this.myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(this.DesignDetailListingReport);
			this.myCommandFormController.ReportOptionEvent = new MethodInvoker(this.ReportOption);

			this.myCommandFormController.SetNewControl(lblNew);
			this.myCommandFormController.SetFindControl(lblFind);
			this.myCommandFormController.SetPrintControl(lblPrint);
			this.myCommandFormController.SetShowAllControl(lblShowAll);
			this.myCommandFormController.SetMainGridView(this.stockIssueGrid1.GridView);
			this.myCommandFormController.SetEditDocumentControl(sbtnEdit);
			this.myCommandFormController.SetViewDocumentControl(sbtnView);
			this.myCommandFormController.SetDeleteDocumentControl(sbtnDel);
			this.myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
			this.myCommandFormController.SetPrintWithDefaultReportControl(printButton);
			this.myCommandFormController.SetRefreshGridControl(sbtnRefresh);
			
			// Turns on hot-tracking for the four link-style controls in the command panel.
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] {lblNew, lblFind, lblPrint, lblShowAll});
		}

		/// <summary>
		/// Every new, view, edit and temp-document path opens the entry window through here. It
		/// passes the entry form's assembly-qualified type name, a one-element type array holding
		/// the document's runtime type, and the document itself, then shows that ThreadForm.
		/// </summary>
		public static void StartEntryForm(StockIssue stockIssue)
		{
			new CYDETOR.Application.ThreadForm(typeof(FormStockIssueEntry).AssemblyQualifiedName, new Type[] {stockIssue.GetType()}, new object[] {stockIssue}).Show();
		}

		/// <summary>
		/// Makes every grid column read-only before the startup state loads any data.
		/// </summary>
		private void FormItemCmd_Load(object sender, System.EventArgs e)
		{
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in stockIssueGrid1.GridView.Columns)
			{
				col.OptionsColumn.AllowEdit = false;
			}

			this.LoadCommandFormStartupState();
		}

		/// <summary>
		/// Reads the saved "show at startup" flag from the database registry into the check box.
		/// The OnFormInitialize script runs before the flag is passed to the controller, so scripts
		/// can change the form before any grid data is queried.
		/// </summary>
		private void LoadCommandFormStartupState()
		{
			bool showAll = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.StockIssueCommandFormStartupID());
			chkEdtShowAtStartup.Checked = showAll;
			chkEdtShowAtStartup.CheckedChanged += new EventHandler(chkEdtShowAtStartup_CheckedChanged);
			this.FormInitialize();
			this.myCommandFormController.ShowAll(showAll);
		}

		/// <summary>
		/// Writes the check box state under the same registry ID that LoadCommandFormStartupState
		/// reads.
		/// </summary>
		private void SaveCommandFormStartupState()
		{
			CYDETOR.TelroNex.RegistryID.CommandFormStartupID.StockIssueCommandFormStartupID registryId = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.StockIssueCommandFormStartupID();
			registryId.NewValue = this.chkEdtShowAtStartup.Checked;
			CYDETOR.Data.DBRegistry.Create(this.myDBSetting).SetValue(registryId);
		}

		#region DB Operation

		/// <summary>
		/// Returns the focused row's DocKey, or -1. With a negative row handle it shows a "record
		/// not selected" message and returns -1. With a handle that yields no data row it returns
		/// -1 silently. On success docNo becomes the row's DocNo, or "(Internal DocKey=42)" for key
		/// 42 when the table has no DocNo column. On the -1 paths docNo is left unchanged, and
		/// callers accept only keys above -1.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (stockIssueGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = stockIssueGrid1.GridView.GetDataRow(stockIssueGrid1.GridView.FocusedRowHandle);
				if (row != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					if (row.Table.Columns.IndexOf("DocNo") >= 0)
					{
						docNo = row["DocNo"].ToString();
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
				AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ShowMessage_RecordNotSelected));
				return -1;
			}
		}

		/// <summary>
		/// Loads the document through the shared command and opens it in the entry form. A null
		/// result shows "record does not exist", and an AppException is shown as an error; any
		/// other exception is not caught here.
		/// </summary>
		private void View(long docKey, DataTable searchTable)
		{
			try
			{
				StockIssue item = this.myStockIssueCmd.View(docKey);
				if (item == null)
				{
					AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Same as View, but the document is loaded through the command's Edit call.
		/// </summary>
		private void Edit(long docKey, DataTable searchTable)
		{
			try
			{
				StockIssue item = this.myStockIssueCmd.Edit(docKey);
				if (item == null)
				{
					AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Sets the year filter when a Year or YearMonth column is visible; a VisibleIndex above -1
		/// means the column is shown. When allColumns is true, the column list the grid builds is
		/// meant for a full reload. An inquiry error is shown, and the script still receives
		/// whatever table the command holds.
		/// </summary>
		private void SearchAll(bool allColumns)
		{
			bool showYearFilter = false;
			foreach (DevExpress.XtraGrid.Columns.GridColumn col in stockIssueGrid1.GridView.Columns)
			{
				if (col.FieldName == "Year" || col.FieldName=="YearMonth")
				{
					if (col.VisibleIndex > -1)
					{
						showYearFilter = true;
						break;
					}
				}
			}

			string sqlColumns = this.stockIssueGrid1.BuildSQLColumns(allColumns);
			try
			{
				this.myStockIssueCmd.InquireAllMaster(sqlColumns, showYearFilter);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

			FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, this.myStockIssueCmd.DataTableAllMaster);
			this.myScriptObject.RunMethod("OnFormLoadData", new Type[] {args.GetType()}, new object[] {args});
		}
		#endregion

		/// <summary>
		/// Handler for the grid's ReloadAllColumnsEvent; it re-queries with allColumns set to true.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			SearchAll(true);
		}

		#region Action Methods

		/// <summary>
		/// A null result from AddNew opens nothing and shows no message.
		/// </summary>
		private void NewDocument()
		{
			if(!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_NEW", this))
			{
				return;
			}
			try
			{
				StockIssue item = this.myStockIssueCmd.AddNew();
				if (item != null)
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// The find dialog is modal, shares this window's command object and is disposed when it
		/// closes.
		/// </summary>
		private void Find()
		{
			using (FormStockIssueFind frm = new FormStockIssueFind(this.myStockIssueCmd))
			{
				frm.ShowDialog(this);
			}
		}
		
		/// <summary>
		/// The extra STK_ISS_PRINTED_EDIT check applies only when the printed-document option is on
		/// and the document's print count is above zero. Thanks to short-circuiting, the print
		/// count is queried only when the option is enabled.
		/// </summary>
		private void EditDocument()
		{
			if(!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_EDIT", this))
			{
				return;
			}
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EDIT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.EditPrintedDocument)))
				{
					return;
				}
				Edit(docKey, null);
			}
		}

		private void ViewDocument()
		{
			if(!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_VIEW", this))
			{
				return;
			}
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				View(docKey, null);
			}
		}

		/// <summary>
		/// The user must confirm with the DocNo before the delete. A DBConcurrencyException from
		/// Delete is reported as "document does not exist", and other AppExceptions show their own
		/// message.
		/// </summary>
		private void DeleteDocument()
		{
			if(!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DELETE", this))
			{
				return;
			}
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_DELETE", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.DeletePrintedDocument)))
				{
					return;
				}
				if (AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ConfirmMessage_DeleteStockIssue, docNo)))
				{
					try
					{
						this.myStockIssueCmd.Delete(docKey);
						AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (System.Data.DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_DocumentDoesNotExist));
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Unlike Edit, View and Delete, this checks the selection before the access rights, so
		/// "record not selected" appears before any rights prompt. The script's
		/// BeforePreviewDocument can block the preview; if it does, nothing further is shown.
		/// </summary>
		private void PreviewDocument(bool useDefaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", this))
				{
					return;
				}
				if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
				{
					return;
				}

				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, docNo), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "SI";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "ISS";
				// These handlers run when printing or exporting from the preview. Both read the
				// script's decision from reportInfo.Tag.
				reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
				reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);

				BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
				this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] {args.GetType()}, new object[] {args});
				// Tag must be set before the preview opens, because CheckBeforePrint and
				// CheckBeforeExport cast it to BeforePreviewDocumentEventArgs. Only this method
				// attaches those handlers.
				reportInfo.Tag = args;

				if (args.AllowPreview  == false)
				{
					return;
				}

				CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Issue Document", this.myStockIssueCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, false, myStockIssueCmd.ReportOption, reportInfo);
			}
		}

		/// <summary>
		/// Returns false when the script disallowed printing. It also returns false when the
		/// printed-document option is on, the print count is above zero and the user lacks
		/// STK_ISS_PRINTED_PRINT. The print count is read again each time this runs.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint == false)
			{
				return false;
			}

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", reportInfo.DocKey) > 0 && this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.PrintPrintedDocument)) == false)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rule as CheckBeforePrint, but it reads AllowExport and checks the
		/// STK_ISS_PRINTED_EXPORT right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport == false)
			{
				return false;
			}

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", reportInfo.DocKey) > 0 && this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_EXPORT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.ExportPrintedDocument)) == false)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Uses the same rights checks as PreviewDocument, but runs no script hook and attaches no
		/// check handlers, so reportInfo.Tag is not set.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", this))
				{
					return;
				}
				if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ISS", docKey) > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(BaseStringId.PrintPrintedDocument)))
				{
					return;
				}
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, docNo), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "SI";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "ISS";
				reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);
				CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Issue Document", this.myStockIssueCmd.GetReportDataSource(docKey), myDBSetting, useDefaultReport, this.myStockIssueCmd.ReportOption, reportInfo);
			}
		}

		/// <summary>
		/// Choice 0 prints the listing or batch report and choice 1 prints the detail listing. Any
		/// other returned value does nothing.
		/// </summary>
		private void GeneralPrint()
		{
			int reportType = CYDETOR.TelroNex.CommonForms.FormSelectListingReportType.SelectListingReportType(new string[] {CYDETOR.Localization.Localizer.GetString(StockIssueString.BatchPrintStockIssueOrStockIssueListing), 
				CYDETOR.Localization.Localizer.GetString(StockIssueString.PrintStockIssueDetailListing)});
			if (reportType == 0)
			{
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockIssueListing();
			}
			else if (reportType == 1)
			{
				CYDETOR.TelroNex.Controller.CommandCenter.PrintStockIssueDetailListing();
			}
		}

		/// <summary>
		/// Shows or hides the grid panel. The first time it becomes visible with no data source,
		/// the grid is queried with the default columns and bound to the command's table, and from
		/// then on UpdateDataSet can merge into it. Later shows reuse the bound table, and hiding
		/// leaves it bound.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			this.panelGrid.Visible = show;
			if (this.panelGrid.Visible)
			{
				if (this.stockIssueGrid1.DataSource == null)
				{
					SearchAll(false);
					this.stockIssueGrid1.DataSource = this.myStockIssueCmd.DataTableAllMaster;
				}
			}
			
		}

		/// <summary>
		/// Re-queries with the default columns but does not reassign the grid's data source.
		/// </summary>
		private void RefreshGrid()
		{
			SearchAll(false);
		}

		/// <summary>
		/// Each design method opens the report designer for one report name. "Stock Issue Document"
		/// is the name that preview and print use.
		/// </summary>
		private void DesignDocumentStyleReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Issue Document", this.myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Issue Listing", this.myDBSetting);
		}

		private void DesignDetailListingReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("Stock Issue Detail Listing", this.myDBSetting);
		}

		/// <summary>
		/// The dialog edits the command's ReportOption in place. The options are saved afterwards
		/// whatever way the dialog was closed.
		/// </summary>
		private void ReportOption()
		{
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myStockIssueCmd.ReportOption);
			this.myStockIssueCmd.SaveReportOption();
		}
		#endregion

		/// <summary>
		/// Each change to the check box is written to the registry at once.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SaveCommandFormStartupState();
		}

		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			this.myScriptObject.RunMethod("OnFormInitialize", new Type[] {args.GetType()}, new object[] {args});
		}

		/// <summary>
		/// Drawing of the grid's group panel is handed to the shared helper, together with this
		/// database setting.
		/// </summary>
		private void stockIssueGrid_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
		}

		#region Public Static Methods

		/// <summary>
		/// This static entry point needs no open window. It uses the IsAccessible overload that
		/// takes true instead of an owner form and creates a new command object for each call.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			if(!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_VIEW", true))
			{
				return;
			}
			try
			{
				StockIssue item = StockIssueCommand.Create(dbSetting).View(docKey);
				if (item == null)
				{
					AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Looks up DocKey by DocNo in the ISS table and shows an error naming the DocNo when
		/// nothing is found. The (long) unbox works only if the key comes back boxed as Int64.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
		{
			object docKeyObj = dbSetting.ExecuteScalar("SELECT DocKey FROM ISS WHERE DocNo=?", new object[] {docNo});
			if (docKeyObj == null)
			{
				AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToViewStockIssue, docNo));
				return;
			}
			long docKey = (long)docKeyObj;
			ViewDocument(dbSetting, docKey);
		}

		/// <summary>
		/// The printed-document rule matches the instance EditDocument, using STK_ISS_PRINTED_EDIT
		/// with a message instead of an owner form.
		/// </summary>
		public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			if(!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_EDIT", true))
			{
				return;
			}
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "ISS", docKey) > 0 && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_PRINTED_EDIT", CYDETOR.Localization.Localizer.GetString(BaseStringId.EditPrintedDocument)))
			{
				return;
			}
			try
			{
				StockIssue item = StockIssueCommand.Create(dbSetting).Edit(docKey);
				if (item == null)
				{
					AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Resolves DocNo to DocKey the same way as the DocNo overload of ViewDocument, then defers
		/// to the key overload.
		/// </summary>
		public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, string docNo)
		{
			object docKeyObj = dbSetting.ExecuteScalar("SELECT DocKey FROM ISS WHERE DocNo=?", new object[] {docNo});
			if (docKeyObj == null)
			{
				AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToEditStockIssue, docNo));
				return;
			}
			long docKey = (long)docKeyObj;
			EditDocument(dbSetting, docKey);
		}

		/// <summary>
		/// Static version of NewDocument, using the owner-less access check and a fresh command
		/// object.
		/// </summary>
		public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
		{
			if(!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_NEW", true))
			{
				return;
			}
			try
			{
				StockIssue item = StockIssueCommand.Create(dbSetting).AddNew();
				if (item != null)
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// After the rights checks, the DocNo is read by DocKey for the report title. A missing row
		/// shows an error naming the key instead of printing. The data source and report options
		/// come from a fresh command object.
		/// </summary>
		public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
		{
			if(!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT", true))
			{
				return;
			}
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "ISS", docKey) > 0 && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_PRINTED_PRINT", CYDETOR.Localization.Localizer.GetString(BaseStringId.PrintPrintedDocument)))
			{
				return;
			}
			try
			{
				object docNoObj = dbSetting.ExecuteScalar("SELECT DocNo FROM ISS WHERE DocKey=?", new object[] {docKey});
				if (docNoObj != null)
				{
					CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, docNoObj.ToString()), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
					reportInfo.DocType = "SI";
					reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "ISS";
					reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(docKey, dbSetting);
					StockIssueCommand cmd = StockIssueCommand.Create(dbSetting);
					CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Issue Document", cmd.GetReportDataSource(docKey), dbSetting, useDefaultReport, cmd.ReportOption, reportInfo);
				}
				else
				{
					AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToPrintStockIssueByDocKey, docKey));
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Resolves DocNo to DocKey, then defers to the key overload, which repeats every rights
		/// check.
		/// </summary>
		public static void PrintDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
			object docKeyObj = dbSetting.ExecuteScalar("SELECT DocKey FROM ISS WHERE DocNo=?", new object[] {docNo});
			if (docKeyObj == null)
			{
				AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToPrintStockIssue, docNo));
				return;
			}
			long docKey = (long)docKeyObj;
			PrintDocument(dbSetting, docKey, useDefaultReport);
		}

		/// <summary>
		/// Static preview, gated like PrintDocument with the preview rights. It runs no
		/// BeforePreviewDocument script and sets no Tag or check handlers.
		/// </summary>
		public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey, bool useDefaultReport)
		{
			if(!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW", true))
			{
				return;
			}
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(dbSetting, "ISS", docKey) > 0 && !CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ISS_PRINTED_PREVIEW", CYDETOR.Localization.Localizer.GetString(BaseStringId.PreviewPrintedDocument)))
			{
				return;
			}
			try
			{
				object docNoObj = dbSetting.ExecuteScalar("SELECT DocNo FROM ISS WHERE DocKey=?", new object[] {docKey});
				if (docNoObj != null)
				{
					CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(StockIssueString.StockIssue, docNoObj.ToString()), "STK_ISS_DOC_REPORT_PRINT", "STK_ISS_DOC_REPORT_EXPORT", "");
					reportInfo.DocType = "SI";
					reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "ISS";
					reportInfo.EmailAndFaxInfo = StockIssueCommand.GetEmailAndFaxInfo(docKey, dbSetting);
					StockIssueCommand cmd = StockIssueCommand.Create(dbSetting);
					CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Issue Document", cmd.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, cmd.ReportOption, reportInfo);
				}
				else
				{
					AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToPreviewStockIssueByDocKey, docKey));
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Resolves DocNo to DocKey and defers to the key overload of PreviewDocument.
		/// </summary>
		public static void PreviewDocument(CYDETOR.Data.DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
			object docKeyObj = dbSetting.ExecuteScalar("SELECT DocKey FROM ISS WHERE DocNo=?", new object[] {docNo});
			if (docKeyObj == null)
			{
				AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_UnableToPreviewStockIssue, docNo));
				return;
			}
			long docKey = (long)docKeyObj;
			PreviewDocument(dbSetting, docKey, useDefaultReport);
		}

		/// <summary>
		/// Loads the document with LoadFromTempDocument and makes no access-right check before
		/// opening it in the entry form.
		/// </summary>
		public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			try
			{
				StockIssue item = StockIssueCommand.Create(dbSetting).LoadFromTempDocument(docKey);
				if (item == null)
				{
					AppMessage.ShowMessage(CYDETOR.Localization.Localizer.GetString(StockIssueStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
					StartEntryForm(item);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		#endregion

		/// <summary>
		/// The grid is unbound and the update callback removed before the script runs, so no later
		/// save or delete merges into this closed window. The null guards let each cleanup step run
		/// only once.
		/// </summary>
		private void FormStockIssueCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			this.stockIssueGrid1.DataSource = null;
			this.myStockIssueCmd = null;
			if (this.myUpdateDataSetDelegate != null)
			{
				StockIssueCommand.DataSetUpdate.Remove(this.myDBSetting, this.myUpdateDataSetDelegate);
				this.myUpdateDataSetDelegate = null;
			}
			if (this.myCommandFormController != null)
			{
				this.myCommandFormController.Cleanup();
				this.myCommandFormController = null;
			}

			FormClosedEventArgs args = new FormClosedEventArgs(this);
			this.myScriptObject.RunMethod("OnFormClosed", new Type[] {args.GetType()}, new object[] {args});
		}
		
		#region Designer Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on the explicit dispose path, not from a
			// finalizer.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockIssueCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.stockIssueGrid1 = new CYDETOR.TelroNex.Stock.StockIssue.StockIssueGrid();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.stockIssueGrid1);
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // stockIssueGrid1
            // 
            resources.ApplyResources(this.stockIssueGrid1, "stockIssueGrid1");
            this.stockIssueGrid1.Name = "stockIssueGrid1";
            this.stockIssueGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.stockIssueGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.stockIssueGrid_DrawGroupPanelEvent);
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
            this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
            this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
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
            this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
            this.sbtnDel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDel, "sbtnDel");
            this.sbtnDel.Name = "sbtnDel";
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            // 
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblPrint
            // 
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
            this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
            this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.Name = "lblNew";
            this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
            this.lblNew.Properties.Appearance.Options.UseBackColor = true;
            this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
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
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
            this.label1.Name = "label1";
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelGrid);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Stock_Issue.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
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
            this.Name = "FormStockIssueCmd";
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockIssueCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormItemCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
