using System.Data;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    /// <summary>
    /// Edit Stock Issue Data: the selected documents' master fields, saved through
    /// StockIssueCommand.SaveDocumentInfoTable (started by FormStockIssueFind's Edit Data button).
    /// </summary>
    public class FormEditStockIssueData : FormEditStockDocumentData
    {
        private readonly StockIssueCommand myCommand;

        public FormEditStockIssueData(StockIssueCommand command, DataTable table) : base("Edit Stock Issue Data", table)
        {
            myCommand = command;
        }

        protected override void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }
    }
}
