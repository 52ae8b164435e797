/*
 * Gives English labels for the cheque issued and cheque received options.
 */
namespace CYDETOR.TelroNex.GL
{
	using CYDETOR.Localization;
	
	[LocalizableString]
	public enum ChequeOptions
	{
        [DefaultString("Cheque Issued")]
        ChequeIssued,

        [DefaultString("Cheque Received")]
        ChequeReceived
	}
}
