/*
 * Builds the set of fields offered in the advanced search for AR invoices, assembled entirely
 * inside one constructor. Entries are added in a fixed sequence: a labelled divider, the invoice
 * header fields qualified by "ARInvoice", the user-defined fields of the ARInvoice table, a second
 * divider, the line fields qualified by "B", and the user-defined fields of the ARInvoiceDTL
 * table. What differs between columns is the entry type chosen for each one (Filter with a
 * FilterControlType, TextSearch, NumberSearch, MemoSearch or BooleanSearch). Every label comes
 * from the localizer, so labels follow the current language.
 */
using System;
using System.Text;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    /// <summary>
    /// Marked serializable, so every entry object added below must also be serializable for the
    /// whole criteria graph to serialize.
    /// </summary>
    [Serializable]
    public class ARInvoiceAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to build the UDFUtil that reads user-defined field definitions;
        /// the fixed fields need no database access.
        /// </summary>
        public ARInvoiceAdvanceCriteria(DBSetting dbSetting)
        {
            // The divider has empty table and column names and carries only a label, opening the
            // header-field group.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));           
            Add(new Filter("ARInvoice", "DocNo", Localizer.GetString(ARAPStringId.ARInvoiceNo), FilterControlType.ARInvoice));
            Add(new Filter("ARInvoice", "DocDate", Localizer.GetString(ARAPStringId.ARInvoiceDate), FilterControlType.DateTime));
            Add(new Filter("ARInvoice", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
            Add(new Filter("ARInvoice", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("ARInvoice", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent));
            Add(new Filter("ARInvoice", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
            Add(new TextSearch("ARInvoice", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new TextSearch("ARInvoice", "SourceType", Localizer.GetString(ARAPStringId.SourceType)));
            Add(new Filter("ARInvoice", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Rates and amounts use NumberSearch rather than Filter, so they get no picker control
            // type.
            Add(new NumberSearch("ARInvoice", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("ARInvoice", "ToTaxCurrencyRate", Localizer.GetString(ARAPStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("ARInvoice", "Total", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("ARInvoice", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("ARInvoice", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("ARInvoice", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("ARInvoice", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("ARInvoice", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            Add(new NumberSearch("ARInvoice", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("ARInvoice", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            Add(new NumberSearch("ARInvoice", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            // Note uses MemoSearch, a separate entry type from the TextSearch used for Description
            // and SourceType.
            Add(new MemoSearch("ARInvoice", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new Filter("ARInvoice", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("ARInvoice", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("ARInvoice", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("ARInvoice", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));            
            // Cancelled is the only boolean field in the header group.
            Add(new BooleanSearch("ARInvoice", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
            // One UDFUtil instance serves both UDF calls, for the header table here and the detail
            // table below.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // Appends the user-defined fields of ARInvoice after the fixed header fields, under
            // the same "ARInvoice" qualifier.
            udfUtil.AddUDFIntoAdvancedSearch(this, "ARInvoice", "ARInvoice");
            
            // Second divider; every entry added after it belongs to the line-item group.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // Detail columns carry the "B" qualifier; Description, Tax and LocalTax also exist in
            // the header group, so the qualifier is what keeps the two apart.
            Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            Add(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            Add(new Filter("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType), FilterControlType.TaxType));
            Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("B", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));            
            Add(new NumberSearch("B", "NetAmount", Localizer.GetString(ARAPStringId.NetAmount)));
            Add(new NumberSearch("B", "LocalNetAmount", Localizer.GetString(ARAPStringId.LocalNetAmount)));
            Add(new NumberSearch("B", "KnockOffAmount", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            // User-defined fields are read from ARInvoiceDTL but qualified with "B", so they line
            // up with the fixed detail fields above.
            udfUtil.AddUDFIntoAdvancedSearch(this, "ARInvoiceDTL", "B");
        }
    }
}
