/*
 * Imports item opening balances from tab-delimited text into an in-memory staging table, checks
 * each row, and then saves the valid rows as item opening records. ImportFromTabDelimitedText
 * takes the first text row as upper-cased header names and copies the remaining rows into the
 * staging table. It fills a default UOM and cost when those columns are missing, then runs
 * UpdateDataSet on every row, which sets Status to New, Update or Error and collects messages in
 * StatusDesc. SaveDataSet checks again any rows edited since then and processes rows in ItemCode
 * order. For each row it builds or reuses an opening entity, syncs its serial numbers and saves
 * it, then updates batch details. Afterwards it removes the imported rows, so only failed rows
 * stay for correction. Database loading and location creation are virtual hooks that do nothing in
 * this class, so Create, then ImportFromTabDelimitedText, then SaveDataSet is the order the code
 * needs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemOpening
{
    /// <summary>
    /// Base importer; callers get an instance through Create, because the constructor is internal
    /// and the data-loading hooks at the end of the class are empty here.
    /// </summary>
    public class ImportItemOpening
    {
        /// <summary>
        /// Keys for tables in the two data sets; LOCATIONTABLENAME also names the staging column
        /// holding a row's location, whose upper-case header form "LOCATION" is what
        /// TextColumnIndex looks for.
        /// </summary>
        protected const string ITEMOPENINGTABLENAME = "ItemOpening";
        protected const string ITEMTABLENAME = "Item";
        protected const string ITEMUOMTABLENAME = "ItemUOM";
        protected const string LOCATIONTABLENAME = "Location";
        protected const string ITEMBATCHTABLENAME = "ItemBatch";
        protected const string SERIALNOTRANSTABLENAME = "SerialNoTrans";

        /// <summary>
        /// Set by Create; used for the database queries, the user's main location and the
        /// data-access objects created while saving.
        /// </summary>
        protected DBSetting myDBSetting = null;
        
        /// <summary>
        /// Staging table built by the constructor: one row per data line of the text, plus RowNo,
        /// Successed, Status, StatusDesc and IsImported, which record each row's checks and
        /// outcome.
        /// </summary>
        private DataTable myImportItemOpeningTable = null;
        
        /// <summary>
        /// Holds existing opening rows (ItemOpening), the ItemUOM rows used for default UOM and
        /// cost, and the SerialNoTrans structure cloned for serial parsing.
        /// </summary>
        protected DataSet myDBItemOpeningDataSet = null;
        /// <summary>
        /// Lookup tables (Item, ItemUOM, Location, ItemBatch) that UpdateDataSet searches with
        /// Rows.Contains, so they need primary keys set by whatever fills them.
        /// </summary>
        protected DataSet myFKDataSet = null;
        
        /// <summary>
        /// Header names from the first text row, upper-cased and trimmed; the col...Index fields
        /// are positions in this array.
        /// </summary>
        private string[] myHeaderColumnNames = null;

        /// <summary>
        /// In SaveDataSet "Expand" always adds a new opening row, and any other value reuses a
        /// matching existing row; in UpdateDataSet only "OverWrite" turns a matching row's status
        /// into Update.
        /// </summary>
        private string duplicateItemCodeAction;
        /// <summary>
        /// Each index is -1 when its header is absent; CheckStringLength skips -1, and the batch
        /// detail copy in SaveDataSet tests it.
        /// </summary>
        private int colItemCodeIndex;
        private int colDocDateIndex;
        private int colLocationIndex;
        private int colBatchNoIndex;
        private int colBatchDescIndex;
        private int colBatchManufacturedDateIndex;
        private int colBatchExpiryDateIndex;
        private int colBatchLastSaleDateIndex;
        private int colUOMIndex;
        private int colQtyIndex;
        private int colCostIndex;
        private int colSerialNoIndex;

        public int ColItemCodeIndex { get { return colItemCodeIndex; } }
        public int ColDocDateIndex { get { return colDocDateIndex; } }
        public int ColLocationIndex { get { return colLocationIndex; } }
        public int ColBatchNoIndex { get { return colBatchNoIndex; } }
        public int ColBatchDescIndex { get { return colBatchDescIndex; } }
        public int ColBatchManufacturedDateIndex { get { return colBatchManufacturedDateIndex; } }
        public int ColBatchExpiryDateIndex { get { return colBatchExpiryDateIndex; } }
        public int ColBatchLastSaleDateIndex { get { return colBatchLastSaleDateIndex; } }
        public int ColUOMIndex { get { return colUOMIndex; } }
        public int ColQtyIndex { get { return colQtyIndex; } }
        public int ColCostIndex { get { return colCostIndex; } }
        public int ColSerialNoIndex { get { return colSerialNoIndex; } }
        public DataTable ImportItemOpeningTable { get { return myImportItemOpeningTable; } set { myImportItemOpeningTable = value; } }
        /// <summary>
        /// These table properties read the data sets directly, so they only work after the data
        /// sets have been loaded.
        /// </summary>
        public DataTable ItemOpeningTable { get { return myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME]; } }
        public DataTable ItemTable { get { return myFKDataSet.Tables[ITEMTABLENAME]; } }
        public DataTable ItemUOMTable { get { return myFKDataSet.Tables[ITEMUOMTABLENAME]; } }
        public DataTable LocationTable { get { return myFKDataSet.Tables[LOCATIONTABLENAME]; } }
        public DataTable ItemBatchTable { get { return myFKDataSet.Tables[ITEMBATCHTABLENAME]; } }
        public DataSet DBItemOpeningDataSet { get { return myDBItemOpeningDataSet; } set { myDBItemOpeningDataSet = value; } }
        public string[] TextCols { get { return myHeaderColumnNames; } set { myHeaderColumnNames = value; } }
        public DBSetting DBSetting {  get { return myDBSetting; } set { myDBSetting = value; } }
        /// <summary>
        /// Collects one localized line for each header that has no matching staging column; the
        /// import still goes on.
        /// </summary>
        public string Error{ get { return myError; } set { myError = value; } }
        public string DuplicateItemCodeAction { get { return duplicateItemCodeAction; } set { duplicateItemCodeAction = value; } }
        public bool AutoCreateLocation { get { return autoCreateLocation; } set { autoCreateLocation = value; } }
        /// <summary>
        /// Holds a DateTimeUtils.DateFormat value as an int and is passed to
        /// DateTimeUtils.ParseDate for every date cell; 0 unless a caller sets it.
        /// </summary>
        public int DateTimeOption = 0;
        /// <summary>
        /// Missing locations longer than this many characters are rejected instead of auto-created.
        /// </summary>
        private int myLocationCodeSize = 8;
        private string myError = null;
        /// <summary>
        /// When true, missing locations are created without the confirmation dialog; an "always"
        /// answer in that dialog turns it on for the rest of the import.
        /// </summary>
        private bool autoCreateLocation = false;

        /// <summary>
        /// Builds the staging table up front so that its columns exist before any text is parsed.
        /// </summary>
        internal ImportItemOpening()
        {                        
            CreateItemOpeningTable();
        }

        /// <summary>
        /// Only MSSQL settings produce an importer (the SQL subclass); for any other server type
        /// ThrowServerTypeNotSupportedException is called on the settings.
        /// </summary>
        public static ImportItemOpening Create(DBSetting dbSetting)
        {
            ImportItemOpening importItemOpening = null;
            if (dbSetting.ServerType == DBServerType.MSSQL) 
            {
                importItemOpening = new ImportItemOpeningSQL();
            } 
            else 
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            importItemOpening.myDBSetting = dbSetting;
            return importItemOpening;
        }

        #region Method for Text File
        /// <summary>
        /// Resolves the header column indexes first, because CheckStringLength uses them, then
        /// checks every staging row once.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();

            for (int i = 0; i < myImportItemOpeningTable.Rows.Count; i++)
            {
                DataRow dr = myImportItemOpeningTable.Rows[i];                
                UpdateDataSet(dr, true);                
            }
        }

        /// <summary>
        /// Returns false if any row is an error row or raises AppException; other exception types
        /// are not caught here and leave the loop.
        /// </summary>
        public bool SaveDataSet()
        {
            bool blnRet = true;

            // Rows changed since the last AcceptChanges (for example, cells corrected by the user)
            // are checked again so that their Status matches their current values.
            foreach (DataRow dr in myImportItemOpeningTable.Select("", "", DataViewRowState.ModifiedCurrent))
            {
                UpdateDataSet(dr, false);
            }

            // AcceptChanges resets row states, so the next call only picks up newer edits.
            myImportItemOpeningTable.AcceptChanges();

            // Processing in ItemCode order; every row reloads its item's openings, so an earlier
            // row's save for the same item is visible to later rows.
            DataRow[] drs = myImportItemOpeningTable.Select("", "ItemCode ASC");

            ItemOpeningDataAccess dao = ItemOpeningDataAccess.Create(myDBSetting);
            ItemOpeningCriteria criteria = new ItemOpeningCriteria();
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            foreach (DataRow dr in drs)
            {
                try
                {

                    #region Create ItemOpeningEntities

                    // From and To are both the row's item code, so the range load returns only
                    // that item's opening lines.
                    criteria.ItemCodeFilter.From = dr["ItemCode"].ToString();

                    criteria.ItemCodeFilter.To = dr["ItemCode"].ToString();

                    criteria.ItemCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.ByRange;

                    ItemOpeningEntities ItemOpeningEntities = dao.LoadItemOpening(criteria);

                    ItemOpeningEntities.AutoCorrectSequence = true;

                    #endregion

                    #region Create ItemOpeningEntity based on condition

                    ItemOpeningEntity fItemOpeningEntity = null;

                    // In Expand mode every non-error row becomes a brand-new opening line, even
                    // when an identical item, UOM, location and batch already exists.
                    if (duplicateItemCodeAction == "Expand")
                    {

                        // Status holds the localized text written by UpdateDataSet, so error rows
                        // are recognized by comparing with the same localized string.
                        if (dr["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                        {
                            fItemOpeningEntity = ItemOpeningEntities.NewItemOpening();

                            fItemOpeningEntity.ItemCode = dr["ItemCode"].ToString();

                            fItemOpeningEntity.OpeningDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);

                            // A blank location falls back to the user's main location;
                            // UpdateDataSet normally fills it already, so this covers rows that
                            // reach here still blank.
                            fItemOpeningEntity.Location = (dr[LOCATIONTABLENAME].ToString().TrimEnd().Length == 0) ? UserAuthentication.GetOrCreate(myDBSetting).MainLocation : dr[LOCATIONTABLENAME].ToString();

                            fItemOpeningEntity.Uom = dr["UOM"].ToString();

                            if (dr["BatchNo"].ToString().Length > 0)
                            {
                                fItemOpeningEntity.BatchNo = dr["BatchNo"].ToString();
                            }

                            fItemOpeningEntity.Qty = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);

                            fItemOpeningEntity.Cost = CYDETOR.Data.Convert.ToDecimal(dr["Cost"]);

                        }

                    }
                    else
                    {
                        if (dr["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error))
                        {
                            // Same match key as the duplicate check in UpdateDataSet: item, UOM,
                            // location and batch, with a blank batch matching only NULL; each
                            // value has its quotes escaped.
                            string filter = "ItemCode = '" + StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString()) + "' AND " +
                                            "UOM = '" + StringHelper.ToSingleQuoteString(dr["UOM"].ToString()) + "' AND " +
                                            "Location = '" + StringHelper.ToSingleQuoteString(dr[LOCATIONTABLENAME].ToString()) + "'";

                            if (dr["BatchNo"].ToString().Length > 0)
                            {
                                filter = filter + " AND BatchNo = '" + StringHelper.ToSingleQuoteString(dr["BatchNo"].ToString()) + "'";
                            }
                            else
                            {
                                filter += " AND BatchNo IS NULL ";
                            }

                            DataRow[] existDR = ItemOpeningEntities.ItemOpeningTable.Select(filter);
                            if (existDR.Length > 0)
                            {
                                // Wraps the first matching loaded row, so the assignments below go
                                // to that existing line instead of a new one.
                                fItemOpeningEntity = new ItemOpeningEntity(existDR[0], ItemOpeningEntities.Data, myDBSetting);
                            }

                            // No match means a new opening line, so in this mode a row either
                            // updates one existing line or adds exactly one.
                            if (fItemOpeningEntity == null)
                            {
                                fItemOpeningEntity = ItemOpeningEntities.NewItemOpening();
                            }

                            fItemOpeningEntity.ItemCode = dr["ItemCode"].ToString();

                            fItemOpeningEntity.OpeningDate = CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]);

                            fItemOpeningEntity.Location = (dr[LOCATIONTABLENAME].ToString().TrimEnd().Length == 0) ? UserAuthentication.GetOrCreate(myDBSetting).MainLocation : dr[LOCATIONTABLENAME].ToString();

                            fItemOpeningEntity.Uom = dr["UOM"].ToString();

                            if (dr["BatchNo"].ToString().Length > 0)
                            {
                                fItemOpeningEntity.BatchNo = dr["BatchNo"].ToString();
                            }

                            fItemOpeningEntity.Qty = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]);

                            fItemOpeningEntity.Cost = CYDETOR.Data.Convert.ToDecimal(dr["Cost"]);

                        }
                    }
                    #endregion

                    #region Import Serial Number

                    // A temporary Found column marks serial rows matched by this import line; it
                    // is removed again before the entities are saved.
                    DataTable serialNoTable = ItemOpeningEntities.ItemSerialNoTable;
                    serialNoTable.Columns.Add(new DataColumn("Found", typeof(bool)));

                    if (fItemOpeningEntity != null && dr["SerialNo"].ToString().Trim().Length > 0)
                    {
                        // The SerialNo text is expanded by SerialNumberHelper into rows with
                        // FromSerialNo, ToSerialNo and Count, built on a clone of the
                        // SerialNoTrans structure.
                        foreach (DataRow dr2 in new TelroNex.SerialNumber2.SerialNumberHelper(myDBSetting).GenerateSerialNoListFromString(dr["SerialNo"].ToString(), this.myDBItemOpeningDataSet.Tables[SERIALNOTRANSTABLENAME].Clone()).Rows)
                        {
                            // FromSerialNo is placed into the filter with its quotes escaped.
                            DataRow[] existing = serialNoTable.Select(String.Format("FromSerialNo='{0}'", StringHelper.ToSingleQuoteString(dr2["FromSerialNo"].ToString())) +
                                " AND Found IS NULL AND DtlKey=" + fItemOpeningEntity.Row["ItemOpeningKey"]);

                            // Only rows without Found and with the same DtlKey can be matched, so
                            // two equal ranges in the text reuse two distinct stored rows instead
                            // of one.
                            DataRow newSn = null;

                            // An unmatched range gets a new serial row: TransKey from the
                            // registry's GlobalUniqueKey counter, DocType "OB", and DocKey and
                            // DtlKey copied from the opening line.
                            if (existing.Length == 0)
                            {
                                newSn = serialNoTable.NewRow();
                                newSn["TransKey"] = registry.IncOne(new GlobalUniqueKey());
                                newSn["DocType"] = "OB";
                                newSn["DocKey"] = CYDETOR.Data.Convert.ToInt64(fItemOpeningEntity.Row["DocKey"]);
                                newSn["DtlKey"] = CYDETOR.Data.Convert.ToInt64(fItemOpeningEntity.Row["ItemOpeningKey"]);
                                newSn["Guid"] = Guid.NewGuid();
                                serialNoTable.Rows.Add(newSn);

                            }
                            else
                            {
                                newSn = existing[0];
                            }

                            // Range and count are overwritten even on a reused row, and Found =
                            // true keeps the row out of later matches and out of the deletion
                            // below.
                            newSn["FromSerialNo"] = dr2["FromSerialNo"];
                            newSn["ToSerialNo"] = dr2["ToSerialNo"];
                            newSn["Count"] = dr2["Count"];
                            newSn["Found"] = true;

                        }
                    }

                    // This also runs when the SerialNo cell is blank; then no row is marked, so
                    // this line's stored serial rows are selected by the delete filter.
                    if (fItemOpeningEntity != null)
                    {
                        //Remove rows that not found
                        foreach (DataRow dr2 in serialNoTable.Select("Found=false OR Found IS NULL AND DtlKey=" + fItemOpeningEntity.Row["ItemOpeningKey"]))
                        {
                            dr2.Delete();
                        }
                    }

                    // Removing the column before dao.Save keeps the temporary flag out of the
                    // saved data.
                    serialNoTable.Columns.Remove("Found");

                    #endregion

                    // An error row still reaches dao.Save with its reloaded entities unchanged,
                    // but it is flagged as not imported and makes the method return false.
                    bool isErrorRow = dr["Status"].ToString() == Localizer.GetString(ImportExportStringId.Code_Error);
                    dr["IsImported"] = !isErrorRow;
                    if (isErrorRow)
                    {
                        blnRet = false;
                    }

                    dao.Save(ItemOpeningEntities);

                    //batch No
                    ItemBatchNo bno = ItemBatchNo.Create(myDBSetting);
                    // Batch details are written only for non-error rows with a batch number, after
                    // the opening line has been saved.
                    if (dr["Status"].ToString() != Localizer.GetString(ImportExportStringId.Code_Error) &&
                        dr["BatchNo"].ToString().Length > 0)
                    {
                        bno.Load(dr["ItemCode"].ToString());

                        // The composite key on (ItemCode, BatchNo) is what lets Rows.Find search
                        // by both values.
                        bno.ItemBatchTable.PrimaryKey = new DataColumn[] { bno.ItemBatchTable.Columns["ItemCode"], bno.ItemBatchTable.Columns["BatchNo"] };
                        
                        DataRow bnodr = bno.ItemBatchTable.Rows.Find(new object[] { dr["ItemCode"].ToString(), dr["BatchNo"].ToString() });
                        // If the batch row is not found, nothing is changed, but bno.Save() below
                        // is still called.
                        if (bnodr != null)
                        {
                            // Each field is copied when its header was present or its cell has a
                            // value; a header that is present with a blank cell therefore writes
                            // the empty value over the stored one.
                            if (colBatchDescIndex != -1 || dr["BatchDescription"].ToString().Length > 0)
                            {
                                bnodr["Description"] = dr["BatchDescription"];
                            }

                            if (colBatchManufacturedDateIndex != -1 || dr["BatchManufacturedDate"].ToString().Length > 0)
                            {
                                bnodr["ManufacturedDate"] = dr["BatchManufacturedDate"];
                            }

                            if (colBatchExpiryDateIndex != -1 || dr["BatchExpiryDate"].ToString().Length > 0)
                            {
                                bnodr["ExpiryDate"] = dr["BatchExpiryDate"];
                            }

                            if (colBatchLastSaleDateIndex != -1 || dr["BatchLastSaleDate"].ToString().Length > 0)
                            {
                                bnodr["LastSaleDate"] = dr["BatchLastSaleDate"];
                            }
                        }

                        bno.Save();
                    }
                }
                catch (CYDETOR.Application.AppException ex)
                {
                    // Only AppException is recorded on the row; the loop then carries on with the
                    // next row.
                    dr["StatusDesc"] = ex.Message;
                    dr["IsImported"] = false;
                    blnRet = false;
                }

            }

            //load back ItemOpening data
            LoadItemOpeningTable();
            // LoadItemOpeningTable refreshes existing openings first; removing imported rows then
            // leaves only the failures in the staging table.
            ClearRowThatImported();
            // Accepting here means only edits made after this save count as ModifiedCurrent on the
            // next call.
            myImportItemOpeningTable.AcceptChanges();
            return blnRet;
        }

        /// <summary>
        /// Returns false for empty text or a missing ITEMCODE header; otherwise true if any data
        /// row was copied, even if every row failed the checks.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";
            // The first row of the resulting table is the header row; data starts at row 1.
            DataTable dt = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dt.Rows.Count == 0)
            {
                return false;
            }

            myHeaderColumnNames = new string[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // Upper-casing is harmless for matching: DataTable column lookups by name ignore
                // case, so "ITEMCODE" finds the ItemCode column.
                myHeaderColumnNames[i] = dt.Rows[0][i].ToString().ToUpperInvariant().Trim();
            }

            // Clears rows from any earlier import while keeping the column structure.
            myImportItemOpeningTable.Clear();
            bool blnContainsUOMCol = false;
            bool blnContainsCostCol = false;
            bool blnContainsItemCodeCol = false;

            foreach (string col in myHeaderColumnNames)
            {
                if (col == "ITEMCODE")
                {
                    blnContainsItemCodeCol = true;
                }
                if (col == "UOM")
                {
                    blnContainsUOMCol = true;
                }
                if (col == "COST")
                {
                    blnContainsCostCol = true;
                }

                // An unknown header only adds a line to myError; its cells are skipped when the
                // rows are copied.
                if (!myImportItemOpeningTable.Columns.Contains(col))
                {
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, col) + Environment.NewLine;
                }
            }

            // Without ITEMCODE the method stops, leaving the staging table empty because it was
            // cleared above.
            if (!blnContainsItemCodeCol)
            {
                return false;
            }

            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow drHeader = dt.Rows[i];
                DataRow dr = myImportItemOpeningTable.NewRow();
                // Each cell is written inside one edit, and the row is added only after EndEdit.
                dr.BeginEdit();

                for (int j = 0; j < myHeaderColumnNames.Length; j++)
                {
                    string colName = myHeaderColumnNames[j];

                    int colindex = myImportItemOpeningTable.Columns.IndexOf(colName);
                    if (colindex >= 0)
                    {
                        try
                        {
                            // DOCDATE is always parsed; the batch dates are parsed only when
                            // non-empty, so blank batch dates stay null.
                            if (colName == "DOCDATE")
                            {
                                DateTimeUtils.DateFormat dateOption = (DateTimeUtils.DateFormat)DateTimeOption;
                                dr[colName] = DateTimeUtils.ParseDate(drHeader[j].ToString(), dateOption);
                                DateTimeOption = (int)dateOption;
                            }
                            else if (colName == "BATCHMANUFACTUREDDATE" || colName == "BATCHEXPIRYDATE" || colName == "BATCHLASTSALEDATE")
                            {
                                DateTimeUtils.DateFormat dateOption = (DateTimeUtils.DateFormat)DateTimeOption;
                                if (drHeader[j].ToString().Length > 0)
                                {
                                    dr[colName] = DateTimeUtils.ParseDate(drHeader[j].ToString(), dateOption);
                                }
                                DateTimeOption = (int)dateOption;
                            }
                            else
                            {
                                // Other cells are trimmed at the end only; Qty and Cost are
                                // converted by the decimal columns, and a cell that fails
                                // conversion or parsing is left unset by the empty catch.
                                dr[colindex] = drHeader[j].ToString().TrimEnd();
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // RowNo is the text row position: the first data line gets 1, the header being row
                // 0.
                dr["RowNo"] = i;
                dr.EndEdit();
                myImportItemOpeningTable.Rows.Add(dr);
            }

            // The database tables must be loaded before the default UOM and cost fill-ins and the
            // row checks, which all read them.
            LoadItemOpeningTable();
            LoadFKTable();

            #region get default UOM if no UOM column

            // With no UOM column, each row takes the item's base UOM (the ItemUOM row whose UOM
            // equals BaseUOM); an item with none keeps a blank UOM and later fails the
            // required-column check.
            if (!blnContainsUOMCol)
            {
                DataTable sUOMTbl = myDBItemOpeningDataSet.Tables[ITEMUOMTABLENAME];
                foreach (DataRow dr in myImportItemOpeningTable.Rows)
                {
                    string itemCode = StringHelper.ToSingleQuoteString(dr["ItemCode"].ToString());
                    DataRow[] existDR = sUOMTbl.Select(string.Format("ItemCode = '{0}' AND UOM=BaseUOM", itemCode));

                    if(existDR.Length > 0)
                    {
                        dr["UOM"] = existDR[0]["UOM"];
                    }
                }
            }

            #endregion

            #region get CostPrice from ItemUOM if no Cost column

            // Runs after the UOM fill-in, so a defaulted UOM is used; for example item A with UOM
            // PCS takes the Cost of ItemUOM row (A, PCS), and without a match Cost stays empty.
            if (!blnContainsCostCol)
            {
                DataTable sUOMTbl = myDBItemOpeningDataSet.Tables[ITEMUOMTABLENAME];
                foreach (DataRow dr in myImportItemOpeningTable.Rows)
                {
                    string itemCode = dr["ItemCode"].ToString();
                    string uom = dr["UOM"].ToString();
                    DataRow iuDR = sUOMTbl.Rows.Find(new object[] { itemCode, uom});
                    if (iuDR != null)
                    {
                        dr["Cost"] = iuDR["Cost"];
                    }
                }
            }

            #endregion

            // Runs the checks, then AcceptChanges marks every row Unchanged so later user edits
            // show up as ModifiedCurrent in SaveDataSet.
            InsertIntoDataSet();
            myImportItemOpeningTable.AcceptChanges();
            
            if (myImportItemOpeningTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rows saved without error have IsImported = true; removing them leaves failed rows for
        /// the user to fix and save again.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach (DataRow dr in myImportItemOpeningTable.Select("IsImported = True"))
            {
                myImportItemOpeningTable.Rows.Remove(dr);
            }
        }

        /// <summary>
        /// Checks one staging row and sets Successed and Status; each failed check sets the local
        /// flag to false and appends one localized line to StatusDesc. isFirstRun is not read here.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, bool isFirstRun)
        {
            bool blnCanUpdate = true;
            bool blnCreateNew = true;

            // Clearing old messages first keeps a second check of the same row from repeating
            // them.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
            {
                rCurrent["StatusDesc"] = DBNull.Value;
            }

            // A required cell that is an empty string or null fails the check, since both convert
            // to an empty string.
            CheckRequiredColumn("ItemCode", rCurrent, ref blnCanUpdate);
            CheckRequiredColumn("DocDate", rCurrent, ref blnCanUpdate);
            CheckRequiredColumn("UOM", rCurrent, ref blnCanUpdate);

            // Rows.Contains looks up the Item table's primary key; a blank code is skipped here
            // and reported further down instead.
            if (rCurrent["ItemCode"].ToString().Trim().Length > 0 && !ItemTable.Rows.Contains(rCurrent["ItemCode"]))
            {
                blnCanUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeNotExist) + Environment.NewLine;

                rCurrent.EndEdit();
            }

            // ItemUOM is keyed on the (ItemCode, UOM) pair, so a UOM valid for another item still
            // fails.
            if (rCurrent["UOM"].ToString().Trim().Length > 0 && !ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                blnCanUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_UOMNotExist) + Environment.NewLine;

                rCurrent.EndEdit();
            }

            // A blank location becomes the user's main location; if that location does not exist,
            // it is still written into the row but the row is marked as an error.
            string locationCode = rCurrent[LOCATIONTABLENAME].ToString().Trim();
            if (locationCode.Length == 0)
            {
                rCurrent.BeginEdit();
                if (LocationMaintenance.CreateLocationMaint(myDBSetting).GetLocation(UserAuthentication.GetOrCreate(myDBSetting).MainLocation) != null)
                {
                    rCurrent[LOCATIONTABLENAME] = UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                }
                else
                {
                    blnCanUpdate = false;
                    rCurrent[LOCATIONTABLENAME] = UserAuthentication.GetOrCreate(myDBSetting).MainLocation;
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_DefaultLocationNotExist) + Environment.NewLine;
                }
                rCurrent.EndEdit();
            }
            else if (locationCode.Length > 0)
            {
                // For an unknown location the user is asked unless auto-create is on; an "always"
                // answer turns auto-create on, so later rows skip the dialog, and codes longer
                // than myLocationCodeSize are rejected either way.
                if (!LocationTable.Rows.Contains(locationCode))
                {
                    if (!autoCreateLocation)
                    {
                        using (FormYesNoAlways fYesNo = new FormYesNoAlways(Localizer.GetString(ImportExportStringId.ConfirmMessage_LocationForItemCodeAndUOMNotExist, locationCode, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), Localizer.GetString(ImportExportStringId.Code_CreateLocation)))
                        {
                            if (fYesNo.ShowDialog() == DialogResult.Yes)
                            {
                                autoCreateLocation = fYesNo.IsAlways;
                                if (locationCode.Length <= myLocationCodeSize)
                                {
                                    AutoCreate(LOCATIONTABLENAME, locationCode);
                                }
                                else
                                {
                                    blnCanUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateLocation) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                blnCanUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_LocationNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                    else
                    {
                        if (locationCode.Length <= myLocationCodeSize)
                        {
                            AutoCreate(LOCATIONTABLENAME, locationCode);
                        }
                        else
                        {
                            blnCanUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreateLocation) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                }
            }

            // A blank item code gets this message in addition to the empty-column message from
            // CheckRequiredColumn.
            if (rCurrent["ItemCode"].ToString().Trim().Length == 0)
            {
                blnCanUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMustAtLeast1Char) + Environment.NewLine;

                rCurrent.EndEdit();
            }

            // Limits come from the database's user-defined types when present, else the given
            // defaults (for example 30 for d_ItemCode); batch description and serial text use
            // fixed limits of 40 and 32770.
            CheckStringLength(colItemCodeIndex, rCurrent, GetUserDefinedDataTypeLength("d_ItemCode", 30), ref blnCanUpdate);
            CheckStringLength(colLocationIndex , rCurrent ,GetUserDefinedDataTypeLength("d_Location", 8) , ref blnCanUpdate);
            CheckStringLength(colBatchNoIndex , rCurrent , GetUserDefinedDataTypeLength("d_BatchNo", 20) , ref blnCanUpdate);
            CheckStringLength(colBatchDescIndex, rCurrent, 40, ref blnCanUpdate);
            CheckStringLength(ColUOMIndex, rCurrent, GetUserDefinedDataTypeLength("d_UOM", 8), ref blnCanUpdate);
            CheckStringLength(colSerialNoIndex, rCurrent, 32770, ref blnCanUpdate);

            // Looks for an existing opening line with the same item, UOM, location and batch (NULL
            // when blank) in the loaded openings; only OverWrite mode turns such a match into
            // Update.
            string checkStockDuplicateRec = "ItemCode = " + "'" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "'" +
                    " AND Uom = " + "'" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "'" +
                    " AND Location =" + "'" + StringHelper.ToSingleQuoteString(rCurrent[LOCATIONTABLENAME].ToString()) + "'";

            if (rCurrent["BatchNo"].ToString().Length > 0)
            {
                checkStockDuplicateRec = checkStockDuplicateRec + " AND BatchNo = '" + StringHelper.ToSingleQuoteString(rCurrent["BatchNo"].ToString()) + "'";
            }
            else
            {
                checkStockDuplicateRec += " AND BatchNo IS NULL ";
            }

            DataRow[] drExistsStock = myDBItemOpeningDataSet.Tables[ITEMOPENINGTABLENAME].Select(checkStockDuplicateRec);

            if (drExistsStock.Length > 0 && duplicateItemCodeAction == "OverWrite")
            {
                blnCreateNew = false;
            }

            // Any failed check gives Error, whatever the duplicate result; Successed is set
            // alongside Status.
            if (blnCanUpdate)
            {
                if (blnCreateNew)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Update);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Reads the declared precision of a user-defined SQL Server type from systypes (xusertype
        /// &gt; 256); when no row matches, the default is returned unchanged.
        /// </summary>
        private int GetUserDefinedDataTypeLength(string dataTypeName, int defaultLength)
        {
            object lengthValue = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?", dataTypeName);
            if (lengthValue != null)
            {
                defaultLength = CYDETOR.Data.Convert.ToInt32(lengthValue);
            }

            return defaultLength;
        }

        /// <summary>
        /// Check if column value exceeded specified length
        /// </summary>
        /// <param name="textColIndex">Column index to check</param>
        /// <param name="rCurrent">Row</param>
        /// <param name="length">Length limit</param>
        /// <param name="canUpdate">Whether to Import / update (if false, represent no)</param>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            // Index -1 means the header was absent, so there is nothing to check; otherwise the
            // header name addresses the staging column, which works because column lookups ignore
            // case.
            if (textColIndex == -1) return;
            if (rCurrent.Table.Columns.IndexOf(myHeaderColumnNames[textColIndex]) >= 0)
            {
                if (rCurrent[myHeaderColumnNames[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myHeaderColumnNames[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
            }
        }

        /// <summary>
        /// Empty string and null both fail, since DBNull converts to an empty string.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName)) return;
            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Create import Item Opening DataTable structure
        /// </summary>
        private void CreateItemOpeningTable()
        {
            // Every column allows null and none gets a default value, so absent or unparsed cells
            // stay null.
            myImportItemOpeningTable = new DataTable();

            myImportItemOpeningTable.Columns.AddRange(new DataColumn[] { 
                AddColumn("ItemCode", typeof(string), true),
                AddColumn("DocDate", typeof(DateTime), true),
                AddColumn(LOCATIONTABLENAME, typeof(string), true),
                AddColumn("BatchNo", typeof(string), true),
                AddColumn("BatchDescription", typeof(string), true),
                AddColumn("BatchManufacturedDate", typeof(DateTime), true),
                AddColumn("BatchExpiryDate", typeof(DateTime), true),
                AddColumn("BatchLastSaleDate", typeof(DateTime), true),
                AddColumn("UOM", typeof(string), true),
                AddColumn("Qty", typeof(decimal), true),
                AddColumn("Cost", typeof(decimal), true),
                AddColumn("SerialNo", typeof(string), true),
                AddColumn("RowNo", typeof(int), true),
                AddColumn("Successed", typeof(bool), true),
                AddColumn("Status", typeof(string), true),
                AddColumn("StatusDesc", typeof(string), true),
                AddColumn("IsImported", typeof(bool), true)});
        }

        /// <summary>
        /// Exact matches are enough because the header names were upper-cased when read; an absent
        /// header gives -1.
        /// </summary>
        private void TextColumnIndex()
        {
            colItemCodeIndex = Array.IndexOf(myHeaderColumnNames, "ITEMCODE");
            colDocDateIndex = Array.IndexOf(myHeaderColumnNames, "DOCDATE");
            colLocationIndex = Array.IndexOf(myHeaderColumnNames, "LOCATION");
            colBatchNoIndex = Array.IndexOf(myHeaderColumnNames, "BATCHNO");
            colBatchDescIndex = Array.IndexOf(myHeaderColumnNames, "BATCHDESCRIPTION");
            colBatchManufacturedDateIndex = Array.IndexOf(myHeaderColumnNames, "BATCHMANUFACTUREDDATE");
            colBatchExpiryDateIndex = Array.IndexOf(myHeaderColumnNames, "BATCHEXPIRYDATE");
            colBatchLastSaleDateIndex = Array.IndexOf(myHeaderColumnNames, "BATCHLASTSALEDATE");
            colUOMIndex = Array.IndexOf(myHeaderColumnNames, "UOM");
            colQtyIndex = Array.IndexOf(myHeaderColumnNames, "QTY");
            colCostIndex = Array.IndexOf(myHeaderColumnNames, "COST");
            colSerialNoIndex = Array.IndexOf(myHeaderColumnNames, "SERIALNO");
        }

        #endregion

        /// <summary>
        /// Convenience overload that adds no default value.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        /// <summary>
        /// A null defaultValue leaves DefaultValue unset; the name is also used as the caption.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = columnType;
            dc.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                dc.DefaultValue = defaultValue;
            }
            dc.Caption = columnName;
            dc.ColumnName = columnName;
            return dc;
        }

        /// <summary>
        /// Empty here and returns -1; SaveDataSet and ImportFromTabDelimitedText call it to refresh
        /// the existing openings.
        /// </summary>
        protected virtual int LoadItemOpeningTable()
        {
            return -1;
        }

        /// <summary>
        /// Empty here; ImportFromTabDelimitedText calls it to load the lookup tables that
        /// UpdateDataSet searches.
        /// </summary>
        protected virtual void LoadFKTable()
        {

        }
                        
        /// <summary>
        /// Empty here; UpdateDataSet calls it with LOCATIONTABLENAME and a code no longer than
        /// myLocationCodeSize.
        /// </summary>
        protected virtual void AutoCreate(string tableName, string createValue)
        {
            
        }

    }
}
