/*
 * Maintains document-number formats held in the DocNoFormat table, along with their per-year
 * numbering rows and the users assigned to each format. The static factory picks a subclass by
 * server type and attaches the database setting and user authentication. The base class keeps the
 * shared format table and defines virtual members that do nothing or return null, and the SQL
 * subclass overrides them. A caller runs Load to fill the table, edits its rows, then runs Save,
 * which writes the pending changes in a transaction and afterwards logs each added, modified or
 * deleted row. CancelChanges reverts the edits instead.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using System.IO;

namespace CYDETOR.TelroNex.GeneralMaint.DocumentNoFormat
{
    /// <summary>
    /// The constructor is internal, so outside this assembly instances come from
    /// CreateDocumentNoMaint, which is also the only place shown that sets myDBSetting and
    /// myUserAuthentication for the members that use them.
    /// </summary>
    public class DocumentNoMaintenance
    {
        protected DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Holds the DocNoFormat rows; Save and CancelChanges act on the row states built up since
        /// Load, so the same instance must be kept between loading and saving.
        /// </summary>
        protected DataTable myDataTableDocumentNo;
        string myDisplayName = "";

        public DataTable DataTableDocumentNo
        {
            get { return this.myDataTableDocumentNo; }
        }

        public string DisplayName
        {
            get { return this.myDisplayName; }
        }

        internal DocumentNoMaintenance()
        {
            this.myDataTableDocumentNo = new DataTable();
            this.myDisplayName = Localizer.GetString(BaseStringId.Code_DocNoFormat);
        }

        /// <summary>
        /// Only the SQL server type yields an instance; for any other type the setting's
        /// ThrowServerTypeNotSupportedException is called.
        /// </summary>
        public static DocumentNoMaintenance CreateDocumentNoMaint(DBSetting dbSetting)
        {
            DocumentNoMaintenance docNoMaint = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                docNoMaint = new DocumentNoMaintenanceSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            docNoMaint.myDBSetting = dbSetting;
            // The authentication object supplies LoginUserID for the activity stream messages.
            docNoMaint.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return docNoMaint;
        }

        /// <summary>
        /// The base implementations here and below do nothing or return null;
        /// DocumentNoMaintenanceSQL gives them their behaviour.
        /// </summary>
        public virtual void Load()
        {
        }

        public virtual void Save(DataTable yearlyNumberTable)
        {
        }

        public virtual DataTable LoadYearlyNumberTable(string formatName)
        {
            return null;
        }

        public virtual void SaveYearlyNumberTable(DataTable yearlyNumberTable)
        {

        }

        /// <summary>
        /// This undoes every edit since the last AcceptChanges, which Load and Save's data adapter
        /// leave behind: added rows go away, and modified and deleted rows get back their original
        /// values.
        /// </summary>
        public void CancelChanges()
        {
            this.myDataTableDocumentNo.RejectChanges();
        }

        public virtual DataTable LoadDocNoFormatList(string docType)
        {
            return null;
        }

        public virtual DataTable LoadUserList(string docType)
        {
            return null;
        }

        public virtual void SetAsDefaultLayout(string docType, string name)
        {

        }

        public virtual void SaveUserList(DataTable userListTable)
        {

        }

        /// <summary>
        /// Builds one line per column. For a modified row only changed columns appear, as label,
        /// old value, the localized "To" word and new value, so NextNumber going from 5 to 6 gives
        /// a line like "Next Number: 5 To 6". For a deleted row every column appears with its
        /// original value. Unmapped columns use their raw column name as the label.
        /// </summary>
        string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder messageBuilder = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                string columnLocalizedName;
                if (column.ColumnName == "Name")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.Name);
                else if (column.ColumnName == "Format")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.Format);
                else if (column.ColumnName == "Sample")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.Sample);
                else if (column.ColumnName == "DocType")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.DocumentType);
                else if (column.ColumnName == "NextNumber")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.NextNumber);
                else if (column.ColumnName == "MaxNumber")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.MaximumNumber);
                else if (column.ColumnName == "IsDefault")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.IsDefault);
                else if (column.ColumnName == "OneMonthOneSet")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.OneMonthOneSet);
                else if (column.ColumnName == "Category")
                    columnLocalizedName = Localizer.GetString(GeneralMaintStringId.Category);
                else
                    columnLocalizedName = column.ColumnName;
                // Reading the Original version needs a row that has one, and added rows lack it;
                // the caller passes only modified and deleted rows here.
                object orgValue = row[column, DataRowVersion.Original];
                // A deleted row cannot be read at its current version, so DBNull stands for its
                // new value.
                object newValue = (row.RowState == DataRowState.Deleted ? DBNull.Value : row[column]);
                // These flag columns are stored as text, so they are turned into booleans, and the
                // log then shows and compares boolean values.
                if (column.ColumnName == "IsDefault" || column.ColumnName == "OneMonthOneSet")
                {
                    if (orgValue != DBNull.Value)
                        orgValue = CYDETOR.Data.Convert.TextToBoolean(orgValue);
                    if (newValue != DBNull.Value)
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                }

                if (row.RowState == DataRowState.Modified)
                {
                    // Equals works on the boxed values, and DBNull equals DBNull, so a column that
                    // stays null is not reported.
                    if (!orgValue.Equals(newValue))
                        messageBuilder.AppendLine(columnLocalizedName + ": " + orgValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                }
                else
                    messageBuilder.AppendLine(columnLocalizedName + ": " + orgValue);
            }
            return messageBuilder.ToString();
        }

        /// <summary>
        /// changesTable is null when GetChanges found nothing to save. Added rows are named by
        /// their current Name. Modified and deleted rows are named by their original Name, so a
        /// renamed format is logged under its old name.
        /// </summary>
        protected void PostToAuditTrailActivityStream(DataTable changesTable)
        {
            if (changesTable == null)
                return;
            foreach (DataRow row in changesTable.Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewDocumentNoFormatMaintAuditTrail, row["Name"].ToString()), "");
                    ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedDocumentNumberFormat, this.myUserAuthentication.LoginUserID, row["Name"].ToString()), "");
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditDocumentNoFormatMaintAuditTrail, row["Name", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
                    ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedDocumentNumberFormat, this.myUserAuthentication.LoginUserID, row["Name", DataRowVersion.Original].ToString()), "");
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteDocumentNoFormatMaintAuditTrail, row["Name", DataRowVersion.Original].ToString()), GenerateAuditTrailEventMessage(row));
                    ActivityStream.Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedDocumentNumberFormat, this.myUserAuthentication.LoginUserID, row["Name", DataRowVersion.Original].ToString()), "");
                }
            }
        }

    }

    public class DocumentNoMaintenanceSQL : DocumentNoMaintenance
    {
        public override void Load()
        {
            this.myDataTableDocumentNo.Clear();
            this.myDBSetting.LoadDataTable(this.myDataTableDocumentNo, "SELECT * FROM DocNoFormat ORDER BY Name", true);
            // Category is not read from the table, so the column is added once and kept across
            // later calls to Load.
            if (this.myDataTableDocumentNo.Columns.IndexOf("Category") < 0)
                this.myDataTableDocumentNo.Columns.Add("Category", Type.GetType("System.String"));
            foreach (DataRow dr in this.myDataTableDocumentNo.Rows)
            {
                string docType = dr["DocType"].ToString();
                // Category is derived from DocType for each row.
                dr["Category"] = CYDETOR.TelroNex.Document.DocumentType.GetCategoryOfDocTypeForDocNoFormat(docType);
            }
            // Accepting here keeps the Category values from marking rows as Modified; otherwise
            // Save would write and audit-log every row.
            this.myDataTableDocumentNo.AcceptChanges();
        }

        public override void Save(DataTable yearlyNumberTable)
        {
            // The pending changes are taken before the save, while each row still carries its
            // Added, Modified or Deleted state and its original values, and posted after it.
            DataTable changesTable = this.myDataTableDocumentNo.GetChanges();

            // Both tables are written through the transaction's setting and committed together.
            // The audit posting below runs only after Commit returns, so a failing save logs
            // nothing.
            using (DBSetting dbSetting = this.myDBSetting.StartTransaction())
            {
                dbSetting.SimpleSaveDataTable(this.myDataTableDocumentNo, "SELECT * FROM DocNoFormat");
                if (yearlyNumberTable != null)
                {
                    dbSetting.SimpleSaveDataTable(yearlyNumberTable, "SELECT * FROM DocNoFormatYearlyNumber");
                }
                dbSetting.Commit();
            }
            PostToAuditTrailActivityStream(changesTable);
        }

        public override DataTable LoadYearlyNumberTable(string formatName)
        {
            // Returns the yearly rows of one format, ordered by year, with the name passed as a
            // named parameter.
            return this.myDBSetting.GetDataTable("SELECT * FROM DocNoFormatYearlyNumber WHERE Name=@Name ORDER BY Year", false, new System.Data.SqlClient.SqlParameter("@Name", formatName));
        }

        public override void SaveYearlyNumberTable(DataTable yearlyNumberTable)
        {
            this.myDBSetting.SimpleSaveDataTable(yearlyNumberTable, "SELECT * FROM DocNoFormatYearlyNumber");
        }

        public override DataTable LoadDocNoFormatList(string docType)
        {
            // The "?" placeholder takes docType as a positional argument.
            return myDBSetting.GetDataTable("SELECT * FROM DocNoFormat WHERE DocType=?", false, docType);
        }

        public override DataTable LoadUserList(string docType)
        {
            // Every user appears, and D.Name holds the format of this document type assigned to
            // that user, or null when there is none. A user with several such formats appears once
            // per format.
            return myDBSetting.GetDataTable("SELECT A.UserID, A.UserName, A.Department, D.Name FROM Users A " +
                                            "LEFT OUTER JOIN (SELECT B.UserID, B.Name FROM DocNoFormatUsers B, " +
                                            "DocNoFormat C WHERE (B.Name=C.Name) AND (C.DocType=?)) AS D ON (A.UserID=D.UserID) " +
                                            "ORDER BY A.UserID", false, docType);
        }

        /// <summary>
        /// The order matters: all formats of the document type are first cleared, then the named
        /// one is set to 'T'. Both updates are committed together. The second update matches on
        /// name only.
        /// </summary>
        public override void SetAsDefaultLayout(string docType, string name)
        {
            using (DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                dbSetting.ExecuteNonQuery("UPDATE DocNoFormat SET IsDefault='F' WHERE DocType=?", docType);
                dbSetting.ExecuteNonQuery("UPDATE DocNoFormat SET IsDefault='T' WHERE Name=?", name);
                dbSetting.Commit();
            }
        }

        public override void SaveUserList(DataTable userListTable)
        {
            // This method uses its own connection built from the connection string, not a
            // DBSetting transaction.
            System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                sqlConnection.Open();
                System.Data.SqlClient.SqlCommand sqlCommand = new System.Data.SqlClient.SqlCommand();
                sqlCommand.Connection = sqlConnection;

                // Only modified rows are read, since rows come from LoadUserList and assigning a
                // user means editing the Name cell. Empty before and a name now inserts a pair. A
                // name both before and now moves the old pair to the new one. Empty now deletes
                // the old pair. For example, Name going from empty to FMT1 for user U1 inserts
                // (FMT1, U1).
                DataTable modifiedChanges = userListTable.GetChanges(DataRowState.Modified);
                if (modifiedChanges != null)
                {
                    foreach (DataRow dr in modifiedChanges.Rows)
                    {
                        // A DBNull Name turns into an empty string here, so a null counts as "no
                        // format".
                        if (dr["Name"].ToString().Length > 0)
                        {
                            if (dr["Name", DataRowVersion.Original].ToString().Length == 0)
                            {
                                sqlCommand.CommandText = "INSERT INTO DocNoFormatUsers (Name, UserID) VALUES (@Name, @UserID)";
                                sqlCommand.Parameters.Clear();
                                sqlCommand.Parameters.AddWithValue("@Name", dr["Name"]);
                                sqlCommand.Parameters.AddWithValue("@UserID", dr["UserID"]);
                                sqlCommand.ExecuteNonQuery();
                            }
                            else
                            {
                                sqlCommand.CommandText = "UPDATE DocNoFormatUsers SET Name=@Name, UserID=@UserID " +
                                                         "WHERE Name=@OldName AND UserID=@OldUserID";
                                sqlCommand.Parameters.Clear();
                                sqlCommand.Parameters.AddWithValue("@Name", dr["Name"]);
                                sqlCommand.Parameters.AddWithValue("@UserID", dr["UserID"]);
                                sqlCommand.Parameters.AddWithValue("@OldName", dr["Name", DataRowVersion.Original]);
                                sqlCommand.Parameters.AddWithValue("@OldUserID", dr["UserID", DataRowVersion.Original]);
                                sqlCommand.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            sqlCommand.CommandText = "DELETE FROM DocNoFormatUsers WHERE Name=@OldName AND UserID=@OldUserID";
                            sqlCommand.Parameters.Clear();
                            sqlCommand.Parameters.AddWithValue("@OldName", dr["Name", DataRowVersion.Original]);
                            sqlCommand.Parameters.AddWithValue("@OldUserID", dr["UserID", DataRowVersion.Original]);
                            sqlCommand.ExecuteNonQuery();
                        }
                    }
                }

                // This is reached only when every statement ran without error. On a SqlException
                // the table keeps its pending changes and the exception is handed to
                // DataError.HandleSqlException.
                userListTable.AcceptChanges();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // The finally block closes and disposes the connection whether or not a statement
                // failed.
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }
    }

}
