namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists the accounts a purchase tax type (and the GST configuration's purchase grid) may post its
	/// input tax to: postable (leaf) accounts that carry no special account type, so bank, debtor,
	/// creditor and other control accounts are left out. Written from its callers
	/// (DialogTaxTypeMaintenance, FormConfigureGST), which check a tax account against this list.
	/// </summary>
	public class InputTaxAccountLookupEditBuilder : AccountLookupEditBuilder {
		public InputTaxAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "InputTaxAccount.Data";
			myCmdString = LeafAccountSQL + " AND ((SpecialAccType IS NULL) OR (SpecialAccType = '')) ORDER BY AccNo";
		}
	}
}
