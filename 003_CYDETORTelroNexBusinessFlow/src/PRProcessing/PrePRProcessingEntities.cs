/*
 * Holds the PurchaseRequestProcessing table and its PurchaseRequestProcessingPO detail table from
 * one DataSet, hands out PRProcessingEntity wrappers for entries, and reports whether either table
 * has pending changes. ColumnChanged handlers attached in the constructor lock rows: a PR row may
 * change only while IsAllowOPEdit is true, apart from its three audit columns, and a PO row may
 * not change once RefDocKey is set. A refused change is cancelled and reported through
 * CannotEditEvent, or thrown as BusinessFlowException when no callback is set. Bulk loads of PO
 * rows go between BeginLoadPRProcessingPOData and EndLoadPRProcessingPOData, which detach and
 * reattach the PO handler.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    public class PrePRProcessingEntities
    {
        /// <summary>
        /// Callback used instead of throwing when a column change is refused.
        /// </summary>
        public delegate void CannotEditDelegate();
        private CannotEditDelegate myCannotEditEvent = null;

        #region PRProcessing
        public const string PRPROCESSINGTABLENAME = "PurchaseRequestProcessing";
        private DataTable myPRProcessingTable;
        public DataTable PRProcessingTable {
            get {return this.myPRProcessingTable;}
        }
        #endregion

        #region PRProcessingPO
        public const string PRPROCESSINGPOTABLENAME = "PurchaseRequestProcessingPO";
        private DataTable myPRProcessingPOTable;
        public DataTable PRProcessingPOTable {
            get {return this.myPRProcessingPOTable;}
        }
        #endregion

        private DataSet myData;
        public DataSet Data {
            get {return myData;}
            set {myData = value;}
        }

        public CannotEditDelegate CannotEditEvent {
            get { return myCannotEditEvent; }
            set { myCannotEditEvent = value; }
        }

        private DBSetting myDBSetting;
        /// <summary>
        /// Walks Rows, which still include Deleted rows, so a deletion counts as a change just like
        /// an added or modified row.
        /// </summary>
        public bool HasPrePRProcessingChanged {
            get {                
                foreach (DataRow row in myPRProcessingTable.Rows)
                {
                    if (row.RowState != DataRowState.Unchanged)
                        return true;
                }
                foreach (DataRow row in myPRProcessingPOTable.Rows)
                {
                    if (row.RowState != DataRowState.Unchanged)
                        return true;
                }
                return false;
            }
        }
 
        public PrePRProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            this.myData = ds;
            this.myDBSetting = dbSetting;
            this.myPRProcessingTable = ds.Tables[PRPROCESSINGTABLENAME];
            this.myPRProcessingPOTable = ds.Tables[PRPROCESSINGPOTABLENAME];

            this.myPRProcessingTable.ColumnChanged +=new DataColumnChangeEventHandler(myPRProcessingTable_ColumnChanged);
            this.myPRProcessingPOTable.ColumnChanged += new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
        }

        /// <summary>
        /// Call before a bulk load of PO rows and pair it with EndLoadPRProcessingPOData: the lock
        /// handler is detached so loaded rows that already hold RefDocKey do not trip it, and
        /// BeginLoadData suspends notifications, index upkeep and constraints. Removing through a
        /// new delegate instance works because delegates compare by target and method.
        /// </summary>
        public void BeginLoadPRProcessingPOData()
        {
            this.myPRProcessingPOTable.ColumnChanged -= new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
            this.myPRProcessingPOTable.BeginLoadData();
        }

        public void EndLoadPRProcessingPOData()
        {
            this.myPRProcessingPOTable.EndLoadData();
            this.myPRProcessingPOTable.ColumnChanged += new DataColumnChangeEventHandler(myPRProcessingPOTable_ColumnChanged);
        }
      
        public PRProcessingEntity GetDetail(long docKey)
        {
            DataRow row = this.myPRProcessingTable.Rows.Find(docKey);
            if (row == null) return null;

            return new PRProcessingEntity(row, myData,myDBSetting);
        }

        /// <summary>
        /// RejectChanges runs first and discards every pending change in the whole DataSet, not
        /// just this entry; the PO rows whose PRPKey matches are then deleted before the parent
        /// row.
        /// </summary>
        public void DeletePRP(long docKey)
        {
            RejectChanges();

            // The filter expression is built by concatenating the key, e.g. docKey 42 gives
            // "PRPKey = 42".
            DataRow[] rows = this.myPRProcessingPOTable.Select("PRPKey = " + docKey);
            foreach (DataRow row in rows)
            {
                row.Delete();
            }
            this.myPRProcessingTable.Rows.Find(docKey).Delete();
        }
        
        private void myPRProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // A change is refused only when all of these hold: the row has a Current version, the
            // proposed value differs from the current one by object.Equals, IsAllowOPEdit reads
            // false, and the column is not LastModified, LastModifiedUserID or LastUpdate,
            // compared ignoring case. So a new Remark on a row with IsAllowOPEdit false is
            // refused, while bumping LastUpdate or rewriting the same Remark passes and the edit
            // is ended.
            if (e.Row.HasVersion(DataRowVersion.Current) &&
                !object.Equals(e.Row[e.Column, DataRowVersion.Current], e.ProposedValue) &&
                Convert.TextToBoolean(e.Row["IsAllowOPEdit"]) == false &&
                string.Compare(e.Column.ColumnName, "LastModified", true) != 0 &&
                string.Compare(e.Column.ColumnName, "LastModifiedUserID", true) != 0 &&
                string.Compare(e.Column.ColumnName, "LastUpdate", true) != 0)
            {
                // CancelEdit drops the proposed values from the row before the refusal is
                // reported.
                e.Row.CancelEdit();
                if (myCannotEditEvent != null) myCannotEditEvent.Invoke();
                else throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGeneratePO));
            }
            else
                e.Row.EndEdit();
        }

        private void myPRProcessingPOTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // PO rows are locked as soon as RefDocKey holds any value, with no exempt columns.
            if (e.Row["RefDocKey"] != DBNull.Value)
            {
                e.Row.CancelEdit();
                if (myCannotEditEvent != null) myCannotEditEvent.Invoke();
                else throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGeneratePO));
            }
            else
                e.Row.EndEdit();
        }

        /// <summary>
        /// Rolls every table in the DataSet back to its last accepted state, including changes made
        /// through the entity setters.
        /// </summary>
        public void RejectChanges()
        {
            this.myData.RejectChanges();
        }
    }
}
