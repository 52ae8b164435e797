/*
 * Defines three search criteria sets for AR refunds, each built by registering search objects on
 * the SearchCriteria base in its constructor. The first backs a simple search: a fixed set of
 * document fields plus the text, varchar, decimal and boolean user-defined fields of ARRefund,
 * each fed through write-only properties. The other two list master fields under prefix A and
 * detail fields under prefix B, each section opened by a localized heading decorator; only the one
 * that takes a DBSetting appends user-defined fields into those sections.
 */
using System;
using System.Collections;
using System.Data;


namespace CYDETOR.TelroNex.ARAP.ARRefund
{
	/// <summary>
	/// The write-only properties only set the text a search object looks for; how it is matched
	/// belongs to SimpleSearch and the base class.
	/// </summary>
	public class ARRefundSearchCriteria:SearchFilter.SearchCriteria
	{
		private SearchFilter.SimpleSearch myDocNo;
		private SearchFilter.SimpleSearch myDocNo2;
		private SearchFilter.SimpleSearch myDebtorCode;
		private SearchFilter.SimpleSearch myDescription;
		private SearchFilter.SimpleSearch myNote;
		private SearchFilter.SimpleSearch myCompanyName;
		/// <summary>
		/// Holds only the user-defined searches so the UDF property can reach them apart from the
		/// fixed fields; each is also registered through AddSearch.
		/// </summary>
		private ArrayList myUDFSearch;

		public string DocNo{set{myDocNo.SearchData=value;}}
		public string DocNo2{set{myDocNo2.SearchData=value;}}
		public string DebtorCode{set{myDebtorCode.SearchData=value;}}
		public string Description{set{myDescription.SearchData=value;}}
		public string Note{set{myNote.SearchData=value;}}
		public string CompanyName{set{myCompanyName.SearchData=value;}}
		/// <summary>
		/// Sets the same value on every user-defined search at once; when no user-defined field
		/// qualified, the list is empty and the value goes nowhere.
		/// </summary>
		public string UDF
		{
			set
			{
				for(int i=0; i<myUDFSearch.Count; i++)
				{
					((SearchFilter.SimpleSearch)myUDFSearch[i]).SearchData=value;
				}
			}
		}

		public ARRefundSearchCriteria(CYDETOR.Data.DBSetting dbSetting):base()
		{
			myUDFSearch = new ArrayList();

			// Each assignment inside AddSearch keeps a field pointing at the object just
			// registered, so the properties above change the same instance the base class holds.
			AddSearch(myDocNo=new SearchFilter.SimpleSearch("", "DocNo"));
			AddSearch(myDocNo2=new SearchFilter.SimpleSearch("", "DocNo2"));
			AddSearch(myDebtorCode=new SearchFilter.SimpleSearch("", "DebtorCode"));
			// Description alone carries the A prefix; the other fixed searches use an empty one.
			AddSearch(myDescription=new SearchFilter.SimpleSearch("A", "Description"));
			AddSearch(myNote=new SearchFilter.SimpleSearch("", "Note"));
			AddSearch(myCompanyName=new SearchFilter.SimpleSearch("", "CompanyName"));
			// UDFUtil supplies the user-defined columns for ARRefund; the loop keeps four types,
			// so a column of any other type gets no simple search.
			CYDETOR.TelroNex.UDF.UDFColumn[] columns = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).GetUDF("ARRefund");
			for(int i=0; i<columns.Length; i++)
			{
				if (columns[i].Type == CYDETOR.TelroNex.UDF.UDFType.Text ||
					columns[i].Type == CYDETOR.TelroNex.UDF.UDFType.Varchar ||
					columns[i].Type == CYDETOR.TelroNex.UDF.UDFType.Decimal ||
					columns[i].Type == CYDETOR.TelroNex.UDF.UDFType.Boolean)
				{
					// Each kept column searches on its own field name with no prefix.
					SearchFilter.SimpleSearch udfSearch = new SearchFilter.SimpleSearch("", columns[i].FieldName);
					myUDFSearch.Add(udfSearch);
					AddSearch(udfSearch);
				}
			}
            // Set once every fixed and user-defined search is registered; how the flag combines
            // them is decided by the base class.
            MatchAll = false;		
		}
	}

	/// <summary>
	/// Builds the same master and detail list every time with no database lookup, so no
	/// user-defined fields appear in it.
	/// </summary>
	[Serializable]
	public class ARRefundAdvancedSearchCriteria:SearchFilter.SearchCriteria
	{
		public ARRefundAdvancedSearchCriteria():base()
		{
			// The decorator carries only a localized heading and marks where the master section
			// starts; the second one opens the detail section.
			Add(new SearchFilter.SearchDecorator("", "", Localization.Localizer.GetString(ARAPStringId.MasterSearchFields)));
			Add(new SearchFilter.TextSearch("A", "DocNo", Localization.Localizer.GetString(ARAPStringId.PVNo)));
			Add(new SearchFilter.TextSearch("A", "DocNo2", Localization.Localizer.GetString(ARAPStringId.DocNo2B)));
			// Date, debtor and currency are registered through AddFilter, while the other master
			// fields go through Add.
			AddFilter(new SearchFilter.Filter("A", "DocDate", Localization.Localizer.GetString(ARAPStringId.Date), SearchFilter.FilterControlType.Date));
			AddFilter(new SearchFilter.Filter("A", "DebtorCode", Localization.Localizer.GetString(ARAPStringId.Debtor), SearchFilter.FilterControlType.Debtor));
			Add(new SearchFilter.TextSearch("A", "CompanyName", Localization.Localizer.GetString(ARAPStringId.CompanyName)));
			Add(new SearchFilter.TextSearch("A", "ProjNo", Localization.Localizer.GetString(ARAPStringId.ProjectNo))); 
			Add(new SearchFilter.TextSearch("A", "DeptNo", Localization.Localizer.GetString(ARAPStringId.DepartmentNo)));
			Add(new SearchFilter.TextSearch("A", "Description", Localization.Localizer.GetString(ARAPStringId.Description)));
			AddFilter(new SearchFilter.Filter("A", "CurrencyCode", Localization.Localizer.GetString(ARAPStringId.CurrencyCode), SearchFilter.FilterControlType.Currency));
			Add(new SearchFilter.NumberSearch("A", "ToDebtorRate", Localization.Localizer.GetString(ARAPStringId.ToDebtorRate)));
			Add(new SearchFilter.NumberSearch("A", "ToHomeRate", Localization.Localizer.GetString(ARAPStringId.ToHomeRate)));
			Add(new SearchFilter.NumberSearch("A", "PaymentAmt", Localization.Localizer.GetString(ARAPStringId.Amount)));
			Add(new SearchFilter.NumberSearch("A", "LocalPaymentAmt", Localization.Localizer.GetString(ARAPStringId.LocalAmount)));
			Add(new SearchFilter.NumberSearch("A", "KnockOffAmt", Localization.Localizer.GetString(ARAPStringId.KnockOffAmount)));
			Add(new SearchFilter.BooleanSearch("A", "Cancelled", Localization.Localizer.GetString(ARAPStringId.Cancelled)));
			Add(new SearchFilter.MemoSearch("A", "Note", Localization.Localizer.GetString(ARAPStringId.Note)));

			Add(new SearchFilter.SearchDecorator("", "", Localization.Localizer.GetString(ARAPStringId.DetailSearchFields)));
			// Fields from here on use the B prefix, the detail side of the search.
			Add(new SearchFilter.TextSearch("B", "PaymentMethod", Localization.Localizer.GetString(ARAPStringId.PaymentMethod)));
			Add(new SearchFilter.TextSearch("B", "PaymentBy", Localization.Localizer.GetString(ARAPStringId.PaymentBy)));
			Add(new SearchFilter.NumberSearch("B", "ToBankRate", Localization.Localizer.GetString(ARAPStringId.ToBankRate)));
			Add(new SearchFilter.TextSearch("B", "ChequeNo", Localization.Localizer.GetString(ARAPStringId.ChequeNo)));
			Add(new SearchFilter.NumberSearch("B", "FloatDay", Localization.Localizer.GetString(ARAPStringId.FloatDay)));
			Add(new SearchFilter.NumberSearch("B", "BankCharge", Localization.Localizer.GetString(ARAPStringId.BankCharge)));
			Add(new SearchFilter.NumberSearch("B", "PaymentAmt", Localization.Localizer.GetString(ARAPStringId.PaymentAmount)));

			Add(new SearchFilter.BooleanSearch("B", "IsRCHQ", Localization.Localizer.GetString(ARAPStringId.IsReturnedCheque)));
			// This date filter is registered through Add, while the master date filter above went
			// through AddFilter.
			Add(new SearchFilter.Filter("B", "RCHQDate", Localization.Localizer.GetString(ARAPStringId.ReturnChequeDate), SearchFilter.FilterControlType.Date));           

		}
	}

	/// <summary>
	/// Takes a DBSetting so user-defined fields can be read from the database and merged into both
	/// sections.
	/// </summary>
	[Serializable]
	public class ARRefundAdvanceCriteria:SearchFilter.SearchCriteria
	{
		
		public ARRefundAdvanceCriteria(CYDETOR.Data.DBSetting dbSetting):base()
		{
			Add(new SearchFilter.SearchDecorator("", "", Localization.Localizer.GetString(ARAPStringId.MasterSearchFields)));
			// Every entry goes through Add, filters included; number, dates, debtor, currency,
			// project, department and users are Filters with a matching control type.
			Add(new SearchFilter.Filter("A", "DocNo", Localization.Localizer.GetString(ARAPStringId.ARRefundNo), SearchFilter.FilterControlType.ARRefund));
			Add(new SearchFilter.Filter("A", "DocDate", Localization.Localizer.GetString(ARAPStringId.ARRefundDate), SearchFilter.FilterControlType.Date));
			Add(new SearchFilter.Filter("A", "DebtorCode", Localization.Localizer.GetString(ARAPStringId.DebtorCode), SearchFilter.FilterControlType.Debtor));
			Add(new SearchFilter.TextSearch("A", "Description", Localization.Localizer.GetString(ARAPStringId.Description)));
			Add(new SearchFilter.NumberSearch("A", "PaymentAmt", Localization.Localizer.GetString(ARAPStringId.PaymentAmount)));
			Add(new SearchFilter.NumberSearch("A", "LocalPaymentAmt", Localization.Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
			Add(new SearchFilter.NumberSearch("A", "KnockOffAmt", Localization.Localizer.GetString(ARAPStringId.KnockOffAmount)));
			Add(new SearchFilter.Filter("A", "CurrencyCode", Localization.Localizer.GetString(ARAPStringId.CurrencyCode), SearchFilter.FilterControlType.Currency));
			Add(new SearchFilter.NumberSearch("A", "ToDebtorRate", Localization.Localizer.GetString(ARAPStringId.ToDebtorRate)));
			Add(new SearchFilter.NumberSearch("A", "ToHomeRate", Localization.Localizer.GetString(ARAPStringId.ToHomeRate)));
			Add(new SearchFilter.Filter("A", "ProjNo", Localization.Localizer.GetString(ARAPStringId.Project), SearchFilter.FilterControlType.Project));
			Add(new SearchFilter.Filter("A", "DeptNo", Localization.Localizer.GetString(ARAPStringId.Department), SearchFilter.FilterControlType.Department));
			Add(new SearchFilter.MemoSearch("A", "Note", Localization.Localizer.GetString(ARAPStringId.Note)));
			// User IDs use the User control type and the timestamps DateTime rather than Date.
			Add(new SearchFilter.Filter("A", "CreatedUserID", Localization.Localizer.GetString(ARAPStringId.CreatedUserID), SearchFilter.FilterControlType.User));
			Add(new SearchFilter.Filter("A", "LastModifiedUserID", Localization.Localizer.GetString(ARAPStringId.LastModifiedUserID), SearchFilter.FilterControlType.User));            
			Add(new SearchFilter.Filter("A", "CreatedTimeStamp", Localization.Localizer.GetString(ARAPStringId.CreatedTimestamp), SearchFilter.FilterControlType.DateTime));
			Add(new SearchFilter.Filter("A", "LastModified", Localization.Localizer.GetString(ARAPStringId.LastModified), SearchFilter.FilterControlType.DateTime));

			Add(new SearchFilter.BooleanSearch("A", "Cancelled", Localization.Localizer.GetString(ARAPStringId.CancelledDocument)));
            // Called after the master fields and before the detail heading, so the ARRefund
            // user-defined fields follow the master section under prefix A.
            new UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARRefund", "A");

			Add(new SearchFilter.SearchDecorator("", "", Localization.Localizer.GetString(ARAPStringId.DetailSearchFields)));
			Add(new SearchFilter.Filter("B", "PaymentMethod", Localization.Localizer.GetString(ARAPStringId.PaymentMethod), SearchFilter.FilterControlType.PaymentMethod));
			Add(new SearchFilter.TextSearch("B", "PaymentBy", Localization.Localizer.GetString(ARAPStringId.PaymentBy)));
			// PaymentAmt appears on both sides and is told apart by the A and B prefixes.
			Add(new SearchFilter.NumberSearch("B", "PaymentAmt", Localization.Localizer.GetString(ARAPStringId.PaymentAmount)));
			Add(new SearchFilter.NumberSearch("B", "DebtorPaymentAmt", Localization.Localizer.GetString(ARAPStringId.DebtorPaymentAmount)));
			Add(new SearchFilter.TextSearch("B", "ChequeNo", Localization.Localizer.GetString(ARAPStringId.ChequeNo)));
			Add(new SearchFilter.NumberSearch("B", "BankCharge", Localization.Localizer.GetString(ARAPStringId.BankCharge)));
			Add(new SearchFilter.BooleanSearch("B", "IsRCHQ", Localization.Localizer.GetString(ARAPStringId.ReturnCheque)));
			Add(new SearchFilter.Filter("B", "RCHQDate", Localization.Localizer.GetString(ARAPStringId.ReturnChequeDate), SearchFilter.FilterControlType.Date));
			// Detail user-defined fields come from ARRefundDTL, take prefix B and are placed after
			// all fixed detail fields.
			new UDF.UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARRefundDTL", "B");
        
		}
	}
}
