/*
 * Builds a physical-count worksheet for SQL Server. It reads stock on hand per item, batch, UOM
 * and, optionally, location as of a to-date. It then widens that table with decimal columns
 * holding sales consignment quantities per selected debtor (or debtor branch) and supplier
 * consignment quantities per selected creditor (or branch). The private builders each return a SQL
 * fragment chosen from inherited option fields, and the main query method concatenates them in a
 * fixed order. The worksheet table gets a four-part primary key so each consignment row can be
 * matched to its worksheet row with Rows.Find. One counter numbers the added columns across the
 * debtor pass and then the creditor pass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment
{
	/// <summary>
	/// Stock Report (SQL Server)
	/// </summary>
	public class InventoryPhysicalWorksheetByConsignmentSQL : InventoryPhysicalWorksheetByConsignment
	{
		#region SQL Statement Buliding Function

		private string GetUOM()
		{
			string strGetUOM = string.Empty;

			if (myUOMOption == ShowUOMOption.ShowMultiUOM)
			{
				strGetUOM = "I.UOM AS UOM ";
			}
			else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
			{
				strGetUOM = "Item.ReportUOM AS UOM ";
			}
			else
			{
				strGetUOM = "Item.BaseUOM AS UOM ";
			} 

			return strGetUOM;
		}

		/// <summary>
		/// With location off, empty literals still produce Location and LocationDescription
		/// columns, so the worksheet key and the consignment Find keys always have a Location
		/// value. The trailing comma requires another select item to follow.
		/// </summary>
		private string GetSelectionLocation()
		{
			string strGetShowLocationCondition = string.Empty;

			if (myShowByLocation)
			{
				strGetShowLocationCondition = "ISNULL (L.Location, '') AS Location, L.Description AS LocationDescription, ";
			}
			else if (!myShowByLocation)
			{
				strGetShowLocationCondition = " '' AS Location, '' AS LocationDescription, ";
			}

			return strGetShowLocationCondition;
		}

		/// <summary>
		/// Converts summed available quantity to the chosen UOM. For 3 units of a UOM with I.Rate
		/// 12 and a report UOM with J.Rate 6, the smallest-UOM option gives 3*12 = 36 and the
		/// report option gives 3*12/6 = 6. Only the multi-UOM branch wraps the sum in ISNULL, so
		/// the other two can yield NULL where no stock detail joined. An unmatched option returns
		/// an empty fragment.
		/// </summary>
		private string GetSelection()
		{
			string strGetUOMCondition = string.Empty;

			if (myUOMOption == ShowUOMOption.ShowMultiUOM)
			{
				strGetUOMCondition = "ISNULL(SUM(StockDTL.AvailableQty), 0) AS AvailableQty, ";
			}
			else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
			{
				strGetUOMCondition = " (SUM(StockDTL.AvailableQty * I.Rate /J.Rate)) AS AvailableQty, ";
			}
			else if (ShowUOMOption.ShowSmallestUOM == myUOMOption)
			{
				strGetUOMCondition = "(SUM(StockDTL.AvailableQty * I.Rate)) AS AvailableQty, ";
			}
			return strGetUOMCondition;
		}

		/// <summary>
		/// Same conversion as GetSelection, applied to the Qty of the table or alias passed in name
		/// and aliased as columnName. COALESCE turns a null Qty into 0 before scaling. The leading
		/// comma lets it follow the last fixed select item.
		/// </summary>
		private string GetSelectionForQuery(string name, string columnName)
		{
			string strGetUOMCondition = string.Empty;

			if (myUOMOption == ShowUOMOption.ShowMultiUOM)
			{
				strGetUOMCondition = ",SUM(COALESCE(" + name + ".Qty,0)) AS " + columnName + " ";
			}
			else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
			{
				strGetUOMCondition = ",SUM(COALESCE(" + name + ".Qty,0)* I.Rate/J.Rate) AS " + columnName + " ";
			}
			else if (ShowUOMOption.ShowSmallestUOM == myUOMOption)
			{
				strGetUOMCondition = ",SUM(COALESCE(" + name + ".Qty,0)* I.Rate) AS " + columnName + " ";
			}
			return strGetUOMCondition;
		}

		/// <summary>
		/// Mirrors GetUOM for the GROUP BY, with a leading comma because it is appended after fixed
		/// grouping columns.
		/// </summary>
		private string GroupUOM()
		{
			string strGroupUOM = string.Empty;

			if (myUOMOption == ShowUOMOption.ShowMultiUOM)
			{
				strGroupUOM = ",I.UOM ";
			}
			else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
			{
				strGroupUOM = ",Item.ReportUOM ";
			}
			else
			{
				strGroupUOM = ",Item.BaseUOM";
			}

			return strGroupUOM;
		}

		/// <summary>
		/// Location columns are grouped only when they come from L; the empty-literal variant needs
		/// no grouping.
		/// </summary>
		private string GroupLocation()
		{
			string strGroupLocation = string.Empty;

			if(myShowByLocation)
			{
				strGroupLocation = ",L.Location, L.Description ";
			}
			else if (!myShowByLocation)
			{
				strGroupLocation = "";
			}
			
			return strGroupLocation;
		}

		// print by batch group
		private string WhereMasterSql()
		{
			// Filters on batch expiry through alias O (ItemBatch) and the @ToDate parameter.
			// Active keeps rows with no batch or with expiry on or after the to-date, empty keeps
			// rows with no expiry date, and expired keeps expiry before the to-date. Any other
			// option adds nothing. Each fragment starts with AND, so it must follow an existing
			// condition.
			string strMasterSql = string.Empty;

			if (PrintBatchOption.PrintActiveBatch == myBatchOption)
			{
				strMasterSql += " AND (O.BatchNo IS NULL OR O.ExpiryDate >= @ToDate) ";
			}
			else if (myBatchOption == PrintBatchOption.PrintEmptyBatch)
			{
				strMasterSql += " AND O.ExpiryDate IS NULL ";
			}
			else if (PrintBatchOption.PrintExpiredBatch == myBatchOption)
			{
				strMasterSql += " AND O.ExpiryDate < @ToDate ";
			}

			return strMasterSql;
		}

		// active / inactive group
		private string GetActiveItem()
		{
			// Filters only when exactly one flag is set. Both true or both false add no condition,
			// so every item is listed in either case.
			string strGetActiveItem = "";

			if (myPrintActiveItem == true && myPrintInactiveItem == false)
			{
				strGetActiveItem = " AND Item.IsActive = 'T' ";
			}
			else if (myPrintActiveItem == false && myPrintInactiveItem == true)
			{
				strGetActiveItem = " AND Item.IsActive = 'F' ";
			}

			return strGetActiveItem;
		}

		private string GetIncludeZeroBalance()
		{
			string strGetIncludeZero = string.Empty;

			// Checked in the WHERE clause against the joined per-item/UOM/location/batch stock
			// sum, so rows are dropped before grouping.
			if (!myIncludeZeroBalance)
			{
				strGetIncludeZero = " AND STOCKDtl.AvailableQty<>0 AND STOCKDtl.AvailableQty IS NOT NULL ";
			}

			return strGetIncludeZero;
		}
		#endregion
		/// <summary>
		/// Loads the distinct debtors used on CSGN headers, with names, into myDebtorTable keyed by
		/// DebtorCode. The table is created before Open, so a connection failure leaves an empty
		/// table instead of null. The connection is closed and disposed in finally on every path.
		/// </summary>
		protected override void QueryDebtorCode()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string sql = "SELECT DISTINCT CSGN.DebtorCode, Debtor.CompanyName AS DebtorName, Debtor.Desc2 FROM CSGN " +
						 "INNER JOIN Debtor ON CSGN.DebtorCode = Debtor.AccNo ORDER BY DebtorCode ";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = myCommandTimeOut;
			#region Try Catch Statement

			try
			{
				myDebtorTable = new DataTable();

				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(myDebtorTable);
				myDebtorTable.PrimaryKey = new DataColumn[] { myDebtorTable.Columns["DebtorCode"] };
			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);

			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			#endregion
		}

		/// <summary>
		/// Same as QueryDebtorCode for creditors used on SupplierCSGN headers, stored in
		/// myCreditorTable keyed by CreditorCode.
		/// </summary>
		protected override void QueryCreditorCode()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string sql = "SELECT DISTINCT SupplierCSGN.CreditorCode, Creditor.CompanyName AS CreditorName, Creditor.Desc2 FROM SupplierCSGN " +
						 "INNER JOIN Creditor ON SupplierCSGN.CreditorCode = Creditor.AccNo ORDER BY CreditorCode ";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = myCommandTimeOut;
			#region Try Catch Statement

			try
			{
				myCreditorTable = new DataTable();

				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;
				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(myCreditorTable);
				myCreditorTable.PrimaryKey = new DataColumn[] { myCreditorTable.Columns["CreditorCode"] };
			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);

			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			#endregion
		}

		/// <summary>
		/// Fills myBranchTable with the branches of one account and also returns it. The main query
		/// method ignores the return value and reads myBranchTable. On a SqlException it returns
		/// null, but myBranchTable stays the empty table created here, so loops over its Rows
		/// simply run zero times.
		/// </summary>
		protected override DataTable QueryBranchCode(string AccNo)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string sql =
				"SELECT AccNo, BranchCode, BranchName FROM Branch WHERE AccNo = @AccNo ORDER BY BranchCode";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = myCommandTimeOut;

			#region Try Catch Statement

			try
			{
				myBranchTable = new DataTable();

				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;

				cmd.Parameters.AddWithValue("@AccNo", AccNo);

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(myBranchTable);

				myBranchTable.PrimaryKey = new DataColumn[] { myBranchTable.Columns["AccNo"], myBranchTable.Columns["BranchCode"] };

				return myBranchTable;
			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			#endregion
		}

		/// <summary>
		/// accCode is inserted into the IN list by string.Format, so the caller must pass an
		/// already quoted, comma-separated list such as 'A','B'. This method returns a new table
		/// and leaves myBranchTable unchanged.
		/// </summary>
		public override DataTable QueryBranchCodeList(string accCode)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string sql =
				"SELECT AccNo AS AccNo, BranchCode, BranchName FROM Branch WHERE AccNo IN ({0}) ORDER BY BranchCode";
			SqlCommand cmd = new SqlCommand();
			cmd.CommandTimeout = myCommandTimeOut;

			#region Try Catch Statement

			try
			{
				sql = string.Format(sql, accCode);
				DataTable dtbl = new DataTable();

				conn.Open();
				cmd.CommandText = sql;
				cmd.Connection = conn;

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(dtbl);

				dtbl.PrimaryKey = new DataColumn[] { dtbl.Columns["AccNo"], dtbl.Columns["BranchCode"] };

				return dtbl;
			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			#endregion
		}

		protected override void QueryInventoryPhysicalWorksheetByConsignment(DataTable myDebtorTable, DataTable myCreditorTable)
		{
			// BuildSQL adds its parameters to cmd, so the main query must run on that same
			// command. The consignment queries use new commands and are not filtered here. Their
			// rows for excluded items simply find no worksheet row.
			SearchCriteria sc = new SearchCriteria();
			sc.AddFilter(myLocationFilter);
			sc.AddFilter(myItemFilter);
			sc.AddFilter(myItemGroupFilter);
			sc.AddFilter(myItemTypeFilter);

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			string criteriaSQL = sc.BuildSQL(cmd);

			// The criteria are appended after the StockControl condition, so they need a leading
			// AND.
			if (criteriaSQL.Length > 0)
			{
				criteriaSQL = " AND " + criteriaSQL;
			}

			// Fragment order matters: GetSelectionLocation and GetSelection end with commas, and
			// GetUOM supplies the last column.
			string sql =
					"SELECT Item.ItemCode, Item.Description As ItemCodeDescription, Item.ItemType, N.Description AS ItemTypeDescription, Item.ItemGroup, M.Description AS ItemGroupDescription, " +
					"ISNULL(O.BatchNo, '')  AS BatchNo, " + GetSelectionLocation() +
					GetSelection() + GetUOM();

			string FROM =
						" FROM Item " +
						"LEFT OUTER JOIN ItemUOM I ON Item.ItemCode = I.ItemCode " +
						"LEFT OUTER JOIN ItemUOM J ON Item.ItemCode = J.ItemCode AND J.UOM = Item.ReportUOM " +
						"LEFT OUTER JOIN ItemGroup M ON M.ItemGroup = Item.ItemGroup " +
						"LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType " +
						"LEFT OUTER JOIN ItemBatchBalQty A ON Item.ItemCode = A.ItemCode AND I.UOM = A.UOM " +
						"LEFT OUTER JOIN ItemBatch O ON Item.ItemCode = O.ItemCode AND A.BatchNo = O.BatchNo " +
						"LEFT OUTER JOIN (SELECT SUM(StockDTL.Qty) AS AvailableQty, StockDTL.ItemCode, StockDTL.UOM, StockDTL.Location, StockDTL.BatchNo " +
						"FROM StockDtl " +
						"INNER JOIN Item ON StockDTL.ItemCode = Item.ItemCode " +
						"WHERE StockDTL.DocDate <= @ToDate " +
						"GROUP BY StockDTL.ItemCode, StockDTL.UOM, StockDTL.Location, StockDTL.BatchNo" +
						")AS StockDTL ON Item.ItemCode = StockDTL.ItemCode " +
						"AND StockDTL.Location = A.Location AND I.UOM = StockDTL.UOM " +
						"AND ISNULL(O.BatchNo,'') = ISNULL(StockDtl.BatchNo,'') " +
						"LEFT OUTER JOIN Location L ON (StockDTL.Location = L.Location OR A.Location = L.Location) ";


			string WHERE = criteriaSQL +
						   WhereMasterSql() +
						   GetActiveItem() +
						   GetIncludeZeroBalance();

			// Only stock-controlled items are listed. The other conditions each begin with AND and
			// follow this one.
			WHERE = "WHERE Item.StockControl = 'T'" + WHERE;
			// Groups on O.BatchNo although the select shows ISNULL(O.BatchNo, ''). GroupUOM and
			// GroupLocation must match GetUOM and GetSelectionLocation, or SQL Server rejects the
			// non-aggregated columns.
			string GroupBy = " Group By Item.ItemCode, Item.Description, Item.ItemType, N.Description, Item.ItemGroup, M.Description, O.BatchNo " + GroupUOM() + GroupLocation();

			string queryInventoryPhysicalWorksheetByConsignment = sql + FROM + WHERE + GroupBy;

			cmd.CommandTimeout = myCommandTimeOut;


			#region Try Catch Statement

			try
			{
				conn.Open();
				cmd.CommandText = queryInventoryPhysicalWorksheetByConsignment;
				cmd.Connection = conn;

				// Only the date part is passed, so the <= comparisons against DocDate use midnight
				// of the to-date.
				cmd.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);

				SqlDataAdapter da = new SqlDataAdapter(cmd);

				da.Fill(myDsInventoryPhysicalWorksheetByConsignment, INVENTORYPHYSICALTABLENAME);


			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);

			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			#endregion

			// The key order ItemCode, UOM, Location, BatchNo must match the value order in every
			// Rows.Find below. The consignment queries build UOM, Location and BatchNo with the
			// same fragments and ISNULL so the values compare equal.
			DataTable Inventory_Table = myDsInventoryPhysicalWorksheetByConsignment.Tables[INVENTORYPHYSICALTABLENAME];
			Inventory_Table.PrimaryKey = new DataColumn[] { Inventory_Table.Columns["ItemCode"], Inventory_Table.Columns["UOM"], Inventory_Table.Columns["Location"], Inventory_Table.Columns["BatchNo"] };
			
			// The counter is never reset, so creditor columns continue after debtor columns.
			// Without branches, two debtors and one creditor give Column0, Column1 and Column2.
			// With branches, a debtor with two branches takes three columns: one per branch plus
			// one for rows with no branch.
			int i = 0;
			// Uses the table passed in, not the field, keeping rows flagged ToBeUpdate. Sorting by
			// code fixes the column order.
			DataRow[] drs = myDebtorTable.Select("ToBeUpdate = true", "DebtorCode ASC");
			// Collects quoted codes of selected debtors so their consignments can be excluded from
			// OtherSalesConsignment.
			string exclusionString = "";

			// A fresh connection is needed because the previous one was disposed in finally.
			conn = new SqlConnection(myDBSetting.ConnectionString);
			// Only uncancelled consignments dated up to the to-date count. The inner joins drop
			// lines whose location, item UOM or report-UOM row is missing. The converted quantity
			// is aliased ColumnName, which is the value the loops read; the raw Qty is not used.
			// BranchCode is grouped, so rows without a branch form their own groups.
			string querySaleConsignment =
				"SELECT CSGNDTL.ItemCode,  ISNULL(CSGNDTL.BatchNo, '') AS BatchNo, SUM(CSGNDTL.Qty) AS Qty, CSGN.DebtorCode, CSGN.BranchCode " + GetSelectionForQuery("CSGNDTL", "ColumnName") + "," + GetSelectionLocation() + GetUOM() +
				" FROM CSGNDTL " + " INNER JOIN CSGN ON CSGNDTL.DocKey = CSGN.DocKey AND CSGN.DocDate <= @ToDate AND CSGN.Cancelled = 'F'  " +
				" INNER JOIN Location L ON L.Location = CSGNDTL.Location " +
				" INNER JOIN Item " +
				" ON Item.ItemCode = CSGNDTL.ItemCode " +
				" INNER JOIN ItemUOM I ON I.ItemCode = CSGNDTL.ItemCode AND I.UOM = CSGNDTL.UOM  " +
				" INNER JOIN ItemUOM J ON J.ItemCode = CSGNDTL.ItemCode AND J.UOM = Item.ReportUOM " +
				" GROUP BY CSGNDTL.ItemCode, CSGNDTL.BatchNo, CSGN.DebtorCode, CSGN.BranchCode " + GroupUOM() + GroupLocation();

			try
			{
				conn.Open();
				SqlCommand saleConsignmentCommand = new SqlCommand(querySaleConsignment, conn);
				saleConsignmentCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);

				SqlDataReader saleConsignmentDataReader = saleConsignmentCommand.ExecuteReader();

				DataTable consignmentTable = new DataTable("Consignment");
				consignmentTable.Load(saleConsignmentDataReader);
				foreach (DataRow dr in drs)
				{
					// Branch mode adds one column per branch of the debtor, then one for its
					// consignments without a branch.
					if (myShowByBranch)
					{
						// The return value is ignored; the loop below reads the refreshed
						// myBranchTable.
						QueryBranchCode(dr["DebtorCode"].ToString());

						foreach (DataRow drBranch in myBranchTable.Rows)
						{
							// Adding only when missing avoids a duplicate-name exception on a
							// table that already has the column. DefaultValue 0 makes rows no
							// consignment touches show 0 and gives the addition below a numeric
							// start.
							if (!Inventory_Table.Columns.Contains("Column" + i))
							{
								DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
								dcInitial.DefaultValue = 0;
								Inventory_Table.Columns.Add(dcInitial);
							}

							foreach (DataRow drSaleConsignment in consignmentTable.Select("DebtorCode='" + StringHelper.ToSingleQuoteString(drBranch["AccNo"].ToString()) + "' AND BranchCode = '" + StringHelper.ToSingleQuoteString(drBranch["BranchCode"].ToString()) + "'", "ItemCode ASC"))
							{
								// Values are supplied in the primary key's column order.
								DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

								// Consignment rows with no worksheet row, such as items removed by
								// the main filters, are skipped.
								if (drResult != null)
								{
									// Adds rather than assigns because several consignment rows
									// can share one key. In the non-branch pass, branch B1 with 5
									// and B2 with 3 for the same item give 8.
									drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
								}
							}

							// Advances per branch even when no rows matched, so each branch keeps
							// its own column.
							i++;
						}

						//handle the debtor code without any brach code
						if (!Inventory_Table.Columns.Contains("Column" + i))
						{
							DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
							dcInitial.DefaultValue = 0;
							Inventory_Table.Columns.Add(dcInitial);
						}

						// Picks up this debtor's consignments recorded with a null BranchCode;
						// order does not affect the sums.
						foreach (DataRow drSaleConsignment in consignmentTable.Select("DebtorCode = '" + StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "' AND BranchCode is NULL "))
						{
							DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

							if (drResult != null)
							{
								drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
							}
						}

						i++;
					}
					else
					{
						// Without branches, one column per debtor sums all its branches together.
						if (!Inventory_Table.Columns.Contains("Column" + i))
						{
							DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
							dcInitial.DefaultValue = 0;
							Inventory_Table.Columns.Add(dcInitial);
						}

						foreach (DataRow drSaleConsignment in consignmentTable.Select("DebtorCode='" + StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "'", "ItemCode ASC"))
						{
							DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

							if (drResult != null)
							{
								drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
							}
						}
						i++;
					}

					// The trailing comma is trimmed after the loop.
					exclusionString = exclusionString + "'" + StringHelper.ToSingleQuoteString(dr["DebtorCode"].ToString()) + "',";

				}

				// Debtors D1 and D2 give 'D1','D2'. With none selected the list becomes '',
				// keeping NOT IN valid, so every row with a non-empty code goes to
				// OtherSalesConsignment.
				if (exclusionString.EndsWith(","))
					exclusionString = exclusionString.Substring(0, exclusionString.Length - 1);
				if (exclusionString.Length == 0)
					exclusionString = "''";

				//handle the other sales, which not being specifically captured in above

				if (!Inventory_Table.Columns.Contains("OtherSalesConsignment"))
				{
					// Holds consignment quantities for debtors not selected above.
					DataColumn dcInitial = new DataColumn("OtherSalesConsignment", System.Type.GetType("System.Decimal"));
					dcInitial.DefaultValue = 0;
					Inventory_Table.Columns.Add(dcInitial);
				}

				// Uses the DataTable expression NOT IN with the list built above.
				foreach (DataRow drSaleConsignment in consignmentTable.Select("DebtorCode NOT IN ( " + exclusionString + " )", "ItemCode ASC"))
				{
					DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

					if (drResult != null)
					{
						drResult["OtherSalesConsignment"] = CYDETOR.Data.Convert.ToDecimal(drResult["OtherSalesConsignment"]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
					}
				}

			}
			catch (SqlException SQLExcep)
			{
				// Columns and sums added before a failure remain, and the supplier pass still
				// runs.
				DataError.HandleSqlException(SQLExcep);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}

			// The supplier pass repeats the debtor pass against SupplierCSGN and creditor codes,
			// continuing the same column counter.
			conn = new SqlConnection(myDBSetting.ConnectionString);
			string querySupplierConsignment =
				"SELECT SupplierCSGNDTL.ItemCode,  ISNULL(SupplierCSGNDTL.BatchNo, '') AS BatchNo, SUM(SupplierCSGNDTL.Qty) AS Qty, SupplierCSGN.CreditorCode, SupplierCSGN.BranchCode " + GetSelectionForQuery("SupplierCSGNDTL", "ColumnName") + "," + GetSelectionLocation() + GetUOM() +
				" FROM SupplierCSGNDTL " + " INNER JOIN SupplierCSGN ON SupplierCSGNDTL.DocKey = SupplierCSGN.DocKey AND SupplierCSGN.DocDate <= @ToDate AND SupplierCSGN.Cancelled = 'F'  " +
				" INNER JOIN Location L ON L.Location = SupplierCSGNDTL.Location " +
				" INNER JOIN Item " +
				" ON Item.ItemCode = SupplierCSGNDTL.ItemCode " +
				" INNER JOIN ItemUOM I ON I.ItemCode = SupplierCSGNDTL.ItemCode AND I.UOM = SupplierCSGNDTL.UOM  " +
				" INNER JOIN ItemUOM J ON J.ItemCode = SupplierCSGNDTL.ItemCode AND J.UOM = Item.ReportUOM " +
				" GROUP BY SupplierCSGNDTL.ItemCode, SupplierCSGNDTL.BatchNo, SupplierCSGN.CreditorCode, SupplierCSGN.BranchCode " + GroupUOM() + GroupLocation();

			try
			{
				conn.Open();
				SqlCommand supplierConsignmentCommand = new SqlCommand(querySupplierConsignment, conn);
				supplierConsignmentCommand.Parameters.AddWithValue("@ToDate", myToDate.DateTime.Date);

				SqlDataReader supplierConsignmentDataReader = supplierConsignmentCommand.ExecuteReader();

				DataTable supplierConsignmentTable = new DataTable("SupplierConsignment");
				supplierConsignmentTable.Load(supplierConsignmentDataReader);

				// Unlike the debtor pass, this selection is inside the try, reading the creditor
				// table passed in.
				DataRow[] drsSupplier = myCreditorTable.Select("ToBeUpdate = true", "CreditorCode ASC");
				string supplierExclusionString = "";
				
				foreach (DataRow drSupplier in drsSupplier)
				{
					if (myShowByBranch)
					{
						// Looks up branches in the Branch table with the creditor code as AccNo.
						QueryBranchCode(drSupplier["CreditorCode"].ToString());

						foreach (DataRow drBranch in myBranchTable.Rows)
						{
							if (!Inventory_Table.Columns.Contains("Column" + i))
							{
								DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
								dcInitial.DefaultValue = 0;
								Inventory_Table.Columns.Add(dcInitial);
							}

							foreach (DataRow drSaleConsignment in supplierConsignmentTable.Select("CreditorCode='" + StringHelper.ToSingleQuoteString(drBranch["AccNo"].ToString()) + "' AND BranchCode = '" + StringHelper.ToSingleQuoteString(drBranch["BranchCode"].ToString()) + "'", "ItemCode ASC"))
							{
								DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

								if (drResult != null)
								{
									drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
								}
							}

							i++;
						}

						//handle the creditor code without any brach code
						if (!Inventory_Table.Columns.Contains("Column" + i))
						{
							DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
							dcInitial.DefaultValue = 0;
							Inventory_Table.Columns.Add(dcInitial);
						}

						foreach (DataRow drSaleConsignment in supplierConsignmentTable.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(drSupplier["CreditorCode"].ToString()) + "' AND BranchCode is NULL "))
						{
							DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

							if (drResult != null)
							{
								drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
							}
						}

						i++;
					}
					else
					{
						if (!Inventory_Table.Columns.Contains("Column" + i))
						{
							DataColumn dcInitial = new DataColumn("Column" + i, System.Type.GetType("System.Decimal"));
							dcInitial.DefaultValue = 0;
							Inventory_Table.Columns.Add(dcInitial);
						}

						// Without branches, one column per creditor sums all its rows.
						foreach (DataRow drSaleConsignment in supplierConsignmentTable.Select("CreditorCode = '" + StringHelper.ToSingleQuoteString(drSupplier["CreditorCode"].ToString()) + "' "))
						{
							DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

							if (drResult != null)
							{
								drResult["Column" + i] = CYDETOR.Data.Convert.ToDecimal(drResult["Column" + i]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
							}
						}
						i++;
					}

					// Builds the creditor list that excludes these rows from
					// OtherPurchaseConsignment.
					supplierExclusionString = supplierExclusionString + "'" + StringHelper.ToSingleQuoteString(drSupplier["CreditorCode"].ToString()) + "',";
				}



				// With no creditor selected the list becomes '', so NOT IN stays valid and all
				// non-empty codes are counted as other purchases.
				if (supplierExclusionString.EndsWith(","))
					supplierExclusionString = supplierExclusionString.Substring(0, supplierExclusionString.Length - 1);
				if (supplierExclusionString.Length == 0)
					supplierExclusionString = "''";

				//handle the other purchases, which not being specifically captured in above

				if (!Inventory_Table.Columns.Contains("OtherPurchaseConsignment"))
				{
					// Holds supplier consignment quantities for creditors not selected above.
					DataColumn dcInitial = new DataColumn("OtherPurchaseConsignment", System.Type.GetType("System.Decimal"));
					dcInitial.DefaultValue = 0;
					Inventory_Table.Columns.Add(dcInitial);
				}

				foreach (DataRow drSaleConsignment in supplierConsignmentTable.Select("CreditorCode NOT IN ( " + supplierExclusionString + " )", "ItemCode ASC"))
				{
					DataRow drResult = Inventory_Table.Rows.Find(new string[] { drSaleConsignment["ItemCode"].ToString(), drSaleConsignment["UOM"].ToString(), drSaleConsignment["Location"].ToString(), drSaleConsignment["BatchNo"].ToString() });

					if (drResult != null)
					{
						drResult["OtherPurchaseConsignment"] = CYDETOR.Data.Convert.ToDecimal(drResult["OtherPurchaseConsignment"]) + CYDETOR.Data.Convert.ToDecimal(drSaleConsignment["ColumnName"]);
					}
				}

			}
			catch (SqlException SQLExcep)
			{
				DataError.HandleSqlException(SQLExcep);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}


		}

	}
}
