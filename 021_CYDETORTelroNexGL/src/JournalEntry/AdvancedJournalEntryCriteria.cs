/*
 * Builds the ordered list of advanced-search fields for journal entries. The constructor adds
 * fields to the criteria in sequence: a master heading, master fields under the "A" prefix with
 * their user-defined fields, then a detail heading and detail fields under the "B" prefix with
 * theirs. Each field's caption comes from Localizer.GetString.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Xml.Serialization;
using CYDETOR.Localization;

using CYDETOR.TelroNex.UDF;


namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [Serializable]
    public class AdvancedJournalEntryCriteria : SearchCriteria
    {
        /// <summary>
        /// dbSetting is used only to build the two UDFUtil instances that append user-defined
        /// fields.
        /// </summary>
        public AdvancedJournalEntryCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            // A SearchDecorator with empty prefix and column serves only as a caption, so every
            // field added after it, up to the next decorator, falls under the master heading.
            this.Add(new SearchDecorator("", "", Localizer.GetString(CommonStringId.MasterSearchFields)));
            this.Add(new Filter("A", "DocNo", Localizer.GetString(CommonStringId.JournalEntryNo), FilterControlType.JournalEntry));
            this.Add(new Filter("A", "DocDate", Localizer.GetString(CommonStringId.JournalEntryDate), FilterControlType.Date));
            this.Add(new TextSearch("A", "DocNo2", Localizer.GetString(CommonStringId.SecondVoucherNo)));
            this.Add(new TextSearch("A", "Description", Localizer.GetString(CommonStringId.Description)));
            this.Add(new NumberSearch("A", "TotalDR", Localizer.GetString(CommonStringId.TotalDR)));
            this.Add(new NumberSearch("A", "TotalCR", Localizer.GetString(CommonStringId.TotalCR)));
            this.Add(new MemoSearch("A", "Note", Localizer.GetString(CommonStringId.Note)));
            this.Add(new Filter("A", "CreatedUserID", Localizer.GetString(CommonStringId.CreatedUserID), FilterControlType.User));
            this.Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(CommonStringId.LastModifiedUserID), FilterControlType.User));
            this.Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(CommonStringId.CreatedTimestamp), FilterControlType.DateTime));
            this.Add(new Filter("A", "LastModified", Localizer.GetString(CommonStringId.LastModified), FilterControlType.DateTime));
            this.Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(CommonStringId.CancelledDocument)));
            // Adds the "JE" user-defined fields here, before the detail decorator, so they sit in
            // the master group under the "A" prefix.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "JE", "A");
            this.Add(new SearchDecorator("", "", Localizer.GetString(CommonStringId.DetailSearchFields)));
            // The prefix tells same-named columns apart: "Description", "TotalDR" and "TotalCR"
            // are added under both "A" and "B".
            this.Add(new Filter("B", "AccNo", Localizer.GetString(CommonStringId.AccountNo), FilterControlType.AccountNo));
            this.Add(new TextSearch("B", "Description", Localizer.GetString(CommonStringId.Description)));
            this.Add(new MemoSearch("B", "FurtherDescription", Localizer.GetString(CommonStringId.FurtherDescription)));
            this.Add(new Filter("B", "ProjNo", Localizer.GetString(CommonStringId.Project), FilterControlType.Project));
            this.Add(new Filter("B", "DeptNo", Localizer.GetString(CommonStringId.Department), FilterControlType.Department));
            this.Add(new NumberSearch("B", "DR", Localizer.GetString(CommonStringId.DR)));
            this.Add(new NumberSearch("B", "CR", Localizer.GetString(CommonStringId.CR)));
            this.Add(new TextSearch("B", "TaxType", Localizer.GetString(CommonStringId.TaxType)));
            this.Add(new NumberSearch("B", "TaxRate", Localizer.GetString(CommonStringId.Code_TaxRate)));
            this.Add(new NumberSearch("B", "TaxDR", Localizer.GetString(CommonStringId.TaxDR)));
            this.Add(new NumberSearch("B", "TaxCR", Localizer.GetString(CommonStringId.TaxCR)));
            this.Add(new NumberSearch("B", "TotalDR", Localizer.GetString(CommonStringId.TotalDR)));
            this.Add(new NumberSearch("B", "TotalCR", Localizer.GetString(CommonStringId.TotalCR)));
            // Adds the "JEDTL" user-defined fields last, under the "B" prefix, so they join the
            // detail group.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "JEDTL", "B");
        }
    }
}
