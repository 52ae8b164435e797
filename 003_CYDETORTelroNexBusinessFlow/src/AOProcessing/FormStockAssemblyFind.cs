using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    /// <summary>
    /// Assembly Order Processing's start (the main window's Assembly Order Processing menu): 010's
    /// stock assembly order find window opened from processing (Edit, View and Delete hidden; its
    /// processing button starts the flow of the ticked orders).
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormStockAssemblyFind : CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyFind
    {
        public FormStockAssemblyFind(DBSetting dbSetting)
            : base(StockAssemblyOrderCommand.Create(dbSetting), true)
        {
        }
    }
}
