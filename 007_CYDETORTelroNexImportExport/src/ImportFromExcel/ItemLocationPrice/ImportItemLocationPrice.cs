/*
 * Turns tab-delimited text, whose first row holds the column headers, into a staging table of
 * item, UOM and location price rows. It checks each row against the database and records a per-row
 * status before anything is saved. ImportFromTabDelimitedText normalizes the headers and copies
 * the cells into the staging table. It then calls the virtual loaders for the existing
 * ItemLocationPrice rows and the Item, ItemUOM and Location key tables, and runs every row through
 * UpdateDataSet, which fills Status, StatusDesc and Successed. SaveDataSet hands the rows to the
 * database-specific SaveItemLocationPrice and drops the rows that were marked IsImported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemLocationPrice
{
    public class ImportItemLocationPrice
    {
        protected const string ITEMLOCATIONPRICETABLENAME = "ItemLocationPrice";
        /// <summary>
        /// LOCATIONTABLENAME also serves as the name of the staging column Location, so the same
        /// constant indexes both the key table and the row cell.
        /// </summary>
        protected const string LOCATIONTABLENAME = "Location";
        protected const string ITEMTABLENAME = "Item";
        protected const string ITEMUOMTABLENAME = "ItemUOM";


        /// <summary>
        /// Assigned by Create and used for all database access here, including the systypes length
        /// lookups.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Built in the constructor. It holds one row per data line of the imported text, plus the
        /// result columns RowNo, Successed, Status, StatusDesc and IsImported.
        /// </summary>
        private DataTable myImportItemLocationPriceTable;
        protected DataSet myDBItemLocationPriceDataSet;
        protected DataSet myFKDataSet;
        /// <summary>
        /// Normalized header names in the order they appear in the text, so position j here matches
        /// cell j of each text row. TextColumnIndex and CheckStringLength look columns up by these
        /// positions.
        /// </summary>
        private string[] myTextCols;
        /// <summary>
        /// Only the exact string "Update" turns off the in-file duplicate-key check in
        /// UpdateDataSet. Null or any other value keeps the check on.
        /// </summary>
        private string duplicateAction;
        /// <summary>
        /// These are positions of the known headers within myTextCols, not within the staging
        /// table, and -1 when a header is absent. TextColumnIndex sets them before validation.
        /// </summary>
        private int colItemCodeIndex;
        private int colUOMIndex;
        private int colLocationIndex;
        private int colPriceIndex;
        private int colMinQtyIndex;
        private int colMaxQtyIndex;
        private int colNormalLevelIndex;
        private int colReOLevelIndex;
        /// <summary>
        /// Gets one localized line per header that has no matching staging column. It is reset at
        /// the start of each import, and an unknown header does not stop the import.
        /// </summary>
        private string myError;

        #region Public Properity
        public int ColItemCodeIndex
        {
            get { return colItemCodeIndex; }
        }
        public int ColUOMIndex
        {
            get { return colUOMIndex; }
        }
        public int ColLocationIndex
        {
            get { return colLocationIndex; }
        }
        public int ColPriceIndex
        {
            get { return colPriceIndex; }
        }
        public int ColMinQtyIndex
        {
            get { return colMinQtyIndex; }
        }
        public int ColMaxQtyIndex
        {
            get { return colMaxQtyIndex; }
        }
        public int ColNormalLevelIndex
        {
            get { return colNormalLevelIndex; }
        }
        public int ColReOLevelIndex
        {
            get { return colReOLevelIndex; }
        }
        public DataTable ImportItemLocationPriceTable
        {
            get { return this.myImportItemLocationPriceTable; }
            set { this.myImportItemLocationPriceTable = value; }
        }
        /// <summary>
        /// Existing database rows. This is null until LoadItemLocationPriceTable has created the
        /// data set.
        /// </summary>
        public DataTable ItemLocationPriceTable
        {
            get { return this.myDBItemLocationPriceDataSet.Tables[ITEMLOCATIONPRICETABLENAME]; }
        }
        /// <summary>
        /// The Location, Item and ItemUOM tables come from myFKDataSet, which LoadFKTable fills.
        /// UpdateDataSet calls Rows.Contains on them, which relies on their primary keys.
        /// </summary>
        public DataTable LocationTable
        {
            get { return this.myFKDataSet.Tables[LOCATIONTABLENAME]; }
        }
        public DataTable ItemTable
        {
            get { return this.myFKDataSet.Tables[ITEMTABLENAME]; }
        }
        public DataTable ItemUOMTable
        {
            get { return this.myFKDataSet.Tables[ITEMUOMTABLENAME]; }
        }
        /// <summary>
        /// The same data set that ItemLocationPriceTable reads from, so assigning it changes the
        /// table that SaveItemLocationPrice writes.
        /// </summary>
        public DataSet DBIphistDataSet
        {
            get { return this.myDBItemLocationPriceDataSet; }
            set { this.myDBItemLocationPriceDataSet = value; }
        }
        public string[] TextCols
        {
            get { return this.myTextCols; }
            set { this.myTextCols = value; }
        }
        public DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
            set
            {
                this.myDBSetting = value;
            }
        }
        public string Error
        {
            get { return this.myError; }
            set { this.myError = value; }
        }
        public string DuplicateAction
        {
            set { this.duplicateAction = value; }
            get { return this.duplicateAction; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Internal, so callers outside the assembly go through Create. The staging table exists
        /// from construction, before any import.
        /// </summary>
        internal ImportItemLocationPrice()
        {            
            CreateItemLocationPriceTable();
        }
        #endregion

        #region Create
        /// <summary>
        /// Only DBServerType.SQL yields an instance, the SQL subclass. Any other server type is
        /// passed to ThrowServerTypeNotSupportedException. The settings are stored on the instance
        /// after it is chosen.
        /// </summary>
        public static ImportItemLocationPrice Create(DBSetting dbSetting)
        {
            ImportItemLocationPrice result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new ImportItemLocationPriceSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            result.myDBSetting = dbSetting;
            return result;
        }
        #endregion

        #region ImportFromText
        /// <summary>
        /// Returns false when the text has no rows or no ITEMCODE header. Otherwise it returns true
        /// when at least one data row was staged.
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText)
        {
            myError = "";

            DataTable textTable;
            textTable = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (textTable.Rows.Count == 0) return false;

            myTextCols = new string[textTable.Columns.Count];
            for (int i = 0; i < textTable.Columns.Count; i++)
            {
                // Row 0 is the header. Trimming, removing spaces and upper-casing turn " Item
                // Code" into "ITEMCODE" and "Re O Level" into "REOLEVEL". DataTable column names
                // match regardless of case, so these still find columns such as ItemCode.
                myTextCols[i] = textTable.Rows[0][i].ToString().Trim().Replace(" ", "").ToUpper();
            }

            
            // Drops rows staged by any earlier import, including rows an earlier save left
            // unimported.
            myImportItemLocationPriceTable.Clear();

            bool skuCodeExist =false;

            foreach (string Columnname in myTextCols)
            {
                if (Columnname.ToUpper().Trim() == ("ITEMCODE"))
                    skuCodeExist = true;

                // An unknown header only adds to Error. Its cells are skipped below because
                // IndexOf returns -1 for it.
                if (!myImportItemLocationPriceTable.Columns.Contains(Columnname))
                {
                    myError = myError + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ColumnNameError, Columnname) + Environment.NewLine;
                }
            }

            if (skuCodeExist == false)
                return false;

            // Starts at 1 to skip the header. RowNo takes the text row index, so the first data
            // line is RowNo 1, and the duplicate check tells rows apart by it.
            for (int i = 1; i < textTable.Rows.Count; i++)
            {
                DataRow textRow = textTable.Rows[i];
                DataRow newRow = myImportItemLocationPriceTable.NewRow();
                newRow.BeginEdit();
                for (int j = 0; j < myTextCols.Length; j++)
                {
                    string colName = myTextCols[j];
                    int colIndex = myImportItemLocationPriceTable.Columns.IndexOf(colName);
                    try
                    {
                        // Numeric headers are converted to decimal. A value that fails conversion
                        // leaves the cell null and is recorded as a column error, which
                        // UpdateDataSet reports so the row is not saved.
                        if (colName.ToUpper().Trim() == ("PRICE")|| colName.ToUpper().Trim() == ("MINQTY") || colName.ToUpper().Trim() == ("MAXQTY")
                          || colName.ToUpper().Trim() == ("NORMALLEVEL") || colName.ToUpper().Trim() == ("REOLEVEL"))
                        {
                            newRow[colIndex] = CYDETOR.Data.Convert.ToDecimal(textRow[j]);
                        }
                        else if (colIndex >= 0) //dont allowed lost any data
                        {
                            try
                            {
                                // Text cells are trimmed only at the end. Leading spaces stay and
                                // count towards the length checks.
                                newRow[colIndex] = textRow[j].ToString().TrimEnd();
                            }
                            catch
                            { }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A conversion failure on a blank cell sets no column error, so an empty
                        // numeric cell does not fail the row.
                        if (colIndex >= 0 && textRow[j].ToString().Trim().Length != 0)
                            newRow.SetColumnError(colIndex, colName + ": " + ex.Message);
                    }
                }
                newRow["RowNo"] = i;
                newRow.EndEdit();
                myImportItemLocationPriceTable.Rows.Add(newRow);
            }

            // The existing rows and key tables must be loaded before InsertIntoDataSet, because
            // its validation reads them.
            LoadItemLocationPriceTable();
            LoadFKTable();
            InsertIntoDataSet();

            myImportItemLocationPriceTable.AcceptChanges();
            if (myImportItemLocationPriceTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Select returns an array, so removing rows while looping over it does not disturb the
        /// iteration.
        /// </summary>
        private void ClearRowThatImported()
        {
            foreach (DataRow row in myImportItemLocationPriceTable.Select("IsImported = True"))
            {
                myImportItemLocationPriceTable.Rows.Remove(row);
            }
        }

        /// <summary>
        /// TextColumnIndex must run first, because the length checks in UpdateDataSet read the
        /// positions it sets.
        /// </summary>
        private void InsertIntoDataSet()
        {
            TextColumnIndex();
            for (int i = 0; i < myImportItemLocationPriceTable.Rows.Count; i++)
            {
                DataRow rCurrent = myImportItemLocationPriceTable.Rows[i];
                UpdateDataSet(rCurrent);
            }
        }

        /// <summary>
        /// Imported rows are removed only when the save reports success. Failed or unsaved rows
        /// stay in the staging table with their status.
        /// </summary>
        public bool SaveDataSet()
        {
            if (SaveItemLocationPrice())
            {
                ClearRowThatImported();
                return true;
            }
            return false;
        }
        #endregion

        #region UpdateDataSet
        /// <summary>
        /// Validates one staged row and is public, so a row can be checked again. Each failed check
        /// appends a localized line to StatusDesc and clears canUpdate, and the row always ends
        /// with Successed and a Status of New, Update or Error. isNew is true when the item, UOM
        /// and location combination is not among the existing rows, or when any of the three is
        /// blank.
        /// </summary>
        public void UpdateDataSet(DataRow rCurrent)
        {
            bool canUpdate = true;
            bool isNew = false;

            // Clearing StatusDesc first keeps messages from an earlier validation of the same row
            // from piling up.
            if (rCurrent["StatusDesc"] != DBNull.Value && rCurrent["StatusDesc"].ToString().Length != 0)
            {
                rCurrent["StatusDesc"] = DBNull.Value;
            }

            if (rCurrent["ItemCode"].ToString().Trim().Length != 0 && rCurrent["UOM"].ToString().Trim().Length != 0 
                && rCurrent[LOCATIONTABLENAME].ToString().Trim().Length != 0)
            {
                if (ItemLocationPriceTable.Select("ItemCode ='" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString().Trim()) + "' AND UOM ='" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString().Trim()) + "' AND Location ='" + StringHelper.ToSingleQuoteString(rCurrent[LOCATIONTABLENAME].ToString().Trim()) + "'").Length == 0)
                {
                    isNew = true;
                }
            }
            else
                isNew = true;

            // Blank keys skip these existence checks, because CheckRequiredColumn below reports
            // them instead.
            if (rCurrent["ItemCode"].ToString().Trim().Length != 0 && !ItemTable.Rows.Contains(rCurrent["ItemCode"]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ItemCodeNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            // The ItemUOM lookup uses the pair (ItemCode, UOM) as its key, so a UOM that exists
            // only for another item fails here.
            if (rCurrent["UOM"].ToString().Trim().Length != 0 && !ItemUOMTable.Rows.Contains(new object[] { rCurrent["ItemCode"], rCurrent["UOM"] }))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ItemUOMNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            if (rCurrent[LOCATIONTABLENAME].ToString().Trim().Length != 0 && !LocationTable.Rows.Contains(rCurrent[LOCATIONTABLENAME]))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_LocationNotExist) + Environment.NewLine;
                rCurrent.EndEdit();
            }

            CheckRequiredColumn("ItemCode", rCurrent, ref canUpdate);
            CheckRequiredColumn("UOM", rCurrent, ref canUpdate);
            CheckRequiredColumn(LOCATIONTABLENAME, rCurrent, ref canUpdate);
            
            // Limits come from the user-defined types d_ItemCode, d_UOM and d_Location, falling
            // back to 30, 8 and 8. Numeric columns allow 18 characters of their text form.
            CheckStringLength(colItemCodeIndex, rCurrent, GetUserDefinedDataTypeLength("d_ItemCode", 30), ref canUpdate);
            CheckStringLength(ColUOMIndex, rCurrent, GetUserDefinedDataTypeLength("d_UOM", 8), ref canUpdate);
            CheckStringLength(colLocationIndex, rCurrent, GetUserDefinedDataTypeLength("d_Location", 8), ref canUpdate);
            CheckStringLength(colPriceIndex, rCurrent, 18, ref canUpdate);
            CheckStringLength(colMinQtyIndex, rCurrent, 18, ref canUpdate);
            CheckStringLength(colMaxQtyIndex, rCurrent, 18, ref canUpdate);
            CheckStringLength(colNormalLevelIndex, rCurrent, 18, ref canUpdate);
            CheckStringLength(colReOLevelIndex, rCurrent, 18, ref canUpdate);

            // A column error on a non-null value is cleared and ignored. A null value means the
            // conversion failed, so the stored message goes to StatusDesc and the row fails.
            foreach (DataColumn col in rCurrent.GetColumnsInError())
            {
                if (rCurrent[col] != DBNull.Value)
                {
                    rCurrent.SetColumnError(col, "");
                    continue;
                }
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + rCurrent.GetColumnError(col) + Environment.NewLine;
                rCurrent.EndEdit();
            }
            
            // Looks for another row with the same three keys that is already marked New or Update.
            // During InsertIntoDataSet the rows after the current one have no Status yet, so if
            // rows 2 and 5 share a key, only row 5 can find the other.
            if (duplicateAction != "Update")
            {
                string cmd = "";
                // Null keys are matched with "is null", because an equality test against a null
                // cell never matches in a DataTable filter.
                if (rCurrent["ItemCode"] == DBNull.Value)
                    cmd += "ItemCode is null ";
                else
                    cmd = cmd + "ItemCode = '" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "' ";

                if (rCurrent["UOM"] == DBNull.Value)
                    cmd += " AND UOM is null ";
                else
                    cmd = cmd + " AND UOM = '" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "' ";

                if (rCurrent[LOCATIONTABLENAME] == DBNull.Value)
                    cmd += " AND Location is null ";
                else
                    cmd = cmd + " AND Location = '" + StringHelper.ToSingleQuoteString(rCurrent[LOCATIONTABLENAME].ToString()) + "' ";

                cmd = cmd + " AND (Status = 'New' OR Status = 'Update') AND RowNo <> '" + rCurrent["RowNo"].ToString() + "'";

                DataRow[] isExistRows = myImportItemLocationPriceTable.Select(cmd);

                // The Status written here is provisional. The block below always overwrites it
                // from canUpdate and isNew.
                rCurrent.BeginEdit();
                if (isExistRows.Length != 0)
                {
                    rCurrent["Status"] = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_Error);
                    canUpdate = false;
                    rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_DuplicateRecord) + Environment.NewLine;
                }
                else
                {
                    rCurrent["Status"] = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_New);
                }
                rCurrent.EndEdit();
            }

            // Status is set to the localized code, while save compares against the literals "New"
            // and "Update". The two must agree for rows to be saved.
            if (canUpdate)
            {
                if (isNew)
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_New);
                    rCurrent.EndEdit();
                }
                else
                {
                    rCurrent.BeginEdit();
                    rCurrent["Successed"] = true;
                    rCurrent["Status"] = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_Update);
                    rCurrent.EndEdit();
                }
            }
            else
            {
                // Any failed check, including a duplicate key, ends here with Successed false.
                rCurrent.BeginEdit();
                rCurrent["Successed"] = false;
                rCurrent["Status"] = Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_Error);
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Counts rows by their localized Status. Doubling single quotes keeps a quote inside the
        /// text from ending the filter literal, and the two methods below work the same way.
        /// </summary>
        public int CalculateNewStatus()
        {
            return myImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_New).Replace("'", "''") + "'").Length;
        }

        public int CalculateUpdateStatus()
        {
            return myImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_Update).Replace("'", "''") + "'").Length;
        }

        public int CalculateErrorStatus()
        {
            return myImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportItemLocationPriceLocalizedId.Code_Error).Replace("'", "''") + "'").Length;
        }

        /// <summary>
        /// Reads prec from systypes for a user-defined type (xusertype above 256) with the given
        /// name. When the query returns null the default is kept, so a database without d_UOM gives
        /// 8.
        /// </summary>
        private int GetUserDefinedDataTypeLength(string dataTypeName, int defaultLength)
        {
            object result;

            result = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?", new object[] { dataTypeName });
            if (result != null)
            {
                defaultLength = CYDETOR.Data.Convert.ToInt32(result);
            }

            return defaultLength;
        }

        /// <summary>
        /// textColIndex is a position in myTextCols, and -1 means the header was absent, so nothing
        /// is checked. The value is measured as text: a Price of 1234.5 counts as 6 characters.
        /// </summary>
        private void CheckStringLength(int textColIndex, DataRow rCurrent, int length, ref bool canUpdate)
        {
            if (textColIndex == -1) return;
            if ((rCurrent.Table.Columns.IndexOf(myTextCols[textColIndex]) >= 0) && (rCurrent[myTextCols[textColIndex]].ToString().Length > length))
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ExceededLengthLimit2, myTextCols[textColIndex]) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// A null cell reads as an empty string, so both null and "" fail. A column missing from
        /// the table skips the check.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow rCurrent, ref bool canUpdate)
        {
            if (!rCurrent.Table.Columns.Contains(columnName)) return;
            if (rCurrent[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                rCurrent.BeginEdit();
                rCurrent["StatusDesc"] = rCurrent["StatusDesc"] + Localizer.GetString(ImportItemLocationPriceLocalizedId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                rCurrent.EndEdit();
            }
        }

        /// <summary>
        /// Matches the normalized upper-case, space-free names, so it must run after
        /// ImportFromTabDelimitedText has filled myTextCols.
        /// </summary>
        private void TextColumnIndex()
        {
            colItemCodeIndex = Array.IndexOf(myTextCols, "ITEMCODE");
            colUOMIndex = Array.IndexOf(myTextCols, "UOM");
            colLocationIndex = Array.IndexOf(myTextCols, "LOCATION");
            colPriceIndex = Array.IndexOf(myTextCols, "PRICE");
            colMinQtyIndex = Array.IndexOf(myTextCols, "MINQTY");
            colMaxQtyIndex = Array.IndexOf(myTextCols, "MAXQTY");
            colNormalLevelIndex = Array.IndexOf(myTextCols, "NORMALLEVEL");
            colReOLevelIndex = Array.IndexOf(myTextCols, "REOLEVEL");

        }
        #endregion

        #region Create MytrailTable
        /// <summary>
        /// Every column allows null, so adding a staged row never fails on missing cells. The last
        /// five columns hold row numbers and validation results rather than imported data.
        /// </summary>
        private void CreateItemLocationPriceTable()
        {
            myImportItemLocationPriceTable = new DataTable();
            myImportItemLocationPriceTable.Columns.AddRange(new DataColumn[]{
                    AddColumn("ItemCode", typeof(string), true),
                            AddColumn("UOM", typeof(string), true),
                            AddColumn(LOCATIONTABLENAME, typeof(string), true),
                            AddColumn("Price", typeof(decimal), true),
                            AddColumn("MinQty", typeof(decimal), true),
                            AddColumn("MaxQty", typeof(decimal), true),
                            AddColumn("NormalLevel", typeof(decimal), true),
                            AddColumn("ReOLevel", typeof(decimal), true),                            
                            AddColumn("RowNo", typeof(int), true)
                            ,AddColumn("Successed", typeof(bool), true)
                            ,AddColumn("Status", typeof(string), true)
                            ,AddColumn("StatusDesc", typeof(string), true)
                            ,AddColumn("IsImported", typeof(bool), true)});
        }

        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull)
        {
            return AddColumn(columnName, columnType, allowDBNull, null);
        }

        /// <summary>
        /// Caption and name are set to the same text. A null defaultValue leaves the column's
        /// default unset.
        /// </summary>
        private DataColumn AddColumn(string columnName, Type columnType, bool allowDBNull, object defaultValue)
        {
            DataColumn result = new DataColumn();
            result.DataType = columnType;
            result.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                result.DefaultValue = defaultValue;
            }
            result.Caption = columnName;
            result.ColumnName = columnName;
            return result;
        }
        #endregion

        #region SQL string
        /// <summary>
        /// The base versions return -1, do nothing and return false. Create only ever builds the
        /// SQL subclass, which overrides all three.
        /// </summary>
        protected virtual int LoadItemLocationPriceTable()
        {
            return -1;
        }

        protected virtual void LoadFKTable()
        {

        }

        protected virtual bool SaveItemLocationPrice()
        {
            return false;
        }
        #endregion
    }
}
