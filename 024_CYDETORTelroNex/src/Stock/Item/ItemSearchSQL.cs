/*
 * Runs item searches against SQL Server and fills the shared myItemTable. OnFormLoaded loads every
 * item with balances, costing labels and the caller's extra columns, then fills EncodedCost when
 * cost encoding applies. SearchItem joins the results of the item-field, supplier/customer code
 * and sub-code queries into one set of item codes and adds base or chosen-UOM balances and the
 * yes/no filters. GoogleLikeSearchItem takes its whole SQL from BuildItemSql. Both searches either
 * replace the rows or merge them by ItemCode, and both add a Tick column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.Stock.Item
{
	public class ItemSearchSql : ItemSearch
	{


		/// <summary>
		/// sql is a column list placed after UOMCount. An empty sql adds no comma, so the SELECT
		/// stays valid.
		/// </summary>
		public override void OnFormLoaded(string sql)
		{
			string SQLCmd;
			string strComma;
			strComma = sql.Length > 0 ? ", " : " ";

			// BalQty sums every UOM balance of the item times its rate, so it is in base units,
			// e.g. 2 boxes at rate 12 plus 5 units at rate 1 give 29. Costing codes 0 to 3 get
			// their own labels and any other code (4) shows the last one, in CostingMethod's
			// order. The last join exposes the base-unit ItemUOM row to the extra columns.
			SQLCmd = string.Format("SELECT A.BalQty, CostingMethod = CASE WHEN Item.CostingMethod = 0 THEN '{0}' " +
								"WHEN Item.CostingMethod = 1 THEN '{1}' " +
								"WHEN Item.CostingMethod = 2 THEN '{2}' " +
								"WHEN Item.CostingMethod = 3 THEN '{3}' " +
								"ELSE '{4}' END, " +
								"(SELECT COUNT(*) FROM ItemUOM WHERE ItemUOM.ItemCode = Item.ItemCode) AS UOMCount" +
								strComma + sql +
								" FROM Item INNER JOIN " +
								"(SELECT Item.ItemCode, SUM(A.BalQty * A.Rate) AS BalQty FROM Item LEFT OUTER JOIN ItemUOM A ON Item.ItemCode = A.ItemCode " +
								"GROUP BY Item.ItemCode " +
								") A ON Item.ItemCode = A.ItemCode " +
								"LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode AND ItemUOM.UOM = Item.BaseUOM " + 
								"ORDER BY Item.ItemCode",
								Localizer.GetString(CostingMethod.FixedCost),
								Localizer.GetString(CostingMethod.WeightedAverage),
								Localizer.GetString(CostingMethod.FIFO),
								Localizer.GetString(CostingMethod.LIFO),
								Localizer.GetString(CostingMethod.MostRecently));
			// Only the rows are cleared, so columns added before, such as EncodedCost and Tick,
			// remain.
			myItemTable.Clear();

			if (!myItemTable.Columns.Contains("EncodedCost"))
			{
				myItemTable.Columns.Add("EncodedCost", typeof(string));
			}

			// The connection is closed in finally even on failure. A SqlException goes to
			// HandleSqlException instead of escaping directly.
			SqlConnection SQLConn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SQLConn.Open();
				SqlCommand SQLComm = new SqlCommand(SQLCmd, SQLConn);
				SQLComm.CommandTimeout = myGeneralSetting.CommandTimeout;
				SqlDataAdapter SQLDA = new SqlDataAdapter(SQLComm);
				SQLDA.Fill(myItemTable);
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				SQLConn.Close();
				SQLConn.Dispose();
			}
			//Fix UDT decimal rounding if encoded cost is not 0123456789,.
			string strEncodedCost = DBRegistry.Create(myDBSetting).GetString(new StockCostEncodeString());
			// The fix applies when the stored encode string is non-empty and differs from the
			// literal in the comment above.
			bool fixUDTDecimal = !(strEncodedCost == @"0123456789,.") && strEncodedCost.Length != 0;
			bool discardRealCost = false;
			// Cost is also encoded when the user script named Application mentions EncodingCost,
			// in any letter case.
			object ObjScript = myDBSetting.ExecuteScalar("SELECT Script FROM UserScript WHERE ScriptName = 'Application'");
			if (ObjScript != null && ObjScript.ToString().IndexOf("EncodingCost",StringComparison.InvariantCultureIgnoreCase) >= 0)
			{
				discardRealCost = true;	
			}
			if (fixUDTDecimal || discardRealCost)
			{				
				foreach (DataRow itemRow in myItemTable.Rows)
				{
					// Cost is not in the fixed SELECT, so this loop needs the caller's sql to
					// supply a Cost column. Rows with a null or empty cost keep a null
					// EncodedCost.
					if ((itemRow["Cost"] != DBNull.Value) && (itemRow["Cost"].ToString().Length != 0)) 
					{
						itemRow.BeginEdit();
						// The cost is rounded by the decimal setting before it is encoded.
						itemRow["EncodedCost"] = myDecimalSetting.FormatEncodedCost(myDecimalSetting.RoundCost(itemRow["Cost"]));
						itemRow.EndEdit();
					}
				}
			}
		}
		
		/// <summary>
		/// keywords is indexed by ItemSearchKeywordPair, and every entry must be non-null because
		/// ToString is called on it. sql goes straight after the balance column, so it must be
		/// empty or begin with a comma.
		/// </summary>
		public override void SearchItem(ArrayList keywords, Hashtable allYesNo, string allYesNoBOM, string sql, string andOr, bool keepResult, 
			Filter filterItemGroup, Filter filterItemCode, Filter filterItemType, bool isAdv, 
			ItemSearchUOMType itemSearchUOMType, bool isDiscontinued)
		{
			SqlConnection SQLConn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand SQLComm = new SqlCommand();
			SQLComm.Connection = SQLConn;

			string itemSql;
			// BuildItemSql also receives the command, so it can attach to it whatever it needs.
			string itemCodeSql = BuildItemSql(keywords, andOr, isAdv, filterItemGroup, filterItemCode, filterItemType, SQLComm);

			string itemPriceSql = BuildItemPriceForOr(keywords[(int)ItemSearchKeywordPair.SuppCustItemCode].ToString(), andOr, false);
			string subItemSql = BuildItemSubCodeForOr(keywords[(int)ItemSearchKeywordPair.SubCode].ToString(), andOr, false);
			// The bare select means no item field narrowed the search. The supplier/customer code
			// and sub-code queries then define the set, and only when both are empty are all items
			// used.
			if (itemCodeSql == "SELECT ItemCode FROM Item")
			{
				//exclusive search
				itemSql = itemPriceSql;
				if ((itemSql.TrimEnd().Length > 0) && (subItemSql.TrimEnd().Length > 0))
				{
					itemSql = itemSql + " UNION ALL " + subItemSql;
				}
				else if (subItemSql.TrimEnd().Length > 0)
				{
					// itemSql is blank here, so joining the two strings leaves the sub-code query.
					itemSql = itemSql + subItemSql;
				}
				else if (itemSql.TrimEnd().Length == 0)
				{
					itemSql = itemCodeSql;
				}
			}
			else
			{
				// Results of all non-empty queries are combined with UNION ALL. Repeated codes are
				// removed by the DISTINCT in the outer query.
				itemSql = itemCodeSql;
				if (itemPriceSql.TrimEnd().Length > 0)
				{
					itemSql = itemSql + " UNION ALL " + itemPriceSql;
				}
				if (subItemSql.TrimEnd().Length > 0)
				{
					itemSql = itemSql + " UNION ALL " + subItemSql;
				}
			}
			string balQty = string.Empty;
			string uomSql = string.Empty;
			string isDiscontinuedSql = string.Empty;
			// For a sales or purchase UOM the balance is shown in that unit. With AdvancedMultiUOM
			// it is that ItemUOM row's own BalQty. Otherwise it is the base-unit total divided by
			// the unit's rate, so 29 base units at rate 12 give 29 / 12.
			if (itemSearchUOMType == ItemSearchUOMType.SalesUOM || itemSearchUOMType == ItemSearchUOMType.PurchaseUOM)
			{
				if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
				{
					balQty = ", ItemUOM.BalQty";
				}
				else
				{
					// Missing values fall back to a balance of 0 and a rate of 1, which avoids
					// division by null.
					balQty = ", (coalesce(B.BalQty, 0) / coalesce(ItemUOM.Rate, 1)) AS BalQty";
				}				
				if (itemSearchUOMType == ItemSearchUOMType.SalesUOM)
				{
					uomSql = "WHERE ItemUOM.UOM = Item.SalesUOM ";
				}
				else
				{
					uomSql = "WHERE ItemUOM.UOM = Item.PurchaseUOM ";
				}
			}
			else
			{
				// B.BalQty is already the sum of each UOM balance times its rate, which is a
				// base-unit total.
				balQty = ", B.BalQty";
				uomSql = "WHERE ItemUOM.UOM = Item.BaseUOM ";
			}
			if (isDiscontinued)
			{
				// When set, only items whose Discontinued flag is 'F' are kept.
				isDiscontinuedSql = "AND Item.Discontinued = 'F' ";
			}
			// A is the candidate codes and C gives each code once with IsBOM 'T' when an ItemBOM
			// row exists. B sums the balances and is then joined to Item, the one ItemUOM row of
			// the chosen unit, and ItemGroup. Because ItemUOM D is an inner join, items with no
			// UOM rows are dropped. uomSql opens the WHERE clause, so the BOM and yes/no
			// conditions must follow it.
			string SQLCmd = "SELECT Item.ItemCode" + balQty + sql +
				" FROM (SELECT C.ItemCode, C.IsBOM, SUM(D.BalQty * D.Rate) AS BalQty FROM " +
				"(SELECT DISTINCT A.ItemCode, IsBOM = CASE WHEN ItemBOM.ItemCode IS NULL THEN 'F' ELSE 'T' END FROM (" +
				itemSql +
				")A LEFT OUTER JOIN ItemBOM ON A.ItemCode = ItemBOM.ItemCode " +
				") C INNER JOIN ItemUOM D ON C.ItemCode = D.ItemCode " +
				"GROUP BY C.ItemCode, C.IsBOM " +
				")B INNER JOIN Item ON B.ItemCode = Item.ItemCode " +
				"LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode " +
				"LEFT OUTER JOIN ItemGroup ON Item.ItemGroup = ItemGroup.ItemGroup " +
				uomSql + isDiscontinuedSql + BuildBomSearch(allYesNoBOM) + BuildYesNoSql(allYesNo);

			SQLComm.CommandText = SQLCmd;
			SQLComm.CommandTimeout = myGeneralSetting.CommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter(SQLComm);

			// A parameter is added only when its keyword is non-empty. Adding parameters after
			// CommandText is set still works because the command runs only at Fill.
			if (keywords[(int)ItemSearchKeywordPair.ItemCode].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@ItemCode", keywords[(int)ItemSearchKeywordPair.ItemCode]);

			if (keywords[(int)ItemSearchKeywordPair.ItemGroup].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@ItemGroup", keywords[(int)ItemSearchKeywordPair.ItemGroup]);

			if (keywords[(int)ItemSearchKeywordPair.ItemType].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@ItemType", keywords[(int)ItemSearchKeywordPair.ItemType]);

			if (keywords[(int)ItemSearchKeywordPair.Note].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@Note", keywords[(int)ItemSearchKeywordPair.Note]);

			if (keywords[(int)ItemSearchKeywordPair.FurtherDescription].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@FurtherDescription", keywords[(int)ItemSearchKeywordPair.FurtherDescription]);

			if (keywords[(int)ItemSearchKeywordPair.Description].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@Description", keywords[(int)ItemSearchKeywordPair.Description]);

			if (keywords[(int)ItemSearchKeywordPair.Desc2].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@Desc2", keywords[(int)ItemSearchKeywordPair.Desc2]);

			if (keywords[(int)ItemSearchKeywordPair.SuppCustItemCode].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@SuppCustItemCode", keywords[(int)ItemSearchKeywordPair.SuppCustItemCode]);

			if (keywords[(int)ItemSearchKeywordPair.BarCode].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@BarCode", keywords[(int)ItemSearchKeywordPair.BarCode]);

			if (keywords[(int)ItemSearchKeywordPair.SubCode].ToString().Length != 0)
				SQLComm.Parameters.AddWithValue("@SubCode", keywords[(int)ItemSearchKeywordPair.SubCode]);

			// With a primary key on ItemCode, Fill updates rows already in the table and appends
			// new ones, so repeated searches build up a result without duplicates.
			if (keepResult)
			{
				//Add PK into table
				if (myItemTable.PrimaryKey.Length == 0)
				{
					myItemTable.PrimaryKey = new DataColumn[1] { myItemTable.Columns["ItemCode"] };
					myItemTable.AcceptChanges();
				}
			}
			else
			{
				// Without keepResult the previous rows are discarded before the new search is
				// filled.
				myItemTable.Clear();
				if (myItemTable.Constraints.Count > 1)
					myItemTable.Constraints.RemoveAt(0);
			}

			try
			{
				SQLConn.Open();
				da.Fill(myItemTable);
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				SQLConn.Close();
				SQLConn.Dispose();
			}

			// The Tick column is added only once, after the first fill, and defaults to false.
			if (!myItemTable.Columns.Contains("Tick"))
			{
				DataColumn column = new DataColumn();
				column.DataType = typeof(bool);
				column.AllowDBNull = true;
				column.Caption = "Tick";
				column.ColumnName = "Tick";
				column.DefaultValue = false;
				myItemTable.Columns.Add(column);
			}
		}

		/// <summary>
		/// The SQL, including columns, UOM type and the discontinued filter, comes entirely from
		/// BuildItemSql. Filling, merging and the Tick column work as in SearchItem.
		/// </summary>
		public override void GoogleLikeSearchItem(string keyword, ItemSearchCriteria itemSearchCriteria, ItemSearchKeyword itemSearchKeyword, 
			bool usingOR, bool keepSearchResult, string columns, ItemSearchUOMType itemSearchUOMType, bool isDiscontinued)
		{

			SqlConnection SQLConn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand SQLComm = new SqlCommand();
			SQLComm.Connection = SQLConn;
			// The command is passed in so that BuildItemSql can attach what its SQL needs before
			// the text is assigned.
			SQLComm.CommandText = BuildItemSql(keyword, itemSearchCriteria, itemSearchKeyword, usingOR, keepSearchResult, SQLComm, columns, itemSearchUOMType, isDiscontinued);
			SQLComm.CommandTimeout = myGeneralSetting.CommandTimeout;
			SqlDataAdapter da = new SqlDataAdapter(SQLComm);
			
			// When the result is kept, the ItemCode key lets the new rows merge into the existing
			// ones by item code.
			if (keepSearchResult)
			{
				//Add PK into table
				if (myItemTable.PrimaryKey.Length == 0)
				{
					myItemTable.PrimaryKey = new DataColumn[1] { myItemTable.Columns["ItemCode"] };
					myItemTable.AcceptChanges();
				}
			}
			else
			{
				myItemTable.Clear();
				if (myItemTable.Constraints.Count > 1)
					myItemTable.Constraints.RemoveAt(0);
			}

			try
			{
				SQLConn.Open();
				da.Fill(myItemTable);
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				SQLConn.Close();
				SQLConn.Dispose();
			}

			if (!myItemTable.Columns.Contains("Tick"))
			{
				DataColumn column = new DataColumn();
				column.DataType = typeof(bool);
				column.AllowDBNull = true;
				column.Caption = "Tick";
				column.ColumnName = "Tick";
				column.DefaultValue = false;
				myItemTable.Columns.Add(column);
			}
		}
	}
}
