using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
	/// <summary>
	/// Represent a BonusPointAdjustment Detail Record.
	/// </summary>
	public class BonusPointAdjustmentDetail : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Back-reference to the owning document.
        /// </summary>
        private BonusPointAdjustment myBonusPointAdjustment;

        internal BonusPointAdjustmentDetail(DataRow row, BonusPointAdjustment bonusPointAdjustment)
            : base(row)
        {
            // Kept alongside the base constructor call so the Row and column accessors below read
            // this same row.
            this.myRow = row;
            this.myBonusPointAdjustment = bonusPointAdjustment;
        }

        /// <summary>
        /// Gets the underlying DataRow
        /// </summary>
        public DataRow Row
        {
            get
            {
                return myRow;
            }
        }
        
        /// <summary>
        /// Gets/Sets Member No
        /// </summary>
        public DBString MemberNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["MemberNo"]);
            }
            set
            {
                myRow["MemberNo"] = value;
            }
        }
        
        /// <summary>
        /// Gets/Sets Member Name
        /// </summary>
        public DBString MemberName
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(myRow["MemberName"]);
            }
            set
            {
                myRow["MemberName"] = value;
            }
        }

        /// <summary>
        /// Gets Display Sequence
        /// </summary>
        public int Seq
        {
            get
            {
                // Seq has no setter here; display order is taken from the row as stored.
                return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]);
            }
        }
    }

    /// <summary>
    /// Represent a BonusPoint record. 
    /// </summary>
    public class BonusPointAdjustmentRecord
    {
        private readonly BonusPointAdjustment myBonusPoint;
        private DataRow[] myDetailRows;

        internal BonusPointAdjustmentRecord(BonusPointAdjustment doc)
        {
            myBonusPoint = doc;
            // The row array is a snapshot taken here; it must be refreshed after any add or
            // delete, or index-based access will point at stale rows.
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Get one of the document detail item records by its index. (row index begins with 0)
        /// </summary>
        public BonusPointAdjustmentDetailRecord GetDetailRecord(int index)
        {
            // No range check here, so an out-of-range index throws IndexOutOfRangeException from
            // the array rather than ArgumentException.
            return new BonusPointAdjustmentDetailRecord(myDetailRows[index]);
        }

        /// <summary>
        /// Add a new detail item row to the document.
        /// </summary>
        public BonusPointAdjustmentDetailRecord NewDetail()
        {
            BonusPointAdjustmentDetail detail = myBonusPoint.AddDetail();
            // Refresh the snapshot so the new line is reachable by index from GetDetailRecord and
            // DeleteDetailRecord.
            myDetailRows = myBonusPoint.GetValidDetailRows();
            return new BonusPointAdjustmentDetailRecord(detail.Row);
        }

        /// <summary>
        /// Delete a detail item row from the document.(Row index is 0-Based)
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            // Index is 0-based against the current snapshot; -1 or Length both throw before any
            // lookup.
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            // Resolve the index to DtlKey first, because the deletion itself is done by key, not
            // by position.
            long dtlKey = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);

            // The snapshot is refreshed only when the deletion succeeds; on false the array and
            // indexes are left unchanged.
            if (myBonusPoint.DeleteDetail(dtlKey))
            {
                myDetailRows = myBonusPoint.GetValidDetailRows();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Delete a detail item row from the document by its detail key.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            // No range or existence check; an unknown key depends entirely on DeleteDetail
            // returning false.
            if (myBonusPoint.DeleteDetail(dtlKey))
            {
                myDetailRows = myBonusPoint.GetValidDetailRows();
                return true;
            }

            return false;
        }        

        #region Setter and Getter

        /// <summary>
        /// Sets a custom document number format name to be used when GetNextDocNo is called.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            // Stored on the document itself, so it affects every record wrapper over that
            // document, not just this one.
            myBonusPoint.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Gets or sets user-defined data.
        /// </summary>
        public object UserData
        {
            get
            {
                return myBonusPoint.UserData;
            }
            set
            {
                myBonusPoint.UserData = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Represent each detail item record in a document.
    /// </summary>
    public class BonusPointAdjustmentDetailRecord
    {
        internal BonusPointAdjustmentDetailRecord(DataRow row)
        {
        }
    }
}
