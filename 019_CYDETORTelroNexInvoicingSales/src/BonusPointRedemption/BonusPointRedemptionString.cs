/*
 * Holds the user-facing texts for the Bonus Point Redemption screens as two localizable enums,
 * each member paired with its default English text through DefaultString. The first enum holds
 * action and title messages: in the action messages {0} names who acted and {1} the redemption
 * acted on. The second holds error, confirmation, notice and caption texts, including the labels
 * for the master and detail search fields. Both enums number their members implicitly, so a
 * member's position fixes its integer value.
 */
using System.Collections.Generic;
using System.Drawing;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// LocalizableString marks this enum as a source of translatable texts. Its members take
    /// implicit values from 0 in declaration order, so OpenedBonusPointRedemptionListWindow is 0
    /// and BonusPointRedemption is 1. Inserting a member in the middle shifts the value of every
    /// member after it.
    /// </summary>
    [LocalizableString()]
    public enum BonusPointRedemptionString
    {
        /// <summary>
        /// Braces mark composite-format slots in the style of String.Format. This text has one
        /// slot, filled with the name of who opened the window.
        /// </summary>
        [DefaultString("{0} opened Bonus Point Redemption List window.")]
        OpenedBonusPointRedemptionListWindow,
        /// <summary>
        /// Takes a single slot, unlike the two-slot action messages around it. With 123 it reads
        /// "Bonus Point Redemption 123".
        /// </summary>
        [DefaultString("Bonus Point Redemption {0}")]
        BonusPointRedemption,
        /// <summary>
        /// The two slots follow subject-then-document order. For example, "Ann" and "BP-001" give
        /// "Ann viewed Bonus Point Redemption BP-001 in edit mode."
        /// </summary>
        [DefaultString("{0} viewed Bonus Point Redemption {1} in edit mode.")]
        ViewBonusPointRedemptionInEditMode,
        [DefaultString("{0} viewed Bonus Point Redemption {1}.")]
        ViewBonusPointRedemption,
        [DefaultString("{0} edited Bonus Point Redemption {1}.")]
        EditedBonusPointRedemption,
        /// <summary>
        /// Cancel and un-cancel are worded in the present tense, while the other action messages
        /// use the past tense.
        /// </summary>
        [DefaultString("{0} cancels Bonus Point Redemption {1}.")]
        CancelBonusPointRedemption,
        [DefaultString("{0} un-cancels Bonus Point Redemption {1}.")]
        UncancelBonusPointRedemption,
        [DefaultString("{0} opened Print Bonus Point Redemption Detail Listing window.")]
        OpenedPrintBonusPointRedemptionDetailListingWindow,
        [DefaultString("{0} inquired on Print Bonus Point Redemption Detail Listing.")]
        InquiredPrintBonusPointRedemptionDetailListing,
        /// <summary>
        /// This text has no slot, so it reads the same wherever it is shown.
        /// </summary>
        [DefaultString("Bonus Point Redemption Detail Listing")]
        BonusPointRedemptionDetailListing,
        [DefaultString("{0} opened Print Bonus Point Redemption Listing window.")]
        OpenedPrintBonusPointRedemptionListingWindow,
        [DefaultString("{0} inquired on Print Bonus Point Redemption Listing.")]
        InquiredPrintBonusPointRedemptionListing,
        [DefaultString("Batch Bonus Point Redemption")]
        BatchPrintBonusPointRedemption,
        [DefaultString("Bonus Point Redemption Listing")]
        PrintBonusPointRedemption,
        [DefaultString("{0} created new Bonus Point Redemption {1}.")]
        CreateNewBonusPointRedemption,
        [DefaultString("{0} updated Bonus Point Redemption {1}.")]
        UpdatedBonusPointRedemption,
        [DefaultString("{0} deleted Bonus Point Redemption {1}.")]
        DeletedBonusPointRedemption,
        /// <summary>
        /// These four refusals share one wording pattern and have no slot, so they name the blocked
        /// action but not the document.
        /// </summary>
        [DefaultString("Cannot void the document which is in Edit/New mode.")]
        CannotVoidDocument,
        [DefaultString("Cannot un-void the document which is in Edit/New mode.")]
        CannotUnvoidDocument,
        [DefaultString("Cannot edit the document which is in Edit/New mode.")]
        CannotEditDocument,
        [DefaultString("Cannot delete the document which is in Edit/New mode.")]
        CannotDeleteDocument,
    }

    /// <summary>
    /// Numbering restarts at 0 here, independent of the enum above. For example, Cancelled is 0 and
    /// ErrorMessage_CannotCancel is 1.
    /// </summary>
    [LocalizableString()]
    public enum BonusPointRedemptionStringId
    {
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Cannot cancel read-only Bonus Point Redemption.")]
        ErrorMessage_CannotCancel,
        [DefaultString("Cannot save read-only Bonus Point Redemption.")]
        ErrorMessage_CannotSave,
        [DefaultString("Cannot edit read-only Bonus Point Redemption.")]
        ErrorMessage_CannotEdit,
        [DefaultString("Cannot import into read-only Bonus Point Redemption.")]
        ErrorMessage_CannotImport,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,
        [DefaultString("Not enough point to be redeem. save aborted.")]
        ErrorMessage_NotEnoughPoint,
        /// <summary>
        /// Wraps another message. The \n puts the retry prompt on its own line, so "Invalid Qty."
        /// becomes "Invalid Qty." followed by "Please try again." on the next line.
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        [DefaultString("Invalid Qty.")]
        ErrorMessage_InvalidQty,
        [DefaultString("Invalid Unit Price.")]
        ErrorMessage_InvalidUnitPrice,
        [DefaultString("Please select a report type.")]
        ErrorMessage_ReportTypeDoesNotSelected,

        /// <summary>
        /// Confirmation questions start here. In the three single-slot questions, {0} is the
        /// redemption number.
        /// </summary>
        [DefaultString("Do you really want to delete Bonus Point Redemption {0} ?")]
        ConfirmMessage_DeleteBonusPointRedemption,
        [DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,
        [DefaultString("This doc is zero amount, do you still want to save?")]
        ConfirmMessage_ZeroAmount,
        [DefaultString("Do you really want to uncancel Bonus Point Redemption {0} ?")]
        ConfirmMessage_UncanceledBonusPointRedemption,
        [DefaultString("Do you really want to cancel Bonus Point Redemption {0} ?")]
        ConfirmMessage_CancelBonusPointRedemption,
        /// <summary>
        /// The "\n " sequence puts the listed redemption on a second line, indented by one space.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following bonus Point Redemption ?\n {0}")]
        ConfirmMessage_EditBonusPointRedemption,
        [DefaultString("Are you sure you want to view the following bonus Point Redemption ?\n {0}")]
        ConfirmMessage_ViewBonusPointRedemption,
        [DefaultString("Are you sure you want to delete the following bonus Point Redemption ?\n {0}")]
        ConfirmMessage_DeleteFollowingBonusPointRedemption,

        /// <summary>
        /// {0} is a count, so 3 gives "3 record(s) were successfully deleted."
        /// </summary>
        [DefaultString("{0} record(s) were successfully deleted.")]
        ShowMessage_Delete,
        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,
        [DefaultString("No bonus Point Redemption is selected.")]
        ShowMessage_BonusPointNotSelected,

        [DefaultString("Please Fill in a Bonus Point Redemption No.")]
        InfoMessage_BonusPointRedemptionNo,
        [DefaultString("There is no item(s) to apply!")]
        InfoMessage_NoItem,
        [DefaultString("Please check at least one check box to update the column.")]
        InfoMessage_TickCheckBoxToUpdate,
		/// <summary>
		/// \r\n is a carriage return plus line feed. The list filled into {0} therefore starts on a
		/// new line after the sentence.
		/// </summary>
		[DefaultString("The following items are does not have the selected UOM. \r\n {0}")]
        InfoMessage_NoHaveSelectedUOM,

        [DefaultString("Close")]
        Code_Close,
		[DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// The ampersand marks the next letter as the keyboard access key in WinForms and
        /// DevExpress captions, so "Un&amp;cancel" underlines the "c".
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// Takes two slots. With "Title" and 1001 it reads "Title - [Next Possible No: 1001]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        /// <summary>
        /// View and Edit titles take one slot each for the redemption number. The New title has
        /// none.
        /// </summary>
        [DefaultString("View Bonus Point Redemption - [{0}]")]
        Code_ViewBonusPoint,
        [DefaultString("Edit Bonus Point Redemption - [{0}]")]
        Code_EditBonusPoint,
        [DefaultString("New Bonus Point Redemption")]
        Code_NewBonusPoint,
        [DefaultString("Confirm")]
        Code_Confirm,

        /// <summary>
        /// These four captions form two opposing pairs, Basic/Advanced and Show/Hide, each naming
        /// the state to switch to.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// {0} is a row count, so 5 gives "(If apply, total 5 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        Code_RowsUpdated,

        /// <summary>
        /// The slash joins the names of two report choices into a single caption.
        /// </summary>
        [DefaultString("Batch Print Bonus Point Redemption / Print Bonus Point Redemption Listing")]
        Code_Batch_PrintBonusPointRedemptionListing,
        [DefaultString("Print Bonus Point Redemption Detail Listing")]
        Code_PrintBonusPointRedemptionDetailListing,

        ////Search Fields/////
        //Master
        [DefaultString("Master Search Fields")]
        Code_MasterSearchFields,
        /// <summary>
        /// From here to Code_PostToStock are captions for the master search fields, led by the
        /// group heading above.
        /// </summary>
        [DefaultString("Bonus Point Redemption")]
        Code_BonusPointRedemption,
        [DefaultString("Bonus Point Redemption No.")]
        Code_BonusPointRedemptionNo,
        [DefaultString("Bonus Point Redemption Date")]
        Code_BonusPointRedemptionDate,
        [DefaultString("Debtor Code")]
        Code_DebtorCode,
        [DefaultString("Total Point Redemption")]
        Code_TotalPointRedemption,
        [DefaultString("Created User")]
        Code_CreatedUser,
        [DefaultString("Last Modified User")]
        Code_LastModifiedUser,
        [DefaultString("Created Timestamp")]
        Code_CreatedTimestamp,
        [DefaultString("Last Modified Time")]
        Code_LastModifiedTime,
        [DefaultString("Cancelled Document")]
        Code_CancelledDocument,
        [DefaultString("Post To Stock")]
        Code_PostToStock,



        //Detail
        [DefaultString("Detail Search Fields")]
        Code_DetailSearchFields,
        /// <summary>
        /// Captions for the detail search fields, under the Detail Search Fields heading.
        /// Code_BatchNo is the last of them.
        /// </summary>
        [DefaultString("Item Code")]
        Code_ItemCode,
        [DefaultString("Item Description")]
        Code_ItemDescription,
        [DefaultString("Item Further Description")]
        Code_ItemFurtherDescription,
        [DefaultString("Location")]
        Code_Location,
        [DefaultString("Project")]
        Code_Project,
        [DefaultString("Department")]
        Code_Department,
        [DefaultString("UOM")]
        Code_UOM,
        [DefaultString("Quantity")]
        Code_Quantity,
        [DefaultString("Unit Point")]
        Code_UnitPoint,
        [DefaultString("Sub-Total")]
        Code_SubTotal,
        [DefaultString("Batch No")]
        Code_BatchNo,
    }
}
