/*
 * Event handlers for the creditor maintenance form. BindDataControls ties the editors and grids to
 * the creditor entity's tables, builds one undo manager per table and then runs the entity's
 * script hooks. The save path runs ValidateData and CheckCompanyName before committing pending
 * edits and calling CreditorDataAccess.SaveCreditor. The cancel and closing paths read the same
 * undo managers to decide whether to ask about unsaved changes, so BindDataControls must have run
 * first. Shared state is myCreditor, myFormAction, the four undo managers and the
 * myFormDeactivated flag that Activated uses to refresh lookups.
 */
#region Using Directives

using System;
using System.Text;
using System.Data;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using CYDETOR.TelroNex.FormUtils;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ARAP.Creditor.Exceptions;
using CYDETOR.TelroNex.Document;
using CYDETOR.Controls;

using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
#endregion


namespace CYDETOR.TelroNex.ARAP.Creditor
{
	public partial class FormCreditorEdit : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Binds each editor to a column of the creditor table, attaches the user-defined-field tab
        /// and the three child grids, and creates the undo managers. The OnDataBinding script hook
        /// is raised last, so scripts see a fully bound form with its undo managers in place.
        /// </summary>
        private void BindDataControls()
        {
            DataTable table = myCreditor.CreditorTable;

            textEditAccNo.Bind(table, "AccNo");
            textEditCompanyName.Bind(table, "CompanyName");
            textEditDesc2.Bind(table, "Desc2");
            textEditAddress1.Bind(table, "Address1");
            textEditAddress2.Bind(table, "Address2");
            textEditAddress3.Bind(table, "Address3");
            textEditAddress4.Bind(table, "Address4");
            textEditPostCode.Bind(table, "PostCode");
            textEditPhone1.Bind(table, "Phone1");
            textEditPhone2.Bind(table, "Phone2");
            textEditFax1.Bind(table, "Fax1");
            textEditFax2.Bind(table, "Fax2");
            textEditEmailAddress.Bind(table, "EmailAddress");
            textEditRegisterNo.Bind(table, "RegisterNo");
            textEditAttention.Bind(table, "Attention");
            textEditNatureOfBusiness.Bind(table, "NatureOfBusiness");
            textEditWebURL.Bind(table, "WebURL");
            textEditExemptNo.Bind(table, "ExemptNo");
            textEditDiscountPercent.Bind(table, "DiscountPercent");
            textEditDetailDiscount.Bind(table, "DetailDiscount");
            richTextBoxNote.Bind(table, "Note");
            checkEditIsGroupCompany.Bind(table, "IsGroupCompany");
            checkEditIsActive.Bind(table, "IsActive");
            radioGroupStatementType.Bind(table, "StatementType");
            radioGroupAgingOn.Bind(table, "AgingOn");
            dateEditExpiryDate.Bind(table, "ExpiryDate");
            lookUpEditPriceCategory.Bind(table, "PriceCategory");
            lookUpEditAreaCode.Bind(table, "AreaCode");
            lookUpEditAgent.Bind(table, "PurchaseAgent");
            lookUpEditCreditorType.Bind(table, "CreditorType");
            lookUpEditDisplayTerm.Bind(table, "DisplayTerm");
            textEditCreditLimit.Bind(table, "CreditLimit");
            lookUpEditTaxType.Bind(table, "TaxType");
            lookUpEditCurrencyCode.Bind(table, "CurrencyCode");
            externalLinkBox1.Bind(table, "ExternalLink");
            labelCreatedTime.Bind(table, "CreatedTimeStamp");
            memoEditContactInfo.Bind(table, "ContactInfo");
            lookUpEditAccountGroup.Bind(table, "AccountGroup");
            textEditTaxRegisterNo.Bind(table, "TaxRegisterNo");
            textEditSelfBilledApprovalNo.Bind(table, "SelfBilledApprovalNo");
            // The control account editor is the one editor bound to the GL master table's
            // ParentAccNo rather than to the creditor table, which is why the save and cancel
            // paths end its edit separately.
            lookUpEditControlAccNo.Bind(myCreditor.GLMastTable, "ParentAccNo");
            lookUpEditReceiptWithholdingTaxCode.Bind(table, "ReceiptWithholdingTaxCode");
            lookUpEditPaymentWithholdingTaxCode.Bind(table, "PaymentWithholdingTaxCode");
            checkEditCalcDiscountOnUnitPrice.Bind(table, "CalcDiscountOnUnitPrice");
            dateEditGSTStatusVerifiedDate.Bind(table, "GSTStatusVerifiedDate");
            checkEditInclusiveTax.Bind(table, "InclusiveTax");
            lookUpEditRoundingMethod.Bind(table, "RoundingMethod");

            // Adds user-defined fields registered under "Creditor" to tabControl1, bound to the
            // same creditor table.
            new UDFUtil(myDBSetting).SetupTabControl(tabControl1, "Creditor", table);

            gridControlContact.DataSource = myCreditor.ContactTable;
            gridControlBranch.DataSource = myCreditor.BranchTable;
            gridControlTaxExemption.DataSource = myCreditor.TaxExemptionTable;

            // The creditor record is tracked with true as the second argument, while the three
            // child tables use false. All four managers share UndoManager_CanUndoChanged, and each
            // button's initial Enabled state is copied from CanUndo here rather than waiting for
            // the event.
            myCreditorRecordUndo = new UndoManager(table, true);
            myCreditorRecordUndo.CanUndoChanged += UndoManager_CanUndoChanged;
            iUndo.Enabled = myCreditorRecordUndo.CanUndo;

            myBranchRecordUndo = new UndoManager(myCreditor.BranchTable, false);
            // AccNo is excluded from the branch manager, as it is for contacts below, while the
            // tax-exemption manager excludes ItemCode instead.
            myBranchRecordUndo.ExcludeFields.Add("AccNo");
            myBranchRecordUndo.CanUndoChanged += UndoManager_CanUndoChanged;
            undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;

            myTaxExemptionRecordUndo = new UndoManager(myCreditor.TaxExemptionTable, false);
            myTaxExemptionRecordUndo.ExcludeFields.Add("ItemCode");
            myTaxExemptionRecordUndo.CanUndoChanged += UndoManager_CanUndoChanged;
            undoTaxExemptionButton.Enabled = myTaxExemptionRecordUndo.CanUndo;

            myContactRecordUndo = new UndoManager(myCreditor.ContactTable, false);
            myContactRecordUndo.ExcludeFields.Add("AccNo");
            myContactRecordUndo.CanUndoChanged += UndoManager_CanUndoChanged;
            undoContactButton.Enabled = myContactRecordUndo.CanUndo;

            FormEventArgs eventArgs = new FormEventArgs(myCreditor, panelControl1, tabControl1, myFormAction);
            myCreditor.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(Object), eventArgs.GetType() }, new object[] { this, eventArgs });
        }

        /// <summary>
        /// Shows or hides features by licensed modules. commercialEdition is true only when the
        /// edition is not Express, POS-stock is off or Purchase is on, and POS-account is off or AP
        /// is on. For example, non-Express with POS-stock on and Purchase off gives false, which
        /// hides group company, price category and account group.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;

            bool commercialEdition = !controller.ExpressEdition.Has && (!controller.POSStock.Enable || controller.Purchase.Enable) && (!controller.POSAccount.Enable || controller.AP.Enable);
            checkEditIsGroupCompany.Visible = commercialEdition;
            labelPriceCategory.Visible = lookUpEditPriceCategory.Visible = commercialEdition;

            labelAccountGroup.Visible = lookUpEditAccountGroup.Visible = commercialEdition;

            // The credit control button and the plain credit limit editor are mutually exclusive.
            // Both depend only on Purchase.Enable.
            creditControlButton.Visible = controller.Purchase.Enable;
            labelCreditLimit.Visible = !controller.Purchase.Enable;
            textEditCreditLimit.Visible = !controller.Purchase.Enable;
        }

        private void FormCreditorEdit_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        /// <summary>
        /// Refreshes every lookup list only when the form is coming back from being deactivated, so
        /// entries added elsewhere meanwhile appear. The control account and rounding method lists
        /// use the form's own builders; the rest use the shared default builders for this database.
        /// </summary>
        private void FormCreditorEdit_Activated(object sender, EventArgs e)
        {
            if (myFormDeactivated)
            {
                try
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.Refresh(lookUpEditAreaCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                    myCreditorControlLookupEdit.Refresh(lookUpEditControlAccNo.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorTypeLookupEditBuilder.Refresh(lookUpEditCreditorType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(lookUpEditPriceCategory.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.Refresh(lookUpEditAccountGroup.Properties);
                    myCreditorRoundingMethodLookupEdit.Refresh(lookUpEditRoundingMethod.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.Refresh(lookUpEditReceiptWithholdingTaxCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.Refresh(lookUpEditPaymentWithholdingTaxCode.Properties);

                    // The flag is cleared only after all refreshes succeed. After a
                    // DataAccessException it stays set, so the next activation tries again.
                    myFormDeactivated = false;
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        /// <summary>
        /// Ctrl+Shift+key jumps to the tab whose caption starts with the key's name and focuses its
        /// first tab-stop control. Alt+Insert generates a creditor code and F3 acts as the OK
        /// button.
        /// </summary>
        private void FormCreditorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (XtraTabPage tabPage in tabControl1.TabPages)
                {
                    // The key name comes from Keys.ToString, so Ctrl+Shift+A gives "A" and matches
                    // a tab captioned "Address". The loop does not stop on a match, so when
                    // several tabs match, the last one ends up selected.
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != tabPage)
                        {
                            tabControl1.SelectedTabPage = tabPage;
                        }
                        
                        // GetNextControl is called with the tab page itself to get the first
                        // control in tab order, then skips controls whose TabStop is false.
                        Control nextControl = tabPage.GetNextControl(tabPage, true);
                        while (!nextControl.TabStop)
                        {
                            nextControl = tabPage.GetNextControl(nextControl, true);
                        }
                        nextControl.Focus();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.Alt && e.KeyCode == Keys.Insert)
                {
                    AutoGenerateCreditorCode();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F3)
                {
                    okButton.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Remembers the "proceed after save" checkbox for new records on every closing attempt,
        /// including attempts cancelled below.
        /// </summary>
        private void FormCreditorEdit_Closing(object sender, CancelEventArgs e)
        {
            if (myFormAction == CreditorFormAction.New)
            {
                FormSettings formSetting = new FormSettings(this);
                formSetting.Add(checkEditAfterSave, "Checked");
                formSetting.Save("FormCreditorEdit.setting");
            }

            // A close with no dialog result, for example from the window's close box, is cancelled
            // and handed to cancelButton_Click. That handler asks about unsaved changes and calls
            // Close itself if closing is allowed.
            if (this.DialogResult == DialogResult.None && cancelButton.Visible)
            {
                cancelButton.PerformClick();
                e.Cancel = true;
                this.DialogResult = DialogResult.None;
            }

            // The OnFormClosed script hook runs only for a close that this handler did not cancel.
            if (e.Cancel == false)
            {
                FormClosedEventArgs eventArgs = new FormClosedEventArgs(myCreditor, panelControl1, tabControl1, myFormAction);
                myCreditor.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), eventArgs.GetType() }, new object[] { this, eventArgs });
            }
        }

        /// <summary>
        /// For a new creditor, entering an empty Desc2 copies the company name into it and asks for
        /// the next creditor code from the control account and company name. A non-empty code
        /// replaces any AccNo already typed; an empty result leaves AccNo unchanged.
        /// </summary>
        private void textEditDesc2_Enter(object sender, EventArgs e)
        {
            if (textEditDesc2.EditValue.ToString().Length == 0)
            {
                if (myFormAction == CreditorFormAction.New)
                {
                    myCreditor.Desc2 = textEditCompanyName.Text;

                    try
                    {
                        String sAccNo = AccountCodeHelper.Create(myDBSetting).GetNextCreditorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                        if (sAccNo.Length > 0)
                            myCreditor.AccNo = sAccNo;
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
            }
        }

        private void textEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Matches the creditor's currency to the selected control account. A forex account, or a
        /// non-forex account in a foreign currency, forces the account's currency and locks the
        /// currency editor. A local-currency account unlocks it, and so does an empty selection.
        /// </summary>
        private void lookUpEditControlAccNo_EditValueChanged(object sender, EventArgs e)
        {

            string accNo = lookUpEditControlAccNo.EditValue.ToString();
            if (accNo.Length > 0)
            {
                try
                {
					string currencyCode = "";
					bool isForex = false;
					object rate = DBNull.Value;

					// Fills the currency code, forex flag and rate for the account through the ref
					// parameters, starting from "", false and DBNull.
					CreditorDataAccess.Create(myDBSetting).GetControlAccountData(accNo, ref currencyCode, ref isForex, ref rate);
					if (isForex)
					{
						// ControlAccount and CurrencyCode are written only when the currency
						// actually differs. EndEdit then commits the row so the bound editors pick
						// up the change.
						if (myCreditor.CurrencyCode != currencyCode)
						{
							myCreditor.ControlAccount = accNo;
							myCreditor.CurrencyCode = currencyCode;
                            myCreditor.CreditorTable.Rows[0].EndEdit();
						}

						lookUpEditCurrencyCode.Enabled = false;
					}
					else
					{
						if (currencyCode == myGeneralSetting.LocalCurrencyCode)
						{
							lookUpEditCurrencyCode.Enabled = true;
						}
						else
						{
							if (myCreditor.CurrencyCode != currencyCode)
							{
								myCreditor.ControlAccount = accNo;
								myCreditor.CurrencyCode = currencyCode;
                                myCreditor.CreditorTable.Rows[0].EndEdit();
							}

							lookUpEditCurrencyCode.Enabled = false;
						}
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
		/// Opens the credit control dialog after the access-right check. The two EndCurrentEdit
		/// calls push typed but uncommitted account and control account values into the data first,
		/// so the dialog sees them.
		/// </summary>
		private void creditControlButton_Click(object sender, EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_EDIT_CREDIT_CONTROL", true))
                return;

			textEditAccNo.BindingManager.EndCurrentEdit();
			lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            using (FormCreditorCreditControl frm = new FormCreditorCreditControl(myFormAction, myCreditor, myDBSetting))
			{
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Checks, in order, company name, account number, control account and account code format.
		/// It reads the editors' text rather than the entity, and on the first failure it shows a
		/// message, focuses that editor and returns false.
		/// </summary>
		private bool ValidateData()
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
		/// Warns when another creditor already has an equivalent company name. It returns the
		/// user's answer to the confirmation, true when no match is found, and false after a data
		/// access error so the save is blocked.
		/// </summary>
		private bool CheckCompanyName()
		{
			try
			{
				string accNo = myCreditor.AccNo;
				// A modified row is compared by its original AccNo, so renaming a creditor's
				// account number does not make its own stored record look like a different
				// creditor. An unmodified or newly added row uses the current value.
				if (myCreditor.CreditorTable.Rows[0].RowState == DataRowState.Modified)
				{
					accNo = myCreditor.CreditorTable.Rows[0]["AccNo", DataRowVersion.Original].ToString();
				}

                string companyName = textEditCompanyName.Text;
                DataTable table = CreditorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames();
                foreach (DataRow row in table.Rows)
                {
                    string rowCompanyName = row["CompanyName"].ToString();
                    // Names are compared after GetText normalisation, so "Acme, Ltd." and "ACME
                    // LTD" both become "ACMELTD" and count as the same. Only the first match is
                    // reported.
                    if (GetText(companyName) == GetText(rowCompanyName) && row["AccNo"].ToString() != accNo)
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
        /// Keeps only letters and digits, upper-cased. An empty string, or one made only of
        /// punctuation and spaces, gives "".
        /// </summary>
        private string GetText(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (char.IsLetterOrDigit(str[i]))
                {
                    sb.Append(char.ToUpper(str[i]));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Saves the creditor. Setting DialogResult to None on any failure keeps the modal form
        /// open so the user can correct the data.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (!ValidateData())
            {
                this.DialogResult = DialogResult.None;
            }
            else if (!CheckCompanyName())
            {
                this.DialogResult = DialogResult.None;
            }
            else
            {
                try
                {
                    // The account number edit is committed first so the GL master row's AccNo can
                    // be kept equal to it before the control account edit is committed.
                    textEditAccNo.BindingManager.EndCurrentEdit();
                    if (myCreditor.GLMastTable.Rows[0]["AccNo"].ToString() != textEditAccNo.Text)
                    {
                        myCreditor.GLMastTable.Rows[0]["AccNo"] = textEditAccNo.Text;
                    }

                    lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                    DataRow row = myCreditor.CreditorTable.Rows[0];
                    // A newly added row has no original version, so the original value is read
                    // only for modified rows. Both the account number and AgingOn are captured
                    // before SaveCreditor so the pre-edit values are still known afterwards.
                    string accNo = row["AccNo", (row.RowState == DataRowState.Modified) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                    string oldAgingOn = row["AgingOn", (row.RowState == DataRowState.Modified) ? DataRowVersion.Original : DataRowVersion.Current].ToString();

                    CreditorDataAccess dataAccess = CreditorDataAccess.Create(myDBSetting);
                    dataAccess.SaveCreditor(myCreditor, myUserAuthentication.LoginUserID);

                    // The grid update receives the pre-edit account number together with the saved
                    // row.
                    CreditorGrid.RecordUpdated(myDBSetting, accNo, myCreditor.CreditorTable.Rows[0]);

                    // When the aging basis changed, the user can choose to reset the aging dates
                    // for this account to the new basis.
                    if (oldAgingOn != myCreditor.AgingOn)
                    {
                        if (AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_AgingChanged_ResetAgingDate)))
                        {
                            dataAccess.ResetAgingDate(myCreditor.AccNo, myCreditor.AgingOn);
                        }
                    }

                    // A new creditor's control account is stored in the registry as the default
                    // creditor control account.
                    if (myFormAction == CreditorFormAction.New)
                    {
                        DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                        RegistryID.DefaultAccount.CreditorControlAccountID id = new RegistryID.DefaultAccount.CreditorControlAccountID();
                        id.NewValue = myCreditor.ControlAccount;
                        dbRegistry.SetValue(id);
                    }

                    // With "proceed after save" ticked, the option allowed and a new record, the
                    // form loads a fresh creditor and stays open instead of closing.
                    if (checkEditAfterSave.Checked && (myFormAction == CreditorFormAction.New) && myEditOption.ShowProceedNewCreditor)
                    {
                        ProceedNewRecord(dataAccess.NewCreditor());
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
                catch (DuplicateItemCodeException ex)
                {
                    this.DialogResult = DialogResult.None;
                    tabControl1.SelectedTabPage = tabPageTaxExemption;
                    gridControlTaxExemption.Focus();
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_ItemCodeConflict, ex.ItemCode));
                }
                catch (DBConcurrencyException)
                {
                    this.DialogResult = DialogResult.None;

                    try
                    {
                        CreditorEntity creditor = CreditorDataAccess.Create(myDBSetting).GetCreditor(myCreditor.AccNo);
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.Msg_RecordHasBeenModified, creditor.LastModifiedUserID, creditor.LastModified));
                    }
                    catch (CreditorRecordNotFoundException)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.Msg_RecordHasBeenDeleted));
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
        }

        /// <summary>
        /// Cancels editing. Pending edits in the account and control account editors are committed
        /// first, so text that has been typed but not yet committed still counts as a change in the
        /// undo managers.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                textEditAccNo.BindingManager.EndCurrentEdit();
                lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

                // A change in any of the four undo managers triggers Yes/No/Cancel. Yes runs the
                // OK path, which may still keep the form open on failure. No closes and discards
                // the changes. Cancel stays on the form.
                if (myCreditorRecordUndo.CanUndo || myBranchRecordUndo.CanUndo || myTaxExemptionRecordUndo.CanUndo || myContactRecordUndo.CanUndo)
                {
                    this.Activate();
                    DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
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
                        this.DialogResult = DialogResult.None;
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
        /// Switches a viewed creditor into edit mode after the access-right check. It makes Esc map
        /// to cancelButton, logs the edit under activity code "C2" with the user and account
        /// number, and then raises the OnSwitchToEditMode script hook.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_CREDITOR_MAINTENANCE_EDIT", true))
                return;
            
            myFormAction = CreditorFormAction.Edit;
            SwitchFormMode(0);
            SetWindowCaption();
            this.CancelButton = cancelButton;
            Activity.Log(myDBSetting, "C2", 0, 0, Localizer.GetString(CreditorString.EditedCreditor, myUserAuthentication.LoginUserID, myCreditor.AccNo.ToString()), "");

            if (myCreditor != null)
            {
                FormEventArgs eventArgs = new FormEventArgs(myCreditor, panelControl1, tabControl1, myFormAction);
                myCreditor.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(Object), eventArgs.GetType() }, new object[] { this, eventArgs });
            }        
        }

        /// <summary>
        /// Closing goes through FormCreditorEdit_Closing, which may route it through
        /// cancelButton_Click when edits are pending.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
	}
}
