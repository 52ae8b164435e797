/*
 * Stores financial report templates and saved report criteria in SQL Server tables, keyed by name,
 * and for criteria also by type. FRDBUtil declares the operations, and its Create factory returns
 * SqlFRDBUtil, the one implementation shown. Each SqlFRDBUtil method opens its own connection from
 * the setting's connection string and closes it before returning. Replacing a report or a criteria
 * set runs a delete followed by an insert in one transaction. Templates are serialized by
 * ReportSetting's own stream methods and criteria by BinaryFormatter; SQL errors go to
 * DataError.HandleSqlException, after which a method falls back to a default result if that call
 * returns.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    public abstract class FRDBUtil
    {
        public abstract ReportSetting LoadReport(string name);
        public abstract void SaveReport(string name, ReportSetting report);
        public abstract bool DeleteReport(string name);
        public abstract bool RenameReport(string name, string newName);
        public abstract DataTable GetReportList();
        public abstract BaseReportOption GetCriteria(string name, string type);
        public abstract void SaveCriteria(string name, string type, BaseReportOption option);
        public abstract bool DeleteCriteria(string name, string type);
        public abstract string[] GetCriteriaList(string type);

        /// <summary>
        /// A null setting throws ArgumentNullException, and any server type other than SQL throws
        /// ArgumentException naming that type.
        /// </summary>
        public static FRDBUtil Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                return new SqlFRDBUtil(dbSetting);
            }

            throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }
    }

    /// <summary>
    /// Holds no open connection between calls; only the DBSetting is kept, and each method builds a
    /// new SqlConnection from its connection string.
    /// </summary>
    internal class SqlFRDBUtil : FRDBUtil
    {
        private DBSetting myDBSetting;

        /// <summary>
        /// Report templates live in FinancialReport as one binary ReportTemplate per ReportName;
        /// values reach these statements only through named parameters.
        /// </summary>
        private const string LOADREPORT_SQL = "SELECT ReportTemplate FROM FinancialReport WHERE ReportName=@Name";
        private const string SAVEREPORT_SQL = "INSERT INTO FinancialReport(ReportName, ReportTemplate) VALUES(@Name, @Template)";
        private const string DELETEREPORT_SQL = "DELETE FROM FinancialReport WHERE ReportName=@Name";
        private const string RENAMEREPORT_SQL = "UPDATE FinancialReport SET ReportName=@NewName WHERE ReportName=@Name";
        private const string ALLREPORTLIST_SQL = "SELECT ReportName FROM FinancialReport ORDER BY ReportName";

        /// <summary>
        /// Report names must be non-null and non-empty; the criteria methods do not call this
        /// check.
        /// </summary>
        private static void CheckArgument(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            
            if (name.Length == 0)
            {
                throw new ArgumentException("Report name cannot be empty", "name");
            }
        }

        public SqlFRDBUtil(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Returns the deserialized report, or null when no report has the name or when a
        /// SqlException is handed to DataError.HandleSqlException and that call returns.
        /// </summary>
        public override ReportSetting LoadReport(string name)
        {
            CheckArgument(name);

            // The connection is created outside the try so the finally block can always check its
            // state.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlDataReader reader = null;
            try
            {
                SqlCommand cmd = new SqlCommand(LOADREPORT_SQL, conn);
                cmd.Parameters.AddWithValue("@Name", name);
                conn.Open();
                reader = cmd.ExecuteReader();
                // Returning here still runs the finally block, which closes the reader and the
                // connection.
                if (!reader.Read())
                {
                    return null;
                }
                // Only the first matching row is read; the reader and connection are closed before
                // parsing so the database is released while the template is deserialized.
                SqlBinary template = reader.GetSqlBinary(0);
                reader.Close();
                reader = null;
                conn.Close();

                using (MemoryStream stream = new MemoryStream(template.Value))
                {
                    try
                    {
                        // An IOException while parsing becomes a DataAccessException; it is not a
                        // SqlException, so the catch below does not see it.
                        return ReportSetting.LoadStream(stream);
                    }
                    catch (IOException ex)
                    {
                        throw new DataAccessException("Fail to deserialize report.", ex);
                    }
                }
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                // Covers the early return and failures; on the normal path the reader is already
                // null and the connection already closed.
                if (reader != null)
                {
                    reader.Close();
                }
                // Errors while closing are ignored so they cannot replace the result or exception
                // already on its way out.
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            // Reached only when HandleSqlException returns instead of throwing.
            return null;
        }

        /// <summary>
        /// Saving replaces: any report with this name is deleted and the new template inserted in
        /// one transaction, so a failure before Commit leaves the old report in place.
        /// </summary>
        public override void SaveReport(string name, ReportSetting report)
        {
            CheckArgument(name);
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    // Serialization runs before any connection is opened, so a report that fails
                    // to serialize never touches the table.
                    report.SaveStream(stream);
                }
                catch (IOException ex)
                {
                    throw new DataAccessException("Fail to serialize report.", ex);
                }
                // ToArray copies exactly the bytes written, whatever the stream's capacity.
                byte[] buf = stream.ToArray();
                SqlBinary template = new SqlBinary(buf);

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {

                    SqlCommand cmd1 = new SqlCommand(DELETEREPORT_SQL, conn);
                    cmd1.Parameters.AddWithValue("@Name", name);
                    SqlCommand cmd2 = new SqlCommand(SAVEREPORT_SQL, conn);
                    cmd2.Parameters.AddWithValue("@Name", name);
                    cmd2.Parameters.AddWithValue("@Template", template);
                    conn.Open();
                    // Both commands must join this transaction; without Commit, closing the
                    // connection in finally rolls back the delete as well.
                    SqlTransaction trans = conn.BeginTransaction();
                    cmd1.Transaction = trans;
                    cmd2.Transaction = trans;
                    cmd1.ExecuteNonQuery();
                    cmd2.ExecuteNonQuery();
                    trans.Commit();
                    conn.Close();
                    return;
                }
                catch (SqlException x)
                {
                    DataError.HandleSqlException(x);
                }
                finally
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        try
                        {
                            conn.Close();
                        }
                        catch (SqlException) { }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when at least one row with the name was removed, and false when none
        /// matched or after a handled SqlException.
        /// </summary>
        public override bool DeleteReport(string name)
        {
            CheckArgument(name);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {

                SqlCommand cmd = new SqlCommand(DELETEREPORT_SQL, conn);
                cmd.Parameters.AddWithValue("@Name", name);
                conn.Open();
                bool res = cmd.ExecuteNonQuery() > 0;
                conn.Close();
                return res;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return false;
        }

        /// <summary>
        /// Both names are checked before connecting; returns true when a report with the old name
        /// was renamed and false when none matched.
        /// </summary>
        public override bool RenameReport(string name, string newName)
        {
            CheckArgument(name);
            if (newName == null)
            {
                throw new ArgumentNullException("newName");
            }
            if (newName.Length == 0)
            {
                throw new ArgumentException("New report name cannot be empty", "newName");
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand(RENAMEREPORT_SQL, conn);
                cmd.Parameters.AddWithValue("@NewName", newName);
                cmd.Parameters.AddWithValue("@Name", name);
                conn.Open();
                bool res = cmd.ExecuteNonQuery() > 0;
                conn.Close();
                return res;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a table named Report with one ReportName column sorted by name, or null after a
        /// handled SqlException.
        /// </summary>
        public override DataTable GetReportList()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand(ALLREPORTLIST_SQL, conn);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable("Report");
                conn.Open();
                // The connection was opened before Fill, so Fill leaves it open and it is closed
                // explicitly next.
                da.Fill(dt);
                conn.Close();
                return dt;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the report methods, name and type are not validated here; no matching row gives
        /// null.
        /// </summary>
        public override BaseReportOption GetCriteria(string name, string type)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {

                SqlCommand cmd = new SqlCommand("SELECT Data FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@Type", type);
                conn.Open();
                // ExecuteScalar yields null when no row matches, and otherwise the Data value of
                // the first row.
                Object data = cmd.ExecuteScalar();
                BaseReportOption option = null;
                if (data != null)
                {
                    try
                    {
                        // A DBNull Data value fails this cast; that error, like any
                        // deserialization error, is caught by the empty catch, so unreadable
                        // criteria also come back as null.
                        using (MemoryStream stream = new MemoryStream((byte[])data))
                        {
                            BinaryFormatter f = new BinaryFormatter();
                            option = (BaseReportOption)f.Deserialize(stream);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                conn.Close();
                return option;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return null;
        }

        /// <summary>
        /// Replaces the criteria for this name and type: the old row is deleted and the new one
        /// inserted in one transaction.
        /// </summary>
        public override void SaveCriteria(string name, string type, BaseReportOption option)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd1 = new SqlCommand("DELETE FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
                cmd1.Parameters.AddWithValue("@Name", name);
                cmd1.Parameters.AddWithValue("@Type", type);
                using (MemoryStream stream = new MemoryStream())
                {
                    BinaryFormatter f = new BinaryFormatter();
                    // Serialization happens before the connection opens; its exceptions are not
                    // SqlException, so they reach the caller unchanged.
                    f.Serialize(stream, option);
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

                return;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
        }

        /// <summary>
        /// Returns true when any row with this name and type was deleted.
        /// </summary>
        public override bool DeleteCriteria(string name, string type)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand("DELETE FROM Criteria WHERE CriteriaName=@Name AND CriteriaType=@Type", conn);
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@Type", type);
                conn.Open();
                int ret = cmd.ExecuteNonQuery();
                conn.Close();
                return ret != 0;
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the criteria names of one type in sorted order, or an empty array after a
        /// handled SqlException.
        /// </summary>
        public override string[] GetCriteriaList(string type)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT CriteriaName FROM Criteria WHERE CriteriaType=@Type", conn);
                cmd.Parameters.AddWithValue("@Type", type);
                conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                ArrayList names = new ArrayList();
                while (reader.Read())
                {
                    names.Add(reader.GetString(0));
                }
                reader.Close();
                conn.Close();

                // The query has no ORDER BY, so ordering comes only from this sort with
                // ArrayList's default string comparer.
                names.Sort();
                return (string[])names.ToArray(typeof(string));
            }
            catch (SqlException x)
            {
                DataError.HandleSqlException(x);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (SqlException) { }
                }
            }
            return new String[0];
        }
    }
}
