/*
 * Loads, creates, saves and deletes Area rows, with script hooks and logging around each change.
 * Create returns the SQL subclass bound to a database setting and the login identity. NewArea and
 * GetArea wrap a data set from LoadData in an entity. SaveArea and DeleteArea run a Before hook
 * that can cancel the change, write to the database, log an audit entry and an activity, queue the
 * data set on a static update object shared by every instance, and then run an After hook.
 * AreaRecord exposes the row's columns as string properties.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
    /// <summary>
    /// Area maintenance related logic
    /// </summary>
    public class AreaCommand
	{
        /// <summary>
        /// Assigned only by Create. The SQL subclass runs every query through it.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Static, so all AreaCommand instances share one update object. The DataSetUpdate getter
        /// creates it on first read.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate = null;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances through Create.
        /// Create is also the method that fills myDBSetting and myUserAuthentication.
        /// </summary>
        internal AreaCommand()
        {
        }

        public static AreaCommand Create(DBSetting dbSetting)
        {
            AreaCommand bc;
            // DBServerType.SQL is the only accepted type. Any other type throws ArgumentException,
            // and its localized message includes the type that was rejected.
            if (dbSetting.ServerType == DBServerType.SQL)
                bc = new AreaCommandSQL();
            else
                throw new ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            bc.myDBSetting = dbSetting;
            bc.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return bc;
        }

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public virtual DataTable LoadDataTableArea()
        {
            return null;
        }

        /// <summary>
        /// The base version returns null, but NewArea and GetArea read ds.Tables[0] from the
        /// result. A subclass must therefore override this and return a data set.
        /// </summary>
        public virtual DataSet LoadData(string area)
        {
            return null;
        }

        /// <summary>
        /// The base version writes nothing, yet SaveArea still logs the audit entry and the
        /// activity after calling it.
        /// </summary>
        public virtual void SaveData(DataSet ds)
        {
        }

        /// <summary>
        /// Save an area to database.
        /// </summary>
        /// <param name="area">area to be saved</param>
        /// <exception cref="EmptyAreaMaintenanceException">Thrown when area code is empty</exception>
        public void SaveArea(AreaEntity area)
        {
            if (area.AreaCode.ToString().Length == 0)
            {
                throw new EmptyAreaMaintenanceException();
            }
            area.SetLastUpdate();

            #region AuditTrail and Activity Stream
            string area_code;
            AuditTrail.EventType auditEventType;
            string auditTitle, auditDetail, activityText;
            // Only an edited row still holds an original version; a new row takes the insert
            // branch and logs no field message. The audit entries are built before BeforeSave
            // runs and written only after the save succeeds.
            if (area.Row.RowState == DataRowState.Modified)
            {
                // The Original version is read so that an edit which renames the area is logged
                // under its old code. For example, a row changed from "N1" to "N2" gets an audit
                // title built from "N1".
                area_code = area.Row["AreaCode", DataRowVersion.Original].ToString();
                auditEventType = AuditTrail.EventType.Update;
                auditTitle = Localizer.GetString(GeneralMaintStringId.EditAreaMaintAuditTrail, area_code);
                auditDetail = GenerateAuditTrailEventMessage(area.Row);
                activityText = Localizer.GetString(GeneralMaintStringId.UpdatedArea, myUserAuthentication.LoginUserID, area_code);
            }
            else
            {
                area_code = area.AreaCode.ToString();
                auditEventType = AuditTrail.EventType.Insert;
                auditTitle = Localizer.GetString(GeneralMaintStringId.NewAreaMaintAuditTrail, area_code);
                auditDetail = "";
                activityText = Localizer.GetString(GeneralMaintStringId.CreatedArea, myUserAuthentication.LoginUserID, area_code);
            }
            #endregion

            AreaBeforeSaveEventArgs eBefore = new AreaBeforeSaveEventArgs(area);
            // The script can set ErrorMessage, which is thrown as the exception text, or set the
            // abort flag, which throws with an empty message. Either one stops the save before any
            // database write or log entry.
            area.ScriptObject.RunMethod("BeforeSave", new Type[] { eBefore.GetType() }, new object[] { eBefore });
            if (!String.IsNullOrEmpty(eBefore.ErrorMessage))
            {
                throw new StandardApplicationException(eBefore.ErrorMessage);
            }
            else if (eBefore.myAbort)
            {
                throw new StandardApplicationException("");
            }

            // The copy is taken before SaveData runs, so the asynchronous update gets the data set
            // as it stood when the save began.
            DataSet dsUpdates = area.myDataSet.Copy();
            SaveData(area.myDataSet);
            // Logging happens only if SaveData returns without throwing. The audit detail was
            // built earlier, from the row's original and current values.
            AuditTrail.Log(myDBSetting, "", 0, auditEventType, auditTitle, auditDetail);
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0, activityText, "");
            DataSetUpdate.Update(myDBSetting, dsUpdates, AsyncDataSetUpdateAction.Save);
            AreaEventArgs e = new AreaEventArgs(area);
            area.ScriptObject.RunMethod("AfterSave", new Type[] { e.GetType() }, new object[] { e });
        }

        public virtual void DeleteArea(string area)
        {
        }
		/// <summary>
		/// To create a new area
		/// </summary>
		/// <returns>an empty area, with no values in any fields</returns>
		public AreaEntity NewArea()
		{
            // An empty code makes the SQL LoadData load only the schema. The table therefore
            // starts empty and receives exactly one new row, with AreaCode "" and LastUpdate 0,
            // before the OnNewArea hook sees the entity.
            DataSet ds = LoadData("");

            DataRow row = ds.Tables[0].NewRow();
            row["AreaCode"] = "";
            row["LastUpdate"] = 0;
            ds.Tables[0].Rows.Add(row);

            AreaEntity area = new AreaEntity(this, ds);
            AreaEventArgs e = new AreaEventArgs(area);
            area.ScriptObject.RunMethod("OnNewArea", new Type[] { e.GetType() }, new object[] { e });
            return area;
		}
        /// <summary>
        /// Retrieve an area from database, returns null if there is no matching data.
        /// </summary>
        /// <param name="area">key value of Area</param>
        public AreaEntity GetArea(string area)
        {
            // Returns null when no row matches, so callers must check the result before using it.
            DataSet ds = LoadData(area);
            if (ds.Tables[0].Rows.Count == 0)
                return null;

            return new AreaEntity(this, ds);
        }

        /// <summary>
        /// Builds one line per column and skips LastUpdate. AreaCode, Description and Desc2 get
        /// localized labels, Desc2 with " 2" appended; any other column uses its own name. A
        /// Modified row lists only the changed columns. For example, a Description change from
        /// "North" to "North Zone" gives "label: North, localized To, North Zone". A row in any
        /// other state lists every column with its value.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            foreach (DataColumn c in row.Table.Columns)
            {
                if (c.ColumnName == "LastUpdate")
                    continue;
                string column;
                if (c.ColumnName == "AreaCode")
                    column = Localizer.GetString(GeneralMaintStringId.AreaCode);
                else if (c.ColumnName == "Description")
                    column = Localizer.GetString(GeneralMaintStringId.Description);
                else if (c.ColumnName == "Desc2")
                    column = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                else
                    column = c.ColumnName;
                if (row.RowState == DataRowState.Modified)
                {
                    // Equals compares the boxed values, so a column whose value is unchanged adds
                    // no line.
                    if (!row[c, DataRowVersion.Original].Equals(row[c]))
                    {
                        msg.AppendLine(column + ": " + row[c, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[c]);
                    }
                }
                else
                {
                    // This branch also builds DeleteArea's audit detail, because the freshly
                    // loaded row there is not Modified, so the whole record is listed.
                    msg.AppendLine(column + ": " + row[c]);
                }
            }
            return msg.ToString();
        }



        public class AreaCommandSQL : AreaCommand
        {
            public override DataTable LoadDataTableArea()
            {
                // Returns every Area row, with no filter.
                return myDBSetting.GetDataTable("SELECT * FROM Area", true);
            }

            public override DataSet LoadData(string areaCode)
            {
                DataSet ds = new DataSet();
                // The schema-only path, with no rows, is what NewArea relies on to start from an
                // empty table.
                if (areaCode.Length == 0)
                {
                    myDBSetting.LoadSchema(ds, "Area", "SELECT * FROM Area");
                }
                else
                {
                    // The code is passed as a parameter value and is never concatenated into the
                    // SQL text.
                    myDBSetting.LoadDataSet(ds, "Area", "SELECT * FROM Area WHERE AreaCode=?", true, areaCode);
                }
                return ds;
            }

            public override void SaveData(DataSet ds)
            {
                myDBSetting.SimpleSaveDataTable(ds.Tables["Area"], "SELECT * FROM Area");
            }

            public override void DeleteArea(string areaCode)
            {
                // The row is loaded before deleting, so the BeforeDelete hook, the audit detail
                // and the async update all see the record. If no row is found, DataAccessException
                // is thrown with the record-deleted message.
                DataSet ds = LoadData(areaCode);
                if (ds.Tables[0].Rows.Count == 0)
                    throw new DataAccessException(Localizer.GetString(BaseStringId.RecordDeleted));
                AreaEntity area = new AreaEntity(this, ds);

                AreaBeforeDeleteEventArgs eBefore = new AreaBeforeDeleteEventArgs(area);
                area.ScriptObject.RunMethod("BeforeDelete", new Type[] { eBefore.GetType() }, new object[] { eBefore });
                if (!String.IsNullOrEmpty(eBefore.ErrorMessage))
                {
                    throw new StandardApplicationException(eBefore.ErrorMessage);
                }
                else if (eBefore.myAbort)
                {
                    throw new StandardApplicationException("");
                }

                // The delete runs only after the hook has passed. The audit line that follows uses
                // the in-memory row, which still holds the deleted values.
                myDBSetting.ExecuteNonQuery("DELETE FROM Area WHERE AreaCode=@areaCode", new SqlParameter("@areaCode", areaCode));

                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteAreaMaintAuditTrail, areaCode), GenerateAuditTrailEventMessage(area.Row));
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedArea, myUserAuthentication.LoginUserID, areaCode), "");
                // The same loaded data set is queued with the Delete action, in place of a copy as
                // SaveArea uses.
                DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
                AreaEventArgs e = new AreaEventArgs(area);
                area.ScriptObject.RunMethod("AfterDelete", new Type[] { e.GetType() }, new object[] { e });
            }

		}
    }

    /// <summary>
    /// Each getter calls ToString on the column value, so a DBNull column reads as an empty string.
    /// Each setter writes the value directly to the wrapped row.
    /// </summary>
    public class AreaRecord : BaseRecord
    {
        internal AreaRecord(DataRow row) : base(row)
        {
        }

        public string AreaCode
        {
            get
            {
                return myRow["AreaCode"].ToString();
            }
            set
            {
                myRow["AreaCode"] = value;
            }
        }

        public string Description
        {
            get
            {
                return myRow["Description"].ToString();
            }
            set
            {
                myRow["Description"] = value;
            }
        }

        /// <summary>
        /// Description2 is backed by the Desc2 column, which is the column
        /// GenerateAuditTrailEventMessage labels with " 2".
        /// </summary>
        public string Description2
        {
            get
            {
                return myRow["Desc2"].ToString();
            }
            set
            {
                myRow["Desc2"] = value;
            }
        }
    }
}
