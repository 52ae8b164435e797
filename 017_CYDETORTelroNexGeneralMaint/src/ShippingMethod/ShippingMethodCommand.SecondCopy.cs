/*
 * Maintains records of the ShippingMethod table: it creates blank records, loads, saves and
 * deletes them. Create picks a server-specific subclass that supplies the SQL for the virtual
 * data-access methods. The base class wraps those methods in the business flow: key validation,
 * script hooks, audit-trail and activity logging, and a shared asynchronous dataset update.
 * Callers get entities from NewShippingMethod or GetShippingMethod, edit them, and pass them to
 * SaveShippingMethod; DeleteShippingMethod works from a code alone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.ShippingMethod
{
    public class ShippingMethodCommand
    {
        /// <summary>
        /// Implementation for SQL servers. Every statement targets the ShippingMethod table and
        /// passes the code as a positional '?' parameter.
        /// </summary>
        public class ShippingMethodCommandSQL : ShippingMethodCommand
        {
            public override System.Data.DataTable LoadBrowseTable()
            {
                return this.myDBSetting.GetDataTable("SELECT * FROM ShippingMethod", true);
            }

            public override System.Data.DataSet LoadData(string shippingMethod)
            {
                DataSet ds = new DataSet();
                // An empty code means a new record is wanted, so only the schema is loaded;
                // NewShippingMethod then adds a row with the right columns. Otherwise the matching
                // row is loaded, and the table stays empty when no row matches, which callers
                // check with Rows.Count.
                if (shippingMethod.Length == 0)
                {
                    this.myDBSetting.LoadSchema(ds, "ShippingMethod", "SELECT * FROM ShippingMethod");
                }
                else
                {
                    this.myDBSetting.LoadDataSet(ds, "ShippingMethod", "SELECT * FROM ShippingMethod WHERE ShippingMethod=?", true, shippingMethod);
                }

                return ds;
            }

            protected override void Save(System.Data.DataSet ds)
            {
                System.Data.DataTable table = ds.Tables["ShippingMethod"];
                try
                {
                    // A concurrency failure is turned into a DataAccessException whose localized
                    // text tells the user to reload the record; the original exception is kept as
                    // the inner exception.
                    this.myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM ShippingMethod");
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.Record_changed_by_another_one_Reload_this_record_before_save), ex);
                }
            }

            protected override void Delete(string shippingMethod)
            {
                try
                {
                    // A concurrency failure here is reported with the localized "record no longer
                    // exists" message, the same text DeleteShippingMethod uses when the record is
                    // missing.
                    this.myDBSetting.ExecuteNonQuery("DELETE FROM ShippingMethod WHERE ShippingMethod=?", shippingMethod);
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.Record_do_not_exists_any_more_Reload_this_record_before_edit_again), ex);
                }
            }
        }
        /// <summary>
        /// Shared by every command instance; the DataSetUpdate property creates it on first access.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private string myDisplayName;


        /// <summary>
        /// Internal, so instances come from Create. The display name is localized once, here.
        /// </summary>
        internal ShippingMethodCommand()
        {
            this.myDisplayName = Localizer.GetString(CYDETOR.TelroNex.GeneralMaint.BaseStringId.Shipping_Method);
        }

        public static ShippingMethodCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            ShippingMethodCommand cmd = null;
            // Only the SQL server type gets an implementation; for any other type, the setting's
            // not-supported exception method is called.
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                cmd = new ShippingMethodCommand.ShippingMethodCommandSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            cmd.myDBSetting = dbSetting;
            // The authentication object is used only for LoginUserID in the activity-stream
            // messages.
            cmd.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return cmd;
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

        public CYDETOR.Data.DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        /// <summary>
        /// The base versions return null or do nothing; the subclass made by Create overrides all
        /// four.
        /// </summary>
        public virtual System.Data.DataTable LoadBrowseTable()
        {
            return null;
        }

        public virtual System.Data.DataSet LoadData(string shippingMethod)
        {
            return null;
        }

        protected virtual void Save(System.Data.DataSet ds)
        {
        }

        protected virtual void Delete(string shippingMethod)
        {
        }

        public void SaveShippingMethod(ShippingMethodEntity shippingMethod)
        {
            // A blank code is rejected before the script hook runs or the database is touched.
            if (shippingMethod.ShippingMethod.ToString().Length == 0)
            {
                throw new EmptyShippingMethodException();
            }
            shippingMethod.SetLastUpdate();

            string code;
            string auditMessage = "";
            // Only a Modified row counts as an edit. A row added by NewShippingMethod is in the
            // Added state and goes to the add branch.
            bool isEdit = shippingMethod.Row.RowState == DataRowState.Modified;
            if (isEdit)
            {
                // The original version is used so that a record whose code was changed is logged
                // under its old code. For example, a code edited from AIR to SEA is logged as AIR.
                code = shippingMethod.Row["ShippingMethod", DataRowVersion.Original].ToString();


                // The diff is built before Save, while the row still holds both its original and
                // its current values.
                auditMessage = this.GenerateAuditTrailEventMessage(shippingMethod.Row);
            }
            else
            {
                code = shippingMethod.ShippingMethod.ToString();
            }



            ShippingMethodBeforeSaveEventArgs e = new ShippingMethodBeforeSaveEventArgs(shippingMethod);
            // The script can set ErrorMessage or myAbort on the event args to stop the save.
            shippingMethod.ScriptObject.RunMethod("BeforeSave", new System.Type[] { e.GetType() }, new object[] { e });


            // An error message takes precedence over an abort. An abort without a message throws
            // with empty text, which stops the save silently.
            if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
            }


            // A copy is taken before Save, so the asynchronous update receives the dataset as it
            // stood when the save began.
            System.Data.DataSet updateDataSet = shippingMethod.myDataSet.Copy();
            this.Save(shippingMethod.myDataSet);
            if (isEdit)
            {
                // Edits log the field-by-field diff; adds log an empty detail text.
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit,
                    Localizer.GetString(GeneralMaintStringId.EditShippingMethodMaintAuditTrail, code),
                         auditMessage);
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.UpdatedShippingMethod, myUserAuthentication.LoginUserID, code),
                     "");
            }
            else
            {
                CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Add,
                    Localizer.GetString(GeneralMaintStringId.NewShippingMethodMaintAuditTrail, code), "");
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.CreatedShippingMethod, myUserAuthentication.LoginUserID, code), "");
            }
            // Runs only after the database save and both logs have succeeded.
            DataSetUpdate.Update(myDBSetting, updateDataSet, AsyncDataSetUpdateAction.UpdateOrAdd);

            ShippingMethodEventArgs ea = new ShippingMethodEventArgs(shippingMethod);
            // AfterSave runs last and is reached only if nothing earlier threw.
            shippingMethod.ScriptObject.RunMethod("AfterSave", new System.Type[] { ea.GetType() }, new object[] { ea });
        }

        public ShippingMethodEntity NewShippingMethod()
        {
            // An empty code loads only the schema, giving an empty table to add to. The defaults
            // are blank text, LastUpdate 0 and IsActive "T".
            System.Data.DataSet ds = this.LoadData("");
            System.Data.DataRow row = ds.Tables[0].NewRow();
            row["ShippingMethod"] = "";
            row["Description"] = "";
            row["LastUpdate"] = 0;
            row["IsActive"] = "T";
            ds.Tables[0].Rows.Add(row);
            ShippingMethodEntity o = new ShippingMethodEntity(this, ds);

            ShippingMethodEventArgs e = new ShippingMethodEventArgs(o);
            // The script hook may change the defaults before the entity is returned.
            o.ScriptObject.RunMethod("OnNewShippingMethod", new System.Type[] { e.GetType() }, new object[] { e });

            return o;
        }

        public ShippingMethodEntity GetShippingMethod(string shippingMethod)
        {
            System.Data.DataSet ds = this.LoadData(shippingMethod);
            // Returns null for a missing code rather than throwing, unlike DeleteShippingMethod.
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            else
                return new ShippingMethodEntity(this, ds);
        }

        public void DeleteShippingMethod(string shippingMethod)
        {
            System.Data.DataSet ds = this.LoadData(shippingMethod);
            // The record is loaded first, both to confirm it exists and to give the hooks, the
            // audit message and the async update its data.
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new CYDETOR.Data.DataAccessException(Localizer.GetString(BaseStringId.Record_do_not_exists_any_more_Reload_this_record_before_edit_again));
            }

            ShippingMethodEntity o = new ShippingMethodEntity(this, ds);

            ShippingMethodBeforeDeleteEventArgs e = new ShippingMethodBeforeDeleteEventArgs(o);
            o.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { e.GetType() }, new object[] { e });
            if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort)
            {
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
            }


            this.Delete(shippingMethod);
            // The async updater is given the dataset that was loaded before the delete, so it
            // knows which record to remove.
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Remove);

            // The loaded row is not in the Modified state, so the audit detail lists every field's
            // value. For example, it writes "Description: Air" rather than a diff.
            CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete,
                Localizer.GetString(GeneralMaintStringId.DeleteShippingMethodMaintAuditTrail, shippingMethod),
                       this.GenerateAuditTrailEventMessage(o.Row));
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(GeneralMaintStringId.DeletedShippingMethod, myUserAuthentication.LoginUserID, shippingMethod), "");

            ShippingMethodEventArgs ea = new ShippingMethodEventArgs(o);
            o.ScriptObject.RunMethod("AfterDelete", new System.Type[] { ea.GetType() }, new object[] { ea });
        }

        /// <summary>
        /// Builds one line per column except LastUpdate. Modified rows list only the fields that
        /// changed, as "label: old To new"; other rows list "label: value" for every field.
        /// </summary>
        private string GenerateAuditTrailEventMessage(System.Data.DataRow row)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            foreach (System.Data.DataColumn c in row.Table.Columns)
            {
                if (c.ColumnName == "LastUpdate")
                    continue;

                string fieldText;
                // The three known columns get localized labels; any other column uses its raw
                // name.
                if (c.ColumnName == "ShippingMethod")
                    fieldText = Localizer.GetString(GeneralMaintStringId.ShippingMethod);
                else if (c.ColumnName == "Description")
                    fieldText = Localizer.GetString(GeneralMaintStringId.Description);
                else if (c.ColumnName == "IsActive")
                    fieldText = Localizer.GetString(GeneralMaintStringId.IsActive);
                else
                    fieldText = c.ColumnName;

                // Reading the Original version requires the row to have one. Both callers pass a
                // row loaded from the table, never one newly added by NewShippingMethod.
                object originalValue = row[c, DataRowVersion.Original];
                object newValue = row[c];

                // IsActive is stored as text, so both values go through TextToBoolean and compare
                // in the same form; DBNull values are left as they are.
                if (c.ColumnName == "IsActive")
                {
                    if (originalValue != DBNull.Value)
                        originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
                    if (newValue != DBNull.Value)
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                }

                if (row.RowState == System.Data.DataRowState.Modified)
                {
                    // Equals compares boxed values. For example, a Description changed from "Air"
                    // to "Sea" gives the line "Description: Air To Sea", with the localized word
                    // for To.
                    if (!originalValue.Equals(newValue))
                        s.AppendLine(fieldText + ": " + originalValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                }
                else
                {
                    // Rows that are not Modified have no old value to compare, so each field's
                    // current value is written.
                    s.AppendLine(fieldText + ": " + newValue);
                }
            }
            return s.ToString();
        }
    }
}
