/*
 * Enums whose members each carry their English display text through DefaultString, with each enum
 * marked LocalizableString from CYDETOR.Localization. FinancialReportStringId holds the report's
 * captions, messages, section names and column headings, and the small enums after it pair option
 * values with their labels. Some texts hold {0} composite format items. Others hold #-prefixed
 * tokens such as #StartDate, #EndDate, #Page and #Year, which string.Format leaves as they are.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    #region Localization

    /// <summary>
    /// Members take implicit values from 0 in declaration order. Inserting or reordering members
    /// changes the number behind every later member, while appending at the end keeps existing
    /// numbers.
    /// </summary>
    [LocalizableString]
    public enum FinancialReportStringId
    {
        [DefaultString("Credit")]
        Credit,

        [DefaultString("Debit")]
        Debit,

        [DefaultString("Asset Section")]
        AssetSection,

        [DefaultString("Finance By Section")]
        FinanceBySection,

        [DefaultString("Gross Profit Section")]
        GrossProfitSection,

        [DefaultString("Net Profit Section")]
        NetProfitSection,

        [DefaultString("Taxation Section")]
        TaxationSection,

        [DefaultString("Appropriation Account Section")]
        AppropriationAccountSection,

        [DefaultString("Fail to load criteria.")]
        ErrorMessage_FailToLoadCriteria,

        [DefaultString("Date out of range, please verify the settings.")]
        ErrorMsg_DateOutOfRange,

        /// <summary>
        /// {0} is the first format argument, so formatting with "Budget A" gives "Are you sure you
        /// want to delete Budget A?".
        /// </summary>
        [DefaultString("Are you sure you want to delete {0}?")]
        ConfirmMsg_Delete,

        [DefaultString("Please select a criteria to load.")]
        ShowMsg_SelectCriteria,

        [DefaultString("No item to export.")]
        ShowMsg_NoItemExport,

        [DefaultString("The criteria file is not for this report.")]
        ShowMsg_CriteriaFileNotForThisReport,

        [DefaultString("Criteria file imported successfully.")]
        ShowMsg_CriteriaFileImportedSuccessfully,

        [DefaultString("Please enter a name.")]
        ShowMsg_EnterName,

        [DefaultString("Export to Excel")]
        ExportToExcel,

        [DefaultString("Export to File")]
        ExportToFile,

        [DefaultString("Import from File")]
        ImportFromFile,

        [DefaultString("Number of months :")]
        NumberOfMonths,

        [DefaultString("Number of years :")]
        NumberOfYears,

        [DefaultString("Number of quarters :")]
        NumberOfQuarters,

        /// <summary>
        /// #EndDate is a token, not a format item, so a date appears in this title only once that
        /// token is replaced.
        /// </summary>
        [DefaultString("Debtors Balance As At #EndDate")]
        DebtorsBalanceAtEndDate,

        [DefaultString("Creditors Balance As At #EndDate")]
        CreditorsBalanceAtEndDate,

        [DefaultString("None")]
        None,

        [DefaultString("Details Of All Accounts From #StartDate To #EndDate")]
        DetailsOfAllAccounts,

        /// <summary>
        /// In a verbatim string a doubled quote is one quote character, so formatting with Sales
        /// gives: Details Of "Sales" Report From #StartDate To #EndDate, with the date tokens left
        /// in place.
        /// </summary>
        [DefaultString(@"Details Of ""{0}"" Report From #StartDate To #EndDate")]
        DetailsOfOthers,

        [DefaultString("Project No.")]
        ProjectNo,

        [DefaultString("Department No.")]
        DepartmentNo,

        [DefaultString("Set Account Group for Balance Sheet Statement")]
        SetAccountGroupForBalanceSheetStatement,

        [DefaultString("Set Account Group for Profit and Loss Statement")]
        SetAccountGroupForProfitAndLossStatement,

        /// <summary>
        /// The entries from here through ThisMonthVSMonthBudget_ThisYearVSYearBudget name period
        /// layouts. Where a name joins two parts with an underscore, its text joins two comparisons
        /// with "and".
        /// </summary>
        [DefaultString("This Year")]
        ThisYear,

        [DefaultString("This Year - 3 Columns")]
        ThisYear3Columns,

        [DefaultString("This Month")]
        ThisMonth,

        [DefaultString("This Year vs Last Year")]
        ThisYearVSLastYear,

        [DefaultString("This Month vs Last Month")]
        ThisMonthVSLastMonth,

        [DefaultString("This Month vs Last Month and This Year vs Last Year")]
        ThisMonthVSLastMonth_ThisYearVSLastYear,

        [DefaultString("Months Comparison")]
        MonthsComparison,

        [DefaultString("This Year vs Months Comparison")]
        ThisYearVSMonthsComparison,

        [DefaultString("Years Comparison")]
        YearsComparison,

        [DefaultString("Quarters Comparison")]
        QuartersComparison,

        [DefaultString("This Year vs Quarters Comparison")]
        ThisYearVSQuartersComparison,

        [DefaultString("This Month vs Month Budget")]
        ThisMonthVSMonthBudget,

        [DefaultString("This Year vs Year Budget")]
        ThisYearVSYearBudget,

        [DefaultString("This Month vs Month Budget and This Year vs Year Budget")]
        ThisMonthVSMonthBudget_ThisYearVSYearBudget,

        /// <summary>
        /// Names of the statements and views; four of them, but not the Balance Sheet, have a
        /// matching Opened...Window message below.
        /// </summary>
        [DefaultString("Balance Sheet Statement")]
        BalanceSheetStatement,

        [DefaultString("Cash Flow Statement")]
        CashFlowStatement,

        [DefaultString("Account Details")]
        AccountDetails,

        [DefaultString("Profit and Loss Statement")]
        ProfitAndLossStatement,

        [DefaultString("Trial Balance")]
        TrialBalance,

        [DefaultString("Custom Column")]
        CustomColumn,

        [DefaultString("Month Budgets Comparison")]
        MonthBudgetsComparison,

        [DefaultString("Year Budget vs Month Budgets Comparison")]
        YearBudgetVSMonthBudgetsComparison,

        [DefaultString("Projects Comparison - YTD")]
        ProjectsComparisonYTD,

        [DefaultString("Projects Comparison - MTD")]
        ProjectsComparisonMTD,

        [DefaultString("Departments Comparison - YTD")]
        DepartmentsComparisonYTD,

        [DefaultString("Departments Comparison - MTD")]
        DepartmentsComparisonMTD,

        [DefaultString("Current Balance With Balance B/F")]
        CurrentBalanceWithBalanceBF,

        /// <summary>
        /// Project and Department each take one value as {0}, so formatting Project with P01 gives
        /// "Project: P01".
        /// </summary>
        [DefaultString("Project: {0}")]
        Project,

        [DefaultString("Department: {0}")]
        Department,

        [DefaultString("I / We hereby certify that the statement given above is true and correct to the best of my / our knowledge and belief.")]
        DefaultNotes,

        /// <summary>
        /// {0} comes first in each Opened...Window text, so the filled-in value starts the
        /// sentence, as in "Admin opened Trial Balance window."
        /// </summary>
        [DefaultString("{0} opened Cash Flow Statement window.")]
        OpenedCashFlowStatementWindow,

        [DefaultString("{0} opened Account Details window.")]
        OpenedAccountDetailsWindow,

        [DefaultString("{0} opened Profit and Loss Statement window.")]
        OpenedProfitAndLossStatementWindow,

        [DefaultString("{0} opened Trial Balance window.")]
        OpenedTrialBalanceWindow,

        /// <summary>
        /// The prefixes group texts by statement, matching the titles they carry: TB_ trial
        /// balance, BS_ balance sheet, PL_ profit and loss, CF_ cash flow.
        /// </summary>
        [DefaultString("Trial Balance As At #EndDate")]
        TB_TITLE,

        [DefaultString("Balance B/F")]
        TB_BBF,

        [DefaultString("Current Balance")]
        TB_CB,

        [DefaultString("Balance Sheet As At #EndDate")]
        BS_TITLE,

        /// <summary>
        /// BS_TITLE2, PL_TITLE2 and CF_TITLE2 give "Statement of ..." titles that use the same date
        /// tokens as BS_TITLE, PL_TITLE and CF_TITLE.
        /// </summary>
        [DefaultString("Statement of Financial Position As At #EndDate")]
        BS_TITLE2,

        [DefaultString("NET CURRENT ASSETS")]
        BS_NCA,

        [DefaultString("FINANCED BY")]
        BS_FB,

        [DefaultString("RETAINED EARNING B/F")]
        BS_REBF,

        [DefaultString("PROFIT/(LOSS)")]
        BS_PL,

        [DefaultString("Profit and Loss Statement From #StartDate to #EndDate")]
        PL_TITLE,

        [DefaultString("Statement of Comprehensive Income From #StartDate to #EndDate")]
        PL_TITLE2,

        [DefaultString("GROSS PROFIT/(LOSS)")]
        PL_GP,

        [DefaultString("NET PROFIT/(LOSS)")]
        PL_NP,

        [DefaultString("NET PROFIT/(LOSS) AFTER TAXATION")]
        PL_NPAT,

        [DefaultString("NET PROFIT/(LOSS) AFTER APPROPRIATION")]
        PL_NPAP,

        [DefaultString("ACCUMULATED PROFIT/(LOSS) B/F")]
        PL_PLBF,

        [DefaultString("ACCUMULATED PROFIT/(LOSS) C/F")]
        PL_PLCF,

        [DefaultString("Cash Flow Statement From #StartDate to #EndDate")]
        CF_TITLE,

        [DefaultString("Statement of Cash Flows From #StartDate to #EndDate")]
        CF_TITLE2,

        /// <summary>
        /// CF_TEXTn heads a cash-flow activity block and CF_TOTn is its total line, where n is 1
        /// for operating, 2 for investing and 3 for financing. CF_DIFF, CF_CB and CF_CE then give
        /// the net change and the opening and closing cash.
        /// </summary>
        [DefaultString("CASH FLOWS FROM OPERATING ACTIVITIES")]
        CF_TEXT1,

        [DefaultString("Net cash provided by operating activities")]
        CF_TOT1,

        [DefaultString("CASH FLOWS FROM INVESTING ACTIVITIES")]
        CF_TEXT2,

        [DefaultString("Net cash provided by investing activities")]
        CF_TOT2,

        [DefaultString("CASH FLOWS FROM FINANCING ACTIVITIES")]
        CF_TEXT3,

        [DefaultString("Net cash provided by financing activities")]
        CF_TOT3,

        [DefaultString("Net cash change for the period")]
        CF_DIFF,

        [DefaultString("Cash at beginning of the period")]
        CF_CB,

        [DefaultString("Cash at end of the period")]
        CF_CE,

        /// <summary>
        /// #Page and #Pages are tokens, not format items, so page 2 of 5 reads "Page 2 of 5" only
        /// after both are replaced.
        /// </summary>
        [DefaultString("Page #Page of #Pages")]
        PageXOfY,

        [DefaultString("AccNo")]
        AccNo,

        [DefaultString("Description")]
        Description,

        [DefaultString("Variance")]
        Variance,

        [DefaultString("A/B %")]
        ABPercent,

        [DefaultString("Cost")]
        Cost,

        [DefaultString("Acc Deprn")]
        AccDeprn,

        [DefaultString("Last Year")]
        LastYear,

        [DefaultString("Last Month")]
        LastMonth,

        [DefaultString("M-T-D")]
        MTD,

        [DefaultString("Y-T-D")]
        YTD,

        [DefaultString("Q-T-D")]
        QTD,

        /// <summary>
        /// #Year is a token rather than {0}, so a year number appears here only after the token is
        /// replaced.
        /// </summary>
        [DefaultString("Year #Year")]
        YearWithParam,

        [DefaultString("M. Budget")]
        MonthBudget,

        [DefaultString("Year Budget")]
        YearBudget
    };

    /// <summary>
    /// AccountOption numbers its members from 0: BalanceSheetAccounts is 0 and
    /// IncomeAndExpensesAccounts is 1.
    /// </summary>
    [LocalizableString]
    public enum AccountOption
    {
        [DefaultString("Balance Sheet Accounts")]
        BalanceSheetAccounts,
        [DefaultString("Income and Expenses Accounts")]
        IncomeAndExpensesAccounts
    };

    /// <summary>
    /// The values 0, 1 and 2 follow the same order as TBReportType's All, Debtor and Creditor.
    /// </summary>
    [LocalizableString]
    public enum BalanceOption
    {
        [DefaultString("Over All Trial Balance")]
        OverAllTrialBalance,
        [DefaultString("Debtors Balance")]
        DebtorsBalance,
        [DefaultString("Creditors Balance")]
        CreditorsBalance
    };

    /// <summary>
    /// Project is 0 and Department is 1. Unlike FinancialReportStringId's Project and Department
    /// texts, these labels hold no {0}.
    /// </summary>
    [LocalizableString]
    public enum ProjectDeptOption
    {
        [DefaultString("Project")]
        Project,
        [DefaultString("Department")]
        Department
    };

    #endregion

}
