/*
 * Supplies the report designer's data source for three stock adjustment report types, each by
 * asking a command object created from the given DBSetting. The detail listing handler first loads
 * the saved report options from a user setting file and falls back to fresh defaults.
 */
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    public class StockAdjustmentReportTypeHandler : StockDocumentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return StockAdjustmentCommand.Create(dbSetting).GetReportDesignerDataSource();
        }
    }

    public class StockAdjustmentListingReportTypeHandler : StockDocumentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Passes null to the listing data source call instead of any criteria object.
            return StockAdjustmentCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
    }

    public class StockAdjustmentDetailListingReportTypeHandler : StockAdjustmentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            BasicReportOption option = null;

            // Any exception from loading or from the cast is swallowed. A missing or unreadable
            // setting file, or one holding another type, therefore ends in the same default
            // options as a null result.
            try
            {
                option = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockAdjustmentReportOption.setting");
            }
            catch
            {
            }

            if (option == null)
                option = new BasicReportOption();

            return StockAdjustmentReportCommand.Create(dbSetting, option).GetDetailListingReportDesignerDataSource();
        }
    }
}
