namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the leaf accounts of account type EP (expenses) that carry no special type, e.g. for a
	/// bank charge account.
	/// </summary>
	public class ExpensesAccountLookupEditBuilder : AccountLookupEditBuilder {
		public ExpensesAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "ExpensesAccount2.Data";
			myCmdString = LeafAccountSQL + " AND AccType = 'EP' AND ((SpecialAccType IS NULL) OR (SpecialAccType = '')) ORDER BY AccNo";
		}
	}
}
