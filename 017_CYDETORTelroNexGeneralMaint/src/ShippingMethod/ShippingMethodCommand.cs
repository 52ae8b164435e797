/*
 * Data layer for shipping-method records: the static Create factory returns the nested SQL
 * subclass, and the public methods wrap its load, save and delete overrides with script hooks,
 * audit-trail and activity logging, and change notification. Records travel as a one-table DataSet
 * wrapped in ShippingMethodEntity. Save and delete both follow the same sequence: a "Before"
 * script hook that can veto the change, the database call, the logs, a push through the static
 * DataSetUpdate notifier that open browse windows subscribe to, and finally an "After" hook. The
 * base virtual members return null or do nothing, so only instances from Create can do real work.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.PlugIn;

using System.Drawing.Printing;
using System.Data.Common;

namespace CYDETOR.TelroNex.GeneralMaint.ShippingMethod
{
    public class ShippingMethodCommand
    {        
        #region Command Factory
        internal ShippingMethodCommand()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_ShippingMethod);
        }

        public static ShippingMethodCommand Create(DBSetting dbSetting)
        {
            ShippingMethodCommand command = null;
            // DBServerType.SQL is the only server type that produces a command; every other type
            // goes to ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new ShippingMethodCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The DB setting and authentication are set here and not in the constructor, so Create
            // is the intended way to get a usable command.
            command.myDBSetting = dbSetting;
            command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return command;
        }
        #endregion

        #region Variables & DataSet Update

        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;
		private string myDisplayName;

        static private AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Created on first access and shared by every command; callers pass their DBSetting to
        /// Add, Update and Remove.
        /// </summary>
        static public AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null) myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        #endregion    

        #region Properties

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        #endregion

        #region Load, Save & Delete

        /// <summary>
        /// ShippingMethodCommandSQL overrides all four of these members.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        public virtual DataSet LoadData(string shippingMethod)
        {
            return null;
        }

        protected virtual void Save(DataSet ds)
        {
        }

        protected virtual void Delete(string shippingMethod)
        {
        }
        #endregion

        #region Non-CYDETOR Event
        /// <summary>
        /// The order is: check the key, stamp LastUpdate, run the BeforeSave script (which may
        /// abort), save, write the audit and activity logs, notify open browse windows, then run
        /// the AfterSave script.
        /// </summary>
        public void SaveShippingMethod(ShippingMethodEntity shippingMethod)
        {
            // Whitespace-only keys are rejected too, e.g. "  " trims to length 0.
            if (shippingMethod.ShippingMethod.ToString().Trim().Length == 0)
                throw new EmptyShippingMethodException();
            
            shippingMethod.SetLastUpdate();

            ShippingMethodBeforeSaveEventArgs eventArgs = new ShippingMethodBeforeSaveEventArgs(shippingMethod);
            shippingMethod.ScriptObject.RunMethod("BeforeSave", new Type[] {eventArgs.GetType()}, new object[] {eventArgs});
            // A non-empty ErrorMessage from the script aborts with that text; setting myAbort
            // without a message aborts with an empty message.
            if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
                throw new StandardApplicationException(eventArgs.ErrorMessage);
            if (eventArgs.myAbort) throw new StandardApplicationException("");

            // The copy keeps the pre-save RowState and Original values, which the branch below and
            // the browse-window merge use to tell a new record from an edit, whatever Save does to
            // the live DataSet.
            DataSet dataSet = shippingMethod.myDataSet.Copy();
            Save(shippingMethod.myDataSet);
            DataRow savedRow = dataSet.Tables[0].Rows[0];
            string keyStr;
            // An edited row is logged under its Original key, with a field-by-field change list;
            // otherwise the record counts as new and is logged under its current key with no
            // detail.
            if (savedRow.RowState == DataRowState.Modified)
            {
                keyStr = savedRow["ShippingMethod", DataRowVersion.Original].ToString();
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditShippingMethodMaintAuditTrail, keyStr), GenerateAuditTrailEventMessage(savedRow));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedShippingMethod, myUserAuthentication.LoginUserID, keyStr), "");
            }
            else
            {
                keyStr = shippingMethod.ShippingMethod.ToString();
                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewShippingMethodMaintAuditTrail, keyStr), "");
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedShippingMethod, myUserAuthentication.LoginUserID, keyStr), "");
            }

            // Open browse windows receive the pre-save copy as an Update action.
            DataSetUpdate.Update(myDBSetting, dataSet, AsyncDataSetUpdateAction.Update);

            ShippingMethodEventArgs eventArgs2 = new ShippingMethodEventArgs(shippingMethod);
            shippingMethod.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
        }

        public ShippingMethodEntity NewShippingMethod()
        {
            // An empty key makes LoadData return only the schema, so the table starts with no
            // rows.
            DataSet dataSet = LoadData("");
            DataRow row = dataSet.Tables[0].NewRow();
            row["ShippingMethod"] = "";
            row["Description"] = "";
            // The defaults are an empty key and description, LastUpdate 0 and IsActive "T"; the
            // OnNewShippingMethod script below may still change them before the entity is
            // returned.
            row["LastUpdate"] = 0;
            row["IsActive"] = "T";
			dataSet.Tables[0].Rows.Add(row);
            ShippingMethodEntity entity = new ShippingMethodEntity(this, dataSet);
            ShippingMethodEventArgs eventArgs = new ShippingMethodEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewShippingMethod", new Type[] {eventArgs.GetType()}, new object[] {eventArgs});

            return entity;
        }

        public ShippingMethodEntity GetShippingMethod(string shippingMethod)
        {
            DataSet dataSet = LoadData(shippingMethod);
            // Returns null instead of throwing when no row matches the key.
            if (dataSet.Tables[0].Rows.Count == 0) return null;
            return new ShippingMethodEntity(this, dataSet);
        }

        public void DeleteShippingMethod(string shippingMethod)
        {
            DataSet dataSet = LoadData(shippingMethod);
            // Reloading first makes deleting a record that no longer exists fail with a localized
            // DataAccessException.
            if (dataSet.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

            ShippingMethodEntity entity = new ShippingMethodEntity(this, dataSet);

            ShippingMethodBeforeDeleteEventArgs eventArgs = new ShippingMethodBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] {eventArgs.GetType()}, new object[] {eventArgs});
            if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
                throw new StandardApplicationException(eventArgs.ErrorMessage);
            if (eventArgs.myAbort) throw new StandardApplicationException("");

            Delete(shippingMethod);
            // The loaded row is Unchanged, so its Original key equals the current one and browse
            // windows find the row to remove.
            DataSetUpdate.Update(myDBSetting, dataSet, AsyncDataSetUpdateAction.Delete);
            // Because the row is Unchanged, the audit message lists every column with its value,
            // not a diff.
            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteShippingMethodMaintAuditTrail, shippingMethod), GenerateAuditTrailEventMessage(entity.Row));
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedShippingMethod, myUserAuthentication.LoginUserID, shippingMethod), "");

            ShippingMethodEventArgs eventArgs2 = new ShippingMethodEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
        }

        /// <summary>
        /// Builds the audit detail text one line per column, skipping LastUpdate; the three known
        /// columns get localized labels and any other column uses its raw name.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName == "LastUpdate") continue;

                string name = "";
                if (col.ColumnName == "ShippingMethod") name = Localizer.GetString(GeneralMaintStringId.ShippingMethod);
                else if (col.ColumnName == "Description") name = Localizer.GetString(GeneralMaintStringId.Description);
                else if (col.ColumnName == "IsActive") name = Localizer.GetString(GeneralMaintStringId.IsActive);
                else name = col.ColumnName;
                // The Original version exists for Modified and Unchanged rows, which are the only
                // states passed in here.
                object originalValue = row[col, DataRowVersion.Original];
                object value = row[col];
                if (col.ColumnName == "IsActive")
                {
                    // IsActive is stored as "T"/"F" text and converted to a boolean, so the audit
                    // shows booleans instead of letters; DBNull is left as is.
                    if (originalValue != DBNull.Value) originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
                    if (value != DBNull.Value) value = CYDETOR.Data.Convert.TextToBoolean(value);
                }
                // For an edit, only changed columns are listed, e.g. "Description: Air to Air
                // Freight" with the localized word for "to"; otherwise each column is listed with
                // its current value.
                if (row.RowState == DataRowState.Modified)
                {
                    if (!originalValue.Equals(value))
                    {
                        sb.AppendLine(name + ": " + originalValue + " " +  Localizer.GetString(GeneralMaintStringId.To) + " " + value);                        
                    }
                }
                else
                {
                    sb.AppendLine(name + ": " + value);
                }
            }
            return sb.ToString();
        }
        #endregion

        #region SQL

        public class ShippingMethodCommandSQL : ShippingMethodCommand
        {
            public override DataTable LoadBrowseTable()
            {
                // The browse list loads the whole table.
                return myDBSetting.GetDataTable("SELECT * FROM ShippingMethod", true);
            }

            public override DataSet LoadData(string shippingMethod)
            {
                DataSet dataSet = new DataSet();
                // An empty key loads the schema only, which NewShippingMethod needs; any other key
                // loads the matching row through a parameter.
                if (shippingMethod.Length == 0)
                {
                    myDBSetting.LoadSchema(dataSet, "ShippingMethod", "SELECT * FROM ShippingMethod");
                }
                else
                {
                    myDBSetting.LoadDataSet(dataSet, "ShippingMethod", "SELECT * FROM ShippingMethod WHERE ShippingMethod=?", true, shippingMethod);
                }

                return dataSet;
            }

            protected override void Save(DataSet ds)
            {
                // Looked up by the table name LoadData gave it.
                DataTable table = ds.Tables["ShippingMethod"];
                try
                {
                    myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM ShippingMethod");
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
                }
            }

            protected override void Delete(string shippingMethod)
            {
                try
                {
                    // The key is passed as a parameter, not joined into the SQL text.
                    myDBSetting.ExecuteNonQuery("DELETE FROM ShippingMethod WHERE ShippingMethod=?", shippingMethod);
                }
                catch (DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted), ex);
                }
            }
        }
        #endregion
    }    
}
