/*
 * Defines the argument objects passed to handlers of AP refund events. The base class holds the
 * refund entity and the DBSetting, and builds a fresh APRefundRecord over the first master row
 * each time MasterRecord is read, so handlers work on the live data. The before-save and
 * before-delete arguments let a handler set an abort flag and an error message. The column-changed
 * and new-detail arguments add the changed column name or the detail row. The preview arguments
 * carry a document key with print, preview and export switches that start out true.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    [Serializable()]
    public class APRefundEventArgs
    {
        APRefundEntity myRefund;
        DBSetting myDBSetting;

        internal APRefundEventArgs(APRefundEntity refund, DBSetting dbSetting)
        {
            myRefund = refund;
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Requires at least one row in the master table; each read creates a new wrapper, but all
        /// of them point at the same row and the same detail table.
        /// </summary>
        public APRefundRecord MasterRecord
        {
            get { return new APRefundRecord(myDBSetting, myRefund.APRefundTable.Rows[0],
                myRefund.APRefundDTLTable); }
        }
    }

    [Serializable()]
    public class APRefundBeforeSaveEventArgs : APRefundEventArgs
    {
        /// <summary>
        /// Starts false and is only set to true by AbortSave; it is internal, so handlers can raise
        /// it only through AbortSave, while code in this assembly can read it.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty; a handler that aborts can place its reason here.
        /// </summary>
        string myErrorMessage = "";

        internal APRefundBeforeSaveEventArgs(APRefundEntity refund, DBSetting dbSetting)
            : base(refund, dbSetting)
        {
        }

        public void AbortSave()
        {
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    [Serializable()]
    public class APRefundBeforeDeleteEventArgs : APRefundEventArgs
    {
        /// <summary>
        /// Same pattern as the save arguments: AbortDelete only sets the flag, and nothing in this
        /// class clears it.
        /// </summary>
        internal bool myAbort = false;
        string myErrorMessage = "";

        internal APRefundBeforeDeleteEventArgs(APRefundEntity refund, DBSetting dbSetting)
            : base(refund, dbSetting)
        {
        }

        public void AbortDelete()
        {
            myAbort = true;
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }
    }

    [Serializable()]
    public class APRefundMasterColumnChangedEventArgs : APRefundEventArgs
    {
        string myColumnName;

        internal APRefundMasterColumnChangedEventArgs(string columnName, APRefundEntity refund, 
            DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }
    }

    [Serializable()]
    public class APRefundNewDetailEventArgs : APRefundEventArgs
    {
        DataRow myDetailRow;
        /// <summary>
        /// Kept again here because the base field is private, and CurrentDetailRecord needs it to
        /// build the record.
        /// </summary>
        DBSetting myDBSetting;

        internal APRefundNewDetailEventArgs(APRefundEntity refund, DataRow detailRow, 
            DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Each read wraps the same detail row in a new record, so edits made through it change the
        /// row the event was raised for.
        /// </summary>
        public APRefundDetailRecord CurrentDetailRecord
        {
            get
            {
                return new APRefundDetailRecord(myDBSetting, myDetailRow);
            }
        }
    }

    [Serializable()]
    public class APRefundDetailColumnChangedEventArgs : APRefundEventArgs
    {
        string myColumnName;
        DataRow myDetailRow;
        DBSetting myDBSetting;

        internal APRefundDetailColumnChangedEventArgs(string columnName, APRefundEntity refund,
            DataRow detailRow, DBSetting dbSetting)
            : base(refund, dbSetting)
        {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public APRefundDetailRecord CurrentDetailRecord
        {
            get
            {
                return new APRefundDetailRecord(myDBSetting, myDetailRow);
            }
        }
    }

    public class BeforePreviewDocumentEventArgs
    {
        EmailAndFaxInfo myEmailAndFaxInfo;
		long myDocKey;
		/// <summary>
		/// All three switches default to true, so preview, print and export stay allowed unless a
		/// handler turns one off.
		/// </summary>
		bool myAllowPrint = true;
		bool myAllowPreview = true;
		bool myAllowExport = true;

        public BeforePreviewDocumentEventArgs(EmailAndFaxInfo emailAndFaxInfo, long docKey)
        {
            myEmailAndFaxInfo = emailAndFaxInfo;
            myDocKey = docKey;
        }

        public EmailAndFaxInfo EmailAndFaxInfo { get { return myEmailAndFaxInfo; } }
		public long DocKey { get { return myDocKey; } }
		public bool AllowPrint { get { return myAllowPrint; } set { myAllowPrint = value; } }
		public bool AllowPreview { get { return myAllowPreview; } set { myAllowPreview = value; } }
		public bool AllowExport { get { return myAllowExport; } set { myAllowExport = value; } }

    }
}
