/*
 * Builds the price category editor on the MaintenanceDialog frame. It binds five text editors to
 * the header table's columns, requires a non-blank code before saving, and delegates the save and
 * the change tracking to the entity.
 */
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.PriceCategory
{
    /// <summary>
    /// Edits one PriceCategoryEntity: code, description, discount percent, detail discount and
    /// markup ratio.
    /// </summary>
    public class DialogPriceCategoryMaintenance : MaintenanceDialog
    {
        private PriceCategoryEntity myEntity;
        private DevExpress.XtraEditors.TextEdit txtPriceCategory;

        public DialogPriceCategoryMaintenance(PriceCategoryEntity entity)
        {
            myEntity = entity;
            Initialize(entity.Command.DBSetting, entity.PriceCategoryTable, Localizer.GetString(GeneralMaintStringId.PriceCategory));
            txtPriceCategory = AddTextEdit(Localizer.GetString(GeneralMaintStringId.PriceCategory), "PriceCategory");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description), "Description");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.DiscountPercent), "DiscountPercent");
            AddTextEdit("Detail Discount", "DetailDiscount");
            AddTextEdit("Markup Ratio", "MarkupRatio");
            FinishLayout("PriceCategory");
        }

        protected override bool IsModified { get { return myEntity.IsModified; } }

        /// <summary>
        /// focus is always the code editor. The frame uses it only when a message is returned, so
        /// on success it goes unused.
        /// </summary>
        protected override string CheckEntry(out Control focus)
        {
            focus = txtPriceCategory;
            return myEntity.PriceCategory.ToString().Trim().Length == 0 ? Localizer.GetString(GeneralMaintStringId.ErrorEmptyPriceCategory) : null;
        }

        protected override void SaveEntity()
        {
            myEntity.Save();
        }
    }
}
