using System.Data;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    /// <summary>
    /// Common base for the save and delete event data; it holds only the package and builds its
    /// views on demand.
    /// </summary>
    public class ItemPackageEventArgs
    {
        private ItemPackageMaintainance myItemPackage;

        internal ItemPackageEventArgs(ItemPackageMaintainance doc)
        {
            this.myItemPackage = doc;
        }

        /// <summary>
        ///   Database Setting
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                // Reads the setting from the package's command on every call, so it follows that
                // command rather than a value captured at construction.
                return this.myItemPackage.ItemPackageMaintainanceCommand.DBSetting;
            }
        }

        /// <summary>
        /// Return the master record instance when the event is triggered
        /// </summary>
        public ItemPackageMasterRecord MasterRecord
        {
            get
            {
                // Each read creates a new ItemPackageMasterRecord around the same package, so
                // separate reads give separate wrapper instances over one underlying package.
                return new ItemPackageMasterRecord(this.myItemPackage);
            }
        }
    }

    public class ItemPackageBeforeSaveEventArgs : ItemPackageEventArgs
    {
        /// <summary>
        /// The setting passed here is the context connection of the save, which may differ from the
        /// one reached through the package's command.
        /// </summary>
        internal ItemPackageBeforeSaveEventArgs(ItemPackageMaintainance doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        /// <summary>
        /// This property hides the inherited DBSetting, so the value seen depends on the static
        /// type: through an ItemPackageEventArgs reference the command's setting is returned
        /// instead.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Database setting of the context connection
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

        /// <summary>
        /// Internal so the raising code can read it after handlers run; once set it is never
        /// cleared by this class, so any one handler's abort stands.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Abort the save action. You must set the ErrorMessage property also
        /// </summary>
        public void AbortSave()
        {
            this.myAbort = true;
        }

        /// <summary>
        /// Starts empty rather than null, so the message can be read even when no handler set it.
        /// </summary>
        private string myErrorMessage = "";
        /// <summary>
        /// The result error message, if the save action is aborted
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.myErrorMessage;
            }

            set
            {
                this.myErrorMessage = value;
            }            
        }
    }

    public class ItemPackageOnSaveEventArgs : ItemPackageEventArgs
    {
        /// <summary>
        /// Same hiding of the base DBSetting as the before-save data; this class has no way to
        /// abort.
        /// </summary>
        internal ItemPackageOnSaveEventArgs(ItemPackageMaintainance doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Database setting of the context connection
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }
    }

    public class ItemPackageBeforeDeleteEventArgs : ItemPackageEventArgs
    {
        /// <summary>
        /// Holds the context connection of the delete, kept apart from the command's setting seen
        /// through the base type.
        /// </summary>
        internal ItemPackageBeforeDeleteEventArgs(ItemPackageMaintainance doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Database setting of the context connection
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

        /// <summary>
        /// Set only through AbortDelete and never reset here, so one aborting handler is enough to
        /// cancel the delete.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Abort the delete action. You must set the ErrorMessage property also
        /// </summary>
        public void AbortDelete()
        {
            this.myAbort = true;
        }

        /// <summary>
        /// Empty by default, so an abort without a message leaves an empty string, not null.
        /// </summary>
        private string myErrorMessage = "";
        /// <summary>
        /// The result error message, if the delete action is aborted
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.myErrorMessage;
            }

            set
            {
                this.myErrorMessage = value;
            }
        }
    }

    public class ItemPackageOnDeleteEventArgs : ItemPackageEventArgs
    {
        /// <summary>
        /// No abort member: handlers on this event can only read the record and the connection.
        /// </summary>
        internal ItemPackageOnDeleteEventArgs(ItemPackageMaintainance doc, CYDETOR.Data.DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Database setting of the context connection
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }
    }

    /// <summary>
    /// Triggered when Master column is changed
    /// </summary>
    public class ItemPackageMasterColumnChangedEventArgs
    {
        private ItemPackageMaintainance myItemPackage;
        private string myColumnName;

        internal ItemPackageMasterColumnChangedEventArgs(string columnName, ItemPackageMaintainance doc)
        {
            this.myItemPackage = doc;
            // The column name is stored as given; it is not checked against the package's columns.
            this.myColumnName = columnName;
        }

        /// <summary>
        ///   Database Setting
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myItemPackage.ItemPackageMaintainanceCommand.DBSetting;
            }
        }

        /// <summary>
        /// The Changed columnname
        /// </summary>
        public string ChangedColumnName
        {
            get
            {
                return this.myColumnName;
            }
        }


        /// <summary>
        /// Return the master record instance when the event is triggered
        /// </summary>
        public ItemPackageMasterRecord MasterRecord
        {
            get
            {
                // A fresh wrapper is made on each read, so read it once per handler if the same
                // instance is wanted.
                return new ItemPackageMasterRecord(this.myItemPackage);
            }
        }
    }

    /// <summary>
    /// Triggered when Detail column is changed
    /// </summary>
    public class ItemPackageDetailColumnChangedEventArgs
    {
        private ItemPackageMaintainance myItemPackage;
        private string myColumnName;
        private DataRow myDetailRow;

        internal ItemPackageDetailColumnChangedEventArgs(string columnName, ItemPackageMaintainance doc, DataRow detailRow)
        {
            this.myItemPackage = doc;
            this.myColumnName = columnName;
            // Keeps the row that changed, which need not be the row that is current in any grid.
            this.myDetailRow = detailRow;
        }

        /// <summary>
        ///   Database Setting
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myItemPackage.ItemPackageMaintainanceCommand.DBSetting;
            }
        }

        /// <summary>
        /// The Changed columnname
        /// </summary>
        public string ChangedColumnName
        {
            get
            {
                return this.myColumnName;
            }
        }

        /// <summary>
        /// Return the master record instance when the event is triggered
        /// </summary>
        public ItemPackageMasterRecord MasterRecord
        {
            get
            {
                return new ItemPackageMasterRecord(this.myItemPackage);
            }
        }

        public ItemPackageDetailRecord CurrentDetailRecord
        {
            get
            {
                // Wraps the stored row on each read; edits through the wrapper reach the same row.
                return new ItemPackageDetailRecord(this.myDetailRow);
            }
        }

    }

    /// <summary>
    /// Triggered when New Detail Row is added
    /// </summary>
    public class ItemPackageNewDetailEventArgs
    {
        private ItemPackageMaintainance myItemPackage;
        private DataRow myDetailRow;

        internal ItemPackageNewDetailEventArgs(ItemPackageMaintainance doc, DataRow detailRow)
        {
            this.myItemPackage = doc;
            // The row is the one just added, handed over before the handlers run.
            this.myDetailRow = detailRow;
        }

        /// <summary>
        ///   Database Setting
        /// </summary>
        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myItemPackage.ItemPackageMaintainanceCommand.DBSetting;
            }
        }

        /// <summary>
        /// Return the master record instance when the event is triggered
        /// </summary>
        public ItemPackageMasterRecord MasterRecord
        {
            get
            {
                return new ItemPackageMasterRecord(this.myItemPackage);
            }
        }

        public ItemPackageDetailRecord CurrentDetailRecord
        {
            get
            {
                return new ItemPackageDetailRecord(this.myDetailRow);
            }
        }
    }

}
