/*
 * Loads, creates, saves and deletes A/R invoices held as a master row in ARInvoice with detail
 * rows in ARInvoiceDTL, and answers the lookups that invoice editing needs. Every write follows
 * the same order: checks and user confirmations run first, then a transaction is started from the
 * shared DBSetting, then script hooks run and GL, audit and tax postings are made on a copy of the
 * data, the adapters write the rows, the transaction commits, and finally the saved values are
 * merged back into the entity. Tax document numbers come from the TaxDocNo and TaxDocNoDtl pools.
 * Format and FormatValue pick the next free number in a pool, and SaveTaxDocumentNo marks numbers
 * as used, or voids and restores them, as invoices change or are cancelled. Read-only helpers
 * build SQL for invoice lists, payments, bad debt recoveries and debtor data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
	#region SqlARInvoiceDataAccess Data Access Class
	/// <summary>
	/// Data Access Class that handle A/R invoice saving and loading from database.
	/// </summary>
	internal class SqlARInvoiceDataAccess : ARInvoiceDataAccess {
		#region Private Constants ...
		/// <summary>
		/// Base connection setting given to the constructor. Each method either queries through it
		/// directly or starts a transaction from it. The entities and the "AfterSave" and
		/// "AfterDelete" event args receive this setting rather than the transaction.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
    /// <summary>
    /// Unfiltered SELECT of the whole master table. NewARInvoice reads only its schema. The save
    /// and delete paths hand it to SqlCommandBuilder, which derives the INSERT, UPDATE and DELETE
    /// statements from this select, so it has to keep returning the key columns.
    /// </summary>
    private const string SAVEARINVOICE_SQL = "SELECT * FROM ARInvoice";
		private const string SAVEARINVOICEDTL_SQL = "SELECT * FROM ARInvoiceDTL";
		private const string LOADARINVOICE_SQL = "SELECT * FROM ARInvoice WHERE DocKey=@DocKey";
		private const string LOADARINVOICEDTL_SQL = "SELECT * FROM ARInvoiceDTL WHERE DocKey=@DocKey";
		private const string DEBTORDATA_SQL = "SELECT CompanyName, Address1, Address2, Address3, Address4, CurrencyCode, DisplayTerm, SalesAgent FROM Debtor WHERE AccNo=@AccNo";
		/// <summary>
		/// Returns the GL accounts that no other account names as its ParentAccNo, that is the leaf
		/// accounts, whose SpecialAccType is null, empty or 'SFA', together with their currency
		/// codes.
		/// </summary>
		private const string GLMASTCURRENCY_SQL = "SELECT AccNo, CurrencyCode FROM GLMast WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND ((SpecialAccType IS NULL) OR (SpecialAccType IN ('', 'SFA')))";
		private const string DEBTORNAME_SQL = "SELECT CompanyName FROM Debtor WHERE AccNo=@AccNo";
		private const string DEBTORCURRENCYCODE_SQL = "SELECT CurrencyCode FROM Debtor WHERE AccNo=@AccNo";
		/// <summary>
		/// Each of the three knock-off queries joins a document table with its knock-off table on
		/// DocKey and keeps the rows whose KnockOffDocKey is the invoice. FillPaymentRecord copies
		/// the five selected columns by position, so their order must match the Payments table.
		/// </summary>
		private const string LOADARPAYMENT_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARPayment a,ARPaymentKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
		private const string LOADARCN_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARCN a,ARCNKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
		private const string LOADARAPCONTRA_SQL = "SELECT DocNo, Description, DocDate, Amount, a.DocKey FROM ARAPContra a,ARContraKnockOff b WHERE a.DocKey=b.DocKey AND b.KnockOffDocKey=@DocKey";
		/// <summary>
		/// The bad debt recovery queries also go through ARAPBadDebtRecovery to the journal entry
		/// it points at, and keep only entries with Cancelled = 'F'. The two extra columns come
		/// last, so FillBadDebtRecoveryRecord can copy them into output positions 6 and 7.
		/// </summary>
		private const string LOADARBADDEBTRECOVERYWITHARPAYMENT_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARPayment a,ARPaymentKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
		private const string LOADARBADDEBTRECOVERYWITHARCN_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARCN a,ARCNKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
		private const string LOADARBADDEBTRECOVERYWITHARCONTRA_SQL = "SELECT a.DocNo, a.Description, a.DocDate, b.Amount, a.DocKey, d.DocKey AS BadDebtRecoveryDocKey, d.DocNo AS BadDebtRecoveryDocNo FROM ARAPContra a,ARContraKnockOff b, ARAPBadDebtRecovery c, JE d WHERE a.DocKey=b.DocKey AND b.DocKey=c.PaymentDocKey AND b.KnockOffDocKey=c.DocKey AND c.JEDocKey=d.DocKey AND d.Cancelled = 'F' AND b.KnockOffDocKey=@DocKey";
		#endregion

		#region Load Method
		/// <summary>
		/// Create a SqlCommand that is ready to be used in data loading.
		/// </summary>
		/// <param name="dbSetting">DBSetting to use.</param>
		/// <param name="sql">The sql to execute.</param>
		/// <param name="docKey">DocKey of the A/R Invoice.</param>
		/// <returns>An initialized SqlCommand that is ready for data loading.</returns>
    private SqlCommand CreateCommand(DBSetting dbSetting, string sql, long docKey)
    {
      // The command comes from the DBSetting passed in, so when that setting is a transaction the
      // query runs inside it.
      SqlCommand command = dbSetting.CreateCommand(sql);
      command.Parameters.AddWithValue("@DocKey", docKey);
      return command;
    }
 		#endregion

    #region GetDocKey

    /// <summary>
    /// Get the A/R Invoice DocKey using DocNo.
    /// </summary>
    /// <param name="docNo">DocNo to find.</param>
    /// <returns>DocKey</returns>
    protected override long GetDocKey(string docNo)
    {
      // Maps a document number to its key. An unknown number yields 0, which GetARInvoice then
      // reports as record not found, unless a row really has DocKey 0.
      object docKeyObj = myDBSetting.ExecuteScalar("SELECT DocKey FROM ARInvoice WHERE DocNo=?", docNo);
      if (docKeyObj == null) return 0;

      return Convert.ToInt64(docKeyObj);
    }

    #endregion

    #region Construct Destruct Method
		/// <summary>
    /// Construct a SqlARInvoiceDataAccess with the specified DBSetting table.
		/// </summary>
    /// <param name="dbSetting">DBSetting to use.</param>
    public SqlARInvoiceDataAccess(DBSetting dbSetting)
    {
      // A null setting is refused here, so the other methods use myDBSetting without checking it.
      if (dbSetting == null)
        throw new ArgumentNullException("setting");

      myDBSetting = dbSetting;
    }
		#endregion

    #region NewARInvoice Method
		/// <summary>
    /// Create a new A/R invoice with a new record ready for editing.
		/// </summary>
		/// <returns>A new <see cref="ARInvoiceEntity"/> ready for editing.</returns>
    public override ARInvoiceEntity NewARInvoice()
    {
      // The transaction serves only to read the two table schemas. It is committed right after
      // FillSchema, and the finally block ends it on every path.
      DBSetting tempDBSetting = myDBSetting.StartTransaction();
			try {
				// Prepare an empty in-memory table.
        SqlCommand masterSchemaCommand = tempDBSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand detailSchemaCommand = tempDBSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlDataAdapter masterAdapter = new SqlDataAdapter(masterSchemaCommand);
				SqlDataAdapter detailAdapter = new SqlDataAdapter(detailSchemaCommand);
				DataSet ds = new DataSet(ARINVOICE_TABLE);
				// FillSchema with SchemaType.Source brings the column types and primary keys
				// without any rows. This gives the empty master and detail tables that the new
				// record is added to.
				masterAdapter.FillSchema(ds, SchemaType.Source, ARINVOICE_TABLE);
				detailAdapter.FillSchema(ds, SchemaType.Source, ARINVOICEDTL_TABLE);
        tempDBSetting.Commit();

        //Set default value for UDF
        UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
        udfUtil.SetDefaultValue(ARINVOICE_TABLE, ds.Tables[ARINVOICE_TABLE]);
        udfUtil.SetDefaultValue(ARINVOICEDTL_TABLE, ds.Tables[ARINVOICEDTL_TABLE]);

        AddNewRecord(ds, myDBSetting);

				ARInvoiceEntity entity = new ARInvoiceEntity(ds, myDBSetting);

				ARInvoiceEventArgs e = new ARInvoiceEventArgs(entity, myDBSetting);
        // The "OnNewDocument" script hook runs against the new entity before the entity is
        // returned.
        entity.ScriptObject.RunMethod("OnNewDocument", new Type[] {e.GetType()}, new object[] {e});

				return entity;
      }
      catch (SqlException ex) {
				// After the error handler, control falls through to the final return, so the
				// caller gets null if the handler returns instead of throwing.
				DataError.HandleSqlException(ex);
      }
      finally {
        tempDBSetting.EndTransaction();
      }
			return null;
		}
		#endregion

		#region GetARInvoice Method
		/// <summary>
		/// Load a existing <see cref="DataSet"/> according to specified DocKey.
		/// </summary>
		/// <param name="docKey">The DocKey of the A/R Invoice record to load.</param>
		/// <returns>A <see cref="DataSet"/> ready for editing.</returns>
    public override ARInvoiceEntity GetARInvoice(long docKey)
    {
			DBSetting tempDBSetting = myDBSetting.StartTransaction();
			try {
				SqlCommand masterCommand = CreateCommand(tempDBSetting, LOADARINVOICE_SQL, docKey);
				SqlCommand detailCommand = CreateCommand(tempDBSetting, LOADARINVOICEDTL_SQL, docKey);
				SqlDataAdapter masterAdapter = new SqlDataAdapter(masterCommand);
				SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCommand);
				// AddWithKey loads the primary keys along with the data. Merge in SaveARInvoice
				// matches rows by these keys when it folds the saved copy back into the entity.
				masterAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				detailAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				DataSet ds = new DataSet(ARINVOICE_TABLE);
				// Both tables are filled before the master count is checked. A key with no master
				// row, for example 0 from GetDocKey for an unknown DocNo, ends in
				// ARInvoiceRecordNotFoundException.
				int masterRecords = masterAdapter.Fill(ds, ARINVOICE_TABLE);
				detailAdapter.Fill(ds, ARINVOICEDTL_TABLE);

				if (masterRecords == 0) {
					throw new ARInvoiceRecordNotFoundException(Localizer.GetString(ARInvoiceString.ARIVRecordNotFound, docKey));
				}

				//Set default value for UDF, called after fetching UDF record from database
        UDF.UDFUtil udfUtil = new UDF.UDFUtil(tempDBSetting);
				udfUtil.SetDefaultValue(ARINVOICE_TABLE, ds.Tables[ARINVOICE_TABLE]);
				udfUtil.SetDefaultValue(ARINVOICEDTL_TABLE, ds.Tables[ARINVOICEDTL_TABLE]);

				tempDBSetting.Commit();
        // The entity receives myDBSetting rather than the transaction setting, because the
        // transaction ends in the finally block.
        return new ARInvoiceEntity(ds, myDBSetting);
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
      }
      finally {
        tempDBSetting.EndTransaction();
      }
			return null;
    }
		#endregion

		#region YearEndData Method
    /// <summary>
    /// Post the given outstanding invoice to the future period, usually used in year end process.
    /// </summary>
    /// <param name="aInvoice">The invoice to post.</param>
    /// <param name="endDate">Year end date.</param>
    internal override void YearEndPostOBTrans(ARInvoiceEntity aInvoice, DateTime endDate)
    {
      // Works on a copy, so whatever PostOBTrans does to the rows stays out of the entity's own
      // DataSet. Commit is reached only if PostOBTrans returns normally.
      using (DBSetting dbSetting = myDBSetting.StartTransaction())
      {
        DataSet copyOfNewDataSet = aInvoice.Data.Copy();
        PostOBTrans(copyOfNewDataSet, dbSetting, endDate);
        dbSetting.Commit();
      }
    }
		#endregion

    #region SaveARInvoice Method
    /// <summary>
		/// Save the specified A/R Invoice data to database.
		/// </summary>
		/// <param name="aInvoice">The <see cref="ARInvoiceEntity"/> object where A/R Invoice data reside.</param>
    /// <param name="userID">The user ID who do this saving.</param>
    public override void SaveARInvoice(ARInvoiceEntity aInvoice, string userID)
    {
			// All validation below runs before any transaction is opened: dates, debtor status,
			// currency rate and tax confirmation. A rejected invoice therefore writes nothing and
			// never disables the transaction counter.
			if (aInvoice == null) {
				throw new ArgumentNullException("aInvoice");
			}

      //Check Past Date Transaction.
      myFiscalYear.CheckTransactionDate(aInvoice.DocDate, ARINVOICE_TABLE, myDBSetting);
      // The tax base currency comes from the registry and falls back to the local currency when
      // unset. The tax date is checked against the fiscal year only when this code equals "MYR",
      // and that check passes false as the extra argument.
      string baseCcyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
      if (baseCcyCode.Length == 0)
        baseCcyCode = myGeneralSetting.LocalCurrencyCode;
      if (baseCcyCode == "MYR")
      {
        if (aInvoice.TaxDate.HasValue)
        {
          //Check Past Date Transaction For Tax Date 
          myFiscalYear.CheckTransactionDate((DateTime)aInvoice.TaxDate, ARINVOICE_TABLE, myDBSetting, false);
        }
      }
      
      // Rejects a debtor whose IsActive is "F". CheckInactiveAccNo queries the debtor only when
      // the row is new or its debtor code has changed.
      if (!CheckInactiveAccNo(aInvoice))
        throw new StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, aInvoice.DebtorCode));

      //Check the changed date before the save...
      if (aInvoice.ARInvoiceTable.Rows[0].RowState == DataRowState.Modified)
      {
        // For an edited invoice the original DocDate, and under "MYR" the original TaxDate, must
        // also pass CheckTransactionDate. Both the date the invoice had and the date it now gets
        // are therefore checked.
        myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aInvoice.ARInvoiceTable.Rows[0][DOCDATE_COL, DataRowVersion.Original]), ARINVOICE_TABLE, myDBSetting);
        if (baseCcyCode == "MYR" && aInvoice.ARInvoiceTable.Rows[0][TAXDATE_COL, DataRowVersion.Original] != System.DBNull.Value)
        {
          myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(aInvoice.ARInvoiceTable.Rows[0][TAXDATE_COL, DataRowVersion.Original]), ARINVOICE_TABLE, myDBSetting, false);
        }
      }
      CheckCurrencyRate(aInvoice, myDBSetting);

			// Tax transactions are computed from the entity's data and audited. If the audit lists
			// any rows, the user is asked through DoConfirmChangeTaxTransFormEvent, and a refusal
			// ends the save with AbortException before anything is written.
			TaxTrans taxCol = GetTaxTrans(aInvoice.Data, myDBSetting);
			Tax.TaxTransAudit taxAudit = taxCol.GetTaxTransAudit();
			DataTable taxTransAuditDtlTable = taxAudit.TaxTransAuditDtlTable;
			Tax.TaxTransSeverity severity = taxAudit.TaxTransSeverity;

			if(taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
				bool confirmToSave = DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity);
				if(!confirmToSave) {
					throw new AbortException();
				}
			}

      // The transaction count is checked before the counter is disabled. The finally block
      // re-enables the counter whether or not the save succeeds.
      TransactionControl.CheckTransactionCount(myDBSetting);

      TransactionControl.DisableTransactionCounter();

      DBSetting tempDBSetting = myDBSetting.StartTransaction();
			try {
        // The "BeforeSave" hook runs inside the transaction. A non-empty ErrorMessage becomes the
        // exception text, while myAbort on its own aborts with an empty message.
        ARInvoiceBeforeSaveEventArgs e = new ARInvoiceBeforeSaveEventArgs(aInvoice, tempDBSetting);
        aInvoice.ScriptObject.RunMethod("BeforeSave", new Type[] {e.GetType()}, new object[] {e});
        if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
          throw new StandardApplicationException(e.ErrorMessage);
        }
        else if (e.myAbort) {
          throw new StandardApplicationException("");
        }

        // All posting and the adapter updates work on this copy. If any step throws before the
        // commit, aInvoice.Data keeps its unsaved state unchanged.
        DataSet newDS = aInvoice.Data.Copy(); //Take a copy for safety reasons.

        //Check to account's rate is not zero.
        CheckToAccountRate(tempDBSetting, newDS);

        // EndUpdate runs before CheckIntegrity and the postings, so those steps see the copy as
        // EndUpdate leaves it.
        EndUpdate(newDS, userID, aInvoice.DocNoFormat, tempDBSetting);

        CheckIntegrity(newDS, tempDBSetting);

        // Tax document numbers are handled only when the registry option is on and the master
        // row's SourceType is empty.
        if (DBRegistry.Create(tempDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement()) && newDS.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0)
        {
          SaveTaxDocumentNo(newDS, tempDBSetting);
        }

        // The GL, audit log and tax postings run in the same transaction as the row updates. None
        // of them is committed unless every step up to the commit succeeds.
        PostGL(newDS, userID, tempDBSetting, true);
        PostAuditLog(newDS, tempDBSetting);

        PostTaxTrans(newDS, tempDBSetting);

        // Save
        SqlCommand masterCommand = tempDBSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand detailCommand = tempDBSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlDataAdapter masterAdapter = new SqlDataAdapter(masterCommand);
				SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCommand);
				// Each SqlCommandBuilder attaches itself to its adapter and supplies the INSERT,
				// UPDATE and DELETE commands that Update needs, so the objects need no variable.
				new SqlCommandBuilder(masterAdapter);
				new SqlCommandBuilder(detailAdapter);

				// Master rows are written before detail rows.
				masterAdapter.Update(newDS, ARINVOICE_TABLE);
				detailAdapter.Update(newDS, ARINVOICEDTL_TABLE);

        // Remove temporark document, if any
        TempDocument tempDoc = TempDocument.Create(tempDBSetting);
        // Any temporary document stored under this DocKey is removed inside the same transaction.
        tempDoc.Delete(aInvoice.DocKey);

        ARInvoiceEventArgs e2 = new ARInvoiceEventArgs(aInvoice, tempDBSetting);
        // "OnSave" runs before the commit and receives the transaction setting, so its database
        // work commits or fails together with the invoice.
        aInvoice.ScriptObject.RunMethod("OnSave", new Type[] {e2.GetType()}, new object[] {e2});

        // The commit comes before the merge. The entity is updated from the copy only once the
        // rows are in the database.
        tempDBSetting.Commit();

        // Merge back the autonumber field.
        aInvoice.Data.Merge(newDS);
        // AcceptChanges clears the row states, so the entity reads as unchanged and its Original
        // version matches what was just saved.
        aInvoice.Data.AcceptChanges();

				ARInvoiceEventArgs e1 = new ARInvoiceEventArgs(aInvoice, myDBSetting);
        // "AfterSave" runs after the commit with myDBSetting, outside the transaction.
        aInvoice.ScriptObject.RunMethod("AfterSave", new Type[] {e1.GetType()}, new object[] {e1});
      }
      catch (SqlException sqlEx) {
        DataError.HandleSqlException(sqlEx);
      }
      finally {
        tempDBSetting.EndTransaction();

        TransactionControl.EnableTransactionCounter();
      }

      // Only count non-past invoice entry
      if (!aInvoice.IsPastInvoice && !aInvoice.IsYTDInvoice)
        TransactionControl.IncTransactionCount(myDBSetting);
		}

    #region GenerateDefaultTaxDocNo
    /// <summary>
    /// Uses the pool marked IsDefault = 'T'. It throws when there is no such pool, or when the pool
    /// is exhausted, meaning UseCount plus VoidCount equals Count or NextNumber is already past
    /// ToNumber. Format writes the chosen number into the master row and advances NextNumber on
    /// drTaxDocNo. The value returned is therefore the number after the one used: with 14 picked,
    /// it returns 15, which SaveTaxDocumentNo stores.
    /// </summary>
    protected int GenerateDefaultTaxDocNo(DBSetting newDBSetting, DataRow masterRow)
    {
      DataRow drTaxDocNo = newDBSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
      if (drTaxDocNo == null)
      {
        throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_NoDefaultTaxDocumentNoFound));
      }

      if (((Convert.ToInt32(drTaxDocNo["UseCount"]) + Convert.ToInt32(drTaxDocNo["VoidCount"])) == Convert.ToInt32(drTaxDocNo["Count"]))
        || (Convert.ToInt32(drTaxDocNo["NextNumber"]) > Convert.ToInt32(drTaxDocNo["ToNumber"])))
      {
        throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
      }
      
      masterRow[TAXDOCNO_COL] = this.Format(drTaxDocNo, newDBSetting);     

      return Convert.ToInt32(drTaxDocNo["NextNumber"]);
    }

    /// <summary>
    /// Previews the number the default pool would give. Format's change to NextNumber stays in this
    /// in-memory row. An empty string means there is no default pool, and any failure becomes the
    /// localized message asking for new numbers to be generated.
    /// </summary>
    public override string GetDefaultTaxDocNo(DBSetting dbSetting)
    {
      DataRow drTaxDocNo = dbSetting.GetFirstDataRow("SELECT * FROM TaxDocNo WHERE IsDefault = 'T'");
      string result = "";
      if (drTaxDocNo != null)
      {
        try
        {
          result = this.Format(drTaxDocNo, dbSetting);
        }
        catch
        {
          result = Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo);
        }
      }

      return result;
    }

    /// <summary>
    /// Splits the pool's Format string around its braces: text before '{' is the prefix, text
    /// inside is a numeric format, and text after '}' is the suffix. The loop keeps the last '{'
    /// and the last '}' it meets. Example: "INV{00000}A" gives startValue2 3 and endValue2 9, so
    /// the prefix is "INV", the format "00000" and the suffix "A".
    /// </summary>
    private string Format(DataRow row, DBSetting newDBSetting)
    {
      string value1 = "";
      string value2 = "";
      string value3 = "";
      string format = row["Format"].ToString();
      int startValue2 = 0;
      int endValue2 = 0;

      for (int i = 0; i < format.Length; i++)
      {
        if (format[i] == '{')
        {
          startValue2 = i;
        }
        else if (format[i] == '}')
        {
          endValue2 = i;
        }
      }

      // A '{' at position 0 leaves the prefix empty, since no text comes before it.
      if (startValue2 > 0)
      {
        value1 = format.Substring(0, startValue2);
      }

      if (endValue2 > startValue2)
      {
        value2 = format.Substring(startValue2 + 1, endValue2 - startValue2 - 1);
      }

      // The suffix is taken only when '}' is not the last character.
      if ((endValue2 + 1) != format.Length)
      {
        value3 = format.Substring(endValue2 + 1, format.Length - endValue2 - 1);
      }

      return FormatValue(value1, value2, value3, row, newDBSetting);
    }

    /// <summary>
    /// Walks candidate numbers upward from NextNumber, formats each one, and looks it up among the
    /// pool's numbers that are not void and not used by any document. The first match wins.
    /// Example: with NextNumber 12 and both 12 and 13 taken, i reaches 2, "INV00014A" is found, and
    /// NextNumber becomes 15 in the passed row. Going past ToNumber without a match throws.
    /// </summary>
    private string FormatValue(string value1, string value2, string value3, DataRow row, DBSetting newDBSetting)
    {
      DataTable dtTaxDocNoDtl = newDBSetting.GetDataTable("SELECT * FROM TaxDocNoDtl Where TaxDocNoKey = ? AND Void = 'F' AND UseInDocKey is NULL", false, row["TaxDocNoKey"].ToString());
      int toNumber = Convert.ToInt32(row["ToNumber"]);
      int startNumber = Convert.ToInt32(row["NextNumber"]);
      int indexCounter = 0;
      string result = "";

      // Keying the table on Number lets Rows.Find look each formatted candidate up directly, so
      // the formatted text must match the stored Number exactly.
      dtTaxDocNoDtl.PrimaryKey = new DataColumn[]{dtTaxDocNoDtl.Columns["Number"]};
      // The condition i >= 0 never ends the loop by itself. The loop stops either at the break on
      // a match or at the throw past ToNumber.
      for (int i = 0; i >= 0; i++)
      {
        indexCounter = i;
        if ((startNumber + i) <= toNumber)
        {
          // value2 becomes the numeric format of the number. For example, "{0}{1:00000}{2}" with
          // 14 yields the prefix, then "00014", then the suffix.
          string fmtTaxDocNo = string.Format("{0}{1:" + value2 + "}{2}", value1, startNumber + i, value3);
          DataRow drTaxDocDtl = dtTaxDocNoDtl.Rows.Find(fmtTaxDocNo);
          if (drTaxDocDtl != null)
          {
            result = fmtTaxDocNo;
            break;
          }
          else
          {
            continue;
          }
        }
        else
        {
          throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_RequiredGenerateNewTaxDocumentNo));
        }
      }

      // Only the in-memory row changes here. Persisting NextNumber is left to the caller, as
      // SaveTaxDocumentNo does with the returned value.
      row.BeginEdit();
      row["NextNumber"] = startNumber + indexCounter + 1;
      row.EndEdit();

      return result;
    }

    /// <summary>
    /// Returns true when the master row carries a real tax number that is new to it: any number on
    /// an added row, or on a modified row only a number that differs from the original. Empty and
    /// "&lt;&lt;New&gt;&gt;" return false. Such a number must exist in the pool details, be unused
    /// and not void, and, when the pool has both dates set, the invoice's DocDate must fall between
    /// FromDate and ToDate; otherwise the method throws.
    /// </summary>
    private bool CheckValidTaxDocNo(DataRow masterRow)
    {
      string taxDocNo = "";
      DateTime taxDate = DateTime.MinValue;

      if (masterRow.RowState == DataRowState.Added)
      {
        taxDocNo = masterRow[TAXDOCNO_COL].ToString();
        taxDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
      }
      else if (masterRow.RowState == DataRowState.Modified )
      {
        if (masterRow[TAXDOCNO_COL,DataRowVersion.Original].ToString() != masterRow[TAXDOCNO_COL].ToString())
        {
          taxDocNo = masterRow[TAXDOCNO_COL].ToString();
          taxDate = Convert.ToDateTime(masterRow[DOCDATE_COL]);
        }
      }

      if ((taxDocNo.Length > 0) && (taxDocNo != "<<New>>"))
      {
        // Because the WHERE clause tests B.Number, the outer join returns a row only when the
        // number exists in TaxDocNoDtl.
        string strCheckSQL = "SELECT A.FromDate, A.ToDate, B.Number, UseInDocKey, Void FROM TaxDocNo A LEFT OUTER JOIN TaxDocNoDtl B ON A.TaxDocNoKey = B.TaxDocNoKey WHERE B.Number=?";
        DataRow dr = myDBSetting.GetFirstDataRow(strCheckSQL, taxDocNo);
        if (dr != null)
        {
          if ((dr["UseInDocKey"] != DBNull.Value) || (dr["Void"].ToString() == "T"))
          {
            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentCantUse));
          }
          else if ((Convert.ToDateTime(dr["FromDate"]) != DateTime.MinValue) && (Convert.ToDateTime(dr["ToDate"]) != DateTime.MinValue) && ((Convert.ToDateTime(dr["FromDate"]) > taxDate) || (Convert.ToDateTime(dr["ToDate"]) < taxDate)))
          {
            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_InvalidTaxDocumentNo, 
              string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(dr["FromDate"])),
              string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(dr["ToDate"]))));
          }
        }
        else
        {
          throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_TaxDocumentNoExist, taxDocNo));
        }

        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Keeps the tax number tables in step with the invoice being saved, inside the caller's
    /// transaction. The marker "&lt;&lt;New&gt;&gt;" means no number has been assigned yet.
    /// </summary>
    protected void SaveTaxDocumentNo(DataSet newDS, DBSetting newDBSetting)
    {
      bool hasTax = false;
      int newNumber = 0;      // Remember the new number to update in Save Sections.

      // 1. If no Tax at all -> Blank the Tax Doc No
      DataRow masterRow = newDS.Tables[ARINVOICE_TABLE].Rows[0];
      // A tax number is needed only when at least one non-deleted detail line has a TaxType.
      // Deleted rows are skipped because their current values cannot be read.
      foreach (DataRow detailRow in newDS.Tables[ARINVOICEDTL_TABLE].Rows)
      {
        if (detailRow.RowState != DataRowState.Deleted && detailRow[TAXTYPE_COL] != DBNull.Value)
        {
          hasTax = true;
          break;
        }
      }

      // 2. Check if got any Tax
      //    - If got Tax generate if need to, or the UI could force the user regenerate another Doc No again. (Or the first time get the default.)
      // 3. Check valid
      // 4. Save to the selected
      if (hasTax == true)
      {
        // With tax, a "<<New>>" marker is replaced from the default pool and newNumber holds the
        // pool's next number, while a number already set is kept. Without tax, the number is reset
        // to "<<New>>", which makes CheckValidTaxDocNo return false, so nothing is reserved.
        if (masterRow[TAXDOCNO_COL].ToString() == "<<New>>")
        {
          newNumber = this.GenerateDefaultTaxDocNo(newDBSetting, masterRow);
        }
      }
      else
      {
        masterRow.BeginEdit();
        masterRow[TAXDOCNO_COL] = "<<New>>";
        masterRow.EndEdit();
      }
      // For a new or changed number, the detail row is read WITH (UPDLOCK, ROWLOCK), so no other
      // transaction can take an update lock on it until this one ends. The row is then marked as
      // used by this invoice, with document type "RI".
      if (this.CheckValidTaxDocNo(masterRow) == true)
      {
        // Update the current selected.
        SqlDataAdapter updateARInvoiceTaxDocNoDtlAdapter = new SqlDataAdapter(
          newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", 
          masterRow[TAXDOCNO_COL].ToString()));
				DataTable updateARInvoiceTaxDocNoDtlTable = new DataTable();
        updateARInvoiceTaxDocNoDtlAdapter.Fill(updateARInvoiceTaxDocNoDtlTable);

        // Rows[0] relies on the number existing, which CheckValidTaxDocNo has just confirmed or
        // else thrown.
        DataRow updateARInvoiceTaxDocNoDtlRow = updateARInvoiceTaxDocNoDtlTable.Rows[0];
        updateARInvoiceTaxDocNoDtlRow.BeginEdit();
        updateARInvoiceTaxDocNoDtlRow["UseInDocType"] = "RI";
        // DocKey and DocNo are read from the copy after EndUpdate, so they are the values the
        // invoice is saved with.
        updateARInvoiceTaxDocNoDtlRow["UseInDocKey"] = masterRow["DocKey"];
        updateARInvoiceTaxDocNoDtlRow["UseInDocNo"] = masterRow[DOCNO_COL];
        updateARInvoiceTaxDocNoDtlRow.EndEdit();
        new SqlCommandBuilder(updateARInvoiceTaxDocNoDtlAdapter);
        updateARInvoiceTaxDocNoDtlAdapter.Update(updateARInvoiceTaxDocNoDtlTable);

        // Update the NextNumber to next number because of GenerateNextNumber.
        SqlDataAdapter updateARInvoiceTaxDocNoAdapter = new SqlDataAdapter(
          newDBSetting.CreateCommand("SELECT * FROM TaxDocNo WITH (UPDLOCK, ROWLOCK) WHERE TaxDocNoKey=?", updateARInvoiceTaxDocNoDtlRow["TaxDocNoKey"]));
				DataTable updateARInvoiceTaxDocNoTable = new DataTable();
        updateARInvoiceTaxDocNoAdapter.Fill(updateARInvoiceTaxDocNoTable);
        // The pool row is locked and read the same way. NextNumber is written only when a number
        // was generated during this save, so a number that was already set leaves the pool's
        // counter alone.
        if (newNumber != 0)
        {
          DataRow updateARInvoiceTaxDocNoRow = updateARInvoiceTaxDocNoTable.Rows[0];
          updateARInvoiceTaxDocNoRow.BeginEdit();
          updateARInvoiceTaxDocNoRow["NextNumber"] = newNumber;
          updateARInvoiceTaxDocNoRow.EndEdit();
        }
        // When the pool row was not changed, Update has nothing to send.
        SqlCommandBuilder cmb = new SqlCommandBuilder(updateARInvoiceTaxDocNoAdapter);
        updateARInvoiceTaxDocNoAdapter.Update(updateARInvoiceTaxDocNoTable);
      }

      // 5. If Update: Store back the OLD if CANCELLED 'F' -> 'F', in CANCELLED 'F' -> 'T', or also the NEW. (DON'T TOUCH with others, since the Audit need OLD).
      //    Legends: Original - The Value Present in the DB. Archieved, don't edit.
      if (masterRow.RowState == DataRowState.Modified) 
      {
        // For an edited invoice, three cases void or restore a number. If the invoice stays
        // uncancelled and its number changed, the old number is voided. If it is uncancelled after
        // being cancelled, its number is restored to not void. If it is newly cancelled, its
        // number is voided. Cases two and three first check that the detail row belongs to this
        // DocKey and has the expected Void flag, and throw otherwise.
        object oldTaxDocNoUse = null;
        object oldTaxDocNoVoid = null;
        // Example: an uncancelled invoice changed from number 14 to 20 voids 14 here, while 20 was
        // marked used above. A change from 14 to "<<New>>", as when every tax line is removed,
        // also voids 14.
        if (masterRow[CANCELLED_COL].ToString() == "F" && masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F")
        {
          // Update Case 1: Changed document number on edit record but no void.
          if ((masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString().Length > 0) && (masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != "<<New>>") &&
            (masterRow[TAXDOCNO_COL, DataRowVersion.Original].ToString() != masterRow[TAXDOCNO_COL].ToString()))
          {
            oldTaxDocNoUse = masterRow[TAXDOCNO_COL, DataRowVersion.Original];
            oldTaxDocNoVoid = "T";
          }
        }
        else if (masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "T" && masterRow[CANCELLED_COL].ToString() == "F")
        {
          // Update Case 2: Uncancel the document number from void to not void.
          if ((masterRow[TAXDOCNO_COL].ToString().Length > 0) && (masterRow[TAXDOCNO_COL].ToString() != "<<New>>"))
          {
            DataRow drCheckVoid = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", masterRow[TAXDOCNO_COL]);
            if (drCheckVoid != null)
            {
              if ((drCheckVoid["UseInDocKey"].ToString() == masterRow["DocKey"].ToString()) && (drCheckVoid["Void"].ToString() == "T"))
              {
                oldTaxDocNoUse = masterRow[TAXDOCNO_COL];
                oldTaxDocNoVoid = "F";
              }
              else
              {
                throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel)); 
              }
            }
            else
            {
              throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableUncancel));
            }
          }
        }
        else if (masterRow[CANCELLED_COL, DataRowVersion.Original].ToString() == "F" && masterRow[CANCELLED_COL].ToString() == "T" &&
          (masterRow[TAXDOCNO_COL].ToString().Length > 0) && (masterRow[TAXDOCNO_COL].ToString() != "<<New>>"))
        {
          DataRow drCheckVoid = newDBSetting.GetFirstDataRow("SELECT UseInDocKey, Void FROM TaxDocNoDtl WHERE Number=?", masterRow[TAXDOCNO_COL]);
          if (drCheckVoid != null)
          {
            if ((drCheckVoid["UseInDocKey"].ToString() == masterRow["DocKey"].ToString()) && (drCheckVoid["Void"].ToString() == "F"))
            {
              oldTaxDocNoUse = masterRow[TAXDOCNO_COL];
              oldTaxDocNoVoid = "T";
            }
            else
            {
              throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel)); 
            }
          }
          else
          {
            throw new AppException(Localizer.GetString(ARAPStringId.ErrorMessage_UnableCancel));
          }
        }
        // oldTaxDocNoUse stays null when none of the cases applied, so no detail row is touched.
        if (oldTaxDocNoUse != null)
        {
          SqlDataAdapter updateOtherTaxDocNoDtlAdapter = new SqlDataAdapter(
            newDBSetting.CreateCommand("SELECT * FROM TaxDocNoDtl WITH (UPDLOCK, ROWLOCK) WHERE Number=?", oldTaxDocNoUse.ToString()));
          // The detail row is locked and read, and its Void flag is set to the value chosen above.
          DataTable updateOtherTaxDocNoDtlTable = new DataTable();
          updateOtherTaxDocNoDtlAdapter.Fill(updateOtherTaxDocNoDtlTable);

          DataRow updateOtherTaxDocNoDtlRow = updateOtherTaxDocNoDtlTable.Rows[0];
          updateOtherTaxDocNoDtlRow.BeginEdit();
          updateOtherTaxDocNoDtlRow["Void"] = oldTaxDocNoVoid;
          updateOtherTaxDocNoDtlRow.EndEdit();
          new SqlCommandBuilder(updateOtherTaxDocNoDtlAdapter);
          updateOtherTaxDocNoDtlAdapter.Update(updateOtherTaxDocNoDtlTable);
        }
      }
    }

    /// <summary>
    /// Voids the number an invoice held, called by the delete path. Empty and "&lt;&lt;New&gt;&gt;"
    /// mean there is nothing to void.
    /// </summary>
    protected void RemoveTaxDocumentNo(string taxDocNo, DBSetting newDBSetting)
    {
      if ((taxDocNo.Length > 0) && (taxDocNo != "<<New>>"))
      {
        // Void the number that is used by this document.
        newDBSetting.ExecuteNonQuery("UPDATE TaxDocNoDtl SET Void = 'T' WHERE Number=?", taxDocNo);
      }
    }

    #endregion
    #endregion

		#region DeleteARInvoice Method
		/// <summary>
    /// Delete the A/R Invoice record indicated by given DocKey.
		/// </summary>
    /// <param name="docKey">The DocKey of the A/R Invoice record to delete.</param>
    public override void DeleteARInvoice(long docKey)
    {
      //Check Past Date Transaction.
      ARInvoiceEntity newDS = GetARInvoice(docKey);
      // The checks use the stored invoice that GetARInvoice has just loaded, not any unsaved
      // edits. DocDate is checked, and TaxDate too when the tax base currency is "MYR".
      myFiscalYear.CheckTransactionDate(newDS.DocDate, ARINVOICE_TABLE, myDBSetting);

      string baseCcyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
      if (baseCcyCode.Length == 0)
        baseCcyCode = myGeneralSetting.LocalCurrencyCode;
      if (baseCcyCode == "MYR")
      {
        if (newDS.TaxDate.HasValue)
        {
          //Check Past Date Transaction For Tax Date 
          myFiscalYear.CheckTransactionDate((DateTime)newDS.TaxDate, ARINVOICE_TABLE, myDBSetting, false);
        }
      }
      DataSet dsToUse = newDS.Data;

      // Deletion is refused for an invoice with a RevalueRate, with a PaymentAmt above zero, or,
      // outside year end closing, with a bad debt record of type BDR. All three checks run before
      // any transaction starts.
      if (newDS.ARInvoiceTable.Rows[0]["RevalueRate"] != DBNull.Value)
      {
        throw new AppException("Can't delete A/R invoice that is revalued.");
      }

      if (newDS.PaymentAmt > 0) {
        throw new AppException("Can't delete A/R invoice that has payment.");
      }

		if (!YearEndClosing && ARBadDebtCommand.Create(myDBSetting).LoadARBadDebt(newDS.DocKey, "RI").BadDebtType == ARBadDebtType.BDR) {
			throw new AppException("Can't delete A/R invoice that has bad debt relief.");
      }

      #region Process Tax ...
      // The tax lines that the removal would drop are audited and confirmed in the same way as in
      // SaveARInvoice.
      TaxTrans taxCol = GetRemovedTaxTrans(docKey, myDBSetting);
			Tax.TaxTransAudit taxAudit = taxCol.GetTaxTransAudit();
			DataTable taxTransAuditDtlTable = taxAudit.TaxTransAuditDtlTable;
			Tax.TaxTransSeverity severity = taxAudit.TaxTransSeverity;

			if(taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0) {
				bool confirmToDelete = DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity);
				if(!confirmToDelete) {
					throw new AbortException();
				}
			}
			#endregion

      DBSetting tempDBSetting = myDBSetting.StartTransaction();
      try {
        ARInvoiceBeforeDeleteEventArgs e = new ARInvoiceBeforeDeleteEventArgs(newDS, tempDBSetting);
        newDS.ScriptObject.RunMethod("BeforeDelete", new Type[] {e.GetType()}, new object[] {e});
        if (e.ErrorMessage != null && e.ErrorMessage.Length > 0) {
          throw new StandardApplicationException(e.ErrorMessage);
        }
        else if (e.myAbort) {
          throw new AppException();
        }
        // PostGLTrxIDTrash runs while the rows are still intact; once Delete is called, their
        // current values can no longer be read.
        PostGLTrxIDTrash(dsToUse, tempDBSetting);

        if (DBRegistry.Create(tempDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement()) && dsToUse.Tables[0].Rows[0][SOURCETYPE_COL].ToString().Length == 0)
        {
          // The tax number is voided under the same registry option and empty-SourceType rule that
          // SaveARInvoice uses.
          RemoveTaxDocumentNo(newDS.ARInvoiceTable.Rows[0][TAXDOCNO_COL].ToString(), tempDBSetting);
        }

				// Delete
				newDS.ARInvoiceTable.Rows[0].Delete();

				// Remove child rows
				foreach(DataRow driRow in newDS.ARInvoiceDTLTable.Rows) {
					// Marking the master and detail rows Deleted, rather than removing them, keeps
					// them in the DataSet, so the postings and the adapters' DELETE commands still
					// find them.
					driRow.Delete();
				}

        // The audit, GL and tax postings receive the DataSet with its rows in Deleted state, and
        // the user ID passed to PostGL is null.
        PostAuditLog(dsToUse, tempDBSetting);

        PostGL(dsToUse, null, tempDBSetting, true);

        PostTaxTrans(dsToUse, tempDBSetting);

        SqlCommand detailCommand = tempDBSetting.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand masterCommand = tempDBSetting.CreateCommand(SAVEARINVOICE_SQL);
				SqlDataAdapter detailAdapter = new SqlDataAdapter(detailCommand);
				SqlDataAdapter masterAdapter = new SqlDataAdapter(masterCommand);
				new SqlCommandBuilder(detailAdapter);
				new SqlCommandBuilder(masterAdapter);

				// Detail rows go to the database before the master row, the reverse of the save
				// order.
				detailAdapter.Update(dsToUse, ARINVOICEDTL_TABLE);
				masterAdapter.Update(dsToUse, ARINVOICE_TABLE);

        // Remove temporark document, if any
        TempDocument tempDoc = TempDocument.Create(tempDBSetting);
        tempDoc.Delete(docKey);

        tempDBSetting.Commit();

        ARInvoiceEventArgs e1 = new ARInvoiceEventArgs(newDS, myDBSetting);
        // "AfterDelete" runs after the commit with myDBSetting.
        newDS.ScriptObject.RunMethod("AfterDelete", new Type[] {e1.GetType()}, new object[] {e1});
      }
      catch (SqlException sqlEx) {
        DataError.HandleSqlException(sqlEx);
      }
      finally {
        tempDBSetting.EndTransaction();
      }
		}
		#endregion

    #region LoadARInvoices Methods
    /// <summary>
    /// Load A/R invoices and put them in a DataTable. If either any argument is not specified, it'll load everything.
    /// </summary>
    /// <param name="columns">An array of string containing column names to load.</param>
    /// <param name="criteria"><see cref="SearchCriteria"/> to use. Specify null to not specify any criteria.</param>
    /// <returns><see cref="DataTable"/> containing the invoice details.</returns>
    public override DataTable LoadARInvoiceData(string[] columns, SearchFilter.SearchCriteria criteria)
    {
      // An empty column list returns null without running a query.
      if (columns.Length == 0) return null;

      // Example: the columns {"DocNo", "CompanyName"} give "SELECT DocNo, CompanyName FROM (...)
      // AS ARInvoice". The derived table joins Debtor, so CompanyName can be selected and filtered
      // like an invoice column.
      StringBuilder loadColumns = new StringBuilder();
      for (int i = 0; i < columns.Length; i++) {
        loadColumns.Append(columns[i]);
        if (i != columns.Length - 1)
          loadColumns.Append(", ");
      }

      string query = "SELECT " + loadColumns.ToString() + " FROM (SELECT A.*,B.CompanyName FROM ARInvoice A,Debtor B WHERE A.DebtorCode=B.AccNo) AS ARInvoice";

      SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
      try {
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        string searchSQL = "";
        // Up to three filter parts are appended: the criteria, the sales agent filter and the
        // per-user filter, each built with the same command. WHERE or AND is chosen by whether an
        // earlier part was added. For example, criteria plus a user filter give "WHERE (criteria)
        // AND userfilter".
        if (criteria != null) {
          searchSQL = criteria.BuildSQL(command);
          if (searchSQL.Length > 0)
            query += " WHERE (" + searchSQL + ")";
        }

        string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(command);
        if (salesAgentSQL.Length > 0) {
          if (searchSQL.Length == 0) 
              query += " WHERE " + salesAgentSQL;
          else
            query += " AND " + salesAgentSQL;
        }

        string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, ARINVOICE_TABLE);
        if ((searchSQL.Length == 0) && (salesAgentSQL.Length == 0) && (filterByUser.Length > 0))
          query += " WHERE " + filterByUser;
        else if ((searchSQL.Length > 0 || salesAgentSQL.Length > 0) && filterByUser.Length > 0)
          query += " AND " + filterByUser;

        command.CommandText = query;

        SqlDataAdapter adapter = new SqlDataAdapter(command);
				adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
        DataTable ret = new DataTable(ARINVOICE_TABLE);
        // The connection is opened only for the fill and closed right after. The finally block
        // closes it again only if it is still open, as after a failed Fill.
        connection.Open();
        adapter.Fill(ret);
        connection.Close();
        // The key is set on DocKey, so DocKey is expected among the requested columns.
        ret.PrimaryKey = new DataColumn[] {ret.Columns["DocKey"]};
        return ret;
      }
      catch (SqlException sqlEx) {
        DataError.HandleSqlException(sqlEx);
      }
      finally {
        if (connection.State == ConnectionState.Open) {
          try { connection.Close(); }
          catch (Exception) {} //Ignore
        }
      }
      return null;
    }

    /// <summary>
    /// Load A/R invoices and put them in a DataTable. If either any argument is not specified, it'll load everything.
    /// </summary>
    /// <param name="columns">An array of string containing column names to load.</param>
    /// <param name="masterPrefix">The prefix of the master table.</param>
    /// <param name="detailPrefix">The prefix of the detail table.</param>
    /// <param name="criteria"><see cref="SearchCriteria"/> to use. Specify null to not specify any criteria.</param>
    /// <returns><see cref="DataTable"/> containing the invoice details.</returns>
    public override DataTable LoadARInvoiceMasterDetailData(string[] columns, string masterPrefix, string detailPrefix, SearchFilter.SearchCriteria criteria)
    {
      if (columns.Length == 0) return null;

      StringBuilder loadColumns = new StringBuilder();
      bool hasDtlKeyColumn = false;
      bool hasMstDocKeyColumn = false;
      string docKeyColumnName = masterPrefix + ".DocKey";
      for (int i = 0; i < columns.Length; i++) {
        // UDF_ columns are qualified with the master alias; other names are used as given.
        if (columns[i].StartsWith("UDF_")) {
          // UDF columns are taken from the master table.
          loadColumns.Append(string.Format("{0}.{1}", masterPrefix, columns[i]));
        }
        else {
          loadColumns.Append(columns[i]);
        }
        if (i != columns.Length - 1)
          loadColumns.Append(", ");
        // DTLKEY_COL is matched by its plain name, and the master key by masterPrefix + ".DocKey",
        // for example "A.DocKey" when masterPrefix is "A".
        if (columns[i] == DTLKEY_COL)
          hasDtlKeyColumn = true;
        else if (columns[i] == docKeyColumnName)
          hasMstDocKeyColumn = true;
      }

      // DISTINCT collapses repeated rows. The LEFT OUTER JOIN keeps invoices with no detail lines,
      // and their detail columns come back null.
      string query = "SELECT DISTINCT " + loadColumns.ToString() + " FROM (SELECT A.*,B.CompanyName FROM ARInvoice A,Debtor B WHERE A.DebtorCode=B.AccNo) AS " + masterPrefix + " LEFT OUTER JOIN ARInvoiceDTL " + detailPrefix + " ON " + masterPrefix + ".DocKey = " + detailPrefix + ".DocKey";

      SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
      try {
        SqlCommand command = new SqlCommand();
        command.Connection = connection;
        string searchSQL = "";
        if (criteria != null) {
          searchSQL = criteria.BuildSQL(command);
          if (searchSQL.Length > 0)
            query += " WHERE (" + searchSQL + ")";
        }

        string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(command);
        if (salesAgentSQL.Length > 0) {
          if (searchSQL.Length == 0)
            query += " WHERE " + salesAgentSQL;
          else
            query += " AND " + salesAgentSQL;
        }

        string filterByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
        if ((searchSQL.Length == 0) && (salesAgentSQL.Length == 0) && (filterByUser.Length > 0))
          query += " WHERE " + filterByUser;
        else if ((searchSQL.Length > 0 || salesAgentSQL.Length > 0) && filterByUser.Length > 0)
          query += " AND " + filterByUser;

        command.CommandText = query;

        SqlDataAdapter adapter = new SqlDataAdapter(command);
        DataTable ret = new DataTable(ARINVOICE_TABLE);
        connection.Open();
        adapter.Fill(ret);
        connection.Close();
        // When both keys were loaded, each row without a detail gets a DtlKey equal to minus its
        // DocKey, for example -105 for DocKey 105, so DtlKey can serve as the primary key.
        // AcceptChanges makes these values look loaded rather than edited. With only the master
        // key, DocKey becomes the key; with neither, no key is set.
        if (hasDtlKeyColumn && hasMstDocKeyColumn) {
          // Artificially generate DtlKeys for all rows that have no detail.
          foreach (DataRow row in ret.Rows) {
            if (row[DTLKEY_COL] == DBNull.Value)
              row[DTLKEY_COL] = -Convert.ToInt64(row["DocKey"]);
          }
          ret.AcceptChanges();
          ret.PrimaryKey = new DataColumn[] {ret.Columns[DTLKEY_COL]};
        }
        else if (hasMstDocKeyColumn) {
          ret.PrimaryKey = new DataColumn[] {ret.Columns["DocKey"]};
        }
        return ret;
      }
      catch (SqlException sqlEx) {
        DataError.HandleSqlException(sqlEx);
      }
      finally {
        if (connection.State == ConnectionState.Open) {
          try { connection.Close(); }
          catch (Exception) { } //Ignore
        }
      }
      return null;
    }

    #endregion

    #region LoadPayments Method
    /// <summary>
    /// Load payment records for the specified A/R Invoice.
    /// </summary>
    /// <param name="docKey"></param>
    /// <returns><see cref="DataTable"/> containing payment information.</returns>
    public override DataTable LoadPayments(long docKey)
    {
			// The three reads share one transaction, committed after the last fill. Rows are typed
			// "RP" for ARPayment, "RC" for ARCN and "CT" for ARAPContra knock-offs.
			DBSetting tempDBSetting = myDBSetting.StartTransaction();
      try {
				DataTable result = new DataTable("Payments");
        result.Columns.Add("Type", typeof(string));
        result.Columns.Add(DOCNO_COL, typeof(string));
        result.Columns.Add("Description", typeof(string));
        result.Columns.Add(DOCDATE_COL, typeof(DateTime));
        result.Columns.Add(AMOUNT_COL, typeof(decimal));
        result.Columns.Add("DocKey", typeof(long));

        FillPaymentRecord(result, "RP", LOADARPAYMENT_SQL, docKey, tempDBSetting);
        FillPaymentRecord(result, "RC", LOADARCN_SQL, docKey, tempDBSetting);
        FillPaymentRecord(result, "CT", LOADARAPCONTRA_SQL, docKey, tempDBSetting);
        
				tempDBSetting.Commit();
        // AcceptChanges leaves the added rows Unchanged, as in a table filled straight from the
        // database.
        result.AcceptChanges();
        return result;
			}
      catch (SqlException ex) {
				DataError.HandleSqlException(ex);
      }
			finally {
				tempDBSetting.EndTransaction();
			}
			return null;
    }

    /// <summary>
    /// Copies each result row into output by column position: docType goes to column 0, and the
    /// query's columns 0 to 4 go to columns 1 to 5.
    /// </summary>
    private void FillPaymentRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
    {
      DataTable temp = new DataTable();
      SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
      adapter.Fill(temp);
      foreach (DataRow row in temp.Rows)
      {
        DataRow newRow = output.NewRow();
        newRow[0] = docType;
        newRow[1] = row[0];
        newRow[2] = row[1];
        newRow[3] = row[2];
        newRow[4] = row[3];
        newRow[5] = row[4];
        output.Rows.Add(newRow);
      }
    }
    #endregion

    #region LoadBadDebtRecoverys Method
    /// <summary>
    /// Load bad debt recovery records for the specified A/R Invoice.
    /// </summary>
    /// <param name="docKey"></param>
    /// <returns><see cref="DataTable"/> containing bad debt recovery information.</returns>
    public override DataTable LoadBadDebtRecoverys(long docKey)
    {
      DBSetting tempDBSetting = myDBSetting.StartTransaction();
      try
      {
        // The table has the same name and first six columns as the one from LoadPayments, with the
        // two recovery columns appended.
        DataTable result = new DataTable("Payments");
        result.Columns.Add("Type", typeof(string));
        result.Columns.Add(DOCNO_COL, typeof(string));
        result.Columns.Add("Description", typeof(string));
        result.Columns.Add(DOCDATE_COL, typeof(DateTime));
        result.Columns.Add(AMOUNT_COL, typeof(decimal));
        result.Columns.Add("DocKey", typeof(long));
        result.Columns.Add("BadDebtRecoveryDocKey", typeof(long));
        result.Columns.Add("BadDebtRecoveryDocNo", typeof(string));

        FillBadDebtRecoveryRecord(result, "RP", LOADARBADDEBTRECOVERYWITHARPAYMENT_SQL, docKey, tempDBSetting);
        FillBadDebtRecoveryRecord(result, "RC", LOADARBADDEBTRECOVERYWITHARCN_SQL, docKey, tempDBSetting);
        FillBadDebtRecoveryRecord(result, "CT", LOADARBADDEBTRECOVERYWITHARCONTRA_SQL, docKey, tempDBSetting);

        tempDBSetting.Commit();
        result.AcceptChanges();
        return result;
      }
      catch (SqlException ex)
      {
        DataError.HandleSqlException(ex);
      }
      finally
      {
        tempDBSetting.EndTransaction();
      }
      return null;
    }

    /// <summary>
    /// Works like FillPaymentRecord with two more positions: query columns 5 and 6, the recovery
    /// journal's DocKey and DocNo, go to output columns 6 and 7.
    /// </summary>
    private void FillBadDebtRecoveryRecord(DataTable output, string docType, string sql, long docKey, DBSetting dbSetting)
    {
      DataTable temp = new DataTable();
      SqlDataAdapter adapter = new SqlDataAdapter(CreateCommand(dbSetting, sql, docKey));
      adapter.Fill(temp);
      foreach (DataRow row in temp.Rows)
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
        output.Rows.Add(newRow);
      }
    }
    #endregion

    #region GetDebtorData Method
    /// <summary>
		/// Get debtor's data as well as currency exchange rate for a specific date.
		/// </summary>
		/// <param name="accNo">The debtor code to load.</param>
		/// <param name="docDate">The document date to use as base for loading currency exchange rate.</param>
		/// <returns>A <see cref="ARInvoiceDebtorData"/> containing the debtor's data.</returns>
		/// <exception cref="ArgumentNullException">
		/// Thrown when any of the argument is <c>null</c>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Thrown when <paramref name="accNo"/> is an empty string.
		/// </exception>
    public override ARInvoiceDebtorData GetDebtorData(string accNo, DateTime docDate)
    {
      if (accNo == null)
        throw new ArgumentNullException("accNo");
      if (accNo.Length == 0)
        throw new ArgumentException("accNo cannot be empty", "accNo");

      // The row's positions follow DEBTORDATA_SQL: company name, four address lines, currency
      // code, display term and sales agent.
      DataRow row = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, new SqlParameter("@AccNo", accNo));
      if (row == null) {
        throw new ARInvoiceRecordNotFoundException(Localizer.GetString(ARInvoiceString.DebtorRecordNotFound, accNo));
      }

      string baseCcyCode = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
      if (baseCcyCode.Length == 0)
        baseCcyCode = myGeneralSetting.LocalCurrencyCode;

      string companyName = row[0].ToString();
      string address1 = row[1].ToString();
      string address2 = row[2].ToString();
      string address3 = row[3].ToString();
      string address4 = row[4].ToString();
      string currencyCode = row[5].ToString();
      string displayTerm = row[6].ToString();
      string salesAgent = row[7].ToString();
      // The rate for docDate is the bank sell rate when the tax base currency is "MYR", and the
      // bank buy rate otherwise.
      decimal currencyRate = (baseCcyCode == "MYR") ? Common.Currency.Create(myDBSetting).GetBankSellRate(currencyCode, docDate) : Common.Currency.Create(myDBSetting).GetBankBuyRate(currencyCode, docDate);
      return new ARInvoiceDebtorData(companyName, new string[] {address1, address2, address3, address4}, currencyCode, currencyRate, displayTerm, salesAgent);
    }
		#endregion

    #region GetOutstanding Method
    /// <summary>
    /// Load the outstanding amount of the A/R invoice indicated by <paramref name="docNo"/>.
    /// </summary>
    /// <param name="docNo">The DocNo of the A/R invoice to load.</param>
    /// <returns>The outstanding amount.</returns>
    /// <exception cref="ArgumentNullException">
    /// Thrown when any of the argument is <c>null</c>.
    /// </exception>
    /// <exception cref="ArgumentException">
    /// Thrown when <paramref name="docNo"/> is an empty string.
    /// </exception>
    public override decimal GetOutstanding(string docNo)
    {
      if (docNo == null)
        throw new ArgumentNullException("docNo");
      if (docNo.Length == 0)
        throw new ArgumentException("docNo cannot be empty", "docNo");

      decimal ret = 0;
      // An unknown DocNo gives 0 rather than an error.
      object o = myDBSetting.ExecuteScalar("SELECT Outstanding FROM ARInvoice WHERE DocNo=?", docNo);
      if (o != null)
        ret = (decimal)o;
      return ret;
    }
		#endregion

		#region GetDebtorCurrencyCode Method
		/// <summary>
    /// Load the currency code of the specified debtor account.
		/// </summary>
    /// <param name="accNo">The debtor account number to load.</param>
    /// <returns>The currency code of the specified debtor.</returns>
    protected override string GetDebtorCurrencyCode(string accNo)
    {
      if (accNo == null)
        throw new ArgumentNullException("accNo");
      if (accNo.Length == 0)
        throw new ArgumentException("accNo cannot be empty", "accNo");

			// Unlike GetDebtorCompanyName, this lookup runs in its own transaction. A missing
			// debtor throws before the commit, and the finally block ends the transaction.
			DBSetting tempDBSetting = myDBSetting.StartTransaction();
			try {

				SqlCommand command = tempDBSetting.CreateCommand(DEBTORCURRENCYCODE_SQL);
				command.Parameters.AddWithValue("@AccNo", accNo);
				object ret = command.ExecuteScalar();

				if (ret == null) {
					throw new ARInvoiceRecordNotFoundException(Localizer.GetString(ARInvoiceString.DebtorRecordNotFound, accNo));
				}

				tempDBSetting.Commit();
      	return ret.ToString();
			}
			catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			}
			finally {
				tempDBSetting.EndTransaction();
			}
			return null;
		}
		#endregion

		#region GetAccCurrency Method
		/// <summary>
    /// Returns a <see cref="DataTable"/> containing the currency mapping information for GL account.
		/// </summary>
    /// <param name="dbSetting">DBSetting to use.</param>
    /// <returns>A <see cref="DataTable"/> containing the currency mapping information for GL account.</returns>
    protected override DataTable GetAccCurrency(DBSetting dbSetting)
    {
      DataTable ret = dbSetting.GetDataTable(GLMASTCURRENCY_SQL, true);
			ret.TableName = "GLMast";
      return ret;
		}
		#endregion

		#region GetDebtorCompanyName Method
		/// <summary>
    /// Retrieve the company name of the specified debtor account.
		/// </summary>
		/// <param name="accNo">The debtor account number to load.</param>
    /// <returns>The company name of the specified debtor.</returns>
    protected override string GetDebtorCompanyName(string accNo)
    {
      if (accNo == null)
        throw new ArgumentNullException("accNo");
      if (accNo.Length == 0)
        throw new ArgumentException("accNo cannot be empty", "accNo");

      // ExecuteScalar returns null when there is no matching row, which is reported as
      // ARInvoiceRecordNotFoundException.
      object ret = myDBSetting.ExecuteScalar(DEBTORNAME_SQL, 
        new SqlParameter("@AccNo", accNo));

      if (ret == null)
      {
        throw new ARInvoiceRecordNotFoundException(Localizer.GetString(ARInvoiceString.DebtorRecordNotFound, accNo));
      }

      return ret.ToString();
    }
		#endregion

    #region GetARInvoice(string) Method
    /// <summary>
    /// Load a existing <see cref="DataSet"/> according to specified DocNo.
    /// </summary>
    /// <param name="docNo">The DocNo of the A/R Invoice record to load.</param>
    /// <returns>A <see cref="DataSet"/> ready for editing.</returns>
    public override ARInvoiceEntity GetARInvoice(string docNo)
    {
      // Resolves the DocNo first; an unknown number becomes key 0, which GetARInvoice reports as
      // not found.
      return GetARInvoice(GetDocKey(docNo));
    }

    /// <summary>
    /// Delete the A/R Invoice record indicated by given DocNo.
    /// </summary>
    /// <param name="docNo">The DocNo of the A/R Invoice record to delete.</param>
    public override void DeleteARInvoice(string docNo)
    {
      DeleteARInvoice(GetDocKey(docNo));
    }
    #endregion

    #region GetGLTrans Method
    public override GLTrans GetGLTrans(ARInvoiceEntity invoice)
    {
      // Builds the GL transactions for the entity's current data, with no user ID and false as the
      // last argument, where the save and delete paths pass true. No transaction is started.
      return PostGL(invoice.Data, null, myDBSetting, false);
    }
    #endregion

    #region CheckInactiveAccNo Method
    /// <summary>
    /// Returns false only when the debtor is new to the row, meaning the row was added or its
    /// debtor code changed, and the Debtor table has IsActive "F". An unknown debtor, or an
    /// unchanged code, returns true. The Added test comes first because an added row has no
    /// Original version to read.
    /// </summary>
    private bool CheckInactiveAccNo(ARInvoiceEntity aInvoice)
    {
      // A null master table skips the check and returns true.
      if (aInvoice.ARInvoiceTable != null)
      {
        if (aInvoice.ARInvoiceTable.Rows[0].RowState == DataRowState.Added
          || !aInvoice.ARInvoiceTable.Rows[0][DEBTORCODE_COL,DataRowVersion.Original].Equals(
          aInvoice.ARInvoiceTable.Rows[0][DEBTORCODE_COL,DataRowVersion.Current]))
        {
          object o = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", aInvoice.DebtorCode);
          if (o != null && o.ToString() == "F")
            return false;
        }
      }
      return true;
    }
	#endregion

    /// <summary>
    /// Runs the same tax audit and confirmation as the start of SaveARInvoice without saving
    /// anything, and throws AbortException when the user declines.
    /// </summary>
    public override void CheckChangeTaxTrans(ARInvoiceEntity aInvoice)
    {
      TaxTrans taxCol = GetTaxTrans(aInvoice.Data, myDBSetting);
      Tax.TaxTransAudit taxAudit = taxCol.GetTaxTransAudit();
      DataTable taxTransAuditDtlTable = taxAudit.TaxTransAuditDtlTable;
      Tax.TaxTransSeverity severity = taxAudit.TaxTransSeverity;

      if (taxTransAuditDtlTable != null && taxTransAuditDtlTable.Rows.Count > 0)
      {
        bool confirmToSave = DoConfirmChangeTaxTransFormEvent(myDBSetting, taxTransAuditDtlTable, severity);
        if (!confirmToSave)
        {
          throw new AbortException();
        }
      }

    }

	}
	#endregion
}
