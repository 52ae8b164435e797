/*
 * Reads and writes AP deposit documents on SQL Server, where each document is a master row with
 * detail and refund tables. Saving runs in one transaction. It checks the creditor and runs the
 * script hooks, then assigns any new numbers to a copy of the data. It then posts to the cash
 * book, tax, bank and forfeited records and the audit log before writing the three tables. When
 * the transaction is over, the copy is merged back into the caller's dataset. Deleting undoes the
 * same postings, and the search and listing methods keep checked rows checked across refreshes.
 * Report loading fills six tables and then nets each debit/credit pair into a single side.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    /// <summary>
    /// Each method opens its own connection or transaction from myDBSetting. Shared state lives in
    /// the base class: myDataTableAllMaster caches the browse list, myCriteria drives the listing
    /// report options, and myFormOwner decides whether list updates are marshalled to the UI
    /// thread.
    /// </summary>
    public class APDepositCommandSQL : APDepositCommand
    {
        #region <== Data Methods ==>
        /// <summary>
        /// Load Master and Detail from Key
        /// </summary>
        /// <param name="docKey">A value which is unique in the table corresponded</param>
        /// <returns>A dataset which has a MasterTable and DetailTable</returns>
        protected override DataSet LoadData(long docKey)
        {
            // Fills the master, detail and refund tables in one call, with each query matched by
            // position to a table name. AddWithKey brings in primary key information, which lets
            // the later Merge and Rows.Find match rows by key.
            DataSet ds = CYDETOR.TelroNex.Data.DocumentHelper.LoadData(myDBSetting, docKey, MissingSchemaAction.AddWithKey, new string[] { LoadMasterDataSQL, LoadDetailDataSQL, LoadRefundDataSQL }, new string[] { MasterTableName, DetailTableName, RefundTableName });
            var udfUtil = new UDFUtil(myDBSetting);
            // Only the master and detail tables get user-defined field defaults; the refund table
            // gets none.
            udfUtil.SetDefaultValue("APDeposit", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("APDepositDTL", ds.Tables[DetailTableName]);
            return ds;
        }

        /// <summary>
        /// Load Master and Detail from Document No
        /// </summary>
        /// <param name="docNo">A value which is unique in the table corresponded</param>
        /// <returns>A dataset which has a MasterTable and DetailTable</returns>
        protected override DataSet LoadData(string docNo)
        {
            // Same load as the key overload, but each query selects by document number instead of
            // DocKey.
            DataSet ds = CYDETOR.TelroNex.Data.DocumentHelper.LoadData(myDBSetting, docNo, MissingSchemaAction.AddWithKey, new string[] { LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL, LoadRefundDataByDocNoSQL }, new string[] { MasterTableName, DetailTableName, RefundTableName });
            var udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("APDeposit", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("APDepositDTL", ds.Tables[DetailTableName]);
            return ds;
        }

        /// <summary>
        /// Returns a DocKey for the first document, which the caller then passes to LoadData(long).
        /// </summary>
        protected override long LoadFirst()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetFirstDocumentKey(myDBSetting, "APDeposit");
        }

        protected override long LoadLast()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetLastDocumentKey(myDBSetting, "APDeposit");
        }

        /// <summary>
        /// Next and Prev take the current document number but return a DocKey, so the caller moves
        /// from a number to a key before loading.
        /// </summary>
        protected override long LoadNext(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetNextDocumentKey(myDBSetting, "APDeposit", docNo);
        }

        protected override long LoadPrev(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetPrevDocumentKey(myDBSetting, "APDeposit", docNo);
        }

        /// <summary>
        /// The order of steps matters: checks and BeforeSave first, then numbering on a copy, then
        /// postings, then the table saves and Commit. Only after the transaction ends are the
        /// caller's dataset, description lookups, browse list and AfterSave script updated.
        /// </summary>
        protected internal override void SaveData(APDeposit deposit, string userID)
        {
            string newDocNo = string.Empty;
            string newRefundDocNo = string.Empty;
            DataSet ds = null;
            DataRow dr;
            bool isNewDocNo=false;
            bool isNewRefundDocNo=false;

            // Every database step that uses dbSetting belongs to this transaction, and
            // EndTransaction in the finally always closes it. Calls made with myDBSetting, such as
            // the registry read and the creditor check, run outside it.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            
            // The counter stays disabled until the finally re-enables it, and it is increased once
            // with IncTransactionCount after the transaction ends.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            try
            {
                // The creditor check runs inside the try, so the finally ends the transaction
                // when it fails.
                if (!CheckInactiveAccNo(deposit))
                {
                    throw new TelroNex.ContextException.StandardApplicationException(Localizer.GetString((Enum)ARAPStringId.ErrorMessage_AccNoInactive, deposit.CreditorCode));
                }
                // The BeforeSave script can stop the save in two ways: by setting ErrorMessage,
                // which becomes the exception text, or by setting myAbort, which throws with an
                // empty message.
                APDepositBeforeSaveEventArgs e = new APDepositBeforeSaveEventArgs(deposit, dbSetting);
                deposit.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                if (!string.IsNullOrEmpty(e.ErrorMessage))
                {
                    throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
                }
                if (e.myAbort)
                {
                    throw new TelroNex.ContextException.StandardApplicationException("");
                }

                // All numbering and posting work is done on this copy. The caller's dataset
                // changes only through the Merge after the transaction, so if the save throws
                // first, what the user is editing stays as it was.
                ds = deposit.APDepositDataSet.Copy();
                // The OnSave script gets a deposit built over the copy, with a command created on
                // the transaction's DBSetting.
                APDeposit newAPDeposit = new APDeposit(APDepositCommand.Create(dbSetting), ds, deposit.Action);
                APDepositOnSaveEventArgs onSaveArgs = new APDepositOnSaveEventArgs(newAPDeposit, dbSetting);
                deposit.ScriptObject.RunMethod("OnSave", new Type[] { onSaveArgs.GetType() }, new object[] { onSaveArgs });
                // The code assumes the master table holds exactly one row, at index 0.
                dr = ds.Tables[MasterTableName].Rows[0];
                // The "<<New>>" placeholder in DocNo or RefundDocNo means that number must be
                // generated here; any other value is kept as entered.
                isNewDocNo = dr["DocNo"].ToString() == "<<New>>";
                isNewRefundDocNo = dr["RefundDocNo"].ToString() == "<<New>>";

                Document.Document doc = Document.Document.CreateDocument(dbSetting);

                if (isNewDocNo)
                {
                    DateTime docDate = Convert.ToDateTime(dr["DocDate"]);
                    bool useDocNoFormat;
                    // If this registry flag is set, the voucher number comes from the first
                    // payment method, whatever the user's rights. The flag is read through
                    // myDBSetting, not the transaction.
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new PaymentVoucherNoFollowFirstPaymentMethod()))
                    {
                        useDocNoFormat = false;
                    }
                    else
                    {
                        // With the flag off, the "AP_DP_EDIT_DOCNO" right (default false when
                        // absent) chooses the deposit's own DocNoFormat under type "PV"; without
                        // that right, the numbering falls back to the payment method branch.
                        useDocNoFormat = myUserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT_DOCNO", false);
                    }
                    if (useDocNoFormat)
                    {
                        dr["DocNo"] = doc.IncreaseNextNumber("PV", deposit.DocNoFormat, docDate);
                    }
                    else
                    {
                        // An empty filter sorted by Seq over CurrentRows leaves out deleted rows,
                        // so the first payment line still present sets the numbering type.
                        DataRow[] paymentDetailList = ds.Tables[DetailTableName].Select("", "Seq", DataViewRowState.CurrentRows);

                        // If there are no payment lines or the first one has an empty method,
                        // DocNo is left unchanged, and newDocNo below picks up whatever the row
                        // holds.
                        if (paymentDetailList.Length > 0)
                        {
                            string paymentMethod = paymentDetailList[0]["PaymentMethod"].ToString();
                            if (paymentMethod.Length > 0)
                            {
                                dr["DocNo"] = doc.IncreaseNextNumber(paymentMethod, true, docDate);
                            }
                        }
                    }
                    APDepositEventArgs e3 = new APDepositEventArgs(newAPDeposit);
                    // OnGetNewDocumentNo runs after the number is generated, and DocNo is read
                    // from the row only afterwards, so the value kept is whatever the row holds
                    // once the script returns.
                    deposit.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { e3.GetType() }, new object[] { e3 });
                    newDocNo = dr["DocNo"].ToString();
                }
                if (isNewRefundDocNo)
                {
                    DateTime refundDate = Convert.ToDateTime(dr["RefundDate"]);
                    bool isUsingAutoNo = false;
                    // Refund numbering follows the first current refund line by Seq. It passes
                    // false where the payment voucher branch passes true, and it falls back to
                    // type "OR" when there are no refund lines or the method is empty.
                    DataRow[] refundDetailList = ds.Tables[RefundTableName].Select("", "Seq", DataViewRowState.CurrentRows);

                    if (refundDetailList.Length > 0)
                    {
                        string paymentMethod = refundDetailList[0]["PaymentMethod"].ToString();
                        if (paymentMethod.Length > 0)
                        {
                            dr["RefundDocNo"] = doc.IncreaseNextNumber(paymentMethod, false, refundDate);
                            isUsingAutoNo = true;
                        }
                    }
                    if (!isUsingAutoNo)
                    {
                        dr["RefundDocNo"] = doc.IncreaseNextNumber("OR", refundDate);
                    }

                    newRefundDocNo = dr["RefundDocNo"].ToString();
                }
                // Stores this description as the last one saved, writing the registry through the
                // transaction's DBSetting.
                DBRegistry dbReg = DBRegistry.Create(dbSetting);
                BaseRegistryID lastSavedDescID;
                lastSavedDescID = new APDepositDescriptionID();
                lastSavedDescID.NewValue = dr["Description"].ToString();
                dbReg.SetValue(lastSavedDescID);
                
                // The postings use the copied dataset and the same transaction, and they all run
                // before the three tables are written and Commit is called.
                PostToCashBook(ds, dbSetting, userID);
                
                PostTaxTrans(ds, dbSetting);

                PostToBankTrans(ds, dbSetting);

                PostForfeitedTransaction(ds, dbSetting, userID, true);

                // The audit event type is worked out from the master row before SimpleSaveDataSet
                // saves it.
                PostAuditLog(ds, dbSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(dr));

                dbSetting.SimpleSaveDataSet(ds, MasterTableName, SaveMasterDataSQL);
                dbSetting.SimpleSaveDataSet(ds, DetailTableName, SaveDetailDataSQL);
                dbSetting.SimpleSaveDataSet(ds, RefundTableName, SaveRefundDataSQL);
                // The temporary copy kept under this DocKey is removed inside the same transaction
                // as the save.
                Common.TempDocument.Delete(dbSetting, Convert.ToInt64(dr["DocKey"]));
                dbSetting.Commit();
            }
            catch (SqlException e)
            {
                // Only SqlException is caught here; any other exception, including the application
                // exceptions above, goes past this handler, with the finally still running.
                DataError.HandleSqlException(e);
                
            }
            finally
            {
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();

                dbSetting.EndTransaction();
            }
            // Merge matches rows by primary key, so the saved copy's values replace the caller's
            // rows. DocNo and RefundDocNo are then set through the deposit's own properties.
            deposit.APDepositDataSet.Merge(ds);
            if (isNewDocNo)
                deposit.DocNo = newDocNo;
            if (isNewRefundDocNo)
                deposit.RefundDocNo = newRefundDocNo;
            // AcceptChanges makes the current values the Original version. The next save's
            // creditor check compares against these values, so a creditor change is measured from
            // this save.
            deposit.APDepositDataSet.AcceptChanges();
     
            // Counted with myDBSetting after the transaction has ended, matching the counter
            // disabled at the start.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);


            // Refresh the project and department descriptions.
            var dtMaster = ds.Tables[MasterTableName];
            if (dtMaster.Columns.Contains("ProjNo"))
            {
                if (!dtMaster.Columns.Contains("ProjDesc")) dtMaster.Columns.Add("ProjDesc", typeof(string));
                // A null or DBNull code leaves the description column as it is.
                if (dtMaster.Rows[0]["ProjNo"] != null && dtMaster.Rows[0]["ProjNo"] != DBNull.Value)
                {
                    dtMaster.Rows[0]["ProjDesc"] = GetProjDesc(dtMaster.Rows[0]["ProjNo"].ToString());
                }
            }
            if (dtMaster.Columns.Contains("DeptNo"))
            {
                if (!dtMaster.Columns.Contains("DeptDesc")) dtMaster.Columns.Add("DeptDesc", typeof(string));
                if (dtMaster.Rows[0]["DeptNo"] != null && dtMaster.Rows[0]["DeptNo"] != DBNull.Value)
                {
                    dtMaster.Rows[0]["DeptDesc"] = GetDeptDesc(dtMaster.Rows[0]["DeptNo"].ToString());
                }
            }

            // Updates to the browse list go through the owning form's thread when the caller is on
            // another thread.
            if ((myFormOwner != null) && myFormOwner.InvokeRequired)
            {
                myFormOwner.Invoke(new OnUpdateAllMasterDelegate(UpdateAllMaster), new object[] { ds.Tables[MasterTableName] });
            }
            else
            {
                UpdateAllMaster(ds.Tables[MasterTableName]);
            }

            APDepositEventArgs eventArgs = new APDepositEventArgs(deposit);
            // AfterSave gets the caller's deposit, which by now holds the merged values and the
            // new numbers.
            deposit.ScriptObject.RunMethod("AfterSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

            
        }

        /// <summary>
        /// The tax review runs before the transaction opens. The removed tax lines of the deposit
        /// and the refund are merged, and when any exist the user must confirm them. If the user
        /// declines, AbortException is thrown and nothing is deleted.
        /// </summary>
        protected override void DeleteData(long docKey)
        {

            Tax.TaxTransAudit depositTaxTransAudit = GetRemovedDepositTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            Tax.TaxTransAudit refundTaxTransAudit = GetRemovedDepositRefundTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            Tax.TaxTransAudit taxTransAudit = Tax.TaxTransCommand.Create(myDBSetting).MergeTaxTransAudit(depositTaxTransAudit, refundTaxTransAudit);
            DataTable removedTaxTransDT = taxTransAudit.TaxTransAuditDtlTable;
            Tax.TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;

            if (removedTaxTransDT != null && removedTaxTransDT.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(removedTaxTransDT, severity))
            {
                throw new TelroNex.ContextException.AbortException();
            }


            // Postings are undone only when the document's master row still exists. The three
            // DELETE statements run either way, followed by a single Commit.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataSet ds = LoadData(docKey);
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                {
                    DateTime docDate = Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0]["DocDate"]);
                    // The document date is checked against the fiscal year before any posting is
                    // undone.
                    myFiscalYear.CheckTransactionDate(docDate, "APDeposit", dbSetting);
                
                    // Both cash book keys are read from the loaded master row before
                    // RemoveFromCashBook uses them.
                    long RefundCBKey = Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["RefundCBKey"]);
                    long CBKey = Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["CBKey"]);

                    PostGLTrxIDTrash(ds, dbSetting);

                    PostAuditLog(ds, dbSetting, AuditTrail.EventType.Deleted);
                    RemoveFromCashBook(dbSetting, CBKey, RefundCBKey);

                    RemoveFromTaxTrans(docKey, dbSetting);

                    RemoveFromBankTrans(docKey, dbSetting);
                    // The forfeited entries are found by the DocKey stored on the loaded row, not
                    // by the docKey parameter.
                    RemoveForfeitedTransaction(dbSetting, Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["DocKey"]));
                }

                dbSetting.ExecuteNonQuery(DeleteMasterDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.ExecuteNonQuery(DeleteDetailDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.ExecuteNonQuery(DeleteRefundDataSQL, new SqlParameter("@DocKey", docKey));
                dbSetting.Commit();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Removes the document from the cached browse list, on the form's thread when that is
            // needed.
            if ((myFormOwner != null) && myFormOwner.InvokeRequired)
            {
                myFormOwner.Invoke(new OnDeleteAllMasterDelegate(DeleteAllMaster), new object[] { docKey });
            }
            else
            {
                DeleteAllMaster(docKey);
            }
        }

        /// <summary>
        /// Returns the first creditor row matching accNo, or null if there is none, so callers must
        /// handle null. The connection is closed and disposed in every case, and a SqlException is
        /// rethrown once DataError has handled it.
        /// </summary>
        internal override DataRow LoadCreditorDetailData(string accNo)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand(LoadCreditorDetailDataSQL, conn);
                cmd.CommandTimeout = myDBSetting.CommandTimeOut;
                cmd.Parameters.AddWithValue("@AccNo", accNo);

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataTable table = new DataTable();

                adapter.Fill(table);

                if (table.Rows.Count > 0)
                {
                    return table.Rows[0];
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }


        #endregion /* Data Methods */

        #region <== Choose Criteria Methods ==>
        /// <summary>
        /// Rewrites the caller's column list into qualified columns and fills the cached browse
        /// table with it. Description is replaced first, so the "Project.Description" added later
        /// is not prefixed again. For example, "DocNo,Description,ProjDesc" becomes
        /// "DocNo,APDeposit.Description,Project.Description AS ProjDesc" with a Project outer join.
        /// </summary>
        public override int InquireAllMaster(string columnSQL)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                string joinTableSQL = "";
                // These are plain substring replaces, so any column whose name contains one of
                // these words is rewritten as well.
                columnSQL = columnSQL.Replace("Description", "APDeposit.Description");
                columnSQL = columnSQL.Replace("ProjNo", "APDeposit.ProjNo");
                columnSQL = columnSQL.Replace("DeptNo", "APDeposit.DeptNo");
                if (columnSQL.Contains("ProjDesc"))
                {
                    joinTableSQL += string.Format(" Left Outer Join Project On APDeposit.ProjNo=Project.ProjNo");
                    columnSQL = columnSQL.Replace("ProjDesc", "Project.Description AS ProjDesc");
                }
                if (columnSQL.Contains("DeptDesc"))
                {
                    joinTableSQL += string.Format(" Left Outer Join Dept On APDeposit.DeptNo=Dept.DeptNo");
                    columnSQL = columnSQL.Replace("DeptDesc", "Dept.Description AS DeptDesc");
                }
                conn.Open();
                // The user filter clause comes after the joins and starts with its own WHERE.
                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APDeposit", "WHERE");
                SqlDataAdapter adapter = new SqlDataAdapter(
                    new SqlCommand(string.Format(LoadAllMasterDataSQL, columnSQL) + joinTableSQL + filterSQL, conn)
                    { CommandTimeout = myGeneralSetting.SearchCommandTimeout }
                    );

                // The cached table is cleared and refilled in place, so anything bound to it sees
                // the new rows.
                myDataTableAllMaster.Clear();

                adapter.Fill(myDataTableAllMaster);

                // DocKey becomes the primary key once, so DeleteAllMaster and Rows.Find can locate
                // documents by key.
                if (myDataTableAllMaster.PrimaryKey.Length == 0)
                    myDataTableAllMaster.PrimaryKey = new DataColumn[] { myDataTableAllMaster.Columns["DocKey"] };

                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// BuildSQL can add parameters to cmd as well as return the condition text. A condition
        /// that refers to the detail alias "B." needs the joined query. Its text is followed
        /// directly by AND clauses, while the master-only query gets WHERE from the user filter or,
        /// failing that, from the criteria.
        /// </summary>
        public override int SearchMaster(SearchCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                string sql = criteria.BuildSQL(cmd);

                if (sql.IndexOf("B.") >= 0)
                {
                    string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "AND");
                    cmd.CommandText = string.Format(LoadSearchMasterDataSQL, columnSQL) + filterSQL;
                    if (sql.Length > 0) cmd.CommandText += " AND (" + sql + ")";
                }
                else
                {
                    string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A", "WHERE");
                    cmd.CommandText = string.Format(LoadSearchMasterDataOnlySQL, columnSQL) + filterSQL;
                    // If the user filter is empty, the criteria condition has to open the WHERE
                    // clause itself.
                    if (sql.Length > 0) cmd.CommandText += (filterSQL.Length > 0 ? " AND (" : " WHERE (") + sql + ")";
                }

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                long[] selectedMultiSelectColumnList = null;
                // When results are kept, the DocKeys of checked rows are saved before Fill and
                // checked again afterwards. For example, with rows 5 and 9 checked, both are found
                // by key after the refill and set true again. A key that Find cannot locate is
                // skipped.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else
                {
                    //Save selected value.
                    if (MultiSelectColumnName.Length > 0 && resultTable.Rows.Count > 0 && resultTable.Columns[MultiSelectColumnName] != null)
                    {
                        DataRow[] selectedList = resultTable.Select(String.Format("{0} = true", MultiSelectColumnName));
                        selectedMultiSelectColumnList = new long[selectedList.Length];

                        for (int i = 0; i < selectedList.Length; i++)
                        {
                            selectedMultiSelectColumnList[i] = Convert.ToInt64(selectedList[i]["DocKey"]);
                        }
                    }
                }

                adapter.Fill(resultTable);

                // The DocKey primary key allows Fill to refresh rows by key and allows Rows.Find
                // to work in the restore loop.
                if (resultTable.PrimaryKey.Length == 0)
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };

                //Resume selected value.    
                if (selectedMultiSelectColumnList != null)
                {
                    foreach (long docKey in selectedMultiSelectColumnList)
                    {
                        DataRow row = resultTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[MultiSelectColumnName] = true;
                        }
                    }
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns the project's description, or an empty string when the query gives null. A
        /// SqlException is passed to DataError and is not rethrown here, so the method can still
        /// return an empty string.
        /// </summary>
        public override string GetProjDesc(string projNo)
        {
            string desc = string.Empty;
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                object result = dbSetting.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", projNo);
                if (result != null)
                    desc = result.ToString();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return desc;
        }

        /// <summary>
        /// Same as GetProjDesc, but for the Dept table.
        /// </summary>
        public override string GetDeptDesc(string deptNo)
        {
            string desc = string.Empty;
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                object result = dbSetting.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", deptNo);
                if (result != null)
                    desc = result.ToString();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return desc;
        }
        #endregion

        #region <== Design Report Data Methods ==>
        /// <summary>
        /// Fills the master and detail tables without parameters, on one connection, for the report
        /// designer.
        /// </summary>
        protected override DataSet LoadDesignReportData()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlDataAdapter masterTableAdapter = new SqlDataAdapter(
                    new SqlCommand(LoadDesignReportMasterDataSQL, conn){CommandTimeout = myGeneralSetting.SearchCommandTimeout}
                    );
                masterTableAdapter.Fill(dataSet, MasterTableName);

                SqlDataAdapter detailTableAdapter = new SqlDataAdapter(
                    new SqlCommand(LoadDesignReportDetailDataSQL, conn){CommandTimeout = myGeneralSetting.SearchCommandTimeout}
                    );
                detailTableAdapter.Fill(dataSet, DetailTableName);

                return dataSet;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region <== Basic and Advance Searching Methods ==>

        /// <summary>
        /// Combines the criteria's seven filters with MatchAll = true, so a row must meet all of
        /// them. A cancelled clause is then appended: 'F' for NotCancelled, 'T' for Cancelled, and
        /// nothing for any other option. For example, with no filters set and NotCancelled, the
        /// result is " APDeposit.Cancelled = 'F' ".
        /// </summary>
        protected string GetWhereSQL(APDepositReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string returnValue = "";
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            criteria.MatchAll = true;
            string sql = criteria.BuildSQL(cmd);
            if (sql.Length > 0)
                returnValue = sql;

            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotCancelled)
            {
                if (returnValue.Length > 0)
                    returnValue = returnValue + " And APDeposit.Cancelled = 'F' ";
                else
                    returnValue = " APDeposit.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                if (returnValue.Length > 0)
                    returnValue = returnValue + " And APDeposit.Cancelled = 'T' ";
                else
                    returnValue = " APDeposit.Cancelled = 'T' ";
            }

            return returnValue;
        }

        /// <summary>
        /// Prefixes each comma-separated column with "APDeposit.", so "DocNo,DocDate" becomes
        /// "APDeposit.DocNo,APDeposit.DocDate" once the trailing comma is removed.
        /// </summary>
        public override void DocumentListingBasicSearch(APDepositReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNameSplitList = columnName.Split(new char[] { ',' });

            columnName = string.Empty;
            foreach (string column in columnNameSplitList)
            {
                columnName += column.Replace(column, "APDeposit." + column + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();


            string sql = string.Empty;

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd.Connection = conn;

                string findData = GetWhereSQL(criteria, cmd);

                if (findData == string.Empty)
                {
                    // With no criteria, "Where (1=1)" gives the agent, user and date clauses
                    // appended below a WHERE to join with AND.
                    sql = string.Format("Select {0}, APDeposit.DocKey From APDeposit LEFT OUTER JOIN Creditor ON (APDeposit.CreditorCode=Creditor.AccNo) Where (1=1)", columnName);
                }
                else
                {
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, findData);
                }

                // The purchase agent restriction for the current user is applied to the creditor's
                // PurchaseAgent column, with parameters added to cmd.
                string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "Creditor.PurchaseAgent");
                if (agentSQL != string.Empty) sql += " AND " + agentSQL;

                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APDeposit");
                if (filterSQL.Length > 0) sql += " AND " + filterSQL;

                // The FromDate/ToDate range is always applied, on top of any date filter in the
                // criteria. The parameters are added later, just before Fill.
                sql += " AND DocDate >= @FromDate";
                sql += " AND DocDate <= @EndDate";
                
                cmd.CommandText = sql;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectedCheckEditColumnList = null;
                // Same keep-selection logic as SearchMaster, with checkEditColumnName as the flag
                // column.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0)
                {
                    if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] selectedList = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        selectedCheckEditColumnList = new long[selectedList.Length];

                        for (int i = 0; i < selectedList.Length; i++)
                        {
                            selectedCheckEditColumnList[i] = Convert.ToInt64(selectedList[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();

                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                adapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                // Sorting is set on the DefaultView only. The table's own row order stays as the
                // query returned it.
                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                //Resume selected value.    
                if (selectedCheckEditColumnList != null)
                {
                    foreach (long docKey in selectedCheckEditColumnList)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Prefixes each requested column with the alias "A.". The detail join sits inside an IN
        /// subquery, so a deposit with several detail lines matching the criteria still appears
        /// only once.
        /// </summary>
        public override void AdvanceSearch(AdvancedAPDepositCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNameSplitList = columnName.Split(new char[] { ',' });

            columnName = string.Empty;
            foreach (string column in columnNameSplitList)
            {
                columnName += column.Replace(column, "A." + column + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                cmd.Connection = conn;

                string findData = criteria.BuildSQL(cmd);

                string sqlResult = string.Empty;
                // The agent restriction built here is added with AND to the outer query's WHERE,
                // along with the user filter.
                string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Creditor.PurchaseAgent");

                if (findData != string.Empty)
                {
                    sqlResult = string.Format(@"SELECT {0} FROM APDeposit A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APDeposit A LEFT OUTER JOIN APDepositDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo) WHERE {1})", columnName, findData);
                }
                else
                {
                    // With no criteria the subquery has no WHERE and returns every deposit key,
                    // but the outer WHERE still accepts the AND clauses.
                    sqlResult = string.Format(@"SELECT {0} FROM APDeposit A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) WHERE A.DocKey IN (SELECT A.DocKey FROM APDeposit A LEFT OUTER JOIN APDepositDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode = Creditor.AccNo)) ", columnName);
                }

                if (agentSQL != string.Empty) sqlResult += " AND " + agentSQL;

                string filterSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filterSQL.Length > 0) sqlResult += " AND " + filterSQL;

                cmd.CommandText = sqlResult;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] selectedCheckEditColumnList = null;
                // Checked DocKeys are remembered only when results are kept, a flag column is
                // named and the table has rows. They are set true again after Fill.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                {
                    DataRow[] selectedList = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                    selectedCheckEditColumnList = new long[selectedList.Length];

                    for (int i = 0; i < selectedList.Length; i++)
                    {
                        selectedCheckEditColumnList[i] = Convert.ToInt64(selectedList[i]["DocKey"]);
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                //Resume selected value.    
                if (selectedCheckEditColumnList != null)
                {
                    foreach (long docKey in selectedCheckEditColumnList)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #endregion /* Basic and Advance Searching Methods */

        #region <== Document Listing Report Data Methods ==>
        /// <summary>
        /// Runs six queries on one connection. A single command is reused, and its CommandText is
        /// changed before each Fill, so the adapter runs the new text each time. After the fills,
        /// ShowControlAccount can change the GL summary's accounts to control accounts, and
        /// debit/credit netting is then applied to all four GL tables.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlRefundGLDetail, string sqlForfeitedGLDetail, string sqlGLSummary)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet dataSet = new DataSet();
                conn.Open();

                SqlCommand cmd = new SqlCommand(sqlMaster, conn) { CommandTimeout = myGeneralSetting.SearchCommandTimeout };
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dataSet, MasterTableName);

                cmd.CommandText = sqlDetail;
                adapter.Fill(dataSet, DetailTableName);

                cmd.CommandText = sqlGLDetail;
                adapter.Fill(dataSet, GLDetailTableName);

                cmd.CommandText = sqlRefundGLDetail;
                adapter.Fill(dataSet, RefundGLDetailTableName);

                cmd.CommandText = sqlForfeitedGLDetail;
                adapter.Fill(dataSet, ForfeitedGLDetailTableName);

                cmd.CommandText = sqlGLSummary;
                adapter.Fill(dataSet, GLSummaryTableName);

                if (myCriteria != null && myCriteria.ShowControlAccount)
                    new CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper(myDBSetting).ChangeToControlAccount(dataSet.Tables[GLSummaryTableName]);

                RearrangeDebitAndCredit(dataSet);

                return dataSet;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Designer data comes from the first 100 DocKeys in vAPDeposit. With no criteria, all
        /// three show flags (transaction description, project, department) are true. The three
        /// detail queries differ only in the type codes "PS", "PU" and "PT".
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            if (myCriteria == null)
            {
                return LoadListingReportData(
                    LoadDesignDocumentListingReportMasterDataSQL,
                    LoadDesignDocumentListingReportDetailDataSQL,
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PS", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"),
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true,true,true, "PU", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"),
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PT", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"), 
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey")
                );
            }
            else
            {
                return LoadListingReportData(
                    LoadDesignDocumentListingReportMasterDataSQL,
                    LoadDesignDocumentListingReportDetailDataSQL,
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PS", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"),
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PU", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"),
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PT", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey"), 
                    GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("", "SELECT TOP 100 DocKey FROM vAPDeposit ORDER BY DocKey")
                );
            }
        }
        /// <summary>
        /// docKeys is formatted straight into the SQL text and also passed to the GL helpers as the
        /// key source. LoadReportData passes a single key as text.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys)
        {
            string sqlMaster = string.Format(LoadDocumentListingReportMasterDataSQL, docKeys);
            string sqlDetail = string.Format(LoadDocumentListingReportDetailDataSQL, docKeys);
            string sqlGLDetail;
            string sqlRefundGLDetail;
            string sqlForfeitedGLDetail;
            if (myCriteria != null)
            {
                sqlGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PS", docKeys);
                sqlRefundGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PU", docKeys);
                sqlForfeitedGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PT", docKeys);
                
            }
            else
            {
                sqlGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PS", docKeys);
                sqlRefundGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PU", docKeys);
                sqlForfeitedGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PT", docKeys); 
            }
            string sqlGLSummary = GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("", docKeys);

            return LoadListingReportData(sqlMaster, sqlDetail, sqlGLDetail, sqlRefundGLDetail, sqlForfeitedGLDetail, sqlGLSummary);
        }

        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString());
        }

        /// <summary>
        /// Nets a debit/credit pair into one side. For example, DR 100 and CR 30 become DR 70 and
        /// CR DBNull. DR 20 and CR 50 become DR DBNull and CR 30. Equal amounts leave both DBNull.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal netAmt = Convert.ToDecimal(r[drColName]) - Convert.ToDecimal(r[crColName]);
            if (netAmt > 0)
            {
                r[drColName] = netAmt;
                r[crColName] = DBNull.Value;
            }
            else if (netAmt < 0)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = -netAmt;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }
        /// <summary>
        /// The three GL detail tables are netted on their original-currency, home-currency and
        /// plain pairs, while the summary is netted only on its home pair. EndEdit is called on
        /// each row after its pairs are rewritten.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");

                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");

                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[RefundGLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");

                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[ForfeitedGLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");

                r.EndEdit();
            }
        }
        /// <summary>
        /// Returns false only when the creditor's IsActive is "F". The check runs only for a new
        /// deposit or when CreditorCode differs from its Original version. The New test comes first
        /// because an added row has no Original version to read. A null MasterRow passes the check.
        /// </summary>
        private bool CheckInactiveAccNo(APDeposit deposit)
        {
            if (deposit.MasterRow != null)
            {
                if (deposit.Action == APDepositAction.New || !deposit.MasterRow["CreditorCode", DataRowVersion.Original].Equals(deposit.MasterRow["CreditorCode", DataRowVersion.Current]))
                {
                    // The query runs on myDBSetting, so it reads outside any transaction SaveData
                    // has open.
                    object result = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", deposit.CreditorCode);
                    if (result != null && result.ToString() == "F")
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
        
    }//end class
}
