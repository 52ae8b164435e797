/*
 * A list window for purchase return documents that loads master rows into a grid and sends the
 * actions from its links, buttons and menu to a PurchaseReturnCommand. A
 * DocumentCommandFormController carries those actions: new, edit, view, delete, print, preview,
 * find and report design. The constructor builds the command, report helper and script object, and
 * registers UpdateDataSet so that saves made elsewhere patch the grid's table in place; FormClosed
 * removes that registration. SetupDataSource fills the grid the first time ShowAllRecords shows
 * the grid panel, and again on refresh, on column reload or after a load-option or GL-posting
 * dialog returns OK. The new, edit, view, delete, print and preview actions check access rights
 * first. Edit, delete, print and preview also ask for an extra right on documents already printed,
 * when the printed-document option is on.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn {
	[SingleInstanceThreadForm]
	public class FormPurchaseReturnCmd : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Base of the argument objects handed to the script hooks; it keeps the form and exposes
		/// its command, bar manager, panels, grid control and DB setting through read-only
		/// properties.
		/// </summary>
		public class FormEventArgs {
			private FormPurchaseReturnCmd myForm;
			public FormEventArgs(FormPurchaseReturnCmd form) {
				myForm = form;
			}
			public PurchaseReturnCommand Command {
				get { return myForm.myPurchaseReturnCmd; }
			}
			public BarManager BarManager {
				get { return myForm.barManager1; }
			}
			public PanelControl PanelAction {
				get { return myForm.panelCmd; }
			}
			public PanelControl PanelGrid {
				get { return myForm.panelGrid; }
			}
			public DevExpress.XtraGrid.GridControl GridControl {
				get { return myForm.purchaseReturnGrid1.GridControl; }
			}
			public FormPurchaseReturnCmd Form {
				get { return myForm; }
			}
			public CYDETOR.Data.DBSetting DBSetting {
				get { return myForm.myDBSetting; }
			}
		}

		public class FormInitializeEventArgs : FormEventArgs {
			public FormInitializeEventArgs(FormPurchaseReturnCmd form) : base(form) {
			}
		}

		public class FormClosedEventArgs : FormEventArgs {
			public FormClosedEventArgs(FormPurchaseReturnCmd form) : base(form) {
			}
		}

		public class FormLoadDataEventArgs : FormEventArgs {
			/// <summary>
			/// The table SetupDataSource just loaded; it can be null if the load threw before
			/// anything was assigned.
			/// </summary>
			private System.Data.DataTable myGridDataTable;
			public FormLoadDataEventArgs(FormPurchaseReturnCmd form, System.Data.DataTable gridDataTable)
				: base(form) {
				myGridDataTable = gridDataTable;
			}
			public System.Data.DataTable GridDataTable {
				get { return myGridDataTable; }
			}
		}


		private CYDETOR.Data.DBSetting myDBSetting;
		private PurchaseReturnCommand myPurchaseReturnCmd;
		private PurchaseReturnListingReport myPurchaseReturnListingReport;
		/// <summary>
		/// Stays null until the first SetupDataSource call; ShowAllRecords tests it to load data
		/// only once, and FormClosed tests it before releasing the table.
		/// </summary>
		private System.Data.DataTable myCmdDataTable;
		private DocumentCommandFormController myCommandFormController;
		/// <summary>
		/// Once ReloadAllColumns sets this, every later refresh or reload also asks the grid for
		/// its full column list.
		/// </summary>
		private bool myLoadAllColumns;

		/// <summary>
		/// Kept so FormClosed can remove the same delegate instance it registered with
		/// PurchaseReturnCommand.DataSetUpdate.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		protected UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
		private CYDETOR.TelroNex.Controls.PrintButton printButton1;
		private PurchaseReturnGrid purchaseReturnGrid1;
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

		public FormPurchaseReturnCmd(CYDETOR.Data.DBSetting dbSetting) {
			// InitializeComponent must run first, because the rest of the constructor configures
			// the controls it creates.
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myScriptObject = ScriptManager.CreateObject(dbSetting, "PurchaseReturnCommandForm");

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myPurchaseReturnCmd = PurchaseReturnCommand.Create(dbSetting);
			myPurchaseReturnCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
			myPurchaseReturnListingReport = PurchaseReturnListingReport.Create(dbSetting);
			// From here on the command can call UpdateDataSet whenever a purchase return dataset
			// changes for this DB setting; the delegate is stored in the field in the same
			// expression.
			PurchaseReturnCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			// Overrides the designer's ShowTickColumn = true before the grid is initialised.
			this.purchaseReturnGrid1.ShowTickColumn = false;
			this.purchaseReturnGrid1.Initialize(dbSetting);

			printButton1.ReportType = "Purchase Return Document";
			printButton1.SetDBSetting(myDBSetting);
			previewButton1.ReportType = "Purchase Return Document";
			previewButton1.SetDBSetting(myDBSetting);

			// The controller wiring uses the controls and barManager1 that InitializeComponent
			// created.
			InitCommandFormController(barManager1);
			ActivityStream.Activity.Log(myDBSetting, "PR", 0, 0,
					PurchaseReturnString.OpenedPurchaseReturnListWindow.GetString(myUserAuthentication.LoginUserID), "");
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Purchase_Return.htm");
		}

		private void InitCommandFormController(BarManager mainMenu)
		{
			// True only when there is no express edition and either POS stock is off or purchase
			// is on; for example, with POS stock enabled and purchase disabled this yields false.
			// GeneralPrint tests the exact negation of this.
			bool isFullEdition = !ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
				&& (!ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable
				|| ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable);
			myCommandFormController = new DocumentCommandFormController(myDBSetting, this, mainMenu, isFullEdition);
			// Each controller event is mapped to one private handler of this form, so the
			// controller decides when an action fires and the form decides what it does.
			myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
			myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
			myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
			myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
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
			myCommandFormController.SetShowAllControl(labelShowGrid);
			myCommandFormController.SetMainGridView(purchaseReturnGrid1.GridView);
			myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
			myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
			myCommandFormController.SetViewDocumentControl(simpleButtonView);
			myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
			myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
			myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);
			// Adds one extra item under the controller's report menu that opens the document-style
			// report control settings.
			BarButtonItem item = myCommandFormController.AddBarButtonUnderReportMenu(false);
			item.Name = "barBtnDocStyleReportControl";
			item.Caption = PurchaseReturnStringId.DocumentStyleReportControl.GetString();
			item.ItemClick += new ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);

			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
		}

		/// <summary>
		/// Opens FormPurchaseReturnEntry in a ThreadForm, passing the document's runtime type and
		/// the document itself as the type list and argument list ThreadForm receives.
		/// </summary>
		public static void StartEntryForm(PurchaseReturn purchaseReturn) {
			new ThreadForm(typeof(FormPurchaseReturnEntry).AssemblyQualifiedName,
					new Type[] { purchaseReturn.GetType() },
					new object[] { purchaseReturn }).Show();
		}

		/// <summary>
		/// Static entry used without an open list window; it checks the view right, builds a fresh
		/// command for the DB setting and opens the entry form only when the document was found.
		/// </summary>
		public static void ViewDocument(DBSetting dbSetting, long docKey) {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PR_VIEW", true)) {
				return;
			}
			try {
				PurchaseReturn purchaseReturnEntry = PurchaseReturnCommand.Create(dbSetting).View(docKey);
				if (purchaseReturnEntry == null) {
					AppMessage.ShowMessage(PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist.GetString());
				} else {
					StartEntryForm(purchaseReturnEntry);
				}
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(err.Message);
			}
		}

		/// <summary>
		/// Static counterpart of the instance NewDocument; it checks the new right and opens an
		/// entry form on a freshly added document.
		/// </summary>
		public static void NewDocument(DBSetting dbSetting) {
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_PURCHASE_PR_NEW", true)) {
				return;
			}
			try {
				StartEntryForm(PurchaseReturnCommand.Create(dbSetting).AddNew());
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(err.Message);
			}
		}

		/// <summary>
		/// Loads a document held in the KIV folder, with no access check here.
		/// </summary>
		public static void EditTempDocument(DBSetting dbSetting, long docKey) {
			try {
				PurchaseReturn pr = (PurchaseReturn)PurchaseReturnCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
				if (pr == null) {
					AppMessage.ShowMessage(PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist.GetString());
				} else {
					StartEntryForm(pr);
				}
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(err.Message);

				// When the held document has an invalid structure, it is removed after the error
				// is shown, so it won't fail the same way again.
				if (err is InvalidDocStructureException)
					TempDocument.Delete(dbSetting, docKey);
			}
		}

		private void NewDocument() {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_NEW", this)) return;

			PurchaseReturn purchaseReturnEntry = null;
			// An AppException from AddNew leaves the entry null, so no entry form opens after the
			// error is shown.
			try {
				purchaseReturnEntry = myPurchaseReturnCmd.AddNew();
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(this, err.Message);
			}
			if (purchaseReturnEntry != null) {
				StartEntryForm(purchaseReturnEntry);
			}
		}

		private void EditDocument() {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT", this)) return;

			// Only a focused data row is used; a negative row handle or a row with no data row
			// does nothing, with no message.
			if (purchaseReturnGrid1.GridView.FocusedRowHandle >= 0) {
				System.Data.DataRow row = purchaseReturnGrid1.GetFocusedDataRow();
				if (row != null) {
					long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

					// The extra printed-document right is asked only when the system option is on
					// and the print count is above zero; short-circuiting means the print count is
					// queried only when the option is on.
					if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
							(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", dockey) > 0) &&
							(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EDIT", this, BaseStringId.Document_HaveBeenPrinted.GetString()))) {
						return;
					}
					
					Edit(dockey);
				}
			}
		}

		private void ViewDocument() {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_VIEW", this)) return;

			if (purchaseReturnGrid1.GridView.FocusedRowHandle >= 0) {
				System.Data.DataRow row = purchaseReturnGrid1.GetFocusedDataRow();
				if (row != null) {
					long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					View(dockey);
				}
			}
		}

		private void DeleteDocument() {
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DELETE", this)) return;

			// Commits any pending grid edit before the focused row is read.
			purchaseReturnGrid1.EndEdit();
			string docNo = "";
			// Gives -1 when nothing usable is focused, and fills docNo for the confirmation text.
			long dockey = GetSelectedDocKey(ref docNo);
			if (dockey > -1) {
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
						(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", dockey) > 0) &&
						(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_DELETE", this, BaseStringId.Document_HaveBeenPrinted_ToDelete.GetString()))) {
					return;
				}
				if (AppMessage.ShowConfirmMessage(this, PurchaseReturnStringId.ConfirmMessage_DeletePurchaseReturn.GetString(docNo))) {
					try {
						this.myPurchaseReturnCmd.Delete(dockey);
						// After the database delete succeeds, the matching local row is marked
						// deleted so it leaves the grid without a reload.
						DataRow deletedRow = this.myCmdDataTable.Rows.Find(dockey);
						if (deletedRow != null)
							deletedRow.Delete();
						AppMessage.ShowMessage(PurchaseReturnStringId.ShowMessage_DeletedSuccessfully.GetString());
					} catch (DBConcurrencyException) {
						AppMessage.ShowErrorMessage(this, PurchaseReturnStringId.ErrorMessage_UnableToFindDocument.GetString());
					} catch (AppException err) {
						AppMessage.ShowErrorMessage(this, err.Message);
					}
				}
			}
		}

		/// <summary>
		/// Unlike PreviewDocument, this path runs no script hook and attaches no print or export
		/// checks.
		/// </summary>
		private void PrintDocument(bool defaultReport) {
			string docNo = "";
			// The document is chosen before the print right is checked, so with nothing focused
			// the user sees the selection message rather than an access denial.
			long dockey = GetSelectedDocKey(ref docNo);
			if (dockey > -1) {
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PRINT", this)) return;
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
						(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", dockey) > 0) &&
						(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", this, BaseStringId.Document_HaveBeenPrinted_ToPrint.GetString()))) {
					return;
				}
				// The print and export right names travel in ReportInfo, together with the
				// document type, key and print-count table.
				ReportInfo reportInfo = new ReportInfo(PurchaseReturnString.PurchaseReturn.GetString(docNo),
						"INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "PR";
				reportInfo.DocKey = dockey;
				reportInfo.UpdatePrintCountTableName = "PR";
				ReportTool.PrintReport("Purchase Return Document", myPurchaseReturnListingReport.GetReportDataSource(dockey),
						myDBSetting, defaultReport, myPurchaseReturnListingReport.GetBasicReportOption(), reportInfo);
			}
		}

		private void PreviewDocument(bool defaultReport) {
			string docNo = "";
			long dockey = GetSelectedDocKey(ref docNo);
			if (dockey > -1) {
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PREVIEW", this)) return;
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
						(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", dockey) > 0) &&
						(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PREVIEW", this, BaseStringId.Document_HaveBeenPrinted_ToPreview.GetString()))) {
					return;
				}
				ReportInfo reportInfo = new ReportInfo(PurchaseReturnString.PurchaseReturn.GetString(docNo),
						"INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "PR";
				reportInfo.DocKey = dockey;
				reportInfo.UpdatePrintCountTableName = "PR";
				reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(dockey, "PR", false, myDBSetting);
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
				// The script's BeforePreviewDocument may change the Allow flags on these args
				// before the preview decision is made.
				BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
				myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
				// Stored in Tag so CheckBeforePrint and CheckBeforeExport can read the script's
				// AllowPrint and AllowExport later.
				reportInfo.Tag = args;
				if (args.AllowPreview) {
					ReportTool.PreviewReport("Purchase Return Document", myPurchaseReturnListingReport.GetReportDataSource(dockey),
							myDBSetting, defaultReport, false, myPurchaseReturnListingReport.GetBasicReportOption(), reportInfo);
				}
			}
		}

		/// <summary>
		/// Called when printing from a preview; it depends on PreviewDocument having put
		/// BeforePreviewDocumentEventArgs into Tag. It refuses when the script denied printing or
		/// when the printed-document right is missing.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", reportInfo.DocKey) > 0) &&
					(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", this, BaseStringId.Document_HaveBeenPrinted_ToPrint.GetString()))) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same rule as CheckBeforePrint but for exports, using the AllowExport flag and the
		/// printed-export right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					(DocumentHelper.GetDocumentPrintCount(myDBSetting, "PR", reportInfo.DocKey) > 0) &&
					(!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EXPORT", this, BaseStringId.Document_HaveBeenPrinted_ToExport.GetString()))) {
				return false;
			}
			return true;
		}

		private void Find() {
			// The find dialog gets this form's command and is modal; it is disposed when it
			// closes.
			using (FormPurchaseReturnFind findForm = new FormPurchaseReturnFind(myPurchaseReturnCmd)) {
				findForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Reloads with the current column mode, so once all columns have been requested they stay
		/// requested.
		/// </summary>
		private void RefreshGrid() {
			SetupDataSource(myLoadAllColumns);
		}

		private void GeneralPrint() {
			// Parsed as express edition OR (POS stock on AND purchase off), the negation of
			// isFullEdition; such editions go straight to the summary listing without asking.
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
					|| ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable
						&& ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable == false) {
				CommandCenter.PrintPRListing();
				return;
			}
			// Result 0 prints the listing and result 1 the detail listing; any other result, such
			// as cancelling, prints nothing.
			int result = FormSelectListingReportType.SelectListingReportType(
					PurchaseReturnStringId.Code_Batch_PrintPurchaseReturnListing.GetString(),
					PurchaseReturnStringId.Code_PrintPurchaseReturnDetailListing.GetString());
			if (result == 0) {
				CommandCenter.PrintPRListing();
			} else if (result == 1) {
				CommandCenter.PrintPRDetailListing();
			}
		}

		private void ShowAllRecords(bool show) {
			panelGrid.Visible = show;
			// Data is loaded only the first time the panel becomes visible; hiding it and showing
			// it again keeps the loaded table.
			if (panelGrid.Visible && (this.myCmdDataTable == null)) {
				SetupDataSource(myLoadAllColumns);
			}
		}

		/// <summary>
		/// Returns the focused row's DocKey, or -1 when no row is focused (a message is shown) or
		/// when the focused row has no data row (no message). DocNo falls back to a text like
		/// "(Internal DocKey=42)" when that column isn't loaded.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo) {
			if (purchaseReturnGrid1.GridView.FocusedRowHandle >= 0) {
				System.Data.DataRow row = purchaseReturnGrid1.GetFocusedDataRow();
				if (row != null) {
					if (row.Table.Columns.Contains("DocNo")) {
						docNo = row["DocNo"].ToString();
					} else {
						docNo = "(Internal DocKey=" + row["DocKey"].ToString() + ")";
					}
					return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				} else {
					return -1;
				}
			} else {
				AppMessage.ShowMessage(this, PurchaseReturnStringId.ErrorMessage_RecordDoesNotSelected.GetString());
				return -1;
			}
		}

		/// <summary>
		/// Called through PurchaseReturnCommand.DataSetUpdate with the changed document's dataset;
		/// it patches the grid's table rather than reloading it.
		/// </summary>
		private void UpdateDataSet(System.Data.DataSet ds, AsyncDataSetUpdateAction action) {
			System.Data.DataTable orgDataTable = (System.Data.DataTable)this.purchaseReturnGrid1.DataSource;
			// Rows.Find needs a primary key, so a grid with no table or no key is left untouched.
			if (orgDataTable == null || orgDataTable.PrimaryKey.Length == 0) return;

			// Only the first row of the Master table is read; it supplies the key and the column
			// values.
			System.Data.DataTable changedDataTable = ds.Tables["Master"];
			long dockey = CYDETOR.Data.Convert.ToInt64(changedDataTable.Rows[0]["DocKey"]);
			System.Data.DataRow orgRow = orgDataTable.Rows.Find(dockey);

			if (action == AsyncDataSetUpdateAction.Update) {
				// A document not yet listed, such as one just created, gets a new detached row
				// that is added after its values are filled.
				if (orgRow == null) orgRow = orgDataTable.NewRow();
				foreach (System.Data.DataColumn col in orgRow.Table.Columns) {
					// Columns are copied by name and only where both tables have them; grid
					// columns missing from the changed table keep their old values.
					int index = changedDataTable.Columns.IndexOf(col.ColumnName);
					if (index >= 0) {
						orgRow[col] = changedDataTable.Rows[0][index];
					}
				}
				orgRow.EndEdit();
				if (orgRow.RowState == System.Data.DataRowState.Detached) orgDataTable.Rows.Add(orgRow);

				// Recomputes the transfer-from data for this one document in the grid table after
				// its row has been written.
				myPurchaseReturnCmd.GenerateTransferFromForOneDocument(orgDataTable, dockey);
				// Scans the visible rows to focus the updated document; rows hidden by filtering
				// or grouping can't be found this way.
				for (int i = 0; i < purchaseReturnGrid1.GridView.RowCount; i++) {
					System.Data.DataRow grdRow = this.purchaseReturnGrid1.GridView.GetDataRow(i);
					if (grdRow != null)
						if (CYDETOR.Data.Convert.ToInt64(grdRow["DocKey"]) == dockey) {
							purchaseReturnGrid1.GridView.FocusedRowHandle = i;
							break;
						}
				}
			} else {
				// Any action other than Update removes the row; AcceptChanges then removes the row
				// from the table for good and accepts every other pending change in the table too.
				if (orgRow != null) orgRow.Delete();
				orgDataTable.AcceptChanges();
			}
		}

		private void SetupDataSource(bool isLoadAllColumn) {
			try {
				// The grid builds the SQL column list, either every column or only the ones it
				// needs, and the command loads master rows with it.
				string sqlColTableAlias = this.purchaseReturnGrid1.BuildSQLColumnList(isLoadAllColumn);
				myCmdDataTable = myPurchaseReturnCmd.LoadAllMasterData(sqlColTableAlias, false);
				// Adds month/year values derived from DocDate, likely used for grouping in the
				// grid.
				CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
				purchaseReturnGrid1.DataSource = myCmdDataTable;
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(err.Message);
			}
			// The script hook runs even when loading threw, and then receives whatever
			// myCmdDataTable held before.
			FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myCmdDataTable);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
		}

		private void DesignDocumentStyleReport() {
			ReportTool.DesignReport("Purchase Return Document", myDBSetting);
		}

		private void DesignDocumentListingStyleReport() {
			ReportTool.DesignReport("Purchase Return Listing", myDBSetting);
		}

		private void DesignDetailListingReport() {
			ReportTool.DesignReport("Purchase Return Detail Listing", myDBSetting);
		}

		private void ReportOption() {
			// The options are saved after the dialog closes, whatever the user chose in it.
			FormBasicReportOption.ShowReportOption(this.myPurchaseReturnCmd.ReportOption);
			this.myPurchaseReturnCmd.SaveReportOption();
		}

		/// <summary>
		/// Shared by the grid's edit action once rights are checked; a null result means the
		/// document no longer exists, and an exception is shown to the user. Either way no form
		/// opens.
		/// </summary>
		private void Edit(long dockey) {
			PurchaseReturn purchaseReturnEntry = null;
			try {
				purchaseReturnEntry = myPurchaseReturnCmd.Edit(dockey);
				if (purchaseReturnEntry == null) {
					AppMessage.ShowMessage(this, PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist.GetString());
				}
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(this, err.Message);
			}
			if (purchaseReturnEntry != null) {
				StartEntryForm(purchaseReturnEntry);
			}
		}

		/// <summary>
		/// Same flow as Edit, but it loads the document through the command's View.
		/// </summary>
		private void View(long dockey) {
			PurchaseReturn purchaseReturnEntry = null;
			try {
				purchaseReturnEntry = myPurchaseReturnCmd.View(dockey);
				if (purchaseReturnEntry == null) {
					AppMessage.ShowMessage(this, PurchaseReturnStringId.ErrorMessage_RecordDoesNotExist.GetString());
				}
			} catch (AppException err) {
				AppMessage.ShowErrorMessage(this, err.Message);
			}
			if (purchaseReturnEntry != null) {
				StartEntryForm(purchaseReturnEntry);
			}
		}

		/// <summary>
		/// Stores the show-at-startup choice in the database registry; FormPurchaseReturnCmd_Load
		/// reads it back next time.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e) {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			CYDETOR.TelroNex.RegistryID.CommandFormStartupID.PurchaseReturnCommandFormStartupID id = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.PurchaseReturnCommandFormStartupID();
			id.NewValue = this.chkEdtShowAtStartup.Checked;
			registry.SetValue(id);
		}

		/// <summary>
		/// Raised by the grid when it needs every column; the flag makes later refreshes keep the
		/// full column set.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e) {
			myLoadAllColumns = true;
			SetupDataSource(true);
		}

		private void FormPurchaseReturnCmd_Load(object sender, EventArgs e) {
			// The per-user load option setting for purchase returns; a missing setting is replaced
			// by a default CmdFormStartupSetting.
			myPurchaseReturnCmd.CmdFormStartupSetting = (CmdFormStartupSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "PR"));
			if (myPurchaseReturnCmd.CmdFormStartupSetting == null) {
				myPurchaseReturnCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
			}

			DBRegistry registry = DBRegistry.Create(myDBSetting);
			bool showAtStartup = registry.GetBoolean(new TelroNex.RegistryID.CommandFormStartupID.PurchaseReturnCommandFormStartupID());
			// Checked is assigned before this CheckedChanged subscription is made, so that
			// subscription doesn't see the initial assignment.
			this.chkEdtShowAtStartup.Checked = showAtStartup;
			this.chkEdtShowAtStartup.CheckedChanged += new EventHandler(this.chkEdtShowAtStartup_CheckedChanged);
			// Scripts get OnFormInitialize before ShowAll, which receives the saved startup flag.
			FormInitialize();
			myCommandFormController.ShowAll(showAtStartup);
		}

		private void FormInitialize() {
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		private void FormPurchaseReturnCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (this.myCmdDataTable != null) {
				// The grid is unbound before the table is cleared and disposed, so the grid
				// doesn't show the emptied table.
				this.purchaseReturnGrid1.DataSource = null;
				this.myCmdDataTable.Clear();
				this.myCmdDataTable.Dispose();
				this.myCmdDataTable = null;
			}
			if (this.myUpdateDataSetDelegate != null) {
				// Without this removal the command would keep calling UpdateDataSet on a closed
				// form.
				PurchaseReturnCommand.DataSetUpdate.Remove(this.myDBSetting, this.myUpdateDataSetDelegate);
				this.myUpdateDataSetDelegate = null;
			}
			if (myCommandFormController != null) {
				myCommandFormController.Cleanup();
				myCommandFormController = null;
			}
			FormClosedEventArgs args = new FormClosedEventArgs(this);
			// Scripts get OnFormClosed last, after the data, delegate and controller have been
			// released.
			myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
		}

		private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Edits the same per-user setting file that FormPurchaseReturnCmd_Load reads; on OK
			// the new setting replaces the command's and the grid reloads.
			using (FormLoadDataOption formLoadDataOption = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "PR"))) {
				formLoadDataOption.ShowDialog();
				if (formLoadDataOption.DialogResult == DialogResult.OK) {
					myPurchaseReturnCmd.CmdFormStartupSetting = formLoadDataOption.CmdFormStartupSetting;
					SetupDataSource(myLoadAllColumns);
				}
			}
		}

		private void purchaseReturnGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e) {
			// Paints the command-form text in the grid's group panel for document type PR.
			GridViewHelper.DrawGroupPanelCommandFormString(sender, e, false, "PR", myDBSetting);
		}

		private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
			// After a successful GL posting the grid reloads so posted state shows.
			using (FormPurchasePostToGL formPurchasePostToGL = new FormPurchasePostToGL(myDBSetting, "PR")) {
				if (formPurchasePostToGL.ShowDialog() == DialogResult.OK) {
					SetupDataSource(myLoadAllColumns);
				}
			}
		}

		private void barBtnDocStyleReportControl_ItemClick(object sender, ItemClickEventArgs e) {
			using (FormDocumentReportControlSetting formDocReportControlSetting = new FormDocumentReportControlSetting(myDBSetting, "PR")) {
				formDocReportControlSetting.ShowDialog();
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the designer controls; most values come from the form's resources,
		/// and the event handlers wired here include Load, FormClosed, the grid events and the bar
		/// menu items.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseReturnCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.purchaseReturnGrid1 = new PurchaseReturnGrid();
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
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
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
			this.panelGrid.Controls.Add(this.purchaseReturnGrid1);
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
			// purchaseReturnGrid1
			// 
			resources.ApplyResources(this.purchaseReturnGrid1, "purchaseReturnGrid1");
			this.purchaseReturnGrid1.Name = "purchaseReturnGrid1";
			this.purchaseReturnGrid1.ShowTickColumn = true;
			this.purchaseReturnGrid1.TickColumnFieldName = "";
			this.purchaseReturnGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
			this.purchaseReturnGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.purchaseReturnGrid1_DrawGroupPanelEvent);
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
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.bar1 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.barSubItem1, this.barButtonItem1, this.barButtonItem2 });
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
			this.panelHeader1.HelpTopicId = "Purchase_Return.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormPurchaseReturnCmd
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
			this.Name = "FormPurchaseReturnCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPurchaseReturnCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormPurchaseReturnCmd_Load);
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
	}
}
