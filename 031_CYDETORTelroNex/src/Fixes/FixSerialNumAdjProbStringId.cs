/*
 * Declares localizable progress texts for a serial number adjustment fix: a start text, separate
 * start texts marked Positive and Negative, and a closing Done text. None of them has a
 * placeholder.
 */
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Stock.StockTransfer;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Fixes
{
    [LocalizableString]
    public enum FixSerialNumAdjProbStringId
    {
        [DefaultString("Start Fix")]
        StartFix,

        [DefaultString("Start Fix Positive")]
        StartFixPositive,

        [DefaultString("Start Fix Negative")]
        StartFixNegative,

        [DefaultString("Done")]
        Done,
    }
}
