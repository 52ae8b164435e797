namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the trade debtor control accounts (special account type SDC,
	/// GL.SpecialAccType_TradeDebtorControl), the accounts a debtor may post under.
	/// </summary>
	public class DebtorControlLookupEditBuilder : AccountLookupEditBuilder {
		public DebtorControlLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "DebtorControlAccount.Data";
			myCmdString = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE SpecialAccType = 'SDC' ORDER BY AccNo";
		}
	}
}
