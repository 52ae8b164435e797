/*
 * Localizable confirmation asked before deleting the selected notification records, whether one or
 * several.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum NotifMainPresenterStringId
    {
        [DefaultString("Are you sure you want to delete the selected record(s)?")]
        ConfirmDelete
    }
}
