/*
 * Declares the localizable texts for gift rule documents: posting descriptions, account-setting
 * errors, field captions, audit-log lines and edit/delete/create restrictions. Each enum member
 * carries a DefaultStringAttribute with its English text. Members without explicit values take
 * implicit numbers 0, 1, 2 and so on in declaration order, so inserting or moving a member changes
 * the numbers of every member after it.
 */
namespace CYDETOR.TelroNex.GiftRule
{
    [CYDETOR.Localization.LocalizableString]
    public enum GiftRuleStringId
    {
        /// <summary>
        /// The {0} placeholder follows .NET composite format syntax, so if this text is passed to
        /// string.Format at least one argument must be supplied or a FormatException is thrown.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Posted From Gift Rule Document No: {0}")]
        Msg_PostedFrom_Doc,
        /// <summary>
        /// The \r\n escape splits each account error into two lines: first the problem, then the
        /// settings path where the account number is kept. The next member uses the same layout for
        /// the credit side.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("Gift Rule GST account no is empty or invalid.\r\nPlease maintain Gift Rule GST account no at GST Settings -> Gift Rule -> Debit Account No.")]
        ErrorMsg_MaintainGiftRuleAccNo,
        [CYDETOR.Localization.DefaultStringAttribute("Gift Rule GST Sales account no is empty or invalid.\r\nPlease maintain Gift Rule GST Sales account no at GST Settings -> Gift Rule -> Credit Account No.")]
        ErrorMsg_MaintainGiftRuleSaleAccNo,
        [CYDETOR.Localization.DefaultStringAttribute("GST For Gift Rule: {0}")]
        DRDescription,
        [CYDETOR.Localization.DefaultStringAttribute("To")]
        To,
        [CYDETOR.Localization.DefaultStringAttribute("Document No")]
        DocNo,
        [CYDETOR.Localization.DefaultStringAttribute("Document Date")]
        DocDate,
        [CYDETOR.Localization.DefaultStringAttribute("I/C No/Business Reg. No.")]
        ICNoORBusinessRegNo,
        [CYDETOR.Localization.DefaultStringAttribute("Name")]
        Name,
        [CYDETOR.Localization.DefaultStringAttribute("Address")]
        Address,
        [CYDETOR.Localization.DefaultStringAttribute("Phone")]
        Phone,
        [CYDETOR.Localization.DefaultStringAttribute("Email Address")]
        EmailAddress,
        [CYDETOR.Localization.DefaultStringAttribute("Gift Description")]
        GiftDescription,
        [CYDETOR.Localization.DefaultStringAttribute("Currency Code")]
        CurrencyCode,
        [CYDETOR.Localization.DefaultStringAttribute("Gift Total Amount")]
        GiftTotalAmount,
        [CYDETOR.Localization.DefaultStringAttribute("Currency Rate")]
        CurrencyRate,
        [CYDETOR.Localization.DefaultStringAttribute("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [CYDETOR.Localization.DefaultStringAttribute("Tax Currency Gift Total Amount")]
        TaxCurrencyGiftTotalAmount,
        [CYDETOR.Localization.DefaultStringAttribute("New Gift Rule: {0}")]
        NewGiftRule,
        [CYDETOR.Localization.DefaultStringAttribute("Edit Gift Rule: {0}")]
        EditGiftRule,
        [CYDETOR.Localization.DefaultStringAttribute("Delete Gift Rule: {0}")]
        DeleteGiftRule,
        /// <summary>
        /// These three log texts use two placeholders, {0} before {1}, so a formatting call needs
        /// two arguments in that order; string.Format given only one would throw.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("{0} created new Gift Rule {1}.")]
        CreatedGiftRule,
        [CYDETOR.Localization.DefaultStringAttribute("{0} updated Gift Rule {1}.")]
        UpdatedGiftRule,
        [CYDETOR.Localization.DefaultStringAttribute("{0} deleted Gift Rule {1}.")]
        DeletedGiftRule,
        [CYDETOR.Localization.DefaultStringAttribute("Only latest document for {0} is allowed to edit.")]
        OnlyLatestDocAllowedEdit,
        [CYDETOR.Localization.DefaultStringAttribute("Only latest document for {0} is allowed to delete.")]
        OnlyLatestDocAllowedDelete,
        /// <summary>
        /// Unlike the edit and delete restriction texts above, which take one argument, this one
        /// takes two.
        /// </summary>
        [CYDETOR.Localization.DefaultStringAttribute("You are only allowed to create document at or after {0} for {1}.")]
        OnlyLatestDocAllowedCreated,
        [CYDETOR.Localization.DefaultStringAttribute("Cannot edit the document which is in Edit/New mode.")]
        UnableEditNewEditModeDoc,
    }
}
