/*
 * Serializable application exception that takes no arguments and carries a fixed message, which
 * the Localizer looks up in the current language when the exception is created.
 */
using System;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesException
{
	[Serializable()]
	public class KnockOffAmountMoreThanNetAmount : CYDETOR.Application.AppException
	{
		public KnockOffAmountMoreThanNetAmount() : base(Localizer.GetString(SalesCommonStringId.ErrorMessage_KnockoffAmountMoreThanNetAmount))
		{			
		}
	}
}
