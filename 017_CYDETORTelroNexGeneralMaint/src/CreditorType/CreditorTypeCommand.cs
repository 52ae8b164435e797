/*
 * Loads, creates, saves and deletes creditor type records, and wraps each one in a
 * CreditorTypeEntity whose script object gets hooks around new, save and delete. Create picks the
 * SQL subclass, which holds the database queries, and the base class runs the shared flow. That
 * flow loads a DataSet, builds the entity and runs the script's Before hook. It then writes
 * through SaveData or DeleteData, logs audit and activity entries, passes the DataSet to the
 * shared AsyncDataSetUpdate and runs the After hook. Save and delete stop with an exception when
 * the Before hook sets an error message or aborts.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
    public class CreditorTypeCommand
    {
        protected DBSetting myDBSetting;

        /// <summary>
        /// This one instance is shared by every command and is created lazily by the DataSetUpdate
        /// property. Save and delete both hand it their DataSets after the database write.
        /// </summary>
        static private AsyncDataSetUpdate myDataSetUpdate;

        protected UserAuthentication myUserAuthentication;
        internal CreditorTypeCommand()
        {
        }

        /// <summary>
        /// Only SQL servers get a command; for any other server type, the setting's own
        /// not-supported method is called. The returned command carries the DBSetting and its
        /// UserAuthentication, whose LoginUserID goes into the activity log messages.
        /// </summary>
        public static CreditorTypeCommand Create(DBSetting dbSetting)
        {
            CreditorTypeCommand result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new CreditorTypeCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return result;
        }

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

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// The base versions of these four data methods return null or do nothing, and
        /// CreditorTypeCommandSQL overrides them with the queries. The public methods below rely on
        /// LoadData returning a DataSet whose first table is the creditor type table.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        protected virtual DataSet LoadData(string creditorType)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        protected virtual void DeleteData(string creditorType)
        {
        }

        /// <summary>
        /// LoadData with an empty code loads only the schema, so the table starts empty and the row
        /// added here becomes Rows[0], which CreditorTypeEntity needs. The defaults (empty code,
        /// IsActive "T", LastUpdate 0) are set before the entity subscribes to column changes, so
        /// they do not reach OnColumnChanged. OnNewCreditorType can then fill in further values.
        /// </summary>
        public CreditorTypeEntity NewCreditorType()
        {
            DataSet ds = LoadData("");

            DataRow row = ds.Tables[0].NewRow();
            row["CreditorType"] = "";
            row["IsActive"] = "T";
            row["LastUpdate"] = 0;
            ds.Tables[0].Rows.Add(row);

            CreditorTypeEntity entity = new CreditorTypeEntity(this, ds);

            CreditorTypeEventArgs e = new CreditorTypeEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewCreditorType", new Type[] { e.GetType() }, new object[] { e });

            return entity;
        }

        /// <summary>
        /// Returns null instead of throwing when no row matches. SetLastUpdate runs after the
        /// entity is built, so the row is already Modified when it is returned. For example, a
        /// record loaded with LastUpdate 5 gets 6, and a later save takes the edit branch below.
        /// </summary>
        public CreditorTypeEntity GetCreditorType(string creditorType)
        {
            DataSet ds = LoadData(creditorType);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            CreditorTypeEntity entity = new CreditorTypeEntity(this, ds);
            entity.SetLastUpdate();
            return entity;
        }

        public void SaveCreditorType(CreditorTypeEntity creditorType)
        {
            // A DBNull code also fails here, since DBNull converts to an empty string.
            if (creditorType.CreditorType.ToString().Length == 0)
            {
                throw new EmptyCreditorTypeException();
            }

            CreditorTypeBeforeSaveEventArgs e = new CreditorTypeBeforeSaveEventArgs(creditorType);
            creditorType.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            // Either signal cancels the save before any database write. A non-empty ErrorMessage
            // becomes the exception text, while AbortSave throws with an empty message.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort) { throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(""); }

            // The copy is taken before SaveData, so it keeps the pre-save row state and original
            // values. The Modified check, the old code and the change list below all read from
            // this copy, and it is also what goes to the async update.
            DataSet dataSetBackup = creditorType.myDataSet.Copy();
            SaveData(creditorType.myDataSet);
            DataRow savedRow = dataSetBackup.Tables[0].Rows[0];
            string code = creditorType.CreditorType.ToString();

            if (savedRow.RowState == DataRowState.Modified)
            {
                // An edit is logged under the code as loaded, so renaming LOCAL to OVERSEAS is
                // logged as an edit of LOCAL.
                code = savedRow["CreditorType", DataRowVersion.Original].ToString();

                // Audit and activity entries are written only after SaveData succeeds, so they
                // do not exist when the script cancels the save or the save fails.
                AuditTrail.Log(myDBSetting, "", 0,
                    AuditTrail.EventType.Edit,
                    Localizer.GetString(GeneralMaintStringId.EditCreditorTypeMaintAuditTrail, code),
                    GenerateAuditTrailEventMessage(savedRow));
                Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.UpdatedCreditorType, myUserAuthentication.LoginUserID, creditorType), "");
            }
            else
            {
                // Rows that are not Modified, such as one added by NewCreditorType, get an empty
                // audit detail, because GenerateAuditTrailEventMessage is not called for them.
                AuditTrail.Log(myDBSetting, "", 0,
                AuditTrail.EventType.New,
                Localizer.GetString(GeneralMaintStringId.NewCreditorTypeMaintAuditTrail, code), "");
                Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(GeneralMaintStringId.CreatedCreditorType, myUserAuthentication.LoginUserID, creditorType), "");

            }
            DataSetUpdate.Update(myDBSetting, dataSetBackup, AsyncDataSetUpdateAction.Update);

            CreditorTypeEventArgs e2 = new CreditorTypeEventArgs(creditorType);
            // AfterSave runs only after the write, the logging and the async update have all
            // finished without throwing.
            creditorType.ScriptObject.RunMethod("AfterSave", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        public void DeleteCreditorType(string creditorType)
        {
            // The record is reloaded by code, so the BeforeDelete hook and the audit detail see
            // the stored values and not some edited entity.
            DataSet ds = LoadData(creditorType);

            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
            }

            CreditorTypeEntity entity = new CreditorTypeEntity(this, ds);

            CreditorTypeBeforeDeleteEventArgs e = new CreditorTypeBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
            // This is the same cancellation rule as for save, and it throws before DeleteData
            // touches the database.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort) { throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(""); }

            // The delete runs by code. The reloaded DataSet then goes to the async update with the
            // Delete action, and its row supplies the audit detail.
            DeleteData(creditorType);
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            // Unless the BeforeDelete hook changed the reloaded row, it is not Modified, so the
            // audit detail lists every column except LastUpdate with its value.
            AuditTrail.Log(myDBSetting, "", 0,
                        AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteCreditorTypeMaintAuditTrail, creditorType),
                        GenerateAuditTrailEventMessage(entity.Row)); Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(GeneralMaintStringId.DeletedCreditorType, myUserAuthentication.LoginUserID, creditorType), "");


            CreditorTypeEventArgs e2 = new CreditorTypeEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });
        }
        /// <summary>
        /// Builds the multi-line audit detail for a row, skipping LastUpdate and giving the known
        /// columns localized labels, with Desc2 shown as the Description label plus " 2". For a
        /// Modified row, only changed columns are written, as "label: old To new" with the
        /// localized word for To. Any other row state lists each column as "label: value". The
        /// Original version is read for every row, so the row must have one.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder str = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName == "LastUpdate") { continue; }
                string colName;
                if (col.ColumnName == "CreditorType") colName = Localizer.GetString(GeneralMaintStringId.Creditor_Type);
                else if (col.ColumnName == "Description") colName = Localizer.GetString(GeneralMaintStringId.Description);
                else if (col.ColumnName == "Desc2") colName = Localizer.GetString(GeneralMaintStringId.Description) + " 2";
                else if (col.ColumnName == "IsActive") colName = Localizer.GetString(GeneralMaintStringId.IsActive);
                else colName = col.ColumnName;
                object originalValue = row[col, DataRowVersion.Original];
                object newValue = row[col];

                // IsActive is compared and shown after TextToBoolean conversion rather than as the
                // stored text, and DBNull values are left as they are.
                if (col.ColumnName == "IsActive")
                {
                    if (originalValue != DBNull.Value)
                    {
                        originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
                    }
                    if (newValue != DBNull.Value)
                    {
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                    }
                }

                if (row.RowState == DataRowState.Modified)
                {
                    if (!originalValue.Equals(newValue))
                    {
                        str.AppendLine(colName + ": " + originalValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                    }
                }
                else
                {
                    str.AppendLine(colName + ": " + newValue);
                }
            }
            return str.ToString();
        }

        public class CreditorTypeCommandSQL : CreditorTypeCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return myDBSetting.GetDataTable("SELECT * FROM CreditorType ORDER BY CreditorType", true);
            }

            protected override DataSet LoadData(string creditorType)
            {
                DataSet ds = new DataSet();

                // An empty code means a new record, so only the schema is loaded and the table has
                // columns but no rows. Otherwise the code is bound to the ? parameter, and the
                // result may be empty, which the callers check.
                if (creditorType.Length == 0)   // new record
                {
                    myDBSetting.LoadSchema(ds, "CreditorType", "SELECT * FROM CreditorType");
                }
                else
                {
                    myDBSetting.LoadDataSet(ds, "CreditorType", "SELECT * FROM CreditorType WHERE CreditorType=?",
                        true, creditorType);
                }
                return ds;
            }

            /// <summary>
            /// Database errors come back with localized messages. A primary key clash, as when a
            /// new code already exists, becomes the duplicate creditor type error. A concurrency
            /// failure becomes the updated-or-deleted error and keeps the original as its inner
            /// exception.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable creditorTypeTable = ds.Tables["CreditorType"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(creditorTypeTable, "SELECT * FROM CreditorType");
                }
                catch (PrimaryKeyException)
                {
                    throw new PrimaryKeyException(Localizer.GetString(GeneralMaintStringId.ErrorDuplicateCreditorType));
                }
                catch (DBConcurrencyException e)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), e);
                }
            }

            protected override void DeleteData(string creditorType)
            {
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM CreditorType WHERE CreditorType=?", creditorType);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
                }
                catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException ex)
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(
                        Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionCreditorTypeFails,
                        creditorType, Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                }
            }
        }
    }
}
