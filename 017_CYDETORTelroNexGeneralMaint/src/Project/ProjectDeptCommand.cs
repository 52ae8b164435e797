/*
 * Runs maintenance for projects and departments through one shared code path that differs only by
 * the table, code column and parent-code column chosen in Create. Application methods load a
 * DataSet through the protected virtual data methods, wrap its first row in an entity, and run
 * script hooks before and after each change. Saves and deletes then write an audit-trail entry and
 * an activity-log entry, and pass the affected DataSet to one static asynchronous update object
 * shared by every command instance. Record classes expose row columns as properties, and the
 * event-args classes hand an entity to scripts, with abort and error fields on the Before
 * variants.
 */
using System;
using System.Text;

using CYDETOR.Data;
using System.Data;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ActivityStream;


namespace CYDETOR.TelroNex.GeneralMaint.Project
{
    public class ProjectDeptCommand
    {
        #region Special ProjDept Type Handling
        /// <summary>
        /// Only an SQL server type gets a command object; any other type goes to the DBSetting's
        /// not-supported call. ProjectType.Project selects table Project with ProjNo and
        /// ParentProjNo, and every other value selects Dept with DeptNo and ParentDeptNo. These
        /// names feed every SQL statement and the "Project" comparisons in DeleteProjDept.
        /// </summary>
        public static ProjectDeptCommand Create(ProjectType projectType, DBSetting dbSetting)
        {
            ProjectDeptCommand cmd = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                cmd = new ProjectDeptCommand.ProjectDeptCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            cmd.myDBSetting = dbSetting;
            // The user's LoginUserID from this object is written into the activity-log messages on
            // save and delete.
            cmd.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            if (projectType == ProjectType.Project)
            {
                cmd.myDisplayName = Localizer.GetString(BaseStringId.Code_Project);
                // DeleteProjDept compares this exact string to pick the project or department
                // branch, so both spellings must stay in step.
                cmd.myProjectTableName = "Project";
                cmd.myProjectCode = "ProjNo";
                cmd.myProjectParentCode = "ParentProjNo";

            }
            else
            {
                cmd.myDisplayName = Localizer.GetString(BaseStringId.Code_Department);
                cmd.myProjectTableName = "Dept";
                cmd.myProjectCode = "DeptNo";
                cmd.myProjectParentCode = "ParentDeptNo";
            }
            return cmd;
        }
        #endregion

        protected DBSetting myDBSetting;
        private string myDisplayName;
        private string myProjectTableName;
        private string myProjectCode;
        private string myProjectParentCode;
        /// <summary>
        /// Static, so one instance serves every command and every DBSetting in the process.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Created on first read and reused afterwards; save and delete push their DataSets here
        /// after the database write.
        /// </summary>
        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null) myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string DisplayName { get { return myDisplayName; } }
        public string ProjectTableName { get { return myProjectTableName; } }
        public string ProjectCode { get { return myProjectCode; } }
        public string ProjectParentCode { get { return myProjectParentCode; } }

        /// <summary>
        /// Instances come from Create, which sets the names and DBSetting that the SQL subclass
        /// reads.
        /// </summary>
        internal ProjectDeptCommand() { }

        /// <summary>
        /// The base versions return null or zero or do nothing; the real work is in
        /// ProjectDeptCommandSQL, the only subclass Create builds.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        public virtual DataTable SearchData(string searchKey)
        {
            return null;
        }

        /// <summary>
        /// Returns how many rows already use the given code, so 0 means the code is free. It
        /// applies to departments too, despite the parameter name.
        /// </summary>
        public virtual int GetRepeatCount(string strProjNo)
        {
            return 0;
        }

        #region ProjDept Database Operations

        /// <summary>
        /// Contract used by the application methods: an empty code yields a table with columns but
        /// no rows, and a code yields the rows matching it. Callers always read Tables[0].
        /// </summary>
        protected virtual DataSet LoadData(string projDeptCode)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        protected virtual void DeleteData(string projDeptCode)
        {
        }

        /// <summary>
        /// Table and column names are formatted into the SQL text from the fixed strings set in
        /// Create, while codes and search keys go in as parameters.
        /// </summary>
        public class ProjectDeptCommandSQL : ProjectDeptCommand
        {
            public override DataTable LoadBrowseTable()
            {
                // For a department command this gives "SELECT * FROM Dept ORDER BY DeptNo ASC".
                string sqlText = string.Format("SELECT * FROM {0} ORDER BY {1} ASC", this.ProjectTableName, this.ProjectCode);
                return this.myDBSetting.GetDataTable(sqlText, true);
            }

            /// <summary>
            /// Each of the four ? placeholders receives searchKey. A row matches when its code,
            /// Description, Desc2 or parent code equals the key exactly, with no wildcard matching.
            /// </summary>
            public override DataTable SearchData(string searchKey)
            {
                string code = this.ProjectCode;
                string parentCode = this.ProjectParentCode;
                string sqlText = string.Format("SELECT * FROM {0} WHERE {1}=? OR Description=? OR Desc2=? OR {2}=? ORDER BY {3}",
                    this.ProjectTableName, code, parentCode, code);
                return this.myDBSetting.GetDataTable(sqlText, true, searchKey, searchKey, searchKey, searchKey);
            }

            public override int GetRepeatCount(string strProjNo)
            {
                string sqlText =string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=@code", ProjectTableName,ProjectCode);
                // COUNT(*) on SQL Server comes back as an int, which allows the direct cast of the
                // scalar.
                return (int)myDBSetting.ExecuteScalar(sqlText, new System.Data.SqlClient.SqlParameter("@code", strProjNo));
            }

            #region ProjDept Database Operations

            protected override DataSet LoadData(string projDeptCode)
            {
                DataSet ds = new DataSet();

                string selectAllFieldSql = string.Format("SELECT * FROM {0}", this.ProjectTableName);
                string selectExistingRecordSql = string.Format("SELECT * FROM {0} WHERE {1}=?", this.ProjectTableName, this.ProjectCode);

                // With an empty code only the schema is loaded, so NewProject and NewDepartment
                // can add a row with the right columns. Length is read directly, so callers pass
                // "" rather than null.
                if (projDeptCode.Length == 0)
                    this.myDBSetting.LoadSchema(ds, this.ProjectTableName, selectAllFieldSql);
                else
                    this.myDBSetting.LoadDataSet(ds, this.ProjectTableName, selectExistingRecordSql, true, projDeptCode);

                return ds;
            }

            /// <summary>
            /// A concurrency failure becomes a DataAccessException saying the row was already
            /// deleted. A MissingMasterDataException becomes a StandardApplicationException naming
            /// this display name, the code and the display name of the table that depends on it.
            /// </summary>
            protected override void DeleteData(string projDeptCode)
            {
                try
                {
                    this.myDBSetting.ExecuteNonQuery("DELETE FROM " + this.ProjectTableName + " WHERE " + this.ProjectCode + "=?", projDeptCode);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), ex);
                }
                catch (MissingMasterDataException ex)
                {
                    throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, this.myDisplayName,
                        projDeptCode,
                        Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }

            /// <summary>
            /// Writes the pending changes of the one table named ProjectTableName and converts its
            /// two known failures into messages meant for the user.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable table = ds.Tables[this.ProjectTableName];

                try
                {
                    myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM " + this.ProjectTableName);
                }
                catch (PrimaryKeyException ex)
                {
                    // Entity DataSets hold a single row, so the first row's code is the one that
                    // clashed with an existing key.
                    string code = table.Rows[0][this.ProjectCode].ToString();
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, this.myDisplayName, code), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }

            #endregion
        }
        #endregion

        #region ProjDept Application Operations
        /// <summary>
        /// Order: load the row, run the BeforeDelete script, delete from the database, push the
        /// deletion to DataSetUpdate, log it, then run AfterDelete. A failure before DeleteData
        /// leaves the database untouched.
        /// </summary>
        public void DeleteProjDept(string projDeptCode)
        {
            DataSet ds = LoadData(projDeptCode);
            // No rows means the record is already gone, and this is reported with the same message
            // as a concurrency failure.
            if (ds.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

            ProjectEntity projRow = null;
            DepartmentEntity deptRow = null;

            if (this.ProjectTableName == "Project")
            {
                projRow = new ProjectEntity(this, ds);
                ProjectBeforeDeleteEventArgs args = new ProjectBeforeDeleteEventArgs(projRow);
                // The script can set ErrorMessage, which is thrown as its text, or call
                // AbortDelete, which is thrown with an empty message. Either one stops the delete
                // before any data changes.
                projRow.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(args.ErrorMessage);
                if (args.myAbort) throw new StandardApplicationException("");
            }
            else
            {
                deptRow = new DepartmentEntity(this, ds);
                DepartmentBeforeDeleteEventArgs args = new DepartmentBeforeDeleteEventArgs(deptRow);
                deptRow.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(args.ErrorMessage);
                if (args.myAbort) throw new StandardApplicationException("");
            }

            // The DataSet loaded above still holds the deleted row's values, unchanged, so it can
            // describe the deletion to DataSetUpdate and to the audit trail.
            DeleteData(projDeptCode);
            // To DataSetUpdate
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            if (ProjectTableName == "Project")
            {
                // A DBNull parent code picks the top-level wording; any parent value picks the
                // sub-project wording.
                string s = projRow.ParentProjNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.DeleteTopLevelProjectMaintAuditTrail, projDeptCode) : Localizer.GetString(GeneralMaintStringId.DeleteSubProjectMaintAuditTrail, projDeptCode);
                // The row is unchanged, so GenerateAuditTrailEventMessage lists every field except
                // LastUpdate with its value at load time.
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Delete, s, this.GenerateAuditTrailEventMessage(projRow.Row));
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedProject, myUserAuthentication.LoginUserID, projDeptCode), string.Empty);

                ProjectEventArgs args = new ProjectEventArgs(projRow);
                // AfterDelete runs only after the row is deleted and logged, so an exception here
                // cannot undo the deletion.
                projRow.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
            }
            else
            {
                string s = deptRow.ParentDeptNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.DeleteTopLevelDepartmentMaintAuditTrail, projDeptCode) : Localizer.GetString(GeneralMaintStringId.DeleteSubDepartmentMaintAuditTrail, projDeptCode);
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Delete, s, this.GenerateAuditTrailEventMessage(deptRow.Row));
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedDepartment, myUserAuthentication.LoginUserID, projDeptCode), string.Empty);

                DepartmentEventArgs args = new DepartmentEventArgs(deptRow);
                deptRow.ScriptObject.RunMethod("AfterDelete", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        public ProjectEntity NewProject(ProjectLevel level, string parentCode)
        {
            // Schema only, giving an empty table whose NewRow has the Project columns.
            DataSet ds = LoadData("");

            DataRow row = ds.Tables[0].NewRow();
            // The empty ProjNo must be replaced before saving, because SaveProject rejects an
            // empty code. IsActive starts as "T" and LastUpdate as 0.
            row["ProjNo"] = "";
            row["IsActive"] = "T";
            row["LastUpdate"] = 0;
            // Only a Sub-level project gets a parent code; at other levels the column is left as
            // the new row gives it.
            if (level == ProjectLevel.Sub)
                row["ParentProjNo"] = parentCode;
            // The row is now in the Added state, which SaveProject treats as a new record when it
            // logs.
            ds.Tables[0].Rows.Add(row);

            ProjectEntity ent = new ProjectEntity(this, ds);

            ProjectEventArgs args = new ProjectEventArgs(ent);
            // The OnNewProject script can set further defaults on the new entity before the caller
            // sees it.
            ent.ScriptObject.RunMethod("OnNewProject", new Type[] { args.GetType() }, new object[] { args });

            return ent;
        }

        public ProjectEntity GetProject(string projCode)
        {
            DataSet ds = LoadData(projCode);
            // Null tells the caller the code does not exist, rather than an exception.
            if (ds.Tables[0].Rows.Count == 0)
                return null;

            ProjectEntity ent = new ProjectEntity(this, ds);
            // This writes the loaded LastUpdate plus one (7 becomes 8), which marks the row
            // Modified so a save writes it even if nothing else changes. The constructor has
            // already subscribed to ColumnChanged, so this also runs OnColumnChanged for
            // LastUpdate.
            ent.SetLastUpdate();

            return ent;
        }

        /// <summary>
        /// Order: check the code is not empty, run BeforeSave, save, write the audit trail and
        /// activity log, push a copy to DataSetUpdate, then run AfterSave. The logs are written
        /// only once BeforeSave and the save have let it through.
        /// </summary>
        public void SaveProject(ProjectEntity projCode)
        {
            // ToString on a DBNull code also gives an empty string, so a null code is rejected
            // here as well.
            if (projCode.ProjNo.ToString().Length == 0)
            {
                throw new EmptyProjDeptNoException();
            }
            ProjectBeforeSaveEventArgs args = new ProjectBeforeSaveEventArgs(projCode);
            projCode.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                throw new StandardApplicationException(args.ErrorMessage);
            if (args.myAbort) throw new StandardApplicationException("");

            //Make an local copy of the hanging changes (DataSet)
            DataSet hangingChanges = projCode.myDataSet.Copy();
            //To save data
            SaveData(projCode.myDataSet);
            // Read from the copy, so the row state is still Added or Modified as it was before the
            // database write.
            DataRow savedRow = hangingChanges.Tables[0].Rows[0];
            string s;
            // Modified means an edit; any other state, in practice Added from NewProject, is
            // logged as a new project.
            if (savedRow.RowState == DataRowState.Modified)
            {
                // The Original version is used so that a renamed project is logged under the code
                // it had before the edit.
                s = savedRow["ProjNo", DataRowVersion.Original].ToString();
                string auditTrail = projCode.ParentProjNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.EditTopLevelProjectMaintAuditTrail, s) : Localizer.GetString(GeneralMaintStringId.EditSubProjectMaintAuditTrail, s);
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Edit, auditTrail, this.GenerateAuditTrailEventMessage(savedRow));
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedProject, myUserAuthentication.LoginUserID, s), string.Empty);
            }
            else
            {
                s = (string)projCode.ProjNo.ToString();
                string auditTrail = projCode.ParentProjNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.NewTopLevelProjectMaintAuditTrail, s) : Localizer.GetString(GeneralMaintStringId.NewSubProjectMaintAuditTrail, s);
                // New records get no field detail in the audit trail, unlike edits.
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.New, auditTrail, "");
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedProject, myUserAuthentication.LoginUserID), string.Empty);
            }

            //To DataSetUpdate
            DataSetUpdate.Update(this.myDBSetting, hangingChanges, AsyncDataSetUpdateAction.Update);

            ProjectEventArgs args2 = new ProjectEventArgs(projCode);
            // AfterSave runs last, after the database write, the logs and the DataSetUpdate push.
            projCode.ScriptObject.RunMethod("AfterSave", new Type[] { args2.GetType() }, new object[] { args2 });
        }

        /// <summary>
        /// Mirrors NewProject on the Dept table: empty DeptNo, IsActive "T", LastUpdate 0, and a
        /// parent only at Sub level, then the OnNewDepartment script.
        /// </summary>
        public DepartmentEntity NewDepartment(ProjectLevel level, string parentCode)
        {
            DataSet ds = LoadData("");

            DataRow row = ds.Tables[0].NewRow();
            row["DeptNo"] = "";
            row["IsActive"] = "T";
            row["LastUpdate"] = 0;
            if (level == ProjectLevel.Sub)
                row["ParentDeptNo"] = parentCode;
            ds.Tables[0].Rows.Add(row);

            DepartmentEntity ent = new DepartmentEntity(this, ds);

            DepartmentEventArgs args = new DepartmentEventArgs(ent);
            ent.ScriptObject.RunMethod("OnNewDepartment", new Type[] { args.GetType() }, new object[] { args });

            return ent;
        }

        /// <summary>
        /// Mirrors GetProject: null when no department has this code, otherwise an entity whose
        /// LastUpdate is bumped by one.
        /// </summary>
        public DepartmentEntity GetDepartment(string projCode)
        {
            DataSet ds = LoadData(projCode);
            if (ds.Tables[0].Rows.Count == 0)
                return null;

            DepartmentEntity ent = new DepartmentEntity(this, ds);
            ent.SetLastUpdate();

            return ent;
        }

        /// <summary>
        /// Same order and checks as SaveProject, using DeptNo, ParentDeptNo and the department
        /// audit and activity strings.
        /// </summary>
        public void SaveDepartment(DepartmentEntity deptCode)
        {
            if (deptCode.DeptNo.ToString().Length == 0)
            {
                throw new EmptyProjDeptNoException();
            }
            DepartmentBeforeSaveEventArgs args = new DepartmentBeforeSaveEventArgs(deptCode);
            deptCode.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
            if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                throw new StandardApplicationException(args.ErrorMessage);
            if (args.myAbort) throw new StandardApplicationException("");

            //Make an local copy of the hanging changes (DataSet)
            DataSet hangingChanges = deptCode.myDataSet.Copy();
            //To save data
            SaveData(deptCode.myDataSet);
            // Taken from the copy so that RowState and the Original DeptNo reflect the state
            // before the save.
            DataRow savedRow = hangingChanges.Tables[0].Rows[0];
            string s;
            if (savedRow.RowState == DataRowState.Modified)
            {
                // Logging the original DeptNo records an edited department under its code before
                // the change.
                s = savedRow["DeptNo", DataRowVersion.Original].ToString();
                string auditTrail = deptCode.ParentDeptNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.EditTopLevelDepartmentMaintAuditTrail, s) : Localizer.GetString(GeneralMaintStringId.EditSubDepartmentMaintAuditTrail, s);
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.Edit, auditTrail, this.GenerateAuditTrailEventMessage(savedRow));
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedDepartment, myUserAuthentication.LoginUserID, s), string.Empty);
            }
            else
            {
                s = (string)deptCode.DeptNo.ToString();
                string auditTrail = deptCode.ParentDeptNo == DBNull.Value ? Localizer.GetString(GeneralMaintStringId.NewTopLevelDepartmentMaintAuditTrail, s) : Localizer.GetString(GeneralMaintStringId.NewSubDepartmentMaintAuditTrail, s);
                AuditTrail.Log(this.myDBSetting, "", 0, AuditTrail.EventType.New, auditTrail, "");
                Activity.Log(this.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedDepartment, myUserAuthentication.LoginUserID), string.Empty);
            }

            //To DataSetUpdate
            DataSetUpdate.Update(this.myDBSetting, hangingChanges, AsyncDataSetUpdateAction.Update);

            DepartmentEventArgs args2 = new DepartmentEventArgs(deptCode);
            deptCode.ScriptObject.RunMethod("AfterSave", new Type[] { args2.GetType() }, new object[] { args2 });
        }

        #endregion

        #region Audit Trail

        /// <summary>
        /// Builds one line per column, skipping LastUpdate, with a localized label for the known
        /// columns and the raw column name for any other.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.ColumnName == "LastUpdate")
                    continue;

                string fieldName;
                if (column.ColumnName == "ProjNo")
                    fieldName = Localizer.GetString(GeneralMaintStringId.ProjectNo);
                else if (column.ColumnName == "DeptNo")
                    fieldName = Localizer.GetString(GeneralMaintStringId.DepartmentNo);
                else if (column.ColumnName == "Description")
                    fieldName = Localizer.GetString(GeneralMaintStringId.Description);
                else if (column.ColumnName == "Desc2")
                    fieldName = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                else if (column.ColumnName == "ParentProjNo")
                    fieldName = Localizer.GetString(GeneralMaintStringId.ParentProjectNo);
                else if (column.ColumnName == "ParentDeptNo")
                    fieldName = Localizer.GetString(GeneralMaintStringId.ParentDepartmentNo);
                else if (column.ColumnName == "IsActive")
                    fieldName = Localizer.GetString(GeneralMaintStringId.IsActive);
                else
                    fieldName = column.ColumnName;

                // The callers pass only Modified or Unchanged rows, and both have an Original
                // version to read.
                object oldValue = row[column, DataRowVersion.Original];
                object newValue = row[column]; //default is current
                // IsActive is compared and printed as a boolean rather than as its stored text.
                if (column.ColumnName == "IsActive")
                {
                    if (oldValue != DBNull.Value)
                        oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);
                    if (newValue != DBNull.Value)
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                }
                
                // For an edit only changed fields are listed, such as "Description: Old To New"
                // with the localized word for To. Two DBNull values compare equal and are skipped.
                if (row.RowState == DataRowState.Modified)// Edit
                {
                    if (!oldValue.Equals(newValue))
                        sb.AppendLine(fieldName + ": " + oldValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                }
                else
                {
                    // For any other state every field is listed with its current value, as used
                    // for the delete log.
                    sb.AppendLine(fieldName + ": " + newValue);
                }
            }
            return sb.ToString();
        }
        #endregion
    }


    /// <summary>
    /// IsActive is stored as text and converted in both directions with TextToBoolean and
    /// ToBooleanText. Every setter writes straight to the row, so it raises the table's
    /// ColumnChanged event.
    /// </summary>
    public class ProjectDeptRecord : BaseRecord
    {
        internal ProjectDeptRecord(DataRow row) : base(row) { }

        public object Description { get { return this.myRow["Description"]; } set { this.myRow["Description"] = value; } }
        public object Desc2 { get { return this.myRow["Desc2"]; } set { this.myRow["Desc2"] = value; } }
        public bool IsActive { get { return CYDETOR.Data.Convert.TextToBoolean(this.myRow["IsActive"]); } set { this.myRow["IsActive"] = CYDETOR.Data.Convert.ToBooleanText(value); } }
    }

    /// <summary>
    /// Adds the project code columns. The values are returned as object, so DBNull passes through
    /// unchanged.
    /// </summary>
    public class ProjectRecord : ProjectDeptRecord
    {
        internal ProjectRecord(DataRow row) : base(row) { }

        public object ProjNo { get { return this.myRow["ProjNo"]; } set { this.myRow["ProjNo"] = value; } }
        public object ParentProjNo { get { return this.myRow["ParentProjNo"]; } set { this.myRow["ParentProjNo"] = value; } }
    }

    /// <summary>
    /// Adds the department code columns, with the same DBNull handling as ProjectRecord.
    /// </summary>
    public class DepartmentRecord : ProjectDeptRecord
    {
        internal DepartmentRecord(DataRow row) : base(row) { }

        public object DeptNo { get { return this.myRow["DeptNo"]; } set { this.myRow["DeptNo"] = value; } }
        public object ParentDeptNo { get { return this.myRow["ParentDeptNo"]; } set { this.myRow["ParentDeptNo"] = value; } }
    }

    /// <summary>
    /// Binds the first row of a DataSet to its command and a script object. The DataSet must hold
    /// at least one row, or the base constructor call fails.
    /// </summary>
    public class ProjectEntity : ProjectRecord
    {
        private ProjectDeptCommand myCommand;
        /// <summary>
        /// The command's save reads and writes this DataSet directly.
        /// </summary>
        internal DataSet myDataSet;

        private int myLastUpdate;
        internal ScriptObject myScriptObject;


        public ProjectEntity(ProjectDeptCommand cmd, DataSet ds) : base(ds.Tables[0].Rows[0])
        {
            this.myCommand = cmd;
            this.myDataSet = ds;
            this.myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Project");
            // The LastUpdate value captured here is the base that SetLastUpdate adds one to,
            // whatever the row holds by then.
            this.myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(this.myRow["LastUpdate"]);

            // From now on any column change in the table, from code or from scripts, runs the
            // OnColumnChanged script with that column's name.
            ProjectTable.ColumnChanged += new DataColumnChangeEventHandler(this.ProjectTable_ColumnChanged);
        }

        internal void SetLastUpdate()
        {
            this.myRow["LastUpdate"] = this.myLastUpdate + 1;
        }

        private void ProjectTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            ProjectColumnChangedEventArgs args = new ProjectColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }


        public ProjectDeptCommand Command { get { return this.myCommand; } }
        public DataTable ProjectTable { get { return this.myDataSet.Tables[0]; } }
        public ScriptObject ScriptObject { get { return this.myScriptObject; } }

        public DataRow Row { get { return this.myRow; } }

        /// <summary>
        /// True whenever any row is added, modified or deleted. After GetProject it is already true
        /// because SetLastUpdate changed the row.
        /// </summary>
        public bool IsModified { get { return this.myDataSet.GetChanges() != null; } }
        /// <summary>
        /// Delegates to the owning command, so saving goes through the same checks, hooks and logs
        /// as SaveProject.
        /// </summary>
        public void Save()
        {
            this.myCommand.SaveProject(this);
        }
    }

    /// <summary>
    /// Department counterpart of ProjectEntity. It uses the "Department" script object and the same
    /// LastUpdate and ColumnChanged handling.
    /// </summary>
    public class DepartmentEntity : DepartmentRecord
    {
        private ProjectDeptCommand myCommand;
        internal DataSet myDataSet;

        private int myLastUpdate;
        internal ScriptObject myScriptObject;

        public DepartmentEntity(ProjectDeptCommand cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            this.myCommand = cmd;
            this.myDataSet = ds;
            this.myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Department");

            this.myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(this.myRow["LastUpdate"]);
            // Every column change runs the department OnColumnChanged script with that column's
            // name.
            DepartmentTable.ColumnChanged += new DataColumnChangeEventHandler(this.DepartmentTable_ColumnChanged);
        }

        internal void SetLastUpdate()
        {
            this.myRow["LastUpdate"] = this.myLastUpdate + 1;
        }

        private void DepartmentTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            DepartmentColumnChangedEventArgs args = new DepartmentColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }


        public ProjectDeptCommand Command { get { return this.myCommand; } }
        public DataTable DepartmentTable { get { return this.myDataSet.Tables[0]; } }
        public ScriptObject ScriptObject { get { return this.myScriptObject; } }
        public DataRow Row { get { return this.myRow; } }

        /// <summary>
        /// True whenever the DataSet has any pending change, which includes the LastUpdate bump
        /// made by GetDepartment.
        /// </summary>
        public bool IsModified { get { return this.myDataSet.GetChanges() != null; } }
        public void Save()
        {
            this.myCommand.SaveDepartment(this);
        }
    }

    #region Project Event Args

    /// <summary>
    /// Gives scripts the entity as a ProjectRecord, which limits them to the column properties,
    /// along with the command's DBSetting.
    /// </summary>
    public class ProjectEventArgs
    {
        protected ProjectEntity myEntity;

        internal ProjectEventArgs(ProjectEntity record)
        {
            this.myEntity = record;
        }

        public ProjectRecord MasterRecord { get { return this.myEntity; } }

        public DBSetting DBSetting { get { return this.myEntity.Command.DBSetting; } }
    }

    public class ProjectColumnChangedEventArgs : ProjectEventArgs
    {
        string myColumnName;
        internal ProjectColumnChangedEventArgs(string columnName, ProjectEntity record) : base(record)
        {
            this.myColumnName = columnName;
        }

        public string ChangedColumnName { get { return this.myColumnName; } }
    }

    /// <summary>
    /// Passed to BeforeSave. SaveProject checks ErrorMessage before the abort flag, so a non-empty
    /// message decides the text of the exception.
    /// </summary>
    public class ProjectBeforeSaveEventArgs : ProjectEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";
        internal ProjectBeforeSaveEventArgs(ProjectEntity record) : base(record) { }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        /// <summary>
        /// Makes SaveProject throw a StandardApplicationException with an empty message, so nothing
        /// is written.
        /// </summary>
        public void AbortSave() { this.myAbort = true; }
    }

    /// <summary>
    /// Passed to BeforeDelete and read the same way as the save variant: a message first, then the
    /// abort flag.
    /// </summary>
    public class ProjectBeforeDeleteEventArgs : ProjectEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";
        internal ProjectBeforeDeleteEventArgs(ProjectEntity record) : base(record) { }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        /// <summary>
        /// Makes DeleteProjDept throw before DeleteData, so the row stays in the database.
        /// </summary>
        public void AbortDelete() { this.myAbort = true; }
    }
    #endregion


    #region Department Event Args

    /// <summary>
    /// Department counterpart of ProjectEventArgs, exposing a DepartmentRecord and the command's
    /// DBSetting.
    /// </summary>
    public class DepartmentEventArgs
    {
        protected DepartmentEntity myRecord;

        internal DepartmentEventArgs(DepartmentEntity record)
        {
            this.myRecord = record;
        }

        public DepartmentRecord MasterRecord { get { return this.myRecord; } }

        public DBSetting DBSetting { get { return this.myRecord.Command.DBSetting; } }
    }

    public class DepartmentColumnChangedEventArgs : DepartmentEventArgs
    {
        string myColumnName;
        internal DepartmentColumnChangedEventArgs(string columnName, DepartmentEntity record): base(record)
        {
            this.myColumnName = columnName;
        }

        public string ChangedColumnName { get { return this.myColumnName; } }
    }

    /// <summary>
    /// Passed to the department BeforeSave script; SaveDepartment treats ErrorMessage and the abort
    /// flag as SaveProject does.
    /// </summary>
    public class DepartmentBeforeSaveEventArgs : DepartmentEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";
        internal DepartmentBeforeSaveEventArgs(DepartmentEntity record) : base(record) { }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        public void AbortSave(){ this.myAbort = true; }
    }

    /// <summary>
    /// Passed to the department BeforeDelete script; setting a message or aborting stops
    /// DeleteProjDept before any data changes.
    /// </summary>
    public class DepartmentBeforeDeleteEventArgs : DepartmentEventArgs
    {
        internal bool myAbort = false;
        string myErrorMessage = "";
        internal DepartmentBeforeDeleteEventArgs(DepartmentEntity record) : base(record) { }

        public string ErrorMessage
        {
            get { return this.myErrorMessage; }
            set { this.myErrorMessage = value; }
        }

        public void AbortDelete() { this.myAbort = true; }
    }
    #endregion
}
