/*
 * Reads and writes AR/AP contra documents in SQL Server. A contra is one header row plus AR and AP
 * knock-off rows and their detail rows, each pointing at a debtor or creditor invoice or debit
 * note. Loads fill a DataSet through parameterised SELECTs, and new contras get schema-only
 * tables. Save, cancel and delete follow one path: GetDocuments loads the referenced documents,
 * the inherited posting steps run on both DataSets inside one transaction, then command-builder
 * adapters write every table back. Lookups for open documents, paid documents, partial-payment
 * details and descriptions share myDBSetting and open their own transaction, closed by
 * EndTransaction in finally.
 */
namespace CYDETOR.TelroNex.ARAP.Contra
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using CYDETOR.Data;
	using CYDETOR.Application;
    using CYDETOR.Localization;

	/// <summary>
	/// Supplies the SQL Server half of contra access. The posting and validation steps
	/// (UpdateKnockOff, EndUpdate, CheckIntegrity, PostGL, PostJournal and others), the table and
	/// column name constants and myFiscalYear come from the ContraDataAccess base class; this class
	/// builds the commands and adapters that feed them.
	/// </summary>
	internal class SqlContraDataAccess : CYDETOR.TelroNex.ARAP.Contra.ContraDataAccess
	{

		#region Private Members -----------------------------------

		/// <summary>
		/// Connection settings set once by the constructor and never null afterwards. Plain lookups
		/// run on it directly, and each write path starts its transaction from it.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;

		private SqlCommand CreateCommand(CYDETOR.Data.DBSetting dbSetting, string sql, long docKey)
		{
			SqlCommand command = dbSetting.CreateCommand(sql);
			command.Parameters.AddWithValue("@DocKey", docKey);
			return command;
		}

        /// <summary>
        /// Joins list items with ", " using each item's ToString, e.g. [12, 15, 20] gives "12, 15,
        /// 20" and [12] gives "12". The text goes straight into IN (...) or LIST('...') clauses. An
        /// empty list gives an empty string, so every caller checks Count &gt; 0 before using the
        /// result.
        /// </summary>
        private string ArrayToString(System.Collections.ArrayList list)
        {
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sql.Append(list[i]);
                // Adds the separator only between items, so the result never ends with a trailing
                // comma.
                if (i != list.Count - 1)
                {
                    sql.Append(", ");
                }
            }
            return sql.ToString();
        }

		#endregion

		#region SQL Statements -------------------------------------
		/// <summary>
		/// Unfiltered whole-table SELECTs that act as adapter select commands, so SqlCommandBuilder
		/// can derive INSERT, UPDATE and DELETE from their columns. In this class they are only
		/// passed to FillSchema and Update, or extended with a WHERE clause in GetDocuments, so
		/// none is ever filled without a filter.
		/// </summary>
		private const
			string
			SAVEARAPCONTRA_SQL = "SELECT * FROM ARAPContra",
			SAVEARCONTRAKNOCKOFF_SQL = "SELECT * FROM ARContraKnockOff",
			SAVEARCONTRAKNOCKOFFDETAIL_SQL = "SELECT * FROM ARContraKnockOffDetail",
			SAVEAPCONTRAKNOCKOFF_SQL = "SELECT * FROM APContraKnockOff",
			SAVEAPCONTRAKNOCKOFFDETAIL_SQL = "SELECT * FROM APContraKnockOffDetail",
			
			SAVEARINVOICE_SQL = "SELECT * FROM ARInvoice",
			SAVEARINVOICEDTL_SQL = "SELECT * FROM ARInvoiceDTL",
			SAVEARDN_SQL = "SELECT * FROM ARDN",
			SAVEARDNDTL_SQL = "SELECT * FROM ARDNDTL",
			
			SAVEAPINVOICE_SQL = "SELECT * FROM APInvoice",
			SAVEAPINVOICEDTL_SQL = "SELECT * FROM APInvoiceDTL",
			SAVEAPDN_SQL = "SELECT * FROM APDN",
			SAVEAPDNDTL_SQL = "SELECT * FROM APDNDTL";

		private const
			string
			LOADARAPCONTRA_SQL = "SELECT * FROM ARAPContra WHERE DocKey=@DocKey",
			LOADARCONTRAKNOCKOFF_SQL = "SELECT * FROM ARContraKnockOff WHERE DocKey=@DocKey",
			LOADARCONTRAKNOCKOFFDETAIL_SQL = "SELECT A.* FROM ARContraKnockOffDetail A,ARContraKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey",
			LOADAPCONTRAKNOCKOFF_SQL = "SELECT * FROM APContraKnockOff WHERE DocKey=@DocKey",
			LOADAPCONTRAKNOCKOFFDETAIL_SQL = "SELECT A.* FROM APContraKnockOffDetail A,APContraKnockOff B WHERE A.KnockOffKey=B.KnockOffKey AND DocKey=@DocKey";

		/// <summary>
		/// Both return CompanyName then CurrencyCode. GetDebtorData and GetCreditorData read them
		/// by position as row[0] and row[1].
		/// </summary>
		private const
			string
			DEBTORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Debtor WHERE AccNo=@AccNo",
			CREDITORDATA_SQL = "SELECT CompanyName, CurrencyCode FROM Creditor WHERE AccNo=@AccNo";

		/// <summary>
		/// Open (Cancelled='F') documents for one account. The {0} placeholder is filled by
		/// string.Format with the type code (RI, RD, PB or PD), so the subquery picks the bad-debt
		/// row of the matching type. The column order is read by index: on the AP side the supplier
		/// number sits at index 6, which pushes BadDebtType to index 7.
		/// </summary>
		private const
			string
			LOADARINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARInvoice.DocKey And d.DocType='{0}') AS BadDebtType FROM ARInvoice WHERE Cancelled='F' AND DebtorCode=@AccNo",
			LOADARDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=ARDN.DocKey And d.DocType='{0}') AS BadDebtType FROM ARDN WHERE Cancelled='F' AND DebtorCode=@AccNo",
			LOADAPINVOICE_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, SupplierInvoiceNo, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=APInvoice.DocKey And d.DocType='{0}') AS BadDebtType FROM APInvoice WHERE Cancelled='F' AND CreditorCode=@AccNo",
			LOADAPDN_SQL = "SELECT DocKey, DocNo, DocDate, NetTotal, Outstanding, DueDate, SupplierDNNo, (Select BadDebtType from ARAPBadDebt d Where d.DocKey=APDN.DocKey And d.DocType='{0}') AS BadDebtType FROM APDN WHERE Cancelled='F' AND CreditorCode=@AccNo";

		/// <summary>
		/// The second query takes the gain and loss accounts from the Currency row whose code
		/// matches the debtor's currency.
		/// </summary>
		private const
			string
			GLMASTCURRENCYCODE_SQL = "SELECT CurrencyCode FROM GLMast WHERE AccNo=@AccNo",
			GAINLOSSACCDATA_SQL = "SELECT FCGainAccount, FCLossAccount, GainLossJournalType FROM Currency A, Debtor B WHERE A.CurrencyCode=B.CurrencyCode AND B.AccNo=@AccNo";
		#endregion

		#region Constructor ---------------------------------------
		/// <summary>
		/// Rejects a null setting, so myDBSetting is never null in the rest of the class.
		/// </summary>
		public SqlContraDataAccess(CYDETOR.Data.DBSetting dbSetting)
		{
			if (dbSetting == null)
				throw new ArgumentNullException("setting");
			this.myDBSetting = dbSetting;
		}
		#endregion

		#region Protected Methods ---------------------------------
		/// <summary>
		/// Looks up a contra key by document number. When no contra has that number it returns 0,
		/// and GetContra(string) and DeleteContra(string) then pass 0 on to the key-based
		/// overloads.
		/// </summary>
		protected override long GetDocKey(string docNo)
		{
			object scalar = myDBSetting.ExecuteScalar("SELECT DocKey FROM ARAPContra WHERE DocNo=?", docNo);
			if (scalar == null)
				return 0;
			return CYDETOR.Data.Convert.ToInt64(scalar);
		}
		#endregion

        #region Internal Methods --------------------------------------
        /// <summary>
        /// Collects the distinct document keys that the contra's AR and AP knock-off rows point at,
        /// then loads those documents and their detail lines into one DataSet. The result always
        /// holds all eight document tables, either filled or schema-only, so later Update calls and
        /// posting steps can address every table even when a type has no knock-off. It throws an
        /// AppException when any referenced document is not found as non-cancelled.
        /// </summary>
        private DataSet GetDocuments(ContraEntity contra, DBSetting dbSetting)
        {
            DataTable arKnockOff = contra.ARContraKnockOffTable;
            DataTable apKnockOff = contra.APContraKnockOffTable;
            System.Collections.ArrayList ariv = new System.Collections.ArrayList();
            System.Collections.ArrayList ardn = new System.Collections.ArrayList();
            System.Collections.ArrayList apiv = new System.Collections.ArrayList();
            System.Collections.ArrayList apdn = new System.Collections.ArrayList();
            // Type codes for the four document kinds: RI and RD on the AR side, PB and PD on the
            // AP side. A knock-off row with any other code is ignored here.
            string docTypeAriv = "RI";
            string docTypeArdn = "RD";
            string docTypeApiv = "PB";
            string docTypeApdn = "PD";

            foreach (DataRow row in arKnockOff.Rows)
            {
                // A Deleted row has no Current version and throws when read that way, so its
                // Original values are used instead. This keeps the document that a removed
                // knock-off pointed at in the loaded set.
                string docType = row[KNOCKOFFDOCTYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object docKey = row[KNOCKOFFDOCKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                if (docType == docTypeAriv)
                {
                    // ArrayList.Contains compares the boxed keys with Equals, so each document is
                    // added once. For example, two knock-offs of invoice 501 give ariv = [501],
                    // and the count check further down then expects one header row.
                    if (!ariv.Contains(docKey)) ariv.Add(docKey);
                }
                else if (docType == docTypeArdn)
                {
                    if (!ardn.Contains(docKey)) ardn.Add(docKey);
                }
            }

            foreach (DataRow row in apKnockOff.Rows)
            {
                string docType = row[KNOCKOFFDOCTYPE_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current].ToString();
                object docKey = row[KNOCKOFFDOCKEY_COL, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                if (docType == docTypeApiv)
                {
                    if (!apiv.Contains(docKey)) apiv.Add(docKey);
                }
                else if (docType == docTypeApdn)
                {
                    if (!apdn.Contains(docKey)) apdn.Add(docKey);
                }
            }

            // These start as unfiltered statements. When a list is empty they only reach
            // FillSchema, so no table is read in full.
            string ariv_sql = SAVEARINVOICE_SQL;
            string arivdtl_sql = SAVEARINVOICEDTL_SQL;
            string ardn_sql = SAVEARDN_SQL;
            string ardndtl_sql = SAVEARDNDTL_SQL;
            string apiv_sql = SAVEAPINVOICE_SQL;
            string apivdtl_sql = SAVEAPINVOICEDTL_SQL;
            string apdn_sql = SAVEAPDN_SQL;
            string apdndtl_sql = SAVEAPDNDTL_SQL;

            if (ariv.Count > 0)
            {
                string sql = ArrayToString(ariv);
                // Only the header query excludes cancelled documents, and the header row count is
                // what gets checked against the key count. A knocked-off document that has since
                // been cancelled therefore shows up as missing.
                ariv_sql = ariv_sql + " WHERE Cancelled='F' AND DocKey IN (" + sql + ")";
                arivdtl_sql = arivdtl_sql + " WHERE DocKey IN (" + sql + ")";
            }

            if (ardn.Count > 0)
            {
                string sql = ArrayToString(ardn);
                ardn_sql = ardn_sql + " WHERE Cancelled='F' AND DocKey IN (" + sql + ")";
                ardndtl_sql = ardndtl_sql + " WHERE DocKey IN (" + sql + ")";
            }

            if (apiv.Count > 0)
            {
                string sql = ArrayToString(apiv);
                apiv_sql = apiv_sql + " WHERE Cancelled='F' AND DocKey IN (" + sql + ")";
                apivdtl_sql = apivdtl_sql + " WHERE DocKey IN (" + sql + ")";
            }

            if (apdn.Count > 0)
            {
                string sql = ArrayToString(apdn);
                apdn_sql = apdn_sql + " WHERE Cancelled='F' AND DocKey IN (" + sql + ")";
                apdndtl_sql = apdndtl_sql + " WHERE DocKey IN (" + sql + ")";
            }

            // Every document table is added to this one DataSet, which is what callers later pass
            // to the posting steps and to Update.
            DataSet doc = new DataSet(ARAPCONTRA_TABLE);
            DBSetting trans = dbSetting.StartTransaction();
            try
            {
                SqlCommand arivCommand = trans.CreateCommand(ariv_sql);
                SqlCommand arivdtlCommand = trans.CreateCommand(arivdtl_sql);
                SqlCommand ardnCommand = trans.CreateCommand(ardn_sql);
                SqlCommand ardndtlCommand = trans.CreateCommand(ardndtl_sql);
                SqlCommand apivCommand = trans.CreateCommand(apiv_sql);
                SqlCommand apivdtlCommand = trans.CreateCommand(apivdtl_sql);
                SqlCommand apdnCommand = trans.CreateCommand(apdn_sql);
                SqlCommand apdndtlCommand = trans.CreateCommand(apdndtl_sql);

                SqlDataAdapter arivAdapter = new SqlDataAdapter(arivCommand);
                SqlDataAdapter arivdtlAdapter = new SqlDataAdapter(arivdtlCommand);
                SqlDataAdapter ardnAdapter = new SqlDataAdapter(ardnCommand);
                SqlDataAdapter ardndtlAdapter = new SqlDataAdapter(ardndtlCommand);
                SqlDataAdapter apivAdapter = new SqlDataAdapter(apivCommand);
                SqlDataAdapter apivdtlAdapter = new SqlDataAdapter(apivdtlCommand);
                SqlDataAdapter apdnAdapter = new SqlDataAdapter(apdnCommand);
                SqlDataAdapter apdndtlAdapter = new SqlDataAdapter(apdndtlCommand);

                // AddWithKey copies the primary keys onto the created tables, so rows can be found
                // by key and the builder-generated writes in the save paths have the key columns.
                arivAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                arivdtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ardnAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ardndtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                apivAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                apivdtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                apdnAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                apdndtlAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                int arivNum = 0;
                int ardnNum = 0;
                int apivNum = 0;
                int apdnNum = 0;

                // With no keys of this type, FillSchema creates the empty tables with their source
                // schema instead of running a query.
                if (ariv.Count == 0)
                {
                    arivAdapter.FillSchema(doc, SchemaType.Source, ARINVOICE_TABLE);
                    arivdtlAdapter.FillSchema(doc, SchemaType.Source, ARINVOICEDTL_TABLE);
                }
                else
                {
                    // Fill returns the number of rows added. Only the header counts are kept,
                    // because the detail tables can hold several lines per document.
                    arivNum = arivAdapter.Fill(doc, ARINVOICE_TABLE);
                    arivdtlAdapter.Fill(doc, ARINVOICEDTL_TABLE);
                }

                if (ardn.Count == 0)
                {
                    ardnAdapter.FillSchema(doc, SchemaType.Source, ARDN_TABLE);
                    ardndtlAdapter.FillSchema(doc, SchemaType.Source, ARDNDTL_TABLE);
                }
                else
                {
                    ardnNum = ardnAdapter.Fill(doc, ARDN_TABLE);
                    ardndtlAdapter.Fill(doc, ARDNDTL_TABLE);
                }

                if (apiv.Count == 0)
                {
                    apivAdapter.FillSchema(doc, SchemaType.Source, APINVOICE_TABLE);
                    apivdtlAdapter.FillSchema(doc, SchemaType.Source, APINVOICEDTL_TABLE);
                }
                else
                {
                    apivNum = apivAdapter.Fill(doc, APINVOICE_TABLE);
                    apivdtlAdapter.Fill(doc, APINVOICEDTL_TABLE);
                }

                if (apdn.Count == 0)
                {
                    apdnAdapter.FillSchema(doc, SchemaType.Source, APDN_TABLE);
                    apdndtlAdapter.FillSchema(doc, SchemaType.Source, APDNDTL_TABLE);
                }
                else
                {
                    apdnNum = apdnAdapter.Fill(doc, APDN_TABLE);
                    apdndtlAdapter.Fill(doc, APDNDTL_TABLE);
                }

                // Fill returns one row per distinct non-cancelled document, so any mismatch means
                // a knock-off points at a document that was cancelled or removed. Each document key
                // is collected only once per type, so repeated knock-offs do not fail this check.
                if (arivNum != ariv.Count)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.SomeARIVKOMissing));
                }

                if (ardnNum != ardn.Count)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.SomeARDNKOMissing));
                }

                if (apivNum != apiv.Count)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.SomeAPIVKOMissing));
                }

                if (apdnNum != apdn.Count)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.SomeAPDNKOMissing));
                }

                // The commit is reached only after all four counts match. Any thrown mismatch
                // leaves through finally without committing.
                trans.Commit();
                return doc;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                trans.EndTransaction();
            }
            // Reached only when HandleSqlException returns instead of throwing, and then the
            // caller gets null.
            return null;
        }
        #endregion

		#region Public Methods -------------------------------------
		/// <summary>
		/// Builds an empty contra. It reads the schemas of the five contra tables, adds the
		/// display-only document-number columns, applies UDF defaults to the header table, lets
		/// AddNewRecord create the new record, then runs the OnNewDocument script hook. The
		/// transaction is committed right after the schema reads, and the returned entity is bound
		/// to myDBSetting rather than to the transaction.
		/// </summary>
		public override ContraEntity NewContra()
		{
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				SqlCommand arapCommand = trans.CreateCommand(SAVEARAPCONTRA_SQL);
				SqlCommand arKOCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFF_SQL);
				SqlCommand arKODetailCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand apKOCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFF_SQL);
				SqlCommand apKODetailCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFFDETAIL_SQL);

				SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);
				SqlDataAdapter arKOAdapter = new SqlDataAdapter(arKOCommand);
				SqlDataAdapter arKODetailAdapter = new SqlDataAdapter(arKODetailCommand);
				SqlDataAdapter apKOAdapter = new SqlDataAdapter(apKOCommand);
				SqlDataAdapter apKODetailAdapter = new SqlDataAdapter(apKODetailCommand);

				DataSet ds = new DataSet(ARAPCONTRA_TABLE);

				// FillSchema only creates columns and keys, so the new DataSet starts with no rows
				// in any table.
				arapAdapter.FillSchema(ds, SchemaType.Source, ARAPCONTRA_TABLE);
				arKOAdapter.FillSchema(ds, SchemaType.Source, ARCONTRAKNOCKOFF_TABLE);
				arKODetailAdapter.FillSchema(ds, SchemaType.Source, ARCONTRAKNOCKOFFDETAIL_TABLE);
				apKOAdapter.FillSchema(ds, SchemaType.Source, APCONTRAKNOCKOFF_TABLE);
				apKODetailAdapter.FillSchema(ds, SchemaType.Source, APCONTRAKNOCKOFFDETAIL_TABLE);
				trans.Commit();

				//add for creating visual columns
				if (!ds.Tables[ARCONTRAKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
				{
					// Added as a string column for display only. NewContra leaves it empty, while
					// GetContra fills it from the document tables.
					ds.Tables[ARCONTRAKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
				}
				if (!ds.Tables[APCONTRAKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
				{
					ds.Tables[APCONTRAKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
				}

				UDF.UDFUtil udfUtil = new UDF.UDFUtil(this.myDBSetting);
				udfUtil.SetDefaultValue(ARAPCONTRA_TABLE, ds.Tables[ARAPCONTRA_TABLE]);

				// AddNewRecord runs after the UDF defaults are applied to the header table.
				AddNewRecord(ds, this.myDBSetting);

				ContraEntity contra = new ContraEntity(ds, this.myDBSetting);
				ContraEventArgs args = new ContraEventArgs(contra, this.myDBSetting);
				// RunMethod takes the method name plus the argument types and values. The script
				// receives the finished entity before it is returned to the caller.
				contra.ScriptObject.RunMethod("OnNewDocument", new Type[] { args.GetType() }, new object[] { args });
				return contra;
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
			}
			return null;
		}

		/// <summary>
		/// Loads one contra by key: the header, both knock-off tables and both detail tables, all
		/// in one transaction. It throws ContraRecordNotFoundException when no header row exists,
		/// adds the display document number to each knock-off row, applies UDF defaults and returns
		/// an entity bound to myDBSetting.
		/// </summary>
		public override ContraEntity GetContra(long docKey)
		{
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				SqlCommand arapCommand = this.CreateCommand(trans, LOADARAPCONTRA_SQL, docKey);
				SqlCommand arKOCommand = this.CreateCommand(trans, LOADARCONTRAKNOCKOFF_SQL, docKey);
				SqlCommand arKODetailCommand = this.CreateCommand(trans, LOADARCONTRAKNOCKOFFDETAIL_SQL, docKey);
				
				SqlCommand apKOCommand = this.CreateCommand(trans, LOADAPCONTRAKNOCKOFF_SQL, docKey);
				SqlCommand apKODetailCommand = this.CreateCommand(trans, LOADAPCONTRAKNOCKOFFDETAIL_SQL, docKey);

				SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);
				SqlDataAdapter arKOAdapter = new SqlDataAdapter(arKOCommand);
				SqlDataAdapter arKODetailAdapter = new SqlDataAdapter(arKODetailCommand);
				SqlDataAdapter apKOAdapter = new SqlDataAdapter(apKOCommand);
				SqlDataAdapter apKODetailAdapter = new SqlDataAdapter(apKODetailCommand);

				// Only the header and knock-off tables get primary keys. The detail tables are
				// filled without them, which is why SaveContra clears them before merging.
				arapAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				arKOAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				apKOAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataSet ds = new DataSet(ARAPCONTRA_TABLE);

				// Only the header count decides whether the contra exists. The knock-off fills run
				// before the check and simply return no rows for an unknown key.
				int rows = arapAdapter.Fill(ds, ARAPCONTRA_TABLE);
				arKOAdapter.Fill(ds, ARCONTRAKNOCKOFF_TABLE);
				arKODetailAdapter.Fill(ds, ARCONTRAKNOCKOFFDETAIL_TABLE);
				apKOAdapter.Fill(ds, APCONTRAKNOCKOFF_TABLE);
				apKODetailAdapter.Fill(ds, APCONTRAKNOCKOFFDETAIL_TABLE);

                if (rows == 0)
                {
                    throw new Exceptions.ContraRecordNotFoundException(Localizer.GetString(ContraString.ARAPContraRecordNotFound, docKey));
                }

				// The document number is not stored with the knock-off, so it is normally absent
				// after Fill. Each row then looks up its number by type, e.g. a row of type RI
				// with KnockOffDocKey 501 gets the DocNo of ARInvoice 501. Other types, or a key
				// with no matching document, leave the value null.
				if (!ds.Tables[ARCONTRAKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
				{
					ds.Tables[ARCONTRAKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
					foreach (DataRow row in ds.Tables[ARCONTRAKNOCKOFF_TABLE].Rows)
					{
						long lKnockOffDocKey = CYDETOR.Data.Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
						object val = null;
						if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RI")
							val = trans.ExecuteScalar("Select DocNo From ARInvoice Where DocKey = ?", lKnockOffDocKey);
						else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "RD")
							val = trans.ExecuteScalar("Select DocNo From ARDN Where DocKey = ?", lKnockOffDocKey);
						if (val != null)
							row[KNOCKOFFDOCNO_COL] = val;
					}
					// AcceptChanges resets the rows to Unchanged so the looked-up numbers do not
					// count as edits on the next save.
					ds.Tables[ARCONTRAKNOCKOFF_TABLE].AcceptChanges();
				}

				if (!ds.Tables[APCONTRAKNOCKOFF_TABLE].Columns.Contains(KNOCKOFFDOCNO_COL))
				{
					ds.Tables[APCONTRAKNOCKOFF_TABLE].Columns.Add(KNOCKOFFDOCNO_COL, typeof(string));
					foreach (DataRow row in ds.Tables[APCONTRAKNOCKOFF_TABLE].Rows)
					{
						long lKnockOffDocKey = CYDETOR.Data.Convert.ToInt64(row[KNOCKOFFDOCKEY_COL]);
						object val = null;
						if (row[KNOCKOFFDOCTYPE_COL].ToString() == "PB")
							val = trans.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", lKnockOffDocKey);
						else if (row[KNOCKOFFDOCTYPE_COL].ToString() == "PD")
							val = trans.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", lKnockOffDocKey);
						if (val != null)
							row[KNOCKOFFDOCNO_COL] = val;
					}
					// Same reset for the AP knock-offs, after their document numbers are filled.
					ds.Tables[APCONTRAKNOCKOFF_TABLE].AcceptChanges();
				}

				// Unlike NewContra, the UDF helper here runs on the open transaction.
				CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(trans);
				udfUtil.SetDefaultValue(ARAPCONTRA_TABLE, ds.Tables[ARAPCONTRA_TABLE]);

				trans.Commit();
				// The entity gets myDBSetting, not trans, because trans is ended in finally before
				// the caller uses the entity.
				return new ContraEntity(ds, this.myDBSetting);
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
			}
			return null;
		}

        /// <summary>
        /// Loads the referenced documents and calls PostOBTrans with endDate, inside one
        /// transaction. It works on a copy of the contra's data, so the entity itself is never
        /// changed. Without the Commit, disposing trans through using ends the transaction without
        /// committing.
        /// </summary>
        internal override void YearEndPostOBTrans(ContraEntity aContra, DateTime endDate)
        {
            using (DBSetting trans = myDBSetting.StartTransaction())
            {
                DataSet documents = GetDocuments(aContra, trans);
                DataSet data = aContra.Data.Copy();
                PostOBTrans(data, documents, trans, endDate);

                trans.Commit();
            }
        }

		/// <summary>
		/// Saves a new or edited contra, or routes a cancel to DoCancelContra. First come checks
		/// outside the transaction: dates, inactive accounts, uncancel rules and the currency rate.
		/// Then one transaction loads the documents, runs the BeforeSave hook, runs the posting
		/// pipeline on a copy of the data, writes all thirteen tables, removes the temp document
		/// record and runs OnSave. After the commit the copy is merged back and AfterSave runs.
		/// </summary>
		public override void SaveContra(ContraEntity aContra, string userID)
		{
			if (aContra == null)
				throw new ArgumentNullException("aContra");

			// Checks the new document date against the fiscal year before anything else runs.
			myFiscalYear.CheckTransactionDate(aContra.DocDate, "Contra", myDBSetting);

            string accNo = "";
            // accNo comes back set to whichever debtor or creditor code was found inactive, and
            // the message names it.
            if(!this.CheckInactiveAccNo(aContra, ref accNo))
            {
                throw new TelroNex.ContextException.StandardApplicationException(Localizer.GetString(ARAPStringId.ErrorMessage_AccNoInactive, accNo));
            }

			bool isInternalCall = false;
			// A null userID marks an internal call. The last modifier is used as the user, and
			// isInternalCall is passed on to UpdateKnockOff and EndUpdate.
			if (userID == null)
			{
				userID = aContra.LastModifiedUserID;
				isInternalCall = true;
			}

			// The header table is expected to hold exactly one row at index 0.
			DataRow main = aContra.ARAPContraTable.Rows[0];
			
			if (main.RowState == DataRowState.Modified)
			{
				// Compares the stored Cancelled flag with the current one, so only a change of
				// state takes a branch. A change to cancelled is handed over to DoCancelContra and
				// returns at once, which skips the rest of this method, including the stored-date
				// check and the license increment at the end. DoCancelContra increments the count
				// itself.
				bool oldCanelled = CYDETOR.Data.Convert.TextToBoolean(main[CANCELLED_COL, DataRowVersion.Original]);
				if (aContra.Cancelled != oldCanelled && aContra.Cancelled)
				{
					DoCancelContra(aContra, userID);
					return;
				}
				else if (aContra.Cancelled != oldCanelled && !aContra.Cancelled)
				{
					//Try to uncancel revalued contra
					if (aContra.ARAPContraTable.Rows[0]["RevalueRate"] != DBNull.Value)
						throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableUncancelContraRevalued));

					// Deleted rows are skipped because their Current values cannot be read. Any
					// live revalued knock-off blocks the uncancel, just as a revalue rate on the
					// header does.
					foreach (DataRow row in aContra.ARContraKnockOffTable.Rows)
						if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
							throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableUncancelContraRevalued));
					foreach (DataRow row in aContra.APContraKnockOffTable.Rows)
						if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
							throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableUncancelContraRevalued));
					
				}
			}
			// An edit is checked against its stored date as well as its new date above. Both the
			// old period and the new period therefore pass through the fiscal-year check.
			if (main.RowState == DataRowState.Modified)
				myFiscalYear.CheckTransactionDate(System.Convert.ToDateTime(main["DocDate", DataRowVersion.Original]), "Contra", myDBSetting);

			CheckCurrencyRate(aContra, myDBSetting);

			// The transaction limit is checked before the transaction starts. The counter stays
			// off until the finally block turns it back on. The count itself is increased only
			// after a save that returns normally, and only for contras that are neither past nor
			// YTD.
			CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
			CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				// The documents are loaded first, so a missing or cancelled knock-off target stops
				// the save before any script hook runs.
				DataSet documents = GetDocuments(aContra, trans);

				ContraBeforeSaveEventArgs beforeArgs = new ContraBeforeSaveEventArgs(aContra, trans);
				aContra.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeArgs.GetType() }, new object[] { beforeArgs });

				// A script can stop the save by setting ErrorMessage, which raises that message,
				// or by setting myAbort, which raises an exception with an empty message.
				if (!String.IsNullOrEmpty(beforeArgs.ErrorMessage))
					throw new TelroNex.ContextException.StandardApplicationException(beforeArgs.ErrorMessage);

				if (beforeArgs.myAbort)
					throw new TelroNex.ContextException.StandardApplicationException("");

				// All posting works on a copy of the entity's data. If anything throws, the entity
				// keeps its edits and its row states. The copy reaches the entity only through the
				// Merge after the commit.
				DataSet data = aContra.Data.Copy();
				// UpdateKnockOff changes the copy and the loaded documents first. EndUpdate then
				// finishes the header with the document-number format, and CheckIntegrity
				// validates the result before anything is posted.
				UpdateKnockOff(data, documents, userID, trans, isInternalCall);
				EndUpdate(data, userID, aContra.DocNoFormat, trans, isInternalCall);
				CheckIntegrity(data, documents, trans);
                // When SetGainLossDate returns false, the save is rolled back and the method
                // returns with no exception and no change to the entity. Because this return
                // happens inside the try, the finally block still runs but the license increment
                // is skipped.
                if (!SetGainLossDate(data, documents, trans))
                {
                    trans.Rollback();
                    return;
                }
                // GetGLTrans calls the same PostGL with false on myDBSetting and returns its
                // GLTrans. Here it runs with true inside the save transaction.
                PostGL(data, documents, userID, trans, true);
                PostAuditLog(data, trans);
                PostJournal(data, documents, userID, trans);

                //Post Bad Debt
                this.CheckKnockOffDocBadDebt(data, trans);

				// Update only runs the builder-generated commands for changed rows, so these
				// unfiltered select texts serve just to give the builders their columns.
				SqlCommand arapCommand = trans.CreateCommand(SAVEARAPCONTRA_SQL);
				SqlCommand arKOCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFF_SQL);
				SqlCommand arKODetailCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand apKOCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFF_SQL);
				SqlCommand apKODetailCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFFDETAIL_SQL);

				SqlCommand arivCommand = trans.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand arivdtlCommand = trans.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand ardnCommand = trans.CreateCommand(SAVEARDN_SQL);
				SqlCommand ardndtlCommand = trans.CreateCommand(SAVEARDNDTL_SQL);
				SqlCommand apivCommand = trans.CreateCommand(SAVEAPINVOICE_SQL);
				SqlCommand apivdtlCommand = trans.CreateCommand(SAVEAPINVOICEDTL_SQL);
				SqlCommand apdnCommand = trans.CreateCommand(SAVEAPDN_SQL);
				SqlCommand apdndtlCommand = trans.CreateCommand(SAVEAPDNDTL_SQL);

				SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);
				SqlDataAdapter arKOAdapter = new SqlDataAdapter(arKOCommand);
				SqlDataAdapter arKODetailAdapter = new SqlDataAdapter(arKODetailCommand);
				SqlDataAdapter apKOAdapter = new SqlDataAdapter(apKOCommand);
				SqlDataAdapter apKODetailAdapter = new SqlDataAdapter(apKODetailCommand);

				SqlDataAdapter arivAdapter = new SqlDataAdapter(arivCommand);
				SqlDataAdapter arivdtlAdapter = new SqlDataAdapter(arivdtlCommand);
				SqlDataAdapter ardnAdapter = new SqlDataAdapter(ardnCommand);
				SqlDataAdapter ardndtlAdapter = new SqlDataAdapter(ardndtlCommand);
				SqlDataAdapter apivAdapter = new SqlDataAdapter(apivCommand);
				SqlDataAdapter apivdtlAdapter = new SqlDataAdapter(apivdtlCommand);
				SqlDataAdapter apdnAdapter = new SqlDataAdapter(apdnCommand);
				SqlDataAdapter apdndtlAdapter = new SqlDataAdapter(apdndtlCommand);

				// Each builder attaches itself to its adapter and supplies the INSERT, UPDATE and
				// DELETE commands that Update uses. The variables are never read after creation.
				SqlCommandBuilder arapBuilder = new SqlCommandBuilder(arapAdapter);
				SqlCommandBuilder arKOBuilder = new SqlCommandBuilder(arKOAdapter);
				SqlCommandBuilder arKODetailBuilder = new SqlCommandBuilder(arKODetailAdapter);
				SqlCommandBuilder apKOBuilder = new SqlCommandBuilder(apKOAdapter);
				SqlCommandBuilder apKODetailBuilder = new SqlCommandBuilder(apKODetailAdapter);

				SqlCommandBuilder arivBuilder = new SqlCommandBuilder(arivAdapter);
				SqlCommandBuilder arivdtlBuilder = new SqlCommandBuilder(arivdtlAdapter);
				SqlCommandBuilder ardnBuilder = new SqlCommandBuilder(ardnAdapter);
				SqlCommandBuilder ardndtlBuilder = new SqlCommandBuilder(ardndtlAdapter);
				SqlCommandBuilder apivBuilder = new SqlCommandBuilder(apivAdapter);
				SqlCommandBuilder apivdtlBuilder = new SqlCommandBuilder(apivdtlAdapter);
				SqlCommandBuilder apdnBuilder = new SqlCommandBuilder(apdnAdapter);
				SqlCommandBuilder apdndtlBuilder = new SqlCommandBuilder(apdndtlAdapter);

				// The save writes the header first, then the knock-offs, then their details, and
				// only then the documents. DoCancelContra and DeleteContra write the documents
				// first, details before knock-offs, and the header last.
				arapAdapter.Update(data, ARAPCONTRA_TABLE);
				arKOAdapter.Update(data, ARCONTRAKNOCKOFF_TABLE);
				arKODetailAdapter.Update(data, ARCONTRAKNOCKOFFDETAIL_TABLE);
				apKOAdapter.Update(data, APCONTRAKNOCKOFF_TABLE);
				apKODetailAdapter.Update(data, APCONTRAKNOCKOFFDETAIL_TABLE);

				arivAdapter.Update(documents, ARINVOICE_TABLE);
				arivdtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				ardnAdapter.Update(documents, ARDN_TABLE);
				ardndtlAdapter.Update(documents, ARDNDTL_TABLE);
				apivAdapter.Update(documents, APINVOICE_TABLE);
				apivdtlAdapter.Update(documents, APINVOICEDTL_TABLE);
				apdnAdapter.Update(documents, APDN_TABLE);
				apdndtlAdapter.Update(documents, APDNDTL_TABLE);

                // Removes the temp document record kept under this contra's key, inside the same
                // transaction.
                Common.TempDocument temp = Common.TempDocument.Create(trans);
                temp.Delete(aContra.DocKey);

                ContraEventArgs args = new ContraEventArgs(aContra, trans); 
                // OnSave runs inside the transaction and gets trans. AfterSave runs after the
                // commit and gets myDBSetting.
                aContra.ScriptObject.RunMethod("OnSave", new Type[] {args.GetType()}, new object[] { args});

				trans.Commit();
				// Merge matches rows by primary key, and where a table has none it appends them.
				// The detail tables are loaded without keys, so they are emptied first to keep
				// their rows from being doubled when the copy's details are merged in.
				aContra.ARContraKnockOffDetailTable.Rows.Clear();
				aContra.APContraKnockOffDetailTable.Rows.Clear();
				aContra.Data.Merge(data);
				// AcceptChanges marks the merged data as saved, so a second SaveContra finds no
				// pending changes.
				aContra.Data.AcceptChanges();

                args = new ContraEventArgs(aContra, myDBSetting);
                aContra.ScriptObject.RunMethod("AfterSave", new Type[] { args.GetType() }, new object[] { args });
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
				// The counter is turned back on even when the save throws.
				CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
			}
			if (aContra.IsPastContra == false && aContra.IsYTDContra == false)
				CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
		}

		/// <summary>
		/// Cancels the contra, keeping its header row. Any revalue blocks the cancel. On a copy,
		/// every knock-off row is marked Deleted and both knock-off totals are set to 0, then the
		/// same pipeline as a save runs with isInternalCall false. The header is written last with
		/// its cancelled state. Afterwards the entity holds no knock-off or detail rows. The
		/// new-date check has already run in SaveContra.
		/// </summary>
		private void DoCancelContra(ContraEntity aContra, string userID)
		{
			if (aContra.ARAPContraTable.Rows[0]["RevalueRate"] != DBNull.Value)
				throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableCancelContraRevalued));
			foreach (DataRow row in aContra.ARContraKnockOffTable.Rows)
				if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
					throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableCancelContraRevalued));
			foreach (DataRow row in aContra.APContraKnockOffTable.Rows)
				if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
					throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableCancelContraRevalued));

			CheckCurrencyRate(aContra, myDBSetting);

			CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(myDBSetting);
			CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				DataSet documents = GetDocuments(aContra, trans);

				ContraBeforeSaveEventArgs beforeArgs = new ContraBeforeSaveEventArgs(aContra, trans);
				aContra.ScriptObject.RunMethod("BeforeCancel", new Type[] { beforeArgs.GetType() }, new object[] { beforeArgs });

				if (!String.IsNullOrEmpty(beforeArgs.ErrorMessage))
					throw new TelroNex.ContextException.StandardApplicationException(beforeArgs.ErrorMessage);

				if (beforeArgs.myAbort)
					throw new TelroNex.ContextException.StandardApplicationException("");

				DataSet data = aContra.Data.Copy();
				// Marking every knock-off row Deleted makes UpdateKnockOff treat all of them as
				// removed, and the adapters then issue DELETEs for them.
				foreach (DataRow row in data.Tables[ARCONTRAKNOCKOFF_TABLE].Rows)
					row.Delete();
				foreach (DataRow row in data.Tables[APCONTRAKNOCKOFF_TABLE].Rows)
					row.Delete();
				// The header totals are set to zero to match the removal of every knock-off.
				data.Tables[ARAPCONTRA_TABLE].Rows[0][ARKNOCKOFFAMT_COL] = 0;
				data.Tables[ARAPCONTRA_TABLE].Rows[0][APKNOCKOFFAMT_COL] = 0;

				UpdateKnockOff(data, documents, userID, trans, false);
				EndUpdate(data, userID, aContra.DocNoFormat, trans, false);
				CheckIntegrity(data, documents, trans);
				PostAuditLog(data, trans);
				PostGL(data, documents, userID, trans, true);
                PostJournal(data, documents, userID, trans);

                //Post Bad Debt
                this.CheckKnockOffDocBadDebt(data, trans);

				// The commands are built in the same order as the writes below: documents,
				// details, knock-offs, then the header.
				SqlCommand arivCommand = trans.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand arivdtlCommand = trans.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand ardnCommand = trans.CreateCommand(SAVEARDN_SQL);
				SqlCommand ardndtlCommand = trans.CreateCommand(SAVEARDNDTL_SQL);
				SqlCommand apivCommand = trans.CreateCommand(SAVEAPINVOICE_SQL);
				SqlCommand apivdtlCommand = trans.CreateCommand(SAVEAPINVOICEDTL_SQL);
				SqlCommand apdnCommand = trans.CreateCommand(SAVEAPDN_SQL);
				SqlCommand apdndtlCommand = trans.CreateCommand(SAVEAPDNDTL_SQL);
				SqlCommand arKODetailCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand arKOCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFF_SQL);
				SqlCommand apKODetailCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand apKOCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFF_SQL);
				SqlCommand arapCommand = trans.CreateCommand(SAVEARAPCONTRA_SQL);

				SqlDataAdapter arivAdapter = new SqlDataAdapter(arivCommand);
				SqlDataAdapter arivdtlAdapter = new SqlDataAdapter(arivdtlCommand);
				SqlDataAdapter ardnAdapter = new SqlDataAdapter(ardnCommand);
				SqlDataAdapter ardndtlAdapter = new SqlDataAdapter(ardndtlCommand);
				SqlDataAdapter apivAdapter = new SqlDataAdapter(apivCommand);
				SqlDataAdapter apivdtlAdapter = new SqlDataAdapter(apivdtlCommand);
				SqlDataAdapter apdnAdapter = new SqlDataAdapter(apdnCommand);
				SqlDataAdapter apdndtlAdapter = new SqlDataAdapter(apdndtlCommand);
				SqlDataAdapter arKODetailAdapter = new SqlDataAdapter(arKODetailCommand);
				SqlDataAdapter arKOAdapter = new SqlDataAdapter(arKOCommand);
				SqlDataAdapter apKODetailAdapter = new SqlDataAdapter(apKODetailCommand);
				SqlDataAdapter apKOAdapter = new SqlDataAdapter(apKOCommand);
				SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);

				SqlCommandBuilder arivBuilder = new SqlCommandBuilder(arivAdapter);
				SqlCommandBuilder arivdtlBuilder = new SqlCommandBuilder(arivdtlAdapter);
				SqlCommandBuilder ardnBuilder = new SqlCommandBuilder(ardnAdapter);
				SqlCommandBuilder ardndtlBuilder = new SqlCommandBuilder(ardndtlAdapter);
				SqlCommandBuilder apivBuilder = new SqlCommandBuilder(apivAdapter);
				SqlCommandBuilder apivdtlBuilder = new SqlCommandBuilder(apivdtlAdapter);
				SqlCommandBuilder apdnBuilder = new SqlCommandBuilder(apdnAdapter);
				SqlCommandBuilder apdndtlBuilder = new SqlCommandBuilder(apdndtlAdapter);
				SqlCommandBuilder arKODetailBuilder = new SqlCommandBuilder(arKODetailAdapter);
				SqlCommandBuilder arKOBuilder = new SqlCommandBuilder(arKOAdapter);
				SqlCommandBuilder apKODetailBuilder = new SqlCommandBuilder(apKODetailAdapter);
				SqlCommandBuilder apKOBuilder = new SqlCommandBuilder(apKOAdapter);
				SqlCommandBuilder arapBuilder = new SqlCommandBuilder(arapAdapter);

				// Documents are written before the knock-off deletes, and details are deleted
				// before their knock-off rows, with the header written last.
				arivAdapter.Update(documents, ARINVOICE_TABLE);
				arivdtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				ardnAdapter.Update(documents, ARDN_TABLE);
				ardndtlAdapter.Update(documents, ARDNDTL_TABLE);
				apivAdapter.Update(documents, APINVOICE_TABLE);
				apivdtlAdapter.Update(documents, APINVOICEDTL_TABLE);
				apdnAdapter.Update(documents, APDN_TABLE);
				apdndtlAdapter.Update(documents, APDNDTL_TABLE);
				arKODetailAdapter.Update(data, ARCONTRAKNOCKOFFDETAIL_TABLE);
				arKOAdapter.Update(data, ARCONTRAKNOCKOFF_TABLE);
				apKODetailAdapter.Update(data, APCONTRAKNOCKOFFDETAIL_TABLE);
				apKOAdapter.Update(data, APCONTRAKNOCKOFF_TABLE);
				arapAdapter.Update(data, ARAPCONTRA_TABLE);

                Common.TempDocument temp = Common.TempDocument.Create(trans);
                temp.Delete(aContra.DocKey);

				trans.Commit();
				// After the merge the knock-off and detail tables still hold the deleted rows.
				// Clearing all four tables, followed by AcceptChanges, leaves the entity as a
				// cancelled header with nothing attached.
				aContra.Data.Merge(data);
				aContra.Data.Tables[ARCONTRAKNOCKOFF_TABLE].Rows.Clear();
				aContra.Data.Tables[ARCONTRAKNOCKOFFDETAIL_TABLE].Rows.Clear();
				aContra.Data.Tables[APCONTRAKNOCKOFF_TABLE].Rows.Clear();
				aContra.Data.Tables[APCONTRAKNOCKOFFDETAIL_TABLE].Rows.Clear();
				aContra.Data.AcceptChanges();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
				CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
			}
			// Only reached when no exception escaped. Past and YTD contras are not counted.
			if (aContra.IsPastContra == false && aContra.IsYTDContra == false)
				CYDETOR.TelroNex.LicenseControl.TransactionControl.IncTransactionCount(myDBSetting);
		}

		/// <summary>
		/// Deletes a contra by key. It reloads the contra from the database, so any unsaved edits
		/// the caller holds do not matter. It applies the fiscal-date and revalue checks, then in
		/// one transaction runs BeforeDelete, cleans up opening-balance posts, marks every
		/// knock-off and the header as Deleted, posts, and writes all tables. AfterDelete runs
		/// after the commit. Unlike save and cancel, it does not touch the license counter.
		/// </summary>
		public override void DeleteContra(long docKey, string userID)
		{
			ContraEntity contra = this.GetContra(docKey);
			myFiscalYear.CheckTransactionDate(contra.DocDate, "Contra", myDBSetting);
			if (contra.ARAPContraTable.Rows[0]["RevalueRate"] != DBNull.Value)
				throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableDeleteContraRevalued));
			foreach (DataRow row in contra.ARContraKnockOffTable.Rows)
				if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
					throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableDeleteContraRevalued));
			foreach (DataRow row in contra.APContraKnockOffTable.Rows)
				if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.TextToBoolean(row["Revalue"]))
					throw new CYDETOR.Application.AppException(Localizer.GetString(ContraString.UnableDeleteContraRevalued));

			// The entity is local to this call, so its data is changed in place instead of on a
			// copy.
			DataSet data = contra.Data;

			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				DataSet documents = GetDocuments(contra, trans);

				ContraBeforeDeleteEventArgs args = new ContraBeforeDeleteEventArgs(contra, trans);
				contra.ScriptObject.RunMethod("BeforeDelete", new Type[] { args.GetType() }, new object[] { args });

				if (!String.IsNullOrEmpty(args.ErrorMessage))
					throw new TelroNex.ContextException.StandardApplicationException(args.ErrorMessage);

				if (args.myAbort)
					throw new CYDETOR.Application.AppException();

                //processed the OB future post, 
                PostGLTrxIDTrash(data, trans);

				foreach (DataRow row in contra.ARContraKnockOffTable.Rows)
					row.Delete();
				foreach (DataRow row in contra.APContraKnockOffTable.Rows)
					row.Delete();
				// The knock-offs are marked Deleted before UpdateKnockOff. The header is marked
				// Deleted only afterwards, and posting then sees the header in that deleted state.
				UpdateKnockOff(data, documents, userID, trans, false);
				contra.ARAPContraTable.Rows[0].Delete();
				PostAuditLog(data, trans);
				PostGL(data, documents, userID, trans, true);
                PostJournal(data, documents, userID, trans);

                //Post Bad Debt
                this.CheckKnockOffDocBadDebt(data, trans);

				SqlCommand arivCommand = trans.CreateCommand(SAVEARINVOICE_SQL);
				SqlCommand arivdtlCommand = trans.CreateCommand(SAVEARINVOICEDTL_SQL);
				SqlCommand ardnCommand = trans.CreateCommand(SAVEARDN_SQL);
				SqlCommand ardndtlCommand = trans.CreateCommand(SAVEARDNDTL_SQL);
				SqlCommand apivCommand = trans.CreateCommand(SAVEAPINVOICE_SQL);
				SqlCommand apivdtlCommand = trans.CreateCommand(SAVEAPINVOICEDTL_SQL);
				SqlCommand apdnCommand = trans.CreateCommand(SAVEAPDN_SQL);
				SqlCommand apdndtlCommand = trans.CreateCommand(SAVEAPDNDTL_SQL);
				SqlCommand arKODetailCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand arKOCommand = trans.CreateCommand(SAVEARCONTRAKNOCKOFF_SQL);
				SqlCommand apKODetailCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFFDETAIL_SQL);
				SqlCommand apKOCommand = trans.CreateCommand(SAVEAPCONTRAKNOCKOFF_SQL);
				SqlCommand arapCommand = trans.CreateCommand(SAVEARAPCONTRA_SQL);

				SqlDataAdapter arivAdapter = new SqlDataAdapter(arivCommand);
				SqlDataAdapter arivdtlAdapter = new SqlDataAdapter(arivdtlCommand);
				SqlDataAdapter ardnAdapter = new SqlDataAdapter(ardnCommand);
				SqlDataAdapter ardndtlAdapter = new SqlDataAdapter(ardndtlCommand);
				SqlDataAdapter apivAdapter = new SqlDataAdapter(apivCommand);
				SqlDataAdapter apivdtlAdapter = new SqlDataAdapter(apivdtlCommand);
				SqlDataAdapter apdnAdapter = new SqlDataAdapter(apdnCommand);
				SqlDataAdapter apdndtlAdapter = new SqlDataAdapter(apdndtlCommand);
				SqlDataAdapter arKODetailAdapter = new SqlDataAdapter(arKODetailCommand);
				SqlDataAdapter arKOAdapter = new SqlDataAdapter(arKOCommand);
				SqlDataAdapter apKODetailAdapter = new SqlDataAdapter(apKODetailCommand);
				SqlDataAdapter apKOAdapter = new SqlDataAdapter(apKOCommand);
				SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);

				SqlCommandBuilder arivBuilder = new SqlCommandBuilder(arivAdapter);
				SqlCommandBuilder arivdtlBuilder = new SqlCommandBuilder(arivdtlAdapter);
				SqlCommandBuilder ardnBuilder = new SqlCommandBuilder(ardnAdapter);
				SqlCommandBuilder ardndtlBuilder = new SqlCommandBuilder(ardndtlAdapter);
				SqlCommandBuilder apivBuilder = new SqlCommandBuilder(apivAdapter);
				SqlCommandBuilder apivdtlBuilder = new SqlCommandBuilder(apivdtlAdapter);
				SqlCommandBuilder apdnBuilder = new SqlCommandBuilder(apdnAdapter);
				SqlCommandBuilder apdndtlBuilder = new SqlCommandBuilder(apdndtlAdapter);
				SqlCommandBuilder arKODetailBuilder = new SqlCommandBuilder(arKODetailAdapter);
				SqlCommandBuilder arKOBuilder = new SqlCommandBuilder(arKOAdapter);
				SqlCommandBuilder apKODetailBuilder = new SqlCommandBuilder(apKODetailAdapter);
				SqlCommandBuilder apKOBuilder = new SqlCommandBuilder(apKOAdapter);
				SqlCommandBuilder arapBuilder = new SqlCommandBuilder(arapAdapter);

				arivAdapter.Update(documents, ARINVOICE_TABLE);
				arivdtlAdapter.Update(documents, ARINVOICEDTL_TABLE);
				ardnAdapter.Update(documents, ARDN_TABLE);
				ardndtlAdapter.Update(documents, ARDNDTL_TABLE);
				apivAdapter.Update(documents, APINVOICE_TABLE);
				apivdtlAdapter.Update(documents, APINVOICEDTL_TABLE);
				apdnAdapter.Update(documents, APDN_TABLE);
				apdndtlAdapter.Update(documents, APDNDTL_TABLE);
				arKODetailAdapter.Update(data, ARCONTRAKNOCKOFFDETAIL_TABLE);
				arKOAdapter.Update(data, ARCONTRAKNOCKOFF_TABLE);
				apKODetailAdapter.Update(data, APCONTRAKNOCKOFFDETAIL_TABLE);
				apKOAdapter.Update(data, APCONTRAKNOCKOFF_TABLE);
				arapAdapter.Update(data, ARAPCONTRA_TABLE);

                Common.TempDocument temp = Common.TempDocument.Create(trans);
                // docKey is the key passed in, which is the same contra that was just loaded.
                temp.Delete(docKey);

				trans.Commit();
                ContraEventArgs args2 = new ContraEventArgs(contra, myDBSetting);
                // Runs after the commit with myDBSetting, because trans is no longer usable for
                // writes.
                contra.ScriptObject.RunMethod("AfterDelete", new Type[] { args2.GetType() }, new object[] { args2 });
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
			}
		}

		/// <summary>
		/// Returns a table of contra list data with the caller's column names. It returns null when
		/// no columns are given. The rows come from a derived table that adds debtor and creditor
		/// names through inner joins, and project and department descriptions through left joins,
		/// so a missing project or department gives null. It uses its own connection, not a
		/// transaction.
		/// </summary>
		public override DataTable LoadContraData(string[] columns, TelroNex.SearchFilter.SearchCriteria criteria)
		{
			if (columns.Length == 0)
				return null;

			System.Text.StringBuilder cols = new System.Text.StringBuilder();
			// Column names go into the SQL as given, e.g. ["DocNo", "DebtorName"] gives "SELECT
			// DocNo, DebtorName FROM (...) AS ARAPContra".
			for (int i = 0; i < columns.Length; i++)
			{
				cols.Append(columns[i]);
				if (i != columns.Length - 1)
					cols.Append(", ");
			}
            string sql = "SELECT " + cols.ToString() + " FROM " +
				"(SELECT A.*,B.CompanyName AS DebtorName,C.CompanyName AS CreditorName,D.Description AS ProjDesc,E.Description AS DeptDesc " +
				"FROM ARAPContra A Left Outer Join Project D ON A.ProjNo = D.ProjNo Left Outer Join Dept E ON A.DeptNo = E.DeptNo,Debtor B, Creditor C " +
				"WHERE A.DebtorCode=B.AccNo AND A.CreditorCode=C.AccNo) AS ARAPContra ";

			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand command = new SqlCommand();
				command.Connection = conn;
				string where = "";
				if (criteria != null)
				{
					where = criteria.BuildSQL(command);
					if (where.Length > 0)
					{
						sql = sql + " WHERE " + where;
					}
				}
				string filterSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, ARAPCONTRA_TABLE);
				// The user filter opens the WHERE when the criteria gave none, and is joined with
				// AND otherwise. When both are empty, no WHERE is added.
				if (where.Length == 0 && filterSQL.Length > 0)
					sql = sql + " WHERE " + filterSQL;
				else if (filterSQL.Length > 0)
					sql = sql + " AND " + filterSQL;
				command.CommandText = sql;
				
				SqlDataAdapter arapAdapter = new SqlDataAdapter(command);
				arapAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

				DataTable dt = new DataTable(ARAPCONTRA_TABLE);

				conn.Open();
				arapAdapter.Fill(dt);
				conn.Close();
				return dt;
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				// This close only runs on the exception path, since the success path has already
				// closed the connection. Errors from the close are ignored so they do not hide the
				// original exception.
				if (conn.State == System.Data.ConnectionState.Open)
				{
					try { conn.Close(); }
					catch (Exception) { }
				}
			}
			return null;
		}

        /// <summary>
        /// Lists the documents a contra paid. It reads the contra's AR and AP knock-offs into one
        /// table, where the second Fill appends to the first with columns matched by name. It
        /// splits the document keys by type, queries each document table once with an IN list, and
        /// adds one PaidDocuments row per document found. The rows are accepted before returning.
        /// </summary>
        public override DataTable LoadPaidDocuments(long docKey)
        {
            DBSetting trans = myDBSetting.StartTransaction();
            try
            {
                DataTable knockOff = new DataTable("KnockOff");

                SqlCommand arapCommand = this.CreateCommand(trans, LOADARCONTRAKNOCKOFF_SQL, docKey);
                SqlCommand apapCommand = this.CreateCommand(trans, LOADAPCONTRAKNOCKOFF_SQL, docKey);

                SqlDataAdapter arapAdapter = new SqlDataAdapter(arapCommand);
                SqlDataAdapter apapAdapter = new SqlDataAdapter(apapCommand);

                arapAdapter.Fill(knockOff);
                apapAdapter.Fill(knockOff);

                // FillPaidDocumentRecord writes this table by column position, so the column order
                // here must stay as it is.
                DataTable dt = new DataTable("PaidDocuments");
                dt.Columns.Add("Type", typeof(string));
                dt.Columns.Add("DocDate", typeof(DateTime));
                dt.Columns.Add("DocNo", typeof(string));
                dt.Columns.Add("OrgAmt", typeof(decimal));
                dt.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
                dt.Columns.Add("PaidAmt", typeof(decimal));
                dt.Columns.Add("DocKey", typeof(long));
                dt.Columns.Add("SupplierDocNo", typeof(string));

                System.Collections.ArrayList ariv = new System.Collections.ArrayList();
                System.Collections.ArrayList ardn = new System.Collections.ArrayList();
                System.Collections.ArrayList apiv = new System.Collections.ArrayList();
                System.Collections.ArrayList apdn = new System.Collections.ArrayList();
                string docTypeAriv = "RI";
                string docTypeArdn = "RD";
                string docTypeApiv = "PB";
                string docTypeApdn = "PD";

                // Keys are not checked for duplicates here. A repeated key only repeats a value in
                // the IN list, and the query still returns each document once.
                foreach (DataRow row in knockOff.Rows)
                {
                    string docType = row[KNOCKOFFDOCTYPE_COL].ToString();
                    if (docType == docTypeAriv)
                    {
                        ariv.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                    else if (docType == docTypeArdn)
                    {
                        ardn.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                    else if (docType == docTypeApiv)
                    {
                        apiv.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                    else if (docType == docTypeApdn)
                    {
                        apdn.Add(row[KNOCKOFFDOCKEY_COL]);
                    }
                }

                if (ariv.Count > 0)
                {
                    // The AR queries return '' as a sixth column so that all four queries have the
                    // same shape. FillPaidDocumentRecord always reads the supplier number at index
                    // 5.
                    string arivSQL = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, '' FROM ARInvoice WHERE DocKey IN (" + ArrayToString(ariv) + ")";
                    this.FillPaidDocumentRecord(dt, knockOff, docTypeAriv, arivSQL, trans);
                }
                
                if (ardn.Count > 0)
                {
                    string ardnSQL = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, '' FROM ARDN WHERE DocKey IN (" + ArrayToString(ardn) + ")";
                    this.FillPaidDocumentRecord(dt, knockOff, docTypeArdn, ardnSQL, trans);
                }

                if (apiv.Count > 0)
                {
                    string apivSQL = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierInvoiceNo FROM APInvoice WHERE DocKey IN (" + ArrayToString(apiv) + ")";
                    this.FillPaidDocumentRecord(dt, knockOff, docTypeApiv, apivSQL, trans);
                }

                if (apdn.Count > 0)
                {
                    string apdnSQL = "SELECT DocKey, DocDate, DocNo, NetTotal, Outstanding, SupplierDNNo FROM APDN WHERE DocKey IN (" + ArrayToString(apdn) + ")";
                    this.FillPaidDocumentRecord(dt, knockOff, docTypeApdn, apdnSQL, trans);
                }

                trans.Commit();
                dt.AcceptChanges();
                return dt;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                trans.EndTransaction();
            }
            return null;
        }

        /// <summary>
        /// Turns each fetched document row into a PaidDocuments row by position. The document's
        /// DocKey, DocDate, DocNo, NetTotal, Outstanding and supplier number map to Type (the
        /// docType passed in), DocDate, DocNo, OrgAmt, Outstanding, PaidAmt, DocKey and
        /// SupplierDocNo. PaidAmt comes from the knock-off row whose KnockOffDocKey matches the
        /// document.
        /// </summary>
        private void FillPaidDocumentRecord(DataTable output, DataTable knockOff, string docType, string sql,
            DBSetting dbSetting)
        {
            DataTable dt = new DataTable();
            SqlDataAdapter adapter = new SqlDataAdapter(dbSetting.CreateCommand(sql));

            adapter.Fill(dt);
            foreach (DataRow row in dt.Rows)
            {
                DataRow paid = output.NewRow();
                paid[0] = docType;
                paid[1] = row[1];
                paid[2] = row[2];
                paid[3] = row[3];
                paid[4] = row[4];

                // The filter is built from the key text, e.g. "KnockOffDocKey=501". Only the first
                // matching knock-off row supplies the Amount.
                DataRow[] ko = knockOff.Select("KnockOffDocKey=" + row[0]);
                paid[5] = ko[0]["Amount"];
                paid[6] = row[0];
                paid[7] = row[5];
                    
                output.Rows.Add(paid);
            }
        }

		/// <summary>
		/// Returns the debtor's name, currency, bank buy rate at docDate, and all its open invoices
		/// and debit notes with their bad-debt type as text. The account number must be non-empty,
		/// and an unknown debtor throws ContraRecordNotFoundException.
		/// </summary>
		public override ContraData GetDebtorData(string accNo, DateTime docDate)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			DataRow row = myDBSetting.GetFirstDataRow(DEBTORDATA_SQL, new SqlParameter("@AccNo", accNo));
			if (row == null)
                throw new Exceptions.ContraRecordNotFoundException(Localizer.GetString(ContraString.DebtorRecordNotFound, accNo));
			string companyName = row[0].ToString();
			string currencyCode = row[1].ToString();
			// The rate is looked up for the document date, so the same debtor can get a different
			// rate on a different date.
			decimal currencyRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyRate(currencyCode, docDate);

			DataTable doc = new DataTable();
			doc.Columns.Add("Type", typeof(string));
			doc.Columns.Add("DocKey", typeof(long));
			doc.Columns.Add("DocNo", typeof(string));
			doc.Columns.Add("DocDate", typeof(DateTime));
			doc.Columns.Add("NetTotal", typeof(decimal));
			doc.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
			doc.Columns.Add(XDUEDATE_COL, typeof(DateTime));
            // FillRecord writes these eight columns by index 0 to 7, so this order must match the
            // query columns it copies.
            doc.Columns.Add("BadDebtType", typeof(string));
            
            FillRecord(doc, "RI", 
                string.Format(LOADARINVOICE_SQL, "RI"), accNo);
            FillRecord(doc, "RD",
                string.Format(LOADARDN_SQL, "RD"), accNo);

			// AcceptChanges leaves the rows Unchanged, so they carry no pending changes.
			doc.AcceptChanges();
			return new ContraData(companyName, currencyCode, currencyRate, doc);
		}

        /// <summary>
        /// Copies the query's first six columns by position and turns the bad-debt value into text
        /// by using it as an index into the enum's localized strings. A null value gives the first
        /// string, and a value of 2 gives badDebt[2].
        /// </summary>
        private void FillRecord(DataTable output, string docType, string sql, string accNo)
        {
            DataTable dt = this.myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));

            string[] badDebt = Localizer.GetEnumStrings(typeof(ARBadDebt.ARBadDebtType));

            foreach (DataRow row in dt.Rows)
            {
                DataRow doc = output.NewRow();
                doc[0] = docType;
                doc[1] = row[0];
                doc[2] = row[1];
                doc[3] = row[2];
                doc[4] = row[3];
                doc[5] = row[4];
                doc[6] = row[5];

                if (row[6] == DBNull.Value)
                {
                    doc[7] = badDebt[0];
                }
                else
                {
                    // The unboxing cast requires the column to come back as Int32. Using the value
                    // as an index relies on the enum's values running 0, 1, 2 and so on in the
                    // same order as the strings.
                    doc[7] = badDebt[(int)row[6]];
                }
                
                output.Rows.Add(doc);
            }
        }

		/// <summary>
		/// The creditor counterpart of GetDebtorData, with a supplier document number column and
		/// the AP bad-debt enum.
		/// </summary>
		public override ContraData GetCreditorData(string accNo, DateTime docDate)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			DataRow row = myDBSetting.GetFirstDataRow(CREDITORDATA_SQL, new SqlParameter("@AccNo", accNo));
			if (row == null)
                throw new Exceptions.ContraRecordNotFoundException(Localizer.GetString(ContraString.CreditorRecordNotFound,accNo));
			string companyName = row[0].ToString();
			string currencyCode = row[1].ToString();
			decimal currencyRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyRate(currencyCode, docDate);

			DataTable doc = new DataTable();
			doc.Columns.Add("Type", typeof(string));
			doc.Columns.Add("DocKey", typeof(long));
			doc.Columns.Add("DocNo", typeof(string));
			doc.Columns.Add("DocDate", typeof(DateTime));
			doc.Columns.Add("NetTotal", typeof(decimal));
			doc.Columns.Add(XOUTSTANDING_COL, typeof(decimal));
			doc.Columns.Add(XDUEDATE_COL, typeof(DateTime));
			doc.Columns.Add("SupplierNo", typeof(string));
            doc.Columns.Add("BadDebtType", typeof(string));
            
            FillRecord2(doc, "PB", 
                string.Format(LOADAPINVOICE_SQL, "PB"), accNo);
            FillRecord2(doc, "PD", 
                string.Format(LOADAPDN_SQL, "PD"), accNo);

			doc.AcceptChanges();
			return new ContraData(companyName, currencyCode, currencyRate, doc);
		}
        
        /// <summary>
        /// Copies the first seven columns by position, including the supplier invoice or debit-note
        /// number at index 6. It turns BadDebtType at index 7 into text by casting it to the AP
        /// enum and localizing it. A null value gives the text for None.
        /// </summary>
        private void FillRecord2(DataTable output, string docType, string sql, string accNo)
        {
            DataTable doc = this.myDBSetting.GetDataTable(sql, false, new SqlParameter("@AccNo", accNo));
            foreach (DataRow row in doc.Rows)
            {
                DataRow doc1 = output.NewRow();
                doc1[0] = docType;
                doc1[1] = row[0];
                doc1[2] = row[1];
                doc1[3] = row[2];
                doc1[4] = row[3];
                doc1[5] = row[4];
                doc1[6] = row[5];
                doc1[7] = row[6];

                if (row[7] == DBNull.Value)
                {
                    doc1[8] = Localizer.GetString(APBadDebt.APBadDebtType.None);
                }
                else
                {
                    doc1[8] = Localizer.GetString((APBadDebt.APBadDebtType)row[7]);
                }

                output.Rows.Add(doc1);
            }
        }
		
		/// <summary>
		/// Returns the project description, or an empty string when the project is not found. The
		/// read runs inside its own transaction.
		/// </summary>
		public override string GetProjDesc(string projNo)
		{
			string result = string.Empty;
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				object scalar = trans.ExecuteScalar("SELECT Description FROM Project WHERE ProjNo=?", projNo);
				if (scalar != null)
					result = scalar.ToString();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
			}
			return result;
		}

		/// <summary>
		/// Same as GetProjDesc but for the department table.
		/// </summary>
		public override string GetDeptDesc(string deptNo)
		{
			string result = string.Empty;
			DBSetting trans = myDBSetting.StartTransaction();
			try
			{
				object scalar = trans.ExecuteScalar("SELECT Description FROM Dept WHERE DeptNo=?", deptNo);
				if (scalar != null)
					result = scalar.ToString();
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				trans.EndTransaction();
			}
			return result;
		}
		#endregion

		#region Protected Methods ---------------------------------
		/// <summary>
		/// Returns the currency code of a GL account. A missing account throws
		/// ContraRecordNotFoundException, and an empty account number throws ArgumentException.
		/// </summary>
		protected override string GetAccountCurrencyCode(string accNo)
		{
			if (accNo == null)
				throw new ArgumentNullException("accNo");
			if (accNo.Length == 0)
				throw new ArgumentException("accNo cannot be empty", "accNo");

			object scalar = this.myDBSetting.ExecuteScalar(GLMASTCURRENCYCODE_SQL, new SqlParameter("@AccNo", accNo));
			if (scalar == null)
                throw new Exceptions.ContraRecordNotFoundException(Localizer.GetString(ContraString.DebtorOrCreditorRecordNotFound, accNo));

			return scalar.ToString();
		}

        /// <summary>
        /// Finds earlier knock-offs against the detail lines of the loaded documents. These are
        /// payments, credit notes and other contras on both the AR and AP side, and each result row
        /// gives KnockOffKey, KnockOffDtlKey, LocalInvoiceAmt and Amount. It returns null when the
        /// contra has no live knock-offs. Detail lines count only when their knock-off amount is
        /// positive, and queries for a document type run only when that type has such lines.
        /// </summary>
        protected override DataTable GetPartialPaymentKnockOffDetail(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            System.Collections.ArrayList koKeys = new System.Collections.ArrayList();
            foreach (DataRow source in ds.Tables[ARCONTRAKNOCKOFF_TABLE].Rows)
            {
                if (source.RowState != DataRowState.Deleted)
                {
                    koKeys.Add(source["KnockOffKey"]);
                }
            }
            foreach (DataRow source in ds.Tables[APCONTRAKNOCKOFF_TABLE].Rows)
            {
                if (source.RowState != DataRowState.Deleted)
                {
                    koKeys.Add(source["KnockOffKey"]);
                }
            }
            // These keys feed the NOT IN clauses below. Returning early also keeps an empty key
            // string out of that SQL.
            if (koKeys.Count == 0)
                return null;

            DataTable arivdtl = documents.Tables[ARINVOICEDTL_TABLE];
            System.Collections.ArrayList arivdtlKeys = new System.Collections.ArrayList();
            foreach (DataRow row in arivdtl.Rows)
            {
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > 0)
                {
                    arivdtlKeys.Add(row[XDTLKEY_COL]);
                }
            }

            DataTable ardndtl = documents.Tables[ARDNDTL_TABLE];
            System.Collections.ArrayList ardndtlKeys = new System.Collections.ArrayList();
            foreach (DataRow row in ardndtl.Rows)
            {
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > 0)
                {
                    ardndtlKeys.Add(row[XDTLKEY_COL]);
                }
            }

            DataTable apivdtl = documents.Tables[APINVOICEDTL_TABLE];
            System.Collections.ArrayList apivdtlKeys = new System.Collections.ArrayList();
            foreach (DataRow row in apivdtl.Rows)
            {
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > 0)
                {
                    apivdtlKeys.Add(row[XDTLKEY_COL]);
                }
            }

            DataTable apdndtl = documents.Tables[APDNDTL_TABLE];
            System.Collections.ArrayList apdndtlKeys = new System.Collections.ArrayList();
            foreach (DataRow row in apdndtl.Rows)
            {
                decimal knockOffAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLKNOCKOFFAMOUNT_COL]);
                decimal netAmount = CYDETOR.Data.Convert.ToDecimal(row[XDTLNETAMOUNT_COL]);
                if (knockOffAmount > 0)
                {
                    apdndtlKeys.Add(row[XDTLKEY_COL]);
                }
            }

            string sql1 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string sql2 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARPaymentKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            string sql3 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string sql4 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARCNKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            // The contra queries leave out this contra's own knock-offs, given to LIST as one
            // quoted string such as '7, 9', so only knock-offs stored by other documents come
            // back.
            string sql5 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";
            string sql6 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM ARContraKnockOffDetail ko, ARDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";
            string sql7 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APPaymentKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string sql8 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APPaymentKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            string sql9 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APCNKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey";
            string sql10 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APCNKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey";
            string sql11 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APContraKnockOffDetail ko, APInvoiceDTL iv WHERE ko.KnockOffDtlKey=iv.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";
            string sql12 = "SELECT KnockOffKey,KnockOffDtlKey,LocalInvoiceAmt,ko.Amount FROM APContraKnockOffDetail ko, APDNDTL dn WHERE ko.KnockOffDtlKey=dn.DtlKey AND ko.KnockOffKey NOT IN (SELECT ITEM FROM LIST ('" + ArrayToString(koKeys) + "'))";

            if (arivdtlKeys.Count > 0)
            {
                // The same filter goes on the payment, credit-note and contra queries for that
                // document type, so the three result sets cover the same detail lines.
                string filter = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(arivdtlKeys) + "'))";
                sql1 += filter;
                sql3 += filter;
                sql5 += filter;
            }

            if (ardndtlKeys.Count > 0)
            {
                string filter = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(ardndtlKeys) + "'))";
                sql2 += filter;
                sql4 += filter;
                sql6 += filter;
            }

            if (apivdtlKeys.Count > 0)
            {
                string filter = " AND iv.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(apivdtlKeys) + "'))";
                sql7 += filter;
                sql9 += filter;
                sql11 += filter;
            }

            if (apdndtlKeys.Count > 0)
            {
                string filter = " AND dn.DtlKey IN (SELECT ITEM FROM LIST ('" + ArrayToString(apdndtlKeys) + "'))";
                sql8 += filter;
                sql10 += filter;
                sql12 += filter;
            }
            DataTable dt = new DataTable("KnockOffDetail");

            DBSetting trans = dbSetting.StartTransaction();

            try
            {
                SqlCommand command1 = trans.CreateCommand(sql1);
                SqlCommand command2 = trans.CreateCommand(sql2);
                SqlCommand command3 = trans.CreateCommand(sql3);
                SqlCommand command4 = trans.CreateCommand(sql4);
                SqlCommand command5 = trans.CreateCommand(sql5);
                SqlCommand command6 = trans.CreateCommand(sql6);
                SqlCommand command7 = trans.CreateCommand(sql7);
                SqlCommand command8 = trans.CreateCommand(sql8);
                SqlCommand command9 = trans.CreateCommand(sql9);
                SqlCommand command10 = trans.CreateCommand(sql10);
                SqlCommand command11 = trans.CreateCommand(sql11);
                SqlCommand command12 = trans.CreateCommand(sql12);
                // CommandTimeout is in seconds, so each of the twelve queries may run for up to
                // 1000 seconds.
                command1.CommandTimeout = command2.CommandTimeout = command3.CommandTimeout = command4.CommandTimeout = command5.CommandTimeout = command6.CommandTimeout = 1000;
                command7.CommandTimeout = command8.CommandTimeout = command9.CommandTimeout = command10.CommandTimeout = command11.CommandTimeout = command12.CommandTimeout = 1000;

                SqlDataAdapter adapter1 = new SqlDataAdapter(command1);
                SqlDataAdapter adapter2 = new SqlDataAdapter(command2);
                SqlDataAdapter adapter3 = new SqlDataAdapter(command3);
                SqlDataAdapter adapter4 = new SqlDataAdapter(command4);
                SqlDataAdapter adapter5 = new SqlDataAdapter(command5);
                SqlDataAdapter adapter6 = new SqlDataAdapter(command6);
                SqlDataAdapter adapter7 = new SqlDataAdapter(command7);
                SqlDataAdapter adapter8 = new SqlDataAdapter(command8);
                SqlDataAdapter adapter9 = new SqlDataAdapter(command9);
                SqlDataAdapter adapter10 = new SqlDataAdapter(command10);
                SqlDataAdapter adapter11 = new SqlDataAdapter(command11);
                SqlDataAdapter adapter12 = new SqlDataAdapter(command12);

                // Every query returns the same four columns, so each Fill appends to the same
                // table. If no document type has keys, the result is an empty table, not null.
                if (arivdtlKeys.Count > 0)
                {
                    adapter1.Fill(dt);
                    adapter3.Fill(dt);
                    adapter5.Fill(dt);
                }

                if (ardndtlKeys.Count > 0)
                {
                    adapter2.Fill(dt);
                    adapter4.Fill(dt);
                    adapter6.Fill(dt);
                }

                if (apivdtlKeys.Count > 0)
                {
                    adapter7.Fill(dt);
                    adapter9.Fill(dt);
                    adapter11.Fill(dt);
                }

                if (apdndtlKeys.Count > 0)
                {
                    adapter8.Fill(dt);
                    adapter10.Fill(dt);
                    adapter12.Fill(dt);
                }
                trans.Commit();
                return dt;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                trans.EndTransaction();
            }
            return null;
        }

		/// <summary>
		/// Reads the foreign-currency gain and loss accounts and the journal type for the account's
		/// currency through the ref parameters. When there is no debtor with that account number,
		/// or no currency row for its code, it throws ContraRecordNotFoundException.
		/// </summary>
		protected override void GetGainLossAccData(string accNo, ref string gainAccount, ref string lossAccount, ref string gainLossJournalType)
		{
			DataRow row = this.myDBSetting.GetFirstDataRow(GAINLOSSACCDATA_SQL, new SqlParameter("@AccNo", accNo));
            if (row == null)
                throw new Exceptions.ContraRecordNotFoundException(Localizer.GetString(ContraString.DebtorCurrencyRecordNotFound, accNo));
			gainAccount = row["FCGainAccount"].ToString();
			lossAccount = row["FCLossAccount"].ToString();
			gainLossJournalType = row["GainLossJournalType"].ToString();
		}
		#endregion

		#region Lookup By Document Number --------------------------
		public override ContraEntity GetContra(string docNo)
		{
			// An unknown document number gives key 0, which GetContra then reports as not found
			// unless a header has DocKey 0.
			return this.GetContra(this.GetDocKey(docNo));
		}

		public override void DeleteContra(string docNo, string userID)
		{
			this.DeleteContra(this.GetDocKey(docNo), userID);
		}
        #endregion

        /// <summary>
        /// Loads the documents on myDBSetting without a transaction and builds the GL entries from
        /// the entity's own data rather than a copy. PostGL gets no user and false.
        /// </summary>
        public override CYDETOR.TelroNex.GL.GLTrans GetGLTrans(ContraEntity contra)
        {
            DataSet documents = GetDocuments(contra, myDBSetting);
            return this.PostGL(contra.Data, documents, null, myDBSetting, false);
        }

        /// <summary>
        /// Returns true unless the header is new or its debtor or creditor code has changed and
        /// that account's IsActive is 'F'. In that case it puts the inactive code in accNo and
        /// returns false. For example, changing the debtor from D1 to D2, where D2 is inactive,
        /// returns false with accNo = D2.
        /// </summary>
        private bool CheckInactiveAccNo(ContraEntity aContra, ref string accNo)
        {
            if (aContra.ARAPContraTable != null)
            {
                // new doc or changing acc no
                if (aContra.ARAPContraTable.Rows[0].RowState == DataRowState.Added ||
                         !aContra.ARAPContraTable.Rows[0]["CreditorCode", DataRowVersion.Original].Equals(aContra.ARAPContraTable.Rows[0]["CreditorCode"]) ||
                         !aContra.ARAPContraTable.Rows[0]["DebtorCode", DataRowVersion.Original].Equals(aContra.ARAPContraTable.Rows[0]["DebtorCode"]))
                {
                    object result = null;
                    if (aContra.DebtorCode.ToString().Length > 0)
                    {
                        // An empty code skips its lookup. result can then still hold the debtor's
                        // value, which has already been found not to be 'F'.
                        result = myDBSetting.ExecuteScalar("Select IsActive From Debtor Where AccNo=?", aContra.DebtorCode);
                    }
                    if (result != null && (result.ToString() == "F"))
                    {
                        accNo = aContra.DebtorCode;
                        return false;
                    }

                    if (aContra.CreditorCode.ToString().Length > 0)
                    {
                        result = myDBSetting.ExecuteScalar("Select IsActive From Creditor Where AccNo=?", aContra.CreditorCode);
                    }
                    if (result != null && (result.ToString() == "F"))
                    {
                        accNo = aContra.CreditorCode;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
