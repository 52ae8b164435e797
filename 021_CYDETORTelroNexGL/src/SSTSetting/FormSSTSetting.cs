/*
 * Loads the SST settings into a tabbed dialog, lets the user change them, and writes them back.
 * The constructor builds the controls, creates the settings command, and calls
 * InitializeUserControls, which binds each lookup editor to a builder and loads its stored value.
 * When OK is clicked, every editor value is saved through the same command. Each time the form is
 * activated, all lookup lists are refreshed. A link opens the account maintenance form if the user
 * has access, and Ctrl+Shift shortcuts jump to each tab.
 */
using System;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.AccountMaintenance;

namespace CYDETOR.TelroNex.GL.SSTSetting
{
    public partial class FormSSTSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// One builder per account lookup editor. The same builder instance is used again in
        /// FormSSTSetting_Activated to refresh its editor, so the pairing of builder and editor
        /// must stay one to one.
        /// </summary>
        NormalAccountLookupEditBuilder SSTCtrlLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder SSTPenaltyLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder SSTPaymentLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder SSTPaymentSalesLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder DeferredInputLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder DeferredOutputLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder ImportedServiceLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder ImportedServiceSalesLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder SalesTaxDeductionDebitLookupEdit = new NormalAccountLookupEditBuilder();
        NormalAccountLookupEditBuilder SalesTaxDeductionCreditLookupEdit = new NormalAccountLookupEditBuilder();
        /// <summary>
        /// The three document number format builders are each created with "JE", so every format
        /// lookup on this form draws from the same kind of list.
        /// </summary>
        DocNoFormatLookupEditBuilder mySSTControlDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("JE");
        DocNoFormatLookupEditBuilder mySSTPaymentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("JE");
        DocNoFormatLookupEditBuilder myReverseSSTPaymentDocNoFormatLookupEditBuilder = new DocNoFormatLookupEditBuilder("JE");

        /// <summary>
        /// Stored by the constructor and passed to every builder and to any form launched from
        /// here, so it must be set before InitializeUserControls runs.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The single source and sink for setting values: it is read when the form loads and
        /// written on OK.
        /// </summary>
        private SSTSettingCommand myCommand;
        /// <summary>
        /// Used only to check the access right before opening the account maintenance form.
        /// </summary>
        private UserAuthentication myUserAuthentication;

        /// <summary>
        /// The order here matters. The controls must exist, and the DB setting and command must be
        /// assigned, before InitializeUserControls binds the editors and reads values into them.
        /// </summary>
        public FormSSTSetting(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.myCommand = SSTSettingCommand.Create(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // Binds each editor and loads the saved values. Running it after the command exists
            // avoids a null command at load time.
            InitializeUserControls();

            this.Icon = CYDETOR.TelroNex.Application.Icon;
        }


        /// <summary>
        /// For each editor, BuildLookupEdit is called before EditValue is set, so the list it
        /// configures is already in place when the stored value is assigned. The checkbox is the
        /// only setting read as a boolean; all the others are read as strings.
        /// </summary>
        private void InitializeUserControls()
        {
            SSTCtrlLookupEdit.BuildLookupEdit(luEdtSSTControlAccNo.Properties, myDBSetting);
            luEdtSSTControlAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTControlAccNo);

            SSTPenaltyLookupEdit.BuildLookupEdit(luEdtSSTPenaltyAccNo.Properties, myDBSetting);
            luEdtSSTPenaltyAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTPenaltyAccNo);

            SSTPaymentLookupEdit.BuildLookupEdit(luEdtSSTPaymentAccNo.Properties, myDBSetting);
            luEdtSSTPaymentAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTPaymentAccNo);

            SSTPaymentSalesLookupEdit.BuildLookupEdit(luEdtSSTPaymentSalesAccNo.Properties, myDBSetting);
            luEdtSSTPaymentSalesAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTPaymentSalesAccNo);

            DeferredInputLookupEdit.BuildLookupEdit(luEdtDeferredInputTaxAccNo.Properties, myDBSetting);
            luEdtDeferredInputTaxAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.DeferredInputTaxAccNo);

            DeferredOutputLookupEdit.BuildLookupEdit(luEdtDeferredOutputTaxAccNo.Properties, myDBSetting);
            luEdtDeferredOutputTaxAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.DeferredOutputTaxAccNo);

            ImportedServiceLookupEdit.BuildLookupEdit(luEdtImportedServiceAccNo.Properties, myDBSetting);
            luEdtImportedServiceAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.ImportedServiceAccNo);

            ImportedServiceSalesLookupEdit.BuildLookupEdit(luEdtImportedServiceSalesAccNo.Properties, myDBSetting);
            luEdtImportedServiceSalesAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.ImportedServiceSalesAccNo);

            SalesTaxDeductionDebitLookupEdit.BuildLookupEdit(luEdtSalesTaxDeductionDebitAccNo.Properties, myDBSetting);
            luEdtSalesTaxDeductionDebitAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SalesTaxDeductionDebitAccNo);

            SalesTaxDeductionCreditLookupEdit.BuildLookupEdit(luEdtSalesTaxDeductionCreditAccNo.Properties, myDBSetting);
            luEdtSalesTaxDeductionCreditAccNo.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SalesTaxDeductionCreditAccNo);

            mySSTControlDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtSSTControlDocNoFormat.Properties, myDBSetting);
            luEdtSSTControlDocNoFormat.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTControlDocNoFormat);

            mySSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtSSTPaymentDocNoFormat.Properties, myDBSetting);
            luEdtSSTPaymentDocNoFormat.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.SSTPaymentDocNoFormat);

            myReverseSSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtReverseSSTPaymentDocNoFormat.Properties, myDBSetting);
            luEdtReverseSSTPaymentDocNoFormat.EditValue = myCommand.GetSSTSettingInString(SSTSettingName.ReverseSSTPaymentDocNoFormat);

            // The checkbox's NullStyle is set to Unchecked in the designer, so a missing value
            // shows as unchecked.
            chkUseSummarySubmittedJE.Checked = myCommand.GetSSTSettingInBoolean(SSTSettingName.UseSummaySubmitedJE);
        }

        /// <summary>
        /// Collects every editor value first, then writes all fourteen settings through the
        /// command. No value is checked here, so empty selections are saved as they are. The OK
        /// button carries DialogResult.OK, which closes the form when it is shown as a dialog.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // A cleared editor has a null EditValue. It is stored as an empty string rather than
            // skipped, so clearing a field in the form also clears the saved setting.
            string sstControlAccNo = luEdtSSTControlAccNo.EditValue == null ? string.Empty : luEdtSSTControlAccNo.EditValue.ToString();
            string sstPenaltyAccNo = luEdtSSTPenaltyAccNo.EditValue == null ? string.Empty : luEdtSSTPenaltyAccNo.EditValue.ToString();
            string sstPaymentAccNo = luEdtSSTPaymentAccNo.EditValue == null ? string.Empty : luEdtSSTPaymentAccNo.EditValue.ToString();
            string sstPaymentSalesAccNo = luEdtSSTPaymentSalesAccNo.EditValue == null ? string.Empty : luEdtSSTPaymentSalesAccNo.EditValue.ToString();
            string deferredInputTaxAccNo = luEdtDeferredInputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredInputTaxAccNo.EditValue.ToString();
            string deferredOutputTaxAccNo = luEdtDeferredOutputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredOutputTaxAccNo.EditValue.ToString();
            string importedServiceAccNo = luEdtImportedServiceAccNo.EditValue == null ? string.Empty : luEdtImportedServiceAccNo.EditValue.ToString();
            string importedServiceSalesAccNo = luEdtImportedServiceSalesAccNo.EditValue == null ? string.Empty : luEdtImportedServiceSalesAccNo.EditValue.ToString();
            string salesTaxDeductionDebitAccNo = luEdtSalesTaxDeductionDebitAccNo.EditValue == null ? string.Empty : luEdtSalesTaxDeductionDebitAccNo.EditValue.ToString();
            string salesTaxDeductionCreditAccNo = luEdtSalesTaxDeductionCreditAccNo.EditValue == null ? string.Empty : luEdtSalesTaxDeductionCreditAccNo.EditValue.ToString();
            string sstControlDocNoFormat = luEdtSSTControlDocNoFormat.EditValue == null ? string.Empty : luEdtSSTControlDocNoFormat.EditValue.ToString();
            string sstPaymentDocNoFormat = luEdtSSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtSSTPaymentDocNoFormat.EditValue.ToString();
            string reverseSSTPaymentDocNoFormat = luEdtReverseSSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtReverseSSTPaymentDocNoFormat.EditValue.ToString();
            // Checked is always true or false, so this setting has no empty case, unlike the
            // string fields above.
            bool useSummarySubmittedJE = chkUseSummarySubmittedJE.Checked;

            // Each call writes one setting by name. The order of the calls follows the reads above
            // and has no other dependency visible here.
            myCommand.SetSSTSetting(SSTSettingName.SSTControlAccNo, sstControlAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SSTPenaltyAccNo, sstPenaltyAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SSTPaymentAccNo, sstPaymentAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SSTPaymentSalesAccNo, sstPaymentSalesAccNo);
            myCommand.SetSSTSetting(SSTSettingName.DeferredInputTaxAccNo, deferredInputTaxAccNo);
            myCommand.SetSSTSetting(SSTSettingName.DeferredOutputTaxAccNo, deferredOutputTaxAccNo);
            myCommand.SetSSTSetting(SSTSettingName.ImportedServiceAccNo, importedServiceAccNo);
            myCommand.SetSSTSetting(SSTSettingName.ImportedServiceSalesAccNo, importedServiceSalesAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SalesTaxDeductionDebitAccNo, salesTaxDeductionDebitAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SalesTaxDeductionCreditAccNo, salesTaxDeductionCreditAccNo);
            myCommand.SetSSTSetting(SSTSettingName.SSTControlDocNoFormat, sstControlDocNoFormat);
            myCommand.SetSSTSetting(SSTSettingName.SSTPaymentDocNoFormat, sstPaymentDocNoFormat);
            myCommand.SetSSTSetting(SSTSettingName.ReverseSSTPaymentDocNoFormat, reverseSSTPaymentDocNoFormat);
            // The boolean is stored in its string form, for example "True" or "False", because
            // SetSSTSetting takes a string. This is the value GetSSTSettingInBoolean reads back
            // when the form loads.
            myCommand.SetSSTSetting(SSTSettingName.UseSummaySubmitedJE, useSummarySubmittedJE.ToString());

        }

        /// <summary>
        /// Closes without saving. Values changed in the editors are discarded because only
        /// sbtnOK_Click calls SetSSTSetting.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Activated fires each time the form regains focus, for example after switching back from
        /// the account maintenance form opened by the link. Every builder's Refresh is therefore
        /// called on its own editor at that point.
        /// </summary>
        private void FormSSTSetting_Activated(object sender, EventArgs e)
        {
            SSTCtrlLookupEdit.Refresh(luEdtSSTControlAccNo.Properties);
            SSTPenaltyLookupEdit.Refresh(luEdtSSTPenaltyAccNo.Properties);
            SSTPaymentLookupEdit.Refresh(luEdtSSTPaymentAccNo.Properties);
            SSTPaymentSalesLookupEdit.Refresh(luEdtSSTPaymentSalesAccNo.Properties);
            DeferredInputLookupEdit.Refresh(luEdtDeferredInputTaxAccNo.Properties);
            DeferredOutputLookupEdit.Refresh(luEdtDeferredOutputTaxAccNo.Properties);
            ImportedServiceLookupEdit.Refresh(luEdtImportedServiceAccNo.Properties);
            ImportedServiceSalesLookupEdit.Refresh(luEdtImportedServiceSalesAccNo.Properties);
            SalesTaxDeductionDebitLookupEdit.Refresh(luEdtSalesTaxDeductionDebitAccNo.Properties);
            SalesTaxDeductionCreditLookupEdit.Refresh(luEdtSalesTaxDeductionCreditAccNo.Properties);

            mySSTControlDocNoFormatLookupEditBuilder.Refresh(luEdtSSTControlDocNoFormat.Properties);
            mySSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtSSTPaymentDocNoFormat.Properties);
            myReverseSSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtReverseSSTPaymentDocNoFormat.Properties);
        }

        /// <summary>
        /// Opens the account maintenance form only when the current user passes the "GL_ACC_OPEN"
        /// access check.
        /// </summary>
        private void hylinkEditOpenAccountMaint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // When the check fails, the handler just returns, and nothing else happens here.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true))
            {
                return;
            }
            
            // Passes the assembly-qualified name so that LaunchAppForm can identify the form class
            // by string.
            LaunchAppForm(typeof(FormAccountMaintenance).AssemblyQualifiedName);
        }

        /// <summary>
        /// Starts a ThreadForm for the named class. The ThreadForm receives a one-element type
        /// array holding the runtime type of myDBSetting and a matching argument array holding
        /// myDBSetting itself, along with ThreadForm.DefaultInitFormFunc.
        /// </summary>
        public void LaunchAppForm(string className)
        {
            ThreadForm threadForm = new ThreadForm(className, new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting }, ThreadForm.DefaultInitFormFunc);
            threadForm.Show();

        }

        /// <summary>
        /// KeyPreview is set to true in the designer, so this handler sees key presses even while a
        /// child editor has focus.
        /// </summary>
        private void FormSSTSetting_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Shift && e.Control){
                if(e.KeyCode == Keys.C){
                    // The tab is switched before Focus is called, so the target editor is on the
                    // visible page when it receives focus.
                    if(tabControlMain.SelectedTabPage != tabPageSSTControlAccount){
                        tabControlMain.SelectedTabPage = tabPageSSTControlAccount;
                    }
                    luEdtSSTControlAccNo.Focus();
                    // Marks the key as handled so the focused control does not also process the
                    // same key press.
                    e.Handled = true;
                }
                else if(e.KeyCode == Keys.P) {
                    if(tabControlMain.SelectedTabPage != tabPageSSTOnPayment){
                        tabControlMain.SelectedTabPage = tabPageSSTOnPayment;
                    }
                    luEdtSSTPaymentAccNo.Focus();
                    e.Handled = true;
                }
                else if(e.KeyCode == Keys.T) {
                    if(tabControlMain.SelectedTabPage != tabPageSSTDate){
                        tabControlMain.SelectedTabPage = tabPageSSTDate;
                    }
                    luEdtDeferredInputTaxAccNo.Focus();
                    e.Handled = true;
                }
                else if(e.KeyCode == Keys.I) {
                    if(tabControlMain.SelectedTabPage != tabPageImportedService){
                        tabControlMain.SelectedTabPage = tabPageImportedService;
                    }
                    luEdtImportedServiceAccNo.Focus();
                    e.Handled = true;
                }
                else if(e.KeyCode == Keys.S){
                    if(tabControlMain.SelectedTabPage != tabPageSalesTaxDeduction){
                        tabControlMain.SelectedTabPage = tabPageSalesTaxDeduction;
                    }
                    luEdtSalesTaxDeductionDebitAccNo.Focus();
                    e.Handled = true;
                }                
            }
        }


    }
}
