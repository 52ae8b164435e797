/*
 * Builds the advanced search entries for bonus point adjustments in the order they are added. A
 * labelled separator comes first, then the master columns under table alias A, followed by the
 * user-defined fields for BonusPointADJ. A second separator follows, then the detail columns under
 * alias B and the user-defined fields for BonusPointADJDTL.
 */
using System;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    [Serializable]
    public class AdvancedBonusPointAdjustmentCriteria : SearchCriteria
    {
        public AdvancedBonusPointAdjustmentCriteria(CYDETOR.Data.DBSetting dbSetting)
        {
            // The decorator has an empty alias and column, so it carries only a label; it is added
            // first so it precedes every master entry.
            Add(new SearchDecorator("", "", Localizer.GetString(BonusPointAdjustmentStringId.MasterSearchFields)));

            // The document number, users, dates and timestamps use dedicated filter controls,
            // while free-text columns use text, memo or boolean searches; dates take a Date
            // control and timestamps a DateTime control.
            Add(new Filter("A", "DocNo", Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentNo), FilterControlType.BonusPointAdjustment));
            Add(new Filter("A", "DocDate", Localizer.GetString(BonusPointAdjustmentStringId.BonusPointAdjustmentDate), FilterControlType.Date));
            Add(new TextSearch("A", "Description", Localizer.GetString(BonusPointAdjustmentStringId.Description)));
            Add(new MemoSearch("A", "Note", Localizer.GetString(BonusPointAdjustmentStringId.Note)));
            Add(new TextSearch("A", "Remark1", Localizer.GetString(BonusPointAdjustmentStringId.Remark1)));
            Add(new TextSearch("A", "Remark2", Localizer.GetString(BonusPointAdjustmentStringId.Remark2)));
            Add(new TextSearch("A", "Remark3", Localizer.GetString(BonusPointAdjustmentStringId.Remark3)));
            Add(new TextSearch("A", "Remark4", Localizer.GetString(BonusPointAdjustmentStringId.Remark4)));
            Add(new TextSearch("A", "RefDocNo", Localizer.GetString(BonusPointAdjustmentStringId.RefDocNo)));

            Add(new Filter("A", "CreatedUserID", Localizer.GetString(BonusPointAdjustmentStringId.CreatedUserID), FilterControlType.User));
            Add(new Filter("A", "LastModifiedUserID", Localizer.GetString(BonusPointAdjustmentStringId.LastModifiedUserID), FilterControlType.User));
            Add(new Filter("A", "CreatedTimeStamp", Localizer.GetString(BonusPointAdjustmentStringId.CreatedTimeStamp), FilterControlType.DateTime));
            Add(new Filter("A", "LastModified", Localizer.GetString(BonusPointAdjustmentStringId.LastModified), FilterControlType.DateTime));
            Add(new BooleanSearch("A", "Cancelled", Localizer.GetString(BonusPointAdjustmentStringId.CancelledDocument)));
            // User-defined fields are appended here, after the fixed master entries and before the
            // detail separator, and share alias A with the master columns.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "BonusPointADJ", "A");

            // This second label-only decorator separates the master entries above from the detail
            // entries that follow.
            Add(new SearchDecorator("", "", Localizer.GetString(BonusPointAdjustmentStringId.DetailSearchFields)));

            // Detail entries use alias B, kept distinct from the master alias A.
            Add(new Filter("B", "MemberNo", Localizer.GetString(BonusPointAdjustmentStringId.MemberNo), FilterControlType.Member));
            Add(new NumberSearch("B", "Point", Localizer.GetString(BonusPointAdjustmentStringId.Point)));
            // Detail user-defined fields come last and take alias B, matching the detail columns.
            new UDFUtil(dbSetting).AddUDFIntoAdvancedSearch(this, "BonusPointADJDTL", "B");
        }
    }
}
