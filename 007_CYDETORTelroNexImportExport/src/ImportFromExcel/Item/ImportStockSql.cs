/*
 * Imports stock items against SQL Server through one shared dataset. The item rows named in a code
 * list and every UOM row are loaded into DBStockDataSet, and the group, type and tax lookup tables
 * go into myFKDataSet. SaveData writes a copy of the edited rows in one transaction, then
 * recalculates document costing for each saved item whose costing method changed, reporting
 * progress in a form. AutoCreate inserts a missing lookup value on its own connection and reloads
 * the lookups.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Item
{
	internal class ImportStockSql : ImportStock
	{
        private CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting myRecalculateSalesDocumentCosting;
        private FormRecalculateStockCostingProgress myRecalculateStockCostingProgress;

		/// <summary>
		/// The whole code list is passed as the single argument filling the ? placeholder.
		/// </summary>
		private const string LoadItemTable = "SELECT * FROM Item WHERE ItemCode IN (SELECT * FROM LIST2(?))";
        private const string LoadItemUOMTable = "SELECT A.*, B.BaseUOM FROM ItemUOM A INNER JOIN Item B ON A.ItemCode = B.ItemCode";
		private const string LoadItemGroupTable = "SELECT ItemGroup FROM ItemGroup";
		private const string LoadItemTypeTable = "SELECT ItemType FROM ItemType";
		private const string LoadTaxTypeTable = "SELECT TaxType FROM TaxType";
        /// <summary>
        /// AutoCreate fills both {0} and {1} with the same quoted name, so the lookup column is
        /// assumed to share its table's name.
        /// </summary>
        private const string SaveAutoCreate = "INSERT INTO {0} ({1}, LastUpdate) VALUES (@value, 1)";
		private const string SaveItemTable = "SELECT * FROM Item";
		private const string SaveItemUOMTable = "SELECT * FROM ItemUOM";

		/// <summary>
		/// Returns -1 for an empty list, so callers can tell it apart from a list that matched no
		/// rows. For example, three codes matching two items return 2. Clear keeps the tables and
		/// their schemas but empties them, and the UOM table is reloaded in either case.
		/// </summary>
		protected override int LoadStockItemTable(string itemCodeList)
		{
			if (DBStockDataSet == null)
			{
				DBStockDataSet = new DataSet();
			}
			DBStockDataSet.Clear();
            if (itemCodeList.Length != 0)
            {
                myDBSetting.LoadDataSet(DBStockDataSet, ITEMTABLENAME, LoadItemTable,
                    true, itemCodeList);
            }
            myDBSetting.LoadDataSet(DBStockDataSet, UOMTABLENAME, LoadItemUOMTable, true);
            // Sorting the default view by ItemCode lets DataView.Find and FindRows on it search by
            // item code.
            DBStockDataSet.Tables[UOMTABLENAME].DefaultView.Sort = "ItemCode";

            if (itemCodeList.Length == 0)
                return -1;

			return DBStockDataSet.Tables[ITEMTABLENAME].Rows.Count;
		}

		/// <summary>
		/// Rebuilds the lookup lists, which are also reloaded after AutoCreate so a newly inserted
		/// value is found.
		/// </summary>
		protected override void LoadFKTable()
		{
			if (myFKDataSet == null)
			{
				myFKDataSet = new DataSet();
			}
			myFKDataSet.Clear();
			myDBSetting.LoadDataSet(myFKDataSet, ITEMGROUPTABLENAME, LoadItemGroupTable, true);
			myDBSetting.LoadDataSet(myFKDataSet, ITEMTYPETABLENAME, LoadItemTypeTable, true);
			myDBSetting.LoadDataSet(myFKDataSet, TAXTYPETABLENAME, LoadTaxTypeTable, true);
		}

        protected override bool IsUOMHasTransaction(string itemCode, string uom)
        {
            // COUNT(*) with no FROM yields 1 when the UOM appears in IPHist or StockDTL and 0
            // otherwise.
            string sql = "SELECT COUNT(*) WHERE EXISTS (SELECT ItemCode, UOM FROM IPHist WHERE ItemCode = @ItemCode AND UOM = @UOM) OR EXISTS (SELECT ItemCode, UOM FROM StockDTL WHERE ItemCode = @ItemCode AND UOM = @UOM)";
            object transactionCount = myDBSetting.ExecuteScalar(sql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@UOM", uom));
            return (int)transactionCount > 0;
        }
        
		protected override void SaveData(bool isSetPriceToZero)
		{
			// Working on a copy keeps zeroed prices out of DBStockDataSet, while the copy keeps
			// each row's state for saving.
			DataSet tempDataet = DBStockDataSet.Copy();

            if (isSetPriceToZero)
            {
                foreach (DataRow row in tempDataet.Tables[UOMTABLENAME].Rows)
                {
                    // Only rows the import left untouched get zeroed, and a null price stays null.
                    // The edit marks those rows Modified, so they are saved too.
                    if (row.RowState == DataRowState.Unchanged)
                    {
                        row.BeginEdit();

                        if (row["Price"] != DBNull.Value)
                        {
                            row["Price"] = 0;
                        }

                        row.EndEdit();
                    }
                }
            }

			// Both tables are saved through this transaction-bound setting, and Commit is reached
			// only if both saves succeed.
			CYDETOR.Data.DBSetting newDBSetting = myDBSetting.StartTransaction();

			try
			{
				newDBSetting.SimpleSaveDataSet(tempDataet, ITEMTABLENAME, SaveItemTable);
				newDBSetting.SimpleSaveDataSet(tempDataet, UOMTABLENAME, SaveItemUOMTable);
				newDBSetting.Commit();
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				// Ends the transaction whether the saves committed or raised.
				newDBSetting.EndTransaction();
			}

            // Recalculation runs after the save transaction has ended, and any failure in it is
            // passed on to the caller while the committed save still counts.
            try
            {
                RecalculateStockCosting(newDBSetting);
            }
            catch { throw; }
            finally
            {
                // AcceptChanges waits until recalculation has read the Original CostingMethod
                // values. Accepting earlier would clear the Modified states it selects on.
                DBStockDataSet.AcceptChanges();
            }
		}

        private void RecalculateStockCosting(CYDETOR.Data.DBSetting newDBSetting)
        {
            // Reads modified rows from DBStockDataSet, not the saved copy, so rows changed only by
            // price zeroing are not included.
            DataRow[] foundRows = DBStockDataSet.Tables[ITEMTABLENAME].Select("", "",
                DataViewRowState.ModifiedCurrent);

            // Nothing changed, so no recalculation objects or progress form are created.
            if (foundRows.Length == 0)
                return;

            try
            {
                myRecalculateSalesDocumentCosting =
                    new CYDETOR.TelroNex.Tools.RecalculateSalesDocumentCosting(newDBSetting);
                CYDETOR.TelroNex.Tools.RecalculateStockCosting RecalculateStockCosting = 
                    CYDETOR.TelroNex.Tools.RecalculateStockCosting.Create(newDBSetting);

                RecalculateStockCosting.TransactionProgressEvent +=
                    new CYDETOR.TelroNex.Tools.TransactionProgressDelegate(ShowTransactionProgress);
                RecalculateStockCosting.ItemProgressEvent +=
                    new CYDETOR.TelroNex.Tools.ItemProgressDelegate(ShowItemProgress);

                // The form must exist before Recalculate runs, because both progress handlers
                // write to it.
                myRecalculateStockCostingProgress = new FormRecalculateStockCostingProgress();
                myRecalculateStockCostingProgress.Show();

                foreach (DataRow row in foundRows)
                {
                    sbyte oldCostingMethod = CYDETOR.Data.Convert.ToSByte(row["CostingMethod",
                        DataRowVersion.Original]);
                    sbyte newCostingMethod = CYDETOR.Data.Convert.ToSByte(row["CostingMethod"]);

                    if (oldCostingMethod != newCostingMethod)
                    {
                        RecalculateStockCosting.UpdateDocumentCost +=
                            new CYDETOR.TelroNex.Tools.UpdateDocumentCostDelegate(UpdateSalesLocalTotalCost);

                        // During this call, UpdateDocumentCost events pass each sales detail's
                        // cost to myRecalculateSalesDocumentCosting. The detail totals are then
                        // written before the master totals that follow from them.
                        RecalculateStockCosting.Recalculate(row["ItemCode"].ToString());

                        myRecalculateSalesDocumentCosting.UpdateDetailLocalTotalCost();
                        myRecalculateSalesDocumentCosting.UpdateMasterLocalTotalCost();
                    }
                }
            }
            finally
            {
                // Hides the progress form even when recalculation throws.
                myRecalculateStockCostingProgress.Hide();
            }
        }

        private void UpdateSalesLocalTotalCost(string docType, long dtlKey, decimal localTotalCost)
        {
            myRecalculateSalesDocumentCosting.CalculateDetailLocalTotalCost(docType, dtlKey, localTotalCost);
        }

        private void ShowItemProgress(int maxItem, string progressDesc, int currentItem)
        {
            myRecalculateStockCostingProgress.SetItemProgress(maxItem, progressDesc, currentItem);
        }

        private void ShowTransactionProgress(int maxTransaction, int currentTransaction)
        {
            // SetTransactionProgress takes the current count first, so the arguments are passed in
            // the opposite order to this handler's own.
            myRecalculateStockCostingProgress.SetTransactionProgress(currentTransaction, maxTransaction);
        }

        protected override void AutoCreate(string tableName, string createValue)
        {
            SqlConnection newConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                newConn.Open();
                // Brackets quote the name and any ] is doubled, so "A]B" becomes "[A]]B]". The
                // value itself goes in as a parameter.
                string quotedName = "[" + tableName.Replace("]", "]]") + "]";
                SqlCommand command = new SqlCommand(string.Format(SaveAutoCreate, quotedName, quotedName), newConn);
                command.Parameters.AddWithValue("@value", createValue);
                command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // The exception is rethrown after handling, so LoadFKTable is skipped when the
                // insert fails.
                CYDETOR.Data.DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                newConn.Close();
                newConn.Dispose();
            }

            LoadFKTable();
        }
	}
}
