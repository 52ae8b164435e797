using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.PriceBook
{
    /// <summary>
    /// SQL Server version of the older price book import, which ImportPriceBook.Create makes.
    /// Written from its base class (the loads, the auto-create and the save it calls) and from its
    /// siblings: ImportFromExcel.ItemLocationPrice's SQL class (load, save through a command
    /// builder) and ImportFromExcel2.PriceBook (the ItemPrice columns, the new key from the
    /// global unique key counter, the auto-create insert).
    /// </summary>
    public class ImportPriceBookSQL : ImportPriceBook
    {
        /// <summary>
        /// All ItemPrice rows are loaded: matches and updates are made in memory and the command
        /// builder derives its insert and update commands from this SELECT.
        /// </summary>
        private const string LoadPriceBook_Table = "SELECT * FROM ItemPrice";
        private const string LoadDebtorTable = "SELECT AccNo FROM Debtor";
        private const string LoadCreditorTable = "SELECT AccNo FROM Creditor";
        private const string LoadItemTable = "SELECT ItemCode FROM Item";
        private const string LoadItemUOMTable = "SELECT ItemCode, UOM FROM ItemUOM";
        private const string LoadPriceCategoryTable = "SELECT PriceCategory FROM PriceCategory";

        /// <summary>
        /// The import columns copied into an ItemPrice row; the keys (ItemCode, UOM, category,
        /// account) come first.
        /// </summary>
        internal static readonly string[] PriceBookColumns = new string[] {
            "ItemCode", "UOM", PRICECATEGORYTABLENAME, "AccNo", "SuppCustItemCode", "Ref", "UseFixedPrice",
            "FixedPrice", "FixedDetailDiscount", "Qty1", "Price1", "DetailDiscount1", "Qty2", "Price2",
            "DetailDiscount2", "Qty3", "Price3", "DetailDiscount3", "Qty4", "Price4", "DetailDiscount4",
            "FOCLevel", "FOCQty", "BonusPointQty", "BonusPoint" };

        protected override int LoadPriceBookTable()
        {
            myDBPriceBookDataSet = new DataSet();
            Fill(myDBPriceBookDataSet, new string[] { PRICEBOOKTABLENAME }, new string[] { LoadPriceBook_Table });
            myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME].DefaultView.Sort = "ItemCode";
            return myDBPriceBookDataSet.Tables[PRICEBOOKTABLENAME].Rows.Count;
        }

        /// <summary>
        /// The lookup tables the row checks read (Rows.Contains/Find need their primary keys).
        /// </summary>
        protected override void LoadFKTable()
        {
            myFKDataSet = new DataSet();
            Fill(myFKDataSet,
                new string[] { DEBTORTABLENAME, CREDITORTABLENAME, ITEMTABLENAME, ITEMUOMTABLENAME, PRICECATEGORYTABLENAME },
                new string[] { LoadDebtorTable, LoadCreditorTable, LoadItemTable, LoadItemUOMTable, LoadPriceCategoryTable });
        }

        private void Fill(DataSet ds, string[] tableNames, string[] sqls)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                SqlDataAdapter ada = new SqlDataAdapter(cmd);
                ada.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                for (int i = 0; i < tableNames.Length; i++)
                {
                    cmd.CommandText = sqls[i];
                    ada.Fill(ds, tableNames[i]);
                }
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Creates the missing code (a price category) with a parameterised insert, then reloads
        /// the lookup tables so the row passes its check.
        /// </summary>
        protected override void AutoCreateWithoutIsActive(string tableName, string columnName, string createValue)
        {
            try
            {
                myDBSetting.ExecuteNonQuery("INSERT INTO " + tableName + " (" + columnName + ", LastUpdate) VALUES (?, 1)", createValue);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            LoadFKTable();
        }

        /// <summary>
        /// Applies the checked rows (status New or Update) to the loaded ItemPrice table and saves
        /// it in one transaction. Returns true when at least one row was applied.
        /// </summary>
        protected override bool PriceBook()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool haveImportRow = ApplyImportRows(ImportPriceBookTable, PriceBookTable, delegate { return registry.IncOne(new GlobalUniqueKey()); });
            if (!haveImportRow)
                return false;

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlDataAdapter ada = new SqlDataAdapter(dbSetting.CreateCommand(LoadPriceBook_Table));
                new SqlCommandBuilder(ada);
                ada.Update(PriceBookTable);
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return haveImportRow;
        }

        /// <summary>
        /// A New row becomes a new ItemPrice row (its key from newItemPriceKey: the global unique key counter,
        /// LastUpdate 0, only non-empty cells copied); an Update row changes the first ItemPrice
        /// row with the same item, UOM and, when given, category and account: blank cells keep the
        /// stored value, and LastUpdate goes up by one. Applied rows are marked IsImported.
        /// </summary>
        internal static bool ApplyImportRows(DataTable importTable, DataTable priceBookTable, Func<long> newItemPriceKey)
        {
            string codeNew = Localizer.GetString(ImportExportStringId.Code_New);
            string codeUpdate = Localizer.GetString(ImportExportStringId.Code_Update);
            bool haveImportRow = false;

            foreach (DataRow row in importTable.Rows)
            {
                string status = row["Status"].ToString().Trim();
                if (status == codeNew)
                {
                    DataRow newRow = priceBookTable.NewRow();
                    newRow["ItemPriceKey"] = newItemPriceKey();
                    foreach (string col in PriceBookColumns)
                    {
                        if (row[col].ToString().Length > 0 && priceBookTable.Columns.Contains(col))
                            newRow[col] = row[col];
                    }
                    CopyUDF(row, newRow, false);
                    newRow["LastUpdate"] = 0;
                    priceBookTable.Rows.Add(newRow);
                    row["IsImported"] = true;
                    haveImportRow = true;
                }
                else if (status == codeUpdate)
                {
                    string filter = "ItemCode = '" + StringHelper.ToSingleQuoteString(row["ItemCode"].ToString())
                        + "' AND UOM = '" + StringHelper.ToSingleQuoteString(row["UOM"].ToString()) + "'";
                    if (row[PRICECATEGORYTABLENAME].ToString().Length > 0)
                        filter += " AND PriceCategory = '" + StringHelper.ToSingleQuoteString(row[PRICECATEGORYTABLENAME].ToString()) + "'";
                    if (row["AccNo"].ToString().Length > 0)
                        filter += " AND AccNo = '" + StringHelper.ToSingleQuoteString(row["AccNo"].ToString()) + "'";

                    DataRow[] found = priceBookTable.Select(filter);
                    if (found.Length == 0)
                        continue;
                    foreach (string col in PriceBookColumns)
                    {
                        if (row[col] != DBNull.Value && row[col].ToString().Trim() != "" && priceBookTable.Columns.Contains(col))
                            found[0][col] = row[col];
                    }
                    CopyUDF(row, found[0], true);
                    found[0]["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(found[0]["LastUpdate"]) + 1;
                    row["IsImported"] = true;
                    haveImportRow = true;
                }
            }
            return haveImportRow;
        }

        /// <summary>
        /// The import table's "UDF_" columns go to the ItemPrice columns of the same name.
        /// </summary>
        private static void CopyUDF(DataRow from, DataRow to, bool skipBlank)
        {
            foreach (DataColumn col in from.Table.Columns)
            {
                if (!col.ColumnName.StartsWith("UDF_") || !to.Table.Columns.Contains(col.ColumnName))
                    continue;
                object value = from[col];
                if (value == DBNull.Value || (skipBlank && value.ToString().Trim() == ""))
                    continue;
                to[col.ColumnName] = value;
            }
        }
    }
}
