/*
 * Holds the default English texts for the sales agent contribution screens as a localizable enum.
 * Being internal, it can be referenced only from inside its own assembly. Members take implicit
 * values from 0 in declaration order.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution {
    [LocalizableString]
    internal enum SalesAgentContributionStringId {
        #region Common String

        [DefaultStringAttribute("Do you really want to delete this Commissions Acc No {0}?")]
        ConfirmMessage_DeleteCommissionsAccNo,

        /// <summary>
        /// {0} fills in the lowest allowed "From" date, and the newline escape puts "Please set it
        /// again." on its own line.
        /// </summary>
        [DefaultStringAttribute("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_ValueDateRangeIncorrectly,

        [DefaultStringAttribute("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,

        /// <summary>
        /// Same texts as the quotation enum's Code_HideOptions and Code_ShowOptions, but declared
        /// separately, so editing one pair leaves the other unchanged.
        /// </summary>
        [DefaultStringAttribute("Hide &Options")]
        Code_HideOptions,

        [DefaultStringAttribute("Show &Options")]
        Code_ShowOptions,

        [DefaultStringAttribute("Show Sales Detail")]
        ShowSalesDetail,

        [DefaultStringAttribute("Show Expenses Detail")]
        ShowExpensesDetail,

        [DefaultStringAttribute("Show Commissions Detail")]
        ShowCommissionsDetail,

        /// <summary>
        /// {0} opens the sentence as its subject, for example "ADMIN" gives "ADMIN opened Sales
        /// Agent Contribution window."
        /// </summary>
        [DefaultStringAttribute("{0} opened Sales Agent Contribution window.")]
        OpenedSalesAgentContributionWindow,

        [DefaultStringAttribute("{0} inquired on Sales Agent Contribution.")]
        InquiredSalesAgentContribution,

        [DefaultStringAttribute("Sales Agent Contribution Report")]
        SalesAgentContributionReport,

        [DefaultStringAttribute("Sales Details")]
        SalesDetails,

        [DefaultStringAttribute("Expenses Details")]
        ExpensesDetails,

        [DefaultStringAttribute("Commissions Details")]
        CommissionsDetails
        #endregion
    }
}
