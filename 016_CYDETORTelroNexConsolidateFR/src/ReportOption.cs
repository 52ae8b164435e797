/*
 * Holds the options for one report run: a date with no time part, a currency code, an optional
 * consolidation profile table, project and department dimensions, and a case-insensitive table of
 * runtime variables. The constructor fills every field, so none of them starts null except the
 * profile table. After construction, the setters reject null for the currency code and both
 * dimensions.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    public class ReportOption
    {
        private DateTime myDate;
        private string myCurrencyCode;
        private DataTable myConsolidationProfileTable;
		private CYDETOR.TelroNex.GL.Dimension myProject;
		private Dimension myDepartment;
        private Hashtable myRuntimeVariables;

        public DateTime Date {
			get { return myDate; }
			// Only the date part is kept, so a value with a time of day is stored as that day's
			// midnight.
			set { myDate = value.Date; }
		}

		public string CurrencyCode { 
			get { return myCurrencyCode; }
			set {
				if (value == null) throw new ArgumentNullException("value");
				myCurrencyCode = value;
			}
		}

        public DataTable ConsolidationProfileTable {
            get { return myConsolidationProfileTable; }
            set { myConsolidationProfileTable = value; }
        }

        public Dimension Project {
			get { return myProject; }
			set { 
				if (value == null) throw new ArgumentNullException("value");
				myProject = value;
			}
		}

		public Dimension Department {
			get { return myDepartment; }
			set { 
				if (value == null) throw new ArgumentNullException("value");
				myDepartment = value;
			}
		}

        public Hashtable RuntimeVariables {
			// There is no setter; callers add or change entries through this same instance.
			get { return myRuntimeVariables; }
		}

        public ReportOption(DBSetting dbSetting) {
            myDate = DateTime.Today;
			// Both dimensions start as empty instances rather than null, so readers can use them
			// without a null check.
			myProject = new Dimension();
			myDepartment = new Dimension();
            // Keys are compared without regard to case, so "Rate" and "RATE" name the same
            // variable.
            myRuntimeVariables = CollectionsUtil.CreateCaseInsensitiveHashtable();
            // Going through the property setter means a null local currency code throws here
            // instead of being stored.
            CurrencyCode = GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;
            ConsolidationProfileTable = null;
		}
	}
}
