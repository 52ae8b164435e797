namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the accounts a supply tax type (and the GST configuration's supply grid) may post its
	/// output tax to: postable (leaf) accounts that carry no special account type, so bank, debtor,
	/// creditor and other control accounts are left out. Written from its callers
	/// (DialogTaxTypeMaintenance, FormConfigureGST), which check a tax account against this list.
	/// </summary>
	public class OutputTaxAccountLookupEditBuilder : AccountLookupEditBuilder {
		public OutputTaxAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "OutputTaxAccount.Data";
			myCmdString = LeafAccountSQL + " AND ((SpecialAccType IS NULL) OR (SpecialAccType = '')) ORDER BY AccNo";
		}
	}
}
