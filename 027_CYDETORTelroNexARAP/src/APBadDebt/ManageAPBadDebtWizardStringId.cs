/*
 * Defines one AP bad-debt wizard error format taking three arguments, {0} to {2}, the last after a
 * line break.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    [LocalizableString]
    public enum ManageAPBadDebtWizardStringId
    {
        [DefaultString("Error on  AP Bad Debt (Doc No ({0}): {1}).\n{2}")]
        ErrorOnAPBadDebt,
    }
}
