/*
 * Declares the localizable texts for budget maintenance: validation errors, delete and save
 * confirmations, hints about editing monthly figures, caption fragments, activity-log entries and
 * a report title. Each member pairs an identifier with its default wording through DefaultString.
 * Only the delete confirmation and the log entries take arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum BudgetStringId
    {
        [DefaultString("Please provide budget name for create new budget.")]
        ErrorMessage_ProvideBudgetName,
        [DefaultString("The budget name already exist.")]
        ErrorMessage_BudgetNameExist,
        [DefaultString("No record was selected.")]
        ErrorMessage_RecordsNotSelected,

        /// <summary>
        /// {0} is wrapped in single quotes, so "Sales Plan" gives "Are you sure to delete this
        /// 'Sales Plan' budget?".
        /// </summary>
        [DefaultString("Are you sure to delete this '{0}' budget?")]
        ConfirmMessage_DeleteBudget,
        [DefaultString("Do you want to save the Current Fiscal Year Budget?")]
        ConfirmMessage_SaveFiscalYearBudget,
        [DefaultString("Data was modified, do you want to save changes?")]
        ConfirmMessage_DataWasModified,

        [DefaultString("You are allowed to edit Monthly Budget for leaf account (Account that has no sub-account). Your data does not save to the database immediately until you click the Save button.")]
        ShowMessage_EditBudgetDetailHint,
        [DefaultString("Since your selected project or department is non-editable, so you can view the Budget Details only.")]
        ShowMessage_ViewBudgetDetailHint,
        [DefaultString("Record were successfully deleted.")]
        ShowMessage_DeleteSuccessfully,

        /// <summary>
        /// The leading and trailing spaces in these fragments are part of the text, so they keep
        /// words apart when a fragment is joined with a name or a year.
        /// </summary>
        [DefaultString(" Department")]
        Code_Department,
        [DefaultString(" All Projects")]
        Code_AllProjects,
        [DefaultString("All Departments")]
        Code_AllDepartments,
        [DefaultString("Confirm Delete")]
        Code_ConfirmDelete,     
        [DefaultString("View Budget Detail ")]
        Code_ViewBudgetDetail,     
        [DefaultString("Edit Budget Detail ")]
        Code_EditBudgetDetail,
        [DefaultString("Save")]
        Code_Save,
        [DefaultString("Fiscal Year ")]
        Code_FiscalYear,
        [DefaultString("Fiscal From ")]
        Code_FiscalFrom,

        /// <summary>
        /// Each log entry takes the actor as its only argument, in {0}.
        /// </summary>
        [DefaultString("{0} openend Budget window.")]
        OpenendBudgetWindow,
        [DefaultString("{0} created new Budget.")]
        CreatedBudget,
        [DefaultString("{0} change budget name.")]
        ChangeBudgetName,
        [DefaultString("{0} updated new Budget.")]
        UpdatedBudget,
        [DefaultString("{0} deleted new Budget.")]
        DeletedBudget,

        [DefaultString("Budget")]
        BudgetReportTitle
    }
}
