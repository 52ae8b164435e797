/*
 * Holds localizable prompts for the GST Processor wizard: a cancel confirmation and three bad-debt
 * warnings. The warnings break long lines with \n. The last one quotes a rule and ends by asking
 * whether to continue anyway.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    internal enum FormGSTProcessorWizardStringId
    {
        [DefaultString("Do you really want to cancel this wizard?")]
        ConfirmCancelWizard,

        /// <summary>
        /// The A/R and A/P warnings mirror each other, claim back versus pay back. Both use a
        /// six-month threshold and add a note about None status.
        /// </summary>
        [DefaultString("Please claim back A/R Bad Debt Relief from outstanding A/R Invoice or A/R Debit Note which more than\n6 months before proceed to next page!\n(Note: A/R Invoice or A/R Debit Note(s) which more than 6 months does not allowed in None status.)")]
        Warning_ClaimBackARBadDebtRelief,

        [DefaultString("Please pay back A/P Bad Debt Relief from outstanding A/P Invoice or A/P Debit Note which more than\n6 months before proceed to next page!\n(Note: A/P Invoice or A/P Debit Note(s) which have more than 6 months does not allowed in None status.)")]
        Warning_PayBackAPBadDebtRelief,

        [DefaultString("If there is any outstanding Supplier invoice(s) or Supplier Debit Note(s) which has exceeded 6 months\noutstanding payment and these transactions were not created in A/P Bad Debt Relief,\nthis is a violation based on the rule of DG Decision 1/2014, item 3 (v):\nA GST registered person who has made the input tax claim but fails to pay his supplier\nwithin six months from the date of supply shall account for output tax immediately after\nthe expiry of the sixth month.\n\nDo you still want to continue?")]
        Warning_VioliteDG2014_01Rule,
    }
}
