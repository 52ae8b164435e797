using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	/// <summary>
	/// Financial Report Database Utilities
	/// </summary>
	public abstract class FRDBUtil
	{
		/// <summary>
		/// Load report setting from persistent storage
		/// </summary>
		/// <param name="name">Report name</param>
		/// <returns>Report setting</returns>
		public abstract ReportSetting LoadReport(string name);

		/// <summary>
		/// Save report setting to persistent storage
		/// </summary>
		///	<param name="name">Report name</param>
		/// <param name="report">Report setting</param>
		public abstract void SaveReport(string name, ReportSetting report);

		/// <summary>
		/// Delete report setting from persistent storage
		/// </summary>
		/// <param name="name">Report name</param>
		/// <returns>true if report is deleted, false otherwise</returns>
		public abstract bool DeleteReport(string name);

		/// <summary>
		/// Rename a report's name
		/// </summary>
		/// <param name="name">Old report name</param>
		/// <param name="newName">New report name</param>
		/// <returns>true if report is renamed, false otherwise</returns>
		public abstract bool RenameReport(string name, string newName);

		/// <summary>
		/// Get report list
		/// </summary>
		/// <returns>Report list</returns>
		/// <remarks>
		/// The following columns are required:
		/// ReportName VARCHAR
		/// </remarks>
		public abstract DataTable GetReportList();

		/// <summary>
		/// Get report calculator option
		/// </summary>
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <returns>Report calculator option</returns>
		public abstract BaseReportOption GetCriteria(string name, string type);

		/// <summary>
		/// Save report calculator option
		/// </summary>		
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <param name="option">Report calculator option</param>
		public abstract void SaveCriteria(string name, string type, BaseReportOption option);

		/// <summary>
		/// Delete report calculator option
		/// </summary>
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <returns>true if report calculator option was deleted, false otherwise</returns>
		public abstract bool DeleteCriteria(string name, string type);

		/// <summary>
		/// Get report calculator option
		/// </summary>		
		/// <param name="type">Report type</param>
		/// <returns>Report calculator option list</returns>
		public abstract string[] GetCriteriaList(string type);

		/// <summary>
		/// Create an instance of FRDBUtil from the database setting
		/// </summary>
		/// <param name="dbSetting">Database setting</param>
		/// <returns>Instance of FRDBUtil</returns>
		/// <exception cref="ArgumentNullException">dbSetting is null</exception>
		/// <exception cref="ArgumentException">Database setting contains invalid data</exception>
		public static FRDBUtil Create(DBSetting dbSetting)
		{
			// Only MSSQL settings yield an instance. Any other server type throws
			// ArgumentException.
			if (dbSetting == null)
				throw new ArgumentNullException("setting");

			if (dbSetting.ServerType == DBServerType.MSSQL)
				return new SqlFRDBUtil(dbSetting);

			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}
	}

	/// <summary>
	/// Financial Report Database Utilities for MS SQL
	/// </summary>
	internal class SqlFRDBUtil: FRDBUtil
	{
		private DBSetting myDBSetting;

		private const string LOADREPORT_SQL = 
			"SELECT ReportTemplate FROM FinancialReport WHERE ReportName=@Name";

		private const string SAVEREPORT_SQL = 
			"INSERT INTO FinancialReport(ReportName, ReportTemplate) VALUES(@Name, @Template)";

		private const string DELETEREPORT_SQL = 
			"DELETE FROM FinancialReport WHERE ReportName=@Name";

		private const string RENAMEREPORT_SQL =
			"UPDATE FinancialReport SET ReportName=@NewName WHERE ReportName=@Name";

		private const string ALLREPORTLIST_SQL =
			"SELECT ReportName FROM FinancialReport ORDER BY ReportName";

		/// <summary>
		/// Report names must be non-null and non-empty for every report method except
		/// GetReportList.
		/// </summary>
		private static void CheckArgument(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");
			if (name.Length == 0)
				throw new ArgumentException("Report name cannot be empty", "name");
		}

		public SqlFRDBUtil(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Load report setting from persistent storage
		/// </summary>
		/// <param name="name">Report name</param>
		/// <returns>Report setting</returns>
		/// <exception cref="ArgumentNullException">name is null</exception>
		/// <exception cref="ArgumentException">name is empty</exception>
		public override ReportSetting LoadReport(string name)
		{
			CheckArgument(name);

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlDataReader reader = null;
			try
			{
				SqlCommand cmd = new SqlCommand(LOADREPORT_SQL, conn);
				cmd.Parameters.AddWithValue("@Name", name);
				conn.Open();
				reader = cmd.ExecuteReader();
				// No row for the name returns null. The finally block still closes the reader and
				// the connection.
				if (!reader.Read())
					return null;
				System.Data.SqlTypes.SqlBinary template = reader.GetSqlBinary(0);
				// Reader and connection are closed before deserializing, so the connection is not
				// held while LoadStream runs.
				reader.Close();
				reader = null;
				conn.Close();

				using (MemoryStream stream = new MemoryStream(template.Value))
				{
					try
					{
						return ReportSetting.LoadStream(stream);
					}
					catch (IOException ex)
					{
						// Only IOException from LoadStream is wrapped. Other exceptions from
						// LoadStream propagate unchanged.
						throw new DataAccessException(
							"Fail to deserialize report.",
							ex);
					}
				}
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (reader != null)
					reader.Close();
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			// Reached only when HandleSqlException returns without throwing.
			return null;
		}

		/// <summary>
		/// Save report setting to persistent storage
		/// </summary>
		///	<param name="name">Report name</param>
		/// <param name="report">Report setting</param>
		/// <exception cref="ArgumentNullException">name or report is null</exception>
		/// <exception cref="ArgumentException">name is empty</exception>
		public override void SaveReport(string name, ReportSetting report)
		{
			CheckArgument(name);

			if (report == null)
				throw new ArgumentNullException("report");

			// The report is serialized before any connection is opened. A serialization failure
			// therefore never touches the stored row.
			using (MemoryStream stream = new MemoryStream())
			{
				try
				{
					report.SaveStream(stream);
				}
				catch (IOException ex)
				{
					throw new DataAccessException(
						"Fail to serialize report.",
						ex);
				}

				byte[] templateArray = stream.ToArray();
				System.Data.SqlTypes.SqlBinary template = new System.Data.SqlTypes.SqlBinary(templateArray);

				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd1 = new SqlCommand(DELETEREPORT_SQL, conn);
					cmd1.Parameters.AddWithValue("@Name", name);
					SqlCommand cmd2 = new SqlCommand(SAVEREPORT_SQL, conn);
					cmd2.Parameters.AddWithValue("@Name", name);
					cmd2.Parameters.AddWithValue("@Template", template);

					conn.Open();
					// Delete and insert run in one transaction, so saving replaces an existing
					// report of the same name. If the insert fails before Commit, closing the
					// connection rolls back the delete and the old template stays.
					SqlTransaction trans = conn.BeginTransaction();
					cmd1.Transaction = trans;
					cmd2.Transaction = trans;
					cmd1.ExecuteNonQuery();
					cmd2.ExecuteNonQuery();
					trans.Commit();
					conn.Close();
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
				}
				finally
				{
					if (conn.State == ConnectionState.Open)
					{
						try
						{
							conn.Close();
						}
						catch (SqlException)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Delete report setting from persistent storage
		/// </summary>
		/// <param name="name">Report name</param>
		/// <returns>true if report is deleted, false otherwise</returns>
		/// <exception cref="ArgumentNullException">name is null</exception>
		/// <exception cref="ArgumentException">name is empty</exception>
		public override bool DeleteReport(string name)
		{
			CheckArgument(name);

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand(DELETEREPORT_SQL, conn);
				cmd.Parameters.AddWithValue("@Name", name);

				conn.Open();
				// False when no row has that name.
				bool isDeleted = cmd.ExecuteNonQuery() > 0;
				conn.Close();
				return isDeleted;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Rename a report's name
		/// </summary>
		/// <param name="name">Old report name</param>
		/// <param name="newName">New report name</param>
		/// <returns>true if report is renamed, false otherwise</returns>
		/// <exception cref="ArgumentNullException">name or newName is null</exception>
		/// <exception cref="ArgumentException">name or newName is empty</exception>
		public override bool RenameReport(string name, string newName)
		{
			CheckArgument(name);

			if (newName == null)
				throw new ArgumentNullException("newName");
			if (newName.Length == 0)
				throw new ArgumentException("New report name cannot be empty", "newName");

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand(RENAMEREPORT_SQL, conn);
				cmd.Parameters.AddWithValue("@NewName", newName);
				cmd.Parameters.AddWithValue("@Name", name);

				conn.Open();
				// False when no report has the old name.
				bool isUpdated = cmd.ExecuteNonQuery() > 0;
				conn.Close();
				return isUpdated;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Get report list
		/// </summary>
		/// <returns>Report list</returns>
		/// <exception cref="DataAccessException">SQL error</exception>
		public override DataTable GetReportList()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand(ALLREPORTLIST_SQL, conn);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				DataTable table = new DataTable("Report");

				conn.Open();
				adapter.Fill(table);
				conn.Close();
				return table;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			// Null is returned only if HandleSqlException returns without throwing.
			return null;
		}

		/// <summary>
		/// Get report criteria
		/// </summary>
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <returns>Report criteria</returns>
		/// <exception cref="DataAccessException">SQL error or data corrupted</exception>
		public override BaseReportOption GetCriteria(string name, string type)
		{
			// Unlike the report methods, name and type are not checked and go straight into the
			// query parameters.
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand("SELECT Data FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
				cmd.Parameters.AddWithValue("@Name", name);
				cmd.Parameters.AddWithValue("@Type", type);

				conn.Open();
				object obj = cmd.ExecuteScalar();
				BaseReportOption option = null;
				// ExecuteScalar gives null when no row matches. Then, and when the stored data
				// fails the cast or deserialization, the method returns null rather than throwing.
				if (obj != null)
				{
					try
					{
						using (MemoryStream stream = new MemoryStream((byte[])obj))
						{
							IFormatter formatter = new BinaryFormatter();
							option = (BaseReportOption)formatter.Deserialize(stream);
						}										
					}
					catch (Exception)
					{
						// Fail to deserialize will set option to null
					}
				}
				conn.Close();
				return option;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Save report criteria
		/// </summary>		
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <param name="option">Report criteria</param>
		/// <exception cref="DataAccessException">SQL error</exception>
		public override void SaveCriteria(string name, string type, BaseReportOption option)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				// Delete and insert share one transaction, so an existing criteria row with the
				// same name and type is replaced.
				SqlCommand cmd1 = new SqlCommand("DELETE FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
				cmd1.Parameters.AddWithValue("@Name", name);
				cmd1.Parameters.AddWithValue("@Type", type);

				using (MemoryStream stream = new MemoryStream())
				{
					IFormatter formatter = new BinaryFormatter();
					formatter.Serialize(stream, option);

					SqlCommand cmd2 = new SqlCommand("INSERT INTO Criteria(CriteriaName, CriteriaType, Data) VALUES(@Name, @Type, @Data)", conn);
					cmd2.Parameters.AddWithValue("@Name", name);
					cmd2.Parameters.AddWithValue("@Type", type);
					cmd2.Parameters.AddWithValue("@Data", stream.GetBuffer());

					conn.Open();
					SqlTransaction trans = conn.BeginTransaction();
					cmd1.Transaction = trans;
					cmd2.Transaction = trans;
					cmd1.ExecuteNonQuery();
					cmd2.ExecuteNonQuery();
					trans.Commit();
					conn.Close();
				}
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Delete report criteria
		/// </summary>
		/// <param name="name">Report name</param>
		/// <param name="type">Report type</param>
		/// <returns>true if report criteria was deleted, false otherwise</returns>
		/// <exception cref="DataAccessException">SQL error</exception>
		public override bool DeleteCriteria(string name, string type)
		{			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand("DELETE FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
				cmd.Parameters.AddWithValue("@Name", name);
				cmd.Parameters.AddWithValue("@Type", type);

				conn.Open();
				int count = cmd.ExecuteNonQuery();
				conn.Close();
				// Any number of deleted rows above zero counts as deleted.
				return count != 0;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Get a list of report criteria
		/// </summary>
		/// <param name="type">Report type</param>
		/// <returns>Report criteria list</returns>
		/// <exception cref="DataAccessException">SQL error</exception>
		public override string[] GetCriteriaList(string type)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand("SELECT CriteriaName FROM Criteria WHERE CriteriaType=@Type", conn);
				cmd.Parameters.AddWithValue("@Type", type);

				conn.Open();
				SqlDataReader reader = cmd.ExecuteReader();
				ArrayList criteriaList = new ArrayList();
				while (reader.Read())
				{
					criteriaList.Add(reader.GetString(0));
				}
				reader.Close();
				conn.Close();
				// Sorted in memory with ArrayList's default comparer, not by the query.
				criteriaList.Sort();
				return (string[])criteriaList.ToArray(typeof(string));
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				if (conn.State == ConnectionState.Open)
				{
					try
					{
						conn.Close();
					}
					catch (SqlException)
					{
					}
				}
			}
			// An empty array, not null, when HandleSqlException returns without throwing.
			return new string[] {};
		}
	}
}
