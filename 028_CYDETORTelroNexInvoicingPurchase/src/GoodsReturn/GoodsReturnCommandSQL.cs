/*
 * Builds and runs SQL Server queries for goods return documents kept in the GT (master) and GTDTL
 * (detail) tables, and saves or deletes those documents inside a database transaction. The list
 * and search methods start from a select of the requested columns, add WHERE/AND clauses for the
 * purchase-agent filter, the per-user filter and an optional date window, fill a DataTable keyed
 * on DocKey, and then fill in transfer-from text from the GR documents linked to each row.
 * LoadData combines master, detail, package detail, full-transfer and serial-number tables into
 * one DataSet. SaveData and DeleteData run script hooks around the stock, costing and
 * serial-number postings and write the rows only after those postings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using CYDETOR.TelroNex.UDF;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	/// <summary>
	/// SQL Server implementation of the goods return command; every query it builds runs against
	/// the connection string or transaction held in myDBSetting.
	/// </summary>
	public class GoodsReturnCommandSQL : GoodsReturnCommand
	{

	    #region Constructor
	    internal GoodsReturnCommandSQL(DBSetting dbSetting)
	        : base(dbSetting)
	    {
	    }
	    #endregion

	    #region Hook Methods
	    /// <summary>
	    /// Returns the master list for the requested columns. With isLoadSchema the base select
	    /// gets "where (1=0)", so no rows come back and only the columns are loaded. Each later
	    /// filter is joined with AND if a WHERE already exists and with WHERE otherwise. For
	    /// example, with no schema load, no agent filter and a user filter X, the text ends in "
	    /// WHERE X".
	    /// </summary>
	    public override DataTable LoadAllMasterData(string columnName, bool isLoadSchema)
	    {
	        DataTable resultDataTable;
	        resultDataTable = new DataTable();
	        string selectSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

	        if (isLoadSchema)
	            selectSql += " where (1=0) ";

	        SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
	        try
	        {
	            myConn.Open();

	            SqlCommand cmd = new SqlCommand();
	            cmd.Connection = myConn;

	            // The agent filter is built against cmd, the same command that later runs the
	            // query, and an empty result means no agent restriction.
	            String userAgent = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GT.PurchaseAgent");
	            if (userAgent != string.Empty)
	            {
	                if (isLoadSchema)
	                    selectSql = selectSql + " And " + userAgent;
	                else
	                    selectSql = selectSql + " where " + userAgent;
	            }


	            String filteredSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "GT");
	            if (filteredSQL.Length > 0)
	            {
	                if (isLoadSchema || (userAgent.Length > 0))
	                    selectSql = selectSql + " AND " + filteredSQL;
	                else
	                    selectSql = selectSql + " WHERE " + filteredSQL;
	            }

	            // The optional date window keeps documents dated on or after a start date. CONVERT
	            // style 111 turns the date into yyyy/mm/dd text with no time, so the window starts
	            // at midnight. With days = 7 the text is "GETDATE() -7", which subtracts seven
	            // days, and with days = 0 it starts today.
	            if(this.CmdFormStartupSetting  != null  && this.CmdFormStartupSetting.showInDays)
	            {
	                if(isLoadSchema  || (userAgent.Length > 0) || (filteredSQL.Length > 0))
	                    selectSql += " AND ";
	                else
	                    selectSql += " WHERE ";

	                if(this.CmdFormStartupSetting.days == 0 )
	                    selectSql += "GT.DocDate>= CONVERT(VARCHAR(10), GETDATE(), 111)";
	                else
	                    selectSql += string.Format("GT.DocDate>= CONVERT(VARCHAR(10), GETDATE() {0}, 111)",(-this.CmdFormStartupSetting.days));

	            }

	            cmd.CommandText = selectSql;
	            SqlDataAdapter da = new SqlDataAdapter(cmd);
	            da.Fill(resultDataTable);
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	            throw;
	        }
	        finally
	        {
	            myConn.Close();
	        }

	        // DocKey becomes the primary key only after the fill, so rows can be found by key once
	        // the columns exist.
	        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

	        GenerateTransferFrom(resultDataTable);

	        return resultDataTable;
	    }

	    /// <summary>
	    /// Quick search: the criteria are OR-joined (MatchAll is false) and matched against master
	    /// and detail columns, and the matching documents are filled into the caller's
	    /// resultDataTable.
	    /// </summary>
	    public override void BasicSearch(GoodsReturnCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
	    {
	        String selectSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
	        SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
	        try
	        {
	            SqlCommand myCmd = new SqlCommand();
	            myCmd.Connection = myConn;

	            criteria.MatchAll = false;
	            // The fragment from BuildSQL loses its last character here, and a ")" is added
	            // back after any UDF terms, so master and detail UDF matches join the same OR
	            // group. For example, "(A OR B)" becomes "(A OR B OR udf)".
	            string basicSearchPart = criteria.BuildSQL(myCmd);
	            string fieldSearch = basicSearchPart;
	            if (fieldSearch .Length != 0)
	                fieldSearch = fieldSearch.Remove(fieldSearch.Length - 1, 1);
    			
	            if (criteria.UDF.Length > 0)
	            {
	                String udfSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(myCmd, "GT", "GT", criteria.UDF);
	                if (udfSearch.Trim().Length > 0)
	                {
	                    if (fieldSearch.Length == 0)
	                        fieldSearch = udfSearch;
	                    else
	                        fieldSearch = fieldSearch + " OR " + udfSearch;
	                }
	            }

	            if (criteria.DetailUDF.Length > 0)
	            {
	                String udfSearch = new UDFUtil(myDBSetting).GenerateUDFSearchString(myCmd, "GTDTL", "GTDTL", criteria.DetailUDF);
	                if (udfSearch.Trim().Length > 0)
	                {
	                    if (fieldSearch.Length == 0)
	                        fieldSearch = udfSearch;
	                    else
	                        fieldSearch = fieldSearch + " OR " + udfSearch;
	                }
	            }

	            if (basicSearchPart.Length != 0)
	                fieldSearch += ")";

	            // When both are present, the agent filter is ANDed around the whole OR group, so
	            // it restricts every match and doesn't become just one more alternative.
	            String userAgent = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(myCmd, "GT.PurchaseAgent");
	            if (userAgent.Length > 0)
	            {
	                if (fieldSearch.Length == 0)
	                    fieldSearch = userAgent;
	                else
	                    fieldSearch = string.Format("({0}) AND ({1})", fieldSearch, userAgent);
	            }


	            // The GT/GTDTL join lets a match on any detail line select its document, and the
	            // IN keeps one master row per document even when several lines match.
	            if (fieldSearch.Length != 0)
	                selectSql += String.Format(" WHERE GT.DocKey IN (Select GT.DocKey From GT, GTDTL Where GT.DocKey = GTDTL.DocKey And {0} )" , fieldSearch);


	            String filteredSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "GT");
	            if (filteredSQL.Length > 0)
	            {
	                if (fieldSearch.Length > 0)
	                    selectSql = selectSql + " AND " + filteredSQL;
	                else
	                    selectSql = selectSql + " WHERE " + filteredSQL;
	            }



	            myCmd.CommandText = selectSql;
	            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

	            SqlDataAdapter da = new SqlDataAdapter(myCmd);

	            // With KeepSearchResult the old rows stay, and the DocKeys of rows ticked in
	            // checkEditColumnName are recorded. After the fill those rows are looked up by key
	            // and ticked again. Without it the table is cleared first.
	            long[] currentCheckDocKeys = null;
	            if (!criteria.KeepSearchResult)
	                resultDataTable.Clear();
	            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
	            {
	                DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
	                currentCheckDocKeys = new long[checkedRows.Length];
	                for (int i = 0; i < checkedRows.Length; i++)
	                    currentCheckDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
	            }
    			
	            myConn.Open();
	            da.Fill(resultDataTable);
	            // The primary key is set only on the first fill, and Rows.Find below depends on
	            // it.
	            if (resultDataTable.PrimaryKey.Length == 0)
	                resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

	            if (currentCheckDocKeys != null)
	                foreach (long docKey in currentCheckDocKeys)
	                {
	                    DataRow row = resultDataTable.Rows.Find(docKey);
	                    if (row != null)
	                        row[checkEditColumnName] = true;
	                }
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	            throw;
	        }
	        finally
	        {

	            myConn.Close();
	        }

	        GenerateTransferFrom(resultDataTable);
	        return;
	    }

	    /// <summary>
	    /// Advanced search: a WHERE with an IN subquery is always added, even with no criteria, so
	    /// the agent and user filters can always be joined with AND. The subquery left-joins
	    /// Creditor and Area as A and B, so criteria may use creditor and area columns. With empty
	    /// criteria it matches every GT row.
	    /// </summary>
	    public override void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
	    {

	        String selectSql = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

	        SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
	        try
	        {
	            SqlCommand myCmd = new SqlCommand();
	            myCmd.Connection = myConn;

	            string fieldSearch = criteria.BuildSQL(myCmd);

	            String userAgent = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(myCmd, "GT.PurchaseAgent");
	            if (fieldSearch != string.Empty)
	                selectSql += string.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, fieldSearch);
	            else
	                selectSql += string.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey))", columnName);

	            if (userAgent != string.Empty)
	                selectSql = selectSql + " AND " + userAgent;

	            String filteredSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "GT");
	            if (filteredSQL.Length > 0)
	                selectSql = selectSql + " AND " + filteredSQL;

	            myCmd.CommandText = selectSql;
	            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

	            SqlDataAdapter da = new SqlDataAdapter(myCmd);

	            // Same keep-and-retick handling of earlier results as in BasicSearch.
	            long[] currentCheckDocKeys = null;
	            if (!criteria.KeepSearchResult)
	                resultDataTable.Clear();
	            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
	            {
	                DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
	                currentCheckDocKeys = new long[checkedRows.Length];
	                for (int i = 0; i < checkedRows.Length; i++)
	                    currentCheckDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
	            }

	            myConn.Open();
	            da.Fill(resultDataTable);
	            if (resultDataTable.PrimaryKey.Length == 0)
	                resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

	            if (currentCheckDocKeys != null)
	                foreach (long docKey in currentCheckDocKeys)
	                {
	                    DataRow row = resultDataTable.Rows.Find(docKey);
	                    if (row != null)
	                        row[checkEditColumnName] = true;
	                }
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	            throw;
	        }
	        finally
	        {
	            myConn.Close();
	        }

	        GenerateTransferFrom(resultDataTable);
	        return;
	    }

	    /// <summary>
	    /// The relation links Detail.dtlKey to PackageDetail.ParentDtlKey with createConstraints
	    /// false, so no foreign-key constraint is enforced on the loaded tables. Default UDF values
	    /// are applied to all three row tables. SubTotalWithTax is an expression column computed
	    /// from SubTotalExTax + Tax and is never read from the database.
	    /// </summary>
	    public override DataSet LoadData(long docKey)
	    {
	        DataSet dataSet = DocumentHelper.LoadMasterDetailData(this.myDBSetting, docKey, myMasterCommandSQL, myDetailCommandSQL);

	        myDBSetting.LoadDataSet(dataSet, "PackageDetail", myPackageDetailCommandSQL, true,
	            new SqlParameter("@DocKey", docKey));


	        dataSet.Relations.Add("PackageDetailRelationship", dataSet.Tables["Detail"].Columns["dtlKey"]
	            , dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

	        this.myUDFUtil.SetDefaultValue("GT", dataSet.Tables["Master"]);
	        this.myUDFUtil.SetDefaultValue("GTDTL", dataSet.Tables["Detail"]);
	        this.myUDFUtil.SetDefaultValue("GTDTL", dataSet.Tables["PackageDetail"]);
	        //Computed Columns
	        dataSet.Tables["Detail"].Columns.Add("SubTotalWithTax", typeof(decimal), "SubTotalExTax + Tax");

	        //分批转仓 Table
	        DataTable fullTransferredTable = FullTransferHelper.GetFullTransferredTable(myDBSetting, "GT", docKey, "GR");
	        // The full-transfer table is renamed to FullTransferred, the name under which it is
	        // added to the DataSet.
	        fullTransferredTable.TableName = "FullTransferred";
	        dataSet.Tables.Add(fullTransferredTable);

	        dataSet.Tables.Add(SerialNumberHelper.GetSNTransByDocKey(this.myDBSetting, docKey));
    	    

	        return dataSet;
	    }
    	
	    /// <summary>
	    /// Looks up the DocKey for the document number, and passes -1 when no GT row has that
	    /// number.
	    /// </summary>
	    public override DataSet LoadData(string docNo)
	    {
	        object docKey = myDBSetting.ExecuteScalar("SELECT DocKey FROM GT WHERE DocNo=?", docNo);

	        if (docKey == null)
	            return LoadData(-1);

	        return LoadData(Convert.ToInt64(docKey));
	    }

	    /// <summary>
	    /// Every change is made on a copy of the document's DataSet inside one transaction. The
	    /// original keeps its row states until the transaction ends, and only then are its changes
	    /// accepted.
	    /// </summary>
	    internal override void SaveData(GoodsReturn goodsReturn)
	    {
	        string strDocNo = "";
	        DataSet clonedDataSet = null;
	        DataRow masterRow;
	        bool isNewDocument = false;

	        // The transaction counter is turned off for the length of the transaction and turned
	        // back on in the finally. It is then raised once, through myDBSetting, after the save.
	        TransactionControl.DisableTransactionCounter();
	        DBSetting trans = this.myDBSetting.StartTransaction();
	        try
	        {
	            // A BeforeSave script can stop the save: a non-empty ErrorMessage throws with that
	            // message, and myAbort throws with an empty message. Either way nothing has been
	            // written yet.
	            GoodsReturnBeforeSaveEventArgs args = new GoodsReturnBeforeSaveEventArgs(goodsReturn, trans);
	            goodsReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
	            if ((!String.IsNullOrEmpty(args.ErrorMessage)))
	                throw new StandardApplicationException(args.ErrorMessage);
	            else if (args.myAbort)
	                throw new StandardApplicationException("");

	            // DataSet.Copy keeps the row states, so the postings below can still tell added,
	            // modified and original values apart on the copy.
	            clonedDataSet = goodsReturn.DataSet.Copy();
	            GoodsReturn goodsReturnClone = new GoodsReturn(GoodsReturnCommand.Create(trans), clonedDataSet, goodsReturn.Action);

	            GoodsReturnOnSaveEventArgs allArgs = new GoodsReturnOnSaveEventArgs(goodsReturnClone, trans);
	            goodsReturn.ScriptObject.RunMethod("OnSave", new Type[] { allArgs.GetType() }, new object[] { allArgs });

	            masterRow = clonedDataSet.Tables["Master"].Rows[0];
	            // "<<New>>" in DocNo marks an unsaved document. Its number comes from the GT
	            // numbering for DocNoFormatName and DocDate, and the OnGetNewDocumentNo script may
	            // change it before strDocNo is read.
	            isNewDocument = (masterRow["DocNo"].ToString() == "<<New>>");

	            if (isNewDocument)
	            {
	                CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(trans);
	                masterRow["DocNo"] = document.IncreaseNextNumber("GT", goodsReturn.DocNoFormatName, Convert.ToDateTime(masterRow["DocDate"]));

	                GoodsReturnEventArgs eventArgs = new GoodsReturnEventArgs(goodsReturnClone);
	                goodsReturn.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
	                strDocNo = masterRow["DocNo"].ToString();
	            }

	            // The master description is stored in the registry under GoodsReturnDescriptionID
	            // as part of the same transaction.
	            DBRegistry registry = DBRegistry.Create(trans);
	            BaseRegistryID regid = new GoodsReturnDescriptionID();
	            regid.NewValue = masterRow["Description"].ToString();
	            registry.SetValue(regid);

	            // The audit trail is turned off during the postings and turned back on in the
	            // finally, even if a posting throws. The document's own audit entry is written
	            // later by PostAuditLog.
	            AuditTrail.DisableAuditTrail();
	            try
	            {
	                this.PostToIPHIST(clonedDataSet, trans);
	                this.SaveSerialNo(clonedDataSet, trans);
	                this.PostToStockCosting(clonedDataSet, trans);

	                ItemPackageHelper.UpdateItemPackagePurchasedQty(trans, masterRow, clonedDataSet.Tables["Detail"], "GT");

	                // Serial numbers are cancelled or restored only when Cancelled differs between
	                // the original and current versions of a modified master row.
	                if (masterRow.RowState == DataRowState.Modified)
	                {
	                    bool oldValue = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
	                    bool newValue = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Current]);

	                    if (oldValue != newValue)
	                        this.CancelUncancelSerialNo(clonedDataSet, trans, newValue);
	                }

	            }
	            finally
	            {
	                AuditTrail.EnableAuditTrail();
	            }

	            this.UpdateToAllTransfer(trans, goodsReturn);

	            PostAuditLog(clonedDataSet, trans, DocumentHelper.DetermineEventType(masterRow));               

	            // Master is written before Detail. PackageDetail rows are also written to GTDTL,
	            // because they are detail lines that have a parent line.
	            trans.SimpleSaveDataSet(clonedDataSet, "Master", @"SELECT * FROM GT");
	            trans.SimpleSaveDataSet(clonedDataSet, "Detail", @"SELECT * FROM GTDTL");
	            trans.SimpleSaveDataSet(clonedDataSet, "PackageDetail", @"SELECT * FROM GTDTL");
                
	            TempDocument.Delete(trans, Convert.ToInt64(masterRow["DocKey"]));

	            trans.Commit();
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	        }
	        finally
	        {
	            TransactionControl.EnableTransactionCounter();
	            trans.EndTransaction();
	        }

	        // The new number is copied back to the original document with column-changed handling
	        // turned off, so setting DocNo triggers no handlers.
	        if (isNewDocument)
	        {
	            goodsReturn.DisableColumnChanged();
	            goodsReturn.DocNo = strDocNo;
	            goodsReturn.EnableColumnChanged();
	        }

	        // Accepting changes is wrapped in PauseUndo/ResumeUndo, so the undo history is not
	        // changed by it.
	        goodsReturn.PauseUndo();
	        goodsReturn.DataSet.AcceptChanges();
	        goodsReturn.ResumeUndo(false, false);
    			
	        //分批转仓 Table状态 Commit
	        this.UpdateFullTransferTableStatus(goodsReturn.DataSet);

	        TransactionControl.IncTransactionCount(myDBSetting);

	        // The copied DataSet, which carries the final DocNo, is passed to the asynchronous
	        // dataset update. AfterSave gets the original document.
	        DataSetUpdate.Update(myDBSetting, clonedDataSet, AsyncDataSetUpdateAction.AddOrModify);

	        GoodsReturnEventArgs e2 = new GoodsReturnEventArgs(goodsReturn);
	        goodsReturn.ScriptObject.RunMethod("AfterSave", new Type[] { e2.GetType() }, new object[] { e2 });
	    }

	    /// <summary>
	    /// Writes the document-info columns, including the GT UDF fields, back to GT. A concurrency
	    /// conflict becomes a localized save-aborted message.
	    /// </summary>
	    public override void SaveDocumentInfoTable(DataTable table)
	    {
	        try
	        {
	            String columns = GetDocumentInfoColumns();
	            this.myDBSetting.SimpleSaveDataTable(table, String.Format("SELECT {0} FROM GT", columns));
	        }
	        catch (DBConcurrencyException)
	        {
	            throw new StandardApplicationException(Localizer.GetString(GoodsReturnStringId.InfoMessage_SaveAborted));
	        }
	    }

	    /// <summary>
	    /// Deletes a document: it is loaded with Edit, and null means it no longer exists, which is
	    /// reported as a concurrency error. The fiscal-year check runs before the transaction
	    /// starts.
	    /// </summary>
	    protected internal override void DeleteData(long docKey)
	    {
	        GoodsReturn document = Edit(docKey);

	        if (document == null)
	            throw (new DBConcurrencyException());

	        this.FiscalYear.CheckTransactionDate((DateTime)document.DocDate, "GoodsReturn", myDBSetting);

	        DBSetting trans = this.myDBSetting.StartTransaction();

	        try
	        {
	            GoodsReturnBeforeDeleteEventArgs beforeDeletedArgs = new GoodsReturnBeforeDeleteEventArgs(document, trans);
	            document.ScriptObject.RunMethod("BeforeDelete", new Type[] { beforeDeletedArgs.GetType() }, new object[] { beforeDeletedArgs });
	            if ((!String.IsNullOrEmpty(beforeDeletedArgs.ErrorMessage)))
	                throw new StandardApplicationException(beforeDeletedArgs.ErrorMessage);
	            else if (beforeDeletedArgs.myAbort)
	                throw new StandardApplicationException("");

	            // Package purchased quantities are reversed only for documents that are not
	            // cancelled.
	            if (!document.Cancelled)
	                ItemPackageHelper.ReverseUpdateItemPackagePurchasedQty(trans, document.MasterRow, document.DataTableDetail, "GT");

	            AuditTrail.DisableAuditTrail();
	            try
	            {
	                this.DeleteFromIPHIST(docKey, trans);
	                this.DeleteFromStockCosting(docKey, trans);
	                this.DeleteSerialNo(document.DataSet, trans);
	            }
	            finally
	            {
	                AuditTrail.EnableAuditTrail();
	            }

	            PostAuditLog(document.DataSet, trans, AuditTrail.EventType.Delete);

	            // Detail rows are deleted before the master row. The transfer updates are then
	            // undone inside the same transaction, before the OnDelete script runs.
	            trans.ExecuteNonQuery("DELETE FROM GTDTL WHERE DocKey=?", docKey);
	            trans.ExecuteNonQuery("DELETE FROM GT WHERE DocKey=?", docKey);
	            this.UndoUpdateToAllTransfer(trans, document);

                
	            GoodsReturnOnDeleteEventArgs eventArgs = new GoodsReturnOnDeleteEventArgs(document, trans);
	            document.ScriptObject.RunMethod("OnDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

	            trans.Commit();
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	        }
	        finally
	        {
	            trans.EndTransaction();
	        }

	        // The asynchronous dataset update and the AfterDelete script run only after the
	        // transaction ends.
	        DataSetUpdate.Update(myDBSetting, document.DataSet, AsyncDataSetUpdateAction.DeleteRow);

	        GoodsReturnEventArgs afterDeletedArgs = new GoodsReturnEventArgs(document);
	        document.ScriptObject.RunMethod("AfterDelete", new Type[] { afterDeletedArgs.GetType() }, new object[] { afterDeletedArgs });
	    }

	    protected override long LoadFirst()
	    {
	        return DocumentHelper.GetFirstDocumentKey(myDBSetting, "GT");
	    }

	    protected override long LoadLast()
	    {
	        return DocumentHelper.GetLastDocumentKey(myDBSetting, "GT");
	    }

	    /// <summary>
	    /// Next and previous are found relative to a document number, and first and last over the
	    /// whole GT table.
	    /// </summary>
	    protected override long LoadNext(string docNo)
	    {
	        return DocumentHelper.GetNextDocumentKey(myDBSetting, "GT", docNo);
	    }

	    protected override long LoadPrev(string docNo)
	    {
	        return DocumentHelper.GetPrevDocumentKey(myDBSetting, "GT", docNo);
	    }

	    /// <summary>
	    /// Clears the To* link on every GR row that points to this GT document, so those GR rows no
	    /// longer link to it.
	    /// </summary>
	    protected override void RemoveLinkFromFullTransfer(DBSetting trans, long docKey)
	    {
	        trans.ExecuteNonQuery("UPDATE GR SET ToDocType=NULL, ToDocKey=NULL, ToDtlKey=NULL WHERE ToDocType=? AND ToDocKey=?", "GT", docKey);
	    }

	    internal override DataTable GetItemQty(object FromDocDtlKey, string cmdTxtSql)
	    {
	        SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);
	        SqlCommand myCmd = new SqlCommand(cmdTxtSql, myConn);
	        myCmd.Parameters.Add("@FromDocDtlKey", SqlDbType.BigInt).Value = FromDocDtlKey;
	        try
	        {
	            myConn.Open();
	            SqlDataAdapter da = new SqlDataAdapter(myCmd);
	            DataTable resultTable = new DataTable();
	            da.Fill(resultTable);
	            return resultTable;
	        }
	        catch (SqlException e)
	        {
	            CYDETOR.Data.DataError.HandleSqlException(e);
	            throw;
	        }
	        finally
	        {
	            myConn.Close();
	            myConn.Dispose();
	        }
	    }

	    internal override DataTable GetPurchaseInvoiceItemQty(object FromDocDtlKey)
	    {
	        // Reads the GRDTL line with UPDLOCK and ROWLOCK hints.
	        string cmdTxtSql = " Select * From GRDTL WITH (UPDLOCK, ROWLOCK) where DtlKey = @FromDocDtlKey";
	        return GetItemQty(FromDocDtlKey, cmdTxtSql);
	    }

	    /// <summary>
	    /// A null key array returns info for every GT document. Otherwise the keys are joined by
	    /// StringHelper into one comma string and passed as the single parameter to List.
	    /// </summary>
	    public override DataTable GetDocumentInfoTable(long[] docKeys)
	    {
	        String columns = GetDocumentInfoColumns();
	        if (docKeys == null)
	        {
	            string selectSql = String.Format("SELECT {0} FROM GT", columns);
	            return this.myDBSetting.GetDataTable(selectSql, true);
	        }

	        string docKeyList = StringHelper.ArrayListToCommaString(new System.Collections.ArrayList(docKeys));
	        string listSql = String.Format("SELECT {0} FROM GT WHERE DocKey IN (SELECT * FROM List(?))", columns);
	        return this.myDBSetting.GetDataTable(listSql, true, docKeyList);
	    }

	    #endregion

	    private string GetDocumentInfoColumns()
	    {
	        // The fixed column list is followed by each UDF field defined for GT, in the order
	        // GetUDF returns them.
	        string columns = "DocKey, DocNo, DocDate, CreditorCode, CreditorName, PurchaseAgent, NetTotal, Ref, RefDocNo, Remark1, Remark2, Remark3, Remark4, Phone1, Fax1, Attention, InvAddr1, InvAddr2, InvAddr3, InvAddr4, Note";
	        foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("GT"))
	            columns = columns + ", " + udfColumn.FieldName;
	        return columns;
	    }

	    /// <summary>
	    /// Runs only when the table has a TransferFrom column. TransferFromDetail is added if it is
	    /// missing, and both columns are filled by UpdateTransferFrom from two GR sources.
	    /// </summary>
	    private void GenerateTransferFrom(DataTable cmdTable)
	    {
	        if (cmdTable.Columns.Contains("TransferFrom"))
	        {
	            if (!cmdTable.Columns.Contains("TransferFromDetail"))
	                cmdTable.Columns.Add("TransferFromDetail", typeof(string));

	            DataTable transferTable = myDBSetting.GetDataTable(@"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, A.ToDocKey FROM GR A WHERE A.ToDocType='GT' ORDER BY A.ToDocKey", false);
	            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferTable, "GR");

	            // Second source: GR documents linked through detail lines, where
	            // GTDTL.FromDocDtlKey matches GRDTL.DtlKey. Only GR documents that are not
	            // cancelled count, and only top-level, non-full-transfer GT lines that came from
	            // GR.
	            transferTable = myDBSetting.GetDataTable(@"select distinct A.DocKey AS FromDocKey, A.DocNo AS FromDocNo, C.DocKey AS ToDocKey FROM GR A, GRDTL B, GTDTL C WHERE A.Cancelled='F' AND A.DocKey=B.DocKey AND B.DtlKey=C.FromDocDtlKey AND C.FullTransferOption IS NULL AND C.ParentDtlKey IS NULL AND C.FromDocType='GR' ORDER BY C.DocKey", false);
	            InvoicingCommonCommand.UpdateTransferFrom(cmdTable, transferTable, "GR");

	            // AcceptChanges here keeps the filled-in transfer columns from showing as pending
	            // edits on the result table.
	            cmdTable.AcceptChanges();
	        }
	    }
	}
}
