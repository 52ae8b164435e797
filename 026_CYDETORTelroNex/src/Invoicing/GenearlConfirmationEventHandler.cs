/*
 * Bool callback receiving a message string; the bool is the handler's answer.
 */
namespace CYDETOR.TelroNex.Invoicing
{
	public delegate bool GeneralConfirmationEventHandler(string msg);
}
