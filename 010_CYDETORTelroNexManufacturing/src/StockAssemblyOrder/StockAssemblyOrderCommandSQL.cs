/*
 * Implements the order command on SQL Server. It loads an order as three named tables, steps
 * between orders, searches and lists, reads BOM data, and saves or deletes inside a transaction
 * started from myDBSetting. Both writes first run the order's script hook (BeforeSave or
 * BeforeDelete) with that transaction. A non-empty ErrorMessage or the abort flag becomes a
 * StandardApplicationException before anything is written. SaveData writes from a copy of the
 * order's DataSet and updates the order's own tables only after the transaction ends.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using DataError = CYDETOR.Data.DataError;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// SQL Server storage of stock assembly orders: ASMORDER (master), ASMORDERDTL (lines, by Seq)
    /// and ASMBOMOptional (the optional BOM choices of the order). A save or delete runs in one
    /// transaction, with the order's BeforeSave/BeforeDelete script hooks able to veto it.
    /// </summary>
    public class StockAssemblyOrderCommandSQL : StockAssemblyOrderCommand
    {
        /// <summary>
        /// LoadData runs these three queries in this order and names the results MasterTableName,
        /// DetailTableName and ASMBOMOptionalTableName.
        /// </summary>
        internal const string LoadMasterDataSQL = "SELECT * FROM ASMORDER WHERE DocKey=@DocKey";
        internal const string LoadDetailDataSQL = "SELECT * FROM ASMORDERDTL WHERE DocKey=@DocKey ORDER BY Seq";
        internal const string LoadASMBOMOptionalSQL = "SELECT * FROM ASMBOMOptional WHERE DocKey=@DocKey";
        /// <summary>
        /// The ? placeholder is filled with the item code passed to LoadItemBOMData. Rows come back
        /// in Seq order.
        /// </summary>
        internal const string LoadItemBOMDataSQL = "SELECT * FROM ItemBOM WHERE ItemCode=? ORDER BY ItemCode, Seq";
        internal const string LoadAllBOMItemsSQL = "SELECT DISTINCT ItemCode FROM ItemBOM";
        /// <summary>
        /// {0} is the column list and {1} an optional WHERE clause. The inner DISTINCT over a left
        /// join lets criteria filter on line columns (B) while each order still appears once, and
        /// orders with no lines can still match.
        /// </summary>
        internal const string SearchMasterSQL = "SELECT {0} FROM ASMORDER A WHERE A.DocKey IN (SELECT DISTINCT A.DocKey FROM ASMORDER A LEFT OUTER JOIN ASMORDERDTL B ON A.DocKey=B.DocKey{1})";
        internal const string LoadReportMasterDataSQL = "SELECT * FROM ASMORDER WHERE DocKey=@DocKey";
        internal const string LoadReportDetailDataSQL = "SELECT * FROM ASMORDERDTL WHERE DocKey=@DocKey AND PrintOut='T' ORDER BY Seq";
        /// <summary>
        /// Report designer data takes the first five orders by DocKey with all their lines. The
        /// listing designer queries below take the first hundred.
        /// </summary>
        internal const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM ASMORDER ORDER BY DocKey";
        internal const string LoadDesignReportDetailDataSQL = "SELECT * FROM ASMORDERDTL WHERE DocKey IN (SELECT TOP 5 DocKey FROM ASMORDER ORDER BY DocKey) ORDER BY DocKey, Seq";
        internal const string LoadDesignListingMasterDataSQL = "SELECT TOP 100 * FROM ASMORDER ORDER BY DocKey";
        internal const string LoadDesignListingDetailDataSQL = "SELECT * FROM ASMORDERDTL WHERE DocKey IN (SELECT TOP 100 DocKey FROM ASMORDER ORDER BY DocKey) ORDER BY DocKey, Seq";

        protected override DataSet LoadData(long docKey)
        {
            // MissingSchemaAction.AddWithKey also loads primary key information into the filled
            // tables.
            return DocumentHelper.LoadData(myDBSetting, docKey, MissingSchemaAction.AddWithKey,
                new string[] { LoadMasterDataSQL, LoadDetailDataSQL, LoadASMBOMOptionalSQL },
                new string[] { MasterTableName, DetailTableName, ASMBOMOptionalTableName });
        }

        protected override long LoadFirst() { return DocumentHelper.GetFirstDocumentKey(myDBSetting, "ASMORDER"); }
        protected override long LoadLast() { return DocumentHelper.GetLastDocumentKey(myDBSetting, "ASMORDER"); }
        /// <summary>
        /// Next and Prev step relative to a document number and return a document key.
        /// </summary>
        protected override long LoadNext(string docNo) { return DocumentHelper.GetNextDocumentKey(myDBSetting, "ASMORDER", docNo); }
        protected override long LoadPrev(string docNo) { return DocumentHelper.GetPrevDocumentKey(myDBSetting, "ASMORDER", docNo); }

        internal override DataTable LoadItemBOMData(string itemCode)
        {
            return myDBSetting.GetDataTable(LoadItemBOMDataSQL, true, itemCode);
        }

        public override DataTable LoadAllBOMItems()
        {
            DataTable table = myDBSetting.GetDataTable(LoadAllBOMItemsSQL, true);
            // Keying the table on ItemCode lets callers use Rows.Find to test whether an item has
            // a BOM.
            table.PrimaryKey = new DataColumn[] { table.Columns["ItemCode"] };
            return table;
        }

        /// <summary>Fills resultTable with columnSQL of the orders the criteria select, ticks cleared.</summary>
        public override int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, string columnSQL, DataTable resultTable, string multiSelectColumnName)
        {
            SqlCommand cmd = new SqlCommand();
            // BuildSQL adds its parameters to cmd and returns the condition text, which is empty
            // when there is no filter; then no WHERE is added.
            string where = criteria.BuildSQL(cmd);
            cmd.CommandText = string.Format(SearchMasterSQL, columnSQL, where.Length > 0 ? " WHERE " + where : "");
            DBSetting tx = myDBSetting.StartTransaction();
            try
            {
                // cmd has no connection, so its text and parameters are copied onto a command
                // created by the transaction.
                SqlCommand run = tx.CreateCommand(cmd.CommandText);
                foreach (SqlParameter p in cmd.Parameters)
                    run.Parameters.AddWithValue(p.ParameterName, p.Value);
                run.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                // Clear removes rows but keeps columns, so a tick column added by an earlier
                // search is still there on a repeat search.
                resultTable.Clear();
                new SqlDataAdapter(run).Fill(resultTable);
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
            // The tick column is added only when a name is given and the table lacks it.
            // DefaultValue is set after Add, so rows already filled hold DBNull there and later
            // rows get false; readers check for bool.
            if (multiSelectColumnName != null && multiSelectColumnName.Length > 0 && !resultTable.Columns.Contains(multiSelectColumnName))
                resultTable.Columns.Add(multiSelectColumnName, typeof(bool)).DefaultValue = false;
            return resultTable.Rows.Count;
        }

        /// <summary>
        /// Saves a copy of the order's tables; a new order takes the next "AO" number inside the
        /// transaction, written back to the order only after commit.
        /// </summary>
        protected internal override void SaveData(StockAssemblyOrder order)
        {
            // Stays null for an existing order, and is set only when a new number is issued.
            string newDocNo = null;
            // Transaction counting is paused during the save and restarted in finally. The count
            // is increased once at the end of the method.
            TransactionControl.DisableTransactionCounter();
            DBSetting tx = myDBSetting.StartTransaction();
            try
            {
                StockAssemblyOrderBeforeSaveEventArgs e = new StockAssemblyOrderBeforeSaveEventArgs(order, tx);
                order.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);
                // An abort with no message still stops the save, through an exception with an
                // empty message.
                if (e.myAbort)
                    throw new StandardApplicationException("");

                // Writing from a copy means that if the transaction fails, the order's own tables,
                // including the "<<New>>" marker, are left as they were.
                DataSet ds = order.myDataSet.Copy();
                DataRow row = ds.Tables[MasterTableName].Rows[0];
                // The number comes from the stock assembly order numbering under DocNoFormatName
                // and the order's DocDate. It is drawn through the same transaction as the save.
                if (row[DALStockAssemblyOrder.DocNo].ToString() == "<<New>>")
                {
                    CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(tx);
                    newDocNo = document.IncreaseNextNumber(CYDETOR.TelroNex.Document.DocumentType.StockAssemblyOrder, order.DocNoFormatName, Convert.ToDateTime(row[DALStockAssemblyOrder.DocDate]));
                    row[DALStockAssemblyOrder.DocNo] = newDocNo;
                }
                RegistryID.LastSavedDescriptionID.StockAssemblyOrderDescriptionID description = new RegistryID.LastSavedDescriptionID.StockAssemblyOrderDescriptionID();
                description.NewValue = row[DALStockAssemblyOrder.Description].ToString();
                DBRegistry.Create(tx).SetValue(description);

                // Each table is written through its SELECT * text. The BOM choices table is
                // written only when the order's DataSet has it.
                tx.SimpleSaveDataTable(ds.Tables[MasterTableName], "SELECT * FROM ASMORDER");
                tx.SimpleSaveDataTable(ds.Tables[DetailTableName], "SELECT * FROM ASMORDERDTL");
                if (ds.Tables.Contains(ASMBOMOptionalTableName))
                    tx.SimpleSaveDataTable(ds.Tables[ASMBOMOptionalTableName], "SELECT * FROM ASMBOMOptional");
                // Deletes the temporary document kept under this order's DocKey, in the same
                // transaction as the save.
                CYDETOR.TelroNex.Common.TempDocument.Delete(tx, Convert.ToInt64(row[DALStockAssemblyOrder.DocKey]));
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
            // After the transaction ends, the issued number is copied into the order's own master
            // row. AcceptChanges then marks all of the order's rows as unchanged.
            if (newDocNo != null)
                order.myDataSet.Tables[MasterTableName].Rows[0][DALStockAssemblyOrder.DocNo] = newDocNo;
            order.myDataSet.AcceptChanges();
            TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>An order already gone is a concurrency conflict; its lines and BOM choices go with it.</summary>
        protected override void DeleteData(long docKey)
        {
            // Reloads the order to confirm it still exists. The reloaded copy also supplies the
            // date for the fiscal-year check and the object for the script hook.
            StockAssemblyOrder order = View(docKey);
            if (order == null)
                throw new DBConcurrencyException();
            // The date check runs before the transaction starts.
            myFiscalYear.CheckTransactionDate((DateTime)order.DocDate, "StockAssemblyOrder", myDBSetting);
            DBSetting tx = myDBSetting.StartTransaction();
            try
            {
                StockAssemblyOrderBeforeDeleteEventArgs e = new StockAssemblyOrderBeforeDeleteEventArgs(order, tx);
                order.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);
                if (e.myAbort)
                    throw new StandardApplicationException("");
                // Rows are removed children first: BOM choices, then lines, then the master row.
                tx.ExecuteNonQuery("DELETE FROM ASMBOMOptional WHERE DocKey=?", docKey);
                tx.ExecuteNonQuery("DELETE FROM ASMORDERDTL WHERE DocKey=?", docKey);
                tx.ExecuteNonQuery("DELETE FROM ASMORDER WHERE DocKey=?", docKey);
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
        }

        protected override DataSet LoadReportData(long docKey)
        {
            // Report loads keep only the order's printable lines (PrintOut='T').
            return DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadReportMasterDataSQL, LoadReportDetailDataSQL);
        }

        protected override DataSet LoadDesignReportData()
        {
            return LoadTwo(LoadDesignReportMasterDataSQL, LoadDesignReportDetailDataSQL);
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadTwo(LoadDesignListingMasterDataSQL, LoadDesignListingDetailDataSQL);
        }

        internal const string LoadListingMasterDataSQL = "SELECT * FROM ASMORDER WHERE DocKey IN ({0}) ORDER BY DocDate, DocNo";
        internal const string LoadListingDetailDataSQL = "SELECT * FROM ASMORDERDTL WHERE DocKey IN ({0}) ORDER BY DocKey, Seq";
        internal const string ListingSearchSQL = "SELECT DISTINCT {0} FROM ASMORDER LEFT OUTER JOIN ASMORDERDTL ON ASMORDER.DocKey=ASMORDERDTL.DocKey WHERE {1}";

        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            // StockAssemblyCommandSQL.KeyList turns the caller's key string into the text placed
            // in both IN clauses.
            string keys = CYDETOR.TelroNex.Manufacturing.StockAssembly.StockAssemblyCommandSQL.KeyList(docKeys);
            return LoadTwo(string.Format(LoadListingMasterDataSQL, keys), string.Format(LoadListingDetailDataSQL, keys));
        }

        /// <summary>
        /// Combines the date and document filters with AND (MatchAll), then adds a Cancelled clause
        /// only for the UnCancelled or Cancelled options. Any other option lists both. With no
        /// conditions at all, the WHERE becomes 1=1.
        /// </summary>
        public override void DocumentListingBasicSearch(StockAssemblyOrderReportingCriteria criteria, string columnSQL, DataTable resultTable, string checkEditColumnName)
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
                where.Add("ASMORDER.Cancelled='F'");
            else if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
                where.Add("ASMORDER.Cancelled='T'");
            cmd.CommandText = string.Format(ListingSearchSQL, columnSQL, where.Count > 0 ? string.Join(" AND ", where.ToArray()) : "1=1");
            CYDETOR.TelroNex.Manufacturing.StockAssembly.StockAssemblyReportCommandSQL.Fill(myDBSetting, resultTable, cmd, checkEditColumnName);
        }

        /// <summary>
        /// Loads a master query and a detail query into one DataSet and renames them to the
        /// command's master and detail table names, which the report code reads by name.
        /// </summary>
        private DataSet LoadTwo(string masterSQL, string detailSQL)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(myDBSetting.GetDataTable(masterSQL, true));
            ds.Tables[0].TableName = MasterTableName;
            ds.Tables.Add(myDBSetting.GetDataTable(detailSQL, true));
            ds.Tables[1].TableName = DetailTableName;
            return ds;
        }
    }
}
