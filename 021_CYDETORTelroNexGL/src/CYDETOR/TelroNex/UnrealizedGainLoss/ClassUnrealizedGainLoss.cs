/*
 * Holds the opening mode of the unrealized gain/loss form and two localizable string tables used
 * by that feature. The [LocalizableString] and [DefaultString] attributes give each enum member a
 * fallback English text. Members whose text contains {0}, {1} and so on are composite-format
 * templates, so their placeholder count must match the arguments supplied when they are formatted.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UnrealizedGainLoss;

using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.UnrealizedGainLoss
{
    /// <summary>
    /// Only two modes are declared: creating a new unrealized gain/loss document or viewing an
    /// existing one.
    /// </summary>
    public enum FormUnrealizedGainLossAction { New, View }

    /// <summary>
    /// Member names are the lookup keys. Renaming a member changes its key, and reordering members
    /// changes the underlying integer values.
    /// </summary>
    [LocalizableString]
    public enum UnrealizedGainLossStringId
    {
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordsNotExist,

        [DefaultString("Empty Journal Voucher Number, save aborted.")]
        ErrorMessage_UnableToSaveEmptyDocNo,

        [DefaultString("Empty Reversed Journal Voucher Number, save aborted.")]
        ErrorMessage_UnableToSaveEmptyReversedDocNo,

        [DefaultString("No unrealized gain/loss transactions generated, cannot save.")]
        ErrorMessage_CannotSaveCauseNoUnrealizedGainLoss,

        [DefaultString("Invalid Unrealized Gain Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedGainAcc,

        [DefaultString("Invalid Unrealized Loss Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedLossAcc,

        [DefaultString("Invalid Unrealized G/L Gain Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedGLGainAcc,

        [DefaultString("Invalid Unrealized G/L Loss Account or it is not a leaf account.")]
        ErrorMessage_InvalidUnrealizedGLLossAcc,

        [DefaultString("Invalid Unrealized Gain/Loss Journal Type.")]
        ErrorMessage_InvalidUnrealizedGainLossType,

        [DefaultString("You cannot delete this document because it is not the last document.")]
        ErrorMessage_CannotDelete,

        [DefaultString("Record not found, deletion aborted.")]
        ErrorMessage_DeletionAborted,

        /// <summary>
        /// {0} takes the previous unrealized gain/loss date, which the new date must come after.
        /// </summary>
        [DefaultString("Unrealized Gain/Loss date must be later than previous unrealized gain/loss date {0}.")]
        ErrorMessage_UnrealizedGainLossDateMustLaterThanPrevious,

        [DefaultString("Revaluation date must be greater than Actual Data Start Date {0}.")]
        ErrorMessage_RevaluationDateMustGreaterThanActual,

        [DefaultString("Invalid Currency Code")]
        ErrorMessage_InvalidCurrencyCode,

        [DefaultString("Do you really want to delete Unrealized Gain/Loss {0} ?")]
        ConfirmMessage_DeleteUnrealizedGainLoss,

        [DefaultString("To perform a Unrealized Gain/Loss, you must make sure no other users except you are accessing the account book, do you still want to continue?")]
        ConfirmMessage_PerformUnrealizedGainLoss,

        /// <summary>
        /// Ends with a trailing space and has no placeholder, so it reads correctly only when other
        /// text is appended after it. Compare the {0} form in UnrealizedGLStringId.
        /// </summary>
        [DefaultString("Unrealized Gain for ")]
        Code_UnrealizedGain,

        [DefaultString("Unrealized Loss for ")]
        Code_UnrealizedLoss,

        [DefaultString("No unrealized gain/loss for ")]
        Code_NoUnrealizedGain_Loss,

        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        /// <summary>
        /// The ampersand marks the Windows Forms access key, so Alt+C triggers this caption.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,

        [DefaultString("&Cancel Document")]
        Code_CancelDocument,

        /// <summary>
        /// Begins with " - " so it can be appended to an existing caption. For example, "{0}" = 105
        /// gives " - [Next Possible No: 105]".
        /// </summary>
        [DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,

        [DefaultString("New Unrealized Gain/Loss ")]
        Code_NewUnrealizedGainLoss,

        [DefaultString("View Unrealized Gain/Loss ")]
        Code_ViewUnrealizedGainLoss,

        [DefaultString("{0} opened Unrealized Gain/Loss window.")]
        OpenedUnrealizedGainLossWindow,

        [DefaultString("Unrealized Gain/Loss Report")]
        UnrealizedGainLossReport,

        /// <summary>
        /// {0} is filled before {1} in the template text. The saved and deleted messages share this
        /// two-argument shape.
        /// </summary>
        [DefaultString("{0} saved Unrealized Gain/Loss {1}.")]
        SavedUnrealizedGainLoss,

        [DefaultString("{0} deleted Unrealized Gain/Loss {1}.")]
        DeletedUnrealizedGainLoss,

        /// <summary>
        /// Attribute arguments must be compile-time constants, so the message is built by
        /// concatenating literals. It takes four arguments in order: time, GLTrxID, error message
        /// and stack trace.
        /// </summary>
        [DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})" + "\r\n\r\n" +
            "Error message is: {2}" + "\r\n\r\n" +
            "Stack Trace:" + "\r\n" +
            "{3}")]
        ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash
    }

    /// <summary>
    /// A second table for the same feature. Here the gain/loss texts use a {0} placeholder instead
    /// of a trailing space.
    /// </summary>
    [LocalizableString]
    public enum UnrealizedGLStringId
    {
        [DefaultString("Revalue table was not in Unchanged state.")]
        RevTableNotInUnchangedState,

        [DefaultString("Unrealized Loss for {0}")]
        UnrealizedLoss,

        [DefaultString("No unrealized gain/loss for {0}")]
        NoUnrealizedGain_Loss,

        [DefaultString("Reverse of {0}")]
        ReverseOf
    }

}
