/*
 * Declares the English default text for the messages, field labels, captions and activity lines
 * around capital goods records. Each text is one enum member, and a DefaultString attribute on
 * that member supplies the text. Members take implicit values from 0 in declaration order, so
 * GSTCG is 0 and Detail is 1. Inserting or moving a member therefore shifts every later value,
 * which matters wherever those numbers are stored or compared. Slots written {0} and {1} are
 * filled in that order with values supplied when the text is used.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor {
    [LocalizableString]
    public enum GSTCapitalGoodsStringId {
        [DefaultString("GST Capital Goods")]
        GSTCG,

        [DefaultString("Detail")]
        Detail,

        [DefaultString("Master Search Fields")]
        MasterSearchFields,

        /// <summary>
        /// The field labels from Capital Code to Further Description follow the master search
        /// heading, and Incurred Date, Amount and Tax follow the detail search heading.
        /// </summary>
        [DefaultString("Capital Code")]
        CapitalCode,

        [DefaultString("Description")]
        Description,

        [DefaultString("Commence Date")]
        CommenceDate,

        [DefaultString("Disposal Date")]
        DisposalDate,

        [DefaultString("Is Lost")]
        IsLost,

        [DefaultString("Document Link")]
        DocumentLink,

        [DefaultString("Num. Of Interval")]
        NumOfInterval,

        [DefaultString("Total Amount")]
        TotalAmount,

        [DefaultString("Total Tax")]
        TotalTax,

        [DefaultString("Further Description")]
        FurtherDescription,

        [DefaultString("Detail Search Fields")]
        DetailSearchFields,

        [DefaultString("Incurred Date")]
        IncurredDate,

        [DefaultString("Amount")]
        Amount,

        [DefaultString("Tax")]
        Tax,

        [DefaultString("Include Fully Dispose Asset")]
        IncludeFullyDisposeAsset,

        /// <summary>
        /// The read-only texts are split by action: edit here, save next, and import further down
        /// at ErrorMessage_CannotImport.
        /// </summary>
        [DefaultString("Cannot edit read-only GST capital goods.")]
        ErrorMessage_CannotEdit,

        [DefaultString("Cannot save read-only GST capital goods.")]
        ErrorMessage_CannotSave,

        /// <summary>
        /// This text and the one after it take one slot, placed right after the colon, for the
        /// record the message names.
        /// </summary>
        [DefaultString("GST Capital Goods: {0} does not exist, save aborted.")]
        ErrorMessage_GSTCapitalGoodsNotExist,

        [DefaultString("GST Capital Goods: {0} does not have detail items, save aborted.")]
        ErrorMessage_GSTCapitalGoodsNothingDetail,

        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMessage_OperationAborted,

        [DefaultString("Cannot import into read-only GST Capital Goods.")]
        ErrorMessage_CannotImport,

        [DefaultString("Capital Code cannot be empty.")]
        ErrorMessage_CapitalCodeCannotEmpty,

        [DefaultString("Description cannot be empty.")]
        ErrorMessage_DescriptionCannotEmpty,

        [DefaultString("Commence Date cannot be empty.")]
        ErrorMessage_CommenceDateCannotEmpty,

        [DefaultString("Incurred Date cannot be empty.")]
        ErrorMessage_IncurredDateCannotEmpty,

        [DefaultString("Disposal Date cannot be empty.")]
        ErrorMessage_DisposalDateCannotEmpty,

        /// <summary>
        /// Both registration-date rules say "on or after", so a date equal to the registration date
        /// passes as worded. The disposal rules below say only "after", which as worded excludes an
        /// equal date.
        /// </summary>
        [DefaultString("Commence Date must be on or after GST Registration Date.")]
        ErrorMessage_CommenceDateMustBeOrAfterGSTRegDate,

        [DefaultString("Incurred Date must be on or after GST Registration Date.")]
        ErrorMessage_IncurredDateMustBeOrAfterGSTRegDate,

        [DefaultString("Disposal Date must after Commence Date.")]
        ErrorMessage_DisposalDateMustAfterCommenceDate,

        /// <summary>
        /// As worded, this text checks the disposal date against each detail row's incurred date,
        /// while the next member checks it against a single incurred date.
        /// </summary>
        [DefaultString("Disposal Date must after every detail of Incurred Date.")]
        ErrorMessage_DisposalDateMustAfterEveryDetailIncurredDate,

        [DefaultString("Disposal Date must after Incurred Date.")]
        ErrorMessage_DisposalDateMustAfterIncurredDate,

        /// <summary>
        /// The amount texts form two groups. Incurred amount and tax must be greater than zero.
        /// Disposal amount and tax must be positive and must not exceed the incurred figures.
        /// </summary>
        [DefaultString("The amount of GST Capital Goods must greater than zero.")]
        ErrorMessage_AmountMustGreaterThanZero,

        [DefaultString("The tax amount of GST Capital Goods must greater than zero.")]
        ErrorMessage_TaxAmountMustGreaterThanZero,

        [DefaultString("The amount of Disposal GST Capital Goods must positive.")]
        ErrorMessage_DisposalAmountMustPositive,

        [DefaultString("The tax amount of Disposal GST Capital Goods must positive.")]
        ErrorMessage_DisposalTaxAmountMustPositive,

        [DefaultString("The amount of Disposal GST Capital Goods cannot greater than incurred amount.")]
        ErrorMessage_DisposalAmountCannotGreaterThanIncurredAmount,

        [DefaultString("The tax amount of Disposal GST Capital Goods cannot greater than incurred tax amount.")]
        ErrorMessage_DisposalTaxAmountCannotGreaterThanIncurredTax,

        /// <summary>
        /// This text has no slot, so it states the rule of at least one detail dated on or before
        /// the commence date without naming the record.
        /// </summary>
        [DefaultString("GST Capital Goods must have at least one detail capital goods incurred before or on commence date.")]
        ErrorMessage_MustAtLeastOneDtlIncurredBeforeOrOnCommenceDate,

        /// <summary>
        /// The \n puts the {0} value on its own line after the question, with a leading space. The
        /// delete question below also ends in \n but has no slot.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following GST Capital Goods?\n {0}")]
        ConfirmMessage_EditFollowingGSTCapitalGoods,

        [DefaultString("Are you sure you want to delete the following GST Capital Goods?\n")]
        ConfirmMessage_DeleteFollowingGSTCapitalGoods,

        [DefaultString("Do you really want to delete GST Capital Goods {0} ?")]
        ConfirmMessage_DeleteGSTCapitalGoods,

        /// <summary>
        /// The duplicate-description and low-total texts are yes/no questions ending in "continue
        /// save?", unlike the ErrorMessage_ texts that state an abort. The 100,000 figure is fixed
        /// in the text and is not a slot.
        /// </summary>
        [DefaultString("Description of GST Capital Goods already exists in the system. Do you want to continue save?")]
        ConfirmMessage_DuplicateDescription,

        [DefaultString("Total amount of GST Capital Goods is below 100,000. Do you want to continue save?")]
        ConfirmMessage_TotalAmountBelow100K,

        /// <summary>
        /// ShowMessage_TotalDeletedSuccessfully and ShowMessage_TotalRowsUpdated each take one slot
        /// for a count of records or rows.
        /// </summary>
        [DefaultString("Please select a GST Capital Goods to copy from")]
        ShowMessage_SelectRecordToApply,

        [DefaultString("No GST Capital Goods is selected.")]
        ShowMessage_GSTCapitalGoodsNotSelected,

        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMessage_TotalDeletedSuccessfully,

        [DefaultString("Cannot find record, the record might be deleted.")]
        ShowMessage_RecordDoesNotExist,

        [DefaultString("No record was selected.")]
        ShowMessage_RecordNotSelected,

        [DefaultString("There is no item(s) to apply!")]
        ShowMessage_NoItemToApply,

        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ShowMessage_TotalRowsUpdated,

        [DefaultString("Please check at least one check box to update the column.")]
        ShowMessage_CheckColumn,

        /// <summary>
        /// The three title formats among these Code_ captions wrap their single slot in square
        /// brackets, for example "Edit GST Capital Goods - [{0}]".
        /// </summary>
        [DefaultString("Close")]
        Code_Close,

        [DefaultString("Cancel")]
        Code_Cancel,

        [DefaultString("View GST Capital Goods - [{0}]")]
        Code_ViewGSTCapitalGoods,

        [DefaultString("Edit GST Capital Goods - [{0}]")]
        Code_EditGSTCapitalGoods,

        [DefaultString("New GST Capital Goods - [{0}]")]
        Code_NewGSTCapitalGoods,

        [DefaultString("Confirm")]
        Code_Confirm,

        /// <summary>
        /// In these activity texts {0} is the subject of the sentence and {1}, where present, is
        /// the record. DeletedGSTCapitalGoods has only the subject slot.
        /// </summary>
        [DefaultString("{0} opened GST Capital Goods Maintenance window.")]
        OpenedGSTCapitalGoodsMaintenanceWindow,

        [DefaultString("{0} viewed GST Capital Goods {1} in edit mode.")]
        ViewGSTCapitalGoodsInEditMode,

        [DefaultString("{0} viewed GST Capital Goods {1}.")]
        ViewGSTCapitalGoods,

        [DefaultString("{0} created new GST Capital Goods {1}.")]
        CreatedGSTCapitalGoods,

        [DefaultString("{0} edited GST Capital Goods {1}.")]
        EditedGSTCapitalGoods,

        [DefaultString("{0} deleted GST Capital Goods.")]
        DeletedGSTCapitalGoods,

        /// <summary>
        /// The &amp; before O follows the usual Windows convention for marking an access-key
        /// letter. GSTProcessorString repeats this same pair of texts.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Print GST Capital Goods Listing window.")]
        OpenedPrintGSTCapitalGoodsListingWindow,

        [DefaultString("{0} inquired on Print GST Capital Goods Listing.")]
        InquiredPrintGSTCapitalGoodsListing,

        [DefaultString("Batch Print GST Capital Goods")]
        BatchPrintGSTCapitalGoods,

        [DefaultString("Print GST Capital Goods Listing")]
        PrintGSTCapitalGoodsListing,

        [DefaultString("GST Capital Goods {0}")]
        GSTCapitalGoods,

        /// <summary>
        /// This member lacks the ErrorMessage_ prefix its neighbours use, so a search by that
        /// prefix will not find it.
        /// </summary>
        [DefaultString("The GST Capital Goods you entered is already in the system, please enter other value.")]
        ErrorDuplicateGSTCapitalGoods,
        
        /// <summary>
        /// CGA is used as it stands in this text. The slot holds the record that cannot be deleted.
        /// </summary>
        [DefaultString("Cannot delete GST Capital Goods {0} because it has done CGA schedule already.")]
        ErrorMessage_CannotDeleteGSTCapitalGoods
    }
}
