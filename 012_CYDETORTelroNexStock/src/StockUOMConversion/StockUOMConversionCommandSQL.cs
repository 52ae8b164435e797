/*
 * Implements the SQL Server data access behind the stock UOM conversion document. It loads one
 * master row and its detail rows into a DataSet, steps between documents, saves and deletes inside
 * a database transaction, and runs the search, listing and report queries. Load, save and delete
 * share the inherited myDBSetting, the master and detail table names and SQL texts from the base
 * command, and a script object whose named hooks run before, during and after save and delete.
 * Save writes a copy of the caller's DataSet. It copies the new document number back and accepts
 * changes on the caller's DataSet only after the transaction has ended. The search methods build a
 * column list and WHERE text, fill a caller-owned DataTable keyed on DocKey, and re-tick
 * previously checked rows when results are kept.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Misc;
using DocumentHelper = CYDETOR.TelroNex.Data.DocumentHelper;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Supplies SQL Server queries for the abstract operations of StockUOMConversionCommand. Every
    /// member works through the inherited myDBSetting and the SQL text, table names and criteria
    /// types defined on the base command.
    /// </summary>
    public class StockUOMConversionCommandSQL : StockUOMConversionCommand
    {
        /// <summary>
        /// Loads one document by key as a master/detail DataSet. UDFUtil.SetDefaultValue is then
        /// applied to the master table with the "UOMConv" UDF definitions and to the detail table
        /// with the "UOMConvDTL" ones, so both tables get their user-defined column defaults from
        /// the matching definition set.
        /// </summary>
        protected override System.Data.DataSet LoadData(long docKey)
        {
			DataSet stockUOMConversionDataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, LoadMasterDataSQL, LoadDetailDataSQL);
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetDefaultValue("UOMConv", stockUOMConversionDataSet.Tables[MasterTableName]);
			udfUtil.SetDefaultValue("UOMConvDTL", stockUOMConversionDataSet.Tables[DetailTableName]);
			return stockUOMConversionDataSet;
        }

        protected override System.Data.DataSet LoadData(string docNo)
        {
            // Same steps as the key overload, but the document is found by its document number
            // through the DocNo variants of the master and detail SQL.
            DataSet stockUOMConversionDataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docNo, LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL);
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetDefaultValue("UOMConv", stockUOMConversionDataSet.Tables[MasterTableName]);
			udfUtil.SetDefaultValue("UOMConvDTL", stockUOMConversionDataSet.Tables[DetailTableName]);
			return stockUOMConversionDataSet;
		}

        protected override long LoadFirst()
        {
			// The navigation helpers return document keys from the UOMConv table through
			// DocumentHelper. First and last need no position, while next and previous are located
			// relative to a document number rather than a key.
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "UOMConv");
		}

        protected override long LoadLast()
        {
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "UOMConv");
		}

        protected override long LoadNext(string docNo)
        {
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "UOMConv", docNo);
		}

        protected override long LoadPrev(string docNo)
        {
			return DocumentHelper.GetPrevDocumentKey(myDBSetting, "UOMConv", docNo);
		}        
               
        /// <summary>
        /// Saves a document in one transaction. The BeforeSave hook can cancel; OnSave sees a copy
        /// bound to the transaction; a number is assigned when DocNo is still the
        /// "&lt;&lt;New&gt;&gt;" marker. The audit log, master and detail rows, stock costing and
        /// temporary-document removal are then written before commit. The caller's own object is
        /// changed only after the transaction has ended.
        /// </summary>
        protected internal override void SaveData(StockUOMConversion stockUOMConversion)
        {
            // _newDocNo and hasNewDocNo carry the assigned number out of the try block, so it can
            // be copied to the caller's object once the transaction is over.
            string _newDocNo = "";
            System.Data.DataSet _copyDataSet = null;
            bool hasNewDocNo = false;

            // The transaction counter is switched off here and switched back on in the finally
            // block, so it is restored even when the save throws.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            // StartTransaction returns a DBSetting bound to the transaction, and every write below
            // goes through dbSetting. myDBSetting is used again only after EndTransaction.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                StockUOMConversionBeforeSaveEventArgs args = new StockUOMConversionBeforeSaveEventArgs(stockUOMConversion, dbSetting);
                stockUOMConversion.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });

                // A script cancels the save either by setting an error message, which becomes the
                // exception text, or by setting the abort flag, which throws with an empty
                // message. Either way nothing has been written yet.
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);

                if (args.myAbort)
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

                // Working on a copy leaves the caller's DataSet untouched if any later step fails.
                // The copy is what gets written, and it is what the post-save DataSetUpdate
                // receives.
                _copyDataSet = stockUOMConversion.StockUOMConversionDataSet.Copy();

                // OnSave gets a separate StockUOMConversion built on the copy and on a command
                // created for the transaction's dbSetting. Any script change to that object
                // therefore lands in the rows that are saved.
                StockUOMConversion cpStockUOMConversion = new StockUOMConversion(StockUOMConversionCommand.Create(dbSetting),
                    _copyDataSet, stockUOMConversion.Action);
                StockUOMConversionOnSaveEventArgs cpOnSaveEventArgs = new StockUOMConversionOnSaveEventArgs(cpStockUOMConversion, dbSetting);
                stockUOMConversion.ScriptObject.RunMethod("OnSave", new Type[] { cpOnSaveEventArgs.GetType() },
                    new object[] { cpOnSaveEventArgs });

                // Only the first master row is read, so the master table is expected to hold
                // exactly one row.
                DataRow masterRow = _copyDataSet.Tables[MasterTableName].Rows[0];
                // The literal "<<New>>" in DocNo marks an unnumbered document; any other DocNo is
                // saved as it stands.
                hasNewDocNo = masterRow["DocNo"].ToString() == "<<New>>";

                if (hasNewDocNo)
                {
                    Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
                    // The number comes from a Document created on the transaction's dbSetting,
                    // using the document's DocNoFormatName and its DocDate converted to DateTime.
                    masterRow["DocNo"] = doc.IncreaseNextNumber("UC", stockUOMConversion.DocNoFormatName,
                        CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));


                    // OnGetNewDocumentNo runs after the generated number is written into the
                    // copy's master row, and DocNo is read back only afterwards. Whatever DocNo
                    // the hook leaves in the copy is the number kept and later shown on the
                    // caller's object.
                    StockUOMConversionEventArgs cpGetDocumentNoEventArgs = new StockUOMConversionEventArgs(cpStockUOMConversion);
                    stockUOMConversion.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { cpGetDocumentNoEventArgs.GetType() },
                        new object[] { cpGetDocumentNoEventArgs });

                    _newDocNo = masterRow["DocNo"].ToString();
                }

                // The audit entry is posted before the tables are written, with an event type
                // derived from the master row in its current state.
                PostAuditLog(_copyDataSet, dbSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(masterRow));

                // Master rows are written before detail rows, both through the transaction's
                // dbSetting.
                dbSetting.SimpleSaveDataTable(_copyDataSet.Tables[MasterTableName], SaveMasterDataSQL);
                dbSetting.SimpleSaveDataTable(_copyDataSet.Tables[DetailTableName], SaveDetailDataSQL);

                // Stock costing is posted from the same copy after both tables are written, and
                // then the temporary document for this DocKey is deleted. Both steps sit before
                // Commit, so they succeed or fail with the save.
                PostToStockCosting(_copyDataSet, dbSetting);

                TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));

                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // Only SqlException is routed to DataError.HandleSqlException; other exceptions,
                // including the script cancellations above, leave after the finally block has
                // ended the transaction.
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                // EndTransaction runs on every path, and on any path that did not reach Commit
                // nothing has been committed.
                dbSetting.EndTransaction();

                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }

            if (hasNewDocNo)
            {
                // The new number is assigned to the caller's object with column-changed handling
                // switched off around the assignment.
                stockUOMConversion.DisableColumnChanged();
                stockUOMConversion.DocNo = _newDocNo;
                stockUOMConversion.EnableColumnChanged();
            }

            // AcceptChanges on the caller's DataSet resets its row states to unchanged after a
            // successful save; the copy keeps its own states.
            stockUOMConversion.StockUOMConversionDataSet.AcceptChanges();

            // The transaction count goes up only when the document does not disable the check, and
            // only after the transaction block completed without throwing.
            if (!stockUOMConversion.DisableTransactionCountChecking)
            {
                CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
            }

			// DataSetUpdate receives the saved copy, which holds the final DocNo, with the Save
			// action. AfterSave then runs on the caller's object, outside the transaction.
			StockUOMConversionCommand.DataSetUpdate.Update(myDBSetting, _copyDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Save);

            StockUOMConversionEventArgs argsOnSaved = new StockUOMConversionEventArgs(stockUOMConversion);
            stockUOMConversion.ScriptObject.RunMethod("AfterSave", new Type[] { argsOnSaved.GetType() }, new object[] { argsOnSaved });            

        }

        /// <summary>
        /// Deletes a document by key. The document is reloaded and its date is checked against the
        /// fiscal year. Then BeforeDelete can cancel, and the audit log, master and detail rows and
        /// stock costing are removed in one transaction, followed by the OnDelete hook and commit.
        /// </summary>
        protected override void DeleteData(long docKey)
        {
			StockUOMConversion stockUOMConversion = View(docKey);
            // A null result from View means the document no longer exists, and this is raised as a
            // concurrency conflict.
            if (stockUOMConversion == null)
				throw new System.Data.DBConcurrencyException();

			// The fiscal-year date check runs before the transaction starts, so a rejected date
			// stops the delete before anything is opened or written.
			myFiscalYear.CheckTransactionDate((DateTime)stockUOMConversion.DocDate, "StockUOMConversion", myDBSetting);            

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
				StockUOMConversionBeforeDeleteEventArgs args = new StockUOMConversionBeforeDeleteEventArgs(stockUOMConversion, dbSetting);
				stockUOMConversion.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });

                // As in SaveData, a script error message or the abort flag stops the delete before
                // any row is touched.
                if (args.ErrorMessage != null && args.ErrorMessage.Length > 0)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);

                if (args.myAbort)
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

				// The audit entry is built from the loaded document's data while its rows still
				// exist.
				System.Data.DataSet dataSet = stockUOMConversion.StockUOMConversionDataSet;
				PostAuditLog(dataSet, dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete);
				
				// One command serves both deletes: the @DocKey parameter stays attached when only
				// CommandText changes, so the detail delete uses the same key.
				SqlCommand deleteCommand = dbSetting.CreateCommand(DeleteMasterDataSQL);
                deleteCommand.Parameters.AddWithValue("@DocKey", docKey);
                deleteCommand.ExecuteNonQuery();

                deleteCommand.CommandText = DeleteDetailDataSQL;
                deleteCommand.ExecuteNonQuery();
				
				DeleteFromStockCosting(docKey, dbSetting);
				
				// OnDelete runs inside the transaction after the rows are gone and receives the
				// transaction's dbSetting, so script work there commits or fails together with the
				// delete.
				StockUOMConversionOnDeleteEventArgs cpOnDeleteEventArgs = new StockUOMConversionOnDeleteEventArgs(stockUOMConversion, dbSetting);
				stockUOMConversion.ScriptObject.RunMethod("OnDelete", new Type[] { cpOnDeleteEventArgs.GetType() },
                    new object[] { cpOnDeleteEventArgs });

				dbSetting.Commit();
			}
			catch (System.Data.SqlClient.SqlException sqlEx)
			{
				DataError.HandleSqlException(sqlEx);
			}
			finally
			{
				dbSetting.EndTransaction();
			}

			// After the transaction, DataSetUpdate gets the in-memory DataSet of the deleted
			// document with the Delete action, and AfterDelete runs last.
			StockUOMConversionCommand.DataSetUpdate.Update(myDBSetting, stockUOMConversion.StockUOMConversionDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete); 

			StockUOMConversionEventArgs argsOnDeleted = new StockUOMConversionEventArgs(stockUOMConversion);
			stockUOMConversion.ScriptObject.RunMethod("AfterDelete", new Type[] { argsOnDeleted.GetType() }, new object[] { argsOnDeleted });
		}
        
        /// <summary>
        /// Writes edited document info rows back to UOMConv through a select of the same columns
        /// that GetDocumentInfoColumns gives GetDocumentInfoTable. The table passed in is therefore
        /// expected to have come from that method.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columns = GetDocumentInfoColumns();
                myDBSetting.SimpleSaveDataTable(table, string.Format("SELECT {0} FROM UOMConv", columns));
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is turned into a localized "save aborted" application
                // message; other exceptions pass through unchanged.
                throw new StandardApplicationException(Localization.Localizer.GetString(StockUOMConversionStringId.InfoMessage_SaveAborted));
            }
        }                

   
        /// <summary>
        /// Refills the shared myDataTableAllMaster with all master rows the current user may see,
        /// formatting the caller's column list into LoadAllMasterDataSQL, and returns the row
        /// count.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                myConnection.Open();

                // The user filter is built for the UOMCONV table with its own leading "WHERE"
                // keyword and becomes the second format argument of LoadAllMasterDataSQL.
                string filteredSQLByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UOMCONV", "WHERE");
                SqlDataAdapter adapter = new SqlDataAdapter(new SqlCommand(String.Format(LoadAllMasterDataSQL, columnSQL, filteredSQLByUser), myConnection));
                // Clear removes rows but keeps the columns and primary key, so repeated inquiries
                // refill the same schema, and the DocKey key is set only the first time.
                myDataTableAllMaster.Clear();
                adapter.Fill(myDataTableAllMaster);
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                {
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };
                }

                // With hasYearMonth, YearMonth and Year string columns are added once and filled
                // from DocDate as "yyyy.MM" and "yyyy", four-digit year and two-digit month.
                // AcceptChanges afterwards keeps these computed values from showing up as row
                // edits.
                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(string));

                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                        myDataTableAllMaster.Columns.Add("Year", typeof(string));

                    foreach (DataRow row in myDataTableAllMaster.Rows)
                    {
                        row.BeginEdit();
                        row["YearMonth"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }

                    myDataTableAllMaster.AcceptChanges();

                }

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                // The exception is rethrown after DataError has handled it, so callers still see
                // the failure; finally closes and disposes the connection on every path.
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Searches UOMCONV under alias A and joins detail rows under alias B only when the
        /// criteria refer to them. The user filter is added and resultTable filled; when the
        /// criteria keep results, previously checked rows are ticked again.
        /// </summary>
        public override int SearchMaster(SearchFilter.SearchCriteria criteria, string columnSQL,
           DataTable resultTable, string MultiSelectColumnName)
        {
            // Each requested column is prefixed with the master alias and followed by a comma,
            // then the last comma is removed; "DocNo,DocDate" becomes "A.DocNo,A.DocDate".
            string[] colSplit = columnSQL.Split(',');
            StringBuilder newColumnSQLBuilder = new StringBuilder();
            const string ALIAS = "A";

            foreach (string columnName in colSplit)
            {
                newColumnSQLBuilder.Append(ALIAS + ".");
                newColumnSQLBuilder.Append(columnName);
                newColumnSQLBuilder.Append(",");
            }

            string temp = newColumnSQLBuilder.ToString();
            if (temp.EndsWith(","))
            {
                temp = temp.Remove(temp.Length - 1, 1);
            }

            columnSQL = temp.Trim();

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                myConnection.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConnection;
                // The timeout comes from the general settings, and BuildSQL adds its parameters to
                // this same command, so this command must be the one that runs the final text.
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                string criteriaSQL = criteria.BuildSQL(cmd);

                // Master UDF conditions (alias A) and detail UDF conditions (alias B) are each
                // joined to the existing criteria with OR, or become the criteria when none exist
                // yet.
                if (criteria is StockUOMConversionCriteria)
                {
                    StockUOMConversionCriteria stockUOMConversionCriteria = criteria as StockUOMConversionCriteria;

                    if (stockUOMConversionCriteria.UDF.Length > 0)
                    {
                        string UDFCriteriaSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UOMCONV", ALIAS, stockUOMConversionCriteria.UDF);
                        if (UDFCriteriaSQL.Trim().Length > 0)
                        {
                            if (criteriaSQL.Length == 0)
                                criteriaSQL = UDFCriteriaSQL;
                            else
                                criteriaSQL = criteriaSQL + " OR " + UDFCriteriaSQL;
                        }
                    }

                    if (stockUOMConversionCriteria.DetailUDF.Length > 0)
                    {

                        string UDFCriteriaSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UOMCONVDTL", "B", stockUOMConversionCriteria.DetailUDF);
                        if (UDFCriteriaSQL.Trim().Length > 0)
                        {
                            if (criteriaSQL.Length == 0)
                                criteriaSQL = UDFCriteriaSQL;
                            else
                                criteriaSQL = criteriaSQL + " OR " + UDFCriteriaSQL;
                        }

                    }

                }

                // Whether the text contains "B." decides the query. LoadSearchMasterDataSQL is
                // followed by AND, so its text already carries a WHERE clause for the detail join.
                // LoadSearchMasterDataOnlySQL gets its own WHERE only when criteria exist.
                if (criteriaSQL.IndexOf("B.") >= 0)
                {
                    cmd.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL);
                    if (criteriaSQL.Length > 0)
                        cmd.CommandText += " AND (" + criteriaSQL + ")";
                }
                else
                {
                    cmd.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL);
                    if (criteriaSQL.Length > 0)
                        cmd.CommandText += " WHERE (" + criteriaSQL + ")";
                }


                // The user filter is joined with AND when a WHERE is already present (detail query
                // or non-empty criteria) and starts the WHERE clause otherwise.
                string filteredSQLByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, ALIAS);

                if (filteredSQLByUser.Length > 0)
                {
                    if (criteriaSQL.IndexOf("B.") >= 0)
                        cmd.CommandText += " AND " + filteredSQLByUser;
                    else if (criteriaSQL.Length > 0)
                        cmd.CommandText += " AND " + filteredSQLByUser;
                    else
                        cmd.CommandText += " WHERE " + filteredSQLByUser;

                }

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);
                // oldCheckedKey stays null unless results are kept, a multi-select column exists
                // and the table already has rows. It then holds the DocKey of every row ticked in
                // that column.
                long[] oldCheckedKey = null;

                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else
                {
                    if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
                    {
                        DataRow[] rows = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                        oldCheckedKey = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            oldCheckedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                // Once DocKey is the primary key, later fills update rows with matching keys
                // instead of adding duplicates, and Rows.Find can locate rows to re-tick.
                sqlDataAdapter.Fill(resultTable);
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }

                if (oldCheckedKey != null)
                {
                    // Saved keys whose rows are no longer in the result are skipped.
                    foreach (long keyValue in oldCheckedKey)
                    {
                        DataRow row = resultTable.Rows.Find(keyValue);
                        if (row != null)
                            row[MultiSelectColumnName] = true;
                    }
                }

                return resultTable.Rows.Count;

            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Returns the rate for one item and UOM from ITEMUOM, or 0 when the query returns no row.
        /// </summary>
        public override decimal GetUOMRate(string itemCode, string UOM)
        {
           object obj = myDBSetting.ExecuteScalar("Select Rate from ITEMUOM Where ItemCode=? AND UOM=?", new object[] { itemCode, UOM });
           if (obj == null)
               return 0;
           return CYDETOR.Data.Convert.ToDecimal(obj);
        }

        /// <summary>
        /// Loads the master and detail data for the report designer into one DataSet under the same
        /// table names a loaded document uses; the connection is closed and disposed on every path.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet retData = new DataSet();
                conn.Open();

                SqlDataAdapter myMasterDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, conn));
                myMasterDataAdapter.Fill(retData, MasterTableName);

                SqlDataAdapter myDetailDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, conn));
                myDetailDataAdapter.Fill(retData, DetailTableName);

                return retData;
            }
            catch (SqlException sqlex)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

        }
        
        protected override DataSet LoadReportData(long docKey)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet retData = new DataSet();
                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadReportMasterDataSQL, conn);
                cmd.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter myMasterDataAdapter = new SqlDataAdapter(cmd);
                myMasterDataAdapter.Fill(retData, MasterTableName);

                SqlCommand cmd1 = new SqlCommand(LoadReportDetailDataSQL, conn);
                cmd1.Parameters.AddWithValue("@DocKey", docKey);

                SqlDataAdapter myDetailDataAdapter = new SqlDataAdapter(cmd1);
                myDetailDataAdapter.Fill(retData, DetailTableName);

                return retData;
            }
            catch (SqlException sqlex)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }      

        /// <summary>
        /// Runs the document listing search. Requested columns are qualified with UOMCONV, with UDF
        /// columns aliased back to their requested name. GetWhereSQL supplies the date, document
        /// and cancelled filters, and resultDataTable is filled and its view sorted by number or
        /// date.
        /// </summary>
        public override void DocumentListingBasicSearch(StockUOMConversionReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colSplit = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in colSplit)
            {
                bool isUdf = false;
                // A requested name is a UDF when it equals "UOMCONV" plus the field name. For
                // example, "UOMCONVRemark" for a field Remark becomes "UOMCONV.Remark AS
                // UOMCONVRemark", so the result column keeps the requested name. GetUDF is called
                // again for each requested column.
                foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("UOMCONV"))
                {
                    if ("UOMCONV" + udf.FieldName == col.Trim())
                    {
                        columnName = columnName + "UOMCONV." + udf.FieldName + " AS UOMCONV" + udf.FieldName + ",";
                        isUdf = true;
                        break;
                    }
                }

                if (!isUdf)
                {
                    // Replacing the whole string with its formatted form is the same as appending
                    // "UOMCONV.<col>," with col exactly as written.
                    columnName = columnName + col.Replace(col, string.Format("UOMCONV.{0},", col));
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            string sql = string.Empty;

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string whereSQL = GetWhereSQL(criteria, cmd);

                // With no filters the fallback selects the DISTINCT columns plus DocKey and ends
                // in "(1=1)", so the user filter can always be appended with AND.
                if (whereSQL == string.Empty)
                    sql = string.Format("Select DISTINCT {0}, DocKey From UOMCONV Where (1=1)", columnName);
                else
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);

                string filteredSQLByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UOMCONV");
                if (filteredSQLByUser.Length > 0)
                    sql += " AND " + filteredSQLByUser;

                cmd.CommandText = sql;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                // Checked keys are collected before Fill so their ticks can be restored
                // afterwards; when KeepSearchResult is false the table is cleared instead.
                long[] oldCheckedKey = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    oldCheckedKey = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        oldCheckedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                // Only DefaultView is sorted: by DocNo for the document-number option, by DocDate
                // for every other option. The rows themselves stay in fill order.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    resultDataTable.DefaultView.Sort = "DocNo";
                else
                    resultDataTable.DefaultView.Sort = "DocDate";

                if (oldCheckedKey != null)
                {
                    foreach (long keyValue in oldCheckedKey)
                    {
                        DataRow row = resultDataTable.Rows.Find(keyValue);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds the listing WHERE text. The date and document filters are ANDed through a
        /// SearchCriteria that adds its parameters to cmd. Then Cancelled = 'F' is added for the
        /// no-cancelled option or Cancelled = 'T' for the only-cancelled option, and any other
        /// option adds nothing. With no filter and no cancelled condition the result is an empty
        /// string.
        /// </summary>
        protected string GetWhereSQL(StockUOMConversionReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            String sqlWhere = "";
            SearchCriteria myCriteria = new SearchCriteria();
            myCriteria.AddFilter(reportingCriteria.DateFilter);
            myCriteria.AddFilter(reportingCriteria.DocumentFilter);
            myCriteria.MatchAll = true;
            string tmpSQLWhere = myCriteria.BuildSQL(cmd);

            if (tmpSQLWhere.Length > 0)
            {
                sqlWhere = tmpSQLWhere;
            }

            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NoCancelledDoc)
            {
                if (sqlWhere.Length > 0)
                {
                    sqlWhere += " And UOMCONV.Cancelled = 'F' ";
                }
                else
                {
                    sqlWhere = " UOMCONV.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.OnlyCancelledDoc)
            {
                if (sqlWhere.Length > 0)
                {
                    sqlWhere += " And UOMCONV.Cancelled = 'T' ";
                }
                else
                {
                    sqlWhere = " UOMCONV.Cancelled = 'T' ";
                }
            }
            return sqlWhere;
        }

        /// <summary>
        /// Plain search over UOMCONV with columns qualified by the table name and no UDF aliasing.
        /// The criteria are matched on any field, and master and detail UDF conditions are ORed in,
        /// the detail ones written against UOMCONVDTL.
        /// </summary>
        public override void BasicSearch(StockUOMConversionCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colSplit = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in colSplit)
            {
                columnName = columnName + col.Replace(col, string.Format("UOMCONV.{0},", col));
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // MatchAll is set to false on the caller's criteria object before building, so its
                // conditions are ORed, and the object keeps this setting afterwards.
                criteria.MatchAll = false;

                string SQLCriteria = criteria.BuildSQL(cmd);

                if (criteria.UDF.Length > 0)
                {
                    string UDFCriteriaSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UOMCONV", "UOMCONV", criteria.UDF);
                    if (UDFCriteriaSQL.Trim().Length > 0)
                    {
                        if (SQLCriteria.Length == 0)
                            SQLCriteria = UDFCriteriaSQL;
                        else
                            SQLCriteria = SQLCriteria + " OR " + UDFCriteriaSQL;
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string UDFCriteriaSQL = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "UOMCONVDTL", "UOMCONVDTL", criteria.DetailUDF);
                    if (UDFCriteriaSQL.Trim().Length > 0)
                    {
                        if (SQLCriteria.Length == 0)
                            SQLCriteria = UDFCriteriaSQL;
                        else
                            SQLCriteria = SQLCriteria + " OR " + UDFCriteriaSQL;
                    }
                }

                string sql = string.Empty;
                // Without any criteria BasicSearchSQL is not used; the "(1=1)" fallback lets the
                // user filter still be appended with AND.
                if (SQLCriteria == string.Empty)
                    sql = string.Format("Select DISTINCT {0}, DocKey From UOMCONV Where (1=1)", columnName);
                else
                    sql = string.Format(BasicSearchSQL, columnName, SQLCriteria);

                string filteredSQLByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "UOMCONV");
                if (filteredSQLByUser.Length > 0)
                {
                    sql += " AND " + filteredSQLByUser;
                }
                                
                cmd.CommandText = sql;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] oldCheckedKey = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    oldCheckedKey = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        oldCheckedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (oldCheckedKey != null)
                {
                    foreach (long keyValue in oldCheckedKey)
                    {
                        DataRow row = resultDataTable.Rows.Find(keyValue);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// The advanced search always joins master A with detail B on DocKey and uses DISTINCT, so
        /// a document that matches several detail rows appears once. UDF columns are aliased as
        /// UOMCONV plus the field name, and the criteria object builds the whole condition.
        /// </summary>
        public override void AdvanceSearch(AdvancedStockUOMConversionCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colSplit = columnName.Split(',');
            columnName = string.Empty;

            foreach (string col in colSplit)
            {
                bool isUdf = false;
                foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("UOMCONV"))
                {
                    if ("UOMCONV" + udf.FieldName == col.Trim())
                    {
                        columnName = columnName + "A." + udf.FieldName + " AS UOMCONV" + udf.FieldName + ",";
                        isUdf = true;
                        break;
                    }
                }

                if (!isUdf)
                {
                    columnName = columnName + col.Replace(col, string.Format("A.{0},", col));
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string SQLCriteria = criteria.BuildSQL(cmd);

                string sql = string.Empty;
                // DocKey is not added to the select list here, so the caller's column list has to
                // include it for the primary key and re-ticking below.
                if (SQLCriteria != string.Empty)
                    sql = string.Format("Select DISTINCT {0} From UOMCONV A, UOMCONVDTL B where A.DocKey = B.DocKey and {1}", columnName, SQLCriteria);
                else
                    sql = string.Format("Select DISTINCT {0} From UOMCONV A, UOMCONVDTL B where A.DocKey = B.DocKey ", columnName);

                // The user filter is built against alias A, matching the master table name used in
                // the FROM clause above.
                string filteredSQLByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filteredSQLByUser.Length > 0)
                {
                    sql += " AND " + filteredSQLByUser;
                }

                cmd.CommandText = sql;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] oldCheckedKey = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    oldCheckedKey = new long[rows.Length];
                    for (int i = 0; i < rows.Length; i++)
                    {
                        oldCheckedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                if (oldCheckedKey != null)
                {
                    foreach (long keyValue in oldCheckedKey)
                    {
                        DataRow row = resultDataTable.Rows.Find(keyValue);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads the designer data for document listing reports as master and detail tables under
        /// the document's table names.
        /// </summary>
        protected override System.Data.DataSet LoadDocumentListingReportDesignerData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet retData = new DataSet();
                conn.Open();

                SqlDataAdapter myMasterDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportMasterDataSQL, conn));
                myMasterDataAdapter.Fill(retData, MasterTableName);

                SqlDataAdapter myDetailDataAdapter = new SqlDataAdapter(new SqlCommand(LoadDesignDocumentListingReportDetailDataSQL, conn));
                myDetailDataAdapter.Fill(retData, DetailTableName);

                return retData;
            }
            catch (SqlException sqlex)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

        }

        protected override System.Data.DataSet LoadDocumentListingReportData(string docKeys)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // docKeys is placed into both SQL texts through string.Format rather than as a
            // parameter, so its text must already fit the spot those queries give it.
            string masterSQL = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string detailSQL = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);
            try
            {
                DataSet retData = new DataSet();
                conn.Open();

                SqlDataAdapter myMasterDataAdapter = new SqlDataAdapter(new SqlCommand(masterSQL, conn));
                myMasterDataAdapter.Fill(retData, MasterTableName);

                SqlDataAdapter myDetailDataAdapter = new SqlDataAdapter(new SqlCommand(detailSQL, conn));
                myDetailDataAdapter.Fill(retData, DetailTableName);

                return retData;
            }
            catch (SqlException sqlex)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Column list shared by GetDocumentInfoTable and SaveDocumentInfoTable: the five fixed
        /// document columns followed by each UOMConv UDF field, in the order GetUDF returns them.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columns = "DocKey, DocNo, DocDate, Description, Note";

            foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("UOMConv"))
            {
                columns = columns + ", " + udf.FieldName;
            }

            return columns;
        }

        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columns = GetDocumentInfoColumns();
            string sql;
            // A null docKeys selects every document. Otherwise the keys are joined into one comma
            // string passed as a single parameter to List(?), whose rows feed the IN test; an
            // empty array also takes this second branch.
            if (docKeys == null)
            {
                sql = string.Format("SELECT {0} FROM UOMConv", columns);
                return myDBSetting.GetDataTable(sql, true);
            }
            else
            {
                string docKeyCommaString = CYDETOR.Misc.StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                sql = string.Format("SELECT {0} FROM UOMConv WHERE DocKey IN (SELECT * FROM List(?))", columns);
                return myDBSetting.GetDataTable(sql, true, docKeyCommaString);
            }
        }        
	}
}
