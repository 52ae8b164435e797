/*
 * Reads item master data from tab-delimited text into a working DataTable, checks each row against
 * existing items, units of measure (UOMs) and lookup codes, and stages new or changed Item and
 * ItemUOM rows in DBStockDataSet for the virtual SaveData to write. Create builds an instance for
 * SQL Server, reads code lengths from the schema and builds the import table.
 * ImportFromTabDelimitedText parses the header and cells, calls the load hooks, then runs
 * UpdateDataSet on every row, prompting for missing values. ValidateDataSet re-checks only rows
 * edited since, and SaveDataSet validates, saves and removes rows that succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Controls;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.ImportExport.ImportFromExcel2;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
    /// <summary>
    /// Base importer that holds the parsed rows, the cached Item, ItemUOM and lookup tables, and
    /// the answers remembered for the session. It does all the validation and row mapping. Loading,
    /// saving, creating groups or types, and checking transactions go through virtual members,
    /// which are empty or return fixed answers in this class.
    /// </summary>
    public class ImportStock
    {
        /// <summary>
        /// Table names in DBStockDataSet and myFKDataSet. ItemGroup, ItemType and TaxType are also
        /// column names in ImportStockTable, so rCurrent[ITEMGROUPTABLENAME] reads the row's group
        /// code.
        /// </summary>
        protected const string ITEMTABLENAME = "Item";
        protected const string UOMTABLENAME = "ItemUOM";
        protected const string ITEMGROUPTABLENAME = "ItemGroup";
        protected const string ITEMTYPETABLENAME = "ItemType";
        protected const string TAXTYPETABLENAME = "TaxType";       

        /// <summary>
        /// Maximum text lengths that CheckStringLength enforces. ImportFromTabDelimitedText fills
        /// them from the database's user-defined data types, so they stay 0 until that method has
        /// run.
        /// </summary>
        private int myItemCodeDataLength;
        private int myItemDescriptionDataLength;
        private int myItemGroupDataLength;
        private int myItemTypeDataLength;
        private int myTaxTypeDataLength;
        private int myPathDataLength;
        private int myBarCodeDataLength;

        /// <summary>
        /// Connection settings set by Create. Used for schema queries, the memo control, the rate
        /// and duty dialogs, and the license and user lookups.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds the ItemGroup, ItemType and TaxType tables read through the properties below.
        /// UpdateDataSet tests codes against them with Rows.Contains, which needs a primary key on
        /// each table.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// Definitions of the user-defined fields for Item and ItemUOM. CreateStockItemTable adds
        /// one UDF_ or UDF_UOM_ column per field, and UpdateDataSet, AssignItem and AssignUOM walk
        /// the same lists.
        /// </summary>
        private UDFTable myItemUDFTable;
        private UDFTable myItemUOMUDFTable;

        /// <summary>
        /// When the user ticks "always" in the missing-UOM dialog, the chosen UOM is kept here and
        /// applied to later rows without asking again. The flag stays set for the life of the
        /// instance.
        /// </summary>
        private bool isFixedUOM = false;
        private string fixedUOM;

        /// <summary>
        /// The same "always" pattern applies to each prompted item flag: isFixed* says a remembered
        /// answer exists and fixed* holds it, written to the row as 'T' or 'F'.
        /// </summary>
        private bool isFixedStockControl = false;
        private bool fixedStockControl = false;

        private bool isFixedHasSerialNo = false;
        private bool fixedHasSerialNo = false;

        private bool isFixedHasBatchNo = false;
        private bool fixedHasBatchNo = false;

        private bool isFixedCalcBonusPoint = false;
        private bool fixedCalcBonusPoint = false;

        /// <summary>
        /// Duty rate remembered from FormAddDutyRate when "always" is chosen, converted to decimal.
        /// </summary>
        private bool isFixedDutyRate = false;
        private decimal fixedDutyRate = 0;

        /// <summary>
        /// Costing method remembered from FormAddCostingMethod as its integer NewValue.
        /// </summary>
        private bool isFixedCostingMethod = false;
        private int fixedCostingMethod = 0;

        /// <summary>
        /// Rate remembered from FormAddRate when "always" is chosen. CheckUOMRequiredColumn writes
        /// it into rows that lack a rate.
        /// </summary>
        private bool isFixedRate = false;
        private decimal fixedRate = 0;

        /// <summary>
        /// Static, so every instance shares it. Each ImportFromTabDelimitedText run reloads it from
        /// the MultiUOM license module. UpdateDataSet, ValidateBaseUomIsRateOne and
        /// ValidateFKItemUOM read it, including during later ValidateDataSet calls.
        /// </summary>
        private static bool isMultiUOMEnabled;

        public System.Windows.Forms.Form FormOwner { get; set; }
        /// <summary>
        /// Read-only positions of the recognised headers in TextCols, as set by TextColumnIndex. -1
        /// means the pasted text had no such column, and every value is 0 before the first import.
        /// </summary>
        public int ColDescriptionIndex { get { return colDescriptionIndex; } }
        public int ColDesc2Index { get { return colDesc2Index; } }
        public int ColFurtherDescriptionIndex { get { return colFurtherDescriptionIndex; } }
        public int ColItemGroupIndex { get { return colItemGroupIndex; } }
        public int ColItemTypeIndex { get { return colItemTypeIndex; } }
        public int ColAssemblyCostIndex { get { return colAssemblyCostIndex; } }
        public int ColLeadTimeIndex { get { return colLeadTimeIndex; } }
        public int ColStockControlIndex { get { return colStockControlIndex; } }
        public int ColHasSerialNoIndex { get { return colHasSerialNoIndex; } }
        public int ColHasBatchNoIndex { get { return colHasBatchNoIndex; } }
        public int ColIsCalcBonusPointIndex { get { return colIsCalcBonusPointIndex; } }
        public int ColDutyRateIndex { get { return colDutyRateIndex; } }
        public int ColTaxTypeIndex { get { return colTaxTypeIndex; } }
        public int ColNoteIndex { get { return colNoteIndex; } }
        public int ColImageFileNameIndex { get { return colImageFileNameIndex; } }
        public int ColCostingMethodIndex { get { return colCostingMethodIndex; } }
        public int ColBaseUOMIndex { get { return colBaseUOMIndex; } }
        public int ColSalesUOMIndex { get { return colSalesUOMIndex; } }
        public int ColPurchaseUOMIndex { get { return colPurchaseUOMIndex; } }
        public int ColReportUOMIndex { get { return colReportUOMIndex; } }
        public int ColIsActiveIndex { get { return colIsActiveIndex; } }
        public int ColDiscontinuedIndex { get { return colDiscontinuedIndex; } }
        public int ColHasPromoterIndex { get { return colHasPromoterIndex; } }
        public int ColAutoUOMConversionIndex { get { return colAutoUOMConversionIndex; } }
        public int ColPurchaseTaxTypeIndex { get { return colPurchaseTaxTypeIndex; } }
        public int ColUOMIndex { get { return colUOMIndex; } }
        public int ColRateIndex { get { return colRateIndex; } }
        public int ColShelfIndex { get { return colShelfIndex; } }
        public int ColPriceIndex { get { return colPriceIndex; } }
        public int ColPrice2Index { get { return colPrice2Index; } }
        public int ColCostIndex { get { return colCostIndex; } }
        public int ColMostRecentlyCostIndex { get { return colMostRecentlyCostIndex; } }
        public int ColMinSalePriceIndex { get { return colMinSalePriceIndex; } }
        public int ColMaxSalePriceIndex { get { return colMaxSalePriceIndex; } }
        public int ColMinPurchasePriceIndex { get { return colMinPurchasePriceIndex; } }
        public int ColMaxPurchasePriceIndex { get { return colMaxPurchasePriceIndex; } }
        public int ColMinQtyIndex { get { return colMinQtyIndex; } }
        public int ColMaxQtyIndex { get { return colMaxQtyIndex; } }
        public int ColNormalLevelIndex { get { return colNormalLevelIndex; } }
        public int ColReOLevelIndex { get { return colReOLevelIndex; } }
        public int ColReOQtyIndex { get { return colReOQtyIndex; } }
        public int ColFOCLevelIndex { get { return colFOCLevelIndex; } }
        public int ColFOCQtyIndex { get { return colFOCQtyIndex; } }
        public int ColBonusPointQtyIndex { get { return colBonusPointQtyIndex; } }
        public int ColBonusPointIndex { get { return colBonusPointIndex; } }
        public int ColWeightIndex { get { return colWeightIndex; } }
        public int ColWeightUOMIndex { get { return colWeightUOMIndex; } }
        public int ColVolumeIndex { get { return colVolumeIndex; } }
        public int ColVolumeUOMIndex { get { return colVolumeUOMIndex; } }
        public int ColBarCodeIndex { get { return colBarCodeIndex; } }
        public int ColRedeemBonusPointIndex { get { return colRedeemBonusPointIndex; } }
        public int ColBackOrderControlIndex { get { return colBackOrderControlIndex; } }

        /// <summary>
        /// Fallback code lengths. Create replaces each with the MaxLength of the matching database
        /// column. These limits bound auto-created group and type codes and the UOM text checks.
        /// </summary>
        private int myItemGroupCodeSize = 8;
        private int myItemTypeCodeSize = 12;
        private int myItemUOMCodeSize = 8;


        /// <summary>
        /// Working table of parsed rows, one per data line that has an item code.
        /// CreateStockItemTable gives it the mapped fields plus bookkeeping columns (RowNo,
        /// Successed, Status, StatusDesc, IsNew and others) that hold each row's result.
        /// </summary>
        public DataTable ImportStockTable { get; set; }
        /// <summary>
        /// UpdateDataSet finds rows in these two tables by primary key (ItemCode, or ItemCode plus
        /// UOM) and adds or edits the rows it stages.
        /// </summary>
        public DataTable ItemTable { get { return DBStockDataSet.Tables[ITEMTABLENAME]; } }
        public DataTable UOMTable { get { return DBStockDataSet.Tables[UOMTABLENAME]; } }
        /// <summary>
        /// Lookup tables read from myFKDataSet by name. They must exist before UpdateDataSet runs.
        /// </summary>
        public DataTable ItemGroupTable { get { return myFKDataSet.Tables[ITEMGROUPTABLENAME]; } }
        public DataTable ItemTypeTable { get { return myFKDataSet.Tables[ITEMTYPETABLENAME]; } }
        public DataTable TaxTypeTable { get { return myFKDataSet.Tables[TAXTYPETABLENAME]; } }

        /// <summary>
        /// Must contain tables named Item and ItemUOM before ImportFromTabDelimitedText reaches its
        /// UOM fill step and UpdateDataSet.
        /// </summary>
        public DataSet DBStockDataSet { get; set; }

        /// <summary>
        /// Lower-cased, trimmed header names from the first line, in column order. The col*Index
        /// fields are positions in this array. rCurrent[TextCols[i]] reads an import column by
        /// header name because DataRow lookup by column name ignores case when the match is
        /// unambiguous.
        /// </summary>
        public string[] TextCols { get; set; }

        /// <summary>
        /// When true, a missing item group is created without asking. The Yes/No/Always prompt sets
        /// it to the user's "always" choice whenever they answer Yes.
        /// </summary>
        public bool AutoCreateItemGroup { get; set; }

        /// <summary>
        /// Same as AutoCreateItemGroup, but for item types.
        /// </summary>
        public bool AutoCreateItemType { get; set; }

        /// <summary>
        /// Font name and size used when Note, FurtherDescription and memo-type UDF cells are
        /// converted to RTF. Set both before importing, because each memo cell builds a Font from
        /// them.
        /// </summary>
        public string RichTextFont { get; set; }

        public int RichTextSize { get; set; }

        /// <summary>
        /// Internal, so instances come from Create, which sets the settings, UDF tables and table
        /// schema that the other members depend on.
        /// </summary>
        internal ImportStock()
        {

        }

        /// <summary>
        /// Factory method. Picks the implementation for the server type, loads the UDF definitions,
        /// builds ImportStockTable and reads the code lengths from the schema.
        /// </summary>
        public static ImportStock Create(DBSetting dbSetting)
        {
            ImportStock retValue = null;
            // Only SQL Server settings produce an instance. Any other server type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
                retValue = new ImportStockSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The UDF tables must be set before CreateStockItemTable, which adds one column per
            // user-defined field.
            retValue.myDBSetting = dbSetting;
            retValue.myItemUDFTable = new UDFTable(ITEMTABLENAME, dbSetting);
            retValue.myItemUOMUDFTable = new UDFTable(UOMTABLENAME, dbSetting);
            retValue.CreateStockItemTable();

            // The MaxLength of the single selected column becomes the limit for auto-created group
            // codes. For example, a 12-character ItemGroup column allows a 12-character new group
            // and rejects a 13-character one.
            DataTable schemaItemGroup = dbSetting.GetSchema("SELECT ItemGroup FROM ItemGroup");
            retValue.myItemGroupCodeSize = schemaItemGroup.Columns[0].MaxLength;

            DataTable schemaItemType = dbSetting.GetSchema("SELECT ItemType FROM ItemType");
            retValue.myItemTypeCodeSize = schemaItemType.Columns[0].MaxLength;

            DataTable schemaItemUOM = dbSetting.GetSchema("SELECT UOM FROM ItemUOM");
            retValue.myItemUOMCodeSize = schemaItemUOM.Columns[0].MaxLength;

            return retValue;
        }

        /// <summary>
        /// Set when UpdateDataSet meets an item code with no Item row. It is never reset, so it
        /// reports whether any new item was seen during this instance's life.
        /// </summary>
        private bool hasNewItem = false;
        public bool HasNewItem { get { return hasNewItem; } }
        /// <summary>
        /// Import entry point. Parses the header and rows, converts the cells, runs the load hooks,
        /// fills missing UOMs, reads length limits, stages every row and flags items with no rate-1
        /// UOM. Returns true when at least one row was kept. An AppException from a bad boolean
        /// value stops the whole import.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // TabDelimittedTextToDataTable gives one DataTable row per line. Row 0 is treated as
            // the header.
            DataTable table = StringHelper.TabDelimittedTextToDataTable(tabText);

            // Cleared before the empty check, so an empty paste never leaves the previous import's
            // rows behind.
            ImportStockTable.Clear();
            if (table.Rows.Count == 0)
                return false;

            // Headers are lower-cased so the checks for "uom" and "udf_", and Array.IndexOf in
            // TextColumnIndex, match regardless of how the user typed them.
            TextCols = new string[table.Columns.Count];
            for (int i = 0; i < table.Columns.Count; i++)
            {
                TextCols[i] = table.Rows[0][i].ToString().Trim().ToLower();
            }

            // Kept for later: without a UOM column, each row's UOM is filled from the item's
            // stored base UOM after loading.
            bool hasUOMCol = false;
            foreach (string col in TextCols)
            {
                if (col == "uom")
                {
                    hasUOMCol = true;
                }
            }

            // A single MemoEdit is reused for every rich-text cell in every row.
            MemoEdit memo = new MemoEdit();

            // Starts at 1 to skip the header. RowNo later stores this index, so the first data
            // line gets RowNo 1.
            for (int i = 1; i < table.Rows.Count; i++)
            {
                // Rows are read only when the first header is ItemCode (in any case). Otherwise
                // nothing is added, and the method returns false after the loading steps.
                if (String.Compare(TextCols[0], "ItemCode", true) == 0)
                {
                    DataRow rCurrent = table.Rows[i];

                    DataRow nRow = ImportStockTable.NewRow();
                    nRow.BeginEdit();

                    // Cell j pairs with header j. Cells whose header is not a column of
                    // ImportStockTable are skipped.
                    for (int j = 0; j < TextCols.Length && j < rCurrent.Table.Columns.Count; j++)
                    {
                        // DataColumnCollection.IndexOf ignores case, so the lower-cased header
                        // "itemcode" finds the ItemCode column. Unknown headers give -1.
                        int iTarget = ImportStockTable.Columns.IndexOf(TextCols[j]);

                        if (iTarget >= 0)
                        {
                            // Any error other than AppException is swallowed, leaving the column
                            // at its default: null, or the default from CreateStockItemTable. For
                            // example, "abc" in a Price cell leaves Price empty instead of
                            // stopping the import.
                            try
                            {
                                // Names map to CostingMethod values without regard to case.
                                // Anything unrecognised, including an empty cell, becomes
                                // WeightedAverage: "fifo" gives FIFO, "Average" gives
                                // WeightedAverage.
                                if (String.Compare(TextCols[j], "CostingMethod", true) == 0)
                                {
                                    if (String.Compare("Fixed Cost", rCurrent[j].ToString().Trim(), true) == 0)
                                        nRow[iTarget] = CostingMethod.FixedCost;
                                    else if (String.Compare("FIFO", rCurrent[j].ToString().Trim(), true) == 0)
                                        nRow[iTarget] = CostingMethod.FIFO;
                                    else if (String.Compare("LIFO", rCurrent[j].ToString().Trim(), true) == 0)
                                        nRow[iTarget] = CostingMethod.LIFO;
                                    else if (String.Compare("Most Recently", rCurrent[j].ToString().Trim(), true) == 0)
                                        nRow[iTarget] = CostingMethod.MostRecently;
                                    else
                                        nRow[iTarget] = CostingMethod.WeightedAverage;
                                }
                                else if (String.Compare(TextCols[j], "Note", true) == 0 || String.Compare(TextCols[j], "FurtherDescription", true) == 0)
                                {
                                    // Converts plain text to RTF. The control is reset, bound to
                                    // the settings and given the configured font, then the cell
                                    // text (trailing spaces removed) is inserted as the selection.
                                    // The control's Rtf is what gets stored.
                                    memo.EditValue = null;
                                    memo.SetDBSetting(myDBSetting);
                                    memo.SelectionFont = new System.Drawing.Font(RichTextFont, RichTextSize);
                                    memo.SelectedText = rCurrent[j].ToString().TrimEnd();
                                    nRow[iTarget] = memo.Rtf;
                                }
                                else if (String.Compare(TextCols[j], "StockControl", true) == 0 ||
                                         String.Compare(TextCols[j], "HasSerialNo", true) == 0 ||
                                         String.Compare(TextCols[j], "HasBatchNo", true) == 0 ||
                                         String.Compare(TextCols[j], "IsCalcBonusPoint", true) == 0 ||
                                         String.Compare(TextCols[j], "IsActive", true) == 0 ||
                                         String.Compare(TextCols[j], "Discontinued", true) == 0 ||
                                         String.Compare(TextCols[j], "HasPromoter", true) == 0 ||
                                         String.Compare(TextCols[j], "AutoUOMConversion", true) == 0)
                                {
                                    // These flag columns accept T, Yes, True, On or Checked, and
                                    // F, No, False, Off or Unchecked, in any case, and store "T"
                                    // or "F". Anything else, including an empty cell, raises an
                                    // AppException naming the value and its zero-based column
                                    // position, and the catch below rethrows it.
                                    if (String.Compare(rCurrent[j].ToString().Trim(), "T", true) == 0 ||
                                        String.Compare(rCurrent[j].ToString().Trim(), "Yes", true) == 0 ||
                                        String.Compare(rCurrent[j].ToString().Trim(), "True", true) == 0 ||
                                        String.Compare(rCurrent[j].ToString().Trim(), "On", true) == 0 ||
                                        String.Compare(rCurrent[j].ToString().Trim(), "Checked", true) == 0)
                                    {
                                        nRow[iTarget] = "T";
                                    }
                                    else if (String.Compare(rCurrent[j].ToString().Trim(), "F", true) == 0 ||
                                             String.Compare(rCurrent[j].ToString().Trim(), "No", true) == 0 ||
                                             String.Compare(rCurrent[j].ToString().Trim(), "False", true) == 0 ||
                                             String.Compare(rCurrent[j].ToString().Trim(), "Off", true) == 0 ||
                                             String.Compare(rCurrent[j].ToString().Trim(), "Unchecked", true) == 0)
                                    {
                                        nRow[iTarget] = "F";
                                    }
                                    else
                                        throw new AppException(Localizer.GetString(ImportExportStringId.ErrorMessage_InvalidBooleanValue, rCurrent[j], j));
                                }
                                else if (TextCols[j].StartsWith("udf_"))
                                {
                                    // UDF columns carry their UDF type in ExtendedProperties,
                                    // added by AddColumn. Memo-type fields get the same RTF
                                    // conversion as Note.
                                    if (nRow.Table.Columns[iTarget].ExtendedProperties["UDFType"].ToString() == UDFType.Memo.ToString())
                                    {
                                        memo.EditValue = null;
                                        memo.SetDBSetting(myDBSetting);
                                        memo.SelectionFont = new System.Drawing.Font(RichTextFont, RichTextSize);
                                        memo.SelectedText = rCurrent[j].ToString().TrimEnd();
                                        nRow[iTarget] = memo.Rtf;
                                    }
                                    else if (TextCols[j].StartsWith("udf_uom_"))
                                    {
                                        // Strips the 8-character "udf_uom_" prefix and matches the
                                        // rest against the lower-cased ItemUOM field names. For
                                        // example, header "udf_uom_colour" matches field "Colour".
                                        string udfName = TextCols[j].Substring(8, TextCols[j].Length - 8);
                                        for (int k = 0; k < myItemUOMUDFTable.Count; k++)
                                        {
                                            Field f = myItemUOMUDFTable[k];
                                            // Boolean UDFs go through ReturnStringBooleanValue,
                                            // which turns unknown text into "T" instead of
                                            // failing. Other types take the text and rely on
                                            // column conversion, with failures swallowed by the
                                            // catch. If no field matches, the cell stays unset.
                                            if (udfName == f.Name.ToLowerInvariant())
                                            {
                                                if (f.Type == UDFType.Boolean)
                                                {
                                                    nRow[iTarget] = ReturnStringBooleanValue(rCurrent[j].ToString().Trim());
                                                    break;
                                                }
                                                else
                                                {
                                                    nRow[iTarget] = rCurrent[j].ToString().TrimEnd();
                                                    break;
                                                }
                                            }
                                        }


                                    }
                                    else
                                    {
                                        // Strips the 4-character "udf_" prefix and matches the
                                        // rest against the Item UDF names in the same way.
                                        string udfName = TextCols[j].Substring(4, TextCols[j].Length - 4);
                                        for (int k = 0; k < myItemUDFTable.Count; k++)
                                        {
                                            Field f = myItemUDFTable[k];
                                            if (udfName == f.Name.ToLowerInvariant())
                                            {
                                                if (f.Type == UDFType.Boolean)
                                                {
                                                    nRow[iTarget] = ReturnStringBooleanValue(rCurrent[j].ToString().Trim());
                                                    break;
                                                }
                                                else
                                                {
                                                    nRow[iTarget] = rCurrent[j].ToString().TrimEnd();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Plain columns take the text with trailing spaces removed.
                                    // Decimal and int columns convert it, or fail into the catch
                                    // and stay empty.
                                    string cell = rCurrent[j].ToString().TrimEnd();

                                    nRow[iTarget] = cell;

                                    // BackOrderControl is then overwritten with "T" or "F". Unlike
                                    // the flag columns above, unrecognised text falls back to "T"
                                    // instead of raising an error.
                                    if (String.Compare(TextCols[j], "BackOrderControl", true) == 0)
                                    {
                                        if (String.Compare(rCurrent[j].ToString().Trim(), "T", true) == 0 ||
                                            String.Compare(rCurrent[j].ToString().Trim(), "Yes", true) == 0 ||
                                            String.Compare(rCurrent[j].ToString().Trim(), "True", true) == 0 ||
                                            String.Compare(rCurrent[j].ToString().Trim(), "On", true) == 0 ||
                                            String.Compare(rCurrent[j].ToString().Trim(), "Checked", true) == 0)
                                        {
                                            nRow[iTarget] = "T";
                                        }
                                        else if (String.Compare(rCurrent[j].ToString().Trim(), "F", true) == 0 ||
                                                 String.Compare(rCurrent[j].ToString().Trim(), "No", true) == 0 ||
                                                 String.Compare(rCurrent[j].ToString().Trim(), "False", true) == 0 ||
                                                 String.Compare(rCurrent[j].ToString().Trim(), "Off", true) == 0 ||
                                                 String.Compare(rCurrent[j].ToString().Trim(), "Unchecked", true) == 0)
                                        {
                                            nRow[iTarget] = "F";
                                        }
                                        else
                                            nRow[iTarget] = "T";
                                    }
                                }
                            }
                            catch (AppException)
                            {
                                // Rethrown so invalid boolean input aborts the import with its
                                // message, while the general catch below hides other conversion
                                // failures.
                                throw;
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Index of the line in the pasted text, with the header as 0, so users can
                    // find a failing line.
                    nRow["RowNo"] = i;

                    nRow.EndEdit();

                    // Lines with an empty item code are dropped without any report.
                    if (nRow["ItemCode"].ToString().Length != 0)
                        ImportStockTable.Rows.Add(nRow);
                }
            }

            // The trimmed codes are joined by StringHelper.ToList2String and passed to
            // LoadStockItemTable. Its base version does nothing and returns -1.
            List<String> itemCodeList = new List<string>();
            foreach (DataRow r in ImportStockTable.Rows)
            {
                itemCodeList.Add(r["ItemCode"].ToString().Trim());
            }
            LoadStockItemTable(StringHelper.ToList2String(itemCodeList.ToArray()));

            // Hook that is empty in the base class. It runs before staging, which reads the group,
            // type and tax tables from myFKDataSet.
            LoadFKTable();

            // Without a UOM column, each row takes the UOM of the item's ItemUOM row whose UOM
            // equals its BaseUOM column. Items with no such row keep an unset UOM.
            if (!hasUOMCol)
            {
                DataTable dtItemUOM = DBStockDataSet.Tables[UOMTABLENAME];
                foreach (DataRow rCurrent in ImportStockTable.Rows)
                {
                    string itemCode = StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString());
                    // The code goes through StringHelper.ToSingleQuoteString before it is placed
                    // inside the quoted filter. UOM = BaseUOM compares two columns of the same
                    // ItemUOM row.
                    DataRow[] searchBaseUOMRows = dtItemUOM.Select(String.Format("ItemCode = '{0}' AND UOM = BaseUOM", itemCode));
                    if (searchBaseUOMRows.Length != 0)
                    {
                        rCurrent["UOM"] = searchBaseUOMRows[0]["UOM"];
                    }
                }
            }

            // Read once per import into the static field. UpdateDataSet's add-UOM branch reads the
            // same license flag directly.
            isMultiUOMEnabled = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable;

            // Lengths come from the database's user-defined types, with the second argument as the
            // fallback. Group and type fall back to the column sizes read in Create.
            myItemCodeDataLength = GetUserDefinedDataTypeLength("d_ItemCode", 30);
            myItemDescriptionDataLength = GetUserDefinedDataTypeLength("d_ItemDescription", 100);
            myItemGroupDataLength = GetUserDefinedDataTypeLength("d_ItemGroup", myItemGroupCodeSize);
            myItemTypeDataLength = GetUserDefinedDataTypeLength("d_ItemType", myItemTypeCodeSize);
            myTaxTypeDataLength = GetUserDefinedDataTypeLength("d_TaxType", 8);
            myPathDataLength = GetUserDefinedDataTypeLength("d_Path", 120);
            myBarCodeDataLength = GetUserDefinedDataTypeLength("d_BarCode", 30);

            // Stages every row. Must run after the two load hooks and the UOM fill above, because
            // UpdateDataSet looks up existing rows and lookup codes.
            InsertIntoDataSet();
            // Marks every import row unchanged so later edits show as Modified, and
            // ValidateDataSet re-checks only those. Rows in DBStockDataSet are not accepted and
            // keep their Added or Modified state.
            ImportStockTable.AcceptChanges();
            // Runs after AcceptChanges, so any rows it flags become Modified again and are
            // re-checked by the next ValidateDataSet.
            CheckUOMRate();

            // True when at least one row survived parsing, even if every row then failed
            // validation.
            if (ImportStockTable.Rows.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Maps the same five true words and five false words as the flag columns. Anything else,
        /// including an empty string, returns "T".
        /// </summary>
        private string ReturnStringBooleanValue(string detail)
        {
            if (String.Compare(detail, "T", true) == 0 ||
                            String.Compare(detail, "Yes", true) == 0 ||
                            String.Compare(detail, "True", true) == 0 ||
                            String.Compare(detail, "On", true) == 0 ||
                            String.Compare(detail, "Checked", true) == 0)
            {
                return "T";
            }
            else if (String.Compare(detail, "F", true) == 0 ||
                     String.Compare(detail, "No", true) == 0 ||
                     String.Compare(detail, "False", true) == 0 ||
                     String.Compare(detail, "Off", true) == 0 ||
                     String.Compare(detail, "Unchecked", true) == 0)
            {
                return "F";
            }
            else
                return "T";
        }

        /// <summary>
        /// Resolves the header positions, then runs UpdateDataSet in first-run mode on each row in
        /// table order.
        /// </summary>
        private void InsertIntoDataSet()
        {
            // Must come first, because UpdateDataSet, AssignItem and AssignUOM read the col*Index
            // fields it sets.
            TextColumnIndex();

            DBRegistry dbReg = DBRegistry.Create(myDBSetting);

            // DataView.FindRows in UpdateDataSet needs a sort key. This sort lets it collect every
            // pasted row for one item code.
            ImportStockTable.DefaultView.Sort = "ItemCode";

            for (int i = 0; i < ImportStockTable.Rows.Count; i++)
            {
                DataRow rCurrent = ImportStockTable.Rows[i];
                UpdateDataSet(rCurrent, dbReg, true);
            }
        }

        /// <summary>
        /// Validates edited rows, then saves if nothing failed, or after confirmation if only some
        /// failed. Saved rows are then removed from ImportStockTable. Returns false whenever
        /// nothing is saved.
        /// </summary>
        public bool SaveDataSet(bool isSetPriceToZero)
        {
            ValidateDataSet();
            // Failed rows decide the path. For example, 2 failures out of 10 rows lead to the
            // confirmation; 10 out of 10 lead to the error message.
            DataRow[] rErrorSuccess = ImportStockTable.Select("Successed = false");
            if (rErrorSuccess.Length == 0)
            {
                SaveData(isSetPriceToZero);
                CleanSuccessedRow();
                return true;
            }
            else
            {
                // Partial failure: the user decides whether to go ahead, and SaveData gets the
                // same flag either way.
                if (rErrorSuccess.Length < ImportStockTable.Rows.Count)
                {
                    if (AppMessage.ShowConfirmMessage(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemImportGetError, OEM.GetCurrentOEM().ProductName)))
                    {
                        SaveData(isSetPriceToZero);
                        CleanSuccessedRow();
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    // Every row failed, so nothing is saved and the user is told to correct the
                    // errors first.
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_CorrectAllError));
                    return false;
                }
            }
        }

        /// <summary>
        /// Hook called with the joined item codes before any row is staged. The base version does
        /// nothing and returns -1, and the caller ignores the return value.
        /// </summary>
        protected virtual int LoadStockItemTable(string itemCodeList)
        {
            return -1;
        }

        /// <summary>
        /// Hook called after LoadStockItemTable and before staging. Empty in the base class.
        /// </summary>
        protected virtual void LoadFKTable()
        {

        }

        /// <summary>
        /// Re-runs UpdateDataSet in non-first-run mode on rows edited since the last AcceptChanges,
        /// then re-checks for rate-1 UOMs. Rows that were not edited keep their earlier result.
        /// </summary>
        public void ValidateDataSet()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);

            // The empty filter and sort with ModifiedCurrent select only edited rows. Unchanged
            // rows are skipped.
            foreach (DataRow rCurrent in ImportStockTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                UpdateDataSet(rCurrent, dbReg, false);
            }
            // Resets the row states so the next call sees only newer edits.
            ImportStockTable.AcceptChanges();
            CheckUOMRate();
        }

        /// <summary>
        /// Hook that writes the staged rows, receiving isSetPriceToZero unchanged. Empty in the
        /// base class.
        /// </summary>
        protected virtual void SaveData(bool isSetPriceToZero)
        {

        }

        /// <summary>
        /// Deletes the rows that succeeded and accepts the deletion so they leave the table,
        /// leaving only the failed rows for the user to correct.
        /// </summary>
        private void CleanSuccessedRow()
        {
            DataRow[] rsSuccess = ImportStockTable.Select("Successed = true");
            foreach (DataRow rSuccess in rsSuccess)
            {
                rSuccess.Delete();
            }
            ImportStockTable.AcceptChanges();
        }

        /// <summary>
        /// Validates one import row and, if it passes, creates or updates its Item and ItemUOM
        /// rows. isFirstRun is true during import and false on revalidation. On the first run,
        /// flags absent from the paste trigger prompts even when a column default filled them.
        /// Errors accumulate in StatusDesc and clear canUpdate. Successed and Status report the
        /// outcome.
        /// </summary>
        private void UpdateDataSet(DataRow rCurrent, DBRegistry dbReg, bool isFirstRun)
        {
            // Rows.Find uses the primary keys: ItemCode for Item, and ItemCode plus UOM for
            // ItemUOM. A null rItem means a new item; a null rUOM means this UOM is not yet
            // recorded for the item.
            DataRow rItem = ItemTable.Rows.Find(rCurrent["ItemCode"]);
            DataRow rUOM = UOMTable.Rows.Find(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] });

            // canUpdate collects the verdict of every check. isNew creates an Item row.
            // isAddUOMByItem adds an ItemUOM row to an item. rateOneUOM names a UOM with rate 1,
            // used to fill empty UOM fields.
            bool canUpdate = true;
            bool isNew = false;
            bool isAddUOMByItem = false;
            DataRow[] rCurrentItems = null;
            bool hasRateOneAllItems = false;
            string rateOneUOM = string.Empty;

            // With multi-UOM on, gathers every pasted row of this item from the sorted view and
            // takes the first with rate 1. For example, rows PCS (1) and BOX (12) give rateOneUOM
            // "PCS".
            if (isMultiUOMEnabled)
            {
                DataRowView[] drFindRows = ImportStockTable.DefaultView.FindRows(rCurrent["ItemCode"]);

                List<DataRow> drTemp = new List<DataRow>();
                foreach (DataRowView drFindRow in drFindRows)
                {
                    drTemp.Add(drFindRow.Row);
                }
                rCurrentItems = drTemp.ToArray();

                foreach (DataRow dr in rCurrentItems)
                {
                    if (Convert.ToDecimal(dr["Rate"]) == decimal.One)
                    {
                        hasRateOneAllItems = true;
                        rateOneUOM = dr["UOM"].ToString();
                        break;
                    }
                }
            }

            // If no pasted row has rate 1, the item's ItemUOM rows are searched, including rows
            // staged earlier in this run. Without multi-UOM both searches are skipped.
            DataRow[] rateOneUOMResult = null;
            if (isMultiUOMEnabled)
            {
                string itemCode = StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString());
                rateOneUOMResult = UOMTable.Select(String.Concat("ItemCode = '", itemCode, "'"));
            }
            if (!hasRateOneAllItems)
            {
                if (rateOneUOMResult != null)
                {
                    foreach (DataRow dr in rateOneUOMResult)
                    {
                        if (Convert.ToDecimal(dr["Rate"]) == decimal.One)
                        {
                            hasRateOneAllItems = true;
                            rateOneUOM = dr["UOM"].ToString();
                            break;
                        }
                    }
                }
            }

            // Messages are rebuilt on every pass, so the old ones are cleared first.
            if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
            {
                rCurrent["StatusDesc"] = System.DBNull.Value;
            }

            // New item: fills missing item settings from remembered answers or dialogs, applies
            // the fixed defaults, forces the rate and checks the group, type and tax codes.
            if (rItem == null) // New Item
            {
                hasNewItem = true;
                isNew = true;
                isAddUOMByItem = true;

                // Makes sure UOM and Rate are set, prompting if needed. Updates hasRateOneAllItems
                // and rateOneUOM when this row's rate is 1.
                CheckUOMRequiredColumn(rCurrent, colUOMIndex, colRateIndex, isFirstRun, ref hasRateOneAllItems, ref rateOneUOM);

                // && binds tighter than ||, so this reads (first run and no StockControl column)
                // or value null. The first half matters because the column defaults to 'F':
                // without it, a paste lacking the column would get "F" silently instead of a
                // prompt.
                if (isFirstRun && colStockControlIndex == -1 || rCurrent["StockControl"] == System.DBNull.Value)
                {
                    if (isFixedStockControl)
                    {
                        rCurrent.BeginEdit();
                        // A char stored in a string column becomes "T" or "F".
                        rCurrent["StockControl"] = (fixedStockControl) ? 'T' : 'F';
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        // If the dialog is cancelled, the row keeps its current value. Choosing
                        // "always" stores the answer for later rows.
                        using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingStockControl, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_UseStockControl), "Stock Control"))
                        {
                            if (!isFixedStockControl)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["StockControl"] = (f.NewValue) ? 'T' : 'F';
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedStockControl = f.IsAlways;
                                        fixedStockControl = f.NewValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // HasSerialNo has no column default. If the user cancels, it stays null and the
                // question returns the next time the row passes through this branch.
                if (isFirstRun && colHasSerialNoIndex == -1 || rCurrent["HasSerialNo"] == System.DBNull.Value)
                {
                    if (isFixedHasSerialNo)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["HasSerialNo"] = (fixedHasSerialNo) ? 'T' : 'F';
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingHasSerialNo, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_HasSerialNo), "Has Serial No"))
                        {
                            if (!isFixedHasSerialNo)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["HasSerialNo"] = (f.NewValue) ? 'T' : 'F';
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedHasSerialNo = f.IsAlways;
                                        fixedHasSerialNo = f.NewValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // Same pattern as StockControl. HasBatchNo also defaults to 'F' in the import
                // table.
                if (isFirstRun && colHasBatchNoIndex == -1 || rCurrent["HasBatchNo"] == System.DBNull.Value)
                {
                    if (isFixedHasBatchNo)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["HasBatchNo"] = (fixedHasBatchNo) ? 'T' : 'F';
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingHasBatchNo, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_HasBatchNo), "Has Batch No"))
                        {
                            if (!isFixedHasBatchNo)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["HasBatchNo"] = (f.NewValue) ? 'T' : 'F';
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedHasBatchNo = f.IsAlways;
                                        fixedHasBatchNo = f.NewValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // Same pattern. IsCalcBonusPoint defaults to 'F'.
                if (isFirstRun && colIsCalcBonusPointIndex == -1 || rCurrent["IsCalcBonusPoint"] == System.DBNull.Value)
                {
                    if (isFixedCalcBonusPoint)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["IsCalcBonusPoint"] = (fixedCalcBonusPoint) ? 'T' : 'F';
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        using (FormAddBoolean f = new FormAddBoolean(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingIsCalcBonusPoint, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_IsCalcBonusPoint), "Calculate Bonus Point"))
                        {
                            if (!isFixedCalcBonusPoint)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["IsCalcBonusPoint"] = (f.NewValue) ? 'T' : 'F';
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedCalcBonusPoint = f.IsAlways;
                                        fixedCalcBonusPoint = f.NewValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // Same pattern with a numeric value. DutyRate defaults to 0, so only the first-run
                // test makes a paste without the column prompt.
                if (isFirstRun && colDutyRateIndex == -1 || rCurrent["DutyRate"] == System.DBNull.Value)
                {
                    if (isFixedDutyRate)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["DutyRate"] = fixedDutyRate;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        using (FormAddDutyRate f = new FormAddDutyRate(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingDutyRate, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), myDBSetting))
                        {
                            if (!isFixedDutyRate)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["DutyRate"] = f.NewValue;
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedDutyRate = f.IsAlways;
                                        fixedDutyRate = Convert.ToDecimal(f.NewValue);
                                    }
                                }
                            }
                        }
                    }
                }

                // CostingMethod has no default. The parser maps every present cell to some method,
                // so a null here usually means the column was absent.
                if (isFirstRun && colCostingMethodIndex == -1 || rCurrent["CostingMethod"] == System.DBNull.Value)
                {
                    if (isFixedCostingMethod)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["CostingMethod"] = fixedCostingMethod;
                        rCurrent.EndEdit();
                    }
                    else
                    {
                        using (FormAddCostingMethod f = new FormAddCostingMethod(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingCostingMethod, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString())))
                        {
                            if (!isFixedCostingMethod)
                            {
                                if (DialogResult.OK == f.ShowDialog())
                                {
                                    rCurrent.BeginEdit();
                                    rCurrent["CostingMethod"] = f.NewValue;
                                    rCurrent.EndEdit();

                                    if (f.IsAlways)
                                    {
                                        isFixedCostingMethod = f.IsAlways;
                                        fixedCostingMethod = f.NewValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // These four take fixed defaults without a prompt: active, not discontinued, no
                // promoter, back-order control on.
                if (isFirstRun && colIsActiveIndex == -1 || rCurrent["IsActive"] == System.DBNull.Value)
                {
                    rCurrent.BeginEdit();
                    rCurrent["IsActive"] = 'T';
                    rCurrent.EndEdit();
                }

                if (isFirstRun && colDiscontinuedIndex == -1 || rCurrent["Discontinued"] == System.DBNull.Value)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Discontinued"] = 'F';
                    rCurrent.EndEdit();
                }

                if (isFirstRun && colHasPromoterIndex == -1 || rCurrent["HasPromoter"] == System.DBNull.Value)
                {
                    rCurrent.BeginEdit();
                    rCurrent["HasPromoter"] = 'F';
                    rCurrent.EndEdit();
                }

                if (isFirstRun && colBackOrderControlIndex == -1 || rCurrent["BackOrderControl"] == System.DBNull.Value)
                {
                    rCurrent.BeginEdit();
                    rCurrent["BackOrderControl"] = 'T';
                    rCurrent.EndEdit();
                }

                // A new item's UOM must have rate 1 unless multi-UOM is on and some UOM of the
                // item has rate 1. Without multi-UOM, a row at rate 12 becomes 1 with a note. With
                // multi-UOM and a PCS row at rate 1, a BOX row at 12 is kept.
                if (Convert.ToDecimal(rCurrent["Rate"]) != decimal.One)
                {
                    if (!isMultiUOMEnabled || !hasRateOneAllItems)
                    {
                        rCurrent.BeginEdit();
                        rCurrent["Rate"] = 1;
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChangeRateToOne) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Group codes are trimmed. An empty group is allowed, and AssignItem stores it as
                // null.
                string newItemGroup = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                if (newItemGroup.Length != 0) // for New Item
                {
                    // An unknown group is created when allowed and no longer than
                    // myItemGroupCodeSize; otherwise the row fails. A code that is too long fails
                    // even when the user agrees to create it.
                    if (!ItemGroupTable.Rows.Contains(newItemGroup))
                    {
                        if (AutoCreateItemGroup)
                        {
                            if (newItemGroup.Length <= myItemGroupCodeSize)
                            {
                                AutoCreate(ITEMGROUPTABLENAME, newItemGroup);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            // Yes creates the group and, if "always" was ticked, turns
                            // AutoCreateItemGroup on for later rows. Any other answer fails the
                            // row.
                            using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemGroupForItemCodeAndUOMNotExist, newItemGroup, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemGroup)))
                            {
                                if (f.ShowDialog() == DialogResult.Yes)
                                {
                                    AutoCreateItemGroup = f.IsAlways;
                                    if (newItemGroup.Length <= myItemGroupCodeSize)
                                    {
                                        AutoCreate(ITEMGROUPTABLENAME, newItemGroup);
                                    }
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                                                
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemGroupNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }

                            }
                        }
                    }
                }

                // Item types follow the same rules as groups, using myItemTypeCodeSize and
                // AutoCreateItemType.
                string newItemType = rCurrent[ITEMTYPETABLENAME].ToString().Trim();
                if (newItemType.Length != 0)
                {
                    if (!ItemTypeTable.Rows.Contains(newItemType))
                    {
                        if (AutoCreateItemType)
                        {
                            if (newItemType.Length <= myItemTypeCodeSize)
                            {
                                AutoCreate(ITEMTYPETABLENAME, newItemType);
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                        else
                        {
                            using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemTypeForItemCodeAndUOMNotExist, newItemType, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemType)))
                            {
                                if (f.ShowDialog() == DialogResult.Yes)
                                {
                                    AutoCreateItemType = f.IsAlways;
                                    if (newItemType.Length <= myItemTypeCodeSize)
                                    {
                                        AutoCreate(ITEMTYPETABLENAME, newItemType);
                                    }
                                    else
                                    {
                                        canUpdate = false;
                                        rCurrent.BeginEdit();
                                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + Environment.NewLine;
                                        rCurrent.EndEdit();
                                    }
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemTypeNotExist) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                        }
                    }
                }

                // Tax codes are never created here; an unknown code fails the row.
                if (rCurrent[TAXTYPETABLENAME].ToString().Length != 0)
                {
                    if (!TaxTypeTable.Rows.Contains(rCurrent[TAXTYPETABLENAME]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Purchase tax codes are checked against the same TaxType table.
                if (rCurrent["PurchaseTaxType"].ToString().Length != 0)
                {
                    if (!TaxTypeTable.Rows.Contains(rCurrent["PurchaseTaxType"]))
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseTaxTypeNotExist) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

            }
            else // Update Item
            {
                // Existing item, found in the Item table, possibly added earlier in this run.
                // Decides between adding a UOM, rejecting a duplicate or a plain update, then
                // re-checks only the lookup codes that changed.
                if (rCurrent["BackOrderControl"] == System.DBNull.Value)
                {
                    rCurrent.BeginEdit();
                    rCurrent["BackOrderControl"] = 'T';
                    rCurrent.EndEdit();
                }

                // Unknown UOM on an existing item, with UOM-level data in the paste: a new ItemUOM
                // row is staged. Without the multi-UOM module, the row fails with the
                // duplicate-item message.
                if (rUOM == null && HasItemUOMColumn())
                {
                    isNew = false;
                    isAddUOMByItem = true;
                    canUpdate = true;


                    this.CheckUOMRequiredColumn(rCurrent, colUOMIndex, colRateIndex, isFirstRun, ref hasRateOneAllItems, ref rateOneUOM);

                    // Reads the license directly instead of through isMultiUOMEnabled; both come
                    // from the same MultiUOM module flag.
                    if (!CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
                    {
                        canUpdate = false;

                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateItemCodeFound) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else if (rItem != null && !Convert.ToBoolean(rCurrent["IsNew"]) && rItem.RowState == DataRowState.Added)
                {
                    // The Item row was added earlier in this run by another row (this row's IsNew
                    // is false), so this is a second row for the same new item. It fails and is
                    // marked IsNewDuplicate. The row that created the item has IsNew true and
                    // skips this case on revalidation.
                    isNew = true;
                    isAddUOMByItem = true;
                    canUpdate = false;

                    rCurrent.BeginEdit();
                    rCurrent["IsNewDuplicate"] = true;
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateItemForItemCode) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else if (rUOM != null && !Convert.ToBoolean(rCurrent["IsNew"]) && rUOM.RowState == DataRowState.Added)
                {
                    // Same case for a UOM row that another row staged earlier in this run.
                    isNew = false;
                    isAddUOMByItem = true;
                    canUpdate = false;

                    rCurrent.BeginEdit();
                    rCurrent["IsNewDuplicate"] = true;
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateUOMForItemCode) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
                else
                {
                    // Plain update of an existing item and its UOM, or of the item alone when rUOM
                    // is null.
                    isNew = false;
                    isAddUOMByItem = false;

                    canUpdate = true;

                    // A changed rate on a UOM that IsUOMHasTransaction reports as used is reverted
                    // with a note: stored 12 and pasted 10 gives 12. The base hook answers true,
                    // so every rate change is reverted unless overridden. rUOM is not null here,
                    // because a Rate column makes HasItemUOMColumn true, so a null rUOM would have
                    // taken the first branch.
                    if (colRateIndex != -1 &&
                        Convert.ToDecimal(rCurrent["Rate"]) != Convert.ToDecimal(rUOM["Rate"]) &&
                        IsUOMHasTransaction(rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()))
                    {
                        rCurrent.BeginEdit();
                        rCurrent["Rate"] = rUOM["Rate"];
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChangeRateToOldRate) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }

                // Auto Add Item Group
                string newItemGroup = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                // Only a group that differs from the stored one (ignoring case), is not empty and
                // is missing from the lookup table goes through the create-or-fail flow used for
                // new items. An unchanged code is not re-checked.
                if (String.Compare(newItemGroup, rItem[ITEMGROUPTABLENAME].ToString(), true) != 0
                    && newItemGroup.Length != 0
                    && !ItemGroupTable.Rows.Contains(newItemGroup))
                {
                    if (AutoCreateItemGroup)
                    {
                        if (newItemGroup.Length <= myItemGroupCodeSize)
                        {
                            AutoCreate(ITEMGROUPTABLENAME, newItemGroup);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemGroupForItemCodeAndUOMNotExist, newItemGroup, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemGroup)))
                        {
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                AutoCreateItemGroup = f.IsAlways;
                                if (newItemGroup.Length <= myItemGroupCodeSize)
                                {
                                    AutoCreate(ITEMGROUPTABLENAME, newItemGroup);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemGroup) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }



                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemGroupNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                // Auto Add Item Type
                string newItemType = rCurrent[ITEMTYPETABLENAME].ToString().Trim();
                // Same rules for the item type: only a changed, non-empty, unknown type is offered
                // for creation.
                if (String.Compare(newItemType, rItem[ITEMTYPETABLENAME].ToString(), true) != 0
                    && newItemType.Length != 0
                    && !ItemTypeTable.Rows.Contains(newItemType))
                {
                    if (AutoCreateItemType)
                    {
                        if (newItemType.Length <= myItemTypeCodeSize)
                        {
                            AutoCreate(ITEMTYPETABLENAME, newItemType);
                        }
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways f = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_ItemTypeForItemCodeAndUOMNotExist, rCurrent[ITEMTYPETABLENAME].ToString(), rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateItemType)))
                        {
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                AutoCreateItemType = f.IsAlways;
                                if (newItemType.Length <= myItemTypeCodeSize)
                                {
                                    AutoCreate(ITEMTYPETABLENAME, newItemType);
                                }
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateItemType) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemTypeNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }

                string newItemTaxType = rCurrent[TAXTYPETABLENAME].ToString().Trim();
                // A changed tax code must exist in TaxType. An unchanged or empty code is not
                // re-checked, and there is no auto-create.
                if (String.Compare(newItemTaxType, rItem[TAXTYPETABLENAME].ToString(), true) != 0
                    && rCurrent[TAXTYPETABLENAME].ToString().Length != 0
                    && !TaxTypeTable.Rows.Contains(rCurrent[TAXTYPETABLENAME]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_TaxTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }

                string purchaseTaxType = rCurrent["PurchaseTaxType"].ToString().Trim();
                // Same rule for the purchase tax code.
                if (String.Compare(purchaseTaxType, rItem["PurchaseTaxType"].ToString(), true) != 0
                    && rCurrent["PurchaseTaxType"].ToString().Length != 0
                    && !TaxTypeTable.Rows.Contains(rCurrent["PurchaseTaxType"]))
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_PurchaseTaxTypeNotExist) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Column 0 is ItemCode, the first column CreateStockItemTable adds.
            if (rCurrent[0].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMustAtLeast1Char) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Reads the UOM column through its header name. Checked only when the paste had a UOM
            // column.
            if (colUOMIndex != -1 && rCurrent[TextCols[colUOMIndex]].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UOMMustAtLeast1Char) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Zero or negative rates, such as 0 or -1, fail the row. Checked only when a Rate
            // column was pasted.
            if (colRateIndex != -1 && Convert.ToDecimal(rCurrent["Rate"]) <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RateMustLargerThanZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Each of the four item-level UOM fields must name a UOM of this item. Empty fields on
            // new items are filled with rateOneUOM. Without multi-UOM, mismatches are overwritten
            // with the row's UOM.
            ValidateFKItemUOM("BaseUOM", rCurrent, rCurrentItems, ref canUpdate, colBaseUOMIndex, isNew, rateOneUOM);
            ValidateFKItemUOM("SalesUOM", rCurrent, rCurrentItems, ref canUpdate, colSalesUOMIndex, isNew, rateOneUOM);
            ValidateFKItemUOM("PurchaseUOM", rCurrent, rCurrentItems, ref canUpdate, colPurchaseUOMIndex, isNew, rateOneUOM);
            ValidateFKItemUOM("ReportUOM", rCurrent, rCurrentItems, ref canUpdate, colReportUOMIndex, isNew, rateOneUOM);
            // With multi-UOM on, the base UOM's rate must be 1.
            ValidateBaseUomIsRateOne(rCurrent, rCurrentItems, ref canUpdate);

            // Per-column limits. Index 0 is valid for ItemCode because rows are parsed only when
            // the first header is ItemCode. LeadTime (40) and Shelf (20) use fixed limits.
            CheckStringLength(0, rCurrent, myItemCodeDataLength, ref canUpdate);// Item Code
            CheckStringLength(colDescriptionIndex, rCurrent, myItemDescriptionDataLength, ref canUpdate);// Description
            CheckStringLength(colDesc2Index, rCurrent, myItemDescriptionDataLength, ref canUpdate);// Desc2
            CheckStringLength(colItemGroupIndex, rCurrent, myItemGroupDataLength, ref canUpdate);// ItemGroup
            CheckStringLength(colItemTypeIndex, rCurrent, myItemTypeDataLength, ref canUpdate);// ItemType
            CheckStringLength(colLeadTimeIndex, rCurrent, 40, ref canUpdate);// LeadTime
            CheckStringLength(colTaxTypeIndex, rCurrent, myTaxTypeDataLength, ref canUpdate);// TaxType
            CheckStringLength(colPurchaseTaxTypeIndex, rCurrent, myTaxTypeDataLength, ref canUpdate);// PurchaseTaxType
            CheckStringLength(colImageFileNameIndex, rCurrent, myPathDataLength, ref canUpdate);// ImageFileName
            CheckStringLength(colBaseUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// BaseUOM
            CheckStringLength(colSalesUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// SalesUOM
            CheckStringLength(colReportUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// ReportUOM
            CheckStringLength(colPurchaseUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// PurchaseUOM
            CheckStringLength(colUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// UOM
            CheckStringLength(colShelfIndex, rCurrent, 20, ref canUpdate);// Shelf
            CheckStringLength(colWeightUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// WeightUOM
            CheckStringLength(colVolumeUOMIndex, rCurrent, myItemUOMCodeSize, ref canUpdate);// VolumeUOM
            CheckStringLength(colBarCodeIndex, rCurrent, myBarCodeDataLength, ref canUpdate);// BarCode

            // String UDFs must fit their declared size, and required fields of any type must not
            // be null. A string UDF that is too long gets only the length message.
            for (int j = 0; j < myItemUDFTable.Count; j++)
            {
                Field field = myItemUDFTable[j];
                if (field.Type == UDFType.String)
                {
                    if (rCurrent["UDF_" + field.Name].ToString().Length > field.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDFExceedLengthLimit, field.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (field.Properties.Required && rCurrent["UDF_" + field.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, field.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else if (field.Properties.Required && rCurrent["UDF_" + field.Name] == System.DBNull.Value)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDFMissing, field.Name) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // The same checks for ItemUOM UDFs, read from the UDF_UOM_ columns.
            for(int i =0;i<this.myItemUOMUDFTable.Count;i++)
            {
                Field field = myItemUOMUDFTable[i];
                if (field.Type == UDFType.String)
                {
                    if (rCurrent["UDF_UOM_" + field.Name].ToString().Length > field.TextProperties.Size)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UDF_UOM_ExceedLengthLimit, field.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                    else if (field.Properties.Required && rCurrent["UDF_UOM_" + field.Name] == System.DBNull.Value)
                    {
                        canUpdate = false;
                        rCurrent.BeginEdit();
                        rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_UOM_Missing, field.Name) + Environment.NewLine;
                        rCurrent.EndEdit();
                    }
                }
                else if (field.Properties.Required && rCurrent["UDF_UOM_" + field.Name] == System.DBNull.Value)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_RequiredUDF_UOM_Missing, field.Name) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }

            // Staging happens only when every check passed. Otherwise the row is marked failed and
            // no Item or ItemUOM row is touched.
            if (canUpdate)
            {
                if (isNew)
                {
                    // A new item gets one Item row and one ItemUOM row for this row's UOM.
                    // AssignItem draws its DocKey from the registry.
                    DataRow rNewItem = ItemTable.NewRow();
                    AssignItem(rNewItem, rCurrent, true, dbReg);
                    ItemTable.Rows.Add(rNewItem);

                    DataRow rNew = UOMTable.NewRow();
                    AssignUOM(rNew, rCurrent, true, dbReg);
                    UOMTable.Rows.Add(rNew);

                    // IsNew true marks this row as the creator. On revalidation this routes it
                    // past the duplicate checks into the update path.
                    rCurrent.BeginEdit();
                    rCurrent["HadSuccess"] = true;
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent["IsNew"] = true;
                    rCurrent.EndEdit();
                }
                else
                {
                    // Existing item: the Item row is updated, then a new ItemUOM row is added or
                    // the found one is updated. AssignUOM ignores a null rUOM.
                    AssignItem(rItem, rCurrent, false, dbReg);
                    if (isAddUOMByItem)
                    {
                        DataRow rNew = UOMTable.NewRow();
                        AssignUOM(rNew, rCurrent, true, dbReg);
                        UOMTable.Rows.Add(rNew);
                    }
                    else
                    {
                        AssignUOM(rUOM, rCurrent, false, dbReg);
                    }

                    rCurrent.BeginEdit();
                    rCurrent["HadSuccess"] = true;
                    rCurrent["Successed"] = true;
                    // Rows that created the item, or are marked IsNewDuplicate, report New; all
                    // others report Update.
                    if (!Convert.ToBoolean(rCurrent["IsNew"]) && !Convert.ToBoolean(rCurrent["IsNewDuplicate"]))
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    else
                        rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    // A row that added a UOM becomes IsNew, so on revalidation its own staged UOM
                    // row is not taken for a duplicate.
                    if (isAddUOMByItem)
                        rCurrent["IsNew"] = true;
                    rCurrent.EndEdit();
                }
            }
            else
            {
                // SaveDataSet counts rows with Successed false as failures.
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// With multi-UOM on, checks that the pasted row carrying the base UOM has rate 1. For
        /// example, BaseUOM BOX with a BOX row at rate 12 fails. Only pasted rows of the same item
        /// are compared, and only the first match. Returns canUpdate, which is also passed back by
        /// ref.
        /// </summary>
        private static bool ValidateBaseUomIsRateOne(DataRow rCurrent, DataRow[] rCurrentItems, ref bool canUpdate)
        {
            if (!isMultiUOMEnabled)
                return canUpdate;

            // Runs for rows that created items or that set a BaseUOM. A BaseUOM that no pasted row
            // carries passes here and is left to ValidateFKItemUOM.
            if (Convert.ToBoolean(rCurrent["IsNew"]) || rCurrent["BaseUOM"].ToString().Length != 0)
            {
                foreach (DataRow row in rCurrentItems)
                {
                    if (String.Compare(rCurrent["BaseUOM"].ToString().Trim(), row["UOM"].ToString().Trim(), true) == 0)
                    {
                        if (Convert.ToDecimal(row["Rate"]) != decimal.One)
                        {
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_BaseUOMIsNotRateOne, rCurrent["BaseUOM"]) + Environment.NewLine;
                            rCurrent.EndEdit();
                            canUpdate = false;
                        }
                        // The first row whose UOM matches ends the search, whatever its rate.
                        break;
                    }
                }
            }

            return canUpdate;
        }

        /// <summary>
        /// Walks UOMTable.DefaultView, grouping consecutive rows by item code. When a group has no
        /// rate-1 UOM, every import row of that item fails and is locked. This relies on rows of
        /// one item being adjacent in the view. Example: A/PCS 1, A/BOX 12, B/BOX 12 flags only
        /// item B, at the last row. An empty UOMTable flags nothing.
        /// </summary>
        private void CheckUOMRate()
        {
            string currentItemCode = string.Empty;
            bool hasRateOne = false;

            for (int i = 0; i < UOMTable.DefaultView.Count; i++)
            {
                if (currentItemCode != UOMTable.DefaultView[i]["ItemCode"].ToString())
                {
                    // i != 0 skips the start, where currentItemCode is still empty and no group
                    // has been seen.
                    if (i != 0 && !hasRateOne)
                    {
                        foreach (DataRow rError in ImportStockTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(currentItemCode) + "'"))
                        {
                            rError.BeginEdit();
                            rError["Successed"] = false;
                            // Only set here; nothing in this class reads it.
                            rError["NotAllowEditItemCodeUOM"] = true;
                            rError["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                            rError["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_NoUOMRate) + Environment.NewLine;
                            rError.EndEdit();
                        }
                    }

                    currentItemCode = UOMTable.DefaultView[i]["ItemCode"].ToString();
                    hasRateOne = false;
                }

                if (Convert.ToDecimal(UOMTable.DefaultView[i]["Rate"]) == decimal.One)
                    hasRateOne = true;

                // The last group has no following change of item, so it is checked at the final
                // row.
                if (i == UOMTable.DefaultView.Count - 1 && !hasRateOne)
                {
                    foreach (DataRow rError in ImportStockTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(currentItemCode) + "'"))
                    {
                        rError.BeginEdit();
                        rError["Successed"] = false;
                        rError["NotAllowEditItemCodeUOM"] = true;
                        rError["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                        rError["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_NoUOMRate) + Environment.NewLine;
                        rError.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// True when the paste has any ItemUOM-level column. Decides whether an unknown UOM on an
        /// existing item means adding a UOM. Price2, ReOQty and RedeemBonusPoint are not among the
        /// columns tested.
        /// </summary>
        private bool HasItemUOMColumn()
        {
            if (colUOMIndex != -1 ||
                colRateIndex != -1 ||
                colShelfIndex != -1 ||
                colPriceIndex != -1 ||
                colCostIndex != -1 ||
                colMostRecentlyCostIndex != -1 ||
                ColMinSalePriceIndex != -1 ||
                colMaxSalePriceIndex != -1 ||
                colMinPurchasePriceIndex != -1 ||
                colMaxPurchasePriceIndex != -1 ||
                colMinQtyIndex != -1 ||
                colMaxQtyIndex != -1 ||
                colNormalLevelIndex != -1 ||
                colReOLevelIndex != -1 ||
                colFOCLevelIndex != -1 ||
                colFOCQtyIndex != -1 ||
                colBonusPointIndex != -1 ||
                colBonusPointQtyIndex != -1 ||
                colWeightIndex != -1 ||
                colWeightUOMIndex != -1 ||
                colVolumeIndex != -1 ||
                colVolumeUOMIndex != -1 ||
                colBarCodeIndex != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Looks up a SQL Server user-defined type by name in systypes (xusertype above 256) and
        /// returns its prec value as the length. When the query gives null, the default stands:
        /// with no d_ItemCode type, the limit is 30.
        /// </summary>
        private int GetUserDefinedDataTypeLength(string dataTypeName, int defaultLength)
        {
            object scalar = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?",
                dataTypeName);

            if (scalar != null)
            {
                defaultLength = Convert.ToInt32(scalar);
            }

            return defaultLength;
        }

        /// <summary>
        /// Skips absent columns. Otherwise the row fails when the cell text is longer than the
        /// limit, for example a 31-character code against a limit of 30. The message names the
        /// header.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1)
                return;

            if (rCurrent[TextCols[textColIndex]].ToString().Length > length)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, TextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Copies UOM-level values into an ItemUOM row. New rows get the key, rate, zero balance
        /// and an empty BaseUOM. Existing rows get UOM and rate only as the paste allows. Other
        /// fields are copied only when their header was pasted, so absent columns keep their stored
        /// values.
        /// </summary>
        private void AssignUOM(DataRow rUOM, DataRow rCurrent, bool isNew, DBRegistry dbReg)
        {
            // rUOM is null for an existing item updated without a matching UOM row, so there is
            // nothing to write.
            if (rUOM == null)
                return;

            rUOM.BeginEdit();
            // A new UOM row takes its key and rate from the import row and starts with a zero
            // balance.
            if (isNew)
            {
                rUOM["ItemCode"] = rCurrent["ItemCode"];
                rUOM["UOM"] = rCurrent["UOM"];
                rUOM["Rate"] = rCurrent["Rate"];
                rUOM["BalQty"] = 0;
                rUOM["BaseUOM"] = "";
            }
            else
            {
                // A UOM row this run created earlier: only a non-null rate is copied again.
                if (Convert.ToBoolean(rCurrent["IsNew"]))//if add new uom by isnew
                {
                    if (rCurrent["Rate"] != System.DBNull.Value || rCurrent["Rate"].ToString().Length != 0)
                        rUOM["Rate"] = rCurrent["Rate"];
                }
                else //if udpateitem
                {
                    // Ordinary update: UOM and Rate are copied only if their columns were pasted.
                    if (colUOMIndex != -1)
                        rUOM["UOM"] = rCurrent["UOM"];

                    if (colRateIndex != -1)
                        rUOM["Rate"] = rCurrent["Rate"];
                }
            }

            // Values are read by header name from TextCols, so the index checks and the reads use
            // the same lower-cased names.
            if (colShelfIndex != -1)
                rUOM["Shelf"] = rCurrent[TextCols[colShelfIndex]];
            if (colPriceIndex != -1)
                rUOM["Price"] = rCurrent[TextCols[colPriceIndex]];
            if (colPrice2Index != -1)
                rUOM["Price2"] = rCurrent[TextCols[colPrice2Index]];
            if (colCostIndex != -1)
                rUOM["Cost"] = rCurrent[TextCols[colCostIndex]];
            if (colMostRecentlyCostIndex != -1)
                rUOM["MostRecentlyCost"] = rCurrent[TextCols[colMostRecentlyCostIndex]];
            if (colMinSalePriceIndex != -1)
                rUOM["MinSalePrice"] = rCurrent[TextCols[colMinSalePriceIndex]];
            if (colMaxSalePriceIndex != -1)
                rUOM["MaxSalePrice"] = rCurrent[TextCols[colMaxSalePriceIndex]];
            if (colMinPurchasePriceIndex != -1)
                rUOM["MinPurchasePrice"] = rCurrent[TextCols[colMinPurchasePriceIndex]];
            if (colMaxPurchasePriceIndex != -1)
                rUOM["MaxPurchasePrice"] = rCurrent[TextCols[colMaxPurchasePriceIndex]];
            if (colMinQtyIndex != -1)
                rUOM["MinQty"] = rCurrent[TextCols[colMinQtyIndex]];
            if (colMaxQtyIndex != -1)
                rUOM["MaxQty"] = rCurrent[TextCols[colMaxQtyIndex]];
            if (colNormalLevelIndex != -1)
                rUOM["NormalLevel"] = rCurrent[TextCols[colNormalLevelIndex]];
            if (colReOLevelIndex != -1)
                rUOM["ReOLevel"] = rCurrent[TextCols[colReOLevelIndex]];
            if (colReOQtyIndex != -1)
                rUOM["ReOQty"] = rCurrent[TextCols[colReOQtyIndex]];
            if (colFOCLevelIndex != -1)
                rUOM["FOCLevel"] = rCurrent[TextCols[colFOCLevelIndex]];
            if (colFOCQtyIndex != -1)
                rUOM["FOCQty"] = rCurrent[TextCols[colFOCQtyIndex]];
            if (colBonusPointQtyIndex != -1)
                rUOM["BonusPointQty"] = rCurrent[TextCols[colBonusPointQtyIndex]];
            if (colBonusPointIndex != -1)
                rUOM["BonusPoint"] = rCurrent[TextCols[colBonusPointIndex]];
            if (colWeightIndex != -1)
                rUOM["Weight"] = rCurrent[TextCols[colWeightIndex]];
            if (colWeightUOMIndex != -1)
                rUOM["WeightUOM"] = rCurrent[TextCols[colWeightUOMIndex]];
            if (colVolumeIndex != -1)
                rUOM["Volume"] = rCurrent[TextCols[colVolumeIndex]];
            if (colVolumeUOMIndex != -1)
                rUOM["VolumeUOM"] = rCurrent[TextCols[colVolumeUOMIndex]];
            if (colBarCodeIndex != -1)
                rUOM["BarCode"] = rCurrent[TextCols[colBarCodeIndex]];
            if (colRedeemBonusPointIndex != -1)
                rUOM["RedeemBonusPoint"] = rCurrent[TextCols[colRedeemBonusPointIndex]];

            // LastUpdate goes up by one on every staged change, including new rows.
            rUOM["LastUpdate"] = Convert.ToInt32(rUOM["LastUpdate"]) + 1;

            // UOM UDFs sit in UDF_UOM_ columns in the import table but in UDF_ columns in ItemUOM.
            // Null values never overwrite stored ones.
            for (int j = 0; j < myItemUOMUDFTable.Count; j++)
            {
                if (rCurrent["UDF_UOM_" + myItemUOMUDFTable[j].Name] != System.DBNull.Value)
                {
                    rUOM["UDF_" + myItemUOMUDFTable[j].Name] = rCurrent["UDF_UOM_" + myItemUOMUDFTable[j].Name];
                }
            }

            rUOM.EndEdit();
        }

        /// <summary>
        /// Copies item-level values into an Item row. New rows take every flag, already filled by
        /// UpdateDataSet. Rows this run created (IsNew) take only non-null values. Ordinary updates
        /// take only the pasted columns. The shared text fields, UDFs and audit columns follow for
        /// all three.
        /// </summary>
        private void AssignItem(DataRow rItem, DataRow rCurrent, bool isNew, DBRegistry dbReg)
        {
            rItem.BeginEdit();
            if (isNew)
            {
                rItem["ItemCode"] = rCurrent["ItemCode"];
                // A fresh DocKey is drawn from the registry for each new item.
                rItem["DocKey"] = dbReg.IncOne(new GlobalUniqueKey());

                // An empty group is stored as null.
                if (rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                    rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                else
                    rItem[ITEMGROUPTABLENAME] = System.DBNull.Value;

                rItem["StockControl"] = rCurrent["StockControl"];
                rItem["HasSerialNo"] = rCurrent["HasSerialNo"];
                rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                rItem["CostingMethod"] = rCurrent["CostingMethod"];
                rItem["BaseUOM"] = rCurrent["BaseUOM"];
                rItem["SalesUOM"] = rCurrent["SalesUOM"];
                rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                rItem["ReportUOM"] = rCurrent["ReportUOM"];
                rItem["IsActive"] = rCurrent["IsActive"];
                rItem["Discontinued"] = rCurrent["Discontinued"];
                rItem["DutyRate"] = rCurrent["DutyRate"];
                rItem["HasPromoter"] = rCurrent["HasPromoter"];
                rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
            }
            else
            {
                // The row that created or extended this item in this run: non-null values win and
                // the rest keep what is already staged.
                if (Convert.ToBoolean(rCurrent["IsNew"]))
                {
                    if (rCurrent[ITEMGROUPTABLENAME] != System.DBNull.Value && rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                        rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                    else
                        rItem[ITEMGROUPTABLENAME] = System.DBNull.Value;

                    if (rCurrent["StockControl"] != System.DBNull.Value)
                        rItem["StockControl"] = rCurrent["StockControl"];
                    if (rCurrent["HasSerialNo"] != System.DBNull.Value)
                        rItem["HasSerialNo"] = rCurrent["HasSerialNo"];
                    if (rCurrent["HasBatchNo"] != System.DBNull.Value)
                        rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                    if (rCurrent["IsCalcBonusPoint"] != System.DBNull.Value)
                        rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                    if (rCurrent["CostingMethod"] != System.DBNull.Value)
                        rItem["CostingMethod"] = rCurrent["CostingMethod"];
                    if (rCurrent["BaseUOM"] != System.DBNull.Value)
                        rItem["BaseUOM"] = rCurrent["BaseUOM"];
                    if (rCurrent["SalesUOM"] != System.DBNull.Value)
                        rItem["SalesUOM"] = rCurrent["SalesUOM"];
                    if (rCurrent["PurchaseUOM"] != System.DBNull.Value)
                        rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                    if (rCurrent["ReportUOM"] != System.DBNull.Value)
                        rItem["ReportUOM"] = rCurrent["ReportUOM"];
                    if (rCurrent["IsActive"] != System.DBNull.Value)
                        rItem["IsActive"] = rCurrent["IsActive"];
                    if (rCurrent["Discontinued"] != System.DBNull.Value)
                        rItem["Discontinued"] = rCurrent["Discontinued"];
                    if (rCurrent["DutyRate"] != System.DBNull.Value)
                        rItem["DutyRate"] = rCurrent["DutyRate"];
                    if (rCurrent["HasPromoter"] != System.DBNull.Value)
                        rItem["HasPromoter"] = rCurrent["HasPromoter"];
                    // BackOrderControl falls back to 'T' when the import row has none.
                    if (rCurrent["BackOrderControl"] != System.DBNull.Value)
                        rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
                    else
                        rItem["BackOrderControl"] = 'T';
                }
                else
                {
                    // Existing item update: each field changes only when its column was pasted, so
                    // a partial paste leaves the other fields alone.
                    if (colItemGroupIndex != -1)
                    {
                        if (rCurrent[ITEMGROUPTABLENAME].ToString().Trim().Length != 0)
                            rItem[ITEMGROUPTABLENAME] = rCurrent[ITEMGROUPTABLENAME].ToString().Trim();
                        else
                            rItem[ITEMGROUPTABLENAME] = System.DBNull.Value;
                    }
                    if (colStockControlIndex != -1)
                        rItem["StockControl"] = rCurrent["StockControl"];
                    // A null HasSerialNo becomes 'F'.
                    if (colHasSerialNoIndex != -1)
                        rItem["HasSerialNo"] = (rCurrent["HasSerialNo"] != System.DBNull.Value) ? rCurrent["HasSerialNo"] : 'F';
                    if (colHasBatchNoIndex != -1)
                        rItem["HasBatchNo"] = rCurrent["HasBatchNo"];
                    if (colIsCalcBonusPointIndex != -1)
                        rItem["IsCalcBonusPoint"] = rCurrent["IsCalcBonusPoint"];
                    // CostingMethod is written only when the number differs from the stored one.
                    if (colCostingMethodIndex != -1 && Convert.ToInt32(rItem["CostingMethod"]) != Convert.ToInt32(rCurrent["CostingMethod"]))
                        rItem["CostingMethod"] = rCurrent["CostingMethod"];
                    if (colBaseUOMIndex != -1)
                        rItem["BaseUOM"] = rCurrent["BaseUOM"];
                    if (colSalesUOMIndex != -1)
                        rItem["SalesUOM"] = rCurrent["SalesUOM"];
                    if (colPurchaseUOMIndex != -1)
                        rItem["PurchaseUOM"] = rCurrent["PurchaseUOM"];
                    if (colReportUOMIndex != -1)
                        rItem["ReportUOM"] = rCurrent["ReportUOM"];
                    if (colIsActiveIndex != -1)
                        rItem["IsActive"] = rCurrent["IsActive"];
                    if (colDiscontinuedIndex != -1)
                        rItem["Discontinued"] = rCurrent["Discontinued"];
                    // DutyRate is read through its header name, unlike its neighbours.
                    if (colDutyRateIndex != -1)
                        rItem["DutyRate"] = rCurrent[TextCols[colDutyRateIndex]];
                    if (colHasPromoterIndex != -1)
                        rItem["HasPromoter"] = rCurrent["HasPromoter"];
                    if (colBackOrderControlIndex != -1)
                    {
                        if (rCurrent["BackOrderControl"].ToString().Trim().Length != 0)
                            rItem["BackOrderControl"] = rCurrent["BackOrderControl"];
                        else
                            rItem["BackOrderControl"] = 'T';
                    }
                }
            }

            // Applied to new and updated rows alike, each only when its column was pasted.
            if (colDescriptionIndex != -1)
                rItem["Description"] = rCurrent[TextCols[colDescriptionIndex]];
            if (colDesc2Index != -1)
                rItem["Desc2"] = rCurrent[TextCols[colDesc2Index]];
            if (colFurtherDescriptionIndex != -1)
                rItem["FurtherDescription"] = rCurrent[TextCols[colFurtherDescriptionIndex]];
            if (colNoteIndex != -1)
                rItem["Note"] = rCurrent[TextCols[colNoteIndex]];
            // An empty item type clears the stored one to null.
            if (colItemTypeIndex != -1)
            {
                string itemType = rCurrent[TextCols[colItemTypeIndex]].ToString().Trim();
                if (itemType.Length > 0)
                    rItem[ITEMTYPETABLENAME] = itemType;
                else
                    rItem[ITEMTYPETABLENAME] = System.DBNull.Value;
            }
            if (colAssemblyCostIndex != -1)
                rItem["AssemblyCost"] = rCurrent[TextCols[colAssemblyCostIndex]];
            if (colLeadTimeIndex != -1)
                rItem["LeadTime"] = rCurrent[TextCols[colLeadTimeIndex]];
            // An empty tax cell leaves the stored tax code unchanged instead of clearing it.
            // Purchase tax below works the same way.
            if (colTaxTypeIndex != -1 && rCurrent[TextCols[colTaxTypeIndex]].ToString().Trim().Length != 0)
                rItem[TAXTYPETABLENAME] = rCurrent[TextCols[colTaxTypeIndex]].ToString().Trim();
            if (colImageFileNameIndex != -1)
                rItem["ImageFileName"] = rCurrent[TextCols[colImageFileNameIndex]];
            if (colAutoUOMConversionIndex != -1)
                rItem["AutoUOMConversion"] = rCurrent[TextCols[colAutoUOMConversionIndex]];
            if (colPurchaseTaxTypeIndex != -1 && rCurrent[TextCols[colPurchaseTaxTypeIndex]].ToString().Trim().Length != 0)
            {
                rItem["PurchaseTaxType"] = rCurrent[TextCols[colPurchaseTaxTypeIndex]].ToString().Trim();
            }

            // Null UDF cells never overwrite stored values.
            for (int j = 0; j < myItemUDFTable.Count; j++)
            {
                if (rCurrent["UDF_" + myItemUDFTable[j].Name] != System.DBNull.Value)
                {
                    rItem["UDF_" + myItemUDFTable[j].Name] = rCurrent["UDF_" + myItemUDFTable[j].Name];
                }
            }

            // Modified time and user are set on every write; created time and user only for new
            // rows.
            rItem["LastModified"] = DateTime.Now;
            rItem["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            if (isNew)
            {
                rItem["CreatedTimeStamp"] = DateTime.Now;
                rItem["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            }
            // LastUpdate is increased by one, as in AssignUOM.
            rItem["LastUpdate"] = Convert.ToInt32(rItem["LastUpdate"]) + 1;
            // Makes sure HasPromoter and DutyRate are not left null in the staged row.
            if (rItem.Table.Columns.Contains("HasPromoter") && rItem["HasPromoter"] == System.DBNull.Value)
                rItem["HasPromoter"] = Convert.BooleanToText(false);
            if (rItem["DutyRate"] == System.DBNull.Value)
                rItem["DutyRate"] = 0;

            rItem.EndEdit();
        }

        /// <summary>
        /// Header positions set by TextColumnIndex, -1 when the header is absent. Every optional
        /// copy and check is gated on them.
        /// </summary>
        private int colDescriptionIndex;
        private int colDesc2Index;
        private int colFurtherDescriptionIndex;
        private int colItemGroupIndex;
        private int colItemTypeIndex;
        private int colAssemblyCostIndex;
        private int colLeadTimeIndex;
        private int colStockControlIndex;
        private int colHasSerialNoIndex;
        private int colHasBatchNoIndex;
        private int colIsCalcBonusPointIndex;
        private int colDutyRateIndex;
        private int colTaxTypeIndex;
        private int colNoteIndex;
        private int colImageFileNameIndex;
        private int colCostingMethodIndex;
        private int colBaseUOMIndex;
        private int colSalesUOMIndex;
        private int colPurchaseUOMIndex;
        private int colReportUOMIndex;
        private int colIsActiveIndex;
        private int colDiscontinuedIndex;
        private int colHasPromoterIndex;
        private int colAutoUOMConversionIndex;
        private int colPurchaseTaxTypeIndex;
        private int colUOMIndex;
        private int colRateIndex;
        private int colShelfIndex;
        private int colPriceIndex;
        private int colPrice2Index;
        private int colCostIndex;
        private int colMostRecentlyCostIndex;
        private int colMinSalePriceIndex;
        private int colMaxSalePriceIndex;
        private int colMinPurchasePriceIndex;
        private int colMaxPurchasePriceIndex;
        private int colMinQtyIndex;
        private int colMaxQtyIndex;
        private int colNormalLevelIndex;
        private int colReOLevelIndex;
        private int colReOQtyIndex;
        private int colFOCLevelIndex;
        private int colFOCQtyIndex;
        private int colBonusPointQtyIndex;
        private int colBonusPointIndex;
        private int colWeightIndex;
        private int colWeightUOMIndex;
        private int colVolumeIndex;
        private int colVolumeUOMIndex;
        private int colBarCodeIndex;
        private int colRedeemBonusPointIndex;
        private int colBackOrderControlIndex;

        /// <summary>
        /// Finds each known field's position in the lower-cased header array. InsertIntoDataSet
        /// calls it before staging any row, and ValidateDataSet reuses the results until the next
        /// import.
        /// </summary>
        private void TextColumnIndex()
        {
            colDescriptionIndex = Array.IndexOf(TextCols, "Description".ToLower());
            colDesc2Index = Array.IndexOf(TextCols, "Desc2".ToLower());
            colFurtherDescriptionIndex = Array.IndexOf(TextCols, "FurtherDescription".ToLower());
            colItemGroupIndex = Array.IndexOf(TextCols, ITEMGROUPTABLENAME.ToLower());
            colItemTypeIndex = Array.IndexOf(TextCols, ITEMTYPETABLENAME.ToLower());
            colAssemblyCostIndex = Array.IndexOf(TextCols, "AssemblyCost".ToLower());
            colLeadTimeIndex = Array.IndexOf(TextCols, "LeadTime".ToLower());
            colStockControlIndex = Array.IndexOf(TextCols, "StockControl".ToLower());
            colHasSerialNoIndex = Array.IndexOf(TextCols, "HasSerialNo".ToLower());
            colHasBatchNoIndex = Array.IndexOf(TextCols, "HasBatchNo".ToLower());
            colIsCalcBonusPointIndex = Array.IndexOf(TextCols, "IsCalcBonusPoint".ToLower());
            colDutyRateIndex = Array.IndexOf(TextCols, "DutyRate".ToLower());
            colTaxTypeIndex = Array.IndexOf(TextCols, TAXTYPETABLENAME.ToLower());
            colNoteIndex = Array.IndexOf(TextCols, "Note".ToLower());
            colImageFileNameIndex = Array.IndexOf(TextCols, "ImageFileName".ToLower());
            colCostingMethodIndex = Array.IndexOf(TextCols, "CostingMethod".ToLower());
            colBaseUOMIndex = Array.IndexOf(TextCols, "BaseUOM".ToLower());
            colSalesUOMIndex = Array.IndexOf(TextCols, "SalesUOM".ToLower());
            colPurchaseUOMIndex = Array.IndexOf(TextCols, "PurchaseUOM".ToLower());
            colReportUOMIndex = Array.IndexOf(TextCols, "ReportUOM".ToLower());
            colIsActiveIndex = Array.IndexOf(TextCols, "IsActive".ToLower());
            colDiscontinuedIndex = Array.IndexOf(TextCols, "Discontinued".ToLower());
            colHasPromoterIndex = Array.IndexOf(TextCols, "HasPromoter".ToLower());
            colAutoUOMConversionIndex = Array.IndexOf(TextCols, "AutoUOMConversion".ToLower());
            colBackOrderControlIndex = Array.IndexOf(TextCols, "BackOrderControl".ToLower());
            colPurchaseTaxTypeIndex = Array.IndexOf(TextCols, "PurchaseTaxType".ToLower());
            colUOMIndex = Array.IndexOf(TextCols, "UOM".ToLower());
            colRateIndex = Array.IndexOf(TextCols, "Rate".ToLower());
            colShelfIndex = Array.IndexOf(TextCols, "Shelf".ToLower());
            colPriceIndex = Array.IndexOf(TextCols, "Price".ToLower());
            colPrice2Index = Array.IndexOf(TextCols, "Price2".ToLower());
            colCostIndex = Array.IndexOf(TextCols, "Cost".ToLower());
            colMostRecentlyCostIndex = Array.IndexOf(TextCols, "MostRecentlyCost".ToLower());
            colMinSalePriceIndex = Array.IndexOf(TextCols, "MinSalePrice".ToLower());
            colMaxSalePriceIndex = Array.IndexOf(TextCols, "MaxSalePrice".ToLower());
            colMinPurchasePriceIndex = Array.IndexOf(TextCols, "MinPurchasePrice".ToLower());
            colMaxPurchasePriceIndex = Array.IndexOf(TextCols, "MaxPurchasePrice".ToLower());
            colMinQtyIndex = Array.IndexOf(TextCols, "MinQty".ToLower());
            colMaxQtyIndex = Array.IndexOf(TextCols, "MaxQty".ToLower());
            colNormalLevelIndex = Array.IndexOf(TextCols, "NormalLevel".ToLower());
            colReOLevelIndex = Array.IndexOf(TextCols, "ReOLevel".ToLower());
            colReOQtyIndex = Array.IndexOf(TextCols, "ReOQty".ToLower());
            colFOCLevelIndex = Array.IndexOf(TextCols, "FOCLevel".ToLower());
            colFOCQtyIndex = Array.IndexOf(TextCols, "FOCQty".ToLower());
            colBonusPointQtyIndex = Array.IndexOf(TextCols, "BonusPointQty".ToLower());
            colBonusPointIndex = Array.IndexOf(TextCols, "BonusPoint".ToLower());
            colWeightIndex = Array.IndexOf(TextCols, "Weight".ToLower());
            colWeightUOMIndex = Array.IndexOf(TextCols, "WeightUOM".ToLower());
            colVolumeIndex = Array.IndexOf(TextCols, "Volume".ToLower());
            colVolumeUOMIndex = Array.IndexOf(TextCols, "VolumeUOM".ToLower());
            colBarCodeIndex = Array.IndexOf(TextCols, "BarCode".ToLower());
            colRedeemBonusPointIndex = Array.IndexOf(TextCols, "RedeemBonusPoint".ToLower());
        }

        /// <summary>
        /// Makes sure UOM and Rate have values for rows that create an item or a UOM, using
        /// remembered answers or dialogs. Reports back through the ref parameters when the row's
        /// rate is 1. The index parameters hide the fields of the same names.
        /// </summary>
        private void CheckUOMRequiredColumn(DataRow rCurrent, int colUOMIndex, int colRateIndex, bool isFirstRun, ref bool hasRateOne, ref string rateOneUOM)
        {
            // Prompts on the first run when there is no UOM column, or whenever the UOM is null or
            // blank. Cancelling leaves it as it is.
            if (isFirstRun && colUOMIndex == -1 || rCurrent["UOM"] == System.DBNull.Value || rCurrent["UOM"].ToString().Trim().Length == 0)
            {
                if (isFixedUOM)
                {
                    rCurrent.BeginEdit();
                    rCurrent["UOM"] = fixedUOM;
                    rCurrent.EndEdit();
                }
                else
                {
                    // Choosing "always" stores the entered UOM, so later rows are filled without a
                    // dialog.
                    using (FormAddUOM f = new FormAddUOM(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMissingUOM, rCurrent["ItemCode"])))
                    {
                        if (!isFixedUOM)
                        {
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                rCurrent.BeginEdit();
                                rCurrent["UOM"] = f.NewUOM;
                                rCurrent.EndEdit();

                                if (f.IsAlways)
                                {
                                    isFixedUOM = f.IsAlways;
                                    fixedUOM = f.NewUOM.ToString();
                                }
                            }
                        }
                    }
                }
            }

            // The same pattern for the rate, using FormAddRate; the chosen value is converted to
            // decimal.
            if (isFirstRun && colRateIndex == -1 || rCurrent["Rate"] == System.DBNull.Value || rCurrent["Rate"].ToString().Trim().Length == 0)
            {
                if (isFixedRate)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Rate"] = fixedRate;
                    rCurrent.EndEdit();
                }
                else
                {
                    using (FormAddRate f = new FormAddRate(Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeAndUOMMissingRate, rCurrent["ItemCode"], rCurrent["UOM"]), myDBSetting))
                    {
                        if (!isFixedRate)
                        {
                            if (DialogResult.OK == f.ShowDialog())
                            {
                                rCurrent.BeginEdit();
                                rCurrent["Rate"] = Convert.ToDecimal(f.NewValue);
                                rCurrent.EndEdit();

                                if (f.IsAlways)
                                {
                                    isFixedRate = f.IsAlways;
                                    fixedRate = Convert.ToDecimal(f.NewValue);
                                }
                            }
                        }
                    }
                }
            }

            // For example, a PCS row at rate 1 sets hasRateOne true and rateOneUOM to "PCS" in
            // UpdateDataSet's locals.
            if (Convert.ToDecimal(rCurrent["Rate"]) == decimal.One)
            {
                hasRateOne = true;
                rateOneUOM = rCurrent["UOM"].ToString();
            }
        }

        /// <summary>
        /// Hook that asks whether a UOM has transactions. The base version answers true for every
        /// UOM, which makes UpdateDataSet revert any changed rate on an existing UOM.
        /// </summary>
        protected virtual bool IsUOMHasTransaction(string itemCode, string uom)
        {
            return true;
        }

        /// <summary>
        /// Checks one item-level UOM field: BaseUOM, SalesUOM, PurchaseUOM or ReportUOM. New items
        /// get empty fields filled with the rate-1 UOM. Otherwise, a field that differs from the
        /// row's UOM is forced to it when multi-UOM is off, or must match a pasted UOM of the item
        /// when it is on.
        /// </summary>
        private void ValidateFKItemUOM(string aUOMField, DataRow rCurrent, DataRow[] rCurrentItems, ref bool canUpdate, int aUOMFieldTextColIndex, bool isNewItem, string rateOneUOM)
        {
            // A row that created the item is treated as new on revalidation too.
            if (Convert.ToBoolean(rCurrent["IsNew"]))
            {
                isNewItem = true;
            }

            // add rate=1 the first field available
            bool hasAddRateOneUOM = false;
            // Example: rows PCS (1) and BOX (12) with SalesUOM empty; SalesUOM becomes PCS and a
            // note is added.
            if (isNewItem && rCurrent[aUOMField].ToString().Length == 0 && rateOneUOM.Length != 0)
            {
                hasAddRateOneUOM = true;
                rCurrent.BeginEdit();
                rCurrent[aUOMField] = rateOneUOM;
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AutoAddRate, aUOMField) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // For an existing item, a field whose column was not pasted keeps its stored value and
            // is not checked.
            if (!isNewItem && aUOMFieldTextColIndex == -1)
                return;

            // Compared without regard to case; a field equal to the row's UOM passes.
            if (!hasAddRateOneUOM &&
                String.Compare(rCurrent[aUOMField].ToString(), rCurrent["UOM"].ToString(), true) != 0)
            {
                // Without multi-UOM, UOM PCS with SalesUOM BOX becomes PCS with a note. An empty
                // field on a new item with no rate-1 UOM is also set to the row's UOM.
                if (!isMultiUOMEnabled)
                {
                    rCurrent.BeginEdit();
                    rCurrent[aUOMField] = rCurrent["UOM"];
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_AutoChange, aUOMField) + Environment.NewLine;
                    rCurrent.EndEdit();
                    return;
                }

                // With multi-UOM on, the field must equal some pasted row's UOM for this item. The
                // flag named hasRateOne only records such a match; the rate is not looked at. With
                // pasted PCS and BOX, SalesUOM CTN fails.
                bool hasRateOne = false;
                foreach (DataRow row in rCurrentItems)
                {
                    if (String.Compare(rCurrent[aUOMField].ToString().Trim(), row["UOM"].ToString().Trim(), true) == 0)
                    {
                        hasRateOne = true;
                        break;
                    }
                }

                if (!hasRateOne)
                {
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_NotFound, aUOMField) + Environment.NewLine;
                    rCurrent.EndEdit();
                    canUpdate = false;
                }
            }
        }

        /// <summary>
        /// Builds the import table. It has fixed columns for the item and UOM fields, then
        /// bookkeeping columns, then one column per Item UDF (UDF_name) and per ItemUOM UDF
        /// (UDF_UOM_name).
        /// </summary>
        private void CreateStockItemTable()
        {
            this.ImportStockTable = new DataTable();
            // ItemCode must stay first, because UpdateDataSet reads rCurrent[0] as the item code.
            // Defaults such as 'F' for StockControl change which prompts appear on the first run.
            this.ImportStockTable.Columns.AddRange(new DataColumn[] {
                AddColumn("ItemCode", typeof(string), true),
                AddColumn("UOM", typeof(string), true),
                AddColumn(ITEMGROUPTABLENAME, typeof(string), true),
                AddColumn("Description", typeof(string), true),
                AddColumn("Desc2", typeof(string), true),
                AddColumn("FurtherDescription", typeof(string), true),
                AddColumn(ITEMTYPETABLENAME, typeof(string), true),
                AddColumn("AssemblyCost", typeof(decimal), true),
                AddColumn("LeadTime", typeof(string), true),
                AddColumn("StockControl", typeof(string), true, 'F'),
                AddColumn("HasSerialNo", typeof(string), true),
                AddColumn("HasBatchNo", typeof(string), true, 'F'),
                AddColumn("IsCalcBonusPoint", typeof(string), true, 'F'),
                AddColumn("DutyRate", typeof(decimal), true, 0),
                AddColumn("Taxtype", typeof(string), true),
                AddColumn("Note", typeof(string), true),
                AddColumn("ImageFileName", typeof(string), true),
                AddColumn("CostingMethod", typeof(int), true),
                AddColumn("BaseUOM", typeof(string), true),
                AddColumn("SalesUOM", typeof(string), true),
                AddColumn("PurchaseUOM", typeof(string), true),
                AddColumn("ReportUOM", typeof(string), true),
                AddColumn("IsActive", typeof(string), true),
                AddColumn("HasPromoter", typeof(string), true),
                AddColumn("Discontinued", typeof(string), true),
                AddColumn("AutoUOMConversion", typeof(string), true),
                AddColumn("BackOrderControl", typeof(string), false, 'T'),
                AddColumn("PurchaseTaxType", typeof(string), true),
                AddColumn("Rate", typeof(decimal), true),
                AddColumn("Shelf", typeof(string), true),
                AddColumn("Price", typeof(decimal), true),
                AddColumn("Price2", typeof(decimal), true),
                AddColumn("Cost", typeof(decimal), true),
                AddColumn("RealCost", typeof(decimal), true),
                AddColumn("MostRecentlyCost", typeof(decimal), true),
                AddColumn("MinSalePrice", typeof(decimal), true),
                AddColumn("MaxSalePrice", typeof(decimal), true),
                AddColumn("MinPurchasePrice", typeof(decimal), true),
                AddColumn("MaxPurchasePrice", typeof(decimal), true),
                AddColumn("MinQty", typeof(decimal), true),
                AddColumn("MaxQty", typeof(decimal), true),
                AddColumn("NormalLevel", typeof(decimal), true),
                AddColumn("ReOLevel", typeof(decimal), true),
                AddColumn("ReOQty", typeof(decimal), true),
                AddColumn("FOCLevel", typeof(decimal), true),
                AddColumn("FOCQty", typeof(decimal), true),
                AddColumn("BonusPointQty", typeof(decimal), true),
                AddColumn("BonusPoint", typeof(int), true),
                AddColumn("Weight", typeof(decimal), true),
                AddColumn("WeightUOM", typeof(string), true),
                AddColumn("Volume", typeof(decimal), true),
                AddColumn("VolumeUOM", typeof(string), true),
                AddColumn("BarCode", typeof(string), true),
                AddColumn("RedeemBonusPoint", typeof(string), true),
                AddColumn("RowNo", typeof(int), true),
                AddColumn("HadSuccess", typeof(Int32), true, false),
                AddColumn("Successed", typeof(bool), true),
                AddColumn("IsNew", typeof(bool), true, false),
                AddColumn("IsNewDuplicate", typeof(bool), true, false),
                AddColumn("NotAllowEditItemCodeUOM", typeof(bool), true, false),
                AddColumn("Status", typeof(string), true),
                AddColumn("StatusDesc", typeof(string), true)
            });
            // The UDF type picks the column type: boolean as "T"/"F" text, LongDate as DateTime,
            // Numeric as decimal, Integer as Int32, and anything else as text.
            for (int i = 0; i < myItemUDFTable.Count; i++)
            {
                Type t;
                if (myItemUDFTable[i].Type == UDFType.Boolean)
                {
                    t = typeof(string);
                }
                else if (myItemUDFTable[i].Type == UDFType.LongDate)
                {
                    t = typeof(DateTime);
                }
                else if (myItemUDFTable[i].Type == UDFType.Numeric)
                {
                    t = typeof(decimal);
                }
                else if (myItemUDFTable[i].Type == UDFType.Integer)
                {
                    t = typeof(Int32);
                }
                else
                {
                    t = typeof(string);
                }

                // The field's default value and type name go with the column. The parser reads the
                // type name to spot memo UDFs.
                this.ImportStockTable.Columns.Add(AddColumn("UDF_" + myItemUDFTable[i].Name, t, true, myItemUDFTable[i].Properties.DefaultValue, myItemUDFTable[i].Type.ToString()));
            }

            // The same for ItemUOM UDFs, with the UDF_UOM_ prefix so their names do not clash with
            // Item UDF columns.
            for (int i = 0; i < myItemUOMUDFTable.Count; i++)
            {
                Type t;
                if (myItemUOMUDFTable[i].Type == UDFType.Boolean)
                {
                    t = typeof(string);
                }
                else if (myItemUOMUDFTable[i].Type == UDFType.LongDate)
                {
                    t = typeof(DateTime);
                }
                else if (myItemUOMUDFTable[i].Type == UDFType.Numeric)
                {
                    t = typeof(decimal);
                }
                else if (myItemUOMUDFTable[i].Type == UDFType.Integer)
                {
                    t = typeof(Int32);
                }
                else
                {
                    t = typeof(string);
                }

                this.ImportStockTable.Columns.Add(AddColumn("UDF_UOM_" + myItemUOMUDFTable[i].Name, t, true, myItemUOMUDFTable[i].Properties.DefaultValue, myItemUOMUDFTable[i].Type.ToString()));
            }
        }

        /// <summary>
        /// Shorthand with no default and no UDF type.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null, "");
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            return AddColumn(columnName, columnType, allowDBNull, defaultValue, "");
        }

        /// <summary>
        /// Builds a detached column that the caller adds to the table.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue, string udfType)
        {
            DataColumn column = new DataColumn();
            column.DataType = columnType;
            column.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                // A text default for a bool column is converted with TextToBoolean; other defaults
                // are set as given.
                if (columnType == typeof(bool) && defaultValue is string)
                {
                    column.DefaultValue = CYDETOR.Data.Convert.TextToBoolean(defaultValue);
                }
                else
                {
                    column.DefaultValue = defaultValue;
                }
            }
            column.Caption = columnName;
            column.ColumnName = columnName;

            // Only UDF columns get the UDFType property. The parser reads it only for headers that
            // start with "udf_".
            if (udfType.Length != 0)
            {
                column.ExtendedProperties.Add("UDFType", udfType);
            }

            return column;
        }

        /// <summary>
        /// Hook called to create a missing group or type code in the named lookup table. The base
        /// version does nothing.
        /// </summary>
        protected virtual void AutoCreate(string tableName, string createValue)
        {
        }
    }
}
