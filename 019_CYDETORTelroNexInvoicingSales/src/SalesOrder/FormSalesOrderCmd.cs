/*
 * Shows the sales order listing window, with a grid of orders and the commands that work on it:
 * new, edit, view, delete, print, preview, find, business flow and report design. Public static
 * methods let other parts of the program open, edit, print or preview one order by DocKey or DocNo
 * without opening this window. The constructor creates the shared command, report and script
 * objects and subscribes UpdateDataSet to SalesOrderCommand.DataSetUpdate; FormClosed removes that
 * subscription and releases the grid table. Each action first checks an access right and, when
 * printed-document rights are enabled, a second right for orders already printed. Script hooks
 * receive the nested event-argument classes, which expose the form's private controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Invoicing.Sales.SalesOrder;


namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
	[SingleInstanceThreadForm]
	public class FormSalesOrderCmd : DevExpress.XtraEditors.XtraForm
	{
		#region Members and Properties

		private DBSetting				myDBSetting;
		/// <summary>
		/// Shared command used for add, edit, view, delete, loading the grid and report options;
		/// FormClosed sets it to null, so nothing may use it after the form closes.
		/// </summary>
		private SalesOrderCommand		mySalesOrderCmd;
		private SalesOrderListingReport		mySalesOrderListingReport;
		/// <summary>
		/// Stays null until the first SetupDataSource call. ShowAllRecords reads null as "grid
		/// never loaded". DeleteDocument and FormClosed also use this table.
		/// </summary>
		private DataTable				myCmdDataTable = null;
		private CommandFormController	myCommandFormController;
		/// <summary>
		/// Becomes true once the grid asks for all columns and never goes back to false, so every
		/// later refresh or load-option change keeps loading the full column list.
		/// </summary>
		private bool					myLoadAllColumns = false;
		/// <summary>
		/// Holds the exact delegate instance passed to DataSetUpdate.Add, so FormClosed can pass
		/// the same instance to Remove.
		/// </summary>
		private AsyncDataSetUpdateDelegate	myUpdateDataSetDelegate;
		/// <summary>
		/// Started at the top of the constructor and stopped at the end of FormSalesOrderCmd_Load,
		/// so the time it records covers building the window and its first load.
		/// </summary>
		private Profiler				myProfiler;
		/// <summary>
		/// Script hooks are called by method name: OnFormInitialize, OnFormLoadData,
		/// BeforePreviewDocument, BeforePrintDocument and OnFormClosed.
		/// </summary>
		private ScriptObject			myScriptObject;
		protected UserAuthentication	myUserAuthentication;

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private SalesOrderGrid salesOrderGrid1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarButtonItem bbiDesignDetailList;
		private DevExpress.XtraBars.BarButtonItem bbiDesignDetailOutstanding;
		private DevExpress.XtraBars.BarButtonItem bbiDesignDocStyle;
		private DevExpress.XtraBars.BarButtonItem bbiDesignList;
		private DevExpress.XtraBars.BarButtonItem bbiDesignOutstandingList;
		private DevExpress.XtraBars.BarButtonItem bbiReportOption;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.SimpleButton sbtnBusinessFlow;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
		private DevExpress.XtraEditors.SimpleButton simpleButtonView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelShowGrid;
		private DevExpress.XtraBars.BarButtonItem barBtnDocStyleReportControl;

		#endregion
		
		/// <summary>
		/// The order of steps matters. Controls must exist before the grid, buttons and controller
		/// are set up. The grid must be initialized before InitCommandFormController hands its
		/// GridView to the controller. RefreshDesignReport runs once directly to set the first
		/// visibility, and then again through the access-right listener whenever rights change.
		/// </summary>
		public FormSalesOrderCmd(DBSetting dbSetting)
		{
			// The profiler starts before InitializeComponent, so its measurement includes building
			// the controls.
			myProfiler = new Profiler("Sales Order", GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
			myProfiler.Start();

			InitializeComponent();
			
			this.AfterInitializeComponent();
			
			myScriptObject = ScriptManager.CreateObject(dbSetting, "SalesOrderCommandForm");

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			mySalesOrderCmd = SalesOrderCommand.Create(dbSetting);
			mySalesOrderListingReport = SalesOrderListingReport.Create(dbSetting);
			
			// The delegate is stored in the field within the same expression so FormClosed can
			// unsubscribe it; without the Remove there, the static registry would keep calling
			// into a closed form.
			SalesOrderCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			// Overrides the designer setting, which turns the tick column on, so this listing
			// shows no tick column.
			salesOrderGrid1.ShowTickColumn = false;
			salesOrderGrid1.Initialize(dbSetting);
			printButton1.ReportType = "Sales Order Document";
			printButton1.SetDBSetting(myDBSetting);
			previewButton1.ReportType = "Sales Order Document";
			previewButton1.SetDBSetting(myDBSetting);

			InitCommandFormController(barManager1);
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Sales_Order.htm");
			// Logs, under document type SO with zero keys, that the current login user opened the
			// listing window.
			Activity.Log(myDBSetting, "SO", 0, 0, Localizer.GetString(SalesOrderString.OpenedSalesOrderListWindow, myUserAuthentication.LoginUserID), "");
		}
		/// <summary>
		/// Opens FormSalesOrderEntry on its own ThreadForm, identified by its assembly-qualified
		/// name. The order's runtime type is passed as the constructor signature, so the entry
		/// form's constructor that takes that type is the one used.
		/// </summary>
		public static void StartEntryForm(SalesOrder salesOrder)
		{
			ThreadForm form = new ThreadForm(typeof(FormSalesOrderEntry).AssemblyQualifiedName, new Type[] { salesOrder.GetType() }, new object[] { salesOrder });
			form.Show();
		}

		/// <summary>
		/// Static entry point. It returns without a message of its own when the access check fails.
		/// Unlike the other static entry points, it catches every exception type, not only
		/// AppException.
		/// </summary>
		public static void NewDocument(DBSetting dbSetting)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_NEW", true))
				return;
			try
			{
				StartEntryForm(SalesOrderCommand.Create(dbSetting).AddNew());
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// The access check sits inside the try, so an AppException from it is shown as a message.
		/// A null result from View means the key matched no order, and the message then has no
		/// owner window.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, long docKey)
		{
			try
			{
				if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_VIEW", true))
					return;
				SalesOrder salesOrder = SalesOrderCommand.Create(dbSetting).View(docKey);
				if (salesOrder == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{		
					StartEntryForm(salesOrder);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// Looks up the DocKey for a DocNo. A null scalar means no SO row has that number. The
		/// unboxing cast works only when the database returns the key boxed as a long.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, string docNo)
		{
			object value = dbSetting.ExecuteScalar("SELECT DocKey FROM SO WHERE DocNo=?", docNo);
			if ( value == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(SalesOrderStringId.ErrorMessage_UnableToViewSO, docNo));
			}
			else
			{
				long docKey = (long) value;
				ViewDocument(dbSetting, docKey);
			}
		}
		
		
		
		/// <summary>
		/// Static edit runs checks in this order: the edit right; then, if printed-document rights
		/// are enabled and the print count is above zero, the printed-edit right; then load for
		/// edit; then the transferred-document rule; and only then the entry form. Any failed check
		/// returns silently, since the check itself shows any prompt.
		/// </summary>
		public static void EditDocument(DBSetting dbSetting, long docKey)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_EDIT", true))
				return;
			try
			{
				if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					DocumentHelper.GetDocumentPrintCount(dbSetting, "SO", docKey) > 0 &&
					!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EDIT", Localizer.GetString(BaseStringId.Edit_printed_document)))
				{
					return;
				}

				SalesOrder salesOrder = SalesOrderCommand.Create(dbSetting).Edit(docKey);
				if (salesOrder == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
                    if (salesOrder.ToDocType.ToString().Length > 0)
					{
						if (SystemOptionPolicy.GetOrCreate(dbSetting).SalesOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
						{
							if(!SystemOptionPolicy.GetOrCreate(dbSetting).SalesOrderSystemOptionPolicy.CanEditTransferredDocuments)
							{
								AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.Cannot_edit_transferred_document));
								return;
							}
						}
						else
						{
							if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.Cannot_edit_transferred_document)))
								return;
						}
					}
					StartEntryForm(salesOrder);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Same DocNo-to-DocKey lookup as the view overload, with the edit-specific error text when
		/// no row is found.
		/// </summary>
		public static void EditDocument(DBSetting dbSetting, string docNo)
		{
			object value = dbSetting.ExecuteScalar("SELECT DocKey FROM SO WHERE DocNo=?", docNo);
			if (value == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(SalesOrderStringId.ErrorMessage_UnableToEditSO, docNo));
			}
			else
			{
				long docKey = (long) value;
				EditDocument(dbSetting, docKey);
			}
		}

		/// <summary>
		/// Uses the application-wide DBSetting, not one passed in. When isFromBF is true it starts
		/// the business flow for the key directly, with no view access check. Otherwise it behaves
		/// like the static ViewDocument.
		/// </summary>
		public static void CallFromNotification(long docKey, bool isFromBF)
		{
			SalesOrderCommand salesOrderCommand = SalesOrderCommand.Create(CYDETOR.TelroNex.Application.DBSetting);
			if (isFromBF)
			{
				salesOrderCommand.StartBusinessFlow(docKey);
			}
			else
			{
				if (!UserAuthentication.GetOrCreate(salesOrderCommand.DBSetting).AccessRight.IsAccessible("INV_SALES_SO_VIEW", true))
					return;
				try
				{
					SalesOrder salesOrder = salesOrderCommand.View(docKey);
                    if (salesOrder == null)
                    {
                        AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
                    }
                    else
                    {
                        StartEntryForm(salesOrder);
                    }
				}
				catch (AppException ex)
				{
                    AppMessage.ShowErrorMessage(ex.Message);
				}
			}
		}

		/// <summary>
		/// Static print needs the print right, plus the printed-print right for orders already
		/// printed. If no SO row has the key, the DocNo lookup returns null and nothing is printed,
		/// with no message. The report title comes from the stored DocNo. No print script hook runs
		/// on this path.
		/// </summary>
		public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PRINT", true))
				return;
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(dbSetting, "SO", docKey) > 0 &&
				!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PRINT", Localizer.GetString(BaseStringId.Print_printed_document)))
			{
				return;
			}
			try
			{
				SalesOrderListingReport salesOrderListingReport = 
					SalesOrderListingReport.Create(dbSetting);
				object docNoObj = dbSetting.ExecuteScalar("SELECT DocNo FROM SO WHERE DocKey=?", docKey);
				if (docNoObj != null)
				{
					ReportInfo reportInfo = new ReportInfo(
						Localizer.GetString(SalesOrderString.SalesOrder, docNoObj.ToString()),
						"INV_SALES_SO_DOC_REPORT_PRINT",
						"INV_SALES_SO_DOC_REPORT_EXPORT",
						"");
					reportInfo.DocType = "SO";
					reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "SO";
					ReportTool.PrintReport("Sales Order Document",
						salesOrderListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, salesOrderListingReport.GetBasicReportOption(), reportInfo);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Resolves DocNo to DocKey before printing; an unknown number shows the print-specific
		/// error and stops.
		/// </summary>
		public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
			object value = dbSetting.ExecuteScalar("SELECT DocKey FROM SO WHERE DocNo=?", docNo);
			if (value == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(SalesOrderStringId.ErrorMessage_UnableToPrintSO, docNo));
			}
			else
			{
				long docKey = (long) value;
				PrintDocument(dbSetting, docKey, useDefaultReport);
			}
		}

		/// <summary>
		/// Static preview follows the same checks as static print, using the preview rights
		/// instead, and also attaches email and fax info for the key. It hooks no CheckBefore
		/// events and runs no script, unlike the instance preview.
		/// </summary>
		public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PREVIEW", true))
				return;
			if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(dbSetting, "SO", docKey) > 0 &&
				!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.Preview_printed_document)))
			{
				return;
			}
			try
			{
				SalesOrderListingReport salesOrderListingReport = 
					SalesOrderListingReport.Create(dbSetting);
				object docNoObj = dbSetting.ExecuteScalar("SELECT DocNo FROM SO WHERE DocKey=?", docKey);
				if (docNoObj != null)
				{
					ReportInfo reportInfo = new ReportInfo(
						Localizer.GetString(SalesOrderString.SalesOrder, docNoObj.ToString()),
						"INV_SALES_SO_DOC_REPORT_PRINT",
						"INV_SALES_SO_DOC_REPORT_EXPORT",
						"");
					reportInfo.DocType = "SO";
					reportInfo.DocKey = docKey;
					reportInfo.UpdatePrintCountTableName = "SO";
					reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "SO", true, dbSetting);
					ReportTool.PreviewReport("Sales Order Document", 
						salesOrderListingReport.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, salesOrderListingReport.GetBasicReportOption(), reportInfo);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		/// <summary>
		/// Resolves DocNo to DocKey before previewing; an unknown number shows the preview-specific
		/// error and stops.
		/// </summary>
		public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
			object value = dbSetting.ExecuteScalar("SELECT DocKey FROM SO WHERE DocNo=?", docNo);
			if (value == null)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(SalesOrderStringId.ErrorMessage_UnableToPreviewSO, docNo));
			}
			else
			{
				long docKey = (long) value;
				PreviewDocument(dbSetting, docKey, useDefaultReport);
			}
		}

		/// <summary>
		/// Loads an unsaved order kept under the given key with LoadFromKIVFolder. If loading
		/// throws AppException, the message is shown and that temp document is deleted, so it
		/// cannot be opened again.
		/// </summary>
		public static void EditTempDocument(DBSetting dbSetting, long docKey)
		{
			try
			{
				SalesOrder salesOrder = (SalesOrder)SalesOrderCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
				if (salesOrder == null)
				{
					AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{		
					StartEntryForm(salesOrder);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				TempDocument.Delete(dbSetting, docKey);
			}
		}
		
		#region CommandFormController Related Methods
		
		/// <summary>
		/// Hands the form's actions and controls to the controller. The controller then decides
		/// when each MethodInvoker runs, for example when lblNew, simpleButtonEdit or printButton1
		/// is used.
		/// </summary>
		private void InitCommandFormController(BarManager mainMenu)
		{			
			//create controller
			myCommandFormController = new CommandFormController(myDBSetting, this, mainMenu);
						
			//assign events
			myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
			myCommandFormController.EditDocumentEvent =	new MethodInvoker(EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);			
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);			
			myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);			
			myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);			
			myCommandFormController.FindEvent = new MethodInvoker(Find);						
			myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
			myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);

			//set show all event
			myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);

			//set controls
			myCommandFormController.SetNewControl(lblNew);
			myCommandFormController.SetFindControl(lblFind);
			myCommandFormController.SetPrintControl(lblPrint);
			myCommandFormController.SetShowAllControl(labelShowGrid);
			myCommandFormController.SetMainGridView(salesOrderGrid1.GridView);
			myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
			myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
			myCommandFormController.SetViewDocumentControl(simpleButtonView);
			myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
			myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
			myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
			
			// Only the four command-panel labels get hot-tracking; the grid buttons are left out.
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[]{lblNew, lblFind, lblPrint, labelShowGrid});
		}

		#endregion

		#region Document and Record Action

		/// <summary>
		/// Instance version of new: the access prompt and any AppException message are owned by
		/// this form. A failed AddNew leaves salesOrder null, so no entry form opens.
		/// </summary>
		private void NewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_NEW", this))
				return;
			SalesOrder salesOrder;
			try
			{
				salesOrder = mySalesOrderCmd.AddNew();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				salesOrder = null;
			}
			
			if (salesOrder != null)
			{
				StartEntryForm(salesOrder);
			}
		}
		
		/// <summary>
		/// Reads the focused grid row through GetSelectedDocKey, which returns -1 and may show a
		/// message when nothing is selected. The printed-edit check then runs on that key, and Edit
		/// is called only for keys above -1.
		/// </summary>
		private void EditDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT", this))
				return;
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Edit_printed_document)))
			{
				return;
			}
			if (docKey > -1)
			{
				Edit(docKey);
			}
		}
				
		/// <summary>
		/// Views the focused order. With no valid selection, GetSelectedDocKey has already informed
		/// the user and nothing else happens.
		/// </summary>
		private void ViewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_VIEW", this))
				return;
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				View(docKey);
			}
		}
				
		/// <summary>
		/// EndEdit commits any pending grid edit before the focused row is read. After the user
		/// confirms and Delete succeeds, the row is found by its primary key and marked deleted in
		/// myCmdDataTable, so the grid drops it without a reload. Rows.Find requires that table to
		/// have a primary key.
		/// </summary>
		private void DeleteDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DELETE", this))
				return;
			salesOrderGrid1.EndEdit();
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0 &&
					!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Delete_printed_document)))
				{
					return;
				}
				if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(SalesOrderStringId.ConfirmMessage_DeleteSalesOrder, docNo)))
				{
					if (Delete(docKey))
					{
						DataRow row = myCmdDataTable.Rows.Find(docKey);
						if (row != null)
						{
							row.Delete();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Instance preview. After the access checks it builds a ReportInfo with CheckBeforePrint
		/// and CheckBeforeExport hooked in, then lets the BeforePreviewDocument script change the
		/// args. The args are stored in reportInfo.Tag so the two check handlers can read
		/// AllowPrint and AllowExport later from the preview window. The report is shown only when
		/// the script leaves AllowPreview true.
		/// </summary>
		private void PreviewDocument(bool defaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PREVIEW", this))
					return;
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0 &&
					!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Preview_printed_document)))
				{
					return;
				}
				ReportInfo reportInfo = new ReportInfo(
					Localizer.GetString(SalesOrderString.SalesOrder, docNo),
					"INV_SALES_SO_DOC_REPORT_PRINT",
					"INV_SALES_SO_DOC_REPORT_EXPORT", 
					"");
				reportInfo.DocType = "SO";
				reportInfo.DocKey = docKey; 
				reportInfo.UpdatePrintCountTableName = "SO";
				reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "SO", true, myDBSetting);
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
				BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
				myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
				reportInfo.Tag = beforePreviewDocumentEventArgs;
				if (beforePreviewDocumentEventArgs.AllowPreview)
				{
					ReportTool.PreviewReport("Sales Order Document", 
						mySalesOrderListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, false, mySalesOrderListingReport.GetBasicReportOption(), reportInfo);
				}
			}

		}

		/// <summary>
		/// Print from the preview window passes only if all three tests pass, in this order:
		/// AllowPrint set by the preview script, then the BeforePrintDocument script, then the
		/// printed-print right when the print count is above zero. Tag must hold
		/// BeforePreviewDocumentEventArgs, which only the instance PreviewDocument sets.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
			if (!RunBeforePrintScript(reportInfo))
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print_printed_document)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Builds new args each time, so a value set by an earlier script call never carries over;
		/// the script's AllowPrint is the result.
		/// </summary>
		private bool RunBeforePrintScript(ReportInfo reportInfo)
		{
			BeforePrintDocumentEventArgs beforePrintDocumentEventArgs = new BeforePrintDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePrintDocument", new Type[] { beforePrintDocumentEventArgs.GetType() }, new object[] { beforePrintDocumentEventArgs });
			return beforePrintDocumentEventArgs.AllowPrint;
		}

		/// <summary>
		/// Export from preview needs AllowExport from the preview script and, for printed orders
		/// when the option is on, the printed-export right. No export script is run.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", reportInfo.DocKey) > 0 &&
				!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Export_printed_document)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Direct print from the listing. It applies the same right checks as preview and runs only
		/// the BeforePrintDocument script, which can cancel. No preview script runs here and no
		/// CheckBefore events are attached.
		/// </summary>
		private void PrintDocument(bool defaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PRINT", this))
					return;
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0 &&
					!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print_printed_document)))
				{
					return;
				}
				ReportInfo reportInfo = new ReportInfo(
					Localizer.GetString(SalesOrderString.SalesOrder, docNo), 
					"INV_SALES_SO_DOC_REPORT_PRINT",
					"INV_SALES_SO_DOC_REPORT_EXPORT",
					"");
				reportInfo.DocType = "SO";
				reportInfo.DocKey = docKey;
				reportInfo.UpdatePrintCountTableName = "SO";
				if (!RunBeforePrintScript(reportInfo))
					return;
				ReportTool.PrintReport("Sales Order Document", 
					mySalesOrderListingReport.GetReportDataSource(docKey), myDBSetting, defaultReport, mySalesOrderListingReport.GetBasicReportOption(), reportInfo);
			}

		}
		
		/// <summary>
		/// Reloads with the current column mode, so a grid switched to all columns stays that way.
		/// </summary>
		private void RefreshGrid()
		{
			SetupDataSource(myLoadAllColumns);
		}
		
		/// <summary>
		/// The selected index maps to the four listing reports in the order of the captions passed
		/// in; any other returned value prints nothing.
		/// </summary>
		private void GeneralPrint()
		{
			
			int reportType = FormSelectListingReportType.SelectListingReportType(new string[]{
					Localizer.GetString(SalesOrderStringId.Code_BatchPrintSalesOrder_PrintSalesOrderListing),
					Localizer.GetString(SalesOrderStringId.Code_PrintSalesOrderDetailListing), 
					Localizer.GetString(SalesOrderStringId.Code_PrintOutstandingSalesOrderListing),
					Localizer.GetString(SalesOrderStringId.Code_PrintOutstandingSalesOrderDetailListing)});
			
		    if (reportType == 0)
			{
				CommandCenter.PrintSOListing();
			}
			else if (reportType == 1)
			{
				CommandCenter.PrintSODetailListing();
			}
			else if (reportType == 2)
			{
				CommandCenter.PrintOutstandingSO();
			}
			else if (reportType == 3)
			{
				CommandCenter.PrintOutstandingSODetail();
			}
	
		}
	
		#endregion
		
		#region Other Method
		
		/// <summary>
		/// Loads data only the first time the grid panel is shown. Hiding and showing it again
		/// reuses myCmdDataTable, and RefreshGrid is the way to reload.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
			if (panelGrid.Visible && myCmdDataTable == null)
			{
				SetupDataSource(myLoadAllColumns);		
			}
		}
		
		/// <summary>
		/// A negative FocusedRowHandle, which means no row or a group row in the grid, shows "not
		/// selected" and returns -1. A non-negative handle without a data row returns -1 with no
		/// message. When the loaded columns leave out DocNo, docNo becomes a label built from
		/// DocKey, for example "(Internal DocKey=42)", for use in titles and confirmations.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (salesOrderGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = salesOrderGrid1.GetFocusedDataRow();
				if (row != null)
				{
					if (row.Table.Columns.Contains("DocNo"))
					{
						docNo = row["DocNo"].ToString();
					}
					else
					{
						docNo = "(Internal DocKey=" + row["DocKey"].ToString() + ")";
					}
					// The key is read as a 64-bit value, like the DocKey column.
					return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				}
				return -1L;
		    }
			AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotSelected));
			return -1L;
		}
		/// <summary>
		/// Applies an order saved or deleted elsewhere to the grid table without reloading it. It
		/// does nothing when the grid has no table or the table has no primary key, because
		/// Rows.Find needs one. The key is read from the first row of the Master table. For
		/// example, Master columns DocKey, DocNo and Total against grid columns DocKey, DocNo and
		/// DocDate copy DocKey and DocNo only.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable gridDataTable = (DataTable)salesOrderGrid1.DataSource;
			if (gridDataTable == null || gridDataTable.PrimaryKey.Length == 0)
				return;
			DataTable masterDataTable = ds.Tables["Master"];
			long docKey = CYDETOR.Data.Convert.ToInt64(masterDataTable.Rows[0]["DocKey"]);
			DataRow gridDataRow = gridDataTable.Rows.Find(docKey);
			// Add-or-update copies only the columns whose names exist in both tables; grid columns
			// absent from Master keep their values, or stay empty in a new row. A new row is still
			// Detached after EndEdit, which is how the code tells that it must be added.
			if (action == AsyncDataSetUpdateAction.AddOrUpdate)
			{
				if (gridDataRow == null)
				{
					gridDataRow = gridDataTable.NewRow();
				}
				foreach (DataColumn gridColumn in gridDataRow.Table.Columns)
				{
					int idx = masterDataTable.Columns.IndexOf(gridColumn.ColumnName);
					if (idx >= 0)
					{
						gridDataRow[gridColumn] = masterDataTable.Rows[0][idx];
					}
				}
				gridDataRow.EndEdit();
				if (gridDataRow.RowState == DataRowState.Detached)
				{
					gridDataTable.Rows.Add(gridDataRow);
				}
				// Refreshes the transfer information for just this key in the grid table, after
				// the row holds its new values.
				mySalesOrderCmd.GenerateTransferFromForOneDocument(gridDataTable, docKey);
				// Row indexes here are grid view positions, so the first visible row with the key
				// gets focus. The branch returns before AcceptChanges, which only the delete
				// branch reaches.
				for (int i = 0; i < salesOrderGrid1.GridView.RowCount; i ++)
				{
					DataRow row = salesOrderGrid1.GridView.GetDataRow(i);
					if (row != null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
					{
						salesOrderGrid1.GridView.FocusedRowHandle = i;
						return;
					}
				}
				return;
			}
			else
			{
				// On delete, Delete followed by AcceptChanges removes the row from the table
				// entirely rather than leaving it marked deleted.
				if (gridDataRow != null)
				{
					gridDataRow.Delete();
				}
			}
			gridDataTable.AcceptChanges();
		}

		#endregion
		
		#region Design Report
		/// <summary>
		/// A single access right drives all five design menu items together. Report options and the
		/// document report control item are not affected. Listed as an access-right listener in the
		/// constructor.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			//check the view report
			bool isShowDesignReport = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW"); 
			bbiDesignDocStyle.Visibility = isShowDesignReport.ToBarItemVisibility();
			bbiDesignList.Visibility = isShowDesignReport.ToBarItemVisibility();
			bbiDesignDetailList.Visibility = isShowDesignReport.ToBarItemVisibility();
			bbiDesignOutstandingList.Visibility = isShowDesignReport.ToBarItemVisibility();
			bbiDesignDetailOutstanding.Visibility = isShowDesignReport.ToBarItemVisibility();
		}
		
		/// <summary>
		/// Triggered by the grid's ReloadAllColumnsEvent; setting the flag first makes later
		/// refreshes load all columns too.
		/// </summary>
		private void ReloadAllColumns(Object sender, EventArgs e)
		{
			myLoadAllColumns = true;
			SetupDataSource(true);		
		}
		
		/// <summary>
		/// Gets its SQL column list from the grid, so the loaded columns always match what the grid
		/// asks for. GenerateMonthYear runs on DocDate before binding. If an AppException is shown,
		/// myCmdDataTable keeps its previous value, which may be null, and OnFormLoadData still
		/// runs with that table.
		/// </summary>
		private void SetupDataSource(bool isLoadAllColumn)
		{
			try
			{
				string sqlColumnList = salesOrderGrid1.BuildSQLColumnList(isLoadAllColumn);
				myCmdDataTable = mySalesOrderCmd.LoadAllMasterData(sqlColumnList, false);
				CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
				salesOrderGrid1.DataSource = myCmdDataTable;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myCmdDataTable);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
		}
		private void DesignDocumentStyleReport()
		{
			ReportTool.DesignReport("Sales Order Document", myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
			ReportTool.DesignReport("Sales Order Listing", myDBSetting);
		}

		private void DesignOutStandingDocumentListingStyleReport()
		{
			ReportTool.DesignReport("Outstanding Sales Order", myDBSetting);
		}

		private void DesignOutStandingDocumentDetailListingStyleReport()
		{
			ReportTool.DesignReport("Detail Outstanding Sales Order", myDBSetting);
		}

		private void DesignDetailListingReport()
		{
			ReportTool.DesignReport("Sales Order Detail Listing", myDBSetting);
		}
		
		/// <summary>
		/// The report options are saved after the dialog closes, whichever way it closes.
		/// </summary>
		private void ReportOption()
		{
			FormBasicReportOption.ShowReportOption(mySalesOrderCmd.ReportOption);
			mySalesOrderCmd.SaveReportOption();
		}
		#endregion
		
		#region Private method
		/// <summary>
		/// The find dialog is modal and owned by this form, and using disposes it once it closes.
		/// </summary>
		private void Find()
		{
			using(FormSalesOrderFind findForm = new FormSalesOrderFind(mySalesOrderCmd))
			{
				findForm.ShowDialog(this);
			}
		}
		/// <summary>
		/// Same transferred-document rule as the static EditDocument, with messages owned by this
		/// form. The access rights for editing and printed editing are checked by the caller,
		/// EditDocument.
		/// </summary>
		private void Edit(long dockey)
		{
			try
			{
				SalesOrder salesOrder = mySalesOrderCmd.Edit(dockey);
				if (salesOrder == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{
                    if (salesOrder.ToDocType.ToString().Length > 0)
					{
						if (SystemOptionPolicy.GetOrCreate(myDBSetting).SalesOrderSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
						{
							if(!SystemOptionPolicy.GetOrCreate(myDBSetting).SalesOrderSystemOptionPolicy.CanEditTransferredDocuments)
							{
								AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.Cannot_edit_transferred_document));
								return;
							}
						}
						else
						{
							if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.Cannot_edit_transferred_document)))
								return;
						}
					}
					StartEntryForm(salesOrder);
				}
			}
			catch (AppException se)
			{
				AppMessage.ShowErrorMessage(this, se.Message);
			}
		}
		
		/// <summary>
		/// Opens the order read-only. A null result means the key no longer exists, for example
		/// after someone else deleted it.
		/// </summary>
		private void View(long dockey)
		{
			try
			{
				SalesOrder salesOrder = mySalesOrderCmd.View(dockey);
				if (salesOrder == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_RecordDoesNotExist));
				}
				else
				{		
					StartEntryForm(salesOrder);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		/// <summary>
		/// Returns true only when the command's Delete did not throw. A DBConcurrencyException gets
		/// a general "operation aborted" message instead of its own text, and the caller then
		/// leaves the grid row in place.
		/// </summary>
		private bool Delete(long docKey)
		{
			bool isDeletedSuccessfully = false;
			try
			{
				mySalesOrderCmd.Delete(docKey);
				AppMessage.ShowMessage(this, Localizer.GetString(SalesOrderStringId.ShowMessage_DeletedSuccessfully));
				isDeletedSuccessfully = true;
			}
			catch (DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(SalesOrderStringId.ErrorMessage_OperationAborted));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			return isDeletedSuccessfully;
		}
	
		/// <summary>
		/// Loads the per-user startup setting under the same key that the load-option dialog saves
		/// to, or uses a new default when none is stored. Setting the checkbox from the registry
		/// raises CheckedChanged only when the value changes, and that handler writes it back.
		/// OnFormInitialize runs before ShowAll so scripts see the controls before any data is
		/// loaded.
		/// </summary>
		private void FormSalesOrderCmd_Load(object sender, EventArgs e)
		{
			//Default commandformstartupsetting
			mySalesOrderCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting("SO" + "LoadDataOption.Setting");
			if (mySalesOrderCmd.CmdFormStartupSetting == null)
				mySalesOrderCmd.CmdFormStartupSetting = new CmdFormStartupSetting();

			bool isShowAll = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.SalesOrderCommandFormStartupID());
			chkEdtShowAtStartup.Checked = isShowAll;
			FormInitialize();

			myCommandFormController.ShowAll(isShowAll);
			sbtnBusinessFlow.Visible = new CYDETOR.TelroNex.Controller.FunctionVisibility.BusinessFlow(myDBSetting).IsSalesOrderProcessingVisible();

			// Stopping here closes the timing that started in the constructor.
			myProfiler.Stop(Localizer.GetString(SalesOrderStringId.Code_OpenMainListingWindow));
		}

		/// <summary>
		/// Lets scripts adjust the form once, during Load, through the FormInitializeEventArgs
		/// accessors.
		/// </summary>
		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}
		private void bbiDocStyleDesign_ItemClick(object sender, ItemClickEventArgs e)
		{
			DesignDocumentStyleReport();
		}
		
		private void bbiDesignList_ItemClick(object sender, ItemClickEventArgs e)
		{
			DesignDocumentListingStyleReport();
		}

		private void bbiDesignDetailList_ItemClick(object sender, ItemClickEventArgs e)
		{
			DesignDetailListingReport();
		}
		
		private void bbiDesignOutstanding_ItemClick(object sender, ItemClickEventArgs e)
		{
			DesignOutStandingDocumentListingStyleReport();
		}
		
		private void bbiDesignDetailOutstanding_ItemClick(object sender, ItemClickEventArgs e)
		{
			DesignOutStandingDocumentDetailListingStyleReport();
		}
		
		private void bbiReportOption_ItemClick(object sender, ItemClickEventArgs e)
		{
			ReportOption();
		}

		/// <summary>
		/// Saves the checkbox state at once as the show-at-startup registry value that Load reads
		/// next time.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			RegistryID.CommandFormStartupID.SalesOrderCommandFormStartupID id = new RegistryID.CommandFormStartupID.SalesOrderCommandFormStartupID();
			id.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(id);
		}

		/// <summary>
		/// Starts the business flow for the focused order. No access check is made here; -1 means
		/// GetSelectedDocKey found no usable row.
		/// </summary>
		private void sbtnBusinessFlow_Click(object sender, EventArgs e)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey != -1)
			{
				mySalesOrderCmd.StartBusinessFlow(docKey);
			}
		}

		/// <summary>
		/// Unbinds the grid before clearing and disposing its table, so the grid never shows a
		/// disposed source. It unsubscribes from DataSetUpdate and cleans up the controller.
		/// OnFormClosed runs last, after mySalesOrderCmd is set to null, so the script sees Command
		/// return null.
		/// </summary>
		private void FormSalesOrderCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (myCmdDataTable != null)
			{
				salesOrderGrid1.DataSource = null;
				myCmdDataTable.Clear();
				myCmdDataTable.Dispose();			
				myCmdDataTable = null;
			}
			mySalesOrderCmd = null;

			if (myUpdateDataSetDelegate != null)
			{
				SalesOrderCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}

			if (myCommandFormController != null)
			{
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}

			FormClosedEventArgs args = new FormClosedEventArgs(this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Opens the load-data option dialog under the same setting key used in Load. Only on OK
		/// does it apply the chosen startup setting and reload, keeping the current column mode.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (FormLoadDataOption form = new FormLoadDataOption("SO" + "LoadDataOption.Setting"))
			{
				form.ShowDialog();
				if (form.DialogResult == DialogResult.OK)
				{
					mySalesOrderCmd.CmdFormStartupSetting = form.CmdFormStartupSetting;
					SetupDataSource(myLoadAllColumns);
				}
			}

		}


		#endregion

		/// <summary>
		/// Draws the command-form text in the grid group panel for document type SO.
		/// </summary>
		private void salesOrderGrid1_DrawGroupPanelEvent(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "SO", myDBSetting);
		}

		/// <summary>
		/// Modal dialog for the SO document report control settings, disposed by using.
		/// </summary>
		private void barBtnDocStyleReportControl_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (FormDocumentReportControlSetting form = new FormDocumentReportControlSetting(myDBSetting, "SO"))
			{
				form.ShowDialog();
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer's component container, which owns barManager1, before the base
		/// form.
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
		/// Designer layout. It also wires the grid reload and group-panel events, the checkbox, the
		/// business flow button, the menu items, Load and FormClosed. barSubItem1 holds the five
		/// design items, report options and report control; barSubItem2 holds the load-data option
		/// item. Item ids run from 0 to 10, which fits MaxItemId 11.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesOrderCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.salesOrderGrid1 = new SalesOrderGrid();
			this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
			this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnBusinessFlow = new DevExpress.XtraEditors.SimpleButton();
			this.panelCmd = new DevExpress.XtraEditors.PanelControl();
			this.label1 = new System.Windows.Forms.Label();
			this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
			this.labelShowGrid = new System.Windows.Forms.Label();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.bbiDesignDocStyle = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDesignList = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDesignDetailList = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDesignOutstandingList = new DevExpress.XtraBars.BarButtonItem();
			this.bbiDesignDetailOutstanding = new DevExpress.XtraBars.BarButtonItem();
			this.bbiReportOption = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDocStyleReportControl = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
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
			this.SuspendLayout();
			// 
			// panelGrid
			// 
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.printButton1);
			this.panelGrid.Controls.Add(this.previewButton1);
			this.panelGrid.Controls.Add(this.salesOrderGrid1);
			this.panelGrid.Controls.Add(this.simpleButtonEdit);
			this.panelGrid.Controls.Add(this.simpleButtonDelete);
			this.panelGrid.Controls.Add(this.simpleButtonRefresh);
			this.panelGrid.Controls.Add(this.simpleButtonView);
			this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
			this.panelGrid.Controls.Add(this.sbtnBusinessFlow);
			this.panelGrid.Name = "panelGrid";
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
			// salesOrderGrid1
			// 
			resources.ApplyResources(this.salesOrderGrid1, "salesOrderGrid1");
			this.salesOrderGrid1.Name = "salesOrderGrid1";
			this.salesOrderGrid1.ShowTickColumn = true;
			this.salesOrderGrid1.TickColumnFieldName = "ToBeUpdate";
			this.salesOrderGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.salesOrderGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.salesOrderGrid1_DrawGroupPanelEvent);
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
			// sbtnBusinessFlow
			// 
			resources.ApplyResources(this.sbtnBusinessFlow, "sbtnBusinessFlow");
			this.sbtnBusinessFlow.Name = "sbtnBusinessFlow";
			this.sbtnBusinessFlow.Click += new System.EventHandler(this.sbtnBusinessFlow_Click);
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
			this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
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
				this.bbiDesignDocStyle,
				this.barButtonItem2,
				this.bbiDesignList,
				this.bbiDesignDetailList,
				this.bbiDesignOutstandingList,
				this.bbiDesignDetailOutstanding,
				this.bbiReportOption,
				this.barSubItem2,
				this.barButtonItem1,
				this.barBtnDocStyleReportControl});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 11;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDocStyle),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignList),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailList),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignOutstandingList, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiDesignDetailOutstanding),
				new DevExpress.XtraBars.LinkPersistInfo(this.bbiReportOption, true),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDocStyleReportControl)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// bbiDesignDocStyle
			// 
			resources.ApplyResources(this.bbiDesignDocStyle, "bbiDesignDocStyle");
			this.bbiDesignDocStyle.Id = 1;
			this.bbiDesignDocStyle.Name = "bbiDesignDocStyle";
			this.bbiDesignDocStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDocStyleDesign_ItemClick);
			// 
			// bbiDesignList
			// 
			resources.ApplyResources(this.bbiDesignList, "bbiDesignList");
			this.bbiDesignList.Id = 3;
			this.bbiDesignList.Name = "bbiDesignList";
			this.bbiDesignList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignList_ItemClick);
			// 
			// bbiDesignDetailList
			// 
			resources.ApplyResources(this.bbiDesignDetailList, "bbiDesignDetailList");
			this.bbiDesignDetailList.Id = 4;
			this.bbiDesignDetailList.Name = "bbiDesignDetailList";
			this.bbiDesignDetailList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailList_ItemClick);
			// 
			// bbiDesignOutstandingList
			// 
			resources.ApplyResources(this.bbiDesignOutstandingList, "bbiDesignOutstandingList");
			this.bbiDesignOutstandingList.Id = 5;
			this.bbiDesignOutstandingList.Name = "bbiDesignOutstandingList";
			this.bbiDesignOutstandingList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignOutstanding_ItemClick);
			// 
			// bbiDesignDetailOutstanding
			// 
			resources.ApplyResources(this.bbiDesignDetailOutstanding, "bbiDesignDetailOutstanding");
			this.bbiDesignDetailOutstanding.Id = 6;
			this.bbiDesignDetailOutstanding.Name = "bbiDesignDetailOutstanding";
			this.bbiDesignDetailOutstanding.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDesignDetailOutstanding_ItemClick);
			// 
			// bbiReportOption
			// 
			resources.ApplyResources(this.bbiReportOption, "bbiReportOption");
			this.bbiReportOption.Id = 7;
			this.bbiReportOption.Name = "bbiReportOption";
			this.bbiReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReportOption_ItemClick);
			// 
			// barBtnDocStyleReportControl
			// 
			resources.ApplyResources(this.barBtnDocStyleReportControl, "barBtnDocStyleReportControl");
			this.barBtnDocStyleReportControl.Id = 10;
			this.barBtnDocStyleReportControl.Name = "barBtnDocStyleReportControl";
			this.barBtnDocStyleReportControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
			// 
			// barSubItem2
			// 
			resources.ApplyResources(this.barSubItem2, "barSubItem2");
			this.barSubItem2.Id = 8;
			this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
			this.barSubItem2.MergeOrder = 1;
			this.barSubItem2.Name = "barSubItem2";
			// 
			// barButtonItem1
			// 
			resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
			this.barButtonItem1.Id = 9;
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
			// barButtonItem2
			// 
			resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
			this.barButtonItem2.Id = 2;
			this.barButtonItem2.Name = "barButtonItem2";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Sales_Order.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormSalesOrderCmd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.panelCmd);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormSalesOrderCmd";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormSalesOrderCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormSalesOrderCmd_Load);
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
			this.ResumeLayout(false);
		}

		#endregion
		
		#region Event Arguments
		
		/// <summary>
		/// Base for the script hook arguments. As a nested class it can read the form's private
		/// fields, and each property reads them at the time of access, not at construction, so
		/// values reflect the form's state when the script asks.
		/// </summary>
		public class FormEventArgs
		{
			private FormSalesOrderCmd myForm;

			public FormEventArgs(FormSalesOrderCmd form)
			{
				this.myForm = form;
			}

			public SalesOrderCommand Command
			{
				get { return myForm.mySalesOrderCmd; }
			}

			public BarManager BarManager
			{
				get { return myForm.barManager1; }
			}

			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get { return myForm.panelCmd;  }
			}

			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get { return myForm.panelGrid; }
			}

			
			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.salesOrderGrid1.GridControl; }
			}

			public FormSalesOrderCmd Form
			{
				get { return myForm; }
			}

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
			
		}
		
		/// <summary>
		/// Passed to OnFormInitialize during Load, before the grid is shown.
		/// </summary>
		public class FormInitializeEventArgs : FormSalesOrderCmd.FormEventArgs
		{
			public FormInitializeEventArgs(FormSalesOrderCmd form)
				:base(form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormClosed after cleanup; Command is null by then.
		/// </summary>
		public class FormClosedEventArgs : FormSalesOrderCmd.FormEventArgs
		{
			public FormClosedEventArgs(FormSalesOrderCmd form)
				:base(form)
			{
			}
		}
		

		/// <summary>
		/// Passed to OnFormLoadData after each load attempt, with the table the grid is bound to.
		/// </summary>
		public class FormLoadDataEventArgs : FormSalesOrderCmd.FormEventArgs
		{
			private DataTable myGridDataTable;

			/// <summary>
			/// gridDataTable can be null when the very first load failed.
			/// </summary>
			public FormLoadDataEventArgs(FormSalesOrderCmd form, DataTable gridDataTable)
				:base(form)
			{
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable
			{
				get { return myGridDataTable; }
			}
		}

		#endregion
	}
}
