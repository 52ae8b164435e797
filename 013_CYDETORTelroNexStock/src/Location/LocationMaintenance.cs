/*
 * Runs the create, load, save and delete workflow for stock locations and leaves the database work
 * to a server-specific subclass chosen in CreateLocationMaint. Each public operation builds or
 * receives a LocationEntity and calls that entity's script object at fixed points: OnNewLocation,
 * BeforeSave/AfterSave and BeforeDelete/AfterDelete. Saves and deletes then perform the subclass's
 * SaveData or DeleteData, pass a dataset to the shared AsyncDataSetUpdate, and write audit trail
 * and activity stream entries. Audit details are built by comparing the row's original and current
 * versions column by column.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Data;
using DataConvert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Location
{
    public class LocationMaintenance
    {
        /// <summary>
        /// Created on first access and shared by every instance; saves and deletes both send their
        /// datasets through it after the database write.
        /// </summary>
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

        private static AsyncDataSetUpdate myDataSetUpdate;
        protected DBSetting myDBSetting;
        protected string myDisplayName;
        UserAuthentication myUserAuthentication;

        public DBSetting DBSetting
        {
            get { return myDBSetting;}
        }

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        

        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        /// <summary>
        /// Internal so callers go through CreateLocationMaint, which sets the database setting and
        /// user authentication that later calls rely on.
        /// </summary>
        internal LocationMaintenance()
        {
            myDisplayName = Localizer.GetString(BaseStringId.Code_Location);
        }

        /// <summary>
        /// Only SQL servers get an implementation; any other server type goes to
        /// ThrowServerTypeNotSupportedException. The fields are set here, after construction,
        /// because the constructor takes no arguments.
        /// </summary>
        public static LocationMaintenance CreateLocationMaint(DBSetting dbSetting)
        {
            LocationMaintenance result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new LocationMaintenanceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            result.myDBSetting = dbSetting;
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return result;
        }

        #region SQL

        /// <summary>
        /// The SQL subclass overrides this and the other virtual data methods; the base versions do
        /// nothing or return null.
        /// </summary>
        protected virtual void SaveData(DataSet ds)
        {
        }


        protected virtual void DeleteData(string location)
        {
        }
        #endregion

        #region Methods

        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        public virtual DataSet LoadData(string location)
        {
            return null;

        }


        #endregion

        #region CRUD
        /// <summary>
        /// The steps run in this order: reject an empty code, bump LastUpdate, log, run BeforeSave,
        /// save, queue the async update, run AfterSave. A DBNull Location also counts as empty,
        /// because its ToString is an empty string.
        /// </summary>
        public void SaveLocation(LocationEntity location)
        {
            if (location.Location.ToString().Length == 0)
            {
                throw new EmptyLocationException();
            }
            // Must come before SaveData so the written row carries the incremented LastUpdate;
            // retries give the same value, as described on SetLastUpdate.
            location.SetLastUpdate();

            string locationID;

            // A modified row is logged as an edit under its original code, so renaming a location
            // from A1 to A2 records A1. Any other state, such as the Added row from NewLocation,
            // is logged as new with no field details.
            if (location.Row.RowState == DataRowState.Modified)
            {
                locationID = location.Row["Location", DataRowVersion.Original].ToString();

                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit,
                    Localizer.GetString(LocationString.EditStockLocationAuditTrail, locationID),
                    GenerateAuditTrailEventMessage(location.Row));

                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(LocationString.UpdatedStockLcoation, myUserAuthentication.LoginUserID, locationID),
                    "");
            }
            else
            {
                locationID = location.Location.ToString();

                AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New,
                    Localizer.GetString(LocationString.NewStockLocationAuditTrail, locationID),
                    "");

                ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(LocationString.CreatedStockLcoation, myUserAuthentication.LoginUserID),
                    "");
            }
            


            LocationBeforeSaveEventArgs e = new LocationBeforeSaveEventArgs(location);
            location.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            // A non-empty message takes precedence; calling AbortSave alone throws with an empty
            // message.
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new StandardApplicationException(e.ErrorMessage);
            if (e.myAbort)
                throw new StandardApplicationException("");

            // The copy is taken before SaveData runs, so the async update receives the rows and
            // row states as they were before the database save, whatever SaveData does to the
            // entity's own dataset.
            DataSet ds = location.myDataSet.Copy();

            SaveData(location.myDataSet);

            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);

            LocationEventArgs ev = new LocationEventArgs(location);
            location.ScriptObject.RunMethod("AfterSave", new Type[] { ev.GetType() }, new object[] { ev });
        }

        /// <summary>
        /// Reloads the row from the database rather than taking a caller's entity, so the
        /// BeforeDelete script and the audit text see the stored values. An unknown code raises
        /// DataAccessException before any script runs.
        /// </summary>
        public void DeleteLocation(string location)
        {
            DataSet ds = LoadData(location);

            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.SystemErrorMsg_RecordNotFound));
            }

            LocationEntity entity = new LocationEntity(this, ds);

            LocationBeforeDeleteEventArgs e = new LocationBeforeDeleteEventArgs(entity);
            entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
            if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                throw new StandardApplicationException(e.ErrorMessage);
            if (e.myAbort)
                throw new StandardApplicationException("");

            // The database delete runs after the script veto and before the async update and
            // logging, so a failure here leaves no log entries.
            DeleteData(location);

            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete,
                    Localizer.GetString(LocationString.DeleteStockLocationAuditTrail, location),
                    GenerateAuditTrailEventMessage(entity.Row));

            ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                    Localizer.GetString(LocationString.DeletedStockLcoation, myUserAuthentication.LoginUserID, location),
                    "");

            LocationEventArgs ev = new LocationEventArgs(entity);
            entity.ScriptObject.RunMethod("AfterDelete", new Type[] { ev.GetType() }, new object[] { ev });
        }

        /// <summary>
        /// In the SQL subclass, LoadData with an empty code returns the table schema with no rows,
        /// so the one added row becomes Rows[0]. The defaults are set before the entity exists, so
        /// they do not fire OnColumnChanged; any fields OnNewLocation fills afterwards do.
        /// </summary>
        public LocationEntity NewLocation()
        {
            DataSet ds = LoadData("");
            DataRow row = ds.Tables[0].NewRow();
            row["Location"] = "";
            row["LastUpdate"] = 0;
            // IsActive is stored in the text form that DataConvert.BooleanToText gives for true.
            row["IsActive"]   = DataConvert.BooleanToText(true);



            ds.Tables[0].Rows.Add(row);

            LocationEntity entity = new LocationEntity(this, ds);
            LocationEventArgs e = new LocationEventArgs(entity);
            entity.ScriptObject.RunMethod("OnNewLocation", new Type[] { e.GetType() }, new object[] { e });
            return entity;
        }

        /// <summary>
        /// Returns null rather than throwing when no row matches, unlike DeleteLocation.
        /// </summary>
        public LocationEntity GetLocation(string location)
        {
            DataSet ds = LoadData(location);

            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return new LocationEntity(this, ds);
            }
        }

        #endregion

        #region Utils
        /// <summary>
        /// Builds one line per column, in table order. LastUpdate and the payment-method and
        /// account columns are always left out; known columns get a localized label and others keep
        /// their raw name.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder result = new StringBuilder();

            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.ColumnName == "LastUpdate" ||
                    column.ColumnName == "CashPaymentMethod" ||
                    column.ColumnName == "DebitCardPaymentMethod" ||
                    column.ColumnName == "VoucherPaymentMethod" ||
                    column.ColumnName == "ChequePaymentMethod" ||
                    column.ColumnName == "PointPaymentMethod" ||
                    column.ColumnName == "RoundingAccNo" ||
                    column.ColumnName == "DepositAccNo" ||
                    column.ColumnName == "ForfeitedAccNo" ||
                    column.ColumnName == "CreditCardChargesAccNo" ||
                    column.ColumnName == "PointPaymentAccNo" ||
                    column.ColumnName == "ServiceChargeAccNo" ||
                    column.ColumnName == "VoucherForfeitedAccNo"
                    )
                    continue;

                string columnName;

                if (column.ColumnName == "Location")
                {
                    columnName = Localizer.GetString(LocationString.Location);
                }
                else if (column.ColumnName == "Description")
                {
                    columnName = Localizer.GetString(LocationString.Description);
                }
                else if (column.ColumnName == "Desc2")
                {
                    columnName = Localizer.GetString(LocationString.Desc2);
                }
                else if (column.ColumnName == "Address1")
                {
                    columnName = Localizer.GetString(LocationString.Address1);
                }
                else if (column.ColumnName == "Address2")
                {
                    columnName = Localizer.GetString(LocationString.Address2);
                }
                else if (column.ColumnName == "Address3")
                {
                    columnName = Localizer.GetString(LocationString.Address3);
                }
                else if (column.ColumnName == "Address4")
                {
                    columnName = Localizer.GetString(LocationString.Address4);
                }
                else if (column.ColumnName == "PostCode")
                {
                    columnName = Localizer.GetString(LocationString.PostCode);
                }
                else if (column.ColumnName == "Phone1")
                {
                    columnName = Localizer.GetString(LocationString.Phone1);
                }
                else if (column.ColumnName == "Phone2")
                {
                    columnName = Localizer.GetString(LocationString.Phone2);
                }
                else if (column.ColumnName == "Fax1")
                {
                    columnName = Localizer.GetString(LocationString.Fax1);
                }
                else if (column.ColumnName == "Fax2")
                {
                    columnName = Localizer.GetString(LocationString.Fax2);
                }
                else if (column.ColumnName == "Contact")
                {
                    columnName = Localizer.GetString(LocationString.ContactPerson);
                }
                else if (column.ColumnName == "Note")
                {
                    columnName = Localizer.GetString(LocationString.Note);
                }
                else if (column.ColumnName == "IsActive")
                {
                    columnName = Localizer.GetString(LocationString.IsActive);
                }
                else if (column.ColumnName == "AreaCode")
                {
                    columnName = Localizer.GetString(LocationString.AreaCode);
                }
                else
                {
                    columnName = column.ColumnName;
                }


                // For a modified row, only columns whose original and current values differ are
                // listed, as label, old value, the localized "To" word and new value. For example,
                // Description changed from Main to Store gives one line with Main before and Store
                // after. An edit that touches only skipped columns gives an empty string.
                if (row.RowState == DataRowState.Modified)
                {
                    
                    // Equals on the boxed values compares by value, so a column that holds the
                    // same value as before, including DBNull in both versions, is not reported.
                    if (!row[column, DataRowVersion.Original].Equals(row[column]))
                    {
                        // Note holds rich text, so both versions are converted to plain text
                        // before logging.
                        if (column.ColumnName == "Note")
                        {
                            result.AppendLine(columnName + ": " +
                                CYDETOR.Misc.Rtf.RichTextToPlainText(row[column, DataRowVersion.Original].ToString()) + " " +
                                Localizer.GetString(LocationString.To) + " " +
                                CYDETOR.Misc.Rtf.RichTextToPlainText(row[column].ToString()));
                        }
                        else
                        {
                            result.AppendLine(columnName + ": " + row[column, DataRowVersion.Original] + " " +
                             Localizer.GetString(LocationString.To) + " " + row[column]);
                        }
                    }
                }
                else
                {
                    // Any row state other than Modified lists every kept column with its current
                    // value; DeleteLocation uses this path for the row it reloaded.
                    if (column.ColumnName == "Note")
                    {
                        result.AppendLine(columnName + ": " + CYDETOR.Misc.Rtf.RichTextToPlainText(row[column].ToString()));
                    }
                    else
                    {
                        result.AppendLine(columnName + ": " + row[column]);
                    }
                }   
            }

            return result.ToString();

        }
        #endregion
    }
}
