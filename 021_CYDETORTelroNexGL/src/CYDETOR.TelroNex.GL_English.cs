/*
 * Holds the cash flow forecast window's texts as a localizable enum. Members are numbered
 * implicitly from zero in declaration order, so inserting one renumbers every later member.
 */
namespace CYDETOR.TelroNex.GL
{
	using CYDETOR.Localization;
	
	[LocalizableString]
	public enum CashFlowForecastStringId
	{

        /// <summary>
        /// Two arguments: {0} is the row index and {1} the column.
        /// </summary>
        [DefaultString("Invalid row, please modify the row or delete the row. row index: {0} Column {1}")]
        ErrorMessage_InvalidRow,

        [DefaultString("The End date must be equal or larger than Start date.\nPlease set it again.")]
        ErrorMessage_EndDateMustEqualOrLargerThanStartDate,
    
        /// <summary>
        /// This member and the next repeat the date-range texts of the cheque listing enum, but
        /// under this enum's own values.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,

        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        [DefaultString("The Forecast due date must be equal or larger than Doc date.\nPlease set it again.")]
        ErrorMessage_ForecastDueDateMustEqualOrLargerThanDocDate,

        [DefaultString("Please set the Date.")]
        ErrorMessage_SetDate,

        [DefaultString("Do you really want to delete this Description {0} ?")]
        ConfirmMessage_DeleteDescription,

        [DefaultString("Data was modified. Do you want to save the changes?")]
        ConfirmMessage_DataWasModified,

        [DefaultString("Do you really want to delete this AccNo {0}")]
        ConfirmMessage_DeleteAccNo,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// The Current Day through Current Year members name preset periods, from shortest to
        /// longest.
        /// </summary>
        [DefaultString("Current Day")]
        CurrentDay,

        [DefaultString("Current Week")]
        CurrentWeek,

        [DefaultString("Current Bi-Week")]
        CurrentBiWeek,

        [DefaultString("Current Month")]
        CurrentMonth,

        [DefaultString("Current Quarter")]
        CurrentQuarter,

        [DefaultString("Current Year")]
        CurrentYear,

        /// <summary>
        /// {0} is the subject of the sentence, written before the verb. The same applies to the
        /// next member.
        /// </summary>
        [DefaultString("{0} opened Cash Flow Forecast window.")]
        OpenedCashFlowForecastWindow,

        [DefaultString("{0} inquired on Cash Flow Forecast.")]
        InquiredCashFlowForecast
    }
}
