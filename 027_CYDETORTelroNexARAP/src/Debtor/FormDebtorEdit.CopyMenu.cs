/*
 * Handles the debtor edit form's copy menu: loading another debtor's data into the one being
 * edited, or opening a new edit form prefilled from it, plus discount formula validation and
 * disposal. Both copy handlers build a DebtorDataAccess from myDBSetting and show any exception
 * through AppMessage rather than letting it escape the click event. The copy-from item is enabled
 * or disabled each time its submenu opens. Dispose detaches the module listener before releasing
 * components.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public partial class FormDebtorEdit : DevExpress.XtraEditors.XtraForm
    {
        #region Private Methods
        #region Dictionary
        private void barButtonItemCopyFromOtherDebtor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string selectedAccNo;
            selectedAccNo = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            // A null result from the find dialog means nothing was chosen, so no data is loaded.
            if (selectedAccNo != null)
            {
                try
                {
                    DebtorDataAccess debtorDataAccess;
                    debtorDataAccess = DebtorDataAccess.Create(myDBSetting);
                    DebtorEntity debtor = debtorDataAccess.GetDebtor(selectedAccNo);
                    // Copies the chosen debtor's data into myDebtor, the entity this form edits.
                    myDebtor.ImportData(debtor.Data);
                }
                catch (Exception exc)
                {
                    AppMessage.ShowErrorMessage((IWin32Window)null, exc.Message);
                }
            }
        }
        private void barButtonItemCopyToNewDebtor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_DEBTOR_MAINTENANCE_NEW", true))
            {
                return;
            }
            // Ending the pending edits pushes typed but uncommitted account number values into
            // myDebtor.Data before it is copied, so the new debtor gets the latest input.
            textEditAccNo.BindingManager.EndCurrentEdit();
            this.lookUpEditControlAccNo.BindingManager.EndCurrentEdit();
            try
            {
                DebtorDataAccess debtorDataAccess;
                debtorDataAccess = DebtorDataAccess.Create(myDBSetting);
                DebtorEntity newDebtor = debtorDataAccess.NewDebtor();
                newDebtor.ImportData(myDebtor.Data);
                ThreadForm threadForm;
                // The new form runs through ThreadForm, given the form type by assembly-qualified
                // name and the New action, the prefilled entity and the database setting.
                threadForm = new ThreadForm(typeof(FormDebtorEdit).AssemblyQualifiedName, new object[] { DebtorFormAction.New, newDebtor, myDBSetting });
                threadForm.Show();
            }
            catch (Exception exc)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, exc.Message);
            }
        }
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            // Checked on every popup, so the item follows the current form action; in View mode
            // nothing can be copied in.
            barButtonItemCopyFromOtherDebtor.Enabled = myFormAction != DebtorFormAction.View;
        }
        #endregion
        private void textEditDetailDiscount_Validating(object sender, CancelEventArgs e)
        {
            TextEdit textEditDetailDiscount = sender as TextEdit;
            string discountFormula = string.Empty;
            object editValue = textEditDetailDiscount.EditValue;
            if (editValue != null)
            {
                discountFormula = editValue.ToString();
            }
            // A null or empty formula passes validation.
            if (discountFormula.Length == 0) return;

            try
            {
                // The formula is applied to a zero amount only to test it; the result is
                // discarded. An AppException puts its message on the editor and cancels, keeping
                // focus there; other exceptions are not caught here.
                CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0m, discountFormula);
            }
            catch (AppException appException)
            {
                textEditDetailDiscount.ErrorText = appException.Message;
                e.Cancel = true;
            }
        }
        #endregion
        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the delegate keeps the module controller from calling back into a
                // disposed form.
                if (myModuleDelegate != null)
                {
                    CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
                }
                if (components != null)
			{
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
