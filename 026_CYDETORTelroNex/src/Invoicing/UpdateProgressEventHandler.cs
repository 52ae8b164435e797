/*
 * Reports progress as a current position out of a total, with a message.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void UpdateProgressEventHandler(int currentPosition, int totalPosition, string msg);
}
