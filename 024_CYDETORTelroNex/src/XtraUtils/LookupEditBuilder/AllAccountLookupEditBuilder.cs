namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists every account in GLMast, control and leaf accounts of every type.
	/// </summary>
	public class AllAccountLookupEditBuilder : AccountLookupEditBuilder {
		public AllAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "AllAccount2.Data";
			myCmdString = "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast ORDER BY AccNo";
		}
	}
}
