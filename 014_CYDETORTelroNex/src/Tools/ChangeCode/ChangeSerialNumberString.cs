/*
 * Holds the message keys used when changing a serial number: an audit-trail text, errors about the
 * serial number input, a save message and a failed-update notice, each with default text from
 * DefaultString.
 */
#region Using Clause

using CYDETOR.Localization;

#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [LocalizableString]
    public enum ChangeSerialNumberString
    {
        /// <summary>
        /// {1} and {2} read as the old and new serial numbers, after the leading {0}.
        /// </summary>
        [DefaultString("{0} Serial No: {1} to {2}")]
        ChangeSerialNoAuditTrailMsg,

        #region Error Messages
        [DefaultString("The SerialNoTrans table was not loaded correctly. Please try again.")]
        ErrorEmptySerialNoTransTable, 
        /// <summary>
        /// {0} is the serial number that clashes with an existing one.
        /// </summary>
        [DefaultString("The Serial Number {0} already exists in the system, please enter another value.")]
        ErrorDuplicateMasterData,
        [DefaultString("There is no serial number chosen for operation, please choose a value.")]
        ErrorNoSerialNumberToChange,
        [DefaultString("The Serial Number {0} has been successfully saved into the database")]
        SaveCompleteMessage,
        #endregion

        #region 2016-09-28(0066710):Audit trail for CP

        [DefaultString("{0} opened Change Serial Number window.")]
        OpenedChangeSerialNumber,

        [DefaultString("{0} changed Serial Number {1} to {2}.")]
        ChangedSerialNumber,


        #endregion

        #region 2017-07-25(0069579):Enhancements - tool

        /// <summary>
        /// {0} is the serial number whose suffix is rejected.
        /// </summary>
        [DefaultString("The Serial Number {0} has an invalid suffix. Please enter a new serial number.")]
        ErrorInvalidSuffixInSerialNumber,

        #endregion

        /// <summary>
        /// {0} names what could not take the new serial number.
        /// </summary>
        [DefaultString("The {0} is unable to update the new serial number into its record.")] 
        FailedDtlUpdate,
    }
}
