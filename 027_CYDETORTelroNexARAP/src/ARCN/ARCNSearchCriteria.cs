/*
 * Builds two sets of search criteria for ARCN records on top of the SearchFilter framework.
 * ARCNSearchCriteria is a quick search: its constructor registers fixed simple searches plus one
 * per user-defined field read through UDFUtil for "ARCN", and its write-only properties copy a
 * typed value into those searches. ARCNAdvancedSearchCriteria lists typed searches and filters in
 * two groups: master columns under alias "A" and detail columns under alias "B". Both groups take
 * their labels from Localizer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	/// <summary>
	/// ARCN Search Criteria
	/// </summary>
    public class ARCNSearchCriteria : SearchFilter.SearchCriteria
    {
        /// <summary>
        /// Each field is also registered through AddSearch in the constructor, so setting
        /// SearchData later changes a search that the criteria already holds.
        /// </summary>
        SearchFilter.SimpleSearch myDocNo;
        SearchFilter.SimpleSearch myDebtorCode;
        SearchFilter.SimpleSearch myDescription;
        SearchFilter.SimpleSearch myNote;
        SearchFilter.SimpleSearch myCompanyName;
        /// <summary>
        /// Holds only the user-defined field searches, all SimpleSearch instances, so the UDF
        /// setter can reach them apart from the fixed ones.
        /// </summary>
        ArrayList myUDFSearch;
        /// <summary>
        /// The setters have no getters and rely on the constructor having assigned every field.
        /// </summary>
        public string DocNo { set { myDocNo.SearchData = value; } }
        public string DebtorCode { set { myDebtorCode.SearchData = value; } }
        public string Description { set { myDescription.SearchData = value; } }
        public string Note { set { myNote.SearchData = value; } }
        public string CompanyName { set { myCompanyName.SearchData = value; } }
        /// <summary>
        /// Writes the same value into every user-defined field search; for example, with two
        /// qualifying fields, setting "abc" puts "abc" into both. With no qualifying fields the
        /// loop does nothing.
        /// </summary>
        public string UDF { set {
            for (int i = 0; i < myUDFSearch.Count; i++)
            {
                (myUDFSearch[i] as SearchFilter.SimpleSearch).SearchData = value;
            }
        } }

        /// <summary>
        /// dbSetting is used only to read the user-defined field definitions for "ARCN".
        /// </summary>
        public ARCNSearchCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            myUDFSearch = new ArrayList();
            AddSearch(myDocNo = new SearchFilter.SimpleSearch("", "DocNo"));
            AddSearch(myDebtorCode = new SearchFilter.SimpleSearch("", "DebtorCode"));
            AddSearch(myDescription = new SearchFilter.SimpleSearch("A", "Description"));
            AddSearch(myNote = new SearchFilter.SimpleSearch("", "Note"));
            AddSearch(myCompanyName = new SearchFilter.SimpleSearch("", "CompanyName"));
            // The order of the returned definitions sets the order in which their searches are
            // added after the five fixed ones.
            UDFColumn[] udfs = new UDFUtil(dbSetting).GetUDF("ARCN");
            for (int i = 0; i < udfs.Length; i++)
            {
                // Only string, number, boolean and date fields get a search. Fields of any other
                // type are skipped, so the UDF setter never reaches them.
                if (udfs[i].Type == UDFType._String
                    || udfs[i].Type == UDFType._Number
                    || udfs[i].Type == UDFType._Boolean
                    || udfs[i].Type == UDFType._Date)
                {
                    SearchFilter.SimpleSearch udfSearch;
                    // The same object goes into both myUDFSearch and the criteria, which is what
                    // lets the UDF setter change a registered search.
                    myUDFSearch.Add(udfSearch = new SearchFilter.SimpleSearch("", udfs[i].FieldName));
                    AddSearch(udfSearch);
                }
            }
            // Set after every search is added, with the same value whether or not any user-defined
            // fields were found.
            MatchAll = false;
        }
    }

    /// <summary>
    /// ARCN Advanced Search Criteria.
    /// </summary>
    [Serializable]
    public class ARCNAdvancedSearchCriteria : SearchFilter.SearchCriteria
    {
        /// <summary>
        /// Unlike the quick search, this constructor needs no database setting, so its entries do
        /// not depend on user-defined fields.
        /// </summary>
        public ARCNAdvancedSearchCriteria()
        {
            // The decorator has an empty alias and column and carries only a label. Because
            // entries are added in sequence, it heads the master fields up to the second
            // decorator.
            this.Add(new SearchFilter.SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            this.Add(new SearchFilter.TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.CNNo)));
            // Date, debtor, currency, project and department go through AddFilter with a
            // FilterControlType rather than Add.
            this.AddFilter(new SearchFilter.Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), SearchFilter.FilterControlType.Date));
            this.AddFilter(new SearchFilter.Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), SearchFilter.FilterControlType.Debtor));
            this.Add(new SearchFilter.TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new SearchFilter.TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            this.Add(new SearchFilter.TextSearch("A", "CNType", Localizer.GetString(ARAPStringId.CNType)));
            this.Add(new SearchFilter.TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            this.Add(new SearchFilter.TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.AddFilter(new SearchFilter.Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), SearchFilter.FilterControlType.Currency));
            this.Add(new SearchFilter.NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));

            // Document and local-currency amounts use NumberSearch. The Total2 and LocalTotal2
            // columns carry the Total and LocalTotal labels.
            this.Add(new SearchFilter.NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            this.Add(new SearchFilter.NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new SearchFilter.NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            this.Add(new SearchFilter.NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
            this.Add(new SearchFilter.NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new SearchFilter.NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            this.Add(new SearchFilter.NumberSearch("A", "KnockoffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            this.Add(new SearchFilter.NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));

            // Flag columns use BooleanSearch, and Note uses MemoSearch instead of TextSearch.
            this.Add(new SearchFilter.BooleanSearch("A", "IsJournal", Localizer.GetString(ARAPStringId.IsCreditJournal)));
            this.Add(new SearchFilter.BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            this.Add(new SearchFilter.MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new SearchFilter.TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
            this.Add(new SearchFilter.TextSearch("A", "OurInvoiceNo", Localizer.GetString(ARAPStringId.OurIVNo)));
            this.Add(new SearchFilter.TextSearch("A", "Reason", Localizer.GetString(ARAPStringId.Reason)));
            // A second decorator starts the detail group, whose entries all use alias "B".
            this.Add(new SearchFilter.SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            this.Add(new SearchFilter.TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.DebitAC)));
            this.Add(new SearchFilter.TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new SearchFilter.NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
            this.AddFilter(new SearchFilter.Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), SearchFilter.FilterControlType.Project));
            this.AddFilter(new SearchFilter.Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), SearchFilter.FilterControlType.Department));
            this.Add(new SearchFilter.NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new SearchFilter.TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
            this.Add(new SearchFilter.NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            // Tax and Description appear under both "A" and "B", and only the alias tells the two
            // apart.
            this.Add(new SearchFilter.NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));

			// Tax export country, permit number and tariff code are the last detail text searches.
			this.Add(new SearchFilter.TextSearch("B", "TaxExportCountry", Localizer.GetString(ARAPStringId.TaxExportCountry)));
			this.Add(new SearchFilter.TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
			this.Add(new SearchFilter.TextSearch("B", "TariffCode", Localizer.GetString(ARAPStringId.TariffCode)));
        }
    }   
}
