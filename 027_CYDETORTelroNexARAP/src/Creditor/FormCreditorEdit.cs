/*
 * Drives the window for creating, editing or viewing one creditor account. The constructor rejects
 * null arguments and stores the action, entity, database settings and options in fields that every
 * later method reads. It then builds the designer controls, fills the statement-type and aging
 * radio groups, and logs the activity. InitForm does the remaining setup in this order:
 * account-code editor, grids, lookup edits, data binding, field formats, mode-specific visibility,
 * caption, module-feature listener, and a script hook. InitLookupEdits may preset the entity's
 * control account for a new creditor, and SwitchFormMode turns the form into read-only view mode.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.XtraUtils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public partial class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Designer-created controls; in view mode SwitchFormMode shows editButton, deleteButton
        /// and closeButton and hides okButton, cancelButton and the add, delete and undo buttons of
        /// each grid.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBranchName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnContact;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirectFax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirectPhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIMAddress;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIncludeInContactInfo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPurchaseAgent;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTitle;
        private DevExpress.XtraGrid.GridControl gridControlBranch;
        private DevExpress.XtraGrid.GridControl gridControlContact;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBranch;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewContact;
        /// <summary>
        /// Lookup editors whose properties are filled by InitLookupEdits through the shared or
        /// creditor-specific builders.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccountGroup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAreaCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditControlAccNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPriceCategory;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton addBranchButton;
        private DevExpress.XtraEditors.SimpleButton undoBranchButton;
        private DevExpress.XtraEditors.SimpleButton deleteBranchButton;
        private DevExpress.XtraEditors.SimpleButton editBranchButton;
        private DevExpress.XtraEditors.SimpleButton addContactButton;
        private DevExpress.XtraEditors.SimpleButton undoContactButton;
        private DevExpress.XtraEditors.SimpleButton deleteContactButton;
        private DevExpress.XtraEditors.SimpleButton editContactButton;
        private DevExpress.XtraEditors.SimpleButton creditControlButton;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageBranch;
        private DevExpress.XtraTab.XtraTabPage tabPageContact;
        private DevExpress.XtraTab.XtraTabPage tabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageOthers;
        private DevExpress.XtraEditors.TextEdit textEditAddress1;
        private DevExpress.XtraEditors.TextEdit textEditAddress2;
        private DevExpress.XtraEditors.TextEdit textEditAddress3;
        private DevExpress.XtraEditors.TextEdit textEditAddress4;
        /// <summary>
        /// A ButtonEdit, not a plain TextEdit; AccountCodeHelper configures its properties in
        /// InitForm, and its text becomes the bracketed part of the window caption.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit textEditAccNo;
        private DevExpress.XtraEditors.TextEdit textEditAttention;
        private DevExpress.XtraEditors.TextEdit textEditCompanyName;
        private DevExpress.XtraEditors.TextEdit textEditCreditLimit;
        private DevExpress.XtraEditors.TextEdit textEditDesc2;
        private DevExpress.XtraEditors.TextEdit textEditDiscountPercent;
        private DevExpress.XtraEditors.TextEdit textEditEmailAddress;
        private DevExpress.XtraEditors.TextEdit textEditExemptNo;
        private DevExpress.XtraEditors.TextEdit textEditFax1;
        private DevExpress.XtraEditors.TextEdit textEditFax2;
        private DevExpress.XtraEditors.TextEdit textEditNatureOfBusiness;
        private DevExpress.XtraEditors.TextEdit textEditPhone1;
        private DevExpress.XtraEditors.TextEdit textEditPhone2;
        private DevExpress.XtraEditors.TextEdit textEditPostCode;
        private DevExpress.XtraEditors.TextEdit textEditRegisterNo;
        private DevExpress.XtraEditors.TextEdit textEditTaxRegisterNo;
        private DevExpress.XtraEditors.TextEdit textEditWebURL;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label labelCreditLimit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelPriceCategory;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label labelAccountGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Both created-time labels are hidden when the form opens in New mode, since a new record
        /// has no creation time to show.
        /// </summary>
        private System.Windows.Forms.Label labelCreatedTime;
        private System.Windows.Forms.Label labelCreatedTimeLabel;
        private System.Windows.Forms.Label labelTaxType;
        private System.ComponentModel.IContainer components;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        /// <summary>
        /// Shown in New mode only when the edit option allows it; its visibility is not changed for
        /// the other actions.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
        private CYDETOR.Controls.MemoEdit richTextBoxNote;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherCreditor;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewCreditor;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        private DevExpress.XtraBars.BarButtonItem iPaste;
        private DevExpress.XtraBars.BarButtonItem iUndo;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.MemoEdit memoEditContactInfo;
        private DevExpress.XtraEditors.SimpleButton contactInfoButton;
        private DevExpress.XtraEditors.CheckEdit checkEditCalcDiscountOnUnitPrice;
        private DevExpress.XtraEditors.CheckEdit checkEditIsActive;
        private DevExpress.XtraEditors.CheckEdit checkEditIsGroupCompany;
        private ImageList imageList1;
        private DevExpress.XtraEditors.DateEdit dateEditExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress4;
        private DevExpress.XtraEditors.DateEdit dateEditGSTStatusVerifiedDate;
        private System.Windows.Forms.Label label17;
        private DevExpress.XtraEditors.CheckEdit checkEditInclusiveTax;
        private DevExpress.XtraEditors.TextEdit textEditDetailDiscount;
        private System.Windows.Forms.Label label25;
        private DevExpress.XtraEditors.TextEdit textEditSelfBilledApprovalNo;
        private System.Windows.Forms.Label lblSelfBilledApprovalNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRoundingMethod;
        private System.Windows.Forms.Label lblRoundingMethod;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditReceiptWithholdingTaxCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPaymentWithholdingTaxCode;
        private System.Windows.Forms.Label label28;
        private RadioGroup radioGroupAgingOn;
        private RadioGroup radioGroupStatementType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
        private DevExpress.XtraTab.XtraTabPage tabPageTaxExemption;
        private SimpleButton undoTaxExemptionButton;
        private Label label29;
        private SimpleButton editTaxExemptionButton;
        private SimpleButton deleteTaxExemptionButton;
        private SimpleButton addTaxExemptionButton;
        private GridControl gridControlTaxExemption;
        private GridView gridViewTaxExemption;
        private GridColumn gridColumnItemCode;
        private GridColumn gridColumnSalesExemptionNo;
        private GridColumn gridColumnTaxType;

        //*************************************************************************
        //* --- System Internal Functions ---
        //*************************************************************************

        private CreditorEntity myCreditor;
        /// <summary>
        /// Database settings passed to every builder, helper, registry lookup and setting cache the
        /// form creates.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Created in InitLookupEdits; the DataTable it installs as the control-account data source
        /// is read back there to choose a default.
        /// </summary>
        private CreditorControlLookupEditBuilder myCreditorControlLookupEdit;
        private CreditorRoundingMethodLookupEditBuilder myCreditorRoundingMethodLookupEdit;
        /// <summary>
        /// Selects the activity log message, the caption prefix, the New-only defaults and whether
        /// view mode is applied.
        /// </summary>
        private CreditorFormAction myFormAction;
        /// <summary>
        /// One helper is initialised for all three grids in InitForm.
        /// </summary>
        private MouseDownHelper myMouseDown;
        /// <summary>
        /// Held in a field so that the exact delegate instance passed to AddListener stays
        /// referenced by the form.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        private CYDETOR.Application.UndoManager myCreditorRecordUndo;
        private CYDETOR.Application.UndoManager myBranchRecordUndo;
        private CYDETOR.Application.UndoManager myTaxExemptionRecordUndo;
        private CYDETOR.Application.UndoManager myContactRecordUndo;
        private bool myFormDeactivated = false;
        /// <summary>
        /// Created in the constructor under the name "Creditor"; the OnFormInitialize hook in
        /// InitForm is run on the entity's own ScriptObject, not on this field.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Only ShowProceedNewCreditor is read here, and only in New mode.
        /// </summary>
        private FormCreditorEditOption myEditOption;
        #region FormCreditorEdit Construtor

        /// <summary>
        /// Convenience overload that forwards to the main constructor with a default
        /// FormCreditorEditOption.
        /// </summary>
        public FormCreditorEdit(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting)
            : this(action, creditor, dbSetting, new FormCreditorEditOption())
        {
        }

        /// <summary>
        /// Main constructor; all three reference arguments are checked before any field is
        /// assigned, so a failed check leaves no half-stored state.
        /// </summary>
        public FormCreditorEdit(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting, FormCreditorEditOption editOption)
        {
            // The action is an enum and is not checked; an action other than New, Edit or View
            // reaches the later switches and matches none of their cases.
            if (creditor == null)
                throw new ArgumentNullException("creditor");

            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myFormAction = action;   // store action in private variable
            myCreditor = creditor;   // store creditor in private variable
            myDBSetting = dbSetting;   // store dbSetting in private variable
            myEditOption = editOption;  // store editOption in private variable

            // Cached per dbSetting; SetWindowCaption needs CompanyProfile from the general setting
            // and LogActivity needs LoginUserID from the authentication object.
            this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            // Set before InitializeComponent so the form carries the application icon from the
            // start.
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "Creditor");

            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            // Runs after InitializeComponent because it works on the controls the designer code
            // creates.
            this.AfterInitializeComponent();

            // setup Radio Group radioGroupStatementType
            this.radioGroupStatementType.Properties.Items.Clear();
            // Designer items are cleared first so the list holds exactly these three entries; the
            // single-letter codes are the edit values, and the captions are localized.
            this.radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("O", CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_OpenItem)));
            this.radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("B", CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_BalanceForward)));
            this.radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("N", CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NoStatement)));

            // setup radio group radioGroupAgingOn
            this.radioGroupAgingOn.Properties.Items.Clear();
            // Same pattern for aging: two items whose one-letter codes are the stored values and
            // whose captions come from the localizer.
            this.radioGroupAgingOn.Properties.Items.Add(new RadioGroupItem("I", CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_InvoiceDate)));
            this.radioGroupAgingOn.Properties.Items.Add(new RadioGroupItem("D", CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_DueDate)));

            // The note memo needs the database settings before it is used.
            this.richTextBoxNote.SetDBSetting(myDBSetting);

            // Associates this form with its help topic anchor through a new HelpProvider.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Creditor_Maintenance.htm#ap022");
            // Called last, after myUserAuthentication has been assigned, because LogActivity reads
            // LoginUserID from it.
            this.LogActivity(dbSetting, creditor);
        }

        /// <summary>
        /// Writes an activity-stream entry only for Edit and View, using a different message for
        /// each; New writes nothing. The message is built from the login user ID and the creditor's
        /// AccNo.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, CreditorEntity creditor)
        {
            if (myFormAction == CreditorFormAction.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting,
                    "C2", 0, 0, CYDETOR.Localization.Localizer.GetString(CreditorString.ViewCreditorInEditMode, this.myUserAuthentication.LoginUserID, creditor.AccNo.ToString()), "");
            }
            else if (myFormAction == CreditorFormAction.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting,
                    "C2", 0, 0, CYDETOR.Localization.Localizer.GetString(CreditorString.ViewCreditor, this.myUserAuthentication.LoginUserID, creditor.AccNo.ToString()), "");
            }
        }

        /// <summary>
        /// Builds the title from the action, the account code, the company name, the product name
        /// and the major/minor version. For Edit with account code "400-A001" the result is
        /// "&lt;Edit caption&gt; - [400-A001] - &lt;company&gt; - &lt;product&gt; (Ver:
        /// &lt;major.minor&gt;)".
        /// </summary>
        private void SetWindowCaption()
        {
            string caption = "";

            // An action not listed here leaves the prefix empty, so the title starts with the
            // account-code part or with " - ".
            switch (myFormAction)
            {
                case CreditorFormAction.New:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NewCreditorAccount);
                    break;
                case CreditorFormAction.Edit:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditCreditorAccount);
                    break;
                case CreditorFormAction.View:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewCreditorAccount);
                    break;
            }

            // A new creditor with no code typed yet gets no bracketed part at all, rather than an
            // empty "[]".
            if (this.textEditAccNo.Text.Length > 0)
            {
                caption += " - [" + this.textEditAccNo.Text + "]";
            }

            caption = String.Format("{0} - {1} - {2} (Ver: {3})",
                caption,
                myGeneralSetting.CompanyProfile.CompanyNameWithRemark,
                CYDETOR.Application.OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            // The helper receives the form itself and returns the text actually used, so two
            // creditor windows can end up with distinct titles.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// Performs all setup that needs the stored fields. Every step runs in one try block, so a
        /// failure at any point shows the message, sets DialogResult to Abort and closes the form;
        /// steps after the failing one are skipped.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // setup textEdit tetEditAccNo
                CYDETOR.TelroNex.Common.AccountCodeHelper accCodeHelper = CYDETOR.TelroNex.Common.AccountCodeHelper.Create(this.myDBSetting);
                // The account-code rules are applied to the editor's properties before the change
                // handler is attached.
                accCodeHelper.SetAccountCodeTextEdit(this.textEditAccNo.Properties);
                this.textEditAccNo.EditValueChanged += new EventHandler(textEditAccNo_EditValueChanged);

                // setup grid gridControlContact
                XtraUtils.CustomizeGridLayout custGridLayout = new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewContact);

                // setup udf columns for grid gridViewBranch
                CYDETOR.TelroNex.UDF.UDFUtil util = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                // UDF columns for "Branch" are added to the branch grid before its layout
                // customizer is created.
                util.SetupGrid(gridViewBranch, "Branch");

                // setup grid gridControlBranch
                custGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewBranch);
               
                // The customizer is created for the tax exemption grid; only the construction
                // matters here, and the local variable is simply reused for each grid.
                custGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewTaxExemption);

                // setup mouse down popup for grids
                myMouseDown = new MouseDownHelper();
                // The same helper instance serves the contact, branch and tax exemption grids.
                myMouseDown.Init(gridViewContact);
                myMouseDown.Init(gridViewBranch);
                myMouseDown.Init(gridViewTaxExemption);

                // setup lookup edits
                this.InitLookupEdits();

                // bind data
                this.BindDataControls();

                // setup replace template
                XtraUtils.FormControlUtil controlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                // Maps field names to formats: discount as a percentage, created timestamp as a
                // date and credit limit as currency; InitControls then applies them to the whole
                // form.
                controlUtil.AddField("DiscountPercent", "Percent");
                controlUtil.AddField("CreatedTimeStamp", "Date");
                controlUtil.AddField("CreditLimit", "Currency");
                controlUtil.InitControls(this);

                // New mode shows the proceed-new option as configured and loads saved form
                // settings.
                if (this.myFormAction == CreditorFormAction.New)
                {
                    this.checkEditAfterSave.Visible = myEditOption.ShowProceedNewCreditor;
                    // Saved form settings are loaded only for new creditors; Edit and View skip
                    // this call.
                    CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormCreditorEdit.setting", this, false);
                    this.labelCreatedTime.Visible = false;
                    this.labelCreatedTimeLabel.Visible = false;
                }
                else if (this.myFormAction == CreditorFormAction.View)
                {
                    // View mode hides cancelButton, so the form's CancelButton is pointed at
                    // closeButton and the Escape key still closes the window.
                    this.SwitchFormMode(1);
                    this.CancelButton = this.closeButton;
                }

                this.SetWindowCaption();

                // Applies the current module features once, then registers the same method so
                // later changes from the module controller are applied as well.
                this.SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                this.myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(this.SetModuleFeature);
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);


                DBRegistry registry = DBRegistry.Create(myDBSetting);
                // The tax type label text comes from a registry display name plus " :", so the
                // label follows whatever the registry holds.
                this.labelTaxType.Text = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName()) + " :";

                //Custom Def Insert Code Start 
                if (this.myCreditor != null)
                {
                    // Gives customisation scripts the entity, the main panel, the tab control and
                    // the action; the method is looked up by the signature (object,
                    // FormInitializeEventArgs) and receives this form as the sender.
                    FormInitializeEventArgs e = new FormInitializeEventArgs(this.myCreditor, this.panelControl1, this.tabControl1, this.myFormAction);
                    this.myCreditor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
                }
                //Custom Def Insert Code End
            }
            catch (System.Exception ex)
            {
                // Any setup error is shown over this form, and the Abort result is set before
                // Close so the caller can tell a failed open from a normal cancel.
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Builds every lookup editor, then for a new creditor may preset ControlAccount on the
        /// entity. This happens inside InitForm before BindDataControls is called.
        /// </summary>
        private void InitLookupEdits()
        {
            myCreditorControlLookupEdit = new CreditorControlLookupEditBuilder();
            myCreditorRoundingMethodLookupEdit = new CYDETOR.TelroNex.ARAP.Creditor.CreditorRoundingMethodLookupEditBuilder();

            DefaultLookupEditBuilder builder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            builder.AreaLookupEditBuilder.BuildLookupEdit(this.lookUpEditAreaCode.Properties, myDBSetting);
            builder.PurchaseAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, myDBSetting);
            builder.DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, myDBSetting);
            builder.TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEditTaxType.Properties, myDBSetting);
            builder.CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, myDBSetting);
            myCreditorControlLookupEdit.BuildLookupEdit(this.lookUpEditControlAccNo.Properties, myDBSetting);
            builder.CreditorTypeLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorType.Properties, myDBSetting);
            builder.PriceCategoryLookupEditBuilder.BuildLookupEdit(this.lookUpEditPriceCategory.Properties, myDBSetting);
            builder.PostingAccountGroupLookupEditBuilder.BuildLookupEdit(this.lookUpEditAccountGroup.Properties, myDBSetting);
            builder.WithholdingTaxReceiptLookupEditBuilder.BuildLookupEdit(this.lookUpEditReceiptWithholdingTaxCode.Properties, myDBSetting);
            builder.WithholdingTaxPaymentLookupEditBuilder.BuildLookupEdit(this.lookUpEditPaymentWithholdingTaxCode.Properties, myDBSetting);
            // The rounding-method builder is called with an extra false argument, unlike the other
            // builders.
            myCreditorRoundingMethodLookupEdit.BuildLookupEdit(this.lookUpEditRoundingMethod.Properties, myDBSetting, false);

            // The control-account builder has installed a DataTable as the data source, and its
            // rows drive the default below.
            DataTable dtb = (DataTable)this.lookUpEditControlAccNo.Properties.DataSource;
            if (this.myFormAction == CreditorFormAction.New)
            {
                // With exactly one control account that account is used; for example a single row
                // with AccNo "4000/000" sets ControlAccount to "4000/000".
                if (dtb.Rows.Count == 1)
                {
                    this.myCreditor.ControlAccount = dtb.Rows[0]["AccNo"].ToString();
                }
                else
                {
                    // Otherwise the registry default is used only when it appears in the list. A
                    // null default becomes "", and single quotes are doubled for DataTable.Select,
                    // so O'NEIL becomes AccNo='O''NEIL'. With no match, including an empty table,
                    // ControlAccount is left as the entity had it.
                    string controlAccNo = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                    if (dtb.Select("AccNo='" + (controlAccNo ?? "").Replace("'", "''") + "'").Length > 0)
                    {
                        this.myCreditor.ControlAccount = controlAccNo;
                    }
                }
            }
        }

        /// <summary>
        /// Mode 1 means view; every other value gets the editable layout. It is applied by InitForm
        /// only in View mode.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool isViewMode = mode == 1;

            this.okButton.Visible = !isViewMode;
            this.cancelButton.Visible = !isViewMode;
            this.editButton.Visible = isViewMode;
            this.deleteButton.Visible = isViewMode;
            this.closeButton.Visible = isViewMode;
            this.deleteBranchButton.Visible = !isViewMode;
            this.addBranchButton.Visible = !isViewMode;
            this.undoBranchButton.Visible = !isViewMode;
            // The branch edit button stays visible in both modes; only its tooltip switches
            // between view and edit wording, and the tax exemption and contact edit buttons follow
            // the same pattern.
            this.editBranchButton.ToolTip = isViewMode ? CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewBranch) : CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditBranch);

            this.deleteTaxExemptionButton.Visible = !isViewMode;
            this.addTaxExemptionButton.Visible = !isViewMode;
            this.undoTaxExemptionButton.Visible = !isViewMode;
            this.editTaxExemptionButton.ToolTip = isViewMode ? CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewTaxExemption) : CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditTaxExemption);

            this.deleteContactButton.Visible = !isViewMode;
            this.addContactButton.Visible = !isViewMode;
            this.undoContactButton.Visible = !isViewMode;
            this.editContactButton.ToolTip = isViewMode ? CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewContact) : CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditContact);
            // The contact-info button is hidden in view mode along with the other editing buttons.
            this.contactInfoButton.Visible = !isViewMode;

            // Applies the read-only state to the form's controls collection in one call, so the
            // per-control settings above concern only visibility and tooltips.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isViewMode);

            // The three grids are set non-editable in both modes, so grid rows are never edited in
            // place.
            this.gridViewContact.OptionsBehavior.Editable = false;
            this.gridViewBranch.OptionsBehavior.Editable = false;
            this.gridViewTaxExemption.OptionsBehavior.Editable = false;
        }
    #endregion
    }
}
