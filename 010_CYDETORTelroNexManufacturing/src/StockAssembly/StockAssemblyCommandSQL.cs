/*
 * Implements the StockAssemblyCommand storage methods against SQL Server, filling the base's SQL
 * text templates with columns, filters or key lists. Loading by number resolves the number to a
 * DocKey and then loads by key. SaveData works on a copy of the document's DataSet inside one
 * transaction. It commits the audit log, serial numbers, the three tables, stock costing and
 * temp-document removal together. The document itself is updated only after commit. DeleteData
 * reloads the assembly, checks its date and deletes within a transaction. Both then notify
 * DataSetUpdate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.SerialNumber2;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly
{
    /// <summary>
    /// SQL Server storage of stock assemblies (ASM, ASMDTL, ASMBOMOptional and the serial numbers),
    /// through the base's SQL texts. A save or delete runs in one transaction with its audit trail,
    /// serial numbers and stock costing; the BeforeSave/BeforeDelete script hooks can veto it.
    /// </summary>
    public class StockAssemblyCommandSQL : StockAssemblyCommand
    {
        /// <summary>
        /// Loads the master, detail and BOM-optional rows by key into three named tables, then
        /// appends the document's serial-number transactions as a fourth table.
        /// </summary>
        protected override DataSet LoadData(long docKey)
        {
            DataSet ds = DocumentHelper.LoadData(myDBSetting, docKey, MissingSchemaAction.AddWithKey,
                new string[] { LoadMasterDataSQL, LoadDetailDataSQL, "SELECT * FROM ASMBOMOptional WHERE DocKey=@DocKey" },
                new string[] { MasterTableName, DetailTableName, ASMBOMOptionalTableName });
            ds.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            // The serial-number table is the last one added, so it is renamed by its position.
            ds.Tables[ds.Tables.Count - 1].TableName = SerialNoTableName;
            return ds;
        }

        /// <summary>An unknown number gives empty tables.</summary>
        protected override DataSet LoadData(string docNo)
        {
            long docKey = DocumentHelper.GetDocumentKey(myDBSetting, "SELECT DocKey FROM ASM WHERE DocNo=@DocNo", docNo);
            // A negative key from the number lookup is swapped for long.MaxValue, so the load runs
            // with a key that no saved document is expected to have.
            return LoadData(docKey < 0 ? long.MaxValue : docKey);
        }

        protected override long LoadFirst() { return DocumentHelper.GetFirstDocumentKey(myDBSetting, "ASM"); }
        protected override long LoadLast() { return DocumentHelper.GetLastDocumentKey(myDBSetting, "ASM"); }
        protected override long LoadNext(string docNo) { return DocumentHelper.GetNextDocumentKey(myDBSetting, "ASM", docNo); }
        protected override long LoadPrev(string docNo) { return DocumentHelper.GetPrevDocumentKey(myDBSetting, "ASM", docNo); }

        internal override DataTable LoadItemBOMData(string itemCode)
        {
            // The item code is passed as the @ItemCode parameter, not written into the SQL text.
            return SqlDataAccess.GetDataTable(myDBSetting, LoadItemBOMDataSQL, new string[] { "@ItemCode" }, new object[] { itemCode });
        }

        internal override DataRow LoadItemUOMDataRow(string itemCode)
        {
            return SqlDataAccess.LoadSingleDataRow(myDBSetting, LoadItemUOMDataSQL, new string[] { "@ItemCode" }, new object[] { itemCode });
        }

        /// <summary>The item codes that have a BOM, keyed by ItemCode.</summary>
        public override DataTable LoadAllBOMItems()
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DISTINCT ItemCode FROM ItemBOM", true);
            // The primary key lets callers test an item with Rows.Contains or Rows.Find; DISTINCT
            // keeps ItemCode unique, so setting the key does not fail.
            table.PrimaryKey = new DataColumn[] { table.Columns["ItemCode"] };
            return table;
        }

        public override int InquireAllMaster(string columnSQL)
        {
            // Cleared first so each call replaces, rather than adds to, the rows of the shared
            // master table.
            myDataTableAllMaster.Clear();
            SqlDataAccess.LoadDataTable(myDataTableAllMaster, myDBSetting, string.Format(LoadAllMasterDataSQL, columnSQL));
            return myDataTableAllMaster.Rows.Count;
        }

        public override int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            SqlCommand cmd = new SqlCommand();
            // BuildSQL writes the criteria's parameters onto cmd and returns the filter text,
            // which may be empty.
            string where = criteria.BuildSQL(cmd);
            // With a filter, the text is appended to LoadSearchMasterDataSQL with AND; with none,
            // the LoadSearchMasterDataOnlySQL template is used on its own.
            string sql = where.Length > 0 ? string.Format(LoadSearchMasterDataSQL, columnSQL) + " AND (" + where + ")" : string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
            // The parameters are copied into name and value arrays because SqlDataAccess takes
            // them in that form rather than as a SqlCommand.
            string[] names = new string[cmd.Parameters.Count];
            object[] values = new object[cmd.Parameters.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = cmd.Parameters[i].ParameterName;
                values[i] = cmd.Parameters[i].Value;
            }
            resultTable.Clear();
            SqlDataAccess.LoadDataTable(resultTable, myDBSetting, sql, names, values);
            // The multi-select column is added, as a bool defaulting to false, only when a name is
            // given and the search result lacks it.
            if (MultiSelectColumnName != null && MultiSelectColumnName.Length > 0 && !resultTable.Columns.Contains(MultiSelectColumnName))
                resultTable.Columns.Add(MultiSelectColumnName, typeof(bool)).DefaultValue = false;
            return resultTable.Rows.Count;
        }

        /// <summary>
        /// Saves a copy of the assembly's tables; a new one takes the next "AS" number inside the
        /// transaction, written back to the document only after commit.
        /// </summary>
        protected internal override void SaveData(StockAssembly stockAssembly)
        {
            string newDocNo = null;
            DataSet ds = null;
            // The transaction counter is disabled for the whole save and re-enabled in finally; a
            // single increment follows only after the save finishes.
            TransactionControl.DisableTransactionCounter();
            DBSetting tx = myDBSetting.StartTransaction();
            try
            {
                StockAssemblyBeforeSaveEventArgs e = new StockAssemblyBeforeSaveEventArgs(stockAssembly, tx);
                // The script's BeforeSave sees the assembly and the open transaction; a message or
                // abort throws, skipping the save and every step after the transaction.
                stockAssembly.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);
                if (e.myAbort)
                    throw new StandardApplicationException("");

                // Saving a copy keeps the document's own rows and their change states unchanged if
                // the transaction fails; DataSet.Copy keeps row states, so the copy still carries
                // the edits to save.
                ds = stockAssembly.myDataSet.Copy();
                DataRow row = ds.Tables[MasterTableName].Rows[0];
                if (row["DocNo"].ToString() == "<<New>>")
                {
                    // The next number is drawn inside the transaction, so a rollback leaves the
                    // sequence unchanged; the copy gets it now, and the document only after
                    // commit.
                    newDocNo = CYDETOR.TelroNex.Document.Document.CreateDocument(tx).IncreaseNextNumber(CYDETOR.TelroNex.Document.DocumentType.StockAssembly, stockAssembly.DocNoFormatName, Convert.ToDateTime(row["DocDate"]));
                    row["DocNo"] = newDocNo;
                }
                RegistryID.LastSavedDescriptionID.StockAssemblyDescriptionID description = new RegistryID.LastSavedDescriptionID.StockAssemblyDescriptionID();
                description.NewValue = row["Description"].ToString();
                // Records the description as the last saved value within the same transaction.
                DBRegistry.Create(tx).SetValue(description);

                PostAuditLog(ds, tx, DocumentHelper.DetermineEventType(row));
                SaveSerialNo(ds, tx);
                // Original values exist only on a modified row, which is why a new row skips this;
                // serial numbers are cancelled or restored only when Cancelled flipped.
                if (row.RowState == DataRowState.Modified)
                {
                    bool wasCancelled = Convert.TextToBoolean(row["Cancelled", DataRowVersion.Original]);
                    bool isCancelled = Convert.TextToBoolean(row["Cancelled", DataRowVersion.Current]);
                    if (wasCancelled != isCancelled)
                        CancelUncancelSerialNo(ds, tx, isCancelled);
                }
                // Master is saved before detail and BOM-optional rows; BOM-optional is saved only
                // when the dataset has that table.
                tx.SimpleSaveDataTable(ds.Tables[MasterTableName], SaveMasterDataSQL);
                tx.SimpleSaveDataTable(ds.Tables[DetailTableName], SaveDetailDataSQL);
                if (ds.Tables.Contains(ASMBOMOptionalTableName))
                    tx.SimpleSaveDataTable(ds.Tables[ASMBOMOptionalTableName], SaveASMBOMOptionalSQL);
                PostToStockCosting(ds, tx);
                // The document's temp copy is removed in the same transaction, just before commit.
                TempDocument.Delete(tx, Convert.ToInt64(row["DocKey"]));
                tx.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                tx.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
            // Reached only when the try block completes without an exception escaping; a new
            // number then replaces "<<New>>" on the document's own master row.
            if (newDocNo != null)
                stockAssembly.myDataSet.Tables[MasterTableName].Rows[0]["DocNo"] = newDocNo;
            // Accepting the changes makes the document's rows unchanged, so the next save holds
            // only later edits.
            stockAssembly.myDataSet.AcceptChanges();
            UpdateStockUOMConv(stockAssembly);
            TransactionControl.IncTransactionCount(myDBSetting);
            if (ds != null)
                DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Update);
        }

        /// <summary>An assembly already gone is a concurrency conflict; its audit, serial numbers and costing go with it.</summary>
        protected override void DeleteData(long docKey)
        {
            // The assembly is reloaded so the delete works from stored values; a missing one is
            // treated as already deleted by someone else.
            StockAssembly stockAssembly = View(docKey);
            if (stockAssembly == null)
                throw new DBConcurrencyException();
            // The date is checked against the fiscal year before any transaction starts.
            myFiscalYear.CheckTransactionDate((DateTime)stockAssembly.DocDate, "StockAssembly", myDBSetting);
            DBSetting tx = myDBSetting.StartTransaction();
            try
            {
                StockAssemblyBeforeDeleteEventArgs e = new StockAssemblyBeforeDeleteEventArgs(stockAssembly, tx);
                stockAssembly.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);
                if (e.myAbort)
                    throw new StandardApplicationException("");
                DataSet ds = stockAssembly.myDataSet;
                PostAuditLog(ds, tx, AuditTrail.EventType.Delete);
                // Child rows go first: BOM-optional, then detail, then the master row.
                tx.ExecuteNonQuery("DELETE FROM ASMBOMOptional WHERE DocKey=?", docKey);
                tx.ExecuteNonQuery("DELETE FROM ASMDTL WHERE DocKey=?", docKey);
                tx.ExecuteNonQuery("DELETE FROM ASM WHERE DocKey=?", docKey);
                // Serial numbers and stock costing are removed in the same transaction as the
                // rows.
                DeleteSerialNo(ds, tx);
                DeleteFromStockCosting(docKey, tx);
                tx.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                tx.EndTransaction();
            }
            // Runs after the transaction ends, with the dataset loaded before the delete.
            DataSetUpdate.Update(myDBSetting, stockAssembly.myDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
        }

        protected override DataSet LoadDesignReportData()
        {
            // The design data uses the design SQL texts, not a document key.
            return LoadTwo(LoadDesignReportMasterDataSQL, LoadDesignReportDetailDataSQL);
        }

        protected override DataSet LoadReportData(long docKey)
        {
            return DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadReportMasterDataSQL, LoadReportDetailDataSQL);
        }

        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            // Both texts get the same key list; KeyList keeps only numbers so the listing SQL
            // contains nothing else from the caller.
            return LoadTwo(string.Format(LoadDocumentListingReportMasterDataSQL, KeyList(docKeys)), string.Format(LoadDocumentListingReportDetailDataSQL, KeyList(docKeys)));
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadTwo(LoadDesignDocumentListingReportMasterDataSQL, LoadDesignDocumentListingReportDetailDataSQL);
        }

        /// <summary>
        /// The listing's inquiry: columnName of the assemblies the date, number, cancelled and
        /// dismantled choices select (DocumentStyleReportingBasicSearchSQL), ticks cleared.
        /// </summary>
        public override void DocumentListingBasicSearch(StockAssemblyReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            SqlCommand cmd = new SqlCommand();
            CYDETOR.TelroNex.SearchFilter.SearchCriteria search = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            search.AddFilter(criteria.DateFilter);
            search.AddFilter(criteria.DocumentFilter);
            search.MatchAll = true;
            System.Collections.Generic.List<string> where = new System.Collections.Generic.List<string>();
            string filterSQL = search.BuildSQL(cmd);
            if (filterSQL.Length > 0)
                where.Add("(" + filterSQL + ")");
            if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
                where.Add("ASM.Cancelled='F'");
            else if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
                where.Add("ASM.Cancelled='T'");
            // Any other option adds no dismantled condition.
            if (criteria.DismantledOption == DismantledOption.ShowDismantled)
                where.Add("ASMDTL.DismantledQty > 0");
            else if (criteria.DismantledOption == DismantledOption.ShowNonDismantled)
                where.Add("ISNULL(ASMDTL.DismantledQty, 0) = 0");
            // "1=1" stands in when no condition applies, keeping the template's WHERE valid; e.g.
            // uncancelled plus ShowDismantled with no other filter gives "ASM.Cancelled='F' AND
            // ASMDTL.DismantledQty > 0".
            cmd.CommandText = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, where.Count > 0 ? string.Join(" AND ", where.ToArray()) : "1=1");
            StockAssemblyReportCommandSQL.Fill(myDBSetting, resultDataTable, cmd, checkEditColumnName);
        }

        /// <summary>The keys as numbers only, comma separated (a trailing comma dropped), so nothing else reaches the SQL text.</summary>
        internal static string KeyList(string docKeys)
        {
            System.Collections.Generic.List<string> keys = new System.Collections.Generic.List<string>();
            // A null input is treated as empty; parts that do not parse as a long, like blanks,
            // are skipped, e.g. "12, 7,x," gives "12, 7".
            foreach (string key in (docKeys ?? "").Split(','))
            {
                long value;
                if (long.TryParse(key.Trim(), out value))
                    keys.Add(value.ToString());
            }
            // With no valid key the list is "-1", so an IN (...) clause built from it is never
            // empty.
            return keys.Count > 0 ? string.Join(", ", keys.ToArray()) : "-1";
        }

        private DataSet LoadTwo(string masterSQL, string detailSQL)
        {
            DataSet ds = new DataSet();
            // The tables are renamed to the master and detail names so report layouts find them by
            // the same names as a loaded document.
            ds.Tables.Add(SqlDataAccess.GetDataTable(myDBSetting, masterSQL));
            ds.Tables[0].TableName = MasterTableName;
            ds.Tables.Add(SqlDataAccess.GetDataTable(myDBSetting, detailSQL));
            ds.Tables[1].TableName = DetailTableName;
            return ds;
        }
    }
}
