/*
 * Defines the advanced-search field list for AR/AP contra documents. A header decorator comes
 * first, then filters and text, number, memo and boolean searches over the contra columns.
 * User-defined fields for the "ARAPContra" table are appended last. Every entry uses table alias
 * "A", so the query that consumes these criteria must expose the contra table under that alias.
 */
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.Contra {
    [System.Serializable()]
    public class ARAPContraAdvanceCriteria : CYDETOR.TelroNex.SearchFilter.SearchCriteria {

        public ARAPContraAdvanceCriteria(DBSetting dbSetting) {
            // Empty table and field values mean this entry carries only the localized caption and
            // binds to no column.
            Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Filter entries take a FilterControlType, which picks the picker used for the value
            // (document, date, debtor, creditor and so on), while TextSearch and NumberSearch
            // entries take only the column.
            Add(new Filter("A", "DocNo", Localizer.GetString(ARAPStringId.ARAPContraNo), FilterControlType.ARAPContra));
            Add(new Filter("A", "DocDate", Localizer.GetString(ARAPStringId.ARAPContraDate), FilterControlType.Date));
            Add(new Filter("A", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor));
            Add(new Filter("A", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            Add(new Filter("A", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
            Add(new TextSearch("A", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            Add(new TextSearch("A", "Description", Localizer.GetString(ARAPStringId.Description)));
            Add(new Filter("A", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            Add(new Filter("A", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            Add(new Filter("A", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // CurrencyRate and the totals below use NumberSearch, so they take numeric input
            // rather than a lookup.
            Add(new NumberSearch("A", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            Add(new NumberSearch("A", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            Add(new NumberSearch("A", "ARLocalNetTotal", Localizer.GetString(ARAPStringId.ARLocalNetTotal)));
            Add(new NumberSearch("A", "APLocalNetTotal", Localizer.GetString(ARAPStringId.APLocalNetTotal)));
            Add(new NumberSearch("A", "ARKnockOffAmt", Localizer.GetString(ARAPStringId.ARKnockoffAmount)));
            Add(new NumberSearch("A", "APKnockOffAmt", Localizer.GetString(ARAPStringId.APKnockoffAmount)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(ARAPStringId.Note)));
            Add(new Filter("A", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            // The two timestamp columns use DateTime rather than Date, so the time of day can be
            // part of the condition.
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));
            // UDFUtil is built from the same dbSetting so it reads the field definitions of the
            // database being searched.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // The user-defined fields are added to this same criteria object under alias "A", so
            // they land after the built-in fields.
            udfUtil.AddUDFIntoAdvancedSearch(this, "ARAPContra", "A");
        }
    }
}
