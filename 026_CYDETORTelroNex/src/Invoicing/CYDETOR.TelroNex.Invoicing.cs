/*
 * Posts outstanding consignment balances to the database inside one transaction. For each buffered
 * row with a non-zero balance quantity, the quantity is added to the item's unit-of-measure
 * consignment total. It is then added to the matching balance record, which is keyed by account,
 * item, unit, location and four optional dimensions. A balance record is inserted when no existing
 * one matches. The work is committed only when every row has been written.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	/// <summary>
	/// Database-backed form of the consignment outstanding class that writes its in-memory balance
	/// table to SQL Server.
	/// </summary>
	public class ConsignmentOutstandingSQL : ConsignmentOutstanding
	{
		public override void Update()
		{
			// All statements below run on this transaction-bound setting, so they commit together
			// at the end.
			DBSetting dbSetting = this.myDBSetting.StartTransaction();
			try
			{
				
				// Rows whose balance is zero would leave both totals unchanged, so they are
				// skipped.
				DataRow[] drs = this.myConsignmentItemBalQtyTable.Select("BalQty<>0");
				if ( drs.Length > 0 )
				{
					// ISNULL treats a missing consignment quantity as 0, so a NULL CSGNQty plus a
					// BalQty of 5 becomes 5 instead of NULL.
					SqlCommand cmdUpdateItemUOM = dbSetting.CreateCommand("UPDATE ItemUOM SET CSGNQty=ISNULL(CSGNQty,0)+@BalQty WHERE ItemCode=@ItemCode AND UOM=@UOM");
					cmdUpdateItemUOM.CommandTimeout = dbSetting.CommandTimeOut;
					// Both commands are created once and reused for every row; only their
					// parameters, and for the balance command its text, change per row.
					SqlCommand cmdUpdateItemBalQty = dbSetting.CreateCommand(ConsignmentOutstanding.UpdateItemBalQtySQL);
					cmdUpdateItemBalQty.CommandTimeout = dbSetting.CommandTimeOut;
					
					foreach ( DataRow dr in drs )
					{
						cmdUpdateItemUOM.Parameters.Clear();
						cmdUpdateItemUOM.Parameters.AddWithValue("@BalQty", CYDETOR.Data.Convert.ToDecimal(dr["BalQty"]));
						cmdUpdateItemUOM.Parameters.AddWithValue("@ItemCode", dr["ItemCode"].ToString());
						cmdUpdateItemUOM.Parameters.AddWithValue("@UOM", dr["UOM"].ToString());
						cmdUpdateItemUOM.ExecuteNonQuery();
						
						// The text is rebuilt from the base statement on every row, so dimension
						// filters from the previous row never pile up.
						string sql = ConsignmentOutstanding.UpdateItemBalQtySQL;
						cmdUpdateItemBalQty.Parameters.Clear();
						cmdUpdateItemBalQty.Parameters.AddWithValue("@BalQty", CYDETOR.Data.Convert.ToDecimal(dr["BalQty"]));
						cmdUpdateItemBalQty.Parameters.AddWithValue("@AccNo", dr["AccNo"].ToString());
						cmdUpdateItemBalQty.Parameters.AddWithValue("@ItemCode", dr["ItemCode"].ToString());
						cmdUpdateItemBalQty.Parameters.AddWithValue("@UOM", dr["UOM"].ToString());
						cmdUpdateItemBalQty.Parameters.AddWithValue("@Location", dr["Location"].ToString());
						// An empty dimension has to match with IS NULL, because "= NULL" never
						// matches in SQL; for example, an empty BranchCode with BatchNo "B1"
						// appends " AND BranchCode IS NULL AND BatchNo=@BatchNo".
						if (dr["BranchCode"].ToString() == string.Empty)
							sql += " AND BranchCode IS NULL";
						else
						{
							sql += " AND BranchCode=@BranchCode";
							cmdUpdateItemBalQty.Parameters.AddWithValue("@BranchCode", dr["BranchCode"].ToString());
						}
						if (dr["BatchNo"].ToString() == string.Empty)
							sql += " AND BatchNo IS NULL";
						else
						{
							sql += " AND BatchNo=@BatchNo";
							cmdUpdateItemBalQty.Parameters.AddWithValue("@BatchNo", dr["BatchNo"].ToString());
						}
						if (dr["ProjNo"].ToString() == string.Empty)
							sql += " AND ProjNo IS NULL";
						else
						{
							sql += " AND ProjNo=@ProjNo";
							cmdUpdateItemBalQty.Parameters.AddWithValue("@ProjNo", dr["ProjNo"].ToString());
						}
						if (dr["DeptNo"].ToString() == string.Empty)
							sql += " AND DeptNo IS NULL";
						else
						{
							sql += " AND DeptNo=@DeptNo";
							cmdUpdateItemBalQty.Parameters.AddWithValue("@DeptNo", dr["DeptNo"].ToString());
						}
							
						cmdUpdateItemBalQty.CommandText = sql;

						// When zero rows are updated, no balance record exists for this key
						// combination yet, so one is inserted instead.
						if (cmdUpdateItemBalQty.ExecuteNonQuery() == 0)
						{
							SqlCommand cmdInsertItemBalQty = dbSetting.CreateCommand(ConsignmentOutstanding.InsertItemBalQtySQL);
							cmdInsertItemBalQty.CommandTimeout = myDBSetting.CommandTimeOut;
							cmdInsertItemBalQty.Parameters.Clear();
							cmdInsertItemBalQty.Parameters.AddWithValue("@BalQty", CYDETOR.Data.Convert.ToDecimal(dr["BalQty"]));
							cmdInsertItemBalQty.Parameters.AddWithValue("@AccNo", dr["AccNo"].ToString());
							cmdInsertItemBalQty.Parameters.AddWithValue("@ItemCode", dr["ItemCode"].ToString());
							cmdInsertItemBalQty.Parameters.AddWithValue("@UOM", dr["UOM"].ToString());
							cmdInsertItemBalQty.Parameters.AddWithValue("@Location", dr["Location"].ToString());
							// Empty dimensions are stored as NULL, which keeps them consistent
							// with the IS NULL filters that later updates use.
							if (dr["BranchCode"].ToString() == string.Empty)
								cmdInsertItemBalQty.Parameters.AddWithValue("@BranchCode", DBNull.Value);
							else
							{
								cmdInsertItemBalQty.Parameters.AddWithValue("@BranchCode", dr["BranchCode"].ToString());
							}
							if (dr["BatchNo"].ToString() == string.Empty)
								cmdInsertItemBalQty.Parameters.AddWithValue("@BatchNo", DBNull.Value);
							else
							{
								cmdInsertItemBalQty.Parameters.AddWithValue("@BatchNo", dr["BatchNo"].ToString());
							}
							if (dr["ProjNo"].ToString() == string.Empty)
								cmdInsertItemBalQty.Parameters.AddWithValue("@ProjNo", DBNull.Value);
							else
							{
								cmdInsertItemBalQty.Parameters.AddWithValue("@ProjNo", dr["ProjNo"].ToString());
							}
							if (dr["DeptNo"].ToString() == string.Empty)
								cmdInsertItemBalQty.Parameters.AddWithValue("@DeptNo", DBNull.Value);
							else
							{
								cmdInsertItemBalQty.Parameters.AddWithValue("@DeptNo", dr["DeptNo"].ToString());
							}
							
							cmdInsertItemBalQty.ExecuteNonQuery();
						}
					}
				}
				// Commit is reached only after every row has been processed; a SqlException skips
				// it.
				dbSetting.Commit();
			}
			catch (SqlException sqlExp)
			{
				DataError.HandleSqlException(sqlExp);
			}
			finally
			{
				// The transaction is ended whether or not the commit ran.
				dbSetting.EndTransaction();
			}
		}
	}
}
