/*
 * Loads, creates, saves and deletes A/R debit notes, each a single ARDN master row with ARDNDTL
 * detail rows, and answers related lookups for debtors, knock-off payments, bad debt recoveries
 * and tax types. Saving validates dates, debtor status, currency and tax changes first, then works
 * on a copy inside one transaction: script hooks, numbering, GL, audit, tax and journal postings,
 * and the table updates. On success the copy is merged back into the entity. Tax document numbers
 * come from TaxDocNo series: Format and FormatValue pick the next unused number, and
 * SaveTaxDocumentNo claims, voids or unvoids numbers as notes change or are cancelled. Every
 * method reads through myDBSetting, and writes go through a transaction started from it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.ARAP.ARDN.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// Uses table names, column names and posting helpers that are not declared in this class.
	/// Every operation goes through the DBSetting given to the constructor.
	/// </summary>
	internal class SqlARDNDataAccess : ARDNDataAccess
	{
        /// <summary>
        /// Settings used for reads outside transactions and for events raised after a commit. Each
        /// write operation gets its own transactional DBSetting from StartTransaction and ends it
        /// in a finally block.
        /// </summary>
        private DBSetting myDBSetting;

		/// <summary>
		/// These unfiltered selects are never used to fill rows. They only give FillSchema and
		/// SqlCommandBuilder the full column list, so the builder can generate INSERT, UPDATE and
		/// DELETE statements for whole tables.
		/// </summary>
		private const string SAVEARDN_SQL = "SELECT * FROM ARDN";
		private const string SAVEARDNDTL_SQL = "SELECT * FROM ARDNDTL";

		private const string LOADARDN_SQL = "SELECT * FROM ARDN WHERE DocKey=@DocKey";
		private const string LOADARDNDTL_SQL = "SELECT * FROM ARDNDTL WHERE DocKey=@DocKey";

		private const string DEBTORDATA_SQL = "SELECT CompanyName, Address1, Address2, Address3, Address4, CurrencyCode, DisplayTerm, SalesAgent FROM Debtor WHERE AccNo=@AccNo";
		/// <summary>
		/// Returns only leaf GL accounts, meaning no other account names them as ParentAccNo. They
		/// must also have a SpecialAccType that is null, empty or 'SFA'. Each comes back with its
		/// currency code.
		/// </summary>
		private const string GLMASTCURRENCY_SQL = "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";
		private const string DEBTORNAME_SQL = "SELECT CompanyName FROM Debtor WHERE AccNo=@AccNo";
		private const string DEBTORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Debtor WHERE AccNo=@AccNo";

        /// <summary>
        /// Each knock-off query lists the documents of one kind that knocked off the note whose
        /// DocKey is passed in. The column order DocNo, Description, DocDate, Amount, DocKey must
        /// stay as it is, because FillPaymentRecord copies the columns by position.
        /// </summary>
        private const string LOADARPAYMENT_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARPayment a,ARPaymentKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
        private const string LOADARCN_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARCN a,ARCNKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
		private const string LOADARAPCONTRA_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARAPContra a,ARContraKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
        /// <summary>
        /// These variants keep only knock-offs that have an ARAPBadDebtRecovery row tying the
        /// paying document and this note to a journal entry that is not cancelled. They take the
        /// amount from the knock-off row and add that journal's key and number.
        /// FillBadDebtRecoveryRecord reads the seven columns by position.
        /// </summary>
        private const string LOADARBADDEBTRECOVERYWITHARPAYMENT_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARPayment a,ARPaymentKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
        private const string LOADARBADDEBTRECOVERYWITHARCN_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARCN a,ARCNKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
        private const string LOADARBADDEBTRECOVERYWITHARCONTRA_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARAPContra a,ARContraKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";

        private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
        {
            SqlCommand cmd = dbSetting.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@DocKey", docKey);

            return cmd;
        }

		/// <summary>
		/// Returns 0 when no ARDN row has the given DocNo. GetARDN(string) and DeleteARDN(string)
		/// then pass that 0 on, and GetARDN throws record-not-found unless some row has DocKey 0.
		/// </summary>
		protected override long GetDocKey(string docNo)
		{
			object value = myDBSetting.ExecuteScalar("SELECT DocKey FROM ARDN WHERE DocNo=?", docNo);
			if (value == null)
				return 0;

			return Convert.ToInt64(value);
		}

		/// <summary>
		/// A null setting is rejected at once, so every later member can use myDBSetting without
		/// checking it.
		/// </summary>
		public SqlARDNDataAccess(DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");

			this.myDBSetting = dbSetting;
        }

		#region ARDNDataAccess Members

        /// <summary>
        /// Builds an empty data set shaped like the ARDN and ARDNDTL tables. It then sets UDF
        /// defaults, adds the initial record and runs the OnNewDocument script before returning the
        /// entity. If HandleSqlException returns instead of throwing, the method returns null.
        /// </summary>
        public override ARDNEntity NewARDN()
        {
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand aARDNCmd = newDBSetting.CreateCommand(SAVEARDN_SQL);
                SqlCommand aARDNDTLCmd = newDBSetting.CreateCommand(SAVEARDNDTL_SQL);

                SqlDataAdapter aARDNDA = new SqlDataAdapter(aARDNCmd);
                SqlDataAdapter aARDNDTLDA = new SqlDataAdapter(aARDNDTLCmd);

                // The transaction is only needed while the schemas are read. It is committed
                // before any in-memory setup, and the finally block still ends it.
                DataSet newDS = new DataSet(ARDN_TABLE);

                // SchemaType.Source keeps the database's column names, keys and constraints. Later
                // adapter updates and merges depend on the tables having that exact shape.
                aARDNDA.FillSchema(newDS, SchemaType.Source, ARDN_TABLE);
                aARDNDTLDA.FillSchema(newDS, SchemaType.Source, ARDNDTL_TABLE);

                newDBSetting.Commit();

                //Setup default value for UDF
                UDFUtil udf = new UDFUtil(myDBSetting);
                // UDF defaults are applied to the still-empty tables, before AddNewRecord adds the
                // first row.
                udf.SetDefaultValue(ARDN_TABLE, newDS.Tables[ARDN_TABLE]);
                udf.SetDefaultValue(ARDNDTL_TABLE, newDS.Tables[ARDNDTL_TABLE]);

                AddNewRecord(newDS, myDBSetting);
                // The entity holds the non-transactional myDBSetting because the transactional one
                // is ended in the finally block.
                ARDNEntity aRDN = new ARDNEntity(newDS, myDBSetting);

                ARDNEventArgs e = new ARDNEventArgs(aRDN, myDBSetting);
                aRDN.ScriptObject.RunMethod("OnNewDocument", new Type[] { (e.GetType()) }, new object[] { e });

                return aRDN;
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            return null;
        }

		/// <summary>
		/// Fills the master and detail rows for one DocKey. MissingSchemaAction.AddWithKey also
		/// brings over the primary keys, which SaveARDN's later Merge relies on to match rows. Only
		/// the master count is checked, so a note with no detail lines still loads. A missing
		/// master row throws ARDNRecordNotFoundException.
		/// </summary>
		public override ARDNEntity GetARDN(long docKey)
		{
			DBSetting newDBSetting = myDBSetting.StartTransaction();
			try
			{
				SqlCommand aARDNCmd = CreateCommand(newDBSetting, LOADARDN_SQL, docKey);
                SqlCommand aARDNDTLCmd = CreateCommand(newDBSetting, LOADARDNDTL_SQL, docKey);

                SqlDataAdapter aARDNDA = new SqlDataAdapter(aARDNCmd);
                SqlDataAdapter aARDNDTLDA = new SqlDataAdapter(aARDNDTLCmd);

                aARDNDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                aARDNDTLDA.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet newDS = new DataSet(ARDN_TABLE);
                int count = aARDNDA.Fill(newDS, ARDN_TABLE);
                aARDNDTLDA.Fill(newDS, ARDNDTL_TABLE);

                if (count == 0)
                    throw new ARDNRecordNotFoundException(Localizer.GetString(ARDNString.ARDNRecordNotFound, docKey));
			
                //Setup default value for UDF
                UDFUtil udf = new UDFUtil(newDBSetting);
                // UDF defaults are set on the loaded tables, so rows added to them later start
                // with those defaults.
                udf.SetDefaultValue(ARDN_TABLE, newDS.Tables[ARDN_TABLE]);
                udf.SetDefaultValue(ARDNDTL_TABLE, newDS.Tables[ARDNDTL_TABLE]);

                newDBSetting.Commit();

                return new ARDNEntity(newDS, myDBSetting);
            }
			catch(SqlException exp)
			{
				DataError.HandleSqlException(exp);
			}
			finally
			{
				newDBSetting.EndTransaction();
			}
            
			return null;
		}

        /// <summary>
        /// Posts opening-balance transactions up to endDate from a copy of the note's data, so the
        /// entity's own DataSet and its row states stay untouched. The using block disposes the
        /// transactional setting. Commit is reached only if PostOBTrans does not throw.
        /// </summary>
        internal override void YearEndPostOBTrans(ARDNEntity aDN, DateTime endDate)
        {
            using (DBSetting newDBSetting = myDBSetting.StartTransaction())
            {
                DataSet newDS = aDN.Data.Copy();

                PostOBTrans(newDS, newDBSetting, endDate);

                newDBSetting.Commit();
            }
        }

		/// <summary>
		/// Save runs in two phases. Checks that can reject the note run first, outside any
		/// transaction: fiscal-year dates, an inactive debtor, currency rates, tax-change
		/// confirmation and the transaction count. Then a single transaction runs the BeforeSave
		/// script, updates and posts a copy of the data, writes both tables and runs OnSave. Only
		/// after the commit is the copy merged back and AfterSave raised.
		/// </summary>
		public override void SaveARDN(ARDNEntity aDN, string userID)
        {
            if (aDN == null)
                throw new ArgumentNullException("aDN");

            myFiscalYear.CheckTransactionDate(aDN.DocDate, ARDN_TABLE, myDBSetting);
            
            // The tax base currency is the registry value, or the local currency when the registry
            // value is empty. For example, an empty registry value with local currency "MYR" makes
            // the tax date checks below apply.
            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            }

            if (taxBaseCurrencyCode == "MYR")
            {
                if (aDN.TaxDate != null)
                {
                    myFiscalYear.CheckTransactionDate(aDN.TaxDate.Value, ARDN_TABLE, myDBSetting, false);
                }
            }

            //Only check if Add or change debtorcode
            if (!CheckInactiveAccNo(aDN))
            {
                throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aDN.DebtorCode));
            }

            // For an edited note, the original doc date and original tax date must also pass the
            // fiscal-year check. Both the old and the new period must therefore be open for the
            // edit to be saved.
            if (aDN.ARDNTable.Rows[0].RowState == DataRowState.Modified)
            {
                myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aDN.ARDNTable.Rows[0][DOCDATE_COL, DataRowVersion.Original]), ARDN_TABLE, myDBSetting);

                if (taxBaseCurrencyCode == "MYR")
                {
                    if (aDN.ARDNTable.Rows[0][TAXDATE_COL, DataRowVersion.Original] != DBNull.Value)
                    {
                        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aDN.ARDNTable.Rows[0][TAXDATE_COL, DataRowVersion.Original]), ARDN_TABLE, myDBSetting, false);
                    }
                }
            }

            CheckCurrencyRate(aDN, myDBSetting);

            // GetTaxTrans describes how saving would change the stored tax transactions. If it
            // reports any rows and the confirmation event returns false, the save stops with
            // AbortException before any transaction is started.
            TaxTransAudit taxAudit = GetTaxTrans(aDN.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAudit = taxAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxAudit.TaxTransSeverity;
            if (taxTransAudit != null && taxTransAudit.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAudit, severity))
                throw new AbortException();

            // The counter is disabled for the duration of the save and re-enabled in the finally
            // block. The count is increased only after the method completes, and only for notes
            // that are neither past nor YTD notes.
            TransactionControl.CheckTransactionCount(myDBSetting);
            TransactionControl.DisableTransactionCounter();
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                ARDNBeforeSaveEventArgs e = new ARDNBeforeSaveEventArgs(aDN, newDBSetting);
                // The script can reject the save in two ways. A non-empty ErrorMessage is thrown
                // with that text, and myAbort throws with an empty message. Both happen before
                // anything is written.
                aDN.ScriptObject.RunMethod("BeforeSave", new Type[] { (e.GetType()) }, new object[] { e });

                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);

                if (e.myAbort)
                    throw new StandardApplicationException("");

                // All remaining steps work on a copy. If any step throws, aDN.Data keeps its
                // pending changes and row states, so the user can correct the note and save again.
                DataSet newDS = aDN.Data.Copy();

                CheckToAccountRate(newDBSetting, newDS);
                
                // EndUpdate and CheckIntegrity run before the tax number and the postings, so
                // those steps read the finished copy.
                EndUpdate(newDS, userID, aDN.DocNoFormat, newDBSetting);

                CheckIntegrity(newDS, newDBSetting);

                if (DBRegistry.Create(newDBSetting).GetBoolean(new EnableTaxDocumentNumberManagement()))
                {
                    // Tax document numbers are handled only when the registry option is on and the
                    // note has an empty SourceType. Notes that have a source type keep their tax
                    // document number unchanged here.
                    if (newDS.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0)
                    {
                        SaveTaxDocumentNo(newDS, newDBSetting);
                    }
                }

                // The GL, audit, tax and journal postings all use newDBSetting. They are committed
                // or rolled back together with the table writes below.
                PostGL(newDS, userID, newDBSetting, true);

                PostAuditLog(newDS, newDBSetting);

                PostTaxTrans(newDS, newDBSetting);

                PostJournal(newDS, userID, newDBSetting);

                SqlCommand aARDNCmd = newDBSetting.CreateCommand(SAVEARDN_SQL);
                SqlCommand aARDNDTLCmd = newDBSetting.CreateCommand(SAVEARDNDTL_SQL);

                SqlDataAdapter aARDNDA = new SqlDataAdapter(aARDNCmd);
                SqlDataAdapter aARDNDTLDA = new SqlDataAdapter(aARDNDTLCmd);

                // The builders derive INSERT, UPDATE and DELETE commands from the unfiltered
                // selects. The master is written before its details here. DeleteARDN uses the
                // reverse order, so at no point in either transaction do detail rows exist without
                // their master row.
                SqlCommandBuilder aARDNCB = new SqlCommandBuilder(aARDNDA);
                SqlCommandBuilder aARDNDTLCB = new SqlCommandBuilder(aARDNDTLDA);

                aARDNDA.Update(newDS, ARDN_TABLE);
                aARDNDTLDA.Update(newDS, ARDNDTL_TABLE);

                // Any temporary copy stored under this DocKey is removed in the same transaction.
                TempDocument.Create(newDBSetting).Delete(aDN.DocKey);

                ARDNEventArgs e1 = new ARDNEventArgs(aDN, newDBSetting);
                aDN.ScriptObject.RunMethod("OnSave", new Type[] { (e1.GetType()) }, new object[] { e1 });

                newDBSetting.Commit();

                // Merge copies the values written to the copy during saving back into the entity,
                // matching rows by primary key. AcceptChanges then marks every row Unchanged, so a
                // later save does not write them again. AfterSave receives myDBSetting because the
                // transaction has already been committed.
                aDN.Data.Merge(newDS);
                aDN.Data.AcceptChanges();

                ARDNEventArgs e2 = new ARDNEventArgs(aDN, myDBSetting);
                aDN.ScriptObject.RunMethod("AfterSave", new Type[] { (e2.GetType()) }, new object[] { e2 });

            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }

            if (!aDN.IsPastDN && !aDN.IsYTDDN)
                TransactionControl.IncTransactionCount(myDBSetting);
        }

        /// <summary>
        /// Fails when the default series is used up. That happens when UseCount plus VoidCount
        /// equals Count, for example 95 + 5 = 100, or when NextNumber is past ToNumber. Otherwise
        /// Format writes the next free number into masterRow and moves defaultRow's NextNumber on
        /// in memory. That new value is returned and SaveTaxDocumentNo stores it. With NextNumber
        /// 10, where 10 is already used and 11 is free, the note gets 11 and 12 is returned.
        /// </summary>
        protected int GenerateDefaultTaxDocNo(DBSetting newDBSetting, DataRow masterRow)
        {
            DataRow defaultRow = newDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");

            if (defaultRow != null)
            {
                // Out of No
                if ((Convert.ToInt32(defaultRow["UseCount"]) + Convert.ToInt32(defaultRow["VoidCount"])) == Convert.ToInt32(defaultRow["Count"]) ||
                    Convert.ToInt32(defaultRow["NextNumber"]) > Convert.ToInt32(defaultRow["ToNumber"]))
                {
                    throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
                }

                masterRow[TAXDOCNO_COL] = Format(defaultRow, newDBSetting);

                return Convert.ToInt32(defaultRow["NextNumber"]);
            }
            else
                throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_NoDefaultTaxDocumentNoFound));
        }

        /// <summary>
        /// Previews the number the default series would issue next, without saving anything.
        /// Returns an empty string when there is no default series. If formatting fails, the
        /// localized "generate new numbers" message is returned as the value instead of a number.
        /// </summary>
        public override string GetDefaultTaxDocNo(DBSetting dbSetting)
        {
            DataRow defaultRow = dbSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
            string value = "";

            if (defaultRow != null)
            {
                try 
                {
                   value = Format(defaultRow, dbSetting);
                }
                catch
                {
                    value = Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo);
                }
            }

            return value;
        }

        /// <summary>
        /// The loop keeps the last '{' and the last '}'. Text before the brace is the prefix, text
        /// inside is a .NET numeric format, and text after is the suffix. For example,
        /// "INV{00000}A" gives f1 3 and f2 9, so the prefix is "INV", the format is "00000" and the
        /// suffix is "A".
        /// </summary>
        private string Format(DataRow row, DBSetting newDBSetting)
        {
            string prefix = "";
            string subFormat = "";
            string suffix= "";

            string format = row["Format"].ToString();
            int f1 = 0;
            int f2 = 0;

            for (int i = 0; i < format.Length; i++)
            {
                if (format[i] == '{')
                    f1 = i;
                else if (format[i] == '}')
                    f2 = i;
            }

            // A '{' at position 0 leaves f1 at 0, so the prefix stays empty.
            if (f1 > 0)
                prefix = format.Substring(0, f1);

            if (f2 > f1)
                subFormat = format.Substring(f1 + 1, (f2 - f1 - 1));

            if (f2 + 1 != format.Length)
                suffix = format.Substring(f2 + 1, format.Length - f2 - 1);

            return FormatValue(prefix, subFormat, suffix, row, newDBSetting);
        }

        /// <summary>
        /// Loads the series' detail numbers that are neither void nor used. It tries NextNumber,
        /// NextNumber+1 and so on, up to the series' ToNumber, which is held in fromNumber. The
        /// first formatted value found in that set is returned. Running past ToNumber throws the
        /// "generate new numbers" error. Afterwards the row's NextNumber is set to one past the
        /// chosen number.
        /// </summary>
        private string FormatValue(string value1, string value2, string value3, DataRow row, DBSetting newDBSetting)
        {
            DataTable result = newDBSetting.GetDataTable("SELECT * FROM TaxDocNoDtl Where TaxDocNoKey = ? AND Void = 'F' AND UseInDocKey is NULL",
                false, row["TaxDocNoKey"].ToString());

            int fromNumber = Convert.ToInt32(row["ToNumber"]);
            int nextNumber = Convert.ToInt32(row["NextNumber"]);
            int loop = 0;

            string taxDocNo = "";

            // Keying the table on Number lets Rows.Find look up a formatted string directly. This
            // requires the Number values to be unique within the series.
            result.PrimaryKey = new DataColumn[] { result.Columns["Number"] };

            for (int i = 0; i >= 0; i++)
            {
                loop = i;

                if (nextNumber + i <= fromNumber)
                {
                    // Builds a composite format such as "{0}{1:00000}{2}". With prefix "INV",
                    // NextNumber 7, offset 0 and an empty suffix this gives "INV00007".
                    string taxNo = string.Format("{0}{1:" +
                        value2 + "}{2}", value1, (nextNumber + i), value3);

                    if (result.Rows.Find(taxNo) != null)
                    {
                        taxDocNo = taxNo;
                        break;
                    }
                }
                else
                {
                    throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
                }
            }

            // Update Row
            row.BeginEdit();
            // loop holds the offset of the chosen number. With NextNumber 7 and a match at offset
            // 1, the number 8 is chosen and NextNumber becomes 9.
            row["NextNumber"] = nextNumber + loop + 1;
            row.EndEdit();

            return taxDocNo;
        }

        /// <summary>
        /// Returns true only when there is a real number to claim. That means a new row, or an
        /// edited row whose number changed, holding a value that is neither empty nor
        /// "&lt;&lt;New&gt;&gt;". Such a number must exist in TaxDocNoDtl, must not be used or
        /// void, and must fall within its series' date range. Each failure throws a different
        /// error. In every other case the method returns false.
        /// </summary>
        private bool CheckValidTaxDocNo(DataRow masterRow)
        {
            string taxDocNo = "";
            DateTime docDate = new DateTime();

            if (masterRow.RowState == DataRowState.Added)
            {
                taxDocNo = masterRow[TAXDOCNO_COL].ToString();
                docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            }
            else if (masterRow.RowState == DataRowState.Modified && !object.Equals(masterRow[TAXDOCNO_COL, DataRowVersion.Original], masterRow[TAXDOCNO_COL]))
            {
                taxDocNo = masterRow[TAXDOCNO_COL].ToString();
                docDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
            }

            if (taxDocNo.Length > 0 && taxDocNo != "<<New>>")
            {
                string sql = "SELECT A.FromDate, A.ToDate, B.Number, UseInDocKey, Void " +
                                           "FROM TaxDocNo A LEFT OUTER JOIN TaxDocNoDtl B ON A.TaxDocNoKey = B.TaxDocNoKey " +
                                           "WHERE B.Number=?";

                DataRow taxDocNoData = myDBSetting.GetFirstDataRow(sql, taxDocNo);

                if (taxDocNoData != null)
                {
                    if (taxDocNoData["UseInDocKey"] != DBNull.Value || taxDocNoData["Void"].ToString() == "T")
                    {
                        throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentCantUse));
                    }
                    else if (Convert.ToDateTime(taxDocNoData["FromDate"]) != DateTime.MinValue &&
                        Convert.ToDateTime(taxDocNoData["ToDate"]) != DateTime.MinValue)
                    {
                        // The range includes both ends: a DocDate equal to FromDate or ToDate
                        // passes. When either date equals DateTime.MinValue, the range isn't
                        // checked at all.
                        if (Convert.ToDateTime(taxDocNoData["FromDate"]) > docDate ||
                            Convert.ToDateTime(taxDocNoData["ToDate"]) < docDate)
                        {
                            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_InvalidTaxDocumentNo,
                                string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taxDocNoData["FromDate"])), 
                                    string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(taxDocNoData["ToDate"]))));
                        }
                    }
                }
                else
                {
                    throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentNoExist, taxDocNo));
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Works in three stages. It decides whether the note needs a number, generating one from
        /// the default series for "&lt;&lt;New&gt;&gt;". It claims a new or changed number under
        /// row locks. Then, for edited notes, it voids or unvoids numbers according to changes in
        /// the number and in the cancelled flag.
        /// </summary>
        protected void SaveTaxDocumentNo(DataSet newDS, DBSetting newDBSetting)
        {
            bool hasTax = false;
            int nextNumber = 0;

            DataRow masterRow = newDS.Tables[ARDN_TABLE].Rows[0];

            // Deleted rows are skipped because reading their current values throws. One
            // non-deleted taxed line is enough to require a number.
            foreach (DataRow dtlRow in newDS.Tables[ARDNDTL_TABLE].Rows)
            {
                if (dtlRow.RowState != DataRowState.Deleted)
                    if (dtlRow[TAXTYPE_COL] != DBNull.Value)
                    {
                        hasTax = true;
                        break;
                    }
            }

            // Generate TaxDocNo
            if (hasTax)
            {
                // Only the "<<New>>" marker gets an automatically generated number. A number typed
                // in by the user is kept and validated by CheckValidTaxDocNo.
                if (masterRow[TAXDOCNO_COL].ToString() == "<<New>>")
                {
                    nextNumber = GenerateDefaultTaxDocNo(newDBSetting, masterRow);
                }
            }
            else
            {
                // A note with no taxed lines is set back to "<<New>>", so it claims no number. If
                // it held one before, the void branch below releases that number.
                masterRow.BeginEdit();
                masterRow[TAXDOCNO_COL] = "<<New>>";
                masterRow.EndEdit();
            }

            // Check Valid Tax DocNo
            if (CheckValidTaxDocNo(masterRow))
            {
                // UPDLOCK and ROWLOCK keep this detail row locked until the transaction ends.
                // Checking UseInDocKey and Void again inside the lock rejects a number that
                // another save claimed after CheckValidTaxDocNo read it.
                SqlDataAdapter taxDocNoDtlDA = new SqlDataAdapter(
                    newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?",
                    masterRow[TAXDOCNO_COL].ToString()));
                DataTable taxDocNoDtlDT = new DataTable();

                taxDocNoDtlDA.Fill(taxDocNoDtlDT);

                DataRow taxDocNoDtlDR = taxDocNoDtlDT.Rows[0];
                if (taxDocNoDtlDR["UseInDocKey"] != DBNull.Value || taxDocNoDtlDR["Void"].ToString() == "T")
                    throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentCantUse));
                taxDocNoDtlDR.BeginEdit();
                // "RD" is the document type this class records. DeleteARDN also uses it to look up
                // bad debt.
                taxDocNoDtlDR["UseInDocType"] = "RD";
                taxDocNoDtlDR["UseInDocKey"] = masterRow["DocKey"];
                taxDocNoDtlDR["UseInDocNo"] = masterRow[DOCNO_COL];
                taxDocNoDtlDR.EndEdit();

                SqlCommandBuilder taxDocNoDtlCB = new SqlCommandBuilder(taxDocNoDtlDA);
                taxDocNoDtlDA.Update(taxDocNoDtlDT);

                // The series row is locked as well. NextNumber is written only when the number was
                // generated here, that is when nextNumber is not 0. Otherwise the Update finds no
                // changes and writes nothing.
                SqlDataAdapter taxDocNoDA = new SqlDataAdapter(
                    newDBSetting.CreateCommand("SELECT * FROM TaxDocNo WITH (UPDLOCK, ROWLOCK) WHERE TaxDocNoKey=?", taxDocNoDtlDR["TaxDocNoKey"]));
                DataTable taxDocNoDT = new DataTable();

                taxDocNoDA.Fill(taxDocNoDT);

                if (nextNumber != 0)
                {
                    // For Standard Doc. Only
                    DataRow taxDocNoDR = taxDocNoDT.Rows[0];
                    taxDocNoDR.BeginEdit();
                    taxDocNoDR["NextNumber"] = nextNumber;
                    taxDocNoDR.EndEdit();
                }

                SqlCommandBuilder taxDocNoCB = new SqlCommandBuilder(taxDocNoDA);

                taxDocNoDA.Update(taxDocNoDT);
            }

            // Three transitions on an edited note. If the note stays uncancelled and its number
            // changes, the old number is voided. Uncancelling a note unvoids its number.
            // Cancelling a note voids its number. Uncancel and cancel both require this note to
            // own the number in the expected void state, otherwise they throw.
            if (masterRow.RowState == DataRowState.Modified)
            {
                object oldTaxDocNo = null;
                object voidTax = null;

                // Example: original "TX01", current "TX02", not cancelled before or after, so
                // "TX01" is voided. TX02 itself was claimed above.
                if (masterRow[CANCELLED_COL].ToString() == "F" &&
                    masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F")
                {
                    // Void TaxDocNo
                    if (masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString().Length > 0 &&
                        masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != "<<New>>" &&
                        masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != masterRow[TAXDOCNO_COL].ToString())
                    {
                        oldTaxDocNo = masterRow[TAXDOCNO_COL, DataRowVersion.Original];
                        voidTax = "T";
                    }
                }

                else if (masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "T" &&
                        masterRow[CANCELLED_COL].ToString() == "F")
                {
                    // Unvoid TaxDocNo
                    if (masterRow[TAXDOCNO_COL].ToString().Length > 0 &&
                        masterRow[TAXDOCNO_COL].ToString() != "<<New>>")
                    {
                        DataRow taxDocNoData = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?",
                                masterRow[TAXDOCNO_COL]);

                        if (taxDocNoData != null)
                        {
                            if (taxDocNoData["UseInDocKey"].ToString() == masterRow["DocKey"].ToString() &&
                                taxDocNoData["Void"].ToString() == "T")
                            {
                                oldTaxDocNo = masterRow[TAXDOCNO_COL];
                                voidTax = "F";
                            }
                            else
                                throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel));
                        }
                        else
                            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel));
                    }
                }

                else if (masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F" &&
                        masterRow[CANCELLED_COL].ToString() == "T" &&
                        masterRow[TAXDOCNO_COL].ToString().Length > 0 && masterRow[TAXDOCNO_COL].ToString() != "<<New>>")
                {
                    // Void TaxDocNo Used
                    DataRow taxDocNoData = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?",
                            masterRow[TAXDOCNO_COL]);

                    if (taxDocNoData != null)
                    {
                        if (taxDocNoData["UseInDocKey"].ToString() == masterRow["DocKey"].ToString() &&
                            taxDocNoData["Void"].ToString() == "F")
                        {
                            oldTaxDocNo = masterRow[TAXDOCNO_COL];
                            voidTax = "T";
                        }
                        else
                            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel));
                    }
                    else
                        throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel));
                }

                // oldTaxDocNo is set only by the branches above, and voidTax always with it. The
                // row is updated under the same locks used when claiming.
                if (oldTaxDocNo != null)
                {
                    SqlDataAdapter taxDocNoDtlDA = new SqlDataAdapter(
                        newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?",
                        oldTaxDocNo));
                    DataTable taxDocNoDtlDT = new DataTable();

                    taxDocNoDtlDA.Fill(taxDocNoDtlDT);

                    DataRow taxDocNoDtlDR = taxDocNoDtlDT.Rows[0];
                    taxDocNoDtlDR.BeginEdit();
                    taxDocNoDtlDR["Void"] = voidTax;
                    taxDocNoDtlDR.EndEdit();

                    SqlCommandBuilder taxDocNoDtlCB = new SqlCommandBuilder(taxDocNoDtlDA);

                    taxDocNoDtlDA.Update(taxDocNoDtlDT);
                }
            }
        }

        /// <summary>
        /// When a note is deleted, its number is only voided: UseInDocKey stays set, so the number
        /// cannot be issued again. An empty value or "&lt;&lt;New&gt;&gt;" is ignored.
        /// </summary>
        protected void RemoveTaxDocumentNo(string taxDocNo, DBSetting newDBSetting)
        {
            if (taxDocNo.Length > 0 && taxDocNo != "<<New>>")
            {
                newDBSetting.ExecuteNonQuery("UPDATE TaxDocNoDtl SET Void = 'T' WHERE Number= ?",
                           taxDocNo);
            }
        }

        /// <summary>
        /// Loads the note, which throws if the key is unknown, and runs the fiscal-year date
        /// checks. It refuses notes that were revalued, notes with a PaymentAmt above zero, and,
        /// outside year-end closing, notes with bad debt relief. It then asks for confirmation of
        /// tax changes. Only after these checks does it start the transaction.
        /// </summary>
        public override void DeleteARDN(long docKey)
        {
            ARDNEntity aDN = this.GetARDN(docKey);
            myFiscalYear.CheckTransactionDate(aDN.DocDate, ARDN_TABLE, myDBSetting);
            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            }

            if (taxBaseCurrencyCode == "MYR")
            {
                if (aDN.TaxDate != null)
                {
                    myFiscalYear.CheckTransactionDate(aDN.TaxDate.Value, ARDN_TABLE, myDBSetting, false);
                }
            }

            // removedData is the entity's own DataSet, not a copy. Rows marked deleted below stay
            // deleted in aDN even if the transaction rolls back.
            DataSet removedData = aDN.Data;

            if (aDN.ARDNTable.Rows[0]["RevalueRate"] != DBNull.Value)
                throw new AppException(Localizer.GetString(ARDNString.UnableDeleteARDNRevalued));

            if (aDN.PaymentAmt > 0)
                throw new AppException(Localizer.GetString(ARDNString.UnableDeleteARDNHasPayment));

            // During year-end closing the bad debt relief check is skipped.
            if (!this.YearEndClosing &&
                ARBadDebtCommand.Create(myDBSetting).LoadARBadDebt(aDN.DocKey, "RD").BadDebtType == ARBadDebtType.BDR)
            {
                throw new AppException("Can't delete A/R debit note that has bad debt relief.");
            }

            TaxTransAudit taxAudit = GetRemovedTaxTrans(docKey, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAudit = taxAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxAudit.TaxTransSeverity;
            if (taxTransAudit != null && taxTransAudit.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAudit, severity))
                throw new AbortException();

            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                ARDNBeforeDeleteEventArgs e = new ARDNBeforeDeleteEventArgs(aDN, newDBSetting);
                // Same rules as BeforeSave: an error message or the abort flag stops the delete
                // before anything is written.
                aDN.ScriptObject.RunMethod("BeforeDelete", new Type[] { (e.GetType()) }, new object[] { e });

                if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
                    throw new StandardApplicationException(e.ErrorMessage);

                if (e.myAbort)
                    throw new AppException();

                // This posting runs before the rows are marked deleted, while their current values
                // can still be read.
                PostGLTrxIDTrash(removedData, newDBSetting);

                if (DBRegistry.Create(newDBSetting).GetBoolean(new EnableTaxDocumentNumberManagement()))
                {
                    if (removedData.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0)
                    {
                        RemoveTaxDocumentNo(aDN.ARDNTable.Rows[0][TAXDOCNO_COL].ToString(), newDBSetting);
                    }
                }

                // Marking the rows deleted is what makes the later postings see a removal. It also
                // makes the adapter Update calls issue DELETE statements.
                aDN.ARDNTable.Rows[0].Delete();
                foreach (DataRow aARDNDTLRow in aDN.ARDNDTLTable.Rows)
                {
                    aARDNDTLRow.Delete();
                }

                PostAuditLog(removedData, newDBSetting);
                PostGL(removedData, null, newDBSetting, true);
                PostTaxTrans(removedData, newDBSetting);
                PostJournal(removedData, null, newDBSetting);

                SqlCommand aARDNDTLCmd = newDBSetting.CreateCommand(SAVEARDNDTL_SQL);
                SqlCommand aARDNCmd = newDBSetting.CreateCommand(SAVEARDN_SQL);

                SqlDataAdapter aARDNDTLDA = new SqlDataAdapter(aARDNDTLCmd);
                SqlDataAdapter aARDNDA = new SqlDataAdapter(aARDNCmd);

                SqlCommandBuilder aARDNDTLCB = new SqlCommandBuilder(aARDNDTLDA);
                SqlCommandBuilder aARDNCB = new SqlCommandBuilder(aARDNDA);

                // Details are deleted before the master, the reverse of the order used when
                // saving.
                aARDNDTLDA.Update(removedData, ARDNDTL_TABLE);
                aARDNDA.Update(removedData, ARDN_TABLE);

                TempDocument.Create(newDBSetting).Delete(docKey);

                newDBSetting.Commit();

                // AfterDelete runs only after the commit, using myDBSetting.
                ARDNEventArgs e1 = new ARDNEventArgs(aDN, myDBSetting);
                aDN.ScriptObject.RunMethod("AfterDelete", new Type[] { (e1.GetType()) }, new object[] { e1 });
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Selects the requested columns from ARDN rows joined to their debtor's company name,
        /// under the alias ARDN. Returns null when no columns are requested. Filters are joined so
        /// the first one opens the WHERE and the rest follow with AND. For example, criteria c and
        /// agent filter s give "WHERE (c) AND s", and agent filter s alone gives "WHERE s".
        /// </summary>
        public override DataTable LoadARDNData(string[] columns, SearchCriteria criteria)
        {
            if (columns.Length == 0)
                return null;

            StringBuilder buf = new StringBuilder();
            
            for (int i = 0; i < columns.Length; i++)
            {
                buf.Append(columns[i]);
                if (i != (columns.Length - 1))
                    buf.Append(", ");
            }

            string sql = "SELECT " + buf.ToString() + 
                " FROM (SELECT A.*,B.CompanyName FROM ARDN A,Debtor B WHERE A.DebtorCode=B.AccNo) AS ARDN";

            // A separate connection is used so this query is independent of any transaction. The
            // finally block closes it if it is still open and ignores errors from closing.
            SqlConnection aConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand aCommand = new SqlCommand();
                aCommand.Connection = aConnection;

                string searchString = "";
                if (criteria != null)
                {
                    // Both filter builders receive aCommand, the command that is executed later,
                    // so any parameters they add travel with the final SQL.
                    searchString = criteria.BuildSQL(aCommand);

                    if (searchString.Length > 0)
                        sql = sql + " WHERE (" + searchString + ")";
                }


                string saleAgents = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(aCommand);
                if (saleAgents.Length > 0)
                {
                    if (searchString.Length == 0)
                        sql = sql + " WHERE " + saleAgents;
                    else
                        sql = sql + " AND " + saleAgents;
                }

                // The user filter starts the WHERE when there is no search criteria and no sales
                // agent filter, and is appended with AND otherwise.
                string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, ARDN_TABLE);
                if(searchString.Length == 0 && saleAgents.Length == 0 && userFilter.Length > 0)
                {
                    sql = sql + " WHERE " + userFilter;
                }
                else if (userFilter.Length > 0)
                {
                    sql = sql + " AND " + userFilter;
                }

                aCommand.CommandText = sql;

                SqlDataAdapter aDataAdapter = new SqlDataAdapter(aCommand);
                // AddWithKey brings over key information from the source schema. The explicit
                // DocKey primary key set afterwards lets callers find rows by DocKey.
                aDataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataTable aTable = new DataTable(ARDN_TABLE);

                aConnection.Open();
                aDataAdapter.Fill(aTable);
                aConnection.Close();

                aTable.PrimaryKey = new DataColumn[] { aTable.Columns["DocKey"] };
                return aTable;
            }
			catch (SqlException exp)
			{
                DataError.HandleSqlException(exp);
			}
            finally
            {
                if (aConnection.State == ConnectionState.Open)
                {
                    try
                    {
                        aConnection.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Like LoadARDNData, but left-joins the detail table. Notes without lines still return one
        /// row, with null detail columns, and DISTINCT collapses identical rows. Column names
        /// starting with "UDF_" are qualified with masterPrefix so they resolve to the master
        /// table. The loop also records whether the detail key and the master DocKey were
        /// requested, which decides the primary key afterwards.
        /// </summary>
        public override DataTable LoadARDNMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchCriteria criteria)
        {
            if (columns.Length == 0)
                return null;

            StringBuilder buf = new StringBuilder();

            bool hasDTLKey = false;
            bool hasDocKey = false;

            string masterTableKeyColumn = masterPrefix + ".DocKey";

            for (int i = 0; i < columns.Length; i++)
            {
                if (columns[i].StartsWith("UDF_"))
                {
                    buf.Append(string.Format("{0}.{1}", masterPrefix, columns[i]));
                }
                else
                {
                    buf.Append(columns[i]);
                }

                if (i != (columns.Length - 1))
                    buf.Append(", ");

                // Matching is exact. With masterPrefix "M", only the column string "M.DocKey"
                // counts as the master key.
                if (columns[i] == DTLKEY_COL)
                    hasDTLKey = true;

                else if (columns[i] == masterTableKeyColumn)
                    hasDocKey = true;
            }

            string sql = "SELECT DISTINCT " + buf.ToString() +
                " FROM (SELECT A.*,B.CompanyName FROM ARDN A,Debtor B WHERE A.DebtorCode=B.AccNo) AS " + masterPrefix +
                " LEFT OUTER JOIN ARDNDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

            SqlConnection aConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand aCommand = new SqlCommand();
                aCommand.Connection = aConnection;

                string searchString = "";
                if (criteria != null)
                {
                    searchString = criteria.BuildSQL(aCommand);

                    if (searchString.Length > 0)
                        sql = sql + " WHERE (" + searchString + ")";
                }

                string saleAgents = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(aCommand);
                if (saleAgents.Length > 0)
                {
                    if (searchString.Length == 0)
                        sql = sql + " WHERE " + saleAgents;
                    else
                        sql = sql + " AND " + saleAgents;
                }

                // Here the user filter is built for the name "A", not for the table name used in
                // LoadARDNData.
                string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (searchString.Length == 0 && saleAgents.Length == 0 && userFilter.Length > 0)
                {
                    sql = sql + " WHERE " + userFilter;
                }
                else if (userFilter.Length > 0)
                {
                    sql = sql + " AND " + userFilter;
                }

                aCommand.CommandText = sql;
                SqlDataAdapter aDataAdapter = new SqlDataAdapter(aCommand);

                DataTable aTable = new DataTable(ARDN_TABLE);

                aConnection.Open();
                aDataAdapter.Fill(aTable);
                aConnection.Close();

                // When both keys are selected, rows with no detail line get the negated DocKey as
                // their detail key, for example DocKey 42 gives -42. Every row then has a value
                // and the detail key can be the primary key. AcceptChanges keeps these filled-in
                // values from showing as pending edits.
                if (hasDTLKey && hasDocKey)
                {
                    foreach (DataRow aRow in aTable.Rows)
                    {
                        if (aRow[DTLKEY_COL] == DBNull.Value)
                            aRow[DTLKEY_COL] = -Convert.ToInt64(aRow["DocKey"]);
                    }
                    aTable.AcceptChanges();

                    aTable.PrimaryKey = new DataColumn[] { aTable.Columns[DTLKEY_COL] };
                }
				else if (hasDocKey)
				{
					aTable.PrimaryKey = new DataColumn[] { aTable.Columns["DocKey"] };
				}
                return aTable;
            }
			catch (SqlException exp)
			{
                DataError.HandleSqlException(exp);
			}
            finally
            {
                if (aConnection.State == ConnectionState.Open)
                {
                    try
                    {
                        aConnection.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Collects every document that knocked off this note into one table, tagged "RP", "RC" or
        /// "CT" by source. The transaction only groups the three reads. AcceptChanges leaves the
        /// rows Unchanged, so the table looks freshly loaded rather than edited.
        /// </summary>
        public override DataTable LoadPayments(long docKey)
        {
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable paymentTable = new DataTable("Payments");

                paymentTable.Columns.Add("Type", typeof(string));
                paymentTable.Columns.Add(DOCNO_COL, typeof(string));
                paymentTable.Columns.Add("Description", typeof(string));
                paymentTable.Columns.Add(DOCDATE_COL, typeof(DateTime));
                paymentTable.Columns.Add(AMOUNT_COL, typeof(decimal));
                paymentTable.Columns.Add("DocKey", typeof(long));

                FillPaymentRecord(paymentTable, "RP", LOADARPAYMENT_SQL, docKey, newDBSetting);
                FillPaymentRecord(paymentTable, "RC", LOADARCN_SQL, docKey, newDBSetting);
                FillPaymentRecord(paymentTable, "CT", LOADARAPCONTRA_SQL, docKey, newDBSetting);

                newDBSetting.Commit();
                paymentTable.AcceptChanges();

                return paymentTable;
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            return null;
        }

        /// <summary>
        /// Copies the columns by position, so each query's column order must match the output
        /// table's order after the Type column.
        /// </summary>
        private void FillPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
        {
            DataTable result = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));

            da.Fill(result);

            foreach (DataRow row in result.Rows)
            {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = row[0];
                outputRow[2] = row[1];
                outputRow[3] = row[2];
                outputRow[4] = row[3];
                outputRow[5] = row[4];

                output.Rows.Add(outputRow);
            }
        }

        /// <summary>
        /// Same shape as LoadPayments, plus the key and number of the recovery journal entry. Only
        /// knock-offs linked to a journal entry that is not cancelled are included.
        /// </summary>
        public override DataTable LoadBadDebtRecoverys(long docKey)
        {
            DBSetting newDBSetting = myDBSetting.StartTransaction();
            try
            {
                DataTable paymentTable = new DataTable("Payments");
                paymentTable.Columns.Add("Type", typeof(string));
                paymentTable.Columns.Add(DOCNO_COL, typeof(string));
                paymentTable.Columns.Add("Description", typeof(string));
                paymentTable.Columns.Add(DOCDATE_COL, typeof(DateTime));
                paymentTable.Columns.Add(AMOUNT_COL, typeof(decimal));
                paymentTable.Columns.Add("DocKey", typeof(long));
                paymentTable.Columns.Add("BadDebtRecoveryDocKey", typeof(long));
                paymentTable.Columns.Add("BadDebtRecoveryDocNo", typeof(string));
                FillBadDebtRecoveryRecord(paymentTable, "RP", LOADARBADDEBTRECOVERYWITHARPAYMENT_SQL, docKey, newDBSetting);
                FillBadDebtRecoveryRecord(paymentTable, "RC", LOADARBADDEBTRECOVERYWITHARCN_SQL, docKey, newDBSetting);
                FillBadDebtRecoveryRecord(paymentTable, "CT", LOADARBADDEBTRECOVERYWITHARCONTRA_SQL, docKey, newDBSetting);

                newDBSetting.Commit();
                paymentTable.AcceptChanges();

                return paymentTable;
            }
            catch (SqlException exp)
            {
                DataError.HandleSqlException(exp);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }

            return null;
        }

        private void FillBadDebtRecoveryRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
        {
            DataTable result = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));

            da.Fill(result);

            foreach (DataRow row in result.Rows)
            {
                DataRow outputRow = output.NewRow();
                outputRow[0] = docType;
                outputRow[1] = row[0];
                outputRow[2] = row[1];
                outputRow[3] = row[2];
                outputRow[4] = row[3];
                outputRow[5] = row[4];
                outputRow[6] = row[5];
                outputRow[7] = row[6];

                output.Rows.Add(outputRow);
            }
        }

        /// <summary>
        /// Rejects a null or empty account number and throws when the debtor does not exist. It
        /// returns the debtor's name, four address lines, currency, display term and sales agent,
        /// together with an exchange rate for docDate.
        /// </summary>
        public override ARDNDebtorData GetDebtorData(string accNo, DateTime docDate)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");

            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            DataRow debtorRow = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (debtorRow == null)
                throw new ARDNRecordNotFoundException(Localizer.GetString(ARDNString.DebtorRecordNotFound, accNo));

            string taxBaseCurrencyCode = DBRegistry.Create(myDBSetting).GetString(new TaxBaseCurrencyCode());

            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            }

            string companyName = debtorRow["CompanyName"].ToString();
            string[] address = new string[4];
            address[0] = debtorRow["Address1"].ToString();
            address[1] = debtorRow["Address2"].ToString();
            address[2] = debtorRow["Address3"].ToString();
            address[3] = debtorRow["Address4"].ToString();

            string currencyCode = debtorRow[CURRENCYCODE_COL].ToString();

            string displayTerm = debtorRow[DISPLAYTERM_COL].ToString();
            string salesAgent = debtorRow[SALESAGENT_COL].ToString();

            // The rate depends on the tax base currency. With "MYR" the debtor currency's bank
            // sell rate is used; any other tax base uses the bank buy rate.
            decimal exchangeRateLocal = taxBaseCurrencyCode == "MYR" ? 
                Currency.Create(myDBSetting).GetBankSellRate(currencyCode, docDate) : 
                    Currency.Create(myDBSetting).GetBankBuyRate(currencyCode, docDate);

            return new ARDNDebtorData(companyName, address, currencyCode, exchangeRateLocal, displayTerm, salesAgent);
        }

		/// <summary>
		/// Returns 0 when no note has this DocNo. The unboxing cast only works if the scalar is a
		/// boxed decimal.
		/// </summary>
		public override decimal GetOutstanding(string docNo)
		{
			if (docNo == null)
				throw new ArgumentNullException("docNo");

			if (docNo.Length == 0)
				throw new ArgumentException("docNo cannot be empty", "docNo");

			decimal outstanding = 0M;
			object result = myDBSetting.ExecuteScalar("SELECT Outstanding FROM ARDN WHERE DocNo=?", docNo);

			if (result != null)
				outstanding = (decimal) result;
            
			return outstanding;
		}

        /// <summary>
        /// Unlike GetOutstanding, a missing debtor here throws instead of returning a default
        /// value.
        /// </summary>
        protected override string GetDebtorCurrencyCode(string accNo)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");

            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            object o = myDBSetting.ExecuteScalar(DEBTORCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
            if (o == null)
                throw new ARDNRecordNotFoundException(Localizer.GetString(ARDNString.DebtorRecordNotFound, accNo));

            return o.ToString();
        }

        /// <summary>
        /// Renames the result to "GLMast" so callers can find it under that name.
        /// </summary>
        protected override DataTable GetAccCurrency(DBSetting dbSetting)
        {
			DataTable accCurrencyTable = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
            accCurrencyTable.TableName = "GLMast";
            return accCurrencyTable;
        }

        protected override string GetDebtorCompanyName(string accNo)
        {
            if (accNo == null)
                throw new ArgumentNullException("accNo");

            if (accNo.Length == 0)
                throw new ArgumentException("accNo cannot be empty", "accNo");

            object o = myDBSetting.ExecuteScalar(DEBTORNAME_SQL, new SqlParameter("@AccNo", accNo));
            if (o == null)
                throw new ARDNRecordNotFoundException(Localizer.GetString(ARDNString.DebtorRecordNotFound, accNo));

            return o.ToString();
        }

        /// <summary>
        /// Looks up the key by DocNo, so an unknown DocNo reaches GetARDN as key 0.
        /// </summary>
        public override ARDNEntity GetARDN(string docNo)
        {
            return GetARDN(GetDocKey(docNo));
        }

        public override void DeleteARDN(string docNo)
        {
            DeleteARDN(GetDocKey(docNo));
        }

        /// <summary>
        /// Calls the same PostGL used when saving, but with no user ID, with myDBSetting instead of
        /// a transaction, and with the last argument false. It returns the GLTrans that PostGL
        /// produces.
        /// </summary>
        public override GLTrans GetGLTrans(ARDNEntity dn)
        {
            return PostGL(dn.Data, null, myDBSetting, false);
        }

        /// <summary>
        /// Returns false only when the debtor's IsActive is "F". A missing debtor row passes this
        /// check. The Added test comes first because an added row has no Original version, and
        /// reading one would throw. Unchanged debtor codes on edited notes are not checked.
        /// </summary>
        private bool CheckInactiveAccNo(ARDNEntity aDN)
        {
            if (aDN.ARDNTable != null)
            {
                if (aDN.ARDNTable.Rows[0].RowState == DataRowState.Added ||
                   (!aDN.ARDNTable.Rows[0][DEBTORCODE_COL, DataRowVersion.Original].Equals(aDN.ARDNTable.Rows[0][DEBTORCODE_COL, DataRowVersion.Current])))
                {
                    object o = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", aDN.DebtorCode);
                    if (o != null && o.ToString() == "F")
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same tax-change confirmation as SaveARDN without saving, and throws
        /// AbortException if the confirmation is declined.
        /// </summary>
        public override void CheckChangeTaxTrans(ARDNEntity aDN)
        {
            TaxTransAudit taxAudit = GetTaxTrans(aDN.Data, myDBSetting).GetTaxTransAudit();
            DataTable taxTransAudit = taxAudit.TaxTransAuditDtlTable;
            TaxTransSeverity severity = taxAudit.TaxTransSeverity;
            if (taxTransAudit != null && taxTransAudit.Rows.Count > 0 && !DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAudit, severity))
                throw new AbortException();
        }

        /// <summary>
        /// An unknown tax type defaults to Supply. A known one is Supply only when SupplyPurchase
        /// is "S"; any other value means Purchase.
        /// </summary>
        public override TaxSupplyPurchase GetTaxTypeSupplyPurchase(string taxCode)
        {
            TaxSupplyPurchase value = TaxSupplyPurchase.Supply;

            object o = myDBSetting.ExecuteScalar("Select SupplyPurchase From TaxType Where TaxType = ?", taxCode);
            if (o != null)
            {
                if (o.ToString() == "S")
                {
                    value = TaxSupplyPurchase.Supply;
                }
                else
                {
                    value = TaxSupplyPurchase.Purchase;
                }
            }

            return value;
        }
        #endregion
    }
}
