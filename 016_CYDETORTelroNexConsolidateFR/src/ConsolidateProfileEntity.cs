/*
 * Holds the first row of a loaded profile table together with the load action, so callers can edit
 * that row and then save it through the ConsolidateProfile that created the entity.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	public class ConsolidateProfileEntity
	{
		private ConsolidateProfile myConsolidateProfile;
		private DataTable myProfile;
		private DataRow myRow;
		private ConsolidateProfile.Action myAction;
        private Object myLastUpdatedData;
        private Object myActualDataStartPeriod;

        public ConsolidateProfileEntity(ConsolidateProfile cProfile,
           DataTable dtblProfile, ConsolidateProfile.Action action)
		{
            this.myConsolidateProfile = cProfile;
			this.myAction = action;
            this.myProfile = dtblProfile;
            // Only the first row is used, so the table must hold at least one row; an empty table
            // makes this indexing throw.
            this.myRow = dtblProfile.Rows[0];
            // These two values are copied once here; the setters below change only these copies,
            // not the row.
            this.myLastUpdatedData = this.myRow["LastUpdatedData"];
            this.myActualDataStartPeriod = this.myRow["ActualDataStartPeriod"];
		}

        public DataTable DataTableConsolidateProfile
		{
            get { return this.myProfile; }
		}

		public DataRow MasterRow
		{
			get { return myRow; }
		}

		public ConsolidateProfile ConsolidateProfile
		{
			get {return this.myConsolidateProfile;}
		}

		public bool IsModified
		{
			// True once any row in the table has been added, changed or deleted since changes were
			// last accepted.
			get { return (this.myProfile.GetChanges() != null); }
		}

		public ConsolidateProfile.Action Action
		{
			get { return this.myAction; }
		}

        public Object LastUpdatedData
        {
            get { return myLastUpdatedData; }
            set { myLastUpdatedData = value; }
        }

        public Object ActualDataStartPeriod
        {
            get { return myActualDataStartPeriod; }
            set { myActualDataStartPeriod = value; }
        }

        public void Save()
        {
            // With UseLiveDB set, the period and last update columns are cleared in the row before
            // it is written.
            if (CYDETOR.Data.Convert.TextToBoolean(myRow["UseLiveDB"]))
            {
                myRow["ActualDataStartPeriod"] = DBNull.Value;
                myRow["LastUpdatedData"] = DBNull.Value;
            }
            myConsolidateProfile.SaveData(this);
        }
	}
}
