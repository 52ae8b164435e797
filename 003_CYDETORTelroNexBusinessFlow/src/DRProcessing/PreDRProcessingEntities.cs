/*
 * Guards edits to the delivery-request processing and DO tables of a shared DataSet through
 * handlers attached in the constructor. On the processing table, a real value change to a row
 * whose IsAllowOPEdit is false is canceled unless it touches an audit column. On the DO table, any
 * change to a row that already has a DODocKey is canceled. A vetoed edit calls CannotEditEvent
 * when one is set and otherwise throws BusinessFlowException. GetDetail wraps processing rows, and
 * DeleteDRP discards pending changes before deleting a request together with its DO rows.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    public class PreDRProcessingEntities
	{
        public delegate void CannotEditDelegate();

        public const string DRPROCESSINGTABLENAME = "DeliveryRequestProcessing";
        public const string DRPROCESSINGDOTABLENAME = "DeliveryRequestProcessingDO";

        /// <summary>
        /// When null, vetoed edits throw instead of notifying.
        /// </summary>
        private CannotEditDelegate myCannotEditEvent;

        private DataTable myDRProcessingTable;
        private DataTable myDRProcessingDOTable;
        private DataSet myData;
        private DBSetting myDBSetting;

        public DataTable DRProcessingTable
        {
            get { return myDRProcessingTable; }
        }
        public DataTable DRProcessingDOTable
        {
            get { return myDRProcessingDOTable; }
        }
        /// <summary>
        /// Replacing the DataSet does not rebind the table fields or the handlers; they keep
        /// pointing at the tables taken in the constructor.
        /// </summary>
        public DataSet Data
        {
            set { myData = value; }
            get { return myData; }
        }
        public CannotEditDelegate CannotEditEvent
        {
            set { myCannotEditEvent = value; }
            get { return myCannotEditEvent; }
        }
        /// <summary>
        /// Added, modified and deleted rows in either table all count as a change.
        /// </summary>
        public bool HasPreDRProcessingChanged
        {
            get
            {
                foreach (DataRow row in myDRProcessingTable.Rows)
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        return true;
                    }
                }
                foreach (DataRow row in myDRProcessingDOTable.Rows)
                {
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public PreDRProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            myData = ds;
            myDBSetting = dbSetting;

            myDRProcessingTable = ds.Tables[DRPROCESSINGTABLENAME];
            myDRProcessingDOTable = ds.Tables[DRPROCESSINGDOTABLENAME];
            // Both tables must be present in ds, because the handlers are attached immediately.
            myDRProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);
            myDRProcessingDOTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingDOTable_ColumnChanged);
        }

        public void BeginLoadDRProcessingData()
        {
            // Only the processing-table handler is suspended during loads; the DO-table handler
            // stays attached.
            myDRProcessingTable.ColumnChanged -= new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);
            myDRProcessingTable.BeginLoadData();
        }
        public void EndLoadDRProcessingData()
        {
            myDRProcessingTable.EndLoadData();
            myDRProcessingTable.ColumnChanged += new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);
        }

        public DRProcessingEntity GetDetail(long docKey)
        {
            DataRow drpRow = myDRProcessingTable.Rows.Find(docKey);
            if (drpRow == null)
            {
                return null;
            }
            return new DRProcessingEntity(drpRow, myData, myDBSetting);
        }
        public void DeleteDRP(long docKey)
        {
            // Rejecting first rolls back every pending edit in the whole DataSet, including rows
            // added since the last accept, so only accepted state is deleted.
            RejectChanges();
            // Select matches current rows against a filter expression built from the key.
            DataRow[] drpDORows = myDRProcessingDOTable.Select("DRPKey = " + docKey);
            foreach (DataRow drpDORow in drpDORows)
            {
                drpDORow.Delete();
            }

            DataRow drpRow = myDRProcessingTable.Rows.Find(docKey);
            drpRow.Delete();
        }

        private void myDRProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // This compares the value from before the edit with the new one by value.
            DataRowVersion oldVersion = e.Row.HasVersion(DataRowVersion.Current) ? DataRowVersion.Current : DataRowVersion.Default;
            // Setting a column back to its old value passes straight through to EndEdit.
            if (!object.Equals(e.Row[e.Column, oldVersion], e.ProposedValue))
            {
                // IsAllowOPEdit is read from the row's proposed values, so when an edit changes
                // that flag, the edit is judged by the flag's new value.
                if (!Convert.TextToBoolean(e.Row["IsAllowOPEdit"]))
                {
                    // The three audit columns may still be stamped on a locked row.
                    if ((string.Compare(e.Column.ColumnName, "LastModified", true) != 0)
                    && (string.Compare(e.Column.ColumnName, "LastModifiedUserID", true) != 0)
                    && (string.Compare(e.Column.ColumnName, "LastUpdate", true) != 0))
                    {
                        // CancelEdit discards all proposed values of the row's pending edit, not
                        // just this column, before the event fires or the exception is thrown.
                        e.Row.CancelEdit();
                        if (myCannotEditEvent != null)
                        {
                            myCannotEditEvent();
                        }
                        else
                        {
                            throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGenerateDO));
                        }
                    }
                    else
                    {
                        // EndEdit here also closes any BeginEdit the caller opened, so each
                        // accepted column assignment is committed on its own.
                        e.Row.EndEdit();
                    }
                }
                else
                {
                    e.Row.EndEdit();
                }
            }
            else
            {
                e.Row.EndEdit();
            }
        }
        private void myDRProcessingDOTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // The check reads the row's proposed values. While this handler is attached, an
            // assignment that puts a DODocKey on a row is itself canceled, along with every later
            // change to such a row.
            if (!(e.Row["DODocKey"] is System.DBNull))
            {
                e.Row.CancelEdit();
                if (myCannotEditEvent != null)
                {
                    myCannotEditEvent();
                }
                else
                {
                    throw new BusinessFlowException(Localization.Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGenerateDO));
                }
            }
            else
            {
                e.Row.EndEdit();
            }
        }

        public void RejectChanges()
        {
            // Rejects pending changes in every table of the DataSet, not only the two held here.
            myData.RejectChanges();
        }
	}
}
