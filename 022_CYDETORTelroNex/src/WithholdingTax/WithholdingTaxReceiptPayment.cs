namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <summary>
	/// Which side a withholding tax is on: tax withheld from receipts (stored as ReceiptPayment
	/// 'R') or from payments ('P').
	/// </summary>
	public enum WithholdingTaxReceiptPayment
	{
		Receipt,
		Payment
	}
}
