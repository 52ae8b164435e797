/*
 * Lists cash book documents in a grid and routes each list command (new, find, view, edit, delete,
 * preview, print, refresh, report design) to the cash book command object, the report tools or the
 * AR/AP document dispatcher. The constructor creates the command object and wires the command-form
 * controller to the private handlers below. The Load handler then configures columns, registers
 * listeners and loads the grid according to the saved startup flag. Saves made elsewhere arrive
 * through UpdateDataSet, which patches matching grid rows in place rather than reloading.
 * FormClosed unregisters both listeners and runs the script hook last.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GL.CashBook
{
	/// <summary>
	/// Window listing cash book documents. It owns one CashBookCommand, whose DataTableAllMaster is
	/// bound to the grid once the grid panel is first shown, and it opens documents in separate
	/// entry windows rather than editing them in place.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm]
	public class FormCashBookCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared by every handler and by UpdateDataSet; set to null on close, so nothing should
		/// use it after FormClosed.
		/// </summary>
		private CashBookCommand myCashBookCmd;
		/// <summary>
		/// Kept so FormClosed can remove the same delegate instance it registered with
		/// CashBookCommand.DataSetUpdate.
		/// </summary>
		private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Maps the form's links, buttons and bar items to the handlers assigned in
		/// InitCommandFormController.
		/// </summary>
		private CYDETOR.TelroNex.Controller.CashBookCommandFormController myCommandFormController;
        /// <summary>
        /// Module listener kept so the identical instance can be removed from the module controller
        /// on close.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		/// <summary>
		/// Visible positions saved before the multi-currency columns are hidden, so
		/// SetModuleFeature can put them back in the same place when the module is enabled again.
		/// </summary>
		private int myColCurrencyCodeVisibleIndex;
		private int myColCurrencyRateVisibleIndex;
		private int myColLocalNetTotalVisibleIndex;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myCustomizeGridLayout;
		/// <summary>
		/// Read from the registry on Load; used both as the Tax column caption and as the label of
		/// the Tax group summary.
		/// </summary>
		private System.String myTaxTypeDisplayName;
		protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		
		#region Form Events
		/// <summary>
		/// Argument passed to script methods. As a nested class it reads the form's private
		/// controls and fields, so a script can reach the grid, panels, bar manager and command
		/// without the form making them public.
		/// </summary>
		public class FormEventArgs
		{
			private FormCashBookCmd myForm;
			public FormEventArgs(FormCashBookCmd form)
			{
				this.myForm = form;
			}
			public CashBookCommand Command
			{
				// Read live from the form, so a script handling OnFormClosed gets null here
				// because FormClosed clears the field before raising that event.
				get { return myForm.myCashBookCmd; }
			}
			public DevExpress.XtraBars.BarManager BarManager
			{
                get { return myForm.barManager1; }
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
			public FormCashBookCmd Form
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
			public FormInitializeEventArgs(FormCashBookCmd form) : base(form) {}
		}
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormCashBookCmd form) : base(form) {}
		}
		/// <summary>
		/// Raised after each SearchAll, so a script can change the freshly queried table before the
		/// user sees it.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			DataTable myGridDataTable;
			public FormLoadDataEventArgs(FormCashBookCmd form, DataTable gridDataTable) 
				: base(form)
			{
				myGridDataTable = gridDataTable;
			}
			public DataTable GridDataTable
			{
				get { return myGridDataTable; }
			}
		}
		#endregion Form Events

		#region Components
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
		private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
		private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewGLMain;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentMethod;
		private DevExpress.XtraGrid.Columns.GridColumn colChequeNo;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentBy;
		private DevExpress.XtraGrid.Columns.GridColumn colBankCharge;
		private DevExpress.XtraGrid.Columns.GridColumn colPostDetailDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colYearMonth;
		private DevExpress.XtraGrid.Columns.GridColumn colYear;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton sbtnDel;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private DevExpress.XtraGrid.GridControl gridControlAll;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private System.Windows.Forms.Label lblShowAll;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		/// <summary>
		/// Cache key made of the names of the visible summed columns. InitGroupSummary rebuilds the
		/// group summaries only when this key changes.
		/// </summary>
		private string myGroupSummaryId = "";

		#endregion Components

        public FormCashBookCmd(CYDETOR.Data.DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, because it works on the controls that
            // InitializeComponent creates.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			// Decimal settings supply the currency format strings used by the group summaries.
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            
			myCashBookCmd = CashBookCommand.Create(myDBSetting);
			// Lets the command show a confirmation form when a change affects tax transactions.
			myCashBookCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
			
			// Script object for this form. Every RunMethod call below ("OnFormInitialize",
			// "OnFormLoadData", "BeforePreviewDocument", "OnFormClosed") goes through it.
			myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "CashBookCommandForm");
			// Registers UpdateDataSet for saves made against this DBSetting. The delegate is
			// stored in the same expression so that FormClosed can remove it.
			CashBookCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            InitCommandFormController(barManager1);
            
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Cash_Book_Entry.htm");

			// Records in the activity log that the current login user opened the cash book.
			ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(CashBookString.OpenCashBook, myUserAuthentication.LoginUserID), "");
		}

		/// <summary>
		/// Hooks each controller event to a private handler and hands the controller the controls
		/// that trigger them. The controller, not this form, decides when these handlers run.
		/// </summary>
		private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
		{
			myCommandFormController = 
				new CYDETOR.TelroNex.Controller.CashBookCommandFormController(this.myDBSetting, this, barManager);

			//Init Form Command Controller
			myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
			myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
			myCommandFormController.PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PreviewDocument);
			myCommandFormController.PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(PrintDocument);
			myCommandFormController.FindEvent = new MethodInvoker(Find);
			myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
			myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
			myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);
			myCommandFormController.DesignPaymentVoucherReportEvent = new MethodInvoker(DesignPaymentVoucherReport);
			myCommandFormController.DesignReceiptVoucherReportEvent = new MethodInvoker(DesignReceiptVoucherReport);
			myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignCashTransactionListingReport);
			myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);

			//Init Form Controls
			myCommandFormController.SetNewControl(this.lblNew);
			myCommandFormController.SetFindControl(this.lblFind);
			myCommandFormController.SetPrintControl(this.lblPrint);
			myCommandFormController.SetShowAllControl(this.lblShowAll);
			myCommandFormController.SetMainGridView(this.gridViewGLMain);
			myCommandFormController.SetEditDocumentControl(this.sbtnEdit);
			myCommandFormController.SetViewDocumentControl(this.sbtnView);
			myCommandFormController.SetDeleteDocumentControl(this.sbtnDel);
			myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton);
			myCommandFormController.SetPrintWithDefaultReportControl(this.printButton);
			myCommandFormController.SetRefreshGridControl(this.sbtnRefresh);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });		
		}

		/// <summary>
		/// Assigns a display format category to each numeric and date column by field name, e.g.
		/// NetTotal gets the currency format and CurrencyRate its own rate format, then applies
		/// them to the form's controls.
		/// </summary>
		private void InitFormControls()
		{
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("BankCharge", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("LastModified", "DateTime");
            formControlUtil.AddField("CreatedTimeStamp", "DateTime");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TaxDate", "Date");
            formControlUtil.InitControls(this);            
		}

		/// <summary>
		/// Builds group summaries that match the currently visible money columns. Called from the
		/// grid's Layout event, which fires often, so the key check keeps the summaries from being
		/// cleared and re-added on every layout pass.
		/// </summary>
		private void InitGroupSummary()
		{
			System.Text.StringBuilder buf = new System.Text.StringBuilder(40);
			// Example: with NetTotal and Tax visible and LocalNetTotal hidden, the key becomes
			// "DocNoNetTotalTax". Hiding Tax later changes it to "DocNoNetTotal" and forces a
			// rebuild.
			buf.Append("DocNo");
			if (this.colNetTotal.Visible)
				buf.Append("NetTotal");
			if (this.colLocalNetTotal.Visible)
				buf.Append("LocalNetTotal");
			if (this.colTax.Visible)
				buf.Append("Tax");

			System.String id = buf.ToString();
			if (id != myGroupSummaryId)
			{
				myGroupSummaryId = id;
				gridViewGLMain.GroupSummary.Clear();
				// The document count is always present. Each sum is added only for a visible
				// column, using the currency format from decimal settings.
				gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.DocCount, "{0}"));
				if (this.colNetTotal.Visible) gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.DocNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
				if (this.colLocalNetTotal.Visible) gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Localizer.GetString(CYDETOR.TelroNex.GridGroupSummaryItemStringId.DocLocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
				// The Tax label is the registry display name, not a localized string, so it
				// follows whatever caption Load assigned to the Tax column.
				if (this.colTax.Visible) gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, myTaxTypeDisplayName + " = " + myDecimalSetting.GetCurrencyFormatString(0));
			}
		}

		/// <summary>
		/// Opens FormCashBookEntry on its own thread. The constructor is chosen by the runtime type
		/// of cashBook, so the entry form must have a constructor taking exactly that type.
		/// </summary>
		public static void StartEntryForm(CashBook cashBook)
		{
			ThreadForm threadForm = new ThreadForm(typeof(FormCashBookEntry).AssemblyQualifiedName, new Type[] { cashBook.GetType() }, new Object[] { cashBook });
			threadForm.Show();
		}

		/// <summary>
		/// Listener called by the module controller, possibly off the UI thread. It ignores its
		/// argument and uses BeginInvoke so SetModuleFeature touches the grid on the form's own
		/// thread.
		/// </summary>
		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.SetModuleFeature));
		}
		/// <summary>
		/// Shows or hides the currency code, currency rate and local net total columns according to
		/// the multi-currency module, and keeps hidden columns out of the column chooser.
		/// </summary>
		private void SetModuleFeature()
		{
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			#region Multi Currency
			{
                if (moduleController.MultiCurrency.Enable == false)
				{
					// Positions are saved before being overwritten with -1. The else branch
					// depends on these saved values, so it restores whatever order was in effect
					// at the last hide.
					myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
					myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
					myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
					colCurrencyCode.VisibleIndex = -1;
					colCurrencyRate.VisibleIndex = -1;
					colLocalNetTotal.VisibleIndex = -1;
				}
				else
				{
					colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
					colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
					colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
				}
                colCurrencyCode.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
                colCurrencyRate.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
                colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = moduleController.MultiCurrency.Enable;
			}
			#endregion

            // Null during the first call from Load, because the layout helper is created after
            // that call. Only later module changes save a new default layout.
            if (myCustomizeGridLayout != null)
                myCustomizeGridLayout.SaveDefaultLayout();
		}

		#region CommandForm Startup
		/// <summary>
		/// Runs at the end of Load. The registry flag decides whether the grid panel and its data
		/// are shown immediately.
		/// </summary>
		private void LoadCommandFormStartupState()
		{
			bool bVal = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID());
			// Setting Checked raises CheckedChanged, which writes the same value back to the
			// registry.
			chkEdtShowAtStartup.Checked = bVal;
			// The script initialize hook runs before ShowAll, so a script can adjust controls
			// before any data is queried.
			FormInitialize();
			myCommandFormController.ShowAll(bVal);
		}

		/// <summary>
		/// Persists the show-at-startup checkbox. Each toggle writes at once; no separate save step
		/// exists.
		/// </summary>
		private void SaveCommandFormStartupState()
		{
			CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID registryID =
				new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID();

			registryID.NewValue = chkEdtShowAtStartup.Checked;
			registry.SetValue(registryID);		
		}
		#endregion CommandForm Startup

		#region Methods

		#region CommandForm methods

		/// <summary>
		/// Asks for the transaction kind and starts the matching document. General receipts and
		/// payments become cash book documents here. AR/AP kinds go to the dispatcher with a type
		/// code, e.g. ARRefund is sent as "RF".
		/// </summary>
		private void NewDocument()
		{
			if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
				return;

			using (DialogCashBookOption dialog = new DialogCashBookOption(this.myDBSetting))
			{
				// Cancelling the dialog leaves without creating anything.
				if (dialog.ShowDialog(this) == DialogResult.Cancel) return;

				if (dialog.CashType == CashTransactionType.GeneralReceipt)
					New(CashBookType.CashReceipt);
				else if (dialog.CashType == CashTransactionType.GeneralPayment)
					New(CashBookType.CashPayment);
				else if (dialog.CashType == CashTransactionType.ARPayment)
					Controller.DocumentDispatcher.New(myDBSetting, "RP");
				else if (dialog.CashType == CashTransactionType.ARRefund)
					Controller.DocumentDispatcher.New(myDBSetting, "RF");
				else if (dialog.CashType == CashTransactionType.ARDeposit)
					Controller.DocumentDispatcher.New(myDBSetting, "RS");
				else if (dialog.CashType == CashTransactionType.APPayment)
					Controller.DocumentDispatcher.New(myDBSetting, "PP");
				else if (dialog.CashType == CashTransactionType.APRefund)
					Controller.DocumentDispatcher.New(myDBSetting, "PF");
				else if (dialog.CashType == CashTransactionType.APDeposit)
					Controller.DocumentDispatcher.New(myDBSetting, "PS");
			}
		}

		/// <summary>
		/// Summaries are only built once data is bound, since Layout can fire while the grid is
		/// still empty.
		/// </summary>
		private void gridViewGLMain_Layout(object sender, EventArgs e)
		{
			if (gridControlAll.DataSource != null)
				InitGroupSummary();
		}

		private void Find()
		{
			using (FormCashBookFind find = new FormCashBookFind(myCashBookCmd))
				find.ShowDialog(this);
		}

		/// <summary>
		/// Loads data lazily. The query runs only the first time the panel is shown while the grid
		/// is still unbound; later toggles just change visibility.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
			if (panelGrid.Visible &&
				gridControlAll.DataSource == null)
			{
				SearchAll(false);
				// Binding happens after SearchAll, so the grid binds to the table that query
				// filled.
				gridControlAll.DataSource = myCashBookCmd.DataTableAllMaster;
			}
		}

		/// <summary>
		/// Requires the edit right. When the printed-document policy is on and the document has
		/// been printed at least once, a further right is checked with a warning message.
		/// </summary>
		private void EditDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT", this))
				return;

			string docNo = "";
			long editDocKey = GetSelectedDocKey(ref docNo);
			if (editDocKey > -1)
			{
				// Short-circuit order matters: the print count is queried only when the policy is
				// enabled, and the extra right is asked only for printed documents.
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", editDocKey) > 0 &&
					!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditSpecialWarningMessage)))
					return;

				Edit(editDocKey);
			}
		}

		private void ViewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_VIEW", this))
				return;

			string docNo = "";
			long viewDocKey = GetSelectedDocKey(ref docNo);
			if (viewDocKey > -1)
				View(viewDocKey);
		}

		/// <summary>
		/// Previews the focused document as an official receipt when its grid DocType is "OR",
		/// otherwise as a payment voucher, after the preview right and the printed-document right.
		/// </summary>
		private void PreviewDocument(bool useDefaultReport)
		{
			string docNo = "";
			long previewDocKey = GetSelectedDocKey(ref docNo);
			// Key is checked first, so with no selection the user sees the selection message
			// rather than an access prompt.
			if (previewDocKey > -1)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", true))
					return;

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", previewDocKey) > 0 &&
					!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ReportPreviewSpecialWarningMessage)))
					return;

				CashBookReportCommand cbRptCmd = CashBookReportCommand.Create(myCashBookCmd.DBSetting, new CashBookReportCriteria(myCashBookCmd.DBSetting));
				string docType = GetSelectedDocType();
				// SourceType decides where email and fax details come from. Documents sourced from
				// "RP", "RF", "PP" or "PF" take them from the AR/AP source document; all others
				// take them from the cash book document.
				DataRow row = myDBSetting.GetFirstDataRow("SELECT SourceType, SourceKey, DocNo, DealWith FROM CB WHERE DocKey=?", previewDocKey);
				if (row != null)
				{
					if (row["SourceType"].ToString() == "RP" || row["SourceType"].ToString() == "RF" ||
						row["SourceType"].ToString() == "PP" || row["SourceType"].ToString() == "PF")
					{
						Report.EmailAndFaxInfo emailAndFaxInfo = GetEmailAndFaxInfoForARAPDoc(row["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["SourceKey"]), myDBSetting);

						if (docType == "OR")
						{
							Report.ReportInfo ri = new Report.ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""),
								"GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
							ri.UpdatePrintCountTableName = "CB";
							ri.EmailAndFaxInfo = emailAndFaxInfo;
							ri.DocKey = previewDocKey;
							ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
							ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
							
							// The script may clear AllowPreview to cancel the preview. The same
							// args object is stored in Tag so CheckBeforePrint and
							// CheckBeforeExport can read AllowPrint and AllowExport later.
							BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
							myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
							ri.Tag = args;
							if (args.AllowPreview)
								Report.ReportTool.PreviewReport("Official Receipt",
									cbRptCmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { previewDocKey }),
									myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), ri);
						}
						else
						{
							Report.ReportInfo ri = new Report.ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""),
								"GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
							ri.UpdatePrintCountTableName = "CB";
							ri.EmailAndFaxInfo = emailAndFaxInfo;
							ri.DocKey = previewDocKey;
							ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
							ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
							
							BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
							myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
							ri.Tag = args;
							if (args.AllowPreview)
								Report.ReportTool.PreviewReport("Payment Voucher",
									cbRptCmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { previewDocKey }),
									myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), ri);
						}
					}
					else if (docType == "OR")
					{
						Report.ReportInfo ri = new Report.ReportInfo(Localizer.GetString(CashBookString.ReceiptVoucher, ""),
							"GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
						ri.UpdatePrintCountTableName = "CB";
						ri.DocKey = previewDocKey;
						ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
						ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
						// Cash book documents take their email and fax details from
						// CashBookReportCommand, with the report kind matching the receipt or
						// payment branch.
						ri.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(previewDocKey, myDBSetting, CashBookType.CashReceipt);
						
						BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
						myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
						ri.Tag = args;
						if (args.AllowPreview)
							Report.ReportTool.PreviewReport("Official Receipt",
								cbRptCmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { previewDocKey }),
								myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), ri);
					}
					else
					{
						Report.ReportInfo ri = new Report.ReportInfo(Localizer.GetString(CashBookString.PaymentVoucher, ""),
							"GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
						ri.UpdatePrintCountTableName = "CB";
						ri.DocKey = previewDocKey;
						ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
						ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
						ri.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(previewDocKey, myDBSetting, CashBookType.CashPayment);
						
						BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
						myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
						ri.Tag = args;
						if (args.AllowPreview)
							Report.ReportTool.PreviewReport("Payment Voucher",
								cbRptCmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { previewDocKey }),
								myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), ri);
					}
				}
			}
		}

		/// <summary>
		/// Called by the report viewer before printing. Tag must hold the
		/// BeforePreviewDocumentEventArgs set by PreviewDocument, or the cast throws. The script's
		/// AllowPrint veto is checked before the printed-document right.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
				!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ReportPrintSpecialWarningMessage)))
				return false;			

			return true;
		}

		/// <summary>
		/// Same two-stage check as CheckBeforePrint, but uses AllowExport and the printed-export
		/// right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
				CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
				!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ReportExportSpecialWarningMessage)))
				return false;

			return true;
		}

		/// <summary>
		/// Prints straight to the report command without a preview. The report kind follows the
		/// grid DocType exactly as in PreviewDocument.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
			string docNo = "";
			long printDocKey = GetSelectedDocKey(ref docNo);
			if (printDocKey > -1)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", true))
					return;
				
				CashBookReportCommand cbRptCmd = CashBookReportCommand.Create(myCashBookCmd.DBSetting, new CashBookReportCriteria(myCashBookCmd.DBSetting));
				string docType = this.GetSelectedDocType();
				DataRow row = myDBSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM CB WHERE DocKey=?", printDocKey);
				// A missing CB row falls through to the plain branch, which prints from the key
				// alone.
				if (row != null &&
					(row["SourceType"].ToString() == "RP" || row["SourceType"].ToString() == "RF" ||
					row["SourceType"].ToString() == "PP" || row["SourceType"].ToString() == "PF"))
				{
					Report.EmailAndFaxInfo emailAndFaxInfo = GetEmailAndFaxInfoForARAPDoc(row["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(row["SourceKey"]), myDBSetting);

					if (docType == "OR")
						cbRptCmd.PrintOfficialReceipt(printDocKey, useDefaultReport, emailAndFaxInfo);
					else
						cbRptCmd.PrintPaymentVoucher(printDocKey, useDefaultReport, emailAndFaxInfo);
				}
				else
				{
					if (docType == "OR")
						cbRptCmd.PrintOfficialReceipt(new long[] { printDocKey }, useDefaultReport);
					else
						cbRptCmd.PrintPaymentVoucher(new long[] { printDocKey }, useDefaultReport);
				}
			}
		}

		/// <summary>
		/// Builds email and fax details for an AR/AP source document. The docType picks the table
		/// and the debtor or creditor join; any other code throws ArgumentException. A key with no
		/// row returns an empty info object.
		/// </summary>
		public static Report.EmailAndFaxInfo GetEmailAndFaxInfoForARAPDoc(String docType, long docKey, CYDETOR.Data.DBSetting dbSetting)
		{
			String strSqlCmd = "";
			// Left outer joins keep the document when the party record is missing; the party
			// fields then read as DBNull, which ToString turns into empty strings.
			if (docType == "RP")
				strSqlCmd = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
					"From ARPayment A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo " +
					"WHERE A.DocKey = ?";
			else if (docType == "RF")
				strSqlCmd = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
					"From ARRefund A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo " +
					"WHERE A.DocKey = ?";
			else if (docType == "PP")
				strSqlCmd = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
					"From APPayment A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo " +
					"WHERE A.DocKey = ?";
			else if (docType == "PF")
				strSqlCmd = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
					"From APRefund A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo " +
					"WHERE A.DocKey = ?";
			else
				throw new ArgumentException("docType must be either ARPayment, ARRefund, APPayment, APRefund", "docType");

			DataRow row = dbSetting.GetFirstDataRow(strSqlCmd, docKey);
			if (row == null)
				return new CYDETOR.TelroNex.Report.EmailAndFaxInfo();

			CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo = new CYDETOR.TelroNex.Report.EmailAndFaxInfo();
			emailAndFaxInfo.Email = row["EmailAddress"].ToString();
			emailAndFaxInfo.FaxNumber = row["Fax1"].ToString();
			emailAndFaxInfo.FaxRecipient = row["Name"].ToString();
			// Example: localized type text "Payment", DocNo "100" and Name "N" give "Payment 100,
			// dated <date in the configured format>, for N".
			emailAndFaxInfo.Subject = string.Format("{0} {1}, dated {2}, for {3}",
				Document.DocumentType.ToLocalizedString(docType),
				row["DocNo"].ToString(),
                CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])),
				row["Name"].ToString());
			string attachmentFilename = string.Format("{0} {1} for {2}",
				Document.DocumentType.ToLocalizedString(docType),
				row["DocNo"].ToString(),
				row["Name"].ToString());
			// The attachment name drops the date and is passed through ConvertToValidFilename so
			// that a DocNo or party name is turned into a usable file name.
			emailAndFaxInfo.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(attachmentFilename);
			return emailAndFaxInfo;
		}

		/// <summary>
		/// Runs the checks in this order, stopping at the first failure: delete right, a selected
		/// row, printed-document right, no POS posting origin, the document's own CheckForDelete,
		/// bank reconciliation of its payments, then user confirmation.
		/// </summary>
		private void DeleteDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DELETE", this))
				return;

			string docNo = "";
			long deleteDocKey = this.GetSelectedDocKey(ref docNo);
			if (deleteDocKey > -1)
			{
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", deleteDocKey) > 0 &&
					!this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteSpecialWarningMessage)))
					return;

				string doctype = GetSelectedDocType();
				// A non-empty document number means the entry came from POS posting. The error
				// message names that posting, and the delete stops.
				string posDocDocNo = CYDETOR.TelroNex.POSHelper.GetPosPostingDocumentNo(myDBSetting, doctype, deleteDocKey);
				if (posDocDocNo.Length > 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, posDocDocNo));
					return;
				}
				
				CashBook cb;
				try
				{
					// Loaded only so CheckForDelete and the reconciliation check can inspect it; a
					// null result stops silently.
					cb = myCashBookCmd.View(deleteDocKey);
					if (cb == null) 
						return;
                    
					cb.CheckForDelete();
				}
				catch (AppException appEx)
				{
					AppMessage.ShowErrorMessage(this, appEx.Message);
					return;
				}

				// Checks the document's payment table against bank reconciliation status; a false
				// result stops the delete.
				if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, cb.DataTablePayment))
					return;

				if (AppMessage.ShowConfirmMessage(Localizer.GetString(CashBookStringId.ConfirmMessage_DeleteCashTransaction, docNo)))
				{
					try
					{
						myCashBookCmd.Delete(deleteDocKey);
						AppMessage.ShowMessage(Localizer.GetString(CashBookStringId.ShowMessage_DeleteSuccessfully));
					}
					catch (DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_OperationAborted));
					}
					catch (AppException appEx)
					{
						AppMessage.ShowErrorMessage(this, appEx.Message);
					}
				}
			}
		}

		/// <summary>
		/// Re-queries only the columns currently in the grid; allColumns is false.
		/// </summary>
		private void RefreshGrid()
		{
			SearchAll(false);
		}

		private void GeneralPrint()
		{
            Controller.CommandCenter.PrintCashTransactionListing();
		}

		private void DesignPaymentVoucherReport()
		{
			Report.ReportTool.DesignReport("Payment Voucher", this.myDBSetting);
		}

		private void DesignReceiptVoucherReport()
		{
			Report.ReportTool.DesignReport("Official Receipt", this.myDBSetting);
		}

		private void DesignCashTransactionListingReport()
		{
			Report.ReportTool.DesignReport("Cash Transaction Listing", this.myDBSetting);
		}

		/// <summary>
		/// Shows the report option dialog and then always saves, whether or not the user changed
		/// anything.
		/// </summary>
		private void ReportOption()
		{
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myCashBookCmd.ReportOption);
			myCashBookCmd.SaveReportOption();
		}

		/// <summary>
		/// Returns the DocKey of the focused data row and writes its DocNo into docNo, or -1 when
		/// nothing usable is focused. A negative handle, such as no row or a grid group row, also
		/// shows a message.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (gridViewGLMain.FocusedRowHandle >= 0)
			{
				DataRow row = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
				if (row != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					// DocNo may be absent if the user removed the column from the query. Then
					// docNo becomes e.g. "(Internal DocKey=57)" for key 57, so delete
					// confirmations still name the record.
					if (row.Table.Columns.IndexOf("DocNo") >= 0)
						docNo = row["DocNo"].ToString();
					else
						docNo = "(Internal DocKey=" + docKey.ToString() + ")";

					return docKey;
				}
			}
			else
				AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotSelected2));
			
			return -1;
		}

		/// <summary>
		/// Returns the focused row's DocType, or an empty string when no data row is focused, which
		/// callers treat as a payment voucher.
		/// </summary>
		private string GetSelectedDocType()
		{
			string docType = "";
			if (gridViewGLMain.FocusedRowHandle >= 0)
			{
				DataRow row = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
				if (row != null)
				{
					docType = row["DocType"].ToString();			
				}
			}
			
			return docType;
		}

		/// <summary>
		/// Loads the document and opens it: AR/AP-sourced entries open in their source module,
		/// others in the cash book entry form.
		/// </summary>
		private void View(long docKey)
		{
			CashBook clObj;
			try
			{
				clObj = myCashBookCmd.View(docKey);
				if (clObj == null)
					AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(this, appEx.Message);
				clObj = null;
			}
			if (clObj != null)
			{
				// Ten source codes count as AR/AP. Any other SourceType, including empty, opens
				// the cash book entry form.
				if ((String)clObj.SourceType == "RP" || (String)clObj.SourceType == "RF" || (String)clObj.SourceType == "RS" || (String)clObj.SourceType == "RU" || (String)clObj.SourceType == "RT" ||
					(String)clObj.SourceType == "PP" || (String)clObj.SourceType == "PF" || (String)clObj.SourceType == "PS" || (String)clObj.SourceType == "PU" || (String)clObj.SourceType == "PT")
				{
					string docType = clObj.SourceType.ToString();
					// Variant codes are folded into the deposit types before dispatch, e.g. "RT"
					// opens as "RS" and "PU" as "PS", with the source document's key.
					if (docType == "RU" || docType == "RT")
						docType = "RS";
					else if (docType == "PU" || docType == "PT")
						docType = "PS";

					Controller.DocumentDispatcher.Open(myDBSetting, docType, clObj.SourceKey);
				}
				else
				{
					StartEntryForm(clObj);
				}
			}
		}

		/// <summary>
		/// Like View, but loads for editing. Cash book documents must also pass CheckForEdit; a
		/// rejection is shown and no entry form opens.
		/// </summary>
		private void Edit(long docKey)
		{
			CashBook clObj = null;
			try
			{
				clObj = myCashBookCmd.Edit(docKey);
				if (clObj == null)
					AppMessage.ShowMessage(this, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(this, appEx.Message);
			}
			
			if (clObj != null)
			{
				if ((String)clObj.SourceType == "RP" || (String)clObj.SourceType == "RF" || (String)clObj.SourceType == "RS" || (String)clObj.SourceType == "RU" || (String)clObj.SourceType == "RT" ||
					(String)clObj.SourceType == "PP" || (String)clObj.SourceType == "PF" || (String)clObj.SourceType == "PS" || (String)clObj.SourceType == "PU" || (String)clObj.SourceType == "PT")
				{
					string docType = clObj.SourceType.ToString();
					if (docType == "RU" || docType == "RT")
						docType = "RS";
					else if (docType == "PU" || docType == "PT")
						docType = "PS";

					Controller.DocumentDispatcher.Edit(myDBSetting, docType, clObj.SourceKey);
				}
				else
				{
					try
					{
						clObj.CheckForEdit();
					}
					catch (AppException appEx)
					{
						AppMessage.ShowErrorMessage(this, appEx.Message);
						return;
					}
					StartEntryForm(clObj);
				}
			}
		}

		/// <summary>
		/// Creates a blank document of the given type and opens it. A null result opens nothing.
		/// </summary>
		private void New(CashBookType cType)
		{
			try
			{
				CashBook clObj = myCashBookCmd.AddNew(cType);
				
				if (clObj != null)
					StartEntryForm(clObj);
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(this, appEx.Message);			
			}
		}

		/// <summary>
		/// Queries the grid's master table using only the columns the grid needs, then raises
		/// OnFormLoadData.
		/// </summary>
		private void SearchAll(bool allColumns)
		{
			bool useYearMonthColumn = false;
			// If a visible Year or YearMonth column exists, the query is told to compute period
			// values. These fields are excluded from the column list below because they are not
			// selected directly.
			foreach(DevExpress.XtraGrid.Columns.GridColumn col in gridViewGLMain.Columns)
			{
				if (col.FieldName == "Year" || col.FieldName == "YearMonth")
				{
					if (col.VisibleIndex > -1)
					{
						useYearMonthColumn = true;
						break;
					}
				}
			}

			// DocKey and DocType are always selected, because selection, report choice and
			// UpdateDataSet depend on them, even when hidden; Delete, Year and YearMonth are never
			// selected.
			string selectColumns = CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewGLMain.Columns.View, "A", allColumns, 
				new string[] {"DocKey", "DocType"},
				new string[] {"Delete", "Year", "YearMonth"});
			// Payment fields are moved from alias A to alias C. Replace works on substrings, so a
			// column whose name begins with one of these names would be rewritten too.
			selectColumns = selectColumns.Replace("A.PaymentMethod", "C.PaymentMethod");
			selectColumns = selectColumns.Replace("A.PaymentAmt", "C.PaymentAmt");
			selectColumns = selectColumns.Replace("A.ChequeNo", "C.ChequeNo");
			selectColumns = selectColumns.Replace("A.PaymentBy", "C.PaymentBy");
			selectColumns = selectColumns.Replace("A.BankCharge", "C.BankCharge");
			try
			{
				// A query failure shows its message, but the load-data script still runs with
				// whatever the table holds.
				myCashBookCmd.InquireAllMaster(selectColumns, useYearMonthColumn);
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);
			}

			FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myCashBookCmd.DataTableAllMaster);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
		}

		#endregion CommandForm methods

		/// <summary>
		/// Passed to the grid layout helper. When it asks for a reload, every column is queried
		/// instead of only the visible ones.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e)
		{
			SearchAll(true);
		}

		private void FormCashBookCmd_Load(object sender, System.EventArgs e)
		{
			// Read-only grid setup for the "CB" table runs before ForceInitialize, so the grid's
			// schema is loaded with that setup applied.
			new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupReadOnlyGrid(this.gridViewGLMain, "CB", false);
			this.gridControlAll.ForceInitialize();//this will load cash book table schema
			// Any registry failure is swallowed, leaving the Tax column's designer settings and an
			// unset display name.
			try
			{
				CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
				colTax.Visible = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
				colTax.OptionsColumn.ShowInCustomizationForm = colTax.Visible;
				myTaxTypeDisplayName = dbRegistry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				colTax.Caption = myTaxTypeDisplayName;
			}
			catch
			{
			}

			// Indices are captured before SetModuleFeature may hide the columns, so the first hide
			// has real positions to restore later.
			myColCurrencyCodeVisibleIndex = colCurrencyCode.VisibleIndex;
			myColCurrencyRateVisibleIndex = colCurrencyRate.VisibleIndex;
			myColLocalNetTotalVisibleIndex = colLocalNetTotal.VisibleIndex;
			SetModuleFeature();
            myCustomizeGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewGLMain, new EventHandler(ReloadAllColumns));
            myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            // From here, module changes reach InvokeModuleFeature until FormClosed removes the
            // listener.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
				
			InitFormControls();
			// Runs last, because it may query data and needs the formats, columns and listeners
			// set up above.
			LoadCommandFormStartupState();
		}

		private void FormInitialize()
		{
			FormInitializeEventArgs args = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
		}

		/// <summary>
		/// Saves on every toggle, including the programmatic one made while loading.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			SaveCommandFormStartupState();
		}

		/// <summary>
		/// Display-only conversion for the Cancelled column: "T" shows the localized cancelled
		/// text, any other value shows blank, and null is left unchanged.
		/// </summary>
		private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;
			if (e.Value.ToString() == "T")
				e.Value = Localizer.GetString(CashBookCmdStringId.Cancelled);
			else
				e.Value = "";
		}

		/// <summary>
		/// Keeps the preview and print buttons' report kind in step with the focused row: "OR" rows
		/// use the receipt report, all others the voucher report.
		/// </summary>
		private void gridViewGLMain_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRow row = gridViewGLMain.GetDataRow(e.FocusedRowHandle);
			if (row != null)
			{
				if (row["DocType"].ToString() == "OR")
				{
					// The report type and DB setting are reapplied only when the kind actually
					// changes, not on every focus move.
					if (previewButton.ReportType != "Official Receipt")
					{
						previewButton.ReportType = "Official Receipt";
						previewButton.SetDBSetting(myDBSetting);
					}
					if (printButton.ReportType != "Official Receipt")
					{
						printButton.ReportType = "Official Receipt";
						printButton.SetDBSetting(myDBSetting);
					}
				}
				else
				{
					if (previewButton.ReportType != "Payment Voucher")
					{
						previewButton.ReportType = "Payment Voucher";
						previewButton.SetDBSetting(myDBSetting);
					}
					if (printButton.ReportType != "Payment Voucher")
					{
						printButton.ReportType = "Payment Voucher";
						printButton.SetDBSetting(myDBSetting);
					}
				}
			}
		}

		/// <summary>
		/// Unbinds the grid, then removes both listeners so later saves or module changes no longer
		/// call into this closed form, releases the controller, and finally raises OnFormClosed.
		/// </summary>
		private void FormCashBookCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			//Clean up
			gridControlAll.DataSource = null;
			myCashBookCmd = null;
			if (myUpdateDataSetDelegate != null)
			{
				// Removal uses the stored instance; a new delegate for the same method would be a
				// different registration.
				CashBookCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
				myUpdateDataSetDelegate = null;
			}
			if (myModuleDelegate != null)
			{
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
				myModuleDelegate = null;
			}
			if (myCommandFormController != null)
			{
                myCommandFormController.Cleanup();
				myCommandFormController = null;
			}
			FormClosedEventArgs args = new FormClosedEventArgs(this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
		}

		private void gridViewGLMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
		}

		/// <summary>
		/// Applies a saved or deleted document to the bound grid without a full reload. The master
		/// table must hold at least one row, since its first row gives the DocKey. If the grid is
		/// unbound or has no columns, nothing happens.
		/// </summary>
		private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
		{
			DataTable gridTable = (DataTable)gridControlAll.DataSource;
			if (gridTable == null || gridTable.Columns.Count == 0)
				return;

			DataTable masterTable = ds.Tables["Master"];
			DataTable paymentTable = ds.Tables["Payment"];
			long docKey = CYDETOR.Data.Convert.ToInt64(masterTable.Rows[0]["DocKey"]);
			// One document may show as several grid rows, one per payment, when the grid includes
			// payment fields.
			DataRow[] gridRows = gridTable.Select("DocKey = " + docKey.ToString());

			if (action == AsyncDataSetUpdateAction.Update)
			{
				bool hasPaymentColumn = false;
				// Payment mode is on when any grid column other than DocKey also exists in the
				// payment table, e.g. a visible PaymentAmt.
				foreach (DataColumn col in gridTable.Columns)
				{
					if (string.Compare(col.ColumnName, "DocKey", true) != 0 && paymentTable.Columns.IndexOf(col.ColumnName) >= 0)
					{
						hasPaymentColumn = true;
						break;
					}
				}
				// No existing rows means a new document. In payment mode it gets one new row per
				// payment, otherwise one.
				if (gridRows.Length == 0)
				{
					int newRowCount = 1;
					if (hasPaymentColumn)
						newRowCount = paymentTable.Select().Length;

					if (newRowCount > 0)
					{
						gridRows = new DataRow[newRowCount];
						for (int i = 0; i < newRowCount; i++)
							gridRows[i] = gridTable.NewRow();
					}
				}

				if (gridRows.Length != 0)
				{
					DataRow[] paymentRows = paymentTable.Select();
					// Example: an update with 3 payments where the grid shows 2 rows. The array
					// grows to 3 and the third row is created. With 1 payment and 2 rows, row 2 is
					// deleted by the else branch below.
					if (hasPaymentColumn && paymentRows.Length > gridRows.Length)
					{
						DataRow[] moreRows = new DataRow[paymentRows.Length];
						Array.Copy(gridRows, moreRows, gridRows.Length);
						for (int i = gridRows.Length; i < moreRows.Length; i++)
							moreRows[i] = gridTable.NewRow();
						gridRows = moreRows;
					}
					for (int i = 0; i < gridRows.Length; i++)
					{
						if (i < paymentRows.Length)
						{
							DataRow gridRow = gridRows[i];
							foreach (DataColumn col in gridRow.Table.Columns)
							{
								// Master values are copied first and payment values second, so a
								// column name found in both tables ends up with the payment value.
								int index = masterTable.Columns.IndexOf(col.ColumnName);
								if (index >= 0)
									gridRow[col] = masterTable.Rows[0][index];

								index = paymentTable.Columns.IndexOf(col.ColumnName);
								if (index >= 0)
									gridRow[col] = paymentRows[i][index];
							}
							gridRow.EndEdit();
							// Only rows created by this method are still detached; existing rows
							// were already in the table.
							if (gridRow.RowState == DataRowState.Detached)
								gridTable.Rows.Add(gridRow);
						}
						else
							gridRows[i].Delete();
					}
				}

				// Moves focus to the first visible row of this document so that the edited or new
				// document stays selected.
				for (int rowHandle = 0; rowHandle < gridViewGLMain.RowCount; rowHandle++)
				{
					DataRow row = gridViewGLMain.GetDataRow(rowHandle);
					if (row != null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
					{
						gridViewGLMain.FocusedRowHandle = rowHandle;
						return;
					}
				}
			}
			else
			{
				// Deleted rows are committed at once with AcceptChanges, which removes them from
				// the table. Note that this commits every pending change in the grid table, not
				// only this document's.
				foreach (DataRow row in gridRows)
					row.Delete();
				gridTable.AcceptChanges();
			}
		}
		
		/// <summary>
		/// Static entry point for opening a document by key from outside this window. It creates
		/// its own command and always uses the cash book entry form, without the SourceType routing
		/// of the instance View.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_VIEW", true))
				return;

			CashBookCommand cmd = CashBookCommand.Create(dbSetting);
			CashBook clObj;
			try
			{
				clObj = cmd.View(docKey);
				if (clObj == null)
					AppMessage.ShowMessage(Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);
				clObj = null;
			}
			if (clObj != null)
			{
				CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.StartEntryForm(clObj);
			}
		}

		/// <summary>
		/// Same as the key overload, but looks the document up by document number.
		/// </summary>
		public static void ViewDocument(CYDETOR.Data.DBSetting dbSetting, String docNo)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_VIEW", true))
				return;

			CashBookCommand cmd = CashBookCommand.Create(dbSetting);
			CashBook clObj;
			try
			{
				clObj = cmd.View(docNo);
				if (clObj == null)
					AppMessage.ShowMessage(Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);
				clObj = null;
			}
			if (clObj != null)
			{
				CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.StartEntryForm(clObj);
			}
		}

		/// <summary>
		/// Static edit by document number. It checks the edit right, then opens the entry form
		/// without the CheckForEdit or printed-document checks of the instance Edit.
		/// </summary>
		public static void EditDocument(CYDETOR.Data.DBSetting dbSetting, String docNo)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_EDIT", true))
				return;

			CashBookCommand cmd = CashBookCommand.Create(dbSetting);
			CashBook clObj;
			try
			{
				clObj = cmd.Edit(docNo);
				if (clObj == null)
					AppMessage.ShowMessage(Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);
				clObj = null;
			}
			if (clObj != null)
			{
				CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.StartEntryForm(clObj);
			}
		}

		/// <summary>
		/// Static creation of a cash book document of the given type with its own command object.
		/// </summary>
		public static void NewDocument(CYDETOR.Data.DBSetting dbSetting, CashBookType cType)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_NEW", true))
				return;

			CashBookCommand cmd = CashBookCommand.Create(dbSetting);
			CashBook clObj;
			try
			{
				clObj = cmd.AddNew(cType);
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);			
				clObj = null;
			}
			if (clObj != null)
			{
				CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.StartEntryForm(clObj);
			}
		}

		/// <summary>
		/// Static counterpart of the instance NewDocument. The dialog is shown without an owner
		/// window, and general receipts and payments go through the static overload.
		/// </summary>
		public static void NewDocument(CYDETOR.Data.DBSetting dbSetting)
		{
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_NEW", true))
				return;

			using (DialogCashBookOption dialog = new DialogCashBookOption(dbSetting))
			{
				if (dialog.ShowDialog() == DialogResult.Cancel) return;

				if (dialog.CashType == CashTransactionType.GeneralReceipt)
					NewDocument(dbSetting, CashBookType.CashReceipt);
				else if (dialog.CashType == CashTransactionType.GeneralPayment)
					NewDocument(dbSetting, CashBookType.CashPayment);
				else if (dialog.CashType == CashTransactionType.ARPayment)
					Controller.DocumentDispatcher.New(dbSetting, "RP");
				else if (dialog.CashType == CashTransactionType.ARRefund)
					Controller.DocumentDispatcher.New(dbSetting, "RF");
				else if (dialog.CashType == CashTransactionType.ARDeposit)
					Controller.DocumentDispatcher.New(dbSetting, "RS");
				else if (dialog.CashType == CashTransactionType.APPayment)
					Controller.DocumentDispatcher.New(dbSetting, "PP");
				else if (dialog.CashType == CashTransactionType.APRefund)
					Controller.DocumentDispatcher.New(dbSetting, "PF");
				else if (dialog.CashType == CashTransactionType.APDeposit)
					Controller.DocumentDispatcher.New(dbSetting, "PS");
			}
		}

		/// <summary>
		/// Opens a document restored from a temporary record by key, in the entry form. No access
		/// right is checked here.
		/// </summary>
		public static void EditTempDocument(CYDETOR.Data.DBSetting dbSetting, long docKey)
		{
			CashBookCommand cmd = CashBookCommand.Create(dbSetting);
			CashBook clObj;
			try
			{
				clObj = cmd.LoadFromTempDocument(docKey);
				if (clObj == null)
					AppMessage.ShowMessage(Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
			}
			catch (AppException appEx)
			{
				AppMessage.ShowErrorMessage(appEx.Message);
				clObj = null;
			}
			if (clObj != null)
			{
				CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd.StartEntryForm(clObj);
			}
		}
		#endregion Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashBookCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.gridControlAll = new DevExpress.XtraGrid.GridControl();
            this.gridViewGLMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblShowAll = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGLMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).BeginInit();
            this.panelCmd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.printButton);
            this.panelGrid.Controls.Add(this.previewButton);
            this.panelGrid.Controls.Add(this.gridControlAll);
            this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
            this.panelGrid.Controls.Add(this.sbtnRefresh);
            this.panelGrid.Controls.Add(this.sbtnView);
            this.panelGrid.Controls.Add(this.sbtnDel);
            this.panelGrid.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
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
            // gridControlAll
            // 
            resources.ApplyResources(this.gridControlAll, "gridControlAll");
            this.gridControlAll.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlAll.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControlAll.MainView = this.gridViewGLMain;
            this.gridControlAll.Name = "gridControlAll";
            this.gridControlAll.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.gridControlAll.UseEmbeddedNavigator = true;
            this.gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGLMain});
            // 
            // gridViewGLMain
            // 
            this.gridViewGLMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocNo,
            this.colDocDate,
            this.colDocNo2,
            this.colDocType,
            this.colDealWith,
            this.colDescription,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colCancelled,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colTax,
            this.colPrintCount,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colPaymentMethod,
            this.colChequeNo,
            this.colPaymentAmt,
            this.colPaymentBy,
            this.colBankCharge,
            this.colPostDetailDescription,
            this.colYearMonth,
            this.colYear,
            this.colTaxDate});
            this.gridViewGLMain.GridControl = this.gridControlAll;
            this.gridViewGLMain.Name = "gridViewGLMain";
            this.gridViewGLMain.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewGLMain.OptionsView.ShowFooter = true;
            this.gridViewGLMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridViewGLMain.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewGLMain_CustomDrawGroupPanel);
            this.gridViewGLMain.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGLMain_FocusedRowChanged);
            this.gridViewGLMain.Layout += new System.EventHandler(this.gridViewGLMain_Layout);
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
            this.colDocNo2.OptionsColumn.AllowEdit = false;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            this.colDealWith.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentMethod
            // 
            resources.ApplyResources(this.colPaymentMethod, "colPaymentMethod");
            this.colPaymentMethod.FieldName = "PaymentMethod";
            this.colPaymentMethod.Name = "colPaymentMethod";
            this.colPaymentMethod.OptionsColumn.AllowEdit = false;
            // 
            // colChequeNo
            // 
            resources.ApplyResources(this.colChequeNo, "colChequeNo");
            this.colChequeNo.FieldName = "ChequeNo";
            this.colChequeNo.Name = "colChequeNo";
            this.colChequeNo.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentAmt
            // 
            resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
            this.colPaymentAmt.FieldName = "PaymentAmt";
            this.colPaymentAmt.Name = "colPaymentAmt";
            this.colPaymentAmt.OptionsColumn.AllowEdit = false;
            // 
            // colPaymentBy
            // 
            resources.ApplyResources(this.colPaymentBy, "colPaymentBy");
            this.colPaymentBy.FieldName = "PaymentBy";
            this.colPaymentBy.Name = "colPaymentBy";
            this.colPaymentBy.OptionsColumn.AllowEdit = false;
            // 
            // colBankCharge
            // 
            resources.ApplyResources(this.colBankCharge, "colBankCharge");
            this.colBankCharge.FieldName = "BankCharge";
            this.colBankCharge.Name = "colBankCharge";
            this.colBankCharge.OptionsColumn.AllowEdit = false;
            // 
            // colPostDetailDescription
            // 
            resources.ApplyResources(this.colPostDetailDescription, "colPostDetailDescription");
            this.colPostDetailDescription.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPostDetailDescription.FieldName = "PostDetailDesc";
            this.colPostDetailDescription.Name = "colPostDetailDescription";
            this.colPostDetailDescription.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colYearMonth
            // 
            resources.ApplyResources(this.colYearMonth, "colYearMonth");
            this.colYearMonth.FieldName = "YearMonth";
            this.colYearMonth.Name = "colYearMonth";
            this.colYearMonth.OptionsColumn.AllowEdit = false;
            // 
            // colYear
            // 
            resources.ApplyResources(this.colYear, "colYear");
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.OptionsColumn.AllowEdit = false;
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
            // panelCmd
            // 
            this.panelCmd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCmd.Controls.Add(this.lblPrint);
            this.panelCmd.Controls.Add(this.lblFind);
            this.panelCmd.Controls.Add(this.lblNew);
            this.panelCmd.Controls.Add(this.lblShowAll);
            this.panelCmd.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCmd, "panelCmd");
            this.panelCmd.Name = "panelCmd";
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
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.Name = "lblFind";
            this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
            this.lblFind.Properties.Appearance.Options.UseBackColor = true;
            this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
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
            this.panelHeader1.HelpTopicId = "Cash_Book_Entry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
            // 
            // FormCashBookCmd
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
            this.Name = "FormCashBookCmd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCashBookCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormCashBookCmd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGLMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCmd)).EndInit();
            this.panelCmd.ResumeLayout(false);
            this.panelCmd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
