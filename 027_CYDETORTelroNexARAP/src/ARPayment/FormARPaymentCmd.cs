/*
 * Serves as the command window for AR payments: it lists payment documents in a grid and routes
 * buttons, hyperlinks, popup menu items and shortcut keys to new, find, view, edit, preview, print
 * and delete actions. Each document action checks an access right, loads an ARPaymentEntity
 * through ARPaymentDataAccess, then opens FormARPaymentEdit on its own thread through ThreadForm,
 * passing an action, the entity and the DBSetting. A script object created in the constructor is
 * called with OnFormInitialize, OnFormLoadData and OnFormClosed, each receiving a FormEventArgs
 * subtype that exposes the form's bar manager, panels and grid control. Preview also gives the
 * script a BeforePreviewDocument hook that can veto preview, print and export. The grid is filled
 * on load only when the startup option is set; otherwise it is filled the first time the grid
 * panel is revealed. The static NewDocument, EditDocument, ViewDocument and EditTempDocument open
 * documents without an instance of this form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    [SingleInstanceThreadForm]
    public partial class FormARPaymentCmd : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Bundles the form's database setting, bar manager, panels, grid control and the form
        /// itself for the script hooks. Every field is set once in the constructor and exposed
        /// through getters only, so a script can work with these objects but cannot replace the
        /// references on the args.
        /// </summary>
        public class FormEventArgs
        {
            DevExpress.XtraBars.BarManager myBarManager;
            DevExpress.XtraEditors.PanelControl myPanelAction;
            DevExpress.XtraEditors.PanelControl myPanelGrid;
            DevExpress.XtraGrid.GridControl myGridControl;
            FormARPaymentCmd myForm;
            DBSetting myDBSetting;

            /// <summary>
            /// Stores the references as given, without null checks; callers in this form always
            /// pass panelCmd as the action panel and panelGrid as the grid panel.
            /// </summary>
            public FormEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARPaymentCmd form)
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
                get { return this.myDBSetting; }
            }

            public DevExpress.XtraBars.BarManager BarManager
            {
                get { return this.myBarManager; }
            }

            public DevExpress.XtraEditors.PanelControl PanelAction
            {
                get { return this.myPanelAction; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return this.myPanelGrid; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return this.myGridControl; }
            }

            public FormARPaymentCmd Form
            {
                get { return this.myForm; }
            }
        }

        /// <summary>
        /// Adds nothing to its base; its distinct type is what gets passed in the Type array to
        /// RunMethod, which is how the OnFormInitialize call names its parameter type.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARPaymentCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        /// <summary>
        /// Same shape as its base; passed to the OnFormClosed script method after the form's
        /// settings have been saved.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARPaymentCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        /// <summary>
        /// Same shape as its base; passed to OnFormLoadData every time the grid is filled, whether
        /// at startup, on first reveal or on refresh.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            public FormLoadDataEventArgs(DBSetting dbSetting, DevExpress.XtraBars.BarManager barManager, DevExpress.XtraEditors.PanelControl pnlAction, DevExpress.XtraEditors.PanelControl pnlGrid, DevExpress.XtraGrid.GridControl gridControl, FormARPaymentCmd form)
                : base(dbSetting, barManager, pnlAction, pnlGrid, gridControl, form)
            {
            }
        }

        /// <summary>
        /// Database context shared by every instance action, the report buttons and the script
        /// object.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Script hook target; RunMethod calls on it pass method names and argument types that must
        /// match what the script defines.
        /// </summary>
        ScriptObject myScriptObject;
        /// <summary>
        /// Supplies LoginUserID for logging and deletion, and AccessRight for every permission
        /// check on this form.
        /// </summary>
        UserAuthentication myUserAuthentication;

        /// <summary>
        /// Creates the access object and script object before InitializeComponent, so both exist by
        /// the time any designer-wired handler could run.
        /// </summary>
        public FormARPaymentCmd(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "ARPaymentCommandForm");

            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The preview and print buttons are only created inside InitializeComponent, so they
            // can receive the DBSetting only after that call.
            previewButton.SetDBSetting(myDBSetting);
            printButton.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "A_R_Receive_Payment.htm");

            // Records an activity entry for document type "RP" with both keys zero, since opening
            // the list window concerns no single document.
            Activity.Log(myDBSetting, "RP", 0, 0, Localizer.GetString(ARPaymentString.OpenedARPaymentListWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Prepares the grid, restores saved form settings, applies the startup option and finally
        /// raises OnFormInitialize, in that order.
        /// </summary>
        private void FormARPaymentCmd_Load(object sender, EventArgs e)
        {
            CYDETOR.Controls.Utils.SetHottrackControls(new Control[] { lblNew, lblFind, lblPrint, labelShowGrid });

            ARPaymentGrid1.Init(myDBSetting);
            // The focus and double-click handlers are attached to the GridView only after Init has
            // been given the DBSetting.
            ARPaymentGrid1.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView1_FocusedRowChanged);
            ARPaymentGrid1.GridView.DoubleClick += new EventHandler(GridView_DoubleClick);
            // Right mouse down also selects the row under the pointer, so the popup menu actions
            // act on the row that was right-clicked.
            GridViewUtils.EnableRightMouseDownAsRowSelect(ARPaymentGrid1.GridView);
            barManager1.SetPopupContextMenu(ARPaymentGrid1.GridControl, popupMenu1);

            // Restores what FormARPaymentCmd_Closed saved under the same file name, including the
            // grid's SplitRatio.
            FormSettings.Load("FormARPaymentCmd.setting", this, false);

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            TelroNex.RegistryID.CommandFormStartupID.ARPaymentCommandFormStartupID registryId = new TelroNex.RegistryID.CommandFormStartupID.ARPaymentCommandFormStartupID();
            bool isStartup = registry.GetBoolean(registryId);
            // Setting Checked here raises checkEditStartup_CheckedChanged whenever the value
            // differs from the current state, which writes the same value back to the registry.
            checkEditStartup.Checked = isStartup;
            if (isStartup)
            {
                ARPaymentGrid1.FillGrid(false);

                // Visibility is flipped rather than set, so the panel ends up visible only if it
                // was hidden at this point; this mirrors what labelShowGrid_Click does on a first
                // reveal.
                this.panelGrid.Visible = (!this.panelGrid.Visible);
                FormLoadDataEventArgs e1 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARPaymentGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e1.GetType() }, new object[] { e1 });
            }

            // Applied once now and registered as a listener, so the design-report items follow
            // later access-right changes while the form is alive.
            this.RefreshDesignReport();
            this.myUserAuthentication.AccessRight.AddListener(this.RefreshDesignReport, this);

            // Runs after any startup data load, so the script sees the grid already filled when
            // the startup option is on.
            FormInitializeEventArgs e2 = new FormInitializeEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARPaymentGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Saves only the grid's SplitRatio into the settings file read on load, then tells the
        /// script the form closed.
        /// </summary>
        private void FormARPaymentCmd_Closed(object sender, EventArgs e)
        {
            FormSettings setting = new FormSettings(this);
            setting.Add(ARPaymentGrid1, "SplitRatio");
            setting.Save("FormARPaymentCmd.setting");

            FormClosedEventArgs e1 = new FormClosedEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARPaymentGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormClosed", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// A SelectedDocKey of -1 means no document row is focused; in that case the five row-level
        /// buttons are disabled, while refresh stays as it is.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool hasSelection = (this.ARPaymentGrid1.SelectedDocKey != -1);
            this.editButton.Enabled = hasSelection;
            this.viewButton.Enabled = hasSelection;
            this.printButton.Enabled = hasSelection;
            this.previewButton.Enabled = hasSelection;
            this.deleteButton.Enabled = hasSelection;
        }

        /// <summary>
        /// Opens a new payment in New mode. A failed access check returns silently here; any
        /// exception from creating the entity or the thread form is shown with this form as the
        /// message owner.
        /// </summary>
        private void labelNewARPayment_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_NEW", true))
            {
                return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(myDBSetting);
                ARPaymentEntity entity = arPayment.NewARPayment();

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.New, entity, myDBSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Shows the find list modally; the using block disposes it after the dialog closes.
        /// </summary>
        private void labelEditARPayment_Click(object sender, EventArgs e)
        {
            using (FormARPaymentList form = new FormARPaymentList(myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Prints the payment listing without needing a selected row, which is why F7 with the grid
        /// hidden comes here.
        /// </summary>
        private void labelPrintARPayment_Click(object sender, EventArgs e)
        {
            CommandCenter.PrintARPaymentListing();
        }

        /// <summary>
        /// Toggles the grid panel and loads data lazily. Trace: the first F4 with no data source
        /// fills the grid, runs OnFormLoadData and shows the panel; a second F4 hides it; a third
        /// shows it again without reloading, because DataSource is no longer null.
        /// </summary>
        private void labelShowGrid_Click(object sender, EventArgs e)
        {
            if (ARPaymentGrid1.DataSource == null && !panelGrid.Visible)
            {
                ARPaymentGrid1.FillGrid(false);
                FormLoadDataEventArgs e1 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARPaymentGrid1.GridControl, this);
                myScriptObject.RunMethod("OnFormLoadData", new Type[] { e1.GetType() }, new object[] { e1 });
            }

            this.panelGrid.Visible = (!this.panelGrid.Visible);

            if (this.panelGrid.Visible)
            {
                // Focus moves to the grid so the row shortcut keys and arrow navigation act on it
                // right away.
                this.ARPaymentGrid1.GridControl.Focus();
            }
        }

        /// <summary>
        /// Stores the checkbox state so the next load fills and shows the grid immediately.
        /// </summary>
        private void checkEditStartup_CheckedChanged(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            TelroNex.RegistryID.CommandFormStartupID.ARPaymentCommandFormStartupID registryId = new TelroNex.RegistryID.CommandFormStartupID.ARPaymentCommandFormStartupID();
            registryId.NewValue = checkEditStartup.Checked;
            registry.SetValue(registryId);
        }

        /// <summary>
        /// KeyPreview is enabled on the form, so these keys are seen before the focused control.
        /// Escape, Insert, F3 and F4 work in any state. The row and refresh keys work only while
        /// the grid is visible, and F7 prints the listing when it is hidden.
        /// </summary>
        private void FormARPaymentCmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            else if (e.KeyCode == Keys.Insert)
            {
                labelNewARPayment_Click(this, EventArgs.Empty);
                return;
            }
            else if (e.KeyCode == Keys.F3)
            {
                labelEditARPayment_Click(this, EventArgs.Empty);
                return;
            }
            else if (e.KeyCode == Keys.F4)
            {
                labelShowGrid_Click(this, EventArgs.Empty);
                return;
            }

            // These keys go through PerformClick on the buttons, so they reach the same handlers
            // and checks as a mouse click.
            if (this.panelGrid.Visible)
            {
                if (e.KeyCode == Keys.F2)
                {
                    this.editButton.PerformClick();
                    return;
                }
                else if (e.KeyCode == Keys.F12)
                {
                    this.viewButton.PerformClick();
                    return;
                }
                else if (e.KeyCode == Keys.F8)
                {
                    previewButton.PerformClick();
                    return;
                }
                else if (e.KeyCode == Keys.F7)
                {
                    printButton.PerformClick();
                    return;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    this.deleteButton.PerformClick();
                    return;
                }
                else if (e.KeyCode == Keys.F5)
                {
                    this.refreshButton.PerformClick();
                    return;
                }
            }
            else
            {
                if (e.KeyCode == Keys.F7)
                {
                    labelPrintARPayment_Click(this, EventArgs.Empty);
                    return;
                }
            }
        }

        /// <summary>
        /// The hit test limits the double-click to data rows, so clicks on headers or empty space
        /// do not open the view.
        /// </summary>
        private void GridView_DoubleClick(object sender, EventArgs e)
        {
            if (GridViewUtils.GetGridHitInfo(ARPaymentGrid1.GridView).InRow)
            {
                this.viewButton.PerformClick();
            }
        }

        /// <summary>
        /// Same steps as labelNewARPayment_Click, but any error message has no owner window, since
        /// there is no form instance.
        /// </summary>
        public static void NewDocument(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_PMT_NEW", true))
            {
                return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(dbSetting);
                ARPaymentEntity entity = arPayment.NewARPayment();

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.New, entity, dbSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// First checks both rights with false as the second argument; only when neither passes are
        /// they checked again with true, and it returns only if both of those fail too. A user with
        /// only the knock-off right therefore still reaches the edit form.
        /// </summary>
        public static void EditDocument(DBSetting dbSetting, long docKey)
        {
            UserAuthentication userAccess = UserAuthentication.GetOrCreate(dbSetting);

            bool hasDocEditRight = userAccess.AccessRight.IsAccessible("AR_PMT_EDIT", false);
            bool hasKnockOffRight = userAccess.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false);

            if (!hasDocEditRight && !hasKnockOffRight)
            {
                if (!userAccess.AccessRight.IsAccessible("AR_PMT_EDIT", true) && !userAccess.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", true))
                    return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(dbSetting);
                ARPaymentEntity entity = arPayment.GetARPayment(docKey);

                // Validates the document date against the fiscal year before the form opens; if
                // this throws, the catch below shows the message and no form opens.
                arPayment.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARPayment", dbSetting, false);

                // A non-empty SourceType marks a document that came from another source; editing
                // it is allowed only when the registry option permits it.
                if (entity.SourceType.Length > 0)
                {
                    if (!DBRegistry.Create(dbSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                        return;
                    }
                }

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.Edit, entity, dbSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        public static void ViewDocument(DBSetting dbSetting, long docKey)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("AR_PMT_VIEW", true))
            {
                return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(dbSetting);
                ARPaymentEntity entity = arPayment.GetARPayment(docKey);

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.View, entity, dbSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Reopens a document saved temporarily under type "RP". A null dataset means nothing was
        /// stored for that key, and the user gets a not-found message. Only DataAccessException is
        /// caught here, so any other exception reaches the caller.
        /// </summary>
        public static void EditTempDocument(DBSetting dbSetting, long docKey)
        {
            try
            {
                DataSet ds = TempDocument.Create(dbSetting).Load("RP", docKey);
                if (ds != null)
                {
                    // Runs before ARPaymentEntity is built, so the entity constructor sees every
                    // column the current code expects.
                    CheckAndFixDocumentStructure(ds); // To be compatible with older version structure of template document

                    ARPaymentEntity entity = new ARPaymentEntity(ds, dbSetting);
                    // Marks the entity as coming from a temporarily kept document.
                    entity.IsKIV = true;

                    ARPaymentFormAction action;
                    // The mode comes from the first ARPayment row: a row still in Added state, for
                    // example one kept before its first save, opens as New; any other state opens
                    // as Edit.
                    if (ds.Tables["ARPayment"].Rows[0].RowState == DataRowState.Added)
                    {
                        action = ARPaymentFormAction.New;
                    }
                    else
                    {
                        action = ARPaymentFormAction.Edit;
                    }

                    ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { action, entity, dbSetting });
                    threadForm.Show();
                }
                else
                {
                    AppMessage.ShowMessage(null, Localizer.GetString(ARAPStringId.ShowMsg_CannotFindRecord));
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Adds any of the listed columns that a stored dataset lacks, with the stated types;
        /// columns already present are left untouched. In rows that already exist, the added
        /// columns hold DBNull. Both the ARPayment and ARPaymentDTL tables must exist in the
        /// dataset.
        /// </summary>
        protected static void CheckAndFixDocumentStructure(DataSet ds)
        {
            if (!ds.Tables["ARPayment"].Columns.Contains("GLTrxID"))
            {
                ds.Tables["ARPayment"].Columns.Add("GLTrxID", typeof(long));
            }
            if (!ds.Tables["ARPayment"].Columns.Contains("GSTJEDocKey"))
            {
                ds.Tables["ARPayment"].Columns.Add("GSTJEDocKey", typeof(long));
            }

            if (!ds.Tables["ARPayment"].Columns.Contains("SSTJEDocKey"))
            {
                ds.Tables["ARPayment"].Columns.Add("SSTJEDocKey", typeof(long));
            }

            if (!ds.Tables["ARPayment"].Columns.Contains("ReferCNReason"))
            {
                ds.Tables["ARPayment"].Columns.Add("ReferCNReason", typeof(String));
            }

            if (!ds.Tables["ARPaymentDTL"].Columns.Contains("BankChargeTaxType"))
            {
                ds.Tables["ARPaymentDTL"].Columns.Add("BankChargeTaxType", typeof(String));
            }

            if (!ds.Tables["ARPaymentDTL"].Columns.Contains("BankChargeTaxRate"))
            {
                ds.Tables["ARPaymentDTL"].Columns.Add("BankChargeTaxRate", typeof(Decimal));
            }

            if (!ds.Tables["ARPaymentDTL"].Columns.Contains("BankChargeTax"))
            {
                ds.Tables["ARPaymentDTL"].Columns.Add("BankChargeTax", typeof(Decimal));
            }

            if (!ds.Tables["ARPaymentDTL"].Columns.Contains("BankChargeTaxRefNo"))
            {
                ds.Tables["ARPaymentDTL"].Columns.Add("BankChargeTaxRefNo", typeof(String));
            }
        }

        /// <summary>
        /// Opens the designer for the "Official Receipt" template, the same report type that the
        /// preview and print buttons are set to in the designer file.
        /// </summary>
        private void barBtnDesignReceiptVoucherReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("Official Receipt", myDBSetting);
        }

        private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ReportTool.DesignReport("AR Payment Listing", myDBSetting);
        }

        /// <summary>
        /// Shows the shared report option dialog on this report command's options, then saves them
        /// as soon as the dialog returns.
        /// </summary>
        private void barBtnReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ARPaymentReportCommand reportCommand = ARPaymentReportCommand.Create(myDBSetting);
            CommonForms.FormBasicReportOption.ShowReportOption(reportCommand.ReportOption);
            reportCommand.SaveReportOption();
        }

        /// <summary>
        /// Each hyperlink forwards to its label handler with null sender and args; those handlers
        /// do not read either argument.
        /// </summary>
        private void lblNew_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelNewARPayment_Click(null, null);
        }

        private void lblFind_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelEditARPayment_Click(null, null);
        }

        private void lblPrint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            labelPrintARPayment_Click(null, null);
        }

        /// <summary>
        /// Previews the official receipt of the cash book record linked to the payment, so after
        /// the payment is loaded every key used is entity.CBKey, not the payment's docKey. Rights
        /// are checked in order: the preview right first, then, when the printed-document policy is
        /// on and the CB record has been printed before, the printed-preview right.
        /// </summary>
        private void previewButton_Preview(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            long docKey = ARPaymentGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PREVIEW", this))
                return;

            try
            {
                ARPaymentEntity entity = ARPaymentDataAccess.Create(myDBSetting).GetARPayment(docKey);
                ARPaymentReportCommand reportCommand = ARPaymentReportCommand.Create(myDBSetting);
                CashBookReportCommand cashbookReportCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), reportCommand.ReportOption);

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", CYDETOR.Data.Convert.ToInt64(entity.CBKey)) > 0)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.ErrorAccessDeniedPreviewPrintedDocument)))
                            return;
                    }
                }

                // Builds the report info with the print and export right codes and the "CB"
                // print-count table, so print counts are recorded against the cash book record.
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(TelroNex.GL.CashBook.CashBookString.OfficialReceiptNoRecords, entity.DocNo),
                     "GL_CB_DOC_REPORT_PRINT", "GL_CB_DOC_REPORT_EXPORT", "");
                reportInfo.UpdatePrintCountTableName = "CB";
                reportInfo.EmailAndFaxInfo = ARPaymentReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting);
                reportInfo.DocKey = CYDETOR.Data.Convert.ToInt64(entity.CBKey);
                // The print and export checks run later, from inside the preview window, and rely
                // on the Tag that is set below.
                reportInfo.CheckBeforePrintEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                reportInfo.CheckBeforeExportEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                // Gives the script a chance to veto. The args are kept in Tag so that
                // CheckBeforePrint and CheckBeforeExport can read AllowPrint and AllowExport long
                // after this method has returned.
                BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                reportInfo.Tag = args;
                if (args.AllowPreview)
                {
                    ReportTool.PreviewReport("Official Receipt", cashbookReportCommand.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { CYDETOR.Data.Convert.ToInt64(entity.CBKey) }), myDBSetting, e.DefaultReport, false, reportCommand.ReportOption, reportInfo);
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Runs before a print from the preview. Tag must hold the BeforePreviewDocumentEventArgs
        /// that previewButton_Preview stored there. The script's AllowPrint is checked first; then,
        /// when the printed-document policy is on and the CB record was printed before, the
        /// printed-print right is checked.
        /// </summary>
        private bool CheckBeforePrint(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // The DocKey > 0 guard skips the print-count lookup when the report has no
                // positive key.
                if (reportInfo.DocKey > 0 && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same sequence as CheckBeforePrint, but reads the script's AllowExport and checks the
        /// printed-export right instead.
        /// </summary>
        private bool CheckBeforeExport(TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (reportInfo.DocKey > 0 && DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Prints the official receipt directly for the payment's CB record, using the default
        /// report chosen on the button. The email and fax info is still built from the payment's
        /// own docKey. This path calls neither the BeforePreviewDocument script hook nor the
        /// printed-document checks used by preview.
        /// </summary>
        private void printButton_Print(object sender, TelroNex.Controls.PrintEventArgs e)
        {
            long docKey = ARPaymentGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PRINT", this))
                return;

            try
            {
                ARPaymentEntity entity = ARPaymentDataAccess.Create(myDBSetting).GetARPayment(docKey);
                ARPaymentReportCommand reportCommand = ARPaymentReportCommand.Create(myDBSetting);
                CashBookReportCommand cashbookReportCommand = CashBookReportCommand.Create(myDBSetting, new CashBookReportCriteria(myDBSetting), reportCommand.ReportOption);
                cashbookReportCommand.PrintOfficialReceipt(CYDETOR.Data.Convert.ToInt64(entity.CBKey), e.DefaultReport, ARPaymentReportCommand.GetEmailAndFaxInfo(docKey, myDBSetting));
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Virtual and registered with the access listener in Load. The single TOOLS_RPT_SHOW right
        /// shows or hides both design items; the report option item is never affected.
        /// </summary>
        public virtual void RefreshDesignReport()
        {
            bool show = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReceiptVoucherReport.Visibility = XtraBarsUtils.ToBarItemVisibility(show);
            this.barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(show);
        }

        private void ARPaymentGrid1_DrawGroupPanelEvent(object sender, CustomDrawEventArgs e)
        {
            CommonGridViewHelper.DrawGroupPanelString(sender, e, this.myDBSetting);
        }

        /// <summary>
        /// Adjusts only this form's popup. Over a data row, the row actions are shown. Over the
        /// empty area below the rows, they are hidden, leaving New and Refresh. Anywhere else, such
        /// as over column headers, the menu is cancelled.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
                return;

            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(ARPaymentGrid1.GridView);
            if (hitInfo.InRow)
            {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (hitInfo.HitTest == GridHitTest.EmptyRow)
            {
                barBtnEdit.Visibility = barBtnView.Visibility = barBtnPreview.Visibility = barBtnPrint.Visibility = barBtnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Menu items forward to the buttons or the new-payment handler, so each goes through the
        /// same rights and selection checks as a click.
        /// </summary>
        private void popupMenu_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == barBtnNew)
            {
                this.labelNewARPayment_Click(null, null);
            }
            else if (e.Item == barBtnEdit)
            {
                this.editButton.PerformClick();
            }
            else if (e.Item == barBtnView)
            {
                this.viewButton.PerformClick();
            }
            else if (e.Item == barBtnPreview)
            {
                this.previewButton.PerformClick();
            }
            else if (e.Item == barBtnPrint)
            {
                this.printButton.PerformClick();
            }
            else if (e.Item == barBtnDelete)
            {
                this.deleteButton.PerformClick();
            }
            else if (e.Item == barBtnRefresh)
            {
                this.refreshButton.PerformClick();
            }
        }

        /// <summary>
        /// Checks both rights silently. If neither passes, only AR_PMT_EDIT is checked again with
        /// true before giving up. It then runs the same fiscal-year and other-source checks as
        /// EditDocument for the selected row.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            bool hasDocEditRight = myUserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", false);
            bool hasKnockOffRight = myUserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false);

            if (!hasDocEditRight && !hasKnockOffRight)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", true))
                    return;
            }

            // The selection is checked after the rights, so a user without rights is stopped even
            // when no row is selected.
            long docKey = ARPaymentGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(myDBSetting);
                ARPaymentEntity entity = arPayment.GetARPayment(docKey);

                arPayment.myFiscalYear.CheckTransactionDate(entity.DocDate, "ARPayment", myDBSetting, false);

                if (entity.SourceType.Length > 0)
                {
                    if (!DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToEditDocFromOtherSource));
                        return;
                    }
                }

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.Edit, entity, myDBSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Needs the view right and a selected row; the entity is loaded fresh from the database,
        /// not taken from the grid row.
        /// </summary>
        private void viewButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_VIEW", true))
            {
                return;
            }
            long docKey = ARPaymentGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }
            try
            {
                ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(myDBSetting);
                ARPaymentEntity entity = arPayment.GetARPayment(docKey);

                ThreadForm threadForm = new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName, new object[] { ARPaymentFormAction.View, entity, myDBSetting });
                threadForm.Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Deletion goes through a fixed order of gates: delete right, selected row, POS posting,
        /// user confirmation, bank reconciliation, then the other-source rule. Only after all of
        /// these does it delete and notify the grids.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_PMT_DELETE", true))
            {
                return;
            }
            long docKey = ARPaymentGrid1.SelectedDocKey;
            if (docKey == -1)
            {
                return;
            }
            // A payment created by POS posting cannot be deleted here; the message shows the POS
            // document number so the user can find it there.
            string posDocumentNo = POSHelper.GetPosPostingDocumentNo(myDBSetting, "RP", (long)docKey);
            if (posDocumentNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, posDocumentNo));
                return;
            }

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedPaymentRecord)))
            {
                try
                {
                    ARPaymentDataAccess arPayment = ARPaymentDataAccess.Create(myDBSetting);
                    // Hooks the tax-transaction confirmation form before loading and deleting, so
                    // the data access can ask the user during the delete.
                    arPayment.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    ARPaymentEntity entity = arPayment.GetARPayment(docKey);
                    
                    // Stops when the detail lines fail the bank reconciliation status check; any
                    // message comes from inside that helper.
                    if (!BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, entity.ARPaymentDTLTable))
                    {
                        return;
                    }

                    if (entity.SourceType.Length > 0)
                    {
                        if (!DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
                            return;
                        }
                    }
                    
                    arPayment.DeleteARPayment(docKey, myUserAuthentication.LoginUserID);
                    // A static notification with the deleted key array, rather than a reload of
                    // ARPaymentGrid1 itself.
                    ARPaymentGrid.RecordDeleted(new long[] { docKey });
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Reloads the grid and runs OnFormLoadData on every refresh, so script changes tied to
        /// data loading are applied again.
        /// </summary>
        private void refreshButton_Click(object sender, EventArgs e)
        {
            ARPaymentGrid1.FillGrid(false);
            FormLoadDataEventArgs e1 = new FormLoadDataEventArgs(myDBSetting, barManager1, panelCmd, panelGrid, ARPaymentGrid1.GridControl, this);
            myScriptObject.RunMethod("OnFormLoadData", new Type[] { e1.GetType() }, new object[] { e1 });
        }
    }
}
