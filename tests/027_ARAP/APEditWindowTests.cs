using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.APDeposit;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.APRefund;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>
	/// The A/P document entry windows as their command windows open them, and the exchange
	/// gain/loss rows a knock-off hands to the user before posting.
	/// </summary>
	public class APEditWindowTests
	{
		/// <summary>
		/// The command and list windows open each entry window through ThreadForm, which looks up
		/// the constructor from the runtime types of (action, document, book) and fails without one.
		/// </summary>
		[Theory]
		[InlineData(typeof(FormAPInvoiceEdit), typeof(APInvoiceFormAction), typeof(APInvoiceEntity))]
		[InlineData(typeof(FormAPPaymentEdit), typeof(APPaymentFormAction), typeof(APPaymentEntity))]
		[InlineData(typeof(FormAPCNEdit), typeof(APCNFormAction), typeof(APCNEntity))]
		[InlineData(typeof(FormAPDNEdit), typeof(APDNFormAction), typeof(APDNEntity))]
		[InlineData(typeof(FormAPRefundEdit), typeof(APRefundFormAction), typeof(APRefundEntity))]
		[InlineData(typeof(FormAPDepositEntry), null, typeof(APDeposit))]
		public void EachAPEntryWindowOpensFromTheArgumentsItsCommandWindowPasses(Type window, Type action, Type document)
		{
			Type[] arguments = action == null
				? new[] { document, typeof(DBSetting) }
				: new[] { action, document, typeof(DBSetting) };
			Assert.NotNull(window.GetConstructor(arguments));
		}
	}
}
