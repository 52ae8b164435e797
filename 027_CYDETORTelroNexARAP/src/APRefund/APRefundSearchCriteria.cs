/*
 * Holds the quick search for AP refunds: one text value can be pushed into the document number,
 * second document number, creditor code, description, note, company name and the char, int, memo
 * and text user-defined fields. The setters are write-only and only store search data in
 * SimpleSearch entries that the constructor registers.
 */
using System;
using System.Collections;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public class APRefundSearchCriteria : SearchCriteria
	{
		private SimpleSearch myDocNo;
		private SimpleSearch myDocNo2;
		private SimpleSearch myCreditorCode;
		private SimpleSearch myDescription;
		private SimpleSearch myNote;
		private SimpleSearch myCompanyName;
		private ArrayList myUDFSearch;

		public APRefundSearchCriteria(DBSetting dbSetting) : base()
		{
			myUDFSearch = new ArrayList();

			this.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
			this.AddSearch(myDocNo2 = new SimpleSearch("", "DocNo2"));
			this.AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
			// Description alone carries alias A; the other searches have an empty alias.
			this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
			this.AddSearch(myNote = new SimpleSearch("", "Note"));
			this.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

			UDFColumn[] aryUDFColumn = new UDFUtil(dbSetting).GetUDF("APRefund");
			// Only char, int, memo and text user-defined fields join the quick search, and other
			// types are skipped; the added entries are kept in myUDFSearch so the UDF setter can
			// reach them.
			for (int i = 0; i < aryUDFColumn.Length; i++)
			{
				if (aryUDFColumn[i].Type == UDFType.Char || aryUDFColumn[i].Type == UDFType.Int ||
					aryUDFColumn[i].Type == UDFType.Memo || aryUDFColumn[i].Type == UDFType.Text)
				{
					SimpleSearch UDFSearch = new SimpleSearch("", aryUDFColumn[i].FieldName);
					myUDFSearch.Add(UDFSearch);
					this.AddSearch(UDFSearch);
				}
			}

			// Set after all searches are added, so the criteria do not require every search to
			// match.
			this.MatchAll = false;
		}

		public string DocNo
		{
			set { myDocNo.SearchData = value; }
		}

		public string DocNo2
		{
			set { myDocNo2.SearchData = value; }
		}

		public string CreditorCode
		{
			set { myCreditorCode.SearchData = value; }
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

		public string UDF
		{
			// Writes the same value into every user-defined search; with no qualifying fields it
			// does nothing.
			set
			{
				for (int i = 0; i < myUDFSearch.Count; i++)
				{
					((SimpleSearch)myUDFSearch[i]).SearchData = value;
				}
			}
		}
	}
}
