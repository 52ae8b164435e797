/*
 * Builds the quick-search criteria for invoices from a DBSetting. The constructor adds five fixed
 * SimpleSearch entries, plus one per user-defined ARInvoice column whose type is a normal text
 * box, yes/no check box, look-up edit or number text box. Each entry is kept in a field and also
 * passed to AddSearch. The write-only properties set SearchData on those kept entries, and UDF
 * writes the same value to every user-defined entry.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class ARInvoiceSearchCriteria : SearchCriteria
    {
        private SimpleSearch myDocNo;
        private SimpleSearch myDebtorCode;
        private SimpleSearch myDescription;
        private SimpleSearch myNote;
        private SimpleSearch myCompanyName;
        private ArrayList myUDFSearch;

        public string DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }
        
        public string DebtorCode
        {
            set
            {
                myDebtorCode.SearchData = value;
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
                for (int i = 0; i < myUDFSearch.Count; i++)
                {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value;
                }
            }
        }

        public ARInvoiceSearchCriteria(DBSetting dbSetting)
        {
            // Created before the loop below because the UDF setter walks this list. With no
            // matching columns it stays empty, and setting UDF then does nothing.
            myUDFSearch = new ArrayList();
            AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            AddSearch(myDebtorCode = new SimpleSearch("", "DebtorCode"));
            // Description is the only fixed entry given alias "A"; the others pass an empty alias.
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myNote = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));
            UDFUtil lUtil = new UDFUtil(dbSetting);
            UDFColumn[] lUDFColumn = lUtil.GetUDF("ARInvoice");
            for (int x = 0; x < lUDFColumn.Length; x++)
            {
                // Columns of any other type are skipped. For example, four columns of which one
                // has another type add three entries.
                if ((lUDFColumn[x].Type == UDFType.NormalTextBox) || (lUDFColumn[x].Type == UDFType.YesNoCheckBox) || (lUDFColumn[x].Type == UDFType.LookUpEdit) || (lUDFColumn[x].Type == UDFType.NumberTextBox))
                {
                    SimpleSearch lSimpleSearch = new SimpleSearch("", lUDFColumn[x].FieldName);
                    myUDFSearch.Add(lSimpleSearch);
                    AddSearch(lSimpleSearch);
                }
            }
            // Set only after the fixed and user-defined entries have all been registered.
            MatchAll = false;
        }
    }
}
