/*
 * Void callback on QuotationEventArgs; a result cannot come back as a return value.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void GetNewDocumentNoEventHandler(QuotationEventArgs e);
}
