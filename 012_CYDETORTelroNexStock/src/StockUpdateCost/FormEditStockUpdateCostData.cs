using System.Data;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// Edit Stock Update Cost Data: the selected documents' master fields, saved through
    /// StockUpdateCostCommand.SaveDocumentInfoTable (started by FormStockUpdateCostFind's Edit Data button).
    /// </summary>
    public class FormEditStockUpdateCostData : FormEditStockDocumentData
    {
        private readonly StockUpdateCostCommand myCommand;

        public FormEditStockUpdateCostData(StockUpdateCostCommand command, DataTable table) : base("Edit Stock Update Cost Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
