namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	/// <summary>
	/// The price list queries the SQL Server price list runs once per debtor. Each holds the
	/// placeholder DebtorCode1234567, which the caller replaces by the parameter @DebtorCode, so no
	/// code is ever written into the text. All three give the same columns (the zero-code query
	/// runs two of them as a UNION): the debtor with its sales agent, area and debtor type and their
	/// descriptions (the report groups by them), the price category, and the item price
	/// (ItemCode, ItemDescription, UOM, FixedPrice, FixedDetailDiscount).
	/// </summary>
	public partial class CustomerPriceListSQL
	{
		private const string PriceListColumns =
			"SELECT D.AccNo AS DebtorCode, D.CompanyName AS DebtorName, " +
			"D.SalesAgent AS DebtorSalesAgent, SA.Description AS DebtorSalesAgentDescription, " +
			"D.AreaCode AS DebtorAreaCode, AR.Description AS DebtorAreaDescription, " +
			"D.DebtorType AS DebtorType, DT.Description AS DebtorTypeDescription, " +
			"P.PriceCategory, P.ItemCode, I.Description AS ItemDescription, P.UOM, " +
			"P.FixedPrice, P.FixedDetailDiscount ";

		private const string DebtorJoins =
			"LEFT OUTER JOIN Item I ON P.ItemCode = I.ItemCode " +
			"LEFT OUTER JOIN SalesAgent SA ON D.SalesAgent = SA.SalesAgent " +
			"LEFT OUTER JOIN Area AR ON D.AreaCode = AR.AreaCode " +
			"LEFT OUTER JOIN DebtorType DT ON D.DebtorType = DT.DebtorType ";

		/// <summary>Prices kept for the debtor itself (ItemPrice.AccNo is the debtor).</summary>
		protected const string DebtorPriceListSQL = PriceListColumns +
			"FROM ItemPrice P INNER JOIN Debtor D ON P.AccNo = D.AccNo " + DebtorJoins +
			"WHERE D.AccNo = DebtorCode1234567";

		/// <summary>Prices of the debtor's price category (no account on the price row).</summary>
		protected const string CategoryPriceListSQL = PriceListColumns +
			"FROM ItemPrice P INNER JOIN Debtor D ON P.PriceCategory = D.PriceCategory " + DebtorJoins +
			"WHERE D.AccNo = DebtorCode1234567 AND P.AccNo IS NULL";

		/// <summary>
		/// The general prices (neither an account nor a category on the price row), shown for the
		/// debtor; joined with the category prices when no debtor code was picked.
		/// </summary>
		protected const string DebtorZeroPriceListSQL = PriceListColumns +
			"FROM ItemPrice P CROSS JOIN Debtor D " + DebtorJoins +
			"WHERE D.AccNo = DebtorCode1234567 AND P.AccNo IS NULL AND P.PriceCategory IS NULL";
	}
}
