namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the trade creditor control accounts (special account type SCC,
	/// GL.SpecialAccType_TradeCreditorControl), the accounts a creditor may post under.
	/// </summary>
	public class CreditorControlLookupEditBuilder : AccountLookupEditBuilder {
		public CreditorControlLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "CreditorControlAccount.Data";
			myCmdString = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE SpecialAccType = 'SCC' ORDER BY AccNo";
		}
	}
}
