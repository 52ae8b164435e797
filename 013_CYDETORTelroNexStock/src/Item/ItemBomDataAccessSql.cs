/*
 * Loads, saves and deletes bills of materials kept in the ItemBOM table, where each row links a
 * finished-good item code to one sub item code with a quantity and overhead cost. Reads fill a
 * DataSet with a header table (ItemBomTable, one row per finished good) and a detail table
 * (SubItemBomTable), related on ItemCode, with user-defined ItemBOM columns appended to the detail
 * query. A save runs in one transaction: the BeforeSave script hook, a duplicate or concurrency
 * check, an update of the parent Item's assembly cost and UOM costs, a write of the detail rows, a
 * circular-reference check, then OnSave and commit, with AfterSave after the transaction ends.
 * Delete resolves the finished good from either code and runs BeforeDelete, OnDelete and
 * AfterDelete around the row removal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using CYDETOR.Localization;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// SQL Server implementation of ItemBomDataAccess built on SqlClient commands and data adapters
    /// over the inherited myDBSetting.
    /// </summary>
    class ItemBomDataAccessSql : ItemBomDataAccess
    {
        /// <summary>
        /// List header query: the DISTINCT join with ItemBOM keeps only items that have at least
        /// one BOM row. TotalBalQty sums BalQty * Rate over all of the item's UOMs, e.g. 3 at rate
        /// 12 plus 5 at rate 1 gives 41. FinishGoodCost is the Cost of the base-UOM row.
        /// </summary>
        private const string LoadCmdItemBomSql = "SELECT DISTINCT A.ItemCode, A.Description, A.AssemblyCost, A.SNFormatName, A.LastModifiedUserID, A.LastModified, C.TotalBalQty, D.Cost AS FinishGoodCost, A.LastUpdate "
                                                + "FROM Item A INNER JOIN ItemBOM B ON A.ItemCode = B.ItemCode "
                                                + "INNER JOIN (SELECT Item.ItemCode, SUM(A.BalQty * A.Rate) AS TotalBalQty FROM Item LEFT OUTER JOIN ItemUOM A ON Item.ItemCode = A.ItemCode GROUP BY Item.ItemCode ) C ON A.ItemCode = C.ItemCode "
                                                + "LEFT OUTER JOIN ItemUOM D ON A.ItemCode = D.ItemCode AND D.UOM = A.BaseUOM";
        /// <summary>
        /// Detail query template: {0} takes the ', B.&lt;udf&gt;' list for the outer select and {1}
        /// the ',&lt;udf&gt;' list for the inner select of ItemBOM. The inner subquery groups per
        /// BOM row so the LEFT JOIN to ItemUOM collapses into one TotalBalQty per sub item. Joining
        /// B back on ItemBOMKey lets the UDF columns stay out of the GROUP BY.
        /// </summary>
        private const string LoadCmdSubItemBomSql = "SELECT A.* {0} FROM"
                                                + "(SELECT A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, A.Seq, C.Description, D.Description AS SubItemDesc, SUM(B.BalQty * B.Rate) AS TotalBalQty "
                                                + "FROM ItemBOM A LEFT OUTER JOIN ItemUOM B ON A.SubItemCode = B.ItemCode INNER JOIN Item C ON A.ItemCode = C.ItemCode "
                                                + "INNER JOIN Item D ON A.SubItemCode = D.ItemCode "
                                                + "GROUP BY A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, A.Seq, C.Description, D.Description ) A "
                                                + "LEFT OUTER JOIN (SELECT ItemBOMKey, ItemCode, SubItemCode {1} FROM ItemBOM) B "
                                                + "ON A.ItemBOMKey = B.ItemBOMKey ";
        private const string LoadEntryItemBomSql = "SELECT DISTINCT A.ItemCode, A.Description, A.AssemblyCost, A.SNFormatName, A.LastModifiedUserID, A.LastModified, C.TotalBalQty, D.Cost AS FinishGoodCost, A.LastUpdate "
                                                + "FROM Item A INNER JOIN ItemBOM B ON A.ItemCode = B.ItemCode "
                                                + "INNER JOIN (SELECT Item.ItemCode, SUM(A.BalQty * A.Rate) AS TotalBalQty FROM Item LEFT OUTER JOIN ItemUOM A ON Item.ItemCode = A.ItemCode GROUP BY Item.ItemCode ) C ON A.ItemCode = C.ItemCode "
                                                + "LEFT OUTER JOIN ItemUOM D ON A.ItemCode = D.ItemCode AND D.UOM = A.BaseUOM {0}";
        /// <summary>
        /// Entry-form detail query: like the list version, but also returns E.Cost, the base-UOM
        /// cost of each sub item. {0} is the aliased UDF list, {1} the WHERE filter placed before
        /// GROUP BY, {2} the plain UDF list.
        /// </summary>
        private const string LoadEntrySubItemBomSql = "SELECT A.* {0} FROM"
                                                + "(SELECT A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, E.Cost, A.Seq, C.Description, D.Description AS SubItemDesc, SUM(B.BalQty * B.Rate) AS TotalBalQty "
                                                + "FROM ItemBOM A LEFT OUTER JOIN ItemUOM B ON A.SubItemCode = B.ItemCode INNER JOIN Item C ON A.ItemCode = C.ItemCode "
                                                + "INNER JOIN Item D ON A.SubItemCode = D.ItemCode "
                                                + "LEFT OUTER JOIN ItemUOM E ON D.ItemCode = E.ItemCode AND D.BaseUOM = E.UOM {1} "
                                                + "GROUP BY A.ItemBOMKey, A.ItemCode, A.SubItemCode, A.Qty, A.OverheadCost, E.Cost, A.Seq, C.Description, D.Description ) A "
                                                + "LEFT OUTER JOIN (SELECT ItemBOMKey, ItemCode, SubItemCode {2} FROM ItemBOM) B "
                                                + "ON A.ItemBOMKey = B.ItemBOMKey ";
        /// <summary>
        /// Raw ItemBOM rows of one finished good plus each sub item's description, used by
        /// GetItemBom.
        /// </summary>
        private const string LoadItemBomSql = "SELECT A.*, B.Description AS SubItemDesc FROM ItemBOM A INNER JOIN Item B ON A.SubItemCode = B.ItemCode WHERE A.ItemCode = @ItemCode ";
        /// <summary>
        /// Used only as the source from which SqlCommandBuilder derives INSERT, UPDATE and DELETE
        /// commands for ItemBOM; it is never filled.
        /// </summary>
        private const string SaveEntrySubItemBomSql = "SELECT * FROM ItemBOM ";
        /// <summary>
        /// Checked before saving a new BOM to find whether the item already has ItemBOM rows.
        /// </summary>
        private const string ValidateItemBomExistSql = "SELECT COUNT(*) FROM ItemBOM WHERE ItemCode = @ItemCode ";

        /// <summary>
        /// Builds the list-view DataSet of every BOM header and every detail row inside one read
        /// transaction. The key and relation are added after the transaction ends.
        /// </summary>
        public override DataSet LoadCmdData()
        {
            DataSet myDataSet = new DataSet();
            DBSetting newDbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand selectCommand = newDbSetting.CreateCommand();
                selectCommand.CommandText = LoadCmdItemBomSql;

                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                // AddWithKey fetches key and column information from the database, which also
                // marks computed columns such as TotalBalQty read-only.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(myDataSet, "ItemBomTable");
                string udfFields = "";
                string udfFieldsContainAlias = "";
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // Each user-defined ItemBOM field is added twice, aliased to B for the outer
                // select and bare for the inner one; fields X and Y give ' , B.X , B.Y' and
                // ',X,Y'.
                foreach (UDFColumn column in udfUtil.GetUDF("ItemBOM"))
                {
                    udfFieldsContainAlias += " , B." + column.FieldName;
                    udfFields += "," + column.FieldName;
                }

                SqlCommand selectSubCommand = newDbSetting.CreateCommand();
                selectSubCommand.CommandText = string.Format(LoadCmdSubItemBomSql, udfFieldsContainAlias, udfFields);
                SqlDataAdapter adapterSubItem = new SqlDataAdapter(selectSubCommand);
                adapterSubItem.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapterSubItem.Fill(myDataSet, "SubItemBomTable");
                newDbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDbSetting.EndTransaction();
            }

            myDataSet.Tables["ItemBomTable"].PrimaryKey = new DataColumn[] { myDataSet.Tables["ItemBomTable"].Columns["ItemCode"] };
            // The relation makes each detail row a child of its header by ItemCode; with
            // constraints enabled, a detail row whose ItemCode has no header raises an error.
            myDataSet.Relations.Add("ItemBomRelation", myDataSet.Tables["ItemBomTable"].Columns["ItemCode"], myDataSet.Tables["SubItemBomTable"].Columns["ItemCode"], true);
            // The summed balance columns come back read-only from the schema and are unlocked here
            // so callers can write into them.
            myDataSet.Tables["ItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;
            myDataSet.Tables["SubItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;
            return myDataSet;
        }

        public override ItemBomEntity LoadData(string itemCode, ItemBomEntryAction itemBomEntryAction)
        {
            DataSet myDataSet = new DataSet();
            DBSetting newDbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand selectCommand = newDbSetting.CreateCommand();
                selectCommand.CommandText = string.Format(LoadEntryItemBomSql, "WHERE A.ItemCode = @ItemCode ");
                selectCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(myDataSet, "ItemBomTable");
                string udfFields = "";
                string udfFieldsContainAlias = "";
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                foreach (UDFColumn column in udfUtil.GetUDF("ItemBOM"))
                {
                    udfFieldsContainAlias += " , B." + column.FieldName;
                    udfFields += "," + column.FieldName;
                }

                SqlCommand selectSubCommand = newDbSetting.CreateCommand();
                selectSubCommand.CommandText = string.Format(LoadEntrySubItemBomSql, udfFieldsContainAlias, "WHERE A.ItemCode = @ItemCode ", udfFields);
                selectSubCommand.Parameters.AddWithValue("@ItemCode", itemCode);
                SqlDataAdapter adapterSubItem = new SqlDataAdapter(selectSubCommand);
                // Unlike the list query, Add fetches no key information, so no primary key or
                // read-only flags come from the schema for this table.
                adapterSubItem.MissingSchemaAction = MissingSchemaAction.Add;
                adapterSubItem.Fill(myDataSet, "SubItemBomTable");

                // UTDCost is a client-only column: the up-to-date unit cost for today at the BOM
                // quantity, times that quantity, e.g. unit cost 2.50 and Qty 4 gives 10.00. Rows
                // with an empty SubItemCode keep DBNull.
                myDataSet.Tables["SubItemBomTable"].Columns.Add("UTDCost", typeof(decimal));
                StockHelper stockHepler = StockHelper.Create(myDBSetting);
                foreach (DataRow row in myDataSet.Tables["SubItemBomTable"].Rows)
                {
                    if (row["SubItemCode"].ToString().Length > 0)
                    {
                        row["UTDCost"] = stockHepler.GetUpToDateUnitCost(row["SubItemCode"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), DateTime.Today) * CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
                    }
                }
                // Accepting the UTDCost writes leaves the rows Unchanged, so later saves see only
                // real user edits.
                myDataSet.Tables["SubItemBomTable"].AcceptChanges();

                newDbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDbSetting.EndTransaction();
            }

            myDataSet.Tables["ItemBomTable"].PrimaryKey = new DataColumn[] { myDataSet.Tables["ItemBomTable"].Columns["ItemCode"] };
            myDataSet.Relations.Add("ItemBomRelation", myDataSet.Tables["ItemBomTable"].Columns["ItemCode"], myDataSet.Tables["SubItemBomTable"].Columns["ItemCode"], true);
            myDataSet.Tables["ItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;
            myDataSet.Tables["SubItemBomTable"].Columns["TotalBalQty"].ReadOnly = false;

            // For a new entry the filled rows are cleared while the columns, key and relation
            // remain. Detail rows go first because the relation's constraint blocks clearing
            // headers that still have children. The blank header gets an empty ItemCode, the
            // current time and user, and LastUpdate 0.
            if (itemBomEntryAction == ItemBomEntryAction.New)
            {
                myDataSet.Tables["SubItemBomTable"].Clear();
                myDataSet.Tables["ItemBomTable"].Clear();
                DataRow row = myDataSet.Tables["ItemBomTable"].NewRow();
                row.BeginEdit();
                row["ItemCode"] = "";
                row["LastModified"] = DateTime.Now;
                row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                row["LastUpdate"] = 0;
                row.EndEdit();
                myDataSet.Tables["ItemBomTable"].Rows.Add(row);
            }

            ItemBomEntity itemBomEntity = new ItemBomEntity(myDataSet, myDBSetting);
            itemBomEntity.ItemBomEntryAction = itemBomEntryAction;
            // Only new entries fire the OnNewDocument script hook, which receives the blank
            // entity.
            if (itemBomEntryAction == ItemBomEntryAction.New)
            {
                ItemBomEventArgs e = new ItemBomEventArgs(itemBomEntity);
                itemBomEntity.ScriptObject.RunMethod("OnNewDocument", new Type[] { e.GetType() }, new object[] { e });
            }
            return itemBomEntity;
        }

        /// <summary>
        /// Saves one BOM entry in a single transaction. The order matters: script veto, then
        /// duplicate and concurrency checks before any write, then the Item and ItemBOM writes, and
        /// the circular check last so it sees the rows just written.
        /// </summary>
        public override void SaveData(ItemBomEntity itemBomEntity)
        {
            DBSetting newDbSetting = myDBSetting.StartTransaction();
            try
            {

                ItemBomBeforeSaveEventArgs eItemBomBeforeSave = new ItemBomBeforeSaveEventArgs(newDbSetting, itemBomEntity);
                itemBomEntity.ScriptObject.RunMethod("BeforeSave", new Type[] { eItemBomBeforeSave.GetType() }, new object[] { eItemBomBeforeSave });
                // A non-empty ErrorMessage from BeforeSave aborts with that message, and myAbort
                // aborts with an empty one; both throw before any write and are not caught here.
                if (eItemBomBeforeSave.ErrorMessage != null && eItemBomBeforeSave.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(eItemBomBeforeSave.ErrorMessage);
                }
                if (eItemBomBeforeSave.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                // A New entry is rejected when ItemBOM rows already exist for the item code, so a
                // second BOM cannot be started for the same finished good.
                if (itemBomEntity.ItemBomEntryAction == ItemBomEntryAction.New)
                {
                    SqlCommand cmd = newDbSetting.CreateCommand(ValidateItemBomExistSql);
                    cmd.Parameters.AddWithValue("@ItemCode", itemBomEntity.ItemCode);
                    if ((int)cmd.ExecuteScalar() > 0)
                        throw new ItemValidationException(Localizer.GetString(ItemBomStringId.ErrorMessage_BOMExist));
                }
                    ItemDataAccess itemDataAccess = ItemDataAccess.Create(newDbSetting);
                    ItemEntity itemEntity = itemDataAccess.LoadItem(itemBomEntity.ItemCode, ItemEntryAction.Edit);
                    // Optimistic concurrency for edits: the Item as stored now is compared with
                    // the header row's original LastUpdate, LastModified and LastModifiedUserID.
                    // Any difference means the Item changed after this entry was loaded, and
                    // DBConcurrencyException is thrown.
                    if (itemBomEntity.ItemBomEntryAction == ItemBomEntryAction.Edit)
                    {
                        if (itemEntity.LastUpdate != CYDETOR.Data.Convert.ToInt32(itemBomEntity.ItemBomTable.Rows[0]["LastUpdate", System.Data.DataRowVersion.Original]) || itemEntity.LastModified != CYDETOR.Data.Convert.ToDateTime(itemBomEntity.ItemBomTable.Rows[0]["LastModified", System.Data.DataRowVersion.Original]) || itemEntity.LastModifiedUserID != itemBomEntity.ItemBomTable.Rows[0]["LastModifiedUserID", System.Data.DataRowVersion.Original].ToString())
                        {
                            throw new DBConcurrencyException(Localizer.GetString(ItemBomStringId.ErrorMessage_ItemHaveBeenModified, itemBomEntity.ItemCode, itemBomEntity.LastModifiedUserID, itemBomEntity.LastModified));
                        }
                    }
                    // AssemblyCost and SNFormatName are edited on the BOM header but stored on the
                    // Item, so they are saved through ItemDataAccess in the same transaction.
                    itemEntity.AssemblyCost = itemBomEntity.AssemblyCost;
                    itemEntity.SNFormatName = itemBomEntity.SNFormatName;
                    // Every UOM of the finished good gets a cost scaled from FinishGoodCost by its
                    // Rate, e.g. FinishGoodCost 5.00 and a box with Rate 12 gives 60.00.
                    foreach (DataRow item in itemEntity.ItemUomTable.Rows)
                    {
                        item.BeginEdit();
                        item["Cost"] = CYDETOR.Data.Convert.ToDecimal(item["Rate"]) * itemBomEntity.FinishGoodCost;
                        item.EndEdit();
                    }
                    bool isManualSaveDBAudit = false;
                    itemDataAccess.SaveData(itemEntity, ref isManualSaveDBAudit);

                    // Update applies each added, modified or deleted detail row to ItemBOM through
                    // the commands the builder derives.
                    SqlDataAdapter da = new SqlDataAdapter(newDbSetting.CreateCommand(SaveEntrySubItemBomSql));
                    SqlCommandBuilder sqlCommandBuilder = new SqlCommandBuilder(da);
                    da.Update(itemBomEntity.SubItemBomTable);
                    // A cycle found here throws before Commit, so the writes above are not
                    // committed.
                    ValidateBomItemCircular(itemBomEntity.ItemCode, newDbSetting);
                    ItemBomOnSaveEventArgs eItemBomOnSave = new ItemBomOnSaveEventArgs(newDbSetting, itemBomEntity);
                    itemBomEntity.ScriptObject.RunMethod("OnSave", new Type[] { eItemBomOnSave.GetType() }, new object[] { eItemBomOnSave });
                    newDbSetting.Commit();
                    // After commit the entry counts as an existing BOM, so the next save takes the
                    // edit path with its concurrency check.
                    itemBomEntity.ItemBomEntryAction = ItemBomEntryAction.Edit;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDbSetting.EndTransaction();
            }

            // AfterSave runs outside the transaction. AcceptChanges then turns the saved values
            // into original values, which the next edit's concurrency check compares against.
            ItemBomEventArgs eItemBom = new ItemBomEventArgs(itemBomEntity);
            itemBomEntity.ScriptObject.RunMethod("AfterSave", new Type[] { eItemBom.GetType() }, new object[] { eItemBom });
            itemBomEntity.Data.AcceptChanges();
        }

        /// <summary>
        /// Check Any BOM already have by this Item
        /// </summary>
        private void ValidateBomItemCircular(string itemCode, DBSetting newDbSetting)
        {
            //Hold transaction with lock during this session, to prevent the deadlock when multi user try to save data;
            newDbSetting.ExecuteScalar("SELECT * FROM ItemBOM WITH (TABLOCKX)");
            // The code is quoted with StringHelper.ToSingleQuoteString for the IN (?) placeholder,
            // and the visited path starts with the finished good itself at depth 1.
            string stringItemCode = StringHelper.ToSingleQuoteString(itemCode);
            ArrayList subBomList = new ArrayList();
            subBomList.Add(itemCode);
            FindBomItemCircular(stringItemCode, subBomList, 1, newDbSetting);
        }

        /// <summary>
        /// Recursive call sub BOM to find circular
        /// </summary>
        /// <param name="itemBom">ItemCode</param>
        /// <param name="subBomList">Sub Item Code List</param>
        private void FindBomItemCircular(string itemBom, ArrayList subBomList, int i, DBSetting newDbSetting)
        {
            // Finds which sub items of itemBom are themselves BOM finished goods and searches each
            // depth-first. A code already on the current path is a cycle, reported with that code
            // and depth i. Example: A uses B, B uses C, C uses A; from A, B is found at depth 1, C
            // at 2, and at 3 A is already on the path A,B,C, so the error names A and 3.
            string sql = "SELECT DISTINCT ItemCode FROM ItemBOM WHERE ItemCode IN (SELECT SubItemCode FROM ItemBOM WHERE ItemCode IN (?))";
            DataTable dataTable = newDbSetting.GetDataTable(sql, false, itemBom);
            foreach (DataRow row in dataTable.Rows)
            {
                string subItemCode = row["ItemCode"].ToString();
                if (subBomList.Contains(subItemCode))
                {
                    throw new ItemValidationException(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.Stock.ItemBomStringId.ErrorMessage_CircularProblem, subItemCode, i.ToString()));
                }
                // Each branch gets its own copy of the path, so two sub items that share a lower
                // component are not taken for a cycle.
                ArrayList newSubBomList = new ArrayList(subBomList);
                newSubBomList.Add(subItemCode);
                FindBomItemCircular(StringHelper.ToSingleQuoteString(subItemCode), newSubBomList, i + 1, newDbSetting);
            }
        }

        /// <summary>
        /// Deletes a finished good's whole BOM. If the code is not a finished good, the finished
        /// good of a BOM row that uses it as a sub item is taken (the first row returned if
        /// several). A code found in neither column does nothing.
        /// </summary>
        public override void Delete(string itemCode)
        {
            string cmd = "DELETE FROM ItemBOM WHERE ItemCode = @ItemCode ";
            DBSetting newDbSetting = myDBSetting.StartTransaction();
            try
            {
                string ItemCode = itemCode;

                if (newDbSetting.ExecuteScalar("Select ItemCode From ItemBOM Where ItemCode =?", itemCode) == null)
                {
                    // To take ID if user click finish good item code
                    object result = newDbSetting.ExecuteScalar("Select ItemCode From ItemBOM Where SubItemCode =?", itemCode);

                    if (result != null)
                    {
                        ItemCode = result.ToString();
                    }
                    else
                    {
                        ItemCode = "";
                    }
                }

                if (ItemCode.Length != 0)
                {
                    // Loads the full BOM in Edit mode so the delete script hooks receive the
                    // entity with its detail rows.
                    ItemBomEntity _entity = LoadData(ItemCode, ItemBomEntryAction.Edit);
                    ItemBomBeforeDeleteEventArgs eBeforeDelete = new ItemBomBeforeDeleteEventArgs(newDbSetting, _entity);
                    _entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { eBeforeDelete.GetType() }, new object[] { eBeforeDelete });

                    if (eBeforeDelete.ErrorMessage != null && eBeforeDelete.ErrorMessage.Length > 0)
                    {
                        throw new StandardApplicationException(eBeforeDelete.ErrorMessage);
                    }
                    if (eBeforeDelete.myAbort)
                    {
                        throw new StandardApplicationException("");
                    }

                    SqlCommand command = newDbSetting.CreateCommand(cmd);
                    command.Parameters.AddWithValue("@ItemCode", ItemCode);
                    // One statement removes every ItemBOM row of the finished good. AfterDelete
                    // runs only after the commit.
                    command.ExecuteNonQuery();

                    ItemBomOnDeleteEventArgs eItemBomOnDelete = new ItemBomOnDeleteEventArgs(newDbSetting, _entity);
                    _entity.ScriptObject.RunMethod("OnDelete", new Type[] { eItemBomOnDelete.GetType() }, new object[] { eItemBomOnDelete });
                    newDbSetting.Commit();

                    ItemBomEventArgs eAfterDelete = new ItemBomEventArgs(_entity);
                    _entity.ScriptObject.RunMethod("AfterDelete", new Type[] { eAfterDelete.GetType() }, new object[] { eAfterDelete });
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Returns ItemCode and base-UOM Cost for each non-deleted detail row that has a sub item
        /// code, on its own connection outside any transaction, closed in every case.
        /// </summary>
        public override DataTable QuerySubItemCodeCost(string itemCodeList, DataTable subItemBomTable)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myComm = new SqlCommand();
            myComm.Connection = myConnection;
            StringBuilder parameterNames = new StringBuilder();
            for (int i = 0; i < subItemBomTable.Rows.Count; i++)
            {
                // RowState is tested first because reading a field of a deleted row throws.
                if (subItemBomTable.Rows[i].RowState != DataRowState.Deleted && subItemBomTable.Rows[i]["SubItemCode"].ToString().Length > 0)
                {
                    // Parameters are numbered by row index, so skipped rows leave gaps: rows 0 and
                    // 2 give IN (@SubItemCode0,@SubItemCode2).
                    string parameterName = "@SubItemCode" + i;
                    if (parameterNames.Length > 0)
                        parameterNames.Append(",");
                    parameterNames.Append(parameterName);
                    myComm.Parameters.AddWithValue(parameterName, subItemBomTable.Rows[i]["SubItemCode"].ToString());
                }
            }
            string querySql = "SELECT A.ItemCode, A.Cost FROM ItemUOM A INNER JOIN Item B ON A.ItemCode = B.ItemCode AND A.UOM = B.BaseUOM WHERE A.ItemCode IN (" + parameterNames.ToString() + ")";
            myComm.CommandText = querySql;

            SqlDataAdapter myDA = new SqlDataAdapter(myComm);
            DataTable returnTable = new DataTable();
            try
            {
                myConnection.Open();
                myDA.Fill(returnTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
            return returnTable;
        }

        /// <summary>
        /// Runs through myDBSetting directly, outside any transaction.
        /// </summary>
        public override DataTable GetItemBom(string itemCode)
        {
            return myDBSetting.GetDataTable(LoadItemBomSql, false, new SqlParameter("@ItemCode", itemCode));
        }
    }
}
