using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Edit Cash Purchase Data: the selected documents' master fields, saved through
    /// CashPurchaseCommand.SaveDocumentInfoTable (started by FormCashPurchaseFind's Edit Data button).
    /// </summary>
    public class FormEditCashPurchaseData : FormEditPurchaseDocumentData
    {
        public FormEditCashPurchaseData(CashPurchaseCommand command, DataTable table) : base("Edit Cash Purchase Data", command, table)
        {
        }
    }
}
