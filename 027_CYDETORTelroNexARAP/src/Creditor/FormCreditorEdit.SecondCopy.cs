/*
 * Provides the dialog for viewing, creating and editing one creditor account. Controls are bound
 * to the tables of a CreditorEntity: the master row, the GL master row, and the contact and branch
 * rows. Changes are saved through CreditorDataAccess. The constructor stores its inputs and builds
 * the controls. Load then runs InitForm, which fills the lookups, binds data, applies
 * licence-driven visibility and calls the script hook; StartForm lets the same instance be rebound
 * to another record. Three UndoManagers track the master, branch and contact tables, and capture
 * is paused around dialogs and imports so each such change becomes one undo step. Script methods
 * receive FormEventArgs subclasses at initialize, data binding, edit-mode switch and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP.Creditor.Exceptions;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.Creditor
{

    /// <summary>
    /// Creditor maintenance window; the same instance may serve several records through StartForm
    /// and ProceedNewRecord.
    /// </summary>
    public class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Entity whose tables every data binding, grid and undo manager points at;
        /// ProceedNewRecord and StartForm replace it, after which BindDataControls must run again.
        /// </summary>
        private CreditorEntity myCreditor;
        /// <summary>
        /// Connection settings handed to every data access, registry, lookup builder and license
        /// call in this form.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Current mode (New, Edit or View); it drives button visibility, the caption, grid key
        /// handling and which activity entry is logged, and editButton_Click and StartForm can
        /// change it after construction.
        /// </summary>
        private CreditorFormAction myFormAction;
        /// <summary>
        /// Kept as a field, unlike the shared default builders, so FormCreditorEdit_Activated can
        /// refresh the control-account list it built.
        /// </summary>
        private TelroNex.XtraUtils.LookupEditBuilder.CreditorControlLookupEditBuilder myCreditorControlLookupEdit;
        /// <summary>
        /// Kept so the rounding-method lookup can be refreshed on reactivation.
        /// </summary>
        private CreditorRoundingMethodLookupEditBuilder myCreditorRoundingMethodLookupEdit;
        /// <summary>
        /// Tracks which mouse button went down on the two grids; double-click handlers open a
        /// record only for the left button.
        /// </summary>
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
        /// <summary>
        /// Held so Dispose can unregister the same delegate from the module controller; a new
        /// delegate would not match.
        /// </summary>
        private ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Undo history for the creditor master table; it drives the Undo menu item and the
        /// unsaved-changes check in cancelButton_Click.
        /// </summary>
        private UndoManager myCreditorRecordUndo;
        /// <summary>
        /// Undo history for branch rows; add, paste and drop pause its capture and save one state
        /// afterwards.
        /// </summary>
        private UndoManager myBranchRecordUndo;
        /// <summary>
        /// Undo history for contact rows, handled the same way as the branch history.
        /// </summary>
        private UndoManager myContactRecordUndo;
        /// <summary>
        /// Set by Deactivate and cleared only after a successful refresh in Activated, so lookups
        /// reload only when the user returns from another window.
        /// </summary>
        private bool myFormDeactivated;
        /// <summary>
        /// Script
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Supplies the company name for the caption and the local currency code that decides
        /// whether the currency lookup stays editable.
        /// </summary>
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        /// <summary>
        /// Gives the login user ID for activity logs and saving, and the access rights checked
        /// before edit, delete, copy-to-new and credit control.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Options from the caller; ShowProceedNewCreditor decides whether the "continue with a new
        /// creditor" checkbox is shown and honoured.
        /// </summary>
        private FormCreditorEditOption myEditOption;

        /// <summary>
        /// Designer container holding the image list and bar manager; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit richTextBoxNote;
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
        /// <summary>
        /// ButtonEdit so its button can run automatic account-code generation; its text is the
        /// account number checked by validation and shown in the caption.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit textEditAccNo;
        /// <summary>
        /// When checked in New mode, a successful save loads a fresh creditor instead of closing;
        /// its Checked state is saved on close and reloaded for the next New form.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
        private DevExpress.XtraEditors.CheckEdit checkEditCalcDiscountOnUnitPrice;
        private DevExpress.XtraEditors.CheckEdit checkEditIsActive;
        private DevExpress.XtraEditors.CheckEdit checkEditIsGroupCompany;
        private DevExpress.XtraEditors.DateEdit dateEditExpiryDate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAccountGroup;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAreaCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditControlAccNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCreditorType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPriceCategory;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
        private DevExpress.XtraEditors.MemoEdit memoEditContactInfo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Aging basis; the constructor gives it the codes "I" and "D", which are stored in the
        /// bound AgingOn column.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupAgingOn;
        /// <summary>
        /// Statement type; the constructor gives it the codes "O", "B" and "N", which are stored in
        /// StatementType.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupStatementType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
        private DevExpress.XtraEditors.SimpleButton addBranchButton;
        private DevExpress.XtraEditors.SimpleButton addContactButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;
        private DevExpress.XtraEditors.SimpleButton contactInfoButton;
        private DevExpress.XtraEditors.SimpleButton creditControlButton;
        private DevExpress.XtraEditors.SimpleButton deleteBranchButton;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton deleteContactButton;
        private DevExpress.XtraEditors.SimpleButton editBranchButton;
        private DevExpress.XtraEditors.SimpleButton editButton;
        private DevExpress.XtraEditors.SimpleButton editContactButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton undoBranchButton;
        private DevExpress.XtraEditors.SimpleButton undoContactButton;
        private DevExpress.XtraEditors.TextEdit textEditAddress1;
        private DevExpress.XtraEditors.TextEdit textEditAddress2;
        private DevExpress.XtraEditors.TextEdit textEditAddress3;
        private DevExpress.XtraEditors.TextEdit textEditAddress4;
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
        /// <summary>
        /// Branch grid; BindDataControls sets its data source to the creditor's BranchTable, and
        /// edits happen only through FormBranchEdit.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlBranch;
        /// <summary>
        /// Contact grid; its rows also feed the contact-info text built by contactInfoButton_Click.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControlContact;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBranch;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewContact;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageBranch;
        private DevExpress.XtraTab.XtraTabPage tabPageContact;
        private DevExpress.XtraTab.XtraTabPage tabPageGeneral;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageOthers;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label labelCreditLimit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ImageList imageList1;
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
        private System.Windows.Forms.Label labelCreatedTime;
        private System.Windows.Forms.Label labelCreatedTimeLabel;
        private System.Windows.Forms.Label labelTaxType;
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

        /// <summary>
        /// Convenience overload that uses a default FormCreditorEditOption.
        /// </summary>
        public FormCreditorEdit(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting)
            : this(action, creditor, dbSetting, new FormCreditorEditOption())
        {
        }
        
        /// <summary>
        /// Throws ArgumentNullException for a null creditor, dbSetting or editOption before any
        /// field is assigned. Settings and the script object are fetched before
        /// InitializeComponent, and the code that reaches the controls runs after it.
        /// </summary>
        public FormCreditorEdit(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting, FormCreditorEditOption editOption)
        {
            if (creditor == null)
                throw new ArgumentNullException("creditor");

            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (editOption == null)
                throw new ArgumentNullException("editOption");

            myFormAction = action;
            myCreditor = creditor;
            myDBSetting = dbSetting;
            myEditOption = editOption;
            // Cached per DBSetting by GetOrCreate; used later by SetWindowCaption and the
            // control-account change handler.
            myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Uses the application icon rather than one from the form resources.
            this.Icon = TelroNex.Application.Icon;

            // Script object created under the name "Creditor" for this connection.
            myScriptObject = TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "Creditor");

            // Every control field is null until this runs, so no control may be touched above this
            // line.
            InitializeComponent();
            // Post-initialization hook applied to every control of the form.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The designer already added radio items from resources; clearing first prevents
            // doubled items and replaces them with the fixed codes and localized captions.
            radioGroupStatementType.Properties.Items.Clear();
            radioGroupStatementType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("O", Localizer.GetString(ARAPStringId.Code_OpenItem)));
            radioGroupStatementType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("B", Localizer.GetString(ARAPStringId.Code_BalanceForward)));
            radioGroupStatementType.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("N", Localizer.GetString(ARAPStringId.Code_NoStatement)));

            // Same replacement for the aging radio group, whose two codes are bound to AgingOn.
            radioGroupAgingOn.Properties.Items.Clear();
            radioGroupAgingOn.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("I", Localizer.GetString(ARAPStringId.Code_InvoiceDate)));
            radioGroupAgingOn.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem("D", Localizer.GetString(ARAPStringId.Code_DueDate)));

            // The note editor needs the connection before data is bound to it.
            richTextBoxNote.SetDBSetting(myDBSetting);

            // Ties the F1 help topic for creditor maintenance to this form.
            HelpProvider hp = new HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(hp, this, "Creditor_Maintenance.htm#ap022");
            
            // Logged last, once the form is built; LogActivity writes nothing for New.
            LogActivity(dbSetting, creditor);
        }

        /// <summary>
        /// Writes an activity entry naming the login user and account number; Edit and View use
        /// different localized messages, and any other action, such as New, logs nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, CreditorEntity creditor)
        {
            if (myFormAction == CreditorFormAction.Edit)
            {
                Activity.Log(dbSetting, "C2", 0, 0, Localizer.GetString(CreditorString.ViewCreditorInEditMode, myUserAuthentication.LoginUserID, creditor.AccNo.ToString()), string.Empty);
            }
            else if (myFormAction == CreditorFormAction.View)
            {
                Activity.Log(dbSetting, "C2", 0, 0, Localizer.GetString(CreditorString.ViewCreditor, myUserAuthentication.LoginUserID, creditor.AccNo.ToString()), string.Empty);
            }

        }


        private void SetWindowCaption()
        {
            string actionTitle = "";

            // Any other action value leaves the mode text empty, and the title then starts with "
            // - ".
            switch (myFormAction)
            {
                case CreditorFormAction.New:
                    actionTitle = Localizer.GetString(ARAPStringId.Code_NewCreditorAccount);
                    break;

                case CreditorFormAction.Edit:
                    actionTitle = Localizer.GetString(ARAPStringId.Code_EditCreditorAccount);
                    break;

                case CreditorFormAction.View:
                    actionTitle = Localizer.GetString(ARAPStringId.Code_ViewCreditorAccount);
                    break;
            }

            // A blank account number adds no bracket section, so a new record shows only the mode
            // text.
            if (textEditAccNo.Text.Length != 0)
            {
                actionTitle += " - [" + textEditAccNo.Text + "]";
            }

            //Enhancement: Show current app version in title.
            string title = string.Format("{0} - {1} - {2} (Ver: {3})", actionTitle, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

            // The helper may change the title so it is unique among open windows before assigning
            // it.
            this.Text = TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(title, this);
        }

        /// <summary>
        /// Runs on Load. Any exception shows the message, sets DialogResult.Abort and closes the
        /// form, so a caller showing it modally sees Abort.
        /// </summary>
        private void InitForm()
        {
            try
            {
                // Applies the account-code editor settings before the change handler is attached,
                // so setup itself does not trigger a caption update.
                AccountCodeHelper.Create(myDBSetting).SetAccountCodeTextEdit(textEditAccNo.Properties);
                // Attached in code rather than in the designer, so the caption follows every AccNo
                // edit, including one made by code generation.
                textEditAccNo.EditValueChanged += new EventHandler(textEditAccNo_EditValueChanged);

                // Applies the stored layout for the contact grid, keyed by this form's name.
                new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridViewContact);

                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // Adds the user-defined branch columns before the stored branch layout is applied
                // two lines below.
                udfUtil.SetupGrid(gridViewBranch, "Branch");

                new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridViewBranch);

                // Both grids share one helper, so a double-click on either grid can check which
                // button went down.
                myMouseDown = new CYDETOR.XtraUtils.MouseDownHelper();
                myMouseDown.Init(gridViewContact);
                myMouseDown.Init(gridViewBranch);

                // Lookups must have their data sources before binding. For New records,
                // InitLookupEdits also presets ControlAccount, which BindDataControls then shows.
                InitLookupEdits();
                BindDataControls();

                // Registers display types for three bound fields, then formats every matching
                // control on the form.
                TelroNex.XtraUtils.FormControlUtil controlUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
                controlUtil.AddField("DiscountPercent", "Percent");
                controlUtil.AddField("CreatedTimeStamp", "Date");
                controlUtil.AddField("CreditLimit", "Currency");

                controlUtil.InitControls(this);

                // Only New reloads the saved form settings, which include the after-save checkbox,
                // and hides the created-time labels because no timestamp exists yet.
                if (myFormAction == CreditorFormAction.New)
                {
                    checkEditAfterSave.Visible = myEditOption.ShowProceedNewCreditor;

                    TelroNex.FormUtils.FormSettings.Load("FormCreditorEdit.setting", this, false);
                    this.labelCreatedTime.Visible = false;
                    this.labelCreatedTimeLabel.Visible = false;
                }
                else if (myFormAction == CreditorFormAction.View)
                {
                    // Mode 1 makes everything read-only. Escape then goes to closeButton, because
                    // cancelButton is hidden in View mode.
                    SwitchFormMode(1);
                    this.CancelButton = closeButton;
                }

                SetWindowCaption();

                // Applies module visibility now, then subscribes so later module changes re-run
                // SetModuleFeature; Dispose removes the subscription.
                SetModuleFeature(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
                LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                DBRegistry reg = DBRegistry.Create(myDBSetting);
                // The tax-type label text comes from the registry, with a colon added.
                labelTaxType.Text = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName()) + " :";





                // Lets the creditor's script adjust the form after setup; it receives this form
                // and FormInitializeEventArgs carrying the header panel, tab control and mode.
                if (myCreditor != null)
                {
                    FormInitializeEventArgs fie =
                        new FormInitializeEventArgs(
                            myCreditor,
                            this.panelControl1,
                            this.tabControl1,
                            myFormAction);

                    myCreditor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), fie.GetType() }, this, fie);
                }
            }
            catch (Exception error)
            {
                // Any setup failure ends the dialog with Abort.
                AppMessage.ShowErrorMessage(this, error.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Builds every lookup's data source; the control-account list is built by the field
        /// builder so it can be refreshed later. For New records it then picks a default control
        /// account.
        /// </summary>
        private void InitLookupEdits()
        {
            myCreditorControlLookupEdit = new TelroNex.XtraUtils.LookupEditBuilder.CreditorControlLookupEditBuilder();
            myCreditorRoundingMethodLookupEdit = new CreditorRoundingMethodLookupEditBuilder();
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.BuildLookupEdit(lookUpEditAreaCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
            myCreditorControlLookupEdit.BuildLookupEdit(lookUpEditControlAccNo.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorType.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(this.lookUpEditPriceCategory.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.BuildLookupEdit(this.lookUpEditAccountGroup.Properties, this.myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.BuildLookupEdit(this.lookUpEditReceiptWithholdingTaxCode.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.BuildLookupEdit(this.lookUpEditPaymentWithholdingTaxCode.Properties, this.myDBSetting);

            this.myCreditorRoundingMethodLookupEdit.BuildLookupEdit(this.lookUpEditRoundingMethod.Properties, this.myDBSetting, false);

            // The control-account list built above must be a DataTable, because it is read here
            // and in ProceedNewRecord and StartForm.
            DataTable dt = (DataTable)lookUpEditControlAccNo.Properties.DataSource;
            if (myFormAction == CreditorFormAction.New)
            {

                // With exactly one control account there is no choice, so it is used. Otherwise
                // the registry default is used only if it appears in the list; if not,
                // ControlAccount stays as the entity set it. Example: accounts A and B with
                // registry default B selects B; a registry default C selects nothing.
                if (dt.Rows.Count == 1)
                {
                    myCreditor.ControlAccount = dt.Rows[0]["AccNo"].ToString();
                }
                else
                {
                    string creditorControlAccount = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                    // Row filter built from the registry value; a value that is not in the list
                    // matches no rows.
                    if (dt.Select("AccNo='" + creditorControlAccount + "'").Length > 0)
                    {
                        myCreditor.ControlAccount = creditorControlAccount;
                    }
                }
            }
        }

        /// <summary>
        /// Mode 1 is View and any other value is edit. OK/Cancel and the add/delete/undo buttons
        /// swap with Edit/Delete/Close, and the edit buttons keep only a tooltip change, so records
        /// can still be opened read-only.
        /// </summary>
        private void SwitchFormMode(int mode)
        {
            bool viewMode = (mode == 1);

            okButton.Visible = !viewMode;
            cancelButton.Visible = !viewMode;
            editButton.Visible = viewMode;
            deleteButton.Visible = viewMode;
            closeButton.Visible = viewMode;

            deleteBranchButton.Visible = !viewMode;
            addBranchButton.Visible = !viewMode;
            undoBranchButton.Visible = !viewMode;
            editBranchButton.ToolTip = (viewMode ? Localizer.GetString(ARAPStringId.Code_ViewBranch) : Localizer.GetString(ARAPStringId.Code_EditBranch));
            deleteContactButton.Visible = !viewMode;
            addContactButton.Visible = !viewMode;
            undoContactButton.Visible = !viewMode;
            editContactButton.ToolTip = (viewMode ? Localizer.GetString(ARAPStringId.Code_ViewContact) : Localizer.GetString(ARAPStringId.Code_EditContact));
            contactInfoButton.Visible = !viewMode;

            // Sets every control under the form read-only in View mode, or writable otherwise.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, viewMode);

            // Both grids stay non-editable in either mode, because branch and contact changes go
            // only through the edit dialogs.
            gridViewContact.OptionsBehavior.Editable = false;
            gridViewBranch.OptionsBehavior.Editable = false;
        }

        /// <summary>
        /// Binds every header and tab control to the creditor master table; the control account
        /// alone binds to GLMastTable.ParentAccNo. It then sets the grid sources, creates fresh
        /// undo managers for the current tables and calls the OnDataBinding script. It runs again
        /// after ClearDataBinding whenever myCreditor is replaced.
        /// </summary>
        private void BindDataControls()
        {
            // All bindings below target this table's current row, so it is taken once here.
            DataTable dt = myCreditor.CreditorTable;

            CYDETOR.Controls.Utils.Bind(textEditAccNo, dt, "AccNo");
            CYDETOR.Controls.Utils.Bind(textEditCompanyName, dt, "CompanyName");
            CYDETOR.Controls.Utils.Bind(textEditDesc2, dt, "Desc2");
            CYDETOR.Controls.Utils.Bind(textEditAddress1, dt, "Address1");
            CYDETOR.Controls.Utils.Bind(textEditAddress2, dt, "Address2");
            CYDETOR.Controls.Utils.Bind(textEditAddress3, dt, "Address3");
            CYDETOR.Controls.Utils.Bind(textEditAddress4, dt, "Address4");
            CYDETOR.Controls.Utils.Bind(textEditPostCode, dt, "PostCode");
            CYDETOR.Controls.Utils.Bind(textEditPhone1, dt, "Phone1");
            CYDETOR.Controls.Utils.Bind(textEditPhone2, dt, "Phone2");
            CYDETOR.Controls.Utils.Bind(textEditFax1, dt, "Fax1");
            CYDETOR.Controls.Utils.Bind(textEditFax2, dt, "Fax2");
            CYDETOR.Controls.Utils.Bind(textEditEmailAddress, dt, "EmailAddress");
            CYDETOR.Controls.Utils.Bind(textEditRegisterNo, dt, "RegisterNo");
            CYDETOR.Controls.Utils.Bind(textEditAttention, dt, "Attention");
            CYDETOR.Controls.Utils.Bind(textEditNatureOfBusiness, dt, "NatureOfBusiness");
            CYDETOR.Controls.Utils.Bind(textEditWebURL, dt, "WebURL");
            CYDETOR.Controls.Utils.Bind(textEditExemptNo, dt, "ExemptNo");
            CYDETOR.Controls.Utils.Bind(textEditDiscountPercent, dt, "DiscountPercent");
            CYDETOR.Controls.Utils.Bind(this.textEditDetailDiscount, dt, "DetailDiscount");
            CYDETOR.Controls.Utils.Bind(richTextBoxNote, dt, "Note");
            CYDETOR.Controls.Utils.Bind(checkEditIsGroupCompany, dt, "IsGroupCompany");
            CYDETOR.Controls.Utils.Bind(checkEditIsActive, dt, "IsActive");
            CYDETOR.Controls.Utils.Bind(radioGroupStatementType, dt, "StatementType");
            CYDETOR.Controls.Utils.Bind(radioGroupAgingOn, dt, "AgingOn");
            CYDETOR.Controls.Utils.Bind(dateEditExpiryDate, dt, "ExpiryDate");
            CYDETOR.Controls.Utils.Bind(lookUpEditPriceCategory, dt, "PriceCategory");
            CYDETOR.Controls.Utils.Bind(lookUpEditAreaCode, dt, "AreaCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, dt, "PurchaseAgent");
            CYDETOR.Controls.Utils.Bind(lookUpEditCreditorType, dt, "CreditorType");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, dt, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(textEditCreditLimit, dt, "CreditLimit");
            CYDETOR.Controls.Utils.Bind(lookUpEditTaxType, dt, "TaxType");
            CYDETOR.Controls.Utils.Bind(lookUpEditCurrencyCode, dt, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(this.externalLinkBox1, dt, "ExternalLink");
            // A label bound to the creation timestamp; InitForm gives it Date formatting, and it
            // is hidden for New.
            CYDETOR.Controls.Utils.Bind(this.labelCreatedTime, dt, "CreatedTimeStamp");
            CYDETOR.Controls.Utils.Bind(this.memoEditContactInfo, dt, "ContactInfo");
            CYDETOR.Controls.Utils.Bind(this.lookUpEditAccountGroup, dt, "AccountGroup");

            CYDETOR.Controls.Utils.Bind(textEditTaxRegisterNo, dt, "TaxRegisterNo");
            CYDETOR.Controls.Utils.Bind(this.textEditSelfBilledApprovalNo, dt, "SelfBilledApprovalNo");
            // Unlike the other fields, this comes from the GL master table, so okButton_Click and
            // others commit it separately through its own BindingManager.
            CYDETOR.Controls.Utils.Bind(lookUpEditControlAccNo, myCreditor.GLMastTable, "ParentAccNo");
            CYDETOR.Controls.Utils.Bind(lookUpEditReceiptWithholdingTaxCode, dt, "ReceiptWithholdingTaxCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditPaymentWithholdingTaxCode, dt, "PaymentWithholdingTaxCode");
            CYDETOR.Controls.Utils.Bind(this.checkEditCalcDiscountOnUnitPrice, dt, "CalcDiscountOnUnitPrice");
            CYDETOR.Controls.Utils.Bind(this.dateEditGSTStatusVerifiedDate, dt, "GSTStatusVerifiedDate");
            CYDETOR.Controls.Utils.Bind(this.checkEditInclusiveTax, dt, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(this.lookUpEditRoundingMethod, dt, "RoundingMethod");
            
            (new UDFUtil(myDBSetting)).SetupTabControl(tabControl1, "Creditor", dt);

            //--- Contact Grid
            this.gridControlContact.DataSource = myCreditor.ContactTable;
            // Grids show the live contact and branch tables, so adds and deletes on the entity
            // appear at once.
            this.gridControlBranch.DataSource = myCreditor.BranchTable;

            //undo
            this.myCreditorRecordUndo = new CYDETOR.Application.UndoManager(dt, true);
            // All three managers share one handler, which refreshes all three undo controls
            // together.
            this.myCreditorRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            // Sets the starting enabled state, because CanUndoChanged fires only on later changes.
            this.iUndo.Enabled = myCreditorRecordUndo.CanUndo;

            // Unlike the master manager, this one is created with false as its second argument.
            this.myBranchRecordUndo = new CYDETOR.Application.UndoManager(myCreditor.BranchTable, false);
            // AccNo is listed as an excluded field of this manager, as it is for the contact
            // manager below.
            this.myBranchRecordUndo.ExcludeFields.Add("AccNo");
            this.myBranchRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            this.undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;

            this.myContactRecordUndo = new CYDETOR.Application.UndoManager(myCreditor.ContactTable, false);
            this.myContactRecordUndo.ExcludeFields.Add("AccNo");
            this.myContactRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            this.undoContactButton.Enabled = myContactRecordUndo.CanUndo;

            // Script hook after binding; scripts can reach MasterTable and the panel through the
            // args.
            FormEventArgs fe = new FormEventArgs(
                myCreditor,
                this.panelControl1,
                this.tabControl1,
                myFormAction);

            myCreditor.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), fe.GetType() }, this, fe);
        }

        /// <summary>
        /// Applies licence and module switches to the form's controls. Example: ExpressEdition
        /// present gives showIndicator false. POSStock enabled with Purchase disabled also gives
        /// false, as does POSAccount enabled with AP disabled. When true, the group-company
        /// checkbox, price category and account group are shown.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            // The currency lookup is shown only when multi-currency is enabled.
            lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;

            bool showIndicator = !controller.ExpressEdition.Has &&
                                    (!controller.POSStock.Enable || controller.Purchase.Enable) &&
                                    (!controller.POSAccount.Enable || controller.AP.Enable);

            checkEditIsGroupCompany.Visible = showIndicator;

            labelPriceCategory.Visible = lookUpEditPriceCategory.Visible
                = labelAccountGroup.Visible = lookUpEditAccountGroup.Visible
                = showIndicator;


            // Purchase enabled shows the credit control button and hides the plain credit limit
            // field; disabled does the reverse, so only one of the two is visible.
            creditControlButton.Visible = controller.Purchase.Enable;

            this.labelCreditLimit.Visible = !controller.Purchase.Enable;
            this.textEditCreditLimit.Visible = !controller.Purchase.Enable;
        }

        /// <summary>
        /// Setup runs on Load rather than in the constructor, so failures can close an
        /// already-created form with Abort.
        /// </summary>
        private void FormCreditorEdit_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        /// <summary>
        /// Reloads every lookup list when the user returns after leaving the form, so records added
        /// elsewhere meanwhile appear. On a DataAccessException the flag stays set, so the next
        /// activation tries again.
        /// </summary>
        private void FormCreditorEdit_Activated(object sender, EventArgs e)
        {
            // this make sure the whole form activated only when the form is deactivated
            if (!myFormDeactivated)
                return;

            try
            {

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.Refresh(lookUpEditAreaCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                myCreditorControlLookupEdit.Refresh(lookUpEditControlAccNo.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.Refresh(this.lookUpEditCreditorType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(this.lookUpEditPriceCategory.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.Refresh(this.lookUpEditAccountGroup.Properties);
                this.myCreditorRoundingMethodLookupEdit.Refresh(this.lookUpEditRoundingMethod.Properties);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.Refresh(lookUpEditReceiptWithholdingTaxCode.Properties);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.Refresh(lookUpEditPaymentWithholdingTaxCode.Properties);

                this.myFormDeactivated = false;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the controls. Ctrl+Shift+&lt;key&gt;
        /// selects each tab whose caption starts with the key name and focuses its first tab-stop
        /// control; for example, Ctrl+Shift+G picks a tab captioned "General". If several tabs
        /// match, each is visited and the last one keeps focus.
        /// </summary>
        private void FormCreditorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (XtraTabPage page in tabControl1.TabPages)
                {
                    if (page.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != page)
                            tabControl1.SelectedTabPage = page;

                        // GetNextControl walks the tab order inside the page and skips controls
                        // with TabStop false until it finds a focusable one.
                        Control nextControl = page.GetNextControl(page, true);
                        while (!nextControl.TabStop)
                        {
                            nextControl = page.GetNextControl(nextControl, true);
                        }
                        nextControl.Focus();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // Alt+Insert generates an account code; F3 acts as the OK button, saving only if
                // OK is available.
                if (e.Alt && e.KeyCode == Keys.Insert)
                {
                    this.AutoGenerateCreditorCode();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F3)
                {
                    this.okButton.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs for every close. For New it first saves the after-save checkbox state. A close from
        /// the window frame in edit or New mode has DialogResult None, so it is cancelled and
        /// routed through cancelButton, which may ask to save. Closes started by the buttons carry
        /// a result, so they are not caught here again.
        /// </summary>
        private void FormCreditorEdit_Closing(object sender, CancelEventArgs e)
        {
            if (myFormAction == CreditorFormAction.New)
            {
                TelroNex.FormUtils.FormSettings formSetting = new TelroNex.FormUtils.FormSettings(this);
                formSetting.Add(this.checkEditAfterSave, "Checked");
                formSetting.Save("FormCreditorEdit.setting");
            }

            // cancelButton has DialogResult Cancel, so when its handler later calls Close this
            // test fails and the close goes ahead instead of looping.
            if (this.DialogResult == DialogResult.None && cancelButton.Visible == true)
            {
                cancelButton.PerformClick();
                e.Cancel = true;
                this.DialogResult = DialogResult.None;
            }

            // The OnFormClosed script runs only when the close is really going ahead.
            if (!e.Cancel)
            {
                FormClosedEventArgs fce = new FormClosedEventArgs(
                    this.myCreditor,
                    this.panelControl1,
                    this.tabControl1,
                    myFormAction);

                myCreditor.ScriptObject.RunMethod(
                    "OnFormClosed",
                    new Type[] { typeof(object), fce.GetType() },
                    this,
                    fce);
            }
        }

        /// <summary>
        /// When entering Desc2 on a New record with Desc2 empty, it copies the company name into
        /// the entity's Desc2 and tries to generate an account code from the control account and
        /// company name. An empty generated code leaves AccNo unchanged.
        /// </summary>
        private void textEditDesc2_Enter(object sender, EventArgs e)
        {
            string d2 = textEditDesc2.EditValue.ToString();
            if (d2.Length == 0 && myFormAction == CreditorFormAction.New)
            {
                myCreditor.Desc2 = textEditCompanyName.Text;

                try
                {
                    string accNo = AccountCodeHelper.Create(myDBSetting).GetNextCreditorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                    if (accNo.Length > 0)
                        myCreditor.AccNo = accNo;
                }
                catch (InvalidAutoCreditorCodeFormatException)
                {
                    // A code-format problem is shown as a message and is not treated as a failure;
                    // the user can still type the code.
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountCodeFormat));
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Keeps the bracketed account number in the title in step with the text box.
        /// </summary>
        private void textEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Sets currency editing from the selected control account. If the account has foreign
        /// transactions, its currency is forced and the lookup locked. If its currency is local,
        /// the lookup is unlocked. Any other currency is forced and locked. An empty selection
        /// unlocks it.
        /// </summary>
        private void lookUpEditControlAccNo_EditValueChanged(object sender, EventArgs e)
        {
            string controlAccount = lookUpEditControlAccNo.EditValue.ToString();
            if (controlAccount.Length > 0)
            {
                try
                {
                    string currencyCode = "";
                    bool hasForeignTransaction = false;
                    object firstForeignTransactionDate = DBNull.Value;

                    // Fills the currency code, the foreign-transaction flag and the first foreign
                    // transaction date by reference; the date is not used here.
                    CreditorDataAccess.Create(myDBSetting).GetControlAccountData(controlAccount, ref currencyCode, ref hasForeignTransaction, ref firstForeignTransactionDate);

                    if (hasForeignTransaction)
                    {
                        // must change
                        if (myCreditor.CurrencyCode != currencyCode)
                        {
                            myCreditor.ControlAccount = controlAccount;
                            myCreditor.CurrencyCode = currencyCode;
                            myCreditor.CreditorTable.Rows[0].EndEdit();
                        }

                        lookUpEditCurrencyCode.Enabled = false;
                    }
                    else if (currencyCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        lookUpEditCurrencyCode.Enabled = true;
                    }
                    else
                    {
                        // must change
                        if (myCreditor.CurrencyCode != currencyCode)
                        {
                            myCreditor.ControlAccount = controlAccount;
                            myCreditor.CurrencyCode = currencyCode;
                            myCreditor.CreditorTable.Rows[0].EndEdit();
                        }

                        lookUpEditCurrencyCode.Enabled = false;
                    }

                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            else
            {
                lookUpEditCurrencyCode.Enabled = true;
            }
        }

        /// <summary>
        /// Needs the credit-control access right, whose check may show its own message. Pending
        /// AccNo and control-account edits are committed first so the dialog works on current
        /// values.
        /// </summary>
        private void creditControlButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_EDIT_CREDIT_CONTROL", true))
                return;

            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            using (FormCreditorCreditControl dialog = new FormCreditorCreditControl(myFormAction, myCreditor, myDBSetting))
            {
                dialog.ShowDialog(this);
            }
        }

        #region save

        /// <summary>
        /// Checks in this order: company name present, account number present, control account
        /// chosen, account code format valid. The first failure shows a message, focuses the field
        /// and returns false.
        /// </summary>
        bool ValidateData()
        {
            if (textEditCompanyName.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterCompanyName));
                textEditCompanyName.Focus();
                return false;
            }
            if (textEditAccNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterAccountNumber));
                textEditAccNo.Focus();
                return false;
            }

            if (lookUpEditControlAccNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectControlAccount));
                lookUpEditControlAccNo.Focus();
                return false;
            }

            if (!AccountCodeHelper.IsValidAccountCode(textEditAccNo.Text))
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountNumber));
                textEditAccNo.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when no other creditor has the same normalized company name, or when the
        /// user confirms saving anyway. A data access error shows a message and returns false,
        /// which blocks the save.
        /// </summary>
        private bool CheckCompanyName()
        {
            try
            {
                string accNo = myCreditor.AccNo;
                // For a modified row the original AccNo is used, so a record whose AccNo is being
                // changed is not reported as a duplicate of itself.
                if (myCreditor.CreditorTable.Rows[0].RowState == DataRowState.Modified)
                {
                    accNo = myCreditor.CreditorTable.Rows[0]["AccNo", DataRowVersion.Original].ToString();
                }

                string companyName = textEditCompanyName.Text;

                foreach (DataRow row in CreditorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames().Rows)
                {
                    string existingCompanyName = row["CompanyName"].ToString();
                    // Names are compared after GetText, so "Ab-C 1" and "abc1" count as the same;
                    // rows with this creditor's AccNo are skipped.
                    if (this.GetText(companyName) == this.GetText(existingCompanyName) && row["AccNo"].ToString() != accNo)
                    {
                        return AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_CreditorNameExist, companyName));
                    }
                }

                return true;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Keeps only letters and digits, upper-cased, so punctuation, spaces and case do not
        /// affect the comparison. Example: "Ab-C 1." gives "ABC1"; an empty string gives "".
        /// </summary>
        private string GetText(string str)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (char.IsLetterOrDigit(str[i]))
                    sb.Append(char.ToUpper(str[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// okButton carries DialogResult OK from the designer, so each path that must keep the form
        /// open resets it to None. The order is validation, the duplicate-name check, committing
        /// pending edits and syncing the GL AccNo, then save. After saving come the grid notice,
        /// the optional aging reset and the default control account for New. Finally the form
        /// either loads a fresh creditor or closes.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (!CheckCompanyName())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            try
            {

                this.textEditAccNo.BindingManager.EndCurrentEdit();
                // The GL master row keeps its own AccNo; it is set to the typed account number
                // when the two differ.
                if (myCreditor.GLMastTable.Rows[0]["AccNo"].ToString() != textEditAccNo.Text)
                {
                    myCreditor.GLMastTable.Rows[0]["AccNo"] = textEditAccNo.Text;
                }

                this.lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                DataRow row = myCreditor.CreditorTable.Rows[0];
                // Reads values from before editing: the original version for a modified row,
                // otherwise the current one, as for a new row.
                string oriAccNo = row["AccNo", row.RowState == DataRowState.Modified ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                string oriAgingOn = row["AgingOn", row.RowState == DataRowState.Modified ? DataRowVersion.Original : DataRowVersion.Current].ToString();

                CreditorDataAccess da = CreditorDataAccess.Create(myDBSetting);
                da.SaveCreditor(myCreditor, myUserAuthentication.LoginUserID);

                // Passes the old AccNo so the creditor list can find and update the row even if
                // the account number changed.
                CreditorGrid.RecordUpdated(myDBSetting, oriAccNo, myCreditor.CreditorTable.Rows[0]);

                // 2007.09.27: 修改了帐龄 - 如果账龄有变，则需要问重新计算账龄日期
                if (oriAgingOn != myCreditor.AgingOn)
                {
                    // Asked only when AgingOn actually changed; declining keeps the new setting
                    // without recalculating.
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_AgingChanged_ResetAgingDate)))
                    {
                        da.ResetAgingDate(myCreditor.AccNo, myCreditor.AgingOn);
                    }
                }

                // The saved control account becomes the registry default that InitLookupEdits,
                // ProceedNewRecord and StartForm use to preselect the next new creditor.
                if (myFormAction == CreditorFormAction.New)
                {
                    DBRegistry regConn = DBRegistry.Create(myDBSetting);
                    TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID id = new CYDETOR.TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID();
                    id.NewValue = myCreditor.ControlAccount;
                    regConn.SetValue(id);
                }

                // All three must hold: the checkbox is ticked, the mode is New and the option
                // allows continuing.
                if (checkEditAfterSave.Checked && this.myFormAction == CreditorFormAction.New && myEditOption.ShowProceedNewCreditor)
                {
                    // Rebinds the form to a blank creditor; DialogResult None keeps the dialog
                    // open despite okButton's OK result.
                    this.ProceedNewRecord(da.NewCreditor());

                    this.DialogResult = DialogResult.None;
                }
                else
                {
                    this.Close();
                }
            }
            catch (DuplicateAccNoException)
            {
                this.DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_AccountCreatedInAccountMaintenance));
                textEditAccNo.Focus();
            }
            catch (DuplicateContactNameException ex)
            {
                this.DialogResult = DialogResult.None;
                tabControl1.SelectedTabPage = tabPageContact;
                gridControlContact.Focus();
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ContactNameConflict, ex.ContactName));
            }
            catch (DuplicateBranchCodeException ex)
            {
                this.DialogResult = DialogResult.None;
                tabControl1.SelectedTabPage = tabPageBranch;
                gridControlBranch.Focus();
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_BranchCodeConflict, ex.BranchCode));
            }
            catch (DBConcurrencyException)
            {
                // Another user saved this creditor meanwhile. It reloads the record to name who
                // changed it and when, or reports that it no longer exists.
                this.DialogResult = DialogResult.None;
                try
                {
                    CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(myCreditor.AccNo);
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.DocumentChanged, creditor.LastModifiedUserID, creditor.LastModified));
                }
                catch (CreditorRecordNotFoundException)
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CYDETOR.TelroNex.Document.DocumentStringId.DocumentNotExist));
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Commits pending AccNo and control-account edits, then checks all three undo managers.
        /// With changes it asks Yes/No/Cancel: Yes runs the OK handler, which may keep the form
        /// open if saving fails; No closes without saving; Cancel keeps the form open. Without
        /// changes it closes at once.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.textEditAccNo.BindingManager.EndCurrentEdit();
                this.lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                if (this.myCreditorRecordUndo.CanUndo ||
                    this.myBranchRecordUndo.CanUndo ||
                    this.myContactRecordUndo.CanUndo)
                {
                    // Brings the form forward first, since this can run from
                    // FormCreditorEdit_Closing.
                    this.Activate();
                    DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(this,
                        Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
                        Localizer.GetString(ARAPStringId.Code_Confirm),
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        okButton.PerformClick();
                    }
                    else if (result == DialogResult.No)
                    {
                        this.Close();
                    }
                    else
                    {
                        this.DialogResult = DialogResult.None; //cancel
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Needs the edit access right. It switches an open View form into Edit mode in place,
        /// makes Escape go to cancelButton, logs the switch and calls the OnSwitchToEditMode
        /// script.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_EDIT", true))
                return;

            this.myFormAction = CreditorFormAction.Edit;
            SwitchFormMode(0);
            SetWindowCaption();
            this.CancelButton = cancelButton;

            Activity.Log(myDBSetting, "C2", 0, 0, Localizer.GetString(CreditorString.EditedCreditor, myUserAuthentication.LoginUserID, myCreditor.AccNo.ToString()), string.Empty);

            if (myCreditor != null)
            {
                FormEventArgs fe = new FormEventArgs(
                    this.myCreditor,
                    this.panelControl1,
                    this.tabControl1,
                    this.myFormAction);

                myCreditor.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), fe.GetType() }, this, fe);
            }
        }

        /// <summary>
        /// closeButton has DialogResult Cancel, so Closing does not reroute this close through
        /// cancelButton.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Needs the delete right and a confirmation. On success the creditor list is told to drop
        /// the row, and the form closes with Abort so the caller can tell it from a normal close;
        /// errors leave the form open.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_DELETE", true))
                return;

            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteCreditor)))
                return;

            try
            {
                CreditorDataAccess.Create(myDBSetting).DeleteCreditor(myCreditor.AccNo);
                CreditorGrid.RecordDeleted(new string[] { myCreditor.AccNo });

                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Called after a save when "continue with new" is set. Old bindings must be cleared before
        /// rebinding, because WinForms throws if a property is bound twice. The default control
        /// account is then chosen as in InitLookupEdits, and focus moves to the control account on
        /// the General tab.
        /// </summary>
        private void ProceedNewRecord(CreditorEntity creditor)
        {
            this.myCreditor = creditor;

            ClearDataBinding(Controls);
            BindDataControls();

            DataTable dt = (DataTable)lookUpEditControlAccNo.Properties.DataSource;

            if (dt.Rows.Count == 1)
            {
                myCreditor.ControlAccount = dt.Rows[0]["AccNo"].ToString();
            }
            else
            {
                string receivableControlAccount = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                if (dt.Select("AccNo='" + receivableControlAccount + "'").Length > 0)
                {
                    myCreditor.ControlAccount = receivableControlAccount;
                }
            }

            tabControl1.SelectedTabPage = tabPageGeneral;
            this.lookUpEditControlAccNo.Focus();
        }

        /// <summary>
        /// Walks the whole control tree depth-first, removing bindings from every nested control,
        /// including those inside tab pages and group boxes.
        /// </summary>
        private void ClearDataBinding(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                ctrl.DataBindings.Clear();
                if (ctrl.Controls.Count > 0)
                {
                    ClearDataBinding(ctrl.Controls);
                }
            }
        }

        #region Branch buttons

        /// <summary>
        /// Reads BranchCode from the focused row; the buttons that call this are enabled only while
        /// a focused data row exists.
        /// </summary>
        private string GetSelectedBranchCode()
        {
            return gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle)["BranchCode"].ToString();
        }

        /// <summary>
        /// Pauses undo capture and adds a blank branch, then focuses the grid row with an empty
        /// BranchCode and opens the edit dialog. Cancel removes the blank row by deleting code "";
        /// OK records one undo state. Capture resumes either way.
        /// </summary>
        private void addBranchButton_Click(object sender, EventArgs e)
        {
            this.textEditAccNo.BindingManager.EndCurrentEdit();

            myBranchRecordUndo.PauseCapture();
            BranchEntity branch = myCreditor.NewBranch();
            // The new branch has no code yet, so the first row with an empty BranchCode is taken
            // to be it.
            for (int i = 0; i < gridViewBranch.RowCount; i++)
            {
                if (gridViewBranch.GetDataRow(i)["BranchCode"].ToString().Length == 0)
                {
                    gridViewBranch.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewBranch.SelectRow(gridViewBranch.FocusedRowHandle);
            using (FormBranchEdit dialog = new FormBranchEdit(myDBSetting, CreditorFormAction.New, branch))
            {
                if (dialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    myCreditor.DeleteBranch("");
                }
                else
                {
                    myBranchRecordUndo.SaveState();
                }
            }
            myBranchRecordUndo.ResumeCapture();
            gridControlBranch.Focus();
        }

        /// <summary>
        /// Deletes only after confirmation; focus returns to the grid either way.
        /// </summary>
        private void deleteBranchButton_Click(object sender, EventArgs e)
        {
            string branchCode = GetSelectedBranchCode();
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedBranch)))
            {
                myCreditor.DeleteBranch(branchCode);
            }
            gridControlBranch.Focus();
        }

        /// <summary>
        /// Opens the focused branch in View if the form is in View mode, otherwise in Edit; the
        /// dialog edits the entity's branch directly.
        /// </summary>
        private void editBranchButton_Click(object sender, EventArgs e)
        {
            string branchCode = GetSelectedBranchCode();
            BranchEntity branch = myCreditor.GetBranch(branchCode);

            using (FormBranchEdit dialog = new FormBranchEdit(myDBSetting, (myFormAction == CreditorFormAction.View ? myFormAction : CreditorFormAction.Edit), branch))
            {
                dialog.ShowDialog(this);
            }
            gridControlBranch.Focus();
        }

        /// <summary>
        /// Delete and edit are enabled only when the grid has rows and the focused handle maps to a
        /// real data row.
        /// </summary>
        private void gridViewBranch_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool rowExist = ((gridViewBranch.RowCount > 0) &&
                            (gridViewBranch.GetDataRow(gridViewBranch.FocusedRowHandle) != null));
            this.deleteBranchButton.Enabled = rowExist;
            this.editBranchButton.Enabled = rowExist;
        }

        /// <summary>
        /// Opens the branch only for a left-button double-click landing on a data row, not on
        /// headers or empty space.
        /// </summary>
        private void gridViewBranch_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDown.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridViewBranch).InRow)
                this.editBranchButton.PerformClick();
        }

        /// <summary>
        /// Wired on the grid control. In View mode only F12 acts, opening the branch read-only;
        /// otherwise Insert adds, Delete removes and F2 edits, each through the matching button so
        /// that button's rules apply.
        /// </summary>
        private void gridControlBranch_KeyDown(object sender, KeyEventArgs e)
        {
            if (myFormAction == CreditorFormAction.View)
            {
                if (e.KeyCode == Keys.F12)
                {
                    editBranchButton.PerformClick();
                }
            }
            else
            {
                if (e.KeyCode == Keys.Insert)
                {
                    addBranchButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    deleteBranchButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F2)
                {
                    editBranchButton.PerformClick();
                }
            }
        }


        #endregion

        #region Contact buttons

        /// <summary>
        /// Contacts are identified by Name, which is also the key DeleteContact and GetContact use.
        /// </summary>
        private string GetSelectedContactName()
        {
            return gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle)["Name"].ToString();
        }

        /// <summary>
        /// Same flow as adding a branch: pause capture, add a blank contact, focus its empty-Name
        /// row, open the dialog, then either remove the blank row (Cancel) or save one undo state.
        /// </summary>
        private void addContactButton_Click(object sender, EventArgs e)
        {
            this.textEditAccNo.BindingManager.EndCurrentEdit();

            myContactRecordUndo.PauseCapture();
            ContactEntity contact = myCreditor.NewContact();
            for (int i = 0; i < gridViewContact.RowCount; i++)
            {
                if (gridViewContact.GetDataRow(i)["Name"].ToString().Length == 0)
                {
                    gridViewContact.FocusedRowHandle = i;
                    break;
                }
            }
            gridViewContact.SelectRow(gridViewContact.FocusedRowHandle);
            using (FormContactEdit dialog = new FormContactEdit(myDBSetting, CreditorFormAction.New, contact))
            {
                if (dialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    // Deleting by empty name removes the blank contact added above.
                    myCreditor.DeleteContact("");
                }
                else
                {
                    myContactRecordUndo.SaveState();
                }
            }
            myContactRecordUndo.ResumeCapture();
            gridControlContact.Focus();
        }

        /// <summary>
        /// Deletes the focused contact after confirmation.
        /// </summary>
        private void deleteContactButton_Click(object sender, EventArgs e)
        {
            string contactName = GetSelectedContactName();
            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteSelectedContact)))
            {
                myCreditor.DeleteContact(contactName);
            }
            gridControlContact.Focus();
        }

        /// <summary>
        /// View mode opens the contact read-only; otherwise it opens in Edit.
        /// </summary>
        private void editContactButton_Click(object sender, EventArgs e)
        {
            string contactName = GetSelectedContactName();
            ContactEntity contact = myCreditor.GetContact(contactName);

            using (FormContactEdit dialog = new FormContactEdit(myDBSetting, (myFormAction == CreditorFormAction.View ? myFormAction : CreditorFormAction.Edit), contact))
            {
                dialog.ShowDialog(this);
            }
            gridControlContact.Focus();
        }

        /// <summary>
        /// Keeps delete and edit disabled when no contact row is focused, since
        /// GetSelectedContactName needs one.
        /// </summary>
        private void gridViewContact_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool rowExist = ((gridViewContact.RowCount > 0) &&
                            (gridViewContact.GetDataRow(gridViewContact.FocusedRowHandle) != null));
            this.deleteContactButton.Enabled = rowExist;
            this.editContactButton.Enabled = rowExist;
        }

        /// <summary>
        /// Left-button double-click on a contact row opens it.
        /// </summary>
        private void gridViewContact_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDown.IsLeftMouseDown)
                return;

            if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridViewContact).InRow)
                this.editContactButton.PerformClick();
        }

        /// <summary>
        /// Wired on the contact grid view rather than the grid control; the keys match the branch
        /// grid: F12 in View, otherwise Insert, Delete and F2.
        /// </summary>
        private void gridControlContact_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.myFormAction == CreditorFormAction.View)
            {
                if (e.KeyCode == Keys.F12)
                {
                    editContactButton.PerformClick();
                }
            }
            else
            {
                if (e.KeyCode == Keys.Insert)
                {
                    addContactButton.PerformClick();
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    deleteContactButton.PerformClick();
                }
                else if (e.KeyCode == Keys.F2)
                {
                    editContactButton.PerformClick();
                }
            }
        }


        #endregion

        /// <summary>
        /// Commits pending edits, then puts the entity's whole DataSet on the clipboard; paste and
        /// drop accept that DataSet type.
        /// </summary>
        private void iCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
            TelroNex.WinForms.ClipboardHelper.SetDataObject(myCreditor.Data);
        }

        /// <summary>
        /// Imports a DataSet from the clipboard. Branch and contact capture is paused so the import
        /// is saved as one state in each manager. Nothing happens if the clipboard holds no
        /// DataSet.
        /// </summary>
        private void iPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            IDataObject objData = Clipboard.GetDataObject();
            if (objData.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)objData.GetData(typeof(DataSet));

                myBranchRecordUndo.PauseCapture();
                myContactRecordUndo.PauseCapture();

                myCreditor.ImportData(data);
                myBranchRecordUndo.SaveState();
                myContactRecordUndo.SaveState();
                myBranchRecordUndo.ResumeCapture();
                myContactRecordUndo.ResumeCapture();
            }
        }

        /// <summary>
        /// Recomputed each time the Edit menu opens: paste is enabled only outside View mode and
        /// only when the clipboard DataSet passes CanImport.
        /// </summary>
        private void editMenu_Popup(object sender, EventArgs e)
        {
            bool canPaste = false;
            if (myFormAction != CreditorFormAction.View)
            {
                IDataObject objData = Clipboard.GetDataObject();
                if (objData.GetDataPresent(typeof(DataSet)))
                {
                    DataSet data = (DataSet)objData.GetData(typeof(DataSet));
                    canPaste = myCreditor.CanImport(data);
                }
            }
            iPaste.Enabled = canPaste;
        }

        /// <summary>
        /// Undoes master-table changes only; branch and contact undo have their own buttons.
        /// Ignored in View mode.
        /// </summary>
        private void iUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myFormAction == CreditorFormAction.View)
                return;

            myCreditorRecordUndo.Undo();
            return;
        }

        /// <summary>
        /// Shared by all three undo managers; it refreshes every undo control whichever manager
        /// fired.
        /// </summary>
        private void UndoManager_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndo.Enabled = myCreditorRecordUndo.CanUndo;
            this.undoContactButton.Enabled = myContactRecordUndo.CanUndo;
            this.undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;
        }

        /// <summary>
        /// Batches the grid repaint around the undo, which can change many contact rows at once.
        /// </summary>
        private void undoContactButton_Click(object sender, EventArgs e)
        {
            if (myFormAction == CreditorFormAction.View)
                return;

            gridViewContact.BeginUpdate();
            myContactRecordUndo.Undo();
            gridViewContact.EndUpdate();
        }

        /// <summary>
        /// Same as the contact undo, for the branch table.
        /// </summary>
        private void undoBranchButton_Click(object sender, EventArgs e)
        {
            if (myFormAction == CreditorFormAction.View)
                return;

            gridViewBranch.BeginUpdate();
            myBranchRecordUndo.Undo();
            gridViewBranch.EndUpdate();
        }

        /// <summary>
        /// A left press on the header panel commits pending edits and starts a copy drag of the
        /// entity's DataSet, which another creditor form can accept.
        /// </summary>
        private void panelControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            this.textEditAccNo.BindingManager.EndCurrentEdit();
            this.lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
            this.DoDragDrop(myCreditor.Data, DragDropEffects.Copy);
        }

        /// <summary>
        /// Accepts a drop only outside View mode, only for a DataSet that CanImport allows, and
        /// never for this form's own DataSet, which is compared by reference.
        /// </summary>
        private void FormCreditorEdit_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (myFormAction != CreditorFormAction.View && e.Data.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)e.Data.GetData(typeof(DataSet));
                if (this.myCreditor.Data != data && myCreditor.CanImport(data))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Imports the dropped DataSet as one undo state for branches and contacts, like paste;
        /// DragEnter has already filtered out unacceptable data.
        /// </summary>
        private void FormCreditorEdit_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DataSet)))
            {
                DataSet data = (DataSet)e.Data.GetData(typeof(DataSet));

                myBranchRecordUndo.PauseCapture();
                myContactRecordUndo.PauseCapture();

                myCreditor.ImportData(data);
                myBranchRecordUndo.SaveState();
                myContactRecordUndo.SaveState();
                myBranchRecordUndo.ResumeCapture();
                myContactRecordUndo.ResumeCapture();
            }
        }

        #region Auto generate code
        /// <summary>
        /// The account-number field's button generates the next code.
        /// </summary>
        private void textEditAccNo_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            this.AutoGenerateCreditorCode();
        }

        /// <summary>
        /// Asks AccountCodeHelper for the next code from the control account and company name text;
        /// an empty result keeps the current AccNo. Ignored in View mode.
        /// </summary>
        private void AutoGenerateCreditorCode()
        {
            if (myFormAction == CreditorFormAction.View)
                return;

            try
            {
                string accNo = AccountCodeHelper.Create(myDBSetting).GetNextCreditorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                if (accNo.Length > 0)
                    myCreditor.AccNo = accNo;
            }
            catch (InvalidAutoCreditorCodeFormatException)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountCodeFormat));
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Overload using default options; the attribute marks it as an entry point for reusing a
        /// form instance.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting)
        {
            StartForm(action, creditor, dbSetting, new FormCreditorEditOption());
        }
        
        /// <summary>
        /// Rebinds an existing form instance to another creditor and mode without rebuilding the
        /// lookups. It clears and rebinds data, resets the visibility that depends on the mode,
        /// picks the default control account for New, selects the General tab, runs
        /// OnFormInitialize and logs the view. Any failure aborts and closes the form as in
        /// InitForm.
        /// </summary>
        [StartThreadForm()]
        public void StartForm(CreditorFormAction action, CreditorEntity creditor, DBSetting dbSetting, FormCreditorEditOption editOption)
        {
            // Resets the previous session's result so the form does not close at once with a stale
            // one.
            this.DialogResult = DialogResult.None;

            this.myFormAction = action;
            this.myCreditor = creditor;
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;

            try
            {
                ClearDataBinding(Controls);
                BindDataControls();

                bool showAfterSave = (myFormAction == CreditorFormAction.New && myEditOption.ShowProceedNewCreditor);
                checkEditAfterSave.Visible = showAfterSave;
                // Created time is shown for existing records only.
                labelCreatedTime.Visible = labelCreatedTimeLabel.Visible = (myFormAction != CreditorFormAction.New);

                // Called for both modes so a form reused after View is made writable again.
                SwitchFormMode(myFormAction == CreditorFormAction.View ? 1 : 0);

                SetWindowCaption();
                this.CancelButton = (myFormAction == CreditorFormAction.View ? closeButton : cancelButton);

                if (myFormAction == CreditorFormAction.New)
                {
                    // Reloads saved settings for New, including the last after-save checkbox
                    // state.
                    TelroNex.FormUtils.FormSettings.Load("FormCreditorEdit.setting", this, false);
                }

                if (myFormAction == CreditorFormAction.New)
                {
                    // The control-account default follows the same rule as InitLookupEdits: the
                    // only account, otherwise the registry default if listed.
                    DataTable dt = (DataTable)lookUpEditControlAccNo.Properties.DataSource;

                    if (dt.Rows.Count == 1)
                    {
                        myCreditor.ControlAccount = dt.Rows[0]["AccNo"].ToString();
                    }
                    else
                    {
                        string receivableControlAccount = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.DefaultAccount.CreditorControlAccountID());
                        if (dt.Select("AccNo='" + receivableControlAccount + "'").Length > 0)
                        {
                            myCreditor.ControlAccount = receivableControlAccount;
                        }
                    }
                }

                tabControl1.SelectedTabPage = tabPageGeneral;

                if (myCreditor != null)
                {
                    FormInitializeEventArgs fie =
                        new FormInitializeEventArgs(
                            myCreditor,
                            this.panelControl1,
                            this.tabControl1,
                            myFormAction);

                    myCreditor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), fie.GetType() }, this, fie);
                }

                // Logs with the dbSetting passed in, which is now also myDBSetting.
                LogActivity(dbSetting, creditor);
            }
            catch (Exception error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
        }

        /// <summary>
        /// Marks that the user left, so the next Activated refreshes lookups.
        /// </summary>
        private void FormCreditorEdit_Deactivate(object sender, EventArgs e)
        {
            this.myFormDeactivated = true;
        }

        /// <summary>
        /// Builds the contact-info text from a registry template, falling back to a built-in one
        /// when empty. For each grid row with IncludeInContactInfo set, it fills the placeholders
        /// and adds one line. [Phone] and [Fax] use the direct phone and fax columns. Example with
        /// the default template: a contact named N with DirectPhone P and EmailAddress E gives
        /// "Contact: N, Tel: P, Email: E".
        /// </summary>
        private void contactInfoButton_Click(object sender, EventArgs e)
        {
            try
            {
                string format = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.ContactInfoFormat());
                if (format.Length == 0)
                    format = "Contact: [Name], Tel: [Phone], Email: [Email]";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Goes through rows in grid view order, so the grid's current sorting sets the
                // line order.
                for (int i = 0; i < gridViewContact.RowCount; i++)
                {
                    DataRow row = gridViewContact.GetDataRow(i);
                    if (CYDETOR.Data.Convert.TextToBoolean(row["IncludeInContactInfo"]))
                    {
                        string info = format;
                        info = info.Replace("[Name]", row["Name"].ToString());
                        info = info.Replace("[Department]", row["Department"].ToString());
                        info = info.Replace("[Title]", row["Title"].ToString());
                        info = info.Replace("[MobilePhone]", row["MobilePhone"].ToString());
                        info = info.Replace("[Phone]", row["DirectPhone"].ToString());
                        info = info.Replace("[Fax]", row["DirectFax"].ToString());
                        info = info.Replace("[Email]", row["EmailAddress"].ToString());
                        info = info.Replace("[IM]", row["IMAddress"].ToString());
                        sb.Append(info);
                        sb.Append(Environment.NewLine);
                    }
                }
                // Replaces the whole memo text; it writes through the control, so the bound
                // ContactInfo column picks it up when the binding commits.
                this.memoEditContactInfo.Text = sb.ToString();
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// For New records only: after the company name is validated, it looks for an existing
        /// creditor with the same normalized name and offers to open it. It stops at the first
        /// match whatever the answer.
        /// </summary>
        private void textEditCompanyName_Validated(object sender, EventArgs e)
        {
            if (this.textEditCompanyName.Text.Length > 0 && myFormAction == CreditorFormAction.New)
            {
                string newCompanyName = textEditCompanyName.Text;
                
                foreach (DataRow row in CreditorDataAccess.Create(this.myDBSetting).GetAccNoAndCompanyNames().Rows)
                {
                    string existingCompanyName = row["CompanyName"].ToString();
                    if (this.GetText(newCompanyName) == this.GetText(existingCompanyName))
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_CreditorNameExist_OpenRecord, newCompanyName)))
                        {
                            // Opens the existing creditor in its own edit window; this form stays
                            // open.
                            FormCreditorCmd.EditDocument(this.myDBSetting, row["AccNo"].ToString());
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick another creditor and imports its data into the current record. A null
        /// result means the search dialog was cancelled. Unlike paste, branch and contact undo
        /// capture is not paused here.
        /// </summary>
        private void barButtonItemCopyFromOtherCreditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            string accNo = FormFindCreditor.ShowFindCreditorDialog(this.myDBSetting);
            if (accNo != null)
            {
                try
                {
                    var creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(accNo);
                    this.myCreditor.ImportData(creditor.Data);
                }
                catch (Exception ex)
                {
                    // Errors are shown with no owner window.
                    AppMessage.ShowErrorMessage(null, ex.Message);
                }
            }
        }

        /// <summary>
        /// Needs the right to create creditors. It commits pending edits and copies this creditor's
        /// data into a fresh entity from NewCreditor. A separate FormCreditorEdit in New mode is
        /// opened for it through ThreadForm, and this form is left unchanged.
        /// </summary>
        private void barButtonItemCopyToNewCreditor_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_NEW", true))
                return;

            this.textEditAccNo.BindingManager.EndCurrentEdit();
            this.lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            try
            {
                CreditorEntity newCreditor = CreditorDataAccess.Create(myDBSetting).NewCreditor();
                newCreditor.ImportData(this.myCreditor.Data);

                new CYDETOR.Application.ThreadForm(typeof(FormCreditorEdit).AssemblyQualifiedName, CreditorFormAction.New, newCreditor, myDBSetting).Show();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
            }
        }

        /// <summary>
        /// Copy-from-another-creditor would overwrite the record, so it is disabled in View mode
        /// when the submenu opens.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barButtonItemCopyFromOtherCreditor.Enabled = this.myFormAction != CreditorFormAction.View;
        }

        /// <summary>
        /// Empty input passes. Any other text is checked by running the markup/discount parser on a
        /// zero amount. An AppException sets the error text and cancels validation so focus stays
        /// in the field.
        /// </summary>
        private void textEditDetailDiscount_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpress.XtraEditors.TextEdit edit = sender as DevExpress.XtraEditors.TextEdit;
            string value = string.Empty;
            object o = edit.EditValue;
            if (o != null) value = o.ToString();

            if (value.Length == 0) return;
            try
            {
                CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0.00m, value);
            }
            catch (AppException ex)
            {
                edit.ErrorText = ex.Message;
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Unregisters the module listener added in InitForm so the shared controller stops calling
        /// this form after disposal, then disposes the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myModuleDelegate != null)
                    LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout: creates the controls, places them on the header panel and five
        /// tab pages, and wires the event handlers named in this file. The check editors store
        /// "T"/"F", and KeyPreview and AllowDrop let the form handle shortcuts and drops; radio
        /// items added here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreditorEdit));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textEditEmailAddress = new DevExpress.XtraEditors.TextEdit();
            this.textEditFax2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditFax1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditAreaCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditAddress4 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAddress1 = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditNatureOfBusiness = new DevExpress.XtraEditors.TextEdit();
            this.textEditAttention = new DevExpress.XtraEditors.TextEdit();
            this.textEditRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.creditControlButton = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.radioGroupAgingOn = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupStatementType = new DevExpress.XtraEditors.RadioGroup();
            this.label16 = new System.Windows.Forms.Label();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTaxType = new System.Windows.Forms.Label();
            this.labelPriceCategory = new System.Windows.Forms.Label();
            this.textEditCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.textEditDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditAccNo = new DevExpress.XtraEditors.ButtonEdit();
            this.lookUpEditControlAccNo = new DevExpress.XtraEditors.LookUpEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditIsActive = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.labelCreditLimit = new System.Windows.Forms.Label();
            this.textEditPostCode = new DevExpress.XtraEditors.TextEdit();
            this.label27 = new System.Windows.Forms.Label();
            this.textEditWebURL = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEditCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.tabPageContact = new DevExpress.XtraTab.XtraTabPage();
            this.contactInfoButton = new DevExpress.XtraEditors.SimpleButton();
            this.label18 = new System.Windows.Forms.Label();
            this.memoEditContactInfo = new DevExpress.XtraEditors.MemoEdit();
            this.undoContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label24 = new System.Windows.Forms.Label();
            this.editContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.addContactButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlContact = new DevExpress.XtraGrid.GridControl();
            this.gridViewContact = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIncludeInContactInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.tabPageBranch = new DevExpress.XtraTab.XtraTabPage();
            this.undoBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.label26 = new System.Windows.Forms.Label();
            this.editBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.addBranchButton = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlBranch = new DevExpress.XtraGrid.GridControl();
            this.gridViewBranch = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPurchaseAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPageOthers = new DevExpress.XtraTab.XtraTabPage();
            this.lookUpEditRoundingMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblRoundingMethod = new System.Windows.Forms.Label();
            this.dateEditExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.textEditExemptNo = new DevExpress.XtraEditors.TextEdit();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lookUpEditPaymentWithholdingTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label28 = new System.Windows.Forms.Label();
            this.lookUpEditReceiptWithholdingTaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSelfBilledApprovalNo = new System.Windows.Forms.Label();
            this.textEditSelfBilledApprovalNo = new DevExpress.XtraEditors.TextEdit();
            this.textEditDetailDiscount = new DevExpress.XtraEditors.TextEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.checkEditInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.dateEditGSTStatusVerifiedDate = new DevExpress.XtraEditors.DateEdit();
            this.label17 = new System.Windows.Forms.Label();
            this.textEditDiscountPercent = new DevExpress.XtraEditors.TextEdit();
            this.label23 = new System.Windows.Forms.Label();
            this.textEditTaxRegisterNo = new DevExpress.XtraEditors.TextEdit();
            this.label30 = new System.Windows.Forms.Label();
            this.checkEditCalcDiscountOnUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditPriceCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.label31 = new System.Windows.Forms.Label();
            this.labelAccountGroup = new System.Windows.Forms.Label();
            this.lookUpEditAccountGroup = new DevExpress.XtraEditors.LookUpEdit();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.richTextBoxNote = new CYDETOR.Controls.MemoEdit();
            this.editButton = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.labelCreatedTime = new System.Windows.Forms.Label();
            this.labelCreatedTimeLabel = new System.Windows.Forms.Label();
            this.lookUpEditCreditorType = new DevExpress.XtraEditors.LookUpEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.editMenu = new DevExpress.XtraBars.BarSubItem();
            this.iUndo = new DevExpress.XtraBars.BarButtonItem();
            this.iCopy = new DevExpress.XtraBars.BarButtonItem();
            this.iPaste = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyFromOtherCreditor = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCopyToNewCreditor = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNatureOfBusiness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).BeginInit();
            this.tabPageContact.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContactInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.tabPageBranch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).BeginInit();
            this.tabPageOthers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRoundingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExemptNo.Properties)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPaymentWithholdingTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReceiptWithholdingTaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSelfBilledApprovalNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxRegisterNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalcDiscountOnUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccountGroup.Properties)).BeginInit();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textEditEmailAddress
            // 
            resources.ApplyResources(this.textEditEmailAddress, "textEditEmailAddress");
            this.textEditEmailAddress.Name = "textEditEmailAddress";
            this.textEditEmailAddress.Properties.MaxLength = 80;
            // 
            // textEditFax2
            // 
            resources.ApplyResources(this.textEditFax2, "textEditFax2");
            this.textEditFax2.Name = "textEditFax2";
            this.textEditFax2.Properties.MaxLength = 25;
            // 
            // textEditFax1
            // 
            resources.ApplyResources(this.textEditFax1, "textEditFax1");
            this.textEditFax1.Name = "textEditFax1";
            this.textEditFax1.Properties.MaxLength = 25;
            // 
            // textEditPhone2
            // 
            resources.ApplyResources(this.textEditPhone2, "textEditPhone2");
            this.textEditPhone2.Name = "textEditPhone2";
            this.textEditPhone2.Properties.MaxLength = 25;
            // 
            // textEditPhone1
            // 
            resources.ApplyResources(this.textEditPhone1, "textEditPhone1");
            this.textEditPhone1.Name = "textEditPhone1";
            this.textEditPhone1.Properties.MaxLength = 25;
            // 
            // lookUpEditAreaCode
            // 
            resources.ApplyResources(this.lookUpEditAreaCode, "lookUpEditAreaCode");
            this.lookUpEditAreaCode.Name = "lookUpEditAreaCode";
            this.lookUpEditAreaCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAreaCode.Properties.Buttons"))))});
            this.lookUpEditAreaCode.Properties.NullText = resources.GetString("lookUpEditAreaCode.Properties.NullText");
            // 
            // textEditAddress4
            // 
            resources.ApplyResources(this.textEditAddress4, "textEditAddress4");
            this.textEditAddress4.Name = "textEditAddress4";
            this.textEditAddress4.Properties.MaxLength = 40;
            // 
            // textEditAddress3
            // 
            resources.ApplyResources(this.textEditAddress3, "textEditAddress3");
            this.textEditAddress3.Name = "textEditAddress3";
            this.textEditAddress3.Properties.MaxLength = 40;
            // 
            // textEditAddress2
            // 
            resources.ApplyResources(this.textEditAddress2, "textEditAddress2");
            this.textEditAddress2.Name = "textEditAddress2";
            this.textEditAddress2.Properties.MaxLength = 40;
            // 
            // textEditAddress1
            // 
            resources.ApplyResources(this.textEditAddress1, "textEditAddress1");
            this.textEditAddress1.Name = "textEditAddress1";
            this.textEditAddress1.Properties.MaxLength = 40;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            // 
            // lookUpEditAgent
            // 
            resources.ApplyResources(this.lookUpEditAgent, "lookUpEditAgent");
            this.lookUpEditAgent.Name = "lookUpEditAgent";
            this.lookUpEditAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgent.Properties.Buttons"))))});
            this.lookUpEditAgent.Properties.NullText = resources.GetString("lookUpEditAgent.Properties.NullText");
            // 
            // textEditNatureOfBusiness
            // 
            resources.ApplyResources(this.textEditNatureOfBusiness, "textEditNatureOfBusiness");
            this.textEditNatureOfBusiness.Name = "textEditNatureOfBusiness";
            this.textEditNatureOfBusiness.Properties.MaxLength = 40;
            // 
            // textEditAttention
            // 
            resources.ApplyResources(this.textEditAttention, "textEditAttention");
            this.textEditAttention.Name = "textEditAttention";
            this.textEditAttention.Properties.MaxLength = 40;
            // 
            // textEditRegisterNo
            // 
            resources.ApplyResources(this.textEditRegisterNo, "textEditRegisterNo");
            this.textEditRegisterNo.Name = "textEditRegisterNo";
            this.textEditRegisterNo.Properties.MaxLength = 12;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // creditControlButton
            // 
            resources.ApplyResources(this.creditControlButton, "creditControlButton");
            this.creditControlButton.Name = "creditControlButton";
            this.creditControlButton.Click += new System.EventHandler(this.creditControlButton_Click);
            // 
            // lookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
            this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
            this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
            this.lookUpEditDisplayTerm.Properties.NullText = resources.GetString("lookUpEditDisplayTerm.Properties.NullText");
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // radioGroupAgingOn
            // 
            resources.ApplyResources(this.radioGroupAgingOn, "radioGroupAgingOn");
            this.radioGroupAgingOn.Name = "radioGroupAgingOn";
            this.radioGroupAgingOn.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupAgingOn.Properties.Appearance.BackColor")));
            this.radioGroupAgingOn.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupAgingOn.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupAgingOn.Properties.Items"), resources.GetString("radioGroupAgingOn.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupAgingOn.Properties.Items2"), resources.GetString("radioGroupAgingOn.Properties.Items3"))});
            // 
            // radioGroupStatementType
            // 
            resources.ApplyResources(this.radioGroupStatementType, "radioGroupStatementType");
            this.radioGroupStatementType.Name = "radioGroupStatementType";
            this.radioGroupStatementType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupStatementType.Properties.Appearance.BackColor")));
            this.radioGroupStatementType.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupStatementType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupStatementType.Properties.Items"), resources.GetString("radioGroupStatementType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupStatementType.Properties.Items2"), resources.GetString("radioGroupStatementType.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radioGroupStatementType.Properties.Items4"), resources.GetString("radioGroupStatementType.Properties.Items5"))});
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // labelTaxType
            // 
            resources.ApplyResources(this.labelTaxType, "labelTaxType");
            this.labelTaxType.Name = "labelTaxType";
            // 
            // labelPriceCategory
            // 
            resources.ApplyResources(this.labelPriceCategory, "labelPriceCategory");
            this.labelPriceCategory.Name = "labelPriceCategory";
            // 
            // textEditCompanyName
            // 
            resources.ApplyResources(this.textEditCompanyName, "textEditCompanyName");
            this.textEditCompanyName.Name = "textEditCompanyName";
            this.textEditCompanyName.Properties.MaxLength = 80;
            this.textEditCompanyName.Validated += new System.EventHandler(this.textEditCompanyName_Validated);
            // 
            // textEditDesc2
            // 
            resources.ApplyResources(this.textEditDesc2, "textEditDesc2");
            this.textEditDesc2.Name = "textEditDesc2";
            this.textEditDesc2.Properties.MaxLength = 80;
            this.textEditDesc2.Enter += new System.EventHandler(this.textEditDesc2_Enter);
            // 
            // textEditAccNo
            // 
            resources.ApplyResources(this.textEditAccNo, "textEditAccNo");
            this.textEditAccNo.Name = "textEditAccNo";
            this.textEditAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("textEditAccNo.Properties.Buttons"))), resources.GetString("textEditAccNo.Properties.Buttons1"), ((int)(resources.GetObject("textEditAccNo.Properties.Buttons2"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons3"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons4"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("textEditAccNo.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("textEditAccNo.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("textEditAccNo.Properties.Buttons8"), resources.GetObject("textEditAccNo.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("textEditAccNo.Properties.Buttons10"))), ((bool)(resources.GetObject("textEditAccNo.Properties.Buttons11"))))});
            this.textEditAccNo.Properties.MaxLength = 12;
            this.textEditAccNo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditAccNo_ButtonClick);
            // 
            // lookUpEditControlAccNo
            // 
            resources.ApplyResources(this.lookUpEditControlAccNo, "lookUpEditControlAccNo");
            this.lookUpEditControlAccNo.Name = "lookUpEditControlAccNo";
            this.lookUpEditControlAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditControlAccNo.Properties.Buttons"))))});
            this.lookUpEditControlAccNo.Properties.NullText = resources.GetString("lookUpEditControlAccNo.Properties.NullText");
            this.lookUpEditControlAccNo.EditValueChanged += new System.EventHandler(this.lookUpEditControlAccNo_EditValueChanged);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // checkEditIsActive
            // 
            resources.ApplyResources(this.checkEditIsActive, "checkEditIsActive");
            this.checkEditIsActive.Name = "checkEditIsActive";
            this.checkEditIsActive.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsActive.Properties.Appearance.BackColor")));
            this.checkEditIsActive.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsActive.Properties.Caption = resources.GetString("checkEditIsActive.Properties.Caption");
            this.checkEditIsActive.Properties.ValueChecked = "T";
            this.checkEditIsActive.Properties.ValueUnchecked = "F";
            // 
            // checkEditIsGroupCompany
            // 
            resources.ApplyResources(this.checkEditIsGroupCompany, "checkEditIsGroupCompany");
            this.checkEditIsGroupCompany.Name = "checkEditIsGroupCompany";
            this.checkEditIsGroupCompany.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditIsGroupCompany.Properties.Appearance.BackColor")));
            this.checkEditIsGroupCompany.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditIsGroupCompany.Properties.Caption = resources.GetString("checkEditIsGroupCompany.Properties.Caption");
            this.checkEditIsGroupCompany.Properties.ValueChecked = "T";
            this.checkEditIsGroupCompany.Properties.ValueUnchecked = "F";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageGeneral;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageGeneral,
            this.tabPageContact,
            this.tabPageBranch,
            this.tabPageOthers,
            this.tabPageNote});
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.labelCreditLimit);
            this.tabPageGeneral.Controls.Add(this.textEditPostCode);
            this.tabPageGeneral.Controls.Add(this.label27);
            this.tabPageGeneral.Controls.Add(this.textEditWebURL);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.textEditEmailAddress);
            this.tabPageGeneral.Controls.Add(this.textEditFax2);
            this.tabPageGeneral.Controls.Add(this.textEditFax1);
            this.tabPageGeneral.Controls.Add(this.textEditPhone2);
            this.tabPageGeneral.Controls.Add(this.textEditPhone1);
            this.tabPageGeneral.Controls.Add(this.lookUpEditAreaCode);
            this.tabPageGeneral.Controls.Add(this.textEditAddress4);
            this.tabPageGeneral.Controls.Add(this.textEditAddress3);
            this.tabPageGeneral.Controls.Add(this.textEditAddress2);
            this.tabPageGeneral.Controls.Add(this.textEditAddress1);
            this.tabPageGeneral.Controls.Add(this.label9);
            this.tabPageGeneral.Controls.Add(this.label8);
            this.tabPageGeneral.Controls.Add(this.label7);
            this.tabPageGeneral.Controls.Add(this.label6);
            this.tabPageGeneral.Controls.Add(this.label4);
            this.tabPageGeneral.Controls.Add(this.lookUpEditCurrencyCode);
            this.tabPageGeneral.Controls.Add(this.lookUpEditAgent);
            this.tabPageGeneral.Controls.Add(this.textEditNatureOfBusiness);
            this.tabPageGeneral.Controls.Add(this.textEditAttention);
            this.tabPageGeneral.Controls.Add(this.label15);
            this.tabPageGeneral.Controls.Add(this.label14);
            this.tabPageGeneral.Controls.Add(this.label13);
            this.tabPageGeneral.Controls.Add(this.label12);
            this.tabPageGeneral.Controls.Add(this.creditControlButton);
            this.tabPageGeneral.Controls.Add(this.lookUpEditDisplayTerm);
            this.tabPageGeneral.Controls.Add(this.label22);
            this.tabPageGeneral.Controls.Add(this.label21);
            this.tabPageGeneral.Controls.Add(this.radioGroupAgingOn);
            this.tabPageGeneral.Controls.Add(this.radioGroupStatementType);
            this.tabPageGeneral.Controls.Add(this.label16);
            this.tabPageGeneral.Controls.Add(this.groupBox1);
            this.tabPageGeneral.Controls.Add(this.textEditCreditLimit);
            this.tabPageGeneral.Name = "tabPageGeneral";
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            // 
            // labelCreditLimit
            // 
            resources.ApplyResources(this.labelCreditLimit, "labelCreditLimit");
            this.labelCreditLimit.Name = "labelCreditLimit";
            // 
            // textEditPostCode
            // 
            resources.ApplyResources(this.textEditPostCode, "textEditPostCode");
            this.textEditPostCode.Name = "textEditPostCode";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textEditWebURL
            // 
            resources.ApplyResources(this.textEditWebURL, "textEditWebURL");
            this.textEditWebURL.Name = "textEditWebURL";
            this.textEditWebURL.Properties.MaxLength = 80;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textEditCreditLimit
            // 
            resources.ApplyResources(this.textEditCreditLimit, "textEditCreditLimit");
            this.textEditCreditLimit.Name = "textEditCreditLimit";
            // 
            // tabPageContact
            // 
            this.tabPageContact.Controls.Add(this.contactInfoButton);
            this.tabPageContact.Controls.Add(this.label18);
            this.tabPageContact.Controls.Add(this.memoEditContactInfo);
            this.tabPageContact.Controls.Add(this.undoContactButton);
            this.tabPageContact.Controls.Add(this.label24);
            this.tabPageContact.Controls.Add(this.editContactButton);
            this.tabPageContact.Controls.Add(this.deleteContactButton);
            this.tabPageContact.Controls.Add(this.addContactButton);
            this.tabPageContact.Controls.Add(this.gridControlContact);
            this.tabPageContact.Name = "tabPageContact";
            resources.ApplyResources(this.tabPageContact, "tabPageContact");
            // 
            // contactInfoButton
            // 
            resources.ApplyResources(this.contactInfoButton, "contactInfoButton");
            this.contactInfoButton.Name = "contactInfoButton";
            this.contactInfoButton.Click += new System.EventHandler(this.contactInfoButton_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // memoEditContactInfo
            // 
            resources.ApplyResources(this.memoEditContactInfo, "memoEditContactInfo");
            this.memoEditContactInfo.Name = "memoEditContactInfo";
            this.memoEditContactInfo.UseOptimizedRendering = true;
            // 
            // undoContactButton
            // 
            resources.ApplyResources(this.undoContactButton, "undoContactButton");
            this.undoContactButton.ImageIndex = 3;
            this.undoContactButton.ImageList = this.imageList1;
            this.undoContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.undoContactButton.Name = "undoContactButton";
            this.undoContactButton.Click += new System.EventHandler(this.undoContactButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // editContactButton
            // 
            resources.ApplyResources(this.editContactButton, "editContactButton");
            this.editContactButton.ImageIndex = 2;
            this.editContactButton.ImageList = this.imageList1;
            this.editContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.editContactButton.Name = "editContactButton";
            this.editContactButton.Click += new System.EventHandler(this.editContactButton_Click);
            // 
            // deleteContactButton
            // 
            resources.ApplyResources(this.deleteContactButton, "deleteContactButton");
            this.deleteContactButton.ImageIndex = 1;
            this.deleteContactButton.ImageList = this.imageList1;
            this.deleteContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.deleteContactButton.Name = "deleteContactButton";
            this.deleteContactButton.Click += new System.EventHandler(this.deleteContactButton_Click);
            // 
            // addContactButton
            // 
            resources.ApplyResources(this.addContactButton, "addContactButton");
            this.addContactButton.ImageIndex = 0;
            this.addContactButton.ImageList = this.imageList1;
            this.addContactButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addContactButton.Name = "addContactButton";
            this.addContactButton.Click += new System.EventHandler(this.addContactButton_Click);
            // 
            // gridControlContact
            // 
            resources.ApplyResources(this.gridControlContact, "gridControlContact");
            this.gridControlContact.MainView = this.gridViewContact;
            this.gridControlContact.Name = "gridControlContact";
            this.gridControlContact.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControlContact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewContact});
            // 
            // gridViewContact
            // 
            this.gridViewContact.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDepartment,
            this.gridColumnDirectFax,
            this.gridColumnDirectPhone,
            this.gridColumnEmailAddress,
            this.gridColumnIMAddress,
            this.gridColumnMobilePhone,
            this.gridColumnName,
            this.gridColumnTitle,
            this.gridColumnIncludeInContactInfo});
            this.gridViewContact.GridControl = this.gridControlContact;
            this.gridViewContact.Name = "gridViewContact";
            this.gridViewContact.OptionsBehavior.Editable = false;
            this.gridViewContact.OptionsCustomization.AllowFilter = false;
            this.gridViewContact.OptionsView.ShowGroupPanel = false;
            this.gridViewContact.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewContact_FocusedRowChanged);
            this.gridViewContact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlContact_KeyDown);
            this.gridViewContact.DoubleClick += new System.EventHandler(this.gridViewContact_DoubleClick);
            // 
            // gridColumnDepartment
            // 
            resources.ApplyResources(this.gridColumnDepartment, "gridColumnDepartment");
            this.gridColumnDepartment.FieldName = "Department";
            this.gridColumnDepartment.Name = "gridColumnDepartment";
            // 
            // gridColumnDirectFax
            // 
            resources.ApplyResources(this.gridColumnDirectFax, "gridColumnDirectFax");
            this.gridColumnDirectFax.FieldName = "DirectFax";
            this.gridColumnDirectFax.Name = "gridColumnDirectFax";
            // 
            // gridColumnDirectPhone
            // 
            resources.ApplyResources(this.gridColumnDirectPhone, "gridColumnDirectPhone");
            this.gridColumnDirectPhone.FieldName = "DirectPhone";
            this.gridColumnDirectPhone.Name = "gridColumnDirectPhone";
            // 
            // gridColumnEmailAddress
            // 
            resources.ApplyResources(this.gridColumnEmailAddress, "gridColumnEmailAddress");
            this.gridColumnEmailAddress.FieldName = "EmailAddress";
            this.gridColumnEmailAddress.Name = "gridColumnEmailAddress";
            // 
            // gridColumnIMAddress
            // 
            resources.ApplyResources(this.gridColumnIMAddress, "gridColumnIMAddress");
            this.gridColumnIMAddress.FieldName = "IMAddress";
            this.gridColumnIMAddress.Name = "gridColumnIMAddress";
            // 
            // gridColumnMobilePhone
            // 
            resources.ApplyResources(this.gridColumnMobilePhone, "gridColumnMobilePhone");
            this.gridColumnMobilePhone.FieldName = "MobilePhone";
            this.gridColumnMobilePhone.Name = "gridColumnMobilePhone";
            // 
            // gridColumnName
            // 
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            // 
            // gridColumnTitle
            // 
            resources.ApplyResources(this.gridColumnTitle, "gridColumnTitle");
            this.gridColumnTitle.FieldName = "Title";
            this.gridColumnTitle.Name = "gridColumnTitle";
            // 
            // gridColumnIncludeInContactInfo
            // 
            resources.ApplyResources(this.gridColumnIncludeInContactInfo, "gridColumnIncludeInContactInfo");
            this.gridColumnIncludeInContactInfo.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnIncludeInContactInfo.FieldName = "IncludeInContactInfo";
            this.gridColumnIncludeInContactInfo.Name = "gridColumnIncludeInContactInfo";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // tabPageBranch
            // 
            this.tabPageBranch.Controls.Add(this.undoBranchButton);
            this.tabPageBranch.Controls.Add(this.label26);
            this.tabPageBranch.Controls.Add(this.editBranchButton);
            this.tabPageBranch.Controls.Add(this.deleteBranchButton);
            this.tabPageBranch.Controls.Add(this.addBranchButton);
            this.tabPageBranch.Controls.Add(this.gridControlBranch);
            this.tabPageBranch.Name = "tabPageBranch";
            resources.ApplyResources(this.tabPageBranch, "tabPageBranch");
            // 
            // undoBranchButton
            // 
            resources.ApplyResources(this.undoBranchButton, "undoBranchButton");
            this.undoBranchButton.ImageIndex = 3;
            this.undoBranchButton.ImageList = this.imageList1;
            this.undoBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.undoBranchButton.Name = "undoBranchButton";
            this.undoBranchButton.Click += new System.EventHandler(this.undoBranchButton_Click);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // editBranchButton
            // 
            resources.ApplyResources(this.editBranchButton, "editBranchButton");
            this.editBranchButton.ImageIndex = 2;
            this.editBranchButton.ImageList = this.imageList1;
            this.editBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.editBranchButton.Name = "editBranchButton";
            this.editBranchButton.Click += new System.EventHandler(this.editBranchButton_Click);
            // 
            // deleteBranchButton
            // 
            resources.ApplyResources(this.deleteBranchButton, "deleteBranchButton");
            this.deleteBranchButton.ImageIndex = 1;
            this.deleteBranchButton.ImageList = this.imageList1;
            this.deleteBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.deleteBranchButton.Name = "deleteBranchButton";
            this.deleteBranchButton.Click += new System.EventHandler(this.deleteBranchButton_Click);
            // 
            // addBranchButton
            // 
            resources.ApplyResources(this.addBranchButton, "addBranchButton");
            this.addBranchButton.ImageIndex = 0;
            this.addBranchButton.ImageList = this.imageList1;
            this.addBranchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.addBranchButton.Name = "addBranchButton";
            this.addBranchButton.Click += new System.EventHandler(this.addBranchButton_Click);
            // 
            // gridControlBranch
            // 
            resources.ApplyResources(this.gridControlBranch, "gridControlBranch");
            this.gridControlBranch.MainView = this.gridViewBranch;
            this.gridControlBranch.Name = "gridControlBranch";
            this.gridControlBranch.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditBoolean});
            this.gridControlBranch.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBranch});
            this.gridControlBranch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlBranch_KeyDown);
            // 
            // gridViewBranch
            // 
            this.gridViewBranch.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnBranchCode,
            this.gridColumnBranchName,
            this.gridColumnContact,
            this.gridColumnPhone1,
            this.gridColumnPhone2,
            this.gridColumnFax1,
            this.gridColumnFax2,
            this.gridColumnPurchaseAgent,
            this.gridColumnAreaCode,
            this.gridColumnIsActive,
            this.gridColumnAddress1,
            this.gridColumnAddress2,
            this.gridColumnAddress3,
            this.gridColumnAddress4});
            this.gridViewBranch.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewBranch.GridControl = this.gridControlBranch;
            this.gridViewBranch.Name = "gridViewBranch";
            this.gridViewBranch.OptionsBehavior.Editable = false;
            this.gridViewBranch.OptionsCustomization.AllowFilter = false;
            this.gridViewBranch.OptionsView.ShowGroupPanel = false;
            this.gridViewBranch.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewBranch_FocusedRowChanged);
            this.gridViewBranch.DoubleClick += new System.EventHandler(this.gridViewBranch_DoubleClick);
            // 
            // gridColumnBranchCode
            // 
            resources.ApplyResources(this.gridColumnBranchCode, "gridColumnBranchCode");
            this.gridColumnBranchCode.FieldName = "BranchCode";
            this.gridColumnBranchCode.Name = "gridColumnBranchCode";
            // 
            // gridColumnBranchName
            // 
            resources.ApplyResources(this.gridColumnBranchName, "gridColumnBranchName");
            this.gridColumnBranchName.FieldName = "BranchName";
            this.gridColumnBranchName.Name = "gridColumnBranchName";
            // 
            // gridColumnContact
            // 
            resources.ApplyResources(this.gridColumnContact, "gridColumnContact");
            this.gridColumnContact.FieldName = "Contact";
            this.gridColumnContact.Name = "gridColumnContact";
            // 
            // gridColumnPhone1
            // 
            resources.ApplyResources(this.gridColumnPhone1, "gridColumnPhone1");
            this.gridColumnPhone1.FieldName = "Phone1";
            this.gridColumnPhone1.Name = "gridColumnPhone1";
            // 
            // gridColumnPhone2
            // 
            resources.ApplyResources(this.gridColumnPhone2, "gridColumnPhone2");
            this.gridColumnPhone2.FieldName = "Phone2";
            this.gridColumnPhone2.Name = "gridColumnPhone2";
            // 
            // gridColumnFax1
            // 
            resources.ApplyResources(this.gridColumnFax1, "gridColumnFax1");
            this.gridColumnFax1.FieldName = "Fax1";
            this.gridColumnFax1.Name = "gridColumnFax1";
            // 
            // gridColumnFax2
            // 
            resources.ApplyResources(this.gridColumnFax2, "gridColumnFax2");
            this.gridColumnFax2.FieldName = "Fax2";
            this.gridColumnFax2.Name = "gridColumnFax2";
            // 
            // gridColumnPurchaseAgent
            // 
            resources.ApplyResources(this.gridColumnPurchaseAgent, "gridColumnPurchaseAgent");
            this.gridColumnPurchaseAgent.FieldName = "PurchaseAgent";
            this.gridColumnPurchaseAgent.Name = "gridColumnPurchaseAgent";
            // 
            // gridColumnAreaCode
            // 
            resources.ApplyResources(this.gridColumnAreaCode, "gridColumnAreaCode");
            this.gridColumnAreaCode.FieldName = "AreaCode";
            this.gridColumnAreaCode.Name = "gridColumnAreaCode";
            // 
            // gridColumnIsActive
            // 
            resources.ApplyResources(this.gridColumnIsActive, "gridColumnIsActive");
            this.gridColumnIsActive.ColumnEdit = this.repositoryItemCheckEditBoolean;
            this.gridColumnIsActive.FieldName = "IsActive";
            this.gridColumnIsActive.Name = "gridColumnIsActive";
            // 
            // repositoryItemCheckEditBoolean
            // 
            resources.ApplyResources(this.repositoryItemCheckEditBoolean, "repositoryItemCheckEditBoolean");
            this.repositoryItemCheckEditBoolean.Name = "repositoryItemCheckEditBoolean";
            this.repositoryItemCheckEditBoolean.ValueChecked = "T";
            this.repositoryItemCheckEditBoolean.ValueUnchecked = "F";
            // 
            // gridColumnAddress1
            // 
            resources.ApplyResources(this.gridColumnAddress1, "gridColumnAddress1");
            this.gridColumnAddress1.FieldName = "Address1";
            this.gridColumnAddress1.Name = "gridColumnAddress1";
            // 
            // gridColumnAddress2
            // 
            resources.ApplyResources(this.gridColumnAddress2, "gridColumnAddress2");
            this.gridColumnAddress2.FieldName = "Address2";
            this.gridColumnAddress2.Name = "gridColumnAddress2";
            // 
            // gridColumnAddress3
            // 
            resources.ApplyResources(this.gridColumnAddress3, "gridColumnAddress3");
            this.gridColumnAddress3.FieldName = "Address3";
            this.gridColumnAddress3.Name = "gridColumnAddress3";
            // 
            // gridColumnAddress4
            // 
            resources.ApplyResources(this.gridColumnAddress4, "gridColumnAddress4");
            this.gridColumnAddress4.FieldName = "Address4";
            this.gridColumnAddress4.Name = "gridColumnAddress4";
            // 
            // tabPageOthers
            // 
            this.tabPageOthers.Controls.Add(this.lookUpEditRoundingMethod);
            this.tabPageOthers.Controls.Add(this.lblRoundingMethod);
            this.tabPageOthers.Controls.Add(this.dateEditExpiryDate);
            this.tabPageOthers.Controls.Add(this.textEditExemptNo);
            this.tabPageOthers.Controls.Add(this.label20);
            this.tabPageOthers.Controls.Add(this.label19);
            this.tabPageOthers.Controls.Add(this.groupBox4);
            this.tabPageOthers.Controls.Add(this.externalLinkBox1);
            this.tabPageOthers.Name = "tabPageOthers";
            resources.ApplyResources(this.tabPageOthers, "tabPageOthers");
            // 
            // lookUpEditRoundingMethod
            // 
            resources.ApplyResources(this.lookUpEditRoundingMethod, "lookUpEditRoundingMethod");
            this.lookUpEditRoundingMethod.Name = "lookUpEditRoundingMethod";
            this.lookUpEditRoundingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditRoundingMethod.Properties.Buttons"))))});
            // 
            // lblRoundingMethod
            // 
            resources.ApplyResources(this.lblRoundingMethod, "lblRoundingMethod");
            this.lblRoundingMethod.Name = "lblRoundingMethod";
            // 
            // dateEditExpiryDate
            // 
            resources.ApplyResources(this.dateEditExpiryDate, "dateEditExpiryDate");
            this.dateEditExpiryDate.Name = "dateEditExpiryDate";
            this.dateEditExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.Buttons"))))});
            this.dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditExpiryDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // textEditExemptNo
            // 
            resources.ApplyResources(this.textEditExemptNo, "textEditExemptNo");
            this.textEditExemptNo.Name = "textEditExemptNo";
            this.textEditExemptNo.Properties.MaxLength = 60;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.lookUpEditPaymentWithholdingTaxCode);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.lookUpEditReceiptWithholdingTaxCode);
            this.groupBox4.Controls.Add(this.lblSelfBilledApprovalNo);
            this.groupBox4.Controls.Add(this.textEditSelfBilledApprovalNo);
            this.groupBox4.Controls.Add(this.textEditDetailDiscount);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.checkEditInclusiveTax);
            this.groupBox4.Controls.Add(this.dateEditGSTStatusVerifiedDate);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.textEditDiscountPercent);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.textEditTaxRegisterNo);
            this.groupBox4.Controls.Add(this.label30);
            this.groupBox4.Controls.Add(this.checkEditCalcDiscountOnUnitPrice);
            this.groupBox4.Controls.Add(this.lookUpEditPriceCategory);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.labelAccountGroup);
            this.groupBox4.Controls.Add(this.lookUpEditTaxType);
            this.groupBox4.Controls.Add(this.lookUpEditAccountGroup);
            this.groupBox4.Controls.Add(this.labelTaxType);
            this.groupBox4.Controls.Add(this.labelPriceCategory);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // lookUpEditPaymentWithholdingTaxCode
            // 
            resources.ApplyResources(this.lookUpEditPaymentWithholdingTaxCode, "lookUpEditPaymentWithholdingTaxCode");
            this.lookUpEditPaymentWithholdingTaxCode.Name = "lookUpEditPaymentWithholdingTaxCode";
            this.lookUpEditPaymentWithholdingTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPaymentWithholdingTaxCode.Properties.Buttons"))))});
            this.lookUpEditPaymentWithholdingTaxCode.Properties.NullText = resources.GetString("lookUpEditPaymentWithholdingTaxCode.Properties.NullText");
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // lookUpEditReceiptWithholdingTaxCode
            // 
            resources.ApplyResources(this.lookUpEditReceiptWithholdingTaxCode, "lookUpEditReceiptWithholdingTaxCode");
            this.lookUpEditReceiptWithholdingTaxCode.Name = "lookUpEditReceiptWithholdingTaxCode";
            this.lookUpEditReceiptWithholdingTaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditReceiptWithholdingTaxCode.Properties.Buttons"))))});
            this.lookUpEditReceiptWithholdingTaxCode.Properties.NullText = resources.GetString("lookUpEditReceiptWithholdingTaxCode.Properties.NullText");
            // 
            // lblSelfBilledApprovalNo
            // 
            resources.ApplyResources(this.lblSelfBilledApprovalNo, "lblSelfBilledApprovalNo");
            this.lblSelfBilledApprovalNo.Name = "lblSelfBilledApprovalNo";
            // 
            // textEditSelfBilledApprovalNo
            // 
            resources.ApplyResources(this.textEditSelfBilledApprovalNo, "textEditSelfBilledApprovalNo");
            this.textEditSelfBilledApprovalNo.Name = "textEditSelfBilledApprovalNo";
            // 
            // textEditDetailDiscount
            // 
            resources.ApplyResources(this.textEditDetailDiscount, "textEditDetailDiscount");
            this.textEditDetailDiscount.Name = "textEditDetailDiscount";
            this.textEditDetailDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.textEditDetailDiscount_Validating);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // checkEditInclusiveTax
            // 
            resources.ApplyResources(this.checkEditInclusiveTax, "checkEditInclusiveTax");
            this.checkEditInclusiveTax.Name = "checkEditInclusiveTax";
            this.checkEditInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditInclusiveTax.Properties.Appearance.BackColor")));
            this.checkEditInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditInclusiveTax.Properties.Caption = resources.GetString("checkEditInclusiveTax.Properties.Caption");
            this.checkEditInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditInclusiveTax.Properties.ValueChecked = "T";
            this.checkEditInclusiveTax.Properties.ValueUnchecked = "F";
            // 
            // dateEditGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.dateEditGSTStatusVerifiedDate, "dateEditGSTStatusVerifiedDate");
            this.dateEditGSTStatusVerifiedDate.Name = "dateEditGSTStatusVerifiedDate";
            this.dateEditGSTStatusVerifiedDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditGSTStatusVerifiedDate.Properties.Buttons"))))});
            this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // textEditDiscountPercent
            // 
            resources.ApplyResources(this.textEditDiscountPercent, "textEditDiscountPercent");
            this.textEditDiscountPercent.Name = "textEditDiscountPercent";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // textEditTaxRegisterNo
            // 
            resources.ApplyResources(this.textEditTaxRegisterNo, "textEditTaxRegisterNo");
            this.textEditTaxRegisterNo.Name = "textEditTaxRegisterNo";
            this.textEditTaxRegisterNo.Properties.MaxLength = 20;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // checkEditCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.checkEditCalcDiscountOnUnitPrice, "checkEditCalcDiscountOnUnitPrice");
            this.checkEditCalcDiscountOnUnitPrice.Name = "checkEditCalcDiscountOnUnitPrice";
            this.checkEditCalcDiscountOnUnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditCalcDiscountOnUnitPrice.Properties.Appearance.BackColor")));
            this.checkEditCalcDiscountOnUnitPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditCalcDiscountOnUnitPrice.Properties.Caption = resources.GetString("checkEditCalcDiscountOnUnitPrice.Properties.Caption");
            this.checkEditCalcDiscountOnUnitPrice.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.checkEditCalcDiscountOnUnitPrice.Properties.ValueChecked = "T";
            this.checkEditCalcDiscountOnUnitPrice.Properties.ValueUnchecked = "F";
            // 
            // lookUpEditPriceCategory
            // 
            resources.ApplyResources(this.lookUpEditPriceCategory, "lookUpEditPriceCategory");
            this.lookUpEditPriceCategory.Name = "lookUpEditPriceCategory";
            this.lookUpEditPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPriceCategory.Properties.Buttons"))))});
            this.lookUpEditPriceCategory.Properties.NullText = resources.GetString("lookUpEditPriceCategory.Properties.NullText");
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // labelAccountGroup
            // 
            resources.ApplyResources(this.labelAccountGroup, "labelAccountGroup");
            this.labelAccountGroup.Name = "labelAccountGroup";
            // 
            // lookUpEditAccountGroup
            // 
            resources.ApplyResources(this.lookUpEditAccountGroup, "lookUpEditAccountGroup");
            this.lookUpEditAccountGroup.Name = "lookUpEditAccountGroup";
            this.lookUpEditAccountGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAccountGroup.Properties.Buttons"))))});
            this.lookUpEditAccountGroup.Properties.NullText = resources.GetString("lookUpEditAccountGroup.Properties.NullText");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.richTextBoxNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // richTextBoxNote
            // 
            resources.ApplyResources(this.richTextBoxNote, "richTextBoxNote");
            this.richTextBoxNote.Name = "richTextBoxNote";
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // checkEditAfterSave
            // 
            resources.ApplyResources(this.checkEditAfterSave, "checkEditAfterSave");
            this.checkEditAfterSave.Name = "checkEditAfterSave";
            this.checkEditAfterSave.Properties.Caption = resources.GetString("checkEditAfterSave.Properties.Caption");
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // labelCreatedTime
            // 
            resources.ApplyResources(this.labelCreatedTime, "labelCreatedTime");
            this.labelCreatedTime.Name = "labelCreatedTime";
            // 
            // labelCreatedTimeLabel
            // 
            resources.ApplyResources(this.labelCreatedTimeLabel, "labelCreatedTimeLabel");
            this.labelCreatedTimeLabel.Name = "labelCreatedTimeLabel";
            // 
            // lookUpEditCreditorType
            // 
            resources.ApplyResources(this.lookUpEditCreditorType, "lookUpEditCreditorType");
            this.lookUpEditCreditorType.Name = "lookUpEditCreditorType";
            this.lookUpEditCreditorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCreditorType.Properties.Buttons"))))});
            this.lookUpEditCreditorType.Properties.NullText = resources.GetString("lookUpEditCreditorType.Properties.NullText");
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.editMenu,
            this.iUndo,
            this.iCopy,
            this.iPaste,
            this.barSubItem1,
            this.barButtonItemCopyFromOtherCreditor,
            this.barButtonItemCopyToNewCreditor});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.editMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // editMenu
            // 
            resources.ApplyResources(this.editMenu, "editMenu");
            this.editMenu.Id = 0;
            this.editMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndo),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaste)});
            this.editMenu.Name = "editMenu";
            this.editMenu.Popup += new System.EventHandler(this.editMenu_Popup);
            // 
            // iUndo
            // 
            resources.ApplyResources(this.iUndo, "iUndo");
            this.iUndo.Id = 1;
            this.iUndo.Name = "iUndo";
            this.iUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndo_ItemClick);
            // 
            // iCopy
            // 
            resources.ApplyResources(this.iCopy, "iCopy");
            this.iCopy.Id = 2;
            this.iCopy.Name = "iCopy";
            this.iCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCopy_ItemClick);
            // 
            // iPaste
            // 
            resources.ApplyResources(this.iPaste, "iPaste");
            this.iPaste.Id = 3;
            this.iPaste.Name = "iPaste";
            this.iPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPaste_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 4;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFromOtherCreditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyToNewCreditor)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barButtonItemCopyFromOtherCreditor
            // 
            resources.ApplyResources(this.barButtonItemCopyFromOtherCreditor, "barButtonItemCopyFromOtherCreditor");
            this.barButtonItemCopyFromOtherCreditor.Id = 5;
            this.barButtonItemCopyFromOtherCreditor.Name = "barButtonItemCopyFromOtherCreditor";
            this.barButtonItemCopyFromOtherCreditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherCreditor_ItemClick);
            // 
            // barButtonItemCopyToNewCreditor
            // 
            resources.ApplyResources(this.barButtonItemCopyToNewCreditor, "barButtonItemCopyToNewCreditor");
            this.barButtonItemCopyToNewCreditor.Id = 6;
            this.barButtonItemCopyToNewCreditor.Name = "barButtonItemCopyToNewCreditor";
            this.barButtonItemCopyToNewCreditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyToNewCreditor_ItemClick);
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
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelCreatedTime);
            this.panelControl1.Controls.Add(this.labelCreatedTimeLabel);
            this.panelControl1.Controls.Add(this.lookUpEditCreditorType);
            this.panelControl1.Controls.Add(this.label11);
            this.panelControl1.Controls.Add(this.checkEditAfterSave);
            this.panelControl1.Controls.Add(this.closeButton);
            this.panelControl1.Controls.Add(this.deleteButton);
            this.panelControl1.Controls.Add(this.editButton);
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Controls.Add(this.checkEditIsActive);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.okButton);
            this.panelControl1.Controls.Add(this.lookUpEditControlAccNo);
            this.panelControl1.Controls.Add(this.textEditAccNo);
            this.panelControl1.Controls.Add(this.textEditDesc2);
            this.panelControl1.Controls.Add(this.textEditCompanyName);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.checkEditIsGroupCompany);
            this.panelControl1.Controls.Add(this.textEditRegisterNo);
            this.panelControl1.Controls.Add(this.label10);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelControl1_MouseDown);
            // 
            // FormCreditorEdit
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCreditorEdit";
            this.Activated += new System.EventHandler(this.FormCreditorEdit_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCreditorEdit_Closing);
            this.Deactivate += new System.EventHandler(this.FormCreditorEdit_Deactivate);
            this.Load += new System.EventHandler(this.FormCreditorEdit_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormCreditorEdit_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormCreditorEdit_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCreditorEdit_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEditEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAddress1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNatureOfBusiness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWebURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditLimit.Properties)).EndInit();
            this.tabPageContact.ResumeLayout(false);
            this.tabPageContact.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditContactInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewContact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.tabPageBranch.ResumeLayout(false);
            this.tabPageBranch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditBoolean)).EndInit();
            this.tabPageOthers.ResumeLayout(false);
            this.tabPageOthers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRoundingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExemptNo.Properties)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPaymentWithholdingTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditReceiptWithholdingTaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSelfBilledApprovalNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditGSTStatusVerifiedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTaxRegisterNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCalcDiscountOnUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAccountGroup.Properties)).EndInit();
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAfterSave.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region provide a way to get the DocKey
        /// <summary>
        /// Argument passed to the creditor script hooks, giving the script the header panel, the
        /// tab control, the master table, the connection and the window mode of the form that
        /// raised it.
        /// </summary>
        public class FormEventArgs
        {
            /// <summary>
            /// Values are captured at construction; the properties below read the creditor at
            /// access time.
            /// </summary>
            private CreditorEntity myCreditor;
            private DevExpress.XtraEditors.PanelControl myHeaderPanel;
            private DevExpress.XtraTab.XtraTabControl myTabControl;
            private CreditorFormAction myAction;
            public FormEventArgs(
                CreditorEntity doc,
                DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraTab.XtraTabControl tabControl,
                CreditorFormAction action)
            {
                myCreditor = doc;
                myHeaderPanel = headerPanel;
                myTabControl = tabControl;
                myAction = action;
            }

            /// <summary>
            /// Taken from the creditor entity rather than from the form.
            /// </summary>
            public DBSetting DBSetting
            {
                get
                {
                    return myCreditor.DBSetting;
                }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get
                {
                    return myHeaderPanel;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myTabControl;
                }
            }

            /// <summary>
            /// The same CreditorTable the form's controls are bound to, so script changes show in
            /// the bound controls.
            /// </summary>
            public System.Data.DataTable MasterTable
            {
                get
                {
                    return myCreditor.CreditorTable;
                }
            }

            /// <summary>
            /// New maps to New and Edit to Edit; View, and any other action, maps to View.
            /// </summary>
            public CYDETOR.TelroNex.Document.EditWindowMode EditWindowMode
            {
                get
                {
                    if (myAction == CreditorFormAction.New)
                    {
                        return CYDETOR.TelroNex.Document.EditWindowMode.New;
                    }
                    else if (myAction == CreditorFormAction.Edit)
                    {
                        return CYDETOR.TelroNex.Document.EditWindowMode.Edit;
                    }
                    else
                    {
                        return CYDETOR.TelroNex.Document.EditWindowMode.View;
                    }
                }
            }
        }

        /// <summary>
        /// Separate type for OnFormInitialize; RunMethod is given fie.GetType(), so the script's
        /// parameter type must match this class.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {

            public FormInitializeEventArgs(
                CreditorEntity doc,
                DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraTab.XtraTabControl tabControl,
                CreditorFormAction action)
                : base(doc, headerPanel, tabControl, action)
            {
            }
        }

        /// <summary>
        /// Separate type for the OnFormClosed hook, passed the same way.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(
                CreditorEntity doc,
                DevExpress.XtraEditors.PanelControl headerPanel,
                DevExpress.XtraTab.XtraTabControl tabControl,
                CreditorFormAction action)
                : base(doc, headerPanel, tabControl, action)
            {
            }
        }
        #endregion
    }
}
