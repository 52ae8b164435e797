namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the accumulated depreciation accounts (special account type SAD) for the account links of the chart of accounts.
	/// </summary>
	public class AccumulatedDepreciationAccountLookupEditBuilder : AccountLookupEditBuilder {
		public AccumulatedDepreciationAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "AccumulatedDepreciationAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SAD' ORDER BY AccNo";
		}
	}
}
