/*
 * Builds the list of fields offered when searching AP debit notes in advanced mode. The
 * constructor adds the entries in two groups, and each group opens with a SearchDecorator caption:
 * master-document fields under the alias APDN, then detail-line fields under the alias B. Each
 * entry pairs a table alias and a column name with a localized caption. The entry's class (Filter
 * with a control type, TextSearch, NumberSearch, MemoSearch or BooleanSearch) decides how the
 * value is entered. Each group ends with the user-defined fields of its table, so the order of the
 * Add calls is the order of the items in the criteria.
 */
using System;

using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    [Serializable]
    public class APDebitNoteAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// The item list is fixed apart from the user-defined fields, and dbSetting is used only to
        /// read those fields.
        /// </summary>
        public APDebitNoteAdvanceCriteria(DBSetting dbSetting)
        {
            // A decorator has an empty alias and column and carries only a caption, so it marks
            // where the master group starts.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Each Filter takes a FilterControlType that chooses its lookup control, for example
            // APDN for document numbers, Creditor for creditor codes and User for the user-ID
            // columns further down.
            Add(new Filter("APDN", "DocNo", Localizer.GetString(ARAPStringId.APDebitNoteNo), FilterControlType.APDN));
            Add(new Filter("APDN", "DocDate", Localizer.GetString(ARAPStringId.APDebitNoteDate), FilterControlType.Date));
            Add(new Filter("APDN", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            Add(new Filter("APDN", "DisplayTerm", Localizer.GetString(ARAPStringId.CreditTerm), FilterControlType.DisplayTerm));
            Add(new Filter("APDN", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent));
            Add(new Filter("APDN", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
            Add(new TextSearch("APDN", "DNType", Localizer.GetString(ARAPStringId.DNType)));
            Add(new TextSearch("APDN", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            Add(new TextSearch("APDN", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new TextSearch("APDN", "SourceType", Localizer.GetString(ARAPStringId.SourceType)));
            Add(new Filter("APDN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Rates and amounts use NumberSearch, and each document-currency column is followed by
            // its local-currency counterpart.
            Add(new NumberSearch("APDN", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("APDN", "ToTaxCurrencyRate", Localizer.GetString(ARAPStringId.ToTaxCurrencyRate)));
            Add(new NumberSearch("APDN", "Total", Localizer.GetString(ARAPStringId.Total)));
            Add(new NumberSearch("APDN", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal)));
            Add(new NumberSearch("APDN", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            Add(new NumberSearch("APDN", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            Add(new NumberSearch("APDN", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("APDN", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));            
            Add(new NumberSearch("APDN", "PaymentAmt", Localizer.GetString(ARAPStringId.PaymentAmount)));
            Add(new NumberSearch("APDN", "LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount)));            
            Add(new NumberSearch("APDN", "Outstanding", Localizer.GetString(ARAPStringId.Outstanding)));
            Add(new MemoSearch("APDN", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new Filter("APDN", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("APDN", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("APDN", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("APDN", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            // The cancelled flag is the only BooleanSearch entry, and it is the last fixed master
            // field.
            Add(new BooleanSearch("APDN", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));            
            // This appends the user-defined fields of table APDN under the same APDN alias, so
            // they close the master group before the detail caption is added.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "APDN", "APDN");

            // The second caption: every entry added after it belongs to the detail group.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // Detail columns use alias B, which is also the alias passed for the detail table's
            // user-defined fields, so all detail entries refer to one alias.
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
            // A second UDFUtil is created here to append the user-defined fields of APDNDTL under
            // alias B, which closes the detail group.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "APDNDTL", "B");
        }
    }
}
