/*
 * Void callback given the Quotation document and an Action, not an args object.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public delegate void OnCreateDocumentEventHandler(Quotation doc, Action action);
}
