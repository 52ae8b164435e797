/*
 * Declares the shared vocabulary of the purchase module: option enums that choose grouping,
 * sorting, landed cost basis, cost updating and transfer handling; string-key enums whose members
 * carry their default display text in DefaultString attributes; and delegate types through which
 * callers plug in payment windows and credit or overdue approval. None of these types holds state
 * or logic; they only fix names and integer values that other code passes around. Every enum
 * member has an explicit value, so inserting or reordering members leaves existing values
 * unchanged. Texts containing {0}, {1} and so on are composite format strings, and the caller
 * fills those placeholders in index order.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// NoBlock is 0, so default(CreditorCreditControlStatus) and any unassigned field of this type
    /// read as NoBlock, not Block. NeedPassword is a third state distinct from both.
    /// </summary>
    public enum CreditorCreditControlStatus
    {
        NoBlock = 0,
        Block = 1,
        NeedPassword = 2
    }

    /// <summary>
    /// Group-by choices for detail listings, with None at 0 as the default. The integers differ
    /// from ListingGroupByOption for the same names: Date is 6 here but 7 there, because that enum
    /// inserts PurchaseLocation. Convert between the two by name, not by casting.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum DetailListingGroupByOption
    {
        [CYDETOR.Localization.DefaultString("None")]
        None = 0,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 1,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 2,
        [CYDETOR.Localization.DefaultString("Agent")]
        Agent = 3,
        [CYDETOR.Localization.DefaultString("Currency")]
        Currency = 4,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 5,
        [CYDETOR.Localization.DefaultString("Date")]
        Date = 6,
        [CYDETOR.Localization.DefaultString("Month")]
        Month = 7,
        [CYDETOR.Localization.DefaultString("Year")]
        Year = 8,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode = 9,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup = 10,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType = 11,
        [CYDETOR.Localization.DefaultString("Location")]
        Location = 12,
        [CYDETOR.Localization.DefaultString("Project No")]
        ProjectNo = 13,
        [CYDETOR.Localization.DefaultString("Department No")]
        DepartmentNo = 14,
        /// <summary>
        /// The member is named TaxType but its default text is "Tax Code", so code that matches on
        /// the name and the UI that shows the text use different words.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Tax Code")]
        TaxType = 15
    }

    /// <summary>
    /// Sort choices for detail listings, with DocumentNo at 0 as the default. DocumentNo and Date
    /// keep the same values, 0 and 1, as in ListingSortByOption. The creditor, agent, area, item,
    /// location, project and department members exist only here.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum DetailListingSortByOption
    {
        [CYDETOR.Localization.DefaultString("Document No")]
        DocumentNo = 0,
        [CYDETOR.Localization.DefaultString("Date")]
        Date = 1,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 2,
        [CYDETOR.Localization.DefaultString("Creditor Name")]
        CreditorName = 3,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 4,
        [CYDETOR.Localization.DefaultString("Agent")]
        Agent = 5,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 6,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode = 7,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup = 8,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType = 9,
        [CYDETOR.Localization.DefaultString("Location")]
        Location = 10,
        [CYDETOR.Localization.DefaultString("Project No")]
        ProjectNo = 11,
        [CYDETOR.Localization.DefaultString("Department No")]
        DepartmentNo = 12
    }

    /// <summary>
    /// Labels for report filter summaries. Only ReportDate, FromDate and ToDate contain {0}, so
    /// only they need a formatting argument; the rest are plain labels. Creditor, Area and Location
    /// are separate members from CreditorCode, AreaCode and PurchaseLocation, each with its own
    /// text.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum FilterString
    {
        [CYDETOR.Localization.DefaultString("Report Date {0}")]
        ReportDate = 0,
        [CYDETOR.Localization.DefaultString("From Date {0}")]
        FromDate = 1,
        [CYDETOR.Localization.DefaultString("To Date {0}")]
        ToDate = 2,
        [CYDETOR.Localization.DefaultString("Doc Date")]
        DocumentDate = 3,
        [CYDETOR.Localization.DefaultString("Doc No")]
        DocumentNo = 4,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 5,
        [CYDETOR.Localization.DefaultString("Creditor Name")]
        CreditorName = 6,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 7,
        [CYDETOR.Localization.DefaultString("Purchase Agent")]
        PurchaseAgent = 8,
        [CYDETOR.Localization.DefaultString("Currency Code")]
        CurrencyCode = 9, 
        [CYDETOR.Localization.DefaultString("Area Code")]
        AreaCode = 10,
        [CYDETOR.Localization.DefaultString("Purchase Location")]
        PurchaseLocation = 11,
        [CYDETOR.Localization.DefaultString("Item Code")]
        ItemCode = 12,
        [CYDETOR.Localization.DefaultString("Item Group")]
        ItemGroup = 13,
        [CYDETOR.Localization.DefaultString("Item Type")]
        ItemType = 14,
        [CYDETOR.Localization.DefaultString("Delivery Date")]
        DeliveryDate = 15, 
        [CYDETOR.Localization.DefaultString("Location")]
        Location = 16,
        [CYDETOR.Localization.DefaultString("Project No")]
        ProjectNo = 17,
        [CYDETOR.Localization.DefaultString("Department No")]
        DepartmentNo = 18,
        [CYDETOR.Localization.DefaultString("Creditor")]
        Creditor = 19,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 20,
        [CYDETOR.Localization.DefaultString("Include Item Package Detail")]
        ItemPackageDetailEnable = 21,
        [CYDETOR.Localization.DefaultString("Exclude Item Package Master Document")]
        ExcItemPackageMaster = 22
    }

    /// <summary>
    /// Captions and messages for moving lines between purchase documents. Its values do not line up
    /// with TransferFrom: here GoodsReceivedNote is 2 and PurchaseInvoice is 3, while TransferFrom
    /// has PurchaseInvoice at 2 and GoodsReceiveNote at 3. A cast between the two enums therefore
    /// names the wrong document type.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum FormPurchaseDocumentTransferStringId
    { 
        [CYDETOR.Localization.DefaultString("Transfer from Request Quotation")]
        Code_TransferFromRequestQuotation = 0,
        [CYDETOR.Localization.DefaultString("Transfer from Purchase Order")]
        Code_TransferFromPurchaseOrder = 1,
        [CYDETOR.Localization.DefaultString("Transfer from Goods Received Note")]
        Code_TransferFromGoodsReceivedNote = 2,
        [CYDETOR.Localization.DefaultString("Transfer from Purchase Invoice")]
        Code_TransferFromPurchaseInvoice = 3,
        [CYDETOR.Localization.DefaultString("Cannot have Different Creditor Code!")]
        ErrorMessage_DifferentCreditorCode = 4,
        /// <summary>
        /// Each error message from here through ErrorMessage_InvalidUOM takes one argument. The
        /// texts place it after "Item Code", so the caller passes the item code value.
        /// </summary>
        [CYDETOR.Localization.DefaultString("New quantity is more than remaining quantity in Item Code {0}")]
        ErrorMessage_NewQtymorethanExistQty = 5,
        [CYDETOR.Localization.DefaultString("Cannot have Different Supplier Code in Item Detail.")]
        ErrorMessage_DifferentSupplierCode = 6,
        [CYDETOR.Localization.DefaultString("Empty UOM for Item Code {0}")]
        ErrorMessage_EmptyUOM = 7,
        [CYDETOR.Localization.DefaultString("Empty quantity for Item Code {0}")]
        ErrorMessage_EmptyQuantity = 8,
        [CYDETOR.Localization.DefaultString("Invalid quantity for Item Code {0}")]
        ErrorMessage_InvalidQuantityForItemCode = 9,
        [CYDETOR.Localization.DefaultString("Invalid FOC quantity for Item Code {0}")]
        ErrorMessage_InvalidFOCQuantity = 10,
        [CYDETOR.Localization.DefaultString("Invalid UOM for Item Code {0}")]
        ErrorMessage_InvalidUOM = 11,
        [CYDETOR.Localization.DefaultString("There is nothing to be transfered!")]
        InfoMessage_NothingToTransfered = 12
    }

    /// <summary>
    /// The member named Default has value 3. However, default(LandedCostOption), and any field of
    /// this type never assigned, is SubTotal, because SubTotal is 0.
    /// </summary>
    public enum LandedCostOption
    {
        SubTotal = 0,
        ItemWeight = 1,
        ItemVolume = 2,
        Default = 3
    }

    /// <summary>
    /// Group-by choices for non-detail listings, with None at 0 as the default. From
    /// PurchaseLocation onward, the same-named members sit one higher than in
    /// DetailListingGroupByOption: Date, Month and Year are 7, 8 and 9 here versus 6, 7 and 8
    /// there. The item, location, project, department and tax members are absent.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum ListingGroupByOption
    {
        [CYDETOR.Localization.DefaultString("None")]
        None = 0,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 1,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 2,
        [CYDETOR.Localization.DefaultString("Agent")]
        Agent = 3,
        [CYDETOR.Localization.DefaultString("Currency")]
        Currency = 4,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 5,
        [CYDETOR.Localization.DefaultString("Purchase Location")]
        PurchaseLocation = 6,
        [CYDETOR.Localization.DefaultString("Date")]
        Date = 7,
        [CYDETOR.Localization.DefaultString("Month")]
        Month = 8,
        [CYDETOR.Localization.DefaultString("Year")]
        Year = 9
    }

    [CYDETOR.Localization.LocalizableString()]
    public enum ListingSortByOption
    {
        [CYDETOR.Localization.DefaultString("Document No")]
        DocumentNo = 0,
        [CYDETOR.Localization.DefaultString("Date")]
        Date = 1
    }

    /// <summary>
    /// Like any method with out parameters, an implementation must assign doNotPrintReceipt and
    /// changes on every path that returns. This lets the caller read both even when the bool result
    /// is false.
    /// </summary>
    public delegate bool OpenCashPurchasePaymentWindowDelegate(CYDETOR.TelroNex.ARAP.APPayment.APPaymentEntity apPayment, int mode, out bool doNotPrintReceipt, out decimal changes);

    /// <summary>
    /// Takes only the payment entity and returns a bool; no receipt flag or change amount comes
    /// back, unlike the cash variant.
    /// </summary>
    public delegate bool OpenPurchasePaymentWindowDelegate(CYDETOR.TelroNex.ARAP.APPayment.APPaymentEntity apPayment);
    
    /// <summary>
    /// Both messages are plain sentences with no placeholder, so they are used without formatting
    /// arguments.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum PurchaseCommonString
    {
        [CYDETOR.Localization.DefaultString("No record was selected.")]
        RecordDoesNotSelected = 0,
        [CYDETOR.Localization.DefaultString("Do you really want to save the changes? Once save, it will also post to G/L.")]
        PostToGLConfirmation = 1
    };

    /// <summary>
    /// Messages shared by purchase documents. Placeholder counts vary by member, and the caller
    /// must supply arguments in index order. For example, DebtorCodeReceivedItem needs four values,
    /// {0} to {3}, while DocNo and ItemReceived need one. Several texts begin with a space, which
    /// is part of the string.
    /// </summary>
    [CYDETOR.Localization.LocalizableString()]
    public enum PurchaseCommonStringId
    {
        [CYDETOR.Localization.DefaultString(" Item {0} received.")]
        ItemReceived = 0,
        [CYDETOR.Localization.DefaultString("(DebtorCode {0} with DebtorName {1} Sales Agent : {2})  Item {3} received.")]
        DebtorCodeReceivedItem = 1,
        [CYDETOR.Localization.DefaultString("DocNo {0}")]
        DocNo = 2,
        [CYDETOR.Localization.DefaultString("Creditor Code is empty.")]
        ErrorMessage_CreditorCodeEmpty = 3,
        [CYDETOR.Localization.DefaultString("Invalid transfer document.")]
        ErrorMessage_InvalidTransferDoc = 4,
        [CYDETOR.Localization.DefaultString("Item Package not found.")]
        ErrorMessage_ItemPackageNotFound = 5,
        [CYDETOR.Localization.DefaultString("Either no item found or item already full transferred at DocNo {0}.")]
        ErrorMessage_ItemNotFoundOrFullTransferred = 6,
        /// <summary>
        /// Takes two arguments: {0} appears after "Item Code:" and {1} after "FromDocNo:". Passing
        /// them in the other order swaps the two values in the message.
        /// </summary>
        [CYDETOR.Localization.DefaultString("New Quantity is more than remaining quantity for Item Code:{0} in FromDocNo: {1}")]
        ErrorMessage_NewQuantityMoreThanRemainQuantity = 7,
        [CYDETOR.Localization.DefaultString("Invalid FOC Quantity for Item Code:{0} in FromDocNo: {1}")]
        ErrorMessage_InvalidFOCQuantity = 8,
        [CYDETOR.Localization.DefaultString("Item Code has not set, cannot add Serial Number Transaction Record.")]
        ErrorMessage_UnableAddSerialNum = 9,
        [CYDETOR.Localization.DefaultString("The item code does not have serial number control.")]
        ErrorMessage_NoSerialNumControl = 10,
        [CYDETOR.Localization.DefaultString("Request to manager to approve this document has failed, please try again by click the 'Request again' button")]
        ErrorMessage_ApproveFailed = 11,
        [CYDETOR.Localization.DefaultString("This user does not have the permission to approve the document.")]
        ErrorMessage_NoPermission = 12,
        [CYDETOR.Localization.DefaultString("Invalid username or password.")]
        ErrorMessage_InvalidUsernamePassword = 13,
        [CYDETOR.Localization.DefaultString("FOC qty To be transfered > Remaining FOC qty.")]
        ErrorMessage_FOCQtyMoreThanRemainingFOCQty = 14,
        [CYDETOR.Localization.DefaultString("Only 4 Doc Type Support (RQ, PO, GR, PI).")]
        ErrorMessage_Only4DocType = 15,
        [CYDETOR.Localization.DefaultString("No transfer details")]
        Code_NoTransferDetails = 16,
        [CYDETOR.Localization.DefaultString("OK")]
        Code_OK = 17,
        /// <summary>
        /// These four approval messages share one layout of four arguments. They differ only in
        /// credit versus overdue limit and remote versus local approval, so the caller chooses the
        /// member from those two facts rather than passing them as arguments.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} {1} which has violated credit limit by {2} was approved by user {3} remotely.")]
        ApprovedCreditLimitRemotely = 18,
        [CYDETOR.Localization.DefaultString("{0} {1} which has violated credit limit by {2} was approved by user {3} locally.")]
        ApprovedCreditLimitLocally = 19,
        [CYDETOR.Localization.DefaultString("{0} {1} which has violated overdue limit by {2} was approved by user {3} remotely.")]
        ApprovedOverdueLimitRemotely = 20,
        [CYDETOR.Localization.DefaultString("{0} {1} which has violated overdue limit by {2} was approved by user {3} locally.")]
        ApprovedOverdueLimitLocally = 21,
        [CYDETOR.Localization.DefaultString("Item {0}, Stock received for")]
        Code_HeaderText = 22,
        [CYDETOR.Localization.DefaultString("Your request to approve this document has been accepted. Click 'OK' to continue.")]
        InfoMessage_ApproveAccepted = 23,
        [CYDETOR.Localization.DefaultString("Your request to approve this document has been rejected. Please contact your manager.")]
        InfoMessage_ApproveRejected = 24,
        [CYDETOR.Localization.DefaultString("Please enter UserName.")]
        InfoMessage_UserName = 25,
        [CYDETOR.Localization.DefaultString("Please enter Password.")]
        InfoMessage_Password = 26,
        [CYDETOR.Localization.DefaultString("This document is either not yet approve by manager or the password is not matched.")]
        InfoMessage_NotYetApprove = 27,
        [CYDETOR.Localization.DefaultString("Please provide a user name and password to approve this Violation:")]
        InfoMessage_ProvideUsernameAndPassword = 28,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Purchase Order, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToPO = 29,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Goods Receive Note, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToGoodsReceiveNote = 30,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Purchase Invoice, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToPurchaseInvoice = 31,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Cash Purchase, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToCashPurchase = 32,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Purchase Return, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToPurchaseReturn = 33,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Goods Return, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToGoodsReturn = 34,
        [CYDETOR.Localization.DefaultString(" This Document has been full transfered to Cancel P/O, You are not allow to delete the item(s) here!")]
        InfoMessage_TransferedToCancelPO = 35,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Purchase Order, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToPO = 36,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Goods Receive Note, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToGoodsReceiveNote = 37,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Purchase Invoice, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToPurchaseInvoice = 38,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Cash Purchase, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToCashPurchase = 39,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Purchase Return, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToPurchaseReturn = 40,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Goods Return, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToGoodsReturn = 41,
        [CYDETOR.Localization.DefaultString(" This item has been transfered to Cancel P/O, You are not allow to delete this item!")]
        InfoMessage_ItemTransferedToCancelPO = 42,
        [CYDETOR.Localization.DefaultString("footerIndex must be 1 or 2 or 3.")]
        InfoMessage_footerIndex = 43,
        [CYDETOR.Localization.DefaultString("Please Select Record(s) To Apply To ..")]
        InfoMessage_Records = 44,
        [CYDETOR.Localization.DefaultString("You have copied multiple sources from different Creditor Code. Do you still want to continue?\nOnce continue and it will get the last selected row of Creditor Code to master data.")]
        ConfirmMessage_CopyFromDifferentCreditorCode = 45,
        /// <summary>
        /// Every tax display name from here to the end takes one {0}, except
        /// InfoMessage_TotalExTaxDisplayName, which has no placeholder. For example,
        /// InfoMessage_TaxCodeDisplayName turns an argument X into "X Code". TaxDisplayName,
        /// TaxChargeDisplayName and DetailTaxDisplayName are just "{0}", so they show the argument
        /// unchanged.
        /// </summary>
        [CYDETOR.Localization.DefaultString("{0} Code")]
        InfoMessage_TaxCodeDisplayName = 46,
        [CYDETOR.Localization.DefaultString("{0} Rate")]
        InfoMessage_TaxRateDisplayName = 47,
        [CYDETOR.Localization.DefaultString("{0}")]
        InfoMessage_TaxDisplayName = 48,
        [CYDETOR.Localization.DefaultString("Local {0}")]
        InfoMessage_LocalTaxDisplayName = 49,
        [CYDETOR.Localization.DefaultString("Exclusive {0}")]
        InfoMessage_ExTaxDisplayName = 50,
        [CYDETOR.Localization.DefaultString("Sub-Total (ex)")]
        InfoMessage_TotalExTaxDisplayName = 51,
        [CYDETOR.Localization.DefaultString("Local Exclusive {0}")]
        InfoMessage_LocalExTaxDisplayName = 52,
        [CYDETOR.Localization.DefaultString("{0} Adjustment")]
        InfoMessage_TaxAdjustmentDisplayName = 53,
        [CYDETOR.Localization.DefaultString("Local {0} Adjustment")]
        InfoMessage_LocalTaxAdjustmentDisplayName = 54,
        [CYDETOR.Localization.DefaultString("{0}")]
        InfoMessage_TaxChargeDisplayName = 55,
        [CYDETOR.Localization.DefaultString("Total {0}")]
        InfoMessage_TotalTaxDisplayName = 56,
        [CYDETOR.Localization.DefaultString("{0} Permit No.")]
        InfoMessage_TaxPermitNoDisplayName = 57,
        [CYDETOR.Localization.DefaultString("{0} Currency")]
        InfoMessage_TaxCurrencyCode = 58,
        [CYDETOR.Localization.DefaultString("{0} Currency Rate")]
        InfoMessage_TaxCurrencyRate = 59,
        [CYDETOR.Localization.DefaultString("Detail {0}")]
        InfoMessage_DetailTaxCodeDisplayName = 60,
        [CYDETOR.Localization.DefaultString("{0} Rate")]
        InfoMessage_DetailTaxRateDisplayName = 61,
        [CYDETOR.Localization.DefaultString("{0}")]
        InfoMessage_DetailTaxDisplayName = 62,
        [CYDETOR.Localization.DefaultString("{0} Code Desc")]
        InfoMessage_DetailTaxDescDisplayName = 63
    }

    /// <summary>
    /// Request is a second name for value 0, so it equals RequestForQuotation in comparisons. A
    /// switch cannot list both as case labels. Calling ToString on 0 may yield either name, since
    /// .NET does not guarantee which alias it returns.
    /// </summary>
    public enum TransferFrom
    {
        RequestForQuotation = 0,
        PurchaseOrder = 1,
        PurchaseInvoice = 2,
        GoodsReceiveNote = 3,
        SalesOrder = 4,
        // Name PurchaseTransferHelper reads for the same value.
        Request = RequestForQuotation
    }
    
    /// <summary>
    /// FullTransfered is 0, so default(TransferStatus) and any unassigned value read as fully
    /// transferred, not as NotYetTransfered.
    /// </summary>
    public enum TransferStatus
    {
        FullTransfered = 0,
        PartialTransfered = 1,
        NotYetTransfered = 2
    }
    
    /// <summary>
    /// NoUpdate is 0 and is therefore the value when nothing is assigned.
    /// </summary>
    public enum UpdateCostOption
    {
        NoUpdate = 0,
        UpdateToCost = 1,
        UpdateToRealCost = 2
    }
    
    /// <summary>
    /// Both violation handlers take the same two arguments and return bool. Because they are
    /// separate delegate types, one method can back either, but an instance of one cannot be
    /// assigned to a variable of the other without wrapping it in a new delegate.
    /// </summary>
    public delegate bool ViolateCreditLimitEventHandler(CreditControl creditcontrol, InvoicingDocument doc);

    /// <summary>
    /// Same signature as ViolateCreditLimitEventHandler; its own type name keeps overdue
    /// subscribers apart from credit-limit subscribers.
    /// </summary>
    public delegate bool ViolateOverdueLimitEventHandler(CreditControl creditcontrol, InvoicingDocument doc);
}
