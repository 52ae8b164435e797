/*
 * Handles database work for bonus point redemption documents on SQL Server. It loads a document's
 * master and detail rows by key or number, and returns neighbouring document keys for record
 * navigation. SaveData and DeleteData each run inside one transaction: script hooks first, then
 * postings to stock costing and bonus point transactions, an audit log entry, and the row writes
 * or deletes. The three search methods fill a caller's grid table on their own connections,
 * outside any transaction. Each one maps the caller's column list onto table aliases, and the two
 * search methods keep the user's checked rows when asked to.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GeneralMaint;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemptionCommandSQL : BonusPointRedemptionCommand
    {
        /// <summary>
        /// Fills one DataSet with the master row and its detail rows for a document key, using this
        /// class's master and detail SQL through the shared helper.
        /// </summary>
        public override DataSet LoadData(long docKey)
        {            
            DataSet myDataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL); 
            return myDataSet;
        }

        /// <summary>
        /// Same load as above, but the document is found by its number, using the number-based SQL.
        /// </summary>
        public override DataSet LoadData(string docno)
        {
            DataSet myDataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docno, LoadMasterDataSQL, LoadDetailDataSQL);
            return myDataSet;            
        }

        /// <summary>
        /// The four navigation methods return document keys, not data. The caller then loads a
        /// document with LoadData(long).
        /// </summary>
        protected override long LoadFirst()
        {
            return DocumentHelper.GetFirstDocumentKey(this.myDBSetting, "BonusPointRedemption");
        }

        protected override long LoadLast()
        {
            return DocumentHelper.GetLastDocumentKey(this.myDBSetting, "BonusPointRedemption");
        }

        /// <summary>
        /// Returns the key of the document that follows docNo in the BonusPointRedemption table;
        /// LoadPrev does the same in the other direction.
        /// </summary>
        protected override long LoadNext(string docNo)
        {
            return DocumentHelper.GetNextDocumentKey(this.myDBSetting, "BonusPointRedemption", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return DocumentHelper.GetPrevDocumentKey(this.myDBSetting, "BonusPointRedemption", docNo);
        }
        
        /// <summary>
        /// Saves the document through the transaction-bound dbSetting. The caller's own DataSet is
        /// updated only after that block finishes: it gets the new number and AcceptChanges, the
        /// transaction count goes up, and the async update gets the saved copy.
        /// </summary>
        internal override void SaveData(BonusPointRedemption redemption, string docNoFormatName)
        {
            //Determine if its a New Document and need increase number 
            
            String newDocNo = String.Empty;

            DataSet currentDataSet = null;

            DataRow dr;
            bool newDoc = false;
                        
            // Every write below goes through dbSetting. The transaction counter is switched off
            // here and back on in the finally block, and IncTransactionCount runs only after the
            // block.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            TransactionControl.DisableTransactionCounter();
            try
            {
                BonusPointRedemptionBeforeSaveEventArgs beforeSaveArgs = new BonusPointRedemptionBeforeSaveEventArgs(redemption, dbSetting);
                // The BeforeSave script runs on the caller's redemption object. A non-empty
                // ErrorMessage stops the save with that message, and the abort flag stops it with
                // an empty message.
                redemption.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new Object[] { beforeSaveArgs });
                
                if (beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
                    throw new ContextException.StandardApplicationException(beforeSaveArgs.ErrorMessage);
                if (beforeSaveArgs.myAbort)
                    throw new ContextException.StandardApplicationException("");


                // The save works on a copy of the DataSet. The OnSave script gets a new
                // BonusPointRedemption that wraps this copy and a command created on the
                // transaction.
                currentDataSet = redemption.BonusPointRedemptionDataSet.Copy();
                
                BonusPointRedemptionOnSaveEventArgs onSaveArgs = new BonusPointRedemptionOnSaveEventArgs(new BonusPointRedemption(Create(dbSetting), currentDataSet, redemption.BonusPointRedemptionAction), dbSetting);
                redemption.ScriptObject.RunMethod("OnSave", new Type[] { typeof(BonusPointRedemptionOnSaveEventArgs) }, new Object[] { onSaveArgs });

                // Only the first master row is read. The "<<New>>" placeholder marks an unsaved
                // document, which gets a number from the "BR" series, formatted by docNoFormatName
                // and based on DocDate.
                dr = currentDataSet.Tables[MasterTableName].Rows[0];
                newDoc = (dr["DocNo"].ToString() == "<<New>>");

                Document.Document document = Document.Document.CreateDocument(dbSetting);

                if (newDoc)
                {
                    newDocNo = document.IncreaseNextNumber("BR", docNoFormatName, CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]));
                    dr["DocNo"] = newDocNo;
                }
                
                // The two postings run with the audit trail switched off, and the finally block
                // turns it back on even if a posting throws. A single audit entry is then written
                // by PostAuditLog.
                AuditTrail.DisableAuditTrail();
                try
                {
                    PostToStockCosting(currentDataSet, dbSetting, redemption);
                    PostToBonusPointTrans(currentDataSet, dbSetting);
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }
                                  
                // The event type is taken from the master row before the two saves below run.
                PostAuditLog(currentDataSet, dbSetting, DocumentHelper.DetermineEventType(dr));

                // The master table is saved before the detail table.
                dbSetting.SimpleSaveDataSet(currentDataSet, MasterTableName, SaveMasterDataSQL);
                dbSetting.SimpleSaveDataSet(currentDataSet, DetailTableName, SaveDetailDataSQL);

                // After the real rows are stored, this removes the temporary document that has the
                // same DocKey.
                CYDETOR.TelroNex.Common.TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));

                dbSetting.Commit();
            }
            catch (SqlException ex)
            {
                // SQL errors go to the shared handler. The finally block re-enables the counter
                // and ends the transaction on every path.
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                TransactionControl.EnableTransactionCounter();
                dbSetting.EndTransaction();
            }
            if (newDoc)
                redemption.BonusPointRedemptionDataSet.Tables[MasterTableName].Rows[0]["DocNo"] = newDocNo;
                    
            redemption.BonusPointRedemptionDataSet.AcceptChanges();
            TransactionControl.IncTransactionCount(myDBSetting);
            BonusPointRedemptionCommand.DataSetUpdate.Update(myDBSetting, currentDataSet, AsyncDataSetUpdateAction.Update);
        }

        /// <summary>
        /// Deletes a batch of documents in one transaction. Each document is loaded with Edit
        /// before anything is deleted, so a load failure stops the batch before any change is made.
        /// </summary>
        protected override void DeleteData(long[] docKeys)
        {
            DBSetting dbSetting = null;
            try
            {
                dbSetting = myDBSetting.StartTransaction();
                BonusPointRedemption[] redemption = new BonusPointRedemption[docKeys.Length];
                for (int i = 0; i < docKeys.Length; i++)
                {
                    redemption[i] = Edit(docKeys[i]);
                }

                for (int i = 0; i < docKeys.Length; i++)
                {
                    long docKey = docKeys[i];
                    
                    // The fiscal year check on the document date runs against myDBSetting rather
                    // than the transaction's dbSetting.
                    myFiscalYear.CheckTransactionDate((DateTime)redemption[i].DocDate, "BonusPointRedemption", myDBSetting);
                    BonusPointRedemptionBeforeDeleteEventArgs beforeDeleteEventArgs = new BonusPointRedemptionBeforeDeleteEventArgs(redemption[i], dbSetting);
                    // The BeforeDelete script can cancel this document the same way BeforeSave
                    // cancels a save. Because the exception ends the whole batch, it also undoes
                    // any documents already deleted earlier in this call.
                    redemption[i].ScriptObject.RunMethod("BeforeDelete", new Type[] { typeof(BonusPointRedemptionBeforeDeleteEventArgs) }, new Object[] { beforeDeleteEventArgs });
                    if (beforeDeleteEventArgs.ErrorMessage != null && beforeDeleteEventArgs.ErrorMessage.Length > 0)
                        throw new ContextException.StandardApplicationException(beforeDeleteEventArgs.ErrorMessage);
                    if (beforeDeleteEventArgs.myAbort) throw new ContextException.StandardApplicationException("");

                    try
                    {
                        AuditTrail.DisableAuditTrail();

                        // Postings are removed in this order: stock costing by key, bonus point
                        // transactions from the loaded master row, then IPHIST entries. The audit
                        // trail is off while they run.
                        DeleteFromStockCosting(docKey, dbSetting);
                        DeleteFromBonusPointTrans(redemption[i].DataTableMaster.Rows[0], dbSetting);
                        DeleteFromIPHIST(docKey, dbSetting);
                    }
                    finally
                    {
                        AuditTrail.EnableAuditTrail();
                    }

                    // The audit log is written from the loaded DataSet before its rows are
                    // deleted. Detail rows are then deleted before the master row.
                    PostAuditLog(redemption[i].BonusPointRedemptionDataSet, dbSetting, AuditTrail.EventType.Delete);
                    SqlCommand deleteDetailCommand = dbSetting.CreateCommand(DeleteDetailDataSQL);
                    deleteDetailCommand.Parameters.AddWithValue("@DocKey", docKey);
                    deleteDetailCommand.ExecuteNonQuery();

                    SqlCommand deleteMasterCommand = dbSetting.CreateCommand(DeleteMasterDataSQL);
                    deleteMasterCommand.Parameters.AddWithValue("@DocKey", docKey);
                    deleteMasterCommand.ExecuteNonQuery();

                    // OnDelete runs after the rows are gone but before the commit, so an exception
                    // there rolls back the whole batch.
                    BonusPointRedemptionOnDeleteEventArgs onDeleteEventArgs = new BonusPointRedemptionOnDeleteEventArgs(redemption[i], dbSetting);
                    redemption[i].ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new Object[] { onDeleteEventArgs });  

                    // The async update is told about each document inside the loop, before the
                    // commit.
                    BonusPointRedemptionCommand.DataSetUpdate.Update(myDBSetting, redemption[i].BonusPointRedemptionDataSet, AsyncDataSetUpdateAction.Delete);
                }

                try
                {
                    AuditTrail.DisableAuditTrail();
                }
                finally
                {
                    AuditTrail.EnableAuditTrail();
                }
                dbSetting.Commit();
            }
            catch (Exception ex)
            {
                // On any error the transaction is rolled back, an SqlException is also passed to
                // the handler, and the original exception is rethrown. EndTransaction runs only if
                // a transaction was started.
                if (dbSetting != null) dbSetting.Rollback();
                if (ex is SqlException) CYDETOR.Data.DataError.HandleSqlException((SqlException)ex);
                throw;
            }
            finally
            {
                if (dbSetting != null) dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Fills the list table. Each comma-separated column is prefixed: "Name" goes to member
        /// alias C and every other column to BonusPointRedemption. For example, "DocNo, Name"
        /// becomes "BonusPointRedemption.DocNo, C.Name, ". Trimming and removing the trailing comma
        /// gives "BonusPointRedemption.DocNo, C.Name", and DocKey is then always appended.
        /// </summary>
        public override void LoadAllMasterData(string columnName, DataTable resultDataTable, bool isLoadSchema)
        {
            string[] columnNameString = columnName.Split(new char[] { ',' });
            columnName = string.Empty;

            foreach (string s in columnNameString)
            {
                if (s.Trim() == "Name" ) columnName += s.Replace(s, "C." + s.Trim() + ", ");
                else columnName += s.Replace(s, "BonusPointRedemption." + s.Trim() + ", ");
            }

            columnName = columnName.Trim();
            if (columnName.Trim().EndsWith(","))
                columnName = columnName.Trim().Remove(columnName.Trim().Length - 1, 1);
            

            String sql = "Select " + columnName + " , BonusPointRedemption.DocKey From BonusPointRedemption " +
                                " LEFT OUTER JOIN Member C ON (BonusPointRedemption.MemberNo = C.MemberNo) ";

            // When isLoadSchema is true, the condition 1=0 returns the columns with no rows, so
            // the date filter below must be joined with AND instead of WHERE.
            if (isLoadSchema)
            {
                sql += " where (1=0) ";
            }

            if (this.CmdFormStartupSetting != null && this.CmdFormStartupSetting.showInDays)
            {
                if (isLoadSchema)
                    sql += " AND ";
                else
                    sql += " WHERE ";

                // Date style 111 gives yyyy/mm/dd text with no time part, so the filter starts at
                // midnight. With days = 0 the filter starts from today. With days = 7 it becomes
                // "GETDATE() -7", which starts seven days back.
                if (this.CmdFormStartupSetting.days == 0)
                    sql += string.Format("BonusPointRedemption.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
                else
                    sql += string.Format("BonusPointRedemption.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
            }              

            // This query uses its own connection, not a transaction. The table is cleared before
            // the fill, SQL errors are handled and then rethrown, and the connection is closed in
            // finally.
            SqlConnection sqlCon = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                sqlCon.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = sqlCon;
                cmd.CommandText = sql;
                sqlDataAdapter1 = new SqlDataAdapter(cmd);
                resultDataTable.Clear();
                sqlDataAdapter1.Fill(resultDataTable);
            }
            catch (SqlException se)
            {
                CYDETOR.Data.DataError.HandleSqlException(se);
                throw;
            }
            finally
            {
                sqlCon.Close();
            }
        }

        /// <summary>
        /// Runs a quick search. "Name" maps to member alias C and other columns to BP, and DocKey
        /// is always added to the select list.
        /// </summary>
        public override void BasicSearch(BonusPointRedemptionCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNameString = columnName.Split(new char[] { ',' });
            columnName = string.Empty;

            foreach (string s in columnNameString)
            {
                if (s.Trim() == "Name" ) columnName += s.Replace(s, "C." + s.Trim() + ",");
                else columnName += s.Replace(s, "BP." + s + ",");
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();              
                cmd.Connection = cnn;

                // MatchAll is forced to false before the criteria build the WHERE text. The
                // criteria are also given the command. An empty result selects every document with
                // "Where (1=1)". Otherwise BasicSearchSQL is formatted with the columns as {0} and
                // the clause as {1}.
                criteria.MatchAll = false;
                String w = criteria.BuildSQL(cmd);
                String sql = string.Empty;
                if(w == string.Empty )
                {
                    sql = string.Format("Select {0}, DocKey " +
                        "From BonusPointRedemption BP LEFT OUTER JOIN Member C ON (BP.MemberNo = C.MemberNo) Where (1=1)", columnName);
                }
                else
                {
                    sql = string.Format(BasicSearchSQL, columnName, w);
                }

                cmd.CommandText = sql;
                // The search timeout comes from the general settings, not from the connection
                // default.
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                


                // If KeepSearchResult is false, the table is cleared. If it is true, existing rows
                // stay and the DocKey of each row whose check column is true is remembered. For
                // example, checked rows with keys 5 and 9 give {5, 9}.
                long[] checkedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                    checkedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++) checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                }

                cnn.Open();

                adp.Fill(resultDataTable);

                // DocKey becomes the primary key if the table has none. Rows.Find below needs it,
                // and later Fill calls use it to refresh rows with a matching key instead of
                // adding duplicates.
                if (resultDataTable.PrimaryKey.Length == 0) resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                //set checked key
                if (checkedDocKeys != null)
                {
                    // The check mark is set again on each remembered key that is still present. A
                    // key that is no longer in the table is skipped.
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null) row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException se)
            {
                // The error is handled and rethrown. The connection is always closed and disposed.
                DataError.HandleSqlException(se);
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }  
            
        }

        /// <summary>
        /// Runs a search with more criteria. The outer query reads master alias Z, with X joined
        /// for "Name". It keeps only documents whose DocKey is in a subquery that joins master A,
        /// Debtor, Area, member C and detail B. The criteria can therefore test those aliases, and
        /// a document matching on several detail lines still appears once.
        /// </summary>
        public override void AdvanceSearch(BonusPointRedemptionAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            String[] columnNameString = columnName.Split(new char[] { ',' });
            columnName = string.Empty;

            foreach (string s in columnNameString)
            {
                if (s.Trim() == "Name") columnName += s.Replace(s, "X." + s + ",");
                else columnName += s.Replace(s, "Z." + s + ",");
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cnn;
                String w = criteria.BuildSQL(cmd);

                String sql = string.Empty;
                if (w != string.Empty)
                {
                    sql = string.Format("Select {0} From BonusPointRedemption Z LEFT OUTER JOIN Member X ON (Z.MemberNo=X.MemberNo) WHERE Z.docKey in " +
                        "(Select A.DocKey From BonusPointRedemption A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo), BonusPointRedemptionDTL B where A.DocKey = B.DocKey and {1} )", columnName, w);
                }
                else
                {
                    // With no criteria, the subquery still needs A.DocKey = B.DocKey, so only
                    // documents with at least one detail row are returned.
                    sql = string.Format("Select {0} From BonusPointRedemption Z LEFT OUTER JOIN Member X ON (Z.MemberNo=X.MemberNo) WHERE Z.docKey in " +
                        "(Select A.DocKey From BonusPointRedemption A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo), BonusPointRedemptionDTL B where A.DocKey = B.DocKey )", columnName);
                }

                cmd.CommandText = sql;
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                SqlDataAdapter adp = new SqlDataAdapter(cmd);



                // Checked rows are kept the same way as in BasicSearch.
                long[] checkedDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                    checkedDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++) checkedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                }

                cnn.Open();

                adp.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0) resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                //set checked key
                if (checkedDocKeys != null)
                {
                    foreach (long docKey in checkedDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null) row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException se)
            {
                DataError.HandleSqlException(se);
                throw;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
            }  
        }

        /// <summary>
        /// Runs LoadItemUOMDataSQL on its own connection with the item code and UOM as parameters.
        /// It returns the first matching row, or null when no row matches.
        /// </summary>
        internal override DataRow LoadItemUOMData(string itemCode, string UOM)
        {
            SqlConnection cnnCopyLatestCostSQLServer = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                cnnCopyLatestCostSQLServer.Open();

                SqlCommand cmdCopyLatestCostSQLServer = new SqlCommand(LoadItemUOMDataSQL, cnnCopyLatestCostSQLServer);
                cmdCopyLatestCostSQLServer.Parameters.AddWithValue("@ItemCode", itemCode);
                cmdCopyLatestCostSQLServer.Parameters.AddWithValue("@UOM", UOM);

                SqlDataAdapter oadCopyLatestCostSQLServer = new SqlDataAdapter(cmdCopyLatestCostSQLServer);
                DataTable otbCopyLatestCostSQLServer = new DataTable();

                oadCopyLatestCostSQLServer.Fill(otbCopyLatestCostSQLServer);               

                if (otbCopyLatestCostSQLServer.Rows.Count > 0)
                {
                    return otbCopyLatestCostSQLServer.Rows[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException ex)
            {
                // An SQL error is handled here and null is returned instead of rethrowing, so
                // callers cannot tell a failed query from no match.
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                cnnCopyLatestCostSQLServer.Close();
                cnnCopyLatestCostSQLServer.Dispose();
            }  
        }
    }
}
