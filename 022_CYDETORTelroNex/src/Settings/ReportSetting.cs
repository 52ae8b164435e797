/*
 * Caches one report-settings object per database connection string and reads the margin-warning
 * flag from the database registry. GetOrCreate is the entry point: under a lock on the shared
 * table it returns the cached instance or builds a new one, whose constructor calls Load; later
 * calls to Load re-read the flag.
 */
#region Using Directives

using System.Collections;
using DevExpress.XtraReports.Extensions;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;


#endregion

namespace CYDETOR.TelroNex.Settings{
	public class ReportSetting {
		#region Static Part

			private static Hashtable myHashTable = new Hashtable();
			
			/// <summary>
			/// The key is ConnectionString, not the DBSetting object, so a second DBSetting with
			/// the same string receives the instance holding the first one; the lock makes the
			/// check and add one step across threads.
			/// </summary>
			public static ReportSetting GetOrCreate(DBSetting dbSetting) {
				lock(myHashTable.SyncRoot) { 
					if (myHashTable.ContainsKey(dbSetting.ConnectionString)) { 
						return (ReportSetting)myHashTable[dbSetting.ConnectionString];
					} else { 
						ReportSetting result = new ReportSetting(dbSetting);
						myHashTable.Add(dbSetting.ConnectionString, result); 
						return result;
					} 
				}
			}

		#endregion
		
		#region Member Variables

			private CYDETOR.Data.DBSetting myDBSetting;
			
			private bool myReportDesigner_SnapToGrid;

			private bool myReportDesigner_DrawGrid;
      
      private bool myShowReportMarginWarning = true;
      #endregion
      

		#region Constructor
			internal ReportSetting(DBSetting dbSetting) {
				myDBSetting = dbSetting;
				Load(); 
			}		
		#endregion

        #region Load / Save / Reload Method

		public void Load() {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
            myShowReportMarginWarning = registry.GetBoolean(new RegistryID.Misc.ShowReportMarginWarning());
		}
		#endregion
		
        #region Public Properties
        public DBSetting DBSetting {
			get { return myDBSetting; }
		}

        public bool ShowReportMarginWarning {
            get { return myShowReportMarginWarning; }
        }


		/// <summary>
		/// The two designer grid flags live only in memory; Load neither reads nor writes them.
		/// </summary>
		public bool ReportDesigner_SnapToGrid {
			get { return myReportDesigner_SnapToGrid; }
			set {  myReportDesigner_SnapToGrid = value; }
		}

		
		public bool ReportDesigner_DrawGrid {
			get { return myReportDesigner_DrawGrid; } 
			set { myReportDesigner_DrawGrid = value; }
		}
	
		#endregion

	}
}
