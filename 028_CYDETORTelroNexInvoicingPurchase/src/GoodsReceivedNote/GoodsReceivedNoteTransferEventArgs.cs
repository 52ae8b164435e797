/*
 * Event arguments handed to script handlers when a goods received note's package detail column
 * changes, or when lines are transferred into the note from another document. Each class keeps the
 * note and the raw DataRows it was built with, and its record properties build a new wrapper
 * around them on every read, so nothing is cached. The three full-transfer variants differ only in
 * how much of the source they carry: option 1 keeps the source detail and master rows, option 2
 * only the source master row, and option 3 only the source document type. DBSetting is read
 * through the note's command on every call.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    // Package column-change and transfer script event args of the goods received note (GoodsReceivedNoteProperties.cs holds the others).

    [Serializable]
    public class GoodsReceivedNotePackageDetailColumnChangedEventArgs
    {
        /// <summary>
        /// The note is the one source for DBSetting and MasterRecord, so every property depends on
        /// it being non-null.
        /// </summary>
        private GoodsReceivedNote myDoc;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        /// <summary>
        /// No argument is checked here. A null row or document only shows up when a property that
        /// uses it is read. Being internal, only this assembly's code raises the event with these
        /// args.
        /// </summary>
        internal GoodsReceivedNotePackageDetailColumnChangedEventArgs(string columnName, GoodsReceivedNote doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDoc = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        /// <summary>
        /// This is read again from the note's command on each call, and the two package record
        /// properties below go through it as well.
        /// </summary>
        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            // Each read builds a separate GoodsReceivedNoteRecord over myDoc, so a script that
            // reads it twice holds two distinct wrapper objects.
            get { return new GoodsReceivedNoteRecord(myDoc); }
        }

        public GoodsReceivedNotePackageDetailRecord CurrentPackageDetailRecord
        {
            // Unlike the detail records of the transfer args, the package records are built from
            // the DBSetting and the row alone, not from the note.
            get { return new GoodsReceivedNotePackageDetailRecord(DBSetting, myDetailRow); }
        }

        public GoodsReceivedNotePackageMasterRecord PackageMasterRecord
        {
            get { return new GoodsReceivedNotePackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNotePartialTransferEventArgs
    {
        private GoodsReceivedNote myDoc;
        private DataRow myDetailRow;
        /// <summary>
        /// This names the kind of document the source rows came from, and so which columns
        /// FromDetailRow and FromMasterRow hold.
        /// </summary>
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal GoodsReceivedNotePartialTransferEventArgs(GoodsReceivedNote doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myDoc); }
        }

        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            // Note the argument order (row, then note), which is the reverse of the package
            // records' (DBSetting, row).
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteFullTransferOption1EventArgs
    {
        private GoodsReceivedNote myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromDetailRow;
        private DataRow myFromMasterRow;

        internal GoodsReceivedNoteFullTransferOption1EventArgs(GoodsReceivedNote doc, DataRow detailRow, string fromDocType, DataRow fromDetailRow, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromDetailRow = fromDetailRow;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myDoc); }
        }

        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromDetailRow
        {
            get { return myFromDetailRow; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteFullTransferOption2EventArgs
    {
        /// <summary>
        /// This variant has no source detail row, only the source master row.
        /// </summary>
        private GoodsReceivedNote myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;
        private DataRow myFromMasterRow;

        internal GoodsReceivedNoteFullTransferOption2EventArgs(GoodsReceivedNote doc, DataRow detailRow, string fromDocType, DataRow fromMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
            myFromMasterRow = fromMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myDoc); }
        }

        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }

        public DataRow FromMasterRow
        {
            get { return myFromMasterRow; }
        }
    }

    /// <summary>
    /// The source rows stay raw DataRows: their columns depend on FromDocType.
    /// </summary>
    [Serializable]
    public class GoodsReceivedNoteFullTransferOption3EventArgs
    {
        /// <summary>
        /// This variant carries only the source document type, with no source rows.
        /// </summary>
        private GoodsReceivedNote myDoc;
        private DataRow myDetailRow;
        private string myFromDocType;

        internal GoodsReceivedNoteFullTransferOption3EventArgs(GoodsReceivedNote doc, DataRow detailRow, string fromDocType)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myFromDocType = fromDocType;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.GoodsReceivedNoteCommand.DBSetting; }
        }

        public GoodsReceivedNoteRecord MasterRecord
        {
            get { return new GoodsReceivedNoteRecord(myDoc); }
        }

        public GoodsReceivedNoteDetailRecord CurrentDetailRecord
        {
            get { return new GoodsReceivedNoteDetailRecord(myDetailRow, myDoc); }
        }

        public string FromDocType
        {
            get { return myFromDocType; }
        }
    }
}
