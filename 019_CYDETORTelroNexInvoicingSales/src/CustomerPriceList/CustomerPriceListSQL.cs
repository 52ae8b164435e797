/*
 * Runs the customer price list queries against SQL Server, once per debtor code, and merges the
 * results. Each method opens one connection for the whole loop and binds the current code as
 * @DebtorCode in place of a token in the SQL text. It fills a table per code and appends its rows
 * to the first code's table. The merged table then goes into the shared DataSet under
 * DEBTORTABLENAME or CATEGORYTABLENAME.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	public partial class CustomerPriceListSQL : CustomerPriceList
	{
		protected override void QueryPriceListByDebtor()
		{
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = con;
			
			string sql = DebtorPriceListSQL;
			cmd.CommandText = sql;
			
			cmd.Parameters.Clear();
			// CommandTimeout is in seconds, so each per-code query may run a long time before it
			// times out.
			cmd.CommandTimeout = 10000;


			SqlDataAdapter da;
			DataTable dt = new DataTable();
			
			con.Open();
			try
			{
				for (int i = 0; i < myDebtorCode.Count ; i++)
				{
					DataTable dts = new DataTable();
					// Replacing the token with a parameter keeps the debtor code out of the SQL
					// text; clearing the parameters first leaves only the current code bound.
					cmd.CommandText = sql.Replace("DebtorCode1234567", "@DebtorCode");
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@DebtorCode", myDebtorCode[i].ToString());
					da = new SqlDataAdapter( cmd );
					da.Fill(dts);
					// The first result table becomes the merged table and keeps its schema. Later
					// results come from the same SQL, so ImportRow can copy their rows across:
					// with two codes returning 3 and 2 rows, the merged table holds 5.
					if( i == 0 )
					{
						dt = dts;
					}

					else
					{
						for(int j = 0; j < dts.Rows.Count; j++)
						{
							dt.ImportRow(dts.Rows[j]);
						}
					}
					
				}
			}
			finally{con.Close();con.Dispose();}

			// With no codes the loop never runs, and an empty table without columns is added under
			// this name.
			dt.TableName = DEBTORTABLENAME;
			myCustomerPriceList.Tables.Add(dt);
		}


		protected override void QueryPriceListByCategory()
		{
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = con;
			
			string sql = CategoryPriceListSQL;
			cmd.CommandText = sql;
			
			cmd.Parameters.Clear();
			cmd.CommandTimeout = 10000;

			
			SqlDataAdapter da;
			DataTable dt = new DataTable();
			
			con.Open();
			try
			{
				for (int i = 0; i < myDebtorCode.Count ; i++)
				{
					DataTable dts = new DataTable();
					cmd.CommandText = sql.Replace("DebtorCode1234567", "@DebtorCode");
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@DebtorCode", myDebtorCode[i].ToString());
					da = new SqlDataAdapter( cmd );
					da.Fill(dts);
					if( i == 0 )
					{
						dt = dts;
					}
						
					else
					{
						for(int j = 0; j < dts.Rows.Count; j++)
						{
							dt.ImportRow(dts.Rows[j]);
						}
					}
						
				}
			}
			finally{con.Close();con.Dispose();}

			dt.TableName = CATEGORYTABLENAME;
			myCustomerPriceList.Tables.Add(dt);
		}

		protected override void QueryZeroDebtorCodeProvided()
		{
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = con;

			// The zero-price debtor SQL and the category SQL are combined with UNION, which drops
			// duplicate rows, and the result is stored under the category table name only.
			string sql = DebtorZeroPriceListSQL + " UNION " + CategoryPriceListSQL;
			cmd.CommandText = sql;
			cmd.Parameters.Clear();
			cmd.CommandTimeout = 10000;

			SqlDataAdapter da;
			DataTable dt = new DataTable();

			con.Open();
			try
			{
				for (int i = 0; i < myDebtorCode.Count; i++)
				{
					DataTable dts = new DataTable();
					cmd.CommandText = sql.Replace("DebtorCode1234567", "@DebtorCode");
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@DebtorCode", myDebtorCode[i].ToString());
					da = new SqlDataAdapter(cmd);
					da.Fill(dts);
					if (i == 0)
					{
						dt = dts;
					}

					else
					{
						for (int j = 0; j < dts.Rows.Count; j++)
						{
							dt.ImportRow(dts.Rows[j]);
						}
					}

				}
			}
			finally { con.Close(); con.Dispose(); }

			dt.TableName = CATEGORYTABLENAME;
			myCustomerPriceList.Tables.Add(dt);
		}

	}


}
