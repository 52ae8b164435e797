using System.Data;

namespace CYDETOR.TelroNex.Stock.StockReceive
{
    /// <summary>
    /// Edit Stock Receive Data: the selected documents' master fields, saved through
    /// StockReceiveCommand.SaveDocumentInfoTable (started by FormStockReceiveFind's Edit Data button).
    /// </summary>
    public class FormEditStockReceiveData : FormEditStockDocumentData
    {
        private readonly StockReceiveCommand myCommand;

        public FormEditStockReceiveData(StockReceiveCommand command, DataTable table) : base("Edit Stock Receive Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
