/*
 * Holds the message keys used when changing a UOM rate: audit-trail texts, validation errors,
 * save-progress notices and completion messages. Each member takes its default English text from
 * its DefaultString attribute, and texts with {0}, {1} or {2} are composite-format patterns whose
 * values the caller supplies by position.
 */
#region Using Clause

using CYDETOR.Localization;

#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Marking the enum with LocalizableString lets each member's DefaultString serve as its
    /// default text.
    /// </summary>
    [LocalizableString]
    public enum ChangeItemUOMRateString
    {
        /// <summary>
        /// {1} and {2} read as the change from one rate to the other, after the leading {0}.
        /// </summary>
        [DefaultString("{0} UOM Rate: {1} to {2}")]
        ChangeUOMRateAuditTrailMsg,

        //Error Messages
        [DefaultString("The Rate value entered is either zero or negative. Please ensure the correct Rate value has been entered.")]
        ErrorNegativeOrZeroRate,
        /// <summary>
        /// This text has no placeholder, so it cannot name the item code or UOM that was not found.
        /// </summary>
        [DefaultString("Item Code and UOM does not exist.")]
        ErrorItemCodeAndUOMNotExist,
        /// <summary>
        /// This text points the user at the ToQty column of UOMConvDTL.
        /// </summary>
        [DefaultString("The New Rate value entered causes a decimal value to have a decimal place not similar to the user defined decimal place to appear in the ToQty column in UOMConvDTL table. Please enter a new Rate value.")]
        ErrorDecimalValueQtyInUOMConvDTL,
        [DefaultString("Update changes into ItemUOM table complete.")]
        ItemUOMSaveComplete,
        [DefaultString("Update changes into relevant DTL tables complete.")]
        DtlDocumentsSaveComplete,
        [DefaultString("Update changes into StockDTL table complete.")] 
        StockDtlSaveComplete,
        /// <summary>
        /// Filled with the rate, then the item code, then the UOM, e.g. rate 12 for code A1 and UOM
        /// BOX.
        /// </summary>
        [DefaultString("The rate {0} has been applied to Item Code: {1}, UOM: {2}")]
        SaveCompleteMessage,
        /// <summary>
        /// {0} names what failed to take the new rate.
        /// </summary>
        [DefaultString("The {0} is unable to update the new item uom rate into its record.")]
        FailedDtlUpdate,
        #region 2016-09-28(0066710):Audit trail for CP

        /// <summary>
        /// {0} is whoever appears as the subject of the sentence.
        /// </summary>
        [DefaultString("{0} opened Change Item UOM Rate window.")]
        OpenedChangeItemUOMRate,

        /// <summary>
        /// Unlike ChangeUOMRateAuditTrailMsg, this text puts {0} as the subject of the change.
        /// </summary>
        [DefaultString("{0} changed Item UOM Rate {1} to {2}.")]
        ChangedItemUOMRate,

        #endregion

        #region 2017-07-25(0069579):Enhancements - tool

        [DefaultString("Similar rate with old rate is entered. Please re-enter a new value.")]
        SimilarRateError,

        /// <summary>
        /// {0} is the item code that has nothing but a base UOM.
        /// </summary>
        [DefaultString("The selected Item Code {0} has only a base UOM rate. UOM change rate on a base UOM is not allowed.")]
        WarningMessage_BaseUOMOnly,

        [DefaultString("The operation is successful.")]
        SwapCompleteMessage,

        [DefaultString("The Base UOM rate is not 1. Please re-enter the correct value.")]
        SwapBaseUOMRateError,

        /// <summary>
        /// This text states the rule that only one base UOM may exist.
        /// </summary>
        [DefaultString("More than one UOM has been selected as Base UOM. There can only be one Base UOM.")]
        ErrorMoreThanOneBaseUOM,
        
        #region AES-268(0070922), added on 2017/9/8

        [DefaultString("There is no changes made to the UOM rates for the selected item code.")]
        ErrorNoChangesMade,

        [DefaultString("Base UOM not selected. Please select a Base UOM.")]
        ErrorNoBaseUOMSelected,

        #endregion

        #endregion

    }
}
