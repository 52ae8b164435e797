/*
 * Shows a foreign currency revaluation for a new entry or for viewing a saved one. The constructor
 * reads settings from the revaluation's Command.DBSetting and builds the lookup editors.
 * SetRevaluation then binds the header editors to RevalueTable and the three grids to the currency
 * rate, document and GL account tables. In a new entry the user edits bank buy and sell rates and
 * clicks Revalue, which locks those inputs and enables Save; a successful Save switches myAction
 * to View and makes everything read-only. myAction and myHasRevalued together decide which buttons
 * and rate columns are usable, and Dispose runs UnlinkLookupEditEventHandlers once, guarded by
 * myHasUnlinkLookupEditEventHandlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation {
	public partial class FormForeignCurrencyRevaluation : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// The revaluation currently shown; SetRevaluation compares it by reference to decide
		/// whether controls must be rebound.
		/// </summary>
		private ForeignCurrencyRevaluation myRevaluation;
		/// <summary>
		/// View makes the form read-only and counts as already revalued; a successful Save changes
		/// it to View.
		/// </summary>
		private FormForeignCurrencyRevaluationAction myAction;
		private MRUHelper myMRUHelper;
		private DBSetting myDBSetting;

		/// <summary>
		/// True once Revalue has succeeded, or whenever the form is set up in View mode;
		/// ControlRevalueState reads it to choose between the Revalue and Save steps.
		/// </summary>
		private bool myHasRevalued;

		protected GeneralSetting myGeneralSetting;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Set by Dispose after the first unlink, so a second Dispose call does not detach the
		/// lookup handlers again.
		/// </summary>
		private bool myHasUnlinkLookupEditEventHandlers;

		/// <summary>
		/// The MRU helper and lookup editors are built before SetRevaluation, so its
		/// RefreshLookupEdit call works on editors that already have their builders attached.
		/// </summary>
		public FormForeignCurrencyRevaluation(ForeignCurrencyRevaluation revaluation, FormForeignCurrencyRevaluationAction action)
		{
			this.InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = revaluation.Command.DBSetting;
			myGeneralSetting = GeneralSetting.GetOrCreate(revaluation.Command.DBSetting);
			myDecimalSetting = DecimalSetting.GetOrCreate(revaluation.Command.DBSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(revaluation.Command.DBSetting);

			myAction = action;

			InitMRUHelper();
			SetupLookupEdit();
			SetRevaluation(revaluation);

			memoEdtNote.SetDBSetting(myDBSetting);
			new CustomizeGridLayout(myDBSetting, this.Name, this.gvDocument);
			new CustomizeGridLayout(myDBSetting, this.Name, this.myGLAccountGridView);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Advanced_Multi_Currency.htm#FCR");
		}

		
		/// <summary>
		/// Reuses an open form for another revaluation: only myDBSetting, myAction and the data
		/// change, while myGeneralSetting, myDecimalSetting and myUserAuthentication stay as the
		/// constructor created them. If the same object is passed again, nothing is rebound and
		/// only the revalue state is recomputed.
		/// </summary>
		public void StartForm(ForeignCurrencyRevaluation revaluation, FormForeignCurrencyRevaluationAction action) {
			this.myDBSetting = revaluation.Command.DBSetting;
			this.myAction = action;
			this.SetRevaluation(revaluation);
		}


		private void InitMRUHelper() {
			myMRUHelper = MRUHelper.Create(myDBSetting, 3, mruEdtDescription.Properties);
		}

		/// <summary>
		/// Hides the project and department columns, and removes them from the column customization
		/// form, when the module is disabled; Load also registers this as a listener so it reruns
		/// when module settings change.
		/// </summary>
		private void SetModuleFeature(ModuleController controller) {
			colProjNo.Visible = controller.Project.Enable;
			colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

			colDeptNo.Visible = controller.Department.Enable;
			colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
		}

        /// <summary>
        /// Gain and loss accounts share the normal account builder; the project and department
        /// builders fill the grid's repository editors rather than standalone controls.
        /// </summary>
        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder r = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            ((LookupEditBuilderEx)r.NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtUnrealizedGainAccount.Properties, myDBSetting);
            ((LookupEditBuilderEx)r.NormalAccountLookupEditBuilder).BuildLookupEdit(luEdtUnrealizedLossAccount.Properties, myDBSetting);
            ((LookupEditBuilderEx)r.JournalTypeForJournalEntryOnlyLookupEditBuilder).BuildLookupEdit(luEdtJournalType.Properties, myDBSetting);
            ((LookupEditBuilderEx)r.JournalEntryDocNoFormatLookupEditBuilder).BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
            ((LookupEditBuilderEx)r.ProjectLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            ((LookupEditBuilderEx)r.DepartmentLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditDeptNo, myDBSetting);
        }

		/// <summary>
		/// Detaches what SetupLookupEdit attached, using the same builders; the four header editors
		/// are null-checked, the two repository items are not.
		/// </summary>
		private void UnlinkLookupEditEventHandlers() {
			if (luEdtUnrealizedGainAccount != null) {
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).UnlinkEventHandlers(luEdtUnrealizedGainAccount.Properties);
			}
			if (luEdtUnrealizedLossAccount != null) {
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).UnlinkEventHandlers(luEdtUnrealizedLossAccount.Properties);
			}
			if (luEdtJournalType != null) {
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder).UnlinkEventHandlers(luEdtJournalType.Properties);
			}
			if (luEdtDocNoFormat != null) {
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder).UnlinkEventHandlers(luEdtDocNoFormat.Properties);
			}
			((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).UnlinkEventHandlers(repositoryItemLookUpEditProjNo);
			((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).UnlinkEventHandlers(repositoryItemLookUpEditDeptNo);
		}

		/// <summary>
		/// One Refresh call covers both account editors. A DataAccessException is shown and
		/// swallowed, so the refreshes after the failing one are skipped.
		/// </summary>
		private void RefreshLookupEdit() {
			try {
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).Refresh(luEdtUnrealizedGainAccount.Properties, luEdtUnrealizedLossAccount.Properties);
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder).Refresh(luEdtJournalType.Properties);
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder).Refresh(luEdtDocNoFormat.Properties);
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).Refresh(repositoryItemLookUpEditProjNo);
				((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).Refresh(repositoryItemLookUpEditDeptNo);
			} catch (DataAccessException e) {
				AppMessage.ShowErrorMessage(e.Message);
			}
		}

		/// <summary>
		/// Rebinding and the table swap happen only for a different revaluation object, but
		/// myHasRevalued is always recomputed from myAction. In View this enables Save through
		/// ControlRevalueState, while SetControlState hides panelOK, the panel holding it.
		/// </summary>
		private void SetRevaluation(ForeignCurrencyRevaluation revaluation) {
			if (this.myRevaluation != revaluation) {
				this.myRevaluation = revaluation;

				this.BindingMasterData();

				gcCurrency.DataSource = myRevaluation.CurrencyRateTable;
				myGridControl.DataSource = myRevaluation.DocumentTable;
				myGLAccountGridControl.DataSource = myRevaluation.GLAccountTable;
				
				this.sbtnSave.Enabled = false;
				this.SetControlState();
				this.RefreshLookupEdit();
			}

			myHasRevalued = myAction == FormForeignCurrencyRevaluationAction.View;
			this.ControlRevalueState();
		}

		private void BindingMasterData() {
			// Existing bindings must be cleared first: WinForms throws when a second binding is
			// added for a property that is already bound.
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);

			mruEdtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "Description"));

			luEdtJournalType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "GainLossJournalType"));
			luEdtUnrealizedGainAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "UnrealizedGainAccount"));
			luEdtUnrealizedLossAccount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "UnrealizedLossAccount"));

			txtEdtDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "DocNo"));
			edtDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myRevaluation.RevalueTable, "DocDate"));
			// The note editor binds its rtf property, so Note holds rich text rather than plain
			// text.
			memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", myRevaluation.RevalueTable, "Note"));
		}

		private void SetControlState() {
			bool readOnly = myAction == FormForeignCurrencyRevaluationAction.View;

			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, readOnly);

			// Delete depends only on the command reporting this as the last revaluation, in both
			// View and edit modes.
			this.btnDelete.Enabled = myRevaluation.Command.IsLastForeignCurrencyRevaluation(myRevaluation.FCRevalueKey);
			sbtnRevalue.Enabled = !readOnly;
			panelView.Visible = readOnly;
			panelOK.Visible = !readOnly;

			if (readOnly) {
				btnCancel.Text = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_Close);
			}
			else {
				btnCancel.Text = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_Cancel);
			}
			this.SetWindowCaption();
		}

		private void InvokeAccessRightChanged() {
			// BeginInvoke queues SetDocumentNo on the form's UI thread instead of running it
			// inside the access-right listener call.
			this.BeginInvoke(new System.Windows.Forms.MethodInvoker(this.SetDocumentNo));
		}

		private void SetDocumentNo() {
			if (myRevaluation == null)
				return;

			// The number format picker appears only for an unsaved document whose DocNo is
			// "<<New>>", and only with the FCRV_CHANGE_DOCNO_FORMAT right.
			luEdtDocNoFormat.Visible = myRevaluation.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("FCRV_CHANGE_DOCNO_FORMAT");
			txtEdtDocNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("FCRV_EDIT_DOCNO");
		}

		private void SetWindowCaption() {
			if (myRevaluation == null)
				return;

			this.SetDocumentNo();

			string title;
			// For an unsaved document the caption previews the next number for document type "JE",
			// built from the currently selected format text and DocDate.
			if (myRevaluation.DocNo == "<<New>>") {
				Document.Document document = TelroNex.Document.Document.CreateDocument(myDBSetting);
				title = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NextPossibleNo, document.GetDocumentNo("JE", luEdtDocNoFormat.Text, myRevaluation.DocDate));
			}
			else
				title = string.Format(" - [{0}]", myRevaluation.DocNo);

			if (myAction == FormForeignCurrencyRevaluationAction.View)
				title = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_ViewForeignCurrencyRevaluation) + title;
			else
				title = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NewForeignCurrencyRevaluation) + title;

			// Yields "<mode caption><number part> - <company> - <product> (Ver: <major.minor>)",
			// where the number part is " - [DocNo]" for a saved document.
			title = string.Format("{0} - {1} - {2} (Ver: {3})", 
				title,
				myGeneralSetting.CompanyProfile.CompanyNameWithRemark,
				OEM.GetCurrentOEM().ProductName,
				CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(title, this);
		}

		/// <summary>
		/// SetControlState runs again after InitFormControls so captions and read-only state
		/// reflect the state at load time.
		/// </summary>
		private void FormForeignCurrencyRevaluation_Load(object sender, EventArgs e) {
			myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);

			SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(SetModuleFeature, this);
			InitFormControls();
			SetControlState();
		}

		/// <summary>
		/// Maps field names to format kinds so the helper applies date, rate or currency formatting
		/// to matching controls; the revalue rate and both bank rates share the CurrencyRate
		/// format.
		/// </summary>
		private void InitFormControls() {
			FormControlUtil formHelper = new FormControlUtil(myDBSetting);
			formHelper.AddField("DocDate", "Date");
			formHelper.AddField("CurrencyRate", "CurrencyRate");
			formHelper.AddField("RevalueRate", "CurrencyRate");
			formHelper.AddField("BankBuyRate", "CurrencyRate");
			formHelper.AddField("BankSellRate", "CurrencyRate");
			formHelper.AddField("Balance", "Currency");
			formHelper.AddField("HomeBalance", "Currency");
			formHelper.AddField("NewHomeBalance", "Currency");
			formHelper.AddField("Outstanding", "Currency");
			formHelper.AddField("GainLoss", "Currency");
			formHelper.InitControls(this);
		}

		/// <summary>
		/// Rebuilds the group summary from scratch, adding a GainLoss sum with the currency format
		/// only while that column is visible.
		/// </summary>
		private void InitGroupSummary() {
			this.gvDocument.GroupSummary.Clear();
			if (this.colGainLoss.Visible)
				this.gvDocument.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "GainLoss", null, Localizer.GetString(GridGroupSummaryItemStringId.CurrencyFormat, myDecimalSetting.GetCurrencyFormatString(0)));
		}

		/// <summary>
		/// After revaluation the date and bank rate columns are locked and Save is enabled; before
		/// it, the reverse. Only SetRevaluation in a non-View mode resets this back to the
		/// unrevalued state.
		/// </summary>
		private void ControlRevalueState()
		{
			if (myHasRevalued)
			{
				this.sbtnSave.Enabled = true;
				this.sbtnRevalue.Enabled = false;
				this.edtDate.Enabled = false;
				this.colRevalueBankBuyRate.OptionsColumn.AllowEdit = false;
				this.colRevalueBankBuyRate.OptionsColumn.ReadOnly = true;
				this.colRevalueBankSellRate.OptionsColumn.AllowEdit = false;
				this.colRevalueBankSellRate.OptionsColumn.ReadOnly = true;
			}
			else
			{
				this.sbtnSave.Enabled = false;
				this.sbtnRevalue.Enabled = true;
				this.edtDate.Enabled = true;
				this.colRevalueBankBuyRate.OptionsColumn.AllowEdit = true;
				this.colRevalueBankBuyRate.OptionsColumn.ReadOnly = false;
				this.colRevalueBankSellRate.OptionsColumn.AllowEdit = true;
				this.colRevalueBankSellRate.OptionsColumn.ReadOnly = false;
			}
		}

		/// <summary>
		/// On AppException the state is left as it was, so Revalue can be retried after the rates
		/// are changed.
		/// </summary>
		private void sbtnRevalue_Click(object sender, EventArgs e) {
			try {
				myRevaluation.Revalue();
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			myHasRevalued = true;
			this.ControlRevalueState();
		}

		/// <summary>
		/// EndCurrentEdit pushes pending editor values into the current RevalueTable row before
		/// Save reads it; the header editors bound to RevalueTable on this form share one binding
		/// manager, so ending the edit through the description editor covers them.
		/// </summary>
		private void AcceptEdit() {
			try {
				if (mruEdtDescription != null && mruEdtDescription.BindingManager != null)
					mruEdtDescription.BindingManager.EndCurrentEdit();
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void sbtnSave_Click(object sender, EventArgs e) {
			AcceptEdit();
			// An empty document number stops the save before the command is called and moves focus
			// to the number editor.
			if (myRevaluation.DocNo.Length == 0) {
				txtEdtDocNo.Focus();
				AppMessage.ShowErrorMessage(Localizer.GetString((ForeignCurrencyRevaluationStringId.ErrorMessage_UnableToSaveEmptyDocNo)));
				return;
			}
			try {
				// The format text is passed so a new document can be numbered from it; the
				// activity is logged only if Save did not throw.
				myRevaluation.Command.Save(myRevaluation, myUserAuthentication.LoginUserID, luEdtDocNoFormat.Text);
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ForeignCurrencyRevaluationStringId.SavedForeignCurrencyRevaluation, myUserAuthentication.LoginUserID, myRevaluation.DocNo), "");
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			// Switching to View before SetControlState makes the form read-only, shows the print
			// and preview panel and relabels Cancel as Close.
			myAction = FormForeignCurrencyRevaluationAction.View;
			this.SetControlState();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			// The save prompt appears only in Edit mode after a successful Revalue, detected by
			// Revalue being disabled; answering No closes without saving.
			if (myAction == FormForeignCurrencyRevaluationAction.Edit) {
				if (!this.sbtnRevalue.Enabled) {
					DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
					if (result == DialogResult.Cancel)
						return;
					if (result == DialogResult.Yes) {
						// The save runs before Close below. If it did not succeed, the form stays
						// open.
						this.sbtnSave.PerformClick();
						if (myAction != FormForeignCurrencyRevaluationAction.View)
							return;
					}
				}
			}
			this.Close();
		}

		private void btnDelete_Click(object sender, EventArgs e) {
			if (!AppMessage.ShowConfirmMessage(Localizer.GetString((ForeignCurrencyRevaluationStringId.ConfirmMessage_DeleteForeignCurrencyRevaluation), myRevaluation.DocNo)))
				return;
			try {
				// Any rows returned block the delete: they are listed in a dialog and the form
				// stays open.
				DataTable table = myRevaluation.Command.GetCannotDeleteKnockOffLinkTable();
				if (table != null && table.Rows.Count > 0) {
					using (FormCannotDeleteKnockOffLink form = new FormCannotDeleteKnockOffLink(myDBSetting, table)) {
						form.ShowDialog(this);
					}
					return;
				}
				// The form closes only when the delete and its activity log entry both succeed.
				myRevaluation.Command.DeleteData(myRevaluation.FCRevalueKey);
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ForeignCurrencyRevaluationStringId.DeletedForeignCurrencyRevaluation, myUserAuthentication.LoginUserID, myRevaluation.DocNo), "");
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			this.Close();
		}

		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			// Without the FCRV_DOC_REPORT_PREVIEW right the call returns before any report is
			// built.
			if (!myUserAuthentication.AccessRight.IsAccessible("FCRV_DOC_REPORT_PREVIEW", this))
				return;

			myRevaluation.Command.PreviewReport(myRevaluation.FCRevalueKey, e.DefaultReport, false);
		}

		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			myRevaluation.Command.PrintReport(myRevaluation.FCRevalueKey, e.DefaultReport);
		}

	}
}
