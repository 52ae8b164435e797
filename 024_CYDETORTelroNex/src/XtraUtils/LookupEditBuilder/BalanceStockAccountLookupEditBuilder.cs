namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the leaf balance stock accounts (special account type SBS, GL.SpecialAccType_BalanceStock),
	/// e.g. for an item group's or the default balance stock account.
	/// </summary>
	public class BalanceStockAccountLookupEditBuilder : AccountLookupEditBuilder {
		public BalanceStockAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "BalanceStockAccount.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SBS' ORDER BY AccNo";
		}
	}
}
