/*
 * Defines the AP bad-debt recovery error format, which takes five arguments, {0} to {4}, the last
 * after a line break.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    [LocalizableString]
    public enum ManageAPBadDebtRecoveryStringId
    {
        [DefaultString("Error on  AP Bad Debt Recovery (Doc No ({0}): {1}, Knock-off Doc No ({2}): {3}).\n{4}")]
        ErrorOnAPBadDebtRecovery,
    }

}
