/*
 * Provides the SQL Server data access for purchase orders. It loads one order as a dataset with
 * Master, Detail, PackageDetail and FullTransferred tables. It saves and deletes an order inside a
 * transaction, running script hooks at fixed points and keeping linked documents in step:
 * transferred quantities on sales order and assembly order lines, request links and purchase
 * request processing records. The search and listing methods share one pattern: build a SELECT
 * from the chosen columns, join each filter with WHERE or AND depending on what is already there,
 * fill a table the caller owns, tick rows again by DocKey, then add transfer-to and transfer-from
 * text. The back-order and item-quantity methods read source lines that can still be copied into
 * an order.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>
	/// Command for a SQL Server connection. Reads go through myDBSetting, while SaveData and
	/// DeleteData write through the transaction DBSetting returned by StartTransaction, so their
	/// writes commit or roll back together.
	/// </summary>
	public class PurchaseOrderCommandSQL : PurchaseOrderCommand
	{
		internal PurchaseOrderCommandSQL(DBSetting dbSetting) : base(dbSetting)
		{
		}

		/// <summary>
		/// Builds the editing dataset for one order: master and detail first, then package lines,
		/// UDF defaults, a computed total column and the full-transfer table. Callers that bind to
		/// these tables rely on these exact table and column names.
		/// </summary>
		public override DataSet LoadData(long docKey)
		{
			DataSet dataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);
			// Package lines are read with their own command but keyed by the same @DocKey. The
			// true argument is passed through to LoadDataSet unchanged.
			myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true, 
				new SqlParameter("@DocKey", docKey));
			// Links each package line to its parent detail line through ParentDtlKey. The final
			// false creates the relation without constraints, so a package line whose parent is
			// missing does not make loading fail.
			dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"],
				dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

			myUDFUtil.SetDefaultValue("PO", dataSet.Tables["Master"]);
			myUDFUtil.SetDefaultValue("PODTL", dataSet.Tables["Detail"]);
			// Package lines take the PODTL UDF defaults because SaveData writes them into the
			// PODTL table, the same table as ordinary detail lines.
			myUDFUtil.SetDefaultValue("PODTL", dataSet.Tables["PackageDetail"]);

			// Expression column computed by the DataTable and never saved. For example,
			// SubTotalExTax 100 and Tax 6 give SubTotalWithTax 106.
			dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(Decimal), "SubTotalExTax + Tax");

			// Lists the RQ documents fully transferred into this order, under the name
			// FullTransferred so other code can find the table by name.
			DataTable fullTransferred = FullTransferHelper.GetFullTransferredTable(myDBSetting, "PO", docKey, new string[]{"RQ"});
			fullTransferred.TableName = "FullTransferred";
			dataSet.Tables.Add(fullTransferred);
			return dataSet;
		}

		/// <summary>
		/// Looks up the key for a document number and loads by that key.
		/// </summary>
		public override DataSet LoadData(string docNo)
		{
			object docKeyObj = myDBSetting.ExecuteScalar("SELECT DocKey FROM PO WHERE DocNo=?", docNo);

			// ExecuteScalar gives null when no PO row has this DocNo. In that case the method
			// falls back to loading with key -1 instead of throwing.
			if (docKeyObj == null)
				return LoadData(-1);
			else
				return LoadData(Convert.ToInt64(docKeyObj));
		}

		/// <summary>
		/// First, last, next and previous navigation all pass the "PO" table to DocumentHelper.
		/// Next and previous take the current DocNo as their starting point.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "PO");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "PO");
		}

		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "PO", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return DocumentHelper.GetPrevDocumentKey(myDBSetting, "PO", docNo);
		}

		/// <summary>
		/// Adds quantities copied from sales order lines to SODTL.TransferedPOQty. The summary
		/// table gives one row per source DtlKey, built from the detail lines and master row of the
		/// document passed in.
		/// </summary>
		private void UpdateTransferFromSO(DBSetting newDBSetting, InvoicingDocument doc)
		{
			DataTable summary = PartialTransferHelper.GetPartialTransferSummarizedTableFromSO(doc.DataTableDetail, doc.MasterRow);

			foreach (DataRow row in summary.Rows)
			{
				Decimal itemQty = Convert.ToDecimal(row["Qty"]);

				// Rows with zero quantity are skipped, which saves round trips and leaves nothing
				// changed.
				if (itemQty != 0.0M)
				{
					// COALESCE treats a NULL counter as 0. For example, a row with Qty 5 for
					// DtlKey 42 turns a NULL TransferedPOQty into 5, and a second save of Qty 3
					// makes it 8.
					newDBSetting.ExecuteNonQuery("UPDATE SODTL SET TransferedPOQty = COALESCE(TransferedPOQty,0) + ? WHERE DtlKey = ?",
													itemQty, Convert.ToInt64(row["DtlKey"]));
				}
			}
		}

		/// <summary>
		/// Does the same as UpdateTransferFromSO for assembly order lines, writing to
		/// ASMOrderDTL.TransferPOQty instead.
		/// </summary>
		private void UpdateTransferFromAO(DBSetting newDBSetting, InvoicingDocument doc)
		{
			DataTable summary = PartialTransferHelper.GetPartialTransferSummarizedTableFromAO(doc.DataTableDetail, doc.MasterRow);

			foreach (DataRow row in summary.Rows)
			{
				Decimal itemQty = Convert.ToDecimal(row["Qty"]);

				if (itemQty != 0.0M)
				{
					newDBSetting.ExecuteNonQuery("UPDATE ASMOrderDTL SET TransferPOQty = COALESCE(TransferPOQty,0) + ? WHERE DtlKey = ?",
													itemQty, Convert.ToInt64(row["DtlKey"]));
				}
			}
		}

		protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
		{
			newDBSetting.ExecuteNonQuery("UPDATE RQ SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "PO", docKey);
		}

		/// <summary>
		/// Runs the base bookkeeping first, then the sales order and assembly order counters.
		/// SaveData calls this inside its transaction, so all of these updates commit or roll back
		/// together.
		/// </summary>
		protected override void UpdateToAllTransfer(DBSetting newDBSetting, InvoicingDocument doc)
		{
			base.UpdateToAllTransfer(newDBSetting, doc);
			UpdateTransferFromSO(newDBSetting, doc);
			UpdateTransferFromAO(newDBSetting, doc);
		}

		/// <summary>
		/// DeleteData calls this after the PO and PODTL rows have been deleted, still inside the
		/// delete transaction.
		/// </summary>
		protected override void UndoUpdateToAllTransfer(DBSetting newDBSetting, InvoicingDocument doc)
		{
			base.UndoUpdateToAllTransfer(newDBSetting, doc);
			UpdateTransferFromSO(newDBSetting, doc);
			UpdateTransferFromAO(newDBSetting, doc);
		}

		/// <summary>
		/// For each detail line removed while editing, reopens the purchase request processing
		/// records that pointed only at that line, then clears their link columns.
		/// </summary>
		private void UpdateDeletedRowBackToPRProcessingPO(DBSetting newDBSetting, PurchaseOrder purchaseOrder)
		{
			string sql = "UPDATE PRProcessing SET IsAllowOPEdit='T' WHERE DocKey IN (select A.PRPKey from PRProcessingPO A WHERE A.RefDtlKey=@RefDtlKey AND A.PRPKey NOT IN (select PRPKey from PRProcessingPO where PRPKey IN (select A.PRPKey from PRProcessingPO A WHERE A.RefDtlKey=@RefDtlKey) AND RefDtlKey<>@RefDtlKey))";

			// Deleted rows can only be reached with DataViewRowState.Deleted, and their values
			// only through DataRowVersion.Original, because the current version of a deleted row
			// throws when read.
			foreach (DataRow deletedRow in purchaseOrder.DataTableDetail.Select("", "", DataViewRowState.Deleted))
			{
				long refDtlKey = Convert.ToInt64(deletedRow["DtlKey", DataRowVersion.Original]);

				// The flag update must run before the link is cleared, because it finds the
				// PRProcessing documents through RefDtlKey, which the next statement sets to NULL.
				newDBSetting.ExecuteNonQuery(sql, new SqlParameter("@RefDtlKey", refDtlKey));
				newDBSetting.ExecuteNonQuery("UPDATE PRProcessingPO SET RefDocKey=NULL, RefDocNo=NULL, RefDocType=NULL, RefDtlKey=NULL WHERE RefDocType='PO' AND RefDtlKey=?", refDtlKey);
			}
		}

		/// <summary>
		/// Works like UpdateDeletedRowBackToPRProcessingPO but by header key, so it reopens and
		/// unlinks every processing row tied to any line of this order. It is used when the order
		/// is cancelled or deleted.
		/// </summary>
		private void UnlinkPRProcessingPO(DBSetting newDBSetting, PurchaseOrder purchaseOrder)
		{
			string sql = "UPDATE PRProcessing SET IsAllowOPEdit='T' WHERE DocKey IN (select A.PRPKey from PRProcessingPO A WHERE A.RefDocKey=@RefDocKey AND A.PRPKey NOT IN (select PRPKey from PRProcessingPO where PRPKey IN (select A.PRPKey from PRProcessingPO A WHERE A.RefDocKey=@RefDocKey) AND RefDocKey<>@RefDocKey))";

			newDBSetting.ExecuteNonQuery(sql, new SqlParameter("@RefDocKey", purchaseOrder.DocKey));
			newDBSetting.ExecuteNonQuery("UPDATE PRProcessingPO SET RefDocKey=NULL, RefDocNo=NULL, RefDocType=NULL, RefDtlKey=NULL WHERE RefDocType='PO' AND RefDocKey=?", purchaseOrder.DocKey);
		}

		/// <summary>
		/// Saves the order in one transaction. The steps are: script checks, work on a copy,
		/// numbering, transfer counters, processing links, history and audit posting, table writes,
		/// status check, commit. After the transaction ends it updates the in-memory order and
		/// raises AfterSave.
		/// </summary>
		internal override void SaveData(PurchaseOrder purchaseOrder)
		{
			string oriDocNo = "";
			DataSet dataSet = null;
			bool isNewDoc = false;

			// If there's transaction counter limit is applied, the transaction counter service is required to maintain the value.
			LicenseControl.TransactionControl.DisableTransactionCounter();
			DBSetting dbSetting = myDBSetting.StartTransaction();

			try
			{
				PurchaseOrderBeforeSaveEventArgs eventArgs = new PurchaseOrderBeforeSaveEventArgs(purchaseOrder, dbSetting);
				purchaseOrder.ScriptObject.RunMethod("BeforeSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
				// A BeforeSave script can stop the save with a message, or with myAbort and no
				// message. Either way an exception is thrown inside the try, and the finally block
				// ends the transaction without committing.
				if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
					throw new StandardApplicationException(eventArgs.ErrorMessage);
				if (eventArgs.myAbort)
					throw new StandardApplicationException("");

				// Everything written to the database comes from this copy, so the dataset the user
				// is editing keeps its pending changes until the commit has succeeded. OnSave
				// scripts get a PurchaseOrder wrapper around the copy, bound to the transaction's
				// command.
				dataSet = purchaseOrder.DataSet.Copy();
				PurchaseOrder copyPurchaseOrder = new PurchaseOrder(PurchaseOrderCommand.Create(dbSetting), dataSet, purchaseOrder.Action);
				PurchaseOrderOnSaveEventArgs onSaveEventArgs = new PurchaseOrderOnSaveEventArgs(copyPurchaseOrder, dbSetting);
				purchaseOrder.ScriptObject.RunMethod("OnSave", new Type[] { onSaveEventArgs.GetType() }, new object[] { onSaveEventArgs });

				DataRow master = dataSet.Tables["Master"].Rows[0];
				// The string "<<New>>" in DocNo marks an order that has not been numbered yet.
				// Only such orders take a number from the document numbering below.
				isNewDoc = master["DocNo"].ToString() == "<<New>>";
				DataTable detail = dataSet.Tables["Detail"];

				if (isNewDoc)
				{
					CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(dbSetting);
					// Takes the next number for the PO type under the chosen format, passing
					// DocDate to the numbering call. It goes through the transaction DBSetting, so
					// if the save fails the counter is not consumed.
					master["DocNo"] = document.IncreaseNextNumber("PO",
						purchaseOrder.DocNoFormatName, Convert.ToDateTime(master["DocDate"]));

					PurchaseOrderEventArgs getNoEventArgs = new PurchaseOrderEventArgs(copyPurchaseOrder);
					purchaseOrder.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { getNoEventArgs.GetType() },
						new object[] { getNoEventArgs });

					// Read after OnGetNewDocumentNo so that a number changed by the script is the
					// one kept and later copied back to the user's order.
					oriDocNo = master["DocNo"].ToString();
				}

				// Stores this order's Description as the last saved purchase order description in
				// the registry, within the same transaction.
				DBRegistry registry = DBRegistry.Create(dbSetting);
				BaseRegistryID id = new RegistryID.LastSavedDescriptionID.PurchaseOrderDescriptionID();
				id.NewValue = master["Description"].ToString();
				registry.SetValue(id);

				// Counter updates use the original purchaseOrder, whose rows carry the edit state,
				// rather than the copy.
				UpdateToAllTransfer(dbSetting, purchaseOrder);

				// Only process the deleted rows when the document is not being cancelled
				if (master.RowState == DataRowState.Modified &&
					!Convert.TextToBoolean(master["Cancelled", DataRowVersion.Original]) &&
					Convert.TextToBoolean(master["Cancelled"]))
				{
					UnlinkPRProcessingPO(dbSetting, purchaseOrder);
				}
				else
				{
					UpdateDeletedRowBackToPRProcessingPO(dbSetting, purchaseOrder);
				}
				
				// History, audit log and audit trail are written before the table rows, from the
				// copy. FlushCacheTable receives the DocNo that will be stored, so a new order is
				// logged under its new number.
				PostToIPHIST(dataSet, dbSetting);
				PostAuditLog(dataSet, dbSetting, DocumentHelper.DetermineEventType(master));
				purchaseOrder.AuditTrail.FlushCacheTable(dbSetting, master["DocNo"].ToString());

				// Writes go in master, detail, package order. Package lines go into PODTL as well,
				// next to ordinary detail lines.
				dbSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM PO");
				dbSetting.SimpleSaveDataSet(dataSet, "Detail", "SELECT * FROM PODTL");
				dbSetting.SimpleSaveDataSet(dataSet, "PackageDetail", "SELECT * FROM PODTL");

				// Removes the temporary copy kept under this DocKey, so it is no longer there once
				// the saved order exists.
				Common.TempDocument.Delete(dbSetting, Convert.ToInt64(master["DocKey"]));

				// For a new order, purchaseOrder.DocNo still holds the value it had before
				// numbering, so the number captured in oriDocNo is used for the status update
				// instead.
				string docNo = (string) purchaseOrder.DocNo;
				if (isNewDoc)
					docNo = oriDocNo;
				// A false result aborts the whole save with a localized processing message.
				// Because the exception is thrown before Commit, nothing is committed.
				if (!purchaseOrder.UpdateProcessingStatus(
					purchaseOrder, dbSetting,
					docNo))
				{
					throw new UpdateProcessingException(Localizer.GetString(PurchaseOrderStringId.Code_POProcessing));
				}

				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				LicenseControl.TransactionControl.EnableTransactionCounter();
				dbSetting.EndTransaction();
			}

			// Copies the new number to the user's order with column-change handling switched off,
			// so the assignment does not trigger the order's own change logic.
			if (isNewDoc)
			{
				purchaseOrder.DisableColumnChanged();
				purchaseOrder.DocNo = oriDocNo;
				purchaseOrder.EnableColumnChanged();
			}
			// AcceptChanges marks every row as saved. Undo is paused around it so that marking
			// rows as saved does not become an undo step.
			purchaseOrder.PauseUndo();
			purchaseOrder.DataSet.AcceptChanges();
			purchaseOrder.ResumeUndo(false, false);

			UpdateFullTransferTableStatus(purchaseOrder.DataSet);

			// Counts the transaction through myDBSetting once the transaction has ended.
			LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);

			// The following statement update DBSetting (not TransactionDBSession) Therefore the transcation protection doesn't work.
			// It's acceptable because in a normal environment, this event happens rarely, like someone delete the transaction while you viewing the transaction.
			// But, never deal with foreign key.
			DataSetUpdate.Update(myDBSetting, dataSet, AsyncDataSetUpdateAction.Save);

			PurchaseOrderEventArgs eventArgs2 = new PurchaseOrderEventArgs(purchaseOrder);
			purchaseOrder.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
		}

		/// <summary>
		/// Writes edited header fields back to PO using only the columns from
		/// GetDocumentInfoColumns, so fields outside that list are left as stored.
		/// </summary>
		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string columns = GetDocumentInfoColumns();
				myDBSetting.SimpleSaveDataTable(table, string.Format(
					"SELECT {0} FROM PO", columns));
			}
			catch (DBConcurrencyException)
			{
				throw new StandardApplicationException(Localizer.GetString(PurchaseOrderStringId.InfoMessage_SaveAborted));
			}
		}

		/// <summary>
		/// Deletes an order and undoes its effects on linked documents. Validation runs before the
		/// transaction opens; the script hooks, audit log, row deletes and link cleanup run inside
		/// it.
		/// </summary>
		protected internal override void DeleteData(long docKey)
		{
			// Edit returning null means the order no longer exists, which is reported as a
			// concurrency conflict.
			PurchaseOrder purchaseOrder = Edit(docKey);
			if (purchaseOrder == null)
				throw new DBConcurrencyException();
			// Rejects a delete whose document date falls in a period closed for PurchaseOrder.
			FiscalYear.CheckTransactionDate(
				purchaseOrder.DocDate, 
				"PurchaseOrder",
				myDBSetting);
			// An order already transferred onward cannot be deleted; the check runs before any
			// lock is taken.
			if (DocumentTransferHelper.IsPOTransfered(myDBSetting, docKey))
				throw new TransferedDocNotAllowDeleteException();

			DBSetting dbSetting = myDBSetting.StartTransaction();

			try
			{
				PurchaseOrderBeforeDeleteEventArgs eventArgs = new PurchaseOrderBeforeDeleteEventArgs(purchaseOrder, dbSetting);
				// BeforeDelete can cancel the delete with a message or abort flag, the same way
				// BeforeSave cancels a save.
				purchaseOrder.ScriptObject.RunMethod("BeforeDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
				if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
					throw new StandardApplicationException(eventArgs.ErrorMessage);
				if (eventArgs.myAbort)
					throw new StandardApplicationException("");

				// The audit entry is built from the in-memory dataset while the rows still exist.
				PostAuditLog(purchaseOrder.DataSet, dbSetting, AuditTrail.EventType.Delete);

				DeleteFromIPHIST(docKey, dbSetting);
				// Removes detail and package lines together, since both live in PODTL, and then
				// the header.
				dbSetting.ExecuteNonQuery("DELETE FROM PODTL WHERE DocKey=?", docKey);
				dbSetting.ExecuteNonQuery("DELETE FROM PO WHERE DocKey=?", docKey);

				// Runs the undo bookkeeping and clears the processing links for the whole order by
				// header key.
				UndoUpdateToAllTransfer(dbSetting, purchaseOrder);

                UnlinkPRProcessingPO(dbSetting, purchaseOrder);

				PurchaseOrderOnDeleteEventArgs onDeleteEventArgs = new PurchaseOrderOnDeleteEventArgs(purchaseOrder, dbSetting);
				purchaseOrder.ScriptObject.RunMethod("OnDelete", new Type[] { onDeleteEventArgs.GetType() }, new object[] { onDeleteEventArgs });

				dbSetting.Commit();
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
			}
			finally
			{
				dbSetting.EndTransaction();
			}

			// Runs after the transaction ends, with the Delete action and the order's own dataset.
			DataSetUpdate.Update(myDBSetting, purchaseOrder.DataSet, AsyncDataSetUpdateAction.Delete);

			PurchaseOrderEventArgs eventArgs2 = new PurchaseOrderEventArgs(purchaseOrder);
			purchaseOrder.ScriptObject.RunMethod("AfterDelete", new Type[] { eventArgs2.GetType() }, new object[] { eventArgs2 });
		}

		private void GeneratePartialTransferTo(DataTable cmdTable)
		{
			if (cmdTable.Columns.Contains("TransferTo") == false)
				return;

			// Line feed (character code 10), used to split a document key from its display text
			// inside one cell.
			char separator = System.Convert.ToChar(10);

			if (cmdTable.Columns.Contains("TransferToDetail") == false)
			    cmdTable.Columns.Add("TransferToDetail", typeof(String));

			foreach (DataRow row in cmdTable.Rows)
			{
				if (row["ToDocType"].ToString().Length == 2)
				    row["TransferToDetail"] = row["ToDocType"].ToString() + row["ToDocKey"].ToString() + separator + row["TransferTo"].ToString();
			}
			
			DataTable table;

			// Line-level transfers: distinct target documents whose lines were copied from this
			// PO's lines. Lines with a FullTransferOption and package child lines (ParentDtlKey
			// not NULL) are left out. Rows are ordered by PO.DocKey before being handed to
			// UpdateTransferTo.
			table = myDBSetting.GetDataTable("select distinct PO.DocKey, GR.DocNo AS ToDocNo, GR.DocKey AS ToDocKey " 
											+ "FROM PO, PODTL, GRDTL, GR "
											+ "where PO.DocKey=PODTL.DocKey AND PODTL.DtlKey=GRDTL.FromDocDtlKey "
											+ "AND GRDTL.FullTransferOption IS NULL and GRDTL.ParentDtlKey IS NULL "
											+ "and GRDTL.FromDocType='PO' AND GRDTL.DocKey=GR.DocKey "
											+ "ORDER BY PO.DocKey", false);
			InvoicingCommonCommand.UpdateTransferTo(cmdTable, table, "GR");

			table = myDBSetting.GetDataTable("select distinct PO.DocKey, PI.DocNo AS ToDocNo, PI.DocKey AS ToDocKey " 
											+ "FROM PO, PODTL, PIDTL, PI "
											+ "where PO.DocKey=PODTL.DocKey AND PODTL.DtlKey=PIDTL.FromDocDtlKey "
											+ "AND PIDTL.FullTransferOption IS NULL and PIDTL.ParentDtlKey IS NULL "
											+ "and PIDTL.FromDocType='PO' AND PIDTL.DocKey=PI.DocKey "
											+ "ORDER BY PO.DocKey", false);
			InvoicingCommonCommand.UpdateTransferTo(cmdTable, table, "PI");

			table = myDBSetting.GetDataTable("select distinct PO.DocKey, XP.DocNo AS ToDocNo, XP.DocKey AS ToDocKey " 
											+ "FROM PO, PODTL, XPDTL, XP "
											+ "where PO.DocKey=PODTL.DocKey AND PODTL.DtlKey=XPDTL.FromDocDtlKey "
											+ "AND XPDTL.FullTransferOption IS NULL and XPDTL.ParentDtlKey IS NULL "
											+ "and XPDTL.FromDocType='PO' AND XPDTL.DocKey=XP.DocKey "
											+ "ORDER BY PO.DocKey", false);
			InvoicingCommonCommand.UpdateTransferTo(cmdTable, table, "XP");

			table = myDBSetting.GetDataTable("select distinct PO.DocKey, CP.DocNo AS ToDocNo, CP.DocKey AS ToDocKey " 
											+ "FROM PO, PODTL, CPDTL, CP "
											+ "where PO.DocKey=PODTL.DocKey AND PODTL.DtlKey=CPDTL.FromDocDtlKey "
											+ "AND CPDTL.FullTransferOption IS NULL and CPDTL.ParentDtlKey IS NULL "
											+ "and CPDTL.FromDocType='PO' AND CPDTL.DocKey=CP.DocKey "
											+ "ORDER BY PO.DocKey", false);
			InvoicingCommonCommand.UpdateTransferTo(cmdTable, table, "CP");

			// Marks the generated values as unchanged, so that later saving this listing table
			// does not treat them as edits.
			cmdTable.AcceptChanges();
		}

		/// <summary>
		/// Fills TransferFromDetail from RQ documents. The first query finds requests transferred
		/// to a PO as a whole through their header link; the second finds requests whose lines were
		/// copied into PODTL lines. Lines from cancelled requests, fully transferred lines and
		/// package child lines are excluded.
		/// </summary>
		private void GenerateTransferFrom(DataTable cmdTable)
		{
			if (cmdTable.Columns.Contains("TransferFrom") == false)
				return;
				
			if (cmdTable.Columns.Contains("TransferFromDetail") == false)
        		cmdTable.Columns.Add("TransferFromDetail", typeof(String));
				
			DataTable table;
			table = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey "
											+ "FROM RQ A WHERE A.ToDocType='PO' "
											+ "ORDER BY A.ToDocKey", false);
			InvoicingCommonCommand.UpdateTransferFrom(cmdTable, table, "RQ");

			table = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey "
											+ "FROM RQ A, RQDTL B, PODTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey "
											+ "AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='RQ' "
											+ "ORDER BY C.DocKey", false);
			InvoicingCommonCommand.UpdateTransferFrom(cmdTable, table, "RQ");

			cmdTable.AcceptChanges();
		}

		/// <summary>
		/// Loads the master listing for the chosen columns. When isLoadSchema is true, the
		/// condition (1=0) is added, so no rows come back but the columns are still defined. Later
		/// filters then join with AND, because a WHERE clause already exists.
		/// </summary>
		public override DataTable LoadAllMasterData(String columnName, Boolean isLoadSchema)
		{
			DataTable result = new DataTable();

			String strSQL = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			if (isLoadSchema)
				strSQL += " where (1=0) ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

			try
			{
				conn.Open();
				SqlCommand sqlCommand = new SqlCommand();
				sqlCommand.Connection = conn;

				// The agent filter is built against this command, so whatever it attaches to the
				// command travels with the final query. It is appended with " where " unless the
				// schema-only clause has already opened the WHERE.
				String filterAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
					sqlCommand,
					"PO.PurchaseAgent");
				if (filterAgentSql != String.Empty)
				{
					if (isLoadSchema)
						strSQL = strSQL + " And " + filterAgentSql;
					else
						strSQL = strSQL + " where " + filterAgentSql;
				}
				String filterUserSql = SQLHelper.BuildFilteredByUserSQL
					(myDBSetting, "PO");
				if (filterUserSql.Length > 0)
				{
					if (isLoadSchema || filterAgentSql.Length > 0)
						strSQL += " AND " + filterUserSql;
					else
						strSQL += " WHERE " + filterUserSql;
				}					
	
				// Limits rows to recent dates when the startup setting asks for it. Style 111 of
				// CONVERT gives a yyyy/mm/dd string with no time part, so with days 7 the
				// condition is DocDate on or after midnight seven days back. With days 0 it is
				// today's midnight.
				if (this.CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
				{
					if (isLoadSchema || filterAgentSql.Length > 0 || filterUserSql.Length > 0)
						strSQL += " AND ";
					else
						strSQL += " WHERE ";

					if (this.CmdFormStartupSetting.days == 0)
						strSQL += string.Format("PO.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)");
					else
						strSQL += string.Format("PO.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)", -this.CmdFormStartupSetting.days);
				}

				sqlCommand.CommandText = strSQL;

				SqlDataAdapter da = new SqlDataAdapter(sqlCommand);
				da.Fill(result);
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
			}

			// DocKey is set as the primary key before the transfer columns are generated, so each
			// row can be located by key.
			result.PrimaryKey = new DataColumn[]{result.Columns["DocKey"]};

			//'Transfer to' and 'Transfer from' can only use for standard column 
			GeneratePartialTransferTo(result);
			GenerateTransferFrom(result);

			return result;
		}

		/// <summary>
		/// Basic search: criteria, UDF and detail UDF matches are ORed into one condition,
		/// optionally narrowed to outstanding orders and the user's agents, then applied through a
		/// DocKey subquery that joins PODTL.
		/// </summary>
		public override void BasicSearch(PurchaseOrderCriteria criteria, String columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			String strWhereSQL;
			String strSQL = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				// MatchAll is forced to false before BuildSQL, on the criteria object the caller
				// passed in.
				criteria.MatchAll = false;
				strWhereSQL = criteria.BuildSQL(cmd);

				String strWhereSQL2 = strWhereSQL;
				// BuildSQL's text is taken to end with ')'. The bracket is removed so UDF
				// conditions can be ORed inside the same group, then put back below. For example,
				// "(PO.DocNo LIKE @p)" becomes "(PO.DocNo LIKE @p OR <udf>)".
				if (strWhereSQL2.Length != 0)
					strWhereSQL2 = strWhereSQL2.Remove(strWhereSQL2.Length - 1, 1);		// Remove ')' 
				//search UDF data
				if (criteria.UDF.Length > 0)
				{
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					String udfSQL = udfUtil.GenerateUDFSearchString(cmd, "PO", "PO", criteria.UDF);

					if (udfSQL.Trim().Length > 0)
					{
						if (strWhereSQL2.Length == 0)
							strWhereSQL2 = udfSQL;
						else
							strWhereSQL2 += " OR " + udfSQL;
					}
				}
				//search Detail UDF data
				if (criteria.DetailUDF.Length > 0)
				{
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					String udfSQL = udfUtil.GenerateUDFSearchString(cmd, "PODTL", "PODTL", criteria.DetailUDF);

					if (udfSQL.Trim().Length > 0)
					{
						if (strWhereSQL2.Length == 0)
							strWhereSQL2 = udfSQL;
						else
							strWhereSQL2 += " OR " + udfSQL;
					}
				}
				// The closing bracket is restored only when BuildSQL produced text. A condition
				// made only of UDF matches never had a bracket removed.
				if (strWhereSQL.Length != 0)
					strWhereSQL2 += ")";				//Add ')' 

				// Outstanding means transferable, not transferred as a whole at header level, and
				// with at least one line whose TransferedQty is still below SmallestQty.
				if (criteria.ShowOnlyOutstanding)
				{
					if (strWhereSQL2.Length != 0)
						strWhereSQL2 += " AND ";
					// Only rows with TransferedQty < SmallestQty can be transferred
					strWhereSQL2 += " PO.Transferable = 'T' AND PO.ToDocType is null AND PO.DocKey in (Select DISTINCT DocKey " 
						+ "From PODTL WHERE TransferedQty < SmallestQty And PODTL.DocKey = PO.DocKey) ";
				}

				String filterAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
					cmd,
					"PO.PurchaseAgent");
				if (filterAgentSql.Length > 0)
				{
					if (strWhereSQL2.Length == 0)
						strWhereSQL2 = filterAgentSql;
					else
						strWhereSQL2 = string.Format("({0}) AND ({1})", strWhereSQL2, filterAgentSql);
				}

				if (strWhereSQL2.Length != 0)
				{
					// UDF search needs the detail table, so filter by the matching document keys
					strSQL += string.Format(" WHERE PO.DocKey IN (Select PO.DocKey From PO, PODTL Where PO.DocKey = PODTL.DocKey And {0} )",
						strWhereSQL2);
				}
				String filterUserSql = SQLHelper.BuildFilteredByUserSQL
					(myDBSetting, "PO");
				if (filterUserSql.Length > 0)
				{
					if (strWhereSQL2.Length > 0)
						strSQL = strSQL + " AND " + filterUserSql;
					else
						strSQL = strSQL + " WHERE " + filterUserSql;
				}					
				cmd.CommandText = strSQL;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter	da	= new SqlDataAdapter(cmd);
				long[] selectedDocKey	= null;

				// If results are kept, DocKeys of ticked rows are remembered before the refill and
				// ticked again afterwards, so the user's selection survives the new search. If
				// not, the table is cleared first.
				if (! criteria.KeepSearchResult)
					resultDataTable.Clear();
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] selectedRwos = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					selectedDocKey = new long[selectedRwos.Length];
					for (int i = 0; i < selectedRwos.Length; i ++)
						selectedDocKey[i] = Convert.ToInt64(selectedRwos[i]["DocKey"]);
				}

				conn.Open();
				da.Fill(resultDataTable);

				// After the first fill the key is set once. From then on, fills into the same
				// table update rows with a matching DocKey instead of adding duplicates.
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};

				if (selectedDocKey != null)
				{
					foreach (long docKey in selectedDocKey)
					{
						DataRow row = resultDataTable.Rows.Find(docKey);

						if (row != null)
							row[checkEditColumnName] = true;
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
			}

			//'Transfer to' and 'Transfer from' can only use for standard column 
			GeneratePartialTransferTo(resultDataTable);
			GenerateTransferFrom(resultDataTable);
		}

		/// <summary>
		/// Advanced search: the criteria condition is applied through a subquery over PO joined to
		/// Creditor, Area and PODTL, so criteria can refer to those tables by the aliases A and B.
		/// Agent and user filters are appended with AND, since the WHERE is always present.
		/// </summary>
		public override void AdvSearch2(PurchaseOrderAdvanceCriteria criteria, String columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			String strSQL = BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;

				String strSearchSQL = criteria.BuildSQL(cmd);

				String filterAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
                                                              cmd,
                                                              "PO.PurchaseAgent");

				if (strSearchSQL != string.Empty)
				{
					strSQL += 
						string.Format(" WHERE PO.DocKey In (Select A.DocKey From PO A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PODTL B ON (A.DocKey = B.DocKey) WHERE {1} )", 
						columnName, strSearchSQL);
				}
				else
				{
					// With no criteria the subquery has no WHERE and selects every PO key, so only
					// the agent and user filters limit the result.
					strSQL +=
						string.Format(" WHERE PO.DocKey In (Select A.DocKey From PO A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PODTL B ON (A.DocKey = B.DocKey))", columnName);
				}

				if (filterAgentSql != string.Empty)
					strSQL += " AND " + filterAgentSql;


				String filterUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");

				if (filterUserSql.Length > 0)
					strSQL = strSQL + " AND " + filterUserSql;					

				cmd.CommandText = strSQL;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
				SqlDataAdapter da= new SqlDataAdapter(cmd);
				long[] selectedDocKey	= null;

				if (! criteria.KeepSearchResult)
					resultDataTable.Clear();
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] selectedRwos = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					selectedDocKey = new long[selectedRwos.Length];
					for (int i = 0; i < selectedRwos.Length; i ++)
						selectedDocKey[i] = Convert.ToInt64(selectedRwos[i]["DocKey"]);
				}
				
				conn.Open();
				da.Fill(resultDataTable);

				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};

				if (selectedDocKey != null)
				{
					foreach (long docKey in selectedDocKey)
					{
						DataRow row = resultDataTable.Rows.Find(docKey);

						if (row != null)
							row[checkEditColumnName] = true;
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
			}

			//'Transfer to' and 'Transfer from' can only use for standard column 
			GeneratePartialTransferTo(resultDataTable);
			GenerateTransferFrom(resultDataTable);
		}

		/// <summary>
		/// Sales order lines that can still be ordered from suppliers: transferable header and
		/// line, not cancelled, with SmallestQty above TransferedPOQty (NULL counts as 0).
		/// Optionally limited to one debtor. SO and SODTL UDFs come back with an SO or SODTL prefix
		/// so their names cannot clash.
		/// </summary>
		internal override DataTable LoadBackOrderFromSO(string debtorCode)
		{
			UDFUtil udfUtil		= new UDFUtil(myDBSetting);
			string udfCols		= "";

			foreach (UDFColumn col in udfUtil.GetUDF("SO"))
			{
				udfCols	+= "A." + col.FieldName + " AS SO" + col.FieldName + ",";
			}

			foreach (UDFColumn col in udfUtil.GetUDF("SODTL"))
			{
				udfCols	+= "B." + col.FieldName + " AS SODTL" + col.FieldName + ",";
			}

			// Turns the trailing-comma list into a leading-comma list. For example, "A.X AS
			// SOX,B.Y AS SODTLY," becomes ",A.X AS SOX,B.Y AS SODTLY", which fits after
			// B.PackageDocKey in the SELECT.
			if (udfCols.Length > 0)
			{
				udfCols	= "," + udfCols;
				udfCols	= udfCols.Remove(udfCols.Length - 1, 1);
			}

			string strSQL = string.Format(
				" Select A.DebtorCode, A.DocNo, A.DocDate, A.Description, B.DtlKey, B.Seq, B.ItemCode, B.Description as ItemDescription, B.Qty, B.UOM, " 
				+ " B.Numbering, B.ProjNo, B.DeptNo, B.UnitPrice, B.Discount, B.Location, B.SubTotal, B.SmallestQty, B.TransferedPOQty, B.Rate, " 
				+ " B.FOCQty, B.UserUOM, B.FontStyle, B.FurtherDescription, B.AddToSubTotal, B.PackageDocKey {0} " 
				+ " From SO A Inner Join SODTL B On A.DocKey = B.DocKey "
				+ " Where A.Transferable = 'T' and B.Transferable = 'T' "
				+ " AND B.SmallestQty > 0 AND  (B.SmallestQty - COALESCE(B.TransferedPOQty, 0) > 0) "
				+ " And A.Cancelled = 'F' ", udfCols);

			// An empty debtorCode means all debtors, and no parameter is sent.
			if (debtorCode != "")
			{
				strSQL += " AND A.DebtorCode = @DebtorCode";
				return myDBSetting.GetDataTable(strSQL, false, new SqlParameter("@DebtorCode", debtorCode));
			}
			return myDBSetting.GetDataTable(strSQL, false);
		}

		/// <summary>
		/// Same query as LoadBackOrderFromSO, limited to SO documents dated from fromDate to
		/// toDate, both ends included. The date parameters are sent in both branches.
		/// </summary>
		internal override DataTable LoadBackOrderFromSOByDate(string debtorCode, DateTime fromDate, DateTime toDate)
		{
			UDFUtil udfUtil		= new UDFUtil(myDBSetting);
			string udfCols		= "";

			foreach (UDFColumn col in udfUtil.GetUDF("SO"))
			{
				udfCols	+= "A." + col.FieldName + " AS SO" + col.FieldName + ",";
			}

			foreach (UDFColumn col in udfUtil.GetUDF("SODTL"))
			{
				udfCols	+= "B." + col.FieldName + " AS SODTL" + col.FieldName + ",";
			}

			if (udfCols.Length > 0)
			{
				udfCols	= "," + udfCols;
				udfCols	= udfCols.Remove(udfCols.Length - 1, 1);
			}

			string strSQL = string.Format(
				" Select A.DebtorCode, A.DocNo, A.DocDate, A.Description, B.DtlKey, B.Seq, B.ItemCode, B.Description as ItemDescription, B.Qty, B.UOM, " 
				+ " B.Numbering, B.ProjNo, B.DeptNo, B.UnitPrice, B.Discount, B.Location, B.SubTotal, B.SmallestQty, B.TransferedPOQty, B.Rate, " 
				+ " B.FOCQty, B.UserUOM, B.FontStyle, B.FurtherDescription, B.AddToSubTotal, B.PackageDocKey {0} " 
				+ " From SO A Inner Join SODTL B On A.DocKey = B.DocKey "
				+ " Where A.Transferable = 'T' and B.Transferable = 'T' "
				+ " AND B.SmallestQty > 0 AND  (B.SmallestQty - COALESCE(B.TransferedPOQty, 0) > 0) "
				+ " And A.Cancelled = 'F' AND A.DocDate>=@FromDate AND A.DocDate<=@ToDate ", udfCols);

			if (debtorCode != "")
			{
				strSQL += " AND A.DebtorCode = @DebtorCode ";
				return myDBSetting.GetDataTable(strSQL, false,
					new SqlParameter("@DebtorCode", debtorCode),
					new SqlParameter("@FromDate", fromDate),
					new SqlParameter("@ToDate", toDate));
			}
			return myDBSetting.GetDataTable(strSQL, false,
					new SqlParameter("@FromDate", fromDate),
					new SqlParameter("@ToDate", toDate));
		}
		/// <summary>
		/// Assembly order lines still open for purchase: Qty above TransferPOQty (NULL counts as
		/// 0), order not cancelled, BOM lines excluded. UOM is the item's BaseUOM with Rate fixed
		/// at 1.
		/// </summary>
		internal override DataTable LoadBackOrderFromAO()
		{
			string strSQL	= " Select A.DocDate, A.DocNo, B.DtlKey, B.ItemCode, B.BatchNo, B.Location, B.ProjNo, B.DeptNo, B.Qty, B.TransferPOQty, B.Description, B.FurtherDescription, " 
							 + " (SELECT BaseUOM AS UOM FROM ITEM WHERE ITEMCODE = B.ITEMCODE) AS UOM, 1 AS Rate "
							 + " From ASMOrder A, ASMOrderDTL B "
							 + " Where A.DocKey = B.DocKey "
							 + " AND B.Qty > 0 "
							 + " AND B.Qty - COALESCE(B.TransferPOQty, 0) > 0 "
							 + " AND A.Cancelled = 'F' "
							 + " AND B.IsBOMItem = 'F' ";

			return myDBSetting.GetDataTable(strSQL, false);
		}

		/// <summary>
		/// Reads one RQ detail line by key with update and row lock hints. With isLoadSchema it
		/// returns only the RQDTL column layout from FillSchema, and no rows.
		/// </summary>
		internal override DataTable GetRequestQuotationItemQty(object FromDocDtlKey, bool isLoadSchema)
		{
			string strSQL;
			if (!isLoadSchema)
				strSQL = " Select * From RQDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
			else
				strSQL = " Select * From RQDTL ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(strSQL, conn);
			if (!isLoadSchema)
				cmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;

			try
			{
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable itemQty = new DataTable();
				if (!isLoadSchema)
					da.Fill(itemQty);
				else
					da.FillSchema(itemQty, SchemaType.Mapped);
				return itemQty;

			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Reads one sales order line joined to its header, with the same lock hints, schema mode
		/// and null-on-SqlException behaviour as GetRequestQuotationItemQty. Schema mode covers
		/// only SODTL columns.
		/// </summary>
		internal override DataTable GetSalesOrderItemQty(object fromSODtlKey, bool isLoadSchema)
		{
			string strSQL;
			if (!isLoadSchema)
				strSQL = " Select * From SODTL WITH (UPDLOCK, ROWLOCK) INNER JOIN SO ON SODTL.DocKey = SO.DocKey where DtlKey = @FromSODtlKey";
			else
				strSQL = " Select * From SODTL ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(strSQL, conn);
			if (!isLoadSchema)
				cmd.Parameters.Add("@FromSODtlKey", SqlDbType.BigInt).Value = fromSODtlKey;

			try
			{
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable itemQty = new DataTable();
				if (!isLoadSchema)
					da.Fill(itemQty);
				else
					da.FillSchema(itemQty, SchemaType.Mapped);
				return itemQty;

			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Reads one assembly order line joined to its header, with the same lock hints, schema
		/// mode and null-on-SqlException behaviour. Schema mode covers only ASMOrderDTL columns.
		/// </summary>
		internal override DataTable GetAssemblyOrderItemQty(object fromAODtlKey, bool isLoadSchema)
		{
			string strSQL;
			if (!isLoadSchema)
				strSQL = " Select * From ASMOrderDTL WITH (UPDLOCK, ROWLOCK) INNER JOIN ASMOrder ON ASMOrderDTL.DocKey = ASMOrder.DocKey where DtlKey = @FromAODtlKey";
			else
				strSQL = " Select * From ASMOrderDTL ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(strSQL, conn);
			if (!isLoadSchema)
				cmd.Parameters.Add("@FromAODtlKey", SqlDbType.BigInt).Value = fromAODtlKey;

			try
			{
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				DataTable itemQty = new DataTable();
				if (!isLoadSchema)
					da.Fill(itemQty);
				else
					da.FillSchema(itemQty, SchemaType.Mapped);
				return itemQty;
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				return null;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Builds the WHERE text for reporting: all eight filters are combined with MatchAll, then
		/// a condition on Cancelled is added when only cancelled or only uncancelled orders are
		/// wanted. Any other option adds nothing, and the result may be empty.
		/// </summary>
		protected string GetWhereSQL(PurchaseOrderReportingCriteria  reportingCriteria, SqlCommand cmd)
		{
			System.String str	= "";
			SearchCriteria sc	= new SearchCriteria();
			sc.AddFilter(reportingCriteria.DateFilter);
			sc.AddFilter(reportingCriteria.AgentFilter);
			sc.AddFilter(reportingCriteria.CurrencyFilter);
			sc.AddFilter(reportingCriteria.CreditorFilter);
			sc.AddFilter(reportingCriteria.DocumentFilter);
			sc.AddFilter(reportingCriteria.AreaFilter);
			sc.AddFilter(reportingCriteria.CreditorTypeFilter);
			sc.AddFilter(reportingCriteria.PurchaseLocationFilter);
			sc.MatchAll = true;
			string whereSQL	= sc.BuildSQL(cmd);
			if ( whereSQL.Length > 0)
			{
				str = whereSQL;
			}
			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				if (str.Length > 0)
					str += " And PO.Cancelled = 'T' ";
				else
					str = " PO.Cancelled = 'T' ";
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
			{
				if (str.Length > 0)
					str += " And PO.Cancelled = 'F' ";
				else
					str = " PO.Cancelled = 'F' ";
			}
			return str;
		}

		/// <summary>
		/// Fills the outstanding listing from up to five queries selected by the printing option.
		/// One finds orders with nothing transferred; four find orders whose header was transferred
		/// to GR, PI, CP or XP, adding the target's date and number.
		/// </summary>
		public override void OutStandingDocumentListingAdvanceSearch(PurchaseOrderAdvanceCriteria criteria, DataTable table, OutStandingPrintingOption outStandingPrintingOption, string checkEditColumnName)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string strSQL = " SELECT  *  FROM  PO A, PODTL B " +
				" WHERE  (A.DocKey NOT IN " +
				"  (SELECT DISTINCT B.DocKey " +
					" FROM PODTL A, PO B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL " +
						" SELECT DISTINCT DocKey FROM PO " +
					" WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL)  )) AND {0} ";
			string strSQL2 =
				" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from PO A Inner Join PODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), GR C " +
				" Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
			string strSQL3 =
				" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from PO A Inner Join PODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), PI C" +
				" Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
			string strSQL4 =
				" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from PO A Inner Join PODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), CP C" +
				" Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";
			string strSQL5 =
				" Select A.*, C.DocDate as ToDocDate, C.DocNo as ToDocNo from PO A Inner Join PODTL B ON (A.DocKey = B.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode), XP C" +
				" Where A.Transferable = 'T' and A.ToDocKey is not null and A.ToDocKey = C.DocKey and {0} ";

			try
			{

				SqlDataAdapter da = null, da2 = null, da3 = null, da4 = null, da5 = null;
					

				// Each adapter is created only under the same option test used before its Fill
				// below, so an adapter left null is never filled.
				if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.TransferedToInvAndPureOutstanding)
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					string whereSQL = criteria.BuildSQL(cmd);

					// "(1=1)" keeps the trailing "AND {0}" valid when no criteria are set.
					if (whereSQL == string.Empty)
						whereSQL = "(1=1)";

					strSQL = string.Format(strSQL, whereSQL);

					String filterAgentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(
						cmd,
						"A.SalesAgent");
					if (filterAgentSql != "")
						strSQL = strSQL + " and " + filterAgentSql;

					cmd.CommandText = strSQL;
					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					da = new SqlDataAdapter(cmd);
				}

				if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.HaveBeenTransferedToInvoice)
				{
					SqlCommand cmd2 = new SqlCommand();
					SqlCommand cmd3 = new SqlCommand();
					SqlCommand cmd4 = new SqlCommand();
					SqlCommand cmd5 = new SqlCommand();
					cmd2.Connection = conn;
					cmd3.Connection = conn;
					cmd4.Connection = conn;
					cmd5.Connection = conn;
					// Each command gets its own BuildSQL call, so every command carries whatever
					// BuildSQL attaches to it. Commands cannot share that state.
					string whereSQL_2 = criteria.BuildSQL(cmd2);
					if (whereSQL_2 == string.Empty)
						whereSQL_2 = "(1=1)";
					strSQL2 = string.Format(strSQL2, whereSQL_2);

					string whereSQL_3 = criteria.BuildSQL(cmd3);
					if (whereSQL_3 == string.Empty)
						whereSQL_3 = "(1=1)";
					strSQL3 = string.Format(strSQL3, whereSQL_3);

					string whereSQL_4 = criteria.BuildSQL(cmd4);
					if (whereSQL_4 == string.Empty)
						whereSQL_4 = "(1=1)";
					strSQL4 = string.Format(strSQL4, whereSQL_4);

					string whereSQL_5 = criteria.BuildSQL(cmd5);
					if (whereSQL_5 == string.Empty)
						whereSQL_5 = "(1=1)";
					strSQL5 = string.Format(strSQL5, whereSQL_5);

					String filterAgentSql2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd2,
						"A.PurchaseAgent");
					if (filterAgentSql2 != "")
						strSQL2 = strSQL2 + " and " + filterAgentSql2;

					String filterAgentSql3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd3,
						"A.PurchaseAgent");
					if (filterAgentSql3 != "")
						strSQL3 = strSQL3 + " and " + filterAgentSql3;

					String filterAgentSql4 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd4,
						"A.PurchaseAgent");
					if (filterAgentSql4 != "")
						strSQL4 = strSQL4 + " and " + filterAgentSql4;

					String filterAgentSql5 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd5,
						"A.PurchaseAgent");
					if (filterAgentSql5 != "")
						strSQL5 = strSQL5 + " and " + filterAgentSql5;

					cmd2.CommandText = strSQL2;
					cmd3.CommandText = strSQL3;
					cmd4.CommandText = strSQL4;
					cmd5.CommandText = strSQL5;
					cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					da2 = new SqlDataAdapter(cmd2);
					da3 = new SqlDataAdapter(cmd3);
					da4 = new SqlDataAdapter(cmd4);
					da5 = new SqlDataAdapter(cmd5);
				}

				// Ticked rows are kept across a refill exactly as in BasicSearch.
				long[] selectedDocKey	= null;

				if (! criteria.KeepSearchResult)
					table.Clear();
				else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
				{
					DataRow[] selectedRwos = table.Select(string.Format("{0} = true", checkEditColumnName));
					selectedDocKey = new long[selectedRwos.Length];
					for (int i = 0; i < selectedRwos.Length; i ++)
						selectedDocKey[i] = Convert.ToInt64(selectedRwos[i]["DocKey"]);
				}
				
				if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.TransferedToInvAndPureOutstanding)
				{
					da.Fill(table);
				}

				if (outStandingPrintingOption == OutStandingPrintingOption.All || outStandingPrintingOption == OutStandingPrintingOption.HaveBeenTransferedToInvoice)
				{
					da2.Fill(table);
					da3.Fill(table);
					da4.Fill(table);
					da5.Fill(table);
				}

				if (table.PrimaryKey.Length == 0)
					table.PrimaryKey = new DataColumn[]{table.Columns["DocKey"]};

				if (selectedDocKey != null)
				{
					foreach (long docKey in selectedDocKey)
					{
						DataRow row = table.Rows.Find(docKey);

						if (row != null)
							row[checkEditColumnName] = true;
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Reporting version of the outstanding listing: the same five-query shape, but conditions
		/// come from GetWhereSQL and the tables are referenced by name rather than by the aliases A
		/// and C.
		/// </summary>
		public override void BasicSearchForOutStandingDocumentListing(PurchaseOrderReportingCriteria criteria, DataTable table, String checkEditColumnName)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			string strSQL = " SELECT  *  FROM PO Left Outer Join Creditor B On PO.CreditorCode = B.AccNo " +
				" WHERE  (DocKey NOT IN " +
				"  (SELECT DISTINCT B.DocKey " +
				" FROM PODTL A, PO B WHERE A.DocKey = B.DocKey AND  (A.TransferedQty > 0) AND ((B.Transferable = 'T') AND  (B.Cancelled = 'F')) UNION ALL " +
				" SELECT DISTINCT DocKey FROM PO " +
				" WHERE (Transferable = 'F') OR (Cancelled = 'T') OR (ToDocType IS NOT NULL)  )) AND {0} ";
			string strSQL2 =
				" Select PO.*, GR.DocDate as ToDocDate, GR.DocNo as ToDocNo from PO LEFT OUTER JOIN Creditor B ON (PO.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), GR " +
				" Where PO.Transferable = 'T' and PO.ToDocKey is not null and PO.ToDocKey = GR.DocKey and {0} ";
			string strSQL3 =
				" Select PO.*, PI.DocDate as ToDocDate, PI.DocNo as ToDocNo from PO LEFT OUTER JOIN Creditor B ON (PO.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), PI" +
				" Where PO.Transferable = 'T' and PO.ToDocKey is not null and PO.ToDocKey = PI.DocKey and {0} ";
			string strSQL4 =
				" Select PO.*, CP.DocDate as ToDocDate, CP.DocNo as ToDocNo from PO LEFT OUTER JOIN Creditor B ON (PO.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), CP" +
				" Where PO.Transferable = 'T' and PO.ToDocKey is not null and PO.ToDocKey = CP.DocKey and {0} ";
			string strSQL5 =
				" Select PO.*, XP.DocDate as ToDocDate, XP.DocNo as ToDocNo from PO LEFT OUTER JOIN Creditor B ON (PO.CreditorCode=B.AccNo) LEFT OUTER JOIN Area ON (B.AreaCode=Area.AreaCode), XP" +
				" Where PO.Transferable = 'T' and PO.ToDocKey is not null and PO.ToDocKey = XP.DocKey and {0} ";

			try
			{
				SqlDataAdapter da = null, da2 = null, da3 = null, da4 = null, da5 = null;

				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedToInvAndPureOutstanding || criteria.OutStandingPrintingOption == OutStandingPrintingOption.All)
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;
					// GetWhereSQL is called once per command so that each command gets its own
					// parameters from the filters.
					string whereSQL = GetWhereSQL(criteria, cmd);
					if (whereSQL == string.Empty)
						whereSQL = "(1=1)";

					strSQL = string.Format(strSQL, whereSQL);

					String filterAgentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(
						cmd,
						"PO.PurchaseAgent");
					if (filterAgentSql != "")
						strSQL = strSQL + " and " + filterAgentSql;

					cmd.CommandText = strSQL;
					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					da = new SqlDataAdapter(cmd);
				}

				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.HaveBeenTransferedToInvoice)
				{
					SqlCommand cmd2 = new SqlCommand();
					SqlCommand cmd3 = new SqlCommand();
					SqlCommand cmd4 = new SqlCommand();
					SqlCommand cmd5 = new SqlCommand();
					cmd2.Connection = conn;
					cmd3.Connection = conn;
					cmd4.Connection = conn;
					cmd5.Connection = conn;
					string whereSQL2 = GetWhereSQL(criteria, cmd2);
					if (whereSQL2 == string.Empty)
						whereSQL2 = "(1=1)";
					strSQL2 = string.Format(strSQL2, whereSQL2);

					string whereSQL3 = GetWhereSQL(criteria, cmd3);
					if (whereSQL3 == string.Empty)
						whereSQL3 = "(1=1)";
					strSQL3 = string.Format(strSQL3, whereSQL3);

					string whereSQL4 = GetWhereSQL(criteria, cmd4);
					if (whereSQL4 == string.Empty)
						whereSQL4 = "(1=1)";
					strSQL4 = string.Format(strSQL4, whereSQL4);

					string whereSQL5 = GetWhereSQL(criteria, cmd5);
					if (whereSQL5 == string.Empty)
						whereSQL5 = "(1=1)";
					strSQL5 = string.Format(strSQL5, whereSQL5);

					String filterAgentSql2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd2,
						"PO.PurchaseAgent");
					if (filterAgentSql2 != "")
						strSQL2 = strSQL2 + " and " + filterAgentSql2;

					String filterAgentSql3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd3,
						"PO.PurchaseAgent");
					if (filterAgentSql3 != "")
						strSQL3 = strSQL3 + " and " + filterAgentSql3;

					String filterAgentSql4 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd4,
						"PO.PurchaseAgent");
					if (filterAgentSql4 != "")
						strSQL4 = strSQL4 + " and " + filterAgentSql4;

					String filterAgentSql5 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(
						cmd5,
						"PO.PurchaseAgent");
					if (filterAgentSql5 != "")
						strSQL5 = strSQL5 + " and " + filterAgentSql5;

					cmd2.CommandText = strSQL2;
					cmd3.CommandText = strSQL3;
					cmd4.CommandText = strSQL4;
					cmd5.CommandText = strSQL5;
					cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					da2 = new SqlDataAdapter(cmd2);
					da3 = new SqlDataAdapter(cmd3);
					da4 = new SqlDataAdapter(cmd4);
					da5 = new SqlDataAdapter(cmd5);
				}

				long[] selectedDocKey = null;

				if (!criteria.KeepSearchResult)
					table.Clear();
				else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
				{
					DataRow[] selectedRwos = table.Select(string.Format("{0} = true", checkEditColumnName));
					selectedDocKey = new long[selectedRwos.Length];
					for (int i = 0; i < selectedRwos.Length; i ++)
						selectedDocKey[i] = Convert.ToInt64(selectedRwos[i]["DocKey"]);
				}

				// Fill order follows the query order: pure outstanding rows first, then transfers
				// to GR, PI, CP and XP. Once the key is set, a later fill with a DocKey already
				// present updates that row instead of adding another.
				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.TransferedToInvAndPureOutstanding || criteria.OutStandingPrintingOption == OutStandingPrintingOption.All)
				{
					da.Fill(table);
				}

				if (criteria.OutStandingPrintingOption == OutStandingPrintingOption.All || criteria.OutStandingPrintingOption == OutStandingPrintingOption.HaveBeenTransferedToInvoice)
				{
					da2.Fill(table);
					da3.Fill(table);
					da4.Fill(table);
					da5.Fill(table);
				}

				if (table.PrimaryKey.Length == 0)
					table.PrimaryKey = new DataColumn[]{table.Columns["DocKey"]};

				if (selectedDocKey != null)
				{
					foreach (long docKey in selectedDocKey)
					{
						DataRow row = table.Rows.Find(docKey);

						if (row != null)
							row[checkEditColumnName] = true;
					}
				}
			}
			catch (SqlException ex)
			{
				CYDETOR.Data.DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Fixed header columns used by GetDocumentInfoTable and SaveDocumentInfoTable, followed by
		/// every PO UDF field, so both methods read and write the same column set.
		/// </summary>
		private string GetDocumentInfoColumns()
		{
			string columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, RoundAdj, "
				+ "FinalTotal, ShipVia, ShipInfo, Ref, RefDocNo, Remark1, Remark2, "
				+ "Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, "
				+ "InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, "
				+ "DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact";

			foreach (UDFColumn col in new UDFUtil(myDBSetting).GetUDF("PO"))
			{
				columns	+= ", " + col.FieldName;
			}

			return columns;
		}

		/// <summary>
		/// Null docKeys loads every order. Otherwise the keys are joined into one comma-separated
		/// string, passed as the single parameter to List, and only the PO rows whose DocKey comes
		/// back from it are returned.
		/// </summary>
		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string columns = GetDocumentInfoColumns();
			string commandText;

			if (docKeys == null)
			{
				commandText = string.Format("SELECT {0} FROM PO", columns);
				return myDBSetting.GetDataTable(commandText, true);
			}
			else
			{
				String strDocKeys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
                commandText = string.Format("SELECT {0} FROM PO WHERE DocKey IN (SELECT * FROM List(?))", columns);
				return myDBSetting.GetDataTable(commandText, true, strDocKeys);
			}
		}
	}
}
