namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the closing stock accounts (special account type SCS) for the account links of the chart of accounts.
	/// </summary>
	public class CloseStockAccountLookupEditBuilder : AccountLookupEditBuilder {
		public CloseStockAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "CloseStockAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SCS' ORDER BY AccNo";
		}
	}
}
