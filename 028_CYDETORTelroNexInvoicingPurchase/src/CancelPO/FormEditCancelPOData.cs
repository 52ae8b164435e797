using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Edit Cancel Purchase Order Data: the selected documents' master fields, saved through
    /// CancelPOCommand.SaveDocumentInfoTable (started by FormCancelPOFind's Edit Data button).
    /// </summary>
    public class FormEditCancelPOData : FormEditPurchaseDocumentData
    {
        public FormEditCancelPOData(CancelPOCommand command, DataTable table) : base("Edit Cancel Purchase Order Data", command, table)
        {
        }
    }
}
