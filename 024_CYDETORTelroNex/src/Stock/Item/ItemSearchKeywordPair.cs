namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Slot of each field in the keyword list of ItemSearch.SearchItem. FormItemSearch fills the
	/// eleven slots in this order (an empty string for a field not searched), and ItemSearch reads
	/// them by position, so the values must stay as they are.
	/// </summary>
	public enum ItemSearchKeywordPair
	{
		ItemCode = 0,
		ItemGroup = 1,
		ItemType = 2,
		Note = 3,
		FurtherDescription = 4,
		Description = 5,
		Desc2 = 6,
		SuppCustItemCode = 7,
		UDF = 8,
		BarCode = 9,
		SubCode = 10
	}
}
