/*
 * Builds the fixed list of fields offered for an advanced search of credit note records, each with
 * a caption looked up through Localizer. The class adds no state or methods of its own beyond its
 * constructor, and passes every entry to the inherited Add and AddFilter calls of SearchCriteria.
 * Entries fall into two groups, each opened by a SearchDecorator: in the first, entries pass "A"
 * as their first argument, and in the second they pass "B".
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    /// <summary>
    /// Serializable lets runtime serializers persist or copy a configured instance, but only if
    /// every object it references can also be serialized.
    /// </summary>
    [Serializable]
    public class APCNAdvancedSearchCriteria : SearchCriteria
    {
        /// <summary>
        /// Entries are registered in the order written here, and each SearchDecorator call comes
        /// before the fields of its group.
        /// </summary>
        public APCNAdvancedSearchCriteria()
        {
            // Unlike every other entry, this decorator takes empty strings for its first two
            // arguments and carries only the localized heading for the master group.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            Add(new TextSearch("A", "DocNo", Localizer.GetString(ARAPStringId.CNNo)));
            Add(new TextSearch("A", "SupplierCNNo", Localizer.GetString(ARAPStringId.SupplierCNNo)));
            // The date, creditor, currency, project and department fields go through AddFilter
            // with a FilterControlType, which names the kind of input control each one uses; the
            // text, number, boolean and memo fields go through Add instead.
            AddFilter(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.Date), FilterControlType.Date));
            AddFilter(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.Creditor), FilterControlType.Creditor));
            Add(new TextSearch("A", "CompanyName", Localizer.GetString(ARAPStringId.CompanyName)));
            Add(new TextSearch("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType)));
            Add(new TextSearch("A", "CNType", Localizer.GetString(ARAPStringId.CNType)));
            Add(new TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            AddFilter(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("A", "Total2", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("A", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("A", "LocalTotal2", Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("A", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("A", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            Add(new NumberSearch("A", "KnockoffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            Add(new NumberSearch("A", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            Add(new BooleanSearch("A", "IsJournal", Localizer.GetString(ARAPStringId.IsCreditJournal)));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.Cancelled)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new TextSearch("A", "RefNo2", Localizer.GetString(ARAPStringId.RefNo2)));
            Add(new TextSearch("A", "SupplierInvoiceNo", Localizer.GetString(ARAPStringId.SupplierInvoiceNo)));
            Add(new TextSearch("A", "Reason", Localizer.GetString(ARAPStringId.Reason)));

            // This second decorator opens the detail group in the same way, with empty strings and
            // a heading only.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            Add(new TextSearch("B", "AccNo", Localizer.GetString(ARAPStringId.CreditAC)));
            // Description and Tax also appear in the first group, and each pair differs only in
            // its first argument: "B" here and "A" above.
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
