/*
 * Builds the SQL that selects item codes for the item search and holds the resulting rows in a
 * DataTable. There are two query builders. The older one reads a positional keyword list and joins
 * the clauses with a single AND/OR word. The newer one splits each keyword into plain, quoted and
 * minus-prefixed terms, puts them into OR, AND and NOT groups, and adds Yes/No and BOM filters
 * inside a nested balance-quantity query. Both builders add their parameter values to the
 * SqlCommand they are given while they build the text. Many parameter names are derived from that
 * command's current parameter count, so the same command must be used for building and for running
 * the query. Instances come only from Create, which picks the server-specific type and attaches
 * the settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Base item search: holds the connection settings and the result table, and provides the
	/// SQL-building helpers that the search entry points at the end of the class can use.
	/// </summary>
	public class ItemSearch
	{
		/// <summary>
		/// Set by Create; UDFUtil and ModuleControl lookups read it, so a search built before
		/// Create has run would have no settings.
		/// </summary>
		protected DBSetting myDBSetting;
		/// <summary>
		/// Result table exposed through ItemTable; the constructor creates it empty, so it is not
		/// null unless the setter assigns null.
		/// </summary>
		protected DataTable myItemTable;
		/// <summary>
		/// Loaded in Create from the same DBSetting; the code shown here does not read it.
		/// </summary>
		protected GeneralSetting myGeneralSetting;
		protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// The setter replaces the table object itself, so callers holding the old reference keep
        /// seeing the old rows.
        /// </summary>
        public DataTable ItemTable
        {
            get { return myItemTable; }
            set { myItemTable = value; }
        }

		/// <summary>
		/// Protected, so outside code gets an instance only through Create, which fills in the
		/// settings this constructor leaves null.
		/// </summary>
		protected ItemSearch()
		{
			myItemTable = new DataTable();
		}

		/// <summary>
		/// Factory: picks the concrete type from the server type, then attaches the DBSetting and
		/// the general and decimal settings fetched for that same DBSetting.
		/// </summary>
		public static ItemSearch Create(DBSetting dbSetting)
		{
			ItemSearch result = null;

			// Only DBServerType.SQL is handled; every other server type goes to the DBSetting's
			// not-supported exception helper.
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
                    result = new ItemSearchSql();
					break;

				default:
                    dbSetting.ThrowServerTypeNotSupportedException();
					break;
			}

			result.myDBSetting = dbSetting;

			result.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
			result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

			return result;
		}

		/// <summary>
		/// Turns a String or Date filter into andOr plus the filter's own SQL, with the filter
		/// adding its parameters to cmd. It returns an empty string when a String filter has no
		/// entries, when a Date filter has neither From nor To, or for any other filter type.
		/// </summary>
		protected string BuildFilterAdvSearch(Filter filter, SqlCommand cmd, string andOr)
		{
			string nullOrAndOr = string.Empty;

			if (filter.Type.Equals(FilterType.String))
			{
				if (filter.Count != 0)
				{
					nullOrAndOr = andOr + " " + filter.BuildSQL(cmd);
				}
			}
			else if (filter.Type.Equals(FilterType.Date))
			{
				if (filter.From != null || filter.To != null)
				{
					nullOrAndOr = andOr + " " + filter.BuildSQL(cmd);
				}
			}
			else
			{
				nullOrAndOr = string.Empty;
			}

			return nullOrAndOr;
		}

		protected string BuildItemSql(
			ArrayList keywords, 
			string andOr, bool isAdv, 
			Filter filterItemGroup, Filter filterItemCode, Filter filterItemType,
			SqlCommand cmd
			)
		{
			string itemSql = string.Empty;

			// Each clause is prefixed with andOr only when itemSql already has text, so the first
			// clause never starts with a stray AND/OR.
			for (int i = 0; i < keywords.Count; i++)
			{
				if (i == 0)
				{
					if (keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						// A non-empty item-code keyword takes priority; the item-code filter is
						// used only when this keyword is empty.
						itemSql += "Item.ItemCode LIKE '%' +@ItemCode +'%' ";
					}
					else if (!filterItemCode.Type.Equals(FilterType.NoFilter))
					{
						string nullOrAndOr = string.Empty;
						if (itemSql.Length != 0)
						{
							nullOrAndOr = andOr;
						}

						itemSql += this.BuildFilterAdvSearch(filterItemCode, cmd, nullOrAndOr);
					}
				}
				else if (i == 1)
				{
					// In advanced mode (isAdv) the group keyword is ignored and only the group
					// filter can apply; in simple mode the filter is the fallback when the keyword
					// is empty.
					if (!isAdv && keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.ItemGroup LIKE '%' +@ItemGroup +'%' ";
					}
					else if (!filterItemGroup.Type.Equals(FilterType.NoFilter))
					{
						string nullOrAndOr = string.Empty;
						if (itemSql.Length != 0)
						{
							nullOrAndOr = andOr;
						}

						itemSql += this.BuildFilterAdvSearch(filterItemGroup, cmd, nullOrAndOr);
					}
				}
				else if (i == 2)
				{
					if (!isAdv && keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.ItemType LIKE '%' +@ItemType +'%' ";
					}
					else if (!filterItemType.Type.Equals(FilterType.NoFilter))
					{
						string nullOrAndOr = string.Empty;
						if (itemSql.Length != 0)
						{
							nullOrAndOr = andOr;
						}

						itemSql += this.BuildFilterAdvSearch(filterItemType, cmd, nullOrAndOr);
					}
				}
				else if (i == 3)
				{
					if (keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.Note LIKE '%' +@Note +'%' ";
					}
				}
				else if (i == 4)
				{
					if (keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.FurtherDescription LIKE '%' +@FurtherDescription +'%' ";
					}
				}
				else if (i == 5)
				{
					if (keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.Description LIKE '%' +@Description +'%' ";
					}
				}
				else if (i == 6)
				{
					if (keywords[i].ToString().Length != 0)
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "Item.Desc2 LIKE '%' +@Desc2 +'%' ";
					}
                }
                    //
                    // Supplier/Customer Item Code
                    // 搜索价格表中，符合 Supplier/Customer Item Code 的货品，
                    // 然后加入Where
                else if (i == 7)
                {
                    // Only in AND mode, because ItemPrice is joined only by the AND form of the
                    // final query; in OR mode this match is supplied by the separate UNION select
                    // from BuildItemPriceForOr.
                    if (keywords[i].ToString().Length != 0 &&
                        andOr == "AND")
                    {   // andOr == "AND"时为Advanced search
                        if (itemSql.Length != 0)
                        {
                            itemSql += andOr + " ";
                        }
                        itemSql += "ItemPrice.SuppCustItemCode LIKE '%' +@SuppCustItemCode +'%' ";
                    }
                }
					//
					// SubCode
					// 搜索是否符合SubCode
				else if (i == 10)
				{
					if (keywords[i].ToString().Length != 0 && andOr == "AND")
					{
						if (itemSql.Length != 0)
						{
							itemSql += andOr + " ";
						}
						itemSql += "ItemSubCode.SubCode LIKE '%' +@SubCode +'%' ";
					}
				}
			}

            // UDF search runs only outside advanced mode. The single keyword at index 8 is matched
            // against every Memo, Text or ImageLink user-defined column of Item and ItemUOM, with
            // one parameter per column that all carry the same value.
            if (!isAdv && keywords[8].ToString().Length != 0)
            {
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                UDFColumn[] udfItemColums = udfUtil.GetUDF("Item");
                UDFColumn[] udfItemUOMColums = udfUtil.GetUDF("ItemUOM");

                foreach (UDFColumn c in udfItemColums)
                {
                    if (c.Type == UDFType.Memo
                        || c.Type == UDFType.Text
                        || c.Type == UDFType.ImageLink)
                    {
                        if (itemSql.Length != 0)
                        {
                            itemSql += andOr + " ";
                        }

                        // Each column gets its own parameter name, "@Item" plus the field name, so
                        // the name does not depend on the parameter count.
                        itemSql += "Item." + c.FieldName + " LIKE '%' +@Item" + c.FieldName + " +'%' ";

                        cmd.Parameters.AddWithValue("@Item" + c.FieldName, keywords[8].ToString());
                    }
                }

                foreach (UDFColumn c in udfItemUOMColums)
                {
                    if (c.Type == UDFType.Memo
                        || c.Type == UDFType.Text
                        || c.Type == UDFType.ImageLink)
                    {
                        if (itemSql.Length != 0)
                        {
                            itemSql += andOr + " ";
                        }

                        // ItemUOM columns use the "@ItemUOM" prefix, keeping them apart from Item
                        // columns that have the same field name.
                        itemSql += "ItemUOM." + c.FieldName + " LIKE '%' +@ItemUOM" + c.FieldName + " +'%' ";

                        cmd.Parameters.AddWithValue("@ItemUOM" + c.FieldName, keywords[8].ToString());
                    }
                }
            }

            //
            // Barcode (Advanced table)
			if (keywords[9].ToString().Length != 0)
			{
				if (itemSql.Length != 0)
				{
					itemSql += andOr + " ";
				}
				// The barcode clause is checked in both simple and advanced mode.
				itemSql += "BarCode LIKE '%' +@BarCode +'%' ";
			}

			// With no clauses at all, the method falls through to the unfiltered select, which
			// returns every item code.
			if (itemSql.Length > 0)
			{
				if ("OR".Equals(andOr))
				{
					// OR form joins only ItemUOM; price and subcode matches are added by the
					// caller as UNION selects, because a row join to those tables would not be
					// needed for the other OR terms.
					return "SELECT " + 
						"Item.ItemCode " +
						"FROM Item " +
                        "LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode " +
						"WHERE (" + itemSql + ")";
				}
				else
				{
					// AND form joins ItemPrice and ItemSubCode as well, so the index 7 and 10
					// clauses can refer to them in the same WHERE clause.
					return "SELECT " + 
						"Item.ItemCode " +
						"FROM Item " +
                        "LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode " +
						"LEFT OUTER JOIN ItemPrice ON Item.ItemCode = ItemPrice.ItemCode " +		// 增加Price 表的连接
                        "LEFT OUTER JOIN ItemSubCode ON Item.ItemCode = ItemSubCode.ItemCode " +	//subcode
                        "WHERE (" + itemSql + ")";
				}
			}
			else
			{
				// Unfiltered fallback when no keyword or filter produced a clause.
				return "SELECT ItemCode FROM Item";
			}
		}

		/// <summary>
		/// Gives the extra OR-mode select on supplier/customer item codes. The result is empty when
		/// the keyword is empty or when andOr is "AND", because AND mode filters ItemPrice through
		/// the join instead.
		/// </summary>
		protected string BuildItemPriceForOr(string keyword, string andOr, bool includeUnionAll)
		{
			if (keyword.Length == 0)
			{
				return string.Empty;
			}

			if ("AND".Equals(andOr))
			{
				return string.Empty;
			}

			string itemPriceSql = string.Empty;

            // 添加搜索item price 的 sql
            // UNION 会产生重复行, 而union all 不会

            if (includeUnionAll)
            {
                itemPriceSql = " UNION All ";
            }

            // DISTINCT removes duplicates within this select only; UNION ALL keeps any item code
            // that is also returned by the main select.
            itemPriceSql += "SELECT " +
                "DISTINCT ItemCode " +
                "FROM ItemPrice " +
                "WHERE SuppCustItemCode LIKE '%' +@SuppCustItemCode +'%' ";
			return itemPriceSql;
		}

		/// <summary>
		/// Same pattern as BuildItemPriceForOr, but for subcodes; in AND mode the subcode is
		/// matched through the ItemSubCode join instead.
		/// </summary>
		protected string BuildItemSubCodeForOr(string keyword, string andOr, bool includeUnionAll)
		{
			if (keyword.Length == 0)
			{
				return string.Empty;
			}

			if ("AND".Equals(andOr))
			{
				return string.Empty;
			}

			string itemSubCodeSql = string.Empty;

            // 添加搜索item subcode 的 sql
            // UNION 会产生重复行, 而union all 不会

            if (includeUnionAll)
            {
                itemSubCodeSql = " UNION All ";
            }

            itemSubCodeSql += "SELECT " +
                "DISTINCT ItemCode " +
                "FROM ItemSubCode " +
                "WHERE SubCode LIKE '%' +@SubCode +'%' ";
			return itemSubCodeSql;
		}

        /// <summary>
        /// Returns a fragment that starts with "AND", so it can only be appended after an existing
        /// condition. "Yes" keeps items that have a BOM, "No" keeps items without one, and any
        /// other value adds nothing.
        /// </summary>
        protected string BuildBomSearch(string allYesNo)
        {
			if ("Yes".Equals(allYesNo))
            {
                return "AND Item.ItemCode IN (SELECT DISTINCT ItemCode FROM ItemBOM) ";
            }
			else if ("No".Equals(allYesNo))
            {
                return "AND Item.ItemCode NOT IN (SELECT DISTINCT ItemCode FROM ItemBOM) ";
            }
            else
            {
                return "";
            }
        }

		/// <summary>
		/// Each Hashtable key is used as a column name and each value as "Yes" or "No". For example
		/// {StockControl: "Yes"} gives "AND StockControl = 'T' ". Other values are skipped, and the
		/// clause order follows Hashtable enumeration, which is not defined.
		/// </summary>
		protected string BuildYesNoSql(Hashtable allYesNo)
		{
			string yesNoSql = string.Empty;

			System.Collections.IDictionaryEnumerator enumerator = allYesNo.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if ("Yes".Equals(enumerator.Value.ToString()))
				{
					yesNoSql += "AND " + enumerator.Key + " = 'T' ";
				}
				else if ("No".Equals(enumerator.Value.ToString()))
				{
					yesNoSql += "AND " + enumerator.Key + " = 'F' ";
				}
			}

			return yesNoSql;
		}

        /// <summary>
        /// 以双引号 [" 与 "] 来切割关键词
        /// 例如[Result "S ABC" 72]会被切割成[Result][S ABC][72]
        /// </summary>
        /// <param name="keyword">关键词</param>
        /// <returns>切割后的关键词Collection</returns>
        private List<string> SplitKeywordByDoubleQuote(string keyword)
        {
            // Example: `red "big box" -blue -"old stock"` gives [red], ["big box"], [-blue],
            // [-"old stock"]. Quoted tokens keep their quotes, a minus is kept as part of the
            // word, and an unclosed quote runs to the end of the input as one token.
            List<string> keywordList = new List<string>();
            string splittedKeyWord = "";
            bool startWithDQ = false;   // Start With Double Quote

            for (int i = 0; i < keyword.Length; i++)
            {
                char thisKeyword = keyword[i];

                // 空格分隔
                if (!startWithDQ && thisKeyword == ' ')
                {
                    if (splittedKeyWord.Length > 0)
                    {
                        keywordList.Add(splittedKeyWord);
                    }
                    splittedKeyWord = "";
                    continue;
                }

                // 引号内, 字符
                if (startWithDQ == true && thisKeyword == ' ')
                {
                    splittedKeyWord = splittedKeyWord + thisKeyword.ToString();
                    continue;
                }

                // 负运算符
                if (startWithDQ == false && thisKeyword == '-' && i + 1 < keyword.Length && keyword[i + 1] == '"')
                {
                    if (splittedKeyWord.Length > 0)
                    {
                        keywordList.Add(splittedKeyWord);
                    }
                    // A minus directly before a quote opens a negated phrase; the quote is
                    // consumed here (i++), so the next case does not treat it as a second opening
                    // quote.
                    splittedKeyWord = thisKeyword.ToString() + keyword[i + 1];
                    startWithDQ = true;
                    i++;
                    continue;
                }

                // 首次遇到引号
                if (startWithDQ == false && thisKeyword == '"')
                {
                    if (splittedKeyWord.Length > 0)
                    {
                        keywordList.Add(splittedKeyWord);
                    }
                    splittedKeyWord = thisKeyword.ToString();
                    startWithDQ = true;
                    continue;
                }

                // 最终遇到引号
                if (startWithDQ == true && thisKeyword == '"')
                {
                    splittedKeyWord = splittedKeyWord + thisKeyword.ToString();
                    keywordList.Add(splittedKeyWord);
                    splittedKeyWord = "";
                    startWithDQ = false;
                    continue;
                }

                // Any other character, including a minus not followed by a quote, simply extends
                // the current token.
                splittedKeyWord = splittedKeyWord + thisKeyword.ToString();
            }

            // 最后操作
            if (splittedKeyWord.Length > 0)
            {
                // Flushes the last token; this is also how an unterminated quoted phrase is kept.
                keywordList.Add(splittedKeyWord);
            }

            return keywordList;
        }

        /// <summary>
        /// Builds the OR group for the newer search. Each selected field adds terms that end in a
        /// 4-character connector ("OR  ", "AND " or " OR "), and the last connector is cut off at
        /// the end. The aliases A (Item), B (ItemUOM), C (ItemPrice) and E (ItemSubCode) must match
        /// the inner query in the newer BuildItemSql.
        /// </summary>
        private string BuildORStatement(ItemSearchCriteria itemSearchCriteria, ItemSearchKeyword itemSearchKeyword, bool usingOR, SqlCommand cmd)
        {
            //字段名前加表的别名声明
            //usingOR：使用OR->True 使用AND->False
            string orStatement = "(";

            // Item code, descriptions and note go through the rich-text path, so quoted and minus
            // terms are left out of this group and handled by the AND and NOT builders.
            if (itemSearchCriteria.SearchByItemCode)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.ItemCode);

                orStatement = BuildORStatementRichText(keywordList, orStatement, "A.ItemCode", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByItemGroup)
            {
                // With a filter present, the group keyword is ignored and the filter's SQL is
                // added, already ending in " OR ".
                if (itemSearchKeyword.ItemGroupFilter == null)
                {
                    orStatement = BuildORStatementNonRichText(itemSearchKeyword.ItemGroup, orStatement, "A.ItemGroup", usingOR, cmd);
                }
                else
                {
                    orStatement += BuildFilterAdvancedSearch(itemSearchKeyword.ItemGroupFilter, cmd);
                }
            }

            if (itemSearchCriteria.SearchByItemType)
            {
                if (itemSearchKeyword.ItemTypeFilter == null)
                {
                    orStatement = BuildORStatementNonRichText(itemSearchKeyword.ItemType, orStatement, "A.ItemType", usingOR, cmd);
                }
                else
                {
                    orStatement += BuildFilterAdvancedSearch(itemSearchKeyword.ItemTypeFilter, cmd);
                }
            }

            if (itemSearchCriteria.SearchByUDF)
            {
                // Only Memo and Text UDF columns are searched here, with one parameter per column
                // named after the field, all holding the trimmed keyword.
                string keyword = itemSearchKeyword.UDF.Trim();

                if (keyword.Length > 0)
                {
                    UDFUtil udf = new UDFUtil(myDBSetting);
                    UDFColumn[] itemColumns = udf.GetUDF("Item");
                    UDFColumn[] itemUOMColumns = udf.GetUDF("ItemUOM");

                    foreach (UDFColumn c in itemColumns)
                    {
                        if (c.Type == UDFType.Memo || c.Type == UDFType.Text)
                        {
                            orStatement += string.Format("A.{0} LIKE '%' + @ItemUDF{0} + '%' OR ", c.FieldName);
                            cmd.Parameters.AddWithValue("@ItemUDF" + c.FieldName, keyword);
                        }
                    }

                    foreach (UDFColumn c in itemUOMColumns)
                    {
                        if (c.Type == UDFType.Memo || c.Type == UDFType.Text)
                        {
                            orStatement += string.Format("B.{0} LIKE '%' + @ItemUOMUDF{0} + '%' OR ", c.FieldName);
                            cmd.Parameters.AddWithValue("@ItemUOMUDF" + c.FieldName, keyword);
                        }
                    }
                }
            }

            if (itemSearchCriteria.SearchByBarCode)
            {
                orStatement = BuildORStatementNonRichText(itemSearchKeyword.BarCode, orStatement, "B.BarCode", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByCustomerSupplierItemCode)
            {
                orStatement = BuildORStatementNonRichText(itemSearchKeyword.CustomerSupplierItemCode, orStatement, "C.SuppCustItemCode", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchBySubCode)
            {
                orStatement = BuildORStatementNonRichText(itemSearchKeyword.SubCode, orStatement, "E.SubCode", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Description);

                orStatement = BuildORStatementRichText(keywordList, orStatement, "A.Description", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByDesc2)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Desc2);

                orStatement = BuildORStatementRichText(keywordList, orStatement, "A.Desc2", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByNote)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Note);

                orStatement = BuildORStatementRichText(keywordList, orStatement, "A.Note", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByFurtherDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.FurtherDescription);

                orStatement = BuildORStatementRichText(keywordList, orStatement, "A.FurtherDescription", usingOR, cmd);
            }

            // Anything beyond the opening "(" means at least one term was added. Example:
            // "(A.ItemCode LIKE ... OR  " loses its last 4 characters and gets ") ". With nothing
            // added, the group is an empty string.
            if (orStatement.Length > 1)
            {
                orStatement = orStatement.Substring(0, orStatement.Length - 4) + ") ";
            }
            else
            {
                orStatement = "";
            }

            return orStatement;
        }

        /// <summary>
        /// Adds a bracketed group of the plain words in keywordList to sql, each as a LIKE on
        /// fieldName joined by OR or AND, and ends the group with ") OR " so the caller can add
        /// more.
        /// </summary>
        private string BuildORStatementRichText(List<string> keywordList, string sql, string fieldName, bool usingOR, SqlCommand cmd)
        {
            // Parameter numbering starts at the command's current count, so the @OrKey names do
            // not repeat names from earlier calls; if a name already exists, the existing value is
            // kept.
            int i = cmd.Parameters.Count;
            string orStatement = "(";

            foreach (string keyword in keywordList)
            {
                string key = keyword.Trim();

                // Quoted phrases are skipped here and handled by the AND builder. A lone quote
                // character (length 1) is not skipped and is searched as text.
                if (key.Length != 1 && key.StartsWith("\"") && key.EndsWith("\""))
                {
                    continue;
                }

                if (key.StartsWith("-\"") && key.EndsWith("\""))
                {
                    continue;
                }

                if (key.StartsWith("-") && !key.EndsWith("\""))
                {
                    continue;
                }

                // Each term ends with a 4-character connector ("OR  " or "AND "), which is cut off
                // after the loop.
                orStatement += string.Format("{0} LIKE '%' + @OrKey{1} + '%' {2} ", fieldName, i, usingOR ? "OR " : "AND");
                if (!cmd.Parameters.Contains("@OrKey" + i))
                {
                    cmd.Parameters.AddWithValue("@OrKey" + i, key);
                }

                i++;
            }

            if (orStatement.Length > 1)
            {
                // Example: ["red","blue"] with OR gives sql + "(A.Description LIKE '%' + @OrKey0 +
                // '%' OR A.Description LIKE '%' + @OrKey1 + '%') OR ". When every token was
                // skipped, sql is returned unchanged.
                return sql + orStatement.Substring(0, orStatement.Length - 4) + ") OR ";
            }
            else
            {
                return sql;
            }
        }

        private string BuildORStatementNonRichText(string keyword, string sql, string fieldName, bool usingOR, SqlCommand cmd)
        {
            // The name comes from the parameter count, so it is normally new. The whole keyword is
            // added as one value, with no splitting by spaces or quotes.
            string paramName = "@Keyword" + cmd.Parameters.Count;
            if (!cmd.Parameters.Contains(paramName))
            {
                cmd.Parameters.AddWithValue(paramName, keyword);
            }

            // Ends with "OR  " or "AND ", the 4-character connector that BuildORStatement trims
            // from the end.
            return sql + string.Format("{0} LIKE '%' + {2} + '%' {1} ", fieldName, usingOR ? "OR " : "AND", paramName);
        }

        /// <summary>
        /// Combines the quoted-phrase groups of the four text fields. Each group ends in a
        /// 4-character connector, and the last one is cut off.
        /// </summary>
        private string BuildAndStatement(ItemSearchCriteria itemSearchCriteria, ItemSearchKeyword itemSearchKeyword, bool usingOR, SqlCommand cmd)
        {
            string andStatement = "";

            if (itemSearchCriteria.SearchByDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Description);

                andStatement += BuildAndStatementRichText(keywordList, "A.Description", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByDesc2)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Desc2);

                andStatement += BuildAndStatementRichText(keywordList, "A.Desc2", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByNote)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Note);

                andStatement += BuildAndStatementRichText(keywordList, "A.Note", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByFurtherDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.FurtherDescription);

                andStatement += BuildAndStatementRichText(keywordList, "A.FurtherDescription", usingOR, cmd);
            }

            if (andStatement.Length > 0)
            {
                andStatement = andStatement.Substring(0, andStatement.Length - 4);
            }
            else
            {
                andStatement = "";
            }

            return andStatement;
        }

        /// <summary>
        /// Turns each quoted phrase into a LIKE on fieldName, joined with AND inside one bracket,
        /// and adds a trailing " OR " or "AND " that links it to the next field's group.
        /// </summary>
        private string BuildAndStatementRichText(List<string> keywordList, string fieldName, bool usingOR, SqlCommand cmd)
        {
            int i = cmd.Parameters.Count;
            string andStatement = "(";

            foreach (string keyword in keywordList)
            {
                string key = keyword.Trim();

                // A lone quote character is ignored, so it cannot become an empty phrase after
                // trimming.
                if (key.Length == 1)
                {
                    continue;
                }

                // Only tokens that both start and end with a quote count. That excludes plain
                // words and minus-quoted phrases, which begin with a minus.
                if (!key.StartsWith("\"") || !key.EndsWith("\""))
                {
                    continue;
                }

                andStatement += string.Format("{0} LIKE '%' + @AndKey{1} + '%' AND ", fieldName, i);
                if (!cmd.Parameters.Contains("@AndKey" + i))
                {
                    // Quotes are removed from the value, so ["big box"] searches for big box.
                    cmd.Parameters.AddWithValue("@AndKey" + i, key.Trim('"'));
                }

                i++;
            }

            if (andStatement.Length > 1)
            {
                // Example: two phrases give "(X LIKE @AndKey0 AND X LIKE @AndKey1) " followed by "
                // OR " or "AND ", whose last 4 characters BuildAndStatement removes when this is
                // the final group.
                andStatement = andStatement.Substring(0, andStatement.Length - 4) + ") " + (usingOR ? " OR " : "AND ");
            }
            else
            {
                andStatement = "";
            }

            return andStatement;
        }

        /// <summary>
        /// Collects the NOT groups of the four text fields in the same way as BuildAndStatement,
        /// cutting off the last group's trailing connector.
        /// </summary>
        private string BuildNotStatement(ItemSearchCriteria itemSearchCriteria, ItemSearchKeyword itemSearchKeyword, bool usingOR, SqlCommand cmd)
        {
            string notStatement = "";

            if (itemSearchCriteria.SearchByDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Description);

                notStatement += BuildNotStatementRichText(keywordList, "A.Description", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByDesc2)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Desc2);

                notStatement += BuildNotStatementRichText(keywordList, "A.Desc2", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByNote)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.Note);

                notStatement += BuildNotStatementRichText(keywordList, "A.Note", usingOR, cmd);
            }

            if (itemSearchCriteria.SearchByFurtherDescription)
            {
                List<string> keywordList = this.SplitKeywordByDoubleQuote(itemSearchKeyword.FurtherDescription);

                notStatement += BuildNotStatementRichText(keywordList, "A.FurtherDescription", usingOR, cmd);
            }

            if (notStatement.Length > 1)
            {
                notStatement = notStatement.Substring(0, notStatement.Length - 4);
            }
            else
            {
                notStatement = "";
            }

            return notStatement;
        }

        /// <summary>
        /// Makes one bracketed group that excludes every minus term for fieldName. NULL values are
        /// still let through, because a NOT LIKE against NULL would never be true.
        /// </summary>
        private string BuildNotStatementRichText(List<string> keywordList, string fieldName, bool usingOR, SqlCommand cmd)
        {
            int i = cmd.Parameters.Count;
            string notStatement = "(";

            foreach (string keyword in keywordList)
            {
                string key = keyword.Trim();

                // Matches both -"phrase" and -word tokens; plain and quoted tokens are left to the
                // other builders.
                if (key.StartsWith("-\"") && key.EndsWith("\"") || key.StartsWith("-") && !key.EndsWith("\""))
                {
                    notStatement += string.Format("{0} NOT LIKE '%' + @NotKey{1} + '%' AND ", fieldName, i);
                    if (!cmd.Parameters.Contains("@NotKey" + i))
                    {
                        // Example: -"old stock" becomes the value old stock, and -blue becomes
                        // blue.
                        cmd.Parameters.AddWithValue("@NotKey" + i, key.TrimStart('-').Trim('"'));
                    }

                    i++;
                }
            }

            if (notStatement.Length > 1)
            {
                // Gives "(X NOT LIKE a AND X NOT LIKE b OR X IS NULL) ". In SQL, AND binds before
                // OR, so a row passes if it avoids every term or if the field is NULL.
                notStatement = notStatement.Substring(0, notStatement.Length - 4) + "OR " + fieldName + " IS NULL) " + (usingOR ? " OR " : "AND ");
            }
            else
            {
                notStatement = "";
            }

            return notStatement;
        }

        /// <summary>
        /// Uses the left join to ItemBOM (alias D): no BOM row means raw material, a BOM row means
        /// finished goods, and any other option adds no condition.
        /// </summary>
        private string BuildBomSearch(BOMOption bomOption)
        {
            if (bomOption == BOMOption.RawMaterial)
            {
                return "D.ItemCode IS NULL ";
            }
            else if (bomOption == BOMOption.FinishedGoods)
            {
                return "D.ItemCode IS NOT NULL ";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns a bare condition with no leading AND, so it suits CombineSql. Yes maps to 'T',
        /// No maps to 'F', and any other option gives an empty string.
        /// </summary>
        private string BuildAllYesNoSql(YesNoOption yesNo, string fieldName)
        {
            if (yesNo == YesNoOption.Yes)
            {
                return fieldName + " = 'T' ";
            }
            else if (yesNo == YesNoOption.No)
            {
                return fieldName + " = 'F' ";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Like BuildFilterAdvSearch, but the filter SQL is followed by " OR " so it fits inside
        /// the OR group. An empty or other-type filter adds nothing.
        /// </summary>
        private string BuildFilterAdvancedSearch(Filter filter, SqlCommand cmd)
        {
            string nullOrAndOr = "";

            if (filter.Type.Equals(FilterType.String))
            {
                if (filter.Count != 0)
                {
                    nullOrAndOr = filter.BuildSQL(cmd) + " OR ";
                }
            }
            else if (filter.Type.Equals(FilterType.Date))
            {
                if (filter.From != null || filter.To != null)
                {
                    nullOrAndOr = filter.BuildSQL(cmd) + " OR ";
                }
            }

            return nullOrAndOr;
        }

		/// <summary>
		/// Newer builder. The inner query takes distinct matching item codes with an IsBOM flag,
		/// sums balance times rate over every UOM to get a base-unit balance, and joins back to
		/// Item and one ItemUOM row chosen by itemSearchUOMType. keepSearchResult is not read here.
		/// </summary>
		protected string BuildItemSql(string keyword,
													ItemSearchCriteria itemSearchCriteria,
													ItemSearchKeyword itemSearchKeyword,
													bool usingOR,
													bool keepSearchResult,
													SqlCommand cmd,
                                                    string columns,
                                                    ItemSearchUOMType itemSearchUOMType, 
                                                    bool isDiscontinued)
        {
            string balQtyField = string.Empty;
            string itemUOMCondition = string.Empty;
            string discontinuedCondition = string.Empty;

            // For sales or purchase UOM, the balance is shown in that unit. It is either taken
            // from ItemUOM.BalQty when the advanced multi-UOM module is enabled, or converted from
            // the base balance.
            if (itemSearchUOMType == ItemSearchUOMType.SalesUOM || itemSearchUOMType == ItemSearchUOMType.PurchaseUOM)
            {
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
                {
                    balQtyField = ", ItemUOM.BalQty";
                }
                else 
                {
                    // Example: a base balance of 24 with a UOM rate of 12 gives 2. A missing
                    // balance counts as 0 and a missing rate as 1.
                    balQtyField = ", (coalesce(B.BalQty, 0) / coalesce(ItemUOM.Rate, 1)) AS BalQty";
                }

                if (itemSearchUOMType == ItemSearchUOMType.SalesUOM)
                {
                    itemUOMCondition = "WHERE ItemUOM.UOM = Item.SalesUOM ";
                }
                else
                {
                    itemUOMCondition = "WHERE ItemUOM.UOM = Item.PurchaseUOM ";
                }
            }
            else
            {
                balQtyField = ", B.BalQty";
                // Any other UOM type shows the summed base-unit balance against the base UOM row.
                itemUOMCondition = "WHERE ItemUOM.UOM = Item.BaseUOM ";
            }

            // When the flag is true, only items whose Discontinued flag is 'F' are kept.
            if (isDiscontinued)
            {
                discontinuedCondition = "AND Item.Discontinued = 'F' ";
            }

            // This text becomes a format string: {0} is replaced by the WHERE clause below. Any
            // brace inside columns or the other concatenated parts is therefore read as a format
            // item.
            string sql = "SELECT " +
                    "Item.ItemCode" + balQtyField + columns + " FROM " +
                    "(SELECT " +
                    "A1.ItemCode, " +
                    "B1.IsBOM, " +
                    "SUM(C1.BalQty * C1.Rate) AS BalQty " +
                    "FROM " +
                    "Item A1 " +
                    "INNER JOIN (" +
                    "SELECT DISTINCT " +
                    "A.ItemCode, " +
                    "IsBOM = CASE WHEN D.ItemCode IS NULL THEN 'F' ELSE 'T' END " +
                    "FROM Item A " +
                    "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode " +
                    "LEFT OUTER JOIN ItemPrice C ON B.ItemCode = C.ItemCode AND B.UOM = C.UOM " +
                    "LEFT OUTER JOIN ItemBOM D ON A.ItemCode = D.ItemCode " +
                    "LEFT OUTER JOIN ItemSubCode E ON A.ItemCode = E.ItemCode " +
                    "{0} " +
                    ") B1 ON A1.ItemCode = B1.ItemCode " +
                    "INNER JOIN ItemUOM C1 ON A1.ItemCode = C1.ItemCode " +
                    "GROUP BY A1.ItemCode, B1.IsBOM " +
                    ")B " +
                    "INNER JOIN Item ON B.ItemCode = Item.ItemCode " +
                    "LEFT OUTER JOIN ItemUOM ON Item.ItemCode = ItemUOM.ItemCode " +
                    "LEFT OUTER JOIN ItemGroup ON Item.ItemGroup = ItemGroup.ItemGroup " +
                    itemUOMCondition + 
                    discontinuedCondition;

			// With no per-field keywords, the single keyword is copied into every field and both
			// filters are cleared, so group and type fall back to plain LIKE matching.
			if (itemSearchKeyword == null)
			{
				itemSearchKeyword = new ItemSearchKeyword();
				itemSearchKeyword.BarCode = keyword;
				itemSearchKeyword.CustomerSupplierItemCode = keyword;
				itemSearchKeyword.Desc2 = keyword;
				itemSearchKeyword.Description = keyword;
				itemSearchKeyword.FurtherDescription = keyword;
				itemSearchKeyword.ItemCode = keyword;
				itemSearchKeyword.ItemGroup = keyword;
				itemSearchKeyword.ItemType = keyword;
				itemSearchKeyword.Note = keyword;
				itemSearchKeyword.SubCode = keyword;
				itemSearchKeyword.UDF = keyword;
				itemSearchKeyword.ItemGroupFilter = null;
				itemSearchKeyword.ItemTypeFilter = null;
			}
			// Order matters: each builder adds parameters to cmd, and the later builders number
			// theirs from the count left by the earlier ones.
			string orStatement = BuildORStatement(itemSearchCriteria, itemSearchKeyword, usingOR, cmd);
			string andStatement = BuildAndStatement(itemSearchCriteria, itemSearchKeyword, usingOR, cmd);
			string notStatement = BuildNotStatement(itemSearchCriteria, itemSearchKeyword, usingOR, cmd);
			string stockControlSearch = BuildAllYesNoSql(itemSearchCriteria.StockControlOption, "A.StockControl");
			string isActiveSearch = BuildAllYesNoSql(itemSearchCriteria.IsActiveOption, "A.IsActive");
			string hasSerialNoSearch = BuildAllYesNoSql(itemSearchCriteria.HasSerialNoOption, "A.HasSerialNo");
			string hasBatchNoSearch = BuildAllYesNoSql(itemSearchCriteria.HasBatchNoOption, "A.HasBatchNo");
			string bomOptionSearch = BuildBomSearch(itemSearchCriteria.BOMOption);

			// The groups are ANDed together. An item must match the OR group, contain every quoted
			// phrase, avoid every minus term, and pass each flag filter.
			string whereCondition = orStatement;
			whereCondition = CombineSql(whereCondition, andStatement);
			whereCondition = CombineSql(whereCondition, notStatement);
			whereCondition = CombineSql(whereCondition, stockControlSearch);
			whereCondition = CombineSql(whereCondition, isActiveSearch);
			whereCondition = CombineSql(whereCondition, hasSerialNoSearch);
			whereCondition = CombineSql(whereCondition, hasBatchNoSearch);
			whereCondition = CombineSql(whereCondition, hasBatchNoSearch);
			whereCondition = CombineSql(whereCondition, bomOptionSearch);

			if (whereCondition.Length > 0)
			{
				whereCondition = "WHERE " + whereCondition;
			}

			// Puts the combined condition into the inner query. When every part is empty, {0}
			// becomes blank and all items are searched.
			sql = string.Format(sql, whereCondition);

			return sql;
		}

		/// <summary>
		/// Joins two conditions with AND and drops empty parts. For example, ("a", "") gives "a",
		/// ("", "b") gives "b", and ("a", "b") gives "a AND b".
		/// </summary>
		private string CombineSql(string sql1, string sql2)
		{
			if (sql1.Length > 0)
			{
				if (sql2.Length > 0)
				{
					sql1 = sql1 + " AND " + sql2;
				}
			}
			else
			{
				sql1 = sql2;
			}

			return sql1;
		}

		/// <summary>
		/// Has an empty body here, so calling it on a plain ItemSearch does nothing. It is virtual
		/// so a derived type can run the positional-keyword search.
		/// </summary>
		public virtual void SearchItem(ArrayList keywords,
			Hashtable allYesNo,
			string allYesNoBOM,
			string sql,
			string andOr,
			bool keepResult,
			Filter filterItemGroup,
			Filter filterItemCode,
			Filter filterItemType,
			bool isAdv,
			ItemSearchUOMType itemSearchUOMType,
            bool isDiscontinued)
		{
		}

		/// <summary>
		/// Also empty in this type. It is the virtual entry point for the split-keyword search,
		/// whose SQL the newer BuildItemSql builds.
		/// </summary>
		public virtual void GoogleLikeSearchItem(string keyword,
			ItemSearchCriteria itemSearchCriteria,
			ItemSearchKeyword itemSearchKeyword,
			bool usingOR,
			bool keepSearchResult,
			string columns,
			ItemSearchUOMType itemSearchUOMType, 
			bool isDiscontinued)
		{
		}

		/// <summary>
		/// Empty virtual hook that takes a SQL string; this type performs no action when it is
		/// called.
		/// </summary>
		public virtual void OnFormLoaded(string sql)
		{
		}
	}
}
