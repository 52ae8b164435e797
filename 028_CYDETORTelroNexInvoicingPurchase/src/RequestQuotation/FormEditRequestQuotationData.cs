using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
    /// <summary>
    /// Edit Request Quotation Data: the selected documents' master fields, saved through
    /// RequestQuotationCommand.SaveDocumentInfoTable (started by FormRequestQuotationFind's Edit Data button).
    /// </summary>
    public class FormEditRequestQuotationData : FormEditPurchaseDocumentData
    {
        public FormEditRequestQuotationData(RequestQuotationCommand command, DataTable table) : base("Edit Request Quotation Data", command, table)
        {
        }
    }
}
