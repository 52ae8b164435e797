/*
 * Builds and fills the journal entry edit form. The constructor checks its arguments, sets up the
 * detail grid, loads settings, user rights and a script object for the entry's database, then
 * passes the entry to SetJournalEntry. SetJournalEntry is the one path by which an entry becomes
 * the current document, and it runs only when a different instance is supplied. It binds the
 * header controls to the master table through BindingMasterData, binds the grid to the detail
 * table, then applies visibility and edit rights. StartForm reuses a built form for another entry
 * through that same path. Script hooks run OnFormInitialize from the constructor and again through
 * FormInitialize, and OnDataBinding last.
 */
#region Using directives

using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using System.IO;
using System.Globalization;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.UDF;

#endregion

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Non-Public Variables
        /// <summary>
        /// The document currently shown. It is null until the constructor calls SetJournalEntry,
        /// which compares it by reference with the incoming entry to decide whether to rebind.
        /// </summary>
        private JournalEntry myJournalEntry;
        /// <summary>
        /// Taken from the entry's command in the constructor and again in StartForm. Settings,
        /// authentication, registry and POS lookups all read it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myColToAccountRateVisibleIndex;
        private DataSet myLastDragDataSet;
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myGridDescriptionMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myGridBusinessNameMRUHelper;
        private bool myAccNoFromPopup = false;
        CYDETOR.TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;
        bool myCanDrag = false;
        private bool myHasDeactivated = false;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private Int32 myInProcessTempDocument = 0;
        /// <summary>
        /// Reset to false each time a new entry is bound.
        /// </summary>
        private Boolean mySaveInKIV = false;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEditBuilder;
        /// <summary>
        /// Created anew for each bound entry and exposed through the form's Tag, with Document
        /// pointing at that entry.
        /// </summary>
        private MyFilterOption myFilterOption = null;
        /// <summary>
        /// Holds MinValue until SetJournalEntry copies the bound entry's document date into it.
        /// </summary>
        private DateTime myLastDocDate = DateTime.MinValue;
        /// <summary>
        /// Form-level script object created under "JournalEntryEditForm". Its hooks run before the
        /// same hooks on the entry's own script object.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Supplied by the constructor or StartForm. It decides, with the entry's action, whether
        /// the keep-after-save check box can appear.
        /// </summary>
        private FormJournalEntryEditOption myEditOption;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxCR;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalDR;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalCR;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewJournalEntryDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDept;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplyPurchase;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSupplyPurchase;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableDR;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableCR;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditDescription;
        private DevExpress.XtraBars.BarButtonItem iEditGridDescriptionMRU;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barBtnViewPostingDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.PanelControl panelFooter;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraEditors.PanelControl panelCurrency;
        private System.Windows.Forms.Label lblCurrencyCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdtCurrencyCode;
        private DevExpress.XtraEditors.TextEdit textEdtCurrencyRate;
        private System.Windows.Forms.Label lblCurrencyRate;
        private System.Windows.Forms.Label lblTotal;
        private DevExpress.XtraEditors.TextEdit textEdtTotalDR;
        private DevExpress.XtraEditors.TextEdit textEdtTotalCR;
        private System.Windows.Forms.Label lblDocNo;
        private DevExpress.XtraEditors.TextEdit txtEdtDocNo;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditJournalType;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDetailDesc;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraEditors.LookUpEdit luEdtCurrencyRate;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTotalDR;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTotalCR;
        private DevExpress.XtraEditors.TextEdit txtEdtDocNo2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit textEdtNetTotalCR;
        private System.Windows.Forms.Label lblNetTotal;
        private DevExpress.XtraEditors.TextEdit textEdtNetTotalDR;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.TextEdit textEdtLocalNetTotalCR;
        private DevExpress.XtraEditors.TextEdit textEdtLocalNetTotalDR;
        private System.Windows.Forms.Label lblLocalNetTotal;
        private System.Windows.Forms.Label lblLocalTotal;
        private System.Windows.Forms.Label lblLocalDebit;
        private System.Windows.Forms.Label lblLocalCredit;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.PanelControl panelTotalTax;
        private DevExpress.XtraEditors.TextEdit textEdtTaxDR;
        private DevExpress.XtraEditors.TextEdit textEdtTaxCR;
        private System.Windows.Forms.Label lblTax;
        private System.Windows.Forms.Label lblLocal;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTaxDR;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTaxCR;
        private System.Windows.Forms.Label lblLocalTax;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTaxableDR;
        private DevExpress.XtraEditors.TextEdit textEdtLocalTaxableCR;
        private System.Windows.Forms.Label lblLocalTaxable;
        private DevExpress.XtraEditors.TextEdit textEdtTaxableDR;
        private DevExpress.XtraEditors.TextEdit textEdtTaxableCR;
        private System.Windows.Forms.Label lblTaxable;
        private DevExpress.XtraEditors.PanelControl panelToTaxCurrency;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit textEdtToTaxCurrencyRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTaxCurrency;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        private DevExpress.XtraEditors.SimpleButton viewSourceButton;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditBusinessName;
        private DevExpress.XtraBars.BarButtonItem iEditGridBusinessNameMRU;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTaxDetail;
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private string myLastSupplyPurchase = "";
        /// <summary>
        /// POS posting document key for the bound entry. It stays -1 until SetJournalEntry looks it
        /// up, and the view-source button uses it as a test above zero.
        /// </summary>
        private long myPosPostingDocKey = -1;

        #endregion

        #region Constructor
        /// <summary>
        /// Uses a default edit option and otherwise follows the two-argument constructor.
        /// </summary>
        public FormJournalEntry(JournalEntry journalEntry)
            : this(journalEntry, new FormJournalEntryEditOption())
        {
        }

        public FormJournalEntry(JournalEntry journalEntry, FormJournalEntryEditOption editOption)
        {
            // Both arguments are checked before any control is created, so a null argument throws
            // ArgumentNullException before anything is initialized.
            if (journalEntry == null) throw new ArgumentNullException("journalEntry");
            if (editOption == null) throw new ArgumentNullException("editOption");

            myEditOption = editOption;

            // Designer setup must come first, because every later line touches controls or columns
            // it creates.
            InitializeComponent();
            //初始时候画ui 
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.gridViewJournalEntryDetail.ColumnPanelRowHeight = 40; //设置grid列头行高,不然单行时候物件显示不全
            //wordwrap设置
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gridViewJournalEntryDetail.Columns)
            {
                // UseTextOptions must be true for the header to honour WordWrap. Wrapping lets
                // long captions use the taller header row instead of being cut off.
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }

            // Every lookup below is scoped to this DBSetting, so it has to be set before the
            // settings, authentication and script object are fetched.
            this.myDBSetting = journalEntry.Command.DBSetting;
            this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "JournalEntryEditForm");

            // Lookup editors are set up once here. SetJournalEntry later calls RefreshLookupEdit
            // for each entry it binds.
            SetupLookupEdit();

            //Report Initialization
            btnPreview.ReportType = "Journal Entry Document";
            // Preview and print share the same report type and the same database.
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Journal Entry Document";
            btnPrint.SetDBSetting(myDBSetting);

            this.memoEdtNote.SetDBSetting(myDBSetting);

            //把上次勾选的还原
            JournalEntryKeepAfterSave keepNextInfo = (JournalEntryKeepAfterSave)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("JournalEntryCondition.setting");
            // When nothing is stored, the cast yields null and the check box keeps its designer
            // value.
            if (keepNextInfo != null)
                chkedtNextRecord.Checked = keepNextInfo.CheckKeepAfterSave;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Journal_Entry.htm#gl020");

            // Execute script default in UI after initializing the component.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, journalEntry);
            // The form script runs first, then the entry's script, with the same args. Both run
            // before SetJournalEntry, while no entry is bound to the form yet.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
            journalEntry.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });

            // myJournalEntry is still null here, so the reference check in SetJournalEntry passes
            // and the full binding always runs on construction.
            SetJournalEntry(journalEntry);

            //Log activity stream
            LogActivity(myDBSetting, journalEntry);
        }

        [CYDETOR.Application.StartThreadFormAttribute()]
        public void StartForm(JournalEntry journalEntry)
        {
            // Uses a fresh default edit option, as the one-argument constructor does.
            StartForm(journalEntry, new FormJournalEntryEditOption());
        }

        [CYDETOR.Application.StartThreadFormAttribute()]
        public void StartForm(JournalEntry journalEntry, FormJournalEntryEditOption editOption)
        {
            // Only the edit option and DBSetting are replaced. The decimal and general settings,
            // the user authentication and the script object loaded by the constructor are kept. If
            // the entry passed in is the one already shown, SetJournalEntry changes nothing, but
            // the activity below is still logged.
            this.myEditOption = editOption;
            this.myDBSetting = journalEntry.Command.DBSetting;
            SetJournalEntry(journalEntry);

            //Log activity stream
            LogActivity(myDBSetting, journalEntry);
        }

        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, JournalEntry journalEntry)
        {
            // Only the Edit and View actions are logged, each under "JE" with the entry's DocKey,
            // 0 and an empty trailing string. Any other action, such as New, writes nothing. The
            // message is a localized string filled with the login user ID and the document number.
            if (journalEntry.Action == JournalEntryAction.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting,
                    "JE",
                    journalEntry.DocKey,
                    0L,
                    CYDETOR.Localization.Localizer.GetString(JournalEntryString.ViewJournalEntryInEditMode, myUserAuthentication.LoginUserID, journalEntry.DocNo.ToString()),
                    ""
                    );
            }
            else if (journalEntry.Action == JournalEntryAction.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting,
                    "JE",
                    journalEntry.DocKey,
                    0L,
                    CYDETOR.Localization.Localizer.GetString(JournalEntryString.ViewJournalEntry, myUserAuthentication.LoginUserID, journalEntry.DocNo.ToString()),
                    ""
                    );
            }
        }
        #endregion

        private void SetJournalEntry(JournalEntry newJournalEntry)
        {
            // Passing the entry already shown leaves every binding, right and timer setting
            // untouched.
            if (!object.ReferenceEquals(myJournalEntry, newJournalEntry))
            {
                // Looked up with the "JE" code and the new entry's DocKey, before myJournalEntry
                // is replaced.
                this.myPosPostingDocKey = POSHelper.GetPosPostingDocumentKey(myDBSetting, "JE", newJournalEntry.DocKey);
                var reg = CYDETOR.Data.DBRegistry.Create(myDBSetting);
                // The document number format selector is cleared for each newly bound entry.
                luEdtDocNoFormat.EditValue = null;
                myJournalEntry = newJournalEntry;
                // Detail column edits are routed to DataTableDetail_ColumnChanged. The handler is
                // attached only to the new entry's detail table.
                myJournalEntry.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(DataTableDetail_ColumnChanged);

                // Header bindings are set before the grid source and before the state setup below,
                // so those steps run with the new entry already bound.
                BindingMasterData();

                myGridControl.DataSource = myJournalEntry.DataTableDetail;
                // Rows are shown in ascending Seq order whatever their order in the table.
                this.gridViewJournalEntryDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;

                // Shown only for new entries whose edit option allows it. For Edit or View the box
                // stays hidden even when a checked state was restored.
                chkedtNextRecord.Visible = (myJournalEntry.Action == JournalEntryAction.New) && myEditOption.ShowProceedNewJournalEntry;

                // These steps run after myJournalEntry and the bindings are in place, and before
                // the currency-rate lookup is adjusted.
                SetControlState();
                RefreshLookupEdit();
                InitUndoManager();
                InitDelegate();

                ControlCurrencyRateLookupEdit();

                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                // User-defined fields add grid columns under the "JEDTL" key and tab pages under
                // "JE", bound to the master table.
                udfUtil.SetupGrid(this.gridViewJournalEntryDetail, "JEDTL");
                udfUtil.SetupTabControl(this.tabControl1, "JE", myJournalEntry.DataTableMaster);

                mySaveInKIV = false;

                // AutoSaveSeconds is converted to milliseconds, so 30 gives 30000. The timer is
                // restarted for every bound entry. The Windows Forms timer rejects intervals below
                // 1, so a setting of 0 throws here.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                this.myFilterOption = new MyFilterOption();
                this.myFilterOption.Document = myJournalEntry;
                // Tag carries the filter option, whose Document is the current entry.
                base.Tag = this.myFilterOption;

                //Check Access Right
                sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT");

                // Shown for entries linked to a POS posting document (key above zero) or with a
                // SourceType of "GI". Both the default -1 and a key of 0 hide it unless the source
                // type matches.
                viewSourceButton.Visible = myPosPostingDocKey > 0 || ((string)myJournalEntry.SourceType == "GI");

                //tax date display
                var taxTypeDisplay = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                // The label shows only when TaxDate has a value. The date is formatted
                // day/month/year with the invariant culture, so the fifth day of the third month
                // reads 05/03/ followed by the four-digit year, whatever the user's locale. The
                // registry's tax type display name is inserted into the localized text.
                lblTaxDateDisplay.Visible = myJournalEntry.TaxDate.HasValue;
                if (myJournalEntry.TaxDate.HasValue)
                    lblTaxDateDisplay.Text = CYDETOR.Localization.Localizer.GetString(JournalEntryStringId.Code_TaxDateDisplay, taxTypeDisplay, ((DateTime)myJournalEntry.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                // Four separate rights gate the tax fields, each checked once for every bound
                // entry.
                bool allowAccessTaxType = this.myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.JE_ALLOW_ACCESS_TAX_TYPE.ToString());
                bool allowAccessInclusiveTax = this.myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.JE_ALLOW_ACCESS_TAX_INCLUSIVE_CHECK.ToString());
                bool allowAccessTaxRate = this.myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.JE_ALLOW_ACCESS_TAX_RATE.ToString());
                bool allowAccessAdjustment = this.myUserAuthentication.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.JE_ALLOW_ACCESS_TAX_ADJUSTMENT.ToString());

                // One right controls both the document and the local tax adjustment columns.
                this.colTaxAdjustment.OptionsColumn.AllowEdit = allowAccessAdjustment;
                this.colLocalTaxAdjustment.OptionsColumn.AllowEdit = allowAccessAdjustment;

                this.colTaxRate.OptionsColumn.AllowEdit = allowAccessTaxRate;

                // The same right gates inclusive tax on the header check box and on the line
                // column.
                this.ckEdtInclusiveTax.Enabled = allowAccessInclusiveTax;
                this.colInclusiveTax.OptionsColumn.AllowEdit = allowAccessInclusiveTax;

                // Tax type needs both the entry's own permission and the user's right. If either
                // is false, the column is read-only.
                this.colTaxType.OptionsColumn.AllowEdit = myJournalEntry.IsAllowRunTaxType && allowAccessTaxType;

                // The set-tax-date item is offered only when the tax base currency code is exactly
                // "MYR". The comparison is ordinal and case-sensitive, so any other text hides it.
                if (myJournalEntry.Command.myTaxBaseCurrencyCode == "MYR")
                {
                    this.iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    this.iSetTaxDate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                
                // Runs the entry script's OnFormInitialize again, this time with the form as
                // sender and args carrying the header panel, the grid and the tab control.
                FormInitialize();

                // The cast requires DocDate to hold a DateTime at this point.
                myLastDocDate = (DateTime)myJournalEntry.DocDate;

                this.labelTaxCurrency.Text = myJournalEntry.Command.myTaxBaseCurrencyCode;
                // Because && binds tighter than ||, the panel shows in two cases. The first is
                // when the registry allows a different tax currency rate, tax types are in use and
                // multi-currency is licensed. The second is when advanced currency is licensed and
                // the tax base currency differs from the local currency.
                this.panelToTaxCurrency.Visible = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) && reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable || (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && myJournalEntry.Command.myTaxBaseCurrencyCode != myJournalEntry.Command.LocalCurrencyCode);
                
                // Runs after the to-tax-rate panel's visibility has been decided.
                SetCurrencyRateReadControl();

                // OnDataBinding runs last, once every binding and control state above is set,
                // first on the form script and then on the entry script.
                FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myJournalEntry);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
                myJournalEntry.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        private void FormInitialize()
        {
            // Does nothing when no entry is bound. The call from SetJournalEntry always comes
            // after myJournalEntry has been assigned.
            if (this.myJournalEntry != null)
            {
                CYDETOR.TelroNex.GL.JournalEntry.FormInitializeEventArgs args = new CYDETOR.TelroNex.GL.JournalEntry.FormInitializeEventArgs(this.myJournalEntry, this.panelHeader, this.myGridControl, this.tabControl1);
                myJournalEntry.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }

        private void BindingMasterData()
        {
            // Bindings left from a previously shown entry are cleared first. Windows Forms throws
            // when a second binding is added for the same property of a control, so rebinding for
            // another entry depends on this step.
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(base.Controls);
            // Every binding targets the master table, whose current row supplies the header values
            // and receives edits made in these controls.
            this.lookUpEditJournalType.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "JournalType"));
            this.lookUpEdtCurrencyCode.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "CurrencyCode"));
            this.textEdtCurrencyRate.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "CurrencyRate"));
            this.textEdtToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "ToTaxCurrencyRate"));
            this.txtEdtDocNo.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "DocNo"));
            this.txtEdtDocNo2.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "DocNo2"));
            this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "Description"));
            // The note editor binds its rtf property instead of EditValue, so the Note column is
            // read and written through it.
            this.memoEdtNote.DataBindings.Add(new Binding("rtf", myJournalEntry.DataTableMaster, "Note"));
            // The main total boxes show amounts excluding tax. Net, taxable and tax totals are
            // bound separately, each in document currency and again in local currency.
            this.textEdtTotalDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TotalDRExTax"));
            this.textEdtTotalCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TotalCRExTax"));
            this.textEdtNetTotalDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "NetTotalDR"));
            this.textEdtNetTotalCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "NetTotalCR"));
            this.textEdtTaxableDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TaxableDR"));
            this.textEdtTaxableCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TaxableCR"));
            this.textEdtTaxDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TaxDR"));
            this.textEdtTaxCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "TaxCR"));
            this.textEdtLocalTotalDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTotalDRExTax"));
            this.textEdtLocalTotalCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTotalCRExTax"));
            this.textEdtLocalNetTotalDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalNetTotalDR"));
            this.textEdtLocalNetTotalCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalNetTotalCR"));
            this.textEdtLocalTaxableDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTaxableDR"));
            this.textEdtLocalTaxableCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTaxableCR"));
            this.textEdtLocalTaxDR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTaxDR"));
            this.textEdtLocalTaxCR.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "LocalTaxCR"));
            // The document date binds here; SetJournalEntry reads the same value after binding
            // into myLastDocDate.
            this.dateEdtDate.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "DocDate"));
            // External links bind through the box's Links property rather than EditValue.
            this.externalLinkBox1.DataBindings.Add(new Binding("Links", myJournalEntry.DataTableMaster, "ExternalLink"));
            // Both check boxes bind EditValue directly to master-row flags, so toggling them
            // writes straight into the master row.
            this.ckEdtPostDetailDesc.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "PostDetailDesc"));
            this.ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", myJournalEntry.DataTableMaster, "InclusiveTax"));
        }
    }
}
