/*
 * SQL Server version of the item query: fills the shared result DataSet with item, UOM, price,
 * batch, replacement, sub-code, BOM and opening tables. In normal mode it copies the requested
 * codes into a #TempItem temp table and joins every query to it. In report-builder mode it ignores
 * those codes and uses the first 25 item codes in code order. All commands share one connection,
 * which is opened once and closed in the finally block; SQL errors are passed to DataError.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class StockItemListingSql : ItemPrinting
    {
        /// <summary>
        /// These hold the SQL text and are reassigned on each call; in report-builder mode the
        /// temp-table texts are left untouched and go unused.
        /// </summary>
        string cmdtxtTempTable;
        string cmdtxtInsertItem;
        string cmdtxtItem;
        string cmdtxtItemUom;
        string cmdtxtPriceBook;
        string cmdtxtCustItemPrice;
        string cmdtxtSuppItemPrice;
        string cmdtxtItemBatch;
        string cmdtxtItemReplacement;
        string cmdtxtItemSubCode;
        string cmdtxtItemBOM;
        string cmdtxtItemOpening;

        protected override void QueryAllItem() {
            // One connection serves every command because a #-prefixed temp table exists only in
            // the session that created it; the adapters reuse the open connection and leave it
            // open.
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdTempTable = new SqlCommand();
            SqlCommand cmdItem = new SqlCommand();
            SqlCommand cmdItemUom = new SqlCommand();
            SqlCommand cmdPriceBook = new SqlCommand();
            SqlCommand cmdCustItemPrice = new SqlCommand();
            SqlCommand cmdSuppItemPrice = new SqlCommand();
            SqlCommand cmdItemBatch = new SqlCommand();
            SqlCommand cmdItemReplacement = new SqlCommand();
            SqlCommand cmdItemSubCode = new SqlCommand();
            SqlCommand cmdItemBOM = new SqlCommand();
            SqlCommand cmdItemOpening = new SqlCommand();

            cmdTempTable.Connection = cnn;
            // Every command gets the search timeout from the general settings, since the joins can
            // run long for large item lists.
            cmdTempTable.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItem.Connection = cnn;
            cmdItem.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemUom.Connection = cnn;
            cmdItemUom.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdPriceBook.Connection = cnn;
            cmdPriceBook.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdCustItemPrice.Connection = cnn;
            cmdCustItemPrice.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdSuppItemPrice.Connection = cnn;
            cmdSuppItemPrice.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemBatch.Connection = cnn;
            cmdItemBatch.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemReplacement.Connection = cnn;
            cmdItemReplacement.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemSubCode.Connection = cnn;
            cmdItemSubCode.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemBOM.Connection = cnn;
            cmdItemBOM.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmdItemOpening.Connection = cnn;
            cmdItemOpening.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

            // The ItemCode collation is read through myDBSetting before the connection opens; on
            // any error or a null result it stays empty and the temp table is created without a
            // COLLATE clause.
            string collation = "";
            try
            {
                // Matching the temp column to Item.ItemCode's collation avoids a collation
                // conflict in the joins, since a temp table otherwise takes the tempdb default
                // collation.
                object r = myDBSetting.ExecuteScalar("SELECT collation FROM syscolumns WHERE name = 'ItemCode' and id = " +
                                                "(SELECT id FROM sysobjects WHERE name = 'Item')");
                if (r!=null) {
                    collation = r.ToString();
                }
            }
            catch { }
            try
            {
                cnn.Open();
                if (!myIsReportBuilder)
                {
                    // The temp column length comes from the d_ItemCode user type, or 30 when that
                    // type is not found, so codes fit the column used by Item.
                    string lenItemCode = GetUserDefinedDataTypeLength("d_ItemCode", 30).ToString();
                    if ( collation.Length > 0 ) {
                        // With a length of 30 and a found collation C, the text becomes CREATE
                        // TABLE #TempItem (TempItemCode nvarchar(30) COLLATE C).
                        cmdtxtTempTable = string.Format("CREATE TABLE #TempItem (TempItemCode nvarchar({0}) COLLATE {1})", lenItemCode, collation);
                    }
                    else {
                        cmdtxtTempTable = string.Format("CREATE TABLE #TempItem (TempItemCode nvarchar({0}))", lenItemCode);
                    }
                    cmdtxtInsertItem = "INSERT INTO #TempItem VALUES (@TempItemCode)";
                    // Outer joins keep items that have no group, type or tax rows; the inner join
                    // with #TempItem restricts the result to the requested codes. CostingMethod 0
                    // to 3 get their own names, and any other value is shown as Most Recently.
                    cmdtxtItem = "SELECT Item.*, ItemGroup.Description AS ItemGroupDesc, ItemType.Description AS ItemTypeDesc, TaxType.Description AS TaxTypeDesc, PTaxType.Description AS PurchaseTaxTypeDesc, CostingMethodString = CASE WHEN Item.CostingMethod = 0 THEN 'Fixed Cost' WHEN Item.CostingMethod = 1 THEN 'Weighted Average' WHEN Item.CostingMethod = 2 THEN 'FIFO' WHEN Item.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END FROM Item LEFT OUTER JOIN ItemGroup ON Item.ItemGroup = ItemGroup.ItemGroup LEFT OUTER JOIN ItemType ON Item.ItemType = ItemType.ItemType LEFT OUTER JOIN TaxType ON Item.TaxType = TaxType.TaxType LEFT OUTER JOIN TaxType PTaxType ON Item.PurchaseTaxType = PTaxType.TaxType INNER JOIN #TempItem ON Item.ItemCode = #TempItem.TempItemCode";
                    cmdtxtItemUom = "SELECT * FROM ItemUom INNER JOIN #TempItem ON ItemCode = #TempItem.TempItemCode";
                    // ItemPrice holds all three price kinds: rows with a null AccNo form the price
                    // book, and rows whose AccNo matches a Debtor or a Creditor become customer or
                    // supplier prices.
                    cmdtxtPriceBook = "SELECT * FROM ItemPrice INNER JOIN #TempItem ON ItemCode = #TempItem.TempItemCode WHERE AccNo IS NULL";
                    cmdtxtCustItemPrice = "SELECT A.*, B.CompanyName FROM ItemPrice A INNER JOIN Debtor B ON A.AccNo = B.AccNo INNER JOIN #TempItem ON A.ItemCode = #TempItem.TempItemCode";
                    cmdtxtSuppItemPrice = "SELECT A.*, B.CompanyName FROM ItemPrice A INNER JOIN Creditor B ON A.AccNo = B.AccNo INNER JOIN #TempItem ON A.ItemCode = #TempItem.TempItemCode";
                    cmdtxtItemBatch = "SELECT * FROM ItemBatch INNER JOIN #TempItem ON ItemCode = #TempItem.TempItemCode";
                    cmdtxtItemReplacement = "SELECT A.*, B.Description AS ReplacementItemCodeDesc FROM ItemReplacement A INNER JOIN Item B ON A.ReplacementItemCode = B.ItemCode INNER JOIN #TempItem ON A.ItemCode = #TempItem.TempItemCode";
                    cmdtxtItemSubCode = "SELECT A.*, B.Description AS SubCodeDesc FROM ItemSubCode A INNER JOIN Item B ON A.ItemCode = B.ItemCode INNER JOIN #TempItem ON A.ItemCode = #TempItem.TempItemCode";
                    cmdtxtItemBOM = "SELECT A.*, B.Description AS SubItemCodeDesc FROM ItemBOM A INNER JOIN Item B ON A.SubItemCode = B.ItemCode INNER JOIN #TempItem ON A.ItemCode = #TempItem.TempItemCode";
                    // TotalCost is computed per opening row as Qty times Cost.
                    cmdtxtItemOpening = "SELECT *, (Qty * Cost) AS TotalCost FROM ItemOpening INNER JOIN #TempItem ON ItemCode = #TempItem.TempItemCode";
                }
                else
                {
                    // This subquery is built into every report-builder query, so all tables cover
                    // the same 25 items that the layout designer previews.
                    string itemCodeSql = "SELECT TOP 25 ItemCode FROM Item ORDER BY ItemCode";
                    cmdtxtItem = "SELECT Item.*, ItemGroup.Description AS ItemGroupDesc, ItemType.Description AS ItemTypeDesc, TaxType.Description AS TaxTypeDesc, PTaxType.Description AS PurchaseTaxTypeDesc, CostingMethodString = CASE WHEN Item.CostingMethod = 0 THEN 'Fixed Cost' WHEN Item.CostingMethod = 1 THEN 'Weighted Average' WHEN Item.CostingMethod = 2 THEN 'FIFO' WHEN Item.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END FROM Item LEFT OUTER JOIN ItemGroup ON Item.ItemGroup = ItemGroup.ItemGroup LEFT OUTER JOIN ItemType ON Item.ItemType = ItemType.ItemType LEFT OUTER JOIN TaxType ON Item.TaxType = TaxType.TaxType LEFT OUTER JOIN TaxType PTaxType ON Item.PurchaseTaxType = PTaxType.TaxType WHERE Item.ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemUom = "SELECT * FROM ItemUom WHERE ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtPriceBook = "SELECT * FROM ItemPrice WHERE ItemCode IN (" + itemCodeSql + ") AND AccNo IS NULL";
                    cmdtxtCustItemPrice = "SELECT A.*, B.CompanyName FROM ItemPrice A INNER JOIN Debtor B ON A.AccNo = B.AccNo WHERE ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtSuppItemPrice = "SELECT A.*, B.CompanyName FROM ItemPrice A INNER JOIN Creditor B ON A.AccNo = B.AccNo WHERE ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemBatch = "SELECT * FROM ItemBatch WHERE ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemReplacement = "SELECT A.*, B.Description AS ReplacementItemCodeDesc FROM ItemReplacement A INNER JOIN Item B ON A.ReplacementItemCode = B.ItemCode WHERE A.ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemSubCode = "SELECT A.*, B.Description AS SubCodeDesc FROM ItemSubCode A INNER JOIN Item B ON A.ItemCode = B.ItemCode WHERE A.ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemBOM = "SELECT A.*, B.Description AS SubItemCodeDesc FROM ItemBOM A INNER JOIN Item B ON A.SubItemCode = B.ItemCode WHERE A.ItemCode IN (" + itemCodeSql + ")";
                    cmdtxtItemOpening = "SELECT *, (Qty * Cost) AS TotalCost FROM ItemOpening WHERE ItemCode IN (" + itemCodeSql + ")";
                }

                cmdItem.CommandText = cmdtxtItem;
                cmdItemUom.CommandText = cmdtxtItemUom;
                cmdPriceBook.CommandText = cmdtxtPriceBook;
                cmdCustItemPrice.CommandText = cmdtxtCustItemPrice;
                cmdSuppItemPrice.CommandText = cmdtxtSuppItemPrice;
                cmdItemBatch.CommandText = cmdtxtItemBatch;
                cmdItemReplacement.CommandText = cmdtxtItemReplacement;
                cmdItemSubCode.CommandText = cmdtxtItemSubCode;
                cmdItemBOM.CommandText = cmdtxtItemBOM;
                cmdItemOpening.CommandText = cmdtxtItemOpening;

                if (!myIsReportBuilder)
                {
                    // The temp table is created first, then the same command is reused to insert
                    // each code, one round trip per code, through a single parameter whose value
                    // changes on each pass.
                    cmdTempTable.CommandText = cmdtxtTempTable;
                    cmdTempTable.ExecuteNonQuery();
                    cmdTempTable.CommandText = cmdtxtInsertItem;

                    cmdTempTable.Parameters.Clear();
                    SqlParameter sParamItem = cmdTempTable.Parameters.Add("@TempItemCode", SqlDbType.NVarChar);
                    foreach (object item in myItemCodes)
                    {
                        sParamItem.Value = item;
                        cmdTempTable.ExecuteNonQuery();
                    }
                }

                // The tables are filled under the shared constant names that ItemPrinting later
                // copies and relates; each adapter uses the still-open connection.
                SqlDataAdapter daItem = new SqlDataAdapter(cmdItem);
                daItem.Fill(myResultDataSet, ITEMTABLE);

                SqlDataAdapter daItemUom = new SqlDataAdapter(cmdItemUom);
                daItemUom.Fill(myResultDataSet, ITEMUOMTABLE);

                SqlDataAdapter daPriceBook = new SqlDataAdapter(cmdPriceBook);
                daPriceBook.Fill(myResultDataSet, PRICEBOOKTABLE);

                SqlDataAdapter daCustItemPrice = new SqlDataAdapter(cmdCustItemPrice);
                daCustItemPrice.Fill(myResultDataSet, CUSTITEMPRICETABLE);

                SqlDataAdapter daSuppItemPrice = new SqlDataAdapter(cmdSuppItemPrice);
                daSuppItemPrice.Fill(myResultDataSet, SUPPITEMPRICETABLE);

                SqlDataAdapter daItemBatch = new SqlDataAdapter(cmdItemBatch);
                daItemBatch.Fill(myResultDataSet, ITEMBATCHTABLE);

                SqlDataAdapter daItemReplacement = new SqlDataAdapter(cmdItemReplacement);
                daItemReplacement.Fill(myResultDataSet, ITEMREPLACEMENTTABLE);

                SqlDataAdapter daItemSubCode = new SqlDataAdapter(cmdItemSubCode);
                daItemSubCode.Fill(myResultDataSet, ITEMSUBCODETABLE);

                SqlDataAdapter daItemBOM = new SqlDataAdapter(cmdItemBOM);
                daItemBOM.Fill(myResultDataSet, ITEMBOMTABLE);

                SqlDataAdapter daItemOpening = new SqlDataAdapter(cmdItemOpening);
                daItemOpening.Fill(myResultDataSet, ITEMOPENINGTABLE);
            }
            catch (SqlException e)
            {
                // Only SqlException is handled here; any other exception propagates, and the
                // finally block still closes the connection either way.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // Closing the connection also ends the session, which drops #TempItem.
                cnn.Close();
                cnn.Dispose();
            }
        }

        /// <summary>
        /// Looks up a user-defined type, meaning a systypes row with xusertype above 256, and
        /// returns its prec value, or defaultLength when no row matches.
        /// </summary>
        private int GetUserDefinedDataTypeLength(string dataTypeName, int defaultLength) {
            object r = myDBSetting.ExecuteScalar("SELECT prec FROM systypes WHERE xusertype > 256 AND name = ?", dataTypeName);
            if (r!=null)
                defaultLength = CYDETOR.Data.Convert.ToInt32(r);
            return defaultLength;


        }
    }
}
