/*
 * Edits one debtor record held in myDebtor and keeps the form's editors, grids and undo state in
 * step with that record's tables. BindDataControls binds the editors to columns of the debtor
 * table, except the control account, which is bound to the GL master table. It also points the
 * contact, branch and tax exemption grids at their tables and gives each table its own undo
 * manager. Edit handlers keep linked values consistent: the control account decides the currency,
 * entering Desc2 while adding copies the company name and may generate an account code, and one
 * button copies the billing address to the delivery address. ValidateData and CheckCompanyName
 * show a message and return false to reject the entered data. Script hooks on
 * myDebtor.ScriptObject run after binding and when a close goes ahead.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Wires the whole form to myDebtor. The OnDataBinding script call comes last, so a script
        /// handler sees every binding, grid source and undo manager already in place.
        /// </summary>
        private void BindDataControls()
        {
            // Other handlers in this form read and commit Rows[0] of this table as the one debtor
            // being edited.
            DataTable table = myDebtor.DebtorTable;

            CYDETOR.Controls.Utils.Bind(textEditAccNo, table, "AccNo");
            CYDETOR.Controls.Utils.Bind(textEditCompanyName, table, "CompanyName");
            CYDETOR.Controls.Utils.Bind(textEditDesc2, table, "Desc2");
            CYDETOR.Controls.Utils.Bind(textEditAddress1, table, "Address1");
            CYDETOR.Controls.Utils.Bind(textEditAddress2, table, "Address2");
            CYDETOR.Controls.Utils.Bind(textEditAddress3, table, "Address3");
            CYDETOR.Controls.Utils.Bind(textEditAddress4, table, "Address4");
            CYDETOR.Controls.Utils.Bind(textEditPostCode, table, "PostCode");
            CYDETOR.Controls.Utils.Bind(textEditDeliverAddr1, table, "DeliverAddr1");
            CYDETOR.Controls.Utils.Bind(textEditDeliverAddr2, table, "DeliverAddr2");
            CYDETOR.Controls.Utils.Bind(textEditDeliverAddr3, table, "DeliverAddr3");
            CYDETOR.Controls.Utils.Bind(textEditDeliverAddr4, table, "DeliverAddr4");
            CYDETOR.Controls.Utils.Bind(textEditDeliverPostCode, table, "DeliverPostCode");
            CYDETOR.Controls.Utils.Bind(textEditPhone1, table, "Phone1");
            CYDETOR.Controls.Utils.Bind(textEditPhone2, table, "Phone2");
            CYDETOR.Controls.Utils.Bind(textEditFax1, table, "Fax1");
            CYDETOR.Controls.Utils.Bind(textEditFax2, table, "Fax2");
            CYDETOR.Controls.Utils.Bind(textEditEmailAddress, table, "EmailAddress");
            CYDETOR.Controls.Utils.Bind(textEditRegisterNo, table, "RegisterNo");
            CYDETOR.Controls.Utils.Bind(textEditAttention, table, "Attention");
            CYDETOR.Controls.Utils.Bind(textEditNatureOfBusiness, table, "NatureOfBusiness");
            CYDETOR.Controls.Utils.Bind(textEditWebURL, table, "WebURL");
            CYDETOR.Controls.Utils.Bind(textEditExemptNo, table, "ExemptNo");
            CYDETOR.Controls.Utils.Bind(textEditDiscountPercent, table, "DiscountPercent");
            CYDETOR.Controls.Utils.Bind(textEditDetailDiscount, table, "DetailDiscount");
            CYDETOR.Controls.Utils.Bind(richTextBoxNote, table, "Note");

            CYDETOR.Controls.Utils.Bind(checkEditIsGroupCompany, table, "IsGroupCompany");
            CYDETOR.Controls.Utils.Bind(checkEditIsActive, table, "IsActive");
            CYDETOR.Controls.Utils.Bind(radioGroupStatementType, table, "StatementType");
            CYDETOR.Controls.Utils.Bind(radioGroupAgingOn, table, "AgingOn");
            CYDETOR.Controls.Utils.Bind(dateEditExpiryDate, table, "ExpiryDate");

            CYDETOR.Controls.Utils.Bind(lookUpEditPriceCategory, table, "PriceCategory");
            CYDETOR.Controls.Utils.Bind(lookUpEditAreaCode, table, "AreaCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, table, "SalesAgent");
            CYDETOR.Controls.Utils.Bind(lookUpEditDebtorType, table, "DebtorType");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, table, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(textEditCreditLimit, table, "CreditLimit");
            CYDETOR.Controls.Utils.Bind(lookUpEditTaxType, table, "TaxType");
            CYDETOR.Controls.Utils.Bind(lookUpEditCurrencyCode, table, "CurrencyCode");

            CYDETOR.Controls.Utils.Bind(checkEditHasBonusPoint, table, "HasBonusPoint");
            CYDETOR.Controls.Utils.Bind(textEditOpeningBonusPoint, table, "OpeningBonusPoint");

            CYDETOR.Controls.Utils.Bind(externalLinkBox1, table, "ExternalLink");

            // The cast to Control makes overload resolution pick the Bind overload that takes a
            // Control for this label.
            CYDETOR.Controls.Utils.Bind((Control)labelCreatedTime, table, "CreatedTimeStamp");
            CYDETOR.Controls.Utils.Bind(memoEditContactInfo, table, "ContactInfo");
            CYDETOR.Controls.Utils.Bind(lookUpEditAccountGroup, table, "AccountGroup");
            CYDETOR.Controls.Utils.Bind(textEditTaxRegisterNo, table, "TaxRegisterNo");
            CYDETOR.Controls.Utils.Bind(textEditServiceTaxRegisterNo, table, "ServiceTaxRegisterNo");
            CYDETOR.Controls.Utils.Bind(textEditSelfBilledApprovalNo, table, "SelfBilledApprovalNo");
            // The control account editor is bound to ParentAccNo in the GL master table, not the
            // debtor table, so its edits go to that table.
            CYDETOR.Controls.Utils.Bind(lookUpEditControlAccNo, myDebtor.GLMastTable, "ParentAccNo");

            CYDETOR.Controls.Utils.Bind(lookUpEditReceiptWithholdingTaxCode, table, "ReceiptWithholdingTaxCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditPaymentWithholdingTaxCode, table, "PaymentWithholdingTaxCode");
            CYDETOR.Controls.Utils.Bind(checkEditCalcDiscountOnUnitPrice, table, "CalcDiscountOnUnitPrice");
            CYDETOR.Controls.Utils.Bind(dateEditGSTStatusVerifiedDate, table, "GSTStatusVerifiedDate");
            CYDETOR.Controls.Utils.Bind(checkEditInclusiveTax, table, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(lookUpEditRoundingMethod, table, "RoundingMethod");
            CYDETOR.Controls.Utils.Bind(checkEditIsTaxRegistered, table, "IsTaxRegistered");


            this.gridControlContact.DataSource = myDebtor.ContactTable;
            this.gridControlBranch.DataSource = myDebtor.BranchTable;
            this.gridControlTaxExemption.DataSource = myDebtor.TaxExemptionTable;
            // Sets up tabControl1 for the "Debtor" user-defined fields, bound to the same debtor
            // table as the editors above.
            new UDFUtil(this.myDBSetting).SetupTabControl(tabControl1, "Debtor", table);
            // All four undo managers share UndoManager_CanUndoChanged for later changes. Each
            // button's enabled state is also read once from CanUndo right after its manager is
            // created.
            myDebtorRecordUndo = new UndoManager(table, true);
            myDebtorRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            iUndo.Enabled = myDebtorRecordUndo.CanUndo;

            myBranchRecordUndo = new UndoManager(myDebtor.BranchTable, false);
            // AccNo is excluded from the fields this branch undo manager tracks. The tax exemption
            // manager excludes ItemCode and the contact manager excludes AccNo in the same way.
            myBranchRecordUndo.ExcludeFields.Add("AccNo");
            myBranchRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            undoBranchButton.Enabled = myBranchRecordUndo.CanUndo;

            myTaxExemptionRecordUndo    = new UndoManager(myDebtor.TaxExemptionTable, false);
            myTaxExemptionRecordUndo.ExcludeFields.Add("ItemCode");
            myTaxExemptionRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            undoTaxExemptionButton.Enabled = myTaxExemptionRecordUndo.CanUndo;

            myContactRecordUndo = new UndoManager(myDebtor.ContactTable, false);
            myContactRecordUndo.ExcludeFields.Add("AccNo");
            myContactRecordUndo.CanUndoChanged += new EventHandler(UndoManager_CanUndoChanged);
            undoContactButton.Enabled = myContactRecordUndo.CanUndo;

            FormEventArgs e = new FormEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
            myDebtor.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(Object), e.GetType() }, new Object[] { this, e });
        }

        /// <summary>
        /// Shows or hides editors according to which modules the controller reports as enabled.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
        {
            lookUpEditCurrencyCode.Visible = controller.MultiCurrency.Enable;
            // The bonus point panel is shown if either the bonus point module or the POS module is
            // enabled.
            panelBonusPoint.Visible = controller.BonusPoint.Enable || controller.POS.Enable;

            // True only outside the express edition and when POS account is off or AR is on. For
            // example, POS account on with AR off gives false, and so does any express edition.
            bool visible = (!controller.ExpressEdition.Has && (!controller.POSAccount.Enable || controller.AR.Enable));
            checkEditIsGroupCompany.Visible = visible;
            labelPriceCategory.Visible = lookUpEditPriceCategory.Visible = visible;
            labelAccountGroup.Visible = lookUpEditAccountGroup.Visible = visible;

            // Exactly one way to edit the credit limit is visible. With Sales enabled, the credit
            // control button is shown and the plain credit limit label and editor are hidden; with
            // Sales disabled, the reverse.
            creditControlButton.Visible = controller.Sales.Enable;
            labelCreditLimit.Visible = !controller.Sales.Enable;
            textEditCreditLimit.Visible = !controller.Sales.Enable;
        }

        private void FormDebtorEdit_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        /// <summary>
        /// Lookup lists are reloaded only when myFormDeactivated is set, so plain focus changes do
        /// not re-query the database.
        /// </summary>
        private void FormDebtorEdit_Activated(object sender, EventArgs e)
        {
            if (!myFormDeactivated)
                return;

            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).AreaLookupEditBuilder.Refresh(lookUpEditAreaCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(lookUpEditTaxType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
                // The control account and rounding method lookups use builders held by this form;
                // the others use the shared default builder for myDBSetting.
                myDebtorControlLookupEdit.Refresh(lookUpEditControlAccNo.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorTypeLookupEditBuilder.Refresh(lookUpEditDebtorType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PriceCategoryLookupEditBuilder.Refresh(lookUpEditPriceCategory.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PostingAccountGroupLookupEditBuilder.Refresh(lookUpEditAccountGroup.Properties);
                myDebtorRoundingMethodLookupEdit.Refresh(lookUpEditRoundingMethod.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxReceiptLookupEditBuilder.Refresh(lookUpEditReceiptWithholdingTaxCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).WithholdingTaxPaymentLookupEditBuilder.Refresh(lookUpEditPaymentWithholdingTaxCode.Properties);
                // The flag is cleared only after every refresh succeeds. A DataAccessException
                // leaves it set, so the next activation tries all the refreshes again.
                myFormDeactivated = false;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key jumps to a tab page, Alt+Insert generates a debtor code, and F3
        /// clicks OK.
        /// </summary>
        private void FormDebtorEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage p in tabControl1.TabPages)
                {
                    // Compares the page caption with the Keys name. For a letter key that name is
                    // the letter itself, e.g. Ctrl+Shift+B matches a page whose text starts with
                    // "B". The loop does not stop at a match, so when several pages match, the
                    // last one keeps focus.
                    if (p.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != p)
                            tabControl1.SelectedTabPage = p;

                        // Walks the page's tab order from the page itself and stops at the first
                        // control with TabStop set, then focuses it.
                        Control c = p.GetNextControl(p, true);
                        while (!c.TabStop)
                            c = p.GetNextControl(c, true);

                        c.Focus();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.Alt && e.KeyCode == Keys.Insert)
                {
                    AutoGenerateDebtorCode();
                    e.Handled = true;
                }
                else
                {
                    if (e.KeyCode == Keys.F3)
                    {
                        okButton.PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves settings when adding, routes a plain window close through the cancel button, and
        /// runs the OnFormClosed script when the close is not cancelled.
        /// </summary>
        private void FormDebtorEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (myFormAction == FormDebtorEditAction.Add)
            {
                // In Add mode the "after save" checkbox state is saved to FormDebtorEdit.setting
                // every time a close starts, even if the close is then cancelled below.
                CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
                settings.Add(checkEditAfterSave, "Checked");
                settings.Save("FormDebtorEdit.setting");
            }

            // A close with no DialogResult (for example from the window's close box) while the
            // cancel button is showing is turned into a cancel button click, and this close is
            // cancelled.
            if (DialogResult == DialogResult.None && cancelButton.Visible)
            {
                cancelButton.PerformClick();
                e.Cancel = true;
                // Clears any result the click may have set, so that result does not end the modal
                // form after this close was cancelled.
                DialogResult = DialogResult.None;
            }

            // The closed script runs only when this handler has not cancelled the close.
            if (e.Cancel == false)
            {
                FormClosedEventArgs ex = new FormClosedEventArgs(myDebtor, panelControl1, tabControl1, myFormAction);
                myDebtor.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), ex.GetType() }, new Object[] { this, ex });
            }
        }

        /// <summary>
        /// Runs only while Desc2 is empty and the form is adding a debtor. Desc2 gets the company
        /// name and AccNo gets the next generated code, if there is one.
        /// </summary>
        private void textEditDesc2_Enter(object sender, EventArgs e)
        {
            if (textEditDesc2.EditValue.ToString().Length == 0)
            {
                if (myFormAction == FormDebtorEditAction.Add)
                {
                    myDebtor.Desc2 = textEditCompanyName.Text;

                    try
                    {
                        string accNo = AccountCodeHelper.Create(myDBSetting).GetNextDebtorCode(lookUpEditControlAccNo.Text, textEditCompanyName.Text);
                        // An empty generated code leaves any account number already typed
                        // unchanged.
                        if (accNo.Length > 0)
                            myDebtor.AccNo = accNo;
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
        }

        private void textEditAccNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void Address_EditValueChanged(object sender, EventArgs e)
        {
            ShowIdenticalButton();
        }

        /// <summary>
        /// Reads the selected control account's currency and multi-currency flag, then decides
        /// whether the debtor's currency is forced and the currency editor locked.
        /// </summary>
        private void lookUpEditControlAccNo_EditValueChanged(object sender, EventArgs e)
        {
            string accNo = lookUpEditControlAccNo.EditValue.ToString();

            if (accNo.Length > 0)
            {
                try
                {
                    string currencyCode = "";
                    bool multiCurrency = false;
                    object withholdingTax = DBNull.Value;
                    DebtorDataAccess.Create(myDBSetting).GetControlAccountData(accNo, ref currencyCode, ref multiCurrency, ref withholdingTax);

                    // Three cases follow. A multi-currency account forces its currency and locks
                    // the editor. An account in the local currency unlocks the editor and leaves
                    // the debtor's currency alone. Any other account forces its own currency and
                    // locks the editor. For example, a single-currency account in a currency other
                    // than the local one sets the debtor to that currency and disables the editor.
                    if (multiCurrency)
                    {
                        if (myDebtor.CurrencyCode != currencyCode)
                        {
                            myDebtor.ControlAccount = accNo;
                            myDebtor.CurrencyCode = currencyCode;
                            // ControlAccount and CurrencyCode change only when the currency
                            // differs. EndEdit commits the row so the bound editors show the new
                            // values.
                            myDebtor.DebtorTable.Rows[0].EndEdit();
                        }

                        lookUpEditCurrencyCode.Enabled = false;
                    }
                    else if (currencyCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        lookUpEditCurrencyCode.Enabled = true;
                    }
                    else
                    {
                        if (myDebtor.CurrencyCode != currencyCode)
                        {
                            myDebtor.ControlAccount = accNo;
                            myDebtor.CurrencyCode = currencyCode;
                            myDebtor.DebtorTable.Rows[0].EndEdit();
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
                // With no control account selected, the currency stays free to choose.
                lookUpEditCurrencyCode.Enabled = true;
            }
        }

        /// <summary>
        /// The opening bonus point label and editor are visible only while the bonus point checkbox
        /// is ticked.
        /// </summary>
        private void checkEditHasBonusPoint_EditValueChanged(object sender, EventArgs e)
        {
            bool checkState = checkEditHasBonusPoint.Checked;
            
            labelOpeningBonusPoint.Visible = checkState;
            textEditOpeningBonusPoint.Visible = checkState;
        }

        /// <summary>
        /// Copies the four billing address lines and the post code into the delivery fields.
        /// EndEdit commits all five assignments on the one debtor row, so the bound delivery
        /// editors refresh.
        /// </summary>
        private void setIdenticalButton_Click(object sender, EventArgs e)
        {
            myDebtor.DeliverAddr1 = myDebtor.Address1;
            myDebtor.DeliverAddr2 = myDebtor.Address2;
            myDebtor.DeliverAddr3 = myDebtor.Address3;
            myDebtor.DeliverAddr4 = myDebtor.Address4;
            myDebtor.DeliverPostCode = myDebtor.PostCode;
            myDebtor.DebtorTable.Rows[0].EndEdit();
        }

        private void creditControlButton_Click(object sender, EventArgs e)
        {
            // Without the credit control access right, the handler returns before opening the
            // dialog.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_EDIT_CREDIT_CONTROL", true))
                return;

            // Pushes any uncommitted text in the account number and control account editors into
            // their data sources before the dialog reads myDebtor.
            textEditAccNo.BindingManager.EndCurrentEdit();
            lookUpEditControlAccNo.BindingManager.EndCurrentEdit();

            using (FormDebtorCreditControl dlg = new FormDebtorCreditControl(this.myFormAction, this.myDebtor, this.myDBSetting))
                dlg.ShowDialog(this);
        }

        /// <summary>
        /// Checks run in a fixed order. The first failure shows a message, focuses the offending
        /// editor (switching to tabPageOthers for the tax flag) and returns false. Company name,
        /// account number and control account must be non-empty, and the account number must pass
        /// IsValidAccountCode.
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

            if (AccountCodeHelper.IsValidAccountCode(textEditAccNo.Text) == false)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_InvalidAccountNumber));
                textEditAccNo.Focus();
                return false;
            }

            // The tax registered checkbox can hold DBNull. That undecided state is rejected, so
            // the user must choose yes or no.
            if (checkEditIsTaxRegistered.EditValue == DBNull.Value)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SpecifyIsTaxRegistered));
                if (tabControl1.SelectedTabPage != tabPageOthers)
                    tabControl1.SelectedTabPage = tabPageOthers;
                checkEditIsTaxRegistered.Focus();
                return false;
            }

            // If registered, an empty tax number passes only when the user confirms. If not
            // registered, any tax number is rejected outright.
            if (checkEditIsTaxRegistered.Checked)
            {
                if (textEditTaxRegisterNo.Text.Length == 0)
                {
                    bool result = AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TaxRegisterNoIsEmpty));
                    if (result == false)
                    {
                        textEditTaxRegisterNo.Focus();
                        return false;
                    }
                }
                else if (textEditTaxRegisterNo.Text.Length != 12)
                {
                    string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

                    if (taxBaseCurrencyCode.Length == 0)
                        taxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

                    if (taxBaseCurrencyCode == "MYR" && AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_TaxRegisterNoMustBe12Char)) == false)
                    {
                        textEditTaxRegisterNo.Focus();
                        return false;
                    }
                }
            }
            else
            {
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
        /// Looks for another debtor whose normalized company name matches the entered one. On the
        /// first match it returns the user's answer to a confirmation. It returns true when there
        /// is no match, and false after a DataAccessException.
        /// </summary>
        private bool CheckCompanyName()
        {
            try
            {
                string accNo = myDebtor.AccNo;
                // For a modified row, the original AccNo is used. The stored record still has that
                // code, so it is recognized as this debtor even after the account number was
                // edited on the form.
                if (myDebtor.DebtorTable.Rows[0].RowState == DataRowState.Modified)
                    accNo = myDebtor.DebtorTable.Rows[0]["AccNo", DataRowVersion.Original].ToString();
                string companyName = textEditCompanyName.Text;

                DataTable table = DebtorDataAccess.Create(myDBSetting).GetAccNoAndCompanyNames();
                foreach (DataRow row in table.Rows)
                {
                    string existName = row["CompanyName"].ToString();
                    // Both names are reduced by GetText before comparing. For example, "Abc Sdn.
                    // Bhd." and "ABC SDN BHD" both become "ABCSDNBHD" and count as a match.
                    if (GetText(companyName) == GetText(existName) &&
                        row["AccNo"].ToString() != accNo)
                    {
                        return AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DebtorNameExist, companyName));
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
        /// Keeps only letters and digits, upper-cased, so spacing, punctuation and case do not
        /// affect the comparison. A name made only of spaces or punctuation becomes empty and
        /// matches any other such name.
        /// </summary>
        private string GetText(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (Char.IsLetterOrDigit(str[i]))
                    sb.Append(Char.ToUpper(str[i]));
            }

            return sb.ToString();
        }
    }
}
