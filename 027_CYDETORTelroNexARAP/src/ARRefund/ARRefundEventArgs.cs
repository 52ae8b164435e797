/*
 * Argument objects for refund events: before save, before delete, master and detail column
 * changes, a new detail row, and before previewing a document. Each refund argument keeps the
 * refund entity and database setting. It builds record wrappers on demand over the entity's own
 * rows, so edits a handler makes land in the refund itself. The before-save and before-delete
 * arguments let a handler supply an error message and request an abort, which sets an internal
 * flag that only this assembly can read. The preview argument starts with print, preview and
 * export all allowed.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    [Serializable]
    public class ARRefundEventArgs
    {
        private ARRefundEntity myRefund;
        private CYDETOR.Data.DBSetting myDBSetting;
        internal ARRefundEventArgs(ARRefundEntity refund, CYDETOR.Data.DBSetting dbSetting)
        {
            myRefund = refund;
            myDBSetting = dbSetting;
        }

        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }

        /// <summary>
        /// Builds a new record over the first row of the master table and the detail table each
        /// time it is read. The master table needs at least one row, or Rows[0] throws.
        /// </summary>
        public ARRefundRecord MasterRecord { get { return new ARRefundRecord(myDBSetting, myRefund.ARRefundTable.Rows[0], myRefund.ARRefundDTLTable); } }
    }

    [Serializable]
    public class ARRefundBeforeSaveEventArgs : ARRefundEventArgs
    {
        /// <summary>
        /// Internal, so a handler can set it only through AbortSave and cannot clear it once set.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal ARRefundBeforeSaveEventArgs(ARRefundEntity refund, CYDETOR.Data.DBSetting dbSetting)
            : base(refund, dbSetting)
        {
        }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class ARRefundBeforeDeleteEventArgs : ARRefundEventArgs
    {
        /// <summary>
        /// Internal, so a handler can set it only through AbortDelete and cannot clear it.
        /// </summary>
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal ARRefundBeforeDeleteEventArgs(ARRefundEntity refund, CYDETOR.Data.DBSetting dbSetting)
            : base(refund, dbSetting)
        {
        }

        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortDelete()
        {
            myAbort = true;
        }

    }

    [Serializable]
    public class ARRefundMasterColumnChangedEventArgs : ARRefundEventArgs
    {
        private string myColumnName;

        internal ARRefundMasterColumnChangedEventArgs(string columnName, ARRefundEntity refund, CYDETOR.Data.DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName { get { return myColumnName; } }
    }

    [Serializable]
    public class ARRefundNewDetailEventArgs : ARRefundEventArgs
    {
        private DataRow myDetailRow;
        /// <summary>
        /// Kept here as well so CurrentDetailRecord can build the detail wrapper with the same
        /// setting.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        internal ARRefundNewDetailEventArgs(ARRefundEntity refund, DataRow detailRow, CYDETOR.Data.DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Returns a new wrapper over the same row on each read, and values set through it go
        /// directly into the detail row.
        /// </summary>
        public ARRefundDetailRecord CurrentDetailRecord { get { return new ARRefundDetailRecord(myDBSetting, myDetailRow); } }
    }

    [Serializable]
    public class ARRefundDetailColumnChangedEventArgs : ARRefundEventArgs
    {
        private string myColumnName;
        private DataRow myDetailRow;
        private CYDETOR.Data.DBSetting myDBSetting;

        internal ARRefundDetailColumnChangedEventArgs(string columnName, ARRefundEntity refund, DataRow detailRow, CYDETOR.Data.DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public string ChangedColumnName { get { return myColumnName; } }

        /// <summary>
        /// Wraps the detail row whose column changed, named by ChangedColumnName.
        /// </summary>
        public ARRefundDetailRecord CurrentDetailRecord { get { return new ARRefundDetailRecord(myDBSetting, myDetailRow); } }
    }

    public class BeforePreviewDocumentEventArgs
    {
        CYDETOR.TelroNex.Report.EmailAndFaxInfo myEmailAndFaxInfo;
        long myDocKey;
        /// <summary>
        /// Each permission starts true, so a handler only needs to turn off what it wants to block.
        /// </summary>
        bool myAllowPrint = true;
        bool myAllowPreview = true;
        bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        public CYDETOR.TelroNex.Report.EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }

        public long DocKey { get { return myDocKey; } }

        public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }

        public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }

        public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }

    }
}
