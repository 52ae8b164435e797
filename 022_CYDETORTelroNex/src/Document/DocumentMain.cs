using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Scripting;


namespace CYDETOR.TelroNex.Document
{
    [LocalizableString]
    public enum DocumentStringId
    {
        [DefaultString("Invalid Document Type {0}")]
        InvalidDocumentType,

        [DefaultString("Duplicate Document Type {0}")]
        DuplicateDocumentType,

        /// <summary>
        /// {0} is the format name and {1} its maximum number.
        /// </summary>
        [DefaultString("The next number of Document Number Format {0} is greater than its maximum number {1}.")]
        NextNumberGreaterThanMaximumNumber,

        /// <summary>
        /// {0} is the user and {1} the time of the other change; the only option left is to cancel.
        /// </summary>
        [DefaultString("This record was modified by {0} at {1}. And it is not possible to continue to save this record. You can only cancel the changes to this record.")]
        Error_Save_RecordModifiedByUser,

        [DefaultString("This record was deleted by other user, and it is not possible to continue to save this record. You can only cancel the changes to this record.")]
        Error_Save_RecordDeleted,

        /// <summary>
        /// Used when it cannot be told whether the record was deleted or modified.
        /// </summary>
        [DefaultString("This record was either deleted or modified by other user, and it is not possible to continue to save this record. You can only cancel the changes to this record.")]
        Error_Save_RecordDeletedOrModified,

        [DefaultString("Unable to delete the record because the record was deleted by other user.")]
        Error_Delete_RecordDeleted,
        // The GST capital goods entry's (part 006) name for a save that met another user's change.
        CannotSaveModifiedDocument = Error_Save_RecordDeletedOrModified,
        // The names part 027's debtor, creditor and A/P CN edit windows read for the same two messages
        // ({0} user, {1} time; the record deleted meanwhile).
        ErrorMsg_RecordHasBeenModifiedByAnotherUser = Error_Save_RecordModifiedByUser,
        ErrorMsg_RecordHasBeenUpdated_By_On = Error_Save_RecordModifiedByUser,
        Msg_RecordHasBeenModified = Error_Save_RecordModifiedByUser,
        ErrorMsg_RecordHasBeenModifiedByAnotherUserAndDeleted = Error_Save_RecordDeleted,
        ErrorMsg_RecordHasBeenDeleted = Error_Save_RecordDeleted,
        Msg_RecordHasBeenDeleted = Error_Save_RecordDeleted,
        // The same two messages under the names part 027's document edit windows read.
        ErrorMsg_DocumentModified = Error_Save_RecordModifiedByUser, GeneralMsg_DocumentHasBeenUpdatedBy = Error_Save_RecordModifiedByUser,
        ErrorMsg_RecordHasBeenModified_User = Error_Save_RecordModifiedByUser, ModifiedByAnotherUser = Error_Save_RecordModifiedByUser,
        RecordHasBeenChanged_SaveFail = Error_Save_RecordModifiedByUser, RecordHasBeenUpdated = Error_Save_RecordModifiedByUser,
        RecordHasBeenChangedByUserOnDateTime = Error_Save_RecordModifiedByUser, ConcurrencyControl_UserHasModifiedDocument = Error_Save_RecordModifiedByUser,
        ErrMsg_RecordIsModifiedByOtherUser_ReloadRecord = Error_Save_RecordModifiedByUser,
        ErrorMsg_DocumentDeleted = Error_Save_RecordDeleted, GeneralMsg_DocumentHasBeenDeletedByOtherUser = Error_Save_RecordDeleted,
        ErrorMsg_RecordHasBeenDeletedByOtherUser = Error_Save_RecordDeleted, DocumentDoesNotExist = Error_Save_RecordDeleted,
        RecordHasBeenDeleted_SaveFail = Error_Save_RecordDeleted, RecordHasBeenDeleted = Error_Save_RecordDeleted,
        ConcurrencyControl_UserHasDeletedDocument = Error_Save_RecordDeleted, ErrMsg_RecordIsDeletedByOtherUser_ReloadRecord = Error_Save_RecordDeleted,
    }

    [LocalizableString]
    public enum DocTypeCategory
    {
        [DefaultString("G/L")]
        GL,

        [DefaultString("Sales")]
        Sales,

        [DefaultString("Purchase")]
        Purchase,

        [DefaultString("Manufacturing")]
        Manufacturing,

        [DefaultString("Stock")]
        Stock,

        [DefaultString("Others")]
        Others
    }

    /// <summary>
    /// Save, optionally followed by a preview or a print.
    /// </summary>
    public enum SaveDocumentAction
    {
        Save,
        SaveAndPreview,
        SaveAndPrint,
        /// <summary>
        /// The names the entry forms of the parts read for the same three actions (aliases, same
        /// values): save only (nothing shown or printed after), save and preview, save and print.
        /// </summary>
        None = Save, Normal = Save, No = Save, Nil = Save, NoAction = Save, DoNothing = Save, NoPreviewOrPrint = Save, Undefine = Save, Close = Save, SaveAndClose = Save, DocumentSaved = Save, JustSave = Save, Default = Save,
        Preview = SaveAndPreview, PreviewOnly = SaveAndPreview, SavePreview = SaveAndPreview, PrintPreview = SaveAndPreview, SaveAndPrintPreview = SaveAndPreview, ShowPrintPreview = SaveAndPreview, Review = SaveAndPreview,
        Print = SaveAndPrint, SavePrint = SaveAndPrint, Printout = SaveAndPrint, PrintouDocument = SaveAndPrint, DirectPrint = SaveAndPrint, PrintAfterSave = SaveAndPrint, PrintInvoice = SaveAndPrint,
        // The supplier consignment entry's (028) name for the save its closing prompt confirms: save only.
        forcePrompt = Save,
        // The cancel purchase order entry's (028) name for the preview (its printed-document check
        // asks the preview right for it and the print right for any other action).
        PreviewPrint = SaveAndPreview
    }

    public enum EditWindowMode
    {
        New,
        Edit,
        View,
        // The sales documents' (019) event arguments' names for the same modes.
        NewMode = New, EditMode = Edit, ViewMode = View, Add = New,
        // The delivery return's mode for a document opened to be deleted: shown read-only.
        Delete = View,
        // The invoicing form event arguments' (026, 028) name for a new document's window.
        Create = New,
        // The invoice's (019) event arguments' names, and the entry windows' AddNew / Update.
        NewDocument = New, EditDocument = Edit, ViewDocument = View, AddNew = New, Update = Edit,
        // The cash purchase entry's (028) event arguments' name for an edited document.
        Modify = Edit,
        // The goods return entry's (028) event arguments' names for a new and an existing document.
        EditNew = New, EditExisting = Edit
    }

    /// <summary>
    /// Declaration order is not version order: WholeDocument_Ver3 comes after LineByLine. Numeric
    /// values follow declaration order, so inserting a member in the middle renumbers every later
    /// one.
    /// </summary>
    [LocalizableString]
    public enum DocumentRoundingMethod
    {
        [DefaultString("Old rounding used in A/R and A/P")]
        OldARAPDocumentRounding,

        [DefaultString("Whole document rounding (ver 1)")]
        WholeDocument_Ver1,

        [DefaultString("Whole document rounding (ver 2)")]
        WholeDocument_Ver2,

        [DefaultString("Line by line rounding (ver 1)")]
        LineByLine,

        [DefaultString("Whole document rounding (ver 3)")]
        WholeDocument_Ver3,

        [DefaultString("Line by line rounding (ver 2)")]
        LineByLine_Ver2,

        /// <summary>
        /// The names the invoicing total calculation reads: the two line-by-line methods round each
        /// item on its own, the two later whole-document methods round amounts (and, in ver 3, tax).
        /// </summary>
        RoundByItem = LineByLine, RoundByNetTotal = LineByLine_Ver2, RoundByAmount = WholeDocument_Ver2, RoundByAmountAndTax = WholeDocument_Ver3,
        /// <summary>
        /// The names part 027's AR and AP documents use for the same six methods, by their
        /// versions (aliases, same values).
        /// </summary>
        OldARAPRounding = OldARAPDocumentRounding, OldARAPRoundingMethod = OldARAPDocumentRounding,
        WholeDocumentVer1 = WholeDocument_Ver1, WholeDocumentVersion1 = WholeDocument_Ver1, WholeDocumentRoundingMethodVer1 = WholeDocument_Ver1, NewARAPWholeDocRounding_Ver1 = WholeDocument_Ver1,
        WholeDocumentVer2 = WholeDocument_Ver2, WholeDocumentVersion2 = WholeDocument_Ver2, WholeDocumentRoundingMethodVer2 = WholeDocument_Ver2, NewARAPWholeDocRounding_Ver2 = WholeDocument_Ver2,
        WholeDocumentVer3 = WholeDocument_Ver3, WholeDocumentVersion3 = WholeDocument_Ver3, WholeDocumentRoundingMethodVer3 = WholeDocument_Ver3, NewARAPWholeDocRounding_Ver3 = WholeDocument_Ver3,
        LineByLineVer1 = LineByLine, LineByLine_Ver1 = LineByLine, LineByLineVersion1 = LineByLine, LineByLineRoundingMethodVer1 = LineByLine, NewARAPLineByLineRounding_Ver1 = LineByLine,
        LineByLineVer2 = LineByLine_Ver2, LineByLineVersion2 = LineByLine_Ver2, LineByLineRoundingMethodVer2 = LineByLine_Ver2, NewARAPLineByLineRounding_Ver2 = LineByLine_Ver2,
        // The invoicing and stock documents' names of the same methods, by their versions.
        WholeDocumentRounding_Ver1 = WholeDocument_Ver1, WholeDocumentRounding_Ver2 = WholeDocument_Ver2, WholeDocumentRounding_Ver3 = WholeDocument_Ver3,
        LineByLineRounding_Ver1 = LineByLine, LineByLineRounding_Ver2 = LineByLine_Ver2,
        // The cancel sales order entry's (019) name for its third whole-document menu item, which
        // the cash sale entry ties to ver 3; no fourth stored method is in the tree.
        WholeDocumentRounding_Ver4 = WholeDocument_Ver3,
        /// <summary>
        /// The names the GL's (021) cash book and journal entry read, mapped by what their total
        /// calculations do (the same branches as the invoicing names above): the two methods that
        /// round each line on their own (LineLevel/Manual/InclusiveRounding = line by line ver 1;
        /// DocumentLevelTaxOnly/ForceDTL/RoundingWithoutTax = line by line ver 2, which rounds the
        /// net of an inclusive line first), the whole-document method that skips the pre-pass
        /// (DocumentLevelAmount/Unrounded/InclusiveRoundingWithZeroMaster = ver 3) and the one whose
        /// pre-pass takes the gross amounts (DocumentLevelAmountAndTax/DTLWithRoundedTax = ver 2).
        /// </summary>
        WholeDocument = WholeDocument_Ver1,
        LineLevel = LineByLine, Manual = LineByLine, InclusiveRounding = LineByLine,
        DocumentLevelTaxOnly = LineByLine_Ver2, ForceDTL = LineByLine_Ver2, RoundingWithoutTax = LineByLine_Ver2,
        DocumentLevelAmount = WholeDocument_Ver3, Unrounded = WholeDocument_Ver3, InclusiveRoundingWithZeroMaster = WholeDocument_Ver3,
        DocumentLevelAmountAndTax = WholeDocument_Ver2, DTLWithRoundedTax = WholeDocument_Ver2,
        /// <summary>
        /// The names part 027's AR/AP entities read, mapped by what each calculation does (same
        /// values): the method that splits the master local totals over the lines = old AR/AP
        /// rounding; the two that round each line on their own = line by line ver 1, and ver 2 (the
        /// one that rounds the net of an inclusive line first); the whole-document method that skips
        /// the pre-pass = ver 1, the one whose pre-pass keeps inclusive amounts gross = ver 2, and
        /// the default = ver 3. APInvoiceEntity's Method1..Method6 are the six methods in order.
        /// </summary>
        Method1 = OldARAPDocumentRounding, Method2 = WholeDocument_Ver1, Method3 = WholeDocument_Ver2,
        Method4 = LineByLine, Method5 = WholeDocument_Ver3, Method6 = LineByLine_Ver2,
        ItemLevel = OldARAPDocumentRounding, AccumItemLevel = LineByLine, AccumItemLevel2 = LineByLine_Ver2,
        ItemLevel2 = WholeDocument_Ver1, DocumentLevel2 = WholeDocument_Ver2, DocumentLevel = WholeDocument_Ver3,
        InvoiceLevel = LineByLine, KeyInInclusiveTax = LineByLine_Ver2, DetailLevel = WholeDocument_Ver1, TotalLevel = WholeDocument_Ver2,
        InvoiceBase = OldARAPDocumentRounding, DetailBase = LineByLine, TaxableAmountBase = LineByLine_Ver2,
        BillBase = WholeDocument_Ver1, ItemBase = WholeDocument_Ver2, ItemBaseExTax = WholeDocument_Ver3,
        RoundEachTransaction = OldARAPDocumentRounding, RoundEachInclusiveLine = LineByLine, RoundEachExclusiveLine = LineByLine_Ver2,
        RoundEachLine = WholeDocument_Ver1, RoundWholeDocument = WholeDocument_Ver2,
        RoundDetail = OldARAPDocumentRounding, RoundLocalDetail = LineByLine, RoundGroupLocal = LineByLine_Ver2,
        RoundTotal = WholeDocument_Ver1, RoundGroup = WholeDocument_Ver2,
        // The goods received note entry's (028) names, by its menu items (whole document ver 1..3,
        // line by line ver 1..2).
        WholeDocument_Net_Ver1 = WholeDocument_Ver1, WholeDocument_Net_Ver2 = WholeDocument_Ver2, WholeDocument_Gross = WholeDocument_Ver3,
        LineByLine_Net = LineByLine, LineByLine_Gross = LineByLine_Ver2
    }

    public interface IImportExport
    {
        string ExportAsXml();
        /// <summary>
        /// The XML and DataSet imports share the same wholeDocument flag.
        /// </summary>
        void ImportFromXml(string xmlString, bool wholeDocument);
        void ImportFromDataSet(DataSet newDataSet, bool wholeDocument);
    }

    public delegate string GetStockCardSerialNoListSQLDelegate(string docType);

    public delegate string GetStockCardDocumentInfoSQLDelegate(string docType);
}
