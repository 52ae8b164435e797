/*
 * Declares localizable progress texts for a local subtotal fix: a start text, one Start Fixing
 * text for each document code named in its default string, and a closing Done text. None of them
 * has a placeholder, so each can be shown as it stands.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Utils;
using System.Data.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;

namespace CYDETOR.TelroNex.Fixes
{
    /// <summary>
    /// Values follow declaration order from 0, so StartFix is 0, StartFixingQT is 1 and Done is 18.
    /// Adding a code before Done raises Done's value by one.
    /// </summary>
    [LocalizableString]
    public enum FixLocalSubTotalFormStringId
    {
        [DefaultString("Start Fix")]
        StartFix,

        [DefaultString("Start Fixing QT")]
        StartFixingQT,

        [DefaultString("Start Fixing SO")]
        StartFixingSO,

        [DefaultString("Start Fixing DO")]
        StartFixingDO,

        [DefaultString("Start Fixing IV")]
        StartFixingIV,

        [DefaultString("Start Fixing CS")]
        StartFixingCS,

        [DefaultString("Start Fixing CN")]
        StartFixingCN,

        [DefaultString("Start Fixing DN")]
        StartFixingDN,

        [DefaultString("Start Fixing DR")]
        StartFixingDR,

        [DefaultString("Start Fixing XS")]
        StartFixingXS,

        [DefaultString("Start Fixing RQ")]
        StartFixingRQ,

        [DefaultString("Start Fixing PO")]
        StartFixingPO,

        [DefaultString("Start Fixing GR")]
        StartFixingGR,

        [DefaultString("Start Fixing PI")]
        StartFixingPI,

        [DefaultString("Start Fixing CP")]
        StartFixingCP,

        [DefaultString("Start Fixing PR")]
        StartFixingPR,

        [DefaultString("Start Fixing GT")]
        StartFixingGT,

        [DefaultString("Start Fixing XP")]
        StartFixingXP,

        [DefaultString("Done")]
        Done,
    }
}
