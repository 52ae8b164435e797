/*
 * Creates three stock accounts in one step: opening stock, closing stock and balance stock, each
 * entered in its own group of controls. The constructor stores the command object and the
 * preselected account number and caps the editor lengths. Load fills the currency, cash-flow and
 * parent lookups, applies defaults, hides controls for unlicensed modules and sets the
 * account-code masks. Leaving an account-number box runs a check on that one field. Save reruns
 * the checks across all three, builds three Account objects and hands them together to SaveStock.
 * Every check reports through the single lblErrMsg label.
 */
using System;

using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using System.Data;
using System.Runtime.Remoting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.GL.AccountMaintenance
{
    public partial class FormStocks : DevExpress.XtraEditors.XtraForm
    {
        protected Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Supplies the database setting, the lookup builders, the account-existence checks and the
        /// final SaveStock call used throughout the form.
        /// </summary>
        private AccountCommand myAccountCommand;
        /// <summary>
        /// Used as AccType for both the opening and the closing account, and passed when filling
        /// both of their parent lookups.
        /// </summary>
        private string myOCSAccType;
        /// <summary>
        /// Used as AccType for the balance account and when filling its parent lookup only.
        /// </summary>
        private string myBSAccType;
        /// <summary>
        /// Account number to preselect in all three parent lookups once they are filled in
        /// SetupControls.
        /// </summary>
        private string mySelectedAccNo;

        #region FormStocksEvents

        public FormStocks(AccountCommand accCommand, string accNo)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = TelroNex.Application.Icon;
            myAccountCommand = accCommand;
            mySelectedAccNo = accNo;
            myOCSAccType = "CO";
            myBSAccType = "CA";

            // Both objects are fetched for the same database as the command: the general setting
            // supplies the local currency default, and the authentication supplies the user ID for
            // the activity log.
            myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(accCommand.myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(accCommand.myDBSetting);

            int maxAccountNoLength, maxDescMaxLength;
            // These sizes replace the fixed MaxLength of 12 set in the designer, so the three
            // account-number boxes and the six description boxes follow the configured code and
            // description sizes.
            myAccountCommand.GetCodeSize(out maxAccountNoLength, out maxDescMaxLength);
            edtOSAccNo.Properties.MaxLength = maxAccountNoLength;
            edtCSAccNo.Properties.MaxLength = maxAccountNoLength;
            edtBSAccNo.Properties.MaxLength = maxAccountNoLength;
            edtOSDescription.Properties.MaxLength = maxDescMaxLength;
            edtOSDesc2.Properties.MaxLength = maxDescMaxLength;
            edtCSDescription.Properties.MaxLength = maxDescMaxLength;
            edtCSDesc2.Properties.MaxLength = maxDescMaxLength;
            edtBSDescription.Properties.MaxLength = maxDescMaxLength;
            edtBSDesc2.Properties.MaxLength = maxDescMaxLength;
            TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Account_Maintenance.htm#gl008");
        }

        #endregion

        #region FormEvents

        /// <summary>
        /// Lookups are built on Load rather than in the constructor, so their data is read when the
        /// form is shown.
        /// </summary>
        private void FormFixedAssets_Load(object sender, EventArgs e)
        {
            SetupControls();
        }

        private void SetupControls()
        {
            // Only AppException is caught here; if one is thrown, any steps after the failing call
            // are skipped and the form stays open partly set up.
            try
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CurrencyLookupEditBuilder).BuildLookupEdit(luEdtOSCurrCode.Properties, myAccountCommand.myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder).BuildLookupEdit(luEdtOSCashFlowCategory.Properties, myAccountCommand.myDBSetting, false);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CurrencyLookupEditBuilder).BuildLookupEdit(luEdtCSCurrCode.Properties, myAccountCommand.myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder).BuildLookupEdit(luEdtCSCashFlowCategory.Properties, myAccountCommand.myDBSetting, false);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CurrencyLookupEditBuilder).BuildLookupEdit(luEdtBSCurrCode.Properties, myAccountCommand.myDBSetting);
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myAccountCommand.myDBSetting).CashFlowCategoryLookupEditBuilder).BuildLookupEdit(luEdtBSCashFlowCategory.Properties, myAccountCommand.myDBSetting, false);

                // All three parent lookups are built in one call, and then filled by account type:
                // opening and closing share myOCSAccType, balance uses myBSAccType.
                AccountCommand.BuildSelectedParentAccountLookupEdit(myAccountCommand.myDBSetting, luEdtOSParentAcc.Properties, luEdtCSParentAcc.Properties, luEdtBSParentAcc.Properties);
                myAccountCommand.BuildSelectedParentAccountData(myOCSAccType, luEdtOSParentAcc.Properties, luEdtCSParentAcc.Properties);
                myAccountCommand.BuildSelectedParentAccountData(myBSAccType, luEdtBSParentAcc.Properties);

                // These defaults are assigned before the parent preset, so a preselected parent's
                // currency and category replace them.
                this.luEdtOSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
                // "O" is the same fallback category that the parent-change handlers use when a
                // parent has no category.
                this.luEdtOSCashFlowCategory.EditValue = "O";

                this.luEdtCSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
                this.luEdtCSCashFlowCategory.EditValue = "O";

                this.luEdtBSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
                this.luEdtBSCashFlowCategory.EditValue = "O";

                // Preselects mySelectedAccNo in the three parent lookups; a match raises their
                // EditValueChanged handlers, which copy the parent's values.
                myAccountCommand.TrySetParentAccountLookupEditValue(mySelectedAccNo, luEdtOSParentAcc.Properties, luEdtCSParentAcc.Properties, luEdtBSParentAcc.Properties);

                // Hiding these controls matters at save time too: ValidateCashFlowCategory skips
                // hidden lookups and btnSave_Click leaves CashFlowCategory unset on the account.
                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.AdvancedFinancialReport.Enable == false)
                {
                    this.lblOSCashFlowCategory.Visible = false;
                    this.luEdtOSCashFlowCategory.Visible = false;

                    this.lblCSCashFlowCategory.Visible = false;
                    this.luEdtCSCashFlowCategory.Visible = false;

                    this.lblBSCashFlowCategory.Visible = false;
                    this.luEdtBSCashFlowCategory.Visible = false;
                }

                // With multi-currency off, the currency lookups are hidden and btnSave_Click
                // leaves CurrencyCode as NewAccount created it.
                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myAccountCommand.myDBSetting).ModuleController.MultiCurrency.Enable == false)
                {
                    this.lblOSCurrCode.Visible = false;
                    this.luEdtOSCurrCode.Visible = false;

                    this.lblCSCurrCode.Visible = false;
                    this.luEdtCSCurrCode.Visible = false;

                    this.lblBSCurrCode.Visible = false;
                    this.luEdtBSCurrCode.Visible = false;

                    // Scales a width of 150 by AutoScaleDimensions.Width over 96; for example a
                    // Width of 120 gives 187.5, which Math.Round's default rounding to even turns
                    // into 188.
                    this.edtOSAccNo.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 150));
                    this.edtCSAccNo.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 150));
                    this.edtBSAccNo.Width = CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width / 96 * 150));
                }

                // One helper builds the account-code mask, and the same mask data is copied into
                // all three account-number boxes.
                AccountCodeHelper helper = AccountCodeHelper.Create(myAccountCommand.myDBSetting);
                this.edtOSAccNo.Properties.Mask.Assign(helper.GetAccountCodeMaskData());
                this.edtCSAccNo.Properties.Mask.Assign(helper.GetAccountCodeMaskData());
                this.edtBSAccNo.Properties.Mask.Assign(helper.GetAccountCodeMaskData());
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // The error is shown in a message box and the form stays open.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// btnSave has DialogResult OK in the designer, so a modal form would close on click unless
        /// DialogResult is reset to None on each failure path below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The || short-circuits: if the account numbers fail, the cash-flow check is not
                // run, so lblErrMsg keeps the account-number message. The box then shows only the
                // generic invalid-input text.
                if (!ValidateAccNo() || !ValidateCashFlowCategory())
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_InvalidInput));
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Each of the three accounts is built the same way from its own group: number,
                // optional parent, type, two descriptions, currency and category when shown, and a
                // special type.
                Account OSAcc = myAccountCommand.NewAccount();
                OSAcc.AccNo = this.edtOSAccNo.Text;
                // A parent is set only when the lookup holds a non-empty value that maps to a row;
                // otherwise ParentAccNo keeps the value NewAccount gave it.
                if (this.luEdtOSParentAcc.EditValue != null && this.luEdtOSParentAcc.EditValue.ToString().Length > 0)
                {
                    if (this.luEdtOSParentAcc.EditValue.ToString().Length > 0)
                    {
                        DataRowView parentAcc;
                        parentAcc = (DataRowView)this.luEdtOSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtOSParentAcc.EditValue.ToString());
                        if (parentAcc != null)
                        {
                            // The parent is stored from the row's ViewAccNo column, not from the
                            // lookup's key column AccNo.
                            OSAcc.ParentAccNo = parentAcc["ViewAccNo"];
                        }
                    }
                }
                // Opening and closing both get myOCSAccType ("CO"); only the balance account
                // differs.
                OSAcc.AccType = myOCSAccType;
                OSAcc.Description = this.edtOSDescription.Text;
                OSAcc.Desc2 = this.edtOSDesc2.Text;
                // Visible is false when the license check in SetupControls hid the lookup, so this
                // doubles as the license test.
                if (this.luEdtOSCurrCode.Visible)
                    OSAcc.CurrencyCode = this.luEdtOSCurrCode.EditValue.ToString();
                if (this.luEdtOSCashFlowCategory.Visible)
                    OSAcc.CashFlowCategory = AccountCommand.ObjectToCashFlowCategory(this.luEdtOSCashFlowCategory.EditValue.ToString());
                // SpecialAccType is the only field that tells the opening, closing and balance
                // accounts apart, because they may share an account type and a parent.
                OSAcc.SpecialAccType = SpecialAccType.OpenStock;

                Account CSAcc = myAccountCommand.NewAccount();
                CSAcc.AccNo = this.edtCSAccNo.Text;
                if (this.luEdtCSParentAcc.EditValue != null && this.luEdtCSParentAcc.EditValue.ToString().Length > 0)
                {
                    if (this.luEdtCSParentAcc.EditValue.ToString().Length > 0)
                    {
                        DataRowView parentAcc;
                        parentAcc = (DataRowView)this.luEdtCSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtCSParentAcc.EditValue.ToString());
                        if (parentAcc != null)
                        {
                            CSAcc.ParentAccNo = parentAcc["ViewAccNo"];
                        }
                    }
                }
                // Same account type as the opening account; the two accounts are told apart by
                // SpecialAccType.
                CSAcc.AccType = myOCSAccType;
                CSAcc.Description = this.edtCSDescription.Text;
                CSAcc.Desc2 = this.edtCSDesc2.Text;
                if (this.luEdtCSCurrCode.Visible)
                    CSAcc.CurrencyCode = this.luEdtCSCurrCode.EditValue.ToString();
                if (this.luEdtCSCashFlowCategory.Visible)
                    CSAcc.CashFlowCategory = AccountCommand.ObjectToCashFlowCategory(this.luEdtCSCashFlowCategory.EditValue.ToString());
                CSAcc.SpecialAccType = SpecialAccType.CloseStock;

                Account BSAcc = myAccountCommand.NewAccount();
                BSAcc.AccNo = this.edtBSAccNo.Text;
                if (this.luEdtBSParentAcc.EditValue != null && this.luEdtBSParentAcc.EditValue.ToString().Length > 0)
                {
                    if (this.luEdtBSParentAcc.EditValue.ToString().Length > 0)
                    {
                        DataRowView parentAcc;
                        parentAcc = (DataRowView)this.luEdtBSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtBSParentAcc.EditValue.ToString());
                        if (parentAcc != null)
                        {
                            BSAcc.ParentAccNo = parentAcc["ViewAccNo"];
                        }
                    }
                }
                // The balance account alone uses myBSAccType ("CA").
                BSAcc.AccType = myBSAccType;
                BSAcc.Description = this.edtBSDescription.Text;
                BSAcc.Desc2 = this.edtBSDesc2.Text;
                if (this.luEdtBSCurrCode.Visible)
                    BSAcc.CurrencyCode = this.luEdtBSCurrCode.EditValue.ToString();
                if (this.luEdtBSCashFlowCategory.Visible)
                    BSAcc.CashFlowCategory = AccountCommand.ObjectToCashFlowCategory(this.luEdtBSCashFlowCategory.EditValue.ToString());
                BSAcc.SpecialAccType = SpecialAccType.BalanceStock;

                // All three accounts go to the command in one call. If it throws AppException, the
                // log entry and Close are skipped and the form stays open.
                myAccountCommand.SaveStock(OSAcc, CSAcc, BSAcc);
                // Logs one activity for the whole set, worded with the login user ID.
                ActivityStream.Activity.Log(myAccountCommand.myDBSetting, "", 0, 0, Localizer.GetString(AccountMaintenanceStringId.CreatedStockAccount, myUserAuthentication.LoginUserID), "");
                this.Close();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton with DialogResult Cancel, so Escape and the
        /// button both end the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs when the opening account-number box loses focus. Checks run in order (empty,
        /// incomplete, already existing), and the first failure's message is shown.
        /// </summary>
        private bool ValidateOSAccNo()
        {
            if (this.edtOSAccNo.Text == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideOpenStockAcc);
                return false;
            }
            // Any underscore in the text is taken as an incomplete code.
            if (this.edtOSAccNo.Text.IndexOf("_") > -1)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompleteAccountNoInOpenStockAcc);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtOSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_OpenStockAccountExist, this.edtOSAccNo.Text);
                return false;
            }

            // A pass clears the shared label even if another field's message was showing. For
            // example, leave an empty opening box, then a valid closing box, and the opening error
            // disappears although the field is still empty.
            this.lblErrMsg.Text = "";
            return true;
        }

        private bool ValidateCSAccNo()
        {
            if (this.edtCSAccNo.Text == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideCloseStockAcc);
                return false;
            }
            if (this.edtCSAccNo.Text.IndexOf("_") > -1)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompleteAccountNoInCloseStockAcc);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtCSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_CloseStockAccountExist, this.edtCSAccNo.Text);
                return false;
            }

            this.lblErrMsg.Text = "";
            return true;
        }

        private bool ValidateBSAccNo()
        {
            if (this.edtBSAccNo.Text == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideBalanceStockAcc);
                return false;
            }
            if (this.edtBSAccNo.Text.IndexOf("_") > -1)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompleteAccountNoInBalanceStockAcc);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtBSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_BalanceStockAccountExist, this.edtBSAccNo.Text);
                return false;
            }

            this.lblErrMsg.Text = "";
            return true;
        }

        /// <summary>
        /// Save-time check over all three numbers. It tests, in order, that none is empty, that
        /// none holds an underscore, and that none exists already (opening, closing, balance). Only
        /// then does it require the three to differ from one another. For example, opening "1000"
        /// and closing "1000", neither existing, pass the existence checks and then fail the
        /// opening/closing comparison.
        /// </summary>
        private bool ValidateAccNo()
        {
            // A single generic message covers any empty box; it does not say which one.
            if ((this.edtOSAccNo.Text == "") || (this.edtCSAccNo.Text == "") || (this.edtBSAccNo.Text == ""))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyAccountNo_ProvideAcc);
                return false;
            }
            if ((this.edtOSAccNo.Text.IndexOf("_") > -1) || (this.edtCSAccNo.Text.IndexOf("_") > -1) || (this.edtBSAccNo.Text.IndexOf("_") > -1))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_IncompletedAccountNo);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtOSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, this.edtOSAccNo.Text);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtCSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, this.edtCSAccNo.Text);
                return false;
            }
            if (myAccountCommand.IsAccountExists(this.edtBSAccNo.Text))
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_AccountNoExist, this.edtBSAccNo.Text);
                return false;
            }
            // The comparison ignores case, so "A100" and "a100" count as the same code. It covers
            // the opening/closing, balance/closing and opening/balance pairs.
            if (String.Compare(this.edtOSAccNo.Text, this.edtBSAccNo.Text, true) == 0)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_BothAccountNoMustSame);
                return false;
            }
            if (String.Compare(this.edtOSAccNo.Text, this.edtCSAccNo.Text, true) == 0)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_BothAccountNoMustSame);
                return false;
            }
            if (String.Compare(this.edtBSAccNo.Text, this.edtCSAccNo.Text, true) == 0)
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_BothAccountNoMustSame);
                return false;
            }

            // Clears any message left by an earlier Leave check.
            this.lblErrMsg.Text = "";
            return true;
        }

        /// <summary>
        /// Checks only lookups still visible, so with the advanced financial report module off this
        /// always returns true.
        /// </summary>
        private bool ValidateCashFlowCategory()
        {
            // Empty text fails; SetupControls sets "O" as the default, so this fires only when the
            // user clears the choice.
            if (this.luEdtOSCashFlowCategory.Visible && this.luEdtOSCashFlowCategory.EditValue.ToString() == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyCashFlowCategory);
                return false;
            }
            if (this.luEdtCSCashFlowCategory.Visible && this.luEdtCSCashFlowCategory.EditValue.ToString() == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyCashFlowCategory);
                return false;
            }
            if (this.luEdtBSCashFlowCategory.Visible && this.luEdtBSCashFlowCategory.EditValue.ToString() == "")
            {
                this.lblErrMsg.Text = Localizer.GetString(AccountMaintenanceStringId.ErrorMessage_EmptyCashFlowCategory);
                return false;
            }

            this.lblErrMsg.Text = "";
            return true;
        }

        #endregion

        #region ControlEvents

        /// <summary>
        /// Handles the opening parent lookup. A chosen parent's currency and category overwrite
        /// whatever the group shows, including the user's own choice.
        /// </summary>
        private void luEdtFAParentAcc_EditValueChanged(object sender, EventArgs e)
        {
            // A null value, or a key with no matching row, leaves the currency and category as
            // they are.
            if (this.luEdtOSParentAcc.EditValue == null) return;
            DataRowView parentAcc;
            parentAcc = (DataRowView)this.luEdtOSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtOSParentAcc.EditValue.ToString());
            if (parentAcc == null)
            {
                return;
            }
            // A parent with no currency falls back to the local currency; for example a blank
            // CurrencyCode sets the group back to LocalCurrencyCode.
            if (parentAcc["CurrencyCode"].ToString().Length > 0)
            {
                this.luEdtOSCurrCode.EditValue = parentAcc["CurrencyCode"].ToString();
            }
            else
            {
                this.luEdtOSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
            }
            if (parentAcc["CashFlowCategory"].ToString().Length > 0)
            {
                // Only the first character of the parent's CashFlowCategory is used as the new
                // value.
                this.luEdtOSCashFlowCategory.EditValue = parentAcc["CashFlowCategory"].ToString()[0];
            }
            else
            {
                this.luEdtOSCashFlowCategory.EditValue = "O";
            }

            // A row with a ViewAccNo value locks the currency and category so the account keeps
            // the parent's. A row with DBNull there unlocks both for manual choice.
            if (parentAcc["ViewAccNo"] != DBNull.Value)
            {
                this.luEdtOSCurrCode.Enabled = false;
                this.luEdtOSCashFlowCategory.Enabled = false;
            }
            else
            {
                this.luEdtOSCurrCode.Enabled = true;
                this.luEdtOSCashFlowCategory.Enabled = true;
            }
        }

        /// <summary>
        /// Same logic as the opening-stock handler, applied to the closing-stock group.
        /// </summary>
        private void luEdtADParentAcc_EditValueChanged(object sender, EventArgs e)
        {
            if (this.luEdtCSParentAcc.EditValue == null) return;
            DataRowView parentAcc;
            parentAcc = (DataRowView)this.luEdtCSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtCSParentAcc.EditValue.ToString());
            if (parentAcc == null)
            {
                return;
            }
            if (parentAcc["CurrencyCode"].ToString().Length > 0)
            {
                this.luEdtCSCurrCode.EditValue = parentAcc["CurrencyCode"].ToString();
            }
            else
            {
                this.luEdtCSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
            }
            if (parentAcc["CashFlowCategory"].ToString().Length > 0)
            {
                this.luEdtCSCashFlowCategory.EditValue = parentAcc["CashFlowCategory"].ToString()[0];
            }
            else
            {
                this.luEdtCSCashFlowCategory.EditValue = "O";
            }

            if (parentAcc["ViewAccNo"] != DBNull.Value)
            {
                this.luEdtCSCurrCode.Enabled = false;
                this.luEdtCSCashFlowCategory.Enabled = false;
            }
            else
            {
                this.luEdtCSCurrCode.Enabled = true;
                this.luEdtCSCashFlowCategory.Enabled = true;
            }
        }

        /// <summary>
        /// The result is ignored; this only updates lblErrMsg, and btnSave_Click rechecks
        /// everything.
        /// </summary>
        private void edtFAAccNo_Leave(object sender, EventArgs e)
        {
            ValidateOSAccNo();
        }

        private void edtADAccNo_Leave(object sender, EventArgs e)
        {
            ValidateCSAccNo();
        }

        private void edtBSAccNo_Leave(object sender, EventArgs e)
        {
            ValidateBSAccNo();
        }

        /// <summary>
        /// Same logic as the opening-stock handler, applied to the balance-stock group.
        /// </summary>
        private void luEdtBSParentAcc_EditValueChanged(object sender, EventArgs e)
        {
            if (this.luEdtBSParentAcc.EditValue == null) return;
            DataRowView parentAcc;
            parentAcc = (DataRowView)this.luEdtBSParentAcc.Properties.GetDataSourceRowByKeyValue(this.luEdtBSParentAcc.EditValue.ToString());
            if (parentAcc == null)
            {
                return;
            }
            if (parentAcc["CurrencyCode"].ToString().Length > 0)
            {
                this.luEdtBSCurrCode.EditValue = parentAcc["CurrencyCode"].ToString();
            }
            else
            {
                this.luEdtBSCurrCode.EditValue = myGeneralSetting.LocalCurrencyCode;
            }
            if (parentAcc["CashFlowCategory"].ToString().Length > 0)
            {
                this.luEdtBSCashFlowCategory.EditValue = parentAcc["CashFlowCategory"].ToString()[0];
            }
            else
            {
                this.luEdtBSCashFlowCategory.EditValue = "O";
            }

            if (parentAcc["ViewAccNo"] != DBNull.Value)
            {
                this.luEdtBSCurrCode.Enabled = false;
                this.luEdtBSCashFlowCategory.Enabled = false;
            }
            else
            {
                this.luEdtBSCurrCode.Enabled = true;
                this.luEdtBSCashFlowCategory.Enabled = true;
            }
        }

        #endregion
    }
}
