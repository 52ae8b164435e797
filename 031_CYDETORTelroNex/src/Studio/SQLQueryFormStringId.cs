/*
 * Localizable messages for running SQL statements: errors for empty input and a blocked keyword, a
 * row count and a success notice.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Studio
{
    #region SQLQueryFormStringId

    [LocalizableString]
    public enum SQLQueryFormStringId
    {
        [DefaultString("Nothing to execute.")]
        ShowMessage_NothingToExecute,
        [DefaultString("EventLog keyword is not allow.")]
        ErrorMessage_NotAllowEventLog,
        /// <summary>
        /// {0} is the affected-row count, so 3 gives "(3 row(s) affected)".
        /// </summary>
        [DefaultString("({0} row(s) affected)")]
        RowsAffected,
        [DefaultString("The command was executed successfully.")]
        CommandExecSuccessful,
        [DefaultString("Execute SQL Statement")]
        ExecuteSQLStatement,
    }

    #endregion // SQLQueryFormStringId
}
