/*
 * Defines two error formats: ErrorOnAPIVNO takes two arguments and ErrorOnDocNo three, each with
 * its last argument after a line break.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    [LocalizableString]
    public enum ManageAPBadDebtStringId
    {
        [DefaultString("Error on (APIV No: {0}).\n{1}")]
        ErrorOnAPIVNO,

        [DefaultString("Error on (Doc No ({0}): {1}).\n{2}")]
        ErrorOnDocNo,
    }

}
