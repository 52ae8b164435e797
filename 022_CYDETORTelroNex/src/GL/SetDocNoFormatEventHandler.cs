/*
 * Callback taking the name of a document number format.
 */
namespace CYDETOR.TelroNex.GL
{
    public delegate void SetDocNoFormatEventHandler(string docNoFormatName);
}
