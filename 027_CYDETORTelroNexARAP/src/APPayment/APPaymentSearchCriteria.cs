/*
 * Holds a quick-search criteria set for AP payments in which one text value can be pushed into
 * several columns at once. The constructor creates a SimpleSearch for each fixed column plus one
 * for each text-like user-defined field. Each write-only property stores its value as that
 * search's SearchData. MatchAll is switched off only after all searches are added.
 */
using System;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment
	{
	public class APPaymentSearchCriteria : SearchCriteria
		{
		SimpleSearch myDocNo;
		SimpleSearch myDocNo2;
		SimpleSearch myCreditorCode;
		SimpleSearch myDescription;
		SimpleSearch myNote;
		SimpleSearch myCompanyName;
		/// <summary>
		/// Holds only the user-defined field searches, so the UDF setter can reach them apart from
		/// the fixed columns.
		/// </summary>
		ArrayList myUDFSearch;

		public string DocNo
			{
			set
				{
				myDocNo.SearchData = value;
				}
			}

		public string DocNo2
			{
			set
				{
				myDocNo2.SearchData = value;
				}
			}

		public string CreditorCode
			{
			set
				{
				myCreditorCode.SearchData = value;
				}
			}

		public string Description
			{
			set
				{
				myDescription.SearchData = value;
				}
			}

		public string Note
			{
			set
				{
				myNote.SearchData = value;
				}
			}

		public string CompanyName
			{
			set
				{
				myCompanyName.SearchData = value;
				}
			}

		public string UDF
			{
			set
				{
				// The same value goes to every UDF search; with no qualifying UDF columns the list
				// is empty and this does nothing.
				for (int i = 0; i < myUDFSearch.Count; i++)
					((SimpleSearch)myUDFSearch[i]).SearchData = value;
				}
			}

		public APPaymentSearchCriteria(DBSetting dbSetting)
			{
			myUDFSearch = new ArrayList();
			this.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
			this.AddSearch(myDocNo2 = new SimpleSearch("", "DocNo2"));
			this.AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
			// Description alone is given the "A" qualifier; the other fixed columns use an empty
			// one.
			this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
			this.AddSearch(myNote = new SimpleSearch("", "Note"));
			this.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

			UDFUtil util = new UDFUtil(dbSetting);
			UDFColumn[] columns = util.GetUDF("APPayment");
			for (int i = 0; i < columns.Length; i++)
				{
				// Only Text, Number, Integer and Memo UDF types get a search, and any other type
				// is skipped.
				if (columns[i].Type == UDFType.Text || 
					columns[i].Type == UDFType.Number || 
					columns[i].Type == UDFType.Integer ||
					columns[i].Type == UDFType.Memo)
					{
					SimpleSearch search = new SimpleSearch("", columns[i].FieldName);
					myUDFSearch.Add(search);
					this.AddSearch(search);
					}
				}
			this.MatchAll = false;
			}
		}
	}
