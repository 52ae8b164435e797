namespace CYDETOR.TelroNex.GL.SSTSetting {
	/// <summary>
	/// Names of the SST settings. SSTSettingCommand stores each value in the SSTSetting table under
	/// the member's name (SSTName), so a member must never be renamed, misspelt names included.
	/// The AccNo members hold account numbers and the DocNoFormat members hold document number
	/// formats; the order is the one the SST setting form shows them in.
	/// </summary>
	public enum SSTSettingName {
		SSTControlAccNo,
		SSTPenaltyAccNo,
		SSTPaymentAccNo,
		SSTPaymentSalesAccNo,
		DeferredInputTaxAccNo,
		DeferredOutputTaxAccNo,
		ImportedServiceAccNo,
		ImportedServiceSalesAccNo,
		SalesTaxDeductionDebitAccNo,
		SalesTaxDeductionCreditAccNo,
		SSTControlDocNoFormat,
		SSTPaymentDocNoFormat,
		ReverseSSTPaymentDocNoFormat,
		/// <summary>
		/// A flag ("T"/"F", read with GetSSTSettingInBoolean), not an account number.
		/// </summary>
		UseSummaySubmitedJE
	}
}
