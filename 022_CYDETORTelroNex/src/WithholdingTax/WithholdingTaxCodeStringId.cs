using CYDETOR.Localization;

namespace CYDETOR.TelroNex.WithholdingTax
{
	/// <summary>
	/// {0} is the withholding tax code that was looked up.
	/// </summary>
	[LocalizableString]
	public enum WithholdingTaxCodeStringId
	{
		[DefaultString("Withholding Tax Code {0} not found")]
		WithholdingTaxCodeNotFound
	}
}
