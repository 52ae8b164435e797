/*
 * Builds the advanced-search field list for AP invoices by filling the inherited SearchCriteria
 * collection in one constructor. Each entry pairs a qualifier ("A" or "B"), a column name and a
 * caption taken from Localizer. Text, number, boolean and memo columns go through Add. Date,
 * creditor, agent, term, currency, project and department columns go through AddFilter with a
 * FilterControlType.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// Serialization will only succeed if the base class and every entry object it holds can also
    /// be serialized.
    /// </summary>
    [Serializable()]
    public class APInvoiceAdvancedSearchCriteria : SearchCriteria
    {

        /// <summary>
        /// Entries are appended in call order, so each SearchDecorator sits directly before the
        /// group it heads; moving a line places that field after a different heading.
        /// </summary>
        public APInvoiceAdvancedSearchCriteria()
        {
            // This decorator has an empty qualifier and column, so it names no column and only
            // carries the localized caption for the master group.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.InvoiceNo)));
            Add(new TextSearch("A", "SupplierInvoiceNo", Localizer.GetString(ARAPStringId.SupplierInvoiceNo)));
            // DocDate and DueDate go through AddFilter with FilterControlType.Date rather than a
            // search entry, which selects a date-specific control for the condition.
            AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            AddFilter(new Filter("A", "DueDate", Localizer.GetString(ARAPStringId.DueDate), FilterControlType.Date));
            AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            AddFilter(new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.Agent), FilterControlType.PurchaseAgent));
            AddFilter(new Filter("A", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Foreign-currency amounts (Total2, Tax, NetTotal, PaymentAmt, Outstanding) and their
            // Local counterparts each get their own NumberSearch, so either form can be queried.
            Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("A", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("A", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            Add(new NumberSearch("A", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));

            // Detail entries use the "B" qualifier. Description and Tax repeat master column
            // names, and only the qualifier keeps them apart from the "A" entries.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.PurchaseAcc)));
            Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new NumberSearch("B", "ToAccountRate", Localizer.GetString(ARAPStringId.ToAccRate)));
            AddFilter(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.ProjectNo), FilterControlType.Project));
            AddFilter(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.DepartmentNo), FilterControlType.Department));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            Add(new TextSearch("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType)));
            Add(new NumberSearch("B", "TaxRate", Localizer.GetString(ARAPStringId.TaxRate)));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new TextSearch("B", "TaxPermitNo", Localizer.GetString(ARAPStringId.TaxPermitNo)));
            Add(new TextSearch("B", "TariffCode", Localizer.GetString(ARAPStringId.TariffCode)));
        }
    }
}
