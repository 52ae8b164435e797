/*
 * Runs SQL against a Firebird database and returns row counts, scalars, filled tables or a single
 * row. Each query method creates the connection lazily, builds a command from the current command
 * type, timeout and transaction, binds FbParameter arguments, opens the connection, runs the
 * command and closes the connection again unless a transaction is active. StartTransaction returns
 * a separate instance with its own open connection and transaction. Callers run queries on that
 * instance, then call Commit or Rollback, and finally EndTransaction or Dispose to release it.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Globalization;

namespace TelroNex.Payroll.Migration
{
	public class FirebirdDBSetting : IDisposable
	{
		private CommandType _commandType = CommandType.Text;
		private int _commandTimeout = 30;
		private FbConnection _oFbConnection;
		private string _connectionString;
		/// <summary>
		/// While this is non-null, every command is enlisted in it and CloseConnection leaves the
		/// connection open, so the transaction spans calls.
		/// </summary>
		private FbTransaction _myTrans;

		public FbConnection FbConnection
		{
			get { return _oFbConnection; }
		}

		public FbTransaction FbTransaction
		{
			get { return _myTrans; }
		}

		public string FbConnectionString
		{
			get { return _connectionString; }
		}

		public CommandType CommandType
		{
			get { return _commandType; }
			set { _commandType = value; }
		}

		public int CommandTimeOut
		{
			get { return _commandTimeout; }
			set { _commandTimeout = value; }
		}

		public static FirebirdDBSetting Create(string databaseFilePath)
		{
			return new FirebirdDBSetting(databaseFilePath);
		}

		public FirebirdDBSetting(string databaseFilePath)
		{
			this._connectionString = String.Format(CultureInfo.InvariantCulture,
				"User=SYSDBA;Password=masterkey;Database" +
				"=" + databaseFilePath + ";DataSource=.;Port=3050;Dialect=3;Charset=NONE;Role=;Connection lifetime=15;Pooling=true;" +
				"MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;ServerType=1;ClientLibrary=.\\fbembed.dll");
			// Where the server is (setting FirebirdServer, or FIREBIRD_SERVER): its keys override the embedded engine above.
			string server = System.Configuration.ConfigurationManager.AppSettings["FirebirdServer"] ?? Environment.GetEnvironmentVariable("FIREBIRD_SERVER");
			// The setting's text is appended after a semicolon and the whole string is re-parsed
			// by the builder; a null or empty setting keeps the embedded-engine string unchanged.
			if (!String.IsNullOrEmpty(server)) this._connectionString = new FbConnectionStringBuilder(this._connectionString + ";" + server).ToString();
		}

		public int ExecuteNonQuery(string commandText, params object[] parameters)
		{
			try
			{
				this.SetConnection();
				using (FbCommand command = _oFbConnection.CreateCommand())
				{
					command.CommandText = commandText;
					this.AssignCommandProperty(command);
					this.AddParameter(command, parameters);

					this.OpenConnection();
					// The count is returned before the finally block runs, so the connection is
					// closed only after the command has finished.
					return command.ExecuteNonQuery();
				}
			}
			finally
			{
				this.CloseConnection();
			}
		}

		public object ExecuteScalar(string commandText, params object[] parameters)
		{
			try
			{
				this.SetConnection();
				using (FbCommand command = _oFbConnection.CreateCommand())
				{
					command.CommandText = commandText;
					this.AssignCommandProperty(command);
					this.AddParameter(command, parameters);

					this.OpenConnection();
					return command.ExecuteScalar();
				}
			}
			finally
			{
				this.CloseConnection();
			}
		}

		public DataTable GetDataTable(string commandText, params object[] parameters)
		{
			// The table is created before the try block, so a query that returns no rows still
			// yields an empty table rather than null.
			DataTable table = new DataTable();
			try
			{
				this.SetConnection();
				using (FbCommand command = _oFbConnection.CreateCommand())
				{
					command.CommandText = commandText;
					this.AssignCommandProperty(command);
					this.AddParameter(command, parameters);

					this.OpenConnection();
					using (FbDataAdapter adapter = new FbDataAdapter(command))
					{
						// The connection is already open, so Fill leaves it as it is and closing
						// is left to the finally block.
						adapter.Fill(table);
					}
				}
			}
			finally
			{
				this.CloseConnection();
			}
			return table;
		}

		public DataTable LoadDataSet(DataSet ds, String tableName, string commandText, params object[] parameters)
		{
			try
			{
				this.SetConnection();
				using (FbCommand command = _oFbConnection.CreateCommand())
				{
					command.CommandText = commandText;
					this.AssignCommandProperty(command);
					this.AddParameter(command, parameters);

					this.OpenConnection();
					using (FbDataAdapter adapter = new FbDataAdapter(command))
					{
						// Fill adds rows to an existing table of that name in ds, or creates one;
						// the result is then looked up by the same name.
						adapter.Fill(ds, tableName);
					}
				}
			}
			finally
			{
				this.CloseConnection();
			}
			return ds.Tables[tableName];
		}

		public DataRow GetFirstDataRow(string commandText, params object[] parameters)
		{
			try
			{
				this.SetConnection();
				using (FbCommand command = _oFbConnection.CreateCommand())
				{
					command.CommandText = commandText;
					this.AssignCommandProperty(command);
					this.AddParameter(command, parameters);

					this.OpenConnection();
					// SingleRow lets the provider stop after the first row, and table.Load reads
					// whatever is returned; the method returns null when nothing comes back.
					using (FbDataReader reader = command.ExecuteReader(CommandBehavior.SingleRow))
					{
						DataTable table = new DataTable();
						table.Load(reader);
						if (table.Rows.Count > 0) return table.Rows[0];
					}
				}
			}
			finally
			{
				this.CloseConnection();
			}
			return null;
		}

		public FirebirdDBSetting StartTransaction()
		{
			// The empty path only builds a placeholder string, which the next line replaces with
			// this instance's connection string.
			FirebirdDBSetting newDBSetting = new FirebirdDBSetting(string.Empty);
			newDBSetting._connectionString = _connectionString;
			newDBSetting.SetConnection();
			newDBSetting.OpenConnection();
			newDBSetting.BeginTransaction();
			return newDBSetting;
		}

		private void BeginTransaction()
		{
			// Calling this again on an instance that already has a transaction keeps the existing
			// one.
			if (_myTrans == null) _myTrans = _oFbConnection.BeginTransaction();
		}

		public void Commit()
		{
			if (_myTrans == null) return;
			// _myTrans and the connection are left in place after the commit; EndTransaction
			// releases them.
			_myTrans.Commit();
		}

		public void Rollback()
		{
			if (_myTrans == null) return;
			// Rollback is skipped when the transaction reports no connection, and errors from it
			// are ignored.
			if (_myTrans.Connection == null) return;
			try
			{
				_myTrans.Rollback();
			}
			catch
			{ }
		}

		/// <summary>
		/// Any active transaction is rolled back before disposal. The instance stays usable
		/// afterwards, because SetConnection recreates the connection on the next call.
		/// </summary>
		public void EndTransaction()
		{
			if (_myTrans != null)
			{
				if (_myTrans.Connection != null)
				{
					try
					{
						_myTrans.Rollback();
					}
					catch
					{ }
				}
				_myTrans.Dispose();
				_myTrans = null;
			}
			if (_oFbConnection != null)
			{
				if (_oFbConnection.State == ConnectionState.Open) _oFbConnection.Close();
				_oFbConnection.Dispose();
				_oFbConnection = null;
			}
		}

		private void SetConnection()
		{
			if (_oFbConnection == null) _oFbConnection = new FbConnection(_connectionString);
		}

		private void OpenConnection()
		{
			if (_oFbConnection == null) return;
			if (_oFbConnection.State == ConnectionState.Closed) _oFbConnection.Open();
		}

		private void CloseConnection()
		{
			if (_oFbConnection == null) return;
			// The connection is kept open while a transaction exists, because that transaction
			// needs it across calls.
			if (_myTrans == null)
			{
				if (_oFbConnection.State == ConnectionState.Open) _oFbConnection.Close();
			}
		}

		private void AssignCommandProperty(FbCommand cmd)
		{
			cmd.CommandType = this._commandType;
			cmd.CommandTimeout = _commandTimeout;
			// Outside a transaction this is null, so the command runs on its own.
			cmd.Transaction = this._myTrans;
		}

		private void AddParameter(FbCommand command, params object[] parameters)
		{
			if (command.Parameters.Count > 0) command.Parameters.Clear();

			int length = 0;
			if (parameters != null)
			{
				length = parameters.GetLength(0);
				for (int i = 0; i < length; i++)
				{
					// Arguments are expected to be FbParameter objects, for example new
					// FbParameter("@id", 5); any other element becomes null through the as cast.
					FbParameter param = parameters[i] as FbParameter;
					command.Parameters.Add(param);
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only managed cleanup is done here; with disposing false, nothing is released.
		/// </summary>
		private void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				this.EndTransaction();
			}
		}
	}
}
