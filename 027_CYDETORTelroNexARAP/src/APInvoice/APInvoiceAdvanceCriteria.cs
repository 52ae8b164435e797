/*
 * Builds the list of fields offered in the advanced search for AP invoices. Each Add appends one
 * entry, so the call order fixes the order of the list: a heading for the invoice header fields
 * from the "APInvoice" table, then the user-defined header fields, then a second heading. After
 * that come the detail-line fields, which are all keyed to the alias "B" rather than to a table
 * name. The detail-line user-defined fields come last. Each label is looked up through Localizer
 * when the criteria object is built.
 */
using System;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APInvoice 
{
    /// <summary>
    /// Marked serializable, so the criteria object and every entry added to it can be serialized
    /// along with the base SearchCriteria.
    /// </summary>
    [Serializable]
    public class APInvoiceAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to create the UDFUtil that appends the user-defined fields. The
        /// fixed entries do not depend on it.
        /// </summary>
        public APInvoiceAdvanceCriteria(DBSetting dbSetting)
        {
            // A decorator with empty table and field names carries only a caption, which here acts
            // as the heading for the header fields that follow.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // The last argument of each Filter selects the kind of picker control used for that
            // field, such as a document, creditor, currency or user.
            this.Add(new Filter("APInvoice", "DocNo", Localizer.GetString(ARAPStringId.APInvoiceNo), FilterControlType.APInvoice));
            this.Add(new Filter("APInvoice", "DocDate", Localizer.GetString(ARAPStringId.APInvoiceDate), FilterControlType.Date));
            this.Add(new Filter("APInvoice", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            this.Add(new Filter("APInvoice", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            this.Add(new Filter("APInvoice", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent));
            this.Add(new Filter("APInvoice", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
            // Free-text columns use TextSearch rather than Filter, so they take typed text instead
            // of a picker.
            this.Add(new TextSearch("APInvoice", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new TextSearch("APInvoice", "SourceType", Localizer.GetString(ARAPStringId.SourceType)));
            this.Add(new Filter("APInvoice", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Numeric columns, including the currency rates and the amounts in both document and
            // local currency, use NumberSearch.
            this.Add(new NumberSearch("APInvoice", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            this.Add(new NumberSearch("APInvoice", "ToTaxCurrencyRate", Localizer.GetString(ARAPStringId.ToTaxCurrencyRate)));
            this.Add(new NumberSearch("APInvoice", "Total", Localizer.GetString(ARAPStringId.Total)));
            this.Add(new NumberSearch("APInvoice", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal)));
            this.Add(new NumberSearch("APInvoice", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new NumberSearch("APInvoice", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new NumberSearch("APInvoice", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            this.Add(new NumberSearch("APInvoice", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            this.Add(new NumberSearch("APInvoice", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            this.Add(new NumberSearch("APInvoice", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));
            this.Add(new NumberSearch("APInvoice", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            // Note uses MemoSearch, unlike Description, which uses TextSearch.
            this.Add(new MemoSearch("APInvoice", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new Filter("APInvoice", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("APInvoice", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("APInvoice", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("APInvoice", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            // Cancelled is the only BooleanSearch entry in the list.
            this.Add(new BooleanSearch("APInvoice", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
            //add udf
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // Appends the header user-defined fields right after the fixed header fields and
            // before the detail heading. The table name and the alias are both "APInvoice" here.
            udfUtil.AddUDFIntoAdvancedSearch(this, "APInvoice", "APInvoice");

            // This second caption-only decorator separates the header fields from the detail-line
            // fields.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // Detail columns use the alias "B", which matches the alias passed for the
            // "APInvoiceDTL" user-defined fields added after the last Add. Changing one of them
            // without the other would key the detail fields to different names.
            this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            this.Add(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            this.Add(new Filter("B", "TaxType" , Localizer.GetString(ARAPStringId.TaxType), FilterControlType.TaxType));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new NumberSearch("B", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new NumberSearch("B", "NetAmount", Localizer.GetString(ARAPStringId.NetAmount)));
            this.Add(new NumberSearch("B", "LocalNetAmount", Localizer.GetString(ARAPStringId.LocalNetAmount)));
            // The same udfUtil instance is reused next to add the "APInvoiceDTL" user-defined
            // fields under alias "B", placing them after this last fixed detail field.
            this.Add(new NumberSearch("B", "KnockOffAmount", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            //add udf
            udfUtil.AddUDFIntoAdvancedSearch(this, "APInvoiceDTL", "B");
        }
    }
}
