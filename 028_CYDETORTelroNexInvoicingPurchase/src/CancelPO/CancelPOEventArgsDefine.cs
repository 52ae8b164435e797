/*
 * Defines the argument objects passed to handlers of cancel-PO events: detail deletion, column
 * changes, recalculation, subtotal calculation, item packages and their component lines, and
 * partial or full transfer from a source document. Most keep a reference to the CancelPO document
 * plus one or more DataRow objects. They build fresh record wrappers (CancelPORecord,
 * CancelPODetailRecord and the package records) on every property read instead of caching them.
 * DBSetting comes either from the document's CancelPOCommand cast to InvoicingCommonCommand, from
 * its Command property, or from a value passed in. Only CancelPOCalcSubTotalEventArgs.Handled and
 * CancelPOBeforeNewPackageDetailEventArgs.Cancel are writable.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    //Delete Detail Event Args
    [Serializable]
    public class CancelPODetailDeletedEventArgs : CancelPOEventArgs
    {
        /// <summary>
        /// Adds nothing to CancelPOEventArgs; because the constructor is internal, code outside
        /// this assembly can receive these arguments but cannot create them.
        /// </summary>
        internal CancelPODetailDeletedEventArgs(CancelPO doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Carries the name of the changed column, the document, and the detail row the change happened
    /// on.
    /// </summary>
    [Serializable]
    public class CancelPODetailColumnChangedEventArgs
    {
        private CancelPO myCancelPO;
        private string myColumnName;
        private DataRow myDetailRow;

        internal CancelPODetailColumnChangedEventArgs(string columnName, CancelPO doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myCancelPO = doc;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // The cast assumes the document's CancelPOCommand is an InvoicingCommonCommand;
                // any other command type makes this getter throw InvalidCastException.
                return ((InvoicingCommonCommand)myCancelPO.CancelPOCommand).DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                // A new CancelPORecord is built from the stored document on each read, so two
                // reads return two separate wrapper objects.
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                // Goes through the DBSetting property above, so it carries the same cast
                // requirement; the wrapper is built on the row stored at construction.
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }
    }


    /// <summary>
    /// Reuses every member of CancelPONewDetailEventArgs unchanged; only the type name differs.
    /// </summary>
    [Serializable]
    public class CancelPORecalculateDetailEventArgs : CancelPONewDetailEventArgs
    {
        internal CancelPORecalculateDetailEventArgs(CancelPO doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    [Serializable]
    public class CancelPOCalcSubTotalEventArgs : CancelPONewDetailEventArgs
    {
        /// <summary>
        /// Defaults to false; it is the one value a subtotal handler can write back to the code
        /// that raised the event.
        /// </summary>
        private bool myHandled;
        internal CancelPOCalcSubTotalEventArgs(CancelPO doc, DataRow detailRow)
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

    /// <summary>
    /// Pairs the detail row holding an item package with the array of rows for its components. The
    /// DBSetting is passed in directly instead of being read from a document.
    /// </summary>
    [Serializable]
    public class CancelPONewItemPackageEventArgs
    {
        /// <summary>
        /// These fields have no access modifier, so C# makes them private.
        /// </summary>
        DBSetting myDBSetting;
        DataRow myDetailRow;
        DataRow[] myPackageDetailRows;

        internal CancelPONewItemPackageEventArgs(DataRow detailRow, DataRow[] packageDetailRows, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public CancelPOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelPOPackageMasterRecord(myDBSetting, myDetailRow);
            }
        }

        /// <summary>
        /// Wraps the row at the given position, so index must run from 0 to PackageDetailCount - 1.
        /// For example, with 3 package rows the valid indexes are 0, 1 and 2; an index of 3 makes
        /// the array access throw IndexOutOfRangeException.
        /// </summary>
        public CancelPOPackageDetailRecord GetPackageDetailRecord(int index)
        {
            return new CancelPOPackageDetailRecord(myDBSetting, myPackageDetailRows[index]);
        }

        /// <summary>
        /// Reads the length of the array given at construction, so it counts the rows present when
        /// the arguments were built.
        /// </summary>
        public int PackageDetailCount
        {
            get
            {
                return myPackageDetailRows.Length;
            }
        }
    }     

    /// <summary>
    /// Unlike the other package arguments, this keeps a ready CancelPOPackageDetailRecord and
    /// returns that same instance instead of building a new one. It also carries the
    /// ItemPackageMaintainanceDetail passed in with it.
    /// </summary>
    [Serializable]
    public class CancelPOAssignNewItemPackageDetailEventArgs
    {
        DBSetting myDBSetting;
        DataRow myPackageMasterRow;
        CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        CancelPOPackageDetailRecord myPackageDetail;

        internal CancelPOAssignNewItemPackageDetailEventArgs(DataRow packageMasterRow, CancelPOPackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myPackageMasterRow = packageMasterRow;
            myIPDetail = ipDetail;
            myPackageDetail = packageDetail;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public CancelPOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelPOPackageMasterRecord(myDBSetting, myPackageMasterRow);
            }
        }

        public CancelPOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                // Returns the stored instance itself, so anything a handler changes through it
                // acts on the record object the caller passed in.
                return myPackageDetail;
            }
        }

        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get
            {
                return myIPDetail;
            }
        }
    }

    /// <summary>
    /// Lets a handler stop a package detail from being added: Cancel starts false, and any handler
    /// may set it to true.
    /// </summary>
    [Serializable]
    public class CancelPOBeforeNewPackageDetailEventArgs
    {
        private CancelPO myCancelPO;
        private bool myCancel = false;

        internal CancelPOBeforeNewPackageDetailEventArgs(CancelPO doc)
        {
            myCancelPO = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myCancelPO.CancelPOCommand).DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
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

    /// <summary>
    /// Carries the document, a package detail row and its package master row. Both record
    /// properties read DBSetting through the document's command, so they need the
    /// InvoicingCommonCommand cast to succeed.
    /// </summary>
    [Serializable]
    public class CancelPONewPackageDetailEventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CancelPONewPackageDetailEventArgs(CancelPO doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDetailRow = detailRow;
            myCancelPO = doc;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myCancelPO.CancelPOCommand).DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new CancelPOPackageDetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public CancelPOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelPOPackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }
    }

    /// <summary>
    /// Inherits every property of CancelPONewPackageDetailEventArgs and passes the same three
    /// values to its base; only the type name tells it apart.
    /// </summary>
    [Serializable]
    public class CancelPOPackageDetailDeletingEventArgs : CancelPONewPackageDetailEventArgs
    {
        internal CancelPOPackageDetailDeletingEventArgs(CancelPO doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow)
        {
        }
    }

    /// <summary>
    /// Holds no row of its own, only what CancelPOEventArgs keeps for the document.
    /// </summary>
    [Serializable]
    public class CancelPOPackageDetailDeletedEventArgs : CancelPOEventArgs
    {
        internal CancelPOPackageDetailDeletedEventArgs(CancelPO doc)
            : base(doc)
        {
        }
    }


    /// <summary>
    /// Has the same members as CancelPONewPackageDetailEventArgs plus the changed column name. The
    /// record properties wrap the rows given at construction, not rows looked up again later.
    /// </summary>
    [Serializable]
    public class CancelPOPackageDetailColumnChangedEventArgs
    {
        private CancelPO myCancelPO;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal CancelPOPackageDetailColumnChangedEventArgs(string columnName, CancelPO doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myCancelPO = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return ((InvoicingCommonCommand)myCancelPO.CancelPOCommand).DBSetting;
            }
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPOPackageDetailRecord CurrentPackageDetailRecord
        {
            get
            {
                return new CancelPOPackageDetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public CancelPOPackageMasterRecord PackageMasterRecord
        {
            get
            {
                return new CancelPOPackageMasterRecord(this.DBSetting, myPackageMasterRow);
            }
        }
    }

    /// <summary>
    /// Pairs a cancel-PO detail row with a source document's type and its source detail and master
    /// rows. The source rows are exposed as raw DataRow objects, not wrapped records.
    /// </summary>
    [Serializable]
    public class CancelPOPartialTransferEventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CancelPOPartialTransferEventArgs(CancelPO doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myCancelPO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
            myFromDetailRow = fromDetailRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                // Unlike the package and column-change arguments, this reads DBSetting from the
                // document's Command property with no cast, so it does not depend on the command
                // being an InvoicingCommonCommand.
                return myCancelPO.Command.DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        public DataRow FromDetailRow
        {
            get
            {
                return myFromDetailRow;
            }
        }

        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Has the same members as CancelPOPartialTransferEventArgs. The three full-transfer variants
    /// differ only in how much of the source they carry, and this one holds both the source detail
    /// row and the source master row.
    /// </summary>
    [Serializable]
    public class CancelPOFullTransferOption1EventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal CancelPOFullTransferOption1EventArgs(CancelPO doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myCancelPO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
            myFromDetailRow = fromDetailRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelPO.Command.DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        public DataRow FromDetailRow
        {
            get
            {
                return myFromDetailRow;
            }
        }

        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Carries the source master row but no source detail row, so handlers cannot reach source line
    /// values through these arguments.
    /// </summary>
    [Serializable]
    public class CancelPOFullTransferOption2EventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal CancelPOFullTransferOption2EventArgs(CancelPO doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myCancelPO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelPO.Command.DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }

        public DataRow FromMasterRow
        {
            get
            {
                return myFromMasterRow;
            }
        }
    }

    /// <summary>
    /// Carries only the source document type and keeps no source row, so a handler has just the
    /// target detail row and the master record to work with.
    /// </summary>
    [Serializable]
    public class CancelPOFullTransferOption3EventArgs
    {
        private CancelPO myCancelPO;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal CancelPOFullTransferOption3EventArgs(CancelPO doc, DataRow detailRow, string fromDocType)
        {
            myCancelPO = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelPO.Command.DBSetting;
            }
        }

        public CancelPORecord MasterRecord
        {
            get
            {
                return new CancelPORecord(myCancelPO);
            }
        }

        public CancelPODetailRecord CurrentDetailRecord
        {
            get
            {
                return new CancelPODetailRecord(this.DBSetting, myDetailRow);
            }
        }

        public string FromDocType
        {
            get
            {
                return myFromDocType;
            }
        }
    }
}
