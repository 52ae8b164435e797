/*
 * Holds quick-search criteria for ARDN records. The constructor registers a fixed set of
 * SimpleSearch entries, plus one for each user-defined ARDN field of a qualifying type. The
 * write-only properties then copy the caller's search text into those entries, so they only work
 * after the constructor has run.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using System.Collections;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	public class ARDNSearchCriteria : SearchCriteria
	{
		SimpleSearch myDocNo;
        SimpleSearch myDebtorCode;
        SimpleSearch myDescription;
        SimpleSearch myNote;
        SimpleSearch myCompanyName;
        /// <summary>
        /// Keeps only the user-defined-field searches, which are also registered on the base list,
        /// so that the UDF setter can reach them.
        /// </summary>
        ArrayList myUDFSearch;

		public string DocNo
		{
			set { myDocNo.SearchData = value; }
		}

        public string DebtorCode
        {
            set { myDebtorCode.SearchData = value; }
        }

        public string Description
        {
            set { myDescription.SearchData = value; }
        }

        public string Note
        {
            set { myNote.SearchData = value; }
        }
        public string CompanyName
        {
            set { myCompanyName.SearchData = value; }
        }
        /// <summary>
        /// Writes the same value into every user-defined-field search; when no field qualified,
        /// nothing is set.
        /// </summary>
        public string UDF
        {
            set
            { 
                for (int i = 0; i < myUDFSearch.Count; i++)
                {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value; 
                }
            }
        }

        public ARDNSearchCriteria(DBSetting dbSetting)
        {
            // Created before the loop below, which adds to it.
            myUDFSearch = new ArrayList();
			this.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
			this.AddSearch(myDebtorCode = new SimpleSearch("", "DebtorCode"));
			// Description is the only fixed search given "A"; the others pass an empty string.
			this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
            this.AddSearch(myNote = new SimpleSearch("", "Note"));
            this.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));
            UDFColumn[] udfColumns = new UDFUtil(dbSetting).GetUDF("ARDN");
            for (int i = 0; i < udfColumns.Length; i++)
            {
                // Only memo, date, boolean and text fields get a search; fields of any other type
                // are skipped.
                if (udfColumns[i].Type == UDFType.utMemo || udfColumns[i].Type == UDFType.utDate || udfColumns[i].Type == UDFType.utBoolean || udfColumns[i].Type == UDFType.utText)
                {
                    SimpleSearch mySearch = new SimpleSearch("", udfColumns[i].FieldName);
                    myUDFSearch.Add(mySearch);
                    this.AddSearch(mySearch);
                }
            }
            // MatchAll is set to false only after all searches, fixed and user-defined, have been
            // added.
            this.MatchAll = false;
		}
	}
}
