/*
 * Loads, saves, deletes and searches sales order documents held in the SO and SODTL tables, as the
 * SQL Server implementation of SalesOrderCommand. LoadData builds a DataSet of Master, Detail,
 * PackageDetail and FullTransferred tables. SaveData and DeleteData run script hooks around one
 * database transaction, then refresh the in-memory document and pass the result to an asynchronous
 * DataSet update. The search and listing methods turn criteria objects into a SQL string, add the
 * sales-agent and per-user filters from shared helpers, and fill a caller-owned DataTable keyed on
 * DocKey. The browse and search paths also add TransferTo and TransferFrom text describing links
 * to other documents, and with KeepSearchResult they refill into existing rows and re-tick rows
 * the user had ticked.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Collections.Generic;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.UDF;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
	public class SalesOrderCommandSQL : SalesOrderCommand
	{
		#region Constructor
		/// <summary>
		/// Internal, so only code in this assembly constructs it; all shared state comes from the
		/// base constructor's DBSetting.
		/// </summary>
		internal SalesOrderCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}
		#endregion

		/// <summary>
		/// Master and detail rows come from DocumentHelper first, because the package relation, UDF
		/// defaults and computed column below all need the Detail table to exist.
		/// </summary>
		public override DataSet LoadData(long docKey)
		{
			DataSet ds = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

			// Package lines go into their own table, filled with the same @DocKey parameter as the
			// master and detail rows.
			myDBSetting.LoadDataSet(ds, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));

			// Links each package line to its parent detail line through ParentDtlKey; the false
			// argument stops DataSet from creating constraints, so a package row without a
			// matching parent does not raise an error on load.
			ds.Relations.Add("PackageDetailRelationship", ds.Tables["Detail"].Columns["dtlKey"], ds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

			// UDF
			myUDFUtil.SetDefaultValue("SO", ds.Tables["Master"]);
			// The detail UDF defaults are applied to both Detail and PackageDetail because
			// SaveData writes both tables to SODTL.
			myUDFUtil.SetDefaultValue("SODTL", ds.Tables["Detail"]);
			myUDFUtil.SetDefaultValue("SODTL", ds.Tables["PackageDetail"]);

			// Expression column evaluated by DataSet from the row itself, e.g. SubTotalExTax 100
			// and Tax 6 give 106; it follows either value as it changes.
			ds.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal),
				"SubTotalExTax + Tax");

			// Lists the QT documents fully transferred into this SO; the table is renamed so it
			// can be read as ds.Tables["FullTransferred"].
			DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "SO", docKey, new string[] {"QT"});
			fullTransferredTable.TableName = "FullTransferred";
			ds.Tables.Add(fullTransferredTable);

			return ds;
		}

		public override DataSet LoadData(string docNo)
		{
			// The ? placeholder is filled from docNo by ExecuteScalar.
			Object o = myDBSetting.ExecuteScalar("SELECT DocKey FROM SO WHERE DocNo=?", docNo);
			// No SO with that DocNo makes the result null, and the key -1 is loaded instead of an
			// exception being thrown.
			if (o == null)
			{
				return LoadData(-1);
			}
			return LoadData(CYDETOR.Data.Convert.ToInt64(o));
		}

		/// <summary>
		/// All four navigation methods delegate to DocumentHelper with the table name "SO"; Next
		/// and Prev take the current DocNo rather than a key.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "SO");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "SO");
		}

		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "SO", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return DocumentHelper.GetPrevDocumentKey(myDBSetting, "SO", docNo);
		}

		protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
		{
			// Clears the forward link on every QT row that was fully transferred to this SO; it
			// runs on the DBSetting passed in, so it shares whatever transaction that setting
			// carries.
			newDBSetting.ExecuteNonQuery("UPDATE QT SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "SO", docKey);
		}

		/// <summary>
		/// Script hooks run in a fixed order: BeforeSave, which can cancel, then OnSave inside the
		/// transaction, OnGetNewDocumentNo once a number is issued, and AfterSave after everything
		/// else. Only SqlException is caught, so any other exception, including the one thrown when
		/// BeforeSave cancels, skips Commit, passes through the finally block and never reaches the
		/// post-save steps.
		/// </summary>
		internal override void SaveData(SalesOrder salesOrder)
		{
			string docNo = "";
			DataSet dataSetForSaveAfterCommit = null;
			DataRow masterRow;
            bool newDoc = false;

            // The license transaction counter is off for the whole transaction and switched back
            // on in finally; the count is then incremented once, after the transaction block, on
            // myDBSetting.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
		    // Every database call inside the try block goes through dbSetting, the transactional
		    // setting; myDBSetting is used again only after the transaction has ended.
		    DBSetting dbSetting = myDBSetting.StartTransaction();		    
			try
			{
                SalesOrderBeforeSaveEventArgs beforeSaveEventArgs = new SalesOrderBeforeSaveEventArgs(salesOrder, dbSetting);
                salesOrder.ScriptObject.RunMethod("BeforeSave", 
                    new Type[] { beforeSaveEventArgs.GetType() }, 
                    new object[] { beforeSaveEventArgs });
                // A non-empty ErrorMessage from the script cancels the save with that text, and
                // myAbort cancels it with an empty message; both throw before anything is written.
                if (beforeSaveEventArgs.ErrorMessage != null && beforeSaveEventArgs.ErrorMessage.Length > 0) throw new StandardApplicationException(beforeSaveEventArgs.ErrorMessage);
                if (beforeSaveEventArgs.myAbort) throw new StandardApplicationException("");

				// The save steps work on a copy, so the caller's DataSet is left alone until the
				// transaction block is over; the copy is what gets written and what the
				// asynchronous update receives at the end.
				dataSetForSaveAfterCommit = salesOrder.DataSet.Copy();

                // OnSave gets a SalesOrder built over the copy and bound to a command on the
                // transactional setting, so data the script changes is the data that is saved, and
                // its queries share the open transaction.
                SalesOrder newSalesOrder = new SalesOrder(SalesOrderCommand.Create(dbSetting), dataSetForSaveAfterCommit, salesOrder.Action);
                SalesOrderOnSaveEventArgs onSaveAfterCommitEventArgs = new SalesOrderOnSaveEventArgs(newSalesOrder, dbSetting);
                salesOrder.ScriptObject.RunMethod("OnSave", new Type[] { onSaveAfterCommitEventArgs.GetType() }, new object[] { onSaveAfterCommitEventArgs });

				// Master always holds a single row; the literal DocNo "<<New>>" marks a document
				// that has not yet been numbered.
				masterRow = dataSetForSaveAfterCommit.Tables["Master"].Rows[0];
                newDoc = (masterRow["DocNo"].ToString() == "<<New>>");
					
				if (newDoc)
				{
					// The number is issued through the transactional setting, using the sales
					// order's number format and its DocDate, after BeforeSave and OnSave have run,
					// so scripts in those hooks still see "<<New>>".
					Document.Document document = Document.Document.CreateDocument(dbSetting);
					masterRow["DocNo"] = 
						document.IncreaseNextNumber("SO", salesOrder.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                    SalesOrderEventArgs eventArgs = new SalesOrderEventArgs(newSalesOrder);
                    // The script may replace the issued number; docNo is read after the hook, so
                    // its value is the one copied back to the caller's document.
                    salesOrder.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
					docNo = masterRow["DocNo"].ToString();
				}

                // Records this document's Description as the last-saved sales order description in
                // the database registry, on the same transaction.
                DBRegistry registry = DBRegistry.Create(dbSetting);
                BaseRegistryID lastSavedDescriptionID = new RegistryID.LastSavedDescriptionID.SalesOrderDescriptionID();
                lastSavedDescriptionID.NewValue = masterRow["Description"].ToString();
                registry.SetValue(lastSavedDescriptionID);

                // Deleted rows only keep an Original version, so their DtlKey is read with
                // DataRowVersion.Original; reading the current version of a deleted row would
                // throw. An empty filter with the Deleted state returns just those rows, sorted by
                // Seq.
                DataRow[] deleteRows = dataSetForSaveAfterCommit.Tables["Detail"].Select("", "Seq", DataViewRowState.Deleted);
                if (deleteRows.Length > 0)
                {
                    // For each deleted SO line, PODtl rows pointing to it through FromSODtlKey get
                    // that link set to null before the Detail table is saved.
                    string sql = "Select * From PODtl";
                    foreach (DataRow dtlRow in deleteRows)
                    {
                        DataTable dtDetail = new DataTable();
                        SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(sql + " Where FromSODtlKey = ?", dtlRow["DtlKey", DataRowVersion.Original]));
                        da.Fill(dtDetail);
                        if (dtDetail.Rows.Count > 0)
                        {
                            foreach (DataRow linkedRow in dtDetail.Rows)
                            {
                                linkedRow["FromSODtlKey"] = DBNull.Value;
                            }
                            // The command builder derives an UPDATE from "Select * From PODtl",
                            // which needs the table's primary key in the result; Update then
                            // writes only the rows changed above.
                            SqlDataAdapter linkDA = new SqlDataAdapter(dbSetting.CreateCommand(sql));
                            new SqlCommandBuilder(linkDA);
                            linkDA.Update(dtDetail);
                        }
                    }
                }

				// These posting steps all run on the open transaction before the document tables
				// are written; the audit event type is chosen by DocumentHelper from the master
				// row.
				PostToIPHIST(dataSetForSaveAfterCommit, dbSetting);
				UpdateToAllTransfer(dbSetting, salesOrder);
				PostAuditLog(dataSetForSaveAfterCommit, dbSetting, DocumentHelper.DetermineEventType(masterRow));
				// Cached audit entries are flushed under the final DocNo, which for a new document
				// is the number issued above.
				salesOrder.AuditTrail.FlushCacheTable(dbSetting, masterRow["DocNo"].ToString());

				// Written in the order Master, Detail, PackageDetail; Detail and PackageDetail
				// both go to SODTL, so package lines are stored as ordinary SODTL rows.
				dbSetting.SimpleSaveDataSet(dataSetForSaveAfterCommit, "Master", "SELECT * FROM SO");
                dbSetting.SimpleSaveDataSet(dataSetForSaveAfterCommit, "Detail", "SELECT * FROM SODTL");
                dbSetting.SimpleSaveDataSet(dataSetForSaveAfterCommit, "PackageDetail", "SELECT * FROM SODTL");

				// Removes any TempDocument entry stored under this DocKey, on the same
				// transaction.
				TempDocument.Delete(dbSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));

				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				// The SqlException is handed to DataError.HandleSqlException and not rethrown
				// here, so whether the caller sees a failure depends on that handler.
				DataError.HandleSqlException(ex);
			}
			finally
			{
                // Runs on every exit path, so the counter comes back on and the transaction is
                // ended even when a script cancels the save.
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
				dbSetting.EndTransaction();
			}

			// The issued number is copied back to the caller's document with column-changed
			// handling switched off around the assignment.
			if (newDoc)
			{
				salesOrder.DisableColumnChanged();
                salesOrder.DocNo = docNo;
				salesOrder.EnableColumnChanged();
			}

			// Undo is paused so AcceptChanges is not recorded as an undo step; afterwards the
			// caller's rows count as unchanged.
			salesOrder.PauseUndo();
            salesOrder.DataSet.AcceptChanges();
			salesOrder.ResumeUndo(false, false);

            // These base-class steps read the caller's DataSet after its changes have been
            // accepted.
            base.UpdateFullTransferTableStatus(salesOrder.DataSet);
            base.UpdateStockUOMConv(salesOrder);

		    LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
            // The asynchronous update receives the saved copy, not the caller's DataSet, together
            // with the Save action.
            SalesOrderCommand.DataSetUpdate.Update(myDBSetting, dataSetForSaveAfterCommit, CYDETOR.Application.AsyncDataSetUpdateAction.Save);

            SalesOrderEventArgs afterSaveEventArgs = new SalesOrderEventArgs(salesOrder);
            salesOrder.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveEventArgs.GetType() }, new object[] { afterSaveEventArgs });
		}

		/// <summary>
		/// Every blocking check runs before a transaction is opened and throws on failure, so
		/// nothing is written. Inside the transaction BeforeDelete may cancel; then the audit entry
		/// is written while salesOrder still holds its rows, followed by IPHIST removal, the detail
		/// and master deletes and UndoUpdateToAllTransfer.
		/// </summary>
		protected internal override void DeleteData(long docKey)
		{
			// A null from View means no document exists under this key, and it is reported as a
			// concurrency error.
			SalesOrder salesOrder = View(docKey);
			if (salesOrder == null)
			{
				throw new DBConcurrencyException();
			}
            // The document date is checked against the fiscal-year rules before any transfer check
            // runs.
            FiscalYear.CheckTransactionDate(salesOrder.DocDate, "SalesOrder", myDBSetting);

			// Any downstream use of this SO blocks deletion: a full transfer, a partial transfer
			// to PO or AO, or a transfer to a purchase request, delivery request or assembly order
			// request; each case throws with the localized name of the target document type.
			if (DocumentTransferHelper.IsSOTransfered(myDBSetting, docKey))
			{
				throw new TransferedDocNotAllowDeleteException();
			}

            if (DocumentTransferHelper.IsSOPartialTransferedToPO(myDBSetting, docKey))
			{
                throw new SOTransferedToDocumentNotAllowToDeleteException(Localizer.GetString(SalesOrderStringId.Code_PurchaseOrder));
			}

            if (DocumentTransferHelper.IsSOPartialTransferedToAO(myDBSetting, docKey))
            {
                throw new SOTransferedToDocumentNotAllowToDeleteException(Localizer.GetString(SalesOrderStringId.Code_StockAssemblyOrder));
            }

            if (DocumentTransferHelper.IsSOTransferedToPurchaseRequest(myDBSetting, docKey))
            {
                throw new SOTransferedToDocumentNotAllowToDeleteException(Localizer.GetString(SalesOrderStringId.Code_PurchaseRequest));
            }
            if (DocumentTransferHelper.IsSOTransferedToDeliveryRequest(myDBSetting, docKey)) 
            {
                throw new SOTransferedToDocumentNotAllowToDeleteException(Localizer.GetString(SalesOrderStringId.Code_DeliveryRequest));
            }
            
            if (DocumentTransferHelper.IsSOTransferedToAssemblyOrderRequest(myDBSetting, docKey))
            {
                throw new SOTransferedToDocumentNotAllowToDeleteException(Localizer.GetString(SalesOrderStringId.Code_StockAssemblyOrderRequest));
            }

			// Value-based transfer is checked on its own: with CanTransferByValue set, any
			// TransferedAmt above 0 blocks deletion.
			if (salesOrder.CanTransferByValue && (decimal)salesOrder.TransferedAmt > 0)
			{
				throw new TransferedDocNotAllowDeleteException();
			}

			DBSetting dbSetting = myDBSetting.StartTransaction();			
			try
			{
                SalesOrderBeforeDeleteEventArgs beforeDeleteEventArgs = new SalesOrderBeforeDeleteEventArgs(salesOrder, dbSetting);
                salesOrder.ScriptObject.RunMethod("BeforeDelete",
                    new Type[] { beforeDeleteEventArgs.GetType() },
                    new object[] { beforeDeleteEventArgs });
                // Same cancel rule as BeforeSave: an error message or myAbort throws, and the
                // transaction is ended without Commit.
                if (beforeDeleteEventArgs.ErrorMessage != null && beforeDeleteEventArgs.ErrorMessage.Length > 0) throw new StandardApplicationException(beforeDeleteEventArgs.ErrorMessage);
                if (beforeDeleteEventArgs.myAbort) throw new StandardApplicationException("");

				// The audit entry is taken from the loaded DataSet before any row is deleted.
				PostAuditLog(salesOrder.DataSet, dbSetting, AuditTrail.EventType.Delete);

				DeleteFromIPHIST(docKey, dbSetting);
				// Detail lines are deleted before the master row, and UndoUpdateToAllTransfer then
				// runs on the same transaction.
				dbSetting.ExecuteNonQuery("DELETE FROM SODTL WHERE DocKey=?", docKey);
				dbSetting.ExecuteNonQuery("DELETE FROM SO WHERE DocKey=?", docKey);
				UndoUpdateToAllTransfer(dbSetting, salesOrder);

                // OnDelete runs inside the transaction, before Commit, and sees the SO and SODTL
                // rows already gone.
                SalesOrderOnDeleteEventArgs onDeleteEventArgs = new SalesOrderOnDeleteEventArgs(salesOrder, dbSetting);
                salesOrder.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new object[] { onDeleteEventArgs });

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

            // After the transaction block, the asynchronous update receives the deleted document's
            // DataSet with the Delete action, and AfterDelete runs last.
            SalesOrderCommand.DataSetUpdate.Update(myDBSetting, salesOrder.DataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);

            SalesOrderEventArgs afterDeleteEventArgs = new SalesOrderEventArgs(salesOrder);
            salesOrder.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeleteEventArgs.GetType() }, new object[] { afterDeleteEventArgs });
		}

        /// <summary>
        /// Does nothing unless the table has a TransferTo column. It builds TransferToDetail text
        /// for rows with a header-level target, then merges line-level links to DO, IV, XS and CS
        /// documents through InvoicingCommonCommand.UpdateTransferTo.
        /// </summary>
        private void GeneratePartialTransferTo(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferTo"))
            {
                // Character 10 is a line feed, used to separate the target key from the existing
                // TransferTo text.
                char LINE_FEED = System.Convert.ToChar(10);
                if (!cmdTable.Columns.Contains("TransferToDetail"))
                {
                    cmdTable.Columns.Add("TransferToDetail", Type.GetType("System.String"));
                }

                foreach (DataRow row in cmdTable.Rows)
                {
                    if (row["ToDocType"].ToString().Length == 2)
                    {
                        row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() + LINE_FEED.ToString() + row["TransferTo"].ToString();
                    }
                }
                // Each of the four queries lists, for every SO in the database and not only the
                // loaded rows, the distinct target documents of one type holding lines copied from
                // its SODTL lines. Rows with a FullTransferOption and package child lines
                // (ParentDtlKey set) are excluded, and results are ordered by SO.DocKey before
                // merging under the type code.
                DataTable dtTransferredDO = myDBSetting.GetDataTable(
                                                                        "select distinct SO.DocKey, DO.DocNo AS ToDocNo, DO.DocKey AS ToDocKey " +
                                                                        "FROM SO, SODTL, DODTL, DO where SO.DocKey=SODTL.DocKey AND SODTL.DtlKey=DODTL.FromDocDtlKey " +
                                                                        "AND DODTL.FullTransferOption IS NULL and DODTL.ParentDtlKey IS NULL and DODTL.FromDocType='SO' AND DODTL.DocKey=DO.DocKey" +
                                                                        " ORDER BY SO.DocKey", false);

                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dtTransferredDO, "DO"); 

                DataTable dtTransferredIV = myDBSetting.GetDataTable(
                                                                        "select distinct SO.DocKey, IV.DocNo AS ToDocNo, IV.DocKey AS ToDocKey " +
                                                                        "FROM SO, SODTL, IVDTL, IV where SO.DocKey=SODTL.DocKey AND SODTL.DtlKey=IVDTL.FromDocDtlKey " +
                                                                        "AND IVDTL.FullTransferOption IS NULL and IVDTL.ParentDtlKey IS NULL and IVDTL.FromDocType='SO' AND IVDTL.DocKey=IV.DocKey" +
                                                                        " ORDER BY SO.DocKey", false);

                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dtTransferredIV, "IV");
                
                DataTable dtTransferredXS = myDBSetting.GetDataTable(
                                                                        "select distinct SO.DocKey, XS.DocNo AS ToDocNo, XS.DocKey AS ToDocKey " +
                                                                        "FROM SO, SODTL, XSDTL, XS where SO.DocKey=SODTL.DocKey AND SODTL.DtlKey=XSDTL.FromDocDtlKey " +
                                                                        "AND XSDTL.FullTransferOption IS NULL and XSDTL.ParentDtlKey IS NULL and XSDTL.FromDocType='SO' AND XSDTL.DocKey=XS.DocKey" +
                                                                        " ORDER BY SO.DocKey", false);

                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dtTransferredXS, "XS");

                DataTable dtTransferredCS = myDBSetting.GetDataTable(
                                                                        "select distinct SO.DocKey, CS.DocNo AS ToDocNo, CS.DocKey AS ToDocKey " +
                                                                        "FROM SO, SODTL, CSDTL, CS where SO.DocKey=SODTL.DocKey AND SODTL.DtlKey=CSDTL.FromDocDtlKey " +
                                                                        "AND CSDTL.FullTransferOption IS NULL and CSDTL.ParentDtlKey IS NULL and CSDTL.FromDocType='SO' AND CSDTL.DocKey=CS.DocKey" +
                                                                        " ORDER BY SO.DocKey", false);

                InvoicingCommonCommand.UpdateTransferTo(cmdTable, dtTransferredCS, "CS");

                // Accepting the table's changes keeps these display-only edits from counting as
                // pending changes.
                cmdTable.AcceptChanges();
                
            }
        }

        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                {
                    cmdTable.Columns.Add("TransferFromDetail", Type.GetType("System.String"));
                }

                DataTable dtTransferred = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey " +
                                                                    "FROM QT A WHERE A.ToDocType='SO' " +
                                                                    " ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtTransferred, "QT");

                dtTransferred = myDBSetting.GetDataTable(
                                                                    "select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey " +
                                                                    "FROM QT A, QTDTL B, SODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey " +
                                                                    "AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='QT'" +
                                                                    " ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, dtTransferred, "QT");
                cmdTable.AcceptChanges();

            }
        }

		public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
		{
			DataTable table = new DataTable();
			// The base class turns the comma-separated columnName into a SELECT over SO.
			string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);
			// "where (1=0)" makes the query return columns but no rows, so every later filter has
			// to join with AND because a WHERE is already present.
			if (isLoadSchema)
			{
				sql += " where (1=0) ";
			}

			SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				sqlConnection.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = sqlConnection;
                // The agent filter is built against cmd, the command that finally runs; an empty
                // result means no agent restriction.
                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "SO.SalesAgent");
                if (agentSQL != string.Empty)
                {
                    if (isLoadSchema)
                        sql = sql + " And " + agentSQL;
                    else
                        sql = sql + " where " + agentSQL;
                }

                string filterDataByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                if (filterDataByUser.Length > 0)
                {
                    // WHERE is placed before the first filter only and AND before any later one,
                    // judged by which earlier pieces were added.
                    if (isLoadSchema || agentSQL.Length > 0)
                    {
                        sql += " AND " + filterDataByUser;
                    }
                    else
                    {
                        sql += " WHERE " + filterDataByUser;
                    }
                }

				if (CmdFormStartupSetting != null &&
					CmdFormStartupSetting.showInDays)
				{
					if (isLoadSchema || agentSQL.Length > 0 || filterDataByUser.Length > 0)
						sql += " AND ";
					else
						sql += " WHERE ";
					// Style 111 in CONVERT gives a date text with no time part, so the bound is
					// midnight; days 0 keeps today onward, and days 7 formats as "GETDATE() -7",
					// meaning from seven days ago.
					if (CmdFormStartupSetting.days == 0)
						sql += "SO.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
					else
						sql += string.Format("SO.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -CmdFormStartupSetting.days);
				}

                cmd.CommandText = sql;
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				dataAdapter.Fill(table);
			}
			catch (SqlException ex)
			{
				// The handler runs and the exception is rethrown, so the caller still sees the
				// failure.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				sqlConnection.Close();
			}
			// DocKey is set as the primary key before the transfer text columns are built on the
			// table.
			table.PrimaryKey = new DataColumn[] {table.Columns["DocKey"]};

			GeneratePartialTransferTo(table);
			GenerateTransferFrom(table);

			return table;
		}

		public override void BasicSearch(SalesOrderCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);
			SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = sqlConnection;

				// MatchAll is forced off here, and any UDF and detail UDF clauses are joined to
				// the criteria clause with OR.
				criteria.MatchAll = false;
				string clause = criteria.BuildSQL(cmd);

				string clausep = clause;
				if (clausep.Length > 0)
				{
					// The clause's final character is dropped so UDF clauses can be ORed in ahead
					// of it; ")" is appended again below whenever the criteria clause was
					// non-empty, and nothing is added when only UDF clauses exist.
					clausep = clausep.Remove(clausep.Length - 1, 1);
				}

				if (criteria.UDF.Length > 0)
				{
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					string udfClause = udfUtil.GenerateUDFSearchString(cmd, "SO", "SO", criteria.UDF);
					if (udfClause.Trim().Length > 0)
					{
						if (clausep.Length == 0)
						{
							clausep = udfClause;
						}
						else
						{
							clausep = clausep + " OR " + udfClause;
						}
					}
				}

				if (criteria.DetailUDF.Length > 0)
				{
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					// The detail UDF clause tests SODTL, which the outer subquery joins, so a
					// match on any line selects its SO.
					string udfClause = udfUtil.GenerateUDFSearchString(cmd, "SODTL", "SODTL", criteria.DetailUDF);
					if (udfClause.Trim().Length > 0)
					{
						if (clausep.Length == 0)
						{
							clausep = udfClause;
						}
						else
						{
							clausep = clausep + " OR " + udfClause;
						}
					}
				}
				//if there is any, close the bracket
				if (clause.Length != 0)
				{
					clausep += ")";
				}

				if (criteria.ShowOnlyOutstanding)
				{
					if (clausep.Length != 0)
					{
						clausep += " AND ";
					}
                    clausep += " SO.Transferable = 'T' AND SO.ToDocType is null AND SO.DocKey in (Select DISTINCT DocKey From SODTL WHERE TransferedQty < SmallestQty And SODTL.DocKey = SO.DocKey)";
				}

                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "SO.SalesAgent");
                if (agentSQL.Length > 0)
                {
                    if (clausep.Length == 0)
                    {
                        clausep = agentSQL;
                    }
                    else
                    {
                        // Both sides are bracketed so ORs inside the search clause cannot bind
                        // across the agent restriction; e.g. "a OR b" with agent "x" becomes "(a
                        // OR b) AND (x)".
                        clausep = string.Format("({0}) AND ({1})", clausep, agentSQL);
                    }
                }

                if (clausep.Length != 0)
				{
					// Filtering runs in a subquery joining SO to SODTL so detail columns can be
					// tested; the outer IN returns each matching SO once even when several of its
					// lines match.
					sql += string.Format(" WHERE SO.DocKey IN (Select SO.DocKey From SO, SODTL Where SO.DocKey = SODTL.DocKey And {0} )", clausep);
				}

                string filterDataByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                if (filterDataByUser.Length > 0)
                {
                    // The user filter applies to the outer SO query, after the subquery.
                    if (clausep.Length > 0)
                    {
                        sql += " AND " + filterDataByUser;
                    }
                    else
                    {
                        sql += " WHERE " + filterDataByUser;
                    }
                }

				cmd.CommandText = sql;

				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				long[] selectedSOKeys = null;
				// Without KeepSearchResult the table is emptied; with it, the DocKeys of rows
				// ticked in checkEditColumnName are saved so the ticks can be put back after the
				// refill.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] selectedSORows = resultDataTable.Select(checkEditColumnName + " = true");
					selectedSOKeys = new long[selectedSORows.Length];
					for (int n = 0; n < selectedSORows.Length; n++)
						selectedSOKeys[n] = CYDETOR.Data.Convert.ToInt64(selectedSORows[n]["DocKey"]);
				}
				sqlConnection.Open();
				dataAdapter.Fill(resultDataTable);
				// Once the key exists, later fills with KeepSearchResult update rows with a
				// matching DocKey instead of adding duplicates.
				if (resultDataTable.PrimaryKey.Length == 0)
				{	//Primary key should only need to be set once even when KeepSearchResult is true
					resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};
				}
				// Puts the saved ticks back; keys with no row in the table are skipped.
				if (selectedSOKeys != null)
				{
					foreach (long SOKey in selectedSOKeys)
					{
						DataRow row = resultDataTable.Rows.Find(SOKey);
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
				sqlConnection.Close();
			}

			// Transfer text is rebuilt over the whole table, including rows kept from earlier
			// searches.
			GeneratePartialTransferTo(resultDataTable);
			GenerateTransferFrom(resultDataTable);
		}

		/// <summary>
		/// Works like BasicSearch, but the criteria clause sits inside a subquery that left-joins
		/// Debtor, Area and SODTL, so criteria may test debtor, area or detail columns, and with no
		/// clause every SO qualifies, with or without lines.
		/// </summary>
		public override void AdvanceSearch(SalesOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string sql = BuildSalesSQLFromCommaSeparatedString(columnName, false);

			SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = sqlConnection;


				string clause = criteria.BuildSQL(cmd);

                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "SO.SalesAgent");
                if (clause != string.Empty)
                {
                    sql +=
                        string.Format(
                            " WHERE SO.DocKey in ( Select A.docKey From SO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SODTL B ON (A.DocKey = B.DocKey) WHERE {1} )",
                            columnName, clause);
                }
                else
                {
                    sql +=
                        string.Format(
                            " WHERE SO.DocKey in ( Select A.docKey From SO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SODTL B ON (A.DocKey = B.DocKey) )",
                            columnName);
                }

                // A WHERE is always present by now, so the agent and user filters are joined with
                // AND.
                if(agentSQL != string.Empty)
                {
                    sql += " AND " + agentSQL;
                }

                string filterDataByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                if (filterDataByUser.Length > 0)
                {
                    sql += " AND " + filterDataByUser;
                }

                cmd.CommandText = sql;

				SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
				long[] selectedSOKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] selectedSORows = resultDataTable.Select(checkEditColumnName + " = true");
					selectedSOKeys = new long[selectedSORows.Length];
					for (int n = 0; n < selectedSORows.Length; n++)
						selectedSOKeys[n] = CYDETOR.Data.Convert.ToInt64(selectedSORows[n]["DocKey"]);
				}
				sqlConnection.Open();
				dataAdapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
				{	//Primary key should only need to be set once even when KeepSearchResult is true
					resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};
				}
				if (selectedSOKeys != null)
				{
					foreach (long SOKey in selectedSOKeys)
					{
						DataRow row = resultDataTable.Rows.Find(SOKey);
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
				sqlConnection.Close();
			}

			GeneratePartialTransferTo(resultDataTable);
			GenerateTransferFrom(resultDataTable);
		}

		#region Load QTDTL records
		/// <summary>
		/// Reads one QTDTL line by DtlKey with UPDLOCK and ROWLOCK hints, or with isLoadSchema only
		/// the QTDTL columns through FillSchema, with no rows. On SqlException the handler runs and
		/// null is returned, so callers must allow for null.
		/// </summary>
		internal override DataTable LoadQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
		{
			string sql;
			if (!isLoadSchema)
				sql = " Select * From QTDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
			else
				sql = " Select * From QTDTL ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(sql, conn);

			// The key is bound as BigInt; FromDocDtlKey is an object and is passed through
			// unchanged.
			if (!isLoadSchema)
				cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;

			try
			{
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable dt = new DataTable();
				if (!isLoadSchema)
					da.Fill(dt);
				else
					da.FillSchema(dt, SchemaType.Mapped);

				return dt;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Returns the purchase order numbers that hold transferred lines of the given sales orders.
		/// </summary>
		/// <param name="docKeyList"></param>
		public override DataTable QueryTransferedSODTL_That_XferToPO(string docKeyList)
		{
			// docKeyList is sent as one string parameter and expanded on the server by List; only
			// SODTL lines with TransferedPOQty above 0 and a PODTL row pointing back through
			// FromSODTLKey count, and DISTINCT returns each PO number once.
			string query =
					" Select Distinct C.DocNo" +
					" From SO A, SODTL B, PO C, PODTL D " +
					" Where A.DocKey = B.DocKey AND D.FromSODTLKey = B.DtlKey AND " +
					"  D.DocKey = C.DocKey AND " +
					"  B.TransferedPOQty is Not null AND B.TransferedPOQty > 0 AND " +
					"  A.DocKey IN (SELECT * FROM List(@DocKeyList)) ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			
			DataTable table = new DataTable();
			try
			{
				conn.Open();
				SqlCommand command = new SqlCommand() { CommandText = query, Connection = conn };
				// A null list is sent as DBNull, since a parameter whose value is null would not
				// be supplied to the query at all.
				command.Parameters.AddWithValue("@DocKeyList", (object)docKeyList ?? DBNull.Value);
				SqlDataAdapter cmd = new SqlDataAdapter(command);
				cmd.Fill(table);
				return table;
			}
			catch (SqlException ex)
			{
				// As in LoadQuotationItemQty, a SqlException ends in the handler and a null
				// result.
				DataError.HandleSqlException(ex);
				return null;
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// Both GetDocumentInfoTable and SaveDocumentInfoTable use this list, so the table read and
		/// the table written have the same columns; every SO UDF field is added after the fixed
		/// ones.
		/// </summary>
		private string GetDocumentInfoColumns()
		{
			string columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, RoundAdj, "
				+ "FinalTotal, Description, ShipVia, ShipInfo, Ref, RefDocNo, "
				+ "Remark1, Remark2, Remark3, Remark4, "
				+ "Phone1, Fax1, Attention, "
				+ "InvAddr1, InvAddr2, InvAddr3, InvAddr4, "
				+ "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, "
                + "SalesExemptionNo, SalesExemptionExpiryDate";

			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			CYDETOR.TelroNex.UDF.UDFColumn[] udfCollection = udfUtil.GetUDF("SO");
			foreach (CYDETOR.TelroNex.UDF.UDFColumn udf in udfCollection)
			{
				columns += ", " + udf.FieldName;
			}
			return columns;
		}

		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string columns = GetDocumentInfoColumns();
			string sql;
            // A null key array selects every SO row.
            if (docKeys == null)
            {
                sql = string.Format("SELECT {0} FROM SO", columns);
                return myDBSetting.GetDataTable(sql, true);
            }

			// The keys are joined into one comma-separated string and expanded by List on the
			// server.
			string docKeysString = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
			sql = string.Format("SELECT {0} FROM SO WHERE DocKey IN (SELECT * FROM List(?))", columns);
			return myDBSetting.GetDataTable(sql, true, docKeysString);
		}

		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string columns = GetDocumentInfoColumns();
				// The same SELECT shape drives the save, so the generated commands cover exactly
				// the info columns.
				string sql = string.Format("SELECT {0} FROM SO", columns);
				myDBSetting.SimpleSaveDataTable(table, sql);
			}
			catch (DBConcurrencyException ex)
			{
				// A concurrency conflict is replaced by a localized save-aborted error; the
				// original exception is not attached.
				throw new StandardApplicationException(Localizer.GetString(SalesOrderStringId.ErrorMessage_SaveAborted));
			}
		}

		#region Outstanding Document Listing

		#region GetWhereSQL
		/// <summary>
		/// ANDs the eight report filters (MatchAll true) and then adds the cancelled-state
		/// condition; any option other than Cancelled or UnCancelled adds none. The result is an
		/// empty string when nothing applies, which callers replace with "(1=1)".
		/// </summary>
		protected string GetWhereSQL(SalesOrderReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string sql = "";
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(reportingCriteria.DateFilter);
			criteria.AddFilter(reportingCriteria.AgentFilter);
			criteria.AddFilter(reportingCriteria.CurrencyFilter);
			criteria.AddFilter(reportingCriteria.DebtorFilter);
			criteria.AddFilter(reportingCriteria.DocumentFilter);
			criteria.AddFilter(reportingCriteria.AreaFilter);
			criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
			criteria.AddFilter(reportingCriteria.SalesLocationFilter);

			criteria.MatchAll = true;
			string clause = criteria.BuildSQL(cmd);
			if (clause.Length > 0) sql = clause;

			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				if (sql.Length > 0) sql += " And SO.Cancelled = 'T' ";
				else sql = " SO.Cancelled = 'T' ";
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
			{
				if (sql.Length > 0) sql += " And SO.Cancelled = 'F' ";
				else sql = " SO.Cancelled = 'F' ";
			}
			return sql;
		}
		#endregion

		public override void OutStandingDocumentListingAdvanceSearch(SalesOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, 
			string checkEditColumnName)
		{
			SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            string unTransferredSQL = 
				@" SELECT  A.*" +
				@"  FROM  SO A " +
				@" WHERE  (A.DocKey NOT IN " +
				@"  (SELECT DISTINCT B.DocKey " +
				@"  FROM SODTL A, SO B " +
				@" WHERE A.DocKey = B.DocKey AND " +
				@"  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND " +
				@"  (B.Cancelled = 'F')) " +
				@" UNION ALL " +
				@" SELECT DISTINCT DocKey " +
				@"  FROM SO " +
				@" WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL) " +
				@"        OR (TransferedAmt > 0 ) OR (CanTransferByValue = 'T'))) AND A.DocKey IN " +
				@" (SELECT A.DocKey FROM SO A INNER JOIN SODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) WHERE {0})";

			string transferToDO =
				@" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from SO A, DO C
                  Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and A.DocKey IN (Select A.DocKey from SO A Inner Join SODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) Where {0}) ";

			string transferToIV =
				@" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from SO A, IV C
                  Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and A.DocKey IN (Select A.DocKey from SO A Inner Join SODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) Where {0}) ";

			string transferToCS =
				@" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from SO A, CS C
                  Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and A.DocKey IN (Select A.DocKey from SO A Inner Join SODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) Where {0}) ";

			string transferToXS =
				@" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from SO A, XS C
                  Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and A.DocKey IN (Select A.DocKey from SO A Inner Join SODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) Where {0}) ";

			try
			{
				SqlDataAdapter daUnTransferred = null;

				SqlDataAdapter daTransferToDO = null;
				SqlDataAdapter daTransferToIV = null;
				SqlDataAdapter daTransferToCS = null;
				SqlDataAdapter daTransferToXS = null;

				if (outStandingPrintingOption == OutStandingPrintingOption.UnTransferredOnly || outStandingPrintingOption == OutStandingPrintingOption.Both)
				{
					SqlCommand cmdUnTransferred = new SqlCommand();
					cmdUnTransferred.Connection = sqlConnection;
					// Each command gets its own BuildSQL call and agent filter because both are
					// built against the command passed in; a clause built for one SqlCommand is
					// never reused on another.
					string whereClause = criteria.BuildSQL(cmdUnTransferred);
					// "(1=1)" keeps the template's WHERE valid when the criteria produce nothing.
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					unTransferredSQL = string.Format(unTransferredSQL, whereClause);
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdUnTransferred, "A.SalesAgent");
                    if (agentSQL != "")
                        unTransferredSQL = unTransferredSQL + " and " + agentSQL;

					cmdUnTransferred.CommandText = unTransferredSQL;
					daUnTransferred = new SqlDataAdapter(cmdUnTransferred);
				}

				if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.TransferredOnly)
				{
					SqlCommand cmdTransferToDO = new SqlCommand();
					SqlCommand cmdTransferToIV = new SqlCommand();
					SqlCommand cmdTransferToCS = new SqlCommand();
					SqlCommand cmdTransferToXS = new SqlCommand();

					cmdTransferToDO.Connection = sqlConnection;
					cmdTransferToIV.Connection = sqlConnection;
					cmdTransferToCS.Connection = sqlConnection;
					cmdTransferToXS.Connection = sqlConnection;

					string whereClause = criteria.BuildSQL(cmdTransferToDO);
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					transferToDO = string.Format(transferToDO, whereClause);

					whereClause = criteria.BuildSQL(cmdTransferToIV);
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					transferToIV = string.Format(transferToIV, whereClause);

					whereClause = criteria.BuildSQL(cmdTransferToCS);
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					transferToCS = string.Format(transferToCS, whereClause);

					whereClause = criteria.BuildSQL(cmdTransferToXS);
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					transferToXS = string.Format(transferToXS, whereClause);
					
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToDO, "A.SalesAgent");
                    if (agentSQL != "")
                        transferToDO = transferToDO + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToIV, "A.SalesAgent");
                    if (agentSQL != "")
                        transferToIV = transferToIV + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToCS, "A.SalesAgent");
                    if (agentSQL != "")
                        transferToCS = transferToCS + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToXS, "A.SalesAgent");
                    if (agentSQL != "")
                        transferToXS = transferToXS + " and " + agentSQL;

					cmdTransferToDO.CommandText = transferToDO;
					daTransferToDO = new SqlDataAdapter(cmdTransferToDO);

					cmdTransferToIV.CommandText = transferToIV;
					daTransferToIV = new SqlDataAdapter(cmdTransferToIV);

					cmdTransferToCS.CommandText = transferToCS;
					daTransferToCS = new SqlDataAdapter(cmdTransferToCS);

					cmdTransferToXS.CommandText = transferToXS;
					daTransferToXS = new SqlDataAdapter(cmdTransferToXS);
					
				}

				// KeepSearchResult is handled as in the searches: clear, or save the ticked
				// DocKeys for restoring.
				long[] selectedDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					table.Clear();
				}
				else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
				{
					DataRow[] selectedRows = table.Select(checkEditColumnName + " = true");
					selectedDocKeys = new long[selectedRows.Length];
					for (int n = 0; n < selectedRows.Length; n++)
						selectedDocKeys[n] = CYDETOR.Data.Convert.ToInt64(selectedRows[n]["DocKey"]);
				}
				
				if (outStandingPrintingOption == OutStandingPrintingOption.UnTransferredOnly || outStandingPrintingOption == OutStandingPrintingOption.Both)
				{
					daUnTransferred.Fill(table);
				}
				if (outStandingPrintingOption == OutStandingPrintingOption.Both || outStandingPrintingOption == OutStandingPrintingOption.TransferredOnly)
				{
					daTransferToDO.Fill(table);
					daTransferToIV.Fill(table);
					daTransferToCS.Fill(table);
					daTransferToXS.Fill(table);
				}

				if (table.PrimaryKey.Length == 0)
				{	//Primary key should only need to be set once even when KeepSearchResult is true
					table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
				}
				if (selectedDocKeys != null)
				{
					foreach (long docKey in selectedDocKeys)
					{
						DataRow row = table.Rows.Find(docKey);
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
				sqlConnection.Close();
			}
		}

		/// <summary>
		/// Same structure as the advance listing, but conditions come from GetWhereSQL, Debtor and
		/// Area are joined in each query itself rather than in a subquery, and the untransferred
		/// exclusions leave out the CanTransferByValue test.
		/// </summary>
		public override void OutStandingDocumentListingBasicSearch(SalesOrderReportingCriteria criteria, DataTable table, string checkEditColumnName)
		{
			SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);

            string unTransferredSQL =
                @" SELECT  *" +
                @"  FROM  SO Left Outer Join Debtor B On SO.DebtorCode = B.AccNo" +
                @" WHERE  (DocKey NOT IN " +
                @"  (SELECT DISTINCT B.DocKey " +
                @"  FROM SODTL A, SO B " +
                @" WHERE A.DocKey = B.DocKey AND " +
                @"  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND " +
                @"  (B.Cancelled = 'F')) " +
                @" UNION ALL " +
                @" SELECT DISTINCT DocKey " +
                @"  FROM SO " +
                @" WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL) " +
                @"        OR (TransferedAmt > 0 ))) AND {0}";

			string transferToDO = 
				@" Select SO.*, DO.DocDate as ToDocDate, DO.DocNo as ToDocNo from SO LEFT OUTER JOIN Debtor B ON (SO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), DO
                  Where SO.Transferable = 'T' and SO.ToDocKey is not null and SO.ToDocKey = DO.DocKey and {0} ";

			string transferToIV =
				@" Select SO.*, IV.DocDate as ToDocDate, IV.DocNo as ToDocNo from SO LEFT OUTER JOIN Debtor B ON (SO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), IV
                  Where SO.Transferable = 'T' and SO.ToDocKey is not null and SO.ToDocKey = IV.DocKey and {0} ";

			string transferToCS =
				@" Select SO.*, CS.DocDate as ToDocDate, CS.DocNo as ToDocNo from SO LEFT OUTER JOIN Debtor B ON (SO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), CS
                  Where SO.Transferable = 'T' and SO.ToDocKey is not null and SO.ToDocKey = CS.DocKey and {0} ";

			string transferToXS =
				@" Select SO.*, XS.DocDate as ToDocDate, XS.DocNo as ToDocNo from SO LEFT OUTER JOIN Debtor B ON (SO.DebtorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), XS
                  Where SO.Transferable = 'T' and SO.ToDocKey is not null and SO.ToDocKey = XS.DocKey and {0} ";

			try
			{
				SqlDataAdapter daUnTransferred = null;
				
				SqlDataAdapter daTransferToDO = null;
				SqlDataAdapter daTransferToIV = null;
				SqlDataAdapter daTransferToCS = null;
				SqlDataAdapter daTransferToXS = null;

				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.UnTransferredOnly || criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both)
				{
					SqlCommand cmdUnTransferred = new SqlCommand();
					cmdUnTransferred.Connection = sqlConnection;
					string whereClause = GetWhereSQL(criteria, cmdUnTransferred);
					if (whereClause == string.Empty)
						whereClause = "(1=1)";
					unTransferredSQL = string.Format(unTransferredSQL, whereClause);
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdUnTransferred, "SO.SalesAgent");
                    if (agentSQL != "")
                        unTransferredSQL = unTransferredSQL + " and " + agentSQL;

					cmdUnTransferred.CommandText = unTransferredSQL;
					daUnTransferred = new SqlDataAdapter(cmdUnTransferred);
				}

				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferredOnly)
				{
					SqlCommand cmdTransferToDO = new SqlCommand();
					SqlCommand cmdTransferToIV = new SqlCommand();
					SqlCommand cmdTransferToCS = new SqlCommand();
					SqlCommand cmdTransferToXS = new SqlCommand();

					cmdTransferToDO.Connection = sqlConnection;
					cmdTransferToIV.Connection = sqlConnection;
					cmdTransferToCS.Connection = sqlConnection;
					cmdTransferToXS.Connection = sqlConnection;

					string whereClause = GetWhereSQL(criteria, cmdTransferToDO);
					if (whereClause == string.Empty) whereClause = "(1=1)";
					transferToDO = string.Format(transferToDO, whereClause);

					whereClause = GetWhereSQL(criteria, cmdTransferToIV);
					if (whereClause == string.Empty) whereClause = "(1=1)";
					transferToIV = string.Format(transferToIV, whereClause);

					whereClause = GetWhereSQL(criteria, cmdTransferToCS);
					if (whereClause == string.Empty) whereClause = "(1=1)";
					transferToCS = string.Format(transferToCS, whereClause);

					whereClause = GetWhereSQL(criteria, cmdTransferToXS);
					if (whereClause == string.Empty) whereClause = "(1=1)";
					transferToXS = string.Format(transferToXS, whereClause);
					
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToDO, "SO.SalesAgent");
                    if (agentSQL != "")
                        transferToDO = transferToDO + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToIV, "SO.SalesAgent");
                    if (agentSQL != "")
                        transferToIV = transferToIV + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToCS, "SO.SalesAgent");
                    if (agentSQL != "")
                        transferToCS = transferToCS + " and " + agentSQL;

                    agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdTransferToXS, "SO.SalesAgent");
                    if (agentSQL != "")
                        transferToXS = transferToXS + " and " + agentSQL;
					
					cmdTransferToDO.CommandText = transferToDO;
					daTransferToDO = new SqlDataAdapter(cmdTransferToDO);

					cmdTransferToIV.CommandText = transferToIV;
					daTransferToIV = new SqlDataAdapter(cmdTransferToIV);

					cmdTransferToCS.CommandText = transferToCS;
					daTransferToCS = new SqlDataAdapter(cmdTransferToCS);

					cmdTransferToXS.CommandText = transferToXS;
					daTransferToXS = new SqlDataAdapter(cmdTransferToXS);
				}

				long[] selectedDocKeys = null;
				// KeepSearchResult is read through the SearchCriteria base type of the reporting
				// criteria.
				if (!((SearchCriteria)criteria).KeepSearchResult)
				{
					table.Clear();
				}
				else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
				{
					DataRow[] selectedRows = table.Select(checkEditColumnName + " = true");
					selectedDocKeys = new long[selectedRows.Length];
					for (int n = 0; n < selectedRows.Length; n++)
						selectedDocKeys[n] = CYDETOR.Data.Convert.ToInt64(selectedRows[n]["DocKey"]);
				}
				
				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.UnTransferredOnly || criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both)
				{
					daUnTransferred.Fill(table);
				}
				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.Both || criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferredOnly)
				{
					daTransferToDO.Fill(table);
					daTransferToIV.Fill(table);
					daTransferToCS.Fill(table);
					daTransferToXS.Fill(table);
				}

				if (table.PrimaryKey.Length == 0)
				{	//Primary key should only need to be set once even when KeepSearchResult is true
					table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
				}
				if (selectedDocKeys != null)
				{
					foreach (long docKey in selectedDocKeys)
					{
						DataRow row = table.Rows.Find(docKey);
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
				sqlConnection.Close();
			}
		}
		#endregion
	}
}
