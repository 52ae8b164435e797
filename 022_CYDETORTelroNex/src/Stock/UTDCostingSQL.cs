/*
 * SQL Server side of UTDCosting. It loads the single UTDStockCost header row for an item, UOM,
 * location and batch together with its detail rows, and writes both back inside one transaction.
 * LoadUTDCostingTable fills the inherited tables and myUTDStockCostRow, creating an unsaved header
 * with a registry key when none exists, so SaveUTDCostingTable depends on a prior load. Saving
 * inserts added headers through a command builder, deletes and updates headers with explicit
 * statements, then pushes all detail changes.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock
{
	/// <summary>
	/// Handle UTD Stock Costing Table (SQL Server version).
	/// </summary>
	public class UTDCostingSQL : UTDCosting
	{
		protected override void LoadUTDCostingTable(UTDCostHelper param)
		{
			// Both tables are cleared first so rows from an earlier load do not mix with this
			// item's rows.
			myUTDStockCostTable.Clear();
			myUTDStockCostDTLTable.Clear();
			
			ArrayList paramSql = new ArrayList();
			paramSql.Add(new SqlParameter("@ItemCode", param.ItemCode));
			paramSql.Add(new SqlParameter("@UOM", param.UOM));
			paramSql.Add(new SqlParameter("@Location", param.Location));
			
			string sql = LoadUTDStockCostTableSQL;
			// A missing batch is matched with IS NULL, because BatchNo=NULL would match no rows in
			// SQL.
			if (param.BatchNo == null  ||  param.BatchNo == DBNull.Value)
			{
				sql += " AND BatchNo IS NULL";
			}
			else
			{
				sql += @" AND BatchNo=@BatchNo";
				paramSql.Add(new SqlParameter("@BatchNo", param.BatchNo.ToString()));
			}
			myDBSetting.LoadDataTable(myUTDStockCostTable, sql, false, (SqlParameter[])paramSql.ToArray(typeof(SqlParameter)));
			
			if (myUTDStockCostTable.Rows.Count == 0)
			{
				myUTDStockCostRow = myUTDStockCostTable.NewRow();
				
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				myUTDStockCostRow["UTDStockCostKey"] = registry.IncOne(new RegistryID.PrimaryKeyID.UTDStockCostKey());
				myUTDStockCostRow["ItemCode"] = param.ItemCode;
				myUTDStockCostRow["UOM"] = param.UOM;
				myUTDStockCostRow["Location"] = param.Location;
				myUTDStockCostRow["BatchNo"] = param.BatchNo;
				myUTDStockCostRow["UTDQty"] = 0;
				myUTDStockCostRow["UTDCost"] = 0;
				myUTDStockCostRow["AdjustedCost"] = 0;
				
				myUTDStockCostTable.Rows.Add(myUTDStockCostRow);
			}
			else
			{
				myUTDStockCostRow = myUTDStockCostTable.Rows[0];
			}
			
			myDBSetting.LoadDataTable(myUTDStockCostDTLTable, LoadUTDStockCostDTLTableSQL, false, 
				new SqlParameter("@UTDStockCostKey", Convert.ToInt64(myUTDStockCostRow["UTDStockCostKey"])));
		}

		protected override void SaveUTDCostingTable()
		{
			// A header with no current detail rows and zero quantity, cost and adjusted cost is
			// deleted. For a header added by the load, Delete detaches it, so nothing is inserted.
			if (myUTDStockCostDTLTable.Select("", "Seq").Length == 0  &&  myUTDQty == decimal.Zero  &&  myUTDCost == decimal.Zero  &&  myAdjustedCost == decimal.Zero)
			{
				//no UTD entry
				myUTDStockCostRow.Delete();
			}
			
			// StartTransaction returns the DBSetting used by every command below. EndTransaction
			// in finally runs whether or not Commit was reached.
			DBSetting dbSetting = myDBSetting.StartTransaction();
			try
			{
				// Each GetChanges call copies only the rows in one state and returns null when
				// there are none, hence the null checks.
				DataTable addedTable = myUTDStockCostTable.GetChanges(DataRowState.Added);
				if (addedTable != null)
				{
					SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(SaveUTDStockCostTableSQL));
					new SqlCommandBuilder(da);
					da.Update(addedTable);
				}
				
				DataTable deletedTable = myUTDStockCostTable.GetChanges(DataRowState.Deleted);
				if (deletedTable != null)
				{
					foreach (DataRow rowDeleted in deletedTable.Rows)
					{
						// Deleted rows expose only their Original version, so the key is read from
						// it. Zero affected rows raises DBConcurrencyException.
						SqlCommand cmd = dbSetting.CreateCommand(@"DELETE FROM UTDStockCost WHERE UTDStockCostKey=?", 
							Convert.ToInt64(rowDeleted["UTDStockCostKey", DataRowVersion.Original]));
						if (cmd.ExecuteNonQuery() == 0)
							throw new DBConcurrencyException();
					}
				}
				
				DataTable modifiedTable = myUTDStockCostTable.GetChanges(DataRowState.Modified);
				if (modifiedTable != null)
				{
					foreach (DataRow rowModified in modifiedTable.Rows)
					{
						SqlCommand cmd;
						// There are two statements because a DBNull BatchNo is written as a
						// literal NULL rather than as a parameter.
						if (rowModified["BatchNo"] == DBNull.Value)
						{
							cmd = dbSetting.CreateCommand(@"UPDATE UTDStockCost SET ItemCode=?, UOM=?, Location=?, BatchNo=NULL, UTDQty=?, UTDCost=?, AdjustedCost=?, AverageCost=? WHERE UTDStockCostKey=?", 
								rowModified["ItemCode"].ToString(), rowModified["UOM"].ToString(), rowModified["Location"].ToString(), 
								Convert.ToDecimal(rowModified["UTDQty"]), Convert.ToDecimal(rowModified["UTDCost"]), Convert.ToDecimal(rowModified["AdjustedCost"]), 
								rowModified["AverageCost"],
								Convert.ToInt64(rowModified["UTDStockCostKey"]));
						}
						else
						{
							cmd = dbSetting.CreateCommand(@"UPDATE UTDStockCost SET ItemCode=?, UOM=?, Location=?, BatchNo=?, UTDQty=?, UTDCost=?, AdjustedCost=?, AverageCost=? WHERE UTDStockCostKey=?", 
								rowModified["ItemCode"].ToString(), rowModified["UOM"].ToString(), rowModified["Location"].ToString(), 
								rowModified["BatchNo"].ToString(),
								Convert.ToDecimal(rowModified["UTDQty"]), Convert.ToDecimal(rowModified["UTDCost"]), Convert.ToDecimal(rowModified["AdjustedCost"]), 
								rowModified["AverageCost"],
								Convert.ToInt64(rowModified["UTDStockCostKey"]));
						}
						
						if (cmd.ExecuteNonQuery() == 0)
							throw new DBConcurrencyException();
					}
				}
				
				// Update applies inserted, changed and deleted detail rows through commands
				// generated from the select statement.
				SqlDataAdapter daDetail = new SqlDataAdapter(dbSetting.CreateCommand(SaveUTDStockCostDTLTableSQL));
				new SqlCommandBuilder(daDetail);
				daDetail.Update(myUTDStockCostDTLTable);
				
				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				// SqlExceptions go to DataError.HandleSqlException. Other exceptions, such as
				// DBConcurrencyException, propagate after EndTransaction.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}
		}
	}
}
