/*
 * Builds the quick-search fields for APDN: a fixed set of SimpleSearch entries, plus one entry for
 * each qualifying user-defined field, all registered with AddSearch in the constructor. Callers
 * then pass search text through write-only properties, and each property stores the text on its
 * matching entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APDN
{
	public class APDNSearchCriteria : SearchCriteria
	{
		private SimpleSearch myDocNo;
		private SimpleSearch mySupplierDNNo;
		private SimpleSearch myCreditorCode;
		private SimpleSearch myDescription;
		private SimpleSearch myNote;
		private SimpleSearch myCompanyName;

		private ArrayList myUDFSearch;

		public APDNSearchCriteria(DBSetting dbSetting)
		{
			myUDFSearch = new ArrayList();

			AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
			AddSearch(mySupplierDNNo = new SimpleSearch("", "SupplierDNNo"));
			AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
			// Description is the only fixed entry with alias A; the others use an empty alias.
			AddSearch(myDescription = new SimpleSearch("A", "Description"));
			AddSearch(myNote = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));	

			// User-defined columns for APDN are read through dbSetting. Only the Text, TextArea,
			// Money and Number kinds get an entry, so columns of any other kind are never
			// searched.
			UDFColumn[] udfList = (new UDFUtil(dbSetting)).GetUDF("APDN");
			for(int i=0; i<udfList.Length;i++)
				if
					(
					udfList[i].Type == UDFType.Text ||
                    udfList[i].Type == UDFType.TextArea ||
					udfList[i].Type == UDFType.Money ||
					udfList[i].Type == UDFType.Number
					)
				{
					SimpleSearch se = new SimpleSearch("", udfList[i].FieldName);
					myUDFSearch.Add(se);
					AddSearch(se);
				}

		    // MatchAll is set only after every fixed and user-defined entry has been registered.
		    MatchAll = false;

		}

		public string DocNo
		{
			set { myDocNo.SearchData = value;}
		}

		public string SupplierDNNo
		{
			set { mySupplierDNNo.SearchData = value;}
		}

		public string CreditorCode
		{
			set { myCreditorCode.SearchData = value;}
		}

        public string Description
        {
            set { myDescription.SearchData = value; }
	    }

		public string Note
		{
			set { myNote.SearchData = value;}
		}

        public string CompanyName
        {
            set { myCompanyName.SearchData = value; }
        }

		public string UDF
		{
			set
			{
				// The same text goes to every user-defined entry. For example, with three
				// qualifying columns, setting UDF to "X" sets all three. When no column qualified,
				// the loop does nothing.
				for(int i=0;i< myUDFSearch.Count;i++)
					((SimpleSearch)myUDFSearch[i]).SearchData = value;
			}
		}
	}
}
