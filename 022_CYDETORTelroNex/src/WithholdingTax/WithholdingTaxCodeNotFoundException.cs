/*
 * Raised by WithholdingTax lookups when a code is not in the loaded table; the code is passed to
 * the localized message lookup.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.WithholdingTax
{
	[Serializable]
	public class WithholdingTaxCodeNotFoundException : CYDETOR.Application.AppException
	{
		public WithholdingTaxCodeNotFoundException (string withholdingTaxCode) : base(Localizer.GetString(WithholdingTaxCodeStringId.WithholdingTaxCodeNotFound, withholdingTaxCode)) { }
	}

}
