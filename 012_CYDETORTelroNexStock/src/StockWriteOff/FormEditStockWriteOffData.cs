using System.Data;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    /// <summary>
    /// Edit Stock Write Off Data: the selected documents' master fields, saved through
    /// StockWriteOffCommand.SaveDocumentInfoTable (started by FormStockWriteOffFind's Edit Data button).
    /// </summary>
    public class FormEditStockWriteOffData : FormEditStockDocumentData
    {
        private readonly StockWriteOffCommand myCommand;

        public FormEditStockWriteOffData(StockWriteOffCommand command, DataTable table) : base("Edit Stock Write Off Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
