namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the balance sheet stock accounts (special account type SBS) for the account links of the chart of accounts.
	/// </summary>
	public class BalanceStockAccountLookupEditBuilder : AccountLookupEditBuilder {
		public BalanceStockAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "BalanceStockAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SBS' ORDER BY AccNo";
		}
	}
}
