/*
 * Localizable modes for the DOB filter, ranging from no filter to matching by day, by month, by
 * day and month together, by exact date, or by age.
 */
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    [LocalizableString]
    public enum DOBFilterType
    {
        [DefaultString("No filter")]
        None,
        [DefaultString("Filter by day")]
        ByDay,
        [DefaultString("Filter by month")]
        ByMonth,
        [DefaultString("Filter by day-month")]
        ByDayMonth,
        [DefaultString("Filter by date")]
        ByDate,
        [DefaultString("Filter by age")]
        ByAge
    }
}
