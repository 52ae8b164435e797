namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the fixed asset accounts (special account type SFA): the asset side of the fixed asset
	/// links and of an asset disposal.
	/// </summary>
	public class FixedAssetAccountLookupEditBuilder : AccountLookupEditBuilder {
		public FixedAssetAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "FixedAssetAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SFA' ORDER BY AccNo";
		}
	}
}
