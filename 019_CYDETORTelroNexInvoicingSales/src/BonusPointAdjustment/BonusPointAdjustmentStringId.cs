using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
	/// <summary>
	/// Enum BonusPointAdjustmentStringId
	/// </summary>
	[LocalizableString]
	public enum BonusPointAdjustmentStringId
    {
        #region OTHERS Resource String IDs
        /// <summary>
        /// Document No.
        /// </summary>
		[DefaultString("Document No.")]
        DocumentNo,
        /// <summary>
        /// Date
        /// </summary>
		[DefaultString("Date")]
        Date,
		/// <summary>
		/// Detail
		/// </summary>
		[DefaultString("Detail")]
		Detail,
        /// <summary>
        /// Master Search Fields
        /// </summary>
		[DefaultString("Master Search Fields")]
        MasterSearchFields,
        /// <summary>
        /// Bonus Point Adjustment No. 
        /// </summary>
		[DefaultString("Bonus Point Adjustment No.")]
        BonusPointAdjustmentNo,
        /// <summary>
        /// Remark 1 
        /// </summary>
		[DefaultString("Remark 1")]
        Remark1,
        /// <summary>
        /// Remark 2 
        /// </summary>
		[DefaultString("Remark 2")]
        Remark2,
        /// <summary>
        /// Remark 3 
        /// </summary>
		[DefaultString("Remark 3")]
        Remark3,
        /// <summary>
        /// Remark 4 
        /// </summary>
		[DefaultString("Remark 4")]
        Remark4,
        /// <summary>
        /// Note 
        /// </summary>
		[DefaultString("Note")]
        Note,
        /// <summary>
        /// Point 
        /// </summary>
		[DefaultString("Point")]
        Point,
        /// <summary>
        /// Member No 
        /// </summary>
		[DefaultString("Member No")]
        MemberNo,
        /// <summary>
        /// Last Modified
        /// </summary>
		[DefaultString("Last Modified")]
        LastModified,
        /// <summary>
        /// Created Timestamp
        /// </summary>
		[DefaultString("Created Timestamp")]
        CreatedTimestamp,
        /// <summary>
        /// Last Modified User ID
        /// </summary>
		[DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        /// <summary>
        /// Description
        /// </summary>
		[DefaultString("Description")]
        Description,
        /// <summary>
        /// Detail Search Fields
        /// </summary>
		[DefaultString("Detail Search Fields")]
        DetailSearchFields,
        /// <summary>
        /// Ref. Doc. No.
        /// </summary>
		[DefaultString("Ref. Doc. No.")]
        RefDocNo,
        /// <summary>
        /// Bonus Point Adjustment Date
        /// </summary>
		[DefaultString("Bonus Point Adjustment Date")]
        BonusPointAdjustmentDate,
        /// <summary>
        /// Cancelled Document
        /// </summary>
		[DefaultString("Cancelled Document")]
        CancelledDocument,
        /// <summary>
        /// Created Time Stamp
        /// </summary>
		[DefaultString("Created Time Stamp")]
        CreatedTimeStamp,
        /// <summary>
        /// Created User ID
        /// </summary>
		[DefaultString("Created User ID")]
        CreatedUserID,
        #endregion
        #region CaptionStringIDs
        /// <summary>
        /// Bonus Point Adjustment
        /// </summary>
		[DefaultString("Bonus Point Adjustment")]
        Code_BonusPointAdjustment,
        /// <summary>
        /// Bonus Point Adjustment {0}
        /// </summary>
		[DefaultString("Bonus Point Adjustment {0}")]
        BonusPointAdjustment,
        /// <summary>
        /// Cancelled
        /// </summary>
		[DefaultString("Cancelled")]
        Cancelled,
        /// <summary>
        /// Close
        /// </summary>
		[DefaultString("Close")]
        Code_Close,
        /// <summary>
        /// Cancel
        /// </summary>
		[DefaultString("Cancel")]
        Code_Cancel,
        /// <summary>
        /// Un&amp;cancel Document
        /// </summary>
		[DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        /// <summary>
        /// &amp;Cancel Document
        /// </summary>
		[DefaultString("&Cancel Document")]
        Code_CancelDocument,
        /// <summary>
        /// Group By
        /// </summary>
		[DefaultString("Group By")]
        GroupBy,
        /// <summary>
        /// {0} cancels Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} cancels Bonus Point Adjustment {1}.")]
        CancelBonusPointAdjustment,
        /// <summary>
        /// {0} un-cancels Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} un-cancels Bonus Point Adjustment {1}.")]
        UncancelBonusPointAdjustment,
        /// <summary>
        /// Do you really want to cancel Bonus Point Adjustment {0} ?
        /// </summary>
		[DefaultString("Do you really want to cancel Bonus Point Adjustment {0} ?")]
        ConfirmMessage_CancelBonusPointAdjustmentAction,
        /// <summary>
        /// Do you really want to uncancel Bonus Point Adjustment {0} ?
        /// </summary>
		[DefaultString("Do you really want to uncancel Bonus Point Adjustment {0} ?")]
        ConfirmMessage_UncancelBonusPointAdjustmentAction,
        /// <summary>
        /// Point Balance is not allow below negative.\n Member No: {0}\n Point Available: {1}
        /// </summary>
		[DefaultString("Point Balance is not allow below negative.\n Member No: {0}\n Point Available: {1}")]
        PointBalanceBelowNegative,
        /// <summary>
		/// " - [{0}]"
        /// </summary>
		[DefaultString(" - [{0}]")]
		Code_BonusPointAdjustmentDocNo,
        /// <summary>
        /// View Bonus Point Adjustment
        /// </summary>
		[DefaultString("View Bonus Point Adjustment")]
		Code_ViewBonusPointAdjustment,
        /// <summary>
        /// Edit Bonus Point Adjustment
        /// </summary>
		[DefaultString("Edit Bonus Point Adjustment")]
		Code_EditBonusPointAdjustment,
        /// <summary>
        /// New Bonus Point Adjustment
        /// </summary>
		[DefaultString("New Bonus Point Adjustment")]
		Code_NewBonusPointAdjustment, 
		/// <summary>
		/// " - [Next Possible No: {0}]"
		/// </summary>
		[DefaultString(" - [Next Possible No: {0}]")]
        Code_NextPossibleNo,
        #endregion
        #region ARE WINDOW Resource String IDs
        #region SHOW MESSAGE AND	CONFIRM MESSAGE
        /// <summary>
        /// Cannot find record, the record might be deleted.
        /// </summary>
		[DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMessage_RecordDoesNotExist,
        /// <summary>
        /// No record was selected.
        /// </summary>
		[DefaultString("No record was selected.")]		
        ShowMessage_RecordNotSelected,
        /// <summary>
        /// Do you really want to delete Bonus Point Adjustment {0} ?
        /// </summary>
		[DefaultString("Do you really want to delete Bonus Point Adjustment {0} ?")]
        ConfirmMessage_DeleteBonusPointAdjustment,
        /// <summary>
        /// The record is successfully deleted.
        /// </summary>
		[DefaultString("The record is successfully deleted.")]
        ShowMessage_DeleteSuccessfully,
        /// <summary>
        /// Unable to find the document, it might be deleted by other users.
        /// </summary>
		[DefaultString("Unable to find the document, it might be deleted by other users.")]
		ErrorMessage_DocumentDoesNotExist,
        /// <summary>
        /// Unable to find Bonus Point Adjustment (DocKey = {0}) to preview.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment (DocKey = {0}) to preview.")]
        ErrorMessage_UnableToPreviewBonusPointAdjustmentByDocKey,
        /// <summary>
        /// Cannot import into read-only Bonus Point Adjustment.
        /// </summary>
		[DefaultString("Cannot import into read-only Bonus Point Adjustment.")]
        ErrorMessage_CannotImport,
        /// <summary>
        /// Cannot edit read-only Bonus Point Adjustment.
        /// </summary>
		[DefaultString("Cannot edit read-only Bonus Point Adjustment.")]
        ErrorMessage_CannotEdit,
        /// <summary>
        /// Subsequent Open Edit Window
        /// </summary>
		[DefaultString("Subsequent Open Edit Window")]
        ShowMessage_SubsequentOpenEditWindow,
        /// <summary>
        /// You can switch to Microsoft Excel and do a paste now.
        /// </summary>
		[DefaultString("You can switch to Microsoft Excel and do a paste now.")]
		InfoMessage_SwitchToExcelToPaste,
        /// <summary>
        /// Please try again
        /// </summary>
		[DefaultString("\nPlease try again.")]
        ErrorMessage_Pleasetryagain,
        /// <summary>
        /// Not a valid Tab Delimited Text Format or not an Bonus Point Adjustment import text format.
        /// </summary>
		[DefaultString("Not a valid Tab Delimited Text Format or not an Bonus Point Adjustment import text format.")]
		ShowMessage_InvalidTextFormat,
        /// <summary>
        /// Invalid number format at column {0}, row {1}.
        /// </summary>
		[DefaultString("Invalid number format at column {0}, row {1}.")]
        ErrorMessage_InvalidNumberFormat,
        /// <summary>
        /// Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.
        /// </summary>
		[DefaultString("Invalid date format at column {0}, row {1}. The date format should follow the setting in the Option dialog or MM/dd/yyyy.")]
        ErrorMessage_InvalidDateFormat,
        /// <summary>
        /// Edit {0} MRU Items
        /// </summary>
		[DefaultString("Edit {0} MRU Items")]
        EditRemarkMRUItems,
        /// <summary>
        /// Confirm
        /// </summary>
		[DefaultString("Confirm")]
        Code_Confirm,
        /// <summary>
        /// No detail item was specified, do you still want to save?
        /// </summary>
		[DefaultString("No detail item was specified, do you still want to save?")]
        ConfirmMessage_NoDetailItemWasSpecified,
        /// <summary>
        /// Save document
        /// </summary>
		[DefaultString("Save document")]
        ShowMessage_SaveDocument,
        /// <summary>
        /// Cannot save read-only Bonus Point Adjustment.
        /// </summary>
		[DefaultString("Cannot save read-only Bonus Point Adjustment.")]
        ErrorMessage_CannotSave,
        /// <summary>
        /// First Time Create Edit Window
        /// </summary>
		[DefaultString("First Time Create Edit Window")]
        ShowMessage_CreateEditWindow,
        /// <summary>
        /// {0} edited Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} edited Bonus Point Adjustment {1}.")]
        EditedBonusPointAdjustment,
        /// <summary>
        /// {0} created new Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} created new Bonus Point Adjustment {1}.")]
        CreateNewBonusPointAdjustment,
        /// <summary>
        /// {0} updated Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} updated Bonus Point Adjustment {1}.")]
        UpdatedBonusPointAdjustment,
        /// <summary>
        /// {0} deleted Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} deleted Bonus Point Adjustment {1}.")]
        DeletedBonusPointAdjustment,
        /// <summary>
        /// {0} viewed Bonus Point Adjustment {1} in edit mode.
        /// </summary>
		[DefaultString("{0} viewed Bonus Point Adjustment {1} in edit mode.")]
        ViewBonusPointAdjustmentInEditMode,
        /// <summary>
        /// {0} viewed Bonus Point Adjustment {1}.
        /// </summary>
		[DefaultString("{0} viewed Bonus Point Adjustment {1}.")]
        ViewBonusPointAdjustment, 
		/// <summary>
		/// One of the records was deleted, operation aborted.
		/// </summary>
		[DefaultString("One of the records was deleted, operation aborted.")]
		ErrorMessage_OperationAborted,
        /// <summary>
        /// {0} record(s) are successfully deleted.
        /// </summary>
		[DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeleteSuccessfully,
        /// <summary>
        /// Are you sure you want to edit the following Bonus Point Adjustment?\n {0}
        /// </summary>
		[DefaultString("Are you sure you want to edit the following Bonus Point Adjustment?\n {0}")]
        ConfirmMessage_EditBonusPointAdjustment,
        /// <summary>
        /// Are you sure you want to view the following Bonus Point Adjustment?\n {0}
        /// </summary>
		[DefaultString("Are you sure you want to view the following Bonus Point Adjustment?\n {0}")]
        ConfirmMessage_ViewBonusPointAdjustment,
        /// <summary>
        /// Are you sure you want to delete the following Bonus Point Adjustment?\n {0}
        /// </summary>
		[DefaultString("Are you sure you want to delete the following Bonus Point Adjustment?\n {0}")]
        ConfirmMessage_DeleteFollowingBonusPointAdjustment,
        #endregion SHOW MESSAGE AND	CONFIRM MESSAGE

        #region PRINT BAR
        /// <summary>
        /// Batch Print Bonus Point Adjustment / Print Bonus Point Adjustment Listing
        /// </summary>
		[DefaultString("Batch Print Bonus Point Adjustment / Print Bonus Point Adjustment Listing")]
        BatchPrintBonusPointAdjustmentOrBonusPointAdjustmentListing,
        /// <summary>
        /// Print Bonus Point Adjustment Detail Listing
        /// </summary>
		[DefaultString("Print Bonus Point Adjustment Detail Listing")]
        PrintBonusPointAdjustmentDetailListing,
        /// <summary>
        /// Print Bonus Point Adjustment Listing
        /// </summary>
		[DefaultString("Print Bonus Point Adjustment Listing")]
        PrintBonusPointAdjustmentListing,
        /// <summary>
        /// Batch Print Bonus Point Adjustment
        /// </summary>
		[DefaultString("Batch Print Bonus Point Adjustment")]
        BatchPrintBonusPointAdjustment,
        /// <summary>
        /// {0} opened Print Bonus Point Adjustment Listing window.
        /// </summary>
		[DefaultString("{0} opened Print Bonus Point Adjustment Listing window.")]
        OpenedPrintBonusPointAdjustmentListingWindow,
        /// <summary>
        /// {0} inquired on Print Bonus Point Adjustment Listing.
        /// </summary>
		[DefaultString("{0} inquired on Print Bonus Point Adjustment Listing.")]
        InquiredPrintBonusPointAdjustmentListing, 
		/// <summary>
		/// You do not have the permission to preview a printed Document No. {0}.
		/// </summary>
		[DefaultString("You do not have the permission to preview a printed Document No. {0}.")]
		NoPermissionToPreviewPrintedDocument,
        /// <summary>
        /// You do not have the permission to print a printed Document No. {0}.
        /// </summary>
		[DefaultString("You do not have the permission to print a printed Document No. {0}.")]
        NoPermissionToPrintPrintedDocument,
        /// <summary>
        /// You do not have the permission to export a printed Document No. {0}.
        /// </summary>
		[DefaultString("You do not have the permission to export a printed Document No. {0}.")]
        NoPermissionToExportPrintedDocument,
        #endregion
        #region BatchEditBar
        /// <summary>
        /// Hide &amp;Options
        /// </summary>
		[DefaultString("Hide &Options")]
        Code_HideOptions,
        /// <summary>
        /// Show &amp;Options
        /// </summary>
		[DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// (If apply, total {0} row(s) will be updated.)
        /// </summary>
		[DefaultString("(If apply, total {0} row(s) will be updated.)")]
        InfoMessage_TotalRowsUpdated,
        /// <summary>
        /// Please check at least one check box to update the column.
        /// </summary>
		[DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckBox,
        /// <summary>
        /// Invalid Point.
        /// </summary>
		[DefaultString("Invalid Point.")]
        ErrorMessage_InvalidPoint,
        #endregion BatchEditBar
        #region OTHERS
        /// <summary>
        /// Bonus Point Adjustment Detail Listing
        /// </summary>
		[DefaultString("Bonus Point Adjustment Detail Listing")]
        BonusPointAdjustmentDetailListing,
        /// <summary>
        /// {0} opened Print Bonus Point Adjustment Detail Listing window.
        /// </summary>
		[DefaultString("{0} opened Print Bonus Point Adjustment Detail Listing window.")]
        OpenedPrintBonusPointAdjustmentDetailListingWindow,
        /// <summary>
        /// Switch To Basic Options
        /// </summary>
		[DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        /// <summary>
        /// Switch To Advanced Options
        /// </summary>
		[DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        /// <summary>
        /// {0} inquired on Print Bonus Point Adjustment Detail Listing.
        /// </summary>
		[DefaultString("{0} inquired on Print Bonus Point Adjustment Detail Listing.")]
        InquiredPrintBonusPointAdjustmentDetailListing,
        /// <summary>
        /// Data was modified by other users. Save aborted.
        /// </summary>
		[DefaultString("Data was modified by other users. Save aborted.")]
        InfoMessage_SaveAborted,
        /// <summary>
        /// (If apply, total {0} row(s) will be updated.)
        /// </summary>
		[DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_AffectedRows,
        /// <summary>
        /// Unable to find Bonus Point Adjustment {0} to edit.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment {0} to edit.")]
        ErrorMessage_UnableToEditBonusPointAdjustment,
        /// <summary>
        /// Unable to find Bonus Point Adjustment {0} to view.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment {0} to view.")]
        ErrorMessage_UnableToViewBonusPointAdjustment,
        /// <summary>
        /// Unable to find Bonus Point Adjustment {0} to print.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment {0} to print.")]
        ErrorMessage_UnableToPrintBonusPointAdjustment,
        /// <summary>
        /// Unable to find Bonus Point Adjustment {0} to preview.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment {0} to preview.")]
        ErrorMessage_UnableToPreviewBonusPointAdjustment,
		/// <summary>
		/// Unable to find Bonus Point Adjustment (DocKey = {0}) to print.
        /// </summary>
		[DefaultString("Unable to find Bonus Point Adjustment (DocKey = {0}) to print.")]
        ErrorMessage_UnableToPrintBonusPointAdjustmentByDocKey
        #endregion OTHERS

        #endregion
    }
}
