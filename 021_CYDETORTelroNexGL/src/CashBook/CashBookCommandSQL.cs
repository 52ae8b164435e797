/*
 * Reads, writes, deletes and searches cash book documents in SQL Server for the cash book command
 * base class. Loading fills one DataSet with master, detail, imported-goods, payment and
 * withholding-tax tables, links detail rows to imported-goods rows and applies UDF defaults.
 * Saving works on a copy of the document's DataSet inside one transaction. Within it, the code
 * runs the script hooks, numbers new documents, posts to GL, the audit log and tax, and writes the
 * five tables. AfterSave runs once the transaction has ended. Deleting checks tax impact and the
 * fiscal period before removing rows and ledger entries, and the search methods build SQL from
 * criteria, user filters and account filters into a shared or caller-supplied DataTable.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.CashBook
{
    /// <summary>
    /// Supplies the SQL Server versions of the load, navigation, save, delete and search operations
    /// declared by CashBookCommand, using the inherited myDBSetting for connections and
    /// transactions.
    /// </summary>
    public class CashBookCommandSQL : CashBookCommand
    {
        #region OVERRIDE doLoadData
        /// <summary>
        /// Loads one document by DocKey. The five SQL strings are paired by position with the five
        /// table names, so the two arrays must stay in the same order. AddWithKey brings the
        /// primary keys from the schema along with the columns.
        /// </summary>
        protected override DataSet LoadData(Int64 docKey)
        {
            DataSet ds = CYDETOR.TelroNex.Data.DocumentHelper.LoadData(myDBSetting, docKey, MissingSchemaAction.AddWithKey,
                new string[] {LoadMasterDataSQL, LoadDetailDataSQL, LoadImportedGoodsDetailDataSQL, LoadPaymentDataSQL,
                              LoadWithholdingTaxDocDtlDataSQL},
                new string[] { MasterTableName, DetailTableName, ImportedGoodsDetailTableName, PaymentTableName,
				               WithholdingTaxDocDtlTableName });

            // Setup DataRelation bwteen DETAIL and ImportedGoods DETAIL
            ds.Relations.Add(ImportedGoodsDetailRelationshipName, ds.Tables[DetailTableName].Columns["DtlKey"], ds.Tables[ImportedGoodsDetailTableName].Columns["CBDtlKey"], false);
            // The relation added above passes false for constraints, so detail and imported-goods
            // rows are linked for navigation without a unique or foreign key constraint being
            // enforced. When the schema brings no primary key for the imported-goods table, DtlKey
            // is made its key so rows can be found by it.
            if (ds.Tables[ImportedGoodsDetailTableName].PrimaryKey.Length == 0)
            {
                ds.Tables[ImportedGoodsDetailTableName].PrimaryKey = new DataColumn[] { ds.Tables[ImportedGoodsDetailTableName].Columns["DtlKey"] };
            }

            //Set default value
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            // UDF defaults are applied per table: "CB" for the master and "CBDTL" for the detail.
            // The imported-goods, payment and withholding tables get none here.
            udfUtil.SetDefaultValue("CB", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("CBDTL", ds.Tables[DetailTableName]);

            return ds;
        }
        /// <summary>
        /// Same as the DocKey overload, but each query selects by DocNo. The relation, key and UDF
        /// defaults are set up the same way, so a change to one overload needs the same change
        /// here.
        /// </summary>
        protected override DataSet LoadData(string docNo)
        {
            DataSet ds = CYDETOR.TelroNex.Data.DocumentHelper.LoadData(myDBSetting, docNo, MissingSchemaAction.AddWithKey,
                new string[] { LoadMasterDataByDocNoSQL, LoadDetailDataByDocNoSQL, LoadImportedGoodsDetailDataByDocNoSQL, LoadPaymentDataByDocNoSQL, 
				               LoadWithholdingTaxDocDtlDataByDocNoSQL },
                new string[] { MasterTableName, DetailTableName, ImportedGoodsDetailTableName, PaymentTableName,
				               WithholdingTaxDocDtlTableName });

            // Setup DataRelation bwteen DETAIL and ImportedGoods DETAIL
            ds.Relations.Add(ImportedGoodsDetailRelationshipName, ds.Tables[DetailTableName].Columns["DtlKey"], ds.Tables[ImportedGoodsDetailTableName].Columns["CBDtlKey"], false);
            if (ds.Tables[ImportedGoodsDetailTableName].PrimaryKey.Length == 0)
            {
                ds.Tables[ImportedGoodsDetailTableName].PrimaryKey = new DataColumn[] { ds.Tables[ImportedGoodsDetailTableName].Columns["DtlKey"] };
            }

            //Set default value
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetDefaultValue("CB", ds.Tables[MasterTableName]);
            udfUtil.SetDefaultValue("CBDTL", ds.Tables[DetailTableName]);

            return ds;
        }
        #endregion

        #region OVERRIDE doLoadFirst_Last_Next_Prev
        /// <summary>
        /// Navigation only considers rows whose SourceType is null and orders by the DocNo text.
        /// First and last take no parameter, so the empty string is passed where a DocNo would go.
        /// </summary>
        protected override Int64 LoadFirst()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKey(myDBSetting, "SELECT TOP 1 DocKey FROM CB WHERE SourceType IS NULL ORDER BY DocNo", "");
        }
        protected override Int64 LoadLast()
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKey(myDBSetting, "SELECT TOP 1 DocKey FROM CB WHERE SourceType IS NULL ORDER BY DocNo DESC", "");
        }
        /// <summary>
        /// Returns the key of the smallest DocNo greater than the given one. The comparison is on
        /// text, so under a typical collation "OR-10" comes before "OR-9". What comes back when no
        /// row qualifies is decided by GetDocumentKey.
        /// </summary>
        protected override Int64 LoadNext(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKey(myDBSetting, "SELECT TOP 1 DocKey FROM CB WHERE DocNo > @DocNo AND SourceType IS NULL ORDER BY DocNo", docNo);
        }
        /// <summary>
        /// Mirror of LoadNext: the largest DocNo below the given one, again only among rows with a
        /// null SourceType.
        /// </summary>
        protected override Int64 LoadPrev(string docNo)
        {
            return CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentKey(myDBSetting, "SELECT TOP 1 DocKey FROM CB WHERE DocNo < @DocNo AND SourceType IS NULL ORDER BY DocNo DESC", docNo);
        }
        #endregion

        #region OVERRIDE doSave
        /// <summary>
        /// Saves within one transaction, and every write goes through a copy of the caller's
        /// DataSet. The original stays untouched while the transaction runs. Afterwards the new
        /// DocNo and GLTrxID are copied back and the original's changes are accepted. The
        /// transaction counter is paused for the duration and incremented once afterwards.
        /// </summary>
        protected internal override void SaveData(CashBook cashBook)
        {
            string retDocNo = "";
            DataSet clonedDs = null;
            DataRow masterRow;
            bool isNewDoc = false;

            // The counter is disabled before the transaction starts and re-enabled in finally, so
            // a failing save cannot leave it off.
            LicenseControl.TransactionControl.DisableTransactionCounter();
            // dbSetting is the transactional handle. Every write below uses it rather than
            // myDBSetting, so all of them take part in the same Commit.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                CashBookBeforeSaveEventArgs beforeSaveCCBlaEvent = new CashBookBeforeSaveEventArgs(cashBook, dbSetting);
                // BeforeSave runs against the original document. A non-empty ErrorMessage becomes
                // the exception text, and myAbort alone throws with an empty message. Both
                // exceptions leave through the finally block before anything is written.
                cashBook.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveCCBlaEvent.GetType() }, new object[] { beforeSaveCCBlaEvent });
                if (beforeSaveCCBlaEvent.ErrorMessage != null && beforeSaveCCBlaEvent.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeSaveCCBlaEvent.ErrorMessage);
                }
                if (beforeSaveCCBlaEvent.myAbort)
                {
                    throw new StandardApplicationException("");
                }
                
                // From here on, the copy, not the original, is what the OnSave script and the rest
                // of the save read and change.
                clonedDs = cashBook.CashBookDataSet.Copy();

                // Run OnSave
                CashBook clonedObj = new CashBook(CashBookCommand.Create(dbSetting), clonedDs, cashBook.Action);
                CashBookOnSaveEventArgs onSaveCCBlaEvent = new CashBookOnSaveEventArgs(clonedObj, dbSetting);
                cashBook.ScriptObject.RunMethod("OnSave", new Type[] { onSaveCCBlaEvent.GetType() }, new object[] { onSaveCCBlaEvent });

                // Only the first master row is read; the save treats the master table as holding
                // one row.
                masterRow = clonedDs.Tables[MasterTableName].Rows[0];
                // The literal "<<New>>" in DocNo marks a document that has not been numbered yet.
                // Any other value is saved as it stands.
                isNewDoc = masterRow["DocNo"].ToString() == "<<New>>";
                if (isNewDoc)
                {
                    bool isFollowFirstPayment;
                    // DocType "PV" selects the payment-voucher setting. Every other type,
                    // including an empty one, uses the receipt-voucher setting.
                    if (masterRow["DocType"].ToString() == "PV")
                    {
                        isFollowFirstPayment = myPaymentVoucherNoFollowFirstPaymentMethod;
                    }
                    else
                    {
                        isFollowFirstPayment = myReceiptVoucherNoFollowFirstPaymentMethod;
                    }

                    Document.Document document = Document.Document.CreateDocument(dbSetting);
                    // isCreditNote is true for "PV", the same test as above. It is passed as the
                    // flag when numbering follows a payment method, and it picks "PV" or "OR" in
                    // the fallback below.
                    bool isCreditNote = masterRow["DocType"].ToString() == "PV";
                    DateTime docDate = Convert.ToDateTime(masterRow["DocDate"]);
                    bool docNoProcessed = false;

                    // When the setting is on, numbering follows the payment method of the lowest
                    // Seq among current payment rows; deleted rows are excluded. Example: payments
                    // with Seq 1 "BANK" and Seq 2 "CASH" number from "BANK". With no payment rows
                    // or an empty method, it falls back to the format name.
                    if (isFollowFirstPayment)
                    {
                        DataRow[] paymentRows = clonedDs.Tables[PaymentTableName].Select("", "Seq", System.Data.DataViewRowState.CurrentRows);
                        if (paymentRows.Length > 0)
                        {
                            string paymentMethod = paymentRows[0]["PaymentMethod"].ToString();
                            if (paymentMethod.Length > 0)
                            {
                                // In this path IncreaseNextNumber receives the payment method and
                                // the PV flag instead of a format name, dated by DocDate.
                                masterRow["DocNo"] = document.IncreaseNextNumber(paymentMethod, isCreditNote, docDate);
                                docNoProcessed = true;
                            }
                        }
                    }

                    // Fallback numbering uses the document's DocNoFormatName, with "PV" for
                    // payment vouchers and "OR" for every other type, dated by DocDate.
                    if (!docNoProcessed)
                    {
                        if (isCreditNote)
                        {
                            masterRow["DocNo"] = document.IncreaseNextNumber("PV", cashBook.DocNoFormatName, docDate);
                        }
                        else
                        {
                            masterRow["DocNo"] = document.IncreaseNextNumber("OR", cashBook.DocNoFormatName, docDate);
                        }
                    }

                    // Run OnGetNewDocumentNo
                    CashBookEventArgs onGetNewDocumentNoCCBlaEvent = new CashBookEventArgs(clonedObj);
                    // The script sees the number already placed in the copy. retDocNo is read only
                    // after the script returns, so it holds whatever the master row contains at
                    // that moment.
                    cashBook.ScriptObject.RunMethod("OnGetNewDocumentNo", new Type[] { onGetNewDocumentNoCCBlaEvent.GetType() }, new object[] { onGetNewDocumentNoCCBlaEvent });

                    retDocNo = masterRow["DocNo"].ToString();
                }
                // GL and audit-log posting happen before the tables are written, inside the same
                // transaction. The audit event type is taken from the master row as it stands
                // before saving.
                PostToGL(clonedDs, dbSetting);
                PostAuditLog(clonedDs, dbSetting, CYDETOR.TelroNex.Data.DocumentHelper.DetermineEventType(masterRow));
                // The five tables are written in this order: master, detail, imported goods,
                // payment, withholding. Each uses its own save SQL.
                dbSetting.SimpleSaveDataTable(clonedDs.Tables[MasterTableName], SaveMasterDataSQL);
                dbSetting.SimpleSaveDataTable(clonedDs.Tables[DetailTableName], SaveDetailDataSQL);
                dbSetting.SimpleSaveDataTable(clonedDs.Tables[ImportedGoodsDetailTableName], SaveImportedGoodsDetailDataSQL);
                dbSetting.SimpleSaveDataTable(clonedDs.Tables[PaymentTableName], SavePaymentDataSQL);
                dbSetting.SimpleSaveDataTable(clonedDs.Tables[WithholdingTaxDocDtlTableName], SaveWithholdingTaxDocDtlDataSQL);
                // Tax transactions are posted after the tables are written, and then the
                // TempDocument entry for this DocKey is deleted in the same transaction.
                PostToTaxTrans(clonedDs, dbSetting);
                Common.TempDocument.Delete(dbSetting, Convert.ToInt64(masterRow["DocKey"]));

                // Nothing above is committed until here. An exception other than SqlException
                // skips this line and goes straight to finally.
                dbSetting.Commit();
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
            }
            finally
            {
                // EndTransaction runs on every path, whether after Commit or after an exception,
                // and the counter is re-enabled after it.
                dbSetting.EndTransaction();
                LicenseControl.TransactionControl.EnableTransactionCounter();
            }

            // The code below runs only when the try block finished or the SQL handler returned;
            // any other exception has already left the method.
            if (isNewDoc)
            {
                cashBook.DocNo = retDocNo;
            }

            // GLTrxID is read from the copy because that is where the save worked. The original
            // DataSet's changes are then accepted, because the copy, not the original, went to the
            // database.
            if (clonedDs != null)
            {
                DataRow row = clonedDs.Tables[MasterTableName].Rows[0];
                cashBook.GLTrxID = Convert.ToDBInt64(row["GLTrxID"]);
            }

            // Update current DataSet
            cashBook.CashBookDataSet.AcceptChanges();

            // Update changes made in transaction counter
            LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);

            // Update current DataSet
            DataSetUpdate.Update(myDBSetting, cashBook.CashBookDataSet, CYDETOR.Application.AsyncDataSetUpdateAction.Changed);

            // AfterSave runs after the transaction has ended, on the original document, whose
            // DataSet has just had its changes accepted and been broadcast as Changed.
            CashBookEventArgs afterSaveCCBlaEvent = new CashBookEventArgs(cashBook);
            cashBook.ScriptObject.RunMethod("AfterSave", new Type[] { afterSaveCCBlaEvent.GetType() }, new object[] { afterSaveCCBlaEvent });
        }
        #endregion

        #region OVERRIDE doDelete
        /// <summary>
        /// Deletes one document. The tax impact check and its confirmation happen before the
        /// transaction starts.
        /// </summary>
        protected override void DeleteData(Int64 docKey)
        {
            // Prompt to confirm deleting Document affects TaxTrans table
            Tax.TaxTransAudit taxTransAuditResult = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable auditDt = taxTransAuditResult.TaxTransAuditDtlTable;
            Tax.TaxTransSeverity severity = taxTransAuditResult.TaxTransSeverity;
            // Confirmation is asked only when the audit lists at least one affected tax row. A
            // null or empty table skips the prompt.
            if (auditDt != null && auditDt.Rows.Count > 0)
            {
                if (!DoConfirmChangeTaxTransFormEvent(auditDt, severity))
                {
                    // This is raised before the transaction is opened, so declining leaves all
                    // data untouched and nothing needs ending.
                    throw new AbortException();
                }
            }

            DataSet ds = null;
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // The document is reloaded inside the try so its dates and source fields are
                // current; LoadData reads through myDBSetting, not the transactional handle. A
                // null result is raised as a concurrency exception.
                ds = LoadData(docKey);
                if (ds == null)
                {
                    throw new DBConcurrencyException();
                }

                Int64 removeGLSourceKey = docKey;
                string sourceType = "";
                // With no master row, no fiscal check is made, and removals use docKey with an
                // empty sourceType.
                if (ds.Tables[MasterTableName].Rows.Count > 0)
                {
                    DateTime docDate = Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0]["DocDate"]);
                    // DocDate must pass the fiscal-year check for "CashBook". When the tax base
                    // currency is "MYR" and TaxDate is set, TaxDate is checked the same way.
                    myFiscalYear.CheckTransactionDate(docDate, "CashBook", dbSetting, false);
                    if (TaxBaseCurrencyCode == "MYR" && ds.Tables[MasterTableName].Rows[0]["TaxDate"] != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0]["TaxDate"]), "CashBook", dbSetting, false);
                    }

                    sourceType = ds.Tables[MasterTableName].Rows[0]["SourceType"].ToString();
                    // A non-empty SourceType means GL, tax and withholding removal use SourceKey
                    // instead of DocKey.
                    if (sourceType.Length > 0)
                    {
                        removeGLSourceKey = Convert.ToInt64(ds.Tables[MasterTableName].Rows[0]["SourceKey"]);
                    }
                }

                // Trash and audit posting run on the loaded data before any row is deleted.
                PostGLTrxIDTrash(ds, dbSetting);
                PostAuditLog(ds, dbSetting, Common.AuditTrail.EventType.Void);

                // One command is reused for all five deletes. Only CommandText changes, so the
                // single @DocKey parameter applies to every statement.
                SqlCommand selectCmd = dbSetting.CreateCommand(DeleteMasterDataSQL);
                selectCmd.Parameters.AddWithValue("@DocKey", docKey);
                selectCmd.ExecuteNonQuery();
                selectCmd.CommandText = DeleteDetailDataSQL;
                selectCmd.ExecuteNonQuery();
                selectCmd.CommandText = DeleteImportedGoodsDetailDataSQL;
                selectCmd.ExecuteNonQuery();
                selectCmd.CommandText = DeletePaymentDataSQL;
                selectCmd.ExecuteNonQuery();
                selectCmd.CommandText = DeleteWithholdingTaxDocDtlDataSQL;
                selectCmd.ExecuteNonQuery();

                // GL entries are removed only for an empty SourceType or for RS, PS, RU or PU,
                // while tax and withholding entries are removed for any SourceType. Example:
                // SourceType "XX" with SourceKey 500 keeps the GL entries under 500 but removes
                // the tax and withholding rows under 500.
                if (sourceType.Length == 0 || sourceType == "RS" 
                 || sourceType == "PS" 
                 || sourceType == "RU" 
                 || sourceType == "PU")
                {
                    RemoveFromGL(removeGLSourceKey, dbSetting);
                }
                RemoveFromTaxTrans(removeGLSourceKey, dbSetting);
                RemoveFromWithholdingTaxTrans(removeGLSourceKey, dbSetting);

                dbSetting.Commit();
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // Update current Document__
            if (ds != null)
            {
                // The DataSet loaded earlier is broadcast as Removed after the transaction ends.
                // If the load never produced a DataSet, ds is null and nothing is sent.
                DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Removed);
            }
        }
        #endregion

        #region OVERRIDE doLoadAccountData
        /// <summary>
        /// Looks up the description and currency code of a GL account, with accNo supplied as the
        /// value for the ? placeholder.
        /// </summary>
        internal override DataRow LoadAccountData(string accNo)
        {
            return myDBSetting.GetFirstDataRow("SELECT Description, CurrencyCode FROM GLMast WHERE AccNo=?", accNo);
        }
        #endregion

        /// <summary>
        /// Finds the purchase invoice line for an imported-goods detail. A line matches either by
        /// its own DtlKey, or when its SourceDtlKey equals the key and its SourceDtlType equals
        /// sourceDtlType, with a null type compared as the empty string. The left joins keep the
        /// line even if its header or creditor is missing, leaving those columns null. Only the
        /// first matching row is returned.
        /// </summary>
        internal override DataRow LoadImportedGoodsPBData(Int64 sourceDtlKey, string sourceDtlType)
        {
            string sql = @"SELECT B.DocKey, B.DocNo, B.SupplierInvoiceNo, C.CompanyName, B.DocDate, 
                                   B.CurrencyCode, B.CurrencyRate, B.SourceType, A.AccNo, A.Description, 
                                   A.SubTotal, A.LocalSubTotal 
                            FROM APINVOICEDTL A 
                                 LEFT OUTER JOIN APINVOICE B ON (A.DocKey=B.DocKey) 
                                 LEFT OUTER JOIN Creditor C ON B.CreditorCode=C.AccNo 
                            WHERE A.DtlKey=@DtlKey OR (A.SourceDtlKey=@DtlKey AND ISNULL(A.SourceDtlType, '')=@DtlType)";
            return myDBSetting.GetFirstDataRow(sql, new SqlParameter("@DtlKey", sourceDtlKey), new SqlParameter("@DtlType", sourceDtlType));
        }

        #region OVERRIDE doInquireAllMaster
        /// <summary>
        /// Refills the shared myDataTableAllMaster with cash book rows passing the user and account
        /// filters, and returns the row count. When columnSQL contains "C.", the AC format string
        /// is used; the test is a plain substring match.
        /// </summary>
        public override int InquireAllMaster(string columnSQL, bool hasYearMonth)
        {
            SqlCommand selectCmd;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                selectCmd = new SqlCommand();
                selectCmd.Connection = conn;
                if (columnSQL.IndexOf("C.") >= 0)
                {
                    // The column list gets ", C.DtlKey" appended before being placed into the
                    // template's {0}.
                    selectCmd.CommandText = string.Format(LoadAllMasterDataACSQL, columnSQL + ", C.DtlKey");
                }
                else
                {
                    // Without the C alias, only the CB table under alias A is queried, with no
                    // WHERE yet.
                    selectCmd.CommandText = string.Format("SELECT {0} FROM CB A", columnSQL);
                }

                //Filtered by user sql
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                // In the AC branch the filter is joined with AND, so that format string must
                // already end in an open WHERE condition. The plain CB query starts a WHERE
                // instead.
                if (filteredByUserSQL != string.Empty)
                {
                    if (columnSQL.IndexOf("C.") >= 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                    }
                    else
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                    }
                }

                string detailAccNoFilterSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(selectCmd, myDBSetting, "A", "CBDTL", "CBPaymentDTL");
                // The account-detail filter is joined with AND whenever a condition already
                // exists, from either the AC template or the user filter. The builder adds its
                // parameters to selectCmd.
                if (detailAccNoFilterSQL != string.Empty)
                {
                    if (columnSQL.IndexOf("C.") >= 0 || filteredByUserSQL != string.Empty)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                    }
                    else
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                    }
                }

                SqlDataAdapter ad = new SqlDataAdapter(selectCmd);
                // The table is cleared rather than recreated, so columns added by earlier calls,
                // including YearMonth and Year, remain.
                myDataTableAllMaster.Clear();
                ad.Fill(myDataTableAllMaster);
                // YearMonth and Year are added only if absent and are filled from DocDate as text.
                // For example, a March DocDate gives the four-digit year, a dot and "03". DocDate
                // must be among the selected columns.
                if (hasYearMonth)
                {
                    if (myDataTableAllMaster.Columns.IndexOf("YearMonth") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("YearMonth", typeof(System.String));
                    }
                    if (myDataTableAllMaster.Columns.IndexOf("Year") < 0)
                    {
                        myDataTableAllMaster.Columns.Add("Year", typeof(System.String));
                    }
                    foreach (DataRow row in myDataTableAllMaster.Rows)
                    {
                        row.BeginEdit();
                        row["YearMonth"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }
                    // Accepting changes keeps the computed columns from showing as edits.
                    myDataTableAllMaster.AcceptChanges();
                }
                return myDataTableAllMaster.Rows.Count;
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
                // The SQL error is handled and then rethrown; finally still closes and disposes
                // the connection.
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region OVERRIDE doSearchMaster
        /// <summary>
        /// Searches cash books into resultTable and returns its row count. The WHERE clause comes
        /// from the criteria, is widened by UDF matches and can be limited to rows with a null
        /// SourceType. The user and account-detail filters then narrow it. The tables used depend
        /// on which aliases the clause mentions.
        /// </summary>
        public override int SearchMaster(CashBookCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName, bool cashTransactionOnly)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand selectCmd = new SqlCommand();
                selectCmd.Connection = conn;

                // The search timeout comes from the general settings instead of the provider
                // default.
                Int32 commandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                selectCmd.CommandTimeout = commandTimeout;

                // BuildSQL returns the clause text and adds its parameters to selectCmd, so every
                // later builder must use the same command.
                string whereClause = criteria.BuildSQL(selectCmd);

                // A master UDF match is joined with OR, so it adds rows rather than narrowing
                // them: criteria clause X plus UDF clause U gives X OR U.
                if (criteria.UDF.Length > 0)
                {
                    CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                    string compareWhereClause = udfUtil.GenerateUDFSearchString(selectCmd, "CB", "A", criteria.UDF);
                    if (compareWhereClause.Trim().Length > 0)
                    {
                        if (whereClause.Length == 0)
                        {
                            whereClause = compareWhereClause;
                        }
                        else
                        {
                            whereClause = whereClause + " OR " + compareWhereClause;
                        }
                    }
                }
                // Detail UDFs are searched on CBDTL under alias B, which makes the alias test
                // below choose a template that covers B.
                if (criteria.DetailUDF.Length > 0)
                {
                    CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                    string compareWhereClause = udfUtil.GenerateUDFSearchString(selectCmd, "CBDTL", "B", criteria.DetailUDF);
                    if (compareWhereClause.Trim().Length > 0)
                    {
                        if (whereClause.Length == 0)
                        {
                            whereClause = compareWhereClause;
                        }
                        else
                        {
                            whereClause = whereClause + " OR " + compareWhereClause;
                        }
                    }
                }

                // The existing clause is wrapped in parentheses before AND is added. Without them,
                // "X OR U AND A.SourceType IS NULL" would apply the restriction to U only.
                if (cashTransactionOnly)
                {
                    if (whereClause.Length == 0)
                    {
                        whereClause = "A.SourceType IS NULL";
                    }
                    else
                    {
                        whereClause = "(" + whereClause + ") AND A.SourceType IS NULL";
                    }
                }

                //Filtered by user sql
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");

                // Both filters are built once here and appended in whichever branch runs below;
                // either may be empty.
                string detailAccNoFilterSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(selectCmd, myDBSetting, "A", "CBDTL", "CBPaymentDTL");

                // Alias B alone selects LoadSearchMasterABDataSQL, C alone the AC template, both
                // the ABC template, and neither the plain CB query. The tests are substring checks
                // on the clause text.
                if (whereClause.IndexOf("B.") >= 0 && whereClause.IndexOf("C.") < 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterABDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    // This closes a parenthesis the template leaves open, so the appended
                    // conditions sit inside it. The plain CB branch adds none.
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else if (whereClause.IndexOf("C.") >= 0 && whereClause.IndexOf("B.") < 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterACDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else if (whereClause.IndexOf("B.") >= 0 && whereClause.IndexOf("C.") >= 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterABCDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else
                {
                    // Without B or C aliases only the master table is queried, so the clause is
                    // appended unwrapped.
                    selectCmd.CommandText = string.Format("SELECT {0} FROM CB A", columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE " + whereClause;
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                }

                SqlDataAdapter ad = new SqlDataAdapter(selectCmd);

                Int64[] multiSelectArray = null;
                // When results are not kept, the table is cleared. When they are kept, the DocKeys
                // of rows ticked in MultiSelectColumnName are recorded so the ticks can be
                // restored after the fill. Example: kept rows 10 and 11 with 11 ticked, and a new
                // search returns 11 and 12; afterwards the table holds 10, 11 and 12, with 11
                // ticked.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0)
                {
                    if (resultTable.Rows.Count > 0)
                    {
                        if (resultTable.Columns[MultiSelectColumnName] != null)
                        {
                            // The filter compares the tick column to true, so the column must be
                            // boolean, and each ticked row must carry a DocKey.
                            DataRow[] selectedArray = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                            multiSelectArray = new Int64[selectedArray.Length];
                            for (int j = 0; j < selectedArray.Length; j++)
                            {
                                multiSelectArray[j] = Convert.ToInt64(selectedArray[j]["DocKey"]);
                            }
                        }
                    }
                }

                ad.Fill(resultTable);

                // DocKey becomes the key after the first fill, so later fills merge rows with the
                // same DocKey, and Rows.Find below can locate them. Recorded keys whose rows are
                // no longer present are skipped.
                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                if (multiSelectArray != null)
                {
                    foreach (Int64 docKeySelected in multiSelectArray)
                    {
                        DataRow found = resultTable.Rows.Find(docKeySelected);
                        if (found != null)
                        {
                            found[MultiSelectColumnName] = true;
                        }
                    }
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region OVERRIDE doAdvancedSearch
        /// <summary>
        /// Uses the same query assembly and multi-select handling as SearchMaster, but the clause
        /// comes only from the advanced criteria, with no UDF widening and no SourceType
        /// restriction.
        /// </summary>
        public override int AdvancedSearch(AdvancedCashBookCriteria criteria, string columnSQL, DataTable resultTable, string MultiSelectColumnName)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand selectCmd = new SqlCommand();
                selectCmd.Connection = conn;

                Int32 commandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                selectCmd.CommandTimeout = commandTimeout;

                // Parameters from BuildSQL and from the account filter are all added to this one
                // command.
                string whereClause = criteria.BuildSQL(selectCmd);

                //Filtered by user sql
                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");

                string detailAccNoFilterSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(selectCmd, myDBSetting, "A", "CBDTL", "CBPaymentDTL");

                // Template choice follows SearchMaster: B only, C only, both, or neither.
                if (whereClause.IndexOf("B.") >= 0 && whereClause.IndexOf("C.") < 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterABDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else if (whereClause.IndexOf("C.") >= 0 && whereClause.IndexOf("B.") < 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterACDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else if (whereClause.IndexOf("B.") >= 0 && whereClause.IndexOf("C.") >= 0)
                {
                    selectCmd.CommandText = string.Format(LoadSearchMasterABCDataSQL, columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE (" + whereClause + ")";
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                    selectCmd.CommandText = selectCmd.CommandText + ")";
                }
                else
                {
                    selectCmd.CommandText = string.Format("SELECT {0} FROM CB A", columnSQL);

                    if (whereClause.Length > 0)
                    {
                        selectCmd.CommandText = selectCmd.CommandText + " WHERE " + whereClause;
                    }
                    if (filteredByUserSQL.Length > 0)
                    {
                        if (whereClause.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + filteredByUserSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + filteredByUserSQL;
                        }
                    }
                    if (detailAccNoFilterSQL.Length > 0)
                    {
                        if (whereClause.Length > 0 || filteredByUserSQL.Length > 0)
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " AND " + detailAccNoFilterSQL;
                        }
                        else
                        {
                            selectCmd.CommandText = selectCmd.CommandText + " WHERE " + detailAccNoFilterSQL;
                        }
                    }
                }

                SqlDataAdapter ad = new SqlDataAdapter(selectCmd);

                Int64[] multiSelectArray = null;
                // Kept results and ticked rows are handled as in SearchMaster, including the
                // DocKey primary key set after the fill.
                if (!criteria.KeepSearchResult)
                {
                    resultTable.Clear();
                }
                else if (MultiSelectColumnName.Length > 0)
                {
                    if (resultTable.Rows.Count > 0)
                    {
                        if (resultTable.Columns[MultiSelectColumnName] != null)
                        {
                            DataRow[] selectedArray = resultTable.Select(string.Format("{0} = true", MultiSelectColumnName));
                            multiSelectArray = new Int64[selectedArray.Length];
                            for (int j = 0; j < selectedArray.Length; j++)
                            {
                                multiSelectArray[j] = Convert.ToInt64(selectedArray[j]["DocKey"]);
                            }
                        }
                    }
                }

                ad.Fill(resultTable);

                if (resultTable.PrimaryKey.Length == 0)
                {
                    resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["DocKey"] };
                }
                if (multiSelectArray != null)
                {
                    foreach (Int64 docKeySelected in multiSelectArray)
                    {
                        DataRow found = resultTable.Rows.Find(docKeySelected);
                        if (found != null)
                        {
                            found[MultiSelectColumnName] = true;
                        }
                    }
                }

                return resultTable.Rows.Count;
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region OVERLOAD doLoadAPInvoiceMasterDetailData
        /// <summary>
        /// Lists purchase invoice lines of tax type IM-GDS that are not yet taken by another cash
        /// book, as a table keyed by DtlKey. A line is excluded when an imported-goods row of a
        /// cash book other than CBDocKey refers to it, so the document being edited still sees the
        /// lines it already holds. Returns null for an empty column list, or when the SQL error
        /// handler returns.
        /// </summary>
        public override System.Data.DataTable LoadAPInvoiceMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, Int64 CBDocKey, SearchFilter.SearchCriteria criteria)
        {
            if (columns.Length == 0)
            {
                return null;
            }

            // Names starting with UDF_ are qualified with masterPrefix because both derived tables
            // select every column; other names are used as given. Example: {"UDF_Ref", "D.DtlKey"}
            // with prefix M gives "M.UDF_Ref, D.DtlKey".
            System.Text.StringBuilder colStr = new System.Text.StringBuilder();
            for (int i = 0; i < columns.Length; i++)
            {
                if (columns[i].StartsWith("UDF_"))
                {
                    colStr.Append(string.Format("{0}.{1}", masterPrefix, columns[i]));
                }
                else
                {
                    colStr.Append(columns[i]);
                }
                if (i != columns.Length - 1)
                {
                    colStr.Append(", ");
                }
            }
            // The master side keeps only invoices with Cancelled 'F', joined to their creditor
            // name. A detail line is excluded if its DtlKey, or its SourceDtlKey with a matching
            // SourceDtlType, is already used by another cash book's imported-goods rows.
            string sql = "SELECT DISTINCT " + colStr.ToString() +
                         " FROM (SELECT A.*,B.CompanyName FROM APInvoice A,Creditor B WHERE "
                        + "A.CreditorCode=B.AccNo AND A.Cancelled='F') AS " + masterPrefix + " "
                        + "INNER JOIN (SELECT A.* FROM APInvoiceDtl A WHERE A.TaxType IN ('IM-GDS') "
                        + "AND A.DtlKey NOT IN (SELECT SourceDtlKey FROM CBIGDTL B WHERE B.DocKey != @CBDocKey) "
                        + "AND ISNULL(A.SourceDtlKey, '') NOT IN (SELECT SourceDtlKey FROM CBIGDTL B WHERE ISNULL(B.SourceDtlType, '') = ISNULL(A.SourceDtlType, '') AND B.DocKey != @CBDocKey)) AS " + detailPrefix
                        + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand selectCmd = new SqlCommand();
                selectCmd.Connection = conn;

                string whereClause = "";
                // A null criteria adds no clause, so whereClause stays empty and the filters below
                // start the WHERE themselves.
                if (criteria != null)
                {
                    whereClause = criteria.BuildSQL(selectCmd);
                    if (whereClause.Length > 0)
                    {
                        sql = sql + " WHERE (" + whereClause + ")";
                    }
                }

                // The purchase agent filter adds its parameters to selectCmd and is joined with
                // WHERE or AND, depending on whether a criteria clause exists.
                string filteredByAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(selectCmd);
                if (filteredByAgentSQL.Length > 0)
                {
                    if (whereClause.Length == 0)
                    {
                        sql = sql + " WHERE " + filteredByAgentSQL;
                    }
                    else
                    {
                        sql = sql + " AND " + filteredByAgentSQL;
                    }
                }

                string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                // The user filter starts the WHERE only when neither earlier clause exists;
                // otherwise it is joined with AND.
                if (whereClause.Length == 0 && filteredByAgentSQL.Length == 0 && filteredByUserSQL.Length > 0)
                {
                    sql = sql + " WHERE " + filteredByUserSQL;
                }
                else if ((whereClause.Length > 0 || filteredByAgentSQL.Length > 0) && filteredByUserSQL.Length > 0)
                {
                    sql = sql + " AND " + filteredByUserSQL;
                }

                // This condition applies on every path: master SourceKey and detail SourceDtlKey
                // must be both null or both set. Example: an invoice with a SourceKey whose line
                // has no SourceDtlKey is left out.
                string filteredByNullSQL = string.Format("(({0}.SourceKey is null AND {1}.SourceDtlKey is null) or ({0}.SourceKey is not null AND {1}.SourceDtlKey is not null))", masterPrefix, detailPrefix);

                if (whereClause.Length == 0 && filteredByAgentSQL.Length == 0 && filteredByUserSQL.Length == 0)
                {
                    sql = sql + " WHERE " + filteredByNullSQL;
                }
                else
                {
                    sql = sql + " AND " + filteredByNullSQL;
                }

                selectCmd.CommandText = sql;
                // @CBDocKey appears twice in the statement but is added once, because one named
                // parameter serves every occurrence.
                selectCmd.Parameters.AddWithValue("@CBDocKey", CBDocKey);
                SqlDataAdapter ad = new SqlDataAdapter(selectCmd);

                DataTable result = new DataTable("APInvoice");

                // The connection is opened only for the fill and closed right after; finally
                // closes it again only if an exception left it open, ignoring any error from that
                // close.
                conn.Open();
                ad.Fill(result);
                conn.Close();

                // A missing DtlKey is replaced with the negated DocKey, so DocKey 42 gives -42,
                // because the DtlKey primary key set next cannot hold nulls. The column list must
                // therefore produce both DtlKey and DocKey columns.
                foreach (DataRow row in result.Rows)
                {
                    if (row["DtlKey"] == DBNull.Value)
                    {
                        row["DtlKey"] = -Convert.ToInt64(row["DocKey"]);
                    }
                }
                result.AcceptChanges();
                // Setting the key throws if any two rows share a DtlKey.
                result.PrimaryKey = new DataColumn[] { result.Columns["DtlKey"] };

                return result;
            }
            catch (SqlException error)
            {
                CYDETOR.Data.DataError.HandleSqlException(error);
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                {
                    try
                    {
                        conn.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // Reached only when the SQL error handler returns instead of throwing.
            return null;
        }
        #endregion

   }
}
