/*
 * Names two cheque directions, issued and received, each with English display text.
 */
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum ChequeOptions
    {
        [DefaultString("Cheque Issued")] ChequeIssued,
        [DefaultString("Cheque Received")] ChequeReceived
    }
}
