/*
 * Shows an unrealized gain/loss revaluation in an editor form and lets the user revalue it, save
 * it, delete it, preview it or print it. The constructor binds the revaluation's tables to the
 * header editors and to three grids (currency rates, documents, GL accounts), after the account,
 * journal-type, format, project and department lookups are built. Two pieces of state drive the
 * buttons: myAction (New or View) and myHasRevalued. A successful Revalue unlocks Save and freezes
 * the rate inputs, and a successful Save switches the form to View. Listeners for access rights
 * and module features are registered on Load, and Dispose unlinks the lookup handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Card;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.UnrealizedGainLoss
{
	/// <summary>
	/// The form is built around one revaluation object and an action; StartForm can point an
	/// existing instance at another revaluation.
	/// </summary>
	public class FormUnrealizedGainLoss : DevExpress.XtraEditors.XtraForm
	{
		#region Local Variables

		/// <summary>
		/// The revaluation on screen. SetRevaluation replaces it only when it is handed a different
		/// instance, and only then are bindings and grid sources rebuilt.
		/// </summary>
		private CYDETOR.TelroNex.UnrealizedGainLoss.UnrealizedGainLoss myUnrealizedGainLoss;
		/// <summary>
		/// Either New or View. It decides read-only state, the Cancel/Close caption, the caption
		/// prefix and whether closing asks to save. It becomes View after a successful save.
		/// </summary>
		private FormUnrealizedGainLossAction myAction;
		private MRUHelper myMRUHelper;
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// True once Revalue has succeeded, or whenever the form is in View mode.
		/// ControlRevalueState reads it to choose between enabling Save and enabling Revalue.
		/// </summary>
		private bool myHasRevalued;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Guards UnlinkLookupEditEventHandlers so it runs only once, even when Dispose is called
		/// more than once.
		/// </summary>
		private bool myHasUnlinkLookupEditEventHandlers;

		#endregion

		#region Content Method

		/// <summary>
		/// The order matters here. Controls must exist before anything touches them. myDBSetting
		/// must be set before the MRU helper and the lookups are built. SetupLookupEdit must run
		/// before SetRevaluation, because SetRevaluation refreshes those same lookups.
		/// </summary>
		public FormUnrealizedGainLoss( UnrealizedGainLoss revaluation, FormUnrealizedGainLossAction action )
         {
            InitializeComponent( );
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this );

            myDBSetting = revaluation.Command.DBSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(revaluation.Command.DBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(revaluation.Command.DBSetting);
            myAction = action;
            InitMRUHelper();

            SetupLookupEdit();
            SetRevaluation( revaluation );

            // Init document/note
            memoEdtNote.SetDBSetting( myDBSetting );

            // Setup layout grid.
            CustomizeGridLayout layout = new CustomizeGridLayout(myDBSetting, this.Name, gvDocument);
            // One layout object is created per grid view, first for the document grid and then for
            // the GL account grid, both keyed by the form name.
            layout = new CustomizeGridLayout(myDBSetting, this.Name, myGLAccountGridView);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Advanced_Multi_Currency.htm#UGL");
         }

		/// <summary>
		/// Retargets an already constructed form. Lookups, the MRU helper, and the decimal and user
		/// settings are not rebuilt. SetRevaluation still re-evaluates myHasRevalued even when the
		/// same revaluation is passed again.
		/// </summary>
		public void StartForm(UnrealizedGainLoss revaluation, FormUnrealizedGainLossAction action)
		{
			myDBSetting = revaluation.Command.DBSetting;
			myAction = action;
			SetRevaluation(revaluation);
		}

		private void InitMRUHelper()
		{
			myMRUHelper = MRUHelper.Create(myDBSetting, 3, this.mruEdtDescription.Properties);
		}

		/// <summary>
		/// Shows the project and department columns only when the matching module is enabled. It
		/// also removes them from the column customization form, so a user cannot bring back a
		/// disabled column.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			colProjNo.Visible = controller.Project.Enable;
			colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

			colDeptNo.Visible = controller.Department.Enable;
			colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
		}

		private void SetupLookupEdit()
		{
			// Each editor is configured by the builder set returned for this DB setting. All four
			// account editors share the normal account builder.
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(luEdtUnrealizedGainAccount.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(luEdtUnrealizedLossAccount.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(luEdtUnrealizedGLGainAccount.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(luEdtUnrealizedGLLossAccount.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(luEdtJournalType.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
		}

		/// <summary>
		/// Mirrors SetupLookupEdit so every builder releases the handlers it attached. The null
		/// checks skip header editors that were never created; the two grid repository items are
		/// unlinked without a check.
		/// </summary>
		private void UnlinkLookupEditEventHandlers()
		{
			if (luEdtUnrealizedGainAccount != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(luEdtUnrealizedGainAccount.Properties);
			if (luEdtUnrealizedLossAccount != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(luEdtUnrealizedLossAccount.Properties);
			if (luEdtUnrealizedGLGainAccount != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(luEdtUnrealizedGLGainAccount.Properties);
			if (luEdtUnrealizedGLLossAccount != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(luEdtUnrealizedGLLossAccount.Properties);
			if (luEdtJournalType != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.UnlinkEventHandlers(luEdtJournalType.Properties);
			if (luEdtDocNoFormat != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditProjNo);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditDeptNo);
		}

		/// <summary>
		/// Reloads the lookup data sources. A DataAccessException shows its message, and any
		/// refreshes after the failing one in this block are skipped.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { luEdtUnrealizedGainAccount.Properties, luEdtUnrealizedLossAccount.Properties, luEdtUnrealizedGLGainAccount.Properties, luEdtUnrealizedGLLossAccount.Properties });
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(luEdtJournalType.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);
			}
			catch (DataAccessException ex)
			{
                AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// When the instance is new, the header is rebound, the grids get the revaluation's tables,
		/// Save is disabled, control state is applied and the lookups are refreshed. In every case
		/// myHasRevalued is then reset from the action, so a New form needs a fresh Revalue before
		/// Save unlocks.
		/// </summary>
		private void SetRevaluation(UnrealizedGainLoss revaluation)
		{
			if (myUnrealizedGainLoss != revaluation)
			{
				myUnrealizedGainLoss = revaluation;

				BindingMasterData();
				gcCurrency.DataSource = myUnrealizedGainLoss.CurrencyRateTable;
				myGridControl.DataSource = myUnrealizedGainLoss.DocumentTable;
				myGLAccountGridControl.DataSource = myUnrealizedGainLoss.GLAccountTable;

				// This is provisional; ControlRevalueState, called below, sets Save's final
				// enabled state from myHasRevalued.
				sbtnSave.Enabled = false;
				SetControlState();

				RefreshLookupEdit();
			}
			myHasRevalued = (myAction == FormUnrealizedGainLossAction.View);
			ControlRevalueState();
		}

		private void BindingMasterData()
		{
			// Existing bindings are cleared first. Adding a second binding to the same control
			// property raises an ArgumentException in WinForms, and the old bindings would keep
			// pointing at the previous revaluation's table.
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
			
			mruEdtDescription.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "Description");
			luEdtJournalType.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "GainLossJournalType");
			luEdtUnrealizedGainAccount.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "UnrealizedGainAccount");
			luEdtUnrealizedLossAccount.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "UnrealizedLossAccount");
			luEdtUnrealizedGLGainAccount.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "GLGainAccount");
			luEdtUnrealizedGLLossAccount.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "GLLossAccount");
			txtEdtDocNo.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "DocNo");
			txtEdtDocNo2.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "DocNo2");
			edtDate.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "DocDate");
			// The note editor is bound through its "rtf" property instead of EditValue, so the
			// Note column holds the rich-text form.
			memoEdtNote.DataBindings.Add("rtf", myUnrealizedGainLoss.RevalueTable, "Note");
			// The designer maps checked to "T" and unchecked to "F", and a null value shows as
			// unchecked.
			ckEdtReverseGLPosting.DataBindings.Add("EditValue", myUnrealizedGainLoss.RevalueTable, "ReverseGLPosting");
		}

		/// <summary>
		/// Applies the New/View layout. View makes every control read-only, shows the
		/// print/preview/delete panel and hides the Save panel. New does the reverse. Delete is
		/// enabled only when the command reports this revaluation as the last one. The method
		/// finishes by rebuilding the caption, which also reapplies the document-number rights.
		/// </summary>
		private void SetControlState()
		{
			bool readOnly = (myAction == FormUnrealizedGainLossAction.View);

			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readOnly);

			btnDelete.Enabled = myUnrealizedGainLoss.Command.IsLastUnrealizedGainLoss(myUnrealizedGainLoss.UnrealizedGainLossKey);
			// This can be overridden by ControlRevalueState, which SetRevaluation calls after this
			// method.
			sbtnRevalue.Enabled = !readOnly;

			panelView.Visible = readOnly;
			panelOK.Visible = !readOnly;

			if (readOnly)
			{
				btnCancel.Text = Localizer.GetString(UnrealizedGainLossStringId.Code_Close);
			}
			else
			{
				btnCancel.Text = Localizer.GetString(UnrealizedGainLossStringId.Code_Cancel);
			}

			SetWindowCaption();
		}

		/// <summary>
		/// The access-right listener does not update controls directly. It queues SetDocumentNo on
		/// the form's message loop through BeginInvoke.
		/// </summary>
		private void InvokeAccessRightChanged()
		{
			this.BeginInvoke(new MethodInvoker(SetDocumentNo));
		}

		private void SetDocumentNo()
		{
			if (myUnrealizedGainLoss == null)
				return;
			// The number-format picker is visible only while the document still carries the
			// "<<New>>" placeholder and the user has the format-change right. Both document number
			// boxes depend on the edit right.
			luEdtDocNoFormat.Visible = myUnrealizedGainLoss.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("URGL_CHANGE_DOCNO_FORMAT");
			txtEdtDocNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("URGL_EDIT_DOCNO");
			txtEdtDocNo2.Enabled = myUserAuthentication.AccessRight.IsAccessible("URGL_EDIT_DOCNO");
		}

		private void SetWindowCaption()
		{
			if (myUnrealizedGainLoss == null)
				return;
			SetDocumentNo();

			string caption;
			// For an unsaved document, the caption previews the next number for the "JE" document
			// type, computed from the chosen format text and the document date. A saved document
			// shows its own number in brackets.
			if (myUnrealizedGainLoss.DocNo == "<<New>>")
			{
				CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(UnrealizedGainLossStringId.Code_NextPossibleNo, doc.GetDocumentNo("JE", luEdtDocNoFormat.Text, myUnrealizedGainLoss.DocDate));
			}
			else
				caption = string.Format(" - [{0}]", myUnrealizedGainLoss.DocNo);
			if (myAction == FormUnrealizedGainLossAction.View)
				caption = Localizer.GetString(UnrealizedGainLossStringId.Code_ViewUnrealizedGainLoss) + caption;
			else
				caption = Localizer.GetString(UnrealizedGainLossStringId.Code_NewUnrealizedGainLoss) + caption;

			// Joins four parts: the prefixed caption, the company name with remark, the product
			// name and the major.minor version.
			caption = string.Format("{0} - {1} - {2} (Ver: {3})",
				caption,
				myUnrealizedGainLoss.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
				OEM.GetCurrentOEM().ProductName,
				CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

			this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
		}

		/// <summary>
		/// Both listeners are registered with the form as owner. Module features are applied once
		/// immediately and again whenever the module controller changes. SetControlState runs again
		/// here after the field formats are initialised.
		/// </summary>
		private void FormUnrealizedGainLoss_Load(object sender, EventArgs e)
		{
			myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);
            SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(SetModuleFeature, this);
			InitFormControls();
			SetControlState();
		}

		/// <summary>
		/// Maps data field names to format kinds (date, currency rate or currency amount).
		/// InitControls then applies them across the form's controls.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil util = new FormControlUtil(myDBSetting);
			util.AddField("DocDate", "Date");
			util.AddField("CurrencyRate", "CurrencyRate");
			util.AddField("RevalueRate", "CurrencyRate");
			util.AddField("BankBuyRate", "CurrencyRate");
			util.AddField("BankSellRate", "CurrencyRate");
			util.AddField("Balance", "Currency");
			util.AddField("HomeBalance", "Currency");
			util.AddField("NewHomeBalance", "Currency");
			util.AddField("Outstanding", "Currency");
			util.AddField("GainLoss", "Currency");
			util.InitControls(this);
		}

		/// <summary>
		/// Rebuilds the document grid's group summary from scratch. It adds a GainLoss sum only
		/// while that column is visible, formatted with the currency format string for 0.
		/// </summary>
		private void InitGroupSummary()
		{
			gvDocument.GroupSummary.Clear();
			if (colGainLoss.Visible)
				gvDocument.GroupSummary.Add(SummaryItemType.Sum, "GainLoss", null, Localizer.GetString(GridGroupSummaryItemStringId.SummaryFormat1, myDecimalSetting.GetCurrencyFormatString(0)));
		}

		/// <summary>
		/// Before revaluing, the date and the bank buy/sell rates are editable and only Revalue is
		/// available. After revaluing, those inputs are locked and only Save is available. This
		/// keeps the date and rates from changing after Revalue has computed its results from them.
		/// </summary>
		private void ControlRevalueState()
		{
			if (myHasRevalued)
			{
				sbtnSave.Enabled = true;
				sbtnRevalue.Enabled = false;

				edtDate.Enabled = false;

				colRevalueBankBuyRate.OptionsColumn.AllowEdit = false;
				colRevalueBankBuyRate.OptionsColumn.ReadOnly = true;
				colRevalueBankSellRate.OptionsColumn.AllowEdit = false;
				colRevalueBankSellRate.OptionsColumn.ReadOnly = true;
			}
			else
			{
				sbtnSave.Enabled = false;
				sbtnRevalue.Enabled = true;

				edtDate.Enabled = true;

				colRevalueBankBuyRate.OptionsColumn.AllowEdit = true;
				colRevalueBankBuyRate.OptionsColumn.ReadOnly = false;
				colRevalueBankSellRate.OptionsColumn.AllowEdit = true;
				colRevalueBankSellRate.OptionsColumn.ReadOnly = false;
			}
		}

		/// <summary>
		/// If Revalue throws an AppException, the message is shown and myHasRevalued is left
		/// unchanged, so Save stays disabled.
		/// </summary>
		private void sbtnRevalue_Click(object sender, EventArgs e)
		{
			try
			{
				myUnrealizedGainLoss.Revalue();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}

			myHasRevalued = true;
			ControlRevalueState();
		}

		/// <summary>
		/// Every header editor is bound to the same RevalueTable in the same binding context, so
		/// they share one binding manager. EndCurrentEdit on the description editor's manager
		/// therefore commits pending edits from all header fields before DocNo and DocNo2 are read.
		/// </summary>
		private void AcceptEdit()
		{
			try
			{
				if (mruEdtDescription != null && mruEdtDescription.BindingManager != null)
				{
					mruEdtDescription.BindingManager.EndCurrentEdit();
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void sbtnSave_Click(object sender, EventArgs e)
		{
			AcceptEdit();

			// Both the document number and the second document number must be non-empty. The check
			// focuses the offending box and stops before anything is saved.
			if (myUnrealizedGainLoss.DocNo.Length == 0)
			{
				txtEdtDocNo.Focus();
				AppMessage.ShowErrorMessage(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_UnableToSaveEmptyDocNo));
				return;
			}
			if (myUnrealizedGainLoss.DocNo2.Length == 0)
			{
				txtEdtDocNo2.Focus();
				AppMessage.ShowErrorMessage(Localizer.GetString(UnrealizedGainLossStringId.ErrorMessage_UnableToSaveEmptyReversedDocNo));
				return;
			}

			try
			{
				// The save receives the login user and the current format text, which the command
				// may use to assign a number. An activity entry is logged only after the save call
				// returns.
				myUnrealizedGainLoss.Command.Save(myUnrealizedGainLoss, myUserAuthentication.LoginUserID, luEdtDocNoFormat.Text);
                ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(UnrealizedGainLossStringId.SavedUnrealizedGainLoss, myUserAuthentication.LoginUserID, myUnrealizedGainLoss.DocNo), "");
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}

			// Switching to View makes the form read-only, shows print and delete, and rebuilds the
			// caption with the saved number.
			myAction = FormUnrealizedGainLossAction.View;
			SetControlState();
		}

		/// <summary>
		/// Prompts only for a New document whose Revalue button is disabled, meaning revaluation
		/// results exist but are unsaved. Cancel keeps the form open. Yes runs Save, and the form
		/// closes only if Save moved the action to View. No closes without saving.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (myAction == FormUnrealizedGainLossAction.New && !sbtnRevalue.Enabled)
			{
				DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
				if (result == DialogResult.Cancel)
					return;
				if (result == DialogResult.Yes)
				{
					// PerformClick runs sbtnSave_Click, and myAction afterwards shows whether the
					// save succeeded.
					sbtnSave.PerformClick();
					if (myAction != FormUnrealizedGainLossAction.View)
						return;
				}
			}
			Close();
		}

		/// <summary>
		/// Asks for confirmation, showing the document number. A successful delete is logged and
		/// closes the form; a failing delete shows its message and leaves the form open.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (AppMessage.ShowConfirmMessage(Localizer.GetString(UnrealizedGainLossStringId.ConfirmMessage_DeleteUnrealizedGainLoss, myUnrealizedGainLoss.DocNo)))
			{
				try
				{
					myUnrealizedGainLoss.Command.DeleteData(myUnrealizedGainLoss.UnrealizedGainLossKey);
                    ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(UnrealizedGainLossStringId.DeletedUnrealizedGainLoss, myUserAuthentication.LoginUserID, myUnrealizedGainLoss.DocNo), "");
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(ex.Message);
					return;
				}
				Close();
			}
		}

		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// Preview goes ahead only when the user holds the preview right. The form is passed to
			// the check along with the right name.
			if (myUserAuthentication.AccessRight.IsAccessible("URGL_DOC_REPORT_PREVIEW", this))
				myUnrealizedGainLoss.Command.PreviewReport(myUnrealizedGainLoss.UnrealizedGainLossKey, e.DefaultReport, false);
		}

		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			myUnrealizedGainLoss.Command.PrintReport(myUnrealizedGainLoss.UnrealizedGainLossKey, e.DefaultReport);
		}

		/// <summary>
		/// Lookup handlers are unlinked before the components are disposed, whether or not
		/// disposing is true. The flag keeps repeated Dispose calls from unlinking them twice.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!myHasUnlinkLookupEditEventHandlers)
			{
				UnlinkLookupEditEventHandlers();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			if (disposing && (components != null))
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnrealizedGainLoss));
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtReverseGLPosting = new DevExpress.XtraEditors.CheckEdit();
            this.txtEdtDocNo2 = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.sbtnRevalue = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.gcCurrency = new DevExpress.XtraGrid.GridControl();
            this.gvCurrency = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colRevalueCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRevalueBankBuyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRevalueBankSellRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.luEdtUnrealizedGLLossAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.luEdtUnrealizedGLGainAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.luEdtUnrealizedLossAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.lblUnrealizedLossAccount = new System.Windows.Forms.Label();
            this.luEdtUnrealizedGainAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.lblUnrealizedGainAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.luEdtJournalType = new DevExpress.XtraEditors.LookUpEdit();
            this.mruEdtDescription = new DevExpress.XtraEditors.MRUEdit();
            this.edtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtDocNo = new DevExpress.XtraEditors.TextEdit();
            this.lblDocNo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.panelFooter = new DevExpress.XtraEditors.PanelControl();
            this.panelView = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.panelOK = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.panelCancel = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gvDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRevalueRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.tabPageGLAccount = new DevExpress.XtraTab.XtraTabPage();
            this.myGLAccountGridControl = new DevExpress.XtraGrid.GridControl();
            this.myGLAccountGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col2AccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2CurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2RevalueRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2Balance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2NewHomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2HomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col2GainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.panelBody = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReverseGLPosting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGLLossAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGLGainAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedLossAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGainAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtJournalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).BeginInit();
            this.panelFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelView)).BeginInit();
            this.panelView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).BeginInit();
            this.panelOK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).BeginInit();
            this.panelCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).BeginInit();
            this.tabPageGLAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridView)).BeginInit();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBody)).BeginInit();
            this.panelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelHeader.Appearance.ForeColor")));
            this.panelHeader.Appearance.Options.UseForeColor = true;
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.ckEdtReverseGLPosting);
            this.panelHeader.Controls.Add(this.txtEdtDocNo2);
            this.panelHeader.Controls.Add(this.label5);
            this.panelHeader.Controls.Add(this.sbtnRevalue);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.gcCurrency);
            this.panelHeader.Controls.Add(this.groupControl1);
            this.panelHeader.Controls.Add(this.mruEdtDescription);
            this.panelHeader.Controls.Add(this.edtDate);
            this.panelHeader.Controls.Add(this.txtEdtDocNo);
            this.panelHeader.Controls.Add(this.lblDocNo);
            this.panelHeader.Controls.Add(this.lblDate);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Name = "panelHeader";
            // 
            // ckEdtReverseGLPosting
            // 
            resources.ApplyResources(this.ckEdtReverseGLPosting, "ckEdtReverseGLPosting");
            this.ckEdtReverseGLPosting.Name = "ckEdtReverseGLPosting";
            this.ckEdtReverseGLPosting.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtReverseGLPosting.Properties.Appearance.BackColor")));
            this.ckEdtReverseGLPosting.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtReverseGLPosting.Properties.Caption = resources.GetString("ckEdtReverseGLPosting.Properties.Caption");
            this.ckEdtReverseGLPosting.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.ckEdtReverseGLPosting.Properties.ValueChecked = "T";
            this.ckEdtReverseGLPosting.Properties.ValueUnchecked = "F";
            // 
            // txtEdtDocNo2
            // 
            resources.ApplyResources(this.txtEdtDocNo2, "txtEdtDocNo2");
            this.txtEdtDocNo2.Name = "txtEdtDocNo2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // sbtnRevalue
            // 
            this.sbtnRevalue.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnRevalue, "sbtnRevalue");
            this.sbtnRevalue.Name = "sbtnRevalue";
            this.sbtnRevalue.Click += new System.EventHandler(this.sbtnRevalue_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // gcCurrency
            // 
            resources.ApplyResources(this.gcCurrency, "gcCurrency");
            this.gcCurrency.MainView = this.gvCurrency;
            this.gcCurrency.Name = "gcCurrency";
            this.gcCurrency.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCurrency});
            // 
            // gvCurrency
            // 
            this.gvCurrency.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRevalueCurrencyCode,
            this.colRevalueBankBuyRate,
            this.colRevalueBankSellRate});
            this.gvCurrency.GridControl = this.gcCurrency;
            this.gvCurrency.Name = "gvCurrency";
            this.gvCurrency.OptionsCustomization.AllowColumnMoving = false;
            this.gvCurrency.OptionsCustomization.AllowColumnResizing = false;
            this.gvCurrency.OptionsCustomization.AllowFilter = false;
            this.gvCurrency.OptionsCustomization.AllowGroup = false;
            this.gvCurrency.OptionsCustomization.AllowSort = false;
            this.gvCurrency.OptionsView.ShowGroupPanel = false;
            // 
            // colRevalueCurrencyCode
            // 
            resources.ApplyResources(this.colRevalueCurrencyCode, "colRevalueCurrencyCode");
            this.colRevalueCurrencyCode.FieldName = "CurrencyCode";
            this.colRevalueCurrencyCode.Name = "colRevalueCurrencyCode";
            this.colRevalueCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colRevalueCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // colRevalueBankBuyRate
            // 
            resources.ApplyResources(this.colRevalueBankBuyRate, "colRevalueBankBuyRate");
            this.colRevalueBankBuyRate.FieldName = "BankBuyRate";
            this.colRevalueBankBuyRate.Name = "colRevalueBankBuyRate";
            // 
            // colRevalueBankSellRate
            // 
            resources.ApplyResources(this.colRevalueBankSellRate, "colRevalueBankSellRate");
            this.colRevalueBankSellRate.FieldName = "BankSellRate";
            this.colRevalueBankSellRate.Name = "colRevalueBankSellRate";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.luEdtUnrealizedGLLossAccount);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.luEdtUnrealizedGLGainAccount);
            this.groupControl1.Controls.Add(this.label4);
            this.groupControl1.Controls.Add(this.luEdtUnrealizedLossAccount);
            this.groupControl1.Controls.Add(this.lblUnrealizedLossAccount);
            this.groupControl1.Controls.Add(this.luEdtUnrealizedGainAccount);
            this.groupControl1.Controls.Add(this.lblUnrealizedGainAccount);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.luEdtJournalType);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // luEdtUnrealizedGLLossAccount
            // 
            resources.ApplyResources(this.luEdtUnrealizedGLLossAccount, "luEdtUnrealizedGLLossAccount");
            this.luEdtUnrealizedGLLossAccount.Name = "luEdtUnrealizedGLLossAccount";
            this.luEdtUnrealizedGLLossAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedGLLossAccount.Properties.Buttons"))))});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // luEdtUnrealizedGLGainAccount
            // 
            resources.ApplyResources(this.luEdtUnrealizedGLGainAccount, "luEdtUnrealizedGLGainAccount");
            this.luEdtUnrealizedGLGainAccount.Name = "luEdtUnrealizedGLGainAccount";
            this.luEdtUnrealizedGLGainAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedGLGainAccount.Properties.Buttons"))))});
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // luEdtUnrealizedLossAccount
            // 
            resources.ApplyResources(this.luEdtUnrealizedLossAccount, "luEdtUnrealizedLossAccount");
            this.luEdtUnrealizedLossAccount.Name = "luEdtUnrealizedLossAccount";
            this.luEdtUnrealizedLossAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedLossAccount.Properties.Buttons"))))});
            // 
            // lblUnrealizedLossAccount
            // 
            resources.ApplyResources(this.lblUnrealizedLossAccount, "lblUnrealizedLossAccount");
            this.lblUnrealizedLossAccount.BackColor = System.Drawing.Color.Transparent;
            this.lblUnrealizedLossAccount.Name = "lblUnrealizedLossAccount";
            // 
            // luEdtUnrealizedGainAccount
            // 
            resources.ApplyResources(this.luEdtUnrealizedGainAccount, "luEdtUnrealizedGainAccount");
            this.luEdtUnrealizedGainAccount.Name = "luEdtUnrealizedGainAccount";
            this.luEdtUnrealizedGainAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtUnrealizedGainAccount.Properties.Buttons"))))});
            // 
            // lblUnrealizedGainAccount
            // 
            resources.ApplyResources(this.lblUnrealizedGainAccount, "lblUnrealizedGainAccount");
            this.lblUnrealizedGainAccount.BackColor = System.Drawing.Color.Transparent;
            this.lblUnrealizedGainAccount.Name = "lblUnrealizedGainAccount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // luEdtJournalType
            // 
            resources.ApplyResources(this.luEdtJournalType, "luEdtJournalType");
            this.luEdtJournalType.Name = "luEdtJournalType";
            this.luEdtJournalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtJournalType.Properties.Buttons"))))});
            this.luEdtJournalType.Properties.MaxLength = 10;
            this.luEdtJournalType.Properties.NullText = resources.GetString("luEdtJournalType.Properties.NullText");
            // 
            // mruEdtDescription
            // 
            resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
            this.mruEdtDescription.Name = "mruEdtDescription";
            this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdtDescription.Properties.Buttons"))))});
            // 
            // edtDate
            // 
            resources.ApplyResources(this.edtDate, "edtDate");
            this.edtDate.Name = "edtDate";
            this.edtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtDate.Properties.Buttons"))))});
            this.edtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtDate.Properties.NullDate = "";
            // 
            // txtEdtDocNo
            // 
            resources.ApplyResources(this.txtEdtDocNo, "txtEdtDocNo");
            this.txtEdtDocNo.Name = "txtEdtDocNo";
            // 
            // lblDocNo
            // 
            resources.ApplyResources(this.lblDocNo, "lblDocNo");
            this.lblDocNo.BackColor = System.Drawing.Color.Transparent;
            this.lblDocNo.Name = "lblDocNo";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Name = "lblDate";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // luEdtDocNoFormat
            // 
            resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
            this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
            this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
            this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
            this.luEdtDocNoFormat.TabStop = false;
            // 
            // panelFooter
            // 
            this.panelFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter.Controls.Add(this.panelView);
            this.panelFooter.Controls.Add(this.panelOK);
            this.panelFooter.Controls.Add(this.panelCancel);
            resources.ApplyResources(this.panelFooter, "panelFooter");
            this.panelFooter.Name = "panelFooter";
            // 
            // panelView
            // 
            this.panelView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelView.Controls.Add(this.printButton);
            this.panelView.Controls.Add(this.previewButton);
            this.panelView.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.panelView, "panelView");
            this.panelView.Name = "panelView";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // panelOK
            // 
            this.panelOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelOK.Controls.Add(this.sbtnSave);
            resources.ApplyResources(this.panelOK, "panelOK");
            this.panelOK.Name = "panelOK";
            // 
            // sbtnSave
            // 
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // panelCancel
            // 
            this.panelCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCancel.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelCancel, "panelCancel");
            this.panelCancel.Name = "panelCancel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageGLAccount,
            this.tabPageNote});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.myGridControl);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gvDocument;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditProjNo,
            this.repositoryItemLookUpEditDeptNo});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDocument});
            // 
            // gvDocument
            // 
            this.gvDocument.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCategory,
            this.colDocType,
            this.colDocDate,
            this.colDocNo,
            this.colAccNo,
            this.colCompanyName,
            this.colCurrencyCode,
            this.colRevalueRate,
            this.colCurrencyRate,
            this.colOutstanding,
            this.colGainLoss,
            this.colProjNo,
            this.colDeptNo});
            this.gvDocument.GridControl = this.myGridControl;
            this.gvDocument.Name = "gvDocument";
            this.gvDocument.OptionsCustomization.AllowFilter = false;
            this.gvDocument.OptionsCustomization.AllowSort = false;
            this.gvDocument.OptionsSelection.InvertSelection = true;
            this.gvDocument.OptionsSelection.MultiSelect = true;
            this.gvDocument.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gvDocument.OptionsView.ShowFooter = true;
            // 
            // colCategory
            // 
            resources.ApplyResources(this.colCategory, "colCategory");
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowEdit = false;
            this.colCategory.OptionsColumn.ReadOnly = true;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            this.colDocType.OptionsColumn.ReadOnly = true;
            this.colDocType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            this.colDocDate.OptionsColumn.ReadOnly = true;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.ReadOnly = true;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            this.colAccNo.OptionsColumn.ReadOnly = true;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.ReadOnly = true;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // colRevalueRate
            // 
            resources.ApplyResources(this.colRevalueRate, "colRevalueRate");
            this.colRevalueRate.FieldName = "NewRate";
            this.colRevalueRate.Name = "colRevalueRate";
            this.colRevalueRate.OptionsColumn.AllowEdit = false;
            this.colRevalueRate.OptionsColumn.ReadOnly = true;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            this.colCurrencyRate.OptionsColumn.ReadOnly = true;
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.OptionsColumn.ReadOnly = true;
            // 
            // colGainLoss
            // 
            resources.ApplyResources(this.colGainLoss, "colGainLoss");
            this.colGainLoss.FieldName = "GainLoss";
            this.colGainLoss.Name = "colGainLoss";
            this.colGainLoss.OptionsColumn.AllowEdit = false;
            this.colGainLoss.OptionsColumn.ReadOnly = true;
            this.colGainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colGainLoss.Summary"))))});
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repositoryItemLookUpEditProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // repositoryItemLookUpEditProjNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditProjNo, "repositoryItemLookUpEditProjNo");
            this.repositoryItemLookUpEditProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditProjNo.Buttons"))))});
            this.repositoryItemLookUpEditProjNo.Name = "repositoryItemLookUpEditProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repositoryItemLookUpEditDeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repositoryItemLookUpEditDeptNo
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDeptNo, "repositoryItemLookUpEditDeptNo");
            this.repositoryItemLookUpEditDeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDeptNo.Buttons"))))});
            this.repositoryItemLookUpEditDeptNo.Name = "repositoryItemLookUpEditDeptNo";
            // 
            // tabPageGLAccount
            // 
            this.tabPageGLAccount.Controls.Add(this.myGLAccountGridControl);
            this.tabPageGLAccount.Name = "tabPageGLAccount";
            resources.ApplyResources(this.tabPageGLAccount, "tabPageGLAccount");
            // 
            // myGLAccountGridControl
            // 
            resources.ApplyResources(this.myGLAccountGridControl, "myGLAccountGridControl");
            this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGLAccountGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGLAccountGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGLAccountGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGLAccountGridControl.MainView = this.myGLAccountGridView;
            this.myGLAccountGridControl.Name = "myGLAccountGridControl";
            this.myGLAccountGridControl.UseEmbeddedNavigator = true;
            this.myGLAccountGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.myGLAccountGridView});
            // 
            // myGLAccountGridView
            // 
            this.myGLAccountGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col2AccNo,
            this.col2CurrencyCode,
            this.col2RevalueRate,
            this.col2Balance,
            this.col2NewHomeBalance,
            this.col2HomeBalance,
            this.col2GainLoss});
            this.myGLAccountGridView.GridControl = this.myGLAccountGridControl;
            this.myGLAccountGridView.Name = "myGLAccountGridView";
            this.myGLAccountGridView.OptionsBehavior.Editable = false;
            this.myGLAccountGridView.OptionsCustomization.AllowFilter = false;
            this.myGLAccountGridView.OptionsCustomization.AllowSort = false;
            this.myGLAccountGridView.OptionsSelection.InvertSelection = true;
            this.myGLAccountGridView.OptionsSelection.MultiSelect = true;
            this.myGLAccountGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.myGLAccountGridView.OptionsView.ShowFooter = true;
            // 
            // col2AccNo
            // 
            resources.ApplyResources(this.col2AccNo, "col2AccNo");
            this.col2AccNo.FieldName = "AccNo";
            this.col2AccNo.Name = "col2AccNo";
            // 
            // col2CurrencyCode
            // 
            resources.ApplyResources(this.col2CurrencyCode, "col2CurrencyCode");
            this.col2CurrencyCode.FieldName = "CurrencyCode";
            this.col2CurrencyCode.Name = "col2CurrencyCode";
            // 
            // col2RevalueRate
            // 
            resources.ApplyResources(this.col2RevalueRate, "col2RevalueRate");
            this.col2RevalueRate.FieldName = "RevalueRate";
            this.col2RevalueRate.Name = "col2RevalueRate";
            // 
            // col2Balance
            // 
            resources.ApplyResources(this.col2Balance, "col2Balance");
            this.col2Balance.FieldName = "Balance";
            this.col2Balance.Name = "col2Balance";
            // 
            // col2NewHomeBalance
            // 
            resources.ApplyResources(this.col2NewHomeBalance, "col2NewHomeBalance");
            this.col2NewHomeBalance.FieldName = "NewHomeBalance";
            this.col2NewHomeBalance.Name = "col2NewHomeBalance";
            // 
            // col2HomeBalance
            // 
            resources.ApplyResources(this.col2HomeBalance, "col2HomeBalance");
            this.col2HomeBalance.FieldName = "HomeBalance";
            this.col2HomeBalance.Name = "col2HomeBalance";
            // 
            // col2GainLoss
            // 
            resources.ApplyResources(this.col2GainLoss, "col2GainLoss");
            this.col2GainLoss.FieldName = "GainLoss";
            this.col2GainLoss.Name = "col2GainLoss";
            this.col2GainLoss.OptionsColumn.ReadOnly = true;
            this.col2GainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("col2GainLoss.Summary"))))});
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
            // 
            // panelBody
            // 
            this.panelBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBody.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelBody, "panelBody");
            this.panelBody.Name = "panelBody";
            // 
            // FormUnrealizedGainLoss
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelBody);
            this.Controls.Add(this.panelFooter);
            this.Controls.Add(this.panelHeader);
            this.Name = "FormUnrealizedGainLoss";
            this.Load += new System.EventHandler(this.FormUnrealizedGainLoss_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtReverseGLPosting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGLLossAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGLGainAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedLossAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtUnrealizedGainAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtJournalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter)).EndInit();
            this.panelFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelView)).EndInit();
            this.panelView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelOK)).EndInit();
            this.panelOK.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCancel)).EndInit();
            this.panelCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDeptNo)).EndInit();
            this.tabPageGLAccount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGLAccountGridView)).EndInit();
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBody)).EndInit();
            this.panelBody.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        #region Field Region
        private DevExpress.XtraGrid.Columns.GridColumn colRevalueCurrencyCode;
        /// <summary>
        /// The bank buy and bank sell rate columns are the editable inputs of the currency grid.
        /// ControlRevalueState locks them after a successful Revalue.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colRevalueBankBuyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colRevalueRate;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCategory;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCurrency;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDocument;
        private DevExpress.XtraGrid.Views.Grid.GridView myGLAccountGridView;
        private DevExpress.XtraGrid.Columns.GridColumn col2AccNo;
        private DevExpress.XtraGrid.Columns.GridColumn col2CurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn col2RevalueRate;
        private DevExpress.XtraGrid.Columns.GridColumn col2Balance;
        private DevExpress.XtraGrid.Columns.GridColumn col2NewHomeBalance;
        private DevExpress.XtraGrid.Columns.GridColumn col2HomeBalance;
        private DevExpress.XtraGrid.Columns.GridColumn col2GainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        /// <summary>
        /// These repository editors serve the project and department cells of the document grid.
        /// The shared builders configure, refresh and unlink them.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRevalueBankSellRate;
        private PanelControl panelHeader;
        private MRUEdit mruEdtDescription;
        private Label label1;
        private Label lblUnrealizedGainAccount;
        private LookUpEdit luEdtUnrealizedGainAccount;
        private TextEdit txtEdtDocNo;
        private Label lblDocNo;
        private Label lblDate;
        private Label lblDescription;
        private GroupControl groupControl1;
        private LookUpEdit luEdtUnrealizedLossAccount;
        private Label lblUnrealizedLossAccount;
        private Label label2;
        /// <summary>
        /// The text of this picker feeds both the caption's next-number preview and the Save call.
        /// It is visible only for unsaved documents.
        /// </summary>
        private LookUpEdit luEdtDocNoFormat;
        private PanelControl panelView;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private SimpleButton btnDelete;
        private PanelControl panelOK;
        private PanelControl panelCancel;
        private SimpleButton btnCancel;
        private PanelControl panelFooter;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private PanelControl panelBody;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnRevalue;
        private LookUpEdit luEdtJournalType;
        private DevExpress.XtraGrid.GridControl gcCurrency;
        /// <summary>
        /// Locked after Revalue, so the document date cannot change once results have been
        /// computed.
        /// </summary>
        private DateEdit edtDate;
        private DevExpress.XtraTab.XtraTabPage tabPageGLAccount;
        private DevExpress.XtraGrid.GridControl myGLAccountGridControl;
        private LookUpEdit luEdtUnrealizedGLLossAccount;
        private Label label3;
        private LookUpEdit luEdtUnrealizedGLGainAccount;
        private Label label4;
        /// <summary>
        /// Bound to DocNo2. Save refuses to run when it is empty.
        /// </summary>
        private TextEdit txtEdtDocNo2;
        private Label label5;
        private CheckEdit ckEdtReverseGLPosting;
		#endregion
    }
}
