/*
 * Holds the default text for GST On D/O: descriptions, a missing-account error, two general
 * errors, and the confirm and warning prompts. Its nine members take values 0 to 8 in declaration
 * order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor {
    [LocalizableString]
    public enum GSTDOStringId {
        [DefaultString("GST On D/O: {0}")]
        GSTDODesc,

        /// <summary>
        /// This text takes two slots in order: the first follows "Reverse GST On" and the second
        /// follows the colon.
        /// </summary>
        [DefaultString("Reverse GST On {0}: {1}")]
        ReverseGSTDODesc,

        [DefaultString("GST On D/O AccNo is empty or invalid.\r\nPlease maintain GST On D/O account no at GST Settings -> GST On D/O -> GST On D/O.")]
        ErrorMessage_MaintainGSTOnDOAccNo,

        [DefaultString("GST On DO: {0}")]
        ErrorMessage_GSTOnDO,

        [DefaultString("Error on  GST On DO: {0}")]
        ErrorMessage_ErrorGSTOnDO,

        /// <summary>
        /// The 21-day rule appears only as fixed text. The first sentence of this prompt is also
        /// the whole text of WarningMessage_MakeSureGSTDOTransferedToInvoice.
        /// </summary>
        [DefaultString("Before you proceed with this wizard, please make sure all of your outstanding DO have been properly transferred to invoice.\nBesides, GST on D/O must be generated after 21 days of end of period.\nIf not, the result of the GST processor may be inaccurate.\n\nDo you still want to continue?")]
        ConfirmMessage_GSTDOMustAfter21Days,

        [DefaultString("Do you want to generate forward GST on D/O?")]
        ConfirmMessage_GenerateForwardGSTDO,

        [DefaultString("Before you proceed with this wizard, please make sure all of your outstanding DO have been properly transferred to invoice.")]
        WarningMessage_MakeSureGSTDOTransferedToInvoice,

        [DefaultString("Cannot load DO 21 Days.The latest GST Processor not committed yet.")]
        WarningMessage_CannotLoadDO21DayslatestGSTProcessorNotcommitted
    }
}
