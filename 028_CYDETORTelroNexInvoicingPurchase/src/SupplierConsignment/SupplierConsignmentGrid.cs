namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
	/// <summary>The list of supplier consignments in the document's find, search and listing windows (table SupplierCSGN).</summary>
	public class SupplierConsignmentGrid : PurchaseDocumentGrid
	{
		public SupplierConsignmentGrid()
			: base("SupplierCSGN", "DocNo", "DocDate", "CreditorCode", "CreditorName", "PurchaseAgent", "Description", "RefDocNo", "Cancelled", "Transferable")
		{
		}

		/// <summary>
		/// The fields the search selects, leaving out the names that are no table fields: the tick
		/// column and the Year and YearMonth columns the list works out from DocDate
		/// (Exclude3ColNames, the command window), and also the print tick (Exclude4ColNames, the
		/// print listing).
		/// </summary>
		public string BuildSQLColumnList(bool includeAllColumns, ExcludeNoColNames excludeNames)
		{
			string[] exclude = excludeNames == ExcludeNoColNames.Exclude3ColNames
				? new string[] { "ToBeUpdate", "Year", "YearMonth" }
				: new string[] { "ToBeUpdate", "Tick", "Year", "YearMonth" };
			return CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView(GridView, "", includeAllColumns,
				new string[] { "DocKey", "CreditorCode" }, exclude);
		}
	}
}
