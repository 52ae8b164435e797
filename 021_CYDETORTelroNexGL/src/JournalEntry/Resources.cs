/*
 * Localizable texts for journal entry: the further description and copy captions, the rounding
 * method confirmations and the cancelled command caption.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [LocalizableString]
    public enum JEStringId
    {        
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Copy from other Journal Entry")]
        CopyFromOtherJE,
        /// <summary>
        /// {0} takes the new rounding method name. These two texts match the cash book
        /// confirmations word for word, so keeping the two sets alike means changing both.
        /// </summary>
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethod,
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.8.13.114 or earlier. For details, please see http://support.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1
    }

    [LocalizableString]
    public enum JournalEntryCmdStringId
    {
        [DefaultString("Cancelled")]
        Cancelled
    }
}
