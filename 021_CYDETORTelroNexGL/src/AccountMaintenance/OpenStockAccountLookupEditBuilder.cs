namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the opening stock accounts (special account type SOS) for the account links of the chart of accounts.
	/// </summary>
	public class OpenStockAccountLookupEditBuilder : AccountLookupEditBuilder {
		public OpenStockAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "OpenStockAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SOS' ORDER BY AccNo";
		}
	}
}
