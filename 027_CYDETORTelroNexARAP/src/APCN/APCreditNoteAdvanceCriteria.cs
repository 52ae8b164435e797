/*
 * Builds the advanced-search field list for payable credit notes. It has a master section of
 * header columns under the table alias "APCN" and a detail section under the alias "B". Each
 * section opens with a heading decorator and ends with that table's user-defined fields. Every
 * entry pairs an alias and a column with a localized caption, and its class sets the kind of
 * input: filter, text, number, memo or boolean. The Add calls run in the order shown, so each
 * decorator comes before the fields of its section.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APCN {
    /// <summary>
    /// Marked serializable so a built criteria object can be handled by serializers that honor this
    /// attribute.
    /// </summary>
    [Serializable()]
    public class APCreditNoteAdvanceCriteria : SearchCriteria {
        /// <summary>
        /// The only use of dbSetting is to create the UDFUtil that adds user-defined fields for
        /// both tables; every other entry is fixed here.
        /// </summary>
        public  APCreditNoteAdvanceCriteria(DBSetting dbSetting) {
            // Empty alias and column make this a caption-only heading row that is not bound to any
            // column.
            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.MasterSearchFields)));
            // Filter entries also name a FilterControlType, which picks the lookup control, here
            // the credit-note document picker rather than free text.
            this.Add(new Filter("APCN", "DocNo", Localizer.GetString(ARAPStringId.APCreditNoteNo), FilterControlType.APCN));
            this.Add(new Filter("APCN", "DocDate", Localizer.GetString(ARAPStringId.APCreditNoteDate), FilterControlType.Date));
            this.Add(new Filter("APCN", "CreditorCode", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor));
            this.Add(new Filter("APCN", "JournalType", Localizer.GetString(ARAPStringId.JournalType), FilterControlType.JournalType));
            this.Add(new TextSearch("APCN", "CNType", Localizer.GetString(ARAPStringId.CNType)));
            this.Add(new TextSearch("APCN", "Ref", Localizer.GetString(ARAPStringId.Ref)));
            this.Add(new TextSearch("APCN", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new TextSearch("APCN", "SourceType", Localizer.GetString(ARAPStringId.SourceType)));
            this.Add(new Filter("APCN", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency));
            // Amount and rate columns use NumberSearch, so they take numeric input instead of text
            // matching.
            this.Add(new NumberSearch("APCN", "CurrencyRate", Localizer.GetString(ARAPStringId.CurrencyRate)));
            this.Add(new NumberSearch("APCN", "Total", Localizer.GetString(ARAPStringId.Total)));
            this.Add(new NumberSearch("APCN", "LocalTotal", Localizer.GetString(ARAPStringId.LocalTotal)));
            this.Add(new NumberSearch("APCN", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new NumberSearch("APCN", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new NumberSearch("APCN", "NetTotal", Localizer.GetString(ARAPStringId.NetTotal)));
            this.Add(new NumberSearch("APCN", "LocalNetTotal", Localizer.GetString(ARAPStringId.LocalNetTotal)));
            // The header column is KnockOffAmt, while the detail table's column is KnockOffAmount;
            // both share the same caption.
            this.Add(new NumberSearch("APCN", "KnockOffAmt", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            this.Add(new NumberSearch("APCN", "RefundAmt", Localizer.GetString(ARAPStringId.RefundAmount)));
            this.Add(new MemoSearch("APCN", "Note", Localizer.GetString(ARAPStringId.Note)));
            this.Add(new Filter("APCN", "CreatedUserID", Localizer.GetString(ARAPStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("APCN", "LastModifiedUserID", Localizer.GetString(ARAPStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("APCN", "CreatedTimeStamp", Localizer.GetString(ARAPStringId.CreatedTimestamp), FilterControlType.Date));
            this.Add(new Filter("APCN", "LastModified", Localizer.GetString(ARAPStringId.LastModified), FilterControlType.Date));
            this.Add(new BooleanSearch("APCN", "Cancelled", Localizer.GetString(ARAPStringId.CancelledDocument)));

            // A single UDFUtil serves both the header and the detail calls below.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            // The table name and the alias are both "APCN" for the header, so its user-defined
            // fields join the same alias as the entries above.
            udfUtil.AddUDFIntoAdvancedSearch(this, "APCN", "APCN");

            this.Add(new SearchDecorator("", "", Localizer.GetString(ARAPStringId.DetailSearchFields)));
            // "B" is the alias for detail rows, and every detail entry must use it to match the
            // alias passed with "APCNDTL" below.
            this.Add(new TextSearch("B", "Description", Localizer.GetString(ARAPStringId.Description)));
            this.Add(new Filter("B", "ProjNo", Localizer.GetString(ARAPStringId.Project), FilterControlType.Project));
            this.Add(new Filter("B", "DeptNo", Localizer.GetString(ARAPStringId.Department), FilterControlType.Department));
            this.Add(new Filter("B", "TaxType", Localizer.GetString(ARAPStringId.TaxType), FilterControlType.TaxType));
            this.Add(new NumberSearch("B", "Tax", Localizer.GetString(ARAPStringId.Tax)));
            this.Add(new NumberSearch("B", "LocalTax", Localizer.GetString(ARAPStringId.LocalTax)));
            this.Add(new NumberSearch("B", "Amount", Localizer.GetString(ARAPStringId.Amount)));
            this.Add(new NumberSearch("B", "NetAmount", Localizer.GetString(ARAPStringId.NetAmount)));
            this.Add(new NumberSearch("B", "LocalNetAmount", Localizer.GetString(ARAPStringId.LocalNetAmount)));
            this.Add(new NumberSearch("B", "UnappliedAmount", Localizer.GetString(ARAPStringId.UnappliedAmount)));
            this.Add(new NumberSearch("B", "LocalUnappliedAmount", Localizer.GetString(ARAPStringId.LocalUnappliedAmount)));
            this.Add(new NumberSearch("B", "KnockOffAmount", Localizer.GetString(ARAPStringId.KnockOffAmount)));
            // The detail table "APCNDTL" is aliased "B" here, so its user-defined fields close the
            // detail section after the fixed detail entries.
            udfUtil.AddUDFIntoAdvancedSearch(this, "APCNDTL", "B");
        }
    }
}
