/*
 * AuditTrailFormCriteria builds SQL fragments from its flags. GetEventTypeSQL gathers the chosen
 * event types into one IN list. GetDocumentTypeSQL lists document type codes only when some types
 * are left out. Both return an empty string when there is nothing to narrow.
 */
using CYDETOR.TelroNex.AuditTrailInquiry;
using Xunit;

namespace Tests.Tools
{
	public class AuditTrailInquiryTests
	{
		/// <summary>
		/// Clears the event type flags so that each test ticks only the ones it checks.
		/// </summary>
		private static AuditTrailFormCriteria NoEventTypes()
		{
			AuditTrailFormCriteria criteria = new AuditTrailFormCriteria();
			criteria.New = criteria.Edit = criteria.Delete = criteria.Cancel = criteria.Uncancel = false;
			criteria.Approve = criteria.Print = criteria.Login = criteria.ExecuteSQL = false;
			criteria.Others = criteria.ChangeCode = false;
			return criteria;
		}

		[Fact]
		public void ChosenEventTypesBecomeOneInListOfTheirLoggedNumbers()
		{
			AuditTrailFormCriteria criteria = NoEventTypes();
			criteria.New = true;
			criteria.Print = true;
			criteria.ChangeCode = true;
			// New, Print and ChangeCode are expected as the logged numbers 0, 6 and 10, in
			// ascending order within the list.
			Assert.Equal("(EventType IN (0,6,10))", criteria.GetEventTypeSQL());
		}

		[Fact]
		public void NoChosenEventTypeAddsNoCondition()
		{
			Assert.Equal("", NoEventTypes().GetEventTypeSQL());
		}

		[Fact]
		public void AllDocumentTypesAddNoConditionAndASubsetListsItsCodes()
		{
			AuditTrailFormCriteria criteria = new AuditTrailFormCriteria();
			Assert.Equal("", criteria.GetDocumentTypeSQL());

			// Leaving out debtor maintenance drops D2 from the list while other codes, such as C2
			// and PO, stay.
			criteria.DebtorMaintenance = false;
			string sql = criteria.GetDocumentTypeSQL();
			Assert.StartsWith("(DocType IN (", sql);
			Assert.DoesNotContain("'D2'", sql);
			Assert.Contains("'C2'", sql);
			Assert.Contains("'PO'", sql);
		}
	}
}
