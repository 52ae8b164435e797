/*
 * Defines two search layouts for AR payment records. ARPaymentSearchCriteria registers fixed
 * SimpleSearch entries for document numbers, debtor code, description, note and company name. At
 * construction it also adds one entry for each qualifying user-defined field read from the
 * database. Its write-only properties push a search value into those entries, and MatchAll is set
 * to false. ARPaymentAdvancedSearchCriteria builds a captioned list of master fields under prefix
 * "A" and detail fields under prefix "B", with each caption taken from Localizer.
 */
using System;
using System.Text;
using System.Collections;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public class ARPaymentSearchCriteria : SearchCriteria 
    {
        SimpleSearch myDocNo;
        SimpleSearch myDocNo2;
        SimpleSearch myDebtorCode;
        SimpleSearch myDescription;
        SimpleSearch myNote;
        SimpleSearch myCompanyName;
        /// <summary>
        /// Holds only the user-defined field entries, so the UDF setter can reach them; the same
        /// instances are also registered through AddSearch.
        /// </summary>
        ArrayList myUDFSearch = new ArrayList();

        /// <summary>
        /// Write-only; the value goes straight into the SimpleSearch that the constructor created
        /// and registered, so the search reads it without any copying step.
        /// </summary>
        public string DocNo
        {
            set { myDocNo.SearchData = value; }
        }

        public string DocNo2
        {
            set { myDocNo2.SearchData = value; }
        }

        public string DebtorCode
        {
            set { myDebtorCode.SearchData = value; }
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

        /// <summary>
        /// Writes the same value into every user-defined field entry. If no qualifying columns were
        /// found at construction, setting it does nothing.
        /// </summary>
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

        public ARPaymentSearchCriteria(DBSetting dbSetting)
        {
            // Each field is assigned inside the AddSearch call, so the registered entry is the
            // very object that the property setters later write to.
            AddSearch(myDocNo         = new SimpleSearch("", "DocNo"));
            AddSearch(myDocNo2        = new SimpleSearch("", "DocNo2"));
            AddSearch(myDebtorCode    = new SimpleSearch("", "DebtorCode"));
            AddSearch(myDescription   = new SimpleSearch("A", "Description"));
            AddSearch(myNote          = new SimpleSearch("", "Note"));
            AddSearch(myCompanyName   = new SimpleSearch("", "CompanyName"));

            // Reads the user-defined field definitions through dbSetting, so constructing this
            // object needs database access.
            CYDETOR.TelroNex.UDF.UDFColumn[] udfColumns = new CYDETOR.TelroNex.UDF.UDFUtil(dbSetting).GetUDF("ARPayment");
            for (int i = 0; i < udfColumns.Length; i++)
            {
                // Only string, integer, date-time and decimal fields become searchable. For
                // example, with one ftString column, one ftDecimal column and one column of any
                // other type, two entries are added.
                if (udfColumns[i].Type == CYDETOR.TelroNex.UDF.UDFType.ftString ||
                    udfColumns[i].Type == CYDETOR.TelroNex.UDF.UDFType.ftInteger ||
                    udfColumns[i].Type == CYDETOR.TelroNex.UDF.UDFType.ftDateTime ||
                    udfColumns[i].Type == CYDETOR.TelroNex.UDF.UDFType.ftDecimal)
                {
                    SimpleSearch udfSearch = new SimpleSearch("", udfColumns[i].FieldName);
                    myUDFSearch.Add(udfSearch);
                    AddSearch(udfSearch);
                }
            }

            MatchAll = false;
        }       
    }

    /// <summary>
    /// The advanced layout is marked serializable so that an instance can be persisted along with
    /// its entries.
    /// </summary>
    [Serializable]
    public class ARPaymentAdvancedSearchCriteria : SearchCriteria
    {
        public ARPaymentAdvancedSearchCriteria()
        {
            // A decorator with empty prefix and field name carries only a caption, used here as
            // the heading for the master section.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            this.Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.ORNo)));
            this.Add(new TextSearch("A", "DocNo2", Localizer.GetString(ARAPStringId.DocNo2A)));
            // Date, debtor and currency use Filter entries with a control type rather than plain
            // text or number searches.
            this.AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            this.AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
            this.Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            this.Add(new TextSearch("A", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo)));
            this.Add(new TextSearch("A", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo)));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            this.Add(new NumberSearch("A", "ToDebtorRate", Localizer.GetString(ARAPStringId.ToDebtorRate)));
            this.Add(new NumberSearch("A", "ToHomeRate", Localizer.GetString(ARAPStringId.ToHomeRate)));
            this.Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalAmount)));
            this.Add(new NumberSearch("A", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            this.Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));

            // Second heading; the entries below it use prefix "B" for detail rows, and PaymentAmt
            // appears again here under that prefix.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            this.Add(new TextSearch("B", "PaymentMethod", Localizer.GetString(ARAPStringId.PaymentMethod)));
            this.Add(new TextSearch("B", "PaymentBy", Localizer.GetString(ARAPStringId.PaymentBy)));
            this.Add(new NumberSearch("B", "ToBankRate", Localizer.GetString(ARAPStringId.ToBankRate)));
            this.Add(new TextSearch("B", "ChequeNo", Localizer.GetString(ARAPStringId.ChequeNo)));
            this.Add(new NumberSearch("B", "FloatDay", Localizer.GetString(ARAPStringId.FloatDay)));
            this.Add(new NumberSearch("B", "BankCharge", Localizer.GetString(ARAPStringId.BankCharge)));
            this.Add(new NumberSearch("B", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new BooleanSearch("B", "IsRCHQ", Localizer.GetString(ARAPStringId.IsReturnedCheque)));
            this.Add(new Filter("B", "RCHQDate", Localizer.GetString(ARAPStringId.ReturnChequeDate), FilterControlType.Date));
        }
    }
}
