/*
 * Lists the message and caption identifiers for the cash flow forecast screen: row and date
 * validation errors, delete and save prompts, option toggle captions, reporting period names, and
 * activity texts. Each member carries its English text in a DefaultString attribute, and
 * placeholders are filled by the caller in index order.
 */
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    #region CashFlowForecast
    [LocalizableString]
    public enum CashFlowForecastStringId
    {
        /// <summary>
        /// {0} is the row index and {1} the column.
        /// </summary>
        [DefaultString("Invalid row, please modify the row or delete the row. row index: {0} Column {1}")] ErrorMessage_InvalidRow,
        [DefaultString("The End date must be equal or larger than Start date.\nPlease set it again.")]ErrorMessage_EndDateMustEqualOrLargerThanStartDate,
        /// <summary>
        /// {0} is the earliest date the From date may take.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]ErrorMessage_DataRangeIncorrect_MustLarger,
        [DefaultString("The Forecast due date must be equal or larger than Doc date.\nPlease set it again.")]ErrorMessage_ForecastDueDateMustEqualOrLargerThanDocDate,
        [DefaultString("Please set the Date.")]ErrorMessage_SetDate,
        /// <summary>
        /// {0} is the description to be deleted.
        /// </summary>
        [DefaultString("Do you really want to delete this Description {0} ?")]ConfirmMessage_DeleteDescription,
        [DefaultString("Data was modified. Do you want to save the changes?")]ConfirmMessage_DataWasModified,
        [DefaultString("Do you really want to delete this AccNo {0}")]ConfirmMessage_DeleteAccNo,
        [DefaultString("Hide &Options")]Code_HideOptions,
        [DefaultString("Show &Options")]Code_ShowOptions,
        /// <summary>
        /// These six names span periods from a day to a year, in increasing length.
        /// </summary>
        [DefaultString("Current Day")]CurrentDay ,
        [DefaultString("Current Week")]CurrentWeek,
        [DefaultString("Current Bi-Week")]CurrentBiWeek,
        [DefaultString("Current Month")]CurrentMonth,
        [DefaultString("Current Quarter")]CurrentQuarter,
        [DefaultString("Current Year")]CurrentYear,
        /// <summary>
        /// The {0} placeholder comes first and names whoever performed the action.
        /// </summary>
        [DefaultString("{0} opened Cash Flow Forecast window.")]OpenedCashFlowForecastWindow,
        [DefaultString("{0} inquired on Cash Flow Forecast.")]InquiredCashFlowForecast,

    }

    #endregion


}
