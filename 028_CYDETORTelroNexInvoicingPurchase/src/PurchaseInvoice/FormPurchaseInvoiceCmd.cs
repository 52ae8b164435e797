/*
 * Runs the purchase invoice command window: a grid of invoice master rows, plus actions that open,
 * create, edit, delete, print, preview and find invoices through a PurchaseInvoiceCommand. The
 * constructor builds the command, the listing report and a DocumentCommandFormController, then
 * hands the controller a delegate for each action. The Load handler then reads the startup
 * settings and decides whether the grid is shown. SetupDataSource fills myCmdDataTable and binds
 * it to the grid. UpdateDataSet, registered with PurchaseInvoiceCommand.DataSetUpdate, patches
 * that table row by row. A script object gets hooks at initialize, data load, preview and close,
 * and FormClosed releases the table, the registration and the controller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;

using System.IO;
using CYDETOR.TelroNex.ARAP.APInvoice.Exceptions;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	[SingleInstanceThreadForm]
	public class FormPurchaseInvoiceCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Base argument passed to the script hooks. Each property reads the form's field at the
		/// moment it is called, so a script sees the form's current command, bar manager, panels,
		/// grid control and DBSetting rather than a snapshot.
		/// </summary>
		public class FormEventArgs
		{
			private FormPurchaseInvoiceCmd myForm;
			
			public FormEventArgs(FormPurchaseInvoiceCmd form)
			{
				myForm = form;
			}
			
			public PurchaseInvoiceCommand Command
			{
				get { return myForm.myPurchaseInvoiceCmd; }
			}
			
			public BarManager BarManager
			{
				get { return myForm.barManager1; }
			}
			
			public PanelControl PanelAction
			{
				get { return myForm.panelCmd; }
			}
			
			public PanelControl PanelGrid
			{
				get { return myForm.panelGrid; }
			}
			
			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.purchaseInvoiceGrid1.GridControl; }
			}
			
			public FormPurchaseInvoiceCmd Form
			{
				get { return myForm; }
			}
			
			public DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}
		}
		
		/// <summary>
		/// Argument for the script's OnFormInitialize method, built in FormInitialize.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormPurchaseInvoiceCmd form) : base(form)
			{
			}
		}
		
		/// <summary>
		/// Argument for the script's OnFormClosed method. Inside this class the short name refers
		/// to this nested type, which is why the FormClosed handler's own parameter spells out
		/// System.Windows.Forms.FormClosedEventArgs.
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormPurchaseInvoiceCmd form) : base(form)
			{
			}
		}

		/// <summary>
		/// Argument for the script's OnFormLoadData method. SetupDataSource passes myCmdDataTable
		/// even when loading failed, so GridDataTable can be the previous table, or null if no load
		/// has ever succeeded.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			private DataTable myGridDataTable;
			
			public FormLoadDataEventArgs(FormPurchaseInvoiceCmd form, DataTable gridDataTable) : base(form)
			{
				this.myGridDataTable = gridDataTable;
			}
			
			public DataTable GridDataTable
			{
				get { return myGridDataTable; }
			}
		}
		
		private DBSetting myDBSetting;
		private PurchaseInvoiceCommand myPurchaseInvoiceCmd;
		private PurchaseInvoiceListingReport myPurchaseInvoiceListingReport;
		/// <summary>
		/// Master rows bound to the grid. It stays null until the first SetupDataSource, and
		/// ShowAllRecords relies on that null to load lazily. FormClosed sets it back to null after
		/// disposing it.
		/// </summary>
		private DataTable myCmdDataTable;
		private DocumentCommandFormController myCommandFormController;
		/// <summary>
		/// Starts false and is set true only by ReloadAllColumns. It is never reset, so after one
		/// full reload every later refresh, load-option change and post-to-GL reload asks the grid
		/// for all columns.
		/// </summary>
		private bool myLoadAllColumns = false;
		/// <summary>
		/// The exact delegate instance is kept so that FormClosed can remove the same instance it
		/// registered in the constructor.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;

		/// <summary>
		/// Started in the constructor and stopped at the end of the Load handler, so it times the
		/// opening of the window.
		/// </summary>
		private CYDETOR.Misc.Profiler myProfiler;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		
		protected UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components = null;
		private PanelHeader panelHeader1;
		private PreviewButton previewButton1;
		private PrintButton printButton1;
		private PurchaseInvoiceGrid purchaseInvoiceGrid1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem2;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonEdit;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRefresh;
		private DevExpress.XtraEditors.SimpleButton simpleButtonView;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelShowGrid;
		
		#region Constructor
		public FormPurchaseInvoiceCmd(DBSetting dbSetting)
		{
			// The profiler log path comes from the general settings for this database.
			myProfiler = new CYDETOR.Misc.Profiler("Purchase Invoice", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
			myProfiler.Start();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// The script object is created after InitializeComponent. Its methods are later
			// invoked by name: OnFormInitialize, OnFormLoadData, BeforePreviewDocument and
			// OnFormClosed.
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "PurchaseInvoiceCommandForm");

			this.myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			
			myPurchaseInvoiceCmd = PurchaseInvoiceCommand.Create(dbSetting);
			// Hands the command the form-level handler it raises when a tax transaction change
			// needs the user's confirmation.
			myPurchaseInvoiceCmd.ConfirmChangeTaxTransFormEvent
				+= new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

			myPurchaseInvoiceListingReport = PurchaseInvoiceListingReport.Create(dbSetting);
			
			// The assignment inside the call stores the delegate in myUpdateDataSetDelegate.
			// FormClosed needs that same instance to unregister it.
			PurchaseInvoiceCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			
			// Overrides the designer's ShowTickColumn = true before the grid is initialized for
			// this database.
			this.purchaseInvoiceGrid1.ShowTickColumn = false;
			this.purchaseInvoiceGrid1.Initialize(dbSetting);
			
			// This report type string must match the one ReportTool receives in PrintDocument,
			// PreviewDocument and DesignDocumentStyleReport.
			printButton1.ReportType = "Purchase Invoice Document";
			printButton1.SetDBSetting(myDBSetting);
			previewButton1.ReportType = "Purchase Invoice Document";
			previewButton1.SetDBSetting(myDBSetting);

			//Command form controller
			InitCommandFormController(barManager1);

			// Uses the same help topic that the designer assigns to panelHeader1.HelpTopicId.
			Help.HelpProvider.SetHelpTopic(panelHeader1, "Purchase_Invoice.htm");
			// Records in the activity stream, under document type "PI", that the current login
			// user opened the list window.
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PI", 0, 0, Localizer.GetString(PurchaseInvoiceString.OpenedPurchaseInvoiceListWindow, myUserAuthentication.LoginUserID), "");
		}
		#endregion

		#region Initialize Controller
		/// <summary>
		/// enableAddNew is true only when this is not the express edition and either POS stock is
		/// disabled or purchase is enabled. For example, with express off, POS stock on and
		/// purchase off, New is disabled. GeneralPrint tests the exact opposite condition to
		/// restrict its listing choice.
		/// </summary>
		private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
		{
			bool enableAddNew;
			enableAddNew = !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
				&& (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable
				    || CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable);
			
			// Each action reaches this form only through these delegates. The controller decides
			// when to call them from menu items and the controls registered below.
			myCommandFormController = new DocumentCommandFormController(myDBSetting, this, mainMenu, enableAddNew);
			myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
			myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
			myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
			myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
			myCommandFormController.FindEvent = new MethodInvoker(Find);
			myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
			myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
			myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(this.ShowAllRecords);
			myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(DesignDocumentStyleReport);
			myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignDocumentListingStyleReport);
			myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(DesignDetailListingReport);
			myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);

			// Gives the controller the link labels, buttons and grid view that trigger the
			// delegates above.
			myCommandFormController.SetNewControl(lblNew);
			myCommandFormController.SetFindControl(lblFind);
			myCommandFormController.SetPrintControl(lblPrint);
			myCommandFormController.SetShowAllControl(labelShowGrid);
			myCommandFormController.SetMainGridView(purchaseInvoiceGrid1.GridView);
			myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton1);
			myCommandFormController.SetEditDocumentControl(this.simpleButtonEdit);
			myCommandFormController.SetViewDocumentControl(this.simpleButtonView);
			myCommandFormController.SetDeleteDocumentControl(this.simpleButtonDelete);
			myCommandFormController.SetPrintWithDefaultReportControl(this.printButton1);
			myCommandFormController.SetRefreshGridControl(this.simpleButtonRefresh);

			//Document Style Report Control
			DevExpress.XtraBars.BarButtonItem barButtonItem1 = myCommandFormController.AddBarButtonUnderReportMenu(false);
			// The local barButtonItem1 hides the designer field of the same name. These lines
			// configure only the new item added under the report menu, whose click opens the
			// document report control settings.
			barButtonItem1.Name = "barBtnDocStyleReportControl";
			barButtonItem1.Caption = Localizer.GetString(PurchaseInvoiceStringId.DocumentStyleReportControl);
			barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDocStyleReportControl_ItemClick);
			
			//Indicate these links are hottracked
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] {lblNew, lblFind, lblPrint, labelShowGrid});
		}
		#endregion
		
		/// <summary>
		/// Shared by the static and instance paths. It asks ThreadForm to build
		/// FormPurchaseInvoiceEntry by assembly-qualified name, using a constructor whose single
		/// parameter has the invoice's runtime type, and passes the invoice as the argument.
		/// </summary>
		public static void StartEntryForm(PurchaseInvoice purchaseInvoice)
		{
			ThreadForm threadFormCustomerInvoiceEntry = new ThreadForm(typeof(FormPurchaseInvoiceEntry).AssemblyQualifiedName,
				new Type[] { purchaseInvoice.GetType() }, new object[] { purchaseInvoice });
			threadFormCustomerInvoiceEntry.Show();
		}
		
		#region View/New/EditTempDocument

		/// <summary>
		/// Static entry point that needs no open command form. It checks the view right, creates
		/// its own command and opens the entry form. A null result is shown as a record-not-found
		/// message, and only AppException is caught.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PI_VIEW", true))
				return;
			try
			{
				PurchaseInvoice purchaseInvoice = PurchaseInvoiceCommand.Create(dbSetting).View(docKey);
				if (purchaseInvoice == null)
				{
					AppMessage.ShowMessage(null, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(purchaseInvoice);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		/// <summary>
		/// Static counterpart of the instance NewDocument. It checks the new-document right, then
		/// opens the entry form on a fresh invoice from a newly created command.
		/// </summary>
		public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PI_NEW", true))
				return;
			try
			{
				PurchaseInvoice purchaseInvoice = PurchaseInvoiceCommand.Create(dbSetting).AddNew();

				StartEntryForm(purchaseInvoice);

			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		/// <summary>
		/// Reopens a document kept in the KIV folder, with no access-right check. If loading throws
		/// InvalidDocStructureException, the temp document with this key is deleted after the error
		/// is shown. Any other AppException leaves it in place.
		/// </summary>
		public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			try
			{
				PurchaseInvoice purchaseInvoice = (PurchaseInvoice)PurchaseInvoiceCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
				if (purchaseInvoice == null)
				{
					AppMessage.ShowMessage(null, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
					return;
				}

				StartEntryForm(purchaseInvoice);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				if (ex is InvalidDocStructureException)
				{
					TempDocument.Delete(dbSetting, docKey);
				}
			}
		}
		#endregion

		#region New/Edit/View/Find/Delete Document

		/// <summary>
		/// If AddNew throws, the error is shown and purchaseInvoice stays null, so no entry form
		/// opens.
		/// </summary>
		private void NewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_NEW", this))
				return;
			CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.PurchaseInvoice purchaseInvoice = null;
			try
			{
                purchaseInvoice = (PurchaseInvoice)this.myPurchaseInvoiceCmd.AddNew();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			
			if (purchaseInvoice != null)
			{
				StartEntryForm(purchaseInvoice);
			}
		}

		private void EditDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT", this))
				return;
			// Negative row handles, such as grouping rows, are ignored silently here.
			// GetSelectedDocKey instead shows a "not selected" message.
			if (purchaseInvoiceGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow dataRow = this.purchaseInvoiceGrid1.GetFocusedDataRow();
				if (dataRow != null)
				{
					// The same printed-document rule guards delete, print, preview, export and
					// print-from-preview. When the policy is on and the document's print count is
					// above zero, a separate access right is also required.
					long dockey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
					//Check printed document access right
					if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
						&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", dockey) > 0
						&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EDIT", this,
							Localizer.GetString(BaseStringId.Printed_Document_Edit)))
					{
						return;
					}
					
					// Edit applies the transferred-document rules before opening the entry form.
					Edit(dockey);
				}
			}

		}


		private void ViewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_VIEW", this))
				return;
			if (purchaseInvoiceGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow dataRow = this.purchaseInvoiceGrid1.GetFocusedDataRow();
				if (dataRow != null)
				{
					long dockey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
					// View opens the document read-only through the command; no printed-document
					// rule applies to viewing.
					View(dockey);
				}
			}
		}
        /// <summary>
        /// Calls EndEdit first so that any pending edit in the grid is committed before the focused
        /// row's key is read.
        /// </summary>
        private void DeleteDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DELETE", this))
				return;
			this.purchaseInvoiceGrid1.EndEdit();
			string docNo = "";
			// docNo is filled for the confirmation text. It is left as "" when no row is focused,
			// but dockey is then -1 and nothing else happens.
			long dockey = GetSelectedDocKey(ref docNo);
			
			if (dockey > -1)
			{
				//Check printed document access right
				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", dockey) > 0
					&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_DELETE", this,
						Localizer.GetString(BaseStringId.Printed_Document_Delete)))
				{
					return;
				}

				if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_DeletePurchaseInvoice, docNo)))
				{
					try
					{
						// The local row is removed only after the command's delete succeeds.
						// Rows.Find needs DocKey to be the table's primary key. If the row is
						// absent, only the success message appears.
						myPurchaseInvoiceCmd.Delete(dockey);
						DataRow dataRow = myCmdDataTable.Rows.Find(dockey);
						if (dataRow != null)
							dataRow.Delete();
						
						AppMessage.ShowMessage(Localizer.GetString(PurchaseInvoiceStringId.ShowMessage_DeletedSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						// A DBConcurrencyException from the delete is reported as the document not
						// being found.
						AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_UnableToFindDocument));
					}
					catch (CYDETOR.TelroNex.ARAP.APInvoice.Exceptions.DeleteAPInvoiceException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
					catch (AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}

		}

		/// <summary>
		/// Unlike PreviewDocument, this path runs no script hook and attaches no CheckBefore
		/// handlers. The access rights are checked only after a row has been resolved.
		/// </summary>
		private void PrintDocument(bool defaultReport)
		{
            string docNo = "";
            long dockey = GetSelectedDocKey(ref docNo);

            if (dockey > -1)
            {
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PRINT", this))
					return;
				//Check printed document access right
				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", dockey) > 0
					&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", this,
						Localizer.GetString(BaseStringId.Printed_Document_Print)))
				{
					return;
				}
				// ReportInfo carries the print and export right IDs, plus the DocKey and the "PI"
				// table name used to update the print count.
				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, docNo),
					"INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "PI";
                reportInfo.DocKey = dockey;			
                reportInfo.UpdatePrintCountTableName = "PI";

                ReportTool.PrintReport("Purchase Invoice Document",
                    myPurchaseInvoiceListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport,
                    myPurchaseInvoiceListingReport.GetBasicReportOption(), reportInfo);
            }
		}
		
		/// <summary>
		/// Same gating as PrintDocument. It also attaches email and fax info and lets the script
		/// veto the preview, printing or exporting through BeforePreviewDocumentEventArgs.
		/// </summary>
		private void PreviewDocument(bool defaultReport)
		{
			string docNo = "";
			long dockey = GetSelectedDocKey(ref docNo);
			if (dockey > -1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PREVIEW", this))
					return;
				//Check printed document access right
				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", dockey) > 0
					&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PREVIEW", this,
						Localizer.GetString(BaseStringId.Printed_Document_Preview)))
				{
					return;
				}
				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, docNo),
					"INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "PI";
				reportInfo.DocKey = dockey;			
				reportInfo.UpdatePrintCountTableName = "PI";
				reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(dockey, "PI", false, myDBSetting);

				// These checks run when the user prints or exports from the preview, so the
				// printed-document rule is tested again at that moment.
				reportInfo.CheckBeforePrintEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

				BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
				// The script may clear AllowPreview, AllowPrint or AllowExport on eventArgs before
				// the preview opens.
				myScriptObject.RunMethod("BeforePreviewDocument",
					new Type[] { eventArgs.GetType() },
					new object[] { eventArgs }
				);
				// CheckBeforePrint and CheckBeforeExport cast Tag back to
				// BeforePreviewDocumentEventArgs, so Tag must be set here before the preview
				// opens.
				reportInfo.Tag = eventArgs;
				
				if (eventArgs.AllowPreview)
					ReportTool.PreviewReport("Purchase Invoice Document",
						myPurchaseInvoiceListingReport.GetReportDataSource(dockey), myDBSetting, defaultReport, false,
						myPurchaseInvoiceListingReport.GetBasicReportOption(), reportInfo);
			}
		}

		/// <summary>
		/// Returns false when the script disallowed printing. It also returns false when the
		/// printed-document rule applies and the user lacks the printed-print right. The print
		/// count is read fresh, so a document first printed inside this preview counts on the next
		/// attempt.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", this,
					Localizer.GetString(BaseStringId.Printed_Document_Print)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Mirror of CheckBeforePrint for export, using AllowExport and the printed-export right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;
			if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", reportInfo.DocKey) > 0
				&& !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EXPORT", this,
					Localizer.GetString(BaseStringId.Printed_Document_Export)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the find dialog modally on this form's command and disposes it when it closes.
		/// </summary>
		private void Find()
		{
			using (FormPurchaseInvoiceFind frm = new FormPurchaseInvoiceFind(myPurchaseInvoiceCmd))
			{
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Reloads with the current myLoadAllColumns, so a full-column reload stays full.
		/// </summary>
		private void RefreshGrid()
		{
			SetupDataSource(myLoadAllColumns);
		}
		
		/// <summary>
		/// Under the restricted licence combination, the complement of enableAddNew, only the
		/// summary listing is offered. Otherwise the user picks from a two-entry list where index 0
		/// prints the listing and 1 the detail listing. Any other returned value does nothing.
		/// </summary>
		private void GeneralPrint()
		{
			if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
				|| (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable
				&& !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable))
			{
				CommandCenter.PrintPIListing();
				return;
			}
			
			int reportType = FormSelectListingReportType.SelectListingReportType(new string[] {
				Localizer.GetString(PurchaseInvoiceStringId.Code_Batch_PrintPurchaseInvoiceListing),
				Localizer.GetString(PurchaseInvoiceStringId.Code_PrintPurchaseInvoiceDetailListing) });
			
			switch (reportType)
			{
				case 0:
					CommandCenter.PrintPIListing();
					break;
				case 1:
					CommandCenter.PrintPIDetailListing();
					break;
				default:
					break;
			}
		}
		
		/// <summary>
		/// Hiding the grid keeps the loaded table. Showing it loads data only the first time, while
		/// myCmdDataTable is still null.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
			if (panelGrid.Visible && myCmdDataTable == null)
			{
				SetupDataSource(myLoadAllColumns);
			}
		}
		#endregion

		#region Load Data to DataGrid
		/// <summary>
		/// The grid builds the SQL column list, the command loads the master rows, and a month-year
		/// value is derived from DocDate before binding. On AppException the previous table and
		/// binding remain, and OnFormLoadData still runs with that previous table.
		/// </summary>
		private void SetupDataSource(bool isLoadAllColumn)
		{
			try
			{
				string columnsString = purchaseInvoiceGrid1.BuildSQLColumnList(isLoadAllColumn);
				myCmdDataTable = myPurchaseInvoiceCmd.LoadAllMasterData(columnsString, false);

				CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");

				purchaseInvoiceGrid1.DataSource = myCmdDataTable;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}

			FormPurchaseInvoiceCmd.FormLoadDataEventArgs eventArgs = new FormPurchaseInvoiceCmd.FormLoadDataEventArgs(this, myCmdDataTable);
			this.myScriptObject.RunMethod("OnFormLoadData",
				new Type[] { eventArgs.GetType() },
				new object[] { eventArgs }
			);
		}
		#endregion
		
		#region Get docKey from selected row
		/// <summary>
		/// Returns the focused row's DocKey, or -1. When the DocNo column is not loaded, docNo
		/// falls back to a key label; for example, DocKey 15 gives "(Internal DocKey=15)". The
		/// message is shown only when no row is focused, not when the focused row yields no
		/// DataRow.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (purchaseInvoiceGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow dataRow = this.purchaseInvoiceGrid1.GetFocusedDataRow();
				if (dataRow != null)
				{
					if (dataRow.Table.Columns.Contains("DocNo"))
						docNo = dataRow["DocNo"].ToString();
					else
						docNo = "(Internal DocKey=" + dataRow["DocKey"].ToString() + ")";
					return CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
				}
				else
					return -1;
			}
			else
			{
				AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotSelected));
				return -1;
			}

		}
		#endregion

		#region Update UI with async update dataset
		/// <summary>
		/// Does nothing until a table with a primary key is bound. The key is taken from the first
		/// row of the "Master" table in the incoming data set.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable detachedTable = (DataTable)this.purchaseInvoiceGrid1.DataSource;
			if (detachedTable == null || detachedTable.PrimaryKey.Length == 0)
				return;

			DataTable masterTable = ds.Tables["Master"];
			long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
			DataRow row = detachedTable.Rows.Find(docKey);
			// For CreateEdit, the matching grid row is updated, or a new one is created. Only
			// columns whose names exist in both tables are copied; grid columns missing from the
			// master keep their values.
			if (action == AsyncDataSetUpdateAction.CreateEdit)
			{
				if (row == null)
				{
					row = detachedTable.NewRow();
				}
				foreach (DataColumn col in row.Table.Columns)
				{
					int masterCol = masterTable.Columns.IndexOf(col.ColumnName);
					if (masterCol >= 0)
						row[col] = masterTable.Rows[0][masterCol];
				}

				row.EndEdit();
				// A Detached row state here means the row was newly built by NewRow, so it still
				// has to be added to the table.
				if (row.RowState == DataRowState.Detached)
				{
					detachedTable.Rows.Add(row);
				}

				
				
                // Lets the command fill the transfer-from data for this one document in the grid
                // table.
                myPurchaseInvoiceCmd.GenerateTransferFromForOneDocument(detachedTable, docKey);
				

				// Scans the visible rows and focuses the first one with the same DocKey. Rows for
				// which GetDataRow returns null are skipped.
				for (int i = 0; i < purchaseInvoiceGrid1.GridView.RowCount; i++)
				{
					DataRow dRow = purchaseInvoiceGrid1.GridView.GetDataRow(i);
					if (dRow != null && CYDETOR.Data.Convert.ToInt64(dRow["DocKey"]) == docKey)
					{
						purchaseInvoiceGrid1.GridView.FocusedRowHandle = i;
						return;
					}
				}
			}
			else
			{
				// Any other action removes the row. AcceptChanges then commits every pending
				// change in the table, including rows DeleteDocument marked as deleted.
				if (row != null)
					row.Delete();

				detachedTable.AcceptChanges();
			}
		}
		#endregion

		#region DesignReport, ShowReportOption
		/// <summary>
		/// The report names passed to the three Design methods match those used for printing and
		/// previewing.
		/// </summary>
		private void DesignDocumentStyleReport()
		{
			ReportTool.DesignReport("Purchase Invoice Document", myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
			ReportTool.DesignReport("Purchase Invoice Listing", myDBSetting);
		}

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Purchase Invoice Detail Listing", myDBSetting);
        }

        private void ReportOption()
		{
            // The options are saved after the dialog closes, whatever the user did in it.
            FormBasicReportOption.ShowReportOption(myPurchaseInvoiceCmd.ReportOption);
            myPurchaseInvoiceCmd.SaveReportOption();
		}
		#endregion

		#region Edit, View specfic document
		private void Edit(long dockey)
		{
			PurchaseInvoice purchaseInvoice = null;
			try
			{
                purchaseInvoice = (PurchaseInvoice)myPurchaseInvoiceCmd.Edit(dockey);
			    if (purchaseInvoice == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
				}

			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			if (purchaseInvoice != null)
			{
				if (purchaseInvoice.ToDocType.ToString().Length > 0)
                {
                    if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.UseCanEditTransferredDocumentsInOption)
                    {
                        if (!CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.CanEditTransferredDocuments)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(BaseStringId.CanEditTransferredDocument));
                            return;
                        }
                    }
                    else if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_TRANSFERRED_ITEMS", Localizer.GetString(BaseStringId.CanEditTransferredDocument)))
                        return;
                }

                StartEntryForm(purchaseInvoice);
			}
		}

		/// <summary>
		/// Same flow as Edit, but without the transferred-document rules.
		/// </summary>
		private void View(long dockey)
		{
			PurchaseInvoice purchaseInvoice = null;
			try
			{
                purchaseInvoice = (PurchaseInvoice)myPurchaseInvoiceCmd.View(dockey);
			    if (purchaseInvoice == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_RecordDoesNotExist));
				}

			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}

			if (purchaseInvoice != null)
			{
				StartEntryForm(purchaseInvoice);
			}
		}
		#endregion


		#region Form On Load/Unload/Close
		/// <summary>
		/// Saves the checkbox state in the database registry under the purchase invoice startup ID.
		/// The Load handler reads the same ID.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			DBRegistry registry;
			registry = DBRegistry.Create(myDBSetting);
			RegistryID.CommandFormStartupID.PurchaseInvoiceCommandFormStartupID id = new RegistryID.CommandFormStartupID.PurchaseInvoiceCommandFormStartupID();
			id.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(id);
		}

		/// <summary>
		/// Raised by the grid. The flag stays true for every later reload of this window.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			myLoadAllColumns = true;
			this.SetupDataSource(true);
		}

        /// <summary>
        /// The load-option setting uses the key "PILoadDataOption.Setting", the same key
        /// barButtonItem1_ItemClick passes to its dialog. A missing setting is replaced by a
        /// default one.
        /// </summary>
        private void FormPurchaseInvoiceCmd_Load(object sender, System.EventArgs e)
        {
			myPurchaseInvoiceCmd.CmdFormStartupSetting = (CYDETOR.TelroNex.Invoicing.CmdFormStartupSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "PI"));
			if (myPurchaseInvoiceCmd.CmdFormStartupSetting == null)
				myPurchaseInvoiceCmd.CmdFormStartupSetting = new CYDETOR.TelroNex.Invoicing.CmdFormStartupSetting();

			bool showAll = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.PurchaseInvoiceCommandFormStartupID());

			this.chkEdtShowAtStartup.Checked = showAll;
			this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.chkEdtShowAtStartup_CheckedChanged);

			// The script's OnFormInitialize runs before the controller is told whether to show the
			// grid.
			FormInitialize();
			this.myCommandFormController.ShowAll(showAll);
			myProfiler.Stop(Localizer.GetString(PurchaseInvoiceStringId.Code_OpenMainListingWindow));
        }

		private void FormInitialize()
		{
			FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
			this.myScriptObject.RunMethod("OnFormInitialize",
				new Type[] { eventArgs.GetType() },
				new object[] { eventArgs }
			);
		}

		/// <summary>
		/// The grid is unbound before the table is cleared and disposed. The DataSetUpdate
		/// registration is removed, the controller is cleaned up, and OnFormClosed then runs with
		/// myCmdDataTable already null.
		/// </summary>
		private void FormPurchaseInvoiceCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (myCmdDataTable != null)
			{
				purchaseInvoiceGrid1.DataSource = null;
				myCmdDataTable.Clear();
				myCmdDataTable.Dispose();
				myCmdDataTable = null;
			}
			if (myUpdateDataSetDelegate != null)
			{
				PurchaseInvoiceCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
			if (myCommandFormController != null)
			{
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}
			FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
			this.myScriptObject.RunMethod("OnFormClosed",
				new Type[] { eventArgs.GetType() },
				new object[] { eventArgs }
			);
		}
		#endregion

		/// <summary>
		/// On OK, the settings chosen in the dialog replace the command's startup settings, and the
		/// grid reloads.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (FormLoadDataOption frm = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "PI")))
			{
				frm.ShowDialog();
				if (frm.DialogResult == DialogResult.OK)
				{
					myPurchaseInvoiceCmd.CmdFormStartupSetting = frm.CmdFormStartupSetting;
					this.SetupDataSource(myLoadAllColumns);
				}
			}
		}

		/// <summary>
		/// Group panel drawing is delegated to the shared helper with document type "PI".
		/// </summary>
		private void purchaseInvoiceGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
		{
			GridViewHelper.DrawGroupPanelCommandFormString(sender, e, false, "PI", myDBSetting);
		}


		/// <summary>
		/// Reloads the grid only when posting to GL returns OK.
		/// </summary>
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (FormPurchasePostToGL frm = new FormPurchasePostToGL(myDBSetting, "PI"))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					this.SetupDataSource(myLoadAllColumns);
				}
			}
		}

		/// <summary>
		/// Opens the document report control settings for "PI". This handler is attached to the
		/// report-menu item created in InitCommandFormController.
		/// </summary>
		private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			using (FormDocumentReportControlSetting frm = new FormDocumentReportControlSetting(myDBSetting, "PI"))
			{
				frm.ShowDialog();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Disposes the designer container before the base form.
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
		/// Designer layout. Grid settings applied in the constructor, such as ShowTickColumn,
		/// override the values set here. barSubItem1 groups barButtonItem1 and barButtonItem2, with
		/// item IDs 0 to 2 below MaxItemId 3.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseInvoiceCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.purchaseInvoiceGrid1 = new PurchaseInvoiceGrid();
			this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
			this.panelCmd = new DevExpress.XtraEditors.PanelControl();
			this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
			this.labelShowGrid = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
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
			this.panelGrid.Controls.Add(this.purchaseInvoiceGrid1);
			this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
			this.panelGrid.Controls.Add(this.simpleButtonEdit);
			this.panelGrid.Controls.Add(this.simpleButtonDelete);
			this.panelGrid.Controls.Add(this.simpleButtonRefresh);
			this.panelGrid.Controls.Add(this.simpleButtonView);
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
			// purchaseInvoiceGrid1
			// 
			resources.ApplyResources(this.purchaseInvoiceGrid1, "purchaseInvoiceGrid1");
			this.purchaseInvoiceGrid1.Name = "purchaseInvoiceGrid1";
			this.purchaseInvoiceGrid1.ShowTickColumn = true;
			this.purchaseInvoiceGrid1.TickColumnFieldName = "";
			this.purchaseInvoiceGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.purchaseInvoiceGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseInvoiceGrid1_DrawGroupPanelEvent);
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
			// panelCmd
			// 
			resources.ApplyResources(this.panelCmd, "panelCmd");
			this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCmd.Controls.Add(this.lblFind);
			this.panelCmd.Controls.Add(this.lblPrint);
			this.panelCmd.Controls.Add(this.lblNew);
			this.panelCmd.Controls.Add(this.labelShowGrid);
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
			// labelShowGrid
			// 
			resources.ApplyResources(this.labelShowGrid, "labelShowGrid");
			this.labelShowGrid.BackColor = System.Drawing.Color.Transparent;
			this.labelShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
			this.labelShowGrid.ForeColor = System.Drawing.Color.Black;
			this.labelShowGrid.Name = "labelShowGrid";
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
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barSubItem1,
				this.barButtonItem1,
				this.barButtonItem2});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 3;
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
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
				new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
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
			// barButtonItem2
			// 
			resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
			this.barButtonItem2.Id = 2;
			this.barButtonItem2.Name = "barButtonItem2";
			this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Purchase_Invoice.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormPurchaseInvoiceCmd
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
			this.Name = "FormPurchaseInvoiceCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPurchaseInvoiceCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormPurchaseInvoiceCmd_Load);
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
	}
}
