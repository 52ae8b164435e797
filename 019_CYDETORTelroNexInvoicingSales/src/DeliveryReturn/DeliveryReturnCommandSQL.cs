/*
 * Provides the SQL Server data access for delivery return documents, whose headers are in DR and
 * whose detail and package lines are both in DRDTL. It loads a document with its related tables,
 * saves and deletes it inside one database transaction, and builds the browse and search lists.
 * Save and delete follow the same path. A script Before hook runs first and can abort. Stock
 * costing, item package, serial number and audit work then run on the transaction, the DR and
 * DRDTL rows are written or removed, and the transaction commits. After that the in-memory
 * document is refreshed and the After hook runs outside the transaction. The list methods build a
 * WHERE clause piece by piece from criteria, the sales agent filter and the per-user filter, then
 * fill TransferFromDetail with the DO documents each return came from.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.SerialNumber2;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;


namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
	/// <summary>
	/// Runs every query through myDBSetting or a SqlClient connection built from its connection
	/// string. The constructor is internal, so instances are created inside the assembly, for
	/// example by DeliveryReturnCommand.Create as SaveData does.
	/// </summary>
	public class DeliveryReturnCommandSQL : DeliveryReturnCommand
	{
		internal DeliveryReturnCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}

		#region Load

		public override DataSet LoadData(long docKey)
		{
			// The steps below look tables up by the names Master and Detail, so this helper's
			// result must use those names.
			DataSet data = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

            // PackageDetail rows are read with the same @DocKey. The relation links each one to
            // its parent detail line through ParentDtlKey = dtlKey. Constraint creation is off
            // (the false argument), so a package row without a matching parent does not throw.
            myDBSetting.LoadDataSet(data, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
            data.Relations.Add("PackageDetailRelationship", data.Tables["Detail"].Columns["dtlKey"], data.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

			// Package rows take the DRDTL UDF defaults, just like detail rows, because SaveData
			// writes them to DRDTL too.
			myUDFUtil.SetDefaultValue("DR", data.Tables["Master"]);
			myUDFUtil.SetDefaultValue("DRDTL", data.Tables["Detail"]);
			myUDFUtil.SetDefaultValue("DRDTL", data.Tables["PackageDetail"]);

			// This is an expression column, so it is read-only and recalculates when either source
			// changes; for example, SubTotalExTax 100 and Tax 6 show 106.
			data.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

			// Lists the DO documents fully transferred into this DR. The table is renamed so it
			// can be found in the dataset as FullTransferred.
			DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "DR", docKey, new string[] { "DO" });
			fullTransferredTable.TableName = "FullTransferred";
			data.Tables.Add(fullTransferredTable);

            data.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(myDBSetting, docKey));
            return data;
		}

		public override DataSet LoadData(string docNo)
		{
			// A document number that is not found falls back to LoadData(-1) instead of throwing
			// here.
			object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM DR WHERE DocNo=?", docNo);
			if (docKey == null)
				return LoadData(-1);
			else
				return LoadData(Convert.ToInt64(docKey));
		}

		/// <summary>
		/// The navigation helpers all work on the DR table. LoadNext and LoadPrev move relative to
		/// the given document number rather than a key.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "DR");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "DR");
		}

		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "DR", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
            return DocumentHelper.GetPrevDocumentKey(myDBSetting, "DR", docNo);
        }
		#endregion

		#region Save
		/// <summary>
		/// All database writes go through postToStockCostingDS, a copy of the document's dataset,
		/// on transaction trans. The caller's DeliveryReturn gets its new number and AcceptChanges
		/// only after the try block completes, so an exception thrown out of it leaves the
		/// in-memory document with its pending changes and its placeholder number.
		/// </summary>
		internal override void SaveData(DeliveryReturn deliveryReturn)
		{
			string docNo = "";
			DataSet postToStockCostingDS = null;
			bool newDoc = false;

            // The transaction counter is off for the whole transaction and is turned back on in
            // the finally. It is raised once, by IncTransactionCount, only after the commit path.
            TransactionControl.DisableTransactionCounter();
            DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				DeliveryReturnBeforeSaveEventArgs beforeSaveEventArgs = new DeliveryReturnBeforeSaveEventArgs(deliveryReturn, trans);
				// The script's BeforeSave can veto the save. A non-empty ErrorMessage is thrown as
				// the message, and myAbort throws with an empty message. Either way the finally
				// ends the transaction without Commit.
				deliveryReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveEventArgs.GetType() }, new object[] { beforeSaveEventArgs });
				if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0)
					throw new ContextException.StandardApplicationException(beforeSaveEventArgs.ErrorMessage);
				else if (beforeSaveEventArgs.myAbort)
					throw new ContextException.StandardApplicationException("");

				// DataSet.Copy keeps row states, so the postings and table saves below see the
				// same inserts, edits and deletions as the caller's dataset.
				postToStockCostingDS = deliveryReturn.DataSet.Copy();

				// newDeliveryReturn wraps the copy with a command bound to trans. OnSave and
				// OnGetNewDocumentNo handlers therefore read and change the data that is actually
				// written.
				DeliveryReturn newDeliveryReturn = new DeliveryReturn(DeliveryReturnCommand.Create(trans), postToStockCostingDS, deliveryReturn.Action);

				DeliveryReturnOnSaveEventArgs onSaveEventArgs = new DeliveryReturnOnSaveEventArgs(newDeliveryReturn, trans);
				deliveryReturn.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });

				DataRow row = postToStockCostingDS.Tables["Master"].Rows[0];

				#region New Document Number
				// "<<New>>" marks an unnumbered document. Only then is the next number taken from
				// the DR series of the document's format, dated by DocDate and drawn inside the
				// same transaction.
				newDoc = row["DocNo"].ToString() == "<<New>>";
				if (newDoc)
				{
					Document.Document doc = Document.Document.CreateDocument(trans);

					row["DocNo"] = doc.IncreaseNextNumber("DR", deliveryReturn.DocNoFormatName, Convert.ToDateTime(row["DocDate"]));

					DeliveryReturnEventArgs e = new DeliveryReturnEventArgs(newDeliveryReturn);
					deliveryReturn.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { e.GetType() }, new object[] { e });

					// This is read after OnGetNewDocumentNo, so a number the script changed is the
					// one copied back to deliveryReturn after the commit.
					docNo = row["DocNo"].ToString();
				}
				#endregion

                // Stores this document's Description in the registry as the last saved delivery
                // return description, inside the transaction.
                DBRegistry registry = DBRegistry.Create(trans);
                CYDETOR.Data.BaseRegistryID registryID;
                registryID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.DeliveryReturnDescriptionID();
                registryID.NewValue = row["Description"].ToString();
                registry.SetValue(registryID);

				#region Save StockTransaction, ItemCost, ItemCostDetail
				
				// The audit trail is suspended for the stock, item package and serial number
				// postings. It is restored in the finally even if one of them throws. The
				// document's own change is logged separately by PostAuditLog below.
				AuditTrail.DisableAuditTrail();
				try
				{
					// Posting order: IPHIST, then item package sold quantities from the master row
					// and the Detail table, then stock costing, then serial numbers.
					PostToIPHIST(postToStockCostingDS, trans);
                    ItemPackageHelper.UpdateItemPackageSoldQty(trans, row, postToStockCostingDS.Tables["Detail"], "DR");
                    PostToStockCosting(postToStockCostingDS, trans);
                    SaveSerialNo(postToStockCostingDS, trans);


                    // The Original version exists only on a Modified row, not on an Added one, so
                    // the check is guarded by RowState. It reads the caller's dataset. When the
                    // two flags differ, CancelUncancelSerialNo receives the Current flag: true
                    // when this save cancels the document, false when it uncancels it.
                    if (deliveryReturn.DataSet.Tables["Master"].Rows[0].RowState == DataRowState.Modified)
                    {
                        bool newCancelled = Convert.TextToBoolean(deliveryReturn.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Original]);
                        bool oldCancelled = Convert.TextToBoolean(deliveryReturn.DataSet.Tables["Master"].Rows[0]["Cancelled", DataRowVersion.Current]);

                        if (newCancelled != oldCancelled)
                            CancelUncancelSerialNo(postToStockCostingDS, trans, oldCancelled);
                    }
				}
				finally
				{
					AuditTrail.EnableAuditTrail();
				}

				#endregion

                // Works on the caller's deliveryReturn, not the copy. DeleteData undoes it with
                // UndoUpdateToAllTransfer.
                UpdateToAllTransfer(trans, deliveryReturn);

                #region Write AuditLog

                // The audit log is written on the transaction from the copy, with the event type
                // chosen from the master row.
                PostAuditLog(postToStockCostingDS, trans, DocumentHelper.DetermineEventType(row));

				#endregion

				// Master is written before Detail. PackageDetail rows are DRDTL rows too, so they
				// are saved in a separate pass over the same table.
				trans.SimpleSaveDataSet(postToStockCostingDS, "Master", "SELECT * FROM DR");
				trans.SimpleSaveDataSet(postToStockCostingDS, "Detail", "SELECT * FROM DRDTL");
                trans.SimpleSaveDataSet(postToStockCostingDS, "PackageDetail", "SELECT * FROM DRDTL");

                // Removes the TempDocument entry for this DocKey in the same transaction, just
                // before the commit.
                TempDocument.Delete(trans, Convert.ToInt64(row["DocKey"]));
				trans.Commit();
			}
			catch (SqlException ex)
			{
				// Only SqlException goes to HandleSqlException. Other exceptions, including the
				// script vetoes, propagate once the finally has run.
				DataError.HandleSqlException(ex);
			}
			finally
			{
                TransactionControl.EnableTransactionCounter();
				trans.EndTransaction();
			}

			// Column-changed handling is off while the new number is copied back, so the
			// assignment does not trigger that logic. PauseUndo keeps AcceptChanges out of the
			// undo history.
			if (newDoc)
			{
				deliveryReturn.DisableColumnChanged();
				deliveryReturn.DocNo = docNo;
				deliveryReturn.EnableColumnChanged();
			}
			deliveryReturn.PauseUndo();
			deliveryReturn.DataSet.AcceptChanges();
			deliveryReturn.ResumeUndo(false, false);

            // After the commit: refresh the full-transfer status, raise the transaction count,
            // pass the saved copy to DataSetUpdate as an Update, then fire AfterSave on the
            // caller's document.
            UpdateFullTransferTableStatus(deliveryReturn.DataSet);

            TransactionControl.IncTransactionCount(myDBSetting);

			DeliveryReturnCommand.DataSetUpdate.Update(myDBSetting, postToStockCostingDS, AsyncDataSetUpdateAction.Update);

            #region OnAfterSave

			DeliveryReturnEventArgs afterSaveEventArgs = new DeliveryReturnEventArgs(deliveryReturn);
			deliveryReturn.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveEventArgs.GetType() }, new object[] { afterSaveEventArgs });

			#endregion
		}

        /// <summary>
        /// Saves only the document-info columns and the DR UDF columns of the given table. A
        /// concurrency conflict is turned into a localized save-aborted message.
        /// </summary>
        public override void SaveDocumentInfoTable(DataTable table)
        {
            try
            {
                string columnToSave = GetDocumentInfoColumns();

                myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM DR", columnToSave));
            }
            catch (DBConcurrencyException) //Should not have any update conflict, but still must handle it.
            {
                throw new ContextException.StandardApplicationException(Localizer.GetString(DeliveryReturnStringId.InfoMessage_SaveAborted));
            }
        }
		#endregion

		#region Delete

		/// <summary>
		/// Loads the current document first, so the hooks and the serial number and package
		/// reversals see its stored data. DocDate is checked with FiscalYear.CheckTransactionDate
		/// before any transaction is opened.
		/// </summary>
		protected internal override void DeleteData(long docKey)
		{
			DeliveryReturn deliveryReturn = View(docKey);
			if (deliveryReturn == null) // Aborted by another concurrent user
				throw new DBConcurrencyException();

			FiscalYear.CheckTransactionDate(deliveryReturn.DocDate, "DeliveryReturn", myDBSetting);

			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				// As in SaveData, a non-empty ErrorMessage or myAbort from BeforeDelete throws
				// before Commit.
				DeliveryReturnBeforeDeleteEventArgs beforeDeleteEventArgs = new DeliveryReturnBeforeDeleteEventArgs(deliveryReturn, trans);
				deliveryReturn.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeleteEventArgs.GetType() }, new object[] { beforeDeleteEventArgs });
				if (beforeDeleteEventArgs.ErrorMessage != null && beforeDeleteEventArgs.ErrorMessage.Length > 0)
					throw new ContextException.StandardApplicationException(beforeDeleteEventArgs.ErrorMessage);
				else if (beforeDeleteEventArgs.myAbort)
					throw new ContextException.StandardApplicationException("");

                // Serial numbers are removed whatever the state. Sold quantities are reversed only
                // when the document is not cancelled.
                DeleteSerialNo(deliveryReturn.DataSet, trans);                

                if(!deliveryReturn.Cancelled)
                    ItemPackageHelper.ReverseUpdateItemPackageSoldQty(trans, deliveryReturn.MasterRow, deliveryReturn.DataTableDetail, "DR");

				AuditTrail.DisableAuditTrail();
				try
				{
					// Stock costing entries are removed before IPHIST, the reverse of the save
					// order, with the audit trail suspended.
					DeleteFromStockCosting(docKey, trans);
					DeleteFromIPHIST(docKey, trans);
				}
				finally
				{
					AuditTrail.EnableAuditTrail();
				}

                // The delete is logged while the loaded dataset still describes the rows, before
                // they are removed.
                PostAuditLog(deliveryReturn.DataSet, trans, AuditTrail.EventType.Delete);

				// Detail rows, which include package rows because both live in DRDTL, are deleted
				// before the master row.
				trans.ExecuteNonQuery("DELETE FROM DRDTL WHERE DocKey=?", docKey);
				trans.ExecuteNonQuery("DELETE FROM DR WHERE DocKey=?", docKey);

                // Transfer links are undone and OnDelete runs on trans after the rows are gone, so
                // an exception from either one prevents the commit.
                UndoUpdateToAllTransfer(trans, deliveryReturn);

                DeliveryReturnOnDeleteEventArgs onDeleteEventArgs = new DeliveryReturnOnDeleteEventArgs(deliveryReturn, trans);
                deliveryReturn.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new object[] { onDeleteEventArgs });

				trans.Commit();
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				trans.EndTransaction();
			}

			// DataSetUpdate and AfterDelete run only after the transaction has ended.
			DeliveryReturnCommand.DataSetUpdate.Update(myDBSetting, deliveryReturn.DataSet, AsyncDataSetUpdateAction.Delete);

            #region OnAfterDelete
			DeliveryReturnEventArgs afterDeleteEventArgs = new DeliveryReturnEventArgs(deliveryReturn);
			deliveryReturn.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEventArgs.GetType() }, new object[] { afterDeleteEventArgs });
            #endregion
		}
		#endregion
		#region Other Methods

        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                #region Check multiple DO transfer
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));

                DataTable multipleTransferData;
                multipleTransferData = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                                                                                "FROM DO A " +
                                                                                "WHERE A.ToDocType='DR' " +
                                                                                   "ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, multipleTransferData, "DO");

                multipleTransferData = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                                                                              "FROM   DO A, DODTL B, DRDTL C " +
                                                                               @"WHERE A.Cancelled='F'  
                                                                                 AND A.DocKey=B.DocKey  
                                                                                 AND B.DtlKey=C.FromDocDtlKey 
                                                                                 AND C.FullTransferOption IS NULL 
                                                                                 AND C.ParentDtlKey IS NULL
                                                                                 AND C.FromDocType='DO' 
                                                                            ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, multipleTransferData, "DO");
                cmdTable.AcceptChanges();
                #endregion
            }
        }

        /// <summary>
        /// Builds the browse list. With isLoadSchema, the base query gets WHERE (1=0), which
        /// returns the columns but no rows, and every later filter joins with AND. Without it, the
        /// first filter present opens the WHERE and later ones use AND. Example: no agent filter, a
        /// user filter F and showInDays with days 7 give "... WHERE F AND DR.DocDate&gt;=
        /// CONVERT(VARCHAR(10), GETDATE() -7, 111)".
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable cmdTable = new DataTable();

            string cmdStrSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);
            if (isLoadSchema)
            {
                cmdStrSQL += " where (1=0) ";
            }

            // agentCmd is handed to BuildSalesAgentSQL before its text is set, so any parameters
            // the filter adds stay on the command that finally runs the query.
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                dbConn.Open();
                //FilterAgent
                SqlCommand agentCmd = new SqlCommand();
                agentCmd.Connection = dbConn;
                string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(agentCmd, "DR.SalesAgent");
                if (agentFilter != string.Empty)
                {
                    if (isLoadSchema)
                        cmdStrSQL = cmdStrSQL + " And " + agentFilter;
                    else
                        cmdStrSQL = cmdStrSQL + " where " + agentFilter;
                }
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                if (filteredByUserSQL.Length > 0)
                {
                    if (isLoadSchema || agentFilter.Length > 0)
                        cmdStrSQL += " AND " + filteredByUserSQL;
                    else
                        cmdStrSQL += " WHERE " + filteredByUserSQL;
                }
                //End FilterAgent
                if (CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || agentFilter.Length > 0 || filteredByUserSQL.Length > 0)
                        cmdStrSQL += " AND ";
                    else
                        cmdStrSQL += " WHERE ";

                    // Style 111 formats the date as yyyy/mm/dd, dropping the time. Days 0
                    // therefore means from today's midnight, and days 7 means from midnight seven
                    // days back.
                    if (CmdFormStartupSetting.days == 0)
                        cmdStrSQL += "DR.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
                    else
                        cmdStrSQL += String.Format("DR.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
                }
                agentCmd.CommandText = cmdStrSQL;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(agentCmd);
                dataAdapter.Fill(cmdTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbConn.Close();
            }

            // DocKey becomes the primary key, so callers can find rows by key.
            cmdTable.PrimaryKey = new DataColumn[] { cmdTable.Columns["DocKey"] };

            GenerateTransferFrom(cmdTable);
            return cmdTable;
        }

        /// <summary>
        /// Quick search: criteria are built with MatchAll off, and UDF and detail UDF matches are
        /// ORed into the same group. The last character of the criteria SQL is cut off, and a ")"
        /// is appended after the UDF terms only when criteria SQL existed, so the UDF terms go in
        /// before that closing character.
        /// </summary>
        public override void BasicSearch(DeliveryReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string cmdStrSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;

                criteria.MatchAll = false;
                string criteriaWhere = criteria.BuildSQL(cmd);
                string whereClause = criteriaWhere;
                if (whereClause.Length > 0)
                    whereClause = whereClause.Remove(whereClause.Length - 1, 1);

                #region UDF
                if (criteria.UDF.Length > 0)
                {
                    string udfWhere = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "DR", "DR", criteria.UDF);
                    if (udfWhere.Trim().Length > 0)
                    {
                        if (whereClause.Length == 0)
                            whereClause = udfWhere;
                        else
                            whereClause = whereClause + " OR " + udfWhere;
                    }
                }

                if (criteria.DetailUDF.Length > 0)
                {
                    string udfWhere = new UDFUtil(myDBSetting).GenerateUDFSearchString(cmd, "DRDTL", "DRDTL", criteria.DetailUDF);
                    if (udfWhere.Trim().Length > 0)
                    {
                        if (whereClause.Length == 0)
                            whereClause = udfWhere;
                        else
                            whereClause = whereClause + " OR " + udfWhere;
                    }
                }
                #endregion

                if (criteriaWhere.Length > 0)
                    whereClause += ")";

                //FilterAgent
                string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DR.SalesAgent");
                if (agentFilter.Length > 0)
                {
                    if (whereClause.Length == 0)
                        whereClause = agentFilter;
                    else
                        whereClause = String.Format("({0}) AND ({1})", whereClause, agentFilter);
                }
                //End FilterAgent

                if (whereClause.Length > 0)
                    cmdStrSQL += String.Format(" WHERE DR.DocKey IN (Select DR.DocKey From DR, DRDTL Where DR.DocKey = DRDTL.DocKey And {0} )", whereClause);

                // Matches are found through a DR-DRDTL join but returned as DR rows through DocKey
                // IN (...). The user filter is appended outside that subquery.
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                if (filteredByUserSQL.Length > 0)
                {
                    if (whereClause.Length > 0)
                        cmdStrSQL += " AND " + filteredByUserSQL;
                    else
                        cmdStrSQL += " WHERE " + filteredByUserSQL;
                }

                cmd.CommandText = cmdStrSQL;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                // When KeepSearchResult is off, the old results are cleared. When it is on, the
                // DocKeys of rows ticked in checkEditColumnName are recorded before the fill.
                // Afterwards the tick is set again on those keys that are still in the table.
                long[] keptDocKeys = null;
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    keptDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; ++i)
                        keptDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                dbConn.Open();
                dataAdapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (keptDocKeys != null)
                {
                    foreach (long docKey in keptDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // Unlike the load methods, the search methods rethrow after HandleSqlException.
                throw;
            }
            finally
            {
                dbConn.Close();
            }
            GenerateTransferFrom(resultDataTable);
        }

        /// <summary>
        /// Advanced search always wraps its condition in a DocKey IN subquery over DR, outer-joined
        /// to Debtor, Area and DRDTL, so returns without a debtor or detail lines still qualify.
        /// With no criteria the subquery has no WHERE and selects every DR. Because the outer WHERE
        /// always exists, the agent and user filters are simply appended with AND.
        /// </summary>
        public override void AdvanceSearch(DeliveryReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string cmdStrSQL = BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbConn;

                string str = criteria.BuildSQL(cmd);

                //FilterAgent
                string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DR.SalesAgent");
                //End FilterAgent

                if (str != string.Empty)
                {
                    // The criteria SQL is placeholder {1} in this format string.
                    cmdStrSQL += String.Format(" WHERE DR.dockey in ( Select A.DocKey " +
                                                                       "From DR A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                                                                 "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                                                                                 "LEFT OUTER JOIN DRDTL B ON (A.DocKey = B.DocKey) " +
                                                                       "WHERE {1} )", columnName, str);
                }
                else
                {
                    cmdStrSQL += String.Format(" WHERE DR.dockey in ( Select A.DocKey " +
                                                                   "From DR A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                                                             "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                                                                             "LEFT OUTER JOIN DRDTL B ON (A.DocKey = B.DocKey) )", columnName);
                }


                if (agentFilter != string.Empty)
                    cmdStrSQL = cmdStrSQL + " AND " + agentFilter;

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                if (filteredByUserSQL.Length > 0)
                    cmdStrSQL += " AND " + filteredByUserSQL;

                cmd.CommandText = cmdStrSQL;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                long[] keptDocKeys = null;
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] rows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    keptDocKeys = new long[rows.Length];
                    for (int i = 0; i < rows.Length; ++i)
                        keptDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                }

                dbConn.Open();
                dataAdapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (keptDocKeys != null)
                {
                    foreach (long docKey in keptDocKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
                dbConn.Close();
            }
            GenerateTransferFrom(resultDataTable);
        }

        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            // Clears the full-transfer link on every DO row pointing at this DR, using the
            // DBSetting passed in, which may be a transaction.
            newDBSetting.ExecuteNonQuery(@"UPDATE DO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?",
                "DR", docKey);
        }

        internal override DataTable LoadTransferedFullDO(long docKey, string DocType)
        {
            SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
            DataTable cmdTable = new DataTable();

            try
            {
                SqlCommand cmd = new SqlCommand(LoadTransferedDOSQL, dbConn);
                cmd.Parameters.AddWithValue("@DocKey", docKey);
                cmd.Parameters.AddWithValue("@DocType", DocType);

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                dbConn.Open();

                if (docKey == -1)
                    dataAdapter.FillSchema(cmdTable, SchemaType.Mapped);
                else
                    dataAdapter.Fill(cmdTable);

                DataColumn transferCol = new DataColumn("Transfer", typeof(System.Boolean));
                cmdTable.Columns.Add(transferCol);

                DataColumn IsTransferedCol = new DataColumn("IsTransfered", typeof(System.Boolean));
                cmdTable.Columns.Add(IsTransferedCol);

                foreach (DataRow row in cmdTable.Rows)
                {
                    row["IsTransfered"] = true;
                    row["Transfer"] = true;
                }

                return cmdTable;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                dbConn.Close();
                dbConn.Dispose();
            }
        }

        /// <summary>
        /// Reads the DO detail line with the given DtlKey. When isLockRow is set, UPDLOCK and
        /// ROWLOCK hints are added. The query runs on its own new connection, not on a transaction
        /// passed in. A null result is possible as in LoadTransferedFullDO.
        /// </summary>
        internal override DataTable LoadDeliveryOrderItemQty(object FromDocDtlKey, bool isLockRow)
        {
            string cmdSQL = "";
            if (isLockRow)
                cmdSQL = "Select * From DODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            else
                cmdSQL = "Select * From DODTL where DtlKey = @FromDocDtlKey";

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand(cmdSQL, connection);

            command.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
           
            try
            {
                connection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                
                DataTable table = new DataTable();
                dataAdapter.Fill(table);
                return table;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                return null;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Fixed document-info columns followed by every DR UDF field, comma-separated. Both
        /// GetDocumentInfoTable and SaveDocumentInfoTable use this list, so the read and the write
        /// cover the same columns.
        /// </summary>
        private string GetDocumentInfoColumns()
        {
            string columnToSave = @"DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4,
                                            Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4,
                                            DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";

            foreach (UDFColumn column in new UDFUtil(myDBSetting).GetUDF("DR"))
                columnToSave += ", " + column.FieldName;
            return columnToSave;
        }

        /// <summary>
        /// Null docKeys reads every DR row. Otherwise the keys are joined into one comma string and
        /// passed as a single parameter to List(?).
        /// </summary>
        public override DataTable GetDocumentInfoTable(long[] docKeys)
        {
            string columnToSave = GetDocumentInfoColumns();

            string _sql;

            if (docKeys == null)
            {
                _sql = String.Format("SELECT {0} FROM DR", columnToSave);
                return myDBSetting.GetDataTable(_sql, true);
            }

            string docKeysText = StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));

            _sql = String.Format("SELECT {0} FROM DR WHERE DocKey IN (SELECT * FROM List(?))", 
                    columnToSave);

            return myDBSetting.GetDataTable(_sql, true, docKeysText);
        }
    }
}
