/*
 * Loads, saves and deletes accountant records through a database setting, and wraps each save or
 * delete in audit-trail logging, activity-stream logging and user-script hooks. Create picks the
 * SQL subclass by server type and attaches the setting and the login user, so it must be used
 * before any other call. The base class holds the shared save flow: validation, logging, the
 * script veto and an asynchronous dataset update. The nested SQL subclass supplies the queries.
 * One static AsyncDataSetUpdate is shared by every command instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Option
{
    public class AccountantCommand
    {
        /// <summary>
        /// Created on the first read of DataSetUpdate and then reused by all commands.
        /// </summary>
        static AsyncDataSetUpdate myDataSetUpdate;

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
        /// <summary>
        /// Only DBServerType.SQL is accepted; any other server type throws ArgumentException before
        /// anything is stored. The user authentication is looked up for the same setting so that
        /// later log messages can name the login user.
        /// </summary>
        public static AccountantCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            AccountantCommand cmd;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                cmd = new AccountantCommandSQL();
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(OptionStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }
            cmd.myDBSetting = dbSetting;
            cmd.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return cmd;
        }

        internal AccountantCommand()
        {
        }

        /// <summary>
        /// Returns null here; Create always returns the SQL subclass, which overrides this and the
        /// other virtual members below.
        /// </summary>
        public virtual DataTable LoadDataTableAccountant()
        {
            return null;
        }
        public virtual DataSet LoadData(string Accountant)
        {
            DataSet ds = null;
            return ds;
        }
        public virtual void SaveData(DataSet ds)
        {
            //Do Nothing
        }
        /// <summary>
        /// Checks run in this order: accountant ID, user ID, then at least one scheduler rule.
        /// Logging then comes before the BeforeSave script runs, so audit and activity entries are
        /// written even when the script aborts afterwards.
        /// </summary>
        public void SaveAccountant(AccountantEntity Accountant)
        {
            if (Accountant.AccountantID.ToString().Length == 0)
            {
                throw new EmptyAccountantMaintenanceException();
            }
            if (Accountant.UserID.ToString().Length == 0)
            {
                throw new EmptyUserIDMaintenanceException();
            }
            
            if (Accountant.SchedulerTable.Rows.Count == 0)
            {
                throw new EmptySchedulerRuleMaintenanceException();
            }

            //AuditTrail Logging 
            string account = "";
            // A Modified row is logged as an edit under its original ID, so a changed ID is logged
            // by its old value, together with a column diff. Any other state, such as the Added
            // row from NewAccountant, is logged as new with no detail.
            if (Accountant.Row.RowState == DataRowState.Modified)
            {
                account = Accountant.Row["AccountantID", DataRowVersion.Original].ToString();
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(OptionStringId.EditAccountantMaintAuditTrail, account),
                    GenerateAuditTrailEventMessage(Accountant.Row));

                //ActivityStream Logging
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(OptionStringId.UpdatedAccountant, myUserAuthentication.LoginUserID, account), "");
            }
            else
            {
                account = Accountant.AccountantID.ToString();
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(OptionStringId.NewAccountantMaintAuditTrail, account), "");
    
                //ActivityStream Logging
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0, 
                    Localizer.GetString(OptionStringId.CreatedAccountant, myUserAuthentication.LoginUserID, account), "");
            }

            AccountantBeforeSaveEventArgs accountArgs = new AccountantBeforeSaveEventArgs(Accountant);
            // The script may set ErrorMessage or call AbortSave. A non-empty message throws with
            // that text, and an abort alone throws with an empty message. In both cases nothing is
            // written to the database.
            Accountant.ScriptObject.RunMethod("BeforeSave", new System.Type[] { accountArgs.GetType() }, new object[] { accountArgs });

            // Important: User Script Check & Abort
            if (accountArgs.ErrorMessage != null && accountArgs.ErrorMessage.Length > 0)
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(accountArgs.ErrorMessage);
            if (accountArgs.myAbort)
            {
                throw new TelroNex.ContextException.StandardApplicationException("");
            }
            //save Scheduler
            Accountant.StoreSchedulerTableInData();

            // The copy is taken before SaveData runs, so the async update gets the set as it stood
            // before the write.
            DataSet dsCopy = Accountant.myDataSet.Copy();
            SaveData(Accountant.myDataSet);
            DataSetUpdate.Update(myDBSetting, dsCopy, AsyncDataSetUpdateAction.Update);

            AccountantEventArgs accountingArgs = new AccountantEventArgs(Accountant);
            Accountant.ScriptObject.RunMethod("AfterSave", new System.Type[] { accountingArgs.GetType() }, new object[] { accountingArgs });
        }
        public virtual void DeleteAccountant(string Accountant)
        {
            //Do Nothing
        }

        /// <summary>
        /// LoadData with an empty ID yields only the schema, so the table starts with no rows. One
        /// row with a blank ID and user and IsActive true is added in the Added state, which
        /// SaveAccountant later logs as new. The ID and user must be filled in before saving, or
        /// validation throws.
        /// </summary>
        public AccountantEntity NewAccountant()
        {
            DataSet ds = LoadData("");
            DataRow row = ds.Tables[0].NewRow();
            row["AccountantID"] = "";
            row["UserID"] = "";
            row["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
            ds.Tables[0].Rows.Add(row);

            AccountantEntity acc = new AccountantEntity(this, ds);
            AccountantEventArgs accountingRecordArgs = new AccountantEventArgs(acc);
            acc.ScriptObject.RunMethod("OnNewAccountant", new System.Type[] { accountingRecordArgs.GetType() }, new object[] { accountingRecordArgs });

            return acc;
        }
        /// <summary>
        /// Returns null instead of throwing when no row matches; otherwise the entity wraps the
        /// first row.
        /// </summary>
        public AccountantEntity GetAccountant(string Accountant)
        {
            DataSet ds = LoadData(Accountant);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return new AccountantEntity(this, ds);
        }
        /// <summary>
        /// Same lookup, but the entity is built with isLogin false, so its ScriptObject stays null
        /// and no script hooks exist on it.
        /// </summary>
        public AccountantEntity GetAccountantBeforeLogin(string Accountant)
        {
            DataSet ds = LoadData(Accountant);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            return new AccountantEntity(this, ds, false);
        }
        /// <summary>
        /// Builds one line per column and skips the binary SchedulerData column. For a Modified row
        /// only changed columns appear, as "old To new": UserID going from A to B gives "UserID: A
        /// to B" with the localized labels. For any other row state every column is listed with its
        /// current value.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName != "SchedulerData")
                {
                    string colName;
                    if (col.ColumnName == "AccountantID")
                        colName = Localizer.GetString(OptionStringId.AccountantID);
                    else if (col.ColumnName == "UserID")
                        colName = Localizer.GetString(OptionStringId.UserID);
                    else
                        colName = col.ColumnName;

                    if (row.RowState == DataRowState.Modified)
                    {
                        // Equals compares the boxed values, so an unchanged DBNull or an equal
                        // string produces no line.
                        if (!row[col,DataRowVersion.Original].Equals(row[col]))
                            temp.AppendLine(colName + ": " + row[col, DataRowVersion.Original] + " " + Localizer.GetString(OptionStringId.To) + " " + row[col]);
                    }
                    else
                        temp.AppendLine(colName + ": " + row[col]);
                }
            }
            return temp.ToString();
        }

        /// <summary>
        /// Runs the queries against the Accountant table through the setting's helpers.
        /// </summary>
        public class AccountantCommandSQL : AccountantCommand
        {
            public override DataTable LoadDataTableAccountant()
            {
                DataTable tb = myDBSetting.GetDataTable("SELECT * FROM Accountant", true);
                return tb;
            }
            public override DataSet LoadData(string AccountantID)
            {
                DataSet ds = new DataSet();
                // With an empty ID only the schema is loaded, which NewAccountant relies on. The
                // same path makes GetAccountant("") return null.
                if (AccountantID.Length == 0)
                {
                    myDBSetting.LoadSchema(ds, "Accountant", "SELECT * FROM Accountant");
                }
                else
                {
                    myDBSetting.LoadDataSet(ds, "Accountant", "SELECT * FROM Accountant WHERE AccountantID=?", true, AccountantID);
                }
                return ds;
            }
            public override void SaveData(DataSet ds)
            {
                myDBSetting.SimpleSaveDataTable(ds.Tables["Accountant"], "SELECT * FROM Accountant");
            }
            /// <summary>
            /// Loads the row first so it can build an entity, run the BeforeDelete script and log
            /// the deleted values. An unknown ID throws DataAccessException.
            /// </summary>
            public override void DeleteAccountant(string AccountantID)
            {
                DataSet ds = LoadData(AccountantID);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    throw new CYDETOR.Data.DataAccessException(Localizer.GetString(BaseStringId.SystemErrorMsg_RecordNotFound));
                }
                AccountantEntity Accountant = new AccountantEntity(this, ds);

                AccountantBeforeDeleteEventArgs accountingArgs = new AccountantBeforeDeleteEventArgs(Accountant);
                Accountant.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { accountingArgs.GetType() }, new object[] { accountingArgs });
                // Uses the same veto rules as BeforeSave, but they are checked before the DELETE,
                // so an aborted delete leaves both the row and the logs untouched.
                if (accountingArgs.ErrorMessage != null && accountingArgs.ErrorMessage.Length > 0)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(accountingArgs.ErrorMessage);
                if (accountingArgs.myAbort)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
                }

                myDBSetting.ExecuteNonQuery("DELETE FROM Accountant WHERE AccountantID=@AccountantID", new SqlParameter("@AccountantID", AccountantID));
                
                // The loaded row is Unchanged, so the audit message lists every column's value as
                // it was before the delete.
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Void, Localizer.GetString(OptionStringId.DeleteAccountantMaintAuditTrail, AccountantID),
                    GenerateAuditTrailEventMessage(Accountant.Row));

                //ActivityStream Logging
                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(OptionStringId.DeletedAccountant, myUserAuthentication.LoginUserID, AccountantID), "");

                // The async update receives the set loaded before the DELETE, marked with the
                // Delete action.
                DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

                AccountantEventArgs accountingRecordArgs = new AccountantEventArgs(Accountant);
                Accountant.ScriptObject.RunMethod("AfterDelete", new System.Type[] { accountingRecordArgs.GetType() }, new object[] { accountingRecordArgs });
            }
        }
    }
}
