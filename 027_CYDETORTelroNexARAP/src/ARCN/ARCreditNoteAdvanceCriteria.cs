/*
 * Declares the set of searchable fields for an advanced search over credit-note records, split
 * into a master-document group and a detail-line group. A single constructor fills the base
 * SearchCriteria by calling Add once per entry. It adds a heading entry, the master columns
 * qualified by "ARCN" and that table's user-defined fields, then a second heading, the detail
 * columns qualified by "B" and the detail table's user-defined fields. The database setting is
 * used only to look up those user-defined fields.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN {
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The class declares no fields of its own, so everything that gets serialized is the entry
    /// list held by the base SearchCriteria.
    /// </summary>
    [Serializable]
    public class ARCreditNoteAdvanceCriteria : SearchCriteria
    {
        /// <summary>
        /// Each call builds a new UDFUtil from dbSetting, so the user-defined entries reflect the
        /// database that is passed in at construction time.
        /// </summary>
        public ARCreditNoteAdvanceCriteria(DBSetting dbSetting)
        {
            // A SearchDecorator with empty table and column names acts as a heading that carries
            // only a localized caption, not a searchable column.
            base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields, new object[0])));
            // The document number uses the ARCN-specific filter control instead of a plain text
            // match.
            base.Add(new Filter("ARCN", "DocNo", Localizer.GetString(ARAPStringId.ARCreditNoteNo, new object[0]), FilterControlType.ARCN));
            // DocDate uses the Date control, while the two timestamp columns further down use
            // DateTime.
            base.Add(new Filter("ARCN", "DocDate", Localizer.GetString(ARAPStringId.ARCreditNoteDate, new object[0]), FilterControlType.Date));
            base.Add(new Filter("ARCN", "DebtorCode", Localizer.GetString(ARAPStringId.DebtorCode, new object[0]), FilterControlType.Debtor));
            base.Add(new Filter("ARCN", "JournalType", Localizer.GetString(ARAPStringId.JournalType, new object[0]), FilterControlType.JournalType));
            // These columns are matched as free text rather than picked through a lookup filter.
            base.Add(new TextSearch("ARCN", "CNType", Localizer.GetString(ARAPStringId.CNType, new object[0])));
            base.Add(new TextSearch("ARCN", "Ref", Localizer.GetString(ARAPStringId.Ref, new object[0])));
            base.Add(new TextSearch("ARCN", "Description", Localizer.GetString(ARAPStringId.Description, new object[0])));
            base.Add(new TextSearch("ARCN", "SourceType", Localizer.GetString(ARAPStringId.SourceType, new object[0])));
            base.Add(new Filter("ARCN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode, new object[0]), FilterControlType.Currency));
            base.Add(new NumberSearch("ARCN", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate, new object[0])));
            base.Add(new NumberSearch("ARCN", "ToTaxCurrencyRate", Localizer.GetString(ARAPStringId.ToTaxCurrencyRate, new object[0])));
            base.Add(new NumberSearch("ARCN", "Total", Localizer.GetString(ARAPStringId.Total, new object[0])));
            base.Add(new NumberSearch("ARCN", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal, new object[0])));
            base.Add(new NumberSearch("ARCN", "Tax", Localizer.GetString(ARAPStringId.Tax, new object[0])));
            base.Add(new NumberSearch("ARCN", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax, new object[0])));
            base.Add(new NumberSearch("ARCN", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal, new object[0])));
            base.Add(new NumberSearch("ARCN", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal, new object[0])));
            // The column is named KnockOffAmt, but its caption reuses the KnockOffAmount string
            // that the detail column also uses.
            base.Add(new NumberSearch("ARCN", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount, new object[0])));
            base.Add(new NumberSearch("ARCN", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount, new object[0])));
            // Note is the only column in either group added as a MemoSearch.
            base.Add(new MemoSearch("ARCN", "Note", Localizer.GetString(ARAPStringId.Note, new object[0])));
            base.Add(new Filter("ARCN", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID, new object[0]), FilterControlType.User));
            base.Add(new Filter("ARCN", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID, new object[0]), FilterControlType.User));
            base.Add(new Filter("ARCN", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp, new object[0]), FilterControlType.DateTime));
            base.Add(new Filter("ARCN", "LastModified", Localizer.GetString(ARAPStringId.LastModified, new object[0]), FilterControlType.DateTime));
            // Cancelled is the only BooleanSearch entry.
            base.Add(new BooleanSearch("ARCN", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument, new object[0])));
            // The table name and the qualifier are both "ARCN" here, matching the qualifier used
            // by the master entries above.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARCN", "ARCN");

            // This second heading separates the detail-line entries from the master entries and
            // user-defined fields added before it.
            base.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields, new object[0])));
            // Description, Tax and LocalTax also appear in the master group, and the "B" qualifier
            // is what tells the two apart.
            base.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description, new object[0])));
            base.Add(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.Project, new object[0]), FilterControlType.Project));
            base.Add(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.Department, new object[0]), FilterControlType.Department));
            base.Add(new Filter("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType, new object[0]), FilterControlType.TaxType));
            base.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax, new object[0])));
            base.Add(new NumberSearch("B", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax, new object[0])));
            base.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount, new object[0])));
            base.Add(new NumberSearch("B", "NetAmount", Localizer.GetString(ARAPStringId.NetAmount, new object[0])));
            base.Add(new NumberSearch("B", "LocalNetAmount", Localizer.GetString(ARAPStringId.LocalNetAmount, new object[0])));
            base.Add(new NumberSearch("B", "UnappliedAmount", Localizer.GetString(ARAPStringId.UnappliedAmount, new object[0])));
            base.Add(new NumberSearch("B", "LocalUnappliedAmount", Localizer.GetString(ARAPStringId.LocalUnappliedAmount, new object[0])));
            base.Add(new NumberSearch("B", "KnockOffAmount", Localizer.GetString(ARAPStringId.KnockOffAmount, new object[0])));
            // Detail user-defined fields come from table "ARCNDTL" but are qualified with "B", the
            // same qualifier the detail entries above use.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "ARCNDTL", "B");
        }
    }
}
