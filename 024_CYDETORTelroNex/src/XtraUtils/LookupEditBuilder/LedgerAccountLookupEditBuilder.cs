namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists every leaf account, of any type, for picking accounts in the ledger; control accounts
	/// (parents) have their own picker, AllControlAccountLookupEditBuilder.
	/// </summary>
	public class LedgerAccountLookupEditBuilder : AccountLookupEditBuilder {
		public LedgerAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "LedgerAccount2.Data";
			myCmdString = LeafAccountSQL + " ORDER BY AccNo";
		}
	}
}
