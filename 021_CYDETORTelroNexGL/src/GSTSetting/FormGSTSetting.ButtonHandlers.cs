/*
 * Handles the button, activation and hyperlink events of the GST settings form. OK reads every
 * account, document number format, checkbox and bank text editor into a local. A null lookup value
 * becomes an empty string and each checkbox becomes its bool text. It then passes each value to
 * myCommand.SetGSTSetting under a GSTSettingName key. Activation reruns the Refresh of every
 * lookup builder against its editor's Properties, and the account maintenance link checks an
 * access right before launching that form on a ThreadForm that is given myDBSetting.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.AccountMaintenance;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTSetting : XtraForm
    {
        /// <summary>
        /// Starts the form named by className through a ThreadForm and hands it this form's
        /// myDBSetting as the one argument. Callers must pass a name the launcher can resolve,
        /// which is why hylinkEditOpenAccountMaint_OpenLink passes an assembly-qualified name.
        /// </summary>
        public void LaunchAppForm(string className)
        {
            // The type array and the argument array are built in step, with one entry each:
            // myDBSetting's runtime type next to myDBSetting itself. Adding an argument means
            // adding its type at the same position. A null myDBSetting throws
            // NullReferenceException at GetType, before the launcher exists.
            ThreadForm launcher = new ThreadForm(className, new Type[] { myDBSetting.GetType() }, new object[] { myDBSetting }, ThreadForm.DefaultInitFormFunc);
            // LaunchAppForm keeps no reference to the launcher after calling Show.
            launcher.Show();
        }

        /// <summary>
        /// Collects every setting from the form and writes it through myCommand in two phases. All
        /// editor values are first read into locals, and then each one is passed to SetGSTSetting
        /// with its key. Every value written is a string. A lookup with no EditValue becomes
        /// string.Empty, a checkbox becomes bool.ToString(), and four of the bank fields are taken
        /// from Text as typed. The handler neither closes the form nor shows a message; only
        /// sbtnCancel_Click calls Close.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Each read follows one pattern: a null EditValue gives string.Empty, and any other
            // value gives its ToString(). For example, an unselected AR bad debt lookup yields an
            // empty string. Clearing a lookup and pressing OK therefore writes an empty value
            // under that key rather than skipping it.
            string strARBDAccNo = luEdtARBDAccNo.EditValue == null ? string.Empty : luEdtARBDAccNo.EditValue.ToString();
            string strARBDRAccNo = luEdtARBDRAccNo.EditValue == null ? string.Empty : luEdtARBDRAccNo.EditValue.ToString();
            string strARBDRRAccNo = luEdtARBDRRAccNo.EditValue == null ? string.Empty : luEdtARBDRRAccNo.EditValue.ToString();
            string strARBDRRSalesAccNo = luEdtARBDRRSalesAccNo.EditValue == null ? string.Empty : luEdtARBDRRSalesAccNo.EditValue.ToString();

            // The AP block is not a mirror of the AR block. AR has a recovery sales account where
            // AP has a relief sales account, so match each local to its own editor rather than
            // copying the AR pattern.
            string strAPBDAccNo = luEdtAPBDAccNo.EditValue == null ? string.Empty : luEdtAPBDAccNo.EditValue.ToString();
            string strAPBDRAccNo = luEdtAPBDRAccNo.EditValue == null ? string.Empty : luEdtAPBDRAccNo.EditValue.ToString();
            string strAPBDRSalesAccNo = luEdtAPBDRSalesAccNo.EditValue == null ? string.Empty : luEdtAPBDRSalesAccNo.EditValue.ToString();
            string strAPBDRRAccNo = luEdtAPBDRRAccNo.EditValue == null ? string.Empty : luEdtAPBDRRAccNo.EditValue.ToString();

            // The GST control account is read here but written inside the AP call block below.
            // That placement changes only the grouping, not the key that is used.
            string strGSTControlAccNo = luEdtGSTControlAccNo.EditValue == null ? string.Empty : luEdtGSTControlAccNo.EditValue.ToString();
            string strGiftRuleGSTAccNo = luEdtGiftRuleGSTAccNo.EditValue == null ? string.Empty : luEdtGiftRuleGSTAccNo.EditValue.ToString();
            string strGiftRuleGSTSalesAccNo = luEdtGiftRuleGSTSalesAccNo.EditValue == null ? string.Empty : luEdtGiftRuleGSTSalesAccNo.EditValue.ToString();

            string strGSTDOAccNo = luEdtGSTDOAccNo.EditValue == null ? string.Empty : luEdtGSTDOAccNo.EditValue.ToString();
            string strGSTPaymentAccNo = luEdtGSTPaymentAccNo.EditValue == null ? string.Empty : luEdtGSTPaymentAccNo.EditValue.ToString();
            string strGSTPaymentSalesAccNo = luEdtGSTPaymentSalesAccNo.EditValue == null ? string.Empty : luEdtGSTPaymentSalesAccNo.EditValue.ToString();
            string strGSTRealizedGainLossAccNo = luEdtGSTRealizedGainLossAccNo.EditValue == null ? string.Empty : luEdtGSTRealizedGainLossAccNo.EditValue.ToString();
            string strImportedServiceSalesAccNo = luEdtImportedServiceSalesAccNo.EditValue == null ? string.Empty : luEdtImportedServiceSalesAccNo.EditValue.ToString();
            string strATMSSalesAccNo = luEdtATMSSalesAccNo.EditValue == null ? string.Empty : luEdtATMSSalesAccNo.EditValue.ToString();
            // This is a free-text editor, not a lookup, but it goes through the same null-to-empty
            // mapping. A blank entry is saved as an empty string under ATSSPLNo.
            string strATSSPLNo = txtATSSPLNo.EditValue == null ? string.Empty : txtATSSPLNo.EditValue.ToString();

            // The partial exemption group has two expense lookups and two annual adjustment
            // lookups, told apart only by the 2 in their names. Each local, its editor and its
            // later key must keep that suffix in step, or one account lands under the other's key.
            string strDeferredInputTaxAccNo = luEdtDeferredInputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredInputTaxAccNo.EditValue.ToString();
            string strDeferredOutputTaxAccNo = luEdtDeferredOutputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredOutputTaxAccNo.EditValue.ToString();
            string strPartialExemptionGSTExpensesAccNo = luEdtPartialExemptionGSTExpensesAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionGSTExpensesAccNo.EditValue.ToString();
            string strPartialExemptionAnnualAdjAccNo = luEdtPartialExemptionAnnualAdjAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdjAccNo.EditValue.ToString();
            string strPartialExemptionGSTExpenses2AccNo = luEdtPartialExemptionGSTExpenses2AccNo.EditValue == null ? string.Empty : luEdtPartialExemptionGSTExpenses2AccNo.EditValue.ToString();
            string strPartialExemptionAnnualAdj2AccNo = luEdtPartialExemptionAnnualAdj2AccNo.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdj2AccNo.EditValue.ToString();
            string strPartialExemptionSalesAccNo = luEdtPartialExemptionSalesAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionSalesAccNo.EditValue.ToString();
            string strCapitalGoodsAdjGSTExpensesAccNo = luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue.ToString();
            string strCapitalGoodsAdjGSTIncomeAccNo = luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue.ToString();
            string strCapitalGoodsAdjSalesAccNo = luEdtCapitalGoodsAdjSalesAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjSalesAccNo.EditValue.ToString();
	    // The CIMB payment method is a lookup, so it goes through the null-to-empty mapping. The
	    // other four CIMB fields are written from their Text property at the end of the handler
	    // instead.
	    string strCIMBPaymentMethod = luEdtCIMBPaymentMethod.EditValue == null ? string.Empty : luEdtCIMBPaymentMethod.EditValue.ToString();

            // The document number format lookups are editors separate from the account lookups
            // above, even where they share a prefix such as ARBD. An ARBD account and an ARBD
            // format are distinct settings with distinct keys.
            string strARBDDocNoFormat = luEdtARBDDocNoFormat.EditValue == null ? string.Empty : luEdtARBDDocNoFormat.EditValue.ToString();
            string strARBDRDocNoFormat = luEdtARBDRDocNoFormat.EditValue == null ? string.Empty : luEdtARBDRDocNoFormat.EditValue.ToString();
            string strARBDRRDocNoFormat = luEdtARBDRRDocNoFormat.EditValue == null ? string.Empty : luEdtARBDRRDocNoFormat.EditValue.ToString();

            string strAPBDDocNoFormat = luEdtAPBDDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDDocNoFormat.EditValue.ToString();
            string strAPBDRDocNoFormat = luEdtAPBDRDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDRDocNoFormat.EditValue.ToString();
            string strAPBDRRDocNoFormat = luEdtAPBDRRDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDRRDocNoFormat.EditValue.ToString();

            // GST DO and GST payment each have a normal format and a reverse format under separate
            // keys. Leaving a reverse lookup empty stores an empty string for it even when the
            // normal one is set.
            string strGSTDODocNoFormat = luEdtGSTDODocNoFormat.EditValue == null ? string.Empty : luEdtGSTDODocNoFormat.EditValue.ToString();
            string strReverseGSTDODocNoFormat = luEdtReverseGSTDODocNoFormat.EditValue == null ? string.Empty : luEdtReverseGSTDODocNoFormat.EditValue.ToString();
            string strGSTPaymentDocNoFormat = luEdtGSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtGSTPaymentDocNoFormat.EditValue.ToString();
            string strReverseGSTPaymentDocNoFormat = luEdtReverseGSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtReverseGSTPaymentDocNoFormat.EditValue.ToString();
            string strGSTRealizedGainLossDocNoFormat = luEdtGSTRealizedGainLossDocNoFormat.EditValue == null ? string.Empty : luEdtGSTRealizedGainLossDocNoFormat.EditValue.ToString();
            string strGSTControlDocNoFormat = luEdtGSTControlDocNoFormat.EditValue == null ? string.Empty : luEdtGSTControlDocNoFormat.EditValue.ToString();
            string strGSTGiftRuleDocNoFormat = luEdtGSTGiftRuleDocNoFormat.EditValue == null ? string.Empty : luEdtGSTGiftRuleDocNoFormat.EditValue.ToString();
            string strPartialExemptionTaxablePeriodDocNoFormat = luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue.ToString();
            string strPartialExemptionTaxablePeriodAdjDocNoFormat = luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue.ToString();
            string strPartialExemptionAnnualAdjDocNoFormat = luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue.ToString();
            string strCapitalGoodsAnnualAdjDocNoFormat = luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue == null ? string.Empty : luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue.ToString();

            // Checkbox states are held as bools and turned into strings only at the write, so none
            // of these four can ever produce an empty value. For example, a checked box is written
            // as "True", not as "1" or an empty string.
            bool boolUseSubmittedJE = chkUseSummarySubmittedJE.Checked;
            bool boolUseCancelledDocForBadDebt = chkUseCancelledDocForBadDebt.Checked;
            bool boolDoNotShowBankReconRemindMessage = chkDoNotShowBankReconRemindMessage.Checked;
            bool boolProcessPartialExemptionPeriodAdjDoc = chkProcessPartialExemptionPeriodAdjDoc.Checked;

            // Each value is saved under the same GSTSettingName member InitializeUserControls reads it
            // from (the name is the stored key). The pairing of key to value exists
            // only in these calls, so a swapped key silently stores an account under the wrong
            // setting.
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtAccNo, strARBDAccNo);
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtReliefAccNo, strARBDRAccNo);
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoveryAccNo, strARBDRRAccNo);
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoverySalesAccNo, strARBDRRSalesAccNo);

            myCommand.SetGSTSetting(GSTSettingName.APBadDebtAccNo, strAPBDAccNo);
            myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefAccNo, strAPBDRAccNo);
            myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefSalesAccNo, strAPBDRSalesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.APBadDebtRecoveryAccNo, strAPBDRRAccNo);
            myCommand.SetGSTSetting(GSTSettingName.GSTControlAccNo, strGSTControlAccNo);

            myCommand.SetGSTSetting(GSTSettingName.GiftRuleGSTAccNo, strGiftRuleGSTAccNo);
            myCommand.SetGSTSetting(GSTSettingName.GiftRuleGSTSalesAccNo, strGiftRuleGSTSalesAccNo);

            myCommand.SetGSTSetting(GSTSettingName.GSTDOAccNo, strGSTDOAccNo);
            myCommand.SetGSTSetting(GSTSettingName.GSTPaymentAccNo, strGSTPaymentAccNo);
            myCommand.SetGSTSetting(GSTSettingName.GSTPaymentSalesAccNo, strGSTPaymentSalesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.GSTRealizedGainLossAccNo, strGSTRealizedGainLossAccNo);
            myCommand.SetGSTSetting(GSTSettingName.ImportedServiceSalesAccNo, strImportedServiceSalesAccNo);

            myCommand.SetGSTSetting(GSTSettingName.ATMSSalesAccNo, strATMSSalesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.ATSSPLNo, strATSSPLNo);

            myCommand.SetGSTSetting(GSTSettingName.DeferredInputTaxAccNo, strDeferredInputTaxAccNo);
            myCommand.SetGSTSetting(GSTSettingName.DeferredOutputTaxAccNo, strDeferredOutputTaxAccNo);

            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionGSTExpensesAccNo, strPartialExemptionGSTExpensesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdjAccNo, strPartialExemptionAnnualAdjAccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionGSTExpenses2AccNo, strPartialExemptionGSTExpenses2AccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdj2AccNo, strPartialExemptionAnnualAdj2AccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionSalesAccNo, strPartialExemptionSalesAccNo);

            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo, strCapitalGoodsAdjGSTExpensesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo, strCapitalGoodsAdjGSTIncomeAccNo);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjSalesAccNo, strCapitalGoodsAdjSalesAccNo);

            // The local boolUseSubmittedJE carries chkUseSummarySubmittedJE and is stored under
            // UseSummarySubmittedJE. It is written between the account block and the format block,
            // apart from the other three checkbox settings further down.
            myCommand.SetGSTSetting(GSTSettingName.UseSummarySubmittedJE, boolUseSubmittedJE.ToString());

            // Each format key takes the value read from the DocNoFormat lookup of the same stem
            // above. The AR and AP groups both follow the order base, relief, recovery.
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtDocNoFormat, strARBDDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtReliefDocNoFormat, strARBDRDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoveryDocNoFormat, strARBDRRDocNoFormat);

            myCommand.SetGSTSetting(GSTSettingName.APBadDebtDocNoFormat, strAPBDDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefDocNoFormat, strAPBDRDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.APBadDebtRecoveryDocNoFormat, strAPBDRRDocNoFormat);

            myCommand.SetGSTSetting(GSTSettingName.GSTDODocNoFormat, strGSTDODocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.ReverseGSTDODocNoFormat, strReverseGSTDODocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.GSTPaymentDocNoFormat, strGSTPaymentDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.ReverseGSTPaymentDocNoFormat, strReverseGSTPaymentDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.GSTRealizedGainLossDocNoFormat, strGSTRealizedGainLossDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.GSTControlDocNoFormat, strGSTControlDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.GSTGiftRuleDocNoFormat, strGSTGiftRuleDocNoFormat);
            // Keep each partial exemption and capital goods format key paired with its own format
            // lookup.
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionTaxablePeriodDocNoFormat, strPartialExemptionTaxablePeriodDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionTaxablePeriodAdjDocNoFormat, strPartialExemptionTaxablePeriodAdjDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdjDocNoFormat, strPartialExemptionAnnualAdjDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAnnualAdjDocNoFormat, strCapitalGoodsAnnualAdjDocNoFormat);

            // These checkbox settings are written unconditionally, so pressing OK overwrites all
            // three with the current checkbox states even if they were not touched.
            myCommand.SetGSTSetting(GSTSettingName.UseCancelledDocForBadDebt, boolUseCancelledDocForBadDebt.ToString());
            myCommand.SetGSTSetting(GSTSettingName.DoNotShowBankReconRemindMessage, boolDoNotShowBankReconRemindMessage.ToString());
            // This entry holds the checkbox state as a "True" or "False" string.
            myCommand.SetGSTSetting(GSTSettingName.ProcessPartialExemptionPeriodAdjDoc, boolProcessPartialExemptionPeriodAdjDoc.ToString());

            // eInvoice Setting
            myCommand.SetGSTSetting(GSTSettingName.CIMBCorporateID, textEditCorporateID.Text);
            // Like the corporate ID above, the system ID, authorization key and debit account
            // number are passed straight from Text, with no null mapping or trimming. The debit
            // account editor's text is stored under CIMBBankAccNo.
            myCommand.SetGSTSetting(GSTSettingName.CIMBSystemID, textEditSystemID.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBAuthorizationKey, textEditAuthorizationKey.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBBankAccNo, textEditDebitAccNo.Text);
            // The payment method uses the lookup value read at the start of the handler, not the
            // editor's Text.
            myCommand.SetGSTSetting(GSTSettingName.CIMBPaymentMethod, strCIMBPaymentMethod);
        }

        /// <summary>
        /// Nothing is passed to SetGSTSetting here, so Cancel does not write the editors' current
        /// values.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hands each lookup editor's Properties to its builder's Refresh. Activated fires every
        /// time the form regains focus, including when the user comes back from the account
        /// maintenance form opened by the link below, so every refresh reruns then. A new lookup
        /// needs its Refresh added here as well as its read and write in sbtnOK_Click.
        /// </summary>
        private void FormGSTSetting_Activated(object sender, EventArgs e)
        {
            //ARBDR Main A/C
            this.ARBDRLookupEdit.Refresh(luEdtARBDRAccNo.Properties);

            //ARBD Main A/C
            this.ARBDLookupEdit.Refresh(luEdtARBDAccNo.Properties);

            //ARBDRR Main A/C
            this.ARBDRRLookupEdit.Refresh(luEdtARBDRRAccNo.Properties);

            //ARBDRRSales Main A/C
            this.ARBDRRSalesLookupEdit.Refresh(luEdtARBDRRSalesAccNo.Properties);

            //APBDR Main A/C
            this.APBDRLookupEdit.Refresh(luEdtAPBDRAccNo.Properties);

            //APBDRSales Main A/C
            this.APBDRSalesLookupEdit.Refresh(luEdtAPBDRSalesAccNo.Properties);

            //APBD Main A/C
            this.APBDLookupEdit.Refresh(luEdtAPBDAccNo.Properties);

            //APBDRR	 Main A/C
            this.APBDRRLookupEdit.Refresh(luEdtAPBDRRAccNo.Properties);

            //GST Control Main A/C
            this.GSTCtrlLookupEdit.Refresh(luEdtGSTControlAccNo.Properties);

            //GST Gift Rule Main A/C
            this.GiftRuleGSTLookUpEdit.Refresh(luEdtGiftRuleGSTAccNo.Properties);

            //GST Gift Rule Sales Main A/C
            this.GiftRuleGSTSalesLookUpEdit.Refresh(luEdtGiftRuleGSTSalesAccNo.Properties);

            //GSTDO Main A/C
            this.GSTDOLookupEdit.Refresh(luEdtGSTDOAccNo.Properties);  

            //GST Payment Main A/C
            this.GSTPaymentLookupEdit.Refresh(luEdtGSTPaymentAccNo.Properties);

            //GST Payment Sales Main A/C
            this.GSTPaymentSalesLookupEdit.Refresh(luEdtGSTPaymentSalesAccNo.Properties);

            //GST Realized Gain/Loss Main A/C
            this.GSTRealizedGainLossLookupEdit.Refresh(luEdtGSTRealizedGainLossAccNo.Properties);

            //Imported Service Main A/C
            this.ImportedServiceSalesLookupEdit.Refresh(luEdtImportedServiceSalesAccNo.Properties);

            //Service Taxable i.e. Service Sales
            this.ATMSSalesLookupEdit.Refresh(luEdtATMSSalesAccNo.Properties);

            //PMI: Deferment of Input Tax 
            this.DeferredInputLookupEdit.Refresh(luEdtDeferredInputTaxAccNo.Properties);

            //PMO: Deferment of Output Tax 
            this.DeferredOutputLookupEdit.Refresh(luEdtDeferredOutputTaxAccNo.Properties);

            // Partial Exemption - Partial Exemption GST Expenses Main A/C
            this.PartialExemptionGSTExpensesLookupEdit.Refresh(luEdtPartialExemptionGSTExpensesAccNo.Properties);

            // Partial Exemption - Annual Adj. Main A/C
            this.PartialExemptionAnnualAdjLookupEdit.Refresh(luEdtPartialExemptionAnnualAdjAccNo.Properties);

            // Partial Exemption - Partial Exemption GST Expenses2 Main A/C
            this.PartialExemptionGSTExpenses2LookupEdit.Refresh(luEdtPartialExemptionGSTExpenses2AccNo.Properties);

            // Partial Exemption - Partial Exemption Annual Adj.2 Main A/C
            this.PartialExemptionAnnualAdj2LookupEdit.Refresh(luEdtPartialExemptionAnnualAdj2AccNo.Properties);

            // Partial Exemption - Partial Exemption Sales Main A/C
            this.PartialExemptionSalesLookupEdit.Refresh(luEdtPartialExemptionSalesAccNo.Properties);

            // Capital Good Adj - Capital Good Adj GST Expenses Main A/C
            this.CapitalGoodsAdjGSTExpensesLookupEdit.Refresh(luEdtCapitalGoodsAdjGSTExpensesAccNo.Properties);

            // Capital Good Adj - Capital Good Adj GST Income Main A/C
            this.CapitalGoodsAdjGSTIncomeLookupEdit.Refresh(luEdtCapitalGoodsAdjGSTIncomeAccNo.Properties);

            // Capital Good Adj - Capital Good Adj Sales Main A/C
            this.CapitalGoodsAdjSalesLookupEdit.Refresh(luEdtCapitalGoodsAdjSalesAccNo.Properties);

	    // This builder is reached through a field named CIMBPaymentMethod rather than one ending
	    // in LookupEdit. It feeds the lookup whose value sbtnOK_Click saves under the
	    // CIMBPaymentMethod key.
	    this.CIMBPaymentMethod.Refresh(luEdtCIMBPaymentMethod.Properties);
            //ARBDR Doc No Format
            myARBDRDocNoFormatLookupEditBuilder.Refresh(luEdtARBDRDocNoFormat.Properties);

            //ARBDRR DocNo Format
            myARBDRRDocNoFormatLookupEditBuilder.Refresh(luEdtARBDRRDocNoFormat.Properties);

            //ARBD DocNo Format
            myARBDDocNoFormatLookupEditBuilder.Refresh(luEdtARBDDocNoFormat.Properties);

            //APBDR Doc No Format
            myAPBDRDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDRDocNoFormat.Properties);

            //APBDRR DocNo Format
            myAPBDRRDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDRRDocNoFormat.Properties);

            //APBD DocNo Format
            myAPBDDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDDocNoFormat.Properties);

            //GSTDO Doc No Format
            myGSTDODocNoFormatLookupEditBuilder.Refresh(luEdtGSTDODocNoFormat.Properties);

            // The reverse GST DO format is refreshed right after the normal GST DO format,
            // matching how the payment pair below is ordered.
            myReverseGSTDODocNoFormatLookupEditBuilder.Refresh(luEdtReverseGSTDODocNoFormat.Properties);

            //GST Payment Doc No Format
            myGSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtGSTPaymentDocNoFormat.Properties);

            //GST Reverse Payment Doc No Format
            myReverseGSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtReverseGSTPaymentDocNoFormat.Properties);

            //GST Realized Gain/Loss Doc No Format
            myGSTRealizedGainLossDocNoFormatLookupEditBuilder.Refresh(luEdtGSTRealizedGainLossDocNoFormat.Properties);

            //GST Control Doc No Format
            myGSTControlDocNoFormatLookupEditBuilder.Refresh(luEdtGSTControlDocNoFormat.Properties);

            // Partial Exemption - Taxable Period Doc No Format
            this.myPartialExemptionTaxablePeriodDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionTaxablePeriodDocNoFormat.Properties);

            // Partial Exemption - Taxable Period Adj. Doc No Format
            this.myPartialExemptionTaxablePeriodAdjDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.Properties);

            // Partial Exemption - Annual Adj. Doc No Format
            this.myPartialExemptionAnnualAdjDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionAnnualAdjDocNoFormat.Properties);

            //Capital Goods Annual Adj. Doc No Format 
            myCapitalGoodsAnnualAdjDocNoFormatLookupEditBuilder.Refresh(luEdtCapitalGoodsAnnualAdjDocNoFormat.Properties); 
        }

        /// <summary>
        /// Opens account maintenance from the hyperlink, gated on the GL_ACC_OPEN access right.
        /// When the user later returns focus to this form, FormGSTSetting_Activated reruns its
        /// refreshes.
        /// </summary>
        private void hylinkEditOpenAccountMaint_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // When IsAccessible returns false, the handler returns at once and no form is
            // launched.
            if (myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true) == false)
                return;
            // The form class is passed as its assembly-qualified name, the string LaunchAppForm
            // forwards to ThreadForm. That name carries the assembly holding
            // FormAccountMaintenance, which a bare class name would not.
            LaunchAppForm(typeof(FormAccountMaintenance).AssemblyQualifiedName);
        }
    }
}
