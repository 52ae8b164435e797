/*
 * Declares the localizable text catalog for the consolidated financial reports. It holds four
 * enums, each marked with LocalizableStringAttribute, and every member carries its English default
 * text in DefaultStringAttribute. FinancialReportStringId holds window titles, prompts and
 * messages, report-layout choices, change-log templates and statement captions, grouped by prefix
 * (TB_, BS_, PL_, CF_). Some texts carry {0} composite-format items for String.Format, and others
 * carry #-prefixed tokens such as #StartDate and #EndDate, which String.Format leaves untouched.
 */
using System;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ConsolidateFR
{
	#region Enum

	/// <summary>
	/// Members take implicit values 0 and 1 in declaration order, so inserting or reordering
	/// members changes the integer each name maps to.
	/// </summary>
	[LocalizableStringAttribute]
    public enum AccountOption
	{
		[DefaultStringAttribute("Balance Sheet Accounts")]		BalanceSheetAccounts,
		[DefaultStringAttribute("Income and Expenses Accounts")]	IncomeAndExpensesAccounts
	};

	/// <summary>
	/// The three choices are valued 0 to 2 by position, so a default-initialized BalanceOption
	/// holds OverAllTrialBalance.
	/// </summary>
	[LocalizableStringAttribute]
    public enum BalanceOption
	{
		[DefaultStringAttribute("Over All Trial Balance")]		OverAllTrialBalance,
		[DefaultStringAttribute("Debtors Balance")]				DebtorsBalance,
		[DefaultStringAttribute("Creditors Balance")]				CreditorsBalance
	};

	/// <summary>
	/// No member sets a value, so each takes its position from 0: Title is 0, ConfirmMsg_Exit is 1,
	/// and so on. Adding a member anywhere but the end renumbers every member after it.
	/// </summary>
	[LocalizableStringAttribute]
    public enum FinancialReportStringId
	{
		[DefaultStringAttribute("Consolidated Financial Report")]		Title,
		[DefaultStringAttribute("Are you sure you want to exit the application?")]	ConfirmMsg_Exit,
		[DefaultStringAttribute("Date out of range, please verify the settings.")]	ErrorMsg_DateOutOfRange,
		/// <summary>
		/// {0} is a composite-format item, so this text needs one argument when passed to
		/// String.Format; without one, String.Format throws FormatException.
		/// </summary>
		[DefaultStringAttribute("Are you sure you want to delete {0}?")]			ConfirmMsg_Delete,
		[DefaultStringAttribute("Please select a criteria to load.")]				ShowMsg_SelectCriteria,
		[DefaultStringAttribute("No item to export.")]							ShowMsg_NoItemExport,
		[DefaultStringAttribute("The criteria file is not for this report.")]		ShowMsg_CriteriaFileNotForThisReport,
		[DefaultStringAttribute("Criteria file imported successfully.")]			ShowMsg_CriteriaFileImportedSuccessfully,
		[DefaultStringAttribute("Please enter a name.")]							ShowMsg_EnterName,
		[DefaultStringAttribute("You can't export report in trial version.")]		ShowMsg_TrialVersionExport,
		[DefaultStringAttribute("Temporary license code has expired.")]			ShowMsg_LicenseExpired,
		[DefaultStringAttribute("Export to Excel")]					ExportToExcel,
		[DefaultStringAttribute("Export to File")]					ExportToFile,
		[DefaultStringAttribute("Import from File")]					ImportFromFile,
		[DefaultStringAttribute("Number of months :")]				NumberOfMonths,
		[DefaultStringAttribute("Number of years :")]					NumberOfYears,
		[DefaultStringAttribute("Number of quarters :")]				NumberOfQuarters,
		/// <summary>
		/// #EndDate sits in the text literally and is not a composite-format item, so String.Format
		/// alone never fills it in.
		/// </summary>
		[DefaultStringAttribute("Debtors Balance As At #EndDate")]		DebtorsBalanceAtEndDate,
		[DefaultStringAttribute("Creditors Balance As At #EndDate")]		CreditorsBalanceAtEndDate,
		[DefaultStringAttribute("None")]							None,
		[DefaultStringAttribute("Details Of All Accounts From #StartDate To #EndDate")]		DetailsOfAllAccounts,
		/// <summary>
		/// Mixes both placeholder kinds: {0} goes through String.Format and lands between the
		/// escaped double quotes, while #StartDate and #EndDate stay literal. For example, the
		/// argument Sales gives Details Of "Sales" Report From #StartDate To #EndDate.
		/// </summary>
		[DefaultStringAttribute("Details Of \"{0}\" Report From #StartDate To #EndDate")]	DetailsOfOthers,
		[DefaultStringAttribute("Project No.")]						ProjectNo,
		[DefaultStringAttribute("Department No.")]					DepartmentNo,

		[DefaultStringAttribute("Set Account Group for Balance Sheet Statement")]		SetAccountGroupForBalanceSheetStatement,
		[DefaultStringAttribute("Set Account Group for Profit and Loss Statement")]		SetAccountGroupForProfitAndLossStatement,

		[DefaultStringAttribute("This Year")]											ThisYear,
		[DefaultStringAttribute("This Year - 3 Columns")]									ThisYear3Columns,
		[DefaultStringAttribute("This Month")]											ThisMonth,
		[DefaultStringAttribute("This Year vs Last Year")]									ThisYearVSLastYear,
		[DefaultStringAttribute("This Month vs Last Month")]								ThisMonthVSLastMonth,
		/// <summary>
		/// The underscore joins two comparison captions into one member, and the text likewise
		/// joins the texts of ThisMonthVSLastMonth and ThisYearVSLastYear with "and".
		/// </summary>
		[DefaultStringAttribute("This Month vs Last Month and This Year vs Last Year")]	ThisMonthVSLastMonth_ThisYearVSLastYear,
		[DefaultStringAttribute("Months Comparison")]										MonthsComparison,
		[DefaultStringAttribute("This Year vs Months Comparison")]							ThisYearVSMonthsComparison,
		[DefaultStringAttribute("Years Comparison")]										YearsComparison,
		[DefaultStringAttribute("Quarters Comparison")]									QuartersComparison,
		[DefaultStringAttribute("This Year vs Quarters Comparison")]						ThisYearVSQuartersComparison,
		[DefaultStringAttribute("This Month vs Month Budget")]								ThisMonthVSMonthBudget,
		[DefaultStringAttribute("This Year vs Year Budget")]								ThisYearVSYearBudget,
		[DefaultStringAttribute("This Month vs Month Budget and This Year vs Year Budget")]ThisMonthVSMonthBudget_ThisYearVSYearBudget,
		[DefaultStringAttribute("Month Budgets Comparison")]								MonthBudgetsComparison,
		[DefaultStringAttribute("Year Budget vs Month Budgets Comparison")]				YearBudgetVSMonthBudgetsComparison,
		[DefaultStringAttribute("Projects Comparison - YTD")]								ProjectsComparisonYTD,
		[DefaultStringAttribute("Projects Comparison - MTD")]								ProjectsComparisonMTD,
		[DefaultStringAttribute("Departments Comparison - YTD")]							DepartmentsComparisonYTD,
		[DefaultStringAttribute("Departments Comparison - MTD")]							DepartmentsComparisonMTD,
		[DefaultStringAttribute("Company Comparison - YTD")]                            CompanyComparisonYTD,
		[DefaultStringAttribute("Company Comparison - MTD")]                            CompanyComparisonMTD,

		[DefaultStringAttribute("Current Balance With Balance B/F")]						CurrentBalanceWithBalanceBF,

		/// <summary>
		/// The whole text is a single # token with no other wording, unlike Project and Department
		/// below, which use {0}.
		/// </summary>
		[DefaultStringAttribute("#Company")]					Company,
		[DefaultStringAttribute("Project: {0}")]				Project,
		[DefaultStringAttribute("Department: {0}")]				Department,
		/// <summary>
		/// A fixed sentence with no placeholders, so no format arguments or token replacement
		/// apply.
		/// </summary>
		[DefaultStringAttribute("I / We hereby certify that the statement given above is true and correct to the best of my / our knowledge and belief.")]	DefaultNotes,

		// Change Log
		[DefaultStringAttribute("{0} opened Cash Flow Statement window.")]				OpenedCashFlowStatementWindow,
		[DefaultStringAttribute("{0} opened Account Details window.")]					OpenedAccountDetailsWindow,
		/// <summary>
		/// Every change-log text starts with {0} as the subject of its sentence, so each one needs
		/// one String.Format argument.
		/// </summary>
		[DefaultStringAttribute("{0} opened Profit and Loss Statement window.")]			OpenedProfitAndLossStatementWindow,
		[DefaultStringAttribute("{0} opened Trial Balance window.")]						OpenedTrialBalanceWindow,

		// Trial Balance
		[DefaultStringAttribute("Trial Balance As At #EndDate")]							TB_TITLE,
		[DefaultStringAttribute("Balance B/F")]											TB_BBF,
		[DefaultStringAttribute("Current Balance")]										TB_CB,

		// Balance Sheet
		[DefaultStringAttribute("Balance Sheet As At #EndDate")]							BS_TITLE,
		/// <summary>
		/// BS_TITLE2, PL_TITLE2 and CF_TITLE2 give other wording for their matching TITLE texts but
		/// keep the same # date tokens.
		/// </summary>
		[DefaultStringAttribute("Statement of Financial Position As At #EndDate")]			BS_TITLE2,
		[DefaultStringAttribute("NET CURRENT ASSETS")]									BS_NCA,
		[DefaultStringAttribute("FINANCED BY")]											BS_FB,
		[DefaultStringAttribute("RETAINED EARNING B/F")]									BS_REBF,
		[DefaultStringAttribute("PROFIT/(LOSS)")]											BS_PL,

		// Profit and Loss
		[DefaultStringAttribute("Profit and Loss Statement From #StartDate to #EndDate")]		PL_TITLE,
		[DefaultStringAttribute("Statement of Comprehensive Income From #StartDate to #EndDate")]PL_TITLE2,
		[DefaultStringAttribute("GROSS PROFIT/(LOSS)")]										PL_GP,
		[DefaultStringAttribute("NET PROFIT/(LOSS)")]										PL_NP,
		[DefaultStringAttribute("NET PROFIT/(LOSS) AFTER TAXATION")]						PL_NPAT,
		[DefaultStringAttribute("NET PROFIT/(LOSS) AFTER APPROPRIATION")]					PL_NPAP,
		[DefaultStringAttribute("ACCUMULATED PROFIT/(LOSS) B/F")]							PL_PLBF,
		[DefaultStringAttribute("ACCUMULATED PROFIT/(LOSS) C/F")]							PL_PLCF,

		// Cash Flow
		[DefaultStringAttribute("Cash Flow Statement From #StartDate to #EndDate")]			CF_TITLE,
		[DefaultStringAttribute("Statement of Cash Flows From #StartDate to #EndDate")]		CF_TITLE2,
		[DefaultStringAttribute("CASH FLOWS FROM OPERATING ACTIVITIES")]					CF_TEXT1,
		[DefaultStringAttribute("Net cash provided by operating activities")]				CF_TOT1,
		[DefaultStringAttribute("CASH FLOWS FROM INVESTING ACTIVITIES")]					CF_TEXT2,
		[DefaultStringAttribute("Net cash provided by investing activities")]			CF_TOT2,
		[DefaultStringAttribute("CASH FLOWS FROM FINANCING ACTIVITIES")]					CF_TEXT3,
		[DefaultStringAttribute("Net cash provided by financing activities")]			CF_TOT3,
		[DefaultStringAttribute("Net cash change for the period")]						CF_DIFF,
		[DefaultStringAttribute("Cash at beginning of the period")]						CF_CB,
		[DefaultStringAttribute("Cash at end of the period")]								CF_CE,

		/// <summary>
		/// These five captions carry no date tokens or format items, unlike the TB_TITLE, BS_TITLE,
		/// PL_TITLE and CF_TITLE texts above.
		/// </summary>
		[DefaultStringAttribute("Consolidated Balance Sheet Statement")]					BalanceSheetStatement,
		[DefaultStringAttribute("Consolidated Cash Flow Statement")]						CashFlowStatement,
		[DefaultStringAttribute("Consolidated Account Details")]							AccountDetails,
		[DefaultStringAttribute("Consolidated Profit and Loss Statement")]				ProfitAndLossStatement,
		[DefaultStringAttribute("Consolidated Trial Balance")]							TrialBalance
	};

	/// <summary>
	/// Local is valued 0 and Remote is valued 1 by position, so Local is the default.
	/// </summary>
	[LocalizableStringAttribute]
	public enum USBKeyConfigType
	{
		[DefaultStringAttribute("Local")]					Local,
		[DefaultStringAttribute("Remote")]				Remote
	};
	#endregion
}
