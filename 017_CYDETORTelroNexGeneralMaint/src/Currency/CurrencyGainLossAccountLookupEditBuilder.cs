namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	/// <summary>
	/// Lists the accounts a currency's exchange gain or loss may post to: leaf accounts that carry
	/// no special type (no bank, cash, deposit or control account).
	/// </summary>
	public class CurrencyGainLossAccountLookupEditBuilder : AccountLookupEditBuilder
	{
		public CurrencyGainLossAccountLookupEditBuilder()
		{
			myUseCaching = true;
			myCacheFileName = "CurrencyGainLossAccount2.Data";
			myCmdString = LeafAccountSQL + " AND ((SpecialAccType IS NULL) OR (SpecialAccType = '')) ORDER BY AccNo";
		}
	}
}
