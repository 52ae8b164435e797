/*
 * Supplies the report designer's data source for three stock receive report kinds (the document,
 * the document listing and the detail listing), each through a command created for the given
 * database setting.
 */
using CYDETOR.TelroNex.Invoicing;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    public class StockReceiveReportTypeHandler : StockDocumentReportTypeHandler
    {
     
        public override object GetDesignerDataSource(DBSetting dbSetting) {
            return StockReceiveCommand.Create(dbSetting).GetReportDesignerDataSource();
        }  
          
    }
    public class StockReceiveListingReportTypeHandler : StockDocumentReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return StockReceiveCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }
        
    }
    public class StockReceiveDetailListingReportTypeHandler : StockReceiveReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            BasicReportOption option = null;
            // Any error while loading the saved option is ignored, and a null result falls back to
            // a fresh default option, so the designer still gets data.
            try {
                option = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockReceiveReportOption.setting");
            } catch {}
            if (option == null)
                option = new BasicReportOption();
            return StockReceiveReportCommand.Create(dbSetting, option).GetDetailListingReportDesignerDataSource();
        }
    }
}
