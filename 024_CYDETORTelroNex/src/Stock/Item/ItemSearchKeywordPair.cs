namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Slot of each field in the keyword list FormItemSearch builds and ItemSearch.SearchItem reads:
	/// the list carries no field names, so this order (item code, group, type, note, further
	/// description, description, desc2, customer/supplier item code, UDF, bar code, sub code) is
	/// what identifies each keyword. ItemSearch reads UDF as slot 8 and BarCode as slot 9.
	/// </summary>
	public enum ItemSearchKeywordPair
	{
		ItemCode,
		ItemGroup,
		ItemType,
		Note,
		FurtherDescription,
		Description,
		Desc2,
		SuppCustItemCode,
		UDF,
		BarCode,
		SubCode
	}
}
