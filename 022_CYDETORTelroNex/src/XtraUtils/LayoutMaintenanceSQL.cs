/*
 * Stores and retrieves saved UI layouts (XML templates) per form and component in the Layout
 * table, and which layout each user gets in LayoutUsers. Callers obtain an instance through
 * Create, which returns the SQL Server subclass with the connection settings filled in. Loading a
 * user's layout first looks for a personal assignment and then falls back to the layout flagged as
 * default. Two DataTables are kept on the instance and reused across calls: the layout list, and
 * the user list that the UI edits and SaveUserList writes back.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.XtraUtils
{
	public class LayoutMaintenance
	{
        /// <summary>
        /// Set only by Create; the public constructor leaves it null, so instances built directly
        /// cannot reach the database.
        /// </summary>
        protected DBSetting myDBSetting;
        protected string myConnectionString;
        /// <summary>
        /// Cleared and refilled in place by LoadLayoutList, so the same table instance is returned
        /// every time and anything bound to it sees the new rows.
        /// </summary>
        protected DataTable myDataTableLayoutNameList;
        /// <summary>
        /// Holds one row per user, with the Title assigned for the current form and component or
        /// DBNull. Edits to it are what SaveUserList turns into LayoutUsers changes.
        /// </summary>
        protected DataTable myDataTableUserList;

        public DataTable DataTableLayoutNameList { get { return myDataTableLayoutNameList; } }
        /// <summary>
        /// Compares against the row versions from the last load or AcceptChanges. It becomes false
        /// again once SaveUserList completes.
        /// </summary>
        public bool IsUserListModified { get { return myDataTableUserList.GetChanges(DataRowState.Modified) != null; } }

        public LayoutMaintenance()
        {
            myDataTableLayoutNameList = new DataTable();
            myDataTableUserList = new DataTable();
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException.
        /// </summary>
        public static LayoutMaintenance Create(DBSetting dbSetting)
        {
            LayoutMaintenance result;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new LayoutMaintenanceSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            // The fields are assigned after construction because the subclass is built with the
            // parameterless constructor.
            result.myDBSetting = dbSetting; result.myConnectionString = dbSetting.ConnectionString;

            return result;
        }

        /// <summary>
        /// The base implementations return neutral results (empty strings, -1, null, NoExist) and
        /// write nothing.
        /// </summary>
        public virtual string LoadDefaulLayout(string fmName, string componentName, out long lastUpdate, out string title) { lastUpdate = 0; title = ""; return ""; }
        public virtual string LoadLayout(string title) { return ""; }
        public virtual long LoadLastUpdate(string title) { return -1; }

        public virtual DataTable LoadLayoutList(string formName, string componentName) { return null; }
        public virtual DataTable LoadUserList(string formName, string componentName) { return null; }
        public virtual TitleStatus GetTitleStatus(string formName, string componentName, string title) { return TitleStatus.NoExist; }
        public virtual long Save(string fmName, string componentName, string xmlData, string title, bool saveAsDefault) { return -1; }
        public virtual void SetAsDefaultLayout(string formName, string componentName, string title) { }
        public virtual void RemoveLayout(string title) { }
        public virtual void SaveUserList() { }


        internal class LayoutMaintenanceSQL : LayoutMaintenance
        {
            public override string LoadDefaulLayout(string formName, string componentName, out long lastUpdate, out string title)
            {
                // A layout assigned to the logged-in user through LayoutUsers takes priority over
                // the form's default layout.
                DataRow row = myDBSetting.GetFirstDataRow("SELECT A.Title, A.Template, A.LastUpdate FROM Layout A, LayoutUsers B WHERE A.Title=B.Title AND A.FormName=? AND A.ComponentName=? AND B.UserID=?", formName, componentName, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                if (row == null)
                    row = myDBSetting.GetFirstDataRow("SELECT Title, Template, LastUpdate FROM Layout WHERE FormName=? AND ComponentName=? And IsDefault='T'", formName, componentName);

                if (row != null)
                {
                    lastUpdate = CYDETOR.Data.Convert.ToInt64(row["LastUpdate"]);
                    title = row["Title"].ToString();
                    return row["Template"].ToString();
                }
                else
                {
                    lastUpdate = 0;
                    title = "";
                    return "";
                }
            }

            public override string LoadLayout(string title)
            {
                object obj = myDBSetting.ExecuteScalar("SELECT Template FROM Layout WHERE Title=?", title);
                if (obj != null) return obj.ToString();
                else return "";
            }

            public override long LoadLastUpdate(string title)
            {
                // -1 signals that the scalar came back null, as distinct from any stored
                // LastUpdate.
                object obj = myDBSetting.ExecuteScalar("SELECT LastUpdate FROM Layout WHERE Title=?", title);
                if (obj != null) return CYDETOR.Data.Convert.ToInt64(obj);
                else return -1;
            }

            public override DataTable LoadLayoutList(string formName, string componentName)
            {
                myDataTableLayoutNameList.Clear();
                myDBSetting.LoadDataTable(myDataTableLayoutNameList, "SELECT Title, IsDefault FROM Layout WHERE FormName=? AND ComponentName=? ORDER BY Title", false, formName, componentName);
                return myDataTableLayoutNameList;
            }

            public override DataTable LoadUserList(string formName, string componentName)
            {
                myDataTableUserList.Clear();
                // The LEFT OUTER JOIN keeps every user, including users with no layout for this
                // form and component; their Title is DBNull. SaveUserList relies on that DBNull to
                // tell inserts from updates and deletes.
                myDBSetting.LoadDataTable(myDataTableUserList, "SELECT A.UserID, A.UserName, A.Department, D.Title FROM Users A LEFT OUTER JOIN (SELECT B.UserID, B.Title FROM LayoutUsers B, Layout C WHERE (B.Title=C.Title) AND (C.FormName=?) AND (C.ComponentName=?)) AS D ON (A.UserID=D.UserID) ORDER BY A.UserID", false, formName, componentName);
                return myDataTableUserList;
            }

            public override TitleStatus GetTitleStatus(string formName, string componentName, string title)
            {
                // Only the first matching row is examined. For example, a title "Grid1" stored
                // under FormName "OrderForm", queried with "orderform" and the same component,
                // gives Exist because the comparison ignores case. Queried with another form, it
                // gives ExistButNotSameType.
                DataTable tb = myDBSetting.GetDataTable("SELECT FormName, ComponentName FROM Layout WHERE Title=?", false, title);
                if (tb.Rows.Count == 0) return TitleStatus.NoExist;
                else if ((string.Compare(formName, tb.Rows[0]["FormName"].ToString(), true) == 0) && (string.Compare(componentName, tb.Rows[0]["ComponentName"].ToString(), true) == 0)) return TitleStatus.Exist;
                else return TitleStatus.ExistButNotSameType;
            }

            public override long Save(string formName, string componentName, string xmlData, string title, bool saveAsDefault)
            {
                // Every step below runs on the transaction's DBSetting, so the flag reset, the
                // registry increment and the row write commit together.
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    // Clears the default flag on every layout of this form and component, so the
                    // saved row can become the only default.
                    if (saveAsDefault) dbSetting.ExecuteNonQuery("UPDATE Layout SET IsDefault='F' WHERE FormName=? AND ComponentName=?", formName, componentName);

                    // The returned stamp comes from incrementing the registry entry for
                    // GlobalUniqueKey. It is written into LastUpdate and also returned to the
                    // caller.
                    long lastUpdate = DBRegistry.Create(dbSetting).IncOne(new GlobalUniqueKey());

                    DataTable tb = dbSetting.GetDataTable("SELECT * FROM Layout WHERE Title=?", false, title);
                    DataRow row;
                    // Insert-or-update keyed on Title. A new row gets its Title here; an existing
                    // row keeps it and has every other column overwritten.
                    if (tb.Rows.Count == 0)
                    {
                        row = tb.NewRow();
                        row["Title"] = title;
                        tb.Rows.Add(row);
                    }
                    else
                        row = tb.Rows[0];

                    row["FormName"] = formName;
                    row["ComponentName"] = componentName;
                    row["Template"] = xmlData;
                    row["IsDefault"] = CYDETOR.Data.Convert.BooleanToText(saveAsDefault);
                    row["LastUpdate"] = lastUpdate;
                    row.EndEdit();

                    dbSetting.SimpleSaveDataTable(tb, "SELECT * FROM Layout");

                    dbSetting.Commit();
                    return lastUpdate;
                }
                catch (DBConcurrencyException ex)
                {
                    // A concurrency failure from the table save is rethrown as a
                    // DataAccessException with a localized message, keeping the original as the
                    // inner exception.
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
                finally
                {
                    // EndTransaction runs on both success and failure; Commit is reached only when
                    // no exception occurred.
                    dbSetting.EndTransaction();
                }
            }

            public override void SetAsDefaultLayout(string formName, string componentName, string title)
            {
                using (DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    // Both updates share one transaction. The first clears every default for the
                    // form and component, and the second sets the flag on the row matched by title
                    // alone.
                    using (SqlCommand cmd = dbSetting.CreateCommand("UPDATE Layout SET IsDefault='F' WHERE FormName=@formName AND ComponentName=@componentName"))
                    {
                        cmd.Parameters.AddWithValue("@formName", formName);
                        cmd.Parameters.AddWithValue("@componentName", componentName);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "UPDATE Layout SET IsDefault='T' WHERE Title=@Title";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@Title", title);
                        cmd.ExecuteNonQuery();
                    }

                    dbSetting.Commit();
                }
            }

            public override void RemoveLayout(string title)
            {
                using (DBSetting dbSetting = myDBSetting.StartTransaction())
                {
                    // Assignments are deleted first, so no LayoutUsers row is left referring to a
                    // Title that has already been removed from Layout.
                    using (SqlCommand cmd = dbSetting.CreateCommand("DELETE FROM LayoutUsers WHERE Title=@Title"))
                    {
                        cmd.Parameters.AddWithValue("@Title", title);
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "DELETE FROM Layout WHERE Title=@Title";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@Title", title);
                        cmd.ExecuteNonQuery();
                    }

                    dbSetting.Commit();
                }
            }
            /// <summary>
            /// Uses its own connection and no transaction, so each statement takes effect on its
            /// own.
            /// </summary>
            public override void SaveUserList()
            {
                SqlConnection cn = new SqlConnection(myConnectionString);
                try
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand(); cmd.Connection = cn;

                    // Only modified rows are considered. Added or deleted DataRows in the user
                    // table are ignored.
                    DataTable deltaTB = myDataTableUserList.GetChanges(DataRowState.Modified);
                    if (deltaTB != null)
                    {
                        foreach (DataRow row in deltaTB.Rows)
                        {
                            // The branches below compare the original and current Title. Null to
                            // null means nothing to do, null to a value is an insert, a value to a
                            // value is an update, and a value to null is a delete. For example, a
                            // user changing from "Grid1" to DBNull deletes the ("Grid1", UserID)
                            // pair.
                            if (row["Title", DataRowVersion.Original] == DBNull.Value && row["Title"] == DBNull.Value) continue;
                            if (row["Title", DataRowVersion.Original] == DBNull.Value)
                            {
                                cmd.CommandText = "INSERT INTO LayoutUsers (Title, UserID) VALUES (@Title, @UserID)";
                                cmd.Parameters.Clear(); cmd.Parameters.AddWithValue("@Title", row["Title"]); cmd.Parameters.AddWithValue("@UserID", row["UserID"]);
                                cmd.ExecuteNonQuery();
                            }
                            else if (row["Title"] != DBNull.Value)
                            {
                                // The WHERE clause uses the original Title and UserID, since those
                                // identify the LayoutUsers row as it was loaded.
                                cmd.CommandText = "UPDATE LayoutUsers SET Title=@Title, UserID=@UserID WHERE Title=@OldTitle AND UserID=@OldUserID";
                                cmd.Parameters.Clear(); cmd.Parameters.AddWithValue("@Title", row["Title"]); cmd.Parameters.AddWithValue("@UserID", row["UserID"]);
                                cmd.Parameters.AddWithValue("@OldTitle", row["Title", DataRowVersion.Original]); cmd.Parameters.AddWithValue("@OldUserID", row["UserID", DataRowVersion.Original]);
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                cmd.CommandText = "DELETE FROM LayoutUsers WHERE Title=@OldTitle AND UserID=@OldUserID"; 
                                cmd.Parameters.Clear(); 
                                cmd.Parameters.AddWithValue("@OldTitle", row["Title", DataRowVersion.Original]); cmd.Parameters.AddWithValue("@OldUserID", row["UserID", DataRowVersion.Original]);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // Marks all edits as saved so IsUserListModified returns false. It is not
                    // reached if a SqlException interrupts the loop.
                    myDataTableUserList.AcceptChanges();
                }
                catch (SqlException ex)
                {
                    // SQL errors are passed to DataError.HandleSqlException rather than propagated
                    // directly from here.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    cn.Close(); cn.Dispose();
                }
            }           
        }
	}
}
