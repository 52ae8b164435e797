/*
 * Defines the shared set of localizable text keys for the general ledger screens and reports. Each
 * enum member is paired through DefaultString with its default English text. The members cover
 * search-field captions, voucher and journal columns, report headings and options, permission
 * messages and tax-labelled captions. Texts containing {0} or {1} are templates, and their slots
 * must be filled with the matching number of values before they are shown. No member has an
 * explicit number, so each takes the value of its position starting from 0; inserting or removing
 * one shifts the numeric value of every member after it.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    /// <summary>
    /// LocalizableString is applied once to the whole enum, while each member's DefaultString gives
    /// that member's own default text.
    /// </summary>
    [LocalizableString]
    public enum CommonStringId
    {
		/// <summary>
		/// This caption heads a group of header-level fields that runs down to CancelledDocument;
		/// DetailSearchFields and PaymentSearchFields head the two groups that follow it.
		/// </summary>
		[DefaultString("Master Search Fields")]
		MasterSearchFields,

		[DefaultString("Voucher No.")]
		VoucherNo,

		[DefaultString("Voucher Date")]
		VoucherDate,

		[DefaultString("2nd. Voucher No.")]
		SecondVoucherNo,

		[DefaultString("Receive From/Pay To")]
		ReceiveFromPayTo,

		[DefaultString("Total")]
		Total,

		[DefaultString("Note")]
		Note,

		[DefaultString("Created User ID")]
		CreatedUserID,

		[DefaultString("Last Modified User ID")]
		LastModifiedUserID,

		[DefaultString("Created Timestamp")]
		CreatedTimestamp,

		[DefaultString("Last Modified")]
		LastModified,

		[DefaultString("Cancelled Document")]
		CancelledDocument,

		[DefaultString("Detail Search Fields")]
		DetailSearchFields,

		[DefaultString("Account No.")]
		AccountNo,

		[DefaultString("Description")]
		Description,

		[DefaultString("Further Description")]
		FurtherDescription,

		[DefaultString("Project")]
		Project,

		[DefaultString("Bank Charge Project")]
		BankChargeProject,

		[DefaultString("Parent Project")]
		ParentProject,

		[DefaultString("Department")]
		Department,

		[DefaultString("Bank Charge Department")]
		BankChargeDepartment,

		[DefaultString("Parent Department")]
		ParentDepartment,

		/// <summary>
		/// TaxType carries the fixed text "Tax Code", while the templated "{0} Code" sits under
		/// TaxCode further down, so choose the member by the text wanted rather than by its name.
		/// </summary>
		[DefaultString("Tax Code")]
		TaxType,

		[DefaultString("Amount")]
		Amount,

		[DefaultString("Payment Search Fields")]
		PaymentSearchFields,

		[DefaultString("Payment Method")]
		PaymentMethod,

		[DefaultString("Payment By")]
		PaymentBy,

		[DefaultString("Cheque No.")]
		ChequeNo,

		[DefaultString("Bank Charge")]
		BankCharge,

		[DefaultString("Payment Amount")]
		PaymentAmount,

		[DefaultString("Doc No.")]
		DocNo,

		[DefaultString("Currency Code")]
		CurrencyCode,

		[DefaultString("Payment Voucher")]
		PaymentVoucher,

		[DefaultString("Official Receipt")]
		OfficialReceipt,

		[DefaultString("Cash Transaction Listing")]
		CashTransactionListing,

		/// <summary>
		/// Print takes one value and Print2 takes two, in order. For example, Print2 with "Payment
		/// Voucher" and "Official Receipt" gives "Print Payment Voucher and Official Receipt".
		/// </summary>
		[DefaultString("Print {0}")]
		Print,

		[DefaultString("Print {0} and {1}")]
		Print2,

		/// <summary>
		/// Expects two values, with the start of the range first and the end second.
		/// </summary>
		[DefaultString("Date Range: {0} to {1}")]
		DateRange,

		[DefaultString("Journal Entry No.")]
		JournalEntryNo,

		[DefaultString("Journal Entry Date")]
		JournalEntryDate,

		[DefaultString("Total DR")]
		TotalDR,

		[DefaultString("Total CR")]
		TotalCR,

		[DefaultString("Tax CR")]
		TaxCR,

		[DefaultString("Tax DR")]
		TaxDR,

		[DefaultString("DR")]
		DR,

		[DefaultString("CR")]
		CR,

		[DefaultString("Journal Type")]
		JournalType,

		[DefaultString("Source Type")]
		SourceType,

		[DefaultString("Net Total")]
		NetTotal,

		[DefaultString("Currency Rate")]
		CurrencyRate,

		[DefaultString("Doc Date")]
		DocDate,

		/// <summary>
		/// FromDate and ToDate are templates with one slot each, while FromDate2 and ToDate2 hold
		/// the bare captions with no value.
		/// </summary>
		[DefaultString("From Date: {0}")]
		FromDate,

		[DefaultString("To Date: {0}")]
		ToDate,

        [DefaultString("Search Fields")]
		SearchFields,

        [DefaultString("Ref. No. 1")]
		RefNo1,

        [DefaultString("Ref. No. 2")]
		RefNo2,

        [DefaultString("Original Debit")]
		OriginalDebit,

        [DefaultString("Original Credit")]
		OriginalCredit,

        [DefaultString("Home Debit")]
		HomeDebit,

        [DefaultString("Home Credit")]
		HomeCredit,

        [DefaultString("User ID")]
		UserID,

        [DefaultString("All Transactions")]
		AllTransactions,

        /// <summary>
        /// Needs three values in a fixed order: journal type, then year, then month.
        /// </summary>
        [DefaultString("Journal Type: {0}, Year: {1}, Month: {2}")]
		JournalTypeYearMonth,

        [DefaultString("Keyword: {0}, Scope: {1}")]
		KeywordScope,

        [DefaultString("Simple Search:")]
		SimpleSearch,

        [DefaultString("Fiscal Year.")]
		FiscalYear,

        [DefaultString("From Date")]
		FromDate2,

        [DefaultString("To Date")]
		ToDate2,

        [DefaultString("Control Account No.")]
		ControlAccountNo,

        [DefaultString("Design Report Option")]
		DesignReportOption,

        /// <summary>
        /// The trailing space in "Report Type: " and in "Print Report: " is part of the text, so
        /// anything appended after it ends up one space away from the colon.
        /// </summary>
        [DefaultString("Report Type: ")]
		ReportType,

        [DefaultString("Print Option")]
		PrintOption,

        [DefaultString("Print Report: ")]
		PrintReport,

        [DefaultString("Project View Report")]
		ProjectViewReport,

        [DefaultString("Department View Report")]
		DepartmentViewReport,

        [DefaultString("Project & Department View Report")]
		ProjectDepartmentViewReport,

        [DefaultString("Name")]
		Name,

        [DefaultString("Report Date: {0}")]
		ReportDate,

        [DefaultString("All Projects")]
		AllProjects,

        [DefaultString("Default null Projects")]
		DefaultNullProjects,

        [DefaultString("Balance")]
		Balance,

        [DefaultString("Difference by {0}")]
		DifferenceBy,

        [DefaultString("All Departments")]
		AllDepartments,

        [DefaultString("Default null Department")]
		DefaultNullDepartment,

        /// <summary>
        /// Project_Parameter and Dept_Parameter wrap their single value in single quotes. For
        /// example, P01 gives Project = 'P01'.
        /// </summary>
        [DefaultString("Project = '{0}'")]
		Project_Parameter,

        [DefaultString("Dept = '{0}'")]
		Dept_Parameter,

        [DefaultString("Frequency: {0}")]
		Frequency,

        [DefaultString("No of Column: {0}")]
		NoOfColumn,

        /// <summary>
        /// Daily through Yearly here are title-case captions. The Frequency enum carries its own
        /// upper-case texts for similar options and adds OneTime and HalfYearly, which have no
        /// caption in this enum.
        /// </summary>
        [DefaultString("Daily")]
		Daily,

        [DefaultString("Weekly")]
		Weekly,

        [DefaultString("Bi-Weekly")]
		BiWeekly,

        [DefaultString("Monthly")]
		Monthly,

        [DefaultString("Quarterly")]
		Quarterly,

        [DefaultString("Yearly")]
		Yearly,

        /// <summary>
        /// Takes one value, which follows the colon.
        /// </summary>
        [DefaultString("Cheque Options: {0}")]
		ChequeOptions,

        [DefaultString("Cheque Issued")]
		ChequeIssued,

        [DefaultString("Cheque Received")]
		ChequeReceived,

        [DefaultString("Show Cash Account")]
		ShowCashAccount,

        [DefaultString("Document No")]
		DocumentNo,

        [DefaultString("Document Date")]
		DocumentDate,

        [DefaultString("Yes")]
		Yes,

        [DefaultString("No")]
		No,

        [DefaultString("Print UnCancelled")]
		PrintUnCancelled,

        [DefaultString("Print Cancelled")]
		PrintCancelled,

        [DefaultString("Print All")]
		PrintAll,

		[DefaultString("Date: {0}")]
		Date,

		[DefaultString("Account Description")]
		AccountDescription,

		[DefaultString("From Date: {0} to {1}")]
		FromDateTo,

		[DefaultString("Show Project")]
		ShowProject,

		[DefaultString("Show Department")]
		ShowDepartment,

		[DefaultString("Transaction Date")]
		TransactionDate,

		[DefaultString("Design Project Profit Margin")]
		DesignProjectProfitMargin,

		[DefaultString("Design Department Profit Margin")]
		DesignDepartmentProfitMargin,

		[DefaultString("Project No.")]
		ProjectNo,

		[DefaultString("Department No.")]
		DepartmentNo,

        [DefaultString("Bank/Cash Accounts: {0}")]
        BankCashAccounts,

        [DefaultString("Show Total")]
        ShowTotal,

        [DefaultString("Display Trade Debtor in Details")]
        DisplayTradeDebtorInDetails,

        [DefaultString("Display Trade Creditor in Details")]
        DisplayTradeCreditorInDetails,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Include Inactive Sales Agent")]
        IncludeInactiveSalesAgent,

        [DefaultString("Show Expenses Accounts")]
        ShowExpensesAccounts,

        [DefaultString("Show Cost Of Goods Sold")]
        ShowCostOfGoodsSold,

        [DefaultString("Show Transaction Description")]
        ShowTransactionDescription,

        [DefaultString("Show Double Entry Accout Description")]
        ShowDoubleEntryAccoutDescription,

        /// <summary>
        /// The three permission messages each take a single value, the document number, and differ
        /// only in the action named: print, preview or export.
        /// </summary>
        [DefaultString("You do not have the permission to print a printed Document No. {0}.")]
        NoPermissionToPrintPrintedDocument,

        [DefaultString("You do not have the permission to preview a printed Document No. {0}.")]
        NoPermissionToPreviewPrintedDocument,
        
        [DefaultString("You do not have the permission to export a printed Document No. {0}.")]
        NoPermissionToExportPrintedDocument,

        /// <summary>
        /// From here to TotalTax, most texts place a slot where a tax label goes. For example,
        /// TaxRate with "GST" gives "GST Rate" and TotalLocalTax with "GST" gives "Total Local
        /// GST".
        /// </summary>
        [DefaultString("{0} Code")]
        TaxCode,

        [DefaultString("{0} Rate")]
        TaxRate,

        /// <summary>
        /// Code_TaxRate and Code_Tax hold fixed texts with no slot, unlike the templated TaxRate
        /// just above them.
        /// </summary>
        [DefaultString("Tax Rate")]
        Code_TaxRate,

        [DefaultString("Tax")]
        Code_Tax,

        [DefaultString("{0} Permit No.")]
        PermitNo,

        [DefaultString("{0} Export Country")]
        ExportCountry,

        [DefaultString("{0} Ref. No.")]
        RefNo,

        [DefaultString("Bill No.")]
        BillNo,

        /// <summary>
        /// TaxBRNo, TaxBillDate, TaxBName and BillNo are plain captions with no slot, whereas
        /// TaxRegisterNo between them needs one value.
        /// </summary>
        [DefaultString("Business Reg. No.")]
        TaxBRNo,

        [DefaultString("{0} Reg. No.")]
        TaxRegisterNo,

        [DefaultString("Bill Date")]
        TaxBillDate,

        [DefaultString("{0} Detail")]
        TaxDetail,

        [DefaultString("Business Name")]
        TaxBName,

        [DefaultString("{0} Adjustment")]
        Adjustment,

        [DefaultString("Local {0} Adjustment")]
        LocalAdjustment,

        [DefaultString("Local {0}")]
        LocalTax,

        [DefaultString("Local Ex. {0}")]
        LocalExTax,

        [DefaultString("Ex. {0}")]
        ExTax,

        [DefaultString("Total Local {0}")]
        TotalLocalTax,

        /// <summary>
        /// TotalTax is the last member and so has the highest implicit value; adding new members
        /// after it leaves every existing value unchanged.
        /// </summary>
        [DefaultString("Total {0}")]
        TotalTax
	}
}
