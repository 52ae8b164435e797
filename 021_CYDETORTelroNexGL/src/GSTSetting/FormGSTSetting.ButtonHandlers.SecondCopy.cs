/*
 * Reads and stores the GST settings dialog's values, and keeps its lookup lists current, for the
 * partial FormGSTSetting XtraForm. The OK handler reads every account lookup, document number
 * format lookup, check box and text box, and turns each into a string. It then passes each string,
 * with its GSTSettingName key, to the shared myCommand field. The Activated handler refreshes
 * every lookup each time the form regains focus, including after returning from the account
 * maintenance form that the hyperlink handler opens through LaunchAppForm. The hyperlink handler
 * opens that form only after an access-right check.
 */
namespace CYDETOR.TelroNex.GL.GSTSetting
{
	using System;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	
	using CYDETOR.Application;
	using CYDETOR.TelroNex.GST;
	using CYDETOR.TelroNex.GL.AccountMaintenance;
	using CYDETOR.TelroNex.Data;

	public partial class FormGSTSetting : DevExpress.XtraEditors.XtraForm
	{
		#region Private Methods ...
		/// <summary>
		/// Gathers all values into locals first, then writes them in blocks: account and related
		/// lookups, the summary flag, document formats, the remaining flags, and finally the
		/// text-box values and the payment method. Nothing is compared or validated here, so every
		/// key is written on each click whether or not the user changed it.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
			// A lookup with nothing selected has a null EditValue, and the ternary maps that to
			// string.Empty so ToString is never called on null. The setting is therefore still
			// written, as an empty string, rather than skipped. A selected row yields its
			// EditValue's ToString text.
			string badDebtAccNo = luEdtARBDAccNo.EditValue == null ? string.Empty : luEdtARBDAccNo.EditValue.ToString();
			string badDebtReliefAccNo = luEdtARBDRAccNo.EditValue == null ? string.Empty : luEdtARBDRAccNo.EditValue.ToString();
			string badDebtRecoveryAccNo = luEdtARBDRRAccNo.EditValue == null ? string.Empty : luEdtARBDRRAccNo.EditValue.ToString();
			string badDebtRecoverySalesAccNo = luEdtARBDRRSalesAccNo.EditValue == null ? string.Empty : luEdtARBDRRSalesAccNo.EditValue.ToString();
			string aPBadDebtAccNo = luEdtAPBDAccNo.EditValue == null ? string.Empty : luEdtAPBDAccNo.EditValue.ToString();
			string aPBadDebtReliefAccNo = luEdtAPBDRAccNo.EditValue == null ? string.Empty : luEdtAPBDRAccNo.EditValue.ToString();
			string aPBadDebtReliefSalesAccNo = luEdtAPBDRSalesAccNo.EditValue == null ? string.Empty : luEdtAPBDRSalesAccNo.EditValue.ToString();
			string aPBadDebtRecoveryAccNo = luEdtAPBDRRAccNo.EditValue == null ? string.Empty : luEdtAPBDRRAccNo.EditValue.ToString();
			string gSTControlAccNo = luEdtGSTControlAccNo.EditValue == null ? string.Empty : luEdtGSTControlAccNo.EditValue.ToString();
			string giftRuleGSTAccNo = luEdtGiftRuleGSTAccNo.EditValue == null ? string.Empty : luEdtGiftRuleGSTAccNo.EditValue.ToString();
			string giftRuleGSTSalesAccNo = luEdtGiftRuleGSTSalesAccNo.EditValue == null ? string.Empty : luEdtGiftRuleGSTSalesAccNo.EditValue.ToString();
			string gSTDOAccNo = luEdtGSTDOAccNo.EditValue == null ? string.Empty : luEdtGSTDOAccNo.EditValue.ToString();
			string gSTPaymentAccNo = luEdtGSTPaymentAccNo.EditValue == null ? string.Empty : luEdtGSTPaymentAccNo.EditValue.ToString();
			string gSTPaymentSalesAccNo = luEdtGSTPaymentSalesAccNo.EditValue == null ? string.Empty : luEdtGSTPaymentSalesAccNo.EditValue.ToString();
			string gSTRealizedGainLossAccNo = luEdtGSTRealizedGainLossAccNo.EditValue == null ? string.Empty : luEdtGSTRealizedGainLossAccNo.EditValue.ToString();
			string importedServiceSalesAccNo = luEdtImportedServiceSalesAccNo.EditValue == null ? string.Empty : luEdtImportedServiceSalesAccNo.EditValue.ToString();
			string aTMSSalesAccNo = luEdtATMSSalesAccNo.EditValue == null ? string.Empty : luEdtATMSSalesAccNo.EditValue.ToString();
			// Unlike its neighbours, this value comes from a text editor rather than a lookup, but
			// it follows the same null-to-empty rule and is written with the account settings.
			string aTSSPLNo = txtATSSPLNo.EditValue == null ? string.Empty : txtATSSPLNo.EditValue.ToString();
            string deferredInputTaxAccNo = luEdtDeferredInputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredInputTaxAccNo.EditValue.ToString();
            string deferredOutputTaxAccNo = luEdtDeferredOutputTaxAccNo.EditValue == null ? string.Empty : luEdtDeferredOutputTaxAccNo.EditValue.ToString();
            string partialExemptionGSTExpensesAccNo = luEdtPartialExemptionGSTExpensesAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionGSTExpensesAccNo.EditValue.ToString();
            string partialExemptionAnnualAdjAccNo = luEdtPartialExemptionAnnualAdjAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdjAccNo.EditValue.ToString();
            string partialExemptionGSTExpenses2AccNo = luEdtPartialExemptionGSTExpenses2AccNo.EditValue == null ? string.Empty : luEdtPartialExemptionGSTExpenses2AccNo.EditValue.ToString();
            string partialExemptionAnnualAdj2AccNo = luEdtPartialExemptionAnnualAdj2AccNo.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdj2AccNo.EditValue.ToString();
            string partialExemptionSalesAccNo = luEdtPartialExemptionSalesAccNo.EditValue == null ? string.Empty : luEdtPartialExemptionSalesAccNo.EditValue.ToString();
            string capitalGoodsAdjGSTExpensesAccNo = luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjGSTExpensesAccNo.EditValue.ToString();
            string capitalGoodsAdjGSTIncomeAccNo = luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjGSTIncomeAccNo.EditValue.ToString();
            string capitalGoodsAdjSalesAccNo = luEdtCapitalGoodsAdjSalesAccNo.EditValue == null ? string.Empty : luEdtCapitalGoodsAdjSalesAccNo.EditValue.ToString();
            // The payment method lookup is read here alongside the accounts, but it is written
            // only at the very end, after the four text-box values.
            string cimbPaymentMethod = luEdtCIMBPaymentMethod.EditValue == null ? string.Empty : luEdtCIMBPaymentMethod.EditValue.ToString();
            
			// Document number format lookups use the same null-to-empty conversion as the
			// accounts; none of them is written until all account keys and UseSummarySubmittedJE
			// have been set.
			string aRBadDebtDocNoFormat = luEdtARBDDocNoFormat.EditValue == null ? string.Empty : luEdtARBDDocNoFormat.EditValue.ToString();
			string aRBadDebtReliefDocNoFormat = luEdtARBDRDocNoFormat.EditValue == null ? string.Empty : luEdtARBDRDocNoFormat.EditValue.ToString();
			string aRBadDebtRecoveryDocNoFormat = luEdtARBDRRDocNoFormat.EditValue == null ? string.Empty : luEdtARBDRRDocNoFormat.EditValue.ToString();
			string aPBadDebtDocNoFormat = luEdtAPBDDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDDocNoFormat.EditValue.ToString();
			string aPBadDebtReliefDocNoFormat = luEdtAPBDRDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDRDocNoFormat.EditValue.ToString();
			string aPBadDebtRecoveryDocNoFormat = luEdtAPBDRRDocNoFormat.EditValue == null ? string.Empty : luEdtAPBDRRDocNoFormat.EditValue.ToString();
			string gSTDODocNoFormat = luEdtGSTDODocNoFormat.EditValue == null ? string.Empty : luEdtGSTDODocNoFormat.EditValue.ToString();
			string reverseGSTDODocNoFormat = luEdtReverseGSTDODocNoFormat.EditValue == null ? string.Empty : luEdtReverseGSTDODocNoFormat.EditValue.ToString();
			string gSTPaymentDocNoFormat = luEdtGSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtGSTPaymentDocNoFormat.EditValue.ToString();
			string reverseGSTPaymentDocNoFormat = luEdtReverseGSTPaymentDocNoFormat.EditValue == null ? string.Empty : luEdtReverseGSTPaymentDocNoFormat.EditValue.ToString();
			string gSTRealizedGainLossDocNoFormat = luEdtGSTRealizedGainLossDocNoFormat.EditValue == null ? string.Empty : luEdtGSTRealizedGainLossDocNoFormat.EditValue.ToString();
			string gSTControlDocNoFormat = luEdtGSTControlDocNoFormat.EditValue == null ? string.Empty : luEdtGSTControlDocNoFormat.EditValue.ToString();
			string gSTGiftRuleDocNoFormat = luEdtGSTGiftRuleDocNoFormat.EditValue == null ? string.Empty : luEdtGSTGiftRuleDocNoFormat.EditValue.ToString();
            string partialExemptionTaxablePeriodDocNoFormat = luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionTaxablePeriodDocNoFormat.EditValue.ToString();
            string partialExemptionTaxablePeriodAdjDocNoFormat = luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.EditValue.ToString();
            string partialExemptionAnnualAdjDocNoFormat = luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue == null ? string.Empty : luEdtPartialExemptionAnnualAdjDocNoFormat.EditValue.ToString();
            string capitalGoodsAnnualAdjDocNoFormat = luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue == null ? string.Empty : luEdtCapitalGoodsAnnualAdjDocNoFormat.EditValue.ToString();

			// Checked is a plain bool, so these four need no null guard; each is later stored
			// through bool.ToString.
			bool useSummarySubmittedJE = chkUseSummarySubmittedJE.Checked;
            bool useCancelledDocForBadDebt = chkUseCancelledDocForBadDebt.Checked;
            bool doNotShowBankReconRemindMessage = chkDoNotShowBankReconRemindMessage.Checked;
            bool processPartialExemptionPeriodAdjDoc = chkProcessPartialExemptionPeriodAdjDoc.Checked;
			
			// Each call pairs one GSTSettingName key with one local read above, so adding a
			// setting needs a new read line and a matching call here, plus a refresh line in
			// FormGSTSetting_Activated if it is a lookup.
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtAccNo, badDebtAccNo);
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtReliefAccNo, badDebtReliefAccNo);
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoveryAccNo, badDebtRecoveryAccNo);
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoverySalesAccNo, badDebtRecoverySalesAccNo);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtAccNo, aPBadDebtAccNo);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefAccNo, aPBadDebtReliefAccNo);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefSalesAccNo, aPBadDebtReliefSalesAccNo);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtRecoveryAccNo, aPBadDebtRecoveryAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GSTControlAccNo, gSTControlAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GiftRuleGSTAccNo, giftRuleGSTAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GiftRuleGSTSalesAccNo, giftRuleGSTSalesAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GSTDOAccNo, gSTDOAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GSTPaymentAccNo, gSTPaymentAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GSTPaymentSalesAccNo, gSTPaymentSalesAccNo);
			myCommand.SetGSTSetting(GSTSettingName.GSTRealizedGainLossAccNo, gSTRealizedGainLossAccNo);
			myCommand.SetGSTSetting(GSTSettingName.ImportedServiceSalesAccNo, importedServiceSalesAccNo);
			myCommand.SetGSTSetting(GSTSettingName.ATMSSalesAccNo, aTMSSalesAccNo);
			// The text-editor value is stored under its own key in the same run as the account
			// numbers, not with the later text-box group.
			myCommand.SetGSTSetting(GSTSettingName.ATSSPLNo, aTSSPLNo);
            myCommand.SetGSTSetting(GSTSettingName.DeferredInputTaxAccNo, deferredInputTaxAccNo);
            myCommand.SetGSTSetting(GSTSettingName.DeferredOutputTaxAccNo, deferredOutputTaxAccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionGSTExpensesAccNo, partialExemptionGSTExpensesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdjAccNo, partialExemptionAnnualAdjAccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionGSTExpenses2AccNo, partialExemptionGSTExpenses2AccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdj2AccNo, partialExemptionAnnualAdj2AccNo);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionSalesAccNo, partialExemptionSalesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo, capitalGoodsAdjGSTExpensesAccNo);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo, capitalGoodsAdjGSTIncomeAccNo);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAdjSalesAccNo, capitalGoodsAdjSalesAccNo);
            // The only flag written in the account block. For example, an unchecked box gives
            // false, so the stored text is "False", which bool.Parse turns back into false.
            myCommand.SetGSTSetting(GSTSettingName.UseSummarySubmittedJE, useSummarySubmittedJE.ToString());

			// Document number format keys follow, one call per format lookup read above.
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtDocNoFormat, aRBadDebtDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtReliefDocNoFormat, aRBadDebtReliefDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.ARBadDebtRecoveryDocNoFormat, aRBadDebtRecoveryDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtDocNoFormat, aPBadDebtDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtReliefDocNoFormat, aPBadDebtReliefDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.APBadDebtRecoveryDocNoFormat, aPBadDebtRecoveryDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.GSTDODocNoFormat, gSTDODocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.ReverseGSTDODocNoFormat, reverseGSTDODocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.GSTPaymentDocNoFormat, gSTPaymentDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.ReverseGSTPaymentDocNoFormat, reverseGSTPaymentDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.GSTRealizedGainLossDocNoFormat, gSTRealizedGainLossDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.GSTControlDocNoFormat, gSTControlDocNoFormat);
			myCommand.SetGSTSetting(GSTSettingName.GSTGiftRuleDocNoFormat, gSTGiftRuleDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionTaxablePeriodDocNoFormat, partialExemptionTaxablePeriodDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionTaxablePeriodAdjDocNoFormat, partialExemptionTaxablePeriodAdjDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.PartialExemptionAnnualAdjDocNoFormat, partialExemptionAnnualAdjDocNoFormat);
            myCommand.SetGSTSetting(GSTSettingName.CapitalGoodsAnnualAdjDocNoFormat, capitalGoodsAnnualAdjDocNoFormat);

            // The remaining three flags are written after the formats, each as "True" or "False"
            // in the same way as UseSummarySubmittedJE.
            myCommand.SetGSTSetting(GSTSettingName.UseCancelledDocForBadDebt, useCancelledDocForBadDebt.ToString());
            myCommand.SetGSTSetting(GSTSettingName.DoNotShowBankReconRemindMessage, doNotShowBankReconRemindMessage.ToString());           
            myCommand.SetGSTSetting(GSTSettingName.ProcessPartialExemptionPeriodAdjDoc, processPartialExemptionPeriodAdjDoc.ToString());
            // These four values come from each editor's Text rather than its EditValue, so they
            // are passed as currently displayed, without the null-to-empty ternary used above.
            myCommand.SetGSTSetting(GSTSettingName.CIMBCorporateID, textEditCorporateID.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBSystemID, textEditSystemID.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBAuthorizationKey, textEditAuthorizationKey.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBBankAccNo, textEditDebitAccNo.Text);
            myCommand.SetGSTSetting(GSTSettingName.CIMBPaymentMethod, cimbPaymentMethod);            
        }

		/// <summary>
		/// Closes the form without calling SetGSTSetting, so this path hands nothing entered since
		/// opening to myCommand.
		/// </summary>
		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Activated fires whenever the form becomes active again, not only when it is first shown,
		/// so every lookup below is refreshed on each return to the dialog.
		/// </summary>
		private void FormGSTSetting_Activated(object sender, System.EventArgs e)
		{
			//改了会计科目后,回来此界面刷新数据
			ARBDRLookupEdit.Refresh(luEdtARBDRAccNo.Properties);
			// Each account lookup has its own helper, and its Refresh receives that editor's
			// Properties object. These are the same editors that the OK handler reads, so a lookup
			// added there needs a matching line here to stay current.
			ARBDLookupEdit.Refresh(luEdtARBDAccNo.Properties);
			ARBDRRLookupEdit.Refresh(luEdtARBDRRAccNo.Properties);
			ARBDRRSalesLookupEdit.Refresh(luEdtARBDRRSalesAccNo.Properties);
			APBDRLookupEdit.Refresh(luEdtAPBDRAccNo.Properties);
			APBDRSalesLookupEdit.Refresh(luEdtAPBDRSalesAccNo.Properties);
			APBDLookupEdit.Refresh(luEdtAPBDAccNo.Properties);
			APBDRRLookupEdit.Refresh(luEdtAPBDRRAccNo.Properties);
			GSTCtrlLookupEdit.Refresh(luEdtGSTControlAccNo.Properties);
			GiftRuleGSTLookUpEdit.Refresh(luEdtGiftRuleGSTAccNo.Properties);
			GiftRuleGSTSalesLookUpEdit.Refresh(luEdtGiftRuleGSTSalesAccNo.Properties);
			GSTDOLookupEdit.Refresh(luEdtGSTDOAccNo.Properties);
			GSTPaymentLookupEdit.Refresh(luEdtGSTPaymentAccNo.Properties);
			GSTPaymentSalesLookupEdit.Refresh(luEdtGSTPaymentSalesAccNo.Properties);
			GSTRealizedGainLossLookupEdit.Refresh(luEdtGSTRealizedGainLossAccNo.Properties);
			ImportedServiceSalesLookupEdit.Refresh(luEdtImportedServiceSalesAccNo.Properties);
			ATMSSalesLookupEdit.Refresh(luEdtATMSSalesAccNo.Properties);
            // Deferred tax, partial exemption and capital goods lookups are refreshed in the same
            // order as they are read in the OK handler.
            DeferredInputLookupEdit.Refresh(luEdtDeferredInputTaxAccNo.Properties);
            DeferredOutputLookupEdit.Refresh(luEdtDeferredOutputTaxAccNo.Properties);
            PartialExemptionGSTExpensesLookupEdit.Refresh(luEdtPartialExemptionGSTExpensesAccNo.Properties);
            PartialExemptionAnnualAdjLookupEdit.Refresh(luEdtPartialExemptionAnnualAdjAccNo.Properties);
            PartialExemptionGSTExpenses2LookupEdit.Refresh(luEdtPartialExemptionGSTExpenses2AccNo.Properties);
            PartialExemptionAnnualAdj2LookupEdit.Refresh(luEdtPartialExemptionAnnualAdj2AccNo.Properties);
            PartialExemptionSalesLookupEdit.Refresh(luEdtPartialExemptionSalesAccNo.Properties);
            CapitalGoodsAdjGSTExpensesLookupEdit.Refresh(luEdtCapitalGoodsAdjGSTExpensesAccNo.Properties);
            CapitalGoodsAdjGSTIncomeLookupEdit.Refresh(luEdtCapitalGoodsAdjGSTIncomeAccNo.Properties);
            CapitalGoodsAdjSalesLookupEdit.Refresh(luEdtCapitalGoodsAdjSalesAccNo.Properties);

            // The payment method lookup is refreshed between the account lookups and the document
            // format lookups, mirroring its separate position in the OK handler.
            CIMBPaymentMethod.Refresh(luEdtCIMBPaymentMethod.Properties);

            // Document number format lookups are refreshed through their builder fields. The order
            // here differs from the OK handler's, but each builder is called with the Properties
            // of the editor whose name it matches.
            myARBDRDocNoFormatLookupEditBuilder.Refresh(luEdtARBDRDocNoFormat.Properties);
            myARBDRRDocNoFormatLookupEditBuilder.Refresh(luEdtARBDRRDocNoFormat.Properties);
            myARBDDocNoFormatLookupEditBuilder.Refresh(luEdtARBDDocNoFormat.Properties);
            myAPBDRDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDRDocNoFormat.Properties);
            myAPBDRRDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDRRDocNoFormat.Properties);
            myAPBDDocNoFormatLookupEditBuilder.Refresh(luEdtAPBDDocNoFormat.Properties);
            myGSTDODocNoFormatLookupEditBuilder.Refresh(luEdtGSTDODocNoFormat.Properties);
            myReverseGSTDODocNoFormatLookupEditBuilder.Refresh(luEdtReverseGSTDODocNoFormat.Properties);
            myGSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtGSTPaymentDocNoFormat.Properties);
            myReverseGSTPaymentDocNoFormatLookupEditBuilder.Refresh(luEdtReverseGSTPaymentDocNoFormat.Properties);
            myGSTRealizedGainLossDocNoFormatLookupEditBuilder.Refresh(luEdtGSTRealizedGainLossDocNoFormat.Properties);
            myGSTControlDocNoFormatLookupEditBuilder.Refresh(luEdtGSTControlDocNoFormat.Properties);
            myPartialExemptionTaxablePeriodDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionTaxablePeriodDocNoFormat.Properties);
            myPartialExemptionTaxablePeriodAdjDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionTaxablePeriodAdjDocNoFormat.Properties);
            myPartialExemptionAnnualAdjDocNoFormatLookupEditBuilder.Refresh(luEdtPartialExemptionAnnualAdjDocNoFormat.Properties);
            myCapitalGoodsAnnualAdjDocNoFormatLookupEditBuilder.Refresh(luEdtCapitalGoodsAnnualAdjDocNoFormat.Properties);
        }
		#endregion

		#region Launch Form ...

		/// <summary>
		/// Opens account maintenance from the dialog's hyperlink, so accounts can be edited and
		/// then picked up by the Activated refresh on return.
		/// </summary>
		private void hylinkEditOpenAccountMaint_OpenLink(object sender, OpenLinkEventArgs e)
		{
            // If the user lacks the GL_ACC_OPEN access right, the handler returns here before any
            // form is created.
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_ACC_OPEN", true))
			{
				return;
			}
			// The assembly-qualified name lets LaunchAppForm work from a string alone, resolving
			// the type without a direct reference at the call site.
			LaunchAppForm(typeof(FormAccountMaintenance).AssemblyQualifiedName);
		}

		/// <summary>
		/// Starts another form by its type name, giving it the same myDBSetting that this dialog
		/// uses. It is public, so it can be called from outside this class as well as from the
		/// hyperlink handler.
		/// </summary>
		public void LaunchAppForm(string className)
		{
			// The Type array and the object array each hold one entry that line up by position:
			// the runtime type of myDBSetting and the instance itself. The default init function
			// is wrapped as the ThreadForm.InitForm delegate.
			ThreadForm threadForm = new ThreadForm(className, new Type[]{myDBSetting.GetType()},
				new object[]{myDBSetting}, new ThreadForm.InitForm(ThreadForm.DefaultInitFormFunc));
			threadForm.Show();
		}
		#endregion		
	}
}
