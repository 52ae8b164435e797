namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the accounts an ordinary document line may post to, the rule GL.GetAbnormalAccountRows
	/// checks: leaf accounts with no special type, or fixed asset (SFA), accumulated depreciation
	/// (SAD) or other payment (SOP).
	/// </summary>
	public class NormalAccountLookupEditBuilder : AccountLookupEditBuilder {
		public NormalAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "NormalAccount2.Data";
			myCmdString = LeafAccountSQL + " AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SOP'))) ORDER BY AccNo";
		}
	}
}
