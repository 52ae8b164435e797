/*
 * Drives the debtor edit form. It binds the form's editors, grids and user-defined-field tabs to
 * the tables held by myDebtor and sets up undo tracking for the header, branch and contact data.
 * It also shows or hides controls according to the enabled modules. At run time its handlers keep
 * the currency in step with the chosen control account, copy the billing address to the delivery
 * address, refresh lookup lists when the form is reactivated, and handle shortcut keys. Before a
 * save, ValidateData runs field checks in a fixed order, and CheckCompanyName warns when another
 * debtor has a company name that matches after normalisation. Handlers that set myDebtor
 * properties directly call EndEdit on row 0 so the bound editors pick up the new values. The
 * debtor's script object gets an OnDataBinding call once binding is done and an OnFormClosed call
 * when a close goes ahead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
	public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Wires the whole form to myDebtor in one pass: scalar editors first, then the two grids
        /// and the user-defined-field tabs, then the undo managers, and the script hook last, so
        /// scripts see the bindings already in place.
        /// </summary>
        private void BindDataControls()
        {
            DataTable debtorTable = myDebtor.DebtorTable;
            textEditAccNo.Bind(debtorTable, "AccNo");
            textEditCompanyName.Bind(debtorTable, "CompanyName");
            textEditDesc2.Bind(debtorTable, "Desc2");
            textEditAddress1.Bind(debtorTable, "Address1");
            textEditAddress2.Bind(debtorTable, "Address2");
            textEditAddress3.Bind(debtorTable, "Address3");
            textEditAddress4.Bind(debtorTable, "Address4");
            textEditPostCode.Bind(debtorTable, "PostCode");
            textEditDeliverAddr1.Bind(debtorTable, "DeliverAddr1");
            textEditDeliverAddr2.Bind(debtorTable, "DeliverAddr2");
            textEditDeliverAddr3.Bind(debtorTable, "DeliverAddr3");
            textEditDeliverAddr4.Bind(debtorTable, "DeliverAddr4");
            textEditDeliverPostCode.Bind(debtorTable, "DeliverPostCode");
            textEditPhone1.Bind(debtorTable, "Phone1");
            textEditPhone2.Bind(debtorTable, "Phone2");
            textEditFax1.Bind(debtorTable, "Fax1");
            textEditFax2.Bind(debtorTable, "Fax2");
            textEditEmailAddress.Bind(debtorTable, "EmailAddress");
            textEditRegisterNo.Bind(debtorTable, "RegisterNo");
            textEditAttention.Bind(debtorTable, "Attention");
            textEditNatureOfBusiness.Bind(debtorTable, "NatureOfBusiness");
            textEditWebURL.Bind(debtorTable, "WebURL");
            textEditExemptNo.Bind(debtorTable, "ExemptNo");
            textEditDiscountPercent.Bind(debtorTable, "DiscountPercent");
            textEditDetailDiscount.Bind(debtorTable, "DetailDiscount");
            richTextBoxNote.Bind(debtorTable, "Note");
            checkEditIsGroupCompany.Bind(debtorTable, "IsGroupCompany");
            checkEditIsActive.Bind(debtorTable, "IsActive");
            radioGroupStatementType.Bind(debtorTable, "StatementType");
            radioGroupAgingOn.Bind(debtorTable, "AgingOn");
            dateEditExpiryDate.Bind(debtorTable, "ExpiryDate");
            lookUpEditPriceCategory.Bind(debtorTable, "PriceCategory");
            lookUpEditAreaCode.Bind(debtorTable, "AreaCode");
            lookUpEditAgent.Bind(debtorTable, "SalesAgent");
            lookUpEditDebtorType.Bind(debtorTable, "DebtorType");
            lookUpEditDisplayTerm.Bind(debtorTable, "DisplayTerm");
            textEditCreditLimit.Bind(debtorTable, "CreditLimit");
            lookUpEditTaxType.Bind(debtorTable, "TaxType");
            lookUpEditCurrencyCode.Bind(debtorTable, "CurrencyCode");
            checkEditHasBonusPoint.Bind(debtorTable, "HasBonusPoint");
            textEditOpeningBonusPoint.Bind(debtorTable, "OpeningBonusPoint");
            externalLinkBox1.Bind(debtorTable, "ExternalLink");
            labelCreatedTime.Bind(debtorTable, "CreatedTimeStamp");
            memoEditContactInfo.Bind(debtorTable, "ContactInfo");
            lookUpEditAccountGroup.Bind(debtorTable, "AccountGroup");
            textEditTaxRegisterNo.Bind(debtorTable, "TaxRegisterNo");
            textEditSelfBilledApprovalNo.Bind(debtorTable, "SelfBilledApprovalNo");
            // The control account editor binds to ParentAccNo in myDebtor.GLMastTable, not to the
            // debtor table, so its value and its pending edits live in that separate table.
            lookUpEditControlAccNo.Bind(myDebtor.GLMastTable, "ParentAccNo");
            this.lookUpEditReceiptWithholdingTaxCode.Bind(debtorTable, "ReceiptWithholdingTaxCode");
            this.lookUpEditPaymentWithholdingTaxCode.Bind(debtorTable, "PaymentWithholdingTaxCode");

            checkEditCalcDiscountOnUnitPrice.Bind(debtorTable, "CalcDiscountOnUnitPrice");
            dateEditGSTStatusVerifiedDate.Bind(debtorTable, "GSTStatusVerifiedDate");
            checkEditInclusiveTax.Bind(debtorTable, "InclusiveTax");
            lookUpEditRoundingMethod.Bind(debtorTable, "RoundingMethod");
            checkEditIsTaxRegistered.Bind(debtorTable, "IsTaxRegistered");

            // The grids bind to the child tables themselves, so rows added or edited in the grids
            // go straight into myDebtor.ContactTable and myDebtor.BranchTable.
            gridControlContact.DataSource = myDebtor.ContactTable;
            gridControlBranch.DataSource = myDebtor.BranchTable;

            // Adds controls for the user-defined fields of the "Debtor" table to tabControl1,
            // bound to the same debtor table as the fixed editors.
            UDFUtil udf = new UDFUtil(myDBSetting);
            udf.SetupTabControl(tabControl1, "Debtor", debtorTable);

            // All three undo managers report to the same UndoManager_CanUndoChanged handler. Each
            // button's Enabled state is seeded from CanUndo here because the handler is only
            // attached at this point and would not reflect the state that existed before.
            myDebtorRecordUndo = new UndoManager(debtorTable, true);
            myDebtorRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            iUndo.Enabled = myDebtorRecordUndo.CanUndo;

            myBranchRecordUndo = new UndoManager(myDebtor.BranchTable, false);
            // AccNo is listed in ExcludeFields for the branch and contact managers. That column
            // links each child row to the debtor, not to a value the user edits in the grid.
            myBranchRecordUndo.ExcludeFields.Add("AccNo");
            myBranchRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;

            myContactRecordUndo = new UndoManager(myDebtor.ContactTable, false);
            myContactRecordUndo.ExcludeFields.Add("AccNo");
            myContactRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            undoContactButton.Enabled = myContactRecordUndo.CanUndo;
            // The script receives this form together with the debtor, the header panel, the tab
            // control and the form action, so it can adjust any bound control.
            FormDebtorEdit.FormEventArgs formEventArgs = new FormDebtorEdit.FormEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
            myDebtor.ScriptObject.RunMethod("OnDataBinding"
                , new System.Type[] { typeof(object), formEventArgs.GetType() }
                , new object[] { this, formEventArgs });
        }

        /// <summary>
        /// Example: with the express edition off, POSAccount enabled and AR disabled,
        /// categoryVisible is false. This hides the group-company check and the price-category and
        /// account-group editors with their labels.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            //Multi-currency--------------------------------------
            lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;

            //Bonus ponit---------------------------------------
            panelBonusPoint.Visible = controller.BonusPoint.Enable || controller.POS.Enable;

            //Customer Category-----------------------------------
            bool categoryVisible = !controller.ExpressEdition.Has && (!controller.POSAccount.Enable || controller.AR.Enable);

            checkEditIsGroupCompany.Visible = categoryVisible;
            labelPriceCategory.Visible = lookUpEditPriceCategory.Visible = categoryVisible;
            labelAccountGroup.Visible = lookUpEditAccountGroup.Visible = categoryVisible;

            //Sales module--------------------------------
            creditControlButton.Visible = controller.Sales.Enable;
            // The credit limit editor and the credit control button are never shown together. With
            // the Sales module on, only the button is visible; with it off, only the editor and
            // its label are.
            labelCreditLimit.Visible = !controller.Sales.Enable;
            textEditCreditLimit.Visible = !controller.Sales.Enable;
        }

        /// <summary>
        /// All form setup runs in InitForm, so the form is only initialised once it is loaded.
        /// </summary>
        private void FormDebtorEdit_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        private void FormDebtorEdit_Activated(object sender, EventArgs e)
        {
            // Lookup lists are reloaded only after the form has been deactivated, so other windows
            // can change areas, agents, terms and so on in the meantime. The flag is cleared only
            // after every refresh succeeds. On a DataAccessException it stays set, and the next
            // activation tries again.
            if (myFormDeactivated)
            {
                try
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.Refresh(lookUpEditAreaCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                    myDebtorControlLookupEdit.Refresh(lookUpEditControlAccNo.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorTypeLookupEditBuilder.Refresh(lookUpEditDebtorType.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(lookUpEditPriceCategory.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.Refresh(lookUpEditAccountGroup.Properties);
                    this.myDebtorRoundingMethodLookupEdit.Refresh(lookUpEditRoundingMethod.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.Refresh(lookUpEditReceiptWithholdingTaxCode.Properties);
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.Refresh(lookUpEditPaymentWithholdingTaxCode.Properties);
                    

                    myFormDeactivated = false;
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void FormDebtorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+key jumps to any tab whose caption starts with the key's name. For
            // example, Keys.A gives "A", which matches a caption beginning "A". Every page is
            // checked, so if several captions match, the last one keeps the selection and the
            // focus.
            if (e.Control && e.Shift)
            {
                foreach (XtraTabPage tabPage in tabControl1.TabPages)
                {
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != tabPage)
                        {
                            tabControl1.SelectedTabPage = tabPage;
                        }

                        // Walks the page's tab order from the start and focuses the first control
                        // that has TabStop set.
                        Control control = tabPage.GetNextControl(tabPage, true);
                        while (!control.TabStop)
                        {
                            control = tabPage.GetNextControl(control, true);
                        }

                        control.Focus();
                        e.Handled = true;
                    }
                }
            }
            else if (e.Alt && e.KeyCode == Keys.Insert)
            {
                // Alt+Insert fills in a generated debtor code, and F3 acts as a click on OK.
                AutoGenerateDebtorCode();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.okButton.PerformClick();
                e.Handled = true;
            }
        }

        private void FormDebtorEdit_Closing(object sender, CancelEventArgs e)
        {
            // The state of the after-save check box is stored only for new debtors. This happens
            // before the cancel check below, so it is saved even when the close is then called
            // off.
            if (myFormAction == DebtorFormAction.New)
            {
                FormSettings formSettings = new FormSettings(this);
                formSettings.Add(checkEditAfterSave, "Checked");
                formSettings.Save("FormDebtorEdit.setting");
            }

            // A close with no DialogResult, such as from the window's close box, is routed through
            // the cancel button when it is visible. This close is then cancelled, leaving the
            // cancel button's click handler to end the form.
            if (this.DialogResult == DialogResult.None && cancelButton.Visible)
            {
                this.cancelButton.PerformClick();
                e.Cancel = true;
                this.DialogResult = DialogResult.None;
            }

            // OnFormClosed reaches the script only when this close is not cancelled.
            if (!e.Cancel)
            {
                FormClosedEventArgs args = new FormClosedEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
                myDebtor.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }
        }

        private void textEditDesc2_Enter(object sender, EventArgs e)
        {
            // For a new debtor, the first time the user enters an empty Desc2 it is filled from
            // the company name. A code is also requested from the control account and company
            // name. Only a non-empty code replaces AccNo, which can overwrite a code the user has
            // already typed.
            if (textEditDesc2.EditValue.ToString().Length == 0 && myFormAction == DebtorFormAction.New)
            {
                myDebtor.Desc2 = textEditCompanyName.Text;
                try
                {
                    string debtorCode = AccountCodeHelper.Create(myDBSetting).GetNextDebtorCode(
                        lookUpEditControlAccNo.Text, 
                        textEditCompanyName.Text);
                    if (debtorCode.Length > 0)
                    {
                        myDebtor.AccNo = debtorCode;
                    }
                }
                catch (InvalidAutoDebtorCodeFormatException)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountCodeFormat));
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void textEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            // The window caption follows the account number as it changes.
            SetWindowCaption();
        }

        private void Address_EditValueChanged(object sender, EventArgs e)
        {
            // Any change to an address field re-evaluates the button that copies the address to
            // the delivery address.
            ShowIdenticalButton();
        }

        /// <summary>
        /// Matches the currency to the chosen control account. A multi-currency account, or a
        /// single-currency account in a foreign currency, forces the debtor's currency to the
        /// account's and locks the editor. A single-currency account in the local currency, or an
        /// empty selection, leaves the editor free.
        /// </summary>
        private void lookUpEditControlAccNo_EditValueChanged(object sender, EventArgs e)
        {
            string controlAccNo = lookUpEditControlAccNo.EditValue.ToString();
            if (controlAccNo.Length > 0)
            {
                try
                {
                    string currencyCode = string.Empty;
                    bool isMultiCurrency = false;
                    object defaultBankAccNo = DBNull.Value;
                    DebtorDataAccess.Create(myDBSetting).GetControlAccountData(controlAccNo, ref currencyCode, ref isMultiCurrency, ref defaultBankAccNo);
                    // Example: with local currency L and a single-currency account in F,
                    // CurrencyCode becomes F and the editor is disabled. An account in L enables
                    // the editor and leaves the current currency as it is.
                    if (isMultiCurrency)
                    {
                        if (myDebtor.CurrencyCode != currencyCode)
                        {
                            // ControlAccount and CurrencyCode are set only when the currency
                            // actually differs. EndEdit on row 0 commits the edit so the bound
                            // currency editor shows the new code.
                            myDebtor.ControlAccount = controlAccNo;
                            myDebtor.CurrencyCode = currencyCode;
                            myDebtor.DebtorTable.Rows[0].EndEdit();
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
                            if (myDebtor.CurrencyCode != currencyCode)
                            {
                                myDebtor.ControlAccount = controlAccNo;
                                myDebtor.CurrencyCode = currencyCode;
                                myDebtor.DebtorTable.Rows[0].EndEdit();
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

        private void checkEditHasBonusPoint_EditValueChanged(object sender, EventArgs e)
        {
            // The opening bonus point editor and its label are shown only while the debtor is
            // flagged as earning bonus points.
            bool hasBonusPoint = checkEditHasBonusPoint.Checked;
            labelOpeningBonusPoint.Visible = hasBonusPoint;
            textEditOpeningBonusPoint.Visible = hasBonusPoint;
        }

        private void setIdenticalButton_Click(object sender, EventArgs e)
        {
            // Copies all four billing address lines and the post code into the delivery fields.
            // EndEdit then commits row 0 so the delivery editors redraw with the copied values.
            myDebtor.DeliverAddr1 = myDebtor.Address1;
            myDebtor.DeliverAddr2 = myDebtor.Address2;
            myDebtor.DeliverAddr3 = myDebtor.Address3;
            myDebtor.DeliverAddr4 = myDebtor.Address4;
            myDebtor.DeliverPostCode = myDebtor.PostCode;
            myDebtor.DebtorTable.Rows[0].EndEdit();
        }

		private void creditControlButton_Click(object sender, EventArgs e)
		{
            // The credit control dialog opens only if the user holds the
            // AR_DEBTOR_EDIT_CREDIT_CONTROL access right. Otherwise the click does nothing more.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_EDIT_CREDIT_CONTROL", true))
            {
                return;
            }

            // Ends the current edits of the account number and control account bindings, so values
            // still being typed reach their tables before the dialog reads myDebtor.
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            using (FormDebtorCreditControl form = new FormDebtorCreditControl(myFormAction, myDebtor, myDBSetting))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Runs its checks in order and stops at the first failure, which shows a message, focuses
        /// the offending editor and returns false. The order is: company name, account number,
        /// control account, account code format, then the tax registration rules.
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

            // A DBNull value means the tax-registered check box was never set either way. The
            // Others tab is selected first so the focused control is on screen.
            if (checkEditIsTaxRegistered.EditValue == DBNull.Value)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SpecifyIsTaxRegistered));
                if (tabControl1.SelectedTabPage != tabPageOthers)
                {
                    tabControl1.SelectedTabPage = tabPageOthers;
                }
                checkEditIsTaxRegistered.Focus();
                return false;
            }

            if (checkEditIsTaxRegistered.Checked)
            {
                // For a tax-registered debtor, an empty registration number is only a warning. The
                // user can confirm it and carry on, and declining returns false.
                if (textEditTaxRegisterNo.Text.Length == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TaxRegisterNoIsEmpty)))
                {
                    textEditTaxRegisterNo.Focus();
                    return false;
                }

                // A number of any non-zero length other than 12 is questioned only when the tax
                // base currency is "MYR". That currency comes from the registry, or from the local
                // currency when the registry value is empty. Example: a 10-character number under
                // "MYR" asks for confirmation, while the same number under any other currency
                // passes.
                if (textEditTaxRegisterNo.Text.Length != 0 && textEditTaxRegisterNo.Text.Length != 12)
                {
                    string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
                    if (taxBaseCurrencyCode.Length == 0)
                    {
                        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
                    }

                    if (taxBaseCurrencyCode == "MYR" && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TaxRegisterNoMustBe12Char)))
                    {
                        textEditTaxRegisterNo.Focus();
                        return false;
                    }
                }
            }
            else
            {
                // A debtor that is not tax registered may not carry a registration number at all;
                // there is no confirmation here, only rejection.
                if (textEditTaxRegisterNo.Text.Length != 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EmptyTaxRegisterNo));
                    textEditTaxRegisterNo.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when no other debtor has the same normalised company name. On the first
        /// match it returns the user's answer to the confirmation. On a data access error it shows
        /// the message and returns false, which blocks the save.
        /// </summary>
        private bool CheckCompanyName()
        {
            try
            {
                string accNo = myDebtor.AccNo;

                // For a modified row, the original AccNo is used to find this debtor's own record,
                // so a debtor whose code was just changed is not reported as a duplicate of
                // itself.
                if (myDebtor.DebtorTable.Rows[0].RowState == DataRowState.Modified)
                {
                    accNo = myDebtor.DebtorTable.Rows[0]["AccNo", DataRowVersion.Original].ToString();
                }

                string txtCompanyName = textEditCompanyName.Text;
                DataTable dtAccNoAndCompanyNames = DebtorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames();
                foreach (DataRow row in dtAccNoAndCompanyNames.Rows)
                {
                    string companyName = row["CompanyName"].ToString();
                    // Names are compared after GetText, so spacing, punctuation and letter case do
                    // not matter. For example, "A-1 Trading, Ltd." matches "a1 trading ltd".
                    if (GetText(txtCompanyName) == GetText(companyName) && row["AccNo"].ToString() != accNo)
                    {
                        return AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DebtorNameExist, txtCompanyName));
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
        /// Keeps only letters and digits and upper-cases them, using the current culture through
        /// Char.ToUpper. For example, "A-1 Trading, Ltd." becomes "A1TRADINGLTD", and an empty
        /// string stays empty.
        /// </summary>
        private string GetText(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsLetterOrDigit(str[i]))
                {
                    sb.Append(Char.ToUpper(str[i]));
                }
            }

            return sb.ToString();
        }
    }
}
