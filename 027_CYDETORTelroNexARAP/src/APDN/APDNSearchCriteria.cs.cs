/*
 * Defines two search-criteria sets for APDN records, both built on SearchCriteria.
 * APDNSearchCriteria registers fixed SimpleSearch entries and one entry per qualifying
 * user-defined column. Its write-only properties then push the typed text into those entries.
 * APDNAdvancedSearchCriteria registers labelled text, number, boolean, memo and filter searches in
 * display order. They are grouped under two decorator headings: master fields carry the "A" prefix
 * and detail fields the "B" prefix.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APDN {
    /// <summary>
    /// Each search is created once in the constructor and kept in a field, so the setters below can
    /// change its SearchData later without registering it again.
    /// </summary>
    public class APDNSearchCriteria: SearchCriteria {
        SimpleSearch myDocNo;
        SimpleSearch mySupplierDNNo;
        SimpleSearch myCreditorCode;
        SimpleSearch myDescription;
        SimpleSearch myNote;
        /// <summary>
        /// Holds the same SimpleSearch objects that are also passed to AddSearch, so text set
        /// through UDF reaches searches the base class already knows.
        /// </summary>
        System.Collections.ArrayList myUDFSearch;
        SimpleSearch myCompanyName;

        /// <summary>
        /// Every setter is write-only and only replaces SearchData on a search built in the
        /// constructor; nothing here reads the value back.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }
        public string SupplierDNNo { set { mySupplierDNNo.SearchData = value; } }
        public string CreditorCode { set { myCreditorCode.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string Note { set { myNote.SearchData = value; } }
        public string CompanyName { set { myCompanyName.SearchData = value; } }
        /// <summary>
        /// Copies one text to every user-defined search. Two qualifying columns get the same text,
        /// and with none the loop does nothing.
        /// </summary>
        public string UDF { 
            set {
                for (int i = 0; i < myUDFSearch.Count; i++) {
                    ((SimpleSearch)myUDFSearch[i]).SearchData = value;
                }
            } 
        }
        
        /// <summary>
        /// dbSetting is used only to look up the user-defined columns, so the set of UDF searches
        /// is fixed when the object is built.
        /// </summary>
        public APDNSearchCriteria(DBSetting dbSetting) {
            myUDFSearch = new System.Collections.ArrayList();
            AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            AddSearch(mySupplierDNNo = new SimpleSearch("", "SupplierDNNo"));
            AddSearch(myCreditorCode = new SimpleSearch("", "CreditorCode"));
            // Description is the only fixed simple search given the "A" prefix; the others pass an
            // empty string.
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myNote = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));

            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // Columns come from GetUDF with the "APDN" key, and the loop below keeps only some of
            // them.
            UDFColumn[] cols = udfUtil.GetUDF("APDN");
            for(int i=0; i < cols.Length; i ++){
                // Only Memo, Text, Integer and UDF columns get a search. For example, columns of
                // types Text, Date and Integer yield two searches, and the Date column is skipped.
                if(cols[i].Type == UDFType.Memo || 
                    cols[i].Type == UDFType.Text || 
                    cols[i].Type == UDFType.Integer ||
                    cols[i].Type == UDFType.UDF ) {
                    SimpleSearch s = new SimpleSearch("", cols[i].FieldName);
                    myUDFSearch.Add(s);
                    AddSearch(s);
                }
            }
            // MatchAll is cleared on the base class after all searches are registered.
            MatchAll = false;
        }
    }

    /// <summary>
    /// Marked Serializable, so a formatter that needs this attribute can save the criteria;
    /// anything it holds from the base class must be serializable too.
    /// </summary>
    [Serializable()]
    public class APDNAdvancedSearchCriteria: SearchCriteria {
        public APDNAdvancedSearchCriteria() {
            // A SearchDecorator with an empty prefix and field name only carries a localized
            // heading for the master fields that follow.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.DNNo)));
            Add(new TextSearch("A", "SupplierDNNo", Localizer.GetString(ARAPStringId.SupplierDNNo)));
            // Fields with a dedicated control type go through AddFilter with a FilterControlType;
            // plain text and numeric fields use Add with a search type.
            AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
            AddFilter(new Filter("A", "CreditorCode",  Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            Add(new TextSearch("A", "JournalType",  Localizer.GetString(ARAPStringId.JournalType)));
            Add(new TextSearch("A", "DNType",  Localizer.GetString(ARAPStringId.DNType)));
            Add(new TextSearch("A", "Ref",  Localizer.GetString(ARAPStringId.Ref)));
            AddFilter(new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.PurchaseAgent));
            AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("A", "NetTotal",  Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("A", "PaymentAmt",  Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            Add(new NumberSearch("A", "LocalTotal2",  Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("A", "LocalTax",  Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("A", "LocalNetTotal",  Localizer.GetString(ARAPStringId.LocalNetTotal)));
            Add(new NumberSearch("A", "LocalPaymentAmt",  Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            Add(new BooleanSearch("A", "IsJournal",  Localizer.GetString(ARAPStringId.IsDebitJournal)));
            Add(new BooleanSearch("A", "Cancelled",  Localizer.GetString(ARAPStringId.Cancelled)));
            Add(new MemoSearch("A", "Note",  Localizer.GetString(ARAPStringId.Note)));
            Add(new TextSearch("A", "RefNo2",  Localizer.GetString(ARAPStringId.RefNo2)));
            Add(new TextSearch("A", "SupplierInvoiceNo",  Localizer.GetString(ARAPStringId.SupplierInvoiceNo)));
            Add(new TextSearch("A", "Reason",  Localizer.GetString(ARAPStringId.Reason)));

            // Second heading; every entry after it uses the "B" prefix for detail fields.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.DebitAC)));
            // Description and Tax appear in both groups, and only the "A" or "B" prefix tells the
            // master and detail columns apart.
            Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new NumberSearch("B", "ToAccountRate",  Localizer.GetString(ARAPStringId.ToAccRate)));
            AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            // Like the master Tax at the "A" prefix, this one is labelled with the same Tax
            // string, so the heading above is what separates them on screen.
            Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new TextSearch("B", "TaxPermitNo",  Localizer.GetString(ARAPStringId.TaxPermitNo)));
        }
    }
}
