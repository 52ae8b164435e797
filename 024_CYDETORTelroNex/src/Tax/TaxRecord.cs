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

		private CYDETOR.Data.DBSetting myDBSetting;

		/// <summary>
		/// A result whose rounded amounts (TaxableAmount, TaxAmount) follow the book's currency
		/// decimals.
		/// </summary>
		public TaxRecord(decimal taxableAmount, decimal taxAmount, CYDETOR.Data.DBSetting dbSetting)
			: this(taxableAmount, taxAmount)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// The tax rounded to the book's currency decimals.
		/// </summary>
		public decimal TaxAmount
		{
			get { return myDBSetting == null ? myTaxAmount : CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).RoundCurrency(myTaxAmount); }
		}

		/// <summary>
		/// The taxable amount rounded so that it and the rounded tax add up to the rounded total.
		/// </summary>
		public decimal TaxableAmount
		{
			get
			{
				if (myDBSetting == null)
					return myTaxableAmount;
				CYDETOR.TelroNex.Settings.DecimalSetting setting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
				return setting.RoundCurrency(myTaxableAmount + myTaxAmount) - TaxAmount;
			}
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
