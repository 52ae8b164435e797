/*
 * Reads, saves, deletes and searches stock update-cost documents, each a master row with cost
 * lines, in SQL Server. SaveData works inside one transaction in this order: BeforeSave script
 * check, a copy of the document's data, numbering of a new document, audit log, master and detail
 * rows, new item UOM costs, then cost history rows, with only the copy written. DeleteData follows
 * the same order with the delete script events. The search and report methods build SQL text from
 * a column list, filters and the per-user filter, then fill the caller's table.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.StockUpdateCost;
using CYDETOR.Application;
using Convert = CYDETOR.Data.Convert;

#endregion Using Directives

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// SQL Server version of StockUpdateCostCommand; myDBSetting, the table names and the SQL text
    /// properties it uses are all inherited.
    /// </summary>
    public class StockUpdateCostCommandSQL : StockUpdateCostCommand
    {
        #region LoadData - 加载
        /// <summary>
        /// Loads one document by key as a master/detail DataSet and makes it ready for editing: it
        /// gives the detail table a key and fills in the default values of user-defined fields.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet ds = Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docKey,
                LoadMasterDataSQL, LoadDetailDataSQL);
            // The detail table needs DtlKey as its primary key because PostToItemCostHistory calls
            // Rows.Find on detail rows by DtlKey; a key the loader already set is kept.
            if (ds.Tables[DetailTableName].PrimaryKey.Length == 0)
                ds.Tables[DetailTableName].PrimaryKey
                    = new DataColumn[] { ds.Tables[DetailTableName].Columns["DtlKey"] };

            // 把系统自定义栏的默认值写入
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            // The user-defined field defaults are looked up under "UpdateCost" for the master
            // table and "UpdateCostDTL" for the detail table, so the two tables get separate
            // defaults.
            udfUtil.SetDefaultValue("UpdateCost", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("UpdateCostDTL", ds.Tables[DetailTableName]);

            return ds;
        }

        /// <summary>
        /// Same as the key-based overload, but the document is found by its DocNo through the
        /// ByDocNo SQL texts.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet ds = Data.DocumentHelper.LoadMasterDetailData(myDBSetting, docNo,
                LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);

            if (ds.Tables[DetailTableName].PrimaryKey.Length == 0)
                ds.Tables[DetailTableName].PrimaryKey
                    = new DataColumn[] { ds.Tables[DetailTableName].Columns["DtlKey"] };

            // 把系统自定义栏的默认值写入
            UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("UpdateCost", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("UpdateCostDTL", ds.Tables[DetailTableName]);

            return ds;
        }
        #endregion LoadData

        #region LoadFirst/LoadLast/LoadNext/LoadPrev - 加载 首/尾/前一张/后一张
        /// <summary>
        /// LoadFirst and LoadLast return the key of the first or last UpdateCost document for
        /// navigation buttons; the DocumentHelper calls decide the ordering.
        /// </summary>
        protected override Int64 LoadFirst()
        {
            return TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "UpdateCost");
        }

        protected override Int64 LoadLast()
        {
            return TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "UpdateCost");
        }

        /// <summary>
        /// LoadNext and LoadPrev return the key of the document next to or before the given DocNo;
        /// the caller then passes that key to LoadData.
        /// </summary>
        protected override Int64 LoadNext(string docNo)
        {
            return TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "UpdateCost", docNo);
        }

        protected override Int64 LoadPrev(string docNo)
        {
            return TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "UpdateCost", docNo);
        }
        #endregion LoadFirst/LoadLast/LoadNext/LoadPrev


        #region SaveData - 保存
        /// <summary>
        /// Saves the document in one transaction. Only a copy of its DataSet is written, and the
        /// live object gets the new DocNo and AcceptChanges only after the try block ends without
        /// an escaping exception. A script abort raises StandardApplicationException, which this
        /// catch does not handle, so the finally block runs and the exception leaves the method
        /// before any of the post-save steps.
        /// </summary>
        protected internal override void SaveData(StockUpdateCost stockUpdateCost)
        {
            string newDocNo = "";
            DataSet originalDataSet = null;
            DataRow dr;
            bool isNew = false;

            // The transaction counter is off for the whole save and is switched back on in
            // finally, on both the success and the failure path.
            LicenseControl.TransactionControl.DisableTransactionCounter();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                StockUpdateCostBeforeSaveEventArgs beforeSaveEventArgs = new StockUpdateCostBeforeSaveEventArgs(stockUpdateCost, dbSetting);
                // A BeforeSave script can veto the save. A non-empty ErrorMessage is thrown as the
                // error text; myAbort alone throws with an empty message.
                stockUpdateCost.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new Object[] { beforeSaveEventArgs });
                if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0)
                    throw new TelroNex.ContextException.StandardApplicationException((beforeSaveEventArgs.ErrorMessage));
                if (beforeSaveEventArgs.myAbort)
                    throw new TelroNex.ContextException.StandardApplicationException("");

                // The writes work on a copy. If a later step throws, the user's DataSet keeps its
                // pending changes and its "<<New>>" number.
                originalDataSet = stockUpdateCost.StockUpdateCostDataSet.Copy();
                // This second document object wraps the copy and a command created on the
                // transaction's dbSetting, so OnSave scripts see and change exactly the data that
                // gets written, inside the same transaction.
                StockUpdateCost po = new StockUpdateCost(StockUpdateCostCommand.Create(dbSetting), originalDataSet, stockUpdateCost.Action);

                StockUpdateCostOnSaveEventArgs updateCostOnSaveEventArgs = new StockUpdateCostOnSaveEventArgs(po, dbSetting);
                stockUpdateCost.ScriptObject.RunMethod("OnSave", new Type[] { updateCostOnSaveEventArgs.GetType() }, new Object[] { updateCostOnSaveEventArgs });

                dr = originalDataSet.Tables[MasterTableName].Rows[0];
                // A new document carries the placeholder DocNo "<<New>>". The real number comes
                // from the "UT" numbering format named by DocNoFormatName, using the document
                // date.
                isNew = (dr["DocNo"].ToString() == "<<New>>");
                if (isNew)
                {
                    //Generate DocNo
                    TelroNex.Document.Document document = TelroNex.Document.Document.CreateDocument(dbSetting);
                    //用文件编号设置档的命名规则来产生单据号码
                    dr["DocNo"] = document.IncreaseNextNumber("UT", stockUpdateCost.DocNoFormatName, Convert.ToDateTime(dr["DocDate"]));

                    //「OnGetNewDocumentNo」事件
                    StockUpdateCostEventArgs getNoEvent = new StockUpdateCostEventArgs(po);
                    // The OnGetNewDocumentNo script may overwrite DocNo on the copy, which is why
                    // newDocNo is read only after the script returns.
                    stockUpdateCost.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { getNoEvent.GetType() }, new Object[] { getNoEvent });
                    newDocNo = dr["DocNo"].ToString();
                };
                // The audit entry is written before the rows are saved, while the copy's row
                // states still show whether this is an insert or an update; DetermineEventType
                // picks the event from the master row.
                PostAuditLog(originalDataSet, dbSetting, Data.DocumentHelper.DetermineEventType(dr));

                //Module Last Saved
                DBRegistry reg = DBRegistry.Create(dbSetting);
                // Stores the document's Description in the registry as the last saved description
                // for this module, within the same transaction.
                BaseRegistryID regID = new TelroNex.RegistryID.LastSavedDescriptionID.StockUpdateCostDescriptionID();
                regID.NewValue = dr["Description"].ToString();
                reg.SetValue(regID);

                //Save Master & Detail Lines to DB
                dbSetting.SimpleSaveDataTable(originalDataSet.Tables[MasterTableName], SaveMasterDataSQL);
                // The master is saved before the detail lines, then the cost updates and the cost
                // history, which read DocNo and DocKey from the saved master row.
                dbSetting.SimpleSaveDataTable(originalDataSet.Tables[DetailTableName], SaveDetailDataSQL);
                // Both cost steps read the copy, so they use the final DocNo and skip lines
                // deleted in this edit.
                UpdateItemUOMCost(originalDataSet, dbSetting);
                PostToItemCostHistory(originalDataSet, dbSetting);

                // Removes the temporary (draft) copy kept under this DocKey once the real document
                // is stored.
                TelroNex.Common.TempDocument.Delete(dbSetting, Convert.ToInt64(dr["DocKey"]));

                //Save To DB
                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                // EndTransaction runs whether or not Commit was reached, which closes the
                // transaction scope started above.
                dbSetting.EndTransaction();
                LicenseControl.TransactionControl.EnableTransactionCounter();
            }

            //Update Doc No after save
            if (isNew)
            {
                // Column-changed handling is off while the generated number is copied back, so
                // setting DocNo does not fire the document's change logic.
                stockUpdateCost.DisableColumnChanged();
                stockUpdateCost.DocNo = newDocNo;
                stockUpdateCost.EnableColumnChanged();
            }
            // Marks the live data as saved so that the next save sees only later edits.
            stockUpdateCost.StockUpdateCostDataSet.AcceptChanges();

            // These steps run outside the transaction on myDBSetting. The transaction count, the
            // data set update and AfterSave therefore happen only after the commit step has
            // finished.
            LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
            DataSetUpdate.Update(myDBSetting, originalDataSet, AsyncDataSetUpdateAction.Update);
            StockUpdateCostEventArgs saveEvent = new StockUpdateCostEventArgs(stockUpdateCost);
            stockUpdateCost.ScriptObject.RunMethod("AfterSave", new Type[] { saveEvent.GetType() }, new Object[] { saveEvent });
        }
        #endregion SaveData

        #region UpdateItemUOMCost - 更新库存UOM的成本
        /// <summary>
        /// Writes each line's NewCost to its item and UOM through one command. It is reused for
        /// every line, and its parameters are rebuilt each time.
        /// </summary>
        private void UpdateItemUOMCost(DataSet ds, DBSetting dbSetting)
        {
            DataRow mDr = ds.Tables[MasterTableName].Rows[0];
            DataTable dt = ds.Tables[DetailTableName];
            bool updateToRealCost = Convert.TextToBoolean(mDr["UpdateToRealCost"]);

            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();
                // UpdateToRealCost on the master row picks which SQL text receives the cost. Both
                // texts take the same @myCost, @ItemCode and @UOM parameters.
                if (updateToRealCost)
                {
                    cmd.CommandText = UpdateRealCostSQL;
                }
                else
                {
                    cmd.CommandText = UpdateCostSQL;
                }

                // CurrentRows leaves out lines marked Deleted, and the lines run in Seq order. If
                // two lines share an item and UOM, the one with the higher Seq is written last and
                // its cost stands.
                foreach (DataRow row in dt.Select("", "Seq", DataViewRowState.CurrentRows))
                {
                    // The parameters are cleared on every line; without this, each AddWithValue
                    // would add a duplicate name to the reused command.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@myCost", row["NewCost"]);
                    cmd.Parameters.AddWithValue("@ItemCode", row["ItemCode"]);
                    cmd.Parameters.AddWithValue("@UOM", row["UOM"]);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
        }
        #endregion UpdateItemUOMCost

        #region PostToItemCostHistory - 更新 ItemCostHistory
        /// <summary>
        /// Makes the ITEMCOSTHISTORY rows of type "UT" for this document match its current lines:
        /// it updates the row of each existing DtlKey, adds rows for new lines and deletes rows
        /// whose line no longer exists.
        /// </summary>
        private void PostToItemCostHistory(DataSet ds, DBSetting dbSetting)
        {
            DataRow mDr = ds.Tables[MasterTableName].Rows[0];
            DataTable dt = ds.Tables[DetailTableName];
            string DOCUMENT_TYPE = "UT";

            // Loads the history rows already stored for this document, so that a second save
            // updates them instead of adding duplicates.
            DataTable dtHist = dbSetting.GetDataTable(LoadItemCostHistorySQL, false,
                    new SqlParameter("@DocType", DOCUMENT_TYPE),
                    new SqlParameter("@DocKey", Convert.ToInt64(mDr["DocKey"])));
            // Keyed by DtlKey, so each detail line maps to at most one history row.
            dtHist.PrimaryKey = new DataColumn[] { dtHist.Columns["DtlKey"] };

            foreach (DataRow dr in dt.Select("", "Seq", DataViewRowState.CurrentRows))
            {
                // Upsert: a line without a history row gets a new one with its keys and the "UT"
                // type; the remaining fields are then overwritten for both new and existing rows.
                DataRow histRow = dtHist.Rows.Find(dr["DtlKey"]);
                if (histRow == null)
                {
                    histRow = dtHist.NewRow();
                    histRow["DtlKey"] = dr["DtlKey"];
                    histRow["DocKey"] = dr["DocKey"];
                    histRow["DocType"] = DOCUMENT_TYPE;
                    dtHist.Rows.Add(histRow);
                }
                histRow["ItemCode"] = dr["ItemCode"];
                histRow["UOM"] = dr["UOM"];
                histRow["Cost"] = dr["NewCost"];
                histRow["DocDate"] = mDr["DocDate"];
                histRow["DocNo"] = mDr["DocNo"];
                // The creation time is refreshed on every save, and the creating user is taken
                // from the master's LastModifiedUserID, so both show the latest save and not the
                // first.
                histRow["CreatedTimeStamp"] = myDBSetting.GetServerTime();
                histRow["CreatedUserID"] = mDr["LastModifiedUserID"];
                histRow.EndEdit();
            }

            //Remove delete lines
            foreach (DataRow dr in dtHist.Rows)
            {
                // A history row whose DtlKey is no longer found among the detail rows belongs to a
                // removed line and is marked for deletion.
                DataRow deleteChecker = dt.Rows.Find(dr["DtlKey"]);
                if (deleteChecker == null)
                    dr.Delete();
            }

            // SimpleSaveDataTable sends the inserts, updates and deletes gathered above, using the
            // transaction's dbSetting.
            dbSetting.SimpleSaveDataTable(dtHist, "SELECT * FROM ITEMCOSTHISTORY");
        }

        /// <summary>
        /// Removes every cost history row of type "UT" for the document; DeleteData calls it.
        /// </summary>
        private void DeleteFromItemCostHistory(Int64 docKey, DBSetting dbSetting)
        {
            dbSetting.ExecuteNonQuery(DeleteItemCostHistorySQL,
                    new SqlParameter("@DocType", "UT"),
                    new SqlParameter("@DocKey", docKey));
        }
        #endregion PostToItemCostHistory

        #region DeleteData - 删除
        /// <summary>
        /// Deletes a document by key. The stored copy is reloaded first, so the scripts and the
        /// audit log see what is in the database and not what is on screen.
        /// </summary>
        protected override void DeleteData(Int64 docKey)
        {
            StockUpdateCost updateCost = View(docKey);
            // A null result means the document is no longer in the database, and this is reported
            // as a concurrency conflict.
            if (updateCost == null)
                throw new DBConcurrencyException();

            //检查日期是否合理, 例如:日期是否在资料库日期内
            myFiscalYear.CheckTransactionDate((DateTime)updateCost.DocDate, "StockUpdateCost", myDBSetting);

            // The date check runs before the transaction starts, so a document dated outside the
            // allowed range fails before any script runs.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                StockUpdateCostBeforeDeleteEventArgs beforeDeleteEventArgs = new StockUpdateCostBeforeDeleteEventArgs(updateCost, dbSetting);
                updateCost.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteEventArgs.GetType() }, new Object[] { beforeDeleteEventArgs });
                if (beforeDeleteEventArgs.ErrorMessage != null && beforeDeleteEventArgs.ErrorMessage.Length > 0)
                    throw new TelroNex.ContextException.StandardApplicationException((beforeDeleteEventArgs.ErrorMessage));
                if (beforeDeleteEventArgs.myAbort)
                    throw new TelroNex.ContextException.StandardApplicationException("");

                DataSet ds = updateCost.StockUpdateCostDataSet;
                // The audit entry is written from the loaded data before the rows are deleted.
                PostAuditLog(ds, dbSetting, TelroNex.Common.AuditTrail.EventType.Deleted);
                SqlCommand cmd = dbSetting.CreateCommand(DeleteMasterDataSQL);
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                cmd.ExecuteNonQuery();

                SqlCommand deleteDetailCommand = dbSetting.CreateCommand(DeleteDetailDataSQL);
                deleteDetailCommand.Parameters.AddWithValue("@DocKey", docKey);
                deleteDetailCommand.ExecuteNonQuery();

                // Master, detail lines and cost history all go in the same transaction. The item
                // UOM costs that the document set are not changed here.
                DeleteFromItemCostHistory(docKey, dbSetting);

                StockUpdateCostOnDeleteEventArgs stockUpdateCostOnDeleteEventArgs = new StockUpdateCostOnDeleteEventArgs(updateCost, dbSetting);
                // OnDelete runs after the deletes but before Commit, so work it does through the
                // given dbSetting commits or fails together with them.
                updateCost.ScriptObject.RunMethod("OnDelete", new Type[] { stockUpdateCostOnDeleteEventArgs.GetType() }, new Object[] { stockUpdateCostOnDeleteEventArgs });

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

            // Runs only after EndTransaction; it passes the loaded data to DataSetUpdate with the
            // Delete action and then raises AfterDelete.
            DataSetUpdate.Update(myDBSetting, updateCost.StockUpdateCostDataSet, AsyncDataSetUpdateAction.Delete);
            StockUpdateCostEventArgs deleteEvent = new StockUpdateCostEventArgs(updateCost);
            updateCost.ScriptObject.RunMethod("AfterDelete", new Type[] { deleteEvent.GetType() }, new Object[] { deleteEvent });
        }
        #endregion DeleteData

        #region SaveDocumentInfoTable - 保存文件信息资料表格
        /// <summary>
        /// Saves edits to the document info columns of UpdateCost. The SELECT lists the same
        /// columns that GetDocumentInfoTable loaded, so only those columns are written.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string infoColumns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM UpdateCost", infoColumns));
            }
            catch (DBConcurrencyException)
            {
                // A concurrency failure, such as a row changed or deleted by another user since it
                // was loaded, becomes a localized "save aborted" message.
                throw new ContextException.StandardApplicationException(
                    Localization.Localizer.GetString(StockUpdateCostStringId.InfoMessage_SaveAborted));
            }
        }
        #endregion SaveDocumentInfoTable

        #region InquireAllMaster - 查询 更新成本单
        /// <summary>
        /// Refills the cached list of all documents with the given columns, filtered per user, and
        /// returns its row count. It uses its own connection, outside any transaction.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();

                // The "WHERE" argument lets the helper return a complete clause, or presumably
                // nothing when no user filter applies, so the format string can take it as is.
                string whereSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UPDATECOST", "WHERE");
                SqlCommand cmd = new SqlCommand(String.Format(LoadAllMasterDataSQL, columnSQL, whereSQL), conn);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Clear keeps the table's columns and primary key between calls but drops the
                // previous rows.
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };

                // Adds grouping columns from DocDate. For a DocDate in month 7 of year Y, the row
                // gets "Y.07" as YearMonth and "Y" as Year.
                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(String));
					if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                        myDataTableAllMaster.Columns.Add("Year", typeof(String));

                    foreach (DataRow dr in myDataTableAllMaster.Rows)
                    {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                    // AcceptChanges stops the computed columns from showing as unsaved edits.
                    myDataTableAllMaster.AcceptChanges();
                }

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // The exception is thrown again after handling, so callers never get a count after
                // a database error.
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion InquireAllMaster

        #region SearchMaster - 查询 更新成本单 Master 资料
        /// <summary>
        /// Finds documents that match the search criteria and fills resultTable. Master columns
        /// take alias A, and the detail table with alias B is joined only when the filter names it.
        /// Ticked rows can be kept across searches.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL,
            DataTable resultTable, string MultiSelectColumnName)
        {
            // Adds the master alias to each column: "DocNo,DocDate" becomes "A.DocNo,A.DocDate"
            // once the trailing comma is removed.
            string[] columnArray = columnSQL.Split(new char[] { ',' });
            StringBuilder returnColumn = new StringBuilder();
            foreach (string column in columnArray)
            {
                returnColumn.Append("A.");
                returnColumn.Append(column);
                returnColumn.Append(",");
            }
            string resultSQL = returnColumn.ToString();
            if (resultSQL.EndsWith(","))
                resultSQL = resultSQL.Remove(resultSQL.Length - 1, 1);
            columnSQL = resultSQL.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                // BuildSQL returns the filter text and can add its parameters to cmd. The UDF
                // filters below add theirs to the same command.
                string filterSQL = criteria.BuildSQL(cmd);
                if (criteria is StockUpdateCostCriteria)
                {
                    StockUpdateCostCriteria updateCostCriteria = criteria as StockUpdateCostCriteria;
                    if (updateCostCriteria.UDF.Length > 0)
                    {
                        string udfSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UPDATECOST", "A", updateCostCriteria.UDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            // The UDF conditions are joined to the criteria filter with OR, so a
                            // document matches if it meets either.
                            if (filterSQL.Length == 0)
                                filterSQL = udfSQL;
                            else
                                filterSQL += " OR " + udfSQL;
                        }
                    }
                    if (updateCostCriteria.DetailUDF.Length > 0)
                    {
                        string udfSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UPDATECOSTDTL", "B", updateCostCriteria.DetailUDF);
                        if (udfSQL.Trim().Length > 0)
                        {
                            if (filterSQL.Length == 0)
                                filterSQL = udfSQL;
                            else
                                filterSQL += " OR " + udfSQL;
                        }
                    }
                }
                // A filter that mentions "B." needs the detail join, so the SQL text that joins it
                // is chosen and the filter is added with AND. Otherwise the master-only text is
                // used and the filter becomes its WHERE clause. An empty filter has no "B.", so it
                // always takes the master-only branch.
                if (filterSQL.IndexOf("B.") >= 0)
                {
                    cmd.CommandText = String.Format(LoadSearchMasterDataSQL, columnSQL);
                    if (filterSQL.Length > 0)
                        cmd.CommandText += " AND (" + filterSQL + ")";
                }
                else
                {
                    cmd.CommandText = String.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (filterSQL.Length > 0)
                        cmd.CommandText += " WHERE (" + filterSQL + ")";
                }

                // The per-user filter follows the same branches. It is added with AND after an
                // existing condition and with WHERE on a master-only query that has no filter.
                string checkUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (checkUserSQL.Length > 0)
                {
                    if (filterSQL.IndexOf("B.") >= 0)
                    {
                        cmd.CommandText += " AND " + checkUserSQL;
                    }
                    else
                    {
                        if (filterSQL.Length > 0)
                            cmd.CommandText += " AND " + checkUserSQL;
                        else
                            cmd.CommandText += " WHERE " + checkUserSQL;
                    }
                }
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;
                // Without KeepSearchResult, earlier results are discarded. With it, the keys of
                // rows ticked in MultiSelectColumnName are saved before Fill.
                if (!criteria.KeepSearchResult)
                    resultTable.Clear();
                else //保存搜寻结果
                {
                    if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0)
                    {
                        // Example: if rows with DocKey 3 and 8 are ticked, checkedKeys becomes {3,
                        // 8}. After the fill, each key found again is ticked once more, and keys
                        // the new search no longer returns are dropped.
                        DataRow[] checkedRows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                adapter.Fill(resultTable);
                if (resultTable.PrimaryKey.Length == 0)
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultTable.Rows.Find(docKey);
                        if (dr != null)
                            dr[MultiSelectColumnName] = true;
                    }
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion SearchMaster

        #region Report
        #region LoadDesignReportData - 加载 更新成本单列印格式设计器资料
        /// <summary>
        /// Loads master and detail data for the print-format designer; the SQL texts take no
        /// parameters.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, conn));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, conn));
                detailAdapter.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion LoadDesignReportData

        #region LoadReportData - 加载测试列印资料
        protected override DataSet LoadReportData(Int64 docKey)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadReportMasterDataSQL, conn);
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dataSet, MasterTableName);

                SqlCommand detailCommand = new SqlCommand(LoadReportDetailDataSQL, conn);
                detailCommand.Parameters.AddWithValue("@DocKey", docKey);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCommand);
                detailAdapter.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion LoadReportData
        #region DocumentListingBasicSearch - Document Listing 查询 更新成本单 Report 资料
        /// <summary>
        /// Document-listing search. It builds the column list, adds the date, document and
        /// cancelled filters from GetWhereSQL and the per-user filter, fills resultDataTable, sorts
        /// its default view and keeps ticked rows.
        /// </summary>
        public override void DocumentListingBasicSearch(StockUpdateCostReportingCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string columnStr in columnArray)
            {
                bool udf = false;
                // A requested name of "UPDATECOST" plus a UDF field name marks a user-defined
                // column. With a UDF field Colour, "UPDATECOSTColour" becomes "UPDATECOST.Colour
                // AS UPDATECOSTColour", so the result column keeps the requested name.
                foreach (TelroNex.UDF.UDFColumn col in new UDF.UDFUtil(myDBSetting).GetUDF("UPDATECOST"))
                {
                    if ("UPDATECOST" + col.FieldName == columnStr.Trim())
                    {
                        columnName += "UPDATECOST." + col.FieldName + " AS UPDATECOST" + col.FieldName + ",";
                        udf = true;
                        break;
                    }
                }
                if (!udf)
                    columnName += columnStr.Replace(columnStr, "UPDATECOST." + columnStr + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            string SQL = string.Empty;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string whereSQL = GetWhereSQL(criteria, cmd);
                // With no filter, a plain DISTINCT query on UPDATECOST is used. "(1=1)" gives the
                // user filter below something to follow with AND.
                if (whereSQL == string.Empty)
                    SQL = String.Format("Select DISTINCT {0}, DocKey From UPDATECOST Where (1=1)", columnName);
                else
                    SQL = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);

                string checkUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UPDATECOST");
                if (checkUserSQL.Length > 0)
                {
                    SQL += " AND " + checkUserSQL;
                }

                cmd.CommandText = SQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else //保存搜寻结果
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                conn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                // Only the default view is sorted, by DocNo or else by DocDate; the rows in the
                // table keep their fill order.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
                        if (dr != null)
                            dr[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        //To fulfill the criteria in SQL
        protected string GetWhereSQL(StockUpdateCostReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string strSQL = "";
            SearchCriteria crit = new SearchCriteria();
            crit.AddFilter(reportingCriteria.DateFilter);
            crit.AddFilter(reportingCriteria.DocumentFilter);
            // The date and document filters must both match. A cancelled option of No or Yes adds
            // a Cancelled flag test of 'F' or 'T'; any other option adds no cancelled test.
            crit.MatchAll = true;
            string criteriaSQL = crit.BuildSQL(cmd);
            if (criteriaSQL.Length > 0)
                strSQL = criteriaSQL;
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.No)
            {
                if (strSQL.Length > 0)
                    strSQL += " And UPDATECOST.Cancelled = 'F' ";
                else
                    strSQL = " UPDATECOST.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Yes)
            {
                if (strSQL.Length > 0)
                    strSQL += " And UPDATECOST.Cancelled = 'T' ";
                else
                    strSQL = " UPDATECOST.Cancelled = 'T' ";
            }
            return strSQL;
        }
        #endregion DocumentListingBasicSearch

        #region BasicSearch - Basic Reporting 查询 更新成本单 Report 资料
        /// <summary>
        /// Basic search over UPDATECOST. The criteria filter and the master and detail UDF filters
        /// are joined with OR, the per-user filter is added with AND, and ticked rows are kept as
        /// in the other searches.
        /// </summary>
        public override void BasicSearch(StockUpdateCostCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string columnStr in columnArray)
            {
                columnName += columnStr.Replace(columnStr, "UPDATECOST." + columnStr + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // This sets MatchAll to false on the caller's criteria object, so each filter
                // becomes one OR alternative, and the object stays changed after this call.
                criteria.MatchAll = false;

                string criteriaSQL = criteria.BuildSQL(cmd);

                if (criteria.UDF.Length > 0)
                {
                    // The table name is used as the alias here because this query names tables
                    // without A and B aliases.
                    string udfSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UPDATECOST", "UPDATECOST", criteria.UDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (criteriaSQL.Length == 0)
                            criteriaSQL = udfSQL;
                        else
                            criteriaSQL += " OR " + udfSQL;
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string udfSQL = new UDF.UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UPDATECOSTDTL", "UPDATECOSTDTL", criteria.DetailUDF);
                    if (udfSQL.Trim().Length > 0)
                    {
                        if (criteriaSQL.Length == 0)
                            criteriaSQL = udfSQL;
                        else
                            criteriaSQL += " OR " + udfSQL;
                    }
                }

                string SQL = string.Empty;

                // An empty criteria string uses the plain DISTINCT query; otherwise BasicSearchSQL
                // gets the columns and the joined conditions.
                if (criteriaSQL == string.Empty)
                    SQL = String.Format("Select DISTINCT {0}, DocKey From UPDATECOST Where (1=1)", columnName);
                else
                    SQL = String.Format(BasicSearchSQL, columnName, criteriaSQL);

                string checkUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UPDATECOST");
                if (checkUserSQL.Length > 0)
                {
                    SQL += " AND " + checkUserSQL;
                }

                cmd.CommandText = SQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else //保存搜寻结果
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
                        if (dr != null)
                            dr[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion BasicSearch

        #region AdvanceSearch - Advance Reporting 查询 更新成本单 Report 资料
        /// <summary>
        /// Advanced search across master and detail. Each master row appears once however many
        /// lines match, because of DISTINCT, and UDF columns are mapped to alias A as in
        /// DocumentListingBasicSearch.
        /// </summary>
        public override void AdvanceSearch(AdvancedStockUpdateCostCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnArray = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string columnStr in columnArray)
            {
                bool udf = false;
                // UDF names are compared after Trim, but ordinary columns are prefixed as given,
                // so spaces around commas stay after the "A." prefix.
                foreach (TelroNex.UDF.UDFColumn col in new UDF.UDFUtil(myDBSetting).GetUDF("UPDATECOST"))
                {
                    if ("UPDATECOST" + col.FieldName == columnStr.Trim())
                    {
                        columnName += "A." + col.FieldName + " AS UPDATECOST" + col.FieldName + ",";
                        udf = true;
                        break;
                    }
                }
                if (!udf)
                    columnName += columnStr.Replace(columnStr, "A." + columnStr + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string criteriaSQL = criteria.BuildSQL(cmd);
                string SQL = string.Empty;

                // The join condition A.DocKey = B.DocKey always comes first, so the filter and the
                // user filter are each added with AND.
                if (criteriaSQL != string.Empty)
                    SQL = String.Format("Select DISTINCT {0} From UPDATECOST A, UPDATECOSTDTL B where A.DocKey = B.DocKey and {1}", columnName, criteriaSQL);
                else
                    SQL = String.Format("Select DISTINCT {0} From UPDATECOST A, UPDATECOSTDTL B where A.DocKey = B.DocKey ", columnName);
                string checkUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (checkUserSQL.Length > 0)
                {
                    SQL += " AND " + checkUserSQL;
                }

                cmd.CommandText = SQL;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] checkedKeys = null;

                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else //保存搜寻结果
                {
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                            checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }
                }
                conn.Open();
                adapter.Fill(resultDataTable);

                // DocKey is not added to the select list here, so the key column comes only from
                // the caller's columns.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkedKeys != null)
                {
                    foreach (long docKey in checkedKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(docKey);
                        if (dr != null)
                            dr[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion AdvanceSearch

        #region LoadDocumentListingReportDesignerData - 载入 Document Style Reporting 报表设计器资料
        /// <summary>
        /// Loads master and detail data for the document-listing report designer, with no
        /// parameters.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, conn));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, conn));
                detailAdapter.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion LoadDocumentListingReportDesignerData

        #region LoadDocumentListingReportData - 產生 Document Style Reporting
        /// <summary>
        /// Loads master and detail data for the documents in a comma-separated key list. The
        /// normalized list is placed into both SQL texts.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            // The list is rebuilt from parsed integers before it goes into the SQL text, so the
            // text gets only digits, minus signs and commas.
            string keyList = ToDocKeyList(docKeys);
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            string masterSQL = string.Format(LoadDocumentListingReportMasterDataSQL, keyList);
            string detailSQL = string.Format(LoadDocumentListingReportDetailDataSQL, keyList);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(masterSQL, conn));
                adapter.Fill(dataSet, MasterTableName);
                SqlDataAdapter detailAdapter = new SqlDataAdapter(new SqlCommand(detailSQL, conn));
                detailAdapter.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        /// <summary>
        /// Normalizes a comma-separated key list: " 12, 7,,30 " becomes "12,7,30". Empty entries
        /// are dropped, and a null list is returned as null, which string.Format writes as empty
        /// text.
        /// </summary>
        private static string ToDocKeyList(string docKeys)
        {
            if (docKeys == null)
                return docKeys;
            StringBuilder keyList = new StringBuilder();
            foreach (string part in docKeys.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Int64.Parse with the invariant culture throws FormatException on any entry that
                // is not an integer, such as "abc", and OverflowException on one outside the long
                // range, so the whole call fails and no report loads.
                long key = Int64.Parse(part.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                if (keyList.Length > 0)
                    keyList.Append(",");
                keyList.Append(key.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return keyList.ToString();
        }
        #endregion LoadDocumentListingReportData
        #endregion Report

        #region GetDocumentInfoTable - Get Table which contains records of Document Info
        /// <summary>
        /// Lists the document info columns: five fixed columns, then every UDF field of UpdateCost
        /// in the order GetUDF returns them.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            // Example: with one UDF field Colour, the result is "DocKey, DocNo, DocDate,
            // Description, Note, Colour".
            string infoColumns = "DocKey, DocNo, DocDate, Description, Note";

            //Add UDF to the list of document properties
            foreach (TelroNex.UDF.UDFColumn column in new TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("UpdateCost"))
            {
                infoColumns += ", " + column.FieldName;
            }
            return infoColumns;
        }

        /// <summary>
        /// Returns the info columns for the given keys, or for every document when docKeys is null;
        /// SaveDocumentInfoTable writes the same columns back.
        /// </summary>
        public override DataTable GetDocumentInfoTable(Int64[] docKeys)
        {
            string infoColumns = GetDocumentInfoColumns();

            // A null array means all documents. An empty array goes to the keyed branch with
            // whatever string ArrayListToCommaString makes of it.
            if (docKeys == null)
            {
                string SQL = string.Format("SELECT {0} FROM UpdateCost", infoColumns);
                return myDBSetting.GetDataTable(SQL, true);
            }
            else
            {
                string keyString = Misc.StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                // The keys are not put into the SQL text. They go as one comma string, the only
                // value passed to GetDataTable for the "?" placeholder inside List(?).
                string SQL = string.Format("SELECT {0} FROM UpdateCost WHERE DocKey IN (SELECT * FROM List(?))", infoColumns);
                return myDBSetting.GetDataTable(SQL, true, keyString);
            }
        }
        #endregion GetDocumentInfoTable
    }
}
