/*
 * Declares the identifiers for the business flow module's user-facing texts: document status
 * phrases, report captions and column headers, form messages and wizard report titles. The enum is
 * marked as localizable, and each member carries its default English text through DefaultString.
 * Code can therefore refer to a member instead of a literal string, and a translation can replace
 * the text. Members whose text holds {0}-style placeholders are format patterns, and whoever fills
 * them must supply one argument per distinct index. Members without placeholders are finished
 * labels or sentence fragments. The #region blocks only group members by where they are used and
 * do not change the compiled enum.
 */
using System.ComponentModel;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow
{
    /// <summary>
    /// The attribute marks the whole enum for the localization layer. No member has an explicit
    /// value, so members get consecutive integers from 0 in declaration order, running straight
    /// across all regions. Inserting or reordering a member therefore shifts the numeric value of
    /// every member after it. That matters only where something stores or compares those numbers.
    /// </summary>
    [LocalizableString]
    public enum BusinessFlowStringId
    {
        #region Document
        /// <summary>
        /// DeliveryTo, AssignTo and NoCreditor are lowercase phrase pieces with no placeholders.
        /// They read as parts of a longer sentence rather than as standalone captions.
        /// </summary>
        [DefaultString("delivery to")]
        DeliveryTo,
        [DefaultString("assigned to")]
        AssignTo,
        [DefaultString("no creditor")]
        NoCreditor,
        /// <summary>
        /// With the argument "urgent" this pattern yields "(Remark: urgent)". The parentheses
        /// belong to the text, so a caller appending it needs no brackets of its own.
        /// </summary>
        [DefaultString("(Remark: {0})")]
        Remark,
        /// <summary>
        /// Attribute arguments must be compile-time constants, so the two literals joined with +
        /// fold into one string at compile time. {0}, {1} and {2} are three separate arguments, and
        /// all three must be supplied when the pattern is filled.
        /// </summary>
        [DefaultString("New Delivery Request from {0} for {1}" + "Click here to open {2}.")]
        DeliveryRequest,
        /// <summary>
        /// PurchaseRequest and PurchaseRequestFromItem differ only by the period after {1}. Keeping
        /// them as distinct members lets each be translated on its own, and the two assembly
        /// request entries below follow the same split.
        /// </summary>
        [DefaultString("New Purchase Request from {0} for {1} " + "Click here to open {2}.")]
        PurchaseRequest,
        [DefaultString("New Purchase Request from {0} for {1}. " + "Click here to open {2}.")]
        PurchaseRequestFromItem,
        [DefaultString("New Assembly Request from {0} for {1} " + "Click here to open {2}.")]
        AssemblyRequest,
        [DefaultString("New Assembly Request from {0} for {1}. " + "Click here to open {2}.")]
        AssemblyRequestFromItem,
        [DefaultString("Please select a filter at above.")]
        SelectFilter,
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Cancelled")]
        Cancelled,
        /// <summary>
        /// ItemNotAssignedToCreditor takes only {0}, while the next two also take {1}. For example,
        /// "ITEM-A" and "CR-001" fill AssignedItemToCreditor as "ITEM-A assigned to CR-001".
        /// </summary>
        [DefaultString("{0} assigned to no creditor")]
        ItemNotAssignedToCreditor,
        [DefaultString("{0} assigned to {1}")]
        AssignedItemToCreditor,
        [DefaultString("{0} deliver to {1}")]
        DeliverItemToDebtor,
        /// <summary>
        /// Most processing status captions here come in pairs, one ending in "Requested" and one
        /// starting with "Finish", for the order, assembly and assembly order flows. NotYetProcess
        /// and AssemblyOrderProcessing stand alone without such a pair.
        /// </summary>
        [DefaultString("Assembly Order Processing")]
        AssemblyOrderProcessing,
        [DefaultString("Not Yet Process")]
        NotYetProcess,
        [DefaultString("Finish Assembly Processing")]
        FinishAssemblyProcessing,
        [DefaultString("Assembly Processing Requested")]
        AssemblyProcessingRequested,
        [DefaultString("Finish Order Processing")]
        FinishOrderProcessing,
        [DefaultString("Order Processing Requested")]
        OrderProcessingRequested,
        [DefaultString("Finish Assembly Order Processing")]
        FinishAssemblyOrderProcessing,
        [DefaultString("Assembly Order Processing Requested")]
        AssemblyOrderProcessingRequested,
        #endregion Document

        #region Report
        /// <summary>
        /// Report members are mostly fixed column and caption texts with no placeholders. The few
        /// that carry one, such as the Generate entries, put the value after a "Next ... No:" label
        /// inside square brackets.
        /// </summary>
        [DefaultString("Clear all unchecked records from the grid")]
        ClearAllUncheckedRecordsFromGrid,
        /// <summary>
        /// In HideOptions and ShowOptions the ampersand is part of the stored text. On a menu or
        /// button it conventionally marks the following letter as the keyboard access key, so both
        /// captions keep O as their key when toggled.
        /// </summary>
        [DefaultString("Hide &Options")]
        HideOptions,
        [DefaultString("Show &Options")]
        ShowOptions,
        /// <summary>
        /// The single argument lands inside the square brackets after "Next Possible No: ". With
        /// "PO-00010" the bracketed part reads "[Next Possible No: PO-00010]", and the brackets and
        /// label are literal text.
        /// </summary>
        [DefaultString("Generate Purchase Order  - [Next Possible No: {0}]")]
        GeneratePurchaseOrder_NextPossibleNo,
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Yes")]
        Yes,
        [DefaultString("No")]
        No,
        [DefaultString("Pre Purchase Request Processing")]
        PrePurchaseRequestProcessing,
        [DefaultString("Item Code")]
        ItemCode,
        [DefaultString("Fax")]
        Fax,
        [DefaultString("Item Cost")]
        ItemCost,
        [DefaultString("Location")]
        Location,
        [DefaultString("Last Modified")]
        LastModified,
        [DefaultString("Description")]
        Description,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Request Qty")]
        RequestQty,
        [DefaultString("Request UOM")]
        RequestUOM,
        [DefaultString("Reference DocNo")]
        ReferenceDocNo,
        [DefaultString("KIV")]
        KIV,
        [DefaultString("Request By")]
        RequestBy,
        [DefaultString("Sales Order")]
        SalesOrder,
        [DefaultString("Sales Order No.")]
        SalesOrderNo,
        [DefaultString("Document Date")]
        DocumentDate,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Credit Term")]
        CreditTerm,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Debtor Name")]
        DebtorName,
        [DefaultString("Phone")]
        Phone,
        [DefaultString("Attention")]
        Attention,
        [DefaultString("Ref.")]
        Ref,
        [DefaultString("Branch Code")]
        BranchCode,
        /// <summary>
        /// The four invoice address lines and four delivery address lines are separate numbered
        /// members. A fifth line would need a new member rather than a parameter.
        /// </summary>
        [DefaultString("Invoice Address 1")]
        InvAddr1,
        [DefaultString("Invoice Address 2")]
        InvAddr2,
        [DefaultString("Invoice Address 3")]
        InvAddr3,
        [DefaultString("Invoice Address 4")]
        InvAddr4,
        [DefaultString("Delivery Address 1")]
        DeliverAddr1,
        [DefaultString("Delivery Address 2")]
        DeliverAddr2,
        [DefaultString("Delivery Address 3")]
        DeliverAddr3,
        [DefaultString("Delivery Address 4")]
        DeliverAddr4,
        [DefaultString("Delivery Phone")]
        DeliverPhone,
        [DefaultString("Delivery Fax")]
        DeliverFax,
        [DefaultString("Delivery Contact")]
        DeliverContact,
        [DefaultString("Sales Exemption No.")]
        SalesExemptionNo,
        [DefaultString("Sales Exemption Expiry Date")]
        SalesExemptionExpiryDate,
        [DefaultString("Total")]
        Total,
        /// <summary>
        /// The three footer amounts, like the four remarks further down, are fixed numbered
        /// captions, each translated independently.
        /// </summary>
        [DefaultString("Footer 1 Amount")]
        Footer1Amt,
        [DefaultString("Footer 2 Amount")]
        Footer2Amt,
        [DefaultString("Footer 3 Amount")]
        Footer3Amt,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Net Total")]
        NetTotal,
        [DefaultString("Local Net Total")]
        LocalNetTotal,
        [DefaultString("Tax")]
        Tax,
        [DefaultString("Note")]
        Note,
        [DefaultString("Remark 1")]
        Remark1,
        [DefaultString("Remark 2")]
        Remark2,
        [DefaultString("Remark 3")]
        Remark3,
        [DefaultString("Remark 4")]
        Remark4,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo,
        [DefaultString("Created User")]
        CreatedUser,
        [DefaultString("Last Modified User")]
        LastModifiedUser,
        [DefaultString("Created Timestamp")]
        CreatedTimestamp,
        [DefaultString("Last Modified Time")]
        LastModifiedTime,
        [DefaultString("Cancelled Document")]
        CancelledDocument,
        [DefaultString("Transferable Document")]
        TransferableDocument,
        [DefaultString("Sales Order Detail")]
        SalesOrderDetail,
        [DefaultString("Item Description")]
        ItemDescription,
        [DefaultString("Item Further Description")]
        ItemFurtherDescription,
        [DefaultString("Project")]
        Project,
        [DefaultString("Department")]
        Department,
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Quantity")]
        Quantity,
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("Sub-Total")]
        SubTotal,
        [DefaultString("Your P/O No.")]
        YourPONo,
        [DefaultString("Your P/O Date")]
        YourPODate,
        [DefaultString("Assembly Order")]
        AssemblyOrder,
        [DefaultString("Assembly Order No.")]
        AssemblyOrderNo,
        [DefaultString("Assembly Order Date")]
        AssemblyOrderDate,
        [DefaultString("Expected Completion Date")]
        ExpectedCompletionDate,
        [DefaultString("Created User ID")]
        CreatedUserID,
        [DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultString("Assembly Order Detail")]
        AssemblyOrderDetail,
        [DefaultString("Batch No.")]
        BatchNo,
        [DefaultString("OverHead Cost")]
        OverHeadCost,
        [DefaultString("Numbering")]
        Numbering,
        [DefaultString("Show unfinish processing only")]
        ShowUnfinishProcessingOnly,

        /// <summary>
        /// The entries from here on describe edit, delete and generate actions on requests, and
        /// many of them are format patterns rather than plain captions.
        /// </summary>
        [DefaultString("Edit Pre-Purchase Request")]
        EditPrePurchaseRequest,
        /// <summary>
        /// Takes the old remark in {0} and the new one in {1}, so "a" and "b" give "Change Remark
        /// from a to b. ". The text ends with a space, so anything appended directly after it stays
        /// separated.
        /// </summary>
        [DefaultString("Change Remark from {0} to {1}. ")]
        ChangeRemarkFrom,
        /// <summary>
        /// The "\n" appended to the constant ends the text with a newline, so when several of these
        /// are joined each one finishes its own line. For example, "CR-001", "No" and 10 give "New
        /// detail - Creditor: CR-001, KIV: No &amp; Order Qty: 10." followed by a line break.
        /// </summary>
        [DefaultString("New detail - Creditor: {0}, KIV: {1} & Order Qty: {2}." + "\n")]
        NewDetail_Creditor,
        [DefaultString("Edit detail")]
        EditDetail,
        [DefaultString("Delete detail.")]
        DeleteDetail,
        [DefaultString("Order Qty")]
        OrderQty,
        [DefaultString("Delete Pre-Purchase Request")]
        DeletePrePurchaseRequest,
        /// <summary>
        /// This pattern needs five arguments, {0} to {4}, in the order the labels in the text show.
        /// If it is filled with string.Format, supplying fewer than five throws a FormatException.
        /// </summary>
        [DefaultString("Item: {0}, RequestQty: {1}, FromDocKey: {2}, FromDtlKey: {3}, FromDocType: {4} " + " have been delete.")]
        ItemDeleted,
        [DefaultString("New Assembly Request from {0}.")]
        NewAssemblyRequestFrom,
        [DefaultString("{0} requested")]
        Requested,
        [DefaultString("Delete Assembly Request at {0}")]
        DeleteAssemblyRequestAt,
        [DefaultString("Delete {0}")]
        Delete,
        [DefaultString("Edit Assembly Request at {0}")]
        EditAssemblyRequestAt,
        /// <summary>
        /// Takes three arguments. With "ITEM-A", 5 and 8 the result is "Request qty for ITEM-A
        /// change from 5 to 8", with no closing period.
        /// </summary>
        [DefaultString("Request qty for {0} change from {1} to {2}")]
        RequestQtyFor_ChangeFrom_To,

        [DefaultString("New Purchase Request from {0}.")]
        NewPurchaseRequestFrom,
        [DefaultString("Delete Purchase Request at {0}")]
        DeletePurchaseRequestAt,
        [DefaultString("Edit Purchase Request at {0}")]
        EditPurchaseRequestAt,

        [DefaultString("New Assembly Order Request from {0}.")]
        NewAssemblyOrderRequestFrom,
        [DefaultString("Delete Assembly Order Request at {0}")]
        DeleteAssemblyOrderRequestAt,
        [DefaultString("Edit Assembly Order Request at {0}")]
        EditAssemblyOrderRequestAt,

        [DefaultString("Pending.")]
        Pending,
        /// <summary>
        /// TotalHave, Row and Rows are separate pieces rather than one pattern with a count
        /// placeholder. Combining them and choosing the singular or plural word is left to
        /// whichever code uses them.
        /// </summary>
        [DefaultString("Total have")]
        TotalHave,
        [DefaultString("row")]
        Row,
        [DefaultString("rows")]
        Rows,

        /// <summary>
        /// {0} is the only argument and stands before the verb phrase, so "X" gives "X finish
        /// Generate Purchase Order". FinishGenerateDO further down follows the same shape.
        /// </summary>
        [DefaultString("{0} finish Generate Purchase Order")]
        FinishGeneratePO,
        [DefaultString("in KIV")]
        InKIV,
        [DefaultString("in process")]
        InProcess,

        [DefaultString("Finish Generate Stock Assembly Order.")]
        FinishGenerateStockAssemblyOrder,
        [DefaultString("Finish Generate Stock Assembly.")]
        FinishGenerateStockAssembly,
        /// <summary>
        /// This pattern's label reads "Next First Possible No" instead of "Next Possible No", while
        /// {0} still receives the number inside the brackets.
        /// </summary>
        [DefaultString("Generate Assembly Order  - [Next First Possible No: {0}]")]
        GenerateAssemblyOrder,
        [DefaultString("Pre Assembly Order Request Processing")]
        PreAssemblyOrderRequestProcessing,
        [DefaultString("AO DocNo")]
        AODocNo,
        [DefaultString("Pre Assembly Request Processing")]
        PreAssemblyRequestProcessing,
        [DefaultString("Assembly DocNo")]
        AssemblyDocNo,

        [DefaultString("Edit Pre-Delivery Request")]
        EditPreDeliveryRequest,
        /// <summary>
        /// Mirrors NewDetail_Creditor without the creditor: it takes two arguments, KIV in {0} and
        /// the delivery quantity in {1}, and also ends with a newline.
        /// </summary>
        [DefaultString("New detail - KIV: {0} & Delivery Qty: {1}." + "\n")]
        NewDetail_KIV_DeliveryQty,
        [DefaultString("Delivery Qty")]
        DeliveryQty,
        [DefaultString("Delete Pre-Delivery Request")]
        DeletePreDeliveryRequest,
        /// <summary>
        /// Needs four arguments, {0} to {3}, and as with ItemDeleted its two literals are joined
        /// into one constant at compile time.
        /// </summary>
        [DefaultString("Item: {0}, RequestQty: {1}, SODocKey: {2}, SODtlKey: {3} " + " have been delete.")]
        Item_RequestQty_SODocKey_SODtlKeyDeleted,
        [DefaultString("Pre Delivery Request Processing")]
        PreDeliveryRequestProcessing,
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Delivery UOM")]
        DeliveryUOM,
        [DefaultString("Sales Order Date")]
        SalesOrderDate,
        [DefaultString("Generate Delivery Order  - [Next Possible No: {0}]")]
        GenerateDeliveryOrder,

        /// <summary>
        /// Takes one argument shown inside square brackets after the title, so "SO-001" gives
        /// "Sales Order Processing - [SO-001]".
        /// </summary>
        [DefaultString("Sales Order Processing - [{0}]")]
        SalesOrderProcessing,
        [DefaultString("Sales Order Processing Requested")]
        SalesOrderProcessingRequested,
        [DefaultString("Finish Sales Order Processing")]
        FinishSalesOrderProcessing,
        [DefaultString("Finish Delivery Order Processing")]
        FinishDeliveryOrderProcessing,
        [DefaultString("Delivery Order Processing Requested")]
        DeliveryOrderProcessingRequested,
        [DefaultString("Purchase Request Processing")]
        PurchaseRequestProcessing,

        [DefaultString("New Delivery Request from {0}")]
        NewDeliveryRequestFrom,
        [DefaultString("Delivery Request Processing")]
        DeliveryRequestProcessing,
        [DefaultString("Delete Delivery Request at {0}")]
        DeleteDeliveryRequestAt,
        [DefaultString("Edit Delivery Request at {0}")]
        EditDeliveryRequestAt,

        [DefaultString("Assembly Order Request Processing")]
        AssemblyOrderRequestProcessing,
        [DefaultString("{0} finish Generate Delivery Order")]
        FinishGenerateDO,
        [DefaultString("Finish Generate Assembly Order.")]
        FinishGenerateAssemblyOrder,

        [DefaultString("Assembly Request Processing")]
        AssemblyRequestProcessing,
        #endregion Report

        #region Form
        /// <summary>
        /// Form messages are grouped by name prefix: ShowMsg_ for statements, ConfirmMsg_ for texts
        /// asking the user to confirm, and ErrorMsg_ for error texts. This member shares its
        /// default text with ErrorMsg_CannotEditCauseUnderProcessing. They are separate members, so
        /// changing one default or translation leaves the other unchanged.
        /// </summary>
        [DefaultString("This request is under processing, so can't not be edit.")]
        ShowMsg_CannotEditCauseRequestUnderProcessing,
        [DefaultString("Purchase Request saved successfully.")]
        ShowMsg_PurchaseRequestSavedSuccessfully,
        [DefaultString("Assembly Order Request Processing saved successfully.")]
        ShowMsg_AssemblyOrderRequestProcessingSavedSuccessfully,
        [DefaultString("Assembly Order Processing saved successfully.")]
        ShowMsg_AssemblyOrderProcessingSavedSuccessfully,
        [DefaultString("No Stock Assembly Order record is selected.")]
        ShowMsg_NoStockAssemblyOrderSelected,
        /// <summary>
        /// Takes the count in {0}. With 3 it reads "3 record(s) are successfully deleted.", and the
        /// "(s)" keeps the wording the same for one record or many.
        /// </summary>
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMsg_TotalDeletedSuccessfully,
        /// <summary>
        /// Same default text as ErrorMsg_CannotFindRecord further down, but an independent member
        /// with its own translation.
        /// </summary>
        [DefaultString("Cannot find record, the record might be deleted.")]
        ShowMsg_CannotFindRecord,
        [DefaultString("Pre Purchase Request Processing saved successfully.")]
        ShowMsg_PrePurchaseRequestProcessingSavedSuccessfully,
        [DefaultString("This record have been process, can't be edit.")]
        ShowMsg_CannotEditCauseProcess,
        [DefaultString("Pre Delivery Request Processing saved successfully.")]
        ShowMsg_PreDeliveryRequestProcessingSavedSuccessfully,
        [DefaultString("Delivery Request Processing saved successfully.")]
        ShowMsg_DeliveryRequestProcessingSavedSuccessfully,
        [DefaultString("Purchase Request Processing saved successfully.")]
        ShowMsg_PurchaseRequestProcessingSavedSuccessfully,

        [DefaultString("Are you sure you want to do Purchase Request?")]
        ConfirmMsg_DoPurchaseRequest,
        [DefaultString("Are you sure you want to cancel this Purchase Request?")]
        ConfirmMsg_CancelPurchaseRequest,
        [DefaultString("Are you sure you want to do Assembly Order Request?")]
        ConfirmMsg_DoAssemblyOrderRequest,
        [DefaultString("Are you sure you want to do Assembly Request?")]
        ConfirmMsg_DoAssemblyRequest,
        /// <summary>
        /// Neither quantity appears in this text; it has no placeholders, so the user sees only the
        /// comparison, not the numbers.
        /// </summary>
        [DefaultString("Current Total Assembly Request Qty is larger than Total Sub-Item Available Qty. Are you sure you want to continue?")]
        ConfirmMsg_AssemblyRequestQtyLargerThanSubItemAvailableQty,
        [DefaultString("Are you sure you want to cancel this Assembly Request?")]
        ConfirmMsg_CancelAssemblyRequest,
        /// <summary>
        /// The "\n" puts {0} on the line after the question, so the value filled into {0} starts on
        /// a new line. A multi-line value keeps its own line breaks.
        /// </summary>
        [DefaultString("Are you sure you want to process the following Stock Assembly Order?" + "\n" + "{0}")]
        ConfirmMsg_ProcessFollowingStockAssemblyOrder,
        [DefaultString("Are you sure you want to do Purchase Request Processing?")]
        ConfirmMsg_DoPurchaseRequestProcessing,
        [DefaultString("Are you sure you want to delete this request?")]
        ConfirmMsg_DeleteRequest,
        /// <summary>
        /// The number 1000 is literal text, not a placeholder, so it stays fixed regardless of any
        /// limit the calling code checks.
        /// </summary>
        [DefaultString("There are more than 1000 records to process, do you still want to proceed? (Note: It may take longer to process)")]
        ConfirmMsg_MoreThan1000RecordsToProcess,
        [DefaultString("Are you sure you want to do Delivery Request Processing?")]
        ConfirmMsg_DoDeliveryRequestProcessing,
        [DefaultString("Are you sure you want to do Delivery Request?")]
        ConfirmMsg_DoDeliveryRequest,
        [DefaultString("Current Total Delivery Qty is larger than Total Purchase Qty. Are you sure you want to continue?")]
        ConfirmMsg_DeliveryQtyLargerThanPurchaseQty,
        [DefaultString("On Hand Qty is less than 1. Are you sure you want continue?")]
        ConfirmMsg_OnHandQtyLessThanOne,
        [DefaultString("Are you sure you want to cancel this Delivery Request?")]
        ConfirmMsg_CancelDeliveryRequest,
        [DefaultString("Are you sure you want to cancel this Assembly Order Request?")]
        ConfirmMsg_CancelAssemblyOrderRequest,

        [DefaultString("Please select a row first.")]
        ErrorMsg_SelectRow,
        /// <summary>
        /// Same default text as ErrorMsg_DoNotHavePurchaseRequestIsOrder further down; the two
        /// members are translated independently.
        /// </summary>
        [DefaultString("Don't have any Purchase Request is order.")]
        ErrorMsg_DontHavePurchaseRequest,
        [DefaultString("Please enter Request Qty larger than zero.")]
        ErrorMsg_EnterRequestQtyLargerThanZero,
        [DefaultString("This record was either in other processing state, modified or deleted. Please reopen it.")]
        ErrorMsg_ReopenRecord,
        [DefaultString("Don't have any Assembly Request is order.")]
        ErrorMsg_DontHaveAssemblyRequest,
        [DefaultString("Don't have any Assembly Order Processing is order.")]
        ErrorMsg_DontHaveAssemblyOrderProcessing,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMsg_OperationAborted,
        [DefaultString("Missing Purchase Request Processing PO record.")]
        ErrorMsg_MissingPurchaseRequestProcessingPO,
        [DefaultString("This request is under processing, so can't not be delete.")]
        ErrorMsg_CannotDeleteCauseUnderProcessing,
        [DefaultString("Missing Delivery Request Processing DO record.")]
        ErrorMsg_MissingDeliveryRequestProcessingDO,
        [DefaultString("This record already use to generate Purchase Order, so can't be edit.")]
        ErrorMsg_CannotEditCauseGeneratePO,

        [DefaultString("Please select a record first. Do not select at group summary.")]
        ErrorMsg_SelectRecordInsteadOfGroupSummary,
        [DefaultString("Don't have any Pre Purchase Request Processing is changed.")]
        ErrorMsg_NoPrePurchaseRequestProcessingChanged,
        [DefaultString("Please don't enter Request Qty equal to zero.")]
        ErrorMsg_DontEnterRequestQtyEqualToZero,
        [DefaultString("Please select a record.")]
        ErrorMsg_SelectRecord,
        [DefaultString("Can't generate PO for unassigne Purchase Request.")]
        ErrorMsg_CannotGeneratePO,
        [DefaultString("Please enter Total Order Quantity larger or equal to sum of detail quantity.")]
        ErrorMsg_EnterTotalOrderQtyLargerThanDetailQty,
        [DefaultString("Please check at least one item.")]
        ErrorMsg_CheckItem,
        [DefaultString("This record was either deleted or modified.")]
        ErrorMsg_RecordEitherDeletedOrModified,
        [DefaultString("Order Qty is not match with Request Qty.")]
        ErrorMsg_OrderQtyNotMatchWithRequestQty,
        [DefaultString("Invalid transfer item. The transfer item is not same with current item.")]
        ErrorMsg_InvalidTransferItem,
        [DefaultString("Inaccurate Total Qty when convert to Purchase Order.")]
        ErrorMsg_InaccurateTotalQtyWhenConvertToPO,
        [DefaultString("SODtl record is missing.")]
        ErrorMsg_SODtlRecordMissing,
        /// <summary>
        /// {0} receives the FromSODtlKey value named in the text, and the rest of the message is
        /// fixed.
        /// </summary>
        [DefaultString("Transfer record error. FromSODtlKey {0} is not updated at PRProcessing.")]
        ErrorMsg_TransferError,
        /// <summary>
        /// This member sits among the ErrorMsg_ entries but carries the ConfirmMsg_ prefix and asks
        /// for confirmation. It takes one argument, placed after "ItemCode".
        /// </summary>
        [DefaultString("ItemCode {0} is tranfer from SO but it didn't appear at Business Flow. Are you sure you want to save?")]
        ConfirmMsg_BusinessFlowManualTransfer,
        [DefaultString("This request already generate PO, so can't be delete.")]
        ErrorMsg_CannotDeleteCauseGeneratePO,
        [DefaultString("Can't add new if all records already Generated Purchase Order.")]
        ErrorMsg_CannotAddNewCauseGeneratedPO,
        [DefaultString("Can't delete if detail only have one record.")]
        ErrorMsg_CannotDeleteIfHaveOnlyOneRecord,
        [DefaultString("Change Purchase UOM contain Item from Assembly Order is not allow.")]
        ErrorMsg_NotAllowChangePurchaseUOMContainItemFromAssemblyOrder,
        [DefaultString("Purchase UOM already changed. Select Item from Assembly Order is not allow if Purchase UOM already changed.")]
        ErrorMsg_NotAllowChangeCausePurchaseUOMAlreadyChanged,
        [DefaultString("This ItemCode & UOM is not exist.")]
        ErrorMsg_ItemCodeAndUOMNotExist,
        [DefaultString("Missing Purchase Request Processing PO row.")]
        ErrorMsg_MissingPurchaseRequestProcessingPORow,
        [DefaultString("This record already use to generate Assembly Order, so can't be edit.")]
        ErrorMsg_CannotEditCauseGenerateAssemblyOrder,
        [DefaultString("This record already use to generate Assembly, so can't be edit.")]
        ErrorMsg_CannotEditCauseGenerateAssembly,

        [DefaultString("Detail Delivery Qty is not match with Master Delivery Qty.")]
        ErrorMsg_DetailDeliveryQtyNotMatchWithMasterDeliveryQty,
        [DefaultString("This request already generate DO, so can't be delete.")]
        ErrorMsg_CannotDeleteCauseGenerateDO,
        [DefaultString("This record already use to generate Delivery Order, so can't be edit.")]
        ErrorMsg_CannotEditCauseGenerateDO,
        [DefaultString("Can't add new if all records already generated Delivery Order.")]
        ErrorMsg_CannotAddNewCauseGenerateDO,
        [DefaultString("Can't generate DO for unassigned Delivery Request.")]
        ErrorMsg_CannotGenerateDOForUnassignedDeliveryRequest,
        [DefaultString("Don't have any Pre Delivery Request Processing is changed.")]
        ErrorMsg_DontHavePreDeliveryRequestProcessingIsChanged,
        [DefaultString("Please don't enter Delivery Qty equal to zero.")]
        ErrorMsg_DoNotEnterDeliveryQtyEqualToZero,
        [DefaultString("Don't have any Delivery Request is order.")]
        ErrorMsg_DoNotHaveDeliveryRequestIsOrder,
        [DefaultString("Please enter Delivery Qty larger than zero.")]
        ErrorMsg_EnterDeliveryQtyLargerThanZero,
        [DefaultString("These record(s) was either in other processing state, modified or deleted. Please reopen Sales Order Processing.")]
        ErrorMsg_ReopenSalesOrderProcessing,
        [DefaultString("Don't have any Purchase Request is order.")]
        ErrorMsg_DoNotHavePurchaseRequestIsOrder,
        /// <summary>
        /// Same default text as ShowMsg_CannotFindRecord above; the two are independent members.
        /// </summary>
        [DefaultString("Cannot find record, the record might be deleted.")]
        ErrorMsg_CannotFindRecord,
        /// <summary>
        /// Same default text as ShowMsg_CannotEditCauseRequestUnderProcessing; a change to one
        /// member's default does not carry over to the other.
        /// </summary>
        [DefaultString("This request is under processing, so can't not be edit.")]
        ErrorMsg_CannotEditCauseUnderProcessing,
        [DefaultString("Please save all your current request before call this method.")]
        ErrorMsg_SaveAllRequestBeforeCallMethod,
        [DefaultString("Missing Item UOM")]
        ErrorMsg_MissingItemUOM,
        #endregion Form

        #region BusinessFlowWizardEnum
        /// <summary>
        /// The four report titles are plain captions with no placeholders, one each for the
        /// assembly, assembly order, purchase and delivery request processing reports.
        /// </summary>
        [DefaultString("Assembly Request Processing Report")]
        ARProcessingReportTitle,
        [DefaultString("Assembly Order Request Processing Report")]
        AORProcessingReportTitle,
        [DefaultString("Purchase Request Processing Report")]
        PRProcessingReportTitle,
        /// <summary>
        /// This last member has no trailing comma, so a member added after it needs a comma here
        /// first. Appending new members at the end keeps every existing numeric value unchanged.
        /// </summary>
        [DefaultString("Delivery Request Processing Report")]
        DRProcessingReportTitle
        #endregion BusinessFlowWizardEnum
    }
}
