using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
	/// <summary>
	/// Lists only postable leaf accounts: any AccNo that appears as another account's ParentAccNo
	/// is excluded, and only accounts with no special type or one of the listed special types are
	/// offered.
	/// </summary>
	public class JournalEntryAccountLookupEditBuilder : AccountLookupEditBuilder {
		public JournalEntryAccountLookupEditBuilder() {
			myUseCaching = true;
			myCacheFileName = "JournalEntryAccount2.Data";
			myCmdString = UnfilteredCmdString(HasShowCDControlAccountFile());
		}

		/// <summary>
		/// Whether the ShowCDControlAccount startup file exists. An error while checking for the
		/// file counts as no file. JournalEntrySearchAccountLookupEditBuilder reads the same file.
		/// </summary>
		internal static bool HasShowCDControlAccountFile() {
            try
            {
                return System.IO.File.Exists(CYDETOR.Application.PathHelper.GetStartupFile("ShowCDControlAccount"));
            }
            catch
            {
                return false;
            }
		}

		/// <summary>
		/// The list the constructor sets and SetDBSetting goes back to when the database has no
		/// account filter.
		/// </summary>
		private static string UnfilteredCmdString(bool showCDControlAccount) {
            // When the ShowCDControlAccount startup file exists, accounts of type SCC and SDC are
            // added through the outer OR even though they are outside the leaf and type rules.
            if (showCDControlAccount)
            {
                return "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE (AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE')))) OR (SpecialAccType IN ('SCC', 'SDC')) ORDER BY AccNo";
            }
            else
            {
                return "SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE'))) ORDER BY AccNo";
            }
		}

		public override void SetDBSetting(DBSetting dbSetting) {
			base.SetDBSetting(dbSetting);
			// Cleared first so that a setting without account filtering does not keep parameters
			// from an earlier database.
			myCmdParamValues = null;
			// The startup file is checked once, for the unfiltered and the filtered list alike.
			bool showCDControlAccount = HasShowCDControlAccountFile();
			// The unfiltered list and its cache come back too, as the constructor sets them.
			myUseCaching = true;
			myCmdString = UnfilteredCmdString(showCDControlAccount);
			if(ModuleControl.GetOrCreate(dbSetting).ModuleController.FilterByAccount.Enable) {
				// The visible list depends on the user, so the shared cache file is bypassed and
				// -1 forces a reload.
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
                    // The filter clause is appended after the parenthesised OR group, so it
                    // narrows both the non-control branch and the SCC/SDC branch.
                    myCmdString = string.Format("SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE ((AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE')))) OR (SpecialAccType IN ('SCC', 'SDC'))){0} ORDER BY AccNo", whereFilterAccNo);
                }
                else
                {
                    myCmdString = string.Format("SELECT AccNo, Description, Desc2, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA', 'SAD', 'SBK', 'SCH', 'SDP', 'SOP', 'SRE'))){0} ORDER BY AccNo", whereFilterAccNo);
                }
			}
		}
	}
}
