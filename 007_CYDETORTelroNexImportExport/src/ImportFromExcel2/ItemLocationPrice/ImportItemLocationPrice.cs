/*
 * Loads item, unit, location and price rows from an import sheet, checks them, and writes them to
 * the ItemLocationPrice table. Create selects the SQL subclass, attaches the database setting,
 * builds the typed import table and loads foreign-key data. Process reloads the stored rows before
 * building the master table, UpdateDataSet gives each master row a status, and Save turns New rows
 * into inserts and Update rows into edits of the matching stored row. The virtual loading and
 * saving hooks do nothing here and are overridden by the SQL subclass.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ItemLocationPrice
{
    /// <summary>
    /// Class For Import Item Location Price
    /// </summary>
    public class ImportItemLocationPrice : ImportMaster
    {
        #region "Internal Table Name Constants"

        /// <summary>
        /// Keys into myDBItemLocationPriceDataSet: the default table is loaded as schema only, from
        /// a column-limited select, while the other holds every stored row and is the one SaveData
        /// writes back.
        /// </summary>
        protected const string DEFAULTITEMLOCATIONPRICETABLENAME = "DefaultItemLocationPrice";
        protected const string ITEMLOCATIONPRICETABLENAME = "ItemLocationPrice";

        #endregion

        /// <summary>
        /// Filled by LoadItemLocationPriceTable, and the two table properties below read from it,
        /// so they depend on that load having run.
        /// </summary>
        protected DataSet myDBItemLocationPriceDataSet;

        /// <summary>
        /// The working rows that UpdateDataSet marks with a status and Save reads from.
        /// </summary>
        public DataTable ImportItemLocationPriceTable
        {
            get { return base.myMasterTable; }
        }

        public DataTable DefaultItemLocationPriceTable
        {
            get { return myDBItemLocationPriceDataSet.Tables[DEFAULTITEMLOCATIONPRICETABLENAME]; }
        }

        public DataTable ItemLocationPriceTable
        {
            get { return myDBItemLocationPriceDataSet.Tables[ITEMLOCATIONPRICETABLENAME]; }
        }

        /// <summary>
        /// myDBSetting is set before CreateInternalTable because LoadTableScheme reads the schema
        /// through it.
        /// </summary>
        public static ImportItemLocationPrice Create(DBSetting dbSetting)
        {
            ImportItemLocationPrice importItemLocationPrice = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                importItemLocationPrice = new ImportItemLocationPriceSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();


            importItemLocationPrice.myDBSetting = dbSetting;
            importItemLocationPrice.myFieldMustHave = new string[] { "ITEMCODE" };


            importItemLocationPrice.CreateInternalTable();
            importItemLocationPrice.LoadFKDataSet();
            return importItemLocationPrice;
        }

        /// <summary>
        /// The field order here sets the column order of the internal import table, and RowNo lets
        /// the duplicate check in UpdateDataSet leave out the row being checked.
        /// </summary>
        internal ImportItemLocationPrice()
        {
            ColumnField[] fieldArray = new ColumnField[] { 
                new StringField("ItemCode", true, null,""), 
                new StringField("UOM", true, null, ""), 
                new StringField(ImportItemLocationPrice.LOCATIONTABLENAME, true, null,""), 
                new DecimalField("Price", true, null,""), 
                new DecimalField("MinQty", true, null, ""), 
                new DecimalField("MaxQty", true,  null, ""), 
                new DecimalField("NormalLevel", true,  null, ""), 
                new DecimalField("ReOLevel", true, null, ""),
                new Int32Field("RowNo", true, (int?)null, "") };
            base.myFields.AddRange(fieldArray);
        }

        /// <summary>
        /// Adds one column per declared field, in order; string fields also get their length from
        /// the stored table's schema.
        /// </summary>
        private void CreateInternalTable()
        {
            DataSet dbSchemeDataSet = this.LoadTableScheme();
            base.myImportTable = new DataTable();
            foreach (ColumnField field in base.myFields)
            {
                base.myImportTable.Columns.Add(this.AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));
                if (field.Type == typeof(string))
                {
                    base.SetFieldsLength(dbSchemeDataSet, field);
                }
            }
        }

        /// <summary>
        /// Returns true only if at least one row reached the master table.
        /// </summary>
        protected override bool Process()
        {
            LoadItemLocationPriceTable();
            InsertIntoDataSet();

            if (base.myMasterTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        protected override void AssignIntoTable()
        {
            // Cloning copies only the structure of the default table, so master columns take the
            // stored types but start with no rows.
            base.myMasterTable = DefaultItemLocationPriceTable.Clone();
            base.SetColumnAllowNull(base.myMasterTable);
            base.AddInfoColumnToMasterTable();
            foreach (DataRow drCurrent in base.myImportTable.Rows)
            {
                InsertIntoTable(drCurrent);
            }
        }

        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow drNew = base.myMasterTable.NewRow();
            // Each name must exist both in the import row and in the master table.
            string[] fieldNames = new string[] { "ItemCode", "UOM", ImportItemLocationPrice.LOCATIONTABLENAME, "Price", "MinQty", "MaxQty", "NormalLevel", "ReOLevel", "RowNo"};
            base.AssignCorrectDataTypeAndColumnLength(rCurrent, drNew, base.myMasterTable, fieldNames);
            base.myMasterTable.Rows.Add(drNew);

        }

        /// <summary>
        /// Checks one master row and records the outcome through canUpdate and isNewItem, which are
        /// passed to UpdateStatus at the end.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool canUpdate = true;
            bool isNewItem = false;

            // Clearing old messages is needed because the duplicate check below appends to
            // StatusDesc with +=, so a second check would otherwise repeat them.
            if (rCurrent["StatusDesc"] != DBNull.Value)
                if (rCurrent["StatusDesc"].ToString().Length != 0)
                    rCurrent["StatusDesc"] = DBNull.Value;

            // isNewItem is set only when all three key parts are non-blank and no stored row has
            // that key; with any part blank it stays false, so the required-column check below is
            // skipped.
            if (rCurrent["ItemCode"].ToString().Trim().Length != 0 && rCurrent["UOM"].ToString().Trim().Length != 0 && rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME].ToString().Trim().Length != 0)
                if (ItemLocationPriceTable.Select("ItemCode ='" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString().Trim()) + "' AND UOM ='" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString().Trim()) + "' AND Location ='" + StringHelper.ToSingleQuoteString(rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME].ToString().Trim()) + "'").Length == 0)
                    isNewItem = true;

            String[] masterFieldNames = new string[] { "ItemCode", "UOM", ImportItemLocationPrice.LOCATIONTABLENAME };
            base.CheckMasterColumns(masterFieldNames, rCurrent, ref canUpdate);

            if (isNewItem)
            {
                String[] checkRequiredFieldNames = new string[] { "ItemCode", "UOM", ImportItemLocationPrice.LOCATIONTABLENAME };
                base.CheckRequiredColumn(checkRequiredFieldNames, rCurrent, ref canUpdate);
            }

            String[] masterStringFieldNames = new string[] { "ITEMCODE", "UOM", "LOCATION", "PRICE", "MINQTY", "MAXQTY", "NORMALLEVEL", "REOLEVEL"};
            base.CheckMasterStringLength(masterStringFieldNames, rCurrent, ref canUpdate);

            // Unless duplicates are set to update, a second import row with the same key that is
            // already New or Update makes this row an error. Example: rows 3 and 7 both hold
            // A/PCS/HQ and row 3 is New; checking row 7 finds row 3, so row 7 becomes Error.
            if (base.DuplicateAction != "Update")
            {
                String query = "";

                if (rCurrent["ItemCode"] == DBNull.Value)
                    query = query + "ItemCode is null ";
                else
                    query = query + "ItemCode = '" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "' ";

                if (rCurrent["UOM"] == DBNull.Value)
                    query = query + " AND UOM is null ";
                else
                    query = query + " AND UOM = '" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "' ";

                if (rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME] == DBNull.Value)
                    query = query + " AND Location is null ";
                else
                    query = query + " AND Location = '" + StringHelper.ToSingleQuoteString(rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME].ToString()) + "' ";

                // RowNo is matched as text and excludes only the row being checked.
                query = query + " AND (Status = 'New' OR Status = 'Update') AND RowNo <> '" + rCurrent["RowNo"].ToString() + "'";

                DataRow[] drs = ImportItemLocationPriceTable.Select(query);

                rCurrent.BeginEdit();

                if (drs.Length > 0)
                {
                    rCurrent["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Error);
                    canUpdate = false;
                    rCurrent["StatusDesc"] += CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_DuplicateRecord) + System.Environment.NewLine;
                }
                else
                {
                    // With no duplicate the row is first marked New, and UpdateStatus then settles
                    // the final status.
                    rCurrent["Status"] = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_New);
                }

                rCurrent.EndEdit();
            }

            base.UpdateStatus(rCurrent, canUpdate, isNewItem);

        }

        /// <summary>
        /// Returns true if any row was inserted or updated. Status is compared here with the
        /// literal text New and Update.
        /// </summary>
        protected override bool Save()
        {
            bool rowSuccess = false;

            foreach (DataRow rCurrent in ImportItemLocationPriceTable.Rows)
            {
                if (rCurrent != null && rCurrent["Status"].ToString().Trim() == "New")
                {
                    DataRow drNew = ItemLocationPriceTable.NewRow();
                    // Cells whose text is empty are not copied, so those columns keep the new
                    // row's defaults.
                    if (rCurrent["ItemCode"].ToString().Length > 0)
                        drNew["ItemCode"] = rCurrent["ItemCode"];
                    if (rCurrent["UOM"].ToString().Length > 0)
                        drNew["UOM"] = rCurrent["UOM"];
                    if (rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME].ToString().Length > 0)
                        drNew[ImportItemLocationPrice.LOCATIONTABLENAME] = rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME];
                    if (rCurrent["Price"].ToString().Length > 0)
                        drNew["Price"] = rCurrent["Price"];
                    if (rCurrent["MinQty"].ToString().Length > 0)
                        drNew["MinQty"] = rCurrent["MinQty"];
                    if (rCurrent["MaxQty"].ToString().Length > 0)
                        drNew["MaxQty"] = rCurrent["MaxQty"];
                    if (rCurrent["NormalLevel"].ToString().Length > 0)
                        drNew["NormalLevel"] = rCurrent["NormalLevel"];
                    if (rCurrent["ReOLevel"].ToString().Length > 0)
                        drNew["ReOLevel"] = rCurrent["ReOLevel"];

                    // Inserted rows start LastUpdate at 0, and each later update adds 1.
                    drNew["LastUpdate"] = 0;

                    ItemLocationPriceTable.Rows.Add(drNew);
                    rCurrent["IsImported"] = true;
                    rowSuccess = true;
                }
                else if (rCurrent != null && rCurrent["Status"].ToString().Trim() == "Update")
                {
                    // Only the first matching stored row is changed; when nothing matches, the row
                    // is skipped and IsImported is not set.
                    DataRow[] drs = ItemLocationPriceTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "' AND UOM='" + StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "' AND Location='" + StringHelper.ToSingleQuoteString(rCurrent[ImportItemLocationPrice.LOCATIONTABLENAME].ToString()) + "'");

                    if (drs.Length > 0)
                    {
                        // A blank cell leaves the stored value as it is, so a partial sheet
                        // updates only the filled columns.
                        if (rCurrent["Price"] != DBNull.Value && rCurrent["Price"].ToString().Trim() != "")
                            drs[0]["Price"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["Price"]);
                        if (rCurrent["MinQty"] != DBNull.Value && rCurrent["MinQty"].ToString().Trim() != "")
                            drs[0]["MinQty"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["MinQty"]);
                        if (rCurrent["MaxQty"] != DBNull.Value && rCurrent["MaxQty"].ToString().Trim() != "")
                            drs[0]["MaxQty"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["MaxQty"]);
                        if (rCurrent["NormalLevel"] != DBNull.Value && rCurrent["NormalLevel"].ToString().Trim() != "")
                            drs[0]["NormalLevel"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["NormalLevel"]);
                        if (rCurrent["ReOLevel"] != DBNull.Value && rCurrent["ReOLevel"].ToString().Trim() != "")
                            drs[0]["ReOLevel"] = CYDETOR.Data.Convert.ToDecimal(rCurrent["ReOLevel"]);
                        drs[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drs[0]["LastUpdate"]) + 1;
                        rCurrent["IsImported"] = true;
                        rowSuccess = true;
                    }
                }
            }

            // SaveData runs even if no row was inserted or updated.
            SaveData();

            CleanSuccessedRow(ImportItemLocationPriceTable);
            return rowSuccess;
        }

        /// <summary>
        /// Each count doubles any single quote in the localized code so that the filter literal
        /// stays valid; for example, O'K becomes 'O''K'.
        /// </summary>
        public int CalculateNewStatus()
        {
            // The filters below match the localized New, Update and Error codes set on Status.
            return ImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_New).Replace("'", "''") + "'").Length;
        }

        public int CalculateUpdateStatus()
        {
            return ImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Update).Replace("'", "''") + "'").Length;
        }

        public int CalculateErrorStatus()
        {
            return ImportItemLocationPriceTable.Select("Status = '" + Localizer.GetString(ImportExportStringId.Code_Error).Replace("'", "''") + "'").Length;
        }

        #region Different between SQL and Access

        /// <summary>
        /// The base hooks return null or do nothing, and the SQL subclass supplies the real loading
        /// and saving.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        protected virtual void LoadItemLocationPriceTable()
        {
        }

        protected virtual void SaveData()
        {
        }

        #endregion
    }

    // SQL Implementation
    internal class ImportItemLocationPriceSQL : ImportItemLocationPrice
    {
        #region Load SQL Statement
        /// <summary>
        /// Limits the schema to the eight import columns, so the master table cloned from it has no
        /// LastUpdate column.
        /// </summary>
        private const string LoadDefaultItemLocationPriceTable = @"SELECT ItemCode, UOM, Location, Price, MinQty, MaxQty, NormalLevel, ReOLevel FROM ItemLocationPrice";
        /// <summary>
        /// Loads every column, including LastUpdate, which Save sets or increments.
        /// </summary>
        private const string LoadItemLocationPrice_Table = @"SELECT * FROM ItemLocationPrice";
        #endregion


        protected override DataSet LoadTableScheme()
        {
            DataSet dbSchemeDataSet = new DataSet();
            myDBSetting.LoadSchema(dbSchemeDataSet, ImportItemLocationPrice.ITEMLOCATIONPRICETABLENAME, LoadDefaultItemLocationPriceTable);
            return dbSchemeDataSet;
        }

        /// <summary>
        /// The dataset is reused, and Clear drops rows from any earlier load, so running Process
        /// again does not duplicate stored rows.
        /// </summary>
        protected override void LoadItemLocationPriceTable()
        {
            if (myDBItemLocationPriceDataSet == null)
                myDBItemLocationPriceDataSet = new DataSet();

            myDBItemLocationPriceDataSet.Clear();
            myDBSetting.LoadSchema(myDBItemLocationPriceDataSet, DEFAULTITEMLOCATIONPRICETABLENAME, LoadDefaultItemLocationPriceTable);
            myDBSetting.LoadDataSet(myDBItemLocationPriceDataSet, ITEMLOCATIONPRICETABLENAME, LoadItemLocationPrice_Table, true);
            // Sorting the default view does not change the order of rows returned by Select.
            myDBItemLocationPriceDataSet.Tables[ITEMLOCATIONPRICETABLENAME].DefaultView.Sort = "ItemCode";
        }

        protected override void SaveData()
        {
            // The save works on a copy, so anything SimpleSaveDataSet does to row states affects
            // the copy and not the tables that Save has just edited.
            DataSet dsSaveOnly = myDBItemLocationPriceDataSet.Copy();

            DBSetting dbWork = myDBSetting.StartTransaction();
            try
            {
                dbWork.SimpleSaveDataSet(dsSaveOnly, ITEMLOCATIONPRICETABLENAME, LoadItemLocationPrice_Table);
                dbWork.Commit();
            }
            catch (SqlException e)
            {
                // A SqlException is handled here and then passed to the caller, so Save
                // does not reach its cleanup step afterwards.
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                // The transaction is ended whether the save succeeds or fails.
                dbWork.EndTransaction();
            }

        }

    }
}
