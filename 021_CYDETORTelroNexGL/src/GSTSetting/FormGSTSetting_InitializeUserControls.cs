/*
 * Loads the stored GST settings into the editors of the GST setting form. For each account or
 * document number format lookup edit, a builder first configures the edit's Properties using
 * myDBSetting. The stored value is then read from myCommand by its GSTSettingName key and assigned
 * as the EditValue. Check boxes take boolean settings, and a few text edits take string settings
 * directly. The method depends on the form's myDBSetting and myCommand, which must both be
 * assigned before it runs.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Every lookup edit below follows the same two-step order: build, then assign. The value
        /// is assigned only after the builder has configured that edit's Properties. Adding a new
        /// setting means adding both lines in this order, each with its own builder and its own
        /// key.
        /// </summary>
        private void InitializeUserControls() {
            // Each builder receives only the edit's Properties and the shared myDBSetting. The
            // builder decides what the list holds, and the key passed to GetGSTSettingInString
            // decides which stored value is selected. For example, for luEdtARBDRAccNo the key
            // ARBadDebtReliefAccNo is read as a string and becomes the edit's EditValue.
            ARBDRLookupEdit.BuildLookupEdit(luEdtARBDRAccNo.Properties, this.myDBSetting);
            luEdtARBDRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefAccNo);
            ARBDLookupEdit.BuildLookupEdit(luEdtARBDAccNo.Properties, this.myDBSetting);
            luEdtARBDAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtAccNo);
            ARBDRRLookupEdit.BuildLookupEdit(luEdtARBDRRAccNo.Properties, this.myDBSetting);
            luEdtARBDRRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryAccNo);
            ARBDRRSalesLookupEdit.BuildLookupEdit(luEdtARBDRRSalesAccNo.Properties, this.myDBSetting);
            luEdtARBDRRSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoverySalesAccNo);

            // The AP group mirrors the AR group above, with one difference. It has a relief sales
            // account (APBadDebtReliefSalesAccNo) where the AR group has a recovery sales account.
            // Each edit still has its own builder field and its own key.
            APBDRLookupEdit.BuildLookupEdit(luEdtAPBDRAccNo.Properties, this.myDBSetting);
            luEdtAPBDRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefAccNo);
            APBDRSalesLookupEdit.BuildLookupEdit(luEdtAPBDRSalesAccNo.Properties, this.myDBSetting);
            luEdtAPBDRSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefSalesAccNo);
            APBDLookupEdit.BuildLookupEdit(luEdtAPBDAccNo.Properties, this.myDBSetting);
            luEdtAPBDAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtAccNo);
            APBDRRLookupEdit.BuildLookupEdit(luEdtAPBDRRAccNo.Properties, this.myDBSetting);
            luEdtAPBDRRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryAccNo);

            // These are account edits for GST control, gift rule, DO, payment and realized gain or
            // loss. The gift rule and payment settings each come as a plain key and a Sales key,
            // so the two edits can hold different values.
            GSTCtrlLookupEdit.BuildLookupEdit(luEdtGSTControlAccNo.Properties, this.myDBSetting);
            luEdtGSTControlAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);
            GiftRuleGSTLookUpEdit.BuildLookupEdit(luEdtGiftRuleGSTAccNo.Properties, this.myDBSetting);
            luEdtGiftRuleGSTAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTAccNo);
            GiftRuleGSTSalesLookUpEdit.BuildLookupEdit(luEdtGiftRuleGSTSalesAccNo.Properties, this.myDBSetting);
            luEdtGiftRuleGSTSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTSalesAccNo);
            GSTDOLookupEdit.BuildLookupEdit(luEdtGSTDOAccNo.Properties, this.myDBSetting);
            luEdtGSTDOAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTDOAccNo);
            GSTPaymentLookupEdit.BuildLookupEdit(luEdtGSTPaymentAccNo.Properties, this.myDBSetting);
            luEdtGSTPaymentAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentAccNo);
            GSTPaymentSalesLookupEdit.BuildLookupEdit(luEdtGSTPaymentSalesAccNo.Properties, this.myDBSetting);
            luEdtGSTPaymentSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentSalesAccNo);
            GSTRealizedGainLossLookupEdit.BuildLookupEdit(luEdtGSTRealizedGainLossAccNo.Properties, this.myDBSetting);
            luEdtGSTRealizedGainLossAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTRealizedGainLossAccNo);

            // The imported service and ATMS sales accounts are loaded the same way, each from its
            // own key.
            ImportedServiceSalesLookupEdit.BuildLookupEdit(luEdtImportedServiceSalesAccNo.Properties, this.myDBSetting);
            luEdtImportedServiceSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ImportedServiceSalesAccNo);
            ATMSSalesLookupEdit.BuildLookupEdit(luEdtATMSSalesAccNo.Properties, this.myDBSetting);
            luEdtATMSSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ATMSSalesAccNo);
            // txtATSSPLNo has no builder call. It is a plain edit whose value comes straight from
            // the string setting ATSSPLNo, so any stored text is shown as it is, with no list to
            // match against.
            txtATSSPLNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ATSSPLNo);

            // The deferred input and deferred output tax accounts use separate builders and keys,
            // so each one is loaded on its own.
            DeferredInputLookupEdit.BuildLookupEdit(luEdtDeferredInputTaxAccNo.Properties, this.myDBSetting);
            luEdtDeferredInputTaxAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

            DeferredOutputLookupEdit.BuildLookupEdit(luEdtDeferredOutputTaxAccNo.Properties, this.myDBSetting);
            luEdtDeferredOutputTaxAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);

            // Partial exemption has five account edits. The 2-suffixed expenses and annual
            // adjustment edits read distinct keys (PartialExemptionGSTExpenses2AccNo,
            // PartialExemptionAnnualAdj2AccNo) rather than sharing the unsuffixed ones. Each edit
            // must keep its own key when changed.
            PartialExemptionGSTExpensesLookupEdit.BuildLookupEdit(luEdtPartialExemptionGSTExpensesAccNo.Properties, this.myDBSetting);
            luEdtPartialExemptionGSTExpensesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionGSTExpensesAccNo);
            PartialExemptionAnnualAdjLookupEdit.BuildLookupEdit(luEdtPartialExemptionAnnualAdjAccNo.Properties, this.myDBSetting);
            luEdtPartialExemptionAnnualAdjAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdjAccNo);
            PartialExemptionGSTExpenses2LookupEdit.BuildLookupEdit(luEdtPartialExemptionGSTExpenses2AccNo.Properties, this.myDBSetting);
            luEdtPartialExemptionGSTExpenses2AccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionGSTExpenses2AccNo);
            PartialExemptionAnnualAdj2LookupEdit.BuildLookupEdit(luEdtPartialExemptionAnnualAdj2AccNo.Properties, this.myDBSetting);
            luEdtPartialExemptionAnnualAdj2AccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdj2AccNo);
            PartialExemptionSalesLookupEdit.BuildLookupEdit(luEdtPartialExemptionSalesAccNo.Properties, this.myDBSetting);
            luEdtPartialExemptionSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionSalesAccNo);


            //Capital Goods PE
            CapitalGoodsAdjGSTExpensesLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjGSTExpensesAccNo.Properties, this.myDBSetting);
            // The three capital goods adjustment edits each pair a builder with its key in the
            // same build-then-assign order.
            luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo);

            CapitalGoodsAdjGSTIncomeLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjGSTIncomeAccNo.Properties, this.myDBSetting);
            luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo);

            CapitalGoodsAdjSalesLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjSalesAccNo.Properties, this.myDBSetting);
            luEdtCapitalGoodsAdjSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjSalesAccNo);

            // Boolean settings are read through GetGSTSettingInBoolean and assigned to Checked
            // instead of EditValue. This one sits among the account edits but does not depend on
            // them.
            chkUseSummarySubmittedJE.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.UseSummarySubmittedJE);

            //Doc No Format for GST
            myARBDRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDRDocNoFormat.Properties, this.myDBSetting);
            // Document number format edits use builders held in my-prefixed fields, separate from
            // the account builders above. Each format key is distinct from the account key of the
            // same document type, for example ARBadDebtReliefDocNoFormat versus
            // ARBadDebtReliefAccNo.
            luEdtARBDRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefDocNoFormat);

            myARBDRRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDRRDocNoFormat.Properties, this.myDBSetting);
            luEdtARBDRRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryDocNoFormat);

            myARBDDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDDocNoFormat.Properties, this.myDBSetting);
            luEdtARBDDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtDocNoFormat);

            myAPBDRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDRDocNoFormat.Properties, this.myDBSetting);
            luEdtAPBDRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefDocNoFormat);

            myAPBDRRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDRRDocNoFormat.Properties, this.myDBSetting);
            luEdtAPBDRRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryDocNoFormat);

            myAPBDDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDDocNoFormat.Properties, this.myDBSetting);
            luEdtAPBDDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtDocNoFormat);

            myGSTDODocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTDODocNoFormat.Properties, this.myDBSetting);
            // GST DO has its own format key here, and the next pair loads a separate Reverse key.
            luEdtGSTDODocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTDODocNoFormat);

            myReverseGSTDODocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtReverseGSTDODocNoFormat.Properties, this.myDBSetting);
            // The reverse DO format is read from ReverseGSTDODocNoFormat, so it can differ from
            // the forward DO format above. GST payment follows the same forward and reverse split.
            luEdtReverseGSTDODocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ReverseGSTDODocNoFormat);

            myGSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTPaymentDocNoFormat.Properties, this.myDBSetting);
            luEdtGSTPaymentDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentDocNoFormat);

            myReverseGSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtReverseGSTPaymentDocNoFormat.Properties, this.myDBSetting);
            luEdtReverseGSTPaymentDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ReverseGSTPaymentDocNoFormat);

            myGSTRealizedGainLossDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTRealizedGainLossDocNoFormat.Properties, this.myDBSetting);
            luEdtGSTRealizedGainLossDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTRealizedGainLossDocNoFormat);

            myGSTControlDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTControlDocNoFormat.Properties, this.myDBSetting);
            luEdtGSTControlDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlDocNoFormat);


            // The format key is GSTGiftRuleDocNoFormat, while the account key above is
            // GiftRuleGSTAccNo. The word order differs between the two, so each key must be used
            // as it stands.
            myGSTGiftRuleDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTGiftRuleDocNoFormat.Properties, this.myDBSetting);
            luEdtGSTGiftRuleDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTGiftRuleDocNoFormat);

            // Partial exemption has three format keys: taxable period, taxable period adjustment
            // and annual adjustment. Capital goods that follows has only an annual adjustment
            // format.
            myPartialExemptionTaxablePeriodDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionTaxablePeriodDocNoFormat.Properties, this.myDBSetting);
            luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionTaxablePeriodDocNoFormat);

            myPartialExemptionTaxablePeriodAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.Properties, this.myDBSetting);
            luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionTaxablePeriodAdjDocNoFormat);

            myPartialExemptionAnnualAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionAnnualAdjDocNoFormat.Properties, this.myDBSetting);
            luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdjDocNoFormat);

            myCapitalGoodsAnnualAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtCapitalGoodsAnnualAdjDocNoFormat.Properties, this.myDBSetting);
            luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAnnualAdjDocNoFormat);

            // Three more boolean settings are loaded into check boxes. Each reads its own key, and
            // none depends on another.
            chkUseCancelledDocForBadDebt.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
            chkDoNotShowBankReconRemindMessage.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.DoNotShowBankReconRemindMessage);
            chkProcessPartialExemptionPeriodAdjDoc.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);

            //CIMB Bank Setting
            textEditCorporateID.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBCorporateID);
            textEditSystemID.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBSystemID);
            textEditAuthorizationKey.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBAuthorizationKey);
            textEditDebitAccNo .Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBBankAccNo);
            //Payments for Bank transferfor CIMB pyment Gateway
            CIMBPaymentMethod.BuildLookupEdit(luEdtCIMBPaymentMethod.Properties, this.myDBSetting);
            // The payment method is the only CIMB setting backed by a lookup edit. It therefore
            // follows the same build-then-assign order as the account edits, reading the
            // CIMBPaymentMethod key.
            luEdtCIMBPaymentMethod.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CIMBPaymentMethod);
        }
    }
}
