using CYDETOR.TelroNex.ARAP.ARDN.Exceptions;
using CYDETOR.TelroNex.ARAP.Exceptions;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Knock-off: the errors raised when a payment or a note knocks off more than is outstanding.</summary>
	public class KnockOffOverflowTests
	{
		[Fact]
		public void APaymentOverTheOutstandingNamesTheDocument()
		{
			PaymentOverflowException e = new PaymentOverflowException("IV-00012");
			Assert.Equal("IV-00012", e.DocNo);
			Assert.Equal("PaymentAmt > Outstanding in IV-00012", e.Message);
		}

		[Fact]
		public void ADebitNoteLineKnockingOffMoreThanItsNetAmountIsRefused()
		{
			Assert.Equal("KnockOffAmount > NetAmount in detail record", new ARDNKnockOffOverFlowException().Message);
		}
	}
}
