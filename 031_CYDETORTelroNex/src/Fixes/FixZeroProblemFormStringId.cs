/*
 * Localizable messages for the zero-problem fix, reporting progress and errors per table and
 * column.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Fixes
{
    #region FixZeroProblemFormStringId

    [LocalizableString]
    public enum FixZeroProblemFormStringId
    {
        [DefaultString("You must be the ADMIN user to run this function.")]
        ErrorMessage_AdminCanPerformThisFunc,
        [DefaultString("Fix Zero Problem completed successfully.")]
        ShowMessage_SuccessFixZeroProblem,
        [DefaultString("Fix Table {0} Column {1}")]
        FixTableColumn,
        /// <summary>
        /// Here {1} is the table and {0} the column, the reverse of FixTableColumn, so callers must
        /// pass the pair the other way round.
        /// </summary>
        [DefaultString("Error Updating Table {1} Column {0} ")]
        ErrorUpdateTableColumn,
    }

    #endregion // FixZeroProblemFormStringId
}
