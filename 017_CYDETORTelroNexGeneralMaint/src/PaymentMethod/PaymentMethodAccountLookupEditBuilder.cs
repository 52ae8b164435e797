namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
	/// <summary>
	/// Lists the accounts a payment method may pay from: leaf accounts of special type bank (SBK),
	/// cash (SCH), deposit (SDP) or other payment (SOP). FilterSpecialAccType narrows the list to
	/// the one kind chosen on the payment method. Not cached, because the list is narrowed.
	/// </summary>
	public class PaymentMethodAccountLookupEditBuilder : AccountLookupEditBuilder
	{
		private const string PaymentAccountSQL = LeafAccountSQL + " AND SpecialAccType IN ('SBK', 'SCH', 'SDP', 'SOP')";

		protected string myLastSpecialAccType;

		public PaymentMethodAccountLookupEditBuilder()
		{
			myUseCaching = false;
			myCmdString = PaymentAccountSQL + " ORDER BY AccNo";
		}

		/// <summary>
		/// On a data change, reloads with the last account kind so the filter is kept.
		/// </summary>
		protected override void Refresh()
		{
			if (myLastSpecialAccType == null)
				base.Refresh();
			else if (NeedUpdate())
				Load(myLastSpecialAccType);
		}

		/// <summary>
		/// Lists only the accounts of the given special type (SBK, SCH, SDP or SOP); skips the
		/// reload when the type is unchanged and no account has changed.
		/// </summary>
		public void FilterSpecialAccType(string specialAccType)
		{
			if (specialAccType == myLastSpecialAccType && !NeedUpdate())
				return;
			Load(specialAccType);
		}

		private void Load(string specialAccType)
		{
			myLastSpecialAccType = specialAccType;
			// Clearing and refilling under the lock stops a concurrent reload from seeing
			// half-filled rows.
			lock (this)
			{
				myDataTable.Clear();
				myDBSetting.LoadDataTable(myDataTable, PaymentAccountSQL + " AND SpecialAccType = ? ORDER BY AccNo", true, specialAccType ?? "");
				AfterFillDataTable();
			}
		}
	}
}
