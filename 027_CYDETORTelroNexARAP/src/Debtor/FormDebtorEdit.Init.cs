/*
 * Holds the debtor maintenance form's control fields, its construction and its startup. The
 * constructor checks its arguments, caches the settings, user and script objects, builds the
 * designer controls and fills the two radio groups with coded items. It then logs that the debtor
 * was opened. InitForm prepares account-code editing, grid layouts, lookups, data binding and
 * number formats, and then adapts the form to the action (New, Edit or View): caption, module
 * features and a script hook. SwitchFormMode flips buttons and read-only state between viewing and
 * editing. myFormAction, myDebtor and myDBSetting are set once in the constructor and are read by
 * every later step.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	/// <summary>
	/// Summary description for FormDebtorEdit.
	/// </summary>
	public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnTitle;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnContact;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnEmailAddress;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDepartment;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnIMAddress;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnMobilePhone;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirectPhone;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirectFax;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnContactInfo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhone2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnFax2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBranchCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnBranchName;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAreaCode;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSalesAgent;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsActive;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnAddress4;
		private DevExpress.XtraGrid.GridControl gridControlBranch;
		private DevExpress.XtraGrid.GridControl gridControlContact;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewBranch;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewContact;
		private DevExpress.XtraEditors.SimpleButton undoBranchButton;
		private DevExpress.XtraEditors.SimpleButton addBranchButton;
		private DevExpress.XtraEditors.SimpleButton editBranchButton;
		private DevExpress.XtraEditors.SimpleButton deleteBranchButton;
		private DevExpress.XtraEditors.SimpleButton addContactButton;
		private DevExpress.XtraEditors.SimpleButton editContactButton;
		private DevExpress.XtraEditors.SimpleButton deleteContactButton;
		private DevExpress.XtraEditors.SimpleButton undoContactButton;
		private DevExpress.XtraEditors.SimpleButton contactInfoButton;
		private DevExpress.XtraEditors.SimpleButton creditControlButton;
		private DevExpress.XtraEditors.SimpleButton setIdenticalButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.SimpleButton editButton;
		private DevExpress.XtraEditors.SimpleButton deleteButton;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.ButtonEdit textEditAccNo;
		private DevExpress.XtraEditors.TextEdit textEditCompanyName;
		private DevExpress.XtraEditors.TextEdit textEditDesc2;
		private DevExpress.XtraEditors.TextEdit textEditAddress1;
		private DevExpress.XtraEditors.TextEdit textEditAddress2;
		private DevExpress.XtraEditors.TextEdit textEditAddress3;
		private DevExpress.XtraEditors.TextEdit textEditAddress4;
		private DevExpress.XtraEditors.TextEdit textEditDeliverAddr1;
		private DevExpress.XtraEditors.TextEdit textEditDeliverAddr2;
		private DevExpress.XtraEditors.TextEdit textEditDeliverAddr3;
		private DevExpress.XtraEditors.TextEdit textEditDeliverAddr4;
		private DevExpress.XtraEditors.TextEdit textEditDiscountPercent;
		private DevExpress.XtraEditors.TextEdit textEditPhone1;
		private DevExpress.XtraEditors.TextEdit textEditPhone2;
		private DevExpress.XtraEditors.TextEdit textEditFax1;
		private DevExpress.XtraEditors.TextEdit textEditFax2;
		private DevExpress.XtraEditors.TextEdit textEditWebURL;
		private DevExpress.XtraEditors.TextEdit textEditRegisterNo;
		private DevExpress.XtraEditors.TextEdit textEditTaxRegisterNo;
		private DevExpress.XtraEditors.TextEdit textEditEmailAddress;
		private DevExpress.XtraEditors.TextEdit textEditAttention;
		private DevExpress.XtraEditors.MemoEdit memoEditContactInfo;
		private CYDETOR.Controls.MemoEdit richTextBoxNote;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private DevExpress.XtraEditors.RadioGroup radioGroupStatementType;
		private DevExpress.XtraEditors.TextEdit textEditExemptNo;
		private DevExpress.XtraEditors.TextEdit textEditCreditLimit;
		private DevExpress.XtraEditors.TextEdit textEditDeliverPostCode;
		private DevExpress.XtraEditors.TextEdit textEditOpeningBonusPoint;
		private DevExpress.XtraEditors.TextEdit textEditPostCode;
		private DevExpress.XtraEditors.TextEdit textEditNatureOfBusiness;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditControlAccNo;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorType;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditPriceCategory;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditAccountGroup;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
		private DevExpress.XtraEditors.CheckEdit checkEditCalcDiscountOnUnitPrice;
		private DevExpress.XtraEditors.CheckEdit checkEditHasBonusPoint;
		private DevExpress.XtraEditors.CheckEdit checkEditIsGroupCompany;
		private DevExpress.XtraEditors.CheckEdit checkEditIsActive;
		private DevExpress.XtraEditors.RadioGroup radioGroupAgingOn;
		private DevExpress.XtraEditors.CheckEdit checkEditAfterSave;
		private DevExpress.XtraEditors.DateEdit dateEditExpiryDate;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditAreaCode;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageGeneral;
		private DevExpress.XtraTab.XtraTabPage tabPageOthers;
		private DevExpress.XtraTab.XtraTabPage tabPageBranch;
		private DevExpress.XtraTab.XtraTabPage tabPageContact;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label labelCreditLimit;
		private System.Windows.Forms.Label label19;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
		private DevExpress.XtraEditors.CheckEdit checkEditIsTaxRegistered;
        private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label labelPriceCategory;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label labelAccountGroup;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Panel panelBonusPoint;
		private System.Windows.Forms.Label labelOpeningBonusPoint;
		private System.Windows.Forms.Label labelTaxType;
		private System.Windows.Forms.Label labelCreatedTime;
		private System.Windows.Forms.Label labelCreatedTimeLabel;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.DateEdit dateEditGSTStatusVerifiedDate;
		private DevExpress.XtraEditors.TextEdit textEditDetailDiscount;
		private System.Windows.Forms.Label label29;
		private DevExpress.XtraEditors.CheckEdit checkEditInclusiveTax;
		private System.Windows.Forms.Label lblRoundingMethod;
		private System.Windows.Forms.Label lblSelfBilledApprovalNo;
		private DevExpress.XtraEditors.TextEdit textEditSelfBilledApprovalNo;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditRoundingMethod;
		/// <summary>
		/// Builds the control-account lookup; InitLookupEdits later reads its DataTable to choose a
		/// default control account for a new debtor.
		/// </summary>
		private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorControlLookupEditBuilder myDebtorControlLookupEdit;
		private DebtorRoundingMethodLookupEditBuilder myDebtorRoundingMethodLookupEdit;

        /// <summary>
        /// Record being shown or edited; the constructor rejects null, and InitLookupEdits may
        /// write its ControlAccount.
        /// </summary>
        private DebtorEntity myDebtor;
		private DBSetting myDBSetting;
		/// <summary>
		/// Chosen once at construction; it decides logging, caption text, button visibility and
		/// control-account defaulting.
		/// </summary>
		private DebtorFormAction myFormAction;
		/// <summary>
		/// Attached to both the contact and branch grid views in InitForm.
		/// </summary>
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDown;
		/// <summary>
		/// Kept in a field after InitForm registers it with the module controller, so the same
		/// delegate instance stays reachable.
		/// </summary>
		private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
		private CYDETOR.Application.UndoManager myDebtorRecordUndo;
		private CYDETOR.Application.UndoManager myBranchRecordUndo;
		private CYDETOR.Application.UndoManager myContactRecordUndo;
		private bool myFormDeactivated;
		/// <summary>
		/// Script object for the "Debtor" script, created in the constructor before
		/// InitializeComponent.
		/// </summary>
		private ScriptObject myScriptObject;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem editMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyFromOtherDebtor;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCopyToNewDebtor;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        private DevExpress.XtraBars.BarButtonItem iPaste;
        private DevExpress.XtraBars.BarButtonItem iUndo;
		private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
		private System.Windows.Forms.Label labelHasBonusPoint;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		/// <summary>
		/// Options passed by the caller; for a new debtor, ShowProceedNewDebtor decides whether
		/// checkEditAfterSave is shown.
		/// </summary>
		private FormDebtorEditOption myEditOption;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPaymentWithholdingTaxCode;
        private System.Windows.Forms.Label label32;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditReceiptWithholdingTaxCode;

		/// <summary>
		/// Chains to the full constructor with a default FormDebtorEditOption, so callers without
		/// options behave as the defaults dictate.
		/// </summary>
		public FormDebtorEdit(DebtorFormAction action, DebtorEntity debtor, DBSetting dbSetting) : this(action, debtor, dbSetting, new FormDebtorEditOption()) { }
		/// <summary>
		/// Throws ArgumentNullException for a null debtor, dbSetting or editOption; the action
		/// value itself is not checked.
		/// </summary>
		public FormDebtorEdit(DebtorFormAction action, DebtorEntity debtor, DBSetting dbSetting, FormDebtorEditOption editOption)
		{
			if (debtor == null)throw new ArgumentNullException("debtor");
			if (dbSetting == null)throw new ArgumentNullException("dbSetting");
			if (editOption == null)throw new ArgumentNullException("editOption");
			myFormAction = action;
			myDebtor = debtor;
			myDBSetting = dbSetting;
			myEditOption = editOption;
			// General and user settings are fetched before the controls exist, because the caption
			// and activity log later read them.
			myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			Icon = global::CYDETOR.TelroNex.Application.Icon;
			myScriptObject = ScriptManager.CreateObject(dbSetting, "Debtor");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs right after the designer code so the helper sees the complete control tree.
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// Initialize radio group
			radioGroupStatementType.Properties.Items.Clear();
			// Items are cleared first so only these three remain; the stored values are the codes
			// "O", "B" and "N", while the captions come from the localizer.
			radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("O", Localizer.GetString(ARAPStringId.Code_OpenItem)));
			radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("B", Localizer.GetString(ARAPStringId.Code_BalanceForward)));
			radioGroupStatementType.Properties.Items.Add(new RadioGroupItem("N", Localizer.GetString(ARAPStringId.Code_NoStatement)));

			radioGroupAgingOn.Properties.Items.Clear();
			// Aging basis is stored as "I" (invoice date) or "D" (due date); only the display text
			// is localized.
			radioGroupAgingOn.Properties.Items.Add(new RadioGroupItem("I", Localizer.GetString(ARAPStringId.Code_InvoiceDate)));
			radioGroupAgingOn.Properties.Items.Add(new RadioGroupItem("D", Localizer.GetString(ARAPStringId.Code_DueDate)));

            // The note editor needs the database setting before it can be used.
            richTextBoxNote.SetDBSetting(myDBSetting);
			
			// Set help topic
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Debtor_Maintenance.htm#ar002");

			// Log user activity
			LogActivity(dbSetting, debtor);
		}
		/// <summary>
		/// Writes one activity entry of kind "D2" for Edit or View, with the user ID and account
		/// number in the localized text; a New debtor logs nothing here.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, DebtorEntity debtor)
		{
			if (myFormAction == DebtorFormAction.Edit)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "D2", 0L, 0L, 
					Localizer.GetString(DebtorString.ViewDebtorInEditMode, myUserAuthentication.LoginUserID, debtor.AccNo.ToString()), "");
			}
			else if (myFormAction == DebtorFormAction.View)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "D2", 0L, 0L, 
					Localizer.GetString(DebtorString.ViewDebtor, myUserAuthentication.LoginUserID, debtor.AccNo.ToString()), "");
			}
		}

		/// <summary>
		/// Shows the button for copying the billing address to the delivery address only when the
		/// form is not in View action and at least one pair differs.
		/// </summary>
		private void ShowIdenticalButton()
		{
			if (myFormAction == DebtorFormAction.View)
			{
				setIdenticalButton.Visible = false;
			}
			else
			{
				// The comparison is exact and case-sensitive: Address1 "1 Main St" against
				// delivery "1 main st" counts as different and shows the button; all five pairs
				// must match to hide it.
				if (textEditAddress1.Text != textEditDeliverAddr1.Text ||
					textEditAddress2.Text != textEditDeliverAddr2.Text ||
					textEditAddress3.Text != textEditDeliverAddr3.Text ||
					textEditAddress4.Text != textEditDeliverAddr4.Text ||
					textEditPostCode.Text != textEditDeliverPostCode.Text)
					setIdenticalButton.Visible = true;
				else
					setIdenticalButton.Visible = false;
			}
		}

		/// <summary>
		/// Builds the title from the action, the account number, the company name, the product name
		/// and the major.minor version.
		/// </summary>
		private void SetWindowCaption()
		{
			// If the action is none of the three listed, the base text stays empty and the caption
			// starts with the account suffix or the company part.
			string caption = "";

			switch (myFormAction)
			{
				case DebtorFormAction.New:
					caption = Localizer.GetString(ARAPStringId.Code_NewDebtorAccount);
					break;
				case DebtorFormAction.Edit:
					caption = Localizer.GetString(ARAPStringId.Code_EditDebtorAccount);
					break;
				case DebtorFormAction.View:
					caption = Localizer.GetString(ARAPStringId.Code_ViewDebtorAccount);
					break;
			}

			if (textEditAccNo.Text.Length > 0)
			{
				caption += " - [" + textEditAccNo.Text + "]";
			}

			caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			// The composed caption is passed through FormHelper.SetUniqueWindowCaption together
			// with this form, and its result becomes the window text.
			this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
		}

		/// <summary>
		/// Sets up the form after construction; any exception is shown to the user, the result is
		/// set to Abort and the form closes, so a failed startup never leaves a half-initialized
		/// window open.
		/// </summary>
		private void InitForm()
		{
			try
			{
				// The account-code editor is configured before its change handler is attached.
				AccountCodeHelper.Create(myDBSetting).SetAccountCodeTextEdit(textEditAccNo.Properties);
				textEditAccNo.EditValueChanged += new EventHandler(textEditAccNo_EditValueChanged);

				// Create Customize Grid Layout
				CustomizeGridLayout customizeGridLayoutContact = new CustomizeGridLayout(myDBSetting, this.Name, gridViewContact);
				// The branch grid receives its user-defined "Branch" fields before its layout
				// object is created; the contact grid gets a layout object only.
				UDFUtil udfUtil = new UDFUtil(myDBSetting);
				udfUtil.SetupGrid(gridViewBranch, "Branch");
				CustomizeGridLayout customizeGridLayoutBranch = new CustomizeGridLayout(myDBSetting, this.Name, gridViewBranch);
				myMouseDown = new MouseDownHelper();
				myMouseDown.Init(gridViewContact);
				myMouseDown.Init(gridViewBranch);

				// Build lookup Edit
				InitLookupEdits();

				BindDataControls();
				// Assigns format kinds by field name: discount as percent, opening bonus as member
				// points, creation stamp as date and credit limit as currency; InitControls then
				// applies them to this form.
				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
				formControlUtil.AddField("DiscountPercent", "Percent");
				formControlUtil.AddField("OpeningBonusPoint", "MemberPoint");
				formControlUtil.AddField("CreatedTimeStamp", "Date");
				formControlUtil.AddField("CreditLimit", "Currency");
				formControlUtil.InitControls(this);

				// A new debtor may offer "proceed with next new debtor", reloads saved form
				// settings and hides the creation time, which does not yet exist.
				if (myFormAction == DebtorFormAction.New)
				{
					checkEditAfterSave.Visible = myEditOption.ShowProceedNewDebtor;
					CYDETOR.TelroNex.FormUtils.FormSettings.Load("FormDebtorEdit.setting", this, false);
					labelCreatedTime.Visible = false;
					labelCreatedTimeLabel.Visible = false;
				}
				else if (myFormAction == DebtorFormAction.View)
				{
					// View action switches to read-only mode and makes Escape press Close; Edit
					// keeps the default editable layout.
					SwitchFormMode(1);
					CancelButton = closeButton;
				}
				// Called after binding so the caption can include the bound account number, and
				// before ShowIdenticalButton, which compares the bound address fields.
				SetWindowCaption();
				ShowIdenticalButton();

				// Applies the current module features now and registers the same handler, so later
				// module changes are applied to the open form as well.
				SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
				myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeature);
				ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

				DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
				// The tax-type label takes its wording from the database registry with " :"
				// appended, instead of a fixed text.
				labelTaxType.Text = dbRegistry.GetString(new RegistryID.Misc.TaxTypeDisplayName()) + " :";

				if (myDebtor != null)
				{
					// Gives the debtor's script the record, the header panel, the tab control and
					// the action, so the script can adjust the form at startup.
					FormDebtorEdit.FormInitializeEventArgs args = new FormDebtorEdit.FormInitializeEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
					myDebtor.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
				}
			}
			catch (Exception ex)
			{
				// The user sees the exception message; Abort tells the caller that the form did
				// not start normally.
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}

		/// <summary>
		/// Binds every lookup editor to its data source, then for a new debtor picks a default
		/// control account.
		/// </summary>
		private void InitLookupEdits()
		{
			myDebtorControlLookupEdit = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DebtorControlLookupEditBuilder();
			myDebtorRoundingMethodLookupEdit = new DebtorRoundingMethodLookupEditBuilder();
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.BuildLookupEdit(lookUpEditAreaCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(lookUpEditDisplayTerm.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(lookUpEditTaxType.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
            myDebtorControlLookupEdit.BuildLookupEdit(lookUpEditControlAccNo.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorTypeLookupEditBuilder.BuildLookupEdit(lookUpEditDebtorType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.BuildLookupEdit(lookUpEditPriceCategory.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.BuildLookupEdit(lookUpEditAccountGroup.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.BuildLookupEdit(lookUpEditReceiptWithholdingTaxCode.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.BuildLookupEdit(lookUpEditPaymentWithholdingTaxCode.Properties, myDBSetting);
			// The rounding-method builder is called with an extra false argument that the other
			// builders do not take.
			myDebtorRoundingMethodLookupEdit.BuildLookupEdit(lookUpEditRoundingMethod.Properties, myDBSetting, false);

			// Assumes the control-account builder has set a DataTable as the data source; any
			// other type would make this cast throw.
			DataTable dtDebtorControlAccounts = (DataTable)lookUpEditControlAccNo.Properties.DataSource;

			// Defaulting applies only to new debtors; Edit and View keep the stored control
			// account.
			if (myFormAction == DebtorFormAction.New)
			{
				// With exactly one control account that account is taken directly; with zero or
				// several, the registry default is tried instead.
				if (dtDebtorControlAccounts.Rows.Count == 1)
				{
					myDebtor.ControlAccount = dtDebtorControlAccounts.Rows[0]["AccNo"].ToString();
				}
				else
				{
					string id = DBRegistry.Create(myDBSetting).GetString(new RegistryID.DefaultAccount.DebtorControlAccountID());
					// Single quotes are doubled for the filter expression, so an id A'1 becomes
					// AccNo='A''1'; a null id becomes an empty string. The default is used only if
					// it exists among the listed accounts, otherwise ControlAccount is left
					// unchanged.
					if (dtDebtorControlAccounts.Select("AccNo='" + (id ?? string.Empty).Replace("'", "''") + "'").Length > 0)
					{
						myDebtor.ControlAccount = id;
					}
				}
			}
		}

		/// <summary>
		/// Mode 1 means view; any other value gives the editing layout.
		/// </summary>
		private void SwitchFormMode(int mode)
		{
			// In view mode, OK/Cancel are hidden and Edit/Delete/Close shown, and the reverse when
			// editing.
			bool viewMode = mode == 1 ? true : false;

			ShowIdenticalButton();
			okButton.Visible = !viewMode;
			cancelButton.Visible = !viewMode;
			editButton.Visible = viewMode;
			deleteButton.Visible = viewMode;
			closeButton.Visible = viewMode;

			// Branch detail
			deleteBranchButton.Visible = !viewMode;
			addBranchButton.Visible = !viewMode;
			undoBranchButton.Visible = !viewMode;
			// The same edit button serves both modes; only its tooltip changes between "view" and
			// "edit" wording.
			editBranchButton.ToolTip = viewMode ? Localizer.GetString(ARAPStringId.Code_ViewBranch) : Localizer.GetString(ARAPStringId.Code_EditBranch);

			// Contact detail
			deleteContactButton.Visible = !viewMode;
			addContactButton.Visible = !viewMode;
			undoContactButton.Visible = !viewMode;
			editContactButton.ToolTip = viewMode ? Localizer.GetString(ARAPStringId.Code_ViewContact) : Localizer.GetString(ARAPStringId.Code_EditContact);

			// The contact-info button is hidden in view mode.
			contactInfoButton.Visible = !viewMode;

			// Sets read-only state across the form's control tree in one pass.
			CYDETOR.Controls.Utils.SetReadOnly(Controls, viewMode);
			// Set after the read-only pass, so both detail grids stay non-editable in either mode.
			gridViewContact.OptionsBehavior.Editable = false;
			gridViewBranch.OptionsBehavior.Editable = false;
		}
	}
}
