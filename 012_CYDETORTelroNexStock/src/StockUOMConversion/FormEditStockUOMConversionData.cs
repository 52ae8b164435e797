using System.Data;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Edit Stock UOM Conversion Data: the selected documents' master fields, saved through
    /// StockUOMConversionCommand.SaveDocumentInfoTable (started by FormStockUOMConversionFind's Edit Data button).
    /// </summary>
    public class FormEditStockUOMConversionData : FormEditStockDocumentData
    {
        private readonly StockUOMConversionCommand myCommand;

        public FormEditStockUOMConversionData(StockUOMConversionCommand command, DataTable table) : base("Edit Stock UOM Conversion Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
