/*
 * Localizable validation messages for item opening entry: a missing document date, or one that is
 * not before the actual data start period.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum FormItemOpeningStringId   
    {
        [DefaultString("Please enter Document Date before Actual Data Start Period - {0}.")]
        EnterDocDateBeforeStartPeriod,
        [DefaultString("Please fill in Doc Date.")]
        FillDocDate
    }
}
