/*
 * Lists A/R deposit documents in a grid and runs create, view, edit, delete, preview and print
 * actions on the focused row. The constructor builds an ARDepositCommand, a script object and a
 * DocumentCommandFormController whose delegates point back at this form's private methods. Load
 * sets up the grid and, when the saved startup flag is on, queries the masters into the command's
 * DataTableAllMaster and binds that table. Row actions turn the focused row into a DocKey, check
 * access rights, and open FormARDepositEntry on its own ThreadForm. Script hooks receive the
 * nested FormEventArgs subclasses, and public static methods offer the same entry actions without
 * an open list form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.CommandFormStartupID;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonForms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    [CYDETOR.Application.SingleInstanceThreadForm]
	public class FormARDepositCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Per-form command object. It runs every query and document action for this window and
		/// owns DataTableAllMaster, which becomes the grid's data source. It is set to null when
		/// the form closes.
		/// </summary>
		private ARDepositCommand myARDepositCmd;
		private DBSetting myDBSetting;
        /// <summary>
        /// Routes toolbar, link and button clicks to the delegates assigned in
        /// InitCommandFormController. It is cleaned up and cleared in FormARDepositCmd_FormClosed.
        /// </summary>
        private DocumentCommandFormController myCommandFormController;
		/// <summary>
		/// Script object created under the name "ARDepositCommandForm". RunMethod calls on it for
		/// OnFormInitialize, OnFormLoadData, BeforePreviewDocument and OnFormClosed let scripts
		/// react to or veto form steps.
		/// </summary>
		private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

		private System.ComponentModel.IContainer components;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
		private CYDETOR.TelroNex.Controls.PrintButton printButton;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.PanelControl panelCmd;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
		private DevExpress.XtraEditors.SimpleButton sbtnDel;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraGrid.Columns.GridColumn colAttention;
		private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
		private DevExpress.XtraGrid.Columns.GridColumn colDepositPaymentMethod;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colFax1;
		private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAccNo;
		private DevExpress.XtraGrid.Columns.GridColumn colForfeitedAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colForfeitedDate;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
		private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
		private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundAmt;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundDate;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRefundName;
		private DevExpress.XtraGrid.Columns.GridColumn colToDepositRate;
		private DevExpress.XtraGrid.Columns.GridColumn colToHomeRate;
		private DevExpress.XtraGrid.Columns.GridColumn colTransferedAmt;
		private DevExpress.XtraGrid.GridControl gridControlAll;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblShowAll;
		private DevExpress.XtraGrid.Columns.GridColumn colProjDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colIsSecurityDeposit;

        public FormARDepositCmd(DBSetting dbSetting)
        {            
			// InitializeComponent must run first because every later line uses the
			// designer-created controls, such as previewButton, barManager1 and panelHeader1.
			InitializeComponent();
			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			
			this.myDBSetting = dbSetting;            			
            this.myARDepositCmd = ARDepositCommand.Create(this.myDBSetting);
            // Tax-transaction confirmations raised by the command are shown through the shared
            // FormConfirmChangeTaxTrans form, with this form set as their owner on the next line.
            this.myARDepositCmd.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            this.myARDepositCmd.FormOwner = this;
			this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ARDepositCommandForm");
			
			// Both buttons use the same "A/R Deposit Document" report type that PreviewDocument
			// and PrintDocument pass to ReportTool, so the quick buttons and the menu actions use
			// one report design.
			this.previewButton.ReportType = "A/R Deposit Document";
            this.previewButton.SetDBSetting(this.myDBSetting);
            this.printButton.ReportType = "A/R Deposit Document";
            this.printButton.SetDBSetting(this.myDBSetting);
			
			// The controller is wired after the preview and print buttons are configured, because
			// it is handed those same buttons as its default-report controls.
			this.InitCommandFormController(this.barManager1);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_R_Deposit_Entry.htm");
			
			// The activity entry uses the same "RS" document type that PreviewDocument and
			// PrintDocument put on ReportInfo.DocType. The message is localised with the logged-in
			// user ID.
			ActivityStream.Activity.Log(this.myDBSetting, "RS", 0, 0, Localizer.GetString(ARDepositString.OpenedARDepositListWindow, this.myARDepositCmd.UserAuthentication.LoginUserID), "");
        }

		/// <summary>
		/// Connects the shared controller to this form in two halves: event delegates that tell it
		/// which private method to call for each command, and Set...Control calls that tell it
		/// which visible control fires each command. Both the Print link and the general print
		/// event lead to the deposit listing, and the controller's show-all toggle ends in
		/// ShowAllRecords.
		/// </summary>
		private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
        {
            this.myCommandFormController = new DocumentCommandFormController(this.myDBSetting, this, barManager, false);
            this.myCommandFormController.NewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.NewDocument);
            this.myCommandFormController.EditDocumentEvent = new System.Windows.Forms.MethodInvoker(this.EditDocument);
            this.myCommandFormController.ViewDocumentEvent = new System.Windows.Forms.MethodInvoker(this.ViewDocument);
            this.myCommandFormController.DeleteDocumentEvent = new System.Windows.Forms.MethodInvoker(this.DeleteDocument);
            this.myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PreviewDocument);
            this.myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(this.PrintDocument);
            this.myCommandFormController.FindEvent = new System.Windows.Forms.MethodInvoker(this.Find);
            this.myCommandFormController.GeneralPrintEvent = new System.Windows.Forms.MethodInvoker(this.GeneralPrint);
            this.myCommandFormController.RefreshGridEvent = new System.Windows.Forms.MethodInvoker(this.RefreshGrid);
            this.myCommandFormController.ShowAllRecordsEvent = new CYDETOR.TelroNex.Controller.ShowAllRecordsDelegate(this.ShowAllRecords);            
            this.myCommandFormController.DesignDocumentStyleReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignDocumentStyleReport);
            this.myCommandFormController.DesignListingStyleReportEvent = new System.Windows.Forms.MethodInvoker(this.DesignDocumentListingStyleReport);
            this.myCommandFormController.ReportOptionEvent = new System.Windows.Forms.MethodInvoker(this.ReportOption);

            this.myCommandFormController.SetNewControl(this.lblNew);
            this.myCommandFormController.SetFindControl(this.lblFind);
            this.myCommandFormController.SetPrintControl(this.lblPrint);
            this.myCommandFormController.SetShowAllControl(this.lblShowAll);
            this.myCommandFormController.SetMainGridView(this.gridViewStockMain);
            this.myCommandFormController.SetEditDocumentControl(this.sbtnEdit);
            this.myCommandFormController.SetViewDocumentControl(this.sbtnView);
            this.myCommandFormController.SetDeleteDocumentControl(this.sbtnDel);
            this.myCommandFormController.SetPreviewWithDefaultReportControl(this.previewButton);
            this.myCommandFormController.SetPrintWithDefaultReportControl(this.printButton);
            this.myCommandFormController.SetRefreshGridControl(this.sbtnRefresh);
            CYDETOR.Controls.Utils.SetHottrackControls(this.lblNew, this.lblFind, this.lblPrint, this.lblShowAll);
        }

        /// <summary>
        /// Opens the entry form on its own ThreadForm. The type array and the argument array must
        /// stay parallel, ARDeposit then DBSetting, because they describe which FormARDepositEntry
        /// constructor is called. The deposit's runtime type is passed rather than a fixed type.
        /// </summary>
        public static void StartEntryForm(ARDeposit arDeposit, DBSetting dbSetting)
        {
            ThreadForm thdForm = new ThreadForm(typeof(FormARDepositEntry).AssemblyQualifiedName, new Type[] { arDeposit.GetType(), dbSetting.GetType() }, new Object[] { arDeposit, dbSetting });
            thdForm.Show();
        }

		/// <summary>
		/// The UDF setup and the saved grid layout are applied before any query runs. SearchAll
		/// builds its SQL column list from the grid view's columns, so those columns must exist
		/// first. ReloadAllColumns is given to the layout helper as its callback for reloading with
		/// every column.
		/// </summary>
		private void FormARDepositCmd_Load(object sender, System.EventArgs e)
		{			
			new UDFUtil(this.myDBSetting).SetupGrid(this.gridViewStockMain, "ARDeposit", false);
			new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewStockMain, new EventHandler(this.ReloadAllColumns));
			
			Boolean showAll = DBRegistry.Create(this.myDBSetting).GetBoolean(new ARDepositCommandFormStartupID());
            // If the stored value differs from the check box's current state, this assignment
            // raises CheckedChanged, which writes the same value back through
            // SaveCommandFormStartupState.
            chkEdtShowAtStartup.Checked = showAll;
			this.ShowAllRecords(showAll);

			this.InitFormControls();
			
			FormInitializeEventArgs args = new FormInitializeEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.gridControlAll, this);
			// OnFormInitialize runs last, after data loading and field formatting, so a script
			// sees the grid as the user will first see it.
			this.myScriptObject.RunMethod("OnFormInitialize", new Type[] {args.GetType()}, new object[] {args});
		}
		
		/// <summary>
		/// Registers display types for numeric and date columns with FormControlUtil, which then
		/// applies them to the form's controls. Grid group rows then get a DocNo row count plus
		/// PaymentAmt and Outstanding sums, whose captions are localised strings wrapped around the
		/// command's currency format.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
			
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("ToDepositRate", "CurrencyRate");
			formControlUtil.AddField("ToHomeRate", "CurrencyRate");
			formControlUtil.AddField("PaymentAmt", "Currency");
			formControlUtil.AddField("TransferedAmt", "Currency");
			formControlUtil.AddField("ForfeitedAmt", "Currency");
			formControlUtil.AddField("RefundAmt", "Currency");
			formControlUtil.AddField("Outstanding", "Currency");
			formControlUtil.AddField("LastModified", "DateTime");
			formControlUtil.AddField("CreatedTimeStamp", "DateTime");

			formControlUtil.InitControls(this);
			
			this.gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.RowCount,"{0}"));
			this.gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null, Localizer.GetString(GridGroupSummaryItemStringId.SUM_PaymentAmt, this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
			this.gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null, Localizer.GetString(GridGroupSummaryItemStringId.SUM_Outstanding, this.myARDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
		}

        /// <summary>
        /// Reads the same registry flag as Load but applies it through the controller's ShowAll
        /// instead of calling ShowAllRecords directly.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
            Boolean showAll = DBRegistry.Create(this.myDBSetting).GetBoolean(new ARDepositCommandFormStartupID());
            this.chkEdtShowAtStartup.Checked = showAll;
            this.myCommandFormController.ShowAll(showAll);
        }

        /// <summary>
        /// Stores the check box state under ARDepositCommandFormStartupID. Load reads the same ID,
        /// so the choice controls whether the grid is filled the next time the form opens.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            ARDepositCommandFormStartupID id = new ARDepositCommandFormStartupID();
            id.NewValue = this.chkEdtShowAtStartup.Checked;
            reg.SetValue(id);
        }
		
		/// <summary>
		/// Returns the focused row's DocKey and sets docNo for confirmation messages and report
		/// titles. A negative FocusedRowHandle covers both no selection and a focused group row;
		/// that case shows a "no record selected" message and returns -1. A valid handle with no
		/// DataRow returns -1 without a message. Callers treat any value above -1 as a real key.
		/// </summary>
		private long GetSelectedDocKey(ref string docNo)
		{
			if (this.gridViewStockMain.FocusedRowHandle  >= 0)
			{
				DataRow row = this.gridViewStockMain.GetDataRow(this.gridViewStockMain.FocusedRowHandle);
				if (row != null)
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

                    if (row.Table.Columns.IndexOf("DocNo") >= 0)
                    {
                        docNo = row["DocNo"].ToString();
                    }
                    else
                    {
                        // Used when the loaded table has no DocNo column. For example, DocKey 42
                        // gives "(Internal DocKey=42)", so messages still name the document.
                        docNo = "(Internal DocKey=" + docKey.ToString() + ")";
                    }
					return docKey;
				}
				else
					return -1;
			}
			else
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
				return -1;
			}
		}
		
		/// <summary>
		/// Loads the document in view mode through the command. A null result means the key no
		/// longer matches a record and gives a "cannot find" message; an AppException is shown as
		/// an error. A loaded document opens in FormARDepositEntry.
		/// </summary>
		private void View(long docKey, DataTable searchTable)
		{
			try
			{
				ARDeposit arDeposit = this.myARDepositCmd.View(docKey);
				
				if (arDeposit == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
					return;
				}
				else
					StartEntryForm(arDeposit, this.myDBSetting);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

        /// <summary>
        /// Same flow as View, but loads through the command's Edit, so the entry form receives a
        /// document opened for editing.
        /// </summary>
        private void Edit(long docKey, DataTable searchTable)
		{
			try
			{
				ARDeposit arDeposit = this.myARDepositCmd.Edit(docKey);
				
				if (arDeposit == null)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
					return;
				}
				else
					StartEntryForm(arDeposit, this.myDBSetting);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Returns true only after the command deletes the document and the success message is
		/// shown. A DBConcurrencyException is reported as the record having been deleted elsewhere,
		/// and an AppException shows its message; both return false.
		/// </summary>
		private bool Delete(long docKey)
		{
			bool result = false;
			
			try 
			{
                this.myARDepositCmd.Delete(docKey);
                AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_1RecordSuccessfullyDeleted));
				result = true;
			}
			catch (System.Data.DBConcurrencyException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_OperationAbortedCauseRecordDeleted));
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			
			return result;
		}

        /// <summary>
        /// The column list comes from the grid view; allColumns is true only when called from
        /// ReloadAllColumns. DocKey is named in the builder call because GetSelectedDocKey reads
        /// row["DocKey"] from each loaded row. The OnFormLoadData script still runs after a query
        /// that failed with an AppException.
        /// </summary>
        private void SearchAll(bool allColumns)
		{
			string fields = ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewStockMain.Columns.View, "", allColumns, new string[] {"DocKey"}, new string[] {"Delete"});

			try 
			{
				myARDepositCmd.InquireAllMaster(fields);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			
			FormLoadDataEventArgs args = new FormLoadDataEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.gridControlAll, this);
			this.myScriptObject.RunMethod("OnFormLoadData", new Type[] {args.GetType()}, new object[] {args});
		}

		/// <summary>
		/// Called back by CustomizeGridLayout, set up in Load, so that changes to the grid layout
		/// reload with every column available.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e)
		{
			SearchAll(true);
		}

		/// <summary>
		/// Checks the AR_DP_NEW right, then lets the command create a blank deposit. A null result
		/// opens nothing and shows no message.
		/// </summary>
		private void NewDocument()
		{
            if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_NEW", this))
                return;

			try
			{
				ARDeposit arDeposit = this.myARDepositCmd.AddNew();
				
				if (arDeposit != null)
					StartEntryForm(arDeposit, this.myDBSetting);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// The find dialog is modal and receives this form's command object. The using block
		/// disposes it once the dialog closes.
		/// </summary>
		private void Find()
		{
			using (FormARDepositFind form = new FormARDepositFind(this.myARDepositCmd))
			{
				form.ShowDialog(this);
			}
		}

        private void lblPrint_Click(object sender, EventArgs e)
        {
            CYDETOR.TelroNex.Controller.CommandCenter.PrintARDepositListing();
        }

        /// <summary>
        /// Order: edit right, focused row, then the printed-document right. When the
        /// printed-document option is on and the print count is above zero, AR_DP_PRINTED_EDIT is
        /// needed too. For example, a document printed twice has count 2, so a user without that
        /// right is stopped before Edit loads anything.
        /// </summary>
        private void EditDocument()
		{         
            if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT", this))
                return;
			
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", docKey) > 0)
                        && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_WhatToEdit)))
                        return;
                }

				this.Edit(docKey, null);
			}
		}

		/// <summary>
		/// Needs only the AR_DP_VIEW right and a focused row. Printed documents have no extra check
		/// here.
		/// </summary>
		private void ViewDocument()
		{
			if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_VIEW", this))
                return;
			
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
				this.View(docKey, null);
			}
		}
		
		/// <summary>
		/// Checks run in order: delete right, focused row, and the extra right for printed
		/// documents. The document is then loaded only to check bank reconciliation on the payment
		/// rows in its detail and refund tables. Any failed check, load error or null result stops
		/// before the confirmation prompt, so nothing is deleted.
		/// </summary>
		private void DeleteDocument()
		{
			if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_DELETE", this))
                return;
			
			string docNo = "";
			long docKey = this.GetSelectedDocKey(ref docNo);
			if (docKey > -1)
			{
                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", docKey) > 0)
                        && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToDelete)))
                        return;
                }

                ARDeposit arDeposit;

                try
                {
                    arDeposit = this.myARDepositCmd.View(docKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                if (arDeposit == null)
                    return;

                if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, arDeposit.DataTableDetail))
                    return;

                if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, arDeposit.DataTableRefund))
                    return;

                // docNo from GetSelectedDocKey fills the confirmation text. The Boolean result of
                // Delete is not used here.
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteARDeposit,docNo)))
                    Delete(docKey);
			}
		}		

        /// <summary>
        /// Unlike edit and delete, the focused row is resolved before the preview right is checked,
        /// so with no selection the user sees only the no-record message. ReportInfo names the
        /// print and export rights, marks the document so its print count in the ARDeposit table
        /// can be updated, and registers CheckBeforePrint and CheckBeforeExport.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
			{
				if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PREVIEW", this))
					return;

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", docKey) > 0)
                        && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToPreview)))
                        return;
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, docNo.ToString()), "AR_DP_DOC_REPORT_PRINT", "AR_DP_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "RS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "ARDeposit";
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);
                                
                // The BeforePreviewDocument script gets email/fax info and the key. It can veto
                // the preview here, and through AllowPrint and AllowExport it can veto printing or
                // exporting later.
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] {args.GetType()}, new object[] {args});
                // CheckBeforePrint and CheckBeforeExport cast Tag back to
                // BeforePreviewDocumentEventArgs, so Tag must hold these args before the preview
                // opens.
                reportInfo.Tag = args;
                
                if (args.AllowPreview)
                    CYDETOR.TelroNex.Report.ReportTool.PreviewReport("A/R Deposit Document", this.myARDepositCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, false, this.myARDepositCmd.ReportOption, reportInfo);
            }
		}

        /// <summary>
        /// Runs from the preview window before printing. The script's AllowPrint veto comes first,
        /// then the printed-document rule. The print count is read again at this point, so a
        /// document first printed in this session is already counted.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint == false)
                return false;

            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", reportInfo.DocKey) > 0)
                    && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToPrint)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same two checks as CheckBeforePrint, but for export: the script's AllowExport flag
        /// first, then AR_DP_PRINTED_EXPORT for a document that has already been printed.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport == false)
                return false;

            if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", reportInfo.DocKey) > 0)
                    && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToExport)))
                    return false;
            }

            return true;
        }

		/// <summary>
		/// Prints directly without preview. It does not register CheckBeforePrint or
		/// CheckBeforeExport or set Tag, so its printed-document check is the one made before
		/// ReportInfo is built, and the BeforePreviewDocument script does not run.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
			string docNo = "";
			long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
			{
				if (!this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT", this))
					return;

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if ((DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "ARDeposit", docKey) > 0)
                        && !this.myARDepositCmd.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.MesSubMsg_PrintedDocumentAccessRight_DoYouStillWantToPrint)))
                        return;
                }

                ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, docNo.ToString()), "AR_DP_DOC_REPORT_PRINT", "AR_DP_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "RS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "ARDeposit";
                reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("A/R Deposit Document", this.myARDepositCmd.GetReportDataSource(docKey), this.myDBSetting, useDefaultReport, this.myARDepositCmd.ReportOption, reportInfo);
            }
		}

		/// <summary>
		/// Re-runs the query with the grid's visible columns only. It does not rebind
		/// gridControlAll.
		/// </summary>
		private void RefreshGrid()
		{
			this.SearchAll(false);
		}

		/// <summary>
		/// Hiding only toggles the grid panel. Showing queries and binds only the first time, while
		/// DataSource is still null; later shows reuse the bound table, and RefreshGrid reloads it.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			this.panelGrid.Visible = show;
			if (this.panelGrid.Visible && this.gridControlAll.DataSource == null)
			{
				this.SearchAll(false);
                // SearchAll must run before this line so the command's DataTableAllMaster has been
                // filled before it is bound.
                this.gridControlAll.DataSource = this.myARDepositCmd.DataTableAllMaster;
			}
		}

		private void GeneralPrint()
		{
			CYDETOR.TelroNex.Controller.CommandCenter.PrintARDepositListing();
		}

		private void DesignDocumentStyleReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("A/R Deposit Document", this.myDBSetting);
		}

		private void DesignDocumentListingStyleReport()
		{
			CYDETOR.TelroNex.Report.ReportTool.DesignReport("A/R Deposit Listing", this.myDBSetting);
		}
		
		/// <summary>
		/// Shows the option dialog on the command's ReportOption object, then saves the options
		/// through the command. The same ReportOption is passed to PreviewReport and PrintReport.
		/// </summary>
		private void ReportOption()
		{
			CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(this.myARDepositCmd.ReportOption);
			this.myARDepositCmd.SaveReportOption();
		}

		/// <summary>
		/// Saves the startup flag on every change, including one caused by Load setting the stored
		/// value.
		/// </summary>
		private void chkEdtShowAtStartup_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SaveCommandFormStartupState();
		}

		/// <summary>
		/// Display-only formatting for the Cancelled column. A raw "T" is shown as "Cancelled", and
		/// any other non-null value, for example "F", is shown blank. A null value is left
		/// unchanged.
		/// </summary>
		private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
		{
			if (e.Value == null)
				return;

			if (e.Value.ToString() == "T")
			{
				e.Value = "Cancelled";
			}
			else
			{
				e.Value = "";
			}
		}

        #region Public Static Methods

        /// <summary>
        /// Static entry points for callers with no open list form. Each creates its own
        /// ARDepositCommand and checks rights with the flag overload instead of an owner window.
        /// Messages are shown with a null owner.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DP_VIEW", true))
                return;

            try
            {
                ARDeposit arDeposit = ARDepositCommand.Create(dbSetting).View(docKey);

                if (arDeposit == null)
                {
                    AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));                    
                }
                else
                    StartEntryForm(arDeposit, dbSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        /// <summary>
        /// Static counterpart of EditDocument. It checks only AR_DP_EDIT; the printed-document
        /// right is not checked on this path.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DP_EDIT", true))
                return;

            try
            {
                ARDeposit arDeposit = ARDepositCommand.Create(dbSetting).Edit(docKey);

                if (arDeposit == null)
                {
                    AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                    StartEntryForm(arDeposit, dbSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        /// <summary>
        /// Static counterpart of NewDocument. A null result from AddNew opens nothing and shows no
        /// message.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_DP_NEW", true))
                return;

            try
            {
                ARDeposit arDeposit = ARDepositCommand.Create(dbSetting).AddNew();

                if (arDeposit != null)
                    StartEntryForm(arDeposit, dbSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds a deposit from a temporary document by key through LoadFromTempDocument and
        /// opens it in the entry form. A null result gives a "cannot find" message.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                ARDeposit arDeposit = ARDepositCommand.Create(dbSetting).LoadFromTempDocument(docKey);

                if (arDeposit == null)
                {
                    AppMessage.ShowMessage((IWin32Window)null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                    StartEntryForm(arDeposit, dbSetting);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, ex.Message);
            }
        }

        #endregion

		/// <summary>
		/// The OnFormClosed script runs first, while the grid, command and controller are still
		/// live. Only then is the grid unbound and the references released. The parameter's type is
		/// written out in full because this class declares its own nested FormClosedEventArgs.
		/// </summary>
		private void FormARDepositCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			FormClosedEventArgs args = new FormClosedEventArgs(this.myDBSetting, this.barManager1, this.panelCmd, this.panelGrid, this.gridControlAll, this);
			this.myScriptObject.RunMethod("OnFormClosed", new Type[] {args.GetType()}, new object[] {args});

            this.gridControlAll.DataSource = null;
            this.myARDepositCmd = null;

            // The controller is cleaned up only if it was created, and it is cleared afterwards so
            // the cleanup cannot run twice.
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
		}

		/// <summary>
		/// The group-panel text is drawn by the shared accounting helper with this form's
		/// DBSetting.
		/// </summary>
		private void gridViewStockMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
		{
			CYDETOR.TelroNex.CommonAccounting.CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
		}

		/// <summary>
		/// Disposes the designer container, which holds components created with it such as
		/// barManager1, before the base form disposes its controls.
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
		/// Designer layout. Each column's FieldName must match a column returned by
		/// InquireAllMaster. Every column has AllowEdit off, so the grid is read-only and the entry
		/// form is the only place to change a document. The default sort is DocNo descending, and
		/// the footer summaries for PaymentAmt and Outstanding use types read from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormARDepositCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
			this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.gridControlAll = new DevExpress.XtraGrid.GridControl();
			this.gridViewStockMain = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDepositPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToDepositRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransferedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colForfeitedAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefundAmt = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsSecurityDeposit = new DevExpress.XtraGrid.Columns.GridColumn();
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
			this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblShowAll = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewStockMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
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
			this.panelGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelGrid.Appearance.BackColor")));
			this.panelGrid.Appearance.Options.UseBackColor = true;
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
			this.gridControlAll.MainView = this.gridViewStockMain;
			this.gridControlAll.Name = "gridControlAll";
			this.gridControlAll.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemTextEdit1});
			this.gridControlAll.UseEmbeddedNavigator = true;
			this.gridControlAll.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewStockMain});
			// 
			// gridViewStockMain
			// 
			this.gridViewStockMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDocNo,
			this.colDebtorCode,
			this.colDebtorName,
			this.colInvAddr1,
			this.colInvAddr2,
			this.colInvAddr3,
			this.colInvAddr4,
			this.colPhone1,
			this.colFax1,
			this.colAttention,
			this.colDocDate,
			this.colDescription,
			this.colProjNo,
			this.colProjDesc,
			this.colDeptNo,
			this.colDeptDesc,
			this.colDepositPaymentMethod,
			this.colCurrencyCode,
			this.colToDepositRate,
			this.colToHomeRate,
			this.colPaymentAmt,
			this.colTransferedAmt,
			this.colForfeitedDate,
			this.colForfeitedAmt,
			this.colForfeitedAccNo,
			this.colRefundDate,
			this.colRefundDocNo,
			this.colRefundName,
			this.colRefundAmt,
			this.colCancelled,
			this.colOutstanding,
			this.colLastModified,
			this.colLastModifiedUserID,
			this.colCreatedTimeStamp,
			this.colCreatedUserID,
			this.colIsSecurityDeposit});
			this.gridViewStockMain.GridControl = this.gridControlAll;
			resources.ApplyResources(this.gridViewStockMain, "gridViewStockMain");
			this.gridViewStockMain.Name = "gridViewStockMain";
			this.gridViewStockMain.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridViewStockMain.OptionsView.ShowFooter = true;
			this.gridViewStockMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocNo, DevExpress.Data.ColumnSortOrder.Descending)});
			this.gridViewStockMain.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockMain_CustomDrawGroupPanel);
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			this.colDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colDebtorCode
			// 
			resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
			this.colDebtorCode.FieldName = "DebtorCode";
			this.colDebtorCode.Name = "colDebtorCode";
			this.colDebtorCode.OptionsColumn.AllowEdit = false;
			// 
			// colDebtorName
			// 
			resources.ApplyResources(this.colDebtorName, "colDebtorName");
			this.colDebtorName.FieldName = "DebtorName";
			this.colDebtorName.Name = "colDebtorName";
			this.colDebtorName.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr1
			// 
			resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
			this.colInvAddr1.FieldName = "InvAddr1";
			this.colInvAddr1.Name = "colInvAddr1";
			this.colInvAddr1.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr2
			// 
			resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
			this.colInvAddr2.FieldName = "InvAddr2";
			this.colInvAddr2.Name = "colInvAddr2";
			this.colInvAddr2.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr3
			// 
			resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
			this.colInvAddr3.FieldName = "InvAddr3";
			this.colInvAddr3.Name = "colInvAddr3";
			this.colInvAddr3.OptionsColumn.AllowEdit = false;
			// 
			// colInvAddr4
			// 
			resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
			this.colInvAddr4.FieldName = "InvAddr4";
			this.colInvAddr4.Name = "colInvAddr4";
			this.colInvAddr4.OptionsColumn.AllowEdit = false;
			// 
			// colPhone1
			// 
			resources.ApplyResources(this.colPhone1, "colPhone1");
			this.colPhone1.FieldName = "Phone1";
			this.colPhone1.Name = "colPhone1";
			this.colPhone1.OptionsColumn.AllowEdit = false;
			// 
			// colFax1
			// 
			resources.ApplyResources(this.colFax1, "colFax1");
			this.colFax1.FieldName = "Fax1";
			this.colFax1.Name = "colFax1";
			this.colFax1.OptionsColumn.AllowEdit = false;
			// 
			// colAttention
			// 
			resources.ApplyResources(this.colAttention, "colAttention");
			this.colAttention.FieldName = "Attention";
			this.colAttention.Name = "colAttention";
			this.colAttention.OptionsColumn.AllowEdit = false;
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			this.colDocDate.OptionsColumn.AllowEdit = false;
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			this.colProjNo.OptionsColumn.AllowEdit = false;
			// 
			// colProjDesc
			// 
			resources.ApplyResources(this.colProjDesc, "colProjDesc");
			this.colProjDesc.FieldName = "ProjDesc";
			this.colProjDesc.Name = "colProjDesc";
			this.colProjDesc.OptionsColumn.AllowEdit = false;
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			this.colDeptNo.OptionsColumn.AllowEdit = false;
			// 
			// colDeptDesc
			// 
			resources.ApplyResources(this.colDeptDesc, "colDeptDesc");
			this.colDeptDesc.FieldName = "DeptDesc";
			this.colDeptDesc.Name = "colDeptDesc";
			this.colDeptDesc.OptionsColumn.AllowEdit = false;
			// 
			// colDepositPaymentMethod
			// 
			resources.ApplyResources(this.colDepositPaymentMethod, "colDepositPaymentMethod");
			this.colDepositPaymentMethod.FieldName = "DepositPaymentMethod";
			this.colDepositPaymentMethod.Name = "colDepositPaymentMethod";
			this.colDepositPaymentMethod.OptionsColumn.AllowEdit = false;
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			this.colCurrencyCode.OptionsColumn.AllowEdit = false;
			// 
			// colToDepositRate
			// 
			resources.ApplyResources(this.colToDepositRate, "colToDepositRate");
			this.colToDepositRate.FieldName = "ToDepositRate";
			this.colToDepositRate.Name = "colToDepositRate";
			this.colToDepositRate.OptionsColumn.AllowEdit = false;
			// 
			// colToHomeRate
			// 
			resources.ApplyResources(this.colToHomeRate, "colToHomeRate");
			this.colToHomeRate.FieldName = "ToHomeRate";
			this.colToHomeRate.Name = "colToHomeRate";
			this.colToHomeRate.OptionsColumn.AllowEdit = false;
			// 
			// colPaymentAmt
			// 
			resources.ApplyResources(this.colPaymentAmt, "colPaymentAmt");
			this.colPaymentAmt.FieldName = "PaymentAmt";
			this.colPaymentAmt.Name = "colPaymentAmt";
			this.colPaymentAmt.OptionsColumn.AllowEdit = false;
			this.colPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colPaymentAmt.Summary"))))});
			// 
			// colTransferedAmt
			// 
			resources.ApplyResources(this.colTransferedAmt, "colTransferedAmt");
			this.colTransferedAmt.FieldName = "TransferedAmt";
			this.colTransferedAmt.Name = "colTransferedAmt";
			this.colTransferedAmt.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedDate
			// 
			resources.ApplyResources(this.colForfeitedDate, "colForfeitedDate");
			this.colForfeitedDate.FieldName = "ForfeitedDate";
			this.colForfeitedDate.Name = "colForfeitedDate";
			this.colForfeitedDate.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedAmt
			// 
			resources.ApplyResources(this.colForfeitedAmt, "colForfeitedAmt");
			this.colForfeitedAmt.FieldName = "ForfeitedAmt";
			this.colForfeitedAmt.Name = "colForfeitedAmt";
			this.colForfeitedAmt.OptionsColumn.AllowEdit = false;
			// 
			// colForfeitedAccNo
			// 
			resources.ApplyResources(this.colForfeitedAccNo, "colForfeitedAccNo");
			this.colForfeitedAccNo.FieldName = "ForfeitedAccNo";
			this.colForfeitedAccNo.Name = "colForfeitedAccNo";
			this.colForfeitedAccNo.OptionsColumn.AllowEdit = false;
			// 
			// colRefundDate
			// 
			resources.ApplyResources(this.colRefundDate, "colRefundDate");
			this.colRefundDate.FieldName = "RefundDate";
			this.colRefundDate.Name = "colRefundDate";
			this.colRefundDate.OptionsColumn.AllowEdit = false;
			// 
			// colRefundDocNo
			// 
			resources.ApplyResources(this.colRefundDocNo, "colRefundDocNo");
			this.colRefundDocNo.FieldName = "RefundDocNo";
			this.colRefundDocNo.Name = "colRefundDocNo";
			this.colRefundDocNo.OptionsColumn.AllowEdit = false;
			// 
			// colRefundName
			// 
			resources.ApplyResources(this.colRefundName, "colRefundName");
			this.colRefundName.FieldName = "RefundName";
			this.colRefundName.Name = "colRefundName";
			this.colRefundName.OptionsColumn.AllowEdit = false;
			// 
			// colRefundAmt
			// 
			resources.ApplyResources(this.colRefundAmt, "colRefundAmt");
			this.colRefundAmt.FieldName = "RefundAmt";
			this.colRefundAmt.Name = "colRefundAmt";
			this.colRefundAmt.OptionsColumn.AllowEdit = false;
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
			resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
			this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
			this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
			// 
			// colOutstanding
			// 
			resources.ApplyResources(this.colOutstanding, "colOutstanding");
			this.colOutstanding.FieldName = "Outstanding";
			this.colOutstanding.Name = "colOutstanding";
			this.colOutstanding.OptionsColumn.AllowEdit = false;
			this.colOutstanding.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
			new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOutstanding.Summary"))))});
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
			// colIsSecurityDeposit
			// 
			resources.ApplyResources(this.colIsSecurityDeposit, "colIsSecurityDeposit");
			this.colIsSecurityDeposit.FieldName = "IsSecurityDeposit";
			this.colIsSecurityDeposit.Name = "colIsSecurityDeposit";
			this.colIsSecurityDeposit.OptionsColumn.AllowEdit = false;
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
			this.label1.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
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
			this.panelHeader1.HelpTopicId = "A_R_Deposit_Entry.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormARDepositCmd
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
			this.Name = "FormARDepositCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormARDepositCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormARDepositCmd_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControlAll)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewStockMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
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

		/// <summary>
		/// Gives scripts access to the database setting, the bar manager, both panels, the grid and
		/// the form itself. Its three subclasses add nothing, but RunMethod is given
		/// args.GetType(), so the subclass tells apart the initialize, load-data and closed hooks.
		/// </summary>
		public class FormEventArgs
		{
			private DevExpress.XtraBars.BarManager myBarManager;
			/// <summary>
			/// Every call site passes panelCmd, the link panel, here; the getter exposes it as
			/// PanelAction.
			/// </summary>
			private DevExpress.XtraEditors.PanelControl myPanelAction;
			private DevExpress.XtraEditors.PanelControl myPanelGrid;
			private DevExpress.XtraGrid.GridControl myGridControl;
			private FormARDepositCmd myForm;
			private DBSetting myDBSetting;

			public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARDepositCmd form)
			{
				this.myDBSetting = dbSetting;
				this.myBarManager = barManager;
				this.myPanelAction = pnlAction;
				this.myPanelGrid = pnlGrid;
				this.myGridControl = gridControl;
				this.myForm = form;
			}

			public DBSetting DBSetting
			{
				get
				{
					return this.myDBSetting;
				}
			}

			public DevExpress.XtraBars.BarManager BarManager
			{
				get
				{
					return this.myBarManager;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelAction
			{
				get
				{
					return this.myPanelAction;
				}
			}

			public DevExpress.XtraEditors.PanelControl PanelGrid
			{
				get
				{
					return this.myPanelGrid;
				}
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get
				{
					return this.myGridControl;
				}
			}

			public FormARDepositCmd Form
			{
				get
				{
					return this.myForm;
				}
			}
		}

		/// <summary>
		/// Built once in FormARDepositCmd_Load and passed to the OnFormInitialize script method.
		/// </summary>
		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARDepositCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// Passed to OnFormClosed. Inside FormARDepositCmd this nested name hides the Windows Forms
		/// type of the same name.
		/// </summary>
		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARDepositCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}

		/// <summary>
		/// A new instance is built after every SearchAll, whether it came from Load, refresh or a
		/// column reload, and passed to OnFormLoadData.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARDepositCmd form)
				: base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
			{
			}
		}
    }
}
