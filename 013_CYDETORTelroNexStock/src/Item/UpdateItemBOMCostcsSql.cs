/*
 * Reads and writes BOM cost data for items on SQL Server. LoadData and MultiLevelItemDataSet each
 * run two queries in a transaction from myDBSetting: one gives parent items with balance and
 * base-UOM cost, the other their BOM lines with each sub-item's balance and cost. The two tables
 * are then linked by ItemCode. SaveData writes an edited parent row back through ItemDataAccess
 * and reprices its UOM rows. QuerySubItemCodeCost fetches base-UOM costs for a BOM table's
 * sub-items, and a recursive walk rejects circular BOM links.
 */
using System;
using System.Text;

namespace CYDETOR.TelroNex.Stock.Item
{
    internal class UpdateItemBOMCostcsSql : UpdateItemBOMCostcsDataAccess
    {
        /// <summary>
        /// One row per item with ItemBOM lines, DISTINCT folding the extra rows the ItemBOM join
        /// adds; TotalBalQty sums BalQty times Rate over all UOM rows and FinishGoodCost is the
        /// base-UOM cost. {0} takes a WHERE clause in which A is Item.
        /// </summary>
        private const string LoadItemBomSql = @"SELECT DISTINCT A.ItemCode, A.Description, A.AssemblyCost, A.SNFormatName, A.LastModifiedUserID, A.LastModified, C.TotalBalQty, D.Cost AS FinishGoodCost, A.LastUpdate FROM Item A INNER JOIN ItemBOM B ON A.ItemCode = B.ItemCode INNER JOIN (SELECT Item.ItemCode, SUM(A.BalQty * A.Rate) AS TotalBalQty FROM Item LEFT OUTER JOIN ItemUOM A ON Item.ItemCode = A.ItemCode GROUP BY Item.ItemCode ) C ON A.ItemCode = C.ItemCode LEFT OUTER JOIN ItemUOM D ON A.ItemCode = D.ItemCode AND D.UOM = A.BaseUOM {0}";
        /// <summary>
        /// One row per BOM line: A is ItemBOM, C the parent item, D the sub-item and E its base-UOM
        /// row. {0} sits before GROUP BY, so filters apply to raw rows; the outer query returns
        /// only the grouped columns.
        /// </summary>
        private const string LoadSubItemBomSql = @"SELECT A.* FROM(SELECT A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, E.Cost, A.Seq, C.Description, D.Description AS SubItemDesc, SUM(B.BalQty * B.Rate) AS TotalBalQty FROM ItemBOM A LEFT OUTER JOIN ItemUOM B ON A.SubItemCode = B.ItemCode INNER JOIN Item C ON A.ItemCode = C.ItemCode INNER JOIN Item D ON A.SubItemCode = D.ItemCode LEFT OUTER JOIN ItemUOM E ON D.ItemCode = E.ItemCode AND D.BaseUOM = E.UOM {0} GROUP BY A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, E.Cost, A.Seq, C.Description, D.Description ) A LEFT OUTER JOIN (SELECT ItemBOMKey, ItemCode, SubItemCode FROM ItemBOM) B ON A.ItemBOMKey = B.ItemBOMKey ";
        private const string SaveEntrySubItemBomSql = @"SELECT * FROM ItemBOM ";
        
        internal UpdateItemBOMCostcsSql(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
        {
        }

        public override System.Data.DataSet LoadData(UpdateItemBOMCostCriteria criteria)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            // Both reads share one transaction; EndTransaction in finally runs whether or not
            // Commit was reached.
            CYDETOR.Data.DBSetting newDbSetting = myDBSetting.StartTransaction();

            try
            {
                System.Data.SqlClient.SqlCommand commandUsed = newDbSetting.CreateCommand();
                // BuildSQL writes the combined condition text and adds its parameters to the
                // command passed in.
                CYDETOR.TelroNex.SearchFilter.SearchCriteria searchCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
                searchCriteria.AddFilter(criteria.ItemCodeFilter);
                searchCriteria.AddFilter(criteria.ItemGroupFilter);
                searchCriteria.AddFilter(criteria.ItemTypeFilter);
                searchCriteria.MatchAll = true;
                string sqlCondition = searchCriteria.BuildSQL(commandUsed);

                // An empty condition becomes WHERE(1=1) so the template always gets a valid
                // clause.
                if (sqlCondition.Length > 0)
                {
                    commandUsed.CommandText = string.Format(LoadItemBomSql, "WHERE(" + sqlCondition + ")");
                }
                else
                {
                    commandUsed.CommandText = string.Format(LoadItemBomSql, "WHERE(1=1)");
                }

                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(commandUsed);
                // AddWithKey brings key details for the parent table; the sub-item table below
                // only gets its columns added.
                adapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                adapter.Fill(ds, "ItemBomTable");

                System.Data.SqlClient.SqlCommand commandUsed2 = newDbSetting.CreateCommand();
                // Built again so the second command has its own parameters. Here A is ItemBOM and
                // C the parent item, so group and type references move from A to C, while
                // A.ItemCode still matches ItemBOM.
                string sqlCondition2 = searchCriteria.BuildSQL(commandUsed2);
                sqlCondition2 = sqlCondition2.Replace("A.ItemGroup", "C.ItemGroup");
                sqlCondition2 = sqlCondition2.Replace("A.ItemType", "C.ItemType");

                if (sqlCondition2.Length > 0)
                {
                    commandUsed2.CommandText = string.Format(LoadSubItemBomSql, "WHERE(" + sqlCondition2 + ")");
                }
                else
                {
                    commandUsed2.CommandText = string.Format(LoadSubItemBomSql, "WHERE(1=1)");
                }

                System.Data.SqlClient.SqlDataAdapter adapter2 = new System.Data.SqlClient.SqlDataAdapter(commandUsed2);
                adapter2.MissingSchemaAction = System.Data.MissingSchemaAction.Add;
                adapter2.Fill(ds, "SubItemBomTable");

                newDbSetting.Commit();
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }

            finally
            {
                newDbSetting.EndTransaction();
            }

            // ItemBomRelation is created with constraints, so every sub-item row's ItemCode must
            // exist in ItemBomTable; both TotalBalQty columns are made writable for callers.
            ds.Tables["ItemBomTable"].PrimaryKey = new System.Data.DataColumn[] { ds.Tables["ItemBomTable"].Columns["ItemCode"] };
            ds.Relations.Add("ItemBomRelation", ds.Tables["ItemBomTable"].Columns["ItemCode"], ds.Tables["SubItemBomTable"].Columns["ItemCode"], true);
            ds.Tables["ItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;
            ds.Tables["SubItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;

            return ds;
        }

        public override void SaveData(System.Data.DataRow rowItemBOM)
        {
            // The base-class save runs before this transaction starts.
            base.SaveData(rowItemBOM);

            CYDETOR.Data.DBSetting newDbSetting = myDBSetting.StartTransaction();

            try
            {
                ItemDataAccess da = ItemDataAccess.Create(newDbSetting);
                ItemEntity item = da.LoadItem(rowItemBOM["ItemCode"].ToString(), ItemEntryAction.Edit);
                item.AssemblyCost = CYDETOR.Data.Convert.ToDecimal(rowItemBOM["AssemblyCost"]);
                item.SNFormatName = rowItemBOM["SNFormatName"].ToString();

                // Each UOM cost is Rate times the row's FinishGoodCost: Rate 12 with
                // FinishGoodCost 2.50 gives 30.00.
                foreach (System.Data.DataRow itemUomRow in item.ItemUomTable.Rows)
                {
                    itemUomRow.BeginEdit();
                    itemUomRow["Cost"] = CYDETOR.Data.Convert.ToDecimal(itemUomRow["Rate"]) * CYDETOR.Data.Convert.ToDecimal(rowItemBOM["FinishGoodCost"]);
                    itemUomRow.EndEdit();
                }

                bool revalidate = false;
                // The revalidate value is not read afterward; Commit follows only if the save
                // returns without an exception.
                da.SaveData(item, ref revalidate);
                newDbSetting.Commit();
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }

            finally
            {
                newDbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// The TABLOCKX read takes an exclusive lock on ItemBOM that SQL Server holds until the
        /// caller's transaction ends; the walk then starts with a path holding only this item, at
        /// depth 1.
        /// </summary>
        private void ValidateBomItemCircular(string itemCode, CYDETOR.Data.DBSetting newDbSetting)
        {
            newDbSetting.ExecuteScalar("SELECT * FROM ItemBOM WITH (TABLOCKX)");

            //Validate circular problem
            string itemBom = CYDETOR.Misc.StringHelper.ToSingleQuoteString(itemCode);
            System.Collections.ArrayList subBomList = new System.Collections.ArrayList();
            subBomList.Add(itemCode);
            FindBomItemCircular(itemBom, subBomList, 1, newDbSetting);
        }

        private void FindBomItemCircular(string itemBom, System.Collections.ArrayList subBomList, int i, CYDETOR.Data.DBSetting newDbSetting)
        {
            // Returns the sub-items of the given item that have BOM lines of their own; the
            // single-quoted code is the only argument for the '?'.
            string sql = "SELECT DISTINCT ItemCode FROM ItemBOM WHERE ItemCode IN (SELECT SubItemCode FROM ItemBOM WHERE ItemCode IN (?))";
            foreach (System.Data.DataRow row in newDbSetting.GetDataTable(sql, false, new object[] { itemBom }).Rows)
            {
                string itemCode = row["ItemCode"].ToString();

                // A sub-item already on the path closes a loop. Example: A uses B and B uses A;
                // from [A] the walk finds B, recurses with [A, B] at depth 2, finds A and throws
                // naming A and 2.
                if (subBomList.Contains(itemCode))
                {
                    throw new CYDETOR.TelroNex.Stock.Item.ItemValidationException(CYDETOR.Localization.Localizer.GetString(
                        CYDETOR.TelroNex.Stock.ItemBomStringId.ErrorMessage_CircularProblem, itemCode, i.ToString()));
                }

                // Each branch gets its own copy of the path, so an item reached by two separate
                // branches without a loop is not reported.
                System.Collections.ArrayList subBomList2 = new System.Collections.ArrayList(subBomList);
                subBomList2.Add(itemCode);
                FindBomItemCircular(CYDETOR.Misc.StringHelper.ToSingleQuoteString(itemCode), subBomList2, i + 1, newDbSetting);
            }
        }

        public override System.Data.DataTable QuerySubItemCodeCost(string itemCodeList, System.Data.DataTable subItemBomTable)
        {
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
            sqlCmd.Connection = conn;
            StringBuilder paramList = new StringBuilder();

            for (int i = 0; i < subItemBomTable.Rows.Count; i++)
            {
                // RowState is tested first so a deleted row's fields are never read, since a
                // deleted DataRow throws on reading current values; blank codes are left out.
                if (subItemBomTable.Rows[i].RowState != System.Data.DataRowState.Deleted && subItemBomTable.Rows[i]["SubItemCode"].ToString().Length != 0)
                {
                    // Names use the row index, so skipped rows leave gaps: valid rows 0 and 2 give
                    // "@SubItemCode0, @SubItemCode2".
                    string paramName = "@SubItemCode" + i;
                    sqlCmd.Parameters.AddWithValue(paramName, subItemBomTable.Rows[i]["SubItemCode"].ToString());
                    if (paramList.Length > 0)
                        paramList.Append(", ");
                    paramList.Append(paramName);
                }
            }

            // With no names the list becomes '' and no rows match.
            string strSQL = "SELECT A.ItemCode, A.Cost FROM ItemUOM A INNER JOIN Item B ON A.ItemCode = B.ItemCode AND A.UOM = B.BaseUOM WHERE A.ItemCode IN (" + (paramList.Length > 0 ? paramList.ToString() : "''") + ")";
            sqlCmd.CommandText = strSQL;

            System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
            System.Data.DataTable mySubItemCostTable = new System.Data.DataTable();

            try
            {
                conn.Open();
                adapter.Fill(mySubItemCostTable);
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }

            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return mySubItemCostTable;
        }

        /// <summary>
        /// Loads the items whose BOMs list itemCode as a sub-item, then those items' BOM lines,
        /// shaped as in LoadData.
        /// </summary>
        public override System.Data.DataSet MultiLevelItemDataSet(string itemCode)
        {
            System.Data.DataSet ds = new System.Data.DataSet();

            CYDETOR.Data.DBSetting newDbSetting = myDBSetting.StartTransaction();

            try
            {
                System.Data.SqlClient.SqlCommand commandUsed = newDbSetting.CreateCommand();
                commandUsed.CommandText = string.Format(LoadItemBomSql, "WHERE B.SubItemCode = @ItemCode ");
                commandUsed.Parameters.AddWithValue("@ItemCode", itemCode);
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(commandUsed);
                adapter.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                adapter.Fill(ds, "ItemBomTable");

                string itemCodeResult = "";
                int paramIndex = 0;
                // Names follow row order, and the loop below adds values in that same order, so
                // name k holds row k's ItemCode.
                foreach (System.Data.DataRow dr in ds.Tables["ItemBomTable"].Rows)
                {
                    string paramName = "@ItemCode" + paramIndex;
                    paramIndex++;
                    if (itemCodeResult.Length == 0)
                    {
                        itemCodeResult = paramName;
                    }
                    else
                    {
                        itemCodeResult = itemCodeResult + ", " + paramName;
                    }
                }

                System.Data.SqlClient.SqlCommand commandUsed2 = newDbSetting.CreateCommand();

                if (itemCodeResult.Length > 0)
                {
                    commandUsed2.CommandText = string.Format(LoadSubItemBomSql, "WHERE A.ItemCode IN (" + itemCodeResult + ")");
                    for (int k = 0; k < ds.Tables["ItemBomTable"].Rows.Count; k++)
                    {
                        commandUsed2.Parameters.AddWithValue("@ItemCode" + k, ds.Tables["ItemBomTable"].Rows[k]["ItemCode"].ToString());
                    }
                }
                else
                {
                    // When no item uses itemCode, IN ('') keeps the statement valid and matches
                    // nothing.
                    commandUsed2.CommandText = string.Format(LoadSubItemBomSql, "WHERE A.ItemCode IN ('')");
                }

                System.Data.SqlClient.SqlDataAdapter adapter2 = new System.Data.SqlClient.SqlDataAdapter(commandUsed2);
                adapter2.MissingSchemaAction = System.Data.MissingSchemaAction.Add;
                adapter2.Fill(ds, "SubItemBomTable");

                newDbSetting.Commit();
            }

            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }

            finally
            {
                newDbSetting.EndTransaction();
            }

            ds.Tables["ItemBomTable"].PrimaryKey = new System.Data.DataColumn[] { ds.Tables["ItemBomTable"].Columns["ItemCode"] };
            ds.Relations.Add("ItemBomRelation", ds.Tables["ItemBomTable"].Columns["ItemCode"], ds.Tables["SubItemBomTable"].Columns["ItemCode"], true);
            ds.Tables["ItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;
            ds.Tables["SubItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;

            return ds;
        }
    }
}
