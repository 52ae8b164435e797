/*
 * Reads and writes cancel-SO documents kept in the XS table, with their detail and package-detail
 * lines both kept in XSDTL. LoadData builds a DataSet of Master, Detail, PackageDetail and
 * FullTransferred tables. SaveData and DeleteData do all their writes through a transaction-bound
 * DBSetting and run script hooks: the Before and On hooks run inside the transaction, and the
 * After hooks run only after Commit. The listing and search methods assemble SQL by appending
 * WHERE or AND clauses for criteria, sales agent, user and date filters. They then fill a caller's
 * table keyed on DocKey and tag each row with its source SOs through GenerateTransferFrom.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	/// <summary>
	/// SQL implementation of CancelSOCommand; it relies on inherited members such as myDBSetting,
	/// myUDFUtil and the master, detail and package-detail load commands.
	/// </summary>
	public class CancelSOCommandSQL : CancelSOCommand
	{
		/// <summary>
		/// Internal, so code outside the assembly cannot construct it directly; the connection
		/// setting is simply handed to the base class.
		/// </summary>
		internal CancelSOCommandSQL(DBSetting dbSetting)
			: base(dbSetting)
		{
		}

		public override DataSet LoadData(long docKey)
		{
            // LoadData(string) passes -1 when no document number matches, so this path must also
            // cope with a key that finds no master row.
            DataSet resultDataSet = DocumentHelper.LoadMasterDetailData(myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

            // Package lines are loaded into their own table by a separate query, although they
            // share the XSDTL table with ordinary lines.
            myDBSetting.LoadDataSet(resultDataSet, "PackageDetail", myPackageDetailCommandSQL, true, new SqlParameter("@DocKey", docKey));
			// The last argument false creates the relation without constraints, so a package row
			// whose parent detail line is absent does not make the load fail.
			resultDataSet.Relations.Add("PackageDetailRelationship", resultDataSet.Tables["Detail"].Columns["dtlKey"], resultDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

			// UDF defaults are applied per table; PackageDetail uses the XSDTL definitions because
			// SaveData writes package lines back into XSDTL.
			myUDFUtil.SetDefaultValue("XS", resultDataSet.Tables["Master"]);
			myUDFUtil.SetDefaultValue("XSDTL", resultDataSet.Tables["Detail"]);
			myUDFUtil.SetDefaultValue("XSDTL", resultDataSet.Tables["PackageDetail"]);

			// Expression column evaluated by the DataTable, e.g. SubTotalExTax 100 and Tax 6 give
			// 106; it recomputes whenever either operand changes.
			resultDataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

			// Records which SO documents this XS document fully transferred from; the table is
			// renamed before it is added so other code can find it as "FullTransferred".
			DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "XS", docKey, new string[] { "SO" });
			fullTransferredTable.TableName = "FullTransferred";
			resultDataSet.Tables.Add(fullTransferredTable);
			

			return resultDataSet;
		}

		public override DataSet LoadData(string docNo)
		{
			// The ? placeholder takes docNo as a parameter; ExecuteScalar yields null when no row
			// matches, which is turned into key -1.
			object primaryKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM XS WHERE DocNo=?", docNo);
			if(primaryKey == null)
				return LoadData(-1L);
			else
				return LoadData(CYDETOR.Data.Convert.ToInt64(primaryKey));
		}

		/// <summary>
		/// Navigation helpers only differ in which XS key they fetch; LoadNext and LoadPrev look
		/// relative to the given document number.
		/// </summary>
		protected override long LoadFirst()
		{
			return DocumentHelper.GetFirstDocumentKey(myDBSetting, "XS");
		}

		protected override long LoadLast()
		{
			return DocumentHelper.GetLastDocumentKey(myDBSetting, "XS");
		}

		protected override long LoadNext(string docNo)
		{
			return DocumentHelper.GetNextDocumentKey(myDBSetting, "XS", docNo);
		}

		protected override long LoadPrev(string docNo)
		{
			return DocumentHelper.GetPrevDocumentKey(myDBSetting, "XS", docNo);
		}


        /// <summary>
        /// Clears the header-level forward link on every SO row that points to this XS document, so
        /// those SOs no longer appear fully transferred; it runs on the caller's transaction
        /// setting.
        /// </summary>
        protected override void RemoveLinkFromFullTransfer(DBSetting newDBSetting, long docKey)
        {
            newDBSetting.ExecuteNonQuery("UPDATE SO SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "XS", docKey);
        }
		
		/// <summary>
		/// Order matters: the script checks run first, then numbering, then side postings, then the
		/// three table saves, then Commit. The caller's own object is updated only after the
		/// transaction has ended.
		/// </summary>
		internal override void SaveData(CancelSO cancelSO)
		{
            string newDocNoIfAny = "";
            DataSet dataSet=null;
            DataRow masterRow;
            bool isNew = false;
            // The counter stays disabled for the whole transaction; the finally block re-enables
            // it, and the count is incremented once on the main setting after success.
            TransactionControl.DisableTransactionCounter();

            // Every write below goes through newDBSetting, so the writes become permanent only at
            // Commit.
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                CancelSOBeforeSaveEventArgs eventArgs = new CancelSOBeforeSaveEventArgs(cancelSO, newDBSetting);
                // The BeforeSave script can veto the save, either by setting ErrorMessage or by
                // setting myAbort.
                cancelSO.ScriptObject.RunMethod("BeforeSave", new System.Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                // A message becomes the exception text; an abort throws with an empty message.
                // Either way control leaves through finally without reaching Commit.
                if ((eventArgs.ErrorMessage != null) && (eventArgs.ErrorMessage.Length > 0))
                    throw new StandardApplicationException(eventArgs.ErrorMessage);
                if (eventArgs.myAbort)
                    throw new StandardApplicationException("");

                // The copy keeps the pending row states, so SimpleSaveDataSet still sees the
                // edits, while the user's DataSet stays unaccepted until the save has finished.
                dataSet = cancelSO.DataSet.Copy();

                // Wraps the copy with a command bound to the transaction, so the OnSave script
                // sees exactly the rows about to be written and can query within the same
                // transaction.
                CancelSO tempCancelSO = new CancelSO(CancelSOCommand.Create(newDBSetting), dataSet, cancelSO.Action);
                CancelSOOnSaveEventArgs afterEventArgs = new CancelSOOnSaveEventArgs(tempCancelSO, newDBSetting);
                cancelSO.ScriptObject.RunMethod("OnSave", new System.Type[] { afterEventArgs.GetType() }, new object[] { afterEventArgs });

                masterRow = dataSet.Tables["Master"].Rows[0];

                // "<<New>>" marks a document that has never been saved; a real number is assigned
                // only now, inside the transaction, from the XS numbering format and the document
                // date.
                isNew = masterRow["DocNo"].ToString() == "<<New>>";

                if (isNew)
                {
                    Document.Document document = Document.Document.CreateDocument(newDBSetting);
                    masterRow["DocNo"] = document.IncreaseNextNumber("XS", cancelSO.DocNoFormatName, CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                    
                    CancelSOEventArgs tempEventArgs= new CancelSOEventArgs(tempCancelSO);
                    // tempCancelSO wraps this same dataSet, and newDocNoIfAny is read only after
                    // the hook. A number changed by the script therefore becomes the one saved and
                    // shown.
                    cancelSO.ScriptObject.RunMethod("OnGetNewDocumentNo", new System.Type[] { tempEventArgs.GetType() }, new object[] { tempEventArgs });                 
                    
                    newDocNoIfAny = masterRow["DocNo"].ToString();
                }

                // Stores the description in the registry under CancelSODescriptionID, within the
                // same transaction.
                DBRegistry registry = DBRegistry.Create(newDBSetting);
                BaseRegistryID registryId = new CancelSODescriptionID();
                registryId.NewValue = masterRow["Description"].ToString();
                registry.SetValue(registryId);

                // IPHIST posting, transfer updates and the audit log all run before the table
                // saves, while masterRow still carries the state that DetermineEventType inspects.
                PostToIPHIST(dataSet, newDBSetting);
                UpdateToAllTransfer(newDBSetting, cancelSO);

                PostAuditLog(dataSet, newDBSetting, DocumentHelper.DetermineEventType(masterRow));

                // The master is saved first; Detail and PackageDetail are then both written to
                // XSDTL through the same SELECT.
                newDBSetting.SimpleSaveDataSet(dataSet, "Master", "SELECT * FROM XS");
                newDBSetting.SimpleSaveDataSet(dataSet, "Detail", "SELECT * FROM XSDTL");
                newDBSetting.SimpleSaveDataSet(dataSet, "PackageDetail", "SELECT * FROM XSDTL");
                // Removes the temporary copy kept under this DocKey once the real document is
                // written.
                TempDocument.Delete(newDBSetting, CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));

				// The only Commit; an exception thrown anywhere before it leaves the transaction
				// uncommitted.
				newDBSetting.Commit();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
            finally
            {
                // Runs on every exit, so the counter is never left disabled and the transaction is
                // always ended.
                TransactionControl.EnableTransactionCounter();
                newDBSetting.EndTransaction();
            }

			// Only a new document needs its number copied back; column-changed handling is
			// switched off so that this assignment is not treated as a user edit.
			if(isNew)
			{
				cancelSO.DisableColumnChanged();
				cancelSO.DocNo = newDocNoIfAny;
				cancelSO.EnableColumnChanged();
			}

			// Accepting changes on the user's DataSet marks all rows as saved; it is wrapped in
			// PauseUndo and ResumeUndo.
			cancelSO.PauseUndo();
            cancelSO.DataSet.AcceptChanges();
			cancelSO.ResumeUndo(false, false);
            
            UpdateFullTransferTableStatus(cancelSO.DataSet);

            // Runs on myDBSetting, not the ended transaction; the asynchronous update is given the
            // saved copy as NewOrUpdate.
            TransactionControl.IncTransactionCount(myDBSetting);
            DataSetUpdate.Update(myDBSetting, dataSet, CYDETOR.Application.AsyncDataSetUpdateAction.NewOrUpdate);

            CancelSOEventArgs afterEventArgs2 = new CancelSOEventArgs(cancelSO);
            // AfterSave receives the user's object, not tempCancelSO, and runs outside any
            // transaction.
            cancelSO.ScriptObject.RunMethod("AfterSave", new System.Type[] { afterEventArgs2.GetType() }, new object[] { afterEventArgs2 });	  
		}

		#region GetDocumentInfo
		/// <summary>
		/// Saves the edited info rows with the same column list used to load them; a concurrency
		/// conflict becomes a localized save-aborted message.
		/// </summary>
		public override void SaveDocumentInfoTable(DataTable table)
		{
			try
			{
				string fields = GetDocumentInfoColumns();
				myDBSetting.SimpleSaveDataTable(table, $"SELECT {fields} FROM XS");
			}
			catch(DBConcurrencyException)
			{
				throw new StandardApplicationException(Localizer.GetString(CancelSOStringId.InfoMessage_SaveAborted));
			}
		}

		private string GetDocumentInfoColumns()
		{
			// Fixed columns first; each XS UDF field is then appended, e.g. a UDF named X adds ",
			// X" after SalesExemptionExpiryDate.
			string columns = "DocKey, DocNo, DocDate, DebtorCode, DebtorName, SalesAgent, NetTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPhone1, DeliverFax1, DeliverContact, SalesExemptionNo, SalesExemptionExpiryDate";

			UDFUtil UDFUtil = new UDFUtil(myDBSetting);

			foreach(UDFColumn udfColumn in UDFUtil.GetUDF("XS"))
			{
				columns += ", " + udfColumn.FieldName;
			}

			return columns;
		}

		/// <summary>
		/// Null means every XS document. Otherwise the keys are joined into one comma-separated
		/// string, passed as a single parameter and expanded through List(?) in the IN clause.
		/// </summary>
		public override DataTable GetDocumentInfoTable(long[] docKeys)
		{
			string columns = GetDocumentInfoColumns();
			string cmd;

			if(docKeys == null)
			{
				cmd = $"SELECT {columns} FROM XS";
				return myDBSetting.GetDataTable(cmd, true);
			}
			else
			{
				string commaSeparatedDocKeys = StringHelper.ArrayListToCommaString(new ArrayList(docKeys));
				cmd = $"SELECT {columns} FROM XS WHERE DocKey IN (SELECT * FROM List(?))";
				return myDBSetting.GetDataTable(cmd, true, commaSeparatedDocKeys);
			}
		}
		#endregion

		protected internal override void DeleteData(long docKey)
		{
			// View returns null when the document no longer exists, which is reported as a
			// concurrency conflict.
			CancelSO cancelSO = View(docKey);
			if(cancelSO == null)
				throw new DBConcurrencyException();

			// The fiscal-year date check runs before any transaction is started, so an
			// out-of-range date stops the delete without touching the database.
			FiscalYear.CheckTransactionDate((DateTime)cancelSO.DocDate, "CancelSO", myDBSetting);

			DBSetting newDBSetting = myDBSetting.StartTransaction();
			try
			{
                CancelSOBeforeDeleteEventArgs eventArgs = new CancelSOBeforeDeleteEventArgs(cancelSO, newDBSetting);
                // Same veto rules as BeforeSave: a message or myAbort throws before anything is
                // written.
                cancelSO.ScriptObject.RunMethod("BeforeDelete", new System.Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                if ((eventArgs.ErrorMessage != null) && (eventArgs.ErrorMessage.Length > 0))
                    throw new StandardApplicationException(eventArgs.ErrorMessage);
                if (eventArgs.myAbort)
                    throw new StandardApplicationException("");

                // The audit entry is written while the document's data is still loaded in
                // cancelSO.
                PostAuditLog(cancelSO.DataSet, newDBSetting, AuditTrail.EventType.Delete);

                // Detail lines, which include package lines, are removed before their master row.
                newDBSetting.ExecuteNonQuery("DELETE FROM XSDTL WHERE DocKey=?", docKey);
				newDBSetting.ExecuteNonQuery("DELETE FROM XS WHERE DocKey=?", docKey);

                DeleteFromIPHIST(docKey, newDBSetting);

                // Reverses what UpdateToAllTransfer did on save, so source SOs lose their links to
                // this document.
                UndoUpdateToAllTransfer(newDBSetting, cancelSO);
                
                CancelSOOnDeleteEventArgs afterEventArgs = new CancelSOOnDeleteEventArgs(cancelSO, newDBSetting);
                // OnDelete still runs inside the transaction, so script work here commits or fails
                // together with the delete.
                cancelSO.ScriptObject.RunMethod("OnDelete", new System.Type[] { afterEventArgs.GetType() }, new object[] { afterEventArgs });

                newDBSetting.Commit();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				newDBSetting.EndTransaction();
			}

			// Runs only after EndTransaction, with the Delete action on the document's DataSet.
			DataSetUpdate.Update(myDBSetting, cancelSO.DataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);

            CancelSOEventArgs afterEventArgs2 = new CancelSOEventArgs(cancelSO);
            cancelSO.ScriptObject.RunMethod("AfterDelete", new System.Type[] { afterEventArgs2.GetType() }, new object[] { afterEventArgs2 });

		}

        /// <summary>
        /// Fills TransferFromDetail only when the caller's table has a TransferFrom column;
        /// otherwise the table is left untouched.
        /// </summary>
        private void GenerateTransferFrom(DataTable cmdTable)
        {
            if (cmdTable.Columns.Contains("TransferFrom"))
            {
                if (!cmdTable.Columns.Contains("TransferFromDetail"))
                {
                    cmdTable.Columns.Add("TransferFromDetail", typeof(string));
                }

                // First source: SO headers whose forward link points at an XS document, i.e. full
                // transfers, ordered by target key.
                DataTable tempDataTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM SO A WHERE A.ToDocType='XS' ORDER BY A.ToDocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, tempDataTable, "SO");

                // Second source: uncancelled SOs whose lines were copied into top-level XSDTL
                // lines (no ParentDtlKey) that are not marked as full transfers.
                tempDataTable = myDBSetting.GetDataTable("select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM SO A, SODTL B, XSDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='SO' ORDER BY C.DocKey", false);
                InvoicingCommonCommand.UpdateTransferFrom(cmdTable, tempDataTable, "SO");

                // Accepts the added column values so these computed annotations do not look like
                // pending edits.
                cmdTable.AcceptChanges();
            }
        }

        /// <summary>
        /// With isLoadSchema the "(1=0)" clause returns no rows, only the columns; it also means
        /// every later filter is joined with AND.
        /// </summary>
        public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
        {
            DataTable resultTable = new DataTable();
            string loadCommand = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            if (isLoadSchema)
            {
                loadCommand += " where (1=0) ";
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string sqlFilterByAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");

                // Each later filter starts with WHERE only when nothing earlier added one, e.g. no
                // schema and no agent filter plus a user filter X gives " WHERE X".
                if (sqlFilterByAgent != String.Empty)
                {
                    if (isLoadSchema)
                    {
                        loadCommand += " And " + sqlFilterByAgent;
                    }
                    else
                    {
                        loadCommand += " where " + sqlFilterByAgent;
                    }
                }

                string sqlFilterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                if (sqlFilterByUser.Length > 0)
                {
                    if (isLoadSchema || sqlFilterByAgent.Length > 0)
                    {
                        loadCommand += " AND " + sqlFilterByUser;
                    }
                    else
                    {
                        loadCommand += " WHERE " + sqlFilterByUser;
                    }
                }

                if (CmdFormStartupSetting != null && CmdFormStartupSetting.showInDays)
                {
                    if (isLoadSchema || sqlFilterByAgent.Length > 0 || sqlFilterByUser.Length > 0)
                    {
                        loadCommand += " AND ";
                    }
                    else
                    {
                        loadCommand += " WHERE ";
                    }

                    // Style 111 keeps only the date part. With days 0 the cut-off is today; with
                    // days 7 the interpolated text reads "GETDATE() -7", i.e. seven days back.
                    if (CmdFormStartupSetting.days == 0)
                    {
                        loadCommand += "XS.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
                    }
                    else
                    {
                        loadCommand += $"XS.DocDate>= CONVERT(VARCHAR(10), GETDATE() {-CmdFormStartupSetting.days}, 111)";
                    }

                }

                cmd.CommandText = loadCommand;

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(cmd);
                detailDataAdapter.Fill(resultTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
            }

            // DocKey becomes the primary key before GenerateTransferFrom runs, so rows can be
            // found by key.
            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
            GenerateTransferFrom(resultTable);
            return resultTable;
        }

        public override void BasicSearch(CancelSOCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string loadCommand = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // MatchAll false makes the criteria match on any term, so UDF terms below are
                // joined with OR as well.
                criteria.MatchAll = false;
                string searchCommand = criteria.BuildSQL(cmd);

                string tempSearchCmd = searchCommand;
                // Drops the last character of the built condition, and a ")" is added back after
                // the UDF terms. For example "(A OR B)" becomes "(A OR B OR udf)", keeping UDF
                // terms inside the same group.
                if (tempSearchCmd.Length != 0)
                    tempSearchCmd = tempSearchCmd.Remove(tempSearchCmd.Length - 1, 1);

                 if (criteria.UDF.Length > 0)
                 {
                     CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                     // Header UDF conditions are built against XS, and those below against XSDTL;
                     // both use the same cmd, so their parameters collect on the one command.
                     string udfCMD = udfUtil.GenerateUDFSearchString(cmd, "XS", "XS", criteria.UDF);

                     if (udfCMD.Trim().Length > 0)
                     {
                         if (tempSearchCmd.Length == 0)
                             tempSearchCmd = udfCMD;
                         else
                             tempSearchCmd += " OR " + udfCMD;
                     }
                 }
      
                 if (criteria.DetailUDF.Length > 0)
                {
                    CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                    string udfCMD = udfUtil.GenerateUDFSearchString(cmd, "XSDTL", "XSDTL", criteria.DetailUDF);

                    if (udfCMD.Trim().Length > 0)
                    {
                        if (tempSearchCmd.Length == 0)
                            tempSearchCmd = udfCMD;
                        else
                            tempSearchCmd += " OR " + udfCMD;
                    }

                }

                if (searchCommand.Length != 0)
                    tempSearchCmd += ")";

                string sqlFilterByAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");
                if (sqlFilterByAgent.Length > 0)
                {
                    if (tempSearchCmd.Length == 0)
                        tempSearchCmd = sqlFilterByAgent;
                    else
                        tempSearchCmd = "(" + tempSearchCmd + ")" + " AND " + "(" + sqlFilterByAgent + ")";
                }

                if (tempSearchCmd.Length != 0)
                {
                    // The subquery joins XS to XSDTL, so a match on any detail line selects the
                    // document, and IN collapses multiple matching lines to one row.
                    loadCommand += string.Format(" WHERE XS.DocKey IN (Select XS.DocKey From XS, XSDTL Where XS.DocKey = XSDTL.DocKey And {0} )", tempSearchCmd);
                }

                string sqlFilterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                if (sqlFilterByUser.Length > 0)
                {
                    if (tempSearchCmd.Length > 0)
                    {
                        loadCommand += " AND " + sqlFilterByUser;
                    }
                    else
                    {
                        loadCommand += " WHERE " + sqlFilterByUser;
                    }
                }

                cmd.CommandText = loadCommand;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(cmd);
                long[] checkEditedKeys = null;
                // Without KeepSearchResult the old results are cleared; otherwise the DocKeys of
                // checked rows are remembered so they can be re-checked after the fill.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] drs = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkEditedKeys = new long[drs.Length];
                    for (int i = 0; i < drs.Length; i++)
                    {
                        checkEditedKeys[i] = CYDETOR.Data.Convert.ToInt64(drs[i]["DocKey"]);
                    }
                }

                conn.Open();
                detailDataAdapter.Fill(resultDataTable);

                // The key is set only once; on later fills it lets Fill update rows with an
                // existing DocKey instead of adding duplicates.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkEditedKeys != null)
                {
                    foreach (long docKey in checkEditedKeys)
                    {
                        // Rows missing after the new fill are skipped.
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
            }

            GenerateTransferFrom(resultDataTable);
        }
		
		public override void AdvanceSearch(CancelSOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
            string loadCommand = this.BuildSalesSQLFromCommaSeparatedString(columnName, false);

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                string searchCommand = criteria.BuildSQL(cmd);
                string sqlFilterByAgent = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");

                // The subquery always adds a WHERE, so the agent and user filters below are always
                // joined with AND. Aliases A and B, plus the Debtor and Area joins, are there for
                // the criteria text to reference.
                if (searchCommand != string.Empty)
                {
                    loadCommand += string.Format(" WHERE XS.DocKey In (Select A.DocKey From XS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN XSDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, searchCommand);
                }
                else
                {
                    loadCommand += string.Format(" WHERE XS.DocKey In (Select A.DocKey From XS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN XSDTL B ON (A.DocKey = B.DocKey) )", columnName);
                }

                if (sqlFilterByAgent != String.Empty)
                {
                    loadCommand += " AND " + sqlFilterByAgent;
                }

                string sqlFilterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                if (sqlFilterByUser.Length > 0)
                {
                    loadCommand += " AND " + sqlFilterByUser;
                }

                cmd.CommandText = loadCommand;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(cmd);

                long[] checkEditedKeys = null;
                // Same keep-and-recheck handling as BasicSearch.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] drs = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    checkEditedKeys = new long[drs.Length];
                    for (int i = 0; i < drs.Length; i++)
                    {
                        checkEditedKeys[i] = CYDETOR.Data.Convert.ToInt64(drs[i]["DocKey"]);
                    }
                }

                conn.Open();
                detailDataAdapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (checkEditedKeys != null)
                {
                    foreach (long docKey in checkEditedKeys)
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
            }

            GenerateTransferFrom(resultDataTable);
		}

        /// <summary>
        /// With isLoadSchema no key is needed: FillSchema returns an empty table carrying the SODTL
        /// columns.
        /// </summary>
        internal override DataTable LoadSalesOrderItemQty(object FromDocDtlKey, bool isLoadSchema)
        {
            string loadCommand;

            if (!isLoadSchema)
            {
                // UPDLOCK and ROWLOCK request an update lock on just this SODTL row while it is
                // read, by its detail key.
                loadCommand = "Select * From SODTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
            }
            else
            {
                loadCommand = "Select * From SODTL";
            }
            
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(loadCommand, conn);

            if (!isLoadSchema)
            {
                // The key is bound as BigInt and is only added when a row is actually being read.
                cmd.Parameters.Add("@FromDocDtlKey", System.Data.SqlDbType.BigInt).Value = FromDocDtlKey;
            }
            
            try
            {
                conn.Open();
                SqlDataAdapter detailDataAdapter = new SqlDataAdapter(cmd);
                DataTable FromItem = new DataTable();
                if (!isLoadSchema)
                {
                    detailDataAdapter.Fill(FromItem);
                }
                else
                {
                    detailDataAdapter.FillSchema(FromItem, SchemaType.Mapped);
                }

                return FromItem;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // After HandleSqlException returns, the caller receives null rather than a table.
                return null;
            }
            finally
            {
                conn.Close();
            }

        }	
	}
}
