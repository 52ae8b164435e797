/*
 * Holds the localizable text for the capital goods adjustment schedule maintenance window, plus a
 * struct that bundles five data tables into one value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
   [LocalizableString]
    public enum FormGSTCapitalGoodsAdjustmentScheduleStringId
    {
        [DefaultString("Do you want to save the GST Capital Goods Adjustment Schedule of Capital Code {0}?")]
        ConfirmMessage_SaveGSTCapitalGoodsSchedule,

        [DefaultString("Save")]
        Code_Save,

        [DefaultString("{0} opened GST Capital Goods Adjustment Schedule Maintenance window.")]
        OpenedGSTCapitalGoodsAdjustmentScheduleMaintenanceWindow,
        
        [DefaultString("{0} saved GST Capital Goods Adjustment Schedule.")]
        SavedGSTCapitalGoodsSchedule,
        
        [DefaultString("GST Capital Goods Adjustment Schedule Report")]
        GSTCapitalGoodsScheduleReport,
    }
   /// <summary>
   /// Copying this struct copies the five DataTable references, not the tables, so all copies share
   /// the same rows. A default instance holds null in every field.
   /// </summary>
   public struct FormGSTCapitalGoodsCmdDataTables
   {
       public System.Data.DataTable dtEditView;
       public System.Data.DataTable dtCancel;
       public System.Data.DataTable dtDelete;
       public System.Data.DataTable dtCmd;
       public System.Data.DataTable dtPrint;
   }
}
