/*
 * Holds the keys for the shared texts of vouchers, payments, journal entries, tax fields and
 * report options, each with its default English text in a DefaultStringAttribute. The whole enum
 * is tagged LocalizableString from CYDETOR.Localization. Members get implicit int values from 0 in
 * declaration order. Inserting or moving a member therefore renumbers every member after it, which
 * matters wherever those numbers are stored or compared. Texts containing {0}, {1} or {2} are
 * composite format patterns that need one argument per index. Texts without placeholders are used
 * as they stand.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum CommonStringId
    {
        /// <summary>
        /// MasterSearchFields, DetailSearchFields, PaymentSearchFields and the plain SearchFields
        /// further down are separate keys, so each can be given its own translation.
        /// </summary>
        [DefaultStringAttribute("Master Search Fields")]
        MasterSearchFields,
        [DefaultStringAttribute("Voucher No.")]
        VoucherNo,
        [DefaultStringAttribute("Voucher Date")]
        VoucherDate,
        [DefaultStringAttribute("2nd. Voucher No.")]
        SecondVoucherNo,
        [DefaultStringAttribute("Receive From/Pay To")]
        ReceiveFromPayTo,
        [DefaultStringAttribute("Total")]
        Total,
        [DefaultStringAttribute("Note")]
        Note,
        [DefaultStringAttribute("Created User ID")]
        CreatedUserID,
        [DefaultStringAttribute("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultStringAttribute("Created Timestamp")]
        CreatedTimestamp,
        [DefaultStringAttribute("Last Modified")]
        LastModified,
        [DefaultStringAttribute("Cancelled Document")]
        CancelledDocument,
        [DefaultStringAttribute("Detail Search Fields")]
        DetailSearchFields,
        [DefaultStringAttribute("Account No.")]
        AccountNo,
        [DefaultStringAttribute("Description")]
        Description,
        [DefaultStringAttribute("Further Description")]
        FurtherDescription,
        [DefaultStringAttribute("Project")]
        Project,
        [DefaultStringAttribute("Bank Charge Project")]
        BankChargeProject,
        [DefaultStringAttribute("Parent Project")]
        ParentProject,
        [DefaultStringAttribute("Department")]
        Department,
        [DefaultStringAttribute("Bank Charge Department")]
        BankChargeDepartment,
        [DefaultStringAttribute("Parent Department")]
        ParentDepartment,
        /// <summary>
        /// The member is named TaxType, but its default text reads Tax Code. The text Tax Type
        /// belongs to TaxTypeCombine at the end, and TaxCode holds the formatted {0} Code, so
        /// choose the member by the text wanted rather than by its name.
        /// </summary>
        [DefaultStringAttribute("Tax Code")]
        TaxType,
        [DefaultStringAttribute("Amount")]
        Amount,
        [DefaultStringAttribute("Payment Search Fields")]
        PaymentSearchFields,
        [DefaultStringAttribute("Payment Method")]
        PaymentMethod,
        [DefaultStringAttribute("Payment By")]
        PaymentBy,
        [DefaultStringAttribute("Cheque No.")]
        ChequeNo,
        [DefaultStringAttribute("Bank Charge")]
        BankCharge,
        [DefaultStringAttribute("Payment Amount")]
        PaymentAmount,
        [DefaultStringAttribute("Doc No.")]
        DocNo,
        [DefaultStringAttribute("Currency Code")]
        CurrencyCode,
        [DefaultStringAttribute("Payment Voucher")]
        PaymentVoucher,
        [DefaultStringAttribute("Official Receipt")]
        OfficialReceipt,
        [DefaultStringAttribute("Cash Transaction Listing")]
        CashTransactionListing,
        /// <summary>
        /// Print takes one argument and Print2 takes two. String.Format throws FormatException when
        /// it gets fewer arguments than the highest placeholder index plus one.
        /// </summary>
        [DefaultStringAttribute("Print {0}")]
        Print,
        [DefaultStringAttribute("Print {0} and {1}")]
        Print2,
        /// <summary>
        /// With arguments A and B the text becomes Date Range: A to B. FromDateTo further down
        /// gives the same shape with a From Date: prefix.
        /// </summary>
        [DefaultStringAttribute("Date Range: {0} to {1}")]
        DateRange,
        [DefaultStringAttribute("Journal Entry No.")]
        JournalEntryNo,
        [DefaultStringAttribute("Journal Entry Date")]
        JournalEntryDate,
        [DefaultStringAttribute("Total DR")]
        TotalDR,
        [DefaultStringAttribute("Total CR")]
        TotalCR,
        [DefaultStringAttribute("Tax CR")]
        TaxCR,
        [DefaultStringAttribute("Tax DR")]
        TaxDR,
        [DefaultStringAttribute("DR")]
        DR,
        [DefaultStringAttribute("CR")]
        CR,
        [DefaultStringAttribute("Journal Type")]
        JournalType,
        [DefaultStringAttribute("Source Type")]
        SourceType,
        [DefaultStringAttribute("Net Total")]
        NetTotal,
        [DefaultStringAttribute("Currency Rate")]
        CurrencyRate,
        [DefaultStringAttribute("Doc Date")]
        DocDate,
        /// <summary>
        /// FromDate and ToDate each embed one value after the colon. FromDate2 and ToDate2 further
        /// down are bare labels without a placeholder.
        /// </summary>
        [DefaultStringAttribute("From Date: {0}")]
        FromDate,
        [DefaultStringAttribute("To Date: {0}")]
        ToDate,
        [DefaultStringAttribute("Search Fields")]
        SearchFields,
        [DefaultStringAttribute("Ref. No. 1")]
        RefNo1,
        [DefaultStringAttribute("Ref. No. 2")]
        RefNo2,
        [DefaultStringAttribute("Original Debit")]
        OriginalDebit,
        [DefaultStringAttribute("Original Credit")]
        OriginalCredit,
        [DefaultStringAttribute("Home Debit")]
        HomeDebit,
        [DefaultStringAttribute("Home Credit")]
        HomeCredit,
        [DefaultStringAttribute("User ID")]
        UserID,
        [DefaultStringAttribute("All Transactions")]
        AllTransactions,
        /// <summary>
        /// Needs three arguments in the order journal type, year, month. A call that passes only
        /// two leaves index 2 with no value.
        /// </summary>
        [DefaultStringAttribute("Journal Type: {0}, Year: {1}, Month: {2}")]
        JournalTypeYearMonth,
        [DefaultStringAttribute("Keyword: {0}, Scope: {1}")]
        KeywordScope,
        [DefaultStringAttribute("Simple Search:")]
        SimpleSearch,
        [DefaultStringAttribute("Fiscal Year.")]
        FiscalYear,
        /// <summary>
        /// These two are the label-only forms of FromDate and ToDate above. Use them where no value
        /// is formatted into the text.
        /// </summary>
        [DefaultStringAttribute("From Date")]
        FromDate2,
        [DefaultStringAttribute("To Date")]
        ToDate2,
        [DefaultStringAttribute("Control Account No.")]
        ControlAccountNo,
        [DefaultStringAttribute("Design Report Option")]
        DesignReportOption,
        /// <summary>
        /// ReportType and PrintReport end in a colon and a space and have no placeholder. Any value
        /// shown with them has to follow the text instead of being formatted into it.
        /// </summary>
        [DefaultStringAttribute("Report Type: ")]
        ReportType,
        [DefaultStringAttribute("Print Option")]
        PrintOption,
        [DefaultStringAttribute("Print Report: ")]
        PrintReport,
        [DefaultStringAttribute("Project View Report")]
        ProjectViewReport,
        [DefaultStringAttribute("Department View Report")]
        DepartmentViewReport,
        [DefaultStringAttribute("Project & Department View Report")]
        ProjectDepartmentViewReport,
        [DefaultStringAttribute("Name")]
        Name,
        [DefaultStringAttribute("Report Date: {0}")]
        ReportDate,
        [DefaultStringAttribute("All Projects")]
        AllProjects,
        [DefaultStringAttribute("Default null Projects")]
        DefaultNullProjects,
        [DefaultStringAttribute("Balance")]
        Balance,
        [DefaultStringAttribute("Difference by {0}")]
        DifferenceBy,
        [DefaultStringAttribute("All Departments")]
        AllDepartments,
        [DefaultStringAttribute("Default null Department")]
        DefaultNullDepartment,
        /// <summary>
        /// The single quotes around {0} are literal text, so argument P1 gives Project = 'P1'.
        /// Dept_Parameter follows the same pattern with Dept.
        /// </summary>
        [DefaultStringAttribute("Project = '{0}'")]
        Project_Parameter,
        [DefaultStringAttribute("Dept = '{0}'")]
        Dept_Parameter,
        [DefaultStringAttribute("Frequency: {0}")]
        Frequency,
        [DefaultStringAttribute("No of Column: {0}")]
        NoOfColumn,
        [DefaultStringAttribute("Show Zero Forecast")]
        ShowZeroForecast,
        /// <summary>
        /// These six labels cover Daily to Yearly only. The Frequency enum in this namespace is a
        /// separate set with uppercase texts and adds OneTime and HalfYearly.
        /// </summary>
        [DefaultStringAttribute("Daily")]
        Daily,
        [DefaultStringAttribute("Weekly")]
        Weekly,
        [DefaultStringAttribute("Bi-Weekly")]
        BiWeekly,
        [DefaultStringAttribute("Monthly")]
        Monthly,
        [DefaultStringAttribute("Quarterly")]
        Quarterly,
        [DefaultStringAttribute("Yearly")]
        Yearly,
        [DefaultStringAttribute("Cheque Options: {0}")]
        ChequeOptions,
        [DefaultStringAttribute("Cheque Issued")]
        ChequeIssued,
        [DefaultStringAttribute("Cheque Received")]
        ChequeReceived,
        [DefaultStringAttribute("Show Cash Account")]
        ShowCashAccount,
        [DefaultStringAttribute("Document No")]
        DocumentNo,
        [DefaultStringAttribute("Document Date")]
        DocumentDate,
        [DefaultStringAttribute("Yes")]
        Yes,
        [DefaultStringAttribute("No")]
        No,
        [DefaultStringAttribute("Print UnCancelled")]
        PrintUnCancelled,
        [DefaultStringAttribute("Print Cancelled")]
        PrintCancelled,
        [DefaultStringAttribute("Print All")]
        PrintAll,
        [DefaultStringAttribute("Date: {0}")]
        Date,
        [DefaultStringAttribute("Account Description")]
        AccountDescription,
        /// <summary>
        /// Takes two arguments: with A and B it reads From Date: A to B, unlike FromDate above,
        /// which takes one.
        /// </summary>
        [DefaultStringAttribute("From Date: {0} to {1}")]
        FromDateTo,
        [DefaultStringAttribute("Show Project")]
        ShowProject,
        [DefaultStringAttribute("Show Department")]
        ShowDepartment,
        [DefaultStringAttribute("Transaction Date")]
        TransactionDate,
        [DefaultStringAttribute("Design Project Profit Margin")]
        DesignProjectProfitMargin,
        [DefaultStringAttribute("Design Department Profit Margin")]
        DesignDepartmentProfitMargin,
        [DefaultStringAttribute("Project No.")]
        ProjectNo,
        [DefaultStringAttribute("Department No.")]
        DepartmentNo,
        [DefaultStringAttribute("Bank/Cash Accounts: {0}")]
        BankCashAccounts,
        [DefaultStringAttribute("Show Total")]
        ShowTotal,
        [DefaultStringAttribute("Display Trade Debtor in Details")]
        DisplayTradeDebtorInDetails,
        [DefaultStringAttribute("Display Trade Creditor in Details")]
        DisplayTradeCreditorInDetails,
        [DefaultStringAttribute("Sales Agent")]
        SalesAgent,
        [DefaultStringAttribute("Include Inactive Sales Agent")]
        IncludeInactiveSalesAgent,
        [DefaultStringAttribute("Show Expenses Accounts")]
        ShowExpensesAccounts,
        [DefaultStringAttribute("Show Cost Of Goods Sold")]
        ShowCostOfGoodsSold,
        [DefaultStringAttribute("Show Transaction Description")]
        ShowTransactionDescription,
        [DefaultStringAttribute("Show Double Entry Accout Description")]
        ShowDoubleEntryAccoutDescription,
        /// <summary>
        /// The three permission messages differ only in the verb print, preview or export. Each
        /// takes the document number as its single argument {0}.
        /// </summary>
        [DefaultStringAttribute("You do not have the permission to print a printed Document No. {0}.")]
        NoPermissionToPrintPrintedDocument,
        [DefaultStringAttribute("You do not have the permission to preview a printed Document No. {0}.")]
        NoPermissionToPreviewPrintedDocument,
        [DefaultStringAttribute("You do not have the permission to export a printed Document No. {0}.")]
        NoPermissionToExportPrintedDocument,
        /// <summary>
        /// Most tax texts from here on carry a {0} that the caller fills with a word. For example,
        /// argument X makes TaxCode read X Code and TotalLocalTax read Total Local X. Code_TaxRate
        /// and Code_Tax are the fixed forms without a placeholder.
        /// </summary>
        [DefaultStringAttribute("{0} Code")]
        TaxCode,
        [DefaultStringAttribute("{0} Rate")]
        TaxRate,
        [DefaultStringAttribute("Tax Rate")]
        Code_TaxRate,
        [DefaultStringAttribute("Tax")]
        Code_Tax,
        [DefaultStringAttribute("{0} Permit No.")]
        PermitNo,
        [DefaultStringAttribute("{0} Export Country")]
        ExportCountry,
        [DefaultStringAttribute("{0} Tariff Code")]
        TariffCode,
        [DefaultStringAttribute("{0} Ref. No.")]
        RefNo,
        [DefaultStringAttribute("Bill No.")]
        BillNo,
        /// <summary>
        /// TaxBRNo, TaxBillDate and TaxBName have no placeholder, unlike their neighbours
        /// TaxRegisterNo and TaxDetail. Passing them an argument does not change their text.
        /// </summary>
        [DefaultStringAttribute("Business Reg. No.")]
        TaxBRNo,
        [DefaultStringAttribute("{0} Reg. No.")]
        TaxRegisterNo,
        [DefaultStringAttribute("Bill Date")]
        TaxBillDate,
        [DefaultStringAttribute("{0} Detail")]
        TaxDetail,
        [DefaultStringAttribute("Business Name")]
        TaxBName,
        [DefaultStringAttribute("{0} Adjustment")]
        Adjustment,
        [DefaultStringAttribute("Local {0} Adjustment")]
        LocalAdjustment,
        [DefaultStringAttribute("Local {0}")]
        LocalTax,
        [DefaultStringAttribute("Local Ex. {0}")]
        LocalExTax,
        [DefaultStringAttribute("Ex. {0}")]
        ExTax,
        [DefaultStringAttribute("Total Local {0}")]
        TotalLocalTax,
        [DefaultStringAttribute("Total {0}")]
        TotalTax,
        [DefaultStringAttribute("Supplier")]
        Supplier,
        /// <summary>
        /// TaxTypeCombine is the last member, so new members appended after it keep every earlier
        /// member's number unchanged.
        /// </summary>
        [DefaultStringAttribute("Tax Type")]
        TaxTypeCombine
    }
}
