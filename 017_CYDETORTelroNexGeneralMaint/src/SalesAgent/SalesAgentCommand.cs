/*
 * Loads, creates, saves and deletes sales agent records and their commission rows, with script
 * hooks around each change. Create returns the SQL Server subclass, which supplies the queries
 * behind the virtual Load, Save and Delete methods. The public SaveSalesAgent, DeleteSalesAgent,
 * NewSalesAgent and GetSalesAgent methods wrap those calls with input checks, script events, audit
 * trail entries and activity log entries. After a save or delete, the affected data set is also
 * handed to a shared AsyncDataSetUpdate. The audit text lists changed or deleted column values
 * under localized captions.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    public class SalesAgentCommand
    {
        protected DBSetting myDBSetting;
        protected string myDisplayName;
        /// <summary>
        /// Created on first use by DataSetUpdate. Because the field is static, one instance is
        /// shared by every SalesAgentCommand.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        protected UserAuthentication myUserAuthentication;

        internal SalesAgentCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_SalesAgent);
        }

        /// <summary>
        /// Only MSSQL settings get a command; any other server type throws ArgumentException. The
        /// DB setting and user authentication are assigned here rather than in the constructor, so
        /// a command needs to come from Create for both to be set.
        /// </summary>
        public static SalesAgentCommand Create(DBSetting dbSetting)
        {
            SalesAgentCommand command;
            if (dbSetting.ServerType == DBServerType.MSSQL)
                command = new SalesAgentCommandSQL();
            else
                throw new ArgumentException(Localizer.GetString(
                    GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            command.myDBSetting = dbSetting;
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return command;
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
            get { return myDBSetting; }
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        /// <summary>
        /// These base versions return null or do nothing. SalesAgentCommandSQL overrides them with
        /// the actual queries.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        internal virtual DataTable LoadCommissionBrowseTable(string agentCode)
        {
            return null;
        }

        internal virtual DataSet LoadCommissionData(string agent, short withinDay)
        {
            return null;
        }

        internal virtual void SaveCommissionData(DataSet ds)
        {
        }

        internal virtual void DeleteCommissionData(string agent, short withinDay)
        {
        }

        public virtual DataSet LoadData(string agent)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        protected virtual void DeleteData(string agent)
        {
        }

        /// <summary>
        /// Order matters. The audit and activity logs are written only after SaveData succeeds,
        /// so a save the script aborts is not logged.
        /// </summary>
        public void SaveSalesAgent(SalesAgentEntity salesAgent)
        {
            // An empty agent code is rejected before any script runs or data is written. The row
            // is stamped through SetLastUpdate before the BeforeSave script is called.
            if (salesAgent.SalesAgent.ToString().Length == 0)
            {
                throw new EmptySalesAgentException();
            }
            salesAgent.SetLastUpdate();


            SalesAgentBeforeSaveEventArgs e = new SalesAgentBeforeSaveEventArgs(salesAgent);
            // A BeforeSave script can stop the save. A non-empty ErrorMessage throws with that
            // text, and otherwise myAbort throws with an empty message. ErrorMessage is checked
            // first, so it wins when both are set.
            salesAgent.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new StandardApplicationException(e.ErrorMessage);
            if (e.myAbort)
                throw new StandardApplicationException("");

            // The copy is taken before SaveData receives the entity's data set. The row state and
            // original values read below, and the rows passed to DataSetUpdate, therefore reflect
            // the data before the save.
            DataSet ds = salesAgent.myDataSet.Copy();
            SaveData(salesAgent.myDataSet);
            DataRow savedRow = ds.Tables[0].Rows[0];
            string sAgent;

            // A Modified row is an edit and is logged under its Original SalesAgent value, so a
            // renamed agent is recorded under its old code. Any other row state is logged as a new
            // agent with an empty detail message.
            if (savedRow.RowState == DataRowState.Modified)
            {
                sAgent = savedRow["SalesAgent", DataRowVersion.Original].ToString();
                AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Edit,
                    Localizer.GetString(GeneralMaintStringId.EditSalesAgentMaintAuditTrail, sAgent),
                    GenerateAuditTrailEventMessage(savedRow)
                    );
                Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.UpdatedSalesAgent, myUserAuthentication.LoginUserID, sAgent), "");
            }
            else
            {
                sAgent = salesAgent.SalesAgent.ToString();
                AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.New,
                    Localizer.GetString(GeneralMaintStringId.NewSalesAgentMaintAuditTrail, sAgent),
                    ""
                    );
                Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.CreatedSalesAgent, myUserAuthentication.LoginUserID, sAgent), "");
            }

            // The pre-save copy goes to the shared AsyncDataSetUpdate as an update, after both log
            // entries have been written.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);

            SalesAgentEventArgs ee = new SalesAgentEventArgs(salesAgent);
            // AfterSave is reached only when every earlier step succeeded, since each failure
            // above throws.
            salesAgent.ScriptObject.RunMethod("AfterSave", new Type[] { ee.GetType() }, new object[] { ee });
        }

        public void DeleteSalesAgent(string agent)
        {
            // Reloads the agent from the database. If no row comes back, the agent is treated as
            // already deleted and a DataAccessException is thrown.
            DataSet ds = LoadData(agent);
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
            }

            // script
            SalesAgentEntity e = new SalesAgentEntity(this, ds);
            // BeforeDelete follows the same rule as BeforeSave: ErrorMessage throws with its text
            // and myAbort throws with an empty one. Nothing has been deleted at this point.
            SalesAgentBeforeDeleteEventArgs ee = new SalesAgentBeforeDeleteEventArgs(e);
            e.ScriptObject.RunMethod("BeforeDelete", new Type[] { ee.GetType() }, new object[] { ee });
            if (ee.ErrorMessage != null && ee.ErrorMessage.Length > 0)
                throw new StandardApplicationException(ee.ErrorMessage);
            if (ee.myAbort)
                throw new StandardApplicationException("");

            // Deletes the rows first, then passes the still-loaded data set to DataSetUpdate as a
            // delete. The audit entry is built from the entity's row, which still holds the values
            // read before deletion; if that row is not Modified, every column's value is listed.
            DeleteData(agent);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
            AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Delete,
                    Localizer.GetString(GeneralMaintStringId.DeleteSalesAgentMaintAuditTrail, agent),
                    GenerateAuditTrailEventMessage(e.Row));
            Activity.Log(myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.DeletedSalesAgent, myUserAuthentication.LoginUserID, agent), "");

            SalesAgentEventArgs eee = new SalesAgentEventArgs(e);
            e.ScriptObject.RunMethod("AfterDelete", new Type[] { eee.GetType() }, new object[] { eee });
        }

        public SalesAgentEntity NewSalesAgent()
        {
            // With an empty code, LoadData returns only the SalesAgent schema, so the table starts
            // empty. It then gets exactly one new row with defaults: empty code, LastUpdate 0, and
            // IsActive as the text form of true.
            DataSet ds = LoadData("");

            DataRow newRow = ds.Tables[0].NewRow();
            newRow["SalesAgent"] = "";
            newRow["LastUpdate"] = 0;
            newRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
            ds.Tables[0].Rows.Add(newRow);

            SalesAgentEntity salesAgentEntity = new SalesAgentEntity(this, ds);

            SalesAgentEventArgs ee = new SalesAgentEventArgs(salesAgentEntity);
            // OnNewSalesAgent lets a script adjust these defaults before the entity is returned.
            // Nothing is saved here.
            salesAgentEntity.ScriptObject.RunMethod("OnNewSalesAgent", new Type[] { ee.GetType() }, new object[] { ee });

            return salesAgentEntity;
        }

        public SalesAgentEntity GetSalesAgent(string agent)
        {
            DataSet ds = LoadData(agent);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // Returns null when the code does not exist, whereas DeleteSalesAgent throws in
                // that case.
                return null;
            }
            return new SalesAgentEntity(this, ds);
        }

        /// <summary>
        /// Builds one line per column and skips LastUpdate. Known columns get localized captions
        /// and the rest use the raw column name. For a Modified row, only columns whose original
        /// and current values differ are written, as caption, old value, the localized word for To,
        /// then new value. For any other row state, every column is written as caption and value.
        /// IsActive values are converted with TextToBoolean before they are compared and shown.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName == "LastUpdate")
                    continue;

                string caption;
                if (col.ColumnName == "SalesAgent")
                    caption = Localizer.GetString(GeneralMaintStringId.Sales_Agent);
                else if (col.ColumnName == "Description")
                    caption = Localizer.GetString(GeneralMaintStringId.Description);
                else if (col.ColumnName == "Desc2")
                    caption = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                else if (col.ColumnName == "Signature")
                    caption = Localizer.GetString(GeneralMaintStringId.Signature);
                else if (col.ColumnName == "IsActive")
                    caption = Localizer.GetString(GeneralMaintStringId.IsActive);
                else
                    caption = col.ColumnName;

                // DBNull values pass through unchanged, so Equals below is never called on null,
                // and two DBNulls compare equal and add no line.
                object oldValue = row[col, DataRowVersion.Original];
                object newValue = row[col];

                // Signature values are replaced by the localized Image word, so no image data goes
                // into the audit text. A change from one image to another therefore compares equal
                // and is not listed, while adding or removing an image is listed.
                if (col.ColumnName == "Signature")
                {
                    if (oldValue != DBNull.Value)
                        oldValue = Localizer.GetString(GeneralMaintStringId.Image);
                    if (newValue != DBNull.Value)
                        newValue = Localizer.GetString(GeneralMaintStringId.Image);
                }
                else if (col.ColumnName == "IsActive")
                {
                    if (oldValue != DBNull.Value)
                        oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);
                    if (newValue != DBNull.Value)
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                }

                if (row.RowState == DataRowState.Modified)
                {
                    if (!oldValue.Equals(newValue))
                        sb.AppendLine(string.Concat(caption, ": ", oldValue, " ", Localizer.GetString(GeneralMaintStringId.To), " ", newValue));
                }
                else
                {
                    sb.AppendLine(string.Concat(caption, ": ", newValue));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// SQL Server implementation of the data hooks. The '?' placeholders take the arguments
        /// passed after the query text, while LoadCommissionBrowseTable uses a named SqlParameter.
        /// </summary>
        public class SalesAgentCommandSQL : SalesAgentCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM SalesAgent",
                    true);
            }

            internal override DataTable LoadCommissionBrowseTable(string agentCode)
            {
                DataTable browseData = myDBSetting.GetDataTable(
                    "SELECT * FROM Commission WHERE SalesAgent=@SalesAgent ORDER BY SalesAgent, WithinDay",
                    false,
                    new SqlParameter("@SalesAgent", agentCode)
                    );
                // A composite key of SalesAgent and WithinDay is set only when the loaded table
                // has none, so rows can be located by agent and day.
                if (browseData.PrimaryKey.Length == 0)
                {
                    browseData.PrimaryKey = new DataColumn[] {
                        browseData.Columns["SalesAgent"],
                        browseData.Columns["WithinDay"],
                    };
                }
                return browseData;
            }

            public override DataSet LoadData(string agent)
            {
                DataSet ds = new DataSet();
                // An empty code loads only the schema, which NewSalesAgent uses to build a blank
                // row; otherwise the rows matching the code are loaded.
                if (agent.Length == 0)
                {
                    myDBSetting.LoadSchema(ds, "SalesAgent",
                        "SELECT * FROM SalesAgent");
                }
                else
                {
                    myDBSetting.LoadDataSet(ds, "SalesAgent",
                        "SELECT * FROM SalesAgent WHERE SalesAgent=?",
                        true, agent);
                }
                return ds;
            }

            internal override DataSet LoadCommissionData(string agent, short withinDay)
            {
                DataSet ds = new DataSet();
                // Follows the same pattern for Commission: an empty agent loads the schema only,
                // otherwise the rows for that agent and WithinDay are loaded.
                if (agent.Length == 0)
                {
                    myDBSetting.LoadSchema(ds, "Commission",
                        "SELECT * FROM Commission");
                }
                else
                {
                    myDBSetting.LoadDataSet(ds, "Commission",
                        "SELECT * FROM Commission WHERE SalesAgent=? AND WithinDay=?",
                        true, agent, withinDay);
                }
                return ds;
            }

            internal override void SaveCommissionData(DataSet ds)
            {
                DataTable table = ds.Tables["Commission"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(table,
                        "SELECT * FROM Commission");
                }
                catch (PrimaryKeyException ex)
                {
                    // A duplicate key is rethrown with a localized duplicate message. The message
                    // names the within-days caption and the WithinDay of the table's first row,
                    // and the original exception is kept as the inner exception.
                    string id = table.Rows[0]["WithinDay"].ToString();
                    string caption = Localizer.GetString(GeneralMaintStringId.SAgentMaint_WithinDays);
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, caption, id), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    // A concurrency failure is reported as a row that was updated or deleted by
                    // someone else.
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }

            internal override void DeleteCommissionData(string agent, short withinDay)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery
                        ("DELETE FROM Commission WHERE SalesAgent=? AND WithinDay=?",
                        agent, withinDay);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), ex);
                }
                catch (MissingMasterDataException ex)
                {
                    throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, agent, DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }

            protected override void DeleteData(string agent)
            {
                try
                {
                    // The agent's commission rows are deleted before the agent row. If a dependent
                    // table blocks the delete, the MissingMasterDataException becomes a message
                    // with this command's display name, the code and that table's display name.
                    myDBSetting.ExecuteNonQuery
                        ("DELETE FROM Commission WHERE SalesAgent=?",
                        agent);

                    myDBSetting.ExecuteNonQuery
                        ("DELETE FROM SalesAgent WHERE SalesAgent=?", agent);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), ex);
                }
                catch (MissingMasterDataException ex)
                {
                    throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, agent, DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }

            protected override void SaveData(DataSet ds)
            {
                DataTable table = ds.Tables["SalesAgent"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(table,
                        "SELECT * FROM SalesAgent");
                }
                catch (PrimaryKeyException ex)
                {
                    // The duplicate message uses the code from the table's first row and the
                    // localized sales agent display name.
                    string id = table.Rows[0]["SalesAgent"].ToString();
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, id), "", ex);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }
        }
    }
}
