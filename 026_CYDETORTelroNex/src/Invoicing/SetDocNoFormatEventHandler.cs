/*
 * Callback that receives a document number format name and returns nothing.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void SetDocNoFormatEventHandler(string docNoFormatName);
}
