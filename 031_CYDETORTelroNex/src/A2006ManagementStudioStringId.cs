/*
 * Declares one localizable message key whose default text needs one argument for its {0} slot.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum A2006ManagementStudioStringId
    {
        [DefaultString("Only ADMIN are allow to use {0} Management Studio")]
        ShowMessage_OnlyAdminAllowToUse,
    }
}
