/*
 * Defines two search criteria types for invoices. ARInvoiceSearchCriteria takes a DBSetting and
 * registers five fixed SimpleSearch entries. It adds one more entry per user-defined ARInvoice
 * column of type Text, Double, Int or DateTime, and its write-only properties set SearchData on
 * these entries, with UDF writing one value to all user-defined entries.
 * ARInvoiceAdvancedSearchCriteria takes no arguments and lays out a header with master fields
 * under alias "A", then a header with detail fields under alias "B". Its captions come from
 * Localizer.GetString, typed searches go through Add, and fields with a chooser control go through
 * AddFilter with a FilterControlType.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class ARInvoiceSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Each of these fields is assigned once in the constructor and also passed to AddSearch.
        /// The properties below only write to them and offer no way to read a value back.
        /// </summary>
        SimpleSearch myDocNo;
        SimpleSearch myDebtorCode;
        SimpleSearch myDescription;
        SimpleSearch myNote;
        SimpleSearch myCompanyName;
        ArrayList myUDFSearch;

        public string DocNo
        {
            set { myDocNo.SearchData = value;}
        }

        public string DebtorCode
        {
            set { myDebtorCode.SearchData = value;}
        }

        public string Description
        {
            set { myDescription.SearchData = value;}
        }

        public string Note
        {
            set { myNote.SearchData = value;}
        }

        public string CompanyName
        {
            set { myCompanyName.SearchData = value;}
        }

        /// <summary>
        /// Assigns the same value to every user-defined entry. With two matching UDF columns, one
        /// assignment updates both; with none, it does nothing.
        /// </summary>
        public string UDF
        {
            set {
                for(int i=0 ; i<myUDFSearch.Count ; i++)
                    ((SimpleSearch )myUDFSearch[i]).SearchData = value;
            }
        }

        public ARInvoiceSearchCriteria(DBSetting dbSetting)
        {
            // Created before the loop so the list exists even when GetUDF returns no columns.
            myUDFSearch = new ArrayList();
            this.AddSearch(myDocNo = new SimpleSearch("", "DocNo"));
            this.AddSearch(myDebtorCode = new SimpleSearch("", "DebtorCode"));
            // Description is the only fixed entry given alias "A"; the other fixed entries use an
            // empty alias.
            this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
            this.AddSearch(myNote = new SimpleSearch("", "Note"));
            this.AddSearch(myCompanyName = new SimpleSearch("", "CompanyName"));
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting);
            // Looks up the user-defined columns registered under the name "ARInvoice", using the
            // DBSetting passed to the constructor.
            CYDETOR.TelroNex.UDF.UDFColumn[] cols = udfUtil.GetUDF("ARInvoice");
            for (int i = 0; i < cols.Length; i++)
            {
                // Only these four column types get a search entry, and every other type is left
                // out. For example, three Text columns and one of another type add three entries.
                if (cols[i].Type == CYDETOR.TelroNex.UDF.UDFType.Text ||
                    cols[i].Type == CYDETOR.TelroNex.UDF.UDFType.Double ||
                    cols[i].Type == CYDETOR.TelroNex.UDF.UDFType.Int ||
                    cols[i].Type == CYDETOR.TelroNex.UDF.UDFType.DateTime)
                {
                    SimpleSearch simpleSearch = new SimpleSearch("", cols[i].FieldName);
                    this.myUDFSearch.Add(simpleSearch);
                    this.AddSearch(simpleSearch);
                }
            }
            // Set after all fixed and user-defined entries are registered.
            this.MatchAll = false;
        }
    }

    /// <summary>
    /// Marked serializable so an instance can go through .NET runtime serialization.
    /// </summary>
    [Serializable]
    public class ARInvoiceAdvancedSearchCriteria : SearchCriteria
    {
        public ARInvoiceAdvancedSearchCriteria()
        {
            // A decorator has an empty alias and field name and holds only a caption. It is added
            // just before the group of fields it heads.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.InvoiceNo)));
            // Date, debtor, agent, term and currency columns go through AddFilter with a
            // FilterControlType, unlike the typed entries passed to Add.
            this.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            this.AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
            this.AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
            this.Add(new TextSearch("A","CompanyName",Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            this.AddFilter(new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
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
            // Cancelled is registered as a BooleanSearch and Note as a MemoSearch, the only
            // entries of those two types.
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));

            this.Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));

            // The detail-line fields follow under alias "B". Description and Tax appear again here
            // and differ from the master entries only by their alias.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            this.Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.SalesAC)));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
            this.AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo),FilterControlType.Project));
            this.AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new TextSearch("B","TaxExportCountry",Localizer.GetString(ARAPStringId.TaxExportCountry)));
            this.Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
        }
    }
}
