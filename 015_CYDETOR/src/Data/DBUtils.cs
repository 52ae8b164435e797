using System;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.Data
{
	/// <summary>
	/// Server-level work on SQL Server for the account book tools (attach, edit, set main server,
	/// backup and restore): which databases a server holds, attaching and dropping one. The
	/// DBSetting names the server and the login; its database name may be empty (master). Server
	/// errors come out as DataAccessException, which the callers catch to say the server does not
	/// respond or the database does not exist. Written from its callers (parts 009 and 014).
	/// </summary>
	public class DBUtils
	{
		DBSetting myDBSetting;

		protected DBUtils(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>The settings the statements run with.</summary>
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		/// <summary>
		/// Utilities for the setting's server; Firebird has none.
		/// </summary>
		public static DBUtils Create(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("dbSetting");
			if (dbSetting.ServerType == DBServerType.Firebird)
				dbSetting.ThrowServerTypeNotSupportedException();
			return new DBUtils(dbSetting);
		}

		/// <summary>
		/// Opens and closes a connection to the server (master); throws DataAccessException when
		/// the server cannot be reached or refuses the login.
		/// </summary>
		public static void TestConnection(string serverName, bool integratedSecurity, string userName, string password)
		{
			DBSetting dbSetting = integratedSecurity
				? new DBSetting(DBServerType.SQLServer, serverName, "")
				: new DBSetting(DBServerType.SQLServer, serverName, userName, password, "");
			Create(dbSetting).Run(delegate { return dbSetting.ExecuteScalar("SELECT 1"); });
		}

		/// <summary>True when the server holds a database of that name.</summary>
		public bool IsDatabaseExists(string databaseName)
		{
			object count = Run(delegate
			{
				return myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name = ?", databaseName);
			});
			return System.Convert.ToInt32(count) > 0;
		}

		/// <summary>
		/// The server's databases other than the system ones (master, tempdb, model, msdb), one
		/// row each with the column Name, in name order.
		/// </summary>
		public DataTable GetUserDatabaseList()
		{
			return (DataTable)Run(delegate
			{
				return myDBSetting.GetDataTable(
					"SELECT name AS Name FROM master.dbo.sysdatabases WHERE name NOT IN ('master', 'tempdb', 'model', 'msdb') ORDER BY name", true);
			});
		}

		/// <summary>
		/// Attaches the data file (and the log file, unless empty) to the server as the database.
		/// </summary>
		public void AttachDatabase(string databaseName, string dataFile, string logFile)
		{
			Run(delegate
			{
				if (string.IsNullOrEmpty(logFile))
					return myDBSetting.ExecuteNonQuery("EXEC master.dbo.sp_attach_db @dbname = ?, @filename1 = ?", databaseName, dataFile);
				return myDBSetting.ExecuteNonQuery("EXEC master.dbo.sp_attach_db @dbname = ?, @filename1 = ?, @filename2 = ?", databaseName, dataFile, logFile);
			});
		}

		/// <summary>
		/// Creates an empty database on the server, its files in the folder given, or in the
		/// server's default data folder when the folder is empty (as the consolidated financial
		/// report program, 016, creates its database on first start).
		/// </summary>
		public void CreateDatabase(string databaseName, string dataFolder)
		{
			Run(delegate
			{
				if (string.IsNullOrEmpty(dataFolder))
					return myDBSetting.ExecuteNonQuery("CREATE DATABASE " + QuoteName(databaseName));
				string file = System.IO.Path.Combine(dataFolder, databaseName);
				return myDBSetting.ExecuteNonQuery("CREATE DATABASE " + QuoteName(databaseName)
					+ " ON (NAME = N'" + databaseName.Replace("'", "''") + "', FILENAME = N'" + (file + ".mdf").Replace("'", "''") + "')"
					+ " LOG ON (NAME = N'" + (databaseName + "_log").Replace("'", "''") + "', FILENAME = N'" + (file + "_log.ldf").Replace("'", "''") + "')");
			});
		}

		/// <summary>Drops the database from the server, with its files.</summary>
		public void DropDatabase(string databaseName)
		{
			Run(delegate
			{
				return myDBSetting.ExecuteNonQuery("DROP DATABASE " + QuoteName(databaseName));
			});
		}

		/// <summary>
		/// Runs a script in the setting's database batch by batch: a line holding only GO ends a
		/// batch, as in the schema and stored-procedure scripts the programs keep as resources.
		/// </summary>
		public void ExecuteDDLText(string ddlText)
		{
			foreach (string batch in System.Text.RegularExpressions.Regex.Split(ddlText ?? "", @"^[ \t]*GO[ \t]*\r?$",
				System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				if (batch.Trim().Length == 0)
					continue;
				Run(delegate
				{
					return myDBSetting.ExecuteNonQuery(batch);
				});
			}
		}

		/// <summary>
		/// Callers keep some names only as encrypted bytes. This build decrypts none of them: it
		/// always refuses, so the step that needs such a name stops here.
		/// </summary>
		public static string DecryptDDL(byte[] encrypted)
		{
			throw new NotSupportedException("Encrypted names are not decrypted in this build.");
		}

		/// <summary>A database name as a bracketed SQL Server identifier.</summary>
		public static string QuoteName(string name)
		{
			return "[" + (name ?? "").Replace("]", "]]") + "]";
		}

		delegate object Statement();

		object Run(Statement statement)
		{
			try
			{
				return statement();
			}
			catch (SqlException ex)
			{
				throw new DataAccessException(ex.Message);
			}
			catch (InvalidOperationException ex)
			{
				throw new DataAccessException(ex.Message);
			}
		}
	}
}
