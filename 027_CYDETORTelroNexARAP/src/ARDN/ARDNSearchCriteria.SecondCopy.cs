/*
 * Sets up a quick search over ARDN records. The constructor registers five fixed column searches,
 * plus one search for each user-defined field whose type is in the accepted set. Callers then
 * assign the typed text through the write-only properties, which store it in those search objects.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARDN {
	public class ARDNSearchCriteria : SearchCriteria {
		SimpleSearch myDocNo, myDebtorCode, myDescription, myNote, myCompanyName;
		System.Collections.ArrayList myUDFSearch;

		public string DocNo {
			set {
				myDocNo.SearchData = value;
			}
		}

		public string DebtorCode {
			set {
				myDebtorCode.SearchData = value;
			}
		}

		public string Description {
			set {
				myDescription.SearchData = value;
			}
		}

		public string Note {
			set {
				myNote.SearchData = value;
			}
		}

		public string CompanyName {
			set {
				myCompanyName.SearchData = value;
			}
		}

		public string UDF {
			set {
				// Copies the same value into every UDF search; when no UDF column qualified, the
				// list is empty and nothing is set.
				for (int i = 0; i < myUDFSearch.Count; i++) {
					((SimpleSearch)myUDFSearch[i]).SearchData = value;
				}
			}
		}

		public ARDNSearchCriteria(DBSetting dbSetting) {
			myUDFSearch = new System.Collections.ArrayList();
			AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
			AddSearch(myDebtorCode = new SimpleSearch("", "DebtorCode"));
			// Only Description carries the "A" prefix; the other fixed searches use an empty
			// prefix.
			AddSearch(myDescription = new SimpleSearch("A", "Description"));
			AddSearch(myNote = new SimpleSearch("", "Note"));
			AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));
			//UDF
			UDFColumn[] columns = new UDFUtil(dbSetting).GetUDF("ARDN");
			for (int i = 0; i < columns.Length; i++) {
				// Only these four UDF types get a search; columns of any other type are skipped.
				if (columns[i].Type == UDFType.SingleLineText || columns[i].Type == UDFType.ComboBox
					|| columns[i].Type == UDFType.ContinuousBox || columns[i].Type == UDFType.Checkbox) {
					SimpleSearch ss = new SimpleSearch("", columns[i].FieldName);
					myUDFSearch.Add(ss);
					AddSearch(ss);
				}
			}
			MatchAll = false;
		}
	}
}
