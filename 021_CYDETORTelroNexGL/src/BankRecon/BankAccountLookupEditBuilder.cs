namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the bank accounts (special account type SBK) a bank slip is made out for.
	/// </summary>
	public class BankAccountLookupEditBuilder : AccountLookupEditBuilder {
		public BankAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "BankAccount2.Data";
			myCmdString = LeafAccountSQL + " AND SpecialAccType = 'SBK' ORDER BY AccNo";
		}
	}
}
