/*
 * Holds the error texts for checks on an audit trail inquiry's date range and chosen criteria.
 * Only the first takes a value, the lower-bound date shown in {0}.
 */
using System;
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.AuditTrailInquiry
{
    [LocalizableString]
    public enum AuditTrailStringId
    {
        /// <summary>
        /// {0} is a date string.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrect_FromDateEqualOrLarger,

        /// <summary>
        /// The \n in these two date messages breaks each one so that "Please set it again." shows
        /// on its own line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrect_FromDateLargerThanToDate,

        [DefaultString("Please select either 1 of the Search Criteria.")]
        ErrorMessage_SelectSearchCriteria,

        [DefaultString("Please select either 1 of the Event Type.")]
        ErrorMessage_SelectEventType,

        [DefaultString("Please select at least one of the Object Type.")]
        ErrorMessage_SelectObjectType
    }
}
