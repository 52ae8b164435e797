namespace CYDETOR.TelroNex.Tax
{
	/// <summary>
	/// Result of TaxType.CalcTaxAmount: the taxable amount and the tax, both unrounded, so that
	/// callers can sum many lines before rounding.
	/// </summary>
	public class TaxRecord
	{
		private decimal myTaxableAmount;
		private decimal myTaxAmount;

		public TaxRecord(decimal taxableAmount, decimal taxAmount)
		{
			myTaxableAmount = taxableAmount;
			myTaxAmount = taxAmount;
		}

		public decimal UnroundedTaxableAmount
		{
			get { return myTaxableAmount; }
		}

		public decimal UnroundedTaxAmount
		{
			get { return myTaxAmount; }
		}
	}
}
