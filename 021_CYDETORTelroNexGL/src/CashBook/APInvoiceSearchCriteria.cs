/*
 * Builds the search definitions for accounts payable invoices. APInvoiceSearchCriteria registers
 * fixed invoice columns plus qualifying APInvoice user-defined columns, and each write-only
 * property stores a search term in the matching SimpleSearch. MatchAll is cleared once all
 * searches are added. APInvoiceAdvancedSearchCriteria lays out a form of master fields under "A"
 * and detail fields under "B", each group headed by a decorator.
 */
using System;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using System.Collections;

namespace CYDETOR.TelroNex.GL.CashBook
{
	public class APInvoiceSearchCriteria : SearchCriteria
	{
        private SimpleSearch myDocNo;
        private SimpleSearch mySupplierInvoiceNo;
        private SimpleSearch myCreditorCode;
        private SimpleSearch myDescription;
        private SimpleSearch myNote;
        private SimpleSearch myCompanyName;
        /// <summary>
        /// Keeps only the SimpleSearch objects made for user-defined columns, so the UDF setter can
        /// reach them; each is also registered through AddSearch.
        /// </summary>
        private ArrayList myUDFSearch;

		public string DocNo
		{
			set { myDocNo.SearchData = value; }
		}

		public string SupplierInvoiceNo
		{
			set { mySupplierInvoiceNo.SearchData = value; }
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
			// Writes the same term into every user-defined column search; with no qualifying
			// columns this does nothing.
			set
			{
				for (int i = 0; i < myUDFSearch.Count; i++)
				{
					((SimpleSearch)myUDFSearch[i]).SearchData = value;
				}
			}
		}

		public APInvoiceSearchCriteria(DBSetting dbSetting)
		{
			myUDFSearch = new ArrayList();
            
			// Each field is assigned inside the AddSearch call, so the field and the registered
			// search are the same object and later property sets change what was registered. The
			// setters dereference these fields, so they rely on this constructor having run.
			AddSearch(myDocNo = new SimpleSearch("","DocNo"));
			AddSearch(mySupplierInvoiceNo = new SimpleSearch("","SupplierInvoiceNo"));
			AddSearch(myCreditorCode = new SimpleSearch("","CreditorCode"));
            // Description is the only fixed search given "A" as its first argument; the others
            // pass an empty string.
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myNote = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

			UDFUtil udfUtil = new UDFUtil(dbSetting);

			UDFColumn[] udfColumns = udfUtil.GetUDF("APInvoice");
			for(int i = 0; i < udfColumns.Length;i++)
			{
                // Only Character, Image, Memo and Number columns get a search; any other type is
                // skipped and gets no entry in myUDFSearch.
                if (udfColumns[i].Type == UDFType.Character || udfColumns[i].Type == UDFType.Image || udfColumns[i].Type == UDFType.Memo || udfColumns[i].Type == UDFType.Number)
				{
					SimpleSearch ss = new SimpleSearch("",udfColumns[i].FieldName);
					myUDFSearch.Add(ss);
					AddSearch(ss);
				}
			}
            MatchAll = false;
		}
	}
	[Serializable]
	public class APInvoiceAdvancedSearchCriteria : SearchCriteria
	{
		public APInvoiceAdvancedSearchCriteria()
		{
			// Decorators with empty first and second arguments carry only a heading label,
			// separating the master and detail groups.
			Add(new SearchDecorator("", "", "Master Search Fields"));
			Add(new TextSearch("A", "DocNo", "Invoice No."));
			Add(new TextSearch("A", "SupplierInvoiceNo", "Supplier IV No."));
            // Filters take a FilterControlType for fields picked through a control, such as a date
            // range or creditor; plain text, number and memo fields use Add.
            AddFilter(new Filter("A", "DocDate", "Date", FilterControlType.DateRange));
            AddFilter(new Filter("A", "DueDate", "Due Date", FilterControlType.DateRange));
            AddFilter(new Filter("A", "CreditorCode", "Creditor", FilterControlType.Creditor));
			Add(new TextSearch("A", "CompanyName", "Company Name"));
			Add(new TextSearch("A", "JournalType", "Journal Type"));
            AddFilter(new Filter("A", "PurchaseAgent", "Agent", FilterControlType.PurchaseAgent));
            AddFilter(new Filter("A", "DisplayTerm", "Credit Term", FilterControlType.DisplayTerm));
			Add(new TextSearch("A", "Description", "Description"));
			AddFilter(new Filter("A", "CurrencyCode", "Currency Code", FilterControlType.Currency));
			Add(new NumberSearch("A", "CurrencyRate", "Currency Rate"));
			Add(new NumberSearch("A", "Total2", "Total"));
			Add(new NumberSearch("A", "Tax", "Tax"));
			Add(new NumberSearch("A", "NetTotal", "Net Total"));
			Add(new NumberSearch("A", "PaymentAmt", "Payment Amount"));
			Add(new NumberSearch("A", "Outstanding", "Outstanding"));
			Add(new NumberSearch("A", "LocalTotal2", "Local Total"));
			Add(new NumberSearch("A", "LocalTax", "Local Tax"));
			Add(new NumberSearch("A", "LocalNetTotal", "Local Net Total"));
			Add(new NumberSearch("A", "LocalPaymentAmt", "Local Payment Amount"));
            Add(new MemoSearch("A", "Note", "Note"));
			Add(new TextSearch("A", "RefNo2", "Ref. No. 2"));

			Add(new SearchDecorator("", "", "Detail Search Fields"));
			// From here fields use "B", the detail group under the second heading.
			Add(new TextSearch("B", "AccNo", "Purchase A/C"));
			Add(new TextSearch("B", "Description", "Description"));
			Add(new NumberSearch("B", "ToAccountRate", "To Acc. Rate"));
            AddFilter(new Filter("B", "ProjNo", "Projec tNo", FilterControlType.ProjectNo));
            AddFilter(new Filter("B", "DeptNo", "Department No", FilterControlType.DepartmentNo));
			Add(new TextSearch("B", "TaxType", "Tax Code"));
			Add(new NumberSearch("B", "Amount", "Amount"));
			Add(new NumberSearch("B", "Tax", "Tax"));
			Add(new TextSearch("B", "TaxPermitNo", "Tax Permit No."));
		}
		
	}
}
