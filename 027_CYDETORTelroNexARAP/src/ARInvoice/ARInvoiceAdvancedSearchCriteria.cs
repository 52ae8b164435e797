/*
 * Builds the list of search fields for the advanced invoice search. The parameterless constructor
 * first adds a captioned header, then the master fields under table alias "A", then a second
 * header, then the detail-line fields under alias "B". Text, number, yes/no and memo fields are
 * passed to Add as typed search entries. Fields that need a chooser control (dates, debtor, agent,
 * term, currency, project and department) are passed to AddFilter with a FilterControlType. Every
 * caption comes from Localizer.GetString with an ARAPStringId key, so the labels follow the
 * current localization.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    /// <summary>
    /// Marked serializable so an instance can go through .NET runtime serialization.
    /// </summary>
    [Serializable]
    public class ARInvoiceAdvancedSearchCriteria : SearchCriteria
    {
        public ARInvoiceAdvancedSearchCriteria()
        {
            //---------------------------------------------- Search Fields --------------------------------------------//
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // A column name can appear under both aliases: Description and Tax are added here and
            // again in the detail block. Only the alias tells the two entries apart.
            Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.InvoiceNo)));
            AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
            AddFilter(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.Debtor), FilterControlType.Debtor));
            Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            AddFilter(new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.SalesAgent));
            AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            // Total2 and the other amount and rate columns are registered as NumberSearch entries
            // rather than TextSearch ones.
            Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            // Cancelled is the only BooleanSearch entry, and Note, just below, the only MemoSearch
            // entry.
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
            //--------------------------------------------- Detail Fields ---------------------------------------------//
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // Every entry from here on uses alias "B". The header added just above carries no
            // alias or field name, only the DetailSearchFields caption.
            Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.SalesAC)));
            Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
            AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new TextSearch("B", "TaxExportCountry", Localizer.GetString(ARAPStringId.TaxExportCountry)));
            Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
            Add(new TextSearch("B", "TariffCode", Localizer.GetString(ARAPStringId.TariffCode)));
        }
    }
}
