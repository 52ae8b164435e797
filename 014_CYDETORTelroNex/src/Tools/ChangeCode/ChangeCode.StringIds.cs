/*
 * Holds the localizable texts used when an entity code is changed. ChangeCodeStringId gives most
 * kinds of code two texts: an AuditTrailMsg form reading "X Code: {0} to {1}" and a title form
 * reading "Change X Code: From {0} to {1}". ChangeCodeBaseStringId holds two shared texts, a
 * connection warning and a format for labelling a remote source. Both enums are marked
 * LocalizableString, and each member carries its English default through DefaultString.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [LocalizableString]
    public enum ChangeCodeStringId
    {
        [DefaultString("Payment Method Code: {0} to {1}")]
        ChangePaymentMethodCodeAuditTrailMsg,
        [DefaultString("Purchase Agent Code: {0} to {1}")]
        ChangePurchaseAgentCodeAuditTrailMsg,
        [DefaultString("Location Code: {0} to {1}")]
        ChangeLocationCodeAuditTrailMsg,
        [DefaultString("Sales Agent Code: {0} to {1}")]
        ChangeSalesAgentCodeAuditTrailMsg,
        [DefaultString("UserID Code: {0} to {1}")]
        ChangeUserIDCodeAuditTrailMsg,
        [DefaultString("Department Code: {0} to {1}")]
        ChangeDeptCodeAuditTrailMsg,
        [DefaultString("Project Code: {0} to {1}")]
        ChangeProjCodeAuditTrailMsg,
        [DefaultString("Currency Code: {0} to {1}")]
        ChangeCurrCodeAuditTrailMsg,
        [DefaultString("Tax Code Code: {0} to {1}")]
        ChangeTaxTypeCodeAuditTrailMsg,
        [DefaultString("Withholding Tax Code: {0} to {1}")]
        ChangeWithholdingTaxCodeAuditTrailMsg,
        [DefaultString("Account Code: {0} to {1}")]
        ChangeAccCodeAuditTrailMsg,
        /// <summary>
        /// Branch, batch and UOM audit texts take three values, with the extra value first as {0}
        /// and the old and new codes as {1} and {2}. If formatted with string.Format, callers must
        /// pass one more argument here than for the two-value entries.
        /// </summary>
        [DefaultString("{0} Branch Code: {1} to {2}")]
        ChangeBranchCodeAuditTrailMsg,
        [DefaultString("{0} Batch Code: {1} to {2}")]
        ChangeBatchCodeAuditTrailMsg,
        [DefaultString("{0} UOM Code: {1} to {2}")]
        ChangeUOMCodeAuditTrailMsg,
        [DefaultString("ItemCode: {0} to {1}")]
        ChangeItemCodeAuditTrailMsg,
        [DefaultString("MemberNo: {0} to {1}")]
        ChangeMemberNoAuditTrailMsg,

        [DefaultString("Change ItemCode: From {0} to {1}")]
        ChangeItemCode,
        /// <summary>
        /// In the UOM, batch and branch title texts the extra value comes last as {2}, not first as
        /// in their audit forms. A caller reusing the same argument order for both forms would put
        /// the values in the wrong places.
        /// </summary>
        [DefaultString("Change UOM Code: From {0} to {1} for {2}")]
        ChangeUOMCode,
        [DefaultString("Change Batch Code: From {0} to {1} for {2}")]
        ChangeBatchCode,
        [DefaultString("Change MemberNo: From {0} to {1}")]
        ChangeMemberNo,
        [DefaultString("Change Branch Code: From {0} to {1} for {2}")]
        ChangeBranchCode,
        [DefaultString("Change Account Code: From {0} to {1}")]
        ChangeAccountCode,
        [DefaultString("Change Tax Code Code: From {0} to {1}")]
        ChangeTaxTypeCode,
        [DefaultString("Change Withholding Tax Code: From {0} to {1}")]
        ChangeWithholdingTaxCode,
        [DefaultString("Change Currency Code: From {0} to {1}")]
        ChangeCurrencyCode,
        [DefaultString("Change Project Code: From {0} to {1}")]
        ChangeProjectCode,
        [DefaultString("Change Department Code: From {0} to {1}")]
        ChangeDepartmentCode,
        [DefaultString("Change UserID Code: From {0} to {1}")]
        ChangeUserIDCode,
        [DefaultString("Change Location Code: From {0} to {1}")]
        ChangeLocationCode,
        [DefaultString("Change Sales Agent Code: From {0} to {1}")]
        ChangeSalesAgentCode,
        [DefaultString("Change Purchase Agent Code: From {0} to {1}")]
        ChangePurchaseAgentCode,
        [DefaultString("Change Payment Method Code: From {0} to {1}")]
        ChangePaymentMethodCode,
        /// <summary>
        /// The tariff pair sits after all the other entries. Members have no explicit values, so
        /// each takes its position from 0 upward. Adding entries at the end leaves existing numbers
        /// unchanged, while inserting one above shifts every entry after it.
        /// </summary>
        [DefaultString("Change Tariff Code: From {0} to {1}")]
        ChangeTariffCode,
        [DefaultString("Tariff Code: {0} to {1}")]
        ChangeTariffCodeAuditTrailMsg,
    }

    [LocalizableString]
    public enum ChangeCodeBaseStringId
    {
        /// <summary>
        /// {0} receives an error message text, and the sentence before it states that the change
        /// applies only on the local PC.
        /// </summary>
        [DefaultString("Unable to connect to HQ using Sync Profile Setting. Change code will be at local PC only. Error Message: {0}")]
        WarningMessage_UnableConnectToHQ,
        /// <summary>
        /// This text needs four values: {0} and {1} are joined by a dash, and {2} and {3} appear in
        /// brackets.
        /// </summary>
        [DefaultString("Remote {0} - {1} ({2}, {3})")]
        Remote,
    }
}
