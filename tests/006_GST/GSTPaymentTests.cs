using System;
using CYDETOR.TelroNex.GSTProcessor;
using Xunit;

namespace Tests.GST
{
	/// <summary>GST payment through the bank's gateway: the key it sends in place of the plain authorisation key.</summary>
	public class GSTPaymentTests
	{
		[Fact]
		public void TheAuthorisationKeyIsSentAsUpperCaseSHA256Hex()
		{
			Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", CIMBGSTPayment.CalculateSHA256Hash("abc"));
			Assert.Equal(64, CIMBGSTPayment.CalculateSHA256Hash("").Length);
		}

		[Fact]
		public void AGatewayThatCannotBeReachedIsReportedAsAnError()
		{
			// The gateway's address is a setting pointing at this machine, where no gateway answers.
			string company = "", requestID = "", statusCode = "", statusDesc = "";
			Assert.Throws<Exception>(() => CIMBGSTPayment.InitiatePayment("CORP", "SYS", "KEY", "REQ1", "GST1", ref company, ref requestID, ref statusCode, ref statusDesc));
		}
	}
}
