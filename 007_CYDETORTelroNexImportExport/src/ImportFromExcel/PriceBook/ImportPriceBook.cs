/*
 * Imports price book rows from tab-delimited spreadsheet text, checks each row against the
 * database, and marks it new, update or error. The first text row is the header: its upper-cased
 * names are kept in myTextCols, and the values underneath are copied into myImportPriceBookTable
 * by name. Subclasses fill in the load hooks; the base class then validates every row through
 * UpdateDataSet, which uses the loaded price book and lookup tables. Each row collects its
 * messages in StatusDesc, its outcome in Status and its result in Successed. SaveDataSet hands the
 * rows to the PriceBook hook and, if that succeeds, removes the rows flagged IsImported.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Windows.Forms;
using System.Security;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBook
{
    /// <summary>
    /// Base for database-specific price book importers; instances come from Create, and the virtual
    /// hooks at the end do the database work.
    /// </summary>
    public class ImportPriceBook
    {
        /// <summary>
        /// Name of the table in myDBPriceBookDataSet that holds existing price book rows;
        /// UpdateDataSet searches it to decide between insert and update.
        /// </summary>
        protected const string PRICEBOOKTABLENAME = "PriceBook";
        /// <summary>
        /// The next four constants name the lookup tables read from myFKDataSet.
        /// PRICECATEGORYTABLENAME is also used as the import column name and as that table's key
        /// column.
        /// </summary>
        protected const string DEBTORTABLENAME = "Debtor";
        protected const string CREDITORTABLENAME = "Creditor";
        protected const string ITEMTABLENAME = "Item";
        protected const string ITEMUOMTABLENAME = "ItemUOM";
        protected const string PRICECATEGORYTABLENAME = "PriceCategory";
        /// <summary>
        /// Database settings set by Create; CheckPriceBookTableUDFField and
        /// GetUserDefinedDataTypeLength query through them.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Working table of imported rows: the typed price book columns, one extra column per
        /// user-defined field, and the RowNo, Successed, Status, StatusDesc and IsImported
        /// bookkeeping columns.
        /// </summary>
        private DataTable myImportPriceBookTable;
        protected DataSet myDBPriceBookDataSet;
        /// <summary>
        /// Holds the Debtor, Creditor, Item, ItemUOM and PriceCategory tables. UpdateDataSet calls
        /// Rows.Find and Rows.Contains on them, so each one needs a primary key.
        /// </summary>
        protected DataSet myFKDataSet;
        /// <summary>
        /// May start false and still become true during a run, when the user answers Yes with
        /// "always" in the price category prompt.
        /// </summary>
        private bool autoCreatePriceCategory = false;
        /// <summary>
        /// Upper-cased header names of the last import, in file order; the col...Index fields point
        /// into this array.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Only the exact value "Error" is tested: in that case a row whose key is already in the
        /// database is marked as an error. Any other value lets such rows go through as updates.
        /// </summary>
        private string duplicateRecordAction = "Error";

        // UDF
        protected UDFTable myDtblUDF;
        /// <summary>
        /// User-defined field definitions for "ItemPrice", loaded by CheckPriceBookTableUDFField.
        /// </summary>
        public UDFTable UDFDataTable
        {
            get { return this.myDtblUDF; }
        }
        // End UDF

        #region Excel column index
        private int colItemCodeIndex = -1;
        /// <summary>
        /// Each index is the header position of that column in myTextCols, or -1 when the file
        /// lacks it; TextColumnIndex fills them.
        /// </summary>
        private int colUOMIndex = -1;
        private int colAccNoIndex = -1;
        private int colPriceCategoryIndex = -1;
        private int colSuppCustItemCodeIndex = -1;
        private int colRefIndex = -1;
        private int colUseFixedPriceIndex = -1;
        private int colFixedPriceIndex = -1;
        private int colFixedDetailDiscountIndex = -1;
        private int colQty1Index = -1;
        private int colPrice1Index = -1;
        private int colDetailDiscount1Index = -1;
        private int colQty2Index = -1;
        private int colPrice2Index = -1;
        private int colDetailDiscount2Index = -1;
        private int colQty3Index = -1;
        private int colPrice3Index = -1;
        private int colDetailDiscount3Index = -1;
        private int colQty4Index = -1;
        private int colPrice4Index = -1;
        private int colDetailDiscount4Index = -1;
        private int colFOCLevelIndex = -1;
        private int colFocQtyIndex = -1;
        private int colBonusPointQtyIndex = -1;
        private int colBonusPointIndex = -1;

        /// <summary>
        /// These read-only properties expose the header positions; each stays -1 until an import
        /// has run TextColumnIndex.
        /// </summary>
        public int ColItemCodeIndex { get { return this.colItemCodeIndex; } }
        public int ColUOMIndex { get { return this.colUOMIndex; } }
        public int ColAccNoIndex { get { return this.colAccNoIndex; } }
        public int ColPriceCategoryIndex { get { return this.colPriceCategoryIndex; } }
        public int ColSuppCustItemCodeIndex { get { return this.colSuppCustItemCodeIndex; } }
        public int ColRefIndex { get { return this.colRefIndex; } }
        public int ColUseFixedPriceIndex { get { return this.colUseFixedPriceIndex; } }
        public int ColFixedPriceIndex { get { return this.colFixedPriceIndex; } }
        public int ColFixedDetailDiscountIndex { get { return this.colFixedDetailDiscountIndex; } }
        public int ColQty1Index { get { return this.colQty1Index; } }
        public int ColPrice1Index { get { return this.colPrice1Index; } }
        public int ColDetailDiscount1Index { get { return this.colDetailDiscount1Index; } }
        public int ColQty2Index { get { return this.colQty2Index; } }
        public int ColPrice2Index { get { return this.colPrice2Index; } }
        public int ColDetailDiscount2Index { get { return this.colDetailDiscount2Index; } }
        public int ColQty3Index { get { return this.colQty3Index; } }
        public int ColPrice3Index { get { return this.colPrice3Index; } }
        public int ColDetailDiscount3Index { get { return this.colDetailDiscount3Index; } }
        public int ColQty4Index { get { return this.colQty4Index; } }
        public int ColPrice4Index { get { return this.colPrice4Index; } }
        public int ColDetailDiscount4Index { get { return this.colDetailDiscount4Index; } }
        public int ColFOCLevelIndex { get { return this.colFOCLevelIndex; } }
        public int ColFocQtyIndex { get { return this.colFocQtyIndex; } }
        public int ColBonusPointQtyIndex { get { return this.colBonusPointQtyIndex; } }
        public int ColBonusPointIndex { get { return this.colBonusPointIndex; } }
        #endregion
        /// <summary>
        /// The setter swaps in a whole table; a replacement needs the same column names, because
        /// validation reads them directly.
        /// </summary>
        public DataTable ImportPriceBookTable { get { return this.myImportPriceBookTable; } set { this.myImportPriceBookTable = value; } }
        /// <summary>
        /// The next six properties read from the datasets that the load hooks fill; they only have
        /// tables once LoadPriceBookTable and LoadFKTable have run.
        /// </summary>
        public DataTable PriceBookTable { get { return this.myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME]; } }
        public DataTable DebtorTable { get { return this.myFKDataSet.Tables[DEBTORTABLENAME]; } }
        public DataTable CreditorTable { get { return this.myFKDataSet.Tables[CREDITORTABLENAME]; } }
        public DataTable ItemTable { get { return this.myFKDataSet.Tables[ITEMTABLENAME]; } }
        public DataTable ItemUOMTable { get { return this.myFKDataSet.Tables[ITEMUOMTABLENAME]; } }
        public DataTable PriceCategoryTable { get { return this.myFKDataSet.Tables[PRICECATEGORYTABLENAME]; } }
        public DataSet DBPriceBookDataSet { get { return myDBPriceBookDataSet; } set { myDBPriceBookDataSet = value; } }
        public bool AutoCreatePriceCategory { get { return autoCreatePriceCategory; } set { autoCreatePriceCategory = value; } }
        public string[] TextCols { get { return myTextCols; } set { myTextCols = value; } }
        public DBSetting DBSetting { get { return this.myDBSetting; } set { myDBSetting = value; } }
        private string myError;
        /// <summary>
        /// Collects one localized line for each unknown header column; ImportFromTabDelimitedText
        /// resets it at the start of each import.
        /// </summary>
        public string Error { get { return this.myError; } set { this.myError = value; } }
        public string DuplicateRecordAction { get { return this.duplicateRecordAction; } set { this.duplicateRecordAction = value; } }

        /// <summary>
        /// Builds the empty import table first, so that CheckPriceBookTableUDFField can add its
        /// columns to it later.
        /// </summary>
        internal ImportPriceBook()
        {
            this.CreatePriceBookTable();
        }

        /// <summary>
        /// Picks the importer for the server type. Only SQL servers get an instance
        /// (ImportPriceBookSQL); any other type goes to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ImportPriceBook Create(DBSetting dbSetting)
        {
            ImportPriceBook m = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                m = new ImportPriceBookSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The settings must be assigned before the user-defined field check, because UDFTable
            // is built from myDBSetting.
            m.myDBSetting = dbSetting;

            // UDF
            m.CheckPriceBookTableUDFField();

            // The returned importer already has its user-defined columns added, so headers such as
            // "UDF_Colour" are recognised on import.
            return m;
        }

        /// <summary>
        /// Returns true when at least one data row was loaded and validated. It returns false for
        /// empty text, or when the header lacks ITEMCODE or UOM. Unknown header names don't stop
        /// the import: they are only reported through Error.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            // Messages from an earlier import are cleared before new ones are appended.
            myError = "";

            // Parses the text into a table whose first row is the header, so a file with only a
            // header row still has one row here.
            DataTable dtblExcel = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dtblExcel.Rows.Count == 0)
                return false;

            // The header names are upper-cased. The import table's column lookups (Contains,
            // IndexOf) ignore case, so "ITEMCODE" still finds the "ItemCode" column.
            this.myTextCols = new string[dtblExcel.Columns.Count];

            for (int i = 0; i < dtblExcel.Columns.Count; i++)
                this.myTextCols[i] = dtblExcel.Rows[0][i].ToString().ToUpper();

            // Check Column Name Validity
            // Remove All Old Rows From Datatable
            this.myImportPriceBookTable.Clear();
            // Both flags are set on trimmed names, so " itemcode " still counts as present here.
            bool hasItemCol = false;
            bool hasUOMCol = false;
            foreach (string colName in this.myTextCols)
            {
                if (colName.ToUpper().Trim() == "ITEMCODE") hasItemCol = true;
                if (colName.ToUpper().Trim() == "UOM") hasUOMCol = true;

                // An unknown column only adds a message; its values are skipped later, because
                // IndexOf returns -1 for it.
                if (!myImportPriceBookTable.Columns.Contains(colName))
                {
                    myError += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, colName) + Environment.NewLine;
                }
            }

            // Rows were already cleared above, so this early return leaves the import table empty.
            if (!hasItemCol || !hasUOMCol)
                return false;

            // Starts at 1 to skip the header row; with a header and three data rows, the rows get
            // RowNo 1, 2 and 3.
            for (int i = 1; i < dtblExcel.Rows.Count; i++)
            {
                DataRow r1 = dtblExcel.Rows[i];
                DataRow r2 = myImportPriceBookTable.NewRow();
                r2.BeginEdit();

                for (int j = 0; j < this.myTextCols.Length; j++)
                {
                    string colName = this.myTextCols[j];
                    // Looks the column up by header name and ignores case, so the file's column
                    // order doesn't need to match the table's.
                    int index = this.myImportPriceBookTable.Columns.IndexOf(colName);

                    if (index >= 0)
                    {
                        try
                        {
                            // Trailing spaces are removed before the value is stored. A value the
                            // typed column can't take, such as "abc" in Qty1, is dropped by the
                            // empty catch and leaves the column at its default or null.
                            r2[index] = r1[j].ToString().TrimEnd();
                        }
                        catch { } // No matter error, just ignore it
                    }
                }

                // RowNo keeps the position in the text, so a message can point to the line in the
                // file.
                r2["RowNo"] = i;
                r2.EndEdit();
                this.myImportPriceBookTable.Rows.Add(r2);
            }

            // Order matters: the existing price book and lookup tables must be loaded before
            // InsertIntoDataSet validates rows against them.
            LoadPriceBookTable();
            LoadFKTable();
            this.InsertIntoDataSet();


            // Accepting changes marks the validation results as the baseline, so the rows show as
            // Unchanged afterwards.
            this.myImportPriceBookTable.AcceptChanges();

            if (myImportPriceBookTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Adds one column named "UDF_" plus the field name for each "ItemPrice" user-defined
        /// field. Checkbox maps to bool, Date to DateTime, Decimal to decimal, Integer to int, and
        /// any other type to string. Each column takes the field's default value, so rows created
        /// later start with it.
        /// </summary>
        public void CheckPriceBookTableUDFField()
        {
            myDtblUDF = new UDFTable("ItemPrice", myDBSetting);

            for (int i = 0; i < myDtblUDF.Count; i++)
            {
                Type colType = null;
                if (myDtblUDF[i].Type == UDFType.CheckBox)
                    colType = typeof(bool);
                else if (myDtblUDF[i].Type == UDFType.Date)
                    colType = typeof(DateTime);
                else if (myDtblUDF[i].Type == UDFType.Decimal)
                    colType = typeof(decimal);
                else if (myDtblUDF[i].Type == UDFType.Integer)
                    colType = typeof(int);
                else
                    colType = typeof(string);

                // Column names have to be unique in a DataTable, so this runs once per instance;
                // Create does that.
                myImportPriceBookTable.Columns.Add(AddColumn("UDF_" + myDtblUDF[i].Name, colType, true, myDtblUDF[i].Properties.DefaultValue));
            }
        }      
        
        /// <summary>
        /// Removes every row whose IsImported flag is true, leaving the other rows in the table.
        /// </summary>
        private void ClearRowThatImported()
        {
            // The filter is evaluated by DataTable.Select; rows whose IsImported is null don't
            // match and are kept.
            DataRow[] ra = myImportPriceBookTable.Select("IsImported = True");
            foreach (DataRow row in ra)
                myImportPriceBookTable.Rows.Remove(row);
        }

        /// <summary>
        /// Header positions are resolved first because CheckStringLength reads them. Rows are then
        /// validated one by one in table order, so earlier rows set the Status that the duplicate
        /// check on later rows looks at.
        /// </summary>
        private void InsertIntoDataSet()
        {
            this.TextColumnIndex();
            for (int i = 0; i < this.myImportPriceBookTable.Rows.Count; i++)
            {
                DataRow dr = this.myImportPriceBookTable.Rows[i];
                this.UpdateDataSet(dr, true);
            }
        }

        /// <summary>
        /// Returns the result of the PriceBook hook. The base hook returns false, so in the base
        /// class nothing is removed.
        /// </summary>
        public bool SaveDataSet()
        {
            if (this.PriceBook() == true)
            {
                // Removing imported rows leaves only the rows that weren't saved, for example for
                // another attempt.
                ClearRowThatImported();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates one import row. Every failed check appends its message to StatusDesc and
        /// clears canUpdate, so one row can gather several messages. At the end the row is marked
        /// Error, New or Update, and Successed is set to match. Missing price categories may be
        /// created here, either through the auto-create flag or after asking the user in a dialog.
        /// Public, so a single edited row can be checked again later.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent, bool isFirstRun)
        {
            bool canUpdate = true;
            bool isInsert = false;
            // Check Whether this is an Insert or Update
            string filter;
            // The key is ItemCode plus UOM, with PriceCategory and AccNo added only when they are
            // non-empty. For example, ItemCode A1, UOM PCS and AccNo 300-001 give: ItemCode = 'A1'
            // AND UOM = 'PCS' AND AccNo = '300-001'. Each value passes through
            // StringHelper.ToSingleQuoteString before it is put in quotes.
            filter = "ItemCode = '" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString())
                + "' AND UOM = '" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "' ";

            if (rCurrent[PRICECATEGORYTABLENAME].ToString().Length > 0)
                filter += " AND PriceCategory = '" + StringHelper.ToSingleQuoteString(rCurrent[PRICECATEGORYTABLENAME].ToString()) + "' ";

            // This clause has no leading space; the clauses before it end with "' ", so the filter
            // still parses.
            if (rCurrent["AccNo"].ToString().Length > 0)
                filter += "AND AccNo = '" + StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString()) + "'";

            // No matching existing price book row means the row counts as an insert; any match
            // makes it an update.
            if (myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME].Select(filter).Length == 0)
                isInsert = true;
                        
            // Find uses PriceCategoryTable's primary key and the untrimmed cell value.
            DataRow rPriceCategory = PriceCategoryTable.Rows.Find(rCurrent[PRICECATEGORYTABLENAME]);  
            // Earlier messages are cleared so that validating a row again starts fresh.
            if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
                rCurrent["StatusDesc"] = System.DBNull.Value;


            // Category not found by its untrimmed value. ItemCode is checked for emptiness here,
            // and a trimmed category code that is missing from the lookup table goes to
            // auto-create or to the prompt.
            if (rPriceCategory == null)
            {
                this.CheckRequiredColumn("ItemCode", rCurrent, ref canUpdate);
                // Check PriceCategory exist in AR Area
                string priceCategoryCode = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                // A blank category skips this block entirely; an empty category is only rejected
                // later, when AccNo is also empty.
                if (priceCategoryCode.Length > 0 && !this.PriceCategoryTable.Rows.Contains(priceCategoryCode))
                {
                    if (autoCreatePriceCategory == true)
                    {
                        // Codes longer than 12 characters are never auto-created; the row gets the
                        // cannot-create message instead.
                        if (priceCategoryCode.Length <= 12)
                            AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategoryCode);
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        // Without auto-create, the user is asked for this row's code, item and
                        // UOM.
                        using (FormYesNoAlways f = new FormYesNoAlways(
                            Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForItemCodeAndUOMNotExist, priceCategoryCode, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()),
                            Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                        {
                            // Answering Yes creates the category. With "always" ticked, IsAlways
                            // turns on autoCreatePriceCategory, so later missing categories are
                            // created without asking.
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                this.autoCreatePriceCategory = f.IsAlways;

                                // The same 12-character limit as on the auto-create path, applied
                                // to the trimmed code.
                                if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
                                    AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                // Answering No rejects only this row; later rows with a missing
                                // category ask again.
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }
            else
            {
                // Category found by its untrimmed value. A trimmed code that differs from it,
                // ignoring case, and is itself missing gets the same auto-create or prompt
                // handling as above.
                string priceCategoryCode = rCurrent[PRICECATEGORYTABLENAME].ToString().Trim();
                // When the trimmed code equals the found key, ignoring case, the row just uses the
                // existing category and nothing is created.
                if (string.Compare(priceCategoryCode, rPriceCategory[PRICECATEGORYTABLENAME].ToString(), true) != 0 && priceCategoryCode.Length > 0 && !this.PriceCategoryTable.Rows.Contains(priceCategoryCode))
                {
                    if (autoCreatePriceCategory == true)
                    {
                        if (priceCategoryCode.Length <= 12)
                            AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, priceCategoryCode);
                        else
                        {
                            canUpdate = false;
                            rCurrent.BeginEdit();
                            rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                            rCurrent.EndEdit();
                        }
                    }
                    else
                    {
                        using (FormYesNoAlways f = new FormYesNoAlways(
                            Localizer.GetString(ImportExportStringId.ConfirmMessage_PriceCategoryForItemCodeAndUOMNotExist, priceCategoryCode, rCurrent["ItemCode"].ToString(), rCurrent["UOM"].ToString()), 
                            Localizer.GetString(ImportExportStringId.Code_CreatePriceCategory)))
                        {
                            if (f.ShowDialog() == DialogResult.Yes)
                            {
                                this.autoCreatePriceCategory = f.IsAlways;

                                if (rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 12)
                                    AutoCreateWithoutIsActive(PRICECATEGORYTABLENAME, PRICECATEGORYTABLENAME, rCurrent[PRICECATEGORYTABLENAME].ToString().Trim());
                                else
                                {
                                    canUpdate = false;
                                    rCurrent.BeginEdit();
                                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotCreatePriceCategory) + Environment.NewLine;
                                    rCurrent.EndEdit();
                                }
                            }
                            else
                            {
                                canUpdate = false;
                                rCurrent.BeginEdit();
                                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_PriceCategoryNotExist) + Environment.NewLine;
                                rCurrent.EndEdit();
                            }
                        }
                    }
                }
            }

            //Check ItemCode exist in Item table
            if (rCurrent["ItemCode"].ToString().Trim().Length > 0 && !this.ItemTable.Rows.Contains(rCurrent["ItemCode"]))
            {
                // Only a non-empty ItemCode is looked up; an empty one gets its own message
                // further down.
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            //Check ItemCode and UOM same in ItemUOM table
            if (!this.ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                // The ItemUOM key is ItemCode plus UOM, so a valid item with a UOM it doesn't have
                // fails here. This check also runs when ItemCode is empty.
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_UOMNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            // Check AccNo exist in AR/AP Area
            if (rCurrent["AccNo"].ToString().Trim().Length > 0 && !this.DebtorTable.Rows.Contains(rCurrent["AccNo"]) && !this.CreditorTable.Rows.Contains(rCurrent["AccNo"]))
            {
                // An account number passes if it is on either the debtor table or the creditor
                // table.
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_AccountNoNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            // The eight checks from here on each reject a negative quantity, price or fixed price
            // with its own message; zero is allowed.
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Qty1"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty1MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Price1"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price1MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Qty2"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty2MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Price2"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price2MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
           if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Qty3"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty3MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Price3"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price3MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Qty4"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Qty4MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["Price4"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_Price4MustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            if (CYDETOR.Data.Convert.ToDecimal(rCurrent["FixedPrice"]) < 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_FixedPriceMustGreaterOrEqualToZero) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Tested separately from the item lookup above, which skips empty codes.
            if (rCurrent["ItemCode"].ToString().Trim().Length <= 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ItemCodeMustAtLeast1Char) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Must have either priceCategory / AccNo
            if (rCurrent["AccNo"].ToString().Trim().Length <= 0 && rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length <= 0)
            {
                // The row needs a price category or an account number; this branch handles the
                // case where both are blank.
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotHavePriceCategoryAndAccNoTogether) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // Cannot have both accNo & priceCategory
            if (rCurrent["AccNo"].ToString().Trim().Length > 0 && rCurrent[PRICECATEGORYTABLENAME].ToString().Trim().Length > 0)
            {
                // Both filled is rejected too, so each row carries exactly one of the two.
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_CannotHavePriceCategoryAndAccNoTogether) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            //Check Length

            this.CheckStringLength(this.colItemCodeIndex, rCurrent, this.GetUserDefinedDataTypeLength("d_ItemCode", 30), ref canUpdate);
            // The limits for item code, UOM, price category and account number come from
            // user-defined SQL types (d_ItemCode and so on), with the second argument as fallback.
            // These lookups run for every validated row.
            this.CheckStringLength(this.colUOMIndex, rCurrent, this.GetUserDefinedDataTypeLength("d_UOM", 8), ref canUpdate);
            this.CheckStringLength(this.colPriceCategoryIndex, rCurrent, this.GetUserDefinedDataTypeLength("d_PriceCategory", 12), ref canUpdate);
            this.CheckStringLength(this.colAccNoIndex, rCurrent, this.GetUserDefinedDataTypeLength("d_AccNo", 12), ref canUpdate);
            this.CheckStringLength(this.colSuppCustItemCodeIndex, rCurrent, this.GetUserDefinedDataTypeLength("d_ItemCode", 30), ref canUpdate);
            // Fixed limits: Ref 80, UseFixedPrice 1, and 20 for each discount text.
            this.CheckStringLength(this.colRefIndex, rCurrent, 80, ref canUpdate);
            this.CheckStringLength(this.colUseFixedPriceIndex, rCurrent, 1, ref canUpdate);
            this.CheckStringLength(this.colFixedDetailDiscountIndex, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colDetailDiscount1Index, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colDetailDiscount2Index, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colDetailDiscount3Index, rCurrent, 20, ref canUpdate);
            this.CheckStringLength(this.colDetailDiscount4Index, rCurrent, 20, ref canUpdate);

            // Only rows that passed every check reach the duplicate checks.
            if (canUpdate)
            {
                // Finds import rows with the same key whose Status is 'NEW'. During the first pass
                // these can only be earlier rows, so the first row with a key is accepted and
                // later ones with the same key are flagged.
                DataRow[] sameKeyNewRows = myImportPriceBookTable.Select(filter + " AND (Status = 'NEW')");
                // This row itself may be the single match, for example when it is validated again
                // after being marked new; that case is not a duplicate.
                if (sameKeyNewRows.Length > 1 || (sameKeyNewRows.Length == 1 && sameKeyNewRows[0] != rCurrent))
                {
                    // For a duplicate within the file, StatusDesc is replaced rather than appended
                    // to, so it shows only the record-exists message.
                    rCurrent["Successed"] = false;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] = Localizer.GetString(ImportExportStringId.ErrorMessage_RecordExist);
                    canUpdate = false;
                }
                else if (this.duplicateRecordAction == "Error" && !isInsert)
                {
                    // The key is already in the database and duplicates must be errors. canUpdate
                    // stays true here, but the row is still marked Error and not saved as an
                    // update.
                    rCurrent["Successed"] = false;
                    rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                    rCurrent["StatusDesc"] = Localizer.GetString(ImportExportStringId.ErrorMessage_RecordExist);
                }
                else
                {
                    // The key lookup decides the label: New for a key not yet in the price book,
                    // Update for an existing one.
                    if (isInsert == true)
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
            }
            else
            {
                // A row that failed any check keeps every appended message in StatusDesc.
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportExportStringId.Code_Error);
                rCurrent.EndEdit();
            }
        }



        /// <summary>
        /// Reads the precision of a user-defined SQL type by name (xusertype &gt; 256 picks user
        /// types) and falls back to defaultLength when the query returns no row.
        /// </summary>
        private int GetUserDefinedDataTypeLength(string dataTypeName, int defaultLength)
        {
            // The type name is passed as a query parameter, not built into the SQL text.
            object dataTypeLength = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?", dataTypeName);
            if (dataTypeLength != null)
                defaultLength = CYDETOR.Data.Convert.ToInt32(dataTypeLength);
            return defaultLength;
        }

        /// <summary>
        /// Checks the text length of one imported column. Checks for columns the file doesn't have
        /// are skipped, and a value longer than the limit adds a message naming the column.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            // -1 means the header was not in the file, so there is nothing to check.
            if (textColIndex == -1) return;
            // The column is looked up by its header name, ignoring case. A cell value is converted
            // with ToString, so a null value has length 0 and passes.
            if (rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0)
                if (rCurrent[myTextCols[textColIndex]].ToString().Length > length)
                {
                    canUpdate = false;
                    rCurrent.BeginEdit();
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportExportStringId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                    rCurrent.EndEdit();
                }
        }

        /// <summary>
        /// Adds an empty-column message when the named column exists and its value is an empty
        /// string or null.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            // A column missing from the table is skipped, not treated as an error.
            if (!(rCurrent.Table.Columns.Contains(columnName))) return;
            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"]
                    + Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Records where each known column sits in the header. IndexOf needs an exact match against
        /// the upper-cased names, which are not trimmed, so a header with spaces around it gives -1
        /// here.
        /// </summary>
        private void TextColumnIndex()
        {
            this.colItemCodeIndex = Array.IndexOf(myTextCols, "ITEMCODE");
            this.colUOMIndex = Array.IndexOf(myTextCols, "UOM");


            this.colPriceCategoryIndex = Array.IndexOf(myTextCols, "PRICECATEGORY");

            this.colAccNoIndex = Array.IndexOf(myTextCols, "ACCNO");
            this.colSuppCustItemCodeIndex = Array.IndexOf(myTextCols, "SUPPCUSTITEMCODE");
            this.colRefIndex = Array.IndexOf(myTextCols, "REF");
            this.colUseFixedPriceIndex = Array.IndexOf(myTextCols, "USEFIXEDPRICE");
            this.colFixedPriceIndex = Array.IndexOf(myTextCols, "FIXEDPRICE");
            this.colFixedDetailDiscountIndex = Array.IndexOf(myTextCols, "FIXEDDETAILDISCOUNT");
            this.colQty1Index = Array.IndexOf(myTextCols, "QTY1");
            this.colPrice1Index = Array.IndexOf(myTextCols, "PRICE1");
            this.colDetailDiscount1Index = Array.IndexOf(myTextCols, "DETAILDISCOUNT1");
            this.colQty2Index = Array.IndexOf(myTextCols, "QTY2");
            this.colPrice2Index = Array.IndexOf(myTextCols, "PRICE2");
            this.colDetailDiscount2Index = Array.IndexOf(myTextCols, "DETAILDISCOUNT2");
            this.colQty3Index = Array.IndexOf(myTextCols, "QTY3");
            this.colPrice3Index = Array.IndexOf(myTextCols, "PRICE3");
            this.colDetailDiscount3Index = Array.IndexOf(myTextCols, "DETAILDISCOUNT3");
            this.colQty4Index = Array.IndexOf(myTextCols, "QTY4");
            this.colPrice4Index = Array.IndexOf(myTextCols, "PRICE4");
            this.colDetailDiscount4Index = Array.IndexOf(myTextCols, "DETAILDISCOUNT4");
            this.colFOCLevelIndex = Array.IndexOf(myTextCols, "FOCLEVEL");
            this.colFocQtyIndex = Array.IndexOf(myTextCols, "FOCQTY");
            this.colBonusPointQtyIndex = Array.IndexOf(myTextCols, "BONUSPOINTQTY");
            this.colBonusPointIndex = Array.IndexOf(myTextCols, "BONUSPOINT");

        }
        /// <summary>
        /// Builds the import table's fixed columns; user-defined columns are added later by
        /// CheckPriceBookTableUDFField.
        /// </summary>
        private void CreatePriceBookTable()
        {
            myImportPriceBookTable = new DataTable();
            // UseFixedPrice is the only column that rejects null, and it defaults to 'F'. The last
            // five columns hold row bookkeeping, not imported data.
            myImportPriceBookTable.Columns.AddRange(new DataColumn[]{
                AddColumn("ItemCode", typeof(string), true),
                AddColumn("UOM", typeof(string), true),
                AddColumn(PRICECATEGORYTABLENAME, typeof(string), true),
                AddColumn("AccNo", typeof(string), true),
                AddColumn("SuppCustItemCode", typeof(string), true),
                AddColumn("Ref", typeof(string), true),
                AddColumn("UseFixedPrice", typeof(string), false, 'F'),
                AddColumn("FixedPrice", typeof(decimal), true),
                AddColumn("FixedDetailDiscount", typeof(string), true),
                AddColumn("Qty1", typeof(decimal), true),
                AddColumn("Price1", typeof(decimal), true),
                AddColumn("DetailDiscount1", typeof(string), true),
                AddColumn("Qty2", typeof(decimal), true),
                AddColumn("Price2", typeof(decimal), true),
                AddColumn("DetailDiscount2", typeof(string), true),
                AddColumn("Qty3", typeof(decimal), true),
                AddColumn("Price3", typeof(decimal), true),
                AddColumn("DetailDiscount3", typeof(string), true),
                AddColumn("Qty4", typeof(decimal), true),
                AddColumn("Price4", typeof(decimal), true),
                AddColumn("DetailDiscount4", typeof(string), true),
                AddColumn("FOCLevel", typeof(decimal), true),
                AddColumn("FOCQty", typeof(decimal), true),
                AddColumn("BonusPointQty", typeof(decimal), true),
                AddColumn("BonusPoint", typeof(decimal), true),
                AddColumn("RowNo", typeof(int), true),
                AddColumn("Successed", typeof(bool), true),
                AddColumn("Status", typeof(string), true),
                AddColumn("StatusDesc", typeof(string), true),
                AddColumn("IsImported", typeof(bool), true)
            });
        }

        /// <summary>
        /// Shortcut for a column with no default value.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        /// <summary>
        /// Builds a detached column whose caption equals its name; the caller adds it to a table.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            DataColumn col = new DataColumn();
            col.DataType = columnType;
            col.AllowDBNull = allowDBNull;
            // A null default leaves the column's own default as it is, rather than setting it to
            // null.
            if (defaultValue != null)
                col.DefaultValue = defaultValue;
            col.Caption = columnName;
            col.ColumnName = columnName;

            return col;
        }

        /// <summary>
        /// Hook that loads existing price book rows into myDBPriceBookDataSet under
        /// PRICEBOOKTABLENAME; the base version loads nothing and returns -1.
        /// </summary>
        protected virtual int LoadPriceBookTable()
        {
            return -1;
        }

        /// <summary>
        /// Hook that fills myFKDataSet with the lookup tables and their primary keys; the base
        /// version does nothing.
        /// </summary>
        protected virtual void LoadFKTable()
        {
        }

        /// <summary>
        /// Hook for creating a missing lookup value, here a price category, from a single code; the
        /// base version does nothing.
        /// </summary>
        protected virtual void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
        }
        /// <summary>
        /// Hook that saves the validated rows; SaveDataSet only clears imported rows when it
        /// returns true. The base version returns false.
        /// </summary>
        protected virtual bool PriceBook()
        {
            return false;
        }
    }
}
