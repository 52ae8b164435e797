using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.Data
{
	/// <summary>
	/// Runs SQL Server statements with SqlParameter values on a connection of its own, opened from
	/// the DBSetting's connection string. With TransactionOption.Required or RequiresNew the
	/// statements run in one transaction, which Commit makes permanent; disposing without Commit
	/// rolls it back. Use it in a using block.
	/// </summary>
	public class SqlDatabase : IDisposable
	{
		DBSetting myDBSetting;
		SqlConnection myConnection;
		SqlTransaction myTransaction;
		bool myUseTransaction;

		/// <summary>
		/// Constructor without a transaction.
		/// </summary>
		public SqlDatabase(DBSetting dbSetting)
			: this(dbSetting, TransactionOption.Disabled)
		{
		}

		/// <summary>
		/// Constructor; Required and RequiresNew start a transaction on the first statement.
		/// </summary>
		public SqlDatabase(DBSetting dbSetting, TransactionOption option)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			myDBSetting = dbSetting;
			myUseTransaction = option == TransactionOption.Required || option == TransactionOption.RequiresNew;
		}

		/// <summary>
		/// The settings the connection was opened from.
		/// </summary>
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		SqlCommand CreateCommand(string sql, SqlParameter[] parameters)
		{
			if (myConnection == null)
				myConnection = new SqlConnection(myDBSetting.ConnectionString);
			if (myConnection.State != ConnectionState.Open)
				myConnection.Open();
			if (myUseTransaction && myTransaction == null)
				myTransaction = myConnection.BeginTransaction();

			SqlCommand command = new SqlCommand(sql, myConnection, myTransaction);
			command.CommandTimeout = myDBSetting.CommandTimeOut;
			if (parameters != null)
				command.Parameters.AddRange(parameters);
			return command;
		}

		/// <summary>
		/// Closes the connection after a statement when asked and no transaction is open.
		/// </summary>
		void CloseIfDone(bool closeConnection)
		{
			if (closeConnection && myTransaction == null && myConnection != null)
				myConnection.Close();
		}

		/// <summary>
		/// Runs a query and gives its rows in a new DataTable.
		/// </summary>
		public DataTable ExecuteDataTable(string sql, bool closeConnection, params SqlParameter[] parameters)
		{
			try
			{
				using (SqlCommand command = CreateCommand(sql, parameters))
				using (SqlDataAdapter adapter = new SqlDataAdapter(command))
				{
					DataTable table = new DataTable();
					adapter.Fill(table);
					return table;
				}
			}
			finally
			{
				CloseIfDone(closeConnection);
			}
		}

		/// <summary>
		/// Runs a statement and gives the number of rows affected.
		/// </summary>
		public int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
		{
			using (SqlCommand command = CreateCommand(sql, parameters))
				return command.ExecuteNonQuery();
		}

		/// <summary>
		/// Runs a query and gives the first column of its first row, or null when there is no row.
		/// </summary>
		public object ExecuteScalar(string sql, params SqlParameter[] parameters)
		{
			using (SqlCommand command = CreateCommand(sql, parameters))
				return command.ExecuteScalar();
		}

		/// <summary>
		/// Commits the transaction, if one was started; later statements start a new one.
		/// </summary>
		public void Commit()
		{
			if (myTransaction != null)
			{
				myTransaction.Commit();
				myTransaction.Dispose();
				myTransaction = null;
			}
		}

		/// <summary>
		/// Rolls back a transaction that was not committed and closes the connection.
		/// </summary>
		public void Dispose()
		{
			if (myTransaction != null)
			{
				try
				{
					myTransaction.Rollback();
				}
				finally
				{
					myTransaction.Dispose();
					myTransaction = null;
				}
			}
			if (myConnection != null)
			{
				myConnection.Dispose();
				myConnection = null;
			}
		}
	}
}
