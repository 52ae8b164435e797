/*
 * Builds two sets of search criteria for AP invoices, both derived from SearchCriteria. The basic
 * set holds one SimpleSearch per fixed field and one per qualifying user-defined field, which it
 * reads from the database when constructed. Its write-only properties put a typed value into the
 * matching search. The advanced set takes no arguments and lists typed searches and filters in two
 * groups, each headed by a SearchDecorator. The first group is tagged "A" and the second "B". The
 * two classes share no state.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// Keeps its own references to each search it registers with the base class, so the setters
    /// below can fill them in after construction.
    /// </summary>
    public class APInvoiceSearchCriteria : SearchCriteria
    {
        SimpleSearch myDocNo;
        SimpleSearch mySupplierInvoiceNo;
        SimpleSearch myCreditorCode;		
		SimpleSearch myDescription;
        SimpleSearch myNote;
		SimpleSearch myCompanyName;
        /// <summary>
        /// Holds only the UDF searches, in the order the UDF columns were returned. The UDF setter
        /// relies on this list to reach all of them at once.
        /// </summary>
        ArrayList myUDFSearch;

        /// <summary>
        /// dbSetting is used only to load the UDF columns for "APInvoice". Searches added here
        /// exist for the life of the object, and their data is supplied later through the setters.
        /// </summary>
        public APInvoiceSearchCriteria(DBSetting dbSetting)
        {
            myUDFSearch = new ArrayList();

            this.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            this.AddSearch(mySupplierInvoiceNo = new SimpleSearch("", "SupplierInvoiceNo"));
            this.AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));                                 
            // Description is the only fixed search created with "A" as its first argument; the
            // others pass an empty string.
            this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
            this.AddSearch(myNote = new SimpleSearch("", "Note"));
            this.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

            UDFUtil udfUtil = new UDFUtil(dbSetting);
            UDFColumn[] uDFColumns = udfUtil.GetUDF("APInvoice");
            int i;
            for (i = 0; i < uDFColumns.Length;i++)
            {
                // Only alphanumeric, numeric, memo and date UDF columns get a search. A column of
                // any other type is skipped. If no column qualifies, myUDFSearch stays empty.
                if (uDFColumns[i].Type == UDFType.AlphanumericType ||
                    uDFColumns[i].Type == UDFType.NumericType ||
                    uDFColumns[i].Type == UDFType.MemoType ||
                    uDFColumns[i].Type == UDFType.DateType)
                {
                    SimpleSearch search = new SimpleSearch("", uDFColumns[i].FieldName);
                    myUDFSearch.Add(search);
                    // Each UDF search is added both to the local list and to the base criteria, so
                    // the base class includes it and the UDF setter can reach it.
                    this.AddSearch(search);
                }
            }

            // Set after every search has been added, so it governs the fixed searches and the UDF
            // searches alike.
            MatchAll = false;
        }

        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }		

        public string SupplierInvoiceNo
        {
            set
            {
                mySupplierInvoiceNo.SearchData = value;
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

        /// <summary>
        /// Writes the same value into every UDF search. For example, with three qualifying UDF
        /// columns, setting "ABC" gives all three the data "ABC". With none, the setter does
        /// nothing.
        /// </summary>
        public string UDF
        {
            set
            {
                int i;
                for (i = 0; i < myUDFSearch.Count; i++)
                {
                   ((SimpleSearch)(myUDFSearch[i])).SearchData = value; 
                }          
            }
        }
    }

    /// <summary>
    /// The order of the Add and AddFilter calls below sets the order of the entries in these
    /// criteria. Each decorator passes empty first and second arguments and a localized heading.
    /// </summary>
    [Serializable]
	public class APInvoiceAdvancedSearchCriteria : SearchCriteria
	{		        
		public APInvoiceAdvancedSearchCriteria() :base()
		{
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));

			// Master fields carry "A". Some field names, such as Description and Tax, appear again
			// below with "B", and that first argument is the only thing that tells them apart.
			this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.InvoiceNo)));
            this.Add(new TextSearch("A", "SupplierInvoiceNo", Localizer.GetString(ARAPStringId.SupplierInvoiceNo)));
			// Fields that take a FilterControlType go through AddFilter, while fields given as
			// typed searches go through Add.
			this.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
			this.AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
			this.AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));	
            this.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            this.AddFilter(new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
            this.AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
			this.AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));			
            this.Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            this.Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            this.Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            this.Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
            this.Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));	

            // Marks the start of the "B" entries, the ones labelled as detail search fields.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));

            this.Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.PurchaseAcc)));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
            this.AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            this.AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount))); 
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));            
            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo))); 
		}				
	}	
}
