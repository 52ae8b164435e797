/*
 * Imports price-book rows from a spreadsheet into the ItemPrice table by way of in-memory
 * DataTables. Create picks the SQL subclass, builds the import table from the fixed column list
 * plus ItemPrice UDF columns, and loads foreign-key data. Process reloads the stored price book
 * and then fills myMasterTable from the import rows; UpdateDataSet marks each row New or Update by
 * looking it up in PriceBookTable. Save then adds or edits rows in PriceBookTable and hands the
 * whole dataset to SaveData once. DefaultPriceBookTable and PriceBookTable read
 * myDBPriceBookDataSet, which stays null until LoadPriceBookTable runs, so the loading step must
 * come before either is used.
 */
using System;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.PriceBook
{
    public class ImportPriceBook : ImportMaster
    {
        #region Table Name

        /// <summary>
        /// Key of the schema-only table in myDBPriceBookDataSet; the SQL subclass loads its columns
        /// without rows, and AssignIntoTable clones it.
        /// </summary>
        protected const string DEFAULTPRICEBOOKTABLENAME = "DefaultPriceBook";
        /// <summary>
        /// Key of the table holding the stored ItemPrice rows; UpdateDataSet looks rows up in it
        /// and Save edits it in place.
        /// </summary>
        protected const string PRICEBOOKTABLENAME = "PriceBook";

        #endregion

        #region Other

        /// <summary>
        /// Filled by the subclass's LoadPriceBookTable; both table properties below fail until it
        /// has been loaded.
        /// </summary>
        protected DataSet myDBPriceBookDataSet;
        /// <summary>
        /// UDF definitions for ItemPrice; their import and master columns carry the "UDF_" prefix,
        /// which Save adds when it copies them.
        /// </summary>
        UDFTable myPriceBookUDFTable;
        /// <summary>
        /// Rows built by AssignIntoTable and checked by UpdateDataSet; Save walks this table.
        /// </summary>
        public DataTable ImportPriceBookTable
        {
            get { return myMasterTable; }
        }

        public DataTable DefaultPriceBookTable
        {
            get { return myDBPriceBookDataSet.Tables[DEFAULTPRICEBOOKTABLENAME]; }
        }

        public DataTable PriceBookTable
        {
            get { return myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME]; }
        }

        #endregion

        #region Create method

        /// <summary>
        /// Only SQL settings get an object here. The order of the setup calls matters:
        /// CreateInternalTable reads myPriceBookUDFTable and, through LoadTableScheme, myDBSetting,
        /// so both must be set first.
        /// </summary>
        public static ImportPriceBook Create(DBSetting dbSetting)
        {
            ImportPriceBook importPriceBook = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                importPriceBook = new ImportPriceBookSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            importPriceBook.myDBSetting = dbSetting;
            // Upper-case name of the column the spreadsheet must supply.
            importPriceBook.myFieldMustHave = new string[] { "ITEMCODE" };
            importPriceBook.myPriceBookUDFTable = new UDFTable("ItemPrice", dbSetting);
            importPriceBook.CreateInternalTable();
            importPriceBook.LoadFKDataSet();

            return importPriceBook;
        }

        /// <summary>
        /// Spreadsheet columns in a fixed order; InsertIntoTable's listFields repeats these names,
        /// so a column added here must also be added there and in Save.
        /// </summary>
        internal ImportPriceBook()
        {
            ColumnField[] fields = new ColumnField[] {new StringField("ItemCode", true, null, ""),
                                                      new StringField("UOM", true, null, ""),
                                                      new StringField(PRICECATEGORYTABLENAME, true, null, ""),
                                                      new StringField("AccNo", true, null, ""),
                                                      new StringField("SuppCustItemCode", true, null, ""),
                                                      new StringField("Ref", true, null, ""),
                                                      new BoolField("UseFixedPrice", true, false, ""),
                                                      new DecimalField("FixedPrice", true, null, ""),
                                                      new StringField("FixedDetailDiscount", true, null, ""),
                                                      new DecimalField("Qty1", true, null, ""),
                                                      new DecimalField("Price1", true, null, ""),
                                                      new StringField("DetailDiscount1", true, null, ""),
                                                      new DecimalField("Qty2", true, null, ""),
                                                      new DecimalField("Price2", true, null, ""),
                                                      new StringField("DetailDiscount2", true, null, ""),
                                                      new DecimalField("Qty3", true, null, ""),
                                                      new DecimalField("Price3", true, null, ""),
                                                      new StringField("DetailDiscount3", true, null, ""),
                                                      new DecimalField("Qty4", true, null, ""),
                                                      new DecimalField("Price4", true, null, ""),
                                                      new StringField("DetailDiscount4", true, null, ""),
                                                      new DecimalField("FOCLevel", true, null, ""),
                                                      new DecimalField("FOCQty", true, null, ""),
                                                      new DecimalField("BonusPointQty", true, null, ""),
                                                      new DecimalField("BonusPoint", true, null, ""),
                                                      new Int32Field("RowNo", true, null, "")
            };
            myFields.AddRange(fields );
        }

        private void CreateInternalTable()
        {
            // Runs before the column loop so the ItemPrice UDFs share the "UDF_" prefix that
            // SetUDFField and Save expect.
            AddUDFFields(myPriceBookUDFTable, "UDF_");

            // The base class returns null here; the SQL subclass returns the ItemPrice schema,
            // which SetFieldsLength reads for column widths.
            DataSet dsScheme = LoadTableScheme();

            myImportTable = new DataTable();

            foreach (ColumnField field in myFields)
            {
                myImportTable.Columns.Add(AddColumn(field.Name, field.Type, field.AllowNull, field.DefaultValue));

                // Only string fields get a length taken from the stored schema.
                if (field.Type == typeof(string))
                    SetFieldsLength(dsScheme, field);
            }
        }

        #endregion

        /// <summary>
        /// Returns false at once when no UOM is present, and otherwise true only if at least one
        /// row reached myMasterTable.
        /// </summary>
        protected override bool Process()
        {
            if (!IsUOMPresent)
                return false;

            // Must run before InsertIntoDataSet, because the master table and the lookups read
            // myDBPriceBookDataSet.
            LoadPriceBookTable();
            InsertIntoDataSet();

            if (myMasterTable.Rows.Count > 0)
                return true;
            else
                return false;
        }

        #region Assign into Table

        protected override void AssignIntoTable()
        {
            // Clone copies only the DefaultPriceBook columns, not data, so the master table starts
            // empty with the stored column types.
            myMasterTable = DefaultPriceBookTable.Clone();
            SetColumnAllowNull(myMasterTable);
            // UpdateDataSet and Save later read Status, StatusDesc and IsImported on these rows.
            AddInfoColumnToMasterTable();

            foreach (DataRow drCurrent in myImportTable.Rows)
                InsertIntoTable(drCurrent);
        }

        /// <summary>
        /// Builds one master row per import row; the fixed fields are converted by name and UDF
        /// columns are handled apart.
        /// </summary>
        private void InsertIntoTable(DataRow rCurrent)
        {
            DataRow newRow = myMasterTable.NewRow();

            // Same names and order as the constructor's field list.
            string[] listFields = new string[] {"ItemCode", "UOM", PRICECATEGORYTABLENAME, "AccNo", "SuppCustItemCode", "Ref",
                                                "UseFixedPrice", "FixedPrice", "FixedDetailDiscount", "Qty1", "Price1", "DetailDiscount1",
                                                "Qty2", "Price2", "DetailDiscount2", "Qty3", "Price3", "DetailDiscount3",
                                                "Qty4", "Price4", "DetailDiscount4", "FOCLevel", "FOCQty", "BonusPointQty", "BonusPoint", "RowNo"};

            AssignCorrectDataTypeAndColumnLength(rCurrent,newRow,myMasterTable,listFields );

            // Copies the "UDF_" columns that listFields does not cover.
            SetUDFField(myPriceBookUDFTable, rCurrent, newRow);

            myMasterTable.Rows.Add(newRow);
        }
        #endregion

        #region Validation

        /// <summary>
        /// Revalidates one master row: it clears the old message, decides New or Update from the
        /// stored price book, runs the checks on the shared bPass flag, and then records the
        /// outcome.
        /// </summary>
        public override void UpdateDataSet(DataRow rCurrent)
        {
            bool bPass = true;
            bool IsNew = false;

            // Clears the message from an earlier pass so only this run's errors remain.
            if (rCurrent["StatusDesc"] != System.DBNull.Value && rCurrent["StatusDesc"].ToString().Length > 0)
                rCurrent["StatusDesc"] = System.DBNull.Value;

            // ItemCode and UOM always form the key. For example, ItemCode A1 and UOM PCS give
            // ItemCode = 'A1' AND UOM = 'PCS'.
            string strFilter = "ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["ItemCode"].ToString()) + "' AND UOM = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["UOM"].ToString()) + "'";

            // A blank PriceCategory leaves the category out, so the row matches a stored row of
            // any category. With category RETAIL the example gains AND PriceCategory = 'RETAIL'.
            if (rCurrent[PRICECATEGORYTABLENAME].ToString().Length > 0)
                strFilter = strFilter + " AND PriceCategory = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent[PRICECATEGORYTABLENAME].ToString()) + "'";

            if (rCurrent["AccNo"].ToString().Length > 0)
                strFilter = strFilter + "AND AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(rCurrent["AccNo"].ToString()) + "'";


            // No stored row matches, so the row counts as new; any match makes it an update.
            if (PriceBookTable.Select(strFilter).Length == 0)
                IsNew = true;

            //Check Master Columns
            string[] listMasterColumns = new string[] { PRICECATEGORYTABLENAME, "ItemCode", "UOM", "AccNo", "QtyPrice", "FixedPrice", "AccNoPriceCategory" };
            // bPass is passed by ref so each check can change the shared result.
            CheckMasterColumns(listMasterColumns, rCurrent, ref bPass);


            //Check Required Columns
            string[] listRequiredColumn = new string[] { "ItemCode"};
            CheckRequiredColumn(listRequiredColumn, rCurrent, ref bPass);

            //Check String length
            string[] strListMasterColumns = new string[] { "ITEMCODE", "UOM", "PRICECATEGORY", "ACCNO", "SUPPCUSTITEMCODE", "REF",
                                                           "USEFIXEDPRICE", "FIXEDDETAILDISCOUNT", "DETAILDISCOUNT1", "DETAILDISCOUNT2",
                                                            "DETAILDISCOUNT3", "DETAILDISCOUNT4"};
            CheckMasterStringLength(strListMasterColumns, rCurrent, ref bPass);
            
            //Check UDF Required Field
            CheckUDFRequiredField(myPriceBookUDFTable, rCurrent, ref bPass);

            // Records the result of every check together with the New or Update choice made above.
            UpdateStatus(rCurrent, bPass, IsNew);
        }

        #endregion

        #region Save method

        /// <summary>
        /// Applies each validated row to PriceBookTable in memory, then saves once. Returns true if
        /// any row was inserted or updated.
        /// </summary>
        protected override bool Save()
        {
            bool InsertNewData = false;
            // Supplies a fresh ItemPriceKey for each new row from the GlobalUniqueKey counter.
            DBRegistry oDBRegistry = DBRegistry.Create(myDBSetting);
            GlobalUniqueKey oGlobalUniqueKey = new GlobalUniqueKey();

            foreach (DataRow row in ImportPriceBookTable.Rows)
            {
                try
                {
                    // Rows whose Status is neither New nor Update are skipped and keep their
                    // status.
                    if (row != null && row["Status"].ToString().Trim() == "New")
                    {
                        DataRow newRow = PriceBookTable.NewRow();

                        // IncOne is called once per new row, so each inserted row gets its own
                        // key.
                        newRow["ItemPriceKey"] = oDBRegistry.IncOne(oGlobalUniqueKey.ID, 0);

                       //For new Transaction do insert
                        if (row["ItemCode"].ToString().Length > 0)
                            newRow["ItemCode"] = row["ItemCode"];

                        // UOM is copied whenever it is not DBNull, even as an empty string; the
                        // other fields need non-empty text.
                        if (row["UOM"] != System.DBNull.Value)
                            newRow["UOM"] = row["UOM"];

                        if (row["AccNo"].ToString().Length > 0)
                            newRow["AccNo"] = row["AccNo"];

                        if (row[PRICECATEGORYTABLENAME].ToString().Length > 0)
                            newRow[PRICECATEGORYTABLENAME] = row[PRICECATEGORYTABLENAME];

                        if (row["SuppCustItemCode"].ToString().Length > 0)
                            newRow["SuppCustItemCode"] = row["SuppCustItemCode"];

                        if (row["Ref"].ToString().Length > 0)
                            newRow["Ref"] = row["Ref"];

                        if (row["UseFixedPrice"].ToString().Length > 0)
                            newRow["UseFixedPrice"] = row["UseFixedPrice"];

                        if (row["FixedPrice"].ToString().Length > 0)
                            newRow["FixedPrice"] = row["FixedPrice"];

                        if (row["FixedDetailDiscount"].ToString().Length > 0)
                            newRow["FixedDetailDiscount"] = row["FixedDetailDiscount"];

                        if (row["Qty1"].ToString().Length > 0)
                            newRow["Qty1"] = row["Qty1"];

                        if (row["Price1"].ToString().Length > 0)
                            newRow["Price1"] = row["Price1"];

                        if (row["DetailDiscount1"].ToString().Length > 0)
                            newRow["DetailDiscount1"] = row["DetailDiscount1"];

                        if (row["Qty2"].ToString().Length > 0)
                            newRow["Qty2"] = row["Qty2"];

                        if (row["Price2"].ToString().Length > 0)
                            newRow["Price2"] = row["Price2"];

                        if (row["DetailDiscount2"].ToString().Length > 0)
                            newRow["DetailDiscount2"] = row["DetailDiscount2"];

                        if (row["Qty3"].ToString().Length > 0)
                            newRow["Qty3"] = row["Qty3"];

                        if (row["Price3"].ToString().Length > 0)
                            newRow["Price3"] = row["Price3"];

                        if (row["DetailDiscount3"].ToString().Length > 0)
                            newRow["DetailDiscount3"] = row["DetailDiscount3"];

                        if (row["Qty4"].ToString().Length > 0)
                            newRow["Qty4"] = row["Qty4"];

                        if (row["Price4"].ToString().Length > 0)
                            newRow["Price4"] = row["Price4"];

                        if (row["DetailDiscount4"].ToString().Length > 0)
                            newRow["DetailDiscount4"] = row["DetailDiscount4"];

                        if (row["FOCLevel"].ToString().Length > 0)
                            newRow["FOCLevel"] = row["FOCLevel"];

                        if (row["FOCQty"].ToString().Length > 0)
                            newRow["FOCQty"] = row["FOCQty"];

                        if (row["BonusPointQty"].ToString().Length > 0)
                            newRow["BonusPointQty"] = row["BonusPointQty"];

                        if (row["BonusPoint"].ToString().Length > 0)
                            newRow["BonusPoint"] = row["BonusPoint"];

                        // New rows get LastUpdate 0.
                        newRow["LastUpdate"] = 0;

                        // Copies only UDF cells that hold a value; DBNull cells leave the new
                        // row's default.
                        for (int i = 0; i < myPriceBookUDFTable.Count; i++)
                        {
                            Field udfField = myPriceBookUDFTable[i];

                            if (row["UDF_" + udfField.Name] != System.DBNull.Value)
                                newRow["UDF_" + udfField.Name] = row["UDF_" + udfField.Name];
                        }

                        // The row is only added to the in-memory table; nothing reaches the
                        // database until SaveData runs after the loop.
                        PriceBookTable.Rows.Add(newRow);

                        // Marks the row as done for CleanSuccessedRow.
                        row["IsImported"] = true;
                        InsertNewData = true;
                    }
                    else if (row != null && row["Status"].ToString().Trim() == "Update")
                    {
                        // Uses the same filter as UpdateDataSet, so it finds the row that made
                        // this an update.
                        string strFilter = "ItemCode = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["ItemCode"].ToString()) + "' AND UOM = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'";

                        if (row[PRICECATEGORYTABLENAME].ToString().Length > 0)
                            strFilter = strFilter + " AND PriceCategory = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row[PRICECATEGORYTABLENAME].ToString()) + "'";

                        if (row["AccNo"].ToString().Length > 0)
                            strFilter = strFilter + "AND AccNo = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'";



                        DataRow[] rows;
                        rows = PriceBookTable.Select(strFilter);

                        // If no stored row matches any more, the import row is left unchanged and
                        // not marked imported, and no message is set.
                        if (rows.Length > 0)
                        {
                            // With several matches, only the first is updated.
                            DataRow fetchRow = rows[0];

                            //For Update Transaction do Update
                            if ((row["ItemCode"] != System.DBNull.Value) && (row["ItemCode"].ToString().Trim() != ""))
                                fetchRow["ItemCode"] = row["ItemCode"];

                            if (row["UOM"] != System.DBNull.Value)
                                fetchRow["UOM"] = row["UOM"];

                            if ((row["AccNo"] != System.DBNull.Value) && (row["AccNo"].ToString().Trim() != ""))
                                fetchRow["AccNo"] = row["AccNo"];

                            if ((row[PRICECATEGORYTABLENAME] != System.DBNull.Value) && (row[PRICECATEGORYTABLENAME].ToString().Trim() != ""))
                                fetchRow[PRICECATEGORYTABLENAME] = row[PRICECATEGORYTABLENAME];

                            if ((row["SuppCustItemCode"] != System.DBNull.Value) && (row["SuppCustItemCode"].ToString().Trim() != ""))
                                fetchRow["SuppCustItemCode"] = row["SuppCustItemCode"];

                            if ((row["Ref"] != System.DBNull.Value) && (row["Ref"].ToString().Trim() != ""))
                                fetchRow["Ref"] = row["Ref"];

                            if ((row["UseFixedPrice"] != System.DBNull.Value) && (row["UseFixedPrice"].ToString().Trim() != ""))
                                fetchRow["UseFixedPrice"] = row["UseFixedPrice"];

                            if ((row["FixedPrice"] != System.DBNull.Value) && (row["FixedPrice"].ToString().Trim() != ""))
                                fetchRow["FixedPrice"] = row["FixedPrice"];

                            if ((row["FixedDetailDiscount"] != System.DBNull.Value) && (row["FixedDetailDiscount"].ToString().Trim() != ""))
                                fetchRow["FixedDetailDiscount"] = row["FixedDetailDiscount"];

                            if ((row["Qty1"] != System.DBNull.Value) && (row["Qty1"].ToString().Trim() != ""))
                                fetchRow["Qty1"] = row["Qty1"];

                            if ((row["Price1"] != System.DBNull.Value) && (row["Price1"].ToString().Trim() != ""))
                                fetchRow["Price1"] = row["Price1"];

                            if ((row["DetailDiscount1"] != System.DBNull.Value) && (row["DetailDiscount1"].ToString().Trim() != ""))
                                fetchRow["DetailDiscount1"] = row["DetailDiscount1"];

                            if ((row["Qty2"] != System.DBNull.Value) && (row["Qty2"].ToString().Trim() != ""))
                                fetchRow["Qty2"] = row["Qty2"];

                            if ((row["Price2"] != System.DBNull.Value) && (row["Price2"].ToString().Trim() != ""))
                                fetchRow["Price2"] = row["Price2"];

                            if ((row["DetailDiscount2"] != System.DBNull.Value) && (row["DetailDiscount2"].ToString().Trim() != ""))
                                fetchRow["DetailDiscount2"] = row["DetailDiscount2"];

                            if ((row["Qty3"] != System.DBNull.Value) && (row["Qty3"].ToString().Trim() != ""))
                                fetchRow["Qty3"] = row["Qty3"];

                            if ((row["Price3"] != System.DBNull.Value) && (row["Price3"].ToString().Trim() != ""))
                                fetchRow["Price3"] = row["Price3"];

                            if ((row["DetailDiscount3"] != System.DBNull.Value) && (row["DetailDiscount3"].ToString().Trim() != ""))
                                fetchRow["DetailDiscount3"] = row["DetailDiscount3"];

                            if ((row["Qty4"] != System.DBNull.Value) && (row["Qty4"].ToString().Trim() != ""))
                                fetchRow["Qty4"] = row["Qty4"];

                            if ((row["Price4"] != System.DBNull.Value) && (row["Price4"].ToString().Trim() != ""))
                                fetchRow["Price4"] = row["Price4"];

                            if ((row["DetailDiscount4"] != System.DBNull.Value) && (row["DetailDiscount4"].ToString().Trim() != ""))
                                fetchRow["DetailDiscount4"] = row["DetailDiscount4"];

                            if ((row["FOCLevel"] != System.DBNull.Value) && (row["FOCLevel"].ToString().Trim() != ""))
                                fetchRow["FOCLevel"] = row["FOCLevel"];

                            if ((row["FOCQty"] != System.DBNull.Value) && (row["FOCQty"].ToString().Trim() != ""))
                                fetchRow["FOCQty"] = row["FOCQty"];

                            if ((row["BonusPointQty"] != System.DBNull.Value) && (row["BonusPointQty"].ToString().Trim() != ""))
                                fetchRow["BonusPointQty"] = row["BonusPointQty"];

                            if ((row["BonusPoint"] != System.DBNull.Value) && (row["BonusPoint"].ToString().Trim() != ""))
                                fetchRow["BonusPoint"] = row["BonusPoint"];

                            for (int i = 0; i < myPriceBookUDFTable.Count; i++)
                            {
                                Field udfField = myPriceBookUDFTable[i];

                                if (row["UDF_" + udfField.Name] != System.DBNull.Value)
                                    fetchRow["UDF_" + udfField.Name] = row["UDF_" + udfField.Name];
                            }
                           
                            row["IsImported"] = true;
                            InsertNewData = true;
                        }
                    }
                }
                catch (CYDETOR.Application.AppException appException)
                {
                    // A failure is stored on that row only, and the loop goes on to the next row.
                    row["StatusDesc"] = appException.Message;
                }
                catch (Exception exc)
                {
                    row["StatusDesc"] = exc.Message;
                }
            }

            // One save for all rows; if it throws, CleanSuccessedRow and the return are skipped.
            SaveData();
            CleanSuccessedRow(ImportPriceBookTable);
            return InsertNewData;
        }

        #endregion

        #region Load Data method
        /// <summary>
        /// Base hook; returns null unless a subclass loads the schema.
        /// </summary>
        protected virtual DataSet LoadTableScheme()
        {
            return null;
        }

        /// <summary>
        /// Base hook that does nothing; a subclass must fill myDBPriceBookDataSet before the
        /// properties above are used.
        /// </summary>
        protected virtual void LoadPriceBookTable()
        {
        }

        #endregion

        /// <summary>
        /// Base hook that does nothing; the subclass writes PriceBookTable.
        /// </summary>
        protected virtual void SaveData()
        {
        }
    }
}
