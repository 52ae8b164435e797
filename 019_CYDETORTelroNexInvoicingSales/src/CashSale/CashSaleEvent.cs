/*
 * Defines the argument objects handed to CashSale event handlers. Most of them hold the CashSale
 * and build a new CashSaleRecord on every MasterRecord read, so each read takes a fresh detail-row
 * snapshot. Handlers report back through Cancel or Handled, or through AbortSave and AbortDelete,
 * which set internal flags the raising code in this assembly can read. The base class gets
 * DBSetting from CashSaleCommand. The save and delete subclasses hide it with a setting passed in
 * at construction, so the setting seen depends on the static type a handler uses.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    [Serializable]
    public class CashSaleEventArgs
    {
        private CashSale myCashSale;

        internal CashSaleEventArgs(CashSale doc)
        {
            myCashSale = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                // Comes from the document's CashSaleCommand each time rather than being stored in
                // this object.
                return myCashSale.CashSaleCommand.DBSetting;
            }
        }

        /// <summary>
        /// Each read builds a new CashSaleRecord with its own detail-row snapshot. Keep one
        /// instance while using indexes, and fetch again to see rows added since.
        /// </summary>
        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(myCashSale);
            }
        }
    }

    [Serializable]
    public class CashSaleBeforeSaveEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Hides the base DBSetting: handlers typed as this class get this stored value, and
        /// handlers typed as CashSaleEventArgs get the command's.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts empty, so a handler that aborts without setting a message leaves it empty.
        /// </summary>
        private string myErrorMessage = "";

        /// <summary>
        /// Internal so the raising code can read it. AbortSave only ever sets it to true; nothing
        /// here clears it again.
        /// </summary>
        internal bool myAbort = false;
        internal CashSaleBeforeSaveEventArgs(CashSale doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class CashSaleOnSaveEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Stored at construction and returned by the hiding DBSetting property below.
        /// </summary>
        private DBSetting myDBSetting;

        internal CashSaleOnSaveEventArgs(CashSale doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }

    [Serializable]
    public class CashSaleBeforeEditEventArgs : CashSaleEventArgs
    {
        /// <summary>
        /// Internal so the raising code can read it directly; handlers set it through Cancel.
        /// </summary>
        internal bool myCancel = false;

        internal CashSaleBeforeEditEventArgs(CashSale doc)
            : base(doc)
        {
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    [Serializable]
    public class CashSaleBeforeDeleteEventArgs : CashSaleEventArgs
    {
        private DBSetting myDBSetting;
        private string myErrorMessage = "";

        /// <summary>
        /// Internal flag set by AbortDelete; it starts false and nothing here resets it.
        /// </summary>
        internal bool myAbort = false;

        internal CashSaleBeforeDeleteEventArgs(CashSale doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class CashSaleOnDeleteEventArgs : CashSaleEventArgs
    {
        private DBSetting myDBSetting;

        internal CashSaleOnDeleteEventArgs(CashSale doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }

    [Serializable]
    public class CashSaleMasterColumnChangedEventArgs
    {
        /// <summary>
        /// Holds only the document and the column name; the master record is built per read, as in
        /// the other argument classes.
        /// </summary>
        private CashSale myCashSale;
        private string myColumnName;

        internal CashSaleMasterColumnChangedEventArgs(string columnName, CashSale doc)
        {
            myColumnName = columnName;
            myCashSale = doc;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(myCashSale);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Read through Command, while the other argument classes use CashSaleCommand.
                return myCashSale.Command.DBSetting;
            }
        }
    }

    [Serializable]
    public class CashSaleBeforeNewDetailEventArgs
    {
        private CashSale myCashSale;

        /// <summary>
        /// Private here, unlike the internal flag in CashSaleBeforeEditEventArgs, so it is read
        /// only through Cancel.
        /// </summary>
        private bool myCancel = false;

        internal CashSaleBeforeNewDetailEventArgs(CashSale doc)
        {
            myCashSale = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashSale.CashSaleCommand.DBSetting;
            }
        }

        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(myCashSale);
            }
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    [Serializable]
    public class CashSaleNewDetailEventArgs
    {
        private CashSale myCashSale;
        /// <summary>
        /// The detail row the event concerns; CurrentDetailRecord wraps it anew on each read.
        /// </summary>
        private System.Data.DataRow myDetailRow;

        internal CashSaleNewDetailEventArgs(CashSale doc, System.Data.DataRow detailRow)
        {
            myDetailRow = detailRow;
            myCashSale = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashSale.CashSaleCommand.DBSetting;
            }
        }

        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(myCashSale);
            }
        }

        public CashSaleDetailRecord CurrentDetailRecord
        {
            get
            {
                // A new wrapper each time, but all of them share the same row, so writes from a
                // handler go straight into the document's detail row.
                return new CashSaleDetailRecord(myDetailRow, myCashSale);
            }
        }
    }

    /// <summary>
    /// Carries the same members as CashSaleNewDetailEventArgs for the row given at construction.
    /// </summary>
    [Serializable]
    public class CashSaleDetailDeletingEventArgs : CashSaleNewDetailEventArgs
    {
        internal CashSaleDetailDeletingEventArgs(CashSale doc, System.Data.DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Holds no row: after the delete, only the master record and setting are exposed.
    /// </summary>
    [Serializable]
    public class CashSaleDetailDeletedEventArgs : CashSaleEventArgs
    {
        internal CashSaleDetailDeletedEventArgs(CashSale doc)
            : base(doc)
        {
        }
    }

    [Serializable]
    public class CashSaleDetailColumnChangedEventArgs
    {
        private CashSale myCashSale;
        private string myColumnName;
        private System.Data.DataRow myDetailRow;

        internal CashSaleDetailColumnChangedEventArgs(string columnName, CashSale doc, System.Data.DataRow detailRow)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myCashSale = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashSale.CashSaleCommand.DBSetting;
            }
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CashSaleRecord MasterRecord
        {
            get
            {
                return new CashSaleRecord(myCashSale);
            }
        }

        /// <summary>
        /// Only this argument class hands the CashSale itself to handlers.
        /// </summary>
        public CashSale CashSale
        {
            get
            {
                return myCashSale;
            }
        }

        public CashSaleDetailRecord CurrentDetailRecord
        {
            get
            {
                return new CashSaleDetailRecord(myDetailRow, myCashSale);
            }
        }
    }

    [Serializable]
    public class CashSaleRecalculateDetailEventArgs : CashSaleNewDetailEventArgs
    {
        internal CashSaleRecalculateDetailEventArgs(CashSale doc, System.Data.DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    [Serializable]
    public class CashSaleCalcSubTotalEventArgs : CashSaleNewDetailEventArgs
    {
        /// <summary>
        /// Starts false; a handler sets Handled, and the raising code decides what that changes.
        /// </summary>
        private bool myHandled = false;

        internal CashSaleCalcSubTotalEventArgs(CashSale doc, System.Data.DataRow detailRow)
            : base(doc, detailRow)
        {
        }

        public bool Handled
        {
            get
            {
                return myHandled;
            }
            set
            {
                myHandled = value;
            }
        }
    }

    [Serializable]
    public class CashSaleNewItemPackageEventArgs
    {
        private CashSale myCashSale;
        private System.Data.DataRow myDetailRow;
        /// <summary>
        /// Package rows supplied by the raising code; PackageDetailCount and GetPackageDetailRecord
        /// index this array as given.
        /// </summary>
        private System.Data.DataRow[] myPackageDetailRows;

        internal CashSaleNewItemPackageEventArgs(CashSale doc, System.Data.DataRow detailRow, System.Data.DataRow[] packageDetailRows)
        {
            myCashSale = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashSale.CashSaleCommand.DBSetting;
            }
        }

        public CashSalePackageMasterRecord PackageMasterRecord
        {
            get
            {
                // Wraps the detail row as the package master, using the DBSetting from
                // CashSaleCommand.
                return new CashSalePackageMasterRecord(DBSetting, myDetailRow);
            }
        }

        public CashSalePackageDetailRecord GetPackageDetailRecord(int index)
        {
            // Indexes the stored array with no extra check, so an index at or beyond
            // PackageDetailCount throws IndexOutOfRangeException.
            return new CashSalePackageDetailRecord(DBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount
        {
            get
            {
                return myPackageDetailRows.Length;
            }
        }
    }
}
