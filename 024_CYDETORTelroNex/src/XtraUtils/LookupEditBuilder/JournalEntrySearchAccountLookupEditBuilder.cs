using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Same rules as the journal entry account list, but the allowed special types also include SDR
	/// and SCR, so this list offers a wider set of accounts.
	/// </summary>
	public class JournalEntrySearchAccountLookupEditBuilder : AccountLookupEditBuilder {
		public JournalEntrySearchAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "JournalEntrySearchAccount2.Data";
			myCmdString = UnfilteredCmdString(JournalEntryAccountLookupEditBuilder.HasShowCDControlAccountFile());
		}

		/// <summary>
		/// The list the constructor sets and SetDBSetting goes back to when the database has no
		/// account filter.
		/// </summary>
		private static string UnfilteredCmdString(bool showCDControlAccount) {
            // The ShowCDControlAccount startup file adds SCC and SDC accounts through the outer
            // OR.
            if (showCDControlAccount)
            {
                return "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE (AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE', 'SDR', 'SCR')))) OR (SpecialAccType IN ('SCC', 'SDC')) ORDER BY AccNo";
            }
            else
            {
                return "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE', 'SDR', 'SCR'))) ORDER BY AccNo";
            }
		}

		public override void SetDBSetting(DBSetting dbSetting) {
			base.SetDBSetting(dbSetting);
			// Reset so that parameters do not carry over when this database has no account filter.
			myCmdParamValues = null;
			// The startup file is checked once, for the unfiltered and the filtered list alike.
			bool showCDControlAccount = JournalEntryAccountLookupEditBuilder.HasShowCDControlAccountFile();
			// The unfiltered list and its cache come back too, as the constructor sets them.
			myUseCaching = true;
			myCmdString = UnfilteredCmdString(showCDControlAccount);
			if(ModuleControl.GetOrCreate(dbSetting).ModuleController.FilterByAccount.Enable) {
				// A per-user filtered list must not be served from, or written to, the shared
				// cache, and -1 forces the next load to requery.
				myUseCaching = false;
				myLastChangeCount = -1;
				// FilterByAccount.
				string filterAccNoList = string.Empty;
                string whereFilterAccNo = SQLHelper.BuildFilterByAccNoSQL(null, dbSetting, string.Empty, false, "AND", out filterAccNoList);
				myCmdParamValues = new object[1]{
					new SqlParameter("@FilterAccNoList", filterAccNoList)
				};
                if (showCDControlAccount)
                {
                    // The filter text lands after the parenthesised OR group, so it applies
                    // to both branches.
                    myCmdString = string.Format("SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE ((AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE', 'SDR', 'SCR')))) OR (SpecialAccType IN ('SCC', 'SDC'))){0} ORDER BY AccNo", whereFilterAccNo);
                }
                else
                {
                    myCmdString = string.Format("SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE', 'SDR', 'SCR'))){0} ORDER BY AccNo", whereFilterAccNo);
                }
			}
		}
	}
}
