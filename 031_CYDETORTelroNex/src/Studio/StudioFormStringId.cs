/*
 * Localizable prompts, errors and the window title for the management studio shell.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Studio
{
    #region StudioFormStringId

    [LocalizableString]
    public enum StudioFormStringId
    {
        /// <summary>
        /// {0} takes one argument, inserted after "64-bit of".
        /// </summary>
        [DefaultString("This feature is not supported in 64-bit of {0}.")]
        InfoMessage_NotSupport64Bit,
        [DefaultString("Are you sure you want to exit the application?")]
        ConfirmMessage_ExitApplication,
        [DefaultString("No valid constructor found.")]
        ErrorMessage_NoValidConstructorFound,
        [DefaultString("Do you want to exit from current Account Book?")]
        ConfirmMessage_ExitAccountBook,
        /// <summary>
        /// All three {0} placeholders take the same single argument, so one value fills every
        /// mention; the three \n escapes split the text into four lines.
        /// </summary>
        [DefaultString("SQL Query is a tool for {0} support personnels to fix unspecified errors.\nYou must use it under the guidance of {0} support personnels.\nAs a software vendor, we WILL NOT take any RESPONSIBILITY if you use the SQL Query tools without our supervision.\nDo you still want to open SQL Query?")]
        ConfirmMessage_OpenSQLQuery,
        [DefaultString("Data types upgraded successfully.")]
        InfoMessage_UpgradeDataTypes,
        /// <summary>
        /// Takes three arguments. For example, ("A", "B", "2") gives "A - B Management Studio
        /// (Ver:2)".
        /// </summary>
        [DefaultString("{0} - {1} Management Studio (Ver:{2})")]
        ManagementStudio,
    }

    #endregion // StudioFormStringId
}
