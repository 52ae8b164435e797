using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace CYDETOR.Data
{
    /// <summary>
    /// Database server type
    /// </summary>
    public enum DBServerType
    {
        /// <summary>
        /// SQL2000
        /// </summary>
        SQL2000,

        /// <summary>
        /// Firebird
        /// </summary>
        Firebird,

        /// <summary>
        /// Other names callers give the SQL Server type
        /// </summary>
        SQL = SQL2000, MSSQL = SQL2000, MSSQL2005 = SQL2000, SQLServer = SQL2000, SQLSERVER = SQL2000,
        SQL_SERVER = SQL2000, SQL2K = SQL2000, MSSQLServerDatabaseServer = SQL2000,

        /// <summary>
        /// Not said (the attach-database form): DBUtils.Create takes it as SQL Server, the only server these tools reach
        /// </summary>
        Unknown = 2,

        /// <summary>
        /// The sales (019) transfer helper's name for the SQL Server type (alias)
        /// </summary>
        SQL2005 = SQL2000,

        /// <summary>
        /// Kinds the sales (019) outstanding reports refuse (no DBSetting of this project is either)
        /// </summary>
        MSAccess = 3, Xml = 4
    }

    /// <summary>
    /// DBSetting constructor type
    /// </summary>
    public enum DBSettingConstructorType
    {
        /// <summary>
        /// By connection string
        /// </summary>
        ByConnectionString,

        /// <summary>
        /// By SQL Authentication
        /// </summary>
        BySQLAuthentication,

        /// <summary>
        /// By Windows integrated security
        /// </summary>
        ByWindowsIntegratedSecurity
    }

    /// <summary>
    /// A database the program works on: its connection, its commands and its transactions.
    /// Callers write '?' where a value goes and pass the values after the SQL; a SqlParameter
    /// passed instead is added as it is. StartTransaction returns a DBSetting that runs every
    /// command in one transaction until Commit, Rollback or EndTransaction.
    /// </summary>
    public class DBSetting : IDisposable
    {
        private DBServerType myServerType;
        private string myConnectionString;
        private string myServerName = "";
        private string myDBName = "";
        private int myCommandTimeOut = 30;
        private int myTransactionLevel;
        private DBSetting myOwner;
        private SqlConnection myConnection;
        private SqlTransaction myTransaction;
        private bool myTransactionCompleted;

        /// <summary>
        /// Raised before a connection is opened.
        /// </summary>
        public static event BeforeOpenConnectionEventHandler BeforeOpenConnection;

        /// <summary>
        /// By connection string
        /// </summary>
        public DBSetting(DBServerType serverType, string connectionString)
        {
            myServerType = serverType;
            myConnectionString = connectionString;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            myServerName = builder.DataSource;
            myDBName = builder.InitialCatalog;
        }

        /// <summary>
        /// By Windows integrated security
        /// </summary>
        public DBSetting(DBServerType serverType, string serverName, string dbName)
            : this(serverType, BuildConnectionString(serverName, null, null, dbName))
        {
        }

        /// <summary>
        /// By SQL authentication
        /// </summary>
        public DBSetting(DBServerType serverType, string serverName, string userName, string password, string dbName)
            : this(serverType, BuildConnectionString(serverName, userName, password, dbName))
        {
        }

        /// <summary>
        /// By SQL authentication, with or without connection pooling
        /// </summary>
        public DBSetting(DBServerType serverType, string serverName, string userName, string password, string dbName, bool pooling)
            : this(serverType, BuildConnectionString(serverName, userName, password, dbName) + ";Pooling=" + pooling)
        {
        }

        private static string BuildConnectionString(string serverName, string userName, string password, string dbName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = serverName ?? "";
            if (!string.IsNullOrEmpty(dbName))
                builder.InitialCatalog = dbName;
            if (userName == null)
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = userName;
                builder.Password = password ?? "";
            }
            return builder.ConnectionString;
        }

        /// <summary>Database server type</summary>
        public DBServerType ServerType { get { return myServerType; } }

        /// <summary>Connection string</summary>
        public string ConnectionString { get { return myConnectionString; } }

        /// <summary>Server name</summary>
        public string ServerName { get { return myServerName; } }

        /// <summary>Database name</summary>
        public string DBName { get { return myDBName; } }

        /// <summary>Command timeout in seconds</summary>
        public int CommandTimeOut
        {
            get { return myCommandTimeOut; }
            set { myCommandTimeOut = value; }
        }

        /// <summary>0 outside a transaction, 1 in a transaction, more in a nested one.</summary>
        public int TransactionLevel { get { return myTransactionLevel; } }

        /// <summary>The DBSetting whose StartTransaction made this one, else null.</summary>
        public DBSetting Owner { get { return myOwner; } }

        /// <summary>
        /// The current user's folder for this database (server and database name), made if absent:
        /// private settings and criteria. Deleting it forgets all of them.
        /// </summary>
        public string PrivateDataPath
        {
            get
            {
                string name = (myServerName ?? "") + "_" + (myDBName ?? "");
                foreach (char c in System.IO.Path.GetInvalidFileNameChars())
                    name = name.Replace(c, '_');
                string path = System.IO.Path.Combine(System.IO.Path.Combine(CYDETOR.Application.PathHelper.ApplicationDataPath, "Data"), name);
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The saved criteria and window settings of this database, inside PrivateDataPath, made if absent.</summary>
        public string PrivateCriteriaDataPath
        {
            get
            {
                string path = System.IO.Path.Combine(PrivateDataPath, "Criteria");
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The cached lookup data of this database, inside PrivateDataPath, made if absent.</summary>
        public string PrivateCachingDataPath
        {
            get
            {
                string path = System.IO.Path.Combine(PrivateDataPath, "Cache");
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Throws the exception for a database server type that the code does not support.
        /// </summary>
        public void ThrowServerTypeNotSupportedException()
        {
            throw new NotSupportedException(string.Format("Database server type {0} is not supported.", myServerType));
        }

        /// <summary>
        /// A copy of this setting, outside any transaction.
        /// </summary>
        public DBSetting Copy()
        {
            DBSetting result = new DBSetting(myServerType, myConnectionString);
            result.myCommandTimeOut = myCommandTimeOut;
            return result;
        }

        /// <summary>
        /// A copy of this setting, outside any transaction, for another database on the same
        /// server with the same credentials.
        /// </summary>
        public DBSetting CopyWithNewDBName(string dbName)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(myConnectionString);
            builder.InitialCatalog = dbName ?? "";
            DBSetting result = new DBSetting(myServerType, builder.ConnectionString);
            result.myCommandTimeOut = myCommandTimeOut;
            return result;
        }

        private SqlConnection OpenNewConnection()
        {
            if (BeforeOpenConnection != null)
                BeforeOpenConnection(this);
            SqlConnection conn = new SqlConnection(myConnectionString);
            conn.Open();
            return conn;
        }

        #region Transaction
        /// <summary>
        /// Returns a DBSetting that runs its commands in a transaction; inside a transaction the
        /// new one joins it. Every StartTransaction is followed by EndTransaction.
        /// </summary>
        public DBSetting StartTransaction()
        {
            DBSetting result = Copy();
            result.myOwner = this;
            result.myTransactionLevel = myTransactionLevel + 1;
            if (myTransactionLevel == 0)
            {
                result.myConnection = OpenNewConnection();
                result.myTransaction = result.myConnection.BeginTransaction();
            }
            else
            {
                result.myConnection = myConnection;
                result.myTransaction = myTransaction;
            }
            return result;
        }

        /// <summary>
        /// As StartTransaction, with the commands of the transaction given that timeout in seconds
        /// (long work such as renaming a code in every table).
        /// </summary>
        public DBSetting StartTransaction(int commandTimeOut)
        {
            DBSetting result = StartTransaction();
            result.myCommandTimeOut = commandTimeOut;
            return result;
        }

        /// <summary>
        /// StartTransaction for code that also builds its own SqlCommands in the transaction: hands
        /// out its connection and SqlTransaction. Only a new transaction (newTransaction true) is
        /// handed out; EndTransaction ends it.
        /// </summary>
        public DBSetting BeginTransaction(bool newTransaction, out SqlConnection connection, out SqlTransaction transaction)
        {
            if (!newTransaction)
                throw new ArgumentException("BeginTransaction hands out new transactions only.", "newTransaction");
            DBSetting result = StartTransaction();
            connection = result.myConnection;
            transaction = result.myTransaction;
            return result;
        }

        /// <summary>
        /// Commits the transaction; a nested transaction leaves it to the outermost one.
        /// </summary>
        public void Commit()
        {
            if (myTransactionLevel == 1 && !myTransactionCompleted)
            {
                myTransaction.Commit();
                myTransactionCompleted = true;
            }
        }

        /// <summary>
        /// Rolls the whole transaction back.
        /// </summary>
        public void Rollback()
        {
            if (myTransactionLevel > 0 && myTransaction.Connection != null)
                myTransaction.Rollback();
            myTransactionCompleted = true;
        }

        /// <summary>
        /// Ends the transaction: what is not committed is rolled back and the connection closed.
        /// </summary>
        public void EndTransaction()
        {
            if (myTransactionLevel != 1 || myConnection == null)
                return;
            if (!myTransactionCompleted && myTransaction.Connection != null)
                myTransaction.Rollback();
            myTransactionCompleted = true;
            myConnection.Close();
            myConnection = null;
        }

        /// <summary>
        /// Ends the transaction, as EndTransaction: a using block rolls back what it did not commit.
        /// </summary>
        public void Dispose()
        {
            EndTransaction();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Turns each '?' outside quotes into a parameter for the matching value, in order.
        /// </summary>
        public static void SetCommandText(SqlCommand cmd, string sql, params object[] args)
        {
            if (args == null)
                args = new object[] { null };
            StringBuilder sb = new StringBuilder();
            int index = 0;
            char quote = '\0';
            foreach (char c in sql ?? "")
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"' || c == '[')
                    quote = c == '[' ? ']' : c;
                else if (c == '?' && index < args.Length && !(args[index] is SqlParameter))
                {
                    string name = "@P" + index;
                    cmd.Parameters.AddWithValue(name, args[index] ?? DBNull.Value);
                    index++;
                    sb.Append(name);
                    continue;
                }
                sb.Append(c);
            }
            for (; index < args.Length; index++)
            {
                if (args[index] is SqlParameter)
                    cmd.Parameters.Add((SqlParameter)args[index]);
            }
            cmd.CommandText = sb.ToString();
        }

        /// <summary>
        /// A command on an open connection; in a transaction, on the transaction's.
        /// </summary>
        public SqlCommand CreateCommand()
        {
            SqlCommand cmd = myConnection != null ? myConnection.CreateCommand() : OpenNewConnection().CreateCommand();
            cmd.Transaction = myTransaction;
            cmd.CommandTimeout = myCommandTimeOut;
            return cmd;
        }

        /// <summary>
        /// A command for the SQL, its '?' bound to the values.
        /// </summary>
        public SqlCommand CreateCommand(string sql, params object[] args)
        {
            SqlCommand cmd = CreateCommand();
            SetCommandText(cmd, sql, args);
            return cmd;
        }

        private void Finish(SqlCommand cmd)
        {
            if (myConnection == null)
                cmd.Connection.Close();
        }

        /// <summary>Runs the SQL and returns the number of rows it changed.</summary>
        public int ExecuteNonQuery(string sql, params object[] args)
        {
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>The first column of the first row, or null when there is no row.</summary>
        public object ExecuteScalar(string sql, params object[] args)
        {
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                return cmd.ExecuteScalar();
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>As ExecuteScalar, with defaultValue for no row or a null value.</summary>
        public object ExecuteScalarDefaultValue(string sql, object defaultValue, params object[] args)
        {
            object result = ExecuteScalar(sql, args);
            return result == null || result == DBNull.Value ? defaultValue : result;
        }

        /// <summary>Fills the command's rows into the data set's table.</summary>
        public void FillDataSet(SqlCommand cmd, DataSet ds, string tableName)
        {
            try
            {
                new SqlDataAdapter(cmd).Fill(ds, tableName);
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>The rows of the SQL in a new table.</summary>
        public DataTable GetDataTable(string sql, bool closeConnection, params object[] args)
        {
            DataTable table = new DataTable();
            LoadDataTable(table, sql, closeConnection, args);
            return table;
        }

        /// <summary>The first row of the SQL, or null.</summary>
        public DataRow GetFirstDataRow(string sql, params object[] args)
        {
            DataTable table = GetDataTable(sql, true, args);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>Fills the rows of the SQL into the table.</summary>
        public void LoadDataTable(DataTable table, string sql, bool closeConnection, params object[] args)
        {
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                new SqlDataAdapter(cmd).Fill(table);
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>Fills the rows of the SQL into the named table of the data set.</summary>
        public void LoadDataSet(DataSet ds, string tableName, string sql, bool closeConnection, params object[] args)
        {
            FillDataSet(CreateCommand(sql, args), ds, tableName);
        }

        /// <summary>The columns of the SQL, with no rows.</summary>
        public DataTable GetSchema(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                new SqlDataAdapter(cmd).FillSchema(table, SchemaType.Source);
            }
            finally
            {
                Finish(cmd);
            }
            return table;
        }

        /// <summary>Adds the columns of the SQL to the named table of the data set.</summary>
        public void LoadSchema(DataSet ds, string tableName, string sql, params object[] args)
        {
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                new SqlDataAdapter(cmd).FillSchema(ds, SchemaType.Source, tableName);
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>Adds the columns of the SQL to the table (the barcode import's rows are copied into them).</summary>
        public void LoadSchema(DataTable table, string sql, params object[] args)
        {
            SqlCommand cmd = CreateCommand(sql, args);
            try
            {
                new SqlDataAdapter(cmd).FillSchema(table, SchemaType.Source);
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>
        /// Saves the table's added, changed and deleted rows to the table the SELECT reads.
        /// </summary>
        public void SimpleSaveDataTable(DataTable table, string selectSql, bool closeConnection = true)
        {
            SqlCommand cmd = CreateCommand(selectSql);
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
                adapter.InsertCommand = builder.GetInsertCommand();
                adapter.UpdateCommand = builder.GetUpdateCommand();
                adapter.DeleteCommand = builder.GetDeleteCommand();
                adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction = adapter.DeleteCommand.Transaction = myTransaction;
                adapter.Update(table);
            }
            finally
            {
                Finish(cmd);
            }
        }

        /// <summary>
        /// Saves the named table of the data set, as SimpleSaveDataTable.
        /// </summary>
        public void SimpleSaveDataSet(DataSet ds, string tableName, string selectSql, bool closeConnection = true)
        {
            SimpleSaveDataTable(ds.Tables[tableName], selectSql, closeConnection);
        }

        /// <summary>The database server's date and time.</summary>
        public DateTime GetServerTime()
        {
            return (DateTime)ExecuteScalar("SELECT GETDATE()");
        }

        /// <summary>Whether the database has a table of that name.</summary>
        public bool TableExist(string tableName)
        {
            return ExecuteScalar("SELECT OBJECT_ID(?, 'U')", tableName) is int;
        }
        #endregion
    }
}
