/*
 * Sets up a quick search over AP invoices. The constructor registers a SimpleSearch for each fixed
 * column and one for each user-defined column of a searchable type. Write-only properties then
 * copy the user's text into those searches.
 */
using System;
using System.ComponentModel;

using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APInvoice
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
        /// Holds only the UDF searches built in the constructor, so the UDF setter can reach them
        /// as a group.
        /// </summary>
        private System.Collections.ArrayList myUDFSearch;

        public APInvoiceSearchCriteria(DBSetting dbSetting)
        {
            myUDFSearch = new System.Collections.ArrayList();

			base.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            base.AddSearch(mySupplierInvoiceNo = new SimpleSearch("", "SupplierInvoiceNo"));
            base.AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
            // Description is the only fixed column given the "A" qualifier; the others pass an
            // empty one.
            base.AddSearch(myDescription = new SimpleSearch("A", "Description"));
            base.AddSearch(myNote = new SimpleSearch("", "Note"));
            base.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

            // The user-defined columns are read through dbSetting at construction, so the set of
            // searches depends on that database.
            UDFColumn[] column = new UDFUtil(dbSetting).GetUDF(UDFTable.APInvoice);

            for (int i = 0; i < column.Length; i++)
            {
                // Only char, numeric, memo and integer UDFs get a search; a column of any other
                // type is skipped.
                if ((column[i].Type == UDFType.ftChar) ||
                    (column[i].Type == UDFType.ftNumeric) ||
                    (column[i].Type == UDFType.ftMemo)||
                    (column[i].Type == UDFType.ftInteger))
                {                    
                    SimpleSearch mySearch = new SimpleSearch("", column[i].FieldName);
                    myUDFSearch.Add(mySearch);
                    base.AddSearch(mySearch);
                }
            }

            // This is set only after every search has been added.
            MatchAll = false;
        }

		public string DocNo
		{
			set	{myDocNo.SearchData = value ;}
		}

		public string SupplierInvoiceNo
		{
			set	{mySupplierInvoiceNo.SearchData = value ;}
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
			set	{myCompanyName.SearchData = value ;}
        }

        public string UDF
        {
            set {
                // Every UDF search gets the same text; when no UDF qualified, the list is empty
                // and the value is dropped.
                for (int i = 0; i < myUDFSearch.Count; i++)
                {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value;
                }
            }
        }
	}
}
