/*
 * Lists cash book documents in a grid and dispatches new, edit, view, delete, preview and print
 * commands for the focused row. The constructor creates the command object, registers
 * UpdateDataSet with CashBookCommand.DataSetUpdate and builds a CashBookCommandFormController that
 * binds the toolbar, links and buttons to the private command methods. On Load the tax and
 * currency columns are set from the registry and the module license, a module listener is added,
 * and the stored startup flag decides whether SearchAll runs at once. Rows whose source type is a
 * receivable or payable document are routed to DocumentDispatcher rather than the cash book entry
 * form. FormClosed removes the registrations made earlier and runs the OnFormClosed script. The
 * static API methods at the end give other code the view, edit and new paths without an open form.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Local=CYDETOR.Localization;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Scripting;


namespace CYDETOR.TelroNex.GL.CashBook
{
	[SingleInstanceThreadForm]
	public class FormCashBookCmd : DevExpress.XtraEditors.XtraForm
	{
        #region private attributes

		/// <summary>
		/// Command object for this database setting; its DataTableAllMaster is the table the grid
		/// binds to, and it serves View, Edit, AddNew and Delete. FormClosed sets it to null.
		/// </summary>
		private CashBookCommand myCashBookCmd;
        /// <summary>
        /// The delegate registered with CashBookCommand.DataSetUpdate in the constructor, kept so
        /// FormClosed can remove that same registration.
        /// </summary>
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private DBSetting myDBSetting;
        /// <summary>
        /// Routes toolbar and link clicks to the private command methods wired in
        /// InitCommandFormController; FormClosed calls its Cleanup and clears it.
        /// </summary>
        private CashBookCommandFormController myCommandFormController;
        /// <summary>
        /// Listener added to the module controller in Load and removed in FormClosed; it is kept in
        /// a field so the same instance can be removed.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// The three saved visible indexes are captured in Load from the designed layout, then used
        /// by SetModuleFeature to restore the currency columns when multi-currency is enabled again
        /// after being hidden (index -1).
        /// </summary>
        private int myColCurrencyCodeVisibleIndex;
        private int myColCurrencyRateVisibleIndex;
        private int myColLocalNetTotalVisibleIndex;
        /// <summary>
        /// Created in Load only after the first SetModuleFeature call, so that first call skips
        /// SaveDefaultLayout because this is still null.
        /// </summary>
        private XtraUtils.CustomizeGridLayout myCustomizeGridLayout;
        /// <summary>
        /// Caption read from the registry in Load; used as the tax column caption and as the label
        /// of the tax group summary.
        /// </summary>
        private string myTaxTypeDisplayName;

        protected Settings.DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        //Handle show group summary
        private string myGroupSummaryId = "";

        #endregion

        #region Constractor
		
		/// <summary>
		/// Every field the command methods depend on is set here before Load runs: settings,
		/// authentication, command object, script object, dataset update delegate and controller.
		/// </summary>
		public FormCashBookCmd(DBSetting dbSetting)
		{
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            myCashBookCmd = CashBookCommand.Create(myDBSetting);
            // Subscribes the shared confirmation form handler, so the command can ask the user
            // before it changes tax transactions.
            myCashBookCmd.ConfirmChangeTaxTransFormEvent += CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;

            // The script object must exist before FormInitialize, SearchAll and FormClosed, which
            // all call RunMethod on it.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "CashBookCommandForm");

            // Registers UpdateDataSet so documents saved or deleted through the command are merged
            // into the open grid; the assignment also stores the delegate for removal on close.
            CashBookCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
			// Needs barManager1, which InitializeComponent has already created.
			InitCommandFormController(barManager1);
			Help.HelpProvider.SetHelpTopic(panelHeader1, "Cash_Book_Entry.htm");
            // Activity Log
			ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Local.Localizer.GetString(CashBookString.OpenCashBook, myUserAuthentication.LoginUserID));

        }

        #endregion

		#region Init Form Controller
		
		/// <summary>
		/// The shared command events and control bindings are set through the CommandFormController
		/// base type, while the three design-report events and the report option event are set on
		/// the cash book controller directly.
		/// </summary>
		private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
		{
            this.myCommandFormController = new CashBookCommandFormController(myDBSetting, this, barManager);
            ((CommandFormController)this.myCommandFormController).NewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.NewDocument);
            ((CommandFormController)this.myCommandFormController).EditDocumentEvent = new System.Windows.Forms.MethodInvoker(this.EditDocument);
            ((CommandFormController)this.myCommandFormController).ViewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.ViewDocument);
            ((CommandFormController)this.myCommandFormController).DeleteDocumentEvent = new System.Windows.Forms.MethodInvoker(this.DeleteDocument);
            ((CommandFormController)this.myCommandFormController).PreviewWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            ((CommandFormController)this.myCommandFormController).PrintWithDefaultReportEvent = new CYDETOR.TelroNex.Controller.PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            ((CommandFormController)this.myCommandFormController).FindEvent = new System.Windows.Forms.MethodInvoker(this.Find);
            ((CommandFormController)this.myCommandFormController).GeneralPrintEvent = new System.Windows.Forms.MethodInvoker(this.GeneralPrint);
            ((CommandFormController)this.myCommandFormController).RefreshGridEvent = new System.Windows.Forms.MethodInvoker(this.RefreshGrid);
			((CommandFormController)this.myCommandFormController).ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);

            this.myCommandFormController.DesignPaymentVoucherReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignPaymentVoucherReport);
            this.myCommandFormController.DesignReceiptVoucherReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignReceiptVoucherReport);
            this.myCommandFormController.DesignListingStyleReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignCashTransactionListingReport);
            this.myCommandFormController.ReportOptionEvent = new System.Windows.Forms.MethodInvoker(this.ReportOption);

            ((CommandFormController)this.myCommandFormController).SetNewControl(this.lblNew);
            ((CommandFormController)this.myCommandFormController).SetFindControl(this.lblFind);
            ((CommandFormController)this.myCommandFormController).SetPrintControl(this.lblPrint);
            ((CommandFormController)this.myCommandFormController).SetShowAllControl(this.lblShowAll);
            ((CommandFormController)this.myCommandFormController).SetMainGridView(this.gridViewGLMain);
            ((CommandFormController)this.myCommandFormController).SetEditDocumentControl(this.sbtnEdit);
            ((CommandFormController)this.myCommandFormController).SetViewDocumentControl(this.sbtnView);
            ((CommandFormController)this.myCommandFormController).SetDeleteDocumentControl(this.sbtnDel);
            ((CommandFormController)this.myCommandFormController).SetPreviewWithDefaultReportControl(this.previewButton);
            ((CommandFormController)this.myCommandFormController).SetPrintWithDefaultReportControl(this.printButton);
            ((CommandFormController)this.myCommandFormController).SetRefreshGridControl(this.sbtnRefresh);

            // Applies hot tracking to the four command links in the header panel.
            CYDETOR.Controls.Utils.SetHottrackControls(new System.Windows.Forms.Control[4]
			{
				this.lblNew,
				this.lblFind,
				this.lblPrint,
				this.lblShowAll
			});
		}
		
		#endregion

        #region InitFormControls
        
        /// <summary>
        /// Registers display formats by field name: currency for the amount fields, the currency
        /// rate format for CurrencyRate, and date-time or date for the time stamps and dates;
        /// InitControls then applies them to this form's controls.
        /// </summary>
        private void InitFormControls()
        {
            XtraUtils.FormControlUtil utils = new XtraUtils.FormControlUtil(myDBSetting);

            utils.AddField("NetTotal", "Currency");
            utils.AddField("LocalNetTotal", "Currency");
            utils.AddField("Tax", "Currency");
            utils.AddField("PaymentAmt", "Currency");
            utils.AddField("BankCharge", "Currency");

            utils.AddField("CurrencyRate", "CurrencyRate");

            utils.AddField("LastModified", "DateTime");
            utils.AddField("CreatedTimeStamp", "DateTime");
            utils.AddField("DocDate", "Date");
            utils.AddField("TaxDate", "Date");
            utils.InitControls(this);
        }
        
        #endregion

		#region InitGroupSummary
		
		/// <summary>
		/// Builds a key from "DocNo" and the names of the visible summable columns. Example: with
		/// NetTotal and Tax visible and LocalNetTotal hidden the key is "DocNoNetTotalTax". If it
		/// matches myGroupSummaryId the existing summaries stay, so the frequent Layout events do
		/// not clear and rebuild them each time.
		/// </summary>
		private void InitGroupSummary()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(40);
			sb.Append("DocNo");
            if (this.colNetTotal.Visible)
			{
				sb.Append("NetTotal");
			}
            if (this.colLocalNetTotal.Visible)
            {
                sb.Append("LocalNetTotal");
            }
            if (this.colTax.Visible)
			{
				sb.Append("Tax");
			}
			string summaryId = sb.ToString();
			if (summaryId != this.myGroupSummaryId)
			{
				this.myGroupSummaryId = summaryId;
                this.gridViewGLMain.GroupSummary.Clear();
                // A count on DocNo is always added, whatever columns are visible.
                this.gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Local.Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
                if (colNetTotal.Visible)
                {
                    // Currency format string 0 comes from the decimal settings, so sums follow the
                    // configured number of decimals.
                    this.gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "NetTotal", null, Local.Localizer.GetString(GridGroupSummaryItemStringId.SumNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colLocalNetTotal.Visible)
                {
                    this.gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "LocalNetTotal", null, Local.Localizer.GetString(GridGroupSummaryItemStringId.SumLocalNetTotal, myDecimalSetting.GetCurrencyFormatString(0)));
                }
                if (colTax.Visible)
				{
					// The tax summary label is the registry caption followed by " = " and the
					// format, not a localized string.
					this.gridViewGLMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Tax", null, myTaxTypeDisplayName + " = " + myDecimalSetting.GetCurrencyFormatString(0));
				}
			}
		}
		
		#endregion

		#region Start Other Forms (Static)
		
		/// <summary>
		/// Opens FormCashBookEntry through ThreadForm by its assembly-qualified name; the Type
		/// array lets it find the constructor that matches the concrete cash book type, and the
		/// Object array supplies the instance.
		/// </summary>
		public static void StartEntryForm(CashBook cashBook)
		{
            ThreadForm form = new ThreadForm(typeof(FormCashBookEntry).AssemblyQualifiedName, new Type[] { cashBook.GetType() }, new Object[] { cashBook});
			form.Show();
        }

        #endregion

        #region Module Feature

		/// <summary>
		/// The controller argument is not used; BeginInvoke moves the work to the UI thread and
		/// runs it after the current message, and SetModuleFeature reads the controller again
		/// itself.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			BeginInvoke(new System.Windows.Forms.MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// When multi-currency is off, it saves the current visible indexes of the three currency
        /// columns and hides them with -1; when on, it puts back the saved indexes. Example:
        /// CurrencyCode at index 6 is saved as 6 and hidden, then shown at 6 again once the module
        /// is enabled. The columns also appear in the customization form only while the module is
        /// enabled.
        /// </summary>
        private void SetModuleFeature()
        {
			ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			if (!controller.MultiCurrency.Enable)
			{
                myColCurrencyCodeVisibleIndex = this.colCurrencyCode.VisibleIndex;
                myColCurrencyRateVisibleIndex = this.colCurrencyRate.VisibleIndex;
                myColLocalNetTotalVisibleIndex = this.colLocalNetTotal.VisibleIndex;
                this.colCurrencyCode.VisibleIndex = -1;
                this.colCurrencyRate.VisibleIndex = -1;
                this.colLocalNetTotal.VisibleIndex = -1;
            }
            else
            {
                this.colCurrencyCode.VisibleIndex = myColCurrencyCodeVisibleIndex;
                this.colCurrencyRate.VisibleIndex = myColCurrencyRateVisibleIndex;
                this.colLocalNetTotal.VisibleIndex = myColLocalNetTotalVisibleIndex;
            }

            this.colCurrencyCode.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            this.colLocalNetTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

			// Saves the layout as the new default so the customizer's default reflects the current
			// module state.
			if (myCustomizeGridLayout != null)
			{
				this.myCustomizeGridLayout.SaveDefaultLayout();
			}
        }

		#endregion

		#region Command Form Startup State
		
		/// <summary>
		/// Reads the show-at-startup flag, shows it in the check box, runs the OnFormInitialize
		/// script, and only then asks the controller to show or hide all records, so script changes
		/// are in place before any data is loaded.
		/// </summary>
		private void LoadCommandFormStartupState()
		{
			CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			bool showAtStartup = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID());
			// If this changes the check box, CheckedChanged calls SaveCommandFormStartupState,
			// which writes the value just read back to the registry.
			this.chkEdtShowAtStartup.Checked = showAtStartup;

            FormInitialize();

			this.myCommandFormController.ShowAll(showAtStartup);
        }

		/// <summary>
		/// Writes the check box state to the same registry ID that LoadCommandFormStartupState
		/// reads.
		/// </summary>
		private void SaveCommandFormStartupState()
		{
			CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID id = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.CashBookCommandFormStartupID();
			id.NewValue = this.chkEdtShowAtStartup.Checked;
			registry.SetValue(id);
        }

        #endregion

		#region NewDocument Command
		
		/// <summary>
		/// Needs the GL_CB_NEW right. The dialog's cash type decides the route: cash receipt and
		/// general payment create cash book documents here, and the six receivable or payable
		/// choices go to DocumentDispatcher with their type codes. Any other value does nothing.
		/// </summary>
		private void NewDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_NEW", this))
            {
                return;
            }

            DialogCashBookOption optionDlg = new DialogCashBookOption(myDBSetting);
            try
            {
                // Cancel returns at once; the finally block still disposes the dialog.
                if (optionDlg.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                if (optionDlg.CashType == CashTransactionType.CashReceipt)
                {
                    New(CashBookType.CashReceipt);
                }
                else if (optionDlg.CashType == CashTransactionType.GeneralPayment)
                {
                    New(CashBookType.CashPayment);
                }
                else if (optionDlg.CashType == CashTransactionType.ARPayment)
                {
                    DocumentDispatcher.New(myDBSetting, "RP");
                }
                else if (optionDlg.CashType == CashTransactionType.ARRefund)
                {
                    DocumentDispatcher.New(myDBSetting, "RF");
                }
                else if (optionDlg.CashType == CashTransactionType.ARDeposit)
                {
                    DocumentDispatcher.New(myDBSetting, "RS");
                }
                else if (optionDlg.CashType == CashTransactionType.APPayment)
                {
                    DocumentDispatcher.New(myDBSetting, "PP");
                }
                else if (optionDlg.CashType == CashTransactionType.APRefund)
                {
                    DocumentDispatcher.New(myDBSetting, "PF");
                }
                else if (optionDlg.CashType == CashTransactionType.APDeposit)
                {
                    DocumentDispatcher.New(myDBSetting, "PS");
                }
            }
            finally
            {
                // Runs on every path, including the early return after Cancel.
                optionDlg.Dispose();
            }
        }

        #endregion

        #region gridViewGLMain_Layout
        
        /// <summary>
        /// Layout is raised when columns are shown, hidden or moved, so the group summaries are
        /// refreshed here, but only after the grid is bound.
        /// </summary>
        private void gridViewGLMain_Layout(object sender, System.EventArgs e)
		{
			if (this.gridControlAll.DataSource != null)
			{
				this.InitGroupSummary();
			}
        }
        
        #endregion

        #region Find Command

        /// <summary>
        /// Modal find dialog that works on the same command object as this form.
        /// </summary>
        private void Find()
        {
            using (FormCashBookFind dlg = new FormCashBookFind(myCashBookCmd))
            {
			    dlg.ShowDialog(this);
            }
        }

        #endregion

        #region ShowAllRecords

        /// <summary>
        /// Shows or hides the grid panel. The first time it is shown, SearchAll fills
        /// DataTableAllMaster and the grid is then bound to it; later shows keep that binding, and
        /// RefreshGrid queries again.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            this.panelGrid.Visible = show;
            if (this.panelGrid.Visible)
            {
                if (this.gridControlAll.DataSource == null)
                {
                    // The query runs before binding, so the grid's first layout sees the filled
                    // table.
                    SearchAll(false);
                    this.gridControlAll.DataSource = myCashBookCmd.DataTableAllMaster;
                }
            }
        }

        #endregion

        #region EditDocument

        /// <summary>
        /// Needs GL_CB_EDIT. A document whose print count is above zero also needs
        /// GL_CB_PRINTED_EDIT, but only while the printed-document access policy is enabled; the
        /// print count is read only when the policy is on.
        /// </summary>
        private void EditDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT", this))
            {
                return;
            }

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
			// -1 means no data row is focused; GetSelectedDocKey has already shown a message when
			// no row handle is focused.
			if (docKey > -1)
			{
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EDIT", this, Local.Localizer.GetString(BaseStringId.YouAreNotAuthorizedToAlterPrintedDocument)))
                {
                    return;
                }

				Edit(docKey);
			}
        }

        #endregion

        #region ViewDocument

        /// <summary>
        /// Needs GL_CB_VIEW; opening is delegated to View, which also routes receivable and payable
        /// sources.
        /// </summary>
        private void ViewDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_VIEW", this))
            {
                return;
            }

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                View(docKey);
            }
        }

        #endregion

        #region PreviewDocument
		
		/// <summary>
		/// Unlike EditDocument, it gets the selected key before checking GL_CB_DOC_REPORT_PREVIEW.
		/// It reads the CB row to learn the source, builds a ReportInfo for an Official Receipt
		/// when the grid DocType is "OR" and a Payment Voucher for any other type, lets the
		/// BeforePreviewDocument script allow or block the preview, and hands CheckBeforePrint and
		/// CheckBeforeExport to the report tool.
		/// </summary>
		private void PreviewDocument(bool useDefaultReport)
		{
            string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW", true))
				{
                    return;
                }

                // A document that was already printed needs GL_CB_PRINTED_PREVIEW as well, but
                // only while the policy is enabled.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Local.Localizer.GetString(BaseStringId.YouAreNotAuthorizedToPreviewPrintedDocument)))
                {
                    return;
                }

				CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBookCmd.DBSetting, new CashBookReportCriteria(myCashBookCmd.DBSetting));
				// The report choice uses DocType from the focused grid row, not the CB row read
				// below.
				string docType = GetSelectedDocType();

                // check if reports from AR/AP
                DataRow dr = myDBSetting.GetFirstDataRow("SELECT SourceType, SourceKey, DocNo, DealWith FROM CB WHERE DocKey=?", new object[] { docKey });
                // If no CB row has this key, nothing is previewed.
                if (dr != null)
                {
                    // For RP, RF, PP and PF sources the email and fax details come from the linked
                    // debtor or creditor document; other sources, RS and PS among them, use the
                    // cash book's own details in the else branch.
                    if ((dr["SourceType"].ToString() == "RP" || dr["SourceType"].ToString() == "RF"
                        || dr["SourceType"].ToString() == "PP" || dr["SourceType"].ToString() == "PF"))
                    {
                        // SourceKey is the key of the receivable or payable document, not of the
                        // CB row.
                        EmailAndFaxInfo emailAndFaxInfo = GetEmailAndFaxInfoForARAPDoc(dr["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]), myDBSetting);

                        if (docType == "OR")
                        {
                            ReportInfo reportInfo = new ReportInfo(Local.Localizer.GetString(CashBookString.ReceiptVoucher, docNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT");
                            reportInfo.UpdatePrintCountTableName = "CB";
                            reportInfo.EmailAndFaxInfo = emailAndFaxInfo;
                            reportInfo.DocKey = docKey;
                            // These checks run when the user prints or exports from the preview,
                            // not now.
                            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                            BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                            // The script runs before the preview opens and can clear AllowPreview,
                            // AllowPrint or AllowExport on the shared arguments.
                            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                            // The arguments are kept in Tag because CheckBeforePrint and
                            // CheckBeforeExport cast Tag back to BeforePreviewDocumentEventArgs.
                            reportInfo.Tag = e;
                            // A script that clears AllowPreview stops the preview, and nothing is
                            // shown to the user.
                            if (e.AllowPreview)
                            {
                                ReportTool.PreviewReport("Official Receipt", cmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { docKey }), myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
                            }
                        }
                        else
                        {
                            ReportInfo reportInfo = new ReportInfo(Local.Localizer.GetString(CashBookString.PaymentVoucher, docNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT");
                            reportInfo.UpdatePrintCountTableName = "CB";
                            reportInfo.EmailAndFaxInfo = emailAndFaxInfo;
                            reportInfo.DocKey = docKey;
                            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

                            BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                            reportInfo.Tag = e;
                            if (e.AllowPreview)
                            {
                                ReportTool.PreviewReport("Payment Voucher", cmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { docKey }), myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
                            }
                        }
                    }
                    else
                    {
                        // Same flow as the branch above, but the email and fax details come from
                        // CashBookReportCommand, with the cash book type matching the report.
                        if (docType == "OR")
                        {
                            ReportInfo reportInfo = new ReportInfo(Local.Localizer.GetString(CashBookString.ReceiptVoucher, docNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT");
                            reportInfo.UpdatePrintCountTableName = "CB";
                            reportInfo.DocKey = docKey;
                            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                            reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting, CashBookType.CashReceipt);

                            BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                            reportInfo.Tag = e;
                            if (e.AllowPreview)
                            {
                                ReportTool.PreviewReport("Official Receipt", cmd.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { docKey }), myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
                            }
                        }
                        else
                        {
                            ReportInfo reportInfo = new ReportInfo(Local.Localizer.GetString(CashBookString.PaymentVoucher, docNo), "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT");
                            reportInfo.UpdatePrintCountTableName = "CB";
                            reportInfo.DocKey = docKey;
                            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
                            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
                            reportInfo.EmailAndFaxInfo = CashBookReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting, CashBookType.CashPayment);

                            BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                            reportInfo.Tag = e;
                            if (e.AllowPreview)
                            {
                                ReportTool.PreviewReport("Payment Voucher", cmd.GetPaymentVoucherReportDataSource("Payment Voucher", new long[] { docKey }), myDBSetting, useDefaultReport, false, BasicReportOption.Load("CashBookReportOption.setting"), reportInfo);
                            }
                        }
                    }
                }
			}
        }

        /// <summary>
        /// Refuses printing when the script cleared AllowPrint; otherwise a document already
        /// printed needs GL_CB_PRINTED_PRINT while the policy is enabled. The count is read at
        /// print time, so a print made earlier in the same session counts.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Local.Localizer.GetString(BaseStringId.YouAreNotAuthorizedToPrintPrintedDocument)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule as CheckBeforePrint, using AllowExport and GL_CB_PRINTED_EXPORT.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Local.Localizer.GetString(BaseStringId.YouAreNotAuthorizedToExportPrintedDocument)))
            {
                return false;
            }
            return true;
        }

        #endregion
		
		#region PrintDocument
		
		/// <summary>
		/// Prints straight from the command, without the preview script step. RP, RF, PP and PF
		/// sources use the overload that takes one key and the linked document's email and fax
		/// details; other documents use the array overload.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
            string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
                // The key is obtained first, so with no focused row the right is never checked.
                if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT", true))
                {
                    return;
                }

				CashBookReportCommand cmd = CashBookReportCommand.Create(myCashBookCmd.DBSetting, new CashBookReportCriteria(myCashBookCmd.DBSetting));
				string docType = GetSelectedDocType();

                // check if reports from AR/AP
                DataRow dr = myDBSetting.GetFirstDataRow("SELECT SourceType, SourceKey FROM CB WHERE DocKey=?", new object[] { docKey });
                // A missing CB row falls into the else branch and is printed through the array
                // overload.
                if (dr != null && (dr["SourceType"].ToString() == "RP" || dr["SourceType"].ToString() == "RF"
                    || dr["SourceType"].ToString() == "PP" || dr["SourceType"].ToString() == "PF"))
                {
                    EmailAndFaxInfo emailAndFaxInfo = GetEmailAndFaxInfoForARAPDoc(dr["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]), myDBSetting);
                    if (docType == "OR")
                    {
                        cmd.PrintOfficialReceipt(docKey, useDefaultReport, emailAndFaxInfo);
                    }
                    else
                    {
                        cmd.PrintPaymentVoucher(docKey, useDefaultReport, emailAndFaxInfo);
                    }
                }
                else
                {
                    if (docType == "OR")
                    {
                        cmd.PrintOfficialReceipt(new long[] { docKey }, useDefaultReport);
                    }
                    else
                    {
                        cmd.PrintPaymentVoucher(new long[] { docKey }, useDefaultReport);
                    }
                }
            }
        }


        /// <summary>
        /// Chooses a query by type code: RP and RF read the receivable payment or refund joined to
        /// the debtor, PP and PF read the payable payment or refund joined to the creditor. Any
        /// other code throws ArgumentException. The left outer join keeps the document when no
        /// debtor or creditor matches, and the name, fax and email then convert to empty strings.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfoForARAPDoc(string docType, long docKey, DBSetting dbSetting)
        {
            string sql = "";
            if (docType == "RP")
            {
                sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARPayment A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";
            }
            else if (docType == "RF")
            {
                sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARRefund A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";
            }
            else if (docType == "PP")
            {
                sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APPayment A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
            }
            else if (docType == "PF")
            {
                sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APRefund A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
            }
            else
            {
                throw new ArgumentException("docType must be either ARPayment, ARRefund, APPayment, APRefund", "docType");
            }

            // The key is passed as a query parameter, not put into the SQL text.
            DataRow dataRow = dbSetting.GetFirstDataRow(sql, new object[] { docKey });
            // A missing document yields empty details instead of an error, so preview and print
            // can still go ahead.
            if (dataRow == null)
            {
                return new EmailAndFaxInfo();
            }

            EmailAndFaxInfo info = new EmailAndFaxInfo();
            info.Email = dataRow["EmailAddress"].ToString();
            info.FaxNumber = dataRow["Fax1"].ToString();
            info.FaxRecipient = dataRow["Name"].ToString();
            // Example: type RP, DocNo 0005, a document date and company "ABC" give "<localized RP
            // name> 0005, dated <formatted date>, for ABC", with the date formatted by the general
            // settings.
            info.Subject = string.Format("{0} {1}, dated {2}, for {3}",
                DocumentType.ToLocalizedString(docType),
                dataRow["DocNo"].ToString(),
                Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"])),
                dataRow["Name"].ToString());
            // The file name leaves out the date and is passed through ConvertToValidFilename
            // before it is used for the PDF attachment.
            string s = string.Format("{0} {1} for {2}", DocumentType.ToLocalizedString(docType), dataRow["DocNo"].ToString(), dataRow["Name"].ToString());
            info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(s);

            return info;
        }

        #endregion
        #region DeleteDocument

        /// <summary>
        /// The checks run in order and each failure returns before anything is deleted: the
        /// GL_CB_DELETE right, a focused row, the printed-document right, a POS posting link, the
        /// document's own CheckForDelete, bank reconciliation of its payment rows, and finally user
        /// confirmation.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_DELETE", this))
            {
                return;
            }

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", docKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_DELETE", this, Local.Localizer.GetString(BaseStringId.YouAreNotAuthorizedToDeletePrintedDocument)))
                {
                    return;
                }

                string docType = GetSelectedDocType();
                // A non-empty number means the document was produced by a POS posting, and the
                // message names that posting.
                string posDocNo = TelroNex.POSHelper.GetPosPostingDocumentNo(myDBSetting, docType, docKey);
                if (posDocNo.Length > 0)
                {
                    AppMessage.ShowErrorMessage(this, Local.Localizer.GetString(CashBookStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, posDocNo));
                    return;
                }

                CashBook cashBook;
                try
                {
                    // The document is loaded only to run its delete checks and to supply its
                    // payment table; a null result means it no longer exists, and nothing is
                    // shown.
                    cashBook = myCashBookCmd.View(docKey);
                    if (cashBook == null)
                    {
                        return;
                    }
                    cashBook.CheckForDelete();
                }
                catch (AppException e)
                {
                    AppMessage.ShowErrorMessage(this, e.Message);
                    return;
                }

                // Checks the reconciliation status of the payment rows; the method returns false
                // to stop the deletion.
                if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, cashBook.DataTablePayment))
                {
                    return;
                }

                if (AppMessage.ShowConfirmMessage(Local.Localizer.GetString(CashBookStringId.ConfirmMessage_DeleteCashTransaction, docNo)))
                {
                    try
                    {
                        myCashBookCmd.Delete(docKey);
                        AppMessage.ShowMessage(Local.Localizer.GetString(CashBookStringId.ShowMessage_DeleteSuccessfully));
                    }
                    catch (DBConcurrencyException)
                    {
                        AppMessage.ShowErrorMessage(this, Local.Localizer.GetString(CashBookStringId.ErrorMessage_OperationAborted));
                    }
                    catch (AppException e)
                    {
                        AppMessage.ShowErrorMessage(this, e.Message);
                    }
                }
            }
        }

        #endregion

        #region RefreshGrid
        
        /// <summary>
        /// Queries only the columns in the current layout; ReloadAllColumns is the path that asks
        /// for all of them.
        /// </summary>
        private void RefreshGrid()
        {
            this.SearchAll(false);
        }
        #endregion

        #region General Print Command
        
        private void GeneralPrint()
        {
            // The listing print is started through the command center.
            CYDETOR.TelroNex.Controller.CommandCenter.PrintCashTransactionListing();
        }
        #endregion

        #region DesignPaymentVoucherReport
        
        private void DesignPaymentVoucherReport()
        {
            // The report type names here match those used by PreviewDocument and the preview and
            // print buttons.
            ReportTool.DesignReport("Payment Voucher", myDBSetting);
        }
        #endregion

        #region DesignReceiptVoucherReport

        private void DesignReceiptVoucherReport()
        {
            ReportTool.DesignReport("Official Receipt", myDBSetting);
        }
        #endregion

        #region DesignCashTransactionListingReport

        private void DesignCashTransactionListingReport()
        {
            ReportTool.DesignReport("Cash Transaction Listing", myDBSetting);
        }

        #endregion

        #region ReportOption

        private void ReportOption()
        {
            // The options object is shown for editing in place, then saved after the dialog
            // closes.
            CommonForms.FormBasicReportOption.ShowReportOption(myCashBookCmd.ReportOption);
            myCashBookCmd.SaveReportOption();
        }
        #endregion
		
		#region GetSelectedDocKey
		
		/// <summary>
		/// A FocusedRowHandle of zero or more is a data row; negative handles, as on a group row,
		/// show the not-selected message and return -1. DocNo is returned through ref only when the
		/// query selected that column; otherwise it becomes, for key 42, "(Internal DocKey=42)".
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (this.gridViewGLMain.FocusedRowHandle >= 0)
			{
				DataRow dr = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
				if (dr != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    // DocNo may be missing because SearchAll selects only the layout's columns
                    // besides DocKey and DocType.
                    if (dr.Table.Columns.IndexOf("DocNo") >= 0)
                    {
                        docNo = dr["DocNo"].ToString();
                    }
                    else
                    {
                        docNo = "(Internal DocKey=" + docKey + ")";
                    }
                    return docKey;
				}
			}
			else
			{
				AppMessage.ShowMessage(this, Local.Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotSelected2));
			}
			return -1;
		}
		
		#endregion

        #region GetSelectedDocType

        /// <summary>
        /// Returns "" when no data row is focused. DocType is always selectable, since SearchAll
        /// adds it to every query.
        /// </summary>
        private string GetSelectedDocType()
        {
            string docType = "";
            if (this.gridViewGLMain.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewGLMain.GetDataRow(gridViewGLMain.FocusedRowHandle);
                if (dr != null)
                {
                    docType = dr["DocType"].ToString();
                }
            }
            return docType;
		}

		#endregion
		
		#region View / Edit / New / SearchAll
		
		/// <summary>
		/// Source types RP, RF, RS, RU, RT, PP, PF, PS, PU and PT open the source document through
		/// DocumentDispatcher, with RU and RT mapped to RS and PU and PT mapped to PS. Example:
		/// SourceType "RT" with SourceKey 55 opens RS document 55. Any other source type opens the
		/// cash book entry form.
		/// </summary>
		private void View(long docKey)
		{
			CashBook cashBook;
			try
			{
				cashBook = myCashBookCmd.View(docKey);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(this, Local.Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
			}
			catch (AppException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
				cashBook = null;
			}

            if (cashBook != null)
            {
                if ((string)cashBook.SourceType == "RP" || (string)cashBook.SourceType == "RF" || (string)cashBook.SourceType == "RS"
                    || (string)cashBook.SourceType == "RU" || (string)cashBook.SourceType == "RT"
                    || (string)cashBook.SourceType == "PP" || (string)cashBook.SourceType == "PF" || (string)cashBook.SourceType == "PS"
                    || (string)cashBook.SourceType == "PU" || (string)cashBook.SourceType == "PT")
                {
                    string srcType = cashBook.SourceType.ToString();
                    if (srcType == "RU" || srcType == "RT")
                    {
                        srcType = "RS";
                    }
                    else if (srcType == "PU" || srcType == "PT")
                    {
                        srcType = "PS";
                    }
                    Controller.DocumentDispatcher.Open(myDBSetting, srcType, cashBook.SourceKey);
                }
                else
                {
                    StartEntryForm(cashBook);
                }
            }
        }
		
		/// <summary>
		/// Routes source types the same way as View, but calls DocumentDispatcher.Edit. The cash
		/// book's own documents must pass CheckForEdit before the entry form opens; a failure shows
		/// its message and stops.
		/// </summary>
		private void Edit(long docKey)
		{
			CashBook cashBook = null;
			try
			{
				cashBook = myCashBookCmd.Edit(docKey);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(this, Local.Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
			}
			catch (AppException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
			}

            if (cashBook != null)
            {
                if ((string)cashBook.SourceType == "RP" || (string)cashBook.SourceType == "RF" || (string)cashBook.SourceType == "RS"
                    || (string)cashBook.SourceType == "RU" || (string)cashBook.SourceType == "RT"
                    || (string)cashBook.SourceType == "PP" || (string)cashBook.SourceType == "PF" || (string)cashBook.SourceType == "PS"
                    || (string)cashBook.SourceType == "PU" || (string)cashBook.SourceType == "PT")
                {
                    string srcType = cashBook.SourceType.ToString();
                    if (srcType == "RU" || srcType == "RT")
                    {
                        srcType = "RS";
                    }
                    else if (srcType == "PU" || srcType == "PT")
                    {
                        srcType = "PS";
                    }
                    Controller.DocumentDispatcher.Edit(myDBSetting, srcType, cashBook.SourceKey);
                }
                else
                {
                    try
                    {
                        cashBook.CheckForEdit();
                    }
                    catch (AppException e)
                    {
                        AppMessage.ShowErrorMessage(this, e.Message);
                        return;
                    }

                    StartEntryForm(cashBook);
                }
            }
        }
		
		/// <summary>
		/// AddNew makes a document of the given cash book type; a null result opens nothing, and an
		/// AppException is shown as a message.
		/// </summary>
		private void New(CashBookType cType)
		{
			try
			{
				CashBook cashBook = myCashBookCmd.AddNew(cType);
                if (cashBook != null)
                {
                    StartEntryForm(cashBook);
                }
			}
			catch (AppException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
			}
        }

        /// <summary>
        /// A visible Year or YearMonth column makes the query run in group-by-summary mode. The SQL
        /// column list is built from the grid columns under alias A, always with DocKey and DocType
        /// and never with Delete, Year or YearMonth; allColumns asks for every column rather than
        /// only the visible ones. After the query, or after its error message, the OnFormLoadData
        /// script receives the master table.
        /// </summary>
        private void SearchAll(bool allColumns)
		{
			bool isInGroupBySummary = false;
			foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridViewGLMain.Columns)
			{
				if (column.FieldName == "Year" || column.FieldName == "YearMonth")
				{
					if (column.VisibleIndex > -1)
					{
						isInGroupBySummary = true;
						break;
					}
				}
			}

			string select = XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(this.gridViewGLMain.Columns.View, "A", allColumns, new string[] {"DocKey", "DocType"}, new string[] {"Delete", "Year", "YearMonth"});
			// replace field PaymentMethod since there is no such field in CB table,
			// but only exists in Payment Table
			select = select.Replace("A.PaymentMethod", "C.PaymentMethod");
			// These fields, like PaymentMethod, live in the payment table, so their prefix changes
			// from A to C. Example: "A.ChequeNo" becomes "C.ChequeNo".
			select = select.Replace("A.PaymentAmt", "C.PaymentAmt");
			select = select.Replace("A.ChequeNo", "C.ChequeNo");
			select = select.Replace("A.PaymentBy", "C.PaymentBy");
			select = select.Replace("A.BankCharge", "C.BankCharge");

			try
			{
				myCashBookCmd.InquireAllMaster(select, isInGroupBySummary);
			}
			catch (AppException e)
			{
                // The error is shown, and the script below still runs with whatever the table
                // holds.
                AppMessage.ShowErrorMessage(e.Message);
			}

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(this, myCashBookCmd.DataTableAllMaster);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }
		
		/// <summary>
		/// Called back by the grid layout customizer; queries again with all columns so the newly
		/// shown columns have data.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			this.SearchAll(true);
		}
		
		#endregion
		
		#region Form Events
		
		/// <summary>
		/// The order matters: user-defined fields are added, the grid is initialized, tax column
		/// settings come from the registry, the designed currency column indexes are saved before
		/// SetModuleFeature can hide them, the layout customizer and module listener are set up,
		/// display formats are applied, and only then does the startup state decide whether to load
		/// data.
		/// </summary>
		private void FormCashBookCmd_Load(object sender, EventArgs e)
		{
			new UDF.UDFUtil(myDBSetting).SetupReadOnlyGrid(gridViewGLMain, "CB", false);

			// Forces the grid and view to initialize now, so the column settings that follow apply
			// to a ready view.
			this.gridControlAll.ForceInitialize();

			try
			{
				CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                // The tax column is shown, and offered in the customization form, only when the
                // registry setting is on.
                this.colTax.Visible = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                this.colTax.OptionsColumn.ShowInCustomizationForm = this.colTax.Visible;
				myTaxTypeDisplayName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
				this.colTax.Caption = myTaxTypeDisplayName;
			}
			catch{}

            myColCurrencyCodeVisibleIndex = this.colCurrencyCode.VisibleIndex;
            myColCurrencyRateVisibleIndex = this.colCurrencyRate.VisibleIndex;
            myColLocalNetTotalVisibleIndex = this.colLocalNetTotal.VisibleIndex;
            // Runs while myCustomizeGridLayout is still null, so it applies visibility without
            // saving a default layout.
            SetModuleFeature();

			myCustomizeGridLayout = new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewGLMain, new EventHandler(ReloadAllColumns));
            // load module settings
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
            // Later module changes reach InvokeModuleFeature and, through BeginInvoke,
            // SetModuleFeature.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            InitFormControls();
            // Last, so the grid, formats and script setup are complete before the first possible
            // query.
            LoadCommandFormStartupState();
		}

        /// <summary>
        /// Gives the OnFormInitialize script access to the command, bar manager, panels, grid and
        /// settings through FormInitializeEventArgs.
        /// </summary>
        private void FormInitialize()
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }
		
		/// <summary>
		/// Every change to the check box is stored at once, including the one made while loading.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
		{
			this.SaveCommandFormStartupState();
        }

		/// <summary>
		/// Formats the Cancelled column: "T" shows the localized Cancelled text and any other value
		/// shows blank; a null value is left as it is.
		/// </summary>
		private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
			{
				return;
			}
			if (e.Value.ToString() == "T")
			{
				e.Value = Local.Localizer.GetString(CashBookCmdStringId.Cancelled);
			}
			else
			{
				e.Value = "";
			}
		}
		
		/// <summary>
		/// Switches the preview and print buttons to the Official Receipt report for DocType "OR"
		/// and to Payment Voucher otherwise. Each button is updated only when its report type
		/// differs, so SetDBSetting is not called again on every row move. Group rows give no
		/// DataRow and leave the buttons unchanged.
		/// </summary>
		private void gridViewGLMain_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRow dataRow = this.gridViewGLMain.GetDataRow(e.FocusedRowHandle);
			if (dataRow != null)
			{
				if (dataRow["DocType"].ToString() == "OR")
				{
                    if (this.previewButton.ReportType != "Official Receipt")
                    {
                        this.previewButton.ReportType = "Official Receipt";
                        this.previewButton.SetDBSetting(this.myDBSetting);
                    }
                    if (this.printButton.ReportType != "Official Receipt")
                    {
                        this.printButton.ReportType = "Official Receipt";
                        this.printButton.SetDBSetting(this.myDBSetting);
                    }
				}
				else
				{
                    if (this.previewButton.ReportType != "Payment Voucher")
                    {
                        this.previewButton.ReportType = "Payment Voucher";
                        this.previewButton.SetDBSetting(this.myDBSetting);
                    }
                    if (this.printButton.ReportType != "Payment Voucher")
                    {
                        this.printButton.ReportType = "Payment Voucher";
                        this.printButton.SetDBSetting(this.myDBSetting);
                    }
				}
			}
		}
		
		/// <summary>
		/// The grid is unbound first; the command is released; the dataset update and module
		/// listener registrations are removed so neither calls back into the closed form; the
		/// controller is cleaned up; and the OnFormClosed script runs last. By then its arguments'
		/// Command property returns null.
		/// </summary>
		private void FormCashBookCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            this.gridControlAll.DataSource = null;
			this.myCashBookCmd = null;

            if (myUpdateDataSetDelegate != null)
            {
                CashBookCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }

            if (myModuleDelegate != null)
            {
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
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
		
		#endregion

		private void gridViewGLMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			// The group panel text is drawn by the shared GL grid helper.
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGLGroupPanelString(sender, e, myDBSetting, true);
		}

        /// <summary>
        /// Merges one saved or deleted document into the bound grid table. It returns early while
        /// the grid is unbound or has no columns. The document key comes from the first master row,
        /// and every grid row with that key is found by Select.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable gridDataTable = (DataTable)this.gridControlAll.DataSource;
            if (gridDataTable == null || gridDataTable.Columns.Count == 0)
                return;

            DataTable dataTableMaster = ds.Tables["Master"];
            DataTable dataTablePayment = ds.Tables["Payment"];
            // The master table is taken to hold the document in row 0.
            long docKey = CYDETOR.Data.Convert.ToInt64(dataTableMaster.Rows[0]["DocKey"]);
            DataRow[] rows = gridDataTable.Select("DocKey = " + docKey);

            // Any action other than InsertOrReplace removes the document's rows, and AcceptChanges
            // drops them from the table.
            if (action == AsyncDataSetUpdateAction.InsertOrReplace)
            {
                bool useDataTablePayment = false;
                foreach (DataColumn column in gridDataTable.Columns)
                {
                    // The name comparison ignores case. A match on any column other than DocKey
                    // means payment fields are shown, one grid row per payment.
                    if (string.Compare(column.ColumnName, "DocKey", true) != 0 && dataTablePayment.Columns.IndexOf(column.ColumnName) >= 0)
                    {
                        useDataTablePayment = true;
                        break;
                    }
                }
                DataRow[] paymentRows = dataTablePayment.Select();
                // With payment columns shown, the document needs a grid row for each payment row,
                // and new rows are added for the ones missing. Example: a document with two
                // payment rows and a visible ChequeNo column gets two grid rows. If there are no
                // payment rows, no new row is made and a new document stays out of the grid.
                // Without payment columns, a new document gets a single row.
                int rowCount = rows.Length;
                if (useDataTablePayment)
                {
                    // Example: the grid holds 3 rows for DocKey 10 and the payment table has 2;
                    // rowCount stays 3, rows 0 and 1 are rewritten from payments 0 and 1, and row
                    // 2 is deleted below.
                    rowCount = Math.Max(rows.Length, paymentRows.Length);
                }
                else if (rows.Length == 0)
                {
                    rowCount = 1;
                }
                if (rowCount > rows.Length)
                {
                    int existingCount = rows.Length;
                    Array.Resize(ref rows, rowCount);
                    for (int i = existingCount; i < rowCount; i++)
                    {
                        rows[i] = gridDataTable.NewRow();
                    }
                }

                if (rows.Length > 0)
                {
                    // Row i takes the master values first, then payment row i's values, so a
                    // column found in both tables ends up with the payment value.
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (i < paymentRows.Length)
                        {
                            DataRow row = rows[i];
                            foreach (DataColumn column in row.Table.Columns)
                            {
                                int columnIndex = dataTableMaster.Columns.IndexOf(column.ColumnName);
                                if (columnIndex >= 0)
                                {
                                    row[column] = dataTableMaster.Rows[0][columnIndex];
                                }
                                columnIndex = dataTablePayment.Columns.IndexOf(column.ColumnName);
                                if (columnIndex >= 0)
                                {
                                    row[column] = paymentRows[i][columnIndex];
                                }
                            }
                            // EndEdit ends the current edit on the row; a row still Detached was
                            // created by NewRow above and is added to the table only now.
                            row.EndEdit();
                            if (row.RowState == DataRowState.Detached)
                            {
                                gridDataTable.Rows.Add(row);
                            }
                        }
                        else
                        {
                            // Grid rows beyond the number of payment rows are deleted.
                            rows[i].Delete();
                        }
                    }
                }

                // Focuses the first visible row of the document. GetDataRow gives null for
                // non-data rows, which are skipped.
                for (int i = 0; i < this.gridViewGLMain.RowCount; i++)
                {
                    DataRow row = this.gridViewGLMain.GetDataRow(i);
                    if (row != null && CYDETOR.Data.Convert.ToInt64(row["DocKey"]) == docKey)
                    {
                        this.gridViewGLMain.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
                gridDataTable.AcceptChanges();
            }
        }

        // API
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            // Static entry point for other code. It checks GL_CB_VIEW without an owner window,
            // creates its own command object, and opens the entry form for the loaded document
            // whatever its source type, unlike the instance View.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_VIEW", true))
            {
                return;
            }

            CashBookCommand cmd = CashBookCommand.Create(dbSetting);
            CashBook cashBook;
            try
            {
                cashBook = cmd.View(docKey);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                cashBook = null;
            }

            if (cashBook != null)
            {
                StartEntryForm(cashBook);
            }
        }

        // API
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            // Same as the key overload, but looks the document up by document number.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_VIEW", true))
            {
                return;
            }

            CashBookCommand cmd = CashBookCommand.Create(dbSetting);
            CashBook cashBook;
            try
            {
                cashBook = cmd.View(docNo);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                cashBook = null;
            }

            if (cashBook != null)
            {
                StartEntryForm(cashBook);
            }
        }

        // API
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
            // Loads for editing by document number with its own command object and opens the entry
            // form; it does not route source types or call CheckForEdit the way the instance Edit
            // does.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_EDIT", true))
            {
                return;
            }

            CashBookCommand cmd = CashBookCommand.Create(dbSetting);
            CashBook cashBook;
            try
            {
                cashBook = cmd.Edit(docNo);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                cashBook = null;
            }

            if (cashBook != null)
            {
                StartEntryForm(cashBook);
            }
        }

        // API
        public static void NewDocument(DBSetting dbSetting, CashBookType cType)
        {
            // Checks GL_CB_NEW, creates a new document of the given type with its own command
            // object, and opens the entry form; a null result opens nothing.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_NEW", true))
            {
                return;
            }

            CashBookCommand cmd = CashBookCommand.Create(dbSetting);
            CashBook cashBook;
            try
            {
                cashBook = cmd.AddNew(cType);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                cashBook = null;
            }

            if (cashBook != null)
            {
                StartEntryForm(cashBook);
            }
        }

        // API
        public static void NewDocument(DBSetting dbSetting)
        {
            // Same dialog routing as the instance NewDocument, but the dialog has no owner window
            // and cash receipt and general payment go through the static overload above.
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("GL_CB_NEW", true))
            {
                return;
            }

            DialogCashBookOption optionDlg = new DialogCashBookOption(dbSetting);
            try
            {
                if (optionDlg.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }

                if (optionDlg.CashType == CashTransactionType.CashReceipt)
                {
                    NewDocument(dbSetting, CashBookType.CashReceipt);
                }
                else if (optionDlg.CashType == CashTransactionType.GeneralPayment)
                {
                    NewDocument(dbSetting, CashBookType.CashPayment);
                }
                else if (optionDlg.CashType == CashTransactionType.ARPayment)
                {
                    DocumentDispatcher.New(dbSetting, "RP");
                }
                else if (optionDlg.CashType == CashTransactionType.ARRefund)
                {
                    DocumentDispatcher.New(dbSetting, "RF");
                }
                else if (optionDlg.CashType == CashTransactionType.ARDeposit)
                {
                    DocumentDispatcher.New(dbSetting, "RS");
                }
                else if (optionDlg.CashType == CashTransactionType.APPayment)
                {
                    DocumentDispatcher.New(dbSetting, "PP");
                }
                else if (optionDlg.CashType == CashTransactionType.APRefund)
                {
                    DocumentDispatcher.New(dbSetting, "PF");
                }
                else if (optionDlg.CashType == CashTransactionType.APDeposit)
                {
                    DocumentDispatcher.New(dbSetting, "PS");
                }
            }
            finally
            {
                optionDlg.Dispose();
            }
        }

        // API
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            // Rebuilds a cash book from a temporary document with the given key and opens it in
            // the entry form; a null result shows the not-exist message.
            CashBookCommand cmd = CashBookCommand.Create(dbSetting);
            CashBook cashBook;
            try
            {
                cashBook = cmd.LoadFromTempDocument(docKey);
                if (cashBook == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashBookStringId.ErrorMessage_RecordsNotExist));
                }
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(null, e.Message);
                cashBook = null;
            }

            if (cashBook != null)
            {
                StartEntryForm(cashBook);
            }
        }

        #region Dispose
		
		/// <summary>
		/// Disposes the designer's component container when disposing is true, then lets the base
		/// form release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
            base.Dispose(disposing);
        }
		
		#endregion


        #region Windows Form Designer generated code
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
            // 
            // gridControlAll.EmbeddedNavigator
            // 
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
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary")))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary")))});
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary")))});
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
            this.repositoryItemCheckEdit1.ValueChecked = ((object)("T"));
            this.repositoryItemCheckEdit1.ValueUnchecked = ((object)("F"));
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

        #region Control Declarations
        /// <summary>
        /// Designer container disposed in Dispose; InitializeComponent as shown does not add
        /// components to it, so it can stay null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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

        // Command Form Script Object
        private ScriptObject myScriptObject;

        #endregion

        #region Event Handler Declarations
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
        private TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        #endregion

        #region Publics

        /// <summary>
        /// Base arguments passed to this form's scripts. Being nested, it reads the form's private
        /// fields, so the properties return the live objects, not copies made when the arguments
        /// were created.
        /// </summary>
        public class FormEventArgs
        {
            private FormCashBookCmd myForm;

            public FormEventArgs(FormCashBookCmd form)
            {
                myForm = form;
            }

            public CashBookCommand Command
            {
                // Returns the field's value at the time of the call, which is null once FormClosed
                // has run.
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

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            /// <summary>
            /// Passed to OnFormInitialize from FormInitialize before the first data load.
            /// </summary>
            public FormInitializeEventArgs(FormCashBookCmd form) : base(form) { }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            /// <summary>
            /// Passed to OnFormClosed after the registrations are removed and the command is
            /// released.
            /// </summary>
            public FormClosedEventArgs(FormCashBookCmd form) : base(form) { }
        }

        /// <summary>
        /// Passed to OnFormLoadData from SearchAll with the command's master table, the table the
        /// grid is bound to once ShowAllRecords has bound it.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable = null;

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

        #endregion

    }
}
