/*
 * Fills the GST settings form's editors from stored settings. InitializeUserControls works through
 * a fixed sequence of pairs. In each pair, a builder first sets up a lookup editor's Properties
 * from myDBSetting. Then the matching GSTSettingName value is read through myCommand and placed in
 * that editor. Account lookups come first, then document number format lookups, then check boxes
 * read as booleans, then the bank transaction text fields and the payment method lookup. All reads
 * go through myCommand, which is dereferenced on every line, so it must be assigned before the
 * method is called.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Controls;

using CYDETOR.Data;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    public partial class FormGSTSetting : DevExpress.XtraEditors.XtraForm
    {                
        /// <summary>
        /// Only reads settings; nothing here writes back. Calling it a second time calls every
        /// builder again and overwrites every editor with the stored value, so any change made on
        /// screen and not yet saved is lost. Each editor gets exactly one setting name, and no two
        /// editors here share a name.
        /// </summary>
        private void InitializeUserControls()
        {
            #region NormalAccountLookupEditBuilder
            #region Lookup Edit Builder

            // Every account pair keeps the same order: build the editor's Properties first, then
            // assign the stored account number. That way the value goes into an editor whose
            // lookup is already set up. Keep this order when adding a new pair, and give each new
            // editor its own builder field rather than reusing one from another pair.
            ARBDRLookupEdit.BuildLookupEdit(luEdtARBDRAccNo.Properties, myDBSetting);
            // The value comes from the string reader, so EditValue receives a string here, not a
            // typed key.
            this.luEdtARBDRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefAccNo);

            ARBDLookupEdit.BuildLookupEdit(luEdtARBDAccNo.Properties, myDBSetting);
            this.luEdtARBDAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtAccNo);

          
            // The recovery accounts come as a plain and a Sales variant. Each variant has its own
            // builder field and its own setting name, so the two editors are loaded independently
            // and may hold different accounts.
            ARBDRRLookupEdit.BuildLookupEdit(luEdtARBDRRAccNo.Properties, myDBSetting);
            this.luEdtARBDRRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryAccNo);

            ARBDRRSalesLookupEdit.BuildLookupEdit(luEdtARBDRRSalesAccNo.Properties, myDBSetting);
            this.luEdtARBDRRSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoverySalesAccNo);

            // The AP block mirrors the AR block above, with AP-prefixed builders and setting
            // names. Keep the two sides in step when one changes.
            APBDRLookupEdit.BuildLookupEdit(luEdtAPBDRAccNo.Properties, myDBSetting);
            this.luEdtAPBDRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefAccNo);

            APBDRSalesLookupEdit.BuildLookupEdit(luEdtAPBDRSalesAccNo.Properties, myDBSetting);
            this.luEdtAPBDRSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefSalesAccNo);


            APBDLookupEdit.BuildLookupEdit(luEdtAPBDAccNo.Properties, myDBSetting);
            this.luEdtAPBDAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtAccNo);

            APBDRRLookupEdit.BuildLookupEdit(luEdtAPBDRRAccNo.Properties, myDBSetting);
            this.luEdtAPBDRRAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryAccNo);


            // The builder is named GSTCtrl; the setting is stored under GSTControlAccNo, read and
            // written under that one name.
            GSTCtrlLookupEdit.BuildLookupEdit(luEdtGSTControlAccNo.Properties, myDBSetting);
            this.luEdtGSTControlAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlAccNo);

            // The gift rule accounts are also loaded as a plain and a Sales pair, each under a
            // separate setting name.
            GiftRuleGSTLookUpEdit.BuildLookupEdit(luEdtGiftRuleGSTAccNo.Properties, myDBSetting);
            this.luEdtGiftRuleGSTAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTAccNo);

            GiftRuleGSTSalesLookUpEdit.BuildLookupEdit(luEdtGiftRuleGSTSalesAccNo.Properties, myDBSetting);
            this.luEdtGiftRuleGSTSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GiftRuleGSTSalesAccNo);

            // The DO, payment and realized gain or loss accounts each use one setting name. The
            // payment account has a Sales counterpart on the next pair but one.
            GSTDOLookupEdit.BuildLookupEdit(luEdtGSTDOAccNo.Properties, myDBSetting);
            this.luEdtGSTDOAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTDOAccNo);

            GSTPaymentLookupEdit.BuildLookupEdit(luEdtGSTPaymentAccNo.Properties, myDBSetting);
            this.luEdtGSTPaymentAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentAccNo);

            GSTPaymentSalesLookupEdit.BuildLookupEdit(luEdtGSTPaymentSalesAccNo.Properties, myDBSetting);
            this.luEdtGSTPaymentSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentSalesAccNo);

            GSTRealizedGainLossLookupEdit.BuildLookupEdit(luEdtGSTRealizedGainLossAccNo.Properties, myDBSetting);
            this.luEdtGSTRealizedGainLossAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTRealizedGainLossAccNo);

            // The imported service and ATMS accounts are Sales-type lookups, built and loaded the
            // same way as the pairs above.
            ImportedServiceSalesLookupEdit.BuildLookupEdit(luEdtImportedServiceSalesAccNo.Properties, myDBSetting);
            this.luEdtImportedServiceSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ImportedServiceSalesAccNo);

            ATMSSalesLookupEdit.BuildLookupEdit(luEdtATMSSalesAccNo.Properties, myDBSetting);
            this.luEdtATMSSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ATMSSalesAccNo);

            // ATSSPLNo is the only value in the account block that gets no builder call. The
            // stored string goes straight into a text edit rather than being matched against a
            // lookup list.
            txtATSSPLNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ATSSPLNo);

            DeferredInputLookupEdit.BuildLookupEdit(luEdtDeferredInputTaxAccNo.Properties, myDBSetting);
            this.luEdtDeferredInputTaxAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.DeferredInputTaxAccNo);

            DeferredOutputLookupEdit.BuildLookupEdit(luEdtDeferredOutputTaxAccNo.Properties, myDBSetting);
            this.luEdtDeferredOutputTaxAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.DeferredOutputTaxAccNo);

            // The partial exemption expense and annual adjustment accounts each exist twice: once
            // plain and once with a 2 in the name. All four use distinct builders and setting
            // names, so renaming one must not touch its twin.
            PartialExemptionGSTExpensesLookupEdit.BuildLookupEdit(luEdtPartialExemptionGSTExpensesAccNo.Properties, myDBSetting);
            this.luEdtPartialExemptionGSTExpensesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionGSTExpensesAccNo);

            PartialExemptionAnnualAdjLookupEdit.BuildLookupEdit(luEdtPartialExemptionAnnualAdjAccNo.Properties, myDBSetting);
            this.luEdtPartialExemptionAnnualAdjAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdjAccNo);

            PartialExemptionGSTExpenses2LookupEdit.BuildLookupEdit(luEdtPartialExemptionGSTExpenses2AccNo.Properties, myDBSetting);
            this.luEdtPartialExemptionGSTExpenses2AccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionGSTExpenses2AccNo);

            PartialExemptionAnnualAdj2LookupEdit.BuildLookupEdit(luEdtPartialExemptionAnnualAdj2AccNo.Properties, myDBSetting);
            this.luEdtPartialExemptionAnnualAdj2AccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdj2AccNo);

            PartialExemptionSalesLookupEdit.BuildLookupEdit(luEdtPartialExemptionSalesAccNo.Properties, myDBSetting);
            this.luEdtPartialExemptionSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionSalesAccNo);

            // The capital goods adjustment accounts split into expense, income and Sales, again
            // one builder and one setting name each.
            CapitalGoodsAdjGSTExpensesLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjGSTExpensesAccNo.Properties, myDBSetting);
            this.luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo);

            CapitalGoodsAdjGSTIncomeLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjGSTIncomeAccNo.Properties, myDBSetting);
            this.luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo);

            CapitalGoodsAdjSalesLookupEdit.BuildLookupEdit(luEdtCapitalGoodsAdjSalesAccNo.Properties, myDBSetting);
            this.luEdtCapitalGoodsAdjSalesAccNo.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjSalesAccNo);

            // Check boxes use GetGSTSettingInBoolean, not the string reader, so Checked receives a
            // bool directly and no text conversion happens in this method.
            this.chkUseSummarySubmittedJE.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.UseSummarySubmittedJE);


            // The second group pairs the my-prefixed builders with the DocNoFormat settings. It
            // keeps the same build-then-assign order as the account group, one setting per editor.
            myARBDRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDRDocNoFormat.Properties, myDBSetting);
            this.luEdtARBDRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtReliefDocNoFormat);

            myARBDRRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDRRDocNoFormat.Properties, myDBSetting);
            this.luEdtARBDRRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtRecoveryDocNoFormat);

            // The AR and AP sides each have relief, recovery and bad debt format settings, loaded
            // in the same order on both sides.
            myARBDDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtARBDDocNoFormat.Properties, myDBSetting);
            this.luEdtARBDDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ARBadDebtDocNoFormat);

            myAPBDRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDRDocNoFormat.Properties, myDBSetting);
            this.luEdtAPBDRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtReliefDocNoFormat);

            myAPBDRRDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDRRDocNoFormat.Properties, myDBSetting);
            this.luEdtAPBDRRDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtRecoveryDocNoFormat);

            myAPBDDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtAPBDDocNoFormat.Properties, myDBSetting);
            this.luEdtAPBDDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.APBadDebtDocNoFormat);

            myGSTDODocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTDODocNoFormat.Properties, myDBSetting);
            this.luEdtGSTDODocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTDODocNoFormat);

            // Reverse formats are stored under their own names, separate from the forward DO and
            // payment formats. A reverse editor therefore never shows the forward value unless
            // both settings hold the same text.
            myReverseGSTDODocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtReverseGSTDODocNoFormat.Properties, myDBSetting);
            this.luEdtReverseGSTDODocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ReverseGSTDODocNoFormat);

            myGSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTPaymentDocNoFormat.Properties, myDBSetting);
            this.luEdtGSTPaymentDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTPaymentDocNoFormat);

            myReverseGSTPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtReverseGSTPaymentDocNoFormat.Properties, myDBSetting);
            this.luEdtReverseGSTPaymentDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.ReverseGSTPaymentDocNoFormat);

            myGSTRealizedGainLossDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTRealizedGainLossDocNoFormat.Properties, myDBSetting);
            this.luEdtGSTRealizedGainLossDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTRealizedGainLossDocNoFormat);

            // The control and gift rule formats follow the same pattern. The control format is
            // read under GSTControlDocNoFormat, which matches the GSTControl account name above.
            myGSTControlDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTControlDocNoFormat.Properties, myDBSetting);
            this.luEdtGSTControlDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTControlDocNoFormat);

            myGSTGiftRuleDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtGSTGiftRuleDocNoFormat.Properties, myDBSetting);
            this.luEdtGSTGiftRuleDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.GSTGiftRuleDocNoFormat);

            // There are two taxable period format settings, one for the base document and one for
            // its adjustment, each with its own editor.
            myPartialExemptionTaxablePeriodDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionTaxablePeriodDocNoFormat.Properties, myDBSetting);
            this.luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionTaxablePeriodDocNoFormat);

            myPartialExemptionTaxablePeriodAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.Properties, myDBSetting);
            this.luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionTaxablePeriodAdjDocNoFormat);

       

            // The annual adjustment formats for partial exemption and capital goods each have
            // their own builder and setting.
            myPartialExemptionAnnualAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtPartialExemptionAnnualAdjDocNoFormat.Properties, myDBSetting);
            this.luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.PartialExemptionAnnualAdjDocNoFormat);

            myCapitalGoodsAnnualAdjDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtCapitalGoodsAnnualAdjDocNoFormat.Properties, myDBSetting);
            this.luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAnnualAdjDocNoFormat);

            
            // These three flags are read with the boolean reader, like UseSummarySubmittedJE
            // above. They sit after the format lookups, but no editor here depends on another, so
            // the order among these lines carries no effect.
            this.chkUseCancelledDocForBadDebt.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.UseCancelledDocForBadDebt);
            this.chkDoNotShowBankReconRemindMessage.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.DoNotShowBankReconRemindMessage);
            this.chkProcessPartialExemptionPeriodAdjDoc.Checked = myCommand.GetGSTSettingInBoolean(GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);
            #endregion
            #region Transaction Receiving Edit

            // Bank transaction credentials are stored as GST settings under the CIMB-prefixed names.
            // They go into text edits as they are, with no builder.
            this.textEditCorporateID.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBCorporateID);
            // These fields take the stored string through Text rather than EditValue. No lookup
            // list is built for them, so whatever string is stored is shown as it is.
            this.textEditSystemID.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBSystemID);
            this.textEditAuthorizationKey.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBAuthorizationKey);
            this.textEditDebitAccNo.Text = myCommand.GetGSTSettingInString(GSTSettingName.CIMBBankAccNo);

            #endregion

            #region  Payment

            // The payment method is the only lookup outside the main block. It is built from
            // myDBSetting before its value is assigned, like every other lookup pair.
            this.CIMBPaymentMethod.BuildLookupEdit(this.luEdtCIMBPaymentMethod.Properties, myDBSetting);
            // The value is read under the CIMB-prefixed payment method setting, the same prefix as
            // the transaction credentials above.
            this.luEdtCIMBPaymentMethod.EditValue = myCommand.GetGSTSettingInString(GSTSettingName.CIMBPaymentMethod);            

            #endregion
            
        }
        #endregion       
    }

}
