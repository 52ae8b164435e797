using System.Data;

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    /// <summary>
    /// Edit Stock Transfer Data: the selected documents' master fields, saved through
    /// StockTransferCommand.SaveDocumentInfoTable (started by FormStockTransferFind's Edit Data button).
    /// </summary>
    public class FormEditStockTransferData : FormEditStockDocumentData
    {
        private readonly StockTransferCommand myCommand;

        public FormEditStockTransferData(StockTransferCommand command, DataTable table) : base("Edit Stock Transfer Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
