/*
 * Loads, saves, cancels and deletes AP credit notes stored in APCN, APCNDTL, APCNKnockOff and
 * APCNKnockOffDetail, and keeps the AP invoices and debit notes they knock off in step. Save,
 * cancel and delete follow one path. Each reads the referenced documents through GetDocuments
 * inside a transaction started from the stored DBSetting. It then runs the script events and the
 * inherited knock-off and posting steps, and writes every table back with SqlDataAdapter and
 * SqlCommandBuilder before committing. The read methods build their own SELECT statements for list
 * grids, master-detail grids, paid-document lookups and creditor lookups. All database access goes
 * through the DBSetting given to the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using AppException = CYDETOR.Application.AppException;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;
using XConvert = System.Convert;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;
using SqlException = System.Data.SqlClient.SqlException;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    /// <summary>
    /// SQL Server implementation of APCNDataAccess that pairs each read or write of a credit note
    /// with the invoices and debit notes its knock-off rows refer to.
    /// </summary>
    internal class SqlAPCNDataAccess : APCNDataAccess
    {
        #region Private Fields & Methods

        /// <summary>
        /// Set once by the constructor and never null. Operations call StartTransaction on it and
        /// hand the returned setting to their helpers. Returned entities and after-commit script
        /// events get this base setting instead.
        /// </summary>
        private DBSetting myDBSetting;

        #region SQL Statements

        /// <summary>
        /// The unfiltered SELECT * statements serve FillSchema, which reads table layouts from
        /// them, and SqlCommandBuilder, which derives INSERT, UPDATE and DELETE commands from them.
        /// The APCN ones are never filled with rows. Only GetDocuments fills the invoice and debit
        /// note ones, and only after appending a WHERE clause.
        /// </summary>
        const string SAVEAPCN_SQL = "SELECT * FROM APCN";
        const string SAVEAPCNDTL_SQL = "SELECT * FROM APCNDTL";

        const string SAVEAPCNKNOCKOFF_SQL = "SELECT * FROM APCNKnockOff";
        const string SAVEAPCNKNOCKOFFDETAIL_SQL = "SELECT * FROM APCNKnockOffDetail";

        const string SAVEAPINVOICE_SQL = "SELECT * FROM APInvoice";
        const string SAVEAPINVOICEDTL_SQL = "SELECT * FROM APInvoiceDTL";

        const string SAVEAPDN_SQL = "SELECT * FROM APDN";
        const string SAVEAPDNDTL_SQL = "SELECT * FROM APDNDTL";

        const string LOADAPCN_SQL = "SELECT * FROM APCN WHERE DocKey=@DocKey";
        const string LOADAPCNDTL_SQL = "SELECT * FROM APCNDTL WHERE DocKey=@DocKey";

        const string LOADAPCNKNOCKOFF_SQL = "SELECT * FROM APCNKnockOff WHERE DocKey=@DocKey";
        /// <summary>
        /// Knock-off detail rows are matched to the note by joining to their parent knock-off row
        /// on KnockOffKey and filtering on that row's DocKey.
        /// </summary>
        const string LOADAPCNKNOCKOFFDETAIL_SQL = "SELECT A.* FROM APCNKnockOffDetail A,APCNKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";

        const string CREDITORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Creditor WHERE AccNo=@AccNo";

        /// <summary>
        /// GetCreditorData fills {0} with 'PB' through String.Format, so the subquery picks each
        /// invoice's bad-debt record of that type. Cancelled invoices are excluded. FillRecord
        /// copies the eight result columns by position, so their order must not change.
        /// </summary>
        const string LOADAPINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, SupplierInvoiceNo, " +
            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APInvoice.DocKey And d.DocType='{0}') AS BadDebtType " +
            "FROM APInvoice WHERE Cancelled='F' AND CreditorCode=@AccNo";
        /// <summary>
        /// The same layout for debit notes, with {0} filled as 'PD'. The eighth column must stay
        /// BadDebtType so FillRecord can read it by index.
        /// </summary>
        const string LOADAPDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, SupplierDNNo, " +
            "(Select BadDebtType from ARAPBadDebt d Where d.DocKey=APDN.DocKey And d.DocType='{0}') AS BadDebtType FROM APDN " +
            "WHERE Cancelled='F' AND CreditorCode=@AccNo";

        /// <summary>
        /// Keeps only leaf accounts, meaning those that are no other account's ParentAccNo, and
        /// only when SpecialAccType is null, empty or 'SFA'. Each account comes back with its
        /// currency.
        /// </summary>
        const string GLMASTCURRENCY_SQL = "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";

        /// <summary>
        /// Reaches the foreign-currency gain and loss accounts by joining the creditor to its
        /// currency record on CurrencyCode.
        /// </summary>
        const string GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Creditor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";

        const string CREDITORNAME_SQL = "SELECT CompanyName FROM Creditor WHERE AccNo=@AccNo";

        const string CREDITORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Creditor WHERE AccNo=@AccNo";

        #endregion

        SqlCommand CreateCommand(DBSetting dbSetting, String sql, long docKey)
        {
            // Create the command
            SqlCommand command = dbSetting.CreateCommand(sql);

            // Add Parameter
            command.Parameters.AddWithValue("@DocKey", docKey);

            // Return the command
            return command;
        }

        /// <summary>
        /// Joins list items with ", " for use in IN clauses. Keys 3, 5, 9 give "3, 5, 9", and an
        /// empty list gives an empty string. Each item is appended through its ToString form.
        /// </summary>
        string ArrayToString(ArrayList list)
        {
            StringBuilder builder = new StringBuilder();
            for(int i = 0; i < list.Count; i ++)
            {
                builder.Append(list[i]);
                // The separator is skipped after the last item so no trailing comma reaches the
                // SQL.
                if(i != list.Count - 1)
                    builder.Append(", ");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Looks up a note's key by document number, with ExecuteScalar filling the ? placeholder
        /// from the array. No match gives 0 rather than an exception.
        /// </summary>
        protected override long GetDocKey(string docNo)
        {
            object dockey = myDBSetting.ExecuteScalar("SELECT DocKey FROM APCN WHERE DocNo=?", new object[] { docNo });
            if(dockey == null)
                return 0;
            else
                return Convert.ToInt64(dockey);
        }

        /// <summary>
        /// The same lookup by supplier credit note number, limited to one creditor code. It gives 0
        /// when nothing matches.
        /// </summary>
        protected override long GetDocKey(string supplierCNNo, string creditorCode)
        {
            object dockey = myDBSetting.ExecuteScalar("SELECT DocKey FROM APCN WHERE SupplierCNNo=? AND CreditorCode=?", new object[] { supplierCNNo, creditorCode });
            if (dockey == null)
                return 0;
            else
                return Convert.ToInt64(dockey);
        }

        /// <summary>
        /// Loads every invoice and debit note referenced by the note's knock-off rows, with their
        /// detail rows, into one DataSet. It throws if any referenced document is missing or
        /// cancelled. Callers pass the result to the knock-off, posting and integrity steps and
        /// then write it back with adapters. For that reason all four tables are created, with
        /// keys, even when no document of a type is referenced.
        /// </summary>
        DataSet GetDocuments(APCNEntity cn, DBSetting dbSetting)
        {
            DataTable knockOff = cn.APCNKnockOffTable;

            ArrayList invoiceList = new ArrayList();
            ArrayList dnList = new ArrayList();

            string invoiceDocType = "PB";
            string dnDocType = "PD";

            foreach(DataRow row in knockOff.Rows)
            {
                // Deleted knock-off rows are read through their Original version, because DataRow
                // throws when the Current version of a deleted row is read. This keeps the
                // documents of knock-offs being removed in the list, so they are loaded too.
                string docType = row[KNOCKOFFDOCTYPE_COL, (row.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object dockey = row[KNOCKOFFDOCKEY_COL, (row.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current];
                
                if(docType == invoiceDocType)
                {
                    // ArrayList.Contains compares with Equals, so boxed keys match by value. Rows
                    // PB 10, PB 10 and PD 7 give invoice keys [10] and debit note keys [7].
                    if(!invoiceList.Contains(dockey))
                        invoiceList.Add(dockey);
                }
                else if(docType == dnDocType)
                {
                    if(!dnList.Contains(dockey))
                        dnList.Add(dockey);
                }
            }

            string documentSQL_INV = SAVEAPINVOICE_SQL;
            string documentSQL_INVDTL = SAVEAPINVOICEDTL_SQL;

            string documentSQL_DN = SAVEAPDN_SQL;
            string documentSQL_DNDTL = SAVEAPDNDTL_SQL;

            // With keys [10, 12] the invoice header statement gets " WHERE Cancelled='F' AND
            // DocKey IN (10, 12)". The detail statement is filtered only by DocKey.
            if(invoiceList.Count > 0)
            {
                string invoices = ArrayToString(invoiceList);
                documentSQL_INV += " WHERE Cancelled='F' AND DocKey IN (" + invoices + ")";
                documentSQL_INVDTL += " WHERE DocKey IN (" + invoices + ")";
            }

            if(dnList.Count > 0)
            {
                string dns = ArrayToString(dnList);
                documentSQL_DN += " WHERE Cancelled='F' AND DocKey IN (" + dns + ")";
                documentSQL_DNDTL += " WHERE DocKey IN (" + dns + ")";
            }

            DataSet ds = new DataSet(APCN_TABLE);
            // The reads run on a transaction started from the caller's setting, which is committed
            // only after the count checks pass.
            DBSetting dbs = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmdInv = dbs.CreateCommand(documentSQL_INV);
                SqlCommand cmdInvDtl = dbs.CreateCommand(documentSQL_INVDTL);

                SqlCommand cmdDN = dbs.CreateCommand(documentSQL_DN);
                SqlCommand cmdDNDtl = dbs.CreateCommand(documentSQL_DNDTL);

                SqlDataAdapter adptInv = new SqlDataAdapter(cmdInv);
                SqlDataAdapter adptInvDtl = new SqlDataAdapter(cmdInvDtl);

                SqlDataAdapter adptDN = new SqlDataAdapter(cmdDN);
                SqlDataAdapter adptDNDtl = new SqlDataAdapter(cmdDNDtl);


                // With AddWithKey, Fill also sets each table's primary key, so filled tables are
                // keyed the same way as those FillSchema builds below.
                adptInv.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adptInvDtl.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                adptDN.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adptDNDtl.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                int invCount = 0;
                int dnCount = 0;

                // Get the invoice schema and flag the invoice columns as members of primary key
                if(invoiceList.Count == 0)
                {
                    // With no keys of this type, the unfiltered statement is used only for
                    // FillSchema. That reads the layout and key without fetching rows, so the
                    // tables still exist, empty, for the later adapter updates.
                    adptInv.FillSchema(ds, SchemaType.Source, APINVOICE_TABLE);
                    adptInvDtl.FillSchema(ds, SchemaType.Source, APINVOICEDTL_TABLE);
                }
                else
                {
                    // Only the header row count is kept, because the check below compares it with
                    // the number of keys. Detail rows differ in number per document and are not
                    // checked.
                    invCount = adptInv.Fill(ds, APINVOICE_TABLE);
                    adptInvDtl.Fill(ds, APINVOICEDTL_TABLE);
                }

                // Get the dn schema and flag the dn columns as members of primary key
                if(dnList.Count == 0)
                {
                    adptDN.FillSchema(ds, SchemaType.Source, APDN_TABLE);
                    adptDNDtl.FillSchema(ds, SchemaType.Source, APDNDTL_TABLE);
                }
                else
                {
                    dnCount = adptDN.Fill(ds, APDN_TABLE);
                    adptDNDtl.Fill(ds, APDNDTL_TABLE);
                }

                // Every knocked-off key must come back as exactly one live document. A missing,
                // deleted or cancelled document gives a lower count. Each key is listed once, as
                // IN returns each row once.
                if(invCount != invoiceList.Count)
                {
                    throw new AppException(Localizer.GetString(APCNString.SomeAPINVRecordKnockOffMissing));
                }
                if(dnCount != dnList.Count)
                {
                    throw new AppException(Localizer.GetString(APCNString.SomeAPDNRecordKnockOffMissing));
                }

                // The commit is reached only after both checks pass. A thrown AppException skips
                // it, and the finally block still ends the transaction.
                dbs.Commit();
                return ds;
            }
            catch(SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                dbs.EndTransaction();
            }

            // Reached only if HandleSqlException returns without throwing.
            return null;
        }

        #endregion Private Fields & Methods

        #region Public Methods

        /// <summary>
        /// Create a new instance of <c>SqlAPCNDataAccess</c>
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        /// <exception cref="ArgumentNullException"><c>dbSetting</c> is a null reference</exception>
        public SqlAPCNDataAccess(DBSetting dbSetting)
        {
            // A null setting is rejected here, so the other methods can use myDBSetting without
            // testing it.
            if(dbSetting == null)
                throw new ArgumentNullException("setting");
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Create an <c>APCNEntity</c>
        /// </summary>
        /// <returns><c>APCNEntity</c> object created</returns>
        public override APCNEntity NewAPCN()
        {
            // Start the transaction
            DBSetting dbSetting = myDBSetting.StartTransaction();
            // Builds a new, unsaved note. The table layouts are read inside a short transaction,
            // and the record, UDF defaults and OnNewDocument script are then applied in memory.
            try
            {
                // Create the command
                SqlCommand cmdAPCN = dbSetting.CreateCommand(SAVEAPCN_SQL);
                SqlCommand cmdAPCNDtl = dbSetting.CreateCommand(SAVEAPCNDTL_SQL);
                SqlCommand cmdAPCNKnockOff = dbSetting.CreateCommand(SAVEAPCNKNOCKOFF_SQL);
                SqlCommand cmdAPCNKnockOffDtl = dbSetting.CreateCommand(SAVEAPCNKNOCKOFFDETAIL_SQL);

                // Create the data adapter based on the command
                SqlDataAdapter adptAPCN = new SqlDataAdapter(cmdAPCN);
                SqlDataAdapter adptAPCNDtl = new SqlDataAdapter(cmdAPCNDtl);
                SqlDataAdapter adptAPCNKnockOff = new SqlDataAdapter(cmdAPCNKnockOff);
                SqlDataAdapter adptAPCNKnockOffDtl = new SqlDataAdapter(cmdAPCNKnockOffDtl);

                // FillSchema creates the four tables empty but with the database columns and keys.
                // The new note therefore has the layout that GetAPCN loads and SaveAPCN writes
                // back.
                DataSet ds = new DataSet(APCN_TABLE);
                adptAPCN.FillSchema(ds, SchemaType.Source, APCN_TABLE);
                adptAPCNDtl.FillSchema(ds, SchemaType.Source, APCNDTL_TABLE);
                adptAPCNKnockOff.FillSchema(ds, SchemaType.Source, APCNKNOCKOFF_TABLE);
                adptAPCNKnockOffDtl.FillSchema(ds, SchemaType.Source, APCNKNOCKOFFDETAIL_TABLE);

                // The transaction is committed once the schema reads are done. The rest works on
                // the in-memory DataSet with the base setting.
                dbSetting.Commit();
                
                // The document number column is added when the database table lacks it, as GetAPCN
                // also does.
                if(!ds.Tables[APCNKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
                    ds.Tables[APCNKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));

                // Setup default value for UDF.
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // UDF defaults are applied to the header and detail tables before AddNewRecord
                // adds the new record.
                udfUtil.SetDefaultValue(APCN_TABLE, ds.Tables[APCN_TABLE]);
                udfUtil.SetDefaultValue(APCNDTL_TABLE, ds.Tables[APCNDTL_TABLE]);

                AddNewRecord(ds, myDBSetting);

                APCNEntity aCN = new APCNEntity(ds, myDBSetting);
                APCNEventArgs args = new APCNEventArgs(aCN, myDBSetting);
                // The script runs after the entity is built, so it sees the new record in place
                // before the entity is returned.
                aCN.ScriptObject.RunMethod("OnNewDocument", new Type[]{args.GetType()}, new object[]{args});

                return aCN;
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Get the CN entity by given Doc Key
        /// </summary>
        /// <param name="docKey">Doc Key</param>
        /// <returns><c>APCNEntity</c></returns>
        public override APCNEntity GetAPCN(long docKey)
        {
            // Start the transaction
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                // All four statements are bound to the same key, so the header, details,
                // knock-offs and knock-off details all belong to one note.
                SqlCommand cmdAPCN = CreateCommand(dbSetting, LOADAPCN_SQL, docKey);
                SqlCommand cmdAPCNDtl = CreateCommand(dbSetting, LOADAPCNDTL_SQL, docKey);
                SqlCommand cmdAPCNKnockOff = CreateCommand(dbSetting, LOADAPCNKNOCKOFF_SQL, docKey);
                SqlCommand cmdAPCNKnockOffDtl = CreateCommand(dbSetting, LOADAPCNKNOCKOFFDETAIL_SQL, docKey);

                // Create the data adapter based on the command
                SqlDataAdapter adptAPCN = new SqlDataAdapter(cmdAPCN);
                SqlDataAdapter adptAPCNDtl = new SqlDataAdapter(cmdAPCNDtl);
                SqlDataAdapter adptAPCNKnockOff = new SqlDataAdapter(cmdAPCNKnockOff);
                SqlDataAdapter adptAPCNKnockOffDtl = new SqlDataAdapter(cmdAPCNKnockOffDtl);

                adptAPCN.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adptAPCNDtl.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adptAPCNKnockOff.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet(APCN_TABLE);
                // Only the header count decides whether the note exists. All four tables are
                // filled first, then a count of 0 throws APCNRecordNotFoundException.
                int count = adptAPCN.Fill(ds, APCN_TABLE);
                adptAPCNDtl.Fill(ds, APCNDTL_TABLE);
                adptAPCNKnockOff.Fill(ds, APCNKNOCKOFF_TABLE);
                adptAPCNKnockOffDtl.Fill(ds, APCNKNOCKOFFDETAIL_TABLE);

                if(count == 0)
                    throw new APCNRecordNotFoundException(Localizer.GetString(APCNString.APCNRecordNotFound, docKey));

                // When the table has no document number column, one is added. Each knock-off row
                // is then filled from APInvoice for 'PB' or from APDN for 'PD'. Other types, and
                // documents that are not found, stay null.
                if(!ds.Tables[APCNKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL)) {
                    ds.Tables[APCNKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
                    foreach(DataRow row in ds.Tables[APCNKNOCKOFF_TABLE].Rows) {
                        long knockDocKey = Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
                        object docNo = null;
                        if(row[KNOCKOFFDOCTYPE_COL].ToString() == "PB") {
                            docNo = dbSetting.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", knockDocKey);
                        }
                        else if(row[KNOCKOFFDOCTYPE_COL].ToString() == "PD") {
                            docNo = dbSetting.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", knockDocKey);
                        }
                        if(docNo != null) {
                            row[KNOCKOFFDOCNO_COL] = docNo;
                        }
                    }
                    // AcceptChanges turns the rows just edited back to Unchanged. Otherwise the
                    // filled numbers would count as pending changes when the note is later written
                    // back with its adapters.
                    ds.Tables[APCNKNOCKOFF_TABLE].AcceptChanges();
                }

                // Setup default value for UDF.
                UDFUtil udfUtil = new UDFUtil(dbSetting);
                udfUtil.SetDefaultValue(APCN_TABLE, ds.Tables[APCN_TABLE]);
                udfUtil.SetDefaultValue(APCNDTL_TABLE, ds.Tables[APCNDTL_TABLE]);

                // The entity gets the base setting, not the transaction setting that the finally
                // block ends.
                dbSetting.Commit();
                return new APCNEntity(ds, myDBSetting);
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Posts opening-balance transactions for year end. The referenced documents are read, and
        /// PostOBTrans runs on a copy of the note's data, all within one transaction. The using
        /// block disposes the setting whether or not Commit was reached.
        /// </summary>
        internal override void YearEndPostOBTrans(APCNEntity aCN, DateTime endDate)
        {
            using(DBSetting dbSetting = myDBSetting.StartTransaction())
            {
                DataSet documents = GetDocuments(aCN, dbSetting);

                DataSet data = aCN.Data.Copy();
                PostOBTrans(data, documents, dbSetting, endDate);

                dbSetting.Commit();
            }
        }

        /// <summary>
        /// Save the CN entity
        /// </summary>
        /// <param name="aCN">CN entity</param>
        /// <param name="userID">Logon User ID</param>
        public override void SaveAPCN(APCNEntity aCN, string userID)
        {
            if(aCN == null)
                throw new ArgumentNullException("aCN");

            // Check if current Year & Period is Closed
            myFiscalYear.CheckTransactionDate(aCN.DocDate, APCN_TABLE, myDBSetting);
            // DocDate2 and TaxDate are checked with the extra false argument, unlike DocDate. The
            // TaxDate check applies only when the tax base currency code is MYR.
            if(aCN.DocDate2.HasValue)
                myFiscalYear.CheckTransactionDate(aCN.DocDate2.Value, APCN_TABLE, myDBSetting, false);
            // The tax base currency comes from the registry and falls back to the local currency
            // when the stored value is empty. It is used only to decide whether the TaxDate checks
            // run.
            string taxbasecurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            if(taxbasecurrencyCode.Length == 0) taxbasecurrencyCode = myGeneralSetting.LocalCurrencyCode;
            //use tax base currency code instead of taxdate for tkt: 30023
            if(taxbasecurrencyCode  == "MYR") {
                if(aCN.TaxDate.HasValue)
                    myFiscalYear.CheckTransactionDate(aCN.TaxDate.Value, APCN_TABLE, myDBSetting, false);
            }

            // Check if CreditorCode is Inactive.
            if(!CheckInactiveAccNo(aCN))
                throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aCN.CreditorCode));

            // When userID is null, the note's LastModifiedUserID is used instead and newTimestamp
            // is set. Both values go on to UpdateKnockOff and EndUpdate.
            bool newTimestamp = false;
            if(userID == null) {
                userID = aCN.LastModifiedUserID;
                newTimestamp = true;
            }

            // Check row state
            DataRow sourceRow = aCN.APCNTable.Rows[0];
            // Only an edited note can change its cancelled flag. Cancelling hands over to
            // DoCancelAPCN and returns, so none of the save path below runs. Uncancelling is
            // refused when the header has a RevalueRate or any live knock-off row is flagged
            // Revalue. Edited notes also have their original DocDate, DocDate2 and, for MYR,
            // TaxDate checked next, so a note cannot be moved out of a closed period.
            if(sourceRow.RowState == DataRowState.Modified)
            {
                bool originalCancelled = Convert.TextToBoolean(sourceRow[CANCELLED_COL, DataRowVersion.Original]);
                if(aCN.Cancelled != originalCancelled && aCN.Cancelled == true)
                {
                    DoCancelAPCN(aCN, userID);
                    return;
                }
                else if(aCN.Cancelled != originalCancelled && aCN.Cancelled == false)
                {
                    if(aCN.APCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
                    {
                        throw new AppException(Localizer.GetString(APCNString.UnableUncancelAPCNRevalued));
                    }

                    // Deleted knock-off rows are skipped because their Current values cannot be
                    // read.
                    foreach(DataRow row in aCN.APCNKnockOffTable.Rows)
                    {
                        if(row.RowState != DataRowState.Deleted)
                        {
                            if(Convert.TextToBoolean(row["Revalue"]) == true)
                            {
                                throw new AppException(Localizer.GetString(APCNString.UnableUncancelAPCNRevalued));
                            }
                        }
                    }
                }
            }

            // Check if Document's DocDate can edit.
            if(sourceRow.RowState == DataRowState.Modified)
            {
                // Original DocDate
                myFiscalYear.CheckTransactionDate(XConvert.ToDateTime(sourceRow["DocDate", DataRowVersion.Original]), APCN_TABLE, myDBSetting);
                // Original DocDate2
                
                if(sourceRow[DOCDATE2_COL, DataRowVersion.Original] != DBNull.Value)
                    myFiscalYear.CheckTransactionDate(XConvert.ToDateTime(sourceRow[DOCDATE2_COL, DataRowVersion.Original]), APCN_TABLE, myDBSetting, false);
                //use tax base currency code instead of taxdate for tkt: 30023
                if(taxbasecurrencyCode == "MYR") {
                    // Original TaxDate
                    if(sourceRow[TAXDATE_COL, DataRowVersion.Original] != DBNull.Value)
                        myFiscalYear.CheckTransactionDate(XConvert.ToDateTime(sourceRow[TAXDATE_COL, DataRowVersion.Original]), APCN_TABLE, myDBSetting, false);
                }
            }

            // Check if the Effect Date for the Local Currency and Document Currency is exists
            this.CheckCurrencyRate(aCN, myDBSetting);

            // When the audit built from GetTaxTrans has detail rows,
            // DoConfirmChangeTaxTransFormEvent must return true or the save ends with
            // AbortException. This happens before any transaction starts.
            TaxTransAudit taxTransAudit = GetTaxTrans(aCN.Data, myDBSetting).GetTaxTransAudit();
            DataTable auditTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if(auditTable != null && auditTable.Rows.Count > 0)
            {
                if(DoConfirmChangeTaxTransFormEvent(myDBSetting, auditTable, severity) == false)
                    throw new AbortException();
            }

            // Check the transaction count.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);

            // Disable the transaction counter.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            // Start the transaction
            DBSetting dbSetting = myDBSetting.StartTransaction();
            // From here the transaction counter stays disabled until the finally block re-enables
            // it, on every exit path.
            try
            {
                // The documents are fetched inside the save transaction and before the BeforeSave
                // script runs.
                DataSet documents = GetDocuments(aCN, dbSetting);

                // Before Save Event
                APCNBeforeSaveEventArgs beforeSaveArgs = new APCNBeforeSaveEventArgs(aCN, dbSetting);
                aCN.ScriptObject.RunMethod("BeforeSave", new Type[]{beforeSaveArgs.GetType()}, new object[]{beforeSaveArgs});

                // A script can reject the save with an error message or by setting myAbort. The
                // myAbort case throws with an empty message.
                if(beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
                }

                if(beforeSaveArgs.myAbort)
                {
                    throw new StandardApplicationException(String.Empty);
                }

                // The steps below work on a copy, so the entity's own DataSet is untouched if
                // anything fails. It receives the saved state only through the merge after commit.
                DataSet ds = aCN.Data.Copy();

                // The knock-offs are applied to the copy and documents first. Then come the
                // to-account rate check, EndUpdate with the document number format, and the
                // integrity check, all before any posting or adapter write.
                UpdateKnockOff(ds, documents, userID, dbSetting, newTimestamp);
                CheckToAccountRate(dbSetting, ds);
                EndUpdate(ds, userID, aCN.DocNoFormat, dbSetting, newTimestamp);
                CheckIntegrity(ds, documents, dbSetting);

                // Adjust the gain loss transaction date or cancel the contra transaction
                if(!SetGainLossDate(ds, documents, dbSetting))
                {
                    // When SetGainLossDate returns false, the save rolls back and returns. The
                    // finally block still ends the transaction and re-enables the counter, but the
                    // transaction count is not increased because the return skips the code after
                    // finally.
                    dbSetting.Rollback();
                    return;
                }

                #region "Post Audit, GL, Tax Trans
                // GL, audit log, tax transactions and journal are posted in this order from the
                // copy and documents, before the bad-debt check and before any table is written.
                PostGL(ds, documents, userID, dbSetting, true);
                PostAuditLog(ds, dbSetting);
                PostTaxTrans(ds, dbSetting);
                PostJournal(ds, documents, userID, dbSetting); 
                #endregion
                
                CheckKnockOffDocBadDebt(ds, dbSetting);

                // Create the command
                SqlCommand cmdAPCN = dbSetting.CreateCommand(SAVEAPCN_SQL);
                SqlCommand cmdAPCNDtl = dbSetting.CreateCommand(SAVEAPCNDTL_SQL);
                SqlCommand cmdAPCNKnockOff = dbSetting.CreateCommand(SAVEAPCNKNOCKOFF_SQL);
                SqlCommand cmdAPCNKnockOffDtl = dbSetting.CreateCommand(SAVEAPCNKNOCKOFFDETAIL_SQL);

                SqlCommand cmdAPInvoice = dbSetting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlCommand cmdAPInvoiceDtl = dbSetting.CreateCommand(SAVEAPINVOICEDTL_SQL);

                SqlCommand cmdAPDN = dbSetting.CreateCommand(SAVEAPDN_SQL);
                SqlCommand cmdAPDNDtl = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);

                // Create the data adapter based on the command
                SqlDataAdapter adptAPCN = new SqlDataAdapter(cmdAPCN);
                SqlDataAdapter adptAPCNDtl = new SqlDataAdapter(cmdAPCNDtl);
                SqlDataAdapter adptAPCNKnockOff = new SqlDataAdapter(cmdAPCNKnockOff);
                SqlDataAdapter adptAPCNKnockOffDtl = new SqlDataAdapter(cmdAPCNKnockOffDtl);

                SqlDataAdapter adptInv = new SqlDataAdapter(cmdAPInvoice);
                SqlDataAdapter adptInvDtl = new SqlDataAdapter(cmdAPInvoiceDtl);

                SqlDataAdapter adptDN = new SqlDataAdapter(cmdAPDN);
                SqlDataAdapter adptDNDtl = new SqlDataAdapter(cmdAPDNDtl);
                
                // The builders are never referenced by name. Creating one attaches it to its
                // adapter, so Update can generate INSERT, UPDATE and DELETE statements from the
                // SELECT * schema.
                SqlCommandBuilder builderAPCN = new SqlCommandBuilder(adptAPCN);
                SqlCommandBuilder builderAPCNDtl = new SqlCommandBuilder(adptAPCNDtl);
                SqlCommandBuilder builderAPCNKnockOff = new SqlCommandBuilder(adptAPCNKnockOff);
                SqlCommandBuilder builderAPCNKnockOffDtl = new SqlCommandBuilder(adptAPCNKnockOffDtl);

                SqlCommandBuilder builderInv = new SqlCommandBuilder(adptInv);
                SqlCommandBuilder builderInvDtl = new SqlCommandBuilder(adptInvDtl);

                SqlCommandBuilder builderDN = new SqlCommandBuilder(adptDN);
                SqlCommandBuilder builderDNDtl = new SqlCommandBuilder(adptDNDtl);
                
                // Parent tables are written first here, the reverse of the order used by cancel
                // and delete.
                adptAPCN.Update(ds, APCN_TABLE);
                adptAPCNDtl.Update(ds, APCNDTL_TABLE);
                adptAPCNKnockOff.Update(ds, APCNKNOCKOFF_TABLE);
                adptAPCNKnockOffDtl.Update(ds, APCNKNOCKOFFDETAIL_TABLE);
                
                // The invoice and debit note rows changed by the knock-off and posting steps above
                // are written back in the same transaction.
                adptInv.Update(documents, APINVOICE_TABLE);
                adptInvDtl.Update(documents, APINVOICEDTL_TABLE);

                adptDN.Update(documents, APDN_TABLE);
                adptDNDtl.Update(documents, APDNDTL_TABLE);

                // Delete the temp document
                TempDocument.Create(dbSetting).Delete(aCN.DocKey);

                // OnSave runs inside the transaction before Commit, so its work is part of the
                // save. AfterSave runs after commit with the base setting.
                APCNEventArgs args = new APCNEventArgs(aCN, dbSetting);
                aCN.ScriptObject.RunMethod("OnSave", new Type[]{args.GetType()}, new object[]{args});

                dbSetting.Commit();

                // Clear KnockOff Detail.
                aCN.APCNKnockOffDetailTable.Rows.Clear();

                // The entity's knock-off detail rows are cleared first. The saved copy is then
                // merged back, and AcceptChanges marks everything Unchanged, so a later save sees
                // no pending changes left from this one.
                aCN.Data.Merge(ds);
                aCN.Data.AcceptChanges();

                APCNEventArgs argsAfterSave = new APCNEventArgs(aCN, myDBSetting);
                aCN.ScriptObject.RunMethod("AfterSave", new Type[]{argsAfterSave.GetType()}, new object[]{argsAfterSave});
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();

                // Restore the transaction counter.
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }

            // Increase transaction count.
            if(!aCN.IsPastCN && !aCN.IsYTDCN) CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Cancel the CN entity
        /// </summary>
        /// <param name="aCN">CN entity</param>
        /// <param name="userID">Logon User ID</param>
        private void DoCancelAPCN(APCNEntity aCN, string userID)
        {
            // Cancelling is refused under the same revaluation rules that block uncancelling in
            // SaveAPCN.
            if(aCN.APCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
            {
                throw new AppException(Localizer.GetString(APCNString.UnableCancelAPCNRevalued));
            }

            foreach(DataRow row in aCN.APCNKnockOffTable.Rows)
            {
                if(row.RowState != DataRowState.Deleted)
                {
                    if(Convert.TextToBoolean(row["Revalue"]) == true)
                    {
                        throw new AppException(Localizer.GetString(APCNString.UnableCancelAPCNRevalued));
                    }
                }
            }

            // Check if the Effect Date for the Local Currency and Document Currency is exists
            this.CheckCurrencyRate(aCN, myDBSetting);

            // The tax audit confirmation and the counter handling match SaveAPCN. A refusal aborts
            // before any transaction starts.
            TaxTransAudit taxTransAudit = GetTaxTrans(aCN.Data, myDBSetting).GetTaxTransAudit();
            DataTable auditTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if(auditTable != null && auditTable.Rows.Count > 0)
            {
                if(DoConfirmChangeTaxTransFormEvent(myDBSetting, auditTable, severity) == false)
                    throw new AbortException();
            }

            // Check the transaction count.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);

            // Disable the transaction counter.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            
            // Start the transaction
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                DataSet documents = GetDocuments(aCN, dbSetting);

                // Before Cancel Event
                APCNBeforeSaveEventArgs beforeSaveArgs = new APCNBeforeSaveEventArgs(aCN, dbSetting);
                // The BeforeCancel script gets the same before-save argument type, and its error
                // message or myAbort stops the cancel the same way.
                aCN.ScriptObject.RunMethod("BeforeCancel", new Type[]{beforeSaveArgs.GetType()}, new object[]{beforeSaveArgs});

                if(beforeSaveArgs.ErrorMessage != null && beforeSaveArgs.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeSaveArgs.ErrorMessage);
                }

                if(beforeSaveArgs.myAbort)
                {
                    throw new StandardApplicationException(String.Empty);
                }

                // Cancelling works on a copy in which every knock-off row is deleted and the
                // header's knock-off amount is set to 0. UpdateKnockOff and the posting steps
                // therefore see a note that knocks off nothing, while the header and details stay.
                DataSet ds = aCN.Data.Copy();

                foreach(DataRow row in ds.Tables[APCNKNOCKOFF_TABLE].Rows)
                {
                    row.Delete();
                }
                ds.Tables[APCN_TABLE].Rows[0][KNOCKOFFAMT_COL] = 0;

                // The timestamp flag is always false here, even when SaveAPCN set it for a null
                // user ID.
                UpdateKnockOff(ds, documents, userID, dbSetting, false);
                EndUpdate(ds, userID, aCN.DocNoFormat, dbSetting, false);
                CheckIntegrity(ds, documents, dbSetting);

                // The audit log is posted before GL here, whereas SaveAPCN posts GL first.
                PostAuditLog(ds, dbSetting);
                PostGL(ds, documents, userID, dbSetting, true);
                PostTaxTrans(ds, dbSetting);
                PostJournal(ds, documents, userID, dbSetting);

                CheckKnockOffDocBadDebt(ds, dbSetting);

                // Create the command
                SqlCommand cmdAPInvoice = dbSetting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlCommand cmdAPInvoiceDtl = dbSetting.CreateCommand(SAVEAPINVOICEDTL_SQL);
                SqlCommand cmdAPDN = dbSetting.CreateCommand(SAVEAPDN_SQL);
                SqlCommand cmdAPDNDtl = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);
                SqlCommand cmdAPCNKnockOffDtl = dbSetting.CreateCommand(SAVEAPCNKNOCKOFFDETAIL_SQL);
                SqlCommand cmdAPCNKnockOff = dbSetting.CreateCommand(SAVEAPCNKNOCKOFF_SQL);
                SqlCommand cmdAPCN = dbSetting.CreateCommand(SAVEAPCN_SQL);


                // Create the data adapter based on the command
                SqlDataAdapter adptAPInv = new SqlDataAdapter(cmdAPInvoice);
                SqlDataAdapter adptAPInvDtl = new SqlDataAdapter(cmdAPInvoiceDtl);
                SqlDataAdapter adptAPDN = new SqlDataAdapter(cmdAPDN);
                SqlDataAdapter adptAPDNDtl = new SqlDataAdapter(cmdAPDNDtl);
                SqlDataAdapter adptAPCNKnockOffDtl = new SqlDataAdapter(cmdAPCNKnockOffDtl);
                SqlDataAdapter adptAPCNKnockOff = new SqlDataAdapter(cmdAPCNKnockOff);
                SqlDataAdapter adptAPCN = new SqlDataAdapter(cmdAPCN);

                SqlCommandBuilder builderAPInv = new SqlCommandBuilder(adptAPInv);
                SqlCommandBuilder builderAPInvDtl = new SqlCommandBuilder(adptAPInvDtl);
                SqlCommandBuilder builderAPDN = new SqlCommandBuilder(adptAPDN);
                SqlCommandBuilder builderAPDNDtl = new SqlCommandBuilder(adptAPDNDtl);
                SqlCommandBuilder builderAPCNKnockOffDtl = new SqlCommandBuilder(adptAPCNKnockOffDtl);
                SqlCommandBuilder builderAPCNKnockOff = new SqlCommandBuilder(adptAPCNKnockOff);
                SqlCommandBuilder builderAPCN = new SqlCommandBuilder(adptAPCN);

                // The documents are written first, then knock-off details, knock-offs and the
                // header, so children go before parents while the copy holds deleted knock-off
                // rows.
                adptAPInv.Update(documents, APINVOICE_TABLE);
                adptAPInvDtl.Update(documents, APINVOICEDTL_TABLE); 
                adptAPDN.Update(documents, APDN_TABLE);
                adptAPDNDtl.Update(documents, APDNDTL_TABLE);

                adptAPCNKnockOffDtl.Update(ds, APCNKNOCKOFFDETAIL_TABLE);
                adptAPCNKnockOff.Update(ds, APCNKNOCKOFF_TABLE);
                adptAPCN.Update(ds, APCN_TABLE);

                // Delete the temp document
                TempDocument.Create(dbSetting).Delete(aCN.DocKey);

                dbSetting.Commit();

                // After the merge, both knock-off tables in the entity are emptied and the data
                // accepted. The cancelled note is left with no knock-offs in memory, and no
                // after-cancel script runs.
                aCN.Data.Merge(ds);

                aCN.Data.Tables[APCNKNOCKOFF_TABLE].Rows.Clear();
                aCN.Data.Tables[APCNKNOCKOFFDETAIL_TABLE].Rows.Clear();
                aCN.Data.AcceptChanges();
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();

                // Restore the transaction counter.
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
            // Increase transaction count.
            if(!aCN.IsPastCN && !aCN.IsYTDCN) CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Delete the specified ap CN
        /// </summary>
        /// <param name="docKey">CN Doc Key</param>
        public override void DeleteAPCN(long docKey, string userID)
        {
            // The public overload always applies the check for payments that refer to the note.
            DeleteAPCN(docKey, userID, true);
        }        

        /// <summary>
        /// Deletes a note after reloading it by key, so every check runs against the stored values.
        /// It refuses closed periods, revalued notes and notes with a refund amount. When
        /// checkDiscountCN is set outside year-end closing, it also refuses notes referred to by an
        /// AP payment. It then marks the knock-offs, header and details deleted, posts, and writes
        /// everything back in one transaction.
        /// </summary>
        internal override void DeleteAPCN(long docKey, string userID, bool checkDiscountCN)
        {
            // Get the APCN
            APCNEntity aCN = GetAPCN(docKey);
            
            // Check if the Document Current Year & Period is Closed
            myFiscalYear.CheckTransactionDate(aCN.DocDate, APCN_TABLE, myDBSetting);
            if(aCN.DocDate2.HasValue)
                myFiscalYear.CheckTransactionDate(aCN.DocDate2.Value, APCN_TABLE, myDBSetting, false);
            string taxbasecurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());
            if(taxbasecurrencyCode.Length == 0) taxbasecurrencyCode = myGeneralSetting.LocalCurrencyCode;
            //use tax base currency code instead of taxdate for tkt: 30023
            if(taxbasecurrencyCode == "MYR") {
                if(aCN.TaxDate.HasValue)
                    myFiscalYear.CheckTransactionDate(aCN.TaxDate.Value, APCN_TABLE, myDBSetting, false);
            }

            if(aCN.APCNTable.Rows[0]["RevalueRate"] != DBNull.Value)
            {
                throw new AppException(Localizer.GetString(APCNString.UnableDeleteAPCNRevalued));
            }

            foreach(DataRow row in aCN.APCNKnockOffTable.Rows)
            {
                if(row.RowState != DataRowState.Deleted)
                {
                    if(Convert.TextToBoolean(row["Revalue"]) == true)
                    {
                        throw new AppException(Localizer.GetString(APCNString.UnableDeleteAPCNRevalued));
                    }
                }
            }

            // A RefundAmt above zero blocks deletion. Zero passes.
            if(aCN.RefundAmt > 0)
            {
                throw new AppException(Localizer.GetString(APCNString.UnableDeleteCNHasRefundAmt));
            }

            if(checkDiscountCN && YearEndClosing == false)
            {
                // COUNT(*) comes back as an int, so the cast reads it directly. Any payment with
                // this ReferCNDocKey blocks the delete.
                if((int)myDBSetting.ExecuteScalar("SELECT Count(*) FROM APPayment WHERE ReferCNDocKey=?", aCN.DocKey) > 0)
                    throw new AppException(Localizer.GetString(APCNString.ErrorMsg_NotAllowToDeleteDocFromAPPayment));
            }

            // Unlike save and cancel, the audit is built from the key with GetRemovedTaxTrans.
            TaxTransAudit taxTransAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable auditTable = taxTransAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxTransAudit.TaxTransSeverity;
            if(auditTable != null && auditTable.Rows.Count > 0)
            {
                if(DoConfirmChangeTaxTransFormEvent(myDBSetting, auditTable, severity) == false)
                    throw new AbortException();
            }

            // Get the data
            DataSet ds = aCN.Data;

            // Start the transaction
            DBSetting dbSetting = myDBSetting.StartTransaction();
            // ds is the entity's own DataSet, not a copy as in save and cancel, so the row
            // deletions below are made on the data this method loaded.
            try
            {
                DataSet documents = GetDocuments(aCN, dbSetting);

                // Delete Event
                APCNBeforeDeleteEventArgs beforeDeleteArgs = new APCNBeforeDeleteEventArgs(aCN, dbSetting);
                aCN.ScriptObject.RunMethod("BeforeDelete", new Type[]{beforeDeleteArgs.GetType()}, new object[]{beforeDeleteArgs});

                if(beforeDeleteArgs.ErrorMessage != null && beforeDeleteArgs.ErrorMessage.Length > 0)
                {
                    throw new StandardApplicationException(beforeDeleteArgs.ErrorMessage);
                }

                if(beforeDeleteArgs.myAbort)
                {
                    // Here myAbort throws a plain AppException, whereas save and cancel throw a
                    // StandardApplicationException with an empty message.
                    throw new AppException();
                }

                // PostGLTrxIDTrash runs while the header and details are still present, before any
                // row is marked deleted.
                PostGLTrxIDTrash(ds, dbSetting);

                // The knock-offs are deleted and applied to the documents before the header and
                // details are deleted.
                foreach(DataRow row in aCN.APCNKnockOffTable.Rows)
                {
                    row.Delete();
                }

                UpdateKnockOff(ds, documents, userID, dbSetting, false);

                aCN.APCNTable.Rows[0].Delete();

                foreach(DataRow row in aCN.APCNDTLTable.Rows)
                {
                    row.Delete();
                }

                // Posting runs after every row is marked deleted, in the same order as cancel:
                // audit log, GL, tax, journal.
                PostAuditLog(ds, dbSetting);
                PostGL(ds, documents, userID, dbSetting, true);
                PostTaxTrans(ds, dbSetting);
                PostJournal(ds, documents, userID, dbSetting);                

                CheckKnockOffDocBadDebt(ds, dbSetting);

                // Create the command
                SqlCommand cmdAPInvoice = dbSetting.CreateCommand(SAVEAPINVOICE_SQL);
                SqlCommand cmdAPInvoiceDtl = dbSetting.CreateCommand(SAVEAPINVOICEDTL_SQL);
                SqlCommand cmdAPDN = dbSetting.CreateCommand(SAVEAPDN_SQL);
                SqlCommand cmdAPDNDtl = dbSetting.CreateCommand(SAVEAPDNDTL_SQL);
                SqlCommand cmdAPCNKnockOffDtl = dbSetting.CreateCommand(SAVEAPCNKNOCKOFFDETAIL_SQL);
                SqlCommand cmdAPCNKnockOff = dbSetting.CreateCommand(SAVEAPCNKNOCKOFF_SQL);
                SqlCommand cmdAPCNDtl = dbSetting.CreateCommand(SAVEAPCNDTL_SQL);
                SqlCommand cmdAPCN = dbSetting.CreateCommand(SAVEAPCN_SQL);


                // Create the data adapter based on the command
                SqlDataAdapter adptAPInv = new SqlDataAdapter(cmdAPInvoice);
                SqlDataAdapter adptAPInvDtl = new SqlDataAdapter(cmdAPInvoiceDtl);
                SqlDataAdapter adptAPDN = new SqlDataAdapter(cmdAPDN);
                SqlDataAdapter adptAPDNDtl = new SqlDataAdapter(cmdAPDNDtl);
                SqlDataAdapter adptAPCNKnockOffDtl = new SqlDataAdapter(cmdAPCNKnockOffDtl);
                SqlDataAdapter adptAPCNKnockOff = new SqlDataAdapter(cmdAPCNKnockOff);
                SqlDataAdapter adptAPCNDtl = new SqlDataAdapter(cmdAPCNDtl);
                SqlDataAdapter adptAPCN = new SqlDataAdapter(cmdAPCN);

                SqlCommandBuilder builderAPInv = new SqlCommandBuilder(adptAPInv);
                SqlCommandBuilder builderAPInvDtl = new SqlCommandBuilder(adptAPInvDtl);
                SqlCommandBuilder builderAPDN = new SqlCommandBuilder(adptAPDN);
                SqlCommandBuilder builderAPDNDtl = new SqlCommandBuilder(adptAPDNDtl);
                SqlCommandBuilder builderAPCNKnockOffDtl = new SqlCommandBuilder(adptAPCNKnockOffDtl);
                SqlCommandBuilder builderAPCNKnockOff = new SqlCommandBuilder(adptAPCNKnockOff);
                SqlCommandBuilder builderAPCNDtl = new SqlCommandBuilder(adptAPCNDtl);
                SqlCommandBuilder builderAPCN = new SqlCommandBuilder(adptAPCN);

                // The write order is the same as in cancel, with the detail table added just
                // before the header.
                adptAPInv.Update(documents, APINVOICE_TABLE);
                adptAPInvDtl.Update(documents, APINVOICEDTL_TABLE);
                adptAPDN.Update(documents, APDN_TABLE);
                adptAPDNDtl.Update(documents, APDNDTL_TABLE);

                adptAPCNKnockOffDtl.Update(ds, APCNKNOCKOFFDETAIL_TABLE);
                adptAPCNKnockOff.Update(ds, APCNKNOCKOFF_TABLE);
                adptAPCNDtl.Update(ds, APCNDTL_TABLE);
                adptAPCN.Update(ds, APCN_TABLE);

                // Delete the temp document
                TempDocument.Create(dbSetting).Delete(docKey);

                dbSetting.Commit();

                // AfterDelete runs only after commit, with the base setting.
                APCNEventArgs args = new APCNEventArgs(aCN, myDBSetting);
                aCN.ScriptObject.RunMethod("AfterDelete", new Type[]{args.GetType()}, new object[]{args});
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Load the APCN data
        /// </summary>
        /// <param name="columns">Column name list</param>
        /// <param name="criteria">Search Criteria</param>
        /// <returns>APCN data table</returns>
        public override DataTable LoadAPCNData(string[] columns, SearchCriteria criteria)
        {
            // Max Length of Column List cannot be ZERO.
            if(columns.Length == 0) return null;

            // Build the column name list
            StringBuilder columnBuilder = new StringBuilder();
            // Column names are joined with commas and placed into the SELECT as given. For
            // ["DocNo", "CompanyName"] the statement begins "SELECT DocNo, CompanyName FROM".
            for(int i = 0;i < columns.Length;i ++)
            {
                columnBuilder.Append(columns[i]);
                if(i != columns.Length - 1)
                    columnBuilder.Append(", ");
            }

            // The subquery adds the creditor's CompanyName to every APCN column and is aliased
            // APCN, so callers can select and filter on either by plain name.
            String sql = "SELECT " + columnBuilder.ToString() + " FROM " +
                "(SELECT A.*,B.CompanyName FROM APCN A,Creditor B WHERE A.CreditorCode=B.AccNo) AS APCN";

            // Create the connection
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // Append the criteria sql
                string critSql = "";
                // criteria builds its SQL against cmd, the command that later runs the statement.
                // A null criteria or an empty result adds no WHERE.
                if(criteria != null)
                {
                    critSql = criteria.BuildSQL(cmd);
                    if(critSql.Length > 0)
                        sql += " WHERE " + critSql;
                }

                // The per-user filter is combined with the criteria. Criteria A and filter F give
                // " WHERE A AND F", criteria alone gives " WHERE A", filter alone gives " WHERE
                // F", and with neither the statement stays unfiltered.
                string filterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, APCN_TABLE);
                if(critSql.Length == 0 && filterSql.Length > 0)
                    sql += " WHERE " + filterSql;
                else if(filterSql.Length > 0)
                    sql += " AND " + filterSql;

                cmd.CommandText = sql;

                // Create the data adapter based on the command
                SqlDataAdapter adapt = new SqlDataAdapter(cmd);
                adapt.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataTable dt = new DataTable(APCN_TABLE);

                // The connection is open only for the fill. The finally block closes it if an
                // exception left it open and ignores any error from that close.
                conn.Open();
                adapt.Fill(dt);
                conn.Close();
                
                // DocKey is set as the primary key after filling, so rows can be found by document
                // key.
                dt.PrimaryKey = new DataColumn[]{dt.Columns["DocKey"]};

                return dt;
            }
            catch(SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                if(conn.State == ConnectionState.Open)
                {
                    try 
                    {
                        conn.Close();
                    }
                    catch(Exception) {}
                }
            }
            return null;
        }

        /// <summary>
        /// Load the APCN Master-Detail data
        /// </summary>
        /// <param name="columns">Column name list</param>
        /// <param name="masterPrefix">Master Table's Prefix</param>
        /// <param name="detailPrefix">Detail Table's Prefix</param>
        /// <param name="criteria">Search Criteria</param>
        /// <returns>APCN data table</returns>
        public override DataTable LoadAPCNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria)
        {
            // Max Length of Column List cannot be ZERO.
            if(columns.Length == 0) return null;

            // Build the column name list
            StringBuilder columnBuilder = new StringBuilder();

            // These flags record whether DtlKey and the prefixed master DocKey are among the
            // columns. Together they decide which primary key is set after filling.
            bool hasDetailKey = false;
            bool hasMasterKey = false;
            // With prefix "M" this is "M.DocKey", and only that exact string sets hasMasterKey.
            string mKeyName = masterPrefix + ".DocKey";
            for(int i = 0;i < columns.Length;i ++)
            {
                // UDF_ columns get the master prefix, so "UDF_Note" with prefix "M" becomes
                // "M.UDF_Note". Other names are used exactly as given.
                if(columns[i].StartsWith("UDF_")) {
                    columnBuilder.Append(String.Format("{0}.{1}", masterPrefix, columns[i]));
                }
                else {
                    columnBuilder.Append(columns[i]);
                }

                if(i != columns.Length - 1)
                    columnBuilder.Append(", ");

                // DtlKey is recognized only when it appears unprefixed.
                if(columns[i] == "DtlKey")
                    hasDetailKey = true;
                else if(columns[i] == mKeyName)
                    hasMasterKey = true;
            }

            // The LEFT OUTER JOIN keeps masters that have no details, with null detail columns.
            // DISTINCT drops duplicate result rows.
            String sql = "SELECT DISTINCT " + columnBuilder.ToString() + " FROM " +
                "(SELECT A.*,B.CompanyName FROM APCN A,Creditor B WHERE A.CreditorCode=B.AccNo) AS " + masterPrefix + 
                " LEFT OUTER JOIN APCNDTL " + detailPrefix + " ON " +
                masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

            // Create the connection
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;

                // Append the criteria sql
                string critSql = "";
                if(criteria != null)
                {
                    critSql = criteria.BuildSQL(cmd);

                    if(critSql.Length > 0)
                        sql += " WHERE " + critSql;
                }

                // The user filter here is built for alias "A", whereas LoadAPCNData builds it for
                // the APCN table name.
                string filterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if(critSql.Length == 0 && filterSql.Length > 0)
                    sql += " WHERE " + filterSql;
                else if(filterSql.Length > 0)
                    sql += " AND " + filterSql;

                cmd.CommandText = sql;

                // Create the data adapter based on the command
                SqlDataAdapter adapt = new SqlDataAdapter(cmd);

                DataTable dt = new DataTable(APCN_TABLE);

                conn.Open();
                adapt.Fill(dt);
                conn.Close();

                // Change the DtlKey to negative number if it is null and mark the primary key
                if(hasDetailKey && hasMasterKey)
                {
                    // A master with no details has a null DtlKey and gets its negated DocKey, so
                    // DocKey 42 gives DtlKey -42. The left join yields one such row per master, so
                    // these keys differ from one another.
                    foreach(DataRow row in dt.Rows)
                    {
                        if(row["DtlKey"] == DBNull.Value)
                            row["DtlKey"] = -Convert.ToInt64(row["DocKey"]);
                    }
                    // AcceptChanges clears the edits just made, so the table is returned with no
                    // pending changes.
                    dt.AcceptChanges();
                    dt.PrimaryKey = new DataColumn[]{dt.Columns["DtlKey"]};
                }

                else if(hasMasterKey)
                {
                    // With only the master key selected, DocKey becomes the primary key. With
                    // neither key selected, no primary key is set.
                    dt.PrimaryKey = new DataColumn[]{dt.Columns["DocKey"]};
                }
                
                return dt;
            }
            catch(SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                if(conn.State == ConnectionState.Open)
                {
                    try 
                    {
                        conn.Close();
                    }
                    catch(Exception) {}
                }
            }
            return null;
        }

        /// <summary>
        /// Load the paid document's frequent info
        /// </summary>
        /// <param name="docKey">Document Key</param>
        /// <returns>Paid Document info</returns>
        public override DataTable LoadPaidDocuments(long docKey)
        {
            // Returns one row per knocked-off invoice or debit note. Each row gives the document's
            // date, number, original and outstanding amounts and the amount this note paid against
            // it.
            DBSetting dbSetting =  myDBSetting.StartTransaction();
            try
            {

                DataTable apcnKnockOff = new DataTable(APCNKNOCKOFF_TABLE);
                // Reads the note's knock-off rows with the same statement GetAPCN uses, inside the
                // transaction.
                SqlDataAdapter adapt = new SqlDataAdapter(CreateCommand(dbSetting, LOADAPCNKNOCKOFF_SQL, docKey));
                adapt.Fill(apcnKnockOff);

                // The column order is fixed because FillPaidDocumentRecord writes by index: 0
                // Type, 1 DocDate, 2 DocNo, 3 OrgAmt, 4 outstanding, 5 PaidAmt, 6 DocKey, 7
                // SupplierDocNo.
                DataTable paidDocument = new DataTable("PaidDocuments");
                paidDocument.Columns.Add("Type", typeof(string));
                paidDocument.Columns.Add("DocDate", typeof(DateTime));
                paidDocument.Columns.Add("DocNo", typeof(string));
                paidDocument.Columns.Add("OrgAmt", typeof(decimal));
                paidDocument.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
                paidDocument.Columns.Add("PaidAmt", typeof(decimal));
                paidDocument.Columns.Add("DocKey", typeof(long));
                paidDocument.Columns.Add("SupplierDocNo", typeof(string));

                ArrayList invoiceList = new ArrayList();
                ArrayList dnList = new ArrayList();

                string invoiceDocType = "PB";
                string dnDocType = "PD";

                // Unlike GetDocuments, keys are not deduplicated here, and only stored rows are
                // read, so no deleted-row versions are involved.
                foreach(DataRow row in apcnKnockOff.Rows)
                {
                    string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    if(docType == invoiceDocType)
                    {
                        invoiceList.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                    else if(docType == dnDocType)
                    {
                        dnList.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                }

                if(invoiceList.Count > 0)
                {
                    string invoices = ArrayToString(invoiceList);
                    // The selected columns line up with the positions FillPaidDocumentRecord
                    // reads: DocKey, DocDate, DocNo, NetTotal, Outstanding, then the supplier's
                    // number.
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierInvoiceNo FROM APInvoice WHERE DocKey IN (" + invoices + ")";
                    FillPaidDocumentRecord(paidDocument, apcnKnockOff, invoiceDocType, sql, dbSetting);
                }

                if(dnList.Count > 0)
                {
                    string dns = ArrayToString(dnList);
                    string sql = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierDNNo FROM APDN WHERE DocKey IN (" + dns + ")";
                    FillPaidDocumentRecord(paidDocument, apcnKnockOff, dnDocType, sql, dbSetting);
                }


                dbSetting.Commit();

                // AcceptChanges leaves the added rows Unchanged, so they carry no pending insert
                // state.
                paidDocument.AcceptChanges();
                return paidDocument;
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Runs one document query and copies each result row into output by position. The paid
        /// amount comes from the knock-off row whose KnockOffDocKey equals the document's key.
        /// </summary>
        private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql, DBSetting dbSetting)
        {
            DataTable doc = new DataTable();

            SqlCommand cmd = dbSetting.CreateCommand(sql);
            SqlDataAdapter adapt = new SqlDataAdapter(cmd);
            adapt.Fill(doc);

            foreach(DataRow row in doc.Rows)
            {
                DataRow newRowA = output.NewRow();
                newRowA[0] = docType;
                newRowA[1] = row[1];
                newRowA[2] = row[2];
                newRowA[3] = row[3];
                newRowA[4] = row[4];


                // For a document with key 10 the filter is "KnockOffDocKey=10", and the first
                // matching row supplies PaidAmt.
                DataRow[] rows = knockOff.Select("KnockOffDocKey=" + row[0]);
                newRowA[5] = rows[0]["Amount"];

                newRowA[6] = row[0];
                newRowA[7] = row[5];
                output.Rows.Add(newRowA);
            }
        }

        /// <summary>
        /// Get the data row of specified creditor (contains company name, currency and outstanding documents).
        /// </summary>
        /// <param name="accNo">Creditor account number</param>
        /// <param name="docDate">Document date</param>
        /// <returns>Data row containing the creditor outstanding documents and doc info</returns>
        public override APCNCreditorData GetCreditorData(string accNo, DateTime docDate)
        {
            if(accNo == null)
                throw new System.ArgumentNullException("accNo");
            if(accNo.Length == 0)
                throw new System.ArgumentException("accNo cannot be empty", "accNo");

            // Get the creditor name and currency code
            DataRow row = myDBSetting.GetFirstDataRow(CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));

            // A missing creditor row is reported as APCNRecordNotFoundException with the account
            // number.
            if(row == null)
            {
                throw new APCNRecordNotFoundException(Localizer.GetString(APCNString.CreditorNotFound, accNo));
            }

            string companyName = row[0].ToString();
            string currency = row[1].ToString();
            // The bank sell rate for the creditor's currency on docDate is returned along with the
            // outstanding documents.
            decimal localSellRate  = Common.Currency.Create(myDBSetting).GetBankSellRate(currency, docDate);

            // The columns are added in the order FillRecord fills them by index.
            DataTable dataTable = new DataTable();

            // Type
            dataTable.Columns.Add("Type", typeof(string));
            dataTable.Columns.Add("DocKey", typeof(long));
            dataTable.Columns.Add("DocNo", typeof(string));
            dataTable.Columns.Add("DocDate", typeof(DateTime));
            dataTable.Columns.Add("NetTotal", typeof(decimal));
            dataTable.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
            dataTable.Columns.Add(XDUEDATE_COL, typeof(DateTime));
            dataTable.Columns.Add("SupplierNo", typeof(string));
            dataTable.Columns.Add("BadDebtType", typeof(string));

            // Invoices are added first and debit notes after, each with its own type filled into
            // the bad-debt subquery.
            FillRecord(dataTable, "PB", String.Format(LOADAPINVOICE_SQL, "PB"), accNo);
            FillRecord(dataTable, "PD", String.Format(LOADAPDN_SQL, "PD"), accNo);

            dataTable.AcceptChanges();
            
            return new APCNCreditorData(companyName, currency, localSellRate, dataTable);
        }

        /// <summary>
        /// Copies each query row into output by position as key, number, date, net total,
        /// outstanding, due date and supplier number, after the type. The bad-debt type is turned
        /// into its localized name.
        /// </summary>
        private void FillRecord(DataTable output, string docType, string sql, string accNo)
        {
            DataTable t = myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
            // The localized names of the bad-debt enum, indexed by its integer value.
            string[] baddebtTypes = Localizer.GetEnumStrings(typeof(APBadDebt.APBadDebtType));

            foreach(DataRow row in t.Rows)
            {
                DataRow newRow = output.NewRow();
                newRow[0] = docType;
                newRow[1] = row[0];
                newRow[2] = row[1];
                newRow[3] = row[2];
                newRow[4] = row[3];
                newRow[5] = row[4];
                newRow[6] = row[5];
                newRow[7] = row[6];
                // When the subquery found no bad-debt record, the value is null and entry 0 is
                // used. Otherwise the stored integer picks the entry, so 2 gives baddebtTypes[2].
                if(row[7] == DBNull.Value) newRow[8] = baddebtTypes[0]; //None
                else newRow[8] = baddebtTypes[(int)row[7]]; //!None

                output.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Get the creditor currency code by given account number
        /// </summary>
        /// <param name="accNo">Creditor account number</param>
        /// <returns>Currency Code</returns>
        protected override string GetCreditorCurrencyCode(string accNo)
        {
            if(accNo == null)
                throw new System.ArgumentNullException("accNo");
            if(accNo.Length == 0)
                throw new System.ArgumentException("accNo cannot be empty", "accNo");

            // Get the creditor currency code
            object obj = myDBSetting.ExecuteScalar(CREDITORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));

            // A null scalar is treated as a missing creditor.
            if(obj == null)
            {
                throw new APCNRecordNotFoundException(Localizer.GetString(APCNString.CreditorNotFound, accNo));
            }

            return obj.ToString();
        }


        /// <summary>
        /// Gathers the knock-off details that payments, other credit notes and contras hold against
        /// the invoice and debit note detail lines this note's documents have knocked off. The
        /// result is one table of KnockOffKey, KnockOffDtlKey, LocalInvoiceAmt and Amount. It
        /// returns null when the note has no live knock-off rows.
        /// </summary>
        protected override DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            DataTable knockOffTable = ds.Tables[APCNKNOCKOFF_TABLE];
            ArrayList knockOffKeys = new ArrayList();
            foreach(DataRow row in knockOffTable.Rows)
            {
                if(row.RowState != DataRowState.Deleted)
                {
                    // These are the keys of the note's own live knock-off rows. The credit note
                    // queries leave them out, so this note's own details are not collected.
                    knockOffKeys.Add(row["KnockOffKey"]);
                }
            }

            if(knockOffKeys.Count == 0) return null;

            DataTable invDtl = documents.Tables[APINVOICEDTL_TABLE];
            ArrayList invKeys = new ArrayList();
            foreach(DataRow row in invDtl.Rows)
            {
                decimal ko = Convert.ToDecimal(row["KnockOffAmount"]);
                decimal net = Convert.ToDecimal(row["NetAmount"]);
                // Only detail lines with a positive KnockOffAmount are kept, and their DtlKeys
                // limit the queries below.
                if(ko > 0)
                {
                    invKeys.Add(row["DtlKey"]);
                }
            }

            DataTable dnDtl = documents.Tables[APDNDTL_TABLE];
            ArrayList dnKeys = new ArrayList();
            foreach(DataRow row in dnDtl.Rows)
            {
                decimal ko = Convert.ToDecimal(row["KnockOffAmount"]);
                decimal net = Convert.ToDecimal(row["NetAmount"]);
                if(ko > 0)
                {
                    dnKeys.Add(row["DtlKey"]);
                }
            }



            string paymentKnockOffInvSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APPaymentKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string paymentKnockOffDNSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APPaymentKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";

            // The note's knock-off keys go to LIST as one comma-separated string literal, and rows
            // with those KnockOffKeys are excluded.
            string cnKnockOffInvSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APCNKnockOffDetail ko, APInvoiceDTL iv " +
                "WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(knockOffKeys) + "'))";
            string cnKnockOffDNSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APCNKnockOffDetail ko, APDNDTL dn " +
                "WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(knockOffKeys) + "'))";

            string commonKnockOffInvSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APContraKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string commonKnockOffDNSql = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APContraKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";

            // The DtlKey filters are appended only when keys exist, and the matching queries run
            // only under the same condition. The statements without a DtlKey filter are therefore
            // never executed.
            if(invKeys.Count > 0)
            {
                string keys = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(invKeys) + "'))";
                paymentKnockOffInvSql += keys;
                cnKnockOffInvSql += keys;
                commonKnockOffInvSql += keys;
            }
            if(dnKeys.Count > 0)
            {
                string keys = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(dnKeys) + "'))";
                paymentKnockOffDNSql += keys;
                cnKnockOffDNSql += keys;
                commonKnockOffDNSql += keys;
            }

            DataTable knockOffDetail = new DataTable(APCNKNOCKOFFDETAIL_TABLE);

            DBSetting dbs = dbSetting.StartTransaction();
            try
            {
                SqlCommand cmdPaymentKnockOffInv = dbs.CreateCommand(paymentKnockOffInvSql);
                SqlCommand cmdPaymentKnockOffDN = dbs.CreateCommand(paymentKnockOffDNSql);

                SqlCommand cmdCNKnockOffInv = dbs.CreateCommand(cnKnockOffInvSql);
                SqlCommand cmdCNKnockOffDN = dbs.CreateCommand(cnKnockOffDNSql);

                SqlCommand cmdCommonKnockOffInv = dbs.CreateCommand(commonKnockOffInvSql);
                SqlCommand cmdCommonKnockOffDN = dbs.CreateCommand(commonKnockOffDNSql);

                // CommandTimeout is in seconds, and all six queries get 1000.
                cmdCommonKnockOffDN.CommandTimeout = 1000;
                cmdCommonKnockOffInv.CommandTimeout = 1000;

                cmdCNKnockOffDN.CommandTimeout = 1000; 
                cmdCNKnockOffInv.CommandTimeout = 1000;

                cmdPaymentKnockOffDN.CommandTimeout = 1000;
                cmdPaymentKnockOffInv.CommandTimeout = 1000;

                SqlDataAdapter adptPaymentKnockOffInv = new SqlDataAdapter(cmdPaymentKnockOffInv);
                SqlDataAdapter adptPaymentKnockOffDN = new SqlDataAdapter(cmdPaymentKnockOffDN);

                SqlDataAdapter adptCNKnockOffInv = new SqlDataAdapter(cmdCNKnockOffInv);
                SqlDataAdapter adptCNKnockOffDN = new SqlDataAdapter(cmdCNKnockOffDN);

                SqlDataAdapter adptCommonKnockOffInv = new SqlDataAdapter(cmdCommonKnockOffInv);
                SqlDataAdapter adptCommonKnockOffDN = new SqlDataAdapter(cmdCommonKnockOffDN);

                // All fills go into one table, so the invoice and debit note results from
                // payments, credit notes and contras are appended together under the same four
                // columns.
                if(invKeys.Count > 0)
                {
                    adptPaymentKnockOffInv.Fill(knockOffDetail);

                    adptCNKnockOffInv.Fill(knockOffDetail);

                    adptCommonKnockOffInv.Fill(knockOffDetail);
                }

                if(dnKeys.Count > 0)
                {
                    adptPaymentKnockOffDN.Fill(knockOffDetail);
                    adptCNKnockOffDN.Fill(knockOffDetail);
                    adptCommonKnockOffDN.Fill(knockOffDetail);
                }

                dbs.Commit();

                return knockOffDetail;
            }
            catch(SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbs.EndTransaction();
            }
            return null;
        }


        /// <summary>
        /// Returns the leaf GL accounts with their currency codes in a table renamed GLMast.
        /// </summary>
        protected override DataTable GetAccCurrency(DBSetting dbSetting)
        {
            DataTable dt = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
            dt.TableName = "GLMast";
            return dt;
        }




        /// <summary>
        /// Get the currency's gain, loss amount by the given creditor's account number
        /// </summary>
        /// <param name="accNo">Creditor account number</param>
        /// <param name="gainAccount">Return : Currency's gain account</param>
        /// <param name="lossAccount">Return : Currency's loss account</param>
        protected override void GetGainLossAccData(string accNo,
            ref string gainAccount, ref string lossAccount,
            ref string gainLossJournalType)
        {
            // Get the Currency Gain Loss Account
            DataRow row = myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL,
                new SqlParameter("@AccNo", accNo));

            // A missing row is reported as CreditorCurrencyNotFound. Null column values come back
            // as empty strings, since DBNull.ToString gives "".
            if(row == null)
            {
                throw new APCNRecordNotFoundException(Localizer.GetString(APCNString.CreditorCurrencyNotFound, accNo));
            }

            gainAccount = row["FCGainAccount"].ToString();
            lossAccount = row["FCLossAccount"].ToString();
            gainLossJournalType = row["GainLossJournalType"].ToString();
        }

        /// <summary>
        /// Get the creditor's company name by the given account number
        /// </summary>
        /// <param name="accNo">Creditor account number</param>
        /// <returns>Company name</returns>
        protected override string GetCreditorCompanyName(string accNo)
        {
            if(accNo == null)
                throw new System.ArgumentNullException("accNo");
            if(accNo.Length == 0)
                throw new System.ArgumentException("accNo cannot be empty", "accNo");

            // Get the creditor company name
            object obj = myDBSetting.ExecuteScalar(CREDITORNAME_SQL, new SqlParameter("@AccNo", accNo));

            // A null scalar is treated as a missing creditor, as in GetCreditorCurrencyCode.
            if(obj == null)
            {
                throw new APCNRecordNotFoundException(Localizer.GetString(APCNString.CreditorNotFound, accNo));
            }

            return obj.ToString();
        }

        /// <summary>
        /// Select the CN entity using default server connection
        /// </summary>
        /// <param name="docNo">CN doc no</param>
        /// <returns><c>APCNEntity</c></returns>
        public override APCNEntity GetAPCN(string docNo)
        {
            // GetDocKey gives 0 for an unknown number, and GetAPCN then throws not found unless a
            // note has key 0.
            return GetAPCN(this.GetDocKey(docNo));
        }

        public override APCNEntity GetAPCN(string supplierCNNo, string creditorCode)
        {
            // The supplier number is looked up within the given creditor before loading by key.
            return GetAPCN(this.GetDocKey(supplierCNNo, creditorCode));
        }

        /// <summary>
        /// Delete the CN entity
        /// </summary>
        /// <param name="docNo">CN doc no</param>
        public override void DeleteAPCN(string docNo, string userID)
        {
            // Goes through the public delete, so the payment reference check always applies.
            this.DeleteAPCN(this.GetDocKey(docNo), userID);
        }

        /// <summary>
        /// Delete the CN entity
        /// </summary>
        public override void DeleteAPCN(String supplierCNNo, string creditorCode, string userID)
        {
            // Resolves the key from the supplier number and creditor, then deletes through the
            // public overload.
            this.DeleteAPCN(this.GetDocKey(supplierCNNo, creditorCode), userID);
        }


        /// <summary>
        /// Builds the GL transactions for a note without saving it. Documents are loaded with the
        /// base setting, and PostGL gets the entity's own data, a null user ID and false as its
        /// last argument, where save passes true.
        /// </summary>
        public override GLTrans GetGLTrans(APCNEntity cn)
        {
            DataSet documents = GetDocuments(cn, myDBSetting);
            return PostGL(cn.Data, documents, null, myDBSetting, false);
        }
        #endregion Public Methods

        /// <summary>
        /// The creditor's IsActive flag is checked only for a new note or one whose creditor code
        /// changed, so an existing note keeps its original creditor even if that creditor is now
        /// inactive. The Added test comes first, so an added row's missing Original version is
        /// never read. A missing creditor or any value other than "F" counts as active.
        /// </summary>
        private Boolean CheckInactiveAccNo(APCNEntity aCN)
        {
            if(aCN.APCNTable != null)
            {
                if(aCN.APCNTable.Rows[0].RowState == DataRowState.Added || !aCN.APCNTable.Rows[0]["CreditorCode", DataRowVersion.Original].Equals(aCN.APCNTable.Rows[0]["CreditorCode", DataRowVersion.Current]))
                {
                    Object obj = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aCN.CreditorCode);
                    if(obj != null && obj.ToString() == "F") return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps a tax type's SupplyPurchase code: "S" gives Supply, and any other value or an
        /// unknown tax type gives Purchase.
        /// </summary>
        public override TaxSupplyPurchase GetTaxTypeSupplyPurchase(String taxCode)
        {
            TaxSupplyPurchase supplyPurchase = TaxSupplyPurchase.Purchase;
            Object obj = myDBSetting.ExecuteScalar("Select SupplyPurchase From TaxType Where TaxType = ?", taxCode);
            if(obj != null)
            {
                if(obj.ToString() == "S")
                {
                    supplyPurchase = TaxSupplyPurchase.Supply;
                }
                else
                {
                    supplyPurchase = TaxSupplyPurchase.Purchase;
                }
            }

            return supplyPurchase;
        }

    }
}
