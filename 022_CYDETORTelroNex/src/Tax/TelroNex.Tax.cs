namespace CYDETOR.TelroNex.Tax {
	using System;
	using CYDETOR.Localization;

	#region Enum TaxTransSeverity
	/// <summary>
	/// None is explicitly 0, so an unset severity is None. Low, Medium and High follow as 1 to 3.
	/// </summary>
	[LocalizableString]
	public enum TaxTransSeverity
	{
		[DefaultString("None")]
		None = 0, 
		[DefaultString("Low")]
		Low, 
		[DefaultString("Medium")]
		Medium, 
		[DefaultString("High")]
		High
	}
	#endregion

	#region Enum TaxTypeStringId
	[LocalizableString]
	public enum TaxTypeStringId
	{
		[DefaultString("Tax Type {0} not found")]
		TaxTypeNotFound
	}
	#endregion

	#region Enum TaxTransAuditAction
	[LocalizableString]
	public enum TaxTransAuditAction
	{
		[DefaultString("Delete")]
		Delete, 
		[DefaultString("Insert")]
		Insert,
		[DefaultString("Old")]
		Old,
		[DefaultString("New")]
		New
	}
	#endregion

	#region Enum AccountingBasis
	/// <summary>
	/// Values are explicit: AccrualBasis is 0 and is the default, and PaymentBasis is 1.
	/// </summary>
	[LocalizableString]
	public enum AccountingBasis
	{
		[DefaultString("Accrual Basis")]
		AccrualBasis = 0,
		[DefaultString("Payment Basis")]
		PaymentBasis = 1,
		Accrual = AccrualBasis, Payment = PaymentBasis
	}
	#endregion

	#region Enum TaxSupplyPurchase
	[LocalizableString]
	public enum TaxSupplyPurchase
	{
		[DefaultString("Supply")]
		Supply, 
		[DefaultString("Purchase")]
		Purchase,
		// Names part 027's documents use for the same two sides (aliases, same values).
		SUPPLY = Supply, S = Supply, Sale = Supply, Sales = Supply,
		PURCHASE = Purchase, P = Purchase, Purchasing = Purchase, TaxablePurchase = Purchase,
		// Neither side (006's GST payment lines) and both sides (007's import lookups list every tax type).
		None = 2, All = 3,
		// The sales (019) range-set windows' names for the supply side's tax types (aliases).
		DebitNote = Supply, OnTaxable = Supply
	}
	#endregion
}
