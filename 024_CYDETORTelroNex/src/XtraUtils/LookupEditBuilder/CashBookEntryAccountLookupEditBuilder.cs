namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the accounts a cash book entry line may post to: the journal entry set without bank
	/// (SBK), cash (SCH) and retained earning (SRE) accounts, since the bank or cash side is the
	/// cash book's own account.
	/// </summary>
	public class CashBookEntryAccountLookupEditBuilder : AccountLookupEditBuilder {
		public CashBookEntryAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "CashBookEntryAccount2.Data";
			myCmdString = LeafAccountSQL + " AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SDP', 'SOP'))) ORDER BY AccNo";
		}
	}
}
