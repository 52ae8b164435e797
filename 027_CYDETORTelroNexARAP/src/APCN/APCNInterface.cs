/*
 * Declares an event delegate that takes APCNGetGainLossEventArgs, and the APCN form actions New
 * (0) to KnockOff (5), which have no display text. A second namespace block adds
 * SetCNDocNoFormatStringId, whose one format takes two arguments.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public delegate void APCNGetGainLossEventHandler(object sender, APCNGetGainLossEventArgs e);

    public enum APCNFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
        KnockOff
    }
}

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    [LocalizableString]
    public enum SetCNDocNoFormatStringId
    {
        [DefaultString("{0} (APIV No: {1})")]
        Code_APIVNo
    }
}
