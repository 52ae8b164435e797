/*
 * Gives scripts a master-level view of a CancelSO document with indexed access to its valid detail
 * lines. The lines come from a snapshot of GetValidDetailRows taken at construction. NewDetail and
 * the delete methods go through the document and then refresh that snapshot, so DetailCount and
 * indexes stay in step with the table. A record built before rows are added or removed in other
 * ways keeps its old snapshot.
 */
using System;

using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSORecord : CancelSOCommonMasterRecord
    {
        #region Private Members...
        /// <summary>
        /// The document this record was built from; every change goes through it.
        /// </summary>
        private CancelSO myCancelSO;
        /// <summary>
        /// The snapshot behind GetDetailRecord and DetailCount; it is refreshed after a successful
        /// add or delete.
        /// </summary>
        protected DataRow[] myDetailRows;
        #endregion

        internal CancelSORecord(CancelSO doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myCancelSO = doc;
            // Indexes into this snapshot match the order GetValidDetailRows returned at this
            // moment.
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Sets the document-number format name on the document itself.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myCancelSO.DocNoFormatName = formatName;
        }
        
        #region Detail Record handling Methods.
        /// <summary>
        /// Indexes the snapshot directly; an index outside 0 to DetailCount-1 throws the array's
        /// IndexOutOfRangeException.
        /// </summary>
        public CancelSODetailRecord GetDetailRecord(int index)
        {
            return new CancelSODetailRecord(DBSetting, myDetailRows[index]);
        }

        public int DetailCount
        {
            get
            {
                return myDetailRows.Length;
            }
        }

        public CancelSODetailRecord NewDetail()
        {
            CancelSODetail detail = myCancelSO.AddDetail();
            if (detail == null)
                return null;
            // The snapshot is refreshed so DetailCount includes the new line. If AddDetail returns
            // null (a script declined the line), null is returned above.
            myDetailRows = myCancelSO.GetValidDetailRows();
            return new CancelSODetailRecord(DBSetting, detail.DetailRow);
        }

        /// <summary>
        /// Unlike GetDetailRecord, this checks the index first and throws ArgumentException. For
        /// example, with 3 lines, index 1 deletes the second line by its DtlKey; on success the
        /// snapshot is reloaded, DetailCount becomes 2 and the former index 2 becomes index 1.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range.");
            }

            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            bool result = myCancelSO.DeleteDetail(dtlKey);
            // A false result leaves the snapshot untouched, so indexes keep their meaning.
            if (result)
            {
                myDetailRows = myCancelSO.GetValidDetailRows();
            }
            return result;
        }

        /// <summary>
        /// Deletes by key, so it needs no range check; the snapshot is reloaded only when the
        /// delete succeeds.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            bool result = myCancelSO.DeleteDetail(dtlKey);
            if (result)
            {
                myDetailRows = myCancelSO.GetValidDetailRows();
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Both transfer checks pass straight through to the document.
        /// </summary>
        public bool IsInPartialTransfer()
        {
            return myCancelSO.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myCancelSO.IsInFullTransfer();
        }

        /// <summary>
        /// Reads and writes the document's UserData, so every record built on the same document
        /// shares one value.
        /// </summary>
        public object UserData
        {
            get
            {
                return myCancelSO.UserData;
            }
            set
            {
                myCancelSO.UserData = value;
            }
        }
    }
}
