/*
 * Loads document data sets and finds neighbouring document keys for SQL Server documents through
 * DBSetting. DocumentHelper runs each supplied query inside a transaction started from the
 * DBSetting, binding a single @DocKey or @DocNo parameter, and fills either full rows or schema
 * only into named tables. The first, previous, next and last lookups build TOP 1 queries ordered
 * by DocNo, and GetFilterAgent decides from the table name whether an agent condition and an
 * @AgentList value are added. SqlDataAccess holds obsolete parameter-array wrappers that each
 * open, use and commit their own transaction, plus separate copies of the DocumentHelper methods.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using static CYDETOR.TelroNex.Common.AuditTrail;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Data
{
    /// <summary>
    /// Static helpers with no stored state; each method opens its own command or transaction from
    /// the DBSetting it is given.
    /// </summary>
    public class DocumentHelper
    {
        /// <summary>
        /// sqls and tableNames are paired by index, so tableNames needs at least as many entries as
        /// sqls. A negative docKey means the document has no stored row: each query then only adds
        /// its table's schema through FillSchema. A zero or positive key fills rows using
        /// schemaAction.
        /// </summary>
        public static DataSet LoadData(DBSetting dbSetting, long docKey, MissingSchemaAction schemaAction, string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();

            DBSetting txDBSetting = dbSetting.StartTransaction();
            try
            {
                // One command and one adapter serve all the queries and only CommandText changes,
                // so every query sees the same @DocKey parameter and runs in the same transaction.
                SqlCommand cmd = txDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                for (int i = 0; i < sqls.Length; i++)
                {
                    cmd.CommandText = sqls[i];

                    if (docKey < 0)
                    {
                        // FillSchema with SchemaType.Mapped creates or updates the named table's
                        // columns and key information without reading any rows, which gives a new
                        // document empty tables to fill in.
                        adapter.FillSchema(dataSet, SchemaType.Mapped, tableNames[i]);
                    }
                    else
                    {
                        adapter.MissingSchemaAction = schemaAction;
                        adapter.Fill(dataSet, tableNames[i]);
                    }
                }
                // Commit is reached only after every query has loaded; EndTransaction in the
                // finally block runs on every path, including after a failure.
                txDBSetting.Commit();
            }
            catch (SqlException e)
            {
                // A SqlException is passed to DataError.HandleSqlException; if that call returns,
                // the method returns whatever tables were filled before the failure. Other
                // exception types reach the caller after EndTransaction has run.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                txDBSetting.EndTransaction();
            }

            return dataSet;
        }

        /// <summary>
        /// Two-query case: the first query fills table Master and the second fills Detail, and
        /// AddWithKey adds primary key information to the tables the adapter creates.
        /// </summary>
        public static DataSet LoadMasterDetailData(DBSetting dbSetting, long docKey, string masterSQL, string detailSQL)
        {
            return LoadData(dbSetting, docKey, MissingSchemaAction.AddWithKey
                , new string[] { masterSQL, detailSQL }
                , new string[] { "Master", "Detail" });
        }

        public static DataSet LoadData(DBSetting dbSetting, string docNo, MissingSchemaAction schemaAction, string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();

            DBSetting txDBSetting = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmd = txDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocNo", docNo);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.MissingSchemaAction = schemaAction;
                for (int i = 0; i < sqls.Length; i++)
                {
                    cmd.CommandText = sqls[i];
                    adapter.Fill(dataSet, tableNames[i]);
                }
                txDBSetting.Commit();
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                txDBSetting.EndTransaction();
            }

            return dataSet;
        }

        public static DataSet LoadMasterDetailData(DBSetting dbSetting, string docNo, string masterSQL, string detailSQL)
        {
            return LoadData(dbSetting, docNo, MissingSchemaAction.AddWithKey
                , new string[] { masterSQL, detailSQL }
                , new string[] { "Master", "Detail" });
        }

        public static long GetDocumentKey(DBSetting dbSetting, string sql, string docNo)
        {
            object obj = dbSetting.ExecuteScalar(sql, new SqlParameter("@DocNo", docNo));
            if (obj == null)
            {
                return -1;
            }
            // Convert is the CYDETOR.Data.Convert alias declared at the top of the file, not
            // System.Convert.
            return Convert.ToInt64(obj);
        }

        public static long GetDocumentKeyByAgent(DBSetting dbSetting, string sql, string docNo, string agent)
        {
            object obj = dbSetting.ExecuteScalar(sql, new SqlParameter("@DocNo", docNo), new SqlParameter("@AgentList", agent));
            if (obj == null)
            {
                return -1;
            }
            return Convert.ToInt64(obj);
        }

        /// <summary>
        /// Finds the document just before docNo in DocNo order by taking the highest smaller DocNo.
        /// Example: with DocNo values A1, A2 and A3 and docNo A2, the result is the DocKey of A1;
        /// with docNo A1 nothing matches and -1 is returned. The comparison and sort are done by
        /// SQL Server on the DocNo column.
        /// </summary>
        public static long GetPrevDocumentKey(DBSetting dbSetting, string tableName, string docNo)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            // Empty condition text means no agent filter applies, so the plain query runs and
            // @AgentList is not sent; otherwise the condition is ANDed into the WHERE clause so
            // only rows for the permitted agents count.
            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE DocNo < @DocNo AND {1} ORDER BY DocNo DESC", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, docNo, agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " WHERE DocNo < @DocNo" + " ORDER BY DocNo DESC", docNo);
            }
        }

        /// <summary>
        /// Mirror of GetPrevDocumentKey: the smallest DocNo greater than docNo, in ascending order,
        /// and -1 when docNo is already the last visible document.
        /// </summary>
        public static long GetNextDocumentKey(DBSetting dbSetting, string tableName, string docNo)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE DocNo > @DocNo AND {1} ORDER BY DocNo", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, docNo, agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " WHERE DocNo > @DocNo" + " ORDER BY DocNo", docNo);
            }
        }

        /// <summary>
        /// Lowest DocNo in the table after any agent filter; an empty table, or one with no
        /// permitted rows, gives -1.
        /// </summary>
        public static long GetFirstDocumentKey(DBSetting dbSetting, string tableName)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE {1} ORDER BY DocNo", tableName, filterAgentSQL);
                // The empty docNo is bound as @DocNo only because GetDocumentKeyByAgent always
                // sends that parameter; this SQL never reads it.
                return GetDocumentKeyByAgent(dbSetting, sql, "", agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " ORDER BY DocNo", "");
            }
        }

        /// <summary>
        /// Same as GetFirstDocumentKey but with descending order, so it returns the key of the
        /// highest DocNo.
        /// </summary>
        public static long GetLastDocumentKey(DBSetting dbSetting, string tableName)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE {1} ORDER BY DocNo DESC", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, "", agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " ORDER BY DocNo DESC", "");
            }
        }

        public static string GetFilterAgent(DBSetting dbSetting, string tableName, out string agentList)
        {
            string sql = "";
            string agents = "";

            //Sales Type
            if (
                tableName == "IV" || tableName == "CS" || tableName == "QT" || tableName == "SO" ||
                tableName == "CN" || tableName == "DN" || tableName == "DO" || tableName == "DR" ||
                tableName == "XS" || tableName == "CSGN" || tableName == "ARDN" || tableName == "ARInvoice"
                )
            {
                // The condition comes from the FilterAgent of the user object returned by
                // UserAuthentication.GetOrCreate for this DBSetting, and it refers to @AgentList
                // by name; agents receives the list to bind.
                sql = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildSalesAgentSQLWithList2("SalesAgent", "@AgentList", out agents);
            }
            //Purchase Type
            else if (
                tableName == "PI" || tableName == "CP" || tableName == "RQ" || tableName == "GR" ||
                tableName == "GT" || tableName == "PO" || tableName == "PR" || tableName == "XP" ||
                tableName == "SupplierCSGN" || tableName == "APDN" || tableName == "APInvoice"
                )
            {
                sql = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildPurchaseAgentSQLWithList2("PurchaseAgent", "@AgentList", out agents);
            }

            // agentList is assigned on every path, so callers can pass it on even when no filter
            // applies.
            agentList = agents;

            return sql;
        }

        /// <summary>
        /// Reads PrintCount for one document. tableName is concatenated into the SQL, so it must
        /// name an existing table, while docKey is passed as a parameter. Any exception from the
        /// query is swallowed and, like a null result, gives -1.
        /// </summary>
        public static int GetDocumentPrintCount(DBSetting dbSetting, string tableName, long docKey)
        {
            object obj = null;
            try
            {
                obj = dbSetting.ExecuteScalar("SELECT PrintCount FROM " + tableName + " WHERE DocKey=@DocKey", new SqlParameter("@DocKey", docKey));
            }
            catch
            {
            }
            if (obj == null)
            {
                return -1;
            }
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Turns a change to a document's master row into an EventType from its row state and the
        /// Cancelled column. Added rows are checked first because they have no Original version, so
        /// reading Cancelled with DataRowVersion.Original would throw for them. A Deleted row
        /// cannot be passed, because its current Cancelled value cannot be read.
        /// </summary>
        public static EventType DetermineEventType(DataRow masterRow)
        {
            EventType eventType;
            if (masterRow.RowState == DataRowState.Added)
            {
                eventType = EventType.New;
            }
            else if (Convert.TextToBoolean(masterRow["Cancelled"]) && !Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]))
            {
                eventType = EventType.Cancel;
            }
            else if (!Convert.TextToBoolean(masterRow["Cancelled"]) && Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]))
            {
                eventType = EventType.Uncancel;
            }
            else
            {
                eventType = EventType.Edit;
            }

            return eventType;
        }

        /// <summary>
        /// Maps a default rounding setting to the value returned: 1 gives 5, and every other value,
        /// including 0 and negatives, gives 4.
        /// </summary>
        public static int GetLatestRoundingMethod(int defaultRoundingMethod)
        {
            int roundingMethod = 4;

            if (defaultRoundingMethod == 1)
            {
                roundingMethod = 5;
            }

            return roundingMethod;
        }

        /// <summary>
        /// Enum form of the same mapping: LatestLineByLine gives 5 and any other member gives 4.
        /// </summary>
        public static int GetLatestRoundingMethod(DefaultDocumentRoundingMethod defaultRoundingMethod)
        {
            int roundingMethod = 4;

            if (defaultRoundingMethod == DefaultDocumentRoundingMethod.LatestLineByLine)
            {
                roundingMethod = 5;
            }

            return roundingMethod;
        }
    }

    /// <summary>
    /// Older static data-access API. Every member except LoadSchema carries Obsolete without the
    /// error flag, so calls still compile but raise warnings that point to DBSetting or
    /// DocumentHelper.
    /// </summary>
    [Obsolete("You should use DBSetting class or DocumentHelper class.")]
    public class SqlDataAccess
    {

        /// <summary>
        /// The shorter overloads pass empty name and value arrays, so no parameters are added.
        /// </summary>
        [Obsolete("You should use DBSetting.ExecuteScalar().")]
        public static object ExecuteScalar(DBSetting dbSetting, string sql)
        {
            return ExecuteScalar(dbSetting, sql, new string[0], new object[0]);
        }

        /// <summary>
        /// paramNames and paramValues are paired by index, and a value is read for each name, so
        /// paramValues needs at least as many entries as paramNames. The command runs on the
        /// transaction's connection with the DBSetting's CommandTimeOut, and the scalar is returned
        /// only after Commit.
        /// </summary>
        [Obsolete("You should use DBSetting.ExecuteScalar().")]
        public static object ExecuteScalar(DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {

            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                }

                object obj = cmd.ExecuteScalar();
                txConn.Commit();

                return obj;
            }
        }

        [Obsolete("You should use DBSetting.ExecuteNonQuery().")]
        public static int ExecuteNonQuery(DBSetting dbSetting, string sql)
        {
            return ExecuteNonQuery(dbSetting, sql, new string[0], new object[0]);
        }

        [Obsolete("You should use DBSetting.ExecuteNonQuery().")]
        public static int ExecuteNonQuery(DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {
            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                }

                // Returns the affected-row count from ExecuteNonQuery after the commit.
                int result = cmd.ExecuteNonQuery();
                txConn.Commit();

                return result;
            }
        }

        [Obsolete("You should use DBSetting.GetFirstDataRow().")]
        public static DataRow LoadSingleDataRow(DBSetting dbSetting, string sql)
        {
            return LoadSingleDataRow(dbSetting, sql, new string[0], new object[0]);
        }

        /// <summary>
        /// Fills a new DataTable with every row the query returns and hands back the first one, or
        /// null when there are none; the returned row still belongs to that table.
        /// </summary>
        [Obsolete("You should use DBSetting.GetFirstDataRow().")]
        public static DataRow LoadSingleDataRow(DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {

            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                }

                DataTable table = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(table);
                txConn.Commit();

                if (table.Rows.Count > 0)
                    return table.Rows[0];
                else
                    return null;
            }
        }

        [Obsolete("You should use DBSetting.GetDataTable().")]
        public static DataTable GetDataTable(DBSetting dbSetting, string sql)
        {
            return GetDataTable(dbSetting, sql, new string[0], new object[0]);
        }

        [Obsolete("You should use DBSetting.GetDataTable().")]
        public static DataTable GetDataTable(DBSetting dbSetting, string sql, bool loadSchema)
        {
            return GetDataTable(dbSetting, sql, new string[0], new object[0], loadSchema);
        }

        [Obsolete("You should use DBSetting.GetDataTable().")]
        public static DataTable GetDataTable(DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {
            return GetDataTable(dbSetting, sql, paramNames, paramValues, false);
        }

        /// <summary>
        /// All GetDataTable overloads end here: a new table is filled by LoadDataTable and
        /// returned, and the shorter forms pass loadSchema as false.
        /// </summary>
        [Obsolete("You should use DBSetting.GetDataTable().")]
        public static DataTable GetDataTable(DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues, bool loadSchema)
        {
            DataTable table = new DataTable();
            LoadDataTable(table, dbSetting, sql, paramNames, paramValues, loadSchema);
            return table;
        }

        [Obsolete("You should use DBSetting.LoadDataTable().")]
        public static void LoadDataTable(DataTable table, DBSetting dbSetting, string sql)
        {
            LoadDataTable(table, dbSetting, sql, new string[0], new object[0]);
        }

        [Obsolete("You should use DBSetting.LoadDataTable().")]
        public static void LoadDataTable(DataTable table, DBSetting dbSetting, string sql, bool loadSchema)
        {
            LoadDataTable(table, dbSetting, sql, new string[0], new object[0], loadSchema);
        }

        [Obsolete("You should use DBSetting.LoadDataTable().")]
        public static void LoadDataTable(DataTable table, DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {
            LoadDataTable(table, dbSetting, sql, paramNames, paramValues, false);
        }

        /// <summary>
        /// With loadSchema set, MissingSchemaAction.AddWithKey adds primary key information while
        /// filling; otherwise the adapter's default only adds missing columns. Fill adds to any
        /// rows the table already holds and merges by primary key when one is defined.
        /// </summary>
        [Obsolete("You should use DBSetting.LoadDataTable().")]
        public static void LoadDataTable(DataTable table, DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues, bool loadSchema)
        {
            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                if (loadSchema)
                {
                    adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                }
                adapter.Fill(table);

                txConn.Commit();
            }
        }

        [Obsolete("You should use DBSetting.LoadDataSet().")]
        public static void LoadDataSet(DataSet ds, string tableName, DBSetting dbSetting, string sql)
        {
            LoadDataSet(ds, tableName, dbSetting, sql, new string[0], new object[0]);
        }

        /// <summary>
        /// Fills, or creates, the table named tableName inside ds from one query, using the
        /// adapter's default schema handling.
        /// </summary>
        [Obsolete("You should use DBSetting.LoadDataSet().")]
        public static void LoadDataSet(DataSet ds, string tableName, DBSetting dbSetting, string sql, string[] paramNames, object[] paramValues)
        {
            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                for (int i = 0; i < paramNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue(paramNames[i], paramValues[i]);
                }
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, tableName);
                txConn.Commit();
            }
        }

        /// <summary>
        /// SqlCommandBuilder derives INSERT, UPDATE and DELETE commands from the SELECT in sql, so
        /// the query must read a single table and include its primary key for updates and deletes
        /// to be built. The builder is attached to the adapter before Update, which then applies
        /// each Added, Modified or Deleted row of table inside the transaction.
        /// </summary>
        [Obsolete("You should use DBSetting.SimpleSaveDataTable().")]
        public static void SaveDataTable(DataTable table, DBSetting dbSetting, string sql)
        {
            using (DBSetting txConn = dbSetting.StartTransaction())
            {
                SqlCommand cmd = txConn.CreateCommand(sql);
                cmd.CommandTimeout = dbSetting.CommandTimeOut;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                SqlCommandBuilder cb = new SqlCommandBuilder(adapter);
                adapter.Update(table);
                txConn.Commit();
            }
        }

        [Obsolete("You should use DBSetting.GetSchema().")]
        public static DataTable GetSchema(DBSetting dbSetting, string sql)
        {
            return dbSetting.GetSchema(sql);
        }

        /// <summary>
        /// Reads schema only: each query's result shape becomes an empty table named by the
        /// matching tableNames entry. It opens its own SqlConnection from ConnectionString with no
        /// transaction, and closes and disposes it in the finally block on every path.
        /// </summary>
        public static DataSet LoadSchema(DBSetting dbSetting, string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();
            SqlConnection cnn = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                cnn.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                for (int i = 0; i < sqls.Length; i++)
                {
                    cmd.CommandText = sqls[i];
                    adapter.FillSchema(dataSet, SchemaType.Mapped, tableNames[i]);
                }
            }
            catch (SqlException e)
            {
                // A SqlException goes to DataError.HandleSqlException; if that call returns, the
                // tables built so far are returned.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }
            return dataSet;
        }

        /// <summary>
        /// Same logic as DocumentHelper.LoadData by key: a negative docKey loads schema only, and
        /// any other key fills rows under schemaAction, all in one transaction.
        /// </summary>
        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.LoadData().")]
        public static DataSet LoadData(DBSetting dbSetting, long docKey, MissingSchemaAction schemaAction, string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();

            DBSetting txDBSetting = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmd = txDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                for (int i = 0; i < sqls.Length; i++)
                {
                    cmd.CommandText = sqls[i];

                    if (docKey < 0)
                    {
                        adapter.FillSchema(dataSet, SchemaType.Mapped, tableNames[i]);
                    }
                    else
                    {
                        adapter.MissingSchemaAction = schemaAction;
                        adapter.Fill(dataSet, tableNames[i]);
                    }
                }
                txDBSetting.Commit();
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                txDBSetting.EndTransaction();
            }

            return dataSet;
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData().")]
        public static DataSet LoadMasterDetailData(DBSetting dbSetting, long docKey, string masterSQL, string detailSQL)
        {
            return LoadData(dbSetting, docKey, MissingSchemaAction.AddWithKey
                , new string[] { masterSQL, detailSQL }
                , new string[] { "Master", "Detail" });
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.LoadData().")]
        public static DataSet LoadData(DBSetting dbSetting, string docNo, MissingSchemaAction schemaAction, string[] sqls, string[] tableNames)
        {
            DataSet dataSet = new DataSet();

            DBSetting txDBSetting = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmd = txDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocNo", docNo);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.MissingSchemaAction = schemaAction;
                for (int i = 0; i < sqls.Length; i++)
                {
                    cmd.CommandText = sqls[i];
                    adapter.Fill(dataSet, tableNames[i]);
                }
                txDBSetting.Commit();
            }
            catch (SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                txDBSetting.EndTransaction();
            }

            return dataSet;
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.LoadMasterDetailData().")]
        public static DataSet LoadMasterDetailData(DBSetting dbSetting, string docNo, string masterSQL, string detailSQL)
        {
            return LoadData(dbSetting, docNo, MissingSchemaAction.AddWithKey
                , new string[] { masterSQL, detailSQL }
                , new string[] { "Master", "Detail" });
        }

        /// <summary>
        /// This method and the ones after it repeat the DocumentHelper methods of the same name.
        /// Calls inside this class resolve to the SqlDataAccess copies, so a change to one set does
        /// not reach the other.
        /// </summary>
        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKey().")]
        public static long GetDocumentKey(DBSetting dbSetting, string sql, string docNo)
        {
            object obj = dbSetting.ExecuteScalar(sql, new SqlParameter("@DocNo", docNo));
            if (obj == null)
            {
                return -1;
            }
            return Convert.ToInt64(obj);
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKeyByAgent().")]
        public static long GetDocumentKeyByAgent(DBSetting dbSetting, string sql, string docNo, string agent)
        {
            object obj = dbSetting.ExecuteScalar(sql, new SqlParameter("@DocNo", docNo), new SqlParameter("@AgentList", agent));
            if (obj == null)
            {
                return -1;
            }
            return Convert.ToInt64(obj);
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey().")]
        public static long GetPrevDocumentKey(DBSetting dbSetting, string tableName, string docNo)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                // The agent condition and the list come from this class's own GetFilterAgent, not
                // from DocumentHelper's.
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE DocNo < @DocNo AND {1} ORDER BY DocNo DESC", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, docNo, agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " WHERE DocNo < @DocNo" + " ORDER BY DocNo DESC", docNo);
            }
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey().")]
        public static long GetNextDocumentKey(DBSetting dbSetting, string tableName, string docNo)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE DocNo > @DocNo AND {1} ORDER BY DocNo", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, docNo, agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " WHERE DocNo > @DocNo" + " ORDER BY DocNo", docNo);
            }
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey().")]
        public static long GetFirstDocumentKey(DBSetting dbSetting, string tableName)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE {1} ORDER BY DocNo", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, "", agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " ORDER BY DocNo", "");
            }
        }

        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey().")]
        public static long GetLastDocumentKey(DBSetting dbSetting, string tableName)
        {
            string agentList = "";
            string filterAgentSQL = GetFilterAgent(dbSetting, tableName, out agentList);

            if (filterAgentSQL.Length > 0)
            {
                string sql = string.Format("SELECT TOP 1 DocKey FROM {0} WHERE {1} ORDER BY DocNo DESC", tableName, filterAgentSQL);
                return GetDocumentKeyByAgent(dbSetting, sql, "", agentList);
            }
            else
            {
                return GetDocumentKey(dbSetting, "SELECT TOP 1 DocKey FROM " + tableName + " ORDER BY DocNo DESC", "");
            }
        }

        /// <summary>
        /// Same table lists and agent columns as DocumentHelper.GetFilterAgent, but it is a
        /// separate copy, so editing one list does not change the other.
        /// </summary>
        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetFilterAgent().")]
        public static string GetFilterAgent(DBSetting dbSetting, string tableName, out string agentList)
        {
            string sql = "";
            string agents = "";

            //Sales Type
            if (
                tableName == "IV" || tableName == "CS" || tableName == "QT" || tableName == "SO" ||
                tableName == "CN" || tableName == "DN" || tableName == "DO" || tableName == "DR" ||
                tableName == "XS" || tableName == "CSGN" || tableName == "ARDN" || tableName == "ARInvoice"
                )
            {
                sql = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildSalesAgentSQLWithList2("SalesAgent", "@AgentList", out agents);
            }
                //Purchase Type
            else if (
                tableName == "PI" || tableName == "CP" || tableName == "RQ" || tableName == "GR" ||
                tableName == "GT" || tableName == "PO" || tableName == "PR" || tableName == "XP" ||
                tableName == "SupplierCSGN" || tableName == "APDN" || tableName == "APInvoice"
                )
            {
                sql = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildPurchaseAgentSQLWithList2("PurchaseAgent", "@AgentList", out agents);
            }

            agentList = agents;

            return sql;
        }


        /// <summary>
        /// Same as DocumentHelper.GetDocumentPrintCount: it returns -1 on a null result or on any
        /// exception.
        /// </summary>
        [Obsolete("Use CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount().")]
        public static int GetDocumentPrintCount(DBSetting dbSetting, string tableName, long docKey)
        {
            object obj = null;
            try
            {
                obj = dbSetting.ExecuteScalar("SELECT PrintCount FROM " + tableName + " WHERE DocKey=@DocKey", new SqlParameter("@DocKey", docKey));
            }
            catch
            {
            }
            if (obj == null)
            {
                return -1;
            }
            return Convert.ToInt32(obj);
        }
    }
}
