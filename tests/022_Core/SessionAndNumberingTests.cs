/*
 * Checks three rules that need no server: document number formats, login refusals on an offline
 * session, and extra user-defined fields that stay hidden without their module licence.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using Xunit;

namespace Tests.Core
{
	public class SessionAndNumberingTests
	{
		[Fact]
		public void DocumentNumbersFillTheZeroPartOfTheirFormat()
		{
			// The run of zeros inside the angle brackets is padded with the number: 42 in six
			// zeros gives 000042. A number wider than the run, as on the next line, is written in
			// full.
			Assert.Equal("IV-000042/A", CYDETOR.TelroNex.Document.Document.FormatDocumentNo("IV-<000000>/A", 42, DateTime.Today));
			Assert.Equal("M-123456", CYDETOR.TelroNex.Document.Document.FormatDocumentNo("M-<0000>", 123456, DateTime.Today));
			// A character other than 0 inside the brackets, or a missing closing bracket, throws
			// FormatException.
			Assert.Throws<FormatException>(() => CYDETOR.TelroNex.Document.Document.FormatDocumentNo("IV-<00A0>", 1, DateTime.Today));
			Assert.Throws<FormatException>(() => CYDETOR.TelroNex.Document.Document.FormatDocumentNo("IV-<000", 1, DateTime.Today));
		}

		[Fact]
		public void LoginRefusesAnEmptyUserAndTheRootUserUnlessAllowed()
		{
			DBSession session = DBSession.Create(OfflineBook.Create("SessionRules"));
			Assert.False(session.Login("", "secret"));
			// The root user is refused even when its ID is written in lower case.
			Assert.False(session.Login(DBSession.RootUserID.ToLower(), "secret"));
			Assert.False(session.IsLogin);
			// Logout succeeds on a session that never logged in and leaves LoginUserID empty.
			Assert.True(session.Logout());
			Assert.Equal("", session.LoginUserID);
		}

		[Fact]
		public void ExtraFieldsStayHiddenWithoutTheirModuleLicence()
		{
			UDFUtil udf = new UDFUtil(OfflineBook.Create("UDFUnlicensed"));
			Assert.Empty(udf.GetUDF("Debtor"));
			Assert.Equal("", udf.GetUDFSQLColumns("A", "Debtor"));
			using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
			{
				// Without the licence, the search string is empty and no parameter is added to the
				// command.
				Assert.Equal("", udf.GenerateUDFSearchString(cmd, "Debtor", "A", "red"));
				Assert.Empty(cmd.Parameters);
			}
		}
	}
}
