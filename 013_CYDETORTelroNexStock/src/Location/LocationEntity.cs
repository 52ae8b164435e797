/*
 * Wraps one stock location row, either loaded or new, in an editable entity that
 * LocationMaintenance creates, saves and deletes. The entity owns the DataSet whose first table's
 * first row backs every LocationRecord property. It routes each column change in that table to the
 * OnColumnChanged method of a "Location" script object. Save hands the entity back to its
 * LocationMaintenance, which calls SetLastUpdate and raises the BeforeSave and AfterSave script
 * hooks with the event argument classes declared here; deletion uses the BeforeDelete variant.
 * Script code cancels a save or delete by setting ErrorMessage or calling the abort method.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using DataConvert=CYDETOR.Data.Convert;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Location;

namespace CYDETOR.TelroNex.Stock.Location
{
    public class LocationEntity : LocationRecord
    {
        /// <summary>
        /// The LocationMaintenance that created this entity; Save and the event arguments'
        /// DBSetting both go through it.
        /// </summary>
        private LocationMaintenance myCommand;
        /// <summary>
        /// Internal so LocationMaintenance can copy and save it directly; its first table must hold
        /// the location row at index 0.
        /// </summary>
        internal DataSet myDataSet;

        /// <summary>
        /// LastUpdate as it was last saved, so SetLastUpdate gives the same value however many
        /// times a failed save is tried again.
        /// </summary>
        private int myLastUpdate;

        internal ScriptObject myScriptObject;

        public DataTable LocationTable
        {
            get { return myDataSet.Tables[0]; }
        }


        public LocationMaintenance Command
        {
            get { return myCommand; }
        }


  
        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        public bool IsModified
        {
            // GetChanges returns null when no row is added, modified or deleted, so any pending
            // edit, including a brand-new row, reports true.
            get { return myDataSet.GetChanges() != null; }
        }


        /// <summary>
        /// The first table of ds must have at least one row: GetLocation checks this and
        /// NewLocation adds one before constructing. A new script object is created for each
        /// entity.
        /// </summary>
        public LocationEntity(LocationMaintenance cmd, DataSet ds)
            : base(ds.Tables[0].Rows[0])
        {
            myCommand = cmd;
            myDataSet = ds;
            myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Location");

            // NewLocation sets LastUpdate to 0 on a new row, so a new entity starts at 0 here.
            myLastUpdate=(int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);

            // From here on, every write to any column of the table, whether through a
            // LocationRecord setter or from script, runs OnColumnChanged.
            this.LocationTable.ColumnChanged += new DataColumnChangeEventHandler(LocationTable_ColumnChanged);
        }

        private void LocationTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            LocationColumnChangedEventArgs ev = new LocationColumnChangedEventArgs(e.Column.ColumnName, this);
            this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { ev.GetType() }, new object[] { ev });
        }

        internal DataRow Row
        {
            get { return myRow; }
        }

        public void Save()
        {
            myCommand.SaveLocation(this);
        }


        /// <summary>
        /// Bumps LastUpdate by one from the saved value rather than from the current one. A row
        /// loaded with LastUpdate 5 has an original version, so each call reads 5 and writes 6,
        /// even if a failed save already wrote 6. A new row has no original version, so it keeps
        /// the constructor's 0 and writes 1 each time.
        /// </summary>
        internal void SetLastUpdate()
        {
            if (myRow.HasVersion(DataRowVersion.Original))
                myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
            myRow["LastUpdate"] = myLastUpdate + 1;
        }
    }


    public class LocationEventArgs
    {
        internal LocationEventArgs(LocationEntity entity)
        {
            myEntity = entity;
        }

        protected LocationEntity myEntity;

        /// <summary>
        /// Exposes the entity only as its record type, so handlers see the column properties but
        /// not Save or the dataset.
        /// </summary>
        public LocationRecord MasterRecord
        {
            get { return myEntity; }
        }

        public DBSetting DBSetting
        {
            get { return myEntity.Command.DBSetting; }
        }

    }


    public class LocationColumnChangedEventArgs : LocationEventArgs
    {
        private string myColumnName;

        internal LocationColumnChangedEventArgs(string columnName, LocationEntity entity)
            : base(entity)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

    }

    public class LocationBeforeSaveEventArgs : LocationEventArgs
    {
        internal LocationBeforeSaveEventArgs(LocationEntity entity)
            : base(entity)
        {
        }

        private string myErrorMessage = "";
        /// <summary>
        /// Internal so SaveLocation can read it after the script returns; a non-empty ErrorMessage
        /// is checked first, then this flag.
        /// </summary>
        internal bool myAbort;

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    public class LocationBeforeDeleteEventArgs : LocationEventArgs
    {
        internal LocationBeforeDeleteEventArgs(LocationEntity entity)
            : base(entity)
        {
        }

        private string myErrorMessage = "";
        /// <summary>
        /// Read by DeleteLocation after BeforeDelete runs, with the same order as for saving:
        /// message first, then this flag.
        /// </summary>
        internal bool myAbort;

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }



    /// <summary>
    /// Thrown by SaveLocation when the Location code is empty; the message is localized when the
    /// exception is built.
    /// </summary>
    [Serializable]
    public class EmptyLocationException : StandardApplicationException
    {
        public EmptyLocationException()
            : base(Localizer.GetString(LocationString.NotAllowedEmptyLocation))
        {
        }

    }


}
