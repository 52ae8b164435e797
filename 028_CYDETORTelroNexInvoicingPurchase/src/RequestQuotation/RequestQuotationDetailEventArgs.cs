/*
 * Argument objects handed to handlers of a request quotation's detail-line and package-line
 * events. Most keep the document and one or two DataRows, and build a new record wrapper over them
 * on every property read, so edits made through a wrapper land in the row itself. DBSetting is
 * normally read through the document's command on each access; the two item-package argument
 * classes instead copy it once in their constructors. The Deleting and CalcSubTotal classes reuse
 * their bases' members, while the two Deleted classes carry only the document. Handlers report
 * back through two flags: Handled on CalcSubTotal and Cancel on BeforeNewPackageDetail.
 */
using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    // Detail and package script event args of the request quotation (PUR_RQ.cs holds the document ones).

    [Serializable]
    public class RequestQuotationNewDetailEventArgs
    {
        private RequestQuotation myDoc;
        private DataRow myDetailRow;

        /// <summary>
        /// Internal, so only this assembly raises these arguments.
        /// </summary>
        internal RequestQuotationNewDetailEventArgs(RequestQuotation doc, DataRow detailRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting
        {
            // Read through the document on each access rather than stored.
            get { return myDoc.RequestQuotationCommand.DBSetting; }
        }

        public RequestQuotationRecord MasterRecord
        {
            // A new wrapper on each read, so two reads never give the same object.
            get { return new RequestQuotationRecord(myDoc); }
        }

        /// <summary>
        /// A new wrapper over the event's row on each read; writes go into that row.
        /// </summary>
        public RequestQuotationDetailRecord CurrentDetailRecord
        {
            get { return new RequestQuotationDetailRecord(DBSetting, myDetailRow); }
        }
    }

    [Serializable]
    public class RequestQuotationDetailDeletingEventArgs : RequestQuotationNewDetailEventArgs
    {
        /// <summary>
        /// Adds nothing to its base: the same document, row and record properties.
        /// </summary>
        internal RequestQuotationDetailDeletingEventArgs(RequestQuotation doc, DataRow detailRow) : base(doc, detailRow) { }
    }

    [Serializable]
    public class RequestQuotationDetailDeletedEventArgs : RequestQuotationEventArgs
    {
        /// <summary>
        /// Only the document is kept, so a handler cannot reach the removed line through these
        /// arguments.
        /// </summary>
        internal RequestQuotationDetailDeletedEventArgs(RequestQuotation doc) : base(doc) { }
    }

    [Serializable]
    public class RequestQuotationDetailColumnChangedEventArgs
    {
        private RequestQuotation myDoc;
        private string myColumnName;
        private DataRow myDetailRow;

        /// <summary>
        /// The column name comes first here, unlike NewDetail's (doc, row) order.
        /// </summary>
        internal RequestQuotationDetailColumnChangedEventArgs(string columnName, RequestQuotation doc, DataRow detailRow)
        {
            myColumnName = columnName;
            myDoc = doc;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get { return myColumnName; }
        }

        public DBSetting DBSetting
        {
            get { return myDoc.RequestQuotationCommand.DBSetting; }
        }

        public RequestQuotationRecord MasterRecord
        {
            get { return new RequestQuotationRecord(myDoc); }
        }

        public RequestQuotationDetailRecord CurrentDetailRecord
        {
            get { return new RequestQuotationDetailRecord(DBSetting, myDetailRow); }
        }
    }

    [Serializable]
    public class RequestQuotationCalcSubTotalEventArgs : RequestQuotationNewDetailEventArgs
    {
        /// <summary>
        /// Starts false, so the default calculation runs unless a handler sets it.
        /// </summary>
        private bool myHandled;

        internal RequestQuotationCalcSubTotalEventArgs(RequestQuotation doc, DataRow detailRow) : base(doc, detailRow) { }

        /// <summary>
        /// A handler that worked out the subtotal itself sets this, so the default calculation is skipped.
        /// </summary>
        public bool Handled
        {
            get { return myHandled; }
            set { myHandled = value; }
        }
    }

    [Serializable]
    public class RequestQuotationNewItemPackageEventArgs
    {
        private DBSetting myDBSetting;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;

        /// <summary>
        /// The detail row is the line holding the package; the package rows are its components.
        /// </summary>
        internal RequestQuotationNewItemPackageEventArgs(RequestQuotation doc, DataRow detailRow, DataRow[] packageDetailRows)
        {
            // Only the DBSetting is kept from the document, so these arguments offer no
            // MasterRecord.
            myDBSetting = doc.RequestQuotationCommand.DBSetting;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public RequestQuotationPackageMasterRecord PackageMasterRecord
        {
            // The package master record wraps the detail row, the line holding the package.
            get { return new RequestQuotationPackageMasterRecord(myDBSetting, myDetailRow); }
        }

        public RequestQuotationPackageDetailRecord GetPackageDetailRecord(int index)
        {
            // The index must be in 0 to PackageDetailCount - 1; any other value makes the array
            // access throw IndexOutOfRangeException.
            return new RequestQuotationPackageDetailRecord(myDBSetting, myPackageDetailRows[index]);
        }

        public int PackageDetailCount
        {
            // The length of the array given at construction.
            get { return myPackageDetailRows.Length; }
        }
    }

    [Serializable]
    public class RequestQuotationAssignNewItemPackageDetailEventArgs
    {
        private DBSetting myDBSetting;
        private DataRow myPackageMasterRow;
        private CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail myIPDetail;
        private RequestQuotationPackageDetailRecord myPackageDetail;

        internal RequestQuotationAssignNewItemPackageDetailEventArgs(RequestQuotation doc, DataRow packageMasterRow, RequestQuotationPackageDetailRecord packageDetail, CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail ipDetail)
        {
            // DBSetting is copied once here, as in the new item package arguments.
            myDBSetting = doc.RequestQuotationCommand.DBSetting;
            myPackageMasterRow = packageMasterRow;
            // The record is passed in rather than built, so a handler's writes go into the
            // caller's record.
            myPackageDetail = packageDetail;
            myIPDetail = ipDetail;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public RequestQuotationPackageMasterRecord PackageMasterRecord
        {
            get { return new RequestQuotationPackageMasterRecord(myDBSetting, myPackageMasterRow); }
        }

        /// <summary>
        /// The same instance on each read, the record being filled.
        /// </summary>
        public RequestQuotationPackageDetailRecord CurrentPackageDetailRecord
        {
            // Unlike the other CurrentPackageDetailRecord properties, this one returns the stored
            // instance instead of a new wrapper.
            get { return myPackageDetail; }
        }

        public CYDETOR.TelroNex.Stock.ItemPackage.ItemPackageMaintainanceDetail PackageMaintenanceDetail
        {
            get { return myIPDetail; }
        }
    }

    [Serializable]
    public class RequestQuotationBeforeNewPackageDetailEventArgs
    {
        private RequestQuotation myDoc;
        /// <summary>
        /// Starts false; the line is added unless a handler sets it.
        /// </summary>
        private bool myCancel = false;

        internal RequestQuotationBeforeNewPackageDetailEventArgs(RequestQuotation doc)
        {
            myDoc = doc;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.RequestQuotationCommand.DBSetting; }
        }

        public RequestQuotationRecord MasterRecord
        {
            get { return new RequestQuotationRecord(myDoc); }
        }

        /// <summary>
        /// Setting it stops the new line from being added.
        /// </summary>
        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class RequestQuotationNewPackageDetailEventArgs
    {
        private RequestQuotation myDoc;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        internal RequestQuotationNewPackageDetailEventArgs(RequestQuotation doc, DataRow detailRow, DataRow packageMasterRow)
        {
            myDoc = doc;
            myDetailRow = detailRow;
            myPackageMasterRow = packageMasterRow;
        }

        public DBSetting DBSetting
        {
            get { return myDoc.RequestQuotationCommand.DBSetting; }
        }

        public RequestQuotationRecord MasterRecord
        {
            get { return new RequestQuotationRecord(myDoc); }
        }

        public RequestQuotationPackageDetailRecord CurrentPackageDetailRecord
        {
            // This record wraps the package line, while PackageMasterRecord wraps the separate
            // master row.
            get { return new RequestQuotationPackageDetailRecord(DBSetting, myDetailRow); }
        }

        public RequestQuotationPackageMasterRecord PackageMasterRecord
        {
            get { return new RequestQuotationPackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }

    [Serializable]
    public class RequestQuotationPackageDetailDeletingEventArgs : RequestQuotationNewPackageDetailEventArgs
    {
        /// <summary>
        /// Adds nothing to its base: the same document, package line and master row.
        /// </summary>
        internal RequestQuotationPackageDetailDeletingEventArgs(RequestQuotation doc, DataRow detailRow, DataRow packageMasterRow)
            : base(doc, detailRow, packageMasterRow) { }
    }

    [Serializable]
    public class RequestQuotationPackageDetailDeletedEventArgs : RequestQuotationEventArgs
    {
        /// <summary>
        /// Like the detail Deleted class, it keeps only the document.
        /// </summary>
        internal RequestQuotationPackageDetailDeletedEventArgs(RequestQuotation doc) : base(doc) { }
    }

    [Serializable]
    public class RequestQuotationPackageDetailColumnChangedEventArgs
    {
        private RequestQuotation myDoc;
        private string myColumnName;
        private DataRow myDetailRow;
        private DataRow myPackageMasterRow;

        /// <summary>
        /// The column name comes first, then the document, the package line and its master row.
        /// </summary>
        internal RequestQuotationPackageDetailColumnChangedEventArgs(string columnName, RequestQuotation doc, DataRow detailRow, DataRow packageMasterRow)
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

        public DBSetting DBSetting
        {
            get { return myDoc.RequestQuotationCommand.DBSetting; }
        }

        public RequestQuotationRecord MasterRecord
        {
            get { return new RequestQuotationRecord(myDoc); }
        }

        public RequestQuotationPackageDetailRecord CurrentPackageDetailRecord
        {
            // Each read builds a new wrapper over the same package line.
            get { return new RequestQuotationPackageDetailRecord(DBSetting, myDetailRow); }
        }

        public RequestQuotationPackageMasterRecord PackageMasterRecord
        {
            get { return new RequestQuotationPackageMasterRecord(DBSetting, myPackageMasterRow); }
        }
    }
}
