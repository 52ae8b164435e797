/*
 * Holds column names as string constants grouped by table, so code can refer to columns of
 * ASMORDER, ASMORDERDTL, ASM, ASMDTL, Item and ItemBOM through members instead of literals. Many
 * names (DocNo, Qty, ItemCode and others) appear in several classes. Each copy is its own
 * constant, so renaming a database column means changing every class that lists it. SQL text
 * elsewhere still spells some of these names as literals, such as PrintOut and Cancelled.
 */
namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    // Column names of the tables the stock assembly order reads and writes, as its code names them;
    // each constant is the column's own name in the table's SELECT *.

    /// <summary>Columns of the columns ASMORDER and ASMORDERDTL share with the other stock documents.</summary>
    public static class CommonField
    {
        public const string AssemblyCost = "AssemblyCost";
        public const string BatchNo = "BatchNo";
        public const string CanSync = "CanSync";
        /// <summary>
        /// Cancelled holds text flags: the listing search compares it with 'T' and 'F', and the
        /// sales order query passes BooleanToText(false) for it.
        /// </summary>
        public const string Cancelled = "Cancelled";
        public const string CreatedTimeStamp = "CreatedTimeStamp";
        public const string CreatedUserID = "CreatedUserID";
        public const string DeptNo = "DeptNo";
        public const string Description = "Description";
        public const string DocDate = "DocDate";
        public const string DocKey = "DocKey";
        public const string DocNo = "DocNo";
        public const string DtlKey = "DtlKey";
        public const string ExpectedCompletedDate = "ExpectedCompletedDate";
        public const string FromDocDtlKey = "FromDocDtlKey";
        public const string FromDocType = "FromDocType";
        public const string FurtherDescription = "FurtherDescription";
        public const string Guid = "Guid";
        public const string ItemCode = "ItemCode";
        public const string ItemCost = "ItemCost";
        public const string LastModified = "LastModified";
        public const string LastModifiedUserID = "LastModifiedUserID";
        public const string LastUpdate = "LastUpdate";
        public const string Location = "Location";
        public const string OverHeadCost = "OverHeadCost";
        public const string ParentDtlKey = "ParentDtlKey";
        public const string PrintCount = "PrintCount";
        public const string ProjNo = "ProjNo";
        public const string Qty = "Qty";
        public const string Rate = "Rate";
        public const string RefDocNo = "RefDocNo";
        public const string Remark = "Remark";
        public const string Seq = "Seq";
        public const string SubTotalCost = "SubTotalCost";
        public const string Total = "Total";
        /// <summary>
        /// Spelled TransferedQty as the tables spell it. The outstanding listing columns and the
        /// sales order query both use this exact name.
        /// </summary>
        public const string TransferedQty = "TransferedQty";
    }

    /// <summary>Columns of ASMORDER.</summary>
    public static class DALStockAssemblyOrder
    {
        public const string AssemblyCost = "AssemblyCost";
        public const string BatchNo = "BatchNo";
        public const string CanSync = "CanSync";
        /// <summary>
        /// The document listing search filters on this column with ASMORDER.Cancelled='F' for
        /// uncancelled orders or 'T' for cancelled ones.
        /// </summary>
        public const string Cancelled = "Cancelled";
        public const string CreatedTimeStamp = "CreatedTimeStamp";
        public const string CreatedUserID = "CreatedUserID";
        public const string DeptNo = "DeptNo";
        /// <summary>
        /// SaveData reads this column from the master row and stores its value as the last saved
        /// description in the DB registry, inside the save transaction.
        /// </summary>
        public const string Description = "Description";
        /// <summary>
        /// SaveData passes this column's value to the document numbering, so a new order's number
        /// is drawn for its own date.
        /// </summary>
        public const string DocDate = "DocDate";
        /// <summary>
        /// Links each ASMORDERDTL and ASMBOMOptional row to its order. SaveData also reads it to
        /// delete the temporary document kept for the order.
        /// </summary>
        public const string DocKey = "DocKey";
        /// <summary>
        /// Holds "&lt;&lt;New&gt;&gt;" until the first save. SaveData tests for that marker and
        /// replaces it with the number it issues.
        /// </summary>
        public const string DocNo = "DocNo";
        public const string ExpectedCompletedDate = "ExpectedCompletedDate";
        public const string ExternalLink = "ExternalLink";
        public const string FromDocDtlKey = "FromDocDtlKey";
        public const string FromDocType = "FromDocType";
        public const string IsMultilevel = "IsMultilevel";
        public const string ItemCode = "ItemCode";
        public const string LastModified = "LastModified";
        public const string LastModifiedUserID = "LastModifiedUserID";
        public const string Location = "Location";
        public const string Note = "Note";
        public const string PrintCount = "PrintCount";
        public const string ProjNo = "ProjNo";
        public const string Qty = "Qty";
        public const string RefDocNo = "RefDocNo";
        public const string Remark1 = "Remark1";
        public const string Remark2 = "Remark2";
        public const string Remark3 = "Remark3";
        public const string Remark4 = "Remark4";
        public const string SerialNoList = "SerialNoList";
        public const string Total = "Total";
    }

    /// <summary>Columns of ASMORDERDTL.</summary>
    public static class DALStockAssemblyOrderDtl
    {
        public const string BatchNo = "BatchNo";
        public const string DeptNo = "DeptNo";
        public const string Description = "Description";
        /// <summary>
        /// Key of a single order line; the line queries filter on DocKey and order by Seq.
        /// </summary>
        public const string DtlKey = "DtlKey";
        public const string IsBOMItem = "IsBOMItem";
        public const string ItemCode = "ItemCode";
        public const string ItemCost = "ItemCost";
        public const string Location = "Location";
        public const string OverHeadCost = "OverHeadCost";
        public const string ParentDtlKey = "ParentDtlKey";
        /// <summary>
        /// Only lines with PrintOut='T' are loaded for the printed order report, so lines without
        /// it stay in the order but not on paper.
        /// </summary>
        public const string PrintOut = "PrintOut";
        public const string ProjNo = "ProjNo";
        public const string Qty = "Qty";
        public const string Rate = "Rate";
        public const string StockReceived = "StockReceived";
        public const string SubTotalCost = "SubTotalCost";
    }

    /// <summary>Columns of ASM (stock assembly).</summary>
    public static class DALASM
    {
        public const string AssemblyCost = "AssemblyCost";
        public const string IsMultilevel = "IsMultilevel";
        public const string ItemCode = "ItemCode";
        public const string Qty = "Qty";
        public const string Total = "Total";
    }

    /// <summary>Columns of ASMDTL.</summary>
    public static class DALASMDtl
    {
        public const string DocKey = "DocKey";
    }

    /// <summary>Columns of Item.</summary>
    public static class DALItem
    {
        public const string ItemCode = "ItemCode";
        public const string ItemCost = "ItemCost";
    }

    /// <summary>Columns of ItemBOM.</summary>
    public static class DALItemBOM
    {
        public const string OverHeadCost = "OverHeadCost";
        public const string Qty = "Qty";
        public const string SubItemCode = "SubItemCode";
    }
}
