/*
 * Runs the cash sale listing window: it loads cash sale master rows into a grid and turns the
 * grid's focused row into edit, view, delete, print and preview actions, while the static methods
 * offer the same actions by key or document number without an open window. The constructor builds
 * one CashSaleCommand, registers UpdateDataSet with CashSaleCommand.DataSetUpdate and gives the
 * buttons and grid to a DocumentCommandFormController, which calls back into the private handlers.
 * Most actions check an access right, then a second right when printed-document control is on and
 * the document has been printed before. Entry forms open through StartEntryForm on their own
 * ThreadForm. Script hooks run at initialize, after each data load, before preview and on close,
 * and receive the nested event-argument classes.
 */
#region Using Directives
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;

using DevExpress.XtraGrid;
using System.Windows.Forms.VisualStyles;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using DevExpress.XtraEditors.Mask;
using CYDETOR.TelroNex.ARAP;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

#endregion Using Directives

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	#region FormCashSaleCmd
	/// <summary>
	/// Summary description for FormCashSaleCmd.
	/// </summary>
	[SingleInstanceThreadForm]
	public class FormCashSaleCmd : DevExpress.XtraEditors.XtraForm
	{
        private DevExpress.XtraBars.BarButtonItem barBtnLoadDataOption;
        private DevExpress.XtraBars.BarButtonItem barBtnPostToGL;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private CheckEdit chkEdtShowAtStartup;
        private PanelHeader panelHeader1;
        private PreviewButton previewButton1;
        private PrintButton printButton1;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Connection settings passed to the constructor; every command, report, registry and
        /// policy lookup in this form is made against it.
        /// </summary>
        private DBSetting myDBSetting;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The one command object the instance handlers share for add, edit, view, delete, loading
        /// master rows and report options; the static methods create their own instead.
        /// </summary>
        private CashSaleCommand myCashSaleCmd;
        private HyperLinkEdit lblFind;
        private HyperLinkEdit lblNew;
        private HyperLinkEdit lblPrint;
        /// <summary>
        /// Supplies the report data source and basic report options for the instance print and
        /// preview handlers.
        /// </summary>
        private CashSaleListingReport myCaseSalesListingCommand;
        /// <summary>
        /// Grid data loaded by SetupDataSource; it stays null until the grid is first shown or
        /// refreshed. DeleteDocument and UpdateDataSet locate rows in it with Rows.Find, which
        /// needs the table's primary key.
        /// </summary>
        private DataTable myCmdDataTable;
        private PanelControl panelCmd;
        private PanelControl panelGrid;
        private SimpleButton simpleButtonDelete;
        private SimpleButton simpleButtonEdit;
        private SimpleButton simpleButtonRefresh;
        private SimpleButton simpleButtonView;
        private CashSaleGrid cashSaleGrid1;
        private DocumentCommandFormController myCommandFormController;
        /// <summary>
        /// Once ReloadAllColumns sets this to true it stays true, so later refreshes, load-option
        /// changes and GL postings also ask for every column.
        /// </summary>
        private bool myLoadAllColumns = false;
        /// <summary>
        /// Holds the exact delegate instance added to CashSaleCommand.DataSetUpdate, because the
        /// same instance must be passed to Remove when the form closes.
        /// </summary>
        private CYDETOR.Application.AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        /// <summary>
        /// Started at the top of the constructor and stopped at the end of the Load handler, so the
        /// measured time covers building and loading the window.
        /// </summary>
        private Profiler myProfiler;
        private Label label1;
        /// <summary>
        /// Script object named "CashSaleCommandForm"; RunMethod is called on it for
        /// OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed.
        /// </summary>
        private ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private Label labelShowGrid;
		
		#region Constructor
		/// <summary>
		/// Order matters here: the controls must exist after InitializeComponent before the grid,
		/// the print buttons and the controller can be set up, and myDBSetting must be assigned
		/// before InitCommandFormController reads it.
		/// </summary>
		public FormCashSaleCmd(DBSetting dbSetting)
		{
            myProfiler = new Profiler("Cash Sale", CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).GetProfilerLogPath());
			myProfiler.Start();

			InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myCashSaleCmd = CashSaleCommand.Create(dbSetting);
			// Whenever the command raises its tax-transaction confirmation event, the shared
			// confirmation dialog answers it.
			myCashSaleCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
			
			myCaseSalesListingCommand = CashSaleListingReport.Create(dbSetting);

            myScriptObject = ScriptManager.CreateObject(dbSetting, "CashSaleCommandForm");

            // The delegate is kept in a field as well as registered, so FormCashSaleCmd_FormClosed
            // can unregister this same instance.
            CashSaleCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));

            // The designer sets ShowTickColumn to true; this window turns it off again before the
            // grid is initialized.
            cashSaleGrid1.ShowTickColumn = false;
			cashSaleGrid1.Initialize(dbSetting);

            printButton1.ReportType = "Cash Sale Document";
            printButton1.SetDBSetting(myDBSetting);

            previewButton1.ReportType = "Cash Sale Document";
            previewButton1.SetDBSetting(myDBSetting);

            InitCommandFormController(barManager1);

            Help.HelpProvider.SetHelpTopic(panelHeader1, "Cash_Sale.htm");

            // Records in the activity log that the current login opened the cash sale list, with
            // both numeric arguments set to 0.
            Activity.Log(myDBSetting, "CS", 0, 0, Localizer.GetString(CashSaleString.OpenedCashSaleListWindow, myUserAuthentication.LoginUserID));
		}
		#endregion Constructor
		
		#region DocumentInterface Support
        /// <summary>
        /// Opens a cash sale kept in temporary storage under docKey. A null result shows a "does
        /// not exist" message. An InvalidDocStructureException also deletes that stored entry after
        /// the error is shown, while any other AppException leaves it in place.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                CashSale cashsale = (CashSale)CashSaleCommand.Create(dbSetting).LoadFromKIVFolder(docKey);
                if (cashsale == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(cashsale);
                }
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

        /// <summary>
        /// Every path that opens a cash sale ends here. When the command's ShowBigNetTotal is set
        /// the POS entry form is used, otherwise the normal entry form. Each form is built by
        /// ThreadForm from its assembly-qualified name, with the cash sale's runtime type as the
        /// constructor signature and the cash sale as the argument.
        /// </summary>
        public static void StartEntryForm(CashSale cashsale)
        {
            ThreadForm frm;

            if (cashsale.CashSaleCommand.ShowBigNetTotal)
            {
                frm = new ThreadForm(typeof(FormPOSCashSaleEntry).AssemblyQualifiedName, new Type[] { cashsale.GetType() }, new object[] { cashsale });
            }
            else
            {
                frm = new ThreadForm(typeof(FormCashSaleEntry).AssemblyQualifiedName, new Type[] { cashsale.GetType() }, new object[] { cashsale });
            }
            frm.Show();
        }

        /// <summary>
        /// Create new CashSale and start the entry form
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            // Static entry points look up the user's authentication from dbSetting on each call,
            // because no form instance is available to them.
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_NEW", true))
            {
                return;
            }
            
            try
            {
                CashSale cashsale = CashSaleCommand.Create(dbSetting).AddNew();
                StartEntryForm(cashsale);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// View CashSale with specific DocKey
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_VIEW", true))
            {
                return;
            }
            
            try
            {
                CashSale cashsale = CashSaleCommand.Create(dbSetting).View(docKey);
                if (cashsale == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(cashsale);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// View CashSale with specific DocNo
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, string docNo)
        {
            // Looks up the key by document number. No match shows the "unable to view" error and
            // stops; a match goes to the DocKey overload, which does the access checks.
            object v = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE DocNo=?", docNo);
            if (v == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CashSaleStringId.ErrorMessage_UnableToViewCashSale, docNo));
                return;
            }
            // The cast assumes the provider returns DocKey as a long.
            long docKey = (long)v;
            ViewDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Edit CashSale with specific DocKey
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_EDIT", true))
            {
                return;
            }
            
            try
            {
                CashSale cashsale = CashSaleCommand.Create(dbSetting).Edit(docKey);
                if (cashsale == null)
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotExist));
                }
                else
                {
                    StartEntryForm(cashsale);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Edit CashSale with specific DocNo
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, string docNo)
        {
            // Same lookup as the view overload, but a missing number shows the "unable to edit"
            // error instead.
            object v = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE DocNo=?", docNo);
            if (v == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CashSaleStringId.ErrorMessage_UnableToEditCashSale, docNo));
                return;
            }
            long docKey = (long)v;
            EditDocument(dbSetting, docKey);
        }

        /// <summary>
        /// Print specific CashSale document
        /// </summary>
        public static void PrintDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
			// A user needs the basic print right first. The reprint check below is used only when
			// it passes.
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", true))
			{
				return;
			}

            // The reprint rule is evaluated left to right. The print count is queried only when
            // the printed-document option is on, and the extra "printed" right is asked for only
            // when the count is above zero. For example, with the option on and a count of 2, the
            // user must also hold INV_SALES_CS_PRINTED_PRINT.
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(dbSetting, "CS", docKey) > 0 && 
                !Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", Localizer.GetString(BaseStringId.ReprintDocument)))
            {
                return;
            }
            
			try
			{
                CashSaleListingReport rep = CashSaleListingReport.Create(dbSetting);
                // The document number is read again so it can go into the report title. If the key
                // no longer exists, nothing is printed and no message is shown.
                object odocno = dbSetting.ExecuteScalar("SELECT DocNo FROM CS WHERE DocKey=?", docKey);
				if (odocno != null)
				{
                    // The report carries the print and export right codes, and DocType, DocKey and
                    // UpdatePrintCountTableName together identify which CS row's print count the
                    // report tool should update.
                    ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, odocno.ToString()), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT");
                    info.DocType = "CS";
                    info.DocKey = docKey;
                    info.UpdatePrintCountTableName = "CS";
                    ReportTool.PrintReport("Cash Sale Document", rep.GetReportDataSource(docKey), dbSetting, useDefaultReport, rep.GetBasicReportOption(), info);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		
		/// <summary>
		/// Print specific CashSale Document
		/// </summary>
		public static void PrintDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
            // Resolves the number to a key; an unknown number shows the "unable to print" error,
            // and the key overload handles rights and printing.
            object v = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE DocNo=?", docNo);
			if (v == null)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(CashSaleStringId.ErrorMessage_UnableToPrintCashSale, docNo));
                return;
			}
			long docKey = (long)v;
			PrintDocument(dbSetting, docKey, useDefaultReport);
		}
		
        /// <summary>
        /// Preview specific CashSale Document
        /// </summary>
        public static void PreviewDocument(DBSetting dbSetting, long docKey, bool useDefaultReport)
        {
			if (!CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", true))
			{
				return;
			}
			
            // Same printed-document rule as printing, but it asks for the separate re-preview
            // right, INV_SALES_CS_PRINTED_PREVIEW.
            if (SystemOptionPolicy.GetOrCreate(dbSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(dbSetting, "CS", docKey) > 0 && 
                !Authentication.UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.RepreviewDocument)))
            {
                return;
            }
            
            try
            {
                CashSaleListingReport rep = CashSaleListingReport.Create(dbSetting);
                object odocno = dbSetting.ExecuteScalar("SELECT DocNo FROM CS WHERE DocKey=?", docKey);
                if (odocno != null)
                {
                    // The ReportInfo still carries the print and export right codes, because
                    // printing and exporting can be started from the preview window. It also gets
                    // email and fax details, which the print path does not set.
                    ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, odocno.ToString()), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT");
                    info.DocType = "CS";
                    info.DocKey = docKey;
                    info.UpdatePrintCountTableName = "CS";
                    info.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "CS", true, dbSetting);
                    ReportTool.PreviewReport("Cash Sale Document", rep.GetReportDataSource(docKey), dbSetting, useDefaultReport, false, rep.GetBasicReportOption(), info);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
		
		/// <summary>
		/// Preview specific CashSale Document
		/// </summary>
		public static void PreviewDocument(DBSetting dbSetting, string docNo, bool useDefaultReport)
		{
            // Resolves the number to a key; an unknown number shows the "unable to preview" error.
            object v = dbSetting.ExecuteScalar("SELECT DocKey FROM CS WHERE DocNo=?", docNo);
			if (v == null)
			{
                AppMessage.ShowErrorMessage(Localizer.GetString(CashSaleStringId.ErrorMessage_UnableToPreviewCashSale, docNo));
                return;
			}
			long docKey = (long)v;
			PreviewDocument(dbSetting, docKey, useDefaultReport);
		}
        #endregion DocumentInterface Support

        #region DocumentCommand Support
        #region Initialize Controller
        /// <summary>
        /// Connects the shared command-form controller to this window. The last constructor
        /// argument is true unless the module controller reports the Express edition. The
        /// controller receives the private handlers as callbacks and the buttons, links and grid
        /// view as the controls they belong to.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager mainMenu)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, mainMenu, !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has);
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
            myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignDocumentListingStyleReport);
            myCommandFormController.DesignDocumentStyleReportEvent = new MethodInvoker(DesignDocumentStyleReport);
            myCommandFormController.DesignDetailListingReportEvent = new MethodInvoker(DesignDetailListingReport);
            myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(labelShowGrid);
            myCommandFormController.SetMainGridView(cashSaleGrid1.GridView);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton1);
            myCommandFormController.SetEditDocumentControl(simpleButtonEdit);
            myCommandFormController.SetViewDocumentControl(simpleButtonView);
            myCommandFormController.SetDeleteDocumentControl(simpleButtonDelete);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton1);
            myCommandFormController.SetRefreshGridControl(simpleButtonRefresh);

            // Adds one extra item under the controller's report menu that opens the document-style
            // report control settings for "CS".
            DevExpress.XtraBars.BarButtonItem barCtrl = myCommandFormController.AddBarButtonUnderReportMenu(false);
            barCtrl.Name = "barBtnDocStyleReportControl";
            barCtrl.Caption = Localizer.GetString(CashSaleStringId.DocumentStyleReportControl);
            barCtrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barBtnDocStyleReportControl_ItemClick);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });
        }
		#endregion Initialize Controller
		
        #region Toolbar Handler
		private void NewDocument()
		{
            // Instance handlers pass this form to IsAccessible, unlike the static ones, which pass
            // true.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_NEW", this))
			{
				return;
			}
			
			CashSale cashsale;
			try
			{
                // If AddNew throws, the error is shown and cashsale is set to null, so no entry
                // form opens.
                cashsale = myCashSaleCmd.AddNew();
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				cashsale = null;
			}
			if (cashsale != null)
			{
                StartEntryForm(cashsale);
			}
		}
		
		private void EditDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT", this))
			{
				return;
			}
			
			// Negative row handles do not point to a data row (for example, grouping rows), so
			// only a handle of zero or more is used. Even then GetFocusedDataRow may return null,
			// which is checked as well.
			if (cashSaleGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = cashSaleGrid1.GetFocusedDataRow();
				if (row != null)
				{
					long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                    // Editing a document that has already been printed needs
                    // INV_SALES_CS_PRINTED_EDIT, but only when the printed-document option is on.
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                        DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", dockey) > 0 && 
                        !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.EditDocument)))
                    {
                        return;
                    }
					Edit(dockey);
				}
			}
		}
		
		private void ViewDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_VIEW", this))
			{
				return;
			}
			
			if (cashSaleGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = cashSaleGrid1.GetFocusedDataRow();
				if (row != null)
				{
					long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					View(dockey);
				}
			}
		}
		
		/// <summary>
		/// Delete selected records
		/// </summary>
		private void DeleteDocument()
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DELETE", this))
			{
				return;
			}
			
			// Ends any edit in progress in the grid before the focused row is read.
			cashSaleGrid1.EndEdit();
			
			string docNo = "";
			// GetSelectedDocKey returns -1 when nothing usable is focused. In that case nothing
			// else happens; it shows its own message when no row is focused.
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", docKey) > 0 && 
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.DeleteDocument)))
                {
                    return;
                }
				if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_DeleteCashSale, docNo)))
				{
					try
					{
						// The command deletes from the database first; the matching loaded row is
						// then marked Deleted so it drops out of the grid. If the grid's table
						// lacks the row, only the database delete happens.
						myCashSaleCmd.Delete(docKey);
						DataRow row = myCmdDataTable.Rows.Find(docKey);
						if (row != null)
                        {
                            row.Delete();
                        }
                        AppMessage.ShowMessage(Localizer.GetString(CashSaleStringId.ShowMessage_Delete));
					}
					catch(DBConcurrencyException)
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_UnableToFindDocument));
					}
					catch(DeleteARInvoiceException x)
					{
                        AppMessage.ShowErrorMessage(this, x.Message);
					}
					catch(AppException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}
		}

        /// <summary>
        /// Print selected documents using default or non-default report
        /// </summary>
        private void PrintDocument(bool defaultReport)
        {
			string docNo = "";
			// The selection is checked before any right, so with no focused row the user sees the
			// "not selected" message and no access check happens.
			long docKey = GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", this))
				{
					return;
				}

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", docKey) > 0 && 
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ReprintDocument)))
                {
                    return;
                }
                    
                
                // The title uses the docNo from GetSelectedDocKey, which may be the "(Internal
                // DocKey=...)" form when the grid did not load DocNo.
                ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, docNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT");
                info.DocType = "CS";
                info.DocKey = docKey;
                info.UpdatePrintCountTableName = "CS";
                ReportTool.PrintReport("Cash Sale Document", myCaseSalesListingCommand.GetReportDataSource(docKey), myDBSetting, defaultReport, myCaseSalesListingCommand.GetBasicReportOption(), info);
			}
        }
		
		/// <summary>
		/// Preview selected documents using default or non-default report
		/// </summary>
		private void PreviewDocument(bool defaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
			if(docKey > -1)
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", this))
				{
					return;
				}

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", docKey) > 0 && 
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.RepreviewDocument)))
                {
                    return;
                }
                    
                ReportInfo info = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, docNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT");
                info.DocType = "CS";
                info.DocKey = docKey;
                info.UpdatePrintCountTableName = "CS";
                info.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(docKey, "CS", true, myDBSetting);
                // These handlers run when the user tries to print or export from inside the
                // preview, and they re-check the script's permissions and the printed-document
                // rule at that moment.
                info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                // Lets the script decide whether preview, print and export are allowed. The args
                // are stored in info.Tag, because CheckBeforePrint and CheckBeforeExport read
                // their flags back from there.
                BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                info.Tag = e;

                // When the script sets AllowPreview to false, nothing is shown and no message
                // appears.
                if (e.AllowPreview)
                {
                    ReportTool.PreviewReport("Cash Sale Document", myCaseSalesListingCommand.GetReportDataSource(docKey), myDBSetting, defaultReport, false, myCaseSalesListingCommand.GetBasicReportOption(), info);
                }
			}
		}

        /// <summary>
        /// Returns false without any access check when the script disallowed printing. Otherwise it
        /// applies the same reprint rule as PrintDocument, using the key carried on the ReportInfo.
        /// The cast requires Tag to hold the BeforePreviewDocumentEventArgs set in PreviewDocument.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0 && 
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ReprintDocument)))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Mirror of CheckBeforePrint for export, gated by AllowExport and the
        /// INV_SALES_CS_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0 &&
                    !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ReExportDocument)))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Find records
        /// </summary>
        private void Find()
        {
            // The find dialog gets the shared command object and is disposed when it closes.
            using (FormCashSaleFind frmFind = new FormCashSaleFind(myCashSaleCmd))
			{
				frmFind.ShowDialog(this);
			}
		}

        /// <summary>
        /// Refresh all records
        /// </summary>
        private void RefreshGrid()
        {
            // Reloads with whatever column mode is current, so a grid that once loaded all columns
            // keeps doing so.
            SetupDataSource(myLoadAllColumns);
        }

		private void GeneralPrint()
		{
            // The Express edition prints the summary listing without asking. Other editions offer
            // two report types: choice 0 is the listing, choice 1 the detail listing, and any
            // other return value prints nothing.
            if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
            {
                CommandCenter.PrintCSListing();
            }
            else
            {
                int selected = FormSelectListingReportType.SelectListingReportType(new string[] { 
                    Localizer.GetString(CashSaleStringId.Code_PrintCashSaleListing),
                    Localizer.GetString(CashSaleStringId.Code_PrintCashSaleDetailListing)});
                switch (selected)
                {
                    case 0: CommandCenter.PrintCSListing(); break;
                    case 1: CommandCenter.PrintCSDetailListing(); break;
                }
            }
		}
        #endregion Toolbar Handler

		#region Setup RecordDataSource
		/// <summary>
		/// Data is loaded only the first time the grid panel is shown; hiding and showing it again
		/// keeps the loaded table and does not query again.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
            panelGrid.Visible = show;
			if (panelGrid.Visible)
			{
				if (myCmdDataTable == null)
				{
					SetupDataSource(myLoadAllColumns);
				}
			}
		}
		
		/// <summary>
		/// Builds the column list from the grid, loads master rows through the command, adds month
		/// and year values derived from DocDate, and binds the result. If loading throws an
		/// AppException, the error is shown and myCmdDataTable keeps its earlier value, which may
		/// be null. OnFormLoadData still runs with that value.
		/// </summary>
		private void SetupDataSource(bool isLoadAllColumn)
		{
			try
			{
				string columns = cashSaleGrid1.BuildSQLColumnList(isLoadAllColumn);
				myCmdDataTable = myCashSaleCmd.LoadAllMasterData(columns, false);
				CommonFunction.GenerateMonthYear(myCmdDataTable, "DocDate");
				cashSaleGrid1.DataSource = myCmdDataTable;
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
            FormLoadDataEventArgs e = new FormLoadDataEventArgs(this, myCmdDataTable);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e.GetType() }, new object[] { e });
		}
		
		/// <summary>
		/// Raised by the grid when it needs every column. It switches the form to all-column mode
		/// for good and reloads straight away.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			myLoadAllColumns = true;
			SetupDataSource(true);
		}
        #endregion Setup RecordDataSource
		
		#region Helper Function
		/// <summary>
		/// Get the docKey and docNo of selected row
		/// </summary>
		/// <param name="docNo">Return selected row's docNo</param>
		/// <returns>Return selected row's docKey, return -1 if no selected row</returns>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (cashSaleGrid1.GridView.FocusedRowHandle >= 0)
			{
				DataRow row = cashSaleGrid1.GetFocusedDataRow();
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
					return CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				}
				else
				{
					return -1;
				}
			}
			else
			{
                AppMessage.ShowMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotSelected));
				return -1;
			}
		}

        /// <summary>
        /// Called through CashSaleCommand.DataSetUpdate with a DataSet whose Master table holds one
        /// document in row 0. It does nothing if the grid has no table or the table has no primary
        /// key, because Rows.Find needs one. On Changed it inserts or updates the grid row; on any
        /// other action it removes that row.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            DataTable dt = (DataTable)cashSaleGrid1.DataSource;
            if (dt == null || dt.PrimaryKey.Length == 0)
            {
                return;
            }
            DataTable dtMaster = ds.Tables["Master"];

            long dockey = CYDETOR.Data.Convert.ToInt64(dtMaster.Rows[0]["DocKey"]);
            DataRow row = dt.Rows.Find(dockey);
            if (action == AsyncDataSetUpdateAction.Changed)
            {
                if (row == null)
                {
                    row = dt.NewRow();
                }
                // Copies only columns the grid table and Master share by name. For example, a
                // Master with DocKey, DocNo, Total and Remark fills a grid with DocKey, DocNo and
                // Total and ignores Remark.
                foreach (DataColumn column in row.Table.Columns)
                {
                    int index = dtMaster.Columns.IndexOf(column.ColumnName);
                    if (index >= 0)
                    {
                        row[column] = dtMaster.Rows[0][index];
                    }
                }
                row.EndEdit();
                // A row made by NewRow stays Detached until it is added, so this tells a new
                // document from an existing one.
                if (row.RowState == DataRowState.Detached)
                {
                    dt.Rows.Add(row);
                }

                // The command recomputes its per-document values in the grid table for this key
                // after the row is written.
                myCashSaleCmd.GenerateTransferFromForOneDocument(dt, dockey);

                // Scans the visible rows and focuses the first one with the changed key. If
                // filtering or grouping hides it, focus stays where it was.
                for (int i = 0; i < cashSaleGrid1.GridView.RowCount; i++)
                {
                    DataRow r = cashSaleGrid1.GridView.GetDataRow(i);
                    if (r != null && CYDETOR.Data.Convert.ToInt64(r["DocKey"]) == dockey)
                    {
                        cashSaleGrid1.GridView.FocusedRowHandle = i;
                        break;
                    }
                }
            }
            else
            {
                if (row != null)
                {
                    row.Delete();
                }
                // AcceptChanges commits the removal, so the row leaves the table rather than
                // staying in the Deleted state. It also accepts every other pending change in the
                // table.
                dt.AcceptChanges();
            }
        }
		#endregion Helper Function

        #region Report Option
        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("Cash Sale Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("Cash Sale Listing", myDBSetting);
        }

        private void DesignDetailListingReport()
        {
            ReportTool.DesignReport("Cash Sale Detail Listing", myDBSetting);
        }

        private void ReportOption()
        {
            // The report options are saved whatever the user did in the dialog.
            FormBasicReportOption.ShowReportOption(myCashSaleCmd.ReportOption);
            myCashSaleCmd.SaveReportOption();
        }
        #endregion Report Option
		
		#region More About Command Form (Edit View Delete)
		/// <summary>
		/// The grid-driven counterpart of the static EditDocument(DBSetting, long), reusing the
		/// shared command. A null result shows "does not exist", and an AppException shows its
		/// message. Only a loaded cash sale reaches StartEntryForm.
		/// </summary>
		private void Edit(long dockey)
		{
			CashSale cashsale;
			try
			{
				cashsale = myCashSaleCmd.Edit(dockey);
				if (cashsale == null)
				{
                    AppMessage.ShowMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotExist));
				}
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				cashsale = null;
			}
			if (cashsale != null)
			{
                StartEntryForm(cashsale);
			}
		}

		/// <summary>
		/// The same pattern as Edit, but it opens the document through the command's View.
		/// </summary>
		private void View(long dockey)
		{
			CashSale cashsale;
			try
			{
				cashsale = myCashSaleCmd.View(dockey);
				if (cashsale == null)
				{
                    AppMessage.ShowMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_RecordDoesNotExist));
				}
			}
			catch(AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				cashsale = null;
			}
			if (cashsale != null)
			{
                StartEntryForm(cashsale);
			}
		}
		#endregion More About Command Form (Edit View Delete)
        #endregion DocumentCommand Support
		
        #region FormQuotationCmd_Load, FormQuotationCmd_FormClosed
        /// <summary>
        /// Restores the user's load-data setting from the per-user file "CSLoadDataOption.Setting",
        /// using a fresh default when none is saved. It then applies the stored "show at startup"
        /// flag, runs the initialize script, passes the flag to the controller's ShowAll and stops
        /// the profiler.
        /// </summary>
        private void FormQuotationCmd_Load(object sender, EventArgs e)
        {
            myCashSaleCmd.CmdFormStartupSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", "CS"));
            if (myCashSaleCmd.CmdFormStartupSetting == null)
            {
                myCashSaleCmd.CmdFormStartupSetting = new CmdFormStartupSetting();
            }

            bool show = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.CommandFormStartupID.CashSaleCommandFormStartupID());
            // If this changes the check state, chkEdtShowAtStartup_CheckedChanged runs and writes
            // the same value back to the registry.
            chkEdtShowAtStartup.Checked = show;
            FormInitialize();
            myCommandFormController.ShowAll(show);
            myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_OpenMainListingWindow));
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }

        /// <summary>
        /// Unbinds the grid before clearing and disposing its table. It then unregisters from
        /// DataSetUpdate, so later document updates no longer call this closed form, and cleans up
        /// the controller. The null checks let each step be skipped when its state was never set
        /// up; the close script runs last.
        /// </summary>
        private void FormCashSaleCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (myCmdDataTable != null)
            {
                cashSaleGrid1.DataSource = null;
                myCmdDataTable.Clear();
                myCmdDataTable.Dispose();
                myCmdDataTable = null;
            }
            if (myUpdateDataSetDelegate != null)
            {
                CashSaleCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
            FormClosedEventArgs ex = new FormClosedEventArgs(this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { ex.GetType() }, new object[] { ex });
        }
        #endregion FormQuotationCmd_Load, FormQuotationCmd_FormClosed

		private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
		{
			// Saves the check box state as the cash sale command form's startup setting in the
			// database registry.
			CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
			RegistryID.CommandFormStartupID.CashSaleCommandFormStartupID id = new RegistryID.CommandFormStartupID.CashSaleCommandFormStartupID();
			id.NewValue = chkEdtShowAtStartup.Checked;
			reg.SetValue(id);
		}

        private void barBtnLoadDataOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reloads the grid only when the dialog returns OK, after applying its startup setting
            // to the command. Cancel keeps the current data.
            using (FormLoadDataOption frm = new FormLoadDataOption(string.Format("{0}LoadDataOption.Setting", "CS")))
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    myCashSaleCmd.CmdFormStartupSetting = frm.CmdFormStartupSetting;
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        private void cashSaleGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            GridViewHelper.DrawGroupPanelCommandFormString(sender, e, true, "CS", myDBSetting);
        }

        /// <summary>
        /// Posting cash sales to GL can change their rows, so the grid reloads when the dialog
        /// returns OK.
        /// </summary>
        private void barBtnPostToGL_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormSalesPostToGL frmPostToGL = new FormSalesPostToGL(myDBSetting, "CS"))
            {
                if (frmPostToGL.ShowDialog() == DialogResult.OK)
                {
                    SetupDataSource(myLoadAllColumns);
                }
            }
        }

        /// <summary>
        /// Opens the document report control settings for "CS"; the grid is not reloaded
        /// afterwards.
        /// </summary>
        private void barBtnDocStyleReportControl_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (FormDocumentReportControlSetting frm = new FormDocumentReportControlSetting(myDBSetting, "CS"))
            {
                frm.ShowDialog();
            }
        }
		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here; the grid table and
			// registrations are released in FormCashSaleCmd_FormClosed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashSaleCmd));
            this.panelGrid = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.cashSaleGrid1 = new CashSaleGrid();
            this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonView = new DevExpress.XtraEditors.SimpleButton();
            this.panelCmd = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelShowGrid = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnLoadDataOption = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPostToGL = new DevExpress.XtraBars.BarButtonItem();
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
            this.panelGrid.Controls.Add(this.cashSaleGrid1);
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
            // cashSaleGrid1
            // 
            resources.ApplyResources(this.cashSaleGrid1, "cashSaleGrid1");
            this.cashSaleGrid1.Name = "cashSaleGrid1";
            this.cashSaleGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
            this.cashSaleGrid1.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.cashSaleGrid1_DrawGroupPanelEvent);
            this.cashSaleGrid1.ShowTickColumn = true;
            this.cashSaleGrid1.TickColumnFieldName = "ToBeUpdate";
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
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(115)))), ((int)(((byte)(250)))));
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
            this.barBtnLoadDataOption,
            this.barBtnPostToGL});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLoadDataOption),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPostToGL)});
            this.barSubItem1.MergeOrder = 2;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnLoadDataOption
            // 
            resources.ApplyResources(this.barBtnLoadDataOption, "barBtnLoadDataOption");
            this.barBtnLoadDataOption.Id = 1;
            this.barBtnLoadDataOption.Name = "barBtnLoadDataOption";
            this.barBtnLoadDataOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnLoadDataOption_ItemClick);
            // 
            // barBtnPostToGL
            // 
            resources.ApplyResources(this.barBtnPostToGL, "barBtnPostToGL");
            this.barBtnPostToGL.Id = 2;
            this.barBtnPostToGL.Name = "barBtnPostToGL";
            this.barBtnPostToGL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPostToGL_ItemClick);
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
            this.panelHeader1.HelpTopicId = "Cash_Sale.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormCashSaleCmd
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
            this.Name = "FormCashSaleCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCashSaleCmd_FormClosed);
            this.Load += new System.EventHandler(this.FormQuotationCmd_Load);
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
		#endregion Windows Form Designer generated code
		#endregion Dispose
        #region FormEventArgs
        /// <summary>
        /// Base for the arguments handed to script hooks. As a nested class it can read the form's
        /// private fields, and it exposes the command, bar manager, both panels, the grid control,
        /// the form and its DBSetting.
        /// </summary>
        public class FormEventArgs
        {
            private FormCashSaleCmd myForm;

            public FormEventArgs(FormCashSaleCmd form)
            {
                myForm = form;
            }

            public CashSaleCommand Command
            {
                get { return myForm.myCashSaleCmd; }
            }

            public DevExpress.XtraBars.BarManager BarManager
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

            public GridControl GridControl
            {
                get { return myForm.cashSaleGrid1.GridControl; }
            }

            public FormCashSaleCmd Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the OnFormInitialize script from the Load handler, before the controller's
        /// ShowAll is called.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormCashSaleCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to the OnFormClosed script after the grid data, update registration and
        /// controller have been released, so Command and the controls remain reachable but the grid
        /// is unbound.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormCashSaleCmd form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Passed to OnFormLoadData after every load attempt; GridDataTable is null when no load
        /// has succeeded yet.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormCashSaleCmd form, DataTable gridDataTable)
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
	#endregion FormCashSaleCmd
}
