/*
 * Lists A/P deposit documents in a grid and opens, edits, deletes, previews and prints them. An
 * APDepositCommand created in the constructor supplies the data and the document operations. A
 * DocumentCommandFormController, wired in InitCommandFormController, turns clicks on the link
 * labels, buttons and grid into calls to the private action methods here. Entry forms open on
 * their own ThreadForm through StartEntryForm. A script object is called at initialize, after each
 * data load and on close. The show-at-startup choice is read from DBRegistry on Load and written
 * back whenever the check box changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    [SingleInstanceThreadForm]
    public partial class FormAPDepositCmd : DevExpress.XtraEditors.XtraForm
    {
        #region CustomEventArgs
        /// <summary>
        /// Passes the DB setting, bar manager, command panel, grid panel, grid control and the form
        /// itself to the script methods, so a script can reach these controls. The fields are set
        /// only in the constructor and exposed read-only.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraBars.BarManager myBarManager;
            DevExpress.XtraEditors.PanelControl myPanelAction;
            DevExpress.XtraEditors.PanelControl myPanelGrid;
            DevExpress.XtraGrid.GridControl myGridControl;
            FormAPDepositCmd myForm;
            DBSetting myDBSetting;

            /// <summary>
            /// Stores each argument exactly as given; nothing is checked for null.
            /// </summary>
            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPDepositCmd form)
            {
                myDBSetting = dbSetting;
                myBarManager = barManager;
                myPanelAction = pnlAction;
                myPanelGrid = pnlGrid;
                myGridControl = gridControl;
                myForm = form;
            }

            public DBSetting DBSetting { get { return myDBSetting; } }
            public DevExpress.XtraBars.BarManager BarManager { get { return myBarManager; } }
            public DevExpress.XtraEditors.PanelControl PanelAction { get { return myPanelAction; } }
            public DevExpress.XtraEditors.PanelControl PanelGrid { get { return myPanelGrid; } }
            public DevExpress.XtraGrid.GridControl GridControl { get { return myGridControl; } }
            public FormAPDepositCmd Form { get { return myForm; } }
        }

        /// <summary>
        /// Adds nothing to the base class. Its runtime type is what the OnFormInitialize call puts
        /// into the Type array passed to RunMethod.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPDepositCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }

        /// <summary>
        /// Shares its simple name with System.Windows.Forms.FormClosedEventArgs. Inside this form
        /// the unqualified name resolves to this nested class, which is why the FormClosed handler
        /// spells the WinForms type out in full.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPDepositCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }

        /// <summary>
        /// Passed to the script's OnFormLoadData after every SearchAll, whether or not the query
        /// succeeded.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormAPDepositCmd form) : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form) { }
        }

        #endregion

        /// <summary>
        /// Holds the master data table and performs view, edit, delete and new on documents. It is
        /// created in the constructor and set to null in FormClosed, so no action may run after
        /// close.
        /// </summary>
        APDepositCommand myAPDepositCmd = null;
        DBSetting myDBSetting = null;
        /// <summary>
        /// Routes UI actions to the delegates assigned in InitCommandFormController. FormClosed
        /// cleans it up and sets it to null.
        /// </summary>
        DocumentCommandFormController myCommandFormController = null;
        /// <summary>
        /// Created for "APDepositCommandForm" and called by method name at the form's lifecycle
        /// points and before a preview.
        /// </summary>
        ScriptObject myScriptObject;

        /// <summary>
        /// InitializeComponent must run first, because the later lines configure designer-created
        /// controls. myDBSetting must also be assigned before InitCommandFormController, which
        /// passes it to the controller.
        /// </summary>
        public FormAPDepositCmd(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;

            // The command is created before anything reads myAPDepositCmd, including the activity
            // log call below, which reads the login user ID from it.
            myAPDepositCmd = APDepositCommand.Create(myDBSetting);
            myAPDepositCmd.ConfirmChangeTaxTransFormEvent += CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm;
            myAPDepositCmd.FormOwner = this;
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APDepositCommandForm");

            // The preview and print buttons use the same report type string that PreviewReport,
            // PrintReport and DesignReport use below, so they all refer to the same report.
            previewButton.ReportType = "A/P Deposit Document";
            previewButton.SetDBSetting(myDBSetting);

            printButton.ReportType = "A/P Deposit Document";
            printButton.SetDBSetting(myDBSetting);

            InitCommandFormController(barManager1);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_P_Deposit_Entry.htm");

            // Writes an activity entry recording that this list window was opened by the current
            // login user.
            Activity.Log(
                myDBSetting,
                "PS",
                0,
                0,
                Localizer.GetString(APDepositString.OpenedAPDepositListWindow, (object)
                    myAPDepositCmd.UserAuthentication.LoginUserID),
                "");
        }

        /// <summary>
        /// First assigns each action delegate, then hands over the controls that trigger the
        /// actions. Without these calls, clicking the links, buttons or grid would do nothing.
        /// </summary>
        private void InitCommandFormController(DevExpress.XtraBars.BarManager barManager)
        {
            myCommandFormController = new DocumentCommandFormController(myDBSetting, this, barManager, false);

            myCommandFormController.NewDocumentEvent = NewDocument;
            myCommandFormController.EditDocumentEvent = EditDocument;
            myCommandFormController.ViewDocumentEvent = ViewDocument;
            myCommandFormController.DeleteDocumentEvent = DeleteDocument;
            myCommandFormController.PreviewWithDefaultReportEvent = PreviewDocument;
            myCommandFormController.PrintWithDefaultReportEvent = PrintDocument;
            myCommandFormController.FindEvent = Find;
            myCommandFormController.GeneralPrintEvent = GeneralPrint;
            myCommandFormController.RefreshGridEvent = RefreshGrid;
            myCommandFormController.ShowAllRecordsEvent = ShowAllRecords;
            myCommandFormController.DesignDocumentStyleReportEvent = DesignDocumentStyleReport;
            myCommandFormController.DesignListingStyleReportEvent = DesignDocumentListingStyleReport;
            myCommandFormController.ReportOptionEvent = ReportOption;

            // These are the link labels in the command panel; the calls that follow bind the grid
            // and the buttons in the grid panel.
            myCommandFormController.SetNewControl(lblNew);
            myCommandFormController.SetFindControl(lblFind);
            myCommandFormController.SetPrintControl(lblPrint);
            myCommandFormController.SetShowAllControl(lblShowAll);

            myCommandFormController.SetMainGridView(gridViewStockMain);
            myCommandFormController.SetEditDocumentControl(sbtnEdit);
            myCommandFormController.SetViewDocumentControl(sbtnView);
            myCommandFormController.SetDeleteDocumentControl(sbtnDel);
            myCommandFormController.SetPreviewWithDefaultReportControl(previewButton);
            myCommandFormController.SetPrintWithDefaultReportControl(printButton);
            myCommandFormController.SetRefreshGridControl(sbtnRefresh);

            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, lblShowAll });
        }

        /// <summary>
        /// Opens FormAPDepositEntry on a separate ThreadForm, locating its constructor by
        /// assembly-qualified type name. The constructor signature is built from the runtime types
        /// of the arguments, so a null apDeposit or dbSetting throws at GetType before any form
        /// appears. View, Edit, NewDocument and the static helpers all open entry forms this way.
        /// </summary>
        public static void StartEntryForm(APDeposit apDeposit, DBSetting dbSetting)
        {
            ThreadForm threadForm = new ThreadForm(typeof(FormAPDepositEntry).AssemblyQualifiedName, new Type[] { apDeposit.GetType(), dbSetting.GetType() }, new object[] { apDeposit, dbSetting });
            threadForm.Show();
        }

        /// <summary>
        /// Sets up the grid's UDF columns and layout customization before InitFormControls formats
        /// the fields. The startup state is applied before the script's OnFormInitialize runs.
        /// ReloadAllColumns is handed to CustomizeGridLayout so it can re-query with every column.
        /// </summary>
        private void FormAPDepositCmd_Load(object sender, EventArgs e)
        {
            UDFUtil udfUtil = new UDFUtil(this.myDBSetting);
            udfUtil.SetupGrid(gridViewStockMain, "APDeposit", false);
            CustomizeGridLayout cl = new CustomizeGridLayout(this.myDBSetting, this.Name, gridViewStockMain, ReloadAllColumns);
            InitFormControls();
            LoadCommandFormStartupState();

            FormInitializeEventArgs args = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, gridControlAll, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Registers a display format type for each date, rate and amount field, then applies the
        /// formats to the form's controls with InitControls.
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

            // Summary at grid
            gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null,
                Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
            // Group rows show a document count plus sums of PaymentAmt and Outstanding. The sums
            // use the currency format string from DecimalSetting, inserted into the localized
            // summary text.
            gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "PaymentAmt", null,
                   Localizer.GetString(GridGroupSummaryItemStringId.Payment, myAPDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));
            gridViewStockMain.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "Outstanding", null,
                   Localizer.GetString(GridGroupSummaryItemStringId.Outstanding, myAPDepositCmd.DecimalSetting.GetCurrencyFormatString(0)));

        }

        /// <summary>
        /// Reads the stored boolean, ticks the check box to match and tells the controller whether
        /// to show all records. Setting Checked can raise CheckedChanged, which writes the value
        /// just read back to the registry.
        /// </summary>
        private void LoadCommandFormStartupState()
        {
            bool showAtStartup = CYDETOR.Data.DBRegistry.Create(this.myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APDepositCommandFormStartupID());
            chkEdtShowAtStartup.Checked = showAtStartup;
            myCommandFormController.ShowAll(showAtStartup);
        }

        /// <summary>
        /// Copies the check box state into the registry ID's NewValue and saves it through
        /// DBRegistry.
        /// </summary>
        private void SaveCommandFormStartupState()
        {
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
            CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APDepositCommandFormStartupID registryID = new CYDETOR.TelroNex.RegistryID.CommandFormStartupID.APDepositCommandFormStartupID();
            registryID.NewValue = chkEdtShowAtStartup.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Returns the DocKey of the focused row, or -1. A negative row handle (no row focused, or
        /// a group row) shows a "no record selected" message; a null data row returns -1 without a
        /// message. docNo gets the DocNo column when the table has one; otherwise it gets a label
        /// built from the key, so DocKey 42 gives "(Internal DocKey=42)". Callers act only when the
        /// result is greater than -1.
        /// </summary>
        private long GetSelectedDocKey(ref string docNo)
        {
            if (gridViewStockMain.FocusedRowHandle >= 0)
            {
                DataRow dataRow = gridViewStockMain.GetDataRow(gridViewStockMain.FocusedRowHandle);
                if (dataRow != null)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                    if (dataRow.Table.Columns.IndexOf("DocNo") >= 0)
                    {
                        docNo = dataRow["DocNo"].ToString();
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
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NoRecordSelected));
                return -1;
            }
        }

        /// <summary>
        /// A null result from the command means the record was not found and shows a message. Only
        /// AppException is caught here; any other exception propagates.
        /// </summary>
        private void View(long docKey)
        {
            try
            {
                APDeposit apDeposit = myAPDepositCmd.View(docKey);
                if (apDeposit == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                {
                    StartEntryForm(apDeposit, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Same flow as View, but obtains the document through the command's Edit.
        /// </summary>
        private void Edit(long docKey)
        {
            try
            {
                APDeposit apDeposit = myAPDepositCmd.Edit(docKey);
                if (apDeposit == null)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                {
                    StartEntryForm(apDeposit, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when the command's Delete completes. DBConcurrencyException is
        /// reported as the record already having been deleted; AppException shows its own message.
        /// </summary>
        private bool Delete(long docKey)
        {
            bool deleted = false;
            try
            {
                myAPDepositCmd.Delete(docKey);
                AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_1RecordSuccessfullyDeleted));
                deleted = true;
            }
            catch (System.Data.DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_OperationAbortedCauseRecordDeleted));
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return deleted;
        }

        /// <summary>
        /// Builds the SELECT column list from the grid's columns: visible ones only, or every
        /// column when allColumns is true. DocKey goes in the first extra list, and
        /// GetSelectedDocKey reads DocKey from every row it handles. A failed inquiry shows its
        /// error, but the script's OnFormLoadData still runs.
        /// </summary>
        private void SearchAll(bool allColumns)
        {
            string fields = ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewStockMain.Columns.View, "", allColumns, new string[] { "DocKey" }, new string[] { "Delete" });
            try
            {
                myAPDepositCmd.InquireAllMaster(fields);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }

            FormLoadDataEventArgs args = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, gridControlAll, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Called by CustomizeGridLayout and re-queries with every grid column, so a newly shown
        /// column has data.
        /// </summary>
        private void ReloadAllColumns(object sender, EventArgs e)
        {
            SearchAll(true);
        }

        /// <summary>
        /// Checks the AP_DP_NEW right first. A null result from AddNew opens nothing and shows no
        /// message.
        /// </summary>
        private void NewDocument()
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_NEW", this))
            {
                return;
            }

            try
            {
                APDeposit newAPDeposit = myAPDepositCmd.AddNew();
                if (newAPDeposit != null)
                {
                    StartEntryForm(newAPDeposit, myDBSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Shows the find dialog modally over this form, using the same command object; the using
        /// block disposes it.
        /// </summary>
        private void Find()
        {
            using (FormAPDepositFind dialog = new FormAPDepositFind(myAPDepositCmd))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Prints the deposit listing through CommandCenter, the same call GeneralPrint makes.
        /// </summary>
        private void lblPrint_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintAPDepositListing();
        }

        /// <summary>
        /// The right is checked before a row is selected. For a document that has been printed, the
        /// extra AP_DP_PRINTED_EDIT right is needed, but only when the system option is on. The
        /// &amp;&amp; order means the print count is queried only when that option is enabled.
        /// </summary>
        private void EditDocument()
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT", this))
            {
                return;
            }

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0
                    && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Common_EditPrintedDocumentRight))
                    )
                {
                    return;
                }
                Edit(docKey);
            }
        }

        /// <summary>
        /// Checks the AP_DP_VIEW right, then opens the focused document read through the command's
        /// View.
        /// </summary>
        private void ViewDocument()
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_VIEW", this))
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

        /// <summary>
        /// Checks run in this order: the right, the selection, the printed-document right, loading
        /// the document, and bank reconciliation of its detail and refund tables. The user is asked
        /// to confirm only after all of them pass. A load that returns null ends the method without
        /// a message.
        /// </summary>
        private void DeleteDocument()
        {
            if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_DELETE", this))
            {
                return;
            }

            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0
                    && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Common_DeletePrintedDocumentRight))
                    )
                {
                    return;
                }

                APDeposit apDeposit;
                try
                {
                    apDeposit = myAPDepositCmd.View(docKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                if (apDeposit == null)
                {
                    return;
                }

                if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, apDeposit.DataTableDetail))
                {
                    return;
                }

                if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, apDeposit.DataTableRefund))
                {
                    return;
                }

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteAPDeposit, docNo)))
                {
                    Delete(docKey);
                }
            }
        }

        /// <summary>
        /// Re-queries using visible columns only, unlike ReloadAllColumns.
        /// </summary>
        private void RefreshGrid()
        {
            SearchAll(false);
        }

        /// <summary>
        /// Unlike edit, view and delete, the selection is read before the access right is checked.
        /// Before previewing, the script's BeforePreviewDocument can clear AllowPreview, AllowPrint
        /// or AllowExport. The event args are stored in Tag so that CheckBeforePrint and
        /// CheckBeforeExport can read those flags later.
        /// </summary>
        private void PreviewDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PREVIEW", this))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0
                    && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Common_PreviewPrintedDocumentRight))
                    )
                {
                    return;
                }

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(APDepositString.APDeposit, docNo.ToString()),
                    "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "APDeposit";
                reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);

                BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                reportInfo.Tag = e;

                if (e.AllowPreview)
                {
                    ReportTool.PreviewReport("A/P Deposit Document", myAPDepositCmd.GetReportDataSource(docKey),
                        myDBSetting, useDefaultReport, false, myAPDepositCmd.ReportOption, reportInfo);
                }
            }
        }

        /// <summary>
        /// Casts Tag to BeforePreviewDocumentEventArgs, so it works only with a ReportInfo built by
        /// PreviewDocument, the only place this handler is attached. Printing is refused when the
        /// script disallows it, or when the document was already printed and the user lacks
        /// AP_DP_PRINTED_PRINT.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0
                && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Common_PrintPrintedDocumentRight))
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same as CheckBeforePrint, but uses the script's AllowExport flag and the
        /// AP_DP_PRINTED_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", reportInfo.DocKey) > 0
                && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Common_ExportPrintedDocumentRight))
                )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same access and printed-document checks as preview. It does not call the
        /// script hook and attaches no CheckBefore handlers, so Tag is never read on this path.
        /// </summary>
        private void PrintDocument(bool useDefaultReport)
        {
            string docNo = "";
            long docKey = GetSelectedDocKey(ref docNo);
            if (docKey > -1)
            {
                if (!myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_DOC_REPORT_PRINT", this))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "APDeposit", docKey) > 0
                    && !myAPDepositCmd.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Common_PrintPrintedDocumentRight))
                    )
                {
                    return;
                }

                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(APDepositString.APDeposit, docNo.ToString()),
                    "AP_DP_DOC_REPORT_PRINT", "AP_DP_DOC_REPORT_EXPORT", "");
                reportInfo.DocType = "PS";
                reportInfo.DocKey = docKey;
                reportInfo.UpdatePrintCountTableName = "APDeposit";
                reportInfo.EmailAndFaxInfo = APDepositCommand.GetEmailAndFaxInfo(docKey, this.myDBSetting);

                ReportTool.PrintReport("A/P Deposit Document", myAPDepositCmd.GetReportDataSource(docKey),
                    myDBSetting, useDefaultReport, myAPDepositCmd.ReportOption, reportInfo);
            }
        }

        private void GeneralPrint()
        {
            CommandCenter.PrintAPDepositListing();
        }

        /// <summary>
        /// Only the first time the grid becomes visible with no data source does this query and
        /// bind DataTableAllMaster. Later toggles reuse the bound table; RefreshGrid re-queries it.
        /// </summary>
        private void ShowAllRecords(bool show)
        {
            panelGrid.Visible = show;
            if (panelGrid.Visible && gridControlAll.DataSource == null)
            {
                SearchAll(false);
                gridControlAll.DataSource = myAPDepositCmd.DataTableAllMaster;
            }
        }

        private void DesignDocumentStyleReport()
        {
            ReportTool.DesignReport("A/P Deposit Document", myDBSetting);
        }

        private void DesignDocumentListingStyleReport()
        {
            ReportTool.DesignReport("A/P Deposit Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the report option dialog and saves the options afterwards, whatever the user
        /// chose.
        /// </summary>
        private void ReportOption()
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myAPDepositCmd.ReportOption);
            myAPDepositCmd.SaveReportOption();
        }

        /// <summary>
        /// Formats the Cancelled column. "T" shows as "Cancelled", any other value (for example
        /// "F") shows blank, and null is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit1_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }

            if (e.Value.ToString() == "T")
            {
                e.Value = "Cancelled";
            }
            else
            {
                e.Value = "";
            }
        }

        /// <summary>
        /// Every change to the check box is saved immediately; nothing else saves this setting.
        /// </summary>
        private void chkEdtShowAtStartup_CheckedChanged(object sender, EventArgs e)
        {
            SaveCommandFormStartupState();
        }
        #region For Application.ThreadForm Handle
        /// <summary>
        /// Static entry used without a list window. It builds a new command from dbSetting, checks
        /// AP_DP_VIEW and reports errors without an owner form.
        /// </summary>
        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DP_VIEW", true))
            {
                return;
            }
            try
            {
                APDeposit apDeposit = APDepositCommand.Create(dbSetting).View(docKey);

                if (apDeposit == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                {
                    StartEntryForm(apDeposit, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Static counterpart of EditDocument. It checks only AP_DP_EDIT; the printed-document
        /// right is not checked on this path.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DP_EDIT", true))
            {
                return;
            }
            try
            {
                APDeposit apDeposit = APDepositCommand.Create(dbSetting).Edit(docKey);

                if (apDeposit == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                {
                    StartEntryForm(apDeposit, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Static counterpart of NewDocument: it checks AP_DP_NEW and opens the entry form only
        /// when AddNew returns a document.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AP_DP_NEW", true))
            {
                return;
            }
            try
            {
                APDeposit newAPDeposit = APDepositCommand.Create(dbSetting).AddNew();
                if (newAPDeposit != null)
                {
                    StartEntryForm(newAPDeposit, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion
        #region For ThreadFormHelper
        /// <summary>
        /// Rebuilds a document from its temporary saved copy by key and opens it in the entry form.
        /// A null result shows "cannot find record".
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                APDeposit apDeposit = APDepositCommand.Create(dbSetting).LoadFromTempDocument(docKey);

                if (apDeposit == null)
                {
                    AppMessage.ShowMessage(Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
                else
                {
                    StartEntryForm(apDeposit, dbSetting);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// The script's OnFormClosed runs first, while the grid, panels and command are still
        /// intact. Afterwards the grid is unbound, the command is released and the controller is
        /// cleaned up and cleared.
        /// </summary>
        private void FormAPDepositCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FormClosedEventArgs args = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, gridControlAll, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });

            gridControlAll.DataSource = null;
            myAPDepositCmd = null;
            if (myCommandFormController != null)
            {
                myCommandFormController.Cleanup();
                myCommandFormController = null;
            }
        }

        /// <summary>
        /// The group panel text is drawn by a shared helper that uses this form's DB setting.
        /// </summary>
        private void gridViewStockMain_CustomDrawGroupPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, myDBSetting);
        }
    }
}
