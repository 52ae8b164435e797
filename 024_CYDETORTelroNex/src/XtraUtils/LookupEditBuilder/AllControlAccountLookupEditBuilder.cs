namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists only control accounts: accounts that appear as another account's ParentAccNo, the same
	/// rule the ledger uses to resolve a control account range.
	/// </summary>
	public class AllControlAccountLookupEditBuilder : AccountLookupEditBuilder {
		public AllControlAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "AllControlAccount2.Data";
			myCmdString = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) ORDER BY AccNo";
		}
	}
}
