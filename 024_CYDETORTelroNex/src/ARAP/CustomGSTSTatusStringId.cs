/*
 * Holds the status captions, confirmations and result messages for retrieving and updating GST
 * IDs, each with a default English text in a DefaultString attribute.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP
{
    [LocalizableString]
    public enum CustomGSTSTatusStringId
    {
        [DefaultString("Retrieve All GST ID")]
        Status_RetrieveAllGSTID,
        [DefaultString("Cancelling in progress...")]
        Status_CancellingInProgress,
        [DefaultString("Cancel Retrieve All GST ID")]
        Status_CancelRetrieveAllGSTID,
        [DefaultString("Retrieve Selected GST ID")]
        Status_RetrieveSelectedGSTID,
        [DefaultString("Cancel Retrieve Selected GST ID")]
        Status_CancelRetrieveSelectedGSTID,
        [DefaultString("Cancelled by user.")]
        ErrorMessage_CancelledByUser,
        /// <summary>
        /// The \n escape splits this message over two lines, and {0} takes the error message text.
        /// </summary>
        [DefaultString("Error in Retrieve GST ID.\nThe following is the error message: {0}.")]
        ErrorMessage_ErrorOccurredInRetrieveGSTID,
        /// <summary>
        /// Like the other ConfirmMessage texts, this one asks a yes-or-no question and has no
        /// placeholder to fill.
        /// </summary>
        [DefaultString("The total time needs by this retrieve GST ID from custom website depends on how fast is your internet speeds, it may vary from few seconds to several minutes. Do you really want to retrieve GST ID now?")]
        ConfirmMessage_RetrieveGSTID,
        [DefaultString("Do you really want to cancel Retrieve GST ID?")]
        ConfirmMessage_CancelRetrieveGSTID,
        [DefaultString("Do you really want to update GST ID?")]
        ConfirmMessage_UpdateGSTID,
        [DefaultString("Retrieve GST ID is completed successfully.")]
        ShowMessage_RetrieveGSTIDSuccessful,
        [DefaultString("Update GST ID is completed successfully.")]
        ShowMessage_UpdateGSTIDSuccessful
    }
}
